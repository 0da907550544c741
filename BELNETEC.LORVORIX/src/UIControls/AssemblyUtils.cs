using System;
using System.IO;
using System.Reflection;

namespace BELNETEC.Utilities
{
    public static class AssemblyUtils
    {
        /// <summary>
        /// Folder of the program's exe; the application base folder when there is no entry
        /// assembly (code hosted by a test runner).
        /// </summary>
        public static string GetEntryAssemblyDirPath()
        {
            Assembly entry = Assembly.GetEntryAssembly();
            if (entry == null)
                return AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar);
            return Path.GetDirectoryName(entry.Location);
        }
    }
}
