/*
 * Extension helpers over CAN transmit mapping arrays: they look up a mapped source by its module
 * and signal reference, pick inactive slots to reuse, give a source's bit length, and merge the
 * active sources into a byte mask of occupied payload bits. GetLength feeds GetSourceMappingMask,
 * so the mask reflects each source's start bit, length and byte order. Other code uses that mask
 * to find free bits.
 */
using SELDAVIK.DeviceComponents;
using System;
using System.Linq;

namespace SELDAVIK.QuantumX_Assistant.BusinessTier.Extensions
{
    static class CanTransmitMappingExtensions
    {
        /// <summary>
        /// Returns the source on the channel's message whose input points at this signal's module
        /// and output signal. Returns null when the signal has no output or no source matches.
        /// </summary>
        public static CanTransmitMappingSource GetMappedSource(this CanTransmitMappings mappings, int channelNo, SignalData sourceSignalData)
        {
            var output = sourceSignalData.Output;
            if (output == null)
                return null;

            // The module reference is built from the hex UUID with a "UUID=" prefix, so it can be
            // compared with the references stored in source inputs.
            string outputModuleReference = "UUID=" + sourceSignalData.UuidInHex12;

            string outputSignalReference = output.SignalReference;

            // A negative channel number uses message 0; for example, channelNo -1 reads
            // Messages[0].
            var msg = mappings.Messages[channelNo < 0 ? 0 : channelNo];
            return mappings.GetAllSources(msg, true).FirstOrDefault(
                (s) => { return s.Input.EqualsReference(outputModuleReference, outputSignalReference); });
        }

        /// <summary>
        /// True if at least one message is active; false for an empty array.
        /// </summary>
        public static bool IsOneActive(this CanTransmitMappingMessage[] messages)
        {
            Predicate<CanTransmitMappingMessage> test = (m) => { return m.Active == eActive.Active; };
            return Array.Exists(messages, test);
        }

        /// <summary>
        /// A measured value occupies its configured SignalLength bits and an alarm occupies a
        /// single bit. Any other source type counts as 0 bits, so it adds nothing to masks or
        /// message lengths.
        /// </summary>
        public static int GetLength(this CanTransmitMappingSource source)
        {
            switch (source.Type.ActiveType)
            {
                case eCanTransmissionSourceTypes.MeasVal:
                    return source.Type.MeasVal.SignalLength;
                case eCanTransmissionSourceTypes.Alarm:
                    return 1;
            }
            return 0;
        }

        /// <summary>
        /// True only when some source's input matches both references; an empty array gives false.
        /// </summary>
        public static bool ReferenceExists(this CanTransmitMappingSource[] sources, string moduleReference, string signalReference)
        {
            if (sources.Length > 0)
                return Array.Exists(sources, (s) => { return s.Input.EqualsReference(moduleReference, signalReference); });
            return false;
        }

        /// <summary>
        /// Search existing entry first for module/signal
        /// </summary>
        /// <param name="sources"></param>
        /// <param name="moduleReference"></param>
        /// <param name="signalReference"></param>
        /// <returns></returns>
        public static CanTransmitMappingSource FindExistingSource(this CanTransmitMappingSource[] sources, string moduleReference, string signalReference)
        {
            // Stays null when the array is empty or no input matches both references.
            CanTransmitMappingSource result = null;
            if (sources.Length > 0)
                    result = Array.Find(sources, (s) => { return s.Input.EqualsReference(moduleReference, signalReference); });
            return result;
        }

        /// <summary>
        /// Returns the first source that is not active, or null when all are active; callers use it
        /// as a free slot to fill.
        /// </summary>
        public static CanTransmitMappingSource GetFirstInactive(this CanTransmitMappingSource[] sources)
        {
            Predicate<CanTransmitMappingSource> test = (s) => { return s.Active != eActive.Active; };
            return Array.Find(sources, test);
        }

        /// <summary>
        /// Same test as GetFirstInactive but searching from the end. It also yields null when every
        /// source is active.
        /// </summary>
        public static CanTransmitMappingSource GetLastInactive(this CanTransmitMappingSource[] sources)
        {
            Predicate<CanTransmitMappingSource> test = (s) => { return s.Active != eActive.Active; };
            return Array.FindLast(sources, test);
        }

        /// <summary>
        /// Starts from an empty mask, which MergeToMappingMask may replace or grow through ref.
        /// Inactive sources are skipped, so the result stays empty when nothing is active.
        /// </summary>
        public static byte[] GetSourceMappingMask(this CanTransmitMappingSource[] sources, bool isCanFD)
        {
            byte[] mask = Array.Empty<byte>();

            foreach (var source in sources)
            {
                if (source.Active == eActive.Active)
                    Modules.BitMaskMapping.MergeToMappingMask(ref mask, (uint)source.StartBit, (uint)source.GetLength(), source.ByteOrder == eBitSequence.Intel, isCanFD);
            }
            return mask;
        }
    }
}
