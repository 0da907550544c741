namespace BELNETEC.LORVORIX.Model.Events
{
    /// <summary>
    /// An event generated when there's a new database update queued in the server and waiting to be downloaded
    /// </summary>
    public class NewDBUpdateEvent : Event
    {
        public NewDBUpdateEvent()
        {
            this.EventState = EventState.Active;
            this.Priority = EventPriority.Normal;
            // Uses the HasTimeOut property, where ConnectionDroppedEvent sets the hasTimeOut field
            // directly.
            this.HasTimeOut = false;
        }

        public override bool Dismiss()
        {
            // Returns false, so no dismissal is sent to the server, since the server notifies only
            // the vessels that missed the update.
            this.EventState = EventState.Dismissed;
            return false; // we won't notify a server for this event, since only the vessels that didn't receive the message will be notified.
        }

        public override EventType EventType
        {
            get { return EventType.NewDBUpdate; }
        }

        public override string Description
        {
            get { return Resources.EventNewDBUpdateDescription; }
        }
    }
}
