using System;
namespace GALBEVIK.Communication.Channel
{
    /// <summary>
    /// These are the different capabilities for a communication channel.
    /// </summary>
    public struct CommChannelCapabilities
    {
        /// <summary>Tells if the communication channel can receive data (ICommunicationChannel.ReceiveData)
        /// and also send it (ICommunicationChannel.SendData). Most channels do have this capability.</summary>
        public bool CanReceiveAndSendData;
        /// <summary>Tells if the communititation channel can handle the reception of data by itself
        /// (and raise an ICommunicationChannel.ReceivedDataEvent when this event happens). Usually, this 
        /// will be false.</summary>
        public bool HasReceiveMessageEvent;
        /// <summary>Tells if the communication channel can raise the ICommunicationChannel.ConnectionDroppedEvent 
        /// when the connection is dropped. This is usually false unless you implement your own channel to be used
        /// with this library and you choose to implement this behaviour (and also set this capability on).</summary>
        public bool HasConnectionDroppedEvent;
    }
    /// <summary>
    /// A handler for a ReceivedDataEvent.
    /// </summary>
    public delegate void ReceivedDataHandler(object sender, byte[] dataReceived);
    /// <summary>
    /// A handler for a StateDescriptionChangedEvent.
    /// </summary>
    public delegate void StateDescriptionChangedEventHandler(object sender, string stateDescription);

    /// <summary>
    /// This interface defines a communication channel.
    /// A communication channel would allow for example to send/receive
    /// data on a TCP/IP socket, a Serial Port, a IrDA port, etc.
    /// </summary>
    public interface ICommunicationChannel
    {
        /// <summary>
        /// An event triggered when data is received. This is applicable only if the channel
        /// supports this feature. Some channels will instead need you to read the data yourself
        /// at regular intervals with the ReceiveData() method. 
        /// </summary>
        event ReceivedDataHandler ReceivedDataEvent;
        /// <summary>
        /// An event triggered when the state description of the communication channel is changing.
        /// </summary>
        event StateDescriptionChangedEventHandler StateDescriptionChangedEvent;
        /// <summary>
        /// An event triggered when the connection is dropped. This is applicable only if the channel
        /// supports this feature. The channel will also need to be initialized and raise this event
        /// itself.
        /// </summary>
        event EventHandler ConnectionDroppedEvent;
        /// <summary>
        /// An event triggered when Connect has established the connection.
        /// </summary>
        event EventHandler ConnectionEstablishedEvent;

        /// <summary>Gets the name of the channel.</summary>
        string Name { get; }
        /// <summary>Gets the additionnal description of the channel.</summary>
        string Description { get; }
        /// <summary>Tells if the communication channel is currently connected.</summary>
        bool Connected { get; }
        /// <summary>Gets the configuration object used with the channel.</summary>
        CommChannelConfig Config { get; }
        /// <summary>Gets the capacities of the communication channel (see <see cref="CommChannelCapabilities"/> for more details).</summary>
        CommChannelCapabilities CommCapabilities { get; }
        /// <summary>Gets a description of the current state of the channel.</summary>
        string StateDescription { get; }

        /// <summary>This method will initialize the communication channel: it will connect, open the port
        /// or initialize the channel based on the channel type and will be ready to send and/or receive data 
        /// after this method is successfully called. Note that data can still be sent/received even without
        /// successfully calling this fonction (some channels support sending/reception of data without this function).
        /// </summary>
        /// <exception cref="CommChannelException">Something weird happened sometime during the process.</exception>
        void Connect(ConnectionParams connParams = null);
        /// <summary>
        /// This method will disconnect/close the channel. 
        /// </summary>
        /// <exception cref="CommChannelException">Something weird happened sometime during the process.</exception>
        void Disconnect();
        /// <summary>
        /// This method will send data on the communication channel.
        /// </summary>
        /// <param name="data">An array of bytes containing the data to be sent.</param>
        /// <exception cref="CommChannelException">Something weird happened sometime during the process.</exception>
        void SendData(byte[] data);
        /// <summary>
        /// SendData with a write timeout in ms for this call (null: the configured one).
        /// </summary>
        void SendData(byte[] data, int? timeoutMS);
        /// <summary>
        /// This method will read/get data from a communication channel the has some data to give.
        /// If the channel supports data reception events, you will not need to use this function manually.
        /// Invoke this method periodically to get the data sent from the other end using this channel.
        /// </summary>
        /// <param name="data">An array of bytes that will be populated with the data to be read from the channel.
        /// The number of bytes read from the channel could be smaller than the number of bytes in the buffer passed in. 
        /// </param>
        /// <returns>The number of bytes read from the channel.</returns>
        /// <exception cref="CommChannelException">Something weird happened sometime during the process.</exception>
        int ReceiveData(byte[] data);
        /// <summary>
        /// ReceiveData with a read timeout in ms for this call (null: the configured one).
        /// </summary>
        int ReceiveData(byte[] data, int? timeoutMS);
    }
}
