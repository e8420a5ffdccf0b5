/*
 * Declares the managed side of the native SELDAVIK_QX_Framework library. It holds enums for
 * parameter views, result codes and LED modes, two sequential structs for passing signal-ID lists,
 * and P/Invoke entry points for start-up, device scanning and connection, parameter XML and schema
 * transfer, firmware flashing, restart and LED control. Devices are addressed by a 64-bit ulong
 * UUID. Most imports return an int status that callers can cast to enError. The static LastResult
 * property is the one piece of mutable state shared by every caller in the process.
 */
using System;

using System.Runtime.InteropServices;
using System.Windows.Forms;
using System.ComponentModel;

using ICSharpCode.SharpZipLib.Zip;

using SELDAVIK.XUpdater.XAPI;
using SELDAVIK.XUpdater.XAPI.Enums;
using SELDAVIK.Modules;

namespace SELDAVIK.XUpdater.XAPI {
  /// <summary>
  /// Static holder only: it has no instance state, and everything except LastResult and
  /// FIREWIREIDENTIFIER is a constant, a type or an extern declaration.
  /// </summary>
  public static class QXFramework {
    #region "number declarations"

    /// <summary>
    /// Numbers the parameter views. The XPAR imports take the view as a uint, so a member is cast
    /// before the call; an unchecked cast turns Unknown (-1) into 4294967295. Members are not
    /// contiguous: TestTree is 10 and ErrorReply jumps to 20.
    /// </summary>
    public enum eViewType {
      Unknown = -1,
      IO_ParamRequest = 0,
      ComminicationSetting = 1,
      HardwareParams = 2,
      SystemParams = 3,
      FactorySettings = 4,
      ConnectorParams = 5,
      AdditionalFunctionParams = 6,
      RealTimeMappingParams = 7,
      AnalogOutParams = 8,
      RealTimeSignalParams = 9,
      TestTree = 10,
      ErrorReply= 20,
      /// <summary>
      /// The system parameters as the updater reads and writes them (the system view).
      /// </summary>
      InternalSystemParameter = SystemParams,
            
    }

    #region "constants / classes for device communcation"

    /// <summary>
    /// Kept as a private const because MarshalAs SizeConst must be a compile-time constant, which a
    /// property cannot supply; MAX_SIGNALS exposes the same value.
    /// </summary>
    private const uint m_MAX_SIGNALS = 64;
    /// <summary>
    /// Maximum signal-ID length in characters. The marshalled buffer in stStrSigID adds one slot to
    /// it, giving 257.
    /// </summary>
    private const int m_SIGID_LEN = 256;

    /// <summary>
    /// Read-only view of m_MAX_SIGNALS (64), so other code can size a stSignalList to match the
    /// fixed marshalled array.
    /// </summary>
    public static uint MAX_SIGNALS {
      get { return QXFramework.m_MAX_SIGNALS; }
    }

    /// <summary>
    /// Sequential layout puts SigCnt first and then the inline array of 64 fixed-size ANSI strings,
    /// so the native side sees one flat block rather than a pointer to a separate array.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    public struct stSignalList {
      /// <summary>
      /// Starts at zero in the constructor whatever size is passed; the array length and this count
      /// are independent values.
      /// </summary>
      public uint SigCnt;
      /// <summary>
      /// ByValArray embeds the array inline with a fixed SizeConst of 64 elements, independent of
      /// the size given to the constructor.
      /// </summary>
      [System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.ByValArray, SizeConst = (int)XUpdater.XAPI.QXFramework.m_MAX_SIGNALS)]
      public stStrSigID[] SigIdList;

      /// <summary>
      /// A struct's implicit default constructor leaves SigIdList null; this constructor is the way
      /// to get an allocated array. For example, new stSignalList(MAX_SIGNALS) yields 64 default
      /// entries with SigCnt 0.
      /// </summary>
      public stSignalList(uint size) {
        SigCnt = 0;
        // size is a uint, so 0 gives an empty array. Values above int.MaxValue cannot be allocated
        // as a single-dimension array.
        SigIdList = new XUpdater.XAPI.QXFramework.stStrSigID[size];
        // The int counter is compared against a uint, so both are widened to long and the loop
        // ends correctly for any size. Array elements of a struct type are already default values,
        // so this loop re-assigns the same defaults.
        for (int i = 0; i < size; i++) {
          SigIdList[i] = new XUpdater.XAPI.QXFramework.stStrSigID();
        }
      }
    }

    /// <summary>
    /// CharSet.Ansi makes the string field marshal as single-byte ANSI characters.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Ansi)]
    public struct stStrSigID {
      /// <summary>
      /// ByValTStr stores the string inline in a buffer of 257 characters that includes the
      /// terminating null. At most 256 characters survive a round trip, and a longer managed string
      /// is cut to fit.
      /// </summary>
      [MarshalAsAttribute(UnmanagedType.ByValTStr, SizeConst = XUpdater.XAPI.QXFramework.m_SIGID_LEN + 1)]
      public string SigId;
    }

    #endregion

    /// <summary>
    /// Process-wide last result, with a public getter and setter and no locking. Concurrent writers
    /// overwrite each other, and a reader sees only the most recent assignment.
    /// </summary>
    public static QXFramework.enError LastResult {
      get { return QXFramework.mLastResult; }
      set { QXFramework.mLastResult = value; }
    }
    /// <summary>
    /// Starts as ERR_SUCCESS (0), so LastResult reads as success until something assigns it.
    /// </summary>
    private static QXFramework.enError mLastResult = enError.ERR_SUCCESS;

    /// <summary>
    /// A public static field that is not readonly or const, so any code can reassign the label for
    /// every reader in the process.
    /// </summary>
    public static string FIREWIREIDENTIFIER = "IEEE1394 (FireWire)";

    /// <summary>
    /// Names int results. Every ERR_ member is negative, every WARN_ member is positive, and
    /// ERR_SUCCESS is 0, so callers can test the sign of a result. A returned number not listed
    /// here still casts to enError, and its ToString gives the bare number.
    /// </summary>
    public enum enError {
      ERR_FW_FLASH_WRITE = -1080020,
      ERR_FW_FLASH_ERASE = -1080015,
      ERR_FW_OPEN_FILE = -1080010,
      ERR_FW_NO_MSP_DOWNLOAD = -1080005,
      ERR_FW_NO_MSP_CHANNEL = -1018000,
      ERR_ADMIN_RIGHT_EXISTS = -1017065,
      ERR_ADMIN_USER_EXISTS = -1017060,
      ERR_ADMIN_OPEN_FILE = -1017055,
      ERR_ADMIN_INVALID_XPATH = -1017050,
      ERR_ADMIN_NO_RIGHT = -1017045,
      ERR_ADMIN_NO_SESSION = -1017040,
      ERR_ADMIN_SESSION_EXISTS = -1017035,
      ERR_ADMIN_CREATE_SESSION = -1017030,
      ERR_ADMIN_UNKNOWN_SESSION = -1017025,
      ERR_ADMIN_INVALID_PASSWORD = -1017020,
      ERR_ADMIN_CREATE_USER = -1017015,
      ERR_ADMIN_UNKNOWN_USER = -1017010,
      ERR_ADMIN_CREATE_RIGHT = -1017005,
      ERR_ADMIN_UNKNOWN_RIGHT = -1017000,
      ERR_SYS_FILENAME = -1016050,
      ERR_SYS_BAD_DELIVERY = -1016045,
      ERR_SYS_OPENLOGFILE = -1016040,
      ERR_SYS_FRAMEWORK_START = -1016035,
      ERR_SYS_OPEN_CLOSE_WD = -1016030,
      ERR_SYS_INVALID_TIME = -1016025,
      ERR_SYS_INVALID_HANDLE = -1016020,
      ERR_SYS_SHELL = -1016015,
      ERR_SYS_FILEIO = -1016010,
      ERR_SYS_OPENPIPE = -1016005,
      ERR_SYS_CLOSEPIPE = -1016004,
      ERR_SYS_GETMEMORY = -1016000,
      ERR_STAT_MODULE = -1515500,
      ERR_SPI_OPEN_DRIVER = -1015050,
      ERR_SPI_WAKEUP_DAC = -1015049,
      ERR_SPI_WRITE_DRIVER_DIGITS = -1015048,
      ERR_SPI_WRITE_DRIVER_COMMAND = -1015047,
      ERR_SPI_VOLT_OUTOF_RANGE = -1015040,
      ERR_SYNC_CYCLEDIFF_TOO_LARGE = -1015021,
      ERR_SYNC_ALLOC_CHANNEL = -1015020,
      ERR_SYNC_FREE_CHANNEL = -1015019,
      ERR_SYNC_CHAN_AVAILABLE = -1015018,
      ERR_SYNC_RECV_CTX_RUNNING = -1015017,
      ERR_SYNC_DRIVER = -1015010,
      ERR_SYNC_NOT_IN_SYNC = -1015009,
      ERR_SYNC_INIT_VOLTAGE = -1015008,
      ERR_SYNC_ADJUST_PLL = -1015007,
      ERR_SYNC_SYNCBUF_EMPTY = -1015006,
      ERR_SYNC_INIT_RECV_CTX = -1015005,
      ERR_SYNC_INIT_XMIT_CTX = -1015004,
      ERR_SYNC_STOP_RECV_CTX = -1015003,
      ERR_SYNC_STOP_XMIT_CTX = -1015002,
      ERR_SYNC_NO_SYNCDAT = -1015000,
      ERR_ADJ_SET_INIT_CAL_FACTS = -1014999,
      ERR_ADJ_SET_ACT_JUST_FACTS = -1014998,
      ERR_ADJ_GET_ACT_JUST_FACTS = -1014997,
      ERR_ADJ_GET_INIT_CAL_FACTS = -1014996,
      ERR_ADJ_GET_INIT_MEAS_FACTS = -1014995,
      ERR_ADJ_MEASRANGE_INVALID = -1014994,
      ERR_ADJ_MEASRANGE_OVERRUN = -1014993,
      ERR_ADJ_WRONG_CONNECTOR = -1014992,
      ERR_ADJ_INSTANCE_NULL = -1014991,
      ERR_THERMO_WRONG_CONNECTOR = -1014982,
      ERR_THERMO_INSTANCE_NULL = -1014981,
      ERR_CONN_WRONG_CONNECTOR = -1014801,
      ERR_CONN_INSTANCE_NULL = -1014800,
      ERR_PARAM_AMP_NULL = -1014401,
      ERR_PARAM_ACCESSHW_NULL = -1014400,
      ERR_CTRL_UNABLE_TO_SET_ZERO = -1014305,
      ERR_CTRL_WRONG_PAR = -1014300,
      ERR_CAN_MAXREPTIME_OVERRUN = -1014280,
      ERR_CAN_CONNECTORNO = -1014252,
      ERR_CAN_TRANSMIT_CHANNEL = -1014250,
      ERR_CAN_TRANSMIT_USER_CANMSG = -1014245,
      ERR_CAN_TRANSMIT_BYTECOUNT = -1014241,
      ERR_CAN_TRANSMITTER_SET_TABLE = -1014240,
      ERR_CAN_FRAMEFORMAT = -1014234,
      ERR_CAN_CHANNELNO = -1014233,
      ERR_CAN_DECODER_MODESIGNALLENGTH = -1014232,
      ERR_CAN_DECODER_SIGNALLENGTH = -1014231,
      ERR_CAN_DECODER_FORMAT_DOUBLE = -1014230,
      ERR_CAN_DECODER_FORMAT_FLOAT = -1014229,
      ERR_CAN_DECODER_FORMAT_32 = -1014228,
      ERR_CAN_DECODER_RBUFNO_INVALID = -1014227,
      ERR_CAN_DECODER_RBUFNO_USED_TWICE = -1014226,
      ERR_CAN_DECODER_GET_TABLE = -1014225,
      ERR_CAN_DECODER_SET_TABLE = -1014224,
      ERR_CAN_DECODER_TABLE_FULL = -1014223,
      ERR_CAN_DECODER_DISABLE = -1014222,
      ERR_CAN_DECODER_ENABLE = -1014221,
      ERR_CAN_DECODER_TABLE_NOT_VALID = -1014220,
      ERR_CAN_RECEIVER_OVERRUN = -1014213,
      ERR_CAN_BUS_OFF = -1014212,
      ERR_CAN_BUS_ERROR = -1014211,
      ERR_CAN_BUS_WARNING = -1014210,
      ERR_CAN_GET_BAUDRATE = -1014208,
      ERR_CAN_GET_STATE = -1014207,
      ERR_CAN_INVALID_HANDLE = -1014206,
      ERR_CAN_INDEX = -1014205,
      ERR_CAN_IOCTL = -1014204,
      ERR_CAN_BAUDRATE_NOT_AVAILABLE = -1014203,
      ERR_CAN_DISABLE = -1014202,
      ERR_CAN_ENABLE = -1014201,
      ERR_CAN_OPENDRV = -1014200,
      ERR_DAQ_TRIGTIME = -1014140,
      ERR_DAQ_IDATAACQ_NULL = -1014135,
      ERR_DAQ_PHASECORR_NULL = -1014134,
      ERR_DAQ_RTDRIVER_NULL = -1014133,
      ERR_DAQ_SIGNALLIST_NULL = -1014132,
      /// <summary>
      /// Shares -1014132 with ERR_DAQ_SIGNALLIST_NULL, so both names compare equal, and converting
      /// that number to text yields only one of the two names.
      /// </summary>
      ERR_DAQ_SCALING_NULL = -1014132,
      ERR_DAQ_WRONG_CHAN_TYPE = -1014131,
      ERR_DAQ_FACTADJ_NULL = -1014130,
      ERR_DAQ_SCALPOLY_COEFFS = -1014120,
      ERR_DAQ_SCALPOLY_SEGMENTS = -1014118,
      ERR_DAQ_WRONG_RTDRIVER = -1014115,
      ERR_DAQ_SCALETYPE = -1014112,
      ERR_WRONG_SIG_INDEX = -1014110,
      ERR_WRONG_CONNECTOR = -1014109,
      ERR_DAQ_INITJUST_NOTFOUND = -1014108,
      ERR_DAQ_INITJUST_POINTNR = -1014107,
      ERR_DAQ_INITJUST_WRONGPAR = -1014106,
      ERR_DAQ_SIGID_LEN = -1014105,
      ERR_DAQ_SIGID_UNKNOWN = -1014102,
      ERR_DAQ_SIGID_NULL = -1014101,
      ERR_DAQ_FILTER = -1014100,
      ERR_DAQ_OUTRATE = -1014095,
      ERR_DAQ_OVERRUN = -1014085,
      ERR_DAQ_UNDEFINED = -1014082,
      ERR_DAQ_FIFO_OVFL = -1014080,
      ERR_DAQ_RINGBUFPARS = -1014078,
      ERR_DAQ_CALFIFO_OVFL = -1014075,
      ERR_DAQ_FIFO_SYNC = -1014070,
      ERR_DAQ_FIFO_MEASVALNR = -1014068,
      ERR_DAQ_FIFO_MEASVALNRISZERO = -1014067,
      ERR_DAQ_CALFIFO_SYNC = -1014065,
      ERR_DAQ_OVERLOAD = -1014060,
      ERR_DAQ_OCCF = -1014055,
      ERR_DAQ_LIMSE = -1014050,
      ERR_DAQ_NODATA = -1014030,
      ERR_DAQ_BUFFERSIZE = -1014025,
      ERR_DAQ_AMPOFF = -1014023,
      ERR_DAQ_SIGSRC = -1014020,
      ERR_DAQ_SIGCOUNT = -1014015,
      ERR_DAQ_OPENRTDRV = -1014010,
      ERR_DAQ_OPENCANDRV = -1014008,
      ERR_DAQ_SUBSCR_INDEX = -1014007,
      ERR_DAQ_SUBSCR_RUNNING = -1014006,
      ERR_DAQ_SUBSCR_UUID = -1014005,
      ERR_DAQ_SUBSCR_STATE = -1014004,
      ERR_DAQ_ADDSIGNAL = -1014003,
      ERR_DAQ_SUBSCRITION = -1014002,
      ERR_DAQ_WRONG_FBTYPE = -1014001,
      ERR_DAQ_WRONG_INSTANCE = -1014000,
      ERR_MEM_DELETE_HEAP = -1005060,
      ERR_MEM_FREED_TWICE = -1005050,
      ERR_MEM_BOUNDS_EXCEEDED = -1005040,
      ERR_MEM_PTFREE = -1005030,
      ERR_MEM_PT_COORUPT = -1005020,
      /// <summary>
      /// Together with the other WARN_ members, this is one of the few positive codes, so a check
      /// such as result &lt; 0 treats it as a non-error.
      /// </summary>
      WARN_MEM_WARN_LEVEL = 1005010,
      WARN_MEM_NO_BLOCK_FREE = 1005000,
      ERR_SRV_REPLY_NOTSTARTED = -1004307,
      ERR_SRV_STAT_COMPOSER = -1004305,
      ERR_SRV_STAT_GETTOP_OPENFILE = -1004300,
      ERR_MTHD_SYS_ALLOCM = -1004270,
      ERR_MTHD_SYS_NORESTARTFKT = -1004260,
      ERR_MTHD_SYS_WRONGUUID = -1004250,
      ERR_MTHD_SYS_WRONGCHAN = -1004240,
      ERR_MTHD_SYS_STILLFLASHING = -1004210,
      ERR_MTHD_SYS_INVALIDFWFILE = -1004208,
      ERR_MTHD_SYS_FWFILETOOLARGE = -1004207,
      ERR_MTHD_SYS_FLASHFW = -1004205,
      ERR_MTHD_SYS_NOTELCONTAINER = -1004202,
      ERR_MTHD_SYS_NOFWFILE = -1004201,
      ERR_MTHD_SYS_OPENFWFILE = -1004200,
      ERR_MTHD_SYS_FLAHTESTRUNNING = -1004199,
      ERR_PAR_READING_DEFSET = -1004152,
      ERR_PAR_ALLOC_DEFSET = -1004150,
      ERR_PAR_OPENING_DEFSET = -1004148,
      ERR_PAR_VIEWID_INUSE = -1004146,
      ERR_PAR_READING_VAL = -1004144,
      ERR_PAR_VIEWINVALID = -1004142,
      ERR_PAR_WRONGXPATHSTATE = -1004140,
      ERR_PAR_XPATHINVALID = -1004138,
      ERR_PAR_NOROOT = -1004136,
      WARN_PAR_PARSING = 1004134,
      ERR_PAR_CALLBACK = -1004130,
      ERR_PAR_INVALIDADDR = -1004118,
      ERR_PAR_TAGUNKOWN = -1004111,
      ERR_PAR_OUTOFRANGE = -1004110,
      ERR_PAR_INVALIDATTR = -1004109,
      ERR_PAR_CHOICEINVALID = -1004107,
      ERR_PAR_CNTXTLOST = -1004106,
      ERR_PAR_SAVE = -1004105,
      ERR_PAR_RESTOREFAILED = -1004104,
      ERR_PAR_XMLINVALID = -1004103,
      ERR_PAR_BADFILEHDNL = -1004102,
      ERR_PAR_CLOSEXMLFILE = -1004101,
      ERR_PAR_OPENXMLFILE = -1004100,
      WARN_MTHD_DAQ_NODATA = 1004010,
      ERR_MTHD_DAQ_NOTELCONTAINER = -1004000,
      ERR_TXTELCONTAINER_TOO_SMALL = -1003001,
      ERR_PARSE_PROCESSING_DATA = -1002002,
      ERR_PARSE_INVALID_DATA = -1002001,
      ERR_UTIL_FILE_RESTORE = -1001140,
      ERR_UTIL_ALREADY_REGISTERED = -1001138,
      ERR_UTIL_INVALID_FILEHANDLE = -1001136,
      ERR_UTIL_FILEITEM_CONSTRUCTOR = -1001134,
      ERR_UTIL_STRCONVERT = -1001132,
      ERR_UTIL_NO_PATTERN_MATCH = -1001131,
      ERR_EVFLG_TIMEOUT = -1001130,
      ERR_EVFLG_PTHREADS = -1001128,
      ERR_UTIL_TIMER_INVALID = -1001125,
      ERR_UTIL_DEALLOCATE = -1001120,
      ERR_UTIL_LANGUAGE = -1001110,
      ERR_UTIL_TXTEL_DESTRUCTOR = -1001105,
      ERR_UTIL_TXTTEL_CONSTRUCTOR = -1001100,
      ERR_COMPOSER_COMPOSITION_BAD_POSITION = -1001008,
      ERR_COMPSER_CONV_VALTOSTR = -1001007,
      ERR_COMPOSER_TAG_NOT_CLOSED = -1001006,
      ERR_COMPOSER_COMPOSITION_NOT_OPENED = -1001005,
      ERR_COMPOSER_COMPOSITION_NOT_CLOSED = -1001004,
      ERR_COMPOSER_TAG_ALREADY_OPEN = -1001003,
      ERR_COMPOSER_TAG_NOT_DEFINED = -1001002,
      ERR_COMPOSER_TAG_ALREADY_DEFINE = -1001001,
      ERR_PARAM_MUXCB = -1000999,
      ERR_1394_REC_UNKOWNNODEID = -1000745,
      ERR_1394_SAMEUUID_DIFFHW = -1000740,
      ERR_1394_SND_DEVDISCONNECTED = -1000735,
      ERR_1394_WAIT4DEVUPDT_TIMEDOUT = -1000730,
      ERR_1394_OPENDRIV = -1000725,
      ERR_1394_UPDATETELHNDLR = -1000720,
      ERR_1394_REMOVETELHNDLR = -1000715,
      ERR_1394_ADDINGTELHNDLR = -1000710,
      ERR_1394_FOLLOWWITHOUTSTARTSEG = -1000705,
      ERR_1394_OLDRXTEL_ONSTARTSEG = -1000700,
      ERR_NET_NETSETTING = -1000681,
      ERR_NET_NETWORKADAPTER = -1000680,
      ERR_UDP_BINDTODEVICE = -1000658,
      ERR_UDP_BIND = -1000656,
      ERR_UDP_SETBROADCAST = -1000654,
      ERR_UDP_SETREUSEADR = -1000652,
      ERR_UDP_OPENSOCK = -1000650,
      ERR_TCP_BIND = -1000644,
      ERR_TCP_LISTEN = -1000642,
      ERR_TCP_CLOSESOCK = -1000640,
      ERR_TCP_CHECKIP = -1000638,
      ERR_TCP_GETADR = -1000636,
      ERR_TCP_GETPORT = -1000635,
      ERR_TCP_SETREUSEADR = -1000634,
      ERR_TCP_SETNODELAY = -1000632,
      ERR_TCP_SETNONBLOCK = -1000630,
      ERR_TCP_OPENSOCK = -1000628,
      ERR_TCP_CONNECT = -1000626,
      ERR_TCP_ACCEPT = -1000624,
      ERR_TCP_ADDSENDMSG = -1000622,
      ERR_TCP_CONNECT_FAILED = -1000620,
      ERR_TCP_IPADR_ALREADY_CONNECTED = -1000615,
      ERR_TCP_ADR_UNKNOWN = -1000612,
      ERR_TCP_TELHNDLR_SEND = -1000610,
      ERR_TCP_TELHNDLR_NODATA = -1000605,
      ERR_TCP_SOCKET_DESCRIPTOR = -1000602,
      ERR_TCP_CREATE_SOCKET = -1000600,
      ERR_CON_MODULENOTFOUND = -1000528,
      ERR_CON_RECTIMEOUT = -1000526,
      ERR_CON_REC = -1000524,
      ERR_CON_SENDING = -1000522,
      ERR_CON_UNKNOWNMSG = -1000520,
      ERR_CON_CREATE_MSG = -1000518,
      ERR_CON_SYNC_LOST = -1000516,
      ERR_CON_MTX_LOCK = -1000514,
      ERR_CON_CONCREATE_FAILED = -1000512,
      ERR_CON_INVALID_TELTYPE = -1000510,
      ERR_CON_TRANSHDR = -1000508,
      ERR_CON_TXTELCONTAINER = -1000506,
      ERR_CON_ADRRESINI_FAILED = -1000504,
      ERR_CON_CONHNDLR_CONINVALID = -1000502,
      ERR_CON_CONHNDLR_UUIDINVALID = -1000500,
      ERR_ADR_UNKNOWNMSG = -1000480,
      ERR_ADR_DISP_MSG = -1000478,
      ERR_ADR_EXTRESOL_TELTYPE = -1000476,
      ERR_ADR_EXTRESOL_TELSIZE = -1000474,
      ERR_ADR_EXTRESOL_CREATETEL = -1000472,
      ERR_ADR_READING_TELHEADER = -1000470,
      ERR_ADR_NOREQUESTOR = -1000468,
      ERR_ADR_CREATE_ADRRESOL = -1000466,
      ERR_ADR_CB_BADREQUESTOR = -1000464,
      ERR_ADR_REQ_CREATE_FAILED = -1000462,
      ERR_ADR_TELP_BAD = -1000460,
      ERR_ADR_RESP_CREATE_FAILED = -1000456,
      ERR_ADR_SAVEADRRESPDATA = -1000454,
      ERR_ADR_REQUESTOR_CREATETEL = -1000452,
      ERR_ADR_TXTELCNT_ADDDATA = -1000450,
      ERR_TRANS_READINGHDR = -1000430,
      ERR_TRANS_WRONGEV_FORSTATE = -1000428,
      ERR_TRANS_NOTELCONTAINER_FOR_SEG = -1000426,
      ERR_TRANS_DISP_MSG = -1000424,
      ERR_TRANS_CREATE_MSG = -1000422,
      ERR_TRANS_NOTFOUND = -1000420,
      ERR_TRANS_CANCELED = -1000419,
      ERR_TRANS_REQ_TIMEOUT = -1000418,
      ERR_TRANS_ADDRRES = -1000416,
      ERR_TRANS_INVALID_TELFORMAT = -1000414,
      ERR_TRANS_UNKNOWNMSG = -1000412,
      ERR_TRANS_CREATE_TXTELCONT = -1000410,
      ERR_CREATE_TRANS = -1000408,
      ERR_TRANS_RESPONDER_WRONGPROTTYPE = -1000406,
      ERR_TRANS_REQUESTOR_WRONGPROTTYPE = -1000404,
      ERR_TRANS_CREATING_REQUEST = -1000402,
      ERR_TRANS_INVALIDHANDLE = -1000400,
      ERR_NO_MSP_CHKSUM = -1000301,
      ERR_SRV_CONTROL = -1000300,
      ERR_SRV_NODATA = -1000275,
      ERR_SRV_REQRHNDLR_CREATEMSG = -1000270,
      ERR_SRV_REQRMTHD_NOREQTEL = -1000265,
      ERR_SRV_MEMORY = -1000260,
      ERR_SRV_PARAMERROR = -1000255,
      ERR_SRV_INI_UNKNOWNSRV = -1000230,
      ERR_SRV_INI_TOO_MUCH_WORKERS = -1000225,
      ERR_SRV_INI_TOO_MUCH_SRVS = -110,
      ERR_SRV_INI_SRVEXISTS = -1000223,
      ERR_SRV_INI_TOO_MUCH_MTHDS = -1000222,
      ERR_SRV_INI_WRONGWRKNUM = -1000220,
      ERR_SRV_MTHDOUT_CREATEMTHD = -1000205,
      ERR_SRV_MTHDOUT_UNKNOWNMTHD = -1000203,
      ERR_SRV_MTHDOUT_WRONGANSW = -1000202,
      ERR_SRV_MTHDOUT_TOOMUCH = -1000201,
      ERR_SRV_SRV_NOT_FOUND = -1000110,
      ERR_SRV_CREATEMTHD_FAILED = -1000108,
      ERR_SRV_UNKNOWNSRV = -1000107,
      ERR_SRV_UNKNOWNMTHD = -1000106,
      ERR_SRV_ADDMTHD = -1000105,
      ERR_SRV_BADHANDLE = -1000104,
      ERR_SRV_RECFAILURE = -1000103,
      ERR_SRV_RECRESPONSE = -1000102,
      ERR_SRV_DISPATCH = -1000101,
      ERR_INDEXOUTOFRANGE = -1000000,
      /// <summary>
      /// The only zero value, and the value LastResult starts with.
      /// </summary>
      ERR_SUCCESS = 0,
      WARN_UNSPECIFIED = 1000,
    }

    /// <summary>
    /// The converter is applied through TypeConverter, so designer and property-grid code that asks
    /// for this enum's converter gets LocalizedEnumConverter instead of the default EnumConverter.
    /// </summary>
    [TypeConverter(typeof(LocalizedEnumConverter<QXFramework.eLedMode>))]
    public enum eLedMode {
      /// <summary>
      /// Browsable(false) marks Normal as hidden from browsing UI that honours the attribute, but
      /// it stays a valid value (0) in code.
      /// </summary>
      [Browsable(false)]
      Normal = 0,
      Blink_Green = 1,
      Blink_Orange = 2,
      Blink_Red = 3,
    }
    #endregion


    #region "function declarations"

    /// <summary>
    /// Void import: the call reports no status, so nothing here can check whether it worked.
    /// </summary>
    [DllImport("SELDAVIK_QX_Framework.dll", EntryPoint = "SELDAVIK_XCOM_DisableSELDAVIKDevice", ExactSpelling = false)]
    public static extern void SELDAVIK_XCOM_DisableSELDAVIKDevice();

    /// <summary>
    /// With ExactSpelling false and the default ANSI charset, the runtime also tries an entry point
    /// with an A suffix if the exact name is not found. The same lookup applies to every import
    /// below.
    /// </summary>
    [DllImport("SELDAVIK_QX_Framework.dll", EntryPoint = "SELDAVIK_Init", ExactSpelling = false)]
    public static extern int SELDAVIK_Init();

    [DllImport("SELDAVIK_QX_Framework.dll", EntryPoint = "SELDAVIK_Unload", ExactSpelling = false)]
    public static extern void SELDAVIK_Unload();

    /// <summary>
    /// The firmware path string is marshalled as an ANSI, null-terminated string, because DllImport
    /// defaults to CharSet.Ansi.
    /// </summary>
    [DllImport("SELDAVIK_QX_Framework.dll", EntryPoint = "SELDAVIK_XSYS_WriteFirmware", ExactSpelling = false)]
    public static extern int SELDAVIK_XSYS_WriteFirmware(ulong DevUUID, string FirmwarePath);

    [DllImport("SELDAVIK_QX_Framework.dll", EntryPoint = "SELDAVIK_XSYS_StartMSPFlashing", ExactSpelling = false)]
    public static extern int SELDAVIK_XSYS_StartMSPFlashing(ulong UUID, uint MSP);

    [DllImport("SELDAVIK_QX_Framework.dll", EntryPoint = "SELDAVIK_XSYS_StartFlashing", ExactSpelling = false)]
    public static extern int SELDAVIK_XSYS_StartFlashing(ulong DevUUID);

    /// <summary>
    /// Status and Progress are passed by reference, so the native code writes them straight into
    /// the caller's variables. A caller reads them only after the call returns.
    /// </summary>
    [DllImport("SELDAVIK_QX_Framework.dll", EntryPoint = "SELDAVIK_XSYS_GetFlashStatus", ExactSpelling = false)]
    public static extern int SELDAVIK_XSYS_GetFlashStatus(ulong DevUUID, ref int Status, ref uint Progress);

    /// <summary>
    /// UnmanagedType.Bool marshals each flag as a 4-byte Win32 BOOL, where 0 is false and 1 is
    /// true, not as a single byte.
    /// </summary>
    [DllImport("SELDAVIK_QX_Framework.dll", EntryPoint = "SELDAVIK_XSYS_DoRestartSystem", ExactSpelling = false)]
    public static extern int SELDAVIK_XSYS_DoRestartSystem(ulong DevUUID, [MarshalAs(UnmanagedType.Bool)] bool cold, [MarshalAs(UnmanagedType.Bool)]bool useUDP);


    /// <summary>
    /// Passing ref buffer[0] hands the native side the address of the array's first byte. DatLen is
    /// a separate value and is not checked here against the array's length.
    /// </summary>
    [DllImport("SELDAVIK_QX_Framework.dll", EntryPoint = "SELDAVIK_XCOM_WriteNetSetting", ExactSpelling = false)]
    public static extern int SELDAVIK_XCOM_WriteNetSetting(ulong DevUUID, ref byte pData, uint DatLen);

    /// <summary>
    /// pDatLen is by reference and MaxSize by value. Callers pass the buffer's capacity in MaxSize
    /// and read back a length that the native side writes into pDatLen. The same buffer, length and
    /// capacity pattern recurs in the scan, topology, view and XML reads below.
    /// </summary>
    [DllImport("SELDAVIK_QX_Framework.dll", EntryPoint = "SELDAVIK_XCOM_ReadNetSettings", ExactSpelling = false)]
    public static extern int SELDAVIK_XCOM_ReadNetSettings(ulong DevUUID, ref byte pData, ref uint pDatLen, uint MaxSize);

    [DllImport("SELDAVIK_QX_Framework.dll", EntryPoint = "SELDAVIK_XCOM_GetNetAdapter", ExactSpelling = false)]
    public static extern int SELDAVIK_XCOM_GetNetAdapter(ref byte Data, ref uint DataLen, uint MaxSize);

    [DllImport("SELDAVIK_QX_Framework.dll", EntryPoint = "SELDAVIK_XCOM_DoNetScan", ExactSpelling = false)]
    public static extern int SELDAVIK_XCOM_DoNetScan(uint NetworkAdapterIndex, ref byte Data, ref uint DataLen, uint MaxSize);

    [DllImport("SELDAVIK_QX_Framework.dll", EntryPoint = "SELDAVIK_XCOM_DoFirewireScan", ExactSpelling = false)]
    public static extern int SELDAVIK_XCOM_DoFirewireScan(ref byte Data, ref uint DataLen, uint MaxSize);

    /// <summary>
    /// The device UUID comes back through pDevUUID by reference rather than as the return value,
    /// which carries the status.
    /// </summary>
    [DllImport("SELDAVIK_QX_Framework.dll", EntryPoint = "SELDAVIK_XCOM_ConnectToTcpIpDev", ExactSpelling = false)]
    public static extern int SELDAVIK_XCOM_ConnectToTcpIpDev(string IpAdr, ushort Port, ref ulong pDevUUID);

    [DllImport("SELDAVIK_QX_Framework.dll", EntryPoint = "SELDAVIK_XCOM_DisconnectFromTcpIpDev", ExactSpelling = false)]
    public static extern void SELDAVIK_XCOM_DisconnectFromTcpIpDev(string IpAdr, ushort Port);

    [DllImport("SELDAVIK_QX_Framework.dll", EntryPoint = "SELDAVIK_XSYS_ReadFile", ExactSpelling = false)]
    public static extern int SELDAVIK_XSYS_ReadFile(ulong DevUUID, string FileName, string SrcPath, string DstPath);

    /// <summary>
    /// The XPath is an ANSI string, while the section content goes across as raw bytes from ref
    /// Data, with Size as a separate count.
    /// </summary>
    [DllImport("SELDAVIK_QX_Framework.dll", EntryPoint = "SELDAVIK_XPAR_WriteXMLSect", ExactSpelling = false)]
    public static extern int SELDAVIK_XPAR_WriteXMLSect(ulong DevUUID, uint View, string XPath, ref byte Data, uint Size);

    [DllImport("SELDAVIK_QX_Framework.dll", EntryPoint = "SELDAVIK_XPAR_WriteXML", ExactSpelling = false)]
    public static extern int SELDAVIK_XPAR_WriteXML(ulong DevUUID, uint View, ref byte Data, uint Size);

    /// <summary>
    /// CurrentChoicesOnly is a uint rather than a bool, so it is passed to the native side as a
    /// plain 32-bit integer with no BOOL conversion.
    /// </summary>
    [DllImport("SELDAVIK_QX_Framework.dll", EntryPoint = "SELDAVIK_XPAR_ReadXMLSect", ExactSpelling = false)]
    public static extern int SELDAVIK_XPAR_ReadXMLSect(ulong DevUUID, uint View, uint CurrentChoicesOnly, string XPath, ref byte Data, ref uint DataLen, uint MaxLen);

    [DllImport("SELDAVIK_QX_Framework.dll", EntryPoint = "SELDAVIK_XPAR_ReadXML", ExactSpelling = false)]
    public static extern int SELDAVIK_XPAR_ReadXML(ulong DevUUID, uint View, uint CurrentChoicesOnly, ref byte Data, ref uint DataLen, uint MaxLen);

    [DllImport("SELDAVIK_QX_Framework.dll", EntryPoint = "SELDAVIK_XPAR_ReadXSD", ExactSpelling = false)]
    public static extern int SELDAVIK_XPAR_ReadXSD(ulong UUID, uint View, ref byte pData, ref uint pDatSize, uint Size);

    [DllImport("SELDAVIK_QX_Framework.dll", EntryPoint = "SELDAVIK_XPAR_ReadXSLT", ExactSpelling = false)]
    public static extern int SELDAVIK_XPAR_ReadXSLT(ulong UUID, uint View, ref byte pData, ref uint pDatSize, uint Size);

    /// <summary>
    /// No EntryPoint is given, so the method name itself is looked up. The result is an IntPtr to
    /// native text rather than a managed string, so callers convert it, for example with
    /// Marshal.PtrToStringAnsi, and CharSet here affects only the name lookup.
    /// </summary>
    [DllImport("SELDAVIK_QX_Framework.dll", CharSet = CharSet.Ansi, ExactSpelling = false)]
    public static extern IntPtr SELDAVIK_XUTIL_GetText(int ErrorNumber);

    /// <summary>
    /// Like GetText, it returns a raw pointer that the caller must turn into a string itself.
    /// </summary>
    [DllImport("SELDAVIK_QX_Framework.dll", CharSet = CharSet.Ansi, ExactSpelling = false)]
    public static extern IntPtr SELDAVIK_XUTIL_GetDllVersion();

    /// <summary>
    /// enBgService is marshalled as its underlying integer value, so its numeric values must line
    /// up with what the native side expects.
    /// </summary>
    [DllImport("SELDAVIK_QX_Framework.dll", EntryPoint = "SELDAVIK_XSYS_GetBackgroundServiceResult", ExactSpelling = false)]
    public static extern int SELDAVIK_XSYS_GetBackgroundServiceResult(ulong UUID, uint Connector, enBgService BgService, ref byte pResultData, ref uint pResultLen, uint MaxLen);

    [DllImport("SELDAVIK_QX_Framework.dll", EntryPoint = "SELDAVIK_XSTAT_GetTopologyString", ExactSpelling = false)]
    public static extern int SELDAVIK_XSTAT_GetTopologyString(ref byte Data, ref uint DatLen, uint MaxSize);
    
    /// <summary>
    /// Returns the UUID directly as a 64-bit value, with no status code to check.
    /// </summary>
    [DllImport("SELDAVIK_QX_Framework.dll", EntryPoint = "SELDAVIK_XCOM_GetOwnUUID", ExactSpelling = false)]
    public static extern ulong SELDAVIK_XCOM_GetOwnUUID();

    [DllImport("SELDAVIK_QX_Framework.dll", EntryPoint = "SELDAVIK_XPAR_GetParViewsString", ExactSpelling = false)]
    public static extern int SELDAVIK_XPAR_GetParViewsString(ulong UUID, ref byte Data, ref uint DatLen, uint MaxSize);

    /// <summary>
    /// LPStr states explicitly that Xpath is sent as an ANSI, null-terminated string, which matches
    /// the default used by the other string parameters here.
    /// </summary>
    [DllImport("SELDAVIK_QX_Framework.dll", EntryPoint = "SELDAVIK_XPAR_ActivateDefaultSetting", ExactSpelling = false)]
    public static extern int SELDAVIK_XPAR_ActivateDefaultSetting(ulong UUID, uint View, [MarshalAs(UnmanagedType.LPStr)] string Xpath);

    [DllImport("SELDAVIK_QX_Framework.dll", EntryPoint = "SELDAVIK_XCTRL_SetLedMode", ExactSpelling = false)]
    public static extern int SELDAVIK_XCTRL_SetLedMode(ulong DevUUID, uint LedNr, uint Mode);

    /// <summary>
    /// System.UInt64 is the same type as ulong; both strings are marshalled as ANSI.
    /// </summary>
    [DllImport("SELDAVIK_QX_Framework.dll", EntryPoint = "SELDAVIK_XCTRL_ExecuteXMLPars", ExactSpelling = false)]
    public static extern int SELDAVIK_XCTRL_ExecuteXMLPars(System.UInt64 UUID, string pControl, System.UInt64 Timestamp, string pXMLPars);

    /// <summary>
    /// ref IntPtr lets the native code write a pointer into ppData. The managed side receives only
    /// that address and pLen, and copies the bytes itself, for example with Marshal.Copy.
    /// </summary>
    [DllImport("SELDAVIK_QX_Framework.dll", EntryPoint = "SELDAVIK_XCOM_GetSyncReqrSrvLastErrDat", ExactSpelling = false)]
    public static extern int SELDAVIK_XCOM_GetSyncReqrSrvLastErrDat(ref System.IntPtr ppData, ref uint pLen);

    #endregion

    /// <summary>
    /// Used only as a namespace for constant tag names. Instances of the struct carry no data,
    /// because const members belong to the type.
    /// </summary>
    public struct sTAG {
      public const string System = "System";
      public const string ModuleName = "ModuleName";
    }
  }
}
