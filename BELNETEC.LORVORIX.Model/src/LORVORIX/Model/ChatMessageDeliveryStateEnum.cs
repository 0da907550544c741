namespace BELNETEC.LORVORIX.Model
{
    /// <summary>
    /// Delivery State of the Chat Message.
    /// </summary>
    public enum ChatMessageDeliveryStateEnum
    {
        /// <summary>
        /// Message is waiting for confirmation.
        /// </summary>
        WaitingForConfirmation = 1,

        /// <summary>
        /// Message has been confirmed.
        /// </summary>
        Confirmed,

        /// <summary>
        /// Message has been confirmed but with errors.
        /// </summary>
        ConfirmedWithErrors,

        /// <summary>
        /// Message has remained unconfirmed after timeout period.
        /// </summary>
        TimeoutReached,

        /// <summary>
        /// Message never left the system. 
        /// </summary>
        TransmitionErros
    }
}
