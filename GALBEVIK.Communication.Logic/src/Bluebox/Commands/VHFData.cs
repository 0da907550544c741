namespace GALBEVIK.Communication.Logic.Bluebox.Commands
{
    /// <summary>
    /// Holds only the shared hardware fields and has no string encoding of its own.
    /// </summary>
    public class VHFData: IHardwareEquipment
    {
        /// <summary>
        /// Identificador del VHF
        /// </summary>                  
        public int ID { get; set; }

        /// <summary>
        /// Número de serie del VHF
        /// </summary>
        public string SerialNumber { get; set; }

        /// <summary>
        /// Nombre del VHF
        /// </summary>
        public string Name { get; set; }

        /// <summary>
        /// Estado del hardware del VHF
        /// </summary>
        public HardwareStatus Status { get; set; }
    }
}
