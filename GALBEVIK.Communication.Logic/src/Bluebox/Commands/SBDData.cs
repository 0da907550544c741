using System.Collections.Generic;
using GALBEVIK.Communication.Logic.Serialization;

namespace GALBEVIK.Communication.Logic.Bluebox.Commands
{
    /// <summary>
    /// Esta clase guarda la información del SBD
    /// </summary>
    public class SBDData : IHardwareEquipment, IStringEncoder
    {
        /// <summary>
        /// Identificador del dispositivo
        /// </summary>                  
        public int ID { get; set; }

        /// <summary>
        /// Estado del hardware del SBD
        /// </summary>
        public HardwareStatus Status { get; set; }

        /// <summary>
        /// Número de serie del SBD
        /// </summary>
        public string SerialNumber { get; set; }

        /// <summary>
        /// Nombre del SBD
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Número IMEI del SBD
        /// </summary>
        public string IMEI;

        /// <summary>
        /// Versión del firmware del SBD
        /// </summary>
        public string FirmwareVersion;

        /// <summary>
        /// Intensidad de la señal de la antena del SBD
        /// </summary>
        public int AntennaSignal;

        /// <summary>
        /// Indica si la antena del SBD está bloqueada o no
        /// </summary>
        public bool AntennaBlocked;

        /// <summary>
        /// Indica si los mensajes SOS han sido transmitidos correctamente
        /// </summary>
        public bool SOSTransmitted;

        /// <summary>
        /// Indica si el dispositivo está autentificado o no
        /// </summary>
        public bool LoggedOn;

        /// <summary>
        /// Método que codifica los datos del dispositivo SBD, que se van a guardar en Base de Datos
        /// </summary>
        public string EncodeToString()
        {
            // Field order is Status, IMEI, AntennaSignal, and AntennaBlocked as 1 or 0.
            // DecodeFromString reads these by position.
            List<string> list = new List<string>();
            // Añadimos la cadena propia de la clase padre
            list.Add(((int)this.Status).ToString());

            // Añadimos los datos propios de la clase SBD
            list.Add(this.IMEI);
            // Firmware, SOS and log-on state are not stored.
            list.Add(this.AntennaSignal.ToString());
            list.Add(this.AntennaBlocked ? "1" : "0");

            return StringEncoderUtils.EncodeToString(list.ToArray(), "|");
        }

        /// <summary>
        /// Método que decodifica los datos obtenidos de Base de Datos, que corresponden a un Equipo Hardware SBD
        /// </summary>
        public static SBDData DecodeFromString(string str)
        {
            // Null is returned for a null array or fewer than four parts, so callers must check
            // for null.
            string[] strArray = StringEncoderUtils.DecodeFromString(str, "|");
            if (strArray == null || strArray.Length < 4)
            {
                return null;
            }
            return new SBDData()
            {
                Status = (HardwareStatus)int.Parse(strArray[0]),
                IMEI = strArray[1],
                AntennaSignal = int.Parse(strArray[2]),
                AntennaBlocked = (strArray[3] == "1")
            };
        }
    }
}
