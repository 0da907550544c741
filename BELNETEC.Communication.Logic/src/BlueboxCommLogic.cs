/*
 * Drives a remote terminal over two channels. One carries bit-packed binary frames, used for GPS
 * reads, message sending and delivery-status queries. The other is a telnet shell, used to list,
 * read, cancel and delete messages and to read the MTM ID. DoConnect connects every channel, logs
 * in on a freshly connected telnet session and starts three background workers. On their
 * configured intervals these workers call GetGPSData, CheckForNewMessages and
 * UpdateSentMessagesState, and they hand disconnections to HandleConnectionDropped. A persisted
 * BlueboxInternalData keeps the last inbox check time and the states of sent messages. The clock
 * offset learned from each GPS read feeds BlueboxUTCNow, which dates sent messages and inbox
 * checks.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Net.NetworkInformation;
using System.Text;
using System.Threading;
using System.Timers;
using BELNETEC.Communication.Channel;
using BELNETEC.Compression;
using BELNETEC.Communication.Logic.Properties;
using BELNETEC.Utilities;
using System.Text.RegularExpressions;
using System.Collections;

namespace BELNETEC.Communication.Logic
{
    /// <summary>
    /// Mini-C bluebox communication logic implementation.
    /// </summary>
    public class BlueboxCommLogic : AbstractCommLogic
    {
        #region bulebox internal data class

        /// <summary>
        /// Internal data sructure for serialization.
        /// </summary>
        public class BlueboxInternalData : AbstractConfig
        {
            /// <summary>
            /// Last check for new messages UTC datetime.
            /// </summary>
            public DateTime LastCheckForNewMsgs { get; set; }

            /// <summary>
            /// List of messages sent with current state. For internal use only.
            /// </summary>
            public List<SentMessageState> SentMessagesState { get; set; }

            /// <summary>
            /// Default constructor.
            /// </summary>
            public BlueboxInternalData()
            {
                // A new instance starts at local construction time. DoCheckForNewMessages later
                // overwrites this value with BlueboxUTCNow after each check and uses it as the
                // lower bound for inbox header dates. It skips that filtering only when the value
                // equals DateTime.MinValue.
                LastCheckForNewMsgs = DateTime.Now;
                // Starts empty. DoSendMessage appends one entry per sent message, and
                // DoUpdateSentMessagesState removes entries once they reach a final or timed-out
                // state.
                SentMessagesState = new List<SentMessageState>();
            }
            
        }

        /// <summary>
        /// Sent message state data structure.
        /// </summary>
        public class SentMessageState
        {
            /// <summary>
            /// Sent message identification.
            /// </summary>
            public long MsgID { get; set; }

            /// <summary>
            /// Current message state.
            /// </summary>
            public MessageDeliveryStatus CurrentState { get; set; }

            /// <summary>
            /// Message sent date/time UTC.
            /// </summary>
            public DateTime SentMessageDate { get; set; }
        }

        #endregion

        /// <summary>
        /// Default and Standalone share the value 1, so the enum holds only two distinct values.
        /// </summary>
        public enum GPSID : uint
        {
            MiniCInternal = 0,
            Standalone = 1,
            /// <summary>
            /// Being an alias of Standalone, Default prints and compares as the same value 1.
            /// </summary>
            Default = 1
        }

        /// <summary>
        /// Compression type for serialization.
        /// </summary>
        public enum CompressionType : byte
        {
            /// <summary>
            /// These values travel in the 8-bit compression field of a frame, and Deserialize
            /// switches on them. A value outside the four listed leaves the body null, so decoding
            /// fails when messageStr is built.
            /// </summary>
            Uncompressed = 0,
            /// <summary>
            /// Deserialize passes ZLIB bodies to Monicap2CompressionProvider.ZLibDecompress rather
            /// than copying them.
            /// </summary>
            ZLIB = 1,
            /// <summary>
            /// LZO1F and LZO1X share one decompressor call and differ only in the
            /// LZOCompressionType argument passed to it.
            /// </summary>
            LZO1F = 2,
            LZO1X = 3
        }

        /// <summary>
        /// Bluebox message data structure.
        /// </summary>
        protected struct BlueboxBinMessage
        {
            /// <summary>
            /// Command ID
            /// </summary>
            public byte commandID { get; set; }
            /// <summary>
            /// Format ID
            /// </summary>
            public byte formatID { get; set; }
            /// <summary>
            /// Request ACK
            /// </summary>
            public bool requestACK { get; set; }
            /// <summary>
            /// Response required
            /// </summary>
            public bool respReq { get; set; }
            /// <summary>
            /// ACK/NACK
            /// </summary>
            public bool ack_nack { get; set; }
            /// <summary>
            ///  Message Truncated
            /// </summary>
            public bool msg_trunc { get; set; }
            /// <summary>
            ///  Compression Type(byte)
            /// </summary>
            public CompressionType compressionType { get; set; }
            /// <summary>
            /// Message Length(uint16).
            /// </summary>
            public ushort messageLen { get; set; }
            /// <summary>
            /// Message bytes (optional).
            /// </summary>
            public byte[] message { get; set; }

            /// <summary>
            /// Only Deserialize sets this field. It decodes the body with ISO-8859-1, which maps
            /// each byte to exactly one character, so the parsers can search the text without
            /// losing or merging bytes.
            /// </summary>
            public string messageStr { get; private set; }

            /// <summary>
            /// Deserialize the receievd data and fill the bluebox message structure.
            /// </summary>
            /// <param name="buffer">Data array.</param>
            /// <returns>Bluebox message structure.</returns>
            public static BlueboxBinMessage Deserialize(byte[] buffer)
            {
                // Reads the fixed header bit field by bit field and then the body. The null check
                // sits inside the try block, so even a null buffer surfaces as a
                // CommLogicException with the original exception as its inner exception.
                try
                {
                    if (buffer == null)
                    {
                        throw new ArgumentNullException("buffer");
                    }

                    // The struct starts with every field at its default, so flags that are absent
                    // stay false and messageStr stays null until the body is decoded.
                    BlueboxBinMessage msg = new BlueboxBinMessage();

                    // currpos counts bits. The header widths add up to 8+4+1+1+1+1+8+16 = 40 bits,
                    // which is exactly 5 bytes, and that is why every body read below starts at
                    // byte offset 5.
                    int currpos = 0;
                    msg.commandID = (byte)Utils.GetInteger(buffer, currpos, 8);
                    currpos += 8;
                    msg.formatID = (byte)Utils.GetInteger(buffer, currpos, 4);
                    currpos += 4;
                    // Each single-bit flag is read as an integer and turned into a bool: 0 becomes
                    // false and any other value becomes true.
                    msg.requestACK = Convert.ToBoolean(Utils.GetInteger(buffer, currpos, 1));
                    currpos += 1;
                    msg.respReq = Convert.ToBoolean(Utils.GetInteger(buffer, currpos, 1));
                    currpos += 1;
                    msg.ack_nack = Convert.ToBoolean(Utils.GetInteger(buffer, currpos, 1));
                    currpos += 1;
                    msg.msg_trunc = Convert.ToBoolean(Utils.GetInteger(buffer, currpos, 1));
                    currpos += 1;
                    // The raw 8-bit value is cast to the enum without range checking, so an
                    // unknown code is only caught by the switch below.
                    msg.compressionType = (CompressionType)(byte)Utils.GetInteger(buffer, currpos, 8);
                    currpos += 8;
                    // messageLen is the byte length of the body as it sits in the frame, which may
                    // be compressed. It is not the length after decompression.
                    msg.messageLen = (ushort)Utils.GetInteger(buffer, currpos, 16);
                    currpos += 16;

                    switch (msg.compressionType)
                    {
                        // Uncompressed bodies are copied straight from byte 5. If the buffer holds
                        // fewer than 5 + messageLen bytes, Array.Copy throws and the error is
                        // wrapped below.
                        case CompressionType.Uncompressed:
                            msg.message = new byte[msg.messageLen];
                            Array.Copy(buffer, 5, msg.message, 0, msg.messageLen);
                            break;
                        case CompressionType.LZO1F:
                            // The decompressor receives the whole frame, the body offset 5 and
                            // messageLen as the compressed span, and its result becomes the body.
                            msg.message = Monicap2CompressionProvider.LZODecompress(buffer, 5, msg.messageLen, Monicap2CompressionProvider.LZOCompressionType.LZO1F);
                            break;
                        case CompressionType.LZO1X:
                            msg.message = Monicap2CompressionProvider.LZODecompress(buffer, 5, msg.messageLen, Monicap2CompressionProvider.LZOCompressionType.LZO1X);
                            break;
                        case CompressionType.ZLIB:
                            msg.message = Monicap2CompressionProvider.ZLibDecompress(buffer, 5, msg.messageLen);
                            break;
                    }
                    // This runs for every compression type. If the switch matched nothing, message
                    // is null and this line throws, so unknown compression codes end in the catch
                    // block below.
                    msg.messageStr = Encoding.GetEncoding("iso-8859-1").GetString(msg.message, 0, msg.message.Length);

                    return msg;
                }
                catch (Exception e)
                {
                    // Any failure, including a short buffer or a bad compression code, is rethrown
                    // as a CommLogicException with the cause kept as its inner exception.
                    throw new CommLogicException(Resources.BBDeserializeMsgError, e);
                }
            }

            /// <summary>
            /// Serialize the bluebox message structure to bynary data.
            /// </summary>
            /// <param name="totalBytes">Total bytes.</param>
            /// <returns>A byte array with the serialized data.</returns>
            public byte[] Serialize(ushort totalBytes)
            {
                // Writes the header fields in the same order and widths that Deserialize reads
                // them, then appends the body. Any change to one method must be mirrored in the
                // other, or the two ends will misread each other's frames.
                try
                {
                    // Callers pass config.SendReceiveBinaryDataLenght as totalBytes. The buffer is
                    // built from that byte count times 8, which matches the bit-level writes
                    // below.
                    BitBuffer buffer = new BitBuffer(totalBytes*8, totalBytes*8);
                    buffer.Write((uint)this.commandID, 8);
                    buffer.Write((uint)this.formatID, 4);
                    // The four flags follow the format field in this exact order, matching the
                    // single-bit reads in Deserialize.
                    buffer.Write(this.requestACK);
                    buffer.Write(this.respReq);
                    buffer.Write(this.ack_nack);
                    buffer.Write(this.msg_trunc);
                    buffer.Write((uint)this.compressionType, 8);
                    // messageLen is written as the caller set it. Serialize never compares it with
                    // message.Length, so each caller must compute it to match the body it
                    // supplies.
                    buffer.Write((uint)this.messageLen, 16);
                    buffer.Write(this.message);

                    return buffer.GetBuffer();
                }
                catch (Exception e)
                {
                    // Serialization errors are wrapped the same way as deserialization errors, so
                    // callers only need to handle CommLogicException.
                    throw new CommLogicException(Resources.BBSerializeMsgError, e);
                }
            }

        }

        /// <summary>
        /// Communincation channel type of bluebox.
        /// </summary>
        public enum CommChannel
        {
            /// <summary>
            /// DoSendMessage writes the configured send channel as a 4-bit field, and
            /// GetInboxHeaderMessages maps the listing's medium tokens onto these values.
            /// </summary>
            Auto = 0,
            INMCStoreAndForward = 1,
            INMCDataReport = 2,
            Comm3 = 3,
            Comm4 = 4,
            GPRS = 5,
            Comm6 = 6,
            SBD = 7,
            Comm8 = 8,
            Comm9 = 9,
            Comm10 = 10,
            Comm11 = 11,
            Comm12 = 12,
            Comm13 = 13,
            Comm14 = 14,

            /// <summary>
            /// 15 is the largest value a 4-bit field can hold.
            /// </summary>
            Undefined = 15,

            /// <summary>
            /// Both aliases share numeric values with named members: Default equals Auto (0) and
            /// DefaultAckAndReply equals Undefined (15).
            /// </summary>
            Default = Auto,
            DefaultAckAndReply = Undefined
        }

        /// <summary>
        /// Received bluebox inbox message header.
        /// </summary>
        public struct BlueboxInboxHeaderMessage
        {
            /// <summary>
            /// Filled only by GetInboxHeaderMessages from one line of rx_list output. MsgId holds
            /// the listing's four-digit identifier.
            /// </summary>
            public int MsgId;
            public DateTime MsgDate;
            /// <summary>
            /// If the listing shows a medium token that is not recognised, this field keeps its
            /// default value, 0, which is Auto.
            /// </summary>
            public CommChannel MsgMedium;
            public int MsgSize;
            
            /// <summary>
            /// The hash uses MsgId alone. That stays consistent with Equals, because headers that
            /// compare equal always share MsgId.
            /// </summary>
            public override int GetHashCode()
            {
                return MsgId;
            }

            /// <summary>
            /// Compares all four fields. DoCheckForNewMessages relies on this through
            /// List.Contains, so a header with a known MsgId but a different date, medium or size
            /// counts as new.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == null)
                {
                    return false;
                }

                // The exact type check rejects boxed values of any other type before the cast
                // below could throw.
                if (!obj.GetType().Equals(this.GetType()))
                {
                    return false;
                }

                BlueboxInboxHeaderMessage msg = (BlueboxInboxHeaderMessage)obj;
                return (msg.MsgId.Equals(this.MsgId)
                    && msg.MsgDate.Equals(this.MsgDate)
                    && msg.MsgMedium.Equals(this.MsgMedium)
                    && msg.MsgSize.Equals(this.MsgSize));
            }

            public override string ToString()
            {
                // Produces tab-separated id, date, medium and size, with the date in the current
                // culture's format.
                return MsgId.ToString() + "\t" + MsgDate.ToString() + "\t" + MsgMedium.ToString() + "\t" + MsgSize.ToString();
            }
        }

        /// <summary>
        /// Received bluebox inbox message.
        /// </summary>
        protected struct BlueboxInboxMessage
        {
            /// <summary>
            /// Built by GetInboxMessage, which copies the four header fields and adds the fetched
            /// body.
            /// </summary>
            public int MsgId;
            public DateTime MsgDate;
            public CommChannel MsgMedium;
            public int MsgSize;
            /// <summary>
            /// Holds hex-decoded bytes for store-and-forward, GPRS and SBD messages, and
            /// ASCII-encoded reply text for Comm3 messages.
            /// </summary>
            public byte[] MsgBody;

            /// <summary>
            /// As in the header struct, only MsgId feeds the hash.
            /// </summary>
            public override int GetHashCode()
            {
                return MsgId;
            }

            /// <summary>
            /// MsgBody takes no part in equality, so two messages with the same header fields
            /// compare equal even if their bodies differ.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj == null)
                {
                    return false;
                }

                if (!obj.GetType().Equals(this.GetType()))
                {
                    return false;
                }

                BlueboxInboxMessage msg = (BlueboxInboxMessage)obj;
                return (msg.MsgId.Equals(this.MsgId)
                    && msg.MsgDate.Equals(this.MsgDate)
                    && msg.MsgMedium.Equals(this.MsgMedium)
                    && msg.MsgSize.Equals(this.MsgSize));
            }
        }

        #region attributes and properties

        //Telnet prompt string (Bluebox only delivers a telnet prompt wish ends with this string).
        private const string TelnetPrompt = "~]$ ";
        //Telnet login prompt string (Bluebox login prompt wish ends with this string).
        private const string TelnetLoginPrompt = "mtm login: ";
        //Telnet password prompt string (Bluebox password prompt wish ends with this string).
        private const string TelnetPasswordPrompt = "Password: ";
        //Telnet authentication error 1 string.
        private const string TelnetAuthError1 = "Password too long";
        //Telnet authentication error 2 string.
        private const string TelnetAuthError2 = "Login incorrect";
        //Telnet authentication error 3 string.
        private const string TelnetAuthError3 = "Sorry, access is denied";
        //Telnet rx_list command string.
        private const string TelnetListMessagesComm = "rx_list";
        //Telnet Get full message command string.
        private const string TelnetGetMessageComm = "rx_show -a";
        //Telnet Get full message EGC_Print command string.
        private const string TelnetGetEGCMessageComm = "rx_show";
        //Telnet GetMTM ID command;
        private const string TelnetGetMTMIDComm = "id_mtm";
        //Telnet Cancel post message
        private const string TelnetCancelPostMessage = "tx_cancel";
        //Telnet delete inbox messsage
        private const string TelnetDeleteInboxMessage = "rx_del";

        //Invalid fix string like in comand GetGPSData.
        private const string GPSFixInvalid = "INV";

        //Channels
        private List<ICommunicationChannel> channels;
        /// <summary>
        /// SendReceiveBinCommand locks on this channel object, and so does DoDisconnect while
        /// disconnecting, so a disconnect waits for any frame exchange in progress.
        /// </summary>
        private ICommunicationChannel binaryChannel;
        /// <summary>
        /// TelnetAuthentication, SendReceiveTelnetCommand and DoDisconnect all lock on this channel
        /// object. As a result, a command and the prompt read that follows it are never interleaved
        /// with another worker's command.
        /// </summary>
        private ICommunicationChannel telnetChannel;

        //Configuration
        private BlueboxCommLogicConfig config;

        //Internal config.
        private BlueboxInternalData internalData;

        //List of inbox messages.
        private List<BlueboxInboxHeaderMessage> inboxMessages;

        //Differente between bluebox time and PC time.
        private TimeSpan diffPCandBlueboxTime;

        //variable to indicate the connection dropped handling
        private bool connectionDroppedHandling;
        /// <summary>
        /// Guards connectionDroppedHandling, so that when several workers notice a disconnection at
        /// once, only the first runs the reconnect loop.
        /// </summary>
        private object connectionDroppedHanldingLock = new object();

        //Reset connection timer.
        private System.Timers.Timer resetConnectionTimer;

        //Auto workers.
        private System.ComponentModel.BackgroundWorker getGPSDataWorker;
        /// <summary>
        /// Each of the three workers loops until it is cancelled. DoConnect starts them with
        /// RunWorkerAsync, and only Close cancels them.
        /// </summary>
        private System.ComponentModel.BackgroundWorker checkNewMessagesWorker;
        private System.ComponentModel.BackgroundWorker updateSentMessagesStateWorker;
        /// <summary>
        /// DoConnect and DoDisconnect toggle these flags instead of stopping the workers. While a
        /// flag is false, its worker keeps polling its interval but skips the actual work.
        /// </summary>
        private bool getGPSDataWorkerEnabled;
        private bool checkNewMessagesWorkerEnabled;
        private bool updateSentMessagesStateWorkerEnabled;
        /// <summary>
        /// Each DoWork handler sets its auto-reset handle when its loop ends, and Close blocks on
        /// the handle after calling CancelAsync.
        /// </summary>
        private EventWaitHandle getGPSDataWorkerWaitExit;
        private EventWaitHandle checkNewMessagesWorkerWaitExit;
        private EventWaitHandle updateSentMessagesStateWaitExit;

        //Communication logic name.
        public override string CommName
        {
            // For example, it returns Resources.BBName on its own, or BBName + " - " + description
            // when ConnectionDescription is neither null nor empty.
            get
            {
                string name = Resources.BBName;
                if (!string.IsNullOrEmpty(this.ConnectionDescription))
                {
                    name = name + " - " + this.ConnectionDescription;
                }

                return name;
            }
        }

        //Connection description.
        internal string ConnectionDescription { get; set; }

        //Communication Channels
        public override IList<ICommunicationChannel> CommChannels
        {
            // AsReadOnly wraps the live list. Callers cannot modify it, but they do see the same
            // channel objects this class uses.
            get { return channels.AsReadOnly(); }
        }

        //Communication logic configuration.
        public override CommLogicConfig Config
        {
            get { return config; }
        }

        //Communication logic capabilities.
        public override CommLogicCapabilities CommCapabilities
        {
            // A new capabilities value is built on each call, with all six capabilities reported
            // as supported.
            get
            {
                CommLogicCapabilities currCommCapabilities;
                currCommCapabilities.GetMessageDeliveryStatus = true;
                currCommCapabilities.GetMTMID = true;
                currCommCapabilities.ReceiveGPSData = true;
                currCommCapabilities.SendReceiveMessages = true;
                currCommCapabilities.CancelPostMessage = true;
                currCommCapabilities.DeleteInboxMessage = true;
                return currCommCapabilities;
            }
        }



        //Causes a Bluebox UTC now datetime.
        protected DateTime BlueboxUTCNow
        {
            // diffPCandBlueboxTime is PC UTC minus the device's GPS UTC. Subtracting it from the
            // current PC UTC therefore estimates the device clock. For example, if the PC reads 10
            // s ahead, the offset is 10 s and this returns PC UTC minus 10 s. Until a GPS read
            // succeeds, the offset is zero and this equals PC UTC.
            get { return DateTime.Now.ToUniversalTime() - diffPCandBlueboxTime; }
        }
        #endregion

        #region constructors
        /// <summary>
        /// Inits the communication logic from a collection of commnications channels.
        /// The first communication channels in this collection is initialized connection with binary command and second with the telnet command.
        /// </summary>
        /// <param name="commChannels">Channel list. Must be at least 2 items.</param>
        /// <param name="binaryChannel">Channel for communcation with binary command in channel collection.</param>
        /// <param name="telnetChannel">Channel for communcation with telnet command in channel collection.</param>
        /// <param name="config">Communication logic configuration.</param>
        /// <param name="internalDataFilePath">Internal data file to store the internal information of communication logic.</param>
        public BlueboxCommLogic(List<ICommunicationChannel> commChannels, ICommunicationChannel binaryChannel, ICommunicationChannel telnetChannel, BlueboxCommLogicConfig config, string internalDataFilePath)
        {
            // The wait handles are created before validation starts, so they already exist even if
            // the constructor throws. They start unsignalled and reset automatically after
            // releasing a single WaitOne.
            this.getGPSDataWorkerWaitExit = new EventWaitHandle(false, EventResetMode.AutoReset);
            this.checkNewMessagesWorkerWaitExit = new EventWaitHandle(false, EventResetMode.AutoReset);
            this.updateSentMessagesStateWaitExit = new EventWaitHandle(false, EventResetMode.AutoReset);
            try
            {
                //Check parameters
                if (commChannels == null || commChannels.Count < 2)
                {
                    // A list with fewer than two channels is rejected with ArgumentNullException
                    // too, not only a null list.
                    throw new ArgumentNullException("commChannels", "Error commChannels null or without 2 necessary channels (main channel and telnet channel.");
                }
                if (binaryChannel == null)
                {
                    // The parameter name reported for a null binaryChannel is "mainChannel".
                    throw new ArgumentNullException("mainChannel");
                }
                if (telnetChannel == null)
                {
                    throw new ArgumentNullException("telnetChannel");
                }
                if (config == null)
                {
                    throw new ArgumentNullException("config");
                }

                // Both designated channels must be members of commChannels, because connect,
                // disconnect and event binding iterate over that list rather than over the two
                // fields.
                if (!commChannels.Contains(binaryChannel))
                {
                    throw new ApplicationException("commChannels don't contain binaryChannel.");
                }
                if (!commChannels.Contains(telnetChannel))
                {
                    throw new ApplicationException("commChannels don't contain telnetChannel.");
                }

                //Init fields;
                this.channels = commChannels;
                // Later, binaryChannel carries binary frames only and telnetChannel carries shell
                // commands only.
                this.binaryChannel = binaryChannel;
                this.telnetChannel = telnetChannel;
                this.config = config;
                this.inboxMessages = new List<BlueboxInboxHeaderMessage>();
                // A zero offset makes BlueboxUTCNow equal to PC UTC until DoGetGPSData measures
                // the real difference.
                this.diffPCandBlueboxTime = new TimeSpan(0, 0, 0);

                //Load internal data.
                AbstractConfig internalData = new BlueboxInternalData();
                // LoadData receives the default instance by ref, and the cast below assumes that
                // what it leaves there is still a BlueboxInternalData.
                AbstractConfig.LoadData<BlueboxInternalData>(internalDataFilePath, ref internalData);
                this.internalData = (BlueboxInternalData)internalData;

                //Get gps data auto worker.
                this.getGPSDataWorker = new System.ComponentModel.BackgroundWorker();
                // Cancellation support is required because Close stops the workers through
                // CancelAsync.
                this.getGPSDataWorker.WorkerSupportsCancellation = true;
                this.getGPSDataWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(getGPSDataWorker_DoWork);
                
                //Check new messages auto worker.
                this.checkNewMessagesWorker = new System.ComponentModel.BackgroundWorker();
                this.checkNewMessagesWorker.WorkerSupportsCancellation = true;
                // The handlers are attached here, but no worker runs until DoConnect calls
                // RunWorkerAsync.
                this.checkNewMessagesWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(checkNewMessagesWorker_DoWork);

                //Update sent messages state auto worker.
                this.updateSentMessagesStateWorker = new System.ComponentModel.BackgroundWorker();
                this.updateSentMessagesStateWorker.WorkerSupportsCancellation = true;
                // The sent-message worker follows the same pattern as the other two workers.
                this.updateSentMessagesStateWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(updateSentMessagesStateWorker_DoWork);

                //Binds channel events.
                foreach (ICommunicationChannel currCommChannel in this.channels)
                {
                    // Every channel's state description is forwarded into this object's
                    // StateDescription, prefixed with the channel's description.
                    currCommChannel.StateDescriptionChangedEvent += new BELNETEC.Communication.Channel.StateDescriptionChangedEventHandler(channel_StateDescriptionChangedEvent);
                    // The type comparison is exact, so only channels whose runtime type is
                    // PPPChannel itself get the connection-check hook. Subclasses do not.
                    if (currCommChannel.GetType().Equals(typeof(PPPChannel)))
                    {
                        ((PPPChannel)currCommChannel).CheckNewRasDeviceConnectionEvent += new PPPChannel.CheckNewRasDeviceConnectionEventHandler(pppCh_CheckNewRasDeviceConnectionEvent);
                    }
                }

                //Create reset connection timer.
                this.resetConnectionTimer = new System.Timers.Timer(this.config.AutoResetConnectionTimeElapseMS);
                // The timer is created disabled. DoConnect enables it only when
                // EnableAutoResetConnection is set, and DoDisconnect disables it again.
                this.resetConnectionTimer.Enabled = false;
                // System.Timers.Timer raises Elapsed on a thread-pool thread, so
                // resetConnectionTimer_Elapsed runs alongside the workers.
                this.resetConnectionTimer.Elapsed += new ElapsedEventHandler(resetConnectionTimer_Elapsed);
                
            }
            catch (Exception e)
            {
                // Every construction failure, including argument errors, reaches the caller as a
                // CommLogicException with the cause inside.
                throw new CommLogicException(Resources.BBErroInitCommLogic, e);
            }
        }


        #endregion

        #region private methods

        //Test if the connection with internet is still ok.
        private bool pppCh_CheckNewRasDeviceConnectionEvent(object sender)
        {
            // Answers a PPPChannel's connection check by pinging the host configured for the
            // binary channel. It returns true only when the ping succeeds, and false when the
            // binary channel's runtime type is not exactly SSLChannel.
            try
            {
                Ping currPingSender = new Ping();
                if (this.binaryChannel.GetType().Equals(typeof(SSLChannel)))
                {
                    // The binary channel's Config is assumed to be an SSLChannelConfig, because
                    // the type check above matched SSLChannel.
                    SSLChannelConfig sslConfig = (SSLChannelConfig)((AbstractCommChannel)this.binaryChannel).Config;
                    PingReply currReply = currPingSender.Send(sslConfig.HostAddress);
                    if (currReply.Status == IPStatus.Success)
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }
                }
            }
            catch (Exception e)
            {
                // Ping errors, such as an unresolvable host, are passed to ThrowCommLogicException
                // instead of being returned as false.
                this.ThrowCommLogicException(Resources.BBErrorTestingPPPConnection, e);
            }
            return false;
        }

        #endregion

        #region protected methods

        //Connect the comunication logic to the transducer.
        protected override void DoConnect()
        {
            // The telnet state is read before any Connect call. Login and the timeout setting are
            // then performed only for a session this call actually opened; an already logged-in
            // session would never show the login prompt, and TelnetAuthentication would fail.
            bool telnetPreviousState = this.telnetChannel.Connected;
            foreach (ICommunicationChannel currCommChannel in this.channels)
            {
                // Checking closing before each channel lets Close interrupt a connect that is
                // halfway through the list.
                lock (this.closingLock)
                {
                    if (this.closing)
                    {
                        //If the back thread has exit.
                        return;
                    }
                }
                // Channels that are already connected are left untouched, so a partial reconnect
                // only reopens the ones that dropped.
                if (!currCommChannel.Connected)
                {
                    currCommChannel.Connect();
                }
            }

            // Authentication has to finish before any SendReceiveTelnetCommand call, because that
            // method only recognises replies that end in the logged-in shell prompt.
            if (!telnetPreviousState)
            {
                //Telnet authentication
                TelnetAuthentication();

                //Set the bluebox "no" terminal timeout (5 hours =18000 seconds).
                SendReceiveTelnetCommand("export TMOUT=18000");
            }

            //Set the resetConnection timer if automatic action is active.
            this.resetConnectionTimer.Enabled = this.config.EnableAutoResetConnection;


            // The enabled flag is set even if the worker is already running. A worker left running
            // by an earlier connect then simply resumes working on its next interval.
            if (this.config.AutoGetGPSData)
            {
                this.getGPSDataWorkerEnabled = true;
                if (this.config.AutoGetGPSData && !this.getGPSDataWorker.IsBusy)
                {
                    // The caller's UI culture is passed as the argument, and the worker applies it
                    // as both culture and UI culture on its own thread.
                    this.getGPSDataWorker.RunWorkerAsync(System.Threading.Thread.CurrentThread.CurrentUICulture);
                }
            }

            if (this.config.AutoCheckNewMessages)
            {
                this.checkNewMessagesWorkerEnabled = true;
                // Starting the worker is skipped while IsBusy is true, because RunWorkerAsync
                // throws if called on a busy BackgroundWorker.
                if (this.config.AutoCheckNewMessages && !this.checkNewMessagesWorker.IsBusy)
                {
                    this.checkNewMessagesWorker.RunWorkerAsync(System.Threading.Thread.CurrentThread.CurrentUICulture);
                }
            }

            if (this.config.AutoCheckSendMessageState)
            {
                this.updateSentMessagesStateWorkerEnabled = true;
                if (this.config.AutoCheckSendMessageState && !this.updateSentMessagesStateWorker.IsBusy)
                {
                    // The sent-state worker is started the same way and only when
                    // AutoCheckSendMessageState is set.
                    this.updateSentMessagesStateWorker.RunWorkerAsync(System.Threading.Thread.CurrentThread.CurrentUICulture);
                }
            }

        }

        //Disconnect the comunication logic to the transducer.
        protected override void DoDisconnect()
        {
            //Disable the resetConnection timer.
            this.resetConnectionTimer.Enabled = false;

            //Disable worker.
            this.getGPSDataWorkerEnabled = false;
            // Clearing the flags does not stop the worker threads. They keep waiting out their
            // intervals until Close cancels them.
            this.checkNewMessagesWorkerEnabled = false;
            this.updateSentMessagesStateWorkerEnabled = false;

            //Disconnect all channels (start with the last one).
            for (int i = this.channels.Count - 1; i >= 0; i--)
            {
                // Channels are disconnected from last to first. Each disconnect waits on the
                // channel's lock, so it cannot cut off a binary or telnet exchange in progress.
                ICommunicationChannel currChannel = this.channels[i];
                lock (currChannel)
                {
                    currChannel.Disconnect();
                }

            }

        }

        //Handle connection dropped to start auto connect proccess.
        protected void HandleConnectionDropped()
        {
            // The flag is tested and set under its lock, so a second worker arriving during a
            // reconnect returns at once instead of running a parallel retry loop.
            lock (connectionDroppedHanldingLock)
            {
                if (this.connectionDroppedHandling)
                {
                    return;
                }
                this.connectionDroppedHandling = true;
            }

            lock (this.closingLock)
            {
                // If the channels are already back up, or Close has started, there is nothing to
                // handle. The flag is cleared so that a later drop can be handled.
                if (this.ChannelsConnected || this.closing)
                {
                    lock (this.connectionDroppedHanldingLock)
                    {
                        this.connectionDroppedHandling = false;
                    }
                    return;
                }
            }

            //Update state description and raise connection dropped event.
            string currStateDesc = String.Format(Resources.BBConnDropped, this.CommName);
            // The description lists each channel's description with its Connected value, for
            // example "... [Channels state: A - True, B - False, ]", including the trailing comma.
            currStateDesc += " [Channels state: ";
            foreach (ICommunicationChannel currChannel in this.channels)
            {
                currStateDesc += currChannel.Description + " - " + currChannel.Connected.ToString() + ", ";
            }
            currStateDesc += "]";

            this.StateDescription = currStateDesc;
            // The dropped event is raised whether or not automatic reconnection is configured.
            this.OnConnectionDropped(this, new EventArgs());

            //Start auto connect if enable.
            if (this.config.AutoConnectIfConnDropped)
            {
                // Retry back-off: the wait between attempts is
                // AutoConnIfConnDroppedTimeBetweenRetriesMS multiplied by this factor. The factor
                // grows by one each time Disconnect or Connect throws, up to 10. With a 5000 ms
                // base, the waits are 5 s, then 10 s after one failure, and at most 50 s.
                int nSleepMultFactor = 1;
                int maxnSleepMultFactor = 10;
                do
                {
                    try
                    {
                        // Disconnecting first resets every channel, so Connect reopens them all,
                        // and DoConnect logs in again because the telnet channel starts
                        // disconnected.
                        this.Disconnect();
                        this.Connect();
                        // A Connect call that returns without throwing but leaves channels down
                        // does not raise the factor. The loop then retries after the same wait.
                        if (this.ChannelsConnected)
                        {
                            break;
                        }
                    }
                    catch (Exception)
                    {
                        if (nSleepMultFactor < maxnSleepMultFactor)
                        {
                            nSleepMultFactor += 1;
                        }
                    }

                    //Let's retry.
                    this.StateDescription = Resources.BBTryToReconnectFail;
                    DateTime start = DateTime.Now;
                    // The wait is split into 100 ms sleeps with a closing check between them, so
                    // Close is never held up by more than about one step of the back-off.
                    while ((DateTime.Now - start).TotalMilliseconds < this.config.AutoConnIfConnDroppedTimeBetweenRetriesMS * nSleepMultFactor)
                    {
                        lock (this.closingLock)
                        {
                            if (this.closing)
                            {
                                return;
                            }
                        }
                        Thread.Sleep(100);
                    }
                } while (!this.ChannelsConnected);
            }

            // The flag is cleared after a successful reconnect, or after the dropped event when
            // auto-connect is off.
            lock (this.connectionDroppedHanldingLock)
            {
                this.connectionDroppedHandling = false;
            }
        }

        /// <summary>
        /// Stops the background workers after base.Close. Each busy worker gets CancelAsync and is
        /// then awaited on its exit handle. A worker notices cancellation only at the top of its
        /// loop, so Close blocks until any operation in progress, including a reconnect loop,
        /// returns.
        /// </summary>
        public override void Close()
        {
            base.Close();
            //Stop workers
            if (this.getGPSDataWorker.IsBusy)
            {
                this.getGPSDataWorker.CancelAsync();
                // WaitOne has no timeout, and it returns only after the worker's DoWork sets its
                // handle on exit.
                this.getGPSDataWorkerWaitExit.WaitOne();
            }
            if (this.checkNewMessagesWorker.IsBusy)
            {
                this.checkNewMessagesWorker.CancelAsync();
                this.checkNewMessagesWorkerWaitExit.WaitOne();
            }
            if (this.updateSentMessagesStateWorker.IsBusy)
            {
                this.updateSentMessagesStateWorker.CancelAsync();
                this.updateSentMessagesStateWaitExit.WaitOne();
            }
        }

        //Get GPS data.
        protected override GPSData DoGetGPSData()
        {
            //Get and parse GPS Data.
            GPSData currData = null;
            // Sends command 8, format 4, with an uncompressed one-byte body holding the single bit
            // 1, and the device is expected to answer with a labelled text block. If the binary
            // channel delivers responses through an event, SendReceiveBinCommand returns null. The
            // result is then null and the clock offset keeps its previous value.
            ushort currTotalBytes = this.config.SendReceiveBinaryDataLenght;
            BlueboxBinMessage msdToSend = new BlueboxBinMessage();
            msdToSend.commandID = 8;
            msdToSend.formatID = 4;
            msdToSend.requestACK = true;
            msdToSend.respReq = true;
            msdToSend.compressionType = CompressionType.Uncompressed;
            // The body is one byte long, matching the single bit written into msgBody.
            msdToSend.messageLen = 1;
            BitBuffer msgBody = new BitBuffer(1, 0);
            msgBody.Write(1, 1);
            msdToSend.message = msgBody.GetBuffer();
            byte[] dataToSend = msdToSend.Serialize(currTotalBytes);
            this.StateDescription = Resources.BBWaitingGPSData;
            byte[] data = this.SendReceiveBinCommand(dataToSend);
            if (data != null)
            {
                currData = ParseGPSData(data);
            }

            //Calculate difference PC - bluebox time.
            if (currData != null)
            {
                // The offset is PC UTC minus the device's GPS UTC. BlueboxUTCNow uses it to
                // translate PC time into device time for sent-message dates and inbox checks.
                this.diffPCandBlueboxTime = (DateTime.Now.ToUniversalTime() - currData.UTC);
            }

            //Return GPS Data.
            return currData;
        }

        //Parse GPS data from a block of data.
        protected GPSData ParseGPSData(byte[] data)
        {
            // Only a null array is rejected here. Malformed frames fail inside Deserialize as
            // CommLogicException.
            if (data == null)
            {
                throw new ArgumentNullException("data");
            }

            //Deserialize receieved data for binary bluebox paramters.
            BlueboxBinMessage msg = BlueboxBinMessage.Deserialize(data);

            //Verify info
            string msgStr = msg.messageStr;
            // Empty or whitespace-only text, or text containing "ERR" anywhere, is reported as a
            // device error, and the received text is appended for diagnosis.
            if (string.IsNullOrEmpty(msgStr) || string.IsNullOrEmpty(msgStr.Trim()) || msgStr.IndexOf("ERR") >= 0)
            {
                this.ThrowCommLogicException(Resources.BBResponseError + string.Format(" [{0}]", msgStr));
            }

            // The En-us culture fixes "." as the decimal separator for the values parsed with it
            // below, whatever the thread culture is.
            CultureInfo currCulture = new CultureInfo("En-us");

            //Deserialize the received string.
            GPSData currData = new GPSData();
            // Every field uses the same slicing: it takes the text after the label up to the next
            // "\n". The inner IndexOf sets the search count so that the window ends just past that
            // newline. A missing label produces an index of -1 and an invalid substring, which the
            // catch block reports as a GPS parse error.
            try
            {
                //Latitude
                currData.LatitudeString = Convert.ToString(msgStr.Substring(msgStr.IndexOf("Lat:") + 4, msgStr.IndexOf("\n", msgStr.IndexOf("Lat:") + 4, msgStr.IndexOf("\n", msgStr.IndexOf("Lat:") + 4) - msgStr.IndexOf("Lat:")) - msgStr.IndexOf("Lat:") - 4)).Trim();
                // Degrees are read at fixed positions. For a value laid out as "N 038 42.600",
                // Substring(3,2) gives 38 and Substring(6,6) gives 42.600, so Latitude = 38 +
                // 42.6/60 = 38.71.
                decimal lat = Convert.ToDecimal(currData.LatitudeString.Substring(3, 2));
                // The dot is replaced with the current culture's decimal separator, because
                // Convert.ToDecimal parses with the thread culture, which the worker sets from the
                // caller's UI culture.
                decimal latm = Convert.ToDecimal(currData.LatitudeString.Substring(6, 6).Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator));
                decimal latd = (lat + latm / 60);
                currData.Latitude = (float)latd;
                // A leading S, in either case, makes the latitude negative.
                if (currData.LatitudeString.Substring(0, 1).ToLower() == "s")
                {
                    currData.Latitude *= -1;
                }

                //Longitude
                currData.LongitudeString = Convert.ToString(msgStr.Substring(msgStr.IndexOf("Lon:") + 4, msgStr.IndexOf("\n", msgStr.IndexOf("Lon:") + 4, msgStr.IndexOf("\n", msgStr.IndexOf("Lon:") + 4) - msgStr.IndexOf("Lon:")) - msgStr.IndexOf("Lon:") - 4)).Trim();
                // Longitude degrees take three characters starting at position 2. With the same
                // layout, "W 009 08.400" gives 9 + 8.4/60 = 9.14.
                decimal lon = Convert.ToDecimal(currData.LongitudeString.Substring(2, 3));
                decimal lonm = Convert.ToDecimal(currData.LongitudeString.Substring(6, 6).Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator));
                decimal lond = (lon + lonm / 60);
                currData.Longitude = (float)lond;
                // A leading W, in either case, makes the longitude negative.
                if (currData.LongitudeString.Substring(0, 1).ToLower() == "w")
                {
                    currData.Longitude *= -1;
                }

                //Others
                currData.Fix = Convert.ToString(msgStr.Substring(msgStr.IndexOf("Fix:") + 4, msgStr.IndexOf("\n", msgStr.IndexOf("Fix:") + 4, msgStr.IndexOf("\n", msgStr.IndexOf("Fix:") + 4) - msgStr.IndexOf("Fix:")) - msgStr.IndexOf("Fix:") - 4)).Trim();
                // Only the exact text INV marks the fix as invalid. Any other value, including an
                // empty one, counts as valid.
                if (currData.Fix.Equals(GPSFixInvalid))
                {
                    currData.Valido = false;
                }
                else
                {
                    currData.Valido = true;
                }
                // Convert.ToByte accepts only 0 to 255. Any other text fails the whole parse.
                currData.SatV = Convert.ToByte(msgStr.Substring(msgStr.IndexOf("SatV:") + 5, msgStr.IndexOf("\n", msgStr.IndexOf("SatV:") + 5, msgStr.IndexOf("\n", msgStr.IndexOf("SatV:") + 5) - msgStr.IndexOf("SatV:")) - msgStr.IndexOf("SatV:") - 5).Trim());
                currData.SatU = Convert.ToByte(msgStr.Substring(msgStr.IndexOf("SatU:") + 5, msgStr.IndexOf("\n", msgStr.IndexOf("SatU:") + 5, msgStr.IndexOf("\n", msgStr.IndexOf("SatU:") + 5) - msgStr.IndexOf("SatU:")) - msgStr.IndexOf("SatU:") - 5).Trim());
                
                string sSOG = Convert.ToString(msgStr.Substring(msgStr.IndexOf("SOG:") + 4, msgStr.IndexOf("\n", msgStr.IndexOf("SOG:") + 4, msgStr.IndexOf("\n", msgStr.IndexOf("SOG:") + 4) - msgStr.IndexOf("SOG:")) - msgStr.IndexOf("SOG:") - 4)).Trim();
                // The last three characters after the SOG number are dropped before parsing. For
                // COG below, two are dropped.
                sSOG = sSOG.Substring(0, sSOG.Length - 3);
                currData.SOG = (float)decimal.Parse(sSOG, currCulture);

                string sCOG = Convert.ToString(msgStr.Substring(msgStr.IndexOf("COG:") + 4, msgStr.IndexOf("\n", msgStr.IndexOf("COG:") + 4, msgStr.IndexOf("\n", msgStr.IndexOf("COG:") + 4) - msgStr.IndexOf("COG:")) - msgStr.IndexOf("COG:") - 4)).Trim();
                sCOG = sCOG.Substring(0, sCOG.Length - 2);
                currData.COG = (float)decimal.Parse(sCOG, currCulture);
               
                string sHDOP = Convert.ToString(msgStr.Substring(msgStr.IndexOf("HDOP:") + 5, msgStr.IndexOf("\n", msgStr.IndexOf("HDOP:") + 5, msgStr.IndexOf("\n", msgStr.IndexOf("HDOP:") + 5) - msgStr.IndexOf("HDOP:")) - msgStr.IndexOf("HDOP:") - 5)).Trim();
                // HDOP and PDOP are parsed as they are, with no suffix removed.
                currData.HDOP = (float)decimal.Parse(sHDOP, currCulture);
                string sPDOP = Convert.ToString(msgStr.Substring(msgStr.IndexOf("PDOP:") + 5, msgStr.IndexOf("\n", msgStr.IndexOf("PDOP:") + 5, msgStr.IndexOf("\n", msgStr.IndexOf("PDOP:") + 5) - msgStr.IndexOf("PDOP:")) - msgStr.IndexOf("PDOP:") - 5)).Trim();
                currData.PDOP = (float)decimal.Parse(sPDOP, currCulture);
                
                string sSOGLatE = Convert.ToString(msgStr.Substring(msgStr.IndexOf("LatE:") + 5, msgStr.IndexOf("\n", msgStr.IndexOf("LatE:") + 5, msgStr.IndexOf("\n", msgStr.IndexOf("LatE:") + 5) - msgStr.IndexOf("LatE:")) - msgStr.IndexOf("LatE:") - 5)).Trim();
                // The last two characters are dropped, and the dot is replaced with the current
                // culture's currency decimal separator instead of the number separator.
                currData.LatE = (float)Convert.ToDecimal(sSOGLatE.Substring(0, sSOGLatE.Length - 2).Replace(".", CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalSeparator));
                // Unlike the other fields, the newline search for LonE runs to the end of the
                // string, but a "\n" must still follow the value, or the computed length is
                // negative and the parse fails.
                string sSOGLonE = Convert.ToString(msgStr.Substring(msgStr.IndexOf("LonE:") + 5, msgStr.IndexOf("\n", msgStr.IndexOf("LonE:") + 5, msgStr.Length - (msgStr.IndexOf("LonE:") + 5)) - msgStr.IndexOf("LonE:") - 5)).Trim();
                currData.LonE = (float)Convert.ToDecimal(sSOGLonE.Substring(0, sSOGLonE.Length - 2).Replace(".", CultureInfo.CurrentCulture.NumberFormat.CurrencyDecimalSeparator));
                
                string sUTC = Convert.ToString(msgStr.Substring(msgStr.IndexOf("UTC:") + 4, msgStr.IndexOf("\n", msgStr.IndexOf("UTC:") + 4, msgStr.IndexOf("\n", msgStr.IndexOf("UTC:") + 4) - msgStr.IndexOf("UTC:")) - msgStr.IndexOf("UTC:") - 4)).Trim();
                // The timestamp is read by fixed positions: year at 0-3, then month, day, hour,
                // minute and second as two digits each, starting at 5, 8, 11, 14 and 17. The
                // separators between them are skipped, not checked.
                currData.UTC = new DateTime(Convert.ToInt32(sUTC.Substring(0, 4)), Convert.ToInt32(sUTC.Substring(5, 2)), Convert.ToInt32(sUTC.Substring(8, 2)), Convert.ToInt32(sUTC.Substring(11, 2)), Convert.ToInt32(sUTC.Substring(14, 2)), Convert.ToInt32(sUTC.Substring(17, 2)));
                string sTimeS = Convert.ToString(msgStr.Substring(msgStr.IndexOf("TimS:") + 5, msgStr.IndexOf("\n", msgStr.IndexOf("TimS:") + 5, msgStr.IndexOf("\n", msgStr.IndexOf("TimS:") + 5) - msgStr.IndexOf("TimS:")) - msgStr.IndexOf("TimS:") - 5)).Trim();
                // TimS uses the same fixed-position layout as UTC.
                currData.TimeS = new DateTime(Convert.ToInt32(sTimeS.Substring(0, 4)), Convert.ToInt32(sTimeS.Substring(5, 2)), Convert.ToInt32(sTimeS.Substring(8, 2)), Convert.ToInt32(sTimeS.Substring(11, 2)), Convert.ToInt32(sTimeS.Substring(14, 2)), Convert.ToInt32(sTimeS.Substring(17, 2)));
            }
            catch (Exception e)
            {
                // Any slicing or number error across the fields is reported as one GPS
                // deserialization error, with the cause attached.
                this.ThrowCommLogicException(Resources.BBDeserializeGPSMsgError, e);
            }

            return currData;
        }

        //Send a message and return messageID.
        protected override long DoSendMessage(byte[] message)
        {
            // -1 is returned, and also stored as the entry's ID, when the binary channel delivers
            // responses through an event and no reply text is available here.
            long msgID = -1;
            this.State = CommLogicState.SendingMessage;
            this.StateDescription = Resources.BBSendingMsg;
            ushort currTotalBytes = this.config.SendReceiveBinaryDataLenght;
            BlueboxBinMessage msdToSend = new BlueboxBinMessage();
            // Command 11, format 7 submits a message. Its body holds the 4-bit send channel, an
            // address string written by Utils.BuildString with a 255 limit, a 16-bit payload
            // length and the payload bytes.
            msdToSend.commandID = 11;
            msdToSend.formatID = 7;
            msdToSend.requestACK = true;
            msdToSend.respReq = true;
            msdToSend.compressionType = CompressionType.Uncompressed;
            
            //Build message body.
            BitBuffer msgBody = new BitBuffer((int)this.config.SendReceiveBinaryDataLenght * 8, (int)this.config.SendReceiveBinaryDataLenght * 8);
            // The channel value is written in 4 bits, so only values 0 to 15 fit, the range of
            // CommChannel.
            msgBody.Write((uint)this.config.SendMessagesCommChannel, 4);
            Utils.BuildString(this.config.SendMessagesAddrParams, 255, msgBody);
            msgBody.Write((uint)message.Length, 16);
            msgBody.Write(message);

            //Calculate message body length.
            int iLenMsgBody = msgBody.Position;
            // The body's bit count is rounded up to whole bytes. For example, a position of 83
            // bits gives 83/8 = 10 with a remainder, so 11 bytes. A position of 80 gives exactly
            // 10.
            int iTotMsgBody = 0;
            if (iLenMsgBody % 8 == 0)
            {
                iTotMsgBody = (Convert.ToInt32(iLenMsgBody / 8));
            }
            else
            {
                iTotMsgBody = (Convert.ToInt32(iLenMsgBody / 8) + 1);
            }

            //complete bluebox message body.
            msdToSend.messageLen = (ushort)iTotMsgBody;
            // messageLen carries the rounded byte count, while the buffer itself was allocated at
            // the full configured frame size.
            msdToSend.message = msgBody.GetBuffer();

            //Send and receive sendmessage response.
            byte[] dataToSend = msdToSend.Serialize(currTotalBytes);
            // The reply is expected to be the message ID as text, parsed by
            // ParseMessageSendedResp.
            this.StateDescription = Resources.BBWaitingMessageResponse;
            byte[] data = this.SendReceiveBinCommand(dataToSend);
            if (data != null)
            {
                msgID = this.ParseMessageSendedResp(data);
            }

            //Store state.
            SentMessageState state = new SentMessageState();
            // The entry is recorded even when the ID is -1. It is dated with the estimated device
            // clock, so the timeout check in DoUpdateSentMessagesState compares like with like.
            state.MsgID = msgID;
            state.CurrentState = MessageDeliveryStatus.Unknowm;
            state.SentMessageDate = BlueboxUTCNow;
            // The update worker polls this list until the message reaches a final state or times
            // out.
            this.internalData.SentMessagesState.Add(state);

            //Save internal data.
            this.internalData.SaveDataToLoadedFile();

            return msgID;
        }

        //Parse message sended response from a block of data.
        protected int ParseMessageSendedResp(byte[] data)
        {
            //Deserialize receieved data for binary bluebox paramters.
            BlueboxBinMessage msg = BlueboxBinMessage.Deserialize(data);

            //Verify info.
            string msgStr = msg.messageStr;
            // The same error test as the GPS reply applies: empty text or any "ERR" makes the send
            // fail.
            if (string.IsNullOrEmpty(msgStr) || string.IsNullOrEmpty(msgStr.Trim()) || msgStr.IndexOf("ERR") >= 0)
            {
                this.ThrowCommLogicException(Resources.BBResponseError + string.Format(" [{0}]", msgStr));
            }

            //Deserialize the received msgID.
            int msgID = -1;
            try
            {
                // Convert.ToInt16 tolerates surrounding whitespace such as a trailing CRLF but
                // limits IDs to -32768 to 32767. Larger IDs fail and are reported as a response
                // error.
                msgID = Convert.ToInt16(msgStr);
            }
            catch (Exception e)
            {
                this.ThrowCommLogicException(Resources.BBDeserializeMsgRespError, e);
            }
            
            return msgID;
        }

        //Get a message delivery status.
        protected override MessageDeliveryStatus DoGetMessageDeliveryStatus(long messageID)
        {
            // Sends command 11, format 1, with the message ID as a 32-bit body, four bytes long,
            // and maps the text reply. It stays Unknowm when no reply is returned because the
            // channel delivers responses through an event.
            MessageDeliveryStatus currStatus = MessageDeliveryStatus.Unknowm;

            ushort currTotalBytes = this.config.SendReceiveBinaryDataLenght;
            BlueboxBinMessage msdToSend = new BlueboxBinMessage();
            msdToSend.commandID = 11;
            msdToSend.formatID = 1;
            msdToSend.requestACK = true;
            msdToSend.respReq = true;
            msdToSend.compressionType = CompressionType.Uncompressed;
            msdToSend.messageLen = 4;
            BitBuffer msgBody = new BitBuffer(32, 0);
            // The long ID is cast to uint and written in 32 bits, so only its low 32 bits reach
            // the device.
            msgBody.Write((uint)messageID, 32);
            msdToSend.message = msgBody.GetBuffer();
            byte[] dataToSend = msdToSend.Serialize(currTotalBytes);
            this.StateDescription = Resources.BBWaitingMsgDeliveryStatus;
            byte[] data = this.SendReceiveBinCommand(dataToSend);
            if (data != null)
            {
                currStatus = this.ParseMessageDeliveryStatusResp(data);
            }

            //Return delivery status.
            return currStatus;
        }

        //Parse message deliverey status from a block of data
        protected MessageDeliveryStatus ParseMessageDeliveryStatusResp(byte[] data)
        {
            //Deserialize receieved data for binary bluebox paramters.
            BlueboxBinMessage msg = BlueboxBinMessage.Deserialize(data);

            //Verify info.
            string msgStr = msg.messageStr;
            // Empty replies or replies containing "ERR" are reported as errors before any status
            // keyword is matched.
            if (string.IsNullOrEmpty(msgStr) || string.IsNullOrEmpty(msgStr.Trim()) || msgStr.IndexOf("ERR") >= 0)
            {
                this.ThrowCommLogicException(Resources.BBResponseError + string.Format(" [{0}]", msgStr));
            }

            MessageDeliveryStatus status = MessageDeliveryStatus.Unknowm;
            try
            {
                // The tests run in this order and the first keyword found wins. WAITING and
                // TX_UNKNOWN map to Waiting, TXING to Issued, TX_OK and DELIVERY_OK to Delivered,
                // and TX_KO and DELIVERY_KO to NotDelivered. Matching is case-sensitive.
                if (msgStr.Contains("WAITING"))
                {
                    status = MessageDeliveryStatus.Waiting;
                }
                else if (msgStr.Contains("TXING"))
                {
                    status = MessageDeliveryStatus.Issued;
                }
                else if (msgStr.Contains("TX_OK"))
                {
                    status = MessageDeliveryStatus.Delivered;
                }
                else if (msgStr.Contains("DELIVERY_OK"))
                {
                    status = MessageDeliveryStatus.Delivered;
                }
                else if (msgStr.Contains("TX_KO"))
                {
                    status = MessageDeliveryStatus.NotDelivered;
                }
                else if (msgStr.Contains("DELIVERY_KO"))
                {
                    status = MessageDeliveryStatus.NotDelivered;
                }
                else if (msgStr.Contains("TX_UNKNOWN"))
                {
                    status = MessageDeliveryStatus.Waiting;
                }
                else
                {
                    // Text with none of the keywords raises an exception, which the catch block
                    // below rewraps as a response-parsing error.
                    throw new ApplicationException("Invalid messgae delivery status.");
                }
            }
            catch (Exception e)
            {
                this.ThrowCommLogicException(Resources.BBDeserializeMsgRespError, e);
            }

            return status;
        }

        //Update sent messages state.
        protected override void DoUpdateSentMessagesState()
        {
            // Saving is skipped when no entry changed state, so a poll that learns nothing does
            // not rewrite the file.
            bool internalDataChanged = false;

            this.StateDescription = String.Format(Resources.BBAnalyseNMessages, this.internalData.SentMessagesState.Count) ;

            //Get inbox filtered messages and process it.
            List<SentMessageState> msgsStatesToDelete = new List<SentMessageState>();
            // Entries are only marked for deletion inside the loop, because removing them from the
            // list during foreach would invalidate the enumerator. They are removed after the
            // loop.
            foreach (SentMessageState state in this.internalData.SentMessagesState)
            {
                try
                {
                    // The closing and disconnected checks run for each entry, so a long list stops
                    // querying the device as soon as Close starts or the logic disconnects. The
                    // remaining entries are left unchanged.
                    bool cancelling = false;
                    lock (this.closingLock)
                    {
                        cancelling = this.closing;
                    }
                    // When this condition fails, the entry is skipped silently and kept for the
                    // next run.
                    if (!this.State.Equals(CommLogicState.Disconnected)
                        && !cancelling)
                    {
                        //Get current message delivery status.
                        MessageDeliveryStatus currStatus = this.DoGetMessageDeliveryStatus(state.MsgID);

                        //Test if the message has expired (enough hours from send date) and take actions.
                        if ((currStatus.Equals(MessageDeliveryStatus.Delivered) || currStatus.Equals(MessageDeliveryStatus.NotDelivered)) == false
                            && (BlueboxUTCNow - state.SentMessageDate).TotalHours > this.config.MessagesNotDeliveredTimeoutH)
                        {
                            //Cancel not deliverd expired messages.
                            this.StateDescription = string.Format(Resources.BBCancelingExpiredMsg, state.MsgID);
                            try
                            {
                                // Expired means not Delivered or NotDelivered and older than
                                // MessagesNotDeliveredTimeoutH in device time. For example, with
                                // 24 h, a message still Waiting 25 h after sending is cancelled
                                // through telnet.
                                this.CancelPostMessage(state.MsgID);
                                this.StateDescription = Resources.BBCancelingExpiredMsgDone;
                            }
                            catch (Exception e)
                            {
                                this.ThrowCommLogicException(Resources.BBCancelingExpiredMsgError, e);
                            }

                            //Raise sent message not delivered - timeout events.
                            this.OnMessageSendStatusUpdatedEvent(this, state.MsgID, MessageDeliveryStatus.NotDeliveredTimeout);
                            // An expired message raises two events, a status update to
                            // NotDeliveredTimeout and a not-delivered event with reason Timeout,
                            // and is then removed from tracking.
                            this.OnMessageNotDelivered(this, state.MsgID, MessageNotDeliveredReason.Timeout);
                            state.CurrentState = MessageDeliveryStatus.NotDeliveredTimeout;
                            msgsStatesToDelete.Add(state);
                            internalDataChanged = true;
                        }
                        else
                        {

                            //Raise sent message state.
                            if (currStatus != state.CurrentState)
                            {
                                // Events fire only on a change, so repeated polls of an unchanged
                                // status raise nothing.
                                this.OnMessageSendStatusUpdatedEvent(this, state.MsgID, currStatus);
                                if (currStatus.Equals(MessageDeliveryStatus.Delivered))
                                {
                                    // Delivered and NotDelivered are final states: they raise
                                    // their specific event and end tracking. Waiting and Issued
                                    // stay in the list.
                                    this.OnMessageDelivered(this, state.MsgID);
                                    msgsStatesToDelete.Add(state);
                                }
                                else if (currStatus.Equals(MessageDeliveryStatus.NotDelivered))
                                {
                                    this.OnMessageNotDelivered(this, state.MsgID, MessageNotDeliveredReason.TransmitionError);
                                    msgsStatesToDelete.Add(state);
                                }

                                // The new status is stored so that the next poll compares against
                                // it.
                                state.CurrentState = currStatus;
                                internalDataChanged = true;
                            }
                        }
                    }
                }
                catch (InvalidOpCommDisconnectedException)
                {
                    // A disconnection during one query skips that entry. The closing and state
                    // checks then stop queries for the following entries.
                    continue;
                }
                catch (Exception e)
                {
                    //Notify error.
                    this.OnExceptionEvent(this, CommLogicState.GettingMessageDeliveryStatus, e);
                }
            }

            //Update and save internalData changed.
            if (internalDataChanged)
            {
                // SentMessageState does not override Equals, so Contains matches the exact objects
                // marked above by reference.
                this.internalData.SentMessagesState.RemoveAll(delegate(SentMessageState item) { return msgsStatesToDelete.Contains(item); });
                msgsStatesToDelete.Clear();
                this.internalData.SaveDataToLoadedFile();
            }

        }


        /// <summary>
        /// Sends "tx_cancel" followed by the ID to the telnet shell. The reply text is not checked,
        /// so this call does not report whether the device accepted the cancellation.
        /// </summary>
        protected void CancelPostMessage(long messageID)
        {
            string currTelnetComm = TelnetCancelPostMessage + " " + messageID.ToString();
            this.SendReceiveTelnetCommand(currTelnetComm);
        }

        /// <summary>
        /// Gets the inbox header messages.
        /// </summary>
        /// <returns>Heard header Message list.</returns>
        public List<BlueboxInboxHeaderMessage> GetInboxHeaderMessages()
        {
            // Runs rx_list and keeps only the lines that match the pattern. Headings, blank lines
            // and lines without EXTERNAL are skipped, and an empty reply gives an empty list.
            List<BlueboxInboxHeaderMessage> msgsList = new List<BlueboxInboxHeaderMessage>();

            //Get and parse msgs.
            string currTelnetComm = TelnetListMessagesComm;
            string msgs = this.SendReceiveTelnetCommand(currTelnetComm);
            if (!String.IsNullOrEmpty(msgs) && !String.IsNullOrEmpty(msgs.Trim()))
            {
                // The reply is split on CRLF. A lone "\n" does not start a new line.
                string[] lstMsgs = msgs.Split(new string[] { "\r\n" }, StringSplitOptions.None);
                // The pattern requires date and time, a four-digit ID, the literal EXTERNAL, a
                // medium token with no spaces and a decimal size, separated by whitespace.
                Regex msgRegex = new Regex(@"(?<dateTime>\d+-\d+-\d+\s+\d+:\d+:\d+)\s+(?<id>\d{4})\s+EXTERNAL\s+(?<comm>\S+)\s+(?<size>\d+)");
                for (int i = 0; i < lstMsgs.Length; i++)
                {
                    Match msgMatch = msgRegex.Match(lstMsgs[i]);
                    if (msgMatch.Success)
                    {
                        BlueboxInboxHeaderMessage currMsg = new BlueboxInboxHeaderMessage();
                        currMsg.MsgId = Int32.Parse(msgMatch.Groups["id"].Value);
                        string currMsgDateStr = msgMatch.Groups["dateTime"].Value;
                        CultureInfo currCulture = CultureInfo.CreateSpecificCulture("pt-PT");
                        // The pt-PT culture decides the order of the three numeric date parts.
                        // Parsing throws on an impossible date, and that exception leaves this
                        // method.
                        currMsg.MsgDate = DateTime.Parse(currMsgDateStr, currCulture, DateTimeStyles.None);
                        // Tokens map to CommChannel values: ANY to Auto, S&F and DR to the two
                        // INMC channels, EGC to Comm3, VHF to Comm4, and GPRS and SBD to their own
                        // values. The bracketed numbers map to Comm6 through Comm14. Unknown
                        // tokens keep Auto.
                        switch (msgMatch.Groups["comm"].Value)
                        {
                            case "ANY":
                                currMsg.MsgMedium = CommChannel.Auto;
                                break;
                            case "S&F":
                                currMsg.MsgMedium = CommChannel.INMCStoreAndForward;
                                break;
                            case "DR":
                                currMsg.MsgMedium = CommChannel.INMCDataReport;
                                break;
                            case "EGC":
                                currMsg.MsgMedium = CommChannel.Comm3;
                                break;
                            case "VHF":
                                currMsg.MsgMedium = CommChannel.Comm4;
                                break;
                            case "GPRS":
                                currMsg.MsgMedium = CommChannel.GPRS;
                                break;
                            case "<6>":
                                currMsg.MsgMedium = CommChannel.Comm6;
                                break;
                            case "SBD":
                                currMsg.MsgMedium = CommChannel.SBD;
                                break;
                            case "<8>":
                                currMsg.MsgMedium = CommChannel.Comm8;
                                break;
                            case "<9>":
                                currMsg.MsgMedium = CommChannel.Comm9;
                                break;
                            case "<10>":
                                currMsg.MsgMedium = CommChannel.Comm10;
                                break;
                            case "<11>":
                                currMsg.MsgMedium = CommChannel.Comm11;
                                break;
                            case "<12>":
                                currMsg.MsgMedium = CommChannel.Comm12;
                                break;
                            case "<13>":
                                currMsg.MsgMedium = CommChannel.Comm13;
                                break;
                            case "<14>":
                                currMsg.MsgMedium = CommChannel.Comm14;
                                break;
                        }
                        // Int32.Parse throws on a size beyond the int range, and that exception
                        // leaves the method.
                        currMsg.MsgSize = Int32.Parse(msgMatch.Groups["size"].Value);

                        msgsList.Add(currMsg);
                    }
                }
            }
            return msgsList;
        }

        /// <summary>
        /// Get a inbox message.
        /// </summary>
        /// <param name="headerMsg">Message header.</param>
        /// <returns>Message.</returns>
        protected BlueboxInboxMessage GetInboxMessage(BlueboxInboxHeaderMessage headerMsg)
        {
            // Fetches one message body over telnet, with a command chosen by medium. Comm3 uses
            // plain rx_show. Store-and-forward, GPRS and SBD use the rx_show -a hex listing. Any
            // other medium is rejected. The previous State is restored in the finally block,
            // whatever the outcome.
            int messageID = headerMsg.MsgId;
            CommChannel commChannel = headerMsg.MsgMedium;
            CommLogicState prevState = this.State;

            //Initialize received message.
            BlueboxInboxMessage msg = new BlueboxInboxMessage();
            msg.MsgId = headerMsg.MsgId;
            msg.MsgMedium = headerMsg.MsgMedium;
            msg.MsgDate = headerMsg.MsgDate;
            msg.MsgSize = headerMsg.MsgSize;

            //Get message 
            try
            {
                this.State = CommLogicState.GettingNewMessage;
                this.StateDescription = Resources.BBGettingMessage + " [msg ID: " + headerMsg.MsgId.ToString() + ", comm: " + headerMsg.MsgMedium.ToString() + "]";
                switch (commChannel)
                {
                    // For Comm3, the reply text becomes bytes through ASCII, so characters outside
                    // ASCII turn into '?'.
                    case CommChannel.Comm3:
                        {
                            //Get EGC message ASCII encoded.
                            string currTelnetComm = TelnetGetEGCMessageComm + " " + messageID.ToString();
                            string msgs = this.SendReceiveTelnetCommand(currTelnetComm);
                            msg.MsgBody = Encoding.ASCII.GetBytes(msgs);
                            break;
                        }
                    case CommChannel.INMCStoreAndForward:
                    case CommChannel.GPRS:
                    case CommChannel.SBD:
                        {
                            //Get message hex encoded.
                            string currTelnetComm = TelnetGetMessageComm + " " + messageID.ToString();
                            // Each reply line carrying ":" before ";" contributes the text between
                            // them, minus the character just before ";". Spaces are removed from
                            // that text. For "0000: 0A 1B ;x", the colon is at 4 and the semicolon
                            // at 12, so Substring(5, 6) gives " 0A 1B", which becomes "0A1B".
                            string msgs = this.SendReceiveTelnetCommand(currTelnetComm);
                            string msgBody = "";
                            int msgBodyCurrPos = -1;
                            do
                            {
                                msgBodyCurrPos = -1;
                                int confLineEndPos = msgs.IndexOf("\r\n");
                                if (confLineEndPos < 0)
                                {
                                    confLineEndPos = msgs.Length;
                                }
                                string confLineStr = msgs.Substring(0, confLineEndPos);
                                string headerLineBody = "";
                                if (confLineStr.IndexOf(":") > -1 && confLineStr.IndexOf(";") > -1 && confLineStr.IndexOf(";") > confLineStr.IndexOf(":"))
                                {
                                    headerLineBody = confLineStr.Substring(confLineStr.IndexOf(":") + 1, confLineStr.IndexOf(";") - confLineStr.IndexOf(":") - 2);
                                    msgBody += headerLineBody.Replace(" ", "");
                                }
                                // After each line, the rest of the reply is kept. Looping
                                // continues only while that rest still contains both ":" and ";",
                                // so trailing lines without them end the scan.
                                msgBodyCurrPos = msgs.IndexOf("\r\n");
                                if (msgBodyCurrPos > -1)
                                {
                                    msgs = msgs.Substring(msgBodyCurrPos + 2, msgs.Length - msgBodyCurrPos - 2);
                                    msgBodyCurrPos = msgs.IndexOf(":");
                                }

                            } while (msgBodyCurrPos > -1 && msgs.IndexOf(";") > -1);
                            int bytesConverted;
                            // The concatenated hex text is converted to bytes by
                            // HexEncoding.GetBytes, and the converted-count output is ignored.
                            msg.MsgBody = HexEncoding.GetBytes(msgBody, out bytesConverted);
                            break;
                        }
                    default:
                        // Unsupported media raise an error inside the try block. The catch below
                        // rewraps it with Resources.BBGettingMessageError.
                        this.ThrowCommLogicException("Bluebox communication channel not supported.");
                        break;
                }
                this.StateDescription = Resources.BBGettingMessageDone;
            }
            catch (Exception e)
            {
                this.ThrowCommLogicException(Resources.BBGettingMessageError, e);
            }
            finally
            {
                // Restoring the earlier State here means a failed fetch does not leave the logic
                // stuck in GettingNewMessage.
                this.State = prevState;
            }
            return msg;
        }

        /// <summary>
        /// Lists the inbox, drops headers already handled or outside the supported media, fetches
        /// each remaining body, then raises one event per message and saves the new check time. The
        /// check time is captured before listing, so messages dated after that moment are
        /// considered again on the next run.
        /// </summary>
        protected override void DoCheckForNewMessages()
        {
            List<BlueboxInboxMessage> msgsReceived = new List<BlueboxInboxMessage>();

            //Get last check date.
            DateTime lastMsgsCheck = this.internalData.LastCheckForNewMsgs;
            // The time is taken from the estimated device clock, because inbox dates come from the
            // device's own listing.
            DateTime currCheckDate = this.BlueboxUTCNow;

            //Get inbox messages.
            List<BlueboxInboxHeaderMessage> inboxMsgsList = this.GetInboxHeaderMessages();

            //Get last send date.
            if (!lastMsgsCheck.Equals(DateTime.MinValue))
            {
                // A header is dropped if it predates the last check, if it was already fetched in
                // this process, or if its medium is not Comm3, store-and-forward, SBD or GPRS. The
                // fetched set lives only in memory, so after a restart only the date filter
                // prevents refetching.
                inboxMsgsList.RemoveAll(delegate(BlueboxInboxHeaderMessage item)
                {
                    return item.MsgDate < lastMsgsCheck
                        || inboxMessages.Contains(item)
                        || (item.MsgMedium != CommChannel.Comm3
                          && item.MsgMedium != CommChannel.INMCStoreAndForward
                          && item.MsgMedium != CommChannel.SBD
                          && item.MsgMedium != CommChannel.GPRS);
                });
            }

            //Get inbox filtered messages and process it.
            foreach (BlueboxInboxHeaderMessage inboxMsg in inboxMsgsList)
            {
                // Every body is fetched before any event is raised. If a fetch throws, no events
                // are raised and LastCheckForNewMsgs stays as it was.
                BlueboxInboxMessage msg = this.GetInboxMessage(inboxMsg);
                msgsReceived.Add(msg);
                inboxMessages.Add(inboxMsg);
            }

            //Raise events for received messages.
            foreach (BlueboxInboxMessage msg in msgsReceived)
            {
                switch (msg.MsgMedium)
                {
                    case CommChannel.INMCStoreAndForward:
                    case CommChannel.GPRS:
                    case CommChannel.SBD:
                        // Binary-medium messages are delivered as raw bytes together with their
                        // inbox ID.
                        this.OnMessageReceivedEvent(this, msg.MsgId, msg.MsgBody);
                        this.ProcessMSGinMonicapAfterReadIt(msg.MsgId);
                        break;
                    case CommChannel.Comm3:
                        // EGC bodies hold the ASCII bytes of the reply text, which are turned back
                        // into a string with ISO-8859-1 before the EGC event is raised.
                        string egcMsg = Encoding.GetEncoding("iso-8859-1").GetString(msg.MsgBody, 0, msg.MsgBody.Length);
                        this.OnEGCMessageReceivedEvent(this, egcMsg);
                        this.ProcessMSGinMonicapAfterReadIt(msg.MsgId);
                        break;
                }
            }

            //Update "lastCheckForNewMsgs".
            this.internalData.LastCheckForNewMsgs = currCheckDate;

            //Save internal data.
            this.internalData.SaveDataToLoadedFile();
        }

        //Process the message after read to the monicap.    
        private void ProcessMSGinMonicapAfterReadIt(int msgID)
        {
        }

        //Get MTM ID.
        protected override int DoGetMTMID()
        {
            //get bluebox mtm ID.
            string currTelnetComm = TelnetGetMTMIDComm;
            // Sends id_mtm and expects a bare number. Convert.ToInt32 throws a FormatException on
            // anything else, and that exception is not wrapped.
            string msgs = this.SendReceiveTelnetCommand(currTelnetComm);
            if (string.IsNullOrEmpty(msgs))
            {
                throw new CommLogicException("null response for Get MTM ID command.");
            }
            // Removing every CRLF lets a reply such as "12345\r\n" parse as 12345.
            return Convert.ToInt32(msgs.Replace("\r\n", ""));
        }

        //Cancel a post message.
        protected override bool DoCancelPostMessage(long messageID)
        {
            // Only a message still Waiting is cancelled. Issued, Delivered, NotDelivered and
            // Unknowm all return false without sending tx_cancel.
            if (this.DoGetMessageDeliveryStatus(messageID) != MessageDeliveryStatus.Waiting)
            {
                return false;
            }
            this.CancelPostMessage(messageID);
            return true;
        }

        //Delete inbox message.
        protected override bool DoDeleteInboxMessage(long messageID)
        {
            // Sends "rx_del" followed by the ID and returns true without inspecting the reply.
            string currTelnetComm = TelnetDeleteInboxMessage + " " + messageID.ToString();
            this.SendReceiveTelnetCommand(currTelnetComm);
            return true;
        }

        #endregion

        #region implementation

        /// <summary>
        /// Send and read data from the main communication channel.
        /// </summary>
        /// <param name="command">Command string.</param>
        /// <returns>response byte array.</returns>
        protected byte[] SendReceiveBinCommand(byte[] command)
        {
            // Sends one frame and, when the channel has no receive event, reads the reply in
            // blocks. When the channel does have a receive event, it returns null and callers
            // treat that as "no reply here".
            if (command == null)
            {
                throw new ArgumentNullException("command");
            }

            // Channels that cannot both send and receive are rejected before locking, so the lock
            // is never held on a channel that cannot serve the exchange.
            if (!this.binaryChannel.CommCapabilities.CanReceiveAndSendData)
            {
                throw new ApplicationException("The Bluebox main channel cannot send or receive data.");
            }

            byte[] response = null;
            // Holding the channel lock across the send and all reads keeps another worker's frame
            // from slipping between a command and its reply.
            lock (this.binaryChannel)
            {

                //Send data.
                this.binaryChannel.SendData(command);

                //If channel hasn't receive message event then read data.
                if (!this.binaryChannel.CommCapabilities.HasReceiveMessageEvent)
                {
                    // Each block is SendReceiveBinaryDataLenght bytes, the same size as the frames
                    // produced by Serialize.
                    int maxNumberBytesToRead = config.SendReceiveBinaryDataLenght;
                    List<byte> buffResponse = new List<byte>();
                    byte[] receiveBuffer = new byte[maxNumberBytesToRead];

                    //Wait time to be ready.
                    System.Threading.Thread.Sleep(config.DelayBetweenSendAndReceiveDataMS);

                    //Read the first block.
                    int numberBytesReaded = this.binaryChannel.ReceiveData(receiveBuffer);
                    // The whole block is appended even when fewer bytes arrived, so the response
                    // length is always a multiple of the block size, with a zero-filled tail.
                    // Deserialize uses messageLen, so the padding is ignored.
                    buffResponse.AddRange(receiveBuffer);
                    // Reading continues only while a read fills a whole block. For example, with
                    // 512-byte blocks, reads of 512 and then 100 bytes stop after the second read
                    // and return 1024 bytes.
                    while (numberBytesReaded == maxNumberBytesToRead)
                    {
                        receiveBuffer = new byte[maxNumberBytesToRead];
                        numberBytesReaded = this.binaryChannel.ReceiveData(receiveBuffer);
                        buffResponse.AddRange(receiveBuffer);
                    }

                    //Get the response.
                    response = buffResponse.ToArray();
                }
            }

            //Return response.
            return response;

        }

        /// <summary>
        /// Read telnet stream until prompt.
        /// </summary>
        /// <param name="prompt">Prompt</param>
        /// <returns>response string.</returns>
        protected string TelnetReadStreamUntilPrompt(string prompt)
        {
            // Reads telnet output until the text ends with the given prompt, the channel
            // disconnects, 30 seconds pass or a read returns nothing. Whatever text has arrived is
            // returned, so callers must check for the prompt themselves.
            int maxNumberBytesToRead = config.SendReceiveTelnetDataLenght;
            List<byte> buffResponse = new List<byte>();
            byte[] receiveBuffer = new byte[maxNumberBytesToRead];
            string responseReadedStr = "";
            DateTime waitTelnetResponseStartTime = DateTime.Now;
            // The 30-second limit is checked only between reads, so a single blocking ReceiveData
            // call can run past it.
            TimeSpan waitTelnetResponseMaxTime = new TimeSpan(0, 0, 30);

            try
            {
                //Read the first block.
                int numberBytesReaded = this.telnetChannel.ReceiveData(receiveBuffer);
                // A first read of zero bytes returns an empty string at once, which callers treat
                // as a failure.
                if (numberBytesReaded > 0)
                {
                    // Each block is trimmed to the bytes actually read before being appended, so
                    // no zero padding enters the text, unlike the binary reader.
                    Array.Resize<byte>(ref receiveBuffer, numberBytesReaded);
                    buffResponse.AddRange(receiveBuffer);
                }
                else
                {
                    return responseReadedStr;
                }

                //Conver to string.
                responseReadedStr = Encoding.GetEncoding("iso-8859-1").GetString(buffResponse.ToArray(), 0, buffResponse.Count);

                //Read while response string not end with prompt and channel is connected.
                while (!responseReadedStr.EndsWith(prompt)
                        && this.telnetChannel.Connected
                        && (DateTime.Now - waitTelnetResponseStartTime) < waitTelnetResponseMaxTime)
                {
                    receiveBuffer = new byte[maxNumberBytesToRead];
                    numberBytesReaded = this.telnetChannel.ReceiveData(receiveBuffer);
                    if (numberBytesReaded > 0)
                    {
                        Array.Resize<byte>(ref receiveBuffer, numberBytesReaded);
                        buffResponse.AddRange(receiveBuffer);
                    }
                    else
                    {
                        return responseReadedStr;
                    }
                    // The whole buffer is decoded again after each read, so a prompt split across
                    // two reads is still recognised by EndsWith.
                    responseReadedStr = Encoding.GetEncoding("iso-8859-1").GetString(buffResponse.ToArray(), 0, buffResponse.Count);
                }
            }
            catch (Exception) //Ignore exceptions in this local module. Sometimes the telnet connection ends and this method will raise a error.
            {
            }

            //Return result.
            return responseReadedStr;

        }

        /// <summary>
        /// Execute the authentication of telnet connection.
        /// </summary>
        protected void TelnetAuthentication()
        {
            // Performs the login exchange while holding the telnet lock: wait for the login
            // prompt, send the user name, wait for the password prompt, send the password, then
            // wait for the shell prompt. Every failure is rethrown with
            // Resources.BBTelnetAuthError.
            lock (this.telnetChannel)
            {
                try
                {
                    this.StateDescription = Resources.BBTelnetStartingAuth;

                    //Wait for login promt.
                    string readedStr = TelnetReadStreamUntilPrompt(TelnetLoginPrompt);
                    // A reply without the expected prompt aborts the login, so DoConnect must call
                    // this only on a freshly opened session.
                    if (string.IsNullOrEmpty(readedStr) || !readedStr.Contains(TelnetLoginPrompt))
                    {
                        throw new CommLogicException("Could't find Telnet login prompt.");
                    }

                    //send username.
                    string sendStr = string.Format("{0}\r", this.config.TelnetUserName);
                    // Each line ends with a carriage return alone, the line ending the device's
                    // shell is sent. Non-ASCII characters become '?'.
                    byte[] sendData = Encoding.ASCII.GetBytes(sendStr);
                    this.telnetChannel.SendData(sendData);

                    //Wait for password promt.
                    readedStr = TelnetReadStreamUntilPrompt(TelnetPasswordPrompt);
                    if (string.IsNullOrEmpty(readedStr) || !readedStr.Contains(TelnetPasswordPrompt))
                    {
                        throw new CommLogicException("Could't find Telnet password prompt.");
                    }

                    //send password.
                    sendStr = string.Format("{0}\r", this.config.GetTelnetPassword());
                    sendData = Encoding.ASCII.GetBytes(sendStr);
                    this.telnetChannel.SendData(sendData);

                    //wait while promt string " ~]$ "
                    readedStr = TelnetReadStreamUntilPrompt(TelnetPrompt);
                    // Reaching the shell prompt is necessary but not sufficient. The collected
                    // text is also searched for the three known rejection messages.
                    if (string.IsNullOrEmpty(readedStr) || !readedStr.Contains(TelnetPrompt))
                    {
                        throw new CommLogicException("Could't find Telnet prompt.");
                    }

                    //Test authentication errors.
                    if (readedStr.Contains(TelnetAuthError1))
                    {
                        throw new CommLogicException(TelnetAuthError1);
                    }
                    if (readedStr.Contains(TelnetAuthError2))
                    {
                        throw new CommLogicException(TelnetAuthError2);
                    }
                    if (readedStr.Contains(TelnetAuthError3))
                    {
                        throw new CommLogicException(TelnetAuthError3);
                    }

                    this.StateDescription = Resources.BBTelnetAuthDone;
                }
                catch (Exception e)
                {
                    this.ThrowCommLogicException(Resources.BBTelnetAuthError, e);
                }
            }

        }

        /// <summary>
        /// Send and read data from the telnet communication channel. This method ensures that the telnes lists no echoongs.
        /// </summary>
        /// <param name="command">Command string.</param>
        /// <returns>response string.</returns>
        protected string SendReceiveTelnetCommand(string command)
        {
            // Sends a shell command and returns only its output. The first line, which holds the
            // echoed command, is removed, and so is the trailing prompt.
            if (command == null)
            {
                throw new ArgumentNullException("command");
            }

            // The capability check runs before locking, as in SendReceiveBinCommand.
            if (!this.telnetChannel.CommCapabilities.CanReceiveAndSendData)
            {
                throw new ApplicationException("The Bluebox telnet channel cannot send or receive data.");
            }

            string readedStr = null;
            lock (this.telnetChannel)
            {
                //Send command.
                string sendStr = string.Format("{0}\r", command);
                // The command ends with a carriage return, as in the login exchange.
                byte[] sendData = Encoding.ASCII.GetBytes(sendStr);
                this.telnetChannel.SendData(sendData);

                //Wait time to be ready.
                System.Threading.Thread.Sleep(this.config.DelayBetweenSendAndReceiveDataMS);

                //Read response.
                readedStr = this.TelnetReadStreamUntilPrompt(TelnetPrompt);

                //Test the result.
                if (string.IsNullOrEmpty(readedStr))
                {
                    // An empty read means nothing arrived before a zero-byte read, a disconnect or
                    // an exception in the reader.
                    throw new CommLogicException("TelnetReadStreamUntilPrompt returned an empty string.");
                }

                //Parse and remove connection echoings.
                int firstIndex = readedStr.IndexOf("\n") + 1;
                // The output must end with a prompt of the exact form "[" + user name + " ~]$ ".
                // If it is missing, IndexOf gives -1, the length turns negative and Substring
                // throws ArgumentOutOfRangeException.
                int lastIndex = readedStr.IndexOf("[" + this.config.TelnetUserName + " ~]$ ") - firstIndex;
                // For the reply "rx_list\r\nline1\r\n[u ~]$ ", firstIndex is 9 and the prompt
                // starts at 16, so the length is 7 and the result is "line1\r\n".
                readedStr = readedStr.Substring(firstIndex, lastIndex);
            }

            return readedStr;
        }

        #endregion

        #region events handlers
        /// <summary>
        /// The handler reads the sender channel's current StateDescription instead of the
        /// stateDescription argument and prefixes it with the channel's description and " &gt; ".
        /// </summary>
        void channel_StateDescriptionChangedEvent(object sender, string stateDescription)
        {
            ICommunicationChannel currCommChannel = (ICommunicationChannel)sender;
            this.StateDescription = currCommChannel.Description + " > " + currCommChannel.StateDescription;
        }
        #endregion

        //Reset connection timer.
        private void resetConnectionTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Holds asyncOperationLock for the whole preventive reconnect. The timer repeats, so
            // this runs on every interval while the channels are connected.
            lock (this.asyncOperationLock)
            {
                if (this.ChannelsConnected)
                {
                    try
                    {
                        this.StateDescription = "A forçar uma re-iniciação da ligação com a caixa de forma preventiva...";
                        this.Disconnect();
                        // closing is read between Disconnect and Connect, so a Close that starts
                        // meanwhile prevents the reconnect.
                        if (this.closing)
                        {
                            return;
                        }
                        this.Connect();
                    }
                    catch (Exception ex)
                    {
                        // Reconnect failures are reported with state Idle, and the timer tries
                        // again on its next interval.
                        this.OnExceptionEvent(this, CommLogicState.Idle, ex);
                    }
                }
            }
        }

        //Get GPS data async.
        private void getGPSDataWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // Applies the starting thread's UI culture, passed by DoConnect, as this thread's
            // culture and UI culture. GPS number parsing with Convert.ToDecimal depends on it.
            if (e.Argument != null)
            {
                CultureInfo currCulture = (CultureInfo)e.Argument;
                System.Threading.Thread.CurrentThread.CurrentCulture = currCulture;
                System.Threading.Thread.CurrentThread.CurrentUICulture = currCulture;
            }

            //Cycle while not cancel.
            DateTime lastGetData = DateTime.MinValue;
            // The loop polls every 100 ms until the interval has passed since the previous run
            // started. lastGetData starts at MinValue, so the first read happens immediately, and
            // a run longer than the interval is followed at once by the next.
            while (!this.getGPSDataWorker.CancellationPending)
            {

                //Wait a interval.
                if ((DateTime.Now - lastGetData).TotalMilliseconds < this.config.AutoGetGPSDataTimeIntervalMS)
                {
                    Thread.Sleep(100);
                    continue;
                }
                // The timestamp is updated even when the enabled flag is off, so after
                // reconnecting the work resumes on the normal schedule.
                lastGetData = DateTime.Now;

                //Get gps data and raise gps data received event.
                if (this.getGPSDataWorkerEnabled)
                {
                    try
                    {
                        // CheckIfIsConnected runs first, so a disconnected state surfaces as
                        // InvalidOpCommDisconnectedException and is routed to
                        // HandleConnectionDropped.
                        this.CheckIfIsConnected();
                        GPSData gpsData = this.GetGPSData();
                        this.OnGPSDataReceivedEvent(this, gpsData);
                    }
                    catch (InvalidOpCommDisconnectedException)
                    {
                        // The reconnect loop runs on this worker's thread, so this worker does
                        // nothing else until reconnection succeeds or Close starts.
                        this.HandleConnectionDropped();
                    }
                    catch (Exception ex)
                    {
                        this.OnExceptionEvent(this, CommLogicState.GettingGPSData, ex);
                    }
                }
            }
            // Signalling after the loop ends is what releases Close's WaitOne for this worker.
            this.getGPSDataWorkerWaitExit.Set();
        }

        //Check new messages async.
        private void checkNewMessagesWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // The new-message worker has the same culture setup, interval timing and error routing
            // as the GPS worker, with its own interval and enabled flag.
            if (e.Argument != null)
            {
                CultureInfo currCulture = (CultureInfo)e.Argument;
                System.Threading.Thread.CurrentThread.CurrentCulture = currCulture;
                System.Threading.Thread.CurrentThread.CurrentUICulture = currCulture;
            }

            //Cycle while not cancel.
            DateTime lastCheckNewMessage = DateTime.MinValue;
            while (!this.checkNewMessagesWorker.CancellationPending)
            {

                //Wait a time elapse.
                if ((DateTime.Now - lastCheckNewMessage).TotalMilliseconds < this.config.AutoCheckNewMessagesTimeIntervalMS)
                {
                    Thread.Sleep(100);
                    continue;
                }
                lastCheckNewMessage = DateTime.Now;

                //Get and raise messages received event.
                if (this.checkNewMessagesWorkerEnabled)
                {
                    try
                    {
                        this.CheckIfIsConnected();
                        // CheckForNewMessages is called here, and DoCheckForNewMessages provides
                        // this class's part of the check.
                        this.CheckForNewMessages();
                    }
                    catch (InvalidOpCommDisconnectedException)
                    {
                        this.HandleConnectionDropped();
                        
                    }
                    catch (Exception ex)
                    {
                        this.OnExceptionEvent(this, CommLogicState.CheckingNewMessages, ex);
                    }
                }
            }
            // Releases Close, which waits on this handle after cancelling the worker.
            this.checkNewMessagesWorkerWaitExit.Set();
        }

        //Update send messages state async.
        private void updateSentMessagesStateWorker_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            // The sent-state worker follows the same pattern, using
            // AutoCheckSendMessageStateTimeIntervalMS between runs.
            if (e.Argument != null)
            {
                CultureInfo currCulture = (CultureInfo)e.Argument;
                System.Threading.Thread.CurrentThread.CurrentCulture = currCulture;
                System.Threading.Thread.CurrentThread.CurrentUICulture = currCulture;
            }

            //Cycle while not cancel.
            DateTime lastCheckSentMsgsState = DateTime.MinValue;
            while (!this.updateSentMessagesStateWorker.CancellationPending)
            {

                //Wait a time elapse.
                if ((DateTime.Now - lastCheckSentMsgsState).TotalMilliseconds < this.config.AutoCheckSendMessageStateTimeIntervalMS)
                {
                    Thread.Sleep(100);
                    continue;
                }
                lastCheckSentMsgsState = DateTime.Now;

                //Get and raise messages received event.
                if (this.updateSentMessagesStateWorkerEnabled)
                {
                    try
                    {
                        this.CheckIfIsConnected();
                        // UpdateSentMessagesState is called here, and DoUpdateSentMessagesState
                        // provides this class's part of the update.
                        this.UpdateSentMessagesState();
                    }
                    catch (InvalidOpCommDisconnectedException)
                    {
                        this.HandleConnectionDropped();
                    }
                    catch (Exception ex)
                    {
                        // Errors from this worker are reported with the CheckingNewMessages state
                        // value.
                        this.OnExceptionEvent(this, CommLogicState.CheckingNewMessages, ex);
                    }
                }
            }
            // Releases Close's wait for this worker.
            this.updateSentMessagesStateWaitExit.Set();
        }
    }
}
