#region Using Directives

using System;

#endregion

namespace GALBEVIK.Communication.Logic.Bluebox.Commands
{
    ///<summary>
    ///  Interface for GPS Command
    ///</summary>
    public interface IGPSCommand
    {
        /// <summary>
        /// Executes the GPS command.
        /// </summary>
        void ExecuteGPSCommand();

        /// <summary>
        /// Gets the position message.
        /// </summary>
        /// <returns>String.</returns>
        string GetPositionMessage();

        /// <summary>
        /// Gets the manual position message.
        /// </summary>
        /// <returns>String.</returns>
        string GetManualPositionMessage();

        /// <summary>
        /// Gets the position.
        /// </summary>
        /// <returns>GPSData.</returns>
        GPSData GetPosition();

        /// <summary>
        /// Gets the position from specific GPS.
        /// </summary>
        /// <param name="gpsID">The GPS identifier.</param>
        /// <returns>GPSData.</returns>
        GPSData GetPositionFromSpecificGPS(GPSID gpsID);
        
        /// <summary>
        /// Starts the GPS.
        /// </summary>
        void StartGPS();

        /// <summary>
        /// Restarts the GPS.
        /// </summary>
        /// <returns>String.</returns>
        string RestartGPS();

        /// <summary>
        /// Stops the GPS.
        /// </summary>
        void StopGPS();

        /// <summary>
        /// Gets the GPS version.
        /// </summary>
        void GetGPSVersion();
    }

    ///<summary>
    ///  Interface for SBC Command
    ///</summary>
    public interface ISBCCommand
    {
        /// <summary>
        /// Sets the warehouse mode.
        /// </summary>
        /// <returns>String.</returns>
        string SetWarehouseMode();

        /// <summary>
        /// Softs the software reset.
        /// </summary>
        /// <returns>String.</returns>
        string SoftSoftwareReset();

        /// <summary>
        /// Hards the software reset.
        /// </summary>
        /// <returns>String.</returns>
        string HardSoftwareReset();
    }

    ///<summary>
    ///  Interface for ISTCCommand
    ///</summary>
    public interface ISTCCommand
    {
        /// <summary>
        /// Restarts the mini c.
        /// </summary>
        /// <returns>String.</returns>
        string RestartMiniC();

        /// <summary>
        /// Disables the SOS state.
        /// </summary>
        /// <returns>String.</returns>
        string DisableSOSState();

        /// <summary>
        /// Gets the hardware software version.
        /// </summary>
        /// <returns>String.</returns>
        string GetHardwareSoftwareVersion();
    }

    /// <summary>
    /// Interface ISoftwareUpgradeCommand
    /// </summary>
    public interface ISoftwareUpgradeCommand
    {
        /// <summary>
        /// Softwares the upgrade.
        /// </summary>
        /// <param name="upgradeFileName">Name of the upgrade file.</param>
        /// <param name="upgradeManagerFileName">Name of the upgrade manager file.</param>
        void SoftwareUpgrade(string upgradeFileName, string upgradeManagerFileName);
    }

    /// <summary>
    /// Interface IAreaCommand
    /// </summary>
    public interface IAreaCommand
    {
        /// <summary>
        /// Sets the fishnet mode.
        /// </summary>
        /// <param name="fishnetMode">The fishnet mode.</param>
        /// <returns>String.</returns>
        string SetFishnetMode(FishnetModeID fishnetMode);
    }

    /// <summary>
    ///  Interface for IDBPosition Command
    /// </summary>
    public interface IDBPositionCommand : IDBCommand
    {
        /// <summary>
        /// Cleans the database position.
        /// </summary>
        /// <returns>String.</returns>
        string CleanDBPosition();
    }

    ///<summary>
    ///  Interface for IDBAccess Command
    ///</summary>
    public interface IDBAccessCommand : IDBCommand
    {
        /// <summary>
        /// Cleans the database access.
        /// </summary>
        /// <returns>String.</returns>
        string CleanDBAccess();
    }

    ///<summary>
    ///  Interface for IDBTransmission Command
    ///</summary>
    public interface IDBTransmissionCommand : IDBCommand
    {
        /// <summary>
        /// Cleans the database trasmission.
        /// </summary>
        /// <returns>String.</returns>
        string CleanDBTrasmission();
    }

    /// <summary>
    /// Interface ISystemInformationCommand
    /// </summary>
    public interface ISystemInformationCommand
    {
        /// <summary>
        /// Gets the system information.
        /// </summary>
        /// <returns>MTXStatus instance containing the requested System Information.</returns>
        MTXStatus GetSystemInformation();

        /// <summary>
        /// Gets the global software version.
        /// </summary>
        /// <returns>GlobalSoftwareVersion.</returns>
        GlobalSoftwareVersion GetGlobalSoftwareVersion();
    }

    ///<summary>
    ///  Interface for ICompressRecords command
    ///</summary>
    public interface ICompressRecordsTarGZ
    {
        /// <summary>
        /// Compresses the records.
        /// </summary>
        /// <param name="recordType">Type of the record.</param>
        void CompressRecords(RecordType recordType);

        /// <summary>
        /// Deletes the compressed records.
        /// </summary>
        /// <param name="command">The command.</param>
        /// <returns>String.</returns>
        string DeleteCompressedRecords(string command);
    }

    /// <summary>
    /// Interface IBatteryCommand
    /// </summary>
    public interface IBatteryCommand
    {
        /// <summary>
        /// Gets the battery data.
        /// </summary>
        /// <returns>BatteryData instance containing the requested Battery Data.</returns>
        BatteryData GetBatteryData();
    }
    
    /// <summary>
    ///  Interface for IHardwareEquipment 
    /// </summary>
    public interface IHardwareEquipment
    {
        /// <summary>
        /// Gets or sets the identifier.
        /// </summary>
        /// <value>The identifier.</value>
        int ID { get; set; }

        /// <summary>
        /// Gets or sets the serial number.
        /// </summary>
        /// <value>The serial number.</value>
        String SerialNumber { get; set; }

        /// <summary>
        /// Gets or sets the name.
        /// </summary>
        /// <value>The name.</value>
        String Name { get; set; }

        /// <summary>
        /// Gets or sets the status.
        /// </summary>
        /// <value>The status.</value>
        HardwareStatus Status { get; set; }
    }
}
