using GALBEVIK.Communication.Logic.Serialization;
using System;

namespace GALBEVIK.Communication.Logic.Bluebox.Commands
{
    /// <summary>
    /// Esta clase guarda la versión del software.
    /// </summary>
    public class SoftwareVersion
    {
        /// <summary>
        /// Valor de la versión
        /// </summary>
        public string Version { get; set; }

        /// <summary>
        /// Mayor valor de la versión
        /// </summary>
        public int MajorVersion { get; set; }

        /// <summary>
        /// Menor valor de la versión
        /// </summary>
        public int MinorVersion { get; set; }

        /// <summary>
        /// Muestra en formato string el valor de la versión
        /// </summary>
        public override string ToString()
        {
            // Shows only major and minor, for example 2.7. The Version text is not included.
            return String.Format("{0}.{1}", MajorVersion, MinorVersion);
        }
    }
}
