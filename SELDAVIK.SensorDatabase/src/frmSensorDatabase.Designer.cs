namespace SELDAVIK.SensorDatabase {
	public partial class frmSensorDatabase {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSensorDatabase));
			this.imglTVSensors = new System.Windows.Forms.ImageList(this.components);
			this.menuBar = new DevComponents.DotNetBar.RibbonControl();
			this.ribbonPanel1 = new DevComponents.DotNetBar.RibbonPanel();
			this.rbHelp = new DevComponents.DotNetBar.RibbonBar();
			this.btnHelp = new DevComponents.DotNetBar.ButtonItem();
			this.rbAbout = new DevComponents.DotNetBar.RibbonBar();
			this.biAbout = new DevComponents.DotNetBar.ButtonItem();
			this.rbSearch = new DevComponents.DotNetBar.RibbonBar();
			this.btnSearch = new DevComponents.DotNetBar.ButtonItem();
			this.itemContainer2 = new DevComponents.DotNetBar.ItemContainer();
			this.tbSearchText = new DevComponents.DotNetBar.TextBoxItem();
			this.labelItem1 = new DevComponents.DotNetBar.LabelItem();
			this.btnStopSearching = new DevComponents.DotNetBar.ButtonItem();
			this.rbClipboard = new DevComponents.DotNetBar.RibbonBar();
			this.btnPaste = new DevComponents.DotNetBar.ButtonItem();
			this.btnCut = new DevComponents.DotNetBar.ButtonItem();
			this.btnCopy = new DevComponents.DotNetBar.ButtonItem();
			this.rbSensorEdit = new DevComponents.DotNetBar.RibbonBar();
			this.btnAddSensor = new DevComponents.DotNetBar.ButtonItem();
			this.btnAddStraingage = new DevComponents.DotNetBar.ButtonItem();
			this.btnAddBridgeSensor = new DevComponents.DotNetBar.ButtonItem();
			this.btnAddICP = new DevComponents.DotNetBar.ButtonItem();
			this.btnAddIndBridgeSensor = new DevComponents.DotNetBar.ButtonItem();
			this.btnAddLVDT = new DevComponents.DotNetBar.ButtonItem();
			this.btnAddStrain = new DevComponents.DotNetBar.ButtonItem();
			this.btnAddThermoCouple = new DevComponents.DotNetBar.ButtonItem();
			this.btnAddThermoPT = new DevComponents.DotNetBar.ButtonItem();
			this.btnAddResistor = new DevComponents.DotNetBar.ButtonItem();
			this.btnAddCurrentSensor = new DevComponents.DotNetBar.ButtonItem();
			this.btnAddVoltageSensor = new DevComponents.DotNetBar.ButtonItem();
			this.btnAddFrequnecySensor = new DevComponents.DotNetBar.ButtonItem();
			this.btnAddInductiveFrequency = new DevComponents.DotNetBar.ButtonItem();
			this.btnAddCrankshaftFrequency = new DevComponents.DotNetBar.ButtonItem();
			this.btnAddIndCrankshaftFrequency = new DevComponents.DotNetBar.ButtonItem();
			this.btnAddPWM = new DevComponents.DotNetBar.ButtonItem();
			this.btnAddCounter = new DevComponents.DotNetBar.ButtonItem();
			this.btnAddInductiveCounterSensor = new DevComponents.DotNetBar.ButtonItem();
			this.btnAddCrankshaftCounter = new DevComponents.DotNetBar.ButtonItem();
			this.btnAddIndCrankshaftCounter = new DevComponents.DotNetBar.ButtonItem();
			this.btnAddLVDTSensor = new DevComponents.DotNetBar.ButtonItem();
			this.btnAddCan = new DevComponents.DotNetBar.ButtonItem();
			this.biOpticalStrain = new DevComponents.DotNetBar.ButtonItem();
			this.biOpticalTemperature = new DevComponents.DotNetBar.ButtonItem();
			this.biOpticalAcceleration = new DevComponents.DotNetBar.ButtonItem();
			this.biOpticalGeneric = new DevComponents.DotNetBar.ButtonItem();
			this.biOpticalWavelength = new DevComponents.DotNetBar.ButtonItem();
			this.btnDeleteSensor = new DevComponents.DotNetBar.ButtonItem();
			this.rbGroupEdit = new DevComponents.DotNetBar.RibbonBar();
			this.btnAddGroup = new DevComponents.DotNetBar.ButtonItem();
			this.btnDeleteGroup = new DevComponents.DotNetBar.ButtonItem();
			this.rbCanDatabase = new DevComponents.DotNetBar.RibbonBar();
			this.btnAddCanDatabase = new DevComponents.DotNetBar.ButtonItem();
			this.btnRemoveCanDatabase = new DevComponents.DotNetBar.ButtonItem();
			this.rbDatabaseEdit = new DevComponents.DotNetBar.RibbonBar();
			this.btnNewDatabase = new DevComponents.DotNetBar.ButtonItem();
			this.btnOpenDatabase = new DevComponents.DotNetBar.ButtonItem();
			this.btnRemoveDatabase = new DevComponents.DotNetBar.ButtonItem();
			this.btnSaveDatabase = new DevComponents.DotNetBar.ButtonItem();
			this.btnSortDatabase = new DevComponents.DotNetBar.ButtonItem();
			this.btnSortByPositionInDatabase = new DevComponents.DotNetBar.ButtonItem();
			this.btnSortBySNR = new DevComponents.DotNetBar.ButtonItem();
			this.btnSortByDescription = new DevComponents.DotNetBar.ButtonItem();
			this.btnSortByGenericType = new DevComponents.DotNetBar.ButtonItem();
			this.biFileMenu = new DevComponents.DotNetBar.ApplicationButton();
			this.superTabControl1 = new DevComponents.DotNetBar.SuperTabControl();
			this.superTabControlPanel1 = new DevComponents.DotNetBar.SuperTabControlPanel();
			this.cmbRecentContext = new DevComponents.DotNetBar.ContextMenuBar();
			this.bixPinnedEntryContext = new DevComponents.DotNetBar.ButtonItem();
			this.bixRemovePinnedEntry = new DevComponents.DotNetBar.ButtonItem();
			this.bixRemoveAllPinnedEntries = new DevComponents.DotNetBar.ButtonItem();
			this.recentPlacesItemPanel = new DevComponents.DotNetBar.ItemPanel();
			this.lbliRecentPlacesSeparator = new DevComponents.DotNetBar.LabelItem();
			this.recentFilesItemPanel = new DevComponents.DotNetBar.ItemPanel();
			this.lbliRecentFilesSeparator = new DevComponents.DotNetBar.LabelItem();
			this.panelEx2 = new DevComponents.DotNetBar.PanelEx();
			this.labelX2 = new DevComponents.DotNetBar.LabelX();
			this.panelEx1 = new DevComponents.DotNetBar.PanelEx();
			this.labelX1 = new DevComponents.DotNetBar.LabelX();
			this.stiRecent = new DevComponents.DotNetBar.SuperTabItem();
			this.superTabControlPanel4 = new DevComponents.DotNetBar.SuperTabControlPanel();
			this.panelEx5 = new DevComponents.DotNetBar.PanelEx();
			this.itemPanel3 = new DevComponents.DotNetBar.ItemPanel();
			this.biContactUs = new DevComponents.DotNetBar.ButtonItem();
			this.cmdBrowse = new DevComponents.DotNetBar.Command(this.components);
			this.labelX10 = new DevComponents.DotNetBar.LabelX();
			this.panelEx4 = new DevComponents.DotNetBar.PanelEx();
			this.itemPanel4 = new DevComponents.DotNetBar.ItemPanel();
			this.lblVersion = new DevComponents.DotNetBar.LabelItem();
			this.labelX9 = new DevComponents.DotNetBar.LabelX();
			this.pictureBox1 = new System.Windows.Forms.PictureBox();
			this.stiHelp = new DevComponents.DotNetBar.SuperTabItem();
			this.superTabControlPanel2 = new DevComponents.DotNetBar.SuperTabControlPanel();
			this.itemPanel1 = new DevComponents.DotNetBar.ItemPanel();
			this.biNewUserDB = new DevComponents.DotNetBar.ButtonItem();
			this.biOpenUserDB = new DevComponents.DotNetBar.ButtonItem();
			this.biRemoveUserDB = new DevComponents.DotNetBar.ButtonItem();
			this.biSaveUserDB = new DevComponents.DotNetBar.ButtonItem();
			this.labelX3 = new DevComponents.DotNetBar.LabelX();
			this.stiUserDB = new DevComponents.DotNetBar.SuperTabItem();
			this.superTabControlPanel3 = new DevComponents.DotNetBar.SuperTabControlPanel();
			this.itemPanel2 = new DevComponents.DotNetBar.ItemPanel();
			this.biOpenCanDB = new DevComponents.DotNetBar.ButtonItem();
			this.biRemoveCanDB = new DevComponents.DotNetBar.ButtonItem();
			this.labelX4 = new DevComponents.DotNetBar.LabelX();
			this.stiCanDB = new DevComponents.DotNetBar.SuperTabItem();
			this.bOptions = new DevComponents.DotNetBar.ButtonItem();
			this.bLanguage = new DevComponents.DotNetBar.ButtonItem();
			this.bLanguageEnglish = new DevComponents.DotNetBar.ButtonItem();
			this.bLanguageGerman = new DevComponents.DotNetBar.ButtonItem();
			this.bColorScheme = new DevComponents.DotNetBar.ButtonItem();
			this.bBlueScheme = new DevComponents.DotNetBar.ButtonItem();
			this.bBlackScheme = new DevComponents.DotNetBar.ButtonItem();
			this.bSilverScheme = new DevComponents.DotNetBar.ButtonItem();
			this.smbExit = new DevComponents.DotNetBar.ButtonItem();
			this.rtEditDatabase = new DevComponents.DotNetBar.RibbonTabItem();
			this.biShrinkRibbon = new DevComponents.DotNetBar.ButtonItem();
			this.biExpandRibbon = new DevComponents.DotNetBar.ButtonItem();
			this.btnAbout = new DevComponents.DotNetBar.ButtonItem();
			this.btnHelpTop = new DevComponents.DotNetBar.ButtonItem();
			this.statusBar1 = new DevComponents.DotNetBar.Bar();
			this.labelStatus = new DevComponents.DotNetBar.LabelItem();
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.saveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
			this.superTooltipWithLink = new DevComponents.DotNetBar.SuperTooltip();
			this.txtSearch = new DevComponents.DotNetBar.Controls.TextBoxX();
			this.styleManager1 = new DevComponents.DotNetBar.StyleManager(this.components);
			this.dotNetBarManager1 = new DevComponents.DotNetBar.DotNetBarManager(this.components);
			this.dockSite4 = new DevComponents.DotNetBar.DockSite();
			this.dockSite1 = new DevComponents.DotNetBar.DockSite();
			this.dockSite2 = new DevComponents.DotNetBar.DockSite();
			this.dockSite8 = new DevComponents.DotNetBar.DockSite();
			this.dockSite5 = new DevComponents.DotNetBar.DockSite();
			this.dockSite6 = new DevComponents.DotNetBar.DockSite();
			this.dockSite7 = new DevComponents.DotNetBar.DockSite();
			this.dockSite3 = new DevComponents.DotNetBar.DockSite();
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.pnlTreeView = new System.Windows.Forms.Panel();
			this.cmbContextMenuTreeview = new DevComponents.DotNetBar.ContextMenuBar();
			this.btnTVContextMenu = new DevComponents.DotNetBar.ButtonItem();
			this.cmbtnAddSensor = new DevComponents.DotNetBar.ButtonItem();
			this.bixAddStrainGage = new DevComponents.DotNetBar.ButtonItem();
			this.bixAddBridge = new DevComponents.DotNetBar.ButtonItem();
			this.bixAddICP = new DevComponents.DotNetBar.ButtonItem();
			this.bixAddIndBridge = new DevComponents.DotNetBar.ButtonItem();
			this.bixAddLVDT = new DevComponents.DotNetBar.ButtonItem();
			this.bixAddPoti = new DevComponents.DotNetBar.ButtonItem();
			this.bixAddThermoCouple = new DevComponents.DotNetBar.ButtonItem();
			this.bixAddThermoPt = new DevComponents.DotNetBar.ButtonItem();
			this.bixAddResistor = new DevComponents.DotNetBar.ButtonItem();
			this.bixAddCurrent = new DevComponents.DotNetBar.ButtonItem();
			this.bixAddVoltage = new DevComponents.DotNetBar.ButtonItem();
			this.bixAddFrequency = new DevComponents.DotNetBar.ButtonItem();
			this.bixAddIndFrequency = new DevComponents.DotNetBar.ButtonItem();
			this.bixAddCrankshaftFrequency = new DevComponents.DotNetBar.ButtonItem();
			this.bixAddIndCrankshaftFrequency = new DevComponents.DotNetBar.ButtonItem();
			this.bixAddPWM = new DevComponents.DotNetBar.ButtonItem();
			this.bixAddCounter = new DevComponents.DotNetBar.ButtonItem();
			this.bixAddIndCounter = new DevComponents.DotNetBar.ButtonItem();
			this.bixAddCrankshaftCounter = new DevComponents.DotNetBar.ButtonItem();
			this.bixAddIndCrankshaftCounter = new DevComponents.DotNetBar.ButtonItem();
			this.bixAddSSI = new DevComponents.DotNetBar.ButtonItem();
			this.bixAddCan = new DevComponents.DotNetBar.ButtonItem();
			this.bixOpticalStrain = new DevComponents.DotNetBar.ButtonItem();
			this.bixOpticalTemperature = new DevComponents.DotNetBar.ButtonItem();
			this.bixOpticalAcceleration = new DevComponents.DotNetBar.ButtonItem();
			this.bixOpticalGeneric = new DevComponents.DotNetBar.ButtonItem();
			this.bixOpticalWavelength = new DevComponents.DotNetBar.ButtonItem();
			this.cmbtnDeleteSensor = new DevComponents.DotNetBar.ButtonItem();
			this.cmbtnAddGroup = new DevComponents.DotNetBar.ButtonItem();
			this.cmbtnDeleteGroup = new DevComponents.DotNetBar.ButtonItem();
			this.cmbtnCut = new DevComponents.DotNetBar.ButtonItem();
			this.cmbtnCopy = new DevComponents.DotNetBar.ButtonItem();
			this.cmbtnPaste = new DevComponents.DotNetBar.ButtonItem();
			this.tvSensors = new System.Windows.Forms.TreeView();
			this.pnlTreeSearch = new System.Windows.Forms.Panel();
			this.cbShowAllProperies = new System.Windows.Forms.CheckBox();
			this.pgSensorSettings = new System.Windows.Forms.PropertyGrid();
			this.menuBar.SuspendLayout();
			this.ribbonPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.superTabControl1)).BeginInit();
			this.superTabControl1.SuspendLayout();
			this.superTabControlPanel1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmbRecentContext)).BeginInit();
			this.panelEx2.SuspendLayout();
			this.panelEx1.SuspendLayout();
			this.superTabControlPanel4.SuspendLayout();
			this.panelEx5.SuspendLayout();
			this.panelEx4.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
			this.superTabControlPanel2.SuspendLayout();
			this.superTabControlPanel3.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.statusBar1)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).BeginInit();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.pnlTreeView.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.cmbContextMenuTreeview)).BeginInit();
			this.pnlTreeSearch.SuspendLayout();
			this.SuspendLayout();
			// 
			// imglTVSensors
			// 
			this.imglTVSensors.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imglTVSensors.ImageStream")));
			this.imglTVSensors.TransparentColor = System.Drawing.Color.Transparent;
			this.imglTVSensors.Images.SetKeyName(0, "VOLTAGE");
			this.imglTVSensors.Images.SetKeyName(1, "CURRENT");
			this.imglTVSensors.Images.SetKeyName(2, "FREQUENCY");
			this.imglTVSensors.Images.SetKeyName(3, "BRIDGE");
			this.imglTVSensors.Images.SetKeyName(4, "FULLBRIDGE");
			this.imglTVSensors.Images.SetKeyName(5, "HALFBRIDGE");
			this.imglTVSensors.Images.SetKeyName(6, "QUARTERBRIDGE");
			this.imglTVSensors.Images.SetKeyName(7, "SSI");
			this.imglTVSensors.Images.SetKeyName(8, "COUNTER");
			this.imglTVSensors.Images.SetKeyName(9, "PWM");
			this.imglTVSensors.Images.SetKeyName(10, "POTENTIOMETER");
			this.imglTVSensors.Images.SetKeyName(11, "THERMOCOUPLE");
			this.imglTVSensors.Images.SetKeyName(12, "PT");
			this.imglTVSensors.Images.SetKeyName(13, "UserDatabase");
			this.imglTVSensors.Images.SetKeyName(14, "SELDAVIKDatabase_old");
			this.imglTVSensors.Images.SetKeyName(15, "Database");
			this.imglTVSensors.Images.SetKeyName(16, c_SearchResultsName);
			this.imglTVSensors.Images.SetKeyName(17, "GROUP");
			this.imglTVSensors.Images.SetKeyName(18, "UNKNOWN");
			this.imglTVSensors.Images.SetKeyName(19, "CAN");
			this.imglTVSensors.Images.SetKeyName(20, "SELDAVIKDatabase");
			this.imglTVSensors.Images.SetKeyName(21, "LVDT");
			this.imglTVSensors.Images.SetKeyName(22, "STRAINGAGE");
			this.imglTVSensors.Images.SetKeyName(23, "RESISTOR");
			this.imglTVSensors.Images.SetKeyName(24, "INDFULLBRIDGE");
			this.imglTVSensors.Images.SetKeyName(25, "INDHALFBRIDGE");
			this.imglTVSensors.Images.SetKeyName(26, "INDBRIDGE");
			this.imglTVSensors.Images.SetKeyName(27, "IEPE");
			this.imglTVSensors.Images.SetKeyName(28, "INDCOUNTER");
			this.imglTVSensors.Images.SetKeyName(29, "INDFREQUENCY");
			this.imglTVSensors.Images.SetKeyName(30, "OPTICALSTRAIN");
			this.imglTVSensors.Images.SetKeyName(31, "OPTICALTEMPERATURE");
			this.imglTVSensors.Images.SetKeyName(32, "OPTICALACCELERATION");
			this.imglTVSensors.Images.SetKeyName(33, "OPTICALGENERIC");
			this.imglTVSensors.Images.SetKeyName(34, "OPTICALWAVELENGTH");
			// 
			// menuBar
			// 
			this.menuBar.BackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
			this.menuBar.BackgroundStyle.BackColorGradientAngle = 90;
			this.menuBar.BackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
			this.menuBar.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.menuBar.CanCustomize = false;
			this.menuBar.CaptionFont = new System.Drawing.Font("Microsoft Sans Serif", 9.75F);
			this.menuBar.CaptionVisible = true;
			this.menuBar.Controls.Add(this.ribbonPanel1);
			resources.ApplyResources(this.menuBar, "menuBar");
			// 
			// 
			// 
			this.menuBar.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
			this.biFileMenu,
			this.rtEditDatabase,
			this.biShrinkRibbon,
			this.biExpandRibbon});
			this.menuBar.KeyTipsFont = new System.Drawing.Font("Tahoma", 7F);
			this.menuBar.Name = "menuBar";
			this.menuBar.QuickToolbarItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
			this.btnAbout,
			this.btnHelpTop});
			this.menuBar.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
			this.menuBar.TabGroupHeight = 14;
			this.menuBar.ExpandedChanged += new System.EventHandler(this.menuBar_ExpandedChanged);
			// 
			// ribbonPanel1
			// 
			// 
			// 
			// 
			this.ribbonPanel1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
			this.ribbonPanel1.Controls.Add(this.rbHelp);
			this.ribbonPanel1.Controls.Add(this.rbAbout);
			this.ribbonPanel1.Controls.Add(this.rbSearch);
			this.ribbonPanel1.Controls.Add(this.rbClipboard);
			this.ribbonPanel1.Controls.Add(this.rbSensorEdit);
			this.ribbonPanel1.Controls.Add(this.rbGroupEdit);
			this.ribbonPanel1.Controls.Add(this.rbCanDatabase);
			this.ribbonPanel1.Controls.Add(this.rbDatabaseEdit);
			resources.ApplyResources(this.ribbonPanel1, "ribbonPanel1");
			this.ribbonPanel1.Name = "ribbonPanel1";
			// 
			// 
			// 
			this.ribbonPanel1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.ribbonPanel1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.ribbonPanel1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.ribbonPanel1.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmSensorDatabase_HelpRequested);
			// 
			// rbHelp
			// 
			this.rbHelp.AutoOverflowEnabled = true;
			// 
			// 
			// 
			this.rbHelp.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.rbHelp.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rbHelp.ContainerControlProcessDialogKey = true;
			resources.ApplyResources(this.rbHelp, "rbHelp");
			this.rbHelp.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
			this.rbHelp.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
			this.btnHelp});
			this.rbHelp.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
			this.rbHelp.Name = "rbHelp";
			this.rbHelp.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
			// 
			// 
			// 
			this.rbHelp.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.rbHelp.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rbHelp.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
			// 
			// btnHelp
			// 
			this.btnHelp.Image = global::SELDAVIK.SensorDatabase.Properties.Resources.question24;
			this.btnHelp.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.btnHelp.KeyTips = "H";
			this.btnHelp.Name = "btnHelp";
			this.superTooltipWithLink.SetSuperTooltip(this.btnHelp, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("btnHelp.SuperTooltip"), resources.GetString("btnHelp.SuperTooltip1"), resources.GetString("btnHelp.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("btnHelp.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("btnHelp.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("btnHelp.SuperTooltip5")))));
			resources.ApplyResources(this.btnHelp, "btnHelp");
			this.btnHelp.Click += new System.EventHandler(this.btnHelp_Click);
			// 
			// rbAbout
			// 
			this.rbAbout.AutoOverflowEnabled = true;
			// 
			// 
			// 
			this.rbAbout.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.rbAbout.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rbAbout.ContainerControlProcessDialogKey = true;
			resources.ApplyResources(this.rbAbout, "rbAbout");
			this.rbAbout.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
			this.biAbout});
			this.rbAbout.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
			this.rbAbout.Name = "rbAbout";
			this.rbAbout.ResizeItemsToFit = false;
			this.rbAbout.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
			// 
			// 
			// 
			this.rbAbout.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.rbAbout.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rbAbout.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
			// 
			// biAbout
			// 
			this.biAbout.Image = global::SELDAVIK.SensorDatabase.Properties.Resources.get_info24;
			this.biAbout.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.biAbout.KeyTips = "I";
			this.biAbout.Name = "biAbout";
			this.superTooltipWithLink.SetSuperTooltip(this.biAbout, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("biAbout.SuperTooltip"), resources.GetString("biAbout.SuperTooltip1"), resources.GetString("biAbout.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("biAbout.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("biAbout.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biAbout.SuperTooltip5")))));
			resources.ApplyResources(this.biAbout, "biAbout");
			this.biAbout.Click += new System.EventHandler(this.btnAbout_Click);
			// 
			// rbSearch
			// 
			this.rbSearch.AutoOverflowEnabled = true;
			// 
			// 
			// 
			this.rbSearch.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.rbSearch.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rbSearch.ContainerControlProcessDialogKey = true;
			resources.ApplyResources(this.rbSearch, "rbSearch");
			this.rbSearch.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
			this.btnSearch,
			this.itemContainer2});
			this.rbSearch.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
			this.rbSearch.Name = "rbSearch";
			this.rbSearch.ResizeItemsToFit = false;
			this.rbSearch.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
			// 
			// 
			// 
			this.rbSearch.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.rbSearch.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rbSearch.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
			// 
			// btnSearch
			// 
			this.btnSearch.Image = global::SELDAVIK.SensorDatabase.Properties.Resources.Search242;
			this.btnSearch.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.btnSearch.KeyTips = "F";
			this.btnSearch.Name = "btnSearch";
			this.superTooltipWithLink.SetSuperTooltip(this.btnSearch, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("btnSearch.SuperTooltip"), resources.GetString("btnSearch.SuperTooltip1"), resources.GetString("btnSearch.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("btnSearch.SuperTooltip3"))), global::SELDAVIK.SensorDatabase.Properties.Resources.question_st, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("btnSearch.SuperTooltip4")))));
			resources.ApplyResources(this.btnSearch, "btnSearch");
			this.btnSearch.Click += new System.EventHandler(this.bSearch_Click);
			// 
			// itemContainer2
			// 
			// 
			// 
			// 
			this.itemContainer2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.itemContainer2.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
			this.itemContainer2.Name = "itemContainer2";
			this.itemContainer2.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
			this.tbSearchText,
			this.labelItem1,
			this.btnStopSearching});
			// 
			// 
			// 
			this.itemContainer2.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.itemContainer2.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
			// 
			// tbSearchText
			// 
			resources.ApplyResources(this.tbSearchText, "tbSearchText");
			this.tbSearchText.KeyTips = "T";
			this.tbSearchText.Name = "tbSearchText";
			this.tbSearchText.TextBoxWidth = 100;
			this.tbSearchText.WatermarkColor = System.Drawing.SystemColors.GrayText;
			this.tbSearchText.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbSearchText_KeyPress);
			// 
			// labelItem1
			// 
			this.labelItem1.Font = new System.Drawing.Font("Microsoft Sans Serif", 1.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelItem1.Name = "labelItem1";
			// 
			// btnStopSearching
			// 
			this.btnStopSearching.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnStopSearching.Enabled = false;
			this.btnStopSearching.Image = global::SELDAVIK.SensorDatabase.Properties.Resources.StopSearch162;
			this.btnStopSearching.KeyTips = "S";
			this.btnStopSearching.Name = "btnStopSearching";
			resources.ApplyResources(this.btnStopSearching, "btnStopSearching");
			this.btnStopSearching.Click += new System.EventHandler(this.btnStopSearching_Click);
			// 
			// rbClipboard
			// 
			this.rbClipboard.AutoOverflowEnabled = true;
			this.rbClipboard.AutoSizeItems = false;
			// 
			// 
			// 
			this.rbClipboard.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.rbClipboard.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rbClipboard.ContainerControlProcessDialogKey = true;
			resources.ApplyResources(this.rbClipboard, "rbClipboard");
			this.rbClipboard.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
			this.btnPaste,
			this.btnCut,
			this.btnCopy});
			this.rbClipboard.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
			this.rbClipboard.Name = "rbClipboard";
			this.rbClipboard.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
			// 
			// 
			// 
			this.rbClipboard.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.rbClipboard.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rbClipboard.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
			// 
			// btnPaste
			// 
			this.btnPaste.Image = global::SELDAVIK.SensorDatabase.Properties.Resources.Paste24;
			this.btnPaste.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.btnPaste.KeyTips = "CP";
			this.btnPaste.Name = "btnPaste";
			this.superTooltipWithLink.SetSuperTooltip(this.btnPaste, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("btnPaste.SuperTooltip"), resources.GetString("btnPaste.SuperTooltip1"), resources.GetString("btnPaste.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("btnPaste.SuperTooltip3"))), global::SELDAVIK.SensorDatabase.Properties.Resources.question_st, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("btnPaste.SuperTooltip4")))));
			resources.ApplyResources(this.btnPaste, "btnPaste");
			this.btnPaste.Click += new System.EventHandler(this.btnPaste_Click);
			// 
			// btnCut
			// 
			this.btnCut.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCut.Icon")));
			this.btnCut.Image = ((System.Drawing.Image)(resources.GetObject("btnCut.Image")));
			this.btnCut.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.btnCut.KeyTips = "CU";
			this.btnCut.Name = "btnCut";
			this.superTooltipWithLink.SetSuperTooltip(this.btnCut, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("btnCut.SuperTooltip"), resources.GetString("btnCut.SuperTooltip1"), resources.GetString("btnCut.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("btnCut.SuperTooltip3"))), global::SELDAVIK.SensorDatabase.Properties.Resources.question_st, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("btnCut.SuperTooltip4")))));
			resources.ApplyResources(this.btnCut, "btnCut");
			this.btnCut.Click += new System.EventHandler(this.btnCut_Click);
			// 
			// btnCopy
			// 
			this.btnCopy.Icon = ((System.Drawing.Icon)(resources.GetObject("btnCopy.Icon")));
			this.btnCopy.Image = ((System.Drawing.Image)(resources.GetObject("btnCopy.Image")));
			this.btnCopy.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.btnCopy.KeyTips = "CC";
			this.btnCopy.Name = "btnCopy";
			this.superTooltipWithLink.SetSuperTooltip(this.btnCopy, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("btnCopy.SuperTooltip"), resources.GetString("btnCopy.SuperTooltip1"), resources.GetString("btnCopy.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("btnCopy.SuperTooltip3"))), global::SELDAVIK.SensorDatabase.Properties.Resources.question_st, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("btnCopy.SuperTooltip4")))));
			resources.ApplyResources(this.btnCopy, "btnCopy");
			this.btnCopy.Click += new System.EventHandler(this.btnCopy_Click);
			// 
			// rbSensorEdit
			// 
			this.rbSensorEdit.AutoOverflowEnabled = true;
			// 
			// 
			// 
			this.rbSensorEdit.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.rbSensorEdit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rbSensorEdit.ContainerControlProcessDialogKey = true;
			resources.ApplyResources(this.rbSensorEdit, "rbSensorEdit");
			this.rbSensorEdit.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
			this.btnAddSensor,
			this.btnDeleteSensor});
			this.rbSensorEdit.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
			this.rbSensorEdit.Name = "rbSensorEdit";
			this.rbSensorEdit.ResizeItemsToFit = false;
			this.rbSensorEdit.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
			// 
			// 
			// 
			this.rbSensorEdit.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.rbSensorEdit.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rbSensorEdit.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
			// 
			// btnAddSensor
			// 
			this.btnAddSensor.AutoExpandOnClick = true;
			this.btnAddSensor.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnAddSensor.Image = global::SELDAVIK.SensorDatabase.Properties.Resources.AddSensor;
			this.btnAddSensor.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.btnAddSensor.KeyTips = "SA";
			this.btnAddSensor.Name = "btnAddSensor";
			this.btnAddSensor.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
			this.btnAddStraingage,
			this.btnAddBridgeSensor,
			this.btnAddICP,
			this.btnAddIndBridgeSensor,
			this.btnAddLVDT,
			this.btnAddStrain,
			this.btnAddThermoCouple,
			this.btnAddThermoPT,
			this.btnAddResistor,
			this.btnAddCurrentSensor,
			this.btnAddVoltageSensor,
			this.btnAddFrequnecySensor,
			this.btnAddInductiveFrequency,
			this.btnAddCrankshaftFrequency,
			this.btnAddIndCrankshaftFrequency,
			this.btnAddPWM,
			this.btnAddCounter,
			this.btnAddInductiveCounterSensor,
			this.btnAddCrankshaftCounter,
			this.btnAddIndCrankshaftCounter,
			this.btnAddLVDTSensor,
			this.btnAddCan,
			this.biOpticalStrain,
			this.biOpticalTemperature,
			this.biOpticalAcceleration,
			this.biOpticalGeneric,
			this.biOpticalWavelength});
			this.superTooltipWithLink.SetSuperTooltip(this.btnAddSensor, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("btnAddSensor.SuperTooltip"), resources.GetString("btnAddSensor.SuperTooltip1"), resources.GetString("btnAddSensor.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("btnAddSensor.SuperTooltip3"))), global::SELDAVIK.SensorDatabase.Properties.Resources.question_st, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("btnAddSensor.SuperTooltip4")))));
			resources.ApplyResources(this.btnAddSensor, "btnAddSensor");
			this.btnAddSensor.Click += new System.EventHandler(this.btnAddSensor_Click);
			// 
			// btnAddStraingage
			// 
			this.btnAddStraingage.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnAddStraingage.Image = global::SELDAVIK.SensorDatabase.Properties.Resources.FullBridge;
			this.btnAddStraingage.Name = "btnAddStraingage";
			resources.ApplyResources(this.btnAddStraingage, "btnAddStraingage");
			this.btnAddStraingage.Visible = false;
			this.btnAddStraingage.Click += new System.EventHandler(this.btnAddSensor_Click);
			// 
			// btnAddBridgeSensor
			// 
			this.btnAddBridgeSensor.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnAddBridgeSensor.Image = global::SELDAVIK.SensorDatabase.Properties.Resources.FullBridge;
			this.btnAddBridgeSensor.Name = "btnAddBridgeSensor";
			resources.ApplyResources(this.btnAddBridgeSensor, "btnAddBridgeSensor");
			this.btnAddBridgeSensor.Click += new System.EventHandler(this.btnAddSensor_Click);
			// 
			// btnAddICP
			// 
			this.btnAddICP.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnAddICP.Image = global::SELDAVIK.SensorDatabase.Properties.Resources.ICP;
			this.btnAddICP.Name = "btnAddICP";
			resources.ApplyResources(this.btnAddICP, "btnAddICP");
			this.btnAddICP.Click += new System.EventHandler(this.btnAddSensor_Click);
			// 
			// btnAddIndBridgeSensor
			// 
			this.btnAddIndBridgeSensor.BeginGroup = true;
			this.btnAddIndBridgeSensor.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnAddIndBridgeSensor.Image = global::SELDAVIK.SensorDatabase.Properties.Resources.INDFullBridge;
			this.btnAddIndBridgeSensor.Name = "btnAddIndBridgeSensor";
			resources.ApplyResources(this.btnAddIndBridgeSensor, "btnAddIndBridgeSensor");
			this.btnAddIndBridgeSensor.Click += new System.EventHandler(this.btnAddSensor_Click);
			// 
			// btnAddLVDT
			// 
			this.btnAddLVDT.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnAddLVDT.Image = global::SELDAVIK.SensorDatabase.Properties.Resources.LVDT16_new;
			this.btnAddLVDT.Name = "btnAddLVDT";
			resources.ApplyResources(this.btnAddLVDT, "btnAddLVDT");
			this.btnAddLVDT.Click += new System.EventHandler(this.btnAddSensor_Click);
			// 
			// btnAddStrain
			// 
			this.btnAddStrain.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnAddStrain.Image = global::SELDAVIK.SensorDatabase.Properties.Resources.poti;
			this.btnAddStrain.Name = "btnAddStrain";
			resources.ApplyResources(this.btnAddStrain, "btnAddStrain");
			this.btnAddStrain.Click += new System.EventHandler(this.btnAddSensor_Click);
			// 
			// btnAddThermoCouple
			// 
			this.btnAddThermoCouple.BeginGroup = true;
			this.btnAddThermoCouple.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnAddThermoCouple.Image = global::SELDAVIK.SensorDatabase.Properties.Resources.ThermoCouple_new;
			this.btnAddThermoCouple.Name = "btnAddThermoCouple";
			resources.ApplyResources(this.btnAddThermoCouple, "btnAddThermoCouple");
			this.btnAddThermoCouple.Click += new System.EventHandler(this.btnAddSensor_Click);
			// 
			// btnAddThermoPT
			// 
			this.btnAddThermoPT.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnAddThermoPT.Image = global::SELDAVIK.SensorDatabase.Properties.Resources.ThermoTP_new;
			this.btnAddThermoPT.Name = "btnAddThermoPT";
			resources.ApplyResources(this.btnAddThermoPT, "btnAddThermoPT");
			this.btnAddThermoPT.Click += new System.EventHandler(this.btnAddSensor_Click);
			// 
			// btnAddResistor
			// 
			this.btnAddResistor.BeginGroup = true;
			this.btnAddResistor.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnAddResistor.Image = global::SELDAVIK.SensorDatabase.Properties.Resources.Resistor;
			this.btnAddResistor.Name = "btnAddResistor";
			resources.ApplyResources(this.btnAddResistor, "btnAddResistor");
			this.btnAddResistor.Click += new System.EventHandler(this.btnAddSensor_Click);
			// 
			// btnAddCurrentSensor
			// 
			this.btnAddCurrentSensor.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnAddCurrentSensor.Image = global::SELDAVIK.SensorDatabase.Properties.Resources.Current_new;
			this.btnAddCurrentSensor.Name = "btnAddCurrentSensor";
			resources.ApplyResources(this.btnAddCurrentSensor, "btnAddCurrentSensor");
			this.btnAddCurrentSensor.Click += new System.EventHandler(this.btnAddSensor_Click);
			// 
			// btnAddVoltageSensor
			// 
			this.btnAddVoltageSensor.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnAddVoltageSensor.Image = global::SELDAVIK.SensorDatabase.Properties.Resources.Voltage16_new;
			this.btnAddVoltageSensor.Name = "btnAddVoltageSensor";
			resources.ApplyResources(this.btnAddVoltageSensor, "btnAddVoltageSensor");
			this.btnAddVoltageSensor.Click += new System.EventHandler(this.btnAddSensor_Click);
			// 
			// btnAddFrequnecySensor
			// 
			this.btnAddFrequnecySensor.BeginGroup = true;
			this.btnAddFrequnecySensor.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnAddFrequnecySensor.Image = global::SELDAVIK.SensorDatabase.Properties.Resources.Frequency_new;
			this.btnAddFrequnecySensor.Name = "btnAddFrequnecySensor";
			resources.ApplyResources(this.btnAddFrequnecySensor, "btnAddFrequnecySensor");
			this.btnAddFrequnecySensor.Click += new System.EventHandler(this.btnAddSensor_Click);
			// 
			// btnAddInductiveFrequency
			// 
			this.btnAddInductiveFrequency.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnAddInductiveFrequency.Image = global::SELDAVIK.SensorDatabase.Properties.Resources.InductiveFrequency;
			this.btnAddInductiveFrequency.Name = "btnAddInductiveFrequency";
			resources.ApplyResources(this.btnAddInductiveFrequency, "btnAddInductiveFrequency");
			this.btnAddInductiveFrequency.Click += new System.EventHandler(this.btnAddSensor_Click);
			// 
			// btnAddCrankshaftFrequency
			// 
			this.btnAddCrankshaftFrequency.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnAddCrankshaftFrequency.Image = global::SELDAVIK.SensorDatabase.Properties.Resources.Frequency_new;
			this.btnAddCrankshaftFrequency.Name = "btnAddCrankshaftFrequency";
			resources.ApplyResources(this.btnAddCrankshaftFrequency, "btnAddCrankshaftFrequency");
			this.btnAddCrankshaftFrequency.Click += new System.EventHandler(this.btnAddSensor_Click);
			// 
			// btnAddIndCrankshaftFrequency
			// 
			this.btnAddIndCrankshaftFrequency.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnAddIndCrankshaftFrequency.Image = global::SELDAVIK.SensorDatabase.Properties.Resources.InductiveFrequency;
			this.btnAddIndCrankshaftFrequency.Name = "btnAddIndCrankshaftFrequency";
			resources.ApplyResources(this.btnAddIndCrankshaftFrequency, "btnAddIndCrankshaftFrequency");
			this.btnAddIndCrankshaftFrequency.Click += new System.EventHandler(this.btnAddSensor_Click);
			// 
			// btnAddPWM
			// 
			this.btnAddPWM.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnAddPWM.Image = global::SELDAVIK.SensorDatabase.Properties.Resources.PWM_new;
			this.btnAddPWM.Name = "btnAddPWM";
			resources.ApplyResources(this.btnAddPWM, "btnAddPWM");
			this.btnAddPWM.Click += new System.EventHandler(this.btnAddSensor_Click);
			// 
			// btnAddCounter
			// 
			this.btnAddCounter.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnAddCounter.Image = global::SELDAVIK.SensorDatabase.Properties.Resources.Pulse_new;
			this.btnAddCounter.Name = "btnAddCounter";
			resources.ApplyResources(this.btnAddCounter, "btnAddCounter");
			this.btnAddCounter.Click += new System.EventHandler(this.btnAddSensor_Click);
			// 
			// btnAddInductiveCounterSensor
			// 
			this.btnAddInductiveCounterSensor.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnAddInductiveCounterSensor.Image = global::SELDAVIK.SensorDatabase.Properties.Resources.InductiveCounter;
			this.btnAddInductiveCounterSensor.Name = "btnAddInductiveCounterSensor";
			resources.ApplyResources(this.btnAddInductiveCounterSensor, "btnAddInductiveCounterSensor");
			this.btnAddInductiveCounterSensor.Click += new System.EventHandler(this.btnAddSensor_Click);
			// 
			// btnAddCrankshaftCounter
			// 
			this.btnAddCrankshaftCounter.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnAddCrankshaftCounter.Image = global::SELDAVIK.SensorDatabase.Properties.Resources.Pulse_new;
			this.btnAddCrankshaftCounter.Name = "btnAddCrankshaftCounter";
			resources.ApplyResources(this.btnAddCrankshaftCounter, "btnAddCrankshaftCounter");
			this.btnAddCrankshaftCounter.Click += new System.EventHandler(this.btnAddSensor_Click);
			// 
			// btnAddIndCrankshaftCounter
			// 
			this.btnAddIndCrankshaftCounter.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnAddIndCrankshaftCounter.Image = global::SELDAVIK.SensorDatabase.Properties.Resources.InductiveCounter;
			this.btnAddIndCrankshaftCounter.Name = "btnAddIndCrankshaftCounter";
			resources.ApplyResources(this.btnAddIndCrankshaftCounter, "btnAddIndCrankshaftCounter");
			this.btnAddIndCrankshaftCounter.Click += new System.EventHandler(this.btnAddSensor_Click);
			// 
			// btnAddLVDTSensor
			// 
			this.btnAddLVDTSensor.BeginGroup = true;
			this.btnAddLVDTSensor.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnAddLVDTSensor.Image = global::SELDAVIK.SensorDatabase.Properties.Resources.SSI;
			this.btnAddLVDTSensor.Name = "btnAddLVDTSensor";
			resources.ApplyResources(this.btnAddLVDTSensor, "btnAddLVDTSensor");
			this.btnAddLVDTSensor.Click += new System.EventHandler(this.btnAddSensor_Click);
			// 
			// btnAddCan
			// 
			this.btnAddCan.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnAddCan.Image = global::SELDAVIK.SensorDatabase.Properties.Resources.can2;
			this.btnAddCan.Name = "btnAddCan";
			resources.ApplyResources(this.btnAddCan, "btnAddCan");
			this.btnAddCan.Click += new System.EventHandler(this.btnAddSensor_Click);
			// 
			// biOpticalStrain
			// 
			this.biOpticalStrain.BeginGroup = true;
			this.biOpticalStrain.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.biOpticalStrain.Image = global::SELDAVIK.SensorDatabase.Properties.Resources.OpticalStrain16;
			this.biOpticalStrain.Name = "biOpticalStrain";
			resources.ApplyResources(this.biOpticalStrain, "biOpticalStrain");
			this.biOpticalStrain.Click += new System.EventHandler(this.btnAddSensor_Click);
			// 
			// biOpticalTemperature
			// 
			this.biOpticalTemperature.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.biOpticalTemperature.Image = global::SELDAVIK.SensorDatabase.Properties.Resources.OpticalTemperature16;
			this.biOpticalTemperature.Name = "biOpticalTemperature";
			resources.ApplyResources(this.biOpticalTemperature, "biOpticalTemperature");
			this.biOpticalTemperature.Click += new System.EventHandler(this.btnAddSensor_Click);
			// 
			// biOpticalAcceleration
			// 
			this.biOpticalAcceleration.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.biOpticalAcceleration.Image = global::SELDAVIK.SensorDatabase.Properties.Resources.OpticalAcceleration16;
			this.biOpticalAcceleration.Name = "biOpticalAcceleration";
			resources.ApplyResources(this.biOpticalAcceleration, "biOpticalAcceleration");
			this.biOpticalAcceleration.Click += new System.EventHandler(this.btnAddSensor_Click);
			// 
			// biOpticalGeneric
			// 
			this.biOpticalGeneric.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.biOpticalGeneric.Image = global::SELDAVIK.SensorDatabase.Properties.Resources.OpticalGeneric16;
			this.biOpticalGeneric.Name = "biOpticalGeneric";
			resources.ApplyResources(this.biOpticalGeneric, "biOpticalGeneric");
			this.biOpticalGeneric.Click += new System.EventHandler(this.btnAddSensor_Click);
			// 
			// biOpticalWavelength
			// 
			this.biOpticalWavelength.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.biOpticalWavelength.Image = global::SELDAVIK.SensorDatabase.Properties.Resources.OpticalWavelength16;
			this.biOpticalWavelength.Name = "biOpticalWavelength";
			resources.ApplyResources(this.biOpticalWavelength, "biOpticalWavelength");
			this.biOpticalWavelength.Click += new System.EventHandler(this.btnAddSensor_Click);
			// 
			// btnDeleteSensor
			// 
			this.btnDeleteSensor.Image = global::SELDAVIK.SensorDatabase.Properties.Resources.DeleteSensor;
			this.btnDeleteSensor.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.btnDeleteSensor.KeyTips = "SD";
			this.btnDeleteSensor.Name = "btnDeleteSensor";
			this.superTooltipWithLink.SetSuperTooltip(this.btnDeleteSensor, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("btnDeleteSensor.SuperTooltip"), resources.GetString("btnDeleteSensor.SuperTooltip1"), resources.GetString("btnDeleteSensor.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("btnDeleteSensor.SuperTooltip3"))), global::SELDAVIK.SensorDatabase.Properties.Resources.question_st, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("btnDeleteSensor.SuperTooltip4")))));
			resources.ApplyResources(this.btnDeleteSensor, "btnDeleteSensor");
			this.btnDeleteSensor.Click += new System.EventHandler(this.btnDeleteSensor_Click);
			// 
			// rbGroupEdit
			// 
			this.rbGroupEdit.AutoOverflowEnabled = true;
			// 
			// 
			// 
			this.rbGroupEdit.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.rbGroupEdit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rbGroupEdit.ContainerControlProcessDialogKey = true;
			resources.ApplyResources(this.rbGroupEdit, "rbGroupEdit");
			this.rbGroupEdit.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
			this.btnAddGroup,
			this.btnDeleteGroup});
			this.rbGroupEdit.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
			this.rbGroupEdit.Name = "rbGroupEdit";
			this.rbGroupEdit.ResizeItemsToFit = false;
			this.rbGroupEdit.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
			// 
			// 
			// 
			this.rbGroupEdit.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.rbGroupEdit.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rbGroupEdit.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
			// 
			// btnAddGroup
			// 
			this.btnAddGroup.Icon = ((System.Drawing.Icon)(resources.GetObject("btnAddGroup.Icon")));
			this.btnAddGroup.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.btnAddGroup.KeyTips = "GA";
			this.btnAddGroup.Name = "btnAddGroup";
			this.superTooltipWithLink.SetSuperTooltip(this.btnAddGroup, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("btnAddGroup.SuperTooltip"), resources.GetString("btnAddGroup.SuperTooltip1"), resources.GetString("btnAddGroup.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("btnAddGroup.SuperTooltip3"))), global::SELDAVIK.SensorDatabase.Properties.Resources.question_st, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("btnAddGroup.SuperTooltip4")))));
			resources.ApplyResources(this.btnAddGroup, "btnAddGroup");
			this.btnAddGroup.Click += new System.EventHandler(this.btnAddGroup_Click);
			// 
			// btnDeleteGroup
			// 
			this.btnDeleteGroup.Icon = ((System.Drawing.Icon)(resources.GetObject("btnDeleteGroup.Icon")));
			this.btnDeleteGroup.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.btnDeleteGroup.KeyTips = "GD";
			this.btnDeleteGroup.Name = "btnDeleteGroup";
			this.superTooltipWithLink.SetSuperTooltip(this.btnDeleteGroup, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("btnDeleteGroup.SuperTooltip"), resources.GetString("btnDeleteGroup.SuperTooltip1"), resources.GetString("btnDeleteGroup.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("btnDeleteGroup.SuperTooltip3"))), global::SELDAVIK.SensorDatabase.Properties.Resources.question_st, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("btnDeleteGroup.SuperTooltip4")))));
			resources.ApplyResources(this.btnDeleteGroup, "btnDeleteGroup");
			this.btnDeleteGroup.Click += new System.EventHandler(this.btnDeleteGroup_Click);
			// 
			// rbCanDatabase
			// 
			this.rbCanDatabase.AutoOverflowEnabled = true;
			// 
			// 
			// 
			this.rbCanDatabase.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.rbCanDatabase.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rbCanDatabase.ContainerControlProcessDialogKey = true;
			resources.ApplyResources(this.rbCanDatabase, "rbCanDatabase");
			this.rbCanDatabase.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
			this.btnAddCanDatabase,
			this.btnRemoveCanDatabase});
			this.rbCanDatabase.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
			this.rbCanDatabase.Name = "rbCanDatabase";
			this.rbCanDatabase.ResizeItemsToFit = false;
			this.rbCanDatabase.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
			// 
			// 
			// 
			this.rbCanDatabase.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.rbCanDatabase.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rbCanDatabase.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
			// 
			// btnAddCanDatabase
			// 
			this.btnAddCanDatabase.Icon = ((System.Drawing.Icon)(resources.GetObject("btnAddCanDatabase.Icon")));
			this.btnAddCanDatabase.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.btnAddCanDatabase.KeyTips = "CA";
			this.btnAddCanDatabase.Name = "btnAddCanDatabase";
			this.superTooltipWithLink.SetSuperTooltip(this.btnAddCanDatabase, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("btnAddCanDatabase.SuperTooltip"), resources.GetString("btnAddCanDatabase.SuperTooltip1"), resources.GetString("btnAddCanDatabase.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("btnAddCanDatabase.SuperTooltip3"))), global::SELDAVIK.SensorDatabase.Properties.Resources.question_st, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("btnAddCanDatabase.SuperTooltip4")))));
			resources.ApplyResources(this.btnAddCanDatabase, "btnAddCanDatabase");
			this.btnAddCanDatabase.Click += new System.EventHandler(this.btnAddCanDatabase_Click);
			// 
			// btnRemoveCanDatabase
			// 
			this.btnRemoveCanDatabase.Enabled = false;
			this.btnRemoveCanDatabase.Icon = ((System.Drawing.Icon)(resources.GetObject("btnRemoveCanDatabase.Icon")));
			this.btnRemoveCanDatabase.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.btnRemoveCanDatabase.KeyTips = "CR";
			this.btnRemoveCanDatabase.Name = "btnRemoveCanDatabase";
			this.superTooltipWithLink.SetSuperTooltip(this.btnRemoveCanDatabase, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("btnRemoveCanDatabase.SuperTooltip"), resources.GetString("btnRemoveCanDatabase.SuperTooltip1"), resources.GetString("btnRemoveCanDatabase.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("btnRemoveCanDatabase.SuperTooltip3"))), global::SELDAVIK.SensorDatabase.Properties.Resources.question_st, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("btnRemoveCanDatabase.SuperTooltip4")))));
			resources.ApplyResources(this.btnRemoveCanDatabase, "btnRemoveCanDatabase");
			this.btnRemoveCanDatabase.Click += new System.EventHandler(this.btnRemoveCanDatabase_Click);
			// 
			// rbDatabaseEdit
			// 
			this.rbDatabaseEdit.AutoOverflowEnabled = true;
			// 
			// 
			// 
			this.rbDatabaseEdit.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.rbDatabaseEdit.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rbDatabaseEdit.ContainerControlProcessDialogKey = true;
			resources.ApplyResources(this.rbDatabaseEdit, "rbDatabaseEdit");
			this.rbDatabaseEdit.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
			this.btnNewDatabase,
			this.btnOpenDatabase,
			this.btnRemoveDatabase,
			this.btnSaveDatabase,
			this.btnSortDatabase});
			this.rbDatabaseEdit.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
			this.rbDatabaseEdit.Name = "rbDatabaseEdit";
			this.rbDatabaseEdit.ResizeItemsToFit = false;
			this.rbDatabaseEdit.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
			// 
			// 
			// 
			this.rbDatabaseEdit.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.rbDatabaseEdit.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.rbDatabaseEdit.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
			// 
			// btnNewDatabase
			// 
			this.btnNewDatabase.Image = global::SELDAVIK.SensorDatabase.Properties.Resources.Database_New24;
			this.btnNewDatabase.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.btnNewDatabase.KeyTips = "UN";
			this.btnNewDatabase.Name = "btnNewDatabase";
			this.superTooltipWithLink.SetSuperTooltip(this.btnNewDatabase, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("btnNewDatabase.SuperTooltip"), resources.GetString("btnNewDatabase.SuperTooltip1"), resources.GetString("btnNewDatabase.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("btnNewDatabase.SuperTooltip3"))), global::SELDAVIK.SensorDatabase.Properties.Resources.question_st, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("btnNewDatabase.SuperTooltip4")))));
			resources.ApplyResources(this.btnNewDatabase, "btnNewDatabase");
			this.btnNewDatabase.Click += new System.EventHandler(this.btnNewDatabase_Click);
			// 
			// btnOpenDatabase
			// 
			this.btnOpenDatabase.Icon = ((System.Drawing.Icon)(resources.GetObject("btnOpenDatabase.Icon")));
			this.btnOpenDatabase.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.btnOpenDatabase.KeyTips = "UA";
			this.btnOpenDatabase.Name = "btnOpenDatabase";
			this.superTooltipWithLink.SetSuperTooltip(this.btnOpenDatabase, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("btnOpenDatabase.SuperTooltip"), resources.GetString("btnOpenDatabase.SuperTooltip1"), resources.GetString("btnOpenDatabase.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("btnOpenDatabase.SuperTooltip3"))), global::SELDAVIK.SensorDatabase.Properties.Resources.question_st, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("btnOpenDatabase.SuperTooltip4")))));
			resources.ApplyResources(this.btnOpenDatabase, "btnOpenDatabase");
			this.btnOpenDatabase.Click += new System.EventHandler(this.btnOpenDatabase_Click);
			// 
			// btnRemoveDatabase
			// 
			this.btnRemoveDatabase.Enabled = false;
			this.btnRemoveDatabase.Icon = ((System.Drawing.Icon)(resources.GetObject("btnRemoveDatabase.Icon")));
			this.btnRemoveDatabase.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.btnRemoveDatabase.KeyTips = "UR";
			this.btnRemoveDatabase.Name = "btnRemoveDatabase";
			this.superTooltipWithLink.SetSuperTooltip(this.btnRemoveDatabase, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("btnRemoveDatabase.SuperTooltip"), resources.GetString("btnRemoveDatabase.SuperTooltip1"), resources.GetString("btnRemoveDatabase.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("btnRemoveDatabase.SuperTooltip3"))), global::SELDAVIK.SensorDatabase.Properties.Resources.question_st, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("btnRemoveDatabase.SuperTooltip4")))));
			resources.ApplyResources(this.btnRemoveDatabase, "btnRemoveDatabase");
			this.btnRemoveDatabase.Click += new System.EventHandler(this.btnRemoveDatabase_Click);
			// 
			// btnSaveDatabase
			// 
			this.btnSaveDatabase.Enabled = false;
			this.btnSaveDatabase.Image = global::SELDAVIK.SensorDatabase.Properties.Resources.Database_Save24;
			this.btnSaveDatabase.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.btnSaveDatabase.KeyTips = "US";
			this.btnSaveDatabase.Name = "btnSaveDatabase";
			resources.ApplyResources(this.btnSaveDatabase, "btnSaveDatabase");
			this.superTooltipWithLink.SetSuperTooltip(this.btnSaveDatabase, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("btnSaveDatabase.SuperTooltip"), resources.GetString("btnSaveDatabase.SuperTooltip1"), resources.GetString("btnSaveDatabase.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("btnSaveDatabase.SuperTooltip3"))), global::SELDAVIK.SensorDatabase.Properties.Resources.question_st, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("btnSaveDatabase.SuperTooltip4")))));
			this.btnSaveDatabase.Click += new System.EventHandler(this.btnSaveDatabase_Click);
			// 
			// btnSortDatabase
			// 
			this.btnSortDatabase.AutoExpandOnClick = true;
			this.btnSortDatabase.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnSortDatabase.Icon = ((System.Drawing.Icon)(resources.GetObject("btnSortDatabase.Icon")));
			this.btnSortDatabase.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.btnSortDatabase.KeyTips = "UO";
			this.btnSortDatabase.Name = "btnSortDatabase";
			this.btnSortDatabase.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
			this.btnSortByPositionInDatabase,
			this.btnSortBySNR,
			this.btnSortByDescription,
			this.btnSortByGenericType});
			this.btnSortDatabase.SubItemsExpandWidth = 28;
			this.superTooltipWithLink.SetSuperTooltip(this.btnSortDatabase, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("btnSortDatabase.SuperTooltip"), resources.GetString("btnSortDatabase.SuperTooltip1"), resources.GetString("btnSortDatabase.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("btnSortDatabase.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("btnSortDatabase.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("btnSortDatabase.SuperTooltip5")))));
			resources.ApplyResources(this.btnSortDatabase, "btnSortDatabase");
			// 
			// btnSortByPositionInDatabase
			// 
			this.btnSortByPositionInDatabase.AutoCheckOnClick = true;
			this.btnSortByPositionInDatabase.BeginGroup = true;
			this.btnSortByPositionInDatabase.Checked = true;
			this.btnSortByPositionInDatabase.KeyTips = "P";
			this.btnSortByPositionInDatabase.Name = "btnSortByPositionInDatabase";
			this.btnSortByPositionInDatabase.OptionGroup = "SortOptions";
			resources.ApplyResources(this.btnSortByPositionInDatabase, "btnSortByPositionInDatabase");
			this.btnSortByPositionInDatabase.Click += new System.EventHandler(this.btnSortDatabase_Click);
			// 
			// btnSortBySNR
			// 
			this.btnSortBySNR.AutoCheckOnClick = true;
			this.btnSortBySNR.KeyTips = "S";
			this.btnSortBySNR.Name = "btnSortBySNR";
			this.btnSortBySNR.OptionGroup = "SortOptions";
			resources.ApplyResources(this.btnSortBySNR, "btnSortBySNR");
			this.btnSortBySNR.Click += new System.EventHandler(this.btnSortDatabase_Click);
			// 
			// btnSortByDescription
			// 
			this.btnSortByDescription.AutoCheckOnClick = true;
			this.btnSortByDescription.KeyTips = "D";
			this.btnSortByDescription.Name = "btnSortByDescription";
			this.btnSortByDescription.OptionGroup = "SortOptions";
			resources.ApplyResources(this.btnSortByDescription, "btnSortByDescription");
			this.btnSortByDescription.Click += new System.EventHandler(this.btnSortDatabase_Click);
			// 
			// btnSortByGenericType
			// 
			this.btnSortByGenericType.AutoCheckOnClick = true;
			this.btnSortByGenericType.KeyTips = "T";
			this.btnSortByGenericType.Name = "btnSortByGenericType";
			this.btnSortByGenericType.OptionGroup = "SortOptions";
			resources.ApplyResources(this.btnSortByGenericType, "btnSortByGenericType");
			this.btnSortByGenericType.Click += new System.EventHandler(this.btnSortDatabase_Click);
			// 
			// biFileMenu
			// 
			this.biFileMenu.AutoExpandOnClick = true;
			// 
			// 
			// 
			this.biFileMenu.BackstageTab = this.superTabControl1;
			this.biFileMenu.CanCustomize = false;
			this.biFileMenu.HotTrackingStyle = DevComponents.DotNetBar.eHotTrackingStyle.Image;
			this.biFileMenu.ImageFixedSize = new System.Drawing.Size(16, 16);
			this.biFileMenu.ImagePaddingHorizontal = 0;
			this.biFileMenu.ImagePaddingVertical = 0;
			this.biFileMenu.KeyTips = "F";
			this.biFileMenu.Name = "biFileMenu";
			this.biFileMenu.ShowSubItems = false;
			resources.ApplyResources(this.biFileMenu, "biFileMenu");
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
			this.superTabControl1.Controls.Add(this.superTabControlPanel1);
			this.superTabControl1.Controls.Add(this.superTabControlPanel4);
			this.superTabControl1.Controls.Add(this.superTabControlPanel2);
			this.superTabControl1.Controls.Add(this.superTabControlPanel3);
			this.superTabControl1.ItemPadding.Left = 6;
			this.superTabControl1.ItemPadding.Right = 4;
			this.superTabControl1.ItemPadding.Top = 4;
			this.superTabControl1.Name = "superTabControl1";
			this.superTabControl1.ReorderTabsEnabled = false;
			this.superTabControl1.SelectedTabIndex = 6;
			this.superTabControl1.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Left;
			this.superTabControl1.TabHorizontalSpacing = 16;
			this.superTabControl1.Tabs.AddRange(new DevComponents.DotNetBar.BaseItem[] {
			this.stiRecent,
			this.stiUserDB,
			this.stiCanDB,
			this.stiHelp,
			this.bOptions,
			this.smbExit});
			this.superTabControl1.TabStyle = DevComponents.DotNetBar.eSuperTabStyle.Office2010BackstageBlue;
			this.superTabControl1.TabVerticalSpacing = 8;
			// 
			// superTabControlPanel1
			// 
			resources.ApplyResources(this.superTabControlPanel1, "superTabControlPanel1");
			this.superTabControlPanel1.BackgroundImagePosition = DevComponents.DotNetBar.eStyleBackgroundImage.BottomRight;
			this.superTabControlPanel1.Controls.Add(this.cmbRecentContext);
			this.superTabControlPanel1.Controls.Add(this.panelEx2);
			this.superTabControlPanel1.Controls.Add(this.panelEx1);
			this.superTabControlPanel1.Name = "superTabControlPanel1";
			this.superTabControlPanel1.TabItem = this.stiRecent;
			this.superTabControlPanel1.Resize += new System.EventHandler(this.stcpRecent_Resize);
			// 
			// cmbRecentContext
			// 
			this.cmbRecentContext.AntiAlias = true;
			this.cmbRecentContext.DockSide = DevComponents.DotNetBar.eDockSide.Document;
			resources.ApplyResources(this.cmbRecentContext, "cmbRecentContext");
			// 
			// 
			// 
			this.cmbRecentContext.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
			this.bixPinnedEntryContext});
			this.cmbRecentContext.Name = "cmbRecentContext";
			this.cmbRecentContext.Stretch = true;
			this.cmbRecentContext.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
			this.cmbRecentContext.TabStop = false;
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
			// recentPlacesItemPanel
			// 
			resources.ApplyResources(this.recentPlacesItemPanel, "recentPlacesItemPanel");
			// 
			// 
			// 
			this.recentPlacesItemPanel.BackgroundStyle.BackColor = System.Drawing.Color.FromArgb(175, 255, 255, 255);
			this.recentPlacesItemPanel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.recentPlacesItemPanel.ContainerControlProcessDialogKey = true;
			this.cmbRecentContext.SetContextMenuEx(this.recentPlacesItemPanel, this.bixPinnedEntryContext);
			this.recentPlacesItemPanel.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
			this.lbliRecentPlacesSeparator});
			this.recentPlacesItemPanel.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
			this.recentPlacesItemPanel.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
			this.recentPlacesItemPanel.Name = "recentPlacesItemPanel";
			this.recentPlacesItemPanel.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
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
			// recentFilesItemPanel
			// 
			resources.ApplyResources(this.recentFilesItemPanel, "recentFilesItemPanel");
			// 
			// 
			// 
			this.recentFilesItemPanel.BackgroundStyle.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
			this.recentFilesItemPanel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.recentFilesItemPanel.ContainerControlProcessDialogKey = true;
			this.cmbRecentContext.SetContextMenuEx(this.recentFilesItemPanel, this.bixPinnedEntryContext);
			this.recentFilesItemPanel.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
			this.lbliRecentFilesSeparator});
			this.recentFilesItemPanel.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
			this.recentFilesItemPanel.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
			this.recentFilesItemPanel.Name = "recentFilesItemPanel";
			this.recentFilesItemPanel.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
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
			// panelEx2
			// 
			this.panelEx2.CanvasColor = System.Drawing.Color.Transparent;
			this.panelEx2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
			this.panelEx2.Controls.Add(this.recentPlacesItemPanel);
			this.panelEx2.Controls.Add(this.labelX2);
			resources.ApplyResources(this.panelEx2, "panelEx2");
			this.panelEx2.Name = "panelEx2";
			this.panelEx2.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelEx2.Style.BackColor1.Color = System.Drawing.Color.Transparent;
			this.panelEx2.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panelEx2.Style.BorderColor.Color = System.Drawing.Color.Silver;
			this.panelEx2.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Left;
			this.panelEx2.Style.GradientAngle = 90;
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
			this.labelX2.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
			// 
			// panelEx1
			// 
			this.panelEx1.CanvasColor = System.Drawing.Color.Transparent;
			this.panelEx1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
			this.panelEx1.Controls.Add(this.recentFilesItemPanel);
			this.panelEx1.Controls.Add(this.labelX1);
			resources.ApplyResources(this.panelEx1, "panelEx1");
			this.panelEx1.Name = "panelEx1";
			this.panelEx1.Style.Alignment = System.Drawing.StringAlignment.Center;
			this.panelEx1.Style.BackColor1.Color = System.Drawing.Color.Transparent;
			this.panelEx1.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.panelEx1.Style.BorderSide = DevComponents.DotNetBar.eBorderSide.Right;
			this.panelEx1.Style.GradientAngle = 90;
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
			this.labelX1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
			// 
			// stiRecent
			// 
			this.stiRecent.AttachedControl = this.superTabControlPanel1;
			this.stiRecent.GlobalItem = false;
			this.stiRecent.KeyTips = "R";
			this.stiRecent.Name = "stiRecent";
			resources.ApplyResources(this.stiRecent, "stiRecent");
			// 
			// superTabControlPanel4
			// 
			resources.ApplyResources(this.superTabControlPanel4, "superTabControlPanel4");
			this.superTabControlPanel4.BackgroundImagePosition = DevComponents.DotNetBar.eStyleBackgroundImage.BottomRight;
			this.superTabControlPanel4.Controls.Add(this.panelEx5);
			this.superTabControlPanel4.Controls.Add(this.panelEx4);
			this.superTabControlPanel4.Name = "superTabControlPanel4";
			this.superTabControlPanel4.TabItem = this.stiHelp;
			// 
			// panelEx5
			// 
			this.panelEx5.CanvasColor = System.Drawing.Color.Transparent;
			this.panelEx5.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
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
			this.itemPanel3.BackgroundStyle.BackColor = System.Drawing.Color.FromArgb(255, 255, 255);
			this.itemPanel3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.itemPanel3.ContainerControlProcessDialogKey = true;
			this.itemPanel3.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
			this.biContactUs});
			this.itemPanel3.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
			this.itemPanel3.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
			this.itemPanel3.Name = "itemPanel3";
			this.itemPanel3.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
			// 
			// biContactUs
			// 
			this.biContactUs.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.biContactUs.Command = this.cmdBrowse;
			resources.ApplyResources(this.biContactUs, "biContactUs");
			this.biContactUs.ForeColor = System.Drawing.Color.Black;
			this.biContactUs.Image = ((System.Drawing.Image)(resources.GetObject("biContactUs.Image")));
			this.biContactUs.Name = "biContactUs";
			// 
			// cmdBrowse
			// 
			this.cmdBrowse.Name = "cmdBrowse";
			this.cmdBrowse.Executed += new System.EventHandler(this.cmdBrowse_Executed);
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
			this.labelX10.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
			// 
			// panelEx4
			// 
			this.panelEx4.CanvasColor = System.Drawing.Color.Transparent;
			this.panelEx4.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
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
			this.itemPanel4.BackgroundStyle.BackColor = System.Drawing.Color.FromArgb(175, 255, 255, 255);
			this.itemPanel4.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.itemPanel4.ContainerControlProcessDialogKey = true;
			this.itemPanel4.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
			this.lblVersion});
			this.itemPanel4.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
			this.itemPanel4.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
			this.itemPanel4.Name = "itemPanel4";
			this.itemPanel4.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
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
			this.labelX9.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
			// 
			// pictureBox1
			// 
			this.pictureBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(67)))), ((int)(((byte)(70)))), ((int)(((byte)(120)))));
			resources.ApplyResources(this.pictureBox1, "pictureBox1");
			this.pictureBox1.Name = "pictureBox1";
			this.pictureBox1.TabStop = false;
			// 
			// stiHelp
			// 
			this.stiHelp.AttachedControl = this.superTabControlPanel4;
			this.stiHelp.GlobalItem = false;
			this.stiHelp.KeyTips = "H";
			this.stiHelp.Name = "stiHelp";
			resources.ApplyResources(this.stiHelp, "stiHelp");
			// 
			// superTabControlPanel2
			// 
			resources.ApplyResources(this.superTabControlPanel2, "superTabControlPanel2");
			this.superTabControlPanel2.BackgroundImagePosition = DevComponents.DotNetBar.eStyleBackgroundImage.BottomRight;
			this.superTabControlPanel2.Controls.Add(this.itemPanel1);
			this.superTabControlPanel2.Controls.Add(this.labelX3);
			this.superTabControlPanel2.Name = "superTabControlPanel2";
			this.superTabControlPanel2.TabItem = this.stiUserDB;
			// 
			// itemPanel1
			// 
			resources.ApplyResources(this.itemPanel1, "itemPanel1");
			this.itemPanel1.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.itemPanel1.BackgroundStyle.BackColor = System.Drawing.Color.FromArgb(175, 255, 255, 255);
			this.itemPanel1.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.itemPanel1.ContainerControlProcessDialogKey = true;
			this.itemPanel1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
			this.biNewUserDB,
			this.biOpenUserDB,
			this.biRemoveUserDB,
			this.biSaveUserDB});
			this.itemPanel1.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
			this.itemPanel1.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
			this.itemPanel1.MultiLine = true;
			this.itemPanel1.Name = "itemPanel1";
			this.itemPanel1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
			// 
			// biNewUserDB
			// 
			this.biNewUserDB.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.biNewUserDB.Image = global::SELDAVIK.SensorDatabase.Properties.Resources.Database_New64;
			this.biNewUserDB.KeyTips = "N";
			this.biNewUserDB.Name = "biNewUserDB";
			resources.ApplyResources(this.biNewUserDB, "biNewUserDB");
			this.biNewUserDB.Click += new System.EventHandler(this.btnNewDatabase_Click);
			// 
			// biOpenUserDB
			// 
			this.biOpenUserDB.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.biOpenUserDB.Image = global::SELDAVIK.SensorDatabase.Properties.Resources.Database_Add64;
			this.biOpenUserDB.KeyTips = "O";
			this.biOpenUserDB.Name = "biOpenUserDB";
			resources.ApplyResources(this.biOpenUserDB, "biOpenUserDB");
			this.biOpenUserDB.Click += new System.EventHandler(this.btnOpenDatabase_Click);
			// 
			// biRemoveUserDB
			// 
			this.biRemoveUserDB.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.biRemoveUserDB.Image = global::SELDAVIK.SensorDatabase.Properties.Resources.Database_Remove64;
			this.biRemoveUserDB.KeyTips = "R";
			this.biRemoveUserDB.Name = "biRemoveUserDB";
			resources.ApplyResources(this.biRemoveUserDB, "biRemoveUserDB");
			this.biRemoveUserDB.Click += new System.EventHandler(this.btnRemoveDatabase_Click);
			// 
			// biSaveUserDB
			// 
			this.biSaveUserDB.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.biSaveUserDB.Image = global::SELDAVIK.SensorDatabase.Properties.Resources.Database_Save64;
			this.biSaveUserDB.KeyTips = "A";
			this.biSaveUserDB.Name = "biSaveUserDB";
			resources.ApplyResources(this.biSaveUserDB, "biSaveUserDB");
			this.biSaveUserDB.Click += new System.EventHandler(this.btnSaveDatabase_Click);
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
			this.labelX3.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
			// 
			// stiUserDB
			// 
			this.stiUserDB.AttachedControl = this.superTabControlPanel2;
			this.stiUserDB.GlobalItem = false;
			this.stiUserDB.KeyTips = "U";
			this.stiUserDB.Name = "stiUserDB";
			resources.ApplyResources(this.stiUserDB, "stiUserDB");
			// 
			// superTabControlPanel3
			// 
			resources.ApplyResources(this.superTabControlPanel3, "superTabControlPanel3");
			this.superTabControlPanel3.BackgroundImagePosition = DevComponents.DotNetBar.eStyleBackgroundImage.BottomRight;
			this.superTabControlPanel3.Controls.Add(this.itemPanel2);
			this.superTabControlPanel3.Controls.Add(this.labelX4);
			this.superTabControlPanel3.Name = "superTabControlPanel3";
			this.superTabControlPanel3.TabItem = this.stiCanDB;
			// 
			// itemPanel2
			// 
			resources.ApplyResources(this.itemPanel2, "itemPanel2");
			this.itemPanel2.BackColor = System.Drawing.Color.Transparent;
			// 
			// 
			// 
			this.itemPanel2.BackgroundStyle.BackColor = System.Drawing.Color.FromArgb(175, 255, 255, 255);
			this.itemPanel2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.itemPanel2.ContainerControlProcessDialogKey = true;
			this.itemPanel2.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
			this.biOpenCanDB,
			this.biRemoveCanDB});
			this.itemPanel2.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
			this.itemPanel2.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
			this.itemPanel2.MultiLine = true;
			this.itemPanel2.Name = "itemPanel2";
			this.itemPanel2.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
			// 
			// biOpenCanDB
			// 
			this.biOpenCanDB.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.biOpenCanDB.Image = global::SELDAVIK.SensorDatabase.Properties.Resources.Database_Add64;
			this.biOpenCanDB.KeyTips = "O";
			this.biOpenCanDB.Name = "biOpenCanDB";
			resources.ApplyResources(this.biOpenCanDB, "biOpenCanDB");
			this.biOpenCanDB.Click += new System.EventHandler(this.btnAddCanDatabase_Click);
			// 
			// biRemoveCanDB
			// 
			this.biRemoveCanDB.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.biRemoveCanDB.Image = global::SELDAVIK.SensorDatabase.Properties.Resources.Database_Remove64;
			this.biRemoveCanDB.KeyTips = "R";
			this.biRemoveCanDB.Name = "biRemoveCanDB";
			resources.ApplyResources(this.biRemoveCanDB, "biRemoveCanDB");
			this.biRemoveCanDB.Click += new System.EventHandler(this.btnRemoveCanDatabase_Click);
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
			this.labelX4.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2010;
			// 
			// stiCanDB
			// 
			this.stiCanDB.AttachedControl = this.superTabControlPanel3;
			this.stiCanDB.GlobalItem = false;
			this.stiCanDB.KeyTips = "C";
			this.stiCanDB.Name = "stiCanDB";
			resources.ApplyResources(this.stiCanDB, "stiCanDB");
			// 
			// bOptions
			// 
			this.bOptions.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.bOptions.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.bOptions.Image = ((System.Drawing.Image)(resources.GetObject("bOptions.Image")));
			this.bOptions.ImagePaddingHorizontal = 18;
			this.bOptions.ImagePaddingVertical = 10;
			this.bOptions.KeyTips = "P";
			this.bOptions.Name = "bOptions";
			this.bOptions.PopupSide = DevComponents.DotNetBar.ePopupSide.Right;
			this.bOptions.Stretch = true;
			this.bOptions.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
			this.bLanguage,
			this.bColorScheme});
			resources.ApplyResources(this.bOptions, "bOptions");
			// 
			// bLanguage
			// 
			this.bLanguage.Icon = ((System.Drawing.Icon)(resources.GetObject("bLanguage.Icon")));
			this.bLanguage.Name = "bLanguage";
			this.bLanguage.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
			this.bLanguageEnglish,
			this.bLanguageGerman});
			resources.ApplyResources(this.bLanguage, "bLanguage");
			// 
			// bLanguageEnglish
			// 
			this.bLanguageEnglish.Icon = ((System.Drawing.Icon)(resources.GetObject("bLanguageEnglish.Icon")));
			this.bLanguageEnglish.Name = "bLanguageEnglish";
			resources.ApplyResources(this.bLanguageEnglish, "bLanguageEnglish");
			this.bLanguageEnglish.Click += new System.EventHandler(this.bLanguageEnglish_Click);
			// 
			// bLanguageGerman
			// 
			this.bLanguageGerman.Icon = ((System.Drawing.Icon)(resources.GetObject("bLanguageGerman.Icon")));
			this.bLanguageGerman.Name = "bLanguageGerman";
			resources.ApplyResources(this.bLanguageGerman, "bLanguageGerman");
			this.bLanguageGerman.Click += new System.EventHandler(this.bLanguageGerman_Click);
			// 
			// bColorScheme
			// 
			this.bColorScheme.Icon = ((System.Drawing.Icon)(resources.GetObject("bColorScheme.Icon")));
			this.bColorScheme.Name = "bColorScheme";
			this.bColorScheme.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
			this.bBlueScheme,
			this.bBlackScheme,
			this.bSilverScheme});
			resources.ApplyResources(this.bColorScheme, "bColorScheme");
			// 
			// bBlueScheme
			// 
			this.bBlueScheme.Icon = ((System.Drawing.Icon)(resources.GetObject("bBlueScheme.Icon")));
			this.bBlueScheme.Name = "bBlueScheme";
			resources.ApplyResources(this.bBlueScheme, "bBlueScheme");
			this.bBlueScheme.Click += new System.EventHandler(this.bBlueScheme_Click);
			// 
			// bBlackScheme
			// 
			this.bBlackScheme.Icon = ((System.Drawing.Icon)(resources.GetObject("bBlackScheme.Icon")));
			this.bBlackScheme.Name = "bBlackScheme";
			resources.ApplyResources(this.bBlackScheme, "bBlackScheme");
			this.bBlackScheme.Click += new System.EventHandler(this.bBlackScheme_Click);
			// 
			// bSilverScheme
			// 
			this.bSilverScheme.Icon = ((System.Drawing.Icon)(resources.GetObject("bSilverScheme.Icon")));
			this.bSilverScheme.Name = "bSilverScheme";
			resources.ApplyResources(this.bSilverScheme, "bSilverScheme");
			this.bSilverScheme.Click += new System.EventHandler(this.bSilverScheme_Click);
			// 
			// smbExit
			// 
			this.smbExit.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.smbExit.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
			this.smbExit.Image = ((System.Drawing.Image)(resources.GetObject("smbExit.Image")));
			this.smbExit.ImagePaddingHorizontal = 18;
			this.smbExit.ImagePaddingVertical = 10;
			this.smbExit.KeyTips = "X";
			this.smbExit.Name = "smbExit";
			this.smbExit.Stretch = true;
			resources.ApplyResources(this.smbExit, "smbExit");
			this.smbExit.Click += new System.EventHandler(this.smbExit_Click);
			// 
			// rtEditDatabase
			// 
			this.rtEditDatabase.Checked = true;
			this.rtEditDatabase.KeyTips = "B";
			this.rtEditDatabase.Name = "rtEditDatabase";
			this.rtEditDatabase.Panel = this.ribbonPanel1;
			resources.ApplyResources(this.rtEditDatabase, "rtEditDatabase");
			// 
			// biShrinkRibbon
			// 
			this.biShrinkRibbon.Image = global::SELDAVIK.SensorDatabase.Properties.Resources.RibbonShrink;
			this.biShrinkRibbon.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
			this.biShrinkRibbon.Name = "biShrinkRibbon";
			this.superTooltipWithLink.SetSuperTooltip(this.biShrinkRibbon, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("biShrinkRibbon.SuperTooltip"), resources.GetString("biShrinkRibbon.SuperTooltip1"), resources.GetString("biShrinkRibbon.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("biShrinkRibbon.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("biShrinkRibbon.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biShrinkRibbon.SuperTooltip5"))), ((bool)(resources.GetObject("biShrinkRibbon.SuperTooltip6"))), ((bool)(resources.GetObject("biShrinkRibbon.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("biShrinkRibbon.SuperTooltip8")))));
			this.biShrinkRibbon.Click += new System.EventHandler(this.biShrinkExpandRibbon_Click);
			// 
			// biExpandRibbon
			// 
			this.biExpandRibbon.Image = global::SELDAVIK.SensorDatabase.Properties.Resources.RibbonExpand;
			this.biExpandRibbon.ItemAlignment = DevComponents.DotNetBar.eItemAlignment.Far;
			this.biExpandRibbon.Name = "biExpandRibbon";
			this.superTooltipWithLink.SetSuperTooltip(this.biExpandRibbon, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("biExpandRibbon.SuperTooltip"), resources.GetString("biExpandRibbon.SuperTooltip1"), resources.GetString("biExpandRibbon.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("biExpandRibbon.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("biExpandRibbon.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biExpandRibbon.SuperTooltip5"))), ((bool)(resources.GetObject("biExpandRibbon.SuperTooltip6"))), ((bool)(resources.GetObject("biExpandRibbon.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("biExpandRibbon.SuperTooltip8")))));
			this.biExpandRibbon.Click += new System.EventHandler(this.biShrinkExpandRibbon_Click);
			// 
			// btnAbout
			// 
			this.btnAbout.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.btnAbout.Image = global::SELDAVIK.SensorDatabase.Properties.Resources.get_info;
			this.btnAbout.Name = "btnAbout";
			this.superTooltipWithLink.SetSuperTooltip(this.btnAbout, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("btnAbout.SuperTooltip"), resources.GetString("btnAbout.SuperTooltip1"), resources.GetString("btnAbout.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("btnAbout.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("btnAbout.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("btnAbout.SuperTooltip5")))));
			this.btnAbout.Click += new System.EventHandler(this.btnAbout_Click);
			// 
			// btnHelpTop
			// 
			this.btnHelpTop.Image = global::SELDAVIK.SensorDatabase.Properties.Resources.question_st;
			this.btnHelpTop.Name = "btnHelpTop";
			this.superTooltipWithLink.SetSuperTooltip(this.btnHelpTop, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("btnHelpTop.SuperTooltip"), resources.GetString("btnHelpTop.SuperTooltip1"), resources.GetString("btnHelpTop.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("btnHelpTop.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("btnHelpTop.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("btnHelpTop.SuperTooltip5")))));
			this.btnHelpTop.Click += new System.EventHandler(this.btnHelp_Click);
			// 
			// statusBar1
			// 
			resources.ApplyResources(this.statusBar1, "statusBar1");
			this.statusBar1.AccessibleRole = System.Windows.Forms.AccessibleRole.StatusBar;
			this.statusBar1.AntiAlias = true;
			this.statusBar1.GrabHandleStyle = DevComponents.DotNetBar.eGrabHandleStyle.ResizeHandle;
			this.statusBar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
			this.labelStatus});
			this.statusBar1.ItemSpacing = 2;
			this.statusBar1.Name = "statusBar1";
			this.statusBar1.Stretch = true;
			this.statusBar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.statusBar1.TabStop = false;
			this.statusBar1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.statusBar_MouseDown);
			this.statusBar1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.statusBar_MouseUp);
			// 
			// labelStatus
			// 
			this.labelStatus.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.labelStatus.Name = "labelStatus";
			this.labelStatus.PaddingLeft = 2;
			this.labelStatus.PaddingRight = 2;
			this.labelStatus.SingleLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(59)))), ((int)(((byte)(97)))), ((int)(((byte)(156)))));
			this.labelStatus.Stretch = true;
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.FileName = "openFileDialog1";
			this.openFileDialog1.RestoreDirectory = true;
			// 
			// saveFileDialog1
			// 
			this.saveFileDialog1.RestoreDirectory = true;
			// 
			// superTooltipWithLink
			// 
			this.superTooltipWithLink.DelayTooltipHideDuration = 1000;
			this.superTooltipWithLink.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
			this.superTooltipWithLink.TooltipDuration = 200;
			this.superTooltipWithLink.MarkupLinkClick += new DevComponents.DotNetBar.MarkupLinkClickEventHandler(this.superTooltipWithLink_MarkupLinkClick);
			// 
			// txtSearch
			// 
			this.txtSearch.AutoSelectAll = true;
			// 
			// 
			// 
			this.txtSearch.Border.Class = "TextBoxBorder";
			this.txtSearch.Border.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.txtSearch.ButtonCustom.Image = ((System.Drawing.Image)(resources.GetObject("txtSearch.ButtonCustom.Image")));
			this.txtSearch.ButtonCustom.Visible = true;
			this.txtSearch.ButtonCustom2.Image = ((System.Drawing.Image)(resources.GetObject("txtSearch.ButtonCustom2.Image")));
			this.txtSearch.ButtonCustom2.Visible = true;
			resources.ApplyResources(this.txtSearch, "txtSearch");
			this.txtSearch.FocusHighlightEnabled = true;
			this.txtSearch.Name = "txtSearch";
			this.txtSearch.PreventEnterBeep = true;
			this.txtSearch.ShortcutsEnabled = false;
			this.superTooltipWithLink.SetSuperTooltip(this.txtSearch, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("txtSearch.SuperTooltip"), resources.GetString("txtSearch.SuperTooltip1"), resources.GetString("txtSearch.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("txtSearch.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("txtSearch.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("txtSearch.SuperTooltip5"))), ((bool)(resources.GetObject("txtSearch.SuperTooltip6"))), ((bool)(resources.GetObject("txtSearch.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("txtSearch.SuperTooltip8")))));
			this.txtSearch.ButtonCustomClick += new System.EventHandler(this.txtSearch_ButtonCustomClick);
			this.txtSearch.ButtonCustom2Click += new System.EventHandler(this.txtSearch_ButtonCustom2Click);
			this.txtSearch.TextChanged += new System.EventHandler(this.txtSearch_TextChanged);
			this.txtSearch.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtSearch_KeyPress);
			// 
			// styleManager1
			// 
			this.styleManager1.ManagerStyle = DevComponents.DotNetBar.eStyle.Metro;
			this.styleManager1.MetroColorParameters = new DevComponents.DotNetBar.Metro.ColorTables.MetroColorGeneratorParameters(System.Drawing.Color.White, System.Drawing.Color.FromArgb(((int)(((byte)(43)))), ((int)(((byte)(87)))), ((int)(((byte)(154))))));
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
			this.dotNetBarManager1.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
			this.dotNetBarManager1.ParentForm = this;
			this.dotNetBarManager1.RightDockSite = this.dockSite2;
			this.dotNetBarManager1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.dotNetBarManager1.ToolbarBottomDockSite = this.dockSite8;
			this.dotNetBarManager1.ToolbarLeftDockSite = this.dockSite5;
			this.dotNetBarManager1.ToolbarRightDockSite = this.dockSite6;
			this.dotNetBarManager1.ToolbarTopDockSite = this.dockSite7;
			this.dotNetBarManager1.TopDockSite = this.dockSite3;
			this.dotNetBarManager1.UseGlobalColorScheme = true;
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
			// splitContainer1
			// 
			this.splitContainer1.DataBindings.Add(new System.Windows.Forms.Binding("SplitterDistance", global::SELDAVIK.SensorDatabase.Properties.Settings.Default, "SplitterDistance", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
			resources.ApplyResources(this.splitContainer1, "splitContainer1");
			this.splitContainer1.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
			this.splitContainer1.Name = "splitContainer1";
			// 
			// splitContainer1.Panel1
			// 
			this.splitContainer1.Panel1.Controls.Add(this.pnlTreeView);
			// 
			// splitContainer1.Panel2
			// 
			this.splitContainer1.Panel2.Controls.Add(this.cbShowAllProperies);
			this.splitContainer1.Panel2.Controls.Add(this.pgSensorSettings);
			this.splitContainer1.SplitterDistance = global::SELDAVIK.SensorDatabase.Properties.Settings.Default.SplitterDistance;
			// 
			// pnlTreeView
			// 
			this.pnlTreeView.BackColor = System.Drawing.Color.Transparent;
			this.pnlTreeView.Controls.Add(this.cmbContextMenuTreeview);
			this.pnlTreeView.Controls.Add(this.tvSensors);
			this.pnlTreeView.Controls.Add(this.pnlTreeSearch);
			resources.ApplyResources(this.pnlTreeView, "pnlTreeView");
			this.pnlTreeView.Name = "pnlTreeView";
			this.pnlTreeView.ParentChanged += new System.EventHandler(this.pnlTreeView_ParentChanged);
			// 
			// cmbContextMenuTreeview
			// 
			this.cmbContextMenuTreeview.DockSide = DevComponents.DotNetBar.eDockSide.Document;
			resources.ApplyResources(this.cmbContextMenuTreeview, "cmbContextMenuTreeview");
			// 
			// 
			// 
			this.cmbContextMenuTreeview.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
			this.btnTVContextMenu});
			this.cmbContextMenuTreeview.Name = "cmbContextMenuTreeview";
			this.cmbContextMenuTreeview.Stretch = true;
			this.cmbContextMenuTreeview.Style = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
			this.cmbContextMenuTreeview.TabStop = false;
			// 
			// btnTVContextMenu
			// 
			this.btnTVContextMenu.AutoExpandOnClick = true;
			this.btnTVContextMenu.Name = "btnTVContextMenu";
			this.btnTVContextMenu.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
			this.cmbtnAddSensor,
			this.cmbtnDeleteSensor,
			this.cmbtnAddGroup,
			this.cmbtnDeleteGroup,
			this.cmbtnCut,
			this.cmbtnCopy,
			this.cmbtnPaste});
			resources.ApplyResources(this.btnTVContextMenu, "btnTVContextMenu");
			// 
			// cmbtnAddSensor
			// 
			this.cmbtnAddSensor.Icon = ((System.Drawing.Icon)(resources.GetObject("cmbtnAddSensor.Icon")));
			this.cmbtnAddSensor.Name = "cmbtnAddSensor";
			this.cmbtnAddSensor.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
			this.bixAddStrainGage,
			this.bixAddBridge,
			this.bixAddICP,
			this.bixAddIndBridge,
			this.bixAddLVDT,
			this.bixAddPoti,
			this.bixAddThermoCouple,
			this.bixAddThermoPt,
			this.bixAddResistor,
			this.bixAddCurrent,
			this.bixAddVoltage,
			this.bixAddFrequency,
			this.bixAddIndFrequency,
			this.bixAddCrankshaftFrequency,
			this.bixAddIndCrankshaftFrequency,
			this.bixAddPWM,
			this.bixAddCounter,
			this.bixAddIndCounter,
			this.bixAddCrankshaftCounter,
			this.bixAddIndCrankshaftCounter,
			this.bixAddSSI,
			this.bixAddCan,
			this.bixOpticalStrain,
			this.bixOpticalTemperature,
			this.bixOpticalAcceleration,
			this.bixOpticalGeneric,
			this.bixOpticalWavelength});
			resources.ApplyResources(this.cmbtnAddSensor, "cmbtnAddSensor");
			// 
			// bixAddStrainGage
			// 
			this.bixAddStrainGage.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.bixAddStrainGage.Image = global::SELDAVIK.SensorDatabase.Properties.Resources.FullBridge;
			this.bixAddStrainGage.Name = "bixAddStrainGage";
			resources.ApplyResources(this.bixAddStrainGage, "bixAddStrainGage");
			this.bixAddStrainGage.Visible = false;
			this.bixAddStrainGage.Click += new System.EventHandler(this.btnAddSensor_Click);
			// 
			// bixAddBridge
			// 
			this.bixAddBridge.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.bixAddBridge.Image = global::SELDAVIK.SensorDatabase.Properties.Resources.FullBridge;
			this.bixAddBridge.Name = "bixAddBridge";
			resources.ApplyResources(this.bixAddBridge, "bixAddBridge");
			this.bixAddBridge.Click += new System.EventHandler(this.btnAddSensor_Click);
			// 
			// bixAddICP
			// 
			this.bixAddICP.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.bixAddICP.Image = global::SELDAVIK.SensorDatabase.Properties.Resources.ICP;
			this.bixAddICP.Name = "bixAddICP";
			resources.ApplyResources(this.bixAddICP, "bixAddICP");
			this.bixAddICP.Click += new System.EventHandler(this.btnAddSensor_Click);
			// 
			// bixAddIndBridge
			// 
			this.bixAddIndBridge.BeginGroup = true;
			this.bixAddIndBridge.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.bixAddIndBridge.Image = global::SELDAVIK.SensorDatabase.Properties.Resources.INDFullBridge;
			this.bixAddIndBridge.Name = "bixAddIndBridge";
			resources.ApplyResources(this.bixAddIndBridge, "bixAddIndBridge");
			this.bixAddIndBridge.Click += new System.EventHandler(this.btnAddSensor_Click);
			// 
			// bixAddLVDT
			// 
			this.bixAddLVDT.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.bixAddLVDT.Image = global::SELDAVIK.SensorDatabase.Properties.Resources.LVDT16_new;
			this.bixAddLVDT.Name = "bixAddLVDT";
			resources.ApplyResources(this.bixAddLVDT, "bixAddLVDT");
			this.bixAddLVDT.Click += new System.EventHandler(this.btnAddSensor_Click);
			// 
			// bixAddPoti
			// 
			this.bixAddPoti.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.bixAddPoti.Image = global::SELDAVIK.SensorDatabase.Properties.Resources.poti;
			this.bixAddPoti.Name = "bixAddPoti";
			resources.ApplyResources(this.bixAddPoti, "bixAddPoti");
			this.bixAddPoti.Click += new System.EventHandler(this.btnAddSensor_Click);
			// 
			// bixAddThermoCouple
			// 
			this.bixAddThermoCouple.BeginGroup = true;
			this.bixAddThermoCouple.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.bixAddThermoCouple.Image = global::SELDAVIK.SensorDatabase.Properties.Resources.ThermoCouple_new;
			this.bixAddThermoCouple.Name = "bixAddThermoCouple";
			resources.ApplyResources(this.bixAddThermoCouple, "bixAddThermoCouple");
			this.bixAddThermoCouple.Click += new System.EventHandler(this.btnAddSensor_Click);
			// 
			// bixAddThermoPt
			// 
			this.bixAddThermoPt.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.bixAddThermoPt.Image = global::SELDAVIK.SensorDatabase.Properties.Resources.ThermoTP_new;
			this.bixAddThermoPt.Name = "bixAddThermoPt";
			resources.ApplyResources(this.bixAddThermoPt, "bixAddThermoPt");
			this.bixAddThermoPt.Click += new System.EventHandler(this.btnAddSensor_Click);
			// 
			// bixAddResistor
			// 
			this.bixAddResistor.BeginGroup = true;
			this.bixAddResistor.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.bixAddResistor.Image = global::SELDAVIK.SensorDatabase.Properties.Resources.Resistor;
			this.bixAddResistor.Name = "bixAddResistor";
			resources.ApplyResources(this.bixAddResistor, "bixAddResistor");
			this.bixAddResistor.Click += new System.EventHandler(this.btnAddSensor_Click);
			// 
			// bixAddCurrent
			// 
			this.bixAddCurrent.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.bixAddCurrent.Image = global::SELDAVIK.SensorDatabase.Properties.Resources.Current_new;
			this.bixAddCurrent.Name = "bixAddCurrent";
			resources.ApplyResources(this.bixAddCurrent, "bixAddCurrent");
			this.bixAddCurrent.Click += new System.EventHandler(this.btnAddSensor_Click);
			// 
			// bixAddVoltage
			// 
			this.bixAddVoltage.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.bixAddVoltage.Image = global::SELDAVIK.SensorDatabase.Properties.Resources.Voltage16_new;
			this.bixAddVoltage.Name = "bixAddVoltage";
			resources.ApplyResources(this.bixAddVoltage, "bixAddVoltage");
			this.bixAddVoltage.Click += new System.EventHandler(this.btnAddSensor_Click);
			// 
			// bixAddFrequency
			// 
			this.bixAddFrequency.BeginGroup = true;
			this.bixAddFrequency.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.bixAddFrequency.Image = global::SELDAVIK.SensorDatabase.Properties.Resources.Frequency_new;
			this.bixAddFrequency.Name = "bixAddFrequency";
			resources.ApplyResources(this.bixAddFrequency, "bixAddFrequency");
			this.bixAddFrequency.Click += new System.EventHandler(this.btnAddSensor_Click);
			// 
			// bixAddIndFrequency
			// 
			this.bixAddIndFrequency.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.bixAddIndFrequency.Image = global::SELDAVIK.SensorDatabase.Properties.Resources.InductiveFrequency;
			this.bixAddIndFrequency.Name = "bixAddIndFrequency";
			resources.ApplyResources(this.bixAddIndFrequency, "bixAddIndFrequency");
			this.bixAddIndFrequency.Click += new System.EventHandler(this.btnAddSensor_Click);
			// 
			// bixAddCrankshaftFrequency
			// 
			this.bixAddCrankshaftFrequency.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.bixAddCrankshaftFrequency.Image = global::SELDAVIK.SensorDatabase.Properties.Resources.Frequency_new;
			this.bixAddCrankshaftFrequency.KeyTips = "CF";
			this.bixAddCrankshaftFrequency.Name = "bixAddCrankshaftFrequency";
			resources.ApplyResources(this.bixAddCrankshaftFrequency, "bixAddCrankshaftFrequency");
			this.bixAddCrankshaftFrequency.Click += new System.EventHandler(this.btnAddSensor_Click);
			// 
			// bixAddIndCrankshaftFrequency
			// 
			this.bixAddIndCrankshaftFrequency.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.bixAddIndCrankshaftFrequency.Image = global::SELDAVIK.SensorDatabase.Properties.Resources.InductiveFrequency;
			this.bixAddIndCrankshaftFrequency.Name = "bixAddIndCrankshaftFrequency";
			resources.ApplyResources(this.bixAddIndCrankshaftFrequency, "bixAddIndCrankshaftFrequency");
			this.bixAddIndCrankshaftFrequency.Click += new System.EventHandler(this.btnAddSensor_Click);
			// 
			// bixAddPWM
			// 
			this.bixAddPWM.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.bixAddPWM.Image = global::SELDAVIK.SensorDatabase.Properties.Resources.PWM_new;
			this.bixAddPWM.Name = "bixAddPWM";
			resources.ApplyResources(this.bixAddPWM, "bixAddPWM");
			this.bixAddPWM.Click += new System.EventHandler(this.btnAddSensor_Click);
			// 
			// bixAddCounter
			// 
			this.bixAddCounter.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.bixAddCounter.Image = global::SELDAVIK.SensorDatabase.Properties.Resources.Pulse_new;
			this.bixAddCounter.Name = "bixAddCounter";
			resources.ApplyResources(this.bixAddCounter, "bixAddCounter");
			this.bixAddCounter.Click += new System.EventHandler(this.btnAddSensor_Click);
			// 
			// bixAddIndCounter
			// 
			this.bixAddIndCounter.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.bixAddIndCounter.Image = global::SELDAVIK.SensorDatabase.Properties.Resources.InductiveCounter;
			this.bixAddIndCounter.Name = "bixAddIndCounter";
			resources.ApplyResources(this.bixAddIndCounter, "bixAddIndCounter");
			this.bixAddIndCounter.Click += new System.EventHandler(this.btnAddSensor_Click);
			// 
			// bixAddCrankshaftCounter
			// 
			this.bixAddCrankshaftCounter.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.bixAddCrankshaftCounter.Image = global::SELDAVIK.SensorDatabase.Properties.Resources.Pulse_new;
			this.bixAddCrankshaftCounter.KeyTips = "CC";
			this.bixAddCrankshaftCounter.Name = "bixAddCrankshaftCounter";
			resources.ApplyResources(this.bixAddCrankshaftCounter, "bixAddCrankshaftCounter");
			this.bixAddCrankshaftCounter.Click += new System.EventHandler(this.btnAddSensor_Click);
			// 
			// bixAddIndCrankshaftCounter
			// 
			this.bixAddIndCrankshaftCounter.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.bixAddIndCrankshaftCounter.Image = global::SELDAVIK.SensorDatabase.Properties.Resources.InductiveCounter;
			this.bixAddIndCrankshaftCounter.Name = "bixAddIndCrankshaftCounter";
			resources.ApplyResources(this.bixAddIndCrankshaftCounter, "bixAddIndCrankshaftCounter");
			this.bixAddIndCrankshaftCounter.Click += new System.EventHandler(this.btnAddSensor_Click);
			// 
			// bixAddSSI
			// 
			this.bixAddSSI.BeginGroup = true;
			this.bixAddSSI.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.bixAddSSI.Image = global::SELDAVIK.SensorDatabase.Properties.Resources.SSI;
			this.bixAddSSI.Name = "bixAddSSI";
			resources.ApplyResources(this.bixAddSSI, "bixAddSSI");
			this.bixAddSSI.Click += new System.EventHandler(this.btnAddSensor_Click);
			// 
			// bixAddCan
			// 
			this.bixAddCan.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.bixAddCan.Image = global::SELDAVIK.SensorDatabase.Properties.Resources.can2;
			this.bixAddCan.Name = "bixAddCan";
			resources.ApplyResources(this.bixAddCan, "bixAddCan");
			this.bixAddCan.Click += new System.EventHandler(this.btnAddSensor_Click);
			// 
			// bixOpticalStrain
			// 
			this.bixOpticalStrain.BeginGroup = true;
			this.bixOpticalStrain.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.bixOpticalStrain.Image = global::SELDAVIK.SensorDatabase.Properties.Resources.OpticalStrain16;
			this.bixOpticalStrain.Name = "bixOpticalStrain";
			resources.ApplyResources(this.bixOpticalStrain, "bixOpticalStrain");
			this.bixOpticalStrain.Click += new System.EventHandler(this.btnAddSensor_Click);
			// 
			// bixOpticalTemperature
			// 
			this.bixOpticalTemperature.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.bixOpticalTemperature.Image = global::SELDAVIK.SensorDatabase.Properties.Resources.OpticalTemperature16;
			this.bixOpticalTemperature.Name = "bixOpticalTemperature";
			resources.ApplyResources(this.bixOpticalTemperature, "bixOpticalTemperature");
			this.bixOpticalTemperature.Click += new System.EventHandler(this.btnAddSensor_Click);
			// 
			// bixOpticalAcceleration
			// 
			this.bixOpticalAcceleration.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.bixOpticalAcceleration.Image = global::SELDAVIK.SensorDatabase.Properties.Resources.OpticalAcceleration16;
			this.bixOpticalAcceleration.Name = "bixOpticalAcceleration";
			resources.ApplyResources(this.bixOpticalAcceleration, "bixOpticalAcceleration");
			this.bixOpticalAcceleration.Click += new System.EventHandler(this.btnAddSensor_Click);
			// 
			// bixOpticalGeneric
			// 
			this.bixOpticalGeneric.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.bixOpticalGeneric.Image = global::SELDAVIK.SensorDatabase.Properties.Resources.OpticalGeneric16;
			this.bixOpticalGeneric.Name = "bixOpticalGeneric";
			resources.ApplyResources(this.bixOpticalGeneric, "bixOpticalGeneric");
			this.bixOpticalGeneric.Click += new System.EventHandler(this.btnAddSensor_Click);
			// 
			// bixOpticalWavelength
			// 
			this.bixOpticalWavelength.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.bixOpticalWavelength.Image = global::SELDAVIK.SensorDatabase.Properties.Resources.OpticalWavelength16;
			this.bixOpticalWavelength.Name = "bixOpticalWavelength";
			resources.ApplyResources(this.bixOpticalWavelength, "bixOpticalWavelength");
			this.bixOpticalWavelength.Click += new System.EventHandler(this.btnAddSensor_Click);
			// 
			// cmbtnDeleteSensor
			// 
			this.cmbtnDeleteSensor.Icon = ((System.Drawing.Icon)(resources.GetObject("cmbtnDeleteSensor.Icon")));
			this.cmbtnDeleteSensor.Name = "cmbtnDeleteSensor";
			resources.ApplyResources(this.cmbtnDeleteSensor, "cmbtnDeleteSensor");
			this.cmbtnDeleteSensor.Click += new System.EventHandler(this.btnDeleteSensor_Click);
			// 
			// cmbtnAddGroup
			// 
			this.cmbtnAddGroup.BeginGroup = true;
			this.cmbtnAddGroup.Icon = ((System.Drawing.Icon)(resources.GetObject("cmbtnAddGroup.Icon")));
			this.cmbtnAddGroup.Name = "cmbtnAddGroup";
			resources.ApplyResources(this.cmbtnAddGroup, "cmbtnAddGroup");
			this.cmbtnAddGroup.Click += new System.EventHandler(this.btnAddGroup_Click);
			// 
			// cmbtnDeleteGroup
			// 
			this.cmbtnDeleteGroup.Icon = ((System.Drawing.Icon)(resources.GetObject("cmbtnDeleteGroup.Icon")));
			this.cmbtnDeleteGroup.Name = "cmbtnDeleteGroup";
			resources.ApplyResources(this.cmbtnDeleteGroup, "cmbtnDeleteGroup");
			this.cmbtnDeleteGroup.Click += new System.EventHandler(this.btnDeleteGroup_Click);
			// 
			// cmbtnCut
			// 
			this.cmbtnCut.BeginGroup = true;
			this.cmbtnCut.Icon = ((System.Drawing.Icon)(resources.GetObject("cmbtnCut.Icon")));
			this.cmbtnCut.Name = "cmbtnCut";
			resources.ApplyResources(this.cmbtnCut, "cmbtnCut");
			this.cmbtnCut.Click += new System.EventHandler(this.btnCut_Click);
			// 
			// cmbtnCopy
			// 
			this.cmbtnCopy.Icon = ((System.Drawing.Icon)(resources.GetObject("cmbtnCopy.Icon")));
			this.cmbtnCopy.Name = "cmbtnCopy";
			resources.ApplyResources(this.cmbtnCopy, "cmbtnCopy");
			this.cmbtnCopy.Click += new System.EventHandler(this.btnCopy_Click);
			// 
			// cmbtnPaste
			// 
			this.cmbtnPaste.Icon = ((System.Drawing.Icon)(resources.GetObject("cmbtnPaste.Icon")));
			this.cmbtnPaste.Image = global::SELDAVIK.SensorDatabase.Properties.Resources.paste;
			this.cmbtnPaste.Name = "cmbtnPaste";
			resources.ApplyResources(this.cmbtnPaste, "cmbtnPaste");
			this.cmbtnPaste.Click += new System.EventHandler(this.btnPaste_Click);
			// 
			// tvSensors
			// 
			this.tvSensors.AllowDrop = true;
			this.tvSensors.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(231)))), ((int)(((byte)(239)))), ((int)(((byte)(248)))));
			this.cmbContextMenuTreeview.SetContextMenuEx(this.tvSensors, this.btnTVContextMenu);
			resources.ApplyResources(this.tvSensors, "tvSensors");
			this.tvSensors.DrawMode = System.Windows.Forms.TreeViewDrawMode.OwnerDrawText;
			this.tvSensors.HideSelection = false;
			this.tvSensors.ImageList = this.imglTVSensors;
			this.tvSensors.LabelEdit = true;
			this.tvSensors.Name = "tvSensors";
			this.tvSensors.ShowNodeToolTips = true;
			this.tvSensors.BeforeLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tvSensors_BeforeLabelEdit);
			this.tvSensors.AfterLabelEdit += new System.Windows.Forms.NodeLabelEditEventHandler(this.tvSensors_AfterLabelEdit);
			this.tvSensors.DrawNode += new System.Windows.Forms.DrawTreeNodeEventHandler(this.tvSensors_DrawNode);
			this.tvSensors.ItemDrag += new System.Windows.Forms.ItemDragEventHandler(this.tvSensors_ItemDrag);
			this.tvSensors.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvSensors_AfterSelect);
			this.tvSensors.DragEnter += new System.Windows.Forms.DragEventHandler(this.tvSensors_DragEnter);
			this.tvSensors.DragOver += new System.Windows.Forms.DragEventHandler(this.tvSensors_DragOver);
			this.tvSensors.DragLeave += new System.EventHandler(this.tvSensors_DragLeave);
			this.tvSensors.GiveFeedback += new System.Windows.Forms.GiveFeedbackEventHandler(this.tvSensors_GiveFeedback);
			this.tvSensors.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmSensorDatabase_HelpRequested);
			this.tvSensors.Enter += new System.EventHandler(this.tvSensors_Enter);
			this.tvSensors.Leave += new System.EventHandler(this.tvSensors_Leave);
			this.tvSensors.MouseDown += new System.Windows.Forms.MouseEventHandler(this.tvSensors_MouseDown);
			this.tvSensors.Resize += new System.EventHandler(this.tvSensors_Resize);
			// 
			// pnlTreeSearch
			// 
			this.pnlTreeSearch.BackColor = System.Drawing.Color.Transparent;
			this.pnlTreeSearch.Controls.Add(this.txtSearch);
			resources.ApplyResources(this.pnlTreeSearch, "pnlTreeSearch");
			this.pnlTreeSearch.Name = "pnlTreeSearch";
			// 
			// cbShowAllProperies
			// 
			resources.ApplyResources(this.cbShowAllProperies, "cbShowAllProperies");
			this.cbShowAllProperies.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(238)))), ((int)(((byte)(238)))), ((int)(((byte)(238)))));
			this.cbShowAllProperies.Checked = true;
			this.cbShowAllProperies.CheckState = System.Windows.Forms.CheckState.Checked;
			this.cbShowAllProperies.Name = "cbShowAllProperies";
			this.cbShowAllProperies.UseVisualStyleBackColor = false;
			this.cbShowAllProperies.CheckedChanged += new System.EventHandler(this.cbShowAllProperies_CheckedChanged);
			// 
			// pgSensorSettings
			// 
			resources.ApplyResources(this.pgSensorSettings, "pgSensorSettings");
			this.pgSensorSettings.Name = "pgSensorSettings";
			this.pgSensorSettings.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.pgSensorSettings_PropertyValueChanged);
			this.pgSensorSettings.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.frmSensorDatabase_HelpRequested);
			// 
			// frmSensorDatabase
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.superTabControl1);
			this.Controls.Add(this.dockSite2);
			this.Controls.Add(this.dockSite1);
			this.Controls.Add(this.splitContainer1);
			this.Controls.Add(this.statusBar1);
			this.Controls.Add(this.menuBar);
			this.Controls.Add(this.dockSite3);
			this.Controls.Add(this.dockSite4);
			this.Controls.Add(this.dockSite5);
			this.Controls.Add(this.dockSite6);
			this.Controls.Add(this.dockSite7);
			this.Controls.Add(this.dockSite8);
			this.EnableGlass = false;
			this.KeyPreview = true;
			this.Name = "frmSensorDatabase";
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.fSensorDatabase_FormClosing);
			this.Load += new System.EventHandler(this.fSensorDatabase_Load);
			this.ResizeEnd += new System.EventHandler(this.fSensorDatabase_ResizeEnd);
			this.LocationChanged += new System.EventHandler(this.fSensorDatabase_LocationChanged);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.frmSensorDatabase_KeyDown);
			this.menuBar.ResumeLayout(false);
			this.menuBar.PerformLayout();
			this.ribbonPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.superTabControl1)).EndInit();
			this.superTabControl1.ResumeLayout(false);
			this.superTabControlPanel1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.cmbRecentContext)).EndInit();
			this.panelEx2.ResumeLayout(false);
			this.panelEx1.ResumeLayout(false);
			this.superTabControlPanel4.ResumeLayout(false);
			this.panelEx5.ResumeLayout(false);
			this.panelEx4.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
			this.superTabControlPanel2.ResumeLayout(false);
			this.superTabControlPanel3.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.statusBar1)).EndInit();
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.Panel2.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.splitContainer1)).EndInit();
			this.splitContainer1.ResumeLayout(false);
			this.pnlTreeView.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.cmbContextMenuTreeview)).EndInit();
			this.pnlTreeSearch.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	}
}
