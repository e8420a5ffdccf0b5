/*
 * Builds and runs a ribbon form for browsing and editing sensor databases in a tree view. The
 * constructor upgrades user settings, fills the tree icon list, and creates the fixed root nodes
 * for CAN, SELDAVIK, user databases and search results. It then restores the saved sort choice and
 * loads the SELDAVIK, CAN and user databases, in that order, before creating the TEDS converter.
 * Help requests from F1, the help button and tooltip links all go through one handler, which maps
 * a link name to a topic ID in a culture-specific chm file. The recent-files backstage opens a CAN
 * or user database from a pinned entry, or lets the user browse from a pinned folder.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using SELDAVIK;
using SELDAVIK.AddinLibrary;
using SELDAVIK.AddinLibrary.SDB;
using SELDAVIK.DeviceComponents;
using SELDAVIK.Modules;
using SELDAVIK.QuantumX_Assistant.GUI;
using SELDAVIK.SensorDatabase.Properties;
using QualeVex;
using Application = System.Windows.Forms.Application;

namespace SELDAVIK.SensorDatabase
{
  /// <summary>
  /// The sensor database Addin
  /// </summary>
  public partial class frmSensorDatabase : Office2007RibbonForm, IAppAddInSensorDB
  {
    #region Ribbonbar-Stuff

    /// <summary>
    /// Created in the constructor from the recent files and recent places item panels, and asked
    /// for the right-clicked entry when the pinned-entry context menu opens.
    /// </summary>
    private RecentHelper m_RecentHelper;
    /// <summary>
    /// Set together with the next flag by GetRightClickedItem; they tell which recent list the
    /// context menu came from, which decides whether "remove all" is enabled.
    /// </summary>
    private bool m_IsRecentFileListPopup;
    private bool m_IsRecentPlaceListPopup;
    /// <summary>
    /// Entry under the right-click when the context menu opened, or null when there is none; a null
    /// value disables the single-entry remove button.
    /// </summary>
    private PinnedEntry m_RecentEntryPopup;

    private bool m_IsShrinkExpandRibbonInCode;
    /// <summary>
    /// Checked and cleared in the HelpRequested handler, so while it is true exactly one help
    /// request is swallowed instead of opening the help file.
    /// </summary>
    private bool m_IsShrinkExpandRibbonNotHelp;
    private bool m_IsStatusBarResizing;
    #endregion

    #region Member
    private string m_UserSensorDataBaseConnectionString = string.Empty;

    private string m_SELDAVIKSensorDataBaseConnectionString = string.Empty;

    /// <summary>
    ///   Das Loader Objekt mit dem TEDS-Datenbank-XML gelesen wird.
    /// </summary>
    private readonly TedsConverter m_TedsConverter;

    /// <summary>
    /// The root node in the datatreeview.<br>
    /// The root Node  does bring some clarity to the user so he know what database he is looking at. <br>
    /// &laquo;Sensordatabases&raquo; means &laquo;All sensor databases&raquo;.
    /// </summary>
    private readonly TreeNode m_TreeviewRoot;

    /// <summary>
    /// The CAN database root node in the TreeView
    /// </summary>
    private readonly TreeNode m_CANSensorDatabaseRootNode;

    /// <summary>
    /// The SELDAVIK database root node in the TreeView.
    /// </summary>
    private readonly TreeNode m_SELDAVIKSensorDatabaseRootNode;

    /// <summary>
    /// The User database root node in the TreeView.
    /// </summary>
    private readonly TreeNode m_UserSensorDatabaseRootNode;

    /// <summary>
    /// The search results root node in the TreeView.
    /// </summary>
    private readonly TreeNode m_SearchResults;

    /// <summary>
    ///   Is the copy-operation current?
    /// </summary>
    private TreeNode m_CopyNode;

    /// <summary>
    /// Is the cut-operation current?
    /// </summary>
    private TreeNode m_CutNode;

    private bool m_StopSearchingDatabase;

    private Font m_CutNodeFont;

    /// <summary>
    /// Node Name values, not display text; the display text comes from localized resources, so code
    /// can find the fixed nodes by these names in any UI language.
    /// </summary>
    internal const string c_RootNodeName = "RootNode";
    internal const string c_CANSensorDatabasesRootNodeName = "CANSensorDatabasesRootNode";
    internal const string c_CANSensorDatabaseRootNodeName = "CANSensorDatabaseRootNode";
    internal const string c_SELDAVIKSensorDatabaseRootNodeName = "SELDAVIKSensorDatabaseRootNode";
    internal const string c_UserSensorDatabasesRootNodeName = "UserSensorDatabasesRootNode";
    internal const string c_UserSensorDatabaseRootNodeName = "UserSensorDatabaseRootNode";
    /// <summary>
    /// Also used as the image list key for the search results icon, so the node name and its image
    /// key are the same string.
    /// </summary>
    internal const string c_SearchResultsName = "SearchResults";
    internal const string c_CANMessagesName = "CANMessages";
    internal const string c_CANSignalsName = "CANSignals";

    /// <summary>
    /// The {0} placeholder takes the two-letter UI language code, e.g. a German UI gives
    /// "SensDBQX_de.chm"; the path is relative, so it resolves against the current directory.
    /// </summary>
    const string HELPFILE0 = "SensDBQX_{0}.chm";
    /// <summary>
    /// Assigned only in the constructor; if construction throws before that, it stays null and the
    /// help handler's File.Exists check returns false, so help does nothing.
    /// </summary>
    readonly string m_HelpFile;


    ///<summary>The images to show while performing Drag &amp; Drop.</summary>
    private readonly ImageList m_ImageListDrag = new ImageList();
    #endregion

    #region Controls
    private RibbonControl menuBar;
    private RibbonPanel ribbonPanel1;
    private ApplicationButton biFileMenu;
    private Bar statusBar1;
    private PropertyGrid pgSensorSettings;
    private OpenFileDialog openFileDialog1;
    public RibbonTabItem rtEditDatabase;
    public SplitContainer splitContainer1;
    public TreeView tvSensors;
    private RibbonBar rbDatabaseEdit;
    private ButtonItem btnSaveDatabase;
    private ButtonItem btnNewDatabase;
    private RibbonBar rbSearch;
    private ButtonItem btnSearch;
    private SaveFileDialog saveFileDialog1;
    private RibbonBar rbSensorEdit;
    private ButtonItem btnAddSensor;
    private ButtonItem btnAddBridgeSensor;
    private ButtonItem btnAddVoltageSensor;
    private ButtonItem btnAddCurrentSensor;
    private ButtonItem btnAddLVDTSensor;
    private ButtonItem btnDeleteSensor;
    private RibbonBar rbGroupEdit;
    private ButtonItem btnAddGroup;
    private ButtonItem btnDeleteGroup;
    private RibbonBar rbClipboard;
    private ButtonItem btnPaste;
    private ButtonItem btnCopy;
    private ButtonItem btnCut;
    public LabelItem labelStatus;
    private ButtonItem btnAbout;
    private RibbonBar rbAbout;
    private ButtonItem biAbout;
    private ItemContainer itemContainer2;
    private TextBoxItem tbSearchText;
    private LabelItem labelItem1;
    private ButtonItem btnStopSearching;
    private CheckBox cbShowAllProperies;
    private ButtonItem btnAddFrequnecySensor;
    private ButtonItem btnAddCounter;
    private ButtonItem btnAddPWM;
    private ButtonItem btnAddThermoCouple;
    private ButtonItem btnAddThermoPT;
    private ButtonItem btnAddStrain;
    private ContextMenuBar cmbContextMenuTreeview;
    private ButtonItem btnTVContextMenu;
    private ButtonItem cmbtnAddGroup;
    private ButtonItem cmbtnDeleteGroup;
    private ButtonItem cmbtnDeleteSensor;
    private ButtonItem cmbtnCut;
    private ButtonItem cmbtnCopy;
    private ButtonItem cmbtnPaste;
    private RibbonBar rbCanDatabase;
    private ButtonItem btnAddCanDatabase;
    private ButtonItem btnRemoveCanDatabase;
    private ButtonItem btnAddCan;
    private ButtonItem btnAddStraingage;
    private ButtonItem btnAddResistor;
    private ImageList imglTVSensors;
    private SuperTooltip superTooltipWithLink;
    private ButtonItem btnAddIndBridgeSensor;
    private ButtonItem btnAddLVDT;
    private ButtonItem cmbtnAddSensor;
    private ButtonItem bixAddBridge;
    private ButtonItem bixAddIndBridge;
    private ButtonItem bixAddVoltage;
    private ButtonItem bixAddCurrent;
    private ButtonItem bixAddThermoCouple;
    private ButtonItem bixAddThermoPt;
    private ButtonItem bixAddFrequency;
    private ButtonItem bixAddPWM;
    private ButtonItem bixAddSSI;
    private ButtonItem bixAddCounter;
    private ButtonItem bixAddPoti;
    private ButtonItem bixAddCan;
    private ButtonItem bixAddStrainGage;
    private ButtonItem bixAddResistor;
    private ButtonItem bixAddLVDT;
    private ButtonItem btnHelpTop;
    private RibbonBar rbHelp;
    private ButtonItem btnHelp;
    private ButtonItem btnAddICP;
    private ButtonItem bixAddICP;
    private ButtonItem btnAddInductiveCounterSensor;
    private ButtonItem btnAddInductiveFrequency;
    private ButtonItem bixAddIndCounter;
    private ButtonItem bixAddIndFrequency;
    private ButtonItem btnOpenDatabase;
    private ButtonItem btnRemoveDatabase;
    private ButtonItem btnSortDatabase;
    private ButtonItem btnSortByPositionInDatabase;
    private ButtonItem btnSortBySNR;
    private ButtonItem btnSortByDescription;
    private SuperTabControl superTabControl1;
    private SuperTabControlPanel superTabControlPanel4;
    private SuperTabItem stiHelp;
    private SuperTabControlPanel superTabControlPanel3;
    private SuperTabItem stiCanDB;
    private SuperTabControlPanel superTabControlPanel2;
    private SuperTabItem stiUserDB;
    private SuperTabControlPanel superTabControlPanel1;
    private SuperTabItem stiRecent;
    private ButtonItem bOptions;
    private ButtonItem bLanguage;
    private ButtonItem bLanguageEnglish;
    private ButtonItem bLanguageGerman;
    private ButtonItem bColorScheme;
    private ButtonItem bBlueScheme;
    private ButtonItem bBlackScheme;
    private ButtonItem bSilverScheme;
    private ButtonItem smbExit;
    private StyleManager styleManager1;
    private DotNetBarManager dotNetBarManager1;
    private DockSite dockSite4;
    private DockSite dockSite1;
    private DockSite dockSite2;
    private DockSite dockSite3;
    private DockSite dockSite5;
    private DockSite dockSite6;
    private DockSite dockSite7;
    private DockSite dockSite8;
    private PanelEx panelEx1;
    private ItemPanel recentFilesItemPanel;
    private LabelItem lbliRecentFilesSeparator;
    private LabelX labelX1;
    private PanelEx panelEx2;
    private ItemPanel recentPlacesItemPanel;
    private LabelItem lbliRecentPlacesSeparator;
    private LabelX labelX2;
    private PanelEx panelEx5;
    private ItemPanel itemPanel3;
    private ButtonItem biContactUs;
    private LabelX labelX10;
    private PanelEx panelEx4;
    private ItemPanel itemPanel4;
    private LabelItem lblVersion;
    private LabelX labelX9;
    private PictureBox pictureBox1;
    private Command cmdBrowse;
    private LabelX labelX3;
    private LabelX labelX4;
    private ItemPanel itemPanel1;
    private ButtonItem biOpenUserDB;
    private ButtonItem biSaveUserDB;
    private ButtonItem biRemoveUserDB;
    private ButtonItem biNewUserDB;
    private ItemPanel itemPanel2;
    private ButtonItem biOpenCanDB;
    private ButtonItem biRemoveCanDB;
    private ContextMenuBar cmbRecentContext;
    private ButtonItem bixPinnedEntryContext;
    private ButtonItem bixRemovePinnedEntry;
    private ButtonItem bixRemoveAllPinnedEntries;
    private Panel pnlTreeView;
    private Panel pnlTreeSearch;
    private DevComponents.DotNetBar.Controls.TextBoxX txtSearch;
    private ButtonItem biShrinkRibbon;
    private ButtonItem biExpandRibbon;
    private ButtonItem btnSortByGenericType;
    private ButtonItem btnAddIndCrankshaftFrequency;
    private ButtonItem btnAddIndCrankshaftCounter;
    private ButtonItem bixAddIndCrankshaftFrequency;
    private ButtonItem bixAddIndCrankshaftCounter;
    private ButtonItem btnAddCrankshaftFrequency;
    private ButtonItem btnAddCrankshaftCounter;
    private ButtonItem bixAddCrankshaftFrequency;
    private ButtonItem bixAddCrankshaftCounter;
    private ButtonItem biOpticalStrain;
    private ButtonItem biOpticalTemperature;
    private ButtonItem biOpticalAcceleration;
    private ButtonItem biOpticalGeneric;
    private ButtonItem biOpticalWavelength;
    private ButtonItem bixOpticalStrain;
    private ButtonItem bixOpticalTemperature;
    private ButtonItem bixOpticalAcceleration;
    private ButtonItem bixOpticalGeneric;
    private ButtonItem bixOpticalWavelength;
    #endregion

    #region Member Functions

    #region ctor, 

    /// <summary>
    /// Maps tooltip link names to help topic IDs. Several names share one topic: OpenUserDatabase
    /// uses NewUserDatabase, and DeleteGroup plus the three clipboard names use AddNewGroup.
    /// SortedList.Add throws on a duplicate key, so each name may be added only once.
    /// </summary>
    private readonly SortedList<string, eHelpIDs> m_HelpTopics = new SortedList<string, eHelpIDs>();

    /// <summary>
    /// ctor - initializing member variables
    /// </summary>
    public frmSensorDatabase()
    {
      // The whole setup sits in one try; on failure the error is traced and shown, but the form is
      // still built, with any later readonly fields (such as the TEDS converter) left null.
      try
      {
        // ApplicationSettingsBase.Upgrade pulls user values from a previous settings version;
        // clearing the flag afterwards stops the upgrade from repeating while the flag stays
        // false.
        if (Settings.Default.CallUpgrade)
        {
          Settings.Default.Upgrade();
          Settings.Default.CallUpgrade = false;
        }
        // Must run before anything below, since the recent panels, image list, tree view and sort
        // buttons are all created here.
        InitializeComponent();


        {
          CreateRecentHelper(recentFilesItemPanel, recentPlacesItemPanel);
          // Example: with UI culture fr-FR this tries "SensDBQX_fr.chm" and falls back to
          // "SensDBQX_en.chm" when that file does not exist. The fallback is not checked; the help
          // handler checks it before opening.
          m_HelpFile = string.Format(HELPFILE0, Thread.CurrentThread.CurrentUICulture.TwoLetterISOLanguageName);
          if (!File.Exists(m_HelpFile))
            m_HelpFile = string.Format(HELPFILE0, "en");

          m_HelpTopics.Add("Search", eHelpIDs.Search);
          m_HelpTopics.Add("AddCANDatabase", eHelpIDs.AddCANDatabase);
          m_HelpTopics.Add("NewUserDatabase", eHelpIDs.NewUserDatabase);
          m_HelpTopics.Add("OpenUserDatabase", eHelpIDs.NewUserDatabase);
          m_HelpTopics.Add("AddSensor", eHelpIDs.AddSensor);
          m_HelpTopics.Add("AddNewGroup", eHelpIDs.AddNewGroup);
          m_HelpTopics.Add("DeleteGroup", eHelpIDs.AddNewGroup);
          m_HelpTopics.Add("CopyClipboard", eHelpIDs.AddNewGroup);
          m_HelpTopics.Add("PasteClipboard", eHelpIDs.AddNewGroup);
          m_HelpTopics.Add("CutClipboard", eHelpIDs.AddNewGroup);
        }

        #region Initialize ImageList

        // Cleared so the icon keys come only from the list below. Depth and size are set before
        // any image is added, because changing ColorDepth or ImageSize on a WinForms ImageList
        // discards the images it already holds.
        imglTVSensors.Images.Clear();

        imglTVSensors.ColorDepth = ColorDepth.Depth32Bit;
        imglTVSensors.TransparentColor = Color.Transparent;
        imglTVSensors.ImageSize = new Size(16, 16);

        // Keys are upper-case sensor type names plus a few database and group keys; nodes find
        // their icon by key. Several keys share one bitmap, e.g. BRIDGE, FULLBRIDGE and STRAINGAGE
        // all use the full bridge image.
        imglTVSensors.Images.Add("VOLTAGE", Resources.Voltage16_new);
        imglTVSensors.Images.Add("CURRENT", Resources.Current_new);
        imglTVSensors.Images.Add("FREQUENCY", Resources.Frequency_new);
        imglTVSensors.Images.Add("BRIDGE", Resources.FullBridge);
        imglTVSensors.Images.Add("FULLBRIDGE", Resources.FullBridge);
        imglTVSensors.Images.Add("HALFBRIDGE", Resources.Halfbridge_gespiegelt);
        imglTVSensors.Images.Add("QUARTERBRIDGE", Resources.Quarterbridge_gespiegelt);
        imglTVSensors.Images.Add("SSI", Resources.SSI);
        imglTVSensors.Images.Add("COUNTER", Resources.Pulse_new);
        imglTVSensors.Images.Add("PWM", Resources.PWM_new);
        imglTVSensors.Images.Add("POTENTIOMETER", Resources.poti);
        imglTVSensors.Images.Add("THERMOCOUPLE", Resources.ThermoCouple_new);
        imglTVSensors.Images.Add("PT", Resources.ThermoTP_new);
        imglTVSensors.Images.Add("UserDatabase", Resources.Database_new_blue);
        imglTVSensors.Images.Add("SELDAVIKDatabase_old", Resources.Database_new_gray);
        imglTVSensors.Images.Add("Database", Resources.Database_new_blue);
        imglTVSensors.Images.Add(c_SearchResultsName, Resources.SearchResults_new_blue);
        imglTVSensors.Images.Add("GROUP", Resources.folder16);
        imglTVSensors.Images.Add("UNKNOWN", Resources.question2);
        imglTVSensors.Images.Add("CAN", Resources.can2);
        imglTVSensors.Images.Add("SELDAVIKDatabase", Resources.Database_new_blue);
        imglTVSensors.Images.Add("LVDT", Resources.LVDT16_new);
        imglTVSensors.Images.Add("STRAINGAGE", Resources.FullBridge);
        imglTVSensors.Images.Add("RESISTOR", Resources.Resistor);
        imglTVSensors.Images.Add("INDFULLBRIDGE", Resources.INDFullBridge);
        imglTVSensors.Images.Add("INDHALFBRIDGE", Resources.INDHalfbridge_gespiegelt);
        imglTVSensors.Images.Add("INDBRIDGE", Resources.INDFullBridge);
        imglTVSensors.Images.Add("IEPE", Resources.ICP);
        imglTVSensors.Images.Add("INDCOUNTER", Resources.InductiveCounter);
        imglTVSensors.Images.Add("INDFREQUENCY", Resources.InductiveFrequency);

        imglTVSensors.Images.Add("OPTICALSTRAIN", Resources.OpticalStrain16);
        imglTVSensors.Images.Add("OPTICALTEMPERATURE", Resources.OpticalTemperature16);
        imglTVSensors.Images.Add("OPTICALACCELERATION", Resources.OpticalAcceleration16);
        imglTVSensors.Images.Add("OPTICALGENERIC", Resources.OpticalGeneric16);
        imglTVSensors.Images.Add("OPTICALWAVELENGTH", Resources.OpticalWavelength16);

        #endregion

        // The search ribbon bar is hidden and the search box's two custom buttons are turned off
        // at start.
        rbSearch.Visible = false;
        txtSearch.ButtonCustom.Enabled = false;
        txtSearch.ButtonCustom2.Visible = false;

        // IndexOfKey looks the key up in the tree view's image list and yields -1 when the key is
        // absent, so every key used here must match one added above.
        m_TreeviewRoot = CreateTreeNode(Resources.DatabasesTreeviewRoot, c_RootNodeName,
          tvSensors.ImageList.Images.IndexOfKey("Database"));
        // The tree gets two top-level nodes: this databases root and, further down, the search
        // results node.
        tvSensors.Nodes.Add(m_TreeviewRoot);

        m_SELDAVIKSensorDatabaseRootNode = CreateTreeNode(Resources.SELDAVIKSensorDatabaseRootNodeText,
          c_SELDAVIKSensorDatabaseRootNodeName,
          tvSensors.ImageList.Images.IndexOfKey("SELDAVIKDatabase"));
        m_UserSensorDatabaseRootNode = CreateTreeNode(Resources.UserSensorDatabaseRootNodeText,
          c_UserSensorDatabasesRootNodeName,
          tvSensors.ImageList.Images.IndexOfKey("UserDatabase"));
        // The CAN root reuses the SELDAVIK database icon; only its name marks it as the CAN
        // branch.
        m_CANSensorDatabaseRootNode = CreateTreeNode(Resources.CANSensorDatabaseRootNodeText,
          c_CANSensorDatabasesRootNodeName,
          tvSensors.ImageList.Images.IndexOfKey("SELDAVIKDatabase"));

        m_SearchResults = CreateTreeNode(Resources.DatabasesTreeviewSearchResults, c_SearchResultsName,
          tvSensors.ImageList.Images.IndexOfKey(c_SearchResultsName));
        tvSensors.Nodes.Add(m_SearchResults);

        // Child order under the root is CAN, then SELDAVIK, then user databases.
        m_TreeviewRoot.Nodes.Add(m_CANSensorDatabaseRootNode);
        m_TreeviewRoot.Nodes.Add(m_SELDAVIKSensorDatabaseRootNode);
        m_TreeviewRoot.Nodes.Add(m_UserSensorDatabaseRootNode);

        // Restores the sort menu check mark from settings. Example: "SNR" checks the serial number
        // sort; an empty or unknown value checks sort by position, the same as "PositionIndex".
        switch (Settings.Default.SortUserSensorDatabaseBy)
        {
          case "PositionIndex":
            btnSortByPositionInDatabase.Checked = true;
            break;
          case "SNR":
            btnSortBySNR.Checked = true;
            break;
          case "Description":
            btnSortByDescription.Checked = true;
            break;
          case "GenericType":
            btnSortByGenericType.Checked = true;
            break;
          default:
            btnSortByPositionInDatabase.Checked = true;
            break;
        }

        // Runs only after the root nodes and the sort check mark are in place. The order is
        // SELDAVIK, then CAN, then user databases.
        LoadSeldavikSensorDatabase();

        ReloadAllCanDatabases();

        ReloadAllUserSensorDatabases(true);

        // Created last, so an exception in any loader above leaves it null.
        m_TedsConverter = new TedsConverter();
      }
      catch (Exception ex)
      {
        // Construction is not aborted; the message is written to the trace listeners and shown in
        // an error box.
        Trace.TraceError(ex.Message);
        // ReSharper disable once LocalizableElement
        MessageBoxEx.Show(ex.Message, "SELDAVIKSensorDatabase Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }

      // Sits outside the try, so it is set whether or not initialization succeeded.
      frmAlert.IsShowLogFileHint = false;
    }
    #endregion

    #region Open and Show Help
    /// <summary>
    /// The current directory is reset to the startup folder first because the help file name is a
    /// relative path. If the file is missing, nothing happens. A link name not found in
    /// m_HelpTopics, including an empty one, opens the main help page. Example: "AddSensor" opens
    /// the AddSensor topic, passed as its integer value in string form.
    /// </summary>
    private void superTooltipWithLink_MarkupLinkClick(object sender, MarkupLinkClickEventArgs e)
    {
      if (!Environment.CurrentDirectory.Equals(Application.StartupPath))
        Environment.CurrentDirectory = Application.StartupPath;

      if (!File.Exists(m_HelpFile))
        return;

      int topicId = (int)eHelpIDs.MainHelpPage;
      if (m_HelpTopics.ContainsKey(e.Name))
        topicId = (int)m_HelpTopics[e.Name];
      Help.ShowHelp(this, m_HelpFile, HelpNavigator.TopicId, topicId.ToString());
    }

    /// <summary>
    /// F1 handler. When a tooltip is visible, its footer text is split on double quotes and the
    /// second and fourth pieces are taken as link name and page. Example: a footer of a "X" b "Y" c
    /// splits into five pieces, giving name X and page Y. Fewer than four pieces, or no tooltip,
    /// leaves both empty, which opens the main page.
    /// </summary>
    private void frmSensorDatabase_HelpRequested(object sender, HelpEventArgs hlpevent)
    {
      //prevent from opening Help, when User triggered context menu!
      if (m_IsShrinkExpandRibbonNotHelp)
      {
        m_IsShrinkExpandRibbonNotHelp = false;
        return;
      }

      var name = string.Empty;
      var page = string.Empty;
      if (superTooltipWithLink.IsTooltipVisible && null != superTooltipWithLink.SuperTooltipControl)
      {
        var s = superTooltipWithLink.SuperTooltipControl.FooterText.Split('"');
        if (s.Length > 3)
        {
          name = s[1];
          page = s[3];
        }
      }
      superTooltipWithLink_MarkupLinkClick(sender, new MarkupLinkClickEventArgs(name, page));
    }

    /// <summary>
    /// Passes an empty link name, which always maps to the main help page.
    /// </summary>
    private void btnHelp_Click(object sender, EventArgs e)
    {
      superTooltipWithLink_MarkupLinkClick(sender, new MarkupLinkClickEventArgs(string.Empty, string.Empty));
    }
    #endregion

    /// <summary>
    /// Starts the command parameter through the shell, for example a link or file path. A sender
    /// that is not a command source, or a null parameter, does nothing, and any exception from
    /// Process.Start is ignored.
    /// </summary>
    private void cmdBrowse_Executed(object sender, EventArgs e)
    {
      ICommandSource ics = sender as ICommandSource;
      if (null == ics)
        return;
      if (null == ics.CommandParameter)
        return;

      try
      {
        Process.Start(ics.CommandParameter as string);
      }
      catch { }
    }

    #region Recent documents

    /// <summary>
    /// Closes the backstage popup first, then opens the entry while the tree is frozen and a wait
    /// cursor shows. An entry tagged "DBC" opens as a CAN database and anything else as a user
    /// database.
    /// </summary>
    private void recentFile_Click(PinnedEntry entry)
    {
      ((superTabControlPanel1.Parent as SuperTabControl).TabStrip.ApplicationButton as ApplicationButton).ClosePopup();
      string errorMessage = null;
      try
      {
        SetWaitCursor();
        tvSensors.BeginUpdate();
        if ("DBC".Equals(entry.Tag))
        {
          OpenCanDatabase((string)entry, out errorMessage);
        }
        else
        {
          OpenUserDatabase((string)entry, true);
        }
      }
      finally
      {
        // Runs in finally, so the tree redraws and the cursor is restored even if opening throws.
        // There is no catch, so the exception still reaches the caller.
        tvSensors.EndUpdate();
        SetDefaultCursor();
      }
      // Only the CAN path can set an error message; it is shown after the cursor has been
      // restored.
      if (!string.IsNullOrEmpty(errorMessage))
        MessageBoxEx.Show(errorMessage, "Open DBC", MessageBoxButtons.OK, MessageBoxIcon.Warning);
    }

    /// <summary>
    /// A recent place is a folder: the open dialog starts there and the chosen file opens as a user
    /// database. Cancel returns without opening, and errors are traced and shown.
    /// </summary>
    private void recentPlace_Click(PinnedEntry entry)
    {
      ((superTabControlPanel1.Parent as SuperTabControl).TabStrip.ApplicationButton as ApplicationButton).ClosePopup();

      try
      {
        openFileDialog1.Multiselect = false;
        openFileDialog1.FileName = string.Empty;
        openFileDialog1.CheckFileExists = true;
        openFileDialog1.Filter = Resources.FileDialogFilter;
        openFileDialog1.InitialDirectory = entry.Text;
        openFileDialog1.Title = Resources.OpenDatabasFileSelectionDialogTitle;
        if (openFileDialog1.ShowDialog() != DialogResult.OK)
          return;
        var filePath = openFileDialog1.FileName;

        // If the dialog returns OK with an empty name, the fallback file is UserSensorDatabase.sdb
        // in the place's folder.
        if (string.IsNullOrEmpty(filePath))
          filePath = Path.Combine(entry.Text, "UserSensorDatabase.sdb");
        OpenUserDatabase(filePath, true);
      }
      catch (Exception ex)
      {
        Trace.TraceError(ex.Message);
        // ReSharper disable once LocalizableElement
        MessageBoxEx.Show(ex.Message, "SELDAVIKSensorDatabase Exception", MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    /// <summary>
    /// Makes both panels the average of their widths. Example: 300 and 500 become 400 each; with an
    /// odd total such as 301, integer division gives 150 each.
    /// </summary>
    private void stcpRecent_Resize(object sender, EventArgs e)
    {
      //keep recent files and recent places around equal size.
      var w = (panelEx1.Width + panelEx2.Width) / 2;
      panelEx1.Width = w;
      panelEx2.Width = w;

    }

    /// <summary>
    /// Refreshes the right-clicked entry and list flags each time the menu opens. Remove all is
    /// enabled only when the source list has more than one item, e.g. a recent files panel holding
    /// one item keeps it disabled.
    /// </summary>
    private void bixPinnedEntryContext_PopupOpen(object sender, PopupOpenEventArgs e)
    {
      m_RecentEntryPopup = m_RecentHelper.GetRightClickedItem(out m_IsRecentFileListPopup, out m_IsRecentPlaceListPopup);
      bixRemovePinnedEntry.Enabled = null != m_RecentEntryPopup;
      bixRemoveAllPinnedEntries.Enabled = (m_IsRecentFileListPopup && recentFilesItemPanel.Items.Count > 1) || (m_IsRecentPlaceListPopup && recentPlacesItemPanel.Items.Count > 1);
    }

    #endregion

    #endregion
  }
}
