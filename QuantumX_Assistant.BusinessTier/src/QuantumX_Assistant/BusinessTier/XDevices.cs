using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Serialization;
using FarPoint.Win.Spread;
using SELDAVIK.AddinLibrary.QXA;
using Action = System.Action;
using SELDAVIK.DeviceComponents;
using SELDAVIK.DeviceComponents.BaseClasses;
using SELDAVIK.DeviceComponents.Tools;
using SELDAVIK.QuantumX;
using Licensing;
using SELDAVIK.QuantumX_Assistant.BusinessTier.XDevicesHelpers;
using SELDAVIK.QuantumX_Assistant.GUI;
using SELDAVIK.TEDSEditorSupport;

namespace SELDAVIK.QuantumX_Assistant.BusinessTier
{
  /// <summary>
  /// Creating an instance validates a license through MyLicenseProvider in the parameterless
  /// constructor, and Dispose releases it. Only the constructor that takes a form sets up the
  /// framework, the workers and the helpers. The event raisers and dialogs depend on that owner
  /// form.
  /// </summary>
  [LicenseProvider(typeof(MyLicenseProvider))]
  public class XDevices : IDisposable
  {
    #region Constants
    /// <summary>
    /// Number of GetSingleShot attempts per module when the library reports a timeout. The status
    /// bar counts attempts against this value, shown as (1/2) and then (2/2).
    /// </summary>
    private const int MAX_TIMEOUT_RETRIES = 2;
    /// <summary>
    /// Upper limit of text lines in alert and error message boxes. Longer texts are cut by
    /// CUtil.CutLineCount before they are shown.
    /// </summary>
    private const int MAX_LINES = 30;
    private const string c_DefaultChipTid = "0000000000000023";
    private const string c_DefaultChipTidRfid = "0000000000000003";
    /// <summary>
    /// Value compared against enum fields cast to int. Where a module field holds it, the matching
    /// PropertyGrid entry is hidden. CDeviceStates also starts its enum states at this value.
    /// </summary>
    private const int c_AllowSentinels = -1;
    public const string FRAMEWORK_DLL_NAME = "SELDAVIK_QX_Framework.dll";
    /// <summary>
    /// Shifting right by two divides by four, so MAX_DATA_BUF_VALUES is 2,000,000 &gt;&gt; 2 =
    /// 500,000. It is the cap on the per-signal buffer size that StartMeasurement requests for
    /// graph subscriptions.
    /// </summary>
    public const int MAX_DATA_BUF_SIZE = 2000000;
    public const int MAX_DATA_BUF_VALUES = MAX_DATA_BUF_SIZE >> 2;
    #endregion

    #region Attributes
    #region Private constant attributes
    private const int STARTDAQ_RETRY_COUNTER = 0;
    #endregion

    #region Private member attributes
    /// <summary>
    /// Obtained in the parameterless constructor, and disposed and set to null in Dispose.
    /// </summary>
    private MyLicense m_License;
    /// <summary>
    /// Form used to marshal events and dialogs onto the UI thread. Only the constructor with a form
    /// sets it. Every event raiser dereferences it as soon as a handler is attached, so with the
    /// parameterless constructor attaching handlers makes raising throw.
    /// </summary>
    private readonly Form m_Owner;
    /// <summary>
    /// The helpers get references to the collections below in the constructor, so they and this
    /// class read and change the same instances. Assigning a new collection to one of these fields
    /// would leave the helpers on the old instance.
    /// </summary>
    private readonly ListTreeHelper m_ListTreeHelper;
    private readonly DeviceHelper m_DeviceHelper;
    private readonly ConnectorHelper m_ConnectorHelper;
    private readonly ChannelHelper m_ChannelHelper;
    private readonly SensorHelper m_SensorHelper;
    private readonly SignalHelper m_SignalHelper;
    /// <summary>
    /// Created on first access of the Update and FireWireTest properties, and reused afterwards.
    /// </summary>
    private UpdateHelper m_UpdateHelper;
    private FireWireTestHelper m_FireWireTestHelper;

    /// <summary>
    /// Connected modules keyed by UUID. SortedList keeps them in ascending UUID order, which is the
    /// order of UUIDs and of every loop over Values in this class.
    /// </summary>
    private SortedList<ulong, Device> m_DeviceList = new SortedList<ulong, Device>();
    /// <summary>
    /// Synchronisation state per module, shared with the list tree and device helpers.
    /// </summary>
    private Dictionary<ulong, CDeviceStates> m_DeviceStates = new Dictionary<ulong, CDeviceStates>();

    /// <summary>
    /// Every signal of the modules, split by kind. The four Active lists below are the ones that
    /// measurement reading and the TEDS worker iterate. GetModuleConfigurationFileXml reads the
    /// four full lists.
    /// </summary>
    private readonly List<SignalData> m_SignalDatas = new List<SignalData>();
    private readonly List<SignalData> m_AdditionalSignalDatas = new List<SignalData>();
    private readonly List<SignalData> m_FunctionalSignalDatas = new List<SignalData>();
    private readonly List<SignalData> m_DigitalIOSignalDatas = new List<SignalData>();
    private readonly List<SignalData> m_ActiveSignalDatas = new List<SignalData>();
    private readonly List<SignalData> m_ActiveAdditionalSignalDatas = new List<SignalData>();
    private readonly List<SignalData> m_ActiveFunctionalSignalDatas = new List<SignalData>();
    private readonly List<SignalData> m_ActiveDigitalIOSignalDatas = new List<SignalData>();

    /// <summary>
    /// Signals subscribed for graph acquisition. StartMeasurement numbers the subscriptions in list
    /// order, and GetDaqValues fills its result slots in the same order.
    /// </summary>
    private readonly List<SignalData> m_Subscriptions = new List<SignalData>();
    /// <summary>
    /// Packet rate per module UUID. Graph start applies it at most once per module through the
    /// setter found by reflection.
    /// </summary>
    private readonly Dictionary<ulong, uint> m_EthernetPacketRates = new Dictionary<ulong, uint>();
    /// <summary>
    /// Polls TEDS and connection state. StartTedsRefreshing starts it; StopTedsRefreshing,
    /// StopMeasurement and Dispose end it through cancellation.
    /// </summary>
    private readonly BackgroundWorker m_RefreshTedsBackgroundWorker = new BackgroundWorker();
    /// <summary>
    /// Polls whether any module blocks editing; see RefreshAccessRights.
    /// </summary>
    private readonly BackgroundWorker m_RefreshAccessRightsBackgroundWorker = new BackgroundWorker();
    private bool m_IsHideSecondarySignals;
    /// <summary>
    /// While true, the next value request restarts the measurement first; a successful start clears
    /// it.
    /// </summary>
    private bool m_IsNewConnection;
    /// <summary>
    /// True from a successful start until StopMeasurement. In single-shot mode StartMeasurement
    /// sets it without starting acquisition on the modules.
    /// </summary>
    private bool m_IsMeasurementRunning;
    /// <summary>
    /// Remaining StartDAQ retries. StartMeasurement calls itself while this is above zero and
    /// resets it to zero afterwards.
    /// </summary>
    private int m_StartDaqRetryCounter;
    private bool m_IsSynchronousDAQ;
    /// <summary>
    /// True between MultipleSettingsBegin and MultipleSettingsEnd. While it is set, changes are
    /// only recorded through CheckAddMultipleSettings and are not written to the modules at once.
    /// </summary>
    private bool m_IsDoMultipleSettings;

    /// <summary>
    /// Kind of batch requested at MultipleSettingsBegin. MultipleSettingsEnd can map it to another
    /// kind for each module.
    /// </summary>
    private eMultipleSettingsType m_MultipleSettingsType;
    /// <summary>
    /// Cleared by MultipleSettingsEnd and exposed through the internal IsAlreadyWarned property.
    /// </summary>
    private bool m_IsAlreadyWarned;
    /// <summary>
    /// Selects graph acquisition over m_Subscriptions instead of single-shot polling of the active
    /// signals. It changes the results of NumberOfSignals, StartMeasurement, GetSingleshotValues
    /// and GetDaqValues.
    /// </summary>
    private bool m_IsGraphMeasurement;

    /// <summary>
    /// Non-public static method of QXSimpleDAQ, looked up by reflection in the static constructor.
    /// It stays null when the library does not have it, and callers invoke it with ?., so nothing
    /// happens in that case.
    /// </summary>
    private static readonly MethodInfo m_QXSimpleDaqSetDevicePacketRate;

    /// <summary>
    /// Each background worker holds this mutex around one polling pass, so TEDS polling and
    /// access-rights polling never talk to the modules at the same time. A Mutex belongs to the
    /// thread that acquired it, which is why WaitOne and ReleaseMutex stay within one DoWork loop.
    /// </summary>
    private readonly Mutex m_RefreshPollingBlockMutex;

    /// <summary>
    /// Unit converter, set through GetUnitConversionParameters. ConvertValue throws while it is
    /// null.
    /// </summary>
    private static GetUnitConversionParametersDelegate m_GetUnitConversionParameters;
    #endregion

    #region Helper attributes
    /// <summary>
    /// Signal whose TEDS the editor works on. It is set only while EditTeds runs, and the
    /// tedsHelper callbacks read it and return early while it is null.
    /// </summary>
    private SignalData m_TedsSignalData;
    /// <summary>
    /// Signal measured by the Measure button of the value editor. InitGetValueEditor sets and
    /// clears it.
    /// </summary>
    private SignalData m_GetValueEditorSignalData;
    #endregion

    #endregion

    #region Constructors
    /// <summary>
    /// Looks up the optional packet-rate setter once per process. A static constructor runs only
    /// once, so the null check inside always finds the field empty.
    /// </summary>
    static XDevices()
    {
      if (m_QXSimpleDaqSetDevicePacketRate == null)
      {
        MethodInfo methodInfo = typeof(QXSimpleDAQ).GetMethod("SetDevicePacketRate", BindingFlags.Static | BindingFlags.NonPublic);
        if (methodInfo != null)
        {
          m_QXSimpleDaqSetDevicePacketRate = methodInfo;
        }
      }
    }
    /// <summary>
    /// LicenseManager.Validate throws a LicenseException when the provider grants no license, so no
    /// instance exists without one.
    /// </summary>
    public XDevices()
    {
      m_License = LicenseManager.Validate(typeof(XDevices), this) as MyLicense;
    }

    /// <summary>
    /// Chains to the license check first. It then checks the framework DLL version, stops any
    /// running acquisition, wires the two background workers and creates the helpers over the
    /// shared collections. The helpers receive this instance, so they can call back into it.
    /// </summary>
    public XDevices(Form owner) : this()
    {
      m_Owner = owner;

      #region Initialize framework
      try
      {
        // Minimum framework version. An older DLL only writes a warning to the log, and
        // construction continues.
        Version QxDllNeeded = new Version("4.6.1.0");

        CUtil.WriteLog(CUtil.eTraceType.Info, 0, "Init " + FRAMEWORK_DLL_NAME);
        // Sends trace output of the device components library to this application's trace source.
        SELDAVIK.DeviceComponents.CUtil.TraceSource = CUtil.m_TraceSource;

        // ReadDllVersion may return more than four dot-separated parts, and only the first four
        // form the Version; a five-part string keeps parts one to four. With fewer than four
        // parts, String.Join throws ArgumentOutOfRangeException.
        Version DllFound = new Version(String.Join(".", QXSystem.ReadDllVersion().Split('.'), 0, 4));
        if (DllFound >= QxDllNeeded)
        {
          CUtil.WriteLog(CUtil.eTraceType.Info, 0, FRAMEWORK_DLL_NAME + " = V" + DllFound);
        }
        else
        {
          // Switching the resource culture to English builds the log text in English, and setting
          // it back to null afterwards returns dialogs to the UI culture. The same pairing recurs
          // throughout this class whenever resource texts go to the log.
          clsDevices_Resources.Culture = CUtil.English;
          CUtil.WriteLog(
            CUtil.eTraceType.Warning, 0,
            FRAMEWORK_DLL_NAME + " = V" + DllFound + clsDevices_Resources.__expecting_V + QxDllNeeded + "+");
          clsDevices_Resources.Culture = null;
        }
      }
      catch (TypeInitializationException ex)
      {
        // Failures in the static initialisation of a framework type arrive wrapped in a
        // TypeInitializationException. The inner exception is thrown instead, so the caller sees
        // the underlying cause.
        throw ex.InnerException;
      }
      catch (Exception)
      {
        throw;
      }
      #endregion

      // Falls noch eine Messung lief/läuft, diese beenden
      QXSimpleDAQ.StopDAQ();

      // Init polling block mutex
      m_RefreshPollingBlockMutex = new Mutex();

      #region Iniziailize background workers

      // Init background worker for refreshing TEDS
      m_RefreshTedsBackgroundWorker.DoWork += m_RefreshTedsBackgroundWorker_DoWork;
      m_RefreshTedsBackgroundWorker.ProgressChanged += m_RefreshTedsBackgroundWorker_ProgressChanged;
      // Progress reports carry the results to the UI thread. Cancellation is how
      // StopTedsRefreshing, StopMeasurement and Dispose end the polling loop.
      m_RefreshTedsBackgroundWorker.WorkerReportsProgress = true;
      m_RefreshTedsBackgroundWorker.WorkerSupportsCancellation = true;

      // Init background worker for refreshing access rights
      m_RefreshAccessRightsBackgroundWorker.DoWork += m_RefreshAccessRightsBackgroundWorker_DoWork;
      m_RefreshAccessRightsBackgroundWorker.ProgressChanged += m_RefreshAccessRightsBackgroundWorker_ProgressChanged;
      m_RefreshAccessRightsBackgroundWorker.WorkerReportsProgress = true;
      m_RefreshAccessRightsBackgroundWorker.WorkerSupportsCancellation = true;
      #endregion

      // The list tree helper receives every shared collection. Imports and batch settings later
      // call its BuildInternalSignalLists to rebuild the signal lists from the modules.
      m_ListTreeHelper = new ListTreeHelper(this)
      {
        DeviceList = m_DeviceList,
        DeviceStates = m_DeviceStates,
        SignalDatas = m_SignalDatas,
        AdditionalSignalDatas = m_AdditionalSignalDatas,
        FunctionalSignalDatas = m_FunctionalSignalDatas,
        DigitalIOSignalDatas = m_DigitalIOSignalDatas,
        ActiveSignalDatas = m_ActiveSignalDatas,
        ActiveAdditionalSignalDatas = m_ActiveAdditionalSignalDatas,
        ActiveFunctionalSignalDatas = m_ActiveFunctionalSignalDatas,
        ActiveDigitalIOSignalDatas = m_ActiveDigitalIOSignalDatas,
      };

      #region DeviceHelper
      // Also receives the subscriptions and device states. It keeps the lost-module bookkeeping
      // (IsLostDevice, AddLostDeviceUuids) that polling and measurement consult.
      m_DeviceHelper = new DeviceHelper(this)
                         {
                           DeviceList = m_DeviceList,
                           DeviceStates = m_DeviceStates,
                           ActiveSignalDatas = m_ActiveSignalDatas,
                           ActiveAdditionalSignalDatas = m_ActiveAdditionalSignalDatas,
                           ActiveFunctionalSignalDatas = m_ActiveFunctionalSignalDatas,
                           ActiveDigitalIOSignalDatas = m_ActiveDigitalIOSignalDatas,
                           Subscriptions = m_Subscriptions,
                         };
      #endregion

      #region ConnectorHelper

      // Answers feature and layout questions, such as ContainsFeature and
      // IsEtherCATSyncManagerLayoutUnknown, that the PropertyGrid checks in this class use.
      m_ConnectorHelper = new ConnectorHelper(this)
                            {
                              DeviceList = m_DeviceList,
                              SignalDatas = m_SignalDatas,
                            };
      #endregion

      #region ChannelHelper

      // Supplies the TEDS error and warning codes (GetTedsStatus), which are read after activating
      // TEDS and before opening the editor.
      m_ChannelHelper = new ChannelHelper(this)
                          {
                            DeviceList = m_DeviceList,
                            ActiveSignalDatas = m_ActiveSignalDatas,
                            ActiveAdditionalSignalDatas = m_ActiveAdditionalSignalDatas,
                            ActiveFunctionalSignalDatas = m_ActiveFunctionalSignalDatas,
                          };
      #endregion

      #region SensorHelper
      m_SensorHelper = new SensorHelper(this)
      {
        ActiveSignalDatas = m_ActiveSignalDatas,
        ActiveFunctionalSignalDatas = m_ActiveFunctionalSignalDatas,
      };
      #endregion

      #region SignalHelper

      // Updates a signal's connection and TEDS status from the module status (SetStatus) and
      // measures electrical values for the value editor.
      m_SignalHelper = new SignalHelper(this)
                         {
                           SignalDatas = m_SignalDatas,
                           FunctionalSignalDatas = m_FunctionalSignalDatas,
                           DigitalIOSignalDatas = m_DigitalIOSignalDatas,
                           ActiveSignalDatas = m_ActiveSignalDatas,
                           ActiveFunctionalSignalDatas = m_ActiveFunctionalSignalDatas,
                           ActiveDigitalIOSignalDatas = m_ActiveDigitalIOSignalDatas,
                         };
      #endregion
    }
    #endregion

    #region Properties

    #region Public properties

    public Form Owner
    {
      get { return m_Owner; }
    }

    /// <summary>
    /// Static flag of the alert form, so it is shared by every instance of this class.
    /// </summary>
    public bool IsShowModuleWarningBox
    {
      get
      {
        return frmAlert.IsShowModuleWarningBox;
      }
      set
      {
        frmAlert.IsShowModuleWarningBox = value;
      }
    }
    /// <summary>
    /// In graph mode this is the count of subscribed signals; otherwise it is the number of value
    /// slots the list tree assigns to active signals.
    /// </summary>
    public int NumberOfSignals
    {
      get 
      { 
        if (m_IsGraphMeasurement)
          return m_Subscriptions.Count;
        else
          return m_ListTreeHelper.ValueIndexCount;
      }
    }

    public List<string> DisplayFormats
    {
      get { return m_ListTreeHelper.DisplayFormats; }
    }
    
    /// <summary>
    /// Static setting of the device components library, so it affects every CAN identifier display
    /// and not only this object.
    /// </summary>
    public bool DisplayCanIdentifiersInHex
    {
      get
      { 
        return DeviceComponents.CUtil.CanIDsInHex;
      }
      set 
      {
        DeviceComponents.CUtil.CanIDsInHex = value;
      }
    }

    /// <summary>
    /// False when the worker was never started or has finished. IsBusy stays true until the
    /// worker's completion has been delivered.
    /// </summary>
    public bool IsTedsRefreshing
    {
      get { return m_RefreshTedsBackgroundWorker != null && m_RefreshTedsBackgroundWorker.IsBusy; }
    }

    /// <summary>
    /// Read by StartMeasurement, GetSingleshotValues, GetDaqValues and NumberOfSignals.
    /// </summary>
    public bool IsGraphMeasurement
    {
      get { return m_IsGraphMeasurement; }
      set { m_IsGraphMeasurement = value; }
    }

    public bool IsMeasurementRunning
    {
      get { return m_IsMeasurementRunning; }
    }

    /// <summary>
    /// Returns the live list, so changes made by callers are seen by StartMeasurement and
    /// GetDaqValues.
    /// </summary>
    public List<SignalData> Subscriptions
    {
      get { return m_Subscriptions; }
    }
    public Dictionary<ulong, uint> EthernetPacketRates
    {
      get { return m_EthernetPacketRates; }
    }

    public bool IsSynchronousDAQ
    {
      get { return m_IsSynchronousDAQ; }
      set { m_IsSynchronousDAQ = value; }
    }

    public IList<ulong> UUIDs
    {
      // Live key view of the sorted device list in ascending UUID order. It changes along with the
      // list, and changing the list while enumerating the view throws.
      get { return m_DeviceList.Keys; }
    }
    public List<SignalData> ActiveSignalDatas
    {
      get { return m_ActiveSignalDatas; }
    }
    public List<SignalData> ActiveAdditionalSignalDatas
    {
      get { return m_ActiveAdditionalSignalDatas; }
    }
    public List<SignalData> ActiveFunctionalSignalDatas
    {
      get { return m_ActiveFunctionalSignalDatas; }
    }
    public List<SignalData> ActiveDigitalIOSignalDatas
    {
      get { return m_ActiveDigitalIOSignalDatas; }
    }

    public bool IsHideSecondarySignals
    {
      get { return m_IsHideSecondarySignals; }
      set { m_IsHideSecondarySignals = value; }
    }

    /// <summary>
    /// True while a batch opened by MultipleSettingsBegin is still open.
    /// </summary>
    public bool IsDoMultipleSettings
    {
      get { return m_IsDoMultipleSettings; }
    }

    #endregion

    #region Internal properties

    internal bool IsAlreadyWarned
    {
      get { return m_IsAlreadyWarned; }
      set { m_IsAlreadyWarned = value; }
    }

    internal bool IsNewConnection
    {
      get { return m_IsNewConnection; }
      set { m_IsNewConnection = value; }
    }
    #endregion

    // Helper
    public ListTreeHelper ListTree
    {
      get { return m_ListTreeHelper; }
    }
    public DeviceHelper Device
    {
      get { return m_DeviceHelper; }
    }
    public ConnectorHelper Connector
    {
      get { return m_ConnectorHelper; }
    }
    public ChannelHelper Channel
    {
      get { return m_ChannelHelper; }
    }
    public SensorHelper Sensor
    {
      get { return m_SensorHelper; }
    }
    public SignalHelper Signal
    {
      get { return m_SignalHelper; }
    }
    public UpdateHelper Update
    {
      get
      {
        if (m_UpdateHelper == null) m_UpdateHelper = new UpdateHelper(this);
        return m_UpdateHelper;
      }
    }
    public FireWireTestHelper FireWireTest
    {
      get
      {
        if (m_FireWireTestHelper == null) m_FireWireTestHelper = new FireWireTestHelper(this);
        return m_FireWireTestHelper;
      }
    }

    /// <summary>
    /// The unit converter of the sensor database add-in (its GetUnitConversionParameters), set by the
    /// main program when the add-in is loaded; ConvertValue needs it.
    /// </summary>
    public static GetUnitConversionParametersDelegate GetUnitConversionParameters
    {
      // The getter is private; ConvertValue reads the backing field directly.
      private get { return m_GetUnitConversionParameters; }
      set { m_GetUnitConversionParameters = value; }
    }
    public static string TempPath
    {
      // Fixed subfolder of the user's temp directory; this property does not create it.
      get { return Path.Combine(Path.GetTempPath(), "SELDAVIKTmp"); }
    }
    #endregion

    #region Events
    public event EventHandler<SetStatusTextEventArgs> SetStatusText;
    /// <summary>
    /// The handler is copied to a local first, so an unsubscribe on another thread between the null
    /// check and the call cannot leave a null delegate. Off the UI thread the call is queued with
    /// BeginInvoke on the owner form and returns at once; on the UI thread the handlers run
    /// synchronously. The other raisers below follow the same pattern.
    /// </summary>
    internal void DoSetStatusText(string text)
    {
      EventHandler<SetStatusTextEventArgs> eh = SetStatusText;
      if (eh != null)
      {
        SetStatusTextEventArgs setStatusTextEventArgs = new SetStatusTextEventArgs(text);
        if (m_Owner.InvokeRequired)
        {
          m_Owner.BeginInvoke(eh, this, setStatusTextEventArgs);
        }
        else
        {
          eh(this, setStatusTextEventArgs);
        }
      }
    }
    /// <summary>
    /// The text goes through string.Format, so literal braces in format must be doubled.
    /// </summary>
    internal void DoSetStatusText(string format, params object[] args)
    {
      this.DoSetStatusText(string.Format(format, args));
    }

    public event EventHandler<GetStatusTextEventArgs> GetStatusText;
    /// <summary>
    /// Handlers put the current status text into GetStatusTextEventArgs.Text. Callers such as
    /// ImportDeviceXML and SetTedsUsage save this text so they can restore it after showing their
    /// own.
    /// </summary>
    internal String DoGetStatusText()
    {
      EventHandler<GetStatusTextEventArgs> eh = GetStatusText;
      GetStatusTextEventArgs args = new GetStatusTextEventArgs();
      if (eh != null)
      {
        if (m_Owner.InvokeRequired)
        {
          m_Owner.BeginInvoke(eh, this, args);
        }
        else
        {
          eh(this, args);
        }
      }
      return args.Text;
    }

    public event EventHandler<ProgressEventArgs> SetProgress;
    /// <summary>
    /// Sets the progress bar to an absolute value; ImportDeviceXML, for example, ends with 90.
    /// </summary>
    internal void DoSetProgress(int value)
    {
      EventHandler<ProgressEventArgs> eh = SetProgress;
      if (eh != null)
      {
        ProgressEventArgs args = new ProgressEventArgs(value);
        if (m_Owner.InvokeRequired)
        {
          m_Owner.BeginInvoke(eh, this, args);
        }
        else
        {
          eh(this, args);
        }
      }
    }

    public event EventHandler<ProgressEventArgs> IncrementProgress;
    /// <summary>
    /// Adds value to the current progress instead of setting it.
    /// </summary>
    internal void DoIncrementProgress(int value)
    {
      EventHandler<ProgressEventArgs> eh = IncrementProgress;
      if (eh != null)
      {
        ProgressEventArgs args = new ProgressEventArgs(value);

        if (m_Owner.InvokeRequired)
        {
          m_Owner.BeginInvoke(eh, this, args);
        }
        else
        {
          eh(this, args);
        }
      }
    }

    public event EventHandler<EventArgs> HideProgress;
    internal void DoHideProgress()
    {
      EventHandler<EventArgs> eh = HideProgress;
      if (eh != null)
      {
        EventArgs args = EventArgs.Empty;
        if (m_Owner.InvokeRequired)
        {
          m_Owner.BeginInvoke(eh, this, args);
        }
        else
        {
          eh(this, args);
        }
      }
    }

    public event EventHandler<ConnectionStateChangedEventArgs> ConnectionStateChanged;
    internal void DoConnectionStateChanged(eConnectionState connectionState)
    {
      EventHandler<ConnectionStateChangedEventArgs> eh = ConnectionStateChanged;
      if (eh != null)
      {
        ConnectionStateChangedEventArgs args = new ConnectionStateChangedEventArgs(connectionState);
        if (m_Owner.InvokeRequired)
        {
          m_Owner.BeginInvoke(eh, this, args);
        }
        else
        {
          eh(this, args);
        }
      }
    }

    public event EventHandler<DeviceLostEventArgs> DeviceLost;
    /// <summary>
    /// An empty array is logged and ignored. The UUIDs reach m_DeviceHelper.AddLostDeviceUuids only
    /// when a handler is attached, and its return value becomes LostDeviceCount.
    /// </summary>
    internal void DoDeviceLost(ulong[] lostDeviceUuids)
    {
      if (lostDeviceUuids.Length == 0)
      {
        CUtil.WriteLog(CUtil.eTraceType.Error, 0, "DoDeviceLost() with no module in list");
        return;
      }

      EventHandler<DeviceLostEventArgs> eh = DeviceLost;
      if (eh != null)
      {
        DeviceLostEventArgs args = new DeviceLostEventArgs(m_DeviceHelper.AddLostDeviceUuids(lostDeviceUuids));
        if (m_Owner.InvokeRequired)
        {
          m_Owner.BeginInvoke(eh, this, args);
        }
        else
        {
          eh(this, args);
        }
      }
    }

    public event EventHandler<EventArgs> RefreshFunctions;
    /// <summary>
    /// Always queued with BeginInvoke, even on the UI thread, so handlers run only after the
    /// current message has been processed. It is called from the TEDS worker's ProgressChanged
    /// handler.
    /// </summary>
    internal void DoRefreshFunctions()
    {
      EventHandler<EventArgs> eh = RefreshFunctions;
      if (eh != null)
      {
        EventArgs args = EventArgs.Empty;
        m_Owner.BeginInvoke(eh, this, args);
      }
    }

    public event EventHandler<ChannelDataChangedEventArgs> ChannelDataChanged;
    /// <summary>
    /// Returns early when no handler is attached, so no event arguments are built.
    /// </summary>
    internal void DoChannelDataChanged(ulong uuid, int connectorNo, int channelNo)
    {
      EventHandler<ChannelDataChangedEventArgs> eh = ChannelDataChanged;
      if (eh == null) return;

      ChannelDataChangedEventArgs args = new ChannelDataChangedEventArgs(uuid, connectorNo, channelNo);
      if (m_Owner.InvokeRequired)
      {
        m_Owner.BeginInvoke(eh, this, args);
      }
      else
      {
        eh(this, args);
      }
    }

    /// <summary>
    /// Passes the module UUID itself as the event argument instead of an EventArgs type.
    /// </summary>
    public event EventHandler<ulong> SyncSourceChanged;
    internal void DoSyncSourceChanged(ulong uuid)
    {
      EventHandler<ulong> eh = SyncSourceChanged;
      if (eh == null) return;
      if (m_Owner.InvokeRequired)
      {
        m_Owner.BeginInvoke(eh, this, uuid);
      }
      else
      {
        eh(this, uuid);
      }
    }

    public event EventHandler<ulong> SyncModeChanged;
    internal void DoSyncModeChanged(ulong uuid)
    {
      EventHandler<ulong> eh = SyncModeChanged;
      if (eh == null) return;
      if (m_Owner.InvokeRequired)
      {
        m_Owner.BeginInvoke(eh, this, uuid);
      }
      else
      {
        eh(this, uuid);
      }
    }
    #endregion

    #region Private methods
    /// <summary>
    /// Collects the framework's last problems for uuid together with ex, logs them, shows errors in
    /// a message box and warnings in an alert, and returns true when the outcome counts as an
    /// error. With no exception and no problems it returns false and shows nothing. isShowAlert
    /// controls only the warning alert, and isTreatReadOnlyAsError turns problem 1004108 from a
    /// dropped warning into an error.
    /// </summary>
    internal bool ProcessProblems(string functionName, ulong uuid, Exception ex, bool isShowAlert = true, bool isTreatReadOnlyAsError = false)
    {
      string sProblem;
      string sUuidInHex6 = SignalData.GetUuidInHex6(uuid);
      string sFunctionName = functionName + "(" + sUuidInHex6 + ")";
      bool isErrorState = false;
      StringBuilder sbCriticalAlertBoxText = new StringBuilder();
      StringBuilder sbAlertBoxText = new StringBuilder();
      // Both are read once at the start; the loop and the fallback below use only these copies.
      string sLastErrorTxt = QXSystem.ReadLastErrorTxt(uuid);
      List<Problem> problems = QXSystem.ReadLastProblems();

      // Keine Problems = kein Problem ;)
      if (ex == null && problems.Count == 0)
      {
        return false;
      }

      // Problems durchlaufen
      foreach (Problem problem in problems)
      {
        // Each problem becomes one text line. The context is an XPath of which only the last step
        // is kept, appended in parentheses unless that step contains @choice; a value is appended
        // in quotes. Example: Text "Range", Context "/a/b/@mode" and Value "5" give "Range
        // (@mode): '5'".
        string shortContext = string.Empty;
        string appendix = "{0}";
        // Parse XPath
        if (!string.IsNullOrEmpty(problem.Context) && problem.Context.Contains("/"))
        {
          shortContext = problem.Context.Substring(problem.Context.LastIndexOf('/') + 1);
          if (!shortContext.Contains("@choice"))
          {
            appendix += " ({1})";
          }
        }
        if (!string.IsNullOrEmpty(problem.Value))
        {
          appendix += ": '{2}'";
        }
        sProblem = string.Format(appendix, problem.Text, shortContext, problem.Value);
        switch (problem.Type)
        {
          // Fatale Fehler
          case QuantumX.Problem.eProblemType.Error:
            // Every error is logged below. All except this ID also go into the critical message
            // box and switch to the error state.
            if (problem.ID != -1004111) // datatrigger is not a valid xml document
            {
              sbCriticalAlertBoxText.AppendFormat("#{0} - {1}{2}", problem.ID, sProblem, Environment.NewLine);
              if (!isErrorState)
              {
                isErrorState = true;
              }
            }
            CUtil.WriteLog(CUtil.eTraceType.Error, problem.ID, "{0} - #{1} {2} ({3})", sFunctionName, problem.ID, sProblem, problem.Context);
            break;

          // Einstellungen wurden noch akzeptiert
          case QuantumX.Problem.eProblemType.Warning:
            // ID 1004108 is either a hard error, when isTreatReadOnlyAsError is set, or dropped
            // entirely: sProblem becomes null, so it is neither shown nor logged. A text
            // containing rtavailable, in any case, is replaced by the localized read-only message.
            if (problem.ID == 1004108)
            {
              if (isTreatReadOnlyAsError)
              {
                if (sProblem.ToLowerInvariant().Contains("rtavailable"))
                {
                  sProblem = clsDevices_Resources.Unable_to_set_isochronous_flag_because_it_is_read_only_CX27;
                }
                sbCriticalAlertBoxText.AppendFormat("#{0} - {1}{2}", problem.ID, sProblem, Environment.NewLine);
                if (!isErrorState)
                {
                  isErrorState = true;
                }
              }
              else
              {
                sProblem = null;
              }
            }
            else if (problem.ID == 1004112 || problem.ID == 104112 || problem.ID == 100520)
            {
              // NOK
            }
            else
            {
              // Other warnings are collected for a single alert, one per text line.
              if (sbAlertBoxText.Length > 0)
              {
                sbAlertBoxText.Append(Environment.NewLine);
              }
              sbAlertBoxText.Append(sProblem);
            }
            // Warnings are logged only while no error has been seen, so warnings that follow an
            // error in the list go unlogged.
            if (sProblem != null && !isErrorState)
            {
              CUtil.WriteLog(CUtil.eTraceType.Warning, problem.ID, "{0} - #{1} {2} ({3})", sFunctionName, problem.ID, sProblem, problem.Context);
            }
            break;
        }
      }

      // Kritische Fehler auch in Logdatei festhalten und dabein Beispiele raussuchen und eventuelle MessageBox
      if (isErrorState)
      {
        // Error path: logs the last error text and the exception, then shows all critical lines,
        // cut to MAX_LINES, in one message box.
        CUtil.WriteLog(CUtil.eTraceType.Info, -1, "{0} - '{1}'{2}{3}", sFunctionName, sLastErrorTxt, Environment.NewLine, CUtil.BuildExceptionString(ex));
        CUtil.ShowMsgBox(CUtil.CutLineCount(sbCriticalAlertBoxText.ToString(), MAX_LINES), sFunctionName, eMsgBoxButtons.OK, MessageBoxIcon.Exclamation);
      }
      else if (problems.Count == 0)
      {
        // An exception without problems always counts as an error. The text shown is the last
        // error text, or ex.Message when that text is empty.
        isErrorState = true;

        if (string.IsNullOrEmpty(sLastErrorTxt))
        {
          CUtil.WriteLog(CUtil.eTraceType.Error, -1, "{0} - {1}", sFunctionName, CUtil.BuildExceptionString(ex));

          // A text starting with '#' and then anything but '-' goes to the warning alert, and
          // isShowAlert is forced to true for it. Texts without a leading '#', or starting with
          // "#-", go to a message box. Example: "#-100 x" gives a message box and "#100 x" an
          // alert.
          if (ex.Message[0] != '#' || ex.Message[1] == '-') CUtil.ShowMsgBox(ex.Message, sFunctionName, eMsgBoxButtons.OK, MessageBoxIcon.Exclamation);
          else
          {
            isShowAlert = true;
            sbAlertBoxText.Append(ex.Message);
          }
        }
        else
        {
          CUtil.WriteLog(CUtil.eTraceType.Error, -1, "{0} - {1}", sFunctionName, sLastErrorTxt);

          // The four codes grouped in isFireWire are checked by prefix. For a module whose type
          // starts with the prefix tested below, these codes produce only the log entry above and
          // no message box.
          bool isFireWire = sLastErrorTxt.StartsWith("#-1000416") || sLastErrorTxt.StartsWith("#-1000417") || sLastErrorTxt.StartsWith("#-1000418") || sLastErrorTxt.StartsWith("#-1000500");

          if (sLastErrorTxt[0] != '#' || sLastErrorTxt[1] == '-')
          {
            bool isMX471AndFireWire = (this.m_DeviceList.ContainsKey(uuid) && this.m_DeviceList[uuid].System.ModuleType.StartsWith("MX471"));

            if (!(isMX471AndFireWire && isFireWire))
            {
              CUtil.ShowMsgBox(sLastErrorTxt, sFunctionName, eMsgBoxButtons.OK, MessageBoxIcon.Exclamation);
            }
          }
          else
          {
            isShowAlert = true;
            sbAlertBoxText.Append(sLastErrorTxt);
          }
        }
      }

      // AlertBox anzeigen
      if (isShowAlert && sbAlertBoxText.Length > 0)
      {
        // Shown only when isShowAlert holds. Warnings collected while it is false are dropped
        // after logging.
        this.ShowAlert(sbAlertBoxText.ToString());
      }

      // True for any critical problem, or for an exception without problems; warnings alone return
      // false.
      return isErrorState;
    }

    /// <summary>
    /// Reports a StartDAQFailedException in one of three ways. Without a problem list, only an
    /// English warning is logged. With problems, each is logged and all of them appear in one
    /// message box, each prefixed with function name and module. With an empty list, the exception
    /// is logged and its message shown.
    /// </summary>
    private void ProcessDaqProblems(string functionName, StartDAQFailedException ex)
    {
      if (ex.DAQProblems == null)
      {
        clsDevices_Resources.Culture = CUtil.English;
        CUtil.WriteLog(
          CUtil.eTraceType.Warning, 0, clsDevices_Resources.Unknown_DAQ_problem__ + CUtil.BuildExceptionString(ex));
        clsDevices_Resources.Culture = null;
      }
      else if (ex.DAQProblems.Count > 0)
      {
        StringBuilder sb = new StringBuilder();
        foreach (DAQProblem daqProblem in ex.DAQProblems)
        {
          string sUuidInHex6 = SignalData.GetUuidInHex6(daqProblem.UUID);
          string sFunctionName = functionName + "(" + sUuidInHex6 + ")";
          CUtil.WriteLog(
            CUtil.eTraceType.Error, (int)daqProblem.DAQError, "{0} - {1}", sFunctionName, daqProblem.Message);
          sb.AppendFormat(
            "{0}: #{1} - '{2}'{3}", sFunctionName, (int)daqProblem.DAQError, daqProblem.Message,
            Environment.NewLine);
        }
        CUtil.ShowMsgBox(sb.ToString(), functionName, eMsgBoxButtons.OK, MessageBoxIcon.Exclamation);
      }
      else
      {
        CUtil.WriteLog(CUtil.eTraceType.Error, -1, "{0} - {1}", functionName, CUtil.BuildExceptionString(ex));
        CUtil.ShowMsgBox(ex.Message, functionName, eMsgBoxButtons.OK, MessageBoxIcon.Exclamation);
      }
    }

    #region TEDS functions through GUI itself and IQGTSEditForm

    #region Used for TEDS writing through EditTeds
    /// <summary>
    /// Callback for TedsHelper that returns the connector's current TEDS bytes, or null when no
    /// signal is set or the read fails. The field is copied to a local, so the error lambda still
    /// refers to the same signal after EditTeds clears the field. Errors go through ProcessProblems
    /// on the owner's thread with Invoke, which waits, because ProcessProblems can show dialogs.
    /// </summary>
    private byte[] tedsHelper_ReadTeds()
    {
      if (m_TedsSignalData == null) return null;
      SignalData currentTedsSignalData = this.m_TedsSignalData;
      try
      {
        CUtil.WriteLog(CUtil.eTraceType.Info, 0, "Reading TEDS: {0}", currentTedsSignalData.ConnectorPath);
        string sTid;
        return QXSystem.ReadTeds(currentTedsSignalData.UUID, currentTedsSignalData.ConnectorNo, out sTid);
      }
      catch (Exception ex)
      {
        Action a = () => this.ProcessProblems("ReadTeds", currentTedsSignalData.UUID, ex);
        if (m_Owner.InvokeRequired)
        {
          m_Owner.Invoke(a);
        }
        else
        {
          a();
        }
        return null;
      }
    }
    /// <summary>
    /// Result codes that tedsHelper_ActivateTeds returns to TedsHelper as int.
    /// </summary>
    private enum eTedsActivationReturnValue
    {
      TEDS_ACTIVATION_ERR = -4,
      SUCCESS = 0,
      IDS_TEDS_ERR = 15023,
      IDS_TEDS_WARNING = 20031,
      IDS_TEDS_READ_Warn = 20032
    }
    /// <summary>
    /// Activates TEDS on the connector, waits up to 6000 ms for parameterization, then reads the
    /// TEDS status codes. The result is TEDS_ACTIVATION_ERR when activation throws, IDS_TEDS_ERR
    /// when an error code is reported, IDS_TEDS_WARNING for a warning alone, and SUCCESS otherwise.
    /// It is also SUCCESS when no signal is set. A parameterization timeout is only logged.
    /// </summary>
    private int tedsHelper_ActivateTeds(out string errorString, out string warnString)
    {
      errorString = warnString = string.Empty;
      if (m_TedsSignalData == null) return (int)eTedsActivationReturnValue.SUCCESS;
      SignalData currentTedsSignalData = this.m_TedsSignalData;
      try
      {
        CUtil.WriteLog(CUtil.eTraceType.Info, 0, "Activating TEDS: {0}", currentTedsSignalData.ConnectorPath);
        QXSystem.ActivateTeds(currentTedsSignalData.UUID, currentTedsSignalData.ConnectorNo);
        if (!QXSystem.WaitForParameterizationToFinish(currentTedsSignalData.UUID, 6000, currentTedsSignalData.ConnectorNo))
        {
          CUtil.WriteLog(CUtil.eTraceType.Warning, 0, "Parameterization still busy 6 seconds after TEDS activation.");
        }
      }
      catch (Exception ex)
      {
        Action a = () => this.ProcessProblems("ActivateTeds", currentTedsSignalData.UUID, ex);
        if (m_Owner.InvokeRequired)
        {
          m_Owner.Invoke(a);
        }
        else
        {
          a();
        }
        return (int)eTedsActivationReturnValue.TEDS_ACTIVATION_ERR;
      }

      // A failing status read is only logged; the codes keep what they hold and decide the result
      // below.
      try
      {
        m_ChannelHelper.GetTedsStatus(currentTedsSignalData.UUID, currentTedsSignalData.ConnectorNo, out errorString, out warnString);
        if (!string.IsNullOrEmpty(errorString))
        {
          CUtil.WriteLog(CUtil.eTraceType.Error, 0, "ActivateTeds: Error code = '{0}'", errorString);
        }
        if (!string.IsNullOrEmpty(warnString))
        {
          CUtil.WriteLog(CUtil.eTraceType.Warning, 0, "ActivateTeds: Warning code = '{0}'", warnString);
        }
      }
      catch (Exception ex)
      {
        CUtil.WriteLog(CUtil.eTraceType.Error, 0, "ActivateTeds: {0} - {1}", ex.GetType().Name, ex.Message);
      }

      if (!string.IsNullOrEmpty(errorString))
      {
        return (int)eTedsActivationReturnValue.IDS_TEDS_ERR;
      }
      else if (!string.IsNullOrEmpty(warnString))
      {
        return (int)eTedsActivationReturnValue.IDS_TEDS_WARNING;
      }
      else
      {
        return (int)eTedsActivationReturnValue.SUCCESS;
      }
    }
    /// <summary>
    /// Writes TEDS bytes to the connector and returns nothing. Failures are reported through
    /// ProcessProblems on the UI thread.
    /// </summary>
    private void tedsHelper_WriteTeds(byte[] binTeds)
    {
      if (m_TedsSignalData == null) return;
      SignalData currentTedsSignalData = this.m_TedsSignalData;
      try
      {
        CUtil.WriteLog(CUtil.eTraceType.Info, 0, "Assigning TEDS: {0}", currentTedsSignalData.ConnectorPath);
        string sTid;
        QXSystem.AssignTeds(currentTedsSignalData.UUID, currentTedsSignalData.ConnectorNo, out sTid, binTeds);
      }
      catch (Exception ex)
      {
        Action a = () => this.ProcessProblems("WriteTeds", currentTedsSignalData.UUID, ex);
        if (m_Owner.InvokeRequired)
        {
          m_Owner.Invoke(a);
        }
        else
        {
          a();
        }
      }
    }
    /// <summary>
    /// Reads one electrical value for the editor. canceled stays true unless the read succeeds, and
    /// the returned value is then 0.
    /// </summary>
    private double tedsHelper_GetSimpleMVAReading(short channelIndex, ref bool canceled)
    {
      canceled = true;
      if (m_TedsSignalData == null) return 0;
      SignalData currentTedsSignalData = this.m_TedsSignalData;
      try
      {
        CUtil.WriteLog(CUtil.eTraceType.Info, 0, "Reading electrical value: {0}", currentTedsSignalData.SignalPath);
        double value = 0;
        QXSimpleDAQ.GetSinglePoint(currentTedsSignalData.UUID, currentTedsSignalData.SignalReference, QuantumX.eScaleType.Electrical, out value);
        double rate = currentTedsSignalData.OutputRate;
        // Sleeps one sample period of the signal before returning. Example: 50 Hz gives 1000 / 50
        // = 20 ms and 0.5 Hz gives 2000 ms; a rate of 0 or below gives 1 ms.
        Thread.Sleep(rate > 0 ? (int)(1000 / rate) : 1);
        canceled = false;
        return value;
      }
      catch (Exception ex)
      {
        Action a = () => this.ProcessProblems("GetSimpleMVAReading", currentTedsSignalData.UUID, ex);
        if (m_Owner.InvokeRequired)
        {
          m_Owner.Invoke(a);
        }
        else
        {
          a();
        }
        return 0;
      }
    }
    #endregion

    #region Background workers

    #region backgrounder TEDS refreshing

    /// <summary>
    /// Worker loop whose argument is {setter, signal list}. Each pass takes the polling mutex, runs
    /// one RefreshTeds and releases the mutex; SleepThread then fills the rest of a 2000 ms cycle.
    /// Cancellation is checked again after WaitOne, because the wait can last a whole access-rights
    /// pass.
    /// </summary>
    private void m_RefreshTedsBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
    {
      BackgroundWorker worker = sender as BackgroundWorker;
      if (worker == null || worker.CancellationPending) return;
      object[] argument = e.Argument as object[];
      // The SetSignalDataDelegate passed to StartTedsRefreshing; it may be null.
      SetSignalDataDelegate setter = argument[0] as SetSignalDataDelegate;
      List<SignalData> signalDatas = argument[1] as List<SignalData>;
      Stopwatch stopWatch = Stopwatch.StartNew();
      while (!worker.CancellationPending)
      {
        try
        {
          m_RefreshPollingBlockMutex.WaitOne();
          if (worker.CancellationPending) break;

          RefreshTeds(worker, setter, signalDatas);
        }
        finally
        {
          m_RefreshPollingBlockMutex.ReleaseMutex();
        }

        SleepThread(worker, stopWatch, 2000);
      }
      stopWatch.Stop();
    }

    /// <summary>
    /// Runs on the thread that started the worker, which is the UI thread when it was started from
    /// a form, so the setter can update controls. UserState is either {setter, signalData, row} for
    /// a changed row, or {null, list of UUIDs, -1}, sent once at the end of a pass.
    /// </summary>
    private void m_RefreshTedsBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
    {
      BackgroundWorker worker = sender as BackgroundWorker;
      if (worker == null || worker.CancellationPending) return;
      object[] value = e.UserState as object[];
      SetSignalDataDelegate setter = value[0] as SetSignalDataDelegate;
      SignalData signalData = value[1] as SignalData;
      int lineNo = (int)value[2];
      // Funktion mit Referenz aufrufen
      if (setter != null)
      {
        setter(lineNo, signalData);
      }
      else
      {
        // The UUID list holds modules whose TEDS state changed during the pass. Their additional
        // functions are reread into the existing objects, and the UI is then told to refresh them.
        // A failure for one module, including a module no longer in the device list, is logged and
        // the others continue.
        List<ulong> lostDeviceUuids = value[1] as List<ulong>;
        if (lostDeviceUuids != null)
        {
          foreach (ulong uuid in lostDeviceUuids)
          {
            try
            {
              if (m_DeviceList[uuid].AdditionalFunctions != null)
                m_DeviceList[uuid].AdditionalFunctions.ConvertFromXML(QXSystem.ReadAdditionalFunctions(uuid).ConvertToXML());
            }
            catch (Exception ex)
            {
              CUtil.WriteLog(CUtil.eTraceType.Error, 0, "m_RefreshTedsBackgroundWorker_ProgressChanged(ReadAdditionalFunctions {1:X12}) - {0}", ex.Message, uuid);
            }
          }
          DoRefreshFunctions();
        }
      }
    }

    /// <summary>
    /// One polling pass over the active signals. Module status is read once per run of signals with
    /// the same UUID, and SignalHelper.SetStatus recomputes each signal's connection, test-signal
    /// and TEDS state from it. For sensor rows the TEDS bytes are read and hashed to detect a
    /// changed sensor. Changed rows are reported through ReportProgress, and modules whose TEDS
    /// changed are reported at the end. Nearly every step checks for cancellation.
    /// </summary>
    private void RefreshTeds(BackgroundWorker worker, SetSignalDataDelegate setter, List<SignalData> signalDatas)
    {
      if (worker == null || worker.CancellationPending) return;
      if (m_DeviceList.Count == 0)
      {
        CUtil.WriteLog(CUtil.eTraceType.Verbose, 0, "RefreshTeds() - DeviceList is empty");
        return;
      }
      ulong uuidPrev = 0;
      List<ModuleStatus> msList = new List<ModuleStatus>();

      List<ulong> changedSyncUuids = new List<ulong>();

      // row indexes both SkipTedsTest and the setter's row number. It advances once for each
      // signal that is processed to the end of the loop body.
      int row = 0;
      bool isDirty = false;
      bool isDirtyConnect = false;
      bool isDirtyTeds = false;
      string lastTid = string.Empty;
      foreach (SignalData signalData in signalDatas)
      {
        if (worker.CancellationPending) break;

        if ((object)signalData.Device == null)
        {
          CUtil.WriteLog(CUtil.eTraceType.Warning, 0, "Refresh TEDS failed on '{0}' because SignalData is empty", signalData.SignalPath);
          continue;
        }

        isDirtyConnect = false;
        // isDirty is reset only at the first signal of a connector (SignalNo 0). A change found
        // there therefore also marks the connector's following signals dirty, and they are
        // reported too. isDirtyConnect is reset for every signal.
        if (signalData.SignalNo == 0) isDirty = false;
        TedsOptions options = signalData.Sensor?.TedsOptions;
        // Bus-fed and fiber channels are treated as always connected and carry no TEDS data.
        if (signalData.IsCanInChannel || signalData.IsEtherCatReceiveChannel || signalData.IsFiberChannel)
        {
          signalData.IsSensorConnected = true;
          signalData.BinTedsTid = null;
          signalData.BinTedsHash = 0;
          signalData.ClearTedsStatus();
        }
        else
        {
          // Module status is read only when the UUID differs from the previous signal's, so
          // consecutive signals of one module share one read.
          if (uuidPrev != signalData.UUID)
          {
            uuidPrev = signalData.UUID;
            if (msList != null) msList.Clear();
            ushort tries = 2; // Falls ein OverrunMessage kommt, so lesen wir Device.System bis zu tries mal erneut
            // Up to two attempts, 200 ms apart. After a second failure msList stays empty. Modules
            // already known as lost are not read at all.
            do
            {
              try
              {
                if (!m_DeviceHelper.IsLostDevice(uuidPrev))
                  msList = QXSystem.ReadModuleStatus(uuidPrev);
                tries = 0;
              }
              catch (Exception ex)
              {
                clsDevices_Resources.Culture = CUtil.English;
                CUtil.WriteLog(
                  CUtil.eTraceType.Warning, 0, clsDevices_Resources._0_Unable_to_get_module_staten1,
                  "RefreshTeds - " + SignalData.GetUuidInHex6(uuidPrev), CUtil.BuildExceptionString(ex));
                clsDevices_Resources.Culture = null;
                if (--tries > 0)
                  Thread.Sleep(200);
              }
              if (worker.CancellationPending) tries = 0;
            } while (tries > 0);
          }
          // Eingangsschutz bei unverkabelten Modul(IO), falls kein Modulstatus vorliegt
          if (worker.CancellationPending) break;

          // No status means the module is lost or the reads failed. A module-name read probes the
          // connection; if it throws, the module is reported lost and the whole pass ends. Lost
          // modules skip the probe and continue with an empty status.
          if (msList == null || msList.Count == 0)
          {
            try
            {
              if (!m_DeviceHelper.IsLostDevice(uuidPrev))
                QXSystem.ReadModuleName(uuidPrev);
            }
            catch
            {
              CUtil.WriteLog(CUtil.eTraceType.Warning, 0, "No module state available - cancel TEDS refreshing (device lost)");
              if (m_DeviceList.ContainsKey(uuidPrev)) DoDeviceLost(new ulong[] { uuidPrev });
              return;
            }
          }

          if (worker.CancellationPending) break;

          // The previous values allow changes made by SetStatus to be detected. SetStatus updates
          // the signal in place and reports through its out parameter whether a test signal is
          // active.
          bool isSensorConnectedPrev = signalData.IsSensorConnected;
          bool isTedsAvailablePrev = signalData.IsTedsAvailable;
          bool isTestSignal = false;
          eTedsValidation tedsValidationPrev = signalData.TedsValidation;
          m_SignalHelper.SetStatus(msList, signalData, out isTestSignal);
          if (signalData.IsSensorConnected != isSensorConnectedPrev)
          {
            isDirty = true;
            isDirtyConnect = true;
          }
          if (signalData.IsAnalogInChannel)
          {
            // For analog inputs whose TEDS usage is Ignore or Invalid, the comparison uses a
            // baseline of no TEDS and no validation instead of the previous state. Such a row
            // therefore turns dirty whenever SetStatus still reports TEDS data.
            if (options == null || options.TedsUsage == eTedsUsages.Ignore || options.TedsUsage == eTedsUsages.Invalid)
            {
              isTedsAvailablePrev = false;
              tedsValidationPrev = eTedsValidation.None;
            }
          }

          if (signalData.IsTedsAvailable != isTedsAvailablePrev)
          {
            isDirty = true;
            isDirtyTeds = true;
          }
          if (signalData.TedsValidation != tedsValidationPrev)
          {
            isDirty = true;
            isDirtyTeds = true;
          }
          if (signalData.IsTestSignal != isTestSignal)
          {
            isDirty = true;
            isDirtyConnect = true;
          }
        }

        if (worker.CancellationPending) break;

        // TEDS Info holen
        if (signalData.Sensor == null || signalData.SignalNo > 0 || signalData.IsFiberChannel)
        {
          if (isDirty)
          {
            // GUI up datetn
            worker.ReportProgress(0, new object[] { setter, signalData, row });
          }

          row++;
        }
        else
        {
          if (worker.CancellationPending) break;
          // TEDS is read and hashed only when usage is not Ignore; otherwise the stored hash stays
          // as it is.
          if (options != null && options.TedsUsage != eTedsUsages.Ignore)
          {
            string tid = null;
            int bintedsHash = 0;
            int bintedsLength = 0;
            if (signalData.IsTedsAvailable)
            {
              try
              {
                byte[] binTeds;
                // For IsMX1609 signals with empty TEDS the device is not read: the fixed TID
                // constant and a one-byte array are used instead. When TEDS is not available or
                // the read throws, both hash and length stay 0.
                if (signalData.IsMX1609 && signalData.IsTedsEmpty)
                {
                  tid = c_DefaultChipTidRfid;
                  binTeds = new byte[1];
                }
                else
                {
                  binTeds = QXSystem.ReadTeds(signalData.UUID, signalData.ConnectorNo, out tid);
                }
                bintedsLength = binTeds.Length;
                if (binTeds.Length > 0)
                {
                  // The hash is the string hash of the bytes read as ASCII. It is compared only
                  // with the hash stored on the signal during this run, and no TEDS gives 0.
                  bintedsHash = Encoding.ASCII.GetString(binTeds).GetHashCode();
                }
              }
              catch (Exception ex)
              {
                CUtil.WriteLog(CUtil.eTraceType.Error, 0, "RefreshTeds - {0}", ex.Message);
              }
            }

            if (worker.CancellationPending) break;

            if (m_DeviceList.Count == 0)
            {
              CUtil.WriteLog(CUtil.eTraceType.Verbose, 0, "RefreshTeds() - DeviceList is empty (2)");
              break;
            }
            // A changed hash is accepted only on the next pass. On the first pass, SkipTedsTest
            // flips from false to true and BinTedsHash becomes Int32.MinValue. On the next pass
            // the hash differs from MinValue again, the flag flips back to false, and the new TID
            // and hash are stored. All of this applies only when SyncSignal.Number is 0.
            if (bintedsHash != signalData.BinTedsHash)
            {
              if (signalData.SyncSignal.Number == 0)
              {
                m_ListTreeHelper.SkipTedsTest[row] = !m_ListTreeHelper.SkipTedsTest[row];
                if (!m_ListTreeHelper.SkipTedsTest[row])
                {
                  CUtil.WriteLog(CUtil.eTraceType.Verbose, 0, string.Format("RefreshTeds - found {0}TEDS for {1}: binTeds.Length={2} tid={3}", signalData.IsTedsEmpty ? "(empty) " : string.Empty, signalData.ConnectorPath, bintedsLength, tid ?? "null"));

                  signalData.BinTedsTid = tid;
                  signalData.BinTedsHash = bintedsHash;
                  isDirty = true;
                  isDirtyTeds = true;

                  string sMsg = string.Format(clsDevices_Resources.TEDS_sensor_changed_012, signalData.UuidInHex6, signalData.ConnectorNo + 1, signalData.ChannelNo + 1, tid);
                  DoSetStatusText(sMsg);
                  clsDevices_Resources.Culture = CUtil.English;
                  CUtil.WriteLog(CUtil.eTraceType.Info, 0, clsDevices_Resources.TEDS_sensor_changed_012, signalData.UuidInHex6, signalData.ConnectorNo + 1, signalData.ChannelNo + 1, tid);
                  clsDevices_Resources.Culture = null;
                  // After an accepted change, the connector is reread and its XML copied into the
                  // existing Connector object, so references held elsewhere see the new sensor
                  // data. IsMX1609 modules wait 350 ms before the read. A successful read also
                  // clears isDirtyConnect.
                  SELDAVIK.DeviceComponents.Connector connector = null;
                  try
                  {
                    if (signalData.IsMX1609)
                    {
                      System.Threading.Thread.Sleep(350);
                    }
                    connector = QXSystem.ReadConnector(signalData.UUID, signalData.ConnectorNo);
                    isDirtyConnect = false;
                  }
                  catch (Exception ex)
                  {
                    CUtil.WriteLog(CUtil.eTraceType.Error, 0, "RefreshTeds(ReadConnector) - {0}", ex.Message);
                  }
                  if (connector != null)
                  {
                    signalData.Connector.ConvertFromXML(connector.ConvertToXML());
                  }
                }
                else
                {
                  signalData.BinTedsTid = null;
                  signalData.BinTedsHash = Int32.MinValue;
                }
              }
              else if (m_ListTreeHelper.SkipTedsTest[row])
              {
                // Clears the pending flag when the hash matches the stored one.
                m_ListTreeHelper.SkipTedsTest[row] = false;
              }
            }
          }

          if (worker.CancellationPending) break;

          // The manual sensor supply voltage is reread on every pass for sensor rows, and any
          // change marks the row dirty.
          double msvaPrevious = signalData.ManualSensorSupplyVoltage;
          signalData.ManualSensorSupplyVoltage = QXSystem.ReadManualSensorSupplyVoltage(uuidPrev, signalData.ConnectorNo);
          if (msvaPrevious != signalData.ManualSensorSupplyVoltage)
          {
            isDirty = true;
          }

          // GUI up datetn
          if (isDirty)
          {
            // Each module whose TEDS state changed is collected once, and they are all reported
            // together after the loop.
            if (isDirtyTeds && !changedSyncUuids.Contains(uuidPrev)) changedSyncUuids.Add(uuidPrev);
            if (isDirtyConnect) 
            {
              // da m_SignalHelper.SetStatus() die SignalData Connector nicht aktualisiert, 
              // kann ein manuell gesetzter Wert vom PropertyGrid bei RefreshSignalView / PropertyGridObjectChanged,
              // nicht übernommen werden
              isDirtyConnect = false;
              try
              {
                SELDAVIK.DeviceComponents.Connector connector = QXSystem.ReadConnector(uuidPrev, signalData.ConnectorNo);
                signalData.Connector.ConvertFromXML(connector.ConvertToXML());
              }
              catch (Exception ex)
              {
                CUtil.WriteLog(CUtil.eTraceType.Error, 0, "RefreshTeds(ReadConnector b) - {0}", ex.Message);
              }
            }

            if (worker.CancellationPending) break;
            // ReportProgress posts asynchronously, so the UI reads signalData as it is when the
            // callback runs, not as it was here.
            worker.ReportProgress(0, new object[] { setter, signalData, row });
          }

          row++;
        }
      }

      // Sent once per pass with a null setter. The ProgressChanged handler takes this as the list
      // of modules whose functions must be reloaded.
      if (changedSyncUuids.Count > 0 && !worker.CancellationPending)
      {
        worker.ReportProgress(0, new object[] { null, changedSyncUuids, -1 });
      }

      DoSetStatusText(lastTid);
    }

    #endregion

    #region backgrounder AccessRightsRefreshing

    /// <summary>
    /// Same loop as the TEDS worker: one RefreshAccessRights per 2000 ms cycle under the shared
    /// polling mutex. The argument is {setter}.
    /// </summary>
    private void m_RefreshAccessRightsBackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
    {
      BackgroundWorker worker = sender as BackgroundWorker;
      if (worker == null || worker.CancellationPending) return;
      object[] argument = e.Argument as object[];
      SetAccessRightsDelegate setter = argument[0] as SetAccessRightsDelegate;
      Stopwatch stopWatch = Stopwatch.StartNew();
      while (!worker.CancellationPending)
      {
        try
        {
          m_RefreshPollingBlockMutex.WaitOne();
          if (worker.CancellationPending) break;

          RefreshAccessRights(worker, setter);
        }
        finally
        {
          m_RefreshPollingBlockMutex.ReleaseMutex();
        }

        SleepThread(worker, stopWatch, 2000);
      }
      stopWatch.Stop();
    }

    /// <summary>
    /// Passes the flag reported by RefreshAccessRights to the setter on the UI thread. That flag is
    /// isAccessRights, which is true unless a module's EDITBLOCKED data is "1".
    /// </summary>
    private void m_RefreshAccessRightsBackgroundWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
    {
      BackgroundWorker worker = sender as BackgroundWorker;
      if (worker == null || worker.CancellationPending) return;
      object[] argument = e.UserState as object[];
      SetAccessRightsDelegate setter = argument[0] as SetAccessRightsDelegate;
      bool isReadOnly = (bool)argument[1];
      // Funktion mit Referenz aufrufen
      if (setter != null)
      {
        setter(isReadOnly);
      }
    }

    /// <summary>
    /// Runs in two phases. First, modules of the listed types are probed by reading their name, up
    /// to twice, and if both reads fail the module's UUIDs are reported lost. Second, every UUID of
    /// the list tree is asked for its EDITBLOCKED user data; "1" blocks editing and ends the scan.
    /// A result is reported only when it is a block, or when every module answered.
    /// </summary>
    private void RefreshAccessRights(BackgroundWorker worker, SetAccessRightsDelegate setter)
    {
      if (worker == null || worker.CancellationPending) return;

      // Defaultwert
      bool isAccessRights = true;

      // Geloeschte MX Device auch aus dem ListTree löschen
      List<ulong> deviceUuids = new List<ulong>();
      foreach (Device device in m_DeviceList.Values)
      {
        if (worker.CancellationPending) break;

        if (device.System != null)
        {
          string moduleType = device.System.ModuleType;

          // CX und FireWire MX haben einen permanenten Eintrag in ListTree
          if (moduleType.StartsWith("CX") || moduleType.StartsWith("MX471") || moduleType.StartsWith("MX878") || moduleType.StartsWith("MX879"))
          {
            ushort tries = 2; // Falls ein OverrunMessage kommt, so lesen wir Device.System bis zu tries mal erneut
            do
            {
              try
              {
                if (!m_DeviceHelper.IsLostDevice(device.UUID))
                  QXSystem.ReadModuleName(device.UUID);
                tries = 0;
                break;
              }
              catch (Exception ex)
              {
                string sBuildExceptionString = CUtil.BuildExceptionString(ex);
                CUtil.WriteLog(CUtil.eTraceType.Warning, 0, "RefreshAccessRights - {0}: Unable to get module name.  {1}", SignalData.GetUuidInHex6(device.UUID), sBuildExceptionString);

                if (--tries == 0)
                {
                  // m_DeviceHelper.GetUuids(uuid, false) decides which UUIDs are reported lost
                  // together with this module.
                  if (this.m_DeviceList.ContainsKey(device.UUID)) deviceUuids.AddRange(m_DeviceHelper.GetUuids(device.UUID, false).ToArray());
                  break;
                }
                System.Threading.Thread.Sleep(200);
              }
              if (worker.CancellationPending) tries = 0;
            }
            while (tries > 0);
          }
        }
      }

      if (worker.CancellationPending) return;

      if (deviceUuids.Count > 0)
      {
        DoDeviceLost(deviceUuids.ToArray());
      }

      // Testen ob irgendein Eintrag im ListTree gesperrt ist
      bool isDataMissing = false;
      // Iterates a copy of AllUuids, so a change to the list tree during the pass does not break
      // the enumeration.
      foreach (ulong uuid in new List<ulong>(m_ListTreeHelper.AllUuids))
      {
        if (worker.CancellationPending) break;

        // FireWire-Readback Abfrage 2x
        ushort tries = 2;
        do
        {
          try
          {
            // A lost module counts as missing data, and no read is tried.
            if (m_DeviceHelper.IsLostDevice(uuid))
            {
              isDataMissing = true;
            }
            else
            {
              // An empty answer leaves the flag unchanged. Only exactly "1" blocks editing; any
              // other text allows it.
              string eblx = QXSystem.ReadTemporaryUserData(uuid, "EDITBLOCKED");
              if (!string.IsNullOrEmpty(eblx))
              {
                isAccessRights = !eblx.Equals("1");
              }
            }
            tries = 0;
          }
          catch (Exception ex)
          {
            string sBuildExceptionString = CUtil.BuildExceptionString(ex);
            CUtil.WriteLog(CUtil.eTraceType.Warning, 0, "RefreshAccessRights - {0}: Unable to get user data.  {1}", SignalData.GetUuidInHex6(uuid), sBuildExceptionString);
            // Only the four listed error codes are retried, up to twice 200 ms apart, and they
            // mark data as missing when both attempts fail. Any other error ends the attempts for
            // this module without marking it.
            if (sBuildExceptionString.StartsWith("#-1000416") || sBuildExceptionString.StartsWith("#-1000417") || sBuildExceptionString.StartsWith("#-1000418") || sBuildExceptionString.StartsWith("#-1000500"))
            {
              if (--tries == 0)
              {
                isDataMissing = true;
              }
              else
              {
                System.Threading.Thread.Sleep(200);
              }
            }
            else
            {
              tries = 0;
            }
          }
        }
        while (isAccessRights && tries > 0);
        if (!isAccessRights) break;
      }

      if (worker.CancellationPending) return;
      // When a module could not be read and no block was found, nothing is reported, so the setter
      // keeps its previous value.
      if (isDataMissing && isAccessRights) return;

      // ReportProgress
      worker.ReportProgress(0, new object[] { setter, isAccessRights });
    }
    #endregion

    #endregion

    /// <summary>
    /// Reads one single-shot set of values and states for one module. A lost module returns null,
    /// with both arrays null. On GetSingleShotFailedException the problems are returned, and for
    /// FWTIMEOUT the read is retried up to MAX_TIMEOUT_RETRIES times while a measurement runs.
    /// Other exceptions are logged and rethrown.
    /// </summary>
    private List<DAQProblem> GetSingleshotValues(ulong uuid, out double[] measuringValues, out QuantumX.eDAQValueState[] status)
    {
      List<DAQProblem> daqProblems = null;
      measuringValues = null;
      status = null;

      // Saved so that the status text can be restored after timeout notices.
      String sStatus = DoGetStatusText();
      bool isInfo = false;
      if (m_DeviceHelper.IsLostDevice(uuid))
      {
        return null;
      }

      ushort tries = MAX_TIMEOUT_RETRIES;
      do
      {
        try
        {
          QXSimpleDAQ.GetSingleShot(uuid, true, out measuringValues, out status);
          tries = 0;
        }
        // Ignore exception and hint that some single FireWire shot has failed
        // Note: The last valid value is set for the failed FireWire shot!!!!!!
        catch (GetSingleShotFailedException ex)
        {
          if (ex.DAQProblems == null || ex.DAQProblems.Count == 0)
          {
            CUtil.WriteLog(CUtil.eTraceType.Warning, (int)eException.IGNORE, CUtil.BuildExceptionString(ex));
            tries = 0;
          }
          else
          {
            // Only the first problem decides whether to retry; the whole list is returned to the
            // caller.
            daqProblems = new List<DAQProblem>(ex.DAQProblems);
            CUtil.WriteLog(CUtil.eTraceType.Warning, (int)eException.IGNORE, "{0} ({1}) - {2}", daqProblems[0].Message, daqProblems[0].DAQError.ToString(), CUtil.BuildExceptionString(ex));
            // Trace with two tries. The first timeout sets tries to 1 and the status to "(1/2)".
            // If the retry also times out, its problem is replaced by one carrying eDAQErrors.OK,
            // tries becomes 0 and the status shows "(2/2)".
            if (daqProblems[0].DAQError == eDAQErrors.FWTIMEOUT)
            {
              if (tries == 1)
              {
                daqProblems[0] = new DAQProblem(daqProblems[0].UUID, daqProblems[0].Message, eDAQErrors.OK);
              }
              tries--;
              isInfo = true;
              DoSetStatusText(string.Format("{0} - {1} ({2}/{3})", SignalData.GetUuidInHex6(uuid), clsDevices_Resources.Timeout_receiving_values, MAX_TIMEOUT_RETRIES - tries, MAX_TIMEOUT_RETRIES));
            }
            else
            {
              tries = 0;
            }
          }
        }
        catch (Exception ex)
        {
          clsDevices_Resources.Culture = CUtil.English;
          CUtil.WriteLog(CUtil.eTraceType.Warning, (int)eException.IGNORE, clsDevices_Resources.GetSingleshotValues__Unexpected + CUtil.BuildExceptionString(ex));
          clsDevices_Resources.Culture = null;
          // Exception an aufrufende Methode durchreichen
          throw;
        }
      } while (tries > 0 && this.m_IsMeasurementRunning);

      // After timeout notices, the status stays visible for 500 ms before the saved text returns.
      if (isInfo)
      {
        Thread.Sleep(500);
        DoSetStatusText(sStatus);
      }
      return daqProblems;
    }
    /// <summary>
    /// Value callback for the value editor and MeasureElectricalValueHelper. It returns the current
    /// electrical value of m_GetValueEditorSignalData, or oldValue when the measurement throws.
    /// </summary>
    private double GetValue(double oldValue, String propertyName)
    {
      double v = oldValue;
      try
      {
        v = m_SignalHelper.GetCurrentElectricalMeasVal(m_GetValueEditorSignalData);
      }
      catch (Exception ex)
      {
        CUtil.WriteLog(CUtil.eTraceType.Error, 0, "GetValue - {0}", ex.Message);
      }
      return v;
    }
    /// <summary>
    /// Sleeps in steps of at most 100 ms until the stopwatch reaches maxSleepTime (at least 100),
    /// stopping early on cancellation, then restarts the stopwatch. The stopwatch runs from the
    /// previous restart, so the time a pass takes counts toward the cycle. A 1350 ms pass with 2000
    /// leaves about 650 ms of sleep, and a pass longer than the cycle gives no sleep at all.
    /// </summary>
    private static void SleepThread(BackgroundWorker worker, Stopwatch stopWatch, int maxSleepTime)
    {
      int maxSleepTimeFinal = System.Math.Max(100, maxSleepTime);
      while ((int)stopWatch.Elapsed.TotalMilliseconds < maxSleepTimeFinal && !worker.CancellationPending)
      {
        int sleepTime = System.Math.Min(100, maxSleepTimeFinal - (int)stopWatch.Elapsed.TotalMilliseconds);
        if (sleepTime > 0) Thread.Sleep(sleepTime);
      }
      stopWatch.Restart();
    }
    #endregion

    #region Public methods

    public static ulong ParseUuid(string uuidText)
    {
      return DeviceComponents.CUtil.ParseUuid(uuidText);
    }
    /// <summary>
    /// Asks before restarting and returns false on any answer but Yes. Modules from GetMXUuids are
    /// restarted before those from GetCXUuids.
    /// </summary>
    public bool RebootModules(List<ulong> uuids, string msgTitle, string msg)
    {
      bool isWaitCursor = CUtil.IsWaitCursor(m_Owner);
      DialogResult dr = CUtil.ShowMsgBox(msg, msgTitle, eMsgBoxButtons.YesNo, MessageBoxIcon.Question);
      // A wait cursor that was active before the question is set again after it.
      if (isWaitCursor) CUtil.SetWaitCursor(m_Owner);
      if (dr != DialogResult.Yes) return false;

      clsDevices_Resources.Culture = CUtil.English;
      CUtil.WriteLog(CUtil.eTraceType.Info, 0, clsDevices_Resources.Rebooting_0_modules, uuids.Count);
      clsDevices_Resources.Culture = null;

      DoSetStatusText(string.Format(clsDevices_Resources.Rebooting_0_modules, uuids.Count));

      foreach (ulong uuidMX in m_DeviceHelper.GetMXUuids(uuids))
      {
        m_DeviceHelper.Restart(uuidMX);
      }
      foreach (ulong uuidCX in m_DeviceHelper.GetCXUuids(uuids))
      {
        m_DeviceHelper.Restart(uuidCX);
      }
      return true;
    }

    /// <summary>
    /// Searches OpenForms from the newest form backwards and returns the first one that is not an
    /// alert window. Returns null when only alerts are open.
    /// </summary>
    public static Form GetLastOpenForm()
    {
      for (int i = Application.OpenForms.Count - 1; i >= 0; i--)
      {
        Form form = Application.OpenForms[i];
        if (!(form is frmAlert))
        {
          return form;
        }
      }
      return null;
    }
    public void ShowAlert(string text)
    {
      this.ShowAlert(null, text);
    }
    /// <summary>
    /// The format overloads go through string.Format, so braces in their text must be doubled.
    /// ShowAlert(string) passes its text unformatted.
    /// </summary>
    public void ShowAlert(string format, params object[] args)
    {
      this.ShowAlert(null, format, args);
    }
    public void ShowAlert(Form owner, string format, params object[] args)
    {
      ShowAlert(owner, string.Format(format, args));
    }
    /// <summary>
    /// Cuts the text to MAX_LINES lines. Without an owner it uses the newest non-alert form,
    /// falling back to m_Owner.
    /// </summary>
    public void ShowAlert(Form owner, string text)
    {
      text = CUtil.CutLineCount(text, MAX_LINES);

      if (owner == null)
      {
        owner = GetLastOpenForm() ?? m_Owner;
      }

      frmAlert.ShowAlert(text, owner);
    }

    /// <summary>
    /// Returns "name,version,path" and leaves out the parts that cannot be found. A failure is only
    /// logged; if reading the version throws, just the DLL name is returned.
    /// </summary>
    public string GetFrameworkDllVersion()
    {
      string fullPath = FRAMEWORK_DLL_NAME;
      try
      {
        fullPath += "," + QXSystem.ReadDllVersion();
        string path = CUtil.GetDllPath(FRAMEWORK_DLL_NAME);
        if (!string.IsNullOrEmpty(path))
        {
          fullPath += "," + path;
        }
      }
      catch (Exception ex)
      {
        CUtil.WriteLog(CUtil.eTraceType.Error, 0, "GetFrameworkDllVersion - {0}", ex.Message);
      }
      return fullPath;
    }
    /// <summary>
    /// Assembly versions are located through a type the assembly contains, while the versions below
    /// are read from the named files.
    /// </summary>
    public string GetSELDAVIKQuantumXDllVersion()
    {
      return CUtil.GetAssemblyVersion("SELDAVIK.QuantumX.dll", typeof(QXSystem));
    }
    public string GetSELDAVIKDeviceComponentsDllVersion()
    {
      return CUtil.GetAssemblyVersion("SELDAVIK.DeviceComponents.dll", typeof(Device));
    }
    public string GetSELDAVIKScanDllVersion()
    {
      return CUtil.GetFileVersion("SELDAVIK_Scan.dll");
    }
    public string GetSELDAVIKStreamingDllVersion()
    {
      return CUtil.GetFileVersion("SELDAVIK_Streaming.dll");
    }
    public string GetSELDAVIKUpdateDllVersion()
    {
      return CUtil.GetFileVersion("SELDAVIK_Update.dll");
    }
    public string GetSELDAVIKJetDllVersion()
    {
      return CUtil.GetFileVersion("SELDAVIK_Jet.dll");
    }

    #region Functions needed for PropertyGrid helper tasks

    /// <summary>
    /// Defines RO Properties in PropertyGrid
    /// </summary>
    /// <param name="isReadOnly">true if RO necessary</param>
    public void SetReadOnly(bool isReadOnly)
    {
      // Static flag of the converter, so it applies to every PropertyGrid that uses it.
      SELDAVIKExpandableObjectConverterAttributes.IsReadOnly = isReadOnly;
    }

    /// <summary>
    /// Defines RO Properties in PropertyGrid
    /// </summary>
    /// <param name="obj">prop object of SelectedObject in PropertyGrid</param>
    public void AddReadOnlyPropertyNames(object obj)
    {
      // Registers "TypeName.PropertyName" entries in the converter's static read-only and hidden
      // name lists. Entries build up across calls until ClearReadOnlyAndHiddenPropertyNames. For a
      // null obj no branch matches and nothing is added. Only the first matching branch runs, so
      // the order of the type tests matters.
      Type objType = obj?.GetType();
      string objName = objType?.Name;

      #region SyncSignal
      if (obj is SyncSignal)
      {
        // The reflection checks keep out names of properties the type does not have.
        if (objType.GetProperty("Number") != null)
        {
          SELDAVIKExpandableObjectConverterAttributes.ReadOnlyPropertyNames.Add(objName + ".Number");
        }
        if (objType.GetProperty("SignalName") != null)
        {
          SELDAVIKExpandableObjectConverterAttributes.ReadOnlyPropertyNames.Add(objName + ".SignalName");
        }
      }
      #endregion

      #region ScalingType
      else if (obj is ScalingType)
      {
        if (objType.GetProperty("ActiveType") != null)
        {
          SELDAVIKExpandableObjectConverterAttributes.ReadOnlyPropertyNames.Add(objName + ".ActiveType");
        }
        if ((obj as ScalingType).ActiveObject == null)
        {
          SELDAVIKExpandableObjectConverterAttributes.ReadOnlyPropertyNames.Add(objName + ".ActiveObject");
        }
      }
      #endregion

      #region SensorType
      else if (obj is Sensor)
      {
        // For analog sensors the active scaling type and sensor type become read-only. The keys
        // use fixed type names, not objName.
        if ((obj as Sensor).SensorType.ActiveType == eSensorTypes.Analog)
        {
          SELDAVIKExpandableObjectConverterAttributes.ReadOnlyPropertyNames.Add("ScalingType.ActiveType");
          SELDAVIKExpandableObjectConverterAttributes.ReadOnlyPropertyNames.Add("SensorType.ActiveType");
        }
      }
      #endregion

      #region Peak
      else if (obj is Peak)
      {
        if (objType.GetProperty("Number") != null)
        {
          SELDAVIKExpandableObjectConverterAttributes.ReadOnlyPropertyNames.Add(objName + ".Number");
        }
        // Keys of nested types such as Signal, Input and OutputUnit are added by type name. They
        // therefore apply to every object of that type shown in the grid, not only those below
        // obj.
        if (typeof(Signal).GetProperty("Number") != null)
        {
          SELDAVIKExpandableObjectConverterAttributes.ReadOnlyPropertyNames.Add("Signal.Number");
        }
        if (objType.GetProperty("InputGate") != null)
        {
          // InputGate of a peak is hidden, not only made read-only.
          SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Add(objName + ".InputGate");
        }
      }
      #endregion

      #region Math
      else if (obj is DeviceComponents.Math)
      {
        if (objType.GetProperty("Number") != null)
        {
          SELDAVIKExpandableObjectConverterAttributes.ReadOnlyPropertyNames.Add(objName + ".Number");
        }
        SELDAVIKExpandableObjectConverterAttributes.ReadOnlyPropertyNames.Add("MatrixCoeffRow.Number");
        SELDAVIKExpandableObjectConverterAttributes.ReadOnlyPropertyNames.Add("PidSegment.Number");
        if (typeof(Signal).GetProperty("Number") != null)
        {
          SELDAVIKExpandableObjectConverterAttributes.ReadOnlyPropertyNames.Add("Signal.Number");
        }
        if (typeof(Input).GetProperty("Number") != null)
        {
          SELDAVIKExpandableObjectConverterAttributes.ReadOnlyPropertyNames.Add("Input.Number");
        }
      }
      #endregion

      #region SignalGenerator
      else if (obj is SignalGenerator)
      {
        if (objType.GetProperty("Number") != null)
        {
          SELDAVIKExpandableObjectConverterAttributes.ReadOnlyPropertyNames.Add(objName + ".Number");
        }
        if (typeof(Signal).GetProperty("Number") != null)
        {
          SELDAVIKExpandableObjectConverterAttributes.ReadOnlyPropertyNames.Add("Signal.Number");
        }
        if (typeof(Signal).GetProperty("OutputRate") != null)
        {
          SELDAVIKExpandableObjectConverterAttributes.ReadOnlyPropertyNames.Add("Signal.OutputRate");
        }
        if (typeof(Signal).GetProperty("Decimals") != null)
        {
          SELDAVIKExpandableObjectConverterAttributes.ReadOnlyPropertyNames.Add("Signal.Decimals");
        }
        if (typeof(Signal).GetProperty("OutputUnit") != null)
        {
          SELDAVIKExpandableObjectConverterAttributes.ReadOnlyPropertyNames.Add("Signal.OutputUnit");
        }
        if (typeof(OutputUnit).GetProperty("UnitID") != null)
        {
          SELDAVIKExpandableObjectConverterAttributes.ReadOnlyPropertyNames.Add("OutputUnit.UnitID");
        }
        if (typeof(Output).GetProperty("DaqAvailable") != null)
        {
          SELDAVIKExpandableObjectConverterAttributes.ReadOnlyPropertyNames.Add("OutputUnit.DaqAvailable");
        }
        if (typeof(Output).GetProperty("RtAvailable") != null)
        {
          SELDAVIKExpandableObjectConverterAttributes.ReadOnlyPropertyNames.Add("OutputUnit.RtAvailable");
        }
      }
      #endregion

      #region LimitSwitch
      else if (obj is LimitSwitch)
      {
        if (objType.GetProperty("Number") != null)
        {
          SELDAVIKExpandableObjectConverterAttributes.ReadOnlyPropertyNames.Add(objName + ".Number");
        }
        if (typeof(Signal).GetProperty("Number") != null)
        {
          SELDAVIKExpandableObjectConverterAttributes.ReadOnlyPropertyNames.Add("Signal.Number");
        }
        if (typeof(Signal).GetProperty("OutputRate") != null)
        {
          SELDAVIKExpandableObjectConverterAttributes.ReadOnlyPropertyNames.Add("Signal.OutputRate");
        }
        if (typeof(Signal).GetProperty("Decimals") != null)
        {
          SELDAVIKExpandableObjectConverterAttributes.ReadOnlyPropertyNames.Add("Signal.Decimals");
        }
        if (typeof(Signal).GetProperty("OutputUnit") != null)
        {
          SELDAVIKExpandableObjectConverterAttributes.ReadOnlyPropertyNames.Add("Signal.OutputUnit");
        }
        if (typeof(OutputUnit).GetProperty("UnitID") != null)
        {
          SELDAVIKExpandableObjectConverterAttributes.ReadOnlyPropertyNames.Add("OutputUnit.UnitID");
        }
      }
      #endregion

      #region Signal
      else if (obj is Signal)
      {
        if (objType.GetProperty("Number") != null)
        {
          SELDAVIKExpandableObjectConverterAttributes.ReadOnlyPropertyNames.Add(objName + ".Number");
        }
      }
      #endregion

      #region AnalogOutChannel
      else if (obj is AnalogOutChannel)
      {
        if (typeof(Input).GetProperty("Number") != null)
        {
          SELDAVIKExpandableObjectConverterAttributes.ReadOnlyPropertyNames.Add("Input.Number");
        }
      }
      #endregion

      #region CanOut
      else if (obj is CanTransmitChannel)
      {
        if (objType.GetProperty("Number") != null)
        {
          SELDAVIKExpandableObjectConverterAttributes.ReadOnlyPropertyNames.Add(objName + ".Number");
        }
        if (typeof(Input).GetProperty("Number") != null)
        {
          SELDAVIKExpandableObjectConverterAttributes.ReadOnlyPropertyNames.Add("Input.Number");
        }
      }
      else if (obj is CanTransmitMappings)
      {
        if (typeof(CanTransmitMappingMessage).GetProperty("Number") != null)
        {
          SELDAVIKExpandableObjectConverterAttributes.ReadOnlyPropertyNames.Add("CanTransmitMappingMessage.Number");
        }
        if (typeof(CanTransmitMappingSource).GetProperty("Number") != null)
        {
          SELDAVIKExpandableObjectConverterAttributes.ReadOnlyPropertyNames.Add("CanTransmitMappingSource.Number");
        }
        if (typeof(Input).GetProperty("Number") != null)
        {
          SELDAVIKExpandableObjectConverterAttributes.ReadOnlyPropertyNames.Add("Input.Number");
        }
      }
      else if (obj is CanTransmitMappingMessage)
      {
        if (objType.GetProperty("Number") != null)
        {
          SELDAVIKExpandableObjectConverterAttributes.ReadOnlyPropertyNames.Add(objName + ".Number");
        }
      }
      else if (obj is CanTransmitMappingSource)
      {
        if (objType.GetProperty("Number") != null)
        {
          SELDAVIKExpandableObjectConverterAttributes.ReadOnlyPropertyNames.Add(objName + ".Number");
        }
        if (typeof(Input).GetProperty("Number") != null)
        {
          SELDAVIKExpandableObjectConverterAttributes.ReadOnlyPropertyNames.Add("Input.Number");
        }
      }
      #endregion

      #region EtherCatTransmitChannel
      else if (obj is EtherCatTransmitChannel)
      {
        if (objType.GetProperty("Number") != null)
        {
          SELDAVIKExpandableObjectConverterAttributes.ReadOnlyPropertyNames.Add(objName + ".Number");
        }
        if (typeof(Input).GetProperty("Number") != null)
        {
          SELDAVIKExpandableObjectConverterAttributes.ReadOnlyPropertyNames.Add("Input.Number");
        }
      }
      #endregion

      #region ProfinetTransmitChannel
      else if (obj is SELDAVIK.DeviceComponents.ProfinetTransmitChannel)
      {
        if (objType.GetProperty("Number") != null)
        {
          SELDAVIKExpandableObjectConverterAttributes.ReadOnlyPropertyNames.Add(objName + ".Number");
        }
        if (typeof(Input).GetProperty("Number") != null)
        {
          SELDAVIKExpandableObjectConverterAttributes.ReadOnlyPropertyNames.Add("Input.Number");
        }
      }

      else if (obj is SELDAVIK.DeviceComponents.Profinet)
      {
        SELDAVIKExpandableObjectConverterAttributes.ReadOnlyPropertyNames.Add("MacAddress.Number");
      }
      #endregion

      #region MemoryMap
      else if (obj is MemoryMap)
      {
        if (objType.GetProperty("Number") != null)
        {
          SELDAVIKExpandableObjectConverterAttributes.ReadOnlyPropertyNames.Add(objName + ".Number");
        }
        if (typeof(Input).GetProperty("Number") != null)
        {
          // For memory maps the input number is hidden rather than made read-only.
          SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Add("Input.Number");
        }
      }
      #endregion

      #region DigitalIO
      else if (obj is Pin || obj is DigitalIn || obj is DigitalOut)
      {
        // Only a Pin adds its own Number; DigitalIn and DigitalOut get only the shared Signal and
        // Input entries.
        if (obj is Pin && objType.GetProperty("Number") != null)
        {
          SELDAVIKExpandableObjectConverterAttributes.ReadOnlyPropertyNames.Add(objName + ".Number");
        }
        if (typeof(Signal).GetProperty("Number") != null)
        {
          SELDAVIKExpandableObjectConverterAttributes.ReadOnlyPropertyNames.Add("Signal.Number");
        }
        if (typeof(Signal).GetProperty("OutputRate") != null)
        {
          SELDAVIKExpandableObjectConverterAttributes.ReadOnlyPropertyNames.Add("Signal.OutputRate");
        }
        if (typeof(Signal).GetProperty("Decimals") != null)
        {
          SELDAVIKExpandableObjectConverterAttributes.ReadOnlyPropertyNames.Add("Signal.Decimals");
        }
        if (typeof(Input).GetProperty("Number") != null)
        {
          SELDAVIKExpandableObjectConverterAttributes.ReadOnlyPropertyNames.Add("Input.Number");
        }
      }
      #endregion

      #region Bus configuration
      else if (obj is IList<CanOutChannel> || obj is CanBus)
      {
        if (typeof(CanOutChannel).GetProperty("ChannelNumber") != null)
        {
          SELDAVIKExpandableObjectConverterAttributes.ReadOnlyPropertyNames.Add("CanOutChannel.ChannelNumber");
        }
      }
      #endregion

      #region DriftCompensation
      else if (obj is DriftCompensation)
      {
        // Readonly der CurrentStateProps. The remaining props are read/write.
        if (objType.GetProperty("CurrentState") != null)
        {
          // All three keys are added together, but only when the type has a CurrentState property.
          SELDAVIKExpandableObjectConverterAttributes.ReadOnlyPropertyNames.Add(objName + ".CurrentState");
          SELDAVIKExpandableObjectConverterAttributes.ReadOnlyPropertyNames.Add("DriftCompensationCurrentState.ActiveType");
          SELDAVIKExpandableObjectConverterAttributes.ReadOnlyPropertyNames.Add("DriftCompensationCurrentState.ActiveObject");
        }
      }
      #endregion
    }

    /// <summary>
    /// Defines hidden Properties in PropertyGrid for editing
    /// </summary>
    /// <param name="obj">prop object of SelectedObject in PropertyGrid</param>
    public void AddHiddenPropertyNamesForEdit(object obj)
    {
      // local helper
      bool IsPropertyBrowsableAttributeFalse(PropertyInfo propertyInfo)
      {
        // True only for properties explicitly marked [Browsable(false)]. The grid does not show
        // those anyway, so they are left out of the hidden list below.
        BrowsableAttribute browsableAttribute = propertyInfo.GetCustomAttributes(typeof(BrowsableAttribute), true).FirstOrDefault() as BrowsableAttribute;
        return browsableAttribute != null && !browsableAttribute.Browsable;
      }

      // Adds hidden names, and some read-only ones, for editing the selected object, recursing
      // into nested sensor parts. Only the first matching branch runs. A null obj matches no type
      // test and ends in the final else branch.
      Type objType = obj?.GetType();

      #region Connector
      if (obj is Connector)
      {
      }
      #endregion

      #region Sensor
      else if (obj is Sensor)
      {
        var sensor = obj as Sensor;
        string objName = objType.Name;
        // Hides every browsable sensor property except those handled in the switch. ElectricalUnit
        // and OverloadDetectionMode stay visible, the physical units become read-only, and
        // ScalingType and SensorType are processed recursively instead of being hidden.
        foreach (PropertyInfo pi in objType.GetProperties())
        {
          switch (pi.Name)
          {
            case nameof(DeviceComponents.Sensor.ElectricalUnit):
            case nameof(DeviceComponents.Sensor.OverloadDetectionMode):
              continue;
            case nameof(DeviceComponents.Sensor.PhysicalUnit):
            case nameof(DeviceComponents.Sensor.PhysicalUnitUser):
              SELDAVIKExpandableObjectConverterAttributes.ReadOnlyPropertyNames.Add(objName + "." + pi.Name);
              continue;
            case nameof(DeviceComponents.Sensor.ScalingType):
              AddHiddenPropertyNamesForEdit(sensor.ScalingType);
              continue;
            case nameof(DeviceComponents.Sensor.SensorType):
              AddHiddenPropertyNamesForEdit(sensor.SensorType);
              continue;
          }

          if (!IsPropertyBrowsableAttributeFalse(pi))
          {
            SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Add(objName + "." + pi.Name);
          }
        }
      }
      #endregion
      
      #region ScalingType
      else if (obj is ScalingType)
      {
        string objName = objType.Name;
        SELDAVIKExpandableObjectConverterAttributes.ReadOnlyPropertyNames.Add(objName + ".ActiveType");
        if ((obj as ScalingType).ActiveObject == null)
        {
          SELDAVIKExpandableObjectConverterAttributes.ReadOnlyPropertyNames.Add(objName + ".ActiveObject");
        }
      }
      #endregion

      #region SensorType
      else if (obj is SensorType)
      {
        string objName = objType.Name;
        foreach (PropertyInfo pi in objType.GetProperties())
        {
          if (pi.Name == "ActiveObject")
          {
            // The active sensor object is processed recursively; an ISensorCommons implementation,
            // for example, keeps only ElectricalRange visible. A null ActiveObject reaches the
            // final else branch.
            AddHiddenPropertyNamesForEdit((obj as SensorType).ActiveObject);
          }
          else if (!IsPropertyBrowsableAttributeFalse(pi))
          {
            SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Add(objName + "." + pi.Name);
          }
        }
      }
      #endregion

      #region IRIG
      else if (obj is IRIG)
      {
        string objName = objType.Name;
        // Uses the property list of the ISensorCommons interface together with the IRIG type name.
        // This branch is tested before the ISensorCommons branch.
        foreach (PropertyInfo pi in typeof(ISensorCommons).GetProperties())
        {
          if (!IsPropertyBrowsableAttributeFalse(pi))
          {
            SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Add(objName + "." + pi.Name);
          }
        }
      }
      #endregion

      #region ISensorCommons
      else if (obj is ISensorCommons)
      {
        string objName = objType.Name;
        foreach (PropertyInfo pi in objType.GetProperties())
        {
          // ElectricalRange stays visible, and every other browsable property is hidden.
          if (pi.Name == "ElectricalRange")
          {
            continue;
          }

          if (!IsPropertyBrowsableAttributeFalse(pi))
          {
            SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Add(objName + "." + pi.Name);
          }
        }
      }
      #endregion

      #region CanBus
      else if (obj is CanBus)
      {
        CanBus canBus = obj as CanBus;
        string objName = objType.Name;
        // Keys for an AdditionalCanBus use the base type's name, so one set of keys serves both
        // bus types.
        if (canBus is AdditionalCanBus) objName = objType.BaseType.Name;
        foreach (PropertyInfo pi in objType.GetProperties())
        {
          if (pi.Name == "CanOutChannels")
          {
            continue;
          }

          if (!IsPropertyBrowsableAttributeFalse(pi))
          {
            SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Add(objName + "." + pi.Name);
          }
        }
        // Only the first CAN output channel is inspected: its transmission format and data-phase
        // speed are hidden when they hold c_AllowSentinels. A non-null CanOutChannels array must
        // have at least one element.
        if (canBus.CanOutChannels != null && (int)canBus.CanOutChannels[0].CanMessage.TransmissionFormat == c_AllowSentinels)
        {
          SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Add("CanMessage.TransmissionFormat");
        }
        if (canBus.CanOutChannels != null && (int)canBus.CanOutChannels[0].CanMessage.DataPhaseSpeed == c_AllowSentinels)
        {
          SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Add("CanMessage.DataPhaseSpeed");
        }
      }
      #endregion

      #region EtherCat
      else if (obj is EtherCAT)
      {
        EtherCAT etherCAT = obj as EtherCAT;
        string objName = objType.Name;
        SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Add(objName + "." + nameof(EtherCAT.EtherCatReceiveChannels));
        SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Add(objName + "." + nameof(EtherCAT.EtherCatTransmitChannels));
        // The sync manager layout is hidden when the connector helper reports it as unknown, and
        // the mapping is hidden when there are no transmit channels.
        if (m_ConnectorHelper.IsEtherCATSyncManagerLayoutUnknown(obj))
        {
          SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Add(objName + "." + nameof(EtherCAT.SyncManagerLayout));
        }
        if (etherCAT.EtherCatTransmitChannels == null)
        {
          SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Add(objName + "." + nameof(EtherCAT.Mapping));
        }

      }
      #endregion

      #region Profinet
      else if (obj is SELDAVIK.DeviceComponents.Profinet)
      {
        SELDAVIK.DeviceComponents.Profinet profinet = obj as SELDAVIK.DeviceComponents.Profinet;
        string objName = objType.Name;
        SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Add(objName + "." + nameof(SELDAVIK.DeviceComponents.Profinet.TransmitChannels));
      }
      #endregion

      #region XcpOnEthernet,MemoryMap
      else if (obj is XcpOnEthernet || obj is MemoryMap)
      {
        var isXcp = obj is XcpOnEthernet;
        var isMemoryMap = obj is MemoryMap;
        string objName = objType.Name;
        SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Add("Input.Number");
      }
      #endregion

      #region FiberConnector
      else if (obj is FiberConnector)
      {
        SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Add("SyncSignal.Number");
        SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Add("Sensor.Supply");
      }
      #endregion

      #region Special Math handling
      else if (obj is DeviceComponents.Math)
      {
        // For any math object the same fixed set of math type names gets its inputs and signals
        // hidden, whichever math type obj is.
        string objName = "AngleDifference";
        SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Add(objName + "." + "Inputs");
        SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Add(objName + "." + "Signals");
        objName = "AddMultiply";
        SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Add(objName + "." + "Inputs");
        SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Add(objName + "." + "Signals");
        objName = "Logic";
        SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Add(objName + "." + "Inputs");
        SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Add(objName + "." + "Signals");
        objName = "Matrix";
        SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Add(objName + "." + "Inputs");
        SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Add(objName + "." + "Signals");
        SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Add(objName + "." + "CoeffRows");
        objName = "PidModeDynamic";
        SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Add(objName + "." + "Input");
        objName = "PID";
        SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Add(objName + "." + "Inputs");
        SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Add(objName + "." + "Signals");
        objName = "RMS";
        SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Add(objName + "." + "Input");
        SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Add(objName + "." + "Signals");
        objName = "RotationalVibration";
        SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Add(objName + "." + "Input");
        SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Add(objName + "." + "Signals");
      }
      #endregion

      #region PeakMode
      else if (objType?.Name == "PeakInternalOnly")
      {
        // Matched by type name and tested before the Peak branch. Hides four of its properties,
        // plus Input of PeakMode and RunMode.
        var objName = objType.Name;
        var propertyNamesOfPeak = new string[] { "Input", "Signals", "Type", "Active" };
        if (!string.IsNullOrEmpty(objName))
        {
          foreach (string propertyName in propertyNamesOfPeak)
          {
            SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Add(objName + "." + propertyName);
          }
        }

        objName = "PeakMode";
        string propertyName1 = "Input";
        if (!string.IsNullOrEmpty(objName) && !string.IsNullOrEmpty(propertyName1))
        {
          SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Add(objName + "." + propertyName1);
        }

        objName = "RunMode";
        propertyName1 = "Input";
        if (!string.IsNullOrEmpty(objName) && !string.IsNullOrEmpty(propertyName1))
        {
          SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Add(objName + "." + propertyName1);
        }
      }
      #endregion

      #region Peak
      else if (obj is Peak)
      {
        // For peaks, the input, signals and signal control of Peak are hidden, as well as Input of
        // PeakMode and RunMode.
        string objName = "Peak";
        string propertyName1 = "Input";
        string propertyName2 = "Signals";
        string propertyName3 = "SignalCtrl";
        if (!string.IsNullOrEmpty(objName))
        {
          if (!string.IsNullOrEmpty(propertyName1))
          {
            SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Add(objName + "." + propertyName1);
          }
          if (!string.IsNullOrEmpty(propertyName2))
          {
            SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Add(objName + "." + propertyName2);
          }
          if (!string.IsNullOrEmpty(propertyName3))
          {
            SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Add(objName + "." + propertyName3);
          }
        }

        objName = "PeakMode";
        propertyName1 = "Input";
        if (!string.IsNullOrEmpty(objName) && !string.IsNullOrEmpty(propertyName1))
        {
          SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Add(objName + "." + propertyName1);
        }

        objName = "RunMode";
        propertyName1 = "Input";
        if (!string.IsNullOrEmpty(objName) && !string.IsNullOrEmpty(propertyName1))
        {
          SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Add(objName + "." + propertyName1);
        }
      }
      #endregion

      #region LimitSwitch
      else if (obj is LimitSwitch)
      {
        string objName = "LimitSwitch";
        SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Add(objName + "." + "Input");
        SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Add(objName + "." + "Signals");
        objName = "Signal";
        SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Add(objName + "." + "OutputUnit");
        SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Add(objName + "." + "OutputRate");
        SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Add(objName + "." + "Decimals");
      }
      #endregion

      #region DigitalIO
      else if (obj is Pin || obj is DigitalIn || obj is DigitalOut)
      {
        string objName = "Signal";
        SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Add(objName + "." + "OutputUnit");

        objName = "DigitalIn";
        SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Add(objName + "." + "Input");
        objName = "DigitalOut";
        SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Add(objName + "." + "Input");
      }
      #endregion

      #region AnalogOutChannel
      else if (obj is AnalogOutChannel)
      {
        string objName = objType.Name;

        if ((obj as AnalogOutChannel).FilterType != null)
        {
          if ((obj as AnalogOutChannel).FilterType.ActiveObject == null)
          {
            SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Add(objName + "." + "FilterType");
          }
        }
      }
      #endregion

      #region CanTransmissionSourceTypeMeasVal
      else if (obj is CanTransmissionSourceTypeMeasVal)
      {
        string objName = objType.Name;

        SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Add(objName + "." + nameof(CanTransmissionSourceTypeMeasVal.ArithmeticType));
        SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Add(objName + "." + nameof(CanTransmissionSourceTypeMeasVal.DataFormat));
        SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Add(objName + "." + nameof(CanTransmissionSourceTypeMeasVal.SignalLength));
        SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Add(objName + "." + nameof(CanTransmissionSourceTypeMeasVal.ValueOnError));
      }
      #endregion

      #region PTP
      else if (obj is TimeSource)
      {
        TimeSource timeSource = obj as TimeSource;
        // Applies only to PTP. UDP6Scope is hidden for any transport other than Ip6Udp and removed
        // from the hidden list for Ip6Udp. The Contains check stops repeated calls from adding it
        // twice.
        if (timeSource.ActiveType == eTimeSourceTypes.PTP)
        {
          #region UDP-IPv6
          const string objScopeName = nameof(PtpTimeSource) + "." + nameof(PtpTimeSource.UDP6Scope);
          if (timeSource.PTP.Transport != eTransport.Ip6Udp)
          {
            if (!SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Contains(objScopeName)) SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Add(objScopeName);
          }
          else
          {
            SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Remove(objScopeName);
          }
          #endregion
        }
      }
      #endregion

      #region Hidden: isTedsAvailable, sensorPresetting, Active, ...
      else
      {
        // Fallback for every other object, including null. TEDS options are always hidden, and the
        // connector source is hidden unless the IXVIVAN command-line option is set.
        SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Add("Sensor.TedsOptions");
        if (!CUtil.CommandLineArgs.IXVIVAN) SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Add("AnalogInChannel.ConnectorSource");
      }
      #endregion
    }

    /// <summary>
    /// Defines hidden Signal Properties in PropertyGrid for editing
    /// </summary>
    /// <param name="obj">prop object of SelectedObject in PropertyGrid</param>
    public void AddHiddenSignalPropertyNamesForEdit(object obj)
    {
      // Hides signal properties by object type: decimals and output of async signals; the sync
      // signal number of fiber connectors and power-supply additional connectors; and unit, rate
      // and decimals of the generic Signal for DAQ-trigger math, limit switches and digital IO.
      Type objType = obj?.GetType();

      #region AsyncSignal
      if (obj is AsyncSignal)
      {
        SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Add("AsyncSignal.Decimals");
        SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Add("AsyncSignal.Output");
      }
      #endregion

      #region SyncSignal
      else if (obj is FiberConnector || (obj is AdditionalConnector && (obj as AdditionalConnector).ActiveType == eAdditionalConnectorTypes.PowerSupply))
      {
        SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Add("SyncSignal.Number");
      }
      #endregion

      #region Math
      else if (obj is DeviceComponents.Math)
      {
        DeviceComponents.Math math = obj as DeviceComponents.Math;
        eMathTypes mathType = math.MathType.ActiveType;
        if (math.MathType.ActiveType == eMathTypes.DAQTrigger)
        {
          string objName = "Signal";
          SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Add(objName + "." + "OutputUnit");
          SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Add(objName + "." + "OutputRate");
          SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Add(objName + "." + "Decimals");
        }
      }
      #endregion

      #region Special LimitSwitch handling
      else if (obj is LimitSwitch)
      {
        string objName = "Signal";
        SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Add(objName + "." + "OutputUnit");
        SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Add(objName + "." + "OutputRate");
        SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Add(objName + "." + "Decimals");
      }
      #endregion

      #region Special DigitalIn / DigitalOut handling
      else if (obj is Pin || obj is DigitalIn || obj is DigitalOut)
      {
        string objName = "Signal";
        SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Add(objName + "." + "OutputUnit");
        SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Add(objName + "." + "OutputRate");
        SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Add(objName + "." + "Decimals");
      }
      #endregion
    }

    /// <summary>
    /// Defines hidden Properties in PropertyGrid for information
    /// </summary>
    public void AddHiddenDevicePropertyNamesForInfo()
    {
      // Passes a new default Device, so only the Device branch of AddHiddenPropertyNamesForInfo
      // applies, evaluated on default values.
      AddHiddenPropertyNamesForInfo(new Device());
    }
    /// <summary>
    /// Defines hidden Properties in PropertyGrid for information
    /// </summary>
    /// <param name="obj">prop object of SelectedObject in PropertyGrid</param>
    public void AddHiddenPropertyNamesForInfo(object obj)
    {
      AddHiddenSignalPropertyNamesForEdit(obj); // Operates internally only on Signal types...

      #region CanBus
      if (obj is CanBus || ((obj is Connector && (obj as Connector).ActiveType == eConnectorTypes.CanOpen))
        || ((obj is AdditionalConnector && (obj as AdditionalConnector).ActiveType == eAdditionalConnectorTypes.CanOpen)))
      {
        // The CAN bus is either obj itself or the bus of the CanOpen connector or additional
        // connector; the type test above guarantees one of these.
        CanBus canBus = obj as CanBus;
        if (canBus == null)
        {
          if (obj is Connector)
          {
            canBus = (obj as Connector).CanBus;
          }
          else if (obj is AdditionalConnector)
          {
            canBus = (obj as AdditionalConnector).CanBus;
          }
        }

        string objName = canBus.GetType().Name;
        if (canBus is AdditionalCanBus) objName = canBus.GetType().BaseType.Name;

        // Die Supply-Property des AdditionalCanBus erst mal verstecken, 
        // aber nicht für die Zukunft ausschließen
        if (canBus is AdditionalCanBus)
        {
          SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Add(objName + "." + "Supply");
        }

        // Falls es keine Parameter gibt, ausblenden dann
        if (canBus.Termination == null)
        {
          SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Add(objName + "." + "Termination");
        }
        // Default-Werte im CAN-Message Bereich wie AllowSentinels dürfen nicht sichtbar sein
        if (canBus.CanOutChannels != null && (int)canBus.CanOutChannels[0].CanMessage.TransmissionFormat == c_AllowSentinels)
        {
          SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Add("CanMessage.TransmissionFormat");
        }
        if (canBus.CanOutChannels != null && (int)canBus.CanOutChannels[0].CanMessage.DataPhaseSpeed == c_AllowSentinels)
        {
          SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Add("CanMessage.DataPhaseSpeed");
        }
      }
      #endregion

      #region Special treatment of LimitSwitch Signals PropertyGrid
      else if (obj is LimitSwitch || obj is Pin)
      {
        SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Add("Sensor.TedsOptions");
      }
      #endregion

      #region Special treatment of additional connector Sensor Supply, OutputUnit and AsyncSignal
      else if (obj is AdditionalConnector)
      {
        switch ((obj as AdditionalConnector).ActiveType)
        {
          case eAdditionalConnectorTypes.FrequencyOutput:
            {
              SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Add("OutputUnit.FollowSensor");
              SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Add("OutputUnit.Factor");
              SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Add("OutputUnit.Offset");
              SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Add("AsyncSignal.MaxRepTime");
            }
            break;
          case eAdditionalConnectorTypes.PowerSupply:
            {
              SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Add("Sensor.Supply");
            }
            break;
          default:
            {
            }
            break;
        }
      }
      #endregion

      #region Special treatment of EtherCatReceiveChannel OutputUnit and AsyncSignal
      else if (obj is EtherCatReceiveChannel)
      {
        SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Add("EtherCatReceiveChannel.OutputUnit");
        SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Add("EtherCatReceiveChannel.AsyncSignal");
      }
      #endregion

      #region Special treatment of Device
      else if (obj is Device)
      {
        var device = obj as Device;

        // The sample rate domain is hidden only by command-line option. The fieldbus mode is
        // hidden when the module holds c_AllowSentinels, and the input number when the device has
        // XCP over Ethernet.
        if (CUtil.CommandLineArgs.HideSampleRateDomain)
        {
          SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Add("SystemView.SampleRateDomain");
        }
        if ((int)device.System.FieldbusMode == c_AllowSentinels)
        {
          SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Add($"SystemView.{nameof(SystemView.FieldbusMode)}");
        }
        if (device.XcpOnEthernet != null)
        {
          SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Add("Input.Number");
        }
      }
      #endregion

    }
    
    public void SetUsedSampleRateDomainForPropertyGrid(SignalData signalData)
    {
      // Static setting read by the output rate converter. Modules without sample rate domain
      // information give Invalid; signalData, its Device and its System must not be null.
      SELDAVIKEditableDoubleConverterForOutputRate.SampleRateDomain = signalData.Device.System.SampleRateDomain?.CurrentState ?? eSampleRateDomain.Invalid;
    }

    /// <summary>
    /// Clears RO and hidden props. Necessary if an other modul tye (speedy) is selected
    /// </summary>
    public void ClearReadOnlyAndHiddenPropertyNames()
    {
      SELDAVIKExpandableObjectConverterAttributes.ReadOnlyPropertyNames.Clear();
      SELDAVIKExpandableObjectConverterAttributes.HiddenPropertyNames.Clear();
    }
    #endregion

    /// <summary>
    /// Collects the modules that fail DeviceHelper.IsCorrectFirmware and shows them in one alert.
    /// The text is assembled back to front with Insert at position 0: the module lines come first,
    /// then the update hint is inserted before them, then the singular or plural heading before
    /// that. The alert therefore reads heading, hint, modules. The log receives the same text with
    /// &lt;br/&gt; turned into line breaks.
    /// </summary>
    public void CheckForOldFirmware()
    {
      if (m_DeviceList.Count == 0) return;
      StringBuilder sbNotSupportedText = new StringBuilder();

      StringBuilder sbProblemText = new StringBuilder();
      int deviceCount = 0;
      int oldFwXCounter = 0;
      foreach (Device d in m_DeviceList.Values)
      {
        if (!DeviceHelper.IsCorrectFirmware(d.System))
        {
          sbNotSupportedText.AppendFormat(clsDevices_Resources.brModule_0_1_2X12, d.System.ModuleType, d.System.ModuleName, d.UUID);
          deviceCount++;
        }
      }

      if (deviceCount > 0)
      {
        sbNotSupportedText.Insert(0, clsDevices_Resources.brTo_be_able_to_use_all_features_please_update_to_a_more_recent_versionbr);
        if (deviceCount == 1)
        {
          sbNotSupportedText.Insert(0, clsDevices_Resources.The_following_module_has_an_outdated_firmware_version);
        }
        else // DeviceCount > 1
        {
          sbNotSupportedText.Insert(0, clsDevices_Resources.The_following_modules_have_outdated_firmware_versions);
        }
      }

      if (deviceCount > 0 || oldFwXCounter > 0)
      {
        CUtil.WriteLog(CUtil.eTraceType.Warning, 0, sbNotSupportedText.ToString().Replace("<br/>", "\n"));
        ShowAlert(sbNotSupportedText.ToString());
      }
    }

    /// <summary>
    /// True when each module offers more than one sample rate domain: the feature's first entry is
    /// itself a list of choices, and it must hold at least two. An empty device list counts as
    /// true.
    /// </summary>
    public bool CheckForAllHaveMultipleSampleRateDomainsAvailable()
    {
      if (m_DeviceList.Count == 0) return true;
      foreach (Device device in m_DeviceList.Values)
      {
        if (!device.Features.ContainsKey(eFeatureTypes.SampleRateDomain)) return false;
        IList features = device.Features[eFeatureTypes.SampleRateDomain];
        if (features.Count == 0) return false;
        if ((features[0] as IList).Count <= 1) return false;
      }
      return true;
    }

    public void CheckForSampleRateDomainRequestProblemAndAlert()
    {
      bool isRebooting;
      this.CheckForSampleRateDomainRequestProblemAndAlert(false, out isRebooting);
    }
    /// <summary>
    /// Alerts when modules use different sample rate domains or have not yet applied a requested
    /// one, and can offer a reboot. Without isAskForReboot the domain check calls
    /// AreAllSampleRateDomainsEqual(false); with it, the check calls
    /// AreAllSampleRateDomainsEqual(true). The heading depends on whether exactly two modules are
    /// connected.
    /// </summary>
    public void CheckForSampleRateDomainRequestProblemAndAlert(bool isAskForReboot, out bool isRebooting)
    {
      isRebooting = false;
      if (m_DeviceList.Count == 0) return;
      StringBuilder problem1 = new StringBuilder();
      StringBuilder problem2 = new StringBuilder();
      List<ulong> modules = new List<ulong>();

      bool positive = !isAskForReboot && !this.m_DeviceHelper.AreAllSampleRateDomainsEqual(false);
      bool negative = isAskForReboot && !this.m_DeviceHelper.AreAllSampleRateDomainsEqual(true);
      if (positive || negative)
      {
        if (m_DeviceList.Count == 2)
        {
          clsDevices_Resources.Culture = CUtil.English;
          CUtil.WriteLog(CUtil.eTraceType.Warning, 0, clsDevices_Resources.The_modules_use_different_sample_rate_domains);
          clsDevices_Resources.Culture = null;
          problem1.Insert(0, clsDevices_Resources.The_modules_use_different_sample_rate_domains);
        }
        else
        {
          clsDevices_Resources.Culture = CUtil.English;
          CUtil.WriteLog(CUtil.eTraceType.Warning, 0, clsDevices_Resources.At_least_one_module_uses_a_different_sample_rate_domain);
          clsDevices_Resources.Culture = null;
          problem1.Insert(0, clsDevices_Resources.At_least_one_module_uses_a_different_sample_rate_domain);
        }
      }

      foreach (Device device in m_DeviceList.Values)
      {
        if (!this.m_DeviceHelper.IsSampleRateDomainRequestSet(device.UUID))
        {
          problem2.AppendFormat(clsDevices_Resources.brModule_0_1_2X12, device.System.ModuleType, device.System.ModuleName, device.UUID);
          modules.Add(device.UUID);
        }
      }
      // isAskForReboot is a value parameter. Clearing it only skips the reboot question at the end
      // of this call when no module needs a reboot.
      if (modules.Count == 0)
      {
        isAskForReboot = false;
      }
      else
      {
        problem2.Insert(0, "<br/>");
        if (modules.Count == 1)
        {
          clsDevices_Resources.Culture = CUtil.English;
          CUtil.WriteLog(CUtil.eTraceType.Warning, 0, clsDevices_Resources.The_following_module_has_not_yet_set_the_requested_sample_rate_domain_and_needs_a_restart);
          CUtil.WriteLog(CUtil.eTraceType.Warning, 0, problem2.ToString().Replace("<br/>", "\n").Trim('\n'));
          clsDevices_Resources.Culture = null;
          problem2.Insert(0, clsDevices_Resources.The_following_module_has_not_yet_set_the_requested_sample_rate_domain_and_needs_a_restart);
        }
        else
        {
          clsDevices_Resources.Culture = CUtil.English;
          CUtil.WriteLog(CUtil.eTraceType.Warning, 0, clsDevices_Resources.The_following_modules_have_not_yet_set_the_requested_sample_rate_domain_and_need_a_restart);
          CUtil.WriteLog(CUtil.eTraceType.Warning, 0, problem2.ToString().Replace("<br/>", "\n").Trim('\n'));
          clsDevices_Resources.Culture = null;
          problem2.Insert(0, clsDevices_Resources.The_following_modules_have_not_yet_set_the_requested_sample_rate_domain_and_need_a_restart);
        }
      }

      // With module lines, the final text is the domain message, "<br/><br/>", the module heading,
      // "<br/>" and the module lines; without them it is the domain message alone. Example with
      // one pending module: problem1 + "<br/><br/>" + singular heading + "<br/>" + its line.
      if (problem2.Length > 0)
      {
        problem2.Insert(0, "<br/><br/>");
        problem2.Insert(0, problem1);
      }
      else
      {
        problem2.Append(problem1);
      }
      if (problem2.Length > 0)
      {
        ShowAlert(problem2.ToString());
      }

      if (isAskForReboot)
      {
        // isRebooting reports whether the user agreed and the restarts were issued.
        isRebooting = RebootModules(modules, clsDevices_Resources.Edit_sample_rate_domain, string.Format(clsDevices_Resources.Do_you_want_to_reboot_the_0_changed_modules, modules.Count));
      }
    }
    public void CheckForSampleRateSpeedModeProblem()
    {
      bool isRebooting;
      this.CheckForSampleRateSpeedModeProblem(false, out isRebooting);
    }
    /// <summary>
    /// Follows the same scheme as the sample rate domain check, for modules that offer the speed
    /// mode but have not applied the requested one.
    /// </summary>
    public void CheckForSampleRateSpeedModeProblem(bool isAskForReboot, out bool isRebooting)
    {
      isRebooting = false;
      if (m_DeviceList.Count == 0) return;
      StringBuilder problem1 = new StringBuilder();
      StringBuilder problem2 = new StringBuilder();
      List<ulong> modules = new List<ulong>();
      foreach (Device device in m_DeviceList.Values)
      {
        if (this.m_DeviceHelper.IsSampleRateSpeedModeAvailable(device.UUID) &&
          !this.m_DeviceHelper.IsSampleRateSpeedModeRequestSet(device.UUID))
        {
          problem2.AppendFormat(clsDevices_Resources.brModule_0_1_2X12, device.System.ModuleType, device.System.ModuleName, device.UUID);
          modules.Add(device.UUID);
        }
      }
      if (modules.Count == 0)
      {
        isAskForReboot = false;
      }
      else
      {
        problem2.Insert(0, "<br/>");
        if (modules.Count == 1)
        {
          clsDevices_Resources.Culture = CUtil.English;
          CUtil.WriteLog(CUtil.eTraceType.Warning, 0, clsDevices_Resources.The_following_module_has_not_yet_set_the_requested_sample_rate_speed_mode_and_needs_a_restart);
          CUtil.WriteLog(CUtil.eTraceType.Warning, 0, problem2.ToString().Replace("<br/>", "\n").Trim('\n'));
          clsDevices_Resources.Culture = null;
          problem2.Insert(0, clsDevices_Resources.The_following_module_has_not_yet_set_the_requested_sample_rate_speed_mode_and_needs_a_restart);
        }
        else
        {
          clsDevices_Resources.Culture = CUtil.English;
          CUtil.WriteLog(CUtil.eTraceType.Warning, 0, clsDevices_Resources.The_following_modules_have_not_yet_set_the_requested_sample_rate_speed_mode_and_need_a_restart);
          CUtil.WriteLog(CUtil.eTraceType.Warning, 0, problem2.ToString().Replace("<br/>", "\n").Trim('\n'));
          clsDevices_Resources.Culture = null;
          problem2.Insert(0, clsDevices_Resources.The_following_modules_have_not_yet_set_the_requested_sample_rate_speed_mode_and_need_a_restart);
        }
      }

      if (problem2.Length > 0)
      {
        problem2.Insert(0, "<br/><br/>");
        problem2.Insert(0, problem1);
      }
      else
      {
        problem2.Append(problem1);
      }
      if (problem2.Length > 0)
      {
        ShowAlert(problem2.ToString());
      }

      if (isAskForReboot)
      {
        isRebooting = RebootModules(modules, clsDevices_Resources.Edit_sample_rate_speed_mode, string.Format(clsDevices_Resources.Do_you_want_to_reboot_the_0_changed_modules, modules.Count));
      }
    }

    /// <summary>
    /// Filter devices without fieldbus mode from list
    /// </summary>
    /// <param name="uuids">list of selected devices</param>
    /// <returns>true if remaining devices are more than zero</returns>
    public bool FilterFieldbusModeSettingAvailable(List<ulong> uuids)
    {
      // Changes the caller's list. The first pass drops unknown UUIDs and modules whose fieldbus
      // mode is c_AllowSentinels, and does not affect the result. The second pass drops modules
      // whose mode is Disabled and makes the method return false if it removed any. Example: [A
      // sentinel, B disabled, C enabled] leaves [C] and returns false; a list of sentinel modules
      // only ends empty and returns true.
      uuids.RemoveAll(uuid => !m_DeviceList.ContainsKey(uuid) || (int)m_DeviceList[uuid].System.FieldbusMode == c_AllowSentinels); // no fieldbus for CX21
      int removed = uuids.RemoveAll(uuid => m_DeviceList[uuid].System.FieldbusMode == eFieldbusMode.Disabled); // some module types remove fieldbus modes if another kind of fieldbus is activated
      return removed == 0; // no (some) (more) modules to process 
    }

    /// <summary>
    /// A sync problem exists only when some but not all modules fail the firmware check: 1 of 3
    /// gives true, while 3 of 3 and 0 of 3 give false. Errors during the check are logged and count
    /// as passing.
    /// </summary>
    public bool IsSyncProblemPresent()
    {
      if (m_DeviceList.Count == 0) return false;

      int oldFwCounter = 0;
      foreach (Device device in m_DeviceList.Values)
      {
        try
        {
          if (!DeviceHelper.IsCorrectFirmware(device.System)) oldFwCounter++; // sync problem if one device does not supprt enough features
        }
        catch (Exception ex)
        {
          CUtil.WriteLog(CUtil.eTraceType.Warning, 0, "Error checking firmware version - {0}", ex.Message);
        }
      }

      // sync problem if all devices does not support enough features
      if (oldFwCounter > 0 && oldFwCounter == m_DeviceList.Count) oldFwCounter = 0;

      return oldFwCounter > 0;
    }

    /// <summary>
    /// True when the signal's module has at least one peak function. A missing AdditionalFunctions
    /// or PeakFunctions gives false.
    /// </summary>
    public bool HasPeakFunctions(SignalData signalData)
    {
      if (signalData.Device.AdditionalFunctions == null) return false;
      return
        signalData.Device.AdditionalFunctions.PeakFunctions != null &&
        signalData.Device.AdditionalFunctions.PeakFunctions.PeakCount > 0;
    }

    /// <summary>
    /// Writes obj as indented XML to fileName and reports success or failure in a message box.
    /// Objects with ConvertToXML(bool), called with false, or with a parameterless ConvertToXML are
    /// wrapped in an export root element. ErrorStatus objects and arrays go through XmlSerializer
    /// instead, and any other object stops with a message.
    /// </summary>
    public void SaveObjectAsXml(object obj, string fileName)
    {
      try
      {
        if (File.Exists(fileName))
        {
          File.Delete(fileName);
        }

        // Read "old" SELDAVIK.QuantumX dll custom object XML data
        MethodInfo meth = obj.GetType().GetMethod("ConvertToXML", new Type[] { typeof(bool) });
        bool isAssemblyMethod = meth != null;
        if (meth == null)
        {
          meth = obj.GetType().GetMethod("ConvertToXML", new Type[] { });
        }
        if (meth == null && !(obj is ErrorStatus) && !(obj is ErrorStatus[]))
        {
          CUtil.ShowMsgBox(clsDevices_Resources.Unable_to_save_the_data_due_to_a_missing_method, clsDevices_Resources.Save_XML, eMsgBoxButtons.OK, MessageBoxIcon.Hand);
          return;
        }

        StringBuilder sb = new StringBuilder();
        XmlWriterSettings settings = new XmlWriterSettings();
        settings.Indent = true;
        using (XmlWriter xml = XmlWriter.Create(sb, settings))
        {
          // Handle "old" SELDAVIK.QuantumX dll custom objects
          if (meth != null)
          {
            xml.WriteStartElement("QuantumX_Assistant_Export");
            xml.WriteRaw((string)meth.Invoke(obj, isAssemblyMethod ? new object[] { false } : null));
            xml.WriteEndElement();
            xml.WriteEndDocument();
            xml.Flush();
          }
          else
          {
            // Handle serializable custom objects if possible
            XmlSerializer serializer = new XmlSerializer(obj.GetType());
            serializer.Serialize(xml, obj);
            xml.Flush();
          }
        }
        // An XmlWriter over a StringBuilder declares utf-16. The declaration is rewritten because
        // StreamWriter writes UTF-8 by default.
        sb.Replace("utf-16", "utf-8");
        using (StreamWriter sw = new StreamWriter(fileName))
        {
          sw.Write(CUtil.GetNicelyFormattedXmlString(sb.ToString()));
        }

        clsDevices_Resources.Culture = CUtil.English;
        CUtil.WriteLog(CUtil.eTraceType.Info, 0, clsDevices_Resources.XML_saved);
        clsDevices_Resources.Culture = null;
        CUtil.ShowMsgBox(clsDevices_Resources.XML_saved, clsDevices_Resources.Save_XML, eMsgBoxButtons.OK, MessageBoxIcon.Asterisk);
      }
      catch (Exception ex)
      {
        CUtil.WriteLog(CUtil.eTraceType.Error, 0, "SaveObjectAsXml() - " + ex.Message);
        CUtil.ShowMsgBox(ex.Message, clsDevices_Resources.Save_XML, eMsgBoxButtons.OK, MessageBoxIcon.Hand);
      }
    }
    /// <summary>
    /// Exports every module when uuids is null or empty, has as many entries as there are modules,
    /// or starts with 0. Otherwise only the listed modules are exported, and an unknown UUID throws
    /// KeyNotFoundException from the sorted list.
    /// </summary>
    public void ExportDeviceXML(IList<ulong> uuids, string fileName)
    {
      if (uuids == null || uuids.Count == 0 || uuids.Count == m_DeviceList.Count || uuids[0] == 0)
      {
        QXSystem.ExportDeviceXML(fileName, m_DeviceList.Values);
      }
      else
      {
        List<Device> devices = new List<Device>();
        foreach (ulong uuid in uuids)
        {
          devices.Add(m_DeviceList[uuid]);
        }
        QXSystem.ExportDeviceXML(fileName, devices);
        devices.Clear();
      }
    }
    /// <summary>
    /// uuids maps each existing module (key) to the module in the file whose settings it receives
    /// (value); several keys may name the same source. Entries are removed as they are handled.
    /// Returns true when at least one module was assigned, and in that case rebuilds the signal
    /// lists. uuids needs at least one entry, because the progress step divides by its count.
    /// </summary>
    public bool ImportDeviceXML(string fileName, SortedList<ulong, ulong> uuids)
    {
      bool changed = false;
      if (m_DeviceList.Count == 0) return changed;

      string sStatus = DoGetStatusText();
      int start = 0;
      // Each assigned module advances progress twice by this step, using integer division.
      // Example: 3 entries give ((100 - 0) - 10) / 3 / 2 = 15, so 30 per module and 90 after
      // three; 4 entries give 11 and end at 88 before the final 90.
      int importProgress = ((100 - start) - 10) / uuids.Count / 2;
      // determine existence of multi mappings
      bool hasMultiMapping = false;
      // Multi-mapping is assumed when any connected module's first CAN bus has transmit mappings.
      // That bus belongs to the first additional connector, or to the first connector when there
      // is none. The flag is passed on to the import.
      foreach (Device device0 in m_DeviceList.Values)
      {
        CanBus canBus = null;
        if (device0.AdditionalConnectors != null && device0.AdditionalConnectors.Length > 0)
        {
          canBus = device0.AdditionalConnectors[0].CanBus;
        }
        else if (device0.Connectors != null && device0.Connectors.Length > 0)
        {
          canBus = device0.Connectors[0].CanBus;
        }
        if (canBus != null && canBus.CanTransmitMappings != null)
        {
          hasMultiMapping = true;
          break;
        }
      }
      foreach (Device device in QXSystem.ImportDeviceXML(fileName, hasMultiMapping))
      {
        ulong uuidNew = device.UUID;
        // All targets of this file module are handled: after each removal the values are searched
        // again until no match is left.
        int i = uuids.IndexOfValue(uuidNew);
        while (i >= 0)
        {
          start += importProgress;
          DoSetProgress(start);

          ulong uuidExisting = uuids.Keys[i];
          Device deviceExisting = m_DeviceList[uuidExisting];
          uuids.RemoveAt(i);

          DoSetStatusText(sStatus + " (" + uuidExisting + ")");
          string moduleType = deviceExisting.System.ModuleType;
          if (moduleType.StartsWith("MX410") || moduleType.StartsWith("MX411") || moduleType.StartsWith("MX403"))
          {
            // MX410 and MX411 have an additional XML section for special analog input modes.
            // If the import file has different values for at least one channel of a module, the Connectors
            // must be switched off before an assignment with different settings!!!!

            // Switch 0/1ch mode check
            bool isExisting = false;
            bool isNew = false;
            // Compares the speed mode of the first analog connector on each side; only a
            // difference triggers the switch-off.
            foreach (Connector connector in deviceExisting.Connectors)
            {
              if (connector.ActiveType == eConnectorTypes.Analog)
              {
                isExisting = connector.AnalogInChannel.SpeedMode == eExtendedSampleRateModes.Modes_0_1_Speed_256;
                break;
              }
            }
            foreach (Connector connector in device.Connectors)
            {
              if (connector.ActiveType == eConnectorTypes.Analog)
              {
                isNew = connector.AnalogInChannel.SpeedMode == eExtendedSampleRateModes.Modes_0_1_Speed_256;
                break;
              }
            }
            if (isNew != isExisting)
            {
              try
              {
                CUtil.WriteLog(CUtil.eTraceType.Info, 0, "{0} ({1:X12}) - turning off all connectors", "Import", uuidExisting);
                // A Device built with the module's connector count is assigned to switch all its
                // connectors off.
                Device deviceOff = new Device(deviceExisting.Connectors.Length);
                QXSystem.AssignConnectors(uuidExisting, deviceOff);
              }
              catch (Exception ex)
              {
                this.ProcessProblems("ImportDeviceXML(turn off)", uuidExisting, ex);
              }
            }
          }

          try
          {
            clsDevices_Resources.Culture = CUtil.English;
            CUtil.WriteLog(CUtil.eTraceType.Info, 0, clsDevices_Resources._0_1__assigning, "Import", uuidExisting);
            clsDevices_Resources.Culture = null;
            DoSetStatusText(string.Format(clsDevices_Resources._0_1__assigning, sStatus, uuidExisting));
            // Assign, reconnect and reread are each tried on their own. A failure goes through
            // ProcessProblems and the next step still runs.
            QXSystem.AssignDevice(uuidExisting, device);
          }
          catch (Exception ex)
          {
            this.ProcessProblems("ImportDeviceXML(assign)", uuidExisting, ex);
          }
          if (deviceExisting.Connectors != null && deviceExisting.Connectors.Length > 0)
          {
            try
            {
              clsDevices_Resources.Culture = CUtil.English;
              CUtil.WriteLog(CUtil.eTraceType.Info, 0, clsDevices_Resources._0_1__reconnecting, "Import", uuidExisting);
              clsDevices_Resources.Culture = null;
              DoSetStatusText(string.Format(clsDevices_Resources._0_1__reconnecting, sStatus, uuidExisting));
              // Reconnect runs only for modules that have connectors; "0" is the parameter of the
              // CONNECTORRECONNECT control.
              QXSystem.AssignCtrlParameters(uuidExisting, "CONNECTORRECONNECT", new string[] { "0" });
            }
            catch (Exception ex)
            {
              this.ProcessProblems("ImportDeviceXML(activate)", uuidExisting, ex);
            }
          }

          try
          {
            clsDevices_Resources.Culture = CUtil.English;
            CUtil.WriteLog(CUtil.eTraceType.Verbose, 0, clsDevices_Resources._0_1__reading, "Import", uuidExisting);
            clsDevices_Resources.Culture = null;
            DoSetStatusText(string.Format(clsDevices_Resources._0_1__reading, sStatus, uuidExisting));

            // Replaces the device object in the shared list with a fresh read, so the helpers see
            // the new instance. References to the old Device held elsewhere are not updated.
            m_DeviceList[uuidExisting] = QXSystem.ReadDevice(uuidExisting);
          }
          catch (Exception ex)
          {
            this.ProcessProblems("ImportDeviceXML(read)", uuidExisting, ex);
          }

          start += importProgress;
          DoSetProgress(start);

          // Lets the UI process pending messages, such as the queued progress and status events,
          // between modules.
          Application.DoEvents();

          if (!changed) changed = true;
          i = uuids.IndexOfValue(uuidNew);
        }
      }
      DoSetProgress(90);
      DoSetStatusText(sStatus);

      // Update SignalData(s)
      if (changed) m_ListTreeHelper.BuildInternalSignalLists();
      return changed;
    }

    /// <summary>
    /// Returns the imported Device array typed as object[], which array covariance allows. Returns
    /// null when the file does not exist.
    /// </summary>
    public object[] ImportDeviceXMLs(string fileName)
    {
      if (!File.Exists(fileName))
      {
        return null;
      }
      Device[] devices = QXSystem.ImportDeviceXML(fileName, true);
      return devices;
    }
    /// <summary>
    /// Returns the file's device only if it carries the requested UUID, otherwise null. A missing
    /// file also gives null.
    /// </summary>
    public object ImportDeviceXML(string fileName, ulong uuid)
    {
      if (!File.Exists(fileName))
      {
        return null;
      }
      Device device = QXSystem.ImportDeviceXML(fileName, uuid, true);
      if (device.UUID != uuid)
      {
        return null;
      }
      return device;
    }
    /// <summary>
    /// The configuration of one module as XML: the module as read by the device library, and on
    /// request the titles (signal path and name) of its signals.
    /// </summary>
    public XmlDocument GetModuleConfigurationFileXml(ulong uuid, bool includeTitles)
    {
      // Reads the configuration fresh from the module instead of using m_DeviceList.
      Device device = QXSystem.ReadDevice(uuid);
      XmlDocument doc = new XmlDocument();
      XmlElement root = doc.CreateElement("ModuleConfiguration");
      root.SetAttribute("UUID", SignalData.GetUuidInHex12(uuid));
      root.SetAttribute("ModuleType", device.System.ModuleType);
      root.SetAttribute("ModuleName", device.System.ModuleName);
      // Uses the platform firmware version when present, otherwise the system's.
      root.SetAttribute("FirmwareVersion", device.System.Platform?.FirmwareVersion ?? device.System.FirmwareVersion);
      doc.AppendChild(root);
      XmlDocumentFragment fragment = doc.CreateDocumentFragment();
      // The device XML is parsed into a fragment and appended under the root; malformed XML throws
      // XmlException here.
      fragment.InnerXml = device.ConvertToXML();
      root.AppendChild(fragment);
      if (includeTitles)
      {
        XmlElement titles = doc.CreateElement("Titles");
        // Titles come from all four full signal lists, not only the active ones, filtered by UUID.
        foreach (SignalData signalData in m_SignalDatas.Concat(m_AdditionalSignalDatas).Concat(m_FunctionalSignalDatas).Concat(m_DigitalIOSignalDatas))
        {
          if (signalData.UUID != uuid) continue;
          XmlElement title = doc.CreateElement("Title");
          title.SetAttribute("Path", signalData.SignalPath);
          title.InnerText = signalData.SignalName ?? string.Empty;
          titles.AppendChild(title);
        }
        root.AppendChild(titles);
      }
      return doc;
    }
    /// <summary>
    /// Copies file from path on the module into the temp directory under the same name, loads it,
    /// and deletes the copy in finally, also on success. uuid 0 returns null at once, and a copy
    /// that did not arrive returns null silently. Any exception is logged and shown unless
    /// isFailSilently is set.
    /// </summary>
    public static XmlDocument ReadXmlFromQxFile(ulong uuid, string path, string file, bool isFailSilently = false)
    {
      if (uuid == 0) return null;

      string tempDir = Path.GetTempPath();
      string qxDestFile = Path.Combine(tempDir, file);
      string sBuildExceptionString = null;
      try
      {
        QXSystem.ReadFile(uuid, file, path, tempDir);
        if (!File.Exists(qxDestFile)) return null;

        XmlDocument xmlDocument = new XmlDocument();
        // A null XmlResolver keeps the loader from fetching external DTDs or entities.
        xmlDocument.XmlResolver = null;
        xmlDocument.Load(qxDestFile);
        return xmlDocument;
      }
      catch (Exception ex)
      {
        sBuildExceptionString = CUtil.BuildExceptionString(ex);
      }
      finally
      {
        try
        {
          if (File.Exists(qxDestFile)) File.Delete(qxDestFile);
        }
        catch { }
      }

      if (!isFailSilently)
      {
        clsDevices_Resources.Culture = CUtil.English;
        CUtil.WriteLog(CUtil.eTraceType.Error, 0, clsDevices_Resources.Unable_to_load_the_XML_file_0_from_the_module + " - {1}", file, sBuildExceptionString);
        clsDevices_Resources.Culture = null;
        CUtil.ShowMsgBox(string.Format(clsDevices_Resources.Unable_to_load_the_XML_file_0_from_the_module, file), clsDevices_Resources.Load_XML_file, eMsgBoxButtons.OK, MessageBoxIcon.Hand);
      }

      return null;
    }

    /// <summary>
    /// Unpacks a ZIP from the module into temp files and loads the first .xml among them, comparing
    /// the extension case-insensitively. The first .bmp, .jpg or .png is kept by moving it one
    /// folder up. All other unpacked files are deleted in finally. The moved image stays on disk
    /// and is handed to the caller through imageFilePath.
    /// </summary>
    public static XmlDocument ReadXmlFromQxZipFile(ulong uuid, string qxPath, string zipFileName, out string xmlFile, out string imageFilePath)
    {
      xmlFile = null;
      imageFilePath = null;
      if (uuid == 0) return null;

      List<string> imageExtensions = new List<string>() { ".bmp", ".jpg", ".png" };
      string[] localTempFiles = null;
      try
      {
        localTempFiles = DeviceHelper.ReadAndUnpackQxZipFile(uuid, qxPath, zipFileName);
        if (localTempFiles != null && localTempFiles.Length > 0)
        {
          XmlDocument xmlDocument = new XmlDocument();
          xmlDocument.XmlResolver = null;
          string name = localTempFiles.FirstOrDefault(fp => Path.GetExtension(fp).Equals(".xml", StringComparison.OrdinalIgnoreCase));
          xmlDocument.Load(name);
          xmlFile = Path.GetFileName(name);
          imageFilePath = localTempFiles.FirstOrDefault(fp => imageExtensions.Contains(Path.GetExtension(fp).ToLowerInvariant()));
          if (!string.IsNullOrEmpty(imageFilePath))
          {
            try
            {
              // Inserting "\.." before the last backslash moves the image one level up. Example:
              // C:\T\x\img.png becomes C:\T\x\..\img.png, which GetFullPath turns into
              // C:\T\img.png. An existing file there is replaced, and on any failure imageFilePath
              // becomes null.
              string destPath = Path.GetFullPath(imageFilePath.Insert(imageFilePath.LastIndexOf('\\'), @"\.."));
              if (File.Exists(destPath))
              {
                File.Delete(destPath);
              }
              File.Move(imageFilePath, destPath);
              imageFilePath = destPath;
            }
            catch { imageFilePath = null; }
          }
          // The document is already in memory, so the temp files can be deleted in finally after
          // this return.
          return xmlDocument;
        }
      }
      catch (Exception ex)
      {
        clsDevices_Resources.Culture = CUtil.English;
        CUtil.WriteLog(CUtil.eTraceType.Error, 0, clsDevices_Resources.Unable_to_load_the_XML_file_0_from_the_module.Replace("XML", "ZIP") + " - {1}", zipFileName, CUtil.BuildExceptionString(ex));
        clsDevices_Resources.Culture = null;
        CUtil.ShowMsgBox(string.Format(clsDevices_Resources.Unable_to_load_the_XML_file_0_from_the_module.Replace("XML", "ZIP"), zipFileName), clsDevices_Resources.Load_XML_file, eMsgBoxButtons.OK, MessageBoxIcon.Hand);
      }
      finally
      {
        if (localTempFiles != null)
        {
          foreach (string fileName in localTempFiles)
          {
            try
            {
              if (File.Exists(fileName)) File.Delete(fileName);
            }
            catch { }
          }
        }
      }

      return null;
    }
    /// <summary>
    /// Reads the first unpacked file of the ZIP as text, whatever its extension, and returns it
    /// with its file name. Temp files are deleted afterwards. Errors are logged and shown, and the
    /// result is then null.
    /// </summary>
    public static string ReadTextFromQxZipFile(ulong uuid, string qxPath, string zipFileName, out string textFileName)
    {
      textFileName = null;
      if (uuid == 0) return null;

      string[] localTempFiles = null;
      try
      {
        localTempFiles = DeviceHelper.ReadAndUnpackQxZipFile(uuid, qxPath, zipFileName);
        if (localTempFiles != null && localTempFiles.Length > 0)
        {
          string name = localTempFiles.FirstOrDefault();
          string text;
          using (StreamReader sr = new StreamReader(name))
          {
            text = sr.ReadToEnd();
          }
          textFileName = Path.GetFileName(name);
          return text;
        }
      }
      catch (Exception ex)
      {
        clsDevices_Resources.Culture = CUtil.English;
        CUtil.WriteLog(CUtil.eTraceType.Error, 0, clsDevices_Resources.Unable_to_load_the_XML_file_0_from_the_module.Replace("XML", "ZIP") + " - {1}", zipFileName, CUtil.BuildExceptionString(ex));
        clsDevices_Resources.Culture = null;
        CUtil.ShowMsgBox(string.Format(clsDevices_Resources.Unable_to_load_the_XML_file_0_from_the_module.Replace("XML", "ZIP"), zipFileName), clsDevices_Resources.Load_XML_file.Replace("XML", "ZIP"), eMsgBoxButtons.OK, MessageBoxIcon.Hand);
      }
      finally
      {
        if (localTempFiles != null)
        {
          foreach (string fileName in localTempFiles)
          {
            try
            {
              if (File.Exists(fileName)) File.Delete(fileName);
            }
            catch { }
          }
        }
      }

      return null;
    }

    public void MultipleSettingsBeginStandard()
    {
      this.MultipleSettingsBegin(eMultipleSettingsType.Standard);
    }
    public void MultipleSettingsBeginCanIn()
    {
      this.MultipleSettingsBegin(eMultipleSettingsType.CanIn);
    }
    public void MultipleSettingsBeginEtherCat()
    {
      this.MultipleSettingsBegin(eMultipleSettingsType.EtherCatReceive);
    }
    /// <summary>
    /// Opens a batch. From now on setters record the affected modules and connectors through
    /// CheckAddMultipleSettings instead of writing them, and MultipleSettingsEnd writes them. The
    /// collection of modules starts empty.
    /// </summary>
    public void MultipleSettingsBegin(eMultipleSettingsType type)
    {
      m_MultipleSettingsType = type;
      m_IsDoMultipleSettings = true;
      m_ListTreeHelper.MultipleDevices.Clear();
    }
    /// <summary>
    /// Records the signal's connector as a two-digit suffix in the module's entry, each connector
    /// once. Example: connectors 3, 0 and 3 give ".03.00". Does nothing outside a batch.
    /// </summary>
    public void CheckAddMultipleSettings(SignalData signalData)
    {
      if (!m_IsDoMultipleSettings) return;
      ulong uuid = signalData.UUID;
      string connectorNo = $".{signalData.ConnectorNo:00}";
      if (!m_ListTreeHelper.MultipleDevices.ContainsKey(uuid)) m_ListTreeHelper.MultipleDevices.Add(uuid, String.Empty);

      if (!m_ListTreeHelper.MultipleDevices[uuid].Contains(connectorNo))
      {
        m_ListTreeHelper.MultipleDevices[uuid] += connectorNo;
      }
    }
    /// <summary>
    /// Ends the batch. For each recorded module it writes the affected part of the local device
    /// object, unless isCanceled is set, and then rereads that part from the module into the same
    /// objects. Finally it rebuilds the signal lists and clears the collection. Write and read
    /// failures are reported per module and do not stop the others.
    /// </summary>
    public void MultipleSettingsEnd(bool isCanceled = false)
    {
      m_IsDoMultipleSettings = false;
      m_IsAlreadyWarned = false;
      if (m_ListTreeHelper.MultipleDevices.Count == 0) return;
      String sStatus = DoGetStatusText();
      foreach (ulong uuid in m_ListTreeHelper.MultipleDevices.Keys)
      {
        Device device = m_DeviceList[uuid];
        // The batch kind can change per module. isFw turns Standard into CanIn and AddConn into
        // CanTrans. isCx27 requires the type prefix and a CanOpen first connector; it turns
        // Standard into CanIn when only connector 0 was recorded, and into AIn when connector 0
        // was not recorded. isCx21 turns Standard into EtherCatReceive.
        bool isFw = device.System.ModuleType.StartsWith("MX471");
        bool isCx27 = device.System.ModuleType.StartsWith("MX840") && device.Connectors[0].ActiveType == eConnectorTypes.CanOpen;
        bool isFs = device.System.ModuleType.StartsWith("MXFS");
        bool isCx21 = device.System.ModuleType.StartsWith("CX27");
        eMultipleSettingsType settingsType = m_MultipleSettingsType;
        if (isFw)
        {
          if (m_MultipleSettingsType == eMultipleSettingsType.Standard)
          {
            settingsType = eMultipleSettingsType.CanIn;
          }
          else if (m_MultipleSettingsType == eMultipleSettingsType.AddConn)
          {
            settingsType = eMultipleSettingsType.CanTrans;
          }
        }
        else if (isCx27)
        {
          if (m_MultipleSettingsType == eMultipleSettingsType.Standard)
          {
            String connections = m_ListTreeHelper.MultipleDevices[uuid];
            if (connections.Contains(".00"))
            {
              if (connections.Length == 3) // nur MX840BR00
              {
                settingsType = eMultipleSettingsType.CanIn;
              }
            }
            else // für CX27 - MX840BR[01,02,...]
            {
              settingsType = eMultipleSettingsType.AIn;
            }
          }
        }
        else if (isCx21)
        {
          if (m_MultipleSettingsType == eMultipleSettingsType.Standard)
          {
            settingsType = eMultipleSettingsType.EtherCatReceive;
          }
        }
        if (!isCanceled)
        {
          // Konfigurationseinstellung schreiben, einzeln bei Fehler neusetzen
          try
          {
            DoSetStatusText(string.Format(clsDevices_Resources._0__setting_device_1, sStatus, uuid));
            switch (settingsType)
            {
              case eMultipleSettingsType.Standard:
                if (isCx27)
                {
                  // For isCx27 the connectors are written from a clone whose CAN bus baud rate,
                  // timing, channels, mappings, error mode and CAN FD settings are cleared.
                  // AssignConnectors thus receives the connectors without them, while the local
                  // device keeps its values.
                  Device clone = ((XmlParamBase)device).Clone() as Device;
                  CanBus cb = clone.Connectors[0].CanBus;
                  cb.Baudrate = null;
                  cb.SamplePointRatio = null;
                  cb.Sjw = null;
                  cb.CanOutChannels = Array.Empty<CanOutChannel>();
                  cb.CanTransmitChannels = Array.Empty<CanTransmitChannel>();
                  cb.CanTransmitMappings = null;
                  cb.ErrorMode = null;
                  cb.CanFD = null;
                  cb.CanFDProtocol = null;
                  QXSystem.AssignConnectors(uuid, clone);
                }
                else if (isFs)
                {
                  // für MXFS muss immer nur device.AdditionalConnectors[connectorNos[0]...[n]] geschrieben werden
                  AdditionalConnector[] acs = device.AdditionalConnectors.Where(ac => m_ListTreeHelper.MultipleDevices[uuid].Contains(string.Format(".{0:00}", ac.Number))).ToArray();
                  // Example: ".02.05" writes the additional connectors numbered 2 and 5.
                  QXSystem.AssignAdditionalConnectors(uuid, acs);
                }
                else
                {
                  QXSystem.AssignConnectors(uuid, device);
                }
                break;
              case eMultipleSettingsType.AIn:
                QXSystem.AssignAInConnectors(uuid, device.Connectors);
                break;
              case eMultipleSettingsType.AddFuncs:
                QXSystem.AssignAdditionalFunctions(uuid, device.AdditionalFunctions);
                break;
              case eMultipleSettingsType.Peak:
                QXSystem.AssignPeakFunctions(uuid, device.AdditionalFunctions.PeakFunctions);
                break;
              case eMultipleSettingsType.Math:
                QXSystem.AssignMathFunctions(uuid, device.AdditionalFunctions.MathFunctions);
                break;
              case eMultipleSettingsType.LimitSwitch:
                QXSystem.AssignLimitSwitchFunctions(uuid, device.AdditionalFunctions.LimitSwitchFunctions);
                break;
              case eMultipleSettingsType.AddConn:
              case eMultipleSettingsType.AOut:
              case eMultipleSettingsType.ProfinetTrans:
                QXSystem.AssignAdditionalConnectors(uuid, device.AdditionalConnectors);
                break;
              case eMultipleSettingsType.EtherCatReceive:
                // Writes only the connectors recorded for this module; AssignConnectorWise decides
                // which errors stop the module.
                AssignConnectorWise(uuid, connectorNo => {
                  QXSystem.AssignEtherCatReceiveChannels(uuid, connectorNo, device.AdditionalConnectors[connectorNo].EtherCAT.EtherCatReceiveChannels);
                });
                break;
              case eMultipleSettingsType.EtherCatTrans:
                AssignConnectorWise(uuid, connectorNo => {
                  QXSystem.AssignEtherCatTransmitChannels(uuid, connectorNo, device.AdditionalConnectors[connectorNo].EtherCAT.EtherCatTransmitChannels);
                });
                break;
              case eMultipleSettingsType.CanIn:
                if (!isFw)
                {
                  QXSystem.AssignCanInChannels(uuid, 0, device.Connectors[0].CanBus.CanInChannels);
                }
                else
                {
                  AssignConnectorWise(uuid, connectorNo => {
                    QXSystem.AssignCanInChannels(uuid, connectorNo, device.AdditionalConnectors[connectorNo].CanBus.CanInChannels);
                  });
                }
                break;
              case eMultipleSettingsType.CanTrans:
                if (!isFw)
                {
                  AssignCanOut(uuid, 0, device.Connectors[0].CanBus);
                }
                else
                {
                  AssignConnectorWise(uuid, connectorNo => {
                    AssignCanOut(uuid, connectorNo, device.AdditionalConnectors[connectorNo].CanBus);
                  });
                }
                break;
              case eMultipleSettingsType.XcpOnEthernetMemoryMapping:
                QXSystem.AssignXcpOnEthernet(uuid, device.XcpOnEthernet);
                break;
              case eMultipleSettingsType.DigitalIO:
                QXSystem.AssignDigitalIOPins(uuid, device.DigitalIOPins);
                break;
              default:
                CUtil.ShowMsgBox("Unknown type " + m_MultipleSettingsType, "MultipleSettingsEnd (assign)", eMsgBoxButtons.OK, MessageBoxIcon.Hand);
                break;
            }
          }
          catch (Exception ex)
          {
            this.ProcessProblems("MultipleSettingsEnd (assign)", uuid, ex);
          }
        }
        else
        {
          CUtil.WriteLog(CUtil.eTraceType.Info, 0, "Hint: Multi-assignment has been canceled, reloading affected settings.");
        }
        // Konfigurationseinstellung nach den Schreiben neu lesen
        try
        {
          // The read-back also runs after a cancel. It reloads the local objects from the module
          // and overwrites any changes that were not sent.
          DoSetStatusText(string.Format(clsDevices_Resources._0__reading_device_1, sStatus, uuid));     
          switch (settingsType)
          {
            case eMultipleSettingsType.Standard:
              if (!isFs)
              {
                // Standard rereads every connector, not only the recorded ones; for isFs all
                // additional connectors are reread instead.
                for (int no = 0, count = device.Connectors.Length; no < count; no++)
                {
                  device.Connectors[no].ConvertFromXML(QXSystem.ReadConnector(uuid, no).ConvertToXML());
                }
              }
              else
              {
                // für MXFS wird immer nur device.AdditionalConnectors[0..7] (je nach Grundkonfiguration) gelesen
                for (int no = 0, count = device.AdditionalConnectors.Length; no < count; no++)
                {
                  device.AdditionalConnectors[no].ConvertFromXML(QXSystem.ReadAdditionalConnector(uuid, no).ConvertToXML());
                }
              }
              break;
            case eMultipleSettingsType.AIn:
              for (int no = 0, count = device.Connectors.Length; no < count; no++)
              {
                Connector connector = device.Connectors[no];
                // CanOpen connectors are skipped in this read.
                if (connector.ActiveType != eConnectorTypes.CanOpen)
                {
                  connector.ConvertFromXML(QXSystem.ReadConnector(uuid, no).ConvertToXML());
                }
              }
              break;
            case eMultipleSettingsType.AddFuncs:
              device.AdditionalFunctions.ConvertFromXML(QXSystem.ReadAdditionalFunctions(uuid).ConvertToXML());
              break;
            case eMultipleSettingsType.Peak:
              device.AdditionalFunctions.PeakFunctions.ConvertFromXML(QXSystem.ReadPeakFunctions(uuid).ConvertToXML());
              break;
            case eMultipleSettingsType.Math:
              device.AdditionalFunctions.MathFunctions.ConvertFromXML(QXSystem.ReadMathFunctions(uuid).ConvertToXML());
              break;
            case eMultipleSettingsType.LimitSwitch:
              device.AdditionalFunctions.LimitSwitchFunctions.ConvertFromXML(QXSystem.ReadLimitSwitchFunctions(uuid).ConvertToXML());
              break;
            case eMultipleSettingsType.AddConn:
            case eMultipleSettingsType.AOut:
            case eMultipleSettingsType.ProfinetTrans:
              AdditionalConnector[] additionalConnectors = QXSystem.ReadAdditionalConnectors(uuid);
              // Each read connector is copied into the local one at the same index, so the local
              // device must hold at least as many additional connectors as the module reports.
              for (int no = 0; no < additionalConnectors.Length; no++)
              {
                device.AdditionalConnectors[no].ConvertFromXML(additionalConnectors[no].ConvertToXML());
              }
              break;
            case eMultipleSettingsType.EtherCatReceive:
              ReadConnectorWise(uuid, connectorNo =>
              {
                var readChannels = QXSystem.ReadEtherCatReceiveChannels(uuid, connectorNo);
                var writeChannels = device.AdditionalConnectors[connectorNo].EtherCAT.EtherCatReceiveChannels;
                writeChannels.ConvertFromXML(readChannels);
              });
              break;
            case eMultipleSettingsType.EtherCatTrans:
              ReadConnectorWise(uuid, connectorNo =>
              {
                var readChannels = QXSystem.ReadEtherCatTransmitChannels(uuid, connectorNo);
                var writeChannels = device.AdditionalConnectors[connectorNo].EtherCAT.EtherCatTransmitChannels;
                writeChannels.ConvertFromXML(readChannels);
              });
              break;
            case eMultipleSettingsType.CanIn:
              if (!isFw)
              {
                CanInChannel[] canInChannels = QXSystem.ReadCanInChannels(uuid, 0);
                IXmlParamSupport[] writeChannels = device.Connectors[0].CanBus.CanInChannels;
                writeChannels.ConvertFromXML(canInChannels);
              }
              else
              {
                ReadConnectorWise(uuid, connectorNo =>
                {
                  CanInChannel[] readChannels = QXSystem.ReadCanInChannels(uuid, connectorNo);
                  IXmlParamSupport[] writeChannels = device.AdditionalConnectors[connectorNo].CanBus.CanInChannels;
                  writeChannels.ConvertFromXML(readChannels);
                });
              }
              break;
            case eMultipleSettingsType.CanTrans:
              if (!isFw)
              {
                ReadCanOut(uuid, 0, device.Connectors[0].CanBus);
              }
              else
              {
                ReadConnectorWise(uuid, connectorNo =>
                {
                  ReadCanOut(uuid, connectorNo, device.AdditionalConnectors[connectorNo].CanBus);
                });
              }
              break;
            case eMultipleSettingsType.XcpOnEthernetMemoryMapping:
              {
                XcpOnEthernet xcp = QXSystem.ReadXcpOnEthernet(uuid);
                if (xcp != null)
                  device.XcpOnEthernet.ConvertFromXML(xcp.ConvertToXML());
                break;
              }
            case eMultipleSettingsType.DigitalIO:
              {
                DigitalIOPins digitalIO = QXSystem.ReadDigitalIOPins(uuid);
                if (digitalIO != null)
                  device.DigitalIOPins.ConvertFromXML(digitalIO.ConvertToXML());
                break;
              }
            default:
              CUtil.ShowMsgBox("Unknown type " + m_MultipleSettingsType, "MultipleSettingsEnd (read)", eMsgBoxButtons.OK, MessageBoxIcon.Hand);
              break;
          }
        }
        catch (Exception ex)
        {
          this.ProcessProblems("MultipleSettingsEnd (read)", uuid, ex);
        }
      }

      // Update SignalData(s)
      m_ListTreeHelper.BuildInternalSignalLists();
      m_ListTreeHelper.MultipleDevices.Clear();
    }


    /// <summary>
    /// Runs assignAction for each connector number recorded for uuid. Splitting ".00.03" on '.'
    /// gives "", "00" and "03"; the empty part is skipped, leaving 0 and 3. Exceptions whose
    /// message starts with '#' followed by anything but '-' are reported, and the next connector
    /// continues. All others are rethrown to MultipleSettingsEnd and end this module's write.
    /// </summary>
    private void AssignConnectorWise(ulong uuid, Action<int> assignAction)
    {
      string[] connectorNos = m_ListTreeHelper.MultipleDevices[uuid].Split('.');
      foreach (string connectorNo in connectorNos)
      {
        int i;
        if (string.IsNullOrEmpty(connectorNo) || !int.TryParse(connectorNo, out i)) continue;
        try
        {
          assignAction?.Invoke(i);
        }
        catch (Exception ex)
        {
          if (!ex.Message.StartsWith("#") || ex.Message.StartsWith("#-")) throw;
          this.ProcessProblems("MultipleSettingsEnd (assign)", uuid, ex);
        }
      }
    }

    /// <summary>
    /// Parses like AssignConnectorWise but has no error handling per connector: the first exception
    /// ends the remaining reads of the module.
    /// </summary>
    private void ReadConnectorWise(ulong uuid, Action<int> readAction)
    {
      string[] connectorNos = m_ListTreeHelper.MultipleDevices[uuid].Split('.');
      foreach (string connectorNo in connectorNos)
      {
        int i;
        if (string.IsNullOrEmpty(connectorNo) || !int.TryParse(connectorNo, out i)) continue;
        readAction?.Invoke(i);
      }
    }

    /// <summary>
    /// Installs the static Measure hooks of the value editors, or removes them when signalData is
    /// null. Because the hooks are static, the last call wins across all instances.
    /// </summary>
    public void InitGetValueEditor(SignalData signalData)
    {
      if (signalData == null)
      {
        m_GetValueEditorSignalData = null;
        GetValueEditor<double>.ButtonText = string.Empty;
        GetValueEditor<double>.GetValueFunction = null;
        MeasureElectricalValueHelper.MeasureValueFunction = null;
      }
      else
      {
        m_GetValueEditorSignalData = signalData;
        GetValueEditor<double>.ButtonText = clsDevices_Resources.Measure;
        GetValueEditor<double>.GetValueFunction = this.GetValue;
        MeasureElectricalValueHelper.MeasureValueFunction = this.GetValue;
      }
    }

    /// <summary>
    /// Stops any running acquisition first. In graph mode it subscribes each valid signal, applies
    /// per-module packet rates and starts acquisition; in single-shot mode it only marks the
    /// measurement as running. If nothing is running afterwards, the active modules are probed and
    /// unreachable ones are reported lost.
    /// </summary>
    protected internal void StartMeasurement()
    {
      // Falls noch eine Messung lief, diese beenden
      try
      {
        QXSimpleDAQ.StopDAQ();
      }
      catch (Exception ex)
      {
        CUtil.WriteLog(CUtil.eTraceType.Error, 0, "StartMeasurement(StopDAQ) - {0}", ex.Message);
      }

      CUtil.WriteLog(CUtil.eTraceType.Info, 0, "Start measurement - {0:HH:mm:ss.FFF}", DateTime.Now);

      if (m_IsGraphMeasurement)
      {
        // Graph mode without subscriptions returns at once: the measurement stays not running and
        // the lost-module check is skipped.
        if (m_Subscriptions.Count == 0)
        {
          return;
        }

        // Copy of the configured packet rates. Each module's entry is removed at its first
        // subscribed signal, so its rate is set at most once.
        Dictionary<ulong, uint> oldPacketRates = new Dictionary<ulong, uint>(m_EthernetPacketRates);
        int number = 0;
        foreach (SignalData signalData in m_Subscriptions)
        {
          if (signalData.IsValidSignal)
          {
            try
            {
              // The buffer holds four times the output rate in values, capped at
              // MAX_DATA_BUF_VALUES; without a known rate the cap itself is used. Example: 1200
              // gives 4800, and 200000 gives 800000, capped to 500000.
              uint bufferSize = MAX_DATA_BUF_VALUES; // Inital buffer size
              double outputRate = double.NaN;
              if (signalData.IsAnalogInChannel || signalData.IsFiberChannel)
              {
                outputRate = signalData.SyncSignal.OutputRate ?? double.NaN;
              }
              else if (signalData.Signal != null)
              {
                outputRate = signalData.Signal.OutputRate;
              }
              if (!double.IsNaN(outputRate))
              {
                bufferSize = (uint)System.Math.Min(outputRate * 4, MAX_DATA_BUF_VALUES);
              }
              if (signalData.SignalReference != null)
              {
                // Try set subscription
                QXSimpleDAQ.SubscribeSignal(signalData.UUID, signalData.SignalReference, number++, bufferSize);

                // Temporarily set the GigE publish rate for older firmware or send single UDP messages for newer firmware if > SFP
                if (oldPacketRates.ContainsKey(signalData.UUID))
                {
                  uint oldPacketRate = oldPacketRates[signalData.UUID];
                  oldPacketRates.Remove(signalData.UUID);
                  // A stored rate of 60 is not set; any other rate goes to the reflected setter if
                  // it exists.
                  if (oldPacketRate != 60)
                  {
                    m_QXSimpleDaqSetDevicePacketRate?.Invoke(null, new object[] { signalData.UUID, oldPacketRate });
                  }
                }
              }
            }
            catch (SubscribeSignalFailedException ex)
            {
              CUtil.WriteLog(CUtil.eTraceType.Warning, (int)eException.IGNORE, ex.Message + (ex.InnerException == null ? string.Empty : Environment.NewLine + ex.InnerException.Message));

              // Force overall GRAPHPOLL failing (it seems strange, but: It is true)
              try
              {
                QXSimpleDAQ.StopDAQ();
              }
              catch { }
              break;
            }
            catch (Exception ex)
            {
              CUtil.WriteLog(CUtil.eTraceType.Warning, (int)eException.IGNORE, CUtil.BuildExceptionString(ex));

              // Force overall GRAPHPOLL failing (it seems strange, but: It is true)
              try
              {
                QXSimpleDAQ.StopDAQ();
              }
              catch { }
              break;
            }
          }
        }

        try
        {
          // Falls globale Graphpoll Subscription fehlschlägt (bei GigE relati am Anfang einer Messung häufig der Fall), der Messung aborten
          QXSimpleDAQ.StartDAQ();
          // A successful start also clears IsNewConnection, so the following value reads do not
          // restart the measurement.
          m_IsMeasurementRunning = true;
          m_IsNewConnection = false;
        }
        catch (StartDAQFailedException ex)
        {
          // Nur 0 Retries, da es sich bei Graphpoll Fehlern um harte Problems (Timeout/Verbindung) oder File-Streaming Probleme handelt
          if (m_StartDaqRetryCounter == 0)
          {
            // Problems are shown only when no retry is pending.
            this.ProcessDaqProblems("StartMeasurement", ex);
          }

          try
          {
            QXSimpleDAQ.StopDAQ();
          }
          catch { }
        }
        catch (Exception ex)
        {
          CUtil.WriteLog(CUtil.eTraceType.Warning, (int)eException.IGNORE, CUtil.BuildExceptionString(ex));

          try
          {
            QXSimpleDAQ.StopDAQ();
          }
          catch { }
        }
      }
      else
      {
        // Single-shot mode starts nothing on the modules here; GetSingleshotValues reads each
        // module on demand.
        m_IsMeasurementRunning = true;
        m_IsNewConnection = false;
      }

      // With retries left, the whole start is repeated recursively and this call returns.
      if (!m_IsMeasurementRunning && m_StartDaqRetryCounter > 0)
      {
        CUtil.WriteLog(CUtil.eTraceType.Info, (int)eException.IGNORE, "No success -> retrying StartDAQ");
        m_StartDaqRetryCounter--;
        this.StartMeasurement();
        return;
      }

      m_StartDaqRetryCounter = 0; // reset for next loop

      // Test auf Geräteverlust
      if (!m_IsMeasurementRunning)
      {
        // Every active module whose name cannot be read is reported lost in one DoDeviceLost call.
        // Modules already known as lost are not probed.
        List<ulong> lostDeviceUuids = new List<ulong>();
        foreach (ulong uuid in m_ListTreeHelper.ActiveUuids)
        {
          try
          {
            if (!m_DeviceHelper.IsLostDevice(uuid))
              QXSystem.ReadModuleName(uuid);
          }
          catch
          {
            if (this.m_DeviceList.ContainsKey(uuid)) lostDeviceUuids.Add(uuid);
          }
        }

        if (lostDeviceUuids.Count > 0)
        {
          DoDeviceLost(lostDeviceUuids.ToArray());
        }
      }
    }

    /// <summary>
    /// Returns true only if a measurement was running and StopDAQ succeeded. The running flag is
    /// cleared before stopping, so it is false even when StopDAQ throws. A busy TEDS worker is
    /// asked to cancel, without waiting for it.
    /// </summary>
    protected internal bool StopMeasurement()
    {
      bool stopped = false;
      if (!m_IsMeasurementRunning) return stopped;
      CUtil.WriteLog(CUtil.eTraceType.Info, 0, "Stop measurement - {0:HH:mm:ss.FFF}", DateTime.Now);
      m_IsMeasurementRunning = false;
      try
      {
        QXSimpleDAQ.StopDAQ();
        stopped = true;
      }
      catch (Exception ex)
      {
        CUtil.WriteLog(CUtil.eTraceType.Error, 0, "StopMeasurement - {0}", ex.Message);
      }

      // Kann sein, dass die Messung gestoppt wurde, weil die Seite mit den Signalen nicht sichtbar ist.
      // Dann wird beim Stoppen auch gleich der TEDS-Refresh mit gestoppt. Das muss aber wieder neu gestartet
      // werden!
      if (m_RefreshTedsBackgroundWorker.IsBusy)
      {
        m_RefreshTedsBackgroundWorker.CancelAsync();
      }

      return stopped;
    }

    /// <summary>
    /// Überprüft zur Sicherheit, ob für jeden Wert auch eine zugeordnete MeasureItem-Instanz vorhanden ist.
    /// Wird i.d.R. nur im Fehlerfall aufgerufen
    /// </summary>
    protected internal void CheckSingleshotValueSize()
    {
      int sumOfMeasuringValues = 0;
      int sumOfMeasureItems = 0;

      double[] measuringValues = null;
      QuantumX.eDAQValueState[] status = null;

      // For each list-tree module that has value slots and is not lost, reads one single shot and
      // compares the number of values with its slot count. Slots without a value are logged by
      // channel path: 8 slots and 6 values log the last two paths. The totals decide which alert,
      // if any, is shown.
      foreach (ulong uuid in new List<ulong>(this.m_ListTreeHelper.AllUuids))
      {
        if (!m_ListTreeHelper.ValueIndexListList.ContainsKey(uuid)) continue;
        if (m_DeviceHelper.IsLostDevice(uuid)) continue;

        measuringValues = null;
        status = null;
        // Exception wird ignoriert, da nicht direkt vom Benutzer angefordert
        try
        {
          GetSingleshotValues(uuid, out measuringValues, out status);
        }
        catch (Exception ex)
        {
          CUtil.WriteLog(CUtil.eTraceType.Error, 0, "CheckSingleshotValueSize - {0}", ex.Message);
        }

        int valLength = ((measuringValues == null) ? 0 : measuringValues.Length);
        int itemLength = m_ListTreeHelper.ValueIndexListList[uuid].Count;
        if (valLength != itemLength)
        {
          CUtil.WriteLog(CUtil.eTraceType.Error, 0, "CheckSingleshotValueSize({0}) - Mismatch between the number of active signal references and measurement values ({1} != {2})", SignalData.GetUuidInHex6(uuid), itemLength, valLength);
          if (itemLength > valLength)
          {
            foreach (string channelPath in m_ListTreeHelper.ValueIndexListList[uuid].Keys.Skip(valLength))
            {
              CUtil.WriteLog(CUtil.eTraceType.Error, 0, "CheckSingleshotValueSize({0}) - No value for {1}", SignalData.GetUuidInHex6(uuid), channelPath);
            }
          }
        }
        sumOfMeasuringValues += valLength;
        sumOfMeasureItems += itemLength;
      }
      int compare = sumOfMeasureItems.CompareTo(sumOfMeasuringValues);
      if (compare < 0)
      {
        ShowAlert(clsDevices_Resources.There_are_fewer_signal_references_than_values_available);
      }
      else if (compare > 0)
      {
        ShowAlert(clsDevices_Resources.There_are_more_signal_references_than_values_available);
      }
    }

    /// <summary>
    /// Fills the caller's arrays with one single-shot sample per active value slot, module by
    /// module in ActiveUuids order, and throws in graph mode. It restarts the measurement first
    /// when needed, and returns null with the arrays untouched when it still does not run.
    /// Otherwise it returns the collected DAQ problems, or null when there are none.
    /// </summary>
    protected internal List<DAQProblem> GetSingleshotValues(ref double[] measuringValues, ref int[] status)
    {
      List<DAQProblem> daqProblems = null;

      if (m_IsGraphMeasurement)
      {
        throw new InvalidOperationException("##### Not in graph mode!!!");
      }

      // Evtl. STARTDAQ noch mal ausführen, falls ein einfaches undervoltage vorliegt
      if (!m_IsMeasurementRunning || m_IsNewConnection)
      {
        this.StartMeasurement();
      }

      if (!m_IsMeasurementRunning)
      {
        return null;
      }

      // Locks on the value array, so callers passing the same array instance are serialized with
      // each other and with GetDaqValues.
      lock (measuringValues)
      {
        int valueCounter = 0;
        double[] doubles = null;
        QuantumX.eDAQValueState[] values = null;
        foreach (ulong uuid in m_ListTreeHelper.ActiveUuids)
        {
          doubles = null;
          values = null;
          if (m_DeviceList.ContainsKey(uuid))
          {
            try
            {
              List<DAQProblem> daqProblemList = GetSingleshotValues(uuid, out doubles, out values);
              if (daqProblemList != null)
              {
                if (daqProblems == null) daqProblems = new List<DAQProblem>(daqProblemList);
                else daqProblems.AddRange(daqProblemList);
              }
            }
            catch (Exception ex)
            {
              CUtil.WriteLog(CUtil.eTraceType.Error, 0, "GetSingleshotValues - {0}", ex.Message);
            }

            if (doubles != null && doubles.Length > 0)
            {
              // Copies no more than the remaining space. Example: 10 slots, 8 filled and 4 values
              // returned copy 2. A negative length means earlier modules already filled past the
              // array; an SSHOT_FAULT problem is then added and filling stops.
              int length = System.Math.Min(doubles.Length, measuringValues.Length - valueCounter);
              if (length < 0)
              {
                if (daqProblems == null) daqProblems = new List<DAQProblem>();
                string sErr = string.Format("Less data expected than received ({0} / {1}).", length, doubles.Length);
                daqProblems.Add(new DAQProblem(uuid, sErr, eDAQErrors.SSHOT_FAULT));                
                break; // messy data - block
              }
              Array.Copy(doubles, 0, measuringValues, valueCounter, length);
              Array.Copy(values, 0, status, valueCounter, length);
              valueCounter += length;
            }
          }
          // A module without values gets NaN and NOK in as many slots as the list tree assigns to
          // it, so the following modules keep their positions. Example: A returns 3 values and B
          // none with 2 slots, in an array of 6. Slots 0 to 2 come from A, slots 3 and 4 are NaN,
          // and the tail fill below sets slot 5 to NaN.
          if (doubles == null || doubles.Length == 0)
          {
            int offset = m_ListTreeHelper.ValueIndexListList[uuid].Count;
            for (int no = valueCounter; no < valueCounter + offset; no++)
            {
              measuringValues[no] = double.NaN;
              status[no] = (int)eDAQValueState.NOK;
            }
            valueCounter += offset;
          }
        }
        if (valueCounter < measuringValues.Length)
        {
          for (int no = valueCounter; no < measuringValues.Length; no++)
          {
            measuringValues[no] = double.NaN;
            status[no] = (int)eDAQValueState.NOK;
          }
        }
      }
      return daqProblems;
    }

    /// <summary>
    /// Reads one data block of all subscribed or active signals. A GetDataBlock failure is logged
    /// and its problems returned, while values are still read; other exceptions are rethrown. Each
    /// signal with a sync, async or plain signal takes the next slot and gets its values and
    /// timestamps there, or null when it delivered none. Both arrays need a slot for every such
    /// signal.
    /// </summary>
    protected internal List<DAQProblem> GetDaqValues(ref double[][] measuringValues, ref double[][] timeStamps)
    {
      List<DAQProblem> daqProblems = null;

      // Evtl. STARTDAQ noch mal ausführen, falls ein einfaches undervoltage vorliegt
      if (!m_IsMeasurementRunning || m_IsNewConnection)
      {
        this.StartMeasurement();
      }

      if (!m_IsMeasurementRunning)
      {
        return null;
      }

      try
      {
        QXSimpleDAQ.GetDataBlock();
      }
      catch (GetDataBlockFailedException exception)
      {
        daqProblems = exception.DAQProblems == null ? null : new List<DAQProblem>(exception.DAQProblems);
        if (daqProblems == null || daqProblems.Count == 0)
          CUtil.WriteLog(CUtil.eTraceType.Warning, (int)eException.IGNORE, "GetDataBlock(): {0}", CUtil.BuildExceptionString(exception));
        else
          CUtil.WriteLog(CUtil.eTraceType.Warning, (int)eException.IGNORE, "GetDataBlock(): {0} ({1}) - {2}", daqProblems[0].Message, daqProblems[0].DAQError.ToString(), CUtil.BuildExceptionString(exception));
      }
      catch (Exception ex)
      {
        clsDevices_Resources.Culture = CUtil.English;
        CUtil.WriteLog(CUtil.eTraceType.Warning, (int)eException.IGNORE, clsDevices_Resources.GetMeasuringValues__Unexpected_ + CUtil.BuildExceptionString(ex));
        clsDevices_Resources.Culture = null;
        // Exception an aufrufende Methode durchreichen
        throw;
      }

      lock (measuringValues)
      {
        List<SignalData> signalDatas = m_IsGraphMeasurement ? m_Subscriptions : m_ActiveSignalDatas;
        int count = 0;

        foreach (SignalData signalData in signalDatas)
        {
          if (signalData.SyncSignal != null || signalData.AsyncSignal != null || signalData.Signal != null)
          {
            MeasurementValues daqMeasurementValues = null;
            int length = 0;
            try
            {
              length = QXSimpleDAQ.GetSignalData(count, out daqMeasurementValues);
            }
            catch (Exception)
            {
              // ignored
            }
            if (length > 0)
            {
              measuringValues[count] = daqMeasurementValues.Values;
              timeStamps[count] = daqMeasurementValues.TimeStamps;
            }
            else
            {
              measuringValues[count] = null;
              timeStamps[count] = null;
            }
            count++;
          }
        }
      }

      return daqProblems;
    }

    /// <summary>
    /// Adds only non-null signals that are not subscribed yet; StartMeasurement uses the list in
    /// graph mode.
    /// </summary>
    public void AddToSubscriptions(SignalData signalData)
    {
      if (signalData == null) return;
      if (m_Subscriptions.Contains(signalData)) return;
      m_Subscriptions.Add(signalData);
    }
    public void RemoveFromSubscriptions(SignalData signalData)
    {
      if (signalData == null) return;
      if (!m_Subscriptions.Contains(signalData)) return;
      m_Subscriptions.Remove(signalData);
    }
    public void ClearSubscriptions()
    {
      m_Subscriptions.Clear();
    }

    /// <summary>
    /// Sends the active CAN output messages of the signal's connector: all of them when
    /// messageNumber is negative, otherwise only that index, which must be below the channel count.
    /// Inactive channels are skipped silently, and each send failure is reported on its own.
    /// </summary>
    public void SendCanMessage(SignalData signalData, int messageNumber)
    {
      if (signalData == null)
      {
        throw new ArgumentNullException("signalData", string.Format(clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "SendCanMessage()", "SignalData"));
      }
      int i = 0;
      int j = signalData.CanOutChannels.Length;
      if (messageNumber >= 0)
      {
        i = messageNumber;
        j = i + 1;
      }
      for (int k = i; k < j; k++)
      {
        if (signalData.CanOutChannels[k].Active == eActive.Active)
        {
          clsDevices_Resources.Culture = CUtil.English;
          CUtil.WriteLog(CUtil.eTraceType.Info, 0, clsDevices_Resources.Sending_CAN_transmit_message_0, k);
          clsDevices_Resources.Culture = null;
          try
          {
            QXSystem.SendCanMessage(signalData.UUID, signalData.ConnectorNo, k);
          }
          catch (Exception ex)
          {
            this.ProcessProblems("SendCanMessage", signalData.UUID, ex);
          }
        }
      }
    }

    /// <summary>
    /// Method to initialize the background worker for TEDS refreshing
    /// </summary>
    public void StartTedsRefreshing(SetSignalDataDelegate setter)
    {
      // Does nothing when already running. Otherwise it clears every pending TEDS acceptance flag
      // and passes the setter and the live ActiveSignalDatas list to the worker, which enumerates
      // that list on its own thread during each pass.
      if (m_RefreshTedsBackgroundWorker.IsBusy) return;
      // Reset skip TEDS test
      for (int i = 0; i < m_ListTreeHelper.SkipTedsTest.Count; i++) m_ListTreeHelper.SkipTedsTest[i] = false;

      m_RefreshTedsBackgroundWorker.RunWorkerAsync(new object[] { setter, m_ActiveSignalDatas});
    }

    /// <summary>
    /// Method to cancel the background worker for TEDS refreshing
    /// </summary>
    public void StopTedsRefreshing()
    {
      // Requests cancellation and then waits while pumping messages. When the worker was started
      // on the UI thread, IsBusy turns false only after its completion has been delivered through
      // the message loop, and pending ProgressChanged calls need that loop too.
      if (m_RefreshTedsBackgroundWorker == null || !m_RefreshTedsBackgroundWorker.IsBusy) return;
      clsDevices_Resources.Culture = CUtil.English;
      CUtil.WriteLog(CUtil.eTraceType.Info, 0, clsDevices_Resources.Stopping_TEDS_refreshing);
      clsDevices_Resources.Culture = null;
      m_RefreshTedsBackgroundWorker.CancelAsync();
      while (m_RefreshTedsBackgroundWorker.IsBusy)
      {
        Thread.Sleep(100);
        Application.DoEvents();
      }
      clsDevices_Resources.Culture = CUtil.English;
      CUtil.WriteLog(CUtil.eTraceType.Info, 0, clsDevices_Resources.Stopped_TEDS_refreshing);
      clsDevices_Resources.Culture = null;
    }

    /// <summary>
    /// Opens the TEDS editor for the signal's connector. The four tedsHelper callbacks and
    /// m_TedsSignalData exist only while the editor is open and are cleared in finally. BinTedsHash
    /// is then set to Int32.MinValue, so later TEDS passes see a changed hash and pick up whatever
    /// was written.
    /// </summary>
    public void EditTeds(SignalData signalData, bool isReadOnly)
    {
      // Prüfen ob Sensor-Element verfügbar und gewünschte Operation auch möglich
      if (signalData.Sensor == null) return;
      if (!signalData.IsTedsAvailable) 
      {
        // Invoke runs the message box on the owner's thread and waits for it.
        m_Owner.Invoke((Action)(() => CUtil.ShowMsgBox(clsDevices_Resources.No_TEDS_data_available, clsDevices_Resources.Edit_TEDS, eMsgBoxButtons.OK, MessageBoxIcon.Asterisk)));
        return;
      }

      // TEDS helper class
      TedsHelper tedsHelper = new TedsHelper();

      // TEDS helper events
      tedsHelper.WriteTeds = tedsHelper_WriteTeds;
      tedsHelper.ActivateTeds = tedsHelper_ActivateTeds;
      tedsHelper.ReadTeds = tedsHelper_ReadTeds;
      tedsHelper.GetSimpleMVAReading = tedsHelper_GetSimpleMVAReading;

      // TEDS helper data
      m_TedsSignalData = signalData;

      // TID der TEDS lesen
      string tid = signalData.Sensor.Identification.SensorID;
      // The TID starts as the sensor's SensorID. A successful read replaces it with the TID from
      // the TEDS, and a failure is only logged.
      try
      {
        SELDAVIK.QuantumX.QXSystem.ReadTeds(signalData.UUID, signalData.ConnectorNo, out tid);
      }
      catch (Exception ex)
      {
        CUtil.WriteLog(CUtil.eTraceType.Error, 0, "EditTeds() - error reading TID: " + ex.Message);
      }
      
      // Editor aufrufen
      try
      {
        string outStatus = string.Empty;
        string outWarning = string.Empty;
        // The connector's status and warning codes are passed to the editor together with the TID.
        m_ChannelHelper.GetTedsStatus(signalData.UUID, signalData.ConnectorNo, out outStatus, out outWarning);

        tedsHelper.EditTeds(tid, outStatus, outWarning, isReadOnly);
      }
      finally
      {
        m_TedsSignalData = null;
        tedsHelper.WriteTeds = null;
        tedsHelper.ActivateTeds = null;
        tedsHelper.ReadTeds = null;
        tedsHelper.GetSimpleMVAReading = null;
        tedsHelper = null;
        signalData.BinTedsTid = null;
        signalData.BinTedsHash = Int32.MinValue;
      }
    }

    /// <summary>
    /// Writes binTeds after comparing and asking. The bytes are compared with the device's TEDS
    /// over the shorter length: 256 new bytes against 128 stored compares 128. Equal bytes end with
    /// an "already correct" message, and an empty array on either side compares as equal. A read
    /// failure counts as different.
    /// </summary>
    public void WriteTeds(SignalData signalData, byte[] binTeds, bool isActivateTedsAfterWritingFromDB)
    {
      bool isTedsAlreadyOK = true;
      try
      {
        CUtil.WriteLog(CUtil.eTraceType.Info, 0, "Reading and comparing TEDS: {0}", signalData.ConnectorPath);
        string tid;
        byte[] binTedsInDevice = QXSystem.ReadTeds(signalData.UUID, signalData.ConnectorNo, out tid);
        int comparableLength = System.Math.Min(binTeds.Length, binTedsInDevice.Length);
        for (int i = 0; i < comparableLength; i++)
        {
          if (binTeds[i] != binTedsInDevice[i])
          {
            isTedsAlreadyOK = false;
            break;
          }
        }
      }
      catch (Exception exc)
      {
        isTedsAlreadyOK = false;
        CUtil.WriteLog(CUtil.eTraceType.Warning, 0, "WriteTeds() - " + exc.Message);
      }
      if (isTedsAlreadyOK)
      {
        CUtil.ShowMsgBox(clsDevices_Resources.The_TEDS_already_contains_the_correct_parameterization, clsDevices_Resources.Write_TEDS, eMsgBoxButtons.OK, MessageBoxIcon.Asterisk);
        return;
      }

      // Nachfragen falls TEDS bereits beschrieben war 
      if (CUtil.ShowMsgBox(clsDevices_Resources.Do_you_really_want_to_overwrite_the_current_content_of_the_selected_TEDS, clsDevices_Resources.Write_TEDS, eMsgBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes) return;

      // Cursor ändern
      Cursor.Current = Cursors.WaitCursor;
      // Write and optional activation are tried separately. A failed write is reported, and
      // activation is still attempted when requested.
      try
      {
        // Versuchen zu schreiben
        try
        {
          CUtil.WriteLog(CUtil.eTraceType.Info, 0, "Writing TEDS: {0}", signalData.ConnectorPath);
          QXSystem.AssignTeds(signalData.UUID, signalData.ConnectorNo, out _, binTeds);
        }
        catch (Exception exc)
        {
          this.ProcessProblems("AssignTeds", signalData.UUID, exc);
        }

        // Aktivieren nach schreiben der TEDS
        if (isActivateTedsAfterWritingFromDB)
        {
          try
          {
            CUtil.WriteLog(CUtil.eTraceType.Info, 0, "Activating TEDS: {0}", signalData.ConnectorPath);
            QXSystem.ActivateTeds(signalData.UUID, signalData.ConnectorNo);
            if (!QXSystem.WaitForParameterizationToFinish(signalData.UUID, 6000, signalData.ConnectorNo))
            {
              CUtil.WriteLog(CUtil.eTraceType.Warning, 0, "Parameterization still busy 6 seconds after TEDS activation.");
            }
          }
          catch (Exception exc)
          {
            this.ProcessProblems("ActivateTeds", signalData.UUID, exc);
          }
        }
      }
      catch (Exception exc)
      {
        clsDevices_Resources.Culture = CUtil.English;
        CUtil.WriteLog(CUtil.eTraceType.Error, 0, clsDevices_Resources.Error_writing_TEDS_from_sensor_DB_0, exc.Message);
        clsDevices_Resources.Culture = null;
        string text = string.Format(clsDevices_Resources.Error_writing_TEDS_from_sensor_DB_0, exc.Message);
        CUtil.ShowMsgBox(text.Insert(text.IndexOf(": ", 0) + 2, Environment.NewLine), clsDevices_Resources.Write_TEDS, eMsgBoxButtons.OK, MessageBoxIcon.Hand);
      }
    }

    /// <summary>
    /// Returns the TEDS bytes and TID, or null with a null TID when the read throws.
    /// </summary>
    public byte[] ReadTeds(SignalData signalData, out string tid)
    {
      tid = null;
      try
      {
        CUtil.WriteLog(CUtil.eTraceType.Info, 0, "Reading TEDS: {0}", signalData.ConnectorPath);
        return QXSystem.ReadTeds(signalData.UUID, signalData.ConnectorNo, out tid);
      }
      catch (Exception exc)
      {
        CUtil.WriteLog(CUtil.eTraceType.Error, 0, "ReadTeds() - " + exc.Message);
      }
      return null;
    }

    /// <summary>
    /// Sets TEDS usage for an analog input that has TEDS options and ignores other signals; None
    /// and unmapped values become Ignore. Outside a batch the usage is assigned, read back, and the
    /// row refreshed through setter. Inside a batch only the connector is recorded and the local
    /// value set. Errors are logged and shown, but never as a warning alert, because isShowAlert is
    /// false.
    /// </summary>
    public void SetTedsUsage(SignalData signalData, eTedsUsage newTedsUsage, int rowNo, SetSignalDataDelegate setter)
    {
      if (signalData == null)
      {
        throw new ArgumentNullException("signalData", string.Format(clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1, "SetTedsUsage()", "SignalData"));
      }

      if (!signalData.IsAnalogInChannel || signalData.Sensor.TedsOptions == null)
      {
        return;
      }
      // Clears a pending TEDS change for this row in the refresh worker.
      m_ListTreeHelper.SkipTedsTest[rowNo] = false;

      eTedsUsages tedsUsage = eTedsUsages.Ignore;
      switch (newTedsUsage)
      {
        case eTedsUsage.Ignore:
          tedsUsage = eTedsUsages.Ignore;
          break;
        case eTedsUsage.Available:
          tedsUsage = eTedsUsages.Available;
          break;
        case eTedsUsage.Required:
          tedsUsage = eTedsUsages.Required;
          break;
        case eTedsUsage.TidOnly:
          tedsUsage = eTedsUsages.TidOnlyRequired;
          break;
      }

      String sStatus = DoGetStatusText();
      string s = CUtil.GetLocalizedEnumText(tedsUsage);
      DoSetStatusText(sStatus + " - " + signalData.ChannelPath + " -> " + s);

      clsDevices_Resources.Culture = CUtil.English;
      CUtil.WriteLog(CUtil.eTraceType.Info, 0, clsDevices_Resources.Set_TEDS_usage_123_4__0hhmmssFFF, DateTime.Now, signalData.UUID, signalData.ConnectorNo + 1, signalData.ChannelNo + 1, s);
      clsDevices_Resources.Culture = null;

      if (!m_IsDoMultipleSettings)
      {
        try
        {
          QXSystem.AssignTedsUsage(signalData.UUID, signalData.ConnectorNo, tedsUsage);
        }
        catch (Exception ex)
        {
          clsDevices_Resources.Culture = CUtil.English;
          // While the culture is English, every resource text ProcessProblems uses is English,
          // including the function name passed to it.
          this.ProcessProblems(clsDevices_Resources.Error_assigning_TEDS__, signalData.UUID, ex, false, false);
          clsDevices_Resources.Culture = null;
        }
        try
        {
          // The stored value is taken from the module, not from the request.
          tedsUsage = QXSystem.ReadTedsUsage(signalData.UUID, signalData.ConnectorNo);
          signalData.SetTedsUsage((int)tedsUsage);

          if (setter != null)
          {
            setter(rowNo, signalData);
          }
        }
        catch (Exception ex)
        {
          clsDevices_Resources.Culture = CUtil.English;
          this.ProcessProblems(clsDevices_Resources.Error_assigning_TEDS__, signalData.UUID, ex, false, false);
          clsDevices_Resources.Culture = null;
        }
      }
      else
      {
        this.CheckAddMultipleSettings(signalData);
        signalData.SetTedsUsage((int)tedsUsage);
      }
      DoSetStatusText(sStatus);
    }

    /// <summary>
    /// Activates TEDS on the connector and waits up to 6000 ms for parameterization. A timeout is
    /// only logged, and an exception goes to ProcessProblems.
    /// </summary>
    public void ActivateTeds(SignalData signalData)
    {
      try
      {
        CUtil.WriteLog(CUtil.eTraceType.Info, 0, "Activating TEDS: {0}", signalData.ConnectorPath);
        QXSystem.ActivateTeds(signalData.UUID, signalData.ConnectorNo);
        if (!QXSystem.WaitForParameterizationToFinish(signalData.UUID, 6000, signalData.ConnectorNo))
        {
          CUtil.WriteLog(CUtil.eTraceType.Warning, 0, "Parameterization still busy 6 seconds after TEDS activation.");
        }
      }
      catch (Exception ex)
      {
        this.ProcessProblems("ActivateTeds", signalData.UUID, ex);
      }
    }

    /// <summary>
    /// Method to initialize the background worker for AccessRights refreshing
    /// </summary>
    public void StartAccessRightsRefreshing(SetAccessRightsDelegate setter)
    {
      // Starts only when not already running; the worker receives just the setter.
      if (m_RefreshAccessRightsBackgroundWorker.IsBusy) return;
      m_RefreshAccessRightsBackgroundWorker.RunWorkerAsync(new object[] { setter });
    }

    /// <summary>
    /// Method to cancel the background worker for AccessRights refreshing
    /// </summary>
    public void StopAccessRightsRefreshing()
    {
      // Cancels and waits while pumping messages, as StopTedsRefreshing does.
      if (m_RefreshAccessRightsBackgroundWorker == null || !m_RefreshAccessRightsBackgroundWorker.IsBusy) return;
      CUtil.WriteLog(CUtil.eTraceType.Info, 0, "Stopping access-rights refreshing");
      m_RefreshAccessRightsBackgroundWorker.CancelAsync();
      while (m_RefreshAccessRightsBackgroundWorker.IsBusy)
      {
        Thread.Sleep(100);
        Application.DoEvents();
      }
      CUtil.WriteLog(CUtil.eTraceType.Info, 0, "Stopped access-rights refreshing");
    }

    /// <summary>
    /// Localized names of all physical units except those for the values 0x186A0 and -1.
    /// List.Remove drops only the first matching text.
    /// </summary>
    public static string[] GetPhysicalUnits()
    {
      List<string> tmpStr = new List<string>(CUtil.GetLocalizedEnumTexts(typeof(ePhysicalUnits)));
      tmpStr.Remove(CUtil.GetLocalizedEnumText((ePhysicalUnits)0x186A0));
      tmpStr.Remove(CUtil.GetLocalizedEnumText((ePhysicalUnits)(-1)));
      return tmpStr.ToArray();
    }

    public static string[] GetPhysicalUnitIds()
    {
      // The same two values are removed from the numeric IDs, which are returned as decimal
      // strings. The cast to int[] works because the runtime accepts an int-based enum array as
      // int[].
      List<int> tmpIds = new List<int>((int[])Enum.GetValues(typeof(ePhysicalUnits)));
      tmpIds.Remove(0x186A0);
      tmpIds.Remove(-1);
      return Array.ConvertAll(tmpIds.ToArray(), new Converter<int, string>((id) => { return id.ToString(); }));
    }

    /// <summary>
    /// Converts value from physical units.
    /// </summary>
    /// <param name="unitIdFrom">Physical units from the IDs ePhysicalUnits or OutputUnits.UnitID.</param>
    /// <param name="unitIdTo">Physical units to the IDs ePhysicalUnits or OutputUnits.UnitID.</param>
    /// <param name="value">The value to convert.</param>
    /// <returns></returns>
    public static double ConvertValue(int unitIdFrom, int unitIdTo, double value)
    {
      // The converter fills offset d and factor m. If it leaves them unchanged, the identity
      // factor 1 and offset 0 apply. d + value * m is computed in decimal: d 2, m 10 and value 3
      // give 32. NaN, infinity or values outside decimal's range throw OverflowException in the
      // decimal conversion.
      if (m_GetUnitConversionParameters == null) throw new InvalidOperationException("No unit converter available.");
      double m = 1.0;
      double d = 0.0;
      m_GetUnitConversionParameters(unitIdFrom, unitIdTo, ref d, ref m);
      return (double)((decimal)d + (decimal)value * (decimal)m);
    }

    /// <summary>
    /// Checks a change made in the main PropertyGrid. Returns false when the module does not
    /// support the chosen time source type or sample rate domain. Otherwise it refreshes the hidden
    /// names or synchronises the overload detection modes. uuid 0 skips every check and returns
    /// true.
    /// </summary>
    public bool HandleMainPropertyValueChangedEvent(ulong uuid, PropertyValueChangedEventArgs e, SignalData signalData)
    {
      Type propertyType = e.ChangedItem.PropertyDescriptor.PropertyType;

      bool isConcernedEnumType = propertyType.Name == typeof(eTimeSourceTypes).Name; // also for SELDAVIKEnumTypeConverter<eTimeSourceTypes>
      bool isSampleRateDomain = propertyType.Name == typeof(eSampleRateDomain).Name;
      bool isTransport = propertyType.Name == nameof(eTransport);
      // Overload detection types are compared by full name, the enums above by simple name.
      bool isConcernedType = propertyType.FullName == typeof(Modules.OverloadDetectionModes.eCommonOverloadDetectionMode).FullName;
      bool isConcernedChannelType = propertyType.FullName == typeof(Modules.OverloadDetectionModes.Channel).FullName;

      if (uuid > 0)
      {
        if (isConcernedEnumType || isSampleRateDomain)
        {
          if (!m_ConnectorHelper.ContainsFeature(uuid, 0, (Enum)e.ChangedItem.Value))
          {
            CUtil.WriteLog(CUtil.eTraceType.Warning, 0, "Module {0:X12} does not support feature {1} = {2}", uuid, propertyType.Name, e.ChangedItem.Value);
            return false;
          }
          // Hidden names are recomputed for the parent object, the TimeSource for example, so
          // dependent entries update. A transport change goes two levels up to reach the
          // TimeSource.
          AddHiddenPropertyNamesForEdit(e.ChangedItem.Parent.Value);
        }
        else if (isTransport)
        {
          AddHiddenPropertyNamesForEdit(e.ChangedItem.Parent.Parent.Value);
        }
        else if (isConcernedType || isConcernedChannelType)
        {
          GridItem item = e.ChangedItem;
          while (item.Parent != null) item = item.Parent;
          // Walks up to the grid's root item. If that is an OverloadDetectionModes object, a
          // common mode change is copied to all channels, and a channel change recomputes the
          // common mode from the channels.
          if (item.Value is Modules.OverloadDetectionModes overloadDetectionModes)
          {
            if (isConcernedType)
            {
              overloadDetectionModes.SetCommonModeToChannels();
            }
            else
            {
              Modules.OverloadDetectionModes.eCommonOverloadDetectionMode mode = overloadDetectionModes.GetCommonModeFromChannels();
              if (overloadDetectionModes.CommonOverloadDetectionMode != mode)
              {
                overloadDetectionModes.CommonOverloadDetectionMode = mode;
              }
            }
          }
        }
      }

      return true;
    }

    /// <summary>
    /// Checks a change made in the channel PropertyGrid. Filter and signal format values must be
    /// features the module supports, and point, segment and coefficient counts must not exceed the
    /// module's maximum; false rejects the value. A nullable enum set to null is replaced by the
    /// first browsable enum value.
    /// </summary>
    public bool HandleChannelPropertyValueChangedEvent(ulong uuid, PropertyValueChangedEventArgs e, SignalData signalData)
    {
      if (uuid == 0) return true;

      PropertyDescriptor propertyDescriptor = e.ChangedItem.PropertyDescriptor;
      Type propertyType = propertyDescriptor.PropertyType;

      // Check for CAN-BUS message changes for CX23/CX27 (App 1.6.4 / QX 4.4.2E ?)
      bool isConcernedAnalogInType = propertyType.Name == typeof(eFilterTypes).Name; // also for SELDAVIKEnumTypeConverter<eFilterTypes>
      bool isConcernedFilterCharsType = propertyType.Name == typeof(eFilterCharacteristics).Name; // also for SELDAVIKEnumTypeConverter<eFilterCharacteristics>
      bool isConcernedSignalFormatType = propertyType.Name == typeof(eSignalFormats).Name; // also for SELDAVIKEnumTypeConverter<eSignalFormats>
      bool isConcernedLinTableNumberPoints = propertyDescriptor.Name == nameof(LinTable.NumberOfUsedPoints) && propertyDescriptor.ComponentType == typeof(LinTable);
      bool isConcernedPolynomNumberSegments = propertyDescriptor.Name == nameof(Polynom.NumberOfUsedSegments) && propertyDescriptor.ComponentType == typeof(Polynom);
      bool isConcernedPolynomSegmentNumberCoefficients = propertyDescriptor.Name == nameof(Polynom.Segment.NumberOfUsedCoefficients) && propertyDescriptor.ComponentType == typeof(Polynom.Segment);

      if (isConcernedAnalogInType || isConcernedFilterCharsType || isConcernedSignalFormatType)
      {
        if (!m_ConnectorHelper.ContainsFeature(uuid, 0, (Enum)e.ChangedItem.Value))
        {
          CUtil.WriteLog(CUtil.eTraceType.Warning, 0, "Module {0:X12} does not support feature {1} = {2}", uuid, propertyType.Name, e.ChangedItem.Value);
          return false;
        }
      }
      else if (isConcernedLinTableNumberPoints)
      {
        int maxCountForModuleType = 64; // CX/MX max for 50Hz
        if (signalData != null)
        {
          maxCountForModuleType = signalData.Device.GetMaxCount(signalData.ConnectorNo, eElementType.LinTableNumberOfPointSize);
        }
        // The fixed default applies only without signalData; otherwise the module's maximum for
        // the connector is used. Example: 70 points against a maximum of 64 returns false.
        if ((int)e.ChangedItem.Value > maxCountForModuleType)
        {
          CUtil.WriteLog(CUtil.eTraceType.Warning, 0, "Module {0:X12} does not support more than {1} points ({2}) in a {3}", uuid, maxCountForModuleType, e.ChangedItem.Value, propertyDescriptor.ComponentType.Name);
          return false;
        }
      }
      else if (isConcernedPolynomNumberSegments)
      {
        int maxCountForModuleType = 20; // CX/MX max for 50Hz
        if (signalData != null)
        {
          maxCountForModuleType = signalData.Device.GetMaxCount(signalData.ConnectorNo, eElementType.PolynomialNumberOfSegmentsSize);
        }
        if ((int)e.ChangedItem.Value > maxCountForModuleType)
        {
          CUtil.WriteLog(CUtil.eTraceType.Warning, 0, "Module {0:X12} does not support more than {1} segments ({2}) in a {3}", uuid, maxCountForModuleType, e.ChangedItem.Value, propertyDescriptor.ComponentType.Name);
          return false;
        }
      }
      else if (isConcernedPolynomSegmentNumberCoefficients)
      {
        int maxCountForModuleType = 5; // CX/MX max
        if (signalData != null)
        {
          maxCountForModuleType = signalData.Device.GetMaxCount(signalData.ConnectorNo, eElementType.PolynomialNumberOfCoefficientsSize);
        }
        if ((int)e.ChangedItem.Value > maxCountForModuleType)
        {
          CUtil.WriteLog(CUtil.eTraceType.Warning, 0, "Module {0:X12} does not support more than {1} coefficients ({2}) in a {3}", uuid, maxCountForModuleType, e.ChangedItem.Value, propertyDescriptor.ComponentType.Name);
          return false;
        }
      }
      else if (CUtil.IsNullableEnum(propertyType))
      {
        if (e.ChangedItem.Value == null)
        {
          // Nullable enum properties do not stay null here: the first browsable value of the
          // underlying enum is written instead.
          object defaultNullValue = CUtil.GetFirstBrowsableEnumValue(Nullable.GetUnderlyingType(propertyType));
          if (propertyDescriptor.Name == nameof(AnalogOutChannel.OutputEnable))
          {
            // Nicht wegen Private-Set-zugriff
            CUtil.SetPrivateFieldValue(e.ChangedItem.Parent.Value, "m" + propertyDescriptor.Name, defaultNullValue);
          }
          else
          {
            propertyDescriptor.SetValue(e.ChangedItem.Parent.Value, defaultNullValue);
          }
        }
      }

      return true;
    }
    #endregion

    /// <summary>
    /// Passes the enum member's name as the control name, so member names must equal the module's
    /// control names.
    /// </summary>
    public static bool ControlExists(ulong uuid, eQXControl qxControl)
    {
      return QXSystem.ControlExists(uuid, qxControl.ToString());
    }

    /// <summary>
    /// Yields the UUID of each selected row's signal whenever it differs from the previous one.
    /// Only adjacent repeats are merged, so rows A, A, B, A yield A, B, A. Rows without SignalData
    /// are skipped, and evaluation is lazy.
    /// </summary>
    public static IEnumerable<ulong> GetAllSelectedUuids(SheetView sheetView)
    {
      IEnumerable<FarPoint.Win.Spread.Row> itemToMove = CUtil.GetAllSelectedRows(sheetView, null);
      ulong uuidPrev = 0;
      foreach (Row row in itemToMove)
      {
        SignalData sd = row.Tag as SignalData;
        if (sd != null)
        {
          if (uuidPrev != sd.UUID)
          {
            uuidPrev = sd.UUID;
            yield return uuidPrev;
          }
        }
      }
    }

    /// <summary>
    /// return filtered string
    /// </summary>
    /// <param name="value">CAN identifier</param>
    /// <returns></returns>
    public static string GetCanIdentifier(object value)
    {
      return DeviceComponents.CUtil.GetCanIdentifier(value);
    }

    #region IDisposable Members

    /// <summary>
    /// Releases the license and stops both workers, waiting for them, and any measurement. It then
    /// unhooks the worker handlers, disconnects the modules, unloads the framework and sleeps 100
    /// ms.
    /// </summary>
    public void Dispose()
    {
      if (m_License != null)
      {
        m_License.Dispose();
        m_License = null;
      }
      StopTedsRefreshing();
      StopAccessRightsRefreshing();
      StopMeasurement();
      this.m_RefreshTedsBackgroundWorker.DoWork -= m_RefreshTedsBackgroundWorker_DoWork;
      this.m_RefreshTedsBackgroundWorker.ProgressChanged -= m_RefreshTedsBackgroundWorker_ProgressChanged;
      this.m_RefreshAccessRightsBackgroundWorker.DoWork -= m_RefreshAccessRightsBackgroundWorker_DoWork;
      this.m_RefreshAccessRightsBackgroundWorker.ProgressChanged -= m_RefreshAccessRightsBackgroundWorker_ProgressChanged;
      m_DeviceHelper.Disconnect();
      QXSystem.Unload();
      Thread.Sleep(100);
    }
    #endregion

    #endregion

    /// <summary>
    /// Writes the CAN output of a bus: the mapping table when present, otherwise the transmit
    /// channels. ReadCanOut makes the same choice.
    /// </summary>
    internal static void AssignCanOut(ulong uuid, int connectorNo, CanBus canBus)
    {
      if (canBus.CanTransmitMappings == null)
      {
        QXSystem.AssignCanTransmitChannels(uuid, connectorNo, canBus.CanTransmitChannels);
      }
      else
      {
        QXSystem.AssignCanTransmitMappings(uuid, connectorNo, canBus.CanTransmitMappings);
      }
    }

    /// <summary>
    /// Reads back the part AssignCanOut writes and copies the XML into the existing local objects.
    /// For channels, the local array must be at least as long as the one read.
    /// </summary>
    internal static void ReadCanOut(ulong uuid, int connectorNo, CanBus canBus)
    {
      if (canBus.CanTransmitMappings == null)
      {
        CanTransmitChannel[] readChannels = QXSystem.ReadCanTransmitChannels(uuid, connectorNo);
        for (int i = 0; i < readChannels.Length; i++)
        {
          canBus.CanTransmitChannels[i].ConvertFromXML(readChannels[i].ConvertToXML());
        }
      }
      else
      {
        canBus.CanTransmitMappings.ConvertFromXML(QXSystem.ReadCanTransmitMappings(uuid, connectorNo).ConvertToXML());
      }
    }

    #region Class CDeviceStates
    /// <summary>
    /// Sync state of one module. Sync modes and PTP mode start at c_AllowSentinels cast to the
    /// enum, the source at Free, not in sync, with leader UUID 0 and no grandmaster ID.
    /// </summary>
    public class CDeviceStates
    {
      public CDeviceStates()
      {
        SyncModeBack = (eSyncMode)c_AllowSentinels;
        SyncModeFront = (eSyncMode)c_AllowSentinels;
        SyncSource = eSyncSource.Free;
        IsInSync = false;
        SyncLeaderUuid = 0;
        PtpSyncMode = (ePtpSyncMode)c_AllowSentinels;
        PtpGrandmasterId = null;
      }
      public eSyncMode SyncModeBack { get; set; }
      public eSyncMode SyncModeFront { get; set; }
      public eSyncSource SyncSource { get; set; }
      public bool IsInSync { get; set; }
      public ulong SyncLeaderUuid { get; set; }
      public ePtpSyncMode PtpSyncMode { get; set; }
      public string PtpGrandmasterId { get; set; }
    }
    #endregion

    #region Class ConnectionStateChangedEventArgs
    /// <summary>
    /// Connection states reported through ConnectionStateChanged; the type converter supplies their
    /// display text.
    /// </summary>
    [TypeConverter(typeof(SELDAVIKEnumTypeConverter<eConnectionState>))]
    public enum eConnectionState
    {
      Disconnected,
      Connected,
      Querying
    }

    public class ConnectionStateChangedEventArgs : EventArgs
    {
      private eConnectionState m_ConnectionState;
      public ConnectionStateChangedEventArgs(eConnectionState connectionState)
      {
        m_ConnectionState = connectionState;
      }
      public eConnectionState ConnectionState
      {
        get { return m_ConnectionState; }
      }
    }
    #endregion

    #region Class DeviceLostEventArgs
    /// <summary>
    /// Identifies the device type
    /// </summary>
    public enum eDeviceType
    {
      /// <summary>
      /// No module detected - nothing else specified
      /// </summary>
      Unknown = 1,
      /// <summary>
      /// All CX* module types
      /// </summary>
      CX = 2,
      /// <summary>
      /// All MX* module types except FireWire
      /// </summary>
      MX = 3,
      /// <summary>
      /// More specific: FMC-100 was detected (provides some other features in addition to CANHEAD)
      /// </summary>
      CANHEAD = 4,
    }

    /// <summary>
    /// Carries the return value of DeviceHelper.AddLostDeviceUuids from DoDeviceLost.
    /// </summary>
    public class DeviceLostEventArgs : EventArgs
    {
      private readonly int m_LostDeviceCount;
      public DeviceLostEventArgs(int lostDeviceCount)
      {
        m_LostDeviceCount = lostDeviceCount;
      }
      public int LostDeviceCount
      {
        get { return m_LostDeviceCount; }
      }
    }
    #endregion

    #region Events

    #region ChannelDataChanged
    /// <summary>
    /// Identifies a channel by module UUID, connector number and channel number.
    /// </summary>
    public class ChannelDataChangedEventArgs : EventArgs
    {
      public ChannelDataChangedEventArgs(ulong uuid, int connectorNo, int channelNo)
      {
        this.Uuid = uuid;
        this.ConnectorNo = connectorNo;
        this.ChannelNo = channelNo;
      }
      public ulong Uuid { get; }
      public int ConnectorNo { get; }
      public int ChannelNo { get; }
    }
    #endregion
    #endregion

    #region enum eDAQValueState
    /// <summary>
    /// Value states; GetSingleshotValues writes NOK into slots that have no data.
    /// </summary>
    public enum eDAQValueState
    {
      OK,
      NOK,
      PosOVR,
      NegOVR,
    }
    #endregion

    #region enum eTedsUsage
    /// <summary>
    /// Public TEDS usage. SetTedsUsage maps Ignore, Available, Required and TidOnly to the
    /// library's eTedsUsages, with TidOnly becoming TidOnlyRequired. None has no mapping and
    /// results in Ignore.
    /// </summary>
    public enum eTedsUsage
    {
      None = -1,
      Ignore = 0,
      Available = 1,
      Required = 2,
      TidOnly = 5,
    }
    #endregion

    #region enum eQXControl
    /// <summary>
    /// ControlExists uses each member's name, through ToString, as the control name.
    /// </summary>
    public enum eQXControl
    {
      /// <summary>
      /// Connector 0 (2/3 channel headstage) only!
      /// </summary>
      EXTCALSIGNAL,
      /// <summary>
      /// Connector 0 (2/3 channel headstage) only!
      /// </summary>
      INHIBITAUTOADJUSTAUTOCAL,
      /// <summary>
      /// Connector 0 (2/3 channel headstage) only!
      /// </summary>
      RESETCHARGEAMPL,
      /// <summary>
      /// Connector 0 (2/3 channel headstage) only!
      /// </summary>
      SHUNTCALIBRATION,
      /// <summary>
      /// Connector 0 (2/3 channel headstage) only see "EDITSENSORSUPPLYWITHMMVVOLTAGE"
      /// </summary>
      SETSENSORSUPPLY,
      /// <summary>
      /// Use QXSimpleDaq.SetSystemTime() instead!
      /// </summary>
      SYSTIME,
    }
    #endregion

    #region Class MultipleSettingsType
    /// <summary>
    /// Type of multiple settings assignment
    /// </summary>
    public enum eMultipleSettingsType
    {
      /// <summary>
      /// Standard connection =
      /// MX410/MX811/MX538/MX840 FieldBus/DigIn/DigOut/AnaOut/
      /// MX675/MXSTGC/MX440/MX441/MXTMTC* = 0;
      /// MX403 (SyncManager 0/1) = 0
      /// </summary>
      Standard,
      /// <summary>
      /// AIn(i) settings only for MX410 and MX411
      /// </summary>
      AIn,
      /// <summary>
      /// Special Additional functions only for MX411/MX403, if necessary, reboot XDevices before new type is used
      /// </summary>
      AddFuncs,
      /// <summary>
      /// Special Peak functions only for MX410/MX411, if necessary, reboot XDevices before new type is used
      /// </summary>
      Peak,
      /// <summary>
      /// Special Math functions only for MX410/MX411, if necessary, reboot XDevices before new type is used
      /// </summary>
      Math,
      /// <summary>
      /// Special LimitSwitch functions only for MX410/MX411, if necessary, reboot XDevices before new type is used
      /// </summary>
      LimitSwitch,
      /// <summary>
      /// Special TriggerSignals functions only for MX410/MX411, if necessary, reboot XDevices before new type is used
      /// </summary>
      Gate,
      /// <summary>
      /// CAN connections only for MX840
      /// </summary>
      AddConn,
      /// <summary>
      /// Analog out properties = SignalGen for MX411
      /// </summary>
      AOut,
      /// <summary>
      /// CAN-In messages for MX471/MX410/0/1, MXBCI
      /// </summary>
      CanIn,
      /// <summary>
      /// CAN-Out messages for MX471/MX840, MXBCI
      /// </summary>
      CanTrans,
      /// <summary>
      /// EtherCAT-Transmit channels for MXABAB
      /// </summary>
      EtherCatTrans,
      /// <summary>
      /// Profinet-Transmit channels for MXABAB
      /// </summary>
      ProfinetTrans,
      /// <summary>
      /// XCP on Ethernet configuration for MXABAB
      /// </summary>
      XcpOnEthernetMemoryMapping,
      /// <summary>
      /// Digital IO configuration for MXABAB, MX471, MX55*, MX1615, MX1609KB
      /// </summary>
      DigitalIO,
      /// <summary>
      /// EtherCAT-Receive channels for CX21
      /// </summary>
      EtherCatReceive,
    }
    #endregion
  }
}
