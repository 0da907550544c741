/*
 * Abstract base for every trip operation. It holds identifiers, state, creation position and time,
 * the report payload in mOperationData (each subclass exposes it under a typed OperationData), and
 * the list of ReportDBData transmissions made for the operation. Subclasses supply Type and
 * Species and may override Observations and the two reporting flags. Most other members are
 * read-only views that filter mReports by data type, by the DataIsInvalid flag and by delivery
 * state, and ReportedAsString combines them into display text. Each filtering getter builds a new
 * list on every read, so editing the result leaves mReports unchanged.
 */
using System;
using System.Collections.Generic;

using BELNETEC.LORVORIX.Model;

namespace BELNETEC.LORVORIX.Protocol.Model.Base
{
	[Serializable]
	public abstract class StockOperation
	{
		private int mID;
		private int mTripID;
		private StockOperationStateEnum mStateEnum;
		private int mGUIID;
		private RelevantArea mRelevantArea;
        /// <summary>
        /// Shared storage for the payload. Subclass OperationData properties cast it to their own
        /// report type, while the base property returns it uncast.
        /// </summary>
        protected Report mOperationData;
        /// <summary>
        /// May be null; every report-derived getter treats null as having no reports. List position
        /// matters: LastReport and LastDataOrCorrectionReport take the latest match, and
        /// FirstDataOrCorrectedReport takes the earliest.
        /// </summary>
        private List<ReportDBData> mReports;
		/// <summary>
		/// Starts as a new instance so ActivityDateTimeUTC has a fallback time without a setter
		/// call; the setter can still make it null, which ActivityDateTimeUTC handles with ?.
		/// </summary>
		private LatLongTime mCreationLatLongTime = new LatLongTime();
		private String mReasonToCorrectOrDelete;

		public int ID
		{
			get { return mID; }
			set { mID = value; }
		}

		public int TripID
		{
			get { return mTripID; }
			set { mTripID = value; }
		}

		public int GUIID
		{
			get { return mGUIID; }
			set { mGUIID = value; }
		}

		public StockOperationStateEnum StateEnum
		{
			get { return mStateEnum; }
			set { mStateEnum = value; }
		}

		public RelevantArea RelevantArea
		{
			get { return mRelevantArea; }
			set { mRelevantArea = value; }
		}

		public abstract StockOperationType Type { get; }

		// Datas da operação 
		public LatLongTime CreationLatLongTime
		{
			get { return mCreationLatLongTime; }
			set { mCreationLatLongTime = value; }
		}
        /// <summary>
        /// Uses the report's activity time unless the report is null or that time is
        /// DateTime.MinValue. It then falls back to the creation time, and to MinValue if the
        /// creation position is null. For example, a report with no activity time and a creation
        /// time of 10:15 UTC yields 10:15. Here OperationData is the untyped base property, not a
        /// subclass's typed one.
        /// </summary>
        public DateTime ActivityDateTimeUTC
        {
            get
            {
                if ((OperationData?.ActivityDateTimeUTC ?? DateTime.MinValue) != DateTime.MinValue)
                    return OperationData.ActivityDateTimeUTC;

                return CreationLatLongTime?.TimeUTC ?? DateTime.MinValue;
            }
        }

		/// <summary>
		/// Maps the subclass's Type to a resource string. A type without a case throws
		/// NotImplementedException, so each new StockOperationType needs an entry here.
		/// </summary>
		public String TypeAsString
		{
			get
			{
				switch (Type)
				{
                    case StockOperationType.Discard:
						return BELNETEC.LORVORIX.Protocol.Model.Properties.Resources.StockOperationDiscard;

                    case StockOperationType.Fishing:
						return BELNETEC.LORVORIX.Protocol.Model.Properties.Resources.StockOperationFishing;

					case StockOperationType.Landing:
						return BELNETEC.LORVORIX.Protocol.Model.Properties.Resources.StockOperationLanding;

                    case StockOperationType.Relocation:
                        return BELNETEC.LORVORIX.Protocol.Model.Properties.Resources.StockOperationRelocation;

					case StockOperationType.TranshipmentTo:
						return BELNETEC.LORVORIX.Protocol.Model.Properties.Resources.StockOperationTranshipmentTo;

					case StockOperationType.TranshipmentFrom:
						return BELNETEC.LORVORIX.Protocol.Model.Properties.Resources.StockOperationTranshipmentFrom;

					case StockOperationType.Departure:
						return BELNETEC.LORVORIX.Protocol.Model.Properties.Resources.StockOperationDeparture;

                    case StockOperationType.EndOfFishing:
                        return BELNETEC.LORVORIX.Protocol.Model.Properties.Resources.StockOperationEndOfFishing;

                    case StockOperationType.CatchOnEntry:
                        return BELNETEC.LORVORIX.Protocol.Model.Properties.Resources.StockOperationCatchOnEntry;

                    case StockOperationType.CatchOnExit:
                        return BELNETEC.LORVORIX.Protocol.Model.Properties.Resources.StockOperationCatchOnExit;

                    case StockOperationType.AreaCrossing:
                        return BELNETEC.LORVORIX.Protocol.Model.Properties.Resources.StockOperationAreaCrossing;

                    case StockOperationType.TransZonalFishing:
                        return BELNETEC.LORVORIX.Protocol.Model.Properties.Resources.StockOperationTransZonalFishing;

                    case StockOperationType.ControlPoint:
                        return BELNETEC.LORVORIX.Protocol.Model.Properties.Resources.StockOperationControlPoint;

                    case StockOperationType.PriorNotificationOfReturn:
                        return BELNETEC.LORVORIX.Protocol.Model.Properties.Resources.StockOperationPriorNotificationOfReturn;

                    case StockOperationType.ReturnToPort:
                        return BELNETEC.LORVORIX.Protocol.Model.Properties.Resources.StockOperationReturnToPort;

                    case StockOperationType.ActivityWithoutFishing:
                        return BELNETEC.LORVORIX.Protocol.Model.Properties.Resources.StockOperationActivityWithoutFishing;

                    case StockOperationType.FishingActivityObserver:
                        return BELNETEC.LORVORIX.Protocol.Model.Properties.Resources.StockOperationFishingActivityObserver;

                    case StockOperationType.Observer:
                        return BELNETEC.LORVORIX.Protocol.Model.Properties.Resources.StockOperationObserver;

                    case StockOperationType.PriorNotificationOfTransfer:
                        return BELNETEC.LORVORIX.Protocol.Model.Properties.Resources.StockOperationPriorNotificationOfTransfer;

                    case StockOperationType.MAR:
                        return BELNETEC.LORVORIX.Protocol.Model.Properties.Resources.StockOperationMAR;

                    case StockOperationType.Production:
                        return BELNETEC.LORVORIX.Protocol.Model.Properties.Resources.StockOperationProduction;

                    default:
                        throw new NotImplementedException("Missing a Stock Operation");
                }
            }
		}

		/// <summary>
		/// Reads the field directly; a value other than the three handled states shows as "???"
		/// instead of throwing.
		/// </summary>
		public String StateAsString
		{
			get
			{
				switch (mStateEnum)
				{
				case StockOperationStateEnum.Finished:
					return Resources.Finished;

				case StockOperationStateEnum.InProcess:
					return Resources.InProcess;

				case StockOperationStateEnum.Deleted:
					return Resources.Deleted;
					
				default:
					return "???";
				}
			}
		}

		public virtual String Observations { get { return String.Empty; } }

		/// <summary>
		/// Subclasses declare an OperationData of a narrower type that hides this one, so code
		/// holding a StockOperation reference gets this uncast Report.
		/// </summary>
		public Report OperationData
		{
			get { return mOperationData; }
			set { mOperationData = value; }
		}

        /// <summary>
        /// Several subclasses map this to a list inside their report, and others return null and
        /// ignore assignments, so callers must expect null.
        /// </summary>
        public abstract List<Specie> Species { get; set; }

        /// <summary>
        /// Joins each Specie's ToString with " + ", so two species give "A + B". A null or empty
        /// list returns the WithoutCaptures resource instead. The separator is added only when the
        /// text built so far is non-empty.
        /// </summary>
        public String SpeciesDescription
        {
            get
            {
                if ( Species == null || Species.Count == 0)
                {
                    return Resources.WithoutCaptures;
                }

                String species = String.Empty;
                foreach (Specie specie in Species)
                {
                    if (!String.IsNullOrEmpty(species))
                    {
                        species = species + " + ";
                    }
                    species = species + specie;
                }

                return species;
            }
        }

        /// <summary>
        /// Defaults to true; NeedsToBeReported returns false for any subclass that overrides this
        /// to false.
        /// </summary>
        public virtual bool CanBeReported
        {
            get { return true; }
        }

        /// <summary>
        /// Defaults to false; FishingOperation overrides it to true.
        /// </summary>
        public virtual bool CanBeReportedMultipleTimes
        {
            get { return false; }
        }

        public List<ReportDBData> Reports { get { return mReports; } set { mReports = value; }}

        /// <summary>
        /// Returns a new list of IDs in report order; it is empty, not null, when there are no
        /// reports.
        /// </summary>
        public List<int> ReportsIDs
        {
            get
            {
                List<int> IDs = new List<int>();
                if (mReports != null)
                    foreach (var report in mReports)
                        IDs.Add(report.ID);

                return IDs;
            }
        }

        /// <summary>
        /// Takes the last element by position, whatever its data type or delivery state; returns
        /// null for a null or empty list.
        /// </summary>
        public ReportDBData LastReport
        {
            get
            {
                if (mReports == null || mReports.Count == 0)
                    return null;

                return mReports[mReports.Count - 1];
            }
        }

        /// <summary>
        /// Scans the whole list and keeps the last Data or Correction entry; returns null when
        /// nothing matches or the list is null.
        /// </summary>
        public ReportDBData LastDataOrCorrectionReport
        {
            get
            {
                if (mReports == null)
                    return null;

                ReportDBData lastData = null;
                foreach (ReportDBData report in mReports)
                {
                    if (report.DataTypeEnum == ReportDataTypeEnum.Data
                        || report.DataTypeEnum == ReportDataTypeEnum.Correction)
                        lastData = report;
                }

                return lastData;
            }
        }

        /// <summary>
        /// Returns the first Data or Corrected entry. It matches Corrected, a type that
        /// LastDataOrCorrectionReport does not match, and returns null when there is none.
        /// </summary>
        public ReportDBData FirstDataOrCorrectedReport
        {
            get
            {
                if (mReports == null)
                    return null;

                foreach (ReportDBData report in mReports)
                {
                    if (report.DataTypeEnum == ReportDataTypeEnum.Data
                        || report.DataTypeEnum == ReportDataTypeEnum.Corrected)
                        return report;
                }

                return null;
            }
        }

        /// <summary>
        /// Uses the expiry flag of the earliest Data or Corrected report; with no such report the
        /// period counts as not expired.
        /// </summary>
        public bool PeriodToCorrectOperationExpired
        {
            get
            {
                var firstReport = FirstDataOrCorrectedReport;
                if (firstReport == null)
                    return false;
                
                return firstReport.PeriodToCorrectReportExpired;
            }
        }

        /// <summary>
        /// True when the operation can be reported and has no valid report. A report that timed
        /// out, failed in transmission or was confirmed with errors leaves the operation needing a
        /// new report.
        /// </summary>
        public bool NeedsToBeReported
        {
            get
            {
                if (!CanBeReported)
                    return false;

                return !HasValidReports;
            }
        }

        /// <summary>
        /// With valid reports, the text is Yes followed by the GUIIDs in parentheses. Each GUIID is
        /// tagged with the waiting-for-confirmation text or, for a confirmed report, its delivery
        /// error message if it has one. For example, reports 5 (confirmed) and 7 (waiting) give
        /// Yes, the plural label and a colon, then " Nº5 Nº7" plus the waiting text and ")".
        /// Otherwise the checks run in order: expired correction period, deleted operation, no
        /// reports, then the last report's invalid data, timeout, transmission error, errors and
        /// deleted type, ending with an empty string.
        /// </summary>
        public String ReportedAsString
        {
            get
            {
                var validReports = ValidReports;
                if (validReports.Count > 0)
                {
                    var repStr = Resources.Yes + " ";

                    if (validReports.Count == 1)
                        repStr += "(" + Resources.report;
                    else
                        repStr += "(" + Resources.reports + ":";

                    foreach (var report in validReports)
                    {
                        repStr += " Nº" + report.GUIID.ToString();

                        if (report.DeliveryStateEnum == ReportDeliveryStateEnum.WaitingForConfirmation)
                            repStr += " " + Resources.WaitingForDeliveryConf;
                        else if (report.DeliveryStateEnum == ReportDeliveryStateEnum.Confirmed &&
                            !String.IsNullOrEmpty(report.DeliveryErrorMessage))
                            repStr += " " + report.DeliveryErrorMessage;
                    }

                    repStr += ")";

                    return repStr;
                }

                // Runs before the Deleted check, so a deleted operation whose correction period
                // has expired still shows the timeout text.
                if (PeriodToCorrectOperationExpired)
                    return Resources.No + " " + Resources.TimeoutToCorrectReport;

                var lastData = LastDataOrCorrectionReport;
                var lastRep = LastReport;

                // A deleted operation shows empty text unless it reached one of the two cases
                // above.
                if (mStateEnum == StockOperationStateEnum.Deleted)
                    return "";

                if (lastRep == null)
                    return Resources.No;

                if (lastRep.DataIsInvalid)
                    return Resources.No + " " + Resources.ThereAreModificationsToReport;

                if (lastRep.DeliveryStateEnum == ReportDeliveryStateEnum.TimeoutReached)
                    return Resources.No + " " + Resources.NoConfInExpectedTime;

                if (lastRep.DeliveryStateEnum == ReportDeliveryStateEnum.TransmitionErros)
                    return Resources.No + " " + Resources.TransmitionError;

                if (lastRep.DeliveryStateEnum == ReportDeliveryStateEnum.ConfirmedWithErrors)
                    return Resources.No + " " + Resources.RepWithErrorsMustBeCorrected;

                // The resource is a format string that receives the deleted report's GUIID.
                if (lastRep.DataTypeEnum == ReportDataTypeEnum.Deleted)
                    return Resources.No + " " + string.Format(Resources.RepNoDeleted, lastRep.GUIID.ToString());

                return "";
            }
        }

        /// <summary>
        /// Keeps Data or Correction reports whose data still matches the operation and whose
        /// delivery is Confirmed or WaitingForConfirmation. Timed-out, failed and
        /// confirmed-with-errors reports are excluded. NeedsToBeReported and ReportedAsString both
        /// depend on this set.
        /// </summary>
        public List<ReportDBData> ValidReports
        {
            get
            {
                var validReports = new List<ReportDBData>();

                if (mReports != null)
                    foreach (var report in mReports)
                    {
                        if (report.DataTypeEnum == ReportDataTypeEnum.Data
                            || report.DataTypeEnum == ReportDataTypeEnum.Correction)
                        {
                            if (!report.DataIsInvalid)
                            {
                                if (report.DeliveryStateEnum == ReportDeliveryStateEnum.Confirmed
                                    || report.DeliveryStateEnum == ReportDeliveryStateEnum.WaitingForConfirmation)
                                    validReports.Add(report);
                            }
                        }
                    }

                return validReports;
            }
        }

        public bool HasValidReports
        {
            get { return ValidReports.Count > 0; }
        }

        /// <summary>
        /// Like ValidReports but ignores delivery state, so timed-out or failed transmissions with
        /// matching data are included.
        /// </summary>
        public List<ReportDBData> SentWithValidDataReports
        {
            get
            {
                var reports = new List<ReportDBData>();

                if (mReports != null)
                    foreach (var report in mReports)
                    {
                        if (report.DataTypeEnum == ReportDataTypeEnum.Data
                            || report.DataTypeEnum == ReportDataTypeEnum.Correction)
                        {
                            if (!report.DataIsInvalid)
                            {
                                reports.Add(report);
                            }
                        }
                    }

                return reports;
            }
        }

        public bool HasSentWithValidDataReports
        {
            get { return SentWithValidDataReports.Count > 0; }
        }

        /// <summary>
        /// The DataIsInvalid counterpart: Data or Correction reports whose data no longer matches
        /// the operation, whatever their delivery state.
        /// </summary>
        public List<ReportDBData> ReportsWithDataDiferentToOperation
        {
            get
            {
                var reports = new List<ReportDBData>();

                if (mReports != null)
                    foreach (var report in mReports)
                    {
                        if (report.DataTypeEnum == ReportDataTypeEnum.Data
                            || report.DataTypeEnum == ReportDataTypeEnum.Correction)
                        {
                            if (report.DataIsInvalid)
                            {
                                reports.Add(report);
                            }
                        }
                    }

                return reports;
            }
        }

        public bool HasReportsWithDataDiferentToOperation
        {
            get { return ReportsWithDataDiferentToOperation.Count > 0; }
        }

        /// <summary>
        /// Every Data or Correction report, whatever its validity or delivery state.
        /// </summary>
        public List<ReportDBData> DataOrCorrectionReports
        {
            get
            {
                var reports = new List<ReportDBData>();

                if (mReports != null)
                    foreach (var report in mReports)
                    {
                        if (report.DataTypeEnum == ReportDataTypeEnum.Data
                            || report.DataTypeEnum == ReportDataTypeEnum.Correction)
                        {
                            reports.Add(report);
                        }
                    }

                return reports;
            }
        }

        public bool HasDataOrCorrectionReports
        {
            get { return DataOrCorrectionReports.Count > 0; }
        }

        /// <summary>
        /// Unlike the other filters it also accepts Corrected reports; only TimeoutReached delivery
        /// counts.
        /// </summary>
        public List<ReportDBData> TimedOutReports
        {
            get
            {
                var reports = new List<ReportDBData>();

                if (mReports != null)
                    foreach (var report in mReports)
                    {
                        if (report.DataTypeEnum == ReportDataTypeEnum.Data
                            || report.DataTypeEnum == ReportDataTypeEnum.Correction
                            || report.DataTypeEnum == ReportDataTypeEnum.Corrected)
                        {
                            if (report.DeliveryStateEnum == ReportDeliveryStateEnum.TimeoutReached)
                                reports.Add(report);
                        }
                    }

                return reports;
            }
        }

        public bool HasTimedOutReports
        {
            get { return TimedOutReports.Count > 0; }
        }

        /// <summary>
        /// Looks at reports of any data type and returns on the first one awaiting confirmation.
        /// </summary>
        public bool HasWaitingForConfirmationReports
        {
            get
            {
                if (mReports != null)
                    foreach (var report in mReports)
                    {
                        if (report.DeliveryStateEnum == ReportDeliveryStateEnum.WaitingForConfirmation)
                            return true;
                    }

                return false;
            }
        }

        public String ReasonToCorrectOrDelete
        {
            get { return mReasonToCorrectOrDelete; }
            set { mReasonToCorrectOrDelete = value; }
        }
    }
}
