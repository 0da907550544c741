namespace BELNETEC.LORVORIX.Model.Events
{
    /// <summary>
    /// Represents an event where the connection was dropped (i.e. probably the satellite line didn't work)
    /// </summary>
    public class ConnectionDroppedEvent : Event
    {
        public ConnectionDroppedEvent()
        {
            // Raised above normal priority, with no timeout and as active, so it stays until it is
            // handled.
            this.Priority = EventPriority.AboveNormal;
            this.hasTimeOut = false;
            this.EventState = EventState.Active;
        }

        public override bool Dismiss()
        {
            // Returns false, so no dismissal is sent to the server, because the link that would
            // carry it has dropped.
            this.EventState = EventState.Dismissed;
            return false; // we won't notify a server if the connection where dropped
        }

        public override EventType EventType
        {
            get { return EventType.ConnectionDropped; }
        }

        public override string Description
        {
            get { return Resources.ConnectionDropped; }
        }
    }
}
