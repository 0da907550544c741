/*
 * Holds per-vessel switches for which alert kinds are raised, plus two timeouts for operation
 * events; only the timeouts tell subscribers when they are set.
 */
using System;
using BELNETEC.LORVORIX.Protocol.Model.Base;

namespace BELNETEC.LORVORIX.Business
{
    /// <summary>
    /// Contains events generation config for a vessel
    /// </summary>
    public class EventsConfig : DomainObject
    {
        //the boolean properties control wich alert types to raise
        public bool WarnEntryArea { get; set; }
        /// <summary>
        /// The Warn flags are plain auto-properties, so changing one raises no event.
        /// </summary>
        public bool WarnExitArea { get; set; }
        public bool WarnPeriodicCatch { get; set; }
        public bool WarnInfractions { get; set; }
        public bool WarnUserEvents { get; set; }
        public bool WarnSendReports { get; set; }
        public bool WarnOperations { get; set; }
        public bool WarnTripEvents { get; set; }

        private TimeSpan operationEventNotFinishTimeOut;

        public event EventHandler OperationEventNotFinishTimeOutChanged;

        public TimeSpan OperationEventNotFinishTimeOut
        {
            get { return operationEventNotFinishTimeOut; }
            set
            {
                // The field is updated before the event fires, so handlers that read the property
                // see the new value; the event fires on every set, even when the value does not
                // change.
                operationEventNotFinishTimeOut = value;
                // The event is null when nothing has subscribed, which is why it is checked before
                // being raised.
                if (OperationEventNotFinishTimeOutChanged != null)
                {
                    OperationEventNotFinishTimeOutChanged(this, new EventArgs());
                }
            }
        }

        private TimeSpan operationEventNotReportedTimeOut;

        public event EventHandler OperationEventNotReportedTimeOutChanged;

        public TimeSpan OperationEventNotReportedTimeOut
        {
            get { return operationEventNotReportedTimeOut; }
            set
            {
                // Follows the same store-then-notify order as the other timeout.
                operationEventNotReportedTimeOut = value;
                if (OperationEventNotReportedTimeOutChanged != null)
                {
                    OperationEventNotReportedTimeOutChanged(this, new EventArgs());
                }
            }
        }

    }
}
