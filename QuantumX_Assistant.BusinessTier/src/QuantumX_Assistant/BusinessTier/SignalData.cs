/*
 * Wraps one signal of one device channel so that it can be shown and edited in grids and trees.
 * Each instance stores only a device UUID, the shared device list, and connector, channel and
 * signal numbers, and it resolves these into the live device objects every time a property is
 * read. The constructors fix the channel kind through a few flags: regular connector, additional
 * connector, XCP memory map, additional function or digital pin. The typed accessors then return
 * null whenever the kind, mode or type does not match, and most Is… properties are simply null
 * tests on them. Names, units, ranges, paths, keys and summary texts are built on top of those
 * accessors, while TEDS status, measurement flags and calibration switches are cached locally and
 * set from outside.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using DevComponents.AdvTree;
using SELDAVIK.GUI.UserControls;
using SELDAVIK.DeviceComponents;
using SELDAVIK.QuantumX_Assistant.BusinessTier.Extensions;
using SELDAVIK.QuantumX_Assistant.BusinessTier.XDevicesHelpers;
using Math = SELDAVIK.DeviceComponents.Math;

namespace SELDAVIK.QuantumX_Assistant.BusinessTier
{
	/// <summary>
	/// Instances never copy device data: setters either replace elements in the device's own arrays
	/// or copy values into the existing objects through XML. Every other SignalData that points at
	/// the same device, connector or function therefore sees the change at once. Because nothing is
	/// cached apart from the TEDS and status fields, a property may return different results from
	/// one read to the next as the device configuration changes underneath it.
	/// </summary>
	public class SignalData
    {
        #region local enums
        /// <summary>
        /// Kind of channel an instance was built for. The constructors store one of these values,
        /// ChannelType reports it (except that a digital pin's live mode takes priority), and
        /// GetKey maps each member to a two-letter code. IsDaqAvailable and IsRtAvailable accept
        /// only some of these kinds, and Signals and Signal switch on the function and pin kinds to
        /// find the right signal array.
        /// </summary>
        public enum eChannelTypes
        { 
            Standard,
            AnalogOut,
            CanTransmit,
            CanTransmitMapping,
            EtherCatTransmit,
            EtherCatReceive,
            ProfinetTransmit,
            PeakFunction,
            MathFunction,
            SignalGeneratorFunction,
            LimitSwitchFunction,
            DigitalIn,
            DigitalOut,
            XcpOnEthernetMemoryMapping,
            Fiber
        }

        /// <summary>
        /// SampleRateDomain fills this enum by casting the device's raw state, so these numbers
        /// have to match the numbers that state uses. Only -1, 0 and 2 have members, so a raw state
        /// of 1 would cast to a value with no name.
        /// </summary>
        public enum eDataRateDomain
        {
            unknown = -1,
            classic,
            /// <summary>
            /// The @ prefix lets the C# keyword decimal be used as a member name. The explicit
            /// value 2 sets it apart from classic, which gets 0 implicitly because it follows
            /// unknown = -1.
            /// </summary>
            @decimal = 2
        }

        
        /// <summary>
        /// The attribute makes component-model consumers convert this enum through the project's
        /// own enum converter instead of the default one. The enum is the set of connector kinds
        /// shown to the user. Only GetConnectorType produces its members, and it maps a regular
        /// connector to AIn, CanBus or Off and an additional connector to AOut, CanBus, EtherCAT,
        /// ProfinetTrans, XcpOnEthernet, DigitalIO, Fiber or Off. Anything else becomes Unknown.
        /// </summary>
        [TypeConverter(typeof(SELDAVIKEnumTypeConverter<eConnectorTypes>))]
        public enum eConnectorTypes
        {
            /// <summary>
            /// -1 is what both GetConnectorType overloads return for a type they do not list.
            /// GetAdditionalConnectorType turns it into its own "no match" value.
            /// </summary>
            Unknown = -1,
            Off,
            AIn,
            CanBus,
            /// <summary>
            /// The members after this one count up from 100: CanTrans is 101, EtherCAT 102,
            /// ProfinetTrans 103, HighSpeedMode 104, DigitalIO 105, XcpOnEthernet 106 and Fiber
            /// 107. Reordering them would change those values.
            /// </summary>
            AOut = 100,
            CanTrans,
            EtherCAT,
            ProfinetTrans,
            HighSpeedMode,
            DigitalIO,
            XcpOnEthernet,
            Fiber,
        }

        /// <summary>
        /// States computed by TedsState from the TEDS usage and the last validation result. Members
        /// 0 to 11 are the Auto usage states, and 12 to 23 repeat the same sequence for Required
        /// usage, each being its Auto counterpart plus 12, so TedsAvailableNOK_Busy (5) pairs with
        /// TedsRequiredNOK_Busy (17). Members 24 to 26 cover Virtual and TID-only usage.
        /// GetTedsNoteText maps each member to a resource text.
        /// </summary>
        public enum eTedsState
        {
            /// <summary>
            /// TedsState returns this when the sensor has no TEDS options or the usage value has no
            /// case there. GetTedsNoteText then yields an empty note.
            /// </summary>
            None = -1,
            TedsAvailableNC = 0,
            TedsAvailableOK = 1,
            TedsAvailableNOK_CheckSum = 2,
            TedsAvailableNOK_Empty = 3,
            TedsAvailableNOK_WrongType = 4,
            TedsAvailableNOK_Busy = 5,
            TedsAvailableOK_PressureOK = 6,
            TedsAvailableOK_PressureBelow = 7,
            TedsAvailableNOK_PressureAbove = 8,
            TedsAvailableNOK_Unknown = 9,
            TedsAvailable_TidOnly = 10,
            TedsAvailableOK_CalTableWarning = 11,
            TedsRequiredNC = 12,
            TedsRequiredOK = 13,
            TedsRequiredNOK_CheckSum = 14,
            TedsRequiredNOK_Empty = 15,
            TedsRequiredNOK_WrongType = 16,
            TedsRequiredNOK_Busy = 17,
            TedsRequiredOK_PressureOK = 18,
            TedsRequiredOK_PressureBelow = 19,
            TedsRequiredNOK_PressureAbove = 20,
            TedsRequiredNOK_Unknown = 21,
            TedsRequired_TidOnly = 22,
            TedsRequiredOK_CalTableWarning = 23,
            TedsVirtual = 24,
            TidOnlyNC = 25,
            TidOnly = 26,
        }

        #endregion

        #region fields
        /// <summary>
        /// Key into m_DeviceList. Every device lookup goes through it, so if this UUID is taken out
        /// of the list the instance resolves no device and most accessors return null.
        /// </summary>
        private ulong m_Uuid;
        /// <summary>
        /// The list is shared by reference with whoever built the instance. Device reads it on
        /// every access, so devices added or replaced in it later show up without rebuilding the
        /// SignalData.
        /// </summary>
        private SortedList<ulong, Device> m_DeviceList;
        /// <summary>
        /// Index into Device.Connectors for regular channels, or into Device.AdditionalConnectors
        /// for additional connectors. The function and pin constructors always pass 0.
        /// </summary>
        private int m_ConnectorNo;
        /// <summary>
        /// Set only by the additional-connector constructor, and never together with
        /// m_IsXcpOnEthernet. Connector, AdditionalConnector and IsOff rely on that.
        /// </summary>
        private bool m_IsAdditionalConnector;
        /// <summary>
        /// True only when the instance was built for XCP memory mapping and the device had at least
        /// one memory map at that time. It is not recomputed later.
        /// </summary>
        private bool m_IsXcpOnEthernet;
        /// <summary>
        /// Marks an instance made by the pin constructor. m_ChannelNo then holds the pin index into
        /// DigitalIOPins.Pins.
        /// </summary>
        private bool m_IsDigitalIOPins;
        /// <summary>
        /// Marks an instance made by the function constructor. m_ChannelNo then holds the index
        /// into the peak, math, signal generator or limit switch array.
        /// </summary>
        private bool m_IsAdditionalFunction;
        /// <summary>
        /// Index within the channel array of the resolved connector, bus, function block or pin
        /// block. Most getters read a negative value as 0, and their setters rewrite a negative
        /// value to 0 before writing, so the stored number can change on assignment.
        /// </summary>
        private int m_ChannelNo;
        /// <summary>
        /// Type stored at construction. ChannelType returns it except when a digital pin's live
        /// mode says otherwise, while IsCounterSensor reads this field directly and so ignores the
        /// pin mode.
        /// </summary>
        private eChannelTypes m_ChannelType;
        /// <summary>
        /// Starts false and changes only through the protected internal IsSensorConnected setter.
        /// </summary>
        private bool m_IsSensorConnected;
        /// <summary>
        /// Last validation result passed to SetTedsStatus. It starts as NotImplemented, and the
        /// IsTedsAvailable, IsTedsOK, IsTedsNOK and TedsState properties classify it.
        /// </summary>
        private eTedsValidation m_TedsValidation;
        /// <summary>
        /// The error and warning codes from the last SetTedsStatus call. SetTedsStatus derives
        /// m_HasTedsCalTableWarning from the same arrays when they arrive.
        /// </summary>
        private eTedsValidationCode[] m_TedsErrorCodes;
        private eTedsValidationCode[] m_TedsWarningCodes;
        /// <summary>
        /// True only when the global ignore switch was off, TEDS usage was set, and the
        /// calibration-table code appeared among the errors or warnings at the last SetTedsStatus
        /// call.
        /// </summary>
        private bool m_HasTedsCalTableWarning;
        /// <summary>
        /// TID and hash of the last binary TEDS read, kept through the internal setters.
        /// SetTedsUsage resets them to null and int.MinValue.
        /// </summary>
        private string m_BinTedsTid;
        private int m_BinTedsHash;
        /// <summary>
        /// Index of the sync signal of an analog input, or of the signal within a function. A
        /// negative value, or one past the signal array, resolves to no signal, and the overflow
        /// case is logged.
        /// </summary>
        private int m_SignalNo;
        /// <summary>
        /// Measurement status flags. They start false and change only through the protected
        /// internal setters.
        /// </summary>
        private bool m_IsMeasValInvalid;
        private bool m_IsMeasValOverflow;
        private bool m_IsAutoCalInhibited;
        private bool m_IsShuntCalControlEnabled;
        private bool m_IsExtCalControlEnabled;
        private bool m_IsChargeAmpResetControlEnabled;
        /// <summary>
        /// GetSensorText shows this value in double brackets when the sensor reports no supply
        /// voltage of its own. 0 means nothing is shown.
        /// </summary>
        private double m_ManualSensorSupplyVoltage;
        /// <summary>
        /// Starts at -1. This class only stores the value; it is never read here except through the
        /// ValueIndex getter.
        /// </summary>
        private int m_ValueIndex = -1;
        #endregion

        #region static members
        /// <summary>
        /// Shared by all instances. IsWithNotifications and ConvertToOutputUnits dereference it, so
        /// it has to be assigned before either of them is used.
        /// </summary>
        public static XDevices XDevices { get; set; }

        /// <summary>
        /// Static, so switching it changes the empty-name placeholder for every instance at once.
        /// It is read by GetNameOrNoName and by the Profinet branch of GetChannelName.
        /// </summary>
        private static bool ms_ShowEmptyNamesAsUnnamed = true;

        /// <summary>
        /// Gets or sets a value indicating whether the empty names shall be shown as unnamed.
        /// </summary>
        /// <value>
        /// <c>true</c> if empty names shall be shown as unnamed; otherwise, <c>false</c>.
        /// </value>
        public static bool ShowEmptyNamesAsUnnamed
        {
            get { return ms_ShowEmptyNamesAsUnnamed; }
            set { ms_ShowEmptyNamesAsUnnamed = value; }
        }
        
        /// <summary>
        /// When set, SetTedsStatus no longer records calibration-table warnings. Warnings stored by
        /// earlier calls stay in place until SetTedsStatus runs again for that instance, because
        /// TedsState reads only the stored flag.
        /// </summary>
        private static bool ms_IsIgnoreTedsCalTableWarning;
        public static bool IgnoreTedsCalTableWarning
        {
            get { return ms_IsIgnoreTedsCalTableWarning; }
            set { ms_IsIgnoreTedsCalTableWarning = value; }
        }

        /// <summary>
        /// Gets the no name text.
        /// </summary>
        /// <value>
        /// The no name text, (for now, "No name"), might be localized.
        /// </value>
        public static string NoNameText
        {
            // The same resource text that GetNameOrNoName, GetModuleName and the text helpers use
            // as the empty-name placeholder.
            get { return clsSignalData_Resources.No_name; }
        }
        #endregion

        #region ctors, etc
        /// <summary>
        /// Leaves m_DeviceList null. Device calls ContainsKey on it, so an instance built this way
        /// can only be used for members that never resolve the device, such as Tag or the stored
        /// status flags.
        /// </summary>
        public SignalData() { }
        
        /// <summary>
        /// This is the base constructor for connector channels. TEDS status starts as
        /// NotImplemented until SetTedsStatus is called.
        /// </summary>
        public SignalData(ulong uuid, SortedList<ulong, Device> deviceList, int connectorNo, int channelNo, int signalNo)
        {
            m_Uuid = uuid;
            m_DeviceList = deviceList;
            m_ConnectorNo = connectorNo;
            m_ChannelNo = channelNo;
            m_SignalNo = signalNo;
            // Standard is the default. The other constructors chain here and then overwrite it
            // with their own channel type.
            m_ChannelType = eChannelTypes.Standard;
            m_IsSensorConnected = false;
            // NotImplemented keeps IsTedsAvailable false, so under Auto usage a new instance
            // reports TedsAvailableNC until the first SetTedsStatus call.
            m_TedsValidation = eTedsValidation.NotImplemented;
            m_IsMeasValInvalid = false;
            m_IsMeasValOverflow = false;
        }

        /// <summary>
        /// Used for additional connectors and XCP memory maps. deviceList[uuid] uses the SortedList
        /// indexer directly, which throws KeyNotFoundException when the UUID is missing, so the
        /// device has to be in the list before this constructor runs.
        /// </summary>
        public SignalData(ulong uuid, SortedList<ulong, Device> deviceList, eChannelTypes channelType, int additionalConnectorNo, int channelNo, int signalNo)
            : this(uuid, deviceList, additionalConnectorNo, channelNo, signalNo)
        {
            // XCP is set only when the device actually has memory maps. An empty map list leaves
            // this an ordinary additional connector instead.
            m_IsXcpOnEthernet = (channelType == eChannelTypes.XcpOnEthernetMemoryMapping) && deviceList[uuid].XcpOnEthernet != null && deviceList[uuid].XcpOnEthernet.MemoryMaps.Length > 0;
            // XCP channels are never marked as additional connectors. The Connector and
            // AdditionalConnector properties depend on these two flags excluding each other.
            m_IsAdditionalConnector = !m_IsXcpOnEthernet && deviceList[uuid].AdditionalConnectors != null && deviceList[uuid].AdditionalConnectors.Length > 0;

            // Assigned after the flags. If both flags come out false, for example for a device
            // without additional connectors, Connector goes on to resolve Connectors at the same
            // index and the instance behaves like a regular channel of this type.
            m_ChannelType = channelType;
        }

        /// <summary>
        /// Used for peak, math, signal generator and limit switch functions. The function index
        /// goes into the channel number and the connector number is always 0, which is why
        /// GetConnectorPath uses a type suffix instead of a connector number for these.
        /// </summary>
        public SignalData(ulong uuid, SortedList<ulong, Device> deviceList, eChannelTypes channelType, int additionalFunctionNo, int signalNo)
            : this(uuid, deviceList, 0, additionalFunctionNo, signalNo)
        {
            // With this flag set, Connector returns null and AdditionalFunctions resolves the
            // device's function block. IsOff then always reports false for the instance.
            m_IsAdditionalFunction = true;

            m_ChannelType = channelType;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="SignalData"/> class.
        /// </summary>
        /// <param name="uuid">The uuid.</param>
        /// <param name="deviceList">The device list.</param>
        /// <param name="pinNo">The pin number.</param>
        public SignalData(ulong uuid, SortedList<ulong, Device> deviceList, int pinNo)
            : this(uuid, deviceList, 0, pinNo, 0)
        {
            // The chained constructor stored the pin number as the channel number. This flag makes
            // DigitalIOPins return the device's pin block, so DigitalIOPin can index Pins with
            // that number.
            m_IsDigitalIOPins = true;

            // ChannelType is read after the flag is set, because IsDigitalInChannel needs the
            // digital-pin lookup. A pin that is neither input nor output stays DigitalOut.
            m_ChannelType = IsDigitalInChannel ? eChannelTypes.DigitalIn : eChannelTypes.DigitalOut;
        }
        #endregion

        #region properties
        /// <summary>
        /// A free slot for callers. Nothing in this class reads it, but GetSignalReferenceTexts
        /// expects tree nodes to carry a SignalData in their own Tag.
        /// </summary>
        public object Tag { get; set; }

        /// <summary>
        /// Stored only. No logic in this class reads it.
        /// </summary>
        public bool IsEnlargedRowHeight { get; set; }

        #region UUID
        public ulong UUID
        {
            get { return m_Uuid; }
        }

        /// <summary>
        /// Short form used in grid paths, connector paths, keys and module labels. GetUuidInHex6
        /// explains how the digits are cut.
        /// </summary>
        public string UuidInHex6
        {
            get { return GetUuidInHex6(m_Uuid); }
        }

        public string UuidInHex12
        {
            get { return GetUuidInHex12(m_Uuid); }
        }
        #endregion

        #region Device
        /// <summary>
        /// Looked up on every access instead of being cached, and null when the UUID is not in the
        /// shared list. Several members, such as IsModuleInExtendedSampleRateMode, SampleRateDomain
        /// and ContainsFeature, dereference it without a check and so need the device to be
        /// present.
        /// </summary>
        internal Device Device
        {
            get
            {
                if (m_DeviceList.ContainsKey(m_Uuid))
                {
                    return m_DeviceList[m_Uuid];
                }

                return null;
            }
        }

        /// <summary>
        /// GetModuleName puts the No-name text in place of an empty module name, so the result is
        /// null only when there is no device at all.
        /// </summary>
        public string DeviceName
        {
            get
            {
                if (Device != null)
                {
                    return GetModuleName(Device);
                }

                return null;
            }
        }

        /// <summary>
        /// Never returns null: a missing device or a missing module type gives an empty string.
        /// That lets the Is&lt;type&gt; checks below call Equals and StartsWith on it directly.
        /// </summary>
        public string DeviceType
        {
            get
            {
                if (Device != null)
                {
                    return Device.System.ModuleType ?? string.Empty;
                }

                return string.Empty;
            }
        }

        public string DeviceExtension
        {
            get
            {
                // The null-conditional chain gives an empty string both when the device is missing
                // and when it has no extension.
                return Device?.System.Extension ?? string.Empty;
            }
        }

        public string DeviceSelection
        {
            get
            {
                return Device?.System.Selection ?? string.Empty;
            }
        }

        public string ModuleLabel
        {
            get 
            { 
                // Falls back to the module type when no label is set, and to an empty string when
                // neither exists or there is no device.
                return Device?.System.ModuleLabel ?? (Device?.System.ModuleType ?? string.Empty);
            }
        }

        /// <summary>
        /// Each of these module checks compares the device type with fixed text using ordinal,
        /// case-sensitive string.Equals. A missing device gives an empty type and therefore false
        /// for every check.
        /// </summary>
        public bool IsCX27
        {
            get { return (DeviceType.Equals("CX27")); }
        }

        public bool IsMX1601
        {
            get { return (DeviceType.Equals("MX1601")); }
        }

        public bool IsMX1609
        {
            get { return (DeviceType.Equals("MX1609")); }
        }

        public bool IsMX1609B
        {
            // Needs both the base type and the "B" extension, so IsMX1609 is also true whenever
            // this is true.
            get { return (DeviceType.Equals("MX1609") && DeviceExtension.Equals("B")); }
        }

        public bool IsMX1615
        {
            get { return (DeviceType.Equals("MX1615")); }
        }

        public bool IsMX238B
        {
            get { return (DeviceType.Equals("MX238")); }
        }

        public bool IsMX403
        {
            get { return (DeviceType.Equals("MX403")); }
        }

        public bool IsMX410
        {
            get { return (DeviceType.Equals("MX410")); }
        }

        public bool IsMX411
        {
            get { return (DeviceType.Equals("MX411")); }
        }

        public bool IsMX430
        {
            get { return (DeviceType.Equals("MX430")); }
        }

        public bool IsMX440
        {
            get { return (DeviceType.Equals("MX440A")); }
        }

        public bool IsMX460
        {
            get { return (DeviceType.Equals("MX460")); }
        }

        public bool IsMX471
        {
            get { return (DeviceType.Equals("MX471")); }
        }

        public bool IsMX590
        {
            get { return (DeviceType.Equals("MX590")); }
        }

        public bool IsMX809
        {
            get { return (DeviceType.Equals("MX809")); }
        }

        public bool IsMX840
        {
            // Two type strings are accepted for this module, the plain one and the one with an "A"
            // suffix.
            get { return (DeviceType.Equals("MX840") || DeviceType.Equals("MX840A")); }
        }

        public bool IsMX878
        {
            get { return (DeviceType.Equals("MX878")); }
        }

        public bool IsMX879
        {
            get { return (DeviceType.Equals("MX879")); }
        }

        public bool IsMXFS
        {
            // A prefix match, so every device type that starts with these four characters counts,
            // whatever follows.
            get { return (DeviceType.StartsWith("MXFS")); }
        }

        public bool IsMXFS_SI
        {
            // Adds the selection text check on top of the prefix match. DeviceSelection is never
            // null, so Equals is safe to call here even without a device.
            get { return (IsMXFS && DeviceSelection.Equals("SI")); }
        }

        /// <summary>
        /// Reads Device.Connectors without checking Device, so the device has to be in the list.
        /// </summary>
        public bool IsModuleInExtendedSampleRateMode
        {
            get
            {
                // The first analog-in connector decides. Other connectors are not checked.
                if (Device.Connectors != null)
                {
                    foreach (var connector in Device.Connectors)
                    {
                        if (connector.ActiveType == SELDAVIK.DeviceComponents.eConnectorTypes.AnalogIn)
                        {
                            // Any speed mode other than Standard counts as extended. A device
                            // without an analog-in connector reports false.
                            return (connector.AnalogInChannel.SpeedMode != eSpeedModes.Standard);
                        }
                    }
                }

                return false;
            }
        }

        /// <summary>
        /// Nullable so that callers can tell "no digital pins" (null) from "pins with a threshold
        /// other than Low" (false). Device is dereferenced without a check.
        /// </summary>
        public Boolean? IsDIOInputThresholdLow
        {
            get 
            {
                // Returns null when the device has no digital pins.
                if (Device.DigitalIOPins != null)
                {
                    return Device.DigitalIOPins.InputThreshold == eInputThreshold.Low; 
                }

                return null;
            }
        }

        public eDataRateDomain SampleRateDomain
        {
            // A direct cast of the device's raw state, so the state values must line up with
            // eDataRateDomain. Needs the device present.
            get { return (eDataRateDomain)Device.System.SampleRateDomain.CurrentState; }
        }

        #endregion

        #region Connector
        public int ConnectorNo
        {
            get { return m_ConnectorNo; }
        }

        /// <summary>
        /// Number of sibling connectors or channels this channel is grouped with. The checks run in
        /// order: analog input, then analog out or fiber, then CAN. Any other kind counts as 1.
        /// </summary>
        public int ConnectorCount
        {
            get
            {
                if (IsAnalogInChannel)
                {
                    // Counts every regular connector, whatever mode each one is in.
                    return Device.Connectors.Length;
                }

                if (IsAnalogOutChannel || IsFiberChannel)
                {
                    // Analog out and fiber both sit on additional connectors, so they report the
                    // number of all additional connectors, not only those of the same type.
                    return Device.AdditionalConnectors.Length;
                }

                if (IsCanInChannel || IsCanTransmitMappingMessage)
                {
                    // For CAN, the count depends on whether the bus sits on a regular or an
                    // additional connector. If neither, the count is 1.
                    return ConnectorType == SELDAVIK.DeviceComponents.eConnectorTypes.CanBus ?
                        Device.Connectors.Length : AdditionalConnectorType == eAdditionalConnectorTypes.CanBus ?
                        Device.AdditionalConnectors.Length : 1;
                }

                return 1;
            }
        }

        internal Connector Connector
        {
            get
            {
                // Additional connectors, functions and XCP never return a regular connector, even
                // if the connector number would be in range.
                if (m_IsAdditionalConnector || m_IsAdditionalFunction || m_IsXcpOnEthernet)
                {
                    return null;
                }

                // Device is read once into a local, so the null test, the range check and the
                // index all use the same object, even if the shared list changes in between.
                Device signalDevice = Device;
                // An out-of-range connector number gives null instead of an exception.
                if (signalDevice != null && m_ConnectorNo >= 0 && m_ConnectorNo < signalDevice.Connectors.Length)
                {
                    return signalDevice.Connectors[m_ConnectorNo];
                }

                return null;
            }
            // The setter throws for the other channel kinds, instead of silently writing into the
            // wrong array.
            set
            {
                if (m_IsAdditionalConnector)
                {
                    throw new InvalidOperationException("Assigning a Connector to an AdditionalConnector is not allowed.");
                }
                if (m_IsAdditionalFunction)
                {
                    throw new InvalidOperationException("Assigning a Connector to an additional function is not allowed.");
                }
                if (m_IsXcpOnEthernet)
                {
                    throw new InvalidOperationException("Assigning a Connector to XCP on Ethernet is not allowed.");
                }

                Device signalDevice = Device;
                if (signalDevice != null && m_ConnectorNo >= 0 && m_ConnectorNo < signalDevice.Connectors.Length)
                {
                    // Replaces the element in the device's array. Every SignalData on this device
                    // and connector number sees the new connector object, while code still holding
                    // the old object keeps a detached copy.
                    signalDevice.Connectors[m_ConnectorNo] = value;
                }
            }
        }

        /// <summary>
        /// Only instances built with the additional-connector flag ever get an object here. XCP,
        /// function and pin instances always get null, and so do regular ones.
        /// </summary>
        internal AdditionalConnector AdditionalConnector
        {
            get
            {
                if (!m_IsAdditionalConnector)
                {
                    return null;
                }

                // The same bounds pattern as Connector, but checked against AdditionalConnectors.
                Device signalDevice = Device;
                if (signalDevice != null && m_ConnectorNo >= 0 && m_ConnectorNo < signalDevice.AdditionalConnectors.Length)
                {
                    return signalDevice.AdditionalConnectors[m_ConnectorNo];
                }

                return null;
            }
            // This throws unless the instance was built as an additional connector. An
            // out-of-range index is ignored silently.
            set
            {
                if (!m_IsAdditionalConnector)
                {
                    throw new InvalidOperationException("Assign - This is not an AdditionalConnector.");
                }

                // ConnectorNo is the same value as m_ConnectorNo. The local keeps the range check
                // and the index consistent.
                int cnr = ConnectorNo;
                Device signalDevice = Device;
                if (signalDevice != null && cnr >= 0 && cnr < signalDevice.AdditionalConnectors.Length)
                {
                    signalDevice.AdditionalConnectors[cnr] = value;
                }
            }
        }

        /// <summary>
        /// Returns the device's whole pin block, not a single pin. DigitalIOPin then picks one pin
        /// by channel number.
        /// </summary>
        internal DigitalIOPins DigitalIOPins
        {
            get
            {
                if (!m_IsDigitalIOPins)
                {
                    return null;
                }

                Device signalDevice = Device;
                if (signalDevice != null)
                {
                    return signalDevice.DigitalIOPins;
                }

                return null;
            }
            set
            {
                if (!m_IsDigitalIOPins)
                {
                    throw new InvalidOperationException("Assign - This is not an DigitalIOPins object.");
                }

                Device signalDevice = Device;
                if (signalDevice != null)
                {
                    // Replaces the device's whole pin block, so every pin instance of this device
                    // resolves into the new block from then on.
                    signalDevice.DigitalIOPins = value;
                }
            }
        }

        /// <summary>
        /// Returns the device's whole function block. The Peak, Math, SignalGenerator and
        /// LimitSwitch accessors pick the individual function by channel number.
        /// </summary>
        internal AdditionalFunctions AdditionalFunctions
        {
            get
            {
                if (!m_IsAdditionalFunction)
                {
                    return null;
                }

                Device signalDevice = Device;
                if (signalDevice != null)
                {
                    return signalDevice.AdditionalFunctions;
                }

                return null;
            }
            set
            {
                if (!m_IsAdditionalFunction)
                {
                    throw new InvalidOperationException("Assign - This is not an additional function.");
                }

                Device signalDevice = Device;
                if (signalDevice != null)
                {
                    // Replaces the whole function block, which affects every function instance on
                    // this device, not just this one.
                    signalDevice.AdditionalFunctions = value;
                }
            }
        }

        /// <summary>
        /// Off is also the answer for instances that have no regular connector at all.
        /// IsValidSignal, GetSensorText and GetFilterText therefore pair this check with
        /// AdditionalConnectorType and the function and pin flags before treating a channel as
        /// switched off.
        /// </summary>
        internal SELDAVIK.DeviceComponents.eConnectorTypes ConnectorType
        {
            get
            {
                if (Connector != null)
                {
                    return Connector.ActiveType;
                }

                return SELDAVIK.DeviceComponents.eConnectorTypes.Off;
            }
        }

        /// <summary>
        /// Checked in this order: a real additional connector, then XCP, then digital pins. Regular
        /// connectors and functions fall through to Off.
        /// </summary>
        internal eAdditionalConnectorTypes AdditionalConnectorType
        {
            get
            {
                if (this.AdditionalConnector != null)
                {
                    return AdditionalConnector.ActiveType;
                }

                if (this.IsXcpOnEthernet)
                {
                    // An XCP entry counts as active only while XCP is on. Otherwise it is reported
                    // as Off.
                    return XcpOnEthernet.Active == eActive.On ? eAdditionalConnectorTypes.XcpOnEthernet : eAdditionalConnectorTypes.Off;
                }

                // Digital pins always report DigitalIO, whatever each pin is set to.
                if (this.m_IsDigitalIOPins)
                {
                    return eAdditionalConnectorTypes.DigitalIO;
                }

                return eAdditionalConnectorTypes.Off;
            }
            set
            {
                // The type is changed only if the device reports support for it on this connector.
                // Otherwise the assignment is dropped without an error.
                if (this.Device.ContainsFeature(m_ConnectorNo, value))
                {
                    // ContainsFeature runs before the null test, so Device must be present even
                    // when the instance is not an additional connector and nothing ends up being
                    // assigned.
                    if (AdditionalConnector != null)
                    {
                        AdditionalConnector.ActiveType = value;
                    }
                }
            }
        }

        public string ConnectorTypeAsString
        {
            get 
            {
                // Additional connectors and XCP take their text from the additional-connector
                // type. Functions and digital pins use fixed labels.
                if (IsAdditionalConnector || IsXcpOnEthernet)
                {
                    return GetConnectorType(AdditionalConnectorType).GetLocalizedEnumText();
                }

                if (IsAdditionalFunction)
                {
                    return "f(x)";
                }

                // ChannelType falls back to the type stored at construction when the pin cannot be
                // resolved, so pin instances still show "D-IN" or "D-OUT" in that case.
                if (ChannelType == eChannelTypes.DigitalIn)
                {
                    return "D-IN";
                }

                if (ChannelType == eChannelTypes.DigitalOut)
                {
                    return "D-OUT";
                }

                // Regular connectors map to AIn, CanBus or Off. Any other active type becomes
                // Unknown before the text is localized.
                return GetConnectorType(ConnectorType).GetLocalizedEnumText();
            }
        }

        public bool IsOff
        {
            get
            {
                if (IsAdditionalFunction)
                {
                    return false;
                }

                // Additional functions are never Off. Their on/off state lives in each function's
                // own Active flag.
                if (IsAdditionalConnector || IsXcpOnEthernet || m_IsDigitalIOPins)
                {
                    return AdditionalConnectorType == eAdditionalConnectorTypes.Off;
                }

                // ConnectorType reports Off both for a connector in Off mode and for a missing or
                // out-of-range connector, so both count as off here.
                return ConnectorType == SELDAVIK.DeviceComponents.eConnectorTypes.Off;
            }
        }

        public bool IsAdditionalConnector
        {
            get { return this.m_IsAdditionalConnector; }
        }

        public bool IsXcpOnEthernet
        {
            get { return this.m_IsXcpOnEthernet; }
        }

        public bool IsXcpOnEthernetActive
        {
            // The XCP flag is set only when the device had an XCP object at construction, so
            // XcpOnEthernet is expected to be non-null when Active is read.
            get { return m_IsXcpOnEthernet && XcpOnEthernet.Active == eActive.On; }
        }

        public bool IsDigitalIO
        {
            // Needs both the pin flag and a resolvable pin, so a pin number beyond the device's
            // pin array gives false. IsDigitalInChannel and IsDigitalOutChannel build on this.
            get { return m_IsDigitalIOPins && DigitalIOPin != null; }
        }

        public bool IsAdditionalFunction
        {
            get { return m_IsAdditionalFunction; }
        }

        public bool IsPeakFunction
        {
            // These four function checks read only ChannelType. They are true for the kind the
            // instance was built with, even when that function is inactive or its object cannot be
            // resolved. Use the IsPeakChannel family when a resolved object is needed.
            get { return ChannelType == eChannelTypes.PeakFunction; }
        }

        public bool IsMathFunction
        {
            get { return ChannelType == eChannelTypes.MathFunction; }
        }

        public bool IsLimitSwitchFunction
        {
            get { return ChannelType == eChannelTypes.LimitSwitchFunction; }
        }

        public bool IsSignalGeneratorFunction
        {
            get { return ChannelType == eChannelTypes.SignalGeneratorFunction; }
        }

        public bool IsEtherCatAuto
        {
            // IsEtherCatTransmitChannel only succeeds when an EtherCAT object resolved, so
            // EtherCAT is non-null by the time Mapping is read.
            get { return IsEtherCatTransmitChannel && EtherCAT.Mapping == eEtherCatMappings.Auto; }
        }

        public bool IsOneEcuInUse
        {
            get
            {
                // Counts as in use if any ECU has DBC content.
                AdditionalCanBus canBus = this.CanBus as AdditionalCanBus;
                if (canBus == null || canBus.ECUs == null || canBus.ECUs.Length == 0)
                {
                    return false;
                }

                // ecu.DBC is dereferenced directly, so each ECU is expected to carry a DBC object,
                // even if its content is empty.
                foreach (var ecu in canBus.ECUs)
                {
                    if (!String.IsNullOrEmpty(ecu.DBC.Content))
                    {
                        return true;
                    }
                }

                return false;
            }
        }

        public string ConnectorPath
        {
            get
            {
                // The result is the six-digit UUID followed by either the 1-based connector number
                // or a type suffix. GetConnectorPath has the rules.
                return this.GetConnectorPath();
            }
        }
        #endregion

        #region CanBus
        internal CanBus CanBus
        {
            get
            {
                // A regular connector in CAN mode wins. Otherwise an additional connector in CAN
                // mode supplies the bus. The result can be a plain or an additional CAN bus, which
                // ECUs and IsOneEcuInUse tell apart by runtime type.
                if (this.ConnectorType == SELDAVIK.DeviceComponents.eConnectorTypes.CanBus)
                {
                    return this.Connector.CanBus;
                }

                if (this.AdditionalConnectorType == eAdditionalConnectorTypes.CanBus)
                {
                    return this.AdditionalConnector.CanBus;
                }

                return null;
            }
        }
        #endregion

        #region EtherCat
        internal EtherCAT EtherCAT
        {
            get
            {
                // Only additional connectors can carry EtherCAT. Regular connectors never return
                // an object here.
                if (this.AdditionalConnectorType == eAdditionalConnectorTypes.EtherCAT)
                {
                    return this.AdditionalConnector.EtherCAT;
                }

                return null;
            }
        }
        #endregion

        #region Profinet
        internal Profinet Profinet
        {
            get
            {
                // Like EtherCAT, Profinet only comes from an additional connector in Profinet
                // mode.
                if (this.AdditionalConnectorType == eAdditionalConnectorTypes.Profinet)
                {
                    return this.AdditionalConnector.Profinet;
                }

                return null;
            }
        }
        #endregion

        #region Fiber Connector
        internal FiberConnector Fiber
        {
            get
            {
                // Keyed on ChannelType rather than the connector's active type.
                // AdditionalConnector is dereferenced without a check, so a fiber instance has to
                // be built as an additional connector.
                if (this.ChannelType == eChannelTypes.Fiber)
                {
                    return this.AdditionalConnector.FiberConnector;
                }

                return null;
            }
        }
        #endregion

        #region XCP
        internal XcpOnEthernet XcpOnEthernet
        {
            get
            {
                // Returns the device-wide XCP object. Individual memory maps are picked by channel
                // number in XcpOnEthernetMemoryMapping.
                if (m_IsXcpOnEthernet)
                {
                    return Device.XcpOnEthernet;
                }

                return null;
            }
        }
        #endregion

        #region Channel
        public int ChannelNo
        {
            get { return m_ChannelNo; }
        }

        public eChannelTypes ChannelType
        {
            // A digital pin's input or output mode is read live from the pin. It takes priority
            // over the type stored at construction.
            get
            {
                if (this.IsDigitalInChannel)
                {
                    return eChannelTypes.DigitalIn;
                }
                else if (this.IsDigitalOutChannel)
                {
                    return eChannelTypes.DigitalOut;
                }
                else
                {
                    return m_ChannelType;
                }
            }
        }

        /// <summary>
        /// Length of the array this channel's index points into, so for these kinds ChannelNo
        /// ranges from 0 to ChannelCount - 1. Analog inputs and fiber channels fall through to 1;
        /// FiberChannelCount gives the fiber count.
        /// </summary>
        public int ChannelCount
        {
            get
            {
                if (IsAnalogOutChannel)
                {
                    return Device.AdditionalConnectors.Length;
                }

                if (IsCanInChannel)
                {
                    return CanBus.CanInChannels.Length;
                }

                if (IsCanTransmitChannel)
                {
                    return CanBus.CanTransmitChannels.Length;
                }

                if (IsCanTransmitMappingMessage)
                {
                    return CanBus.CanTransmitMappings.Messages.Length;
                }

                if (IsMathChannel)
                {
                    // Function counts come from each block's count property rather than from the
                    // length of its array.
                    return AdditionalFunctions.MathFunctions.MathCount;
                }

                if (IsPeakChannel)
                {
                    return AdditionalFunctions.PeakFunctions.PeakCount;
                }

                if (IsSignalGeneratorChannel)
                {
                    return AdditionalFunctions.SignalGeneratorFunctions.SignalGeneratorCount;
                }

                if (IsLimitSwitchChannel)
                {
                    return AdditionalFunctions.LimitSwitchFunctions.LimitSwitchCount;
                }

                if (IsEtherCatReceiveChannel)
                {
                    return EtherCAT.EtherCatReceiveChannels.Length;
                }

                if (IsEtherCatTransmitChannel)
                {
                    return EtherCAT.EtherCatTransmitChannels.Length;
                }

                if (IsProfinetTransmitChannel)
                {
                    return Profinet.TransmitChannels.Length;
                }

                if (IsXcpMemoryMapping)
                {
                    return XcpOnEthernet.MemoryMaps.Length;
                }

                return 1;
            }
        }

        /// <summary>
        /// Null unless the regular connector is active in analog-input mode. IsAnalogInChannel is
        /// just a null test on this, and IsValidSignal, Sensor, SyncSignal and most unit properties
        /// depend on it.
        /// </summary>
        internal AnalogInChannel AnalogInChannel
        {
            get
            {
                Connector connector = this.Connector;
                if (connector == null)
                {
                    return null;
                }

                return (connector.ActiveType == SELDAVIK.DeviceComponents.eConnectorTypes.AnalogIn) ? connector.AnalogInChannel : null;
            }
            // Assignments are dropped without an error when the connector is missing or in another
            // mode.
            set
            {
                var connector = this.Connector;
                if (connector == null)
                {
                    return;
                }

                if (connector.ActiveType == SELDAVIK.DeviceComponents.eConnectorTypes.AnalogIn)
                {
                    // Replaces the channel reference on the connector. The analog-out setter below
                    // copies into the existing object instead.
                    connector.AnalogInChannel = value;
                }
            }
        }

        /// <summary>
        /// Resolves only through AdditionalConnector, so it needs the additional-connector flag and
        /// the AnalogOut mode. IsAnalogOutChannel is a null test on it.
        /// </summary>
        internal AnalogOutChannel AnalogOutChannel
        {
            get
            {
                AdditionalConnector additionalConnector = this.AdditionalConnector;
                if (additionalConnector == null)
                {
                    return null;
                }

                return additionalConnector.ActiveType == eAdditionalConnectorTypes.AnalogOut ? additionalConnector.AnalogOutChannel : null;
            }
            set
            {
                AdditionalConnector additionalConnector = this.AdditionalConnector;
                if (additionalConnector == null)
                {
                    return;
                }

                if (additionalConnector.ActiveType == eAdditionalConnectorTypes.AnalogOut)
                {
                    // The value is copied into the existing object through XML instead of
                    // replacing the reference. Holders of the old object keep seeing current data.
                    additionalConnector.AnalogOutChannel.ConvertFromXML(
                        value.ConvertToXML());
                }
            }
        }

        /// <summary>
        /// Index into the pin array, with m_ChannelNo holding the pin number that was given to the
        /// pin constructor.
        /// </summary>
        internal Pin DigitalIOPin
        {
            get
            {
                // A pin index out of range gives null. Writes to it are ignored.
                DigitalIOPins digitalIOPins = this.DigitalIOPins;
                if (digitalIOPins == null)
                {
                    return null;
                }

                if (m_ChannelNo >= 0 && m_ChannelNo < digitalIOPins.Pins.Length)
                {
                    return digitalIOPins.Pins[m_ChannelNo];
                }

                return null;
            }
            set
            {
                DigitalIOPins digitalIOPins = this.DigitalIOPins;
                if (digitalIOPins == null)
                {
                    return;
                }

                if (m_ChannelNo >= 0 && m_ChannelNo < digitalIOPins.Pins.Length)
                {
                    digitalIOPins.Pins[m_ChannelNo] = value;
                }
            }
        }

        /// <summary>
        /// Only Standard channels on a resolved CAN bus count as CAN inputs, so transmit and
        /// mapping instances on the same bus get null. The channel number is expected to be within
        /// CanInChannels.
        /// </summary>
        internal CanInChannel CanInChannel
        {
            get
            {
                if (this.CanBus == null)
                {
                    return null;
                }

                if (this.ChannelType != eChannelTypes.Standard)
                {
                    return null;
                }

                // A negative channel number is read as index 0. The getters below follow the same
                // rule.
                return this.CanBus.CanInChannels[(m_ChannelNo < 0) ? 0 : m_ChannelNo];
            }
            set
            {
                if (this.CanBus == null)
                {
                    return;
                }

                // The setter changes the stored channel number to 0, so later reads use the same
                // index.
                if (m_ChannelNo < 0)
                {
                    m_ChannelNo = 0;
                }

                // Replaces the element in the bus's array, which every instance on this bus
                // indexes.
                this.CanBus.CanInChannels[m_ChannelNo] = value;
            }
        }

        internal CanOutChannel[] CanOutChannels
        {
            get
            {
                if (this.CanBus == null)
                {
                    return null;
                }

                // Returns the whole output array, without the channel-type filter that the
                // single-channel getters apply.
                return this.CanBus.CanOutChannels;
            }
        }

        /// <summary>
        /// Same shape as CanInChannel, but accepts only the CanTransmit type and indexes the
        /// transmit array.
        /// </summary>
        internal CanTransmitChannel CanTransmitChannel
        {
            get
            {
                CanBus canBus = this.CanBus;
                if (canBus == null)
                {
                    return null;
                }

                if (this.ChannelType != eChannelTypes.CanTransmit)
                {
                    return null;
                }

                return canBus.CanTransmitChannels[m_ChannelNo < 0 ? 0 : m_ChannelNo];
            }
            set
            {
                CanBus canBus = this.CanBus;
                if (canBus == null)
                {
                    return;
                }

                if (this.ChannelType != eChannelTypes.CanTransmit)
                {
                    return;
                }

                if (m_ChannelNo < 0)
                {
                    m_ChannelNo = 0;
                }

                canBus.CanTransmitChannels[m_ChannelNo] = value;
            }
        }

        /// <summary>
        /// The whole mapping set of the bus, which all mapping-message instances on that bus share.
        /// </summary>
        internal CanTransmitMappings CanTransmitMappings
        {
            get
            {
                CanBus canBus = this.CanBus;
                if (canBus == null)
                {
                    return null;
                }

                if (this.ChannelType != eChannelTypes.CanTransmitMapping)
                {
                    return null;
                }

                return canBus.CanTransmitMappings;
            }
            set
            {
                CanBus canBus = this.CanBus;
                if (canBus == null)
                {
                    return;
                }

                if (this.ChannelType != eChannelTypes.CanTransmitMapping)
                {
                    return;
                }

                if (m_ChannelNo < 0)
                {
                    m_ChannelNo = 0;
                }

                // This copies the mapping through XML into the existing object. The channel-number
                // reset has no effect on this copy.
                canBus.CanTransmitMappings.ConvertFromXML(value.ConvertToXML());
            }
        }

        public CanTransmitMappings CanTransmitMapping
        {
            get
            {
                CanBus canBus = this.CanBus;
                if (canBus == null)
                {
                    return null;
                }

                if (this.ChannelType != eChannelTypes.CanTransmitMapping)
                {
                    return null;
                }

                // This returns the mapping filtered to this channel's message, not the full
                // mapping set.
                return canBus.CanTransmitMappings.GetMapping(CanTransmitMappingMessage);
            }
            // This empty setter exists only so data binding treats the property as writable.
            private set { } // intentionally left empty - for data binding
        }

        /// <summary>
        /// One message of the bus's mapping set, selected by channel number. CanTransmitMapping,
        /// the source lists and the counts all start from it, and IsCanTransmitMappingMessage is a
        /// null test on it.
        /// </summary>
        internal CanTransmitMappingMessage CanTransmitMappingMessage
        {
            get
            {
                CanBus canBus = this.CanBus;
                if (canBus == null)
                {
                    return null;
                }

                if (this.ChannelType != eChannelTypes.CanTransmitMapping)
                {
                    return null;
                }

                return canBus.CanTransmitMappings.Messages[m_ChannelNo < 0 ? 0 : m_ChannelNo];
            }
            private set
            {
                CanBus canBus = this.CanBus;
                if (canBus == null)
                {
                    return;
                }

                if (this.ChannelType != eChannelTypes.CanTransmitMapping)
                {
                    return;
                }

                if (m_ChannelNo < 0)
                {
                    m_ChannelNo = 0;
                }

                // Copies into the existing message at this index through XML instead of replacing
                // the array element, so other holders keep the same message object.
                canBus.CanTransmitMappings.Messages[m_ChannelNo].ConvertFromXML(value.ConvertToXML());
            }
        }

        /// <summary>
        /// Returns an empty array rather than null for non-mapping instances. Input relies on this
        /// when it tests Length directly.
        /// </summary>
        internal CanTransmitMappingSource[] CanTransmitMappingSources
        {
            get
            {
                if (this.CanBus == null || this.ChannelType != eChannelTypes.CanTransmitMapping)
                {
                    return new CanTransmitMappingSource[] { };
                }

                // false asks for every source of this message. ActiveCanTransmitMappingSources
                // passes true for the active subset.
                return CanTransmitMappings.GetAllSources(CanTransmitMappingMessage, false);
            }
            private set { } // intentionally left empty - for data binding
        }

        internal CanTransmitMappingSource[] ActiveCanTransmitMappingSources
        {
            get
            {
                if (this.CanBus == null || this.ChannelType != eChannelTypes.CanTransmitMapping)
                {
                    return new CanTransmitMappingSource[] { };
                }

                return CanTransmitMappings.GetAllSources(CanTransmitMappingMessage, true);
            }
            private set { } // intentionally left empty - for data binding
        }

        public int ActiveCanTransmitMappingMessageCount
        {
            get
            {
                if (!this.IsCanTransmitMappingMessage)
                {
                    // -1 means "not a mapping message", so it can be told apart from a real count
                    // of 0.
                    return -1;
                }

                var message = CanTransmitMappingMessage;
                // Counts active messages with the same identifier and frame type. A value greater
                // than 1 means several messages share one CAN ID.
                return CanTransmitMappings.GetAllMessages(message.Identifier, message.ExtendedFrame, true).Length;
            }
            private set { } // intentionally left empty - for data binding
        }

        public int ActiveCanTransmitMappingSourceCount
        {
            get
            {
                if (!this.IsCanTransmitMappingMessage)
                {
                    return -1;
                }

                // Sources are counted only when at least one message with this ID is active.
                // Otherwise the result is 0.
                if(this.ActiveCanTransmitMappingMessageCount > 0)
                {
                    return CanTransmitMappings.GetAllSources(CanTransmitMappingMessage, true).Length;
                }

                return 0;
            }
            private set { } // intentionally left empty - for data binding
        }

        public bool HasCanTransmitMappingSources
        {
            get
            {
                if (!this.IsCanTransmitMappingMessage)
                {
                    return false;
                }

                // Counts every source of this message, active or not, unlike
                // ActiveCanTransmitMappingSourceCount.
                return CanTransmitMappings.GetAllSources(CanTransmitMappingMessage, false).Length > 0;
            }
            private set { } // intentionally left empty - for data binding
        }

        public bool HasActiveCanTransmitMappings
        {
            // This reads CanTransmitMappings without a null check. It needs a CAN transmit mapping
            // channel.
            get { return CanTransmitMappings.Messages.Any(msg => msg.Active == eActive.On); }
        }

        internal ECU[] ECUs
        {
            get
            {
                // Only additional CAN buses carry ECUs. Other buses return null.
                return (this.CanBus is AdditionalCanBus) ? ((AdditionalCanBus)this.CanBus).ECUs : null;
            }
        }

        /// <summary>
        /// Needs ChannelType EtherCatReceive and an additional connector in EtherCAT mode.
        /// IsEtherCatReceiveChannel, AsyncSignal and OutputUnitObj build on it.
        /// </summary>
        internal EtherCatReceiveChannel EtherCatReceiveChannel
        {
            get
            {
                if (this.ChannelType != eChannelTypes.EtherCatReceive)
                {
                    return null;
                }

                EtherCAT etherCAT = this.EtherCAT;
                if (etherCAT == null)
                {
                    return null;
                }

                return etherCAT.EtherCatReceiveChannels[m_ChannelNo < 0 ? 0 : m_ChannelNo];
            }
            set
            {
                EtherCAT etherCAT = this.EtherCAT;
                if (etherCAT == null)
                {
                    return;
                }

                if (m_ChannelNo < 0)
                {
                    m_ChannelNo = 0;
                }

                // Replaces the element, so other instances that index the same receive array see
                // the new object.
                etherCAT.EtherCatReceiveChannels[m_ChannelNo] = value;
            }
        }

        internal EtherCatTransmitChannel EtherCatTransmitChannel
        {
            get
            {
                if (this.ChannelType != eChannelTypes.EtherCatTransmit)
                {
                    return null;
                }

                EtherCAT etherCAT = this.EtherCAT;
                if (etherCAT == null)
                {
                    return null;
                }

                return etherCAT.EtherCatTransmitChannels[m_ChannelNo < 0 ? 0 : m_ChannelNo];
            }
            set
            {
                EtherCAT etherCAT = this.EtherCAT;
                if (etherCAT == null)
                {
                    return;
                }

                if (m_ChannelNo < 0)
                {
                    m_ChannelNo = 0;
                }

                etherCAT.EtherCatTransmitChannels[m_ChannelNo] = value;
            }
        }

        /// <summary>
        /// The whole transmit array of the Profinet connector. HasActiveProfinetTransmitChannels
        /// checks it as a whole.
        /// </summary>
        internal ProfinetTransmitChannel[] ProfinetTransmitChannels
        {
            get
            {
                if (this.ChannelType != eChannelTypes.ProfinetTransmit)
                {
                    return null;
                }

                Profinet profinet = this.Profinet;
                if (profinet == null)
                {
                    return null;
                }

                return profinet.TransmitChannels;
            }
            private set
            {
                Profinet profinet = this.Profinet;
                if (profinet == null)
                {
                    return;
                }

                profinet.TransmitChannels = value;
            }
        }

        internal ProfinetTransmitChannel ProfinetTransmitChannel
        {
            get
            {
                if (this.ChannelType != eChannelTypes.ProfinetTransmit)
                {
                    return null;
                }

                if (this.Profinet == null)
                {
                    return null;
                }

                // The null-conditional guards a missing channel array. The index still has to be
                // in range.
                return this.ProfinetTransmitChannels?[(m_ChannelNo < 0) ? 0 : m_ChannelNo];
            }
            set
            {
                var profinetTransmitChannels = this.ProfinetTransmitChannels;
                if (profinetTransmitChannels == null)
                {
                    return;
                }

                if (m_ChannelNo < 0)
                {
                    m_ChannelNo = 0;
                }

                profinetTransmitChannels[m_ChannelNo] = value;
            }
        }

        public bool HasActiveProfinetTransmitChannels
        {
            get
            {
                if (!this.IsProfinetTransmitChannel)
                {
                    return false;
                }
                // Looks at every transmit channel of the connector, not just this one.
                // IsProfinetTransmitChannel guarantees the array resolves.
                return ProfinetTransmitChannels.HasActiveChannel();
            }
            private set { } // intentionally left empty - for data binding
        }

        public int SlotNumber
        {
            get
            {
                // -1 stands for "not a Profinet channel", the same convention as the CAN mapping
                // counts above.
                if (!this.IsProfinetTransmitChannel)
                {
                    return -1;
                }

                return ProfinetTransmitChannel.Slot;
            }
            private set { } // intentionally left empty - for data binding
        }

        public int SubslotNumber
        {
            get
            {
                if (!this.IsProfinetTransmitChannel)
                {
                    return -1;
                }

                return ProfinetTransmitChannel.Subslot;
            }
            private set { } // intentionally left empty - for data binding
        }

        /// <summary>
        /// Needs both the memory-map channel type and the XCP flag. XcpOnEthernet returns null
        /// without the flag.
        /// </summary>
        internal MemoryMap[] XcpOnEthernetMemoryMappings
        {
            get
            {
                if (this.ChannelType != eChannelTypes.XcpOnEthernetMemoryMapping)
                {
                    return null;
                }

                XcpOnEthernet xcpOnEthernet = this.XcpOnEthernet;
                if (xcpOnEthernet == null)
                {
                    return null;
                }

                return xcpOnEthernet.MemoryMaps;
            }
            private set
            {
                XcpOnEthernet xcpOnEthernet = this.XcpOnEthernet;
                if (xcpOnEthernet == null)
                {
                    return;
                }

                xcpOnEthernet.MemoryMaps = value;
            }
        }

        /// <summary>
        /// Picks one map by channel number. IsXcpMemoryMapping is a null test on this property.
        /// </summary>
        internal MemoryMap XcpOnEthernetMemoryMapping
        {
            get
            {
                if (this.ChannelType != eChannelTypes.XcpOnEthernetMemoryMapping)
                {
                    return null;
                }

                if (this.XcpOnEthernet == null)
                {
                    return null;
                }

                return this.XcpOnEthernet.MemoryMaps[(m_ChannelNo < 0) ? 0 : m_ChannelNo];
            }
            set
            {
                // A write needs only an XCP object with a map array. A negative channel number is
                // rewritten to 0 before the element is replaced.
                var memoryMaps = this.XcpOnEthernet?.MemoryMaps;
                if (memoryMaps == null)
                {
                    return;
                }

                if (m_ChannelNo < 0)
                {
                    m_ChannelNo = 0;
                }

                memoryMaps[m_ChannelNo] = value;
            }
        }

        public bool HasActiveXcpOnEthernetMemoryMappings
        {
            get
            {
                if (!this.IsXcpMemoryMapping)
                {
                    return false;
                }
                // True when any memory map of the device is active, not only this one.
                return XcpOnEthernetMemoryMappings.HasActiveChannel();
            }
            private set { } // intentionally left empty - for data binding
        }

        /// <summary>
        /// The function flag, the peak block and the channel type must all match. The flag check
        /// happens inside AdditionalFunctions, which returns null without it.
        /// </summary>
        internal Peak PeakChannel
        {
            get
            {
                AdditionalFunctions additionalFunctions = this.AdditionalFunctions;
                if (additionalFunctions == null)
                {
                    return null;
                }

                PeakFunctions peakFunctions = additionalFunctions.PeakFunctions;
                if (peakFunctions == null)
                {
                    return null;
                }

                if (this.ChannelType != eChannelTypes.PeakFunction)
                {
                    return null;
                }

                return peakFunctions.Peaks[m_ChannelNo < 0 ? 0 : m_ChannelNo];
            }
            set
            {
                if (!m_IsAdditionalFunction)
                {
                    return;
                }

                if (this.ChannelType != eChannelTypes.PeakFunction)
                {
                    return;
                }

                // AdditionalFunctions is non-null whenever the function flag is set and the device
                // exists.
                PeakFunctions peakFunctions = this.AdditionalFunctions.PeakFunctions;
                if (peakFunctions == null)
                {
                    return;
                }

                if (m_ChannelNo < 0)
                {
                    m_ChannelNo = 0;
                }

                // Replaces the reference in the Peaks array. Signal and OutputUnitObj copy through
                // XML instead, so the two patterns behave differently for code holding the old
                // object.
                peakFunctions.Peaks[m_ChannelNo] = value;
            }
        }

        /// <summary>
        /// Math here is the device-component type brought in by the alias at the top of the file,
        /// not System.Math.
        /// </summary>
        internal Math MathChannel
        {
            get
            {
                if (this.ChannelType != eChannelTypes.MathFunction)
                {
                    return null;
                }

                AdditionalFunctions additionalFunctions = this.AdditionalFunctions;
                if (additionalFunctions == null)
                {
                    return null;
                }

                MathFunctions mathFunctions = additionalFunctions.MathFunctions;
                if (mathFunctions == null)
                {
                    return null;
                }

                return mathFunctions.Maths[m_ChannelNo < 0 ? 0 : m_ChannelNo];
            }
            set
            {
                if (!m_IsAdditionalFunction)
                {
                    return;
                }

                if (this.ChannelType != eChannelTypes.MathFunction)
                {
                    return;
                }

                MathFunctions mathFunctions = this.AdditionalFunctions.MathFunctions;
                if (mathFunctions == null)
                {
                    return;
                }

                if (m_ChannelNo < 0)
                {
                    m_ChannelNo = 0;
                }

                mathFunctions.Maths[m_ChannelNo] = value;
            }
        }

        /// <summary>
        /// Same shape as PeakChannel: function block, then signal generator block, then channel
        /// type, then the element at the channel number.
        /// </summary>
        internal SignalGenerator SignalGeneratorChannel
        {
            get
            {
                AdditionalFunctions additionalFunctions = this.AdditionalFunctions;
                if (additionalFunctions == null)
                {
                    return null;
                }

                SignalGeneratorFunctions signalGeneratorFunctions = additionalFunctions.SignalGeneratorFunctions;
                if (signalGeneratorFunctions == null)
                {
                    return null;
                }

                if (this.ChannelType != eChannelTypes.SignalGeneratorFunction)
                {
                    return null;
                }

                return signalGeneratorFunctions.SignalGenerators[m_ChannelNo < 0 ? 0 : m_ChannelNo];
            }
            set
            {
                if (!m_IsAdditionalFunction)
                {
                    return;
                }

                if (this.ChannelType != eChannelTypes.SignalGeneratorFunction)
                {
                    return;
                }

                SignalGeneratorFunctions signalGeneratorFunctions = this.AdditionalFunctions.SignalGeneratorFunctions;
                if (signalGeneratorFunctions == null)
                {
                    return;
                }

                if (m_ChannelNo < 0)
                {
                    m_ChannelNo = 0;
                }

                signalGeneratorFunctions.SignalGenerators[m_ChannelNo] = value;
            }
        }

        /// <summary>
        /// Same shape again, for limit switches.
        /// </summary>
        internal LimitSwitch LimitSwitchChannel
        {
            get
            {
                AdditionalFunctions additionalFunctions = this.AdditionalFunctions;
                if (additionalFunctions == null)
                {
                    return null;
                }

                LimitSwitchFunctions limitSwitchFunctions = additionalFunctions.LimitSwitchFunctions;
                if (limitSwitchFunctions == null)
                {
                    return null;
                }

                if (this.ChannelType != eChannelTypes.LimitSwitchFunction)
                {
                    return null;
                }

                return limitSwitchFunctions.LimitSwitches[m_ChannelNo < 0 ? 0 : m_ChannelNo];
            }
            set
            {
                if (!m_IsAdditionalFunction)
                {
                    return;
                }

                if (this.ChannelType != eChannelTypes.LimitSwitchFunction)
                {
                    return;
                }

                LimitSwitchFunctions limitSwitchFunctions = this.AdditionalFunctions.LimitSwitchFunctions;
                if (limitSwitchFunctions == null)
                {
                    return;
                }

                if (m_ChannelNo < 0)
                {
                    m_ChannelNo = 0;
                }

                limitSwitchFunctions.LimitSwitches[m_ChannelNo] = value;
            }
        }

        internal FiberChannel FiberChannel
        {
            get
            {
                if (this.ChannelType != eChannelTypes.Fiber)
                {
                    return null;
                }
                else
                {
                    // Fiber channels use the same rule as the others: a negative channel number
                    // reads index 0.
                    return this.FiberChannels?[(m_ChannelNo < 0) ? 0 : m_ChannelNo];
                }
            }
            set
            {
                var fiberchannels = this.FiberChannels;
                if (fiberchannels == null)
                {
                    return;
                }

                if (m_ChannelNo < 0)
                {
                    m_ChannelNo = 0;
                }

                fiberchannels[m_ChannelNo] = value;
            }
        }

        internal FiberChannel[] FiberChannels
        {
            get
            {
                if (ChannelType != eChannelTypes.Fiber)
                {
                    return null;
                }
                else
                {
                    // The ?. only covers a missing fiber connector object. Fiber itself
                    // dereferences AdditionalConnector, which needs the instance to be an
                    // additional connector.
                    return Fiber?.FiberChannels;
                }
            }
            private set
            {
                var fiber = Fiber;
                if (fiber == null)
                {
                    return;
                }

                fiber.FiberChannels = value;
            }
        }

        public int FiberChannelCount
        {
            get
            {
                if (this.ChannelType != eChannelTypes.Fiber)
                {
                    return 0;
                }
                
                // This uses Fiber without a null check, so it expects the fiber connector to be
                // present for fiber channels.
                return Fiber.FiberChannels.Length;
            }
        }

        internal ZeroOffset ZeroOffsetObj
        {
            get
            {
                ZeroOffset zeroOffset = null;
                // Zero offset is looked up in this order: analog input, then active fiber, then
                // active math. Other channels have none and get null.
                if (this.IsAnalogInChannel) { zeroOffset = AnalogInChannel.ZeroOffset; }
                else if (this.IsFiberChannelActive) { zeroOffset = FiberChannel.ZeroOffset; }
                else if (this.IsMathChannelActive) { zeroOffset = MathChannel.ZeroOffset; }

                return zeroOffset;

            }
            set
            {

                // The offset is copied through XML into the existing object, in the same order of
                // precedence as the getter.
                if (this.IsAnalogInChannel) { AnalogInChannel.ZeroOffset.ConvertFromXML(value.ConvertToXML()); }
                else if (this.IsFiberChannelActive) { FiberChannel.ZeroOffset.ConvertFromXML(value.ConvertToXML()); }
                else if (this.IsMathChannelActive) { MathChannel.ZeroOffset.ConvertFromXML(value.ConvertToXML()); }
            }
        }

        public string ChannelName
        {
            get
            {
                // GetChannelName has the per-kind rules. Inactive bus channels give an empty
                // string.
                return GetChannelName();
            }
        }

        /// <summary>
        /// Each Is&lt;kind&gt;Channel property below is a null test on the matching typed accessor,
        /// so it carries that accessor's flag, channel-type and mode checks.
        /// </summary>
        public bool IsAnalogInChannel
        {
            get { return (AnalogInChannel != null); }
        }

        public bool IsAnalogOutChannel
        {
            get { return (AnalogOutChannel != null); }
        }

        public bool IsDigitalInChannel
        {
            // IsDigitalIO is evaluated first, so DigitalIOPin is non-null when its mode is read. A
            // pin in any other mode makes both digital checks false.
            get { return IsDigitalIO && DigitalIOPin.ActiveType == eDigitalIOMode.DigitalIn; }
        }

        public bool IsDigitalOutChannel
        {
            get { return IsDigitalIO && DigitalIOPin.ActiveType == eDigitalIOMode.DigitalOut; }
        }

        public bool IsCanInChannel
        {
            get { return this.CanInChannel != null; }
        }

        public bool IsCanTransmitChannel
        {
            get { return CanTransmitChannel != null; }
        }

        public bool IsCanTransmitMappingMessage
        {
            get { return this.CanTransmitMappingMessage != null; }
        }

        public bool IsEtherCatReceiveChannel
        {
            get { return EtherCatReceiveChannel != null; }
        }

        public bool IsEtherCatTransmitChannel
        {
            get { return EtherCatTransmitChannel != null; }
        }

        public bool IsProfinetTransmitChannel
        {
            get { return ProfinetTransmitChannel != null; }
        }

        public bool IsXcpMemoryMapping
        {
            get { return this.XcpOnEthernetMemoryMapping != null; }
        }

        public bool IsPeakChannel
        {
            get { return PeakChannel != null; }
        }

        public bool IsMathChannel
        {
            get { return MathChannel != null; }
        }

        public bool IsSignalGeneratorChannel
        {
            get { return SignalGeneratorChannel != null; }
        }

        public bool IsLimitSwitchChannel
        {
            get { return LimitSwitchChannel != null; }
        }

        public bool IsFiberChannel
        {
            get { return this.FiberChannel != null; }
        }

        public bool IsFiberChannelActive
        {
            get
            {
                // Adds the channel's own Active flag on top of the null test. The other ...Active
                // properties below follow the same pattern, so each of them is false whenever the
                // matching object cannot be resolved.
                return
                    this.IsFiberChannel &&
                    FiberChannel.Active == eActive.On;
            }
        }

        public bool IsCanInChannelActive
        {
            get
            {
                return IsCanInChannel && CanInChannel.Active == eActive.On;
            }
        }

        public bool IsCanTransmitChannelActive
        {
            get
            {
                return IsCanTransmitChannel && CanTransmitChannel.Active == eActive.On;
            }
        }

        public bool IsCanTransmitMappingMessageActive
        {
            get
            {
                return IsCanTransmitMappingMessage && CanTransmitMappingMessage.Active == eActive.On;
            }
        }

        public bool IsEtherCatReceiveChannelActive
        {
            get
            {
                return IsEtherCatReceiveChannel && EtherCatReceiveChannel.Active == eActive.On;
            }
        }

        public bool IsEtherCatTransmitChannelActive
        {
            get
            {
                return IsEtherCatTransmitChannel && EtherCatTransmitChannel.Active == eActive.On;
            }
        }

        public bool IsProfinetTransmitChannelActive
        {
            get
            {
                return IsProfinetTransmitChannel && ProfinetTransmitChannel.Active == eActive.On;
            }
        }

        public bool IsXcpOnEthernetMemoryMappingActive
        {
            get
            {
                return IsXcpMemoryMapping && XcpOnEthernetMemoryMapping.Active == eActive.On;
            }
        }

        public bool IsPeakChannelActive
        {
            get
            {
                return IsPeakChannel && PeakChannel.Active == eActive.On;
            }
        }

        public bool IsMathChannelActive
        {
            get
            {
                return IsMathChannel && MathChannel.Active == eActive.On;
            }
        }

        public bool IsSignalGeneratorChannelActive
        {
            get
            {
                return this.IsSignalGeneratorChannel && SignalGeneratorChannel.Active == eActive.On;
            }
        }

        public bool IsLimitSwitchChannelActive
        {
            get
            {
                return this.IsLimitSwitchChannel && LimitSwitchChannel.Active == eActive.On;
            }
        }

        public bool IsChannelActive
        {
            get
            {
                // Analog inputs, analog outputs and digital pins have no Active flag here and
                // never count. Input and GetSourceText test those kinds separately.
                return IsMathChannelActive
                    || IsPeakChannelActive
                    || IsSignalGeneratorChannelActive
                    || IsLimitSwitchChannelActive
                    || IsCanInChannelActive
                    || IsCanTransmitChannelActive
                    || IsCanTransmitMappingMessageActive
                    || IsEtherCatReceiveChannelActive
                    || IsEtherCatTransmitChannelActive
                    || IsProfinetTransmitChannelActive
                    || IsXcpOnEthernetMemoryMappingActive
                    || IsFiberChannelActive;
            }
        }

        public bool IsPeakChannelSignalCtrlAvailable
        {
            get
            {
                // IsPeakChannel guards the dereference. The result is true only when the peak
                // carries a signal control object.
                return this.IsPeakChannel && (this.PeakChannel.SignalCtrl != null);
            }
        }

        public string GridPath
        {
            get
            {
                return this.GetGridPath();
            }
        }

        public string ChannelTitle
        {
            get
            {
                return this.GetChannelTitle();
            }
        }

        public string ChannelPath
        {
            get
            {
                return this.GetChannelPath();
            }
        }
        #endregion

        #region Test signal properties
        /// <summary>
        /// Checks the device, not this channel, so it is true for every instance on a device that
        /// has a signal generator block.
        /// </summary>
        public bool HasSignalGeneratorFeature
        {
            get { return Device?.AdditionalFunctions?.SignalGeneratorFunctions != null; }
        }

        public bool HasTestSignal
        {
            get { return TestSignal != null; }
        }

        public bool IsTestSignal
        {
            // Needs a test signal object, which only analog inputs and fiber channels have, and
            // its Active flag On.
            get { return HasTestSignal && TestSignal.Active == eActive.On; }
        }

        /// <summary>
        /// Needs an analog input sensor. The check is short-circuited otherwise.
        /// </summary>
        public bool IsIrigSensor
        {
            get { return IsAnalogInChannel && AnalogInChannel.Sensor.SensorType.ActiveType == eSensorTypes.IRIG; }
        }
        #endregion

        #region common properties
        internal Input Input
        {
            get
            {
                // Only active channels, analog outputs and digital outputs have an input.
                // Everything else returns null before the type checks.
                if (!IsChannelActive && !IsAnalogOutChannel && !IsDigitalOutChannel)
                {
                    return null;
                }

                // Analog and digital outputs are handled first because IsChannelActive does not
                // cover them. Both are tested before any active channel kind.
                if (IsAnalogOutChannel)
                {
                    return AnalogOutChannel.Input;
                }
                if (IsDigitalOutChannel)
                {
                    return DigitalIOPin.DigitalOut.Input;
                }

                if (IsCanTransmitChannel)
                {
                    return CanTransmitChannel.Input;
                }

                if (IsCanTransmitMappingMessage)
                {
                    // The input is taken from active sources first, then from this message's
                    // sources, then from all mapping sources. The first one found wins.
                    var sources = this.ActiveCanTransmitMappingSources;
                    // The two source properties return empty arrays rather than null for a mapping
                    // message, which is why Length can be tested without a null check.
                    if (sources.Length <= 0)
                    {
                        sources = this.CanTransmitMappingSources;
                    }
                    if (sources.Length <= 0)
                    {
                        sources = this.CanTransmitMappings.Sources;
                    }
                    if (sources.Length <= 0)
                    {
                        return null;
                    }

                    return sources[0].Input;
                }

                if (IsEtherCatTransmitChannel)
                {
                    return EtherCatTransmitChannel.Input;
                }

                if (IsProfinetTransmitChannel)
                {
                    return ProfinetTransmitChannel.Input;
                }
                if (this.IsXcpMemoryMapping)
                {
                    return this.XcpOnEthernetMemoryMapping.Input;
                }

                if (IsPeakChannel)
                {
                    return PeakChannel.Input;
                }

                if (IsLimitSwitchChannel)
                {
                    return LimitSwitchChannel.Input;
                }

                if (IsMathChannel)
                {
                    // For math channels, the first input comes from the math type, not from the
                    // channel.
                    return XDevicesHelpers.SignalHelper.GetFirstMathInput(this.MathChannel.MathType);
                }
                
                return null;
            }
        }

        /// <summary>
        /// Gets a value indicating whether a valid zero offset exists.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance has a valid zero offset; otherwise, <c>false</c>.
        /// </value>
        /// <seealso cref="IsZeroingInhibited"/>
        public bool IsZeroing
        {
            get
            {
                var zo = ZeroOffsetObj;
                // A null offset and an offset of exactly 0.0 both count as "not zeroed".
                return (zo != null) && (zo.Offset.HasValue && zo.Offset.Value != 0.0);
            }
        }

        /// <summary>
        /// Gets a value indicating whether zeroing has been inhibited.
        /// </summary>
        /// <value>
        /// <c>true</c> if zeroing is inhibited; otherwise, <c>false</c>.
        /// </value>
        /// <seealso cref="IsZeroing"/>
        public bool IsZeroingInhibited
        {
            // Inhibit is read only when an offset object exists. A channel without one is never
            // reported as inhibited.
            get
            {
                var zo = ZeroOffsetObj;
                return
                    zo != null &&
                    zo.Inhibit;
            }
        }

        public bool IsDaqAvailable
        {
            get
            {
                Output output = Output;
                // Only these channel types carry DAQ output. Transmit, analog-out,
                // signal-generator and XCP channels always report false.
                switch (this.ChannelType)
                {
                    // Standard covers analog input and CAN input channels, so both can report DAQ
                    // availability through their output.
                    case eChannelTypes.Standard:
                    case eChannelTypes.EtherCatReceive:
                    case eChannelTypes.PeakFunction:
                    case eChannelTypes.MathFunction:
                    case eChannelTypes.LimitSwitchFunction:
                    case eChannelTypes.DigitalIn:
                    case eChannelTypes.DigitalOut:
                    case eChannelTypes.Fiber:
                        if (output != null)
                        {
                            return output.DaqAvailable;
                        }
                        break;
                    default:
                        break;
                }

                return false;
            }
        }

        public bool IsRtAvailable
        {
            get
            {
                Output output = this.Output;
                // This uses the same list of channel types as IsDaqAvailable.
                switch (this.ChannelType)
                {
                    case eChannelTypes.Standard:
                    case eChannelTypes.EtherCatReceive:
                    case eChannelTypes.PeakFunction:
                    case eChannelTypes.MathFunction:
                    case eChannelTypes.LimitSwitchFunction:
                    case eChannelTypes.DigitalIn:
                    case eChannelTypes.DigitalOut:
                    case eChannelTypes.Fiber:
                        if (output != null)
                        {
                            return output.RtAvailable;
                        }
                        break;
                    default:
                        break;
                }

                return false;
            }
        }

        public bool IsCollapsibleChannel
        {
            // CAN-in, EtherCAT-receive and fiber channels are grouped in the grid. The first one
            // with channel number 0 heads the group.
            get { return (this.IsCanInChannel || this.IsEtherCatReceiveChannel) || this.IsFiberChannel; }
        }

        public bool IsFirstOfCollapsibleChannels
        {
            get { return (m_ChannelNo == 0 && this.IsCollapsibleChannel); }
        }
        #endregion common properties

        #region business logic properties
        /// <summary>
        /// Sensor objects exist only for analog inputs and fiber channels. CAN inputs use CanSensor
        /// instead.
        /// </summary>
        internal Sensor Sensor
        {
            get 
            {
                // An inactive fiber channel has no sensor. Analog input is used only when it is
                // not a fiber channel.
                if (this.IsFiberChannel)
                {
                    if (FiberChannel.Active == eActive.On)
                    {
                        return FiberChannel.Sensor;
                    }

                    return null;
                }
                else
                {
                    return AnalogInChannel?.Sensor;
                }
            }
            set
            {
                // Both checks run independently, but a channel is never both fiber and analog
                // input.
                if (this.IsFiberChannel)
                {
                    FiberChannel.Sensor = value;
                }

                if (this.IsAnalogInChannel)
                {
                    AnalogInChannel.Sensor = value;
                }
            }
        }

        internal CanSensor CanSensor
        {
            get
            {
                if (CanInChannel == null)
                {
                    return null;
                }

                // Inactive CAN channels report no sensor, even though one is configured.
                return (CanInChannel.Active == eActive.On) ? CanInChannel.CanSensor : null;
            }
            // Unlike the getter, the setter writes to the CAN channel whether or not it is active.
            set
            {
                if (CanInChannel == null)
                {
                    return;
                }

                CanInChannel.CanSensor = value;
            }
        }

        /// <summary>
        /// Starts false and changes only through the protected internal setter.
        /// </summary>
        public bool IsSensorConnected
        {
            get { return m_IsSensorConnected; }
            protected internal set { m_IsSensorConnected = value; }
        }

        internal eTedsValidation TedsValidation
        {
            // The value passed to the last SetTedsStatus call. The IsTeds… properties below
            // classify it.
            get { return m_TedsValidation; }
        }

        public bool IsTedsAvailable
        {
            get
            {
                // "Available" means TEDS data was read. ID-only chips and the unknown or
                // not-implemented states are excluded.
                return TedsValidation != eTedsValidation.NotImplemented &&
                    TedsValidation != eTedsValidation.UnknownError &&
                    TedsValidation != eTedsValidation.TedsIdOnlyAvailable;
            }
        }

        public bool IsTidAvailable
        {
            get { return TedsValidation == eTedsValidation.TedsIdOnlyAvailable; }
        }

        public bool IsTedsEmpty
        {
            // ID-only counts as empty, because such a chip has no TEDS data.
            get { return TedsValidation == eTedsValidation.TedsEmpty || TedsValidation == eTedsValidation.TedsIdOnlyAvailable; }
        }

        /// <summary>
        /// Valid plus two pressure results: an equal or higher upper limit counts as OK, while a
        /// lower one counts in IsTedsNOK.
        /// </summary>
        public bool IsTedsOK
        {
            get
            {
                return TedsValidation == eTedsValidation.Valid ||
                    TedsValidation == eTedsValidation.TedsPresUpLimEqual ||
                    TedsValidation == eTedsValidation.TedsPresUpLimHigher;
            }
        }

        /// <summary>
        /// Empty, busy, unknown, not implemented and ID-only results are neither OK nor NOK, so
        /// both properties can be false at once.
        /// </summary>
        public bool IsTedsNOK
        {
            get
            {
                return m_TedsValidation == eTedsValidation.ChecksumInvalid ||
                    m_TedsValidation == eTedsValidation.WrongSensorType ||
                    m_TedsValidation == eTedsValidation.TedsPresUpLimLower;
            }
        }

        public string BinTedsTid
        {
            // The internal setters let the TEDS reading code cache the last TID. SetTedsUsage
            // clears it.
            get { return m_BinTedsTid; }
            internal set { m_BinTedsTid = value; }
        }

        public int BinTedsHash
        {
            get { return m_BinTedsHash; }
            internal set { m_BinTedsHash = value; }
        }

        public bool IsNameFromTeds
        {
            get { return GetIsNameFromTeds(); }
        }

        public string SensorImageKey
        {
            get { return GetSensorImageKey(); }
        }

        public string SensorText
        {
            get { return GetSensorText(); }
        }

        public string SensorName
        {
            get { return this.GetSensorName(); }
        }

        public bool IsCounterSensor
        {
            get
            {
                // This checks the stored channel type, not ChannelType, so digital pins never
                // count as counters.
                if (this.ConnectorType == SELDAVIK.DeviceComponents.eConnectorTypes.Off ||
                    this.m_ChannelType != eChannelTypes.Standard ||
                    this.Sensor == null)
                {
                    return false;
                }

                // Four counter-like sensor types count. Frequency types do not.
                return (this.Sensor.SensorType.ActiveType == eSensorTypes.Counter ||
                        this.Sensor.SensorType.ActiveType == eSensorTypes.IndCounter ||
                        this.Sensor.SensorType.ActiveType == eSensorTypes.Advanced_Counter ||
                        this.Sensor.SensorType.ActiveType == eSensorTypes.LambdaCounter);
            }
        }

        public eTedsState TedsState
        {
            get
            {
                // Without TEDS options the state is None. An unlisted usage value also keeps None.
                eTedsState tedsState = eTedsState.None;

                TedsOptions tedsOptions = Sensor?.TedsOptions;
                if (tedsOptions == null) 
                {
                    return tedsState;
                }
                
                switch (tedsOptions.TedsUsage)
                {
                    case eTedsUsages.Auto:
                        {
                            // "Not connected" means neither TEDS data nor an ID-only chip was
                            // found.
                            if (IsTedsAvailable == false && IsTidAvailable == false)
                            {
                                // For example, a fresh instance (NotImplemented) with Auto usage
                                // gives TedsAvailableNC. A sensor with only an ID chip goes to the
                                // else branch instead, because IsTidAvailable is true for it.
                                tedsState = eTedsState.TedsAvailableNC;
                            }
                            else
                            {
                                // NotImplemented and UnknownError never reach this switch, because
                                // they make both availability checks false. The default branch
                                // catches any other validation value that has no case here.
                                switch (m_TedsValidation)
                                {
                                    case eTedsValidation.Valid:
                                        // A valid TEDS with a calibration table warning gets its
                                        // own state. SetTedsStatus clears the warning flag when
                                        // warnings are ignored.
                                        tedsState = this.m_HasTedsCalTableWarning ? eTedsState.TedsAvailableOK_CalTableWarning : eTedsState.TedsAvailableOK;
                                        break;

                                    case eTedsValidation.ChecksumInvalid:
                                        tedsState = eTedsState.TedsAvailableNOK_CheckSum;
                                        break;

                                    case eTedsValidation.TedsEmpty:
                                        tedsState = eTedsState.TedsAvailableNOK_Empty;
                                        break;

                                    case eTedsValidation.WrongSensorType:
                                        tedsState = eTedsState.TedsAvailableNOK_WrongType;
                                        break;

                                    case eTedsValidation.TedsBusy:
                                        tedsState = eTedsState.TedsAvailableNOK_Busy;
                                        break;

                                    case eTedsValidation.TedsPresUpLimEqual:
                                        tedsState = eTedsState.TedsAvailableOK_PressureOK;
                                        break;

                                    case eTedsValidation.TedsPresUpLimHigher:
                                        tedsState = eTedsState.TedsAvailableOK_PressureBelow;
                                        break;

                                    case eTedsValidation.TedsPresUpLimLower:
                                        tedsState = eTedsState.TedsAvailableNOK_PressureAbove;
                                        break;

                                    case eTedsValidation.TedsIdOnlyAvailable:
                                        tedsState = eTedsState.TedsAvailable_TidOnly;
                                        break;

                                    default:
                                        tedsState = eTedsState.TedsAvailableNOK_Unknown;
                                        break;
                                }
                            }
                            break;
                        }

                    // This maps the states in the same way as Auto, but onto the Required states.
                    case eTedsUsages.Required:
                        {
                            if (IsTedsAvailable == false && IsTidAvailable == false)
                            {
                                tedsState = eTedsState.TedsRequiredNC;
                            }
                            else
                            {
                                switch (m_TedsValidation)
                                {
                                    case eTedsValidation.Valid:
                                        tedsState = this.m_HasTedsCalTableWarning ? eTedsState.TedsRequiredOK_CalTableWarning : eTedsState.TedsRequiredOK;
                                        break;

                                    case eTedsValidation.ChecksumInvalid:
                                        tedsState = eTedsState.TedsRequiredNOK_CheckSum;
                                        break;

                                    case eTedsValidation.TedsEmpty:
                                        tedsState = eTedsState.TedsRequiredNOK_Empty;
                                        break;

                                    case eTedsValidation.WrongSensorType:
                                        tedsState = eTedsState.TedsRequiredNOK_WrongType;
                                        break;

                                    case eTedsValidation.TedsBusy:
                                        tedsState = eTedsState.TedsRequiredNOK_Busy;
                                        break;

                                    case eTedsValidation.TedsPresUpLimEqual:
                                        tedsState = eTedsState.TedsRequiredOK_PressureOK;
                                        break;

                                    case eTedsValidation.TedsPresUpLimHigher:
                                        tedsState = eTedsState.TedsRequiredOK_PressureBelow;
                                        break;

                                    case eTedsValidation.TedsPresUpLimLower:
                                        tedsState = eTedsState.TedsRequiredNOK_PressureAbove;
                                        break;

                                    case eTedsValidation.TedsIdOnlyAvailable:
                                        tedsState = eTedsState.TedsRequired_TidOnly;
                                        break;

                                    default:
                                        tedsState = eTedsState.TedsRequiredNOK_Unknown;
                                        break;
                                }
                            }
                            break;
                        }

                    case eTedsUsages.Virtual:
                        {
                            // Virtual usage ignores the validation result entirely.
                            tedsState = eTedsState.TedsVirtual;
                            break;
                        }

                    case eTedsUsages.TidOnly:
                        {
                            // TID-only usage looks only at the ID chip. Full TEDS data does not
                            // count.
                            if (IsTidAvailable == false)
                            {
                                tedsState = eTedsState.TidOnlyNC;
                            }
                            else
                            {
                                tedsState = eTedsState.TidOnly;
                            }
                            break;
                        }
                }

                return tedsState;
            }
        }

        public bool HasTedsUsageFlag
        {
            get
            {
                TedsOptions tedsOptions = Sensor?.TedsOptions;
                // This relies on TEDS usages above 0 all meaning TEDS is in use.
                return tedsOptions != null && tedsOptions.TedsUsage > 0;
            }
        }

        public bool IsTedsRequired
        {
            get
            {
                TedsOptions tedsOptions = Sensor?.TedsOptions;
                return tedsOptions != null && tedsOptions.TedsUsage == eTedsUsages.Required;
            }
        }

        public bool IsTedsAuto
        {
            get
            {
                TedsOptions tedsOptions = Sensor?.TedsOptions;
                return tedsOptions != null && tedsOptions.TedsUsage == eTedsUsages.Auto;
            }
        }

        public string TedsNoteText
        {
            get
            {
                return GetTedsNoteText();
            }
        }

        public string ElectricalUnit
        {
            get
            {
                if (IsAnalogInChannel || this.IsFiberChannelActive)
                {
                    // Sensor is not null-checked here. Analog inputs and active fiber channels are
                    // the two kinds whose Sensor comes from a channel, and that channel still has
                    // to carry a sensor object.
                    return Sensor.SensorType.ElectricalUnit.GetLocalizedEnumText();
                }

                return string.Empty;
            }
        }

        public string PhysicalUnit
        {
            get
            {
                if (IsAnalogInChannel || IsFiberChannelActive)
                {
                    // some sensors (i.e., PT), do not return a unit, clear it anyway for the internal physical unit
                    // only handle as 'no unit' if it not a user defined unit (this is not possible in displaying ... factor and offset don't exists)

                    if (Sensor.PhysicalUnit == ePhysicalUnits.User_defined)
                    {
                        return Sensor.PhysicalUnitUser;
                    }

                    // The unit "none" is shown as an empty string. A user-defined unit shows the
                    // user's text.
                    return Sensor.PhysicalUnit == ePhysicalUnits.none ? string.Empty : Sensor.PhysicalUnit.GetLocalizedEnumText();
                }
                else if (IsCanInChannel)
                {
                    // Inactive CAN channels fall through to an empty unit.
                    if (CanInChannel.Active == eActive.On)
                    {
                        // some sensors (i.e., PT), do not return a unit, clear it anyway for the internal physical unit
                        // only handle as 'no unit' if it not a user defined unit (this is not possible in displaying ... factor and offset don't exists)
                        if (CanSensor.PhysicalUnit == ePhysicalUnits.User_defined)
                        {
                            return CanSensor.PhysicalUnitUser;
                        }

                        return CanSensor.PhysicalUnit == ePhysicalUnits.none ? string.Empty : CanSensor.PhysicalUnit.GetLocalizedEnumText();
                    }
                }

                return string.Empty;
            }
        }

        internal OutputUnit OutputUnitObj
        {
            get
            {
                // Checked in this order: analog input, active fiber, function or pin signal,
                // EtherCAT receive. The first one present supplies the unit object.
                if (IsAnalogInChannel)
                {
                    return AnalogInChannel.OutputUnit;
                }
                else if (IsFiberChannelActive)
                {
                    return FiberChannel.OutputUnit;
                }
                else if (this.Signal != null)
                {
                    return this.Signal.OutputUnit;
                }
                else if (this.EtherCatReceiveChannel != null)
                {
                    return this.EtherCatReceiveChannel.OutputUnit;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                if (IsAnalogInChannel)
                {
                    // The output unit is copied through XML in place, in the same order as the
                    // getter. The first match returns.
                    AnalogInChannel.OutputUnit.ConvertFromXML(value.ConvertToXML());
                    return;
                }
                else if (IsFiberChannelActive)
                {
                    FiberChannel.OutputUnit.ConvertFromXML(value.ConvertToXML());
                    return;
                }
                else if (this.Signal != null)
                {
                    this.Signal.OutputUnit.ConvertFromXML(value.ConvertToXML());
                    return;
                }
                else if (this.EtherCatReceiveChannel != null)
                {
                    this.EtherCatReceiveChannel.OutputUnit.ConvertFromXML(value.ConvertToXML());
                }
            }
        }

        public bool HasOutputUnit
        {
            get { return this.OutputUnitObj != null; }
        }

        public bool IsUserUnit
        {
            get
            {
                OutputUnit outputUnit = this.OutputUnitObj;
                if (outputUnit != null)
                {
                    // An output unit, when present, decides the result. Sensor units are checked
                    // only without one.
                    return outputUnit.UnitID == ePhysicalUnits.User_defined;
                }

                if (IsAnalogInChannel || this.IsFiberChannelActive)
                {
                    return Sensor.PhysicalUnit == ePhysicalUnits.User_defined;
                }
                
                return this.IsCanInChannel && this.CanSensor != null && CanSensor.PhysicalUnit == ePhysicalUnits.User_defined;
            }
        }

        public string OutputUnit
        {
            get
            {
                // Invalid signals always show an empty unit.
                if (IsValidSignal)
                {
                    // Precedence: a user-defined output unit's text, then any named output unit,
                    // then the sensor unit of analog or fiber channels. CAN sensor units are used
                    // only when there is no output unit object at all.
                    OutputUnit outputUnit = OutputUnitObj;
                    if (outputUnit != null)
                    {
                        if (outputUnit.UnitID == ePhysicalUnits.User_defined)
                        {
                            return outputUnit.UserText;
                        }

                        if (outputUnit.UnitID != ePhysicalUnits.none)
                        {
                            return outputUnit.UnitID.GetLocalizedEnumText();
                        }

                        // If the output unit is "none", this falls back to the sensor's physical
                        // unit.
                        if (IsAnalogInChannel || this.IsFiberChannel)
                        {
                            // some sensors (i.e., PT), do not return a unit, clear it anyway for the internal physical unit
                            // only handle as 'no unit' if it not a user defined unitLabel (this is not possible in displaying ... factor and offset don't exists)
                            if (this.Sensor.PhysicalUnit == ePhysicalUnits.User_defined)
                            {
                                return this.Sensor.PhysicalUnitUser;
                            }

                            if (this.Sensor.PhysicalUnit != ePhysicalUnits.none)
                            {
                                return this.Sensor.PhysicalUnit.GetLocalizedEnumText();
                            }
                        }
                    }
                    else
                    {
                        if (IsAnalogInChannel || this.IsFiberChannel)
                        {
                            // some sensors (i.e., PT), do not return a unit, clear it anyway for the internal physical unit
                            // only handle as 'no unit' if it not a user defined unit label (this is not possible in displaying ... factor and offset don't exists)
                            if (this.Sensor.PhysicalUnit == ePhysicalUnits.User_defined)
                            {
                                return this.Sensor.PhysicalUnitUser;
                            }

                            if (this.Sensor.PhysicalUnit != ePhysicalUnits.none)
                            {
                                return this.Sensor.PhysicalUnit.GetLocalizedEnumText();
                            }
                        }
                        else if (IsCanInChannel)
                        {
                            // some sensors (i.e., PT), do not return a unit, clear it anyway for the internal physical unit
                            // only handle as 'no unit' if it not a user defined unit label (this is not possible in displaying ... factor and offset don't exists)
                            if (this.CanSensor.PhysicalUnit == ePhysicalUnits.User_defined)
                            {
                                return this.CanSensor.PhysicalUnitUser;
                            }

                            if (this.CanSensor.PhysicalUnit != ePhysicalUnits.none)
                            {
                                return this.CanSensor.PhysicalUnit.GetLocalizedEnumText();
                            }
                        }
                    }
                }

                return string.Empty;
            }
        }

        public double ElectricalMinimum
        {
            get
            {
                CanSensor canSensor = this.CanSensor;
                if (canSensor != null)
                {
                    // the electrical values has to be converted, since they are physical values for CAN sensors
                    var min = canSensor.Min_ - canSensor.ScalingOffset_;
                    var factor = canSensor.ScalingFactor;
                    // For example, Min_ 100, ScalingOffset_ 10 and ScalingFactor 2 give (100 - 10)
                    // / 2 = 45. A missing factor divides by 1, so only the offset is removed.
                    return min / (factor ?? 1.0);
                }

                ISensorCommons commonSensor = GetSensorCommons();
                // Returns NaN when there is no sensor, or when its active type has no common range
                // interface.
                return commonSensor?.ElectricalRange?.Min ?? double.NaN;
            }
        }

        public double ElectricalMaximum
        {
            get
            {
                CanSensor canSensor = this.CanSensor;
                if (canSensor != null)
                {
                    // the electrical values has to be converted, since they are physical values for CAN sensors
                    var max = canSensor.Max_ - canSensor.ScalingOffset_;
                    var factor = canSensor.ScalingFactor;
                    // The same inverse scaling as ElectricalMinimum, applied to the upper limit.
                    // With Max_ 210, ScalingOffset_ 10 and factor 2, the result is 100.
                    return max / (factor ?? 1.0);
                }

                ISensorCommons commonSensor = GetSensorCommons();
                return commonSensor?.ElectricalRange?.Max ?? double.NaN;
            }
        }

        public double PhysicalMinimum
        {
            get
            {
                double min;
                CanSensor canSensor = this.CanSensor;
                if (canSensor != null)
                {
                    // CAN limits are already physical values, so they are taken as they are,
                    // without the scaling used for the electrical range.
                    min = canSensor.Min_;
                }
                else
                {
                    ISensorCommons commonSensor = GetSensorCommons();
                    min = commonSensor?.PhysicalRange?.Min ?? double.NaN;
                }

                // Limits are converted to the output unit only for valid analog-in or fiber
                // signals. CAN and function signals return the raw sensor limit.
                if (!IsValidSignal)
                {
                    return min;
                }

                if (!IsAnalogInChannel && !IsFiberChannel)
                {
                    return min;
                }

                // NaN is skipped so the unit conversion is never called without a real limit.
                if (!double.IsNaN(min))
                {
                    min = ConvertToOutputUnits(min);
                }
                return min;
            }
        }

        public double PhysicalMaximum
        {
            get
            {
                double max;
                CanSensor canSensor = this.CanSensor;
                if (canSensor != null)
                {
                    max = canSensor.Max_;
                }
                else
                {
                    ISensorCommons commonSensor = GetSensorCommons();
                    max = commonSensor?.PhysicalRange?.Max ?? double.NaN;
                }

                if (!IsValidSignal)
                {
                    return max;
                }

                if (!IsAnalogInChannel && !IsFiberChannel)
                {
                    return max;
                }

                if (!double.IsNaN(max))
                {
                    max = ConvertToOutputUnits(max);
                }
                return max;
            }
        }

        public bool IsSpecialParametersAvailable
        {
            get
            {
                if (!this.IsAnalogInChannel)
                {
                    return false;
                }

                // The XML text is searched for a special-parameters element followed by a child
                // element. An element without content does not count.
                if (!Regex.IsMatch(Sensor.SensorType.ConvertToXML(), @"[.\n]*<Special\w*Parameters><[^/][.\n]*"))
                {
                    return false;
                }

                return true;
            }
        }

        public bool IsDriftCompensationParameterAvailable
        {
            get
            {
                if (!this.IsAnalogInChannel)
                {
                    return false;
                }

                // The same XML search approach as the special-parameters check: any
                // DriftCompensation element in the sensor type's XML counts. Needs an analog
                // input, so Sensor is non-null here.
                if (!Regex.IsMatch(Sensor.SensorType.ConvertToXML(), @"[.\n]*<DriftCompensation>[.\n]*"))
                {
                    return false;
                }

                return true;
            }
        }


        public bool IsDriftCompensationSetToDefault
        {
            get
            {
                if (!this.IsDriftCompensationParameterAvailable)
                {
                    // A channel without drift compensation counts as default.
                    return true;
                }

                // The helper result may still be null. That also counts as default, as does a
                // request of None.
                DriftCompensation driftCompensation = SensorHelper.GetDriftCompensationFromSensor(Sensor);
                return driftCompensation == null || driftCompensation.Request.ActiveType == eAdjustmentTypes.None;
            }
        }

        public SELDAVIK.DeviceComponents.eOverloadDetectionMode OverloadDetectionMode
        {
            get
            {
                Sensor sensor = this.Sensor;
                if (sensor != null)
                {
                    return sensor.OverloadDetectionMode;
                }
                // -1 means "no sensor". It is not a defined mode.
                return (SELDAVIK.DeviceComponents.eOverloadDetectionMode)(-1);
            }
            // This writes to Sensor without a check, so it needs an analog-in or active fiber
            // channel.
            set { Sensor.OverloadDetectionMode = value; }
        }
        #endregion

        #region Signal properties
        public int SignalNo
        {
            get { return m_SignalNo; }
        }

        public int ValueIndex
        {
            get { return m_ValueIndex; }
            set { m_ValueIndex = value; }
        }

        public string SignalName
        {
            get
            {
                string signalName = string.Empty;

                // Analog and fiber channels are named after their sync signal. An out-of-range
                // signal number gives an empty name.
                if (IsAnalogInChannel || IsFiberChannel)
                {
                    if (SyncSignal == null)
                    {
                        signalName = string.Empty;
                    }
                    else
                    {
                        // GetNameOrNoName turns an empty name into the placeholder or an empty
                        // string, depending on the static switch.
                        signalName = GetNameOrNoName(SyncSignal.SignalName);
                    }

                }
                else if (IsCanInChannel || this.IsCanTransmitChannel || this.IsCanTransmitMappingMessage || this.IsAnalogOutChannel || this.IsEtherCatReceiveChannel)
                {
                    // Bus and analog-out channels have no own signal name and show the channel
                    // name.
                    signalName = ChannelName;
                }
                else if (IsDigitalIO)
                {
                    if (this.Signal == null)
                    {
                        signalName = string.Empty;
                    }
                    else
                    {
                        signalName = GetNameOrNoName(Signal.SignalName);
                    }
                }
                else if (IsAdditionalFunction)
                {                    
                    // Each function type gives an empty name while the function is off or its
                    // signal is missing. The signal generator is the one exception, handled below.
                    switch (ChannelType)
                    {
                        case eChannelTypes.PeakFunction:
                            if (Signal == null)
                            {
                                signalName = string.Empty;
                            }
                            else if (IsPeakChannelActive == false)
                            {
                                signalName = string.Empty;
                            }
                            else
                            {
                                signalName = GetNameOrNoName(Signal.SignalName);
                            }
                            break;
                        case eChannelTypes.MathFunction:
                            if (Signal == null)
                            {
                                signalName = string.Empty;
                            }
                            else if (IsMathChannelActive == false)
                            {
                                signalName = string.Empty;
                            }
                            else
                            {
                                signalName = GetNameOrNoName(Signal.SignalName);
                            }
                            break;
                        case eChannelTypes.SignalGeneratorFunction:
                            if (Signal == null)
                            {
                                signalName = string.Empty;
                            }
                            else if (IsSignalGeneratorChannelActive == false)
                            {
                                // A switched-off signal generator shows a bracketed Off label
                                // instead of an empty name.
                                signalName = "[" + SELDAVIK.DeviceComponents.eActive.Off.GetLocalizedEnumText() + "]";
                            }
                            else
                            {
                                signalName = GetNameOrNoName(Signal.SignalName);
                            }
                            break;
                        case eChannelTypes.LimitSwitchFunction:
                            if (Signal == null)
                            {
                                signalName = string.Empty;
                            }
                            else if (IsLimitSwitchChannelActive == false)
                            {
                                signalName = string.Empty;
                            }
                            else
                            {
                                signalName = GetNameOrNoName(Signal.SignalName);
                            }
                            break;
                        default:
                            // Unlisted function types show the enum name.
                            signalName = ChannelType.ToString();
                            break;
                    }
                }

                return signalName;
            }
            // The name is written to the sync signal first. CAN and analog-out channels are
            // skipped because their name belongs to the channel.
            internal set
            {
                if (this.SyncSignal != null)
                {
                    this.SyncSignal.SignalName = value;
                }
                else if (!this.IsCanInChannel && !this.IsCanTransmitChannel && !this.IsCanTransmitMappingMessage && !this.IsAnalogOutChannel)
                {
                    if (this.Signal != null)
                    {
                        this.Signal.SignalName = value;
                    }
                    else if (this.IsEtherCatReceiveChannel)
                    {
                        this.EtherCatReceiveChannel.SignalName = value;
                    }
                }
            }
        }

        public string SignalOrChannelName
        {
            get
            {
                if (this.IsAnalogInChannel || this.IsFiberChannel)
                {
                    if (this.SyncSignal == null)
                    {
                        return string.Empty;
                    }

                    if (String.IsNullOrEmpty(this.SyncSignal.SignalName))
                    {
                        // An empty signal name is replaced by "Channel_S<n>", with the signal
                        // number counted from 1. For example, signal 0 of channel "Ch" gives
                        // "Ch_S1".
                        return String.Format("{0}_S{1}", ChannelName, SyncSignal.Number + 1);
                    }

                    return this.SyncSignal.SignalName;
                }
                else if (this.IsCanInChannel)
                {
                    // CAN input channels carry a single signal, so the channel name is used for
                    // both.
                    return ChannelName;
                }
                else if (this.IsDigitalIO)
                {
                    if(this.Signal == null)
                    {
                        return string.Empty;
                    }

                    if(string.IsNullOrEmpty(this.Signal.SignalName))
                    {
                        // Unnamed pins get "D-IN_S<n>" or "D-OUT_S<n>", counted from 1.
                        return this.IsDigitalInChannel ? 
                            string.Format("D-IN_S{0}", this.Signal.Number + 1):
                            string.Format("D-OUT_S{0}", this.Signal.Number + 1);
                    }

                    return this.Signal.SignalName;

                }
                else if (this.IsAdditionalFunction)
                {
                    // This reads Signal without a null check, so function channels need a resolved
                    // signal.
                    if (String.IsNullOrEmpty(this.Signal.SignalName))
                    {
                        // For example, an unnamed signal 0 of an active function gives the No-name
                        // text followed by "_S1" when the static switch is on, or just "_S1" when
                        // it is off or the function is inactive, because SignalName is then empty.
                        return String.Format("{0}_S{1}", SignalName, this.Signal.Number + 1);
                    }

                    return this.SignalName;
                }

                return string.Empty;
            }
        }

        internal SyncSignal SyncSignal
        {
            get
            {
                // Fiber channels have a single sync signal and ignore m_SignalNo. Analog inputs
                // pick one by index, with range checks.
                if (this.IsFiberChannel)
                {
                    return FiberChannel.SyncSignal;
                }
                else if (!this.IsAnalogInChannel)
                {
                    return null;
                }
                else if (m_SignalNo < 0)
                {
                    return null;
                }
                else if (m_SignalNo >= AnalogInChannel.SyncSignals.Length)
                {
                    // A signal number beyond the sync signals is logged and returns null instead
                    // of throwing.
                    CUtil.WriteLog(CUtil.eTraceType.Critical, 0, "Sync signal {0} is not available.", m_SignalNo + 1);
                    return null;
                }
                else
                {
                    return AnalogInChannel.SyncSignals[m_SignalNo];
                }
            }
            set
            {
                SyncSignal syncSignal = this.SyncSignal;
                if (syncSignal != null)
                {
                    // Copies into the resolved sync signal through XML. Nothing happens when no
                    // sync signal resolves.
                    syncSignal.ConvertFromXML(value.ConvertToXML());
                }
            }
        }

        internal AsyncSignal AsyncSignal
        {
            get
            {
                // Only CAN input and EtherCAT receive channels have one, and it is taken from the
                // channel regardless of signal number.
                if (this.IsCanInChannel)
                {
                    return CanInChannel.AsyncSignal;
                }
                else if (this.IsEtherCatReceiveChannel)
                {
                    return EtherCatReceiveChannel.AsyncSignal; 
                }
                else
                {
                    return null;
                }
            }
            set
            {
                AsyncSignal asyncSignal = AsyncSignal;
                if (asyncSignal != null)
                {
                    asyncSignal.ConvertFromXML(value.ConvertToXML());
                }
            }
        }

        internal Signal[] Signals
        {
            get
            {
                // Signal lists exist only for functions and digital pins. Everything else returns
                // null.
                if (!IsAdditionalFunction && !IsDigitalIO)
                {
                    return null;
                }

                switch (ChannelType)
                {
                    case eChannelTypes.MathFunction:
                        if (MathChannel == null)
                        {
                            return null;
                        }

                        // Each math type keeps its signals in its own sub-object. An unknown type
                        // is logged and returns null.
                        switch (MathChannel.MathType.ActiveType)
                        {
                            case eMathTypes.AddMultiply:
                                return MathChannel.MathType.AddMultiply.Signals;
                            case eMathTypes.AngleDifference:
                                return MathChannel.MathType.AngleDifference.Signals;
                            case eMathTypes.Logic:
                                return MathChannel.MathType.Logic.Signals;
                            case eMathTypes.Matrix:
                                return MathChannel.MathType.Matrix.Signals;
                            case eMathTypes.PID:
                                return MathChannel.MathType.PID.Signals;
                            case eMathTypes.RMS:
                                return MathChannel.MathType.RMS.Signals;
                            case eMathTypes.RotationalVibration:
                                return MathChannel.MathType.RotationalVibration.Signals;
                            default:
                                CUtil.WriteLog(CUtil.eTraceType.Warning, 0, "get_Signals - Unknown MathType {0}.", MathChannel.MathType.ActiveType);
                                return null;
                        }

                    case eChannelTypes.PeakFunction:
                        if (this.PeakChannel == null)
                        {
                            return null;
                        }

                        return this.PeakChannel.Signals;

                    case eChannelTypes.SignalGeneratorFunction:
                        if (this.SignalGeneratorChannel == null)
                        {
                            return null;
                        }

                        return SignalGeneratorChannel.Signals;

                    case eChannelTypes.LimitSwitchFunction:
                        if (this.LimitSwitchChannel == null)
                        {
                            return null;
                        }

                        return this.LimitSwitchChannel.Signals;

                    case eChannelTypes.DigitalIn:
                    case eChannelTypes.DigitalOut:
                        if (this.DigitalIOPin == null)
                        {
                            return null;
                        }

                        // A pin carries exactly one signal, wrapped in a one-element array.
                        return new Signal[] { this.DigitalIOPin.Signal };

                    default:
                        return null;
                }
            }
        }

        internal Signal Signal
        {
            get
            {
                // Digital pins return their single signal directly and ignore the signal number.
                if (this.IsDigitalIO)
                {
                    return this.DigitalIOPin.Signal;
                }

                if (!IsAdditionalFunction)
                {
                    return null;
                }
                else if (m_SignalNo < 0)
                {
                    return null;
                }
                else if (Signals == null)
                {
                    return null;
                }

                // Every listed function or pin type uses the same bounds check and log message
                // pattern. A type without a case returns null.
                switch (ChannelType)
                {
                    case eChannelTypes.PeakFunction:
                        // An out-of-range signal number is logged as critical and gives null.
                        if (m_SignalNo >= Signals.Length)
                        {
                            CUtil.WriteLog(CUtil.eTraceType.Critical, 0, "Peak signal {0} is not available.", m_SignalNo + 1);
                            return null;
                        }
                        else
                        {
                            return Signals[m_SignalNo];
                        }

                    case eChannelTypes.MathFunction:
                        if (m_SignalNo >= Signals.Length)
                        {
                            CUtil.WriteLog(CUtil.eTraceType.Critical, 0, "{0} signal {1} is not available.", MathChannel.MathType.ActiveType, m_SignalNo + 1);
                            return null;
                        }
                        else
                        {
                            return Signals[m_SignalNo];
                        }

                    case eChannelTypes.SignalGeneratorFunction:
                        if (m_SignalNo >= Signals.Length)
                        {
                            CUtil.WriteLog(CUtil.eTraceType.Critical, 0, "SignalGenerator signal {0} is not available.", m_SignalNo + 1);
                            return null;
                        }
                        else
                        {
                            return Signals[m_SignalNo];
                        }

                    case eChannelTypes.LimitSwitchFunction:
                        if (m_SignalNo >= Signals.Length)
                        {
                            CUtil.WriteLog(CUtil.eTraceType.Critical, 0, "LimitSwitch signal {0} is not available.", m_SignalNo + 1);
                            return null;
                        }
                        else
                        {
                            return Signals[m_SignalNo];
                        }

                    case eChannelTypes.DigitalIn:
                    case eChannelTypes.DigitalOut:
                        if (m_SignalNo >= Signals.Length)
                        {
                            CUtil.WriteLog(CUtil.eTraceType.Critical, 0, "Pin signal {0} is not available.", m_SignalNo + 1);
                            return null;
                        }
                        else
                        {
                            return Signals[m_SignalNo];
                        }

                    default:
                        return null;
                }
            }
            set
            {
                Signal signal = this.Signal;
                if (signal != null)
                {
                    // An in-place XML copy, so the signal object that other code holds keeps its
                    // identity and picks up the new settings.
                    signal.ConvertFromXML(value.ConvertToXML());
                }
            }
        }

        internal TestSignal TestSignal
        {
            get
            {
                // Analog input is checked before fiber. Other kinds have no test signal.
                if (IsAnalogInChannel) { return AnalogInChannel.TestSignal; }
                if (IsFiberChannel) { return FiberChannel.TestSignal; }
                return null;

            }
            private set
            {
                if (this.IsAnalogInChannel)
                { this.AnalogInChannel.TestSignal.ConvertFromXML(value.ConvertToXML()); }

                if (this.IsFiberChannel)
                { this.FiberChannel.TestSignal.ConvertFromXML(value.ConvertToXML()); }

            }
        }

        public eSignalFormats SignalFormat
        {
            get
            {
                // 255 means "no format". SourceSignalFormat tests for the same value.
                if (!this.IsValidSignal)
                {
                    return (eSignalFormats)255;
                }

                Signal signal = this.Signal;
                if (signal != null)
                {
                    return signal.SignalFormat;
                }

                SyncSignal syncSignal = this.SyncSignal;
                if (syncSignal != null)
                {
                    return syncSignal.SignalFormat;
                }

                AsyncSignal asyncSignal = this.AsyncSignal;
                if (asyncSignal != null)
                {
                    return asyncSignal.SignalFormat;
                }

                return (eSignalFormats)255;
            }
        }

        public eSourceSignalFormats SourceSignalFormat
        {
            get
            {
                if (!IsValidSignal)
                {
                    // 0x80000000 is the "no format" result. It has to be cast unchecked because it
                    // does not fit in a signed int.
                    return unchecked((eSourceSignalFormats)0x80000000);
                }

                // 255 marks "no format found yet". It is compared against below, so it must stay
                // the same as the value SignalFormat returns.
                eSignalFormats signalFormat = (eSignalFormats)255;
                bool isAdditionalMathFunction = false;

                Signal signal = this.Signal;
                if (signal != null)
                {
                    signalFormat = signal.SignalFormat;
                    isAdditionalMathFunction = this.IsLimitSwitchFunction 
                        || this.IsDigitalIO 
                        || (this.MathChannel?.MathType.ActiveType == eMathTypes.Logic);
                }

                SyncSignal syncSignal = this.SyncSignal;
                if (syncSignal != null)
                {
                    signalFormat = syncSignal.SignalFormat;
                }

                // The async signal is checked last, so its format and the function-type flag
                // override any sync or plain signal found before it.
                AsyncSignal asyncSignal = this.AsyncSignal;
                if (asyncSignal != null)
                {
                    signalFormat = asyncSignal.SignalFormat;
                    isAdditionalMathFunction = true;
                }

                if (signalFormat == (eSignalFormats)255)
                {
                    return unchecked((eSourceSignalFormats)0x80000000);
                }

                if (isAdditionalMathFunction)
                {
                    // Function-type signals (limit switch, digital pins, logic math, and
                    // CAN/EtherCAT async signals) get their bit 15 places higher than plain
                    // signals, so both groups fit in one flag set. For example, format 2 gives 1
                    // << 2 = 4 for a plain signal and 1 << 17 = 131072 for a function-type signal.
                    return (eSourceSignalFormats)(1 << (15 + (int)signalFormat));
                }

                return (eSourceSignalFormats)(1 << ((int)signalFormat));
            }
        }

        internal Output Output
        {
            get
            {
                // The output is looked up in this order: sync, then async, then function signal.
                if (this.SyncSignal != null)
                {
                    return this.SyncSignal.Output;
                }

                if (this.AsyncSignal != null)
                {
                    return this.AsyncSignal.Output;
                }

                if (this.Signal != null)
                {
                    return this.Signal.Output;
                }

                return null;
            }
            set
            {
                // Writes are ignored on invalid signals, so switched-off channels keep their
                // output.
                if (!this.IsValidSignal)
                {
                    return;
                }

                if (this.SyncSignal != null)
                {
                    this.SyncSignal.Output = value;
                }
                else if (this.AsyncSignal != null)
                {
                    this.AsyncSignal.Output = value;
                }
                else if (this.Signal != null)
                {
                    this.Signal.Output = value;
                }
            }
        }

        public bool IsValidSignal
        {
            get
            {
                // A channel is invalid when both connector kinds are Off and it is neither a
                // function nor a digital pin.
                if ((this.ConnectorType == SELDAVIK.DeviceComponents.eConnectorTypes.Off) &&
                    ((AdditionalConnectorType == eAdditionalConnectorTypes.Off) &&
                     (IsAdditionalFunction == false) &&
                     (IsDigitalIO == false)))
                {
                    return false;
                }
                else if (this.IsSignalGeneratorFunction)
                {
                    // A signal generator is valid whenever its signal exists, even while switched
                    // off.
                    return this.Signal != null;
                }
                else if (
                        ((this.SyncSignal == null) || ((this.IsAnalogInChannel == false) && (this.IsFiberChannelActive == false))) &&
                         ((this.IsCanInChannelActive == false) || (this.AsyncSignal == null)) &&
                         (this.IsCanTransmitChannelActive == false) &&
                         (this.IsCanTransmitMappingMessageActive == false) &&
                         (IsEtherCatReceiveChannelActive == false) &&
                         (this.IsEtherCatTransmitChannelActive == false) &&
                         (this.IsProfinetTransmitChannelActive == false) &&
                         (this.IsXcpOnEthernetMemoryMappingActive == false) &&
                         (this.IsAnalogOutChannel == false))
                {
                    // This is reached when no sync, async, transmit, XCP or analog-out source
                    // applies. Then only an active function or a digital pin with a resolvable
                    // signal is valid.
                    return (this.IsPeakChannelActive ||
                            this.IsMathChannelActive ||
                            this.IsSignalGeneratorChannelActive ||
                            this.IsLimitSwitchChannelActive ||
                            this.IsDigitalIO) &&
                           this.Signal != null;
                }

                // Valid here are: a sync signal on an analog input or active fiber channel, an
                // active CAN input with an async signal, any active transmit channel, an active
                // XCP map, or an analog output.
                return true;
            }
        }

        public string FilterText
        {
            get
            {
                return GetFilterText();
            }
        }

        public string SourceText
        {
            get
            {
                return GetSourceText();
            }
        }

        public string OutputSettingsText
        {
            get
            {
                return GetOutputSettingsText();
            }
        }

        public string FunctionSettingsText
        {
            get
            {
                return GetFunctionSettingsText();
            }
        }

        public string DigitalIOPinSettingsText
        {
            get
            {
                return GetDigitalIOPinSettingsText();
            }
        }

        public double OutputRate
        {
            get
            {
                if (this.SyncSignal != null)
                {
                    // A sync signal may have no rate and then gives 0. A function or pin signal
                    // always has a rate.
                    return this.SyncSignal.OutputRate ?? 0.0;
                }
                else if (Signal != null)
                {
                    return Signal.OutputRate;
                }

                return 0.0;
            }
        }

        public double SampleRate
        {
            get
            {
                Double value = OutputRate;
                // Async signals report their maximum repeat time here instead of a rate. A null
                // time gives 0.
                if (this.AsyncSignal != null)
                {
                    return this.AsyncSignal.MaxRepTime ?? 0.0;
                }
                else
                {
                    return value;
                }
            }
        }

        public uint Decimals
        {
            get
            {
                if (this.SyncSignal != null)
                {
                    return this.SyncSignal.Decimals;
                }
                else if (this.AsyncSignal != null)
                {
                    return this.AsyncSignal.Decimals;
                }
                else if (this.Signal != null)
                {
                    return this.Signal.Decimals;
                }

                // 8 decimals is the default when no signal is found.
                return 8;
            }
        }

        public string DisplayFormat
        {
            get
            {
                string displayFormat = null;

                // Null for invalid signals, and also when CalcDisplayFormat rejects the decimal
                // count. Callers have to handle both cases.
                if (this.IsValidSignal)
                {
                    displayFormat = CalcDisplayFormat(this.Decimals);
                }

                return displayFormat;
            }
        }

        public string SignalPath
        {
            get
            {
                return this.GetSignalPath();
            }
        }

        public string SignalReference
        {
            get
            {
                return this.GetSignalReference();
            }
        }

        public string InputSignalReference
        {
            get
            {
                return this.GetInputSignalReference();
            }
        }

        public string InputReference
        {
            get
            {
                return this.GetInputReference();
            }
        }

        public int SignalsPerChannel
        {
            get
            {
                // An analog input can have several sync signals. CAN and fiber always have one.
                if (IsAnalogInChannel)
                {
                    return AnalogInChannel.SyncSignals.Length;
                }

                if (IsCanInChannel || IsFiberChannel)
                {
                    return 1;
                }

                if (Signals != null)
                {
                    return Signals.Length;
                }

                return 0;
            }
        }

        public bool IsMatrixFunction
        {
            get
            {
                // IsMathFunction checks only the type, so MathChannel has to resolve before the
                // math type is read.
                return this.IsMathFunction && this.MathChannel.MathType.ActiveType == eMathTypes.Matrix;
            }
        }

        public bool IsWithStatusInfo
        {
            get
            {
                // Status info is offered for analog inputs and fiber channels whether or not they
                // are active.
                return IsAnalogInChannel || this.IsFiberChannel;
            }
        }

        public bool IsWithNotifications
        {
            get
            {
                // This goes through the static XDevices, which must be set before use.
                return XDevices.Device.IsWithNotifications(m_Uuid);
            }
        }
        #endregion

		#region status properties
        public bool IsMeasValInvalid
        {
            // The protected internal setters let derived classes and this assembly update the
            // measurement status. The calibration control switches below have public setters.
            get { return m_IsMeasValInvalid; }
            protected internal set { m_IsMeasValInvalid = value; }
        }

        public bool IsMeasValOverflow
        {
            get { return m_IsMeasValOverflow; }
            protected internal set { m_IsMeasValOverflow = value; }
        }

        public bool IsAutoCalInhibited
        {
            get { return m_IsAutoCalInhibited; }
            protected internal set { m_IsAutoCalInhibited = value; }
        }

        public bool IsShuntCalControlEnabled
        {
            get { return m_IsShuntCalControlEnabled; }
            set { m_IsShuntCalControlEnabled = value; }
        }

        public bool IsExtCalControlEnabled
        {
            get { return m_IsExtCalControlEnabled; }
            set { m_IsExtCalControlEnabled = value; }
        }

        public bool IsChargeAmpResetControlEnabled
        {
            get { return m_IsChargeAmpResetControlEnabled; }
            set { m_IsChargeAmpResetControlEnabled = value; }
        }
        #endregion

        #region manual supply voltage
        public double ManualSensorSupplyVoltage
        {
            get { return m_ManualSensorSupplyVoltage; }
            set { m_ManualSensorSupplyVoltage = value; }
        }
        #endregion

        #region special custom properties (for now these are proxies because XML cannot handle them easily)

        #region MX460
        // MX460 - only 4th connector (index 3) required
        // set extended properties from embedded resources
        public bool IsMX460Connector4
        {
            get
            {
                // Index 3 is the fourth connector.
                return IsMX460 && m_ConnectorNo == 3;
            }
        }

        public bool IsMX460OutputEnable
        {
            // A proxy for the special-parameter output flag of the current sensor type.
            // GetOutputEnabled and SetOutputEnabled do the per-type dispatch.
            get { return GetOutputEnabled(); }
            set { SetOutputEnabled(value); }
        }

        public uint MX460OutputDivisor
        {
            get { return GetOutputDivisor(); }
            set { SetOutputDivisor(value); }
        }

        #endregion

        #region EtherCAT
        public String EtherCatMappingText
        {
            get
            {
                // "N/A" is returned when the channel is not on an EtherCAT connector.
                return EtherCAT == null ? "N/A" : EtherCAT.Mapping.GetLocalizedEnumText();
            }
        }

        #endregion

        #endregion
        #endregion

        #region private helpers
        private string GetNameOrNoName(string channelOrSignalName)
        {
            if (String.IsNullOrEmpty(channelOrSignalName))
            {
                // Empty names show a placeholder only while the static switch is on.
                return ms_ShowEmptyNamesAsUnnamed ? clsSignalData_Resources.No_name : string.Empty;
            }

            return channelOrSignalName;
        }

        /// <summary>
        /// Checked from analog input through additional functions, and the first matching kind
        /// decides. Inactive bus channels give an empty string rather than the placeholder.
        /// </summary>
        private string GetChannelName()
        {
            if (IsAnalogInChannel)
            {
                return GetNameOrNoName(this.AnalogInChannel.ChannelName);
            }

            if (IsFiberChannel)
            {
                return GetNameOrNoName(this.FiberChannel.ChannelName);
            }

            if (IsCanInChannel)
            {
                return GetNameOrNoName(this.CanInChannel.ChannelName);
            }

            if (IsAnalogOutChannel)
            {
                // Analog outputs take their name from the connector identification instead of a
                // channel name.
                return GetNameOrNoName(this.AnalogOutChannel.Identificaton.ConnectorName);
            }

            if (IsCanTransmitChannel)
            {
                CanTransmitChannel canTransmitChannel = this.CanTransmitChannel;
                return (this.IsCanTransmitChannelActive) ? GetNameOrNoName(canTransmitChannel.ChannelName) : string.Empty;
            }

            if (IsCanTransmitMappingMessage)
            {
                CanTransmitMappingMessage canTransmitMappingMessage = this.CanTransmitMappingMessage;
                return this.IsCanTransmitMappingMessageActive ? GetNameOrNoName(canTransmitMappingMessage.ChannelName) : string.Empty;
            }

            if (IsEtherCatReceiveChannel)
            {
                EtherCatReceiveChannel etherCatReceiveChannel = this.EtherCatReceiveChannel;
                return (this.IsEtherCatReceiveChannelActive) ? GetNameOrNoName(etherCatReceiveChannel.SignalName) : string.Empty;
            }

            if (IsEtherCatTransmitChannel)
            {
                // Manual EtherCAT transmit channels show "N/A". Auto or inactive ones show
                // nothing.
                return (this.IsEtherCatTransmitChannelActive) &&
                    (IsEtherCatAuto == false) ?
                        "N/A" : string.Empty;
            }

            if (IsProfinetTransmitChannel)
            {
                Profinet profinet = this.Profinet;
                if (!this.IsProfinetTransmitChannelActive)
                {
                    return string.Empty;
                }
                // Without a device name, the Profinet channel is shown as unnamed instead of
                // ".slot.subslot".
                if (string.IsNullOrEmpty(profinet.DeviceName))
                {
                    return ms_ShowEmptyNamesAsUnnamed ? clsSignalData_Resources.No_name : string.Empty;
                }

                ProfinetTransmitChannel profinetTransmitChannel = this.ProfinetTransmitChannel;
                // The format is "device.slot.subslot", for example "dev.1.2".
                return string.Format("{0}.{1}.{2}", profinet.DeviceName, profinetTransmitChannel.Slot, profinetTransmitChannel.Subslot);
            }

            // SignalName calls back into ChannelName only for bus and analog-out channels, which
            // return before this point, so the two properties never recurse into each other.
            if (IsDigitalIO)
            {
                return SignalName;
            }

            if(IsAdditionalFunction)
            {
                switch (this.ChannelType)
                {
                    case eChannelTypes.PeakFunction:
                    case eChannelTypes.MathFunction:
                    case eChannelTypes.LimitSwitchFunction:
                        return SignalName;

                    default:
                        // Unlisted function types, such as the signal generator, show "?".
                        return "?";
                }
            }
            return String.Empty;
        }

        private string GetGridPath()
        {
            string gridPath;
            // When the channel number is negative, {1} is left out of the format, so no channel
            // index appears. Otherwise the output looks like "1.2 : Module (001234)".
            if (m_ChannelNo < 0)
            {
                gridPath = "{0} : {2} ({3})";
            }
            else
            {
                gridPath = "{0}.{1} : {2} ({3})";
            }

            // " [CCP/XCP]" is appended to the format before formatting. That is why it stays
            // outside the numbered placeholders.
            if (IsCanInChannel || IsCanTransmitChannel || IsCanTransmitMappingMessage)
            {
                if (IsOneEcuInUse)
                {
                    gridPath += " [CCP/XCP]";
                }
            }

            // Additional functions 
            if (IsPeakChannel)
            {
                // For example, math function index 1 on module "Rig" with a UUID ending in 001234
                // gives "M.2 : Rig (001234)".
                return string.Format(gridPath, "P", m_ChannelNo + 1, DeviceName, SignalData.GetUuidInHex6(m_Uuid));
            }
            if (IsMathChannel)
            {
                return string.Format(gridPath, "M", m_ChannelNo + 1, DeviceName, SignalData.GetUuidInHex6(m_Uuid));
            }
            if (IsLimitSwitchChannel)
            {
                return string.Format(gridPath, "L", m_ChannelNo + 1, DeviceName, SignalData.GetUuidInHex6(m_Uuid));
            }

            // Digital pins
            if (IsDigitalInChannel)
            {
                return string.Format(gridPath, "DI", m_ChannelNo + 1, DeviceName, SignalData.GetUuidInHex6(m_Uuid));
            }
            if (IsDigitalOutChannel)
            {
                return string.Format(gridPath, "DO", m_ChannelNo + 1, DeviceName, SignalData.GetUuidInHex6(m_Uuid));
            }

            // plus 2nd connector reference if MX460 4th connector is set as VCO and OUT2 of 2nd connector is set to FixedValue...
            if (this.IsMX460 &&
                this.IsOff == false &&
                this.AnalogInChannel != null &&
                (this.AnalogInChannel.ConnectorSource == m_ConnectorNo) == false)
            {
                // This adds the source connector as a 1-based index when the analog input takes
                // its data from another connector. A null source is shown as 1.
                gridPath += " <- {4}.1";
                return string.Format(gridPath, m_ConnectorNo + 1, m_ChannelNo + 1, DeviceName, SignalData.GetUuidInHex6(m_Uuid), (this.AnalogInChannel.ConnectorSource ?? 0) + 1);
            }

            // Regular and additional connectors use 1-based connector and channel numbers. For
            // example, connector 0 and channel 2 give "1.3 : Rig (001234)".
            return string.Format(gridPath, m_ConnectorNo + 1, m_ChannelNo + 1, DeviceName, SignalData.GetUuidInHex6(m_Uuid));
        }

        private string GetChannelTitle()
        {
            string gridPath;
            if (m_ChannelNo < 0)
            {
                // This mirrors GetGridPath without the module and UUID parts. Negative channel
                // numbers drop the channel index.
                gridPath = "{0} : {2}";
            }
            else
            {
                gridPath = "{0}.{1} : {2}";
            }

            // Additional functions
            if (IsPeakChannel)
            {
                return string.Format(gridPath, "P", m_ChannelNo + 1, SignalName);
            }
            if (IsMathChannel)
            {
                return string.Format(gridPath, "M", m_ChannelNo + 1, SignalName);
            }
            if (IsLimitSwitchChannel)
            {
                return string.Format(gridPath, "L", m_ChannelNo + 1, SignalName);
            }

            // Digital pins
            if (IsDigitalInChannel)
            {
                return string.Format(gridPath, "DI", m_ChannelNo + 1, SignalName);
            }
            if (IsDigitalOutChannel)
            {
                return string.Format(gridPath, "DO", m_ChannelNo + 1, SignalName);
            }

            // For example, connector 1, channel 0 and signal name "Force" give "2.1 : Force".
            return string.Format(gridPath, m_ConnectorNo + 1, m_ChannelNo + 1, SignalName);
        }

        private string GetConnectorPath()
        {
            string connPath = this.UuidInHex6;
            // Connector-based channels get a 1-based connector number. Functions and digital pins
            // get a type suffix instead, because they are all built with connector number 0.
            if (!(m_IsAdditionalFunction || m_IsDigitalIOPins))
            {
                // For example, a UUID ending in 001234 on connector 2 gives "001234.3".
                connPath += string.Format(".{0}", m_ConnectorNo + 1);
            }
            else if (IsDigitalInChannel)
            {
                connPath += ".DI";
            }
            else if (IsDigitalOutChannel)
            {
                connPath += ".DO";
            }
            else if (IsPeakFunction)
            {
                connPath += ".P";
            }
            else if (IsMathFunction)
            {
                connPath += ".M";
            }
            else if (IsSignalGeneratorFunction)
            {
                connPath += ".SG";
            }
            else if (IsLimitSwitchFunction)
            {
                connPath += ".L";
            }

            return connPath;
        }

        private string GetChannelPath()
        {
            string chnlPath = GetConnectorPath();

            // Switched-off channels get no channel index, so the path stops at the connector.
            if (!IsOff)
            {
                chnlPath += string.Format(".{0}", m_ChannelNo + 1);
            }

            return chnlPath;
        }

        private string GetSignalPath()
        {
            string sigPath = GetChannelPath();

            // The signal index is added only when a channel has several signals. This keeps
            // single-signal paths the same as the channel path.
            if (this.IsValidSignal && SignalsPerChannel > 1)
            {
                // For example, "001234.1.1" becomes "001234.1.1.2" for signal 1 of an analog input
                // that has two sync signals.
                sigPath += string.Format(".{0}", m_SignalNo + 1);
            }

            return sigPath;
        }

        /// <summary>
        /// Sensor types take priority over every channel-kind key. The bridge variants combine two
        /// enum names into one key.
        /// </summary>
        private string GetSensorImageKey()
        {
            string key = string.Empty;

            if (Sensor != null)
            {
                Sensor sensor = this.Sensor;

                key = sensor.SensorType.ActiveType.ToString();

                switch (sensor.SensorType.ActiveType)
                {
                    // bridge sensors
                    case eSensorTypes.Bridge:
                        // The bridge type is put in front of the sensor type name to form the
                        // image key.
                        key = sensor.SensorType.Bridge.BridgeType.ToString() + key;
                        break;

                    // For example, bridge type X inserted into "IndBridge" gives "IndXBridge".
                    case eSensorTypes.IndBridge:
                        // The bridge type is inserted after the first three characters of the type
                        // name.
                        key = key.Insert(3, sensor.SensorType.IndBridge.BridgeType.ToString());
                        break;

                    // frequency related sensors
                    case eSensorTypes.LambdaCounter: key = eSensorTypes.IndCounter.ToString(); break;
                    // Variant sensor types share the image of their base type.
                    case eSensorTypes.LambdaFrequency: key = eSensorTypes.IndFrequency.ToString(); break;
                    case eSensorTypes.Advanced_Counter: key = eSensorTypes.Counter.ToString(); break;
                    case eSensorTypes.Advanced_Frequency: key = eSensorTypes.Frequency.ToString(); break;
                }
            }
            else if (this.CanSensor != null)
            {
                key = "CAN";
            }
            else if (IsAnalogOutChannel)
            {
                key = "Voltage";
            }
            else if (this.IsCanTransmitChannel || this.IsCanTransmitMappingMessage)
            {
                key = "CAN";
            }
            else if (this.IsEtherCatTransmitChannel || this.IsEtherCatReceiveChannel)
            {
                key = "EtherCAT";
            }
            else if (this.IsProfinetTransmitChannel)
            {
                key = "Profinet";
            }
            else if (this.IsXcpMemoryMapping)
            {
                key = "XCP";
            }
            else if (this.IsDigitalInChannel)
            {
                key = "DigitalIn";
            }
            else if (this.IsDigitalOutChannel)
            {
                key = "DigitalOut";
            }
            else if (this.IsMathChannel)
            {
                key = "Math";
            }
            else if (this.IsPeakChannel)
            {
                key = "Peak";
            }
            else if (this.IsLimitSwitchChannel)
            {
                key = "LimitSwitch";
            }

            return key;
        }

        private string GetSensorText()
        {
            string text = eActive.Off.GetLocalizedEnumText();

            // When both connector kinds are Off, the text shows Off.
            if (this.ConnectorType == SELDAVIK.DeviceComponents.eConnectorTypes.Off && this.AdditionalConnectorType == eAdditionalConnectorTypes.Off)
            {
                return text;
            }

            if ((this.IsCanInChannel && this.IsCanInChannelActive == false) ||
                (this.IsEtherCatReceiveChannel && this.IsEtherCatReceiveChannelActive == false) ||
                (this.IsFiberChannel && this.IsFiberChannelActive == false))
            {
                return text;
            }

            text = clsSignalData_Resources.No_name;

            // EtherCAT receive is checked before the sensor null test, so it never shows "no
            // sensor".
            if (this.IsEtherCatReceiveChannel) { text = GetSensorText(EtherCatReceiveChannel); }
            else if (this.Sensor == null && this.CanSensor == null)
            {
                text = clsSignalData_Resources.No_sensor;
            }
            else if (this.Sensor != null)
            {
                // The manual supply voltage is passed along so it can be shown when the sensor
                // reports none.
                text = GetSensorText(Sensor, ManualSensorSupplyVoltage);
            }
            else if (this.CanSensor != null)
            {
                text = GetSensorText(CanSensor);
            }

            return text;
        }

        /// <summary>
        /// Unlike GetSensorText, EtherCAT receive channels always give an empty name here.
        /// </summary>
        private string GetSensorName()
        {
            if (this.ConnectorType == SELDAVIK.DeviceComponents.eConnectorTypes.Off && AdditionalConnectorType == eAdditionalConnectorTypes.Off)
            {
                return string.Empty;
            }

            if ((this.IsCanInChannel && this.IsCanInChannelActive == false) ||
                this.IsEtherCatReceiveChannel ||
                (this.IsFiberChannel && this.IsFiberChannelActive == false))
            {
                return string.Empty;
            }

            if (this.Sensor == null && this.CanSensor == null)
            {
                return clsSignalData_Resources.No_sensor;
            }

            string text = clsSignalData_Resources.No_name;

            if (this.Sensor != null)
            {
                text = this.Sensor.Identification.SensorName;
            }
            else if (this.CanSensor != null)
            {
                text = this.CanSensor.SignalName;
            }

            return text;
        }

        /// <summary>
        /// Maps each TedsState to one resource text. None gives an empty note, and
        /// calibration-table warning states share the text of the plain OK state.
        /// </summary>
        private string GetTedsNoteText()
        {
            string noteText = string.Empty;

            switch (TedsState)
            {
                case eTedsState.TedsAvailableNC:
                    noteText = clsSignalData_Resources.Use_TEDS_if_availablebrA_TEDS_sensor_is_bnotb_connected;
                    break;

                case eTedsState.TedsAvailableOK:
                case eTedsState.TedsAvailableOK_CalTableWarning:
                    noteText = clsSignalData_Resources.Use_TEDS_if_availablebrA_TEDS_sensor_is_connected;
                    break;

                case eTedsState.TedsAvailableNOK_CheckSum:
                    noteText = clsSignalData_Resources.Use_TEDS_if_availablebrA_TEDS_sensor_is_connected_but_invalid;
                    break;

                case eTedsState.TedsAvailableNOK_Empty:
                    noteText = clsSignalData_Resources.Use_TEDS_if_availablebrA_TEDS_sensor_is_connected_but_empty;
                    break;

                case eTedsState.TedsAvailableNOK_WrongType:
                    noteText = clsSignalData_Resources.Use_TEDS_if_availablebrA_TEDS_sensor_is_connected_but_wrong_type;
                    break;

                case eTedsState.TedsAvailableNOK_Busy:
                    noteText = clsSignalData_Resources.Use_TEDS_if_availablebrA_TEDS_sensor_is_connected_but_TEDS_data_is_still_being_parsed;
                    break;

                case eTedsState.TedsAvailableOK_PressureOK:
                    noteText = clsSignalData_Resources.Use_TEDS_if_availablebrA_TEDS_sensor_is_connected_and_the_max_pressure_is_equal_to_the_sensor_specification;
                    break;

                case eTedsState.TedsAvailableOK_PressureBelow:
                    noteText = clsSignalData_Resources.Use_TEDS_if_availablebrA_TEDS_sensor_is_connected_and_the_max_pressure_is_below_the_sensor_specification;
                    break;

                case eTedsState.TedsAvailableNOK_PressureAbove:
                    noteText = clsSignalData_Resources.Use_TEDS_if_availablebrA_TEDS_sensor_is_connected_but_the_max_pressure_is_above_the_sensor_specification;
                    break;

                case eTedsState.TedsAvailableNOK_Unknown:
                    // The raw validation value is put into the text, so unknown codes can still be
                    // identified.
                    noteText = string.Format(clsSignalData_Resources.Use_TEDS_if_availablebrA_TEDS_sensor_is_connected_but_the_state_is_unknown_0, (int)m_TedsValidation);
                    break;

                case eTedsState.TedsAvailable_TidOnly:
                    noteText = clsSignalData_Resources.Use_TEDS_if_availablebrA_sensor_is_connected_but_it_has_a_TIDonly_chip_no_TEDS_data;
                    break;

                case eTedsState.TedsRequiredNC:
                    noteText = clsSignalData_Resources.TEDS_requiredbrA_TEDS_sensor_is_bnotb_connected;
                    break;

                case eTedsState.TedsRequiredOK:
                case eTedsState.TedsRequiredOK_CalTableWarning:
                    noteText = clsSignalData_Resources.TEDS_requiredbrA_TEDS_sensor_is_connected;
                    break;

                case eTedsState.TedsRequiredNOK_CheckSum:
                    noteText = clsSignalData_Resources.TEDS_requiredbrA_TEDS_sensor_is_connected_but_invalid;
                    break;

                case eTedsState.TedsRequiredNOK_Empty:
                    noteText = clsSignalData_Resources.TEDS_requiredbrA_TEDS_sensor_is_connected_but_empty;
                    break;

                case eTedsState.TedsRequiredNOK_WrongType:
                    noteText = clsSignalData_Resources.TEDS_requiredbrA_TEDS_sensor_is_connected_but_wrong_type;
                    break;

                case eTedsState.TedsRequiredNOK_Busy:
                    noteText = clsSignalData_Resources.TEDS_requiredbrA_TEDS_sensor_is_connected_but_TEDS_data_is_still_being_parsed;
                    break;

                case eTedsState.TedsRequiredOK_PressureOK:
                    noteText = clsSignalData_Resources.TEDS_requiredbrA_TEDS_sensor_is_connected_and_the_max_pressure_is_equal_to_the_sensor_specification;
                    break;

                case eTedsState.TedsRequiredOK_PressureBelow:
                    noteText = clsSignalData_Resources.TEDS_requiredbrA_TEDS_sensor_is_connected_and_the_max_pressure_is_below_the_sensor_specification;
                    break;

                case eTedsState.TedsRequiredNOK_PressureAbove:
                    noteText = clsSignalData_Resources.TEDS_requiredbrA_TEDS_sensor_is_connected_but_the_max_pressure_is_above_the_sensor_specification;
                    break;

                case eTedsState.TedsRequired_TidOnly:
                    noteText = clsSignalData_Resources.TEDS_requiredbrA_sensor_is_connected_but_it_has_a_TIDonly_chip_no_TEDS_data;
                    break;

                case eTedsState.TedsRequiredNOK_Unknown:
                    noteText = string.Format(clsSignalData_Resources.TEDS_requiredbrA_TEDS_sensor_is_connected_but_the_state_is_unknown_0, (int)m_TedsValidation);
                    break;

                case eTedsState.TedsVirtual:
                    noteText = clsSignalData_Resources.TEDS_virtualbrTEDS_sensor_is_virtual;
                    break;

                case eTedsState.TidOnlyNC:
                    noteText = clsSignalData_Resources.TID_onlybrbNob_sensor_with_TIDonly_chip_connected;
                    break;

                case eTedsState.TidOnly:
                    noteText = clsSignalData_Resources.TID_onlybrA_sensor_with_TIDonly_chip_is_connected;
                    break;
            }

            return noteText;
        }

        private string GetFilterText(object signalObj)
        {
            StringBuilder text = new StringBuilder();
            // The output is read for the whole instance, not for signalObj, so the real-time
            // suffix and the N/A check always refer to this channel's own output.
            Output output = Output;

            SyncSignal syncSignal = signalObj as SyncSignal;
            if (syncSignal != null)
            {
                if (syncSignal.FilterType.ActiveType == eFilterTypes.Unknown)
                {
                    text.Append(clsSignalData_Resources.Filter_NA);
                }
                else if (syncSignal.FilterType.ActiveType == eFilterTypes.None)
                {
                    // With no filter, only the output rate is shown.
                    text.AppendFormat(clsSignalData_Resources.Filter_off__0s, syncSignal.OutputRate);
                }
                else
                {
                    // The format is "<characteristic> <f>Hz @ <rate>/s".
                    text.AppendFormat(
                        "{0} {1}Hz @ {2}/s",
                        syncSignal.FilterType.LowPass.FilterCharacteristic.GetLocalizedEnumText(),
                        syncSignal.FilterType.LowPass.FilterFrequency,
                        syncSignal.OutputRate);
                }
            }
            else
            {
                // Async signals show their format name, plus the repeat time in seconds when it is
                // set, for example "<format> ; 0.5s".
                AsyncSignal asyncSignal = signalObj as AsyncSignal;
                if (asyncSignal != null)
                {
                    // The repeat time is added only when it is set.
                    string format = asyncSignal.MaxRepTime.HasValue ? "{0} ; {1}s" : "{0}";
                    text.AppendFormat(
                        format,
                        asyncSignal.SignalFormat.GetLocalizedEnumText(),
                        asyncSignal.MaxRepTime);
                }
                else
                {
                    FilterType filterType = signalObj as FilterType;
                    if (filterType != null)
                    {
                        if (filterType.ActiveType == eFilterTypes.Unknown)
                        {
                            text.Append(clsSignalData_Resources.Filter_NA);
                        }
                        else if (filterType.ActiveType == eFilterTypes.None)
                        {
                            string tmp = clsSignalData_Resources.Filter_off__0s;
                            // This reuses the "filter off" text, cut before the '@', because a
                            // bare filter has no rate.
                            text.Append(tmp.Remove(tmp.IndexOf('@')).TrimEnd());
                        }
                        else
                        {
                            text.AppendFormat(
                                "{0} {1}Hz",
                                filterType.LowPass.FilterCharacteristic.GetLocalizedEnumText(),
                                filterType.LowPass.FilterFrequency);
                        }
                    }
                    else
                    {
                        Signal signal = signalObj as Signal;
                        if (signal != null)
                        {
                            // Alarm and signal-generator outputs have no rate and show "N/A".
                            if (output != null && output.SignalReference != null &&
                                (output.SignalReference.StartsWith("Alarm_") || output.SignalReference.StartsWith("SignalGenerator_")))
                            {
                                text.Append("N/A");
                            }
                            else
                            {
                                text.AppendFormat("@ {0}/s", signal.OutputRate);
                            }
                        }
                    }
                }
            }

            // The real-time suffix is added after every text type.
            if (output != null && output.RtAvailable)
            {
                text.Append(clsSignalData_Resources.__real_time);
            }

            return text.ToString();
        }

        private string GetFilterText()
        {
            // Functions pass this check even though they have no connector type.
            if (ConnectorType == SELDAVIK.DeviceComponents.eConnectorTypes.Off && AdditionalConnectorType == eAdditionalConnectorTypes.Off && 
                IsMathFunction == false && IsPeakFunction == false && IsLimitSwitchFunction == false)
            {
                return string.Empty;
            }

            // Digital pins have no filter text. Their settings text comes from
            // GetDigitalIOPinSettingsText.
            if (IsDigitalIO)
            {
                return string.Empty;
            }

            if (this.IsCanInChannel && this.IsValidSignal == false)
            {
                return string.Empty;
            }

            // Without any sensor or signal object there is nothing to describe.
            if (Sensor == null && CanSensor == null && Signal == null && AsyncSignal == null)
            {
                return string.Empty;
            }

            // Sync is checked before async, then analog-out, then function signal.
            if (this.SyncSignal != null)
            {
                return GetFilterText(this.SyncSignal);
            }

            if (this.AsyncSignal != null)
            {
                return GetFilterText(this.AsyncSignal);
            }

            if (IsAnalogOutChannel)
            {
                return this.GetFilterText(this.AnalogOutChannel.FilterType);
            }

            if (this.Signal != null)
            {
                return GetFilterText(this.Signal);
            }

            return string.Empty;
        }

        private string GetSourceText()
        {
            // Auto EtherCAT mapping shows the mapping mode instead of a source.
            if (this.IsEtherCatAuto)
            {
                return this.EtherCatMappingText;
            }

            if (IsCanTransmitMappingMessage)
            {
                return this.GetCanTransmitSourcesText();
            }

            StringBuilder text = new StringBuilder();

            if (((this.IsAdditionalConnector || this.IsXcpMemoryMapping) && this.IsOff == false) ||
                IsDigitalOutChannel ||
                IsChannelActive)
            {
                Input input = Input;
                if (input != null)
                {
                    text.Append(GetSourceText(input));
                }
                else if (IsMX410 || IsMX411 || IsMX403)
                {
                    // Connectors is indexed by this instance's connector number, so for an
                    // additional connector this reads the regular connector with the same number,
                    // and it uses that connector's first sync signal.
                    var connector = this.Device.Connectors[m_ConnectorNo];
                    if (connector != null && connector.ActiveType == SELDAVIK.DeviceComponents.eConnectorTypes.AnalogIn)
                    {
                        text.AppendFormat(clsSignalData_Resources.Fixed_0, connector.AnalogInChannel.SyncSignals[0].Output.SignalReference);
                    }
                    else
                    {
                        text.AppendFormat(clsSignalData_Resources.Fixed_0, SELDAVIK.DeviceComponents.eConnectorTypes.Off.GetLocalizedEnumText() );
                    }
                }
            }

            return text.ToString();
        }

        /// <summary>
        /// The format is "signal" or "signal (module)" when a module reference is set.
        /// </summary>
        private static string GetSourceText(object inputObj)
        {
            StringBuilder text = new StringBuilder();

            Input input = inputObj as Input;
            if (input != null)
            {
                text.AppendFormat("{0}", input.SignalReference);
                if (!string.IsNullOrEmpty(input.ModuleReference))
                {
                    text.AppendFormat(" ({0})", input.ModuleReference);
                }
            }
            else
            {
                // This is the fallback when no input object is passed.
                text.Append("1:1 from analog input");
            }

            return text.ToString();
        }

        /// <summary>
        /// Gives Array.ConvertAll in GetCanTransmitSourcesText a method group that turns a source
        /// into text.
        /// </summary>
        private static string GetSourceText(CanTransmitMappingSource source)
        {
            return GetSourceText(source.Input);
        }

        private string GetCanTransmitSourcesText()
        {
            var text = string.Empty;

            // The message is non-null only when a CAN bus resolved, so CanBus is present when the
            // mappings are read.
            var message = this.CanTransmitMappingMessage;
            if (message != null && message.Active == eActive.On)
            {
                var sources = CanBus.CanTransmitMappings.GetAllSources(message, true);
                // The active sources are listed one per line.
                text = string.Join(Environment.NewLine, Array.ConvertAll(sources, GetSourceText));
            }

            return text;
        }

        private string GetOutputSettingsText()
        {
            StringBuilder text = new StringBuilder();

            if (IsOff == false)
            {
                // Only bus, analog-out and XCP channels have output settings text.
                if (IsAdditionalConnector || IsXcpOnEthernet ||
                    ChannelType == eChannelTypes.CanTransmit ||
                    ChannelType == eChannelTypes.CanTransmitMapping )
                {
                    // EtherCAT transmit and Profinet transmit reach this switch through
                    // IsAdditionalConnector. Other additional-connector kinds, such as CAN input
                    // or fiber, have no case and give empty text.
                    switch (this.ChannelType)
                    {
                        case eChannelTypes.AnalogOut:
                            AnalogOutChannel analogOutChannel = AnalogOutChannel;
                            text.Append(analogOutChannel.Mode.GetLocalizedEnumText());
                            if (string.IsNullOrEmpty(GetFilterText(analogOutChannel.FilterType)) == false)
                            {
                                text.AppendFormat(" ; {0}", GetFilterText(analogOutChannel.FilterType));
                            }
                            break;

                        case eChannelTypes.CanTransmit:
                            CanTransmitChannel canTransmitChannel = CanTransmitChannel;

                            if (canTransmitChannel.Active == eActive.On)
                            {
                                if (String.IsNullOrEmpty(canTransmitChannel.ChannelName) == false)
                                {
                                    text.Append(canTransmitChannel.ChannelName);
                                }
                                else
                                {
                                    text.Append(clsSignalData_Resources.No_name);
                                }

                                if (canTransmitChannel.CanTransmitMsg.Identifier.HasValue)
                                {
                                    // The identifier is shown only when set. Extended frames get "
                                    // ext".
                                    text.AppendFormat(" ({0}{1})",
                                        SELDAVIK.DeviceComponents.CUtil.GetCanIdentifier(canTransmitChannel.CanTransmitMsg.Identifier),
                                        (canTransmitChannel.CanTransmitMsg.ExtendedFrame == eExtendedFrame.On) ? " ext" : String.Empty);
                                }
                            }
                            else
                            {
                                text.Append(canTransmitChannel.Active.GetValueOrDefault().GetLocalizedEnumText());
                            }

                            break;

                        case eChannelTypes.CanTransmitMapping:
                            CanTransmitMappingMessage mappingMessage = CanTransmitMappingMessage;

                            if (mappingMessage.Active == eActive.On)
                            {
                                if (String.IsNullOrEmpty(mappingMessage.ChannelName) == false)
                                {
                                    text.Append(mappingMessage.ChannelName);
                                }
                                else
                                {
                                    text.Append(clsSignalData_Resources.No_name);
                                }

                                // For example, an active message named "Msg" with an extended
                                // identifier gives "Msg (<id> ext)". CUtil.GetCanIdentifier
                                // formats the identifier.
                                text.AppendFormat(" ({0}{1})",
                                    SELDAVIK.DeviceComponents.CUtil.GetCanIdentifier(mappingMessage.Identifier),
                                    (mappingMessage.ExtendedFrame == eExtendedFrame.On) ? " ext" : String.Empty);

                                // CAN FD messages get a suffix after the identifier.
                                if (mappingMessage.TransmissionFormat == eCanTransmissionFormat.CanFD)
                                {
                                    text.Append(" (CAN FD)");
                                }
                            }
                            else
                            {
                                text.Append(mappingMessage.Active.GetLocalizedEnumText());
                            }

                            break;

                        case eChannelTypes.EtherCatTransmit:
                            if (IsEtherCatAuto == false)
                            {
                                EtherCatTransmitChannel etherCatTransmitChannel = this.EtherCatTransmitChannel;
                                if (etherCatTransmitChannel.Active == eActive.On)
                                {
                                    text.Append("N/A");
                                }
                                else
                                {
                                    text.Append(etherCatTransmitChannel.Active.GetLocalizedEnumText());
                                }
                            }
                            else
                            {
                                text.Append(this.EtherCatMappingText);
                            }
                            break;

                        case eChannelTypes.ProfinetTransmit:
                            ProfinetTransmitChannel profinetTransmitChannel = this.ProfinetTransmitChannel;
                            if (profinetTransmitChannel.Active == eActive.On)
                            {
                                text.AppendFormat(clsSignalData_Resources.Slot_0__Subslot_1, profinetTransmitChannel.Slot, profinetTransmitChannel.Subslot);
                            }
                            else
                            {
                                text.Append(profinetTransmitChannel.Active.GetLocalizedEnumText());
                            }
                            break;

                        case eChannelTypes.XcpOnEthernetMemoryMapping:
                            MemoryMap memoryMap = this.XcpOnEthernetMemoryMapping;

                            if (memoryMap.Active == eActive.On)
                            {
                                text.AppendFormat(clsSignalData_Resources.Memory_address_0, memoryMap.Address);
                            }
                            else
                            {
                                text.Append(memoryMap.Active.GetLocalizedEnumText());
                            }

                            break;
                    }
                }
            }

            return text.ToString();
        }

        /// <summary>
        /// Signal generator functions have no case and give empty text, as does every non-function
        /// instance.
        /// </summary>
        private string GetFunctionSettingsText()
        {
            StringBuilder text = new StringBuilder();

            if (this.IsAdditionalFunction)
            {
                switch (this.ChannelType)
                {
                    // Peak
                    case eChannelTypes.PeakFunction:
                        if (this.IsPeakChannelActive == false)
                        {
                            text.Append(eActive.Off.GetLocalizedEnumText());
                        }
                        else
                        {
                            text.Append(this.PeakChannel.Type.GetLocalizedEnumText());
                        }
                        break;

                    // Math
                    case eChannelTypes.MathFunction:
                        if (this.IsMathChannelActive == false)
                        {
                            text.Append(eActive.Off.GetLocalizedEnumText());
                        }
                        else
                        {
                            text.Append(this.MathChannel.MathType.ActiveType.GetLocalizedEnumText());

                            switch (this.MathChannel.MathType.ActiveType)
                            {
                                case eMathTypes.PID:
                                    text.AppendFormat(" ; {0} ; {1}",
                                        MathChannel.MathType.PID.Mode.ActiveType.GetLocalizedEnumText(),
                                        MathChannel.MathType.PID.Enable ? 
                                        clsSignalData_Resources.Enabled : 
                                        clsSignalData_Resources.Disabled); 
                                    break;

                                case eMathTypes.RMS:
                                    // For example, an RMS period of 100 appends " ; 100 ms" after
                                    // the localized type name.
                                    text.AppendFormat(" ; {0} ms", MathChannel.MathType.RMS.Period);
                                    break;

                                case eMathTypes.Logic:
                                    // Logic math shows its type and the number of sources.
                                    text.AppendFormat(" ; {0} ; {1} sources",
                                       MathChannel.MathType.Logic.Type.ActiveType.GetLocalizedEnumText(),
                                        MathChannel.MathType.Logic.Count);
                                    break;
                            }
                        }
                        break;

                    // Limit Switch
                    case eChannelTypes.LimitSwitchFunction:
                        if (this.IsLimitSwitchChannelActive == false)
                        {
                            text.Append(eActive.Off.GetLocalizedEnumText());
                        }
                        else
                        {
                            // The format is "direction (level) ; logic".
                            text.Append(this.LimitSwitchChannel.SwitchingDirection.GetLocalizedEnumText());
                            text.AppendFormat(" ({0})", this.LimitSwitchChannel.Level);
                            text.AppendFormat(" ; {0}", this.LimitSwitchChannel.OutputLogic.GetLocalizedEnumText());
                        }
                        break;
                }
            }

            return text.ToString();
        }

        /// <summary>
        /// Output pins add their default state after the polarity. The real-time suffix follows for
        /// both pin modes when it is available.
        /// </summary>
        private string GetDigitalIOPinSettingsText()
        {
            StringBuilder text = new StringBuilder();

            if (IsDigitalIO)
            {
                switch (this.ChannelType)
                {
                    case eChannelTypes.DigitalIn:
                        text.Append(this.DigitalIOPin.DigitalIn.Polarity.GetLocalizedEnumText());
                        break;
                    case eChannelTypes.DigitalOut:
                        text.Append(this.DigitalIOPin.DigitalOut.Polarity.GetLocalizedEnumText());
                        text.AppendFormat(" ; Std. = {0}",
                            this.DigitalIOPin.DigitalOut.Default.GetLocalizedEnumText());
                        break;
                }

                if (this.IsRtAvailable)
                {
                    text.Append(clsSignalData_Resources.__real_time);
                }
            }

            return text.ToString();
        }

        private string GetSignalReference()
        {
            // An empty reference is reported as null, so callers only need a null test.
            Output output = this.Output;
            if (!String.IsNullOrEmpty(output?.SignalReference))
            {
                return output.SignalReference;
            }

            return null;
        }

        /// <summary>
        /// Gets the input signal reference.
        /// </summary>
        /// <returns></returns>
        /// <remarks>
        /// <see cref="Input.SignalReference"/> and <see cref="Output.SignalReference"/> are using
        /// the same values but the <see cref="Input"/> doesn't know its <see cref="SignalData"/> and <see cref="Device"/> object.
        /// So we retrieve the <see cref="Input"/> object from the <see cref="SignalData"/> and will return the <see cref="Input.SignalReference"/> object.
        /// </remarks>
        private string GetInputSignalReference()
        {
            if (!IsValidSignal)
            {
                return null;
            }

            Input input = this.Input;
            if (!String.IsNullOrEmpty(input?.SignalReference))
            {
                return input.SignalReference;
            }

            return null;
        }

        /// <summary>
        /// Gets the input reference.
        /// </summary>
        /// <returns>
        /// Returns the <see cref="Input.SignalReference"/> and <see cref="Input.ModuleReference"/> combination
        /// </returns>
        /// <remarks>
        /// <see cref="Input.SignalReference"/> and <see cref="Output.SignalReference"/> are using
        /// the same values but the <see cref="Input"/> doesn't know its <see cref="SignalData"/> and <see cref="Device"/> object.
        /// So we retrieve the <see cref="Input"/> object from the <see cref="SignalData"/> and will return the combination <see cref="Input.SignalReference"/>
        /// and the <see cref="Input.ModuleReference"/> string.
        /// </remarks>
        private string GetInputReference()
        {
            if (!IsValidSignal)
            {
                return null;
            }

            Input input = this.Input;
            if (input != null)
            {
                if (string.IsNullOrEmpty(input.ModuleReference))
                {
                    return string.Format("{0}", input.SignalReference);
                }
                else
                {
                    return string.Format("{0} ({1})", input.SignalReference, input.ModuleReference);
                }
            }

            return null;
        }

        private bool GetIsNameFromTeds()
        {
            // A channel that is off and inactive never takes its name from TEDS.
            if (this.IsOff && !this.IsChannelActive)
            {
                return false;
            }

            // The function signal is checked before the sync signal.
            if (this.Signal != null)
            {
                return this.Signal.OriginOfName == eOriginOfNameTypes.TedsIfSupported;

            }
            if (this.SyncSignal != null)
            {
                return this.SyncSignal.OriginOfName == eOriginOfNameTypes.TedsIfSupported;
            }

            return false;
        }

        private static string CalcDisplayFormat(UInt32 decimals)
        {
            string displayFormat = null;

            if (decimals <= 10)
            {
                // The result is "0." followed by one zero per decimal. For example, 3 gives
                // "0.000" and 0 gives "0.". More than 10 decimals gives null, so the caller falls
                // back to its own default format.
                displayFormat = "0." + new string('0', (int)decimals);
            }

            return displayFormat;
        }

        /// <summary>
        /// The calibration-table code counts whether it arrives as a warning or as an error. Null
        /// arrays count as containing nothing.
        /// </summary>
        private static bool IsTedsCalTableWarningInTedsErrWarnCodes(eTedsValidationCode[] tedsErrorCodes, eTedsValidationCode[] tedsWarningCodes)
        {
            return ((tedsWarningCodes != null && tedsWarningCodes.Contains(eTedsValidationCode.CalibrationTablePresentInTedsButUnSupported)) ||
                   (tedsErrorCodes != null && tedsErrorCodes.Contains(eTedsValidationCode.CalibrationTablePresentInTedsButUnSupported)));
        }

        #region MX460
        // MX460 - only 4th connector (index 3) required
        // set extended properties from embedded resources
        private bool GetOutputEnabled()
        {
            bool isActive = false;
            // Without special parameters in the sensor XML, output is disabled.
            if (this.IsSpecialParametersAvailable == false)
            {
                return isActive;
            }

            // IsSpecialParametersAvailable implies an analog-input channel, so Sensor is non-null
            // here. Sensor types and PWM modes without a case leave the result false.
            SensorType sensorType = this.Sensor.SensorType;
            switch (sensorType.ActiveType)
            {
                case eSensorTypes.Counter:
                    isActive = sensorType.Counter.SpecialParameters.OutputEnable == eActive.On;
                    break;

                case eSensorTypes.Frequency:
                    isActive = sensorType.Frequency.SpecialParameters.OutputEnable == eActive.On;
                    break;

                case eSensorTypes.IndCounter:
                    isActive = sensorType.IndCounter.SpecialParameters.OutputEnable == eActive.On;
                    break;

                case eSensorTypes.IndFrequency:
                    isActive = sensorType.IndFrequency.SpecialParameters.OutputEnable == eActive.On;
                    break;

                case eSensorTypes.PWM:
                    switch (sensorType.PWM.Mode)
                    {
                        case ePWMMode.PWM:
                            isActive = sensorType.PWM.Pwm.SpecialParameters.OutputEnable == eActive.On;
                            break;

                        case ePWMMode.PulseWidth:
                            isActive = sensorType.PWM.PulseWidth.SpecialParameters.OutputEnable == eActive.On;
                            break;

                        case ePWMMode.Period:
                            isActive = sensorType.PWM.Period.SpecialParameters.OutputEnable == eActive.On;
                            break;
                    }
                    break;
            }

            return isActive;
        }

        private void SetOutputEnabled(bool isActive)
        {
            if (this.IsSpecialParametersAvailable == false)
            {
                return;
            }

            // The same dispatch as GetOutputEnabled. Types and modes without a case are ignored.
            SensorType sensorType = this.Sensor.SensorType;
            switch (sensorType.ActiveType)
            {
                case eSensorTypes.Counter:
                    // Only fields that are already present are set. A null field means the sensor
                    // type does not support it.
                    if (sensorType.Counter.SpecialParameters.OutputEnable != null)
                    {
                        sensorType.Counter.SpecialParameters.OutputEnable = isActive ? eActive.On : eActive.Off;
                    }
                    break;

                case eSensorTypes.Frequency:
                    if (sensorType.Frequency.SpecialParameters.OutputEnable != null)
                    {
                        sensorType.Frequency.SpecialParameters.OutputEnable = isActive ? eActive.On : eActive.Off;
                    }
                    break;

                case eSensorTypes.IndCounter:
                    if (sensorType.IndCounter.SpecialParameters.OutputEnable != null)
                    {
                        sensorType.IndCounter.SpecialParameters.OutputEnable = isActive ? eActive.On : eActive.Off;
                    }
                    break;

                case eSensorTypes.IndFrequency:
                    if (sensorType.IndFrequency.SpecialParameters.OutputEnable != null)
                    {
                        sensorType.IndFrequency.SpecialParameters.OutputEnable = isActive ? eActive.On : eActive.Off;
                    }
                    break;

                case eSensorTypes.PWM:
                    switch (sensorType.PWM.Mode)
                    {
                        case ePWMMode.PWM:
                            if (sensorType.PWM.Pwm.SpecialParameters.OutputEnable != null)
                            {
                                sensorType.PWM.Pwm.SpecialParameters.OutputEnable = isActive ? eActive.On : eActive.Off;
                            }
                            break;

                        case ePWMMode.PulseWidth:
                            if (sensorType.PWM.PulseWidth.SpecialParameters.OutputEnable != null)
                            {
                                sensorType.PWM.PulseWidth.SpecialParameters.OutputEnable = isActive ? eActive.On : eActive.Off;
                            }
                            break;

                        case ePWMMode.Period:
                            if (sensorType.PWM.Period.SpecialParameters.OutputEnable != null)
                            {
                                sensorType.PWM.Period.SpecialParameters.OutputEnable = isActive ? eActive.On : eActive.Off;
                            }
                            break;
                    }
                    break;
            }
        }

        private uint GetOutputDivisor()
        {
            // The divisor defaults to 1, when not set or not supported.
            uint outputDivisor = 1;
            if (this.IsSpecialParametersAvailable == false)
            {
                return outputDivisor;
            }

            SensorType sensorType = this.Sensor.SensorType;
            switch (sensorType.ActiveType)
            {
                case eSensorTypes.Counter:
                    // A stored null gives 1 through the ?? fallback.
                    outputDivisor = sensorType.Counter.SpecialParameters.OutputDivisor ?? 1;
                    break;

                case eSensorTypes.Frequency:
                    outputDivisor = sensorType.Frequency.SpecialParameters.OutputDivisor ?? 1;
                    break;

                case eSensorTypes.IndCounter:
                    outputDivisor = sensorType.IndCounter.SpecialParameters.OutputDivisor ?? 1;
                    break;

                case eSensorTypes.IndFrequency:
                    outputDivisor = sensorType.IndFrequency.SpecialParameters.OutputDivisor ?? 1;
                    break;

                case eSensorTypes.PWM:
                    switch (sensorType.PWM.Mode)
                    {
                        case ePWMMode.PWM:
                            outputDivisor = sensorType.PWM.Pwm.SpecialParameters.OutputDivisor ?? 1;
                            break;

                        case ePWMMode.PulseWidth:
                            outputDivisor = sensorType.PWM.PulseWidth.SpecialParameters.OutputDivisor ?? 1;
                            break;

                        case ePWMMode.Period:
                            outputDivisor = sensorType.PWM.Period.SpecialParameters.OutputDivisor ?? 1;
                            break;
                    }
                    break;
            }

            return outputDivisor;
        }

        private void SetOutputDivisor(uint newDivisor)
        {
            if (this.IsSpecialParametersAvailable == false)
            {
                return;
            }

            SensorType sensorType = this.Sensor.SensorType;
            switch (sensorType.ActiveType)
            {
                case eSensorTypes.Counter:
                    if (sensorType.Counter.SpecialParameters.OutputDivisor != null)
                    {
                        sensorType.Counter.SpecialParameters.OutputDivisor = newDivisor;
                    }
                    break;

                case eSensorTypes.Frequency:
                    if (sensorType.Frequency.SpecialParameters.OutputDivisor != null)
                    {
                        sensorType.Frequency.SpecialParameters.OutputDivisor = newDivisor;
                    }
                    break;

                case eSensorTypes.IndCounter:
                    if (sensorType.IndCounter.SpecialParameters.OutputDivisor != null)
                    {
                        sensorType.IndCounter.SpecialParameters.OutputDivisor = newDivisor;
                    }
                    break;

                case eSensorTypes.IndFrequency:
                    if (sensorType.IndFrequency.SpecialParameters.OutputDivisor != null)
                    {
                        sensorType.IndFrequency.SpecialParameters.OutputDivisor = newDivisor;
                    }
                    break;

                case eSensorTypes.PWM:
                    switch (sensorType.PWM.Mode)
                    {
                        case ePWMMode.PWM:
                            if (sensorType.PWM.Pwm.SpecialParameters.OutputDivisor != null)
                            {
                                sensorType.PWM.Pwm.SpecialParameters.OutputDivisor = newDivisor;
                            }
                            break;

                        case ePWMMode.PulseWidth:
                            if (sensorType.PWM.PulseWidth.SpecialParameters.OutputDivisor != null)
                            {
                                sensorType.PWM.PulseWidth.SpecialParameters.OutputDivisor = newDivisor;
                            }
                            break;

                        case ePWMMode.Period:
                            if (sensorType.PWM.Period.SpecialParameters.OutputDivisor != null)
                            {
                                sensorType.PWM.Period.SpecialParameters.OutputDivisor = newDivisor;
                            }
                            break;
                    }
                    break;
            }
        }
        #endregion

        private ISensorCommons GetSensorCommons()
        {
            // Returns null when there is no sensor or the type has no common range data.
            return this.Sensor?.SensorType.ActiveObject as ISensorCommons;
        }

        private ePhysicalUnits GetPhysUnitID()
        {
            if (this.IsAnalogInChannel || this.IsFiberChannel)
            {
                return this.Sensor.PhysicalUnit;
            }
            else if (this.IsCanInChannel)
            {
                return this.CanSensor.PhysicalUnit;
            }

            // The default value stands for "unknown". ConvertToOutputUnits skips conversion then.
            return default(ePhysicalUnits);
        }

        private ePhysicalUnits GetOutputUnitID()
        {
            // The default value signals "no output unit" to ConvertToOutputUnits, in the same way
            // as in GetPhysUnitID.
            if (this.HasOutputUnit)
            {
                return this.OutputUnitObj.UnitID;
            }

            return default(ePhysicalUnits);
        }

        private double ConvertToOutputUnits(double value)
        {
            ePhysicalUnits physUnitID = this.GetPhysUnitID();
            ePhysicalUnits outUnitID = this.GetOutputUnitID();

            // Conversion happens only when both units are known, differ, and neither is
            // user-defined. A user-defined unit has no known factor, and the default value means
            // no unit could be found.
            if (outUnitID != physUnitID &&
                physUnitID != ePhysicalUnits.User_defined &&
                physUnitID != default(ePhysicalUnits) &&
                outUnitID != ePhysicalUnits.User_defined &&
                outUnitID != default(ePhysicalUnits))
            {
                // Unit ids are passed as ints to the shared XDevices instance, which has to be
                // set.
                value = XDevices.ConvertValue((int)physUnitID, (int)outUnitID, value);
            }

            return value;
        }
        #endregion private helpers

        #region internal helpers
        internal static string GetKey(ulong uuid, eChannelTypes channelType, int connectorNumber, int channelNumber, int signalNumber)
        {
            string channelKey = string.Empty;

            // Each channel type has its own two-letter code, so keys of different kinds never
            // collide, even when the numbers are equal.
            switch (channelType)
            {
                case eChannelTypes.Standard:
                    channelKey = "ST";
                    break;

                case eChannelTypes.AnalogOut:
                    channelKey = "AO";
                    break;

                case eChannelTypes.CanTransmit:
                    channelKey = "CT";
                    break;

                case eChannelTypes.CanTransmitMapping:
                    channelKey = "CM";
                    break;

                case eChannelTypes.EtherCatTransmit:
                    channelKey = "ET";
                    break;

                case eChannelTypes.EtherCatReceive:
                    channelKey = "ER";
                    break;

                case eChannelTypes.ProfinetTransmit:
                    channelKey = "PT";
                    break;

                case eChannelTypes.PeakFunction:
                    channelKey = "PF";
                    break;

                case eChannelTypes.MathFunction:
                    channelKey = "MF";
                    break;

                case eChannelTypes.SignalGeneratorFunction:
                    channelKey = "SF";
                    break;
                case eChannelTypes.LimitSwitchFunction:
                    channelKey = "LF";
                    break;
                case eChannelTypes.DigitalIn:
                    channelKey = "DI";
                    break;
                case eChannelTypes.DigitalOut:
                    channelKey = "DO";
                    break;
                case eChannelTypes.XcpOnEthernetMemoryMapping:
                    channelKey = "XM";
                    break;
                case eChannelTypes.Fiber:
                    channelKey = "FI";
                    break;
                default:
                    break;
            }

            // The key is built as "uuid6.type.connector.channel.signal". For example, uuid
            // ...001234, MathFunction, 0, 2, 1 gives "001234.MF.0.2.1". An unlisted channel type
            // leaves the type part empty.
            return string.Format("{0}.{1}.{2}.{3}.{4}", SignalData.GetUuidInHex6(uuid), channelKey, connectorNumber, channelNumber, signalNumber);
        }

        public static string GetUuidInHex12(ulong uuid)
        {
            // The value is zero-padded to at least twelve uppercase hex digits. For example, 0x1A3
            // gives "0000000001A3".
            return uuid.ToString("X12");
        }

        public static string GetUuidInHex6(ulong uuid)
        {
            // This keeps the last six of the twelve hex digits. For example, 0x0009E5001234
            // becomes "0009E5001234" and then "001234". A value wider than twelve digits keeps
            // everything after the first six characters.
            return uuid.ToString("X12").Substring(6);
        }

        public static string GetModuleName(Device device)
        {
            // device must not be null. DeviceName checks that before calling.
            if (String.IsNullOrEmpty(device.System.ModuleName))
            {
                return clsSignalData_Resources.No_name;
            }

            return device.System.ModuleName;
        }

        public static string GetModuleNameWithUUID(Device device)
        {
            // For example, module "Rig" with a UUID ending in 001234 gives "Rig (001234)".
            return GetModuleName(device) + " (" + GetUuidInHex6(device.UUID) + ")";
        }

        public static string[] GetSignalReferenceTexts(object obj)
        {
            string reference = ";";

            Input input = obj as Input;
            Output output = obj as Output;
            SignalData signalData = obj as SignalData;

            if (input==null && output == null && signalData == null)
            {
                // For drag-and-drop, the object may be a tree node or a data object. The
                // SignalData is taken from the node's tag.
                TreeNode treeNode = obj as TreeNode;
                Node advTreeNode = obj as Node;
                if (treeNode == null)
                {
                    IDataObject iDataObject = obj as IDataObject;
                    if (iDataObject != null)
                    {
                        treeNode = iDataObject.GetData(typeof(TreeNode)) as TreeNode;
                        if (treeNode == null)
                        {
                            advTreeNode = iDataObject.GetData(typeof(Node)) as Node;
                            if (advTreeNode == null)
                            {
                                // The project's own node type is tried after the plain node.
                                advTreeNode = iDataObject.GetData(typeof(SELDAVIKAdvTreeNode)) as SELDAVIKAdvTreeNode;
                            }
                        }
                    }
                }
                if (treeNode != null)
                {
                    signalData = treeNode.Tag as SignalData;
                }
                else
                {
                    if(advTreeNode != null)
                    {
                        signalData = advTreeNode.Tag as SignalData;
                    }
                }
            }

            // The module reference comes first and the signal reference second. For a SignalData,
            // the first part becomes "UUID=" plus twelve hex digits.
            if (input != null)
            {
                reference = string.Format("{0};{1}", input.ModuleReference, input.SignalReference);
            }
            else if (output != null)
            {
                // An Output carries no module reference, so the first part is empty.
                reference = string.Format("{0};{1}", string.Empty, output.SignalReference);
            }
            else if (signalData != null)
            {
                // This needs the signal data to have an output.
                reference = string.Format("UUID={0};{1}", signalData.UuidInHex12, signalData.Output.SignalReference);
            }

            // The result always has at least two parts. With nothing found, ";" gives two empty
            // strings.
            return reference.Split(';');
        }

        /// <summary>
        /// Unlike GetSignalReferenceTexts, tree nodes and data objects are not unpacked here. Only
        /// Input and SignalData are handled.
        /// </summary>
        public static string[] GetInputReferenceTexts(object obj)
        {
            string reference = ";";

            Input input = obj as Input;
            SignalData signalData = obj as SignalData;

            if (input != null)
            {
                reference = string.Format("{0};{1}", input.ModuleReference, input.SignalReference);
            }
            else if (signalData != null)
            {
                // Create new Input object - will be defined below
                input = signalData.Input;

                // Special case (MX410)
                bool isMx410AdditionalIn = (input == null && signalData.IsMX410 && signalData.IsAdditionalConnector);
                // create Input
                if (isMx410AdditionalIn)
                {
                    // An empty Input is created so that the UUID and reference steps below still
                    // run for this case.
                    input = new Input();
                }

                // Define device hex and signal reference
                if (input != null)
                {
                    // get UUID of input
                    ulong uuid = CUtil.GetUuid(input.ModuleReference, signalData.UUID);

                    // Additional MX4xx module special case
                    string signalReference = input.SignalReference;
                    // The UUID comes from the input's module reference through CUtil.GetUuid,
                    // which is also given this signal's own UUID.
                    if (isMx410AdditionalIn)
                    {
                        Connector conn = signalData.Device.Connectors[signalData.ConnectorNo];
                        // The first sync signal of the same-numbered analog connector is the
                        // source.
                        if (conn != null && conn.ActiveType == SELDAVIK.DeviceComponents.eConnectorTypes.AnalogIn && conn.AnalogInChannel != null && conn.AnalogInChannel.SyncSignals.Length > 0)
                        {
                            signalReference = conn.AnalogInChannel.SyncSignals[0].Output.SignalReference;
                        }
                    }

                    // Store input references
                    reference = string.Format("UUID={0};{1}", SignalData.GetUuidInHex12(uuid), signalReference);
                }
            }

            return reference.Split(';');
        }

        public bool CheckIfSensorIsSupported(object sensorObj)
        {
            // Objects that are not a Sensor are never supported.
            Sensor sensor = sensorObj as Sensor;
            if (sensor != null)
            {
                Device device = this.Device;
                // Device lookup failures are logged. They count as unsupported.
                try
                {
                    if (device.ContainsFeature(m_ConnectorNo, sensor.SensorType.ActiveType))
                    {
                        return true;
                    }
                }
                catch (Exception ex)
                {
                    CUtil.WriteLog(CUtil.eTraceType.Error, 0, "Error checking for supported sensor type: {0}", ex.Message);
                }
            }

            return false;
        }

        public bool ContainsFeature(Enum feature)
        {
            // Asks the device about this instance's connector number, so the device has to be
            // present.
            return this.Device.ContainsFeature(this.ConnectorNo, feature);
        }

        public void SetTedsUsage(int flag)
        {
            TedsOptions tedsOptions = this.Sensor?.TedsOptions;
            if (tedsOptions != null)
            {
                // The int is cast without a range check, so it has to be a defined eTedsUsages
                // value. Without a sensor only the cache is reset.
                tedsOptions.TedsUsage = (eTedsUsages)flag;
            }

            // A new usage resets the cached TID and hash, so the next read is treated as new.
            m_BinTedsTid = null;
            m_BinTedsHash = int.MinValue;
        }

        public void ClearTedsStatus()
        {
            // Resetting to NotImplemented makes IsTedsAvailable false. Under Auto usage, TedsState
            // then reports TedsAvailableNC.
            SetTedsStatus(eTedsValidation.NotImplemented, null, null);
        }

        public void SetTedsStatus(eTedsValidation tedsValidation, eTedsValidationCode[] tedsErrorCodes, eTedsValidationCode[] tedsWarningCodes)
        {
            // HasTedsUsageFlag is read at call time, so the warning flag reflects the usage set
            // before this call. Changing the usage later does not recompute it.
            m_TedsValidation = tedsValidation;
            m_TedsErrorCodes = tedsErrorCodes;
            m_TedsWarningCodes = tedsWarningCodes;

            // The warning is ignored when the global switch is on or TEDS is not in use.
            if (ms_IsIgnoreTedsCalTableWarning || this.HasTedsUsageFlag == false)
            {
                this.m_HasTedsCalTableWarning = false;
            }
            else
            {
                this.m_HasTedsCalTableWarning = IsTedsCalTableWarningInTedsErrWarnCodes(tedsErrorCodes, tedsWarningCodes);
            }
           
        }

        internal static eConnectorTypes GetConnectorType(SELDAVIK.DeviceComponents.eConnectorTypes connectorType)
        {
            var type = eConnectorTypes.Unknown;

            // Unlisted connector types map to Unknown.
            switch (connectorType)
            {
                case SELDAVIK.DeviceComponents.eConnectorTypes.AnalogIn:
                    type = eConnectorTypes.AIn;
                    break;

                case SELDAVIK.DeviceComponents.eConnectorTypes.CanBus:
                    type = eConnectorTypes.CanBus;
                    break;

                case SELDAVIK.DeviceComponents.eConnectorTypes.Off:
                    type = eConnectorTypes.Off;
                    break;
            }

            return type;
        }

        internal static eConnectorTypes GetConnectorType(eAdditionalConnectorTypes connectorType)
        {
            var type = eConnectorTypes.Unknown;

            switch (connectorType)
            {
                case eAdditionalConnectorTypes.AnalogOut:
                    type = eConnectorTypes.AOut;
                    break;

                case eAdditionalConnectorTypes.CanBus:
                    type = eConnectorTypes.CanBus;
                    break;

                case eAdditionalConnectorTypes.EtherCAT:
                    type = eConnectorTypes.EtherCAT;
                    break;

                case eAdditionalConnectorTypes.Profinet:
                    type = eConnectorTypes.ProfinetTrans;
                    break;

                case eAdditionalConnectorTypes.XcpOnEthernet:
                    type = eConnectorTypes.XcpOnEthernet;
                    break;

                case eAdditionalConnectorTypes.DigitalIO:
                    type = eConnectorTypes.DigitalIO;
                    break;

                case eAdditionalConnectorTypes.Fiber:
                    type = eConnectorTypes.Fiber;
                    break;

                case eAdditionalConnectorTypes.Off:
                    type = eConnectorTypes.Off;
                    break;
            }

            return type;
        }

        internal static eAdditionalConnectorTypes GetAdditionalConnectorType(eConnectorTypes connectorType)
        {
            // -1 means "no matching type". HighSpeedMode has no counterpart.
            eAdditionalConnectorTypes type = unchecked((eAdditionalConnectorTypes)(-1));

            switch (connectorType)
            {
                case eConnectorTypes.AOut:
                    type = eAdditionalConnectorTypes.AnalogOut;
                    break;

                // Both CanBus and CanTrans map back to the same additional type, so a round trip
                // from CanTrans comes back as CanBus.
                case eConnectorTypes.CanBus:
                case eConnectorTypes.CanTrans:
                    type = eAdditionalConnectorTypes.CanBus;
                    break;

                case eConnectorTypes.EtherCAT:
                    type = eAdditionalConnectorTypes.EtherCAT;
                    break;

                case eConnectorTypes.ProfinetTrans:
                    type = eAdditionalConnectorTypes.Profinet;
                    break;

                case eConnectorTypes.XcpOnEthernet:
                    type = eAdditionalConnectorTypes.XcpOnEthernet;
                    break;

                case eConnectorTypes.DigitalIO:
                    type = eAdditionalConnectorTypes.DigitalIO;
                    break;

                case eConnectorTypes.Off:
                    type = eAdditionalConnectorTypes.Off;
                    break;

                case eConnectorTypes.HighSpeedMode:
                default:
                    break;
            }

            return type;
        }

        public static string GetSensorText(object sensorObj, double manualSupplyVoltage=0d)
        {
            // Unknown objects return the "No name" text.
            string text = clsSignalData_Resources.No_name;

            Sensor sensor = sensorObj as Sensor;
            if (sensor != null)
            {
                string electricalUnit = sensor.SensorType.ElectricalUnit.GetLocalizedEnumText();
                text = sensor.SensorType.ActiveType.GetLocalizedEnumText();

                switch (sensor.SensorType.ActiveType)
                {
                    // bridge sensors
                    case eSensorTypes.Bridge:
                        {
                            text = sensor.SensorType.Bridge.BridgeType.GetLocalizedEnumText();
                            text = text + "; " + sensor.SensorType.Bridge.ExciteFrequency.GetLocalizedEnumText();
                            // For example, bridge type A, excitation B, maximum 2 and electrical
                            // unit U give "A; B; (2 U el.)".
                            text += string.Format("; ({0} {1} el.)", sensor.SensorType.Bridge.MaxElectrical, electricalUnit);
                            break;
                        }

                    case eSensorTypes.Counter:
                        {
                            if (sensor.SensorType.Counter.PulsesPerRound != null)
                            {
                                if (sensor.SensorType.Counter.PulsesPerRound.Value != 0)
                                {
                                    // Pulses per round is shown only when it is nonzero.
                                    text += string.Format("; 0..{0}", sensor.SensorType.Counter.PulsesPerRound);
                                }
                            }

                            if (sensor.SensorType.Counter.IndexEnabled == true)
                            {
                                if (sensor.SensorType.Counter.IndexDivisor != null)
                                {
                                    // The ÷ suffix is added only when indexing is enabled and a
                                    // divisor is set.
                                    text += string.Format("; ÷{0}", sensor.SensorType.Counter.IndexDivisor);
                                }
                            }

                            if (sensor.SensorType.Counter.Signal2Enabled != eS2Enable.Off)
                            {
                                // Only the first letter of the S2 mode is shown.
                                text += string.Format("; S2{0}", sensor.SensorType.Counter.Signal2Enabled.ToString()[0]);
                            }

                            if (sensor.SensorType.Counter.QuadratureSignalEnabled != null)
                            {
                                // The ×4 suffix is added only for an explicit true. Null and false
                                // add nothing.
                                if (sensor.SensorType.Counter.QuadratureSignalEnabled.Value == true)
                                {
                                    text += "; ×4";
                                }
                            }

                            break;
                        }

                    case eSensorTypes.Current:
                        {
                            text += string.Format("; {0} {1}", sensor.SensorType.Current.MaxElectrical, electricalUnit);
                            break;
                        }

                    case eSensorTypes.Frequency:
                        {
                            text += string.Format("; {0} {1}", sensor.SensorType.Frequency.MaxElectrical, electricalUnit);
                            break;
                        }

                    case eSensorTypes.IndFrequency:
                        {
                            text += string.Format("; {0} {1}", sensor.SensorType.IndFrequency.MaxElectrical, electricalUnit);
                            break;
                        }

                    case eSensorTypes.IndBridge:
                        {
                            text = string.Format(clsSignalData_Resources.Inductive_0, sensor.SensorType.IndBridge.BridgeType.GetLocalizedEnumText());
                            text = text + "; " + sensor.SensorType.IndBridge.ExciteFrequency.GetLocalizedEnumText();
                            text += string.Format("; ({0} {1} el.)", sensor.SensorType.IndBridge.MaxElectrical, electricalUnit);
                            break;
                        }

                    case eSensorTypes.IRIG:
                        {
                            text = text + "; " + sensor.SensorType.IRIG.Format.GetLocalizedEnumText();
                            break;
                        }

                    case eSensorTypes.Pressure:
                        {
                            text += string.Format("; {0} {1}", sensor.SensorType.Pressure.MaxPressure, electricalUnit);
                            text = text + "; " + sensor.SensorType.Pressure.PressureType.GetLocalizedEnumText();
                            break;
                        }

                    case eSensorTypes.Pt:
                        {
                            text = text + "; " + sensor.SensorType.Pt.PtType.GetLocalizedEnumText();
                            break;
                        }

                    case eSensorTypes.PWM:
                        {
                            text = text + "; " + sensor.SensorType.PWM.Mode.GetLocalizedEnumText();
                            switch (sensor.SensorType.PWM.Mode)
                            {
                                case ePWMMode.PulseWidth:
                                    {
                                        text += string.Format("; {0} {1}", sensor.SensorType.PWM.PulseWidth.MaxElectrical, electricalUnit);
                                        break;
                                    }

                                case ePWMMode.Period:
                                    {
                                        text += string.Format("; {0} {1}", sensor.SensorType.PWM.Period.MaxElectrical, electricalUnit);
                                        break;
                                    }
                            }

                            break;
                        }

                    case eSensorTypes.Resistor:
                        {
                            text += string.Format("; {0} {1}", sensor.SensorType.Resistor.MaxElectrical, electricalUnit);
                            break;
                        }

                    case eSensorTypes.ThermoCouple:
                        {
                            // Thermocouples replace the sensor type name with the thermocouple
                            // type alone.
                            text = sensor.SensorType.ThermoCouple.ThermoCoupleType.GetLocalizedEnumText();
                            break;
                        }

                    case eSensorTypes.Voltage:
                        {
                            text += string.Format("; {0} {1}", sensor.SensorType.Voltage.MaxElectrical, electricalUnit);
                            break;
                        }

                    case eSensorTypes.OpticalWavelength:
                        {
                            text = text + "; " + sensor.SensorType.OpticalWavelength.Type.GetLocalizedEnumText();
                            break;
                        }

                }

                // A reported supply voltage is shown in single brackets. A manual value is shown
                // in double brackets, as a fallback.
                if (sensor.Supply!=null && sensor.Supply != 0.0)
                {
                    text += string.Format("; [{0} V]", sensor.Supply);
                }
                else if(manualSupplyVoltage!=0.0)
                {
                    text += string.Format("; [[{0} V]]", manualSupplyVoltage);
                }

                DriftCompensation driftCompensation = SensorHelper.GetDriftCompensationFromSensor(sensor);
                // A note is added when drift compensation was requested but is currently off.
                if(driftCompensation != null 
                    && driftCompensation.Request.ActiveType != eAdjustmentTypes.None
                    && driftCompensation.CurrentState.ActiveType == eAdjustmentTypes.Off)
                {
                    text += string.Format("; ({0})", driftCompensation.CurrentState.ActiveType);
                }
            }
            else
            {
                CanSensor canSensor = sensorObj as CanSensor;
                if (canSensor != null)
                {
                    // CAN sensors show the CAN signal label, the identifier and the frame kind.
                    text = clsSignalData_Resources.CAN_signal;
                    string id = SELDAVIK.DeviceComponents.CUtil.GetCanIdentifier(canSensor.Identifier);
                    text += " (" + id + "); " + canSensor.ExtendedFrame.GetLocalizedEnumText();
                }
                else
                {
                    EtherCatReceiveChannel etherCatReceiveChannel = sensorObj as EtherCatReceiveChannel;
                    if (etherCatReceiveChannel != null)
                    {
                        // The number is shown counted from 1 as four hex digits. For example, 9
                        // becomes "0x000A".
                        text = string.Format("EtherCAT signal (0x{0:X4})", etherCatReceiveChannel.Number + 1);
                    }
                }
            }

            return text;
        }
        #endregion internal helpers
    }
}
