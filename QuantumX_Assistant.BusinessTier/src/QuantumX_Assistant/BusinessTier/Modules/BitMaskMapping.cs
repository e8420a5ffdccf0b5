namespace SELDAVIK.QuantumX_Assistant.BusinessTier.Modules
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    /// <summary>
    /// Bit layout of the signals mapped into a CAN (8 bytes) or CAN FD (64 bytes) message. A mask
    /// holds one bit per payload bit (bit n of the message is bit n % 8 of byte n / 8). Intel signals
    /// run from their start bit upwards; Motorola signals start at their most significant bit and
    /// run downwards within a byte, then on at bit 7 of the next byte.
    /// </summary>
    public static class BitMaskMapping
    {
        private const uint c_CanByteCount = 8;
        private const uint c_CanFDByteCount = 64;

        public static uint GetMaxByteCount(bool isCanFD)
        {
            return isCanFD ? c_CanFDByteCount : c_CanByteCount;
        }

        public static uint GetMaxBitCount(bool isCanFD)
        {
            return GetMaxByteCount(isCanFD) * 8;
        }

        /// <summary>
        /// The number of payload bytes up to the last byte the signal uses.
        /// </summary>
        public static uint GetByteCount(uint startBit, uint length, bool isIntelFormat, bool isCanFD)
        {
            return GetBits(startBit, length, isIntelFormat).Max() / 8 + 1;
        }

        /// <summary>
        /// Sets the bits of a signal in the mask; the mask grows as needed.
        /// </summary>
        public static void MergeToMappingMask(ref byte[] mask, uint startBit, uint length, bool isIntelFormat, bool isCanFD)
        {
            foreach (uint bit in GetBits(startBit, length, isIntelFormat))
            {
                if (bit / 8 >= mask.Length)
                {
                    Array.Resize(ref mask, (int)(bit / 8 + 1));
                }
                mask[bit / 8] |= (byte)(1 << (int)(bit % 8));
            }
        }

        /// <summary>
        /// The first start bit where a signal of the given length fits into the message without
        /// touching a bit of the mask, or -1.
        /// </summary>
        public static int GetNextFreeStartBit(byte[] mask, uint length, bool isIntelFormat, bool isCanFD)
        {
            uint maxBitCount = GetMaxBitCount(isCanFD);
            if (length == 0 || length > maxBitCount)
            {
                return -1;
            }
            for (uint candidate = 0; candidate < maxBitCount; candidate++)
            {
                // Motorola starts are tried from the top bit of each byte downwards
                uint startBit = isIntelFormat ? candidate : (candidate & ~7u) + 7 - (candidate & 7);
                bool isFree = true;
                foreach (uint bit in GetBits(startBit, length, isIntelFormat))
                {
                    if (bit >= maxBitCount || (bit / 8 < mask.Length && (mask[bit / 8] & (1 << (int)(bit % 8))) != 0))
                    {
                        isFree = false;
                        break;
                    }
                }
                if (isFree)
                {
                    return (int)startBit;
                }
            }
            return -1;
        }

        private static IEnumerable<uint> GetBits(uint startBit, uint length, bool isIntelFormat)
        {
            uint bit = startBit;
            for (uint i = 0; i < length; i++)
            {
                yield return bit;
                if (isIntelFormat)
                {
                    bit++;
                }
                else
                {
                    bit = (bit % 8 == 0) ? bit + 15 : bit - 1;
                }
            }
        }
    }
}
