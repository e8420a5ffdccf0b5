/*
 * Drives the firmware and controller update of one networked device module and shows its state in
 * one grid row. The constructors read the module's system parameters, with reconnect retries, and
 * prepare a BackgroundWorker. StartFlashing or StartRebooting then runs DoWork on a worker thread:
 * it unpacks the selected package into a cache folder, fills a working folder per thread, sends
 * firmware files and controller images, polls flash progress and reboots the module. Progress goes
 * through ReportProgress to BW_ProgressChanged and BW_RunWorkerCompleted, which update the
 * progress cell on the thread that started the worker, while ErrorStatus collects the messages
 * that decide the final text. During a reboot the worker can park on BackgroundWorkerEvent until
 * the caller releases it, and BackgroundWorkerEndEvent is set once a run completes. Reconnecting
 * after a reboot uses device announcements through a per-UUID filter and a static timer whose scan
 * results all instances share.
 */
using System;
using System.ComponentModel;
using System.Collections;
using System.Collections.Generic;

using System.Threading;
using System.Windows.Forms;
using System.Drawing;
using System.Xml.Serialization;
using System.Drawing.Drawing2D;
using System.IO;
using System.Globalization;
using System.Text;
using com.seldavik.devices.scan;
using System.Net;

using DevComponents.DotNetBar.Rendering;

using TraceTool;
using SELDAVIK.Modules;
using SELDAVIK.XUpdater.XAPI;
using SELDAVIK.XUpdater.XAPI.Enums;
using SELDAVIK.XUpdater.GUI;
using SELDAVIK.XUpdater.Properties;
using SELDAVIK.XUpdater.Data.Config;
using FarPoint.Win.Spread;
using MspFileInfo = SELDAVIK.Modules.MspFileInfo;

namespace SELDAVIK.XUpdater.Data
{
    /// <summary>
    /// Instances sort by CompareTo on the low 16 bits of the UUID. Each instance owns one
    /// BackgroundWorker and starts it only while it is idle, so one module runs at most one update
    /// at a time, while several instances can update different modules side by side.
    /// </summary>
    public class clModulInfo : IComparable
    {

        /// <summary>
        /// One WinForms timer is shared by every instance. Each private constructor sets it to
        /// disabled with a 5000 ms interval and adds its own timer_Tick handler, so with three
        /// instances each tick runs three scans in turn. Its Tag stays null until the first failed
        /// reconnect in Reboot marks it.
        /// </summary>
        static System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer();

        /// <summary>
        /// Used by GetSpokesAngles to split a full turn among the spinner spokes.
        /// </summary>
        private const double NumberOfDegreesInCircle = 360;
        /// <summary>
        /// Used by GetCoordinate to turn degrees into radians, as angle × π / 180.
        /// </summary>
        private const double NumberOfDegreesInHalfCircle = 180;

        /// <summary>
        /// Messages with this ID are stripped from ErrorStatus on every read of that property, so
        /// they never count as errors in the result text.
        /// </summary>
        private const int ErrIdAlreadyInUse = 1004134;
        /// <summary>
        /// Result code on which ProgressFlashing, FlashController and doFirmwareFile call ReConnect
        /// once, passing m_uuid by reference, and then repeat the same request.
        /// </summary>
        private const int ErrTransAddress = -1000416;
        /// <summary>
        /// A message with this ID ends the reboot wait, blocks the controller step and the reboot
        /// in DoWork, and makes checkErrorMessages show the update-failed text ahead of any other
        /// message.
        /// </summary>
        private const int ErrTransFailed = -1000418;
        /// <summary>
        /// Like ErrTransFailed, this result ends FlashController and doFirmwareFile at once, but
        /// its ID is not among those DoWork checks before rebooting.
        /// </summary>
        private const int ErrTransAborted = -1000419;
        /// <summary>
        /// Only read in checkErrorMessages, where under a forced update it turns the result into
        /// the firmware-succeeded-but-no-connection text.
        /// </summary>
        private const int ErrNodeUnregistered = -1000620;
        /// <summary>
        /// When WriteFirmware returns this, doFirmwareFile records it and returns false, which ends
        /// the part-by-part loop in doFirmwareFiles.
        /// </summary>
        private const int ErrFirmwareRejected = -1004208;
        /// <summary>
        /// When WriteFirmware returns this, doFirmwareFile waits for the running flash through
        /// ProgressFlashing and sets QXFramework.LastResult, so doFirmwareFiles sends the same part
        /// again.
        /// </summary>
        private const int ErrStillFlashing = -1004210;

        /// <summary>
        /// Source of device announcements handed in by the creator; this class only wraps it in
        /// filters and never reads it directly.
        /// </summary>
        private AnnounceReceiver announceReceiver;
        /// <summary>
        /// Announcements passed through a JSON filter; Reboot chains a per-UUID Filter on top of
        /// it.
        /// </summary>
        private AnnounceFilter announceFilter;
        /// <summary>
        /// Built anew in each Reboot for the current UUID and holding newDeviceHandler; the
        /// finalizer removes the handler from the last one built.
        /// </summary>
        private Filter uuidFilter = null;
        /// <summary>
        /// One delegate instance kept for the life of the object, so removeRegisterDeviceHandler
        /// gets the same reference that addRegisterDeviceHandler was given.
        /// </summary>
        private RegisterDeviceHandler newDeviceHandler;

        /// <summary>
        /// Prefix of every trace and status line, set by InitProgressBar to the module type, a dash
        /// and m_uuidHEX. It is still null during the first InitModuleSystemParameters call of
        /// InitializeComponent, so that trace line starts with only the colon.
        /// </summary>
        private string m_DisplayInfo;
        private XAPI.Enums.enDeviceType m_DeviceType;

        /// <summary>
        /// While true, Reboot parks the worker on BackgroundWorkerEvent before sending the reboot
        /// command. DoWork sets it true at the start of each run, and completion sets it false.
        /// </summary>
        private bool m_WaitToReboot = true;

        /// <summary>
        /// Device UUID. ReConnect calls take it by reference and may replace it without going
        /// through the UUID setter.
        /// </summary>
        private ulong m_uuid;
        /// <summary>
        /// Hex text from GetUuidInHex6, shown through HEX_UUID and as part of m_DisplayInfo.
        /// </summary>
        private string m_uuidHEX = string.Empty;
        private ulong m_myParentUUID;
        /// <summary>
        /// Parent module whose address ParentIpAddress returns; null until set from outside.
        /// </summary>
        private clModulInfo m_myParent;

        /// <summary>
        /// Address data of the module, or null when it is not known, e.g. after a forced-update
        /// reboot clears it. Reboot and HandleNewDevice change its address and port under
        /// _lockerModifyModuleInfo; other readers take no lock.
        /// </summary>
        private clDataScanModule m_ModuleInfo;

        /// <summary>
        /// Holds the file lists for this module; InitializeComponent replaces it, and the
        /// AvailableFileList getter refreshes it from the update configuration.
        /// </summary>
        private clXFlash m_Flash = new clXFlash();
        /// <summary>
        /// Parameters as last read from the module. InitModuleSystemParameters may leave it null,
        /// and InitializeComponent then puts in a placeholder whose type is UNACHIEVABLE.
        /// </summary>
        private clSystemParameters m_SystemParameters = new clSystemParameters();
        /// <summary>
        /// Parameters read at the start of each DoWork run, before anything is sent;
        /// BW_RunWorkerCompleted compares them with the parameters read after the update.
        /// </summary>
        private clSystemParameters m_SystemParametersBeforeUpdate = new clSystemParameters();
        /// <summary>
        /// Key of the selected package in AvailableFileList, or rebootStr for a reboot entry.
        /// StartFlashing does nothing while it is empty.
        /// </summary>
        private string m_FirmwareFile = string.Empty;

        /// <summary>
        /// Created once in InitializeComponent; it reports progress and cannot be cancelled.
        /// </summary>
        private BackgroundWorker m_BackgroundWorker = null;

        /// <summary>
        /// Grid cell of this row that shows progress and the final result; BW_ProgressChanged and
        /// BW_RunWorkerCompleted set its CellType and Value.
        /// </summary>
        private Cell m_ProgressValue;
        /// <summary>
        /// Grid cell whose Value DoWork and completion cast to Boolean; false turns a run into a
        /// reboot only.
        /// </summary>
        private Cell m_CheckBox;

        /// <summary>
        /// Progress bar cell type, rebuilt by InitProgressBar; Reboot bends its range to seconds
        /// while it waits for the module.
        /// </summary>
        private SELDAVIK.Modules.Spread.TextProgressCellType m_progressCellType = null;
        /// <summary>
        /// Cell type for icon-and-text states, shown with m_imageText as its value.
        /// </summary>
        private SELDAVIK.Modules.Spread.ImageTextCellType m_imageTextCellType = null;
        SELDAVIK.Modules.Spread.ImageText m_imageText = null;
        /// <summary>
        /// Image list supplied from outside; eImageList member names serve as its keys.
        /// </summary>
        private ImageList m_imglLines;

        /// <summary>
        /// Update configuration passed to the constructor; its module list is the fallback whenever
        /// the conditions file lists no module for this type.
        /// </summary>
        private clUpdateFile m_ConfigXFile;

        /// <summary>
        /// True only after InitModuleSystemParameters read parameters. Reboot clears it before
        /// rebooting, so the reconnect loop can tell a read made after the reboot.
        /// </summary>
        private bool m_NewSystemParameters = false;

        /// <summary>
        /// Cache written on every SelectedProgram read; the getter always recomputes it before
        /// returning it.
        /// </summary>
        private SELDAVIK.XUpdater.Data.Config.clExtendetOptions.eSelectedProgram m_SelectedProgram = clExtendetOptions.eSelectedProgram.ALL_APPLICATION;

        /// <summary>
        /// Controller file list set and read from outside; may be null.
        /// </summary>
        clFileCollection m_MSPFileInfos;
        clFileCollection m_SystemFileInfos;

        /// <summary>
        /// Collects reply messages of one run. DoWork clears it at the start, but only after the
        /// fatal_error check, and BW_RunWorkerCompleted picks the result text from it.
        /// </summary>
        private clReply m_ErrorStatus = new clReply();

        //wait until flashing
        private bool m_WaitingReboot = false;

        /// <summary>
        /// Set true when a run is finished: by the fatal-error exit, by the reboot-only path and by
        /// completion.
        /// </summary>
        private bool m_ToBeDone = false;

        /// <summary>
        /// Number of transfer and start attempts in the current run; DoWork reboots only when it is
        /// above zero.
        /// </summary>
        private uint m_UpdateCount = 0;

        /// <summary>
        /// Trace node of the current run, created at the start of DoWork. ProgressFlashing, Reboot
        /// and the flash methods write beneath it, so they rely on DoWork having set it first.
        /// </summary>
        TraceTool.TraceNode nodeDoWorkDebug = null;

        /// <summary>
        /// When true, doFirmwareFiles returns at once and only controller files are sent.
        /// </summary>
        private bool m_SkipFirmwareFile = false;
        /// <summary>
        /// When true, doController returns at once and only firmware files are sent.
        /// </summary>
        private bool m_SkipControllerFile = false;
        /// <summary>
        /// Conditions parsed from the package, or null. Each read of FirmwareUpdateConditionsFile
        /// overwrites it, and DoWork filters and saves it in place.
        /// </summary>
        private FirmwareUpdateField m_FirmwareUpdateConditions = null;

        /// <summary>
        /// Connector settings XML (parameter view 5) saved before flashing. WriteConnectorOff reads
        /// it only while it is still empty, DoWork writes it back after a normal reboot, and each
        /// run starts with it empty.
        /// </summary>
        private string m_ConnectorParamsAktual = "";
        /// <summary>
        /// FirmwareFile value for a reboot-only entry; no conditions file is read for it, and the
        /// completion text shows the reboot text.
        /// </summary>
        private static String rebootStr = "reboot";
        /// <summary>
        /// Latest pre-scan result, static and so shared by all instances. timer_Tick replaces it
        /// and Reboot searches it for a changed address, each under the calling instance's
        /// _lockerWaitScan.
        /// </summary>
        private static List<clDataScanModule> preScanResult = null;
        /// <summary>
        /// Reboot mode of the current run. DoWork reloads it from the RebootAfterUpdate setting,
        /// and a Reboot that reaches its end sets it to AutoReboot.
        /// </summary>
        private SELDAVIK.XUpdater.Data.Config.clOptions.eRebootMode getRebootMode = clOptions.eRebootMode.ManualReboot;

        /// <summary>
        /// Set by the caller to release a worker parked in Reboot; as an AutoResetEvent it lets one
        /// waiting thread through per Set and then resets itself.
        /// </summary>
        public AutoResetEvent BackgroundWorkerEvent = new AutoResetEvent(false);
        /// <summary>
        /// Set at the very end of BW_RunWorkerCompleted, so a caller can wait for this module's run
        /// to finish.
        /// </summary>
        public AutoResetEvent BackgroundWorkerEndEvent = new AutoResetEvent(false);

        /// <summary>
        /// Extra text appended to the finish message; DoWork sets it when the application file
        /// system is excluded from the update.
        /// </summary>
        private string msgBFirmware = string.Empty;

        /// <summary>
        /// Shared start of both public constructors: it wires the announce filter chain and the
        /// static timer and leaves the module data alone.
        /// </summary>
        private clModulInfo(AnnounceReceiver announceReceiver)
        {
            this.announceReceiver = announceReceiver;

            newDeviceHandler = new RegisterDeviceHandler(HandleNewDevice);
            announceFilter = new AnnounceFilter(new JsonFilter(announceReceiver));

            // These settings apply to the shared static timer, so every new instance stops it and
            // sets the 5 s interval again.
            timer.Enabled = false;
            timer.Interval = 5000;
            // Each instance adds its own handler to the shared timer.
            timer.Tick += new System.EventHandler(timer_Tick);

        }



        /// <summary>
        /// Casts the raw device type to enDeviceType without checking that the value is defined,
        /// then does the same work as the enum overload.
        /// </summary>
        public clModulInfo(ulong uuid, uint devicetype, clDataScanModule moduleinfo, clUpdateFile configXDownload, AnnounceReceiver announceReceiver)
            : this(announceReceiver)
        {
            m_uuid = uuid;
            // Computed once here; later changes through the UUID setter recompute it.
            m_uuidHEX = clDevicesHelper.GetUuidInHex6(m_uuid);

            m_DeviceType = (enDeviceType)devicetype;

            // ModuleInfo must be set before InitializeComponent, since InitModuleSystemParameters
            // reconnects through its address and port.
            this.ModuleInfo = moduleinfo;
            // Also needed before InitializeComponent, which hands it to the unknown-type dialog.
            m_ConfigXFile = configXDownload;

            // Reads the module over the network, so the constructor can block for three attempts
            // with 1.5 s pauses when the module does not answer.
            InitializeComponent(uuid);
        }

        /// <summary>
        /// Constructor with device type
        /// </summary>
        public clModulInfo(ulong uuid, XAPI.Enums.enDeviceType dt, clDataScanModule moduleinfo, clUpdateFile configXDownload, AnnounceReceiver announceReceiver)
            : this(announceReceiver)
        {
            m_uuid = uuid;
            m_uuidHEX = clDevicesHelper.GetUuidInHex6(m_uuid);

            m_DeviceType = dt;

            // Set before InitializeComponent for the same reconnect reason as in the other
            // constructor.
            this.ModuleInfo = moduleinfo;
            m_ConfigXFile = configXDownload;

            // Same blocking read as in the other constructor.
            InitializeComponent(uuid);
        }

        /// <summary>
        /// Runs in a fixed order: culture, parameter read, a placeholder for an unreachable module
        /// (type UNACHIEVABLE, serial number set to the decimal UUID), a modal dialog to pick a
        /// type when the read type contains UNKNOWN, then the flash helper, the progress cell type
        /// and the worker. InitProgressBar must come before the spinner colours, which are taken
        /// from its bar centre colour. After this step m_SystemParameters is not null, so an
        /// unreachable module is told apart by its type, not by null.
        /// </summary>
        private void InitializeComponent(ulong uuid)
        {
            ApplyCulture();

            InitModuleSystemParameters(uuid);

            if (m_SystemParameters == null)
            {
                m_SystemParameters = new clSystemParameters();
                
                m_SystemParameters.ModuleType = clSystemParameters.eModuleType.UNACHIEVABLE.ToString();
                if (m_SystemParameters.Platform == null)
                {
                    m_SystemParameters.Platform = new QxSystemParametersPlatform();
                }
                m_SystemParameters.Platform.SerialNumber = UUID.ToString();
            }

            if (m_SystemParameters.ModuleType.Contains(clSystemParameters.eModuleType.UNKNOWN.ToString()))
            {
                frmUNKNOWN fmU = new frmUNKNOWN(m_SystemParameters, m_ConfigXFile);
                if (fmU.ShowDialog() == DialogResult.OK)
                {
                    m_SystemParameters.ModuleType = fmU.ModuleType;
                }
            }

            m_Flash = new clXFlash();
            InitProgressBar();

            m_BackgroundWorker = new BackgroundWorker();
            m_BackgroundWorker.WorkerSupportsCancellation = false;
            m_BackgroundWorker.WorkerReportsProgress = true;

            m_BackgroundWorker.DoWork += new DoWorkEventHandler(DoWork);
            m_BackgroundWorker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(BW_RunWorkerCompleted);
            m_BackgroundWorker.ProgressChanged += new ProgressChangedEventHandler(BW_ProgressChanged);

            m_Angles = GetSpokesAngles(m_NumberOfSpoke);
            m_Colors = GenerateColorsPallet(m_progressCellType.ColorBarCenter, true, m_NumberOfSpoke);
        }

        /// <summary>
        /// Builds fresh cell types from the global DotNetBar renderer's colours and sets
        /// m_DisplayInfo. DoWork calls it again at each repeat, so a range change left on the old
        /// progress cell type is dropped.
        /// </summary>
        private void InitProgressBar()
        {
            DevComponents.DotNetBar.Rendering.Office2007Renderer renderer = DevComponents.DotNetBar.Rendering.GlobalManager.Renderer as Office2007Renderer;

            m_imageTextCellType = new SELDAVIK.Modules.Spread.ImageTextCellType();
            m_progressCellType = new SELDAVIK.Modules.Spread.TextProgressCellType();
            m_progressCellType.ColorBackGround = renderer.ColorTable.Menu.FileColumnOneBackground;
            m_progressCellType.ColorBarBorder = renderer.ColorTable.Menu.FileColumnTwoBackground;
            m_progressCellType.ColorBarCenter = renderer.ColorTable.Menu.FileContainerBorderLight; ;
            m_progressCellType.GradientStyle = SELDAVIK.Modules.Spread.TextProgressCellType.GradientMode.VerticalCenter;
            m_progressCellType.SteepWidth = 0;
            m_progressCellType.SteepDistance = 0;
            // Range 0..100 with a percent sign is the normal state; Reboot switches it to seconds
            // and sets it back before returning.
            m_progressCellType.Minimum = 0;
            m_progressCellType.Maximum = 100;
            m_progressCellType.PercentageSignEnabled = true;
            m_progressCellType.Position = 0;

            if (SystemParameters != null)
            {
                // The text is the module type, a dash and m_uuidHEX, e.g. type "CX126" gives
                // "CX126-" followed by the hex UUID text.
                m_DisplayInfo = string.Format("{0}-{1}", this.SystemParameters.ModuleType.ToString(), this.m_uuidHEX);
            }
            else
            {
                m_DisplayInfo = "";
            }


            if (m_ProgressValue != null)
            {
                // Switches the row to a plain text cell until the first progress report sets one
                // of the richer types.
                m_ProgressValue.CellType = new FarPoint.Win.Spread.CellType.TextCellType();
            }


        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="uuid"></param>
        /// <returns></returns>
        public QXFramework.enError InitModuleSystemParameters(ulong uuid)
        {
            // The returned value is the result of the last ReConnect; if none ran, it is this
            // initial value, whatever the reads did. NewSystemParameters is what tells whether a
            // read worked.
            QXFramework.enError ret = QXFramework.enError.ERR_TCP_CONNECT_FAILED;

            TTrace.Debug.Send(string.Format("{0}: {1}", m_DisplayInfo, "Init system parameters from module"));

            // Cleared first, so any failure below leaves it false for callers such as Reboot.
            NewSystemParameters = false;

            // build flash structure-------
            for (uint i = 0; i < 3; i++)
            {
                // Up to three attempts; each reads the parameters directly, and only when that
                // gives null does it try ReConnect and a second read.
                SystemParameters = clQXFrameworkUtilites.ReadSystemParamers(uuid);
                if (SystemParameters == null)
                {
                    if (ModuleInfo != null)
                    {
                        // ReConnect can replace the local uuid through ref, so the read after it
                        // and later attempts use the new value; m_uuid is not changed here.
                        ret = clQXFrameworkUtilites.ReConnect(ModuleInfo.IpAddress, ModuleInfo.TcpPort, ref uuid, false);
                        // An address that is already connected counts as success, so the read is
                        // tried anyway.
                        if (ret == QXFramework.enError.ERR_SUCCESS || ret == QXFramework.enError.ERR_TCP_IPADR_ALREADY_CONNECTED)
                        {
                            SystemParameters = clQXFrameworkUtilites.ReadSystemParamers(uuid);
                        }
                    }
                }
                if (SystemParameters != null)
                {
                    // Set only when a read returned parameters.
                    NewSystemParameters = true;

                    if (ModuleInfo != null)
                    {
                        // The read parameters take their address from ModuleInfo; without it the
                        // address is empty, and that empty value is what ParentIpAddress of a
                        // child module returns.
                        SystemParameters.IpAddress = ModuleInfo.IpAddress;
                    }
                    else
                    {
                        SystemParameters.IpAddress = string.Empty;
                    }
                    break;
                }
                // Reached only after a failed attempt, since success breaks first; three failures
                // cost about 4.5 s of sleep.
                Thread.Sleep(1500);
            }
            return ret;
        }

        /// <summary>
        /// Runs on the finalizer thread at garbage collection and only unhooks the announce handler
        /// from the last UUID filter built by Reboot.
        /// </summary>
        ~clModulInfo()
        {
            if(uuidFilter != null) { 
                uuidFilter.removeRegisterDeviceHandler(newDeviceHandler);
            }
        }


        /// <summary>
        /// Each read extracts the conditions file from the selected package and parses it again,
        /// replacing m_FirmwareUpdateConditions. Callers such as SelectedProgram and Reboot read it
        /// several times, and a read after DoWork filtered the field brings back the unfiltered
        /// content.
        /// </summary>
        public FirmwareUpdateField FirmwareUpdateConditionsFile
        {
            get
            {
                // Starts from null, so an empty selection, the reboot entry or a package without
                // the file all give null.
                m_FirmwareUpdateConditions = null;
                if (!string.IsNullOrEmpty(FirmwareFile) && !FirmwareFile.Equals(rebootStr))
                {
                    // AvailableFileList is the refreshing getter, so this lookup also updates
                    // m_Flash's list for the current parameters before the path is taken.
                    string firmwarefile = AvailableFileList[FirmwareFile].ToString();
                    if (!string.IsNullOrEmpty(firmwarefile))
                    {
                        clExtractUtils Extracter = new clExtractUtils();
                        // Reads the entry named by the FirmwareConditionsFiles setting from the
                        // package; an empty array means the package has none.
                        byte[] fileData = Extracter.GetFileByte(firmwarefile, SELDAVIK.XUpdater.Properties.Settings.Default.FirmwareConditionsFiles);
                        if (fileData.Length > 0)
                        {
                            m_FirmwareUpdateConditions = xmlParse<FirmwareUpdateField>.Parse(fileData);
                        }
                    }
                }
                return m_FirmwareUpdateConditions;
            }
        }

        ///<summary>
        /// Get or set skip firmware file
        /// </summary>
        public bool SkipFirmwareFile
        {
            get
            {
                return m_SkipFirmwareFile;
            }
            set
            {
                // Checked at the start of doFirmwareFiles only; it does not change what is
                // unpacked into the working folder.
                m_SkipFirmwareFile = value;
            }
        }


        /// <summary>
        /// Get or set skip controller file
        /// </summary>
        public bool SkipControllerFile
        {
            get
            {
                return m_SkipControllerFile;
            }
            set
            {
                // Checked at the start of doController only.
                m_SkipControllerFile = value;
            }
        }


        /// <summary>
        /// Get DownloadConfigFile
        /// </summary>
        public clUpdateFile DownloadConfig
        {
            get
            {
                return m_ConfigXFile;
            }
        }

        /// <summary>
        /// Get selected program
        /// </summary>
        public clExtendetOptions.eSelectedProgram SelectedProgram
        {
            // Recomputed on every read. Example: advanced options on with setting
            // "ALL_APPLICATION" and a conditions file that forces the update returns ALL; without
            // advanced options and without a forced update it returns ALL_APPLICATION.
            get
            {
                if (CUtil.CommandLineArgs.ShowAdvancedOptions)
                {
                    // Enum.Parse throws when the setting holds no member name, and the exception
                    // reaches whoever read the property.
                    m_SelectedProgram = (clExtendetOptions.eSelectedProgram)Enum.Parse(typeof(clExtendetOptions.eSelectedProgram), Settings.Default.SelectedProgram);
                }
                else 
                {
                    m_SelectedProgram = clExtendetOptions.eSelectedProgram.ALL_APPLICATION;
                }
          
                // A forced update overrides any choice, so every part is sent; the property is
                // read twice here, so the package is parsed twice.
                if (FirmwareUpdateConditionsFile != null && FirmwareUpdateConditionsFile.isForceUpdate())
                {
                    m_SelectedProgram = clExtendetOptions.eSelectedProgram.ALL;
                }
                
                return m_SelectedProgram;
            }
        }

        /// <summary>
        /// Get or set firmware file
        /// </summary>
        public string FirmwareFile
        {
            get
            {
                return m_FirmwareFile;
            }
            set
            {
                m_FirmwareFile = value;
            }
        }

        public string HEX_UUID
        {
            get
            {
                return m_uuidHEX;
            }
        }


        public ulong UUID
        {
            get
            {
                return m_uuid;
            }
            set
            {
                // The setter recomputes m_uuidHEX, but m_DisplayInfo keeps the old text until
                // InitProgressBar runs again.
                m_uuid = value;
                m_uuidHEX = clDevicesHelper.GetUuidInHex6(m_uuid);
            }
        }

        public clModulInfo Parent
        {
            get
            {
                return m_myParent;
            }
            set
            {
                m_myParent = value;
            }
        }

        /// <summary>
        /// Get or set parent uuid
        /// </summary>
        public ulong ParentUuid
        {
            get
            {
                return m_myParentUUID;
            }
            set
            {
                m_myParentUUID = value;
            }
        }

        public string ParentIpAddress
        {
            get
            {
                // Requires Parent to be set and to hold parameters; otherwise this read throws.
                return m_myParent.SystemParameters.IpAddress;
            }
        }

        /// <summary>
        /// Get or set wait to reboot
        /// </summary>
        public bool WaitToReboot
        {
            get
            {
                return m_WaitToReboot;
            }
            set
            {
                // A caller can clear it before the worker reaches Reboot to skip the wait, but
                // DoWork sets it true again when a run starts.
                m_WaitToReboot = value;
            }
        }

        /// <summary>
        /// Get or set module info
        /// </summary>
        public clDataScanModule ModuleInfo
        {
            get
            {
                return m_ModuleInfo;
            }
            set
            {
                m_ModuleInfo = value;
            }
        }

        /// <summary>
        /// Get or set device type
        /// </summary>
        public enDeviceType DeviceType
        {
            get
            {
                return m_DeviceType;
            }
            set
            {
                m_DeviceType = value;
            }
        }

        /// <summary>
        /// Returns the image key for the module's type: a type starting with "MX" gives "MX", one
        /// starting with "CX" gives "CX", the loader type and UNACHIEVABLE give UNKNOWN, any other
        /// type is returned as it is, and missing parameters give an empty key.
        /// </summary>
        public string imageKey
        {
            get
            {
                {
                    string ret = string.Empty;
                    if(m_SystemParameters!=null)
                    {
                        ret = m_SystemParameters.ModuleType;
                        // e.g. "MX410" becomes "MX"; the loader check below compares the full
                        // original type, not the shortened key.
                        if (ret.StartsWith("MX"))
                            ret = "MX";
                        if (ret.StartsWith("CX"))
                            ret = "CX";
                        
                        if (m_SystemParameters.ModuleType != null && m_SystemParameters.ModuleType.Equals(clSystemParameters.eModuleName.QXLDR.ToString()))
                        {
                            ret = clSystemParameters.eModuleType.UNKNOWN.ToString();
                        }

                        if (ret == clSystemParameters.eModuleType.UNACHIEVABLE.ToString())
                        {
                            ret = clSystemParameters.eModuleType.UNKNOWN.ToString();
                        }

                    }
                    return ret;
                }
            }
        }

        /// <summary>
        /// Get or set module info
        /// <remarks>identified by name "CX126", "MX46" etc.</remarks>
        /// </summary>
        public clSystemParameters SystemParameters
        {
            get
            {
                return m_SystemParameters;
            }
            set
            {
                m_SystemParameters = value;
            }
        }

        /// <summary>
        /// Get system parameters
        /// <remarks>identified by name "CX126", "MX46" etc.</remarks>
        /// </summary>
        public clSystemParameters SystemParametersBeforeUpdate
        {
            get
            {
                // May be null when the read at the start of a run failed; completion checks for
                // that before comparing versions.
                return m_SystemParametersBeforeUpdate;
            }
        }

        /// <summary>
        /// Get error status
        /// </summary>
        public clReply ErrorStatus
        {
            get
            {
                // Every read removes ErrIdAlreadyInUse entries, so code that adds such an entry
                // through this property loses it on its next read.
                this.m_ErrorStatus.Message.RemoveAll(m => m.Id == ErrIdAlreadyInUse);
                return m_ErrorStatus;
            }
        }

        /// <summary>
        /// Get for active module all available files
        /// </summary>
        public Hashtable AvailableFileList
        {
            get
            {
                // The list is refreshed only when both parameters and configuration exist;
                // otherwise the list from the last refresh is returned.
                if (SystemParameters != null && m_ConfigXFile != null)
                {
                    m_Flash.ActualDownloadPath(this, m_ConfigXFile);
                }

                // DoWork reads m_Flash.AvailableFileList directly, so it relies on this getter
                // having refreshed the list before the run.
                return m_Flash.AvailableFileList;

            }
        }

        /// <summary>
        /// Get for active module all available MSP modus
        /// </summary>
        public List<string> AvailableMSPList
        {
            get
            {
                // Returned without a refresh.
                return m_Flash.AvailableMSPList;
            }
        }

        /// <summary>
        /// Get or set progress value
        /// </summary>
        public FarPoint.Win.Spread.Cell ProgressValue
        {
            get
            {
                return m_ProgressValue;
            }
            set
            {
                m_ProgressValue = value;
            }
        }

        /// <summary>
        /// Get or set check box
        /// </summary>
        public FarPoint.Win.Spread.Cell CheckBox
        {
            get
            {
                return m_CheckBox;
            }
            set
            {
                m_CheckBox = value;
            }
        }

        /// <summary>
        /// Get or set image list for lines
        /// </summary>
        public ImageList imglLines
        {
            get
            {
                return m_imglLines;
            }
            set
            {
                m_imglLines = value;
            }
        }

        /// <summary>
        /// Get is running background worker
        /// </summary>
        public bool IsBusy
        {
            get
            {
                return m_BackgroundWorker.IsBusy;
            }
        }


        /// <summary>
        /// Get or set update box end
        /// </summary>
        public bool ToBeDone
        {
            get
            {
                return m_ToBeDone;
            }
            set
            {
                m_ToBeDone = value;
            }
        }

        /// <summary>
        /// Get or set system file infos
        /// <remarks>Can be null if module is not available.</remarks>
        /// </summary>
        public clFileCollection SystemFileInfos
        {
            get
            {
                return m_SystemFileInfos;
            }
            set
            {
                m_SystemFileInfos = value;
            }
        }

        /// <summary>
        /// Get or set MSP file infos
        /// <remarks>Can be null if module is not available.</remarks>
        /// </summary>
        public clFileCollection MSPFileInfos
        {
            get
            {
                return m_MSPFileInfos;
            }
            set
            {
                m_MSPFileInfos = value;
            }
        }

        public bool IsWaitingReboot
        {
            get
            {
                // True only while Reboot is parked on BackgroundWorkerEvent, so a caller can tell
                // which module to release next.
                return m_WaitingReboot;
            }
            set
            {
                m_WaitingReboot = value;
            }
        }

        public bool NewSystemParameters
        {
            get
            {
                return m_NewSystemParameters;
            }
            set
            {
                m_NewSystemParameters = value;
            }
        }

        /// <summary>
        /// Event arguments for status text
        /// </summary>
        public class SetStatusTextEventArgs : EventArgs
        {
            /// <summary>
            /// Fixed in the constructor; there is no setter.
            /// </summary>
            private string m_Text;

            public SetStatusTextEventArgs(string text)
            {
                m_Text = text;
            }

            public string Text
            {
                get
                {
                    return m_Text;
                }
            }
        }

        /// <summary>
        /// Set status information
        /// </summary>
        public delegate void SetStatusTextEventHandler(object sender, SetStatusTextEventArgs e);

        //Step 3: Create an event
        public event SetStatusTextEventHandler SetStatusText;

        //Step 4: Write a method that raises the event
        protected void DoSetStatusText(string text)
        {
            // Called from BW_ProgressChanged for setStatusText reports, so handlers run on the
            // thread that started the worker, not on the worker thread.
            if (SetStatusText != null)
            {
                SetStatusText(this, new SetStatusTextEventArgs(text));
            }
        }

        /// <summary>
        /// Set warning information
        /// </summary>
        public delegate void SetWarningTextEventHandler(object sender, SetStatusTextEventArgs e);

        //Step 3: Create an event
        public event SetWarningTextEventHandler SetWarningText;

        //Step 4: Write a method that raises the event
        protected void DoSetWarningText(string text)
        {
            if (SetWarningText != null)
            {
                SetWarningText(this, new SetStatusTextEventArgs(text));
            }
        }


        /// <summary>
        /// StartFlashing
        /// </summary>
        /// <returns>ture if flashing started</returns>
        public bool StartFlashing()
        {
            // Starts a run only with a selected file and an idle worker; a second call during a
            // run changes nothing.
            if (!string.IsNullOrEmpty(m_FirmwareFile) && !m_BackgroundWorker.IsBusy)
            {
                TTrace.Debug.Send(string.Format("{0}: RunWorkerAsync", m_DisplayInfo));
                // DoWork runs on a thread-pool thread; progress and completion come back through
                // the synchronization context captured when RunWorkerAsync was called.
                m_BackgroundWorker.RunWorkerAsync();
            }
            // Reports IsBusy, which is also true when a run was already going, so true does not
            // prove this call started it.
            return m_BackgroundWorker.IsBusy;
        }

        /// <summary>
        /// Makes Reboot go ahead in any reboot mode, and when set before DoWork starts, turns the
        /// run into a reboot without flashing. Completion clears it only on the finish-text path.
        /// </summary>
        private bool RebootOnly = false;

        /// <summary>
        /// StartRebooting
        /// </summary>
        /// <returns>true if reboot started</returns>
        public bool StartRebooting()
        {
            // Set before the busy check, so a call during a running update lets that run's Reboot
            // step go ahead as well.
            RebootOnly = true;
            if (!m_BackgroundWorker.IsBusy)
            {
                m_BackgroundWorker.RunWorkerAsync();
            }
            return m_BackgroundWorker.IsBusy;
        }

        /// <summary>
        /// SetCulture
        /// </summary>
        public void ApplyCulture()
        {
            // Culture is per thread, so this runs once on the constructing thread and again on the
            // worker thread in DoWork; number parsing in DateCompareTo depends on it.
            string name = SELDAVIK.XUpdater.Properties.Settings.Default.CultureInfoName;
            // An empty setting leaves the thread culture unchanged.
            if (name != string.Empty)
            {
                try
                {
                    System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo(name);
                    // The formatting culture comes from CreateSpecificCulture, so a neutral name
                    // such as "de" yields the specific "de-DE" formats.
                    System.Threading.Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture(name);
                }
                catch
                {
                    // An invalid name is cleared from the settings in memory and the input
                    // language's culture is tried instead; if that fails too, the error is ignored
                    // and the thread keeps what it had.
                    SELDAVIK.XUpdater.Properties.Settings.Default.CultureInfoName = String.Empty;
                    name = System.Windows.Forms.Application.CurrentInputLanguage.Culture.Name;
                    try
                    {
                        System.Threading.Thread.CurrentThread.CurrentUICulture = new CultureInfo(name);
                        System.Threading.Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture(name);
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Poll the flash status of the module until flashing is finished
        /// </summary>
        /// <returns>false on a fatal flash error</returns>
        private bool ProgressFlashing(ulong UUID)
        {
            int result = 0;
            int content = 0;
            uint percent = 0;
            uint lastPercent = 0;
            string message = string.Empty;

            // The module needs time to begin flashing before its status means anything; polling at
            // once can read the idle state of 0 content and 0 percent and end the loop.
            Thread.Sleep(8000);
            // The loop runs until the module reports no content left and 100 percent; any non-zero
            // result from GetFlashStatus breaks out and is reported after the loop.
            while (content != 0 || percent != 100)
            {
                System.Windows.Forms.Application.DoEvents();
                // content is used as an eFWContent number for the part being flashed, percent as
                // its progress and message as device text; a result of 0 means the query itself
                // worked.
                result = clQXFrameworkUtilites.GetFlashStatus(UUID, ref content, ref percent, ref message);
                // On an address error the connection is rebuilt once and the status read again;
                // ReConnect may change m_uuid, so the retry uses the field, not the parameter.
                if (result == ErrTransAddress)
                {
                    clQXFrameworkUtilites.ReConnect(ModuleInfo.IpAddress, ModuleInfo.TcpPort, ref m_uuid, false);
                    Thread.Sleep(100);
                    result = clQXFrameworkUtilites.GetFlashStatus(m_uuid, ref content, ref percent, ref message);
                }
                if (result != 0)
                {
                    break;
                }

                // Content 0 with 0 percent means nothing is being flashed; this records an error
                // entry but returns true, so the caller carries on as if flashing had ended.
                if (content == 0 && percent == 0)
                {
                    string nothingText = CUtil.GetLocalizedEnumText(eFWContent.FW_CONTENT_NOTHING);
                    ErrorStatus.Add(new clReply.clReplyMessage(enReplyType.error, content, nothingText));
                    TTrace.Error.Send(string.Format("{0}: Flash result", m_DisplayInfo), nothingText);
                    return true;
                }

                // A negative content value is a fatal flash error: the device message takes
                // priority, then the background flash result XML, then a generic text. fatal_error
                // then blocks every later DoWork run of this instance.
                if (content < 0)
                {
                    // The background flash result is fetched before the message check and, when
                    // present, logged as well.
                    string flashResult = clQXFrameworkUtilites.GetBackgroundServiceResult(UUID, 0, enBgService.BG_FLASHRESULT);
                    if (flashResult.Length > 0)
                    {
                        nodeDoWorkDebug.SendValue(string.Format("{0}]Flash result", m_DisplayInfo), flashResult);
                    }

                    if (message != string.Empty)
                    {
                        sendStatusText(message);
                        ErrorStatus.Add(new clReply.clReplyMessage(enReplyType.error, -1, message));
                        nodeDoWorkDebug.SendValue(string.Format("{0}]Flash result", m_DisplayInfo), message);
                    }
                    else if (flashResult != string.Empty)
                    {
                        // The XML is parsed as a clReply; each message goes out as a status line,
                        // and all of them are added to ErrorStatus.
                        clReply reply = xmlParse<clReply>.Parse(flashResult);
                        for (int i = 0; i < reply.Message.Count; i++)
                        {
                            sendStatusText(reply.Message[i].Value);
                            nodeDoWorkDebug.SendValue(string.Format("{1}: Flash result[{0}]", i, m_DisplayInfo), reply.Message[i].Value);
                        }
                        ErrorStatus.AddRange(reply.Message);
                    }
                    else
                    {
                        ErrorStatus.Add(new clReply.clReplyMessage(enReplyType.error, content, "No error message available!"));
                        TTrace.Error.SendValue(string.Format("{0}: Flash result", m_DisplayInfo), "No error message available!");
                    }

                    ErrorStatus.Add(new clReply.clReplyMessage(enReplyType.error, content, clModulInfo_Resources.Fatal_error + ": " + clModulInfo_Resources.UpdateStoppedBecauseOfProblems));
                    fatal_error = true;
                    return false;
                }

                // While content is being flashed, 0 percent after earlier progress is shown as
                // status, while 0 percent before any progress is shown as the erase phase. The
                // first non-zero percent after erasing is still reported as erase once.
                if (content != 0)
                {
                    if (percent == 0)
                    {
                        if (lastPercent > 0)
                        {
                            m_BackgroundWorker.ReportProgress((int)percent, new clBackgroundWorkerEventArgs(eFlashStates.status, content, string.Empty));
                            lastPercent = percent;
                        }
                        else
                        {
                            m_BackgroundWorker.ReportProgress((int)percent, new clBackgroundWorkerEventArgs(eFlashStates.erase, content, string.Empty));
                        }
                    }
                    else
                    {
                        eFlashStates state = lastPercent == 0 ? eFlashStates.erase : eFlashStates.status;
                        m_BackgroundWorker.ReportProgress((int)percent, new clBackgroundWorkerEventArgs(state, content, string.Empty));
                        lastPercent = percent;
                    }
                }
                // Polls every 2 s; with the 8 s start delay, even a flash that is already done is
                // only seen after about 10 s.
                Thread.Sleep(2000);
            }

            // A final 100 percent is reported so the grid does not stay at the last polled value;
            // the short sleep gives the UI thread time to show it.
            if (percent == 100)
            {
                m_BackgroundWorker.ReportProgress((int)percent, new clBackgroundWorkerEventArgs(eFlashStates.status, content, string.Empty));
                Thread.Sleep(300);
            }

            // A transport or status error that ended the loop is recorded here, but the method
            // still returns true; only a negative content value returns false.
            if (result != 0)
            {
                string flashResult = clQXFrameworkUtilites.GetBackgroundServiceResult(UUID, 0, enBgService.BG_FLASHRESULT);
                if (message != string.Empty)
                {
                    sendStatusText(message);
                    ErrorStatus.Add(new clReply.clReplyMessage(enReplyType.error, result, message));
                    TTrace.Error.SendValue(string.Format("{0}: Flash result", m_DisplayInfo), message);
                }
                else if (flashResult != string.Empty)
                {
                    clReply reply = xmlParse<clReply>.Parse(flashResult);
                    for (int i = 0; i < reply.Message.Count; i++)
                    {
                        sendStatusText(reply.Message[i].Value);
                        nodeDoWorkDebug.SendValue(string.Format("{1}: Flash result[{0}]", i, m_DisplayInfo), reply.Message[i].Value);
                    }
                    ErrorStatus.AddRange(reply.Message);
                }
                else
                {
                    ErrorStatus.Add(new clReply.clReplyMessage(enReplyType.error, content, "No error message available!"));
                    TTrace.Error.SendValue("Flash result", "No error message available!");
                }
            }
            return true;
        }

        /// <summary>
        /// Reboot the module and wait until it can be reached again
        /// </summary>
        private void Reboot(ulong UUID, bool forceAbort)
        {
            // Seconds to wait after the reboot command before the first connect attempt.
            uint firstConnect = Settings.Default.RebootFirstConnect;
            // Seconds to keep trying; a double, since the progress value below divides by it.
            double rebootTimeout = Settings.Default.RebootTimeout;
            int elapsedSeconds = 0;
            QXFramework.enError result = QXFramework.enError.ERR_SUCCESS;
            DateTime startTime;
            string rebootMessage = string.Empty;
            // Stays 0 until a connect and a fresh parameter read both succeed; the loop runs while
            // it is 0.
            ulong connectedUUID = 0;

            try
            {
                if (Settings.Default.ForceLedFlashing)
                {
                    clQXFrameworkUtilites.BlinkLed(UUID, QXFramework.eLedMode.Blink_Orange, false);
                }
            }
            catch
            {
            }

            // Reboot is skipped unless the mode is AutoReboot or a reboot-only run was asked for.
            // The LED blink above is always switched off first, and its failures are ignored.
            if (getRebootMode != clOptions.eRebootMode.AutoReboot && !RebootOnly)
            {
                return;
            }

            // The worker blocks here until the UI sets BackgroundWorkerEvent, so reboots can be
            // triggered in a controlled order; m_WaitingReboot tells the UI this module is
            // waiting.
            if (WaitToReboot)
            {
                m_BackgroundWorker.ReportProgress(0, new clBackgroundWorkerEventArgs(eFlashStates.wait, 0, clModulInfo_Resources.wait_for_reboot));
                m_WaitingReboot = true;
                BackgroundWorkerEvent.WaitOne();
            }
            m_WaitingReboot = false;
            // Cleared so the loop below only ends on a read made after the reboot, not on the
            // parameters read before it.
            NewSystemParameters = false;
            // Tells the row that the reboot has begun; a 100 ms pause follows before the command
            // is sent.
            m_BackgroundWorker.ReportProgress(0, new clBackgroundWorkerEventArgs(eFlashStates.reboot, 0, ""));

            Thread.Sleep(100);
            nodeDoWorkDebug.Send(string.Format("{0}: Reboot Module", m_DisplayInfo));
            // A refused reboot still reaches the reconnect loop unless one of the two results
            // below ends the method.
            bool rebooted = clQXFrameworkUtilites.Reboot(UUID, false, ref rebootMessage);
            if (!rebooted)
            {
                sendStatusText(rebootMessage);
                // An unknown-method reply means the module runs the loader and cannot reboot by
                // command; a request timeout also ends the wait, since reconnecting would not
                // succeed.
                if (QXFramework.LastResult == QXFramework.enError.ERR_SRV_MTHDOUT_UNKNOWNMTHD)
                {
                    sendStatusText(clModulInfo_Resources.Module_was_in_QXLDR);
                    return;
                }
                if (QXFramework.LastResult == QXFramework.enError.ERR_TRANS_REQ_TIMEOUT)
                {
                    return;
                }
            }
            else
            {
                // Marks an accepted reboot command; in manual mode, completion then shows the
                // finish text instead of the manual-reboot warning.
                isRebootRuning = true;
                if (ModuleInfo != null)
                {
                    // The session from before the reboot is closed, so the loop starts without it.
                    clQXFrameworkUtilites.Disconnect(ModuleInfo.IpAddress, ModuleInfo.TcpPort);
                }
            }

            // Elapsed time counts from after the reboot command, not from the start of the method.
            startTime = DateTime.Now;
            TraceNode connectNode;
            if (ModuleInfo != null)
            {
                connectNode = nodeDoWorkDebug.Send(string.Format("{0}: Connecting {1}", m_DisplayInfo, ModuleInfo.IpAddress));
            }
            else
            {
                connectNode = nodeDoWorkDebug.Send(string.Format("{0}: Connecting", m_DisplayInfo));
            }

            // During the reconnect wait the progress cell shows elapsed seconds against the reboot
            // timeout instead of a percentage. Every return path below must reset it to 0..100
            // with the percent sign.
            m_progressCellType.Maximum = Settings.Default.RebootTimeout;
            m_progressCellType.Minimum = 0;
            m_progressCellType.PercentageSignEnabled = false;

            // The previous announce handler is removed before a new UUID filter is registered, so
            // HandleNewDevice is not called twice for one announcement.
            if (uuidFilter != null)
            {
                uuidFilter.removeRegisterDeviceHandler(newDeviceHandler);
                uuidFilter = null;
            }
            // The filter matches announcements against the form of m_uuid from GetUuidInHex12, so
            // it follows a UUID change made by an earlier ReConnect rather than the UUID
            // parameter.
            uuidFilter = new Filter(new UuidMatch(clDevicesHelper.GetUuidInHex12(m_uuid)), announceFilter);
            uuidFilter.addRegisterDeviceHandler(newDeviceHandler);

            // A forced update reboots for much longer, so the timeout is six times as long.
            // ModuleInfo is cleared so the address is learnt again from announcements or the
            // pre-scan instead of the old IP.
            if (FirmwareUpdateConditionsFile != null && FirmwareUpdateConditionsFile.isForceUpdate())
            {
                rebootTimeout *= 6;
                ModuleInfo = null;
            }
            TTrace.Debug.Send("reboot timeOut: " + rebootTimeout);

            // Ends on a connection with fresh parameters, on timeout, or early when a
            // transfer-failed error is already in ErrorStatus.
            while (connectedUUID == 0)
            {
                Console.WriteLine("try connect: " + elapsedSeconds + "; start: " + firstConnect + "; reboot timeout: " + rebootTimeout);
                // No connection is tried before RebootFirstConnect seconds have passed, so the
                // old, still-running instance is not reached before it goes down.
                if (elapsedSeconds > firstConnect)
                {
                    // While ModuleInfo is null, no connect is tried in this pass; HandleNewDevice
                    // can fill it again from an announcement.
                    if (ModuleInfo != null)
                    {
                        // FireWire modules skip the TCP connect; result keeps its earlier value,
                        // which starts as ERR_SUCCESS, so the first pass goes straight to reading
                        // parameters.
                        if (!ModuleInfo.IsFireWire)
                        {
                            // The lock keeps HandleNewDevice from changing address and port
                            // between reading them here.
                            lock (_lockerModifyModuleInfo)
                            {
                                result = clQXFrameworkUtilites.Connect(ModuleInfo.IpAddress, ModuleInfo.TcpPort, ref connectedUUID, false);
                            }
                            // On a forced update with forceAbort, a refused TCP connect ends the
                            // wait at once. The firmware counts as written, and the module is
                            // marked as not connectable so later steps skip it.
                            if (FirmwareUpdateConditionsFile != null && FirmwareUpdateConditionsFile.isForceUpdate() && result == QXFramework.enError.ERR_TCP_CONNECT_FAILED)
                            {
                                if (forceAbort)
                                {
                                    ErrorStatus.Add(new clReply.clReplyMessage(enReplyType.error, (int)result, clModulInfo_Resources.Firmware_Update_Succeeded_connection_failed));
                                    sendStatusText(clModulInfo_Resources.Firmware_Update_Succeeded_connection_failed);
                                    m_progressCellType.Minimum = 0;
                                    m_progressCellType.Maximum = 100;
                                    m_progressCellType.PercentageSignEnabled = true;
                                    getRebootMode = clOptions.eRebootMode.AutoReboot;
                                    ModuleInfo.IsConnectable = false;
                                    return;
                                }
                            }
                        }

                        // Any result other than success or already-connected closes the session to
                        // that address before the next try.
                        if (result != QXFramework.enError.ERR_SUCCESS && result != QXFramework.enError.ERR_TCP_IPADR_ALREADY_CONNECTED)
                        {
                            clQXFrameworkUtilites.Disconnect(ModuleInfo.IpAddress, ModuleInfo.TcpPort);
                            // The shared static timer is marked only once, on the first failed
                            // connect, by any module, and the UI thread starts it on the next
                            // progress report. Later failures read the scan results it
                            // refreshes every 5 seconds to pick up a changed IP address or port.
                            if (timer.Tag == null)
                            {
                                timer.Tag = true;
                            }
                            else if (preScanResult != null && preScanResult.Count > 0)
                            {
                                lock (_lockerWaitScan)
                                {
                                    foreach (clDataScanModule scanModule in preScanResult)
                                    {
                                        // Scan entries with UUID 0 are skipped so an unidentified
                                        // device is never taken for this module.
                                        if (scanModule.UUID > 0 && scanModule.UUID == m_uuid)
                                        {
                                            // The address is changed under the module lock, as
                                            // HandleNewDevice does.
                                            lock (_lockerModifyModuleInfo)
                                            {
                                                if (ModuleInfo == null)
                                                {
                                                    // A new entry from the scan takes the module type
                                                    // from the current parameters rather than from the
                                                    // scan entry.
                                                    ModuleInfo = new clDataScanModule(0, UUID, scanModule.Name, m_SystemParameters.ModuleType, scanModule.IpAddress, scanModule.SubnetMask, scanModule.TcpPort);
                                                }
                                                else
                                                {
                                                    ModuleInfo.IpAddress = scanModule.IpAddress;
                                                    // Only address and port are taken from the scan;
                                                    // name and type stay as they were.
                                                    ModuleInfo.TcpPort = scanModule.TcpPort;
                                                }
                                            }
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }

                    if (result == QXFramework.enError.ERR_TCP_IPADR_ALREADY_CONNECTED || result == QXFramework.enError.ERR_SUCCESS)
                    {
                        TTrace.Debug.Send(string.Format("{0}: Connected", m_DisplayInfo), "ok");
                        // A TCP connect alone is not enough. The loop ends only when the system
                        // parameters could be read again, which sets NewSystemParameters.
                        result = InitModuleSystemParameters(UUID);
                        if (NewSystemParameters)
                        {
                            connectedUUID = UUID;
                        }
                    }
                }

                if (connectedUUID == 0)
                {
                    // A transfer-failed error already in the status ends the wait early, since the
                    // update is lost either way.
                    if (ErrorStatus.Message.Exists(rm => rm.Id == ErrTransFailed))
                    {
                        break;
                    }
                    // One-second steps keep the elapsed value and the progress display moving.
                    Thread.Sleep(1000);
                    TimeSpan duration = DateTime.Now - startTime;
                    elapsedSeconds = (int)duration.TotalSeconds;
                    // Progress is elapsed over timeout in percent, e.g. 30 s of a 120 s timeout
                    // gives 25; the cell maximum is the timeout, so this value is shown on that
                    // scale.
                    m_BackgroundWorker.ReportProgress((int)(elapsedSeconds / rebootTimeout * 100), new clBackgroundWorkerEventArgs(eFlashStates.rebootTimer, 0, ""));
                    // The loop goes on until the timeout is reached, e.g. with a 120 s timeout it
                    // ends once 120 s have passed, and under a forced update only after 720 s.
                    if (elapsedSeconds < rebootTimeout)
                    {
                        continue;
                    }

                    if (ModuleInfo != null)
                    {
                        connectNode.SendValue("... to be connected witch " + ModuleInfo.IpAddress, ModuleInfo);
                    }
                    connectNode.Append(" ... failed", m_DisplayInfo);
                    // On timeout, result holds the outcome of the last connect or parameter read,
                    // which the scan below checks.
                    break;
                }

                if (ModuleInfo != null)
                {
                    connectNode.SendValue("... to be connected witch " + ModuleInfo.IpAddress, ModuleInfo);
                }
                // Logged once; connectedUUID is set now, so the loop ends.
                connectNode.Append(" ... Done", m_DisplayInfo);
            }

            // As a last try after the loop, a full device scan looks for the UUID at any address;
            // the argument 999 is passed to ScanForQXDevices unchanged.
            if (result == QXFramework.enError.ERR_TCP_CONNECT_FAILED)
            {
                List<clDataScanModule> scanResult = clQXFrameworkUtilites.ScanForQXDevices(999);
                foreach (clDataScanModule scanModule in scanResult)
                {
                    // Only scan entries with this UUID are used, and each such entry is tried in
                    // turn.
                    if (scanModule.UUID == UUID)
                    {
                        if (!scanModule.IsFireWire)
                        {
                            // FireWire entries keep result as it was.
                            result = clQXFrameworkUtilites.Connect(scanModule.IpAddress, scanModule.TcpPort, ref connectedUUID, false);
                        }
                        if (result == QXFramework.enError.ERR_TCP_IPADR_ALREADY_CONNECTED || result == QXFramework.enError.ERR_SUCCESS)
                        {
                            if (ModuleInfo == null)
                            {
                                ModuleInfo = new clDataScanModule(0, UUID, scanModule.Name, scanModule.ModuleType, scanModule.IpAddress, scanModule.SubnetMask, scanModule.TcpPort);
                            }
                            else
                            {
                                ModuleInfo.IpAddress = scanModule.IpAddress;
                            }
                        }
                        // Parameters are read even when this connect failed; connectedUUID is only
                        // set when the read worked.
                        InitModuleSystemParameters(UUID);
                        if (NewSystemParameters)
                        {
                            connectedUUID = UUID;
                        }
                    }
                }
            }

            // The percent range is restored on every path that reaches the end, a timeout
            // included.
            m_progressCellType.Minimum = 0;
            m_progressCellType.Maximum = 100;
            m_progressCellType.PercentageSignEnabled = true;
            // After any reboot the mode is forced to AutoReboot, so later steps in this run and
            // the completion text behave as after an automatic reboot.
            getRebootMode = clOptions.eRebootMode.AutoReboot;
        }

        /// <summary>
        /// Update the controller application, loader and flash image
        /// </summary>
        private void doController(string ExtractName)
        {
            DirectoryInfo extractDir = null;
            DirectoryInfo[] typeDirs = null;
            // Maps a modus folder name to its file-type folder. Keys sort as strings, so modus
            // "10" is flashed before modus "9".
            SortedDictionary<string, DirectoryInfo> programDirs = new SortedDictionary<string, DirectoryInfo>();

            if (SkipControllerFile)
            {
                return;
            }

            // If the extract folder cannot be listed, typeDirs stays null and the loops below
            // throw; DoWork catches that and records it as an error.
            try
            {
                extractDir = new DirectoryInfo(ExtractName);
                typeDirs = extractDir.GetDirectories();
            }
            catch (Exception ex)
            {
                TTrace.Error.Send(ex.Message, ex.StackTrace);
            }

            // controller application
            nodeDoWorkDebug.Indent(string.Format("{0}: Controller-application-update", m_DisplayInfo));
            programDirs.Clear();
            foreach (DirectoryInfo typeDir in typeDirs)
            {
                foreach (DirectoryInfo modusDir in typeDir.GetDirectories())
                {
                    foreach (DirectoryInfo fileTypeDir in modusDir.GetDirectories())
                    {
                        if (fileTypeDir.Name == "APPLICATION" && fileTypeDir.GetFiles().Length > 0)
                        {
                            // The key is the modus folder name; SortedDictionary.Add throws on a
                            // duplicate, so two types with the same modus and an APPLICATION
                            // folder end the whole run.
                            programDirs.Add(fileTypeDir.Parent.Name, fileTypeDir);
                        }
                    }
                }
            }
            if (programDirs.Count > 0)
            {
                FlashController(programDirs);
                // A 5 s pause separates the application pass from the loader pass.
                Thread.Sleep(5000);
            }
            nodeDoWorkDebug.UnIndent();

            // controller loader
            nodeDoWorkDebug.Indent(string.Format("{0}: Controller-loader-update", m_DisplayInfo));
            // Reused for the loader pass; a fatal flash error or a failed transfer in the
            // application pass does not stop this pass from running.
            programDirs.Clear();
            foreach (DirectoryInfo typeDir in typeDirs)
            {
                foreach (DirectoryInfo modusDir in typeDir.GetDirectories())
                {
                    foreach (DirectoryInfo fileTypeDir in modusDir.GetDirectories())
                    {
                        if (fileTypeDir.Name == "LOADER" && fileTypeDir.GetFiles().Length > 0)
                        {
                            programDirs.Add(fileTypeDir.Parent.Name, fileTypeDir);
                        }
                    }
                }
            }
            if (programDirs.Count > 0)
            {
                FlashController(programDirs);
                // A 5 s pause separates the loader pass from the flash image pass.
                Thread.Sleep(5000);
            }
            nodeDoWorkDebug.UnIndent();

            // flash image
            nodeDoWorkDebug.Indent(string.Format("{0}: FlashImage-update", m_DisplayInfo));
            programDirs.Clear();
            foreach (DirectoryInfo typeDir in typeDirs)
            {
                foreach (DirectoryInfo modusDir in typeDir.GetDirectories())
                {
                    foreach (DirectoryInfo fileTypeDir in modusDir.GetDirectories())
                    {
                        if (fileTypeDir.Name == "FLASHIMAGE" && fileTypeDir.GetFiles().Length > 0)
                        {
                            // Flash images are keyed by the negated modus minus one, e.g. modus 3
                            // becomes -4, so they get a modus number apart from the application
                            // and loader ones. The key must parse as an integer.
                            int modus = -1 * Convert.ToInt32(fileTypeDir.Parent.Name) - 1;
                            programDirs.Add(modus.ToString(), fileTypeDir);
                        }
                    }
                }
            }
            if (programDirs.Count > 0)
            {
                // The flash image pass comes last and has no pause after it.
                FlashController(programDirs);
            }
            nodeDoWorkDebug.UnIndent();
        }

        /// <summary>
        /// Check whether the controller file differs from the version on the module
        /// </summary>
        /// <returns>true if the file has to be flashed</returns>
        private bool checkMSPFile(FileInfo FileName)
        {
            // Starts false, so a file whose info cannot be read is not flashed when version checks
            // are on.
            bool doUpdate = false;
            string fileVersion = string.Empty;
            string fileDate = string.Empty;
            string connVersion = string.Empty;
            string connDate = string.Empty;
            List<clSELDAVIK_FileInfo> fileInfos = null;

            // Without the version-check option the controller is always flashed.
            if (!CUtil.CommandLineArgs.CheckControllerVersion)
            {
                return true;
            }

            try
            {
                // The first info entry of the controller file supplies version and date.
                fileInfos = MspFileInfo.clControlerFileInfoHelper.displayMxControllerFileInfo(FileName.FullName);
                fileVersion = (fileInfos[0] as clMxControllerFile).Version;
                fileDate = (fileInfos[0] as clMxControllerFile).Date;
            }
            catch (Exception ex)
            {
                TTrace.Error.Send(string.Format("{0}: displayMxControllerFileInfo", m_DisplayInfo), ex.Message);
                return doUpdate;
            }

            string typeName = FileName.Directory.Parent.Parent.Name;
            string modusName = FileName.Directory.Parent.Name;

            // Platform controllers are compared with the platform version. Amplifier folders are
            // compared channel by channel; when a check throws, it is skipped, and no update
            // happens unless another check asks for one.
            if (typeName.Contains("PLATFORM"))
            {
                try
                {
                    connVersion = m_SystemParameters.Platform.CtrlApplVersion;
                    connDate = m_SystemParameters.Platform.CtrlApplDate;
                    // Missing platform data throws into the empty catch and leaves doUpdate false.
                    doUpdate = DateCompareTo(fileVersion, fileDate, connVersion, connDate);
                }
                catch
                {
                }
            }

            if (!doUpdate && typeName.Contains("AMPLIFIER"))
            {
                try
                {
                    if (m_SystemParameters.AnalogIn != null)
                    {
                        // Amplifier input modus names are 20000 plus a channel bit mask, e.g.
                        // "20005" selects channels 0 and 2. A mask of 0 means all channels, e.g. 4
                        // channels give 15. Names below 20000 wrap around in uint.
                        uint channelMask = Convert.ToUInt32(modusName) - 20000;
                        uint allChannels = (uint)Math.Pow(2, m_SystemParameters.AnalogIn.Length) - 1;
                        if (channelMask == 0)
                        {
                            channelMask = allChannels;
                        }
                        // Only channels in the mask are checked, and the first one that differs
                        // ends the loop.
                        for (int channel = 0; channel < m_SystemParameters.AnalogIn.Length; channel++)
                        {
                            // e.g. mask 5 is binary 101, so channels 0 and 2 are compared and
                            // channel 1 is skipped.
                            if ((channelMask & (1u << channel)) != 0)
                            {
                                connVersion = m_SystemParameters.AnalogIn[channel].CtrlApplVersion;
                                connDate = m_SystemParameters.AnalogIn[channel].CtrlApplDate;
                                doUpdate = DateCompareTo(fileVersion, fileDate, connVersion, connDate);
                                if (doUpdate)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
                catch
                {
                }

                try
                {
                    if (!doUpdate && m_SystemParameters.AnalogOut != null)
                    {
                        // Output modus names are offset by 40000 in the same way. This check only
                        // runs when no input channel already needs an update.
                        uint channelMask = Convert.ToUInt32(modusName) - 40000;
                        uint allChannels = (uint)Math.Pow(2, m_SystemParameters.AnalogOut.Length) - 1;
                        if (channelMask == 0)
                        {
                            channelMask = allChannels;
                        }
                        for (int channel = 0; channel < m_SystemParameters.AnalogOut.Length; channel++)
                        {
                            if ((channelMask & (1u << channel)) != 0)
                            {
                                connVersion = m_SystemParameters.AnalogOut[channel].CtrlApplVersion;
                                connDate = m_SystemParameters.AnalogOut[channel].CtrlApplDate;
                                doUpdate = DateCompareTo(fileVersion, fileDate, connVersion, connDate);
                                if (doUpdate)
                                {
                                    break;
                                }
                            }
                        }
                    }
                }
                catch
                {
                }
            }

            return doUpdate;
        }

        /// <summary>
        /// Compare the version of a file with the version on the module
        /// </summary>
        /// <returns>true if the versions differ or cannot be compared</returns>
        private static bool DateCompareTo(string sFileVersion, string sFileDate, string sConnVersion, string sConnDate)
        {
            // Missing file data counts as a difference, so a file without version info is flashed.
            if (string.IsNullOrEmpty(sFileVersion) || string.IsNullOrEmpty(sFileDate))
            {
                return true;
            }
            // Missing module data also counts as a difference.
            if (string.IsNullOrEmpty(sConnVersion) || string.IsNullOrEmpty(sConnDate))
            {
                return true;
            }
            try
            {
                // Versions are compared as hundredths, e.g. "1.23" gives 123, so only the first
                // two decimals count. Dates only have to be present and are never compared.
                // Parsing uses the thread culture set by ApplyCulture.
                uint fileVersion = (uint)(100 * Convert.ToDouble(sFileVersion));
                uint connVersion = (uint)(100 * Convert.ToDouble(sConnVersion));
                // e.g. in a culture with '.' as decimal separator, "2.1" and "2.10" both give 210
                // and count as equal, so no update follows.
                return fileVersion != connVersion;
            }
            catch
            {
                // Text that cannot be parsed as a number in the thread culture counts as
                // different.
                return true;
            }
        }

        /// <summary>
        /// Transfer and flash the controller files of all given program folders
        /// </summary>
        private void FlashController(SortedDictionary<string, DirectoryInfo> PrgDir)
        {
            string errorText = string.Empty;
            int result = 0;

            if (Settings.Default.ForceLedFlashing)
            {
                // The LED blink is switched on here; Reboot and completion switch it off.
                clQXFrameworkUtilites.BlinkLed(m_uuid, QXFramework.eLedMode.Blink_Orange, true);
            }

            foreach (KeyValuePair<string, DirectoryInfo> programDir in PrgDir)
            {
                // The key becomes the modus number passed to StartMSPFlashing; negative flash
                // image keys wrap in the uint cast in the default unchecked context, e.g. -4
                // becomes 4294967292.
                uint controllerModus = (uint)Convert.ToInt32(programDir.Key);
                // Files of this part's folder only; its subfolders are not looked at.
                List<FileInfo> files = new List<FileInfo>(programDir.Value.GetFiles());
                // The conditions file is sent with the firmware files and is not a controller
                // image, so it is left out; the first remaining file stands for the whole folder.
                files.RemoveAll(fi => matchFirmwareUpdateConditionsFile != null && fi.Name.Equals(matchFirmwareUpdateConditionsFile.Name));

                nodeDoWorkDebug.Indent(string.Format("{0}]" + files[0].FullName, m_DisplayInfo));

                // Under the default application-only choice, the version check decides. Any other
                // selection, including one forced by the conditions file, always flashes.
                if (SelectedProgram != clExtendetOptions.eSelectedProgram.ALL_APPLICATION || checkMSPFile(files[0]))
                {
                    List<clUpdateFile.clUpdateModule> modules = new List<clUpdateFile.clUpdateModule>();
                    if (FirmwareUpdateConditionsFile != null)
                    {
                        // The module entry comes from the conditions file when it lists this type,
                        // otherwise from the update configuration.
                        modules = FirmwareUpdateConditionsFile.getFilesList(m_SystemParameters.ModuleType, m_SystemParameters);
                    }
                    if (modules.Count == 0)
                    {
                        modules.Add(m_ConfigXFile.getModuleByName(m_SystemParameters.ModuleType));
                    }
                    // Only the first entry counts; it can be null when the configuration has no
                    // module of this type, and the connector is then left alone.
                    clUpdateFile.clUpdateModule module = modules[0];
                    // When the module allows it, the connector channels are switched off before
                    // flashing and their settings are kept for restoring later.
                    if (module != null && module.AllowOff)
                    {
                        WriteConnectorOff();
                    }

                    m_BackgroundWorker.ReportProgress(0, new clBackgroundWorkerEventArgs(eFlashStates.transfer, 0, string.Empty));
                    Thread.Sleep(1000);

                    nodeDoWorkDebug.Send(string.Format("{0}: Transfer controller files", m_DisplayInfo));
                    // The whole folder goes to the module, not only files[0], so the conditions
                    // file copied into it goes along.
                    result = clQXFrameworkUtilites.WriteFirmware(m_uuid, files[0].DirectoryName, ref errorText);
                    if (result == ErrTransAddress)
                    {
                        clQXFrameworkUtilites.ReConnect(ModuleInfo.IpAddress, ModuleInfo.TcpPort, ref m_uuid, false);
                        Thread.Sleep(100);
                        result = clQXFrameworkUtilites.WriteFirmware(m_uuid, files[0].DirectoryName, ref errorText);
                    }
                    // m_UpdateCount counts every transfer or start attempt, even failed ones; a
                    // non-zero count later triggers the reboot in DoWork.
                    m_UpdateCount++;
                    if (result != 0)
                    {
                        ErrorStatus.Add(new clReply.clReplyMessage(enReplyType.updater, result, CUtil.GetLocalizedEnumText((QXFramework.enError)result)));
                        TTrace.Error.Send(string.Format("{0}: Transfer controllerModus:{1}", m_DisplayInfo, controllerModus), string.Format("{0}({1})", result, (QXFramework.enError)result));
                    }
                    // Only a failed or aborted transfer stops the whole controller pass. Other
                    // errors are logged, and the flash is still started.
                    if (result == ErrTransFailed || result == ErrTransAborted)
                    {
                        return;
                    }

                    Thread.Sleep(1000);
                    nodeDoWorkDebug.Send(string.Format("{0}: Start flashing controllerModus:{1}", m_DisplayInfo, controllerModus));
                    result = clQXFrameworkUtilites.StartMSPFlashing(m_uuid, controllerModus, ref errorText);
                    if (result == ErrTransAddress)
                    {
                        clQXFrameworkUtilites.ReConnect(ModuleInfo.IpAddress, ModuleInfo.TcpPort, ref m_uuid, false);
                        Thread.Sleep(100);
                        result = clQXFrameworkUtilites.StartMSPFlashing(m_uuid, controllerModus, ref errorText);
                    }
                    m_UpdateCount++;
                    if (result != 0)
                    {
                        ErrorStatus.Add(new clReply.clReplyMessage(enReplyType.updater, result, CUtil.GetLocalizedEnumText((QXFramework.enError)result)));
                        TTrace.Error.Send(string.Format("{0}: Start flashing controllerModus:{1}", m_DisplayInfo, controllerModus), string.Format("{0}({1})", result, (QXFramework.enError)result));
                    }
                    if (result == ErrTransFailed || result == ErrTransAborted)
                    {
                        return;
                    }

                    // A fatal flash error ends the loop; the debug node indent for this entry is
                    // then left open.
                    if (!ProgressFlashing(m_uuid))
                    {
                        break;
                    }
                }
                else
                {
                    nodeDoWorkDebug.Send(string.Format("{0}: controlleris up-to-date", m_DisplayInfo), files[0].Directory.FullName);
                }
                nodeDoWorkDebug.UnIndent();
            }
        }

        /// <summary>
        /// Transfer and flash the firmware files, boot files first
        /// </summary>
        private void doFirmwareFiles(FileInfo[] fwFilesOrg)
        {
            // Nothing to do without files, or when firmware is to be skipped.
            if (fwFilesOrg == null || fwFilesOrg.Length == 0 || SkipFirmwareFile)
            {
                return;
            }

            // Same length as the input; every slot ends up filled, since each file is either a
            // boot file placed first or placed by the loop below.
            FileInfo[] orderedFiles = new FileInfo[fwFilesOrg.Length];
            List<FileInfo> fileList = new List<FileInfo>(fwFilesOrg);
            int index = 0;

            if (Settings.Default.ForceLedFlashing)
            {
                clQXFrameworkUtilites.BlinkLed(m_uuid, QXFramework.eLedMode.Blink_Orange, true);
            }

            // uboot.bin, then ubootenv.bin, are moved to the front so the boot loader is written
            // before the rest. index only advances when a file is found, and the next Find
            // overwrites the empty slot.
            orderedFiles[index] = fileList.Find(fi => fi.Name == "uboot.bin");
            if (orderedFiles[index] != null && orderedFiles[index].Name == "uboot.bin")
            {
                index++;
            }
            orderedFiles[index] = fileList.Find(fi => fi.Name == "ubootenv.bin");
            if (orderedFiles[index] != null && orderedFiles[index].Name == "ubootenv.bin")
            {
                index++;
            }
            // e.g. a.bin, uboot.bin, rootfs give uboot.bin, a.bin, rootfs: ubootenv.bin is
            // missing, so the slot the second Find left empty is taken by a.bin.
            foreach (FileInfo fi in fwFilesOrg)
            {
                if (fi.Name != "uboot.bin" && fi.Name != "ubootenv.bin")
                {
                    orderedFiles[index] = fi;
                    index++;
                }
            }

            nodeDoWorkDebug.Send(string.Format("{0}: Firmware-application-update", m_DisplayInfo));
            m_BackgroundWorker.ReportProgress(0, new clBackgroundWorkerEventArgs(eFlashStates.transfer, 0, string.Empty));

            // All files share one folder, so the first file's folder is the one sent in normal
            // mode.
            string firmwareDirName = orderedFiles[0].DirectoryName;
            DirectoryInfo firmwareDir = new DirectoryInfo(firmwareDirName);
            TraceNode transferNode = nodeDoWorkDebug.Send(string.Format("{0}: Transfer Firmware from {1}", m_DisplayInfo, firmwareDirName));
            foreach (FileInfo fi in firmwareDir.GetFiles())
            {
                transferNode.Send(fi.Name);
            }

            // In individual mode every file is sent alone, through a scratch folder with the
            // conditions file added, so the module flashes one part at a time.
            if (CUtil.CommandLineArgs.PPC_IndividuallyUdate || (FirmwareUpdateConditionsFile != null && FirmwareUpdateConditionsFile.isForceUpdate()))
            {
                // Scratch folder inside the firmware folder; at each step it holds one part plus
                // the conditions file.
                string individualDir = Path.Combine(firmwareDirName, "#####PPCINDIVIDUALLYUPDATE#####");
                Directory.CreateDirectory(individualDir);

                foreach (FileInfo fi in orderedFiles)
                {
                    // Files that no longer exist are skipped.
                    if (!File.Exists(fi.FullName))
                    {
                        continue;
                    }
                    string targetFile = Path.Combine(individualDir, fi.Name);
                    if (matchFirmwareUpdateConditionsFile != null && fi.Name.Equals(matchFirmwareUpdateConditionsFile.Name))
                    {
                        continue;
                    }

                    File.Copy(fi.FullName, targetFile, true);
                    if (matchFirmwareUpdateConditionsFile != null && File.Exists(matchFirmwareUpdateConditionsFile.FullName))
                    {
                        File.Copy(matchFirmwareUpdateConditionsFile.FullName, Path.Combine(individualDir, matchFirmwareUpdateConditionsFile.Name), true);
                    }

                    // On a failed part, both copies are deleted and the loop ends. The scratch
                    // folder is then still removed below.
                    if (!doFirmwareFile(individualDir, false))
                    {
                        File.Delete(targetFile);
                        File.Delete(fi.FullName);
                        break;
                    }
                    // When the module was still busy flashing, doFirmwareFile has already waited
                    // for it. The same part is sent once more, with the marker reset first so it
                    // is not seen again.
                    if (QXFramework.LastResult == QXFramework.enError.ERR_MTHD_SYS_STILLFLASHING)
                    {
                        QXFramework.LastResult = QXFramework.enError.ERR_SUCCESS;
                        if (!doFirmwareFile(individualDir, true))
                        {
                            File.Delete(targetFile);
                            File.Delete(fi.FullName);
                            break;
                        }
                    }

                    File.Delete(targetFile);
                    // The source file is deleted after sending so a rerun from this extract does
                    // not send it again. The conditions file is kept because each later part needs
                    // it.
                    if (matchFirmwareUpdateConditionsFile == null || !fi.FullName.Equals(matchFirmwareUpdateConditionsFile.FullName))
                    {
                        File.Delete(fi.FullName);
                    }
                }

                // The scratch folder and whatever is left in it are removed, both after success
                // and after a failed part.
                Directory.Delete(individualDir, true);
                // Part-by-part mode never falls through to the whole-folder send below.
                return;
            }

            // Normal mode sends the whole folder in one transfer; the bool result is not looked at
            // here.
            doFirmwareFile(firmwareDirName, false);
        }

        /// <summary>
        /// Transfer all files of a folder and start flashing
        /// </summary>
        /// <returns>false if the update has to be stopped</returns>
        private bool doFirmwareFile(string dirName, bool retry)
        {
            bool started;
            string errorText = string.Empty;
            int result = 0;

            // The file names only feed the trace line below.
            string[] files = Directory.GetFiles(dirName);
            string[] fileNames = new string[files.Length];
            for (int i = 0; i < files.Length; i++)
            {
                fileNames[i] = new FileInfo(files[i]).Name;
            }

            // The module gets a pause before the transfer, so it is ready after a previous flash
            // or reboot.
            Thread.Sleep(8000);
            TTrace.Debug.Send(string.Format("{0}: Write file(s): {1}", m_DisplayInfo, string.Join(", ", fileNames)));
            // WriteFirmware sends every file in dirName in one call.
            result = clQXFrameworkUtilites.WriteFirmware(m_uuid, dirName, ref errorText);
            if (result == ErrTransAddress)
            {
                clQXFrameworkUtilites.ReConnect(ModuleInfo.IpAddress, ModuleInfo.TcpPort, ref m_uuid, false);
                Thread.Sleep(100);
                result = clQXFrameworkUtilites.WriteFirmware(m_uuid, dirName, ref errorText);
            }
            m_UpdateCount++;

            if (result != 0)
            {
                // A rejected firmware stops the update. A still-flashing reply waits for that
                // flash to end and sets LastResult, so the caller can repeat this folder.
                if (result == ErrFirmwareRejected)
                {
                    Thread.Sleep(1000);
                    ErrorStatus.Add(new clReply.clReplyMessage(enReplyType.error, result, CUtil.GetLocalizedEnumText((QXFramework.enError)result)));
                    TTrace.Error.Send(string.Format("{0}: Transfer firmware failed ", m_DisplayInfo), string.Format("{0}({1})", result, (QXFramework.enError)result));
                    return false;
                }
                if (result == ErrStillFlashing)
                {
                    ProgressFlashing(m_uuid);
                    QXFramework.LastResult = QXFramework.enError.ERR_MTHD_SYS_STILLFLASHING;
                    return false;
                }
                ErrorStatus.Add(new clReply.clReplyMessage(enReplyType.error, result, CUtil.GetLocalizedEnumText((QXFramework.enError)result)));
                TTrace.Error.Send(string.Format("{0}: Transfer firmware failed ", m_DisplayInfo), string.Format("{0}({1})", result, (QXFramework.enError)result));
                if (result == ErrTransFailed || result == ErrTransAborted)
                {
                    return false;
                }
            }

            // A start report goes out first, then a 1.5 s pause before the flash command.
            m_BackgroundWorker.ReportProgress(0, new clBackgroundWorkerEventArgs(eFlashStates.start, 0, string.Empty));
            Thread.Sleep(1500);

            nodeDoWorkDebug.Send(string.Format("{0}: Flashing Firmware", m_DisplayInfo));
            // The bool tells whether the module took the command; the code then reads
            // QXFramework.LastResult for the result code.
            started = clQXFrameworkUtilites.StartFlashing(m_uuid, ref errorText);
            // The retry is only taken on an address error. Any other outcome, even success, adds
            // an error entry from the earlier transfer result; entries with ID 0 are dropped on
            // completion.
            if (QXFramework.LastResult == QXFramework.enError.ERR_TRANS_ADDRRES)
            {
                clQXFrameworkUtilites.ReConnect(ModuleInfo.IpAddress, ModuleInfo.TcpPort, ref m_uuid, false);
                Thread.Sleep(100);
                started = clQXFrameworkUtilites.StartFlashing(m_uuid, ref errorText);
            }
            else
            {
                ErrorStatus.Add(new clReply.clReplyMessage(enReplyType.error, result, CUtil.GetLocalizedEnumText((QXFramework.enError)result)));
                TTrace.Error.Send(string.Format("{0}: Transfer firmware failed ", m_DisplayInfo), string.Format("{0}({1})", result, (QXFramework.enError)result));
            }

            m_UpdateCount++;
            Thread.Sleep(1500);

            if (started)
            {
                if (!ProgressFlashing(m_uuid))
                {
                    return false;
                }
            }
            else
            {
                // A refused start only shows the error text; the method still returns true, so the
                // next part is sent.
                sendStatusText(errorText);
                TTrace.Error.Send(errorText);
            }
            return true;
        }

        /// <summary>
        /// firmware content
        /// </summary>
        [TypeConverter(typeof(SELDAVIK.Modules.LocalizedEnumConverter<eFlashStates>))]
        public enum eFWContent
        {
            /// <summary>
            /// Members are numbered from 0 in this order, and progress reports cast device content
            /// numbers to this enum, so reordering changes which text a number shows.
            /// </summary>
            [Description("")]
            FW_CONTENT_NOTHING = 0,
            [Description("kernel(z)")]
            FW_CONTENT_KERNELZ,
            [Description("rootfs(z)")]
            FW_CONTENT_ROOTFSZ,
            [Description("CPLD")]
            FW_CONTENT_CPLDIMG,
            [Description("controller")]
            FW_CONTENT_MSPAPPL,
            [Description("controller-loader")]
            FW_CONTENT_MSPLDR,
            [Description("ubootenv")]
            FW_CONTENT_UBOOTENV,
            [Description("uboot")]
            FW_CONTENT_UBOOT,
            [Description("erase")]
            FW_CONTENT_ERASEABLE,
            [Description("controller(NEC)")]
            FW_CONTENT_NECAPPL,
            [Description("controller-loader(NEC)")]
            FW_CONTENT_NECLDR,
            /// <summary>
            /// The description is a format string; the display code puts the conditions file name
            /// into it.
            /// </summary>
            [Description("{0}")]
            FW_CONTENT_FIRMWAREUPDATE_XML
        }

        /// <summary>
        /// Status for flasher
        /// </summary>
        [TypeConverter(typeof(SELDAVIK.Modules.LocalizedEnumConverter<eFlashStates>))]
        public enum eFlashStates
        {
            /// <summary>
            /// BW_ProgressChanged switches on these states; not has no case there and so changes
            /// nothing on screen.
            /// </summary>
            [Description("")]
            not = 0,
            transfer,
            start,
            erase,
            status,
            reboot,
            msp,
            wait,
            [Description("Query connection..")]
            querying,
            rebootTimer,
            setStatusText,
        }

        /// <summary>
        /// Member names are used as string keys into m_imglLines, so they must match the image keys
        /// in that list.
        /// </summary>
        public enum eImageList
        {
            write_f,
            finish,
            reboot,
            exclamation,
            warning
        }

        /// <summary>
        /// Class for background worker event
        /// </summary>
        private class clBackgroundWorkerEventArgs : EventArgs
        {
            /// <summary>
            /// Decides how BW_ProgressChanged draws the cell.
            /// </summary>
            private eFlashStates m_Status;
            /// <summary>
            /// Carries an eFWContent number for erase and status reports; the other reports pass 0.
            /// </summary>
            private int m_Fileindex;
            /// <summary>
            /// Text for wait and setStatusText reports; the other states ignore it.
            /// </summary>
            private string m_MessageText = "";

            public clBackgroundWorkerEventArgs()
            {
                init(eFlashStates.not, 0, string.Empty);
            }

            public clBackgroundWorkerEventArgs(eFlashStates s, int fileindex, string messagetext)
            {
                init(s, fileindex, messagetext);
            }

            public void init(eFlashStates s, int fileindex, string messagetext)
            {
                m_Status = s;
                m_Fileindex = fileindex;
                m_MessageText = messagetext;
            }

            public eFlashStates State
            {
                get
                {
                    return m_Status;
                }
                set
                {
                    m_Status = value;
                }
            }

            public int FileIndex
            {
                get
                {
                    return m_Fileindex;
                }
                set
                {
                    m_Fileindex = value;
                }
            }

            public string MessageText
            {
                get
                {
                    return m_MessageText;
                }
                set
                {
                    m_MessageText = value;

                }
            }

        }
        /// <summary>
        /// Conditions file of the run: first found in the cache folder, then replaced by the
        /// filtered copy DoWork writes into the working folder; reset at each run start.
        /// </summary>
        private FileInfo matchFirmwareUpdateConditionsFile = null;
        private bool fatal_error = false;
        /// <summary>
        /// Set when a reboot command was accepted in this run; cleared near the start of DoWork.
        /// </summary>
        public bool isRebootRuning = false;
        /// <summary>
        /// do the firmware update
        /// </summary>
        private void DoWork(object sender, DoWorkEventArgs e)
        {
            string filename = "";
            string ExtractName = null;

            // Last connect result of the run; a refused TCP connect here blocks the reboot at the
            // end.
            QXFramework.enError Value = QXFramework.enError.ERR_SUCCESS;

            FileInfo[] FirmwareFiles = null;
            bool Controler_Loader = false;
            bool Controler_Appl = false;

            // UUID of the device reached by connecting; 0 means no connection was made yet in this
            // run.
            UInt64 newUUID = 0;

            // Each run starts over: wait flags, counters, saved connector settings and the
            // conditions file match are reset, so nothing from a previous run leaks in.
            WaitToReboot = true;
            m_WaitingReboot = false;
            m_ToBeDone = false;

            m_ConnectorParamsAktual = "";

            m_UpdateCount = 0;
            matchFirmwareUpdateConditionsFile = null;
            // A fatal flash error from an earlier run blocks every later run of this instance;
            // only a new clModulInfo clears it.
            if (fatal_error)
            {
                ErrorStatus.Add(new clReply.clReplyMessage(SELDAVIK.XUpdater.XAPI.Enums.enReplyType.error, -1, SELDAVIK.XUpdater.Data.clModulInfo_Resources.Fatal_error + ": " + clModulInfo_Resources.NoUpdatePossible));
                return;
            }

            uuidFilter = null;

            // Cleared only after the fatal-error check, so a blocked run keeps the earlier
            // messages plus the new one.
            ErrorStatus.Clear();

            // Root trace node of this run; the flash methods write beneath it.
            nodeDoWorkDebug = TTrace.Debug.Send(String.Format("{0}: Start flash", m_DisplayInfo));

            System.Windows.Forms.Application.DoEvents();

            isRebootRuning = false;
            // The setting must be a member name; otherwise the mode of the previous run, or
            // ManualReboot at first, stays.
            if (Enum.IsDefined(typeof(clOptions.eRebootMode), Settings.Default.RebootAfterUpdate))
            {
                getRebootMode = (clOptions.eRebootMode)Enum.Parse(typeof(clOptions.eRebootMode), Settings.Default.RebootAfterUpdate);
            }

            try
            {
                // A run without parameters ends at once with error ID -2.
                if (SystemParameters == null)
                {
                    ErrorStatus.Add(new clReply.clReplyMessage(enReplyType.error, -2, SELDAVIK.XUpdater.Properties.Resources.No_device_found));
                    return;
                }

                TTrace.Debug.Send(String.Format("{0}: Read system paramers", m_DisplayInfo));
                // The parameters from before the update are read again, so the completion text can
                // show old and new firmware versions.
                m_SystemParametersBeforeUpdate = clQXFrameworkUtilites.ReadSystemParamers(m_uuid);

                if (RebootOnly)
                {
                    Reboot(this.m_uuid, false);
                    // After a reboot-only run, the parameters are read again so the grid shows
                    // current data.
                    InitModuleSystemParameters(m_uuid);
                }
                else if ((Boolean)CheckBox.Value)
                {
                    // With auto start, the module is marked reboot-only. The reboot then takes
                    // place even when the reboot mode is not AutoReboot, and the completion text
                    // shows it as finished.
                    if (CUtil.CommandLineArgs.AutoStart)
                    {
                        RebootOnly = true;
                    }
                    // Each repeat is a full pass of unpacking, sending and rebooting; with
                    // RepeatDownload 0 nothing is sent.
                    for (uint countDownload = 0; countDownload < CUtil.CommandLineArgs.RepeatDownload; countDownload++)
                    {
                        if(CUtil.CommandLineArgs.ShowAdvancedOptions && CUtil.CommandLineArgs.RepeatDownload>1)
                            m_BackgroundWorker.ReportProgress(0, new clBackgroundWorkerEventArgs(eFlashStates.setStatusText, 0, string.Format("{1}. {0}: repeat",m_DisplayInfo,countDownload)));
                        
                        m_BackgroundWorker.ReportProgress(0, new clBackgroundWorkerEventArgs(eFlashStates.start, 0, string.Empty));
                        nodeDoWorkDebug.Indent(String.Format("{0}: Selected option", m_DisplayInfo), SelectedProgram.ToString());

                        // The worker thread has its own culture, so it is set here again before
                        // any parsing.
                        ApplyCulture();
                        // Fresh cell types for each repeat, with the range back at 0..100.
                        InitProgressBar();

                        DateTime startTime = DateTime.Now;

                        if (!string.IsNullOrEmpty(m_FirmwareFile) && m_Flash.AvailableFileList.Contains(m_FirmwareFile))
                        {
                            // Full path of the package behind the selected key.
                            filename = m_Flash.AvailableFileList[m_FirmwareFile].ToString();

                            // Packages are unpacked once into a cache folder named after the
                            // package part of the path, with dots replaced. An existing folder is
                            // reused as it is, even when incomplete.
                            string cachePath = MspFileInfo.clControlerFileInfoHelper.subFolderName + "\\" + filename.Substring(filename.IndexOf(m_FirmwareFile)).Replace('.', '_');
                            // Create ZIP cache if not exists
                            if (!Directory.Exists(cachePath) && !clExtractUtils.ExtractToFolder(filename, cachePath, true))
                            {
                                ErrorStatus.Add(new clReply.clReplyMessage(enReplyType.error, -4, "Error decompressing File " + filename));
                                return;
                            }

                            // The working folder is keyed by the worker thread ID, so modules
                            // updated at the same time do not share files. BW_RunWorkerCompleted
                            // builds the same name to delete it.
                            ExtractName = String.Format(@"{0}\{1}", MspFileInfo.clControlerFileInfoHelper.subFolderName, Thread.CurrentThread.ManagedThreadId);
                            // From here filename is the cache folder, not the package.
                            filename = cachePath;

                            string[] strInfo = new string[2];
                            strInfo[0] = ExtractName;
                            strInfo[1] = filename;
                            nodeDoWorkDebug.SendValue(string.Format("{0}: Extract to folder", m_DisplayInfo), strInfo);
                            // Fills the working folder from the cache folder and reports which
                            // controller parts and firmware files it found.
                            checkExtractedFirmwareFiles(cachePath, ExtractName, ref Controler_Loader, ref Controler_Appl, ref FirmwareFiles);

                            List<clUpdateFile.clUpdateModule> clModuleList = new List<clUpdateFile.clUpdateModule>();
                            if (FirmwareUpdateConditionsFile != null)
                            {
                                clModuleList = FirmwareUpdateConditionsFile.getFilesList(this.m_SystemParameters.ModuleType, this.m_SystemParameters);
                            }
                            if (clModuleList.Count == 0)
                            {
                                clModuleList.AddRange(m_ConfigXFile.Module);
                            }
                            List<clUpdateFile.clFile> FirmwareFilesExclude = new List<clUpdateFile.clFile>();
                            for (int i = 0; i < clModuleList.Count; i++)
                            {
                                // Module types are matched without any suffix after '_', e.g.
                                // "CX126_B" matches "CX126".
                                if (clModuleList[i].ModuleType == m_SystemParameters.ModuleType.Split('_')[0])
                                {
                                    List<string> exclFileNames = clModuleList[i].excludeFileType(SelectedProgram);
                                    for (int j = 0; j < exclFileNames.Count; j++)
                                    {
                                        // Excluded files are removed from the working folder; a
                                        // missing file is no error for File.Delete.
                                        File.Delete(Path.Combine(ExtractName, exclFileNames[j]));
                                    }

                                    // The module's firmware file entries, used below to rename
                                    // files when the application file system is excluded.
                                    FirmwareFilesExclude = clModuleList[i].FirmwareFiles.File;
                                    break;
                                }
                            }


                            //Controller-----------------------------------------------
                            if (FirmwareFiles != null)
                            {                              
                                m_BackgroundWorker.ReportProgress(0, new clBackgroundWorkerEventArgs(eFlashStates.querying, 0, string.Empty));
                                if (ModuleInfo != null)
                                {
                                    if (!ModuleInfo.IsFireWire)
                                    {
                                        // Connect may fill newUUID with the UUID of whatever
                                        // device answers at that address.
                                        Value = clQXFrameworkUtilites.Connect(ModuleInfo.IpAddress, ModuleInfo.TcpPort, ref newUUID, false);
                                        if (Value == QXFramework.enError.ERR_TCP_IPADR_ALREADY_CONNECTED)
                                        {
                                            newUUID = m_uuid;
                                        }
                                    }
                                    else
                                    {
                                        newUUID = m_uuid;
                                    }
                                }
                                else
                                {
                                    newUUID = m_uuid;
                                }
                                // Firmware is only sent when the connected device is this module.
                                // A connection to another UUID leaves the firmware step out and
                                // goes straight to the controller step.
                                if (newUUID == m_uuid)
                                {

                                    // When the application file system is excluded, device
                                    // settings are saved first. A conditions file, when present, is
                                    // cut down to entries for this type and revision and written
                                    // into the working folder.
                                    if (FirmwareFilesExclude.Exists(iter => iter.Type == "APPLICATIONFS"))
                                    {
                                        msgBFirmware = Resources.TxtItIsNotPossibleToMakeFurtherFirmwareUpdate;
                                        // Device settings are saved, and reset to factory defaults
                                        // where defined, before the firmware goes out.
                                        storeViews();

                                        if (m_FirmwareUpdateConditions != null)
                                        {
                                            m_FirmwareUpdateConditions.Modules.RemoveAll(item => !(item.Conditions.System.ModuleType.Exists(itmstr => itmstr == m_SystemParameters.ModuleType.Split('_')[0]) && item.Conditions.System.Revision.Exists(itmstr => itmstr == m_SystemParameters.Revision)));
                                        

                                            XmlSerializerNamespaces ns = new XmlSerializerNamespaces();
                                            // An empty prefix and namespace keep the serializer
                                            // from adding the default xsi and xsd namespace
                                            // attributes.
                                            ns.Add("", "");
                                            XmlSerializer serializer = new XmlSerializer(typeof(FirmwareUpdateField));
                                            // Written under the setting's file name into the
                                            // working folder, replacing a copy from the package
                                            // there.
                                            TextWriter textWriter = new StreamWriter(Path.Combine(ExtractName, Settings.Default.FirmwareConditionsFiles));
                                            serializer.Serialize(textWriter, m_FirmwareUpdateConditions, ns);
                                            textWriter.Close();
                                            matchFirmwareUpdateConditionsFile = new FileInfo(Path.Combine(ExtractName, Settings.Default.FirmwareConditionsFiles));
                                        }

                                        // Excluded package files are renamed to the fixed target
                                        // names the device expects for each part type; only the
                                        // first file with a matching name is moved.
                                        for (int j = 0; j < FirmwareFilesExclude.Count; j++)
                                        {
                                            if (FirmwareFilesExclude[j].Type == "APPLICATION")
                                            {
                                                for (int k = 0; k < FirmwareFiles.Length; k++)
                                                {
                                                    if (FirmwareFilesExclude[j].File == FirmwareFiles[k].Name)
                                                    {
                                                        // MoveTo updates this FileInfo to its new path, so
                                                        // doFirmwareFiles later sees the target name, e.g.
                                                        // uboot.bin, and orders it first; MoveTo throws if
                                                        // the target name already exists.
                                                        FirmwareFiles[k].MoveTo(FirmwareFiles[k].DirectoryName + @"\pImage");
                                                        break;
                                                    }
                                                }
                                            }
                                            else if (FirmwareFilesExclude[j].Type == "APPLICATIONFS")
                                            {
                                                for (int k = 0; k < FirmwareFiles.Length; k++)
                                                {
                                                    if (FirmwareFilesExclude[j].File == FirmwareFiles[k].Name)
                                                    {
                                                        FirmwareFiles[k].MoveTo(FirmwareFiles[k].DirectoryName + @"\rootfs.initrd");
                                                        break;
                                                    }
                                                }
                                            }
                                            else if (FirmwareFilesExclude[j].Type == "BACKUP")
                                            {
                                                for (int k = 0; k < FirmwareFiles.Length; k++)
                                                {
                                                    if (FirmwareFilesExclude[j].File == FirmwareFiles[k].Name)
                                                    {
                                                        FirmwareFiles[k].MoveTo(FirmwareFiles[k].DirectoryName + @"\pImage_bak");
                                                        break;
                                                    }
                                                }
                                            }
                                            else if (FirmwareFilesExclude[j].Type == "BACKUPFS")
                                            {
                                                for (int k = 0; k < FirmwareFiles.Length; k++)
                                                {
                                                    if (FirmwareFilesExclude[j].File == FirmwareFiles[k].Name)
                                                    {
                                                        FirmwareFiles[k].MoveTo(FirmwareFiles[k].DirectoryName + @"\rootfs_bak.initrd");
                                                        break;
                                                    }
                                                }
                                            }
                                            else if (FirmwareFilesExclude[j].Type == "BOOTENV")
                                            {
                                                for (int k = 0; k < FirmwareFiles.Length; k++)
                                                {
                                                    if (FirmwareFilesExclude[j].File == FirmwareFiles[k].Name)
                                                    {
                                                        FirmwareFiles[k].MoveTo(FirmwareFiles[k].DirectoryName + @"\ubootenv.bin");
                                                        break;
                                                    }
                                                }
                                            }
                                            else if (FirmwareFilesExclude[j].Type == "BOOT")
                                            {
                                                for (int k = 0; k < FirmwareFiles.Length; k++)
                                                {
                                                    if (FirmwareFilesExclude[j].File == FirmwareFiles[k].Name)
                                                    {
                                                        FirmwareFiles[k].MoveTo(FirmwareFiles[k].DirectoryName + @"\uboot.bin");
                                                        break;
                                                    }
                                                }
                                            }
                                            else if (FirmwareFilesExclude[j].Type == "FPGA")
                                            {
                                                for (int k = 0; k < FirmwareFiles.Length; k++)
                                                {
                                                    if (FirmwareFilesExclude[j].File == FirmwareFiles[k].Name)
                                                    {
                                                        FirmwareFiles[k].MoveTo(FirmwareFiles[k].DirectoryName + @"\afcdev.bin");
                                                        break;
                                                    }
                                                }
                                            }
                                        }

                                    }

                                    // Sends the firmware files; it does nothing when FirmwareFiles
                                    // is null or firmware is skipped.
                                    doFirmwareFiles(FirmwareFiles);
                                    // A fatal flash error stops the run: no controller update and
                                    // no reboot; the flags mark the module as done.
                                    if (fatal_error)
                                    {
                                        if (ExtractName != null)
                                        {
                                            DeleteExtractFolder(ExtractName);
                                        }
                                        WaitToReboot = false;
                                        m_WaitingReboot = false;
                                        m_ToBeDone = true;
                                        return;
                                    }   
                                }
                            }

                            //Downloader-----------------------------------------------
                            if (Controler_Appl == true || Controler_Loader == true)
                            {
                                if (ModuleInfo != null)
                                {
                                    // The controller step needs a connection; when none was made
                                    // during the firmware step, it is made here. A connection that
                                    // is not already there is recorded as an error, which later
                                    // blocks the reboot step.
                                    if (newUUID == 0)
                                    {
                                        if (!ModuleInfo.IsFireWire)
                                        {
                                            Value = clQXFrameworkUtilites.Connect(ModuleInfo.IpAddress, ModuleInfo.TcpPort, ref newUUID, false);
                                        }
                                        else
                                        {
                                            newUUID = m_uuid;
                                        }
                                        if (Value == QXFramework.enError.ERR_TCP_IPADR_ALREADY_CONNECTED)
                                        {
                                            newUUID = m_uuid;
                                        }
                                        else
                                        {
                                            ErrorStatus.Add(new clReply.clReplyMessage(enReplyType.error, (int)Value, Value.ToString()));
                                        }
                                    }
                                }
                                else
                                {
                                    newUUID = m_uuid;
                                }

                                // The controller step runs only against this module and only when
                                // no transfer has failed so far.
                                if (newUUID == m_uuid && !ErrorStatus.Message.Exists(m => m.Id == ErrTransFailed))
                                {
                                    // A module running the loader has no controller application,
                                    // so the controller step is left out.
                                    if (!m_SystemParameters.ModuleType.Contains(clSystemParameters.eModuleName.QXLDR.ToString()))
                                    {
                                        doController(ExtractName);
                                    }
                                }
                                else
                                {
                                    // Without a connection to this module the parameters are
                                    // dropped, so completion shows the error or connection-failed
                                    // text.
                                    m_SystemParameters = null;
                                }
                            }

                            // The reboot needs a success path: no transfer failure, no request
                            // timeout in any message, and no refused TCP connect.
                            if (!ErrorStatus.Message.Exists(m => m.Id == ErrTransFailed || (!String.IsNullOrEmpty(m.Text) && m.Text.Contains("ERR_TRANS_REQ_TIMEOUT"))) && Value != QXFramework.enError.ERR_TCP_CONNECT_FAILED)
                            {
                                // A reboot only follows when something was sent or started in this
                                // run.
                                if (m_UpdateCount > 0)
                                {
                                    
                                    if (FirmwareUpdateConditionsFile != null && FirmwareUpdateConditionsFile.isForceUpdate())
                                    {
                                        RebootOnly = true;
                                        // In a forced update the reboot is triggered even in
                                        // manual mode, with forceAbort. Settings are restored only
                                        // when the module answers again; MX410 connectors are
                                        // switched off once more first.
                                        Reboot(m_uuid, true);
                                        if (ModuleInfo != null && ModuleInfo.IsConnectable)
                                        {
                                            if (m_SystemParameters.ModuleFamily == "MX410")
                                            {
                                                WriteConnectorOff();
                                            }
                                            restoreViews();
                                        }

                                    }
                                    else
                                    {
                                        Reboot(this.m_uuid, false);
                                        // Connector settings saved before flashing are written
                                        // back after the reboot. The connector then gets time and
                                        // a reconnect so the settings take effect.
                                        if (!string.IsNullOrEmpty(m_ConnectorParamsAktual) && (ModuleInfo == null || ModuleInfo.IsConnectable))
                                        {
                                            m_BackgroundWorker.ReportProgress(0, new clBackgroundWorkerEventArgs(eFlashStates.wait, 0, Resources.TxtHWParamRestore));
                                            Thread.Sleep(1000);
                                            clQXFrameworkUtilites.WriteXMLParamer(m_uuid, 5, m_ConnectorParamsAktual);
                                            Thread.Sleep(10000);
                                            clQXFrameworkUtilites.ConnectorReconnect(m_uuid, 0);
                                            Thread.Sleep(1000);

                                        }
                                    }
                                }

                                // Reached in auto-reboot mode for a module still marked
                                // connectable, or one without address data.
                                if (getRebootMode == clOptions.eRebootMode.AutoReboot && (ModuleInfo == null || ModuleInfo.IsConnectable))
                                {
                                    if (Controler_Appl == true || Controler_Loader == true || FirmwareFiles != null)
                                    {
                                        // When the reboot loop did not already read fresh
                                        // parameters, they are read now, so the grid shows the new
                                        // versions.
                                        if (newUUID != 0 && !NewSystemParameters)
                                        {
                                            m_BackgroundWorker.ReportProgress(0, new clBackgroundWorkerEventArgs(eFlashStates.wait, 0, Resources.TxtToRefreschInfo));
                                            InitModuleSystemParameters(m_uuid);
                                        }
                                    }
                                }
                            }
                            // The per-thread working folder is removed at the end of this repeat.
                            DeleteExtractFolder(ExtractName);
                        }
                        else
                        {
                            // Without a firmware file in the list, this is a reboot-only pass.
                            Reboot(this.m_uuid, false);
                        }
                        if (CUtil.CommandLineArgs.ShowTime)
                        {
                            TimeSpan duration = DateTime.Now - startTime;
                            StringBuilder sbText = new StringBuilder();
                            string strText2 = string.Format(clModulInfo_Resources.Total_time_0_milliseconds, duration.TotalMilliseconds);
                            nodeDoWorkDebug.SendValue(strText2, duration);
                            sbText.Append(m_DisplayInfo + ": ");
                            sbText.Append(clModulInfo_Resources.Total_time + ": ");
                            // Minutes with two decimals, e.g. 90 s gives 1.50.
                            sbText.Append(duration.TotalMinutes.ToString("F2") + clModulInfo_Resources._minutes + "\n");
                            m_BackgroundWorker.ReportProgress(0, new clBackgroundWorkerEventArgs(eFlashStates.setStatusText, 0, sbText.ToString()));
                        }
                    }
                }
                else
                {
                    // With the row unchecked, the run only reboots and marks the module as done.
                    Reboot(this.m_uuid, false);
                    WaitToReboot = false;
                    m_WaitingReboot = false;
                    m_ToBeDone = true;
                }
                // Closes the run's trace node with an end line.
                nodeDoWorkDebug.UnIndent(String.Format("{0}: End flash", m_DisplayInfo));
            }
            catch (Exception es)
            {
                // Any exception becomes an error with ID -3 and the exception text; since DoWork
                // then ends normally, completion shows the error result rather than a message box.
                ErrorStatus.Add(new clReply.clReplyMessage(enReplyType.error, -3, SELDAVIK.Modules.CUtil.BuildExceptionString(es)));
                if(ExtractName != null)
                    DeleteExtractFolder(ExtractName);
            }

        }

        /// <summary>
        /// Views saved by storeViews for writing back after a forced-update reboot, keyed by the
        /// view item.
        /// </summary>
        Dictionary<ViewItem, string> storeParameterViews = new Dictionary<ViewItem, string>();
        private void storeViews()
        {

            // The list of parameter views is read from the module; null means nothing is saved or
            // reset.
            ParameterViewsList parameterViews = clQXFrameworkUtilites.ReadParamterViews(this.UUID);
            // Cleared first, so a restore only writes what this run saved.
            storeParameterViews.Clear();
            m_ConnectorParamsAktual = string.Empty;
            if (parameterViews != null)
            {
                m_BackgroundWorker.ReportProgress(0, new clBackgroundWorkerEventArgs(eFlashStates.transfer, 0, clModulInfo_Resources.StoreDeviceSettings));
                foreach (ViewItem viewItem in parameterViews.View)
                {
                    // Views 1 and 4 are neither saved nor reset. View 5 holds the connector
                    // settings and is kept apart for the restore after reboot.
                    if (viewItem.Id != 1 &&
                        viewItem.Id != 4)
                    {
                        String ParameterXmlText = clQXFrameworkUtilites.ReadXMLParam(this.UUID, (uint)viewItem.Id);
                        if (!string.IsNullOrEmpty(ParameterXmlText))
                        {
                            if (viewItem.Id == 5) //Connector
                            {
                                m_ConnectorParamsAktual = ParameterXmlText;
                            }
                            // Only views that returned text are kept.
                            storeParameterViews.Add(viewItem, ParameterXmlText);
                        }
                        // A view with factory defaults is reset to its first default after it is
                        // saved. The wait after that is only applied when the setting lies between
                        // 10 and 30 seconds.
                        if (viewItem.FactoryDefaultSettings.Count>0)
                        {
                            m_BackgroundWorker.ReportProgress(0, new clBackgroundWorkerEventArgs(eFlashStates.transfer, 0, clModulInfo_Resources.FactorySetting));
                            // The first factory default of the view is activated through its
                            // XPath.
                            QXFramework.SELDAVIK_XPAR_ActivateDefaultSetting(this.UUID, (uint)viewItem.Id, viewItem.FactoryDefaultSettings[0].Xpath);
                            {
                                // The setting is in seconds, e.g. 15 gives 15000 ms and a wait,
                                // while 5 gives 5000 ms and no wait.
                                int forceTimeInMs = Settings.Default.TimeWaitAfterFactorySetting*1000;
                                if (forceTimeInMs >= 10000 && forceTimeInMs <= 30000)
                                {
                                    Thread.Sleep(forceTimeInMs);
                                }
                            }
                        }

                    }
                }
            }
        }
        private void restoreViews()
        {
            // Writes every saved view back, connector view 5 included, with a 1 s pause after
            // each.
            foreach (KeyValuePair<ViewItem, string> kv in storeParameterViews)
            {
                String ParameterXmlText = kv.Value;
                if (!string.IsNullOrEmpty(ParameterXmlText))
                {
                    m_BackgroundWorker.ReportProgress(0, new clBackgroundWorkerEventArgs(eFlashStates.transfer, 0, clModulInfo_Resources.RestoreDeviceSettings));
                    clQXFrameworkUtilites.WriteXMLParamer(this.UUID, (uint)kv.Key.Id, ParameterXmlText);
                    Thread.Sleep(1000);
                }
            }
        }
        private void WriteConnectorOff()
        {
            int errCode = 0;
            clBackgroundWorkerEventArgs be = new clBackgroundWorkerEventArgs();
            m_BackgroundWorker.ReportProgress(0, new clBackgroundWorkerEventArgs(eFlashStates.wait, 0, Resources.TxtPrepared));

            // When storeViews already saved view 5, that copy is reused, so the later restore
            // writes the settings from before switching off rather than the off state.
            if(string.IsNullOrEmpty(m_ConnectorParamsAktual))
            {
                m_ConnectorParamsAktual = clQXFrameworkUtilites.ReadXMLParam(m_uuid, 5);
            }
            if(string.IsNullOrEmpty(m_ConnectorParamsAktual))
            {
                return;
            }
            else
            {
                nodeDoWorkDebug.SendValue(string.Format("{0}: ConnectorParam", m_DisplayInfo), m_ConnectorParamsAktual);
                // Analog input and CAN bus connector modes are switched off by plain text
                // replacement. Other modes and other attribute spellings are left unchanged.
                string Mx410off = m_ConnectorParamsAktual.Replace("<Mode choice=\"AnalogInChannel\">", "<Mode choice=\"Off\">");
                Mx410off = Mx410off.Replace("<Mode choice=\"CanBus\">", "<Mode choice=\"Off\">");
                // The changed XML is written back as view 5; the result code is only traced.
                errCode = clQXFrameworkUtilites.WriteXMLParamer(m_uuid, 5, Mx410off);
                nodeDoWorkDebug.SendValue(string.Format("{0}: ConnectorParam(off) {1}", m_DisplayInfo,errCode), Mx410off);

                // A 2 s pause follows before flashing goes on.
                Thread.Sleep(2000);
            }


        }

        private void sendStatusText(string MessageText)
        {
            // Routes the text through ReportProgress, so DoSetStatusText raises SetStatusText on
            // the starting thread, prefixed with the module's display text.
            m_BackgroundWorker.ReportProgress(0, new clBackgroundWorkerEventArgs(eFlashStates.setStatusText, 0, m_DisplayInfo + ": " + MessageText));
        }

        /// <summary>
        /// Do actions when background is completed.
        /// </summary>
        private void BW_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // First, handle the case where an exception was thrown.

            if (e.Cancelled)
            {
                // e.Result is read while cancelled, where it throws; cancellation cannot happen
                // anyway, since the worker does not support it.
                m_imageText = new SELDAVIK.Modules.Spread.ImageText(m_imglLines.Images[eImageList.exclamation.ToString()], e.Result.ToString());
                m_ProgressValue.CellType = m_imageTextCellType;
                m_ProgressValue.Value = m_imageText;
                // The user canceled the operation.
            }
            else if (e.Error != null)
            {
                // An exception thrown out of DoWork lands here and is shown in a message box; the
                // result cell keeps its last content.
                String err = String.Format(clModulInfo_Resources.AnErrorOccurred + ": {0}", e.Error.Message);
                MessageBox.Show(err);
            }
            else
            {
                try
                {
                    if (m_SystemParameters != null)
                    {
                        // Entries with ID 0 are success replies and are removed, so only real
                        // errors decide the result text.
                        ErrorStatus.Message.RemoveAll(mes => mes.Id==0);
                        if (this.ErrorStatus.CountMessage>0)
                        {
                            checkErrorMessages();
                        }
                        else
                        {
                            // A module still running the loader gets the loader text with a
                            // warning icon.
                            if (m_SystemParameters.ModuleType.Equals(clSystemParameters.eModuleName.QXLDR.ToString()))
                            {
                                m_imageText = new SELDAVIK.Modules.Spread.ImageText(m_imglLines.Images[eImageList.exclamation.ToString()], Resources.TxtModuleInQXLoader);
                            }
                            else if (m_SystemParametersBeforeUpdate != null && m_SystemParametersBeforeUpdate.ModuleType.Contains(clSystemParameters.eModuleName.QXLDR.ToString()))
                            {
                                m_imageText = new SELDAVIK.Modules.Spread.ImageText(m_imglLines.Images[eImageList.exclamation.ToString()], clModulInfo_Resources.Module_was_in_QXLDR);
                            }
                            else if (m_SystemParameters != null && m_SystemParameters.Platform != null && m_SystemParameters.Platform.FirmwareVersion == "0.323")
                            {
                                m_imageText = new SELDAVIK.Modules.Spread.ImageText(m_imglLines.Images[eImageList.finish.ToString()], Resources.TxtModuleInQXLoader);
                            }
                            else
                            {
                                // Default success text, extended below.
                                string fsuccess = Resources.TxtFinish;

                                // Old and new versions are added only in auto-reboot mode and when
                                // the parameters differ, e.g. the finish text plus " (old:1.0;
                                // new:1.1)" with localized labels.
                                if (getRebootMode == clOptions.eRebootMode.AutoReboot && m_SystemParametersBeforeUpdate != null && m_SystemParameters != null && m_SystemParameters.getDifferent(this.m_SystemParametersBeforeUpdate).Count > 0)
                                {

                                    if (m_SystemParametersBeforeUpdate.Platform.FirmwareVersion != m_SystemParameters.Platform.FirmwareVersion)
                                    {
                                        fsuccess += string.Format(" ({0}:{1}", Resources.txt_old, m_SystemParametersBeforeUpdate.Platform.FirmwareVersion);
                                        // The loader name follows the old version when the module
                                        // was in the loader before.
                                        fsuccess += (m_SystemParametersBeforeUpdate.ModuleType.Contains(clSystemParameters.eModuleName.QXLDR.ToString()) ? clSystemParameters.eModuleName.QXLDR.ToString() : "");
                                        fsuccess += string.Format("; {0}:{1})", Resources.txt_new, m_SystemParameters.Platform.FirmwareVersion);
                                    }
                                }
                                // An unchecked row or the reboot entry replaces any text built so
                                // far with the reboot-finished text.
                                if ((Boolean)CheckBox.Value == false || FirmwareFile == rebootStr)
                                {
                                    fsuccess = clModulInfo_Resources.TxtRebootFinish;
                                }
                                if (!string.IsNullOrEmpty(msgBFirmware))
                                {
                                    fsuccess += " " + msgBFirmware;
                                }

                                // In manual reboot mode without a reboot, the result shows a
                                // warning that the module still needs a reboot. If a reboot did
                                // happen, it shows the normal finish text.
                                if (getRebootMode != clOptions.eRebootMode.ManualReboot || this.RebootOnly)
                                {
                                    this.RebootOnly = false;
                                    m_imageText = new SELDAVIK.Modules.Spread.ImageText(m_imglLines.Images[eImageList.finish.ToString()], fsuccess);
                                }
                                else
                                {
                                    string strShowLastMessage=Resources.TxtFinishManual;
                                    
                                    if(isRebootRuning)
                                    {
                                        strShowLastMessage = Resources.TxtFinish;
                                    }
                                    m_imageText = new SELDAVIK.Modules.Spread.ImageText(m_imglLines.Images[eImageList.warning.ToString()], strShowLastMessage);
                                }
                            }
                        }
                    }
                    else if (this.ErrorStatus.CountMessage > 0)
                    {
                        checkErrorMessages();
                    }
                    else
                    {
                        m_imageText = new SELDAVIK.Modules.Spread.ImageText(m_imglLines.Images[eImageList.exclamation.ToString()],
                                                                    Resources.TxtFailedConnect);
                    }
                }
                catch (Exception ex)
                {
                    string exceptionText = SELDAVIK.Modules.CUtil.BuildExceptionString(ex);
                    MessageBox.Show(SELDAVIK.XUpdater.Program_Resources.An_unhandled_exception_occurred + "\n\n" + exceptionText,
                        SELDAVIK.XUpdater.Program_Resources.Unhandled_exception, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

                // After an exception in the block above, the cell shows the previous m_imageText
                // again.
                m_ProgressValue.CellType = m_imageTextCellType;
                m_ProgressValue.Value = m_imageText;

                try
                {
                    if (Settings.Default.ForceLedFlashing)
                    {
                        // Switches the LED blink off; errors are ignored.
                        clQXFrameworkUtilites.BlinkLed(m_uuid, QXFramework.eLedMode.Blink_Orange, false);
                    }

                }
                catch
                {
                }
            }

            // This runs on the UI thread, so the thread ID is not the worker's. The worker's own
            // folder is only removed by DoWork.
            DeleteExtractFolder(String.Format(@"{0}\{1}", MspFileInfo.clControlerFileInfoHelper.subFolderName, Thread.CurrentThread.ManagedThreadId));

            // These flags are set on every path, cancelled and error results included.
            this.WaitToReboot = false;
            this.m_WaitingReboot = false;
            this.m_ToBeDone = true;

            // Wakes any thread waiting for this module to finish; the flags above must be set
            // before this.
            this.BackgroundWorkerEndEvent.Set();
        }

        private void checkErrorMessages()
        {
            // Stays true unless a special case below picks the text.
            bool bShow = true;
            foreach (clReply.clReplyMessage m in this.ErrorStatus.Message)
            {
                // A transfer failure wins over every other message. A forced update with an
                // unregistered node counts as success without reconnect, unless a later generic
                // error overrides it.
                if (m.Id == ErrTransFailed)
                {
                    m_imageText = new SELDAVIK.Modules.Spread.ImageText(m_imglLines.Images[eImageList.exclamation.ToString()], Resources.Failed_to_firmware_update_please_try_update_again);
                    bShow = false;
                    break;
                }
                else if (m.Id == ErrNodeUnregistered && this.FirmwareUpdateConditionsFile != null && this.FirmwareUpdateConditionsFile.isForceUpdate())
                {
                    m_imageText = new SELDAVIK.Modules.Spread.ImageText(m_imglLines.Images[eImageList.finish.ToString()],
                        clModulInfo_Resources.Firmware_Update_Succeeded_connection_failed);
                    bShow = false;
                }
            }


            // With no special case, any remaining message gives the generic error text.
            if (bShow && this.ErrorStatus.Message.Count > 0)

            {
                m_imageText = new SELDAVIK.Modules.Spread.ImageText(m_imglLines.Images[eImageList.exclamation.ToString()],
                                                                        Resources.Error_occurred_);
            }
        }


        private void BW_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            /*
             * e.ProgressPercentage returns an Int32, which represents the value that you passed in to the ReportProgress method.
             * 
             * e.UserState returns the object you passed in as the second parameter of the ReportProgress method.
             */

            clBackgroundWorkerEventArgs bwArgs = e.UserState as clBackgroundWorkerEventArgs;
            // Every ReportProgress call in this class passes a clBackgroundWorkerEventArgs, so the
            // cast is not null.
            eFlashStates myStatus = bwArgs.State;

            string displayMessage = "";

            // States without a case, such as not, leave the cell unchanged.
            switch (myStatus)
            {
                case eFlashStates.querying:
                {
                    displayMessage = CUtil.GetLocalizedEnumText(myStatus);
                    // The query icon is scaled to 16×16 pixels.
                    m_imageText = new SELDAVIK.Modules.Spread.ImageText(new Bitmap(Resources.ConnectQuery, 16, 16), displayMessage);
                    m_ProgressValue.CellType = m_imageTextCellType;
                    m_ProgressValue.Value = m_imageText;
                    break;
                }
                case eFlashStates.transfer:
                {
                    displayMessage = CUtil.GetLocalizedEnumText(myStatus);
                    m_imageText = new SELDAVIK.Modules.Spread.ImageText(m_imglLines.Images[eImageList.write_f.ToString()], displayMessage);
                    m_ProgressValue.CellType = m_imageTextCellType;
                    m_ProgressValue.Value = m_imageText;
                    break;
                }
                case eFlashStates.start:
                {
                    displayMessage = CUtil.GetLocalizedEnumText(myStatus);
                    m_imageText = new SELDAVIK.Modules.Spread.ImageText(
                        new Bitmap(Resources.bullet_ball_glass_green.ToBitmap(), 16, 16),
                        displayMessage);
                    m_ProgressValue.CellType = m_imageTextCellType;
                    m_ProgressValue.Value = m_imageText;
                    break;
                }
                case eFlashStates.msp:
                {
                    displayMessage = CUtil.GetLocalizedEnumText(myStatus);
                    m_imageText = new SELDAVIK.Modules.Spread.ImageText(m_imglLines.Images[eImageList.write_f.ToString()], displayMessage);
                    m_ProgressValue.CellType = m_imageTextCellType;
                    m_ProgressValue.Value = m_imageText;
                    break;
                }
                case eFlashStates.erase:
                {

                    // Each erase report draws the spinner one step further, so it turns at the
                    // 2-second polling rate.
                    Image LodingCircle = this.GetLoadinCircle(m_imglLines.Images[eImageList.write_f.ToString()].Size);

                    // e.g. an erase report with content number 2 shows the erase text followed by
                    // the localized rootfs(z) text in parentheses.
                    displayMessage = String.Format("{0} ({1})", CUtil.GetLocalizedEnumText(myStatus),
                                                   CUtil.GetLocalizedEnumText((eFWContent)bwArgs.FileIndex));
                    m_imageText = new SELDAVIK.Modules.Spread.ImageText(LodingCircle, displayMessage);
                    m_ProgressValue.CellType = m_imageTextCellType;
                    m_ProgressValue.Value = m_imageText;

                    break;
                }
                case eFlashStates.status:
                {
                    if (bwArgs.FileIndex == 0)
                    {
                        // Content 0 leaves the bar without a label.
                        m_progressCellType.Text = "";
                    }
                    else
                    {
                        string str = CUtil.GetLocalizedEnumText((eFWContent)bwArgs.FileIndex);
                        if (bwArgs.FileIndex == (int)eFWContent.FW_CONTENT_FIRMWAREUPDATE_XML)
                        {
                            str = string.Format(str, SELDAVIK.XUpdater.Properties.Settings.Default.FirmwareConditionsFiles);
                        }
                        m_progressCellType.Text = String.Format("{0}", str);
                    }

                    if (!string.IsNullOrEmpty(m_progressCellType.Text))
                    {
                        // The status text is logged only when it changes, so repeated polls of the
                        // same part do not flood the trace.
                        if (!_lastDisplayMessage.Equals(m_progressCellType.Text))
                        {
                            displayMessage = _lastDisplayMessage = m_progressCellType.Text;
                        }
                    }

                    m_ProgressValue.CellType = m_progressCellType;
                    // The bar value is the reported percent.
                    m_ProgressValue.Value = e.ProgressPercentage;
                    break;
                }
                case eFlashStates.wait:
                {
                    m_imageText = new SELDAVIK.Modules.Spread.ImageText(bwArgs.MessageText);
                    m_ProgressValue.CellType = m_imageTextCellType;
                    m_ProgressValue.Value = m_imageText;
                    break;
                }
                case eFlashStates.reboot:
                {
                    displayMessage = CUtil.GetLocalizedEnumText(myStatus);
                    m_imageText = new SELDAVIK.Modules.Spread.ImageText(displayMessage);
                    m_ProgressValue.CellType = m_imageTextCellType;
                    m_ProgressValue.Value = m_imageText;
                    break;
                }
                case eFlashStates.rebootTimer:
                {
                    if (timer.Tag != null && !timer.Enabled)
                    {
                        timer.Start();
                    }
                    // During the reboot wait the bar shows the reported value on the seconds range
                    // set by Reboot, labelled with the timer state text.
                    m_progressCellType.Text = CUtil.GetLocalizedEnumText(myStatus);
                    m_ProgressValue.CellType = m_progressCellType;
                    m_ProgressValue.Value = e.ProgressPercentage;
                    break;
                }
                case eFlashStates.setStatusText:
                    {
                        DoSetStatusText(bwArgs.MessageText);
                        break;
                    }
            }
            // Only states that set displayMessage are traced; the status case sets it only for a
            // changed text.
            if (!string.IsNullOrEmpty(displayMessage))
            {
                TTrace.Debug.Send(string.Format("{0}: {1}", m_DisplayInfo, displayMessage));
            }
        }


        /// <summary>
        /// delete extract folder
        /// </summary>
        /// <param name="ExtractFolder"></param>
        private void DeleteExtractFolder(string ExtractFolder)
        {
            // A missing folder is ignored, and so are delete errors such as files still in use.
            if (Directory.Exists(ExtractFolder))
            {
                try
                {
                    Directory.Delete(ExtractFolder, true);
                }
                catch
                {
                }
            }
        }

        private int checkExtractedFirmwareFiles(string sourceFolder, string ExtractName, ref bool Controler_Loader, ref bool Controler_Appl, ref FileInfo[] FirmwareFiles)
        {
            // Returns the number of files in the cache folder, or 0 when the folder cannot be
            // listed.
            int uiResult = 0;
            DirectoryInfo di = null;
            FileInfo[] DownLoadFiles = null;
            String Path_ = String.Empty;
            String Path__ = String.Empty;
            try
            {
                di = new DirectoryInfo(sourceFolder);
                DownLoadFiles = di.GetFiles();
                foreach (FileInfo fi in DownLoadFiles)
                {
                    // The first file whose name matches the setting, ignoring case, is taken as
                    // the conditions file, and only when conditions were parsed for this package.
                    if (this.m_FirmwareUpdateConditions != null &&
                        SELDAVIK.XUpdater.Properties.Settings.Default.FirmwareConditionsFiles.ToUpper().Equals(fi.Name.ToUpper()) &&
                        matchFirmwareUpdateConditionsFile == null)
                    {
                        matchFirmwareUpdateConditionsFile = fi;
                        break;
                    }
                }
                uiResult = DownLoadFiles.Length;
            }
            catch
            {
                // On a listing error the outputs are cleared, so DoWork skips both the firmware
                // and the controller step.
                Controler_Loader = false;
                Controler_Appl = false;
                FirmwareFiles = null;
                return 0;
            }
            List<clUpdateFile.clUpdateModule> clModuleList = new List<clUpdateFile.clUpdateModule>();
            if (FirmwareUpdateConditionsFile != null)
            {
                clModuleList = FirmwareUpdateConditionsFile.getFilesList(this.m_SystemParameters.ModuleType, this.m_SystemParameters);
            }
            if (clModuleList.Count == 0)
            {
                clModuleList.AddRange(m_ConfigXFile.Module);
            }
            foreach (SELDAVIK.XUpdater.Data.Config.clUpdateFile.clUpdateModule clMod in clModuleList)
            {
                // Base type match, ignoring any suffix after '_'; only the first matching module
                // entry is used.
                if (clMod.ModuleType == m_SystemParameters.ModuleType.Split('_')[0])
                {
                    String namePath = string.Empty;
                    // Files excluded for the selected program are never copied.
                    List<string> exclFileNames = clMod.excludeFileType(SelectedProgram);

                    foreach (clUpdateFile.clMSP clMsp in clMod.MSP)
                    {
                        namePath = Path.Combine(ExtractName, clMsp.Type);
                        string modus = clMsp.Modus;
                        // Separators in the modus become underscores, e.g. "1, 2" becomes "1__2",
                        // which gives the folder name.
                        modus = modus.Replace(',', '_');
                        modus = modus.Replace(';', '_');
                        modus = modus.Replace(' ', '_');
                        Path_ = Path.Combine(namePath, modus);
                        if (!Directory.Exists(Path_))
                        {
                            // Folders are created even when no file matches later, so empty ones
                            // can exist; doController skips folders without files.
                            Directory.CreateDirectory(Path_);
                        }

                        foreach (clUpdateFile.clFile clFile in clMsp.File)
                        {
                            namePath = clFile.Type;
                            Path__ = Path.Combine(Path_, namePath);
                            if (!Directory.Exists(Path__))
                            {
                                Directory.CreateDirectory(Path__);
                            }

                            foreach (FileInfo fi in DownLoadFiles)
                            {
                                if (exclFileNames.Contains(fi.Name))
                                {
                                    continue;
                                }
                                if (fi.FullName != "." || fi.FullName != "..")
                                    if (fi.Name.Equals(clFile.File, StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        if (clFile.Type == "APPLICATION")
                                        {
                                            Controler_Appl = true;
                                            // Controller images are stored under fixed names,
                                            // whatever their names in the package were.
                                            File.Copy(fi.FullName, Path.Combine(Path__, "MspAppl.bin"), true);
                                        }
                                        if (clFile.Type == "LOADER")
                                        {
                                            Controler_Loader = true;
                                            File.Copy(fi.FullName, Path.Combine(Path__, "MspLoader.bin"), true);
                                        }
                                        // The conditions file is copied once into each part
                                        // folder, so it goes out with that part.
                                        if (matchFirmwareUpdateConditionsFile != null && !File.Exists(Path.Combine(Path__, matchFirmwareUpdateConditionsFile.Name)))
                                        {
                                            File.Copy(matchFirmwareUpdateConditionsFile.FullName, Path.Combine(Path__, matchFirmwareUpdateConditionsFile.Name), true);
                                        }

                                        // Only the first matching package file is used per entry.
                                        break;
                                    }
                            }
                        }
                    }

                    foreach (clUpdateFile.clNEC clNec in clMod.NEC)
                    {
                        namePath = Path.Combine(ExtractName, clNec.Type);
                        string modus = clNec.Modus;
                        modus = modus.Replace(',', '_');
                        modus = modus.Replace(';', '_');
                        modus = modus.Replace(' ', '_');
                        Path_ = Path.Combine(namePath, modus);
                        if (!Directory.Exists(Path_))
                        {
                            Directory.CreateDirectory(Path_);
                        }

                        foreach (clUpdateFile.clFile clFile in clNec.File)
                        {
                            namePath = clFile.Type;
                            Path__ = Path.Combine(Path_, namePath);
                            if (!Directory.Exists(Path__))
                            {
                                Directory.CreateDirectory(Path__);
                            }

                            foreach (FileInfo fi in DownLoadFiles)
                            {
                                if (exclFileNames.Contains(fi.Name))
                                {
                                    continue;
                                }
                                if (fi.FullName != "." || fi.FullName != "..")
                                    if (fi.Name.Equals(clFile.File, StringComparison.CurrentCultureIgnoreCase))
                                    {
                                        if (clFile.Type == "APPLICATION")
                                        {
                                            Controler_Appl = true;
                                            File.Copy(fi.FullName, Path.Combine(Path__, "NecAppl.bin"), true);
                                        }
                                        else if (clFile.Type == "LOADER")
                                        {
                                            Controler_Loader = true;
                                            File.Copy(fi.FullName, Path.Combine(Path__, "NecLoader.bin"), true);
                                        }
                                        else if (clFile.Type == "FLASHIMAGE")
                                        {
                                            // A FLASHIMAGE entry is stored under the loader name
                                            // and sets the loader flag.
                                            Controler_Loader = true;
                                            File.Copy(fi.FullName, Path.Combine(Path__, "NecLoader.bin"), true);
                                        }
                                        if (matchFirmwareUpdateConditionsFile != null && !File.Exists(Path.Combine(Path__, matchFirmwareUpdateConditionsFile.Name)))
                                        {
                                            File.Copy(matchFirmwareUpdateConditionsFile.FullName, Path.Combine(Path__, matchFirmwareUpdateConditionsFile.Name), true);
                                        }
                                        break;
                                    }
                            }
                        }
                    }

                    // Firmware files are copied flat into the working folder; its subfolders hold
                    // only controller parts.
                    if (clMod.FirmwareFiles.File.Count > 0)
                    {
                        if (!Directory.Exists(ExtractName))
                        {
                            Directory.CreateDirectory(ExtractName);
                        }

                        foreach (FileInfo fi in DownLoadFiles)
                        {

                            foreach (clUpdateFile.clFile clFile in clMod.FirmwareFiles.File)
                            {
                                if (clFile.File == fi.Name && !exclFileNames.Contains(fi.Name))
                                {
                                    // Copied without overwrite, so a file already present in the
                                    // working folder makes this throw.
                                    File.Copy(fi.FullName, Path.Combine(ExtractName, fi.Name));
                                    break;
                                }

                            }

                        }

                        if (DownLoadFiles != null)
                        {
                            // Lists every file now at the top level of the working folder.
                            FirmwareFiles = new DirectoryInfo(ExtractName).GetFiles("*", SearchOption.TopDirectoryOnly);
                        }

                    }
                    break;
                }
            }
            if (FirmwareFiles != null && FirmwareFiles.Length == 0)
            {
                // An empty list becomes null, so DoWork treats it as no firmware.
                FirmwareFiles = null;
            }

            return uiResult;
        }

        /// <summary>
        /// copy all files from a directory to an other directory (not recurivly)
        /// </summary>
        /// <param name="sourcePath">source directory</param>
        /// <param name="destPath">destination directory</param>
        private int CopyAllFiles(string sourcePath, string destPath)
        {
            // Creates the target, then copies each top-level file with overwrite; returns the
            // count, or 0 when the source is missing.
            if (!Directory.Exists(destPath))
            {
                Directory.CreateDirectory(destPath);
            }

            if (Directory.Exists(sourcePath))
            {
                string outPutFile = null;
                string[] files = Directory.GetFiles(sourcePath);

                foreach (string inputFile in files)
                {
                    outPutFile = Path.GetFileName(inputFile);
                    outPutFile = Path.Combine(destPath, outPutFile);
                    File.Copy(inputFile, outPutFile, true); //copy file to file name
                }

                return files.Length;
            }

            return 0;
        }

        /// <summary>
        /// Spoke offset of the spinner, advanced by one on each frame.
        /// </summary>
        int m_LCProgressValue = 0;
        PointF m_CenterPoint;
        /// <summary>
        /// Per-spoke colours from GenerateColorsPallet, index 0 the solid one.
        /// </summary>
        Color[] m_Colors;
        /// <summary>
        /// Spoke angles in degrees from GetSpokesAngles.
        /// </summary>
        double[] m_Angles;
        /// <summary>
        /// Both spinner arrays are built from this count once, in InitializeComponent.
        /// </summary>
        private int m_NumberOfSpoke = 12;
        private int m_SpokeThickness = 2;
        private int m_OuterCircleRadius = 7;
        private int m_InnerCircleRadius = 3;
        /// <summary>
        /// Last status text traced by BW_ProgressChanged, used to skip repeats.
        /// </summary>
        private string _lastDisplayMessage="";
        /// <summary>
        /// Draws one spinner frame at the given size; each call moves it one spoke on.
        /// </summary>
        private Image GetLoadinCircle(Size size)
        {
            Image objBitmap = new Bitmap(size.Width, size.Height);
            Graphics objGraphics = Graphics.FromImage(objBitmap);
            // Integer division: a 16×16 size gives centre (8, 7).
            m_CenterPoint = new PointF(size.Width / 2, (size.Height / 2) - 1);
            if (m_NumberOfSpoke > 0)
            {
                objGraphics.SmoothingMode = SmoothingMode.HighQuality;
                // The spinner offset moves one spoke per frame and wraps at m_NumberOfSpoke, e.g.
                // 11 goes to 0 with 12 spokes.
                m_LCProgressValue = ++m_LCProgressValue % m_NumberOfSpoke;
                int offsetIndex = m_LCProgressValue;
                for (int intIndex = 0; intIndex < m_NumberOfSpoke; intIndex++)
                {
                    offsetIndex %= m_NumberOfSpoke;
                    // Colour follows the drawing order while the angle follows the offset, e.g.
                    // with offset 3 the solid colour sits on the 120° spoke.
                    DrawLine(objGraphics, GetCoordinate(m_CenterPoint, m_InnerCircleRadius, m_Angles[offsetIndex]),
                             GetCoordinate(m_CenterPoint, m_OuterCircleRadius, m_Angles[offsetIndex]), m_Colors[intIndex],
                             m_SpokeThickness);
                    offsetIndex++;
                }
            }
            return objBitmap;
        }

        private void DrawLine(Graphics _objGraphics, PointF _objPointOne, PointF _objPointTwo, Color _objColor, int _intLineThickness)
        {
            // Round caps on both ends; the pen is disposed after drawing.
            using (Pen lineParameter = new Pen(new SolidBrush(_objColor), _intLineThickness))
            {
                lineParameter.StartCap = LineCap.Round;
                lineParameter.EndCap = LineCap.Round;
                _objGraphics.DrawLine(lineParameter, _objPointOne, _objPointTwo);
            }
        }

        private PointF GetCoordinate(PointF _objCircleCenter, int _intRadius, double _dblAngle)
        {
            // Degrees to radians; since screen Y grows downward, growing angles turn clockwise,
            // e.g. 90° with radius 7 from (8, 7) lands at (8, 14).
            double radianAngle = Math.PI * _dblAngle / NumberOfDegreesInHalfCircle;
            return new PointF(_objCircleCenter.X + _intRadius * (float)Math.Cos(radianAngle), _objCircleCenter.Y + _intRadius * (float)Math.Sin(radianAngle));
        }

        private double[] GetSpokesAngles(int _intNumberSpoke)
        {
            double[] dblAngles = new double[_intNumberSpoke];
            // e.g. 12 spokes give 30° steps.
            double dblAngleDiff = NumberOfDegreesInCircle / _intNumberSpoke;
            for (int intIndex = 0; intIndex < _intNumberSpoke; intIndex++)
            {
                // The angles start at one step rather than 0, e.g. 30, 60 … 360 degrees for 12
                // spokes.
                dblAngles[intIndex] = intIndex == 0 ? dblAngleDiff : dblAngles[intIndex - 1] + dblAngleDiff;
            }
            return dblAngles;
        }

        private Color[] GenerateColorsPallet(Color _objColor, bool _blnShadeColor, int _intNbSpoke)
        {
            Color[] objColors = new Color[m_NumberOfSpoke];
            // With 12 spokes, each step raises alpha by 21 (255 / 12); the static byte can reach
            // at most 11 × 21 = 231, so the cap is never hit.
            byte bytStepIncrease = (byte)(255 / m_NumberOfSpoke);
            byte bytColorValue = 0;
            for (int intIndex = 0; intIndex < m_NumberOfSpoke; intIndex++)
            {
                if (_blnShadeColor)
                {
                    // The pallet length comes from m_NumberOfSpoke; with a spoke count equal to
                    // it, only index 0 gets the full colour, and the rest fade in by alpha.
                    if ((intIndex == 0) || (intIndex < (m_NumberOfSpoke - _intNbSpoke)))
                    {
                        objColors[intIndex] = _objColor;
                    }
                    else
                    {
                        bytColorValue += bytStepIncrease;
                        if (bytColorValue > 255)
                        {
                            bytColorValue = 255;
                        }
                        objColors[intIndex] = Darken(_objColor, bytColorValue);
                    }
                }
                else
                {
                    objColors[intIndex] = _objColor;
                }
            }
            return objColors;
        }

        private Color Darken(Color _objColor, int _intPercent)
        {
            int intRed = _objColor.R;
            int intGreen = _objColor.G;
            int intBlue = _objColor.B;
            // Darken only sets the alpha to the given value; the colour channels are left as they
            // are.
            return Color.FromArgb(_intPercent, Math.Min(intRed, 255), Math.Min(intGreen, 255), Math.Min(intBlue, 255));
        }

        #region - IComparable implementation -

        public int CompareTo(object obj)
        {
            // e.g. UUIDs ending in 0x1234 and 0x0034 give 0x1234 − 0x34 = 4608, so the first sorts
            // after the second.
            if (obj is clModulInfo)
            {
                // Modules are ordered by the low 16 bits of their UUID; other objects compare as
                // equal.
                return Convert.ToInt32(m_uuid & 0xFFFF) - Convert.ToInt32((obj as clModulInfo).m_uuid & 0xFFFF);
            }
            return 0;
        }

        #endregion


        /// <summary>
        /// Runs on the thread that started the timer, the same one that handles progress reports,
        /// so the scan blocks that thread while it runs.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            // The timer is stopped during the scan so ticks do not pile up while it runs, then
            // started again; it is never stopped for good here.
            timer.Stop();
            lock (_lockerWaitScan)
            {
                // The empty argument is passed to GetPreScanResult as it is.
                preScanResult = clDevicesHelper.GetPreScanResult(string.Empty);
            }
            timer.Start();
        }

        private void HandleNewDevice(object sender, EventArgs e)
        {
            RegisterDeviceEvent rde = (RegisterDeviceEvent)e;
            // Null when the announce path gives no link-local connect address.
            IPAddress myOwnAddress = rde.announcePath.getLinkLocalConnectAddress();
            string protocol = "";

            // Default port, kept when no matching service is announced.
            uint port = 5001;

            // Announcements without a service list are ignored, so the module stays at its last
            // known address.
            if (rde.announcePath.announce.parms.services == null)
            {
                return;
            }
            foreach (com.seldavik.devices.scan.messages.ServiceEntry service in rde.announcePath.announce.parms.services)
            {
                // Types are compared after lowering both sides, so case does not matter.
                protocol = service.type.ToLower();
                // The port of the matching protocol service is taken; without one, port stays
                // 5001, but ModuleInfo is then not updated at all.
                if (protocol == "seldavikProtocol".ToLower())
                {
                    port = (uint)service.port;
                    break;
                }
            }

            TTrace.Debug.Send(string.Format("{0}: ip: {1} Protocol: {2}", m_DisplayInfo,
                myOwnAddress == null ? "unobtainable" : myOwnAddress.ToString(), protocol));

            Console.WriteLine(string.Format("{0}: ip: {1} Protocol: {2}", m_DisplayInfo,
                myOwnAddress == null ? "unobtainable" : myOwnAddress.ToString(), protocol));

            lock (_lockerModifyModuleInfo)
            {
                if (protocol == "seldavikProtocol".ToLower())
                {
                    if (ModuleInfo == null)
                    {
                        ModuleInfo = new clDataScanModule(0, UUID, rde.announcePath.announce.parms.device.name, rde.announcePath.announce.parms.device.type,
                                                          @"0.0.0.0", string.Empty, port, true, rde.announcePath.announce);
                    }
                    // Only a link-local address from the announce path marks the module as
                    // reachable. Otherwise the first announced IPv4, then IPv6, address is kept
                    // for display, and the module is marked unreachable.
                    if (myOwnAddress != null)
                    {
                        ModuleInfo.IpAddress = myOwnAddress.ToString();
                        ModuleInfo.IsConnectable = true;
                    }
                    else
                    {
                        string ipToStore = ModuleInfo.IpAddress;
                        if (rde.announcePath.announce.parms.netSettings.iface.ipv4.Length > 0)
                        {
                            ipToStore = rde.announcePath.announce.parms.netSettings.iface.ipv4[0].address;
                        }
                        else if (rde.announcePath.announce.parms.netSettings.iface.ipv6.Length > 0)
                        {
                            ipToStore = rde.announcePath.announce.parms.netSettings.iface.ipv6[0].address;
                        }
                        ModuleInfo.IpAddress = ipToStore;
                        ModuleInfo.IsConnectable = false;
                    }

                    // The port from the service list is set in both cases.
                    ModuleInfo.TcpPort = port;
                }
            }
        }


        /// <summary>
        /// Per-instance lock around reading and replacing the shared pre-scan result.
        /// </summary>
        private readonly object _lockerWaitScan = new Object();
        /// <summary>
        /// Per-instance lock around changes to ModuleInfo's address and port.
        /// </summary>
        private readonly object _lockerModifyModuleInfo = new Object();
    }
}
