using System;
using System.Collections.Generic;
using GALBEVIK.Communication.Logic.Serialization;

namespace GALBEVIK.Communication.Logic.Bluebox.Commands
{
    /// <summary>
    /// Esta clase guarda la información del Status del GPS de una consulta GPSStatusData
    /// </summary>
    public struct GPSStatusData : IHardwareEquipment, IEquatable<GPSStatusData>, IStringEncoder
    {
        /// <summary>
        /// Identificador del dispositivo
        /// </summary>                  
        public int ID { get; set; }

        /// <summary>
        /// Número de serie del dispositivo
        /// </summary>
        public string SerialNumber { get; set; }

        /// <summary>
        /// Nombre del dispositivo
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Estado del hardware del GPS
        /// </summary>
        public HardwareStatus Status { get; set; }

        /// <summary>
        /// Datos FIX del GPS
        /// </summary>
        public string Fix;

        /// <summary>
        /// Latitud
        /// </summary>
        public float Latitude;

        /// <summary>
        /// Longitud
        /// </summary>
        public float Longitude;

        /// <summary>
        /// Only a boxed GPSStatusData can be equal; anything else gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is GPSStatusData)
            {
                GPSStatusData mobj = (GPSStatusData)obj;
                return this.Equals(mobj);
            }
            return false;
        }

        /// <summary>
        /// Coordinates are compared exactly as floats. Two NaN values are never equal under ==, so
        /// such a value is not equal to itself here.
        /// </summary>
        public bool Equals(GPSStatusData other)
        {
            return this.ID == other.ID &&
                   this.SerialNumber == other.SerialNumber &&
                   this.Name == other.Name &&
                   this.Status == other.Status &&
                   this.Fix == other.Fix &&
                   this.Latitude == other.Latitude &&
                   this.Longitude == other.Longitude;
        }

        /// <summary>
        /// Hashes the same members that Equals compares. Unchecked lets the arithmetic wrap around.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hashCode = -113580364;
                hashCode = hashCode * -1521134295 + this.ID.GetHashCode();
                hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.SerialNumber);
                hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.Name);
                hashCode = hashCode * -1521134295 + this.Status.GetHashCode();
                hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.Fix);
                hashCode = hashCode * -1521134295 + this.Latitude.GetHashCode();
                hashCode = hashCode * -1521134295 + this.Longitude.GetHashCode();
                return hashCode;
            }
        }
        public static bool operator ==(GPSStatusData left, GPSStatusData right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(GPSStatusData left, GPSStatusData right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Método que codifica los datos de GPSStatus, que se van a guardar en Base de Datos
        /// </summary>
        public string EncodeToString()
        {
            // Field order is Status, Fix, Latitude, Longitude. A Fix containing "|" would shift
            // the fields on decode. Floats use the current culture.
            return StringEncoderUtils.EncodeToString(new string[] {((int)this.Status).ToString(),
                                                                    this.Fix,
                                                                    this.Latitude.ToString(),
                                                                    this.Longitude.ToString() },
                                                     "|");
        }

        /// <summary>
        /// Método que decodifica los datos obtenidos de Base de Datos, que corresponden a un Equipo Hardware GPSStatusData
        /// </summary>
        public static GPSStatusData DecodeFromString(string str)
        {
            // At least four parts are required, or IndexOutOfRangeException is thrown. Latitude
            // and longitude must parse under the current culture.
            string[] strArray = StringEncoderUtils.DecodeFromString(str, "|");
            return new GPSStatusData()
            {
                Status = (HardwareStatus)int.Parse(strArray[0]),
                Fix = strArray[1],
                Latitude = float.Parse(strArray[2]),
                Longitude = float.Parse(strArray[3])
            };
        }
    }
}
