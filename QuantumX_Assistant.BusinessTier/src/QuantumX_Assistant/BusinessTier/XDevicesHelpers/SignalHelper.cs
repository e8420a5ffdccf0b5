/*
 * Manages signal settings of connected measurement devices. It finds SignalData entries by module
 * and signal reference, writes changes (signal objects, names, units, source references, decimals,
 * test and calibration states) to the device through QXSystem, reads the result back into the
 * local objects, and redraws grid rows through a SetSignalDataDelegate. The six lists are supplied
 * from outside: lookups search the full lists, while row redraws index into the active lists. When
 * m_XDevices.IsDoMultipleSettings is set, most setters only stage changes locally after
 * CheckAddMultipleSettings. Device errors go to m_XDevices.ProcessProblems.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Media;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using FarPoint.Win.Spread;
using SELDAVIK.DeviceComponents;
using SELDAVIK.DeviceComponents.BaseClasses;
using SELDAVIK.Modules;
using SELDAVIK.QuantumX;
using SELDAVIK.QuantumX_Assistant.BusinessTier.Extensions;
using SELDAVIK.QuantumX_Assistant.BusinessTier.Modules;
using Math = SELDAVIK.DeviceComponents.Math;

namespace SELDAVIK.QuantumX_Assistant.BusinessTier.XDevicesHelpers
{
    /// <summary>
    /// Helper bound to one XDevices instance. Most methods rely on it for error reporting
    /// (ProcessProblems), the status text, alerts, the list tree, the channel and connector
    /// helpers, and the multiple-settings mode. The constructor does not check it, so a null owner
    /// fails only when such a member is first used.
    /// </summary>
    public class SignalHelper
    {
        #region Fields

        #region Private

        /// <summary>
        /// Owner object, set once by the constructor. Every device-facing method reads
        /// IsDoMultipleSettings from it to choose between an immediate device write and local
        /// staging.
        /// </summary>
        private readonly XDevices m_XDevices;
        /// <summary>
        /// Full lists of standard, additional-function and digital I/O signals. FindSignalData
        /// searches them in this order, and the duplicate-name searches combine all three. Each may
        /// be null until assigned through its property; the static lookup then returns null instead
        /// of throwing.
        /// </summary>
        private List<SignalData> m_SignalDatas;
        private List<SignalData> m_FunctionalSignalDatas;
        private List<SignalData> m_DigitalIOSignalDatas;
        /// <summary>
        /// Active counterparts that map a SignalData to grid rows. The redraw code takes IndexOf in
        /// these lists and subtracts SignalNo. It therefore assumes that the signals of one channel
        /// are stored next to each other, start with SignalNo 0, and follow the same order as their
        /// grid rows.
        /// </summary>
        private List<SignalData> m_ActiveSignalDatas;
        private List<SignalData> m_ActiveFunctionalSignalDatas;
        private List<SignalData> m_ActiveDigitalIOSignalDatas;

        /// <summary>
        /// Used by GetSourceTextFromRef to cut a pasted or typed source text down to its first
        /// line, at either a carriage return or a line feed.
        /// </summary>
        private readonly char[] LINE_DELIMITERS = new[] { '\r', '\n' };
        #endregion Private
        #endregion Fields

        /// <summary>
        /// Selects the accepted source formats when a target has no Input object of its own.
        /// GetAcceptedSourceSignalFormats maps Analog through PeakModes to an eOutputType;
        /// OtherNonOff, OnlyPhysicalInputs, Both and Passive have no case there. PeakModes also
        /// redirects the Input lookup to the peak-mode input of a peak channel.
        /// </summary>
        public enum eConnectorOffInputType
        {
            Analog = 0,
            CAN = 1,
            EtherCAT = 2,
            Profinet = 3,
            XcpOnEthernet = 4,
            DigitalOut = 5,
            OtherNonOff = 6,
            PeakModes = 7,
            OnlyPhysicalInputs = 8,
            Both = 9,
            Passive = 10
        }

        /// <summary>
        /// Speed of the CAN FD data phase, carried in SourceActionParameters; -1 marks a value that
        /// is not known.
        /// </summary>
        public enum eCanFDDataPhaseSpeed
        {
            Unknown = -1,
            Slow = 0,
            Fast = 1
        }

        /// <summary>
        /// Frame format of a CAN transmission. CanFD switches MaxMessageByteCount to the FD byte
        /// limit.
        /// </summary>
        public enum eCanTransmissionFormat
        {
            Unknown = -1,
            Classic = 0,
            CanFD = 1
        }

        /// <summary>
        /// Data format of a mapped CAN signal. It travels inside SourceActionParameters to the
        /// mapping code of SignalData.
        /// </summary>
        public enum eCanDataFormat
        {
            Unknown = -1,
            Signed = 0,
            Unsigned = 1,
            IeeeFloat = 2,
            IeeeDouble = 3,
            Boolean = 4
        }

        /// <summary>
        /// How existing CAN mapping sources are treated. In RemoveSignalReference, Replace resets
        /// every mapping source and Map resets none. ReplaceNumber resets the source at index
        /// (int)sourceAction - 2, that is 2 - 2 = 0, the first active source.
        /// </summary>
        public enum eSourceAction
        {
            Map = 0,
            Replace = 1,
            ReplaceNumber = 2
        }

        /// <summary>
        /// Options for binding a source to a CAN transmit mapping or a Profinet channel.
        /// SetSignalReference creates a default instance when the caller passes null, so these
        /// defaults are what an unparameterized call uses.
        /// </summary>
        public class SourceActionParameters
        {
            /// <summary>
            /// The defaults describe a classic CAN frame with a slow data phase, Intel byte order
            /// and a 32-bit IEEE float signal, no multiple mapping, and no preferred Profinet start
            /// slot (-1).
            /// </summary>
            public SourceActionParameters()
            {
                SourceAction = eSourceAction.Map;
                IsMultiple = false;
                CanTransmissionFormat = eCanTransmissionFormat.Classic;
                CanFDDataPhaseSpeed = eCanFDDataPhaseSpeed.Slow;
                IsIntelFormat = true;
                CanDataFormat = eCanDataFormat.IeeeFloat;
                CanSignalLength = 32;
                ProfinetStartSlot = -1;
            }

            public eSourceAction SourceAction { get; set; }

            public bool IsMultiple { get; set; }

            public eCanTransmissionFormat CanTransmissionFormat { get; set; }

            public eCanFDDataPhaseSpeed CanFDDataPhaseSpeed { get; set; }

            /// <summary>
            /// Recomputed on every read from the current transmission format, so changing
            /// CanTransmissionFormat changes the limit at once. BitMaskMapping supplies the byte
            /// count for classic and FD frames.
            /// </summary>
            public int MaxMessageByteCount => (int)BitMaskMapping.GetMaxByteCount(
                CanTransmissionFormat == eCanTransmissionFormat.CanFD);

            public bool IsIntelFormat { get; set; }

            public eCanDataFormat CanDataFormat { get; set; }

            /// <summary>
            /// Bit length handed to FindExistingOrFreeSource when a mapping source is searched,
            /// both in immediate and in staged mode.
            /// </summary>
            public int CanSignalLength { get; set; }

            /// <summary>
            /// Start slot passed to DetermineSlotParameters when a Profinet slot is recomputed; -1
            /// is the value the constructor leaves when no slot is chosen.
            /// </summary>
            public int ProfinetStartSlot { get; set; }
        }

        #region Constructors

        /// <summary>
        /// The signal lists are not created here. They stay null until assigned through the
        /// properties, and until then every lookup returns null.
        /// </summary>
        public SignalHelper(XDevices xDevices)
        {
            m_XDevices = xDevices;
        }
        #endregion Constructors

        #region Properties
        /// <summary>
        /// The list instances are stored as given, with no copy, so later changes the caller makes
        /// to a list are seen by every lookup and redraw here.
        /// </summary>
        public List<SignalData> SignalDatas
        {
            get => m_SignalDatas;
            set => m_SignalDatas = value;
        }

        public List<SignalData> FunctionalSignalDatas
        {
            get => m_FunctionalSignalDatas;
            set => m_FunctionalSignalDatas = value;
        }

        public List<SignalData> DigitalIOSignalDatas
        {
            get => m_DigitalIOSignalDatas;
            set => m_DigitalIOSignalDatas = value;
        }

        public List<SignalData> ActiveSignalDatas
        {
            get => m_ActiveSignalDatas;
            set => m_ActiveSignalDatas = value;
        }

        public List<SignalData> ActiveFunctionalSignalDatas
        {
            get => m_ActiveFunctionalSignalDatas;
            set => m_ActiveFunctionalSignalDatas = value;
        }

        public List<SignalData> ActiveDigitalIOSignalDatas
        {
            get => m_ActiveDigitalIOSignalDatas;
            set => m_ActiveDigitalIOSignalDatas = value;
        }
        #endregion


        #region Methods
        #region Helper Methods

        #region DataType related

        #region Finding

        /// <summary>
        /// Linear search of one list. It returns the first entry whose 12-digit hex UUID text ends
        /// with moduleRef and whose SignalReference equals signalRef exactly (case-sensitive), or
        /// null. A null list gives null instead of throwing.
        /// </summary>
        private static SignalData FindSignalData(List<SignalData> signalDatas,
                                                 string moduleRef,
                                                 string signalRef)
        {
            if (signalDatas == null)
            {
                return null;
            }

            // A leading "UUID=" prefix, in any case, is dropped by cutting its five characters, so
            // the prefixed and the bare hex form compare the same way.
            if (moduleRef.StartsWith("UUID=", StringComparison.OrdinalIgnoreCase))
            {
                moduleRef = moduleRef.Substring(5);
            }

            // EndsWith lets a module reference shorter than 12 digits match the end of the UUID
            // text. The first hit in list order wins if several entries qualify.
            return signalDatas.Find(sd => (sd.UuidInHex12.EndsWith(moduleRef) &&
                                           sd.SignalReference == signalRef));
        }

        /// <summary>
        /// Searches the standard list first, then the functional list, then digital I/O, and
        /// returns the first hit. A null moduleRef is turned into an empty string so the prefix
        /// test cannot throw.
        /// </summary>
        internal SignalData FindSignalData(string moduleRef, string signalRef)
        {
            if (moduleRef == null)
            {
                moduleRef = string.Empty;
            }
            else if (moduleRef.StartsWith("UUID=", StringComparison.OrdinalIgnoreCase))
            {
                moduleRef = moduleRef.Substring(5);
            }

            // The later lists are only consulted when the earlier ones gave nothing. If a
            // reference exists in two lists, the standard one is returned.
            SignalData result = FindSignalData(m_SignalDatas, moduleRef, signalRef);

            if (result == null)
            {
                result = FindSignalData(m_FunctionalSignalDatas, moduleRef, signalRef);
            }

            if (result == null)
            {
                result = FindSignalData(m_DigitalIOSignalDatas, moduleRef, signalRef);
            }
            return result;
        }

        /// <summary>
        /// GetInputReferenceTexts yields the module reference at index 0 and the signal reference
        /// at index 1 of the signal's input. The pair is then looked up across all three lists;
        /// null means the source is not available.
        /// </summary>
        internal SignalData FindSourceSignalData(SignalData signalData)
        {
            string[] sourceInput = SignalData.GetInputReferenceTexts(signalData);
            return FindSignalData(sourceInput[0], sourceInput[1]);
        }

        /// <summary>
        /// The same lookup for a bare Input. GetAvailableSources uses it for each source of an
        /// active CAN transmit mapping.
        /// </summary>
        private SignalData FindSourceSignalData(SELDAVIK.DeviceComponents.Input input)
        {
            string[] sourceInput = SignalData.GetInputReferenceTexts(input);
            return FindSignalData(sourceInput[0], sourceInput[1]);
        }
        
        /// <summary>
        /// Returns all the usable signals (name not empty) from the given list of signaldatas,
        /// whose signal name and reference match the given isSignal1Names and/or doubleNamesPattern.
        /// </summary>
        /// <param name="signalDatas">dThe list of signaldatas to look in.</param>
        /// <param name="isSignal1Names">Whether or not to look for signal names or for signal1 names.</param>
        /// <returns></returns>
        private static List<SignalData> GetAllComparableSignalDatas(List<SignalData> signalDatas, bool isSignal1Names)
        {
            // Also double signals connected to a spot where they are not allowed are tagged as isValidSignal == false.
            // That's why the IsValidSignal is not part of the list.
            return signalDatas.FindAll(sd => (((sd.SignalNo == 0) && isSignal1Names || (sd.SignalNo == 1) && !isSignal1Names || sd.IsMatrixFunction) &&
                !string.IsNullOrEmpty(sd.SignalName) &&
                !sd.IsSignalGeneratorChannel &&
                (sd.IsChannelActive ||
                sd.IsAnalogInChannel || sd.IsDigitalIO)));
                // Supposed to be a double signal name candidate,
                //if they are active/plugged-in, they are not just allowed as sources.
                // The sensorless analog inputs, are double signal input aware (matrix) but signal generator not.
        }

        /// <summary>
        /// Returns all the usable signals (name not empty) from the given list of signaldatas,
        /// whose signal name and reference match the given isSignal1Names and/or doubleNamesPattern.
        /// </summary>
        /// <param name="signalDatas">dThe list of signaldatas to look in.</param>
        /// <param name="isSignal1Names">Whether or not to look for signal names or for signal1 names.</param>
        /// <returns></returns>
        private static List<SignalData> FindAllSignalDatasByName(List<SignalData> signalDatas,
                                                                 bool isSignal1Names,
                                                                 string searchFilter)
        {
            // Turns the user filter into an anchored regex in which "*" means any text and every
            // other regex character is literal. Like then matches names case-insensitively.
            // Example: filter "Temp*" becomes "^Temp.*$" and matches "temp_oil" but not "oiltemp".
            searchFilter = RegexEscape(searchFilter);

            return GetAllComparableSignalDatas(signalDatas, isSignal1Names).FindAll(sd => (sd.SignalName.Like(searchFilter, RegexOptions.IgnoreCase)));
        }

        /// <summary>
        /// Returns all the hashed usable signals (name not empty) from the given list of signaldatas,
        /// whose signal name and reference match the given addStandardNamesCount and/or doubleNamesPattern
        /// and isSignal1Names.
        /// </summary>
        /// <param name="signalDatas">dThe list of signaldatas to look in.</param>
        /// <param name="isSignal1Names">Whether or not to look for signal names or for signal1 names.</param>
        /// <returns></returns>
        private static List<KeyValuePair<int, SignalData>> FindAndHashAllComparableSignalDatas(List<SignalData> signalDatas,
                                                                                               bool isSignal1Names)
        {
            // Pairs each comparable signal with the string hash of its SignalName, so the later
            // grouping compares integers. Only non-empty names reach this point, because the
            // comparability filter drops empty ones.
            List<SignalData> foundSignalDatas = GetAllComparableSignalDatas(signalDatas, isSignal1Names);

            // Split the signal datas into a list of KeyValuePairs, where the hashed signal name is the key and
            // the signaldata is the value.
            List<KeyValuePair<int, SignalData>> results = new List<KeyValuePair<int, SignalData>>();

            foreach (SignalData signalData in foundSignalDatas)
            {
                results.Add(
                    new KeyValuePair<int, SignalData>(
                        signalData.SignalName.GetHashCode(),
                        signalData));
            }
            return results;
        }

        /// <summary>
        /// Returns all the KeyValuePairs with a key being the same as the given hash.
        /// </summary>
        /// <param name="hashedSignalDatas">A list of all hashed signal datas.</param>
        /// <param name="hash">The hash code to look for.</param>
        /// <returns></returns>
        private static List<KeyValuePair<int, SignalData>> FindAllHashedSignalDatas(List<KeyValuePair<int, SignalData>> hashedSignalDatas, int hash)
        {
            // Returns every pair whose key equals hash, including the pair the caller is iterating
            // on. A count above one therefore means at least one other signal shares the hash.
            return hashedSignalDatas.FindAll(hashedSignalData => (hashedSignalData.Key == hash));
        }

        /// <summary>
        /// Writes all the found signal datas (a list of KeyValuePaires<hashFromSignalName, SignalData>) in the doubleSignalDatas.
        /// </summary>
        /// <param name="foundHashedSignalDatas">A list of KeyValuePairs with the KEY being the has code of the signal name and
        /// the VALUE being the signal data itself.</param>
        /// <param name="doubleSignalDatas"></param>
        private static void AddAllSignalDatas(List<KeyValuePair<int, SignalData>> foundHashedSignalDatas, List<SignalData> doubleSignalDatas)
        {
            // Appends the values in the order of the found list. The caller does this once per new
            // hash, so all entries of one group end up next to each other in the result.
            foundHashedSignalDatas.ForEach(hashedSignalData => doubleSignalDatas.Add(hashedSignalData.Value));
        }
        #endregion Finding

        #region Setting
        /// <summary>
        /// Finds all the status entries for a given SignalData and updates it.
        /// </summary>
        /// <param name="moduleStatus"></param>
        /// <param name="signalData"></param>
        internal void SetStatus(List<ModuleStatus> moduleStatus, SignalData signalData, out bool newIsTestSignal)
        {
            // Every flag starts cleared and TEDS starts as OK. A status list without a matching
            // entry therefore resets the signal's flags to the no-problem state when they are
            // written back below.
            bool isSensorConnected = false;
            bool isMeasValInvalid = false;
            bool isMeasValOverflow = false;
            bool isAutoCalInhibited = false;
            bool isShuntCalSigActive = false;
            bool isExtCalSigActive = false;
            bool isResetChargeAmpActive = false;
            eTedsValidation tedsValidation = eTedsValidation.OK;
            eTedsValidationCode[] tedsErrorCodes = null;
            eTedsValidationCode[] tedsWarningCodes = null;

            // Set even when the method returns early below, so the caller always gets the
            // test-signal state from this status list.
            newIsTestSignal = false;

            ulong uuid = signalData.UUID;
            int connectorNo = signalData.ConnectorNo;
            int channelNo = signalData.ChannelNo;

            // Connector and Channel in the status are 1-based, so connectorNo 0 matches Connector
            // 1. A status Channel of 0 or less applies to the whole connector and is accepted for
            // every channel of it. When an ID appears more than once, the last matching entry
            // wins.
            foreach (var status in moduleStatus)
            {
                // Take valid status entries only
                if ((status.Connector != (connectorNo + 1)) ||
                    ((status.Channel != (channelNo + 1)) &&
                     status.Channel > 0))
                {
                    continue;
                }

                // IDs listed with only a break are known but ignored, and IDs without a case fall
                // through unchanged.
                switch ((eModuleStatusIDs)status.ID)
                {
                    case eModuleStatusIDs.ChargeAmpResetHasError:
                        break;
                    case eModuleStatusIDs.CommError:
                        break;
                    case eModuleStatusIDs.DigitalFilterApplied:
                        break;
                    case eModuleStatusIDs.ExcitationHasError:
                        break;
                    case eModuleStatusIDs.LowPowerStateReached:
                        break;
                    case eModuleStatusIDs.SensorIsConnected:
                        // Flag IDs carry 1 for set; any other value, including 0, counts as
                        // cleared.
                        isSensorConnected = (status.Value == 1);
                        break;
                    case eModuleStatusIDs.TEDS:
                        // The TEDS value is cast to eTedsValidation. Unless it is OK or NoTeds,
                        // the detailed error and warning codes are then fetched from the device
                        // for this connector.
                        tedsValidation = (eTedsValidation)status.Value;
                        GetTedsStatusCodes(uuid, connectorNo, tedsValidation,
                            out tedsErrorCodes, out tedsWarningCodes);
                        break;
                    case eModuleStatusIDs.MeasRangeInvalid:
                        isMeasValInvalid = (status.Value == 1);
                        break;
                    case eModuleStatusIDs.MeasRangeExceeded:
                        isMeasValOverflow = (status.Value == 1);
                        break;
                    case eModuleStatusIDs.TestSignalIsActivated:
                        // TestSignalIsActivated carries a bit mask, and each eTestSigStatusCodes
                        // bit is tested on its own. A value with only the test-signal and shunt
                        // bits set sets newIsTestSignal and isShuntCalSigActive and leaves the
                        // other three false.
                        newIsTestSignal = ((status.Value & (ulong)eTestSigStatusCodes.TestSigIsActive) != 0);
                        isAutoCalInhibited = ((status.Value & (ulong)eTestSigStatusCodes.AutoAdjustAutoCalInhibited) != 0);
                        isShuntCalSigActive = ((status.Value & (ulong)eTestSigStatusCodes.ShuntCalSignalIsActive) != 0);
                        isExtCalSigActive = ((status.Value & (ulong)eTestSigStatusCodes.CalSignalIsActive) != 0);
                        isResetChargeAmpActive = ((status.Value & (ulong)eTestSigStatusCodes.ResetChargeAmpIsActive) != 0);
                        break;
                }
            }

            // With both notifications and status info enabled, the computed flags are dropped and
            // the signal keeps its current state; only newIsTestSignal reaches the caller.
            if (signalData.IsWithNotifications && signalData.IsWithStatusInfo) // OR-state
            {
                return;
            }

            // All flags and the TEDS state are written together, so a single poll replaces the
            // whole status picture of the signal.
            signalData.IsSensorConnected = isSensorConnected;
            signalData.IsMeasValOverflow = isMeasValOverflow;
            signalData.IsMeasValInvalid = isMeasValInvalid;
            signalData.IsAutoCalInhibited = isAutoCalInhibited;
            signalData.IsShuntCalControlEnabled = isShuntCalSigActive;
            signalData.IsExtCalControlEnabled = isExtCalSigActive;
            signalData.IsChargeAmpResetControlEnabled = isResetChargeAmpActive;
            signalData.SetTedsStatus(tedsValidation, tedsErrorCodes, tedsWarningCodes);
        }

        /// <summary>
        /// Applies one pushed status change to every analog-input SignalData that matches uuid,
        /// connector, channel and signal number. Unlike SetStatus, it changes only the flag named
        /// by statusID and leaves the others as they are.
        /// </summary>
        internal void SetSignalDataNotificationStatus(ulong uuid,
                                                      int connectorNo, int channelNo, int signalNo,
                                                      eModuleStatusIDs statusID, object value)
        {
            // An empty result ends the method without any change.
            List<SignalData> signalDatas = SignalDataExtensions.FindAllAnalogIns(m_SignalDatas, uuid, connectorNo, channelNo, signalNo);

            if (signalDatas.Count == 0)
            {
                // May happen if the status info is sent after de-activating notification of this signal.
                return;
            }

            // value must be a boxed bool for the flag IDs and a boxed eTedsValidation for TEDS.
            // Unboxing to another type throws an InvalidCastException.
            switch (statusID)
            {
                case eModuleStatusIDs.ChargeAmpResetHasError:
                    break;
                case eModuleStatusIDs.CommError:
                    break;
                case eModuleStatusIDs.DigitalFilterApplied:
                    break;
                case eModuleStatusIDs.ExcitationHasError:
                    break;
                case eModuleStatusIDs.LowPowerStateReached:
                    break;
                case eModuleStatusIDs.SensorIsConnected:
                    bool isConnected = (bool)value;
                    signalDatas.ForEach(sd => sd.IsSensorConnected = isConnected);
                    break;
                case eModuleStatusIDs.TEDS:
                    // The TEDS codes are fetched once, and the same two arrays are then handed to
                    // every matching signal.
                    eTedsValidation tedsValidation = (eTedsValidation)value;
                    GetTedsStatusCodes(uuid, connectorNo, tedsValidation,
                       out eTedsValidationCode[] tedsErrorCodes, out eTedsValidationCode[] tedsWarningCodes);
                    signalDatas.ForEach(sd => sd.SetTedsStatus(tedsValidation, tedsErrorCodes, tedsWarningCodes));
                    break;
                case eModuleStatusIDs.MeasRangeInvalid:
                    bool isInvalid = (bool)value;
                    signalDatas.ForEach(sd => sd.IsMeasValInvalid = isInvalid);
                    break;
                case eModuleStatusIDs.MeasRangeExceeded:
                    bool isOverflow = (bool)value;
                    signalDatas.ForEach(sd => sd.IsMeasValOverflow = isOverflow);
                    break;
                case eModuleStatusIDs.ResetChargeAmpActive:
                    bool isResetChargeAmpActive = (bool)value;
                    signalDatas.ForEach(sd => sd.IsChargeAmpResetControlEnabled = isResetChargeAmpActive);
                    break;
                case eModuleStatusIDs.ExtCalSigActive:
                    bool isExtCalSigActive = (bool)value;
                    signalDatas.ForEach(sd => sd.IsExtCalControlEnabled = isExtCalSigActive);
                    break;
                case eModuleStatusIDs.ShuntActive:
                    bool isShuntActive = (bool)value;
                    signalDatas.ForEach(sd => sd.IsShuntCalControlEnabled = isShuntActive);
                    break;
            }
        }

        /// <summary>
        /// Leaves both arrays null for OK and NoTeds. Otherwise it asks the device for the
        /// connector's error and warning codes and discards the first output of
        /// GetTedsValidationStatus.
        /// </summary>
        private void GetTedsStatusCodes(ulong uuid, int connectorNo, eTedsValidation tedsStatus,
            out eTedsValidationCode[] tedsErrorCodes, out eTedsValidationCode[] tedsWarningCodes)
        {
            tedsErrorCodes = null;
            tedsWarningCodes = null;

            switch (tedsStatus)
            {
                case eTedsValidation.OK:
                case eTedsValidation.NoTeds:
                    return;
            }

            try
            {
                QXSystem.GetTedsValidationStatus(uuid, connectorNo, out _, out tedsErrorCodes, out tedsWarningCodes);
            }
            catch (Exception execption)
            {
                // A failure is reported through ProcessProblems and not rethrown, so callers go on
                // with whatever the out arrays hold, null in the simplest case.
                m_XDevices.ProcessProblems("GetTedsStatusCodes", uuid, execption);
            }
        }

        /// <summary>
        /// Gets the min/max physical values the signal's sensor can have.
        /// </summary>
        /// <param name="signalData"></param>
        /// <param name="minPhys"></param>
        /// <param name="maxPhys"></param>
        /// <returns></returns>
        internal bool GetMinMaxPhysicalValues(SignalData signalData, out double minPhys, out double maxPhys)
        {
            // Defaults returned when no branch sets the range: 0 to 10. AdaptAOutScaling still
            // uses these values when false is returned, so they double as a fallback output range.
            minPhys = 0d;
            maxPhys = 10d;

            OutputUnit outputUnit = signalData.OutputUnitObj;

            // For a sensor, the active scaling type decides how the electrical maximum becomes
            // physical limits. Each branch then applies the output unit's Factor and Offset to
            // both limits.
            if (signalData.Sensor is Sensor sensor)
            {
                switch (sensor.ScalingType.ActiveType)
                {
                    case eScalingTypes.Gain:

                        double maxElectrical = GetMaxElectrical(signalData);

                        // Without a known electrical maximum (0), the gain range cannot be
                        // derived. False is returned with minPhys and maxPhys still at 0 and 10.
                        if (maxElectrical == 0)
                        {
                            return false;
                        }

                        Gain gain = sensor.ScalingType.Gain;
                        minPhys = gain.b.GetValueOrDefault();
                        // Example: b = 1, m = 2 and maxElectrical 4 give minPhys 1 and maxPhys 9.
                        // A missing b counts as 0 and a missing m as 1.
                        maxPhys = minPhys + gain.m.GetValueOrDefault(1d) * maxElectrical;

                        // The unit step is linear: with Factor 2 and Offset 3, the range 1 to 9
                        // becomes 5 to 21.
                        minPhys = minPhys * outputUnit.Factor + outputUnit.Offset;
                        maxPhys = maxPhys * outputUnit.Factor + outputUnit.Offset;
                        return true;

                    case eScalingTypes.Lintable:

                        LinTable linTable = sensor.ScalingType.LinTable;

                        // The first and the last used table points give the limits. With three
                        // used points, the Y values at index 0 and 2 are taken as they are,
                        // without sorting.
                        minPhys = linTable.Points[0].Y;
                        maxPhys = linTable.Points[linTable.NumberOfUsedPoints - 1].Y;

                        minPhys = minPhys * outputUnit.Factor + outputUnit.Offset;
                        maxPhys = maxPhys * outputUnit.Factor + outputUnit.Offset;
                        return true;

                    case eScalingTypes.ZeroSpan:

                        ZeroSpan zeroSpan = sensor.ScalingType.ZeroSpan;

                        minPhys = 0;
                        // Zero-span scaling starts at 0 and ends at the physical span, which
                        // counts as 1 when unset.
                        maxPhys = zeroSpan.PhysicalSpan.GetValueOrDefault(1d);

                        minPhys = minPhys * outputUnit.Factor + outputUnit.Offset;
                        maxPhys = maxPhys * outputUnit.Factor + outputUnit.Offset;
                        return true;

                    case eScalingTypes.Polynom:
                        Polynom polynom = sensor.ScalingType.Polynom;

                        // Only the last used segment is evaluated, and the minimum is fixed at 0
                        // before the unit step.
                        Polynom.Segment segment = polynom.Segments[polynom.NumberOfUsedSegments - 1];

                        maxElectrical = GetMaxElectrical(signalData);

                        minPhys = 0;
                        maxPhys = 0;
                        for (int i = 0; i < segment.NumberOfUsedCoefficients; i++)
                        {
                            Polynom.Segment.Coefficient coeff = segment.a[i];

                            // Each coefficient adds Factor * maxElectrical ^ Exponent.
                            // Coefficients (factor 2, exponent 1) and (factor 1, exponent 2) with
                            // maxElectrical 3 sum to 6 + 9 = 15.
                            maxPhys += coeff.Factor * System.Math.Pow(maxElectrical, coeff.Exponent);
                        }

                        minPhys = minPhys * outputUnit.Factor + outputUnit.Offset;
                        maxPhys = maxPhys * outputUnit.Factor + outputUnit.Offset;

                        return true;

                    case eScalingTypes.StrainGage:

                        Straingage straingage = sensor.ScalingType.Straingage;

                        maxElectrical = GetMaxElectrical(signalData);

                        minPhys = 0;
                        // Example: maxElectrical 0.002, BridgeFactor 1 and KFactor 2 give 0.002 *
                        // 1 * 2 * 1000 = 4 before the unit step.
                        maxPhys = maxElectrical * straingage.BridgeFactor * straingage.KFactor * 1000; // factor m/m --> mm/m

                        minPhys = minPhys * outputUnit.Factor + outputUnit.Offset;
                        maxPhys = maxPhys * outputUnit.Factor + outputUnit.Offset;

                        return true;
                }
            }
            else if (signalData.IsLimitSwitchFunction)
            {
                // Limit-switch functions and digital I/O are binary, so their range is fixed at 0
                // to 1 without any unit conversion.
                minPhys = 0;
                maxPhys = 1;
                return true;
            }
            else if (signalData.IsDigitalIO)
            {
                minPhys = 0;
                maxPhys = 1;
                return true;
            }
            else if (signalData.IsCanInChannel)
            {
                // CAN inputs take Min and Max from the CAN sensor, with 0 and 10 for unset values.
                // The output unit factor is not applied on this path.
                minPhys = signalData.CanSensor.Min.GetValueOrDefault();
                maxPhys = signalData.CanSensor.Max.GetValueOrDefault(10d);
                return true;
            }
            // Reached for sensors with an unhandled scaling type, and for signals that are neither
            // a sensor, a limit switch, digital I/O nor a CAN input.
            return false;
        }

        /// <summary>
        /// Returns the configured electrical maximum for the active sensor type, or 0 when there is
        /// no sensor or the type has no case. Most types default an unset maximum to 1.
        /// </summary>
        private static double GetMaxElectrical(SignalData signalData)
        {
            double maxElectrical = 0d;

            if (signalData.Sensor is Sensor sensor)
            {
                switch (sensor.SensorType.ActiveType)
                {
                    case eSensorTypes.Bridge:
                        // Bridge is the exception: an unset maximum stays 0, which makes the gain
                        // branch of GetMinMaxPhysicalValues return false.
                        maxElectrical = sensor.SensorType.Bridge.MaxElectrical.GetValueOrDefault(maxElectrical);
                        break;

                    case eSensorTypes.Counter:
                        maxElectrical = sensor.SensorType.Counter.MaxElectrical.GetValueOrDefault(1d);
                        break;

                    case eSensorTypes.Current:
                        maxElectrical = sensor.SensorType.Current.MaxElectrical.GetValueOrDefault(1d);
                        break;

                    case eSensorTypes.Frequency:
                        maxElectrical = sensor.SensorType.Frequency.MaxElectrical.GetValueOrDefault(1d);
                        break;

                    case eSensorTypes.IEPE:
                        maxElectrical = sensor.SensorType.IEPE.MaxElectrical.GetValueOrDefault(1d);
                        break;

                    case eSensorTypes.IndBridge:
                        maxElectrical = sensor.SensorType.IndBridge.MaxElectrical.GetValueOrDefault(1d);
                        break;

                    case eSensorTypes.IndFrequency:
                        maxElectrical = sensor.SensorType.IndFrequency.MaxElectrical.GetValueOrDefault(1d);
                        break;

                    case eSensorTypes.IndInductiveWheelCounter:
                        maxElectrical = sensor.SensorType.IndCrankshaftWheelCounter.MaxElectrical.GetValueOrDefault(1d);
                        break;

                    case eSensorTypes.IndInductiveWheelFrequency:
                        maxElectrical = sensor.SensorType.IndCrankshaftWheelFrequency.MaxElectrical.GetValueOrDefault(1d);
                        break;

                    case eSensorTypes.InductiveWheelCounter:
                        maxElectrical = sensor.SensorType.CrankshaftWheelCounter.MaxElectrical.GetValueOrDefault(1d);
                        break;

                    case eSensorTypes.InductiveWheelFrequency:
                        maxElectrical = sensor.SensorType.CrankshaftWheelFrequency.MaxElectrical.GetValueOrDefault(1d);
                        break;

                    case eSensorTypes.LVDT:
                        maxElectrical = sensor.SensorType.LVDT.MaxElectrical.GetValueOrDefault(1d);
                        break;

                    case eSensorTypes.Potentiometer:
                        // Potentiometers supply their resistance as the electrical maximum, and
                        // pressure sensors below supply their maximum pressure.
                        maxElectrical = sensor.SensorType.Potentiometer.Resistance.GetValueOrDefault(1d);
                        break;

                    case eSensorTypes.Pressure:
                        maxElectrical = sensor.SensorType.Pressure.MaxPressure.GetValueOrDefault(1d);
                        break;

                    case eSensorTypes.PWM:
                        // In Duty mode the value stays 0, so a gain-scaled PWM duty sensor gives
                        // no range and GetMinMaxPhysicalValues returns false for it.
                        switch (sensor.SensorType.PWM.Mode)
                        {
                            case ePWMMode.Duty:
                                // There are no restrictions in range, but it should be left at default!
                                break;

                            case ePWMMode.Period:
                                maxElectrical = sensor.SensorType.PWM.Period.MaxElectrical.GetValueOrDefault(1d);
                                break;

                            case ePWMMode.Width:
                                maxElectrical = sensor.SensorType.PWM.PulseWidth.MaxElectrical.GetValueOrDefault(1d);
                                break;
                            }
                        break;

                    case eSensorTypes.Resistor:
                        maxElectrical = sensor.SensorType.Resistor.MaxElectrical.GetValueOrDefault(1d);
                        break;

                    case eSensorTypes.Voltage:
                        maxElectrical = sensor.SensorType.Voltage.MaxElectrical.GetValueOrDefault(1d);
                        break;
                }

            }
            return maxElectrical;
        }
        #endregion Setting
        #endregion DataType related

        #region Other

        /// <summary>
        /// Searches and replaces all not escaped regex chars by it's escaped version (i.e. "[" -> "\[").
        /// </summary>
        /// <param name="searchFilter"></param>
        /// <returns></returns>
        private static string RegexEscape(string searchFilter)
        {
            // Builds an anchored pattern: "^" at the start, "$" at the end, "*" turned into ".*",
            // and other regex metacharacters preceded by a backslash. Example: "A*1.x" becomes
            // "^A.*1\.x$".
            StringBuilder sb = new StringBuilder("^");
            for (int idx = 0; idx < searchFilter.Length; idx++)
            {
                char c = searchFilter[idx];
                // The star itself is still appended after the added dot, which gives ".*". Because
                // this is the if branch, the metacharacter test below never escapes it.
                if (c == '*')
                {
                    sb.Append('.');
                }
                else if (IsRegexMetaChar(c))
                {
                    sb.Append(@"\");
                }
                sb.Append(c);
            }
            sb.Append("$");
            return sb.ToString();
        }

        /// <summary>
        /// Checks if the given character is an RegexMetaCharacter.
        /// </summary>
        /// <param name="character"></param>
        /// <returns></returns>
        private static bool IsRegexMetaChar(char character)
        {
            // Linear scan of the metacharacter set. '*' is in the set, but it never reaches this
            // test from RegexEscape.
            for (int i = 0; i < @"[](){}|?+-*^$\.".Length; i++)
            {
                if (@"[](){}|?+-*^$\."[i] == character)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Restores a CAN mapping source to an idle state: off, Intel byte order, standard frame,
        /// start bit 0, and no input references. It also sets a measured-value type of 32-bit float
        /// with factor 1 and offset 0.
        /// </summary>
        private void ResetCanMappingSource(CanTransmitMappingSource source)
        {
            source.Active = eActive.Off;
            source.ByteOrder = eBitSequence.Intel;
            source.ExtendedFrame = eExtendedFrame.Standard;
            // The identifier follows the source number: source 3 gets 417 + 3 = 420.
            source.Identifier = (uint)(417 + source.Number);
            source.StartBit = 0;
            source.Input.ModuleReference = string.Empty;
            source.Input.SignalReference = string.Empty;
            source.Type.ActiveType = eCanTransmissionSourceTypes.MeasVal;
            source.Type.MeasVal.DataFormat = eCanTransmissionDataFormats.Float;
            source.Type.MeasVal.Factor = 1.0;
            source.Type.MeasVal.Offset = 0.0;
            source.Type.MeasVal.SignalLength = 32;
        }
        #endregion Other

        #region Cloning/Copying

        /// <summary>
        /// Clones either a SyncSignal or AsyncSignal from a SignalData,
        /// or the signal of SignalData itself.
        /// </summary>
        /// <param name="obj"></param>
        public object CloneSignal(object obj)
        {
            // Returns a copy of the first signal-like object found, or null. Other objects are
            // cloned when they are one of the four supported types directly.
            if (obj == null)
            {
                return null;
            }

            if (obj is SignalData signalData)
            {
                // For a SignalData the order is SyncSignal, then AsyncSignal, then the filter type
                // of an analog output, then Signal. A SignalData holding none of them falls
                // through to null.
                if (signalData.SyncSignal != null)
                {
                    return signalData.SyncSignal.Clone();
                }

                if (signalData.AsyncSignal != null)
                {
                    return signalData.AsyncSignal.Clone();
                }

                if (signalData.IsAnalogOutChannel)
                {
                    // An analog output yields its FilterType, not a signal object, so callers must
                    // check the returned type.
                    return signalData.AnalogOutChannel.FilterType.Clone();
                }

                if (signalData.Signal != null)
                {
                    return signalData.Signal.Clone();
                }
            }
            else if (obj is SyncSignal syncSignal)
            {
                return syncSignal.Clone();
            }
            else if (obj is AsyncSignal asyncSignal)
            {
                return asyncSignal.Clone();
            }
            else if (obj is FilterType filterType)
            {
                return filterType.Clone();
            }
            else if (obj is Signal signal)
            {
                return signal.Clone();
            }
            return null;
        }

        /// <summary>
        /// Returns the output signals of a math, peak or limit-switch function.
        /// </summary>
        internal static Signal[] GetSignals(object obj)
        {
            if (obj is Math math)
            {
                MathType mathType = math.MathType;
                switch (mathType.ActiveType)
                {
                    case eMathTypes.AngleDifference:
                        return mathType.AngleDifference.Signals;

                    case eMathTypes.AddMultiply:
                        return mathType.AddMultiply.Signals;

                    case eMathTypes.Logic:
                        return mathType.Logic.Signals;

                    case eMathTypes.Matrix:
                        return mathType.Matrix.Signals;

                    case eMathTypes.PID:
                        return mathType.PID.Signals;

                    case eMathTypes.RMS:
                        return mathType.RMS.Signals;

                    case eMathTypes.RotationalVibration:
                        return mathType.RotationalVibration.Signals;
                }
            }
            else if (obj is Peak peak)
            {
                return peak.Signals;
            }
            else if (obj is LimitSwitch limitSwitch)
            {
                return limitSwitch.Signals;
            }
            // Other objects and math types without a case get an empty array instead of null, so
            // callers can loop over the result directly.
            return Array.Empty<Signal>();
        }
        #endregion Cloning/Copying

        #region SignalData related

        #region Setters

        /// <summary>
        /// Sets the signal data for either an AsyncSignal or SyncSignal.
        /// </summary>
        /// <param name="signalData"></param>
        /// <param name="signalObj"></param>
        /// <param name="rowNo"></param>
        /// <param name="setter"></param>
        /// <exception cref="ArgumentNullException">Thrown if any of the parameters is NULL</exception>
        public void SetSignal(SignalData signalData, object signalObj, int rowNo, SetSignalDataDelegate setter)
        {
            // Exactly one cast succeeds for a valid argument. When both fail, the object is null
            // or of neither type, and an exception follows.
            SyncSignal syncSignal = signalObj as SyncSignal;
            AsyncSignal asyncSignal = signalObj as AsyncSignal;

            if (signalData == null)
            {
                throw new ArgumentNullException("signalData", string.Format(clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1,
                                            "SetSignal()", "SignalData"));
            }

            if (syncSignal == null && asyncSignal == null)
            {
                throw new ArgumentNullException("signalObj", string.Format(clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1,
                                            "SetSignal()", "SyncSignal, AsyncSignal"));
            }

            // The new object must match the kind already held: a sync signal can only replace a
            // sync signal, and an async signal an async one. A mismatch plays a beep, logs a
            // warning, and returns without throwing.
            if (((syncSignal != null) && (signalData.SyncSignal == null)) ||
                ((asyncSignal != null) && (signalData.AsyncSignal == null)))
            {
                SystemSounds.Hand.Play();
                CUtil.WriteLog(CUtil.eTraceType.Warning, 0,
                    "Set signal {1} impossible due to incompatible signal types - {0:HH:mm:ss.FFF}",
                    DateTime.Now, signalData.SignalPath);

                return;
            }

            CUtil.WriteLog(CUtil.eTraceType.Info, 0, "Set signal {1} - {0:HH:mm:ss.FFF}",
                           DateTime.Now, signalData.SignalPath);

            if (syncSignal != null)
            {
                // The incoming object is changed in place to keep this slot's identity. Its
                // Number, name, OriginOfName and output signal reference come from the signal
                // already on the SignalData, so pasting a signal copies settings but not identity.
                syncSignal.Number = signalData.SyncSignal.Number;

                // Needed, else an object without SignalName would be assigned.
                string signalName = signalData.SignalName;
                // No_name is the display text for an empty name. It is turned back into an empty
                // string so the placeholder text is not stored as a real name.
                if (signalName == clsDevices_Resources.No_name)
                {
                    signalName = string.Empty;
                }
                syncSignal.SignalName = signalName;

                // If a signal is pasted to an item, which has already a signalname assigned, the OriginOfName must not be reset,
                CUtil.SetInternalPropertyValue(syncSignal, "OriginOfName", signalData.SyncSignal.OriginOfName);
                // These members are written by member name through CUtil helpers, so the strings
                // must match the member names of the target objects.
                CUtil.SetPrivateFieldValue(syncSignal.Output, "mSignalReference", signalData.SyncSignal.Output.SignalReference);
            }
            else
            {
                CUtil.SetPrivateFieldValue(asyncSignal.Output, "mSignalReference", signalData.AsyncSignal.Output.SignalReference);
            }

            // Immediate mode assigns to the device, reads the result back and redraws rows; the
            // else branch only stages the change.
            if (m_XDevices.IsDoMultipleSettings == false)
            {
                #region Assign to device
                try
                {
                    if (syncSignal != null)
                    {
                        QXSystem.AssignSyncSignal(signalData.UUID, signalData.ConnectorNo, signalData.ChannelNo, syncSignal);
                    }
                    else if (asyncSignal != null)
                    {
                        QXSystem.AssignAsyncSignal(signalData.UUID, signalData.ConnectorNo, signalData.ChannelNo, asyncSignal);
                    }
                }
                catch (Exception exception)
                {
                    // An assign failure is reported, but the read-back still runs, so the local
                    // data reflects what the device holds afterwards.
                    m_XDevices.ProcessProblems("SetSignal", signalData.UUID, exception);
                }
                #endregion Assign to device

                AsyncSignal readAsyncSignal = null;
                #region Read from device
                try
                {
                    if (syncSignal != null)
                    {
                        // For sync signals the whole connector, or the fiber channel, is read back
                        // rather than the single signal.
                        if (!signalData.IsFiberChannel)
                        {
                            Connector connector = QXSystem.ReadConnector(signalData.UUID, signalData.ConnectorNo);
                            // The read object is copied into the connector object the device
                            // already holds through an XML round trip, which updates that object
                            // in place instead of replacing it.
                            signalData.Device.Connectors[signalData.ConnectorNo].ConvertFromXML(connector.ConvertToXML());
                        }
                        else // == signalData.IsFiberChannel
                        {
                            FiberChannel fiberChannel = QXSystem.ReadFiberChannel(signalData.UUID, signalData.ConnectorNo, signalData.ChannelNo);
                            signalData.FiberChannel.ConvertFromXML(fiberChannel.ConvertToXML());
                        }
                        m_XDevices.ListTree.SetDisplayFormatInList(signalData);
                    }
                    else if (asyncSignal != null)
                    {
                        // Async signals are read into a local variable first and stored only after
                        // the whole read block succeeds.
                        readAsyncSignal = QXSystem.ReadAsyncSignal(signalData.UUID, signalData.ConnectorNo, signalData.ChannelNo);
                    }
                }
                catch (ReadFailedException rfExc)
                {
                    string msg = "SetSignal(read) - " + CUtil.BuildExceptionString(rfExc);
                    CUtil.WriteLog(CUtil.eTraceType.Error, 0, msg);
                    // A read failure is logged and shown to the user. The method then returns
                    // before the row redraw, leaving the grid as it was.
                    CUtil.ShowMsgBox(msg, "SetSignal(read)", eMsgBoxButtons.OK, MessageBoxIcon.Warning);

                    return;
                }
                catch (Exception exc)
                {
                    CUtil.WriteLog(CUtil.eTraceType.Error, 0, "SetSignal(read) - " + CUtil.BuildExceptionString(exc));
                    // Other read errors are only logged, again without redrawing.
                    return;
                }
                #endregion Read from device

                // Async signals are replaced by the read-back object instead of being copied in
                // place.
                if ((syncSignal == null) && (asyncSignal != null))
                {
                    signalData.AsyncSignal = readAsyncSignal;
                    m_XDevices.ListTree.SetDisplayFormatInList(signalData);
                }

                // Redraws every signal row of the connector, starting at the channel's first
                // signal.
                if (setter != null)
                {
                    int startIndex = m_ActiveSignalDatas.IndexOf(signalData);

                    if (startIndex >= 0)
                    {
                        // Example: a signal at list index 7 with SignalNo 2 and rowNo 12 starts at
                        // index 5 and row 10, then calls the setter for rows 10, 11 and so on.
                        startIndex -= signalData.SignalNo;
                        rowNo -= signalData.SignalNo;

                        // Update all the rows where a new signal was set for ALL signals of this channel
                        // Not only the selected, even if multiple signals were selected!
                        for (int i = startIndex; i < m_ActiveSignalDatas.Count; i++)
                        {
                            // The walk stops at the first entry of another connector, so the rows
                            // of neighbouring connectors are not touched.
                            if (m_ActiveSignalDatas[i].ConnectorNo != signalData.ConnectorNo)
                            {
                                break;
                            }

                            setter(rowNo++, m_ActiveSignalDatas[i]);
                        }
                    }
                    else
                    {
                        // A SignalData that is not in the active list only gets its own row
                        // redrawn.
                        setter(rowNo, signalData);
                    }
                }
            }
            else
            {
                // Staged mode registers the SignalData for multiple settings before it changes. It
                // then takes the passed object itself, with no clone, so the caller must not reuse
                // that object.
                m_XDevices.CheckAddMultipleSettings(signalData);

                if (syncSignal != null)
                {
                    signalData.SyncSignal = syncSignal;
                }
                else if (asyncSignal != null)
                {
                    signalData.AsyncSignal = asyncSignal;
                }
            }
        }
        #endregion Setters

        #region Decimals
        /// <summary>
        /// Clones either a SyncSignal or AsyncSignal from a SignalData,
        /// or the signal of SignalData itself and sets the number of
        /// decimals it shall show.
        /// </summary>
        /// <param name="signalData"></param>
        /// <param name="decimals"></param>
        /// <exception cref="ArgumentNullException">Thrown if any of the parameters is NULL</exception>
        public object CloneSignalAndSetDecimals(SignalData signalData, uint decimals)
        {
            // Returns a copy of the SyncSignal, AsyncSignal or Signal, checked in that order, with
            // Decimals set; the SignalData itself is not changed. The result is null when none of
            // the three exists.
            if (signalData == null)
            {
                throw new ArgumentNullException("signalData", string.Format(clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1,
                                            "CloneSignalAndSetDecimals()", "SignalData"));
            }

            object clone = null;

            // Only the first existing signal object is cloned, so a SignalData with both a sync
            // and an async signal yields the sync one.
            if (signalData.SyncSignal != null)
            {
                clone = signalData.SyncSignal.Clone();

                (clone as SyncSignal).Decimals = decimals;
            }
            else if (signalData.AsyncSignal != null)
            {
                clone = signalData.AsyncSignal.Clone();

                (clone as AsyncSignal).Decimals = decimals;
            }
            else if (signalData.Signal != null)
            {
                clone = signalData.Signal.Clone();

                (clone as Signal).Decimals = decimals;
            }

            return clone;
        }

        /// <summary>
        /// Finds out either a SyncSignal or AsyncSignal from a SignalData,
        /// or the signal of SignalData itself and sets the number of
        /// decimals it shall show.
        /// </summary>
        /// <param name="signalData"></param>
        /// <exception cref="ArgumentNullException">Thrown if any of the parameters is NULL</exception>
        public uint GetDecimals(SignalData signalData)
        {
            // Reads Decimals with the same precedence as CloneSignalAndSetDecimals, and returns 0
            // when the SignalData has no signal object.
            if (signalData == null)
            {
                throw new ArgumentNullException("signalData", string.Format(clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1,
                                            "GetDecimals()", "SignalData"));
            }

            if (signalData.SyncSignal != null)
            {
                return signalData.SyncSignal.Decimals;
            }
            else if (signalData.AsyncSignal != null)
            {
                return signalData.AsyncSignal.Decimals;
            }
            else if (signalData.Signal != null)
            {
                return signalData.Signal.Decimals;
            }

            return 0;
        }
        #endregion Decimals

        #region Output Rate

        /// <summary>
        /// Sets the RtAvailable flag for the selected SignalData
        /// </summary>
        /// <param name="signalData"></param>
        /// <param name="isSet"></param>
        /// <exception cref="ArgumentNullException">Thrown if any of the parameters is NULL</exception>
        public void SetIsochronousFlag(SignalData signalData, bool isSet, int rowNo, SetSignalDataDelegate setter)
        {
            // Sets the real-time availability flag on the signal's output. The status bar shows
            // the signal path during the call and gets its previous text back at the end.
            if (signalData == null)
            {
                throw new ArgumentNullException("signalData", string.Format(clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1,
                                            "SetIsochronousFlag()", "SignalData"));
            }

            // The old text is kept so it can be restored after the operation, whichever branch
            // runs.
            string oldStatusText = m_XDevices.DoGetStatusText();
            m_XDevices.DoSetStatusText(string.Format("{0} - {1}", signalData.SignalPath, oldStatusText));

            CUtil.WriteLog(CUtil.eTraceType.Info, 0, "{0} - {1}", signalData.SignalPath, oldStatusText);

            if (m_XDevices.IsDoMultipleSettings == false)
            {
                #region Assign
                try
                {
                    // Branch order matters. Additional connectors other than fiber use their async
                    // signal, then come additional functions with their kind-specific assign call,
                    // then digital I/O, sync inputs (analog in or fiber) and CAN inputs.
                    if (signalData.IsAdditionalConnector && !signalData.IsFiberChannel)
                    {
                        AsyncSignal asyncSignal = signalData.AsyncSignal;
                        if (asyncSignal != null)
                        {
                            // Each branch changes a clone, so the local object changes only
                            // through the read-back below.
                            AsyncSignal clone = (AsyncSignal)asyncSignal.Clone();
                            // An async signal without Output is not assigned at all, while the
                            // sync and CAN branches assign the clone even without Output.
                            if (clone.Output != null)
                            {
                                clone.Output.RtAvailable = isSet;
                                QXSystem.AssignAsyncSignal(signalData.UUID, signalData.ConnectorNo, signalData.ChannelNo, clone);
                            }
                        }
                    }
                    else if (signalData.IsAdditionalFunction)
                    {
                        if (signalData.IsPeakChannel)
                        {
                            Signal clone = (Signal)signalData.Signal.Clone();
                            clone.Output.RtAvailable = isSet;
                            QXSystem.AssignPeakSignal(signalData.UUID, signalData.ChannelNo, clone);
                        }
                        else if (signalData.IsMathChannel)
                        {
                            Signal clone = (Signal)signalData.Signal.Clone();
                            clone.Output.RtAvailable = isSet;
                            QXSystem.AssignMathSignal(signalData.UUID, signalData.ChannelNo,
                                signalData.MathChannel.MathType.ActiveType,
                                clone);
                        }
                        else if (signalData.IsLimitSwitchChannel)
                        {
                            Signal clone = (Signal)signalData.Signal.Clone();
                            clone.Output.RtAvailable = isSet;
                            QXSystem.AssignLimitSwitchSignal(signalData.UUID, signalData.ChannelNo, clone);
                        }
                    }
                    else if (signalData.IsDigitalIO)
                    {
                        Signal clone = (Signal)signalData.Signal.Clone();
                        clone.Output.RtAvailable = isSet;
                        QXSystem.AssignDigitalIOPinSignal(signalData.UUID, signalData.ChannelNo, clone);
                    }
                    else if (signalData.IsAnalogInChannel || signalData.IsFiberChannel)
                    {
                        SyncSignal syncSignal = signalData.SyncSignal;

                        SyncSignal clone = (SyncSignal)syncSignal.Clone();
                        if (clone.Output != null)
                        {
                            clone.Output.RtAvailable = isSet;
                        }
                        QXSystem.AssignSyncSignal(signalData.UUID, signalData.ConnectorNo, signalData.ChannelNo, clone);
                    }
                    else if (signalData.IsCanInChannel)
                    {
                        AsyncSignal asyncSignal = signalData.AsyncSignal;

                        AsyncSignal clone = (AsyncSignal)asyncSignal.Clone();
                        if (clone.Output != null)
                        {
                            clone.Output.RtAvailable = isSet;
                        }
                        QXSystem.AssignAsyncSignal(signalData.UUID, signalData.ConnectorNo, signalData.ChannelNo, clone);
                    }
                }
                catch (Exception exc)
                {
                    // Errors are logged and then passed to ProcessProblems with two extra flags;
                    // the read-back still runs.
                    CUtil.WriteLog(CUtil.eTraceType.Error, 0, "Error assigning isochronous flag - " + CUtil.BuildExceptionString(exc));

                    m_XDevices.ProcessProblems("SetIsochronousFlag", signalData.UUID, exc, true, true);
                }
                #endregion Assign

                #region Read
                try
                {
                    // Sync inputs are replaced by a fresh read of the signal. Other kinds copy the
                    // read result into their existing objects by XML, trying the async signal
                    // first.
                    if (signalData.IsAnalogInChannel || signalData.IsFiberChannel)
                    {
                        signalData.SyncSignal = QXSystem.ReadSyncSignal(signalData.UUID, signalData.ConnectorNo, signalData.ChannelNo, signalData.SignalNo);
                    }
                    else
                    {
                        AsyncSignal asyncSignal = signalData.AsyncSignal;

                        if (asyncSignal != null)
                        {
                            AsyncSignal read = QXSystem.ReadAsyncSignal(signalData.UUID, signalData.ConnectorNo, signalData.ChannelNo);
                            asyncSignal.ConvertFromXML(read.ConvertToXML());
                        }
                        else if (signalData.IsPeakChannel)
                        {
                            signalData.PeakChannel.ConvertFromXML(QXSystem.ReadPeak(signalData.UUID, signalData.ChannelNo).ConvertToXML());
                        }
                        else if (signalData.IsMathChannel)
                        {
                            signalData.MathChannel.ConvertFromXML(QXSystem.ReadMath(signalData.UUID, signalData.ChannelNo).ConvertToXML());
                        }
                        else if (signalData.IsLimitSwitchChannel)
                        {
                            signalData.LimitSwitchChannel.ConvertFromXML(QXSystem.ReadLimitSwitch(signalData.UUID, signalData.ChannelNo).ConvertToXML());
                        }
                        else if (signalData.IsDigitalIO)
                        {
                            signalData.DigitalIOPin.ConvertFromXML(QXSystem.ReadDigitalIOPin(signalData.UUID, signalData.ChannelNo).ConvertToXML());
                        }
                    }

                    // Only this row is redrawn, unlike SetSignal and SetSignalName, which redraw
                    // the whole channel. The call is inside the try, so a failed read also skips
                    // the redraw.
                    if (setter != null)
                    {
                        setter(rowNo, signalData);
                    }
                }
                catch (Exception exception)
                {
                    // The resource culture is set to English only for the log entry and reset to
                    // null afterwards, so logs are written in English while the UI keeps its
                    // language.
                    clsDevices_Resources.Culture = CUtil.English;
                    CUtil.WriteLog(CUtil.eTraceType.Error, 0, clsDevices_Resources.Error_assigning_TEDS__ + CUtil.BuildExceptionString(exception));
                    clsDevices_Resources.Culture = null;
                }
                #endregion Read
            }
            else
            {
                // Staged mode changes the live Output directly, and a signal without Output is
                // left as it is.
                m_XDevices.CheckAddMultipleSettings(signalData);
                var output = signalData.Output;
                if (output != null)
                {
                    output.RtAvailable = isSet;
                }
            }
            // Restored on both paths; an exception escaping the branches above would skip it.
            m_XDevices.DoSetStatusText(oldStatusText);
        }
        #endregion Output Rate

        #region Misc

        /// <summary>
        /// Sets the number of decimals of the selected SignalData
        /// </summary>
        /// <param name="signalData"></param>
        /// <param name="decimals"></param>
        public void SetDecimals(SignalData signalData, uint decimals)
        {
            // No device call is made here. The value is written to the local signal object in both
            // modes, with multiple-settings registration first when that mode is on, and the list
            // display format is then refreshed.
            if (m_XDevices.IsDoMultipleSettings)
            {
                m_XDevices.CheckAddMultipleSettings(signalData);
            }

            if (signalData.SyncSignal != null)
            {
                signalData.SyncSignal.Decimals = decimals;
            }
            else if (signalData.AsyncSignal != null)
            {
                signalData.AsyncSignal.Decimals = decimals;
            }
            else if(signalData.Signal != null)
            {
                signalData.Signal.Decimals = decimals;
            }
            m_XDevices.ListTree.SetDisplayFormatInList(signalData);
        }

        /// <summary>
        /// Displays the correct value in the grid.
        /// </summary>
        public static void RefreshGridDisplay(SheetView sheetView, SetSignalDataDelegate setter)
        {
            // Redraws every visible row from its Tag. Nothing happens for an empty sheet or a
            // missing setter. A row whose Tag is not a SignalData passes null to the setter.
            if (sheetView.RowCount == 0)
            {
                return;
            }

            if (setter == null)
            {
                return;
            }

            foreach (Row row in sheetView.Rows)
            {
                if (row.Visible)
                {
                    setter(row.Index, row.Tag as SignalData);
                }
            }
        }

        /// <summary>
        /// Displays the correct value in the grid.
        /// </summary>
        public static void RefreshGridDisplay(SheetView sheetView, SetSignalDataDelegate setter, ulong uuid)
        {
            // Same walk, limited to visible rows whose SignalData belongs to the device with this
            // UUID.
            if (sheetView.RowCount == 0)
            {
                return;
            }

            if (setter == null)
            {
                return;
            }

            foreach (Row row in sheetView.Rows)
            {
                if (row.Visible)
                {
                    SignalData signalData = row.Tag as SignalData;
                    if (signalData.UUID == uuid)
                    {
                        setter(row.Index, signalData);
                    }
                }
            }
        }

        /// <summary>
        /// Displays the newly measured value in the grid.
        /// </summary>
        public static void RefreshGridDisplay(SheetView sheetView, SetSignalDataDelegate setter, SignalData signalData)
        {
            // Redraws the rows whose Tag is this exact SignalData instance. Reference equality is
            // used, so an equal but different object does not match.
            if (sheetView.RowCount == 0)
            {
                return;
            }

            if (setter == null)
            {
                return;
            }

            foreach (Row row in sheetView.Rows)
            {
                if (row.Visible && ReferenceEquals(signalData, row.Tag as SignalData))
                {
                    setter(row.Index, signalData);
                }
            }
        }

        /// <summary>
        /// Checks whether the given signal is an async signal.
        /// </summary>
        /// <param name="signal"></param>
        /// <returns></returns>
        public bool IsAsyncSignal(object signal)
        {
            return signal is AsyncSignal;
        }
        #endregion Misc

        #region Names

        /// <summary>
        /// Renames a signal on the device, reads the name back, and redraws all rows of the
        /// channel. It returns false when ProcessProblems reports an error for the assign step.
        /// </summary>
        public bool SetSignalName(SignalData signalData, string signalName, int rowNo, SetSignalDataDelegate setter)
        {
            if (signalData == null)
            {
                throw new ArgumentNullException("signalData", string.Format(clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1,
                                            "SetSignalName()", "SignalData"));
            }

            if (signalName == clsDevices_Resources.No_name)
            {
                signalName = string.Empty;
            }

            // Additional connectors other than fiber, and CAN inputs, are renamed at channel
            // level, and that method's result is returned instead.
            if ((signalData.IsAdditionalConnector && !signalData.IsFiberChannel) || signalData.IsCanInChannel)
            {
                return m_XDevices.Channel.SetChannelName(signalData, signalName, rowNo, setter);
            }

            bool isError = false;

            if (m_XDevices.IsDoMultipleSettings == false)
            {
                #region Assign
                try
                {
                    // Functions get a cloned Signal with the new name, assigned as a whole through
                    // the kind-specific call. Other signals use the direct name call with the
                    // additional or standard connector type.
                    if (signalData.IsAdditionalFunction)
                    {
                        Signal signal = (Signal)signalData.Signal.Clone();

                        signal.SignalName = signalName;

                        if (signalData.IsPeakChannel)
                        {
                            QXSystem.AssignPeakSignal(signalData.UUID, signalData.ChannelNo, signal);
                        }
                        else if (signalData.IsMathChannel)
                        {
                            QXSystem.AssignMathSignal(signalData.UUID, signalData.ChannelNo,
                                signalData.MathChannel.MathType.ActiveType,
                                signal);
                        }
                        else if (signalData.IsLimitSwitchChannel)
                        {
                            QXSystem.AssignLimitSwitchSignal(signalData.UUID, signalData.ChannelNo,
                                signal);
                        }
                    }
                    else if (signalData.IsAdditionalConnector)
                    {
                        QXSystem.AssignSignalName(signalData.UUID, signalData.ConnectorNo, signalData.ChannelNo, signalData.SignalNo,
                            signalData.AdditionalConnectorType, signalName);
                    }
                    else
                    {
                        QXSystem.AssignSignalName(signalData.UUID, signalData.ConnectorNo, signalData.ChannelNo, signalData.SignalNo,
                            signalData.ConnectorType, signalName);
                    }
                }
                catch (Exception exc)
                {
                    // Only assign errors affect the return value; read errors below are just
                    // logged.
                    isError = m_XDevices.ProcessProblems("SetSignalName", signalData.UUID, exc);
                }
                #endregion Assign

                #region Read
                try
                {
                    // After the read-back, the local signalName takes the device's value where one
                    // is read, so the channel-name step and the redraw use what the device
                    // accepted.
                    if (signalData.IsAdditionalFunction)
                    {
                        if (signalData.IsPeakChannel)
                        {
                            signalData.PeakChannel.ConvertFromXML(QXSystem.ReadPeak(signalData.UUID, signalData.ChannelNo).ConvertToXML());
                        }
                        else if (signalData.IsMathChannel)
                        {
                            signalData.MathChannel.ConvertFromXML(QXSystem.ReadMath(signalData.UUID, signalData.ChannelNo).ConvertToXML());
                        }
                        else if (signalData.IsLimitSwitchChannel)
                        {
                            signalData.LimitSwitchChannel.ConvertFromXML(QXSystem.ReadLimitSwitch(signalData.UUID, signalData.ChannelNo).ConvertToXML());
                        }

                        // An empty request is compared as null against the read-back name.
                        if (signalName == string.Empty)
                        {
                            // Other unavailable names are alreay catched in SignalSettingFormBase.EndEdit()
                            signalName = null;
                        }

                        // A mismatch means the device did not take the new name. It is logged in
                        // English and shown as an alert, and the device's name is kept.
                        if (signalName != signalData.Signal.SignalName)
                        {
                            clsDevices_Resources.Culture = CUtil.English;
                            CUtil.WriteLog(CUtil.eTraceType.Warning, 0, clsDevices_Resources.Signal_name_not_changed_because_of_possible_TEDS_usage_of_source_signal);
                            clsDevices_Resources.Culture = null;

                            m_XDevices.ShowAlert(clsDevices_Resources.Signal_name_not_changed_because_of_possible_TEDS_usage_of_source_signal);
                        }

                        signalName = signalData.Signal.SignalName;
                    }
                    else if (signalData.IsAnalogInChannel)
                    {
                        Connector connector = QXSystem.ReadConnector(signalData.UUID, signalData.ConnectorNo);

                        // The name comes from the freshly read connector's sync signal at this
                        // SignalNo. The local connector copy is updated only when the SignalData
                        // holds one.
                        signalName = connector.AnalogInChannel.SyncSignals[signalData.SignalNo].SignalName;

                        if (signalData.Connector != null)
                        {
                            signalData.Connector.ConvertFromXML(connector.ConvertToXML());
                        }
                    }
                    else if (signalData.IsAdditionalConnector)
                    {
                        // For additional connectors the read name is stored straight into
                        // signalData.SignalName, while the local signalName keeps the requested
                        // text.
                        signalData.SignalName = QXSystem.ReadSignalName(signalData.UUID, signalData.ConnectorNo,
                            signalData.ChannelNo, signalData.SignalNo,
                            signalData.AdditionalConnectorType);
                    }
                    else
                    {
                        signalName = QXSystem.ReadSignalName(signalData.UUID, signalData.ConnectorNo,
                            signalData.ChannelNo, signalData.SignalNo,
                            signalData.ConnectorType);
                    }
                }
                catch (Exception exc)
                {
                    CUtil.WriteLog(CUtil.eTraceType.Error, 0, "SetSignalName(read) - {0}", exc.Message);
                }
                #endregion Read

                // Set the channel name as well.
                if ((signalData.SignalNo == 0) &&
                    !signalData.IsAdditionalFunction && !signalData.IsDigitalIO)
                {
                    // For the first signal of an input channel, the channel name follows the
                    // signal name. The null setter keeps the rows from being redrawn twice.
                    m_XDevices.Channel.SetChannelName(signalData, signalName, rowNo, null);
                }

                if (setter != null)
                {
                    // Picks the active list that holds this kind of signal, then redraws
                    // signalsPerChannel rows starting at the channel's first signal.
                    int signalsPerChannel = signalData.SignalsPerChannel;

                    if (signalsPerChannel > 0)
                    {
                        List<SignalData> signalDatas = null;

                        // Analog, CAN, EtherCAT receive and fiber inputs live in the standard
                        // active list, functions in the functional list, and digital I/O in its
                        // own list.
                        if (signalData.IsAnalogInChannel ||
                            signalData.IsCanInChannel ||
                            signalData.IsEtherCatReceiveChannel ||
                            signalData.IsFiberChannel)
                        {
                            signalDatas = m_ActiveSignalDatas;
                        }
                        else if (signalData.IsAdditionalFunction)
                        {
                            signalDatas = m_ActiveFunctionalSignalDatas;
                        }
                        else if (signalData.IsDigitalIO)
                        {
                            signalDatas = m_ActiveDigitalIOSignalDatas;
                        }

                        int startIndex = signalDatas.IndexOf(signalData);
                        int endIndex = -1;

                        if (startIndex >= 0)
                        {
                            startIndex -= signalData.SignalNo;

                            // Example: list index 7, SignalNo 1, rowNo 20 and three signals per
                            // channel give startIndex 6, endIndex 8 and rows 19, 20 and 21.
                            endIndex = startIndex + signalsPerChannel - 1;

                            int rowAddition = rowNo - signalData.SignalNo;

                            // Update all the rows where a name was set for ALL signals of this channel
                            // Not only the selected, even if multiple signals were selected!
                            for (int i = startIndex; i <= endIndex; i++)
                            {
                                setter(rowAddition + i - startIndex, signalDatas[i]);
                            }
                        }
                        else
                        {
                            setter(rowNo, signalData);
                        }
                    }
                    else
                    {
                        setter(rowNo, signalData);
                    }
                }
            }

            return (isError == false);
        }

        /// <summary>
        /// Returns every signal whose name occurs more than once across the three lists, using the
        /// same comparability filter as the name search. Signals of one duplicated name are
        /// returned together, in the order their first member appears.
        /// </summary>
        public IEnumerable<SignalData> FindAllDoubleSignalNames(bool isSignal1Names, string searchFilter = null)
        {
            // The signal names of all active analogIn, CAN, EC-Recieve,
            // channels beeing either standard or additional connector channels,
            // and also digital I/O channels that are out. Those are chained to all
            // actives modules and those are chained to all active devices.

            // Get all our double signal names
            // In the end, it is a comparable with all the given signals.
            // The list of signal datas, having the double signal names in it.
            List<SignalData> doubleSignalDatas = new List<SignalData>();
            // The list of all already searched signal names, to avoid duplicates.
            List<int> searchedSignalDatas = new List<int>();

            // If a signal name is empty, the name "Unnamed" is used instead.
            // - if empty, the item doesn't appear as double item at all when unnamed.
            // Workaround: Do not show EmptyNamesAsUnnamed here!
            bool originalFlag = SignalData.ShowEmptyNamesAsUnnamed;
            // The static display flag is switched off for the search and set back before
            // returning, so other code reads the original setting afterwards.
            SignalData.ShowEmptyNamesAsUnnamed = false;

            // All three lists are hashed into one combined list, so duplicates between standard,
            // function and digital I/O signals are found as well.
            List<KeyValuePair<int, SignalData>> allComparableSignalDatas = new List<KeyValuePair<int, SignalData>>();
            allComparableSignalDatas.AddRange(FindAndHashAllComparableSignalDatas(m_SignalDatas, isSignal1Names));
            allComparableSignalDatas.AddRange(FindAndHashAllComparableSignalDatas(m_FunctionalSignalDatas, isSignal1Names));
            allComparableSignalDatas.AddRange(FindAndHashAllComparableSignalDatas(m_DigitalIOSignalDatas, isSignal1Names));

            // Iterate through all our comparable signal datas and do the search.
            foreach (KeyValuePair<int, SignalData> signalData in allComparableSignalDatas)
            {
                int hashCode = signalData.Key;
                // searchedSignalDatas holds the hashes already emitted, so a group of three equal
                // names is added once, not three times.
                if (!searchedSignalDatas.Contains(hashCode))
                {
                    List<KeyValuePair<int, SignalData>> foundHashedSignalDatas = FindAllHashedSignalDatas(allComparableSignalDatas, hashCode);

                    // A hash found only once is not a duplicate, and nothing is added for it.
                    if (foundHashedSignalDatas.Count > 1)
                    {
                        searchedSignalDatas.Add(hashCode);

                        AddAllSignalDatas(foundHashedSignalDatas, doubleSignalDatas);
                    }
                }
            }
            searchedSignalDatas.Clear();

            SignalData.ShowEmptyNamesAsUnnamed = originalFlag;

            return doubleSignalDatas;
        }

        public IEnumerable<SignalData> FindAllSignalNames(bool isSignal1Names, string searchFilter)
        {
            // If a signal name is empty, the name "Unnamed" is used instead.
            // - if empty, the item doesn't appear as double item at all when unnamed.
            // Workaround: Do not show EmptyNamesAsUnnamed here!
            bool originalFlag = SignalData.ShowEmptyNamesAsUnnamed;
            // Same suspension of the empty-name display flag as in FindAllDoubleSignalNames,
            // restored before returning.
            SignalData.ShowEmptyNamesAsUnnamed = false;

            // Get all our double signal names
            // In the end, it is a comparable with all the given signals.
            // The list of signal datas, having the double signal names in it.
            List<SignalData> foundSignalDatas = new List<SignalData>();

            // Each list is filtered on its own and the results are concatenated in list order,
            // standard signals first.
            foundSignalDatas.AddRange(FindAllSignalDatasByName(m_SignalDatas, isSignal1Names, searchFilter));
            foundSignalDatas.AddRange(FindAllSignalDatasByName(m_FunctionalSignalDatas, isSignal1Names, searchFilter));
            foundSignalDatas.AddRange(FindAllSignalDatasByName(m_DigitalIOSignalDatas, isSignal1Names, searchFilter));

            SignalData.ShowEmptyNamesAsUnnamed = originalFlag;

            return foundSignalDatas;
        }

        /// <summary>
        /// Gives every output signal of a function the same name. A null object, or a null signal
        /// array, leaves everything unchanged.
        /// </summary>
        public void SetSignalNamesinFuction(object obj, string signalName)
        {
            if (obj == null)
            {
                return;
            }

            // Non-function objects yield an empty array here, so the loop simply does nothing for
            // them.
            Signal[] signals = GetSignals(obj);

            if (signals == null)
            {
                return;
            }

            foreach (Signal signal in signals)
            {
                signal.SignalName = signalName;
            }
        }
        #endregion Names

        #region Matrix
        /// <summary>
        /// Returns one name per matrix output signal, or an empty array for anything other than a
        /// matrix math function.
        /// </summary>
        public string[] GetMatrixNames(object functionObj)
        {
            Math math = functionObj as Math;
            if ((math == null) || (math.MathType.ActiveType != eMathTypes.Matrix))
            {
                return Array.Empty<string>();
            }

            Matrix matrix = math.MathType.Matrix;

            string[] result = new string[matrix.Signals.Length];
            // ReSharper disable once LoopCanBeConvertedToQuery
            for (int i = 0; i < result.Length; i++)
            {
                string signalName = matrix.Signals[i].SignalName;
                // Empty names appear as the "no name" text only while the global display flag asks
                // for it.
                if (SignalData.ShowEmptyNamesAsUnnamed && string.IsNullOrEmpty(signalName))
                {
                    signalName = clsSignalData_Resources.No_name;
                }
                result[i] = signalName;
            }
            return result;
        }

        /// <summary>
        /// Reverse of GetMatrixNames. Names are written by index, so matrixNames must not be longer
        /// than the matrix signal array.
        /// </summary>
        public void SetMatrixNames(object functionObj, string[] matrixNames)
        {
            Math math = functionObj as Math;
            if ((math == null) || (math.MathType.ActiveType != eMathTypes.Matrix))
            {
                return;
            }

            Matrix matrix = math.MathType.Matrix;

            for (int i = 0; i < matrixNames.Length; i++)
            {
                string signalName = matrixNames[i];
                // The "no name" text is stored back as null, but only while the display flag is
                // on; otherwise it would be stored as a literal name.
                if (SignalData.ShowEmptyNamesAsUnnamed && (signalName == clsSignalData_Resources.No_name))
                {
                    signalName = null;
                }
                matrix.Signals[i].SignalName = signalName;
            }
        }
        #endregion Matrix

        #region Math

        /// <summary>
        /// Returns the first input of the active math type; single-input types return their only
        /// input. An unknown type logs a warning and returns null.
        /// </summary>
        public static Input GetFirstMathInput(MathType mathType)
        {
            switch (mathType.ActiveType)
            {
                case eMathTypes.AddMultiply:
                    return mathType.AddMultiply.Inputs[0];

                case eMathTypes.AngleDifference:
                    return mathType.AngleDifference.Inputs[0];

                case eMathTypes.Logic:
                    return mathType.Logic.Inputs[0];

                case eMathTypes.Matrix:
                    return mathType.Matrix.Inputs[0];

                case eMathTypes.PID:
                    return mathType.PID.Inputs[0];

                case eMathTypes.RMS:
                    return mathType.RMS.Input;

                case eMathTypes.RotationalVibration:
                    return mathType.RotationalVibration.Input;

                default:
                    CUtil.WriteLog(CUtil.eTraceType.Warning, 0, "GetFirstMathInput - Unknown MathType {0}.", mathType.ActiveType);
                    return null;
            }
        }

        /// <summary>
        /// Collects the input objects that a function or output object reads from, so a caller can
        /// show or change their references. Unknown and null objects give null.
        /// </summary>
        public object[] GetInputRefObjects(object obj)
        {
            // Matching is by the exact runtime type name, so types with other names go to the
            // general cases below. For this type, the peak-mode and run-mode inputs are returned,
            // and either entry may be null.
            if (obj?.GetType().Name == "PeakInternalOnly")
            {
                Peak peak = obj as Peak;

                List<object> result = new List<object>();

                if (peak.SignalCtrl != null)
                {
                    result.Add(peak.SignalCtrl.PeakMode?.Input);
                    result.Add(peak.SignalCtrl.RunMode?.Input);
                }

                return result.ToArray();
            }

            // Math objects recurse into their active type object, which the switch below then
            // resolves.
            Math math = obj as Math;
            if (math != null)
            {
                return GetInputRefObjects(math.MathType.ActiveObject);
            }

            switch (obj)
            {
                case AddMultiply addMultiply:
                    return addMultiply.Inputs;

                case AngleDifference angleDifference:
                    return angleDifference.Inputs;

                case Logic logic:
                    return logic.Inputs;

                case Matrix matrix:
                    return matrix.Inputs;

                case PID pid:
                    return pid.Inputs;

                case RMS rms:
                    return new[] { rms.Input };

                case RotationalVibration rotVibration:
                    return new[] { rotVibration.Input };

                case Peak peak:
                    return new[] { peak.Input };

                case LimitSwitch limitSwitch:
                    return new[] { limitSwitch.Input };

                case EtherCAT etherCAT:
                    // Transmit protocols return one input per channel or memory map, in array
                    // order.
                    return etherCAT.EtherCatTransmitChannels.Select(ch => ch.Input).ToArray();

                case Profinet profinet:
                    return profinet.TransmitChannels.Select(ch => ch.Input).ToArray();

                case XcpOnEthernet xcpOnEthernet:
                    return xcpOnEthernet.MemoryMaps.Select(ch => ch.Input).ToArray();

                case AnalogOutChannel analogOutChannel:
                    return new[] { analogOutChannel.Input };
            }
            return null;
        }

        /// <summary>
        /// Like the overload above, but only for EtherCAT, Profinet and XCP. It also returns a
        /// parallel array that is true where the channel is On; other objects and null give null
        /// for both arrays.
        /// </summary>
        public object[] GetInputRefObjects(object obj, out bool[] activeFlags)
        {
            activeFlags = null;

            if (obj == null)
            {
                return null;
            }

            if (obj is EtherCAT eCat)
            {
                int v = eCat.EtherCatTransmitChannels.Length;
                object[] result = new object[v];
                activeFlags = new bool[v];
                for (int i = 0; i < eCat.EtherCatTransmitChannels.Length; i++)
                {
                    EtherCatTransmitChannel etherCatTransmitChannel = eCat.EtherCatTransmitChannels[i];
                    result[i] = etherCatTransmitChannel.Input;
                    activeFlags[i] = (etherCatTransmitChannel.Active == eActive.On);
                }
                return result;
            }

            if (obj is Profinet profinet)
            {
                int v = profinet.TransmitChannels.Length;
                object[] result = new object[v];
                activeFlags = new bool[v];
                for (int i = 0; i < profinet.TransmitChannels.Length; i++)
                {
                    ProfinetTransmitChannel profinetTransmitChannel = profinet.TransmitChannels[i];
                    result[i] = profinetTransmitChannel.Input;
                    activeFlags[i] = (profinetTransmitChannel.Active == eActive.On);
                }
                return result;
            }

            if (obj is XcpOnEthernet xcp)
            {
                int v = xcp.MemoryMaps.Length;
                object[] result = new object[v];
                activeFlags = new bool[v];
                for (int i = 0; i < xcp.MemoryMaps.Length; i++)
                {
                    MemoryMap memoryMap = xcp.MemoryMaps[i];
                    result[i] = memoryMap.Input;
                    activeFlags[i] = (memoryMap.Active == eActive.On);
                }
                return result;
            }

            return null;
        }

        /// <summary>
        /// Writes a [module, signal] pair into an Input. An object that is not an Input, or an
        /// array whose length is not two, is ignored.
        /// </summary>
        public void SetSignalRefInInput(object inputObj, string[] references)
        {
            if (!(inputObj is Input input))
            {
                return;
            }

            if (references.Length != 2)
            {
                return;
            }

            input.ModuleReference = references[0];
            input.SignalReference = references[1];
        }

        /// <summary>
        /// Binds sourceSignalData as the input of an output-like signal: analog output, CAN
        /// transmit channel or mapping, EtherCAT, Profinet, XCP or digital output. Invalid
        /// arguments throw; device-kind restrictions and full mapping tables show a message and
        /// return false.
        /// </summary>
        public bool SetSignalReference(SignalData signalData, SignalData sourceSignalData, SourceActionParameters sourceParameters,
                                       bool isAdaptScaling, bool isSetChannelName,
                                       int rowNo, SetSignalDataDelegate setter)
        {
            if (signalData == null)
            {
                throw new ArgumentNullException("signalData", string.Format(clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1,
                                                "SetSignalReference()", "SignalData"));
            }

            if (sourceSignalData == null)
            {
                throw new ArgumentNullException("sourceSignalData", string.Format(clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1,
                                                "SetSignalReference()", "SignalData"));
            }

            // A source that is not a valid signal, or has no Output, cannot be referenced and is
            // rejected with an exception.
            if (!sourceSignalData.IsValidSignal)
            {
                throw new ArgumentException("sourceSignalData.IsValidSignal: Source signal is not valid.");
            }

            if (sourceSignalData.Output == null)
            {
                throw new ArgumentException("sourceSignalData.Output: Parameter does not exist.");
            }

            if (sourceParameters == null)
            {
                // Missing parameters fall back to the defaults of SourceActionParameters.
                sourceParameters = new SourceActionParameters();
            }

            bool isError = false;

            Output output = sourceSignalData.Output;

            // We are not allowed to use uuid=000000000000 in case of same module reference
            string signalUuid = (signalData.UUID.Equals(sourceSignalData.UUID) ? string.Empty : "UUID=" + sourceSignalData.UuidInHex12);
            // signalUuid stays empty when source and target share a device, and is "UUID=" plus
            // the 12-digit hex otherwise; a null output reference becomes an empty string.
            string signalRef = output.SignalReference ?? string.Empty;

            if (m_XDevices.IsDoMultipleSettings == false)
            {
                #region Assign

                // For the three device kinds tested here, an analog output on an additional
                // connector only accepts signal 0 of its own connector on its own device; anything
                // else is refused with a message.
                if (signalData.IsMX410 || signalData.IsMX411 || signalData.IsMX403)
                {
                    if (signalData.IsAdditionalConnector &&
                        (sourceSignalData.UUID != signalData.UUID ||
                        sourceSignalData.ConnectorNo != signalData.ConnectorNo ||
                        sourceSignalData.SignalNo != 0))
                    {
                        CUtil.ShowMsgBox(clsDevices_Resources.A_source_for_the_analog_output_of_MX410_is_not_parameterizable,
                                         clsDevices_Resources.Set_signal_reference,
                                         eMsgBoxButtons.OK,
                                         MessageBoxIcon.Warning);
                        return false;
                    }
                }
                else if (signalData.IsMX840)
                {
                    // For the next device kind, CAN transmit channels and mapping messages only
                    // accept analog-input sources from the same device.
                    if (signalData.IsCanTransmitChannel ||
                        signalData.IsCanTransmitMappingMessage)
                    {
                        if (signalData.UUID != sourceSignalData.UUID ||
                            !sourceSignalData.IsAnalogInChannel)
                        {
                            CUtil.ShowMsgBox(clsDevices_Resources.A_CAN_output_channel_of_a_MX840A_can_only_have_a_signal_source_of_its_own_AIN_channels,
                                             clsDevices_Resources.Set_signal_reference,
                                             eMsgBoxButtons.OK,
                                             MessageBoxIcon.Warning);
                            return false;
                        }
                    }
                }

                // A connector that is off is first turned into an analog-output or CAN connector,
                // preferring analog output when both are supported, so the assignment below has a
                // target.
                if (signalData.IsOff)
                {
                    if (signalData.ContainsFeature(eAdditionalConnectorTypes.AnalogOut))
                    {
                        m_XDevices.Connector.SetAdditionalConnectorType(signalData, SignalData.eConnectorTypes.AOut);
                    }
                    else if (signalData.ContainsFeature(eAdditionalConnectorTypes.CanBus))
                    {
                        m_XDevices.Connector.SetAdditionalConnectorType(signalData, SignalData.eConnectorTypes.CanBus);
                    }
                }

                bool wasActive = false;

                try
                {
                    if (signalData.IsAnalogOutChannel)
                    {
                        // Each branch clones the device object, edits the clone and assigns it.
                        // The local SignalData changes only through the read-back afterwards.
                        AnalogOutChannel analogOutChannel = (AnalogOutChannel)signalData.AnalogOutChannel.Clone();
                        // For the first device kind flagged above, the input reference is left as
                        // it is.
                        if (!signalData.IsMX410)
                        {
                            analogOutChannel.Input.ModuleReference = signalUuid;
                            analogOutChannel.Input.SignalReference = signalRef;
                        }

                        // With isAdaptScaling, the output scaling is fitted to the source's
                        // physical range; without it, a warning says the scaling was kept.
                        if (isAdaptScaling)
                        {
                            AdaptAOutScaling(analogOutChannel, signalData, sourceSignalData);
                        }
                        else
                        {
                            clsDevices_Resources.Culture = CUtil.English;
                            CUtil.WriteLog(CUtil.eTraceType.Warning, 0, clsDevices_Resources._0__Scaling_of_analog_output_left_unchanged, signalData.SignalPath);
                            clsDevices_Resources.Culture = null;
                            m_XDevices.ShowAlert(clsDevices_Resources._0__Scaling_of_analog_output_left_unchanged, signalData.SignalPath);
                        }

                        if (isSetChannelName)
                        {
                            // With isSetChannelName, the output takes the source's signal name as
                            // its connector name.
                            analogOutChannel.Identificaton.ConnectorName = sourceSignalData.SignalName;
                        }

                        QXSystem.AssignAnalogOutChannel(signalData.UUID, signalData.ConnectorNo, analogOutChannel);
                    }
                    else if (signalData.IsCanTransmitChannel)
                    {
                        CanTransmitChannel canTransmitChannel = (CanTransmitChannel)signalData.CanTransmitChannel.Clone();

                        // Binding a source also switches the channel on.
                        if (!(canTransmitChannel.Active == eActive.On))
                        {
                            canTransmitChannel.Active = eActive.On;
                        }
                        canTransmitChannel.Input.ModuleReference = signalUuid;
                        canTransmitChannel.Input.SignalReference = signalRef;

                        if (isSetChannelName)
                        {
                            canTransmitChannel.ChannelName = sourceSignalData.SignalName;
                        }
                        QXSystem.AssignCanTransmitChannel(signalData.UUID, signalData.ConnectorNo, canTransmitChannel);
                    }
                    else if (signalData.IsCanTransmitMappingMessage)
                    {
                        // Find the source!
                        // Try to reuse the existing sources, which are already bound to it!
                        // They are supposed to be most probably the right settings to do it.
                        // If -really not existing- try to find a free source.
                        CanTransmitMappingSource canTransmitMappingSource = null;

                        // A source already bound to this reference is reused first; only when none
                        // exists is a free one taken. Null means every source is in use.
                        canTransmitMappingSource = signalData.FindExistingOrFreeSource(signalUuid, signalRef, sourceParameters.CanSignalLength);
                        if (canTransmitMappingSource == null)
                        {
                            clsDevices_Resources.Culture = CUtil.English;
                            CUtil.WriteLog(CUtil.eTraceType.Error, 0, clsDevices_Resources.All_possible_CAN_transmission_mapping_sources_are_already_in_use);
                            clsDevices_Resources.Culture = null;

                            CUtil.ShowMsgBox(clsDevices_Resources.All_possible_CAN_transmission_mapping_sources_are_already_in_use,
                                             clsDevices_Resources.Set_signal_reference,
                                             eMsgBoxButtons.OK,
                                             MessageBoxIcon.Warning);

                            return false;
                        }

                        // Working on a clone keeps the local mapping unchanged if the adaptation
                        // or the assignment fails.
                        canTransmitMappingSource = (CanTransmitMappingSource)canTransmitMappingSource.Clone();

                        if (!signalData.AdaptSourceMapping(canTransmitMappingSource,
                                                           signalUuid,
                                                           signalRef,
                                                           sourceParameters))
                        {
                            // When a debugger is attached, execution breaks here before the
                            // message is shown.
                            if (System.Diagnostics.Debugger.IsAttached) System.Diagnostics.Debugger.Break();

                            clsDevices_Resources.Culture = CUtil.English;
                            CUtil.WriteLog(CUtil.eTraceType.Error, 0, clsDevices_Resources.No_possible_start_bit_position_found);
                            clsDevices_Resources.Culture = null;
                            CUtil.ShowMsgBox(clsDevices_Resources.No_possible_start_bit_position_found,
                                             clsDevices_Resources.Set_signal_reference,
                                             eMsgBoxButtons.OK,
                                             MessageBoxIcon.Warning);
                            return false;
                        }

                        CanTransmitMappingMessage canTransmitMappingMessage = (CanTransmitMappingMessage)signalData.CanTransmitMappingMessage.Clone();

                        if (canTransmitMappingMessage.Active != eActive.On)
                        {
                            canTransmitMappingMessage.Active = eActive.On;
                        }

                        if (isSetChannelName)
                        {
                            // Example: connector 0 and channel 2 give "CAN1_Message3", since the
                            // numbers are shown 1-based.
                            canTransmitMappingMessage.ChannelName = string.Format("CAN{0}_Message{1}",
                                signalData.ConnectorNo + 1, signalData.ChannelNo + 1);
                        }

                        // A nameless source gets a generated name: connector 0 and signal 4 give
                        // "CAN1_Signal5".
                        if (string.IsNullOrEmpty(sourceSignalData.SignalName))
                        {
                            canTransmitMappingSource.SignalName = string.Format("CAN{0}_Signal{1}",
                                signalData.ConnectorNo + 1, signalData.SignalNo + 1);
                        }
                        else
                        {
                            canTransmitMappingSource.SignalName = sourceSignalData.SignalName;
                        }

                        // Only the message and the single adapted source are passed in this call.
                        QXSystem.AssignCanTransmitMapping(signalData.UUID, signalData.ConnectorNo,
                                                                        canTransmitMappingMessage,
                                                                        new[] { canTransmitMappingSource });
                    }
                    else if (signalData.IsEtherCatTransmitChannel)
                    {
                        EtherCatTransmitChannel etherCatTransmitChannel = (EtherCatTransmitChannel)signalData.EtherCatTransmitChannel.Clone();

                        if (etherCatTransmitChannel.Active != eActive.On)
                        {
                            etherCatTransmitChannel.Active = eActive.On;
                        }
                        etherCatTransmitChannel.Input.ModuleReference = signalUuid;
                        etherCatTransmitChannel.Input.SignalReference = signalRef;

                        QXSystem.AssignEtherCatTransmitChannel(signalData.UUID, signalData.ConnectorNo, etherCatTransmitChannel);
                    }
                    else if (signalData.IsProfinetTransmitChannel)
                    {
                        ProfinetTransmitChannel profinetTransmitChannel = (ProfinetTransmitChannel)signalData.ProfinetTransmitChannel.Clone();
                        // Both flags are taken before the clone is changed, so they describe the
                        // previous state.
                        bool wasActive2 = (profinetTransmitChannel.Active == eActive.On);
                        bool sameModuleRef = (profinetTransmitChannel.Input.ModuleReference == signalUuid);

                        if (profinetTransmitChannel.Active != eActive.On)
                        {
                            profinetTransmitChannel.Active = eActive.On;
                        }
                        profinetTransmitChannel.Input.ModuleReference = signalUuid;
                        profinetTransmitChannel.Input.SignalReference = signalRef;

                        // Slot and subslot are recomputed only when the channel was off or its
                        // source device changes; staying on the same device keeps the slot.
                        if (!wasActive2 || !sameModuleRef)
                        {
                            int oldSlot = profinetTransmitChannel.Slot;

                            profinetTransmitChannel.DetermineSlotParameters(
                                signalData.ProfinetTransmitChannels,
                                sourceParameters.ProfinetStartSlot,
                                signalUuid);

                            // If a channel that was active gets no slot (negative), its old slot
                            // is restored.
                            if (wasActive2 && (profinetTransmitChannel.Slot < 0))
                            {
                                profinetTransmitChannel.Slot = oldSlot;
                            }
                        }

                        QXSystem.AssignProfinetTransmitChannel(signalData.UUID, signalData.ConnectorNo, profinetTransmitChannel);
                    }
                    else if (signalData.IsXcpMemoryMapping)
                    {
                        // XCP memory maps are addressed by ChannelNo only, without a connector
                        // number.
                        MemoryMap memoryMap = (MemoryMap)signalData.XcpOnEthernetMemoryMapping.Clone();

                        if (memoryMap.Active != eActive.On)
                        {
                            memoryMap.Active = eActive.On;
                        }

                        memoryMap.Input.ModuleReference = signalUuid;
                        memoryMap.Input.SignalReference = signalRef;

                        QXSystem.AssignXcpOnEthernetMemoryMap(signalData.UUID, signalData.ChannelNo, memoryMap);
                    }
                    else if (signalData.IsDigitalOutChannel)
                    {
                        Pin pin = (Pin)signalData.DigitalIOPin.Clone();

                        // Digital outputs keep the reference on the pin's DigitalOut input, and
                        // the whole pin is assigned.
                        pin.DigitalOut.Input.ModuleReference = signalUuid;
                        pin.DigitalOut.Input.SignalReference = signalRef;

                        if (isSetChannelName)
                        {
                            pin.Signal.SignalName = sourceSignalData.SignalName;
                        }

                        QXSystem.AssignDigitalIOPin(signalData.UUID, pin);
                    }
                }
                catch (Exception exc)
                {
                    // When wasActive is true, a failed assign also switches the channel off
                    // through the channel helper.
                    m_XDevices.ProcessProblems("SetSignalReference (assign)", signalData.UUID, exc);
                    if (wasActive)
                    {
                        m_XDevices.Channel.SetChannelActive(signalData, false);
                    }
                }
                #endregion Assign

                #region Read
                // The read-back also covers peak, math and limit-switch channels, so their local
                // data is refreshed in the same step.
                try
                {
                    if (signalData.IsAnalogOutChannel)
                    {
                        signalData.AnalogOutChannel.ConvertFromXML(QXSystem.ReadAnalogOutChannel(signalData.UUID, signalData.ConnectorNo).ConvertToXML());
                    }
                    else if (signalData.IsCanTransmitChannel)
                    {
                        signalData.CanTransmitChannel.ConvertFromXML(QXSystem.ReadCanTransmitChannel(signalData.UUID, signalData.ConnectorNo, signalData.ChannelNo).ConvertToXML());
                    }
                    else if (signalData.IsCanTransmitMappingMessage)
                    {
                        signalData.CanTransmitMappings.ConvertFromXML(QXSystem.ReadCanTransmitMappings(signalData.UUID, signalData.ConnectorNo).ConvertToXML());
                    }
                    else if (signalData.IsEtherCatTransmitChannel)
                    {
                        signalData.EtherCatTransmitChannel.ConvertFromXML(QXSystem.ReadEtherCatTransmitChannel(signalData.UUID, signalData.ConnectorNo, signalData.ChannelNo).ConvertToXML());
                    }
                    else if (signalData.IsProfinetTransmitChannel)
                    {
                        signalData.ProfinetTransmitChannel.ConvertFromXML(QXSystem.ReadProfinetTransmitChannel(signalData.UUID, signalData.ConnectorNo, signalData.ChannelNo).ConvertToXML());
                    }
                    else if (signalData.IsXcpMemoryMapping)
                    {
                        signalData.XcpOnEthernetMemoryMapping.ConvertFromXML(QXSystem.ReadXcpOnEthernetMemoryMap(signalData.UUID, signalData.ChannelNo).ConvertToXML());
                    }
                    else if (signalData.IsPeakChannel)
                    {
                        signalData.PeakChannel.ConvertFromXML(QXSystem.ReadPeak(signalData.UUID, signalData.ChannelNo).ConvertToXML());
                    }
                    else if (signalData.IsMathChannel)
                    {
                        signalData.MathChannel.ConvertFromXML(QXSystem.ReadMath(signalData.UUID, signalData.ChannelNo).ConvertToXML());
                    }
                    else if (signalData.IsLimitSwitchChannel)
                    {
                        signalData.LimitSwitchChannel.ConvertFromXML(QXSystem.ReadLimitSwitch(signalData.UUID, signalData.ChannelNo).ConvertToXML());
                    }
                    else if (signalData.IsDigitalOutChannel)
                    {
                        signalData.DigitalIOPin.ConvertFromXML(QXSystem.ReadDigitalIOPin(signalData.UUID, signalData.ChannelNo).ConvertToXML());
                    }
                }
                catch (Exception exc)
                {
                    m_XDevices.ProcessProblems("SetSignalReference (read)", signalData.UUID, exc);
                }

                // Signals with a Signals array are redrawn as a channel group in the active
                // function list, stopping at the first entry with another ChannelNo. Others redraw
                // only their own row.
                if (setter != null)
                {
                    if (signalData.Signals != null)
                    {
                        int startIndex = m_ActiveFunctionalSignalDatas.IndexOf(signalData);
                        if (startIndex >= 0)
                        {
                            int rowAddition = rowNo - signalData.SignalNo;

                            startIndex -= signalData.SignalNo;
                            for (int i = startIndex; i < m_ActiveFunctionalSignalDatas.Count; i++)
                            {
                                if (m_ActiveFunctionalSignalDatas[i].ChannelNo != signalData.ChannelNo)
                                {
                                    break;
                                }

                                setter(rowAddition + i - startIndex, m_ActiveFunctionalSignalDatas[i]);
                            }
                        }
                        else
                        {
                            setter(rowNo, signalData);
                        }
                    }
                    else
                    {
                        setter(rowNo, signalData);
                    }
                }
                #endregion Read
            }
            else
            {
                // Staged mode makes the same changes directly on the live objects, without cloning
                // or device calls.
                m_XDevices.CheckAddMultipleSettings(signalData);

                // Taken before the auto-activation below, so the Profinet slot logic sees the
                // previous active state.
                bool wasActive = signalData.IsChannelActive;
                #region Auto-Activation
                // A connector that is off only has its connector type changed locally, while an
                // inactive transmit channel or mapping message is switched on.
                if (signalData.IsOff)
                {
                    if (signalData.ContainsFeature(eAdditionalConnectorTypes.AnalogOut))
                    {
                        signalData.AdditionalConnectorType = eAdditionalConnectorTypes.AnalogOut;
                    }
                    else if (signalData.ContainsFeature(eAdditionalConnectorTypes.CanBus))
                    {
                        signalData.AdditionalConnectorType = eAdditionalConnectorTypes.CanBus;
                    }
                }
                else if (!signalData.IsChannelActive)
                {
                    if (signalData.IsCanTransmitMappingMessage)
                    {
                        signalData.CanTransmitMappingMessage.Active = eActive.On;
                    }
                    else if (signalData.IsCanTransmitChannel)
                    {
                        signalData.CanTransmitChannel.Active = eActive.On;
                    }
                    else if (signalData.IsEtherCatTransmitChannel)
                    {
                        signalData.EtherCatTransmitChannel.Active = eActive.On;
                    }
                    else if (signalData.IsProfinetTransmitChannel)
                    {
                        signalData.ProfinetTransmitChannel.Active = eActive.On;
                    }
                    else if (signalData.IsXcpMemoryMapping)
                    {
                        signalData.XcpOnEthernetMemoryMapping.Active = eActive.On;
                    }
                }
                #endregion Auto-Activation

                bool sameModuleRef = false;
                // Mapping messages have no single input; their sources are handled in the mapping
                // branch below.
                if (!signalData.IsCanTransmitMappingMessage)
                {
                    Input input = signalData.Input;
                    if (input != null)
                    {
                        #region Set input reference

                        // Compared before it is overwritten, as in the immediate path.
                        sameModuleRef = (input.ModuleReference == signalUuid);
                        input.ModuleReference = signalUuid;
                        input.SignalReference = signalRef;

                        #endregion Set input reference
                    }
                }

                if (signalData.IsAnalogOutChannel)
                {
                    #region Adapt or keep analog out scaling

                    AnalogOutChannel analogOutChannel = signalData.AnalogOutChannel;

                    if (isAdaptScaling)
                    {
                        // Scaling is adapted on the live analog output object, not on a clone.
                        AdaptAOutScaling(analogOutChannel, signalData, sourceSignalData);
                    }
                    else
                    {
                        clsDevices_Resources.Culture = CUtil.English;
                        CUtil.WriteLog(CUtil.eTraceType.Warning, 0, clsDevices_Resources._0__Scaling_of_analog_output_left_unchanged, signalData.SignalPath);
                        clsDevices_Resources.Culture = null;
                        m_XDevices.ShowAlert(clsDevices_Resources._0__Scaling_of_analog_output_left_unchanged, signalData.SignalPath);
                    }

                    if (isSetChannelName)
                    {
                        analogOutChannel.Identificaton.ConnectorName = sourceSignalData.SignalName;
                    }

                    #endregion Adapt or keep analog out scaling
                }
                else if (signalData.IsCanTransmitChannel)
                {
                    #region Adapt or keep can signal name

                    CanTransmitChannel canTransmitChannel = signalData.CanTransmitChannel;

                    if (isSetChannelName)
                    {
                        canTransmitChannel.ChannelName = sourceSignalData.SignalName;
                    }

                    #endregion Adapt or keep can signal name
                }
                else if (signalData.IsCanTransmitMappingMessage)
                {
                    #region Adapt or keep mapping source settings and message name

                    CanTransmitMappingMessage canTransmitMappingMessage = signalData.CanTransmitMappingMessage;
                    CanTransmitMappingSource canTransmitMappingSource = null;

                    // Try to reuse the existing sources, which are already bound to it!
                    // They are supposed to be most probably the right settings to do it.
                    // If -really not existing- try to find a free source.
                    canTransmitMappingSource = signalData.FindExistingOrFreeSource(signalUuid, signalRef, sourceParameters.CanSignalLength);

                    // The live source object itself is passed to AdaptSourceMapping here, not a
                    // clone.
                    if (canTransmitMappingSource != null)
                    {
                        if (!signalData.AdaptSourceMapping(canTransmitMappingSource,
                                                           signalUuid,
                                                           signalRef,
                                                           sourceParameters))
                        {
                            if (System.Diagnostics.Debugger.IsAttached) System.Diagnostics.Debugger.Break();

                            clsDevices_Resources.Culture = CUtil.English;
                            CUtil.WriteLog(CUtil.eTraceType.Error, 0, clsDevices_Resources.No_possible_start_bit_position_found);
                            clsDevices_Resources.Culture = null;
                            CUtil.ShowMsgBox(clsDevices_Resources.No_possible_start_bit_position_found,
                                             clsDevices_Resources.Set_signal_reference,
                                             eMsgBoxButtons.OK,
                                             MessageBoxIcon.Warning);

                            return false;
                        }

                        if (isSetChannelName)
                        {
                            canTransmitMappingMessage.ChannelName = string.Format("CAN{0}_Message{1}",
                                signalData.ConnectorNo + 1, signalData.ChannelNo + 1);
                        }

                        if (string.IsNullOrEmpty(sourceSignalData.SignalName))
                        {
                            canTransmitMappingSource.SignalName = string.Format("CAN{0}_Signal{1}",
                                signalData.ConnectorNo + 1, signalData.SignalNo + 1);
                        }
                        else
                        {
                            canTransmitMappingSource.SignalName = sourceSignalData.SignalName;
                        }
                    }
                    else
                    {
                        // Without a free source, only a log entry is written and the method
                        // continues.
                        CUtil.WriteLog(CUtil.eTraceType.Error, 0, "All possible CAN transmission mapping sources are already in use.");
                    }

                    #endregion Adapt or keep mapping source settings and message name
                }
                else if (signalData.IsProfinetTransmitChannel)
                {
                    #region Keep slot and subslot, unless the active state changed

                    ProfinetTransmitChannel profinetTransmitChannel = signalData.ProfinetTransmitChannel;

                    // Same slot rule as in the immediate path: recompute on activation or a change
                    // of device, and keep the old slot if none is found.
                    if (!wasActive || !sameModuleRef)
                    {
                        int oldSlot = profinetTransmitChannel.Slot;

                        profinetTransmitChannel.DetermineSlotParameters(
                            signalData.ProfinetTransmitChannels,
                            sourceParameters.ProfinetStartSlot,
                            signalUuid);

                        if (wasActive && (profinetTransmitChannel.Slot < 0))
                        {
                            profinetTransmitChannel.Slot = oldSlot;
                        }
                    }

                    #endregion Keep slot and subslot, unless the active state changed
                }
                else if (!signalData.IsXcpMemoryMapping)
                {
                    // Digital outputs only take the source name; XCP maps need nothing beyond the
                    // input reference set above.
                    if (signalData.IsDigitalOutChannel)
                    {
                        #region Adapt digital output name

                        Pin pin = signalData.DigitalIOPin;

                        if (isSetChannelName)
                        {
                            pin.Signal.SignalName = sourceSignalData.SignalName;
                        }

                        #endregion Adapt digital output name
                    }
                }
            }
            return isError;
        }

        /// <summary>
        /// Unbinds the source of an output-like signal, following the same assign, read-back and
        /// redraw pattern as SetSignalReference. sourceAction only affects CAN mapping messages.
        /// </summary>
        public bool RemoveSignalReference(SignalData signalData,
            int rowNo=-1, SetSignalDataDelegate setter=null, eSourceAction sourceAction= eSourceAction.Replace)
        {
            if (signalData == null)
            {
                throw new ArgumentNullException("signalData", string.Format(clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1,
                                                "RemoveSignalReference()", "SignalData"));
            }

            if (m_XDevices.IsDoMultipleSettings == false)
            {
                #region Assign

                // For the device kinds tested here, sources of additional connectors cannot be
                // removed, and a message says so.
                if (signalData.IsMX410 || signalData.IsMX411 || signalData.IsMX403)
                {
                    if (signalData.IsAdditionalConnector)
                    {
                        CUtil.ShowMsgBox(clsDevices_Resources.A_source_for_the_analog_output_of_MX410_is_not_parameterizable,
                                         clsDevices_Resources.Set_signal_reference,
                                         eMsgBoxButtons.OK,
                                         MessageBoxIcon.Warning);
                        return false;
                    }
                }

                // A connector that is off has no source to remove.
                if (signalData.IsOff)
                {
                    return false;
                }

                try
                {
                    if (signalData.IsAnalogOutChannel)
                    {
                        AnalogOutChannel analogOutChannel = (AnalogOutChannel)signalData.AnalogOutChannel.Clone();
                        if (!signalData.IsMX410)
                        {
                            analogOutChannel.Input.ModuleReference = string.Empty;
                            analogOutChannel.Input.SignalReference = string.Empty;
                        }
                        // The connector name is cleared together with the reference.
                        analogOutChannel.Identificaton.ConnectorName = string.Empty;

                        QXSystem.AssignAnalogOutChannel(signalData.UUID, signalData.ConnectorNo, analogOutChannel);
                    }
                    else if (signalData.IsCanTransmitChannel)
                    {
                        CanTransmitChannel canTransmitChannel = (CanTransmitChannel)signalData.CanTransmitChannel.Clone();
                        canTransmitChannel.Input.ModuleReference = string.Empty;
                        canTransmitChannel.Input.SignalReference = string.Empty;
                        canTransmitChannel.ChannelName = string.Empty;

                        QXSystem.AssignCanTransmitChannel(signalData.UUID, signalData.ConnectorNo, canTransmitChannel);
                    }
                    else if (signalData.IsCanTransmitMappingMessage)
                    {
                        // Replace works on all mapping sources, the other actions only on the
                        // active ones.
                        var sources = sourceAction == eSourceAction.Replace
                            ? signalData.CanTransmitMappingSources
                            : signalData.ActiveCanTransmitMappingSources;
                        // When there are no sources, nothing is assigned for the mapping.
                        if (sources.Length > 0)
                        {
                            var sourcesClone = new CanTransmitMappingSource[sources.Length];
                            for (int i = 0; i < sourcesClone.Length; i++)
                            {
                                sourcesClone[i] = (CanTransmitMappingSource) sources[i].Clone();
                            }

                            // Map leaves the cloned sources unchanged but still sends them, and
                            // Replace resets them all. ReplaceNumber resets only index 0, and only
                            // when at least one source exists.
                            if (sourceAction != eSourceAction.Map)
                            {
                                if (sourceAction == eSourceAction.Replace)
                                {
                                    foreach (var source in sourcesClone)
                                    {
                                        ResetCanMappingSource(source);
                                    }
                                }
                                else if (sourcesClone.Length > (int) sourceAction - 2)
                                {
                                    ResetCanMappingSource(sourcesClone[(int) sourceAction - 2]);
                                }
                            }
                            if (sourcesClone.Length > 0)
                            {
                                QXSystem.AssignCanTransmitMapping(signalData.UUID, signalData.ConnectorNo,
                                    null, sourcesClone);
                            }
                        }
                    }
                    else if (signalData.IsEtherCatTransmitChannel)
                    {
                        EtherCatTransmitChannel etherCatTransmitChannel = (EtherCatTransmitChannel)signalData.EtherCatTransmitChannel.Clone();
                        // EtherCAT, Profinet and XCP inputs get a fixed module and signal
                        // reference instead of empty strings. For EtherCAT the signal number
                        // follows the channel: Number 4 gives "AnalogIn_Connector1.Signal5".
                        etherCatTransmitChannel.Input.ModuleReference = "UUID=001234";
                        etherCatTransmitChannel.Input.SignalReference = string.Format("AnalogIn_Connector1.Signal{0}",
                            signalData.EtherCatTransmitChannel.Number + 1);

                        QXSystem.AssignEtherCatTransmitChannel(signalData.UUID, signalData.ConnectorNo, etherCatTransmitChannel);
                    }
                    else if (signalData.IsProfinetTransmitChannel)
                    {
                        ProfinetTransmitChannel profinetTransmitChannel = (ProfinetTransmitChannel)signalData.ProfinetTransmitChannel.Clone();
                        profinetTransmitChannel.Input.ModuleReference = "UUID=001234";
                        profinetTransmitChannel.Input.SignalReference = "AnalogIn_Connector1.Signal1";

                        QXSystem.AssignProfinetTransmitChannel(signalData.UUID, signalData.ConnectorNo, profinetTransmitChannel);
                    }
                    else if (signalData.IsXcpMemoryMapping)
                    {
                        MemoryMap memory = (MemoryMap)signalData.XcpOnEthernetMemoryMapping.Clone();
                        memory.Input.ModuleReference = "UUID=001234";
                        memory.Input.SignalReference = "AnalogIn_Connector1.Signal1";

                        QXSystem.AssignXcpOnEthernetMemoryMap(signalData.UUID, signalData.ChannelNo, memory);
                    }
                    else if (signalData.IsDigitalOutChannel)
                    {
                        Pin pin = (Pin)signalData.DigitalIOPin.Clone();

                        pin.DigitalOut.Input.ModuleReference = string.Empty;
                        pin.DigitalOut.Input.SignalReference = string.Empty;

                        QXSystem.AssignDigitalIOPin(signalData.UUID, pin);
                    }
                }
                catch (Exception exc)
                {
                    // Failures here are reported with the same label as in SetSignalReference, and
                    // the read-back still runs.
                    m_XDevices.ProcessProblems("SetSignalReference (assign)", signalData.UUID, exc);
                }
                #endregion Assign

                #region Read
                try
                {
                    if (signalData.IsAnalogOutChannel)
                    {
                        signalData.AnalogOutChannel.ConvertFromXML(QXSystem.ReadAnalogOutChannel(signalData.UUID, signalData.ConnectorNo).ConvertToXML());
                    }
                    else if (signalData.IsCanTransmitChannel)
                    {
                        signalData.CanTransmitChannel.ConvertFromXML(QXSystem.ReadCanTransmitChannel(signalData.UUID, signalData.ConnectorNo, signalData.ChannelNo).ConvertToXML());
                    }
                    else if (signalData.IsCanTransmitMappingMessage)
                    {
                        // Mapping messages are refreshed through ChannelHelper rather than through
                        // a direct read.
                        ChannelHelper.ReadCanTransmitMapping(signalData, null);
                    }
                    else if (signalData.IsEtherCatTransmitChannel)
                    {
                        signalData.EtherCatTransmitChannel.ConvertFromXML(QXSystem.ReadEtherCatTransmitChannel(signalData.UUID, signalData.ConnectorNo, signalData.ChannelNo).ConvertToXML());
                    }
                    else if (signalData.IsProfinetTransmitChannel)
                    {
                        signalData.ProfinetTransmitChannel.ConvertFromXML(QXSystem.ReadProfinetTransmitChannel(signalData.UUID, signalData.ConnectorNo, signalData.ChannelNo).ConvertToXML());
                    }
                    else if (signalData.IsXcpMemoryMapping)
                    {
                        signalData.XcpOnEthernetMemoryMapping.ConvertFromXML(QXSystem.ReadXcpOnEthernetMemoryMap(signalData.UUID, signalData.ChannelNo).ConvertToXML());
                    }
                    else if (signalData.IsPeakChannel)
                    {
                        signalData.PeakChannel.ConvertFromXML(QXSystem.ReadPeak(signalData.UUID, signalData.ChannelNo).ConvertToXML());
                    }
                    else if (signalData.IsMathChannel)
                    {
                        signalData.MathChannel.ConvertFromXML(QXSystem.ReadMath(signalData.UUID, signalData.ChannelNo).ConvertToXML());
                    }
                    else if (signalData.IsLimitSwitchChannel)
                    {
                        signalData.LimitSwitchChannel.ConvertFromXML(QXSystem.ReadLimitSwitch(signalData.UUID, signalData.ChannelNo).ConvertToXML());
                    }
                    else if (signalData.IsDigitalOutChannel)
                    {
                        signalData.DigitalIOPin.ConvertFromXML(QXSystem.ReadDigitalIOPin(signalData.UUID, signalData.ChannelNo).ConvertToXML());
                    }
                }
                catch (Exception exc)
                {
                    m_XDevices.ProcessProblems("SetSignalReference (read)", signalData.UUID, exc);
                }

                if (setter != null)
                {
                    if (signalData.Signals != null)
                    {
                        // Same channel-group redraw as in SetSignalReference.
                        int startIndex = m_ActiveFunctionalSignalDatas.IndexOf(signalData);
                        if (startIndex >= 0)
                        {
                            int rowAddition = rowNo - signalData.SignalNo;

                            startIndex -= signalData.SignalNo;
                            for (int i = startIndex; i < m_ActiveFunctionalSignalDatas.Count; i++)
                            {
                                if (m_ActiveFunctionalSignalDatas[i].ChannelNo != signalData.ChannelNo)
                                {
                                    break;
                                }

                                setter(rowAddition + i - startIndex, m_ActiveFunctionalSignalDatas[i]);
                            }
                        }
                        else
                        {
                            setter(rowNo, signalData);
                        }
                    }
                    else
                    {
                        setter(rowNo, signalData);
                    }
                }
                #endregion Read
            }
            else
            {
                // Staged mode clears the input first, and the branches below then add the
                // kind-specific changes.
                m_XDevices.CheckAddMultipleSettings(signalData);

                Input input = signalData.Input;
                if (input != null)
                {
                    input.ModuleReference = string.Empty;
                    input.SignalReference = string.Empty;
                }

                if (signalData.IsAnalogOutChannel)
                {
                    AnalogOutChannel analogOutChannel = signalData.AnalogOutChannel;
                    analogOutChannel.Identificaton.ConnectorName = string.Empty;
                }
                else if (signalData.IsCanTransmitChannel)
                {
                    CanTransmitChannel canTransmitChannel = signalData.CanTransmitChannel;

                    // In staged mode the CAN channel is switched on while its source is removed,
                    // and so are EtherCAT, Profinet and XCP below.
                    if (!(canTransmitChannel.Active == eActive.On))
                    {
                        canTransmitChannel.Active = eActive.On;
                    }
                    canTransmitChannel.ChannelName = string.Empty;
                }
                else if (signalData.IsCanTransmitMappingMessage)
                {
                    // Same source selection as the immediate path, but the live sources are reset
                    // rather than clones.
                    var sources = sourceAction == eSourceAction.Replace
                        ? signalData.CanTransmitMappingSources
                        : signalData.ActiveCanTransmitMappingSources;
                    if (sourceAction != eSourceAction.Map)
                    {
                        if (sourceAction == eSourceAction.Replace)
                        {
                            foreach (var source in sources)
                            {
                                ResetCanMappingSource(source);
                            }
                        }
                        else if (sources.Length > (int) sourceAction - 2)
                        {
                            ResetCanMappingSource(sources[(int) sourceAction - 2]);
                        }
                    }
                }
                else if (signalData.IsEtherCatTransmitChannel)
                {
                    EtherCatTransmitChannel etherCatTransmitChannel = signalData.EtherCatTransmitChannel;

                    if (etherCatTransmitChannel.Active != eActive.On)
                    {
                        etherCatTransmitChannel.Active = eActive.On;
                    }
                    // The fixed references overwrite the empty input set above for these three
                    // kinds.
                    etherCatTransmitChannel.Input.ModuleReference = "UUID=001234";
                    etherCatTransmitChannel.Input.SignalReference = string.Format("AnalogIn_Connector1.Signal{0}",
                        signalData.EtherCatTransmitChannel.Number + 1);
                }
                else if (signalData.IsProfinetTransmitChannel)
                {
                    ProfinetTransmitChannel profinetTransmitChannel = signalData.ProfinetTransmitChannel;

                    if (profinetTransmitChannel.Active != eActive.On)
                    {
                        profinetTransmitChannel.Active = eActive.On;
                    }
                    profinetTransmitChannel.Input.ModuleReference = "UUID=001234";
                    profinetTransmitChannel.Input.SignalReference = "AnalogIn_Connector1.Signal1";
                }
                else if (signalData.IsXcpMemoryMapping)
                {
                    MemoryMap memory = signalData.XcpOnEthernetMemoryMapping;

                    if (memory.Active != eActive.On)
                    {
                        memory.Active = eActive.On;
                    }
                    memory.Input.ModuleReference = "UUID=001234";
                    memory.Input.SignalReference = "AnalogIn_Connector1.Signal1";
                }
                else if (signalData.IsDigitalOutChannel)
                {
                    Pin pin = signalData.DigitalIOPin;
                    // Digital outputs clear the pin's signal name; the input was already cleared
                    // above.
                    pin.Signal.SignalName = string.Empty;
                }
            }
            return false;
        }
        #endregion Math

        #region Reference related
        /// <summary>
        /// Short overload that returns the two display texts [module, signal] and only the
        /// real-time flag.
        /// </summary>
        public string[] GetLongSignalReferenceTexts(string moduleRef, string signalRef, out bool isRtAvailable)
        {
            return GetLongSignalReferenceTexts(moduleRef, signalRef, out _, out isRtAvailable, out _);
        }

        public string[] GetLongSignalReferenceTexts(string moduleRef, string signalRef,
                                                    out bool isRtAvailable, out string signalName,
                                                    bool isAppendOutputRateAndUnit = false)
        {
            return GetLongSignalReferenceTexts(moduleRef, signalRef, out _, out isRtAvailable, out signalName, isAppendOutputRateAndUnit);
        }

        /// <summary>
        /// Builds display texts for a referenced signal. With isAppendOutputRateAndUnit the array
        /// has eight entries (module, signal, rate, unit, electrical min/max, physical min/max);
        /// otherwise two. An unknown reference returns the input strings unchanged, with "- ? -"
        /// and empty range strings.
        /// </summary>
        public string[] GetLongSignalReferenceTexts(string moduleRef, string signalRef,
                                                    out bool isReferenceWithTeds,
                                                    out bool isRtAvailable, out string signalName, bool isAppendOutputRateAndUnit = false)
        {
            isReferenceWithTeds = false;
            isRtAvailable = false;
            signalName = null;
            string sampleTxt = "- ? -";
            string unit = string.Empty;
            string physMin = string.Empty;
            string physMax = string.Empty;
            string elecMin = string.Empty;
            string elecMax = string.Empty;

            SignalData signalData = FindSignalData(moduleRef, signalRef);

            if (signalData != null)
            {
                double outRate = signalData.OutputRate;
                string signalPath = signalData.SignalPath;

                // The flags and the name are only set for a found signal; otherwise they stay
                // false and null.
                isReferenceWithTeds = signalData.IsTedsAvailable;
                isRtAvailable = signalData.IsRtAvailable;
                signalName = signalData.SignalName;

                // The "no name" display text counts as empty here.
                if (signalName == SignalData.NoNameText)
                {
                    signalName = string.Empty;
                }

                // A nameless invalid signal is labelled with the localized Off text in
                // parentheses.
                if (string.IsNullOrEmpty(signalName) && !signalData.IsValidSignal)
                {
                    signalName = "(" + eActive.Off.GetLocalizedEnumText() + ")";
                }

                // The device part of the path is dropped: "Dev.Conn1.Sig" with name "Temp" gives
                // "Conn1.Sig: Temp". A path without '.' is kept whole, since IndexOf returns -1
                // and the substring starts at 0.
                signalRef = string.Format("{0}: {1}", signalPath.Substring(signalPath.IndexOf('.') + 1), signalName);
                moduleRef = string.Format("{0} ({1})", signalData.DeviceName, signalData.UuidInHex6);
                // A rate of 0 shows "- ? -"; otherwise the format "0/s" gives "1200/s" for 1200,
                // rounded to whole numbers.
                sampleTxt = outRate == 0 ? "- ? -" : outRate.ToString("0/s");
                unit = signalData.OutputUnit;

                // The four range strings are filled together, and only when the electrical minimum
                // is a number; NaN leaves all four empty.
                if (!double.IsNaN(signalData.ElectricalMinimum))
                {
                    elecMin = signalData.ElectricalMinimum.ToString(IFP.Point);
                    elecMax = signalData.ElectricalMaximum.ToString(IFP.Point);
                    physMin = signalData.PhysicalMinimum.ToString(IFP.Point);
                    physMax = signalData.PhysicalMaximum.ToString(IFP.Point);
                }
            }

            if (!isAppendOutputRateAndUnit)
            {
                return new string[] { moduleRef, signalRef };
            }

            return new string[] { moduleRef, signalRef, sampleTxt, unit, elecMin, elecMax, physMin, physMax };
        }

        /// <summary>
        /// Resolves which signal formats the target input accepts. A math output uses its first
        /// input; otherwise the signal's own Input, or the peak-mode input for PeakModes, decides.
        /// Only when no Input exists is the format derived from the connector-off type and the
        /// device.
        /// </summary>
        public eSourceSignalFormats GetAcceptedSourceSignalFormats(SignalData signalData, eConnectorOffInputType connectorOffInputType,
                                                                   object outputObject = null)
        {
            if (outputObject is Math math)
            {
                return GetFirstMathInput(math.MathType).AcceptedSourceSignalFormats;
            }

            if (connectorOffInputType != eConnectorOffInputType.PeakModes)
            {
                if (signalData?.Input is Input input)
                {
                    return input.AcceptedSourceSignalFormats;
                }
            }
            else
            {
                if (signalData?.PeakChannel?.SignalCtrl?.PeakMode?.Input is Input input)
                {
                    return input.AcceptedSourceSignalFormats;
                }
            }

            // -1 stands for no output type. It is kept for OtherNonOff, OnlyPhysicalInputs, Both
            // and Passive, which have no case below.
            eOutputType outputType = (eOutputType)(-1);
            switch (connectorOffInputType)
            {
                case eConnectorOffInputType.Analog:
                    outputType = eOutputType.AnalogOut;
                    break;

                case eConnectorOffInputType.CAN:
                    outputType = eOutputType.CAN;
                    break;

                case eConnectorOffInputType.EtherCAT:
                    outputType = eOutputType.ECATReceive;
                    break;

                case eConnectorOffInputType.Profinet:
                    outputType = eOutputType.ProfinetReceive;
                    break;

                case eConnectorOffInputType.XcpOnEthernet:
                    outputType = eOutputType.XcpOnEthernet;
                    break;

                case eConnectorOffInputType.DigitalOut:
                    outputType = eOutputType.DigitalIn;
                    break;

                case eConnectorOffInputType.PeakModes:
                    outputType = eOutputType.StringInput;
                    break;
            }

            // signalData may be null here; its Device is then passed as null.
            return Device.GetAcceptedSourceSignalFormats(outputType, signalData?.Device);
        }

        #endregion Reference related

        #region  Units

        /// <summary>
        /// Fits an analog output's scaling so the source's physical range maps onto 0 to 10. Gain
        /// and LinTable scalings are adapted, and other types are left unchanged. Messages report
        /// an adaptation, a reset, or that no adaptation was possible.
        /// </summary>
        private void AdaptAOutScaling(AnalogOutChannel aOut, SignalData signalData, SignalData sourceSignalData)
        {
            // If the range lookup fails, minPhys and maxPhys keep the defaults 0 and 10. These
            // still form a non-empty range and lead to the reset message below when values change.
            bool success = m_XDevices.Signal.GetMinMaxPhysicalValues(
                sourceSignalData, out double minPhys, out double maxPhys);

            // An empty range, with min equal to max, cannot be mapped, since the gain would divide
            // by zero.
            if (System.Math.Abs(minPhys - maxPhys) > double.Epsilon)
            {
                bool isError = false;

                switch (aOut.ScalingType.ActiveType)
                {
                    case eAnalogOutScalingTypes.Gain:

                        Gain gain = aOut.ScalingType.Gain;

                        // Example: range -5 to 15 gives m = 10 / 20 = 0.5 and b = 5 * 0.5 = 2.5,
                        // so -5 maps to 0 and 15 to 10. The fallback range 0 to 10 gives m = 1 and
                        // b = 0.
                        double m = 10 / (maxPhys - minPhys);
                        double b = -minPhys * m;

                        // isError here means the values changed. Exact comparison is used, so any
                        // difference rewrites the gain.
                        isError = (gain.b != b) || (gain.m != m);

                        if (isError)
                        {
                            gain.b = b;
                            gain.m = m;

                            if (success)
                            {
                                clsDevices_Resources.Culture = CUtil.English;
                                CUtil.WriteLog(CUtil.eTraceType.Warning, 0,
                                    clsDevices_Resources._0__Scaling_of_analog_output_adapted_to_source_scaling_1X__2,
                                    signalData.SignalPath, m, b);
                                clsDevices_Resources.Culture = null;

                                m_XDevices.ShowAlert(clsDevices_Resources._0__Scaling_of_analog_output_adapted_to_source_scaling_1X__2,
                                                     signalData.SignalPath, m, b);
                            }
                        }
                        break;

                    case eAnalogOutScalingTypes.LinTable:

                        Lintable_TwoPoint aOutLinTable = aOut.ScalingType.LinTable;

                        // The two-point table must read (minPhys, 0) and (maxPhys, 10) within
                        // double.Epsilon; otherwise both points are rewritten.
                        isError = (System.Math.Abs(aOutLinTable.Points[0].X - minPhys) > double.Epsilon) ||
                                  (System.Math.Abs(aOutLinTable.Points[0].Y) > double.Epsilon) ||
                                  (System.Math.Abs(aOutLinTable.Points[1].X - maxPhys) > double.Epsilon) ||
                                  (System.Math.Abs(aOutLinTable.Points[1].Y - 10) > double.Epsilon);

                        if (isError)
                        {
                            aOutLinTable.Points[0].X = minPhys;
                            aOutLinTable.Points[0].Y = 0;
                            aOutLinTable.Points[1].X = maxPhys;
                            aOutLinTable.Points[1].Y = 10;

                            if (success)
                            {
                                clsDevices_Resources.Culture = CUtil.English;
                                CUtil.WriteLog(CUtil.eTraceType.Warning, 0,
                                    clsDevices_Resources._0__Scaling_of_analog_output_adapted_to_source_scaling_1_5__2_V_and_3_5__4_V,
                                    signalData.SignalPath, minPhys, 0d, maxPhys, 10d, sourceSignalData.OutputUnit);
                                clsDevices_Resources.Culture = null;

                                m_XDevices.ShowAlert(clsDevices_Resources._0__Scaling_of_analog_output_adapted_to_source_scaling_1_5__2_V_and_3_5__4_V,
                                                     signalData.SignalPath, minPhys, 0d, maxPhys, 10d, sourceSignalData.OutputUnit);
                            }
                        }
                        break;
                } // End switch

                // Changed values without a valid source range are reported as a reset to defaults
                // instead of an adaptation.
                if (isError && !success)
                {
                    clsDevices_Resources.Culture = CUtil.English;
                    CUtil.WriteLog(CUtil.eTraceType.Warning, 0, clsDevices_Resources._0__Unable_to_calculate_the_scaling__Reset_to_defaults, signalData.SignalPath);
                    clsDevices_Resources.Culture = null;

                    m_XDevices.ShowAlert(clsDevices_Resources._0__Unable_to_calculate_the_scaling__Reset_to_defaults, signalData.SignalPath);
                }
            }
            else
            {
                clsDevices_Resources.Culture = CUtil.English;
                CUtil.WriteLog(CUtil.eTraceType.Warning, 0, clsDevices_Resources._0__Unable_to_adapt_the_scaling_of_analog_output, signalData.SignalPath);
                clsDevices_Resources.Culture = null;
                m_XDevices.ShowAlert(clsDevices_Resources._0__Unable_to_adapt_the_scaling_of_analog_output, signalData.SignalPath);
            }
        }

        /// <summary>
        /// Sets a signal's output unit on the device, reads it back, and keeps a zero offset
        /// consistent when the unit changes. The text is a localized unit name, and an empty text
        /// means a user-defined unit.
        /// </summary>
        public void SetOutputUnit(SignalData signalData, string outputUnit, int rowNo, SetSignalDataDelegate setter)
        {
            OutputUnit currentOutputUnit = signalData.OutputUnitObj;

            // Text that parses to no unit yields (ePhysicalUnits)(-1).
            ePhysicalUnits unit = string.IsNullOrEmpty(outputUnit)
                ? ePhysicalUnits.User
                : CUtil.GetEnumFromLocalizedText<ePhysicalUnits>(outputUnit);

            // For functions and EtherCAT receive channels, an unparsable text becomes a user unit
            // instead of an error.
            if (signalData.IsAdditionalFunction || signalData.IsEtherCatReceiveChannel)
            {
                // Ignore setting of "No Unit"!
                if (unit == (ePhysicalUnits)(-1))
                {
                    unit = ePhysicalUnits.User;
                }
            }

            if (signalData == null)
            {
                throw new ArgumentNullException("signalData", string.Format(clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1,
                                                "SetOutput()", "SignalData"));
            }

            if (currentOutputUnit == null)
            {
                throw new ArgumentNullException("signalData", string.Format(clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1,
                                                "SetOutput()", "OutputUnit"));
            }

            // A rejected unit shows an error and redraws the row, so the grid returns to the
            // stored value.
            if (unit == (ePhysicalUnits)(-1))
            {
                clsDevices_Resources.Culture = CUtil.English;
                CUtil.WriteLog(CUtil.eTraceType.Error, 0, clsDevices_Resources.The_output_unit_is_not_valid_for_the_sensor_settings);
                clsDevices_Resources.Culture = null;

                CUtil.ShowMsgBox(clsDevices_Resources.The_output_unit_is_not_valid_for_the_sensor_settings,
                    clsDevices_Resources.Set_output_unit, eMsgBoxButtons.OK, MessageBoxIcon.Error);

                if (setter != null)
                {
                    setter(rowNo, signalData);
                }

                return;
            }

            ePhysicalUnits oldUnitId = currentOutputUnit.UnitID;
            double oldUnitOffset = 0.0;

            // Conversion is needed only for a real change to a predefined unit while zeroing is
            // active. The old offset is kept to see later whether the device changed it.
            bool isZeroToConvert = (unit != ePhysicalUnits.User &&
                                    unit != oldUnitId &&
                                    signalData.IsZeroing);

            if (isZeroToConvert)
            {
                oldUnitOffset = signalData.ZeroOffsetObj.Offset.GetValueOrDefault();
            }

            CUtil.WriteLog(CUtil.eTraceType.Info, 0, "Set output unit {1:X12}.{2} - {0:HH:mm:ss.FFF}",
                DateTime.Now, signalData.UUID, signalData.ChannelNo + 1);

            string oldStatusText = m_XDevices.DoGetStatusText();
            // The live OutputUnit is modified before the assign, so the local object shows the new
            // unit until the read-back replaces it.
            currentOutputUnit.UnitID = unit;

            if (unit == ePhysicalUnits.User)
            {
                // For a user unit the typed text itself becomes the unit label, an empty string
                // when none was given.
                currentOutputUnit.UserText = outputUnit;
            }

            try
            {
                m_XDevices.DoSetStatusText(string.Format("{0} - assigning output unit {1}", oldStatusText, outputUnit));

                // Only standard, EtherCAT receive, fiber, peak and math channels are assigned;
                // other channel types skip the device call.
                switch (signalData.ChannelType)
                {
                    case SignalData.eChannelTypes.Standard:
                        QXSystem.AssignOutputUnit(
                            signalData.UUID, signalData.ConnectorNo, signalData.ChannelNo, signalData.SignalNo,
                            signalData.ConnectorType, currentOutputUnit);
                        break;

                    case SignalData.eChannelTypes.EtherCatReceive:
                    case SignalData.eChannelTypes.Fiber:
                        QXSystem.AssignOutputUnit(
                            signalData.UUID, signalData.ConnectorNo, signalData.ChannelNo, signalData.SignalNo,
                            signalData.AdditionalConnectorType, currentOutputUnit);
                        break;

                    case SignalData.eChannelTypes.PeakFunction:
                        QXSystem.AssignPeakOutputUnit(
                            signalData.UUID, signalData.ChannelNo, signalData.SignalNo, currentOutputUnit);
                        break;

                    case SignalData.eChannelTypes.MathFunction:
                        QXSystem.AssignMathOutputUnit(
                            signalData.UUID, signalData.ChannelNo, signalData.SignalNo,
                            signalData.MathChannel.MathType.ActiveType, currentOutputUnit);
                        break;
                }

                // Wait for paratrol method. Can take very long if TEDS are read,
                // and they only get read in the background.
                if ((signalData.ChannelType == SignalData.eChannelTypes.Standard) &&
                    (QXSystem.WaitForParameterizationToFinish(signalData.UUID, 6000) == false))
                {
                    // Only standard channels wait, up to 6000 ms, and a timeout is only logged.
                    CUtil.WriteLog(CUtil.eTraceType.Warning, 0, "SetOutput() - Parameterization did not finish in 6 sec!");
                }
            }
            catch (Exception exc)
            {
                m_XDevices.ProcessProblems("SetOutputUnit (assign)", signalData.UUID, exc);
            }

            try
            {
                m_XDevices.DoSetStatusText(string.Format("{0} - reading output unit", oldStatusText));

                // The read-back replaces OutputUnitObj and, where zeroing is on, ZeroOffsetObj.
                switch (signalData.ChannelType)
                {
                    case SignalData.eChannelTypes.Standard:
                        signalData.OutputUnitObj = QXSystem.ReadOutputUnit(
                            signalData.UUID, signalData.ConnectorNo, signalData.ChannelNo, signalData.SignalNo,
                            signalData.ConnectorType);

                        if (signalData.IsZeroing)
                        {
                            // if output unit has changed, the zeroing is cancelled!
                            signalData.ZeroOffsetObj = QXSystem.ReadZero(
                                signalData.UUID, signalData.ConnectorNo, signalData.ChannelNo, signalData.ConnectorType);
                        }
                        break;

                    case SignalData.eChannelTypes.EtherCatReceive:
                    case SignalData.eChannelTypes.Fiber:
                        signalData.OutputUnitObj = QXSystem.ReadOutputUnit(
                            signalData.UUID, signalData.ConnectorNo, signalData.ChannelNo, signalData.SignalNo,
                            signalData.AdditionalConnectorType);

                        if (signalData.IsZeroing)
                        {
                            // if output unit has changed, the zeroing is cancelled!
                            signalData.ZeroOffsetObj = QXSystem.ReadZero(
                                signalData.UUID, signalData.ConnectorNo, signalData.ChannelNo, signalData.AdditionalConnectorType);
                        }
                        break;

                    case SignalData.eChannelTypes.PeakFunction:
                        signalData.OutputUnitObj = QXSystem.ReadPeakOutputUnit(
                            signalData.UUID, signalData.ChannelNo, signalData.SignalNo);
                        break;

                    case SignalData.eChannelTypes.MathFunction:
                        signalData.OutputUnitObj = QXSystem.ReadMathOutputUnit(
                            signalData.UUID, signalData.ChannelNo, signalData.SignalNo,
                            signalData.MathChannel.MathType.ActiveType);

                        if (signalData.IsZeroing)
                        {
                            // if output unit has changed, the zeroing is cancelled!
                            signalData.ZeroOffsetObj = QXSystem.ReadZeroMath(
                                signalData.UUID, signalData.ChannelNo);
                        }
                        break;
                }
            }
            catch (Exception exc)
            {
                m_XDevices.ProcessProblems("SetOutputUnit (read)", signalData.UUID, exc);
            }

            if (isZeroToConvert)
            {
                double? newOffset = signalData.ZeroOffsetObj.Offset;

                // If the device kept the old offset value, it is still in the old unit. It is
                // converted with XDevices.ConvertValue and written back through the channel
                // helper; a changed offset is left as read.
                if (newOffset == oldUnitOffset)
                {
                    // We want to convert the zero offset from the old unit to the new one
                    try
                    {
                        ZeroOffset newZeroOffset = (ZeroOffset)signalData.ZeroOffsetObj.Clone();
                        newZeroOffset.Offset = XDevices.ConvertValue((int)oldUnitId, (int)unit, newZeroOffset.Offset.GetValueOrDefault());

                        // Only analog input, fiber and math channels are written back; other types
                        // keep the offset as read.
                        if (signalData.IsAnalogInChannel || signalData.IsFiberChannel)
                        {
                            m_XDevices.Channel.SetZero(signalData, newZeroOffset);
                        }
                        else if (signalData.IsMathChannel)
                        {
                            m_XDevices.Channel.SetZeroMath(signalData, newZeroOffset);
                        }
                    }
                    catch (Exception exc)
                    {
                        CUtil.WriteLog(CUtil.eTraceType.Error, 0, exc.Message);
                    }
                }
            }

            // The row is redrawn whether or not the assign and read succeeded.
            if (setter != null)
            {
                setter(rowNo, signalData);
            }

            m_XDevices.DoSetStatusText(oldStatusText);
        }

        /// <summary>
        /// Sets the physical unit of a CAN input's sensor on a clone, assigns it for standard
        /// channels, and replaces the local CanInChannel with the read-back. Unparsable text is
        /// stored as a user unit.
        /// </summary>
        public void SetCanPhysicalUnit(SignalData signalData, string outputUnit, int rowNo, SetSignalDataDelegate setter)
        {
            ePhysicalUnits unit = CUtil.GetEnumFromLocalizedText<ePhysicalUnits>(outputUnit);

            if (signalData == null)
            {
                throw new ArgumentNullException("signalData", string.Format(clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1,
                                                "SetOutput()", "SignalData"));
            }

            if (unit == (ePhysicalUnits)(-1))
            {
                unit = ePhysicalUnits.User;
            }

            CUtil.WriteLog(CUtil.eTraceType.Info, 0, "Set output unit {1:X12}.{2} - {0:HH:mm:ss.FFF}",
                DateTime.Now, signalData.UUID, signalData.ChannelNo + 1);

            string oldStatusText = m_XDevices.DoGetStatusText();
            // Cloning leaves the local channel unchanged until the read-back succeeds.
            CanInChannel canInChannelClone = (CanInChannel)signalData.CanInChannel.Clone();
            canInChannelClone.CanSensor.PhysicalUnit = unit;

            if (unit == ePhysicalUnits.User)
            {
                canInChannelClone.CanSensor.PhysicalUnitUser = outputUnit;
            }

            try
            {
                m_XDevices.DoSetStatusText(string.Format("{0} - assigning CAN physical unit {1}",
                    oldStatusText, outputUnit));

                // Other channel types are neither assigned nor read.
                switch (signalData.ChannelType)
                {
                    case SignalData.eChannelTypes.Standard:
                        QXSystem.AssignCanInChannel(
                            signalData.UUID, signalData.ConnectorNo, canInChannelClone);
                        break;
                }
            }
            catch (Exception exc)
            {
                m_XDevices.ProcessProblems("SetCanPhysicalUnit (assign)", signalData.UUID, exc);
            }

            try
            {
                m_XDevices.DoSetStatusText(string.Format("{0} - reading CAN physical unit", oldStatusText));

                switch (signalData.ChannelType)
                {
                    case SignalData.eChannelTypes.Standard:
                        signalData.CanInChannel = QXSystem.ReadCanInChannel(
                            signalData.UUID, signalData.ConnectorNo, signalData.ChannelNo);
                        break;
                }
            }
            catch (Exception exc)
            {
                m_XDevices.ProcessProblems("SetCanPhysicalUnit (read)", signalData.UUID, exc);
            }

            if (setter != null)
            {
                setter(rowNo, signalData);
            }
            m_XDevices.DoSetStatusText(oldStatusText);
        }

        /// <summary>
        /// Returns the numeric unit ID, or -1 for CAN inputs, EtherCAT receive channels, signals
        /// without output unit, and user-defined units.
        /// </summary>
        public int GetUnitId(SignalData signalData)
        {
            int unit = -1;

            if (!signalData.IsCanInChannel && !signalData.IsEtherCatReceiveChannel)
            {
                if (signalData.HasOutputUnit && !signalData.IsUserUnit)
                    unit = (int)signalData.OutputUnitObj.UnitID;
            }
            return unit;
        }
        #endregion  Units

        #region Sync/Async/Filter etc. Signal types (for AIn, CAN In, EC Receive, AOut, etc...)
        /// <summary>
        /// Copies the settings of the SignalData's current function signals into the signals of
        /// newFunctionObj, index by index, and chooses which name each copy keeps. Arguments that
        /// are not an additional function, or not a Peak, Math or LimitSwitch, throw.
        /// </summary>
        public void CloneOldFunctionSignals(SignalData signalData, object newFunctionObj, bool isKeepNewNames)
        {
            Peak peak = newFunctionObj as Peak;
            Math math = newFunctionObj as Math;
            LimitSwitch limitSwitch = newFunctionObj as LimitSwitch;

            if (signalData == null)
            {
                throw new ArgumentNullException("signalData", string.Format(clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1,
                                                "CloneFunctionSignals()", "SignalData"));
            }

            if (!signalData.IsAdditionalFunction)
            {
                throw new ArgumentNullException("signalData", string.Format(clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1,
                                                "CloneFunctionSignals()", "AdditionalFunction"));
            }

            if ((peak == null) && (math == null) && (limitSwitch == null))
            {
                throw new ArgumentNullException("sensorObj", string.Format(clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1,
                                                "CloneFunctionSignals()", "Peak or Math or LimitSwitch"));
            }

            CUtil.WriteLog(CUtil.eTraceType.Info, 0, "Set function {1:X12}.{2} - {0:HH:mm:ss.FFF}",
                DateTime.Now, signalData.UUID, signalData.ChannelNo + 1);

            Signal[] newSignals = null;

            if (math != null)
            {
                // For math, the new names are kept when the caller asks for it or when the math
                // type is unchanged; a change of type keeps the old names.
                if (!isKeepNewNames)
                {
                    isKeepNewNames = (math.MathType.ActiveType == signalData.MathChannel.MathType.ActiveType);
                }

                switch (math.MathType.ActiveType)
                {
                    case eMathTypes.AddMultiply:
                        newSignals = math.MathType.AddMultiply.Signals;
                        break;

                    case eMathTypes.AngleDifference:
                        newSignals = math.MathType.AngleDifference.Signals;
                        break;

                    case eMathTypes.Logic:
                        newSignals = math.MathType.Logic.Signals;
                        break;

                    case eMathTypes.Matrix:
                        newSignals = math.MathType.Matrix.Signals;
                        break;

                    case eMathTypes.PID:
                        newSignals = math.MathType.PID.Signals;
                        break;

                    case eMathTypes.RMS:
                        newSignals = math.MathType.RMS.Signals;
                        break;

                    case eMathTypes.RotationalVibration:
                        newSignals = math.MathType.RotationalVibration.Signals;
                        break;

                    default:
                        // An unknown math type leaves newSignals null, so nothing is copied.
                        CUtil.WriteLog(CUtil.eTraceType.Warning, 0, "Unknown MathType {0}.", math.MathType.ActiveType);
                        CUtil.ShowMsgBox(string.Format("Unknown MathType {0}.<br/>Please inform SELDAVIK.", math.MathType.ActiveType), "CloneFunctionSignals", eMsgBoxButtons.OK, MessageBoxIcon.Warning);
                        break;
                }
            }
            else if (peak != null)
            {
                // Peaks and limit switches always keep the new names.
                newSignals = peak.Signals;
                isKeepNewNames = true;
            }
            else if (limitSwitch != null)
            {
                newSignals = limitSwitch.Signals;
                isKeepNewNames = true;
            }

            if (newSignals != null)
            {
                // Only as many signals as both sides have are copied: three old and two new
                // signals copy two.
                int minCount = System.Math.Min(newSignals.Length, signalData.Signals.Length);

                for (int i = 0; i < minCount; i++)
                {
                    // The chosen name is taken first, since the XML copy below carries the old
                    // signal's settings, and it is set again afterwards.
                    string signalName = isKeepNewNames ? newSignals[i].SignalName : signalData.Signals[i].SignalName;
                    newSignals[i].ConvertFromXML(signalData.Signals[i].ConvertToXML());
                    newSignals[i].SignalName = signalName;
                }
            }
        }
        #endregion Sync/Async/Filter etc. Signal types (for AIn, AOut, etc...)

        #region Peak related
        /// <summary>
        /// Clears the peak value.
        /// </summary>
        /// <param name="isAll">If true, it resets ALL peaks, else only the current selected one</param>
        /// <returns></returns>
        public bool ClearPeakValue(SignalData signalData, bool isAll)
        {
            // Clears one peak channel, or all of them when -1 is the channel number. On failure,
            // the peak data is re-read to resync, read errors are ignored, and false is returned.
            ulong uuid = signalData.UUID;
            int channelNo = (isAll) ? -1 : signalData.ChannelNo;

            if (isAll == false)
            {
                CUtil.WriteLog(CUtil.eTraceType.Info, 0, "Clearing Peak: {0}", signalData.ChannelPath);
            }
            else
            {
                CUtil.WriteLog(CUtil.eTraceType.Info, 0, "Clearing all Peaks of {0}", signalData.UuidInHex6);
            }

            try
            {
                QXSystem.ClearPeakValue(uuid, channelNo);
            }
            catch (Exception exc)
            {
                m_XDevices.ProcessProblems("ClearPeakValue", signalData.UUID, exc);

                try
                {
                    // A single peak is re-read into PeakChannel; all peaks are copied into the
                    // device's peak functions by XML.
                    if (isAll == false)
                    {
                        signalData.PeakChannel = QXSystem.ReadPeak(uuid, channelNo);
                    }
                    else
                    {
                        signalData.AdditionalFunctions.PeakFunctions.ConvertFromXML(QXSystem.ReadPeakFunctions(uuid).ConvertToXML());
                    }
                }
                catch
                {
                }
                return false;
            }
            return true;
        }
        #endregion Peak related

        #region Integrator related
        /// <summary>
        /// Clears the integrator value.
        /// </summary>
        /// <param name="isAll">If true, it resets ALL integrators, else only the current selected one</param>
        /// <returns></returns>
        public bool ClearIntegratorValue(SignalData signalData, bool isAll)
        {
            // Clears the rotational vibration integrator of one math channel, or of every math
            // function by its number.
            ulong uuid = signalData.UUID;
            int channelNo = (isAll) ? -1 : signalData.ChannelNo;

            if (isAll == false)
            {
                CUtil.WriteLog(CUtil.eTraceType.Info, 0, "Clearing integrator: {0}", signalData.ChannelPath);
            }
            else
            {
                CUtil.WriteLog(CUtil.eTraceType.Info, 0, "Clearing all integrators of {0}", signalData.UuidInHex6);
            }

            try
            {
                if (isAll == false)
                {
                    QXSystem.ClearRotationalVibrationIntegrator(uuid, channelNo);
                }
                else
                {
                    // In all-mode, the first failing channel ends the loop, since the exception
                    // leaves it.
                    foreach (Math math in signalData.AdditionalFunctions.MathFunctions.Maths)
                    {
                        QXSystem.ClearRotationalVibrationIntegrator(uuid, math.Number);
                    }
                }
            }
            catch (Exception exc)
            {
                m_XDevices.ProcessProblems("ClearIntegratorValue", signalData.UUID, exc);
                return false;
            }
            finally
            {
                // The finally block re-reads the math data after success and failure alike, and
                // read errors are ignored.
                try
                {
                    if (isAll == false)
                    {
                        signalData.MathChannel = QXSystem.ReadMath(uuid, channelNo);
                    }
                    else
                    {
                        signalData.AdditionalFunctions.MathFunctions.ConvertFromXML(QXSystem.ReadMathFunctions(uuid).ConvertToXML());
                    }
                }
                catch
                {
                }
            }
            return true;
        }
        #endregion Integrator related

        /// <summary>
        /// Resolves the source signal of each given output-like signal, and active CAN mapping
        /// messages contribute one lookup per mapping source. Unresolved references are counted in
        /// notAvailableCount, and a source used twice appears twice.
        /// </summary>
        public List<SignalData> GetAvailableSources(List<SignalData> signalDatas, out int notAvailableCount)
        {
            notAvailableCount = 0;
            List<SignalData> result = new List<SignalData>();

            foreach (SignalData signalData in signalDatas)
            {
                if (signalData.IsCanTransmitMappingMessageActive)
                {
                    foreach (CanTransmitMappingSource source in signalData.CanTransmitMapping.Sources)
                    {
                        SignalData sourceSignalData = FindSourceSignalData(source.Input);
                        if (sourceSignalData != null)
                        {
                            result.Add(sourceSignalData);
                        }
                        else
                        {
                            notAvailableCount++;
                        }
                    }
                }
                else
                {
                    SignalData sourceSignalData = FindSourceSignalData(signalData);
                    if (sourceSignalData != null)
                    {
                        result.Add(sourceSignalData);
                    }
                    else
                    {
                        notAvailableCount++;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Static variant that searches only the given list.
        /// </summary>
        public static SignalData FindSourceSignalData(List<SignalData> signalDatas, Input input)
        {
            string[] sourceInput = SignalData.GetInputReferenceTexts(input);
            return FindSignalData(signalDatas, sourceInput[0], sourceInput[1]);
        }

        /// <summary>
        /// Convenience overload that discards the three flags.
        /// </summary>
        public string GetSourceTextFromRef(string sourceText, string uuidInHex12)
        {
            bool isAvailable = false;
            bool isSelfRef = false;
            bool isSignalGeneratorRef = false;
            return GetSourceTextFromRef(sourceText, uuidInHex12, ref isAvailable, ref isSelfRef, ref isSignalGeneratorRef);
        }

        /// <summary>
        /// Turns a typed source reference into the display text "signal / module", or just the
        /// signal text for a reference to the own device. It accepts "prefix: signal;module",
        /// "signal (module" with an optional ")", and "signal;module" or plain "signal".
        /// </summary>
        public string GetSourceTextFromRef(string sourceText, string uuidInHex12,
                                           ref bool isRtAvailable, ref bool isSelf, ref bool isSignalGen)
        {
            // We want only one line of text
            int lineDelimiterPos = sourceText.IndexOfAny(LINE_DELIMITERS);
            // Only a delimiter after position 0 cuts the text, so a text starting with a line
            // break is kept whole.
            if (lineDelimiterPos > 0)
            {
                sourceText = sourceText.Substring(0, lineDelimiterPos);
            }

            string mappingStartText = string.Empty;

            // First replace the mapping text, if used: we don't need it here.
            // Replace "457: Battery / UUID=000D22CE238C;AnalogIn_Connector1.Signal1"
            int mappingStartPos = sourceText.IndexOf(": ");

            // The part up to ": " is kept as mappingStartText and put back in front of the result.
            if (mappingStartPos >= 0)
            {
                mappingStartText = sourceText.Substring(0, mappingStartPos + 2);
                sourceText = sourceText.Substring(mappingStartPos + 2) + ";"; // Add semicolon here, because we told the user it is not needed...
            }
            // Or instead replace "457 Battery (UUID=000D22CE238C, AnalogIn_Connector1.Signal1" as supposed...
            else if (sourceText.Contains(" ("))
            {
                // " (" becomes the separator, and every ")" is removed.
                sourceText = sourceText.Replace(" (", ";").Replace(")", string.Empty);
            }
            else if (!sourceText.Contains(";"))
            {
                sourceText += ";";
            }

            // Each branch above ensures at least one ';', so splits has at least two entries: the
            // signal reference first and the module reference second.
            string[] splits = sourceText.Split(new[] { ';' });
            if (!string.IsNullOrEmpty(splits[1]) &&
                splits[1].StartsWith("UUID=", StringComparison.OrdinalIgnoreCase))
            {
                splits[1] = splits[1].Substring(5);
            }

            // No module part means the own device, whose UUID is filled in for the lookup.
            isSelf = string.IsNullOrEmpty(splits[1]);
            if (isSelf)
            {
                splits[1] = uuidInHex12;
            }
            splits = GetLongSignalReferenceTexts(splits[1], splits[0], out isRtAvailable);
            // A found signal returns a module text with its short UUID in parentheses. Without "("
            // the lookup failed, and the reference is then shown with both parts.
            if (isSelf && !splits[0].Contains("("))
            {
                isSelf = false;
            }
            // Signal texts starting with "SG." are marked as signal-generator references.
            isSignalGen = splits[1].StartsWith("SG.");
            if (!isSelf)
            {
                sourceText = string.Format("{0}{1} / {2}", mappingStartText, splits[1], splits[0]);
            }
            else
            {
                sourceText = string.Format("{0}{1}", mappingStartText, splits[1]);
            }

            // Real-time sources from other signals get the isochronous suffix; self and generator
            // references do not.
            if (isRtAvailable && !isSelf && !isSignalGen)
            {
                sourceText += clsDevices_Resources._isochronous;
            }
            return sourceText;
        }
        #endregion SignalData related

        #region TestSignal related
        #region NotCAN
        public bool IsTestSignal(object obj)
        {
            return obj is TestSignal;
        }

        /// <summary>
        /// Returns a copy of the signal's test signal, or null when it has none.
        /// </summary>
        public object CloneTestSignalObject(SignalData signalData)
        {
            return signalData.TestSignal?.Clone();
        }

        public object CloneTestSignalObject(object obj)
        {
            TestSignal testSignal = obj as TestSignal;
            if (testSignal != null)
            {
                return testSignal.Clone();
            }
            return null;
        }

        /// <summary>
        /// Assigns a test signal to an analog input connector or a fiber channel, and reads it back
        /// into the SignalData's existing TestSignal. Other signal kinds and non-TestSignal objects
        /// throw ArgumentNullException.
        /// </summary>
        public void SetTestSignal(SignalData signalData, object obj, int rowNo, SetSignalDataDelegate setter)
        {
            // This is the AnalogIn testsignal also called extCalControl at AIn channels and connectors

            if (!signalData.IsAnalogInChannel && !signalData.IsFiberChannel)
            {
                throw new ArgumentNullException("signalData", string.Format(clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1,
                                                "SetTestSignal()", "AnalogInChannel or FiberChannel"));
            }

            TestSignal testSignal = obj as TestSignal;
            if (testSignal == null)
            {
                throw new ArgumentNullException("obj", string.Format(clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1,
                                                "SetTestSignal()", "TestSignal"));
            }

            string oldStatusText = m_XDevices.DoGetStatusText();
            bool isAnalogIn = signalData.IsAnalogInChannel;

            try
            {
                m_XDevices.DoSetStatusText(string.Format(clsDevices_Resources._0__assigning_23_1,
                    oldStatusText, signalData.UUID, signalData.ConnectorNo + 1, signalData.ChannelNo + 1));

                // Analog inputs set the test signal per connector; fiber channels set it per
                // channel with their connector type.
                if (isAnalogIn)
                {
                    QXSystem.AssignTestSignal(signalData.UUID, signalData.ConnectorNo, testSignal);
                }
                else
                {
                    QXSystem.AssignTestSignal(signalData.UUID, signalData.ConnectorNo, signalData.ChannelNo,
                        signalData.AdditionalConnectorType, testSignal);
                }
            }
            catch (Exception exc)
            {
                m_XDevices.ProcessProblems("SetTestSignal (assign)", signalData.UUID, exc);
            }

            try
            {
                m_XDevices.DoSetStatusText(string.Format(clsDevices_Resources._0__reading_23_1, oldStatusText,
                    signalData.UUID, signalData.ConnectorNo + 1, signalData.ChannelNo + 1));

                if (isAnalogIn)
                {
                    // ALWAYS set TestSignal of SignalData too, because it doesn't hold its own TestSignal.
                    signalData.TestSignal.ConvertFromXML(QXSystem.ReadTestSignal(
                        signalData.UUID, signalData.ConnectorNo).ConvertToXML());
                }
                else
                {
                    signalData.TestSignal.ConvertFromXML(QXSystem.ReadTestSignal(
                        signalData.UUID, signalData.ConnectorNo,
                        signalData.ChannelNo, signalData.AdditionalConnectorType).ConvertToXML());
                }
            }
            catch (Exception exc)
            {
                m_XDevices.ProcessProblems("SetTestSignal (read)", signalData.UUID, exc);
            }

            // The row is redrawn even when the assign or the read failed.
            if (setter != null)
            {
                setter(rowNo, signalData);
            }
        }
        #endregion NotCAN
        #endregion TestSignal related

        #region SignalGenerator related

        /// <summary>
        /// Finds the SignalData of the signal generator whose index equals this signal's connector
        /// number, through its first output signal's reference on the same device. Returns null
        /// when the analog output or the generator is missing.
        /// </summary>
        public SignalData GetSignalGeneratorSignalData(SignalData signalData)
        {
            AdditionalFunctions addFunctions = signalData.Device.AdditionalFunctions;

            if (signalData.AnalogOutChannel != null &&
                addFunctions != null &&
                addFunctions.SignalGeneratorFunctions != null &&
                addFunctions.SignalGeneratorFunctions.SignalGenerators.Length > signalData.ConnectorNo)
            {
                Output output = addFunctions.SignalGeneratorFunctions.SignalGenerators[signalData.ConnectorNo].Signals[0].Output;

                return FindSignalData(signalData.UuidInHex12, output.SignalReference);
            }
            return null;
        }

        public object CloneSignalGeneratorObject(SignalData signalData)
        {
            if (signalData.IsSignalGeneratorChannel)
            {
                return signalData.SignalGeneratorChannel.Clone();
            }

            return null;
        }
        #endregion SignalGenerator related

        #region Profinet

        /// <summary>
        /// Sets the slot and subslot of a Profinet transmit channel. Immediate mode assigns a clone
        /// and reads it back; staged mode edits the live channel.
        /// </summary>
        public void SetProfinetParameters(SignalData signalData, int slotNo, int subslotNo, int rowNo, SetSignalDataDelegate setter)
        {
            if (signalData == null)
            {
                throw new ArgumentNullException("signalData", string.Format(clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1,
                                                "SetProfinetParameters()", "SignalData"));
            }

            if (!signalData.IsProfinetTransmitChannel)
            {
                throw new ArgumentNullException("signalData", string.Format(clsDevices_Resources._0__Parameter_is_either_null_or_not_of_type_1,
                                                "SetProfinetParameters()", "ProfinetTransmitChannel"));
            }

            if (m_XDevices.IsDoMultipleSettings == false)
            {
                #region Assign
                try
                {
                    ProfinetTransmitChannel profinetTransmitChannel = (ProfinetTransmitChannel)signalData.ProfinetTransmitChannel.Clone();
                    profinetTransmitChannel.Slot = slotNo;

                    // A subslot of 0 or less keeps the current subslot, while the slot is always
                    // written.
                    if (subslotNo > 0)
                    {
                        profinetTransmitChannel.Subslot = subslotNo;
                    }

                    QXSystem.AssignProfinetTransmitChannel(signalData.UUID, signalData.ConnectorNo, profinetTransmitChannel);
                }
                catch (Exception exc)
                {
                    m_XDevices.ProcessProblems("SetProfinetParameters (assign)", signalData.UUID, exc);
                }
                #endregion Assign

                #region Read
                try
                {
                    signalData.ProfinetTransmitChannel.ConvertFromXML(QXSystem.ReadProfinetTransmitChannel(
                        signalData.UUID, signalData.ConnectorNo, signalData.ChannelNo).ConvertToXML());
                }
                catch (Exception exc)
                {
                    m_XDevices.ProcessProblems("SetProfinetParameters (read)", signalData.UUID, exc);
                }

                if (setter != null)
                {
                    if (signalData.Signals != null)
                    {
                        int startIndex = m_ActiveFunctionalSignalDatas.IndexOf(signalData);
                        if (startIndex >= 0)
                        {
                            int rowAddition = rowNo - signalData.SignalNo;

                            startIndex -= signalData.SignalNo;
                            for (int i = startIndex; i < m_ActiveFunctionalSignalDatas.Count; i++)
                            {
                                if (m_ActiveFunctionalSignalDatas[i].ChannelNo != signalData.ChannelNo)
                                {
                                    break;
                                }

                                setter(rowAddition + i - startIndex, m_ActiveFunctionalSignalDatas[i]);
                            }
                        }
                        else
                        {
                            setter(rowNo, signalData);
                        }
                    }
                    else
                    {
                        setter(rowNo, signalData);
                    }
                }
                #endregion Read
            }
            else
            {
                m_XDevices.CheckAddMultipleSettings(signalData);

                ProfinetTransmitChannel profinetTransmitChannel = signalData.ProfinetTransmitChannel;

                profinetTransmitChannel.Slot = slotNo;

                if (subslotNo > 0)
                {
                    profinetTransmitChannel.Subslot = subslotNo;
                }
            }
        }
        #endregion Profinet

        #region Shunt / External* Cal(ibration/ibrator)

        /// <summary>
        /// Switches shunt calibration for a standard connector. Null signals, additional
        /// connectors, functions and CAN inputs are skipped silently.
        /// </summary>
        public void SetShuntCalibration(SignalData signalData, bool enable)
        {
            if (signalData == null)
            {
                return;
            }

            if (signalData.IsAdditionalConnector)
            {
                return;
            }

            if (signalData.IsAdditionalFunction)
            {
                return;
            }

            if (signalData.IsCanInChannel)
            {
                return;
            }

            try
            {
                CUtil.WriteLog(CUtil.eTraceType.Info, 0, "{1} shunt calibration of {0}", signalData.ConnectorPath, (enable ? "Activating" : "Deactivating"));
                QXSystem.SetShuntCalibration(signalData.UUID, signalData.ConnectorNo, enable);
                // The local flag is set only after the device call returns without exception.
                signalData.IsShuntCalControlEnabled = enable;
            }
            catch (Exception exc)
            {
                m_XDevices.ProcessProblems("SetShuntCalibration", signalData.UUID, exc);
            }
        }

        /// <summary>
        /// Switches the external calibration signal of an analog input connector, and ignores other
        /// signals.
        /// </summary>
        public void SetExtCalibrationSignal(SignalData signalData, bool enable)
        {
            if (signalData == null)
            {
                return;
            }

            if (!signalData.IsAnalogInChannel)
            {
                return;
            }

            try
            {
                CUtil.WriteLog(CUtil.eTraceType.Info, 0, "{1} external calibration signal of {0}", signalData.ConnectorPath, (enable ? "Activating" : "Deactivating"));
                QXSystem.SetExternalCalibrationSignal(signalData.UUID, signalData.ConnectorNo, enable);
                signalData.IsExtCalControlEnabled = enable;
            }
            catch (Exception exc)
            {
                m_XDevices.ProcessProblems("SetExtCalibrationSignal", signalData.UUID, exc);
            }
        }

        /// <summary>
        /// Enable clears the inhibition and disable sets it, so the device flag and
        /// IsAutoCalInhibited hold the opposite of enable. Returns true only after the device call
        /// succeeds.
        /// </summary>
        public bool SetAutoAdjustAutoCal(SignalData signalData, bool enable)
        {
            if (signalData == null)
            {
                return false;
            }

            if (!signalData.IsAnalogInChannel)
            {
                return false;
            }

            try
            {
                CUtil.WriteLog(CUtil.eTraceType.Info, 0, "{0} auto-adjustment or auto-calibration of {1}", 
                    enable ? "Activating" : "Deactivating", 
                    signalData.ConnectorPath);
                QXSystem.SetAutoAdjustAutoCalInhibition(signalData.UUID, signalData.ConnectorNo, !enable);
                signalData.IsAutoCalInhibited = !enable;
                return true;
            }
            catch (Exception exc)
            {
                m_XDevices.ProcessProblems("SetAutoAdjustAutoCal", signalData.UUID, exc);
            }
            return false;
        }
        #endregion Shunt / External* Cal(ibration/ibrator)

        #region MeasVal / GetSinglePoint

        /// <summary>
        /// Reads one current scaled value from the device. A null signal gives 0 without a call;
        /// failures are reported and the value read so far is returned, starting from 0.
        /// </summary>
        public double GetCurrentMeasVal(SignalData signalData)
        {
            if (signalData == null)
            {
                return 0d;
            }

            double result = 0d;

            try
            {
                QXSimpleDAQ.GetSinglePoint(signalData.UUID, signalData.SignalReference, out result);
            }
            catch (Exception exc)
            {
                m_XDevices.ProcessProblems("GetCurrentMeasVal", signalData.UUID, exc);
            }
            return result;
        }

        /// <summary>
        /// Same single-point read, but in electrical scale, with the same null and failure
        /// handling.
        /// </summary>
        public double GetCurrentElectricalMeasVal(SignalData signalData)
        {
            if (signalData == null)
            {
                return 0d;
            }

            double result = 0d;

            try
            {
                QXSimpleDAQ.GetSinglePoint(signalData.UUID, signalData.SignalReference, eScaleType.Electrical, out result);
            }
            catch (Exception exc)
            {
                m_XDevices.ProcessProblems("GetCurrentElectricalMeasVal", signalData.UUID, exc);
            }
            return result;
        }
        #endregion MeasVal / GetSinglePoint

        #endregion Helper Methods
        #endregion Methods
    }
}
