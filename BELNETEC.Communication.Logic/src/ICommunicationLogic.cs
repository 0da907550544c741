using System;
using System.Collections.Generic;
using BELNETEC.Communication.Channel;

namespace BELNETEC.Communication.Logic
{
    // the ICommunicationLogic events' handlers
    public delegate void StateChangedEventHandler(object sender, CommLogicState state);
    /// <summary>
    /// Raised with the text that goes with a state, as exposed by StateDescription.
    /// </summary>
    public delegate void StateDescriptionChangedEventHandler(object sender, string stateDescription);
    /// <summary>
    /// Carries the state the logic was in when the exception happened, so handlers can tell which
    /// operation failed.
    /// </summary>
    public delegate void ExceptionEventHandler(object sender, CommLogicState state, Exception ex);

    public delegate void GPSDataReceivedEventHandler(object sender, GPSData gpsData);

    /// <summary>
    /// msgID is the value returned by SendMessage for the outgoing message.
    /// </summary>
    public delegate void MessageSendStatusUpdatedEventHandler(object sender, long msgID, MessageDeliveryStatus status);
    public delegate void MessageEventHandler(object sender, long msgID);
    public delegate void MessageNotDeliveredEventHandler(object sender, long msgID, MessageNotDeliveredReason notDelReason);
    /// <summary>
    /// Incoming messages use an int ID, while outgoing ones use the long ID from SendMessage.
    /// </summary>
    public delegate void MessageReceivedEventHandler(object sender, int messageID, byte[] message);
    /// <summary>
    /// Used for EGCMessageReceivedEvent, which delivers text rather than bytes.
    /// </summary>
    public delegate void TextMessageReceivedEventHandler(object sender, string message);

    /// <summary>
    /// CommLogic states
    /// </summary>
    public enum CommLogicState
    {
        /// <summary>
        /// Each value other than Idle, Connected and Disconnected names an operation in progress
        /// and matches one of the interface methods.
        /// </summary>
        Idle,
        Connected,
        Disconnected,
        Connecting,
        Disconnecting,
        GettingGPSData,
        SendingMessage,
        GettingMessageDeliveryStatus,
        GettingMessagesDeliveryStatus,
        CheckingNewMessages,
        GettingNewMessage,
        GettingMTMID,
        CancelingPostMessage,
        DeletingInboxMessage,
    }

    /// <summary>
    /// CommLogic's capabilities
    /// </summary>
    public struct CommLogicCapabilities
    {
        /// <summary>
        /// Lets callers check which optional methods a given logic supports before calling them.
        /// </summary>
        public bool ReceiveGPSData;
        public bool SendReceiveMessages;
        public bool GetMessageDeliveryStatus;
        public bool GetMTMID;
        public bool CancelPostMessage;
        public bool DeleteInboxMessage;
    }

    /// <summary>
    /// Single-precision latitude and longitude pair.
    /// </summary>
    public struct Coordinate
    {
        public float Latitude;
        public float Longitude;
    }

    /// <summary>
    /// CommLogic's Message delivery status
    /// Note: this is a pure logic status
    /// </summary>
    public enum MessageDeliveryStatus
    {
        /// <summary>
        /// The name is spelled Unknowm; keep it as is, since callers refer to the member by that
        /// name.
        /// </summary>
        Unknowm = 0,            // could not get delivery date, message might have been deleted
        Waiting = 1,            // message wainting in queue
        Issued = 2,             // message issued over the air
        Delivered = 3,          // message delivered
        NotDelivered = 4,       // message not delivered
        /// <summary>
        /// Values are fixed explicitly (0 to 5) and may be stored or compared as numbers, so do not
        /// renumber them.
        /// </summary>
        NotDeliveredTimeout = 5,// not delivered due to timeout
    }

    /// <summary>
    /// Message not delivered reasons
    /// </summary>
    public enum MessageNotDeliveredReason
    {
        Unknown = 0,        // Unknown reason
        /// <summary>
        /// The values follow on from Unknown = 0 in declaration order, so inserting a member in the
        /// middle changes the numbers of the ones after it.
        /// </summary>
        TransmitionError,   // low level transmition problem
        Timeout,            // message deliver timeout
    }

    // Interface that each CommLogic should implement
    public interface ICommunicationLogic
    {
        #region Events

        // events fired by the comm logic for each translated state of the terminal
        event ExceptionEventHandler ExceptionEvent;

        #region State events

        event StateChangedEventHandler StateChangedEvent;
        event StateDescriptionChangedEventHandler StateDescriptionChangedEvent;

        #endregion

        #region GPS events

        event GPSDataReceivedEventHandler GPSDataReceivedEvent;

        #endregion

        #region Message events

        // events fired when a outgoing message status is updated
        event MessageSendStatusUpdatedEventHandler MessageSendStatusUpdatedEvent;
        event MessageEventHandler MessageDeliveredEvent;
        event MessageNotDeliveredEventHandler MessageNotDeliveredEvent;

        // events fired when a incoming message is received
        event MessageReceivedEventHandler MessageReceivedEvent;
        /// <summary>
        /// EGC messages arrive as text, separately from binary messages that carry an ID.
        /// </summary>
        event TextMessageReceivedEventHandler EGCMessageReceivedEvent;

        #endregion

        #region Async events

        /// <summary>
        /// ConnectionDoneEvent and ConnectionDroppedEvent report changes in the link, whereas the
        /// Async events report that an Async call has completed.
        /// </summary>
        event EventHandler ConnectionDoneEvent;
        event EventHandler ConnectionDroppedEvent;
        event EventHandler AsyncConnectionDoneEvent;
        /// <summary>
        /// Carries the ID the sent message was given, the same ID used for later status updates.
        /// </summary>
        event MessageEventHandler AsyncSendMessageDoneEvent;
        event GPSDataReceivedEventHandler AsyncGetGPSDataDoneEvent;

        #endregion

        #endregion

        #region Public properties

        /// <summary>
        /// CommLogic description
        /// </summary>
        string CommName { get; }

        /// <summary>
        /// CommLogic channels
        /// </summary>
        IList<ICommunicationChannel> CommChannels { get; }

        /// <summary>
        /// CommLogic configurations
        /// </summary>
        CommLogicConfig Config { get; }

        /// <summary>
        /// CommLogic capabilities
        /// </summary>
        CommLogicCapabilities CommCapabilities { get; }

        /// <summary>
        /// The connection state
        /// </summary>
        bool ChannelsConnected { get; }

        /// <summary>
        /// The CommLogic current state
        /// </summary>
        CommLogicState State { get; }

        /// <summary>
        /// The CommLogic current state String representation
        /// </summary>
        string StateAsString { get; }

        /// <summary>
        /// The CommLogic current state description
        /// </summary>
        string StateDescription { get; }

        #endregion

        #region Public methods

        /// <summary>
        /// Returns a String representation of a state
        /// </summary>
        /// <param name="state">State to convert</param>
        /// <returns>String representation</returns>
        string StateToString(CommLogicState state);

        /// <summary>
        /// Copy the evets handlers to another comm logic
        /// </summary>
        /// <param name="commLogic">commLogic to copy the events to</param>
        void CopyEventsHandlers(ICommunicationLogic commLogic);

        /// <summary>
        /// Close connection
        /// </summary>
        void Close();

        /// <summary>
        /// Try to connect the terminal
        /// </summary>
        void Connect();

        /// <summary>
        /// Try to disconnect the terminal
        /// </summary>
        void Disconnect();

        /// <summary>
        /// Get the GPS data
        /// </summary>
        /// <returns>GPSData read from the terminal</returns>
        GPSData GetGPSData();

        /// <summary>
        /// Send a message
        /// </summary>
        /// <param name="message">byte array containing the message to send</param>
        /// <returns>unique message ID if the message was accepted, -1 otherwise</returns>
        long SendMessage(byte[] message);

        /// <summary>
        /// Get the message delivery status of an outgoing message
        /// </summary>
        /// <param name="messageID">message ID of the outgoing message</param>
        /// <returns>MessageDeliveryStatus of the outgoing message</returns>
        MessageDeliveryStatus GetMessageDeliveryStatus(long messageID);

        /// <summary>
        /// Cancel a message being posted
        /// </summary>
        /// <param name="messageID">unique message id to cancel</param>
        /// <returns>true if the message was canceled, false otherwise</returns>
        bool CancelPostMessage(long messageID);

        /// <summary>
        /// Delete an inbox message
        /// </summary>
        /// <param name="messageID">unique message id to delete</param>
        /// <returns>true if the message was deleted, false otherwise</returns>
        bool DeleteInboxMessage(long messageID);

        /// <summary>
        /// Get my terminal Mobile to Mobile ID
        /// </summary>
        /// <returns>Mobile to Mobile ID of the asset, -1 if it could not retrive the M2M ID</returns>
        int GetMTMID();

        #endregion

        #region Asynchronous methods

        /// <summary>
        /// Async counterparts of the blocking methods; their results arrive through the Async
        /// events above and not as return values.
        /// </summary>
        void AsyncConnect();
        void AsyncGetGPSData();
        void AsyncSendMessage(byte[] message);
        /// <summary>
        /// Takes an int ID, while GetMessageDeliveryStatus and SendMessage use long.
        /// </summary>
        void AsyncGetMessageDeliveryStatus(int messageID);

        #endregion
    }
}
