#region Using Directives

using System;

#endregion

namespace GALBEVIK.Communication.Logic.Bluebox.Commands
{
    #region Structs

    /// <summary>
    /// Struct Coordinate
    /// </summary>
    public struct Coordinate
    {
        /// <summary>
        /// The latitude
        /// </summary>
        public float Latitude;
        /// <summary>
        /// The longitude
        /// </summary>
        public float Longitude;
    }
    #endregion
    /// <summary>
    /// Enum SBCVersion
    /// </summary>
    public enum SBCVersion
    {
        /// <summary>
        /// The V2 6 16 59 MTM5
        /// </summary>
        V2_6_16_59_mtm5 = Vortex86,
        /// <summary>
        /// The Vortex86
        /// </summary>
        Vortex86 = 0,
        /// <summary>
        /// The vortex86 sx
        /// </summary>
        Vortex86SX = 1
    }

    /// <summary>
    /// Enum GPSID
    /// </summary>
    public enum GPSID : uint
    {
        /// <summary>
        /// The MiniC
        /// </summary>
        MiniCInternal = 0,
        /// <summary>
        /// The standalone GPS
        /// </summary>
        Standalone = 1,
        /// <summary>
        /// Default GPS: Standalone
        /// </summary>
        Default = Standalone
    }

    /// <summary>
    /// Enum FishnetModeID
    /// </summary>
    public enum FishnetModeID : uint
    {
        /// <summary>
        /// The disable mode
        /// </summary>
        DisableFishnetMode = 0,
        /// <summary>
        /// The activate mode
        /// </summary>
        ActivateFishnetMode = 1
    }

    /// <summary>
    /// Enum RecordType
    /// </summary>
    public enum RecordType
    {
        /// <summary>
        /// The full log
        /// </summary>
        All = 0,
        /// <summary>
        /// The execution
        /// </summary>
        Execution = 1,
        /// <summary>
        /// The configuration
        /// </summary>
        Configuration = 2,
        /// <summary>
        /// The databases
        /// </summary>
        Databases = 3
    }

    /// <summary>
    /// Enum HardwareStatus
    /// </summary>
    public enum HardwareStatus
    {
        /// <summary>
        /// The ok
        /// </summary>
        Ok,
        /// <summary>
        /// The failure
        /// </summary>
        Failure,
        /// <summary>
        /// The not present
        /// </summary>
        NotPresent,
        /// <summary>
        /// Same as Ok (the spelling of the status checks)
        /// </summary>
        OK = Ok,
        /// <summary>
        /// Same as Failure
        /// </summary>
        KO = Failure
    }
}
