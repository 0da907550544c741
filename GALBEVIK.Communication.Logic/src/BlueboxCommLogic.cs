/*
 * Drives a device reached through a list of communication channels, one of which carries framed
 * binary commands and one a telnet console, and serves the AbstractCommLogic hooks with them.
 * Binary requests are built as BlueboxBinMessage frames and exchanged by SendReceiveBinCommand.
 * Console commands go through SendReceiveTelnetCommand, which reads until the shell prompt. Both
 * lock the channel object itself, so only one exchange runs on a channel at a time. When the
 * telnet channel connects, StartTelnetAuthentication reads the software version, picks a password
 * and logs in. Up to six optional worker threads poll status, GPS, inbox and delivery state, and a
 * worker that sees a disconnection enters HandleConnectionDropped, which lets only one caller
 * reconnect, while sent message IDs and the last inbox check time live in a BlueboxInternalData
 * object written back to its file after each change.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Text;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Threading;
using System.Timers;
using GALBEVIK.Communication.Channel;
using GALBEVIK.Communication.Channel.Configurations;
using GALBEVIK.Communication.Channel.Utilities;
using GALBEVIK.Communication.Logic.Bluebox.Commands;
using GALBEVIK.Communication.Logic.Bluebox.Commands.Local;
using static GALBEVIK.Communication.Logic.Bluebox.Commands.Local.LocalCommand;
using GALBEVIK.Communication.Logic.Bluebox.Commands.Telnet;
using GALBEVIK.Communication.Logic.Configurations;
using GALBEVIK.Communication.Logic.Serialization;
using GALBEVIK.Communication.Logic.Utilities;

namespace GALBEVIK.Communication.Logic
{
    /// <summary>
    /// Class that manages the interactions with the bluebox device.
    /// Implements the methods of ICommunicationLogic that in this class,
    /// extend AbstractCommLogic's methods.
    /// </summary>
    public class BlueboxCommLogic : AbstractCommLogic, ICommunicationLogic
    {
        /// <summary>
        /// Medium codes used both to choose the sending medium and to label inbox entries. Every
        /// value from 0 to 15 fits the 4-bit field written in DoSendMessage. Default has the same
        /// value as Auto (0) and DefaultAckAndReply the same as Undefined (15), so each pair
        /// compares equal.
        /// </summary>
        public enum CommChannel
        {
            Auto = 0 ,
            INMCStoreAndForward = 1 ,
            INMCDataReport = 2 ,
            Comm3 = 3 ,
            Comm4 = 4 ,
            GPRS = 5 ,
            Comm6 = 6 ,
            SBD = 7 ,
            Comm8 = 8 ,
            Comm9 = 9 ,
            Comm10 = 10 ,
            Comm11 = 11 ,
            Comm12 = 12 ,
            Comm13 = 13 ,
            Comm14 = 14 ,
            Undefined = 15,
            Default = CommChannel.Auto,
            DefaultAckAndReply = CommChannel.Undefined,
        };

        /// <summary>
        /// Inbox listing entry built from one rx_list line by GetInboxHeaderMessages. Value
        /// equality on all four fields is what lets _inboxMessages.Contains recognise an entry that
        /// was already fetched.
        /// </summary>
        public struct BlueboxInboxHeaderMessage
        {
            public int MsgId;
            public DateTime MsgDate;
            public CommChannel MsgMedium;
            public int MsgSize;

            /// <summary>
            /// Hash uses MsgId only, which stays consistent with Equals because entries that are
            /// equal always share MsgId.
            /// </summary>
            public override int GetHashCode()
            {
                return MsgId;
            }

            public override bool Equals(object obj)
            {
                if (obj == null)
                    return false;
                // Exact type check, so a boxed value of any other type is never equal, even with
                // matching fields.
                if (obj.GetType() != this.GetType())
                    return false;
                BlueboxInboxHeaderMessage objSt = (BlueboxInboxHeaderMessage)obj;
                return (objSt.MsgId == this.MsgId &&
                    objSt.MsgDate == this.MsgDate &&
                    objSt.MsgMedium == this.MsgMedium &&
                    objSt.MsgSize == this.MsgSize);
            }

            public override string ToString()
            {
                // Tab-separated id, date, medium and size; the date uses the current culture's
                // default text.
                return MsgId.ToString() + "\t" + MsgDate.ToString() + "\t" +
                    MsgMedium.ToString() + "\t" + MsgSize.ToString();
            }
        }

        /// <summary>
        /// Header fields plus the downloaded body. GetInboxMessage fills it and
        /// DoCheckForNewMessages raises the received events from it.
        /// </summary>
        protected struct BlueboxInboxMessage
        {
            public int MsgId;
            public DateTime MsgDate;
            public CommChannel MsgMedium;
            public int MsgSize;
            public byte[] MsgBody;

            public override int GetHashCode()
            {
                return MsgId;
            }

            /// <summary>
            /// Equality compares the four header fields only, so two messages with the same header
            /// but different MsgBody bytes count as equal.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == null)
                    return false;
                if (obj.GetType() != this.GetType())
                    return false;
                var objSt = (BlueboxInboxMessage)obj;
                return (objSt.MsgId == this.MsgId &&
                    objSt.MsgDate == this.MsgDate &&
                    objSt.MsgMedium == this.MsgMedium &&
                    objSt.MsgSize == this.MsgSize);
            }
        }

        #region telnet constants

        /// <summary>
        /// TelnetPrompt is the shell prompt that ends every command reply and is matched at the end
        /// of the read text. The login and password prompts drive TelnetAuthentication, and the
        /// three error texts mark a rejected login.
        /// </summary>
        private const string TelnetPrompt = @"~]$ ";
        private const string TelnetLoginPrompt = @"mtm login: ";
        private const string TelnetPasswordPrompt = @"Password: ";
        private const string TelnetAuthError1 = @"Password too long";
        private const string TelnetAuthError2 = @"Login incorrect";
        private const string TelnetAuthError3 = @"Sorry, access is denied";
        /// <summary>
        /// Shell commands are sent as text plus a carriage return. Those that act on one message
        /// get a space and the message ID appended, e.g. "rx_del 12".
        /// </summary>
        private const string TelnetListMessagesComm = @"rx_list";
        private const string TelnetGetMessageComm = @"rx_show -a";
        private const string TelnetGetEGCMessageComm = @"rx_show";
        private const string TelnetGetMTMIDComm = @"id_mtm";
        private const string TelnetCancelPostMessage = @"tx_cancel";
        private const string TelnetDeleteInboxMessage = @"rx_del";

        #endregion telnet constants

        #region private members

        /// <summary>
        /// Holds the communication channels used by the bluebox device.
        /// </summary>
        private readonly List<ICommunicationChannel> _channels;

        /// <summary>
        /// Holds the reference to the binary communication channel.
        /// </summary>
        private readonly ICommunicationChannel _binaryChannel;

        /// <summary>
        /// Holds the reference to the telnet communication channel.
        /// </summary>
        private readonly ICommunicationChannel _telnetChannel;

        /// <summary>
        /// Configuration of the logic type.
        /// </summary>
        private readonly BlueboxCommLogicConfig _config;

        /// <summary>
        /// Holds the internal data needed by this class to mantain messages sent and last check of new messages.
        /// </summary>
        private readonly BlueboxInternalData _internalData;

        /// <summary>
        /// Holds the information about the password used in telnet communication.
        /// Depends on the organization of the bluebox device connected.
        /// </summary>
        private string _telnetPassword;

        /// <summary>
        /// Holds the SystemInformation command instance.
        /// </summary>
        private ISystemInformationCommand _globalSoftwareVersionCommand;

        /// <summary>
        /// True while the connection is being dropped and handled.
        /// </summary>
        private bool _connectionDroppedHandling;

        /// <summary>
        /// Timer that is used to auto reset connection if there are a specified ammount of time
        /// without communication failures.
        /// </summary>
        private readonly System.Timers.Timer _resetConnectionTimer;

        /// <summary>
        /// Holds the control information of the Bluebox status thread.
        /// </summary>
        private readonly WorkerThreadController _blueboxStatusThread;
        /// <summary>
        /// Holds the control information of the Battery status thread.
        /// </summary>
        private readonly WorkerThreadController _batteryStatusThread;
        /// <summary>
        /// Holds the control information of the GPS data thread.
        /// </summary>
        private readonly WorkerThreadController _gpsDataThread;
        /// <summary>
        /// Holds the control information of the MiniC status thread.
        /// </summary>
        private readonly WorkerThreadController _miniCStatusThread;
        /// <summary>
        /// Holds the control information of the check new messages thread.
        /// </summary>
        private readonly WorkerThreadController _checkNewMessagesThread;
        /// <summary>
        /// Holds the control information of the update messages state thread.
        /// </summary>
        private readonly WorkerThreadController _updateSentMessagesStateThread;

        /// <summary>
        /// Holds the list of messages received.
        /// </summary>
        private readonly List<BlueboxInboxHeaderMessage> _inboxMessages = new List<BlueboxInboxHeaderMessage>();

        /// <summary>
        /// Holds the difference between the bluebox time and the UTC time.
        /// Used as core to synch.
        /// </summary>
        private TimeSpan _diffPCandBlueboxTime = new TimeSpan(0, 0, 0);

        /// <summary>
        /// Object used to lock the ConnectionDroppedHandling property.
        /// </summary>
        private readonly object _connectionDroppedHandlingLock = new object();

        /// <summary>
        /// Set by UpdateManualPositionAvailability and read each time CommCapabilities is built, so
        /// the reported capability follows the last check made after a telnet connection.
        /// </summary>
        private bool _manualPositionMessageAvailable;

        /// <summary>
        /// Read during StartTelnetAuthentication and used straight after by
        /// UpdateManualPositionAvailability, so the call order in
        /// telnetChannel_ConnectionEstablishedEvent matters. It stays null until a version read has
        /// succeeded.
        /// </summary>
        private GlobalSoftwareVersion _swVersion;

        #endregion
        #region Properties

        /// <summary>
        /// Get the name of this comm logic.
        /// </summary>
        public override string CommName => Properties.Resources.BBName + (!string.IsNullOrEmpty(this.ConnectionDescription) ? " - " + this.ConnectionDescription : "");

        /// <summary>
        /// Description of the current object connection.
        /// </summary>
        /// <remarks>Used by the logging, and may be usefull to debug.</remarks>
        internal string ConnectionDescription { get; set; }

        /// <summary>
        /// Available comm channels for this comm logic instance.
        /// </summary>
        public override IList<ICommunicationChannel> CommChannels => _channels.AsReadOnly();

        /// <summary>
        /// Config of the current object.
        /// </summary>
        public override CommLogicConfig Config => _config;

        /// <summary>
        /// Capabilities of the current object.
        /// </summary>
        public override CommLogicCapabilities CommCapabilities => new CommLogicCapabilities {
            GetMessageDeliveryStatus = true,
            GetMTMID = true,
            ReceiveGPSData = true,
            SendReceiveMessages = true,
            CancelPostMessage = true,
            DeleteInboxMessage = true,
            ReceiveGlobalSoftwareVersion = true,
            ReceiveMTMStatus = true,
            ReceiveBatteryStatus = true,
            ReceiveMiniCStatus = true,
            SendWarehouseMode = true,
            SendSoftSoftwareReset = true,
            SendHardSoftwareReset = true,
            SendMiniCReset = true,
            SendGPSReset = true,
            ReceivePositionMessage = true,
            ReceiveManualPositionMessage = _manualPositionMessageAvailable,
            SendFishnetMode = true,
            SendDisableSOSState = true,
            SendSoftwareUpgrade = true,
            SendTelnetCommand = true,
            SendCleanDatabasePosition = true,
            SendCleanDatabaseAccess = true,
            SendCleanDatabaseTransmission = true,
            SendCleanDatabaseReception = true,
            CompactRecords = true
        };

        /// <summary>
        /// UTC date and time of the bluebox.
        /// </summary>
        protected DateTime BlueboxUTCNow => DateTime.UtcNow - _diffPCandBlueboxTime;

        #endregion

        #region Telnet Stuff
        /// <summary>
        /// Encoding to be read from Telnet input
        /// </summary>
        public Encoding TelnetEncoding { get; set; } = Encoding.UTF8;
        #endregion Telnet Stuff

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="commChannels"></param>
        /// <param name="binaryChannel"></param>
        /// <param name="telnetChannel"></param>
        /// <param name="config"></param>
        /// <param name="internalDataFilePath"></param>
        public BlueboxCommLogic(List<ICommunicationChannel> commChannels,
            ICommunicationChannel binaryChannel, ICommunicationChannel telnetChannel,
            BlueboxCommLogicConfig config, string internalDataFilePath)
        {
            // All checks and setup sit in one try, so any failure reaches the caller wrapped in a
            // CommLogicException, including the argument checks.
            try
            {
                // At least two channels are required, and both named channels must be in the list.
                // A list with fewer than two is reported as ArgumentNullException as well.
                if(commChannels == null || commChannels.Count < 2)
                    throw new ArgumentNullException(nameof(commChannels), @"Error commChannels null or without 2 necessary channels (main channel and telnet channel.");
                if (binaryChannel == null)
                    throw new ArgumentNullException(nameof(binaryChannel));
                if (telnetChannel == null)
                    throw new ArgumentNullException(nameof(telnetChannel));
                if (config == null)
                    throw new ArgumentNullException(nameof(config));
                if (!commChannels.Contains(binaryChannel))
                    throw new ApplicationException(@"commChannels don't contain binaryChannel.");
                if (!commChannels.Contains(telnetChannel))
                    throw new ApplicationException(@"commChannels don't contain telnetChannel.");
                _channels = commChannels;
                _binaryChannel = binaryChannel;
                _telnetChannel = telnetChannel;
                _config = config;

                //telnet channel Events
                _telnetChannel.ConnectionEstablishedEvent += telnetChannel_ConnectionEstablishedEvent;

                //internal data load
                AbstractConfig settings = new BlueboxInternalData();
                // LoadData takes the settings by ref so it can replace the instance with the one
                // read from internalDataFilePath. The cast back is needed because the variable is
                // typed as AbstractConfig.
                AbstractConfig.LoadData(internalDataFilePath, ref settings);
                _internalData = (BlueboxInternalData) settings;

                // A controller is created only for a polling job enabled in the config. The others
                // stay null, which is why pause, resume and shutdown use ?. on them.
                if (config.AutoGetBlueboxStatus)
                    _blueboxStatusThread =
                        new WorkerThreadController(getBlueboxStatus_DoWork, config.AutoGetBlueboxStatusTimeIntervalMS);

                if (config.AutoGetBatteryStatus)
                    _batteryStatusThread =
                        new WorkerThreadController(getBatteryStatus_DoWork,
                            config.AutoGetBatteryStatusTimeIntervalMS);

                if (config.AutoGetGPSData)
                    _gpsDataThread = new WorkerThreadController(getGPSDataWorker_DoWork,
                        config.AutoGetGPSDataTimeIntervalMS);

                if (config.AutoGetMiniCStatus)
                    _miniCStatusThread = new WorkerThreadController(getMiniCStatus_DoWork,
                        config.AutoGetMiniCStatusTimeIntervalMS);

                if (config.AutoCheckNewMessages)
                    _checkNewMessagesThread = new WorkerThreadController(checkNewMessagesWorker_DoWork,
                        config.AutoCheckNewMessagesTimeIntervalMS);

                if (config.AutoCheckSendMessageState)
                    _updateSentMessagesStateThread = new WorkerThreadController(updateSentMessagesStateWorker_DoWork,
                        config.AutoCheckSendMessageStateTimeIntervalMS);

                // Each channel's state text is forwarded into this object's StateDescription. PPP
                // channels also get the handler that checks a new dial-up link by pinging the
                // binary channel's host.
                foreach (ICommunicationChannel ch in _channels)
                {
                    ch.StateDescriptionChangedEvent += channel_StateDescriptionChangedEvent;
                    if (ch.GetType() == typeof (PPPChannel))
                    {
                        ((PPPChannel)ch).CheckNewRasDeviceConnectionEvent += pppCh_CheckNewRasDeviceConnectionEvent;
                    }
                }

                // Created disabled. DoConnect turns it on only when EnableAutoResetConnection is
                // set, and DoDisconnect turns it off.
                _resetConnectionTimer = new System.Timers.Timer(_config.AutoResetConnectionTimeElapseMS) {Enabled = false};
                _resetConnectionTimer.Elapsed += resetConnectionTimer_Elapsed;
            }
            catch (Exception ex)
            {
                throw new CommLogicException(Properties.Resources.BBErroInitCommLogic, ex);
            }
        }

        #region Implementation of AbstractCommLogic

        /// <summary>
        /// Connects all the comm channels in the _channels list and starts the enabled worker threads.
        /// </summary>
        protected override void DoConnect(ConnectionParams connParams = null)
        {
            // Progress is split into the channel count plus two equal steps: one before any
            // channel, one per channel and a final jump to 100. With two channels each step is
            // (int)(100/4) = 25, giving 25, 50, 75 and then 100. With three channels the step is
            // 20, giving 20, 40, 60, 80 and then 100.
            int progressIntervals = (int)(100.0 / (_channels.Count + 2));
            OnConnectionProgressChangedEvent(this, new ProgressChangedEventArgs(progressIntervals, null));
            // connParams can be read by another thread, so every write to it is made under a lock
            // on the object itself.
            if (connParams != null)
                lock (connParams)
                {
                    connParams.ProgressPercentage = progressIntervals;
                }

            foreach (ICommunicationChannel ch in _channels)
            {
                // Checked before each channel, so a close or a cancelled connect stops between
                // channels. In that case the reset timer and the workers are not started and no
                // 100% report is sent.
                lock (closingLock)
                {
                    if (_closing)
                        return;
                }
                if (connParams != null) lock (connParams)
                {
                    if (connParams.CancelConnection)
                        return;
                }

                // A channel that is already up is left as it is, so a partly finished earlier
                // attempt carries on from where it stopped.
                if (!ch.Connected)
                    ch.Connect(connParams);

                // Counts every connected channel, not only the ones handled so far, so a channel
                // that was up before the call already counts toward the percentage.
                int curProgPerc = (_channels.FindAll((x) => x.Connected).Count + 1) * progressIntervals;
                OnConnectionProgressChangedEvent(this, new ProgressChangedEventArgs(curProgPerc, null));

                if (connParams != null)
                    lock (connParams)
                    {
                        connParams.ProgressPercentage = curProgPerc;
                    }
            }

            _resetConnectionTimer.Enabled = _config.EnableAutoResetConnection;

            // Each enabled worker gets the caller's UI culture as its start argument. The DoWork
            // methods apply it to their own thread, so resource texts they raise match the
            // caller's language.
            if (_config.AutoGetBlueboxStatus)
                _blueboxStatusThread?.Start(Thread.CurrentThread.CurrentUICulture);
            if (_config.AutoGetBatteryStatus)
                _batteryStatusThread?.Start(Thread.CurrentThread.CurrentUICulture);
            if (_config.AutoGetGPSData)
                _gpsDataThread?.Start(Thread.CurrentThread.CurrentUICulture);
            if (_config.AutoGetMiniCStatus)
                _miniCStatusThread.Start(Thread.CurrentThread.CurrentUICulture);
            if (_config.AutoCheckNewMessages)
                _checkNewMessagesThread.Start(Thread.CurrentThread.CurrentUICulture);
            if (_config.AutoCheckSendMessageState)
                _updateSentMessagesStateThread.Start(Thread.CurrentThread.CurrentUICulture);

            OnConnectionProgressChangedEvent(this, new ProgressChangedEventArgs(100, null));
            if (connParams != null)
                lock (connParams)
                {
                    connParams.ProgressPercentage = 100;
                }
        }

        /// <summary>
        /// Runs on each telnet connection. It logs in first, then refreshes whether manual position
        /// messages are offered, which needs the version read during login.
        /// </summary>
        private void telnetChannel_ConnectionEstablishedEvent(object sender, EventArgs e)
        {
            StartTelnetAuthentication(false);
            UpdateManualPositionAvailability();
        }

        protected override void DoDisconnect()
        {
            // The timer and the workers are stopped first, so no poll or automatic reset starts
            // while the channels go down.
            _resetConnectionTimer.Enabled = false;

            _blueboxStatusThread?.Pause();
            _batteryStatusThread?.Pause();
            _gpsDataThread?.Pause();
            _miniCStatusThread?.Pause();
            _checkNewMessagesThread?.Pause();
            _updateSentMessagesStateThread?.Pause();

            //iterating this way to disconnect firstly the telnet(important to be the last one to connect and first to be disconnected) and then the others
            for (int i = _channels.Count - 1; i >= 0; i--)
            {
                ICommunicationChannel ch = _channels[i];
                // Taking the channel's lock waits for any SendReceiveBinCommand or
                // SendReceiveTelnetCommand in progress, since they lock the same object.
                lock (ch)
                {
                    ch.Disconnect();
                }
            }
        }

        /// <summary>
        /// Called from the worker loops when they catch InvalidOpCommDisconnectedException. The
        /// reconnect runs on that worker's thread, so the worker polls again only after recovery
        /// ends or a close begins.
        /// </summary>
        protected void HandleConnectionDropped()
        {
            // Only the first caller goes on. Others arriving while recovery runs return at once,
            // so several workers failing together trigger a single reconnect loop.
            lock (_connectionDroppedHandlingLock)
            {
                if (_connectionDroppedHandling)
                    return;
                _connectionDroppedHandling = true;
            }

            lock (closingLock)
            {
                // There is nothing to recover when all channels are back or the object is closing.
                // The flag is released before leaving so a later drop is still handled.
                if (ChannelsConnected || _closing)
                {
                    EndConnectionDroppedHandling();
                    return;
                }
            }

            // The state text lists each channel's description and connected flag, e.g. "...
            // [Channels state: A - True, B - False, ]".
            string stDescr = string.Format(Properties.Resources.BBConnDropped, CommName);
            stDescr += " [Channels state: ";
            foreach (ICommunicationChannel ch in _channels)
            {
                stDescr += ch.Description + @" - " + ch.Connected + @", ";
            }
            stDescr += @"]";
            StateDescription = stDescr;
            OnConnectionDropped(this, EventArgs.Empty);

            if (_config.AutoConnectIfConnDropped)
            {
                int tries = 1;
                int MaxTries = 10;
                try
                {
                    // The first pass reconnects only the channels that are down, each with one
                    // retry after 1 s. Failures are swallowed, and the ChannelsConnected check
                    // below decides what happens next.
                    lock (asyncOperationLock)
                    {
                        foreach (ICommunicationChannel ch in _channels)
                        {
                            if (!ch.Connected)
                                try
                                {
                                    ch.Connect();
                                }
                                catch
                                {
                                    Thread.Sleep(1000);
                                    ch.Connect();
                                }
                        }
                    }
                }
                catch
                { }

                if (ChannelsConnected)
                {
                    OnConnectionDoneEvent(this, EventArgs.Empty);
                }
                else
                {
                    // Runs a full disconnect and connect until all channels are up. The wait after
                    // a failed attempt is the configured interval times tries, and tries grows
                    // only when a call throws, up to 10. With a 5000 ms interval the waits go 10
                    // s, 15 s and so on, and stay at 50 s. An attempt that returns without
                    // throwing but leaves a channel down keeps the current wait.
                    do
                    {
                        try
                        {
                            Disconnect();
                            Connect();
                            if (ChannelsConnected)
                            {
                                break;
                            }
                        }
                        catch
                        {
                            if (tries < MaxTries)
                                tries++;
                        }
                        StateDescription = Properties.Resources.BBTryToReconnectFail;
                        DateTime lastTry = DateTime.Now;
                        while ((DateTime.Now - lastTry).TotalMilliseconds < _config.AutoConnIfConnDroppedTimeBetweenRetriesMS * tries)
                        {
                            // Closing is polled every 100 ms during the wait, so a close ends the
                            // loop within about that time rather than after the full back-off.
                            lock (closingLock)
                            {
                                if (_closing)
                                {
                                    EndConnectionDroppedHandling();
                                    return;
                                }
                            }
                            Thread.Sleep(100);
                        }
                    } while (!ChannelsConnected);
                }
            }
            EndConnectionDroppedHandling();
        }

        /// <summary>
        /// Lets the next dropped connection be handled; every way out of HandleConnectionDropped
        /// after it took the flag calls this.
        /// </summary>
        private void EndConnectionDroppedHandling()
        {
            lock (_connectionDroppedHandlingLock)
            {
                _connectionDroppedHandling = false;
            }
        }

        /// <summary>
        /// Workers are shut down, each given up to 30000 ms, before the base close runs.
        /// </summary>
        public override void Close()
        {
            ShutDownWorkerThreads();
            base.Close();
        }

        protected override MTXStatus DoGetMTMStatus()
        {
            SystemInformationTelnetCommand cmd = new SystemInformationTelnetCommand(this);
            StateDescription = Properties.Resources.BBWaitingMTMStatus;
            return cmd.GetSystemInformation();
        }

        protected override void DoSoftwareUpgrade(string upgradeFileName, string upgradeManagerFileName)
        {
            ISoftwareUpgradeCommand cmd = new SoftwareUpgradeTelnetCommand(this);
            cmd.SoftwareUpgrade(upgradeFileName, upgradeManagerFileName);
        }

        protected override string DoSendTelnetCommand(string telnetCommand)
        {
            // A null reply is turned into a CommLogicException tagged ErrorSendingTelnetCommand so
            // callers never receive null.
            string response = SendReceiveTelnetCommand(telnetCommand);
            if (response == null)
                throw new CommLogicException("Failed to get command " + telnetCommand + " reply", null,
                    CommunicationLogicExceptionReasonEnum.ErrorSendingTelnetCommand);
            return response;
        }

        protected override BatteryData DoGetBatteryStatus()
        {
            BatteryTelnetCommand cmd = new BatteryTelnetCommand(this);
            StateDescription = Properties.Resources.BBWaitingBatteryStatus;
            return cmd.GetBatteryData();
        }

        protected override MiniCData DoGetMiniCStatus()
        {
            // Only FirmwareVersion is filled; the other MiniCData members keep their defaults.
            var miniCData = new MiniCData();
            //////telnet present issues getting miniC status, so miniC status backs to be got via binary protocol
            ISTCCommand cmd = new STCLocalCommand(this);
            StateDescription = Properties.Resources.BBWaitingMiniCStatus;
            miniCData.FirmwareVersion = cmd.GetHardwareSoftwareVersion();
            return miniCData;
        }

        protected override GPSData DoGetGPSData()
        {
            IGPSCommand cmd = new GPSLocalCommand(this);
            StateDescription = Properties.Resources.BBWaitingGPSData;
            GPSData data = cmd.GetPosition();
            // A valid fix updates the clock offset used by BlueboxUTCNow. With the PC at 12:00:10
            // UTC and the fix at 12:00:00, the offset is 10 s and BlueboxUTCNow subtracts it. A
            // null or invalid fix leaves the previous offset.
            if (data != null && data.Valido)
                _diffPCandBlueboxTime = DateTime.UtcNow - data.UTC;
            return data;
        }

        protected override long DoSendMessage(byte[] message, string address = null)
        {
            // -1 stays as the ID when no binary reply comes back, for example when the channel
            // reports incoming data by event and SendReceiveBinCommand returns null. That -1 is
            // still recorded in SentMessagesState.
            long id = -1;
            State = CommLogicState.SendingMessage;
            StateDescription = Properties.Resources.BBSendingMsg;
            //monta comando para enviar e calcula checksum

            ushort recLen = _config.SendReceiveBinaryDataLenght;

            BlueboxBinMessage cmd = new BlueboxBinMessage
            {
                commandID = 11,
                formatID = 7,
                requestACK = true,
                respReq = true,
                compressionType = CompressionType.Uncompressed
            };

            // The payload bit layout is 4 bits of medium from the config, then the address string
            // through Utils.BuildString with a 255 limit, then a 16-bit byte count, then the
            // message bytes. The buffer is sized to SendReceiveBinaryDataLenght bytes.
            var msg = new BitBuffer(_config.SendReceiveBinaryDataLenght*8, _config.SendReceiveBinaryDataLenght * 8);
            msg.Write((uint) _config.SendMessagesCommChannel, 4);
            // A non-null address argument overrides the configured SendMessagesAddrParams.
            Utils.BuildString(address ?? _config.SendMessagesAddrParams, 255, msg);
            msg.Write((uint)message.Length, 16);
            msg.Write(message);

            // Position counts bits, so the byte length is rounded up: 83 bits give 11 bytes, and
            // 88 bits give exactly 11.
            int bufferPos = msg.Position;

            int messageLen;
            // ReSharper disable once ConvertIfStatementToConditionalTernaryExpression
            if (bufferPos % 8 == 0)
                messageLen = bufferPos/8;
            else
                messageLen = (bufferPos/8) + 1;
            
            cmd.messageLen = (ushort) messageLen;
            cmd.message = msg.GetBuffer();

            //Serializa BlueboxMessage para obter o buffer com o comando prontopara ser enviado
            byte[] data = cmd.Serialize(recLen);
            StateDescription = Properties.Resources.BBWaitingMessageResponse;
            // Blocks on the binary channel's lock until the reply frames have been read.
            byte[] resp = SendReceiveBinCommand(data);

            if (resp != null) id = ParseMessageSendedResp(resp);
            // Every send is recorded with state Unknowm and the device's estimated UTC time.
            // DoUpdateSentMessagesState later polls it and uses that date for the expiry check.
            // The file is saved at once so the pending ID is reloaded by the constructor next
            // time.
            SentMessageState newSentMsg = new SentMessageState
            {
                MsgID = id,
                CurrentState = MessageDeliveryStatus.Unknowm,
                SentMessageDate = BlueboxUTCNow
            };
            _internalData.SentMessagesState.Add(newSentMsg);
            _internalData.SaveDataToLoadedFile();
            return id;
        }

        /// <summary>
        /// Parse the send message response.
        /// </summary>
        /// <param name="data">Response data</param>
        /// <returns>ID of the message sent.</returns>
        protected int ParseMessageSendedResp(byte[] data)
        {
            // The reply text is expected to be the decimal message ID.
            BlueboxBinMessage deserCmd = BlueboxBinMessage.Deserialize(data);
            string respStr = deserCmd.messageStr;

            // An empty or whitespace reply, or any reply containing "ERR", is reported with the
            // raw text appended in brackets.
            if (string.IsNullOrEmpty(respStr) || string.IsNullOrEmpty(respStr.Trim()) || respStr.IndexOf("ERR") >= 0)
            {
                ThrowCommLogicException(Properties.Resources.BBResponseError + $@" [{respStr}]");
            }
            int msgID = -1;
            try
            {
                // Converts to Int16, so "42" gives 42. Text that is not a number, or a value above
                // 32767, fails and is rethrown as the deserialize error.
                msgID = Convert.ToInt16(respStr);
            }
            catch (Exception exc)
            {
                ThrowCommLogicException(Properties.Resources.BBDeserializeMsgRespError, exc);
            }
            return msgID;
        }

        protected override MessageDeliveryStatus DoGetMessageDeliveryStatus(long messageID)
        {
            // Unknowm is returned when no reply frame comes back.
            MessageDeliveryStatus deliverySt = MessageDeliveryStatus.Unknowm;

            ushort recLen = _config.SendReceiveBinaryDataLenght;

            BlueboxBinMessage cmd = new BlueboxBinMessage
            {
                commandID = 11,
                formatID = 1,
                requestACK = true,
                respReq = true,
                compressionType = CompressionType.Uncompressed,
                messageLen = 4
            };

            // A 32-bit payload holding the ID, matching messageLen = 4 bytes. The (uint) cast
            // keeps only the low 32 bits of the long.
            var msg = new BitBuffer(32, 0);
            msg.Write((uint)messageID, 32);
            cmd.message = msg.GetBuffer();

            byte[] data = cmd.Serialize(recLen);
            StateDescription = Properties.Resources.BBWaitingMsgDeliveryStatus;
            byte[] resp = SendReceiveBinCommand(data);

            if (resp != null) deliverySt = ParseMessageDeliveryStatusResp(resp);
            return deliverySt;
        }

        /// <summary>
        /// Parse a message delivery status from a bluebox response.
        /// </summary>
        /// <param name="data">Response byte array.</param>
        /// <returns>The message delivery status.</returns>
        protected MessageDeliveryStatus ParseMessageDeliveryStatusResp(byte[] data)
        {
            // Same empty and "ERR" checks as ParseMessageSendedResp.
            BlueboxBinMessage deserCmd = BlueboxBinMessage.Deserialize(data);
            string respStr = deserCmd.messageStr;

            if (string.IsNullOrEmpty(respStr) || string.IsNullOrEmpty(respStr.Trim()) || respStr.IndexOf("ERR") >= 0)
            {
                ThrowCommLogicException(Properties.Resources.BBResponseError + $@" [{respStr}]");
            }

            MessageDeliveryStatus deliverySt = MessageDeliveryStatus.Unknowm;
            try
            {
                // Device words are tested as substrings in this order. Both TX_OK and DELIVERY_OK
                // count as Delivered, and both TX_KO and DELIVERY_KO count as NotDelivered. Text
                // matching none of them throws inside the try, so it reaches the caller as the
                // deserialize error.
                if (respStr.IndexOf("WAITING") >= 0)
                    deliverySt = MessageDeliveryStatus.Waiting;
                else if (respStr.IndexOf("TXING") >= 0)
                    deliverySt = MessageDeliveryStatus.Issued;
                else if (respStr.IndexOf("TX_OK") >= 0)
                    deliverySt = MessageDeliveryStatus.Delivered;
                else if (respStr.IndexOf("DELIVERY_OK") >= 0)
                    deliverySt = MessageDeliveryStatus.Delivered;
                else if (respStr.IndexOf("TX_KO") >= 0)
                    deliverySt = MessageDeliveryStatus.NotDelivered;
                else if (respStr.IndexOf("DELIVERY_KO") >= 0)
                    deliverySt = MessageDeliveryStatus.NotDelivered;
                else if (respStr.IndexOf("TX_UNKNOWN") >= 0)
                    deliverySt = MessageDeliveryStatus.Unknowm;
                else
                    throw new ApplicationException("Invalid message delivery status.");
            }
            catch (Exception exc)
            {
                ThrowCommLogicException(Properties.Resources.BBDeserializeMsgRespError, exc);
            }
            return deliverySt;
        }

        /// <summary>
        /// Updates the delivery state of all messages present in the SentMessagesState variable.
        /// If the message changed it's state it's informed by the MessageDeliveryStatus event.
        /// When a message is delivered or not delivered it's removed from the var and from the internal data file.
        /// </summary>
        protected override void DoUpdateSentMessagesState()
        {
            // deal is set when any item changed, so the file is rewritten only when there is
            // something to save.
            bool deal = false;
            StateDescription = string.Format(Properties.Resources.BBAnalyseNMessages, _internalData.SentMessagesState.Count);

            //List of messages that were delivered/expired/not delivered andd will be deleted
            var msgsStatesToDelete = new List<SentMessageState>();

            foreach (SentMessageState item in _internalData.SentMessagesState)
            {
                try
                {
                    // Checked per item, so a close or a disconnection stops the device queries
                    // partway. Skipped items keep their state for the next pass.
                    bool closing = false;
                    lock (closingLock)
                    {
                        closing = _closing;
                    }

                    if (State != CommLogicState.Disconnected && !closing)
                    {
                        // Each pending item costs one binary round trip.
                        MessageDeliveryStatus delivery = DoGetMessageDeliveryStatus(item.MsgID);

                        //message isn't "delivered" or "not delivered"
                        if (delivery != MessageDeliveryStatus.Delivered && delivery != MessageDeliveryStatus.NotDelivered)
                        {
                            //check if message expired timeout time
                            if ((BlueboxUTCNow - item.SentMessageDate).TotalHours > _config.MessagesNotDeliveredTimeoutH)
                            {
                                // Only messages not yet final are tested for expiry. With
                                // MessagesNotDeliveredTimeoutH = 24, a message sent at 08:00
                                // device time and still waiting at 08:01 the next day is cancelled
                                // and reported as NotDeliveredTimeout.
                                StateDescription = string.Format(Properties.Resources.BBCancelingExpiredMsg, item.MsgID);
                                try
                                {
                                    CancelPostMessage(item.MsgID);
                                    StateDescription = Properties.Resources.BBCancelingExpiredMsgDone;
                                }
                                catch (Exception exc)
                                {
                                    ThrowCommLogicException(Properties.Resources.BBCancelingExpiredMsgError, exc,
                                        CommunicationLogicExceptionReasonEnum.ErrorCancelingMessageSending);
                                }
                                OnMessageSendStatusUpdatedEvent(this, item.MsgID, MessageDeliveryStatus.NotDeliveredTimeout);
                                OnMessageNotDelivered(this, item.MsgID, MessageNotDeliveredReason.Timeout);
                                item.CurrentState = MessageDeliveryStatus.NotDeliveredTimeout;
                                msgsStatesToDelete.Add(item);
                                deal = true;
                                // continue skips the change check below, so a timed-out item
                                // raises only the timeout events.
                                continue;
                            }
                        }

                        //if message changed it's state, update the internal data(all of the states)
                        if (delivery != item.CurrentState)
                        {
                            // Any change is reported, such as Waiting to Issued. Only Delivered
                            // and NotDelivered also remove the item from the persisted list.
                            OnMessageSendStatusUpdatedEvent(this, item.MsgID, delivery);
                            if (delivery == MessageDeliveryStatus.Delivered)
                            {
                                OnMessageDelivered(this, item.MsgID);
                                msgsStatesToDelete.Add(item);
                            }
                            else if (delivery == MessageDeliveryStatus.NotDelivered)
                            {
                                OnMessageNotDelivered(this, item.MsgID, MessageNotDeliveredReason.TransmitionError);
                                msgsStatesToDelete.Add(item);
                            }
                            item.CurrentState = delivery;
                            deal = true;
                        }
                    }
                }
                catch (InvalidOpCommDisconnectedException)
                {
                }
                catch (Exception exc)
                {
                    // Errors other than disconnection are reported for the item, and the loop goes
                    // on with the next message; a disconnection is passed over silently here.
                    OnExceptionEvent(this, CommLogicState.GettingMessageDeliveryStatus, exc, CommunicationLogicExceptionReasonEnum.ErrorGettingMessageDeliveryStatus);
                }
            }

            if (deal)
            {
                // Removal matches items against the collected list, and the file is saved once for
                // the whole pass.
                _internalData.SentMessagesState.RemoveAll(item => msgsStatesToDelete.Contains(item));
                msgsStatesToDelete.Clear();
                _internalData.SaveDataToLoadedFile();
            }
        }

        protected void CancelPostMessage(long messageID)
        {
            // The reply text is discarded; only an exception from SendReceiveTelnetCommand signals
            // failure.
            string cmd = $@"{TelnetCancelPostMessage} {messageID}";
            SendReceiveTelnetCommand(cmd);
        }

        public void ResetLastCheckForNewMsgsDateTime()
        {
            lock (asyncOperationLock)
            {
                // MinValue switches off the date and duplicate filters in DoCheckForNewMessages.
                // The next check then reads every listed message of a supported medium again, at
                // most 20 per pass.
                _internalData.LastCheckForNewMsgs = DateTime.MinValue;
                _internalData.SaveDataToLoadedFile();
            }
        }

        public List<BlueboxInboxHeaderMessage> GetInboxHeaderMessages()
        {
            // Returns an empty list when the reply is empty or whitespace. Lines that do not match
            // the pattern are skipped.
            List<BlueboxInboxHeaderMessage> retList = new List<BlueboxInboxHeaderMessage>();

            //get all available messages in inbox
            string commandToSend = TelnetListMessagesComm;
            string respRxList = SendReceiveTelnetCommand(commandToSend);

            if (!string.IsNullOrEmpty(respRxList) && !string.IsNullOrEmpty(respRxList.Trim()))
            {
                string[] delims = { "\r\n" };
                string[] respLines = respRxList.Split(delims, StringSplitOptions.None);

                // Matches a line with a date, a time, an ID of exactly four digits, the word
                // EXTERNAL, a medium token without spaces and a decimal size. The groups are read
                // by name below.
                var reg = new Regex(@"(?<dateTime>\d+-\d+-\d+\s+\d+:\d+:\d+)\s+(?<id>\d{4})\s+EXTERNAL\s+(?<comm>\S+)\s+(?<size>\d+)");

                for (int j = 0; j < respLines.Length; j++)
                {
                    //parse del rx_list corrente
                    Match m = reg.Match(respLines[j]);
                    if (m.Success)
                    {
                        BlueboxInboxHeaderMessage msg = new BlueboxInboxHeaderMessage{MsgId = int.Parse(m.Groups["id"].Value)};

                        string dateTimeStr = m.Groups["dateTime"].Value;
                        // The date text is parsed with pt-PT culture rules rather than the thread
                        // culture, so the result does not depend on the culture the worker set.
                        CultureInfo cultureInfo = CultureInfo.CreateSpecificCulture("pt-PT");
                        msg.MsgDate = DateTime.Parse(dateTimeStr, cultureInfo, DateTimeStyles.None);

                        // A token not listed here leaves MsgMedium at the struct default, Auto,
                        // which DoCheckForNewMessages then filters out.
                        switch (m.Groups["comm"].Value)
                        {
                            case "ANY":
                                msg.MsgMedium = CommChannel.Auto;
                                break;
                            case "S&F":
                                msg.MsgMedium = CommChannel.INMCStoreAndForward;
                                break;
                            case "DR":
                                msg.MsgMedium = CommChannel.INMCDataReport;
                                break;
                            case "EGC":
                                msg.MsgMedium = CommChannel.Comm3;
                                break;
                            case "VHF":
                                msg.MsgMedium = CommChannel.Comm4;
                                break;
                            case "GPRS":
                                msg.MsgMedium = CommChannel.GPRS;
                                break;
                            case "<6>":
                                msg.MsgMedium = CommChannel.Comm6;
                                break;
                            case "SBD":
                                msg.MsgMedium = CommChannel.SBD;
                                break;
                            case "<8>":
                                msg.MsgMedium = CommChannel.Comm8;
                                break;
                            case "<9>":
                                msg.MsgMedium = CommChannel.Comm9;
                                break;
                            case "<10>":
                                msg.MsgMedium = CommChannel.Comm10;
                                break;
                            case "<11>":
                                msg.MsgMedium = CommChannel.Comm11;
                                break;
                            case "<12>":
                                msg.MsgMedium = CommChannel.Comm12;
                                break;
                            case "<13>":
                                msg.MsgMedium = CommChannel.Comm13;
                                break;
                            case "<14>":
                                msg.MsgMedium = CommChannel.Comm14;
                                break;
                            case "<reserved>":
                                msg.MsgMedium = CommChannel.SBD;
                                break;
                        }


                        msg.MsgSize = int.Parse(m.Groups["size"].Value);

                        retList.Add(msg);
                    }
                }
            }

            return retList;
        }

        protected BlueboxInboxMessage GetInboxMessage(BlueboxInboxHeaderMessage headerMsg)
        {
            int msgID = headerMsg.MsgId;
            var medium = headerMsg.MsgMedium;

            // The previous state is saved so the finally block restores it whether the download
            // succeeds or throws.
            CommLogicState curState = State;
            var ret = new BlueboxInboxMessage
            {
                MsgId = headerMsg.MsgId,
                MsgMedium = headerMsg.MsgMedium,
                MsgDate = headerMsg.MsgDate,
                MsgSize = headerMsg.MsgSize
            };
            try
            {
                State = CommLogicState.GettingNewMessage;
                StateDescription = $@"{Properties.Resources.BBGettingMessage} [msg ID: {headerMsg.MsgId}, comm: {headerMsg.MsgMedium}]";

                switch (medium)
                {
                    case CommChannel.INMCStoreAndForward:
                    case CommChannel.GPRS:
                    case CommChannel.SBD:
                        // Store-and-forward, GPRS and SBD bodies come back as a hex dump from the
                        // -a form of the show command.
                        string commandToSend = $@"{TelnetGetMessageComm} {msgID}";

                        string message = SendReceiveTelnetCommand(commandToSend);
                        string hexMsg = "";

                        int i = -1;
                        // Walks the reply line by line. From each line with a ':' before a ';', it
                        // takes the text from just after the ':' to two characters before the ';',
                        // strips spaces and appends it to hexMsg. For "0000: 41 42 ;" the slice is
                        // " 41 42", which adds "4142". The loop stops when no line break is left
                        // or the remaining text has no ';'.
                        do
                        {
                            i = -1;

                            int j = message.IndexOf("\r\n");
                            if (j < 0)
                                j = message.Length;

                            string line = message.Substring(0, j);
                            string hexLine = "";
                            if (line.IndexOf(":") > -1 && line.IndexOf(";") > -1 && line.IndexOf(";") > line.IndexOf(":"))
                            {
                                hexLine = line.Substring(line.IndexOf(":") + 1, line.IndexOf(";") - line.IndexOf(":") - 2);
                                hexMsg += hexLine.Replace(" ", "");
                            }

                            i = message.IndexOf("\r\n");
                            if (i > -1)
                            {
                                message = message.Substring(i + 2, message.Length - i - 2);
                                //p.s. para se encontrar erros não aparece a mensagem
                                i = message.IndexOf(":");
                            }

                        } while (i > -1 && message.IndexOf(";") > -1);

                        int binLen;
                        // HexEncoding turns the joined hex text into the body bytes; the length it
                        // outputs is not used.
                        ret.MsgBody = HexEncoding.GetBytes(hexMsg, out binLen);
                        break;
                    case CommChannel.Comm3:
                        {
                            // EGC text is stored as ASCII bytes, and DoCheckForNewMessages decodes
                            // it again with TelnetEncoding.
                            string commandToSendEGC = $@"{TelnetGetEGCMessageComm} {msgID}";
                            string messageEGC = SendReceiveTelnetCommand(commandToSendEGC);
                            ret.MsgBody = Encoding.ASCII.GetBytes(messageEGC);
                            break;
                        }
                    // Any other medium fails here. DoCheckForNewMessages has already filtered such
                    // headers out, so only a direct caller reaches this case.
                    default:
                        ThrowCommLogicException("Bluebox communication channel not supported.");
                        break;
                }

                StateDescription = Properties.Resources.BBGettingMessageDone;
                return ret;
            }
            catch (Exception exc)
            {
                // Any failure, including the unsupported-medium one, is rewrapped with
                // BBGettingMessageError.
                ThrowCommLogicException(Properties.Resources.BBGettingMessageError, exc);
                return ret;
            }
            finally
            {
                State = curState;
            }
        }

        /// <summary>
        /// When LastCheckForNewMsgs is MinValue, as on first use or after
        /// ResetLastCheckForNewMsgsDateTime, only the medium filter applies. Otherwise headers
        /// older than the last check, or already in _inboxMessages, are also dropped; that list is
        /// kept in memory only. All bodies are downloaded before any event is raised, and the check
        /// time is saved last, so a failure partway leaves LastCheckForNewMsgs unchanged.
        /// </summary>
        protected override void DoCheckForNewMessages()
        {
            //create and fill message(s) variable
            var msgsList = new List<BlueboxInboxMessage>();

            //last check for new messages datetime
            DateTime lastMsgsCheck = _internalData.LastCheckForNewMsgs;

            //current check for new messages datetime
            DateTime thisCheckNowDateTime = BlueboxUTCNow;

            //get list of inbox message headers and storageType
            List<BlueboxInboxHeaderMessage> listOfMsgsHeaders = GetInboxHeaderMessages();
            //get and the message headers, filter duplicated messages, messages of other channels-- the messages will be filtered from today and by the ID's
            listOfMsgsHeaders.RemoveAll((item) =>
                    (lastMsgsCheck != DateTime.MinValue &&
                     (item.MsgDate < lastMsgsCheck ||
                      _inboxMessages.Contains(item))) ||
                    (item.MsgMedium != CommChannel.Comm3 &&
                     item.MsgMedium != CommChannel.INMCStoreAndForward &&
                     item.MsgMedium != CommChannel.SBD &&
                     item.MsgMedium != CommChannel.GPRS));

            //only 20 messages are read for each try
            if (listOfMsgsHeaders.Count > 20)
            {
                // Only the first 20 headers are kept. The check time becomes the date of the 20th,
                // so the next pass keeps messages from that moment on, and the 20th itself is then
                // skipped as a duplicate through _inboxMessages. With 35 matching headers, 20 are
                // fetched in this pass.
                listOfMsgsHeaders.RemoveRange(20, listOfMsgsHeaders.Count - 20);
                thisCheckNowDateTime = listOfMsgsHeaders[listOfMsgsHeaders.Count - 1].MsgDate;
            }

            foreach (var item in listOfMsgsHeaders)
            {
                //get message of all medium
                BlueboxInboxMessage aux = GetInboxMessage(item);
                msgsList.Add(aux);

                //add message to the internal list of messages received
                _inboxMessages.Add(item);
            }

            //send event for each new message received
            foreach (var message in msgsList)
            {
                // Binary mediums raise OnMessageReceivedEvent with the raw bytes. EGC text is
                // decoded with TelnetEncoding and raised as a string.
                switch (message.MsgMedium)
                {
                    case CommChannel.INMCStoreAndForward:
                    case CommChannel.GPRS:
                    case CommChannel.SBD:
                        OnMessageReceivedEvent(this, message.MsgId, message.MsgBody);
                        ProcessMSGinMonicapAfterReadIt(message.MsgId);
                        break;
                    case CommChannel.Comm3:
                        string msgStr = TelnetEncoding.GetString(message.MsgBody, 0,
                            message.MsgBody.Length);
                        OnEGCMessageReceivedEvent(this, msgStr);
                        ProcessMSGinMonicapAfterReadIt(message.MsgId);
                        break;
                }
            }

            // The stored time is the device clock estimate from BlueboxUTCNow, or the 20th
            // header's date when the list was cut.
            _internalData.LastCheckForNewMsgs = thisCheckNowDateTime;
            _internalData.SaveDataToLoadedFile();
        }

        private void ProcessMSGinMonicapAfterReadIt(int msgID)
        {
        }

        protected override int DoGetMTMID()
        {
            string cmd = TelnetGetMTMIDComm;
            string response = SendReceiveTelnetCommand(cmd);
            if (string.IsNullOrEmpty(response))
                throw new CommLogicException("null response for Get MTM ID command.");

            // Line breaks are removed before conversion; any other non-numeric text makes
            // Convert.ToInt32 throw.
            return Convert.ToInt32(response.Replace("\r\n", ""));
        }

        protected override bool DoCancelPostMessage(long messageID)
        {
            // Cancels only while the device still reports Waiting. Any other state, including
            // Issued, returns false without sending the cancel.
            MessageDeliveryStatus msgDelivSt = DoGetMessageDeliveryStatus(messageID);
            if (msgDelivSt != MessageDeliveryStatus.Waiting)
                return false;
            CancelPostMessage(messageID);
            return true;
        }

        protected override bool DoDeleteInboxMessage(long messageID)
        {
            string cmd = $@"{TelnetDeleteInboxMessage} {messageID}";
            SendReceiveTelnetCommand(cmd);
            // Returns true whatever the console replied; only an exception from the exchange
            // signals failure.
            return true;
        }

        protected override GlobalSoftwareVersion DoGetGlobalSoftwareVersion()
        {
            StateDescription = Properties.Resources.BBWaitingGlobalSoftwareVersion;
            // _globalSoftwareVersionCommand is assigned in StartTelnetAuthentication, so this
            // needs an earlier telnet connection event, and before that the field is null. It
            // holds the binary form when login by organization worked, and the telnet form after
            // the fallback.
            return _globalSoftwareVersionCommand.GetGlobalSoftwareVersion();
        }

        /// <summary>
        /// Warehouse mode, soft reset and hard reset all go through SBCLocalCommand. Each Do method
        /// sets a waiting text first, so state listeners see what is pending while the call blocks.
        /// </summary>
        protected override string DoSetWarehouseMode()
        {
            ISBCCommand cmd = new SBCLocalCommand(this);
            StateDescription = Properties.Resources.BBWaitingSetWarehouseModeReply;
            return cmd.SetWarehouseMode();
        }

        protected override string DoSendSoftSoftwareReset()
        {
            ISBCCommand cmd = new SBCLocalCommand(this);
            StateDescription = Properties.Resources.BBWaitingSoftSoftwareResetReply;
            return cmd.SoftSoftwareReset();
        }

        protected override string DoSendHardSoftwareReset()
        {
            ISBCCommand cmd = new SBCLocalCommand(this);
            StateDescription = Properties.Resources.BBWaitingHardSoftwareResetReply;
            return cmd.HardSoftwareReset();
        }

        protected override string DoSendMiniCReset()
        {
            ISTCCommand cmd = new STCLocalCommand(this);
            StateDescription = Properties.Resources.BBWaitingMiniCResetReply;
            return cmd.RestartMiniC();
        }

        protected override string DoSendGPSReset()
        {
            IGPSCommand cmd = new GPSLocalCommand(this);
            StateDescription = Properties.Resources.BBWaitingGPSResetReply;
            return cmd.RestartGPS();
        }

        protected override string DoGetPositionMessage()
        {
            IGPSCommand cmd = new GPSLocalCommand(this);
            StateDescription = Properties.Resources.BBWaitingPositionReply;
            return cmd.GetPositionMessage();
        }

        protected override string DoGetManualPositionMessage()
        {
            // Manual position uses the telnet command class, unlike DoGetPositionMessage, which
            // uses GPSLocalCommand. Whether this is offered follows
            // _manualPositionMessageAvailable.
            IGPSCommand cmd = new GPSTelnetCommand(this);
            StateDescription = Properties.Resources.BBWaitingManualPositionReply;
            return cmd.GetManualPositionMessage();
        }

        private void UpdateManualPositionAvailability()
        {
            // Every early return leaves the flag at its previous value. The version must be known
            // and MediaIridiumSBD set before the status is even requested.
            if (_swVersion == null || !_swVersion.MediaIridiumSBD) return;

            var bbStatus = GetBlueboxStatus();
            var mtmdVersion = bbStatus?.SoftwareIdentificationData?.MTMD;

            if (string.IsNullOrEmpty(mtmdVersion)) return;

            //MTMD v00.01.85 ((363ad472))
            var parts = mtmdVersion.Split('v');
            if (parts.Length <= 1) return;
            mtmdVersion = parts[1];
            parts = mtmdVersion.Split('.');

            // Text after the first 'v' is split on dots, and part i is weighted by 100^(1-i): the
            // first part counts 100, the second 1 and the third 0.01. "v02.00.04" gives 200 + 0 +
            // 0.04 = 200.04, above the 200.03 threshold, so the flag becomes true, while
            // "v02.00.03" equals the threshold and gives false. A part that does not parse, such
            // as a number followed by bracketed text, adds nothing.
            double version = 0;
            for( int i = 0; i < parts.Length; i++)
            {
                int v;
                if (int.TryParse(parts[i], out v))
                {
                    version += v * Math.Pow(100, 1 - i);
                }
            }
            double minVersion = 2*100 + 3 * Math.Pow(100, -1);
            _manualPositionMessageAvailable = version > minVersion;
        }

        protected override string DoSetFishnetMode(FishnetModeID fishnetMode)
        {
            IAreaCommand cmd = new AreaLocalCommand(this);
            StateDescription = Properties.Resources.BBWaitingFishnetModeReply;
            return cmd.SetFishnetMode(fishnetMode);
        }

        protected override string DoDisableSOSState()
        {
            ISTCCommand cmd = new STCLocalCommand(this);
            StateDescription = Properties.Resources.BBWaitingSOSStateDisableReply;
            return cmd.DisableSOSState();
        }

        /// <summary>
        /// Each database clean sets the same waiting text and returns the reply string from its
        /// command class.
        /// </summary>
        protected override string DoCleanDatabasePosition()
        {
            IDBPositionCommand cmd = new DBPositionLocalCommand(this);
            StateDescription = Properties.Resources.BBWaitingForDatabaseCleanReply;
            return cmd.CleanDBPosition();
        }

        protected override string DoCleanDatabaseAccess()
        {
            IDBAccessCommand cmd = new DBAccessLocalCommand(this);
            StateDescription = Properties.Resources.BBWaitingForDatabaseCleanReply;
            return cmd.CleanDBAccess();
        }

        protected override string DoCleanDatabaseTransmission()
        {
            IDBTransmissionCommand cmd = new DBTransmissionLocalCommand(this);
            StateDescription = Properties.Resources.BBWaitingForDatabaseCleanReply;
            return cmd.CleanDBTrasmission();
        }

        protected override string DoCleanDatabaseReception()
        {
            IDBPositionCommand cmd = new DBPositionLocalCommand(this);
            StateDescription = Properties.Resources.BBWaitingForDatabaseCleanReply;
            return cmd.CleanDBPosition();
        }

        protected override RecordType DoCompressRecords(RecordType recordType)
        {
            // The compression result is not read; the method returns the requested type unchanged.
            ICompressRecordsTarGZ cmd = new CompressRecordsTarGZTelnetCommand(this);
            StateDescription = Properties.Resources.BBWaitingToFileCompresionCompletion;
            cmd.CompressRecords(recordType);

            return recordType;
        }

        #endregion Implementation of AbstractCommLogic

        #region using channels by the logic

        /// <summary>
        /// Send commands by binary protocol that arrives by local interface
        /// </summary>
        /// <returns></returns>
        internal byte[] SendReceiveBinCommand(byte[] command, int ? timeout = null)
        {
            if (command == null)
                throw new ArgumentNullException(@"command");
            if (!_binaryChannel.CommCapabilities.CanReceiveAndSendData)
                throw new ApplicationException(@"The Bluebox main channel cannot send or receive data.");

            byte[] retBuffer = null;

            // The lock keeps a send and its reply frames from interleaving with another caller's
            // exchange on the same channel.
            lock (_binaryChannel)
            {
                _binaryChannel.SendData(command, timeout);

                //this condition was created to separate the data receive process if the channel supports message received event or not
                if (_binaryChannel.CommCapabilities.HasReceiveMessageEvent == false)
                {
                    int bufferLen = _config.SendReceiveBinaryDataLenght;
                    List<byte> newBuffer = new List<byte>();
                    // ReSharper disable once RedundantAssignment
                    byte[] bufferRecv = new byte[bufferLen];

                    // DelayBetweenSendAndReceiveDataMS is waited before the first read and again
                    // after the last one.
                    Thread.Sleep(_config.DelayBetweenSendAndReceiveDataMS);

                    // Each read appends the whole buffer, so the result length is a multiple of
                    // SendReceiveBinaryDataLenght, and a short last frame is followed by zero
                    // bytes. Reading goes on while a read fills the buffer exactly: with 512-byte
                    // frames, reads of 512, 512 and 100 bytes give a 1536-byte result.
                    int rec = _binaryChannel.ReceiveData(bufferRecv, timeout);
                    newBuffer.AddRange(bufferRecv);

                    //if some message has multiple frames
                    while (rec == bufferLen)
                    {
                        bufferRecv = new byte[bufferLen];
                        rec = _binaryChannel.ReceiveData(bufferRecv, timeout);
                        newBuffer.AddRange(bufferRecv);
                    }                 
                    retBuffer = newBuffer.ToArray();

                    Thread.Sleep(_config.DelayBetweenSendAndReceiveDataMS);
                }               
            }

            return retBuffer;
        }
        #endregion using channels by the logic

        #region telnet private methods

        /// <summary>
        /// Create new telnet channel and try to connect it.
        /// </summary>
        /// <returns>
        /// True If the new telnet channel was created and opened sucessfully.
        /// False If in the meantime the comm logic started to close.
        /// </returns>
        /// <exception cref="Exception">
        /// If an error occourred getting the send and receive timeout from the old telnet channel.
        /// </exception>
        /// <exception cref="CommLogicException">
        /// If an error occuored opening the new telnet chanel.
        /// </exception>
        private bool ReconnectTelnetChannel()
        {
            // Returns false without touching the channel while closing. Otherwise a connected
            // channel is disconnected and connected again, and a disconnected one is just
            // connected.
            lock (closingLock)
            {
                if (_closing)
                    return false;
            }

            if (_telnetChannel.Connected)
            {
                _telnetChannel.Disconnect();
                _telnetChannel.Connect();
            }
            else
                _telnetChannel.Connect();
            return true;
        }

        private string GetTelnetPassword(string organization)
        {
            // The organization name selects which configured password bytes go to
            // GetTelnetPasswords, and three names share one entry. An unknown name gives null,
            // which makes StartTelnetAuthentication skip the login attempt.
            switch (organization)
            {
                case @"CALLATOR":
                case @"PRISARA":
                case @"LANROLIN":
                    return _config.GetTelnetPasswords(_config.DGPAIRPATelnetPassword);
                case @"SOLROTOR":
                    return _config.GetTelnetPasswords(_config.SOLROTORTelnetPassword);
                case @"TORDAVIA":
                    return _config.GetTelnetPasswords(_config.TORDAVIATelnetPassword);
                default:
                    return null;
            }
        }

        /// <summary>
        /// It's called when the telnet channel connection is established.
        /// Send telnet user and password and read the prompt to know wheater the password was sucessfull or not.
        /// </summary>
        /// <returns></returns>
        private bool StartTelnetAuthentication(bool telnetChannelConnected)
        {
            // prompt is shared across attempts. A failed TelnetAuthentication leaves in it the
            // text it last read, and the next attempt receives that as previousPrompt instead of
            // reading the login prompt again.
            string prompt = null;
            try
            {
                // The first path reads the version through the binary command, chooses the
                // password for the reported organization and logs in once. A CommLogicException
                // from the version read or from the login falls through to the loop below.
                _globalSoftwareVersionCommand = new SystemInformationLocalCommand(this);
                _swVersion = GetGlobalSoftwareVersion();
                _telnetPassword = GetTelnetPassword(_swVersion.Organization);
                // With telnetChannelConnected true, only the version command and the password are
                // set, and no login is sent.
                if (!telnetChannelConnected && (_telnetPassword != null))
                    TelnetAuthentication(out prompt);
            }
            catch (CommLogicException)
            {
                // In the fallback, the version command switches to the telnet form and each
                // configured password is tried in turn until one logs in. After a rejection the
                // last read already ends with the repeated login prompt, so the next try answers
                // it directly.
                _globalSoftwareVersionCommand = new SystemInformationTelnetCommand(this);
                var pwds = new List<byte[]>
                {
                    _config.SOLROTORTelnetPassword,
                    _config.DGPAIRPATelnetPassword,
                    _config.TORDAVIATelnetPassword
                };
                CommLogicException lastException = null;
                foreach (byte[] item in pwds)
                {
                    try
                    {
                        _telnetPassword = _config.GetTelnetPasswords(item);
                        string p = prompt;
                        if (!telnetChannelConnected && (_telnetPassword != null))
                            TelnetAuthentication(out prompt, p);
                        lastException = null;
                        break;
                    }
                    catch (CommLogicException e)
                    {
                        lastException = e;
                    }
                }
                // When every password was rejected, the last login error is rethrown wrapped.
                if (lastException != null)
                    ThrowCommLogicException(@"Password inválida", lastException);
            }
            // Returns true on every path that does not throw, so failure reaches callers only as
            // an exception.
            return true;
        }

        /// <summary>
        /// True only when the reply ends with one of the prompts; prompt text in the middle of a
        /// reply is not enough.
        /// </summary>
        private static bool matchPrompt(string reply, string mainPrompt, string optionalPrompt = null)
        {
            if (reply.EndsWith(mainPrompt))
                return true;
            if (optionalPrompt != null && reply.EndsWith(optionalPrompt))
                return true;
            return false;
        }

        /// <summary>
        /// Reads the telnet channel until the decoded text ends with a prompt. It stops early and
        /// returns what it has when a read returns 0, the channel is no longer connected, or
        /// maxFuncTimeoutSecs have passed. Exceptions are swallowed and the partial text returned,
        /// so callers detect failure by an empty or prompt-less result.
        /// </summary>
        protected string TelnetReadStreamUntilPrompt(string mainPrompt, string optionalPrompt = null, int maxFuncTimeoutSecs = 30, int ? timeout = null, Encoding responseEncoding = null)
        {
            int bufferLen = _config.SendReceiveTelnetDataLenght;
            List<byte> newBuffer = new List<byte>();
            byte[] bufferRecv = new byte[bufferLen];
            string responseStr = "";
            var start = DateTime.Now;
            var maxPeriod = new TimeSpan(0, 0, maxFuncTimeoutSecs);
            try
            {
                int rec = _telnetChannel.ReceiveData(bufferRecv, timeout);
                if (rec > 0)
                {
                    Array.Resize<byte>(ref bufferRecv, rec);
                    newBuffer.AddRange(bufferRecv);
                }
                else
                    return responseStr;

                if (responseEncoding == null)
                {
                    responseEncoding = TelnetEncoding;
                }

                // The whole byte list is decoded again after each read, so a multi-byte character
                // split across two reads still decodes correctly.
                responseStr = responseEncoding.GetString(newBuffer.ToArray(), 0, newBuffer.Count);
                while (!matchPrompt(responseStr, mainPrompt, optionalPrompt))
                {
                    if (!_telnetChannel.Connected)
                        break;

                    // The time limit is checked only between reads, so one blocking ReceiveData
                    // can run past it by up to its own timeout.
                    if ((DateTime.Now - start) >= maxPeriod)
                        break;

                    bufferRecv = new byte[bufferLen];
                    rec = _telnetChannel.ReceiveData(bufferRecv, timeout);
                    if (rec > 0)
                    {
                        Array.Resize<byte>(ref bufferRecv, rec);
                        newBuffer.AddRange(bufferRecv);
                    }
                    else return responseStr;

                    responseStr = responseEncoding.GetString(newBuffer.ToArray(), 0, newBuffer.Count);
                }
            }
            catch (Exception)
            {}

            return responseStr;
        }

        /// <summary>
        /// Send the telnet Username and Password to the console and waits for the prompt response.
        /// </summary>
        /// <exception cref="CommLogicException">
        /// If an error occured
        /// </exception>
        protected void TelnetAuthentication(out string prompt, string previousPrompt = null)
        {
            prompt = null;
            //só uma thread pode usar o Telnet em cada instante
            lock (_telnetChannel)
            {
                try
                {
                    StateDescription = Properties.Resources.BBTelnetStartingAuth;
                    //read the login prompt
                    if (previousPrompt != null)
                        prompt = previousPrompt;
                    else
                        prompt = TelnetReadStreamUntilPrompt(TelnetLoginPrompt);
                    // A prompt carried over from a failed attempt replaces the first read, but it
                    // must still contain the login prompt text.
                    if (string.IsNullOrEmpty(prompt) || !prompt.Contains(TelnetLoginPrompt))
                    {
                        //can't find login prompt, abort telnet comm
                        throw new CommLogicException("Couldn't find Telnet login prompt.",
                            reasonEnum: CommunicationLogicExceptionReasonEnum.TelnetAuthenticationError);
                    }
                    //send telnet username
                    string userStr = $"{_config.TelnetUserName}\r";
                    // The username and password are sent as ASCII followed by a carriage return,
                    // the same line ending SendReceiveTelnetCommand uses.
                    byte[] user = Encoding.ASCII.GetBytes(userStr);
                    _telnetChannel.SendData(user);

                    //read the password prompt
                    prompt = TelnetReadStreamUntilPrompt(TelnetPasswordPrompt);
                    if (string.IsNullOrEmpty(prompt) || !prompt.Contains(TelnetPasswordPrompt))
                    {
                        //can't find password prompt, abort telnet comm
                        throw new CommLogicException("Couldn't find Telnet password prompt.",
                            reasonEnum: CommunicationLogicExceptionReasonEnum.TelnetAuthenticationError);
                    }
                    //send the password(getting the right password depends on the entity of the patrol)
                    string pwStr = $"{_telnetPassword}\r";
                    byte[] pw = Encoding.ASCII.GetBytes(pwStr);
                    _telnetChannel.SendData(pw);

                    //read the message error waiting channel response or the prompt
                    prompt = TelnetReadStreamUntilPrompt(TelnetPrompt, "Login incorrect\r\nmtm login: ");

                    // The read above also stops on a rejected login that ends with a new login
                    // prompt. The known error texts are therefore tested before the shell prompt
                    // is required, and their order decides which message is reported.
                    if (string.IsNullOrEmpty(prompt))
                    {
                        //can't find the response to the password attempt, abort telnet comm
                        throw new CommLogicException("Null or empty prompt received.",
                            reasonEnum: CommunicationLogicExceptionReasonEnum.TelnetAuthenticationError);
                    }

                    if (prompt.Contains(TelnetAuthError1))
                        throw new CommLogicException(TelnetAuthError1,
                            reasonEnum: CommunicationLogicExceptionReasonEnum.TelnetAuthenticationError);
                    if (prompt.Contains(TelnetAuthError2))
                        throw new CommLogicException(TelnetAuthError2,
                            reasonEnum: CommunicationLogicExceptionReasonEnum.TelnetAuthenticationError);
                    if (prompt.Contains(TelnetAuthError3))
                        throw new CommLogicException(TelnetAuthError3,
                            reasonEnum: CommunicationLogicExceptionReasonEnum.TelnetAuthenticationError);

                    if (!prompt.Contains(TelnetPrompt))
                    {
                        //prompt incorrect, abort telnet comm
                        throw new CommLogicException("Couldn't find Telnet prompt.",
                            reasonEnum: CommunicationLogicExceptionReasonEnum.TelnetAuthenticationError);
                    }

                    //valid telnet username and password attempt was done, telnet authentication done
                    StateDescription = Properties.Resources.BBTelnetAuthDone;
                    return;
                }
                catch (Exception exc)
                {
                    // Every failure inside, including the specific login errors, is rewrapped with
                    // BBTelnetAuthError and TelnetAuthenticationError.
                    ThrowCommLogicException(Properties.Resources.BBTelnetAuthError, exc,
                        CommunicationLogicExceptionReasonEnum.TelnetAuthenticationError);
                }
            }
        }
        #endregion telnet private methods

        #region internal commands

        /// <summary>
        /// Sends one console command and returns its output without the echoed command and the
        /// closing prompt.
        /// </summary>
        internal string SendReceiveTelnetCommand(string command, bool getResponse = true, int maxFuncTimeoutSecs = 30, int ? timeout = null, Encoding responseEncoding = null)
        {
            if (command == null)
                throw new ArgumentNullException(@"command");
            
            if (!_telnetChannel.CommCapabilities.CanReceiveAndSendData)
               throw new ApplicationException(@"The Bluebox telnet channel cannot send or receive data.");

            string resp = null;

            //Only one command can be send at each instant
            lock (_telnetChannel)
            {
                string str = $"{command}\r";
                byte[] commandP = Encoding.ASCII.GetBytes(str);
                _telnetChannel.SendData(commandP, timeout);

                // With getResponse false, the method returns null straight after sending and reads
                // nothing, so the reply stays unread on the channel.
                if (!getResponse)
                    return null;

                Thread.Sleep(_config.DelayBetweenSendAndReceiveDataMS);

                resp = TelnetReadStreamUntilPrompt(TelnetPrompt, null, maxFuncTimeoutSecs, timeout, responseEncoding);
                if (string.IsNullOrEmpty(resp))
                    throw new CommLogicException(@"TelnetReadStreamUntilPrompt returned an empty string.");

                //removes the command and the prompt beginning and end
                int index = resp.IndexOf("\n") + 1;
                // Cuts the output to the text after the echoed command line and before "[name ~]$
                // ", where name is TelnetUserName. For "rx_list\r\nline1\r\nline2\r\n[name ~]$ "
                // the result is "line1\r\nline2\r\n". When that prompt form is missing, the index
                // is -1, the count is negative and Substring throws.
                int count = resp.IndexOf("[" + _config.TelnetUserName + " ~]$ ") - index;
                resp = resp.Substring(index, count);

                Thread.Sleep(_config.DelayBetweenSendAndReceiveDataMS);
            }

            return resp;
        }
        #endregion internal commands

        #region Events Handlers
        /// <summary>
        /// Reports whether a new dial-up connection works by pinging the host of the binary
        /// channel. Only an exact SSLChannel or TCPChannel type is recognised; any other channel,
        /// or an empty host, gives false.
        /// </summary>
        private bool pppCh_CheckNewRasDeviceConnectionEvent(object sender)
        {
            try
            {
                Ping pingSender = new Ping();

                string hostToPing = null;

                AbstractCommChannel abstChnnl = _binaryChannel as AbstractCommChannel;
                if (_binaryChannel.GetType() == typeof(SSLChannel))
                {
                    hostToPing = ((SSLChannelConfig)abstChnnl.Config).HostAddress;
                }
                else if (_binaryChannel.GetType() == typeof(TCPChannel))
                {
                    hostToPing = ((TCPChannelConfig)abstChnnl.Config).HostAddress;
                }

                if (!string.IsNullOrEmpty(hostToPing))
                    return pingSender.Send(hostToPing).Status == IPStatus.Success;
                
            }
            catch (CommLogicException e)
            {
                ThrowCommLogicException(Properties.Resources.BBErrorTestingPPPConnection, e, e.exceptionReasonEnum);
            }
            catch (Exception e)
            {
                ThrowCommLogicException(Properties.Resources.BBErrorTestingPPPConnection, e, CommunicationLogicExceptionReasonEnum.Unknown);
            }
            return false;
        }

        /// <summary>
        /// Prefixes the channel's own state text with its description: a channel described "X"
        /// reporting "Y" yields "X &gt; Y".
        /// </summary>
        private void channel_StateDescriptionChangedEvent(object sender, String stateDescription)
        {
            ICommunicationChannel aux = (ICommunicationChannel)sender;
            StateDescription = aux.Description + " > " + aux.StateDescription;
        }
        #endregion Events Handlers

        #region Worker Threads Stuff

        public void RestartWorkerThreads()
        {
            ShutDownWorkerThreads();
        }

        /// <summary>
        /// Workers never created are skipped by ?., and each existing one gets 30000 ms in its
        /// ShutDown call.
        /// </summary>
        public void ShutDownWorkerThreads()
        {
            const int timeoutMs = 30000;
            _blueboxStatusThread?.ShutDown(timeoutMs);
            _batteryStatusThread?.ShutDown(timeoutMs);
            _gpsDataThread?.ShutDown(timeoutMs);
            _miniCStatusThread?.ShutDown(timeoutMs);
            _checkNewMessagesThread?.ShutDown(timeoutMs);
            _updateSentMessagesStateThread?.ShutDown(timeoutMs);
        }

        /// <summary>
        /// Pause and Resume act on one worker. A worker not enabled in the config is null, so the
        /// call does nothing.
        /// </summary>
        public void SuspendBlueboxStatusThread()
        {
            _blueboxStatusThread?.Pause();
        }

        public void SuspendBatteryStatusThread()
        {
            _batteryStatusThread?.Pause();
        }

        public void SuspendGPSDataThread()
        {
            _gpsDataThread?.Pause();
        }

        public void SuspendMiniCStatusThread()
        {
            _miniCStatusThread?.Pause();
        }

        public void SuspendCheckNewMessagesThread()
        {
            _checkNewMessagesThread?.Pause();
        }

        public void SuspendUpdateSentMessagesStateThread()
        {
            _updateSentMessagesStateThread?.Pause();
        }

        /// <summary>
        /// Same effect as calling each single suspend method in turn.
        /// </summary>
        public void SuspendWorkerThreads()
        {
            _blueboxStatusThread?.Pause();
            _batteryStatusThread?.Pause();
            _gpsDataThread?.Pause();
            _miniCStatusThread?.Pause();
            _checkNewMessagesThread?.Pause();
            _updateSentMessagesStateThread?.Pause();
        }

        /// <summary>
        /// Resumes only a worker that exists; a paused worker continues its loop on its next wait.
        /// </summary>
        public void ResumeBlueboxStatusThread()
        {
            _blueboxStatusThread?.Resume();
        }

        public void ResumeBatteryStatusThread()
        {
            _batteryStatusThread?.Resume();
        }

        public void ResumeGPSDataThread()
        {
            _gpsDataThread?.Resume();
        }

        public void ResumeMiniCStatusThread()
        {
            _miniCStatusThread?.Resume();
        }

        public void ResumeCheckNewMessagesThread()
        {
            _checkNewMessagesThread?.Resume();
        }

        public void ResumeUpdateSentMessagesStateThread()
        {
            _updateSentMessagesStateThread?.Resume();
        }

        public void ResumeWorkerThreads()
        {
            _blueboxStatusThread?.Resume();
            _batteryStatusThread?.Resume();
            _gpsDataThread?.Resume();
            _miniCStatusThread?.Resume();
            _checkNewMessagesThread?.Resume();
            _updateSentMessagesStateThread?.Resume();
        }

        /// <summary>
        /// Get bluebox status Thread using the updating time defined in the configuration.
        /// </summary>
        /// <remarks>
        /// Already have try catch so the thread always works.
        /// </remarks>
        private void getBlueboxStatus_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // The controller passes its args object in e.Argument. Without it the worker cannot
            // wait or signal exit, so it throws.
            var wCtrArgs = e.Argument as WorkerThreadControllerArgs;
            if(wCtrArgs == null)
                throw new ArgumentException(nameof(e));

            // Applies the culture captured by DoConnect to this background thread, so exception
            // texts raised from here use the caller's language.
            var cultureData = wCtrArgs.StartArgument as CultureInfo;
            if (cultureData != null)
            {
                Thread.CurrentThread.CurrentCulture = cultureData;
                Thread.CurrentThread.CurrentUICulture = cultureData;
            }

            while (true)
            {
                try
                {
                    // A true result from the wait ends the loop; otherwise one poll runs per pass.
                    if(wCtrArgs.Wait4CancelOrLoopTimeout())
                        break;

                    // An InvalidOpCommDisconnectedException from the check or the poll sends this
                    // worker into HandleConnectionDropped. The worker then blocks there until
                    // recovery ends, unless another worker is already handling it.
                    CheckIfIsConnected();
                    MTXStatus data = GetBlueboxStatus();
                    OnMTXStatusReceivedEvent(this, data);
                }
                catch (InvalidOpCommDisconnectedException)
                {
                    HandleConnectionDropped();
                }
                catch (Exception ex)
                {
                    // A CommLogicException keeps its own reason, and anything else is reported as
                    // ErrorGettingBlueboxState. The other workers make the same split with two
                    // catch blocks.
                    var aux = ex as CommLogicException;
                    if (aux != null)
                    {
                        OnExceptionEvent(this, CommLogicState.GettingMTMStatus, ex, aux.exceptionReasonEnum);
                    }
                    else
                    {
                        OnExceptionEvent(this, CommLogicState.GettingMTMStatus, ex, CommunicationLogicExceptionReasonEnum.ErrorGettingBlueboxState);
                    }
                }
            }
            wCtrArgs.SignalExit();
        }

        /// <summary>
        /// Get battery status using the updating time defined in the configuration.
        /// </summary>
        /// <remarks>
        /// Already have try catch so the thread always works.
        /// </remarks>
        private void getBatteryStatus_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            var wCtrArgs = e.Argument as WorkerThreadControllerArgs;
            if (wCtrArgs == null)
                throw new ArgumentException(nameof(e));

            var cultureData = wCtrArgs.StartArgument as CultureInfo;
            if (cultureData != null)
            {
                Thread.CurrentThread.CurrentCulture = cultureData;
                Thread.CurrentThread.CurrentUICulture = cultureData;
            }

            while (true)
            {
                try
                {
                    if (wCtrArgs.Wait4CancelOrLoopTimeout())
                        break;

                    CheckIfIsConnected();
                    var data = GetBatteryStatus();
                    OnBatteryStatusReceivedEvent(this, data);
                }
                catch (InvalidOpCommDisconnectedException)
                {
                    HandleConnectionDropped();
                }
                catch (CommLogicException ex)
                {
                    // Battery errors are raised with the GettingMTMStatus state.
                    OnExceptionEvent(this, CommLogicState.GettingMTMStatus, ex, ex.exceptionReasonEnum);
                }
                catch (Exception ex)
                {
                    OnExceptionEvent(this, CommLogicState.GettingMTMStatus, ex, CommunicationLogicExceptionReasonEnum.ErrorGettingBatteryStatus);
                }
            }
            wCtrArgs.SignalExit();
        }

        /// <summary>
        /// Get GPS Data thread using the updating time defined in the configuration.
        /// </summary>
        /// <remarks>
        /// Already have try catch so the thread always works.
        /// </remarks>
        private void getGPSDataWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            var wCtrArgs = e.Argument as WorkerThreadControllerArgs;
            if (wCtrArgs == null)
                throw new ArgumentException(nameof(e));

            var cultureData = wCtrArgs.StartArgument as CultureInfo;
            if (cultureData != null)
            {
                Thread.CurrentThread.CurrentCulture = cultureData;
                Thread.CurrentThread.CurrentUICulture = cultureData;
            }

            while (true)
            {
                try
                {
                    if (wCtrArgs.Wait4CancelOrLoopTimeout())
                        break;

                    CheckIfIsConnected();
                    var data = GetGPSData();
                    OnGPSDataReceivedEvent(this, data);
                }
                catch (InvalidOpCommDisconnectedException)
                {
                    HandleConnectionDropped();
                }
                catch (CommLogicException ex)
                {
                    // GPS errors are raised with state GettingGPSData; a CommLogicException keeps
                    // its reason.
                    OnExceptionEvent(this, CommLogicState.GettingGPSData, ex, ex.exceptionReasonEnum);
                }
                catch (Exception ex)
                {
                    OnExceptionEvent(this, CommLogicState.GettingGPSData, ex, CommunicationLogicExceptionReasonEnum.ErrorGettingGPSData);
                }
            }
            wCtrArgs.SignalExit();
        }

        /// <summary>
        /// Get MiniCStatus Thread using the updating time defined in the configuration
        /// </summary>
        /// <remarks>
        /// Already have try catch so the thread always works.
        /// </remarks>
        private void getMiniCStatus_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            var wCtrArgs = e.Argument as WorkerThreadControllerArgs;
            if (wCtrArgs == null)
                throw new ArgumentException(nameof(e));

            var cultureData = wCtrArgs.StartArgument as CultureInfo;
            if (cultureData != null)
            {
                Thread.CurrentThread.CurrentCulture = cultureData;
                Thread.CurrentThread.CurrentUICulture = cultureData;
            }

            while (true)
            {
                try
                {
                    if (wCtrArgs.Wait4CancelOrLoopTimeout())
                        break;

                    CheckIfIsConnected();
                    var data = GetMiniCStatus();
                    OnMiniCStatusReceivedEvent(this, data);
                }
                catch (InvalidOpCommDisconnectedException)
                {
                    HandleConnectionDropped();
                }
                catch (CommLogicException ex)
                {
                    OnExceptionEvent(this, CommLogicState.GettingMiniCStatus, ex, ex.exceptionReasonEnum);
                }
                catch (Exception ex)
                {
                    OnExceptionEvent(this, CommLogicState.GettingMiniCStatus, ex, CommunicationLogicExceptionReasonEnum.ErrorGettingMiniCStatus);
                }
            }
            wCtrArgs.SignalExit();
        }

        /// <summary>
        /// Check Message and store the new ones Thread using the updating time defined in the configuration
        /// </summary>
        /// <remarks>
        /// Already have try catch so the thread always works.
        /// </remarks>
        private void checkNewMessagesWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            var wCtrArgs = e.Argument as WorkerThreadControllerArgs;
            if (wCtrArgs == null)
                throw new ArgumentException(nameof(e));

            var cultureData = wCtrArgs.StartArgument as CultureInfo;
            if (cultureData != null)
            {
                Thread.CurrentThread.CurrentCulture = cultureData;
                Thread.CurrentThread.CurrentUICulture = cultureData;
            }

            while (true)
            {
                try
                {
                    if (wCtrArgs.Wait4CancelOrLoopTimeout())
                        break;

                    CheckIfIsConnected();
                    // One full inbox check per pass, at most 20 messages, through the base
                    // CheckForNewMessages.
                    CheckForNewMessages();
                }
                catch (InvalidOpCommDisconnectedException)
                {
                    HandleConnectionDropped();
                }
                catch (CommLogicException ex)
                {
                    OnExceptionEvent(this, CommLogicState.CheckingNewMessages, ex, ex.exceptionReasonEnum);
                }
                catch (Exception ex)
                {
                    OnExceptionEvent(this, CommLogicState.CheckingNewMessages, ex, CommunicationLogicExceptionReasonEnum.ErrorCheckingNewMessages);
                }
            }
            wCtrArgs.SignalExit();
        }

        /// <summary>
        /// Check messages delivery state Thread using the updating time defined in the configuration
        /// Already have try catch so the thread always works.
        /// </summary>
        private void updateSentMessagesStateWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            var wCtrArgs = e.Argument as WorkerThreadControllerArgs;
            if (wCtrArgs == null)
                throw new ArgumentException(nameof(e));

            var cultureData = wCtrArgs.StartArgument as CultureInfo;
            if (cultureData != null)
            {
                Thread.CurrentThread.CurrentCulture = cultureData;
                Thread.CurrentThread.CurrentUICulture = cultureData;
            }

            while (true)
            {
                try
                {
                    if (wCtrArgs.Wait4CancelOrLoopTimeout())
                        break;

                    CheckIfIsConnected();
                    // One delivery-state pass over all pending sent messages, through the base
                    // UpdateSentMessagesState.
                    UpdateSentMessagesState();
                }
                catch (InvalidOpCommDisconnectedException)
                {
                    HandleConnectionDropped();
                }
                catch (CommLogicException ex)
                {
                    // Delivery-state errors are raised with state CheckingNewMessages. Other
                    // exceptions carry ErrorGettingMessagesDeliveryStatus.
                    OnExceptionEvent(this, CommLogicState.CheckingNewMessages, ex, ex.exceptionReasonEnum);
                }
                catch (Exception ex)
                {
                    OnExceptionEvent(this, CommLogicState.CheckingNewMessages, ex,
                        CommunicationLogicExceptionReasonEnum.ErrorGettingMessagesDeliveryStatus);
                }
            }
            wCtrArgs.SignalExit();
        }

        /// <summary>
        /// Reset Connection Thread using the updating time defined in the configuration.
        /// </summary>
        /// <remarks>
        /// Timer with enable = false, the events starts when calling the Connect() and stops when the Disconnect() is called
        /// </remarks>
        private void resetConnectionTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Runs on a timer thread under asyncOperationLock. It resets only while
            // ChannelsConnected is true, so a drop in progress is left to HandleConnectionDropped.
            lock (asyncOperationLock)
            {
                if (ChannelsConnected)
                {
                    try
                    {
                        StateDescription = @"Auto Reset Connection...";
                        Disconnect();
                        // Stops if a close began during the disconnect, so Connect is not called
                        // on a closing object.
                        if (_closing)
                            return;
                        Connect();
                    }
                    catch (CommLogicException ex)
                    {
                        // Errors are reported with state Idle and are not rethrown out of the
                        // timer callback.
                        OnExceptionEvent(this, CommLogicState.Idle, ex, ex.exceptionReasonEnum);
                    }
                    catch (Exception ex)
                    {
                        OnExceptionEvent(this, CommLogicState.Idle, ex, CommunicationLogicExceptionReasonEnum.ErrorResetingConnection);
                    }
                }
            }
        }

        #endregion Threads Stuff
    }
}
