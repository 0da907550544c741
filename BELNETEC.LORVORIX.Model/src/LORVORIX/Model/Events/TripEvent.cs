using BELNETEC.LORVORIX.Model.GIS;
using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace BELNETEC.LORVORIX.Model.Events
{
    /// <summary>
    /// TripEvent.
    /// </summary>
    public class TripEvent : Event
    {
        #region Attributes

        //the type of the event (Navigation/Warning/Operation)
        private TripEventType tripEventType;

        #endregion Attributes

        #region Properties

        /// <summary>
        /// Gets the type of the trip event.
        /// </summary>
        /// <value>The type of the trip event.</value>
        public TripEventType TripEventType
        {
            get { return tripEventType; }
        }

        #endregion Properties

        #region PublicMethods

        /// <summary>
        /// Initializes a new instance of the <see cref="TripEvent"/> class.
        /// </summary>
        /// <param name="tripEventType">Type of the trip event.</param>
        public TripEvent(TripEventType tripEventType)
        {
            // Only the listed types set a priority; others keep the base Normal.
            this.tripEventType = tripEventType;
            switch (tripEventType)
            {
                case TripEventType.LeavingPortWithNoTripStarted:
                case TripEventType.EnteringPortWithoutRTP:
                    this.Priority = Events.EventPriority.AboveNormal;
                    break;
                case TripEventType.EnterPort:
                    this.Priority = Events.EventPriority.Normal;
                    // Always cleared to false below, so the 15 minute timeout set here is never
                    // used.
                    this.HasTimeOut = true;
                    this.TimeOut = new TimeSpan(0, 15, 0);
                    break;
                default:
                    break;
            }
            this.EventState = EventState.Active;
            // Runs after the switch, so no trip event has a timeout.
            this.HasTimeOut = false;
        }

        /// <summary>
        /// Gets the type of the event.
        /// </summary>
        /// <value>The type of the event.</value>
        public override EventType EventType
        {
            get { return BELNETEC.LORVORIX.Model.Events.EventType.Trip; }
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
                switch (tripEventType)
                {
                    case TripEventType.LeavingPortWithNoTripStarted:
                        str += Resources.TripEventLeavingPortWithNoTripStarted;
                        break;
                    case TripEventType.EnterPort:
                        str += Resources.TripEventEnteringPort;
                        break;
                    case TripEventType.EnteringPortWithoutRTP:
                        str += Resources.WarningEnteringPortWithoutRTP;
                        break;
                    // Types without a case give an empty description.
                    default:
                        break;
                }

                return str;
            }
        }

        #endregion PublicMethods
    }
}
