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
        /// Custom numeric format with at most eight optional decimals and no trailing zeros: 3.5
        /// gives "3.5", 2 gives "2", and 1/3 gives "0.33333333".
        /// </summary>
        private const string cDefaultLabelFormat = "0.########";
        private const int cLayerCount = 3;
        private const int cAxisOffset = 5;
        private const int cScrollMargin = 10;
        /// <summary>
        /// Composite format with one placeholder, so index 2 yields "dummy2".
        /// </summary>
        private const string cDummyNameFormat = "dummy{0}";
        #endregion

        #region Fields
        /// <summary>
        /// Readonly, so it can only be assigned in a constructor and stays the same for the
        /// lifetime of the control.
        /// </summary>
        private readonly frmMain m_frmMain;
        /// <summary>
        /// Readonly like the main form reference, so it cannot be replaced after construction.
        /// </summary>
        private readonly XDevices m_XDevices;
        private RibbonTabItem m_RibbonTabItem;
        private RibbonControl m_RibbonControl;
        private FpSpread m_Grid;
        private Font m_GridFontBold;
        private IGraph m_IGraph;
        private IAxis m_IXAxis;
        private int m_UsedAxisSystemCount;
        private bool m_IsZoomed;
        /// <summary>
        /// Fully qualified so the field always binds to the DaqUtils type, whatever other imported
        /// namespace also declares a Trigger.
        /// </summary>
        private SELDAVIK.DaqUtils.Trigger m_Trigger;
        private SignalData m_XChannelSignalData;
        private double m_FirstTimeStamp;
        private bool m_OverflowAsZero;
        /// <summary>
        /// The Windows Forms timer raises Tick on the UI thread, so its handler can touch the
        /// chart, grid and ribbon items directly.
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

        #region Designer fields
        private IContainer components;
        private SplitContainer splitContainer1;
        private RibbonBar barGraphTrigger;
        private ButtonItem biGraphTriggerType;
        private ItemContainer icTriggerType;
        private ButtonItem biGraphTriggerRising;
        private ButtonItem biGraphTriggerFalling;
        private ButtonItem biGraphTriggerNone;
        private LabelItem liGraphTriggerLevel;
        private TextBoxItem tbiTriggerLevel;
        private ItemContainer icPretrigger;
        private LabelItem liGraphTriggerPretrigger;
        private TextBoxItem tbiTriggerPretrigger;
        private RibbonBar barGraph;
        private RibbonBar barGraphAxisSystems;
        private RibbonBar barGraphMeasurement;
        private ButtonItem biGraphMeasurementStart;
        private ButtonItem biGraphMeasurementStop;
        private ButtonItem biGraphColorScheme;
        private ItemContainer icColorStyleLeft;
        private ButtonItem biGraphColorSchemeBlack;
        private ButtonItem biGraphColorSchemeBlue;
        private ButtonItem biGraphColorSchemeCyan;
        private ButtonItem biGraphColorSchemeGreen;
        private ButtonItem biGraphEditGraph;
        private SaveFileDialog saveDiagramDialog;
        private ButtonItem biCopyToClipboard;
        private ButtonItem biGraphColorSchemeRed;
        private ButtonItem biGraphColorSchemeGray;
        private ImageList imglToolBar;
        private ItemContainer icTrigger2;
        private ItemContainer icLevel;
        private ContextMenuBar contextMenuBar1;
        private ButtonItem bixColorContext;
        private ColorPickerDropDown bixColorPicker;
        private ButtonItem bixColorResetToDefault;
        private LabelItem labelItem2;
        private ItemContainer icSettings;
        private ControlContainerItem controlContainerItem1;
        private ItemContainer icColorStyle;
        private ItemContainer icColorStyleRight;
        private ButtonItem biGraphColorSchemeWhite1;
        private ButtonItem biGraphColorSchemeBlack1;
        private ButtonItem biGraphColorSchemeBlue1;
        private ButtonItem biGraphColorSchemeCyan1;
        private ButtonItem biGraphColorSchemeGreen1;
        private ButtonItem biGraphColorSchemeRed1;
        private LabelItem liSec2;
        private ButtonItem biOptions;
        private ItemContainer icOptions;
        private ControlContainerItem controlContainerItem2;
        private RibbonBar barGraphOptions;
        private ItemContainer icGraphOptions;
        private CheckBoxItem cbiGraphCompressed;
        private CheckBoxItem cbiGraphOverflowAsZero;
        private CheckBoxItem cbiShowLegend;
        private RibbonBar barGraphAxisSettings;
        private ItemContainer icAxisSettings;
        private ItemContainer icAxis;
        private LabelItem liSelectAxis;
        private ComboBoxItem cboiSelectedAxis;
        private ItemContainer icAxisSettingsBottom;
        private ItemContainer icAxisSettingsLeft;
        private CheckBoxItem cbiAutoScaleNormal;
        private CheckBoxItem cbiAutoScaleRange;
        private ItemContainer icRange;
        private LabelItem liSpan;
        private TextBoxItem tbiAutoScaleRange;
        private CheckBoxItem cbiManualScaling;
        private ItemContainer icMin;
        private LabelItem liMin;
        private TextBoxItem tbiManualScalingMin;
        private ItemContainer icMax;
        private LabelItem liMax;
        private TextBoxItem tbiManualScalingMax;
        private ItemContainer icAxisSettingsRight;
        private CheckBoxItem cbiLogarithmic;
        private ItemContainer icLabelFormat;
        private LabelItem liLabelFormat;
        private ItemContainer icTickSpacing;
        private LabelItem liTickSpacing;
        private CheckBoxItem cbiShowGrid;
        private ItemContainer icLinLog;
        private CheckBoxItem cbiLinear;
        private SuperTooltip superTooltip1;
        private ComboBoxItem cboiLabelFormat;
        private ComboBoxItem cboiTickSpacing;
        private RibbonBar barZoom;
        private ItemContainer icZoom;
        private CheckBoxItem cbiHorizontalZoom;
        private ButtonItem biUndoZoom;
        private ItemContainer icGetSensorRange;
        private ButtonItem biSensorRange;
        private ComboBoxItem cboiLegendPosition;
        private ButtonItem buttonItem1;
        /// <summary>
        /// Qualified because System.Windows.Forms also declares a TabControl, and both namespaces
        /// are imported.
        /// </summary>
        private DevComponents.DotNetBar.TabControl tabControl1;
        private TabControlPanel tcSignalsPanel;
        private TabItem tabiSignals;
        private TabControlPanel tcCursorsPanel;
        private TabItem tabiCursors;
        private RibbonBar ribbonBar1;
        private CheckBoxItem cbiCursorsActive;
        private ItemContainer itemContainer1;
        private LabelItem lbliCursor1x;
        private ItemContainer itemContainer2;
        private LabelItem lbliCursor1y;
        private LabelItem lbliCursor1;
        private ItemContainer itemContainer5;
        private LabelItem labelItem8;
        private LabelItem lbliCursorX;
        private LabelItem lbliCursorY;
        private ItemContainer itemContainer3;
        private LabelItem lbliCursor2;
        private LabelItem lbliCursor2x;
        private LabelItem lbliCursor2y;
        private ItemContainer itemContainer4;
        private LabelItem lbliCursor3;
        private LabelItem lbliCursor3x;
        private LabelItem lbliCursor3y;
        private CheckBoxItem cbiCursorSnap;
        private ComboBoxItem cboiCursor1Signal;
        private ComboBoxItem cboiCursor2Signal;
        private ComboBoxItem cboiCursorWidth;
        private ColorPickerDropDown biCursorColorPicker1;
        private ItemContainer icCursorColors;
        private ColorPickerDropDown biCursorColorPicker2;
        private ItemContainer itemContainer7;
        private ItemContainer icTimeWindow;
        private LabelItem liTimeWindow;
        private TextBoxItem tbiTimeWindow;
        private LabelItem liSec1;
        private CheckBoxItem cbiSingleShot;
        private ItemContainer itemContainer8;
        private LabelItem labelItem6;
        private SuperTooltip superTooltip2;
        private ItemContainer itemContainer6;
        private SuperTooltip superTooltip3;
        private SaveFileDialog saveDataDialog;
        private ItemContainer itemContainer10;
        private ButtonItem biCursorsSetintoVisibleArea;
        private CheckBoxItem cbiCursorsMoveCoupled;
        private LabelItem labelItem7;
        private ButtonItem biTimeWindowDropDown;
        /// <summary>
        /// Qualified so the field stays a Windows Forms label rather than any Label type from the
        /// imported DotNetBar namespaces.
        /// </summary>
        private System.Windows.Forms.Label lblUndoZoom;
        private ComboBoxItem cboiRefreshRate;
        private ItemContainer icLegendPos;
        private ItemContainer icRefreshRate;
        private CheckBoxItem cbiSynchronous;
        private CheckBoxItem cbiShowNumberInLegend;
        private RibbonBarMergeContainer ribbonBarMergeContainer1;
        private ButtonItem bixCopyContext;
        private ButtonItem bixCopyCoordinate;
        private ButtonItem bixCopyAllCoordinates;
        private ButtonItem bixGridContext;
        private ButtonItem bixChangeEthernetPacketRate;
        #endregion
    }
}
