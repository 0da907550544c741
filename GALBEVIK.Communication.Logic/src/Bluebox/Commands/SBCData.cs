using System;
using System.Collections.Generic;
using GALBEVIK.Communication.Logic.Serialization;

namespace GALBEVIK.Communication.Logic.Bluebox.Commands
{
    /// <summary>
    /// Esta clase guarda la información de la SBC.
    /// </summary>
    public struct SBCData : IHardwareEquipment, IEquatable<SBCData>, IStringEncoder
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
        /// Estado del hardware de la SBC
        /// </summary>
        public HardwareStatus Status { get; set; }

        /// <summary>
        /// Versión de la CPU del SBC
        /// </summary>
        public SBCVersion Version { get; set; }

        /// <summary>
        /// Only a boxed SBCData can be equal; anything else gives false.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is SBCData)
            {
                SBCData mobj = (SBCData) obj;
                return this.Equals(mobj);
            }
            return false;
        }

        /// <summary>
        /// Version is compared with ==, so equality depends on how SBCVersion defines that
        /// operator.
        /// </summary>
        public bool Equals(SBCData other)
        {
            return this.ID == other.ID &&
                   this.SerialNumber == other.SerialNumber &&
                   this.Name == other.Name &&
                   this.Status == other.Status &&
                   this.Version == other.Version;
        }

        /// <summary>
        /// Uses the same five members as Equals. Unchecked lets the arithmetic wrap around.
        /// </summary>
        public override int GetHashCode()
        {
            unchecked
            {
                int hashCode = -305033816;
                hashCode = hashCode * -1521134295 + this.ID.GetHashCode();
                hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.SerialNumber);
                hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.Name);
                hashCode = hashCode * -1521134295 + this.Status.GetHashCode();
                hashCode = hashCode * -1521134295 + this.Version.GetHashCode();
                return hashCode;
            }
        }

        public static bool operator ==(SBCData left, SBCData right)
        {
            return left.Equals(right);
        }

        public static bool operator !=(SBCData left, SBCData right)
        {
            return !(left == right);
        }

        /// <summary>
        /// Método que codifica los datos de SBC, que se van a guardar en Base de Datos
        /// </summary>
        public string EncodeToString()
        {
            // Only Status is stored as its integer value; ID, names and Version are not kept.
            return StringEncoderUtils.EncodeToString(new string[] {((int)this.Status).ToString()}, "|");
        }

        /// <summary>
        /// Método que decodifica los datos obtenidos de Base de Datos, que corresponden a un Equipo Hardware SBCData
        /// </summary>
        public static SBCData DecodeFromString(string str)
        {
            // Only Status is restored, and all other members stay at their defaults. An empty
            // array throws IndexOutOfRangeException.
            string[] strArray = StringEncoderUtils.DecodeFromString(str, "|");
            return new SBCData()
            {
                Status = (HardwareStatus)int.Parse(strArray[0])
            };
        }
    }
}
