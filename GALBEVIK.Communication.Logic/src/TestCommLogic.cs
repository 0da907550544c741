/*
 * Connecting opens the channel, waits five seconds, then starts two background activities. One is
 * a read loop: a pool-thread delegate reads once from the channel, and its completion callback
 * waits a second and starts the next read while the channel stays connected. The other is a
 * BackgroundWorker that reports GPS data from the simulator base class. readLoopRunning, guarded
 * by readLoopLock and shared by DoConnect and ReadMessagesDone, keeps a reconnect from starting a
 * second read loop. Disconnecting cancels the worker and closes the channel, which ends the read
 * loop at its next check.
 */
using System;
using System.Collections.Generic;

using GALBEVIK.Communication.Logic.Configurations;
using GALBEVIK.Communication.Channel;
using GALBEVIK.Communication.Logic.Bluebox.Commands;
using System.ComponentModel;

using System.Threading;
using GALBEVIK.Communication.Logic.Utilities;
using GALBEVIK.Communication.Logic.Simulators;

namespace GALBEVIK.Communication.Logic
{
    /// <summary>
    /// Test logic that polls a single channel in an async loop while it is connected and sends a
    /// simulated position every ten seconds.
    /// </summary>
    class TestCommLogic : AbstractGPSSimulator
    {
        private const bool ENABLE_SIM_GPS = true;

        private readonly ICommunicationChannel channel;
        private readonly List<ICommunicationChannel> channels = new List<ICommunicationChannel>();
        /// <summary>
        /// DoConnect replaces this when the previous worker is still busy. DoDisconnect cancels
        /// only the worker held here at that time.
        /// </summary>
        private BackgroundWorker worker;
        /// <summary>
        /// Whether a read loop runs, guarded by readLoopLock, so that a connect starts a loop only
        /// once the loop of an earlier connection has stopped.
        /// </summary>
        private bool readLoopRunning;
        private readonly object readLoopLock = new object();
        private readonly GPSData lastGPSRep = new GPSData(38.24f, -9.24f);
        private readonly Random rand = new Random();
        private readonly GPSData lastGPSData = null;

        private readonly TestCommLogicConfig config;
        private readonly Mercator mercator = new Mercator();
        public override string CommName { get { return "Test Server"; } }

        public override IList<ICommunicationChannel> CommChannels { get { return channels.AsReadOnly(); } }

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
                    GetMTMID = false,
                    ReceiveGPSData = true,
                    SendReceiveMessages = true,
                    CancelPostMessage = false,
                    DeleteInboxMessage = false,
                    ReceiveGlobalSoftwareVersion = false,
                    ReceiveMiniCStatus = false,
                    ReceivePositionMessage = false,
                    ReceiveManualPositionMessage=false
                };
            }
        }

        public TestCommLogic(ICommunicationChannel channel, TestCommLogicConfig config)
            : base(config.UseGPSSimulator, config.AutoGetGPSDataTimeIntervalMS, config.InitGPSData, config.MaxCourseShiftDegrees, config.AddMinutesToGPSTime)
        {
            if (channel == null)
                throw new ArgumentNullException("channel");

            this.config = config;
            mercator.SetMercatorParameters(0, 0, 0, 0);

            this.channel = channel;
            channels.Clear();
            channels.Add(channel);

            worker = CreateWorker();

            // No received-data event is subscribed. Incoming data arrives only through the
            // ReceiveData polling in ReadMessages.
            this.channel.StateDescriptionChangedEvent += channel_StateDescriptionChangedEvent;
        }

        #region ICommLogic Members

        protected override void DoConnect(ConnectionParams connParams = null)
        {
            OnConnectionProgressChangedEvent(this, new ProgressChangedEventArgs(0, null));
            if (connParams != null)
                connParams.ProgressPercentage = 0;

            // If Connect throws, neither the read loop nor the worker is started and progress 100
            // is not reported.
            channel.Connect(connParams);

            // Blocks the caller for five seconds before the first read and the GPS worker start.
            Thread.Sleep(5000);
            // Starts the self-rescheduling read loop, unless the loop of an earlier connection
            // still runs; that loop then goes on reading this connection.
            lock (readLoopLock)
            {
                if (!readLoopRunning)
                    DoCheckForNewMessages();
                readLoopRunning = true;
            }
            // RunWorkerAsync throws if the worker is still busy, for example after a reconnect
            // before the previous loop has seen the cancel, so a new worker is started then; the
            // old one still ends on its own cancel.
            if (worker.IsBusy)
                worker = CreateWorker();
            worker.RunWorkerAsync();

            OnConnectionProgressChangedEvent(this, new ProgressChangedEventArgs(100, null));
            if (connParams != null)
                connParams.ProgressPercentage = 100;
        }

        protected override void DoDisconnect()
        {
            // CancelAsync only sets CancellationPending. The worker sees it after its current
            // ten-second sleep, so it can take up to ten seconds to stop.
            worker.CancelAsync();

            // No explicit stop for the read loop is needed: ReadMessagesDone ends it once
            // channel.Connected is false.
            channel.Disconnect();

            // keep a copy of the last connected GPS data
            if (lastGPSData != null)
            {
                (Config as TestCommLogicConfig).InitGPSData = lastGPSData;
                Config.SaveDataToLoadedFile();
            }
        }

        protected override MTXStatus DoGetMTMStatus()
        {
            throw new NotImplementedException();
        }

        // msgID es gestao interna
        protected override long DoSendMessage(byte[] message, string address = null)
        {
            // The id is the current tick count. It is returned to the caller before the delivered
            // events fire.
            long msgId = DateTime.Now.Ticks;

            channel.SendData(message);

            // send delivery events
            RaiseMessageDeliveryStatusUpdateEventDel del = new RaiseMessageDeliveryStatusUpdateEventDel(RaiseMessageDeliveryStatusUpdateEvent);
            // Runs the delivery notification on a pool thread, so the send returns without waiting
            // for the one-second delay.
            IAsyncResult res = del.BeginInvoke(msgId, null, null);

            return msgId;
        }

        private delegate void RaiseMessageDeliveryStatusUpdateEventDel(long msgID);
        private void RaiseMessageDeliveryStatusUpdateEvent(long msgID)
        {
            // A fixed one-second gap between the send and the Delivered report.
            Thread.Sleep(1000);
            // notify message delivered
            OnMessageSendStatusUpdatedEvent(this, msgID, MessageDeliveryStatus.Delivered);
            OnMessageDelivered(this, msgID);
        }


        protected override MessageDeliveryStatus DoGetMessageDeliveryStatus(long messageID)
        {
            throw new NotImplementedException();
        }

        protected override void DoUpdateSentMessagesState()
        {
            throw new NotImplementedException();
        }

        private delegate void ReadMessagesDelegate();
        /// <summary>
        /// Each call starts exactly one read on a pool thread.
        /// </summary>
        protected override void DoCheckForNewMessages()
        {
            ReadMessagesDelegate del = new ReadMessagesDelegate(this.ReadMessages);

            AsyncCallback callback = new AsyncCallback(this.ReadMessagesDone);
            // Each read schedules the next one from ReadMessagesDone, until the channel is
            // disconnected.
            del.BeginInvoke(callback, del);
        }

        protected override int DoGetMTMID()
        {
            throw new NotSupportedException();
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

        private void channel_StateDescriptionChangedEvent(object sender, string stateDescription)
        {
            StateDescription = channel.Name + " > " + stateDescription;
        }

        private void ReadMessages()
        {
            // At most 2048 bytes are taken per poll.
            byte[] param = new byte[2048];
            try
            {
                int reads = channel.ReceiveData(param);
                if (reads > 0)
                {
                    // Copies only the bytes actually read. For example, reads of 10 gives handlers
                    // a 10-byte array, not the 2048-byte buffer.
                    byte[] data = new byte[reads];
                    Array.Copy(param, 0, data, 0, reads);
                    // The message id is the tick count at the moment of receipt.
                    OnMessageReceivedEvent(this, DateTime.Now.Ticks, data);
                }
            }
            catch { }
        }

        /// <summary>
        /// Completion callback of each read. It is the only place that schedules the next read or
        /// stops the loop.
        /// </summary>
        private void ReadMessagesDone(IAsyncResult res)
        {
            try
            {
                ReadMessagesDelegate del = (ReadMessagesDelegate)res.AsyncState;
                del.EndInvoke(res);
            }
            catch (Exception) { }
            finally
            {
                // The one-second pause sits in finally so it always runs before the next poll,
                // even when EndInvoke throws. The loop stops once the channel is disconnected.
                Thread.Sleep(1000);
                lock (readLoopLock)
                {
                    // The flag is updated under the lock. Once the channel is down it reads false,
                    // so a later DoConnect starts a fresh loop.
                    readLoopRunning = channel.Connected;
                    if (readLoopRunning)
                        DoCheckForNewMessages();
                }
            }
        }

        private void timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            GPSData gpsGata = GetGPSData();
            OnGPSDataReceivedEvent(this, gpsGata);
        }

        private BackgroundWorker CreateWorker()
        {
            BackgroundWorker newWorker = new BackgroundWorker();
            // Required for CancelAsync in DoDisconnect. Without it, BackgroundWorker.CancelAsync
            // throws InvalidOperationException.
            newWorker.WorkerSupportsCancellation = true;
            newWorker.DoWork += new DoWorkEventHandler(worker_DoWork);
            return newWorker;
        }

        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // A one-second pause before the first GPS report after connecting.
            Thread.Sleep(1000);
            while (!((BackgroundWorker)sender).CancellationPending)
            {
                try
                {
                    // A failure while getting or reporting a position is swallowed, and the loop
                    // keeps running until it is cancelled.
                    GPSData gpsGata = GetGPSData();
                    OnGPSDataReceivedEvent(this, gpsGata);
                }
                catch { }
                finally { Thread.Sleep(10000); } 
            }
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
    }
}
