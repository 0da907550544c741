using BELNETEC.LORVORIX.Model.GIS;

namespace BELNETEC.LORVORIX.Model.Events
{
    /// <summary>
    /// WarningEvent.
    /// </summary>
    public class WarningEvent : Event
    {
        #region Public Methods

        /// <summary>
        /// Initializes a new instance of the <see cref="WarningEvent"/> class.
        /// </summary>
        /// <param name="warningMsg">The warning MSG.</param>
        public WarningEvent(string warningMsg)
        {
            this.EventState = EventState.Active;
            this.HasTimeOut = true;
            // With HasTimeOut set, the base UpdateEventState dismisses the warning 5 minutes after
            // it was created.
            this.TimeOut = new System.TimeSpan(0, 5, 0);
            this.Priority = global::BELNETEC.LORVORIX.Model.Events.EventPriority.AboveNormal;
            // Stored in the base field, since WarningEvent does not override Description.
            this.Description = warningMsg;

        }

        /// <summary>
        /// Gets the type of the event.
        /// </summary>
        /// <value>The type of the event.</value>
        public override EventType EventType
        {
            get { return BELNETEC.LORVORIX.Model.Events.EventType.Warning; }
        }

        #endregion Public Methods

    }
}
