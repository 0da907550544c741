/*
 * Numbered states of a message's sending, starting at 1.
 */
namespace MonicapCommunicationLibrary
{
    public enum MessageState : int
    {
        NotSent = 1,
        Issued = 2,
        Confirmed = 3,
        NotDelivered = 4
    }
}
