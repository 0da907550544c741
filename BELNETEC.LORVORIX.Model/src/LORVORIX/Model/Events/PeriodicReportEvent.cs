/*
 * A periodic catch report event built on Event: it starts Pending with no timeout, Active and Idle
 * switch it between Active and Pending, and it refuses dismissal, so only Idle moves it out of
 * Active.
 */
using System;

namespace BELNETEC.LORVORIX.Model.Events
{
    /// <summary>
    /// Description of PeriodicReportEvent.
    /// </summary>
    public class PeriodicReportEvent : Event
    {
        #region Constructors

        public PeriodicReportEvent()
        {
            this.EventState = EventState.Pending;
            this.hasTimeOut = false;
        }
        #endregion

        #region Event Type
        public override EventType EventType
        {
            get { return EventType.PeriodicCatch; }
        }
        #endregion

        #region Description
        public override string Description
        {
            get { return "Relatório de Pesca Periódica."; }
        }

        #endregion

        #region Last Report Area
        public BELNETEC.LORVORIX.Model.GIS.Area LastReportArea { get; set; }
        #endregion

        #region Next Report Date

        public DateTime NextReportDate { get; set; }
        #endregion

        #region Methods

        public void Active()
        {
            this.EventState = EventState.Active;
        }

        public void Idle()
        {
            this.EventState = EventState.Pending;
        }

        /// <summary>
        /// Returns false without calling the base Dismiss, so dismissing never changes this event's
        /// state.
        /// </summary>
        public override bool Dismiss()
        {
            return false;
        }

        #endregion
        #region Event Params

        public override string DetailedParams
        {
            get
            {
                string detailedParams;

                // NextReportDate is formatted with the current culture's default date and time
                // format.
                detailedParams = "Próxima data para reportar: " + NextReportDate.ToString();

                return detailedParams;
            }
        }

        #endregion
    }
}
