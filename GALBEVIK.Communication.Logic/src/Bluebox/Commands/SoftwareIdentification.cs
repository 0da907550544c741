using GALBEVIK.Communication.Logic.Serialization;

namespace GALBEVIK.Communication.Logic.Bluebox.Commands
{
    /// <summary>
    /// Esta clase guarda la identificación del software.
    /// </summary>
    public class SoftwareIdentification : IStringEncoder
    {
        /// <summary>
        /// Driver del MTX
        /// </summary>
        public string MTMD { get; set; }

        /// <summary>
        /// Driver del Area
        /// </summary>
        public string AREAD { get; set; }

        /// <summary>
        /// Driver del GPS
        /// </summary>
        public string GPSD { get; set; }

        /// <summary>
        /// Driver del Mini-C
        /// </summary>
        public string MINICD { get; set; }

        /// <summary>
        /// Driver del Monitor
        /// </summary>
        public string MONITD { get; set; }

        /// <summary>
        /// Driver del Navigation
        /// </summary>
        public string NAVD { get; set; }

        /// <summary>
        /// Driver del Tx
        /// </summary>
        public string TXD { get; set; }
        
        /// <summary>
        /// Driver del LCD
        /// </summary>
        public string LCDCTRLD { get; set; }
        
        /// <summary>
        /// Driver del REMOTE
        /// </summary>
        public string REMOTECMD { get; set; }
        
        /// <summary>
        /// Driver del TIME
        /// </summary>
        public string TIMED { get; set; }
        
        /// <summary>
        /// Librería de mensajes de Area
        /// </summary>
        public string LIBAPI_AREA { get; set; }

        /// <summary>
        /// Librería de mensajes de Area
        /// </summary>
        public string LIBAPI_COM { get; set; }

        /// <summary>
        /// Librería de Core
        /// </summary>
        public string LIBAPI_CORE { get; set; }

        /// <summary>
        /// Librería de Monitor
        /// </summary>
        public string LIBAPI_MONIT { get; set; }

        /// <summary>
        /// Librería de Navigation
        /// </summary>
        public string LIBAPI_NAV { get; set; }

        /// <summary>
        /// Librería de mensajes de Commands
        /// </summary>
        public string LIBCOMMANDS { get; set; }

        /// <summary>
        /// Librería de mensajes de Config
        /// </summary>
        public string LIBCONFIG { get; set; }

        /// <summary>
        /// Librería de mensajes de DataBase
        /// </summary>
        public string LIBDATABASE { get; set; }

        /// <summary>
        /// Librería de mensajes de Devices
        /// </summary>
        public string LIBDEVICES { get; set; }

        /// <summary>
        /// Librería de mensajes de Messages
        /// </summary>
        public string LIBMESSAGES { get; set; }

        /// <summary>
        /// Librería de mensajes Logic
        /// </summary>
        public string LIBMTM06 { get; set; }

        /// <summary>
        /// Driver del Plugin DR
        /// </summary>
        public string PLUGIN_DR { get; set; }

        /// <summary>
        /// Driver del Plugin SF
        /// </summary>
        public string PLUGIN_SF { get; set; }

        /// <summary>
        /// Driver del Cripto
        /// </summary>
        public string LIBMCRYPTO { get; set; }

        /// <summary>
        /// Driver del ZLib
        /// </summary>
        public string LIBMCOMPRESS { get; set; }

        /// <summary>
        /// Driver del TERM
        /// </summary>
        public string TERMD { get; set; }

        /// <summary>
        /// Método que codifica los datos de la identificación del software, que se van a guardar en Base de Datos
        /// </summary>
        public string EncodeToString()
        {
            // Only MTMD is stored; all other driver and library versions are dropped.
            return StringEncoderUtils.EncodeToString(new string[] {this.MTMD},
                                                     "|");
        }

        /// <summary>
        /// Método que decodifica los datos obtenidos de Base de Datos, que corresponden a Identificación del Software
        /// </summary>
        public static SoftwareIdentification DecodeFromString(string str)
        {
            // Only the first part is read, and every other property stays null.
            string[] strArray = StringEncoderUtils.DecodeFromString(str, "|");
            int i = 0;
            return new SoftwareIdentification()
            {
                MTMD = strArray[i++]
            };
        }
    }
}
