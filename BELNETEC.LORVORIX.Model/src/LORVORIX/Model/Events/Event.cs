using BELNETEC.LORVORIX.Model.GIS;
using BELNETEC.LORVORIX.Protocol.Model.Base;
using System;
using System.Xml.Serialization;

namespace BELNETEC.LORVORIX.Model.Events
{
    /// <summary>
    /// Event.
    /// </summary>
    public abstract class Event : DomainObject
    {
        #region Attributes
        //the description of the event
        private string description;

        //when the alarm will be active after snooze
        private DateTime nextTimeAlarm;

        //when the event was created
        private DateTime createdDate;
        //current state of the event
        private EventState eventState;

        //to give concorrency
        private object lockVar;

        /// <summary>
        /// Protected so subclasses can set the fields directly without going through the protected
        /// setter.
        /// </summary>
        protected bool hasTimeOut;//indicates if the event has a timpe limit..
        protected TimeSpan timeOut;//the time limit for an event..

        private EventPriority priority;

        #endregion Attributes

        #region Properties

        /// <summary>
        /// Gets the type of the event.
        /// </summary>
        /// <value>The type of the event.</value>
        public abstract EventType EventType { get; }


        #endregion Properties

        #region Public Methods
        public Event()
        {
            // Events start Pending; subclasses make them Active in their constructors.
            this.eventState = Events.EventState.Pending;
            this.createdDate = System.DateTime.Now;
            this.hasTimeOut = false;
            this.timeOut = new System.TimeSpan(0, 0, 0);
            lockVar = new object();
            this.priority = Events.EventPriority.Normal;
            // Set last, because priority is assigned directly here without going through the
            // setter that sets this flag.
            HasPriorityChanged = false;
        }

        /// <summary>
        /// Get the Description of the event.
        /// </summary>
        /// <value>The description.</value>
        public virtual string Description
        {
            get { return description; }
            set { description = value; }
        }

        /// <summary>
        /// Gets the event type as a string.
        /// </summary>
        /// <value>The event type string.</value>
        public string EventTypeString
        {
            get
            {
                string str = "";
                // NoDefinedYet and GeofenceArea have no case and give an empty string.
                switch (this.EventType)
                {
                    case EventType.Navigation:
                        str = Resources.EventTypeNavigation;
                        break;
                    case EventType.PeriodicCatch:
                        str = Resources.EventTypePeriodicCatch;
                        break;
                    case EventType.ReportSent:
                        str = Resources.EventTypeReportSent;
                        break;
                    case EventType.ReportNotConfirmed:
                        str = Resources.EventTypeReportNoConfirmed;
                        break;
                    case EventType.User:
                        str = Resources.EventTypeUser;
                        break;
                    case EventType.Infraction:
                        str = Resources.EventTypeInfraction;
                        break;
                    case EventType.Operation:
                        str = Resources.EventTypeOperation;
                        break;
                    case EventType.Trip:
                        str = Resources.EventTypeTrip;
                        break;
                    case EventType.Warning:
                        str = Resources.EventTypeWarning;
                        break;
                    case EventType.ConnectionDropped:
                        str = Resources.EventTypeConnectionDropped;
                        break;
                    case EventType.NewDBUpdate:
                        str = Resources.EventTypeNewDBUpdate;
                        break;
                }

                return str;
            }
        }

        /// <summary>
        /// Gets the event state.
        /// </summary>
        /// <value>event state.</value>
        public EventState EventState
        {
            get { return eventState; }
            protected set { eventState = value; }
        }

        /// <summary>
        /// Gets the event state as a string.
        /// </summary>
        /// <value>The event state string.</value>
        public string EventStateString
        {
            get
            {
                string str = "";
                switch (this.EventState)
                {
                    case EventState.Active:
                        str = Resources.EventStateActive;
                        break;
                    case EventState.Dismissed:
                        str = Resources.EventStateDismissed;
                        break;
                    case EventState.Pending:
                        str = Resources.EventStatePending;
                        break;
                    case EventState.Snoozed:
                        str = Resources.EventStateSnoozed;
                        break;
                }
                return str;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance has priority changed.
        /// </summary>
        /// <value>
        ///   <c>true</c> if this instance has priority changed; otherwise, <c>false</c>.
        /// </value>
        public bool HasPriorityChanged { get; set; }

        /// <summary>
        /// Gets or sets the priority.
        /// </summary>
        /// <value>The priority.</value>
        public EventPriority Priority
        {
            get { return priority; }
            set
            {
                if (priority != value)
                {
                    // Only set to true here; whoever reads the flag must clear it.
                    HasPriorityChanged = true;
                    priority = value;
                    OnPropertyChanged(nameof(Priority));
                }
            }
        }

        /// <summary>
        /// Gets or sets the created date.
        /// </summary>
        /// <value>The created date.</value>
        public DateTime CreatedDate
        {
            get { return createdDate; }
            set { createdDate = value; }
        }

        /// <summary>
        /// Gets the created date UTC.
        /// </summary>
        /// <value>The created date UTC.</value>
        public DateTime CreatedDateUTC
        {
            get
            {
                return CreatedDate.ToUniversalTime();
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance has time out.
        /// </summary>
        /// <value><c>true</c> if this instance has time out; otherwise, <c>false</c>.</value>
        public bool HasTimeOut
        {
            get { return hasTimeOut; }
            protected set { hasTimeOut = value; }
        }

        /// <summary>
        /// Gets or sets the time out.
        /// </summary>
        /// <value>The time out.</value>
        public TimeSpan TimeOut
        {
            get { return timeOut; }
            set { timeOut = value; }
        }


        /// <summary>
        /// Gets the detailed params.
        /// </summary>
        /// <value>The detailed params.</value>
        public virtual string DetailedParams
        {
            get { return ""; }
        }


        /// <summary>
        /// Copies only description, state, timeout and priority; the created date and snooze time
        /// are kept. The priority field is written directly, so HasPriorityChanged is not set and
        /// no change notification is raised.
        /// </summary>
        public override void CopyFrom(DomainObject obj)
        {
            if (obj == null)
            {
                throw new System.ArgumentNullException();
            }

            // Exact runtime types must match; a subclass cannot be copied into its base type or
            // the other way round.
            if (this.GetType() != obj.GetType())
            {
                throw new InvalidDomainObjectType();
            }

            lock (this.lockVar)
            {
                Event tmp = (Event)obj;

                this.Description = tmp.Description;
                this.EventState = tmp.EventState;
                this.hasTimeOut = tmp.HasTimeOut;
                this.TimeOut = tmp.TimeOut;


                this.priority = tmp.Priority;
            };
        }

        /// <summary>
        /// Updates the event state.
        /// </summary>
        /// <param name="gpsReport">The gps report.</param>
        public virtual void UpdateEventState(Interface.GPS_Report gpsReport)
        {
            lock (this.lockVar)
            {
                //Snooze to Active
                if (this.EventState == EventState.Snoozed && this.GetCurrentTime() > this.nextTimeAlarm)
                {
                    this.EventState = Events.EventState.Active;
                }

                //Dismissed to TimeOut
                if (hasTimeOut)
                {
                    // Measured from the creation time, not from activation, and it dismisses from
                    // any state, including a snoozed one.
                    TimeSpan sp = DateTime.Now - this.createdDate;

                    if (sp >= timeOut)
                    {
                        this.EventState = Events.EventState.Dismissed;
                    }
                }
            }
        }

        /// <summary>
        /// Snoozes o the specified time.
        /// </summary>
        /// <param name="time">The time.</param>
        /// <returns>true if ok.</returns>
        public virtual bool Snooze(TimeSpan time)
        {
            lock (this.lockVar)
            {
                if (this.EventState != BELNETEC.LORVORIX.Model.Events.EventState.Active)
                {
                    return false;
                }

                // Snooze uses the local wall clock, so a clock change moves the wake time.
                this.nextTimeAlarm = this.GetCurrentTime() + time;
                this.EventState = BELNETEC.LORVORIX.Model.Events.EventState.Snoozed;

                return true;
            }
        }

        /// <summary>
        /// Dismisses this instance.
        /// </summary>
        /// <returns>true if ok.</returns>
        public virtual bool Dismiss()
        {
            lock (this.lockVar)
            {
                if (this.EventState == EventState.Active ||
                    this.EventState == EventState.Snoozed)
                {
                    this.EventState = BELNETEC.LORVORIX.Model.Events.EventState.Dismissed;
                    return true;
                }

                return false;
            }
        }
        #endregion Public Methods

        #region Protected Methods

        /// <summary>
        /// Gets the current time.
        /// </summary>
        /// <returns>DateTime.</returns>
        protected DateTime GetCurrentTime()
        {
            return System.DateTime.Now;
        }

        #endregion Protected Methos
    }
}
