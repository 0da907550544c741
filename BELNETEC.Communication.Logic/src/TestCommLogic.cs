/*
 * Simulated communication logic over a single channel: it sends and reads raw bytes and invents
 * GPS fixes. Connecting opens the channel, waits 5 s, then starts a self-rescheduling read loop
 * and a background worker. The read loop raises the message-received event for each block. The
 * worker reports a made-up GPS fix every 10 s. Sent messages go straight to the channel and are
 * reported delivered about 1 s later on another thread. readLoopLock and readLoopRunning keep
 * reconnects from starting a second read loop. Delivery-status queries, MTM ID, cancel and delete
 * throw instead of working.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using BELNETEC.Communication.Channel;
using System.Threading;
using BELNETEC.Mobile.Utilities;

namespace BELNETEC.Communication.Logic
{
    internal class TestCommLogic : AbstractCommLogic
    {
        private const bool ENABLE_SIM_GPS = true;

        private ICommunicationChannel channel;
        private System.Timers.Timer timer;
        private BackgroundWorker worker;
        /// <summary>
        /// Whether a read loop runs, guarded by readLoopLock, so that a connect starts a loop only
        /// once the loop of an earlier connection has stopped.
        /// </summary>
        private bool readLoopRunning;
        private object readLoopLock = new object();

        #region ICommunicationLogic Members

        public override string CommName
        {
            get { return "Test Server"; }
        }

        public override IList<ICommunicationChannel> CommChannels
        {
            get { return channels.AsReadOnly(); }
        }

        public override CommLogicConfig Config
        {
            get { return null; }
        }

        /// <summary>
        /// Built anew on each read. Only GPS and message send/receive are advertised, matching the
        /// operations below that do not throw.
        /// </summary>
        public override CommLogicCapabilities CommCapabilities
        {
            get
            {
                CommLogicCapabilities cap = new CommLogicCapabilities();
                cap.GetMessageDeliveryStatus = false;
                cap.GetMTMID = false;
                cap.ReceiveGPSData = true;
                cap.SendReceiveMessages = true;
                cap.CancelPostMessage = false;
                cap.DeleteInboxMessage = false;

                return cap;
            }
        }

        #endregion ICommunicationLogic Members

        /// <summary>
        /// The field initializer runs before the constructor body, so the list is empty when the
        /// constructor clears it and then holds only the given channel.
        /// </summary>
        private List<ICommunicationChannel> channels = new List<ICommunicationChannel>();

        #region constructor

        public TestCommLogic(ICommunicationChannel channel)
        {
            if (channel == null)
            {
                throw new ArgumentNullException("channel");
            }

            this.channel = channel;
            channels.Clear();
            channels.Add(channel);

            timer = new System.Timers.Timer(50);
            timer.Enabled = false;
            timer.Elapsed += new System.Timers.ElapsedEventHandler(timer_Elapsed);

            // Replaced in DoConnect when a cancelled worker is still busy.
            worker = CreateWorker();
        }

        #endregion constructor

        #region Main functionality based on states

        protected override void DoConnect()
        {
            channel.Connect();

            System.Threading.Thread.Sleep(5 * 1000);
            // A read loop of an earlier connection that still runs goes on reading this one.
            lock (readLoopLock)
            {
                if (!readLoopRunning)
                {
                    DoCheckForNewMessages();
                }
                readLoopRunning = true;
            }
            // A worker cancelled by a disconnect may still be busy in its 10 s pause, and
            // RunWorkerAsync would throw, so a new worker is started; the old one ends on its
            // own cancel.
            if (worker.IsBusy)
            {
                worker = CreateWorker();
            }
            worker.RunWorkerAsync();
        }

        protected override void DoDisconnect()
        {
            // Cancellation only takes effect at the worker's next loop check, after its current
            // pause.
            worker.CancelAsync();

            channel.Disconnect();
        }

        #endregion Main functionality based on states

        #region GPS

        /// <summary>
        /// Start of the simulated track; each call moves on from the previous fix. Its constructor
        /// stamps UTC at creation, which the first speed calculation uses.
        /// </summary>
        private GPSData lastGPSRep = new GPSData(38.24f, -9.24f);
        private Random rand = new Random();
        private Mercator mercator = new Mercator();

        protected override GPSData DoGetGPSData()
        {
            // Latitude moves up to 0.001° either way, with the sign flipped on about half the
            // calls. Longitude only ever decreases, by up to 0.001°, so the track drifts west.
            double latDif = (rand.NextDouble() / 1000);
            double lonDif = (rand.NextDouble() / 1000);
            if (rand.Next(0, 100) < 50)
            {
                latDif = -latDif;
            }
            GPSData gps = new GPSData();
            gps.Latitude = lastGPSRep.Latitude + (float)latDif;
            gps.Longitude = lastGPSRep.Longitude - (float)lonDif;
            gps.UTC = DateTime.UtcNow;
            gps.Valido = true;

            double xS = 0;
            double yS = 0;
            // Both fixes go through the same Mercator projection, so the straight-line distance
            // between the projected points can be taken.
            mercator.ConvertGeodeticToMercator(lastGPSRep.Latitude, lastGPSRep.Longitude, ref xS, ref yS);

            double xF = 0;
            double yF = 0;
            mercator.ConvertGeodeticToMercator(gps.Latitude, gps.Longitude, ref xF, ref yF);

            double distX = xF - xS;
            double distY = yF - yS;
            double totalDist = Math.Sqrt(distX * distX + distY * distY);

            // If two calls fall in the same clock tick, dSeconds is 0 and the double division
            // yields infinity, or NaN when the distance is also 0.
            double dSeconds = (gps.UTC - lastGPSRep.UTC).TotalSeconds;
            double velocity = totalDist / dSeconds;

            // Example: a distance of 10 over 10 s gives 1 per second, then 1 / 1000 × 3600 / 1.8 =
            // 2.
            velocity = ((velocity / 1000.0) * 3600.0) / 1.8;//its not a real calc, just something to simulate something

            gps.SOG = (float)velocity;

            lastGPSRep = gps;

            return gps;
        }

        #endregion GPS

        #region Msgs

        protected override long DoSendMessage(byte[] message)
        {
            // Local-time ticks serve as the message ID, so IDs rise with send time.
            long msgID = DateTime.Now.Ticks;

            channel.SendData(message);

            //launch a new thread and wait ...
            new RaiseMessageDeliveryStatusUpdateEventDel(RaiseMessageDeliveryStatusUpdateEvent).BeginInvoke(msgID, null, null);

            return msgID;
        }

        /// <summary>
        /// Throws, consistent with GetMessageDeliveryStatus being false in CommCapabilities.
        /// </summary>
        protected override MessageDeliveryStatus DoGetMessageDeliveryStatus(long messageID)
        {
            throw new NotImplementedException();
        }

        protected override void DoUpdateSentMessagesState()
        {
            throw new NotImplementedException();
        }

        private delegate void RaiseMessageDeliveryStatusUpdateEventDel(long msgID);

        /// <summary>
        /// Waits 1 s, then raises the status-updated event with Delivered and afterwards the
        /// delivered event, both for the same ID.
        /// </summary>
        private void RaiseMessageDeliveryStatusUpdateEvent(long msgID)
        {
            System.Threading.Thread.Sleep(1000);
            OnMessageSendStatusUpdatedEvent(this, msgID, MessageDeliveryStatus.Delivered);
            OnMessageDelivered(this, msgID);
        }

        private delegate void ReadMessagesDelegat();

        /// <summary>
        /// Each read reschedules itself when it completes, so this starts a read loop that runs
        /// until the channel is disconnected.
        /// </summary>
        protected override void DoCheckForNewMessages()
        {
            ReadMessagesDelegat dt = new ReadMessagesDelegat(ReadMessgaes);
            AsyncCallback acallBack = new AsyncCallback(ReadMessgaesDone);
            // The delegate itself is passed as AsyncState so the callback can call EndInvoke on
            // it.
            dt.BeginInvoke(acallBack, dt);
        }

        private void ReadMessgaes()
        {
            // Reads at most 2048 bytes per call. A zero-length read raises nothing, and channel
            // exceptions are swallowed so the loop carries on through the callback.
            var data = new byte[2048];
            try
            {
                var len = channel.ReceiveData(data);
                if (len > 0)
                {
                    // The received bytes are copied into an array of exactly len bytes, so
                    // handlers never see the unused tail of the buffer.
                    var msg = new byte[len];
                    Array.Copy(data, 0, msg, 0, len);
                    // -1 is passed as the message ID for every received block.
                    this.OnMessageReceivedEvent(this, -1, msg);
                }
            }
            catch
            {
            }
        }

        private void ReadMessgaesDone(IAsyncResult res)
        {
            try
            {
                ((ReadMessagesDelegat)res.AsyncState).EndInvoke(res);
            }
            catch (Exception)
            {
            }
            finally
            {
                // The next read starts 1 s after this one ends, even after a failure, while the
                // channel is connected.
                System.Threading.Thread.Sleep(1000);
                lock (readLoopLock)
                {
                    // Done inside the lock so DoConnect sees a consistent flag. Once the channel
                    // is disconnected, the flag goes false and the loop ends, so the next connect
                    // starts a fresh loop.
                    readLoopRunning = channel.Connected;
                    if (readLoopRunning)
                    {
                        DoCheckForNewMessages();
                    }
                }
            }
        }

        /// <summary>
        /// MTM ID, cancel and delete throw NotSupportedException, matching their false
        /// capabilities.
        /// </summary>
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

        #endregion Msgs

        #region timer and worker

        private void timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            GPSData res = null;

            res = GetGPSData();

            OnGPSDataReceivedEvent(this, res);
        }

        private BackgroundWorker CreateWorker()
        {
            BackgroundWorker newWorker = new BackgroundWorker();
            // DoDisconnect's CancelAsync relies on cancellation being enabled here.
            newWorker.WorkerSupportsCancellation = true;
            newWorker.DoWork += new DoWorkEventHandler(worker_DoWork);
            return newWorker;
        }

        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            // The first fix comes 1 s after start, then one every 10 s. Cancellation is checked
            // only between pauses, so a worker can keep running up to 10 s after CancelAsync.
            System.Threading.Thread.Sleep(1000);

            while (!((BackgroundWorker)sender).CancellationPending)
            {
                try
                {
                    // Errors in getting or reporting a fix are swallowed, so one failure does not
                    // stop the loop.
                    var gpsData = GetGPSData();

                    OnGPSDataReceivedEvent(this, gpsData);
                }
                catch
                {
                }
                finally
                {
                    System.Threading.Thread.Sleep(10 * 1000);
                }
            }
        }

        #endregion timer and worker
    }
}
