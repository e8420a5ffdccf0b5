/*
 * Exposes a TeeChart legend as a DotNetBar SuperTooltip target: Show and Hide raise events for
 * tooltip subscribers, and ComponentRectangle reports the legend's bounds.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using DevComponents.DotNetBar;
using Steema.TeeChart;
using Steema.TeeChart.Drawing;

namespace SELDAVIK.Modules
{
	/// <summary>
	/// SuperTooltip info provider that creates tooltip on demand.
	/// </summary>
	public class LegendSuperTooltipProvider : Component, ISuperTooltipInfoProvider
	{
		private Steema.TeeChart.Legend m_Legend;

		public LegendSuperTooltipProvider(Steema.TeeChart.Legend legend)
		{
			m_Legend = legend;
		}

		public void Show()
		{
			// Skips raising when nothing subscribes, since invoking a null event would throw.
			if (DisplayTooltip != null)
				DisplayTooltip(this, new EventArgs());
		}

		public void Hide()
		{
			if (HideTooltip != null) HideTooltip(this, new EventArgs());
		}

		public Rectangle ComponentRectangle
		{
			// Read on each access, so it follows the legend's current placement.
			get { return m_Legend.ShapeBounds; }
		}

		public event EventHandler DisplayTooltip;
		public event EventHandler HideTooltip;
	}
}
