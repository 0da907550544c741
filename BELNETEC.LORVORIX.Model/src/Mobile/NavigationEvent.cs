/*
 * Records one navigation event. A caller builds an instance with one of the two constructors, then
 * calls one of the *Event methods to set its type and area, and consumers read it back through the
 * Get methods. Each *Event method overwrites the event type, so the last one called wins. The
 * answered flag only moves from false to true, through EventAnswered. The GPS report is only set
 * by the constructor that takes one.
 */
namespace BELNETEC.Mobile
{
    public class NavigationEvent
    {
        public enum EventType
        {
            EntryAreaWarning,
            ExitAreaWarning,
            TooCloseEntryAreaWarning,
            TooCloseExitAreaWarning,
            EntryArea,
            ExitArea,
            PeriodicCatch,
            CatchOnEntryReportSent,
            CatchOnExitReportSent,
            PeriodicReportSent
        }

        /// <summary>
        /// Defaults to the first enum member, EntryAreaWarning, until an *Event method is called,
        /// so an event that was never typed reads as an entry warning.
        /// </summary>
        private EventType thisEventType;

        /// <summary>
        /// A new Entry or Exit event is always related to an area.
        /// </summary>
        private int areaID;

        /// <summary>
        /// Set only by the warning, entry and exit methods; the periodic and report-sent methods
        /// leave whatever value it already held.
        /// </summary>
        private int areaType;
        /// <summary>
        /// No constructor or *Event method touches it, so it stays 0 until SetDistance is called.
        /// </summary>
        private double distance;

        private Interface.GPS_Report gpsReport;
        private bool answered;

        /// <summary>
        /// Empty constructor
        /// </summary>
        public NavigationEvent() 
        {
            // -1 marks "no area" for both the id and the type until an *Event method supplies real
            // values.
            areaID = -1;
            areaType = -1;
            gpsReport = null;
            answered = false;
        }

        /// <summary>
        /// Sets only the type and the area id; areaType keeps its previous value, which is -1 after
        /// the parameterless constructor.
        /// </summary>
        public void PeriodicReportSentEvent(int areaID)
        {
            thisEventType = EventType.PeriodicReportSent;
            this.areaID = areaID;
        }

        public void CatchOnEntryReportSentEvent(int areaID)
        {
            thisEventType = EventType.CatchOnEntryReportSent;
            this.areaID = areaID;
        }

        public void CatchOnExitReportSentEvent(int areaID)
        {
            thisEventType = EventType.CatchOnExitReportSent;
            this.areaID = areaID;
        }

        /// <summary>
        /// areaID starts at -1 as in the other constructor, but areaType is not assigned here, so
        /// it reads 0 until an area method sets it.
        /// </summary>
        public NavigationEvent(Interface.GPS_Report gpsReport)
        {
            areaID = -1;
            this.gpsReport = gpsReport;
            answered = false;
        }

        /// <summary>
        /// Periodic Catch
        /// </summary>
        /// <param name="areaID"></param>
        public void PeriodicCatchEvent(int areaID)
        {
            thisEventType = EventType.PeriodicCatch;
            this.areaID = areaID;
        }

        /// <summary>
        /// At least one of the available areas is near and the user should be warned
        /// </summary>
        /// <param name="areaID"></param>
        /// <param name="areaType"></param>
        public void PossibleEntryAreaEvent(int areaID, int areaType)
        {
            thisEventType = EventType.EntryAreaWarning;
            this.areaID = areaID;
            this.areaType = areaType;
        }
        public void TooCloseEntryAreaEvent(int areaID, int areaType)
        {
            thisEventType = EventType.TooCloseEntryAreaWarning;
            this.areaID = areaID;
            this.areaType = areaType;
        }
        public void PossibleExitAreaEvent(int areaID, int areaType)
        {
            thisEventType = EventType.ExitAreaWarning;
            this.areaID = areaID;
            this.areaType = areaType;
        }
        public void TooCloseExitAreaEvent(int areaID, int areaType)
        {
            thisEventType = EventType.TooCloseExitAreaWarning;
            this.areaID = areaID;
            this.areaType = areaType;
        }

        /// <summary>
        /// User has entered an area
        /// </summary>
        /// <param name="areaID"></param>
        /// <param name="areaType"></param>
        public void EntryAreaEvent(int areaID, int areaType)
        {
            thisEventType = EventType.EntryArea;
            this.areaID = areaID;
            this.areaType = areaType;
        }

        /// <summary>
        /// User has exited an area
        /// </summary>
        /// <param name="areaID"></param>
        /// <param name="areaType"></param>
        public void ExitAreaEvent(int areaID, int areaType)
        {
            thisEventType = EventType.ExitArea;
            this.areaID = areaID;
            this.areaType = areaType;
        }

        /// <summary>
        /// Returns EntryAreaWarning for an instance on which no *Event method has been called.
        /// </summary>
        public EventType GetEventType()
        {
            return thisEventType;
        }

        public int GetRelatedAreaID()
        {
            return areaID;
        }

        public int GetRelatedAreaType()
        {
            return areaType;
        }

        public void SetDistance(double dist)
        {
            distance = dist;
        }

        public double GetDistance()
        {
            return distance;
        }

        public Interface.GPS_Report GetGPSReport()
        {
            return gpsReport;
        }

        /// <summary>
        /// Nothing in this class sets the flag back to false.
        /// </summary>
        public void EventAnswered()
        {
            answered = true;
        }

        public bool IsEventAnswered()
        {
            return answered;
        }



    }
}
