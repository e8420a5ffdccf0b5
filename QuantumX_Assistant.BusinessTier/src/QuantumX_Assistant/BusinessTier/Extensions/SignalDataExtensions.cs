/*
 * Extension methods on SignalData that connect signal-editing parameters
 * (SignalHelper.SourceActionParameters) with CAN transmit mapping sources. They read a mapped
 * source's settings into parameters, choose a source slot, write parameters back into that slot,
 * and measure free bits and used bytes from the occupied-bit mask. Private converters translate
 * between the helper enumerations and the mapping enumerations in both directions, and unmatched
 * values fall to a default. A typical edit calls FindExistingOrFreeSource to get a slot, then
 * AdaptSourceMapping. AdaptSourceMapping places a new reference through GetPossibleStartBit and
 * then fills the source fields.
 */
using SELDAVIK.DeviceComponents;
using SELDAVIK.Modules;
using SELDAVIK.QuantumX;
using SELDAVIK.QuantumX_Assistant.BusinessTier.Modules;
using SELDAVIK.QuantumX_Assistant.BusinessTier.XDevicesHelpers;
using System;
using System.Collections.Generic;
using System.Linq;

namespace SELDAVIK.QuantumX_Assistant.BusinessTier.Extensions
{
    public static class SignalDataExtensions
    {
        /// <summary>
        /// Sums the bit lengths of all sources, active or not. For example, a 16-bit measured value
        /// plus an alarm gives 17.
        /// </summary>
        private static int CalcMessageLength(CanTransmitMappingSource[] sources)
        {
            int result = 0;
            foreach (var source in sources)
                result += source.GetLength();
            return result;
        }

        /// <summary>
        /// An empty source list gives the fixed first start bit for the byte order: 0 for Intel and
        /// 7 for Motorola. Otherwise the next free start bit is searched in the mask of active
        /// sources. A negative result means the requested length no longer fits.
        /// </summary>
        private static int GetPossibleStartBit(CanTransmitMappingSource[] sources, uint canSignalLength, bool isIntelFormat, bool isCanFD)
        {
            if (sources.Length == 0)
                return isIntelFormat ? 0 : 7;
            var sourceMappingMask = sources.GetSourceMappingMask(isCanFD); //collects all bits which are currently mapped
            return BitMaskMapping.GetNextFreeStartBit(sourceMappingMask, canSignalLength, isIntelFormat, isCanFD);
        }

        /// <summary>
        /// Signed, unsigned, float and double map one to one. Any other value, including Boolean,
        /// falls back to IEEEFloat.
        /// </summary>
        private static eCanTransmissionDataFormats GetCanTransmissionDataFormat(SignalHelper.eCanDataFormat canDataFormat, int canSignalLength)
        {
            switch (canDataFormat)
            {
                case SignalHelper.eCanDataFormat.Signed:
                    return eCanTransmissionDataFormats.SignedInteger;
                case SignalHelper.eCanDataFormat.Unsigned:
                    return eCanTransmissionDataFormats.UnsignedInteger;
                case SignalHelper.eCanDataFormat.IeeeFloat:
                    return eCanTransmissionDataFormats.IEEEFloat;
                case SignalHelper.eCanDataFormat.IeeeDouble:
                    return eCanTransmissionDataFormats.IEEEDouble;
                default:
                    return eCanTransmissionDataFormats.IEEEFloat;
            }
        }

        /// <summary>
        /// Reverse mapping of the converter above. Unmatched values also fall back to IeeeFloat.
        /// </summary>
        private static SignalHelper.eCanDataFormat GetCanTransmissionDataFormat(eCanTransmissionDataFormats canDataFormat)
        {
            switch (canDataFormat)
            {
                case eCanTransmissionDataFormats.SignedInteger:
                    return SignalHelper.eCanDataFormat.Signed;
                case eCanTransmissionDataFormats.UnsignedInteger:
                    return SignalHelper.eCanDataFormat.Unsigned;
                case eCanTransmissionDataFormats.IEEEFloat:
                    return SignalHelper.eCanDataFormat.IeeeFloat;
                case eCanTransmissionDataFormats.IEEEDouble:
                    return SignalHelper.eCanDataFormat.IeeeDouble;
                default:
                    return SignalHelper.eCanDataFormat.IeeeFloat;
            }
        }

        /// <summary>
        /// Classic and CanFD map directly; anything else becomes Unknown.
        /// </summary>
        private static eCanTransmissionFormat GetCanTransmissionFormat(SignalHelper.eCanTransmissionFormat canTransmissionFormat)
        {
            switch (canTransmissionFormat)
            {
                case SignalHelper.eCanTransmissionFormat.Classic:
                    return eCanTransmissionFormat.Classic;
                case SignalHelper.eCanTransmissionFormat.CanFD:
                    return eCanTransmissionFormat.CanFD;
                default:
                    return eCanTransmissionFormat.Unknown;
            }
        }

        /// <summary>
        /// Reverse of the transmission-format converter; unmatched values become Unknown.
        /// </summary>
        private static SignalHelper.eCanTransmissionFormat GetCanTransmissionFormat(eCanTransmissionFormat canTransmissionFormat)
        {
            switch (canTransmissionFormat)
            {
                case eCanTransmissionFormat.Classic:
                    return SignalHelper.eCanTransmissionFormat.Classic;
                case eCanTransmissionFormat.CanFD:
                    return SignalHelper.eCanTransmissionFormat.CanFD;
                default:
                    return SignalHelper.eCanTransmissionFormat.Unknown;
            }
        }

        /// <summary>
        /// Slow and Fast map directly; anything else becomes Unknown.
        /// </summary>
        private static eCanDataPhaseSpeed GetCanFDDataPhaseSpeed(SignalHelper.eCanFDDataPhaseSpeed dataPhaseSpeed)
        {
            switch (dataPhaseSpeed)
            {
                case SignalHelper.eCanFDDataPhaseSpeed.Slow:
                    return eCanDataPhaseSpeed.Slow;
                case SignalHelper.eCanFDDataPhaseSpeed.Fast:
                    return eCanDataPhaseSpeed.Fast;
                default:
                    return eCanDataPhaseSpeed.Unknown;
            }
        }

        /// <summary>
        /// Reverse of the data-phase-speed converter; unmatched values become Unknown.
        /// </summary>
        private static SignalHelper.eCanFDDataPhaseSpeed GetCanFDDataPhaseSpeed(eCanDataPhaseSpeed dataPhaseSpeed)
        {
            switch (dataPhaseSpeed)
            {
                case eCanDataPhaseSpeed.Slow:
                    return SignalHelper.eCanFDDataPhaseSpeed.Slow;
                case eCanDataPhaseSpeed.Fast:
                    return SignalHelper.eCanFDDataPhaseSpeed.Fast;
                default:
                    return SignalHelper.eCanFDDataPhaseSpeed.Unknown;
            }
        }

        /// <summary>
        /// Check if reference is already mapped
        /// </summary>
        /// <param name="signalData"></param>
        /// <param name="sourceSignalData"></param>
        /// <returns></returns>
        public static bool IsSigRefAlreadyMapped(this SignalData signalData, SignalData sourceSignalData)
        {
            // If CanTransmitMappings is null, the null-conditional call yields null, so the result
            // is false.
            return signalData.CanTransmitMappings?.GetMappedSource(signalData.ChannelNo, sourceSignalData) != null;
        }

        public static void GetSourceActionParametersFromCanTransmitMessage(this SignalData signalData, SignalHelper.SourceActionParameters sourceActionParameters)
        {
            // Transmit mapping message information
            bool isCanChannel = signalData.CanBus.CanFD != null;
            // Format and speed are read from the message only when the bus has a CanFD object.
            // Otherwise both are set to the out-of-range value -1.
            sourceActionParameters.CanTransmissionFormat = isCanChannel ? GetCanTransmissionFormat(signalData.CanTransmitMappingMessage.TransmissionFormat) : (SignalHelper.eCanTransmissionFormat)(-1);
            sourceActionParameters.CanFDDataPhaseSpeed = isCanChannel ? GetCanFDDataPhaseSpeed(signalData.CanTransmitMappingMessage.DataPhaseSpeed) : (SignalHelper.eCanFDDataPhaseSpeed)(-1);
        }

        /// <summary>
        /// Copies a mapped source's settings into the parameters for editing. If the signal is not
        /// mapped on this channel, it returns without touching the parameters.
        /// </summary>
        public static void GetSourceActionParametersFromCanTransmitMappingSource(this SignalData signalData, SignalData sourceSignalData, SignalHelper.SourceActionParameters sourceActionParameters)
        {
            var mappedSource = signalData.CanTransmitMappings?.GetMappedSource(signalData.ChannelNo, sourceSignalData);
            if (mappedSource == null)
                return;

            var isMappedSourceAlarm = mappedSource.Type.ActiveType == eCanTransmissionSourceTypes.Alarm;

            bool isCanChannel = signalData.CanBus.CanFD != null;
            // A single mapped source is being edited, so the parameters are marked as not
            // multiple.
            sourceActionParameters.IsMultiple = false;

            // Edit information
            sourceActionParameters.CanDataFormat = isMappedSourceAlarm ?
                SignalHelper.eCanDataFormat.Boolean :
                GetCanTransmissionDataFormat(mappedSource.Type.MeasVal.DataFormat);
            // An alarm is reported as a 1-bit signal, matching GetLength.
            sourceActionParameters.CanSignalLength = isMappedSourceAlarm ? 1 : mappedSource.Type.MeasVal.SignalLength;

            // Same rule as in GetSourceActionParametersFromCanTransmitMessage: -1 when the bus has
            // no CanFD object.
            sourceActionParameters.CanTransmissionFormat = isCanChannel ? GetCanTransmissionFormat(signalData.CanTransmitMappingMessage.TransmissionFormat) : (SignalHelper.eCanTransmissionFormat)(-1);
            sourceActionParameters.CanFDDataPhaseSpeed = isCanChannel ? GetCanFDDataPhaseSpeed(signalData.CanTransmitMappingMessage.DataPhaseSpeed) : (SignalHelper.eCanFDDataPhaseSpeed)(-1);
            sourceActionParameters.IsIntelFormat = mappedSource.ByteOrder == eBitSequence.Intel;
        }

        /// <summary>
        /// Returns the longest signal length that still finds a free start bit in the current
        /// message. When isTreatAllFree is set, or when no mapping message is active, it returns
        /// the full payload size. A negative active count gives 0.
        /// </summary>
        public static int GetCanTransmitMappingMaxFreeBitCount(this SignalData signalData, bool isIntelFormat, bool isCanFD, bool isTreatAllFree)
        {
            var msg = signalData.CanTransmitMappingMessage;

            uint maxBitCount = BitMaskMapping.GetMaxBitCount(isCanFD);
            if (isTreatAllFree)
                return (int)maxBitCount;

            int sourceCount = signalData.ActiveCanTransmitMappingMessageCount;
            if (sourceCount == 0)
                return (int)maxBitCount;
            if (sourceCount < 0)
                return 0;

            var mappings = signalData.CanTransmitMappings;
            var sources = mappings.GetAllSources(msg, true);
            var mask = sources.GetSourceMappingMask(isCanFD); //collects all bits which are currently mapped
            // Tries lengths from the full payload downward and stops at the first one with a free
            // start bit. For example, if only lengths of 8 or less fit, the loop returns 8. The
            // loop ends after trying length 1.
            for (uint i = maxBitCount; i >= 1; i--)
            {
                int startBit = BitMaskMapping.GetNextFreeStartBit(mask, i, isIntelFormat, isCanFD);
                if (startBit >= 0)
                    return (int)i;
            }
            return 0;
        }

        public static int GetCanTransmitMappingByteCount(this SignalData signalData)
        {
            var msg = signalData.CanTransmitMappingMessage;

            var sources = signalData.CanTransmitMappings.GetAllSources(msg, true);
            // The mask is always built as CAN FD here, whatever the message format, so the mask
            // can extend into the longer payload.
            var mask = sources.GetSourceMappingMask(true); //collects all bits which are currently mapped
            if (mask.Length > 0)
            {
                // The byte count is taken for the last bit position covered by the mask. For
                // example, a 3-byte mask passes bit 23 with length 1. No active source gives an
                // empty mask and so 0.
                int byteCount = (int)BitMaskMapping.GetByteCount((uint)(mask.Length * 8 - 1), 1, true, true);
                return byteCount;
            }
            return 0;
        }

        /// <summary>
        /// Chooses a slot in this order: the source already holding these references; otherwise the
        /// first inactive source if any message is active, or the first source when none is. The
        /// last fallback is the last inactive source in the bus-wide mapping. The result can be
        /// null when none of these exist.
        /// </summary>
        public static CanTransmitMappingSource FindExistingOrFreeSource(this SignalData signalData, string moduleReference, string signalReference, int canSignalLength)
        {
            var mappings = signalData.CanTransmitMapping;
            uint canPayloadLength = BitMaskMapping.GetMaxBitCount(signalData.CanTransmitMappingMessage.TransmissionFormat == eCanTransmissionFormat.CanFD);
            var sources = mappings.Sources;
            int messageLength = CalcMessageLength(sources);

            //Search existing entry first for module/signal
            var source = sources.FindExistingSource(moduleReference, signalReference);

            if (source == null)
            {
                //Edit first inactive source of this message
                if (mappings.Messages.IsOneActive())
                    source = sources.GetFirstInactive();
                else if (sources.Length > 0)
                    source = sources[0];
            }
            if (source == null)
                source = signalData.CanBus.CanTransmitMappings.Sources.GetLastInactive();

            return source;
        }

        /// <summary>
        /// Writes the parameters into the given source and returns true. If a new reference has no
        /// room, it returns false and leaves the source and message unchanged. Null parameters are
        /// replaced by a default instance.
        /// </summary>
        public static bool AdaptSourceMapping(this SignalData signalData, CanTransmitMappingSource source, string moduleReference, string signalReference, SignalHelper.SourceActionParameters sourceParameters)
        {
            // initial check
            if (sourceParameters == null)
                sourceParameters = new SignalHelper.SourceActionParameters();

            // get source behaviour parameters
            bool isIntelFormat = sourceParameters.IsIntelFormat;
            var canDataFormat = sourceParameters.CanDataFormat;
            var canSignalLength = sourceParameters.CanSignalLength;

            var sources = signalData.CanTransmitMapping.Sources;
            // CAN FD is taken from the requested parameters rather than from the message. This
            // decides the mask size used when searching for a start bit.
            bool isCanFD = sourceParameters.CanTransmissionFormat == SignalHelper.eCanTransmissionFormat.CanFD;

            // use source start bit
            int startBit = source.StartBit;

            // A reference that is already mapped keeps the source's current start bit. Only a new
            // reference gets a start bit from the free-bit search.
            if (!sources.ReferenceExists(moduleReference, signalReference))
            {
                startBit = GetPossibleStartBit(sources, (uint)canSignalLength, isIntelFormat, isCanFD);
                if (startBit < 0)
                    return false;
            }
            var msg = signalData.CanTransmitMappingMessage;
            // Message format and speed are written only for a bus with a CanFD object, and each is
            // assigned only when it differs.
            if (signalData.CanBus.CanFD != null)
            {
                if (msg.TransmissionFormat != GetCanTransmissionFormat(sourceParameters.CanTransmissionFormat))
                    msg.TransmissionFormat = GetCanTransmissionFormat(sourceParameters.CanTransmissionFormat);
                if (msg.DataPhaseSpeed != GetCanFDDataPhaseSpeed(sourceParameters.CanFDDataPhaseSpeed))
                    msg.DataPhaseSpeed = GetCanFDDataPhaseSpeed(sourceParameters.CanFDDataPhaseSpeed);
            }

            // The source takes the message's identifier and frame type, and is activated at the
            // chosen start bit.
            source.Identifier = msg.Identifier;
            source.ExtendedFrame = msg.ExtendedFrame;
            source.Active = eActive.Active;
            source.StartBit = startBit;
            source.ByteOrder = isIntelFormat ? eBitSequence.Intel : eBitSequence.Motorola;

            switch (canDataFormat)
            {
                // Boolean data is stored as an alarm source; every other data format becomes a
                // measured value.
                case SignalHelper.eCanDataFormat.Boolean:
                    source.Type.ActiveType = eCanTransmissionSourceTypes.Alarm;
                    break;
                default:
                    source.Type.ActiveType = eCanTransmissionSourceTypes.MeasVal;
                    var measVal = source.Type.MeasVal;
                    // If MeasVal is null, the type still switches to measured value, but factor,
                    // offset, format and length are not written.
                    if (measVal != null)
                    {
                        // Factor 1 and offset 0 are set every time, overwriting any scaling the
                        // measured value had before.
                        measVal.Factor = 1;
                        measVal.Offset = 0;
                        measVal.DataFormat = GetCanTransmissionDataFormat(canDataFormat, canSignalLength);
                        measVal.SignalLength = canSignalLength;
                    }
                    break;
            }
            // The input references are set last, so they are written only on the success path.
            var input = source.Input;
            input.ModuleReference = moduleReference;
            input.SignalReference = signalReference;

            return true;
        }

        /// <summary>
        /// Lists the signal names of the current message's sources when the active message count is
        /// positive. Otherwise the list is empty.
        /// </summary>
        public static IList<string> GetActiveCanTransmitMappingSourceNames(this SignalData signalData)
        {
            List<string> result = new List<string>();
            if (signalData.ActiveCanTransmitMappingMessageCount > 0)
            {
                var msg = signalData.CanTransmitMappingMessage;
                var sources = signalData.CanTransmitMappings.GetAllSources(msg, true);
                foreach (var source in sources)
                    result.Add(source.SignalName);
            }
            return result;
        }

        /// <summary>
        /// UUID and connector type must always match. A connector, channel or signal number of -1
        /// matches any value; for example, channelNo 2 with the others at -1 returns the first
        /// entry on channel 2. Returns null when nothing matches.
        /// </summary>
        public static SignalData FirstOrDefault(this List<SignalData> signalDatas, ulong uuid, eConnectorTypes connectorType, int connectorNo = -1, int channelNo = -1, int signalNo = -1)
        {
            return signalDatas.FirstOrDefault(sd =>
            {
                if (sd.UUID == uuid && sd.ConnectorType == connectorType)
                    if ((connectorNo == -1 || sd.ConnectorNo == connectorNo) &&
                        (channelNo == -1 || sd.ChannelNo == channelNo) &&
                        (signalNo == -1 || sd.SignalNo == signalNo))
                        return true;
                return false;
            });
        }

        /// <summary>
        /// Same filter as FirstOrDefault, but returns every match; the list is empty when none
        /// match.
        /// </summary>
        public static List<SignalData> FindAll(this List<SignalData> signalDatas, ulong uuid, eConnectorTypes connectorType, int connectorNo = -1, int channelNo = -1, int signalNo = -1)
        {
            return signalDatas.FindAll(sd =>
            {
                if (sd.UUID == uuid && sd.ConnectorType == connectorType)
                    if ((connectorNo == -1 || sd.ConnectorNo == connectorNo) &&
                        (channelNo == -1 || sd.ChannelNo == channelNo) &&
                        (signalNo == -1 || sd.SignalNo == signalNo))
                        return true;
                return false;
            });
        }

        /// <summary>
        /// Restricts the FindAll filter to the MGCPlus_Analog connector type.
        /// </summary>
        public static List<SignalData> FindAllAnalogIns(this List<SignalData> signalDatas, ulong uuid, int connectorNo = -1, int channelNo = -1, int signalNo = -1)
        {
            return signalDatas.FindAll(uuid, eConnectorTypes.MGCPlus_Analog, connectorNo, channelNo, signalNo);
        }
    }
}
