using System;
using BELNETEC.Communication.Remoting;
using GALBEVIK.Communication.Channel.Utilities;
using BELNETEC.Remoting;

namespace GALBEVIK.Communication.Channel
{

    /// <summary>
    /// This channel implementation uses the Remouting communication layer
    /// that implements a TCP channel.
    /// </summary>
    public class RPCChannel : AbstractCommChannel
    {


        /// <summary>
        /// Initializes an RPC communications channel.
        /// </summary>
        /// <param name="config">Channel configuration object</param>
        public RPCChannel(RPCChannelConfig config)
        {
            if (config == null)
                throw new ArgumentNullException("config");
            this.config = config;
            RemotingChannelProperties remChanProps = new RemotingChannelProperties();
            remChanProps.InvocationTimeout = config.RemotingInvocationTimeout;
            remChanProps.SendPingAfterInactivity = config.RemotingSendPingAfterInactivity;
            remChanProps.CloseConnectionAfterInactivity = config.RemotingCloseConnectionAfterInactivity;
            remChanProps.ReconnectTries = config.RemotingReconnectTries;
            remChanProps.UseEncryption = config.RemotingUseEncryption;
            remChanProps.EncryptionKey = config.GetRemotingEncryptionKey();

            this.remClient = new CommunicationClient(config.RemotingServerName, config.RemotingClientID, remChanProps);

            this.remClient.Disconnected += new EventHandler(remClient_Disconnected);
            this.remClient.Reconnected += new EventHandler(remClient_Reconnected);
            this.remClient.MessageReceivedEvent += new CommunicationClient.MessageReceivedEventHandler(remClient_MessageReceivedEvent);
            this.remClient.InformationMessageEvent += new RemotingClient.InformationMessageEventHandler(remClient_InformationMessageEvent);
            this.remClient.ErrorMessageEvent += new RemotingClient.ErrorMessageEventHandler(remClient_ErrorMessageEvent);
        }



        /// <summary>
        /// Gets the Channel human friendly name
        /// </summary>
        public override string Name
        {
            get { return "RPC Channel"; }
        }

        /// <summary>
        /// Gets whether is connected to host application
        /// </summary>
        public override bool Connected
        {
            get { return this.connected; }
        }

        /// <summary>
        /// Gets the Channel configuration object.
        /// </summary>
        public override CommChannelConfig Config
        {
            get { return this.config; }
        }

        /// <summary>
        /// Gets the Channel capabilities.
        /// </summary>
        public override CommChannelCapabilities CommCapabilities
        {
            get
            {
                return new CommChannelCapabilities()
                {
                    CanReceiveAndSendData = true,
                    HasReceiveMessageEvent = true,
                    HasConnectionDroppedEvent = true
                };
            }
        }

        public override void TryConnect(bool lastTry)
        {
            try
            {
                if (this.connected)
                    return;
                StateDescription = Properties.Resources.ChannelStartConn;
                this.connected = this.remClient.Connect(config.HostAddress, config.HostPort, true);
                StateDescription = Properties.Resources.ChannelConnDone;
            }
            catch (Exception e)
            {
                this.connected = false;
                ThrowCommChannelException(Properties.Resources.ChannelErrorConn, e);
            }
        }

        public override void Disconnect()
        {
            try
            {
                StateDescription = Properties.Resources.ChannelEndConn;
                this.remClient.Close();
                StateDescription = Properties.Resources.ChannelDisconnDone;
            }
            catch (Exception ex)
            {
                ThrowCommChannelException(Properties.Resources.ChannelErrorDisconn, ex);
            }
        }

        public override void SendData(byte[] data)
        {
            try
            {
                if (data == null)
                    throw new ArgumentNullException("data");
                if (!this.Connected)
                    throw new InvalidOperationException("Error, channel disconnected");
                if (!this.remClient.SendMessage(data)) // Send blocking call
                    throw new ApplicationException("Error, CommunicationClient.SendMessage(message) returned false.");
            }
            catch (Exception ex)
            {
                ThrowCommChannelException(Properties.Resources.ChannelSendingDataError, ex);
            }
        }
        /// <summary>
        /// Receive data from channel. Currently this implementation does not support this asynchronous method, just the message event.
        /// Calling this method will actually throw an exception.
        /// </summary>
        /// <param name="data">Buffer to receive data</param>
        /// <returns>Number of bytes received</returns>
        public override int ReceiveData(byte[] data)
        {
            throw new NotImplementedException();
        }


        private void remClient_MessageReceivedEvent(object message)
        {
            // We must let de BO and DA deal with DECR or CCR
            OnReceivedDataEvent((byte[])message);
        }

        private void remClient_Disconnected(object sender, EventArgs e)
        {
            this.connected = false;
            OnConnectionDroppedEvent();
        }

        private void remClient_Reconnected(object sender, EventArgs e)
        {
            this.connected = true;
        }

        private void remClient_ErrorMessageEvent(string message)
        {
            StateDescription = "Remote Client Error: " + message;
        }

        private void remClient_InformationMessageEvent(string message)
        {
            StateDescription = "Remote Client Info: " + message;
        }


        private RPCChannelConfig config;
        private CommunicationClient remClient;
        private bool connected = false;

    }

}

namespace GALBEVIK.Communication.Channel.Configurations
{
    /// <summary>
    /// Configuration object for a RPCChannel, inheriting from CommChannelConfig
    /// </summary>
    public class RPCChannelConfig : CommChannelConfig
    {
        public RPCChannelConfig()
        {
            HostAddress = "server.example";
            HostPort = 8888;
            RemotingServerName = "server";
            RemotingClientID = "1212";
            RemotingInvocationTimeout = 7200000; // 2 hours
            RemotingSendPingAfterInactivity = 40000;
            RemotingCloseConnectionAfterInactivity = 7200000; // 2 hours
            RemotingReconnectTries = 180;
            RemotingUseEncryption = true;
            SetRemotingEncryptionKey("REMOTING_ENCRYPTION_KEY");
        }

        /// <summary>
        /// The defaults; the client only names whose settings file this is (all clients share them).
        /// </summary>
        public RPCChannelConfig(ConfigurationsClient client) : this()
        {
        }

        public override int CurrentVersion
        {
            get { return 1; }
        }

        public string HostAddress { get; set; }

        public int HostPort { get; set; }

        public string RemotingServerName { get; set; }

        public string RemotingClientID { get; set; }

        /// <summary>
        /// Gets/sets the encrypted Remoting protocol encryption key, for both the server and client applications.
        /// </summary>
        public byte[] RemotingEncryptionKey { get; set;}

        public int RemotingInvocationTimeout { get; set; }

        public int RemotingSendPingAfterInactivity { get; set; }

        public int RemotingCloseConnectionAfterInactivity { get; set; }

        public int RemotingReconnectTries { get; set; }

        public bool RemotingUseEncryption { get; set; }

        internal string GetRemotingEncryptionKey()
        {
            return Utils.DesencryptString(this.RemotingEncryptionKey);
        }

        internal void SetRemotingEncryptionKey(string pass)
        {
            this.RemotingEncryptionKey = Utils.EncryptString(pass);
        }
    }
}
