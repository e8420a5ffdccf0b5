namespace SELDAVIK.QXNameRiggingAddIn
{
    partial class ctlQXNameRigging
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ctlQXNameRigging));
            this.ribbonControl1 = new DevComponents.DotNetBar.RibbonControl();
            this.rpnlRigging = new DevComponents.DotNetBar.RibbonPanel();
            this.barRiggingInfo = new DevComponents.DotNetBar.RibbonBar();
            this.imglToolBar = new System.Windows.Forms.ImageList(this.components);
            this.labelItem1 = new DevComponents.DotNetBar.LabelItem();
            this.barOptions = new DevComponents.DotNetBar.RibbonBar();
            this.itemContainer1 = new DevComponents.DotNetBar.ItemContainer();
            this.cbiPlugDetection = new DevComponents.DotNetBar.CheckBoxItem();
            this.cbiTEDSProgramming = new DevComponents.DotNetBar.CheckBoxItem();
            this.cbiNameToUpperCase = new DevComponents.DotNetBar.CheckBoxItem();
            this.itemContainer2 = new DevComponents.DotNetBar.ItemContainer();
            this.tbiSignalingTime = new DevComponents.DotNetBar.TextBoxItem();
            this.barRiggingAssignment = new DevComponents.DotNetBar.RibbonBar();
            this.biRiggingAssignmentStart = new DevComponents.DotNetBar.ButtonItem();
            this.biRiggingAssignmentStop = new DevComponents.DotNetBar.ButtonItem();
            this.TabRigging = new DevComponents.DotNetBar.RibbonTabItem();
            this.dotNetBarManager1 = new DevComponents.DotNetBar.DotNetBarManager(this.components);
            this.dockSite4 = new DevComponents.DotNetBar.DockSite();
            this.dockSite1 = new DevComponents.DotNetBar.DockSite();
            this.dockSite2 = new DevComponents.DotNetBar.DockSite();
            this.dockSite8 = new DevComponents.DotNetBar.DockSite();
            this.dockSite5 = new DevComponents.DotNetBar.DockSite();
            this.dockSite6 = new DevComponents.DotNetBar.DockSite();
            this.dockSite7 = new DevComponents.DotNetBar.DockSite();
            this.dockSite3 = new DevComponents.DotNetBar.DockSite();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.superTooltip1 = new DevComponents.DotNetBar.SuperTooltip();
            this.contextMenuBar1 = new DevComponents.DotNetBar.ContextMenuBar();
            this.ribbonControl1.SuspendLayout();
            this.rpnlRigging.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar1)).BeginInit();
            this.SuspendLayout();
            // 
            // ribbonControl1
            // 
            this.ribbonControl1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonControl1.Controls.Add(this.rpnlRigging);
            resources.ApplyResources(this.ribbonControl1, "ribbonControl1");
            this.ribbonControl1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.TabRigging});
            this.ribbonControl1.KeyTipsFont = new System.Drawing.Font("Tahoma", 7F);
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ribbonControl1.TabGroupHeight = 14;
            // 
            // rpnlRigging
            // 
            this.rpnlRigging.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.rpnlRigging.Controls.Add(this.barRiggingInfo);
            this.rpnlRigging.Controls.Add(this.barOptions);
            this.rpnlRigging.Controls.Add(this.barRiggingAssignment);
            resources.ApplyResources(this.rpnlRigging, "rpnlRigging");
            this.rpnlRigging.Name = "rpnlRigging";
            this.rpnlRigging.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rpnlRigging.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.rpnlRigging.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // barRiggingInfo
            // 
            this.barRiggingInfo.AutoOverflowEnabled = false;
            this.barRiggingInfo.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.barRiggingInfo.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.barRiggingInfo.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.barRiggingInfo, "barRiggingInfo");
            this.barRiggingInfo.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.barRiggingInfo.Images = this.imglToolBar;
            this.barRiggingInfo.ImageSize = DevComponents.DotNetBar.eBarImageSize.Medium;
            this.barRiggingInfo.ImagesMedium = this.imglToolBar;
            this.barRiggingInfo.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.labelItem1});
            this.barRiggingInfo.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.barRiggingInfo.Name = "barRiggingInfo";
            this.barRiggingInfo.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.barRiggingInfo.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.barRiggingInfo.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.barRiggingInfo.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // imglToolBar
            // 
            this.imglToolBar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imglToolBar.ImageStream")));
            this.imglToolBar.TransparentColor = System.Drawing.Color.Transparent;
            this.imglToolBar.Images.SetKeyName(0, "Start");
            this.imglToolBar.Images.SetKeyName(1, "Stop");
            // 
            // labelItem1
            // 
            this.labelItem1.BackColor = System.Drawing.Color.Yellow;
            this.labelItem1.Name = "labelItem1";
            resources.ApplyResources(this.labelItem1, "labelItem1");
            this.labelItem1.TextAlignment = System.Drawing.StringAlignment.Center;
            // 
            // barOptions
            // 
            this.barOptions.AutoOverflowEnabled = false;
            this.barOptions.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.barOptions.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.barOptions.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.barOptions, "barOptions");
            this.barOptions.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.barOptions.Images = this.imglToolBar;
            this.barOptions.ImageSize = DevComponents.DotNetBar.eBarImageSize.Medium;
            this.barOptions.ImagesMedium = this.imglToolBar;
            this.barOptions.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.itemContainer1,
            this.itemContainer2});
            this.barOptions.ItemSpacing = 4;
            this.barOptions.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.barOptions.Name = "barOptions";
            this.barOptions.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.barOptions.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.barOptions.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.barOptions.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // itemContainer1
            // 
            this.itemContainer1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer1.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.itemContainer1.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer1.Name = "itemContainer1";
            this.itemContainer1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.cbiPlugDetection,
            this.cbiTEDSProgramming,
            this.cbiNameToUpperCase});
            this.itemContainer1.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer1.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // cbiPlugDetection
            // 
            this.cbiPlugDetection.Checked = true;
            this.cbiPlugDetection.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbiPlugDetection.KeyTips = "D";
            this.cbiPlugDetection.Name = "cbiPlugDetection";
            this.cbiPlugDetection.Stretch = true;
            this.superTooltip1.SetSuperTooltip(this.cbiPlugDetection, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("cbiPlugDetection.SuperTooltip"), resources.GetString("cbiPlugDetection.SuperTooltip1"), resources.GetString("cbiPlugDetection.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("cbiPlugDetection.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("cbiPlugDetection.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("cbiPlugDetection.SuperTooltip5"))), ((bool)(resources.GetObject("cbiPlugDetection.SuperTooltip6"))), ((bool)(resources.GetObject("cbiPlugDetection.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("cbiPlugDetection.SuperTooltip8")))));
            resources.ApplyResources(this.cbiPlugDetection, "cbiPlugDetection");
            // 
            // cbiTEDSProgramming
            // 
            this.cbiTEDSProgramming.KeyTips = "P";
            this.cbiTEDSProgramming.Name = "cbiTEDSProgramming";
            this.cbiTEDSProgramming.Stretch = true;
            this.superTooltip1.SetSuperTooltip(this.cbiTEDSProgramming, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("cbiTEDSProgramming.SuperTooltip"), resources.GetString("cbiTEDSProgramming.SuperTooltip1"), resources.GetString("cbiTEDSProgramming.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("cbiTEDSProgramming.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("cbiTEDSProgramming.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("cbiTEDSProgramming.SuperTooltip5"))), ((bool)(resources.GetObject("cbiTEDSProgramming.SuperTooltip6"))), ((bool)(resources.GetObject("cbiTEDSProgramming.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("cbiTEDSProgramming.SuperTooltip8")))));
            resources.ApplyResources(this.cbiTEDSProgramming, "cbiTEDSProgramming");
            this.cbiTEDSProgramming.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.cbiTEDSProgramming_CheckedChanged);
            // 
            // cbiNameToUpperCase
            // 
            this.cbiNameToUpperCase.KeyTips = "N";
            this.cbiNameToUpperCase.Name = "cbiNameToUpperCase";
            this.cbiNameToUpperCase.Stretch = true;
            this.superTooltip1.SetSuperTooltip(this.cbiNameToUpperCase, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("cbiNameToUpperCase.SuperTooltip"), resources.GetString("cbiNameToUpperCase.SuperTooltip1"), resources.GetString("cbiNameToUpperCase.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("cbiNameToUpperCase.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("cbiNameToUpperCase.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("cbiNameToUpperCase.SuperTooltip5"))), ((bool)(resources.GetObject("cbiNameToUpperCase.SuperTooltip6"))), ((bool)(resources.GetObject("cbiNameToUpperCase.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("cbiNameToUpperCase.SuperTooltip8")))));
            resources.ApplyResources(this.cbiNameToUpperCase, "cbiNameToUpperCase");
            this.cbiNameToUpperCase.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.cbiNameToUpperCase_CheckedChanged);
            // 
            // itemContainer2
            // 
            this.itemContainer2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer2.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.itemContainer2.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.itemContainer2.Name = "itemContainer2";
            this.itemContainer2.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.tbiSignalingTime});
            this.itemContainer2.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.itemContainer2.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // tbiSignalingTime
            // 
            this.tbiSignalingTime.AlwaysShowCaption = true;
            resources.ApplyResources(this.tbiSignalingTime, "tbiSignalingTime");
            this.tbiSignalingTime.KeyTips = "T";
            this.tbiSignalingTime.Name = "tbiSignalingTime";
            this.tbiSignalingTime.Stretch = true;
            this.superTooltip1.SetSuperTooltip(this.tbiSignalingTime, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("tbiSignalingTime.SuperTooltip"), resources.GetString("tbiSignalingTime.SuperTooltip1"), resources.GetString("tbiSignalingTime.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("tbiSignalingTime.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("tbiSignalingTime.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("tbiSignalingTime.SuperTooltip5"))), ((bool)(resources.GetObject("tbiSignalingTime.SuperTooltip6"))), ((bool)(resources.GetObject("tbiSignalingTime.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("tbiSignalingTime.SuperTooltip8")))));
            this.tbiSignalingTime.WatermarkColor = System.Drawing.SystemColors.GrayText;
            this.tbiSignalingTime.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbiSignalingTime_KeyDown);
            this.tbiSignalingTime.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.HandleNumericCharInput);
            this.tbiSignalingTime.LostFocus += new System.EventHandler(this.tbiSignalingTime_LostFocus);
            // 
            // barRiggingAssignment
            // 
            this.barRiggingAssignment.AutoOverflowEnabled = false;
            this.barRiggingAssignment.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.barRiggingAssignment.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.barRiggingAssignment.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.barRiggingAssignment, "barRiggingAssignment");
            this.barRiggingAssignment.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.barRiggingAssignment.Images = this.imglToolBar;
            this.barRiggingAssignment.ImageSize = DevComponents.DotNetBar.eBarImageSize.Medium;
            this.barRiggingAssignment.ImagesMedium = this.imglToolBar;
            this.barRiggingAssignment.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biRiggingAssignmentStart,
            this.biRiggingAssignmentStop});
            this.barRiggingAssignment.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.barRiggingAssignment.Name = "barRiggingAssignment";
            this.barRiggingAssignment.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.barRiggingAssignment.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.barRiggingAssignment.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.barRiggingAssignment.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // biRiggingAssignmentStart
            // 
            this.biRiggingAssignmentStart.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.biRiggingAssignmentStart.ImageIndex = 0;
            this.biRiggingAssignmentStart.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.biRiggingAssignmentStart.KeyTips = "S";
            this.biRiggingAssignmentStart.Name = "biRiggingAssignmentStart";
            this.biRiggingAssignmentStart.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F5);
            this.superTooltip1.SetSuperTooltip(this.biRiggingAssignmentStart, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("biRiggingAssignmentStart.SuperTooltip"), resources.GetString("biRiggingAssignmentStart.SuperTooltip1"), resources.GetString("biRiggingAssignmentStart.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("biRiggingAssignmentStart.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("biRiggingAssignmentStart.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biRiggingAssignmentStart.SuperTooltip5"))), ((bool)(resources.GetObject("biRiggingAssignmentStart.SuperTooltip6"))), ((bool)(resources.GetObject("biRiggingAssignmentStart.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("biRiggingAssignmentStart.SuperTooltip8")))));
            resources.ApplyResources(this.biRiggingAssignmentStart, "biRiggingAssignmentStart");
            this.biRiggingAssignmentStart.Click += new System.EventHandler(this.biRiggingAssignmentStart_Click);
            // 
            // biRiggingAssignmentStop
            // 
            this.biRiggingAssignmentStop.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.biRiggingAssignmentStop.ImageIndex = 1;
            this.biRiggingAssignmentStop.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.biRiggingAssignmentStop.KeyTips = "S";
            this.biRiggingAssignmentStop.Name = "biRiggingAssignmentStop";
            this.biRiggingAssignmentStop.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F6);
            this.superTooltip1.SetSuperTooltip(this.biRiggingAssignmentStop, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("biRiggingAssignmentStop.SuperTooltip"), resources.GetString("biRiggingAssignmentStop.SuperTooltip1"), resources.GetString("biRiggingAssignmentStop.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("biRiggingAssignmentStop.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("biRiggingAssignmentStop.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biRiggingAssignmentStop.SuperTooltip5"))), ((bool)(resources.GetObject("biRiggingAssignmentStop.SuperTooltip6"))), ((bool)(resources.GetObject("biRiggingAssignmentStop.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("biRiggingAssignmentStop.SuperTooltip8")))));
            resources.ApplyResources(this.biRiggingAssignmentStop, "biRiggingAssignmentStop");
            this.biRiggingAssignmentStop.Click += new System.EventHandler(this.biRiggingAssignmentStop_Click);
            // 
            // TabRigging
            // 
            this.TabRigging.Checked = true;
            this.TabRigging.Name = "TabRigging";
            this.TabRigging.Panel = this.rpnlRigging;
            resources.ApplyResources(this.TabRigging, "TabRigging");
            this.TabRigging.CheckedChanged += new System.EventHandler(this.TabRigging_CheckedChanged);
            // 
            // dotNetBarManager1
            // 
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.F1);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlC);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlA);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlV);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlX);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlZ);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlY);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.Del);
            this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.Ins);
            this.dotNetBarManager1.BottomDockSite = this.dockSite4;
            this.dotNetBarManager1.EnableFullSizeDock = false;
            this.dotNetBarManager1.LeftDockSite = this.dockSite1;
            this.dotNetBarManager1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            this.dotNetBarManager1.ParentForm = null;
            this.dotNetBarManager1.ParentUserControl = this;
            this.dotNetBarManager1.RightDockSite = this.dockSite2;
            this.dotNetBarManager1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.dotNetBarManager1.ToolbarBottomDockSite = this.dockSite8;
            this.dotNetBarManager1.ToolbarLeftDockSite = this.dockSite5;
            this.dotNetBarManager1.ToolbarRightDockSite = this.dockSite6;
            this.dotNetBarManager1.ToolbarTopDockSite = this.dockSite7;
            this.dotNetBarManager1.TopDockSite = this.dockSite3;
            // 
            // dockSite4
            // 
            this.dockSite4.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            resources.ApplyResources(this.dockSite4, "dockSite4");
            this.dockSite4.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer();
            this.dockSite4.Name = "dockSite4";
            this.dockSite4.TabStop = false;
            // 
            // dockSite1
            // 
            this.dockSite1.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            resources.ApplyResources(this.dockSite1, "dockSite1");
            this.dockSite1.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer();
            this.dockSite1.Name = "dockSite1";
            this.dockSite1.TabStop = false;
            // 
            // dockSite2
            // 
            this.dockSite2.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            resources.ApplyResources(this.dockSite2, "dockSite2");
            this.dockSite2.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer();
            this.dockSite2.Name = "dockSite2";
            this.dockSite2.TabStop = false;
            // 
            // dockSite8
            // 
            this.dockSite8.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            resources.ApplyResources(this.dockSite8, "dockSite8");
            this.dockSite8.Name = "dockSite8";
            this.dockSite8.TabStop = false;
            // 
            // dockSite5
            // 
            this.dockSite5.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            resources.ApplyResources(this.dockSite5, "dockSite5");
            this.dockSite5.Name = "dockSite5";
            this.dockSite5.TabStop = false;
            // 
            // dockSite6
            // 
            this.dockSite6.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            resources.ApplyResources(this.dockSite6, "dockSite6");
            this.dockSite6.Name = "dockSite6";
            this.dockSite6.TabStop = false;
            // 
            // dockSite7
            // 
            this.dockSite7.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            resources.ApplyResources(this.dockSite7, "dockSite7");
            this.dockSite7.Name = "dockSite7";
            this.dockSite7.TabStop = false;
            // 
            // dockSite3
            // 
            this.dockSite3.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            resources.ApplyResources(this.dockSite3, "dockSite3");
            this.dockSite3.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer();
            this.dockSite3.Name = "dockSite3";
            this.dockSite3.TabStop = false;
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // superTooltip1
            // 
            this.superTooltip1.DelayTooltipHideDuration = 1000;
            this.superTooltip1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            // 
            // contextMenuBar1
            // 
            this.contextMenuBar1.AntiAlias = true;
            resources.ApplyResources(this.contextMenuBar1, "contextMenuBar1");
            this.contextMenuBar1.Name = "contextMenuBar1";
            this.contextMenuBar1.Stretch = true;
            this.contextMenuBar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.contextMenuBar1.TabStop = false;
            // 
            // ctlQXNameRigging
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(174)))), ((int)(((byte)(201)))), ((int)(((byte)(235)))));
            this.Controls.Add(this.contextMenuBar1);
            this.Controls.Add(this.ribbonControl1);
            this.Controls.Add(this.dockSite1);
            this.Controls.Add(this.dockSite2);
            this.Controls.Add(this.dockSite3);
            this.Controls.Add(this.dockSite4);
            this.Controls.Add(this.dockSite5);
            this.Controls.Add(this.dockSite6);
            this.Controls.Add(this.dockSite7);
            this.Controls.Add(this.dockSite8);
            this.Name = "ctlQXNameRigging";
            this.ribbonControl1.ResumeLayout(false);
            this.ribbonControl1.PerformLayout();
            this.rpnlRigging.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar1)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private DevComponents.DotNetBar.RibbonControl ribbonControl1;
        private DevComponents.DotNetBar.RibbonPanel rpnlRigging;
        private DevComponents.DotNetBar.RibbonTabItem TabRigging;
        private DevComponents.DotNetBar.DotNetBarManager dotNetBarManager1;
        private DevComponents.DotNetBar.DockSite dockSite4;
        private DevComponents.DotNetBar.DockSite dockSite1;
        private DevComponents.DotNetBar.DockSite dockSite2;
        private DevComponents.DotNetBar.DockSite dockSite3;
        private DevComponents.DotNetBar.DockSite dockSite5;
        private DevComponents.DotNetBar.DockSite dockSite6;
        private DevComponents.DotNetBar.DockSite dockSite7;
        private DevComponents.DotNetBar.DockSite dockSite8;
        private System.Windows.Forms.ImageList imglToolBar;
        private DevComponents.DotNetBar.RibbonBar barRiggingAssignment;
        private DevComponents.DotNetBar.ButtonItem biRiggingAssignmentStart;
        private DevComponents.DotNetBar.ButtonItem biRiggingAssignmentStop;
        private System.Windows.Forms.Timer timer1;
        private DevComponents.DotNetBar.RibbonBar barRiggingInfo;
        private DevComponents.DotNetBar.LabelItem labelItem1;
        private DevComponents.DotNetBar.SuperTooltip superTooltip1;
        private DevComponents.DotNetBar.RibbonBar barOptions;
        private DevComponents.DotNetBar.CheckBoxItem cbiTEDSProgramming;
        private DevComponents.DotNetBar.CheckBoxItem cbiPlugDetection;
        private DevComponents.DotNetBar.ContextMenuBar contextMenuBar1;
        private DevComponents.DotNetBar.ItemContainer itemContainer1;
        private DevComponents.DotNetBar.CheckBoxItem cbiNameToUpperCase;
        private DevComponents.DotNetBar.ItemContainer itemContainer2;
        private DevComponents.DotNetBar.TextBoxItem tbiSignalingTime;
    }
}
