/*
 * Names the kinds of stock operation as fixed integer codes, with Unspecified at zero so that a
 * default-initialized value names no real operation.
 */
namespace BELNETEC.LORVORIX.Protocol.Model
{
    public enum StockOperationType
    {
        /// <summary>
        /// Every member has an explicit number, so reordering the members leaves their codes
        /// unchanged.
        /// </summary>
        Unspecified = 0,
        Fishing = 1,
        TranshipmentTo = 2,
        TranshipmentFrom = 3,
        Discard = 4,
        Landing = 5,
        Relocation = 6,
        Departure = 7,
        EndOfFishing = 8,
        AreaCrossing = 9,
        CatchOnEntry = 10,
        CatchOnExit = 11,
        TransZonalFishing = 12,
        Inspection = 13,
        PriorNotificationOfReturn = 14,
        ReturnToPort = 15,
        Observer = 16,
        ControlPoint = 17,
        FishingActivityObserver = 18,
        CommunicationTest = 19,
        ActivityWithoutFishing = 20,
        PriorNotificationOfTransfer = 21
    }
}
