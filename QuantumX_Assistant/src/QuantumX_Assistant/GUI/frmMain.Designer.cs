using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
 
namespace SELDAVIK.QuantumX_Assistant.GUI
{
  partial class frmMain
  {
    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
      this.dotNetBarManager1 = new DevComponents.DotNetBar.DotNetBarManager(this.components);
      this.bottomDockSite = new DevComponents.DotNetBar.DockSite();
      this.imglStatusBar = new System.Windows.Forms.ImageList(this.components);
      this.leftDockSite = new DevComponents.DotNetBar.DockSite();
      this.dockSystem = new DevComponents.DotNetBar.Bar();
      this.pnldcSystem = new DevComponents.DotNetBar.PanelDockContainer();
      this.systemTreeView1 = new SELDAVIK.QuantumX_Assistant.GUI.UserControls.SELDAVIKCheckedAdvTreeSystem();
      this.colName = new DevComponents.AdvTree.ColumnHeader();
      this.colUuid = new DevComponents.AdvTree.ColumnHeader();
      this.colSyncType = new DevComponents.AdvTree.ColumnHeader();
      this.colSyncMode = new DevComponents.AdvTree.ColumnHeader();
      this.imglSystem = new System.Windows.Forms.ImageList(this.components);
      this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
      this.elementStyleNormal = new DevComponents.DotNetBar.ElementStyle();
      this.elementStyleSelected = new DevComponents.DotNetBar.ElementStyle();
      this.dciSystem = new DevComponents.DotNetBar.DockContainerItem();
      this.dockSensorDB = new DevComponents.DotNetBar.Bar();
      this.pnldcSensorDB = new DevComponents.DotNetBar.PanelDockContainer();
      this.dciSensorDB = new DevComponents.DotNetBar.DockContainerItem();
      this.rightDockSite = new DevComponents.DotNetBar.DockSite();
      this.toolbarBottomDockSite = new DevComponents.DotNetBar.DockSite();
      this.statusBar = new DevComponents.DotNetBar.Bar();
      this.statusConnection = new DevComponents.DotNetBar.ButtonItem();
      this.statusLocked = new DevComponents.DotNetBar.ButtonItem();
      this.statusLabel = new DevComponents.DotNetBar.LabelItem();
      this.statusLabel2 = new DevComponents.DotNetBar.LabelItem();
      this.statusLabel3 = new DevComponents.DotNetBar.LabelItem();
      this.statusProgress = new DevComponents.DotNetBar.ProgressBarItem();
      this.toolbarLeftDockSite = new DevComponents.DotNetBar.DockSite();
      this.toolbarRightDockSite = new DevComponents.DotNetBar.DockSite();
      this.toolbarTopDockSite = new DevComponents.DotNetBar.DockSite();
      this.topDockSite = new DevComponents.DotNetBar.DockSite();
      this.menuBar = new DevComponents.DotNetBar.RibbonControl();
      this.rpnlChannels = new DevComponents.DotNetBar.RibbonPanel();
      this.rpnlSignals = new DevComponents.DotNetBar.RibbonPanel();
      this.imglMenu16 = new System.Windows.Forms.ImageList(this.components);
      this.imglMenu24 = new System.Windows.Forms.ImageList(this.components);
      this.biFileMenu = new DevComponents.DotNetBar.ApplicationButton();
      this.superTabControl1 = new DevComponents.DotNetBar.SuperTabControl();
      this.stcpModule = new DevComponents.DotNetBar.SuperTabControlPanel();
      this.itemPanel7 = new DevComponents.DotNetBar.ItemPanel();
      this.biRebootModules = new DevComponents.DotNetBar.ButtonItem();
      this.biModuleFirewireTest = new DevComponents.DotNetBar.ButtonItem();
      this.labelX7 = new DevComponents.DotNetBar.LabelX();
      this.itemPanel6 = new DevComponents.DotNetBar.ItemPanel();
      this.biUpdateFirmware = new DevComponents.DotNetBar.ButtonItem();
      this.labelX6 = new DevComponents.DotNetBar.LabelX();
      this.itemPanel1 = new DevComponents.DotNetBar.ItemPanel();
      this.biLoadDevice = new DevComponents.DotNetBar.ButtonItem();
      this.biSaveDevice = new DevComponents.DotNetBar.ButtonItem();
      this.biSaveCanDatabase = new DevComponents.DotNetBar.ButtonItem();
      this.labelX3 = new DevComponents.DotNetBar.LabelX();
      this.stiModule = new DevComponents.DotNetBar.SuperTabItem();
      this.stcpScope = new DevComponents.DotNetBar.SuperTabControlPanel();
      this.itemPanel5 = new DevComponents.DotNetBar.ItemPanel();
      this.biPreviewDiagram = new DevComponents.DotNetBar.ButtonItem();
      this.biPrintDiagram = new DevComponents.DotNetBar.ButtonItem();
      this.labelX5 = new DevComponents.DotNetBar.LabelX();
      this.itemPanel2 = new DevComponents.DotNetBar.ItemPanel();
      this.biSaveDiagram = new DevComponents.DotNetBar.ButtonItem();
      this.biSaveScopeData = new DevComponents.DotNetBar.ButtonItem();
      this.labelX4 = new DevComponents.DotNetBar.LabelX();
      this.stiScope = new DevComponents.DotNetBar.SuperTabItem();
      this.stcpHelp = new DevComponents.DotNetBar.SuperTabControlPanel();
      this.panelEx5 = new DevComponents.DotNetBar.PanelEx();
      this.itemPanel3 = new DevComponents.DotNetBar.ItemPanel();
      this.biShowLogFile = new DevComponents.DotNetBar.ButtonItem();
      this.biHelpFile = new DevComponents.DotNetBar.ButtonItem();
      this.biContactUs = new DevComponents.DotNetBar.ButtonItem();
      this.cmdBrowse = new DevComponents.DotNetBar.Command(this.components);
      this.biAboutQuantumX = new DevComponents.DotNetBar.ButtonItem();
      this.biAboutSomatXR = new DevComponents.DotNetBar.ButtonItem();
      this.biDownloads = new DevComponents.DotNetBar.ButtonItem();
      this.labelX10 = new DevComponents.DotNetBar.LabelX();
      this.panelEx4 = new DevComponents.DotNetBar.PanelEx();
      this.itemPanel4 = new DevComponents.DotNetBar.ItemPanel();
      this.lstAddins = new DevComponents.DotNetBar.Controls.ListViewEx();
      this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
      this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
      this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
      this.lblAddins = new System.Windows.Forms.Label();
      this.lblVersion = new DevComponents.DotNetBar.LabelItem();
      this.labelX9 = new DevComponents.DotNetBar.LabelX();
      this.pictureBox1 = new System.Windows.Forms.PictureBox();
      this.stiHelp = new DevComponents.DotNetBar.SuperTabItem();
      this.stcpRecent = new DevComponents.DotNetBar.SuperTabControlPanel();
      this.pnlRecentPlaces = new DevComponents.DotNetBar.PanelEx();
      this.recentPlacesItemPanel = new DevComponents.DotNetBar.ItemPanel();
      this.lbliRecentPlacesSeparator = new DevComponents.DotNetBar.LabelItem();
      this.labelX2 = new DevComponents.DotNetBar.LabelX();
      this.pnlRecentFiles = new DevComponents.DotNetBar.PanelEx();
      this.recentFilesItemPanel = new DevComponents.DotNetBar.ItemPanel();
      this.lbliRecentFilesSeparator = new DevComponents.DotNetBar.LabelItem();
      this.labelX1 = new DevComponents.DotNetBar.LabelX();
      this.stiRecent = new DevComponents.DotNetBar.SuperTabItem();
      this.biScan = new DevComponents.DotNetBar.ButtonItem();
      this.biReConnect = new DevComponents.DotNetBar.ButtonItem();
      this.biDisconnect = new DevComponents.DotNetBar.ButtonItem();
      this.biPreferencesMenu = new DevComponents.DotNetBar.ButtonItem();
      this.biCommon = new DevComponents.DotNetBar.ButtonItem();
      this.biLanguage = new DevComponents.DotNetBar.ButtonItem();
      this.biSystem = new DevComponents.DotNetBar.ButtonItem();
      this.biEnglish = new DevComponents.DotNetBar.ButtonItem();
      this.biColorScheme = new DevComponents.DotNetBar.ButtonItem();
      this.biBlue = new DevComponents.DotNetBar.ButtonItem();
      this.biBlack = new DevComponents.DotNetBar.ButtonItem();
      this.biSilver = new DevComponents.DotNetBar.ButtonItem();
      this.biResetPrefs = new DevComponents.DotNetBar.ButtonItem();
      this.biResetDockingPrefs = new DevComponents.DotNetBar.ButtonItem();
      this.biExit = new DevComponents.DotNetBar.ButtonItem();
      this.TabChannels = new DevComponents.DotNetBar.RibbonTabItem();
      this.TabSignals = new DevComponents.DotNetBar.RibbonTabItem();
      this.biShrinkRibbon = new DevComponents.DotNetBar.ButtonItem();
      this.biExpandRibbon = new DevComponents.DotNetBar.ButtonItem();
      this.biShowLog = new DevComponents.DotNetBar.ButtonItem();
      this.biScanMenu = new DevComponents.DotNetBar.ButtonItem();
      this.biqSave = new DevComponents.DotNetBar.ButtonItem();
      this.biqSaveDevice = new DevComponents.DotNetBar.ButtonItem();
      this.biqSaveDiagram = new DevComponents.DotNetBar.ButtonItem();
      this.biqSaveScopeData = new DevComponents.DotNetBar.ButtonItem();
      this.biqSaveCanDatabase = new DevComponents.DotNetBar.ButtonItem();
      this.biAboutMenu = new DevComponents.DotNetBar.ButtonItem();
      this.biHelpMenu = new DevComponents.DotNetBar.ButtonItem();
      this.superTooltip1 = new DevComponents.DotNetBar.SuperTooltip();
      this.bixModuleBlinkLeds = new DevComponents.DotNetBar.ButtonItem();
      this.bixLoad = new DevComponents.DotNetBar.ButtonItem();
      this.bixSave = new DevComponents.DotNetBar.ButtonItem();
      this.bixFactorySettings = new DevComponents.DotNetBar.ButtonItem();
      this.bixShowSystemOverview = new DevComponents.DotNetBar.ButtonItem();
      this.bixTimeSource = new DevComponents.DotNetBar.ButtonItem();
      this.cboixSystemModuleTypeSelection = new DevComponents.DotNetBar.ComboBoxItem();
      this.bixReloadModuleSettings = new DevComponents.DotNetBar.ButtonItem();
      this.bixUpdateFirmware = new DevComponents.DotNetBar.ButtonItem();
      this.bixNtpQuality = new DevComponents.DotNetBar.ButtonItem();
      this.bixPtpQuality = new DevComponents.DotNetBar.ButtonItem();
      this.biSysLogActivate = new DevComponents.DotNetBar.ButtonItem();
      this.tbiSysLogServerIP = new DevComponents.DotNetBar.TextBoxItem();
      this.biSysLogDeactivate = new DevComponents.DotNetBar.ButtonItem();
      this.bixGatewayFunctionalityEnabled = new DevComponents.DotNetBar.ButtonItem();
      this.contextMenuBar1 = new DevComponents.DotNetBar.ContextMenuBar();
      this.bixSystemContext = new DevComponents.DotNetBar.ButtonItem();
      this.lixSystemModuleName = new DevComponents.DotNetBar.LabelItem();
      this.bixRename = new DevComponents.DotNetBar.ButtonItem();
      this.bixIpAddress = new DevComponents.DotNetBar.ButtonItem();
      this.bixSetSystemTime = new DevComponents.DotNetBar.ButtonItem();
      this.bixSampleRateDomain = new DevComponents.DotNetBar.ButtonItem();
      this.bixSampleRateSpeedMode = new DevComponents.DotNetBar.ButtonItem();
      this.bixExtendedSampleRate = new DevComponents.DotNetBar.ButtonItem();
      this.bixRedirectPhysicalInputs = new DevComponents.DotNetBar.ButtonItem();
      this.bixSetOverloadDetectionMode = new DevComponents.DotNetBar.ButtonItem();
      this.bixFieldbusMode = new DevComponents.DotNetBar.ButtonItem();
      this.bixSystemInfo = new DevComponents.DotNetBar.ButtonItem();
      this.bixModuleErrorStatus = new DevComponents.DotNetBar.ButtonItem();
      this.biSysLogSettings = new DevComponents.DotNetBar.ButtonItem();
      this.cboiSysLogLevel = new DevComponents.DotNetBar.ComboBoxItem();
      this.biSysLogActivationState = new DevComponents.DotNetBar.ButtonItem();
      this.bixShowCertificate = new DevComponents.DotNetBar.ButtonItem();
      this.labelItem1 = new DevComponents.DotNetBar.LabelItem();
      this.bixPinnedEntryContext = new DevComponents.DotNetBar.ButtonItem();
      this.bixRemovePinnedEntry = new DevComponents.DotNetBar.ButtonItem();
      this.bixRemoveAllPinnedEntries = new DevComponents.DotNetBar.ButtonItem();
      this.bixSensorDBContext = new DevComponents.DotNetBar.ButtonItem();
      this.bixSensorDBSet = new DevComponents.DotNetBar.ButtonItem();
      this.bixSensorDBEdit = new DevComponents.DotNetBar.ButtonItem();
      this.bixSensorDBWriteTeds = new DevComponents.DotNetBar.ButtonItem();
      this.bixSensorDBMultiSelect = new DevComponents.DotNetBar.ButtonItem();
      this.itemContainer1 = new DevComponents.DotNetBar.ItemContainer();
      this.superTooltip2 = new DevComponents.DotNetBar.SuperTooltip();
      this.imglRowStatus = new System.Windows.Forms.ImageList(this.components);
      this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
      this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
      this.saveFileDialog2 = new System.Windows.Forms.SaveFileDialog();
      this.superTooltipSysTree = new DevComponents.DotNetBar.SuperTooltip();
      this.styleManager1 = new DevComponents.DotNetBar.StyleManager(this.components);
      this.leftDockSite.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.dockSystem)).BeginInit();
      this.dockSystem.SuspendLayout();
      this.pnldcSystem.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.systemTreeView1)).BeginInit();
      ((System.ComponentModel.ISupportInitialize)(this.dockSensorDB)).BeginInit();
      this.dockSensorDB.SuspendLayout();
      this.toolbarBottomDockSite.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.statusBar)).BeginInit();
      this.menuBar.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.superTabControl1)).BeginInit();
      this.superTabControl1.SuspendLayout();
      this.stcpModule.SuspendLayout();
      this.stcpScope.SuspendLayout();
      this.stcpHelp.SuspendLayout();
      this.panelEx5.SuspendLayout();
      this.panelEx4.SuspendLayout();
      this.itemPanel4.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
      this.stcpRecent.SuspendLayout();
      this.pnlRecentPlaces.SuspendLayout();
      this.pnlRecentFiles.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar1)).BeginInit();
      this.SuspendLayout();
      // 
      // dotNetBarManager1
      // 
      this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.Ins);
      this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.Del);
      this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.F1);
      this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlA);
      this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlC);
      this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlV);
      this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlX);
      this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlY);
      this.dotNetBarManager1.AutoDispatchShortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlZ);
      this.dotNetBarManager1.BottomDockSite = this.bottomDockSite;
      this.dotNetBarManager1.Images = this.imglStatusBar;
      this.dotNetBarManager1.LeftDockSite = this.leftDockSite;
      this.dotNetBarManager1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
      this.dotNetBarManager1.ParentForm = this;
      this.dotNetBarManager1.RightDockSite = this.rightDockSite;
      this.dotNetBarManager1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.dotNetBarManager1.ToolbarBottomDockSite = this.toolbarBottomDockSite;
      this.dotNetBarManager1.ToolbarLeftDockSite = this.toolbarLeftDockSite;
      this.dotNetBarManager1.ToolbarRightDockSite = this.toolbarRightDockSite;
      this.dotNetBarManager1.ToolbarTopDockSite = this.toolbarTopDockSite;
      this.dotNetBarManager1.TopDockSite = this.topDockSite;
      this.dotNetBarManager1.UseGlobalColorScheme = true;
      // 
      // bottomDockSite
      // 
      this.bottomDockSite.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
      this.bottomDockSite.AllowDrop = true;
      resources.ApplyResources(this.bottomDockSite, "bottomDockSite");
      this.bottomDockSite.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer();
      this.bottomDockSite.Name = "bottomDockSite";
      this.bottomDockSite.TabStop = false;
      this.bottomDockSite.DragEnter += new System.Windows.Forms.DragEventHandler(this.ctrl_DragEnter);
      this.bottomDockSite.DragOver += new System.Windows.Forms.DragEventHandler(this.ctrl_DragOver);
      this.bottomDockSite.DragLeave += new System.EventHandler(this.ctrl_DragLeave);
      // 
      // imglStatusBar
      // 
      this.imglStatusBar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imglStatusBar.ImageStream")));
      this.imglStatusBar.TransparentColor = System.Drawing.Color.Transparent;
      this.imglStatusBar.Images.SetKeyName(0, "Connected");
      this.imglStatusBar.Images.SetKeyName(1, "Disconnected");
      this.imglStatusBar.Images.SetKeyName(2, "Querying");
      // 
      // leftDockSite
      // 
      this.leftDockSite.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
      this.leftDockSite.AllowDrop = true;
      this.leftDockSite.BackColor2 = System.Drawing.Color.DarkGray;
      this.leftDockSite.Controls.Add(this.dockSystem);
      this.leftDockSite.Controls.Add(this.dockSensorDB);
      resources.ApplyResources(this.leftDockSite, "leftDockSite");
      this.leftDockSite.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer(new DevComponents.DotNetBar.DocumentBaseContainer[] {
            new DevComponents.DotNetBar.DocumentBarContainer(this.dockSystem, 209, 181),
            new DevComponents.DotNetBar.DocumentBarContainer(this.dockSensorDB, 209, 306)},
      DevComponents.DotNetBar.eOrientation.Vertical);
      this.leftDockSite.Name = "leftDockSite";
      this.leftDockSite.TabStop = false;
      this.leftDockSite.DragEnter += new System.Windows.Forms.DragEventHandler(this.ctrl_DragEnter);
      this.leftDockSite.DragOver += new System.Windows.Forms.DragEventHandler(this.ctrl_DragOver);
      this.leftDockSite.DragLeave += new System.EventHandler(this.ctrl_DragLeave);
      // 
      // dockSystem
      // 
      resources.ApplyResources(this.dockSystem, "dockSystem");
      this.dockSystem.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
      this.dockSystem.AutoSyncBarCaption = true;
      this.dockSystem.CanCustomize = false;
      this.dockSystem.CanDockBottom = false;
      this.dockSystem.CanDockTab = false;
      this.dockSystem.CanDockTop = false;
      this.dockSystem.Controls.Add(this.pnldcSystem);
      this.dockSystem.GrabHandleStyle = DevComponents.DotNetBar.eGrabHandleStyle.Caption;
      this.dockSystem.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.dciSystem});
      this.dockSystem.LayoutType = DevComponents.DotNetBar.eLayoutType.DockContainer;
      this.dockSystem.Name = "dockSystem";
      this.dockSystem.Stretch = true;
      this.dockSystem.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.dockSystem.TabStop = false;
      this.dockSystem.AutoHideChanged += new System.EventHandler(this.dockSystem_AutoHideChanged);
      // 
      // pnldcSystem
      // 
      this.pnldcSystem.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.pnldcSystem.Controls.Add(this.systemTreeView1);
      resources.ApplyResources(this.pnldcSystem, "pnldcSystem");
      this.pnldcSystem.Name = "pnldcSystem";
      this.pnldcSystem.Style.Alignment = System.Drawing.StringAlignment.Center;
      this.pnldcSystem.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
      this.pnldcSystem.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
      this.pnldcSystem.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
      this.pnldcSystem.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
      this.pnldcSystem.Style.GradientAngle = 90;
      // 
      // systemTreeView1
      //
      this.systemTreeView1.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
      this.systemTreeView1.BackColor = System.Drawing.SystemColors.Window;
      // 
      // 
      // 
      this.systemTreeView1.BackgroundStyle.Class = "TreeBorderKey";
      this.systemTreeView1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.systemTreeView1.CheckBoxImageChecked = ((System.Drawing.Image)(resources.GetObject("systemTreeView1.CheckBoxImageChecked")));
      this.systemTreeView1.CheckBoxImageIndeterminate = ((System.Drawing.Image)(resources.GetObject("systemTreeView1.CheckBoxImageIndeterminate")));
      this.systemTreeView1.CheckBoxImageUnChecked = ((System.Drawing.Image)(resources.GetObject("systemTreeView1.CheckBoxImageUnChecked")));
      this.systemTreeView1.Columns.Add(this.colName);
      this.systemTreeView1.Columns.Add(this.colUuid);
      this.systemTreeView1.Columns.Add(this.colSyncType);
      this.systemTreeView1.Columns.Add(this.colSyncMode);
      this.contextMenuBar1.SetContextMenuEx(this.systemTreeView1, this.bixSystemContext);
      resources.ApplyResources(this.systemTreeView1, "systemTreeView1");
      this.systemTreeView1.DoubleClickTogglesNode = false;
      this.systemTreeView1.DragDropEnabled = false;
      this.systemTreeView1.DragDropNodeCopyEnabled = false;
      this.systemTreeView1.HotTracking = true;
      this.systemTreeView1.ImageList = this.imglSystem;
      this.systemTreeView1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
      this.systemTreeView1.MultiNodeDragDropAllowed = false;
      this.systemTreeView1.MultiSelectRule = DevComponents.AdvTree.eMultiSelectRule.AnyNode;
      this.systemTreeView1.Name = "systemTreeView1";
      this.systemTreeView1.NodesConnector = this.nodeConnector1;
      this.systemTreeView1.NodeStyle = this.elementStyleNormal;
      this.systemTreeView1.NodeStyleSelected = this.elementStyleSelected;
      this.systemTreeView1.PathSeparator = ";";
      this.systemTreeView1.SelectionBoxStyle = DevComponents.AdvTree.eSelectionStyle.FullRowSelect;
      this.systemTreeView1.SelectionFocusAware = false;
      this.systemTreeView1.Styles.Add(this.elementStyleNormal);
      this.systemTreeView1.Styles.Add(this.elementStyleSelected);
      //
      // colName
      // 
      this.colName.ColumnName = "Name";
      this.colName.DisplayIndex = 0;
      this.colName.Name = "colName";
      this.colName.SortingEnabled = false;
      resources.ApplyResources(this.colName, "colName");
      this.colName.Width.Absolute = 100;
      this.colName.Width.AutoSize = true;
      this.colName.Width.AutoSizeMinHeader = true;
      // 
      // colUuid
      // 
      this.colUuid.ColumnName = "UUID";
      this.colUuid.DisplayIndex = 1;
      this.colUuid.Name = "colUuid";
      this.colUuid.SortingEnabled = false;
      resources.ApplyResources(this.colUuid, "colUuid");
      this.colUuid.Width.Absolute = 75;
      this.colUuid.Width.AutoSize = true;
      this.colUuid.Width.AutoSizeMinHeader = true;
      // 
      // colSyncType
      // 
      this.colSyncType.ColumnName = "SyncType";
      this.colSyncType.DisplayIndex = 2;
      this.colSyncType.Name = "colSyncType";
      this.colSyncType.SortingEnabled = false;
      resources.ApplyResources(this.colSyncType, "colSyncType");
      this.colSyncType.Width.Absolute = 40;
      this.colSyncType.Width.AutoSize = true;
      this.colSyncType.Width.AutoSizeMinHeader = true;
      // 
      // colSyncMode
      // 
      this.colSyncMode.ColumnName = "SyncMode";
      this.colSyncMode.DisplayIndex = 3;
      this.colSyncMode.Name = "colSyncMode";
      this.colSyncMode.SortingEnabled = false;
      resources.ApplyResources(this.colSyncMode, "colSyncMode");
      this.colSyncMode.Width.Absolute = 40;
      this.colSyncMode.Width.AutoSize = true;
      this.colSyncMode.Width.AutoSizeMinHeader = true;
      // 
      // imglSystem
      // 
      this.imglSystem.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
      resources.ApplyResources(this.imglSystem, "imglSystem");
      this.imglSystem.TransparentColor = System.Drawing.Color.Transparent;
      // 
      // nodeConnector1
      //
      this.nodeConnector1.LineColor = System.Drawing.SystemColors.ControlText;
      // 
      // elementStyleNormal
      //
      this.elementStyleNormal.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.elementStyleNormal.Name = "elementStyleNormal";
      this.elementStyleNormal.TextColor = System.Drawing.SystemColors.ControlText;
      // 
      // elementStyleSelected
      // 
      this.elementStyleSelected.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.elementStyleSelected.Name = "elementStyleSelected";
      this.elementStyleSelected.TextColor = System.Drawing.SystemColors.HighlightText;
      // 
      // dciSystem
      // 
      this.dciSystem.Control = this.pnldcSystem;
      this.dciSystem.GlobalName = "dciSystem";
      this.dciSystem.Name = "dciSystem";
      resources.ApplyResources(this.dciSystem, "dciSystem");
      // 
      // dockSensorDB
      // 
      resources.ApplyResources(this.dockSensorDB, "dockSensorDB");
      this.dockSensorDB.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolBar;
      this.dockSensorDB.AutoSyncBarCaption = true;
      this.dockSensorDB.CanCustomize = false;
      this.dockSensorDB.CanDockBottom = false;
      this.dockSensorDB.CanDockTab = false;
      this.dockSensorDB.CanDockTop = false;
      this.dockSensorDB.Controls.Add(this.pnldcSensorDB);
      this.dockSensorDB.DockOffset = 164;
      this.dockSensorDB.GrabHandleStyle = DevComponents.DotNetBar.eGrabHandleStyle.Caption;
      this.dockSensorDB.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.dciSensorDB});
      this.dockSensorDB.LayoutType = DevComponents.DotNetBar.eLayoutType.DockContainer;
      this.dockSensorDB.Name = "dockSensorDB";
      this.dockSensorDB.Stretch = true;
      this.dockSensorDB.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.dockSensorDB.TabStop = false;
      // 
      // pnldcSensorDB
      // 
      this.pnldcSensorDB.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      resources.ApplyResources(this.pnldcSensorDB, "pnldcSensorDB");
      this.pnldcSensorDB.Name = "pnldcSensorDB";
      this.pnldcSensorDB.Style.Alignment = System.Drawing.StringAlignment.Center;
      this.pnldcSensorDB.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
      this.pnldcSensorDB.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
      this.pnldcSensorDB.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
      this.pnldcSensorDB.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarDockedBorder;
      this.pnldcSensorDB.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.ItemText;
      this.pnldcSensorDB.Style.GradientAngle = 90;
      // 
      // dciSensorDB
      // 
      this.dciSensorDB.Control = this.pnldcSensorDB;
      this.dciSensorDB.GlobalName = "dciSensorDB";
      this.dciSensorDB.Name = "dciSensorDB";
      resources.ApplyResources(this.dciSensorDB, "dciSensorDB");
      // 
      // rightDockSite
      // 
      this.rightDockSite.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
      resources.ApplyResources(this.rightDockSite, "rightDockSite");
      this.rightDockSite.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer();
      this.rightDockSite.Name = "rightDockSite";
      this.rightDockSite.TabStop = false;
      this.rightDockSite.DragEnter += new System.Windows.Forms.DragEventHandler(this.ctrl_DragEnter);
      this.rightDockSite.DragOver += new System.Windows.Forms.DragEventHandler(this.ctrl_DragOver);
      this.rightDockSite.DragLeave += new System.EventHandler(this.ctrl_DragLeave);
      // 
      // toolbarBottomDockSite
      // 
      this.toolbarBottomDockSite.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
      this.toolbarBottomDockSite.Controls.Add(this.statusBar);
      resources.ApplyResources(this.toolbarBottomDockSite, "toolbarBottomDockSite");
      this.toolbarBottomDockSite.Name = "toolbarBottomDockSite";
      this.toolbarBottomDockSite.TabStop = false;
      // 
      // statusBar
      // 
      resources.ApplyResources(this.statusBar, "statusBar");
      this.statusBar.AccessibleRole = System.Windows.Forms.AccessibleRole.StatusBar;
      this.statusBar.CanCustomize = false;
      this.statusBar.CanDockLeft = false;
      this.statusBar.CanDockRight = false;
      this.statusBar.CanDockTab = false;
      this.statusBar.CanDockTop = false;
      this.statusBar.CanReorderTabs = false;
      this.statusBar.CanTearOffTabs = false;
      this.statusBar.CanUndock = false;
      this.statusBar.DockSide = DevComponents.DotNetBar.eDockSide.Bottom;
      this.statusBar.GrabHandleStyle = DevComponents.DotNetBar.eGrabHandleStyle.ResizeHandle;
      this.statusBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.statusConnection,
            this.statusLocked,
            this.statusLabel,
            this.statusLabel2,
            this.statusLabel3,
            this.statusProgress});
      this.statusBar.ItemSpacing = 2;
      this.statusBar.Name = "statusBar";
      this.statusBar.RoundCorners = false;
      this.statusBar.SaveLayoutChanges = false;
      this.statusBar.Stretch = true;
      this.statusBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.statusBar.TabStop = false;
      // 
      // statusConnection
      // 
      this.statusConnection.GlobalName = "statusConnection";
      this.statusConnection.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Color;
      this.statusConnection.ImageIndex = 1;
      this.statusConnection.Name = "statusConnection";
      // 
      // statusLocked
      // 
      this.statusLocked.GlobalName = "statusLocked";
      this.statusLocked.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Color;
      this.statusLocked.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Lock;
      this.statusLocked.Name = "statusLocked";
      this.superTooltip1.SetSuperTooltip(this.statusLocked, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("statusLocked.SuperTooltip"), resources.GetString("statusLocked.SuperTooltip1"), resources.GetString("statusLocked.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("statusLocked.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("statusLocked.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("statusLocked.SuperTooltip5"))), ((bool)(resources.GetObject("statusLocked.SuperTooltip6"))), ((bool)(resources.GetObject("statusLocked.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("statusLocked.SuperTooltip8")))));
      // 
      // statusLabel
      // 
      this.statusLabel.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
      this.statusLabel.GlobalName = "statusLabel";
      this.statusLabel.Name = "statusLabel";
      this.statusLabel.Stretch = true;
      this.statusLabel.Width = 200;
      // 
      // statusLabel2
      // 
      this.statusLabel2.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
      this.statusLabel2.GlobalName = "statusLabel2";
      this.statusLabel2.Name = "statusLabel2";
      this.statusLabel2.Width = 150;
      // 
      // statusLabel3
      // 
      this.statusLabel3.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
      this.statusLabel3.GlobalName = "statusLabel3";
      this.statusLabel3.Name = "statusLabel3";
      this.statusLabel3.Width = 150;
      // 
      // statusProgress
      // 
      // 
      // 
      // 
      this.statusProgress.BackStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.statusProgress.ChunkColor2 = System.Drawing.Color.White;
      this.statusProgress.ChunkGradientAngle = 0F;
      this.statusProgress.MenuVisibility = DevComponents.DotNetBar.eMenuVisibility.VisibleAlways;
      this.statusProgress.Name = "statusProgress";
      this.statusProgress.RecentlyUsed = false;
      this.statusProgress.Value = 50;
      // 
      // toolbarLeftDockSite
      // 
      this.toolbarLeftDockSite.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
      resources.ApplyResources(this.toolbarLeftDockSite, "toolbarLeftDockSite");
      this.toolbarLeftDockSite.Name = "toolbarLeftDockSite";
      this.toolbarLeftDockSite.TabStop = false;
      // 
      // toolbarRightDockSite
      // 
      this.toolbarRightDockSite.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
      resources.ApplyResources(this.toolbarRightDockSite, "toolbarRightDockSite");
      this.toolbarRightDockSite.Name = "toolbarRightDockSite";
      this.toolbarRightDockSite.TabStop = false;
      // 
      // toolbarTopDockSite
      // 
      this.toolbarTopDockSite.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
      resources.ApplyResources(this.toolbarTopDockSite, "toolbarTopDockSite");
      this.toolbarTopDockSite.Name = "toolbarTopDockSite";
      this.toolbarTopDockSite.TabStop = false;
      // 
      // topDockSite
      // 
      this.topDockSite.AccessibleRole = System.Windows.Forms.AccessibleRole.Window;
      resources.ApplyResources(this.topDockSite, "topDockSite");
      this.topDockSite.DocumentDockContainer = new DevComponents.DotNetBar.DocumentDockContainer();
      this.topDockSite.Name = "topDockSite";
      this.topDockSite.TabStop = false;
      this.topDockSite.DragEnter += new System.Windows.Forms.DragEventHandler(this.ctrl_DragEnter);
      this.topDockSite.DragOver += new System.Windows.Forms.DragEventHandler(this.ctrl_DragOver);
      this.topDockSite.DragLeave += new System.EventHandler(this.ctrl_DragLeave);
      // 
      // menuBar
      // 
      this.menuBar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.menuBar.CanCustomize = false;
      this.menuBar.CaptionFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
      this.menuBar.CaptionVisible = true;
      this.menuBar.Controls.Add(this.rpnlChannels);
      this.menuBar.Controls.Add(this.rpnlSignals);
      resources.ApplyResources(this.menuBar, "menuBar");
      this.menuBar.EnableQatPlacement = false;
      this.menuBar.Images = this.imglMenu16;
      this.menuBar.ImagesMedium = this.imglMenu24;
      this.menuBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biFileMenu,
            this.TabChannels,
            this.TabSignals,
            this.biShrinkRibbon,
            this.biExpandRibbon,
            this.biShowLog});
      this.menuBar.KeyTipsFont = new System.Drawing.Font("Tahoma", 7F);
      this.menuBar.Name = "menuBar";
      this.menuBar.QuickToolbarItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biScanMenu,
            this.biqSave,
            this.biAboutMenu,
            this.biHelpMenu});
      this.menuBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.menuBar.TabGroupHeight = 14;
      this.menuBar.UseCustomizeDialog = false;
      this.menuBar.ExpandedChanged += new System.EventHandler(this.menuBar_ExpandedChanged);
      this.menuBar.DragEnter += new System.Windows.Forms.DragEventHandler(this.ctrl_DragEnter);
      this.menuBar.DragOver += new System.Windows.Forms.DragEventHandler(this.ctrl_DragOver);
      this.menuBar.DragLeave += new System.EventHandler(this.ctrl_DragLeave);
      // 
      // rpnlChannels
      // 
      resources.ApplyResources(this.rpnlChannels, "rpnlChannels");
      this.rpnlChannels.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.rpnlChannels.Name = "rpnlChannels";
      // 
      // 
      // 
      this.rpnlChannels.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      // 
      // 
      // 
      this.rpnlChannels.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      // 
      // 
      // 
      this.rpnlChannels.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      // 
      // rpnlSignals
      // 
      resources.ApplyResources(this.rpnlSignals, "rpnlSignals");
      this.rpnlSignals.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.rpnlSignals.Name = "rpnlSignals";
      // 
      // 
      // 
      this.rpnlSignals.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      // 
      // 
      // 
      this.rpnlSignals.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      // 
      // 
      // 
      this.rpnlSignals.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      // 
      // imglMenu16
      // 
      this.imglMenu16.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imglMenu16.ImageStream")));
      this.imglMenu16.TransparentColor = System.Drawing.Color.Transparent;
      this.imglMenu16.Images.SetKeyName(0, "Save");
      this.imglMenu16.Images.SetKeyName(1, "Open");
      this.imglMenu16.Images.SetKeyName(2, "Print");
      this.imglMenu16.Images.SetKeyName(3, "Preview");
      this.imglMenu16.Images.SetKeyName(4, "Exit");
      this.imglMenu16.Images.SetKeyName(5, "ConnectQuery");
      this.imglMenu16.Images.SetKeyName(6, "Disconnect");
      this.imglMenu16.Images.SetKeyName(7, "DatabaseInto");
      this.imglMenu16.Images.SetKeyName(8, "DatabaseFrom");
      this.imglMenu16.Images.SetKeyName(9, "Edit");
      this.imglMenu16.Images.SetKeyName(10, "ShowOff");
      this.imglMenu16.Images.SetKeyName(11, "SensorAssign");
      this.imglMenu16.Images.SetKeyName(12, "SensorUnassign");
      this.imglMenu16.Images.SetKeyName(13, "Info2");
      this.imglMenu16.Images.SetKeyName(14, "Play");
      this.imglMenu16.Images.SetKeyName(15, "Stop");
      this.imglMenu16.Images.SetKeyName(16, "ClearTable");
      this.imglMenu16.Images.SetKeyName(17, "Zeroing");
      this.imglMenu16.Images.SetKeyName(18, "ZeroingClear");
      this.imglMenu16.Images.SetKeyName(19, "Paste");
      this.imglMenu16.Images.SetKeyName(20, "Copy");
      this.imglMenu16.Images.SetKeyName(21, "TEDS_required");
      this.imglMenu16.Images.SetKeyName(22, "TEDS_available");
      this.imglMenu16.Images.SetKeyName(23, "TEDS_choosing");
      this.imglMenu16.Images.SetKeyName(24, "EditAdaptation");
      this.imglMenu16.Images.SetKeyName(25, "CAN");
      this.imglMenu16.Images.SetKeyName(26, "Connector");
      this.imglMenu16.Images.SetKeyName(27, "FlashLED");
      this.imglMenu16.Images.SetKeyName(28, "SensorOptions");
      this.imglMenu16.Images.SetKeyName(29, "ConnectorOptions");
      this.imglMenu16.Images.SetKeyName(30, "ISO");
      this.imglMenu16.Images.SetKeyName(31, "ISOoff");
      // 
      // imglMenu24
      // 
      this.imglMenu24.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imglMenu24.ImageStream")));
      this.imglMenu24.TransparentColor = System.Drawing.Color.Transparent;
      this.imglMenu24.Images.SetKeyName(0, "Save");
      this.imglMenu24.Images.SetKeyName(1, "Open");
      this.imglMenu24.Images.SetKeyName(2, "Print");
      this.imglMenu24.Images.SetKeyName(3, "Preview");
      this.imglMenu24.Images.SetKeyName(4, "Exit");
      this.imglMenu24.Images.SetKeyName(5, "ConnectQuery");
      this.imglMenu24.Images.SetKeyName(6, "Disconnect");
      this.imglMenu24.Images.SetKeyName(7, "DatabaseInto");
      this.imglMenu24.Images.SetKeyName(8, "DatabaseFrom");
      this.imglMenu24.Images.SetKeyName(9, "Edit");
      this.imglMenu24.Images.SetKeyName(10, "ShowOff");
      this.imglMenu24.Images.SetKeyName(11, "SensorAssign");
      this.imglMenu24.Images.SetKeyName(12, "SensorUnassign");
      this.imglMenu24.Images.SetKeyName(13, "Info2");
      this.imglMenu24.Images.SetKeyName(14, "Play");
      this.imglMenu24.Images.SetKeyName(15, "Stop");
      this.imglMenu24.Images.SetKeyName(16, "ClearTable");
      this.imglMenu24.Images.SetKeyName(17, "Zeroing");
      this.imglMenu24.Images.SetKeyName(18, "ZeroingClear");
      this.imglMenu24.Images.SetKeyName(19, "Paste");
      this.imglMenu24.Images.SetKeyName(20, "Copy");
      this.imglMenu24.Images.SetKeyName(21, "TEDS_required");
      this.imglMenu24.Images.SetKeyName(22, "TEDS_available");
      this.imglMenu24.Images.SetKeyName(23, "TEDS_choosing");
      this.imglMenu24.Images.SetKeyName(24, "EditAdaptation");
      this.imglMenu24.Images.SetKeyName(25, "CAN");
      this.imglMenu24.Images.SetKeyName(26, "Connector");
      this.imglMenu24.Images.SetKeyName(27, "FlashLED");
      this.imglMenu24.Images.SetKeyName(28, "SensorOptions");
      this.imglMenu24.Images.SetKeyName(29, "ConnectorOptions");
      this.imglMenu24.Images.SetKeyName(30, "ISO");
      this.imglMenu24.Images.SetKeyName(31, "ISOoff");
      // 
      // biFileMenu
      // 
      this.biFileMenu.AutoExpandOnClick = true;
      this.biFileMenu.BackstageTab = this.superTabControl1;
      this.biFileMenu.CanCustomize = false;
      this.biFileMenu.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Image;
      this.biFileMenu.ImageFixedSize = new System.Drawing.Size(16, 16);
      this.biFileMenu.ImagePaddingHorizontal = 0;
      this.biFileMenu.ImagePaddingVertical = 0;
      this.biFileMenu.KeyTips = "F";
      this.biFileMenu.Name = "biFileMenu";
      this.biFileMenu.ShowSubItems = false;
      this.superTooltip1.SetSuperTooltip(this.biFileMenu, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("biFileMenu.SuperTooltip"), resources.GetString("biFileMenu.SuperTooltip1"), resources.GetString("biFileMenu.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("biFileMenu.SuperTooltip3"))), global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Question2, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biFileMenu.SuperTooltip4")))));
      resources.ApplyResources(this.biFileMenu, "biFileMenu");
      this.biFileMenu.DoubleClick += new System.EventHandler(this.biFileMenu_DoubleClick);
      // 
      // superTabControl1
      // 
      resources.ApplyResources(this.superTabControl1, "superTabControl1");
      // 
      // 
      // 
      // 
      // 
      // 
      this.superTabControl1.ControlBox.CloseBox.Name = "";
      // 
      // 
      // 
      this.superTabControl1.ControlBox.MenuBox.Name = "";
      this.superTabControl1.ControlBox.Name = "";
      this.superTabControl1.ControlBox.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.superTabControl1.ControlBox.MenuBox,
            this.superTabControl1.ControlBox.CloseBox});
      this.superTabControl1.ControlBox.Visible = false;
      this.superTabControl1.Controls.Add(this.stcpModule);
      this.superTabControl1.Controls.Add(this.stcpScope);
      this.superTabControl1.Controls.Add(this.stcpHelp);
      this.superTabControl1.Controls.Add(this.stcpRecent);
      this.superTabControl1.ItemPadding.Left = 6;
      this.superTabControl1.ItemPadding.Right = 4;
      this.superTabControl1.ItemPadding.Top = 4;
      this.superTabControl1.Name = "superTabControl1";
      this.superTabControl1.ReorderTabsEnabled = false;
      this.superTabControl1.SelectedTabIndex = 6;
      this.superTabControl1.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Left;
      this.superTabControl1.TabHorizontalSpacing = 16;
      this.superTabControl1.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biScan,
            this.biReConnect,
            this.biDisconnect,
            this.stiRecent,
            this.stiModule,
            this.stiScope,
            this.stiHelp,
            this.biPreferencesMenu,
            this.biExit});
      this.superTabControl1.TabStyle = DevComponents.DotNetBar.eSuperTabStyle.Office2010BackstageBlue;
      this.superTabControl1.TabVerticalSpacing = 8;
      // 
      // stcpModule
      //
      resources.ApplyResources(this.stcpModule, "stcpModule");
      this.stcpModule.BackgroundImage = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.BackgroundImage;
      this.stcpModule.BackgroundImagePosition = DevComponents.DotNetBar.eStyleBackgroundImage.BottomRight;
      this.stcpModule.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.stcpModule.Controls.Add(this.itemPanel7);
      this.stcpModule.Controls.Add(this.labelX7);
      this.stcpModule.Controls.Add(this.itemPanel6);
      this.stcpModule.Controls.Add(this.labelX6);
      this.stcpModule.Controls.Add(this.itemPanel1);
      this.stcpModule.Controls.Add(this.labelX3);
      this.stcpModule.Name = "stcpModule";
      this.stcpModule.TabItem = this.stiModule;
      // 
      // itemPanel7
      // 
      resources.ApplyResources(this.itemPanel7, "itemPanel7");
      this.itemPanel7.BackColor = System.Drawing.Color.Transparent;
      // 
      // 
      // 
      this.itemPanel7.BackgroundStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(175)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
      this.itemPanel7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.itemPanel7.ContainerControlProcessDialogKey = true;
      this.itemPanel7.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biRebootModules,
            this.biModuleFirewireTest});
      this.itemPanel7.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
      this.itemPanel7.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
      this.itemPanel7.MultiLine = true;
      this.itemPanel7.Name = "itemPanel7";
      this.itemPanel7.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      // 
      // biRebootModules
      // 
      this.biRebootModules.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.biRebootModules.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Reboot64;
      this.biRebootModules.Name = "biRebootModules";
      resources.ApplyResources(this.biRebootModules, "biRebootModules");
      this.biRebootModules.Click += new System.EventHandler(this.biRebootModules_Click);
      // 
      // biModuleFirewireTest
      // 
      this.biModuleFirewireTest.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.biModuleFirewireTest.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.FirewireTest64;
      this.biModuleFirewireTest.Name = "biModuleFirewireTest";
      resources.ApplyResources(this.biModuleFirewireTest, "biModuleFirewireTest");
      this.biModuleFirewireTest.Click += new System.EventHandler(this.biModuleFireWireTest_Click);
      // 
      // labelX7
      //
      this.labelX7.BackColor = System.Drawing.Color.Transparent;
      // 
      // 
      // 
      this.labelX7.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.labelX7.BackgroundStyle.BorderBottomColor = System.Drawing.Color.Gray;
      this.labelX7.BackgroundStyle.BorderBottomWidth = 1;
      this.labelX7.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.labelX7, "labelX7");
      this.labelX7.ForeColor = System.Drawing.Color.DimGray;
      this.labelX7.Name = "labelX7";
      this.labelX7.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      // 
      // itemPanel6
      // 
      resources.ApplyResources(this.itemPanel6, "itemPanel6");
      this.itemPanel6.BackColor = System.Drawing.Color.Transparent;
      // 
      // 
      // 
      this.itemPanel6.BackgroundStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(175)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
      this.itemPanel6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.itemPanel6.ContainerControlProcessDialogKey = true;
      this.itemPanel6.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biUpdateFirmware});
      this.itemPanel6.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
      this.itemPanel6.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
      this.itemPanel6.MultiLine = true;
      this.itemPanel6.Name = "itemPanel6";
      this.itemPanel6.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      // 
      // biUpdateFirmware
      // 
      this.biUpdateFirmware.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.biUpdateFirmware.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Firmwareupdate64;
      this.biUpdateFirmware.Name = "biUpdateFirmware";
      resources.ApplyResources(this.biUpdateFirmware, "biUpdateFirmware");
      this.biUpdateFirmware.Click += new System.EventHandler(this.biUpdateFirmware_Click);
      // 
      // labelX6
      // 
      this.labelX6.BackColor = System.Drawing.Color.Transparent;
      // 
      // 
      // 
      this.labelX6.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.labelX6.BackgroundStyle.BorderBottomColor = System.Drawing.Color.Gray;
      this.labelX6.BackgroundStyle.BorderBottomWidth = 1;
      this.labelX6.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.labelX6, "labelX6");
      this.labelX6.ForeColor = System.Drawing.Color.DimGray;
      this.labelX6.Name = "labelX6";
      this.labelX6.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      // 
      // itemPanel1
      // 
      resources.ApplyResources(this.itemPanel1, "itemPanel1");
      this.itemPanel1.BackColor = System.Drawing.Color.Transparent;
      // 
      // 
      // 
      this.itemPanel1.BackgroundStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(175)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
      this.itemPanel1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.itemPanel1.ContainerControlProcessDialogKey = true;
      this.itemPanel1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biLoadDevice,
            this.biSaveDevice,
            this.biSaveCanDatabase});
      this.itemPanel1.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
      this.itemPanel1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
      this.itemPanel1.MultiLine = true;
      this.itemPanel1.Name = "itemPanel1";
      this.itemPanel1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      // 
      // biLoadDevice
      // 
      this.biLoadDevice.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.biLoadDevice.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Open64;
      this.biLoadDevice.Name = "biLoadDevice";
      this.biLoadDevice.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlL);
      resources.ApplyResources(this.biLoadDevice, "biLoadDevice");
      this.biLoadDevice.Click += new System.EventHandler(this.biLoadDevice_Click);
      // 
      // biSaveDevice
      // 
      this.biSaveDevice.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.biSaveDevice.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Save64;
      this.biSaveDevice.Name = "biSaveDevice";
      this.biSaveDevice.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlS);      
      resources.ApplyResources(this.biSaveDevice, "biSaveDevice");
      this.biSaveDevice.Click += new System.EventHandler(this.biSaveDevice_Click);
      // 
      // biSaveCanDatabase
      // 
      this.biSaveCanDatabase.BeginGroup = true;
      this.biSaveCanDatabase.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.biSaveCanDatabase.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.SaveCAN64;
      this.biSaveCanDatabase.Name = "biSaveCanDatabase";
      resources.ApplyResources(this.biSaveCanDatabase, "biSaveCanDatabase");
      this.biSaveCanDatabase.Click += new System.EventHandler(this.biSaveCanDatabase_Click);
      // 
      // labelX3
      // 
      this.labelX3.BackColor = System.Drawing.Color.Transparent;
      // 
      // 
      // 
      this.labelX3.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.labelX3.BackgroundStyle.BorderBottomColor = System.Drawing.Color.Gray;
      this.labelX3.BackgroundStyle.BorderBottomWidth = 1;
      this.labelX3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.labelX3, "labelX3");
      this.labelX3.ForeColor = System.Drawing.Color.DimGray;
      this.labelX3.Name = "labelX3";
      this.labelX3.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      // 
      // stiModule
      // 
      this.stiModule.AttachedControl = this.stcpModule;
      this.stiModule.GlobalItem = false;
      this.stiModule.KeyTips = "M";
      this.stiModule.Name = "stiModule";
      resources.ApplyResources(this.stiModule, "stiModule");
      // 
      // stcpScope
      // 
      this.stcpScope.BackgroundImage = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.BackgroundImage;
      this.stcpScope.BackgroundImagePosition = DevComponents.DotNetBar.eStyleBackgroundImage.BottomRight;
      this.stcpScope.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.stcpScope.Controls.Add(this.itemPanel5);
      this.stcpScope.Controls.Add(this.labelX5);
      this.stcpScope.Controls.Add(this.itemPanel2);
      this.stcpScope.Controls.Add(this.labelX4);
      resources.ApplyResources(this.stcpScope, "stcpScope");
      this.stcpScope.Name = "stcpScope";
      this.stcpScope.TabItem = this.stiScope;
      // 
      // itemPanel5
      //
      resources.ApplyResources(this.itemPanel5, "itemPanel5");
      this.itemPanel5.BackColor = System.Drawing.Color.Transparent;
      // 
      // 
      // 
      this.itemPanel5.BackgroundStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(175)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
      this.itemPanel5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.itemPanel5.ContainerControlProcessDialogKey = true;
      this.itemPanel5.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biPreviewDiagram,
            this.biPrintDiagram});
      this.itemPanel5.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
      this.itemPanel5.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
      this.itemPanel5.MultiLine = true;
      this.itemPanel5.Name = "itemPanel5";
      this.itemPanel5.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      // 
      // biPreviewDiagram
      // 
      this.biPreviewDiagram.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.biPreviewDiagram.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.PreviewDiagram64;
      this.biPreviewDiagram.Name = "biPreviewDiagram";
      resources.ApplyResources(this.biPreviewDiagram, "biPreviewDiagram");
      this.biPreviewDiagram.Click += new System.EventHandler(this.biPreviewDiagram_Click);
      // 
      // biPrintDiagram
      // 
      this.biPrintDiagram.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.biPrintDiagram.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.PrintDiagram64;
      this.biPrintDiagram.Name = "biPrintDiagram";
      this.biPrintDiagram.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlP);
      resources.ApplyResources(this.biPrintDiagram, "biPrintDiagram");
      this.biPrintDiagram.Click += new System.EventHandler(this.biPrintDiagram_Click);
      // 
      // labelX5
      // 
      this.labelX5.BackColor = System.Drawing.Color.Transparent;
      // 
      // 
      // 
      this.labelX5.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.labelX5.BackgroundStyle.BorderBottomColor = System.Drawing.Color.Gray;
      this.labelX5.BackgroundStyle.BorderBottomWidth = 1;
      this.labelX5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.labelX5, "labelX5");
      this.labelX5.ForeColor = System.Drawing.Color.DimGray;
      this.labelX5.Name = "labelX5";
      this.labelX5.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      // 
      // itemPanel2
      // 
      resources.ApplyResources(this.itemPanel2, "itemPanel2");
      this.itemPanel2.BackColor = System.Drawing.Color.Transparent;
      // 
      // 
      // 
      this.itemPanel2.BackgroundStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(175)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
      this.itemPanel2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.itemPanel2.ContainerControlProcessDialogKey = true;
      this.itemPanel2.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biSaveDiagram,
            this.biSaveScopeData});
      this.itemPanel2.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
      this.itemPanel2.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
      this.itemPanel2.MultiLine = true;
      this.itemPanel2.Name = "itemPanel2";
      this.itemPanel2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      // 
      // biSaveDiagram
      // 
      this.biSaveDiagram.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.biSaveDiagram.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.SaveDiagram64;
      this.biSaveDiagram.Name = "biSaveDiagram";
      resources.ApplyResources(this.biSaveDiagram, "biSaveDiagram");
      this.biSaveDiagram.Click += new System.EventHandler(this.biSaveDiagram_Click);
      // 
      // biSaveScopeData
      // 
      this.biSaveScopeData.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.biSaveScopeData.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.SaveScopeData64;
      this.biSaveScopeData.Name = "biSaveScopeData";
      resources.ApplyResources(this.biSaveScopeData, "biSaveScopeData");
      this.biSaveScopeData.Click += new System.EventHandler(this.biSaveScopeData_Click);
      // 
      // labelX4
      // 
      this.labelX4.BackColor = System.Drawing.Color.Transparent;
      // 
      // 
      // 
      this.labelX4.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.labelX4.BackgroundStyle.BorderBottomColor = System.Drawing.Color.Gray;
      this.labelX4.BackgroundStyle.BorderBottomWidth = 1;
      this.labelX4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.labelX4, "labelX4");
      this.labelX4.ForeColor = System.Drawing.Color.DimGray;
      this.labelX4.Name = "labelX4";
      this.labelX4.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      // 
      // stiScope
      // 
      this.stiScope.AttachedControl = this.stcpScope;
      this.stiScope.GlobalItem = false;
      this.stiScope.KeyTips = "S";
      this.stiScope.Name = "stiScope";
      resources.ApplyResources(this.stiScope, "stiScope");
      // 
      // stcpHelp
      // 
      this.stcpHelp.BackgroundImage = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.BackgroundImage;
      this.stcpHelp.BackgroundImagePosition = DevComponents.DotNetBar.eStyleBackgroundImage.BottomRight;
      this.stcpHelp.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.stcpHelp.Controls.Add(this.panelEx5);
      this.stcpHelp.Controls.Add(this.panelEx4);
      resources.ApplyResources(this.stcpHelp, "stcpHelp");
      this.stcpHelp.Name = "stcpHelp";
      this.stcpHelp.TabItem = this.stiHelp;
      // 
      // panelEx5
      // 
      this.panelEx5.CanvasColor = System.Drawing.Color.Transparent;
      this.panelEx5.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.panelEx5.Controls.Add(this.itemPanel3);
      this.panelEx5.Controls.Add(this.labelX10);
      resources.ApplyResources(this.panelEx5, "panelEx5");
      this.panelEx5.Name = "panelEx5";
      this.panelEx5.Style.Alignment = System.Drawing.StringAlignment.Center;
      this.panelEx5.Style.BackColor1.Color = System.Drawing.Color.Transparent;
      this.panelEx5.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
      this.panelEx5.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Right;
      this.panelEx5.Style.GradientAngle = 90;
      // 
      // itemPanel3
      // 
      resources.ApplyResources(this.itemPanel3, "itemPanel3");
      // 
      // 
      // 
      this.itemPanel3.BackgroundStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
      this.itemPanel3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.itemPanel3.ContainerControlProcessDialogKey = true;
      this.itemPanel3.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biShowLogFile,
            this.biHelpFile,
            this.biContactUs,
            this.biAboutQuantumX,
            this.biAboutSomatXR,
            this.biDownloads});
      this.itemPanel3.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
      this.itemPanel3.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
      this.itemPanel3.Name = "itemPanel3";
      this.itemPanel3.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      // 
      // biShowLogFile
      // 
      this.biShowLogFile.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.biShowLogFile.ForeColor = System.Drawing.Color.Black;
      this.biShowLogFile.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.ShowLog;
      this.biShowLogFile.Name = "biShowLogFile";
      resources.ApplyResources(this.biShowLogFile, "biShowLogFile");
      this.biShowLogFile.Click += new System.EventHandler(this.biShowLog_Click);
      // 
      // biHelpFile
      // 
      this.biHelpFile.BeginGroup = true;
      this.biHelpFile.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.biHelpFile.ForeColor = System.Drawing.Color.Black;
      this.biHelpFile.Image = ((System.Drawing.Image)(resources.GetObject("biHelpFile.Image")));
      this.biHelpFile.Name = "biHelpFile";
      resources.ApplyResources(this.biHelpFile, "biHelpFile");
      this.biHelpFile.Click += new System.EventHandler(this.biHelpMenu_Click);
      // 
      // biContactUs
      // 
      this.biContactUs.BeginGroup = true;
      this.biContactUs.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.biContactUs.Command = this.cmdBrowse;
      resources.ApplyResources(this.biContactUs, "biContactUs");
      this.biContactUs.ForeColor = System.Drawing.Color.Black;
      this.biContactUs.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.ContactUs;
      this.biContactUs.Name = "biContactUs";
      // 
      // cmdBrowse
      // 
      this.cmdBrowse.Name = "cmdBrowse";
      this.cmdBrowse.Executed += new System.EventHandler(this.cmdBrowse_Executed);
      // 
      // biAboutQuantumX
      // 
      this.biAboutQuantumX.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.biAboutQuantumX.Command = this.cmdBrowse;
      resources.ApplyResources(this.biAboutQuantumX, "biAboutQuantumX");
      this.biAboutQuantumX.ForeColor = System.Drawing.Color.Black;
      this.biAboutQuantumX.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.WebInfoQX;
      this.biAboutQuantumX.Name = "biAboutQuantumX";
      // 
      // biAboutSomatXR
      // 
      this.biAboutSomatXR.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.biAboutSomatXR.Command = this.cmdBrowse;
      resources.ApplyResources(this.biAboutSomatXR, "biAboutSomatXR");
      this.biAboutSomatXR.ForeColor = System.Drawing.Color.Black;
      this.biAboutSomatXR.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.WebInfoSXR;
      this.biAboutSomatXR.Name = "biAboutSomatXR";
      // 
      // biDownloads
      // 
      this.biDownloads.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.biDownloads.Command = this.cmdBrowse;
      resources.ApplyResources(this.biDownloads, "biDownloads");
      this.biDownloads.ForeColor = System.Drawing.Color.Black;
      this.biDownloads.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.WebDownloadQX;
      this.biDownloads.Name = "biDownloads";
      // 
      // labelX10
      // 
      // 
      // 
      // 
      this.labelX10.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.labelX10.BackgroundStyle.BorderBottomColor = System.Drawing.Color.Gray;
      this.labelX10.BackgroundStyle.BorderBottomWidth = 1;
      this.labelX10.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.labelX10, "labelX10");
      this.labelX10.ForeColor = System.Drawing.Color.DimGray;
      this.labelX10.Name = "labelX10";
      this.labelX10.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      // 
      // panelEx4
      // 
      this.panelEx4.CanvasColor = System.Drawing.Color.Transparent;
      this.panelEx4.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.panelEx4.Controls.Add(this.itemPanel4);
      this.panelEx4.Controls.Add(this.labelX9);
      this.panelEx4.Controls.Add(this.pictureBox1);
      resources.ApplyResources(this.panelEx4, "panelEx4");
      this.panelEx4.Name = "panelEx4";
      this.panelEx4.Style.Alignment = System.Drawing.StringAlignment.Center;
      this.panelEx4.Style.BackColor1.Color = System.Drawing.Color.Transparent;
      this.panelEx4.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
      this.panelEx4.Style.BorderColor.Color = System.Drawing.Color.Silver;
      this.panelEx4.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left;
      this.panelEx4.Style.GradientAngle = 90;
      // 
      // itemPanel4
      // 
      resources.ApplyResources(this.itemPanel4, "itemPanel4");
      // 
      // 
      // 
      this.itemPanel4.BackgroundStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(175)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
      this.itemPanel4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.itemPanel4.ContainerControlProcessDialogKey = true;
      this.itemPanel4.Controls.Add(this.lstAddins);
      this.itemPanel4.Controls.Add(this.lblAddins);
      this.itemPanel4.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.lblVersion});
      this.itemPanel4.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
      this.itemPanel4.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
      this.itemPanel4.Name = "itemPanel4";
      this.itemPanel4.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      // 
      // lstAddins
      // 
      resources.ApplyResources(this.lstAddins, "lstAddins");
      // 
      // 
      // 
      this.lstAddins.Border.Class = "ListViewBorder";
      this.lstAddins.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.lstAddins.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
      this.lstAddins.FocusCuesEnabled = false;
      this.lstAddins.FullRowSelect = true;
      this.lstAddins.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.Nonclickable;
      this.lstAddins.HideSelection = false;
      this.lstAddins.MultiSelect = false;
      this.lstAddins.Name = "lstAddins";
      this.lstAddins.UseCompatibleStateImageBehavior = false;
      this.lstAddins.View = System.Windows.Forms.View.Details;
      //
      // columnHeader1
      // 
      resources.ApplyResources(this.columnHeader1, "columnHeader1");
      // 
      // columnHeader2
      // 
      resources.ApplyResources(this.columnHeader2, "columnHeader2");
      // 
      // columnHeader3
      // 
      resources.ApplyResources(this.columnHeader3, "columnHeader3");
      // 
      // lblAddins
      // 
      resources.ApplyResources(this.lblAddins, "lblAddins");
      this.lblAddins.BackColor = System.Drawing.Color.Transparent;
      this.lblAddins.Name = "lblAddins";
      // 
      // lblVersion
      // 
      this.lblVersion.Name = "lblVersion";
      resources.ApplyResources(this.lblVersion, "lblVersion");
      this.lblVersion.WordWrap = true;
      // 
      // labelX9
      // 
      // 
      // 
      // 
      this.labelX9.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.labelX9.BackgroundStyle.BorderBottomColor = System.Drawing.Color.Gray;
      this.labelX9.BackgroundStyle.BorderBottomWidth = 1;
      this.labelX9.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.labelX9, "labelX9");
      this.labelX9.ForeColor = System.Drawing.Color.DimGray;
      this.labelX9.Name = "labelX9";
      this.labelX9.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      // 
      // pictureBox1
      // 
      this.pictureBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(70)))), ((int)(((byte)(120)))));
      resources.ApplyResources(this.pictureBox1, "pictureBox1");
      this.pictureBox1.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.FCS_MXAssistant_359x138_v2;
      this.pictureBox1.Name = "pictureBox1";
      this.pictureBox1.TabStop = false;
      // 
      // stiHelp
      // 
      this.stiHelp.AttachedControl = this.stcpHelp;
      this.stiHelp.GlobalItem = false;
      this.stiHelp.KeyTips = "H";
      this.stiHelp.Name = "stiHelp";
      resources.ApplyResources(this.stiHelp, "stiHelp");
      // 
      // stcpRecent
      // 
      this.stcpRecent.BackgroundImage = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.BackgroundImage;
      this.stcpRecent.BackgroundImagePosition = DevComponents.DotNetBar.eStyleBackgroundImage.BottomRight;
      this.stcpRecent.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.stcpRecent.Controls.Add(this.pnlRecentPlaces);
      this.stcpRecent.Controls.Add(this.pnlRecentFiles);
      resources.ApplyResources(this.stcpRecent, "stcpRecent");
      this.stcpRecent.Name = "stcpRecent";
      this.stcpRecent.TabItem = this.stiRecent;
      this.stcpRecent.Resize += new System.EventHandler(this.stcpRecent_Resize);
      // 
      // pnlRecentPlaces
      // 
      this.pnlRecentPlaces.CanvasColor = System.Drawing.Color.Transparent;
      this.pnlRecentPlaces.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.pnlRecentPlaces.Controls.Add(this.recentPlacesItemPanel);
      this.pnlRecentPlaces.Controls.Add(this.labelX2);
      resources.ApplyResources(this.pnlRecentPlaces, "pnlRecentPlaces");
      this.pnlRecentPlaces.Name = "pnlRecentPlaces";
      this.pnlRecentPlaces.Style.Alignment = System.Drawing.StringAlignment.Center;
      this.pnlRecentPlaces.Style.BackColor1.Color = System.Drawing.Color.Transparent;
      this.pnlRecentPlaces.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
      this.pnlRecentPlaces.Style.BorderColor.Color = System.Drawing.Color.Silver;
      this.pnlRecentPlaces.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left;
      this.pnlRecentPlaces.Style.GradientAngle = 90;
      // 
      // recentPlacesItemPanel
      // 
      resources.ApplyResources(this.recentPlacesItemPanel, "recentPlacesItemPanel");
      // 
      // 
      // 
      this.recentPlacesItemPanel.BackgroundStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(175)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
      this.recentPlacesItemPanel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.recentPlacesItemPanel.ContainerControlProcessDialogKey = true;
      this.contextMenuBar1.SetContextMenuEx(this.recentPlacesItemPanel, this.bixPinnedEntryContext);
      this.recentPlacesItemPanel.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.lbliRecentPlacesSeparator});
      this.recentPlacesItemPanel.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
      this.recentPlacesItemPanel.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
      this.recentPlacesItemPanel.Name = "recentPlacesItemPanel";
      this.recentPlacesItemPanel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      // 
      // lbliRecentPlacesSeparator
      //
      this.lbliRecentPlacesSeparator.AccessibleRole = System.Windows.Forms.AccessibleRole.Separator;
      this.lbliRecentPlacesSeparator.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
      this.lbliRecentPlacesSeparator.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
      this.lbliRecentPlacesSeparator.CanCustomize = false;
      this.lbliRecentPlacesSeparator.DividerStyle = true;
      this.lbliRecentPlacesSeparator.Height = 1;
      this.lbliRecentPlacesSeparator.Name = "lbliRecentPlacesSeparator";
      this.lbliRecentPlacesSeparator.SingleLineColor = System.Drawing.Color.LightGray;
      this.lbliRecentPlacesSeparator.TextLineAlignment = System.Drawing.StringAlignment.Near;
      // 
      // labelX2
      // 
      // 
      // 
      // 
      this.labelX2.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.labelX2.BackgroundStyle.BorderBottomColor = System.Drawing.Color.Gray;
      this.labelX2.BackgroundStyle.BorderBottomWidth = 1;
      this.labelX2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.labelX2, "labelX2");
      this.labelX2.ForeColor = System.Drawing.Color.DimGray;
      this.labelX2.Name = "labelX2";
      this.labelX2.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      // 
      // pnlRecentFiles
      //
      this.pnlRecentFiles.CanvasColor = System.Drawing.Color.Transparent;
      this.pnlRecentFiles.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.pnlRecentFiles.Controls.Add(this.recentFilesItemPanel);
      this.pnlRecentFiles.Controls.Add(this.labelX1);
      resources.ApplyResources(this.pnlRecentFiles, "pnlRecentFiles");
      this.pnlRecentFiles.Name = "pnlRecentFiles";
      this.pnlRecentFiles.Style.Alignment = System.Drawing.StringAlignment.Center;
      this.pnlRecentFiles.Style.BackColor1.Color = System.Drawing.Color.Transparent;
      this.pnlRecentFiles.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
      this.pnlRecentFiles.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Right;
      this.pnlRecentFiles.Style.GradientAngle = 90;
      // 
      // recentFilesItemPanel
      // 
      resources.ApplyResources(this.recentFilesItemPanel, "recentFilesItemPanel");
      // 
      // 
      // 
      this.recentFilesItemPanel.BackgroundStyle.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(255)))), ((int)(((byte)(255)))));
      this.recentFilesItemPanel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.recentFilesItemPanel.ContainerControlProcessDialogKey = true;
      this.contextMenuBar1.SetContextMenuEx(this.recentFilesItemPanel, this.bixPinnedEntryContext);
      this.recentFilesItemPanel.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.lbliRecentFilesSeparator});
      this.recentFilesItemPanel.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
      this.recentFilesItemPanel.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
      this.recentFilesItemPanel.Name = "recentFilesItemPanel";
      this.recentFilesItemPanel.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      // 
      // lbliRecentFilesSeparator
      // 
      this.lbliRecentFilesSeparator.AccessibleRole = System.Windows.Forms.AccessibleRole.Separator;
      this.lbliRecentFilesSeparator.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
      this.lbliRecentFilesSeparator.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
      this.lbliRecentFilesSeparator.CanCustomize = false;
      this.lbliRecentFilesSeparator.DividerStyle = true;
      this.lbliRecentFilesSeparator.Height = 1;
      this.lbliRecentFilesSeparator.Name = "lbliRecentFilesSeparator";
      this.lbliRecentFilesSeparator.SingleLineColor = System.Drawing.Color.LightGray;
      this.lbliRecentFilesSeparator.TextLineAlignment = System.Drawing.StringAlignment.Near;
      // 
      // labelX1
      // 
      // 
      // 
      // 
      this.labelX1.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
      this.labelX1.BackgroundStyle.BorderBottomColor = System.Drawing.Color.Gray;
      this.labelX1.BackgroundStyle.BorderBottomWidth = 1;
      this.labelX1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      resources.ApplyResources(this.labelX1, "labelX1");
      this.labelX1.ForeColor = System.Drawing.Color.DimGray;
      this.labelX1.Name = "labelX1";
      this.labelX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      // 
      // stiRecent
      // 
      this.stiRecent.AttachedControl = this.stcpRecent;
      this.stiRecent.GlobalItem = false;
      this.stiRecent.KeyTips = "R";
      this.stiRecent.Name = "stiRecent";
      resources.ApplyResources(this.stiRecent, "stiRecent");
      // 
      // biScan
      // 
      this.biScan.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.biScan.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
      this.biScan.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.ConnectQuery1;
      this.biScan.KeyTips = "F";
      this.biScan.Name = "biScan";
      this.biScan.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.F4);
      this.superTooltip1.SetSuperTooltip(this.biScan, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("biScan.SuperTooltip"), resources.GetString("biScan.SuperTooltip1"), resources.GetString("biScan.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("biScan.SuperTooltip3"))), global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Question2, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biScan.SuperTooltip4"))), ((bool)(resources.GetObject("biScan.SuperTooltip5"))), ((bool)(resources.GetObject("biScan.SuperTooltip6"))), ((System.Drawing.Size)(resources.GetObject("biScan.SuperTooltip7")))));
      resources.ApplyResources(this.biScan, "biScan");
      this.biScan.Click += new System.EventHandler(this.biScan_Click);
      // 
      // biReConnect
      // 
      this.biReConnect.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.biReConnect.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
      this.biReConnect.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Connect;
      this.biReConnect.KeyTips = "C";
      this.biReConnect.Name = "biReConnect";
      this.biReConnect.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlF4);
      this.superTooltip1.SetSuperTooltip(this.biReConnect, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("biReConnect.SuperTooltip"), resources.GetString("biReConnect.SuperTooltip1"), resources.GetString("biReConnect.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("biReConnect.SuperTooltip3"))), global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Question2, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biReConnect.SuperTooltip4"))), ((bool)(resources.GetObject("biReConnect.SuperTooltip5"))), ((bool)(resources.GetObject("biReConnect.SuperTooltip6"))), ((System.Drawing.Size)(resources.GetObject("biReConnect.SuperTooltip7")))));      
      resources.ApplyResources(this.biReConnect, "biReConnect");
      this.biReConnect.Click += new System.EventHandler(this.biReConnect_Click);
      // 
      // biDisconnect
      // 
      this.biDisconnect.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.biDisconnect.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
      this.biDisconnect.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Disconnect;
      this.biDisconnect.KeyTips = "D";
      this.biDisconnect.Name = "biDisconnect";
      this.biDisconnect.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.ShiftF4);
      this.superTooltip1.SetSuperTooltip(this.biDisconnect, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("biDisconnect.SuperTooltip"), resources.GetString("biDisconnect.SuperTooltip1"), resources.GetString("biDisconnect.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("biDisconnect.SuperTooltip3"))), global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Question2, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biDisconnect.SuperTooltip4"))), ((bool)(resources.GetObject("biDisconnect.SuperTooltip5"))), ((bool)(resources.GetObject("biDisconnect.SuperTooltip6"))), ((System.Drawing.Size)(resources.GetObject("biDisconnect.SuperTooltip7")))));
      resources.ApplyResources(this.biDisconnect, "biDisconnect");
      this.biDisconnect.Click += new System.EventHandler(this.biDisconnect_Click);
      // 
      // biPreferencesMenu
      // 
      this.biPreferencesMenu.AutoCollapseOnClick = false;
      this.biPreferencesMenu.AutoExpandOnClick = true;
      this.biPreferencesMenu.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.biPreferencesMenu.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
      this.biPreferencesMenu.Image = ((System.Drawing.Image)(resources.GetObject("biPreferencesMenu.Image")));
      this.biPreferencesMenu.ImagePaddingHorizontal = 18;
      this.biPreferencesMenu.ImagePaddingVertical = 10;
      this.biPreferencesMenu.KeyTips = "P";
      this.biPreferencesMenu.Name = "biPreferencesMenu";
      this.biPreferencesMenu.PopupSide = DevComponents.DotNetBar.ePopupSide.Right;
      this.biPreferencesMenu.Stretch = true;
      this.biPreferencesMenu.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biCommon,
            this.biLanguage,
            this.biColorScheme,
            this.biResetPrefs,
            this.biResetDockingPrefs});
      this.biPreferencesMenu.SubItemsExpandWidth = 24;
      resources.ApplyResources(this.biPreferencesMenu, "biPreferencesMenu");
      this.biCommon.KeyTips = "C";
      this.biCommon.Name = "biCommon";
      resources.ApplyResources(this.biCommon, "biCommon");
      this.biCommon.Click += new System.EventHandler(this.biCommon_Click);
      // 
      // biLanguage
      // 
      this.biLanguage.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.World;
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
      this.biEnglish.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.USA;
      this.biEnglish.KeyTips = "E";
      this.biEnglish.Name = "biEnglish";
      this.biEnglish.OptionGroup = "Language";
      resources.ApplyResources(this.biEnglish, "biEnglish");
      this.biEnglish.Click += new System.EventHandler(this.biLanguage_Click);
      // 
      // biColorScheme
      // 
      this.biColorScheme.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.ColorScheme;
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
      this.biBlue.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.blue;
      this.biBlue.KeyTips = "U";
      this.biBlue.Name = "biBlue";
      this.biBlue.OptionGroup = "ColorScheme";
      resources.ApplyResources(this.biBlue, "biBlue");
      this.biBlue.Click += new System.EventHandler(this.biColorScheme_Click);
      // 
      // biBlack
      // 
      this.biBlack.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.black;
      this.biBlack.KeyTips = "B";
      this.biBlack.Name = "biBlack";
      this.biBlack.OptionGroup = "ColorScheme";
      resources.ApplyResources(this.biBlack, "biBlack");
      this.biBlack.Click += new System.EventHandler(this.biColorScheme_Click);
      // 
      // biSilver
      // 
      this.biSilver.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.silver;
      this.biSilver.KeyTips = "S";
      this.biSilver.Name = "biSilver";
      this.biSilver.OptionGroup = "ColorScheme";
      resources.ApplyResources(this.biSilver, "biSilver");
      this.biSilver.Click += new System.EventHandler(this.biColorScheme_Click);
      // 
      // biResetPrefs
      // 
      this.biResetPrefs.BeginGroup = true;
      this.biResetPrefs.Name = "biResetPrefs";
      this.superTooltip1.SetSuperTooltip(this.biResetPrefs, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("biResetPrefs.SuperTooltip"), resources.GetString("biResetPrefs.SuperTooltip1"), resources.GetString("biResetPrefs.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("biResetPrefs.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("biResetPrefs.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biResetPrefs.SuperTooltip5"))), ((bool)(resources.GetObject("biResetPrefs.SuperTooltip6"))), ((bool)(resources.GetObject("biResetPrefs.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("biResetPrefs.SuperTooltip8")))));
      resources.ApplyResources(this.biResetPrefs, "biResetPrefs");
      this.biResetPrefs.Click += new System.EventHandler(this.biResetPrefs_Click);
      // 
      // biResetDockingPrefs
      // 
      this.biResetDockingPrefs.Name = "biResetDockingPrefs";
      this.superTooltip1.SetSuperTooltip(this.biResetDockingPrefs, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("biResetDockingPrefs.SuperTooltip"), resources.GetString("biResetDockingPrefs.SuperTooltip1"), resources.GetString("biResetDockingPrefs.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("biResetDockingPrefs.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("biResetDockingPrefs.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biResetDockingPrefs.SuperTooltip5"))), ((bool)(resources.GetObject("biResetDockingPrefs.SuperTooltip6"))), ((bool)(resources.GetObject("biResetDockingPrefs.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("biResetDockingPrefs.SuperTooltip8")))));
      resources.ApplyResources(this.biResetDockingPrefs, "biResetDockingPrefs");
      this.biResetDockingPrefs.Click += new System.EventHandler(this.biResetPrefs_Click);
      // 
      // biExit
      // 
      this.biExit.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.biExit.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
      this.biExit.Image = ((System.Drawing.Image)(resources.GetObject("biExit.Image")));
      this.biExit.ImagePaddingHorizontal = 18;
      this.biExit.ImagePaddingVertical = 10;
      this.biExit.KeyTips = "X";
      this.biExit.Name = "biExit";
      this.biExit.Stretch = true;
      resources.ApplyResources(this.biExit, "biExit");
      this.biExit.Click += new System.EventHandler(this.biExit_Click);
      // 
      // TabChannels
      // 
      this.TabChannels.Checked = true;
      this.TabChannels.Name = "TabChannels";
      this.TabChannels.Panel = this.rpnlChannels;
      resources.ApplyResources(this.TabChannels, "TabChannels");
      this.TabChannels.CheckedChanged += new System.EventHandler(this.tabItem_CheckedChanged);
      this.TabChannels.Click += new System.EventHandler(this.tabItem_Click);
      // 
      // TabSignals
      // 
      this.TabSignals.Name = "TabSignals";
      this.TabSignals.Panel = this.rpnlSignals;
      resources.ApplyResources(this.TabSignals, "TabSignals");
      this.TabSignals.CheckedChanged += new System.EventHandler(this.tabItem_CheckedChanged);
      this.TabSignals.Click += new System.EventHandler(this.tabItem_Click);
      // 
      // biShrinkRibbon
      // 
      this.biShrinkRibbon.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.RibbonShrink;
      this.biShrinkRibbon.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
      this.biShrinkRibbon.Name = "biShrinkRibbon";
      this.superTooltip1.SetSuperTooltip(this.biShrinkRibbon, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("biShrinkRibbon.SuperTooltip"), resources.GetString("biShrinkRibbon.SuperTooltip1"), resources.GetString("biShrinkRibbon.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("biShrinkRibbon.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("biShrinkRibbon.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biShrinkRibbon.SuperTooltip5"))), ((bool)(resources.GetObject("biShrinkRibbon.SuperTooltip6"))), ((bool)(resources.GetObject("biShrinkRibbon.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("biShrinkRibbon.SuperTooltip8")))));
      this.biShrinkRibbon.Click += new System.EventHandler(this.biShrinkExpandRibbon_Click);
      // 
      // biExpandRibbon
      // 
      this.biExpandRibbon.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.RibbonExpand;
      this.biExpandRibbon.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
      this.biExpandRibbon.Name = "biExpandRibbon";
      this.superTooltip1.SetSuperTooltip(this.biExpandRibbon, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("biExpandRibbon.SuperTooltip"), resources.GetString("biExpandRibbon.SuperTooltip1"), resources.GetString("biExpandRibbon.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("biExpandRibbon.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("biExpandRibbon.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biExpandRibbon.SuperTooltip5"))), ((bool)(resources.GetObject("biExpandRibbon.SuperTooltip6"))), ((bool)(resources.GetObject("biExpandRibbon.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("biExpandRibbon.SuperTooltip8")))));
      this.biExpandRibbon.Click += new System.EventHandler(this.biShrinkExpandRibbon_Click);
      // 
      // biShowLog
      // 
      this.biShowLog.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
      this.biShowLog.Name = "biShowLog";
      resources.ApplyResources(this.biShowLog, "biShowLog");
      this.biShowLog.Click += new System.EventHandler(this.biShowLog_Click);
      // 
      // biScanMenu
      // 
      this.biScanMenu.Image = ((System.Drawing.Image)(resources.GetObject("biScanMenu.Image")));
      this.biScanMenu.KeyTips = "QA";
      this.biScanMenu.Name = "biScanMenu";
      this.superTooltip1.SetSuperTooltip(this.biScanMenu, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("biScanMenu.SuperTooltip"), resources.GetString("biScanMenu.SuperTooltip1"), resources.GetString("biScanMenu.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("biScanMenu.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("biScanMenu.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biScanMenu.SuperTooltip5")))));
      resources.ApplyResources(this.biScanMenu, "biScanMenu");
      this.biScanMenu.Click += new System.EventHandler(this.biScan_Click);
      // 
      // biqSave
      // 
      this.biqSave.AutoExpandOnClick = true;
      this.biqSave.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Save;
      this.biqSave.KeyTips = "QS";
      this.biqSave.Name = "biqSave";
      this.biqSave.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biqSaveDevice,
            this.biqSaveDiagram,
            this.biqSaveScopeData,
            this.biqSaveCanDatabase});
      resources.ApplyResources(this.biqSave, "biqSave");
      // 
      // biqSaveDevice
      // 
      this.biqSaveDevice.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.biqSaveDevice.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Save;
      this.biqSaveDevice.KeyTips = "QD";
      this.biqSaveDevice.Name = "biqSaveDevice";
      this.biqSaveDevice.SubItemsExpandWidth = 24;
      this.superTooltip1.SetSuperTooltip(this.biqSaveDevice, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("biqSaveDevice.SuperTooltip"), resources.GetString("biqSaveDevice.SuperTooltip1"), resources.GetString("biqSaveDevice.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("biqSaveDevice.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("biqSaveDevice.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biqSaveDevice.SuperTooltip5"))), ((bool)(resources.GetObject("biqSaveDevice.SuperTooltip6"))), ((bool)(resources.GetObject("biqSaveDevice.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("biqSaveDevice.SuperTooltip8")))));
      resources.ApplyResources(this.biqSaveDevice, "biqSaveDevice");
      this.biqSaveDevice.Click += new System.EventHandler(this.biSaveDevice_Click);
      // 
      // biqSaveDiagram
      // 
      this.biqSaveDiagram.BeginGroup = true;
      this.biqSaveDiagram.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.biqSaveDiagram.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.SaveDiagram;
      this.biqSaveDiagram.KeyTips = "QG";
      this.biqSaveDiagram.Name = "biqSaveDiagram";
      this.biqSaveDiagram.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlI);
      this.biqSaveDiagram.SubItemsExpandWidth = 24;
      this.superTooltip1.SetSuperTooltip(this.biqSaveDiagram, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("biqSaveDiagram.SuperTooltip"), resources.GetString("biqSaveDiagram.SuperTooltip1"), resources.GetString("biqSaveDiagram.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("biqSaveDiagram.SuperTooltip3"))), global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Question2, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biqSaveDiagram.SuperTooltip4"))), ((bool)(resources.GetObject("biqSaveDiagram.SuperTooltip5"))), ((bool)(resources.GetObject("biqSaveDiagram.SuperTooltip6"))), ((System.Drawing.Size)(resources.GetObject("biqSaveDiagram.SuperTooltip7")))));
      resources.ApplyResources(this.biqSaveDiagram, "biqSaveDiagram");
      this.biqSaveDiagram.Click += new System.EventHandler(this.biSaveDiagram_Click);
      // 
      // biqSaveScopeData
      // 
      this.biqSaveScopeData.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.biqSaveScopeData.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.SaveScopeData;
      this.biqSaveScopeData.KeyTips = "QO";
      this.biqSaveScopeData.Name = "biqSaveScopeData";
      this.biqSaveScopeData.SubItemsExpandWidth = 24;
      this.superTooltip1.SetSuperTooltip(this.biqSaveScopeData, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("biqSaveScopeData.SuperTooltip"), resources.GetString("biqSaveScopeData.SuperTooltip1"), resources.GetString("biqSaveScopeData.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("biqSaveScopeData.SuperTooltip3"))), global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Question2, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biqSaveScopeData.SuperTooltip4"))), ((bool)(resources.GetObject("biqSaveScopeData.SuperTooltip5"))), ((bool)(resources.GetObject("biqSaveScopeData.SuperTooltip6"))), ((System.Drawing.Size)(resources.GetObject("biqSaveScopeData.SuperTooltip7")))));
      resources.ApplyResources(this.biqSaveScopeData, "biqSaveScopeData");
      this.biqSaveScopeData.Click += new System.EventHandler(this.biSaveScopeData_Click);
      // 
      // biqSaveCanDatabase
      // 
      this.biqSaveCanDatabase.BeginGroup = true;
      this.biqSaveCanDatabase.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
      this.biqSaveCanDatabase.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.SaveCAN;
      this.biqSaveCanDatabase.KeyTips = "QC";
      this.biqSaveCanDatabase.Name = "biqSaveCanDatabase";
      this.biqSaveCanDatabase.SubItemsExpandWidth = 24;
      this.superTooltip1.SetSuperTooltip(this.biqSaveCanDatabase, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("biqSaveCanDatabase.SuperTooltip"), resources.GetString("biqSaveCanDatabase.SuperTooltip1"), resources.GetString("biqSaveCanDatabase.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("biqSaveCanDatabase.SuperTooltip3"))), global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Question2, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biqSaveCanDatabase.SuperTooltip4"))), ((bool)(resources.GetObject("biqSaveCanDatabase.SuperTooltip5"))), ((bool)(resources.GetObject("biqSaveCanDatabase.SuperTooltip6"))), ((System.Drawing.Size)(resources.GetObject("biqSaveCanDatabase.SuperTooltip7")))));
      resources.ApplyResources(this.biqSaveCanDatabase, "biqSaveCanDatabase");
      this.biqSaveCanDatabase.Click += new System.EventHandler(this.biSaveCanDatabase_Click);
      // 
      // biAboutMenu
      //
      this.biAboutMenu.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Info2;
      this.biAboutMenu.KeyTips = "Q?";
      this.biAboutMenu.Name = "biAboutMenu";
      this.superTooltip1.SetSuperTooltip(this.biAboutMenu, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("biAboutMenu.SuperTooltip"), resources.GetString("biAboutMenu.SuperTooltip1"), resources.GetString("biAboutMenu.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("biAboutMenu.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("biAboutMenu.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biAboutMenu.SuperTooltip5"))), ((bool)(resources.GetObject("biAboutMenu.SuperTooltip6"))), ((bool)(resources.GetObject("biAboutMenu.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("biAboutMenu.SuperTooltip8")))));
      resources.ApplyResources(this.biAboutMenu, "biAboutMenu");
      this.biAboutMenu.Click += new System.EventHandler(this.biAbout_Click);
      // 
      // biHelpMenu
      // 
      this.biHelpMenu.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Question2;
      this.biHelpMenu.Name = "biHelpMenu";
      this.superTooltip1.SetSuperTooltip(this.biHelpMenu, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("biHelpMenu.SuperTooltip"), resources.GetString("biHelpMenu.SuperTooltip1"), resources.GetString("biHelpMenu.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("biHelpMenu.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("biHelpMenu.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biHelpMenu.SuperTooltip5"))), ((bool)(resources.GetObject("biHelpMenu.SuperTooltip6"))), ((bool)(resources.GetObject("biHelpMenu.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("biHelpMenu.SuperTooltip8")))));
      resources.ApplyResources(this.biHelpMenu, "biHelpMenu");
      this.biHelpMenu.Click += new System.EventHandler(this.biHelpMenu_Click);
      // 
      // superTooltip1
      // 
      this.superTooltip1.DelayTooltipHideDuration = 1000;
      this.superTooltip1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
      this.superTooltip1.BeforeTooltipDisplay += new DevComponents.DotNetBar.SuperTooltipEventHandler(this.superTooltip1_BeforeTooltipDisplay);
      this.superTooltip1.MarkupLinkClick += new DevComponents.DotNetBar.MarkupLinkClickEventHandler(this.superTooltip1_MarkupLinkClick);
      // 
      // bixModuleBlinkLeds
      // 
      this.bixModuleBlinkLeds.BeginGroup = true;
      this.bixModuleBlinkLeds.ImageIndex = 27;
      this.bixModuleBlinkLeds.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
      this.bixModuleBlinkLeds.Name = "bixModuleBlinkLeds";
      this.superTooltip1.SetSuperTooltip(this.bixModuleBlinkLeds, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("bixModuleBlinkLeds.SuperTooltip"), resources.GetString("bixModuleBlinkLeds.SuperTooltip1"), resources.GetString("bixModuleBlinkLeds.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("bixModuleBlinkLeds.SuperTooltip3"))), global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Question2, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("bixModuleBlinkLeds.SuperTooltip4")))));
      resources.ApplyResources(this.bixModuleBlinkLeds, "bixModuleBlinkLeds");
      this.bixModuleBlinkLeds.Click += new System.EventHandler(this.bixModuleBlinkLeds_Click);
      // 
      // bixLoad
      // 
      this.bixLoad.BeginGroup = true;
      this.bixLoad.ImageIndex = 1;
      this.bixLoad.Name = "bixLoad";
      this.superTooltip1.SetSuperTooltip(this.bixLoad, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("bixLoad.SuperTooltip"), resources.GetString("bixLoad.SuperTooltip1"), resources.GetString("bixLoad.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("bixLoad.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("bixLoad.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("bixLoad.SuperTooltip5"))), ((bool)(resources.GetObject("bixLoad.SuperTooltip6"))), ((bool)(resources.GetObject("bixLoad.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("bixLoad.SuperTooltip8")))));
      resources.ApplyResources(this.bixLoad, "bixLoad");
      this.bixLoad.Click += new System.EventHandler(this.biLoadDevice_Click);
      // 
      // bixSave
      //
      this.bixSave.ImageIndex = 0;
      this.bixSave.Name = "bixSave";
      this.superTooltip1.SetSuperTooltip(this.bixSave, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("bixSave.SuperTooltip"), resources.GetString("bixSave.SuperTooltip1"), resources.GetString("bixSave.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("bixSave.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("bixSave.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("bixSave.SuperTooltip5"))), ((bool)(resources.GetObject("bixSave.SuperTooltip6"))), ((bool)(resources.GetObject("bixSave.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("bixSave.SuperTooltip8")))));
      resources.ApplyResources(this.bixSave, "bixSave");
      this.bixSave.Click += new System.EventHandler(this.biSaveDevice_Click);
      // 
      // bixFactorySettings
      // 
      this.bixFactorySettings.BeginGroup = true;
      this.bixFactorySettings.Name = "bixFactorySettings";
      this.superTooltip1.SetSuperTooltip(this.bixFactorySettings, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("bixFactorySettings.SuperTooltip"), resources.GetString("bixFactorySettings.SuperTooltip1"), resources.GetString("bixFactorySettings.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("bixFactorySettings.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("bixFactorySettings.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("bixFactorySettings.SuperTooltip5"))), ((bool)(resources.GetObject("bixFactorySettings.SuperTooltip6"))), ((bool)(resources.GetObject("bixFactorySettings.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("bixFactorySettings.SuperTooltip8")))));
      resources.ApplyResources(this.bixFactorySettings, "bixFactorySettings");
      this.bixFactorySettings.Click += new System.EventHandler(this.bixFactorySettings_Click);
      // 
      // bixShowSystemOverview
      //
      this.bixShowSystemOverview.BeginGroup = true;
      this.bixShowSystemOverview.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.SearchComputerl;
      this.bixShowSystemOverview.Name = "bixShowSystemOverview";
      this.superTooltip1.SetSuperTooltip(this.bixShowSystemOverview, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("bixShowSystemOverview.SuperTooltip"), resources.GetString("bixShowSystemOverview.SuperTooltip1"), resources.GetString("bixShowSystemOverview.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("bixShowSystemOverview.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("bixShowSystemOverview.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("bixShowSystemOverview.SuperTooltip5"))), ((bool)(resources.GetObject("bixShowSystemOverview.SuperTooltip6"))), ((bool)(resources.GetObject("bixShowSystemOverview.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("bixShowSystemOverview.SuperTooltip8")))));
      resources.ApplyResources(this.bixShowSystemOverview, "bixShowSystemOverview");
      this.bixShowSystemOverview.Click += new System.EventHandler(this.bixShowSystemOverview_Click);
      // 
      // bixTimeSource
      // 
      this.bixTimeSource.BeginGroup = true;
      this.bixTimeSource.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.ClockEdit;
      this.bixTimeSource.Name = "bixTimeSource";
      this.superTooltip1.SetSuperTooltip(this.bixTimeSource, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("bixTimeSource.SuperTooltip"), resources.GetString("bixTimeSource.SuperTooltip1"), resources.GetString("bixTimeSource.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("bixTimeSource.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("bixTimeSource.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("bixTimeSource.SuperTooltip5"))), ((bool)(resources.GetObject("bixTimeSource.SuperTooltip6"))), ((bool)(resources.GetObject("bixTimeSource.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("bixTimeSource.SuperTooltip8")))));
      resources.ApplyResources(this.bixTimeSource, "bixTimeSource");
      this.bixTimeSource.Click += new System.EventHandler(this.bixTimeSource_Click);
      // 
      // cboixSystemModuleTypeSelection
      // 
      this.cboixSystemModuleTypeSelection.DropDownHeight = 106;
      this.cboixSystemModuleTypeSelection.ItemHeight = 14;
      this.cboixSystemModuleTypeSelection.Name = "cboixSystemModuleTypeSelection";
      this.cboixSystemModuleTypeSelection.PreventEnterBeep = true;
      this.superTooltip1.SetSuperTooltip(this.cboixSystemModuleTypeSelection, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("cboixSystemModuleTypeSelection.SuperTooltip"), resources.GetString("cboixSystemModuleTypeSelection.SuperTooltip1"), resources.GetString("cboixSystemModuleTypeSelection.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("cboixSystemModuleTypeSelection.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("cboixSystemModuleTypeSelection.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("cboixSystemModuleTypeSelection.SuperTooltip5"))), ((bool)(resources.GetObject("cboixSystemModuleTypeSelection.SuperTooltip6"))), ((bool)(resources.GetObject("cboixSystemModuleTypeSelection.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("cboixSystemModuleTypeSelection.SuperTooltip8")))));
      this.cboixSystemModuleTypeSelection.SelectedIndexChanged += new System.EventHandler(this.cboixSystemModuleTypeSelection_SelectedIndexChanged);
      // 
      // bixReloadModuleSettings
      // 
      this.bixReloadModuleSettings.ImageIndex = 5;
      this.bixReloadModuleSettings.Name = "bixReloadModuleSettings";
      this.superTooltip1.SetSuperTooltip(this.bixReloadModuleSettings, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("bixReloadModuleSettings.SuperTooltip"), resources.GetString("bixReloadModuleSettings.SuperTooltip1"), resources.GetString("bixReloadModuleSettings.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("bixReloadModuleSettings.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("bixReloadModuleSettings.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("bixReloadModuleSettings.SuperTooltip5"))), ((bool)(resources.GetObject("bixReloadModuleSettings.SuperTooltip6"))), ((bool)(resources.GetObject("bixReloadModuleSettings.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("bixReloadModuleSettings.SuperTooltip8")))));
      resources.ApplyResources(this.bixReloadModuleSettings, "bixReloadModuleSettings");
      this.bixReloadModuleSettings.Click += new System.EventHandler(this.bixReloadModuleSettings_Click);
      // 
      // bixUpdateFirmware
      // 
      this.bixUpdateFirmware.Image = ((System.Drawing.Image)(resources.GetObject("bixUpdateFirmware.Image")));
      this.bixUpdateFirmware.Name = "bixUpdateFirmware";
      this.superTooltip1.SetSuperTooltip(this.bixUpdateFirmware, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("bixUpdateFirmware.SuperTooltip"), resources.GetString("bixUpdateFirmware.SuperTooltip1"), resources.GetString("bixUpdateFirmware.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("bixUpdateFirmware.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("bixUpdateFirmware.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("bixUpdateFirmware.SuperTooltip5"))), ((bool)(resources.GetObject("bixUpdateFirmware.SuperTooltip6"))), ((bool)(resources.GetObject("bixUpdateFirmware.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("bixUpdateFirmware.SuperTooltip8")))));
      resources.ApplyResources(this.bixUpdateFirmware, "bixUpdateFirmware");
      this.bixUpdateFirmware.Click += new System.EventHandler(this.biUpdateFirmware_Click);
      // 
      // bixNtpQuality
      // 
      this.bixNtpQuality.Name = "bixNtpQuality";
      this.superTooltip1.SetSuperTooltip(this.bixNtpQuality, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("bixNtpQuality.SuperTooltip"), resources.GetString("bixNtpQuality.SuperTooltip1"), resources.GetString("bixNtpQuality.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("bixNtpQuality.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("bixNtpQuality.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("bixNtpQuality.SuperTooltip5"))), ((bool)(resources.GetObject("bixNtpQuality.SuperTooltip6"))), ((bool)(resources.GetObject("bixNtpQuality.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("bixNtpQuality.SuperTooltip8")))));
      resources.ApplyResources(this.bixNtpQuality, "bixNtpQuality");
      this.bixNtpQuality.Click += new System.EventHandler(this.bixNtpQuality_Click);
      // 
      // bixPtpQuality
      // 
      this.bixPtpQuality.Name = "bixPtpQuality";
      this.superTooltip1.SetSuperTooltip(this.bixPtpQuality, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("bixPtpQuality.SuperTooltip"), resources.GetString("bixPtpQuality.SuperTooltip1"), resources.GetString("bixPtpQuality.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("bixPtpQuality.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("bixPtpQuality.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("bixPtpQuality.SuperTooltip5"))), ((bool)(resources.GetObject("bixPtpQuality.SuperTooltip6"))), ((bool)(resources.GetObject("bixPtpQuality.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("bixPtpQuality.SuperTooltip8")))));
      resources.ApplyResources(this.bixPtpQuality, "bixPtpQuality");
      this.bixPtpQuality.Click += new System.EventHandler(this.bixPtpQuality_Click);
      // 
      // biSysLogActivate
      // 
      this.biSysLogActivate.Name = "biSysLogActivate";
      this.superTooltip1.SetSuperTooltip(this.biSysLogActivate, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("biSysLogActivate.SuperTooltip"), resources.GetString("biSysLogActivate.SuperTooltip1"), resources.GetString("biSysLogActivate.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("biSysLogActivate.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("biSysLogActivate.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biSysLogActivate.SuperTooltip5"))), ((bool)(resources.GetObject("biSysLogActivate.SuperTooltip6"))), ((bool)(resources.GetObject("biSysLogActivate.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("biSysLogActivate.SuperTooltip8")))));
      resources.ApplyResources(this.biSysLogActivate, "biSysLogActivate");
      this.biSysLogActivate.Click += new System.EventHandler(this.biSysLogActivate_Click);
      // 
      // tbiSysLogServerIP
      // 
      resources.ApplyResources(this.tbiSysLogServerIP, "tbiSysLogServerIP");
      this.tbiSysLogServerIP.Name = "tbiSysLogServerIP";
      this.superTooltip1.SetSuperTooltip(this.tbiSysLogServerIP, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("tbiSysLogServerIP.SuperTooltip"), resources.GetString("tbiSysLogServerIP.SuperTooltip1"), resources.GetString("tbiSysLogServerIP.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("tbiSysLogServerIP.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("tbiSysLogServerIP.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("tbiSysLogServerIP.SuperTooltip5"))), ((bool)(resources.GetObject("tbiSysLogServerIP.SuperTooltip6"))), ((bool)(resources.GetObject("tbiSysLogServerIP.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("tbiSysLogServerIP.SuperTooltip8")))));
      this.tbiSysLogServerIP.TextBoxWidth = 100;
      this.tbiSysLogServerIP.WatermarkColor = System.Drawing.SystemColors.GrayText;
      this.tbiSysLogServerIP.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbiSysLogServerIP_KeyDown);
      // 
      // biSysLogDeactivate
      // 
      this.biSysLogDeactivate.Name = "biSysLogDeactivate";
      this.superTooltip1.SetSuperTooltip(this.biSysLogDeactivate, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("biSysLogDeactivate.SuperTooltip"), resources.GetString("biSysLogDeactivate.SuperTooltip1"), resources.GetString("biSysLogDeactivate.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("biSysLogDeactivate.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("biSysLogDeactivate.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biSysLogDeactivate.SuperTooltip5"))), ((bool)(resources.GetObject("biSysLogDeactivate.SuperTooltip6"))), ((bool)(resources.GetObject("biSysLogDeactivate.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("biSysLogDeactivate.SuperTooltip8")))));
      resources.ApplyResources(this.biSysLogDeactivate, "biSysLogDeactivate");
      this.biSysLogDeactivate.Click += new System.EventHandler(this.biSysLogDeactivate_Click);
      // 
      // bixGatewayFunctionalityEnabled
      // 
      this.bixGatewayFunctionalityEnabled.DisabledImage = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.TreeViewDisabled;
      this.bixGatewayFunctionalityEnabled.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.TreeView;
      this.bixGatewayFunctionalityEnabled.Name = "bixGatewayFunctionalityEnabled";
      this.superTooltip1.SetSuperTooltip(this.bixGatewayFunctionalityEnabled, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("bixGatewayFunctionalityEnabled.SuperTooltip"), resources.GetString("bixGatewayFunctionalityEnabled.SuperTooltip1"), resources.GetString("bixGatewayFunctionalityEnabled.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("bixGatewayFunctionalityEnabled.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("bixGatewayFunctionalityEnabled.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("bixGatewayFunctionalityEnabled.SuperTooltip5"))), ((bool)(resources.GetObject("bixGatewayFunctionalityEnabled.SuperTooltip6"))), ((bool)(resources.GetObject("bixGatewayFunctionalityEnabled.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("bixGatewayFunctionalityEnabled.SuperTooltip8")))));
      resources.ApplyResources(this.bixGatewayFunctionalityEnabled, "bixGatewayFunctionalityEnabled");
      this.bixGatewayFunctionalityEnabled.Click += new System.EventHandler(this.bixGatewayFunctionalityEnabling_Click);
      // 
      // contextMenuBar1
      // 
      resources.ApplyResources(this.contextMenuBar1, "contextMenuBar1");
      this.contextMenuBar1.Images = this.imglMenu16;
      this.contextMenuBar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.bixSystemContext,
            this.bixSensorDBContext,
            this.bixPinnedEntryContext});
      this.contextMenuBar1.Name = "contextMenuBar1";
      this.contextMenuBar1.Stretch = true;
      this.contextMenuBar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
      this.contextMenuBar1.TabStop = false;
      // 
      // bixSystemContext
      // 
      this.bixSystemContext.AutoExpandOnClick = true;
      this.bixSystemContext.Name = "bixSystemContext";
      this.bixSystemContext.NotificationMarkColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(2)))));
      this.bixSystemContext.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.lixSystemModuleName,
            this.bixReloadModuleSettings,
            this.bixLoad,
            this.bixSave,
            this.bixModuleBlinkLeds,
            this.bixRename,
            this.bixIpAddress, 
            this.bixGatewayFunctionalityEnabled,
            this.bixTimeSource, 
            this.bixNtpQuality, 
            this.bixPtpQuality, 
            this.bixSetSystemTime, 
            this.bixSampleRateDomain,
            this.bixSampleRateSpeedMode,
            this.bixExtendedSampleRate, 
            this.bixRedirectPhysicalInputs, 
            this.bixSetOverloadDetectionMode, 
            this.bixFieldbusMode,
            this.bixFactorySettings, 
            this.bixUpdateFirmware, 
            this.bixSystemInfo, 
            this.bixModuleErrorStatus, 
            this.biSysLogSettings,
            this.bixShowSystemOverview,
            this.bixShowCertificate, 
            this.labelItem1, 
            this.cboixSystemModuleTypeSelection});
      resources.ApplyResources(this.bixSystemContext, "bixSystemContext");
      this.bixSystemContext.PopupOpen += new DevComponents.DotNetBar.DotNetBarManager.PopupOpenEventHandler(this.bixSystemContext_PopupOpen);
      this.bixSystemContext.PopupClose += new System.EventHandler(this.bixSystemContext_PopupClose);
      // 
      // lixSystemModuleName
      // 
      this.lixSystemModuleName.BackColor = System.Drawing.Color.FromArgb(221, 231, 238);
      this.lixSystemModuleName.BeginGroup = true;
      this.lixSystemModuleName.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
      this.lixSystemModuleName.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
      this.lixSystemModuleName.DividerStyle = true;
      this.lixSystemModuleName.ForeColor = System.Drawing.Color.FromArgb(0, 21, 110);
      this.lixSystemModuleName.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.LED_green_14x14;
      this.lixSystemModuleName.ImagePosition = DevComponents.DotNetBar.eImagePosition.Right;
      this.lixSystemModuleName.Name = "lixSystemModuleName";
      this.lixSystemModuleName.PaddingBottom = 5;
      this.lixSystemModuleName.PaddingLeft = 25;
      this.lixSystemModuleName.PaddingRight = 10;
      this.lixSystemModuleName.PaddingTop = 5;
      this.lixSystemModuleName.SingleLineColor = System.Drawing.Color.FromArgb(197, 197, 197);
      resources.ApplyResources(this.lixSystemModuleName, "lixSystemModuleName");
      this.lixSystemModuleName.TextAlignment = System.Drawing.StringAlignment.Center;
      // 
      // bixRename
      // 
      this.bixRename.BeginGroup = true;
      this.bixRename.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.A;
      this.bixRename.Name = "bixRename";
      resources.ApplyResources(this.bixRename, "bixRename");
      this.bixRename.Click += new System.EventHandler(this.bixRename_Click);
      // 
      // bixIpAddress
      // 
      this.bixIpAddress.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.IP;
      this.bixIpAddress.Name = "bixIpAddress";
      resources.ApplyResources(this.bixIpAddress, "bixIpAddress");
      this.bixIpAddress.Click += new System.EventHandler(this.bixIpAddress_Click);
      //
      // bixSetSystemTime
      // 
      this.bixSetSystemTime.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Clock;
      this.bixSetSystemTime.Name = "bixSetSystemTime";
      resources.ApplyResources(this.bixSetSystemTime, "bixSetSystemTime");
      this.bixSetSystemTime.Click += new System.EventHandler(this.bixSetSystemTime_Click);
      // 
      // bixSampleRateDomain
      // 
      this.bixSampleRateDomain.BeginGroup = true;
      this.bixSampleRateDomain.Name = "bixSampleRateDomain";
      resources.ApplyResources(this.bixSampleRateDomain, "bixSampleRateDomain");
      this.bixSampleRateDomain.Click += new System.EventHandler(this.bixSampleRateDomain_Click);
      // 
      // bixSampleRateSpeedMode
      // 
      this.bixSampleRateSpeedMode.Name = "bixSampleRateSpeedMode";
      resources.ApplyResources(this.bixSampleRateSpeedMode, "bixSampleRateSpeedMode");
      this.bixSampleRateSpeedMode.Click += new System.EventHandler(this.bixSampleRateSpeedMode_Click);
      // 
      // bixExtendedSampleRate
      // 
      this.bixExtendedSampleRate.Name = "bixExtendedSampleRate";
      resources.ApplyResources(this.bixExtendedSampleRate, "bixExtendedSampleRate");
      this.bixExtendedSampleRate.Click += new System.EventHandler(this.bixExtendedSampleRate_Click);
      //
      // bixRedirectPhysicalInputs
      // 
      this.bixRedirectPhysicalInputs.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Redirect;
      this.bixRedirectPhysicalInputs.Name = "bixRedirectPhysicalInputs";
      resources.ApplyResources(this.bixRedirectPhysicalInputs, "bixRedirectPhysicalInputs");
      this.bixRedirectPhysicalInputs.Click += new System.EventHandler(this.bixRedirectPhysicalInputs_Click);
      // 
      // bixSetOverloadDetectionMode
      // 
      this.bixSetOverloadDetectionMode.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Overflow_16x16;
      this.bixSetOverloadDetectionMode.Name = "bixSetOverloadDetectionMode";
      resources.ApplyResources(this.bixSetOverloadDetectionMode, "bixSetOverloadDetectionMode");
      this.bixSetOverloadDetectionMode.Click += new System.EventHandler(this.bixSetOverloadDetectionMode_Click);
      // 
      // bixFieldbusMode
      // 
      this.bixFieldbusMode.BeginGroup = true;
      this.bixFieldbusMode.Name = "bixFieldbusMode";
      resources.ApplyResources(this.bixFieldbusMode, "bixFieldbusMode");
      this.bixFieldbusMode.Click += new System.EventHandler(this.bixFieldbusMode_Click);
      // 
      // bixSystemInfo
      // 
      this.bixSystemInfo.BeginGroup = true;
      this.bixSystemInfo.ImageIndex = 13;
      this.bixSystemInfo.Name = "bixSystemInfo";
      resources.ApplyResources(this.bixSystemInfo, "bixSystemInfo");
      this.bixSystemInfo.Click += new System.EventHandler(this.bixSystemInfo_Click);
      // 
      // bixModuleErrorStatus
      // 
      this.bixModuleErrorStatus.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Question2;
      this.bixModuleErrorStatus.Name = "bixModuleErrorStatus";
      resources.ApplyResources(this.bixModuleErrorStatus, "bixModuleErrorStatus");
      this.bixModuleErrorStatus.Click += new System.EventHandler(this.bixModuleErrorStatus_Click);
      // 
      // biSysLogSettings
      // 
      this.biSysLogSettings.Name = "biSysLogSettings";
      this.biSysLogSettings.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.cboiSysLogLevel,
            this.biSysLogActivationState});
      resources.ApplyResources(this.biSysLogSettings, "biSysLogSettings");
      this.biSysLogSettings.PopupOpen += new DevComponents.DotNetBar.DotNetBarManager.PopupOpenEventHandler(this.biSysLogSettings_PopupOpen);
      //
      // cboiSysLogLevel
      // 
      resources.ApplyResources(this.cboiSysLogLevel, "cboiSysLogLevel");
      this.cboiSysLogLevel.ComboWidth = 100;
      this.cboiSysLogLevel.DropDownHeight = 106;
      this.cboiSysLogLevel.DropDownWidth = 100;
      this.cboiSysLogLevel.ItemHeight = 14;
      this.cboiSysLogLevel.Name = "cboiSysLogLevel";
      this.cboiSysLogLevel.SelectedIndexChanged += new System.EventHandler(this.cboiSysLogLevel_SelectedIndexChanged);
      // 
      // biSysLogActivationState
      // 
      this.biSysLogActivationState.Name = "biSysLogActivationState";
      this.biSysLogActivationState.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biSysLogActivate,
            this.tbiSysLogServerIP,
            this.biSysLogDeactivate});
      resources.ApplyResources(this.biSysLogActivationState, "biSysLogActivationState");
      //
      // bixShowCertificate
      // 
      this.bixShowCertificate.Image = ((System.Drawing.Image)(resources.GetObject("bixShowCertificate.Image")));
      this.bixShowCertificate.Name = "bixShowCertificate";
      resources.ApplyResources(this.bixShowCertificate, "bixShowCertificate");
      this.bixShowCertificate.Click += new System.EventHandler(this.bixShowCertificate_Click);
      // 
      // labelItem1
      // 
      this.labelItem1.BackColor = System.Drawing.Color.FromArgb(221, 231, 238);
      this.labelItem1.BeginGroup = true;
      this.labelItem1.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
      this.labelItem1.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
      this.labelItem1.DividerStyle = true;
      this.labelItem1.ForeColor = System.Drawing.Color.FromArgb(0, 21, 110);
      this.labelItem1.Name = "labelItem1";
      this.labelItem1.PaddingBottom = 5;
      this.labelItem1.PaddingRight = 2;
      this.labelItem1.PaddingTop = 5;
      this.labelItem1.SingleLineColor = System.Drawing.Color.FromArgb(197, 197, 197);
      resources.ApplyResources(this.labelItem1, "labelItem1");
      this.labelItem1.TextAlignment = System.Drawing.StringAlignment.Center;
      // 
      // bixPinnedEntryContext
      // 
      this.bixPinnedEntryContext.AutoExpandOnClick = true;
      this.bixPinnedEntryContext.Name = "bixPinnedEntryContext";
      this.bixPinnedEntryContext.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.bixRemovePinnedEntry,
            this.bixRemoveAllPinnedEntries});
      resources.ApplyResources(this.bixPinnedEntryContext, "bixPinnedEntryContext");
      this.bixPinnedEntryContext.PopupOpen += new DevComponents.DotNetBar.DotNetBarManager.PopupOpenEventHandler(this.bixPinnedEntryContext_PopupOpen);
      // 
      // bixRemovePinnedEntry
      // 
      this.bixRemovePinnedEntry.Name = "bixRemovePinnedEntry";
      resources.ApplyResources(this.bixRemovePinnedEntry, "bixRemovePinnedEntry");
      this.bixRemovePinnedEntry.Click += new System.EventHandler(this.bixRemovePinnedEntry_Click);
      // 
      // bixRemoveAllPinnedEntries
      // 
      this.bixRemoveAllPinnedEntries.Name = "bixRemoveAllPinnedEntries";
      resources.ApplyResources(this.bixRemoveAllPinnedEntries, "bixRemoveAllPinnedEntries");
      this.bixRemoveAllPinnedEntries.Click += new System.EventHandler(this.bixRemoveAllPinnedEntries_Click);
      // 
      // bixSensorDBContext
      // 
      this.bixSensorDBContext.AutoExpandOnClick = true;
      this.bixSensorDBContext.Name = "bixSensorDBContext";
      this.bixSensorDBContext.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.bixSensorDBSet,
            this.bixSensorDBEdit,
            this.bixSensorDBWriteTeds,
            this.bixSensorDBMultiSelect});
      resources.ApplyResources(this.bixSensorDBContext, "bixSensorDBContext");
      this.bixSensorDBContext.PopupOpen += new DevComponents.DotNetBar.DotNetBarManager.PopupOpenEventHandler(this.biSensorDBContext_PopupOpen);
      // 
      // bixSensorDBSet
      // 
      this.bixSensorDBSet.ImageIndex = 11;
      this.bixSensorDBSet.Name = "bixSensorDBSet";
      resources.ApplyResources(this.bixSensorDBSet, "bixSensorDBSet");
      this.bixSensorDBSet.Click += new System.EventHandler(this.biSetSensor_Click);
      // 
      // bixSensorDBEdit
      // 
      this.bixSensorDBEdit.ImageIndex = 9;
      this.bixSensorDBEdit.Name = "bixSensorDBEdit";
      resources.ApplyResources(this.bixSensorDBEdit, "bixSensorDBEdit");
      this.bixSensorDBEdit.Click += new System.EventHandler(this.bixSensorDBEdit_Click);
      // 
      // bixSensorDBWriteTeds
      // 
      this.bixSensorDBWriteTeds.BeginGroup = true;
      this.bixSensorDBWriteTeds.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.TEDS_write;
      this.bixSensorDBWriteTeds.Name = "bixSensorDBWriteTeds";
      resources.ApplyResources(this.bixSensorDBWriteTeds, "bixSensorDBWriteTeds");
      this.bixSensorDBWriteTeds.Click += new System.EventHandler(this.biWriteTeds_Click);
      // 
      // bixSensorDBMultiSelect
      // 
      this.bixSensorDBMultiSelect.AutoCheckOnClick = true;
      this.bixSensorDBMultiSelect.BeginGroup = true;
      this.bixSensorDBMultiSelect.Name = "bixSensorDBMultiSelect";
      resources.ApplyResources(this.bixSensorDBMultiSelect, "bixSensorDBMultiSelect");
      this.bixSensorDBMultiSelect.CheckedChanged += new System.EventHandler(this.bixSensorDBMultiSelect_CheckedChanged);
      // 
      // itemContainer1
      // 
      this.itemContainer1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      this.itemContainer1.Name = "itemContainer1";
      this.itemContainer1.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
      // 
      // superTooltip2
      // 
      this.superTooltip2.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
      this.superTooltip2.BeforeTooltipDisplay += new DevComponents.DotNetBar.SuperTooltipEventHandler(this.superTooltip2_BeforeTooltipDisplay);
      // 
      // imglRowStatus
      // 
      this.imglRowStatus.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
      resources.ApplyResources(this.imglRowStatus, "imglRowStatus");
      this.imglRowStatus.TransparentColor = System.Drawing.Color.Transparent;
      // 
      // saveFileDialog1
      // 
      this.saveFileDialog1.DefaultExt = "qx";
      resources.ApplyResources(this.saveFileDialog1, "saveFileDialog1");
      this.saveFileDialog1.RestoreDirectory = true;
      this.saveFileDialog1.SupportMultiDottedExtensions = true;
      // 
      // openFileDialog1
      // 
      this.openFileDialog1.DefaultExt = "qx";
      resources.ApplyResources(this.openFileDialog1, "openFileDialog1");
      this.openFileDialog1.RestoreDirectory = true;
      this.openFileDialog1.SupportMultiDottedExtensions = true;
      // 
      // saveFileDialog2
      // 
      this.saveFileDialog2.DefaultExt = "xml";
      resources.ApplyResources(this.saveFileDialog2, "saveFileDialog2");
      this.saveFileDialog2.SupportMultiDottedExtensions = true;
      // 
      // superTooltipSysTree
      // 
      this.superTooltipSysTree.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
      this.superTooltipSysTree.PositionBelowControl = false;
      this.superTooltipSysTree.ShowTooltipForFocusedControl = false;
      // 
      // styleManager1
      // 
      this.styleManager1.ManagerStyle = DevComponents.DotNetBar.eStyle.Office2010Black;
      this.styleManager1.MetroColorParameters = new DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters(System.Drawing.Color.White, System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(87)))), ((int)(((byte)(154))))));
      // 
      // frmMain
      // 
      this.AllowDrop = true;
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
      this.BottomLeftCornerSize = 0;
      this.BottomRightCornerSize = 0;
      resources.ApplyResources(this, "$this");
      this.Controls.Add(this.superTabControl1);
      this.Controls.Add(this.leftDockSite);
      this.Controls.Add(this.rightDockSite);
      this.Controls.Add(this.contextMenuBar1);
      this.Controls.Add(this.topDockSite);
      this.Controls.Add(this.bottomDockSite);
      this.Controls.Add(this.toolbarLeftDockSite);
      this.Controls.Add(this.toolbarRightDockSite);
      this.Controls.Add(this.toolbarBottomDockSite);
      this.Controls.Add(this.toolbarTopDockSite);
      this.Controls.Add(this.menuBar);
      this.EnableGlass = false;
      this.KeyPreview = true;
      this.Name = "frmMain";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.frmMain_FormClosing);
      this.Load += new System.EventHandler(this.frmMain_Load);
      this.ResizeEnd += new System.EventHandler(this.frmMain_ResizeEnd);
      this.LocationChanged += new System.EventHandler(this.frmMain_LocationChanged);
      this.DragEnter += new System.Windows.Forms.DragEventHandler(this.ctrl_DragEnter);
      this.DragOver += new System.Windows.Forms.DragEventHandler(this.ctrl_DragOver);
      this.DragLeave += new System.EventHandler(this.ctrl_DragLeave);
      this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmMain_HelpRequested);
      this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmMain_KeyDown);
      this.KeyUp += new System.Windows.Forms.KeyEventHandler(this.frmMain_KeyUp);
      this.leftDockSite.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.dockSystem)).EndInit();
      this.dockSystem.ResumeLayout(false);
      this.pnldcSystem.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.systemTreeView1)).EndInit();
      ((System.ComponentModel.ISupportInitialize)(this.dockSensorDB)).EndInit();
      this.dockSensorDB.ResumeLayout(false);
      this.toolbarBottomDockSite.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.statusBar)).EndInit();
      this.menuBar.ResumeLayout(false);
      this.menuBar.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.superTabControl1)).EndInit();
      this.superTabControl1.ResumeLayout(false);
      this.stcpModule.ResumeLayout(false);
      this.stcpScope.ResumeLayout(false);
      this.stcpHelp.ResumeLayout(false);
      this.panelEx5.ResumeLayout(false);
      this.panelEx4.ResumeLayout(false);
      this.itemPanel4.ResumeLayout(false);
      this.itemPanel4.PerformLayout();
      ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
      this.stcpRecent.ResumeLayout(false);
      this.pnlRecentPlaces.ResumeLayout(false);
      this.pnlRecentFiles.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar1)).EndInit();
      this.ResumeLayout(false);
    }

    #endregion


  }
}
