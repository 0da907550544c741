using System;
using System.Net.Sockets;
using GALBEVIK.Communication.Channel.Properties;
namespace GALBEVIK.Communication.Channel
{
    /// <summary>A TCPChannel is a communication channel that establishes TCP/IP connections. 
    /// See the <see cref="ICommunicationChannel"/> interface for more details.
    /// </summary>
    public class TCPChannel : AbstractCommChannel
    {
        // FIELDS

        /// <summary>TCP client.
        /// </summary>
        protected TcpClient tcpClient = null;
        /// <summary>Network stream object.
        /// </summary>
        protected System.IO.Stream netStream = null;
        /// <summary>TCP channel configuration.
        /// </summary>
        protected TCPChannelConfig config;

        // PROPERTIES

        public override String Name
        {
            get
            {
                return "TCP channel";
            }
        }

        public override bool Connected
        {
            get
            {
                // A fresh client reports not connected until Connect succeeds, and a failed
                // attempt resets the client to null, so both cases read as disconnected.
                return this.tcpClient != null && this.tcpClient.Connected;
            }
        }

        public override CommChannelConfig Config
        {
            get
            {
                return this.config;
            }
        }

        public override CommChannelCapabilities CommCapabilities
        {
            get
            {
                // All three fields are assigned before returning, as C# requires for a local
                // struct. Callers must poll ReceiveData because no receive or drop events are
                // raised.
                CommChannelCapabilities caps;
                caps.CanReceiveAndSendData = true;
                caps.HasReceiveMessageEvent = false;
                caps.HasConnectionDroppedEvent = false;
                return caps;
            }
        }

        // METHODS

        /// <summary>TCPChannel constructor.</summary>
        /// <param name="config">A <see cref="TCPChannelConfig"/> object with the 
        /// settings to be used by this channel.</param>
        public TCPChannel(TCPChannelConfig config)
        {
            if (config == null)
            {
                throw new ArgumentNullException("config");
            }
            this.config = config;
        }

        public override void TryConnect(bool lastTry)
        {
            // If already connected, don't do anything
            if (this.Connected)
            {
                // Repeated calls while connected keep the existing socket and stream instead of
                // opening a second connection.
                return;
            }

            try
            {
                // Set state description
                this.StateDescription = Resources.ChannelStartConn;

                // Dereference net stream and TCP client, if previously connected
                if (this.netStream != null && this.tcpClient != null)
                {
                    // Any old client and stream are torn down first so their socket is not left
                    // open once the fields are overwritten.
                    this.Disconnect();
                }

                // Initialize TCP client.
                this.tcpClient = new TcpClient(AddressFamily.InterNetwork);
                // The client is bound to IPv4, so the host must resolve to an IPv4 address.
                this.tcpClient.Connect(this.config.HostAddress, this.config.HostPort);
                // Initialize net stream
                this.netStream = this.tcpClient.GetStream();
                // The timeouts and buffer sizes are applied after the connection is made, so they
                // affect transfers but not the connect step itself.
                this.tcpClient.ReceiveTimeout = this.config.ChannelReadTimeOutMS;
                this.tcpClient.SendTimeout = this.config.ChannelWriteTimeOutMS;
                this.tcpClient.ReceiveBufferSize = this.config.ChannelReadBufferSize;
                this.tcpClient.SendBufferSize = this.config.ChannelWriteBufferSize;
                // Set state description
                this.StateDescription = Resources.ChannelConnDone;
            }
            catch (Exception ex)
            {
                // Close stream and TCP client, if needed
                if (this.netStream != null)
                {
                    // Both objects are closed and set to null so that Connected reads false and a
                    // later retry starts clean.
                    this.netStream.Close();
                }
                if (this.tcpClient != null)
                {
                    this.tcpClient.Close();
                }
                this.netStream = null;
                this.tcpClient = null;

                // Throw communication channel exception
                ThrowCommChannelException(Resources.ChannelErrorConn, ex);
            }
        }

        public override void Disconnect()
        {
            try
            {
                // Set state description
                this.StateDescription = Resources.ChannelEndConn;

                if (this.tcpClient != null)
                {
                    // Unread bytes are drained and the socket is shut down in both directions
                    // before it is closed, giving the peer an orderly end of the connection.
                    if (this.tcpClient.Client != null)
                    {
                        // Check if there are any data left to be read
                        if (this.tcpClient.Client.Available > 0)
                        {
                            byte[] data = new byte[this.tcpClient.Client.Available];
                            try
                            {
                                int r = tcpClient.Client.Receive(data);
                                // Only the count of discarded bytes is reported; the bytes
                                // themselves are dropped.
                                this.StateDescription = "[Last bytes readed: " + r.ToString() + "]";
                            }
                            catch
                            {
                                // A failed drain still goes on to shut down and close the socket.
                                this.StateDescription = "[Couldn't read last bytes.]";
                            }
                        }

                        // Shutdown
                        this.tcpClient.Client.Shutdown(SocketShutdown.Both);
                        // Disconnect
                        this.tcpClient.Client.Disconnect(false);
                        // Close
                        this.tcpClient.Client.Close();
                    }
                    // Close TCP client
                    this.tcpClient.Close();
                }

                if (this.netStream != null)
                {
                    // Close the input and output streams
                    this.netStream.Close();
                }

                // Free references
                this.netStream = null;
                // Clearing the fields makes Connected false and lets TryConnect build a new
                // client.
                this.tcpClient = null;
                // Set state description
                this.StateDescription = Resources.ChannelDisconnDone;
            }
            catch (Exception ex)
            {
                this.StateDescription = Resources.ChannelErrorEndConn;
                // The exception is raised directly here, unlike the other methods, which use
                // ThrowCommChannelException.
                throw new CommChannelException(Resources.ChannelErrorEndConn, ex);
            }
        }

        /// <summary>Send data through the TCP/IP network stream.
        /// </summary>
        /// <param name="data">An array of bytes containing the data to be sent.</param>
        /// <exception cref="ArgumentNullException">if data is null</exception>
        /// <exception cref="CommChannelException">if an error ocurrs sending the data</exception>
        public override void SendData(byte[] data)
        {
            try
            {
                // Check arguments
                if (data == null)
                {
                    // The null check sits inside the try block, so callers receive it wrapped by
                    // ThrowCommChannelException rather than as a bare ArgumentNullException.
                    throw (new ArgumentNullException("data"));
                }

                // The whole array is written; use a correctly sized array to send only part of a
                // buffer.
                this.netStream.Write(data, 0, data.Length);
            }
            catch (Exception ex)
            {
                ThrowCommChannelException(Resources.ChannelSendingDataError, ex);
            }
        }

        /// <summary>Reads data from the TCP/IP network stream.
        /// </summary>
        /// <param name="data">An array of bytes to be read from the network to populate.
        /// </param>
        /// <returns>The number of bytes read from the network. This number can be smaller than
        /// the data array parameter lenght.</returns>
        /// <exception cref="ArgumentNullException">if data is null</exception>
        /// <exception cref="CommChannelException">if an error ocurrs receiving the data</exception>
        public override int ReceiveData(byte[] data)
        {
            // Callers see -1 only if ThrowCommChannelException returns without throwing.
            int returnValue = -1;
            try
            {
                // Check arguments
                if (data == null)
                {
                    throw (new ArgumentNullException("data"));
                }

                // A return of 0 means the remote side closed the connection. Otherwise the count
                // can be anything from 1 up to data.Length, so callers must loop to collect a full
                // message.
                returnValue = this.netStream.Read(data, 0, data.Length);
            }
            catch (Exception ex)
            {
                ThrowCommChannelException(Resources.ChannelReceivingDataError, ex);
            }
            return returnValue;
        }

        protected override Socket TimeoutSocket
        {
            get { return this.tcpClient == null ? null : this.tcpClient.Client; }
        }
    }
}
