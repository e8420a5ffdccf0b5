namespace SELDAVIK.QuantumX_Assistant.GUI.UserControls
{
    partial class GraphContainer
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(GraphContainer));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.tabControl1 = new DevComponents.DotNetBar.TabControl();
            this.tcSignalsPanel = new DevComponents.DotNetBar.TabControlPanel();
            this.lblUndoZoom = new System.Windows.Forms.Label();
            this.tabiSignals = new DevComponents.DotNetBar.TabItem(this.components);
            this.tcCursorsPanel = new DevComponents.DotNetBar.TabControlPanel();
            this.ribbonBar1 = new DevComponents.DotNetBar.RibbonBar();
            this.cbiCursorsActive = new DevComponents.DotNetBar.CheckBoxItem();
            this.itemContainer1 = new DevComponents.DotNetBar.ItemContainer();
            this.itemContainer5 = new DevComponents.DotNetBar.ItemContainer();
            this.labelItem8 = new DevComponents.DotNetBar.LabelItem();
            this.lbliCursorX = new DevComponents.DotNetBar.LabelItem();
            this.lbliCursorY = new DevComponents.DotNetBar.LabelItem();
            this.itemContainer2 = new DevComponents.DotNetBar.ItemContainer();
            this.lbliCursor1 = new DevComponents.DotNetBar.LabelItem();
            this.lbliCursor1x = new DevComponents.DotNetBar.LabelItem();
            this.lbliCursor1y = new DevComponents.DotNetBar.LabelItem();
            this.itemContainer3 = new DevComponents.DotNetBar.ItemContainer();
            this.lbliCursor2 = new DevComponents.DotNetBar.LabelItem();
            this.lbliCursor2x = new DevComponents.DotNetBar.LabelItem();
            this.lbliCursor2y = new DevComponents.DotNetBar.LabelItem();
            this.itemContainer4 = new DevComponents.DotNetBar.ItemContainer();
            this.lbliCursor3 = new DevComponents.DotNetBar.LabelItem();
            this.lbliCursor3x = new DevComponents.DotNetBar.LabelItem();
            this.lbliCursor3y = new DevComponents.DotNetBar.LabelItem();
            this.cboiCursor1Signal = new DevComponents.DotNetBar.ComboBoxItem();
            this.cboiCursor2Signal = new DevComponents.DotNetBar.ComboBoxItem();
            this.cboiCursorWidth = new DevComponents.DotNetBar.ComboBoxItem();
            this.cbiCursorSnap = new DevComponents.DotNetBar.CheckBoxItem();
            this.icCursorColors = new DevComponents.DotNetBar.ItemContainer();
            this.labelItem6 = new DevComponents.DotNetBar.LabelItem();
            this.biCursorColorPicker1 = new DevComponents.DotNetBar.ColorPickerDropDown();
            this.biCursorColorPicker2 = new DevComponents.DotNetBar.ColorPickerDropDown();
            this.cbiCursorsMoveCoupled = new DevComponents.DotNetBar.CheckBoxItem();
            this.itemContainer10 = new DevComponents.DotNetBar.ItemContainer();
            this.biCursorsSetintoVisibleArea = new DevComponents.DotNetBar.ButtonItem();
            this.labelItem7 = new DevComponents.DotNetBar.LabelItem();
            this.tabiCursors = new DevComponents.DotNetBar.TabItem(this.components);
            this.contextMenuBar1 = new DevComponents.DotNetBar.ContextMenuBar();
            this.bixColorContext = new DevComponents.DotNetBar.ButtonItem();
            this.labelItem2 = new DevComponents.DotNetBar.LabelItem();
            this.bixColorPicker = new DevComponents.DotNetBar.ColorPickerDropDown();
            this.bixColorResetToDefault = new DevComponents.DotNetBar.ButtonItem();
            this.bixCopyContext = new DevComponents.DotNetBar.ButtonItem();
            this.bixCopyCoordinate = new DevComponents.DotNetBar.ButtonItem();
            this.bixCopyAllCoordinates = new DevComponents.DotNetBar.ButtonItem();
            this.barGraphAxisSettings = new DevComponents.DotNetBar.RibbonBar();
            this.imglToolBar = new System.Windows.Forms.ImageList(this.components);
            this.icAxisSettings = new DevComponents.DotNetBar.ItemContainer();
            this.icAxis = new DevComponents.DotNetBar.ItemContainer();
            this.liSelectAxis = new DevComponents.DotNetBar.LabelItem();
            this.cboiSelectedAxis = new DevComponents.DotNetBar.ComboBoxItem();
            this.icAxisSettingsBottom = new DevComponents.DotNetBar.ItemContainer();
            this.icAxisSettingsLeft = new DevComponents.DotNetBar.ItemContainer();
            this.cbiAutoScaleNormal = new DevComponents.DotNetBar.CheckBoxItem();
            this.cbiAutoScaleRange = new DevComponents.DotNetBar.CheckBoxItem();
            this.icRange = new DevComponents.DotNetBar.ItemContainer();
            this.liSpan = new DevComponents.DotNetBar.LabelItem();
            this.tbiAutoScaleRange = new DevComponents.DotNetBar.TextBoxItem();
            this.cbiManualScaling = new DevComponents.DotNetBar.CheckBoxItem();
            this.icMin = new DevComponents.DotNetBar.ItemContainer();
            this.liMin = new DevComponents.DotNetBar.LabelItem();
            this.tbiManualScalingMin = new DevComponents.DotNetBar.TextBoxItem();
            this.icMax = new DevComponents.DotNetBar.ItemContainer();
            this.liMax = new DevComponents.DotNetBar.LabelItem();
            this.tbiManualScalingMax = new DevComponents.DotNetBar.TextBoxItem();
            this.icAxisSettingsRight = new DevComponents.DotNetBar.ItemContainer();
            this.icLinLog = new DevComponents.DotNetBar.ItemContainer();
            this.cbiLinear = new DevComponents.DotNetBar.CheckBoxItem();
            this.cbiLogarithmic = new DevComponents.DotNetBar.CheckBoxItem();
            this.icLabelFormat = new DevComponents.DotNetBar.ItemContainer();
            this.liLabelFormat = new DevComponents.DotNetBar.LabelItem();
            this.cboiLabelFormat = new DevComponents.DotNetBar.ComboBoxItem();
            this.icTickSpacing = new DevComponents.DotNetBar.ItemContainer();
            this.liTickSpacing = new DevComponents.DotNetBar.LabelItem();
            this.cboiTickSpacing = new DevComponents.DotNetBar.ComboBoxItem();
            this.cbiShowGrid = new DevComponents.DotNetBar.CheckBoxItem();
            this.buttonItem1 = new DevComponents.DotNetBar.ButtonItem();
            this.icGetSensorRange = new DevComponents.DotNetBar.ItemContainer();
            this.biSensorRange = new DevComponents.DotNetBar.ButtonItem();
            this.barGraphOptions = new DevComponents.DotNetBar.RibbonBar();
            this.icGraphOptions = new DevComponents.DotNetBar.ItemContainer();
            this.cbiGraphCompressed = new DevComponents.DotNetBar.CheckBoxItem();
            this.cbiGraphOverflowAsZero = new DevComponents.DotNetBar.CheckBoxItem();
            this.cbiShowLegend = new DevComponents.DotNetBar.CheckBoxItem();
            this.icLegendPos = new DevComponents.DotNetBar.ItemContainer();
            this.cboiLegendPosition = new DevComponents.DotNetBar.ComboBoxItem();
            this.icRefreshRate = new DevComponents.DotNetBar.ItemContainer();
            this.cboiRefreshRate = new DevComponents.DotNetBar.ComboBoxItem();
            this.cbiShowNumberInLegend = new DevComponents.DotNetBar.CheckBoxItem();
            this.barGraph = new DevComponents.DotNetBar.RibbonBar();
            this.biCopyToClipboard = new DevComponents.DotNetBar.ButtonItem();
            this.biOptions = new DevComponents.DotNetBar.ButtonItem();
            this.icOptions = new DevComponents.DotNetBar.ItemContainer();
            this.controlContainerItem2 = new DevComponents.DotNetBar.ControlContainerItem();
            this.barGraphAxisSystems = new DevComponents.DotNetBar.RibbonBar();
            this.biGraphEditGraph = new DevComponents.DotNetBar.ButtonItem();
            this.icSettings = new DevComponents.DotNetBar.ItemContainer();
            this.controlContainerItem1 = new DevComponents.DotNetBar.ControlContainerItem();
            this.biGraphColorScheme = new DevComponents.DotNetBar.ButtonItem();
            this.icColorStyle = new DevComponents.DotNetBar.ItemContainer();
            this.icColorStyleLeft = new DevComponents.DotNetBar.ItemContainer();
            this.biGraphColorSchemeGray = new DevComponents.DotNetBar.ButtonItem();
            this.biGraphColorSchemeBlack = new DevComponents.DotNetBar.ButtonItem();
            this.biGraphColorSchemeBlue = new DevComponents.DotNetBar.ButtonItem();
            this.biGraphColorSchemeCyan = new DevComponents.DotNetBar.ButtonItem();
            this.biGraphColorSchemeGreen = new DevComponents.DotNetBar.ButtonItem();
            this.biGraphColorSchemeRed = new DevComponents.DotNetBar.ButtonItem();
            this.icColorStyleRight = new DevComponents.DotNetBar.ItemContainer();
            this.biGraphColorSchemeWhite1 = new DevComponents.DotNetBar.ButtonItem();
            this.biGraphColorSchemeBlack1 = new DevComponents.DotNetBar.ButtonItem();
            this.biGraphColorSchemeBlue1 = new DevComponents.DotNetBar.ButtonItem();
            this.biGraphColorSchemeCyan1 = new DevComponents.DotNetBar.ButtonItem();
            this.biGraphColorSchemeGreen1 = new DevComponents.DotNetBar.ButtonItem();
            this.biGraphColorSchemeRed1 = new DevComponents.DotNetBar.ButtonItem();
            this.barZoom = new DevComponents.DotNetBar.RibbonBar();
            this.icZoom = new DevComponents.DotNetBar.ItemContainer();
            this.cbiHorizontalZoom = new DevComponents.DotNetBar.CheckBoxItem();
            this.itemContainer6 = new DevComponents.DotNetBar.ItemContainer();
            this.biUndoZoom = new DevComponents.DotNetBar.ButtonItem();
            this.barGraphTrigger = new DevComponents.DotNetBar.RibbonBar();
            this.biGraphTriggerType = new DevComponents.DotNetBar.ButtonItem();
            this.icTriggerType = new DevComponents.DotNetBar.ItemContainer();
            this.biGraphTriggerNone = new DevComponents.DotNetBar.ButtonItem();
            this.biGraphTriggerRising = new DevComponents.DotNetBar.ButtonItem();
            this.biGraphTriggerFalling = new DevComponents.DotNetBar.ButtonItem();
            this.icTrigger2 = new DevComponents.DotNetBar.ItemContainer();
            this.icLevel = new DevComponents.DotNetBar.ItemContainer();
            this.liGraphTriggerLevel = new DevComponents.DotNetBar.LabelItem();
            this.tbiTriggerLevel = new DevComponents.DotNetBar.TextBoxItem();
            this.icPretrigger = new DevComponents.DotNetBar.ItemContainer();
            this.liGraphTriggerPretrigger = new DevComponents.DotNetBar.LabelItem();
            this.tbiTriggerPretrigger = new DevComponents.DotNetBar.TextBoxItem();
            this.liSec2 = new DevComponents.DotNetBar.LabelItem();
            this.barGraphMeasurement = new DevComponents.DotNetBar.RibbonBar();
            this.biGraphMeasurementStart = new DevComponents.DotNetBar.ButtonItem();
            this.biGraphMeasurementStop = new DevComponents.DotNetBar.ButtonItem();
            this.itemContainer7 = new DevComponents.DotNetBar.ItemContainer();
            this.icTimeWindow = new DevComponents.DotNetBar.ItemContainer();
            this.liTimeWindow = new DevComponents.DotNetBar.LabelItem();
            this.tbiTimeWindow = new DevComponents.DotNetBar.TextBoxItem();
            this.biTimeWindowDropDown = new DevComponents.DotNetBar.ButtonItem();
            this.liSec1 = new DevComponents.DotNetBar.LabelItem();
            this.itemContainer8 = new DevComponents.DotNetBar.ItemContainer();
            this.cbiSynchronous = new DevComponents.DotNetBar.CheckBoxItem();
            this.cbiSingleShot = new DevComponents.DotNetBar.CheckBoxItem();
            this.saveDiagramDialog = new System.Windows.Forms.SaveFileDialog();
            this.superTooltip1 = new DevComponents.DotNetBar.SuperTooltip();
            this.superTooltip2 = new DevComponents.DotNetBar.SuperTooltip();
            this.superTooltip3 = new DevComponents.DotNetBar.SuperTooltip();
            this.saveDataDialog = new System.Windows.Forms.SaveFileDialog();
            this.ribbonBarMergeContainer1 = new DevComponents.DotNetBar.RibbonBarMergeContainer();
            this.bixGridContext = new DevComponents.DotNetBar.ButtonItem();
            this.bixChangeEthernetPacketRate = new DevComponents.DotNetBar.ButtonItem();
            #region InitDotNetBarSeperator
            DevComponents.DotNetBar.ButtonItem buttonItem2 = new DevComponents.DotNetBar.ButtonItem();
            DevComponents.DotNetBar.ButtonItem buttonItem3 = new DevComponents.DotNetBar.ButtonItem();
            buttonItem2.AccessibleRole = System.Windows.Forms.AccessibleRole.Separator;
            buttonItem2.BeginGroup = true;
            buttonItem2.Enabled = false;
            buttonItem2.GlobalItem = false;
            buttonItem2.Name = "buttonItem2";
            buttonItem3.AccessibleRole = System.Windows.Forms.AccessibleRole.Separator;
            buttonItem3.BeginGroup = true;
            buttonItem3.Enabled = false;
            buttonItem3.GlobalItem = false;
            buttonItem3.Name = "buttonItem3";
            #endregion

            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).BeginInit();
            this.tabControl1.SuspendLayout();
            this.tcSignalsPanel.SuspendLayout();
            this.tcCursorsPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar1)).BeginInit();
            this.ribbonBarMergeContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.tabControl1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.contextMenuBar1);
            this.splitContainer1.Panel2.Controls.Add(this.barGraphAxisSettings);
            this.splitContainer1.Panel2.Controls.Add(this.barGraphOptions);
            // 
            // tabControl1
            // 
            this.tabControl1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(174)))), ((int)(((byte)(201)))), ((int)(((byte)(235)))));
            this.tabControl1.CanReorderTabs = false;
            this.tabControl1.Controls.Add(this.tcSignalsPanel);
            this.tabControl1.Controls.Add(this.tcCursorsPanel);
            resources.ApplyResources(this.tabControl1, "tabControl1");
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.tabControl1.SelectedTabIndex = 0;
            this.tabControl1.Style = DevComponents.DotNetBar.eTabStripStyle.Office2007Document;
            this.tabControl1.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.FixedWithNavigationBox;
            this.tabControl1.Tabs.Add(this.tabiSignals);
            this.tabControl1.Tabs.Add(this.tabiCursors);
            this.tabControl1.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.m_IGraph_PreviewKeyDown);
            // 
            // tcSignalsPanel
            // 
            this.tcSignalsPanel.Controls.Add(this.lblUndoZoom);
            resources.ApplyResources(this.tcSignalsPanel, "tcSignalsPanel");
            this.tcSignalsPanel.Name = "tcSignalsPanel";
            this.tcSignalsPanel.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254)))));
            this.tcSignalsPanel.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(188)))), ((int)(((byte)(227)))));
            this.tcSignalsPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tcSignalsPanel.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
            this.tcSignalsPanel.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tcSignalsPanel.Style.GradientAngle = 90;
            this.tcSignalsPanel.TabItem = this.tabiSignals;
            this.tcSignalsPanel.Resize += new System.EventHandler(this.tcSignalsPanel_Resize);
            // 
            // lblUndoZoom
            // 
            resources.ApplyResources(this.lblUndoZoom, "lblUndoZoom");
            this.lblUndoZoom.BackColor = System.Drawing.Color.Transparent;
            this.lblUndoZoom.Name = "lblUndoZoom";
            // 
            // tabiSignals
            // 
            this.tabiSignals.AttachedControl = this.tcSignalsPanel;
            this.tabiSignals.Name = "tabiSignals";
            resources.ApplyResources(this.tabiSignals, "tabiSignals");
            // 
            // tcCursorsPanel
            // 
            this.tcCursorsPanel.Controls.Add(this.ribbonBar1);
            resources.ApplyResources(this.tcCursorsPanel, "tcCursorsPanel");
            this.tcCursorsPanel.Name = "tcCursorsPanel";
            this.tcCursorsPanel.Style.BackColor1.Color = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(254)))));
            this.tcCursorsPanel.Style.BackColor2.Color = System.Drawing.Color.FromArgb(((int)(((byte)(157)))), ((int)(((byte)(188)))), ((int)(((byte)(227)))));
            this.tcCursorsPanel.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.tcCursorsPanel.Style.BorderColor.Color = System.Drawing.Color.FromArgb(((int)(((byte)(146)))), ((int)(((byte)(165)))), ((int)(((byte)(199)))));
            this.tcCursorsPanel.Style.BorderSide = ((DevComponents.DotNetBar.eBorderSide)(((DevComponents.DotNetBar.eBorderSide.Left | DevComponents.DotNetBar.eBorderSide.Right) 
            | DevComponents.DotNetBar.eBorderSide.Bottom)));
            this.tcCursorsPanel.Style.GradientAngle = 90;
            this.tcCursorsPanel.TabItem = this.tabiCursors;
            this.tcCursorsPanel.VisibleChanged += new System.EventHandler(this.tcCursorsPanel_VisibleChanged);
            // 
            // ribbonBar1
            // 
            this.ribbonBar1.AutoOverflowEnabled = false;
            this.ribbonBar1.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar1.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonBar1, "ribbonBar1");
            this.ribbonBar1.FadeEffect = false;
            this.ribbonBar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.cbiCursorsActive,
            this.itemContainer1,
            this.cboiCursor1Signal,
            this.cboiCursor2Signal,
            this.cboiCursorWidth,
            this.cbiCursorSnap,
            this.icCursorColors,
            this.cbiCursorsMoveCoupled,
            this.itemContainer10,
            this.labelItem7});
            this.ribbonBar1.ItemSpacing = 4;
            this.ribbonBar1.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.ribbonBar1.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonBar1.Name = "ribbonBar1";
            this.ribbonBar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonBar1.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar1.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar1.TitleVisible = false;
            this.ribbonBar1.PreviewKeyDown += new System.Windows.Forms.PreviewKeyDownEventHandler(this.m_IGraph_PreviewKeyDown);
            // 
            // cbiCursorsActive
            //
            this.cbiCursorsActive.Name = "cbiCursorsActive";
            resources.ApplyResources(this.cbiCursorsActive, "cbiCursorsActive");
            this.cbiCursorsActive.Visible = false;
            this.cbiCursorsActive.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.cbiCursorsActive_CheckedChanged);
            // 
            // itemContainer1
            // 
            this.itemContainer1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer1.BackgroundStyle.PaddingBottom = 4;
            this.itemContainer1.BackgroundStyle.PaddingRight = 4;
            this.itemContainer1.BackgroundStyle.PaddingTop = 4;
            this.itemContainer1.BeginGroup = true;
            this.itemContainer1.ItemSpacing = 8;
            this.itemContainer1.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer1.Name = "itemContainer1";
            this.itemContainer1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer5,
            this.itemContainer2,
            this.itemContainer3,
            this.itemContainer4});
            this.itemContainer1.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // itemContainer5
            // 
            this.itemContainer5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer5.ItemSpacing = 8;
            this.itemContainer5.Name = "itemContainer5";
            this.itemContainer5.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem8,
            this.lbliCursorX,
            this.lbliCursorY});
            this.itemContainer5.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // labelItem8
            //
            this.labelItem8.Name = "labelItem8";
            this.labelItem8.Width = 60;
            // 
            // lbliCursorX
            //
            this.lbliCursorX.Name = "lbliCursorX";
            resources.ApplyResources(this.lbliCursorX, "lbliCursorX");
            this.lbliCursorX.TextAlignment = System.Drawing.StringAlignment.Center;
            this.lbliCursorX.Width = 100;
            // 
            // lbliCursorY
            //
            this.lbliCursorY.Name = "lbliCursorY";
            resources.ApplyResources(this.lbliCursorY, "lbliCursorY");
            this.lbliCursorY.TextAlignment = System.Drawing.StringAlignment.Center;
            this.lbliCursorY.Width = 100;
            // 
            // itemContainer2
            // 
            this.itemContainer2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer2.ItemSpacing = 8;
            this.itemContainer2.Name = "itemContainer2";
            this.itemContainer2.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.lbliCursor1,
            this.lbliCursor1x,
            this.lbliCursor1y});
            this.itemContainer2.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // lbliCursor1
            //
            this.lbliCursor1.Name = "lbliCursor1";
            resources.ApplyResources(this.lbliCursor1, "lbliCursor1");
            this.lbliCursor1.TextAlignment = System.Drawing.StringAlignment.Far;
            this.lbliCursor1.Width = 60;
            this.lbliCursor1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.CursorCoordinate_MouseUp);
            // 
            // lbliCursor1x
            //
            this.lbliCursor1x.BorderType = DevComponents.DotNetBar.eBorderType.Sunken;
            this.lbliCursor1x.Name = "lbliCursor1x";
            resources.ApplyResources(this.lbliCursor1x, "lbliCursor1x");
            this.lbliCursor1x.TextAlignment = System.Drawing.StringAlignment.Far;
            this.lbliCursor1x.Width = 100;
            this.lbliCursor1x.MouseUp += new System.Windows.Forms.MouseEventHandler(this.CursorCoordinate_MouseUp);
            // 
            // lbliCursor1y
            //
            this.lbliCursor1y.BorderType = DevComponents.DotNetBar.eBorderType.Sunken;
            this.lbliCursor1y.Name = "lbliCursor1y";
            resources.ApplyResources(this.lbliCursor1y, "lbliCursor1y");
            this.lbliCursor1y.TextAlignment = System.Drawing.StringAlignment.Far;
            this.lbliCursor1y.Width = 100;
            this.lbliCursor1y.MouseUp += new System.Windows.Forms.MouseEventHandler(this.CursorCoordinate_MouseUp);
            // 
            // itemContainer3
            // 
            this.itemContainer3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer3.ItemSpacing = 8;
            this.itemContainer3.Name = "itemContainer3";
            this.itemContainer3.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.lbliCursor2,
            this.lbliCursor2x,
            this.lbliCursor2y});
            this.itemContainer3.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // lbliCursor2
            //
            this.lbliCursor2.Name = "lbliCursor2";
            resources.ApplyResources(this.lbliCursor2, "lbliCursor2");
            this.lbliCursor2.TextAlignment = System.Drawing.StringAlignment.Far;
            this.lbliCursor2.Width = 60;
            this.lbliCursor2.MouseUp += new System.Windows.Forms.MouseEventHandler(this.CursorCoordinate_MouseUp);
            // 
            // lbliCursor2x
            //
            this.lbliCursor2x.BorderType = DevComponents.DotNetBar.eBorderType.Sunken;
            this.lbliCursor2x.Name = "lbliCursor2x";
            resources.ApplyResources(this.lbliCursor2x, "lbliCursor2x");
            this.lbliCursor2x.TextAlignment = System.Drawing.StringAlignment.Far;
            this.lbliCursor2x.Width = 100;
            this.lbliCursor2x.MouseUp += new System.Windows.Forms.MouseEventHandler(this.CursorCoordinate_MouseUp);
            // 
            // lbliCursor2y
            //
            this.lbliCursor2y.BorderType = DevComponents.DotNetBar.eBorderType.Sunken;
            this.lbliCursor2y.Name = "lbliCursor2y";
            resources.ApplyResources(this.lbliCursor2y, "lbliCursor2y");
            this.lbliCursor2y.TextAlignment = System.Drawing.StringAlignment.Far;
            this.lbliCursor2y.Width = 100;
            this.lbliCursor2y.MouseUp += new System.Windows.Forms.MouseEventHandler(this.CursorCoordinate_MouseUp);
            // 
            // itemContainer4
            // 
            this.itemContainer4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer4.ItemSpacing = 8;
            this.itemContainer4.Name = "itemContainer4";
            this.itemContainer4.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.lbliCursor3,
            this.lbliCursor3x,
            this.lbliCursor3y});
            this.itemContainer4.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // lbliCursor3
            //
            this.lbliCursor3.Name = "lbliCursor3";
            resources.ApplyResources(this.lbliCursor3, "lbliCursor3");
            this.lbliCursor3.TextAlignment = System.Drawing.StringAlignment.Far;
            this.lbliCursor3.Width = 60;
            this.lbliCursor3.MouseUp += new System.Windows.Forms.MouseEventHandler(this.CursorCoordinate_MouseUp);
            // 
            // lbliCursor3x
            //
            this.lbliCursor3x.BorderType = DevComponents.DotNetBar.eBorderType.Sunken;
            this.lbliCursor3x.Name = "lbliCursor3x";
            resources.ApplyResources(this.lbliCursor3x, "lbliCursor3x");
            this.lbliCursor3x.TextAlignment = System.Drawing.StringAlignment.Far;
            this.lbliCursor3x.Width = 100;
            this.lbliCursor3x.MouseUp += new System.Windows.Forms.MouseEventHandler(this.CursorCoordinate_MouseUp);
            // 
            // lbliCursor3y
            //
            this.lbliCursor3y.BorderType = DevComponents.DotNetBar.eBorderType.Sunken;
            this.lbliCursor3y.Name = "lbliCursor3y";
            resources.ApplyResources(this.lbliCursor3y, "lbliCursor3y");
            this.lbliCursor3y.TextAlignment = System.Drawing.StringAlignment.Far;
            this.lbliCursor3y.Width = 100;
            this.lbliCursor3y.MouseUp += new System.Windows.Forms.MouseEventHandler(this.CursorCoordinate_MouseUp);
            // 
            // cboiCursor1Signal
            // 
            this.cboiCursor1Signal.AlwaysShowCaption = true;
            resources.ApplyResources(this.cboiCursor1Signal, "cboiCursor1Signal");
            this.cboiCursor1Signal.DropDownHeight = 106;
            this.cboiCursor1Signal.ItemHeight = 17;
            this.cboiCursor1Signal.Name = "cboiCursor1Signal";
            this.cboiCursor1Signal.Click += new System.EventHandler(this.cboiCursor1Signal_Click);
            // 
            // cboiCursor2Signal
            // 
            this.cboiCursor2Signal.AlwaysShowCaption = true;
            resources.ApplyResources(this.cboiCursor2Signal, "cboiCursor2Signal");
            this.cboiCursor2Signal.DropDownHeight = 106;
            this.cboiCursor2Signal.ItemHeight = 17;
            this.cboiCursor2Signal.Name = "cboiCursor2Signal";
            this.cboiCursor2Signal.Click += new System.EventHandler(this.cboiCursor2Signal_Click);
            // 
            // cboiCursorWidth
            // 
            this.cboiCursorWidth.AlwaysShowCaption = true;
            resources.ApplyResources(this.cboiCursorWidth, "cboiCursorWidth");
            this.cboiCursorWidth.DropDownHeight = 106;
            this.cboiCursorWidth.ItemHeight = 13;
            this.cboiCursorWidth.Name = "cboiCursorWidth";
            this.cboiCursorWidth.Click += new System.EventHandler(this.cboiCursorWidth_Click);
            // 
            // cbiCursorSnap
            // 
            this.cbiCursorSnap.Checked = true;
            this.cbiCursorSnap.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbiCursorSnap.Name = "cbiCursorSnap";
            resources.ApplyResources(this.cbiCursorSnap, "cbiCursorSnap");
            this.cbiCursorSnap.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.cbiCursorSnap_CheckedChanged);
            // 
            // icCursorColors
            // 
            this.icCursorColors.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icCursorColors.Name = "icCursorColors";
            this.icCursorColors.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem6,
            this.biCursorColorPicker1,
            this.biCursorColorPicker2});
            this.icCursorColors.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // labelItem6
            //
            this.labelItem6.Name = "labelItem6";
            resources.ApplyResources(this.labelItem6, "labelItem6");
            // 
            // biCursorColorPicker1
            // 
            this.biCursorColorPicker1.AutoExpandOnClick = true;
            this.biCursorColorPicker1.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.TextOnlyAlways;
            this.biCursorColorPicker1.DisplayThemeColors = false;
            this.biCursorColorPicker1.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Palette;
            this.biCursorColorPicker1.Name = "biCursorColorPicker1";
            resources.ApplyResources(this.biCursorColorPicker1, "biCursorColorPicker1");
            this.biCursorColorPicker1.SelectedColorChanged += new System.EventHandler(this.biCursorColorPicker_SelectedColorChanged);
            // 
            // biCursorColorPicker2
            // 
            this.biCursorColorPicker2.AutoExpandOnClick = true;
            this.biCursorColorPicker2.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.TextOnlyAlways;
            this.biCursorColorPicker2.DisplayThemeColors = false;
            this.biCursorColorPicker2.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Palette;
            this.biCursorColorPicker2.Name = "biCursorColorPicker2";
            resources.ApplyResources(this.biCursorColorPicker2, "biCursorColorPicker2");
            this.biCursorColorPicker2.SelectedColorChanged += new System.EventHandler(this.biCursorColorPicker_SelectedColorChanged);
            // 
            // cbiCursorsMoveCoupled
            // 
            this.cbiCursorsMoveCoupled.Name = "cbiCursorsMoveCoupled";
            resources.ApplyResources(this.cbiCursorsMoveCoupled, "cbiCursorsMoveCoupled");
            this.cbiCursorsMoveCoupled.Visible = false;
            this.cbiCursorsMoveCoupled.Click += new System.EventHandler(this.cbiCursorsMoveCoupled_Click);
            // 
            // itemContainer10
            // 
            this.itemContainer10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer10.Name = "itemContainer10";
            this.itemContainer10.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biCursorsSetintoVisibleArea});
            this.itemContainer10.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // biCursorsSetintoVisibleArea
            // 
            this.biCursorsSetintoVisibleArea.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.biCursorsSetintoVisibleArea.Name = "biCursorsSetintoVisibleArea";
            resources.ApplyResources(this.biCursorsSetintoVisibleArea, "biCursorsSetintoVisibleArea");
            this.biCursorsSetintoVisibleArea.Click += new System.EventHandler(this.biCursorsSetintoVisibleArea_Click);
            // 
            // labelItem7
            // 
            this.labelItem7.BackColor = System.Drawing.SystemColors.Info;
            this.labelItem7.BorderType = DevComponents.DotNetBar.eBorderType.Sunken;
            this.labelItem7.Name = "labelItem7";
            resources.ApplyResources(this.labelItem7, "labelItem7");
            this.labelItem7.WordWrap = true;
            // 
            // tabiCursors
            // 
            this.tabiCursors.AttachedControl = this.tcCursorsPanel;
            this.tabiCursors.Name = "tabiCursors";
            resources.ApplyResources(this.tabiCursors, "tabiCursors");
            // 
            // contextMenuBar1
            // 
            resources.ApplyResources(this.contextMenuBar1, "contextMenuBar1");
            this.contextMenuBar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.bixColorContext,
            this.bixCopyContext,
            this.bixGridContext});
            this.contextMenuBar1.Name = "contextMenuBar1";
            this.contextMenuBar1.Stretch = true;
            this.contextMenuBar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.contextMenuBar1.TabStop = false;
            // 
            // bixColorContext
            // 
            this.bixColorContext.AutoExpandOnClick = true;
            this.bixColorContext.Name = "bixColorContext";
            this.bixColorContext.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem2,
            this.bixColorPicker,
            this.bixColorResetToDefault});
            resources.ApplyResources(this.bixColorContext, "bixColorContext");
            // 
            // labelItem2
            //
            this.labelItem2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(238)))));
            this.labelItem2.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
            this.labelItem2.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.labelItem2.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(21)))), ((int)(((byte)(110)))));
            this.labelItem2.Name = "labelItem2";
            this.labelItem2.PaddingBottom = 1;
            this.labelItem2.PaddingLeft = 10;
            this.labelItem2.PaddingTop = 1;
            this.labelItem2.SingleLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(197)))), ((int)(((byte)(197)))));
            resources.ApplyResources(this.labelItem2, "labelItem2");
            // 
            // bixColorPicker
            // 
            this.bixColorPicker.DisplayThemeColors = false;
            this.bixColorPicker.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Palette;
            this.bixColorPicker.Name = "bixColorPicker";
            resources.ApplyResources(this.bixColorPicker, "bixColorPicker");
            this.bixColorPicker.SelectedColorChanged += new System.EventHandler(this.bixColorPicker_SelectedColorChanged);
            this.bixColorPicker.PopupOpen += new DevComponents.DotNetBar.DotNetBarManager.PopupOpenEventHandler(this.bixColorPicker_PopupOpen);
            // 
            // bixColorResetToDefault
            // 
            this.bixColorResetToDefault.Name = "bixColorResetToDefault";
            resources.ApplyResources(this.bixColorResetToDefault, "bixColorResetToDefault");
            this.bixColorResetToDefault.Click += new System.EventHandler(this.bixColorResetToDefault_Click);
            // 
            // bixCopyContext
            // 
            this.bixCopyContext.AutoExpandOnClick = true;
            this.bixCopyContext.Name = "bixCopyContext";
            this.bixCopyContext.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.bixCopyCoordinate,
            this.bixCopyAllCoordinates});
            resources.ApplyResources(this.bixCopyContext, "bixCopyContext");
            // 
            // bixCopyCoordinate
            // 
            this.bixCopyCoordinate.Name = "bixCopyCoordinate";
            resources.ApplyResources(this.bixCopyCoordinate, "bixCopyCoordinate");
            this.bixCopyCoordinate.Click += new System.EventHandler(this.bixCopyCoordinate_Click);
            // 
            // bixCopyAllCoordinates
            // 
            this.bixCopyAllCoordinates.Name = "bixCopyAllCoordinates";
            resources.ApplyResources(this.bixCopyAllCoordinates, "bixCopyAllCoordinates");
            this.bixCopyAllCoordinates.Click += new System.EventHandler(this.bixCopyAllCoordinates_Click);
            // 
            // barGraphAxisSettings
            // 
            this.barGraphAxisSettings.AutoOverflowEnabled = false;
            this.barGraphAxisSettings.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.barGraphAxisSettings.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.barGraphAxisSettings.ContainerControlProcessDialogKey = true;
            this.barGraphAxisSettings.ForeColor = System.Drawing.SystemColors.ControlText;
            this.barGraphAxisSettings.Images = this.imglToolBar;
            this.barGraphAxisSettings.ImageSize = DevComponents.DotNetBar.eBarImageSize.Medium;
            this.barGraphAxisSettings.ImagesLarge = this.imglToolBar;
            this.barGraphAxisSettings.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
                                                                                                 this.icAxisSettings});
            this.barGraphAxisSettings.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            resources.ApplyResources(this.barGraphAxisSettings, "barGraphAxisSettings");
            this.barGraphAxisSettings.Name = "barGraphAxisSettings";
            this.barGraphAxisSettings.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.barGraphAxisSettings.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.barGraphAxisSettings.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.barGraphAxisSettings.VisibleChanged += new System.EventHandler(this.barGraphAxisSettings_VisibleChanged);
            // 
            // imglToolBar
            // 
            this.imglToolBar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imglToolBar.ImageStream")));
            this.imglToolBar.TransparentColor = System.Drawing.Color.Transparent;
            this.imglToolBar.Images.SetKeyName(0, "biGraphColorSchemeGray");
            this.imglToolBar.Images.SetKeyName(1, "biGraphColorSchemeBlack");
            this.imglToolBar.Images.SetKeyName(2, "biGraphColorSchemeBlue");
            this.imglToolBar.Images.SetKeyName(3, "biGraphColorSchemeCyan");
            this.imglToolBar.Images.SetKeyName(4, "biGraphColorSchemeGreen");
            this.imglToolBar.Images.SetKeyName(5, "biGraphColorSchemeRed");
            this.imglToolBar.Images.SetKeyName(6, "biGraphColorSchemeWhite1");
            this.imglToolBar.Images.SetKeyName(7, "biGraphColorSchemeBlack1");
            this.imglToolBar.Images.SetKeyName(8, "biGraphColorSchemeBlue1");
            this.imglToolBar.Images.SetKeyName(9, "biGraphColorSchemeCyan1");
            this.imglToolBar.Images.SetKeyName(10, "biGraphColorSchemeGreen1");
            this.imglToolBar.Images.SetKeyName(11, "biGraphColorSchemeRed1");
            this.imglToolBar.Images.SetKeyName(12, "biGraphAxisEdit");
            this.imglToolBar.Images.SetKeyName(13, "biGraphOptions");
            this.imglToolBar.Images.SetKeyName(14, "TriggerType_none1");
            this.imglToolBar.Images.SetKeyName(15, "TriggerType_rising");
            this.imglToolBar.Images.SetKeyName(16, "TriggerType_falling");
            this.imglToolBar.Images.SetKeyName(17, "CopyDiagram");
            this.imglToolBar.Images.SetKeyName(18, "Start");
            this.imglToolBar.Images.SetKeyName(19, "Stop");
            // 
            // icAxisSettings
            // 
            this.icAxisSettings.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icAxisSettings.ItemSpacing = 2;
            this.icAxisSettings.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.icAxisSettings.Name = "icAxisSettings";
            this.icAxisSettings.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.icAxis,
            this.icAxisSettingsBottom});
            this.icAxisSettings.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // icAxis
            // 
            this.icAxis.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icAxis.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.icAxis.Name = "icAxis";
            this.icAxis.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.liSelectAxis,
            this.cboiSelectedAxis});
            this.icAxis.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // liSelectAxis
            // 
            this.liSelectAxis.Name = "liSelectAxis";
            resources.ApplyResources(this.liSelectAxis, "liSelectAxis");
            // 
            // cboiSelectedAxis
            // 
            resources.ApplyResources(this.cboiSelectedAxis, "cboiSelectedAxis");
            this.cboiSelectedAxis.ComboWidth = 150;
            this.cboiSelectedAxis.DropDownHeight = 106;
            this.cboiSelectedAxis.ItemHeight = 13;
            this.cboiSelectedAxis.Name = "cboiSelectedAxis";
            this.superTooltip1.SetSuperTooltip(this.cboiSelectedAxis, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("cboiSelectedAxis.SuperTooltip"), resources.GetString("cboiSelectedAxis.SuperTooltip1"), resources.GetString("cboiSelectedAxis.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("cboiSelectedAxis.SuperTooltip3"))), global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Question2, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("cboiSelectedAxis.SuperTooltip4"))), ((bool)(resources.GetObject("cboiSelectedAxis.SuperTooltip5"))), ((bool)(resources.GetObject("cboiSelectedAxis.SuperTooltip6"))), ((System.Drawing.Size)(resources.GetObject("cboiSelectedAxis.SuperTooltip7")))));
            this.cboiSelectedAxis.Click += new System.EventHandler(this.cboiSelectedAxis_Click);
            // 
            // icAxisSettingsBottom
            // 
            this.icAxisSettingsBottom.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icAxisSettingsBottom.ItemSpacing = 2;
            this.icAxisSettingsBottom.Name = "icAxisSettingsBottom";
            this.icAxisSettingsBottom.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.icAxisSettingsLeft,
            this.icAxisSettingsRight});
            this.icAxisSettingsBottom.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // icAxisSettingsLeft
            // 
            this.icAxisSettingsLeft.BackgroundStyle.BackColorGradientAngle = 90;
            this.icAxisSettingsLeft.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.icAxisSettingsLeft.BackgroundStyle.BorderBottomWidth = 1;
            this.icAxisSettingsLeft.BackgroundStyle.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelItemBackground;
            this.icAxisSettingsLeft.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.icAxisSettingsLeft.BackgroundStyle.BorderLeftWidth = 1;
            this.icAxisSettingsLeft.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.icAxisSettingsLeft.BackgroundStyle.BorderRightWidth = 1;
            this.icAxisSettingsLeft.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.icAxisSettingsLeft.BackgroundStyle.BorderTopWidth = 1;
            this.icAxisSettingsLeft.BackgroundStyle.CornerDiameter = 3;
            this.icAxisSettingsLeft.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.icAxisSettingsLeft.BackgroundStyle.PaddingBottom = 4;
            this.icAxisSettingsLeft.BackgroundStyle.PaddingLeft = 4;
            this.icAxisSettingsLeft.BackgroundStyle.PaddingRight = 4;
            this.icAxisSettingsLeft.BackgroundStyle.PaddingTop = 4;
            this.icAxisSettingsLeft.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.icAxisSettingsLeft.Name = "icAxisSettingsLeft";
            this.icAxisSettingsLeft.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.cbiAutoScaleNormal,
            this.cbiAutoScaleRange,
            this.icRange,
            this.cbiManualScaling,
            this.icMin,
            this.icMax});
            this.icAxisSettingsLeft.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // cbiAutoScaleNormal
            // 
            resources.ApplyResources(this.cbiAutoScaleNormal, "cbiAutoScaleNormal");
            this.cbiAutoScaleNormal.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.cbiAutoScaleNormal.Name = "cbiAutoScaleNormal";
            this.cbiAutoScaleNormal.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.cbiAutoScaleNormal_CheckedChanged);
            // 
            // cbiAutoScaleRange
            // 
            resources.ApplyResources(this.cbiAutoScaleRange, "cbiAutoScaleRange");
            this.cbiAutoScaleRange.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.cbiAutoScaleRange.Name = "cbiAutoScaleRange";
            this.cbiAutoScaleRange.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.cbiAutoScaleNormal_CheckedChanged);
            // 
            // icRange
            // 
            this.icRange.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icRange.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Right;
            this.icRange.Name = "icRange";
            this.icRange.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.liSpan,
            this.tbiAutoScaleRange});
            this.icRange.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // liSpan
            //
            this.liSpan.Name = "liSpan";
            resources.ApplyResources(this.liSpan, "liSpan");
            //
            // tbiAutoScaleRange
            //
            resources.ApplyResources(this.tbiAutoScaleRange, "tbiAutoScaleRange");
            this.tbiAutoScaleRange.Name = "tbiAutoScaleRange";
            this.tbiAutoScaleRange.WatermarkColor = System.Drawing.SystemColors.GrayText;
            this.tbiAutoScaleRange.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.HandleDecimalCharInput);
            this.tbiAutoScaleRange.Click += new System.EventHandler(this.textBoxItem_Click);
            this.tbiAutoScaleRange.LostFocus += new System.EventHandler(this.tbiAutoScaleRange_LostFocus);
            // 
            // cbiManualScaling
            // 
            resources.ApplyResources(this.cbiManualScaling, "cbiManualScaling");
            this.cbiManualScaling.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.cbiManualScaling.Name = "cbiManualScaling";
            this.cbiManualScaling.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.cbiAutoScaleNormal_CheckedChanged);
            // 
            // icMin
            // 
            this.icMin.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icMin.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Right;
            this.icMin.Name = "icMin";
            this.icMin.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.liMin,
            this.tbiManualScalingMin});
            this.icMin.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // liMin
            //
            this.liMin.Name = "liMin";
            resources.ApplyResources(this.liMin, "liMin");
            // 
            // tbiManualScalingMin
            //
            resources.ApplyResources(this.tbiManualScalingMin, "tbiManualScalingMin");
            this.tbiManualScalingMin.Name = "tbiManualScalingMin";
            this.tbiManualScalingMin.WatermarkColor = System.Drawing.SystemColors.GrayText;
            this.tbiManualScalingMin.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.HandleDecimalCharInput);
            this.tbiManualScalingMin.Click += new System.EventHandler(this.textBoxItem_Click);
            this.tbiManualScalingMin.LostFocus += new System.EventHandler(this.tbiManualScalingMin_LostFocus);
            // 
            // icMax
            // 
            this.icMax.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icMax.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Right;
            this.icMax.Name = "icMax";
            this.icMax.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.liMax,
            this.tbiManualScalingMax});
            this.icMax.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // liMax
            //
            this.liMax.Name = "liMax";
            resources.ApplyResources(this.liMax, "liMax");
            // 
            // tbiManualScalingMax
            //
            resources.ApplyResources(this.tbiManualScalingMax, "tbiManualScalingMax");
            this.tbiManualScalingMax.Name = "tbiManualScalingMax";
            this.tbiManualScalingMax.WatermarkColor = System.Drawing.SystemColors.GrayText;
            this.tbiManualScalingMax.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.HandleDecimalCharInput);
            this.tbiManualScalingMax.Click += new System.EventHandler(this.textBoxItem_Click);
            this.tbiManualScalingMax.LostFocus += new System.EventHandler(this.tbiManualScalingMin_LostFocus);
            // 
            // icAxisSettingsRight
            // 
            this.icAxisSettingsRight.BackgroundStyle.BackColorGradientAngle = 90;
            this.icAxisSettingsRight.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.icAxisSettingsRight.BackgroundStyle.BorderBottomWidth = 1;
            this.icAxisSettingsRight.BackgroundStyle.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelItemBackground;
            this.icAxisSettingsRight.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.icAxisSettingsRight.BackgroundStyle.BorderLeftWidth = 1;
            this.icAxisSettingsRight.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.icAxisSettingsRight.BackgroundStyle.BorderRightWidth = 1;
            this.icAxisSettingsRight.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.icAxisSettingsRight.BackgroundStyle.BorderTopWidth = 1;
            this.icAxisSettingsRight.BackgroundStyle.CornerDiameter = 3;
            this.icAxisSettingsRight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.icAxisSettingsRight.BackgroundStyle.PaddingBottom = 4;
            this.icAxisSettingsRight.BackgroundStyle.PaddingLeft = 4;
            this.icAxisSettingsRight.BackgroundStyle.PaddingRight = 4;
            this.icAxisSettingsRight.BackgroundStyle.PaddingTop = 4;
            this.icAxisSettingsRight.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.icAxisSettingsRight.Name = "icAxisSettingsRight";
            this.icAxisSettingsRight.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.icLinLog,
            this.icLabelFormat,
            this.icTickSpacing,
            this.cbiShowGrid,
            this.buttonItem1,
            this.icGetSensorRange});
            this.icAxisSettingsRight.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // icLinLog
            // 
            this.icLinLog.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icLinLog.Name = "icLinLog";
            this.icLinLog.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.cbiLinear,
            this.cbiLogarithmic});
            this.icLinLog.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // cbiLinear
            // 
            resources.ApplyResources(this.cbiLinear, "cbiLinear");
            this.cbiLinear.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.cbiLinear.Checked = true;
            this.cbiLinear.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbiLinear.Name = "cbiLinear";
            this.cbiLinear.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.cbiLinear_CheckedChanged);
            // 
            // cbiLogarithmic
            // 
            resources.ApplyResources(this.cbiLogarithmic, "cbiLogarithmic");
            this.cbiLogarithmic.CheckBoxStyle = DevComponents.DotNetBar.eCheckBoxStyle.RadioButton;
            this.cbiLogarithmic.Name = "cbiLogarithmic";
            this.cbiLogarithmic.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.cbiLinear_CheckedChanged);
            // 
            // icLabelFormat
            // 
            this.icLabelFormat.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icLabelFormat.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Right;
            this.icLabelFormat.Name = "icLabelFormat";
            this.icLabelFormat.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.liLabelFormat,
            this.cboiLabelFormat});
            this.icLabelFormat.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // liLabelFormat
            //
            this.liLabelFormat.Name = "liLabelFormat";
            resources.ApplyResources(this.liLabelFormat, "liLabelFormat");
            // 
            // cboiLabelFormat
            // 
            resources.ApplyResources(this.cboiLabelFormat, "cboiLabelFormat");
            this.cboiLabelFormat.ComboWidth = 80;
            this.cboiLabelFormat.DropDownHeight = 106;
            this.cboiLabelFormat.ItemHeight = 13;
            this.cboiLabelFormat.Name = "cboiLabelFormat";
            this.cboiLabelFormat.Click += new System.EventHandler(this.cboiLabelFormat_Click);
            // 
            // icTickSpacing
            // 
            this.icTickSpacing.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icTickSpacing.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Right;
            this.icTickSpacing.Name = "icTickSpacing";
            this.icTickSpacing.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.liTickSpacing,
            this.cboiTickSpacing});
            this.icTickSpacing.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // liTickSpacing
            //
            this.liTickSpacing.Name = "liTickSpacing";
            resources.ApplyResources(this.liTickSpacing, "liTickSpacing");
            // 
            // cboiTickSpacing
            // 
            resources.ApplyResources(this.cboiTickSpacing, "cboiTickSpacing");
            this.cboiTickSpacing.ComboWidth = 80;
            this.cboiTickSpacing.DropDownHeight = 106;
            this.cboiTickSpacing.ItemHeight = 13;
            this.cboiTickSpacing.Name = "cboiTickSpacing";
            this.cboiTickSpacing.Click += new System.EventHandler(this.cboiTickSpacing_Click);
            // 
            // cbiShowGrid
            // 
            this.cbiShowGrid.Checked = true;
            this.cbiShowGrid.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbiShowGrid.Name = "cbiShowGrid";
            resources.ApplyResources(this.cbiShowGrid, "cbiShowGrid");
            this.cbiShowGrid.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.cbiShowGrid_CheckedChanged);
            // 
            // buttonItem1
            // 
            this.buttonItem1.Name = "buttonItem1";
            resources.ApplyResources(this.buttonItem1, "buttonItem1");
            this.buttonItem1.Visible = false;
            this.buttonItem1.Click += new System.EventHandler(this.buttonItem1_Click);
            // 
            // icGetSensorRange
            // 
            this.icGetSensorRange.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icGetSensorRange.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Right;
            this.icGetSensorRange.Name = "icGetSensorRange";
            this.icGetSensorRange.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biSensorRange});
            this.icGetSensorRange.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icGetSensorRange.Visible = false;
            // 
            // biSensorRange
            // 
            this.biSensorRange.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.biSensorRange.Name = "biSensorRange";
            resources.ApplyResources(this.biSensorRange, "biSensorRange");
            this.biSensorRange.Click += new System.EventHandler(this.biSensorRange_Click);
            // 
            // barGraphOptions
            // 
            this.barGraphOptions.AutoOverflowEnabled = true;
            this.barGraphOptions.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.barGraphOptions.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.barGraphOptions.ContainerControlProcessDialogKey = true;
            this.barGraphOptions.Images = this.imglToolBar;
            this.barGraphOptions.ImageSize = DevComponents.DotNetBar.eBarImageSize.Medium;
            this.barGraphOptions.ImagesLarge = this.imglToolBar;
            this.barGraphOptions.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
                                                                                            this.icGraphOptions});
            this.barGraphOptions.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            resources.ApplyResources(this.barGraphOptions, "barGraphOptions");
            this.barGraphOptions.Name = "barGraphOptions";
            this.barGraphOptions.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.barGraphOptions.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.barGraphOptions.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.barGraphOptions.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // icGraphOptions
            // 
            this.icGraphOptions.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icGraphOptions.ItemSpacing = 2;
            this.icGraphOptions.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.icGraphOptions.Name = "icGraphOptions";
            this.icGraphOptions.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.cbiGraphCompressed,
            this.cbiGraphOverflowAsZero,
            this.cbiShowLegend,
            this.icLegendPos,
            this.icRefreshRate,
            this.cbiShowNumberInLegend});
            this.icGraphOptions.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // cbiGraphCompressed
            // 
            this.cbiGraphCompressed.Checked = true;
            this.cbiGraphCompressed.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbiGraphCompressed.Name = "cbiGraphCompressed";
            resources.ApplyResources(this.cbiGraphCompressed, "cbiGraphCompressed");
            this.cbiGraphCompressed.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.cbiGraphCompressed_CheckedChanged);
            // 
            // cbiGraphOverflowAsZero
            // 
            this.cbiGraphOverflowAsZero.Name = "cbiGraphOverflowAsZero";
            resources.ApplyResources(this.cbiGraphOverflowAsZero, "cbiGraphOverflowAsZero");
            this.cbiGraphOverflowAsZero.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.cbiGraphOverflowAsZero_CheckedChanged);
            // 
            // cbiShowLegend
            // 
            this.cbiShowLegend.Checked = true;
            this.cbiShowLegend.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbiShowLegend.Name = "cbiShowLegend";
            resources.ApplyResources(this.cbiShowLegend, "cbiShowLegend");
            this.cbiShowLegend.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.cbiGraphShowLegend_CheckedChanged);
            // 
            // icLegendPos
            // 
            this.icLegendPos.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icLegendPos.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Right;
            this.icLegendPos.Name = "icLegendPos";
            this.icLegendPos.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.cboiLegendPosition});
            this.icLegendPos.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // cboiLegendPosition
            // 
            this.cboiLegendPosition.AlwaysShowCaption = true;
            resources.ApplyResources(this.cboiLegendPosition, "cboiLegendPosition");
            this.cboiLegendPosition.ComboWidth = 90;
            this.cboiLegendPosition.DropDownHeight = 106;
            this.cboiLegendPosition.ItemHeight = 13;
            this.cboiLegendPosition.Name = "cboiLegendPosition";
            this.cboiLegendPosition.Click += new System.EventHandler(this.cboiLegendPosition_Click);
            // 
            // icRefreshRate
            // 
            this.icRefreshRate.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icRefreshRate.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Right;
            this.icRefreshRate.Name = "icRefreshRate";
            this.icRefreshRate.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.cboiRefreshRate});
            this.icRefreshRate.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // cboiRefreshRate
            // 
            this.cboiRefreshRate.AlwaysShowCaption = true;
            resources.ApplyResources(this.cboiRefreshRate, "cboiRefreshRate");
            this.cboiRefreshRate.ComboWidth = 90;
            this.cboiRefreshRate.DropDownHeight = 106;
            this.cboiRefreshRate.ItemHeight = 13;
            this.cboiRefreshRate.Name = "cboiRefreshRate";
            this.cboiRefreshRate.Click += new System.EventHandler(this.cboiRefreshRate_Click);
            // 
            // cbiShowNumberInLegend
            // 
            this.cbiShowNumberInLegend.Checked = true;
            this.cbiShowNumberInLegend.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbiShowNumberInLegend.Name = "cbiShowNumberInLegend";
            resources.ApplyResources(this.cbiShowNumberInLegend, "cbiShowNumberInLegend");
            this.cbiShowNumberInLegend.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.cbiShowNumberInLegend_CheckedChanged);
            // 
            // barGraph
            // 
            this.barGraph.AutoOverflowEnabled = true;
            this.barGraph.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.barGraph.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.barGraph.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.barGraph, "barGraph");
            this.barGraph.Images = this.imglToolBar;
            this.barGraph.ImageSize = DevComponents.DotNetBar.eBarImageSize.Medium;
            this.barGraph.ImagesLarge = this.imglToolBar;
            this.barGraph.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
                                                                                    this.biCopyToClipboard,
                                                                                    this.biOptions});
            this.barGraph.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.barGraph.Name = "barGraph";
            this.barGraph.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.barGraph.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.barGraph.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.barGraph.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // biCopyToClipboard
            // 
            this.biCopyToClipboard.ImageIndex = 17;
            this.biCopyToClipboard.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.biCopyToClipboard.KeyTips = "DC";
            this.biCopyToClipboard.Name = "biCopyToClipboard";
            this.superTooltip1.SetSuperTooltip(this.biCopyToClipboard, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("biCopyToClipboard.SuperTooltip"), resources.GetString("biCopyToClipboard.SuperTooltip1"), resources.GetString("biCopyToClipboard.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("biCopyToClipboard.SuperTooltip3"))), global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Question2, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biCopyToClipboard.SuperTooltip4"))), ((bool)(resources.GetObject("biCopyToClipboard.SuperTooltip5"))), ((bool)(resources.GetObject("biCopyToClipboard.SuperTooltip6"))), ((System.Drawing.Size)(resources.GetObject("biCopyToClipboard.SuperTooltip7")))));
            resources.ApplyResources(this.biCopyToClipboard, "biCopyToClipboard");
            this.biCopyToClipboard.Click += new System.EventHandler(this.biCopyToClipboard_Click);
            // 
            // biOptions
            // 
            this.biOptions.AutoExpandOnClick = true;
            this.biOptions.BeginGroup = true;
            this.biOptions.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.biOptions.ImageIndex = 13;
            this.biOptions.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.biOptions.KeyTips = "DO";
            this.biOptions.Name = "biOptions";
            this.biOptions.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.icOptions});
            this.superTooltip1.SetSuperTooltip(this.biOptions, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("biOptions.SuperTooltip"), resources.GetString("biOptions.SuperTooltip1"), resources.GetString("biOptions.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("biOptions.SuperTooltip3"))), global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Question2, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biOptions.SuperTooltip4")))));
            resources.ApplyResources(this.biOptions, "biOptions");
            // 
            // icOptions
            // 
            this.icOptions.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icOptions.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.icOptions.Name = "icOptions";
            this.icOptions.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.controlContainerItem2});
            this.icOptions.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // controlContainerItem2
            //
            this.controlContainerItem2.AllowItemResize = true;
            this.controlContainerItem2.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.controlContainerItem2.Name = "controlContainerItem2";
            resources.ApplyResources(this.controlContainerItem2, "controlContainerItem2");
            // 
            // barGraphAxisSystems
            // 
            this.barGraphAxisSystems.AutoOverflowEnabled = true;
            this.barGraphAxisSystems.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.barGraphAxisSystems.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.barGraphAxisSystems.ContainerControlProcessDialogKey = true;
            this.barGraphAxisSystems.ForeColor = System.Drawing.SystemColors.ControlText;
            this.barGraphAxisSystems.Images = this.imglToolBar;
            this.barGraphAxisSystems.ImageSize = DevComponents.DotNetBar.eBarImageSize.Medium;
            this.barGraphAxisSystems.ImagesLarge = this.imglToolBar;
            this.barGraphAxisSystems.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
                                                                                               this.biGraphEditGraph,
                                                                                               this.biGraphColorScheme});
            this.barGraphAxisSystems.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            resources.ApplyResources(this.barGraphAxisSystems, "barGraphAxisSystems");
            this.barGraphAxisSystems.Name = "barGraphAxisSystems";
            this.barGraphAxisSystems.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.barGraphAxisSystems.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.barGraphAxisSystems.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.barGraphAxisSystems.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // biGraphEditGraph
            // 
            this.biGraphEditGraph.AutoExpandOnClick = true;
            this.biGraphEditGraph.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.biGraphEditGraph.ImageIndex = 12;
            this.biGraphEditGraph.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.biGraphEditGraph.KeyTips = "E";
            this.biGraphEditGraph.Name = "biGraphEditGraph";
            this.biGraphEditGraph.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.icSettings});
            this.superTooltip1.SetSuperTooltip(this.biGraphEditGraph, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("biGraphEditGraph.SuperTooltip"), resources.GetString("biGraphEditGraph.SuperTooltip1"), resources.GetString("biGraphEditGraph.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("biGraphEditGraph.SuperTooltip3"))), global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Question2, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biGraphEditGraph.SuperTooltip4")))));
            resources.ApplyResources(this.biGraphEditGraph, "biGraphEditGraph");
            // 
            // icSettings
            // 
            this.icSettings.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icSettings.Name = "icSettings";
            this.icSettings.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.controlContainerItem1});
            this.icSettings.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // controlContainerItem1
            //
            this.controlContainerItem1.AllowItemResize = true;
            this.controlContainerItem1.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
            this.controlContainerItem1.Name = "controlContainerItem1";
            resources.ApplyResources(this.controlContainerItem1, "controlContainerItem1");
            // 
            // biGraphColorScheme
            // 
            this.biGraphColorScheme.AutoExpandOnClick = true;
            this.biGraphColorScheme.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.biGraphColorScheme.ImageIndex = 0;
            this.biGraphColorScheme.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.biGraphColorScheme.KeyTips = "CS";
            this.biGraphColorScheme.Name = "biGraphColorScheme";
            this.biGraphColorScheme.Stretch = true;
            this.biGraphColorScheme.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.icColorStyle});
            this.superTooltip1.SetSuperTooltip(this.biGraphColorScheme, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("biGraphColorScheme.SuperTooltip"), resources.GetString("biGraphColorScheme.SuperTooltip1"), resources.GetString("biGraphColorScheme.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("biGraphColorScheme.SuperTooltip3"))), global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Question2, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biGraphColorScheme.SuperTooltip4"))), ((bool)(resources.GetObject("biGraphColorScheme.SuperTooltip5"))), ((bool)(resources.GetObject("biGraphColorScheme.SuperTooltip6"))), ((System.Drawing.Size)(resources.GetObject("biGraphColorScheme.SuperTooltip7")))));
            resources.ApplyResources(this.biGraphColorScheme, "biGraphColorScheme");
            // 
            // icColorStyle
            // 
            this.icColorStyle.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icColorStyle.Name = "icColorStyle";
            this.icColorStyle.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.icColorStyleLeft,
            this.icColorStyleRight});
            this.icColorStyle.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // icColorStyleLeft
            // 
            this.icColorStyleLeft.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icColorStyleLeft.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.icColorStyleLeft.Name = "icColorStyleLeft";
            this.icColorStyleLeft.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biGraphColorSchemeGray,
            this.biGraphColorSchemeBlack,
            this.biGraphColorSchemeBlue,
            this.biGraphColorSchemeCyan,
            this.biGraphColorSchemeGreen,
            this.biGraphColorSchemeRed});
            this.icColorStyleLeft.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // biGraphColorSchemeGray
            // 
            this.biGraphColorSchemeGray.ImageIndex = 0;
            this.biGraphColorSchemeGray.Name = "biGraphColorSchemeGray";
            resources.ApplyResources(this.biGraphColorSchemeGray, "biGraphColorSchemeGray");
            this.biGraphColorSchemeGray.Click += new System.EventHandler(this.biGraphColorScheme_Click);
            // 
            // biGraphColorSchemeBlack
            // 
            this.biGraphColorSchemeBlack.ImageIndex = 1;
            this.biGraphColorSchemeBlack.Name = "biGraphColorSchemeBlack";
            resources.ApplyResources(this.biGraphColorSchemeBlack, "biGraphColorSchemeBlack");
            this.biGraphColorSchemeBlack.Click += new System.EventHandler(this.biGraphColorScheme_Click);
            // 
            // biGraphColorSchemeBlue
            // 
            this.biGraphColorSchemeBlue.ImageIndex = 2;
            this.biGraphColorSchemeBlue.Name = "biGraphColorSchemeBlue";
            resources.ApplyResources(this.biGraphColorSchemeBlue, "biGraphColorSchemeBlue");
            this.biGraphColorSchemeBlue.Click += new System.EventHandler(this.biGraphColorScheme_Click);
            // 
            // biGraphColorSchemeCyan
            // 
            this.biGraphColorSchemeCyan.ImageIndex = 3;
            this.biGraphColorSchemeCyan.Name = "biGraphColorSchemeCyan";
            resources.ApplyResources(this.biGraphColorSchemeCyan, "biGraphColorSchemeCyan");
            this.biGraphColorSchemeCyan.Click += new System.EventHandler(this.biGraphColorScheme_Click);
            // 
            // biGraphColorSchemeGreen
            // 
            this.biGraphColorSchemeGreen.ImageIndex = 4;
            this.biGraphColorSchemeGreen.Name = "biGraphColorSchemeGreen";
            resources.ApplyResources(this.biGraphColorSchemeGreen, "biGraphColorSchemeGreen");
            this.biGraphColorSchemeGreen.Click += new System.EventHandler(this.biGraphColorScheme_Click);
            // 
            // biGraphColorSchemeRed
            // 
            this.biGraphColorSchemeRed.ImageIndex = 5;
            this.biGraphColorSchemeRed.Name = "biGraphColorSchemeRed";
            resources.ApplyResources(this.biGraphColorSchemeRed, "biGraphColorSchemeRed");
            this.biGraphColorSchemeRed.Click += new System.EventHandler(this.biGraphColorScheme_Click);
            // 
            // icColorStyleRight
            // 
            this.icColorStyleRight.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icColorStyleRight.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.icColorStyleRight.Name = "icColorStyleRight";
            this.icColorStyleRight.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biGraphColorSchemeWhite1,
            this.biGraphColorSchemeBlack1,
            this.biGraphColorSchemeBlue1,
            this.biGraphColorSchemeCyan1,
            this.biGraphColorSchemeGreen1,
            this.biGraphColorSchemeRed1});
            this.icColorStyleRight.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // biGraphColorSchemeWhite1
            //
            this.biGraphColorSchemeWhite1.ImageIndex = 6;
            this.biGraphColorSchemeWhite1.Name = "biGraphColorSchemeWhite1";
            resources.ApplyResources(this.biGraphColorSchemeWhite1, "biGraphColorSchemeWhite1");
            this.biGraphColorSchemeWhite1.Click += new System.EventHandler(this.biGraphColorScheme_Click);
            // 
            // biGraphColorSchemeBlack1
            //
            this.biGraphColorSchemeBlack1.ImageIndex = 7;
            this.biGraphColorSchemeBlack1.Name = "biGraphColorSchemeBlack1";
            resources.ApplyResources(this.biGraphColorSchemeBlack1, "biGraphColorSchemeBlack1");
            this.biGraphColorSchemeBlack1.Click += new System.EventHandler(this.biGraphColorScheme_Click);
            // 
            // biGraphColorSchemeBlue1
            //
            this.biGraphColorSchemeBlue1.ImageIndex = 8;
            this.biGraphColorSchemeBlue1.Name = "biGraphColorSchemeBlue1";
            resources.ApplyResources(this.biGraphColorSchemeBlue1, "biGraphColorSchemeBlue1");
            this.biGraphColorSchemeBlue1.Click += new System.EventHandler(this.biGraphColorScheme_Click);
            // 
            // biGraphColorSchemeCyan1
            //
            this.biGraphColorSchemeCyan1.ImageIndex = 9;
            this.biGraphColorSchemeCyan1.Name = "biGraphColorSchemeCyan1";
            resources.ApplyResources(this.biGraphColorSchemeCyan1, "biGraphColorSchemeCyan1");
            this.biGraphColorSchemeCyan1.Click += new System.EventHandler(this.biGraphColorScheme_Click);
            // 
            // biGraphColorSchemeGreen1
            // 
            this.biGraphColorSchemeGreen1.ImageIndex = 10;
            this.biGraphColorSchemeGreen1.Name = "biGraphColorSchemeGreen1";
            resources.ApplyResources(this.biGraphColorSchemeGreen1, "biGraphColorSchemeGreen1");
            this.biGraphColorSchemeGreen1.Click += new System.EventHandler(this.biGraphColorScheme_Click);
            // 
            // biGraphColorSchemeRed1
            // 
            this.biGraphColorSchemeRed1.ImageIndex = 11;
            this.biGraphColorSchemeRed1.Name = "biGraphColorSchemeRed1";
            resources.ApplyResources(this.biGraphColorSchemeRed1, "biGraphColorSchemeRed1");
            this.biGraphColorSchemeRed1.Click += new System.EventHandler(this.biGraphColorScheme_Click);
            // 
            // barZoom
            // 
            this.barZoom.AutoOverflowEnabled = true;
            this.barZoom.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.barZoom.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.barZoom.BackgroundStyle.PaddingLeft = 4;
            this.barZoom.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.barZoom, "barZoom");
            this.barZoom.Images = this.imglToolBar;
            this.barZoom.ImageSize = DevComponents.DotNetBar.eBarImageSize.Medium;
            this.barZoom.ImagesLarge = this.imglToolBar;
            this.barZoom.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
                                                                                   this.icZoom});
            this.barZoom.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.barZoom.Name = "barZoom";
            this.barZoom.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.barZoom.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.barZoom.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.barZoom.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // icZoom
            // 
            this.icZoom.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icZoom.BackgroundStyle.PaddingLeft = 4;
            this.icZoom.BackgroundStyle.PaddingRight = 4;
            this.icZoom.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.icZoom.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.icZoom.Name = "icZoom";
            this.icZoom.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.cbiHorizontalZoom,
            this.itemContainer6});
            this.icZoom.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icZoom.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // cbiHorizontalZoom
            // 
            this.cbiHorizontalZoom.KeyTips = "H";
            this.cbiHorizontalZoom.Name = "cbiHorizontalZoom";
            this.superTooltip1.SetSuperTooltip(this.cbiHorizontalZoom, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("cbiHorizontalZoom.SuperTooltip"), resources.GetString("cbiHorizontalZoom.SuperTooltip1"), resources.GetString("cbiHorizontalZoom.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("cbiHorizontalZoom.SuperTooltip3"))), global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Question2, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("cbiHorizontalZoom.SuperTooltip4"))), ((bool)(resources.GetObject("cbiHorizontalZoom.SuperTooltip5"))), ((bool)(resources.GetObject("cbiHorizontalZoom.SuperTooltip6"))), ((System.Drawing.Size)(resources.GetObject("cbiHorizontalZoom.SuperTooltip7")))));
            resources.ApplyResources(this.cbiHorizontalZoom, "cbiHorizontalZoom");
            this.cbiHorizontalZoom.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.cbiHorizontalZoom_CheckedChanged);
            // 
            // itemContainer6
            // 
            this.itemContainer6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer6.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.itemContainer6.Name = "itemContainer6";
            this.itemContainer6.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biUndoZoom});
            this.itemContainer6.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // biUndoZoom
            // 
            this.biUndoZoom.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.biUndoZoom.KeyTips = "U";
            this.biUndoZoom.Name = "biUndoZoom";
            this.superTooltip1.SetSuperTooltip(this.biUndoZoom, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("biUndoZoom.SuperTooltip"), resources.GetString("biUndoZoom.SuperTooltip1"), resources.GetString("biUndoZoom.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("biUndoZoom.SuperTooltip3"))), global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Question2, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biUndoZoom.SuperTooltip4")))));
            resources.ApplyResources(this.biUndoZoom, "biUndoZoom");
            this.biUndoZoom.Click += new System.EventHandler(this.m_IGraph_UndoneZoom);
            // 
            // barGraphTrigger
            //
            this.barGraphTrigger.AutoOverflowEnabled = true;
            this.barGraphTrigger.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.barGraphTrigger.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.barGraphTrigger.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.barGraphTrigger, "barGraphTrigger");
            this.barGraphTrigger.Images = this.imglToolBar;
            this.barGraphTrigger.ImageSize = DevComponents.DotNetBar.eBarImageSize.Medium;
            this.barGraphTrigger.ImagesMedium = this.imglToolBar;
            this.barGraphTrigger.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
                                                                                           this.biGraphTriggerType,
                                                                                           buttonItem3,
                                                                                           this.icTrigger2});
            this.barGraphTrigger.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.barGraphTrigger.Name = "barGraphTrigger";
            this.barGraphTrigger.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.barGraphTrigger.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.barGraphTrigger.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.barGraphTrigger.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // biGraphTriggerType
            // 
            this.biGraphTriggerType.AutoExpandOnClick = true;
            this.biGraphTriggerType.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.biGraphTriggerType.ImageIndex = 14;
            this.biGraphTriggerType.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.biGraphTriggerType.KeyTips = "T";
            this.biGraphTriggerType.Name = "biGraphTriggerType";
            this.biGraphTriggerType.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
                                                                                                 this.icTriggerType});
            this.superTooltip1.SetSuperTooltip(this.biGraphTriggerType, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("biGraphTriggerType.SuperTooltip"), resources.GetString("biGraphTriggerType.SuperTooltip1"), resources.GetString("biGraphTriggerType.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("biGraphTriggerType.SuperTooltip3"))), global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Question2, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biGraphTriggerType.SuperTooltip4")))));
            resources.ApplyResources(this.biGraphTriggerType, "biGraphTriggerType");
            // 
            // icTriggerType
            // 
            this.icTriggerType.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icTriggerType.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.icTriggerType.Name = "icTriggerType";
            this.icTriggerType.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
                                                                                            this.biGraphTriggerNone,
                                                                                            this.biGraphTriggerRising,
                                                                                            this.biGraphTriggerFalling});
            this.icTriggerType.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // biGraphTriggerNone
            // 
            this.biGraphTriggerNone.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.biGraphTriggerNone.ImageIndex = 14;
            this.biGraphTriggerNone.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.biGraphTriggerNone.KeyTips = "O";
            this.biGraphTriggerNone.Name = "biGraphTriggerNone";
            this.superTooltip1.SetSuperTooltip(this.biGraphTriggerNone, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("biGraphTriggerNone.SuperTooltip"), resources.GetString("biGraphTriggerNone.SuperTooltip1"), resources.GetString("biGraphTriggerNone.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("biGraphTriggerNone.SuperTooltip3"))), global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Question2, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biGraphTriggerNone.SuperTooltip4")))));
            resources.ApplyResources(this.biGraphTriggerNone, "biGraphTriggerNone");
            this.biGraphTriggerNone.Click += new System.EventHandler(this.biGraphTriggerType_Click);
            // 
            // biGraphTriggerRising
            //
            this.biGraphTriggerRising.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.biGraphTriggerRising.ImageIndex = 15;
            this.biGraphTriggerRising.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.biGraphTriggerRising.KeyTips = "R";
            this.biGraphTriggerRising.Name = "biGraphTriggerRising";
            this.superTooltip1.SetSuperTooltip(this.biGraphTriggerRising, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("biGraphTriggerRising.SuperTooltip"), resources.GetString("biGraphTriggerRising.SuperTooltip1"), resources.GetString("biGraphTriggerRising.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("biGraphTriggerRising.SuperTooltip3"))), global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Question2, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biGraphTriggerRising.SuperTooltip4")))));
            resources.ApplyResources(this.biGraphTriggerRising, "biGraphTriggerRising");
            this.biGraphTriggerRising.Click += new System.EventHandler(this.biGraphTriggerType_Click);
            // 
            // biGraphTriggerFalling
            // 
            this.biGraphTriggerFalling.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.biGraphTriggerFalling.ImageIndex = 16;
            this.biGraphTriggerFalling.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.biGraphTriggerFalling.KeyTips = "F";
            this.biGraphTriggerFalling.Name = "biGraphTriggerFalling";
            this.superTooltip1.SetSuperTooltip(this.biGraphTriggerFalling, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("biGraphTriggerFalling.SuperTooltip"), resources.GetString("biGraphTriggerFalling.SuperTooltip1"), resources.GetString("biGraphTriggerFalling.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("biGraphTriggerFalling.SuperTooltip3"))), global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Question2, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biGraphTriggerFalling.SuperTooltip4")))));
            resources.ApplyResources(this.biGraphTriggerFalling, "biGraphTriggerFalling");
            this.biGraphTriggerFalling.Click += new System.EventHandler(this.biGraphTriggerType_Click);
            // 
            // icTrigger2
            // 
            this.icTrigger2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icTrigger2.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.icTrigger2.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.icTrigger2.Name = "icTrigger2";
            this.icTrigger2.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.icLevel,
            this.icPretrigger});
            this.icTrigger2.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icTrigger2.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // icLevel
            // 
            this.icLevel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icLevel.Name = "icLevel";
            this.icLevel.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.liGraphTriggerLevel,
            this.tbiTriggerLevel});
            this.icLevel.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // liGraphTriggerLevel
            // 
            this.liGraphTriggerLevel.Name = "liGraphTriggerLevel";
            resources.ApplyResources(this.liGraphTriggerLevel, "liGraphTriggerLevel");
            // 
            // tbiTriggerLevel
            // 
            resources.ApplyResources(this.tbiTriggerLevel, "tbiTriggerLevel");
            this.tbiTriggerLevel.KeyTips = "L";
            this.tbiTriggerLevel.Name = "tbiTriggerLevel";
            this.superTooltip1.SetSuperTooltip(this.tbiTriggerLevel, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("tbiTriggerLevel.SuperTooltip"), resources.GetString("tbiTriggerLevel.SuperTooltip1"), resources.GetString("tbiTriggerLevel.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("tbiTriggerLevel.SuperTooltip3"))), global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Question2, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("tbiTriggerLevel.SuperTooltip4")))));
            this.tbiTriggerLevel.WatermarkColor = System.Drawing.SystemColors.GrayText;
            this.tbiTriggerLevel.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.HandleDecimalCharInput);
            this.tbiTriggerLevel.Click += new System.EventHandler(this.textBoxItem_Click);
            this.tbiTriggerLevel.LostFocus += new System.EventHandler(this.tbiTriggerLevel_LostFocus);
            // 
            // icPretrigger
            // 
            this.icPretrigger.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icPretrigger.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Right;
            this.icPretrigger.Name = "icPretrigger";
            this.icPretrigger.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.liGraphTriggerPretrigger,
            this.tbiTriggerPretrigger,
            this.liSec2});
            this.icPretrigger.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // liGraphTriggerPretrigger
            // 
            this.liGraphTriggerPretrigger.Name = "liGraphTriggerPretrigger";
            resources.ApplyResources(this.liGraphTriggerPretrigger, "liGraphTriggerPretrigger");
            // 
            // tbiTriggerPretrigger
            // 
            resources.ApplyResources(this.tbiTriggerPretrigger, "tbiTriggerPretrigger");
            this.tbiTriggerPretrigger.KeyTips = "P";
            this.tbiTriggerPretrigger.Name = "tbiTriggerPretrigger";
            this.superTooltip1.SetSuperTooltip(this.tbiTriggerPretrigger, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("tbiTriggerPretrigger.SuperTooltip"), resources.GetString("tbiTriggerPretrigger.SuperTooltip1"), resources.GetString("tbiTriggerPretrigger.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("tbiTriggerPretrigger.SuperTooltip3"))), global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Question2, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("tbiTriggerPretrigger.SuperTooltip4")))));
            this.tbiTriggerPretrigger.WatermarkColor = System.Drawing.SystemColors.GrayText;
            this.tbiTriggerPretrigger.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.HandleDecimalCharOrPercentageInput);
            this.tbiTriggerPretrigger.Click += new System.EventHandler(this.textBoxItem_Click);
            this.tbiTriggerPretrigger.LostFocus += new System.EventHandler(this.tbiTriggerPretrigger_LostFocus);
            // 
            // liSec2
            // 
            this.liSec2.Name = "liSec2";
            resources.ApplyResources(this.liSec2, "liSec2");
            // 
            // barGraphMeasurement
            // 
            this.barGraphMeasurement.AutoOverflowEnabled = false;
            this.barGraphMeasurement.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.barGraphMeasurement.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.barGraphMeasurement.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.barGraphMeasurement, "barGraphMeasurement");
            this.barGraphMeasurement.Images = this.imglToolBar;
            this.barGraphMeasurement.ImageSize = DevComponents.DotNetBar.eBarImageSize.Medium;
            this.barGraphMeasurement.ImagesMedium = this.imglToolBar;
            this.barGraphMeasurement.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biGraphMeasurementStart,
            this.biGraphMeasurementStop,
            buttonItem2,
            this.itemContainer7});
            this.barGraphMeasurement.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.barGraphMeasurement.Name = "barGraphMeasurement";
            this.barGraphMeasurement.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.barGraphMeasurement.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.barGraphMeasurement.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.barGraphMeasurement.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // biGraphMeasurementStart
            // 
            this.biGraphMeasurementStart.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.biGraphMeasurementStart.ImageIndex = 18;
            this.biGraphMeasurementStart.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.biGraphMeasurementStart.KeyTips = "S";
            this.biGraphMeasurementStart.Name = "biGraphMeasurementStart";
            this.biGraphMeasurementStart.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F5);
            this.superTooltip1.SetSuperTooltip(this.biGraphMeasurementStart, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("biGraphMeasurementStart.SuperTooltip"), resources.GetString("biGraphMeasurementStart.SuperTooltip1"), resources.GetString("biGraphMeasurementStart.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("biGraphMeasurementStart.SuperTooltip3"))), global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Question2, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biGraphMeasurementStart.SuperTooltip4")))));
            resources.ApplyResources(this.biGraphMeasurementStart, "biGraphMeasurementStart");
            this.biGraphMeasurementStart.Click += new System.EventHandler(this.biGraphMeasurementStart_Click);
            // 
            // biGraphMeasurementStop
            // 
            this.biGraphMeasurementStop.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.biGraphMeasurementStop.ImageIndex = 19;
            this.biGraphMeasurementStop.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.biGraphMeasurementStop.KeyTips = "S";
            this.biGraphMeasurementStop.Name = "biGraphMeasurementStop";
            this.biGraphMeasurementStop.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F6);
            this.superTooltip1.SetSuperTooltip(this.biGraphMeasurementStop, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("biGraphMeasurementStop.SuperTooltip"), resources.GetString("biGraphMeasurementStop.SuperTooltip1"), resources.GetString("biGraphMeasurementStop.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("biGraphMeasurementStop.SuperTooltip3"))), global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Question2, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biGraphMeasurementStop.SuperTooltip4")))));
            resources.ApplyResources(this.biGraphMeasurementStop, "biGraphMeasurementStop");
            this.biGraphMeasurementStop.Click += new System.EventHandler(this.biGraphMeasurementStop_Click);
            // 
            // itemContainer7
            // 
            this.itemContainer7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer7.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.itemContainer7.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer7.Name = "itemContainer7";
            this.itemContainer7.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.icTimeWindow,
            this.itemContainer8});
            this.itemContainer7.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer7.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // icTimeWindow
            // 
            this.icTimeWindow.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icTimeWindow.Name = "icTimeWindow";
            this.icTimeWindow.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.liTimeWindow,
            this.tbiTimeWindow,
            this.biTimeWindowDropDown,
            this.liSec1});
            this.icTimeWindow.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // liTimeWindow
            // 
            this.liTimeWindow.Name = "liTimeWindow";
            resources.ApplyResources(this.liTimeWindow, "liTimeWindow");
            // 
            // tbiTimeWindow
            // 
            resources.ApplyResources(this.tbiTimeWindow, "tbiTimeWindow");
            this.tbiTimeWindow.KeyTips = "W";
            this.tbiTimeWindow.Name = "tbiTimeWindow";
            this.superTooltip1.SetSuperTooltip(this.tbiTimeWindow, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("tbiTimeWindow.SuperTooltip"), resources.GetString("tbiTimeWindow.SuperTooltip1"), resources.GetString("tbiTimeWindow.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("tbiTimeWindow.SuperTooltip3"))), global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Question2, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("tbiTimeWindow.SuperTooltip4"))), ((bool)(resources.GetObject("tbiTimeWindow.SuperTooltip5"))), ((bool)(resources.GetObject("tbiTimeWindow.SuperTooltip6"))), ((System.Drawing.Size)(resources.GetObject("tbiTimeWindow.SuperTooltip7")))));
            this.tbiTimeWindow.WatermarkColor = System.Drawing.SystemColors.GrayText;
            this.tbiTimeWindow.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.HandleDecimalCharInput);
            this.tbiTimeWindow.Click += new System.EventHandler(this.textBoxItem_Click);
            this.tbiTimeWindow.LostFocus += new System.EventHandler(this.tbiTimeWindow_LostFocus);
            // 
            // biTimeWindowDropDown
            // 
            this.biTimeWindowDropDown.AutoExpandOnClick = true;
            this.biTimeWindowDropDown.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.TextOnlyAlways;
            this.biTimeWindowDropDown.Name = "biTimeWindowDropDown";
            resources.ApplyResources(this.biTimeWindowDropDown, "biTimeWindowDropDown");
            // 
            // liSec1
            // 
            this.liSec1.Name = "liSec1";
            resources.ApplyResources(this.liSec1, "liSec1");
            // 
            // itemContainer8
            // 
            this.itemContainer8.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer8.Name = "itemContainer8";
            this.itemContainer8.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.cbiSynchronous,
            this.cbiSingleShot});
            this.itemContainer8.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // cbiSynchronous
            // 
            this.cbiSynchronous.KeyTips = "Y";
            this.cbiSynchronous.Name = "cbiSynchronous";
            this.superTooltip1.SetSuperTooltip(this.cbiSynchronous, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("cbiSynchronous.SuperTooltip"), resources.GetString("cbiSynchronous.SuperTooltip1"), resources.GetString("cbiSynchronous.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("cbiSynchronous.SuperTooltip3"))), global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Question2, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("cbiSynchronous.SuperTooltip4")))));
            resources.ApplyResources(this.cbiSynchronous, "cbiSynchronous");
            this.cbiSynchronous.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.cbiSynchronous_CheckedChanged);
            // 
            // cbiSingleShot
            // 
            this.cbiSingleShot.KeyTips = "I";
            this.cbiSingleShot.Name = "cbiSingleShot";
            this.superTooltip1.SetSuperTooltip(this.cbiSingleShot, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("cbiSingleShot.SuperTooltip"), resources.GetString("cbiSingleShot.SuperTooltip1"), resources.GetString("cbiSingleShot.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("cbiSingleShot.SuperTooltip3"))), global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Question2, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("cbiSingleShot.SuperTooltip4")))));
            resources.ApplyResources(this.cbiSingleShot, "cbiSingleShot");
            this.cbiSingleShot.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.cbiSingleShot_CheckedChanged);
            // 
            // saveDiagramDialog
            // 
            resources.ApplyResources(this.saveDiagramDialog, "saveDiagramDialog");
            this.saveDiagramDialog.RestoreDirectory = true;
            this.saveDiagramDialog.SupportMultiDottedExtensions = true;
            // 
            // superTooltip1
            // 
            this.superTooltip1.DelayTooltipHideDuration = 1000;
            this.superTooltip1.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.superTooltip1.BeforeTooltipDisplay += new DevComponents.DotNetBar.SuperTooltipEventHandler(this.superTooltip1_BeforeTooltipDisplay);
            this.superTooltip1.MarkupLinkClick += new DevComponents.DotNetBar.MarkupLinkClickEventHandler(this.superTooltip1_MarkupLinkClick);
            // 
            // superTooltip2
            // 
            this.superTooltip2.DelayTooltipHideDuration = 1000;
            this.superTooltip2.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.superTooltip2.BeforeTooltipDisplay += new DevComponents.DotNetBar.SuperTooltipEventHandler(this.superTooltip_BeforeTooltipDisplay);
            // 
            // superTooltip3
            // 
            this.superTooltip3.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.superTooltip3.BeforeTooltipDisplay += new DevComponents.DotNetBar.SuperTooltipEventHandler(this.superTooltip_BeforeTooltipDisplay);
            // 
            // saveDataDialog
            // 
            resources.ApplyResources(this.saveDataDialog, "saveDataDialog");
            this.saveDataDialog.RestoreDirectory = true;
            this.saveDataDialog.SupportMultiDottedExtensions = true;
            // 
            // ribbonBarMergeContainer1
            // 
            this.ribbonBarMergeContainer1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonBarMergeContainer1.Controls.Add(this.barGraph);
            this.ribbonBarMergeContainer1.Controls.Add(this.barGraphAxisSystems);
            this.ribbonBarMergeContainer1.Controls.Add(this.barZoom);
            this.ribbonBarMergeContainer1.Controls.Add(this.barGraphTrigger);
            this.ribbonBarMergeContainer1.Controls.Add(this.barGraphMeasurement);
            resources.ApplyResources(this.ribbonBarMergeContainer1, "ribbonBarMergeContainer1");
            this.ribbonBarMergeContainer1.Name = "ribbonBarMergeContainer1";
            this.ribbonBarMergeContainer1.RibbonTabKeyTips = "G";
            this.ribbonBarMergeContainer1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBarMergeContainer1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBarMergeContainer1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // bixGridContext
            // 
            this.bixGridContext.AutoExpandOnClick = true;
            this.bixGridContext.Name = "bixGridContext";
            this.bixGridContext.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.bixChangeEthernetPacketRate});
            resources.ApplyResources(this.bixGridContext, "bixGridContext");
            // 
            // bixChangeEthernetPacketRate
            // 
            this.bixChangeEthernetPacketRate.Name = "bixChangeEthernetPacketRate";
            resources.ApplyResources(this.bixChangeEthernetPacketRate, "bixChangeEthernetPacketRate");
            this.bixChangeEthernetPacketRate.Click += new System.EventHandler(this.bixChangeEthernetPacketRate_Click);
            // 
            // GraphContainer
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(174)))), ((int)(((byte)(201)))), ((int)(((byte)(235)))));
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.ribbonBarMergeContainer1);
            this.Name = "GraphContainer";
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.GraphContainer_HelpRequested);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
            this.splitContainer1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl1)).EndInit();
            this.tabControl1.ResumeLayout(false);
            this.tcSignalsPanel.ResumeLayout(false);
            this.tcSignalsPanel.PerformLayout();
            this.tcCursorsPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar1)).EndInit();
            this.ribbonBarMergeContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SplitContainer splitContainer1;
        #region private Controls
        private System.Windows.Forms.ImageList imglToolBar;
        private System.Windows.Forms.SaveFileDialog saveDiagramDialog;
        #endregion

        #region private DotNetBar Controls
        private DevComponents.DotNetBar.RibbonBar barGraph;
        private DevComponents.DotNetBar.RibbonBar barGraphAxisSystems;
        private DevComponents.DotNetBar.RibbonBar barGraphMeasurement;
        private DevComponents.DotNetBar.ButtonItem biGraphEditGraph;
        private DevComponents.DotNetBar.ButtonItem biGraphColorScheme;
        private DevComponents.DotNetBar.ButtonItem biGraphMeasurementStart;
        private DevComponents.DotNetBar.ButtonItem biGraphMeasurementStop;
        private DevComponents.DotNetBar.ItemContainer icColorStyle;
        private DevComponents.DotNetBar.ItemContainer icColorStyleLeft;
        private DevComponents.DotNetBar.ButtonItem biGraphColorSchemeGray;
        private DevComponents.DotNetBar.ButtonItem biGraphColorSchemeBlack;
        private DevComponents.DotNetBar.ButtonItem biGraphColorSchemeBlue;
        private DevComponents.DotNetBar.ButtonItem biGraphColorSchemeCyan;
        private DevComponents.DotNetBar.ButtonItem biGraphColorSchemeGreen;
        private DevComponents.DotNetBar.ButtonItem biGraphColorSchemeRed;
        private DevComponents.DotNetBar.ItemContainer icColorStyleRight;
        private DevComponents.DotNetBar.ButtonItem biGraphColorSchemeWhite1;
        private DevComponents.DotNetBar.ButtonItem biGraphColorSchemeBlack1;
        private DevComponents.DotNetBar.ButtonItem biGraphColorSchemeBlue1;
        private DevComponents.DotNetBar.ButtonItem biGraphColorSchemeCyan1;
        private DevComponents.DotNetBar.ButtonItem biGraphColorSchemeGreen1;
        private DevComponents.DotNetBar.ButtonItem biGraphColorSchemeRed1;
        private DevComponents.DotNetBar.RibbonBar barZoom;
        private DevComponents.DotNetBar.ItemContainer icZoom;
        private DevComponents.DotNetBar.CheckBoxItem cbiHorizontalZoom;
        private DevComponents.DotNetBar.ButtonItem biUndoZoom;
        private DevComponents.DotNetBar.RibbonBar barGraphTrigger;
        private DevComponents.DotNetBar.ButtonItem biGraphTriggerNone;
        private DevComponents.DotNetBar.ItemContainer icTriggerType;
        private DevComponents.DotNetBar.ButtonItem biGraphTriggerRising;
        private DevComponents.DotNetBar.ButtonItem biGraphTriggerFalling;
        private DevComponents.DotNetBar.ItemContainer icTrigger2;
        private DevComponents.DotNetBar.LabelItem liGraphTriggerLevel;
        private DevComponents.DotNetBar.TextBoxItem tbiTriggerLevel;
        private DevComponents.DotNetBar.LabelItem liGraphTriggerPretrigger;
        private DevComponents.DotNetBar.TextBoxItem tbiTriggerPretrigger;
        private DevComponents.DotNetBar.LabelItem liSec2;
        private DevComponents.DotNetBar.ItemContainer icLevel;
        private DevComponents.DotNetBar.ItemContainer icPretrigger;
        private DevComponents.DotNetBar.CheckBoxItem cbiSynchronous;
        private DevComponents.DotNetBar.ButtonItem biCopyToClipboard;
        private DevComponents.DotNetBar.ButtonItem biOptions;
        private DevComponents.DotNetBar.ItemContainer icOptions;
        private DevComponents.DotNetBar.ControlContainerItem controlContainerItem2;
        private DevComponents.DotNetBar.ButtonItem biTimeWindowDropDown;
        private DevComponents.DotNetBar.ItemContainer icSettings;
        private DevComponents.DotNetBar.ControlContainerItem controlContainerItem1;
        private DevComponents.DotNetBar.CheckBoxItem cbiSingleShot;
        private DevComponents.DotNetBar.RibbonBarMergeContainer ribbonBarMergeContainer1;
        #endregion

        private DevComponents.DotNetBar.TabControlPanel tcSignalsPanel;
        private System.Windows.Forms.Label lblUndoZoom;
        private DevComponents.DotNetBar.TabControl tabControl1;
        private DevComponents.DotNetBar.TabItem tabiSignals;
        private DevComponents.DotNetBar.RibbonBar barGraphAxisSettings;
        private DevComponents.DotNetBar.ItemContainer icAxisSettings;
        private DevComponents.DotNetBar.ItemContainer icAxis;
        private DevComponents.DotNetBar.LabelItem liSelectAxis;
        private DevComponents.DotNetBar.ComboBoxItem cboiSelectedAxis;
        private DevComponents.DotNetBar.ItemContainer icAxisSettingsBottom;
        private DevComponents.DotNetBar.ItemContainer icAxisSettingsLeft;
        private DevComponents.DotNetBar.CheckBoxItem cbiAutoScaleNormal;
        private DevComponents.DotNetBar.CheckBoxItem cbiAutoScaleRange;
        private DevComponents.DotNetBar.ItemContainer icRange;
        private DevComponents.DotNetBar.LabelItem liSpan;
        private DevComponents.DotNetBar.TextBoxItem tbiAutoScaleRange;
        private DevComponents.DotNetBar.CheckBoxItem cbiManualScaling;
        private DevComponents.DotNetBar.ItemContainer icMin;
        private DevComponents.DotNetBar.LabelItem liMin;
        private DevComponents.DotNetBar.TextBoxItem tbiManualScalingMin;
        private DevComponents.DotNetBar.ItemContainer icMax;
        private DevComponents.DotNetBar.LabelItem liMax;
        private DevComponents.DotNetBar.TextBoxItem tbiManualScalingMax;
        private DevComponents.DotNetBar.ItemContainer icAxisSettingsRight;
        private DevComponents.DotNetBar.ItemContainer icLinLog;
        private DevComponents.DotNetBar.CheckBoxItem cbiLinear;
        private DevComponents.DotNetBar.CheckBoxItem cbiLogarithmic;
        private DevComponents.DotNetBar.ItemContainer icLabelFormat;
        private DevComponents.DotNetBar.LabelItem liLabelFormat;
        private DevComponents.DotNetBar.ComboBoxItem cboiLabelFormat;
        private DevComponents.DotNetBar.ItemContainer icTickSpacing;
        private DevComponents.DotNetBar.LabelItem liTickSpacing;
        private DevComponents.DotNetBar.ComboBoxItem cboiTickSpacing;
        private DevComponents.DotNetBar.CheckBoxItem cbiShowGrid;
        private DevComponents.DotNetBar.TabControlPanel tcCursorsPanel;
        private DevComponents.DotNetBar.RibbonBar ribbonBar1;
        private DevComponents.DotNetBar.CheckBoxItem cbiCursorSnap;
        private DevComponents.DotNetBar.TabItem tabiCursors;
        private DevComponents.DotNetBar.ButtonItem biGraphTriggerType;
        private DevComponents.DotNetBar.ContextMenuBar contextMenuBar1;
        private DevComponents.DotNetBar.ButtonItem bixColorContext;
        private DevComponents.DotNetBar.ButtonItem bixCopyContext;
        private DevComponents.DotNetBar.LabelItem labelItem2;
        private DevComponents.DotNetBar.ColorPickerDropDown bixColorPicker;
        private DevComponents.DotNetBar.ButtonItem bixColorResetToDefault;
        private DevComponents.DotNetBar.ButtonItem bixCopyCoordinate;
        private DevComponents.DotNetBar.ButtonItem bixCopyAllCoordinates;
        private DevComponents.DotNetBar.ButtonItem biSensorRange;
        private DevComponents.DotNetBar.ButtonItem buttonItem1;
        private DevComponents.DotNetBar.RibbonBar barGraphOptions;
        private DevComponents.DotNetBar.ItemContainer icGraphOptions;
        private DevComponents.DotNetBar.CheckBoxItem cbiShowLegend;
        private DevComponents.DotNetBar.ItemContainer icLegendPos;
        private DevComponents.DotNetBar.ComboBoxItem cboiLegendPosition;
        private DevComponents.DotNetBar.ItemContainer icRefreshRate;
        private DevComponents.DotNetBar.ComboBoxItem cboiRefreshRate;
        private DevComponents.DotNetBar.CheckBoxItem cbiShowNumberInLegend;
        private DevComponents.DotNetBar.ItemContainer itemContainer7;
        private DevComponents.DotNetBar.ItemContainer icGetSensorRange;
        private DevComponents.DotNetBar.CheckBoxItem cbiCursorsActive;
        private DevComponents.DotNetBar.ItemContainer itemContainer1;
        private DevComponents.DotNetBar.ItemContainer itemContainer5;
        private DevComponents.DotNetBar.LabelItem labelItem8;
        private DevComponents.DotNetBar.LabelItem lbliCursorX;
        private DevComponents.DotNetBar.LabelItem lbliCursorY;
        private DevComponents.DotNetBar.ItemContainer itemContainer2;
        private DevComponents.DotNetBar.LabelItem lbliCursor1;
        private DevComponents.DotNetBar.LabelItem lbliCursor1x;
        private DevComponents.DotNetBar.LabelItem lbliCursor1y;
        private DevComponents.DotNetBar.ItemContainer itemContainer3;
        private DevComponents.DotNetBar.LabelItem lbliCursor2;
        private DevComponents.DotNetBar.LabelItem lbliCursor2x;
        private DevComponents.DotNetBar.LabelItem lbliCursor2y;
        private DevComponents.DotNetBar.ItemContainer itemContainer4;
        private DevComponents.DotNetBar.LabelItem lbliCursor3;
        private DevComponents.DotNetBar.LabelItem lbliCursor3x;
        private DevComponents.DotNetBar.LabelItem lbliCursor3y;
        private DevComponents.DotNetBar.ComboBoxItem cboiCursor1Signal;
        private DevComponents.DotNetBar.ComboBoxItem cboiCursor2Signal;
        private DevComponents.DotNetBar.ComboBoxItem cboiCursorWidth;
        private DevComponents.DotNetBar.ButtonItem biCursorsSetintoVisibleArea;
        private DevComponents.DotNetBar.CheckBoxItem cbiGraphOverflowAsZero;
        private DevComponents.DotNetBar.CheckBoxItem cbiGraphCompressed;
        private DevComponents.DotNetBar.CheckBoxItem cbiCursorsMoveCoupled;
        private DevComponents.DotNetBar.ItemContainer icCursorColors;
        private DevComponents.DotNetBar.LabelItem labelItem6;
        private DevComponents.DotNetBar.ColorPickerDropDown biCursorColorPicker1;
        private DevComponents.DotNetBar.ColorPickerDropDown biCursorColorPicker2;
        private DevComponents.DotNetBar.ItemContainer itemContainer8;
        private DevComponents.DotNetBar.ItemContainer itemContainer6;
        private DevComponents.DotNetBar.ItemContainer itemContainer10;
        private DevComponents.DotNetBar.LabelItem labelItem7;
        private DevComponents.DotNetBar.ButtonItem bixChangeEthernetPacketRate;
        private DevComponents.DotNetBar.ButtonItem bixGridContext;
        private DevComponents.DotNetBar.TextBoxItem tbiTimeWindow;
        private DevComponents.DotNetBar.LabelItem liSec1;
        private DevComponents.DotNetBar.LabelItem liTimeWindow;
        private DevComponents.DotNetBar.ItemContainer icTimeWindow;
        private System.Windows.Forms.SaveFileDialog saveDataDialog;
        private DevComponents.DotNetBar.SuperTooltip superTooltip1;
        private DevComponents.DotNetBar.SuperTooltip superTooltip2;
        private DevComponents.DotNetBar.SuperTooltip superTooltip3;
    }
}
