using System;

namespace BELNETEC.Utilities
{
    /// <summary>
    /// System checks that 003's Modem makes (missing class, written from its use).
    /// </summary>
    public static class SystemUtils
    {
        /// <summary>
        /// True only on 64-bit Windows, where the modem driver is installed by the external helper.
        /// </summary>
        public static bool IsWin64Bit()
        {
            return Environment.OSVersion.Platform == PlatformID.Win32NT && Environment.Is64BitOperatingSystem;
        }
    }
}
