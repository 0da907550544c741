/*
 * Holds one area's catch-report timing settings for entry and exit, each with a minimum and a
 * maximum, plus first-report and day-of-week values, linked to the owning Area.
 */
using BELNETEC.LORVORIX.Protocol.Model.Base;

namespace BELNETEC.LORVORIX.Model.GIS
{
    public class AreaReportPeriodes : DomainObject
    {
        public Area OwnerArea { get; set; }
        public double CatchOnEntryMaximumPeriode { get; set; }
        public double CatchOnEntryMinimumPeriode { get; set; }
        public double CatchOnExitMaximumPeriode { get; set; }
        public double CatchOnExitMinimumPeriode { get; set; }
        public double CatchFirstReport { get; set; }
        public string CatchDayOfWeek { get; set; }
    }
}
