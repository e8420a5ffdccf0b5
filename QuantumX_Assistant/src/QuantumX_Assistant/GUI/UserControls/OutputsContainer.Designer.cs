namespace SELDAVIK.QuantumX_Assistant.GUI.UserControls
{
    public partial class OutputsContainer: System.Windows.Forms.UserControl
    {
        #region Component Designer generated code
        /// <summary> 
        /// Initialisiert die Position von Forms Elementen
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OutputsContainer));
            this.imglToolBar = new System.Windows.Forms.ImageList(this.components);
            this.barOutConnector = new DevComponents.DotNetBar.RibbonBar();
            this.biOutConnectorInfo = new DevComponents.DotNetBar.ButtonItem();
            this.biOutConnectorType = new DevComponents.DotNetBar.ButtonItem();
            this.biOutConnectorTypeOff = new DevComponents.DotNetBar.ButtonItem();
            this.biOutConnectorTypeAOut = new DevComponents.DotNetBar.ButtonItem();
            this.biOutConnectorTypeCAN = new DevComponents.DotNetBar.ButtonItem();
            this.biOutConnectorTypeEtherCAT = new DevComponents.DotNetBar.ButtonItem();
            this.biOutConnectorTypeProfinet = new DevComponents.DotNetBar.ButtonItem();
            this.biOutCanBus = new DevComponents.DotNetBar.ButtonItem();
            this.biOutCanBusSettings = new DevComponents.DotNetBar.ButtonItem();
            this.biOutAssignMessageIDs = new DevComponents.DotNetBar.ButtonItem();
            this.biOutSetCanTransmissionType = new DevComponents.DotNetBar.ButtonItem();
            this.biOutExportVectorFile = new DevComponents.DotNetBar.ButtonItem();
            this.biOutSendAllCanMessages = new DevComponents.DotNetBar.ButtonItem();
            this.biOutResetCanController = new DevComponents.DotNetBar.ButtonItem();
            this.biOutConnectorEtherCat = new DevComponents.DotNetBar.ButtonItem();
            this.biOutEtherCatSettings = new DevComponents.DotNetBar.ButtonItem();
            this.biOutConnectorProfinet = new DevComponents.DotNetBar.ButtonItem();
            this.biOutProfinetSettings = new DevComponents.DotNetBar.ButtonItem();
            this.biOutExportGSDFile = new DevComponents.DotNetBar.ButtonItem();
            this.biOutConnectorXcpOnEthernet = new DevComponents.DotNetBar.ButtonItem();
            this.biOutXcpOnEthernetActivation = new DevComponents.DotNetBar.ButtonItem();
            this.biOutAssignAllSignals = new DevComponents.DotNetBar.ButtonItem();
            this.biOutAssignMemoryMapAddresses = new DevComponents.DotNetBar.ButtonItem();
            this.biOutExportA2LFile = new DevComponents.DotNetBar.ButtonItem();
            this.biOutConnectorOptions = new DevComponents.DotNetBar.ButtonItem();
            this.biOutHideDeactivated = new DevComponents.DotNetBar.ButtonItem();
            this.biOutHideInactiveSecondaryMessages = new DevComponents.DotNetBar.ButtonItem();
            this.barOutChannel = new DevComponents.DotNetBar.RibbonBar();
            this.biOutChannelInfo = new DevComponents.DotNetBar.ButtonItem();
            this.biOutChannelEdit = new DevComponents.DotNetBar.ButtonItem();
            this.barOutSignal = new DevComponents.DotNetBar.RibbonBar();
            this.biOutCopySignal = new DevComponents.DotNetBar.ButtonItem();
            this.biOutPasteSignal = new DevComponents.DotNetBar.ButtonItem();
            this.barOutSource = new DevComponents.DotNetBar.RibbonBar();
            this.biOutSourceInfo = new DevComponents.DotNetBar.ButtonItem();
            this.biOutSourceEdit = new DevComponents.DotNetBar.ButtonItem();
            this.biOutAssignSource = new DevComponents.DotNetBar.ButtonItem();
            this.biOutSourceOptions = new DevComponents.DotNetBar.ButtonItem();
            this.biOutUseSourceName = new DevComponents.DotNetBar.ButtonItem();
            this.biOutAdaptScaling = new DevComponents.DotNetBar.ButtonItem();
            this.superTooltip1 = new DevComponents.DotNetBar.SuperTooltip();
            this.tabiAOuts = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabiCanOut = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabiEtherCat = new DevComponents.DotNetBar.TabItem(this.components);
            this.cbTreeShowIsoOnly = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.cbTreeShowAllModules = new DevComponents.DotNetBar.Controls.CheckBoxX();
            this.tabiProfinet = new DevComponents.DotNetBar.TabItem(this.components);
            this.tabiXcpOnEthernet = new DevComponents.DotNetBar.TabItem(this.components);
            this.mciCanBusLoad = new DevComponents.DotNetBar.MicroChartItem();
            this.superTooltip2 = new DevComponents.DotNetBar.SuperTooltip();
            this.superTooltip3 = new DevComponents.DotNetBar.SuperTooltip();
            this.contextMenuBar1 = new DevComponents.DotNetBar.ContextMenuBar();
            this.bixSourcesContext = new DevComponents.DotNetBar.ButtonItem();
            this.bixAssignSource = new DevComponents.DotNetBar.ButtonItem();
            this.bixSourcesMultiSelect = new DevComponents.DotNetBar.ButtonItem();
            this.bixPathContext = new DevComponents.DotNetBar.ButtonItem();
            this.bixConnectorBlinkLed = new DevComponents.DotNetBar.ButtonItem();
            this.bixConnectorTypeContext = new DevComponents.DotNetBar.ButtonItem();
            this.bixConnectorTypeOff = new DevComponents.DotNetBar.ButtonItem();
            this.bixConnectorTypeAOut = new DevComponents.DotNetBar.ButtonItem();
            this.bixConnectorTypeCAN = new DevComponents.DotNetBar.ButtonItem();
            this.bixConnectorTypeEtherCAT = new DevComponents.DotNetBar.ButtonItem();
            this.bixConnectorTypeProfinet = new DevComponents.DotNetBar.ButtonItem();
            this.bixSignalNameContext = new DevComponents.DotNetBar.ButtonItem();
            this.bixCopySignalName = new DevComponents.DotNetBar.ButtonItem();
            this.bixPasteSignalName = new DevComponents.DotNetBar.ButtonItem();
            this.bixSourceContext = new DevComponents.DotNetBar.ButtonItem();
            this.bixEditSignalGenerator = new DevComponents.DotNetBar.ButtonItem();
            this.bixSourceRemove = new DevComponents.DotNetBar.ButtonItem();
            this.bixSettingsContext = new DevComponents.DotNetBar.ButtonItem();
            this.bixChannelEdit = new DevComponents.DotNetBar.ButtonItem();
            this.bixChannelInfo = new DevComponents.DotNetBar.ButtonItem();
            this.bixActivateSignal = new DevComponents.DotNetBar.ButtonItem();
            this.bixDeactivateSignal = new DevComponents.DotNetBar.ButtonItem();
            this.bixOutAssignMessageIDs = new DevComponents.DotNetBar.ButtonItem();
            this.bixOutSetCanTransmissionType = new DevComponents.DotNetBar.ButtonItem();
            this.bixOutChangeCanSignalSettings = new DevComponents.DotNetBar.ButtonItem();
            this.bixAssignSlotNumber = new DevComponents.DotNetBar.ButtonItem();
            this.bixAssignSubslotNumbers = new DevComponents.DotNetBar.ButtonItem();
            this.bixOutAssignMemoryMapAddresses = new DevComponents.DotNetBar.ButtonItem();
            this.bixCopySignal = new DevComponents.DotNetBar.ButtonItem();
            this.bixPasteSignal = new DevComponents.DotNetBar.ButtonItem();
            this.SourcesTreeView = new SELDAVIKCheckedAdvTreeList();
            this.colName = new DevComponents.AdvTree.ColumnHeader();
            this.nodeConnector1 = new DevComponents.AdvTree.NodeConnector();
            this.elementStyleNormal = new DevComponents.DotNetBar.ElementStyle();
            this.elementStyleSelected = new DevComponents.DotNetBar.ElementStyle();
            this.elementStyleNormalBold = new DevComponents.DotNetBar.ElementStyle();
            this.elementStyleSelectedBold = new DevComponents.DotNetBar.ElementStyle();
            this.tabStripOutputs = new DevComponents.DotNetBar.TabStrip();
            this.pnlSources = new System.Windows.Forms.Panel();
            this.pnlSourcesTitle = new DevComponents.DotNetBar.PanelEx();
            this.btnTreeCollapseAll = new DevComponents.DotNetBar.ButtonX();
            this.btnTreeExpandAll = new DevComponents.DotNetBar.ButtonX();
            this.saveDBCFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.ribbonBarMergeContainer1 = new DevComponents.DotNetBar.RibbonBarMergeContainer();
            this.barCanBusLoad = new DevComponents.DotNetBar.RibbonBar();
            this.icCanBusLoad = new DevComponents.DotNetBar.ItemContainer();
            this.cbiCanBusLoadActiveOutputs = new DevComponents.DotNetBar.CheckBoxItem();
            this.icChart = new DevComponents.DotNetBar.ItemContainer();
            this.saveGSDFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.saveA2LFileDialog = new System.Windows.Forms.SaveFileDialog();
            this.biOutChangeCanSignalSettings = new DevComponents.DotNetBar.ButtonItem();
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.SourcesTreeView)).BeginInit();
            this.pnlSources.SuspendLayout();
            this.pnlSourcesTitle.SuspendLayout();
            this.ribbonBarMergeContainer1.SuspendLayout();
            this.SuspendLayout();
            // 
            // imglToolBar
            // 
            this.imglToolBar.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imglToolBar.ImageStream")));
            this.imglToolBar.TransparentColor = System.Drawing.Color.Transparent;
            this.imglToolBar.Images.SetKeyName(0, "Info");
            this.imglToolBar.Images.SetKeyName(1, "Edit");
            this.imglToolBar.Images.SetKeyName(2, "Paste");
            this.imglToolBar.Images.SetKeyName(3, "Copy");
            this.imglToolBar.Images.SetKeyName(4, "Connector");
            this.imglToolBar.Images.SetKeyName(5, "CAN");
            this.imglToolBar.Images.SetKeyName(6, "AssignSignalReference");
            this.imglToolBar.Images.SetKeyName(7, "Options");
            this.imglToolBar.Images.SetKeyName(8, "EtherCAT");
            this.imglToolBar.Images.SetKeyName(9, "Profinet");
            this.imglToolBar.Images.SetKeyName(10, "XCP");
            // 
            // barOutConnector
            // 
            this.barOutConnector.AutoOverflowEnabled = true;
            this.barOutConnector.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.barOutConnector.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.barOutConnector.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.barOutConnector, "barOutConnector");
            this.barOutConnector.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.barOutConnector.Images = this.imglToolBar;
            this.barOutConnector.ImageSize = DevComponents.DotNetBar.eBarImageSize.Medium;
            this.barOutConnector.ImagesLarge = this.imglToolBar;
            this.barOutConnector.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biOutConnectorInfo,
            this.biOutConnectorType,
            this.biOutCanBus,
            this.biOutConnectorEtherCat,
            this.biOutConnectorProfinet,
            this.biOutConnectorXcpOnEthernet,
            this.biOutConnectorOptions});
            this.barOutConnector.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.barOutConnector.Name = "barOutConnector";
            this.barOutConnector.Style = DevComponents.DotNetBar.eDotNetBarStyle.Windows7;
            this.barOutConnector.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.barOutConnector.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.barOutConnector.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // biOutConnectorInfo
            // 
            this.biOutConnectorInfo.ImageIndex = 0;
            this.biOutConnectorInfo.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.biOutConnectorInfo.KeyTips = "CD";
            this.biOutConnectorInfo.Name = "biOutConnectorInfo";
            this.superTooltip1.SetSuperTooltip(this.biOutConnectorInfo, new DevComponents.DotNetBar.SuperTooltipInfo(((string)(resources.GetObject("biOutConnectorInfo.SuperTooltip"))), ((string)(resources.GetObject("biOutConnectorInfo.SuperTooltip1"))), ((string)(resources.GetObject("biOutConnectorInfo.SuperTooltip2"))), ((System.Drawing.Image)(resources.GetObject("biOutConnectorInfo.SuperTooltip3"))), SELDAVIK.QuantumX_Assistant.Properties.Resources.Question2, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biOutConnectorInfo.SuperTooltip4"))), ((bool)(resources.GetObject("biOutConnectorInfo.SuperTooltip5"))), ((bool)(resources.GetObject("biOutConnectorInfo.SuperTooltip6"))), ((System.Drawing.Size)(resources.GetObject("biOutConnectorInfo.SuperTooltip7")))));
            resources.ApplyResources(this.biOutConnectorInfo, "biOutConnectorInfo");
            this.biOutConnectorInfo.Click += new System.EventHandler(this.biOutConnectorInfo_Click);
            // 
            // biOutConnectorType
            // 
            this.biOutConnectorType.AutoExpandOnClick = true;
            this.biOutConnectorType.BeginGroup = true;
            this.biOutConnectorType.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.biOutConnectorType.ImageIndex = 4;
            this.biOutConnectorType.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.biOutConnectorType.KeyTips = "CT";
            this.biOutConnectorType.Name = "biOutConnectorType";
            this.biOutConnectorType.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biOutConnectorTypeOff,
            this.biOutConnectorTypeAOut,
            this.biOutConnectorTypeCAN,
            this.biOutConnectorTypeEtherCAT,
            this.biOutConnectorTypeProfinet});
            this.superTooltip1.SetSuperTooltip(this.biOutConnectorType, new DevComponents.DotNetBar.SuperTooltipInfo(((string)(resources.GetObject("biOutConnectorType.SuperTooltip"))), ((string)(resources.GetObject("biOutConnectorType.SuperTooltip1"))), ((string)(resources.GetObject("biOutConnectorType.SuperTooltip2"))), ((System.Drawing.Image)(resources.GetObject("biOutConnectorType.SuperTooltip3"))), SELDAVIK.QuantumX_Assistant.Properties.Resources.Question2, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biOutConnectorType.SuperTooltip4"))), ((bool)(resources.GetObject("biOutConnectorType.SuperTooltip5"))), ((bool)(resources.GetObject("biOutConnectorType.SuperTooltip6"))), ((System.Drawing.Size)(resources.GetObject("biOutConnectorType.SuperTooltip7")))));
            resources.ApplyResources(this.biOutConnectorType, "biOutConnectorType");
            // 
            // biOutConnectorTypeOff
            // 
            this.biOutConnectorTypeOff.KeyTips = "O";
            this.biOutConnectorTypeOff.Name = "biOutConnectorTypeOff";
            resources.ApplyResources(this.biOutConnectorTypeOff, "biOutConnectorTypeOff");
            this.biOutConnectorTypeOff.Visible = false;
            this.biOutConnectorTypeOff.Click += new System.EventHandler(this.biOutConnectorType_Click);
            // 
            // biOutConnectorTypeAOut
            // 
            this.biOutConnectorTypeAOut.Image = ((System.Drawing.Image)(resources.GetObject("biOutConnectorTypeAOut.Image")));
            this.biOutConnectorTypeAOut.KeyTips = "A";
            this.biOutConnectorTypeAOut.Name = "biOutConnectorTypeAOut";
            resources.ApplyResources(this.biOutConnectorTypeAOut, "biOutConnectorTypeAOut");
            this.biOutConnectorTypeAOut.Click += new System.EventHandler(this.biOutConnectorType_Click);
            // 
            // biOutConnectorTypeCAN
            // 
            this.biOutConnectorTypeCAN.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.can;
            this.biOutConnectorTypeCAN.KeyTips = "C";
            this.biOutConnectorTypeCAN.Name = "biOutConnectorTypeCAN";
            resources.ApplyResources(this.biOutConnectorTypeCAN, "biOutConnectorTypeCAN");
            this.biOutConnectorTypeCAN.Click += new System.EventHandler(this.biOutConnectorType_Click);
            // 
            // biOutConnectorTypeEtherCAT
            // 
            this.biOutConnectorTypeEtherCAT.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.EtherCATArrows16;
            this.biOutConnectorTypeEtherCAT.Name = "biOutConnectorTypeEtherCAT";
            resources.ApplyResources(this.biOutConnectorTypeEtherCAT, "biOutConnectorTypeEtherCAT");
            this.biOutConnectorTypeEtherCAT.Click += new System.EventHandler(this.biOutConnectorType_Click);
            // 
            // biOutConnectorTypeProfinet
            // 
            this.biOutConnectorTypeProfinet.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.ProfinetLogo16;
            this.biOutConnectorTypeProfinet.Name = "biOutConnectorTypeProfinet";
            resources.ApplyResources(this.biOutConnectorTypeProfinet, "biOutConnectorTypeProfinet");
            this.biOutConnectorTypeProfinet.Click += new System.EventHandler(this.biOutConnectorType_Click);
            // 
            // biOutCanBus
            // 
            this.biOutCanBus.AutoExpandOnClick = true;
            this.biOutCanBus.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.biOutCanBus.ImageIndex = 5;
            this.biOutCanBus.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.biOutCanBus.KeyTips = "CC";
            this.biOutCanBus.Name = "biOutCanBus";
            this.biOutCanBus.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biOutCanBusSettings,
            this.biOutAssignMessageIDs,
            this.biOutSetCanTransmissionType,
            this.biOutChangeCanSignalSettings,
            this.biOutExportVectorFile,
            this.biOutSendAllCanMessages,
            this.biOutResetCanController});
            this.superTooltip1.SetSuperTooltip(this.biOutCanBus, new DevComponents.DotNetBar.SuperTooltipInfo(((string)(resources.GetObject("biOutCanBus.SuperTooltip"))), ((string)(resources.GetObject("biOutCanBus.SuperTooltip1"))), ((string)(resources.GetObject("biOutCanBus.SuperTooltip2"))), ((System.Drawing.Image)(resources.GetObject("biOutCanBus.SuperTooltip3"))), SELDAVIK.QuantumX_Assistant.Properties.Resources.Question2, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biOutCanBus.SuperTooltip4"))), ((bool)(resources.GetObject("biOutCanBus.SuperTooltip5"))), ((bool)(resources.GetObject("biOutCanBus.SuperTooltip6"))), ((System.Drawing.Size)(resources.GetObject("biOutCanBus.SuperTooltip7")))));
            resources.ApplyResources(this.biOutCanBus, "biOutCanBus");
            this.biOutCanBus.PopupOpen += new DevComponents.DotNetBar.DotNetBarManager.PopupOpenEventHandler(this.biOutCanBus_PopupOpen);
            // 
            // biOutCanBusSettings
            // 
            this.biOutCanBusSettings.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Edit;
            this.biOutCanBusSettings.Name = "biOutCanBusSettings";
            this.superTooltip1.SetSuperTooltip(this.biOutCanBusSettings, new DevComponents.DotNetBar.SuperTooltipInfo(((string)(resources.GetObject("biOutCanBusSettings.SuperTooltip"))), ((string)(resources.GetObject("biOutCanBusSettings.SuperTooltip1"))), ((string)(resources.GetObject("biOutCanBusSettings.SuperTooltip2"))), ((System.Drawing.Image)(resources.GetObject("biOutCanBusSettings.SuperTooltip3"))), SELDAVIK.QuantumX_Assistant.Properties.Resources.Question2, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biOutCanBusSettings.SuperTooltip4"))), ((bool)(resources.GetObject("biOutCanBusSettings.SuperTooltip5"))), ((bool)(resources.GetObject("biOutCanBusSettings.SuperTooltip6"))), ((System.Drawing.Size)(resources.GetObject("biOutCanBusSettings.SuperTooltip7")))));
            resources.ApplyResources(this.biOutCanBusSettings, "biOutCanBusSettings");
            this.biOutCanBusSettings.Click += new System.EventHandler(this.biOutCanBusSettings_Click);
            // 
            // biOutAssignMessageIDs
            // 
            this.biOutAssignMessageIDs.BeginGroup = true;
            this.biOutAssignMessageIDs.Name = "biOutAssignMessageIDs";
            this.superTooltip1.SetSuperTooltip(this.biOutAssignMessageIDs, new DevComponents.DotNetBar.SuperTooltipInfo(((string)(resources.GetObject("biOutAssignMessageIDs.SuperTooltip"))), ((string)(resources.GetObject("biOutAssignMessageIDs.SuperTooltip1"))), ((string)(resources.GetObject("biOutAssignMessageIDs.SuperTooltip2"))), ((System.Drawing.Image)(resources.GetObject("biOutAssignMessageIDs.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("biOutAssignMessageIDs.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biOutAssignMessageIDs.SuperTooltip5"))), ((bool)(resources.GetObject("biOutAssignMessageIDs.SuperTooltip6"))), ((bool)(resources.GetObject("biOutAssignMessageIDs.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("biOutAssignMessageIDs.SuperTooltip8")))));
            resources.ApplyResources(this.biOutAssignMessageIDs, "biOutAssignMessageIDs");
            this.biOutAssignMessageIDs.Click += new System.EventHandler(this.biOutAssignMessageIDs_Click);
            // 
            // biOutSetCanTransmissionType
            // 
            this.biOutSetCanTransmissionType.Name = "biOutSetCanTransmissionType";
            this.superTooltip1.SetSuperTooltip(this.biOutSetCanTransmissionType, new DevComponents.DotNetBar.SuperTooltipInfo(((string)(resources.GetObject("biOutSetCanTransmissionType.SuperTooltip"))), ((string)(resources.GetObject("biOutSetCanTransmissionType.SuperTooltip1"))), ((string)(resources.GetObject("biOutSetCanTransmissionType.SuperTooltip2"))), ((System.Drawing.Image)(resources.GetObject("biOutSetCanTransmissionType.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("biOutSetCanTransmissionType.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biOutSetCanTransmissionType.SuperTooltip5"))), ((bool)(resources.GetObject("biOutSetCanTransmissionType.SuperTooltip6"))), ((bool)(resources.GetObject("biOutSetCanTransmissionType.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("biOutSetCanTransmissionType.SuperTooltip8")))));
            resources.ApplyResources(this.biOutSetCanTransmissionType, "biOutSetCanTransmissionType");
            this.biOutSetCanTransmissionType.Click += new System.EventHandler(this.biOutSetCanTransmissionType_Click);
            // 
            // biOutExportVectorFile
            // 
            this.biOutExportVectorFile.BeginGroup = true;
            this.biOutExportVectorFile.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Save;
            this.biOutExportVectorFile.Name = "biOutExportVectorFile";
            this.superTooltip1.SetSuperTooltip(this.biOutExportVectorFile, new DevComponents.DotNetBar.SuperTooltipInfo(((string)(resources.GetObject("biOutExportVectorFile.SuperTooltip"))), ((string)(resources.GetObject("biOutExportVectorFile.SuperTooltip1"))), ((string)(resources.GetObject("biOutExportVectorFile.SuperTooltip2"))), ((System.Drawing.Image)(resources.GetObject("biOutExportVectorFile.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("biOutExportVectorFile.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biOutExportVectorFile.SuperTooltip5"))), ((bool)(resources.GetObject("biOutExportVectorFile.SuperTooltip6"))), ((bool)(resources.GetObject("biOutExportVectorFile.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("biOutExportVectorFile.SuperTooltip8")))));
            resources.ApplyResources(this.biOutExportVectorFile, "biOutExportVectorFile");
            this.biOutExportVectorFile.Click += new System.EventHandler(this.biOutExportVectorFile_Click);
            // 
            // biOutSendAllCanMessages
            // 
            this.biOutSendAllCanMessages.BeginGroup = true;
            this.biOutSendAllCanMessages.Enabled = false;
            this.biOutSendAllCanMessages.Name = "biOutSendAllCanMessages";
            resources.ApplyResources(this.biOutSendAllCanMessages, "biOutSendAllCanMessages");
            this.biOutSendAllCanMessages.Click += new System.EventHandler(this.biOutCanMessage_Click);
            // 
            // biOutResetCanController
            // 
            this.biOutResetCanController.BeginGroup = true;
            this.biOutResetCanController.Name = "biOutResetCanController";
            this.superTooltip1.SetSuperTooltip(this.biOutResetCanController, new DevComponents.DotNetBar.SuperTooltipInfo(((string)(resources.GetObject("biOutResetCanController.SuperTooltip"))), ((string)(resources.GetObject("biOutResetCanController.SuperTooltip1"))), ((string)(resources.GetObject("biOutResetCanController.SuperTooltip2"))), ((System.Drawing.Image)(resources.GetObject("biOutResetCanController.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("biOutResetCanController.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biOutResetCanController.SuperTooltip5"))), ((bool)(resources.GetObject("biOutResetCanController.SuperTooltip6"))), ((bool)(resources.GetObject("biOutResetCanController.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("biOutResetCanController.SuperTooltip8")))));
            resources.ApplyResources(this.biOutResetCanController, "biOutResetCanController");
            this.biOutResetCanController.Click += new System.EventHandler(this.biOutResetCanController_Click);
            // 
            // biOutConnectorEtherCat
            // 
            this.biOutConnectorEtherCat.AutoExpandOnClick = true;
            this.biOutConnectorEtherCat.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.biOutConnectorEtherCat.ImageIndex = 8;
            this.biOutConnectorEtherCat.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.biOutConnectorEtherCat.KeyTips = "CE";
            this.biOutConnectorEtherCat.Name = "biOutConnectorEtherCat";
            this.biOutConnectorEtherCat.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biOutEtherCatSettings});
            this.superTooltip1.SetSuperTooltip(this.biOutConnectorEtherCat, new DevComponents.DotNetBar.SuperTooltipInfo(((string)(resources.GetObject("biOutConnectorEtherCat.SuperTooltip"))), ((string)(resources.GetObject("biOutConnectorEtherCat.SuperTooltip1"))), ((string)(resources.GetObject("biOutConnectorEtherCat.SuperTooltip2"))), ((System.Drawing.Image)(resources.GetObject("biOutConnectorEtherCat.SuperTooltip3"))), SELDAVIK.QuantumX_Assistant.Properties.Resources.Question2, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biOutConnectorEtherCat.SuperTooltip4"))), ((bool)(resources.GetObject("biOutConnectorEtherCat.SuperTooltip5"))), ((bool)(resources.GetObject("biOutConnectorEtherCat.SuperTooltip6"))), ((System.Drawing.Size)(resources.GetObject("biOutConnectorEtherCat.SuperTooltip7")))));
            resources.ApplyResources(this.biOutConnectorEtherCat, "biOutConnectorEtherCat");
            this.biOutConnectorEtherCat.PopupOpen += new DevComponents.DotNetBar.DotNetBarManager.PopupOpenEventHandler(this.biOutEtherCat_PopupOpen);
            // 
            // biOutEtherCatSettings
            // 
            this.biOutEtherCatSettings.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Edit;
            this.biOutEtherCatSettings.Name = "biOutEtherCatSettings";
            this.superTooltip1.SetSuperTooltip(this.biOutEtherCatSettings, new DevComponents.DotNetBar.SuperTooltipInfo(((string)(resources.GetObject("biOutEtherCatSettings.SuperTooltip"))), ((string)(resources.GetObject("biOutEtherCatSettings.SuperTooltip1"))), ((string)(resources.GetObject("biOutEtherCatSettings.SuperTooltip2"))), ((System.Drawing.Image)(resources.GetObject("biOutEtherCatSettings.SuperTooltip3"))), SELDAVIK.QuantumX_Assistant.Properties.Resources.Question2, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biOutEtherCatSettings.SuperTooltip4"))), ((bool)(resources.GetObject("biOutEtherCatSettings.SuperTooltip5"))), ((bool)(resources.GetObject("biOutEtherCatSettings.SuperTooltip6"))), ((System.Drawing.Size)(resources.GetObject("biOutEtherCatSettings.SuperTooltip7")))));
            resources.ApplyResources(this.biOutEtherCatSettings, "biOutEtherCatSettings");
            this.biOutEtherCatSettings.Click += new System.EventHandler(this.biOutEtherCatSettings_Click);
            // 
            // biOutConnectorProfinet
            // 
            this.biOutConnectorProfinet.AutoExpandOnClick = true;
            this.biOutConnectorProfinet.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.biOutConnectorProfinet.ImageIndex = 9;
            this.biOutConnectorProfinet.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.biOutConnectorProfinet.KeyTips = "CP";
            this.biOutConnectorProfinet.Name = "biOutConnectorProfinet";
            this.biOutConnectorProfinet.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biOutProfinetSettings,
            this.biOutExportGSDFile});
            this.superTooltip1.SetSuperTooltip(this.biOutConnectorProfinet, new DevComponents.DotNetBar.SuperTooltipInfo(((string)(resources.GetObject("biOutConnectorProfinet.SuperTooltip"))), ((string)(resources.GetObject("biOutConnectorProfinet.SuperTooltip1"))), ((string)(resources.GetObject("biOutConnectorProfinet.SuperTooltip2"))), ((System.Drawing.Image)(resources.GetObject("biOutConnectorProfinet.SuperTooltip3"))), SELDAVIK.QuantumX_Assistant.Properties.Resources.Question2, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biOutConnectorProfinet.SuperTooltip4"))), ((bool)(resources.GetObject("biOutConnectorProfinet.SuperTooltip5"))), ((bool)(resources.GetObject("biOutConnectorProfinet.SuperTooltip6"))), ((System.Drawing.Size)(resources.GetObject("biOutConnectorProfinet.SuperTooltip7")))));
            resources.ApplyResources(this.biOutConnectorProfinet, "biOutConnectorProfinet");
            this.biOutConnectorProfinet.PopupOpen += new DevComponents.DotNetBar.DotNetBarManager.PopupOpenEventHandler(this.biOutProfinet_PopupOpen);
            // 
            // biOutProfinetSettings
            // 
            this.biOutProfinetSettings.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Edit;
            this.biOutProfinetSettings.Name = "biOutProfinetSettings";
            this.superTooltip1.SetSuperTooltip(this.biOutProfinetSettings, new DevComponents.DotNetBar.SuperTooltipInfo(((string)(resources.GetObject("biOutProfinetSettings.SuperTooltip"))), ((string)(resources.GetObject("biOutProfinetSettings.SuperTooltip1"))), ((string)(resources.GetObject("biOutProfinetSettings.SuperTooltip2"))), ((System.Drawing.Image)(resources.GetObject("biOutProfinetSettings.SuperTooltip3"))), SELDAVIK.QuantumX_Assistant.Properties.Resources.Question2, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biOutProfinetSettings.SuperTooltip4"))), ((bool)(resources.GetObject("biOutProfinetSettings.SuperTooltip5"))), ((bool)(resources.GetObject("biOutProfinetSettings.SuperTooltip6"))), ((System.Drawing.Size)(resources.GetObject("biOutProfinetSettings.SuperTooltip7")))));
            resources.ApplyResources(this.biOutProfinetSettings, "biOutProfinetSettings");
            this.biOutProfinetSettings.Click += new System.EventHandler(this.biOutProfinetSettings_Click);
            // 
            // biOutExportGSDFile
            // 
            this.biOutExportGSDFile.BeginGroup = true;
            this.biOutExportGSDFile.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Save;
            this.biOutExportGSDFile.Name = "biOutExportGSDFile";
            this.superTooltip1.SetSuperTooltip(this.biOutExportGSDFile, new DevComponents.DotNetBar.SuperTooltipInfo(((string)(resources.GetObject("biOutExportGSDFile.SuperTooltip"))), ((string)(resources.GetObject("biOutExportGSDFile.SuperTooltip1"))), ((string)(resources.GetObject("biOutExportGSDFile.SuperTooltip2"))), ((System.Drawing.Image)(resources.GetObject("biOutExportGSDFile.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("biOutExportGSDFile.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biOutExportGSDFile.SuperTooltip5"))), ((bool)(resources.GetObject("biOutExportGSDFile.SuperTooltip6"))), ((bool)(resources.GetObject("biOutExportGSDFile.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("biOutExportGSDFile.SuperTooltip8")))));
            resources.ApplyResources(this.biOutExportGSDFile, "biOutExportGSDFile");
            this.biOutExportGSDFile.Click += new System.EventHandler(this.biOutExportGSDFile_Click);
            // 
            // biOutConnectorXcpOnEthernet
            // 
            this.biOutConnectorXcpOnEthernet.AutoExpandOnClick = true;
            this.biOutConnectorXcpOnEthernet.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.biOutConnectorXcpOnEthernet.ImageIndex = 10;
            this.biOutConnectorXcpOnEthernet.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.biOutConnectorXcpOnEthernet.KeyTips = "CX";
            this.biOutConnectorXcpOnEthernet.Name = "biOutConnectorXcpOnEthernet";
            this.biOutConnectorXcpOnEthernet.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biOutXcpOnEthernetActivation,
            this.biOutAssignAllSignals,
            this.biOutAssignMemoryMapAddresses,
            this.biOutExportA2LFile});
            this.superTooltip1.SetSuperTooltip(this.biOutConnectorXcpOnEthernet, new DevComponents.DotNetBar.SuperTooltipInfo(((string)(resources.GetObject("biOutConnectorXcpOnEthernet.SuperTooltip"))), ((string)(resources.GetObject("biOutConnectorXcpOnEthernet.SuperTooltip1"))), ((string)(resources.GetObject("biOutConnectorXcpOnEthernet.SuperTooltip2"))), ((System.Drawing.Image)(resources.GetObject("biOutConnectorXcpOnEthernet.SuperTooltip3"))), SELDAVIK.QuantumX_Assistant.Properties.Resources.Question2, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biOutConnectorXcpOnEthernet.SuperTooltip4"))), ((bool)(resources.GetObject("biOutConnectorXcpOnEthernet.SuperTooltip5"))), ((bool)(resources.GetObject("biOutConnectorXcpOnEthernet.SuperTooltip6"))), ((System.Drawing.Size)(resources.GetObject("biOutConnectorXcpOnEthernet.SuperTooltip7")))));
            resources.ApplyResources(this.biOutConnectorXcpOnEthernet, "biOutConnectorXcpOnEthernet");
            this.biOutConnectorXcpOnEthernet.PopupOpen += new DevComponents.DotNetBar.DotNetBarManager.PopupOpenEventHandler(this.biOutXcpOnEthernet_PopupOpen);
            // 
            // biOutXcpOnEthernetActivation
            // 
            this.biOutXcpOnEthernetActivation.AutoCheckOnClick = true;
            this.biOutXcpOnEthernetActivation.Name = "biOutXcpOnEthernetActivation";
            this.superTooltip1.SetSuperTooltip(this.biOutXcpOnEthernetActivation, new DevComponents.DotNetBar.SuperTooltipInfo(((string)(resources.GetObject("biOutXcpOnEthernetActivation.SuperTooltip"))), ((string)(resources.GetObject("biOutXcpOnEthernetActivation.SuperTooltip1"))), ((string)(resources.GetObject("biOutXcpOnEthernetActivation.SuperTooltip2"))), ((System.Drawing.Image)(resources.GetObject("biOutXcpOnEthernetActivation.SuperTooltip3"))), SELDAVIK.QuantumX_Assistant.Properties.Resources.Question2, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biOutXcpOnEthernetActivation.SuperTooltip4"))), ((bool)(resources.GetObject("biOutXcpOnEthernetActivation.SuperTooltip5"))), ((bool)(resources.GetObject("biOutXcpOnEthernetActivation.SuperTooltip6"))), ((System.Drawing.Size)(resources.GetObject("biOutXcpOnEthernetActivation.SuperTooltip7")))));
            resources.ApplyResources(this.biOutXcpOnEthernetActivation, "biOutXcpOnEthernetActivation");
            this.biOutXcpOnEthernetActivation.CheckedChanged += new System.EventHandler(this.biOutXcpOnEthernetActivation_CheckedChanged);
            // 
            // biOutAssignAllSignals
            // 
            this.biOutAssignAllSignals.BeginGroup = true;
            this.biOutAssignAllSignals.Name = "biOutAssignAllSignals";
            this.superTooltip1.SetSuperTooltip(this.biOutAssignAllSignals, new DevComponents.DotNetBar.SuperTooltipInfo(((string)(resources.GetObject("biOutAssignAllSignals.SuperTooltip"))), ((string)(resources.GetObject("biOutAssignAllSignals.SuperTooltip1"))), ((string)(resources.GetObject("biOutAssignAllSignals.SuperTooltip2"))), ((System.Drawing.Image)(resources.GetObject("biOutAssignAllSignals.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("biOutAssignAllSignals.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biOutAssignAllSignals.SuperTooltip5"))), ((bool)(resources.GetObject("biOutAssignAllSignals.SuperTooltip6"))), ((bool)(resources.GetObject("biOutAssignAllSignals.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("biOutAssignAllSignals.SuperTooltip8")))));
            resources.ApplyResources(this.biOutAssignAllSignals, "biOutAssignAllSignals");
            this.biOutAssignAllSignals.Click += new System.EventHandler(this.biOutAssignAllSignals_Click);
            // 
            // biOutAssignMemoryMapAddresses
            // 
            this.biOutAssignMemoryMapAddresses.Name = "biOutAssignMemoryMapAddresses";
            this.superTooltip1.SetSuperTooltip(this.biOutAssignMemoryMapAddresses, new DevComponents.DotNetBar.SuperTooltipInfo(((string)(resources.GetObject("biOutAssignMemoryMapAddresses.SuperTooltip"))), ((string)(resources.GetObject("biOutAssignMemoryMapAddresses.SuperTooltip1"))), ((string)(resources.GetObject("biOutAssignMemoryMapAddresses.SuperTooltip2"))), ((System.Drawing.Image)(resources.GetObject("biOutAssignMemoryMapAddresses.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("biOutAssignMemoryMapAddresses.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biOutAssignMemoryMapAddresses.SuperTooltip5"))), ((bool)(resources.GetObject("biOutAssignMemoryMapAddresses.SuperTooltip6"))), ((bool)(resources.GetObject("biOutAssignMemoryMapAddresses.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("biOutAssignMemoryMapAddresses.SuperTooltip8")))));
            resources.ApplyResources(this.biOutAssignMemoryMapAddresses, "biOutAssignMemoryMapAddresses");
            this.biOutAssignMemoryMapAddresses.Click += new System.EventHandler(this.biOutAssignMemoryMapAddresses_Click);
            // 
            // biOutExportA2LFile
            // 
            this.biOutExportA2LFile.BeginGroup = true;
            this.biOutExportA2LFile.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Save;
            this.biOutExportA2LFile.Name = "biOutExportA2LFile";
            this.superTooltip1.SetSuperTooltip(this.biOutExportA2LFile, new DevComponents.DotNetBar.SuperTooltipInfo(((string)(resources.GetObject("biOutExportA2LFile.SuperTooltip"))), ((string)(resources.GetObject("biOutExportA2LFile.SuperTooltip1"))), ((string)(resources.GetObject("biOutExportA2LFile.SuperTooltip2"))), ((System.Drawing.Image)(resources.GetObject("biOutExportA2LFile.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("biOutExportA2LFile.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biOutExportA2LFile.SuperTooltip5"))), ((bool)(resources.GetObject("biOutExportA2LFile.SuperTooltip6"))), ((bool)(resources.GetObject("biOutExportA2LFile.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("biOutExportA2LFile.SuperTooltip8")))));
            resources.ApplyResources(this.biOutExportA2LFile, "biOutExportA2LFile");
            this.biOutExportA2LFile.Click += new System.EventHandler(this.biOutExportA2LFile_Click);
            // 
            // biOutConnectorOptions
            // 
            this.biOutConnectorOptions.AutoExpandOnClick = true;
            this.biOutConnectorOptions.BeginGroup = true;
            this.biOutConnectorOptions.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.biOutConnectorOptions.ImageIndex = 7;
            this.biOutConnectorOptions.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.biOutConnectorOptions.KeyTips = "CO";
            this.biOutConnectorOptions.Name = "biOutConnectorOptions";
            this.biOutConnectorOptions.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biOutHideDeactivated,
            this.biOutHideInactiveSecondaryMessages});
            resources.ApplyResources(this.biOutConnectorOptions, "biOutConnectorOptions");
            // 
            // biOutHideDeactivated
            // 
            this.biOutHideDeactivated.AutoCheckOnClick = true;
            this.biOutHideDeactivated.KeyTips = "H";
            this.biOutHideDeactivated.Name = "biOutHideDeactivated";
            this.superTooltip1.SetSuperTooltip(this.biOutHideDeactivated, new DevComponents.DotNetBar.SuperTooltipInfo(((string)(resources.GetObject("biOutHideDeactivated.SuperTooltip"))), ((string)(resources.GetObject("biOutHideDeactivated.SuperTooltip1"))), ((string)(resources.GetObject("biOutHideDeactivated.SuperTooltip2"))), ((System.Drawing.Image)(resources.GetObject("biOutHideDeactivated.SuperTooltip3"))), SELDAVIK.QuantumX_Assistant.Properties.Resources.Question2, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biOutHideDeactivated.SuperTooltip4"))), ((bool)(resources.GetObject("biOutHideDeactivated.SuperTooltip5"))), ((bool)(resources.GetObject("biOutHideDeactivated.SuperTooltip6"))), ((System.Drawing.Size)(resources.GetObject("biOutHideDeactivated.SuperTooltip7")))));
            resources.ApplyResources(this.biOutHideDeactivated, "biOutHideDeactivated");
            this.biOutHideDeactivated.CheckedChanged += new System.EventHandler(this.biOutHideDeactivated_CheckedChanged);
            // 
            // biOutHideInactiveSecondaryMessages
            // 
            this.biOutHideInactiveSecondaryMessages.AutoCheckOnClick = true;
            this.biOutHideInactiveSecondaryMessages.Name = "biOutHideInactiveSecondaryMessages";
            this.superTooltip1.SetSuperTooltip(this.biOutHideInactiveSecondaryMessages, new DevComponents.DotNetBar.SuperTooltipInfo(((string)(resources.GetObject("biOutHideInactiveSecondaryMessages.SuperTooltip"))), ((string)(resources.GetObject("biOutHideInactiveSecondaryMessages.SuperTooltip1"))), ((string)(resources.GetObject("biOutHideInactiveSecondaryMessages.SuperTooltip2"))), ((System.Drawing.Image)(resources.GetObject("biOutHideInactiveSecondaryMessages.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("biOutHideInactiveSecondaryMessages.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biOutHideInactiveSecondaryMessages.SuperTooltip5"))), ((bool)(resources.GetObject("biOutHideInactiveSecondaryMessages.SuperTooltip6"))), ((bool)(resources.GetObject("biOutHideInactiveSecondaryMessages.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("biOutHideInactiveSecondaryMessages.SuperTooltip8")))));
            resources.ApplyResources(this.biOutHideInactiveSecondaryMessages, "biOutHideInactiveSecondaryMessages");
            this.biOutHideInactiveSecondaryMessages.CheckedChanged += new System.EventHandler(this.biOutHideInactiveSecondaryMessages_CheckedChanged);
            // 
            // barOutChannel
            // 
            this.barOutChannel.AutoOverflowEnabled = true;
            this.barOutChannel.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.barOutChannel.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.barOutChannel.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.barOutChannel, "barOutChannel");
            this.barOutChannel.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.barOutChannel.Images = this.imglToolBar;
            this.barOutChannel.ImageSize = DevComponents.DotNetBar.eBarImageSize.Medium;
            this.barOutChannel.ImagesLarge = this.imglToolBar;
            this.barOutChannel.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biOutChannelInfo,
            this.biOutChannelEdit});
            this.barOutChannel.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.barOutChannel.Name = "barOutChannel";
            this.barOutChannel.Style = DevComponents.DotNetBar.eDotNetBarStyle.Windows7;
            this.barOutChannel.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.barOutChannel.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.barOutChannel.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // biOutChannelInfo
            // 
            this.biOutChannelInfo.ImageIndex = 0;
            this.biOutChannelInfo.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.biOutChannelInfo.KeyTips = "HD";
            this.biOutChannelInfo.Name = "biOutChannelInfo";
            this.superTooltip1.SetSuperTooltip(this.biOutChannelInfo, new DevComponents.DotNetBar.SuperTooltipInfo(((string)(resources.GetObject("biOutChannelInfo.SuperTooltip"))), ((string)(resources.GetObject("biOutChannelInfo.SuperTooltip1"))), ((string)(resources.GetObject("biOutChannelInfo.SuperTooltip2"))), ((System.Drawing.Image)(resources.GetObject("biOutChannelInfo.SuperTooltip3"))), SELDAVIK.QuantumX_Assistant.Properties.Resources.Question2, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biOutChannelInfo.SuperTooltip4"))), ((bool)(resources.GetObject("biOutChannelInfo.SuperTooltip5"))), ((bool)(resources.GetObject("biOutChannelInfo.SuperTooltip6"))), ((System.Drawing.Size)(resources.GetObject("biOutChannelInfo.SuperTooltip7")))));
            resources.ApplyResources(this.biOutChannelInfo, "biOutChannelInfo");
            this.biOutChannelInfo.Click += new System.EventHandler(this.biOutChannelInfo_Click);
            // 
            // biOutChannelEdit
            // 
            this.biOutChannelEdit.ImageIndex = 1;
            this.biOutChannelEdit.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.biOutChannelEdit.KeyTips = "HE";
            this.biOutChannelEdit.Name = "biOutChannelEdit";
            resources.ApplyResources(this.biOutChannelEdit, "biOutChannelEdit");
            this.biOutChannelEdit.Click += new System.EventHandler(this.biOutChannelEdit_Click);
            // 
            // barOutSignal
            // 
            this.barOutSignal.AutoOverflowEnabled = true;
            this.barOutSignal.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.barOutSignal.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.barOutSignal.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.barOutSignal, "barOutSignal");
            this.barOutSignal.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.barOutSignal.Images = this.imglToolBar;
            this.barOutSignal.ImageSize = DevComponents.DotNetBar.eBarImageSize.Medium;
            this.barOutSignal.ImagesLarge = this.imglToolBar;
            this.barOutSignal.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biOutCopySignal,
            this.biOutPasteSignal});
            this.barOutSignal.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.barOutSignal.Name = "barOutSignal";
            this.barOutSignal.Style = DevComponents.DotNetBar.eDotNetBarStyle.Windows7;
            this.barOutSignal.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.barOutSignal.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.barOutSignal.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // biOutCopySignal
            // 
            this.biOutCopySignal.BeginGroup = true;
            this.biOutCopySignal.ImageIndex = 3;
            this.biOutCopySignal.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.biOutCopySignal.KeyTips = "SC";
            this.biOutCopySignal.Name = "biOutCopySignal";
            this.superTooltip1.SetSuperTooltip(this.biOutCopySignal, new DevComponents.DotNetBar.SuperTooltipInfo(((string)(resources.GetObject("biOutCopySignal.SuperTooltip"))), ((string)(resources.GetObject("biOutCopySignal.SuperTooltip1"))), ((string)(resources.GetObject("biOutCopySignal.SuperTooltip2"))), ((System.Drawing.Image)(resources.GetObject("biOutCopySignal.SuperTooltip3"))), SELDAVIK.QuantumX_Assistant.Properties.Resources.Question2, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biOutCopySignal.SuperTooltip4"))), ((bool)(resources.GetObject("biOutCopySignal.SuperTooltip5"))), ((bool)(resources.GetObject("biOutCopySignal.SuperTooltip6"))), ((System.Drawing.Size)(resources.GetObject("biOutCopySignal.SuperTooltip7")))));
            resources.ApplyResources(this.biOutCopySignal, "biOutCopySignal");
            this.biOutCopySignal.Click += new System.EventHandler(this.biOutCopySignal_Click);
            // 
            // biOutPasteSignal
            // 
            this.biOutPasteSignal.ImageIndex = 2;
            this.biOutPasteSignal.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.biOutPasteSignal.KeyTips = "P";
            this.biOutPasteSignal.Name = "biOutPasteSignal";
            this.superTooltip1.SetSuperTooltip(this.biOutPasteSignal, new DevComponents.DotNetBar.SuperTooltipInfo(((string)(resources.GetObject("biOutPasteSignal.SuperTooltip"))), ((string)(resources.GetObject("biOutPasteSignal.SuperTooltip1"))), ((string)(resources.GetObject("biOutPasteSignal.SuperTooltip2"))), ((System.Drawing.Image)(resources.GetObject("biOutPasteSignal.SuperTooltip3"))), SELDAVIK.QuantumX_Assistant.Properties.Resources.Question2, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biOutPasteSignal.SuperTooltip4"))), ((bool)(resources.GetObject("biOutPasteSignal.SuperTooltip5"))), ((bool)(resources.GetObject("biOutPasteSignal.SuperTooltip6"))), ((System.Drawing.Size)(resources.GetObject("biOutPasteSignal.SuperTooltip7")))));
            resources.ApplyResources(this.biOutPasteSignal, "biOutPasteSignal");
            this.biOutPasteSignal.Click += new System.EventHandler(this.biOutPasteSignal_Click);
            // 
            // barOutSource
            // 
            this.barOutSource.AutoOverflowEnabled = true;
            this.barOutSource.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.barOutSource.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.barOutSource.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.barOutSource, "barOutSource");
            this.barOutSource.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.barOutSource.Images = this.imglToolBar;
            this.barOutSource.ImageSize = DevComponents.DotNetBar.eBarImageSize.Medium;
            this.barOutSource.ImagesLarge = this.imglToolBar;
            this.barOutSource.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biOutSourceInfo,
            this.biOutSourceEdit,
            this.biOutAssignSource,
            this.biOutSourceOptions});
            this.barOutSource.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.barOutSource.Name = "barOutSource";
            this.barOutSource.Style = DevComponents.DotNetBar.eDotNetBarStyle.Windows7;
            this.barOutSource.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.barOutSource.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.barOutSource.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // biOutSourceInfo
            // 
            this.biOutSourceInfo.ImageIndex = 0;
            this.biOutSourceInfo.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.biOutSourceInfo.KeyTips = "SD";
            this.biOutSourceInfo.Name = "biOutSourceInfo";
            this.superTooltip1.SetSuperTooltip(this.biOutSourceInfo, new DevComponents.DotNetBar.SuperTooltipInfo(((string)(resources.GetObject("biOutSourceInfo.SuperTooltip"))), ((string)(resources.GetObject("biOutSourceInfo.SuperTooltip1"))), ((string)(resources.GetObject("biOutSourceInfo.SuperTooltip2"))), ((System.Drawing.Image)(resources.GetObject("biOutSourceInfo.SuperTooltip3"))), SELDAVIK.QuantumX_Assistant.Properties.Resources.Question2, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biOutSourceInfo.SuperTooltip4"))), ((bool)(resources.GetObject("biOutSourceInfo.SuperTooltip5"))), ((bool)(resources.GetObject("biOutSourceInfo.SuperTooltip6"))), ((System.Drawing.Size)(resources.GetObject("biOutSourceInfo.SuperTooltip7")))));
            resources.ApplyResources(this.biOutSourceInfo, "biOutSourceInfo");
            this.biOutSourceInfo.Click += new System.EventHandler(this.biOutSourceInfo_Click);
            // 
            // biOutSourceEdit
            // 
            this.biOutSourceEdit.ImageIndex = 1;
            this.biOutSourceEdit.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.biOutSourceEdit.KeyTips = "SE";
            this.biOutSourceEdit.Name = "biOutSourceEdit";
            resources.ApplyResources(this.biOutSourceEdit, "biOutSourceEdit");
            this.biOutSourceEdit.Click += new System.EventHandler(this.biOutSourceEdit_Click);
            // 
            // biOutAssignSource
            // 
            this.biOutAssignSource.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.biOutAssignSource.ImageIndex = 6;
            this.biOutAssignSource.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.biOutAssignSource.KeyTips = "SA";
            this.biOutAssignSource.Name = "biOutAssignSource";
            this.superTooltip1.SetSuperTooltip(this.biOutAssignSource, new DevComponents.DotNetBar.SuperTooltipInfo(((string)(resources.GetObject("biOutAssignSource.SuperTooltip"))), ((string)(resources.GetObject("biOutAssignSource.SuperTooltip1"))), ((string)(resources.GetObject("biOutAssignSource.SuperTooltip2"))), ((System.Drawing.Image)(resources.GetObject("biOutAssignSource.SuperTooltip3"))), SELDAVIK.QuantumX_Assistant.Properties.Resources.Question2, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biOutAssignSource.SuperTooltip4"))), ((bool)(resources.GetObject("biOutAssignSource.SuperTooltip5"))), ((bool)(resources.GetObject("biOutAssignSource.SuperTooltip6"))), ((System.Drawing.Size)(resources.GetObject("biOutAssignSource.SuperTooltip7")))));
            resources.ApplyResources(this.biOutAssignSource, "biOutAssignSource");
            this.biOutAssignSource.Click += new System.EventHandler(this.biOutAssignSource_Click);
            // 
            // biOutSourceOptions
            // 
            this.biOutSourceOptions.AutoExpandOnClick = true;
            this.biOutSourceOptions.BeginGroup = true;
            this.biOutSourceOptions.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
            this.biOutSourceOptions.ImageIndex = 7;
            this.biOutSourceOptions.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
            this.biOutSourceOptions.KeyTips = "SO";
            this.biOutSourceOptions.Name = "biOutSourceOptions";
            this.biOutSourceOptions.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biOutUseSourceName,
            this.biOutAdaptScaling});
            resources.ApplyResources(this.biOutSourceOptions, "biOutSourceOptions");
            // 
            // biOutUseSourceName
            // 
            this.biOutUseSourceName.AutoCheckOnClick = true;
            this.biOutUseSourceName.KeyTips = "N";
            this.biOutUseSourceName.Name = "biOutUseSourceName";
            this.superTooltip1.SetSuperTooltip(this.biOutUseSourceName, new DevComponents.DotNetBar.SuperTooltipInfo(((string)(resources.GetObject("biOutUseSourceName.SuperTooltip"))), ((string)(resources.GetObject("biOutUseSourceName.SuperTooltip1"))), ((string)(resources.GetObject("biOutUseSourceName.SuperTooltip2"))), ((System.Drawing.Image)(resources.GetObject("biOutUseSourceName.SuperTooltip3"))), SELDAVIK.QuantumX_Assistant.Properties.Resources.Question2, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biOutUseSourceName.SuperTooltip4"))), ((bool)(resources.GetObject("biOutUseSourceName.SuperTooltip5"))), ((bool)(resources.GetObject("biOutUseSourceName.SuperTooltip6"))), ((System.Drawing.Size)(resources.GetObject("biOutUseSourceName.SuperTooltip7")))));
            resources.ApplyResources(this.biOutUseSourceName, "biOutUseSourceName");
            this.biOutUseSourceName.CheckedChanged += new System.EventHandler(this.biOutUseSourceName_CheckedChanged);
            // 
            // biOutAdaptScaling
            // 
            this.biOutAdaptScaling.AutoCheckOnClick = true;
            this.biOutAdaptScaling.KeyTips = "A";
            this.biOutAdaptScaling.Name = "biOutAdaptScaling";
            this.superTooltip1.SetSuperTooltip(this.biOutAdaptScaling, new DevComponents.DotNetBar.SuperTooltipInfo(((string)(resources.GetObject("biOutAdaptScaling.SuperTooltip"))), ((string)(resources.GetObject("biOutAdaptScaling.SuperTooltip1"))), ((string)(resources.GetObject("biOutAdaptScaling.SuperTooltip2"))), ((System.Drawing.Image)(resources.GetObject("biOutAdaptScaling.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("biOutAdaptScaling.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biOutAdaptScaling.SuperTooltip5"))), ((bool)(resources.GetObject("biOutAdaptScaling.SuperTooltip6"))), ((bool)(resources.GetObject("biOutAdaptScaling.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("biOutAdaptScaling.SuperTooltip8")))));
            resources.ApplyResources(this.biOutAdaptScaling, "biOutAdaptScaling");
            this.biOutAdaptScaling.CheckedChanged += new System.EventHandler(this.biOutAdaptScaling_CheckedChanged);
            // 
            // superTooltip1
            // 
            this.superTooltip1.DelayTooltipHideDuration = 1000;
            this.superTooltip1.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.superTooltip1.BeforeTooltipDisplay += new DevComponents.DotNetBar.SuperTooltipEventHandler(this.superTooltip1_BeforeTooltipDisplay);
            this.superTooltip1.MarkupLinkClick += new DevComponents.DotNetBar.MarkupLinkClickEventHandler(this.superTooltip1_MarkupLinkClick);
            // 
            // tabiAOuts
            // 
            this.tabiAOuts.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Voltage16_new;
            this.tabiAOuts.Name = "tabiAOuts";
            this.superTooltip1.SetSuperTooltip(this.tabiAOuts, new DevComponents.DotNetBar.SuperTooltipInfo(((string)(resources.GetObject("tabiAOuts.SuperTooltip"))), ((string)(resources.GetObject("tabiAOuts.SuperTooltip1"))), ((string)(resources.GetObject("tabiAOuts.SuperTooltip2"))), ((System.Drawing.Image)(resources.GetObject("tabiAOuts.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("tabiAOuts.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("tabiAOuts.SuperTooltip5"))), ((bool)(resources.GetObject("tabiAOuts.SuperTooltip6"))), ((bool)(resources.GetObject("tabiAOuts.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("tabiAOuts.SuperTooltip8")))));
            resources.ApplyResources(this.tabiAOuts, "tabiAOuts");
            // 
            // tabiCanOut
            // 
            this.tabiCanOut.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.can;
            this.tabiCanOut.Name = "tabiCanOut";
            this.superTooltip1.SetSuperTooltip(this.tabiCanOut, new DevComponents.DotNetBar.SuperTooltipInfo(((string)(resources.GetObject("tabiCanOut.SuperTooltip"))), ((string)(resources.GetObject("tabiCanOut.SuperTooltip1"))), ((string)(resources.GetObject("tabiCanOut.SuperTooltip2"))), ((System.Drawing.Image)(resources.GetObject("tabiCanOut.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("tabiCanOut.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("tabiCanOut.SuperTooltip5"))), ((bool)(resources.GetObject("tabiCanOut.SuperTooltip6"))), ((bool)(resources.GetObject("tabiCanOut.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("tabiCanOut.SuperTooltip8")))));
            resources.ApplyResources(this.tabiCanOut, "tabiCanOut");
            // 
            // tabiEtherCat
            // 
            this.tabiEtherCat.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.EtherCATArrows16;
            this.tabiEtherCat.Name = "tabiEtherCat";
            this.superTooltip1.SetSuperTooltip(this.tabiEtherCat, new DevComponents.DotNetBar.SuperTooltipInfo(((string)(resources.GetObject("tabiEtherCat.SuperTooltip"))), ((string)(resources.GetObject("tabiEtherCat.SuperTooltip1"))), ((string)(resources.GetObject("tabiEtherCat.SuperTooltip2"))), ((System.Drawing.Image)(resources.GetObject("tabiEtherCat.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("tabiEtherCat.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("tabiEtherCat.SuperTooltip5"))), ((bool)(resources.GetObject("tabiEtherCat.SuperTooltip6"))), ((bool)(resources.GetObject("tabiEtherCat.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("tabiEtherCat.SuperTooltip8")))));
            resources.ApplyResources(this.tabiEtherCat, "tabiEtherCat");
            // 
            // cbTreeShowIsoOnly
            // 
            this.cbTreeShowIsoOnly.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbTreeShowIsoOnly.Checked = true;
            this.cbTreeShowIsoOnly.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbTreeShowIsoOnly.CheckValue = "Y";
            resources.ApplyResources(this.cbTreeShowIsoOnly, "cbTreeShowIsoOnly");
            this.cbTreeShowIsoOnly.Name = "cbTreeShowIsoOnly";
            this.superTooltip1.SetSuperTooltip(this.cbTreeShowIsoOnly, new DevComponents.DotNetBar.SuperTooltipInfo(((string)(resources.GetObject("cbTreeShowIsoOnly.SuperTooltip"))), ((string)(resources.GetObject("cbTreeShowIsoOnly.SuperTooltip1"))), ((string)(resources.GetObject("cbTreeShowIsoOnly.SuperTooltip2"))), ((System.Drawing.Image)(resources.GetObject("cbTreeShowIsoOnly.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("cbTreeShowIsoOnly.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("cbTreeShowIsoOnly.SuperTooltip5"))), ((bool)(resources.GetObject("cbTreeShowIsoOnly.SuperTooltip6"))), ((bool)(resources.GetObject("cbTreeShowIsoOnly.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("cbTreeShowIsoOnly.SuperTooltip8")))));
            this.cbTreeShowIsoOnly.CheckedChanged += new System.EventHandler(this.cbTreeShowIsoOnly_CheckedChanged);
            // 
            // cbTreeShowAllModules
            // 
            this.cbTreeShowAllModules.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.cbTreeShowAllModules.Checked = true;
            this.cbTreeShowAllModules.CheckState = System.Windows.Forms.CheckState.Checked;
            this.cbTreeShowAllModules.CheckValue = "Y";
            resources.ApplyResources(this.cbTreeShowAllModules, "cbTreeShowAllModules");
            this.cbTreeShowAllModules.Name = "cbTreeShowAllModules";
            this.superTooltip1.SetSuperTooltip(this.cbTreeShowAllModules, new DevComponents.DotNetBar.SuperTooltipInfo(((string)(resources.GetObject("cbTreeShowAllModules.SuperTooltip"))), ((string)(resources.GetObject("cbTreeShowAllModules.SuperTooltip1"))), ((string)(resources.GetObject("cbTreeShowAllModules.SuperTooltip2"))), ((System.Drawing.Image)(resources.GetObject("cbTreeShowAllModules.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("cbTreeShowAllModules.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("cbTreeShowAllModules.SuperTooltip5"))), ((bool)(resources.GetObject("cbTreeShowAllModules.SuperTooltip6"))), ((bool)(resources.GetObject("cbTreeShowAllModules.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("cbTreeShowAllModules.SuperTooltip8")))));
            this.cbTreeShowAllModules.CheckedChanged += new System.EventHandler(this.cbTreeShowAllModules_CheckedChanged);
            // 
            // tabiProfinet
            // 
            this.tabiProfinet.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.ProfinetLogo16;
            this.tabiProfinet.Name = "tabiProfinet";
            this.superTooltip1.SetSuperTooltip(this.tabiProfinet, new DevComponents.DotNetBar.SuperTooltipInfo(((string)(resources.GetObject("tabiProfinet.SuperTooltip"))), ((string)(resources.GetObject("tabiProfinet.SuperTooltip1"))), ((string)(resources.GetObject("tabiProfinet.SuperTooltip2"))), ((System.Drawing.Image)(resources.GetObject("tabiProfinet.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("tabiProfinet.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("tabiProfinet.SuperTooltip5"))), ((bool)(resources.GetObject("tabiProfinet.SuperTooltip6"))), ((bool)(resources.GetObject("tabiProfinet.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("tabiProfinet.SuperTooltip8")))));
            resources.ApplyResources(this.tabiProfinet, "tabiProfinet");
            // 
            // tabiXcpOnEthernet
            // 
            this.tabiXcpOnEthernet.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.XCP_16x16;
            this.tabiXcpOnEthernet.Name = "tabiXcpOnEthernet";
            this.superTooltip1.SetSuperTooltip(this.tabiXcpOnEthernet, new DevComponents.DotNetBar.SuperTooltipInfo(((string)(resources.GetObject("tabiXcpOnEthernet.SuperTooltip"))), ((string)(resources.GetObject("tabiXcpOnEthernet.SuperTooltip1"))), ((string)(resources.GetObject("tabiXcpOnEthernet.SuperTooltip2"))), ((System.Drawing.Image)(resources.GetObject("tabiXcpOnEthernet.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("tabiXcpOnEthernet.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("tabiXcpOnEthernet.SuperTooltip5"))), ((bool)(resources.GetObject("tabiXcpOnEthernet.SuperTooltip6"))), ((bool)(resources.GetObject("tabiXcpOnEthernet.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("tabiXcpOnEthernet.SuperTooltip8")))));
            resources.ApplyResources(this.tabiXcpOnEthernet, "tabiXcpOnEthernet");
            // 
            // mciCanBusLoad
            // 
            this.mciCanBusLoad.ChartHeight = 25;
            this.mciCanBusLoad.ChartType = DevComponents.DotNetBar.eMicroChartType.Line;
            this.mciCanBusLoad.ChartWidth = 100;
            this.mciCanBusLoad.DataMaxValue = 100D;
            this.mciCanBusLoad.DataMinValue = 0D;
            this.mciCanBusLoad.LineChartStyle.LastPointColor = System.Drawing.Color.Blue;
            this.mciCanBusLoad.LineChartStyle.ZeroLineColor = System.Drawing.Color.DarkOrange;
            this.mciCanBusLoad.LineChartStyle.ZeroLineValue = 50D;
            this.mciCanBusLoad.Name = "mciCanBusLoad";
            this.mciCanBusLoad.PlotChartStyle.DrawZeroLine = true;
            this.mciCanBusLoad.PlotChartStyle.LastPointColor = System.Drawing.Color.Blue;
            this.mciCanBusLoad.PlotChartStyle.ZeroLineColor = System.Drawing.Color.DarkOrange;
            this.mciCanBusLoad.PlotChartStyle.ZeroLineValue = 50D;
            this.superTooltip1.SetSuperTooltip(this.mciCanBusLoad, new DevComponents.DotNetBar.SuperTooltipInfo(((string)(resources.GetObject("mciCanBusLoad.SuperTooltip"))), ((string)(resources.GetObject("mciCanBusLoad.SuperTooltip1"))), ((string)(resources.GetObject("mciCanBusLoad.SuperTooltip2"))), ((System.Drawing.Image)(resources.GetObject("mciCanBusLoad.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("mciCanBusLoad.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("mciCanBusLoad.SuperTooltip5"))), ((bool)(resources.GetObject("mciCanBusLoad.SuperTooltip6"))), ((bool)(resources.GetObject("mciCanBusLoad.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("mciCanBusLoad.SuperTooltip8")))));
            resources.ApplyResources(this.mciCanBusLoad, "mciCanBusLoad");
            this.mciCanBusLoad.TextPosition = DevComponents.DotNetBar.eMicroChartTextPosition.Left;
            this.mciCanBusLoad.TextWidth = 50;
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
            // contextMenuBar1
            // 
            resources.ApplyResources(this.contextMenuBar1, "contextMenuBar1");
            this.contextMenuBar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.bixSourcesContext,
            this.bixPathContext,
            this.bixConnectorTypeContext,
            this.bixSignalNameContext,
            this.bixSourceContext,
            this.bixSettingsContext});
            this.contextMenuBar1.Name = "contextMenuBar1";
            this.contextMenuBar1.Stretch = true;
            this.contextMenuBar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.Windows7;
            this.contextMenuBar1.TabStop = false;
            // 
            // bixSourcesContext
            // 
            this.bixSourcesContext.AutoExpandOnClick = true;
            this.bixSourcesContext.Name = "bixSourcesContext";
            this.bixSourcesContext.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.bixAssignSource,
            this.bixSourcesMultiSelect});
            resources.ApplyResources(this.bixSourcesContext, "bixSourcesContext");
            this.bixSourcesContext.PopupOpen += new DevComponents.DotNetBar.DotNetBarManager.PopupOpenEventHandler(this.bixSourcesContext_PopupOpen);
            // 
            // bixAssignSource
            // 
            this.bixAssignSource.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.AssignSignalReference;
            this.bixAssignSource.Name = "bixAssignSource";
            resources.ApplyResources(this.bixAssignSource, "bixAssignSource");
            this.bixAssignSource.Click += new System.EventHandler(this.biOutAssignSource_Click);
            // 
            // bixSourcesMultiSelect
            // 
            this.bixSourcesMultiSelect.AutoCheckOnClick = true;
            this.bixSourcesMultiSelect.BeginGroup = true;
            this.bixSourcesMultiSelect.Name = "bixSourcesMultiSelect";
            resources.ApplyResources(this.bixSourcesMultiSelect, "bixSourcesMultiSelect");
            this.bixSourcesMultiSelect.CheckedChanged += new System.EventHandler(this.bixSourcesMultiSelect_CheckedChanged);
            // 
            // bixPathContext
            // 
            this.bixPathContext.AutoExpandOnClick = true;
            this.bixPathContext.Name = "bixPathContext";
            this.bixPathContext.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.bixConnectorBlinkLed});
            resources.ApplyResources(this.bixPathContext, "bixPathContext");
            this.bixPathContext.PopupOpen += new DevComponents.DotNetBar.DotNetBarManager.PopupOpenEventHandler(this.bixPathContext_PopupOpen);
            // 
            // bixConnectorBlinkLed
            // 
            this.bixConnectorBlinkLed.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.FlashLED;
            this.bixConnectorBlinkLed.Name = "bixConnectorBlinkLed";
            resources.ApplyResources(this.bixConnectorBlinkLed, "bixConnectorBlinkLed");
            this.bixConnectorBlinkLed.Click += new System.EventHandler(this.bixConnectorBlinkLed_Click);
            // 
            // bixConnectorTypeContext
            // 
            this.bixConnectorTypeContext.AutoExpandOnClick = true;
            this.bixConnectorTypeContext.Name = "bixConnectorTypeContext";
            this.bixConnectorTypeContext.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.bixConnectorTypeOff,
            this.bixConnectorTypeAOut,
            this.bixConnectorTypeCAN,
            this.bixConnectorTypeEtherCAT,
            this.bixConnectorTypeProfinet});
            resources.ApplyResources(this.bixConnectorTypeContext, "bixConnectorTypeContext");
            this.bixConnectorTypeContext.PopupOpen += new DevComponents.DotNetBar.DotNetBarManager.PopupOpenEventHandler(this.bixConnectorTypeContext_PopupOpen);
            // 
            // bixConnectorTypeOff
            // 
            this.bixConnectorTypeOff.Name = "bixConnectorTypeOff";
            resources.ApplyResources(this.bixConnectorTypeOff, "bixConnectorTypeOff");
            this.bixConnectorTypeOff.Visible = false;
            this.bixConnectorTypeOff.Click += new System.EventHandler(this.biOutConnectorType_Click);
            // 
            // bixConnectorTypeAOut
            // 
            this.bixConnectorTypeAOut.Image = ((System.Drawing.Image)(resources.GetObject("bixConnectorTypeAOut.Image")));
            this.bixConnectorTypeAOut.Name = "bixConnectorTypeAOut";
            resources.ApplyResources(this.bixConnectorTypeAOut, "bixConnectorTypeAOut");
            this.bixConnectorTypeAOut.Click += new System.EventHandler(this.biOutConnectorType_Click);
            // 
            // bixConnectorTypeCAN
            // 
            this.bixConnectorTypeCAN.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.can;
            this.bixConnectorTypeCAN.Name = "bixConnectorTypeCAN";
            resources.ApplyResources(this.bixConnectorTypeCAN, "bixConnectorTypeCAN");
            this.bixConnectorTypeCAN.Click += new System.EventHandler(this.biOutConnectorType_Click);
            // 
            // bixConnectorTypeEtherCAT
            // 
            this.bixConnectorTypeEtherCAT.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.EtherCATArrows16;
            this.bixConnectorTypeEtherCAT.Name = "bixConnectorTypeEtherCAT";
            resources.ApplyResources(this.bixConnectorTypeEtherCAT, "bixConnectorTypeEtherCAT");
            this.bixConnectorTypeEtherCAT.Click += new System.EventHandler(this.biOutConnectorType_Click);
            // 
            // bixConnectorTypeProfinet
            // 
            this.bixConnectorTypeProfinet.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.ProfinetLogo16;
            this.bixConnectorTypeProfinet.Name = "bixConnectorTypeProfinet";
            resources.ApplyResources(this.bixConnectorTypeProfinet, "bixConnectorTypeProfinet");
            this.bixConnectorTypeProfinet.Click += new System.EventHandler(this.biOutConnectorType_Click);
            // 
            // bixSignalNameContext
            // 
            this.bixSignalNameContext.AutoExpandOnClick = true;
            this.bixSignalNameContext.Name = "bixSignalNameContext";
            this.bixSignalNameContext.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.bixCopySignalName,
            this.bixPasteSignalName});
            resources.ApplyResources(this.bixSignalNameContext, "bixSignalNameContext");
            // 
            // bixCopySignalName
            // 
            this.bixCopySignalName.BeginGroup = true;
            this.bixCopySignalName.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Copy;
            this.bixCopySignalName.Name = "bixCopySignalName";
            this.bixCopySignalName.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlC);
            resources.ApplyResources(this.bixCopySignalName, "bixCopySignalName");
            this.bixCopySignalName.Click += new System.EventHandler(this.bixCopySignalName_Click);
            // 
            // bixPasteSignalName
            // 
            this.bixPasteSignalName.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Paste16;
            this.bixPasteSignalName.Name = "bixPasteSignalName";
            this.bixPasteSignalName.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlV);
            resources.ApplyResources(this.bixPasteSignalName, "bixPasteSignalName");
            this.bixPasteSignalName.Click += new System.EventHandler(this.bixPasteSignalName_Click);
            // 
            // bixSourceContext
            // 
            this.bixSourceContext.AutoExpandOnClick = true;
            this.bixSourceContext.Name = "bixSourceContext";
            this.bixSourceContext.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.bixEditSignalGenerator,
            this.bixSourceRemove});
            resources.ApplyResources(this.bixSourceContext, "bixSourceContext");
            this.bixSourceContext.Visible = false;
            this.bixSourceContext.PopupOpen += new DevComponents.DotNetBar.DotNetBarManager.PopupOpenEventHandler(this.bixSourceContext_PopupOpen);
            // 
            // bixEditSignalGenerator
            // 
            this.bixEditSignalGenerator.BeginGroup = true;
            this.bixEditSignalGenerator.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.SignalGenerator;
            this.bixEditSignalGenerator.Name = "bixEditSignalGenerator";
            resources.ApplyResources(this.bixEditSignalGenerator, "bixEditSignalGenerator");
            this.bixEditSignalGenerator.Click += new System.EventHandler(this.bixEditSignalGenerator_Click);
            // 
            // bixSourceRemove
            // 
            this.bixSourceRemove.BeginGroup = true;
            this.bixSourceRemove.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.X2;
            this.bixSourceRemove.Name = "bixSourceRemove";
            resources.ApplyResources(this.bixSourceRemove, "bixSourceRemove");
            this.bixSourceRemove.Click += new System.EventHandler(this.bixSourceRemove_Click);
            // 
            // bixSettingsContext
            // 
            this.bixSettingsContext.AutoExpandOnClick = true;
            this.bixSettingsContext.Name = "bixSettingsContext";
            this.bixSettingsContext.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.bixChannelEdit,
            this.bixChannelInfo,
            this.bixActivateSignal,
            this.bixDeactivateSignal,
            this.bixOutAssignMessageIDs,
            this.bixOutSetCanTransmissionType,
            this.bixOutChangeCanSignalSettings,
            this.bixAssignSlotNumber,
            this.bixAssignSubslotNumbers,
            this.bixOutAssignMemoryMapAddresses,
            this.bixCopySignal,
            this.bixPasteSignal});
            resources.ApplyResources(this.bixSettingsContext, "bixSettingsContext");
            this.bixSettingsContext.Visible = false;
            this.bixSettingsContext.PopupOpen += new DevComponents.DotNetBar.DotNetBarManager.PopupOpenEventHandler(this.bixSettingsContext_PopupOpen);
            // 
            // bixChannelEdit
            // 
            this.bixChannelEdit.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Edit;
            this.bixChannelEdit.Name = "bixChannelEdit";
            resources.ApplyResources(this.bixChannelEdit, "bixChannelEdit");
            this.bixChannelEdit.Click += new System.EventHandler(this.biOutChannelEdit_Click);
            // 
            // bixChannelInfo
            // 
            this.bixChannelInfo.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Info2;
            this.bixChannelInfo.Name = "bixChannelInfo";
            resources.ApplyResources(this.bixChannelInfo, "bixChannelInfo");
            this.bixChannelInfo.Click += new System.EventHandler(this.biOutChannelInfo_Click);
            // 
            // bixActivateSignal
            // 
            this.bixActivateSignal.BeginGroup = true;
            this.bixActivateSignal.Image = ((System.Drawing.Image)(resources.GetObject("bixActivateSignal.Image")));
            this.bixActivateSignal.Name = "bixActivateSignal";
            resources.ApplyResources(this.bixActivateSignal, "bixActivateSignal");
            this.bixActivateSignal.Click += new System.EventHandler(this.bixActivateSignal_Click);
            // 
            // bixDeactivateSignal
            // 
            this.bixDeactivateSignal.Image = ((System.Drawing.Image)(resources.GetObject("bixDeactivateSignal.Image")));
            this.bixDeactivateSignal.Name = "bixDeactivateSignal";
            resources.ApplyResources(this.bixDeactivateSignal, "bixDeactivateSignal");
            this.bixDeactivateSignal.Click += new System.EventHandler(this.bixActivateSignal_Click);
            // 
            // bixOutAssignMessageIDs
            // 
            this.bixOutAssignMessageIDs.BeginGroup = true;
            this.bixOutAssignMessageIDs.Name = "bixOutAssignMessageIDs";
            resources.ApplyResources(this.bixOutAssignMessageIDs, "bixOutAssignMessageIDs");
            this.bixOutAssignMessageIDs.Click += new System.EventHandler(this.biOutAssignMessageIDs_Click);
            // 
            // bixOutSetCanTransmissionType
            // 
            this.bixOutSetCanTransmissionType.Name = "bixOutSetCanTransmissionType";
            resources.ApplyResources(this.bixOutSetCanTransmissionType, "bixOutSetCanTransmissionType");
            this.bixOutSetCanTransmissionType.Click += new System.EventHandler(this.biOutSetCanTransmissionType_Click);
            // 
            // bixOutChangeCanSignalSettings
            // 
            this.bixOutChangeCanSignalSettings.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Edit;
            this.bixOutChangeCanSignalSettings.Name = "bixOutChangeCanSignalSettings";
            resources.ApplyResources(this.bixOutChangeCanSignalSettings, "bixOutChangeCanSignalSettings");
            this.bixOutChangeCanSignalSettings.Click += new System.EventHandler(this.biOutChangeCanSignalSettings_Click);
            // 
            // bixAssignSlotNumber
            // 
            this.bixAssignSlotNumber.BeginGroup = true;
            this.bixAssignSlotNumber.Name = "bixAssignSlotNumber";
            resources.ApplyResources(this.bixAssignSlotNumber, "bixAssignSlotNumber");
            this.bixAssignSlotNumber.Click += new System.EventHandler(this.bixAssignSlotNumber_Click);
            // 
            // bixAssignSubslotNumbers
            // 
            this.bixAssignSubslotNumbers.Name = "bixAssignSubslotNumbers";
            resources.ApplyResources(this.bixAssignSubslotNumbers, "bixAssignSubslotNumbers");
            this.bixAssignSubslotNumbers.Click += new System.EventHandler(this.bixAssignSubslotNumbers_Click);
            // 
            // bixOutAssignMemoryMapAddresses
            // 
            this.bixOutAssignMemoryMapAddresses.BeginGroup = true;
            this.bixOutAssignMemoryMapAddresses.Name = "bixOutAssignMemoryMapAddresses";
            resources.ApplyResources(this.bixOutAssignMemoryMapAddresses, "bixOutAssignMemoryMapAddresses");
            this.bixOutAssignMemoryMapAddresses.Click += new System.EventHandler(this.biOutAssignMemoryMapAddresses_Click);
            // 
            // bixCopySignal
            // 
            this.bixCopySignal.BeginGroup = true;
            this.bixCopySignal.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Copy;
            this.bixCopySignal.Name = "bixCopySignal";
            this.bixCopySignal.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlC);
            resources.ApplyResources(this.bixCopySignal, "bixCopySignal");
            this.bixCopySignal.Click += new System.EventHandler(this.biOutCopySignal_Click);
            // 
            // bixPasteSignal
            // 
            this.bixPasteSignal.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Paste16;
            this.bixPasteSignal.Name = "bixPasteSignal";
            this.bixPasteSignal.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlV);
            resources.ApplyResources(this.bixPasteSignal, "bixPasteSignal");
            this.bixPasteSignal.Click += new System.EventHandler(this.biOutPasteSignal_Click);
            // 
            // SourcesTreeView
            // 
            this.SourcesTreeView.AccessibleRole = System.Windows.Forms.AccessibleRole.Outline;
            this.SourcesTreeView.BackColor = System.Drawing.Color.White;
            this.SourcesTreeView.BackgroundStyle.Class = "TreeBorderKey";
            this.SourcesTreeView.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.SourcesTreeView.CheckBoxImageChecked = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Checkbox_black_checked13;
            this.SourcesTreeView.CheckBoxImageIndeterminate = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Checkbox_black_indeterminate13;
            this.SourcesTreeView.CheckBoxImageUnChecked = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Checkbox_black_unchecked13;
            this.SourcesTreeView.Columns.Add(this.colName);
            this.SourcesTreeView.ColumnsVisible = false;
            this.contextMenuBar1.SetContextMenuEx(this.SourcesTreeView, this.bixSourcesContext);
            resources.ApplyResources(this.SourcesTreeView, "SourcesTreeView");
            this.SourcesTreeView.DoubleClickTogglesNode = false;
            this.SourcesTreeView.DragDropNodeCopyEnabled = false;
            this.SourcesTreeView.ExpandButtonSize = new System.Drawing.Size(9, 9);
            this.SourcesTreeView.ExpandButtonType = DevComponents.AdvTree.eExpandButtonType.Image;
            this.SourcesTreeView.ExpandImage = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Expand2;
            this.SourcesTreeView.ExpandImageCollapse = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.ExpandCollapse2;
            this.SourcesTreeView.ExpandWidth = 16;
            this.SourcesTreeView.HotTracking = true;
            this.SourcesTreeView.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.SourcesTreeView.MultiNodeDragDropAllowed = false;
            this.SourcesTreeView.Name = "SourcesTreeView";
            this.SourcesTreeView.NodesConnector = this.nodeConnector1;
            this.SourcesTreeView.NodeStyle = this.elementStyleNormal;
            this.SourcesTreeView.NodeStyleSelected = this.elementStyleSelected;
            this.SourcesTreeView.PathSeparator = ";";
            this.SourcesTreeView.SelectionBoxStyle = DevComponents.AdvTree.eSelectionStyle.HighlightCells;
            this.SourcesTreeView.SelectionFocusAware = false;
            this.SourcesTreeView.Styles.Add(this.elementStyleNormal);
            this.SourcesTreeView.Styles.Add(this.elementStyleSelected);
            this.SourcesTreeView.Styles.Add(this.elementStyleNormalBold);
            this.SourcesTreeView.Styles.Add(this.elementStyleSelectedBold);
            // 
            // colName
            // 
            this.colName.ColumnName = "Name";
            this.colName.DataFieldName = "Name";
            this.colName.DisplayIndex = 0;
            this.colName.Name = "colName";
            this.colName.SortDirection = DevComponents.AdvTree.eSortDirection.Ascending;
            resources.ApplyResources(this.colName, "colName");
            this.colName.Width.Absolute = 100;
            this.colName.Width.AutoSize = true;
            this.colName.Width.AutoSizeMinHeader = true;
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
            // elementStyleNormalBold
            // 
            this.elementStyleNormalBold.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyleNormalBold.Name = "elementStyleNormalBold";
            // 
            // elementStyleSelectedBold
            // 
            this.elementStyleSelectedBold.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.elementStyleSelectedBold.Name = "elementStyleSelectedBold";
            this.elementStyleSelectedBold.TextColor = System.Drawing.SystemColors.HighlightText;
            // 
            // tabStripOutputs
            // 
            this.tabStripOutputs.AutoSelectAttachedControl = true;
            this.tabStripOutputs.CanReorderTabs = false;
            this.tabStripOutputs.CloseButtonVisible = false;
            resources.ApplyResources(this.tabStripOutputs, "tabStripOutputs");
            this.tabStripOutputs.Name = "tabStripOutputs";
            this.tabStripOutputs.SelectedTab = this.tabiCanOut;
            this.tabStripOutputs.SelectedTabFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            this.tabStripOutputs.Style = DevComponents.DotNetBar.eTabStripStyle.Windows7Taskbar;
            this.tabStripOutputs.TabAlignment = DevComponents.DotNetBar.eTabStripAlignment.Top;
            this.tabStripOutputs.TabLayoutType = DevComponents.DotNetBar.eTabLayoutType.SingleLine;
            this.tabStripOutputs.Tabs.Add(this.tabiAOuts);
            this.tabStripOutputs.Tabs.Add(this.tabiCanOut);
            this.tabStripOutputs.Tabs.Add(this.tabiEtherCat);
            this.tabStripOutputs.Tabs.Add(this.tabiProfinet);
            this.tabStripOutputs.Tabs.Add(this.tabiXcpOnEthernet);
            this.tabStripOutputs.SelectedTabChanged += new DevComponents.DotNetBar.TabStrip.SelectedTabChangedEventHandler(this.tabStripOutputs_SelectedTabChanged);
            // 
            // pnlSources
            // 
            this.pnlSources.Controls.Add(this.SourcesTreeView);
            this.pnlSources.Controls.Add(this.pnlSourcesTitle);
            resources.ApplyResources(this.pnlSources, "pnlSources");
            this.pnlSources.Name = "pnlSources";
            // 
            // pnlSourcesTitle
            // 
            this.pnlSourcesTitle.CanvasColor = System.Drawing.SystemColors.Control;
            this.pnlSourcesTitle.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Windows7;
            this.pnlSourcesTitle.Controls.Add(this.cbTreeShowIsoOnly);
            this.pnlSourcesTitle.Controls.Add(this.btnTreeCollapseAll);
            this.pnlSourcesTitle.Controls.Add(this.btnTreeExpandAll);
            this.pnlSourcesTitle.Controls.Add(this.cbTreeShowAllModules);
            resources.ApplyResources(this.pnlSourcesTitle, "pnlSourcesTitle");
            this.pnlSourcesTitle.Name = "pnlSourcesTitle";
            this.pnlSourcesTitle.Style.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlSourcesTitle.Style.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlSourcesTitle.Style.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlSourcesTitle.Style.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlSourcesTitle.Style.CornerDiameter = 2;
            this.pnlSourcesTitle.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.pnlSourcesTitle.Style.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlSourcesTitle.Style.GradientAngle = 90;
            this.pnlSourcesTitle.StyleMouseOver.BackColor1.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.pnlSourcesTitle.StyleMouseOver.BackColor2.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.pnlSourcesTitle.StyleMouseOver.Border = DevComponents.DotNetBar.eBorderType.SingleLine;
            this.pnlSourcesTitle.StyleMouseOver.BorderColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.pnlSourcesTitle.StyleMouseOver.CornerDiameter = 2;
            this.pnlSourcesTitle.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.pnlSourcesTitle.StyleMouseOver.ForeColor.ColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.pnlSourcesTitle.StyleMouseOver.GradientAngle = 90;
            // 
            // btnTreeCollapseAll
            // 
            this.btnTreeCollapseAll.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnTreeCollapseAll, "btnTreeCollapseAll");
            this.btnTreeCollapseAll.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnTreeCollapseAll.Name = "btnTreeCollapseAll";
            this.btnTreeCollapseAll.Click += new System.EventHandler(this.btnTreeCollapseAll_Click);
            // 
            // btnTreeExpandAll
            // 
            this.btnTreeExpandAll.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            resources.ApplyResources(this.btnTreeExpandAll, "btnTreeExpandAll");
            this.btnTreeExpandAll.ColorTable = DevComponents.DotNetBar.eButtonColor.BlueWithBackground;
            this.btnTreeExpandAll.Name = "btnTreeExpandAll";
            this.btnTreeExpandAll.Click += new System.EventHandler(this.btnTreeExpandAll_Click);
            // 
            // saveDBCFileDialog
            // 
            this.saveDBCFileDialog.DefaultExt = "dbc";
            resources.ApplyResources(this.saveDBCFileDialog, "saveDBCFileDialog");
            this.saveDBCFileDialog.RestoreDirectory = true;
            this.saveDBCFileDialog.SupportMultiDottedExtensions = true;
            // 
            // ribbonBarMergeContainer1
            // 
            this.ribbonBarMergeContainer1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.ribbonBarMergeContainer1.Controls.Add(this.barCanBusLoad);
            this.ribbonBarMergeContainer1.Controls.Add(this.barOutConnector);
            this.ribbonBarMergeContainer1.Controls.Add(this.barOutChannel);
            this.ribbonBarMergeContainer1.Controls.Add(this.barOutSignal);
            this.ribbonBarMergeContainer1.Controls.Add(this.barOutSource);
            resources.ApplyResources(this.ribbonBarMergeContainer1, "ribbonBarMergeContainer1");
            this.ribbonBarMergeContainer1.Name = "ribbonBarMergeContainer1";
            this.ribbonBarMergeContainer1.RibbonTabKeyTips = "O";
            this.ribbonBarMergeContainer1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBarMergeContainer1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.ribbonBarMergeContainer1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // barCanBusLoad
            // 
            this.barCanBusLoad.AutoOverflowEnabled = false;
            this.barCanBusLoad.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.barCanBusLoad.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.barCanBusLoad.ContainerControlProcessDialogKey = true;
            resources.ApplyResources(this.barCanBusLoad, "barCanBusLoad");
            this.barCanBusLoad.ImageSize = DevComponents.DotNetBar.eBarImageSize.Medium;
            this.barCanBusLoad.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.icCanBusLoad});
            this.barCanBusLoad.LicenseKey = "F962CEC7-CD8F-4911-A9E9-CAB39962FC1F";
            this.barCanBusLoad.Name = "barCanBusLoad";
            this.barCanBusLoad.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.barCanBusLoad.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.barCanBusLoad.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.barCanBusLoad.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // icCanBusLoad
            // 
            this.icCanBusLoad.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icCanBusLoad.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
            this.icCanBusLoad.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
            this.icCanBusLoad.Name = "icCanBusLoad";
            this.icCanBusLoad.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.cbiCanBusLoadActiveOutputs,
            this.icChart});
            this.icCanBusLoad.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.icCanBusLoad.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
            // 
            // cbiCanBusLoadActiveOutputs
            // 
            this.cbiCanBusLoadActiveOutputs.KeyTips = "MA";
            this.cbiCanBusLoadActiveOutputs.Name = "cbiCanBusLoadActiveOutputs";
            resources.ApplyResources(this.cbiCanBusLoadActiveOutputs, "cbiCanBusLoadActiveOutputs");
            this.cbiCanBusLoadActiveOutputs.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.cbiCanBusLoadActiveOutputs_CheckedChanged);
            // 
            // icChart
            // 
            this.icChart.BackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.icChart.BackgroundStyle.BackColorGradientAngle = 270;
            this.icChart.BackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
            this.icChart.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.icChart.BackgroundStyle.BorderBottomWidth = 1;
            this.icChart.BackgroundStyle.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground2;
            this.icChart.BackgroundStyle.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.icChart.BackgroundStyle.BorderLeftWidth = 1;
            this.icChart.BackgroundStyle.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.icChart.BackgroundStyle.BorderRightWidth = 1;
            this.icChart.BackgroundStyle.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.icChart.BackgroundStyle.BorderTopWidth = 1;
            this.icChart.BackgroundStyle.CornerDiameter = 2;
            this.icChart.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.icChart.Name = "icChart";
            this.icChart.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.mciCanBusLoad});
            this.icChart.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            // 
            // saveGSDFileDialog
            // 
            this.saveGSDFileDialog.DefaultExt = "xml";
            resources.ApplyResources(this.saveGSDFileDialog, "saveGSDFileDialog");
            this.saveGSDFileDialog.RestoreDirectory = true;
            this.saveGSDFileDialog.SupportMultiDottedExtensions = true;
            // 
            // saveA2LFileDialog
            // 
            this.saveA2LFileDialog.DefaultExt = "a2l";
            resources.ApplyResources(this.saveA2LFileDialog, "saveA2LFileDialog");
            this.saveA2LFileDialog.RestoreDirectory = true;
            this.saveA2LFileDialog.SupportMultiDottedExtensions = true;
            // 
            // biOutChangeCanSignalSettings
            // 
            this.biOutChangeCanSignalSettings.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Edit;
            this.biOutChangeCanSignalSettings.Name = "biOutChangeCanSignalSettings";
            resources.ApplyResources(this.biOutChangeCanSignalSettings, "biOutChangeCanSignalSettings");
            this.biOutChangeCanSignalSettings.Click += new System.EventHandler(this.biOutChangeCanSignalSettings_Click);
            // 
            // OutputsContainer
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(174)))), ((int)(((byte)(201)))), ((int)(((byte)(235)))));
            this.Controls.Add(this.tabStripOutputs);
            this.Controls.Add(this.contextMenuBar1);
            this.Controls.Add(this.pnlSources);
            this.Controls.Add(this.ribbonBarMergeContainer1);
            this.Name = "OutputsContainer";
            this.Load += new System.EventHandler(this.OutputsContainer_Load);
            this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.OutputsContainer_HelpRequested);
            ((System.ComponentModel.ISupportInitialize)(this.contextMenuBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.SourcesTreeView)).EndInit();
            this.pnlSources.ResumeLayout(false);
            this.pnlSourcesTitle.ResumeLayout(false);
            this.ribbonBarMergeContainer1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
