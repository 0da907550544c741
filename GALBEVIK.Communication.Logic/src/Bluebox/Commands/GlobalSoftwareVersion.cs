using GALBEVIK.Communication.Logic.Properties;
using System.Text;

namespace GALBEVIK.Communication.Logic.Bluebox.Commands
{
    /// <summary>
    /// Esta clase guarda la versión del software global
    /// </summary>
    public class GlobalSoftwareVersion
    {
        /// <summary>
        /// Organización
        /// </summary>
        public string Organization { get; set; }

        /// <summary>
        /// Versión del software
        /// </summary>
        public SoftwareVersion SoftwareVersion { get; set; }

        /// <summary>
        /// Versión del Hardware
        /// </summary>
        public string HardwareVersion { get; set; }

        /// <summary>
        /// Tipo de media Mini-C
        /// </summary>
        public bool MediaMiniC { get; set; }

        /// <summary>
        /// Tipo de media VHF
        /// </summary>
        public bool MediaVHF { get; set; }

        /// <summary>
        /// Tipo de media GPRS
        /// </summary>
        public bool MediaGPRS { get; set; }

        /// <summary>
        /// Tipo de media WiFi
        /// </summary>
        public bool MediaWiFi { get; set; }

        /// <summary>
        /// Tipo de media Iridium SBD
        /// </summary>
        public bool MediaIridiumSBD { get; set; }

        /// <summary>
        /// Valor sin procesar de la versión del software
        /// </summary>
        public string RawResponse { get; set; }

        /// <summary>
        /// Muestra la versión del software
        /// </summary>
        public override string ToString()
        {
            // The output has the form Major.Minor.Organization-HardwareLetter.Media. For example,
            // 3.1 with organization X on Vortex86SX and Mini-C plus GPRS gives "3.1.X-B.MG".
            StringBuilder strBuilder = new StringBuilder();

            //Versión del Software
            strBuilder.Append(SoftwareVersion.MajorVersion);
            // SoftwareVersion must be set, or reading its parts throws NullReferenceException.
            strBuilder.Append(".");
            strBuilder.Append(SoftwareVersion.MinorVersion);

            //Organización
            strBuilder.Append(".");
            strBuilder.Append(this.Organization);
            strBuilder.Append("-");
            // An unknown hardware string adds nothing here, which leaves "X-." in the output.
            strBuilder.Append(GetHardwareVersionAsStringEnum());

            //Tipo de media
            //Si no tiene medios
            strBuilder.Append(".");
            // The check includes every medium, so "0" is written only when no flag is set.
            if (!MediaMiniC && !MediaVHF && !MediaGPRS && !MediaWiFi && !MediaIridiumSBD)
            {
                strBuilder.Append("0");
            }
            else //Si tiene medios
            {
                // Letters are always appended in the order M, V, G, W, S, whatever order the flags
                // were set in.
                if (MediaMiniC) { strBuilder.Append("M"); }
                if (MediaVHF) { strBuilder.Append("V"); }
                if (MediaGPRS) { strBuilder.Append("G"); }
                if (MediaWiFi) { strBuilder.Append("W"); }
                if (MediaIridiumSBD) { strBuilder.Append("S"); }
            }

            return strBuilder.ToString();
        }

        /// <summary>
        /// Devuelve los tipos de medios que se utilizan para comunicarse
        /// </summary>
        public string GetCommunicationMedia()
        {
            // Returns one medium name per line. If no flag is set, it returns the text from the
            // localized resource.
            StringBuilder strBuilder = new StringBuilder();

            //Si no tiene medios
            if (!MediaMiniC && !MediaVHF && !MediaGPRS && !MediaWiFi && !MediaIridiumSBD)
            {
                strBuilder.Append(Resources.NoCommunicationMedia);
            }
            else
            {
                // Tracks whether a name is already written, so a line break goes only between
                // names and never before the first one.
                bool appended = false;
                if (MediaMiniC)
                {
                    if (appended) { strBuilder.AppendLine(); };
                    strBuilder.Append("Mini-C");
                    appended = true;
                }
                if (MediaVHF)
                {
                    if (appended) { strBuilder.AppendLine(); };
                    strBuilder.Append("VHF");
                    appended = true;
                }
                if (MediaGPRS)
                {
                    if (appended) { strBuilder.AppendLine(); };
                    strBuilder.Append("GPRS");
                    appended = true;
                }
                if (MediaWiFi)
                {
                    if (appended) { strBuilder.AppendLine(); };
                    strBuilder.Append("WiFi");
                    appended = true;
                }
                if (MediaIridiumSBD)
                {
                    if (appended) { strBuilder.AppendLine(); };
                    // As the last entry, SBD does not need to update the appended flag.
                    strBuilder.Append("Iridium SBD");
                }
            }

            return strBuilder.ToString();
        }

        /// <summary>
        /// Muestra la versión del hardware en formato carácter
        /// </summary>
        public string GetHardwareVersionAsStringEnum()
        {
            // Any value other than the three listed ones, including null, gives an empty string.
            string hardwareVersion = string.Empty;

            if (this.HardwareVersion == "Vortex86") //CK
            {
                hardwareVersion = ("A");
            }
            else if (this.HardwareVersion == "Vortex86SX") //MK
            {
                hardwareVersion = ("B");
            }
            else if (this.HardwareVersion == "MTM_XTraN_0_1") //UCM
            {
                hardwareVersion = ("C");
            }

            return hardwareVersion;
        }
    }
}
