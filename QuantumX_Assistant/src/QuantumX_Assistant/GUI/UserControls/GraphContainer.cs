/*
 * Declares the constants and per-instance state of a Windows Forms user control that holds a
 * ribbon tab, a FarPoint Spread grid, a graph with its X axis, a trigger and its TeeChart marker
 * line, a UI timer, and delegates to pause and resume a thread.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using FarPoint.Win.Spread;
using Steema.TeeChart.Tools;

using SELDAVIK.QuantumX_Assistant.BusinessTier;
using SELDAVIK.DaqUtils;
using SELDAVIK.Graph.Interfaces;
using SELDAVIK.Modules;


namespace SELDAVIK.QuantumX_Assistant.GUI.UserControls
{
    public partial class GraphContainer : UserControl
    {
        #region Constants
        private const int cAll = -1;
        /// <summary>
        /// A .NET custom numeric format: one integer digit is always shown, and up to eight
        /// decimals only where nonzero, so 1.50 renders as "1.5".
        /// </summary>
        private const string cDefaultLabelFormat = "0.########";
        private const int cLayerCount = 3;
        private const int cAxisOffset = 5;
        private const int cScrollMargin = 10;
        /// <summary>
        /// A composite format for string.Format; an index of 3 gives "dummy3".
        /// </summary>
        private const string cDummyNameFormat = "dummy{0}";
        #endregion

        #region Fields
        private readonly frmMain m_frmMain;
        private readonly XDevices m_XDevices;
        private RibbonTabItem m_RibbonTabItem;
        private RibbonControl m_RibbonControl;
        private FpSpread m_Grid;
        private Font m_GridFontBold;
        private IGraph m_IGraph;
        private IAxis m_IXAxis;
        private int m_UsedAxisSystemCount;
        private bool m_IsZoomed;
        private SELDAVIK.DaqUtils.Trigger m_Trigger;
        private SignalData m_XChannelSignalData;
        private double m_FirstTimeStamp;
        private bool m_OverflowAsZero;
        /// <summary>
        /// A Windows Forms timer, so its Tick handlers run on the UI thread.
        /// </summary>
        private System.Windows.Forms.Timer m_UpdateTimer;
        private int m_AxisUpdateCounter;
        private int m_AxisUpdateCountMax;
        private bool m_FillingSettings;
        private LegendSuperTooltipProvider m_LegendSuperToolTipProvider;
        private int m_LastLegendToolTipIndex;
        private ColorLine m_TriggerMarker;
        private VoidDelegate m_PauseThreadFunc;
        private VoidDelegate m_ResumeThreadFunc;
        #endregion
    }
}
