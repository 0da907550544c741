using System.Collections.Generic;
using GALBEVIK.Communication.Logic.Serialization;

namespace GALBEVIK.Communication.Logic.Bluebox.Commands
{
    /// <summary>
    /// Esta clase guarda la información del MiniCData  
    /// </summary>
    public class MiniCData : IHardwareEquipment, IStringEncoder
    {
        /// <summary>
        /// Identificador del dispositivo
        /// </summary>       
        public int ID { get; set; }

        /// <summary>
        /// Estado del hardware de Mini-C
        /// </summary>
        public HardwareStatus Status { get; set; }

        /// <summary>
        /// Número de serie del dispositivo
        /// </summary>
        public string SerialNumber { get; set; }

        /// <summary>
        /// Nombre del dispositivo
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Número de serie del MiniC
        /// </summary>
        public string IMN;

        /// <summary>
        /// Firmware del Mini-C
        /// </summary>
        public string FirmwareVersion;

        /// <summary>
        /// Nivel de señal de la antena del Mini-C
        /// </summary>
        public int AntennaSignal;

        /// <summary>
        /// Indica si la antena del Mini-C está bloqueada o no
        /// </summary>
        public bool AntennaBlocked;

        /// <summary>
        /// Indica si los mensajes SOS del Mini-C han sido transmitidos correctamente
        /// </summary>
        public bool SOSTransmitted;

        /// <summary>
        /// Indica si la tarjeta del MiniC está o no logeada en uno de los satélites
        /// </summary>
        public bool LoggedOn;

        /// <summary>
        /// Indica el ocean region actual
        /// </summary>
        public string CurrentOceanRegion;

        /// <summary>
        /// Método que codifica los datos del dispositivo MiniC, que se van a guardar en Base de Datos
        /// </summary>
        public string EncodeToString()
        {
            // Field order is Status, SerialNumber, AntennaSignal, and AntennaBlocked as 1 or 0.
            // DecodeFromString reads these by position.
            List<string> list = new List<string>();
            // Añadimos la cadena propia de la clase padre
            list.Add(((int)this.Status).ToString());

            // Añadimos los datos propios de la clase MiniC
            list.Add(this.SerialNumber);
            // IMN, firmware, SOS, log-on and ocean region are not stored.
            list.Add(this.AntennaSignal.ToString());
            list.Add(this.AntennaBlocked ? "1" : "0");

            return StringEncoderUtils.EncodeToString(list.ToArray(), "|");
        }

        /// <summary>
        /// Método que decodifica los datos obtenidos de Base de Datos, que corresponden a un Equipo Hardware MiniC
        /// </summary>
        public static MiniCData DecodeFromString(string str)
        {
            // Null is returned for fewer than four parts, so callers must check for null. Bad
            // numbers in those parts still throw FormatException.
            string[] strArray = StringEncoderUtils.DecodeFromString(str, "|");
            if (strArray.Length < 4)
            {
                // Probablemente sea un error
                return null;
            }
            return new MiniCData()
            {
                Status = (HardwareStatus)int.Parse(strArray[0]),
                SerialNumber = strArray[1],
                AntennaSignal = int.Parse(strArray[2]),
                AntennaBlocked = (strArray[3] == "1")
            };
        }
    }
}
