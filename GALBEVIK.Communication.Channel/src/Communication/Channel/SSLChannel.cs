using System;

using System.IO;
using System.Net.Sockets;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Security.Authentication;
using GALBEVIK.Communication.Channel.Utilities;
using System.Threading;

namespace GALBEVIK.Communication.Channel
{
	/// <summary>
	/// TCP communication channel secured with SSL and client certificate authentication.
	/// </summary>
	public class SSLChannel : AbstractCommChannel
	{
        /// <summary>
        /// Creates an instance SSLChannel channel using the given configuration
        /// </summary>
        /// <param name="channelConfig">The SSLChanelConfig object with the configuration to be used by the channel.</param>
        public SSLChannel(SSLChannelConfig channelConfig)
        {
            if (channelConfig == null)
                throw new ArgumentNullException("channelConfig");
            this.config = channelConfig;
        }

        /// <summary>
        /// Creates an instance SSLChannel channel whose client certificate is the given .pfx file
        /// (the configured PfxCertFilePath and password when pfxFilePath is empty).
        /// </summary>
        public SSLChannel(SSLChannelConfig channelConfig, string pfxFilePath, System.Security.SecureString pfxPassword)
            : this(channelConfig)
        {
            this.pfxFilePath = pfxFilePath;
            this.pfxPassword = pfxPassword;
        }

        #region Public Members

        /// <summary>
        /// Gets the human friendly name of this channel.
        /// </summary>
        public override string Name
        {
            get { return "SSL TCP channel"; }
        }

        /// <summary>
        /// Gets whether the remote host is connected.
        /// </summary>
        public override bool Connected
        {
            get { return this.tcpClient != null && this.tcpClient.Connected; }
        }

        /// <summary>
        /// Gets the configuration object of this channel instance.
        /// </summary>
        public override CommChannelConfig Config
        {
            get { return this.config; }
        }

        /// <summary>
        /// Gets the channel capabilities
        /// </summary>
        public override CommChannelCapabilities CommCapabilities
        {
            get
            {
                CommChannelCapabilities capabilites;
                capabilites.CanReceiveAndSendData = true;
                capabilites.HasReceiveMessageEvent = false;
                capabilites.HasConnectionDroppedEvent = false;
                return capabilites;
            }
        }

        #endregion

        /// <summary>
        /// Gets the TCPCLient base object from this abstract channel.
        /// </summary>
        public TcpClient TCPClient
        {
            get 
            {
                return this.tcpClient;
            }
        }


        /// <summary>
        /// Performs the actual connection proccess for SSLChannel:
        /// Tries to connect to host.
        /// </summary>
        /// <exception cref="IOException">Whenever an error occurs trying to connect to the remote host.</exception>
        public override void TryConnect(bool lastTry)
        {
            if (this.Connected)
                return;

            try
            {
                // Connect
                StateDescription = Properties.Resources.ChannelStartConn;
                if (this.netStream != null && this.tcpClient != null)
                    Disconnect();
                this.tcpClient = new TcpClient(AddressFamily.InterNetwork);
                this.tcpClient.Connect(config.HostAddress, config.HostPort);


                this.netStream = this.tcpClient.GetStream();

                SslStream sslStream = new SslStream(this.netStream, false,
                    new RemoteCertificateValidationCallback(ValidateServerCertificate), null);
                this.netStream = sslStream;

                this.tcpClient.LingerState.Enabled = true;
                this.tcpClient.LingerState.LingerTime = 0;                                
                this.tcpClient.NoDelay = true;
                this.tcpClient.ReceiveTimeout = config.ChannelReadTimeOutMS;
                this.tcpClient.SendTimeout = config.ChannelWriteTimeOutMS;
                this.tcpClient.ReceiveBufferSize = config.ChannelReadBufferSize;
                this.tcpClient.SendBufferSize = config.ChannelWriteBufferSize;

                // Authenticate the server
                StateDescription = Properties.Resources.SSLLoadingCert;
                X509Certificate2 clientCertFinal = string.IsNullOrEmpty(this.pfxFilePath)
                    ? new X509Certificate2(config.PfxCertFilePath, config.GetPfxPassword(), X509KeyStorageFlags.MachineKeySet)
                    : new X509Certificate2(this.pfxFilePath, this.pfxPassword, X509KeyStorageFlags.MachineKeySet);
                X509CertificateCollection colCerts = new X509CertificateCollection();
                colCerts.Add(clientCertFinal);
                StateDescription = Properties.Resources.SSLCertLoadedOk;
                StateDescription = Properties.Resources.SSLWaitForAuth;
                Thread.Sleep(config.TimeBetweenSocketConnAndAuthMS);
                StateDescription = Properties.Resources.SSLStartAuth;
                sslStream.AuthenticateAsClient(config.ServerCertName, colCerts, config.SSLAuthProtocol, false);
                StateDescription = Properties.Resources.SSLAuthOk;
                StateDescription = Properties.Resources.ChannelConnDone;
            }
            catch (Exception ex)
            {
                if (this.netStream != null)
                    this.netStream.Close();
                if (this.tcpClient != null)
                    this.tcpClient.Close();
                this.netStream = null;
                this.tcpClient = null;
                ThrowCommChannelException(Properties.Resources.ChannelErrorConn, ex);
            }
        }


        /// <summary>
        /// Disconnects the channel.
        /// </summary>
        /// <exception cref="ChannelException"/>Gen
        public override void Disconnect()
        {
            try
            {
                StateDescription = Properties.Resources.ChannelEndConn;
                if (this.tcpClient != null)
                {
                    if (this.tcpClient.Client != null && this.tcpClient.Client.Connected)
                    {
						StateDescription = "[Socket state before Disconnect - " + SocketToString(this.tcpClient.Client) + "]";
						// Read possible remaining bytes in stream before shuting down
						if (this.tcpClient.Client.Available > 0)
						{
							byte[] data = new byte[this.tcpClient.Client.Available];
							try
							{
								int bytes = this.tcpClient.Client.Receive(data);
								StateDescription = "[Last bytes readed: " + bytes.ToString() + "]";
							}
							catch
							{
								StateDescription = "[Couldn't read last bytes.]";
							}
						}
						tcpClient.Client.Shutdown(SocketShutdown.Both);
						tcpClient.Client.Disconnect(false);
						StateDescription = "[Socket state after Disconnect - " + SocketToString(this.tcpClient.Client) + "]";
                        tcpClient.Client.Close();
                    }
                    tcpClient.Close();
                }
                if (this.netStream != null)
                    this.netStream.Close();
                this.netStream = null;
                this.tcpClient = null;
                StateDescription = Properties.Resources.ChannelDisconnDone;
            }
            catch (Exception ex)
            {
				StateDescription = Properties.Resources.ChannelErrorEndConn;
                throw new CommChannelException(Properties.Resources.ChannelErrorEndConn, ex);
            }
        }

        /// <summary>
        /// Sets data to be sent over the channel.
        /// Note that the channel implementations must queue the data if
        /// they are unable to send data immediately (e.g. because the 
        /// connection is busy).
        /// </summary>
        /// <exception cref="System.ArgumentNullException">The given connection data is null.</exception>
        /// <exception cref="ChannelException">Any other error while trying to send data.</exception>

        public override void SendData(byte[] data)
        {
            try
            {
                if (data == null)
                    throw new ArgumentNullException("data");
                this.netStream.Write(data, 0, data.Length);
            }
            catch (Exception ex)
            {
                ThrowCommChannelException(Properties.Resources.ChannelSendingDataError, ex);
            }
        }

        /// <summary>
        /// Tries to receiving the provided amount of data over the channel.
        /// Can throw an exception if the data object is null.
        /// </summary>
        /// <param name="data">A data bufer to receive channel input</param>
        /// <returns>Returns the number of bytes actually read from the network stream, this value is 0 if the stream is either closed or at the end of the file.</returns>
        /// <exception cref="System.ArgumentNullException">The given data is null.</exception>
        /// <exception cref="ChannelException">Any other error while trying to read data.</exception>
        public override int ReceiveData(byte[] data)
        {
            int bytesRead = -1;
            try
            {
                if (data == null)
                    throw new ArgumentNullException("data");
                if (this.crashNextRead)
                {
                    this.crashNextRead = false;
                    // Simulate a crash readding
                    this.tcpClient.Client.Disconnect(false);
                    return 0;
                }
                bytesRead = this.netStream.Read(data, 0, data.Length);
            }
            catch (Exception ex)
            {
                ThrowCommChannelException(Properties.Resources.ChannelReceivingDataError, ex);
            }

            return bytesRead;
        }

        /// <summary>
        /// Gets a string representing the object value.
        /// </summary>
        /// <returns>String with description of the communication channel</returns>
        public override string ToString()
        {
            return Description;
        }


        #region Validate Server Certificate

        private delegate void ConnectDelegate();

        
        #endregion

        /// <summary>
        /// Asynchronous data receive handler.
        /// </summary>
        /// <param name="result">The result of the asynchronous call.</param>

        private void OnReceivedData(IAsyncResult result)
        {
            // Not supported for now
        }

        /// <summary>
        /// Validate the certificated provided by the server.
        /// </summary>
        /// <param name="sender">The sending party.</param>
        /// <param name="certificate">The certificate.</param>
        /// <param name="chain">The certificate validation chain.</param>
        /// <param name="sslPolicyErrors">Certificate validation error enumeration.</param>
        /// <returns>Returns true if validation was successful.</returns>
        private static bool ValidateServerCertificate(object sender, X509Certificate certificate,
                                                      X509Chain chain, SslPolicyErrors sslPolicyErrors)
        {
            // NOTE: SslPolicyErrors.None means success
            if (sslPolicyErrors == SslPolicyErrors.None
                || sslPolicyErrors == SslPolicyErrors.RemoteCertificateChainErrors)
                return true;

            return false;
        }

        private string SocketToString(Socket socket)
        {
            return "" +
                "Available data: " + socket.Available.ToString() + ", " +
                "Connected: " + socket.Connected.ToString() + ", " +
                "IsBound: " + socket.IsBound.ToString();
        }

        /// <summary>
        /// Simulates a crash in the next receive data reading
        /// </summary>
        public void SimulatCrashInNextRead()
        {
            this.crashNextRead = true;
        }


        #region Private Variables

        protected TcpClient tcpClient;
        protected Stream netStream;
        private SSLChannelConfig config;
        private string pfxFilePath;
        private System.Security.SecureString pfxPassword;
        private bool crashNextRead = false;

		#endregion

        protected override Socket TimeoutSocket
        {
            get { return this.tcpClient == null ? null : this.tcpClient.Client; }
        }
    }
}
