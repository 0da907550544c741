/*
 * Defines the contract that every communication logic exposes, plus a base class that wraps each
 * protocol step in one shared sequence. Each step is supplied by a subclass as a Do* method. The
 * sequence is: take asyncOperationLock, verify the connection, publish a working State and
 * StateDescription, run the step, then restore the previous state and clear the description.
 * Failures are rethrown as CommLogicException through ThrowCommLogicException, which also writes
 * the innermost error text into StateDescription. The async variants run the synchronous method
 * through a delegate's BeginInvoke and report the result or error through events raised in a
 * callback. Close sets a closing flag that makes CheckIfIsConnected refuse further work until
 * Connect clears it again.
 */
using System;
using System.Collections.Generic;
using BELNETEC.Communication.Channel;
using BELNETEC.Communication.Logic.Properties;
using BELNETEC.Utilities;

namespace BELNETEC.Communication.Logic
{
    /// <summary>
    /// Consumers program against this interface; AbstractCommLogic implements it and adds further
    /// events, such as ExceptionEvent, MessageDeliveredEvent and MessageNotDeliveredEvent, that are
    /// reachable only through the class.
    /// </summary>
    public interface ICommunicationLogic
    {
        /// <summary>
        /// Raised with the message ID and its new MessageDeliveryStatus; the CCI logic raises it
        /// with Delivered after its configured delay.
        /// </summary>
        event MessageSendStatusUpdatedEventHandler MessageSendStatusUpdatedEvent;
        event MessageReceivedEventHandler MessageReceivedEvent;
        event TextMessageReceivedEventHandler EGCMessageReceivedEvent;
        event StateChangedEventHandler StateChangedEvent;
        event StateDescriptionChangedEventHandler StateDescriptionChangedEvent;
        event EventHandler ConnectionDroppedEvent;
        event EventHandler ConnectionDoneEvent;
        event EventHandler AsyncConnectionDoneEvent;
        event GPSDataReceivedEventHandler AsyncGetGPSDataDoneEvent;
        event MessageEventHandler AsyncSendMessageDoneEvent;
        
        CommLogicConfig Config { get; }

        bool ChannelsConnected { get; }
        CommLogicState State { get; }
        string StateToString(CommLogicState state);
        string StateAsString { get; }
        string StateDescription { get; }

        /// <summary>
        /// Communication Commands
        /// </summary>
        void Connect();
        void Disconnect();
        GPSData GetGPSData();
        /// <summary>
        /// The returned long is the ID form that GetMessageDeliveryStatus and CancelPostMessage
        /// take.
        /// </summary>
        long SendMessage(byte[] message);
        MessageDeliveryStatus GetMessageDeliveryStatus(long messageID);
        void AsyncConnect();
        void AsyncGetGPSData();
        void AsyncSendMessage(byte[] message);
        void AsyncGetMessageDeliveryStatus(int messageID);
        int GetMTMID();
        bool CancelPostMessage(long messageID);
        bool DeleteInboxMessage(long messageID);
    }

    /// <summary>
    /// Subclasses supply CommName, CommChannels, Config, CommCapabilities and the Do* steps; the
    /// public methods here add the capability check, locking, the connection check, state reporting
    /// and error wrapping around those steps.
    /// </summary>
    public abstract class AbstractCommLogic : ICommunicationLogic
    {
        /// <summary>
        /// Backing field for State; only the State setter writes it, so every change raises
        /// StateChangedEvent.
        /// </summary>
        private CommLogicState state;
        /// <summary>
        /// Starts empty, so the first non-empty description counts as a change and raises its
        /// event.
        /// </summary>
        private string stateDesc = "";

        /// <summary>
        /// Held for the whole of every command, so commands on one instance run one at a time.
        /// Monitor locks are reentrant, which lets Connect's error path, Close and a subclass's Do*
        /// step call other locked commands while already holding it.
        /// </summary>
        protected object asyncOperationLock = new object();
        /// <summary>
        /// Guards closing, which Close sets and Connect clears; CheckIfIsConnected reads it under
        /// the same lock.
        /// </summary>
        protected object closingLock = new object();
        protected bool closing = false;

        public abstract string CommName { get; }
        public abstract IList<ICommunicationChannel> CommChannels { get; }
        public abstract CommLogicConfig Config { get; }
        public abstract CommLogicCapabilities CommCapabilities { get; }

        #region ICommuncationLogic's events
        /// <summary>
        /// Ocurred when one of communication logic methods throws an exception
        /// </summary>
        public event ExceptionEventHandler ExceptionEvent;

        /// <summary>
        /// Ocurred when the communication logic changes its state
        /// </summary>
        public event StateChangedEventHandler StateChangedEvent;

        /// <summary>
        /// Ocurred when the communication logic changes its state description
        /// </summary>
        public event StateDescriptionChangedEventHandler StateDescriptionChangedEvent;

        /// <summary>
        /// Ocurred when the communication logic indicates that a message was delivered
        /// </summary>
        public event MessageEventHandler MessageDeliveredEvent;

        /// <summary>
        /// Ocurred when the communication logic indicates that a message was not delivered
        /// </summary>
        public event MessageNotDeliveredEventHandler MessageNotDeliveredEvent;

        /// <summary>
        /// Ocurred when the communication logic gets GPS data from the commmunication module
        /// </summary>
        public event GPSDataReceivedEventHandler GPSDataReceivedEvent;

        /// <summary>
        /// Ocurred when a message SEND status is updated
        /// </summary>
        public event MessageSendStatusUpdatedEventHandler MessageSendStatusUpdatedEvent;

        /// <summary>
        /// Ocurred when a message was received
        /// </summary>
        public event MessageReceivedEventHandler MessageReceivedEvent;

        public event TextMessageReceivedEventHandler EGCMessageReceivedEvent;

        public event EventHandler ConnectionDroppedEvent;

        public event EventHandler ConnectionDoneEvent;

        /// <summary>
        /// Ocurred when the Async Connection operation is done
        /// </summary>
        public event EventHandler AsyncConnectionDoneEvent;

        /// <summary>
        /// Ocurred when the Async GetGPSData operation is done
        /// </summary>
        public event GPSDataReceivedEventHandler AsyncGetGPSDataDoneEvent;

        /// <summary>
        /// Ocurred when the Async SendMessage operation is done (NOT the message was delivered)
        /// </summary>
        public event MessageEventHandler AsyncSendMessageDoneEvent;
        #endregion

        #region ICommunicationLogic binded raise events logic
        /// <summary>
        /// Each On* helper passes the event's current delegate and its arguments to
        /// EventsUtils.RaiseEventOnUIThread, so subclasses raise events without touching the
        /// delegate fields.
        /// </summary>
        protected void OnExceptionEvent(object sender, CommLogicState state, Exception ex)
        {
            EventsUtils.RaiseEventOnUIThread(ExceptionEvent, sender, state, ex);
        }

        protected void OnStateChangedEvent(object sender, CommLogicState state)
        {
            EventsUtils.RaiseEventOnUIThread(StateChangedEvent, sender, state);
        }

        protected void OnStateDescriptionChangedEvent(object sender, string stateDescription)
        {
            EventsUtils.RaiseEventOnUIThread(StateDescriptionChangedEvent, sender, stateDescription);
        }

        protected void OnMessageSendStatusUpdatedEvent(object sender, long msgID, MessageDeliveryStatus status)
        {
            EventsUtils.RaiseEventOnUIThread(MessageSendStatusUpdatedEvent, sender, msgID, status);
        }

        protected void OnAsyncSendMessageDoneEvent(object sender, long msgID)
        {
            EventsUtils.RaiseEventOnUIThread(AsyncSendMessageDoneEvent, sender, msgID);
        }

        protected void OnMessageReceivedEvent(object sender, int messageID, byte[] message)
        {
            EventsUtils.RaiseEventOnUIThread(MessageReceivedEvent, sender, messageID, message);
        }

        protected void OnAsyncGetGPSDataDoneEvent(object sender, GPSData gpsData)
        {
            EventsUtils.RaiseEventOnUIThread(AsyncGetGPSDataDoneEvent, sender, gpsData);
        }

        protected void OnGPSDataReceivedEvent(object sender, GPSData gpsData)
        {
            EventsUtils.RaiseEventOnUIThread(GPSDataReceivedEvent, sender, gpsData);
        }

        protected void OnEGCMessageReceivedEvent(object sender, string message)
        {
            EventsUtils.RaiseEventOnUIThread(EGCMessageReceivedEvent, sender, message);
        }

        protected void OnAsyncConnectionDoneEvent(object sender, EventArgs args)
        {
            EventsUtils.RaiseEventOnUIThread(AsyncConnectionDoneEvent, sender, args);
        }

        protected void OnConnectionDoneEvent(object sender, EventArgs args)
        {
            EventsUtils.RaiseEventOnUIThread(ConnectionDoneEvent, sender, args);
        }

        protected void OnConnectionDropped(object sender, EventArgs args)
        {
            EventsUtils.RaiseEventOnUIThread(ConnectionDroppedEvent, sender, args);
        }

        protected void OnMessageDelivered(object sender, long msgID)
        {
            EventsUtils.RaiseEventOnUIThread(MessageDeliveredEvent, sender, msgID);
        }

        protected void OnMessageNotDelivered(object sender, long msgID, MessageNotDeliveredReason notDelReason)
        {
            EventsUtils.RaiseEventOnUIThread(MessageNotDeliveredEvent, sender, msgID, notDelReason);
        }
        #endregion

        /// <summary>
        /// Replaces this instance's handler lists with those of commLogic rather than merging them,
        /// so handlers already attached here are dropped and the subscribers carry over to this
        /// object. commLogic must be an AbstractCommLogic, or the cast throws InvalidCastException.
        /// </summary>
        public void CopyEventsHandlers(ICommunicationLogic commLogic)
        {
            if (commLogic == null)
                throw new ArgumentNullException("commLogic");

            AbstractCommLogic aux = (AbstractCommLogic) commLogic;

            ExceptionEvent = aux.ExceptionEvent;
            StateChangedEvent = aux.StateChangedEvent;
            StateDescriptionChangedEvent = aux.StateDescriptionChangedEvent;
            MessageDeliveredEvent = aux.MessageDeliveredEvent;
            MessageNotDeliveredEvent = aux.MessageNotDeliveredEvent;
            GPSDataReceivedEvent = aux.GPSDataReceivedEvent;
            MessageSendStatusUpdatedEvent = aux.MessageSendStatusUpdatedEvent;
            MessageReceivedEvent = aux.MessageReceivedEvent;
            EGCMessageReceivedEvent = aux.EGCMessageReceivedEvent;
            ConnectionDroppedEvent = aux.ConnectionDroppedEvent;
            ConnectionDoneEvent = aux.ConnectionDoneEvent;
            AsyncConnectionDoneEvent = aux.AsyncConnectionDoneEvent;
            AsyncGetGPSDataDoneEvent = aux.AsyncGetGPSDataDoneEvent;
            AsyncSendMessageDoneEvent = aux.AsyncSendMessageDoneEvent;
        }

        /// <summary>
        /// True only when every channel reports Connected; an empty channel list yields true
        /// because the loop never runs.
        /// </summary>
        public virtual bool ChannelsConnected
        {
            get
            {
                foreach (ICommunicationChannel chan in CommChannels)
                {
                    if (!chan.Connected) return false;
                }
                return true;
            }
        }

        public virtual CommLogicState State
        {
            get
            {
                return state;
            }

            // Raises StateChangedEvent only on a real change, so restoring an unchanged state in a
            // finally block fires nothing.
            protected set
            {
                if (value != state)
                {
                    state = value;
                    OnStateChangedEvent(this, value);
                }
            }
        }

        public string StateAsString
        {
            get
            {
                return StateToString(State);
            }
        }

       public virtual string StateDescription
        {
            get
            {
                return stateDesc;
            }
            // Same change-only rule as State: assigning the current text raises no event, so the
            // repeated clearing to an empty string is silent once the text is already empty.
            protected set
            {
                if (value != stateDesc)
                {
                    stateDesc = value;
                    OnStateDescriptionChangedEvent(this, value);
                }
            }
        }

        /// <summary>
        /// Maps a state to its localized resource text; any value not listed, such as
        /// CancelingPostMessage, yields an empty string.
        /// </summary>
        public string StateToString(CommLogicState state)
        {
            switch (state)
            {
                case CommLogicState.CheckingNewMessages:
                    return Resources.StateCheckingNewMessages;
                case CommLogicState.Connected:
                    return Resources.StateConnected;
                case CommLogicState.Connecting:
                    return Resources.StateConnecting;
                case CommLogicState.Disconnected:
                    return Resources.StateDisconnected;
                case CommLogicState.Disconnecting:
                    return Resources.StateDisconnecting;
                case CommLogicState.GettingGPSData:
                    return Resources.StateGettingGPSData;
                case CommLogicState.GettingMessageDeliveryStatus:
                    return Resources.StateGettingMessageDeliveryStatus;
                case CommLogicState.GettingMessagesDeliveryStatus:
                    return Resources.StateGettingMessagesDeliveryStatus;
                case CommLogicState.GettingMTMID:
                    return Resources.StateGettingMTMID;
                case CommLogicState.GettingNewMessage:
                    return Resources.StateGettingNewMessage;
                case CommLogicState.SendingMessage:
                    return Resources.StateSendingMessage;
                case CommLogicState.DeletingInboxMessage:
                    return Resources.StateDeletingMessage;
                default:
                    return "";
            }
        }

        #region Comunication commands

        #region Connect
        protected abstract void DoConnect();
        /// <summary>
        /// Returns at once if all channels are already connected, and then raises no
        /// ConnectionDoneEvent. Otherwise it clears closing so that an earlier Close no longer
        /// blocks commands, moves through Connecting to Connected around DoConnect, and raises
        /// ConnectionDoneEvent only on success.
        /// </summary>
        public virtual void Connect()
        {
            lock (asyncOperationLock)
            {
                if (this.ChannelsConnected)
                    return;

                lock (closingLock)
                {
                    closing = false;
                }

                try
                {
                    // Connecting is published before DoConnect so listeners see the attempt; on
                    // failure State ends as whatever Disconnect leaves, not Connecting.
                    State = CommLogicState.Connecting;
                    StateDescription = string.Format(Resources.BBInitComm, CommName);
                    DoConnect();
                    StateDescription = string.Format(Resources.BBInitCommOk, CommName);
                    State = CommLogicState.Connected;
                    OnConnectionDoneEvent(this, EventArgs.Empty);
                }
                catch (Exception e)
                {
                    // A failed connect tears down whatever DoConnect opened before the error is
                    // rethrown. If Disconnect itself throws, its CommLogicException propagates
                    // instead of the connect error.
                    Disconnect();
                    ThrowCommLogicException(string.Format(Resources.BBErroInitCommLogic, CommName), e);
                }
                finally
                {
                    // Runs on success and on failure, so the description is empty when Connect
                    // returns or throws, including the text ThrowCommLogicException just set.
                    StateDescription = "";
                }
            }
        }
        #endregion

        #region Disconnect
        protected abstract void DoDisconnect();
        /// <summary>
        /// Unlike the other commands it checks neither the connection nor closing, so it can run in
        /// any state. It has no finally block, so if DoDisconnect throws, State stays Disconnecting
        /// and a CommLogicException is thrown.
        /// </summary>
        public virtual void Disconnect()
        {
            lock (asyncOperationLock)
            {
                try
                {
                    State = CommLogicState.Disconnecting;
                    StateDescription = string.Format(Resources.BBEndComm, CommName);
                    DoDisconnect();
                    State = CommLogicState.Disconnected;
                    StateDescription = string.Format(Resources.BBEndCommOk, CommName);
                }
                catch (Exception e)
                {
                    ThrowCommLogicException(string.Format(Resources.BBEndCommError, CommName), e);
                }
            }        
        }
        #endregion

        /// <summary>
        /// Sets closing first, under its own lock, so any command that reaches CheckIfIsConnected
        /// afterwards fails at once. It then waits for asyncOperationLock, so a command already in
        /// progress finishes before Disconnect runs.
        /// </summary>
        public virtual void Close()
        {
            lock (closingLock)
            {
                closing = true;
            }
            lock (asyncOperationLock)
            {
                Disconnect();
            }
        }

        #region GetGPSData
        protected abstract GPSData DoGetGPSData();
        /// <summary>
        /// The capability check comes before the lock, so unsupported calls fail without waiting
        /// for a running command. The state before the call is saved and put back in finally, so
        /// State returns to, for example, Connected rather than staying GettingGPSData after
        /// success or failure.
        /// </summary>
        public virtual GPSData GetGPSData()
        {
            GPSData gpsData = null;

            if (!CommCapabilities.ReceiveGPSData)
                throw new NotSupportedException("GetGPSData no supported in this Communication Logic Module.");

            lock (asyncOperationLock)
            {
                CommLogicState oldState = State;
                CheckIfIsConnected();
                try
                {
                    State = CommLogicState.GettingGPSData;
                    StateDescription = Resources.BBGettingGPSData;
                    gpsData = DoGetGPSData();
                    StateDescription = Resources.BBGettingGPSDataOk;
                }
                catch (Exception e)
                {
                    ThrowCommLogicException(Resources.BBGettingGPSDataErro, e);
                }
                finally
                {
                    State = oldState;
                    StateDescription = "";
                }
            }
            // Reached only on success; every failure path leaves through ThrowCommLogicException,
            // so the initial null is returned only if DoGetGPSData returns null.
            return gpsData;
        }

        protected delegate GPSData GetGPSDataDelegate();
        /// <summary>
        /// Runs GetGPSData on a thread-pool thread through the delegate's BeginInvoke and returns
        /// at once. The delegate is passed as the async state so that GetGPSDataDone can call
        /// EndInvoke on it.
        /// </summary>
        public void AsyncGetGPSData()
        {
            GetGPSDataDelegate gpsDataDel = new GetGPSDataDelegate(GetGPSData);
            AsyncCallback callback = new AsyncCallback(GetGPSDataDone);
            gpsDataDel.BeginInvoke(callback, gpsDataDel);
        }

        /// <summary>
        /// EndInvoke rethrows any exception from GetGPSData, including NotSupportedException and
        /// CommLogicException. That exception is reported through ExceptionEvent with the
        /// GettingGPSData state, and the done event is not raised.
        /// </summary>
        private void GetGPSDataDone(IAsyncResult res)
        {
            try
            {
                GetGPSDataDelegate gpsDataDel = (GetGPSDataDelegate) res.AsyncState;
                GPSData gpsData = gpsDataDel.EndInvoke(res);
                OnAsyncGetGPSDataDoneEvent(this, gpsData);
            }
            catch (Exception e)
            {
                OnExceptionEvent(this, CommLogicState.GettingGPSData, e);
            }
        }
        #endregion

        #region SendMessage
        protected abstract long DoSendMessage(byte[] message);

        /// <summary>
        /// A null or empty message is rejected inside the try and after the connection check. It
        /// therefore surfaces as a CommLogicException wrapping ArgumentNullException rather than as
        /// the bare argument exception, and only once the logic is connected.
        /// </summary>
        public virtual long SendMessage(byte[] message)
        {
            // -1 comes back only if DoSendMessage itself returns it, since every failure throws.
            long sentMessageID = -1;

            if (!CommCapabilities.SendReceiveMessages)
                throw new NotSupportedException("SendMessage no supported in this Communication Logic Module.");

            lock (asyncOperationLock)
            {
                CommLogicState oldState = State;
                CheckIfIsConnected();
                try
                {
                    if (message == null || message.Length == 0)
                        throw new ArgumentNullException("message");

                    State = CommLogicState.SendingMessage;
                    StateDescription = Resources.BBSendingMsg;
                    sentMessageID = DoSendMessage(message);
                    StateDescription = Resources.BBMsgSended;
                }
                catch (Exception e)
                {
                    ThrowCommLogicException(Resources.BBSendingMsgError, e);
                }
                finally
                {
                    State = oldState;
                    StateDescription = "";
                }
            }
            return sentMessageID;
        }

        protected delegate long SendMessageDelegate(byte[] message);
        /// <summary>
        /// Returns immediately. The ID arrives later through AsyncSendMessageDoneEvent, and any
        /// error, including an empty message, arrives through ExceptionEvent with the
        /// SendingMessage state.
        /// </summary>
        public void AsyncSendMessage(byte[] message)
        {
            SendMessageDelegate sndMsgDel = new SendMessageDelegate(SendMessage);
            AsyncCallback callback = new AsyncCallback(SendMessageDone);
            sndMsgDel.BeginInvoke(message, callback, sndMsgDel);
        }

        private void SendMessageDone(IAsyncResult res)
        {
            try
            {
                SendMessageDelegate sndMsgDel = (SendMessageDelegate)res.AsyncState;
                long msgID = sndMsgDel.EndInvoke(res);
                OnAsyncSendMessageDoneEvent(this, msgID);
            }
            catch (Exception e)
            {
                OnExceptionEvent(this, CommLogicState.SendingMessage, e);
            }
        }
        #endregion  

        #region GetMessageDeliveryStatus
        protected abstract MessageDeliveryStatus DoGetMessageDeliveryStatus(long messageID);

        /// <summary>
        /// Here the connection is checked before the old state is saved, the reverse of the other
        /// commands; the Unknowm default is returned only if DoGetMessageDeliveryStatus returns it,
        /// because the catch always throws.
        /// </summary>
        public virtual MessageDeliveryStatus GetMessageDeliveryStatus(long messageID)
        {
            MessageDeliveryStatus msgDelStatus = MessageDeliveryStatus.Unknowm;

            if (!CommCapabilities.GetMessageDeliveryStatus)
                throw new NotSupportedException("GetMessageDeliveryStatus no supported in this Communication Logic Module.");

            lock (asyncOperationLock)
            {
                CheckIfIsConnected();

                CommLogicState oldState = State;
                try
                {
                    State = CommLogicState.GettingMessageDeliveryStatus;
                    StateDescription = Resources.BBGettingMsgDeliveryStatus;
                    msgDelStatus = DoGetMessageDeliveryStatus(messageID);
                    StateDescription = Resources.BBGetMsgDeliveryStatusOk;
                }
                catch (Exception e)
                {
                    ThrowCommLogicException(Resources.BBGetMsgDeliveryStatusError, e);
                }
                finally
                {
                    State = oldState;
                    StateDescription = "";
                }
            }
            return msgDelStatus;
        }

        protected delegate MessageDeliveryStatus GetMessageDeliveryStatusDelegate(long messageID);
        public void AsyncGetMessageDeliveryStatus(int messageID)
        {
        }

        private void GetMessageDeliveryStatusDone(IAsyncResult res)
        {
        }
        #endregion

        #region UpdateSentMessagesState
        protected abstract void DoUpdateSentMessagesState();
        /// <summary>
        /// Protected, so only subclasses can trigger a bulk status refresh. It applies the same
        /// lock, connection check, state publishing and state restore as the public commands, but
        /// checks no capability.
        /// </summary>
        protected virtual void UpdateSentMessagesState()
        {
            lock (asyncOperationLock)
            {
                CommLogicState oldState = State;
                CheckIfIsConnected();
                try
                {
                    State = CommLogicState.GettingMessagesDeliveryStatus;
                    StateDescription = Resources.BBGettingMsgsDeliveryStatus;
                    DoUpdateSentMessagesState();
                    StateDescription = Resources.BBGettingMsgsDeliveryStatusDone;
                }
                catch (Exception e)
                {
                    ThrowCommLogicException(Resources.BBGettingMsgsDeliveryStatusError, e);
                }
                finally
                {
                    State = oldState;
                    StateDescription = "";
                }
            }
        }
        #endregion

        #region CheckForNewMessages
        protected abstract void DoCheckForNewMessages();
        /// <summary>
        /// Protected entry point around DoCheckForNewMessages. The subclass step runs while
        /// asyncOperationLock is held, so it can call public commands such as DeleteInboxMessage on
        /// this instance without blocking, because the lock is reentrant.
        /// </summary>
        protected virtual void CheckForNewMessages()
        {
            lock (asyncOperationLock)
            {
                CommLogicState oldState = State;
                CheckIfIsConnected();
                try
                {
                    State = CommLogicState.CheckingNewMessages;
                    StateDescription = Resources.BBCheckingNewMessages;
                    DoCheckForNewMessages();
                    StateDescription = Resources.BBCheckingNewMessagesDone;
                }
                catch (Exception e)
                {
                    ThrowCommLogicException(Resources.BBCheckingNewMessagesError, e);
                }
                finally
                {
                    State = oldState;
                    StateDescription = "";
                }
            }
        }
        #endregion

        protected abstract int DoGetMTMID();
        /// <summary>
        /// The capability check comes before the lock, and -1 is only the initial value. The done
        /// text formats the ID as argument 0 and CommName as argument 1, for example an ID of 1212
        /// for the CCI logic.
        /// </summary>
        public virtual int GetMTMID()
        {
            if (!CommCapabilities.GetMTMID)
                throw new NotSupportedException("GetMTMID not supported in this Communication Logic Module.");

            int mtmid = -1;
            lock (asyncOperationLock)
            {
                CommLogicState oldState = State;
                CheckIfIsConnected();
                try
                {
                    State = CommLogicState.GettingMTMID;
                    StateDescription = string.Format(Resources.BBGettingMTMID, CommName);
                    mtmid = DoGetMTMID();
                    StateDescription = string.Format(Resources.BBGettingMTMIDDone, mtmid, CommName);
                }
                catch (Exception e)
                {
                    ThrowCommLogicException(string.Format(Resources.BBGettingMTMIDError, CommName), e);
                }
                finally
                {
                    State = oldState;
                    StateDescription = "";
                }
            }
            return mtmid;
        }

        protected abstract bool DoCancelPostMessage(long messageID);
        /// <summary>
        /// Returns whatever DoCancelPostMessage reports, so false means that the step itself
        /// answered false; errors throw instead.
        /// </summary>
        public virtual bool CancelPostMessage(long messageID)
        {
            if (!CommCapabilities.CancelPostMessage)
                throw new NotSupportedException("CancelPostMessage not supported in this Communication Logic Module.");

            bool result = false;
            lock (asyncOperationLock)
            {
                CommLogicState oldState = State;
                CheckIfIsConnected();
                try
                {
                    State = CommLogicState.CancelingPostMessage;
                    StateDescription = string.Format(Resources.BBCancelingMessage, messageID);
                    result = DoCancelPostMessage(messageID);
                    StateDescription = Resources.BBMessageCanceled;
                }
                catch (Exception e)
                {
                    ThrowCommLogicException(Resources.BBErrorCancelingMessage, e);
                }
                finally
                {
                    State = oldState;
                    StateDescription = "";
                }
            }
            return result;
        }

        protected abstract bool DoDeleteInboxMessage(long messageID);
        /// <summary>
        /// Uses the same wrapper as the other commands; the message ID is formatted into the
        /// working description so listeners can see which message is being deleted.
        /// </summary>
        public virtual bool DeleteInboxMessage(long messageID)
        {
            if (!CommCapabilities.DeleteInboxMessage)
                throw new NotSupportedException("DeleteInboxMessage not supported in this Communication Logic Module.");

            bool result = false;
            lock (asyncOperationLock)
            {
                CommLogicState oldState = State;
                CheckIfIsConnected();
                try
                {
                    State = CommLogicState.DeletingInboxMessage;
                    StateDescription = string.Format(Resources.BBDeletingMessage, messageID);
                    result = DoDeleteInboxMessage(messageID);
                    StateDescription = Resources.BBDeletingMessageDone;
                }
                catch (Exception e)
                {
                    ThrowCommLogicException(Resources.BBErrorDeletingMessage, e);
                }
                finally
                {
                    State = oldState;
                    StateDescription = "";
                }
            }
            return result;
        }

        #endregion

        #region Async Comunication commands
        protected delegate void ConnectChannelsDelegate();
        /// <summary>
        /// Runs Connect on a thread-pool thread. ConnectionDone raises AsyncConnectionDoneEvent
        /// after Connect returns, which is after the ConnectionDoneEvent raised inside Connect, and
        /// also when Connect returned early because the channels were already connected.
        /// </summary>
        public void AsyncConnect()
        {
            ConnectChannelsDelegate connDel = new ConnectChannelsDelegate(this.Connect);
            AsyncCallback callback = new AsyncCallback(ConnectionDone);
            connDel.BeginInvoke(callback, connDel);
        }

        /// <summary>
        /// Connect failures, already wrapped as CommLogicException, are rethrown by EndInvoke and
        /// reported through ExceptionEvent with the Connecting state.
        /// </summary>
        private void ConnectionDone(IAsyncResult res)
        {
            try
            {
                ConnectChannelsDelegate connDel = (ConnectChannelsDelegate)res.AsyncState;
                connDel.EndInvoke(res);
                OnAsyncConnectionDoneEvent(this, EventArgs.Empty);
            }
            catch (Exception e)
            {
                OnExceptionEvent(this, CommLogicState.Connecting, e);
            }
        }
        #endregion

        #region API aux methods
        /// <summary>
        /// Throws InvalidOpCommDisconnectedException when State is Disconnected, when any channel
        /// is down, or when Close has set closing. State is virtual, so a subclass override such as
        /// CCICommLogic's decides the first test.
        /// </summary>
        protected void CheckIfIsConnected()
        {
            lock (closingLock)
            {
                if (State == CommLogicState.Disconnected || !this.ChannelsConnected ||
                    closing)
                {
                    throw new InvalidOpCommDisconnectedException(
                        string.Format(Resources.BBDisconnectedInvalidOperation, CommName));
                }
            }        
        }

        protected void ThrowCommLogicException(string msg)
        {
            ThrowCommLogicException(msg, null);
        }

        /// <summary>
        /// Example: message "X" with an IOException that wraps an inner exception whose message is
        /// "timeout" sets StateDescription to "X [timeout]". The thrown CommLogicException still
        /// carries only "X" and keeps the IOException as its inner exception. With a null inner
        /// exception the description is just the message.
        /// </summary>
        protected void ThrowCommLogicException(string message, Exception innerException)
        {
            string newMsg = message;
            if (innerException != null)
            {
                Exception tmp = innerException;
                while (tmp.InnerException != null)
                    tmp = tmp.InnerException;
                newMsg += string.Format(" [{0}]", tmp.Message);
            }
            StateDescription = newMsg;
            throw new CommLogicException(message, innerException);
        }

        #endregion
    }
}
