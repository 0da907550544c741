using BELNETEC.LORVORIX.Model.GIS;
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace BELNETEC.LORVORIX.Model.Events
{
    /// <summary>
    /// NavigationEvent.
    /// </summary>
    public class NavigationEvent : Event
    {
        /// <summary>
        /// Created with the parameterless constructor, the type defaults to the first enum value
        /// and the state stays Pending.
        /// </summary>
        private NavigationEventType navEventType;

        /// <summary>
        /// Represents closing time by the moment when the navigation event was created
        /// </summary>
        /// <value>The time closing area.</value>
        public TimeSpan TimeClosingArea { get; set; } = TimeSpan.Zero;

        /// <summary>
        /// Initializes a new instance of the <see cref="NavigationEvent" /> class.
        /// </summary>
        public NavigationEvent()
        {
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="NavigationEvent"/> class.
        /// </summary>
        /// <param name="navEType">The navigation event type.</param>
        public NavigationEvent(NavigationEventType navEType)
        {
            // Assigns the field directly so the Reported setter, with its priority side effects,
            // is not run during construction.
            reported = false;
            this.navEventType = navEType;
            this.EventState = EventState.Active;

            //remove any event near the entry or exit area user wont want to see
            if (navEType == NavigationEventType.EntryArea ||
                navEType == NavigationEventType.ExitArea)
            {
                this.HasTimeOut = true;
                // Written straight to the field; with HasTimeOut set, the base update dismisses
                // area entry and exit events 60 minutes after creation.
                this.timeOut = new System.TimeSpan(0, 60, 0);
            }

            if (this.IsNearEntryExitAreaEvent())
            {
                this.Priority = Events.EventPriority.AboveNormal;
            }
        }

        /// <summary>
        /// Gets the type of the event.
        /// </summary>
        /// <value>The type of the event.</value>
        public override EventType EventType
        {
            get { return BELNETEC.LORVORIX.Model.Events.EventType.Navigation; }
        }

        /// <summary>
        /// Get the Description of the event.
        /// </summary>
        /// <value>The description.</value>
        public override string Description
        {
            get
            {
                string str = "";
                switch (NavEventType)
                {
                    case NavigationEventType.EntryArea:
                        str += Resources.EntryArea;
                        break;
                    case NavigationEventType.EntryAreaWarning:
                        str += Resources.EntryAreaWarning;
                        break;
                    case NavigationEventType.ExitArea:
                        str += Resources.ExitArea;
                        break;
                    case NavigationEventType.ExitAreaWarning:
                        str += Resources.ExitAreaWarning;
                        break;
                }
                // Throws when Area is null, so Area must be set before the description is read.
                str += ": " + this.Area.Name + ".";
                return str;
            }
        }

        /// <summary>
        /// Gets the type of the nav event.
        /// </summary>
        /// <value>The type of the nav event.</value>
        public NavigationEventType NavEventType
        {
            get { return navEventType; }
            protected set { navEventType = value; }
        }

        /// <summary>
        /// Gets or sets the area.
        /// </summary>
        /// <value>The area.</value>
        public Area Area { get; set; }


        double distance;

        /// <summary>
        /// Gets or sets the distance.
        /// </summary>
        /// <value>The distance.</value>
        public double Distance
        {
            get { return distance; }

            set
            {
                if (value != distance)
                {
                    distance = value;
                    OnPropertyChanged("Distance");
                    OnPropertyChanged("DetailedParams");

                    if (this.IsNearEntryExitAreaEvent() && this.Reported == false)
                    {
                        // Distance appears to be in metres, shown as Distance / 1000 labelled
                        // miles. Below 60000 the priority is High; for example 45000 gives High,
                        // 75000 gives AboveNormal. Reported warnings keep their priority.
                        Priority = value < 60000 ? Events.EventPriority.High : Events.EventPriority.AboveNormal;
                    }
                }
            }
        }
        /// <summary>
        /// Gets or sets the estimated time.
        /// </summary>
        /// <value>The estimated time.</value>
        public TimeSpan EstimatedTime
        {
            get;
            set;
        }

        private bool reported;

        /// <summary>
        /// Gets or sets a value indicating whether the event has been reported.
        /// </summary>
        /// <value><c>true</c> if reported; otherwise, <c>false</c>.</value>
        public bool Reported
        {
            get { return reported; }
            set
            {
                if (reported != value)
                {
                    reported = value;
                    OnPropertyChanged("Reported");
                    OnPropertyChanged("DetailedParams");
                }

                // Runs on every set, even when the value is unchanged, so setting it resets the
                // warning priority. A reported warning drops to Low.
                if (IsNearEntryExitAreaEvent())
                {
                    if (value)
                    {
                        Priority = Events.EventPriority.Low;
                    }
                    else
                    {
                        Priority = Events.EventPriority.AboveNormal;
                    }
                }
            }
        }
        //GPS Report used when event is dettected
        [XmlIgnore]
        public Interface.GPS_Report GPSReport
        {
            get;
            set;
        }

        /// <summary>
        /// Gets the detailed params.
        /// </summary>
        /// <value>The detailed params.</value>
        public override string DetailedParams
        {
            get
            {
                string str = "";
                switch (NavEventType)
                {
                    case NavigationEventType.EntryAreaWarning:
                    case NavigationEventType.ExitAreaWarning:
                        {
                            var reportedStr = Reported ? "Sim" : "Não";
                            // Labels are Portuguese literals, not localized resources.
                            str += string.Format("Distância: {0:0.0} Milhas, Reportado: {1}", Distance / 1000.0, reportedStr);
                        }
                        break;
                    case NavigationEventType.EntryArea:
                    case NavigationEventType.ExitArea:
                        str += (str ?? "");
                        break;
                }
                return str;
            }
        }

        /// <summary>
        /// Suspends this instance.
        /// </summary>
        public void Suspend()
        {
            this.EventState = EventState.Pending;
        }

        /// <summary>
        /// Reactivates this instance.
        /// </summary>
        public void Reactivate()
        {
            this.EventState = EventState.Active;
        }

        /// <summary>
        /// Dismisses this instance.
        /// </summary>
        /// <returns>true if ok.</returns>
        public override bool Dismiss()
        {
            // Dismisses from any state with no lock and no Active check, and always returns true.
            this.EventState = EventState.Dismissed;
            return true;
        }

        /// <summary>
        /// Determines whether the specified event is a near entry/exit event.
        /// </summary>
        /// <returns><c>true</c> if the specified near entry exit event; otherwise, <c>false</c>.</returns>
        private bool IsNearEntryExitAreaEvent()
        {
            return NavEventType == NavigationEventType.EntryAreaWarning || NavEventType == NavigationEventType.ExitAreaWarning;
        }
    }
}
