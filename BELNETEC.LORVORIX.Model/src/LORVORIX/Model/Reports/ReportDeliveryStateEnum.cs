namespace BELNETEC.LORVORIX.Model.Reports
{
    /// <summary>
    /// Delivery state of report.
    /// </summary>
    public enum ReportDeliveryStateEnum
    {
        /// <summary>
        /// Report is waiting for confirmation.
        /// </summary>
        WaitingForConfirmation = 1,

        /// <summary>
        /// Report has been confirmed.
        /// </summary>
        Confirmed,

        /// <summary>
        /// Report has been confirmed but with errors.
        /// </summary>
        ConfirmedWithErrors,

        /// <summary>
        /// Report has remained unconfirmed after timeout period.
        /// </summary>
        TimeoutReached,

        /// <summary>
        /// Report never left the system. 
        /// </summary>
        TransmitionErros
    }
}
