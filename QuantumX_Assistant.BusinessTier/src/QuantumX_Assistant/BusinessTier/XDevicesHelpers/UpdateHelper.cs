/*
 * Drives firmware updates of networked devices through the native SELDAVIK_Update.dll. A caller
 * fills UpdateInfos and calls Init, then calls either LoadAndProcessPackageFile, to load a package
 * and query the image version it holds for each device, or Update, to start the update itself;
 * Unload comes last. Each of those two operations connects the listed devices, registers a native
 * callback and returns. The library then calls back, possibly from another thread, and each report
 * is moved onto the synchronization context captured at construction, where it updates the
 * matching UpdateInfo. When the library reports it is finished, the callback is removed, devices
 * are disconnected and the caller's finished action runs once.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using SELDAVIK.TEDSEditorSupport;
using SELDAVIK.QuantumX;

namespace SELDAVIK.QuantumX_Assistant.BusinessTier.XDevicesHelpers
{
  /// <summary>
  /// Holds one finished action at a time, so starting a new operation replaces any action still
  /// pending from an earlier one.
  /// </summary>
  public class UpdateHelper
  {
    #region SELDAVIK_Update.dll

    /// <summary>
    /// P/Invoke declarations; the structs use the default sequential layout, so field order and
    /// sizes here decide how the marshaler lays out each struct.
    /// </summary>
    internal static class SELDAVIKUpdateDll
    {
      /// <summary>
      /// Buffer lengths in characters for the ByValTStr fields; each buffer includes the
      /// terminating null, so a type or version string holds at most 15 characters.
      /// </summary>
      const int SERV_TYPE_LEN = 16;
      const int TASK_NAME_LEN = 128;
      const int ERR_MSG_LEN = 256;

      /// <summary>
      /// One update service of a device, passed in an array to SELDAVIK_Update_ConnectDevice; Type
      /// has no fixed-size attribute, so it is marshaled as a string pointer rather than an inline
      /// buffer.
      /// </summary>
      public struct stSELDAVIK_Update_Service
      {
        public string Type;
        public ushort Port;

        public stSELDAVIK_Update_Service(string type, ushort port)
        {
          this.Type = type;
          this.Port = port;
        }
      }

      /// <summary>
      /// Filled by the library for each version reply; HandleImageVersionInformation treats a
      /// non-empty ErrorMessage as an error to record.
      /// </summary>
      public struct stSELDAVIK_Update_Version
      {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = SERV_TYPE_LEN)]
        public string Type;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = SERV_TYPE_LEN)]
        public string Version;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = SERV_TYPE_LEN)]
        public string ImageVersion;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = ERR_MSG_LEN)]
        public string ErrorMessage;
      }

      /// <summary>
      /// Progress report for one device; HandleUpdateStatusInformation checks Finished, then
      /// Rebooting, then Success, so a report with several flags set is shown as the first that
      /// applies.
      /// </summary>
      public struct stSELDAVIK_Update_Status
      {
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = TASK_NAME_LEN)]
        public string TaskName;
        public double TaskProgress;
        public double OverallProgress;
        /// <summary>
        /// I1 marshals each bool as a single byte instead of the default four-byte Win32 BOOL.
        /// </summary>
        [MarshalAs(UnmanagedType.I1)]
        public bool Success;
        [MarshalAs(UnmanagedType.I1)]
        public bool Rebooting;
        [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 256)]
        public string ErrorMessage;
        [MarshalAs(UnmanagedType.I1)]
        public bool Finished;
      }

      /// <summary>
      /// Bit flags combined with | in ConnectAll and passed to SELDAVIK_Update_SetOptions as a
      /// uint; setting FORCE twice still yields 2.
      /// </summary>
      [Flags]
      public enum eOptions : uint
      {
        SELDAVIK_UPDATE_OPT_NONE = 0,
        SELDAVIK_UPDATE_OPT_DOWNGRADE = 1,
        SELDAVIK_UPDATE_OPT_FORCE = 2,
      }

      /// <summary>
      /// The native functions return a plain int that callers cast to this enum, so an unlisted
      /// code still converts and shows as its number when formatted into a message.
      /// </summary>
      public enum eUpdateError
      {
        SELDAVIK_UPDATE_SUCCESS = 0,              // Function returned successfully
        SELDAVIK_UPDATE_ERROR = -1,             // General error, cause unknown
        SELDAVIK_UPDATE_WRONG_ID = -3,              // Device Id does not refer to a valid rest node
        SELDAVIK_UPDATE_OPEN_CONTAINER = -4,        // Can't open update package file
        SELDAVIK_UPDATE_READ_CONTAINER = -5,        // Failed to read update package file
        SELDAVIK_UPDATE_ITEM_CONTAINER = -6,        // Update package missing a required item
        SELDAVIK_UPDATE_MISSING_MANIFEST = -7,      // Update packager's manifest file missing
        SELDAVIK_UPDATE_LOADING_MANIFEST = -8,      // Error loading manifest file from package
        SELDAVIK_UPDATE_PARSING_MANIFEST = -9,      // Failed to parse XML in manifest file
        SELDAVIK_UPDATE_NO_MANIFEST_ID = -10,       // Manifest document ID tag missing or invalid
        SELDAVIK_UPDATE_NO_DEVICES_TABLE = -11,     // Manifest /dvp device_table not found
        SELDAVIK_UPDATE_MISSING_IMAGE = -12,        // Update package missing device's .img image filename
        SELDAVIK_UPDATE_LOADING_IMAGE = -13,        // Failed to load device's .img image file
        SELDAVIK_UPDATE_START_FAILED = -14,         // Failed to start update
        SELDAVIK_UPDATE_PROCESS_FAILED = -15,       // Failed to start or continue process
        SELDAVIK_UPDATE_NOT_NECESSARY = -16,        // Device not in need of updating
        SELDAVIK_UPDATE_NOT_AVAILABLE = -17,        // Device not available
        SELDAVIK_UPDATE_TRANS_FAILED = -18,         // Data transfer failed
        SELDAVIK_UPDATE_TRANS_TIMEOUT = -19,        // Data transfer timed out
        SELDAVIK_UPDATE_TRANS_RESPONSE = -20,       // Data transfer response invalid
        SELDAVIK_UPDATE_TIMER_FAILED = -21,         // Callback timer failed
        SELDAVIK_UPDATE_UNKNOWN_STATE = -22,        // Unknown state transition encountered
        SELDAVIK_UPDATE_BUSY = -23,                 // Prior update not complete
        SELDAVIK_UPDATE_INVAL_CONTAINER = -24,      // Update package container incompatible
      }

      // Callback functions need to allow being called from a different thread
      public delegate void SELDAVIK_Update_StatusCallback_t([In] int DevId, [In] ref stSELDAVIK_Update_Status pStatus);

      /// <summary>
      /// Uses the same threading rule as the status callback; the handler copies the struct before
      /// posting it instead of keeping the ref.
      /// </summary>
      public delegate void SELDAVIK_Update_CollectionImageVersionCallback_t([In] int DevId, [In] ref stSELDAVIK_Update_Version pVersion);

      /// <summary>
      /// Called only through UpdateHelper.Init, which turns a failure to load the DLL into an
      /// ApplicationException.
      /// </summary>
      [DllImport("SELDAVIK_Update.dll")]
      public static extern int SELDAVIK_Update_Init();
      [DllImport("SELDAVIK_Update.dll")]
      public static extern int SELDAVIK_Update_Exit();
      /// <summary>
      /// Loading update package collection.
      /// Must be called before SELDAVIK_Update_RequestCollectionImageVersion().
      /// </summary>
      /// <param name="CollectionFilename">.hbu update package file path.</param>
      /// <returns>eUpdateError</returns>
      [DllImport("SELDAVIK_Update.dll")]
      public static extern int SELDAVIK_Update_LoadCollection(string CollectionFilename);
      /// <summary>
      /// Open communication (connect device) to a selected device.
      /// Must be called before SELDAVIK_Update_Initiate().
      /// </summary>
      /// <param name="DevId">Device uuid. Must not be zero.</param>
      /// <param name="IPAddr">Device IP address.</param>
      /// <param name="IPServ">List of available services.</param>
      /// <param name="NumIPServs">IPServ array size. Must not be zero.</param>
      /// <returns>eUpdateError</returns>
      [DllImport("SELDAVIK_Update.dll")]
      public static extern int SELDAVIK_Update_ConnectDevice(int DevId, string IPAddr, [Out, In] stSELDAVIK_Update_Service[] IPServ, UIntPtr NumIPServs);
      /// <summary>
      /// Close communication with a selected device.
      /// </summary>
      /// <param name="DevId">Device uuid. Must not be zero.</param>
      /// <returns>eUpdateError</returns>
      [DllImport("SELDAVIK_Update.dll")]
      public static extern int SELDAVIK_Update_DisconnectDevice(int DevId);
      /// <summary>
      /// This function sets options for the update process.
      /// </summary>
      /// <param name="DevId">Device uuid. Must not be zero.</param>
      /// <param name="Options">See eOptions.</param>
      /// <returns>eUpdateError</returns>
      [DllImport("SELDAVIK_Update.dll")]
      public static extern int SELDAVIK_Update_SetOptions(int DevId, uint Options);
      /// <summary>
      /// Start the update process for connected devices.
      /// This function returns immediately without waiting for the result(s). If return value is SELDAVIK_UPDATE_START_FAILED,
      /// update of individual devices will not be exposed to the status callback routine. If return value is SELDAVIK_UPDATE_SUCCESS,
      /// at least one devices started the update process but some progress update callbacks may not be exposed since the update
      /// will begin at a later time after getting more information about the device.
      /// </summary>
      /// <param name="StatusCallback">Status callback delegate.</param>
      /// <param name="GetInfoTimeout">Timeout for getting more information in seconds.</param>
      /// <returns>eUpdateError</returns>
      [DllImport("SELDAVIK_Update.dll")]
      public static extern int SELDAVIK_Update_Initiate(SELDAVIK_Update_StatusCallback_t StatusCallback, uint GetInfoTimeout = 0);
      /// <summary>
      /// Unregisters the status callback; StopReceiveUpdateStatusInformation and the error path of
      /// Update call it before disconnecting.
      /// </summary>
      [DllImport("SELDAVIK_Update.dll")]
      public static extern void SELDAVIK_Update_RemoveProgressStatusCallback();
      /// <summary>
      /// Query all devices loaded in collection for firmware version.
      /// </summary>
      /// <param name="CollectionImageVersionCallback">Called for each device when a response is received.</param>
      /// <param name="GetInfoTimeout">Timeout in seconds.</param>
      [DllImport("SELDAVIK_Update.dll")]
      public static extern int SELDAVIK_Update_RequestCollectionImageVersion(SELDAVIK_Update_CollectionImageVersionCallback_t CollectionImageVersionCallback, uint GetInfoTimeout = 0);
      /// <summary>
      /// Unregisters the version callback; StopReceivePackageVersionInformation and the error path
      /// of LoadAndProcessPackageFile call it before disconnecting.
      /// </summary>
      [DllImport("SELDAVIK_Update.dll")]
      public static extern void SELDAVIK_Update_RemoveCollectionImageVersionCallback();
      /// <summary>
      /// Polled after every callback; once it returns true, the matching Stop method tears the
      /// operation down.
      /// </summary>
      [DllImport("SELDAVIK_Update.dll")]
      [return: MarshalAs(UnmanagedType.I1)]
      public static extern bool SELDAVIK_Update_IsFinished();
    }
    #endregion

    /// <summary>
    /// Captured in the constructor, so the helper must be created on the thread whose context
    /// should run the handlers and the finished action.
    /// </summary>
    private readonly SynchronizationContext m_SynchronizationContext; // The synchronization context allows to execute a method from a different thread in this (main) context
    private readonly XDevices m_XDevices;
    /// <summary>
    /// Both delegates stay in fields for the helper's lifetime, so the garbage collector cannot
    /// reclaim them while the native library still holds the function pointers created from them.
    /// </summary>
    private readonly SELDAVIKUpdateDll.SELDAVIK_Update_CollectionImageVersionCallback_t m_CollectImageVersionCallback;
    private readonly SELDAVIKUpdateDll.SELDAVIK_Update_StatusCallback_t m_StatusCallback;
    /// <summary>
    /// Set at the start of each operation and cleared by DoActionFinished, so the action runs at
    /// most once per operation.
    /// </summary>
    private Action m_ActionFinishedCallback = null;
    private List<UpdateInfo> m_UpdateInfos = new List<UpdateInfo>();

    public UpdateHelper(XDevices xDevices)
    {
      m_SynchronizationContext = SynchronizationContext.Current;
      m_XDevices = xDevices;
      m_CollectImageVersionCallback = new SELDAVIKUpdateDll.SELDAVIK_Update_CollectionImageVersionCallback_t(ReceiveImageVersionInformation);
      m_StatusCallback = new SELDAVIKUpdateDll.SELDAVIK_Update_StatusCallback_t(ReceiveUpdateStatusInformation);
    }

    public List<UpdateInfo> UpdateInfos
    {
      get
      {
        return m_UpdateInfos;
      }
      set
      {
        // Copies into the existing list instead of replacing it, so a reference obtained earlier
        // from the getter sees the new items; null leaves the list empty.
        m_UpdateInfos.Clear();
        if (value != null)
        {
          m_UpdateInfos.AddRange(value);
        }
      }
    }

    /// <summary>
    /// Reads and clears the field before invoking, so a second call, such as from both an error
    /// path and a Stop method, finds null and does nothing; off the captured context the action is
    /// posted and runs later.
    /// </summary>
    private void DoActionFinished()
    {
      Action action = m_ActionFinishedCallback;
      if (action != null)
      {
        m_ActionFinishedCallback = null;
        if (SynchronizationContext.Current != m_SynchronizationContext)
        {
          m_SynchronizationContext.Post((object state) => { action(); }, null);
        }
        else
        {
          action();
        }
      }
    }

    #region Image Version

    /// <summary>
    /// Native callback for a version reply; the struct is boxed as the Post state, so the posted
    /// handler works on a copy made now and never touches the ref argument after this method
    /// returns.
    /// </summary>
    private void ReceiveImageVersionInformation(int devId, ref SELDAVIKUpdateDll.stSELDAVIK_Update_Version version)
    {
      if (SynchronizationContext.Current != m_SynchronizationContext)
      {
        m_SynchronizationContext.Post((object state) => { HandleImageVersionInformation(devId, (SELDAVIKUpdateDll.stSELDAVIK_Update_Version)state); }, version);
      }
      else
      {
        HandleImageVersionInformation(devId, version);
      }

      // Checked on the calling thread after each reply; the Stop method reposts itself if needed,
      // so teardown runs on the captured context.
      if (SELDAVIKUpdateDll.SELDAVIK_Update_IsFinished())
      {
        StopReceivePackageVersionInformation();
      }
    }

    /// <summary>
    /// Takes an object parameter so it matches SendOrPostCallback and can be posted directly; once
    /// on the context, it removes the version callback, disconnects every device and raises the
    /// finished action.
    /// </summary>
    private void StopReceivePackageVersionInformation(object state = null)
    {
      if (SynchronizationContext.Current != m_SynchronizationContext)
      {
        m_SynchronizationContext.Post(StopReceivePackageVersionInformation, state);
        return;
      }

      CUtil.WriteLog(CUtil.eTraceType.Verbose, (int)CUtil.eTraceCategory.XDevicesUserInput, "StopReceivePackageVersionInformation()");
      SELDAVIKUpdateDll.SELDAVIK_Update_RemoveCollectionImageVersionCallback();
      DisconnectAll();
      DoActionFinished();
    }

    private void HandleImageVersionInformation(int devId, SELDAVIKUpdateDll.stSELDAVIK_Update_Version version)
    {
      // Replies for devices not in UpdateInfos are logged and dropped.
      UpdateInfo uInfo = GetUpdateInfoFromDevId(devId);
      if (uInfo == null)
      {
        CUtil.WriteLog(CUtil.eTraceType.Error, (int)CUtil.eTraceCategory.XDevicesUserInput, "HandleImageVersionInformation - UUID {0:X8} not found in selected modules", devId);
        return;
      }

      // Logs only when the text differs from the stored ErrorText, so repeated replies carrying
      // the same error write one log line.
      if (!string.IsNullOrEmpty(version.ErrorMessage) && uInfo.ErrorText != version.ErrorMessage)
      {
        CUtil.WriteLog(CUtil.eTraceType.Error, (int)CUtil.eTraceCategory.XDevicesUserInput, "Package version for {0:X12} - type '{1}' V{2} -> V{3} - error '{4}'", uInfo.Uuid, version.Type, version.Version, version.ImageVersion, version.ErrorMessage);
      }

      // PackageVersion is overwritten on every reply, while ErrorText is replaced only by a
      // non-empty message, so an earlier error survives a later reply that has none.
      uInfo.PackageVersion = version.ImageVersion;
      if (!string.IsNullOrEmpty(version.ErrorMessage))
      {
        uInfo.ErrorText = version.ErrorMessage;
      }
      uInfo.RefreshProgressBars();
    }

    #endregion

    #region Status

    /// <summary>
    /// Applies the same copy-and-post scheme as ReceiveImageVersionInformation to status reports,
    /// followed by the same finished check.
    /// </summary>
    private void ReceiveUpdateStatusInformation(int devId, ref SELDAVIKUpdateDll.stSELDAVIK_Update_Status status)
    {
      if (SynchronizationContext.Current != m_SynchronizationContext)
      {
        m_SynchronizationContext.Post((object state) => { HandleUpdateStatusInformation(devId, (SELDAVIKUpdateDll.stSELDAVIK_Update_Status)state); }, status);
      }
      else
      {
        HandleUpdateStatusInformation(devId, status);
      }

      if (SELDAVIKUpdateDll.SELDAVIK_Update_IsFinished())
      {
        StopReceiveUpdateStatusInformation();
      }
    }

    /// <summary>
    /// Unlike the version path, it blocks the current thread (the captured context by then) for two
    /// seconds after disconnecting, before the finished action is raised.
    /// </summary>
    private void StopReceiveUpdateStatusInformation(object state = null)
    {
      if (SynchronizationContext.Current != m_SynchronizationContext)
      {
        m_SynchronizationContext.Post(StopReceiveUpdateStatusInformation, state);
        return;
      }

      CUtil.WriteLog(CUtil.eTraceType.Verbose, (int)CUtil.eTraceCategory.XDevicesUserInput, "StopReceiveUpdateStatusInformation()");
      SELDAVIKUpdateDll.SELDAVIK_Update_RemoveProgressStatusCallback();
      DisconnectAll();

      System.Threading.Thread.Sleep(2000);
      DoActionFinished();
    }

    private void HandleUpdateStatusInformation(int devId, SELDAVIKUpdateDll.stSELDAVIK_Update_Status status)
    {
      UpdateInfo uInfo = GetUpdateInfoFromDevId(devId);
      if (uInfo == null)
      {
        CUtil.WriteLog(CUtil.eTraceType.Error, (int)CUtil.eTraceCategory.XDevicesUserInput, "HandleUpdateStatusInformation - UUID {0:X8} not found in selected modules", devId);
        return;
      }

      // A new error message is logged as an error; otherwise an info line is written only when the
      // task text shown for the device is about to change, so repeated reports for the same task
      // add no log lines.
      if (!string.IsNullOrEmpty(status.ErrorMessage) && uInfo.ErrorText != status.ErrorMessage)
      {
        CUtil.WriteLog(CUtil.eTraceType.Error, (int)CUtil.eTraceCategory.XDevicesUserInput, "Update {0:X12} - task '{1}' {2}% - overall {3}%{4}{5}{6} - error '{7}'", uInfo.Uuid, status.TaskName, status.TaskProgress, status.OverallProgress, status.Success ? " success" : string.Empty, status.Rebooting ? " rebooting" : string.Empty, status.Finished ? " finished" : string.Empty, status.ErrorMessage);
      }
      else
      {
        // In-progress reports with no flag set never set this, so only transitions to Finished,
        // Rebooting or a new successful task are logged.
        bool isLogRequired = false;
        if (status.Finished)
        {
          if (uInfo.TaskText != "Finished")
          {
            isLogRequired = true;
          }
        }
        else if (status.Rebooting)
        {
          if (uInfo.TaskText != "Rebooting")
          {
            isLogRequired = true;
          }
        }
        else if (status.Success)
        {
          if (uInfo.TaskText != status.TaskName)
          {
            isLogRequired = true;
          }
        }
        if (isLogRequired)
        {
          CUtil.WriteLog(CUtil.eTraceType.Info, (int)CUtil.eTraceCategory.XDevicesUserInput, "HandleUpdateStatusInformation {1:X12} {2} {3}% {4}%{5}{6}{7} '{8}'", DateTime.Now, devId, status.TaskName, status.TaskProgress, status.OverallProgress, status.Success ? " success" : string.Empty, status.Rebooting ? " rebooting" : string.Empty, status.Finished ? " finished" : string.Empty, status.ErrorMessage);
        }
      }

      // Calculate progress bars
      if (status.Finished)
      {
        // Each flag case sets a fixed text and overall progress 100; the task bar shows 100,
        // except Rebooting, which shows 50.
        uInfo.TaskProgress = 0;
        uInfo.TaskText = "Finished";
        uInfo.TaskProgress = 100;
        uInfo.Progress = 100;
      }
      else if (status.Rebooting)
      {
        uInfo.TaskProgress = 0;
        uInfo.TaskText = "Rebooting";
        uInfo.TaskProgress = 50;
        uInfo.Progress = 100;
      }
      else if (status.Success)
      {
        uInfo.TaskProgress = 0;
        uInfo.TaskText = "Success";
        uInfo.TaskProgress = 100;
        uInfo.Progress = 100;
      }
      else
      {
        uInfo.TaskText = status.TaskName;
        // Rounds half up for non-negative values because the cast truncates after adding 0.5: 42.5
        // becomes 43, while 42.4 becomes 42.
        uInfo.TaskProgress = (int)(status.TaskProgress + 0.5);
        uInfo.Progress = (int)(status.OverallProgress + 0.5);
      }

      // The stored error is replaced only when none is stored yet or the report carries one, so a
      // reported error stays visible through later reports with an empty message.
      if (string.IsNullOrEmpty(uInfo.ErrorText) || !string.IsNullOrEmpty(status.ErrorMessage))
      {
        uInfo.ErrorText = status.ErrorMessage;
      }
    }

    #endregion

    /// <summary>
    /// Keeps the low 32 bits of the UUID, so 0x123456789A yields 0x3456789A; in the default
    /// unchecked context, values from 0x80000000 up become negative, but the same conversion is
    /// used for every call and lookup.
    /// </summary>
    private static int GetDevIdFromUuid(UInt64 uuid)
    {
      return (int)(uuid & 0xFFFFFFFF);
    }

    /// <summary>
    /// Returns the first UpdateInfo whose derived id matches, so two UUIDs sharing their low 32
    /// bits resolve to the earlier one in the list; returns null when none matches.
    /// </summary>
    private UpdateInfo GetUpdateInfoFromDevId(int devId)
    {
      return m_UpdateInfos.Find(new Predicate<UpdateInfo>((UpdateInfo info) => { return GetDevIdFromUuid(info.Uuid) == devId; }));
    }

    /// <summary>
    /// Returns the library's code unchecked; any exception from the call, such as
    /// DllNotFoundException, is logged and rethrown as an ApplicationException wrapping the
    /// original.
    /// </summary>
    public int Init()
    {
      try
      {
        return SELDAVIKUpdateDll.SELDAVIK_Update_Init();
      }
      catch (Exception exc)
      {
        CUtil.WriteLog(CUtil.eTraceType.Error, 0, "Unable to initialize SELDAVIK_Update.dll\n" + CUtil.BuildExceptionString(exc));
        throw new ApplicationException("Unable to initialize SELDAVIK_Update.dll (missing?).", exc);
      }
    }

    /// <summary>
    /// Ignores the return code of SELDAVIK_Update_Exit, and unlike Init does not wrap exceptions.
    /// </summary>
    public void Unload()
    {
      SELDAVIKUpdateDll.SELDAVIK_Update_Exit();
    }

    /// <summary>
    /// Connects each device that is not yet connected and has an update service, then sets its
    /// options; failures go into that device's ErrorText rather than being thrown, so one failing
    /// device does not stop the others.
    /// </summary>
    private void ConnectAll(bool isForceUpdateOnSame = false, bool isForceUpdateOnDifferent = false)
    {
      SELDAVIKUpdateDll.eUpdateError error;

      foreach (UpdateInfo uInfo in m_UpdateInfos)
      {
        if (uInfo.IsConnected)
        {
          CUtil.WriteLog(CUtil.eTraceType.Warning, (int)CUtil.eTraceCategory.XDevicesUserInput, "Connect ({0:X12}, {1}): Device already connected", uInfo.Uuid, uInfo.ModuleType);
          continue;
        }
        else if (uInfo.IsNoUpdateServiceAvailable)
        {
          CUtil.WriteLog(CUtil.eTraceType.Error, (int)CUtil.eTraceCategory.XDevicesUserInput, "Connect ({0:X12}, {1}): {2}", uInfo.Uuid, uInfo.ModuleType, uInfo.ErrorText);
          continue;
        }
        // Clears the previous error so only failures from this run are shown.
        uInfo.ErrorText = null;

        // connect
        int devId = GetDevIdFromUuid(uInfo.Uuid);

        CUtil.WriteLog(CUtil.eTraceType.Verbose, (int)CUtil.eTraceCategory.XDevicesUserInput, "Connect {0:X12} {1} ({2} services)", uInfo.Uuid, uInfo.IpAddress, uInfo.Services.Length);
        error = (SELDAVIKUpdateDll.eUpdateError)SELDAVIKUpdateDll.SELDAVIK_Update_ConnectDevice(devId, uInfo.IpAddress, uInfo.Services, (UIntPtr)uInfo.Services.Length);
        if (error != SELDAVIKUpdateDll.eUpdateError.SELDAVIK_UPDATE_SUCCESS)
        {
          uInfo.ErrorText = string.Format("Error connecting device {0:X12} ({1})", uInfo.Uuid, error);
          CUtil.WriteLog(CUtil.eTraceType.Error, (int)CUtil.eTraceCategory.XDevicesUserInput, uInfo.ErrorText);
          // WRONG_ID is the one failure that does not skip the device: it is still marked
          // connected and gets its options, keeping the error text.
          if (error != SELDAVIKUpdateDll.eUpdateError.SELDAVIK_UPDATE_WRONG_ID) // Id not (yet) in rest?
          {
            continue; // --> next device
          }
        }

        uInfo.IsConnected = true;
        {
          // Example: isForceUpdateOnSame with a MostRecent device gives FORCE = 2; a Downgradable
          // device with both force flags false and IsForceForceFlag false gives DOWNGRADE = 1.
          SELDAVIKUpdateDll.eOptions eOptions = SELDAVIKUpdateDll.eOptions.SELDAVIK_UPDATE_OPT_NONE;
          if (isForceUpdateOnSame && (uInfo.UpdatabilityState == UpdateInfo.eUpdatabilityState.MostRecent))
          {
            eOptions |= SELDAVIKUpdateDll.eOptions.SELDAVIK_UPDATE_OPT_FORCE;
          }
          if ((isForceUpdateOnDifferent && (uInfo.UpdatabilityState != UpdateInfo.eUpdatabilityState.MostRecent)) || uInfo.IsForceForceFlag)
          {
            eOptions |= SELDAVIKUpdateDll.eOptions.SELDAVIK_UPDATE_OPT_FORCE;
          }
          if (uInfo.UpdatabilityState == UpdateInfo.eUpdatabilityState.Downgradable)
          {
            eOptions |= SELDAVIKUpdateDll.eOptions.SELDAVIK_UPDATE_OPT_DOWNGRADE;
          }
          // An options failure is recorded but leaves the device marked connected, so
          // DisconnectAll still disconnects it later.
          error = (SELDAVIKUpdateDll.eUpdateError)SELDAVIKUpdateDll.SELDAVIK_Update_SetOptions(devId, (uint)eOptions);
          if (error != SELDAVIKUpdateDll.eUpdateError.SELDAVIK_UPDATE_SUCCESS)
          {
            uInfo.ErrorText = string.Format("Error setting device options {0:X12} ({1})", uInfo.Uuid, error);
            CUtil.WriteLog(CUtil.eTraceType.Error, (int)CUtil.eTraceCategory.XDevicesUserInput, uInfo.ErrorText);
          }
        }
      }
    }

    /// <summary>
    /// Skips devices without an update service, which ConnectAll never connects; a failed
    /// disconnect is recorded, yet the device is still marked disconnected, so the next ConnectAll
    /// tries it again.
    /// </summary>
    private void DisconnectAll()
    {
      SELDAVIKUpdateDll.eUpdateError error;

      foreach (UpdateInfo uInfo in m_UpdateInfos)
      {
        if (uInfo.IsNoUpdateServiceAvailable)
        {
          continue;
        }
        if (!uInfo.IsConnected)
        {
          CUtil.WriteLog(CUtil.eTraceType.Warning, (int)CUtil.eTraceCategory.XDevicesUserInput, "Disconnect ({0:X12}, {1}): Device not connected", uInfo.Uuid, uInfo.ModuleType);
          continue;
        }

        // disconnect
        CUtil.WriteLog(CUtil.eTraceType.Verbose, (int)CUtil.eTraceCategory.XDevicesUserInput, "Disconnect {0:X12}", uInfo.Uuid);
        error = (SELDAVIKUpdateDll.eUpdateError)SELDAVIKUpdateDll.SELDAVIK_Update_DisconnectDevice(GetDevIdFromUuid(uInfo.Uuid));
        if (error != SELDAVIKUpdateDll.eUpdateError.SELDAVIK_UPDATE_SUCCESS)
        {
          uInfo.ErrorText = string.Format("Error disconnecting from device {0:X12} ({1})", uInfo.Uuid, error);
          CUtil.WriteLog(CUtil.eTraceType.Error, (int)CUtil.eTraceCategory.XDevicesUserInput, uInfo.ErrorText);
          // Ignored
        }
        uInfo.IsConnected = false;
      }
    }

    /// <summary>
    /// Loads the package, connects the devices and asks for each image version, then returns before
    /// the replies arrive; the finished action runs later from
    /// StopReceivePackageVersionInformation, or at once on failure.
    /// </summary>
    public void LoadAndProcessPackageFile(string fileName, Action finishedActionCallback)
    {
      // Stored before any check so every exit path below can raise it through DoActionFinished.
      m_ActionFinishedCallback = finishedActionCallback;

      // With an empty list the action is raised and cleared here, so the DoActionFinished calls
      // that follow find no action to raise.
      if (m_UpdateInfos.Count == 0)
      {
        DoActionFinished();
        CUtil.WriteLog(CUtil.eTraceType.Warning, (int)CUtil.eTraceCategory.XDevicesUserInput, "LoadAndProcessPackageFile() - No module list available.");
      }

      CUtil.WriteLog(CUtil.eTraceType.Verbose, (int)CUtil.eTraceCategory.XDevicesUserInput, "SELDAVIK_Update_LoadCollection() '{0}'", fileName);
      SELDAVIKUpdateDll.eUpdateError error = (SELDAVIKUpdateDll.eUpdateError)SELDAVIKUpdateDll.SELDAVIK_Update_LoadCollection(fileName);
      if (error != SELDAVIKUpdateDll.eUpdateError.SELDAVIK_UPDATE_SUCCESS)
      {
        // The action is raised before throwing, so the caller is notified and also gets the
        // exception; only the general message has a {0} placeholder, giving for example 'Error
        // loading update package file (SELDAVIK_UPDATE_OPEN_CONTAINER)'.
        DoActionFinished();
        string msg = "Error loading update package file";
        if (error == SELDAVIKUpdateDll.eUpdateError.SELDAVIK_UPDATE_INVAL_CONTAINER)
        {
          msg += " - Wrong file format.";
        }
        else
        {
          msg += " ({0})";
        }
        throw new ApplicationException(string.Format(msg, error));
      }

      try
      {
        ConnectAll();

        CUtil.WriteLog(CUtil.eTraceType.Verbose, (int)CUtil.eTraceCategory.XDevicesUserInput, "SELDAVIK_Update_RequestCollectionImageVersion()");
        // Waits up to 10 seconds for replies; on success this method returns, and completion is
        // driven by ReceiveImageVersionInformation.
        error = (SELDAVIKUpdateDll.eUpdateError)SELDAVIKUpdateDll.SELDAVIK_Update_RequestCollectionImageVersion(m_CollectImageVersionCallback, 10);
        if (error != SELDAVIKUpdateDll.eUpdateError.SELDAVIK_UPDATE_SUCCESS)
        {
          throw new ApplicationException(string.Format("Error requesting image versions ({0})", error));
        }
      }
      catch (Exception exc)
      {
        // Failures after loading are logged and cleaned up here instead of being rethrown, so the
        // caller learns of them only through the finished action and the log.
        CUtil.WriteLog(CUtil.eTraceType.Error, (int)CUtil.eTraceCategory.XDevicesUserInput, "LoadAndProcessPackageFile(): {0} - {1}", exc.GetType().Name, exc.Message);
        SELDAVIKUpdateDll.SELDAVIK_Update_RemoveCollectionImageVersionCallback();
        DisconnectAll();

        DoActionFinished();
      }
    }

    /// <summary>
    /// Starts the update with the given force defaults and returns at once; the finished action
    /// runs from StopReceiveUpdateStatusInformation or on failure, and unlike
    /// LoadAndProcessPackageFile an empty list throws after raising the action.
    /// </summary>
    public void Update(bool isForceUpdateOnSame, bool isForceUpdateOnDifferent, Action finishedActionCallback)
    {
      m_ActionFinishedCallback = finishedActionCallback;

      if (m_UpdateInfos.Count == 0)
      {
        DoActionFinished();
        throw new ApplicationException("Update() - No module list available.");
      }

      try
      {
        // Force download of new firmware or use newer firmware in package only
        // This only sets the defaults. "extra_info" section of manifest.xml could still override it.
        ConnectAll(isForceUpdateOnSame, isForceUpdateOnDifferent);

        CUtil.WriteLog(CUtil.eTraceType.Verbose, (int)CUtil.eTraceCategory.XDevicesUserInput, "SELDAVIK_Update_Initiate()");
        // Any result other than SUCCESS, including START_FAILED, goes to the catch below, which
        // removes the status callback, disconnects all devices and raises the finished action.
        SELDAVIKUpdateDll.eUpdateError error = (SELDAVIKUpdateDll.eUpdateError)SELDAVIKUpdateDll.SELDAVIK_Update_Initiate(m_StatusCallback, 10);
        if (error != SELDAVIKUpdateDll.eUpdateError.SELDAVIK_UPDATE_SUCCESS)
        {
          throw new ApplicationException(string.Format("Error initiating update process ({0})", error));
        }
      }
      catch (Exception exc)
      {
        CUtil.WriteLog(CUtil.eTraceType.Error, (int)CUtil.eTraceCategory.XDevicesUserInput, "Update(): {0} - {1}", exc.GetType().Name, exc.Message);
        SELDAVIKUpdateDll.SELDAVIK_Update_RemoveProgressStatusCallback();
        DisconnectAll();

        DoActionFinished();
      }
    }
  }
}
