using System.Collections;

namespace BELNETEC.Utilities
{
    /// <summary>
    /// Written from its caller, OutboxMessageMapper.
    /// </summary>
    public static class ConvertersUtils
    {
        /// <summary>
        /// Packs the bits into bytes, bit 0 into the lowest bit of byte 0: the reverse of new BitArray(byte[]). Null gives null.
        /// </summary>
        public static byte[] ConvertBitArrayToBytes(BitArray bits)
        {
            if (bits == null)
                return null;
            byte[] bytes = new byte[(bits.Length + 7) / 8];
            bits.CopyTo(bytes, 0);
            return bytes;
        }
    }
}
