/*
 * Trans-zonal fishing report that bundles one catch-on-entry report and one catch-on-exit report.
 * Both are created eagerly, so they are present unless a caller sets them to null.
 */
using System;

namespace BELNETEC.LORVORIX.Protocol.Model
{
    [Serializable]
    public class TransZonalFishingReport : Report
    {
        CatchOnEntryReport mCatchOnEntryReport = new CatchOnEntryReport();
        CatchOnExitReport mCatchOnExitReport = new CatchOnExitReport();


        public override ReportTypeEnum Type
        {
            get { return ReportTypeEnum.TransZonalFishing; }
        }

        public override string TypeAsString
        {
            get { return global::BELNETEC.LORVORIX.Protocol.Model.Properties.Resources.StockOperationTransZonalFishing; }
        }

        public CatchOnEntryReport CatchOnEntryReport
        {
            get { return mCatchOnEntryReport; }
            set { mCatchOnEntryReport = value; }
        }

        public CatchOnExitReport CatchOnExitReport
        {
            get { return mCatchOnExitReport; }
            set { mCatchOnExitReport = value; }
        }
        /// <summary>
        /// Activity time is this report's own creation time, not the time of either nested report.
        /// </summary>
        public override DateTime ActivityDateTimeUTC { get => CreationDateTimeUTC; }
    }
}
