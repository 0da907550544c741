using System;

namespace GALBEVIK.Communication.Channel.Utilities
{
    /// <summary>
    /// Hexadecimal text to bytes.
    /// </summary>
    public static class HexEncoding
    {
        /// <summary>
        /// Converts a hex string to bytes. Characters that are not hex digits are skipped and counted
        /// in discarded; an odd last digit is dropped (and counted).
        /// </summary>
        public static byte[] GetBytes(string hexString, out int discarded)
        {
            discarded = 0;
            string digits = "";
            foreach (char c in hexString ?? "")
            {
                if (Uri.IsHexDigit(c))
                    digits += c;
                else
                    discarded++;
            }
            if (digits.Length % 2 != 0)
            {
                discarded++;
                digits = digits.Substring(0, digits.Length - 1);
            }
            byte[] bytes = new byte[digits.Length / 2];
            for (int i = 0; i < bytes.Length; i++)
                bytes[i] = Convert.ToByte(digits.Substring(i * 2, 2), 16);
            return bytes;
        }
    }
}
