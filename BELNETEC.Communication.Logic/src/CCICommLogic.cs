/*
 * Implements the communication logic over a single RPC channel that pushes received data through
 * an event. A send returns a tick-based ID and, after a configured delay on a background thread,
 * reports the message as delivered without any confirmation from the channel. Received data is
 * raised as a message after another configured delay. Most other Do* steps throw
 * NotSupportedException, matching the capabilities returned, and the MTMID comes straight from the
 * configuration.
 */
using System;
using System.Collections.Generic;

using BELNETEC.Communication.Channel;
using BELNETEC.Communication.Logic.Properties;
using System.Threading;

namespace BELNETEC.Communication.Logic
{
    public class CCICommLogic : AbstractCommLogic
    {
        private delegate void RaiseMessageDeliveryStatusUpdateEventDel(long msgID);

        private ICommunicationChannel channel;
        private List<ICommunicationChannel> channels = new List<ICommunicationChannel>();
        private CCICommLogicConfig config;

        public override string CommName
        {
            get
            {
                return Resources.CCIName;
            }
        }

        public override IList<ICommunicationChannel> CommChannels
        {
            get
            {
                return channels.AsReadOnly();
            }
        }

        /// <summary>
        /// Reports Disconnected whenever the channel is down, whatever value was last stored, so
        /// CheckIfIsConnected and StateAsString follow the live channel. The setter still stores
        /// the value and raises changes through the base class.
        /// </summary>
        public override CommLogicState State
        {
            get
            {
                if (!ChannelsConnected)
                    return CommLogicState.Disconnected;
                else
                    return base.State;
            }
            protected set
            {
                base.State = value;
            }
        }

        public override CommLogicConfig Config
        {
            get
            {
                return config;
            }
        }

        /// <summary>
        /// Builds a new object on each read. Only GetMTMID and SendReceiveMessages are enabled, so
        /// the public GPS, delivery status, cancel and delete commands fail with
        /// NotSupportedException before their Do* steps run.
        /// </summary>
        public override CommLogicCapabilities CommCapabilities
        {
            get
            {
                return new CommLogicCapabilities()
                {
                    GetMessageDeliveryStatus = false,
                    GetMTMID = true,
                    ReceiveGPSData = false,
                    SendReceiveMessages = true,
                    CancelPostMessage = false,
                    DeleteInboxMessage = false
                };
            }
        }

        #region constructors
        public CCICommLogic(ICommunicationChannel rpcChannel, CCICommLogicConfig config)
        {
            if (rpcChannel == null)
                throw new ArgumentNullException("rpcChannel");
            if (config == null)
                throw new ArgumentNullException("config");
            // The channel must push data through ReceivedDataEvent, because this class never polls
            // for incoming messages.
            if (!rpcChannel.CommCapabilities.HasReceiveMessageEvent)
                throw new ApplicationException("RPC Channel does not support receive message event.");

            channel = rpcChannel;
            channels.Clear();
            channels.Add(rpcChannel);
            this.config = config;

            channel.ReceivedDataEvent += new ReceivedDataHandler(channel_ReceivedDataEvent);
            channel.StateDescriptionChangedEvent += new StateDescriptionChangedEventHandler(channel_StateDescriptionChangedEvent);
        }
        #endregion
            
        #region CommLogicBase methods
        protected override void DoConnect()
        {
            channel.Connect();
        }

        protected override void DoDisconnect()
        {
            channel.Disconnect();
        }

        protected override GPSData DoGetGPSData()
        {
            throw new NotSupportedException();
        }

        protected override long DoSendMessage(byte[] message)
        {
            // DateTime.Now.Ticks, in 100 ns units, serves as the message ID, so a later send
            // normally gets a larger ID; the same value is passed to the delivery events.
            long msgID = DateTime.Now.Ticks;
            channel.SendData(message);
            RaiseMessageDeliveryStatusUpdateEventDel evtDel = new RaiseMessageDeliveryStatusUpdateEventDel(RaiseMessageDeliveryStatusUpdateEvent);
            AsyncCallback callBack = new AsyncCallback(RaiseMessageDeliveryStatusUpdateEventDone);
            // Delivery reporting runs on a thread-pool thread, so DoSendMessage returns the ID
            // without waiting for the configured delay.
            evtDel.BeginInvoke(msgID, callBack, evtDel);
            return msgID;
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
            throw new NotSupportedException();
        }

        protected override int DoGetMTMID()
        {
            // The ID comes from configuration and the channel is not queried; it defaults to 1212.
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
        #endregion

        /// <summary>
        /// Runs on whatever thread raises the channel event and blocks it for
        /// DelayToRaiseMessageReceivedEvent milliseconds, 1000 by default. It then raises
        /// MessageReceivedEvent with the fixed ID -1.
        /// </summary>
        private void channel_ReceivedDataEvent(object sender, Byte[] dataReceived)
        {
            StateDescription = Resources.BBGettingMessage;
            Thread.Sleep(config.DelayToRaiseMessageReceivedEvent);
            OnMessageReceivedEvent(this, -1, dataReceived);
            StateDescription = Resources.BBGettingMessageDone;
        }

        private void channel_StateDescriptionChangedEvent(object sender, string stateDescription)
        {
            // Prefixes the channel's text with the channel name; for example, a name "RPC" and the
            // text "ready" give "RPC > ready".
            StateDescription = channel.Name + " > " + stateDescription;
        }

        /// <summary>
        /// A configured delay of 0 or below is raised to 1 ms, and the default is 1000 ms. The
        /// method then raises the status update as Delivered, followed by MessageDeliveredEvent,
        /// both with the send's ID.
        /// </summary>
        private void RaiseMessageDeliveryStatusUpdateEvent(long msgID)
        {
            int delay = this.config.DelayToRaiseMessageDeliveredEvent;
            if (delay < 1)
                delay = 1;
            Thread.Sleep(delay);
            OnMessageSendStatusUpdatedEvent(this, msgID, MessageDeliveryStatus.Delivered);
            OnMessageDelivered(this, msgID);
        }

        /// <summary>
        /// Calls EndInvoke to finish the asynchronous delegate call started in DoSendMessage.
        /// </summary>
        private void RaiseMessageDeliveryStatusUpdateEventDone(IAsyncResult result)
        {
            RaiseMessageDeliveryStatusUpdateEventDel del = (RaiseMessageDeliveryStatusUpdateEventDel)
                 result.AsyncState;
            del.EndInvoke(result);
        }
    }
}
