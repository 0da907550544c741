/*
 * Callback contract for when the connection drops and when it restarts.
 */
namespace BELNETEC.LORVORIX.Business
{
    public interface IConnectionDroppedEvents
    {
        void ConnectionDropped();
        void ConnectionRestarted();
    }
}
