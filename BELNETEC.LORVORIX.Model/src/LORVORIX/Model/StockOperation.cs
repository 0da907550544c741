/*
 * Holds one stock operation of a trip together with the list of reports sent for it, and derives
 * from that list the reporting state shown to the user. Subclasses fix the operation Type and
 * expose Species from their own typed report, which is kept in the shared mOperationData field.
 * Most report queries walk mReports in stored order, filter by DataTypeEnum, DataIsInvalid and
 * DeliveryStateEnum, and build a new list on each call, so the Has... properties and
 * ReportedAsString recompute their answers every time they are read. The report queries treat a
 * null mReports as having no reports.
 */
using System;
using System.Collections.Generic;
using BELNETEC.LORVORIX.Protocol.Model;
using BELNETEC.LORVORIX.Model.Reports;
using BELNETEC.LORVORIX.Protocol.Model.Properties;
using ProtocolResources = BELNETEC.LORVORIX.Protocol.Model.Properties.Resources;

namespace BELNETEC.LORVORIX.Model
{
    [Serializable]
    public abstract class StockOperation
    {
        private int mID;
        private int mTripID;
        private StockOperationStateEnum mStateEnum;
        /// <summary>
        /// Starts as a non-null LatLongTime, but the setter accepts null, which ActivityDateTimeUTC
        /// copes with.
        /// </summary>
        private LatLongTime mCreationLatLongTime = new LatLongTime();
        private int mGUIID;
        private RelevantArea mRelevantArea;
        /// <summary>
        /// Protected so subclasses can expose it through a typed property that casts it to their
        /// own report class; the base OperationData property reads and writes this same field.
        /// </summary>
        protected Report mOperationData;
        /// <summary>
        /// LastReport and the First/Last queries take list position as time order, so the final
        /// element counts as the most recent report.
        /// </summary>
        private List<ReportDBData> mReports;//reoports sent by this stockoperation
        private string mReasonToCorrectOrDelete;

        /// <summary>
        /// Each subclass supplies its type; TypeAsString needs a case for every value it can
        /// return.
        /// </summary>
        public abstract StockOperationType Type { get; }
        /// <summary>
        /// DepartureOperation and TranshipmentOperation map this to a list inside their typed
        /// report, so it can only be used once OperationData is set.
        /// </summary>
        public abstract List<Specie> Species { get; set; }

        /// <summary>
        /// operation id according to the database
        /// </summary>
        public int ID
        {
            get { return mID; }
            set { mID = value; }
        }

        /// <summary>
        /// trip association 
        /// </summary>
        public int TripID
        {
            get { return mTripID; }
            set { mTripID = value; }
        }

        /// <summary>
        /// GUIID - used only in android app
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
        /// operation time ignored the table DATES
        /// </summary>
        public DateTime ActivityDateTimeUTC
        {
            get
            {
                // Prefers the report's activity time; a missing report and a report time still at
                // DateTime.MinValue both count as unset. Example: no report and a
                // CreationLatLongTime of 10:00 UTC gives 10:00; no report and a null
                // CreationLatLongTime gives DateTime.MinValue.
                if ((OperationData?.ActivityDateTimeUTC ?? DateTime.MinValue) != DateTime.MinValue)
                {
                    return OperationData.ActivityDateTimeUTC;
                }
                else
                {
                    return CreationLatLongTime?.TimeUTC ?? DateTime.MinValue;
                }
            }
        }

        public string TypeAsString
        {
            get
            {
                // Any StockOperationType value without a case throws NotImplementedException, so a
                // new operation type also needs a resource string and a case here.
                switch (this.Type)
                {
                    case StockOperationType.Discard:
                        return ProtocolResources.StockOperationDiscard;
                    case StockOperationType.Fishing:
                        return ProtocolResources.StockOperationFishing;
                    case StockOperationType.Landing:
                        return ProtocolResources.StockOperationLanding;
                    case StockOperationType.Relocation:
                        return ProtocolResources.StockOperationRelocation;
                    case StockOperationType.TranshipmentTo:
                        return ProtocolResources.StockOperationTranshipmentTo;
                    case StockOperationType.TranshipmentFrom:
                        return ProtocolResources.StockOperationTranshipmentFrom;
                    case StockOperationType.Departure:
                        return ProtocolResources.StockOperationDeparture;
                    case StockOperationType.EndOfFishing:
                        return ProtocolResources.StockOperationEndOfFishing;
                    case StockOperationType.CatchOnEntry:
                        return ProtocolResources.StockOperationCatchOnEntry;
                    case StockOperationType.CatchOnExit:
                        return ProtocolResources.StockOperationCatchOnExit;
                    case StockOperationType.AreaCrossing:
                        return ProtocolResources.StockOperationAreaCrossing;
                    case StockOperationType.TransZonalFishing:
                        return ProtocolResources.StockOperationTransZonalFishing;
                    case StockOperationType.ControlPoint:
                        return ProtocolResources.StockOperationControlPoint;
                    case StockOperationType.PriorNotificationOfReturn:
                       return ProtocolResources.StockOperationPriorNotificationOfReturn;
                    case StockOperationType.ReturnToPort:
                        return ProtocolResources.StockOperationReturnToPort;
                    case StockOperationType.ActivityWithoutFishing:
                        return ProtocolResources.StockOperationActivityWithoutFishing;
                    case StockOperationType.FishingActivityObserver:
                        return ProtocolResources.StockOperationFishingActivityObserver;
                    case StockOperationType.Observer:
                        return ProtocolResources.StockOperationObserver;
                    case StockOperationType.PriorNotificationOfTransfer:
                        return ProtocolResources.StockOperationPriorNotificationOfTransfer;
                    case StockOperationType.MAR:
                        return ProtocolResources.StockOperationMAR;
                    case StockOperationType.Production:
                        return ProtocolResources.StockOperationProduction;
                    default:
                        throw new NotImplementedException("Missing a Stock Operation");
                }//switch
            }
        }

        public string StateAsString
        {
            get
            {
                // Unlike TypeAsString, an unmapped state does not throw but yields a placeholder
                // text.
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

        /// <summary>
        /// Empty by default; subclasses override it to add text, as TranshipmentOperation does with
        /// its species list.
        /// </summary>
        public virtual string Observations
        {
            get { return string.Empty; }
        }

        public Report OperationData
        {
            get { return mOperationData; }
            set { mOperationData = value; }
        }

        public string SpeciesDescription
        {
            get
            {
                string desc;
                // Species goes through the subclass override on each access, so the null check,
                // the count and the loop all read the typed report's list.
                if ((Species==null)||(Species.Count == 0))
                {
                    return Resources.WithoutCaptures;
                }

                desc = string.Empty;
                foreach (Specie specie in Species)
                {
                    // The separator is added only once something has been written, so species A
                    // and B give "A + B" with no leading separator.
                    if (!string.IsNullOrEmpty(desc))
                    {
                        desc += " + ";
                    }
                    desc += specie.ToString();
                }
                return desc;
            }
        }

        /// <summary>
        /// Read by NeedsToBeReported: when false the operation is never flagged for reporting,
        /// whatever its reports.
        /// </summary>
        public virtual bool CanBeReported
        {
            get { return true; }
        }

        public virtual bool CanBeReportedMultipleTimes
        {
            get { return false; }
        }

        /// <summary>
        /// see LastReport, FirstDataOrCorrectedReport, NeedsToBeReported;
        /// </summary>
        public List<ReportDBData> Reports
        {
            get { return mReports; }
            set { mReports = value; }
        }

        public List<int> ReportsIDs
        {
            get
            {
                // Returns a fresh list each call, in the same order as Reports and empty when
                // there are none.
                List<int> ids = new List<int>();
                if (mReports != null)
                {
                    foreach (ReportDBData report in mReports)
                    {
                        ids.Add(report.ID);
                    }
                }
                return ids;
            }
        }

        /// <returns>return null if mReports == null</returns>
        public ReportDBData LastReport
        {
            get
            {
                // Returns the final element whatever its type; null for both a null and an empty
                // list.
                if ((mReports == null) || (mReports.Count == 0))
                {
                    return null;
                }
                return mReports[mReports.Count - 1];
            }
        }

        public ReportDBData LastDataOrCorrectionReport
        {
            get
            {
                ReportDBData lastReport;

                if (mReports == null)
                {
                    return null;
                }

                // Walks the whole list so the last Data or Correction report wins; returns null
                // when none matches.
                lastReport = null;
                foreach (ReportDBData report in mReports)
                {
                    if ((report.DataTypeEnum == ReportDataTypeEnum.Data) ||
                        (report.DataTypeEnum == ReportDataTypeEnum.Correction))
                    {
                        lastReport = report;
                    }
                }
                return lastReport;
            }
        }

        public ReportDBData FirstDataOrCorrectedReport
        {
            get
            {
                if (mReports == null)
                {
                    return null;
                }

                // Returns the first report typed Data or Corrected in list order; its
                // PeriodToCorrectReportExpired decides PeriodToCorrectOperationExpired.
                foreach (ReportDBData report in mReports)
                {
                    if ((report.DataTypeEnum == ReportDataTypeEnum.Data) ||
                        (report.DataTypeEnum == ReportDataTypeEnum.Corrected))
                    {
                        return report;
                    }
                }
                return null;
            }
        }
       
        public bool PeriodToCorrectOperationExpired
        {
            get {
                ReportDBData report = FirstDataOrCorrectedReport;
                // With no Data or Corrected report there is no period that can run out, so the
                // operation reads as not expired.
                if (report == null)
                {
                    return false;
                }
                return report.PeriodToCorrectReportExpired;
            }
        }

        /// <returns>true if needs to be send to server and is not a deleted or correcting report</returns>
        public bool NeedsToBeReported
        {
            get
            {
                // A reportable operation needs reporting exactly while ValidReports is empty, that
                // is while no error-free Data or Correction report is confirmed or awaiting
                // confirmation.
                if (CanBeReported == false)
                {
                    return false;
                }
                return !HasValidReports;
            }
        }

        public string ReportedAsString
        {
            get
            {
                // The checks run in a fixed order (valid reports, then the expired correction
                // period, then a deleted operation, then the state of the last report), and the
                // first one that matches decides the text.
                List<ReportDBData> r = ValidReports;
                if (r.Count > 0)
                {
                    // Exemplo : POsitivo: Sim (Reports: 856 (6 de 15 - correção), 831 (8 de 12 - original), 798 (5 de 8 - correcção de apagamento)
                    string txt = Resources.Yes + " ";
                    // Example with two valid reports, GUIID 5 (confirmed, no error message) and
                    // GUIID 7 (waiting): Yes + " (" + reports + ": Nº5 Nº7 " +
                    // WaitingForDeliveryConf + ")"; with only report 5 it is Yes + " (" + report +
                    // " Nº5)", without the colon.
                    if (r.Count == 1)
                        txt = txt + "(" + Resources.report;else
                        txt = txt + "(" + Resources.reports + ":";
                    foreach (var report in r)
                    {
                        txt = txt + " Nº" + report.GUIID;
                        if (report.DeliveryStateEnum == ReportDeliveryStateEnum.WaitingForConfirmation)
                        {
                            txt += " " + Resources.WaitingForDeliveryConf;
                        }
                        else if (report.DeliveryStateEnum == ReportDeliveryStateEnum.Confirmed &&
                                 string.IsNullOrEmpty(report.DeliveryErrorMessage) == false)
                        {
                            // A confirmed report still shows its delivery error message when it
                            // has one; ConfirmedWithErrors reports never reach this loop because
                            // ValidReports leaves them out.
                            txt += " " + report.DeliveryErrorMessage;
                        }
                        
                    }
                    txt += ")";

                    return txt;
                }

                // Reached only with no valid reports; the timeout text takes precedence over the
                // deleted-state check below.
                if (PeriodToCorrectOperationExpired)
                {
                    return Resources.No + " " + Resources.TimeoutToCorrectReport;
                }

                // Does not have report, check if the last is deleted
                ReportDBData lastRelevantData = LastDataOrCorrectionReport;
                ReportDBData lastReport = LastReport;

                // A deleted operation with no valid reports and an unexpired period shows an empty
                // text.
                if (mStateEnum == StockOperationStateEnum.Deleted)
                {
                    return "";
                }

                // From here on only the final report is inspected, whatever its type, and the
                // tests run in order: invalid data first, then delivery problems, then a Deleted
                // report type; a last report that passes every test yields an empty string.
                if (lastReport == null)
                {
                    return Resources.No;
                }
                else if (lastReport.DataIsInvalid == true)
                {
                    return Resources.No + " " + Resources.ThereAreModificationsToReport;
                }
                else if (lastReport.DeliveryStateEnum == ReportDeliveryStateEnum.TimeoutReached)
                {
                    return Resources.No + " " + Resources.NoConfInExpectedTime;
                }
                else if (lastReport.DeliveryStateEnum == ReportDeliveryStateEnum.TransmitionErros)
                {
                    return Resources.No + " " + Resources.TransmitionError;
                }
                else if (lastReport.DeliveryStateEnum == ReportDeliveryStateEnum.ConfirmedWithErrors)
                {
                    return Resources.No + " " + Resources.RepWithErrorsMustBeCorrected;
                }
                else if (lastReport.DataTypeEnum == ReportDataTypeEnum.Deleted)
                {
                    // Inserts the last report's GUIID into the RepNoDeleted format string.
                    return Resources.No + " " + string.Format(Resources.RepNoDeleted, lastReport.GUIID.ToString());
                }
                return "";
            }
        }

        /// <summary>
        /// reports considered for validation
        /// </summary>
        public List<ReportDBData> ValidReports
        {
            get
            {
                List<ReportDBData> reportsConsidered = new List<ReportDBData>();
                if (mReports != null)
                {
                    foreach (ReportDBData report in mReports)
                    {
                        // A report counts only if its type is Data or Correction, its
                        // DataIsInvalid is false and it is confirmed or still awaiting
                        // confirmation; timed-out, failed or error-confirmed deliveries and
                        // Deleted or Corrected types are left out.
                        if ((report.DataTypeEnum == ReportDataTypeEnum.Data) ||
                            (report.DataTypeEnum == ReportDataTypeEnum.Correction))
                        {
                            if (report.DataIsInvalid == false)
                            {//report without errors
                                if (report.DeliveryStateEnum == ReportDeliveryStateEnum.Confirmed ||
                                    report.DeliveryStateEnum == ReportDeliveryStateEnum.WaitingForConfirmation)
                                {
                                    reportsConsidered.Add(report);
                                }
                            }//if
                        }//if
                    }//foreach
                }//if
                return reportsConsidered;
            }
        }

        public bool HasValidReports
        {
            get { return (ValidReports.Count > 0); }
        }

        /// <summary>
        /// reports considered for validation
        /// </summary>
        public List<ReportDBData> SentWithValidDataReports
        {
            get
            {
                List<ReportDBData> reportsConsidered = new List<ReportDBData>();
                if (mReports != null)
                {
                    foreach (ReportDBData report in mReports)
                    {
                        // Same type and data tests as ValidReports but without the delivery-state
                        // test, so every valid report is also in this list, along with ones whose
                        // delivery failed or timed out.
                        if ((report.DataTypeEnum == ReportDataTypeEnum.Data) ||
                            (report.DataTypeEnum == ReportDataTypeEnum.Correction))
                        {
                            if (report.DataIsInvalid == false)
                            {//report without errors
                                reportsConsidered.Add(report);
                            }//if
                        }//if
                    }//foreach
                }//if
                return reportsConsidered;
            }
        }

        public bool HasSentWithValidDataReports
        {
            get { return (SentWithValidDataReports.Count > 0); }
        }

        /// <summary>
        /// reports whose data differs from the operation
        /// </summary>
        public List<ReportDBData> ReportsWithDataDiferentToOperation
        {
            get
            {
                List<ReportDBData> reportsConsidered = new List<ReportDBData>();
                if (mReports != null)
                {
                    foreach (ReportDBData report in mReports)
                    {
                        if ((report.DataTypeEnum == ReportDataTypeEnum.Data) ||
                           (report.DataTypeEnum == ReportDataTypeEnum.Correction))
                        {
                            // The opposite data test to SentWithValidDataReports; together the two
                            // lists split DataOrCorrectionReports by DataIsInvalid.
                            if (report.DataIsInvalid)
                            {
                                reportsConsidered.Add(report);
                            }//if
                        }//if
                    }//foreach
                }//if
                return reportsConsidered;
            }
        }

        public bool HasReportsWithDataDiferentToOperation
        {
            get { return (ReportsWithDataDiferentToOperation.Count > 0); }
        }

        public List<ReportDBData> DataOrCorrectionReports
        {
            get
            {
                // Only the report type is tested here; data validity and delivery state are
                // ignored.
                List<ReportDBData> refsConsidered = new List<ReportDBData>();
                if (mReports != null)
                {
                    foreach (ReportDBData report in mReports)
                    {
                        if ((report.DataTypeEnum == ReportDataTypeEnum.Data) ||
                            (report.DataTypeEnum == ReportDataTypeEnum.Correction))
                        {
                            refsConsidered.Add(report);
                        }
                    }
                }
                return refsConsidered;
            }
        }

        public bool HasDataOrCorrectionReports
        {
            get { return DataOrCorrectionReports.Count > 0; }
        }

        public List<ReportDBData> TimedOutReports
        {
            get
            {
                List<ReportDBData> refsConsidered = new List<ReportDBData>();
                if (mReports != null)
                {
                    foreach (ReportDBData report in mReports)
                    {
                        // Unlike the other filters, Corrected reports are accepted as well, as
                        // long as their delivery state is TimeoutReached.
                        if ((report.DataTypeEnum == ReportDataTypeEnum.Data) ||
                            (report.DataTypeEnum == ReportDataTypeEnum.Correction ||
                            (report.DataTypeEnum == ReportDataTypeEnum.Corrected)))
                        {
                            if (report.DeliveryStateEnum == ReportDeliveryStateEnum.TimeoutReached)
                            {
                                refsConsidered.Add(report);
                            }
                        }
                    }
                }
                return refsConsidered;
            }
        }

        public bool HasTimedOutReports
        {
            get { return TimedOutReports.Count > 0; }
        }

        public bool HasWaitingForConfirmationReports
        {
            get
            {
                if (mReports != null)
                {
                    // Tests the delivery state of every report regardless of type and returns as
                    // soon as one is waiting for confirmation.
                    foreach (ReportDBData report in mReports)
                    {
                        if ((report.DeliveryStateEnum == ReportDeliveryStateEnum.WaitingForConfirmation))
                        {
                            return true;
                        }
                    }
                }
                return false;
            }
        }

        public string ReasonToCorrectOrDelete
        {
            get { return mReasonToCorrectOrDelete; }
            set { mReasonToCorrectOrDelete = value; }
        }
    }
}
