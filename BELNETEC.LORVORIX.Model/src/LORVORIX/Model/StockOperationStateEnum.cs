namespace BELNETEC.LORVORIX.Model
{
    /// <summary>
    /// State of the stock operation.
    /// </summary>
    public enum StockOperationStateEnum
    {
        /// <summary>
        /// Operation in progress.
        /// </summary>
        InProcess = 1,

        /// <summary>
        /// Operation finished.
        /// </summary>
        Finished,

        /// <summary>
        /// Operation Deleted.
        /// </summary>
        Deleted
    }
}
