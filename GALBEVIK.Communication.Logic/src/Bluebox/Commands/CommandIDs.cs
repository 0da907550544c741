namespace GALBEVIK.Communication.Logic.Bluebox.Commands
{
    /// <summary>
    /// Command byte of a binary (Local) frame. GET_POSITION (8), SEND_MESSAGE (11) and
    /// SYSTEM_INFORMATION (19) are the numbers the older communication logic and the message and
    /// system-information frames use; the others follow on from them.
    /// </summary>
    public enum CommandID : byte
    {
        GET_POSITION = 8,
        GPS_RESTART = 9,
        SET_FISHNET = 10,
        SEND_MESSAGE = 11,
        CLEAN_DB_POSITION = 12,
        CLEAN_DB_ACCESS = 13,
        CLEAN_DB_TRANSMISSION = 14,
        SWITCH_TO_WAREHOUSE_MODE = 15,
        STC_MISSION_SYSTEM = 16,
        SYSTEM_INFORMATION = 19
    }

    /// <summary>
    /// Format nibble (0-15) of a binary frame; it tells apart the requests of one command, so the
    /// numbers repeat across commands.
    /// </summary>
    public enum FormatID : byte
    {
        // GET_POSITION
        GET_SPECIFIC_GPS_POSITION = 3,
        GET_GENERIC_GPS_POSITION = 4,
        // GPS_RESTART
        RESTART_GPS_RECEIVER = 1,
        START_GPS_RECEIVER = 2,
        STOP_GPS_RECEIVER = 3,
        GPS_RECEIVER_VERSION = 4,
        // SET_FISHNET
        SET_FISHNET = 1,
        // CLEAN_DB_POSITION, CLEAN_DB_ACCESS, CLEAN_DB_TRANSMISSION
        CLEAN_DB_POSITION = 1,
        CLEAN_DB_ACCESS = 1,
        CLEAN_DB_TRANSMISSION = 1,
        // SWITCH_TO_WAREHOUSE_MODE
        SWITCH_TO_WAREHOUSE_ABOARD_SHIP_MODE = 1,
        SOFT_SOFTWARE_RESET = 2,
        HARD_SOFTWARE_RESET = 3,
        // STC_MISSION_SYSTEM
        STC_MINIC_RESTART = 1,
        STC_DISABLE_SOS = 2,
        STC_HARDWARE_SOFTWARE_VERSION = 3
    }
}
