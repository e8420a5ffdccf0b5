/*
 * The application's main ribbon window, built on a DotNetBar Office 2007 ribbon form. The
 * constructor builds the designer controls and puts back the visual style that was in effect
 * before they were built. It then creates the XDevices business-tier object, passes saved settings
 * into it and shares it through the static SignalData members; if this fails it logs the error,
 * shows a message and rethrows. Next it registers status LED images, maps control names to help
 * topic IDs and hooks the system tree events. Last, it creates the measuring thread worker and
 * starts a 30-second power-state timer. The read-only properties pass through to the ribbon title
 * and the channels container, and AddIn_TraceSourceChanged copies CUtil.TraceSource into every
 * loaded add-in.
 */
using System;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Microsoft.Win32;
using System.Collections.Generic;
using SELDAVIK.QuantumX_Assistant.BusinessTier;
using SELDAVIK.QuantumX_Assistant.GUI.UserControls;
using SELDAVIK.QuantumX_Assistant.BusinessTier.Modules;
using System.Threading;
using System.ComponentModel;
using SELDAVIK.QuantumX_Assistant.Properties;
using System.Diagnostics;
using System.Drawing;
using SELDAVIK.AddinLibrary;
using SELDAVIK.AddinLibrary.QXA;
using SELDAVIK.AddinLibrary.SDB;
using SELDAVIK.GUI.UserControls;
using SELDAVIK.BearConnect;
using SELDAVIK.DaqDL2Net;
using SELDAVIK.Modules;
using DevComponents.AdvTree;

namespace SELDAVIK.QuantumX_Assistant.GUI
{
    public partial class frmMain : DevComponents.DotNetBar.Office2007RibbonForm
    {
        #region names and constants

        private const int cAll = -1;
        /// <summary>
        /// HTML-style line break string, for building multi-line texts with string concatenation.
        /// </summary>
        private const string BR = "<br/>";

        #region controls

        private System.ComponentModel.IContainer components;
        private DockSite bottomDockSite;
        private DockSite leftDockSite;
        private DockSite rightDockSite;
        private DockSite topDockSite;
        private ImageList imglSystem;
        private ImageList imglMenu24;
        private ImageList imglMenu16;
        private ImageList imglStatusBar;
        private RibbonControl menuBar;
        private RibbonPanel rpnlChannels;
        private RibbonTabItem TabChannels;
        private ApplicationButton biFileMenu;
        private ButtonItem biAboutMenu;
        private RibbonPanel rpnlSignals;
        private RibbonTabItem TabSignals;
        private SuperTooltip superTooltip1;
        private ButtonItem biShowLog;
        private SuperTooltip superTooltip2;
        private ImageList imglRowStatus;
        private ButtonItem biScanMenu;
        private SaveFileDialog saveFileDialog1;
        private Bar dockSystem;
        private PanelDockContainer pnldcSystem;
        private DockContainerItem dciSystem;
        private Bar dockSensorDB;
        private PanelDockContainer pnldcSensorDB;
        private DockContainerItem dciSensorDB;
        private ContextMenuBar contextMenuBar1;
        private DockSite toolbarLeftDockSite;
        private DockSite toolbarRightDockSite;
        private DockSite toolbarTopDockSite;
        private DockSite toolbarBottomDockSite;
        private Bar statusBar;
        private ButtonItem statusConnection;
        private ButtonItem statusLocked;
        private LabelItem statusLabel;
        private OpenFileDialog openFileDialog1;
        private ButtonItem bixSystemContext;
        private ButtonItem bixLoad;
        private ButtonItem bixSave;
        private ProgressBarItem statusProgress;
        private ButtonItem bixSensorDBContext;
        private ButtonItem bixSensorDBSet;
        private ButtonItem bixSystemInfo;
        private ButtonItem bixRename;
        private ItemContainer itemContainer1;
        private ButtonItem biqSave;
        private ButtonItem biqSaveDevice;
        private ButtonItem biqSaveDiagram;
        private ButtonItem biqSaveScopeData;
        private ButtonItem bixIpAddress;
        private ButtonItem bixSensorDBEdit;
        private ButtonItem bixModuleErrorStatus;
        private ButtonItem bixShowCertificate;
        private ButtonItem bixFactorySettings;
        private ButtonItem biHelpMenu;
        private ButtonItem bixSensorDBWriteTeds;
        private SaveFileDialog saveFileDialog2;
        private ButtonItem bixModuleBlinkLeds;
        private LabelItem statusLabel2;
        private LabelItem statusLabel3;
        public DotNetBarManager dotNetBarManager1;
        private ButtonItem bixExtendedSampleRate;
        private ButtonItem bixSetSystemTime;
        private ButtonItem bixRedirectPhysicalInputs;
        internal ButtonItem biqSaveCanDatabase;
        private ButtonItem bixTimeSource;
        private ButtonItem bixShowSystemOverview;
        private SELDAVIKCheckedAdvTreeSystem systemTreeView1;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private DevComponents.DotNetBar.ElementStyle elementStyleNormal;
        private DevComponents.DotNetBar.ElementStyle elementStyleSelected;
        private SuperTooltip superTooltipSysTree;
        private LabelItem lixSystemModuleName;
        private LabelItem labelItem1;
        private ComboBoxItem cboixSystemModuleTypeSelection;
        private ButtonItem bixReloadModuleSettings;
        private DevComponents.AdvTree.ColumnHeader colName;
        private DevComponents.AdvTree.ColumnHeader colUuid;
        private DevComponents.AdvTree.ColumnHeader colSyncType;
        private SuperTabControl superTabControl1;
        private SuperTabControlPanel stcpHelp;
        private SuperTabItem stiHelp;
        private SuperTabControlPanel stcpScope;
        private SuperTabItem stiScope;
        private SuperTabControlPanel stcpModule;
        private SuperTabItem stiModule;
        private SuperTabControlPanel stcpRecent;
        private SuperTabItem stiRecent;
        private ButtonItem biExit;
        private StyleManager styleManager1;
        private ItemPanel itemPanel2;
        private ButtonItem biSaveDiagram;
        private ButtonItem biSaveScopeData;
        private LabelX labelX4;
        private PanelEx panelEx4;
        private ItemPanel itemPanel4;
        private LabelItem lblVersion;
        private LabelX labelX9;
        private PanelEx panelEx5;
        private ItemPanel itemPanel3;
        private ButtonItem biShowLogFile;
        private ButtonItem biHelpFile;
        private ButtonItem biContactUs;
        private LabelX labelX10;
        private ItemPanel itemPanel1;
        private LabelX labelX3;
        private PanelEx pnlRecentPlaces;
        private ItemPanel recentPlacesItemPanel;
        private LabelItem lbliRecentPlacesSeparator;
        private LabelX labelX2;
        private PanelEx pnlRecentFiles;
        private ItemPanel recentFilesItemPanel;
        private LabelItem lbliRecentFilesSeparator;
        private LabelX labelX1;
        private ButtonItem biPreferencesMenu;
        private ButtonItem biCommon;
        private ButtonItem biLanguage;
        private ButtonItem biSystem;
        private ButtonItem biEnglish;
        private ButtonItem biColorScheme;
        private ButtonItem biBlue;
        private ButtonItem biBlack;
        private ButtonItem biSilver;
        private ButtonItem biResetPrefs;
        private ButtonItem biResetDockingPrefs;
        private PictureBox pictureBox1;
        private ButtonItem biScan;
        private ButtonItem biReConnect;
        private ButtonItem biDisconnect;
        private ButtonItem biSaveDevice;
        internal ButtonItem biSaveCanDatabase;
        private ButtonItem biLoadDevice;
        private ButtonItem bixPinnedEntryContext;
        private ButtonItem bixRemovePinnedEntry;
        private ButtonItem bixRemoveAllPinnedEntries;
        private Command cmdBrowse;
        private ButtonItem biAboutQuantumX;
        private ButtonItem biDownloads;
        private LabelX labelX5;
        private ItemPanel itemPanel5;
        private ButtonItem biPreviewDiagram;
        private ButtonItem biPrintDiagram;
        private ButtonItem biShrinkRibbon;
        private ButtonItem biExpandRibbon;
        private ItemPanel itemPanel6;
        private ButtonItem biUpdateFirmware;
        private LabelX labelX6;
        private ButtonItem bixUpdateFirmware;
        private ButtonItem bixSensorDBMultiSelect;
        private ButtonItem bixNtpQuality;
        private ButtonItem bixSampleRateDomain;
        private ButtonItem bixPtpQuality;
        private DevComponents.DotNetBar.Controls.ListViewEx lstAddins;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.Label lblAddins;
        private ButtonItem biAboutSomatXR;
        private ItemPanel itemPanel7;
        private ButtonItem biRebootModules;
        private LabelX labelX7;
        private ButtonItem biSysLogSettings;
        private ComboBoxItem cboiSysLogLevel;
        private ButtonItem biSysLogActivationState;
        private ButtonItem biSysLogActivate;
        private ButtonItem biSysLogDeactivate;
        private TextBoxItem tbiSysLogServerIP;
        private ButtonItem bixGatewayFunctionalityEnabled;
        private ButtonItem bixFieldbusMode;
        private ButtonItem bixSampleRateSpeedMode;
        private ButtonItem bixSetOverloadDetectionMode;
        private DevComponents.AdvTree.ColumnHeader colSyncMode;
        private ButtonItem biModuleFirewireTest;

        #endregion

        #region *context

        #endregion

        #region *help file

        /// <summary>
        /// The {0} placeholder is filled by a format call, so formatting with "de" yields
        /// "QuantumX_Assistant_de.chm".
        /// </summary>
        private const string HELPFILE0 = "QuantumX_Assistant_{0}.chm";

        #endregion
        #endregion

        #region member variables

        /// <summary>
        /// Maps control or tab names to help topic IDs. Several names share one ID, for example
        /// biSaveScopeData and biqSaveDiagram both map to eHelpIDs.biSaveDiagram. SortedList.Add
        /// throws ArgumentException on a duplicate key, so each name can be registered only once.
        /// </summary>
        private readonly SortedList<string, eHelpIDs> m_HelpTopics = new SortedList<string, eHelpIDs>();
        private string m_HelpFile;

        private SELDAVIK.Modules.RecentHelper m_RecentHelper;

        private bool m_IsResetPrefsAndRestart;
        private bool m_IsResetDockingPrefsAndRestart;
        private bool m_IsShrinkExpandRibbonInCode;
        private bool m_IsShrinkExpandRibbonNotHelp;
        private bool m_IsClosing;
        private bool m_IsStatusBarResizing;
        /// <summary>
        /// Starts as true, so any code that checks it treats the form as still loading until
        /// something clears it.
        /// </summary>
        private bool m_IsLoading = true;
        /// <summary>
        /// A Windows Forms timer raises Tick on the UI thread, so its handler may touch controls
        /// directly. The constructor sets its interval to 30000 ms and enables it.
        /// </summary>
        private readonly System.Windows.Forms.Timer m_PowerStateTimer = new System.Windows.Forms.Timer();
        private readonly Dictionary<string, bool> m_OldControlStates = new Dictionary<string, bool>();
        private int m_DisableAllCounter;
        private bool m_IsSystemTreeView1_SelectionChangedRunning;
        private AccessRights m_AccessRights = new AccessRights();
        #region channels

        /// <summary>
        /// Each tab group below pairs a content container with the ribbon tab item that hosts it.
        /// </summary>
        private ChannelsContainer m_ChannelsContainer;
        private DevComponents.DotNetBar.RibbonTabItem m_TabChannels;
        #endregion

        #region signals

        private ChannelsContainer m_SignalsContainer;
        private DevComponents.DotNetBar.RibbonTabItem m_TabSignals;
        #endregion

        #region functions

        private FunctionsContainer m_FunctionsContainer;
        private DevComponents.DotNetBar.RibbonTabItem m_TabFunctions;
        #endregion

        #region outputs

        private OutputsContainer m_OutputsContainer;
        private DevComponents.DotNetBar.RibbonTabItem m_TabOutputs;
        #endregion

        #region digital io

        private DigitalIOsContainer m_DigitalIOsContainer;
        private DevComponents.DotNetBar.RibbonTabItem m_TabDigitalIOs;
        #endregion

        #region graph

        private GraphContainer m_GraphContainer;
        private DevComponents.DotNetBar.RibbonTabItem m_TabGraph;
        #endregion

        #region X-Spider
        /// <summary>
        /// Created in the constructor with this form as its argument and also stored in the static
        /// SignalData.XDevices, so SignalData code reaches the same instance.
        /// </summary>
        private XDevices m_XDevices;
        /// <summary>
        /// Created in the constructor after m_XDevices. Its loop sleep time comes from the
        /// ReadingRefresh setting, and its Error and GetSingleshotValues events are handled by this
        /// form.
        /// </summary>
        private CMeasuringThreadWorker m_MeasuringThread;
        private bool m_ShouldMeasuringThreadRun;
        private bool m_IsAccessRightChanging;
        private bool m_IsEditBlocked;
        #endregion

        #region import/export container
        private IAppAddInSensorDB m_SensorDBAddIn;
        internal RibbonTabItem m_SensorDBRibbonTab;
        private Control m_SensorDBContainer;
        private Control m_SensorDBOriginalTreeViewParent;

        private IAppAddInRigging m_RiggingAddIn;
        private eTabulators m_RiggingTabKey;

        private bool m_IsRecentFileListPopup;
        private bool m_IsRecentPlaceListPopup;
        private PinnedEntry m_RecentEntryPopup;
        /// <summary>
        /// Constructed in the signaled state, so the first WaitOne returns at once. Because it is
        /// an AutoResetEvent, that wait resets it, and each later wait blocks until Set is called
        /// again.
        /// </summary>
        private AutoResetEvent m_DisconnectFinishedEvent;

        #endregion
        /// <summary>
        /// the control to show if there is no add-in control available.
        /// </summary>
        private readonly Control m_NullAddInContainer = new Control();
        /// <summary>
        /// The add-in dictionaries share eTabulators as their key, so one tabulator value finds an
        /// add-in, its ribbon tab, its container and its recent-files tab item.
        /// AddIn_TraceSourceChanged walks the values of m_AddIns.
        /// </summary>
        private readonly Dictionary<eTabulators, IAppAddIn> m_AddIns = new Dictionary<eTabulators, IAppAddIn>();
        private readonly Dictionary<eTabulators, RibbonTabItem> m_AddInTabs = new Dictionary<eTabulators, RibbonTabItem>();
        private readonly Dictionary<eTabulators, Control> m_AddInContainers = new Dictionary<eTabulators, Control>();
        private readonly Dictionary<eTabulators, SuperTabItem> m_AddInRecentSuperTabItems = new Dictionary<eTabulators, SuperTabItem>();
        /// <summary>
        /// Unlike the other add-in dictionaries this one is not readonly, so the whole dictionary
        /// instance can be replaced, not just its entries.
        /// </summary>
        private Dictionary<eTabulators, string> m_AddInNames = new Dictionary<eTabulators, string>();

        #endregion

        #region constructors
        /// <summary>
        /// Construction order matters: style capture, then designer controls, then the business
        /// tier (which may abort construction by rethrowing), then UI tweaks, help topics, tree
        /// events, the measuring worker and finally the power-state timer.
        /// </summary>
        public frmMain()
        {
            m_DisconnectFinishedEvent = new AutoResetEvent(true);
            // Resets the saved selected tab setting on every construction, so the form always
            // starts with index 0.
            Settings.Default.frmMainSelectedTabIndex = 0;
            // The global style and tint are read before InitializeComponent and written back into
            // styleManager1 afterwards, so the values the designer code gives styleManager1 do not
            // replace the look that was in effect before the form was built.
            eStyle style = DevComponents.DotNetBar.StyleManager.Style;
            Color colorTint = DevComponents.DotNetBar.StyleManager.ColorTint;

            InitializeComponent();

            styleManager1.ManagerStyle = style;
            styleManager1.ManagerColorTint = colorTint;

            // Every value passed here comes from user settings: module warning box, hex display of
            // CAN identifiers, scan reply wait time and SignalData display options.
            try
            {
                m_XDevices = new XDevices(this);
                m_XDevices.IsShowModuleWarningBox = Settings.Default.ShowModuleWarningBox;
                m_XDevices.DisplayCanIdentifiersInHex = Settings.Default.DisplayCanIdentifiersInHex;
                m_XDevices.Device.SetScanReplyWaitTime(Settings.Default.ScanReplyWaitTime);
                SignalData.XDevices = m_XDevices;
                SignalData.ShowEmptyNamesAsUnnamed = Settings.Default.ShowEmptyNamesAsUnnamed;
                SignalData.IgnoreTedsCalTableWarning = Settings.Default.IgnoreTedsCalTableWarning;
            }
            catch (Exception eXcp)
            {
                // The full exception text, inner exceptions included, goes to the log, while the
                // message box shows only one message.
                string sMsg = CUtil.BuildExceptionString(eXcp);
                CUtil.WriteLog(CUtil.eTraceType.Error, 0, String.Format("Unable to use the business tier - {0}", sMsg));
                // When a wrapper exception carries an inner exception, the inner message is shown,
                // since it usually names the actual cause. For example, if an exception wraps a
                // file load error, the user sees the load error's text.
                if (eXcp.InnerException == null)
                {
                    sMsg = eXcp.Message;
                }
                else
                {
                    sMsg = eXcp.InnerException.Message;
                }
                CUtil.ShowMsgBox("Unable to use the business tier." + Environment.NewLine + sMsg, "Startup", eMsgBoxButtons.Okay, MessageBoxIcon.Error);

                // A plain throw keeps the original stack trace. Because the exception leaves the
                // constructor, no frmMain instance is produced when the business tier cannot be
                // used.
                throw;
            }

            CUtil.DNBHackCopyShortcutItems(superTabControl1.Tabs, biFileMenu.SubItems, superTabControl1);

            // Exactly one of the two ribbon buttons is visible: an expanded ribbon offers Shrink,
            // and a collapsed one offers Expand.
            this.biShrinkRibbon.Visible = this.menuBar.Expanded;
            this.biExpandRibbon.Visible = !this.biShrinkRibbon.Visible;
            ((BaseItem)this.biSaveCanDatabase).Visible = false;
            ((BaseItem)this.biqSaveCanDatabase).Visible = false;
            ((BaseItem)this.bixUpdateFirmware).Visible = false;
            ((BaseItem)this.cboiSysLogLevel).Visible = false;

            this.SetTitleText();

            this.SetVersionInformation();

            // The lock indicator, the extra status labels and the progress bar start hidden.
            statusLocked.Visible = false;
            statusLabel2.Visible = false;
            statusLabel3.Visible = false;
            statusProgress.Visible = false;

            // Images are keyed by the eReadingState name, so code can look up a row LED with
            // state.ToString(). CalSigOK and CalSigOVR both use the yellow LED image, so those two
            // states look the same.
            this.imglRowStatus.Images.Add(eReadingState.Empty.ToString(), Resources.LED_Empty_18x18);
            this.imglRowStatus.Images.Add(eReadingState.OK.ToString(), Resources.LED_OK_18x18);
            this.imglRowStatus.Images.Add(eReadingState.OVR.ToString(), Resources.LED_Overflow_18x18);
            this.imglRowStatus.Images.Add(eReadingState.NOK.ToString(), Resources.LED_NOK_18x18);
            this.imglRowStatus.Images.Add(eReadingState.Test.ToString(), Resources.LED_Test_18x18);
            this.imglRowStatus.Images.Add(eReadingState.CalSigOK.ToString(), Resources.LED_yellow_18x18);
            this.imglRowStatus.Images.Add(eReadingState.CalSigOVR.ToString(), Resources.LED_yellow_18x18);

            // Sets the working directory to the executable's folder, so relative file paths
            // resolve next to the application even when it was started from another directory.
            if (!Environment.CurrentDirectory.Equals(Application.StartupPath))
            {
                Environment.CurrentDirectory = Application.StartupPath;
            }

            // Ribbon and menu button names. biScan and biScanMenu share one topic, and the
            // scope-data save buttons reuse the diagram topic.
            this.m_HelpTopics.Add("biDisconnect", eHelpIDs.biDisconnect);
            this.m_HelpTopics.Add("biFileMenu", eHelpIDs.biFileMenu);
            this.m_HelpTopics.Add("biPreferencesMenu", eHelpIDs.biPreferencesMenu);
            this.m_HelpTopics.Add("biSaveDiagram", eHelpIDs.biSaveDiagram);
            this.m_HelpTopics.Add("biSaveScopeData", eHelpIDs.biSaveDiagram);
            this.m_HelpTopics.Add("biScan", eHelpIDs.biScanMenu);
            this.m_HelpTopics.Add("biScanMenu", eHelpIDs.biScanMenu);
            this.m_HelpTopics.Add("biqSaveDiagram", eHelpIDs.biSaveDiagram);
            this.m_HelpTopics.Add("biqSaveScopeData", eHelpIDs.biSaveDiagram);
            this.m_HelpTopics.Add("bixUpdateFirmware", eHelpIDs.FirmwareUpdate);
            this.m_HelpTopics.Add("bixIpAddress", eHelpIDs.bixIpAddress);
            this.m_HelpTopics.Add("bixTimeSource", eHelpIDs.TimeSource);

            // Tab names. Each tab maps to the help topic of its feature area, such as tabChannels
            // mapping to the measuring chain configuration topic MessketteKonfig.
            this.m_HelpTopics.Add("tabChannels", eHelpIDs.MessketteKonfig);
            this.m_HelpTopics.Add("tabFunctions", eHelpIDs.Functions);
            this.m_HelpTopics.Add("tabOutputs", eHelpIDs.DatOutput);
            this.m_HelpTopics.Add("tabDigitalIOs", eHelpIDs.DigitalInputs);
            this.m_HelpTopics.Add("tabScope", eHelpIDs.tabScope);

            // Channel and sensor commands. All TEDS-related buttons and the TID option map to the
            // general MessketteKonfig topic, and the three zeroing buttons share biZero.
            this.m_HelpTopics.Add("biCanBus", eHelpIDs.biCanBus);
            this.m_HelpTopics.Add("biCanBusSettings", eHelpIDs.biCanBus);
            this.m_HelpTopics.Add("biClearZeroing", eHelpIDs.biZero);
            this.m_HelpTopics.Add("biConnectorBlinkLed", eHelpIDs.biConnectorBlinkLed);
            this.m_HelpTopics.Add("biConnectorInfo", eHelpIDs.biConnectorInfo);
            this.m_HelpTopics.Add("biEditZeroing", eHelpIDs.biZero);
            this.m_HelpTopics.Add("biEditSensor", eHelpIDs.biEditSensor);
            this.m_HelpTopics.Add("biEditSensorAdaptation", eHelpIDs.biEditSensorAdaptation);
            this.m_HelpTopics.Add("biSetSensor", eHelpIDs.biSetSensor);
            this.m_HelpTopics.Add("biTEDS", eHelpIDs.MessketteKonfig);
            this.m_HelpTopics.Add("biTedsAvailable", eHelpIDs.MessketteKonfig);
            this.m_HelpTopics.Add("biTedsIgnore", eHelpIDs.MessketteKonfig);
            this.m_HelpTopics.Add("biTedsRequired", eHelpIDs.MessketteKonfig);
            this.m_HelpTopics.Add("biTidOnly", eHelpIDs.MessketteKonfig);
            this.m_HelpTopics.Add("biZeroing", eHelpIDs.biZero);
            this.m_HelpTopics.Add("bixEditDriftCompensationParameters", eHelpIDs.SetAutoCal);
            this.m_HelpTopics.Add("biEditSignal", eHelpIDs.biEditSignal);

            // Output type names, each with its own output topic.
            this.m_HelpTopics.Add("AOutputs", eHelpIDs.AnalogDatOut);
            this.m_HelpTopics.Add("CANOutputs", eHelpIDs.CANOut);
            this.m_HelpTopics.Add("EtherCATOutputs", eHelpIDs.EtherCatOut);

            // Scope and graph controls. Every trigger-related button, check box and text box maps
            // to biGraphTrigger, and the zoom controls share biZoom.
            this.m_HelpTopics.Add("biCopyToClipboard", eHelpIDs.biCopyToClipboard);
            this.m_HelpTopics.Add("biGraphEditGraph", eHelpIDs.biGraphEditGraph);
            this.m_HelpTopics.Add("biGraphMeasurementStart", eHelpIDs.biGraphMeasurementStartStop);
            this.m_HelpTopics.Add("biGraphMeasurementStop", eHelpIDs.biGraphMeasurementStartStop);
            this.m_HelpTopics.Add("biGraphTriggerFalling", eHelpIDs.biGraphTrigger);
            this.m_HelpTopics.Add("biGraphTriggerNone", eHelpIDs.biGraphTrigger);
            this.m_HelpTopics.Add("biGraphTriggerRising", eHelpIDs.biGraphTrigger);
            this.m_HelpTopics.Add("biGraphTriggerType", eHelpIDs.biGraphTrigger);
            this.m_HelpTopics.Add("biOptions", eHelpIDs.biGraphOptions);
            this.m_HelpTopics.Add("biUndoZoom", eHelpIDs.biZoom);
            this.m_HelpTopics.Add("cbiHorizontalZoom", eHelpIDs.biZoom);
            this.m_HelpTopics.Add("cbiSingleShot", eHelpIDs.biGraphTrigger);
            this.m_HelpTopics.Add("cbiSynchronous", eHelpIDs.biGraphTrigger);
            this.m_HelpTopics.Add("tbiTriggerLevel", eHelpIDs.biGraphTrigger);
            this.m_HelpTopics.Add("tbiTriggerPretrigger", eHelpIDs.biGraphTrigger);

            // Mouse clicks and selection changes on the system tree are both handled by this form.
            systemTreeView1.MouseClick += this.systemTreeView1_MouseClick;
            this.systemTreeView1.SelectionChanged += this.systemTreeView1_SelectionChanged;

            // Size.Empty removes any minimum size, so system tree tooltips shrink to fit their
            // content. SELDAVIKAdvTreeNode keeps the tooltip component in a static member, so all
            // tree nodes share this one instance.
            this.superTooltipSysTree.MinimumTooltipSize = Size.Empty;
            SELDAVIKAdvTreeNode.SuperTooltip = this.superTooltipSysTree;

            // Passing the form lets the worker refer back to it.
            this.m_MeasuringThread = new CMeasuringThreadWorker(this);
            m_MeasuringThread.LoopSleepTime = Settings.Default.ReadingRefresh;
            this.m_MeasuringThread.Error += m_MeasuringThread_Error;
            this.m_MeasuringThread.GetSingleshotValues += m_MeasuringThread_GetSingleshotValues;

            // 30000 ms means the power-state handler runs every 30 seconds. Setting Enabled to
            // true starts the timer at the end of construction.
            this.m_PowerStateTimer.Interval = 30000;
            this.m_PowerStateTimer.Tick += this.m_PowerStateTimer_Tick;
            this.m_PowerStateTimer.Enabled = true;
            SetStatusText(null);
        }
        #endregion constructors

        #region properties
        /// <summary>
        /// Reads and writes the ribbon control's title text directly, with no copy kept in the
        /// form.
        /// </summary>
        internal string TitleText
        {
            get
            {
                return this.menuBar.TitleText;
            }
            set
            {
                this.menuBar.TitleText = value;
            }
        }

        /// <summary>
        /// The value is always read live from m_ChannelsContainer, so reading it while that field
        /// is null throws NullReferenceException. The private setter has no body, so assigning to
        /// the property stores nothing.
        /// </summary>
        public string OversteerText
        {
            get
            {
                return this.m_ChannelsContainer.OversteerText;
            }
            private set { }
        }
        /// <summary>
        /// Like OversteerText, this passes through to m_ChannelsContainer, and assignments are
        /// dropped.
        /// </summary>
        public string ErrorText
        {
            get
            {
                return this.m_ChannelsContainer.ErrorText;
            }
            private set { }
        }
        /// <summary>
        /// Like OversteerText, this passes through to m_ChannelsContainer, and assignments are
        /// dropped.
        /// </summary>
        public string NoSensorText
        {
            get
            {
                return this.m_ChannelsContainer.NoSensorText;
            }
            private set { }
        }
        /// <summary>
        /// Like OversteerText, this passes through to m_ChannelsContainer, and assignments are
        /// dropped.
        /// </summary>
        public string NoSignalText
        {
            get
            {
                return this.m_ChannelsContainer.NoSignalText;
            }
            private set { }
        }
        /// <summary>
        /// Returns the channels container's overflow value. Like the text properties, it needs
        /// m_ChannelsContainer to be set before it is read.
        /// </summary>
        public double OverflowValue
        {
            get
            {
                return this.m_ChannelsContainer.OverflowValue;
            }
            private set { }
        }

        /// <summary>
        /// Reports m_IsClosing. The empty private setter means the flag can change only through the
        /// field.
        /// </summary>
        public bool IsClosing
        {
            get
            {
                return this.m_IsClosing;
            }
            private set { }
        }

        /// <summary>
        /// Exposes the channels container instance itself, so callers share it with this form.
        /// </summary>
        public ChannelsContainer ChannelsContainer
        {
            get
            {
                return this.m_ChannelsContainer;
            }
            private set { }
        }
        
        #endregion properties
        #region internal methods
        #endregion

        #region private methods
        /// <summary>
        /// Keeps every add-in on the same trace source as CUtil. The SensorDB add-in is handled on
        /// its own because it is not stored in m_AddIns and may be null. Each add-in's value is
        /// assigned only when it differs from CUtil.TraceSource, so add-ins that already match are
        /// not set again.
        /// </summary>
        private void AddIn_TraceSourceChanged(object sender, EventArgs e)
        {
            if (this.m_SensorDBAddIn != null
                && m_SensorDBAddIn.TraceSource != CUtil.TraceSource)
            {
                m_SensorDBAddIn.TraceSource = CUtil.TraceSource;
            }
            // Entries of m_AddIns are used without a null check, so every value stored there must
            // be a non-null add-in. Setting a property on an add-in does not change the
            // dictionary, so enumerating it here does not fail.
            foreach (IAppAddIn addIn in m_AddIns.Values)
            {
                if (addIn.TraceSource != CUtil.TraceSource) 
                {
                    addIn.TraceSource = CUtil.TraceSource;
                }
            }
        }
        #endregion private methods
    }
}
