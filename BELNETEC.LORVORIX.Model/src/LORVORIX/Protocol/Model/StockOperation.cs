/*
 * Abstract base for every operation recorded during a fishing trip. Subclasses fix Type and map
 * Species onto lists inside their own report, which they store in the protected mOperationData
 * field and expose through a typed OperationData that hides the untyped one here. The class also
 * keeps the list of ReportDBData records sent for the operation. From that list it derives whether
 * the operation still needs reporting, which reports are valid, timed out or outdated, whether the
 * correction window has closed, and the localized status text. Every derived list is rebuilt on
 * each read and treats a null report list as empty.
 */
using System;
using System.Collections.Generic;
using BELNETEC.LORVORIX.Protocol.Model.Properties;

namespace BELNETEC.LORVORIX.Protocol.Model
{
    [Serializable]
    public abstract class StockOperation
    {
        private int mID;        
        private int mTripID;    
        private StockOperationStateEnum mStateEnum;
        private int mGUIID;     
        /// <summary>
        /// Created up front, so CreationLatLongTime is non-null unless null is assigned later.
        /// </summary>
        private LatLongTime mCreationLatLongTime = new LatLongTime();
        private RelevantArea mRelevantArea;
        /// <summary>
        /// Shared storage for the operation's report. Each subclass casts it to its own report
        /// type, so the object placed here must match the subclass or the typed getters throw.
        /// </summary>
        protected Report mOperationData;
        /// <summary>
        /// May be null, and every reader below treats that as no reports. LastReport treats the
        /// final item as the most recent, so list order matters.
        /// </summary>
        private List <ReportDBData> mReports;
        private string mReasonToCorrectOrDelete;

        public abstract StockOperationType Type { get; }
        /// <summary>
        /// Subclasses without catch return null and ignore assignments; SpeciesDescription and the
        /// subclass observation texts accept null.
        /// </summary>
        public abstract List <Specie> Species { get;set;}
        public int ID { 
            get { return mID; } 
            set { mID = value; } 
        }
        /// <summary>
        /// ID of the fishing trip
        /// </summary>
        public int TripID { 
            get { return mTripID; } 
            set { mTripID = value; } 
        }
        /// <summary>
        /// Sequential ID of the operation within a fishing trip
        /// </summary>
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
        public LatLongTime CreationLatLongTime
        {
            get { return mCreationLatLongTime; }
            set { mCreationLatLongTime = value; }
        }
        /// <summary>
        /// Localized name for Type. Any StockOperationType without a case here throws
        /// NotImplementedException, so adding a new operation type needs a new case.
        /// </summary>
        public string TypeAsString {
            get {
                switch (Type)
                {
                case StockOperationType.Discard:
                    return Resources.StockOperationDiscard;
                case StockOperationType.Fishing:
                    return Resources.StockOperationFishing;
                case StockOperationType.Landing:
                    return Resources.StockOperationLanding;
                case StockOperationType.Relocation:
                    return Resources.StockOperationRelocation;
                case StockOperationType.TranshipmentTo:
                    return Resources.StockOperationTranshipmentTo;
                case StockOperationType.TranshipmentFrom:
                    return Resources.StockOperationTranshipmentFrom;
                case StockOperationType.Departure:
                    return Resources.StockOperationDeparture;
                case StockOperationType.EndOfFishing:
                    return Resources.StockOperationEndOfFishing;
                case StockOperationType.CatchOnEntry:
                    return Resources.StockOperationCatchOnEntry;
                case StockOperationType.CatchOnExit:
                    return Resources.StockOperationCatchOnExit;
                case StockOperationType.AreaCrossing:
                    return Resources.StockOperationAreaCrossing;
                case StockOperationType.TransZonalFishing:
                    return Resources.StockOperationTransZonalFishing;
                case StockOperationType.ControlPoint:
                    return Resources.StockOperationControlPoint;
                case StockOperationType.PriorNotificationOfReturn:
                    return Resources.StockOperationPriorNotificationOfReturn;
                case StockOperationType.ReturnToPort:
                    return Resources.StockOperationReturnToPort;
                case StockOperationType.ActivityWithoutFishing:
                    return Resources.StockOperationActivityWithoutFishing;
                case StockOperationType.FishingActivityObserver:
                    return Resources.StockOperationFishingActivityObserver;
                case StockOperationType.Observer:
                    return Resources.StockOperationObserver;
                case StockOperationType.PriorNotificationOfTransfer:
                    return Resources.StockOperationPriorNotificationOfTransfer;
                default:
                    throw new NotImplementedException("Missing a Stock Operation");
                }
            }
        }
        /// <summary>
        /// Localized state label; any state not listed gives "???".
        /// </summary>
        public string StateAsString {
            get {
                switch (mStateEnum)
                {
                case StockOperationStateEnum.Finished:
                    return BELNETEC.LORVORIX.Model.Resources.Finished;
                case StockOperationStateEnum.InProcess:
                    return BELNETEC.LORVORIX.Model.Resources.InProcess;
                case StockOperationStateEnum.Deleted:
                    return BELNETEC.LORVORIX.Model.Resources.Deleted;
                default:
                    return "???";
                }
            }
        }
        public virtual string Observations {
            get {
                return String.Empty;
            }
        }
        /// <summary>
        /// Untyped access to the report. Subclasses hide it with a typed property, so which one
        /// runs depends on the static type of the reference used.
        /// </summary>
        public Report OperationData
        {
            get { return mOperationData; }
            set { mOperationData = value; }
        }
        /// <summary>
        /// Joins each species' ToString with " + ", so species A and B give "A + B". A null or
        /// empty list gives the localized without-captures text. Species is read through the
        /// virtual property, so it follows each subclass's mapping.
        /// </summary>
        public string SpeciesDescription
        {
            get
            {
                if (Species == null || Species.Count == 0) {
                    return BELNETEC.LORVORIX.Model.Resources.WithoutCaptures;
                }
                string lRes = string.Empty;
                foreach (Specie lSpecie in Species)
                {
                    // The separator is added only once some text exists, so a first species whose
                    // ToString is empty adds no leading " + ".
                    if (!string.IsNullOrEmpty(lRes))
                    {
                        lRes += " + ";
                    }
                    lRes += lSpecie.ToString();
                }
                return lRes;
            }
        }            
        /// <summary>
        /// CanBeReported feeds NeedsToBeReported, so a subclass that returns false is never flagged
        /// for reporting.
        /// </summary>
        public virtual bool CanBeReported
        {
            get
            {
                return true;
            }
        }
        /// <summary>
        /// FishingOperation overrides this to return true.
        /// </summary>
        public virtual bool CanBeReportedMultipleTimes
        {
            get
            {
                return false;
            }
        }
        public List<ReportDBData> Reports
        {
            get { return mReports; }
            set { mReports = value; }
        }
        /// <summary>
        /// Holds the ID of every record in Reports, whatever its type or state; it is an empty list
        /// when Reports is null.
        /// </summary>
        public List <int> ReportsIDs {
            get  
            { 
                List <int> lRes = new List<int>();
                if (mReports != null) {
                    foreach (ReportDBData lData in mReports) { 
                        lRes.Add(lData.ID);
                    }
                }
                return lRes; 
            } 
        }
        /// <summary>
        /// The most recent record by list position; null when the list is null or empty.
        /// </summary>
        public ReportDBData LastReport
        {
            get {
                if (mReports == null || mReports.Count == 0) return null;
                return mReports[mReports.Count - 1];
            }
        }
        /// <summary>
        /// Scans the whole list and keeps the last Data or Correction record, skipping Corrected
        /// and Deleted ones; null if none match.
        /// </summary>
        public ReportDBData LastDataOrCorrectionReport
        {
            get
            {
                if (mReports == null) return null;
                ReportDBData lLastData = null;
                foreach (ReportDBData lReport in mReports)
                {
                    if ((lReport.DataTypeEnum == ReportDataTypeEnum.Data || lReport.DataTypeEnum == ReportDataTypeEnum.Correction))
                    {
                        lLastData = lReport;
                    }
                }
                return lLastData;
            }
        }
        /// <summary>
        /// Data report ORfirst Corrected report (null if missing)
        /// </summary>
        public ReportDBData FirstDataOrCorrectedReport
        {
            get
            {
                if (mReports == null) return null;
                foreach (ReportDBData lReport in mReports)
                {
                    // Matches Corrected, not Correction, so whichever Data or Corrected record
                    // appears first in the list wins, and Correction records are skipped.
                    if (lReport.DataTypeEnum == ReportDataTypeEnum.Data || lReport.DataTypeEnum == ReportDataTypeEnum.Corrected)
                    {
                        return lReport;
                    }
                }
                return null;
            }
        }
        /// <summary>
        /// The correction window is measured from FirstDataOrCorrectedReport; with no such record
        /// the window never expires.
        /// </summary>
        public bool PeriodToCorrectOperationExpired
        {
            get
            {
                ReportDBData lFirstData = FirstDataOrCorrectedReport;
                if (lFirstData == null)
                    return false;
                return lFirstData.PeriodToCorrectReportExpired;
            }
        }
        /// <summary>
        /// True only when the operation is reportable and no record is a valid Data or Correction
        /// report that is confirmed or awaiting confirmation.
        /// </summary>
        public bool NeedsToBeReported
        {
            get { 
                if (!CanBeReported) {
                    return false;
                }
                return !HasValidReports; 
            }
        }
        /// <summary>
        /// Status text chosen by the first matching rule. Valid reports are listed first. Otherwise
        /// the text reports an expired correction window, or is empty for a deleted operation.
        /// After that, the last record decides: none, outdated data, timeout, transmission error,
        /// confirmed with errors or deleted. Anything else gives empty text.
        /// </summary>
        public string ReportedAsString
        {
            get
            {
                // Read once into a local because each ValidReports access rebuilds the list.
                List<ReportDBData> lValid = ValidReports;
                if (lValid.Count > 0)
                {
                    // at least one is sent or to be sent
                    string lRes = BELNETEC.LORVORIX.Model.Resources.Yes + " ";
                    // For example, valid reports Nº3 and Nº5 with Nº5 still waiting give "Yes
                    // (reports: Nº3 Nº5 " plus the waiting text and ")". A single report uses the
                    // singular label with no colon.
                    if (lValid.Count == 1) {
                        lRes += "(" + BELNETEC.LORVORIX.Model.Resources.report;
                    } else {
                        lRes += "(" + BELNETEC.LORVORIX.Model.Resources.reports + ":";
                    }
                    foreach (ReportDBData lReport in lValid) {
                        lRes += " Nº" + lReport.GUIID.ToString();
                        if (lReport.DeliveryStateEnum == ReportDeliveryStateEnum.WaitingForConfirmation) {
                            lRes += " " + BELNETEC.LORVORIX.Model.Resources.WaitingForDeliveryConf;
                        }
                    }
                    lRes += ")";
                    return lRes;
                }
                // Checked before the deleted state, so an expired deleted operation still shows
                // the timeout text.
                if (this.PeriodToCorrectOperationExpired)
                {
                    return BELNETEC.LORVORIX.Model.Resources.No + " " +
                            BELNETEC.LORVORIX.Model.Resources.TimeoutToCorrectReport;
                }
                if (this.StateEnum == StockOperationStateEnum.Deleted)
                {
                    return "";
                }
                // From here on only the last record is inspected, so a failure on an earlier
                // record no longer shows once a newer record exists.
                ReportDBData lLast = this.LastReport;
                if (lLast == null)
                {
                    return BELNETEC.LORVORIX.Model.Resources.No;
                }
                if (lLast.DataIsInvalid)
                {
                    return BELNETEC.LORVORIX.Model.Resources.No + " " +
                            BELNETEC.LORVORIX.Model.Resources.ThereAreModificationsToReport;
                }
                if (lLast.DeliveryStateEnum == ReportDeliveryStateEnum.TimeoutReached)
                {
                    return BELNETEC.LORVORIX.Model.Resources.No + " " +
                            BELNETEC.LORVORIX.Model.Resources.NoConfInExpectedTime;
                }
                if (lLast.DeliveryStateEnum == ReportDeliveryStateEnum.TransmitionErros)
                {
                    return BELNETEC.LORVORIX.Model.Resources.No + " " +
                            BELNETEC.LORVORIX.Model.Resources.TransmitionError;
                }
                if (lLast.DeliveryStateEnum == ReportDeliveryStateEnum.ConfirmedWithErrors)
                {
                    string lRes = BELNETEC.LORVORIX.Model.Resources.No + " " + BELNETEC.LORVORIX.Model.Resources.RepWithErrorsMustBeCorrected;
                    return lRes.ToString();
                }
                if (lLast.DataTypeEnum == ReportDataTypeEnum.Deleted) {
                    return BELNETEC.LORVORIX.Model.Resources.No + " " + 
                        string.Format(BELNETEC.LORVORIX.Model.Resources.RepNoDeleted, lLast.GUIID.ToString());
                }
                return "";
            }
        }
        /// <summary>
        /// Keeps Data or Correction records whose data still matches the operation and whose
        /// delivery is Confirmed or WaitingForConfirmation. ConfirmedWithErrors, timed-out and
        /// failed sends are excluded.
        /// </summary>
        public List<ReportDBData> ValidReports
        {
            get {
                List<ReportDBData> lRes = new List<ReportDBData>();
                if (mReports != null)
                {
                    foreach (ReportDBData lReport in mReports)
                    {
                        if (lReport.DataTypeEnum == ReportDataTypeEnum.Data || 
                            lReport.DataTypeEnum == ReportDataTypeEnum.Correction)
                        {
                            if (!lReport.DataIsInvalid)
                            {
                                if (lReport.DeliveryStateEnum == ReportDeliveryStateEnum.Confirmed ||
                                    lReport.DeliveryStateEnum == ReportDeliveryStateEnum.WaitingForConfirmation)
                                {
                                    lRes.Add(lReport);
                                }
                            }
                        }
                    }
                }
                return lRes;
            }
        }
        /// <summary>
        /// Rebuilds the whole list on every call; the other Has properties below do the same.
        /// </summary>
        public bool HasValidReports {
            get { return ValidReports.Count > 0; }
        }
        /// <summary>
        /// Same filter as ValidReports but without the delivery check, so failed, timed-out and
        /// error-confirmed sends are included.
        /// </summary>
        public List<ReportDBData> SentWithValidDataReports
        {
            get
            {
                List<ReportDBData> lRes = new List<ReportDBData>();
                if (mReports != null)
                {
                    foreach (ReportDBData lReport in mReports)
                    {
                        if (lReport.DataTypeEnum == ReportDataTypeEnum.Data || 
                            lReport.DataTypeEnum == ReportDataTypeEnum.Correction)
                        {
                            if (!lReport.DataIsInvalid)
                            {
                                lRes.Add(lReport);
                            }
                        }
                    }
                }
                return lRes;
            }
        }
        public bool HasSentWithValidDataReports {
            get { return SentWithValidDataReports.Count > 0; }
        }
        /// <summary>
        /// The opposite test on DataIsInvalid: Data or Correction records flagged as no longer
        /// matching the operation, whatever their delivery state.
        /// </summary>
        public List<ReportDBData> ReportsWithDataDiferentToOperation
        {
            get
            {
                List<ReportDBData> lRes = new List<ReportDBData>();
                if (mReports != null)
                {
                    foreach (ReportDBData lReport in mReports)
                    {
                        if (lReport.DataTypeEnum == ReportDataTypeEnum.Data || 
                            lReport.DataTypeEnum == ReportDataTypeEnum.Correction)
                        {
                            if (lReport.DataIsInvalid)
                            {
                                lRes.Add(lReport);
                            }
                        }
                    }
                }
                return lRes;
            }
        }
        public bool HasReportsWithDataDiferentToOperation {
            get { return ReportsWithDataDiferentToOperation.Count > 0; }
        }
        /// <summary>
        /// Every Data or Correction record, regardless of validity or delivery state.
        /// </summary>
        public List<ReportDBData> DataOrCorrectionReports
        {
            get 
            { 
                List<ReportDBData> lRes = new List<ReportDBData>();
                if (mReports != null)
                {
                    foreach (ReportDBData lReport in mReports)
                    {
                        if (lReport.DataTypeEnum == ReportDataTypeEnum.Data || 
                            lReport.DataTypeEnum == ReportDataTypeEnum.Correction)
                        {
                            lRes.Add(lReport);
                        }
                    }
                }
                return lRes;
            }
        }
        public bool HasDataOrCorrectionReports {
            get { return DataOrCorrectionReports.Count > 0; }
        }
        /// <summary>
        /// Data or Correction records whose delivery timed out, whether or not their data is still
        /// valid.
        /// </summary>
        public List<ReportDBData> TimedOutReports
        {
            get
            {
                List<ReportDBData> lRes = new List<ReportDBData>();
                if (mReports != null)
                {
                    foreach (ReportDBData lReport in mReports)
                    {
                        if (lReport.DataTypeEnum == ReportDataTypeEnum.Data || 
                            lReport.DataTypeEnum == ReportDataTypeEnum.Correction)
                        {
                            if (lReport.DeliveryStateEnum == ReportDeliveryStateEnum.TimeoutReached)
                            {
                                lRes.Add(lReport);
                            }
                        }
                    }
                }
                return lRes;
            }
        }
        public bool HasTimedOutReports {
            get { return TimedOutReports.Count > 0; }
        }
        public string ReasonToCorrectOrDelete {
            get { return mReasonToCorrectOrDelete; }
            set { mReasonToCorrectOrDelete = value; }
        }
	}
}
