namespace BELNETEC.Mobile
{
    #region StockOperationType

    public enum StockOperationType_OLD
    {
        /// <summary>
        /// The numbering here differs from StockOperationType: Catch is 0 in this enum, while
        /// Fishing is 1 there.
        /// </summary>
        Catch = 0,          // Catch operation
        TranshipTo,         // Transship to operation
        TranshipFrom,       // Transship from operation
        Discard,            // Discard operation
        Land,               // Land operation
    }

    #endregion
}
