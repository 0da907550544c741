namespace BELNETEC.DataAccess
{
    /// <summary>
    /// Represents a type of log entry.
    /// </summary>
    public enum LogEntryType
    {
        /// <summary>
        /// Represents a error log entry.
        /// </summary>
        Error,
        /// <summary>
        /// Represents a warning log entry.
        /// </summary>
        Warning,
        /// <summary>
        /// Represents a debug log entry.
        /// </summary>
        Debug
    }
}
