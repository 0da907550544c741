/*
 * Keeps the current trip's reports in a locked in-memory list, sends new, correction and delete
 * report messages through the communications manager, and tracks each report's delivery state. An
 * outgoing report message is serialized, checked by parsing and re-serializing it, then queued,
 * stored with the next per-trip GUIID and added to the cache. Replies and send failures from the
 * communications manager are matched back to a report by message ID; the report's delivery state
 * is saved and ReportDeliveryStateChanged is raised. A background loop marks reports that wait too
 * long as TimeoutReached. Initialize must run first, since most public methods throw until it has,
 * and it loads the cache and starts that loop. Reports can also be exported as one PDF per report
 * or as one binary file of their queued messages.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using BELNETEC.LORVORIX.DataAccess.DataMappers;
using BELNETEC.LORVORIX.Model;
using BELNETEC.LORVORIX.Model.Messages;
using BELNETEC.LORVORIX.Model.Reports;
using BELNETEC.LORVORIX.Protocol.Model;
using BELNETEC.LORVORIX.Protocol.Model.Base;
using BELNETEC.Utilities;
using GALBEVIK.Communication.Logic;
using GALBEVIK.LORVORIX.Protocol.Messages;
using GALBEVIK.LORVORIX.Protocol.Messages.Base;
using Message = GALBEVIK.LORVORIX.Protocol.Messages.Base.Message;
using GALBEVIK.LORVORIX.Protocol.Serialization;
using BELNETEC.LORVORIX.PrintReports;

namespace BELNETEC.LORVORIX.Business
{
    public static class ReportsManager
    {
        /// <summary>
        /// Protocol version used to serialize report contents and, in the binary export, outbox
        /// messages; the round-trip check at send time parses with E2 instead.
        /// </summary>
        public const LORVORIXProtocolVersion CURRENT_PROTOCOL_VERSION = LORVORIXProtocolVersion.E4;
      
        /// <summary>
        /// Reports version passed to ReportSerializer.SerializeReport with every sent report.
        /// </summary>
        public const float CURRENT_REPORTS_VERSION = 13.3f;

        /// <summary>
        /// Set by Initialize. Most public methods and both communication handlers throw while it is
        /// false.
        /// </summary>
        private static bool mInitialized = false;
        /// <summary>
        /// Cache of the current trip's reports and also the lock object for every access to it; the
        /// timeout loop holds the lock for a whole pass. Filled by Initialize and ReloadReports,
        /// emptied by HandleBeginTrip and grown by InsertReportToDB.
        /// </summary>
        private static List<ReportDBData> mCurrentTripReports = new List<ReportDBData>();
        /// <summary>
        /// Defaults to two hours. On each pass the timeout loop compares a waiting report's time
        /// since its last resend against this value.
        /// </summary>
        private static TimeSpan mMessageWaitingConfirmationTimeout = new TimeSpan(2, 0, 0);
        /// <summary>
        /// Runs the delivery-timeout loop. Initialize starts it once, and only when a current trip
        /// exists.
        /// </summary>
        private static BackgroundWorker mCheckReportsDeliveryTimeoutWorker = new BackgroundWorker();

        /// <summary>
        /// Raised with a null message when a send failed or the timeout was reached, and with the
        /// CCI reply otherwise.
        /// </summary>
        public delegate void ReportDeliveryStateChangedEvent(ReportDBData report, CCIReportResponseMessage message);
        public static event ReportDeliveryStateChangedEvent ReportDeliveryStateChanged;

        /// <summary>
        /// Raised once per report during PDF or binary export. progress is the percentage of
        /// reports handled so far, and error is true, with errorDesc set, when that report failed.
        /// </summary>
        public delegate void ExportReportProgressChangedEvent(string message, int progress, bool error, string errorDesc);
        public static event ExportReportProgressChangedEvent ExportReportProgressChanged;

        /// <summary>
        /// The timeout loop reads this on every pass, so a new value takes effect at the next
        /// check.
        /// </summary>
        public static TimeSpan MessageWaitingConfirmationTimeout
        {
            get
            {
                return mMessageWaitingConfirmationTimeout;
            }
            set
            {
                mMessageWaitingConfirmationTimeout = value;
            }
        }

        /// <summary>
        /// Numbers a new report one past the highest GUIID stored for its trip, then stores it and
        /// adds it to the cache. For example, a trip whose last report has GUIID 7 gives the new
        /// report GUIID 8.
        /// </summary>
        private static void InsertReportToDB(ReportDBData reportDBData, int tripID)
        {
            // Returns at once when the manager is already initialized.
            Initialize();
            int lastReportGuiId = ReportDBDataMapper.Instance.GetLastReportGUIID(tripID);
            reportDBData.GUIID = lastReportGuiId + 1;
            ReportDBDataMapper.Instance.Insert(reportDBData);
            lock (mCurrentTripReports) 
            {
                mCurrentTripReports.Add(reportDBData);
            }
        }

        private static void UpdateReportInDB(ReportDBData reportDBData)
        {
            Initialize();
            ReportDBDataMapper.Instance.Update(reportDBData);
        }

        /// <summary>
        /// Builds the report message, validates its serialization, queues it, stores the report and
        /// writes the audit entry, in that order. The GUIID is known only after InsertReportToDB,
        /// so the audit title is built after the insert. When operations is given,
        /// OperationsManager.HandleReportSent must accept the sent report or the call throws, by
        /// which point the message is already queued and stored.
        /// </summary>
        private static void SendReport(ReportMessageOperationTypeEnum operationType, ReportDBData reportDBData, IList operations, string reasonForCorrection, int tripID)
        {    
            // The report body is serialized on its own with the current protocol and reports
            // versions and is carried as a bit field inside the message.
            BitArray serializedReportValue = ReportSerializer.SerializeReport(reportDBData.Report, ReportsManager.CURRENT_PROTOCOL_VERSION, ReportsManager.CURRENT_REPORTS_VERSION);
            ReportMessage msg2send = new ReportMessage(operationType,
                                                       tripID, 
                                                       reportDBData.OriginalMessageID,
                                                       reportDBData.CreationDateTimeUTC,
                                                       serializedReportValue,
                                                       reasonForCorrection);
            // A correction message also names the message it corrects and that report's type.
            if (operationType == ReportMessageOperationTypeEnum.Correction)
            {
                msg2send.OriginalMessageID = reportDBData.OriginalMessageID;
                msg2send.OriginalReportType = reportDBData.Report.Type;
            }
            // These bits are both the ones validated below and the ones queued for sending.
            BitArray ba = msg2send.Serialize();

            // The message is parsed back with E2 and re-serialized, and the two bit arrays
            // must match in length and in every bit; any difference aborts the send before
            // anything reaches the outbox or the database.
            ReportMessage deserializedMsg = new ReportMessage(ba, LORVORIXProtocolVersion.E2);
            BitArray serializedMsg = deserializedMsg.Serialize();
            if( ba.Count != serializedMsg.Count )
            {
                throw new Exception(Resources.ErrorInSerializationValidation);
            }
            for( int i=0; i < ba.Count; i++ )
            {
                if( ba[i] != serializedMsg[i] )
                {
                    throw new Exception(string.Format(Resources.ErrorInSerializationInBit,i.ToString()));
                }
            }

            string srcAddress = "";
            string msgDescription = Resources.Report + ": " + reportDBData.Report.TypeAsString;

            // Replies and failures are later matched to the report on the returned message ID,
            // through FindReportByMessageID.
            int msgID = CommunicationsManager.Instance.SendMessage(MessageTypeEnum.Report, "", msgDescription, ba, true, srcAddress);
            reportDBData.MessageID = msgID;
            // A newly sent report starts in WaitingForConfirmation, the only state the timeout
            // loop checks.
            reportDBData.DeliveryStateEnum = ReportDeliveryStateEnum.WaitingForConfirmation;
            InsertReportToDB(reportDBData, tripID);

            string reportTitle = "Nº" + reportDBData.GUIID + " - " + reportDBData.Report.TypeAsString;
            if (operationType == ReportMessageOperationTypeEnum.Data)
            {
                AuditOperationManager.Insert(AuditOperationCode.Report_Send_New, reportTitle);
            }
            else if (operationType == ReportMessageOperationTypeEnum.Correction)
            {
                AuditOperationManager.Insert(AuditOperationCode.Report_Send_Correction, reportTitle);
            }
            else
            {
                throw new Exception("Invalid operation type sending report");
            }
            if (operations != null && (!OperationsManager.HandleReportSent(operations, reportDBData)))
                throw new Exception(Resources.ErrorUpdatingRegState);
        }

        /// <summary>
        /// Looks for a report whose own message or delete message has the given ID, first in the
        /// cache and then in the database, and tries the own-message match first at each level.
        /// isDeleteMessage tells which of the two IDs matched. Cached reports are returned as
        /// found. Database reports are returned only if the logged user may see that report type;
        /// otherwise the method returns null, and isDeleteMessage still reflects the match.
        /// </summary>
        public static ReportDBData FindReportByMessageID(int messageID, out bool isDeleteMessage)
        {
            lock (mCurrentTripReports)
            {
                ReportDBData reportDBData = mCurrentTripReports.Find(x => x.MessageID == messageID);
                if (reportDBData != null)
                {
                    isDeleteMessage = false;
                    return reportDBData;
                }
                reportDBData = mCurrentTripReports.Find(x => x.DeleteMessageID == messageID);
                if (reportDBData != null)
                {
                    isDeleteMessage = true;
                    return reportDBData;
                }
            }
            ReportDBData reportDB = ReportDBDataMapper.Instance.GetReportByMessageID(messageID);
            if (reportDB != null)
            {
                isDeleteMessage = false;
                if (HasLoggedUserPermissionsToGetReport(reportDB.Report))
                {
                    return reportDB;
                }
                return null;
            }
            ReportDBData deleteReportDB = ReportDBDataMapper.Instance.GetReportByDeleteMessageID(messageID);
            if (deleteReportDB != null)
            {
                isDeleteMessage = true;
                if (HasLoggedUserPermissionsToGetReport(deleteReportDB.Report))
                {
                    return deleteReportDB;
                }
                return null;
            }
            isDeleteMessage = false;
            return null;
        }

        /// <summary>
        /// Handles CCI replies to queued messages. Replies that match a report's delete message are
        /// ignored. Unknown IDs, and reports the logged user may not see, are logged and dropped.
        /// Otherwise the reply sets the report's delivery state and error texts, the report is
        /// saved and ReportDeliveryStateChanged is raised with the reply.
        /// </summary>
        private static void MonicapCommunication_ResponseMessageReceived(Message msg, int originalMessageID)
        {
            if (!mInitialized)
                throw new Exception("Reports Manager not initialized");
          

            // Compares exact runtime types, so a subclass of CCIReportResponseMessage is ignored
            // here as well.
            if (!msg.GetType().Equals(typeof(CCIReportResponseMessage)))
                return;

            CCIReportResponseMessage reportResponseMessage = (CCIReportResponseMessage)msg;
            bool isDeleteMsg;
            ReportDBData reportDBData = FindReportByMessageID(originalMessageID, out isDeleteMsg);
            if (reportDBData == null)
            {
                Logger.WriteError("Report message response received with unexpected message ID: " + originalMessageID);
                return;
            }
            if (isDeleteMsg)
                return; // nothing to do with this information

            // report message delivered to all recipients without any error
            if ((reportResponseMessage.NackDestinationEntities == null ||
                 reportResponseMessage.NackDestinationEntities.Count == 0) &&
                (reportResponseMessage.ErrorCodeEnum == CCIReportResponseErrorCodeEnum.None ||
                 reportResponseMessage.ErrorCodeEnum == CCIReportResponseErrorCodeEnum.CCIMessageNotYetSentToDestination) &&
                string.IsNullOrEmpty(reportResponseMessage.ErrorMessage))
            {
                // A report counts as confirmed only when no recipient rejected it, the error code
                // is None or CCIMessageNotYetSentToDestination, and the error text is empty.
                // CCIMessageNotYetSentToDestination is still confirmed, but the user is told it
                // reached only the CCI.
                reportDBData.DeliveryStateEnum = ReportDeliveryStateEnum.Confirmed;
                if (reportResponseMessage.ErrorCodeEnum == CCIReportResponseErrorCodeEnum.CCIMessageNotYetSentToDestination)
                {
                    reportDBData.DeliveryErrorMessage = Resources.ConfirmedOnlyInCCI;
                    reportDBData.ReasonToCorrectOrDelete = Resources.CCIWillSendReport; //Scenario M.CN.2.302.C.3a.ii
                }
                else
                {
                    reportDBData.DeliveryErrorMessage = "";
                    reportDBData.ReasonToCorrectOrDelete = "";
                }
            }
            // the CCI did not send the report to all recipients or reported an error
            else
            {
                // mark the errror and the error messages
                reportDBData.DeliveryStateEnum = ReportDeliveryStateEnum.ConfirmedWithErrors;
                // The reply's error code is stored even when it is None and the report failed only
                // through rejected recipients or error text.
                reportDBData.DeliveryErrorCodeEnum = reportResponseMessage.ErrorCodeEnum;
                reportDBData.DeliveryErrorMessage = reportResponseMessage.ErrorMessage;
                // With a non-None code, the stored description for that code, or the generic
                // unknown-error text, replaces the CCI's message, and the CCI's text is appended
                // after " - ". A None code with rejections keeps the CCI's text as sent.
                if (reportDBData.DeliveryErrorCodeEnum != CCIReportResponseErrorCodeEnum.None)
                {
                    CCIReportResponseError ccir = CCIReportResponseErrorsMapper.Instance.Find((int)reportDBData.DeliveryErrorCodeEnum);
                    if (ccir != null)
                    {
                        reportDBData.DeliveryErrorMessage = ccir.Description_PT;
                    }
                    else
                    {
                        reportDBData.DeliveryErrorMessage = Resources.UnknownError;
                    }
                    // adiciona o códgio de erro 
                    if (string.IsNullOrEmpty(reportDBData.DeliveryErrorMessage))
                    {
                        reportDBData.DeliveryErrorMessage = reportResponseMessage.ErrorMessage;
                    }
                    else
                    {
                        reportDBData.DeliveryErrorMessage = reportDBData.DeliveryErrorMessage + " - " + reportResponseMessage.ErrorMessage;
                    }
                }
            }
            // Subscribers are notified after the database update, so anyone reading the row sees
            // the new state.
            UpdateReportInDB(reportDBData);
            ReportDeliveryStateChanged(reportDBData, reportResponseMessage);
        }

        /// <summary>
        /// Handles a queued message that the communications manager reports as not delivered; the
        /// reason argument is not used. The matching report moves to TransmitionErros, and
        /// ReportDeliveryStateChanged is raised with a null message. When the reports are next
        /// loaded, Initialize raises the not-confirmed event for it.
        /// </summary>
        private static void MonicapCommunication_MessageFailedEvent(OutboxMessage msg, MessageNotDeliveredReason reason)
        {
            if (!mInitialized)
                throw new Exception("Reports Manager not initialized");

            int messageID = msg.MessageID;
            bool isDeleteMsg;
            ReportDBData reportDBData = FindReportByMessageID(messageID, out isDeleteMsg);
            if (reportDBData == null)
            {
                Logger.WriteError("Report message response received with unexpected message ID: " + messageID);
                return;
            }
            if (isDeleteMsg)
                return; // nothing to do with this information

            reportDBData.DeliveryStateEnum = ReportDeliveryStateEnum.TransmitionErros;
            UpdateReportInDB(reportDBData);

            ReportDeliveryStateChanged(reportDBData, null);
        }

        /// <summary>
        /// Loads every stored report of the trip, drops those the logged user may not see, and
        /// attaches destination entities to each remaining report. A failure on one report is
        /// logged and the loop moves on. The list therefore still holds every visible report, and
        /// the method returns false if any of them failed to load its data.
        /// </summary>
        private static bool GetReportsFromDB(Trip trip, out List<ReportDBData> reports)
        {
            bool loadWithoutErrors = true;
            reports = ReportDBDataMapper.Instance.LoadAll(trip.ID);

            // Filtering comes before data loading, so reports hidden from the user get no
            // destinations attached and are not in the result.
            reports.RemoveAll(x => !HasLoggedUserPermissionsToGetReport(x.Report));
            for (int i = 0; i < reports.Count; i++)
            {
                ReportDBData reportDBData = reports[i];
                try
                {
                    LoadReportData(reportDBData.Report);
                }
                catch (Exception ex)
                {
                    loadWithoutErrors = false;
                    Logger.WriteError("Error loading report data. ID=" + reportDBData.ID + ": " + ex.Message);
                }
            }
            return loadWithoutErrors;
        }

        /// <summary>
        /// Inspectors and observers see nothing by default. Observers see only Observer and FishingActivityObserver,
        /// inspectors see only Inspection, and every other role sees everything except those
        /// three types.
        /// </summary>
        private static bool HasLoggedUserPermissionsToGetReport(Report report)
        {
            // Example: an observer viewing an Inspection report gets false from all three checks,
            // while a user with neither role gets true for any type other than the three
            // restricted ones.
            bool hasPermissionByDefault = !UserManager.IsLoggedUserInspector && !UserManager.IsLoggedUserObserver;
            
            bool canSeeCESOrCESP_byDefault =
                report.Type != ReportTypeEnum.Observer &&  report.Type != ReportTypeEnum.FishingActivityObserver &&
                report.Type != ReportTypeEnum.Inspection &&
                hasPermissionByDefault;
            
            bool canSeeCESorCESP_asObserver =
                (report.Type == ReportTypeEnum.Observer || report.Type == ReportTypeEnum.FishingActivityObserver) &&
                UserManager.IsLoggedUserObserver;

            bool canSeeBMES_asInspector = (report.Type == ReportTypeEnum.Inspection) && UserManager.IsLoggedUserInspector;
            return canSeeCESOrCESP_byDefault || canSeeCESorCESP_asObserver || canSeeBMES_asInspector;
        }

        /// <summary>
        /// Replaces the report's destination list with those trip destination entities whose IDs
        /// the report contains, in the trip list's order.
        /// </summary>
        private static void LoadReportData(Report report)
        {
            if (report == null)
                throw new ArgumentNullException("report");

            var tripReportDestinations = TripManager.ReportDestinationEntities;
            report.ReportDestinationEntities = tripReportDestinations.FindAll(rde => report.ContainsReportDestinationEntity(rde.ID)); 
        }

        /// <summary>
        /// Runs on the worker thread. Each pass holds the cache lock while it checks every
        /// WaitingForConfirmation report, so sends, lookups and reloads wait until the pass ends,
        /// and the state-changed and not-confirmed events are raised while the lock is held. An
        /// error on one report is logged and the pass moves to the next report.
        /// </summary>
        private static void mCheckReportsDeliveryTimeoutWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            while (!e.Cancel)
            {
                lock (mCurrentTripReports)
                {
                    foreach (ReportDBData currentTripReport in mCurrentTripReports)
                    {
                        try
                        {
                            if (currentTripReport.DeliveryStateEnum == ReportDeliveryStateEnum.WaitingForConfirmation)
                            {
                                // The lookup uses the report's current MessageID, which
                                // ResendReport replaces with the resent message's ID.
                                OutboxMessage outboxMessage = CommunicationsManager.Instance.GetOutboxMessageByID(currentTripReport.MessageID);
                                // Reports whose outbox message is no longer found are skipped and
                                // stay WaitingForConfirmation.
                                if (outboxMessage == null)
                                    continue;
                                // The timeout counts from the message's last resend, not its
                                // creation. With the default two hours, a report resent at 10:00
                                // UTC becomes TimeoutReached at the first check after 12:00,
                                // up to five minutes later.
                                if (DateTime.UtcNow - outboxMessage.LastResendDateHour > mMessageWaitingConfirmationTimeout)
                                {
                                    // Once TimeoutReached, the report drops out of later passes,
                                    // because only WaitingForConfirmation reports are examined.
                                    currentTripReport.DeliveryStateEnum = ReportDeliveryStateEnum.TimeoutReached;
                                    UpdateReportInDB(currentTripReport);
                                    ReportDeliveryStateChanged(currentTripReport, null);
                                    // waiting confirmation timeout expired
                                    EventsManager.ReportSentEvents.RaiseReportNotConfirmedEvent(currentTripReport);
                                }
                            }
                        }
                        catch(Exception ex)
                        {
                            Logger.WriteError("Error in ReportsManager -> mCheckReportsDeliveryTimeoutWorker_DoWork", ex);
                        }
                    }
                }
                // The sleep happens outside the lock, so other callers can use the cache between
                // passes.
                Thread.Sleep(1000*60*5); // 5 Minutes
            }
        }

        /// <summary>
        /// Subscribes to the communications manager's failure and reply events, initializes the
        /// fishing gear and trip managers and, if a trip is in progress, loads that trip's reports
        /// into the cache. Every failure, including a failed sub-manager, is rethrown wrapped in
        /// ErrorInitReportsManager. Without a current trip, the method marks itself initialized and
        /// returns before it subscribes to user logins or starts the timeout loop.
        /// </summary>
        public static void Initialize()
        {
            bool loadedSuccessFully = true;
            // Later calls return here. This is why the Initialize calls in InsertReportToDB,
            // UpdateReportInDB and DeleteReport add no second set of handlers once initialization
            // has succeeded.
            if (mInitialized)
                return;
            try
            {
                CommunicationsManager.Instance.MessageNotDeliveredEvent += new CommunicationsManager.MessageNotDeliveredDelegate(MonicapCommunication_MessageFailedEvent);
                CommunicationsManager.Instance.OnCCIResponseMessageReceived += new CommunicationsManager.CCIResponseMessageReceived(MonicapCommunication_ResponseMessageReceived);
                if (!FishingGearManager.Initialize())
                {
                    throw new Exception(Resources.ErrorInitFishingGearManager);
                }
                if (!TripManager.Initialize())
                {
                    throw new Exception(Resources.ErrorInitTripsManager);
                }
                if (!TripManager.HasCurrentTrip())
                {
                    mInitialized = true;
                    return;
                }
                // The out argument replaces the cache list with the loaded list, which becomes the
                // object later code locks on.
                if (!GetReportsFromDB(TripManager.CurrentTrip, out mCurrentTripReports))
                {
                    loadedSuccessFully = false;
                }
                // Set before the load-error check, so a partial load still leaves the manager
                // initialized with the reports that did load. The throw below then skips the
                // not-confirmed events, the login subscription and the timeout loop.
                mInitialized = true;
                if (!loadedSuccessFully)
                {
                    throw new Exception(Resources.ErrorReadingReports);
                }
               
                foreach (ReportDBData reportDBData in mCurrentTripReports)
                {
                    // Reports left in TimeoutReached or TransmitionErros are announced again at
                    // start-up; WaitingForConfirmation reports are left to the timeout loop.
                    if (reportDBData.DeliveryStateEnum == ReportDeliveryStateEnum.TimeoutReached || 
                        reportDBData.DeliveryStateEnum == ReportDeliveryStateEnum.TransmitionErros)
                    {
                        // report still waiting for a delivery confirmation
                        EventsManager.ReportSentEvents.RaiseReportNotConfirmedEvent(reportDBData);
                    }
                }

                // Only a user switch reloads the cache, through UserManager_UserLoginEvent.
                UserManager.UserLoginEvent += new EventHandler<UserManager.UserLoginEventArgs>(UserManager_UserLoginEvent);
                mCheckReportsDeliveryTimeoutWorker.DoWork += new DoWorkEventHandler(mCheckReportsDeliveryTimeoutWorker_DoWork);
                mCheckReportsDeliveryTimeoutWorker.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                throw new Exception(Resources.ErrorInitReportsManager, ex);
            }
        }

        /// <summary>
        /// For the current trip, returns a copy of the cache made under the lock, so the caller can
        /// iterate it while the cache changes; the report objects themselves are shared. Other
        /// trips are read from the database with the logged user's permission filter, and any
        /// per-report load error throws.
        /// </summary>
        public static void GetReports(Trip trip, out List<ReportDBData> reports)
        {
            if (trip.ID == TripManager.CurrentTripID)
            {
                lock (mCurrentTripReports)
                {
                    reports = new List<ReportDBData>(mCurrentTripReports);
                }
            }
            else if (!GetReportsFromDB(trip, out reports))
            {
                throw new Exception("Error loading reports for trip Nº" + trip.ID);
            }
        }
        /// <summary>
        /// Sends report as new Data when there is no previous report or the previous one was
        /// deleted, and as a correction of previousReport otherwise. The report is serialized and
        /// deserialized through the data access layer first, and that result is what gets stamped,
        /// stored and sent. Any failure, including a failed round-trip check, is rethrown wrapped
        /// in ErrorSendingReport. The report-sent event is raised only after success.
        /// </summary>
        public static void SendDataOrCorrectionReport(Report report, ReportDBData previousReport,
                                                      IList operations, string reasonForCorrection, int tripID)
        {
            if (!mInitialized)
                throw new Exception("Reports Manager not initialized");
            try
            {
                ReportDBData reportDBData = new ReportDBData();
                // Local time is converted to UTC, and the same instant is stamped on both the
                // stored row and the report itself.
                reportDBData.CreationDateTimeUTC = DateTime.Now.ToUniversalTime();
                reportDBData.Report = (Report) DataAccessManager.DataAccess.DeserizalizeObject(DataAccessManager.DataAccess.SerizalizeObject(report));
                // A report whose previous version was deleted goes out as fresh data, not as a
                // correction of the deleted one.
                if (previousReport == null || previousReport.DataTypeEnum == ReportDataTypeEnum.Deleted)
                {
                    reportDBData.DataTypeEnum = ReportDataTypeEnum.Data;
                    reportDBData.TripID = tripID;
                    reportDBData.Report.CreationDateTimeUTC = reportDBData.CreationDateTimeUTC;
                    reportDBData.Report.TripID = reportDBData.TripID;
                    SendReport(ReportMessageOperationTypeEnum.Data, reportDBData, operations, null, tripID);
                }
                else
                {
                    reportDBData.DataTypeEnum = ReportDataTypeEnum.Correction;
                    // A correction keeps the previous report's trip and points at its message ID
                    // and row ID; GetCorrectionReportGUIID later matches on that row ID. The
                    // tripID argument still goes into the message and selects the GUIID sequence.
                    reportDBData.TripID = previousReport.TripID;
                    reportDBData.OriginalMessageID = previousReport.MessageID;
                    reportDBData.OriginalReportID = previousReport.ID;
                    reportDBData.Report.CreationDateTimeUTC = reportDBData.CreationDateTimeUTC;
                    reportDBData.Report.TripID = reportDBData.TripID;
                    SendReport(ReportMessageOperationTypeEnum.Correction, reportDBData, operations, reasonForCorrection, tripID);
                    // The previous report is marked Corrected only after the correction was
                    // queued and stored; if sending throws, the previous report stays unchanged.
                    previousReport.DataTypeEnum = ReportDataTypeEnum.Corrected;
                    previousReport.ReasonToCorrectOrDelete = reasonForCorrection;
                    UpdateReportInDB(previousReport);
                }
                EventsManager.ReportSentEvents.RaiseReportSentEvent(reportDBData);
            }
            catch (Exception ex)
            {
                throw new Exception(Resources.ErrorSendingReport, ex);
            }
        }

        /// <summary>
        /// Sends a Delete message for an already sent report, with no report body and with the
        /// report's own message ID as the original message. The report stays in the cache and
        /// database, marked Deleted. Its DeleteMessageID lets FindReportByMessageID recognise
        /// replies and failures for the delete message, and the handlers then ignore them. Unlike
        /// new and corrected reports, the delete message is not round-trip checked, and the
        /// delivery state keeps its earlier value.
        /// </summary>
        public static void DeleteReport(ReportDBData reportDBData, string reasonForDelete)
        {
            if (!mInitialized)
                throw new Exception("Reports Manager not initialized");
            try
            {
                Initialize();

                ReportMessage msg2send = new ReportMessage(ReportMessageOperationTypeEnum.Delete,
                                                           reportDBData.TripID,
                                                           reportDBData.OriginalMessageID,
                                                           reportDBData.CreationDateTimeUTC,
                                                           null,
                                                           reasonForDelete);
                // Overwrites the original ID given to the constructor, so the delete refers to the
                // report's own message rather than the message that report corrected.
                msg2send.OriginalMessageID = reportDBData.MessageID;
                msg2send.OriginalReportType = reportDBData.Report.Type;
                BitArray ba = msg2send.Serialize();

                
                string srcAddress = "";
                string msgDescription = Resources.Report + ": " + reportDBData.Report.TypeAsString;
                int msgID = CommunicationsManager.Instance.SendMessage(MessageTypeEnum.Report, "", msgDescription, ba, false, srcAddress);
                string reportTitle = "Nº" + reportDBData.GUIID + " - " + reportDBData.Report.TypeAsString;
                AuditOperationManager.Insert(AuditOperationCode.Report_Send_Delete, reportTitle);
                reportDBData.DataTypeEnum = ReportDataTypeEnum.Deleted;
                reportDBData.DeleteMessageID = msgID;
                // An empty reason keeps any earlier correction or delete reason on the row.
                if (!string.IsNullOrEmpty(reasonForDelete))
                {
                    reportDBData.ReasonToCorrectOrDelete = reasonForDelete;
                }
                UpdateReportInDB(reportDBData);
            }
            catch (Exception ex)
            {
                throw new Exception(Resources.ErrorSendingMsgToDeleteRep, ex);
            }
        }

        /// <summary>
        /// Gets a report by id. It tries to find first in the current trip and then tries to find in the database
        /// </summary>
        /// <param name="reportID">Id of the report to look for</param>
        /// <param name="report">In case the report is found output the report object</param>
        /// <returns>true if the report was found otherwise false</returns>
        public static bool GetReport(int reportID, out ReportDBData report)
        {
            // The cache is searched by row ID first. Otherwise the database is read with no
            // permission filter, and the method throws when no row exists.
            if (!mInitialized)
                throw new Exception("Reports Manager not initialized");
            report = null;
            lock (mCurrentTripReports)
            {
                foreach (ReportDBData currentTripReport in mCurrentTripReports)
                {
                    if (currentTripReport.ID == reportID)
                    {
                        report = currentTripReport;
                        return true;
                    }
                }
            } 
            report = ReportDBDataMapper.Instance.GetReportByReportID(reportID);
            if (report == null)
            {
                throw new Exception("Report for report ID " + reportID + " not found");
            }
            return true;
        }
       
        /// <summary>
        /// Called when a trip begins. The cache is emptied but not reloaded; new reports are added
        /// as they are sent.
        /// </summary>
        public static void HandleBeginTrip()
        {
            if (!mInitialized)
                throw new Exception("Reports Manager not initialized");

            // clears the cached current trip reports
            lock (mCurrentTripReports)
            {
                mCurrentTripReports.Clear();
            }
        }

        /// <summary>
        /// Searches the cache only, so reports of trips other than the current one are not found.
        /// Later entries overwrite earlier matches, so the result is the last matching report in
        /// cache order, whatever its Corrected or Deleted state, or null if none matches.
        /// </summary>
        public static void GetLastReportOfType(int tripID, ReportTypeEnum reportTypeEnum, out ReportDBData report)
        {
            if (!mInitialized)
                throw new Exception("Reports Manager not initialized");
            report = null;
            lock (mCurrentTripReports)
            {
                foreach (ReportDBData currentTripReport in mCurrentTripReports)
                {
                    if (currentTripReport.TripID == tripID &&
                        currentTripReport.Report.Type.Equals(reportTypeEnum))
                    {
                        report = currentTripReport;
                    }
                }
            } 
        }

        /// <summary>
        /// Gets the GUIID through GetReport, which throws for an ID found in neither the cache nor
        /// the database.
        /// </summary>
        public static int GetReportGUIID(int reportID)
        {
            if (!mInitialized)
                throw new Exception("Reports Manager not initialized");
            ReportDBData report;
            if (!GetReport(reportID, out report))
                return 0;
            return report.GUIID;
        }

        /// <summary>
        /// Returns the GUIID of the first cached report that corrects the given report row, or 0
        /// when none does. Only the cache is searched.
        /// </summary>
        public static int GetCorrectionReportGUIID(int reportID)
        {
            if (!mInitialized)
                throw new Exception("Reports Manager not initialized");
            lock (mCurrentTripReports)
            {
                foreach (ReportDBData reportDBData in mCurrentTripReports)
                {
                    if (reportDBData.OriginalReportID == reportID)
                    {
                        return reportDBData.GUIID;
                    }
                }
            } 
            return 0;
        }

        /// <summary>
        /// Searches the cache only. The result is always a new list, which is empty when nothing
        /// matches.
        /// </summary>
        public static void GetValidReportsOfType(int tripID, ReportTypeEnum reportTypeEnum, out List<ReportDBData> reports)
        {
            if (!mInitialized)
                throw new Exception("Reports Manager not initialized");
            reports = new List<ReportDBData>();
            lock (mCurrentTripReports)
            {
                foreach (ReportDBData currentTripReport in mCurrentTripReports)
                {
                    if (currentTripReport.TripID == tripID &&
                        currentTripReport.Report.Type.Equals(reportTypeEnum))
                    {
                        // Reports marked Corrected or Deleted are left out; only Data and
                        // Correction count as valid.
                        if (currentTripReport.DataTypeEnum==ReportDataTypeEnum.Data || 
                            currentTripReport.DataTypeEnum==ReportDataTypeEnum.Correction)
                        {
                            reports.Add(currentTripReport);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gets the operation's report IDs from the data access layer and loads each one with
        /// GetReport, keeping the ID order. Any ID that cannot be found throws, so no partial list
        /// is returned.
        /// </summary>
        public static List<ReportDBData> GetOperationReports(int operationID)
        {
            if (!mInitialized)
                throw new Exception("Reports Manager not initialized");
            List<ReportDBData> reports = new List<ReportDBData>();
            
            List<int> reportsIDs;
            if (!DataAccessManager.DataAccess.GetOperationReportsIDs(operationID, out reportsIDs))
                throw new Exception("Error getting operation reports");
            foreach (int reportID in reportsIDs)
            {
                ReportDBData report;
                if (!GetReport(reportID, out report))
                    throw new Exception("Error finding report Nº " + reportID);
                reports.Add(report);
            }
            return reports;
        }

        /// <summary>
        /// Flags every report linked to the operation as having invalid data and saves each one;
        /// nothing is resent. A null report list does nothing. There is no initialization check
        /// here, but UpdateReportInDB calls Initialize.
        /// </summary>
        public static void HandleOperationDataChanged(StockOperation operation)
        {
            if (operation.Reports!=null)
            {
                foreach (ReportDBData reportDBData in operation.Reports)
                {
                    reportDBData.DataIsInvalid = true;
                    UpdateReportInDB(reportDBData);
                }
            }
        }

        /// <summary>
        /// Asks the communications manager to resend the report's message and stores the returned
        /// ID as the report's MessageID, so later replies and failures are matched on the new ID.
        /// The report returns to WaitingForConfirmation and is saved. Its not-confirmed event is
        /// then withdrawn and a report-sent event is raised.
        /// </summary>
        public static void ResendReport(ReportDBData reportDBData)
        {
            string srcAddress = "";
            string msgInfo = Resources.ReportResend + ": " + reportDBData.Report.TypeAsString;
            int newMsgID = CommunicationsManager.Instance.ResendMessage(reportDBData.MessageID, MessageTypeEnum.Report, "", msgInfo, srcAddress);
            reportDBData.MessageID = newMsgID;
            reportDBData.DeliveryStateEnum = ReportDeliveryStateEnum.WaitingForConfirmation;
            UpdateReportInDB(reportDBData);

            string reportTitle = "Nº" + reportDBData.GUIID + " - " + reportDBData.Report.TypeAsString;
            AuditOperationManager.Insert(AuditOperationCode.Report_Resend, reportTitle);

            EventsManager.ReportSentEvents.DisableReportNotConfirmedEvent(reportDBData);
            EventsManager.ReportSentEvents.RaiseReportSentEvent(reportDBData);
        }

        /// <summary>
        /// Creates a time-stamped folder under folderRoot and writes one PDF per report into it.
        /// The folder name is LORVORIX_Export_, the local time in yyyy-MM-dd_HH'h'mm'm'ss's' form,
        /// then _Viagem and the trip ID padded to three digits; trip 7 gives a name ending in
        /// _Viagem007. A folder-creation error is logged and rethrown. Errors on single reports are
        /// logged, reported through ExportReportProgressChanged and skipped. Returns the created
        /// folder path.
        /// </summary>
        public static string ExportReportsToPDF(List<ReportDBData> reports, int tripID, string folderRoot)
        {
            folderRoot = folderRoot + "\\LORVORIX_Export_" + DateTime.Now.ToString("yyyy-MM-dd_HH'h'mm'm'ss's'") + "_Viagem" + tripID.ToString("000");
            try
            {
                Directory.CreateDirectory(folderRoot);
            }
            catch(Exception ex)
            {
                Logger.WriteError(ex);
                throw;
            }

            ReportExportOperation reportExportOperation = new ReportExportOperation();
            reportExportOperation.ExportDate = DateTime.UtcNow;
            reportExportOperation.TripID = tripID;
            reportExportOperation.User = UserManager.LoggedUser;
            reportExportOperation.Reports = reports;
            
            int reportCounter = 0;
            int progress = 0;
            foreach (ReportDBData reportDBData in reports)
            {
                reportCounter++;
                // Progress is the truncated share of reports handled so far: with three reports it
                // reads 33, 66 and then 100. An empty list never enters the loop, so the division
                // never runs with a zero count.
                progress = (int)((double)(100 * reportCounter) / reports.Count);
                // The GUIID is padded to three digits, so GUIID 5 gives Rel_Nº005_ followed by the
                // report type text.
                string fileName = "Rel_Nº" + reportDBData.GUIID.ToString("000") + "_" + reportDBData.Report.TypeAsString + ".pdf";
                try
                {
                    ViewAndPrintReportsForm viewAndPrintReportsForm = new ViewAndPrintReportsForm(reportDBData.Report, 
                                                                                                  true, 
                                                                                                  false, false);
                    string fullFileName = folderRoot + "\\" + fileName;
                    viewAndPrintReportsForm.ExportReportToPDF(fullFileName);
                    if (ExportReportProgressChanged != null)
                    {
                        ExportReportProgressChanged(fileName, progress, false, "");
                    }
                }
                catch (Exception ex)
                {
                    Logger.WriteError(ex);
                    if (ExportReportProgressChanged != null)
                    {
                        ExportReportProgressChanged(fileName, progress, true, ex.Message);
                    }
                }
            }
            
            // The audit entry and the export record are written after the loop and list all the
            // given reports, including any that failed.
            AuditOperationManager.Insert(AuditOperationCode.Reports_Export, reportExportOperation.ToString());
            ReportExportOperationMapper.Instance.Insert(reportExportOperation);
            return folderRoot;
        }

        /// <summary>
        /// Builds one .dat file directly in folderRoot, named like the PDF export folder, from the
        /// queued outbox messages of the given reports, serialized with the current protocol
        /// version. Reports without an outbox message are skipped, and an error is reported for
        /// them through ExportReportProgressChanged. The MTM ID written into the file comes from
        /// the first outbox message found. Returns folderRoot.
        /// </summary>
        public static string ExportSentReportsToBinary(List<ReportDBData> reports, int tripID, string folderRoot)
        {
            string binFile = folderRoot + "\\LORVORIX_Export_" + DateTime.Now.ToString("yyyy-MM-dd_HH'h'mm'm'ss's'") + "_Viagem" + tripID.ToString("000") + ".dat";

            ReportExportOperation reportExportOperation = new ReportExportOperation();
            reportExportOperation.ExportDate = DateTime.UtcNow;
            reportExportOperation.TripID = tripID;
            reportExportOperation.User = UserManager.LoggedUser;
            reportExportOperation.Reports = reports;

            int reportCounter = 0;
            int progress = 0;
            string reportName="";
            string errDescription = "";
            List<byte[]> binaryList = new List<byte[]>();
            int? MTMId = null;
            foreach (ReportDBData reportDBData in reports)
            {
                reportCounter++;
                // Uses the same truncated percentage as the PDF export.
                progress = (int)((double)(100 * reportCounter) / reports.Count);
                reportName = "Rel_Nº" + reportDBData.GUIID.ToString("000") + "_" + reportDBData.Report.TypeAsString;
                errDescription = "";
                try
                {
                    // Each outbox message found is cast to VesselMessage, both for its MTM ID and
                    // for its serialized bytes.
                    OutboxMessage outboxMessage = CommunicationsManager.Instance.GetOutboxMessageByID(reportDBData.MessageID);
                    if (outboxMessage != null)
                    {
                        //Get the MTM ID
                        if (MTMId == null)
                        {
                            MTMId = ((VesselMessage)outboxMessage).MTM_ID;
                        }   
                        byte[] reportData = ((VesselMessage)outboxMessage).Serialize(ReportsManager.CURRENT_PROTOCOL_VERSION);
                        binaryList.Add(reportData);
                    }
                    else
                    {
                        errDescription = "Relatório ainda não enviado";
                    }
                }
                catch(Exception ex)
                {
                    Logger.WriteError(ex);
                    errDescription = ex.Message;
                }
                finally
                {
                    // The progress event fires in finally, so each report is reported once whether
                    // it succeeded, had no outbox message or threw. error is true whenever
                    // errDescription was set.
                    if (ExportReportProgressChanged != null)
                    {
                        ExportReportProgressChanged(reportName, progress, !string.IsNullOrEmpty(errDescription), errDescription);
                    }
                }
            }

            try
            {
                // FileMode.Create overwrites an existing file with the same name. A write error is
                // logged and rethrown before the audit entry is written.
                using (FileStream stream = new FileStream(binFile, FileMode.Create, FileAccess.Write))
                {
                    //Pass the MTM_ID to the Batch Serializer
                    ReportSerializer.SerializeReports(binaryList, stream, MTMId.Value, tripID, ReportsManager.CURRENT_PROTOCOL_VERSION);
                }
            }
            catch (Exception ex)
            {
                Logger.WriteError(ex);
                throw;
            }

            AuditOperationManager.Insert(AuditOperationCode.Reports_Export, reportExportOperation.ToString());
            ReportExportOperationMapper.Instance.Insert(reportExportOperation);
            return folderRoot;
        }

        /// <summary>
        /// Reloads the current trip's visible reports from the database and swaps them into the
        /// existing cache list under its lock, so the list object that other methods lock on stays
        /// the same. The cache is replaced even when some report data failed to load, and the
        /// return value reports whether that happened. Without a current trip, nothing changes and
        /// the method returns true.
        /// </summary>
        public static bool ReloadReports()
        {
            if (!TripManager.HasCurrentTrip())
                return true;
            List<ReportDBData> reports;
            bool loaded = GetReportsFromDB(TripManager.CurrentTrip, out reports);
            lock (mCurrentTripReports)
            {
                mCurrentTripReports.Clear();
                mCurrentTripReports.AddRange(reports);
            }
            return loaded;
        }
        #region Event Handlers
        
        /// <summary>
        /// On a user switch the cache is reloaded, because which reports are visible depends on the
        /// logged user's role. A failed reload throws ApplicationException back to whoever raised
        /// the login event.
        /// </summary>
        private static void UserManager_UserLoginEvent(object sender, UserManager.UserLoginEventArgs e)
        {
            if( e.IsSwitchUser )
            {
                if (!ReloadReports())
                {
                    throw new ApplicationException(Resources.ErrorReloadingReports);
                }
            }
        }
        
        #endregion
    }
}
