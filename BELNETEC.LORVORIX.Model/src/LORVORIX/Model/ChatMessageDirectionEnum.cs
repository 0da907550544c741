namespace BELNETEC.LORVORIX.Model
{
    /// <summary>
    /// Direction of the chat message.
    /// </summary>
    public enum ChatMessageDirectionEnum
    {
        /// <summary>
        /// Explicit values start at 1, so zero is not a valid direction.
        /// </summary>
        Sent = 1,
        Received = 2

    }
}
