namespace BELNETEC.LORVORIX.Model
{
    /// <summary>
    /// The stock operation types on which the weight are based upon.
    /// </summary>
    public enum StockOperationType
    {
        /// <summary>
        /// Unspecified.
        /// </summary>
        Unspecified = 0,

        /// <summary>
        /// Catch operation.
        /// </summary>
        Fishing,

        /// <summary>
        /// Transhipped to operation.
        /// </summary>
        TranshipmentTo,

        /// <summary>
        /// Transhipment from operation.
        /// </summary>
        TranshipmentFrom,

        /// <summary>
        /// Discard operation.
        /// </summary>
        Discard,

        /// <summary>
        /// Land operation.
        /// </summary>
        Landing,
        /// <summary>
        /// Relocation Operation
        /// </summary>
        Relocation,

        /// <summary>
        /// These members have no explicit values, so they continue counting on from Relocation.
        /// Inserting a member before any of them renumbers all that follow.
        /// </summary>
        Departure,                              // Departure from port
        EndOfFishing,                           // End of fishing state
        AreaCrossing,                           // Passing through area
        CatchOnEntry,                           // Fish remaining at the entry in the area
        CatchOnExit,                            // Fish remaining at the exit in the area
        TransZonalFishing,                      // Fish in transit from zonal fishing
        Inspection,                             // Inspection of the vessel at sea
        PriorNotificationOfReturn,              // Prior notification of return to port 
        ReturnToPort,                           // Return to port after fishing
        Observer,                               // Observer log (observer version)
        ControlPoint,                           // Control point in Eastern area
        FishingActivityObserver,                // Fishing activity (observer version)
        CommunicationTest,                      // Communication test (observer version)
        ActivityWithoutFishing,                 // Activity without fishing (observer version)
        PriorNotificationOfTransfer,            // Prior notification of transfer (observer version)
        /// <summary>
        /// These last members take their numbers from their position, so new members must be
        /// appended after them.
        /// </summary>
        MAR,
        Production

    }
}
