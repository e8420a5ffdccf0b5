/*
 * Holds the construction-time state and the constructor of the measurement graph control, plus its
 * small properties and UI event handlers. The constructor wires the signals grid and the two
 * option bars, loads the curve palette from settings, and runs the graph and trigger
 * initialisation. It then fills the option combo boxes and restores saved scope options, mostly by
 * raising the matching button clicks. Next it adds the trigger marker line to the chart, scales
 * combo item heights for the screen DPI, sets up the update and focus timers, and docks the
 * control into the main form. The remaining members route help requests, ribbon tab changes,
 * Tab/Enter navigation between the numeric text boxes, and tooltip display.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;
using DevComponents.DotNetBar;
using DevComponents.Editors;
using FarPoint.Win.Spread;
using FarPoint.Win.Spread.CellType;
using SELDAVIK.DaqUtils;
using SELDAVIK.Graph.Interfaces;
using SELDAVIK.QuantumX_Assistant.BusinessTier;
using Steema.TeeChart.Drawing;
using Steema.TeeChart.Styles;
using Steema.TeeChart.Tools;
using SELDAVIK.QuantumX_Assistant.GUI.Communicators;
using SELDAVIK.QuantumX_Assistant.GUI.Generic;
using SELDAVIK.QuantumX_Assistant.GUI.Splashscreen;
using SELDAVIK.QuantumX_Assistant.Properties;
using Action = System.Action;
using TextBox = System.Windows.Forms.TextBox;

namespace SELDAVIK.QuantumX_Assistant.GUI.UserControls
{
    /// <summary>
    /// This UserControl has been dynamically added to an instance of frmMain.
    /// Afterwards the whole measurement stuff {ie whole Tab2} is moved to this user control IGraph.
    /// This allows a clean measurement display and makes programming for multithreaded
    /// start/stop a lot easier.
    /// </summary>
    public partial class GraphContainer : UserControl
    {
        /// <summary>
        /// Initial overflow threshold, read once from the application settings when the instance is
        /// created.
        /// </summary>
        private double m_OverflowValue = QuantumX_Assistant.Properties.Settings.Default.MinOverflowValue;
        /// <summary>
        /// Taken from the parsed command-line arguments at construction, so a change after startup
        /// does not reach an existing instance.
        /// </summary>
        private bool m_IsAbsScopeTime = CUtil.CommandLineArgs.AbsScopeTime;
        /// <summary>
        /// Built once per instance and reused for every Trigger (de)serialization, since
        /// constructing an XmlSerializer is costly.
        /// </summary>
        private XmlSerializer m_TriggerSerializer = new XmlSerializer(typeof(Trigger));
        private Dictionary<string, bool> m_OldControlStates = new Dictionary<string, bool>();

        #region GUI Data Curves

        /// <summary>
        /// If the Scope tab gets focus the graph should not be scrolled.
        /// </summary>
        private Timer m_ScopeFocusTimer = new Timer();

        private List<IAxis> m_IYAxis = new List<IAxis>();  // there are 6 maximum y-axes (3 left, 3 right)
        private List<IAxis> m_UsedIYAxises = new List<IAxis>();

        /// <summary>
        /// Sorted by key, so iterating the curves follows string order of the keys, not the order
        /// they were added.
        /// </summary>
        private SortedList<string, ICurve> m_ICurves = new SortedList<string, ICurve>(); // holds the live data curves, also the x-axis Curve if X Channel is used
        private List<string> m_CurveKeys = new List<string>();

        #endregion

        #region GUI Control Data

        /// <summary>
        /// Current per-curve settings keyed by string; m_OldCurveConfigs below keeps a second set
        /// under the same key type.
        /// </summary>
        private SortedList<string, CurveConfig> m_CurveConfigs = new SortedList<string, CurveConfig>();
        private SortedList<string, CurveConfig> m_OldCurveConfigs = new SortedList<string, CurveConfig>();
        /// <summary>Dictionary&lt;Channel.SourcePort.Uuid, Index in Curves.Count&gt;</summary>
        private Dictionary<ulong, int> m_UsedCurveUuids = new Dictionary<ulong, int>();

        /// <summary>
        /// Point.Empty is (0,0) and serves as the starting value before any mouse position has been
        /// recorded.
        /// </summary>
        private System.Drawing.Point m_LastMousePos = System.Drawing.Point.Empty;
        /// <summary>
        /// Axis states kept as AxisBackup entries; m_AxisZoomBackups is for zoom and
        /// m_LastYAxisStates for the y axes' last state.
        /// </summary>
        private List<AxisBackup> m_AxisZoomBackups = new List<AxisBackup>();
        private List<AxisBackup> m_LastYAxisStates = new List<AxisBackup>();
        /// <summary>
        /// Starts at (0,0), i.e. no scroll offset to undo.
        /// </summary>
        private System.Drawing.Point m_ScrollDeltaUndo = System.Drawing.Point.Empty;

        private Dictionary<int, double> m_LastBlockTimestamp = new Dictionary<int, double>(); // key: blocknr
        private Dictionary<ulong, double> m_ZeroTime = new Dictionary<ulong, double>();  // key: absolut uuid

        #endregion
        #region GUI Cursor Data

        /// <summary>
        /// -1 means no grid row is currently the X channel.
        /// </summary>
        private int m_XChannelRowIndex = -1;

        #endregion
        #region Graph Background Colors

        /// <summary>
        /// Twelve schemes of three colors each; the color-style switch in the constructor also has
        /// twelve outcomes (cases 1 to 11 plus the default).
        /// </summary>
        private Color[,] m_GraphBackgroundColors = new Color[,]
        {
            { Color.White, Color.LightGray, Color.Black },
            { Color.Gray, Color.Black, Color.LightGray },
            { Color.LightBlue, Color.Blue, Color.Black },
            { Color.LightCyan, Color.Cyan, Color.Black },
            { Color.LightGreen, Color.Green, Color.Black },
            { Color.Orange, Color.Red, Color.Black },
            { Color.White, Color.White, Color.Black },
            { Color.Black, Color.Black, Color.Gray },
            { Color.Blue, Color.Blue, Color.Black },
            { Color.Cyan, Color.Cyan, Color.Black },
            { Color.Green, Color.Green, Color.Black },
            { Color.Red, Color.Red, Color.Black },
        };

        #endregion
        #region Graph Color Lists

        /// <summary>
        /// Eight default curve colors, used only when no palette is saved in ScopeGraphColors.
        /// </summary>
        private Color[] m_StandardGraphColors = new Color[] { Color.FromArgb(186, 20, 25), Color.FromArgb(237, 28, 36), Color.FromArgb(157, 218, 78), Color.FromArgb(34, 177, 76), Color.FromArgb(0, 183, 239), Color.FromArgb(0, 114, 188), Color.FromArgb(47, 54, 153), Color.FromArgb(111, 49, 152) };
        /// <summary>
        /// Working palette; the constructor fills it from the defaults or from the saved setting
        /// string.
        /// </summary>
        private List<Color> m_GraphColors = new List<Color>();

        #endregion

        #region GUI Cursor Data

        /// <summary>
        /// m_Cursors, m_CursorLabels and m_CursorKeys are kept side by side for the chart cursor
        /// tools.
        /// </summary>
        private List<CursorTool> m_Cursors = new List<CursorTool>();
        private List<string> m_CursorLabels = new List<string>();
        private List<string> m_CursorKeys = new List<string>();

        #endregion
        #region GUI Cursor Controls' Data

        /// <summary>
        /// The constructor inserts both color items into icCursorColors at sub-item positions 1 and
        /// 3.
        /// </summary>
        private ColorItem m_CursorColor1 = new ColorItem("CursorColor1");
        private ColorItem m_CursorColor2 = new ColorItem("CursorColor2");

        #endregion

        #region Constructor

        /// <summary>
        /// Needs the hosting main form and the device collection; the main form becomes this
        /// control's Parent at the end, so the control is shown only once construction has
        /// finished.
        /// </summary>
        public GraphContainer(frmMain theMainForm, XDevices xDevices)
        {
            // Must run first, because every designer control touched below is created here.
            InitializeComponent();
            m_frmMain = theMainForm;    // Tunneling the Mainform to acces the super tooltip
            m_XDevices = xDevices;
            // Builds the signals grid inside tcSignalsPanel; the two callbacks let CUtil apply
            // this control's properties and event wiring to the new grid.
            m_Grid = CUtil.CreateGrid("m_Grid", tcSignalsPanel, SetGridProperties, SetGridEvents);
            // Sets up the active sheet with eGraphGridCol.ColCount columns, and InitGraphSheetView
            // is the callback for the sheet's specific setup.
            CUtil.InitSheetView(m_Grid.ActiveSheet, SELDAVIK.Modules.SELDAVIKHeaderRenderer.Default, (int)eGraphGridCol.ColCount, 1, InitGraphSheetView);
            // Both start and stop begin disabled; because IsStarted reads the stop button's
            // Enabled flag, the scope reports as not started.
            biGraphMeasurementStart.Enabled = false;
            biGraphMeasurementStop.Enabled = false;

            // for TouchScrolling (non displayed) ControlContainerItems would lead to a freeze, so insert the barGraphAxisSettings only after TouchEngines are connected
            this.controlContainerItem1.Control = barGraphAxisSettings;
            // After the bar is assigned, its cached size is dropped and the layout recomputed so
            // the container item picks up the bar's real size.
            this.barGraphAxisSettings.ResetCachedContentSize();
            this.barGraphAxisSettings.RecalcLayout();
            this.controlContainerItem1.RecalcSize();

            // for TouchScrolling (non displayed) ControlContainerItems would lead to a freeze, so insert the barGraphOptions only after TouchEngines are connected
            this.controlContainerItem2.Control = barGraphOptions;
            this.barGraphOptions.ResetCachedContentSize();
            this.barGraphOptions.RecalcLayout();
            this.controlContainerItem2.RecalcSize();

            // No saved palette: use the eight defaults and write them back as a string, so later
            // runs take the else branch.
            if(string.IsNullOrEmpty(Settings.Default.ScopeGraphColors))
            {
                m_GraphColors.AddRange(m_StandardGraphColors);
                Settings.Default.ScopeGraphColors = this.ConvertColorListToString(m_GraphColors);
            }
            else
            {
                this.ConvertStringToColorList(m_GraphColors, Settings.Default.ScopeGraphColors, false);
            }

            // Graph and trigger setup come before the option controls below, which configure the
            // chart they create.
            this.InitGraphs();
            this.InitTrigger();
            
            // Starts disabled; the ribbon tab change handler raises the undo click only while this
            // button is enabled.
            biUndoZoom.Enabled = false;
            cbiHorizontalZoom.Checked = Settings.Default.ScopeHorizZoom;
            
            ButtonItem buttonItem;
            // Thirteen time-window entries in seconds, each named "bixTimeWindow" plus its text,
            // all sharing a single click handler.
            foreach(string s in new string[] { "1", "2", "3", "4", "5", "10", "20", "30", "40", "50", "60", "300", "600", })
            {
                buttonItem = new ButtonItem("bixTimeWindow" + s, s);
                buttonItem.Click += this.biTimeWindowDropDown_Click;
                biTimeWindowDropDown.SubItems.Add(buttonItem);
            }

            // Index 0 is "Auto"; the other entries are formatted with the current culture, so
            // under a comma-decimal culture "0.00" shows as "0,00".
            this.cboiLabelFormat.Items.Clear();
            this.AddComboItem(cboiLabelFormat, "Auto");
            this.AddComboItem(cboiLabelFormat, "0");
            this.AddComboItem(cboiLabelFormat, 0.ToString("0.0"));
            this.AddComboItem(cboiLabelFormat, 0.ToString("0.00"));
            this.AddComboItem(cboiLabelFormat, 0.ToString("0.000"));
            this.AddComboItem(cboiLabelFormat, 0.ToString("0.0000"));
            this.AddComboItem(cboiLabelFormat, 0.ToString("0.00000"));
            this.AddComboItem(cboiLabelFormat, 0.ToString("0.000000"));
            this.cboiLabelFormat.SelectedIndex = 0;

            // These double values also use the current culture, and very small ones come out in
            // exponent form, e.g. 0.00001 becomes "1E-05" and 0.00005 becomes "5E-05".
            this.cboiTickSpacing.Items.Clear();
            this.AddComboItem(cboiTickSpacing, "Auto");
            this.AddComboItem(cboiTickSpacing, (0.00001).ToString());
            this.AddComboItem(cboiTickSpacing, (0.00002).ToString());
            this.AddComboItem(cboiTickSpacing, (0.00005).ToString());
            this.AddComboItem(cboiTickSpacing, (0.0001).ToString());
            this.AddComboItem(cboiTickSpacing, (0.0002).ToString());
            this.AddComboItem(cboiTickSpacing, (0.0005).ToString());
            this.AddComboItem(cboiTickSpacing, (0.001).ToString());
            this.AddComboItem(cboiTickSpacing, (0.002).ToString());
            this.AddComboItem(cboiTickSpacing, (0.005).ToString());
            this.AddComboItem(cboiTickSpacing, (0.01).ToString());
            this.AddComboItem(cboiTickSpacing, (0.02).ToString());
            this.AddComboItem(cboiTickSpacing, (0.05).ToString());
            this.AddComboItem(cboiTickSpacing, (0.1).ToString());
            this.AddComboItem(cboiTickSpacing, (0.2).ToString());
            this.AddComboItem(cboiTickSpacing, (0.5).ToString());
            this.AddComboItem(cboiTickSpacing, "1");
            this.AddComboItem(cboiTickSpacing, "2");
            this.AddComboItem(cboiTickSpacing, "5");
            this.AddComboItem(cboiTickSpacing, "10");
            this.AddComboItem(cboiTickSpacing, "20");
            this.AddComboItem(cboiTickSpacing, "25");
            this.AddComboItem(cboiTickSpacing, "50");
            this.AddComboItem(cboiTickSpacing, "100");
            this.AddComboItem(cboiTickSpacing, "200");
            this.AddComboItem(cboiTickSpacing, "250");
            this.AddComboItem(cboiTickSpacing, "500");
            this.AddComboItem(cboiTickSpacing, "1000");
            this.AddComboItem(cboiTickSpacing, "2000");
            this.AddComboItem(cboiTickSpacing, "2500");
            this.AddComboItem(cboiTickSpacing, "5000");
            this.AddComboItem(cboiTickSpacing, "10000");
            this.cboiTickSpacing.SelectedIndex = 0;

            // Three widths; SelectedIndex 1 selects "2".
            this.cboiCursorWidth.Items.Clear();
            this.AddComboItem(cboiCursorWidth, "1");
            this.AddComboItem(cboiCursorWidth, "2");
            this.AddComboItem(cboiCursorWidth, "3");
            this.cboiCursorWidth.SelectedIndex = 1;

            this.cbiAutoScaleNormal.Checked = true;

            // Tags 0 to 5 address the six y axes as layer 1 to 3, left then right; -1 stands for
            // the x axis. Index 0 selects layer 1 left.
            this.cboiSelectedAxis.Items.Clear();
            this.AddComboItem(cboiSelectedAxis, ctlGraphContainer_Resources.Layer_1_left, 0);
            this.AddComboItem(cboiSelectedAxis, ctlGraphContainer_Resources.Layer_1_right, 1);
            this.AddComboItem(cboiSelectedAxis, ctlGraphContainer_Resources.Layer_2_left, 2);
            this.AddComboItem(cboiSelectedAxis, ctlGraphContainer_Resources.Layer_2_right, 3);
            this.AddComboItem(cboiSelectedAxis, ctlGraphContainer_Resources.Layer_3_left, 4);
            this.AddComboItem(cboiSelectedAxis, ctlGraphContainer_Resources.Layer_3_right, 5);
            this.AddComboItem(cboiSelectedAxis, ctlGraphContainer_Resources.X_axis, -1);
            this.cboiSelectedAxis.SelectedIndex = 0;

            // Restores the saved color style by raising the matching button's click, so that
            // button's own handler applies the scheme. Any value outside 1 to 11, including 0,
            // gives the gray scheme.
            switch(Settings.Default.ScopeColorStyle)
            {
                case 1: this.biGraphColorSchemeBlack.RaiseClick(); break;
                case 2: this.biGraphColorSchemeBlue.RaiseClick(); break;
                case 3: this.biGraphColorSchemeCyan.RaiseClick(); break;
                case 4: this.biGraphColorSchemeGreen.RaiseClick(); break;
                case 5: this.biGraphColorSchemeRed.RaiseClick(); break;
                case 6: this.biGraphColorSchemeWhite1.RaiseClick(); break;
                case 7: this.biGraphColorSchemeBlack1.RaiseClick(); break;
                case 8: this.biGraphColorSchemeBlue1.RaiseClick(); break;
                case 9: this.biGraphColorSchemeCyan1.RaiseClick(); break;
                case 10: this.biGraphColorSchemeGreen1.RaiseClick(); break;
                case 11: this.biGraphColorSchemeRed1.RaiseClick(); break;
                default: this.biGraphColorSchemeGray.RaiseClick(); break;
            }

            // Restores the saved display options from the user settings.
            this.cbiGraphCompressed.Checked = Settings.Default.ScopeCompressed;
            this.cbiGraphOverflowAsZero.Checked = Settings.Default.ScopeOverflowAsZero;
            this.cbiShowLegend.Checked = Settings.Default.ScopeShowLegend;
            this.cbiShowNumberInLegend.Checked = Settings.Default.ScopeShowNumberInLegend;

            // Each item's Tag holds its eLegendPosition, and the loop compares the enum name with
            // the saved string.
            this.cboiLegendPosition.Items.Clear();
            this.AddComboItem(cboiLegendPosition, ctlGraphContainer_Resources.LegendPosition_top, eLegendPosition.AXIS);
            this.AddComboItem(cboiLegendPosition, ctlGraphContainer_Resources.LegendPosition_right, eLegendPosition.RIGHTAXIS);
            // Index of the item being checked; e.g. a saved "RIGHTAXIS" matches at count 1. If
            // nothing matches, the loop selects nothing.
            int count = 0;
            foreach(ComboItem ci in this.cboiLegendPosition.Items)
            {
                if(Settings.Default.ScopeLegendPosition == ((eLegendPosition)ci.Tag).ToString())
                {
                    this.cboiLegendPosition.SelectedIndex = count;
                    break;
                }
                count++;
            }

            // The Tag of each item is its interval in milliseconds.
            this.cboiRefreshRate.Items.Clear();
            this.AddComboItem(cboiRefreshRate, "100 ms", 100);
            this.AddComboItem(cboiRefreshRate, "200 ms", 200);
            this.AddComboItem(cboiRefreshRate, "300 ms", 300);
            this.AddComboItem(cboiRefreshRate, "400 ms", 400);
            this.AddComboItem(cboiRefreshRate, "500 ms", 500);
            this.AddComboItem(cboiRefreshRate, "600 ms", 600);
            this.AddComboItem(cboiRefreshRate, "700 ms", 700);
            this.AddComboItem(cboiRefreshRate, "800 ms", 800);
            this.AddComboItem(cboiRefreshRate, "900 ms", 900);
            this.AddComboItem(cboiRefreshRate, "1000 ms", 1000);
            // FindString matches by prefix on the saved number: 300 gives "300", which matches
            // "300 ms" at index 2. 100 matches "100 ms" at index 0 before "1000 ms" comes up. A
            // value not in the list yields -1, i.e. no selection.
            this.cboiRefreshRate.SelectedIndex = this.cboiRefreshRate.ComboBoxEx.FindString(Settings.Default.ScopeRefreshRate.ToString());

            // Trigger marker: a ColorLine tool on the chart, bound to the x axis so its value is
            // an x position. It starts inactive and cannot be dragged by the user.
            this.m_TriggerMarker = new ColorLine();
            (this.m_IGraph as Steema.TeeChart.TChart).Tools.Add(this.m_TriggerMarker);
            this.m_TriggerMarker.Active = false;
            this.m_TriggerMarker.AllowDrag = false;
            // Relies on m_IGraph and m_IXAxis already holding the chart and its x axis when this
            // runs.
            this.m_TriggerMarker.Axis = this.m_IXAxis as Steema.TeeChart.Axis;
            this.m_TriggerMarker.Draw3D = false;
            this.m_TriggerMarker.Pen.Color = Color.Blue;
            this.m_TriggerMarker.Pen.Style = System.Drawing.Drawing2D.DashStyle.Dash;
            this.m_TriggerMarker.Pen.Transparency = 70;
            this.m_TriggerMarker.Pen.Width = 2;

            // "-" is the placeholder shown until a cursor has a value; the other five labels copy
            // it from the first.
            this.lbliCursor1x.Text = "-";
            this.lbliCursor1y.Text = lbliCursor1x.Text;
            this.lbliCursor2x.Text = lbliCursor1x.Text;
            this.lbliCursor2y.Text = lbliCursor1x.Text;
            this.lbliCursor3x.Text = lbliCursor1x.Text;
            this.lbliCursor3y.Text = lbliCursor1x.Text;
            // Inserting at 1 and then at 3 counts the first inserted item, so the second lands two
            // places after it. BeginGroup starts a new group before each one.
            this.icCursorColors.SubItems.Add(this.m_CursorColor1, 1);
            this.icCursorColors.SubItems.Add(this.m_CursorColor2, 3);
            this.m_CursorColor1.BeginGroup = true;
            this.m_CursorColor2.BeginGroup = true;

            // The combo item heights are 13 px at 96 DPI and scale linearly. For example, 120 DPI
            // gives 13*120/96 = 16.25, truncated to 16, and 144 DPI gives 19.5, truncated to 19.
            // The Graphics object is disposed by the using block.
            using(Graphics g = this.CreateGraphics())
                if(g.DpiY != 96)
                {
                    int itemHeight = (int)(13 * g.DpiY / 96.0);
                    this.cboiSelectedAxis.ItemHeight = itemHeight;
                    this.cboiLabelFormat.ItemHeight = itemHeight;
                    this.cboiRefreshRate.ItemHeight = itemHeight;
                    this.cboiTickSpacing.ItemHeight = itemHeight;
                    this.cboiLegendPosition.ItemHeight = itemHeight;
                    this.cboiCursorWidth.ItemHeight = itemHeight;
                    this.cboiCursor1Signal.ItemHeight = itemHeight;
                    this.cboiCursor2Signal.ItemHeight = itemHeight;
                }
            // Recomputed a second time because the combo contents and item heights changed after
            // the first layout pass.
            this.barGraphAxisSettings.ResetCachedContentSize();
            this.barGraphAxisSettings.RecalcLayout();
            this.controlContainerItem1.RecalcSize();
            this.barGraphOptions.ResetCachedContentSize();
            this.barGraphOptions.RecalcLayout();
            this.controlContainerItem2.RecalcSize();

            // Not started here; the timer only runs once IsUpdateTimerOn is set while a
            // measurement is running.
            m_UpdateTimer = new Timer();
            m_UpdateTimer.Interval = 100;
            m_UpdateTimer.Tick += this.m_UpdateTimer_Tick;
            // Number of 100 ms ticks per second, i.e. 10. It is derived from Interval, so it has
            // to follow any change of the interval.
            this.m_AxisUpdateCountMax = 1000 / m_UpdateTimer.Interval;

            // Created but not started; it runs 500 ms per tick.
            this.m_ScopeFocusTimer.Interval = 500;
            this.m_ScopeFocusTimer.Tick += this.m_ScopeFocusTimer_Tick;

            // Setting Parent adds this control to the main form's controls; it then fills the form
            // and takes the form's back color.
            this.Parent = m_frmMain;
            this.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BackColor = m_frmMain.BackColor;

        }

        #endregion

        #region Graph Measurement Tab

        /// <summary>
        /// Get/Set a value indicating whether the graph update timer is on.
        /// </summary>
        public bool IsUpdateTimerOn
        {
            get { return this.m_UpdateTimer.Enabled; }
            set
            {
                // The timer runs only when a measurement is running and the caller asks for it.
                // Setting true while no measurement runs leaves it off.
                m_UpdateTimer.Enabled = m_XDevices.IsMeasurementRunning & value;
                // Independently of the value set, a stopped measurement combined with an enabled
                // stop button raises the stop click, so the scope UI returns to its stopped state.
                if(!m_XDevices.IsMeasurementRunning && this.biGraphMeasurementStop.Enabled)
                {
                    this.biGraphMeasurementStop.RaiseClick();
                }
            }
        }

        /// <summary>
        /// Get a value indicating whether the scope is running.
        /// </summary>
        public bool IsStarted
        {
            get
            {
                // There is no separate flag: the scope counts as started exactly while its stop
                // button is enabled.
                return this.biGraphMeasurementStop.Enabled;
            }
        }

        /// <summary>
        /// Stored for other code to call; nothing in this part invokes it.
        /// </summary>
        public VoidDelegate PauseThreadFunc
        {
            get { return this.m_PauseThreadFunc; }
            set { this.m_PauseThreadFunc = value; }
        }

        public VoidDelegate ResumeThreadFunc
        {
            get { return this.m_ResumeThreadFunc; }
            set { this.m_ResumeThreadFunc = value; }
        }

        #endregion

        /// <summary>
        /// F1 help: when a super tooltip is visible, its footer text is split on double quotes. For
        /// example, 'a "T" b "U"' gives five parts, so the topic is "T" and the url is "U". With
        /// fewer than four parts, both stay empty.
        /// </summary>
        private void GraphContainer_HelpRequested(object sender, HelpEventArgs hlpevent)
        {
            string topic = string.Empty;
            string url = string.Empty;
            if(this.superTooltip1.IsTooltipVisible && this.superTooltip1.SuperTooltipControl != null)
            {
                string[] strings = this.superTooltip1.SuperTooltipControl.FooterText.Split('"');
                if(strings.Length > 3)
                {
                    topic = strings[1];
                    url = strings[3];
                }
            }
            // Always forwards to the link handler, even with empty topic and url.
            this.superTooltip1_MarkupLinkClick(sender, new MarkupLinkClickEventArgs(topic, url));
        }

        /// <summary>
        /// When this control's ribbon tab becomes checked, its panel is redrawn and relaid before
        /// zoom and scroll are enabled again.
        /// </summary>
        private void Tab_CheckedChanged(object sender, System.EventArgs e)
        {
            if(this.m_RibbonTabItem != null && this.m_RibbonTabItem.Checked)
            {
                this.m_RibbonTabItem.Panel.Refresh();
                this.m_RibbonTabItem.Panel.PerformLayout();
                EnableZoomScroll();
            }
        }

        /// <summary>
        /// Leaving this control's tab undoes any active zoom, through the undo button's click, and
        /// switches back to the signals tab.
        /// </summary>
        private void m_RibbonControl_SelectedRibbonTabChanged(object sender, System.EventArgs e)
        {
            if(this.m_RibbonTabItem == null)
                return;
            if(!this.m_RibbonTabItem.Checked)
            {
                if(biUndoZoom.Enabled)
                {
                    biUndoZoom.RaiseClick();
                }
                SelectTabSignals();
            }
        }

        /// <summary>
        /// Validates the key for a decimal value first, then handles navigation. The sender may be
        /// a TextBoxItem or a plain TextBox, but the focus targets are matched against the sender
        /// itself.
        /// </summary>
        private void HandleDecimalCharInput(object sender, KeyPressEventArgs e)
        {
            CUtil.HandleKeyPressDoubleValue(sender, e);

            TextBoxItem tbi = sender as TextBoxItem;
            System.Windows.Forms.TextBox tb = sender as System.Windows.Forms.TextBox;
            if(tbi != null)
                tb = tbi.TextBox;

            if(tb != null)
            {
                // Keys.Return and Keys.Enter share the value 13, and Keys.Tab is 9.
                if(e.KeyChar == (char)Keys.Tab  ||
                    e.KeyChar == (char)Keys.Return ||
                    e.KeyChar == (char)Keys.Enter)
                {
                    // Focus cycles between Min and Max. The time window moves to the trigger level
                    // (or, if that is disabled, commits itself), the level moves to the
                    // pretrigger, and the pretrigger moves back to the time window.
                    if(sender == tbiManualScalingMin)
                        this.FocusTextBoxItem(tbiManualScalingMax);
                    else if(sender == tbiManualScalingMax)
                        this.FocusTextBoxItem(tbiManualScalingMin);
                    else if(sender == tbiTimeWindow)
                    {
                        if(this.tbiTriggerLevel.Enabled)
                            this.FocusTextBoxItem(tbiTriggerLevel);
                        else
                        {
                            // With no trigger field to move to, the value is applied by calling
                            // the LostFocus handler directly, and focus stays in the box.
                            tbiTimeWindow_LostFocus(sender, System.EventArgs.Empty);
                            this.FocusTextBoxItem(tbiTimeWindow);
                        }
                    }
                    else if(sender == tbiTriggerLevel)
                        this.FocusTextBoxItem(tbiTriggerPretrigger);
                    else if(sender == tbiTriggerPretrigger)
                        this.FocusTextBoxItem(tbiTimeWindow);
                    else if(sender == tbiAutoScaleRange)
                    {
                        // The auto-scale range has no next field, so it commits through its
                        // LostFocus handler and keeps focus.
                        tbiAutoScaleRange_LostFocus(sender, System.EventArgs.Empty);
                        this.FocusTextBoxItem(tbiAutoScaleRange);
                    }
                }
            }
        }

        /// <summary>
        /// Same navigation as HandleDecimalCharInput, but it also accepts a percentage form of the
        /// value.
        /// </summary>
        private void HandleDecimalCharOrPercentageInput(object sender, KeyPressEventArgs e)
        {
            TextBoxItem tbi = sender as TextBoxItem;
            System.Windows.Forms.TextBox tb = sender as System.Windows.Forms.TextBox;
            if(tbi != null)
                tb = tbi.TextBox;

            if(tb != null)
            {
                // Switches to integer-percentage validation once '%' is typed or the text already
                // ends in '%', e.g. "50%". Otherwise the input is validated as a double.
                if(e.KeyChar == '%' || tb.Text.EndsWith("%"))
                    CUtil.HandleKeyPressIntegerPercentageValue(sender, e);
                else
                    CUtil.HandleKeyPressDoubleValue(sender, e);

                if(e.KeyChar == (char)Keys.Tab ||
                    e.KeyChar == (char)Keys.Return ||
                    e.KeyChar == (char)Keys.Enter)
                {
                    if(sender == tbiManualScalingMin)
                        this.FocusTextBoxItem(tbiManualScalingMax);
                    else if(sender == tbiManualScalingMax)
                        this.FocusTextBoxItem(tbiManualScalingMin);
                    else if(sender == tbiTimeWindow)
                    {
                        if(this.tbiTriggerLevel.Enabled)
                            this.FocusTextBoxItem(tbiTriggerLevel);
                        else
                        {
                            tbiTimeWindow_LostFocus(sender, System.EventArgs.Empty);
                            this.FocusTextBoxItem(tbiTimeWindow);
                        }
                    }
                    else if(sender == tbiTriggerLevel)
                        this.FocusTextBoxItem(tbiTriggerPretrigger);
                    else if(sender == tbiTriggerPretrigger)
                        this.FocusTextBoxItem(tbiTimeWindow);
                    else if(sender == tbiAutoScaleRange)
                    {
                        tbiAutoScaleRange_LostFocus(sender, System.EventArgs.Empty);
                        this.FocusTextBoxItem(tbiAutoScaleRange);
                    }
                }
            }
        }

        /// <summary>
        /// The SuperTooltip is now attached to the mainform, but the Help.ShowPopup(...) needs a Point derived from the SuperTooltip.ParentForm, resp. the mainform.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void superTooltip1_BeforeTooltipDisplay(object sender, SuperTooltipEventArgs e)
        {
            // Each display resets CustomSize to 0x0 and, when no body image is set, supplies a
            // fresh copy of the Info bitmap.
            e.TooltipInfo.CustomSize = new Size(0, 0);
            if(e.TooltipInfo.BodyImage == null)
                e.TooltipInfo.BodyImage = new Bitmap(SELDAVIK.QuantumX_Assistant.Properties.Resources.Info);

            // The image stays only for sources that are not a BaseItem; for a BaseItem source it
            // is removed again.
            if(!(e.Source is BaseItem))
                return;

            e.TooltipInfo.BodyImage = null;
        }

        /// <summary>
        /// Link clicks are handled by the main form; this relies on ParentForm being the frmMain
        /// that the constructor set as Parent.
        /// </summary>
        private void superTooltip1_MarkupLinkClick(object sender, MarkupLinkClickEventArgs e)
        {
            (this.ParentForm as frmMain).superTooltip1_MarkupLinkClick(sender, e);
        }

        /// <summary>
        /// "Flickering" of tooltips due to too frequent switching from screen image to head line text and vice versa. So:
        /// choose only one version of tooltips (i.e. only headline/image).
        /// </summary>
        private void superTooltip_BeforeTooltipDisplay(object sender, SuperTooltipEventArgs e)
        {
            e.TooltipInfo.BodyImage = null;
        }

        /// <summary>
        /// Introduced for SELDAVIK_WIMO-59: If a text button is clicked the text should be selected.
        /// </summary>
        private void textBoxItem_Click(object sender, System.EventArgs e)
        {
            // The sender must be a ButtonItem; a click on an already-focused item does nothing, so
            // a second click does not reselect the text.
            ButtonItem bi = sender as ButtonItem;
            if(bi == null)
                return;
            // if clicked focus it and select content
            if(bi.Focused)
                return;
            bi.Focus();
            // Select-all runs only when the sender also passes the TextBoxItem cast.
            TextBoxItem tbi = sender as TextBoxItem;
            if(tbi != null)
            {
                tbi.SelectionStart = 0;
                tbi.SelectionLength = tbi.Text.Length;
            }
        }

    }
}
