using System;

using System.Threading;

namespace GALBEVIK.Communication.Channel
{
	/// <summary>
	/// This is a base abstract class for all communication channels.
	/// </summary>
	public abstract class AbstractCommChannel : ICommunicationChannel
	{
        #region ICommunicationChannel Members

        /// <summary>
        /// Gets the Channel human friendly name
        /// </summary>
        public abstract string Name
        {
            get;
        }

        /// <summary>
        /// Gets whether is connected to host application
        /// </summary>
        public abstract bool Connected
        {
            get;
        }

        /// <summary>
        /// Gets the Channel configuration object.
        /// </summary>
        public abstract CommChannelConfig Config
        {
            get;
        }

        /// <summary>
        /// Gets the Channel capabilities.
        /// </summary>
        public abstract CommChannelCapabilities CommCapabilities
        {
            get;
        }

        /// <summary>
        /// Receive data event
        /// </summary>
        public event ReceivedDataHandler ReceivedDataEvent;

        /// <summary>
        /// State message changed event
        /// </summary>
        public event StateDescriptionChangedEventHandler StateDescriptionChangedEvent;

        /// <summary>
        /// Channel connection dropped event
        /// </summary>
        public event EventHandler ConnectionDroppedEvent;

        /// <summary>
        /// Channel connection established event
        /// </summary>
        public event EventHandler ConnectionEstablishedEvent;

        /// <summary>
        /// Gets the Channel user friendly description taking into account the configured channel description.
        /// Defaults to "{Name} - {Config.ChannelDescription}" but can be overridden.
        /// </summary>
        public virtual string Description
        {
            get
            {
                string desc = Name;
                if (!string.IsNullOrEmpty(Config.ChannelDescription))
                    desc += " - " + Config.ChannelDescription;
                return desc;
            }
        }

        /// <summary>
        /// Gets/set the status of the ongoing operation.
        /// </summary>
        public string StateDescription
        {
            get { return stateDesc; }
			protected set
			{
				if (value != stateDesc)
				{
					stateDesc = value;
					if (StateDescriptionChangedEvent != null)
						StateDescriptionChangedEvent(this, value);
				}
			}
        }

        /// <summary>
        /// Connect to host application
        /// </summary>
        public virtual void Connect(ConnectionParams connParams = null)
        {
            int numTry = 0;

            while (numTry < Config.ConnectionRetries)
            {
                if (connParams != null && connParams.CancelConnection)
                    return;
                try
                {
                    bool isLastTry = (numTry == (Config.ConnectionRetries - 1));
                    TryConnect(isLastTry);

                    // For some target machines, test if really connected after a delay
                    StateDescription = Properties.Resources.ChannelConnTesting;
                    Thread.Sleep(Config.DelayAfterConnectionMS);

                    for (int i = 5; !Connected && i > 0; i--) // Test for 25 sec.
					    Thread.Sleep(5000);

					if (Connected)
					{
						StateDescription = Properties.Resources.ChannelConnTestingOk;
						ConnectionEstablishedEvent?.Invoke(this, EventArgs.Empty);
						break; // Connection OK
					}
					else
                        ThrowCommChannelException(Properties.Resources.ChannelConnDropped);
                }
                catch (Exception)
                {
                    if (numTry == (Config.ConnectionRetries - 1))
                        throw; // Last try
                    else
                    {
                        // Prepare to retry
                        numTry++;
                        StateDescription = string.Format(Properties.Resources.ChannelRetryConn, numTry + 1, Config.ConnectionRetries);
                        Thread.Sleep(Config.TimeBetweenRetriesMS);
                    }
                }
            }
        }

        public abstract void Disconnect();
        /// <summary>
        /// Sent data over the channel
        /// </summary>
        /// <param name="data">Data to be sent</param>
        /// <exception cref="System.ArgumentNullException">Invalid data reference.</exception>
        public abstract void SendData(byte[] data);
        /// <summary>
        /// Receive data from the channel incoming data.
        /// After receiving data call GetData() method to get the received data from the channel
        /// Can throw an exception if the data object is null.
        /// </summary>
        /// <param name="data">Data to receive</param>
        /// <returns>Number of bytes receivd</returns>
        public abstract int ReceiveData(byte[] data);

        public void SendData(byte[] data, int? timeoutMS)
        {
            System.Net.Sockets.Socket socket = TimeoutSocket;
            if (timeoutMS == null || socket == null)
            {
                SendData(data);
                return;
            }
            int configured = socket.SendTimeout;
            socket.SendTimeout = timeoutMS.Value;
            try { SendData(data); }
            finally { socket.SendTimeout = configured; }
        }

        public int ReceiveData(byte[] data, int? timeoutMS)
        {
            System.Net.Sockets.Socket socket = TimeoutSocket;
            if (timeoutMS == null || socket == null)
                return ReceiveData(data);
            int configured = socket.ReceiveTimeout;
            socket.ReceiveTimeout = timeoutMS.Value;
            try { return ReceiveData(data); }
            finally { socket.ReceiveTimeout = configured; }
        }

        /// <summary>
        /// The socket whose timeouts the timed SendData/ReceiveData set, null if the channel has none.
        /// </summary>
        protected virtual System.Net.Sockets.Socket TimeoutSocket
        {
            get { return null; }
        }

        /// <summary>
        /// Initialize all automatic communication processes
        /// </summary>
        public abstract void TryConnect(bool lastTry);

        #endregion

        /// <summary>
        /// Base constructor for all channels. It mostly links the UI messages to a specific culture.
        /// Calling base class constructor is mandatory.
        /// </summary>
        protected AbstractCommChannel()
        {
            // Set current Culture for UI messages
            Properties.Resources.Culture = Thread.CurrentThread.CurrentUICulture;
        }

        /// <summary>
        /// Throws a CommChannelException with the message followed by the channel description.
        /// </summary>
        /// <param name="msg">Message to be thrown.</param>
        protected void ThrowCommChannelException(string msg)
        {
            ThrowCommChannelException(msg, null);
        }

        /// <summary>
        /// Throws a CommChannelException with the message followed by the channel description.
        /// </summary>
        /// <param name="message">Message to be thrown.</param>
        /// <param name="innerException">Exception to be appended to thrown exception.</param>
        protected void ThrowCommChannelException(string message, Exception innerException)
        {
			// Build exception message

			string mesg = message;
			if (!string.IsNullOrEmpty(Description)) // Follow message with channel description
				mesg += " - " + Description;

			string lastStatus = message;
			if (innerException != null)
			{
				Exception inner = innerException;
				while (inner.InnerException != null) // Find last inner exception
					inner = inner.InnerException;
				lastStatus += string.Format(" [{0}]", inner.Message);	// Follow exception with reason
			}
			StateDescription = lastStatus;

			// Throw built exception
			throw new CommChannelException(mesg, innerException);
        }

        /// <summary>
        /// Event for notify the client that some data was received.
        /// Our ON should be used by channel derived classes.
        /// </summary>
        /// <param name="data">ASCII Data received</param>
        protected void OnReceivedDataEvent(byte[] data)
        {
            if (ReceivedDataEvent != null)
                ReceivedDataEvent(this, data);
        }

        /// <summary>
        /// Event for notify the client that the connection has been dropped.
        /// Our ON should be used by channel derived classes.
        /// </summary>
        protected void OnConnectionDroppedEvent()
        {
            if (ConnectionDroppedEvent != null)
                ConnectionDroppedEvent(this, EventArgs.Empty);
        }

        /// <summary>
        /// Gets a string representing the object value.
        /// </summary>
        /// <returns>String with description of the communication channel</returns>
        public override string ToString()
        {
            return Description;
        }

		#region Private Variables
		private string stateDesc;
		#endregion 

	}
}
