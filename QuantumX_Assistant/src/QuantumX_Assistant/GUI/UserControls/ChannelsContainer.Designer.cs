using DevComponents.DotNetBar;
using System.Windows.Forms;

namespace SELDAVIK.QuantumX_Assistant.GUI.UserControls
{
    public partial class ChannelsContainer : System.Windows.Forms.UserControl
    {
        // Die erforderliche Designervariable.
        private System.ComponentModel.IContainer components = null;
        
        // Bildschirmliste für die Icons der Menüpunkte
        private System.Windows.Forms.ImageList imglMenu16;
        private System.Windows.Forms.ImageList imglMenu24;
		private System.Windows.Forms.ImageList imglTeds;
		private DevComponents.DotNetBar.RibbonBarMergeContainer ribbonBarMergeContainer1;
        private DevComponents.DotNetBar.RibbonBarMergeContainer ribbonBarMergeContainer2;
        private DevComponents.DotNetBar.RibbonBar barConnectors;
        private DevComponents.DotNetBar.RibbonBar barCanBusLoad;
        private DevComponents.DotNetBar.ButtonItem biConnectorOptions;
        private DevComponents.DotNetBar.ButtonItem biMX460;
        private DevComponents.DotNetBar.ButtonItem biAutoAdjustAutoCal;
        private DevComponents.DotNetBar.ButtonItem biAutoAdjustAutoCalOn;
        private DevComponents.DotNetBar.ButtonItem biAutoAdjustAutoCalOff;
        private DevComponents.DotNetBar.ButtonItem biManualSensorSupply;
        private DevComponents.DotNetBar.ButtonItem biManualSensorSupplyOn;
        private DevComponents.DotNetBar.ButtonItem biManualSensorSupplyOff;
        private DevComponents.DotNetBar.ButtonItem biOutputEnable;
        private DevComponents.DotNetBar.TextBoxItem tbiOutputDivisor;
        private DevComponents.DotNetBar.ButtonItem biConnectorBlinkLed;
        private DevComponents.DotNetBar.ItemContainer icCanBusLoad;
        private DevComponents.DotNetBar.CheckBoxItem cbiCanBusLoadActive;
        private DevComponents.DotNetBar.ItemContainer icChart;
        private DevComponents.DotNetBar.MicroChartItem mciCanBusLoad;
        private DevComponents.DotNetBar.ButtonItem biEditSpecialParameters;
        private DevComponents.DotNetBar.ButtonItem biShuntCalibration;
        private DevComponents.DotNetBar.ButtonItem biShuntCalibrationOn;
        private DevComponents.DotNetBar.ButtonItem biShuntCalibrationOff;
        private DevComponents.DotNetBar.ButtonItem biExtCalibrationSignal;
        private DevComponents.DotNetBar.ButtonItem biExtCalibrationSignalOn;
        private DevComponents.DotNetBar.ButtonItem biExtCalibrationSignalOff;
        private DevComponents.DotNetBar.ButtonItem biChargeAmplifierReset;
        private DevComponents.DotNetBar.ButtonItem biChargeAmplifierResetOn;
        private DevComponents.DotNetBar.ButtonItem biChargeAmplifierResetOff;
        private DevComponents.DotNetBar.ButtonItem biConnectorInfo;
        private DevComponents.DotNetBar.ButtonItem biConnectorEtherCat;
        private DevComponents.DotNetBar.ButtonItem biEtherCatSettings;
        private DevComponents.DotNetBar.ButtonItem biConnectorType;
        private DevComponents.DotNetBar.ButtonItem biConnectorTypeOff;
        private DevComponents.DotNetBar.ButtonItem biConnectorTypeAIn;
        private DevComponents.DotNetBar.ButtonItem biConnectorTypeCAN;
        private DevComponents.DotNetBar.ButtonItem biCanBus;
        private DevComponents.DotNetBar.ButtonItem biCanBusSettings;
        private DevComponents.DotNetBar.ButtonItem biHideTurnedOffConnectors;
        private DevComponents.DotNetBar.ButtonItem biSendAllCanMessages;
        private DevComponents.DotNetBar.ButtonItem biResetCanController;
        private DevComponents.DotNetBar.ButtonItem biFiberConnector;
        private DevComponents.DotNetBar.ButtonItem biFiberSettings;
        private DevComponents.DotNetBar.TextBoxItem tbiFiberThreshold;
        private DevComponents.DotNetBar.TextBoxItem tbiFiberBandwidth;
        private DevComponents.DotNetBar.ButtonItem biFiberBandAutodetection;
        private DevComponents.DotNetBar.ButtonItem biFiberBandManualConfiguration;
        private DevComponents.DotNetBar.ButtonItem biSearchChannelName;
        private DevComponents.DotNetBar.RibbonBar barChannels;
        private DevComponents.DotNetBar.RibbonBar barSensors;
        private DevComponents.DotNetBar.ButtonItem biSensorInfo;
        private DevComponents.DotNetBar.ButtonItem biTEDS;
        private DevComponents.DotNetBar.ButtonItem biTedsIgnore;
        private DevComponents.DotNetBar.ButtonItem biTedsAvailable;
        private DevComponents.DotNetBar.ButtonItem biTedsRequired;
        private DevComponents.DotNetBar.ButtonItem biTidOnly;
        private DevComponents.DotNetBar.ButtonItem biWriteTeds;
        private DevComponents.DotNetBar.ButtonItem biReadTeds;
        private DevComponents.DotNetBar.ButtonItem biTedsEditor;
        private DevComponents.DotNetBar.ButtonItem biSetSensor;
        private DevComponents.DotNetBar.ButtonItem biResetSensor;
        private DevComponents.DotNetBar.ButtonItem biEditSensor;
        private DevComponents.DotNetBar.ButtonItem biCopySensor;
        private DevComponents.DotNetBar.ButtonItem biPasteSensor;
        private DevComponents.DotNetBar.ButtonItem biSensorOptions;
        private DevComponents.DotNetBar.ButtonItem biUseSensNameAsChanName;
        private DevComponents.DotNetBar.ButtonItem biUseCanSigNameAsChanName;
        private DevComponents.DotNetBar.RibbonBar barSignals;
        private DevComponents.DotNetBar.ButtonItem biEditSignal;
        private DevComponents.DotNetBar.ButtonItem biSpacer;
        private DevComponents.DotNetBar.ButtonItem biCopySignal;
        private DevComponents.DotNetBar.ButtonItem biPasteSignal;
        private DevComponents.DotNetBar.ButtonItem biSignalOptions;
        private DevComponents.DotNetBar.ButtonItem biHideSecondarySignals;
        private DevComponents.DotNetBar.ButtonItem biCheckForDoubleNames;
        private DevComponents.DotNetBar.ButtonItem biSearchSignalName;
        private DevComponents.DotNetBar.ButtonItem biZeroing;
        private DevComponents.DotNetBar.ButtonItem biZeroingWithManualTarget;
        private DevComponents.DotNetBar.ItemContainer itemContainer2;
        private DevComponents.DotNetBar.ButtonItem biClearZeroing;
        private DevComponents.DotNetBar.ButtonItem biEditZeroing;
        private DevComponents.DotNetBar.ItemContainer itemContainer5;
        private DevComponents.DotNetBar.ButtonItem biEditSensorAdaptation;
        private DevComponents.DotNetBar.ItemContainer itemContainer3;
        private DevComponents.DotNetBar.ButtonItem biSetIsochronousFlag;
        private DevComponents.DotNetBar.ButtonItem biClearIsochronousFlag;
        
        private DevComponents.DotNetBar.SliderItem slixCanBusLoadMonitoringSpeed;
        private DevComponents.DotNetBar.ButtonItem biCloneNameToSignal2;
        private DevComponents.DotNetBar.ButtonItem biChangeOutputUnitToPhysUnit;
        private DevComponents.DotNetBar.ButtonItem biActivateTedsAfterWritingFromDB;
        /// <summary>
        /// Die zu benutzende ToolTips-Komponente.
        /// </summary>
        private DevComponents.DotNetBar.SuperTooltip superTooltip1;
        private DevComponents.DotNetBar.ButtonItem bixTidOnly;
        private DevComponents.DotNetBar.ContextMenuBar contextMenuBar1;
        private DevComponents.DotNetBar.ButtonItem bixColumnsContext;
        private DevComponents.DotNetBar.ButtonItem bixHideAllAdditionalColumns;
        private DevComponents.DotNetBar.ButtonItem bixShowAllAdditionalColumns;
        private DevComponents.DotNetBar.ButtonItem bixHideSensorName;
        private DevComponents.DotNetBar.ButtonItem bixPathContext;
        private DevComponents.DotNetBar.ButtonItem bixConnectorBlinkLed;
        private DevComponents.DotNetBar.ButtonItem bixConnectorFactorySettings;
        private DevComponents.DotNetBar.ButtonItem bixConnectorTypeContext;
        private DevComponents.DotNetBar.ButtonItem bixConnectorTypeOff;
        private DevComponents.DotNetBar.ButtonItem bixConnectorTypeAIn;
        private DevComponents.DotNetBar.ButtonItem bixConnectorTypeCAN;
        private DevComponents.DotNetBar.ButtonItem bixSignalNameContext;
        private DevComponents.DotNetBar.ButtonItem bixCopySignalName;
        private DevComponents.DotNetBar.ButtonItem bixPasteSignalName;
        private DevComponents.DotNetBar.ButtonItem bixSensorNameContext;
        private DevComponents.DotNetBar.ButtonItem bixHideSensorNameColumn;
        private DevComponents.DotNetBar.ButtonItem bixSensorContext;
        private DevComponents.DotNetBar.ButtonItem bixTedsIgnore;
        private DevComponents.DotNetBar.ButtonItem bixTedsAvailable;
        private DevComponents.DotNetBar.ButtonItem bixTedsRequired;
        private DevComponents.DotNetBar.ButtonItem bixActivateSignal;
        private DevComponents.DotNetBar.ButtonItem bixDeactivateSignal;
        private DevComponents.DotNetBar.ButtonItem bixSensorSet;
        private DevComponents.DotNetBar.ButtonItem bixSensorAdaptation;
        private DevComponents.DotNetBar.ButtonItem bixEditSensor;
        private DevComponents.DotNetBar.ButtonItem bixEditSpecialParameters;
        private DevComponents.DotNetBar.ButtonItem bixEditDriftCompensationParameters;
        private DevComponents.DotNetBar.ButtonItem bixEditIrigSensor;
        private DevComponents.DotNetBar.ButtonItem bixEditTestSignal;
        private DevComponents.DotNetBar.ButtonItem bixSensorWriteTeds;
        private DevComponents.DotNetBar.ButtonItem bixSensorReadTeds;
        private DevComponents.DotNetBar.ButtonItem bixTedsEditor;
        private DevComponents.DotNetBar.ButtonItem bixActivateTeds;
        private DevComponents.DotNetBar.ButtonItem bixSensorInfo;
        private DevComponents.DotNetBar.ButtonItem bixCopySensor;
        private DevComponents.DotNetBar.ButtonItem bixPasteSensor;
        private DevComponents.DotNetBar.ButtonItem bixSignalContext;
        private DevComponents.DotNetBar.ButtonItem bixEditSignal;
        private DevComponents.DotNetBar.ButtonItem bixMarkAllPrimarySignals;
        private DevComponents.DotNetBar.ButtonItem bixMarkAllSecondarySignals;
        private DevComponents.DotNetBar.ButtonItem bixSetIsochronousFlag;
        private DevComponents.DotNetBar.ButtonItem bixClearIsochronousFlag;
        private DevComponents.DotNetBar.ButtonItem bixCopySignal;
        private DevComponents.DotNetBar.ButtonItem bixPasteSignal;
        private DevComponents.DotNetBar.ButtonItem bixReadingContext;
        private DevComponents.DotNetBar.TextBoxItem tbixReadingDecimals;
        private DevComponents.DotNetBar.ButtonItem bixReadingEnlarge;
        private DevComponents.DotNetBar.ButtonItem bixReadingShrink;
        private DevComponents.DotNetBar.ButtonItem bixSignalErrorStatus;
        private DevComponents.DotNetBar.ButtonItem bixCopyReading;
        private DevComponents.DotNetBar.ButtonItem bixCanBusLoadChartContext;
        private DevComponents.DotNetBar.ButtonItem bixCanBusLoadLineChartType;
        /// <summary>
        /// Die zu benutzende ToolTips-Komponente.
        /// </summary>
        private DevComponents.DotNetBar.SuperTooltip superTooltip2;
        private DevComponents.DotNetBar.ButtonItem bixCanBusLoadShowFiftyPercentLine;
        private DevComponents.DotNetBar.LabelItem lblixCanBusLoadMonitoringSpeed;
        // hier stehen bewusst keine Ressourcenmanager Delarationen
        // alle benötigten Text sind direkt in den Resourcedateien der jeweiligen Komponenten enthalten

        #region Vom Komponent-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChannelsContainer));
			this.ribbonBarMergeContainer1 = new DevComponents.DotNetBar.RibbonBarMergeContainer();
			this.barCanBusLoad = new DevComponents.DotNetBar.RibbonBar();
			this.imglMenu16 = new System.Windows.Forms.ImageList(this.components);
			this.imglMenu24 = new System.Windows.Forms.ImageList(this.components);
			this.icCanBusLoad = new DevComponents.DotNetBar.ItemContainer();
			this.cbiCanBusLoadActive = new DevComponents.DotNetBar.CheckBoxItem();
			this.icChart = new DevComponents.DotNetBar.ItemContainer();
			this.mciCanBusLoad = new DevComponents.DotNetBar.MicroChartItem();
			this.barConnectors = new DevComponents.DotNetBar.RibbonBar();
			this.biConnectorInfo = new DevComponents.DotNetBar.ButtonItem();
			this.biConnectorType = new DevComponents.DotNetBar.ButtonItem();
			this.biConnectorTypeOff = new DevComponents.DotNetBar.ButtonItem();
			this.biConnectorTypeAIn = new DevComponents.DotNetBar.ButtonItem();
			this.biConnectorTypeCAN = new DevComponents.DotNetBar.ButtonItem();
			this.biCanBus = new DevComponents.DotNetBar.ButtonItem();
			this.biCanBusSettings = new DevComponents.DotNetBar.ButtonItem();
			this.biSendAllCanMessages = new DevComponents.DotNetBar.ButtonItem();
			this.biResetCanController = new DevComponents.DotNetBar.ButtonItem();
			this.biConnectorEtherCat = new DevComponents.DotNetBar.ButtonItem();
			this.biEtherCatSettings = new DevComponents.DotNetBar.ButtonItem();
			this.biFiberConnector = new DevComponents.DotNetBar.ButtonItem();
			this.biFiberSettings = new DevComponents.DotNetBar.ButtonItem();
			this.tbiFiberThreshold = new DevComponents.DotNetBar.TextBoxItem();
			this.tbiFiberBandwidth = new DevComponents.DotNetBar.TextBoxItem();
			this.biFiberBandAutodetection = new DevComponents.DotNetBar.ButtonItem();
			this.biFiberBandManualConfiguration = new DevComponents.DotNetBar.ButtonItem();
			this.biConnectorBlinkLed = new DevComponents.DotNetBar.ButtonItem();
			this.biConnectorOptions = new DevComponents.DotNetBar.ButtonItem();
			this.biHideTurnedOffConnectors = new DevComponents.DotNetBar.ButtonItem();
			this.biShuntCalibration = new DevComponents.DotNetBar.ButtonItem();
			this.biShuntCalibrationOn = new DevComponents.DotNetBar.ButtonItem();
			this.biShuntCalibrationOff = new DevComponents.DotNetBar.ButtonItem();
			this.biExtCalibrationSignal = new DevComponents.DotNetBar.ButtonItem();
			this.biExtCalibrationSignalOn = new DevComponents.DotNetBar.ButtonItem();
			this.biExtCalibrationSignalOff = new DevComponents.DotNetBar.ButtonItem();
			this.biChargeAmplifierReset = new DevComponents.DotNetBar.ButtonItem();
			this.biChargeAmplifierResetOn = new DevComponents.DotNetBar.ButtonItem();
			this.biChargeAmplifierResetOff = new DevComponents.DotNetBar.ButtonItem();
			this.biAutoAdjustAutoCal = new DevComponents.DotNetBar.ButtonItem();
			this.biAutoAdjustAutoCalOn = new DevComponents.DotNetBar.ButtonItem();
			this.biAutoAdjustAutoCalOff = new DevComponents.DotNetBar.ButtonItem();
			this.biManualSensorSupply = new DevComponents.DotNetBar.ButtonItem();
			this.biManualSensorSupplyOn = new DevComponents.DotNetBar.ButtonItem();
			this.biManualSensorSupplyOff = new DevComponents.DotNetBar.ButtonItem();
			this.biMX460 = new DevComponents.DotNetBar.ButtonItem();
			this.biOutputEnable = new DevComponents.DotNetBar.ButtonItem();
			this.tbiOutputDivisor = new DevComponents.DotNetBar.TextBoxItem();
			this.biEditSpecialParameters = new DevComponents.DotNetBar.ButtonItem();
			this.biSearchChannelName = new DevComponents.DotNetBar.ButtonItem();
			this.barChannels = new DevComponents.DotNetBar.RibbonBar();
			this.biZeroing = new DevComponents.DotNetBar.ButtonItem();
			this.biZeroingWithManualTarget = new DevComponents.DotNetBar.ButtonItem();
			this.itemContainer2 = new DevComponents.DotNetBar.ItemContainer();
			this.biClearZeroing = new DevComponents.DotNetBar.ButtonItem();
			this.biEditZeroing = new DevComponents.DotNetBar.ButtonItem();
			this.barSensors = new DevComponents.DotNetBar.RibbonBar();
			this.biSensorInfo = new DevComponents.DotNetBar.ButtonItem();
			this.biTEDS = new DevComponents.DotNetBar.ButtonItem();
			this.biTedsIgnore = new DevComponents.DotNetBar.ButtonItem();
			this.biTedsAvailable = new DevComponents.DotNetBar.ButtonItem();
			this.biTedsRequired = new DevComponents.DotNetBar.ButtonItem();
			this.biTidOnly = new DevComponents.DotNetBar.ButtonItem();
			this.biWriteTeds = new DevComponents.DotNetBar.ButtonItem();
			this.biReadTeds = new DevComponents.DotNetBar.ButtonItem();
			this.biTedsEditor = new DevComponents.DotNetBar.ButtonItem();
			this.biSetSensor = new DevComponents.DotNetBar.ButtonItem();
			this.biResetSensor = new DevComponents.DotNetBar.ButtonItem();
			this.itemContainer5 = new DevComponents.DotNetBar.ItemContainer();
			this.biEditSensorAdaptation = new DevComponents.DotNetBar.ButtonItem();
			this.biEditSensor = new DevComponents.DotNetBar.ButtonItem();
			this.biCopySensor = new DevComponents.DotNetBar.ButtonItem();
			this.biPasteSensor = new DevComponents.DotNetBar.ButtonItem();
			this.biSensorOptions = new DevComponents.DotNetBar.ButtonItem();
			this.biUseSensNameAsChanName = new DevComponents.DotNetBar.ButtonItem();
			this.biUseCanSigNameAsChanName = new DevComponents.DotNetBar.ButtonItem();
			this.biCloneNameToSignal2 = new DevComponents.DotNetBar.ButtonItem();
			this.biChangeOutputUnitToPhysUnit = new DevComponents.DotNetBar.ButtonItem();
			this.biActivateTedsAfterWritingFromDB = new DevComponents.DotNetBar.ButtonItem();
			this.superTooltip1 = new DevComponents.DotNetBar.SuperTooltip();
			this.biEditSignal = new DevComponents.DotNetBar.ButtonItem();
			this.biCopySignal = new DevComponents.DotNetBar.ButtonItem();
			this.biPasteSignal = new DevComponents.DotNetBar.ButtonItem();
			this.biHideSecondarySignals = new DevComponents.DotNetBar.ButtonItem();
			this.slixCanBusLoadMonitoringSpeed = new DevComponents.DotNetBar.SliderItem();
			this.bixTidOnly = new DevComponents.DotNetBar.ButtonItem();
			this.contextMenuBar1 = new DevComponents.DotNetBar.ContextMenuBar();
			this.bixColumnsContext = new DevComponents.DotNetBar.ButtonItem();
			this.bixHideAllAdditionalColumns = new DevComponents.DotNetBar.ButtonItem();
			this.bixShowAllAdditionalColumns = new DevComponents.DotNetBar.ButtonItem();
			this.bixHideSensorName = new DevComponents.DotNetBar.ButtonItem();
			this.bixPathContext = new DevComponents.DotNetBar.ButtonItem();
			this.bixConnectorBlinkLed = new DevComponents.DotNetBar.ButtonItem();
			this.bixConnectorFactorySettings = new DevComponents.DotNetBar.ButtonItem();
			this.bixConnectorTypeContext = new DevComponents.DotNetBar.ButtonItem();
			this.bixConnectorTypeOff = new DevComponents.DotNetBar.ButtonItem();
			this.bixConnectorTypeAIn = new DevComponents.DotNetBar.ButtonItem();
			this.bixConnectorTypeCAN = new DevComponents.DotNetBar.ButtonItem();
			this.bixSignalNameContext = new DevComponents.DotNetBar.ButtonItem();
			this.bixCopySignalName = new DevComponents.DotNetBar.ButtonItem();
			this.bixPasteSignalName = new DevComponents.DotNetBar.ButtonItem();
			this.bixSensorNameContext = new DevComponents.DotNetBar.ButtonItem();
			this.bixHideSensorNameColumn = new DevComponents.DotNetBar.ButtonItem();
			this.bixSensorContext = new DevComponents.DotNetBar.ButtonItem();
			this.bixTedsIgnore = new DevComponents.DotNetBar.ButtonItem();
			this.bixTedsAvailable = new DevComponents.DotNetBar.ButtonItem();
			this.bixTedsRequired = new DevComponents.DotNetBar.ButtonItem();
			this.bixActivateSignal = new DevComponents.DotNetBar.ButtonItem();
			this.bixDeactivateSignal = new DevComponents.DotNetBar.ButtonItem();
			this.bixSensorSet = new DevComponents.DotNetBar.ButtonItem();
			this.bixSensorAdaptation = new DevComponents.DotNetBar.ButtonItem();
			this.bixEditSensor = new DevComponents.DotNetBar.ButtonItem();
			this.bixEditSpecialParameters = new DevComponents.DotNetBar.ButtonItem();
			this.bixEditDriftCompensationParameters = new DevComponents.DotNetBar.ButtonItem();
			this.bixEditIrigSensor = new DevComponents.DotNetBar.ButtonItem();
			this.bixEditTestSignal = new DevComponents.DotNetBar.ButtonItem();
			this.bixSensorWriteTeds = new DevComponents.DotNetBar.ButtonItem();
			this.bixSensorReadTeds = new DevComponents.DotNetBar.ButtonItem();
			this.bixTedsEditor = new DevComponents.DotNetBar.ButtonItem();
			this.bixActivateTeds = new DevComponents.DotNetBar.ButtonItem();
			this.bixSensorInfo = new DevComponents.DotNetBar.ButtonItem();
			this.bixCopySensor = new DevComponents.DotNetBar.ButtonItem();
			this.bixPasteSensor = new DevComponents.DotNetBar.ButtonItem();
			this.bixSignalContext = new DevComponents.DotNetBar.ButtonItem();
			this.bixEditSignal = new DevComponents.DotNetBar.ButtonItem();
			this.bixMarkAllPrimarySignals = new DevComponents.DotNetBar.ButtonItem();
			this.bixMarkAllSecondarySignals = new DevComponents.DotNetBar.ButtonItem();
			this.bixSetIsochronousFlag = new DevComponents.DotNetBar.ButtonItem();
			this.bixClearIsochronousFlag = new DevComponents.DotNetBar.ButtonItem();
			this.bixCopySignal = new DevComponents.DotNetBar.ButtonItem();
			this.bixPasteSignal = new DevComponents.DotNetBar.ButtonItem();
			this.bixReadingContext = new DevComponents.DotNetBar.ButtonItem();
			this.tbixReadingDecimals = new DevComponents.DotNetBar.TextBoxItem();
			this.bixReadingEnlarge = new DevComponents.DotNetBar.ButtonItem();
			this.bixReadingShrink = new DevComponents.DotNetBar.ButtonItem();
			this.bixSignalErrorStatus = new DevComponents.DotNetBar.ButtonItem();
			this.bixCopyReading = new DevComponents.DotNetBar.ButtonItem();
			this.bixCanBusLoadChartContext = new DevComponents.DotNetBar.ButtonItem();
			this.bixCanBusLoadLineChartType = new DevComponents.DotNetBar.ButtonItem();
			this.bixCanBusLoadShowFiftyPercentLine = new DevComponents.DotNetBar.ButtonItem();
			this.lblixCanBusLoadMonitoringSpeed = new DevComponents.DotNetBar.LabelItem();
			this.superTooltip2 = new DevComponents.DotNetBar.SuperTooltip();
			this.ribbonBarMergeContainer2 = new DevComponents.DotNetBar.RibbonBarMergeContainer();
			this.barSignals = new DevComponents.DotNetBar.RibbonBar();
			this.biSpacer = new DevComponents.DotNetBar.ButtonItem();
			this.itemContainer3 = new DevComponents.DotNetBar.ItemContainer();
			this.biSetIsochronousFlag = new DevComponents.DotNetBar.ButtonItem();
			this.biClearIsochronousFlag = new DevComponents.DotNetBar.ButtonItem();
			this.biSignalOptions = new DevComponents.DotNetBar.ButtonItem();
			this.biCheckForDoubleNames = new DevComponents.DotNetBar.ButtonItem();
			this.biSearchSignalName = new DevComponents.DotNetBar.ButtonItem();
			this.imglTeds = new System.Windows.Forms.ImageList(this.components);
			this.ribbonBarMergeContainer1.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.contextMenuBar1)).BeginInit();
			this.ribbonBarMergeContainer2.SuspendLayout();
			this.SuspendLayout();
			// 
			// ribbonBarMergeContainer1
			// 
			this.ribbonBarMergeContainer1.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.ribbonBarMergeContainer1.Controls.Add(this.barCanBusLoad);
			this.ribbonBarMergeContainer1.Controls.Add(this.barConnectors);
			this.ribbonBarMergeContainer1.Controls.Add(this.barChannels);
			this.ribbonBarMergeContainer1.Controls.Add(this.barSensors);
			resources.ApplyResources(this.ribbonBarMergeContainer1, "ribbonBarMergeContainer1");
			this.ribbonBarMergeContainer1.Name = "ribbonBarMergeContainer1";
			this.ribbonBarMergeContainer1.RibbonTabKeyTips = "C";
			// 
			// 
			// 
			this.ribbonBarMergeContainer1.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.ribbonBarMergeContainer1.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.ribbonBarMergeContainer1.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// barCanBusLoad
			// 
			this.barCanBusLoad.AutoOverflowEnabled = false;
			this.barCanBusLoad.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.barCanBusLoad.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.barCanBusLoad.ContainerControlProcessDialogKey = true;
			resources.ApplyResources(this.barCanBusLoad, "barCanBusLoad");
			this.barCanBusLoad.Images = this.imglMenu16;
			this.barCanBusLoad.ImageSize = DevComponents.DotNetBar.eBarImageSize.Medium;
			this.barCanBusLoad.ImagesMedium = this.imglMenu24;
			this.barCanBusLoad.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.icCanBusLoad});
			this.barCanBusLoad.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
			this.barCanBusLoad.Name = "barCanBusLoad";
			this.barCanBusLoad.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// 
			// 
			this.barCanBusLoad.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.barCanBusLoad.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.barCanBusLoad.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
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
			this.imglMenu16.Images.SetKeyName(16, "unused");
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
			this.imglMenu24.Images.SetKeyName(14, "Start");
			this.imglMenu24.Images.SetKeyName(15, "Stop");
			this.imglMenu24.Images.SetKeyName(16, "unused");
			this.imglMenu24.Images.SetKeyName(17, "Zeroing");
			this.imglMenu24.Images.SetKeyName(18, "ZeroingClear");
			this.imglMenu24.Images.SetKeyName(19, "Paste24");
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
			// icCanBusLoad
			// 
			// 
			// 
			// 
			this.icCanBusLoad.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.icCanBusLoad.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
			this.icCanBusLoad.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
			this.icCanBusLoad.Name = "icCanBusLoad";
			this.icCanBusLoad.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.cbiCanBusLoadActive,
            this.icChart});
			// 
			// 
			// 
			this.icCanBusLoad.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.icCanBusLoad.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
			// 
			// cbiCanBusLoadActive
			// 
			this.cbiCanBusLoadActive.KeyTips = "MA";
			this.cbiCanBusLoadActive.Name = "cbiCanBusLoadActive";
			resources.ApplyResources(this.cbiCanBusLoadActive, "cbiCanBusLoadActive");
			this.cbiCanBusLoadActive.CheckedChanged += new DevComponents.DotNetBar.CheckBoxChangeEventHandler(this.cbiCanBusLoadActive_CheckedChanged);
			// 
			// icChart
			// 
			// 
			// 
			// 
			this.icChart.BackgroundStyle.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
			this.icChart.BackgroundStyle.BackColorGradientAngle = 270;
			this.icChart.BackgroundStyle.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.None;
			this.icChart.BackgroundStyle.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
			this.icChart.BackgroundStyle.BorderBottomWidth = 1;
			this.icChart.BackgroundStyle.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.BarBackground;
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
			// 
			// 
			// 
			this.icChart.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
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
			this.superTooltip1.SetSuperTooltip(this.mciCanBusLoad, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("mciCanBusLoad.SuperTooltip"), resources.GetString("mciCanBusLoad.SuperTooltip1"), resources.GetString("mciCanBusLoad.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("mciCanBusLoad.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("mciCanBusLoad.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("mciCanBusLoad.SuperTooltip5"))), ((bool)(resources.GetObject("mciCanBusLoad.SuperTooltip6"))), ((bool)(resources.GetObject("mciCanBusLoad.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("mciCanBusLoad.SuperTooltip8")))));
			resources.ApplyResources(this.mciCanBusLoad, "mciCanBusLoad");
			this.mciCanBusLoad.TextPosition = DevComponents.DotNetBar.eMicroChartTextPosition.Left;
			this.mciCanBusLoad.TextWidth = 50;
			// 
			// barConnectors
			// 
			this.barConnectors.AutoOverflowEnabled = true;
			this.barConnectors.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.barConnectors.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.barConnectors.ContainerControlProcessDialogKey = true;
			resources.ApplyResources(this.barConnectors, "barConnectors");
			this.barConnectors.Images = this.imglMenu16;
			this.barConnectors.ImageSize = DevComponents.DotNetBar.eBarImageSize.Medium;
			this.barConnectors.ImagesMedium = this.imglMenu24;
			this.barConnectors.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biConnectorInfo,
            this.biConnectorType,
            this.biCanBus,
            this.biConnectorEtherCat,
            this.biFiberConnector,
            this.biConnectorBlinkLed,
            this.biConnectorOptions});
			this.barConnectors.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
			this.barConnectors.Name = "barConnectors";
			this.barConnectors.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// 
			// 
			this.barConnectors.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.barConnectors.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.barConnectors.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
			// 
			// biConnectorInfo
			// 
			this.biConnectorInfo.ImageIndex = 13;
			this.biConnectorInfo.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.biConnectorInfo.KeyTips = "CD";
			this.biConnectorInfo.Name = "biConnectorInfo";
			this.superTooltip1.SetSuperTooltip(this.biConnectorInfo, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("biConnectorInfo.SuperTooltip"), resources.GetString("biConnectorInfo.SuperTooltip1"), resources.GetString("biConnectorInfo.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("biConnectorInfo.SuperTooltip3"))), Properties.Resources.Question2, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biConnectorInfo.SuperTooltip4"))), ((bool)(resources.GetObject("biConnectorInfo.SuperTooltip5"))), ((bool)(resources.GetObject("biConnectorInfo.SuperTooltip6"))), ((System.Drawing.Size)(resources.GetObject("biConnectorInfo.SuperTooltip7")))));
			resources.ApplyResources(this.biConnectorInfo, "biConnectorInfo");
			this.biConnectorInfo.Click += new System.EventHandler(this.biConnectorInfo_Click);
            this.biConnectorInfo.MouseUp += new MouseEventHandler(this.biConnectorInfo_MouseUp);
			// 
			// biConnectorType
			// 
			this.biConnectorType.AutoExpandOnClick = true;
			this.biConnectorType.BeginGroup = true;
			this.biConnectorType.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.biConnectorType.ImageIndex = 26;
			this.biConnectorType.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.biConnectorType.KeyTips = "CT";
			this.biConnectorType.Name = "biConnectorType";
			this.biConnectorType.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biConnectorTypeOff,
            this.biConnectorTypeAIn,
            this.biConnectorTypeCAN});
			this.superTooltip1.SetSuperTooltip(this.biConnectorType, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("biConnectorType.SuperTooltip"), resources.GetString("biConnectorType.SuperTooltip1"), resources.GetString("biConnectorType.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("biConnectorType.SuperTooltip3"))), Properties.Resources.Question2, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biConnectorType.SuperTooltip4"))), ((bool)(resources.GetObject("biConnectorType.SuperTooltip5"))), ((bool)(resources.GetObject("biConnectorType.SuperTooltip6"))), ((System.Drawing.Size)(resources.GetObject("biConnectorType.SuperTooltip7")))));
			resources.ApplyResources(this.biConnectorType, "biConnectorType");
			// 
			// biConnectorTypeOff
			// 
			this.biConnectorTypeOff.KeyTips = "O";
			this.biConnectorTypeOff.Name = "biConnectorTypeOff";
			resources.ApplyResources(this.biConnectorTypeOff, "biConnectorTypeOff");
			this.biConnectorTypeOff.Visible = false;
			this.biConnectorTypeOff.Click += new System.EventHandler(this.biConnectorType_Click);
			// 
			// biConnectorTypeAIn
			// 
			this.biConnectorTypeAIn.Image = ((System.Drawing.Image)(resources.GetObject("biConnectorTypeAIn.Image")));
			this.biConnectorTypeAIn.KeyTips = "A";
			this.biConnectorTypeAIn.Name = "biConnectorTypeAIn";
			resources.ApplyResources(this.biConnectorTypeAIn, "biConnectorTypeAIn");
			this.biConnectorTypeAIn.Click += new System.EventHandler(this.biConnectorType_Click);
			// 
			// biConnectorTypeCAN
			// 
			this.biConnectorTypeCAN.ImageIndex = 25;
			this.biConnectorTypeCAN.KeyTips = "C";
			this.biConnectorTypeCAN.Name = "biConnectorTypeCAN";
			resources.ApplyResources(this.biConnectorTypeCAN, "biConnectorTypeCAN");
			this.biConnectorTypeCAN.Click += new System.EventHandler(this.biConnectorType_Click);
			// 
			// biCanBus
			// 
			this.biCanBus.AutoExpandOnClick = true;
			this.biCanBus.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.biCanBus.ImageIndex = 25;
			this.biCanBus.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.biCanBus.KeyTips = "CC";
			this.biCanBus.Name = "biCanBus";
			this.biCanBus.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biCanBusSettings,
            this.biSendAllCanMessages,
            this.biResetCanController});
			this.superTooltip1.SetSuperTooltip(this.biCanBus, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("biCanBus.SuperTooltip"), resources.GetString("biCanBus.SuperTooltip1"), resources.GetString("biCanBus.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("biCanBus.SuperTooltip3"))), Properties.Resources.Question2, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biCanBus.SuperTooltip4"))), ((bool)(resources.GetObject("biCanBus.SuperTooltip5"))), ((bool)(resources.GetObject("biCanBus.SuperTooltip6"))), ((System.Drawing.Size)(resources.GetObject("biCanBus.SuperTooltip7")))));
			resources.ApplyResources(this.biCanBus, "biCanBus");
			this.biCanBus.PopupOpen += new DevComponents.DotNetBar.DotNetBarManager.PopupOpenEventHandler(this.biCanBus_PopupOpen);
			// 
			// biCanBusSettings
			// 
			this.biCanBusSettings.ImageIndex = 9;
			this.biCanBusSettings.Name = "biCanBusSettings";
			this.superTooltip1.SetSuperTooltip(this.biCanBusSettings, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("biCanBusSettings.SuperTooltip"), resources.GetString("biCanBusSettings.SuperTooltip1"), resources.GetString("biCanBusSettings.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("biCanBusSettings.SuperTooltip3"))), Properties.Resources.Question2, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biCanBusSettings.SuperTooltip4"))), ((bool)(resources.GetObject("biCanBusSettings.SuperTooltip5"))), ((bool)(resources.GetObject("biCanBusSettings.SuperTooltip6"))), ((System.Drawing.Size)(resources.GetObject("biCanBusSettings.SuperTooltip7")))));
			resources.ApplyResources(this.biCanBusSettings, "biCanBusSettings");
			this.biCanBusSettings.Click += new System.EventHandler(this.biCanBusSettings_Click);
			// 
			// biSendAllCanMessages
			// 
			this.biSendAllCanMessages.BeginGroup = true;
			this.biSendAllCanMessages.Enabled = false;
			this.biSendAllCanMessages.Name = "biSendAllCanMessages";
			resources.ApplyResources(this.biSendAllCanMessages, "biSendAllCanMessages");
			this.biSendAllCanMessages.Click += new System.EventHandler(this.biCanMessage_Click);
			// 
			// biResetCanController
			// 
			this.biResetCanController.BeginGroup = true;
			this.biResetCanController.Name = "biResetCanController";
			this.superTooltip1.SetSuperTooltip(this.biResetCanController, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("biResetCanController.SuperTooltip"), resources.GetString("biResetCanController.SuperTooltip1"), resources.GetString("biResetCanController.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("biResetCanController.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("biResetCanController.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biResetCanController.SuperTooltip5"))), ((bool)(resources.GetObject("biResetCanController.SuperTooltip6"))), ((bool)(resources.GetObject("biResetCanController.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("biResetCanController.SuperTooltip8")))));
			resources.ApplyResources(this.biResetCanController, "biResetCanController");
			this.biResetCanController.Click += new System.EventHandler(this.biResetCanController_Click);
			// 
			// biConnectorEtherCat
			// 
			this.biConnectorEtherCat.AutoExpandOnClick = true;
			this.biConnectorEtherCat.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.biConnectorEtherCat.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.EtherCATArrows;
			this.biConnectorEtherCat.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.biConnectorEtherCat.KeyTips = "CE";
			this.biConnectorEtherCat.Name = "biConnectorEtherCat";
			this.biConnectorEtherCat.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biEtherCatSettings});
			this.superTooltip1.SetSuperTooltip(this.biConnectorEtherCat, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("biConnectorEtherCat.SuperTooltip"), resources.GetString("biConnectorEtherCat.SuperTooltip1"), resources.GetString("biConnectorEtherCat.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("biConnectorEtherCat.SuperTooltip3"))), Properties.Resources.Question2, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biConnectorEtherCat.SuperTooltip4"))), ((bool)(resources.GetObject("biConnectorEtherCat.SuperTooltip5"))), ((bool)(resources.GetObject("biConnectorEtherCat.SuperTooltip6"))), ((System.Drawing.Size)(resources.GetObject("biConnectorEtherCat.SuperTooltip7")))));
			resources.ApplyResources(this.biConnectorEtherCat, "biConnectorEtherCat");
			this.biConnectorEtherCat.PopupOpen += new DevComponents.DotNetBar.DotNetBarManager.PopupOpenEventHandler(this.biEtherCat_PopupOpen);
			// 
			// biEtherCatSettings
			// 
			this.biEtherCatSettings.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Edit;
			this.biEtherCatSettings.Name = "biEtherCatSettings";
			this.superTooltip1.SetSuperTooltip(this.biEtherCatSettings, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("biEtherCatSettings.SuperTooltip"), resources.GetString("biEtherCatSettings.SuperTooltip1"), resources.GetString("biEtherCatSettings.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("biEtherCatSettings.SuperTooltip3"))), Properties.Resources.Question2, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biEtherCatSettings.SuperTooltip4"))), ((bool)(resources.GetObject("biEtherCatSettings.SuperTooltip5"))), ((bool)(resources.GetObject("biEtherCatSettings.SuperTooltip6"))), ((System.Drawing.Size)(resources.GetObject("biEtherCatSettings.SuperTooltip7")))));
			resources.ApplyResources(this.biEtherCatSettings, "biEtherCatSettings");
			this.biEtherCatSettings.Click += new System.EventHandler(this.biEtherCatSettings_Click);
			// 
			// biFiberConnector
			// 
			this.biFiberConnector.AutoExpandOnClick = true;
			this.biFiberConnector.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.biFiberConnector.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.MXFS;
			this.biFiberConnector.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.biFiberConnector.KeyTips = "CF";
			this.biFiberConnector.Name = "biFiberConnector";
			this.biFiberConnector.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biFiberSettings,
            this.tbiFiberThreshold,
            this.tbiFiberBandwidth,
            this.biFiberBandAutodetection,
            this.biFiberBandManualConfiguration});
			this.superTooltip1.SetSuperTooltip(this.biFiberConnector, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("biFiberConnector.SuperTooltip"), resources.GetString("biFiberConnector.SuperTooltip1"), resources.GetString("biFiberConnector.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("biFiberConnector.SuperTooltip3"))), Properties.Resources.Question2, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biFiberConnector.SuperTooltip4"))), ((bool)(resources.GetObject("biFiberConnector.SuperTooltip5"))), ((bool)(resources.GetObject("biFiberConnector.SuperTooltip6"))), ((System.Drawing.Size)(resources.GetObject("biFiberConnector.SuperTooltip7")))));
			resources.ApplyResources(this.biFiberConnector, "biFiberConnector");
			this.biFiberConnector.PopupOpen += new DevComponents.DotNetBar.DotNetBarManager.PopupOpenEventHandler(this.biFiberConnector_PopupOpen);
			// 
			// biFiberSettings
			// 
			this.biFiberSettings.ImageIndex = 9;
			this.biFiberSettings.Name = "biFiberSettings";
			this.superTooltip1.SetSuperTooltip(this.biFiberSettings, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("biFiberSettings.SuperTooltip"), resources.GetString("biFiberSettings.SuperTooltip1"), resources.GetString("biFiberSettings.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("biFiberSettings.SuperTooltip3"))), Properties.Resources.Question2, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biFiberSettings.SuperTooltip4"))), ((bool)(resources.GetObject("biFiberSettings.SuperTooltip5"))), ((bool)(resources.GetObject("biFiberSettings.SuperTooltip6"))), ((System.Drawing.Size)(resources.GetObject("biFiberSettings.SuperTooltip7")))));
			resources.ApplyResources(this.biFiberSettings, "biFiberSettings");
			// 
			// tbiFiberThreshold
			// 
			this.tbiFiberThreshold.BeginGroup = true;
			resources.ApplyResources(this.tbiFiberThreshold, "tbiFiberThreshold");
			this.tbiFiberThreshold.MaxLength = 8;
			this.tbiFiberThreshold.Name = "tbiFiberThreshold";
			this.tbiFiberThreshold.Stretch = true;
			this.superTooltip1.SetSuperTooltip(this.tbiFiberThreshold, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("tbiFiberThreshold.SuperTooltip"), resources.GetString("tbiFiberThreshold.SuperTooltip1"), resources.GetString("tbiFiberThreshold.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("tbiFiberThreshold.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("tbiFiberThreshold.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("tbiFiberThreshold.SuperTooltip5"))), ((bool)(resources.GetObject("tbiFiberThreshold.SuperTooltip6"))), ((bool)(resources.GetObject("tbiFiberThreshold.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("tbiFiberThreshold.SuperTooltip8")))));
			this.tbiFiberThreshold.WatermarkColor = System.Drawing.SystemColors.GrayText;
			this.tbiFiberThreshold.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tbiFiberThreshold_KeyUp);
			// 
			// tbiFiberBandwidth
			// 
			resources.ApplyResources(this.tbiFiberBandwidth, "tbiFiberBandwidth");
			this.tbiFiberBandwidth.MaxLength = 8;
			this.tbiFiberBandwidth.Name = "tbiFiberBandwidth";
			this.tbiFiberBandwidth.Stretch = true;
			this.superTooltip1.SetSuperTooltip(this.tbiFiberBandwidth, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("tbiFiberBandwidth.SuperTooltip"), resources.GetString("tbiFiberBandwidth.SuperTooltip1"), resources.GetString("tbiFiberBandwidth.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("tbiFiberBandwidth.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("tbiFiberBandwidth.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("tbiFiberBandwidth.SuperTooltip5"))), ((bool)(resources.GetObject("tbiFiberBandwidth.SuperTooltip6"))), ((bool)(resources.GetObject("tbiFiberBandwidth.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("tbiFiberBandwidth.SuperTooltip8")))));
			this.tbiFiberBandwidth.WatermarkColor = System.Drawing.SystemColors.GrayText;
			this.tbiFiberBandwidth.KeyUp += new System.Windows.Forms.KeyEventHandler(this.tbiFiberBandwidth_KeyUp);
			// 
			// biFiberBandAutodetection
			// 
			this.biFiberBandAutodetection.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.MXFS_Autoscan;
			this.biFiberBandAutodetection.Name = "biFiberBandAutodetection";
			this.superTooltip1.SetSuperTooltip(this.biFiberBandAutodetection, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("biFiberBandAutodetection.SuperTooltip"), resources.GetString("biFiberBandAutodetection.SuperTooltip1"), resources.GetString("biFiberBandAutodetection.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("biFiberBandAutodetection.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("biFiberBandAutodetection.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biFiberBandAutodetection.SuperTooltip5"))), ((bool)(resources.GetObject("biFiberBandAutodetection.SuperTooltip6"))), ((bool)(resources.GetObject("biFiberBandAutodetection.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("biFiberBandAutodetection.SuperTooltip8")))));
			resources.ApplyResources(this.biFiberBandAutodetection, "biFiberBandAutodetection");
			this.biFiberBandAutodetection.Click += new System.EventHandler(this.biFiberBandAutodetection_Click);
			// 
			// biFiberBandManualConfiguration
			// 
			this.biFiberBandManualConfiguration.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.MXFS_EditBands;
			this.biFiberBandManualConfiguration.Name = "biFiberBandManualConfiguration";
			this.superTooltip1.SetSuperTooltip(this.biFiberBandManualConfiguration, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("biFiberBandManualConfiguration.SuperTooltip"), resources.GetString("biFiberBandManualConfiguration.SuperTooltip1"), resources.GetString("biFiberBandManualConfiguration.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("biFiberBandManualConfiguration.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("biFiberBandManualConfiguration.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biFiberBandManualConfiguration.SuperTooltip5"))), ((bool)(resources.GetObject("biFiberBandManualConfiguration.SuperTooltip6"))), ((bool)(resources.GetObject("biFiberBandManualConfiguration.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("biFiberBandManualConfiguration.SuperTooltip8")))));
			resources.ApplyResources(this.biFiberBandManualConfiguration, "biFiberBandManualConfiguration");
			this.biFiberBandManualConfiguration.Click += new System.EventHandler(this.biFiberBandManualConfiguration_Click);
			// 
			// biConnectorBlinkLed
			// 
			this.biConnectorBlinkLed.BeginGroup = true;
			this.biConnectorBlinkLed.ImageIndex = 27;
			this.biConnectorBlinkLed.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.biConnectorBlinkLed.KeyTips = "CF";
			this.biConnectorBlinkLed.Name = "biConnectorBlinkLed";
			this.superTooltip1.SetSuperTooltip(this.biConnectorBlinkLed, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("biConnectorBlinkLed.SuperTooltip"), resources.GetString("biConnectorBlinkLed.SuperTooltip1"), resources.GetString("biConnectorBlinkLed.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("biConnectorBlinkLed.SuperTooltip3"))), Properties.Resources.Question2, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biConnectorBlinkLed.SuperTooltip4"))), ((bool)(resources.GetObject("biConnectorBlinkLed.SuperTooltip5"))), ((bool)(resources.GetObject("biConnectorBlinkLed.SuperTooltip6"))), ((System.Drawing.Size)(resources.GetObject("biConnectorBlinkLed.SuperTooltip7")))));
			resources.ApplyResources(this.biConnectorBlinkLed, "biConnectorBlinkLed");
			this.biConnectorBlinkLed.Click += new System.EventHandler(this.biConnectorBlinkLed_Click);
			// 
			// biConnectorOptions
			// 
			this.biConnectorOptions.AutoExpandOnClick = true;
			this.biConnectorOptions.BeginGroup = true;
			this.biConnectorOptions.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.biConnectorOptions.ImageIndex = 29;
			this.biConnectorOptions.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.biConnectorOptions.KeyTips = "CO";
			this.biConnectorOptions.Name = "biConnectorOptions";
			this.biConnectorOptions.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biHideTurnedOffConnectors,
            this.biShuntCalibration,
            this.biExtCalibrationSignal,
            this.biChargeAmplifierReset,
            this.biAutoAdjustAutoCal,
            this.biManualSensorSupply,
            this.biMX460,
            this.biSearchChannelName});
			resources.ApplyResources(this.biConnectorOptions, "biConnectorOptions");
			this.biConnectorOptions.PopupOpen += new DevComponents.DotNetBar.DotNetBarManager.PopupOpenEventHandler(this.biConnectorOptions_PopupOpen);
			// 
			// biHideTurnedOffConnectors
			// 
			this.biHideTurnedOffConnectors.KeyTips = "H";
			this.biHideTurnedOffConnectors.Name = "biHideTurnedOffConnectors";
			this.superTooltip1.SetSuperTooltip(this.biHideTurnedOffConnectors, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("biHideTurnedOffConnectors.SuperTooltip"), resources.GetString("biHideTurnedOffConnectors.SuperTooltip1"), resources.GetString("biHideTurnedOffConnectors.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("biHideTurnedOffConnectors.SuperTooltip3"))), Properties.Resources.Question2, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biHideTurnedOffConnectors.SuperTooltip4"))), ((bool)(resources.GetObject("biHideTurnedOffConnectors.SuperTooltip5"))), ((bool)(resources.GetObject("biHideTurnedOffConnectors.SuperTooltip6"))), ((System.Drawing.Size)(resources.GetObject("biHideTurnedOffConnectors.SuperTooltip7")))));
			resources.ApplyResources(this.biHideTurnedOffConnectors, "biHideTurnedOffConnectors");
			this.biHideTurnedOffConnectors.CheckedChanged += new System.EventHandler(this.biHideTurnedOffConnectors_CheckedChanged);
			this.biHideTurnedOffConnectors.Click += new System.EventHandler(this.biToggleChecked_Click);
			// 
			// biShuntCalibration
			// 
			this.biShuntCalibration.BeginGroup = true;
			this.biShuntCalibration.Name = "biShuntCalibration";
			this.biShuntCalibration.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biShuntCalibrationOn,
            this.biShuntCalibrationOff});
			this.superTooltip1.SetSuperTooltip(this.biShuntCalibration, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("biShuntCalibration.SuperTooltip"), resources.GetString("biShuntCalibration.SuperTooltip1"), resources.GetString("biShuntCalibration.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("biShuntCalibration.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("biShuntCalibration.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biShuntCalibration.SuperTooltip5"))), ((bool)(resources.GetObject("biShuntCalibration.SuperTooltip6"))), ((bool)(resources.GetObject("biShuntCalibration.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("biShuntCalibration.SuperTooltip8")))));
			resources.ApplyResources(this.biShuntCalibration, "biShuntCalibration");
			// 
			// biShuntCalibrationOn
			// 
			this.biShuntCalibrationOn.Name = "biShuntCalibrationOn";
			resources.ApplyResources(this.biShuntCalibrationOn, "biShuntCalibrationOn");
			this.biShuntCalibrationOn.Click += new System.EventHandler(this.biShuntCalibration_Click);
			// 
			// biShuntCalibrationOff
			// 
			this.biShuntCalibrationOff.Name = "biShuntCalibrationOff";
			resources.ApplyResources(this.biShuntCalibrationOff, "biShuntCalibrationOff");
			this.biShuntCalibrationOff.Click += new System.EventHandler(this.biShuntCalibration_Click);
			// 
			// biExtCalibrationSignal
			// 
			this.biExtCalibrationSignal.Name = "biExtCalibrationSignal";
			this.biExtCalibrationSignal.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biExtCalibrationSignalOn,
            this.biExtCalibrationSignalOff});
			this.superTooltip1.SetSuperTooltip(this.biExtCalibrationSignal, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("biExtCalibrationSignal.SuperTooltip"), resources.GetString("biExtCalibrationSignal.SuperTooltip1"), resources.GetString("biExtCalibrationSignal.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("biExtCalibrationSignal.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("biExtCalibrationSignal.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biExtCalibrationSignal.SuperTooltip5"))), ((bool)(resources.GetObject("biExtCalibrationSignal.SuperTooltip6"))), ((bool)(resources.GetObject("biExtCalibrationSignal.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("biExtCalibrationSignal.SuperTooltip8")))));
			resources.ApplyResources(this.biExtCalibrationSignal, "biExtCalibrationSignal");
			// 
			// biExtCalibrationSignalOn
			// 
			this.biExtCalibrationSignalOn.Name = "biExtCalibrationSignalOn";
			resources.ApplyResources(this.biExtCalibrationSignalOn, "biExtCalibrationSignalOn");
			this.biExtCalibrationSignalOn.Click += new System.EventHandler(this.biExtCalibrationSignal_Click);
			// 
			// biExtCalibrationSignalOff
			// 
			this.biExtCalibrationSignalOff.Name = "biExtCalibrationSignalOff";
			resources.ApplyResources(this.biExtCalibrationSignalOff, "biExtCalibrationSignalOff");
			this.biExtCalibrationSignalOff.Click += new System.EventHandler(this.biExtCalibrationSignal_Click);
			// 
			// biChargeAmplifierReset
			// 
			this.biChargeAmplifierReset.Name = "biChargeAmplifierReset";
			this.biChargeAmplifierReset.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biChargeAmplifierResetOn,
            this.biChargeAmplifierResetOff});
			this.superTooltip1.SetSuperTooltip(this.biChargeAmplifierReset, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("biChargeAmplifierReset.SuperTooltip"), resources.GetString("biChargeAmplifierReset.SuperTooltip1"), resources.GetString("biChargeAmplifierReset.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("biChargeAmplifierReset.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("biChargeAmplifierReset.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biChargeAmplifierReset.SuperTooltip5"))), ((bool)(resources.GetObject("biChargeAmplifierReset.SuperTooltip6"))), ((bool)(resources.GetObject("biChargeAmplifierReset.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("biChargeAmplifierReset.SuperTooltip8")))));
			resources.ApplyResources(this.biChargeAmplifierReset, "biChargeAmplifierReset");
			// 
			// biChargeAmplifierResetOn
			// 
			this.biChargeAmplifierResetOn.Name = "biChargeAmplifierResetOn";
			resources.ApplyResources(this.biChargeAmplifierResetOn, "biChargeAmplifierResetOn");
			this.biChargeAmplifierResetOn.Click += new System.EventHandler(this.biChargeAmplifierReset_Click);
			// 
			// biChargeAmplifierResetOff
			// 
			this.biChargeAmplifierResetOff.Name = "biChargeAmplifierResetOff";
			resources.ApplyResources(this.biChargeAmplifierResetOff, "biChargeAmplifierResetOff");
			this.biChargeAmplifierResetOff.Click += new System.EventHandler(this.biChargeAmplifierReset_Click);
			// 
			// biAutoAdjustAutoCal
			// 
			this.biAutoAdjustAutoCal.Name = "biAutoAdjustAutoCal";
			this.biAutoAdjustAutoCal.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biAutoAdjustAutoCalOn,
            this.biAutoAdjustAutoCalOff});
			this.superTooltip1.SetSuperTooltip(this.biAutoAdjustAutoCal, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("biAutoAdjustAutoCal.SuperTooltip"), resources.GetString("biAutoAdjustAutoCal.SuperTooltip1"), resources.GetString("biAutoAdjustAutoCal.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("biAutoAdjustAutoCal.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("biAutoAdjustAutoCal.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biAutoAdjustAutoCal.SuperTooltip5"))), ((bool)(resources.GetObject("biAutoAdjustAutoCal.SuperTooltip6"))), ((bool)(resources.GetObject("biAutoAdjustAutoCal.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("biAutoAdjustAutoCal.SuperTooltip8")))));
			resources.ApplyResources(this.biAutoAdjustAutoCal, "biAutoAdjustAutoCal");
			// 
			// biAutoAdjustAutoCalOn
			// 
			this.biAutoAdjustAutoCalOn.Name = "biAutoAdjustAutoCalOn";
			resources.ApplyResources(this.biAutoAdjustAutoCalOn, "biAutoAdjustAutoCalOn");
			this.biAutoAdjustAutoCalOn.Click += new System.EventHandler(this.biAutoAdjustAutoCal_Click);
			// 
			// biAutoAdjustAutoCalOff
			// 
			this.biAutoAdjustAutoCalOff.Name = "biAutoAdjustAutoCalOff";
			resources.ApplyResources(this.biAutoAdjustAutoCalOff, "biAutoAdjustAutoCalOff");
			this.biAutoAdjustAutoCalOff.Click += new System.EventHandler(this.biAutoAdjustAutoCal_Click);
			// 
			// biManualSensorSupply
			// 
			this.biManualSensorSupply.Name = "biManualSensorSupply";
			this.biManualSensorSupply.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biManualSensorSupplyOn,
            this.biManualSensorSupplyOff});
			this.superTooltip1.SetSuperTooltip(this.biManualSensorSupply, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("biManualSensorSupply.SuperTooltip"), resources.GetString("biManualSensorSupply.SuperTooltip1"), resources.GetString("biManualSensorSupply.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("biManualSensorSupply.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("biManualSensorSupply.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biManualSensorSupply.SuperTooltip5"))), ((bool)(resources.GetObject("biManualSensorSupply.SuperTooltip6"))), ((bool)(resources.GetObject("biManualSensorSupply.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("biManualSensorSupply.SuperTooltip8")))));
			resources.ApplyResources(this.biManualSensorSupply, "biManualSensorSupply");
			// 
			// biManualSensorSupplyOn
			// 
			this.biManualSensorSupplyOn.Name = "biManualSensorSupplyOn";
			resources.ApplyResources(this.biManualSensorSupplyOn, "biManualSensorSupplyOn");
			this.biManualSensorSupplyOn.Click += new System.EventHandler(this.biManualSensorSupply_Click);
			// 
			// biManualSensorSupplyOff
			// 
			this.biManualSensorSupplyOff.Name = "biManualSensorSupplyOff";
			resources.ApplyResources(this.biManualSensorSupplyOff, "biManualSensorSupplyOff");
			this.biManualSensorSupplyOff.Click += new System.EventHandler(this.biManualSensorSupply_Click);
			// 
			// biMX460
			// 
			this.biMX460.Name = "biMX460";
			this.biMX460.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biOutputEnable,
            this.tbiOutputDivisor,
            this.biEditSpecialParameters});
			this.superTooltip1.SetSuperTooltip(this.biMX460, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("biMX460.SuperTooltip"), resources.GetString("biMX460.SuperTooltip1"), resources.GetString("biMX460.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("biMX460.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("biMX460.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biMX460.SuperTooltip5"))), ((bool)(resources.GetObject("biMX460.SuperTooltip6"))), ((bool)(resources.GetObject("biMX460.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("biMX460.SuperTooltip8")))));
			resources.ApplyResources(this.biMX460, "biMX460");
			// 
			// biOutputEnable
			// 
			this.biOutputEnable.Name = "biOutputEnable";
			resources.ApplyResources(this.biOutputEnable, "biOutputEnable");
			this.biOutputEnable.Click += new System.EventHandler(this.biOutputEnable_Click);
			// 
			// tbiOutputDivisor
			// 
			resources.ApplyResources(this.tbiOutputDivisor, "tbiOutputDivisor");
			this.tbiOutputDivisor.Name = "tbiOutputDivisor";
			this.tbiOutputDivisor.WatermarkColor = System.Drawing.SystemColors.GrayText;
			this.tbiOutputDivisor.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbiOutputDivisor_KeyDown);
			// 
			// biEditSpecialParameters
			// 
			this.biEditSpecialParameters.BeginGroup = true;
			this.biEditSpecialParameters.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.EditSpecialParameters;
			this.biEditSpecialParameters.Name = "biEditSpecialParameters";
			resources.ApplyResources(this.biEditSpecialParameters, "biEditSpecialParameters");
			this.biEditSpecialParameters.Click += new System.EventHandler(this.bixEditSpecialParameters_Click);
			// 
			// biSearchChannelName
			// 
			this.biSearchChannelName.BeginGroup = true;
			this.biSearchChannelName.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Search;
			this.biSearchChannelName.KeyTips = "S";
			this.biSearchChannelName.Name = "biSearchChannelName";
			this.biSearchChannelName.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlF);
			resources.ApplyResources(this.biSearchChannelName, "biSearchChannelName");
			this.biSearchChannelName.Click += new System.EventHandler(this.biSearchSignalName_Click);
			// 
			// barChannels
			// 
			this.barChannels.AutoOverflowEnabled = true;
			this.barChannels.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.barChannels.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.barChannels.ContainerControlProcessDialogKey = true;
			resources.ApplyResources(this.barChannels, "barChannels");
			this.barChannels.Images = this.imglMenu16;
			this.barChannels.ImageSize = DevComponents.DotNetBar.eBarImageSize.Medium;
			this.barChannels.ImagesMedium = this.imglMenu24;
			this.barChannels.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biZeroing,
            this.itemContainer2});
			this.barChannels.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
			this.barChannels.Name = "barChannels";
			this.barChannels.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// 
			// 
			this.barChannels.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.barChannels.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.barChannels.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
			// 
			// biZeroing
			// 
			this.biZeroing.ImageIndex = 17;
			this.biZeroing.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.biZeroing.KeyTips = "ZZ";
			this.biZeroing.Name = "biZeroing";
			this.biZeroing.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biZeroingWithManualTarget});
			this.superTooltip1.SetSuperTooltip(this.biZeroing, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("biZeroing.SuperTooltip"), resources.GetString("biZeroing.SuperTooltip1"), resources.GetString("biZeroing.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("biZeroing.SuperTooltip3"))), Properties.Resources.Question2, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biZeroing.SuperTooltip4"))), ((bool)(resources.GetObject("biZeroing.SuperTooltip5"))), ((bool)(resources.GetObject("biZeroing.SuperTooltip6"))), ((System.Drawing.Size)(resources.GetObject("biZeroing.SuperTooltip7")))));
			resources.ApplyResources(this.biZeroing, "biZeroing");
			this.biZeroing.Click += new System.EventHandler(this.biZeroing_Click);
			// 
			// biZeroingWithManualTarget
			// 
			this.biZeroingWithManualTarget.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Edit;
			this.biZeroingWithManualTarget.Name = "biZeroingWithManualTarget";
			this.superTooltip1.SetSuperTooltip(this.biZeroingWithManualTarget, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("biZeroingWithManualTarget.SuperTooltip"), resources.GetString("biZeroingWithManualTarget.SuperTooltip1"), resources.GetString("biZeroingWithManualTarget.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("biZeroingWithManualTarget.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("biZeroingWithManualTarget.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biZeroingWithManualTarget.SuperTooltip5"))), ((bool)(resources.GetObject("biZeroingWithManualTarget.SuperTooltip6"))), ((bool)(resources.GetObject("biZeroingWithManualTarget.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("biZeroingWithManualTarget.SuperTooltip8")))));
			resources.ApplyResources(this.biZeroingWithManualTarget, "biZeroingWithManualTarget");
			this.biZeroingWithManualTarget.Click += new System.EventHandler(this.biZeroingWithManualTarget_Click);
			// 
			// itemContainer2
			// 
			// 
			// 
			// 
			this.itemContainer2.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.itemContainer2.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
			this.itemContainer2.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
			this.itemContainer2.Name = "itemContainer2";
			this.itemContainer2.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biClearZeroing,
            this.biEditZeroing});
			// 
			// 
			// 
			this.itemContainer2.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.itemContainer2.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
			// 
			// biClearZeroing
			// 
			this.biClearZeroing.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.biClearZeroing.ImageFixedSize = new System.Drawing.Size(16, 16);
			this.biClearZeroing.ImageIndex = 18;
			this.biClearZeroing.KeyTips = "ZC";
			this.biClearZeroing.Name = "biClearZeroing";
			this.superTooltip1.SetSuperTooltip(this.biClearZeroing, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("biClearZeroing.SuperTooltip"), resources.GetString("biClearZeroing.SuperTooltip1"), resources.GetString("biClearZeroing.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("biClearZeroing.SuperTooltip3"))), Properties.Resources.Question2, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biClearZeroing.SuperTooltip4"))), ((bool)(resources.GetObject("biClearZeroing.SuperTooltip5"))), ((bool)(resources.GetObject("biClearZeroing.SuperTooltip6"))), ((System.Drawing.Size)(resources.GetObject("biClearZeroing.SuperTooltip7")))));
			resources.ApplyResources(this.biClearZeroing, "biClearZeroing");
			this.biClearZeroing.Click += new System.EventHandler(this.biClearZeroing_Click);
			// 
			// biEditZeroing
			// 
			this.biEditZeroing.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.biEditZeroing.ImageFixedSize = new System.Drawing.Size(16, 16);
			this.biEditZeroing.ImageIndex = 9;
			this.biEditZeroing.KeyTips = "ZE";
			this.biEditZeroing.Name = "biEditZeroing";
			this.superTooltip1.SetSuperTooltip(this.biEditZeroing, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("biEditZeroing.SuperTooltip"), resources.GetString("biEditZeroing.SuperTooltip1"), resources.GetString("biEditZeroing.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("biEditZeroing.SuperTooltip3"))), Properties.Resources.Question2, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biEditZeroing.SuperTooltip4"))), ((bool)(resources.GetObject("biEditZeroing.SuperTooltip5"))), ((bool)(resources.GetObject("biEditZeroing.SuperTooltip6"))), ((System.Drawing.Size)(resources.GetObject("biEditZeroing.SuperTooltip7")))));
			resources.ApplyResources(this.biEditZeroing, "biEditZeroing");
			this.biEditZeroing.Click += new System.EventHandler(this.biEditZeroing_Click);
			// 
			// barSensors
			// 
			this.barSensors.AutoOverflowEnabled = true;
			this.barSensors.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.barSensors.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.barSensors.ContainerControlProcessDialogKey = true;
			resources.ApplyResources(this.barSensors, "barSensors");
			this.barSensors.Images = this.imglMenu16;
			this.barSensors.ImageSize = DevComponents.DotNetBar.eBarImageSize.Medium;
			this.barSensors.ImagesMedium = this.imglMenu24;
			this.barSensors.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biSensorInfo,
            this.biTEDS,
            this.biSetSensor,
            this.biResetSensor,
            this.itemContainer5,
            this.biCopySensor,
            this.biPasteSensor,
            this.biSensorOptions});
			this.barSensors.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
			this.barSensors.Name = "barSensors";
			this.barSensors.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// 
			// 
			this.barSensors.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.barSensors.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.barSensors.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
			// 
			// biSensorInfo
			// 
			this.biSensorInfo.ImageIndex = 13;
			this.biSensorInfo.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.biSensorInfo.KeyTips = "SD";
			this.biSensorInfo.Name = "biSensorInfo";
			this.superTooltip1.SetSuperTooltip(this.biSensorInfo, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("biSensorInfo.SuperTooltip"), resources.GetString("biSensorInfo.SuperTooltip1"), resources.GetString("biSensorInfo.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("biSensorInfo.SuperTooltip3"))), Properties.Resources.Question2, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biSensorInfo.SuperTooltip4"))), ((bool)(resources.GetObject("biSensorInfo.SuperTooltip5"))), ((bool)(resources.GetObject("biSensorInfo.SuperTooltip6"))), ((System.Drawing.Size)(resources.GetObject("biSensorInfo.SuperTooltip7")))));
			resources.ApplyResources(this.biSensorInfo, "biSensorInfo");
			this.biSensorInfo.Click += new System.EventHandler(this.biSensorInfo_Click);
			// 
			// biTEDS
			// 
			this.biTEDS.AutoExpandOnClick = true;
			this.biTEDS.BeginGroup = true;
			this.biTEDS.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.biTEDS.ImageIndex = 23;
			this.biTEDS.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.biTEDS.KeyTips = "ST";
			this.biTEDS.Name = "biTEDS";
			this.biTEDS.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biTedsIgnore,
            this.biTedsAvailable,
            this.biTedsRequired,
            this.biTidOnly,
            this.biWriteTeds,
            this.biReadTeds,
            this.biTedsEditor});
			this.superTooltip1.SetSuperTooltip(this.biTEDS, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("biTEDS.SuperTooltip"), resources.GetString("biTEDS.SuperTooltip1"), resources.GetString("biTEDS.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("biTEDS.SuperTooltip3"))), Properties.Resources.Question2, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biTEDS.SuperTooltip4")))));
			resources.ApplyResources(this.biTEDS, "biTEDS");
			// 
			// biTedsIgnore
			// 
			this.biTedsIgnore.BeginGroup = true;
			this.biTedsIgnore.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.biTedsIgnore.Name = "biTedsIgnore";
			this.superTooltip1.SetSuperTooltip(this.biTedsIgnore, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("biTedsIgnore.SuperTooltip"), resources.GetString("biTedsIgnore.SuperTooltip1"), resources.GetString("biTedsIgnore.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("biTedsIgnore.SuperTooltip3"))), Properties.Resources.Question2, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biTedsIgnore.SuperTooltip4"))), ((bool)(resources.GetObject("biTedsIgnore.SuperTooltip5"))), ((bool)(resources.GetObject("biTedsIgnore.SuperTooltip6"))), ((System.Drawing.Size)(resources.GetObject("biTedsIgnore.SuperTooltip7")))));
			resources.ApplyResources(this.biTedsIgnore, "biTedsIgnore");
			this.biTedsIgnore.Click += new System.EventHandler(this.biTedsIgnore_Click);
			// 
			// biTedsAvailable
			// 
			this.biTedsAvailable.ImageIndex = 22;
			this.biTedsAvailable.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.biTedsAvailable.Name = "biTedsAvailable";
			this.superTooltip1.SetSuperTooltip(this.biTedsAvailable, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("biTedsAvailable.SuperTooltip"), resources.GetString("biTedsAvailable.SuperTooltip1"), resources.GetString("biTedsAvailable.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("biTedsAvailable.SuperTooltip3"))), Properties.Resources.Question2, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biTedsAvailable.SuperTooltip4"))), ((bool)(resources.GetObject("biTedsAvailable.SuperTooltip5"))), ((bool)(resources.GetObject("biTedsAvailable.SuperTooltip6"))), ((System.Drawing.Size)(resources.GetObject("biTedsAvailable.SuperTooltip7")))));
			resources.ApplyResources(this.biTedsAvailable, "biTedsAvailable");
			this.biTedsAvailable.Click += new System.EventHandler(this.biTedsAvailable_Click);
			// 
			// biTedsRequired
			// 
			this.biTedsRequired.ImageIndex = 21;
			this.biTedsRequired.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.biTedsRequired.Name = "biTedsRequired";
			this.superTooltip1.SetSuperTooltip(this.biTedsRequired, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("biTedsRequired.SuperTooltip"), resources.GetString("biTedsRequired.SuperTooltip1"), resources.GetString("biTedsRequired.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("biTedsRequired.SuperTooltip3"))), Properties.Resources.Question2, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biTedsRequired.SuperTooltip4"))), ((bool)(resources.GetObject("biTedsRequired.SuperTooltip5"))), ((bool)(resources.GetObject("biTedsRequired.SuperTooltip6"))), ((System.Drawing.Size)(resources.GetObject("biTedsRequired.SuperTooltip7")))));
			resources.ApplyResources(this.biTedsRequired, "biTedsRequired");
			this.biTedsRequired.Click += new System.EventHandler(this.biTedsRequired_Click);
			// 
			// biTidOnly
			// 
			this.biTidOnly.Image = Properties.Resources.TID_only;
			this.biTidOnly.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.biTidOnly.Name = "biTidOnly";
			this.superTooltip1.SetSuperTooltip(this.biTidOnly, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("biTidOnly.SuperTooltip"), resources.GetString("biTidOnly.SuperTooltip1"), resources.GetString("biTidOnly.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("biTidOnly.SuperTooltip3"))), Properties.Resources.Question2, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biTidOnly.SuperTooltip4"))), ((bool)(resources.GetObject("biTidOnly.SuperTooltip5"))), ((bool)(resources.GetObject("biTidOnly.SuperTooltip6"))), ((System.Drawing.Size)(resources.GetObject("biTidOnly.SuperTooltip7")))));
			resources.ApplyResources(this.biTidOnly, "biTidOnly");
			this.biTidOnly.Click += new System.EventHandler(this.biTidOnly_Click);
			// 
			// biWriteTeds
			// 
			this.biWriteTeds.BeginGroup = true;
			this.biWriteTeds.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.biWriteTeds.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.TEDS_write;
			this.biWriteTeds.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.biWriteTeds.Name = "biWriteTeds";
			this.superTooltip1.SetSuperTooltip(this.biWriteTeds, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("biWriteTeds.SuperTooltip"), resources.GetString("biWriteTeds.SuperTooltip1"), resources.GetString("biWriteTeds.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("biWriteTeds.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("biWriteTeds.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biWriteTeds.SuperTooltip5"))), ((bool)(resources.GetObject("biWriteTeds.SuperTooltip6"))), ((bool)(resources.GetObject("biWriteTeds.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("biWriteTeds.SuperTooltip8")))));
			resources.ApplyResources(this.biWriteTeds, "biWriteTeds");
			this.biWriteTeds.Click += new System.EventHandler(this.biWriteTeds_Click);
			// 
			// biReadTeds
			// 
			this.biReadTeds.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.TEDS_read;
			this.biReadTeds.Name = "biReadTeds";
			this.superTooltip1.SetSuperTooltip(this.biReadTeds, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("biReadTeds.SuperTooltip"), resources.GetString("biReadTeds.SuperTooltip1"), resources.GetString("biReadTeds.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("biReadTeds.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("biReadTeds.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biReadTeds.SuperTooltip5"))), ((bool)(resources.GetObject("biReadTeds.SuperTooltip6"))), ((bool)(resources.GetObject("biReadTeds.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("biReadTeds.SuperTooltip8")))));
			resources.ApplyResources(this.biReadTeds, "biReadTeds");
			this.biReadTeds.Click += new System.EventHandler(this.biReadTeds_Click);
			// 
			// biTedsEditor
			// 
			this.biTedsEditor.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.TEDS_Editor;
			this.biTedsEditor.Name = "biTedsEditor";
			resources.ApplyResources(this.biTedsEditor, "biTedsEditor");
			this.biTedsEditor.Click += new System.EventHandler(this.biTedsEditor_Click);
			// 
			// biSetSensor
			// 
			this.biSetSensor.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.biSetSensor.ImageIndex = 11;
			this.biSetSensor.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.biSetSensor.KeyTips = "SA";
			this.biSetSensor.Name = "biSetSensor";
			this.superTooltip1.SetSuperTooltip(this.biSetSensor, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("biSetSensor.SuperTooltip"), resources.GetString("biSetSensor.SuperTooltip1"), resources.GetString("biSetSensor.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("biSetSensor.SuperTooltip3"))), Properties.Resources.Question2, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biSetSensor.SuperTooltip4"))), ((bool)(resources.GetObject("biSetSensor.SuperTooltip5"))), ((bool)(resources.GetObject("biSetSensor.SuperTooltip6"))), ((System.Drawing.Size)(resources.GetObject("biSetSensor.SuperTooltip7")))));
			resources.ApplyResources(this.biSetSensor, "biSetSensor");
			this.biSetSensor.Click += new System.EventHandler(this.biSetSensor_Click);
			// 
			// biResetSensor
			// 
			this.biResetSensor.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.biResetSensor.Enabled = false;
			this.biResetSensor.ImageIndex = 12;
			this.biResetSensor.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.biResetSensor.KeyTips = "SR";
			this.biResetSensor.Name = "biResetSensor";
			this.superTooltip1.SetSuperTooltip(this.biResetSensor, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("biResetSensor.SuperTooltip"), resources.GetString("biResetSensor.SuperTooltip1"), resources.GetString("biResetSensor.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("biResetSensor.SuperTooltip3"))), Properties.Resources.Question2, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biResetSensor.SuperTooltip4"))), ((bool)(resources.GetObject("biResetSensor.SuperTooltip5"))), ((bool)(resources.GetObject("biResetSensor.SuperTooltip6"))), ((System.Drawing.Size)(resources.GetObject("biResetSensor.SuperTooltip7")))));
			resources.ApplyResources(this.biResetSensor, "biResetSensor");
			this.biResetSensor.Visible = false;
			this.biResetSensor.Click += new System.EventHandler(this.biConnectorType_Click);
			// 
			// itemContainer5
			// 
			// 
			// 
			// 
			this.itemContainer5.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.itemContainer5.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
			this.itemContainer5.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
			this.itemContainer5.Name = "itemContainer5";
			this.itemContainer5.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biEditSensorAdaptation,
            this.biEditSensor});
			// 
			// 
			// 
			this.itemContainer5.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.itemContainer5.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
			// 
			// biEditSensorAdaptation
			// 
			this.biEditSensorAdaptation.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.biEditSensorAdaptation.ImageFixedSize = new System.Drawing.Size(16, 16);
			this.biEditSensorAdaptation.ImageIndex = 24;
			this.biEditSensorAdaptation.KeyTips = "SS";
			this.biEditSensorAdaptation.Name = "biEditSensorAdaptation";
			this.superTooltip1.SetSuperTooltip(this.biEditSensorAdaptation, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("biEditSensorAdaptation.SuperTooltip"), resources.GetString("biEditSensorAdaptation.SuperTooltip1"), resources.GetString("biEditSensorAdaptation.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("biEditSensorAdaptation.SuperTooltip3"))), Properties.Resources.Question2, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biEditSensorAdaptation.SuperTooltip4"))), ((bool)(resources.GetObject("biEditSensorAdaptation.SuperTooltip5"))), ((bool)(resources.GetObject("biEditSensorAdaptation.SuperTooltip6"))), ((System.Drawing.Size)(resources.GetObject("biEditSensorAdaptation.SuperTooltip7")))));
			resources.ApplyResources(this.biEditSensorAdaptation, "biEditSensorAdaptation");
			this.biEditSensorAdaptation.Click += new System.EventHandler(this.biEditSensorAdaptation_Click);
			// 
			// biEditSensor
			// 
			this.biEditSensor.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.biEditSensor.ImageFixedSize = new System.Drawing.Size(16, 16);
			this.biEditSensor.ImageIndex = 9;
			this.biEditSensor.KeyTips = "SE";
			this.biEditSensor.Name = "biEditSensor";
			this.superTooltip1.SetSuperTooltip(this.biEditSensor, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("biEditSensor.SuperTooltip"), resources.GetString("biEditSensor.SuperTooltip1"), resources.GetString("biEditSensor.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("biEditSensor.SuperTooltip3"))), Properties.Resources.Question2, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biEditSensor.SuperTooltip4"))), ((bool)(resources.GetObject("biEditSensor.SuperTooltip5"))), ((bool)(resources.GetObject("biEditSensor.SuperTooltip6"))), ((System.Drawing.Size)(resources.GetObject("biEditSensor.SuperTooltip7")))));
			resources.ApplyResources(this.biEditSensor, "biEditSensor");
			this.biEditSensor.Click += new System.EventHandler(this.biEditSensor_Click);
			// 
			// biCopySensor
			// 
			this.biCopySensor.BeginGroup = true;
			this.biCopySensor.ImageIndex = 20;
			this.biCopySensor.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.biCopySensor.KeyTips = "SC";
			this.biCopySensor.Name = "biCopySensor";
			this.superTooltip1.SetSuperTooltip(this.biCopySensor, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("biCopySensor.SuperTooltip"), resources.GetString("biCopySensor.SuperTooltip1"), resources.GetString("biCopySensor.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("biCopySensor.SuperTooltip3"))), Properties.Resources.Question2, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biCopySensor.SuperTooltip4"))), ((bool)(resources.GetObject("biCopySensor.SuperTooltip5"))), ((bool)(resources.GetObject("biCopySensor.SuperTooltip6"))), ((System.Drawing.Size)(resources.GetObject("biCopySensor.SuperTooltip7")))));
			resources.ApplyResources(this.biCopySensor, "biCopySensor");
			this.biCopySensor.Click += new System.EventHandler(this.biCopySensor_Click);
			// 
			// biPasteSensor
			// 
			this.biPasteSensor.ImageIndex = 19;
			this.biPasteSensor.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.biPasteSensor.KeyTips = "SP";
			this.biPasteSensor.Name = "biPasteSensor";
			this.superTooltip1.SetSuperTooltip(this.biPasteSensor, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("biPasteSensor.SuperTooltip"), resources.GetString("biPasteSensor.SuperTooltip1"), resources.GetString("biPasteSensor.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("biPasteSensor.SuperTooltip3"))), Properties.Resources.Question2, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biPasteSensor.SuperTooltip4"))), ((bool)(resources.GetObject("biPasteSensor.SuperTooltip5"))), ((bool)(resources.GetObject("biPasteSensor.SuperTooltip6"))), ((System.Drawing.Size)(resources.GetObject("biPasteSensor.SuperTooltip7")))));
			resources.ApplyResources(this.biPasteSensor, "biPasteSensor");
			this.biPasteSensor.Click += new System.EventHandler(this.biPasteSensor_Click);
			// 
			// biSensorOptions
			// 
			this.biSensorOptions.AutoExpandOnClick = true;
			this.biSensorOptions.BeginGroup = true;
			this.biSensorOptions.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.biSensorOptions.ImageIndex = 28;
			this.biSensorOptions.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.biSensorOptions.KeyTips = "SO";
			this.biSensorOptions.Name = "biSensorOptions";
			this.biSensorOptions.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biUseSensNameAsChanName,
            this.biUseCanSigNameAsChanName,
            this.biCloneNameToSignal2,
            this.biChangeOutputUnitToPhysUnit,
            this.biActivateTedsAfterWritingFromDB});
			resources.ApplyResources(this.biSensorOptions, "biSensorOptions");
			// 
			// biUseSensNameAsChanName
			// 
			this.biUseSensNameAsChanName.KeyTips = "S";
			this.biUseSensNameAsChanName.Name = "biUseSensNameAsChanName";
			this.superTooltip1.SetSuperTooltip(this.biUseSensNameAsChanName, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("biUseSensNameAsChanName.SuperTooltip"), resources.GetString("biUseSensNameAsChanName.SuperTooltip1"), resources.GetString("biUseSensNameAsChanName.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("biUseSensNameAsChanName.SuperTooltip3"))), Properties.Resources.Question2, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biUseSensNameAsChanName.SuperTooltip4"))), ((bool)(resources.GetObject("biUseSensNameAsChanName.SuperTooltip5"))), ((bool)(resources.GetObject("biUseSensNameAsChanName.SuperTooltip6"))), ((System.Drawing.Size)(resources.GetObject("biUseSensNameAsChanName.SuperTooltip7")))));
			resources.ApplyResources(this.biUseSensNameAsChanName, "biUseSensNameAsChanName");
			this.biUseSensNameAsChanName.CheckedChanged += new System.EventHandler(this.biUseSensNameAsChanName_CheckedChanged);
			this.biUseSensNameAsChanName.Click += new System.EventHandler(this.biToggleChecked_Click);
			// 
			// biUseCanSigNameAsChanName
			// 
			this.biUseCanSigNameAsChanName.KeyTips = "C";
			this.biUseCanSigNameAsChanName.Name = "biUseCanSigNameAsChanName";
			this.superTooltip1.SetSuperTooltip(this.biUseCanSigNameAsChanName, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("biUseCanSigNameAsChanName.SuperTooltip"), resources.GetString("biUseCanSigNameAsChanName.SuperTooltip1"), resources.GetString("biUseCanSigNameAsChanName.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("biUseCanSigNameAsChanName.SuperTooltip3"))), Properties.Resources.Question2, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biUseCanSigNameAsChanName.SuperTooltip4"))), ((bool)(resources.GetObject("biUseCanSigNameAsChanName.SuperTooltip5"))), ((bool)(resources.GetObject("biUseCanSigNameAsChanName.SuperTooltip6"))), ((System.Drawing.Size)(resources.GetObject("biUseCanSigNameAsChanName.SuperTooltip7")))));
			resources.ApplyResources(this.biUseCanSigNameAsChanName, "biUseCanSigNameAsChanName");
			this.biUseCanSigNameAsChanName.CheckedChanged += new System.EventHandler(this.biUseCanSigNameAsChanName_CheckedChanged);
			this.biUseCanSigNameAsChanName.Click += new System.EventHandler(this.biToggleChecked_Click);
			// 
			// biCloneNameToSignal2
			// 
			this.biCloneNameToSignal2.BeginGroup = true;
			this.biCloneNameToSignal2.KeyTips = "2";
			this.biCloneNameToSignal2.Name = "biCloneNameToSignal2";
			this.superTooltip1.SetSuperTooltip(this.biCloneNameToSignal2, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("biCloneNameToSignal2.SuperTooltip"), resources.GetString("biCloneNameToSignal2.SuperTooltip1"), resources.GetString("biCloneNameToSignal2.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("biCloneNameToSignal2.SuperTooltip3"))), Properties.Resources.Question2, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biCloneNameToSignal2.SuperTooltip4"))), ((bool)(resources.GetObject("biCloneNameToSignal2.SuperTooltip5"))), ((bool)(resources.GetObject("biCloneNameToSignal2.SuperTooltip6"))), ((System.Drawing.Size)(resources.GetObject("biCloneNameToSignal2.SuperTooltip7")))));
			resources.ApplyResources(this.biCloneNameToSignal2, "biCloneNameToSignal2");
			this.biCloneNameToSignal2.CheckedChanged += new System.EventHandler(this.biCloneNameToSignal2_CheckedChanged);
			this.biCloneNameToSignal2.Click += new System.EventHandler(this.biToggleChecked_Click);
			// 
			// biChangeOutputUnitToPhysUnit
			// 
			this.biChangeOutputUnitToPhysUnit.BeginGroup = true;
			this.biChangeOutputUnitToPhysUnit.KeyTips = "U";
			this.biChangeOutputUnitToPhysUnit.Name = "biChangeOutputUnitToPhysUnit";
			this.superTooltip1.SetSuperTooltip(this.biChangeOutputUnitToPhysUnit, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("biChangeOutputUnitToPhysUnit.SuperTooltip"), resources.GetString("biChangeOutputUnitToPhysUnit.SuperTooltip1"), resources.GetString("biChangeOutputUnitToPhysUnit.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("biChangeOutputUnitToPhysUnit.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("biChangeOutputUnitToPhysUnit.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biChangeOutputUnitToPhysUnit.SuperTooltip5"))), ((bool)(resources.GetObject("biChangeOutputUnitToPhysUnit.SuperTooltip6"))), ((bool)(resources.GetObject("biChangeOutputUnitToPhysUnit.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("biChangeOutputUnitToPhysUnit.SuperTooltip8")))));
			resources.ApplyResources(this.biChangeOutputUnitToPhysUnit, "biChangeOutputUnitToPhysUnit");
			this.biChangeOutputUnitToPhysUnit.CheckedChanged += new System.EventHandler(this.biChangeOutputUnitToPhysUnit_CheckedChanged);
			this.biChangeOutputUnitToPhysUnit.Click += new System.EventHandler(this.biToggleChecked_Click);
			// 
			// biActivateTedsAfterWritingFromDB
			// 
			this.biActivateTedsAfterWritingFromDB.BeginGroup = true;
			this.biActivateTedsAfterWritingFromDB.KeyTips = "T";
			this.biActivateTedsAfterWritingFromDB.Name = "biActivateTedsAfterWritingFromDB";
			this.superTooltip1.SetSuperTooltip(this.biActivateTedsAfterWritingFromDB, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("biActivateTedsAfterWritingFromDB.SuperTooltip"), resources.GetString("biActivateTedsAfterWritingFromDB.SuperTooltip1"), resources.GetString("biActivateTedsAfterWritingFromDB.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("biActivateTedsAfterWritingFromDB.SuperTooltip3"))), Properties.Resources.Question2, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biActivateTedsAfterWritingFromDB.SuperTooltip4"))), ((bool)(resources.GetObject("biActivateTedsAfterWritingFromDB.SuperTooltip5"))), ((bool)(resources.GetObject("biActivateTedsAfterWritingFromDB.SuperTooltip6"))), ((System.Drawing.Size)(resources.GetObject("biActivateTedsAfterWritingFromDB.SuperTooltip7")))));
			resources.ApplyResources(this.biActivateTedsAfterWritingFromDB, "biActivateTedsAfterWritingFromDB");
			this.biActivateTedsAfterWritingFromDB.CheckedChanged += new System.EventHandler(this.biActivateTedsAfterWritingFromDB_CheckedChanged);
			this.biActivateTedsAfterWritingFromDB.Click += new System.EventHandler(this.biToggleChecked_Click);
			// 
			// superTooltip1
			// 
			this.superTooltip1.DelayTooltipHideDuration = 1000;
			this.superTooltip1.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
			this.superTooltip1.BeforeTooltipDisplay += new DevComponents.DotNetBar.SuperTooltipEventHandler(this.superTooltip1_BeforeTooltipDisplay);
			this.superTooltip1.MarkupLinkClick += new DevComponents.DotNetBar.MarkupLinkClickEventHandler(this.superTooltip1_MarkupLinkClick);
			// 
			// biEditSignal
			// 
			this.biEditSignal.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.biEditSignal.ImageIndex = 9;
			this.biEditSignal.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.biEditSignal.KeyTips = "IE";
			this.biEditSignal.Name = "biEditSignal";
			this.superTooltip1.SetSuperTooltip(this.biEditSignal, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("biEditSignal.SuperTooltip"), resources.GetString("biEditSignal.SuperTooltip1"), resources.GetString("biEditSignal.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("biEditSignal.SuperTooltip3"))), Properties.Resources.Question2, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biEditSignal.SuperTooltip4")))));
			resources.ApplyResources(this.biEditSignal, "biEditSignal");
			this.biEditSignal.Click += new System.EventHandler(this.biEditSignal_Click);
			// 
			// biCopySignal
			// 
			this.biCopySignal.BeginGroup = true;
			this.biCopySignal.ImageIndex = 20;
			this.biCopySignal.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.biCopySignal.KeyTips = "IC";
			this.biCopySignal.Name = "biCopySignal";
			this.superTooltip1.SetSuperTooltip(this.biCopySignal, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("biCopySignal.SuperTooltip"), resources.GetString("biCopySignal.SuperTooltip1"), resources.GetString("biCopySignal.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("biCopySignal.SuperTooltip3"))), Properties.Resources.Question2, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biCopySignal.SuperTooltip4"))), ((bool)(resources.GetObject("biCopySignal.SuperTooltip5"))), ((bool)(resources.GetObject("biCopySignal.SuperTooltip6"))), ((System.Drawing.Size)(resources.GetObject("biCopySignal.SuperTooltip7")))));
			resources.ApplyResources(this.biCopySignal, "biCopySignal");
			this.biCopySignal.Click += new System.EventHandler(this.biCopySignal_Click);
			// 
			// biPasteSignal
			// 
			this.biPasteSignal.ImageIndex = 19;
			this.biPasteSignal.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.biPasteSignal.KeyTips = "IP";
			this.biPasteSignal.Name = "biPasteSignal";
			this.superTooltip1.SetSuperTooltip(this.biPasteSignal, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("biPasteSignal.SuperTooltip"), resources.GetString("biPasteSignal.SuperTooltip1"), resources.GetString("biPasteSignal.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("biPasteSignal.SuperTooltip3"))), Properties.Resources.Question2, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biPasteSignal.SuperTooltip4"))), ((bool)(resources.GetObject("biPasteSignal.SuperTooltip5"))), ((bool)(resources.GetObject("biPasteSignal.SuperTooltip6"))), ((System.Drawing.Size)(resources.GetObject("biPasteSignal.SuperTooltip7")))));
			resources.ApplyResources(this.biPasteSignal, "biPasteSignal");
			this.biPasteSignal.Click += new System.EventHandler(this.biPasteSignal_Click);
			// 
			// biHideSecondarySignals
			// 
			this.biHideSecondarySignals.KeyTips = "H";
			this.biHideSecondarySignals.Name = "biHideSecondarySignals";
			this.superTooltip1.SetSuperTooltip(this.biHideSecondarySignals, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("biHideSecondarySignals.SuperTooltip"), resources.GetString("biHideSecondarySignals.SuperTooltip1"), resources.GetString("biHideSecondarySignals.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("biHideSecondarySignals.SuperTooltip3"))), Properties.Resources.Question2, ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("biHideSecondarySignals.SuperTooltip4"))), ((bool)(resources.GetObject("biHideSecondarySignals.SuperTooltip5"))), ((bool)(resources.GetObject("biHideSecondarySignals.SuperTooltip6"))), ((System.Drawing.Size)(resources.GetObject("biHideSecondarySignals.SuperTooltip7")))));
			resources.ApplyResources(this.biHideSecondarySignals, "biHideSecondarySignals");
			this.biHideSecondarySignals.CheckedChanged += new System.EventHandler(this.biHideSecondarySignals_CheckedChanged);
			this.biHideSecondarySignals.Click += new System.EventHandler(this.biToggleChecked_Click);
			// 
			// slixCanBusLoadMonitoringSpeed
			// 
			this.slixCanBusLoadMonitoringSpeed.AutoCollapseOnClick = false;
			resources.ApplyResources(this.slixCanBusLoadMonitoringSpeed, "slixCanBusLoadMonitoringSpeed");
			this.slixCanBusLoadMonitoringSpeed.LabelVisible = false;
			this.slixCanBusLoadMonitoringSpeed.LabelWidth = 40;
			this.slixCanBusLoadMonitoringSpeed.Maximum = 25;
			this.slixCanBusLoadMonitoringSpeed.Minimum = 5;
			this.slixCanBusLoadMonitoringSpeed.Name = "slixCanBusLoadMonitoringSpeed";
			this.slixCanBusLoadMonitoringSpeed.Step = 5;
			this.superTooltip1.SetSuperTooltip(this.slixCanBusLoadMonitoringSpeed, new DevComponents.DotNetBar.SuperTooltipInfo(resources.GetString("slixCanBusLoadMonitoringSpeed.SuperTooltip"), resources.GetString("slixCanBusLoadMonitoringSpeed.SuperTooltip1"), resources.GetString("slixCanBusLoadMonitoringSpeed.SuperTooltip2"), ((System.Drawing.Image)(resources.GetObject("slixCanBusLoadMonitoringSpeed.SuperTooltip3"))), ((System.Drawing.Image)(resources.GetObject("slixCanBusLoadMonitoringSpeed.SuperTooltip4"))), ((DevComponents.DotNetBar.eTooltipColor)(resources.GetObject("slixCanBusLoadMonitoringSpeed.SuperTooltip5"))), ((bool)(resources.GetObject("slixCanBusLoadMonitoringSpeed.SuperTooltip6"))), ((bool)(resources.GetObject("slixCanBusLoadMonitoringSpeed.SuperTooltip7"))), ((System.Drawing.Size)(resources.GetObject("slixCanBusLoadMonitoringSpeed.SuperTooltip8")))));
			this.slixCanBusLoadMonitoringSpeed.Value = 20;
			// 
			// bixTidOnly
			// 
			this.bixTidOnly.Image = Properties.Resources.TID_only;
			this.bixTidOnly.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.bixTidOnly.Name = "bixTidOnly";
			resources.ApplyResources(this.bixTidOnly, "bixTidOnly");
			this.bixTidOnly.Click += new System.EventHandler(this.biTidOnly_Click);
			// 
			// contextMenuBar1
			// 
			resources.ApplyResources(this.contextMenuBar1, "contextMenuBar1");
			this.contextMenuBar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.bixColumnsContext,
            this.bixPathContext,
            this.bixConnectorTypeContext,
            this.bixSignalNameContext,
            this.bixSensorNameContext,
            this.bixSensorContext,
            this.bixSignalContext,
            this.bixReadingContext,
            this.bixCanBusLoadChartContext});
			this.contextMenuBar1.Name = "contextMenuBar1";
			this.contextMenuBar1.Stretch = true;
			this.contextMenuBar1.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.contextMenuBar1.TabStop = false;
			// 
			// bixColumnsContext
			// 
			this.bixColumnsContext.AutoExpandOnClick = true;
			this.bixColumnsContext.Name = "bixColumnsContext";
			this.bixColumnsContext.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.bixHideAllAdditionalColumns,
            this.bixShowAllAdditionalColumns,
            this.bixHideSensorName});
			resources.ApplyResources(this.bixColumnsContext, "bixColumnsContext");
			this.bixColumnsContext.PopupOpen += new DevComponents.DotNetBar.DotNetBarManager.PopupOpenEventHandler(this.bixColumnsContext_PopupOpen);
			// 
			// bixHideAllAdditionalColumns
			// 
			this.bixHideAllAdditionalColumns.BeginGroup = true;
			this.bixHideAllAdditionalColumns.Name = "bixHideAllAdditionalColumns";
			resources.ApplyResources(this.bixHideAllAdditionalColumns, "bixHideAllAdditionalColumns");
			this.bixHideAllAdditionalColumns.Click += new System.EventHandler(this.bixHideAllAdditionalColumns_Click);
			// 
			// bixShowAllAdditionalColumns
			// 
			this.bixShowAllAdditionalColumns.Name = "bixShowAllAdditionalColumns";
			resources.ApplyResources(this.bixShowAllAdditionalColumns, "bixShowAllAdditionalColumns");
			this.bixShowAllAdditionalColumns.Click += new System.EventHandler(this.bixShowAllAdditionalColumns_Click);
			// 
			// bixHideSensorName
			// 
			this.bixHideSensorName.AutoCheckOnClick = true;
			this.bixHideSensorName.BeginGroup = true;
			this.bixHideSensorName.DisabledImage = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Checkbox_black_unchecked_gray13;
			this.bixHideSensorName.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Checkbox_black_unchecked13;
			this.bixHideSensorName.Name = "bixHideSensorName";
			this.bixHideSensorName.PressedImage = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Checkbox_black_checked13;
			resources.ApplyResources(this.bixHideSensorName, "bixHideSensorName");
			this.bixHideSensorName.CheckedChanged += new System.EventHandler(this.bixHideSensorName_CheckedChanged);
			// 
			// bixPathContext
			// 
			this.bixPathContext.AutoExpandOnClick = true;
			this.bixPathContext.Name = "bixPathContext";
			this.bixPathContext.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.bixConnectorBlinkLed,
            this.bixConnectorFactorySettings});
			resources.ApplyResources(this.bixPathContext, "bixPathContext");
			this.bixPathContext.PopupOpen += new DevComponents.DotNetBar.DotNetBarManager.PopupOpenEventHandler(this.bixPathContext_PopupOpen);
			// 
			// bixConnectorBlinkLed
			// 
			resources.ApplyResources(this.bixConnectorBlinkLed, "bixConnectorBlinkLed");
			this.bixConnectorBlinkLed.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.FlashLED;
			this.bixConnectorBlinkLed.Name = "bixConnectorBlinkLed";
			this.bixConnectorBlinkLed.Click += new System.EventHandler(this.biConnectorBlinkLed_Click);
			// 
			// bixConnectorFactorySettings
			// 
			this.bixConnectorFactorySettings.BeginGroup = true;
			this.bixConnectorFactorySettings.Name = "bixConnectorFactorySettings";
			resources.ApplyResources(this.bixConnectorFactorySettings, "bixConnectorFactorySettings");
			this.bixConnectorFactorySettings.Visible = false;
			// 
			// bixConnectorTypeContext
			// 
			this.bixConnectorTypeContext.AutoExpandOnClick = true;
			this.bixConnectorTypeContext.Name = "bixConnectorTypeContext";
			this.bixConnectorTypeContext.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.bixConnectorTypeOff,
            this.bixConnectorTypeAIn,
            this.bixConnectorTypeCAN});
			resources.ApplyResources(this.bixConnectorTypeContext, "bixConnectorTypeContext");
			this.bixConnectorTypeContext.PopupOpen += new DevComponents.DotNetBar.DotNetBarManager.PopupOpenEventHandler(this.bixConnectorTypeContext_PopupOpen);
			// 
			// bixConnectorTypeOff
			// 
			this.bixConnectorTypeOff.Name = "bixConnectorTypeOff";
			resources.ApplyResources(this.bixConnectorTypeOff, "bixConnectorTypeOff");
			this.bixConnectorTypeOff.Visible = false;
			this.bixConnectorTypeOff.Click += new System.EventHandler(this.biConnectorType_Click);
			// 
			// bixConnectorTypeAIn
			// 
			this.bixConnectorTypeAIn.Image = ((System.Drawing.Image)(resources.GetObject("bixConnectorTypeAIn.Image")));
			resources.ApplyResources(this.bixConnectorTypeAIn, "bixConnectorTypeAIn");
			this.bixConnectorTypeAIn.Name = "bixConnectorTypeAIn";
			this.bixConnectorTypeAIn.Click += new System.EventHandler(this.biConnectorType_Click);
			// 
			// bixConnectorTypeCAN
			// 
			this.bixConnectorTypeCAN.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.can;
			resources.ApplyResources(this.bixConnectorTypeCAN, "bixConnectorTypeCAN");
			this.bixConnectorTypeCAN.Name = "bixConnectorTypeCAN";
			this.bixConnectorTypeCAN.Click += new System.EventHandler(this.biConnectorType_Click);
			// 
			// bixSignalNameContext
			// 
			this.bixSignalNameContext.AutoExpandOnClick = true;
			this.bixSignalNameContext.Name = "bixSignalNameContext";
			this.bixSignalNameContext.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.bixCopySignalName,
            this.bixPasteSignalName});
			resources.ApplyResources(this.bixSignalNameContext, "bixSignalNameContext");
			this.bixSignalNameContext.PopupOpen += new DevComponents.DotNetBar.DotNetBarManager.PopupOpenEventHandler(this.bixSignalNameContext_PopupOpen);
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
			// bixSensorNameContext
			// 
			this.bixSensorNameContext.AutoExpandOnClick = true;
			this.bixSensorNameContext.Name = "bixSensorNameContext";
			this.bixSensorNameContext.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.bixHideSensorNameColumn});
			resources.ApplyResources(this.bixSensorNameContext, "bixSensorNameContext");
			this.bixSensorNameContext.PopupOpen += new DevComponents.DotNetBar.DotNetBarManager.PopupOpenEventHandler(this.bixSensorNameContext_PopupOpen);
			// 
			// bixHideSensorNameColumn
			// 
			this.bixHideSensorNameColumn.BeginGroup = true;
			this.bixHideSensorNameColumn.Name = "bixHideSensorNameColumn";
			resources.ApplyResources(this.bixHideSensorNameColumn, "bixHideSensorNameColumn");
			this.bixHideSensorNameColumn.Click += new System.EventHandler(this.bixHideSensorNameColumn_Click);
			// 
			// bixSensorContext
			// 
			this.bixSensorContext.AutoExpandOnClick = true;
			this.bixSensorContext.Name = "bixSensorContext";
			this.bixSensorContext.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.bixTedsIgnore,
            this.bixTedsAvailable,
            this.bixTedsRequired,
            this.bixTidOnly,
            this.bixActivateSignal,
            this.bixDeactivateSignal,
            this.bixSensorSet,
            this.bixSensorAdaptation,
            this.bixEditSensor,
            this.bixEditSpecialParameters,
            this.bixEditDriftCompensationParameters,
            this.bixEditIrigSensor,
            this.bixEditTestSignal,
            this.bixSensorWriteTeds,
            this.bixSensorReadTeds,
            this.bixTedsEditor,
            this.bixActivateTeds,
            this.bixSensorInfo,
            this.bixCopySensor,
            this.bixPasteSensor});
			resources.ApplyResources(this.bixSensorContext, "bixSensorContext");
			this.bixSensorContext.Visible = false;
			this.bixSensorContext.PopupOpen += new DevComponents.DotNetBar.DotNetBarManager.PopupOpenEventHandler(this.bixSensorContext_PopupOpen);
			// 
			// bixTedsIgnore
			// 
			this.bixTedsIgnore.Name = "bixTedsIgnore";
			resources.ApplyResources(this.bixTedsIgnore, "bixTedsIgnore");
			this.bixTedsIgnore.Click += new System.EventHandler(this.biTedsIgnore_Click);
			// 
			// bixTedsAvailable
			// 
			this.bixTedsAvailable.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.TEDS_if_available_16x16;
			this.bixTedsAvailable.Name = "bixTedsAvailable";
			resources.ApplyResources(this.bixTedsAvailable, "bixTedsAvailable");
			this.bixTedsAvailable.Click += new System.EventHandler(this.biTedsAvailable_Click);
			// 
			// bixTedsRequired
			// 
			this.bixTedsRequired.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.TEDS_required_16x16;
			this.bixTedsRequired.Name = "bixTedsRequired";
			resources.ApplyResources(this.bixTedsRequired, "bixTedsRequired");
			this.bixTedsRequired.Click += new System.EventHandler(this.biTedsRequired_Click);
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
			// bixSensorSet
			// 
			this.bixSensorSet.BeginGroup = true;
			this.bixSensorSet.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.SensorAssign;
			this.bixSensorSet.Name = "bixSensorSet";
			resources.ApplyResources(this.bixSensorSet, "bixSensorSet");
			this.bixSensorSet.Click += new System.EventHandler(this.biSetSensor_Click);
			// 
			// bixSensorAdaptation
			// 
			this.bixSensorAdaptation.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.EditAdaptation;
			this.bixSensorAdaptation.Name = "bixSensorAdaptation";
			resources.ApplyResources(this.bixSensorAdaptation, "bixSensorAdaptation");
			this.bixSensorAdaptation.Click += new System.EventHandler(this.biEditSensorAdaptation_Click);
			// 
			// bixEditSensor
			// 
			this.bixEditSensor.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Edit;
			this.bixEditSensor.Name = "bixEditSensor";
			resources.ApplyResources(this.bixEditSensor, "bixEditSensor");
			this.bixEditSensor.Click += new System.EventHandler(this.biEditSensor_Click);
			// 
			// bixEditSpecialParameters
			// 
			this.bixEditSpecialParameters.BeginGroup = true;
			this.bixEditSpecialParameters.Image = Properties.Resources.EditSpecialParameters;
			this.bixEditSpecialParameters.Name = "bixEditSpecialParameters";
			resources.ApplyResources(this.bixEditSpecialParameters, "bixEditSpecialParameters");
			this.bixEditSpecialParameters.Click += new System.EventHandler(this.bixEditSpecialParameters_Click);
			// 
			// bixEditDriftCompensationParameters
			// 
			this.bixEditDriftCompensationParameters.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Autocalibration;
			this.bixEditDriftCompensationParameters.Name = "bixEditDriftCompensationParameters";
			resources.ApplyResources(this.bixEditDriftCompensationParameters, "bixEditDriftCompensationParameters");
			this.bixEditDriftCompensationParameters.Click += new System.EventHandler(this.bixEditDriftCompensationParameters_Click);
			// 
			// bixEditIrigSensor
			// 
			this.bixEditIrigSensor.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.IRIG;
			this.bixEditIrigSensor.Name = "bixEditIrigSensor";
			resources.ApplyResources(this.bixEditIrigSensor, "bixEditIrigSensor");
			this.bixEditIrigSensor.Click += new System.EventHandler(this.bixEditIrigSignal_Click);
			// 
			// bixEditTestSignal
			// 
			this.bixEditTestSignal.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.test;
			this.bixEditTestSignal.Name = "bixEditTestSignal";
			resources.ApplyResources(this.bixEditTestSignal, "bixEditTestSignal");
			this.bixEditTestSignal.Click += new System.EventHandler(this.bixEditTestSignal_Click);
			// 
			// bixSensorWriteTeds
			// 
			this.bixSensorWriteTeds.BeginGroup = true;
			this.bixSensorWriteTeds.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.TEDS_write;
			this.bixSensorWriteTeds.Name = "bixSensorWriteTeds";
			resources.ApplyResources(this.bixSensorWriteTeds, "bixSensorWriteTeds");
			this.bixSensorWriteTeds.Click += new System.EventHandler(this.biWriteTeds_Click);
			// 
			// bixSensorReadTeds
			// 
			this.bixSensorReadTeds.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.TEDS_read;
			this.bixSensorReadTeds.Name = "bixSensorReadTeds";
			resources.ApplyResources(this.bixSensorReadTeds, "bixSensorReadTeds");
			this.bixSensorReadTeds.Click += new System.EventHandler(this.biReadTeds_Click);
			// 
			// bixTedsEditor
			// 
			this.bixTedsEditor.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.TEDS_Editor;
			resources.ApplyResources(this.bixTedsEditor, "bixTedsEditor");
			this.bixTedsEditor.Name = "bixTedsEditor";
			this.bixTedsEditor.Click += new System.EventHandler(this.biTedsEditor_Click);
			// 
			// bixActivateTeds
			// 
			this.bixActivateTeds.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.teds_scan_16x16;
			this.bixActivateTeds.Name = "bixActivateTeds";
			resources.ApplyResources(this.bixActivateTeds, "bixActivateTeds");
			this.bixActivateTeds.Click += new System.EventHandler(this.bixActivateTeds_Click);
			// 
			// bixSensorInfo
			// 
			this.bixSensorInfo.BeginGroup = true;
			this.bixSensorInfo.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Info2;
			this.bixSensorInfo.Name = "bixSensorInfo";
			resources.ApplyResources(this.bixSensorInfo, "bixSensorInfo");
			this.bixSensorInfo.Click += new System.EventHandler(this.biSensorInfo_Click);
			// 
			// bixCopySensor
			// 
			this.bixCopySensor.BeginGroup = true;
			this.bixCopySensor.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Copy;
			this.bixCopySensor.Name = "bixCopySensor";
			this.bixCopySensor.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlC);
			resources.ApplyResources(this.bixCopySensor, "bixCopySensor");
			this.bixCopySensor.Click += new System.EventHandler(this.biCopySensor_Click);
			// 
			// bixPasteSensor
			// 
			this.bixPasteSensor.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Paste16;
			this.bixPasteSensor.Name = "bixPasteSensor";
			this.bixPasteSensor.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlV);
			resources.ApplyResources(this.bixPasteSensor, "bixPasteSensor");
			this.bixPasteSensor.Click += new System.EventHandler(this.biPasteSensor_Click);
			// 
			// bixSignalContext
			// 
			this.bixSignalContext.AutoExpandOnClick = true;
			this.bixSignalContext.Name = "bixSignalContext";
			this.bixSignalContext.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.bixEditSignal,
            this.bixMarkAllPrimarySignals,
            this.bixMarkAllSecondarySignals,
            this.bixSetIsochronousFlag,
            this.bixClearIsochronousFlag,
            this.bixCopySignal,
            this.bixPasteSignal});
			resources.ApplyResources(this.bixSignalContext, "bixSignalContext");
			this.bixSignalContext.Visible = false;
			this.bixSignalContext.PopupOpen += new DevComponents.DotNetBar.DotNetBarManager.PopupOpenEventHandler(this.bixSignalContext_PopupOpen);
			// 
			// bixEditSignal
			// 
			this.bixEditSignal.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Edit;
			this.bixEditSignal.Name = "bixEditSignal";
			resources.ApplyResources(this.bixEditSignal, "bixEditSignal");
			this.bixEditSignal.Click += new System.EventHandler(this.biEditSignal_Click);
			// 
			// bixMarkAllPrimarySignals
			// 
			this.bixMarkAllPrimarySignals.BeginGroup = true;
			this.bixMarkAllPrimarySignals.Name = "bixMarkAllPrimarySignals";
			resources.ApplyResources(this.bixMarkAllPrimarySignals, "bixMarkAllPrimarySignals");
			this.bixMarkAllPrimarySignals.Click += new System.EventHandler(this.bixMarkAllPrimarySignals_Click);
			// 
			// bixMarkAllSecondarySignals
			// 
			this.bixMarkAllSecondarySignals.Name = "bixMarkAllSecondarySignals";
			resources.ApplyResources(this.bixMarkAllSecondarySignals, "bixMarkAllSecondarySignals");
			this.bixMarkAllSecondarySignals.Click += new System.EventHandler(this.bixMarkAllPrimarySignals_Click);
			// 
			// bixSetIsochronousFlag
			// 
			this.bixSetIsochronousFlag.BeginGroup = true;
			this.bixSetIsochronousFlag.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.ISO;
			this.bixSetIsochronousFlag.Name = "bixSetIsochronousFlag";
			resources.ApplyResources(this.bixSetIsochronousFlag, "bixSetIsochronousFlag");
			this.bixSetIsochronousFlag.Click += new System.EventHandler(this.bixSetIsochronousFlag_Click);
			// 
			// bixClearIsochronousFlag
			// 
			this.bixClearIsochronousFlag.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.ISOoff;
			this.bixClearIsochronousFlag.Name = "bixClearIsochronousFlag";
			resources.ApplyResources(this.bixClearIsochronousFlag, "bixClearIsochronousFlag");
			this.bixClearIsochronousFlag.Click += new System.EventHandler(this.bixSetIsochronousFlag_Click);
			// 
			// bixCopySignal
			// 
			this.bixCopySignal.BeginGroup = true;
			this.bixCopySignal.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Copy;
			this.bixCopySignal.Name = "bixCopySignal";
			this.bixCopySignal.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlC);
			resources.ApplyResources(this.bixCopySignal, "bixCopySignal");
			this.bixCopySignal.Click += new System.EventHandler(this.biCopySignal_Click);
			// 
			// bixPasteSignal
			// 
			this.bixPasteSignal.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Paste16;
			this.bixPasteSignal.Name = "bixPasteSignal";
			this.bixPasteSignal.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlV);
			resources.ApplyResources(this.bixPasteSignal, "bixPasteSignal");
			this.bixPasteSignal.Click += new System.EventHandler(this.biPasteSignal_Click);
			// 
			// bixReadingContext
			// 
			this.bixReadingContext.AutoExpandOnClick = true;
			this.bixReadingContext.Name = "bixReadingContext";
			this.bixReadingContext.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.tbixReadingDecimals,
            this.bixReadingEnlarge,
            this.bixReadingShrink,
            this.bixSignalErrorStatus,
            this.bixCopyReading});
			resources.ApplyResources(this.bixReadingContext, "bixReadingContext");
			this.bixReadingContext.PopupOpen += new DevComponents.DotNetBar.DotNetBarManager.PopupOpenEventHandler(this.bixReadingContext_PopupOpen);
			// 
			// tbixReadingDecimals
			// 
			resources.ApplyResources(this.tbixReadingDecimals, "tbixReadingDecimals");
			this.tbixReadingDecimals.Name = "tbixReadingDecimals";
			this.tbixReadingDecimals.WatermarkColor = System.Drawing.SystemColors.GrayText;
			this.tbixReadingDecimals.KeyDown += new System.Windows.Forms.KeyEventHandler(this.tbixReadingDecimals_KeyDown);
			// 
			// bixReadingEnlarge
			// 
			this.bixReadingEnlarge.BeginGroup = true;
			this.bixReadingEnlarge.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.SizeBigger;
			this.bixReadingEnlarge.Name = "bixReadingEnlarge";
			resources.ApplyResources(this.bixReadingEnlarge, "bixReadingEnlarge");
			this.bixReadingEnlarge.Click += new System.EventHandler(this.bixReadingEnlarge_Click);
			// 
			// bixReadingShrink
			// 
			this.bixReadingShrink.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.SizeSmaller;
			this.bixReadingShrink.Name = "bixReadingShrink";
			resources.ApplyResources(this.bixReadingShrink, "bixReadingShrink");
			this.bixReadingShrink.Click += new System.EventHandler(this.bixReadingEnlarge_Click);
			// 
			// bixSignalErrorStatus
			// 
			this.bixSignalErrorStatus.BeginGroup = true;
			this.bixSignalErrorStatus.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Question2;
			this.bixSignalErrorStatus.Name = "bixSignalErrorStatus";
			resources.ApplyResources(this.bixSignalErrorStatus, "bixSignalErrorStatus");
			this.bixSignalErrorStatus.Click += new System.EventHandler(this.bixSignalErrorStatus_Click);
			// 
			// bixCopyReading
			// 
			this.bixCopyReading.BeginGroup = true;
			this.bixCopyReading.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Copy;
			this.bixCopyReading.Name = "bixCopyReading";
			this.bixCopyReading.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlC);
			resources.ApplyResources(this.bixCopyReading, "bixCopyReading");
			this.bixCopyReading.Click += new System.EventHandler(this.bixCopyReading_Click);
			// 
			// bixCanBusLoadChartContext
			// 
			this.bixCanBusLoadChartContext.AutoExpandOnClick = true;
			this.bixCanBusLoadChartContext.Name = "bixCanBusLoadChartContext";
			this.bixCanBusLoadChartContext.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.bixCanBusLoadLineChartType,
            this.bixCanBusLoadShowFiftyPercentLine,
            this.lblixCanBusLoadMonitoringSpeed,
            this.slixCanBusLoadMonitoringSpeed});
			resources.ApplyResources(this.bixCanBusLoadChartContext, "bixCanBusLoadChartContext");
			// 
			// bixCanBusLoadLineChartType
			// 
			this.bixCanBusLoadLineChartType.AutoCheckOnClick = true;
			this.bixCanBusLoadLineChartType.AutoCollapseOnClick = false;
			this.bixCanBusLoadLineChartType.Checked = true;
			this.bixCanBusLoadLineChartType.Name = "bixCanBusLoadLineChartType";
			resources.ApplyResources(this.bixCanBusLoadLineChartType, "bixCanBusLoadLineChartType");
			// 
			// bixCanBusLoadShowFiftyPercentLine
			// 
			this.bixCanBusLoadShowFiftyPercentLine.AutoCheckOnClick = true;
			this.bixCanBusLoadShowFiftyPercentLine.AutoCollapseOnClick = false;
			this.bixCanBusLoadShowFiftyPercentLine.Name = "bixCanBusLoadShowFiftyPercentLine";
			resources.ApplyResources(this.bixCanBusLoadShowFiftyPercentLine, "bixCanBusLoadShowFiftyPercentLine");
			// 
			// lblixCanBusLoadMonitoringSpeed
			// 
			this.lblixCanBusLoadMonitoringSpeed.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(221)))), ((int)(((byte)(231)))), ((int)(((byte)(238)))));
			this.lblixCanBusLoadMonitoringSpeed.BeginGroup = true;
			this.lblixCanBusLoadMonitoringSpeed.BorderSide = DevComponents.DotNetBar.eBorderSide.Bottom;
			this.lblixCanBusLoadMonitoringSpeed.BorderType = DevComponents.DotNetBar.eBorderType.SingleLine;
			this.lblixCanBusLoadMonitoringSpeed.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(21)))), ((int)(((byte)(110)))));
			this.lblixCanBusLoadMonitoringSpeed.Name = "lblixCanBusLoadMonitoringSpeed";
			this.lblixCanBusLoadMonitoringSpeed.PaddingBottom = 1;
			this.lblixCanBusLoadMonitoringSpeed.PaddingLeft = 10;
			this.lblixCanBusLoadMonitoringSpeed.PaddingTop = 1;
			this.lblixCanBusLoadMonitoringSpeed.SingleLineColor = System.Drawing.Color.FromArgb(((int)(((byte)(197)))), ((int)(((byte)(197)))), ((int)(((byte)(197)))));
			resources.ApplyResources(this.lblixCanBusLoadMonitoringSpeed, "lblixCanBusLoadMonitoringSpeed");
			// 
			// superTooltip2
			// 
			this.superTooltip2.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
			this.superTooltip2.BeforeTooltipDisplay += new DevComponents.DotNetBar.SuperTooltipEventHandler(this.superTooltip_BeforeTooltipDisplay);
			// 
			// ribbonBarMergeContainer2
			// 
			this.ribbonBarMergeContainer2.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			this.ribbonBarMergeContainer2.Controls.Add(this.barSignals);
			resources.ApplyResources(this.ribbonBarMergeContainer2, "ribbonBarMergeContainer2");
			this.ribbonBarMergeContainer2.Name = "ribbonBarMergeContainer2";
			this.ribbonBarMergeContainer2.RibbonTabKeyTips = "S";
			// 
			// 
			// 
			this.ribbonBarMergeContainer2.Style.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.ribbonBarMergeContainer2.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.ribbonBarMergeContainer2.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// barSignals
			// 
			this.barSignals.AutoOverflowEnabled = true;
			this.barSignals.BackgroundMouseOverStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.barSignals.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.barSignals.ContainerControlProcessDialogKey = true;
			resources.ApplyResources(this.barSignals, "barSignals");
			this.barSignals.Images = this.imglMenu16;
			this.barSignals.ImageSize = DevComponents.DotNetBar.eBarImageSize.Medium;
			this.barSignals.ImagesMedium = this.imglMenu24;
			this.barSignals.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biEditSignal,
            this.biSpacer,
            this.itemContainer3,
            this.biCopySignal,
            this.biPasteSignal,
            this.biSignalOptions});
			this.barSignals.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
			this.barSignals.Name = "barSignals";
			this.barSignals.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
			// 
			// 
			// 
			this.barSignals.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			// 
			// 
			// 
			this.barSignals.TitleStyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.barSignals.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
			// 
			// biSpacer
			// 
			this.biSpacer.BeginGroup = true;
			this.biSpacer.Enabled = false;
			this.biSpacer.Name = "biSpacer";
			// 
			// itemContainer3
			// 
			// 
			// 
			// 
			this.itemContainer3.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.itemContainer3.HorizontalItemAlignment = DevComponents.DotNetBar.eHorizontalItemsAlignment.Center;
			this.itemContainer3.LayoutOrientation = DevComponents.DotNetBar.eOrientation.Vertical;
			this.itemContainer3.Name = "itemContainer3";
			this.itemContainer3.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biSetIsochronousFlag,
            this.biClearIsochronousFlag});
			// 
			// 
			// 
			this.itemContainer3.TitleStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
			this.itemContainer3.VerticalItemAlignment = DevComponents.DotNetBar.eVerticalItemsAlignment.Middle;
			// 
			// biSetIsochronousFlag
			// 
			this.biSetIsochronousFlag.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.biSetIsochronousFlag.ImageFixedSize = new System.Drawing.Size(16, 16);
			this.biSetIsochronousFlag.ImageIndex = 30;
			this.biSetIsochronousFlag.KeyTips = "IA";
			this.biSetIsochronousFlag.Name = "biSetIsochronousFlag";
			resources.ApplyResources(this.biSetIsochronousFlag, "biSetIsochronousFlag");
			this.biSetIsochronousFlag.Click += new System.EventHandler(this.biSetIsochronousFlag_Click);
			// 
			// biClearIsochronousFlag
			// 
			this.biClearIsochronousFlag.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.biClearIsochronousFlag.ImageFixedSize = new System.Drawing.Size(16, 16);
			this.biClearIsochronousFlag.ImageIndex = 31;
			this.biClearIsochronousFlag.KeyTips = "ID";
			this.biClearIsochronousFlag.Name = "biClearIsochronousFlag";
			resources.ApplyResources(this.biClearIsochronousFlag, "biClearIsochronousFlag");
			this.biClearIsochronousFlag.Click += new System.EventHandler(this.biSetIsochronousFlag_Click);
			// 
			// biSignalOptions
			// 
			this.biSignalOptions.AutoExpandOnClick = true;
			this.biSignalOptions.BeginGroup = true;
			this.biSignalOptions.ButtonStyle = DevComponents.DotNetBar.eButtonStyle.ImageAndText;
			this.biSignalOptions.ImageIndex = 29;
			this.biSignalOptions.ImagePosition = DevComponents.DotNetBar.eImagePosition.Top;
			this.biSignalOptions.KeyTips = "IO";
			this.biSignalOptions.Name = "biSignalOptions";
			this.biSignalOptions.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
            this.biHideSecondarySignals,
            this.biCheckForDoubleNames,
            this.biSearchSignalName});
			resources.ApplyResources(this.biSignalOptions, "biSignalOptions");
			// 
			// biCheckForDoubleNames
			// 
			this.biCheckForDoubleNames.BeginGroup = true;
			this.biCheckForDoubleNames.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.FindDuplicates;
			this.biCheckForDoubleNames.KeyTips = "C";
			this.biCheckForDoubleNames.Name = "biCheckForDoubleNames";
			resources.ApplyResources(this.biCheckForDoubleNames, "biCheckForDoubleNames");
			this.biCheckForDoubleNames.Click += new System.EventHandler(this.biCheckForDoubleNames_Click);
			// 
			// biSearchSignalName
			// 
			this.biSearchSignalName.Image = global::SELDAVIK.QuantumX_Assistant.Properties.Resources.Search;
			this.biSearchSignalName.KeyTips = "S";
			this.biSearchSignalName.Name = "biSearchSignalName";
			this.biSearchSignalName.Shortcuts.Add(DevComponents.DotNetBar.eShortcut.CtrlF);
			resources.ApplyResources(this.biSearchSignalName, "biSearchSignalName");
			this.biSearchSignalName.Click += new System.EventHandler(this.biSearchSignalName_Click);
			// 
			// imglTeds
			// 
			this.imglTeds.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
			resources.ApplyResources(this.imglTeds, "imglTeds");
			this.imglTeds.TransparentColor = System.Drawing.Color.Transparent;
			// 
			// ChannelsContainer
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(174, 201, 235);
			this.Controls.Add(this.contextMenuBar1);
			this.Controls.Add(this.ribbonBarMergeContainer2);
			this.Controls.Add(this.ribbonBarMergeContainer1);
			this.Name = "ChannelsContainer";
			this.Load += new System.EventHandler(this.ChannelsContainer_Load);
			this.HelpRequested += new System.Windows.Forms.HelpEventHandler(this.ChannelsContainer_HelpRequested);
			this.ribbonBarMergeContainer1.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.contextMenuBar1)).EndInit();
			this.ribbonBarMergeContainer2.ResumeLayout(false);
			this.ResumeLayout(false);

		}
        #endregion
    }
}
