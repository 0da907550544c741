/*
 * Drives a single RPC channel that must raise receive events. Data pushed by the channel becomes
 * received-message events. Sends forward bytes to the channel and report them Delivered later,
 * from a pool thread, after a configured delay. Message ids for both directions come from one
 * counter that starts from clock ticks and is kept rising. GPS data comes from the simulator base
 * class, and the last value read is written back into the config on disconnect, so a later
 * instance starts from it. Connection state follows the channel's established and dropped events.
 */
using System;
using System.Collections.Generic;
using System.Threading;

using GALBEVIK.Communication.Logic.Configurations;
using GALBEVIK.Communication.Channel;
using GALBEVIK.Communication.Logic.Properties;
using GALBEVIK.Communication.Logic.Bluebox.Commands;
using System.ComponentModel;

using GALBEVIK.Communication.Logic.Utilities;
using GALBEVIK.Communication.Logic.Simulators;

namespace GALBEVIK.Communication.Logic
{
    public class CCICommLogic : AbstractGPSSimulator
    {
        /// <summary>
        /// The only channel. It is also the single entry of channels.
        /// </summary>
        private ICommunicationChannel channel;
        private CCICommLogicConfig config;
        private List<ICommunicationChannel> channels = new List<ICommunicationChannel>();
        /// <summary>
        /// The last message id handed out. DoSendMessage and channel_ReceivedDataEvent both read
        /// and update it, so ids from sends and receptions come from one sequence.
        /// </summary>
        private long lastMsgID = 0L;
        /// <summary>
        /// Null until DoGetGPSData first runs. DoDisconnect saves it into the config only when it
        /// is set.
        /// </summary>
        private GPSData lastGPSData;
        
        public override string CommName
        {
            get { return Resources.CCIName; }
        }

        /// <summary>
        /// Returns a read-only view, so callers cannot add or remove channels.
        /// </summary>
        public override IList<ICommunicationChannel> CommChannels { get { return channels.AsReadOnly(); } }

        public override CommLogicState State
        {
            get
            {
                // Whenever ChannelsConnected is false, the state stored by the setter is ignored
                // and Disconnected is reported.
                if (!ChannelsConnected)
                    return CommLogicState.Disconnected;

                return base.State;
            }
            protected set
            {
                base.State = value;
            }
        }

        public override CommLogicConfig Config
        {
            get { return config; }
        }

        public override CommLogicCapabilities CommCapabilities
        {
            get
            {
                // A new object is built on every get, so a caller changing it does not affect
                // later reads.
                return new CommLogicCapabilities()
                {
                    GetMessageDeliveryStatus = false,
                    GetMTMID = true,
                    ReceiveGPSData = true,
                    SendReceiveMessages = true,
                    CancelPostMessage = false,
                    DeleteInboxMessage = false,

                    ReceiveGlobalSoftwareVersion = false,
                    SendWarehouseMode = false,
                    ReceiveBatteryStatus = false,
                    ReceiveMiniCStatus = false,
                    SendSoftSoftwareReset = false,
                    SendHardSoftwareReset = false,
                    ReceivePositionMessage = false,
                    ReceiveManualPositionMessage = false
                };
            }
        }

        public CCICommLogic(ICommunicationChannel rpcChannel, CCICommLogicConfig config)
            : base(config.UseGPSSimulator, config.AutoGetGPSDataTimeIntervalMS, config.InitGPSData, config.MaxCourseShiftDegrees, config.AddMinutesToGPSTime)
        {
            if (rpcChannel == null)
                throw new ArgumentNullException("rpcChannel");

            if (config == null)
                throw new ArgumentNullException("config");

            // This check is needed because DoCheckForNewMessages throws: incoming data reaches
            // this logic only through ReceivedDataEvent.
            if (!rpcChannel.CommCapabilities.HasReceiveMessageEvent)
                throw new ApplicationException("RPC Channel does not support receive message event.");

            channel = rpcChannel;
            channels.Clear();
            channels.Add(rpcChannel);
            this.config = config;

            // These handlers are subscribed once, in the constructor, and stay attached across
            // connects and disconnects.
            channel.ReceivedDataEvent += new ReceivedDataHandler(channel_ReceivedDataEvent);
            channel.StateDescriptionChangedEvent += channel_StateDescriptionChangedEvent;
            channel.ConnectionDroppedEvent += new EventHandler(channel_ConnectionDroppedEvent);
            channel.ConnectionEstablishedEvent += new EventHandler(channel_ConnectionEstablishedEvent);
        }


        #region ICommLogic implementation

        /// <summary>
        /// Progress is reported only as 0 and 100. If channel.Connect throws, 100 is never reported
        /// and connParams stays at 0.
        /// </summary>
        protected override void DoConnect(ConnectionParams connParams = null)
        {
            OnConnectionProgressChangedEvent(this, new ProgressChangedEventArgs(0, null));
            if (connParams != null)
                connParams.ProgressPercentage = 0;

            channel.Connect(connParams);

            OnConnectionProgressChangedEvent(this, new ProgressChangedEventArgs(100, null));
            if (connParams != null)
                connParams.ProgressPercentage = 100;
        }

        protected override void DoDisconnect()
        {
            // The channel is disconnected first. Then the last GPS value is persisted as
            // InitGPSData, which the constructor passes to the base simulator, so the next
            // instance resumes from that position.
            channel.Disconnect();

            // keep a copy of the last connected GPS data
            if (lastGPSData != null)
            {
                (Config as CCICommLogicConfig).InitGPSData = lastGPSData;
                Config.SaveDataToLoadedFile();
            }
        }

        protected override GPSData DoGetGPSData()
        {
            // Caches the simulator's value for DoDisconnect to save.
            lastGPSData = base.DoGetGPSData(); 
            return lastGPSData;
        }

        protected override MTXStatus DoGetMTMStatus()
        {
            throw new NotImplementedException();
        }

        protected override long DoSendMessage(byte[] message, string address = null)
        {
            // The id is the current tick count, bumped past the last one when needed. For example,
            // if lastMsgID is 1000 and Now.Ticks is also 1000, the id becomes 1001.
            long msgId = DateTime.Now.Ticks;
            if (msgId <= lastMsgID)
                msgId = lastMsgID + 1;

            lastMsgID = msgId;

            // The id is already reserved at this point. If SendData throws, the counter has
            // advanced but no delivery event is started.
            channel.SendData(message);

            // send delivery events
            RaiseMessageDeliveryStatusUpdateEventDel del = new RaiseMessageDeliveryStatusUpdateEventDel(RaiseMessageDeliveryStatusUpdateEvent);

            AsyncCallback callback = new AsyncCallback(this.RaiseMessageDeliveryStatusUpdateEventDone);
            // The delegate passes itself as the state, so the callback can call EndInvoke on the
            // same instance.
            del.BeginInvoke(msgId, callback, del);

            return msgId;
        }

        private delegate void RaiseMessageDeliveryStatusUpdateEventDel(long msgID);
        private void RaiseMessageDeliveryStatusUpdateEvent(long msgID)
        {
            // simulate delay between sending and delivery status report (sleeps in another thread)
            int delay = config.DelayToRaiseMessageDeliveredEvent;
            // Values below 1 become 1 ms. A negative Sleep argument other than -1 throws, and -1
            // would wait forever.
            if (delay < 1) delay = 1;
            Thread.Sleep(delay);

            // notify message delivered
            OnMessageSendStatusUpdatedEvent(this, msgID, MessageDeliveryStatus.Delivered);
            // The status update comes first and the delivered notification second, both on the
            // pool thread.
            OnMessageDelivered(this, msgID);
        }
        private void RaiseMessageDeliveryStatusUpdateEventDone(IAsyncResult result)
        {
            // The end-invoke will wait until the delegate exits, escalating all remote exceptions.
            RaiseMessageDeliveryStatusUpdateEventDel del = (RaiseMessageDeliveryStatusUpdateEventDel)result.AsyncState;
            // EndInvoke rethrows any exception raised by the event handlers, here on the pool
            // thread, where it is caught so the process is not terminated.
            try
            {
                del.EndInvoke(result);
            }
            catch (Exception)
            {
            }
        }

        protected override MessageDeliveryStatus DoGetMessageDeliveryStatus(long messageID)
        {
            throw new NotSupportedException();
        }

        protected override void DoUpdateSentMessagesState()
        {
            throw new NotSupportedException();
        }

        protected override void DoCheckForNewMessages()
        {
            // messages are received via the channel's reception handler
            throw new NotSupportedException();
        }

        protected override int DoGetMTMID()
        {
            // The MTM id comes from the config, with no request to the channel.
            return config.MTMID;
        }

        protected override bool DoCancelPostMessage(long messageID)
        {
            throw new NotSupportedException();
        }

        protected override bool DoDeleteInboxMessage(long messageID)
        {
            throw new NotSupportedException();
        }

        protected override GlobalSoftwareVersion DoGetGlobalSoftwareVersion()
        {
            throw new NotImplementedException();
        }

        protected override BatteryData DoGetBatteryStatus()
        {
            throw new NotImplementedException();
        }

        protected override MiniCData DoGetMiniCStatus()
        {
            throw new NotImplementedException();
        }
        protected override string DoSetWarehouseMode()
        {
            throw new NotImplementedException();
        }
        protected override string DoSendSoftSoftwareReset()
        {
            throw new NotImplementedException();
        }
        protected override string DoSendHardSoftwareReset()
        {
            throw new NotImplementedException();
        }
        protected override string DoSendMiniCReset()
        {
            throw new NotImplementedException();
        }
        protected override string DoSendGPSReset()
        {
            throw new NotImplementedException();
        }
        protected override string DoGetPositionMessage()
        {
            throw new NotImplementedException();
        }
        protected override string DoGetManualPositionMessage()
        {
            throw new NotImplementedException();
        }
        protected override string DoSetFishnetMode(FishnetModeID fishnetMode)
        {
            throw new NotImplementedException();
        }
        protected override string DoDisableSOSState()
        {
            throw new NotImplementedException();
        }
        protected override void DoSoftwareUpgrade(string upgradeFileName, string upgradeManagerFileName)
        {
            throw new NotImplementedException();
        }
        protected override string DoSendTelnetCommand(string telnetCommand)
        {
            throw new NotImplementedException();
        }
        protected override string DoCleanDatabasePosition()
        {
            throw new NotImplementedException();
        }
        protected override string DoCleanDatabaseAccess()
        {
            throw new NotImplementedException();
        }
        protected override string DoCleanDatabaseTransmission()
        {
            throw new NotImplementedException();
        }
        protected override string DoCleanDatabaseReception()
        {
            throw new NotImplementedException();
        }
        protected override RecordType DoCompressRecords(RecordType recordType)
        {
            throw new NotImplementedException();
        }
        #endregion

        private void channel_ReceivedDataEvent(object sender, byte[] dataReceived)
        {
            // Runs on the thread that raises ReceivedDataEvent. The configured sleep below delays
            // that thread before the message is reported.
            StateDescription =  Resources.BBGettingMessage;

            Thread.Sleep(config.DelayToRaiseMessageReceivedEvent);

            // Same id rule as DoSendMessage, drawn from the same counter. For example, a message
            // received right after a send in the same tick gets the send's id plus one.
            long msgId = DateTime.Now.Ticks;
            if (msgId <= lastMsgID)
                msgId = lastMsgID + 1;

            lastMsgID = msgId;

            // notify new message received
            OnMessageReceivedEvent(this, msgId, dataReceived);
            StateDescription = Resources.BBGettingMessageDone;
        }

        private void channel_StateDescriptionChangedEvent(object sender, string stateDescription)
        {
            // Prefixes channel updates with the channel name. A channel named X reporting
            // "connecting" shows "X > connecting".
            StateDescription = channel.Name + " > " + stateDescription;
        }

        private void channel_ConnectionDroppedEvent(object sender, EventArgs e)
        {
            // The state is set before the event is raised, so handlers see Disconnected. The
            // channel, not this logic, is passed on as sender.
            State = CommLogicState.Disconnected;
            StateDescription = string.Format(Resources.BBConnDropped, CommName);
            OnConnectionDropped(sender, e);
        }

        private void channel_ConnectionEstablishedEvent(object sender, EventArgs e)
        {
            // Here this logic is the sender, unlike in the dropped handler.
            State = CommLogicState.Connected;
            StateDescription = Resources.StateConnected;

            OnConnectionDoneEvent(this, e);
        }
    }
}
