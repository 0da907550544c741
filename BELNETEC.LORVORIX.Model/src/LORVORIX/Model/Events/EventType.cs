namespace BELNETEC.LORVORIX.Model.Events
{
    /// <summary>
    /// Event Type. Used on variantions from the Event class.
    /// </summary>
    public enum EventType
    {
        /// <summary>
        /// Values are explicit so the numeric codes stay fixed; NoDefinedYet and GeofenceArea have
        /// no text in Event.EventTypeString.
        /// </summary>
        Navigation = 0,
        PeriodicCatch = 1,
        ReportSent = 2,
        ReportNotConfirmed = 3,
        User = 4,
        Infraction = 5,
        Operation = 6,
        Trip = 7,
        Warning = 8,
        ConnectionDropped = 9,
        NewDBUpdate = 10,
        NoDefinedYet = 11,
        GeofenceArea = 12
    }
}
