using System;
using GALBEVIK.Communication.Logic.Serialization;

namespace GALBEVIK.Communication.Logic.Bluebox.Commands
{
    /// <summary>
    /// Esta clase guarda la información de la batería.
    /// </summary>
    public class BatteryData : IHardwareEquipment, IStringEncoder
    {
        /// <summary>
        /// Identificador del cliente
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// Número de serie del cliente
        /// </summary>
        public string SerialNumber { get; set; }

        /// <summary>
        /// Nombre del cliente
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Estado del cliente
        /// </summary>
        public HardwareStatus Status { get; set; }

        /// <summary>
        /// Fecha de fabricación
        /// </summary>
        public DateTime MakeDate;

        /// <summary>
        /// Tensión del sistema de potencia
        /// </summary>
        public float Voltage;

        /// <summary>
        /// Corriente de entrada/consumo del sistema de potencia
        /// </summary>
        public float Current;
        
        /// <summary>
        /// Corriente media de entrada/consumo del sistema de potencia
        /// </summary>
        public float AverageCurrent;
        
        /// <summary>
        /// Carga actual del sistema de potencia
        /// </summary>
        public int Charge;
       
        /// <summary>
        /// Capacidad actual de la batería en porcentaje
        /// </summary>
        public float ActualCapacity;
       
        /// <summary>
        /// Total de capacidad de la batería
        /// </summary>
        public float TotalCapacity;
        
        /// <summary>
        /// Capacidad de la batería cuando fue fabricada
        /// </summary>
        public float MakeCapacity;
        
        /// <summary>
        /// Número de veces que se ha cargado la batería
        /// </summary>
        public int ChargeCycles;

        /// <summary>
        /// Método que codifica los datos de batería, que se van a guardar en Base de Datos
        /// </summary>
        public string EncodeToString()
        {
            // Field order is Status as an int, MakeCapacity, TotalCapacity, ActualCapacity,
            // Charge. DecodeFromString reads these by position, so the two methods must change
            // together. Floats use the current culture, so text written under one decimal
            // separator may not parse under another.
            return StringEncoderUtils.EncodeToString(new string[] {(((int)this.Status).ToString()),
                                                                    this.MakeCapacity.ToString(),
                                                                    this.TotalCapacity.ToString(),
                                                                    this.ActualCapacity.ToString(),
                                                                    this.Charge.ToString() },
                                                     "|");
        }

        /// <summary>
        /// Método que decodifica los datos obtenidos de Base de Datos, que corresponden a un Equipo Hardware BatteryData
        /// </summary>
        public static BatteryData DecodeFromString(string str)
        {
            // Only the five encoded fields are restored, and all other members keep their
            // defaults. A string with fewer than five parts throws IndexOutOfRangeException, and a
            // bad number throws FormatException.
            string[] strArray = StringEncoderUtils.DecodeFromString(str, "|");
            return new BatteryData()
            {
                Status = (HardwareStatus)int.Parse(strArray[0]),
                MakeCapacity = float.Parse(strArray[1]),
                TotalCapacity = float.Parse(strArray[2]),
                ActualCapacity = float.Parse(strArray[3]),
                Charge = int.Parse(strArray[4])
            };
        }
    }
}
