namespace SELDAVIK.XUpdater.GUI
{
    partial class frmMain
    {
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            FarPoint.Win.Spread.TipAppearance tipAppearance6 = new FarPoint.Win.Spread.TipAppearance();
            this.imglSystem = new System.Windows.Forms.ImageList(this.components);
            this.ribbonControl1 = new DevComponents.DotNetBar.RibbonControl();
            this.ribbonPanel1 = new DevComponents.DotNetBar.RibbonPanel();
            this.lblBlink = new DevComponents.DotNetBar.LabelX();
            this.ribbonBar2 = new DevComponents.DotNetBar.RibbonBar();
            this.biExport = new DevComponents.DotNetBar.ButtonItem();
            this.biExportDiff = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonBar1 = new DevComponents.DotNetBar.RibbonBar();
            this.biScanSystem = new DevComponents.DotNetBar.ButtonItem();
            this.biWrite = new DevComponents.DotNetBar.ButtonItem();
            this.btnReboot = new DevComponents.DotNetBar.ButtonItem();
            this.ribbonTabItem1 = new DevComponents.DotNetBar.RibbonTabItem();
            this.biShowLog = new DevComponents.DotNetBar.ButtonItem();
            this.biFileMenu = new DevComponents.DotNetBar.Office2007StartButton();
            this.FileMenuContainer = new DevComponents.DotNetBar.ItemContainer();
            this.TwoColumnMenuContainer = new DevComponents.DotNetBar.ItemContainer();
            this.MenuColumnOneContainer = new DevComponents.DotNetBar.ItemContainer();
            this.biScan = new DevComponents.DotNetBar.ButtonItem();
            this.MenuBottomContainer = new DevComponents.DotNetBar.ItemContainer();
            this.biOptions = new DevComponents.DotNetBar.ButtonItem();
            this.biPreferences = new DevComponents.DotNetBar.ButtonItem();
            this.biLanguage = new DevComponents.DotNetBar.ButtonItem();
            this.biSystem = new DevComponents.DotNetBar.ButtonItem();
            this.biEnglish = new DevComponents.DotNetBar.ButtonItem();
            this.biColorScheme = new DevComponents.DotNetBar.ButtonItem();
            this.biBlue = new DevComponents.DotNetBar.ButtonItem();
            this.biBlack = new DevComponents.DotNetBar.ButtonItem();
            this.biSilver = new DevComponents.DotNetBar.ButtonItem();
            this.biExit = new DevComponents.DotNetBar.ButtonItem();
            this.btnAbout = new DevComponents.DotNetBar.ButtonItem();
            this.biHelpMenu = new DevComponents.DotNetBar.ButtonItem();
            this.dotNetBarManager1 = new DevComponents.DotNetBar.DotNetBarManager(this.components);
            this.barBottomDockSite = new DevComponents.DotNetBar.DockSite();
            this.imglStatus = new System.Windows.Forms.ImageList(this.components);
            this.barLeftDockSite = new DevComponents.DotNetBar.DockSite();
            this.barRightDockSite = new DevComponents.DotNetBar.DockSite();
            this.dockBarInfo = new DevComponents.DotNetBar.Bar();
            this.panelDockContainer1 = new DevComponents.DotNetBar.PanelDockContainer();
            this.panel2 = new System.Windows.Forms.Panel();
            this.btnExportInfo = new DevComponents.DotNetBar.ButtonX();
            this.btnCollapseAll = new DevComponents.DotNetBar.ButtonX();
            this.btnExpandAll = new DevComponents.DotNetBar.ButtonX();
            this.propertyGrid1 = new System.Windows.Forms.PropertyGrid();
            this.dockContainerItemInfo = new DevComponents.DotNetBar.DockContainerItem();
            this.bottomDockSite = new DevComponents.DotNetBar.DockSite();
            this.statusBar1 = new DevComponents.DotNetBar.Bar();
            this.ConnectionItem = new DevComponents.DotNetBar.ButtonItem();
            this.statusLabel = new DevComponents.DotNetBar.LabelItem();
            this.leftDockSite = new DevComponents.DotNetBar.DockSite();
            this.rightDockSite = new DevComponents.DotNetBar.DockSite();
            this.topDockSite = new DevComponents.DotNetBar.DockSite();
            this.barTopDockSite = new DevComponents.DotNetBar.DockSite();
            this.superTooltip1 = new DevComponents.DotNetBar.SuperTooltip();
            this.panelMain = new System.Windows.Forms.Panel();
            this.contextMenuBar1 = new DevComponents.DotNetBar.ContextMenuBar();
            this.bixSetCheckContext = new DevComponents.DotNetBar.ButtonItem();
            this.bixMarkSameType = new DevComponents.DotNetBar.ButtonItem();
            this.bixUnMarkSameType = new DevComponents.DotNetBar.ButtonItem();
            this.bixSelectMarked = new DevComponents.DotNetBar.ButtonItem();
            this.bixDeselectMarked = new DevComponents.DotNetBar.ButtonItem();
            this.bixSelectAll = new DevComponents.DotNetBar.ButtonItem();
            this.bixDeselectAll = new DevComponents.DotNetBar.ButtonItem();
            this.bixGetModuleInfo = new DevComponents.DotNetBar.ButtonItem();
            this.bixErrorStatus = new DevComponents.DotNetBar.ButtonItem();
            this.bixSelectModuletype = new DevComponents.DotNetBar.ButtonItem();
            this.bixExportDiff = new DevComponents.DotNetBar.ButtonItem();
            this.txxModuleName = new DevComponents.DotNetBar.TextBoxItem();
            this.bixLedFlashing = new DevComponents.DotNetBar.ButtonItem();
            this.bixRebootDevice = new DevComponents.DotNetBar.ButtonItem();
            this.m_Grid = new FarPoint.Win.Spread.FpSpread();
            this.superTooltip2 = new DevComponents.DotNetBar.SuperTooltip();
            this.imglMenu24 = new System.Windows.Forms.ImageList(this.components);
            this.imglLines = new System.Windows.Forms.ImageList(this.components);
            this.highlighter1 = new DevComponents.DotNetBar.Validator.Highlighter();
            this.ribbonControl1.SuspendLayout();
            this.ribbonPanel1.SuspendLayout();
            this.barRightDockSite.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dockBarInfo)).BeginInit();
            this.dockBarInfo.SuspendLayout();
            this.panelDockContainer1.SuspendLayout();
            this.panel2.SuspendLayout();
            this.bottomDockSite.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.statusBar1)).BeginInit();
            this.panelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_Grid)).BeginInit();
            this.SuspendLayout();
            // 
            // imglSystem
            // 
            this.imglSystem.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imglSystem.ImageStream")));
            this.imglSystem.TransparentColor = System.Drawing.Color.Transparent;
            this.imglSystem.Images.SetKeyName(0, "MX");
            this.imglSystem.Images.SetKeyName(1, "CX");
            this.imglSystem.Images.SetKeyName(2, "MX1609");
            this.imglSystem.Images.SetKeyName(3, "UNKNOWN");
            // 
            // ribbonControl1
            // 
            this.ribbonControl1.AutoExpand = false;
            this.ribbonControl1.BackgroundStyle.Class = "";
            this.ribbonControl1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonControl1.CanCustomize = false;
            this.ribbonControl1.CaptionVisible = true;
            this.ribbonControl1.Controls.Add(this.ribbonPanel1);
            resources.ApplyResources(this.ribbonControl1, "ribbonControl1");
            this.ribbonControl1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ribbonTabItem1,
            this.biShowLog});
            this.ribbonControl1.KeyTipsFont = new System.Drawing.Font("Tahoma", 7F);
            this.ribbonControl1.Name = "ribbonControl1";
            this.ribbonControl1.QuickToolbarItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biFileMenu,
            this.btnAbout,
            this.biHelpMenu});
            this.ribbonControl1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonControl1.SystemText.MaximizeRibbonText = resources.GetString("ribbonControl1.SystemText.MaximizeRibbonText");
            this.ribbonControl1.SystemText.MinimizeRibbonText = resources.GetString("ribbonControl1.SystemText.MinimizeRibbonText");
            this.ribbonControl1.SystemText.QatAddItemText = null;
            this.ribbonControl1.SystemText.QatCustomizeMenuLabel = resources.GetString("ribbonControl1.SystemText.QatCustomizeMenuLabel");
            this.ribbonControl1.SystemText.QatCustomizeText = null;
            this.ribbonControl1.SystemText.QatDialogAddButton = null;
            this.ribbonControl1.SystemText.QatDialogCancelButton = null;
            this.ribbonControl1.SystemText.QatDialogCaption = null;
            this.ribbonControl1.SystemText.QatDialogCategoriesLabel = null;
            this.ribbonControl1.SystemText.QatDialogOkButton = null;
            this.ribbonControl1.SystemText.QatDialogPlacementCheckbox = null;
            this.ribbonControl1.SystemText.QatDialogRemoveButton = null;
            this.ribbonControl1.SystemText.QatPlaceAboveRibbonText = null;
            this.ribbonControl1.SystemText.QatPlaceBelowRibbonText = null;
            this.ribbonControl1.SystemText.QatRemoveItemText = null;
            this.ribbonControl1.TabGroupHeight = 14;
            // 
            // ribbonPanel1
            // 
            this.ribbonPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonPanel1.Controls.Add(this.lblBlink);
            this.ribbonPanel1.Controls.Add(this.ribbonBar2);
            this.ribbonPanel1.Controls.Add(this.ribbonBar1);
            resources.ApplyResources(this.ribbonPanel1, "ribbonPanel1");
            this.ribbonPanel1.Name = "ribbonPanel1";
            this.ribbonPanel1.Style.Class = "";
            this.ribbonPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanel1.StyleMouseDown.Class = "";
            this.ribbonPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonPanel1.StyleMouseOver.Class = "";
            this.ribbonPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // lblBlink
            // 
            this.lblBlink.BackgroundStyle.BackColor = System.Drawing.Color.Gold;
            this.lblBlink.BackgroundStyle.BackColor2 = System.Drawing.Color.Yellow;
            this.lblBlink.BackgroundStyle.Class = "";
            this.lblBlink.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            resources.ApplyResources(this.lblBlink, "lblBlink");
            this.highlighter1.SetHighlightColor(this.lblBlink, ((DevComponents.DotNetBar.Validator.eHighlightColor)(resources.GetObject("lblBlink.HighlightColor"))));
            this.lblBlink.Name = "lblBlink";
            this.lblBlink.PaddingBottom = 2;
            this.lblBlink.PaddingLeft = 5;
            this.lblBlink.PaddingRight = 5;
            this.lblBlink.PaddingTop = 2;
            this.lblBlink.TextLineAlignment = System.Drawing.StringAlignment.Near;
            // 
            // ribbonBar2
            // 
            this.ribbonBar2.AutoOverflowEnabled = true;
            this.ribbonBar2.BackgroundMouseOverStyle.Class = "";
            this.ribbonBar2.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar2.BackgroundStyle.Class = "";
            this.ribbonBar2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar2.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonBar2, "ribbonBar2");
            this.ribbonBar2.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biExport,
            this.biExportDiff});
            this.ribbonBar2.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonBar2.Name = "ribbonBar2";
            this.ribbonBar2.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonBar2.TitleStyle.Class = "";
            this.ribbonBar2.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar2.TitleStyleMouseOver.Class = "";
            this.ribbonBar2.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // biExport
            // 
            this.biExport.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.biExport.Enabled = false;
            this.biExport.Image = ((System.Drawing.Image)(resources.GetObject("biExport.Image")));
            this.biExport.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.biExport.Name = "biExport";
            this.biExport.SubItemsExpandWidth = 14;
            this.superTooltip1.SetSuperTooltip(this.biExport, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("biExport.SuperTooltip"), resources.GetString("biExport.SuperTooltip1"), resources.GetString("biExport.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biExport.SuperTooltip3"))), ((bool)(resources.GetObject("biExport.SuperTooltip4"))), ((bool)(resources.GetObject("biExport.SuperTooltip5"))), ((System.Drawing.Size)(resources.GetObject("biExport.SuperTooltip6")))));
            resources.ApplyResources(this.biExport, "biExport");
            this.biExport.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // biExportDiff
            // 
            this.biExportDiff.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.biExportDiff.Enabled = false;
            this.biExportDiff.Image = ((System.Drawing.Image)(resources.GetObject("biExportDiff.Image")));
            this.biExportDiff.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.biExportDiff.Name = "biExportDiff";
            this.biExportDiff.SubItemsExpandWidth = 14;
            this.superTooltip1.SetSuperTooltip(this.biExportDiff, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("biExportDiff.SuperTooltip"), resources.GetString("biExportDiff.SuperTooltip1"), resources.GetString("biExportDiff.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biExportDiff.SuperTooltip3"))), ((bool)(resources.GetObject("biExportDiff.SuperTooltip4"))), ((bool)(resources.GetObject("biExportDiff.SuperTooltip5"))), ((System.Drawing.Size)(resources.GetObject("biExportDiff.SuperTooltip6")))));
            resources.ApplyResources(this.biExportDiff, "biExportDiff");
            this.biExportDiff.Click += new System.EventHandler(this.bixExportDiff_Click);
            // 
            // ribbonBar1
            // 
            this.ribbonBar1.AutoOverflowEnabled = true;
            this.ribbonBar1.BackgroundMouseOverStyle.Class = "";
            this.ribbonBar1.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar1.BackgroundStyle.Class = "";
            this.ribbonBar1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar1.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.ribbonBar1, "ribbonBar1");
            this.ribbonBar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biScanSystem,
            this.biWrite,
            this.btnReboot});
            this.ribbonBar1.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.ribbonBar1.Name = "ribbonBar1";
            this.ribbonBar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.ribbonBar1.TitleStyle.Class = "";
            this.ribbonBar1.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBar1.TitleStyleMouseOver.Class = "";
            this.ribbonBar1.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // biScanSystem
            // 
            this.biScanSystem.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.biScanSystem.Image = global::SELDAVIK.XUpdater.Properties.Resources.ConnectQuery;
            this.biScanSystem.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.biScanSystem.Name = "biScanSystem";
            this.biScanSystem.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F4);
            this.superTooltip1.SetSuperTooltip(this.biScanSystem, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("biScanSystem.SuperTooltip"), resources.GetString("biScanSystem.SuperTooltip1"), resources.GetString("biScanSystem.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biScanSystem.SuperTooltip3")))));
            resources.ApplyResources(this.biScanSystem, "biScanSystem");
            this.biScanSystem.Click += new System.EventHandler(this.biScan_Click);
            // 
            // biWrite
            // 
            this.biWrite.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.biWrite.Enabled = false;
            this.biWrite.Image = global::SELDAVIK.XUpdater.Properties.Resources.insert;
            this.biWrite.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.biWrite.Name = "biWrite";
            this.superTooltip1.SetSuperTooltip(this.biWrite, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("biWrite.SuperTooltip"), resources.GetString("biWrite.SuperTooltip1"), resources.GetString("biWrite.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biWrite.SuperTooltip3"))), ((bool)(resources.GetObject("biWrite.SuperTooltip4"))), ((bool)(resources.GetObject("biWrite.SuperTooltip5"))), ((System.Drawing.Size)(resources.GetObject("biWrite.SuperTooltip6")))));
            resources.ApplyResources(this.biWrite, "biWrite");
            this.biWrite.Click += new System.EventHandler(this.biWrite_Click);
            // 
            // btnReboot
            // 
            this.btnReboot.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnReboot.Enabled = false;
            this.btnReboot.Image = global::SELDAVIK.XUpdater.Properties.Resources.Refresh;
            this.btnReboot.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.btnReboot.Name = "btnReboot";
            this.btnReboot.SubItemsExpandWidth = 14;
            this.superTooltip1.SetSuperTooltip(this.btnReboot, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("btnReboot.SuperTooltip"), resources.GetString("btnReboot.SuperTooltip1"), resources.GetString("btnReboot.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("btnReboot.SuperTooltip3"))), ((bool)(resources.GetObject("btnReboot.SuperTooltip4"))), ((bool)(resources.GetObject("btnReboot.SuperTooltip5"))), ((System.Drawing.Size)(resources.GetObject("btnReboot.SuperTooltip6")))));
            resources.ApplyResources(this.btnReboot, "btnReboot");
            this.btnReboot.Click += new System.EventHandler(this.btnReboot_Click);
            // 
            // ribbonTabItem1
            // 
            this.ribbonTabItem1.Checked = true;
            this.ribbonTabItem1.Name = "ribbonTabItem1";
            this.ribbonTabItem1.Panel = this.ribbonPanel1;
            resources.ApplyResources(this.ribbonTabItem1, "ribbonTabItem1");
            this.ribbonTabItem1.CheckedChanged += new System.EventHandler(this.ribbonTabItem1_CheckedChanged);
            // 
            // biShowLog
            // 
            this.biShowLog.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
            this.biShowLog.Name = "biShowLog";
            resources.ApplyResources(this.biShowLog, "biShowLog");
            this.biShowLog.Click += new System.EventHandler(this.biShowLog_Click);
            // 
            // biFileMenu
            // 
            this.biFileMenu.AutoExpandOnClick = true;
            this.biFileMenu.CanCustomize = false;
            this.biFileMenu.DisabledImage = global::SELDAVIK.XUpdater.Properties.Resources.QX_Logo_Button_gray_disabled_48x48;
            this.biFileMenu.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Image;
            this.biFileMenu.HoverImage = global::SELDAVIK.XUpdater.Properties.Resources.QX_Logo_Button_orange_hot_48x48;
            this.biFileMenu.Image = global::SELDAVIK.XUpdater.Properties.Resources.QX_Logo_Button_blue_cold_48x48;
            this.biFileMenu.ImagePaddingHorizontal = 2;
            this.biFileMenu.ImagePaddingVertical = 2;
            this.biFileMenu.Name = "biFileMenu";
            this.biFileMenu.PressedImage = global::SELDAVIK.XUpdater.Properties.Resources.QX_Logo_Button_orange_pressed_48x48;
            this.biFileMenu.ShowSubItems = false;
            this.biFileMenu.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.FileMenuContainer});
            resources.ApplyResources(this.biFileMenu, "biFileMenu");
            this.biFileMenu.DoubleClick += new System.EventHandler(this.biFileMenu_DoubleClick);
            // 
            // FileMenuContainer
            // 
            this.FileMenuContainer.BackgroundStyle.Class = "RibbonFileMenuContainer";
            this.FileMenuContainer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.FileMenuContainer.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.FileMenuContainer.Name = "FileMenuContainer";
            this.FileMenuContainer.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.TwoColumnMenuContainer,
            this.MenuBottomContainer});
            // 
            // TwoColumnMenuContainer
            // 
            this.TwoColumnMenuContainer.BackgroundStyle.Class = "RibbonFileMenuTwoColumnContainer";
            this.TwoColumnMenuContainer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.TwoColumnMenuContainer.ItemSpacing = 0;
            this.TwoColumnMenuContainer.Name = "TwoColumnMenuContainer";
            this.TwoColumnMenuContainer.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.MenuColumnOneContainer});
            // 
            // MenuColumnOneContainer
            // 
            this.MenuColumnOneContainer.BackgroundStyle.Class = "RibbonFileMenuColumnOneContainer";
            this.MenuColumnOneContainer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.MenuColumnOneContainer.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.MenuColumnOneContainer.MinimumSize = new System.Drawing.Size(160, 0);
            this.MenuColumnOneContainer.Name = "MenuColumnOneContainer";
            this.MenuColumnOneContainer.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biScan});
            // 
            // biScan
            // 
            this.biScan.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.biScan.Image = ((System.Drawing.Image)(resources.GetObject("biScan.Image")));
            this.biScan.Name = "biScan";
            this.biScan.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F4);
            this.superTooltip1.SetSuperTooltip(this.biScan, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("biScan.SuperTooltip"), resources.GetString("biScan.SuperTooltip1"), resources.GetString("biScan.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biScan.SuperTooltip3")))));
            resources.ApplyResources(this.biScan, "biScan");
            this.biScan.Click += new System.EventHandler(this.biScan_Click);
            // 
            // MenuBottomContainer
            // 
            this.MenuBottomContainer.BackgroundStyle.Class = "RibbonFileMenuBottomContainer";
            this.MenuBottomContainer.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.MenuBottomContainer.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Right;
            this.MenuBottomContainer.Name = "MenuBottomContainer";
            this.MenuBottomContainer.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biOptions,
            this.biExit});
            // 
            // biOptions
            // 
            this.biOptions.AutoCollapseOnClick = false;
            this.biOptions.AutoExpandOnClick = true;
            this.biOptions.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.biOptions.Image = ((System.Drawing.Image)(resources.GetObject("biOptions.Image")));
            this.biOptions.Name = "biOptions";
            this.biOptions.PopupSide = DevComponents.DotNetBar.ePopupSide.Left;
            this.biOptions.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biPreferences,
            this.biLanguage,
            this.biColorScheme});
            resources.ApplyResources(this.biOptions, "biOptions");
            // 
            // biPreferences
            // 
            this.biPreferences.Name = "biPreferences";
            resources.ApplyResources(this.biPreferences, "biPreferences");
            this.biPreferences.Click += new System.EventHandler(this.biPreferences_Click);
            // 
            // biLanguage
            // 
            this.biLanguage.Image = global::SELDAVIK.XUpdater.Properties.Resources.World;
            this.biLanguage.KeyTips = "L";
            this.biLanguage.Name = "biLanguage";
            this.biLanguage.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biSystem,
            this.biEnglish});
            resources.ApplyResources(this.biLanguage, "biLanguage");
            // 
            // biSystem
            // 
            this.biSystem.KeyTips = "Y";
            this.biSystem.Name = "biSystem";
            this.biSystem.OptionGroup = "Language";
            resources.ApplyResources(this.biSystem, "biSystem");
            this.biSystem.Click += new System.EventHandler(this.biLanguage_Click);
            // 
            // biEnglish
            // 
            this.biEnglish.BeginGroup = true;
            this.biEnglish.Image = global::SELDAVIK.XUpdater.Properties.Resources.USA;
            this.biEnglish.KeyTips = "E";
            this.biEnglish.Name = "biEnglish";
            this.biEnglish.OptionGroup = "Language";
            resources.ApplyResources(this.biEnglish, "biEnglish");
            this.biEnglish.Click += new System.EventHandler(this.biLanguage_Click);
            // 
            // biColorScheme
            // 
            this.biColorScheme.Icon = ((System.Drawing.Icon)(resources.GetObject("biColorScheme.Icon")));
            this.biColorScheme.KeyTips = "S";
            this.biColorScheme.Name = "biColorScheme";
            this.biColorScheme.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biBlue,
            this.biBlack,
            this.biSilver});
            resources.ApplyResources(this.biColorScheme, "biColorScheme");
            // 
            // biBlue
            // 
            this.biBlue.Image = global::SELDAVIK.XUpdater.Properties.Resources.QX_Logo_Button_blue_cold_16x16;
            this.biBlue.KeyTips = "U";
            this.biBlue.Name = "biBlue";
            this.biBlue.OptionGroup = "ColorScheme";
            resources.ApplyResources(this.biBlue, "biBlue");
            this.biBlue.Click += new System.EventHandler(this.biColorScheme_Click);
            // 
            // biBlack
            // 
            this.biBlack.Image = global::SELDAVIK.XUpdater.Properties.Resources.QX_Logo_Button_black_cold_16x16;
            this.biBlack.KeyTips = "B";
            this.biBlack.Name = "biBlack";
            this.biBlack.OptionGroup = "ColorScheme";
            resources.ApplyResources(this.biBlack, "biBlack");
            this.biBlack.Click += new System.EventHandler(this.biColorScheme_Click);
            // 
            // biSilver
            // 
            this.biSilver.Image = global::SELDAVIK.XUpdater.Properties.Resources.QX_Logo_Button_silver_cold_16x16;
            this.biSilver.KeyTips = "S";
            this.biSilver.Name = "biSilver";
            this.biSilver.OptionGroup = "ColorScheme";
            resources.ApplyResources(this.biSilver, "biSilver");
            this.biSilver.Click += new System.EventHandler(this.biColorScheme_Click);
            // 
            // biExit
            // 
            this.biExit.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.biExit.FontBold = true;
            this.biExit.Image = ((System.Drawing.Image)(resources.GetObject("biExit.Image")));
            this.biExit.Name = "biExit";
            this.biExit.SubItemsExpandWidth = 24;
            this.superTooltip1.SetSuperTooltip(this.biExit, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("biExit.SuperTooltip"), resources.GetString("biExit.SuperTooltip1"), resources.GetString("biExit.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biExit.SuperTooltip3"))), ((bool)(resources.GetObject("biExit.SuperTooltip4"))), ((bool)(resources.GetObject("biExit.SuperTooltip5"))), ((System.Drawing.Size)(resources.GetObject("biExit.SuperTooltip6")))));
            resources.ApplyResources(this.biExit, "biExit");
            this.biExit.Click += new System.EventHandler(this.biExit_Click);
            // 
            // btnAbout
            // 
            this.btnAbout.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.btnAbout.Icon = ((System.Drawing.Icon)(resources.GetObject("btnAbout.Icon")));
            this.btnAbout.Name = "btnAbout";
            this.superTooltip1.SetSuperTooltip(this.btnAbout, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("btnAbout.SuperTooltip"), resources.GetString("btnAbout.SuperTooltip1"), resources.GetString("btnAbout.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("btnAbout.SuperTooltip3"))), ((bool)(resources.GetObject("btnAbout.SuperTooltip4"))), ((bool)(resources.GetObject("btnAbout.SuperTooltip5"))), ((System.Drawing.Size)(resources.GetObject("btnAbout.SuperTooltip6")))));
            this.btnAbout.Click += new System.EventHandler(this.btnAbout_Click);
            // 
            // biHelpMenu
            // 
            this.biHelpMenu.Image = global::SELDAVIK.XUpdater.Properties.Resources.Question2;
            this.biHelpMenu.Name = "biHelpMenu";
            this.biHelpMenu.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F1);
            this.superTooltip1.SetSuperTooltip(this.biHelpMenu, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("biHelpMenu.SuperTooltip"), resources.GetString("biHelpMenu.SuperTooltip1"), resources.GetString("biHelpMenu.SuperTooltip2"), null, null, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biHelpMenu.SuperTooltip3"))), ((bool)(resources.GetObject("biHelpMenu.SuperTooltip4"))), ((bool)(resources.GetObject("biHelpMenu.SuperTooltip5"))), ((System.Drawing.Size)(resources.GetObject("biHelpMenu.SuperTooltip6")))));
            resources.ApplyResources(this.biHelpMenu, "biHelpMenu");
            this.biHelpMenu.Click += new System.EventHandler(this.biHelpMenu_Click);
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
            this.dotNetBarManager1.BottomDockSite = this.barBottomDockSite;
            this.dotNetBarManager1.EnableFullSizeDock = false;
            this.dotNetBarManager1.Images = this.imglStatus;
            this.dotNetBarManager1.LeftDockSite = this.barLeftDockSite;
            this.dotNetBarManager1.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.dotNetBarManager1.ParentForm = this;
            this.dotNetBarManager1.RightDockSite = this.barRightDockSite;
            this.dotNetBarManager1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.dotNetBarManager1.ToolbarBottomDockSite = this.bottomDockSite;
            this.dotNetBarManager1.ToolbarLeftDockSite = this.leftDockSite;
            this.dotNetBarManager1.ToolbarRightDockSite = this.rightDockSite;
            this.dotNetBarManager1.ToolbarTopDockSite = this.topDockSite;
            this.dotNetBarManager1.TopDockSite = this.barTopDockSite;
            this.dotNetBarManager1.UseGlobalColorScheme = true;
            // 
            // barBottomDockSite
            // 
            this.barBottomDockSite.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            resources.ApplyResources(this.barBottomDockSite, "barBottomDockSite");
            this.barBottomDockSite.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer();
            this.barBottomDockSite.Name = "barBottomDockSite";
            this.barBottomDockSite.TabStop = false;
            // 
            // imglStatus
            // 
            this.imglStatus.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imglStatus.ImageStream")));
            this.imglStatus.TransparentColor = System.Drawing.Color.Transparent;
            this.imglStatus.Images.SetKeyName(0, "Connected");
            this.imglStatus.Images.SetKeyName(1, "Disconnected");
            this.imglStatus.Images.SetKeyName(2, "Querying");
            // 
            // barLeftDockSite
            // 
            this.barLeftDockSite.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            resources.ApplyResources(this.barLeftDockSite, "barLeftDockSite");
            this.barLeftDockSite.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer();
            this.barLeftDockSite.Name = "barLeftDockSite";
            this.barLeftDockSite.TabStop = false;
            // 
            // barRightDockSite
            // 
            this.barRightDockSite.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.barRightDockSite.Controls.Add(this.dockBarInfo);
            resources.ApplyResources(this.barRightDockSite, "barRightDockSite");
            this.barRightDockSite.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer(new DevComponents.DotNetBar.DocumentBaseContainer[] {
            new DevComponents.DotNetBar.DocumentBarContainer(this.dockBarInfo, 239, 180)}, DevComponents.DotNetBar.eOrientation.Horizontal);
            this.barRightDockSite.Name = "barRightDockSite";
            this.barRightDockSite.TabStop = false;
            // 
            // dockBarInfo
            // 
            resources.ApplyResources(this.dockBarInfo, "dockBarInfo");
            this.dockBarInfo.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
            this.dockBarInfo.AutoHide = true;
            this.dockBarInfo.AutoSyncBarCaption = true;
            this.dockBarInfo.CanCustomize = false;
            this.dockBarInfo.Controls.Add(this.panelDockContainer1);
            this.dockBarInfo.GrabHandleStyle = DevComponents.DotNetBar.eGrabHandleStyle.ResizeHandle;
            this.dockBarInfo.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.dockContainerItemInfo});
            this.dockBarInfo.LayoutType = DevComponents.DotNetBar.eLayoutType.DockContainer;
            this.dockBarInfo.Name = "dockBarInfo";
            this.dockBarInfo.Stretch = true;
            this.dockBarInfo.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.dockBarInfo.TabStop = false;
            this.dockBarInfo.Closing += new DevComponents.DotNetBar.DotNetBarManager.BarClosingEventHandler(this.dockBarInfo_Closing);
            // 
            // panelDockContainer1
            // 
            this.panelDockContainer1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.panelDockContainer1.Controls.Add(this.panel2);
            resources.ApplyResources(this.panelDockContainer1, "panelDockContainer1");
            this.panelDockContainer1.Name = "panelDockContainer1";
            this.panelDockContainer1.Style.Alignment = System.Drawing.StringAlignment.Center;
            this.panelDockContainer1.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.panelDockContainer1.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.panelDockContainer1.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.panelDockContainer1.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.panelDockContainer1.Style.GradientAngle = 90;
            // 
            // panel2
            // 
            this.panel2.BackColor = System.Drawing.Color.Transparent;
            this.panel2.Controls.Add(this.btnExportInfo);
            this.panel2.Controls.Add(this.btnCollapseAll);
            this.panel2.Controls.Add(this.btnExpandAll);
            this.panel2.Controls.Add(this.propertyGrid1);
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Name = "panel2";
            // 
            // btnExportInfo
            // 
            this.btnExportInfo.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnExportInfo.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.btnExportInfo, "btnExportInfo");
            this.btnExportInfo.Name = "btnExportInfo";
            this.btnExportInfo.Click += new System.EventHandler(this.btnExport_Click);
            // 
            // btnCollapseAll
            // 
            this.btnCollapseAll.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnCollapseAll.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.btnCollapseAll, "btnCollapseAll");
            this.btnCollapseAll.Name = "btnCollapseAll";
            this.btnCollapseAll.Click += new System.EventHandler(this.btnCollapseAll_Click);
            // 
            // btnExpandAll
            // 
            this.btnExpandAll.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.btnExpandAll.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            resources.ApplyResources(this.btnExpandAll, "btnExpandAll");
            this.btnExpandAll.Name = "btnExpandAll";
            this.btnExpandAll.Click += new System.EventHandler(this.btnExpandAll_Click);
            // 
            // propertyGrid1
            // 
            resources.ApplyResources(this.propertyGrid1, "propertyGrid1");
            this.propertyGrid1.Name = "propertyGrid1";
            this.propertyGrid1.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGrid1_PropertyValueChanged);
            // 
            // dockContainerItemInfo
            // 
            this.dockContainerItemInfo.Control = this.panelDockContainer1;
            this.dockContainerItemInfo.Name = "dockContainerItemInfo";
            resources.ApplyResources(this.dockContainerItemInfo, "dockContainerItemInfo");
            // 
            // bottomDockSite
            // 
            this.bottomDockSite.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            this.bottomDockSite.Controls.Add(this.statusBar1);
            resources.ApplyResources(this.bottomDockSite, "bottomDockSite");
            this.bottomDockSite.Name = "bottomDockSite";
            this.bottomDockSite.TabStop = false;
            // 
            // statusBar1
            // 
            resources.ApplyResources(this.statusBar1, "statusBar1");
            this.statusBar1.AccessibleRole = System.Windows.Forms.AccessibleRole.StatusBar;
            this.statusBar1.CanCustomize = false;
            this.statusBar1.DockSide = DevComponents.DotNetBar.eDockSide.Bottom;
            this.statusBar1.GrabHandleStyle = DevComponents.DotNetBar.eGrabHandleStyle.Caption;
            this.statusBar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.ConnectionItem,
            this.statusLabel});
            this.statusBar1.ItemSpacing = 2;
            this.statusBar1.Name = "statusBar1";
            this.statusBar1.Stretch = true;
            this.statusBar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.statusBar1.TabStop = false;
            // 
            // ConnectionItem
            // 
            this.ConnectionItem.GlobalName = "ConnectionItem";
            this.ConnectionItem.Name = "ConnectionItem";
            // 
            // statusLabel
            // 
            this.statusLabel.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.statusLabel.GlobalName = "statusLabel";
            this.statusLabel.Name = "statusLabel";
            resources.ApplyResources(this.statusLabel, "statusLabel");
            this.statusLabel.Width = 300;
            // 
            // leftDockSite
            // 
            this.leftDockSite.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            resources.ApplyResources(this.leftDockSite, "leftDockSite");
            this.leftDockSite.Name = "leftDockSite";
            this.leftDockSite.TabStop = false;
            // 
            // rightDockSite
            // 
            this.rightDockSite.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            resources.ApplyResources(this.rightDockSite, "rightDockSite");
            this.rightDockSite.Name = "rightDockSite";
            this.rightDockSite.TabStop = false;
            // 
            // topDockSite
            // 
            this.topDockSite.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            resources.ApplyResources(this.topDockSite, "topDockSite");
            this.topDockSite.Name = "topDockSite";
            this.topDockSite.TabStop = false;
            // 
            // barTopDockSite
            // 
            this.barTopDockSite.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
            resources.ApplyResources(this.barTopDockSite, "barTopDockSite");
            this.barTopDockSite.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer();
            this.barTopDockSite.Name = "barTopDockSite";
            this.barTopDockSite.TabStop = false;
            // 
            // superTooltip1
            // 
            this.superTooltip1.DelayTooltipHideDuration = 1000;
            this.superTooltip1.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.superTooltip1.MinimumTooltipSize = new System.Drawing.Size(150, 50);
            this.superTooltip1.PositionBelowControl = false;
            this.superTooltip1.MarkupLinkClick += new DevComponents.DotNetBar.MarkupLinkClickEventHandler(this.superTooltip1_MarkupLinkClick);
            this.superTooltip1.BeforeTooltipDisplay += new DevComponents.DotNetBar.SuperTooltipEventHandler(this.superTooltip1_BeforeTooltipDisplay);
            // 
            // panelMain
            // 
            this.panelMain.Controls.Add(this.contextMenuBar1);
            this.panelMain.Controls.Add(this.m_Grid);
            resources.ApplyResources(this.panelMain, "panelMain");
            this.panelMain.Name = "panelMain";
            // 
            // contextMenuBar1
            // 
            this.contextMenuBar1.DockSide = DevComponents.DotNetBar.eDockSide.Document;
            resources.ApplyResources(this.contextMenuBar1, "contextMenuBar1");
            this.contextMenuBar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.bixSetCheckContext,
            this.bixGetModuleInfo});
            this.contextMenuBar1.Name = "contextMenuBar1";
            this.contextMenuBar1.Stretch = true;
            this.contextMenuBar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.contextMenuBar1.TabStop = false;
            // 
            // bixSetCheckContext
            // 
            this.bixSetCheckContext.AutoExpandOnClick = true;
            this.bixSetCheckContext.Name = "bixSetCheckContext";
            this.bixSetCheckContext.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.bixMarkSameType,
            this.bixUnMarkSameType,
            this.bixSelectMarked,
            this.bixDeselectMarked,
            this.bixSelectAll,
            this.bixDeselectAll});
            resources.ApplyResources(this.bixSetCheckContext, "bixSetCheckContext");
            // 
            // bixMarkSameType
            // 
            this.bixMarkSameType.Name = "bixMarkSameType";
            resources.ApplyResources(this.bixMarkSameType, "bixMarkSameType");
            this.bixMarkSameType.Click += new System.EventHandler(this.bixMarkSameType_Click);
            // 
            // bixUnMarkSameType
            // 
            this.bixUnMarkSameType.Name = "bixUnMarkSameType";
            resources.ApplyResources(this.bixUnMarkSameType, "bixUnMarkSameType");
            this.bixUnMarkSameType.Click += new System.EventHandler(this.bixUnMarkSameType_Click);
            // 
            // bixSelectMarked
            // 
            this.bixSelectMarked.Name = "bixSelectMarked";
            resources.ApplyResources(this.bixSelectMarked, "bixSelectMarked");
            this.bixSelectMarked.Click += new System.EventHandler(this.bixSelectMarked_Click);
            // 
            // bixDeselectMarked
            // 
            this.bixDeselectMarked.Name = "bixDeselectMarked";
            resources.ApplyResources(this.bixDeselectMarked, "bixDeselectMarked");
            this.bixDeselectMarked.Click += new System.EventHandler(this.bixDeselectMarked_Click);
            // 
            // bixSelectAll
            // 
            this.bixSelectAll.Image = global::SELDAVIK.XUpdater.Properties.Resources.Checkbox_black_checked;
            this.bixSelectAll.Name = "bixSelectAll";
            resources.ApplyResources(this.bixSelectAll, "bixSelectAll");
            this.bixSelectAll.Click += new System.EventHandler(this.bixSelectAll_Click);
            // 
            // bixDeselectAll
            // 
            this.bixDeselectAll.Image = global::SELDAVIK.XUpdater.Properties.Resources.Checkbox_black_unchecked;
            this.bixDeselectAll.Name = "bixDeselectAll";
            resources.ApplyResources(this.bixDeselectAll, "bixDeselectAll");
            this.bixDeselectAll.Click += new System.EventHandler(this.bixDeselectAll_Click);
            // 
            // bixGetModuleInfo
            // 
            this.bixGetModuleInfo.AutoExpandOnClick = true;
            this.bixGetModuleInfo.Name = "bixGetModuleInfo";
            this.bixGetModuleInfo.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.bixErrorStatus,
            this.bixSelectModuletype,
            this.bixExportDiff,
            this.txxModuleName,
            this.bixLedFlashing,
            this.bixRebootDevice});
            resources.ApplyResources(this.bixGetModuleInfo, "bixGetModuleInfo");
            // 
            // bixErrorStatus
            // 
            this.bixErrorStatus.Name = "bixErrorStatus";
            resources.ApplyResources(this.bixErrorStatus, "bixErrorStatus");
            this.bixErrorStatus.Click += new System.EventHandler(this.bixErrorStatus_Click);
            // 
            // bixSelectModuletype
            // 
            this.bixSelectModuletype.Name = "bixSelectModuletype";
            resources.ApplyResources(this.bixSelectModuletype, "bixSelectModuletype");
            this.bixSelectModuletype.Visible = false;
            this.bixSelectModuletype.Click += new System.EventHandler(this.bixSelectModuletype_Click);
            // 
            // bixExportDiff
            // 
            this.bixExportDiff.Icon = ((System.Drawing.Icon)(resources.GetObject("bixExportDiff.Icon")));
            this.bixExportDiff.Name = "bixExportDiff";
            resources.ApplyResources(this.bixExportDiff, "bixExportDiff");
            this.bixExportDiff.Click += new System.EventHandler(this.bixExportDiff_Click);
            // 
            // txxModuleName
            // 
            resources.ApplyResources(this.txxModuleName, "txxModuleName");
            this.txxModuleName.Name = "txxModuleName";
            this.txxModuleName.WatermarkColor = System.Drawing.SystemColors.GrayText;
            this.txxModuleName.LostFocus += new System.EventHandler(this.txxModuleName_LostFocus);
            // 
            // bixLedFlashing
            // 
            this.bixLedFlashing.BeginGroup = true;
            this.bixLedFlashing.Name = "bixLedFlashing";
            resources.ApplyResources(this.bixLedFlashing, "bixLedFlashing");
            this.bixLedFlashing.Click += new System.EventHandler(this.bixLedFlashing_Click);
            // 
            // bixRebootDevice
            // 
            this.bixRebootDevice.BeginGroup = true;
            this.bixRebootDevice.Name = "bixRebootDevice";
            resources.ApplyResources(this.bixRebootDevice, "bixRebootDevice");
            this.bixRebootDevice.Click += new System.EventHandler(this.bixRebootDevice_Click);
            // 
            // m_Grid
            // 
            this.m_Grid.About = "2.0.7.0";
            resources.ApplyResources(this.m_Grid, "m_Grid");
            this.m_Grid.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.m_Grid.Name = "m_Grid";
            tipAppearance6.BackColor = System.Drawing.SystemColors.Info;
            tipAppearance6.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            tipAppearance6.ForeColor = System.Drawing.SystemColors.InfoText;
            this.m_Grid.TextTipAppearance = tipAppearance6;
            this.m_Grid.ActiveSheetIndex = -1;
            // 
            // superTooltip2
            // 
            this.superTooltip2.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.superTooltip2.BeforeTooltipDisplay += new DevComponents.DotNetBar.SuperTooltipEventHandler(this.superTooltip2_BeforeTooltipDisplay);
            // 
            // imglMenu24
            // 
            this.imglMenu24.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imglMenu24.ImageStream")));
            this.imglMenu24.TransparentColor = System.Drawing.Color.Transparent;
            this.imglMenu24.Images.SetKeyName(0, "ConnectQuery.png");
            this.imglMenu24.Images.SetKeyName(1, "Disconnect.png");
            // 
            // imglLines
            // 
            this.imglLines.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imglLines.ImageStream")));
            this.imglLines.TransparentColor = System.Drawing.Color.Transparent;
            this.imglLines.Images.SetKeyName(0, "write_f");
            this.imglLines.Images.SetKeyName(1, "finish");
            this.imglLines.Images.SetKeyName(2, "exclamation");
            this.imglLines.Images.SetKeyName(3, "reboot");
            this.imglLines.Images.SetKeyName(4, "warning.png");
            // 
            // highlighter1
            // 
            this.highlighter1.ContainerControl = this.lblBlink;
            this.highlighter1.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            // 
            // frmMain
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelMain);
            this.Controls.Add(this.barLeftDockSite);
            this.Controls.Add(this.barRightDockSite);
            this.Controls.Add(this.barTopDockSite);
            this.Controls.Add(this.barBottomDockSite);
            this.Controls.Add(this.leftDockSite);
            this.Controls.Add(this.rightDockSite);
            this.Controls.Add(this.topDockSite);
            this.Controls.Add(this.ribbonControl1);
            this.Controls.Add(this.bottomDockSite);
            this.Name = "frmMain";
            this.Load += new System.EventHandler(this.frmMain_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmMain_HelpRequested);
            this.LocationChanged += new System.EventHandler(this.frmMain_LocationChanged);
            this.ResizeEnd += new System.EventHandler(this.frmMain_ResizeEnd);
            this.ribbonControl1.ResumeLayout(false);
            this.ribbonControl1.PerformLayout();
            this.ribbonPanel1.ResumeLayout(false);
            this.barRightDockSite.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dockBarInfo)).EndInit();
            this.dockBarInfo.ResumeLayout(false);
            this.panelDockContainer1.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.bottomDockSite.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.statusBar1)).EndInit();
            this.panelMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_Grid)).EndInit();
            this.ResumeLayout(false);

        }
    }
}
