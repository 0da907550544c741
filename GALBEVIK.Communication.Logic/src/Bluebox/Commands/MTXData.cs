using System;
using System.Collections.Generic;
using GALBEVIK.Communication.Logic.Serialization;

namespace GALBEVIK.Communication.Logic.Bluebox.Commands
{
    /// <summary>
    /// Esta clase guarda la información del MTX con el entorno de información de los timepos y áreas.
    /// </summary>
    public struct MTXData : IHardwareEquipment, IEquatable<MTXData>, IStringEncoder
    {
        /// <summary>
        /// Identificador del MTX
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// Número de serie del cliente
        /// </summary>
        public string SerialNumber { get; set; }

        /// <summary>
        /// Nombre del MTX
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Estado del hardware del MTX
        /// </summary>
        public HardwareStatus Status { get; set; }

        /// <summary>
        /// Versión del software global
        /// </summary>
        public GlobalSoftwareVersion GlobalSoftwareVersion { get; set; }

        /// <summary>
        /// Nombre del Bluebox que suele ser el número de serie del instrumento
        /// </summary>
        public string ClientName { get; set; }


        /// <summary>
        /// Versión del hardware
        /// </summary>
        public string HardwareVersion { get; set; }

        /// <summary>
        /// Versión del software
        /// </summary>
        public SoftwareVersion SoftwareVersion { get; set; }


        /// <summary>
        /// Versión del software del microcontrolador MSP430
        /// </summary>
        public string MicroControllerSoftwareVersion { get; set; }

        /// <summary>
        /// Versión de la configuración
        /// </summary>
        public string ConfigurationVersion { get; set; }

        /// <summary>
        /// Identificador del área actual
        /// </summary>
        public int CurrentAreaID { get; set; }

        /// <summary>
        /// Hora y tiempo universal.
        /// </summary>
        public DateTime CurrentDateTimeUTC { get; set; }

        /// <summary>
        /// Intervalo de tiempo transcurrido desde que se enciende el dispositivo
        /// </summary>
        public TimeSpan Uptime { get; set; }

        /// <summary>
        /// Indica si el MTX tiene comunicación Mini-C.
        /// </summary>
        public bool HasMiniCComm;

        /// <summary>
        /// Indica si el MTX tiene comunicación VHF
        /// </summary>
        public bool HasVHFComm;

        /// <summary>
        /// Indica si el MTX tiene comunicación Iridium SBD
        /// </summary>
        public bool HasIridiumSBDComm;

        /// <summary>
        /// Indica si el MTX tiene comunicación GPRS
        /// </summary>
        public bool HasGPRSComm;

        /// <summary>
        /// Indica si el MTX tiene comunicación WiFi
        /// </summary>
        public bool HasWiFiComm;

        /// <summary>
        /// Only a boxed MTXData can be equal; null or any other type gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is MTXData)
            {
                MTXData mobj = (MTXData) obj;
                return this.Equals(mobj);
            }
            return false;
        }

        /// <summary>
        /// The two reference-type members use their own Equals, which is reference equality unless
        /// those classes override it. Two MTXData holding different but identical version objects
        /// may therefore compare unequal.
        /// </summary>
        public bool Equals(MTXData other)
        {
            return this.ID == other.ID &&
                   this.SerialNumber == other.SerialNumber &&
                   this.Name == other.Name &&
                   this.Status == other.Status &&
                   EqualityComparer<GlobalSoftwareVersion>.Default.Equals(GlobalSoftwareVersion, other.GlobalSoftwareVersion) &&
                   this.ClientName == other.ClientName &&
                   this.HardwareVersion == other.HardwareVersion &&
                   EqualityComparer<SoftwareVersion>.Default.Equals(this.SoftwareVersion, other.SoftwareVersion) &&
                   this.MicroControllerSoftwareVersion == other.MicroControllerSoftwareVersion &&
                   this.ConfigurationVersion == other.ConfigurationVersion &&
                   this.CurrentAreaID == other.CurrentAreaID &&
                   this.CurrentDateTimeUTC == other.CurrentDateTimeUTC &&
                   this.Uptime.Equals(other.Uptime) &&
                   this.HasMiniCComm == other.HasMiniCComm &&
                   this.HasVHFComm == other.HasVHFComm &&
                   this.HasIridiumSBDComm == other.HasIridiumSBDComm &&
                   this.HasGPRSComm == other.HasGPRSComm &&
                   this.HasWiFiComm == other.HasWiFiComm;
        }

        /// <summary>
        /// Hashes the same members that Equals compares, so equal values give equal hashes.
        /// Unchecked allows the multiply and add to wrap around on overflow.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hashCode = -206022787;
                hashCode = hashCode * -1521134295 + this.ID.GetHashCode();
                hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.SerialNumber);
                hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.Name);
                hashCode = hashCode * -1521134295 + this.Status.GetHashCode();
                hashCode = hashCode * -1521134295 + EqualityComparer<GlobalSoftwareVersion>.Default.GetHashCode(this.GlobalSoftwareVersion);
                hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.ClientName);
                hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.HardwareVersion);
                hashCode = hashCode * -1521134295 + EqualityComparer<SoftwareVersion>.Default.GetHashCode(this.SoftwareVersion);
                hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.MicroControllerSoftwareVersion);
                hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.ConfigurationVersion);
                hashCode = hashCode * -1521134295 + this.CurrentAreaID.GetHashCode();
                hashCode = hashCode * -1521134295 + this.CurrentDateTimeUTC.GetHashCode();
                hashCode = hashCode * -1521134295 + this.Uptime.GetHashCode();
                hashCode = hashCode * -1521134295 + this.HasMiniCComm.GetHashCode();
                hashCode = hashCode * -1521134295 + this.HasVHFComm.GetHashCode();
                hashCode = hashCode * -1521134295 + this.HasIridiumSBDComm.GetHashCode();
                hashCode = hashCode * -1521134295 + this.HasGPRSComm.GetHashCode();
                hashCode = hashCode * -1521134295 + this.HasWiFiComm.GetHashCode();
                return hashCode;
            }
        }

        /// <summary>
        /// Because MTXData is a struct, neither operand can be null and no null check is needed.
        /// </summary>
        public static bool operator ==(MTXData left, MTXData right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(MTXData left, MTXData right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Método que codifica los datos del MTX, que se van a guardar en Base de Datos
        /// </summary>
        public string EncodeToString()
        {
            // Field order is ID, date as ddMMyyyyHHmm, area ID, SBD flag, Mini-C flag, WiFi flag,
            // microcontroller version. VHF and GPRS flags are not stored. Seconds are dropped, so
            // 14:05:37 on 3 Feb 2021 is stored as "030220211405".
            return StringEncoderUtils.EncodeToString(new string[] {(this.ID.ToString()),
                                                                    this.CurrentDateTimeUTC.ToString("ddMMyyyyHHmm"),
                                                                    this.CurrentAreaID.ToString(),
                                                                    (this.HasIridiumSBDComm ? "1" : "0"),
                                                                    (this.HasMiniCComm ? "1" : "0"),
                                                                    (this.HasWiFiComm ? "1" : "0"),
                                                                    this.MicroControllerSoftwareVersion },
                                                     "|");
        }

        /// <summary>
        /// Método que decodifica los datos obtenidos de Base de Datos, que corresponden a un Equipo Hardware MTXData
        /// </summary>
        public static MTXData DecodeFromString(string str)
        {
            // The index advances in encode order, so the field order here must match
            // EncodeToString.
            string[] strArray = StringEncoderUtils.DecodeFromString(str, "|");
            int i = 0;
            // The date parses with the current culture, and the result has DateTimeKind
            // Unspecified.
            return new MTXData()
            {
                ID = int.Parse(strArray[i++]),
                CurrentDateTimeUTC = DateTime.ParseExact(strArray[i++], "ddMMyyyyHHmm", null),
                CurrentAreaID = int.Parse(strArray[i++]),
                HasIridiumSBDComm = strArray[i++] == "1",
                HasMiniCComm = strArray[i++] == "1",
                HasWiFiComm = strArray[i++] == "1",
                MicroControllerSoftwareVersion = strArray.Length > 6 ? strArray[i++] : null
            };
        }
    }
}
