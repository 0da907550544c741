namespace BELNETEC.LORVORIX.Protocol.Model.Base
{
    /// <summary>
    /// This interface exposes method UnsubscribeAllPropertyChangedEventsHandlers
    /// </summary>
    public interface IUnsubscribePropertyChangedEvent
    {
        /// <summary>
        /// Unsubscribe all Property Changed Event Handlers.
        /// </summary>
        void UnsubscribeAllPropertyChangedEventsHandlers();
    }
}
