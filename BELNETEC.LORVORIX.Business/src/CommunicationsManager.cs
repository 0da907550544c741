using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Security;
using BELNETEC.Utilities;
using BELNETEC.LORVORIX.Model.Messages;
using System.Xml.Serialization;

using GALBEVIK.Communication.Logic.Bluebox.Commands;
using GALBEVIK.LORVORIX.Protocol.Messages;
using GALBEVIK.Communication.Logic;
using GALBEVIK.Communication.Logic.CommFactories;
using System.Collections;
using GALBEVIK.LORVORIX.Protocol.Messages.Base;
using GALBEVIK.Communication.Channel.Utilities;
using BELNETEC.LORVORIX.Model;
using BELNETEC.LORVORIX.Protocol.Model;

namespace BELNETEC.LORVORIX.Business
{
    #region Communication Manager

    /// <summary>
    /// A singleton that holds the outbox and sent lists, runs the send worker, and sends comm logic
    /// events on to the logbook. lockObject guards both message lists and message state changes.
    /// </summary>
    public class CommunicationsManager : ISynchronizeInvoke
    {
        #region Delegates

        public delegate void PCAndCommDateTimeDiffEventHandler(DateTime commUTC, DateTime pcUTC);
        public delegate void AsyncOperationExceptionEventHandler(object sender, Exception ex);
        public delegate void GPSReportEventHandler(Interface.GPS_Report report);
        public delegate void CCIResponseMessageReceived(Message msg, int originalMessageID);
        public delegate void CCIMessageReceived(Message msg);
        public delegate void EGCMessageEventHandler(string msgContents);
        public delegate void MessageNotDeliveredDelegate(OutboxMessage msg, MessageNotDeliveredReason reason);
        public delegate void MessageDelegate(OutboxMessage msg);

        #endregion

        public class CommunicationsManagerException : ApplicationException
        {
            public CommunicationsManagerException(string message) : base(message) { }
            public CommunicationsManagerException(string message, Exception innerException) : base(message, innerException) { }
        }
        public class CommunicationsManagerNotInitException : CommunicationsManagerException
        {
            public CommunicationsManagerNotInitException() : base("Communication Manager not initialized.") { }
        }
        public class CommunicationsManagerResendOfNotSentMessageException : CommunicationsManagerException
        {
            public CommunicationsManagerResendOfNotSentMessageException() : base("Communication Manager: Resend of a not sent message.") { }
        }

        private const int MaxTimeForLastGPSReportMin = 15;
        private const int MaxLogsListItems = 1000;
        private const int MaxPCAndCommDateTimeDiffM = 1;
        private const string SettingsFile = "CommunicationManagerConfig.xml";

        /// <summary>
        /// Occurs when communications manager gets initialized
        /// </summary>
        public event EventHandler CommunicationManagerInitializedEvent;

        protected void OnCommunicationManagerInitializedEvent(object sender)
        {
            EventsUtils.RaiseEventOnUIThread(CommunicationManagerInitializedEvent, sender, EventArgs.Empty);
        }

        /// <summary>
        /// Happens when there is an async. operation exception
        /// </summary>
        public event AsyncOperationExceptionEventHandler AsyncOperationExceptionEvent;

        protected void OnAsyncOperationExceptionEventHandler(object sender, Exception ex)
        {
            EventsUtils.RaiseEventOnUIThread(AsyncOperationExceptionEvent, sender, ex);
        }

        ISynchronizeInvoke syncInvoke;

        bool init = false;

        CommunicationsManagerConfig connConfig = null;

        int mtmID = -1;

        AbstractCommLogic commLogic = null;

        string pfxFilePath;
        SecureString pfxPassword;
        int msgIDCount = 0;

        EventHandler connectionDoneEventHandler;
        GPSDataReceivedEventHandler gpsDataReceivedEventHandler;
        GPSDataReceivedEventHandler asyncGetGPSDataDoneEventHandler;
        MessageReceivedEventHandler messageReceivedEventHandler;
        TextMessageReceivedEventHandler egcMessageReceivedEventHandler;
        MessageSendStatusUpdatedEventHandler messageSendStatusUpdatedEventHandler;
        StateDescriptionChangedEventHandler stateDescriptionChangedEventHandler;
        ExceptionEventHandler exceptionEventHandler;
        MessageNotDeliveredEventHandler messgaeNotDeliveredEventHandler;
        EventHandler connectionDroppedEventHandler;

        BindingListView<OutboxMessage> viewOutboxMessages = null;
        BindingListView<OutboxMessage> viewSentMessages = null;
        ListViews<OutboxMessage> outboxMessages = null;
        ListViews<OutboxMessage> sentMessages = null;
        BindingList<string> eventsList = new BindingList<string>();
        BindingList<string> errorsList = new BindingList<string>();
        BackgroundWorker sendMessagesWorker = new BackgroundWorker();
        BackgroundWorker getMTMIDWorker = new BackgroundWorker();

        /// <summary>
        /// Auto-reset handle set only by the send worker when it exits, and waited on by Close.
        /// </summary>
        EventWaitHandle workerWaitExit = new EventWaitHandle(false, EventResetMode.AutoReset);

        object lockObject = new object();

        /// <summary>
        /// Bluebox GPS last report to associate to activity logs when sending messages 
        /// </summary>
        GPSData lastGPSRep = null;
        /// <summary>
        /// UTC receive time of lastGPSRep, taken from the PC clock, not from the GPS data.
        /// </summary>
        DateTime lastGPSRepDate;

        /// <summary>
        /// To check PC and Communication system date/time difference
        /// on GPD data received events if the system date time have changed
        /// to set it outdated, the input time is from communication system
        /// and the pc time from desktop
        /// </summary>
        bool checkPCAndCommDateTimeDiff = true;

        /// <summary>
        /// The time of last position that was sent by the mobile device
        /// </summary>
        DateTime lastTimePositionSent = DateTime.Now;

        #region Events

        /// <summary>
        /// Occurs when received a CCI response message
        /// </summary>
        public event CCIResponseMessageReceived OnCCIResponseMessageReceived;
        public event CCIMessageReceived OnCCIMessageReceived;
        /// <summary>
        /// occors when received a EGC message event
        /// </summary>
        public event EGCMessageEventHandler EGCMessageEvent;
        /// <summary>
        /// occors when received a GPS report message event
        /// </summary>
        public event GPSReportEventHandler GPSReportEvent;
        /// <summary>
        /// occurs when a message isn not delivered to recevier
        /// must check for communications errors
        /// </summary>
        public event MessageNotDeliveredDelegate MessageNotDeliveredEvent;
        /// <summary>
        /// occurs when a message is delivered to recevier
        /// </summary>
        public event MessageDelegate MessageDeliveredEvent;
        /// <summary>
        /// occurs when a response message for a sent message is received
        /// </summary>
        public event MessageDelegate MessageConfirmedEvent;

        public event MessageDelegate SendingMessage;
        protected void OnSendingMessage(OutboxMessage msg)
        {
            EventsUtils.RaiseEventOnUIThread(SendingMessage, msg);
        }

        /// <summary>
        /// Happens when the list of status updates is updated
        /// </summary>
        public event EventHandler EventsListUpdatedEvent;

        /// <summary>
        /// Happens when the list of communications errors is updated
        /// </summary>
        public event EventHandler ErrorsListUpdatedEvent;

        /// <summary>
        /// Happens when pc and communication date time diff are big
        /// </summary>
        public event PCAndCommDateTimeDiffEventHandler PCAndCommDateTimeBigDiffEvent;

        #endregion

        #region Constructor

        protected CommunicationsManager()
        {
            viewOutboxMessages = new BindingListView<OutboxMessage>();
            viewSentMessages = new BindingListView<OutboxMessage>();

            //containing view lists
            outboxMessages = new ListViews<OutboxMessage>(ref viewOutboxMessages);
            sentMessages = new ListViews<OutboxMessage>(ref viewSentMessages);

            //disable add new item in list
            viewOutboxMessages.AllowNew = false;
            viewSentMessages.AllowNew = false;

            //disable edit item in list
            viewOutboxMessages.AllowEdit = false;
            viewSentMessages.AllowEdit = false;

            //make sure communications directory exist
            if (!Directory.Exists(CommConfigsFolderPath))
            {
                Directory.CreateDirectory(CommConfigsFolderPath);
            }

            string connConfigFile = SettingsFile;

            // CommConfigsFolderPath always ends in "\Communications", so this condition always
            // holds and the config file sits in that folder.
            if (!string.IsNullOrEmpty(CommConfigsFolderPath))
            {
                connConfigFile = CommConfigsFolderPath + "\\" + connConfigFile;
            }

            AbstractConfig c = new CommunicationsManagerConfig();
            AbstractConfig.LoadData(connConfigFile, ref c);
            connConfig = (CommunicationsManagerConfig)c;

            //create by default a communication system GUID if not defined
            if (string.IsNullOrEmpty(connConfig.TempCommGUID))
            {
                connConfig.TempCommGUID = Guid.NewGuid().ToString();
                connConfig.SaveDataToLoadedFile();
            }

            //get temp communication system GUID
            systemGUIDForComm = connConfig.TempCommGUID;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Initializes Communication Manager singleton
        /// </summary>
        public void Initialize(ISynchronizeInvoke syncInvoke, string pfxCertificatePath, SecureString pfxCertificatePassword)
        {
            try
            {
                if (init)
                {
                    throw new InvalidOperationException("Communications Manager already initialized.");
                }

                if (syncInvoke == null)
                {
                    throw new ArgumentNullException("syncInvoke");
                }

                this.syncInvoke = syncInvoke;
                this.pfxFilePath = pfxCertificatePath;
                this.pfxPassword = pfxCertificatePassword;

                // Handlers must exist before InitCommLogic, which attaches them to the new logic.
                connectionDoneEventHandler = new EventHandler(commLogic_ConnectionDoneEvent);
                gpsDataReceivedEventHandler = new GPSDataReceivedEventHandler(commLogic_GPSDataReceivedEvent);
                asyncGetGPSDataDoneEventHandler = new GPSDataReceivedEventHandler(commLogic_GPSDataReceivedEvent);
                messageReceivedEventHandler = new MessageReceivedEventHandler(commLogic_MessageReceivedEvent);
                egcMessageReceivedEventHandler = new TextMessageReceivedEventHandler(commLogic_EGCMessageReceivedEvent);
                messageSendStatusUpdatedEventHandler = new MessageSendStatusUpdatedEventHandler(commLogic_MessageSendStatusUpdatedEvent);
                stateDescriptionChangedEventHandler = new StateDescriptionChangedEventHandler(commLogic_StateDescriptionChangedEvent);
                exceptionEventHandler = new ExceptionEventHandler(commLogic_ExceptionEvent);
                messgaeNotDeliveredEventHandler = new MessageNotDeliveredEventHandler(commLogic_MessgaeNotDelivered);
                connectionDroppedEventHandler = new EventHandler(commLogic_ConnectionDropped);

                InitCommLogic(pfxCertificatePath, pfxCertificatePassword);

                sendMessagesWorker.WorkerSupportsCancellation = true;
                sendMessagesWorker.WorkerReportsProgress = true;
                sendMessagesWorker.DoWork += new DoWorkEventHandler(sendMessagesWorker_DoWork);
                sendMessagesWorker.ProgressChanged += new ProgressChangedEventHandler(sendMessagesWorker_ProgressChanged);
                // The send loop starts before init is set. Its first pass only reads commLogic and
                // the outbox, which are already set up.
                sendMessagesWorker.RunWorkerAsync();

                getMTMIDWorker.DoWork += new DoWorkEventHandler(GetMTMIDWorker_DoWork);

                // Set only after every step succeeded. If any step fails, a later call fails the
                // not-initialized check instead of finding a partial setup.
                init = true;

                OnCommunicationManagerInitializedEvent(this);
            }
            catch (Exception ex)
            {
                throw new CommunicationsManagerException(Resources.CommManagerInitError, ex);
            }
        }

        /// <summary>
        /// Load messages from the data base
        /// </summary>
        public void LoadMessages()
        {
            if (!init)
            {
                throw new CommunicationsManagerNotInitException();
            }

            List<OutboxMessage> dbMessages = BELNETEC.LORVORIX.DataAccess.DataMappers.OutboxMessageMapper.Instance.LoadAll();

            foreach (OutboxMessage m in dbMessages)
            {
                // Messages loaded from the database use their row ID as MessageID, matching the
                // IDs SendMessage assigns when a database is defined.
                m.MessageID = m.ID;
            }

            // Messages still in NotSentToCommLogic state go back to the outbox to be sent again. Every other
            // state, including SentToCommLogic, is treated as already handed to the channel.
            List<OutboxMessage> outboxTmp = dbMessages.FindAll(delegate(OutboxMessage msg) { return msg.MsgSentState == OutboxMessage.SentMessageState.NotSentToCommLogic; });
            List<OutboxMessage> sentTmp = dbMessages.FindAll(delegate(OutboxMessage msg) { return msg.MsgSentState != OutboxMessage.SentMessageState.NotSentToCommLogic; });

            lock (lockObject)
            {
                outboxMessages.AddRange(outboxTmp);
                sentMessages.AddRange(sentTmp);
            }
        }

        /// <summary>
        /// Reset/Configure comm logic.
        /// To call when config was changed
        /// </summary>
        public void ResetCommLogic(int mtmID, string systemGUIDForComm)
        {
            // The new MTM ID and GUID apply in memory only. The GUID is not written back to the
            // config file.
            this.mtmID = mtmID;
            this.systemGUIDForComm = systemGUIDForComm;

            ResetCommLogic();
        }

        /// <summary>
        /// Reset/Configure comm logic.
        /// To call when config was changed
        /// </summary>
        public void ResetCommLogic()
        {
            if (!init)
            {
                throw new CommunicationsManagerNotInitException();
            }

            //remember events
            AbstractCommLogic tmp = commLogic;

            //close previous comm logic and release probably locked resources
            if (commLogic != null)
            {
                // The old logic is closed before the new one is built, because both may try to
                // open the same serial or Bluetooth resource.
                commLogic.Close();
            }

            //set new comm logic
            InitCommLogic(pfxFilePath, pfxPassword);

            if (tmp != null)
            {
                //set events from previous comm logic
                commLogic.CopyEventsHandlers(tmp);
                // Handlers are cleared from the old instance after copying, so a late event from
                // the closed logic cannot reach subscribers twice.
                tmp.ClearAllEventsHandlers();
            }

            //update last query for new inbox messages
            BlueboxCommLogic _blueBoxlogic = commLogic as BlueboxCommLogic;
            if (_blueBoxlogic != null)
            {
                _blueBoxlogic.ResetLastCheckForNewMsgsDateTime();
            }
        }

        /// <summary>
        /// Close/Release resources
        /// </summary>
        public void Close()
        {
            // Close does nothing before Initialize, so it is safe to call during any shutdown.
            if (!init)
            {
                return;
            }

            sendMessagesWorker.CancelAsync();
            // Waits for the send loop to finish its current pass, which can include up to a
            // one-second sleep, before the channel is disconnected. This keeps the worker from
            // calling a closed commLogic.
            workerWaitExit.WaitOne();

            commLogic.Disconnect();
            commLogic.Close();
        }

        /// <summary>
        /// Get a message with specified ID
        /// </summary>
        /// <param name="messageID">message ID</param>
        /// <returns></returns>
        public OutboxMessage GetOutboxMessageByID(int messageID)
        {
            lock (lockObject)
            {
                OutboxMessage msg = null;

                // The outbox is searched first, so a message moved between lists mid-resend is
                // still found.
                msg = outboxMessages.Find(delegate(OutboxMessage x) { return x.MessageID == messageID; });

                if (msg != null)
                {
                    return msg;
                }

                msg = sentMessages.Find(delegate(OutboxMessage x) { return x.MessageID == messageID; });

                if (msg != null)
                {
                    return msg;
                }

                return null;
            }
        }

        /// <summary>
        /// Send a message
        /// </summary>
        /// <param name="messageTypeEnum">message data type</param>
        /// <param name="msgDesc">message description</param>
        /// <param name="payloadData">payload data to send. The maximum size is given by the property ICommLogic.CommCapabilities.MaximumDataPayloadSize</param>
        /// <param name="requestACK">The request acknowledge flag</param>
        /// <returns>Message identifier</returns>
        public int SendMessage(MessageTypeEnum messageTypeEnum, string msgDesc, BitArray payloadData, bool requestACK)
        {
            //Old method, keeps the same signature to don't break other code, but uses a new with more parameters inside, as new parameter without value is seted a string empty
            return SendMessage(messageTypeEnum, "", msgDesc, payloadData, requestACK, "", 0);
        }

        /// <summary>
        /// Send a message
        /// </summary>
        /// <param name="messageTypeEnum">message data type</param>
        /// <param name="msgDesc">message description</param>
        /// <param name="payloadData">payload data to send. The maximum size is given by the property ICommLogic.CommCapabilities.MaximumDataPayloadSize</param>
        /// <param name="requestACK">The request acknowledge flag</param>
        /// <returns>Message identifier</returns>
        public int SendMessage(MessageTypeEnum MessageTypeEnum, string msgText, string msgDesc, BitArray payloadData, bool requestACK, string msg_area, int fatherID = 0)
        {
            try
            {
                if (!init)
                {
                    throw new CommunicationsManagerNotInitException();
                }

                // An empty payload is rejected the same way as a null one.
                if (payloadData == null || payloadData.Count == 0)
                {
                    throw new ArgumentNullException("payloadData");
                }

                //if there used last GPS position (or no GPS position
                //because bluebox doesn't have fix)
                //checks PC and communication system time deviation.
                //if bigger than some minutes occurs PCAndCommDateTimeBigDiffEvent
                AsyncCheckPCDateTime();

                double lat = 0;
                double lon = 0;

                DateTime messageDateTime;

                //get last GPS position, if more than 15 min has changed
                //get new one from system
                if (lastGPSRep != null)
                {
                    // A stored fix counts only if it arrived less than 15 minutes ago. Past that,
                    // lat and lon stay 0 and the message time falls back to the current UTC time.
                    // For example, a fix received 20 minutes ago is ignored.
                    TimeSpan timeFromLastRepPos = DateTime.UtcNow - lastGPSRepDate;

                    if (timeFromLastRepPos.TotalMinutes < MaxTimeForLastGPSReportMin)
                    {
                        GPSData gpsData = lastGPSRep;
                        lat = gpsData.Latitude;
                        lon = gpsData.Longitude;
                        // When a recent fix is used, the message time is the GPS UTC time, not the
                        // PC clock. This keeps the position and the time from the same source.
                        messageDateTime = gpsData.UTC;
                    }
                    else
                    {
                        messageDateTime = DateTime.Now.ToUniversalTime();
                    }
                }
                else
                {
                    messageDateTime = DateTime.Now.ToUniversalTime();
                }

                OutboxMessage msg = new OutboxMessage();

                //message parameters
                msg.MessageType = MessageTypeEnum;
                msg.MsgText = msgText;
                msg.MsgDesc = msgDesc;
                msg.PayloadData = payloadData;
                msg.RequestACK = requestACK;
                msg.MsgArea = msg_area;
                msg.FatherID = fatherID;

                //message GPS position and trip
                msg.Latitude = lat;
                msg.Longitude = lon;
                msg.DateHour = messageDateTime;
                msg.LastResendDateHour = messageDateTime;
                msg.TripID = TripManager.CurrentTripID;

                //save message on DB and in outbox collection
                //all needs so treat opened/saved as an atomic op.
                lock (lockObject)
                {
                    if (BELNETEC.LORVORIX.DataAccess.DataMappers.OutboxMessageMapper.Instance.IsDBConnectionDefined)
                    {
                        // With a database, the ID comes from the inserted row. Without one, IDs
                        // come from an in-memory counter that starts at 0 each run, and ID mirrors
                        // MessageID so lookups by ID still work.
                        msg.MessageID = (int)BELNETEC.LORVORIX.DataAccess.DataMappers.OutboxMessageMapper.Instance.Insert(msg);
                    }
                    else
                    {
                        msg.MessageID = msgIDCount++;
                        msg.ID = msg.MessageID;
                    }

                    outboxMessages.Add(msg);
                }

                OnSendingMessage(msg);

                return msg.MessageID;
            }
            catch (Exception ex)
            {
                Logger.WriteError(ex);
                throw new CommunicationsManagerException(Resources.CommManagerErrorSendingMsg, ex);
            }
        }

        /// <summary>
        /// Resend a message
        /// </summary>
        /// <param name="messageID"></param>
        /// <param name="msgDesc"></param>
        /// <returns>Message identifier</returns>
        public int ResendMessage(int messageID, MessageTypeEnum MessageTypeEnum, string msgText, string msgDesc, string msg_area, int fatherID = 0)
        {
            try
            {
                if (!init)
                {
                    throw new CommunicationsManagerNotInitException();
                }

                //check for PC and communication system date time difference > some minutes
                AsyncCheckPCDateTime();

                OutboxMessage msg = GetOutboxOrSentMessage(messageID);

                if (msg == null)
                {
                    throw new ArgumentException("Message not found to resend", "messageID");
                }

                // Only messages that have left the NotSentToCommLogic state can be resent. A message still
                // queued would otherwise be added to the outbox twice.
                if (msg.MsgSentState == OutboxMessage.SentMessageState.NotSentToCommLogic)
                {
                    throw new CommunicationsManagerResendOfNotSentMessageException();
                }

                lock (lockObject)
                {
                    msg.MessageType = MessageTypeEnum;
                    msg.MsgText = msgText;
                    msg.MsgDesc = msgDesc;
                    msg.MsgArea = msg_area;
                    msg.FatherID = fatherID;

                    //this date time is now used to check if message was sent to CCI or not
                    msg.LastResendDateHour = DateTime.UtcNow;

                    msg.MsgSentState = OutboxMessage.SentMessageState.NotSentToCommLogic;

                    BELNETEC.LORVORIX.DataAccess.DataMappers.OutboxMessageMapper.Instance.Update(msg);

                    // The message is added to the outbox before it is removed from sent. Under the
                    // lock it is never missing from both lists, and GetOutboxMessageByID still
                    // finds it.
                    outboxMessages.Add(msg);
                    sentMessages.Remove(msg);
                }

                OnSendingMessage(msg);

                return msg.MessageID;
            }
            catch (Exception ex)
            {
                Logger.WriteError(ex);
                throw new CommunicationsManagerException(Resources.CommManagerErrorSendingMsg, ex);
            }
        }

        /// <summary>
        /// Checks if it is possible to cancel messages sending on process
        /// returns true if all requirements are meet
        /// </summary>
        /// <returns></returns>
        public bool CanCancelSendingMessagesInWaitingState()
        {
            try
            {
                if (!init)
                {
                    throw new CommunicationsManagerNotInitException();
                }

                // False when the channel cannot cancel posted messages, whatever the message
                // states are.
                if (!commLogic.CommCapabilities.CancelPostMessage)
                {
                    return false;
                }

                lock (lockObject)
                {
                    //if a message waiting ACK
                    if (sentMessages.Find(x => x.MsgSentState == OutboxMessage.SentMessageState.CommLogicWaiting) != null)
                    {
                        return true;
                    }

                    return false;
                }
            }
            catch (Exception ex)
            {
                Logger.WriteError(ex);
                throw new CommunicationsManagerException("Error checking if is possible to cancel sending messages in waiting state.", ex);
            }
        }

        /// <summary>
        /// Cancel the messages sending that are on process
        /// </summary>
        public void CancelSendingMessagesInWaitingState()
        {
            try
            {
                if (!init)
                {
                    throw new CommunicationsManagerNotInitException();
                }

                lock (lockObject)
                {
                    // Checking again under the lock keeps the set of CommLogicWaiting messages from
                    // changing between the check and the cancel loop. The nested lock is allowed
                    // because Monitor locks can be re-entered on the same thread.
                    if (!CanCancelSendingMessagesInWaitingState())
                    {
                        return;
                    }

                    List<OutboxMessage> tmpMsgsToResend = sentMessages.FindAll(x => x.MsgSentState == OutboxMessage.SentMessageState.CommLogicWaiting);

                    foreach (OutboxMessage msg in tmpMsgsToResend)
                    {
                        // Cancels by channel message ID, so this has effect only for messages that
                        // already got one from commLogic.SendMessage. The message state is not
                        // changed here.
                        commLogic.CancelPostMessage(msg.CommChannelMsgID);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.WriteError(ex);
                throw new CommunicationsManagerException("Error canceling sending messages in waiting state.", ex);
            }
        }

        #endregion

        private void InitCommLogic(string pfxCertificatePath, SecureString pfxCertificatePassword)
        {
            var blueboxType = connConfig.BlueboxType;
            var blueboxConnectionType = connConfig.BlueboxConnectionType;

            var configClient = GALBEVIK.Communication.Channel.Utilities.ConfigurationsClient.BlueboxMobileFlt1;
            configClient = GALBEVIK.Communication.Channel.Utilities.ConfigurationsClient.BlueboxMobileFlt2;


            //Because Bluebox have a cleaning process for only applies commands to the Bluebox
            //when there is no sending messages, updates in other types of communications
            //like the Navigator need to be done clean when there is any type of communications available
            //The Bluebox as the Navigator commands updates affect the behavior of each device

            if (blueboxType == CommunicationsManagerConfig.BlueboxTypeEnum.MTX)
            {
                if (blueboxConnectionType == CommunicationsManagerConfig.ConnectionType.RS232)
                {
                    commLogic = BlueboxRS232Factory.Instance.CreateCommunicationLogic(CommConfigsFolderPath, pfxCertificatePath, pfxCertificatePassword, configClient);
                }
                else if (blueboxConnectionType == CommunicationsManagerConfig.ConnectionType.Bluetooth)
                {
                    commLogic = BlueboxBluetoothFactory.Instance.CreateCommunicationLogic(CommConfigsFolderPath, pfxCertificatePath, pfxCertificatePassword, configClient);
                }
                else if (blueboxConnectionType == CommunicationsManagerConfig.ConnectionType.WiFi)
                {
                    commLogic = BlueboxEthernetFactory.Instance.CreateCommunicationLogic(CommConfigsFolderPath, pfxCertificatePath, pfxCertificatePassword, configClient);
                }
                else
                {
                    throw new ApplicationException("Not selected or not supported the Bluebox connection type.");
                }
            }
            else if (blueboxType == CommunicationsManagerConfig.BlueboxTypeEnum.M4X)
            {
                if (blueboxConnectionType == CommunicationsManagerConfig.ConnectionType.RS232)
                {
                    commLogic = BlueboxM4XRS232Factory.Instance.CreateCommunicationLogic(CommConfigsFolderPath, pfxCertificatePath, pfxCertificatePassword, configClient);
                }
                else if (blueboxConnectionType == CommunicationsManagerConfig.ConnectionType.WiFi)
                {
                    commLogic = BlueboxM4XEthernetFactory.Instance.CreateCommunicationLogic(CommConfigsFolderPath, pfxCertificatePath, pfxCertificatePassword, configClient);
                }
                else
                {
                    throw new ApplicationException("Not selected or not supported the Bluebox connection type.");
                }
            }
            else
            {
                throw new ApplicationException("Not selected or not supported the Bluebox type.");
            }

            //buelbox state automatic updates
            commLogic.Config.AutoGetBatteryStatus = false;
            commLogic.Config.AutoGetBlueboxStatus = false;
            commLogic.Config.AutoGetMiniCStatus = false;

            //set already defined events
            commLogic.ConnectionDoneEvent += connectionDoneEventHandler;
            commLogic.GPSDataReceivedEvent += gpsDataReceivedEventHandler;
            commLogic.AsyncGetGPSDataDoneEvent += asyncGetGPSDataDoneEventHandler;
            commLogic.MessageReceivedEvent += messageReceivedEventHandler;
            commLogic.EGCMessageReceivedEvent += egcMessageReceivedEventHandler;
            commLogic.MessageSendStatusUpdatedEvent += messageSendStatusUpdatedEventHandler;
            commLogic.StateDescriptionChangedEvent += stateDescriptionChangedEventHandler;
            commLogic.ExceptionEvent += exceptionEventHandler;
            commLogic.MessageNotDeliveredEvent += messgaeNotDeliveredEventHandler;
            commLogic.ConnectionDroppedEvent += connectionDroppedEventHandler;
        }

        /// <summary>
        /// Gets a message in sent for a specific message ID
        /// </summary>
        /// <param name="msgID"></param>
        /// <returns></returns>
        private OutboxMessage GetSentMessage(int msgID)
        {
            lock (lockObject)
            {
                OutboxMessage retVal = null;

                foreach (OutboxMessage sentMsg in sentMessages)
                {
                    if (sentMsg.ID == msgID)
                    {
                        retVal = sentMsg;
                        break;
                    }
                }

                return retVal;
            }
        }

        /// <summary>
        /// Gets a message in sent for a specific comm channel message ID
        /// </summary>
        /// <param name="commChannelMsgID"></param>
        /// <returns></returns>
        private OutboxMessage GetSentMessageByCommChannelMsgID(long commChannelMsgID)
        {
            lock (lockObject)
            {
                OutboxMessage retVal = null;

                foreach (OutboxMessage sentMsg in sentMessages)
                {
                    if (sentMsg.CommChannelMsgID == commChannelMsgID)
                    {
                        retVal = sentMsg;
                        break;
                    }
                }

                return retVal;
            }
        }

        /// <summary>
        /// Gets a message in sent collection or in outbox for a specific message ID
        /// </summary>
        /// <param name="msgID"></param>
        /// <returns></returns>
        private OutboxMessage GetOutboxOrSentMessage(long msgID)
        {
            lock (lockObject)
            {
                // The sent list is searched first. Lookups by ID use the database row ID, not
                // MessageID.
                OutboxMessage retVal = GetSentMessage((int)msgID);

                if (retVal != null)
                {
                    return retVal;
                }

                foreach (OutboxMessage msg in outboxMessages)
                {
                    if (msg.ID == msgID)
                    {
                        retVal = msg;
                        break;
                    }
                }

                return retVal;
            }
        }

        /// <summary>
        /// Gets a message in sent collection or in outbox for a specific comm channel message ID
        /// </summary>
        /// <param name="commChannelMsgID"></param>
        /// <returns></returns>
        private OutboxMessage GetOutboxOrSentMessageByCommChannelMsgID(long commChannelMsgID)
        {
            lock (lockObject)
            {
                OutboxMessage retVal = GetSentMessageByCommChannelMsgID(commChannelMsgID);

                if (retVal != null)
                {
                    return retVal;
                }

                foreach (OutboxMessage msg in outboxMessages)
                {
                    if (msg.CommChannelMsgID == commChannelMsgID)
                    {
                        retVal = msg;
                        break;
                    }
                }

                return retVal;
            }
        }

        /// <summary>
        /// Handle information received to a sent message.
        /// Response messages are handed by this method.
        /// </summary>
        /// <param name="message"></param>
        /// <param name="originalMessageID"></param>
        /// <returns></returns>
        private bool HandleCCIMessageResponseReceived(Message message, int originalMessageID, MessageTypeEnum msgType, DateTime received)
        {
            lock (lockObject)
            {
                //get original message
                OutboxMessage msg = GetOutboxOrSentMessage(originalMessageID);

                if (msg == null)
                {
                    string errorMsg = string.Format("Message response received for unexpected message ID: {0}, message type: {1}, message received date / time: {2}",
                        originalMessageID, msgType.ToString(), received.ToString());

                    Logger.WriteError(errorMsg);

                    return false;
                }

                //validate if confirm of message send
                //only with send sucess from CCI to satellite
                if (message is CCIReportResponseMessage &&
                    ((CCIReportResponseMessage)message).ErrorCodeEnum == CCIReportResponseErrorCodeEnum.CCIMessageNotYetSentToDestination)
                {
                    msg.MessageSentConfirmedOnlyInCCI = true;
                }
                else
                {
                    msg.MessageSentConfirmedOnlyInCCI = false;
                }

                // Confirmed is final. The status handler ignores later channel updates for
                // messages in this state.
                msg.MsgSentState = OutboxMessage.SentMessageState.Confirmed;

                //update message in database
                if (BELNETEC.LORVORIX.DataAccess.DataMappers.OutboxMessageMapper.Instance.IsDBConnectionDefined)
                {
                    BELNETEC.LORVORIX.DataAccess.DataMappers.OutboxMessageMapper.Instance.Update(msg);
                }
            }

            // Subscribers are called outside the state update lock, but after the new state is
            // saved.
            if (OnCCIResponseMessageReceived != null)
            {
                OnCCIResponseMessageReceived(message, originalMessageID);
            }

            if (MessageConfirmedEvent != null)
            {
                lock (lockObject)
                {
                    // The message is looked up again because the first reference left scope with
                    // the earlier lock. MessageConfirmedEvent is raised while holding lockObject,
                    // so its handlers must not wait on another thread that needs this lock.
                    OutboxMessage msg = GetOutboxOrSentMessage(originalMessageID);

                    if (msg != null)
                    {
                        MessageConfirmedEvent(msg);
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Handles the chat message received
        /// </summary>
        /// <param name="message"></param>
        /// <param name="messageID"></param>
        private void HandleChatMessageReceived(ChatMessage message, int messageID)
        {
            //set message ID
            message.ID = messageID;

            //send chat response message
            ChatResponseMessage responseMessage = new ChatResponseMessage(CCIReportResponseErrorCodeEnum.None, null, messageID);

            try
            {
                // The delivery confirmation is queued before subscribers see the chat. If queuing
                // fails, the exception is rethrown and the chat is not passed on.
                SendMessage(MessageTypeEnum.ChatResponse, "", Resources.TextMessageDeliveryConf, responseMessage.Serialize(), false, "", 0);
            }
            catch (Exception ex)
            {
                Logger.WriteError("Error sending chat response message", ex);
                throw;
            }

            //inform received message
            if (OnCCIMessageReceived != null)
            {
                OnCCIMessageReceived(message);
            }
        }

        private void HandleDBVersionRequestMessage(DBVersionMessage message)
        {
            int mobDBEntitiesVersion = DataAccess.DataAccess.GetDataBaseEntitiesStructureVersion();
            int mtmDBEntitiesVersion = ApplicationUserSettings.EntitiesDBDataVersion;

            // GetEntryAssembly can return null when the entry point is not managed code. The
            // reported version is the running application's, not this library's.
            var lorvorixAssemblyInfo = System.Reflection.Assembly.GetEntryAssembly();
            var lorvorixAssemblyVersion = lorvorixAssemblyInfo.GetName().Version;
            DBVersionResponseMessage responseMessage = new DBVersionResponseMessage(mobDBEntitiesVersion, mtmDBEntitiesVersion, lorvorixAssemblyVersion);

            try
            {
                SendMessage(MessageTypeEnum.DBVersionResponse, "", Resources.DBVersionResponse, responseMessage.Serialize(), false, "", 0);
            }
            catch (Exception ex)
            {
                Logger.WriteError("Error sending DB version response message", ex);
                throw;
            }
        }

        private void HandleDBEntitiesUpdateDataMessage(BitArray payload)
        {
            UpdatesManager.Instance.NewEntitiesDBUpdate(payload);
        }

        /// <summary>
        /// Removes the oldest entries from the events list when it grows too large
        /// </summary>
        private void CheckEventsListSize()
        {
            // Once the list passes 1000 items, the 100 oldest are removed as one batch. For
            // example, 1001 items become 901.
            if (eventsList.Count > MaxLogsListItems)
            {
                try
                {
                    // List change events are switched off so bound controls do not redraw once for
                    // each removal. If a removal throws, RaiseListChangedEvents stays false.
                    eventsList.RaiseListChangedEvents = false;

                    lock (eventsList)
                    for (int i = 100; i > 0; --i)
                    {
                        eventsList.RemoveAt(0);
                    }

                    eventsList.RaiseListChangedEvents = true;
                }
                catch (Exception ex)
                {
                    Logger.WriteError("Error checking events list size in CommunicationMangaer", ex);
                }
            }
        }

        private void CheckErrorsListSize()
        {
            if (errorsList.Count > MaxLogsListItems)
            {
                try
                {
                    errorsList.RaiseListChangedEvents = false;

                    lock (errorsList)
                    for (int i = 100; i > 0; --i)
                    {
                        errorsList.RemoveAt(0);
                    }

                    errorsList.RaiseListChangedEvents = true;
                }
                catch (Exception ex)
                {
                    Logger.WriteError("Error checking errors list size in CommunicationMangaer", ex);
                }
            }
        }

        /// <summary>
        /// This method check if the PC and communication system date / time
        /// have a big difference. To check PC date / time change.
        /// The PCAndCommDateTimeBigDiffEvent may happen in the GPS event.
        /// </summary>
        private void AsyncCheckPCDateTime()
        {
            //if communication system have getting GPS data and system is opened and connected
            //get GPS data to PC date and time check
            if (commLogic.CommCapabilities.ReceiveGPSData && commLogic.ChannelsConnected)
            {
                checkPCAndCommDateTimeDiff = true;
                commLogic.AsyncGetGPSData();
            }
        }

        /// <summary>
        /// Get MTM ID
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void GetMTMIDWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            if (commLogic.ChannelsConnected)
            {
                // Holding lockObject during the device query stops the send worker from reading
                // mtmID halfway through. The send pass waits for the query to finish.
                lock (lockObject)
                {
                    try
                    {
                        if (commLogic.CommCapabilities.GetMTMID)
                        {
                            // The ID is set to invalid before the query. If GetMTMID throws, the
                            // send worker keeps holding back messages that need an ID instead of
                            // using a stale one.
                            mtmID = -1;
                            mtmID = commLogic.GetMTMID();
                        }
                    }
                    catch (Exception ex)
                    {
                        Logger.WriteError("Error getting MTM ID", ex);
                    }
                }
            }
        }

        private void sendMessagesWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            while (!sendMessagesWorker.CancellationPending)
            {
                List<OutboxMessage> done = null;

                lock (lockObject)
                {
                    done = new List<OutboxMessage>();

                    // The whole pass runs under lockObject, so SendMessage, ResendMessage and the
                    // status handlers wait until every queued message has been tried.
                    foreach (OutboxMessage msg in outboxMessages)
                    {
                        try
                        {
                            // The connection and cancellation are checked for each message, so a
                            // pass stops sending as soon as the link drops or Close is requested.
                            // Only messages still in NotSentToCommLogic state are sent; others left in the
                            // outbox are skipped.
                            if (commLogic.ChannelsConnected &&
                                !sendMessagesWorker.CancellationPending &&
                                msg.MsgSentState == OutboxMessage.SentMessageState.NotSentToCommLogic)
                            {
                                //check if is necessarie need for MTM_ID
                                if (commLogic.CommCapabilities.GetMTMID &&
                                    msg.MessageType != MessageTypeEnum.GetVesselsList &&
                                    msg.MessageType != MessageTypeEnum.Login)
                                {
                                    //if MTM ID isn't valid stop sending in this cycle
                                    //continue could cause a deadlock when resending negatives messages that will not work
                                    //reference; TT 5684 - Sistema não envia mensagem com estado "Enviado" após "Aguarda Envio"
                                    if (!IsMTMIDValid)
                                    {
                                        // This stops the whole pass, not just this message, while
                                        // the MTM ID is invalid. Moving on to later messages could
                                        // keep retrying messages that cannot be sent. Messages
                                        // already added to the done list in this pass are still
                                        // reported and moved.
                                        break;
                                    }

                                    msg.MTM_ID = MTMID;
                                }

                                //update if is from CCI remoting or not
                                msg.IsFromCCIRemoting = false;

                                //serialize the message to send
                                byte[] msgToSend = msg.Serialize(LORVORIXProtocolVersion.E2);

                                try
                                {
                                    //try to send
                                    msg.MsgSentState = OutboxMessage.SentMessageState.SentToCommLogic;
                                    msg.CommChannelMsgID = commLogic.SendMessage(msgToSend, null);
                                }
                                catch (Exception)
                                {
                                    msg.MsgSentState = OutboxMessage.SentMessageState.NotSentToCommLogic;

                                    //no sent confirmed to comm channel
                                    throw;
                                }

                                //update message in database
                                if (BELNETEC.LORVORIX.DataAccess.DataMappers.OutboxMessageMapper.Instance.IsDBConnectionDefined)
                                {
                                    BELNETEC.LORVORIX.DataAccess.DataMappers.OutboxMessageMapper.Instance.Update(msg);
                                }

                                //add to done list
                                done.Add(msg);
                            }
                        }
                        catch (Exception ex)
                        {
                            Logger.WriteError(ex);
                            EventsUtils.RaiseEventOnUIThread(AsyncOperationExceptionEvent, this, ex);
                        }
                    }
                }

                //move to "sent" collection all messages sent
                if (done != null && done.Count > 0)
                {
                    // The move from outbox to sent is handed to ProgressChanged rather than done
                    // here. Both lists are bound to UI views, and ProgressChanged runs on the
                    // thread that started the worker. The foreach above also could not remove
                    // items from outboxMessages while enumerating it.
                    sendMessagesWorker.ReportProgress(0, done);
                }

                // Pauses between outbox passes by reusing MaxLogsListItems as milliseconds, so the
                // worker sleeps 1000 ms (about one second) per cycle. Changing the log list limit
                // also changes the send polling interval.
                Thread.Sleep(MaxLogsListItems);
            }

            // Signals Close that the loop has exited. Close blocks on this handle after
            // CancelAsync, so any path out of the loop that skips this line would hang Close.
            workerWaitExit.Set();
        }

        private void sendMessagesWorker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            lock (lockObject)
            {
                // UserState is the done list built in DoWork. Those messages are no longer touched
                // by the worker once reported, so the ones the worker handed off are moved here.
                List<OutboxMessage> sentList = (List<OutboxMessage>)e.UserState;
                foreach (OutboxMessage msg in sentList)
                {
                    outboxMessages.Remove(msg);
                    sentMessages.Add(msg);
                }
            }
        }

        #region Communication Logic's Events

        private void commLogic_ConnectionDoneEvent(object sender, EventArgs e)
        {
            // A reconnect while an earlier fetch is still running does not start a second one.
            // Calling RunWorkerAsync on a busy BackgroundWorker would throw.
            if (!getMTMIDWorker.IsBusy)
            {
                getMTMIDWorker.RunWorkerAsync();
            }

            //in order to check for system date and communication system
            //date / time have a big difference
            checkPCAndCommDateTimeDiff = true;
        }

        private void commLogic_GPSDataReceivedEvent(object sender, GPSData gpsData)
        {
            // Only a valid fix is stored. SendMessage uses it for 15 minutes after receipt, timed
            // by the PC clock.
            if (gpsData.Valido)
            {
                lastGPSRep = gpsData;
                lastGPSRepDate = DateTime.UtcNow;
            }

            Interface.GPS_Report report = new Interface.GPS_Report(
                gpsData.Latitude,
                gpsData.Longitude,
                Math.Round(gpsData.SOG, 2),
                (int)gpsData.COG,
                gpsData.UTC.ToLongTimeString(),
                string.Empty,
                string.Empty,
                gpsData.UTC,
                (int)gpsData.SatU,
                (int)gpsData.SatV);
            report.valid = gpsData.Valido;

            // Qd of the reported GPS data, check system date and communication system date / time difference
            if (checkPCAndCommDateTimeDiff)
            {
                // The check runs once per request. The flag is set again on connect and on each
                // send or resend, so the clock is compared only after those.
                checkPCAndCommDateTimeDiff = false;

                DateTime pcUTCDateTime = DateTime.Now.ToUniversalTime();

                // The gap is taken both ways in minutes. With the 1-minute limit, a PC at 10:02:00
                // UTC and GPS at 10:00:30 UTC (1.5 minutes apart) raise the event.
                if (Math.Abs((pcUTCDateTime - gpsData.UTC).TotalMinutes) > MaxPCAndCommDateTimeDiffM)
                {
                    if (PCAndCommDateTimeBigDiffEvent != null)
                    {
                        PCAndCommDateTimeBigDiffEvent(gpsData.UTC, pcUTCDateTime);
                    }
                }
            }

            if (GPSReportEvent != null)
            {
                GPSReportEvent(report);
            }
        }

        private void commLogic_MessageReceivedEvent(object sender, long messageID, byte[] message)
        {
            CCIMessage responseMessage = null;

            try
            {
                responseMessage = new CCIMessage(message);
            }
            catch (Exception ex)
            {
                // A message that cannot be parsed is logged and dropped. It is also not deleted
                // from the device inbox, because the delete step is never reached.
                Logger.WriteError(Resources.CommManagerErrorReceivingMsg);
                Logger.WriteError(ex);
                return;
            }

            try
            {
                //only used for the test communication message
                bool deleteMessage = true;

                switch (responseMessage.MessageType)
                {
                    case MessageTypeEnum.ReportResponse:
                        {
                            CCIReportResponseMessage ccr = new CCIReportResponseMessage(responseMessage.PayloadData, responseMessage.MessageID);
                            HandleCCIMessageResponseReceived(ccr, responseMessage.MessageID, responseMessage.MessageType, ccr.DataHora);
                        }
                        break;
                    case MessageTypeEnum.CommunicationTestResponse:
                        {
                            CCICommunicationTestResponseMessage tr = new CCICommunicationTestResponseMessage(responseMessage.PayloadData, responseMessage.MessageID);
                            // DateTime.MinValue only fills the log text when no original message
                            // is found. These reply types carry no received time.
                            HandleCCIMessageResponseReceived(tr, responseMessage.MessageID, responseMessage.MessageType, DateTime.MinValue);
                        }
                        break;
                    case MessageTypeEnum.OperabilityTestResponse:
                        {
                            OperabilityTestResponseMessage otr = new OperabilityTestResponseMessage(responseMessage.PayloadData, responseMessage.MessageID);
                            HandleCCIMessageResponseReceived(otr, responseMessage.MessageID, responseMessage.MessageType, DateTime.MinValue);
                        }
                        break;
                    case MessageTypeEnum.ChatResponse:
                        {
                            ChatResponseMessage cr = new ChatResponseMessage(responseMessage.PayloadData, responseMessage.MessageID);
                            // Chat, vessel list and login replies carry the original ID inside the
                            // payload. The other reply types match on the envelope MessageID.
                            HandleCCIMessageResponseReceived(cr, cr.OriginalMessageID, responseMessage.MessageType, DateTime.MinValue);
                        }
                        break;
                    case MessageTypeEnum.Chat:
                        {
                            ChatMessage cm = new ChatMessage(responseMessage.PayloadData);
                            HandleChatMessageReceived(cm, responseMessage.MessageID);
                        }
                        break;
                    case MessageTypeEnum.DBVersion:
                        {
                            DBVersionMessage vm = new DBVersionMessage(responseMessage.PayloadData);
                            HandleDBVersionRequestMessage(vm);
                        }
                        break;
                    case MessageTypeEnum.DBEntitiesUpdateData:
                        {
                            HandleDBEntitiesUpdateDataMessage(responseMessage.PayloadData);
                        }
                        break;
                    case MessageTypeEnum.GetVesselsListResponse:
                        {
                            GetVesselsListResponseMessage vlm = new GetVesselsListResponseMessage(responseMessage.PayloadData, responseMessage.MessageID);
                            HandleCCIMessageResponseReceived(vlm, vlm.OriginalMessageID, responseMessage.MessageType, DateTime.MinValue);
                        }
                        break;
                    case MessageTypeEnum.LoginResponse:
                        {
                            LoginResponseMessage lr = new LoginResponseMessage(responseMessage.PayloadData, responseMessage.MessageID);
                            HandleCCIMessageResponseReceived(lr, lr.OriginalMessageID, responseMessage.MessageType, DateTime.MinValue);
                        }
                        break;
                }

                //delete message if comm channel support it
                if (deleteMessage)
                {
                    if (commLogic.CommCapabilities.DeleteInboxMessage &&
                        connConfig.DeleteBlueboxInboxMessages)
                    {
                        commLogic.DeleteInboxMessage(messageID);
                    }
                }
            }
            catch (Exception ex)
            {
                Logger.WriteError(ex);
                // The exception is wrapped and rethrown into the comm logic's event caller.
                // Handlers that rethrow, like the chat and DB version handlers, stop the inbox
                // delete.
                throw new CommunicationsManagerException(Resources.CommManagerErrorReceivingMsg, ex);
            }
        }

        private void commLogic_EGCMessageReceivedEvent(object sender, string message)
        {
            try
            {
                if (EGCMessageEvent != null)
                {
                    EGCMessageEvent(message);
                }
            }
            catch (Exception ex)
            {
                Logger.WriteError(ex);
                throw new CommunicationsManagerException(Resources.CommManagerErrorReceivingEGCMsg, ex);
            }
        }

        private void commLogic_StateDescriptionChangedEvent(object sender, string stateDescription)
        {
            CheckEventsListSize();

            string stateDescriptionToShow = "";

            // A timestamp is added only when there is text to show.
            if (!string.IsNullOrEmpty(stateDescription))
            {
                stateDescriptionToShow = DateTime.Now.ToString() + " - " + stateDescription;
            }

            // An empty description is still added as a blank line, without a timestamp.
            // Under the list's own lock, which ConnectionStateForm takes to copy it.
            lock (eventsList)
                eventsList.Add(stateDescriptionToShow);

            if (EventsListUpdatedEvent != null)
            {
                EventsListUpdatedEvent(this, EventArgs.Empty);
            }
        }

        private void commLogic_MessageSendStatusUpdatedEvent(object sender, long msgID, MessageDeliveryStatus status)
        {
            lock (lockObject)
            {
                try
                {
                    OutboxMessage msg = GetOutboxOrSentMessageByCommChannelMsgID(msgID);

                    //if message not found or confirmation received
                    //don't handle the receveiver different of message sent
                    if (msg == null ||
                        msg.MsgSentState == OutboxMessage.SentMessageState.Confirmed)
                    {
                        return;
                    }

                    if (msg != null)
                    {
                        // This casts the channel's MessageDeliveryStatus to the logbook's
                        // SentMessageState by numeric value.
                        BELNETEC.LORVORIX.Model.Messages.OutboxMessage.SentMessageState sentMsgState = (BELNETEC.LORVORIX.Model.Messages.OutboxMessage.SentMessageState)status;

                        msg.MsgSentState = sentMsgState;

                        //update message in database
                        if (BELNETEC.LORVORIX.DataAccess.DataMappers.OutboxMessageMapper.Instance.IsDBConnectionDefined)
                        {
                            // Saves only if the row still exists, so a message deleted from the
                            // database is not written back.
                            OutboxMessage dbMsg = BELNETEC.LORVORIX.DataAccess.DataMappers.OutboxMessageMapper.Instance.Find(msg.ID);

                            if (dbMsg != null)
                            {
                                BELNETEC.LORVORIX.DataAccess.DataMappers.OutboxMessageMapper.Instance.Update(msg);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    Logger.WriteError(ex);
                    throw new CommunicationsManagerException(Resources.CommManagerErrorUpdatingMsgState, ex);
                }
            }
        }

        private void commLogic_ExceptionEvent(object sender, CommLogicState state, Exception ex, CommunicationLogicExceptionReasonEnum exceptionReasonEnum)
        {
            CheckErrorsListSize();

            string exMsg = "";

            exMsg = ex.ToString();

            // Uses the current commLogic to format the state, even if the event came from an older
            // instance.
            string errorToShow = DateTime.Now.ToString() + " - " + commLogic.StateToString(state) + " " + exMsg;

            lock (errorsList)
                errorsList.Add(errorToShow);
            Logger.WriteError(ex);

            if (ErrorsListUpdatedEvent != null)
            {
                ErrorsListUpdatedEvent(this, EventArgs.Empty);
            }
        }

        private void commLogic_MessgaeNotDelivered(object sender, long msgID, MessageNotDeliveredReason reason)
        {
            // Only the sent list is searched. A not-delivered report for a message still in the
            // outbox raises no event.
            OutboxMessage msg = GetSentMessageByCommChannelMsgID(msgID);

            if (msg != null && MessageNotDeliveredEvent != null)
            {
                MessageNotDeliveredEvent(msg, reason);
            }
        }

        private void commLogic_ConnectionDropped(object sender, EventArgs e)
        {
            CheckErrorsListSize();

            string exMsg = Resources.CommManagerConnectionDropped;
            string errorToShow = DateTime.Now.ToString() + " - " + exMsg;

            lock (errorsList)
                errorsList.Add(errorToShow);

            Logger.WriteError(exMsg);

            if (ErrorsListUpdatedEvent != null)
            {
                ErrorsListUpdatedEvent(this, EventArgs.Empty);
            }
        }

        #endregion

        #region Singleton

        private static CommunicationsManager instance = null;

        public static CommunicationsManager Instance
        {
            get
            {
                // Lazy creation without a lock, so the first access must happen on one thread.
                if (instance == null)
                {
                    instance = new CommunicationsManager();
                }

                return instance;
            }
        }

        #endregion

        #region Properties

        public bool Initialized
        {
            get { return init; }
        }

        public CommunicationsManagerConfig Config
        {
            get { return connConfig; }
        }

        public bool IsMTMIDValid
        {
            get
            {
                    // -1 marks an unknown ID. It is the starting value and is set again before
                    // each query.
                    return mtmID >= 0;
            }
        }

        /// <summary>
        /// Gets the MTM ID. Available only after Initialize method is called
        /// </summary>
        public int MTMID
        {
            // Throws instead of returning -1, so callers check IsMTMIDValid first, as the send
            // worker does.
            get
            {
                if (IsMTMIDValid)
                {
                    return mtmID;
                }
                else
                {
                    throw new ApplicationException("MTM ID invalid.");
                }
            }
        }

        /// <summary>
        /// Holds the temporary communication system GUID
        /// The initial value is got from the config file
        /// </summary>
        private string systemGUIDForComm;
        public string SystemGUIDForComm
        {
            get { return systemGUIDForComm; }
        }

        public BindingList<string> EventsList
        {
            get { return eventsList; }
        }
        public BindingList<string> ErrorsList
        {
            get { return errorsList; }
        }

        public AbstractCommLogic CommunicationLogic
        {
            get
            {
                return commLogic;
            }
        }

        /// <summary>
        /// Message to sent
        /// </summary>
        public BindingList<OutboxMessage> OutboxMessages
        {
            get { return viewOutboxMessages; }
        }

        /// <summary>
        /// Sent messages
        /// </summary>
        public BindingList<OutboxMessage> SentMessages
        {
            get { return viewSentMessages; }
        }

        /// <summary>
        /// Returns the communication system config folder path
        /// </summary>
        public string CommConfigsFolderPath
        {
            get { return AppDataFolderUtils.GetAppDataPathCP() + "\\Communications"; }
        }

        #endregion

        #region Client Invoke Methods

        /// <summary>
        /// Creates an IAsyncResult that represents the status of an asynchronous operation being done in response to a request to invoke a delegate on the main UI thread
        /// </summary>
        /// <param name="method">A delegate to a method that takes parameters of the same number and type that are contained in args</param>
        /// <param name="args">An array of type Object to pass as arguments to the given method</param>
        /// <returns>An IAsyncResult that represents the status of an asynchronous operation being done in response to a request to invoke a delegate</returns>
        public IAsyncResult BeginInvoke(Delegate method, object[] args)
        {
            // The ISynchronizeInvoke members forward to the UI object passed to Initialize, and
            // they throw until Initialize has run.
            if (!init)
            {
                throw new CommunicationsManagerNotInitException();
            }

            return syncInvoke.BeginInvoke(method, args);
        }

        /// <summary>
        /// Waits until the process started by calling BeginInvoke completes, and then returns the value generated by the process
        /// </summary>
        /// <param name="result">An IAsyncResult that represents the status of an asynchronous operation being done in response to a request to invoke a delegate</param>
        /// <returns>The return value generated by the asynchronous operation </returns>
        public object EndInvoke(IAsyncResult result)
        {
            if (!init)
            {
                throw new CommunicationsManagerNotInitException();
            }

            return syncInvoke.EndInvoke(result);
        }

        /// <summary>
        /// Calls a delegate that does not take any parameters synchronously on the same thread that the MobileManager component was created on
        /// </summary>
        /// <param name="method">A delegate to a method that takes parameters of the same number and type that are contained in args</param>
        /// <param name="args">An array of type Object to pass as arguments to the given method</param>
        /// <returns>An Object that contains the return value from the delegate being invoked, or null if the delegate has no return value</returns>
        public object Invoke(Delegate method, object[] args)
        {
            if (!init)
            {
                throw new CommunicationsManagerNotInitException();
            }

            return syncInvoke.Invoke(method, args);
        }

        /// <summary>
        /// Gets a value indicating whether the caller must call Invoke
        /// </summary>
        public bool InvokeRequired
        {
            get
            {
                if (!init)
                {
                    throw new CommunicationsManagerNotInitException();
                }

                return syncInvoke.InvokeRequired;
            }
        } 

        #endregion
    }

    #endregion
}
