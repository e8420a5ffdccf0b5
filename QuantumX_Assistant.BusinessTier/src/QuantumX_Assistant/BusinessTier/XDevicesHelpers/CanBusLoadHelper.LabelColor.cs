using System.Drawing;

using DevComponents.DotNetBar;

namespace SELDAVIK.QuantumX_Assistant.BusinessTier.XDevicesHelpers
{
    public partial class CanBusLoadHelper
    {
        /// <summary>
        /// A label in error state ("N/A") is shown in the first error color while the chart is
        /// enabled and in the lighter second one while it is disabled.
        /// </summary>
        private void AdaptMicroChartLabelErrorColor(MicroChartItem mci)
        {
            if (mci == null || mci.TextColor.IsEmpty)
                return;

            Color textColor = cCanBusLoadLabelErrorColors[mci.Enabled ? 0 : 1];
            if (mci.TextColor != textColor)
                mci.TextColor = textColor;
        }
    }
}
