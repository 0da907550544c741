#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using GALBEVIK.Communication.Channel;
using GALBEVIK.Communication.Logic.Bluebox.Commands;
using GALBEVIK.Communication.Logic.Configurations;
using GALBEVIK.Communication.Logic.Utilities;

#endregion

namespace GALBEVIK.Communication.Logic
{
    /// <summary>
    /// Enum Media
    /// </summary>
    [Serializable]
    public enum Media
    {
        /// <summary>
        /// The mini c
        /// </summary>
        MiniC = 0,
        /// <summary>
        /// The vhf
        /// </summary>
        VHF = 1,
        /// <summary>
        /// The GPRS
        /// </summary>
        GPRS = 2,
        /// <summary>
        /// The WI fi
        /// </summary>
        WiFi = 3
    };

    /// <summary>
    /// Enum MessageDeliveryStatus
    /// </summary>
    public enum MessageDeliveryStatus
    {
        /// <summary>
        /// The unknown status
        /// </summary>
        Unknowm,
        /// <summary>
        /// The waiting
        /// </summary>
        Waiting,
        /// <summary>
        /// The issued
        /// </summary>
        Issued,
        /// <summary>
        /// The delivered
        /// </summary>
        Delivered,
        /// <summary>
        /// The not delivered
        /// </summary>
        NotDelivered,
        /// <summary>
        /// The not delivered due to timeout
        /// </summary>
        NotDeliveredTimeout
    };

    /// <summary>
    /// Enum MessageNotDeliveredReason
    /// </summary>
    public enum MessageNotDeliveredReason
    {
        /// <summary>
        /// The unknown
        /// </summary>
        Unknown,
        /// <summary>
        /// The transmition error
        /// </summary>
        TransmitionError,
        /// <summary>
        /// The timeout
        /// </summary>
        Timeout
    };

    /// <summary>
    /// Enum CommLogicState
    /// </summary>
    public enum CommLogicState
    {
        /// <summary>
        /// The idle
        /// </summary>
        Idle,
        /// <summary>
        /// The connecting
        /// </summary>
        Connecting,
        /// <summary>
        /// The disconnecting
        /// </summary>
        Disconnecting,
        /// <summary>
        /// The disconnected
        /// </summary>
        Disconnected,
        /// <summary>
        /// The connected
        /// </summary>
        Connected,
        /// <summary>
        /// The getting MTMStatus
        /// </summary>
        GettingMTMStatus,
        /// <summary>
        /// The getting GPS data
        /// </summary>
        GettingGPSData,
        /// <summary>
        /// The sending message
        /// </summary>
        SendingMessage,
        /// <summary>
        /// The getting message delivery status
        /// </summary>
        GettingMessageDeliveryStatus,
        /// <summary>
        /// The getting messages delivery status
        /// </summary>
        GettingMessagesDeliveryStatus,
        /// <summary>
        /// The checking new messages
        /// </summary>
        CheckingNewMessages,
        /// <summary>
        /// The getting new message
        /// </summary>
        GettingNewMessage,
        /// <summary>
        /// The getting MTMID
        /// </summary>
        GettingMTMID,
        /// <summary>
        /// The canceling post message
        /// </summary>
        CancelingPostMessage,
        /// <summary>
        /// The deleting inbox message
        /// </summary>
        DeletingInboxMessage,
        /// <summary>
        /// The getting global software version
        /// </summary>
        GettingGlobalSoftwareVersion,
        /// <summary>
        /// The getting battery status
        /// </summary>
        GettingBatteryStatus,
        /// <summary>
        /// The getting mini c status
        /// </summary>
        GettingMiniCStatus,
        /// <summary>
        /// The getting warehouse mode reply
        /// </summary>
        GettingWarehouseModeReply,
        /// <summary>
        /// The sending warehouse mode
        /// </summary>
        SendingWarehouseMode,
        /// <summary>
        /// The sending soft software reset
        /// </summary>
        SendingSoftSoftwareReset,
        /// <summary>
        /// The sending hard software reset
        /// </summary>
        SendingHardSoftwareReset,
        /// <summary>
        /// The sending mini c reset
        /// </summary>
        SendingMiniCReset,
        /// <summary>
        /// The sending GPS reset
        /// </summary>
        SendingGPSReset,
        /// <summary>
        /// The getting position message
        /// </summary>
        GettingPositionMessage,
        /// <summary>
        /// The getting manual position message
        /// </summary>
        GettingManualPositionMessage,
        /// <summary>
        /// The sending fishnet mode
        /// </summary>
        SendingFishnetMode,
        /// <summary>
        /// The sending disable SOS state
        /// </summary>
        SendingDisableSOSState,
        /// <summary>
        /// The sending software upgrade
        /// </summary>
        SendingSoftwareUpgrade,
        /// <summary>
        /// The sending telnet command
        /// </summary>
        SendingTelnetCommand,
        /// <summary>
        /// The sending clean database position
        /// </summary>
        SendingCleanDatabasePosition,
        /// <summary>
        /// The sending clean database access
        /// </summary>
        SendingCleanDatabaseAccess,
        /// <summary>
        /// The sending clean database transmission
        /// </summary>
        SendingCleanDatabaseTransmission,
        /// <summary>
        /// The sending clean database reception
        /// </summary>
        SendingCleanDatabaseReception,
        /// <summary>
        /// The compacting records
        /// </summary>
        CompactingRecords

    };

    /// <summary>
    /// Enum CommunicationLogicExceptionReasonEnum
    /// </summary>
    public enum CommunicationLogicExceptionReasonEnum
    {
        #region General Exceptions

        /// <summary>
        /// The unknown
        /// </summary>
        [Description(@"Unknown")]
        Unknown,

        #endregion

        #region RPC Exceptions

        //RPC
        /// <summary>
        /// The RPC channel error sendind data
        /// </summary>
        [Description(@"This channel handles the RPC Communications. It's unable to send the data correctly to MTX.")]
        RPCChannelErrorSendindData,

        /// <summary>
        /// The RPC error closing connection
        /// </summary>
        [Description(@"Unable to close the RPC Communications. It's unable to release the connection correctly.")]
        RPCErrorClosingConnection,

        /// <summary>
        /// The RPC channel error starting connection
        /// </summary>
        [Description(@"Unable to start the RPC Communications.")]
        RPCChannelErrorStartingConnection,

        #endregion

        #region PPP Exceptions

        /// <summary>
        /// The PPP channel error starting connection
        /// </summary>
        [Description(@"Unable to start the PPP channel.")]
        PPPChannelErrorStartingConnection,

        /// <summary>
        /// The PPP channel configuration file error
        /// </summary>
        [Description(@"Invalid PPP configuration file.")]
        PPPChannelConfigFileError,

        /// <summary>
        /// The PPP ras device not found
        /// </summary>
        [Description(@"Ras device not found.")]
        PPPRasDeviceNotFound,

        /// <summary>
        /// The PPP error closing connection
        /// </summary>
        [Description(@"Unable to close the PPP Communications. It's unable to release the connection correctly. To
                        resolve the situation try to delete de Ras device manually.")]
        PPPErrorClosingConnection,

        /// <summary>
        /// The PPP error saving connection device hardware definitions
        /// </summary>
        [Description(@"Unable to save the hw parameters of the Ras device. This errors may cause that in the next connection attempt,
                        the connection will not be stablished. To mitigate the errors try to set the PIN code in the PPP Configuration File.")]
        PPPErrorSavingConnectionDeviceHardwareDefinitions,

        /// <summary>
        /// The PPP error starting remote connection local device or remote device unavailable
        /// </summary>
        [Description(
            @"Unable to start a PPP connection with the MTX. There are two options: unavailability of the local device (Bluetooth request is open or any other application is using the BT) or maybe the remote
                        device is work or not available. Try again in a few seconds.")]
        PPPErrorStartingRemoteConnectionLocalDeviceOrRemoteDeviceUnavailable,

        #endregion

        #region SSL Exceptions

        /// <summary>
        /// The SSL channel error starting connection
        /// </summary>
        SSLChannelErrorStartingConnection,

        /// <summary>
        /// The SSL error closing connection
        /// </summary>
        SSLErrorClosingConnection,

        /// <summary>
        /// The SSL channel error sendind data
        /// </summary>
        SSLChannelErrorSendindData,

        /// <summary>
        /// The SSL channel error receiving data
        /// </summary>
        SSLChannelErrorReceivingData,

        #endregion

        #region Bluebox Exceptions

        /// <summary>
        /// The error getting blueboxState
        /// </summary>
        [Description(@"Unable to get the MTX status")]
        ErrorGettingBlueboxState,

        /// <summary>
        /// The error getting GPS data
        /// </summary>
        [Description(@"Unable to get the Position Message from the MTX")]
        ErrorGettingGPSData,

        /// <summary>
        /// The error canceling message sending
        /// </summary>
        [Description(@"Unable to cancel the current message transmission via MiniC.")]
        ErrorCancelingMessageSending,

        /// <summary>
        /// The error getting message delivery status
        /// </summary>
        [Description(@"Unable to get the MiniC message delivery status.")]
        ErrorGettingMessageDeliveryStatus,

        /// <summary>
        /// The error sending message
        /// </summary>
        [Description(@"Unable to ")]
        ErrorSendingMessage,

        /// <summary>
        /// The error getting messages delivery status
        /// </summary>
        [Description(@"Unable to get the MiniC message delivery status.")]
        ErrorGettingMessagesDeliveryStatus,

        /// <summary>
        /// The error checking new messages
        /// </summary>
        [Description(@"Unable to check the new MiniC messages.")]
        ErrorCheckingNewMessages,

        /// <summary>
        /// The error canceling message
        /// </summary>
        [Description(@"Unable to check the new MiniC messages.")]
        ErrorCancelingMessage,

        /// <summary>
        /// The error deleting message
        /// </summary>
        [Description(@"Unable to cancel the MiniC message.")]
        ErrorDeletingMessage,

        /// <summary>
        /// The operation not suported
        /// </summary>
        [Description(@"The selected operation is not supported.")]
        OperationNotSuported,

        /// <summary>
        /// The error requesting gateway identifier
        /// </summary>
        [Description(@"Unable to get the GatewayID (MTMID).")]
        ErrorRequestingGatewayID,

        /// <summary>
        /// The error getting global software version occurred
        /// </summary>
        [Description(@"Unable to obtain the Global Software Version.")]
        ErrorGettingGlobalSoftwareVersion,

        /// <summary>
        /// The error getting battery status
        /// </summary>
        [Description(@"Unable to obtain the Battery Status.")]
        ErrorGettingBatteryStatus,

        /// <summary>
        /// The error sending ware house command
        /// </summary>
        [Description(@"Unable to send the Warehouse mode command.")]
        ErrorSendingWareHouseCommand,

        /// <summary>
        /// The error sending soft software reset command
        /// </summary>
        [Description(@"Unable to send the soft software reset command.")]
        ErrorSendingSoftSoftwareResetCommand,

        /// <summary>
        /// The error sending hard software reset command
        /// </summary>
        [Description(@"Unable to send the hard software reset command.")]
        ErrorSendingHardSoftwareResetCommand,

        /// <summary>
        /// The error sending mini c reset command
        /// </summary>
        [Description(@"Unable to send the mini-c reset command.")]
        ErrorSendingMiniCResetCommand,

        /// <summary>
        /// The error sending GPS reset command
        /// </summary>
        [Description(@"Unable to send the GPS reset command.")]
        ErrorSendingGPSResetCommand,

        /// <summary>
        /// The error getting position message
        /// </summary>
        [Description(@"Unable to send the GPS reset command.")]
        ErrorGettingPositionMessage,

        /// <summary>
        /// The error setting fishnet mode command
        /// </summary>
        [Description(@"Unable to send the Fishnet Mode command.")]
        ErrorSettingFishnetModeCommand,

        /// <summary>
        /// The error sending command to disable SOS state
        /// </summary>
        [Description(@"Unable to send the DisableSOSState command.")]
        ErrorSendingCommandToDisableSOSState,

        /// <summary>
        /// The error sending upgrade command to MTX
        /// </summary>
        [Description(@"Unable to send the Software Upgrade command.")]
        ErrorSendingUpgradeCommandToMTX,

        /// <summary>
        /// The error sending telnet command
        /// </summary>
        [Description(@"Unable to send the a TELNET command.")]
        ErrorSendingTelnetCommand,

        /// <summary>
        /// The error sending command data base clean
        /// </summary>
        [Description(@"Unable to send the Clean DB command.")]
        ErrorSendingCommandDataBaseClean,

        /// <summary>
        /// The error sending command to compress file
        /// </summary>
        [Description(@"Unable to send the Compress File command.")]
        ErrorSendingCommandToCompressFiles,

        /// <summary>
        /// The telnet authentication error
        /// </summary>
        [Description(@"Error authenticating the TELNET connection.")]
        TelnetAuthenticationError,

        /// <summary>
        /// The error reseting connection
        /// </summary>
        [Description(@"Unable to reset the connection with the MTX.")]
        ErrorResetingConnection,

        /// <summary>
        /// The error getting MiniC status
        /// </summary>
        [Description(@"Unable to get the MiniC status.")]
        ErrorGettingMiniCStatus,

        /// <summary>
        /// The PPP error ras device in use or bad configured
        /// </summary>
        [Description(@"RAS device connection is acitve or bad configured. Launch the app again.")]
        PPPErrorRasDeviceInUseOrBadConfigured,

        /// <summary>
        /// The PPP error remote device unavailable
        /// </summary>
        [Description(@"Remote device not available. Check the remote device status")]
        PPPErrorRemoteDeviceUnavailable,

        /// <summary>
        /// The PPP error in connection
        /// </summary>
        [Description(@"Ras was unable to connect with the remote device")]
        PPPErrorInConnection,

        /// <summary>
        /// The PPP error after connection testing IP
        /// </summary>
        [Description(@"Ras was unable to connect with the remote device")]
        PPPErrorAfterConnectionTestingIP,

        /// <summary>
        /// The error getting manual position message
        /// </summary>
        [Description(@"Error getting manual position message has occurred.")]
        ErrorGettingManualPositionMessage
        #endregion
    };

    /// <summary>
    /// Struct CommLogicCapabilities
    /// </summary>
    public struct CommLogicCapabilities
    {
        /// <summary>
        /// The receive GPS data
        /// </summary>
        public Boolean ReceiveGPSData;
        /// <summary>
        /// The send receive messages
        /// </summary>
        public Boolean SendReceiveMessages;
        /// <summary>
        /// The get message delivery status
        /// </summary>
        public Boolean GetMessageDeliveryStatus;
        /// <summary>
        /// The get MTMID
        /// </summary>
        public Boolean GetMTMID;
        /// <summary>
        /// The cancel post message
        /// </summary>
        public Boolean CancelPostMessage;
        /// <summary>
        /// The delete inbox message
        /// </summary>
        public Boolean DeleteInboxMessage;
        /// <summary>
        /// The receive MTM status
        /// </summary>
        public Boolean ReceiveMTMStatus;
        /// <summary>
        /// The receive global software version
        /// </summary>
        public Boolean ReceiveGlobalSoftwareVersion;
        /// <summary>
        /// The receive battery status
        /// </summary>
        public Boolean ReceiveBatteryStatus;
        /// <summary>
        /// The receive mini c status
        /// </summary>
        public bool ReceiveMiniCStatus;
        /// <summary>
        /// The send ware house mode
        /// </summary>
        public Boolean SendWarehouseMode;
        /// <summary>
        /// The send soft software reset
        /// </summary>
        public Boolean SendSoftSoftwareReset;
        /// <summary>
        /// The send hard software reset
        /// </summary>
        public Boolean SendHardSoftwareReset;
        /// <summary>
        /// The send mini c reset
        /// </summary>
        public Boolean SendMiniCReset;
        /// <summary>
        /// The send GPS reset
        /// </summary>
        public Boolean SendGPSReset;
        /// <summary>
        /// The receive position message
        /// </summary>
        public Boolean ReceivePositionMessage;
        /// <summary>
        /// The receive manual position message
        /// </summary>
        public Boolean ReceiveManualPositionMessage;
        /// <summary>
        /// The send fishnet mode
        /// </summary>
        public Boolean SendFishnetMode;
        /// <summary>
        /// The send disable SOS state
        /// </summary>
        public Boolean SendDisableSOSState;
        /// <summary>
        /// The send software upgrade
        /// </summary>
        public Boolean SendSoftwareUpgrade;
        /// <summary>
        /// The send telnet command
        /// </summary>
        public Boolean SendTelnetCommand;
        /// <summary>
        /// The send clean database position
        /// </summary>
        public Boolean SendCleanDatabasePosition;
        /// <summary>
        /// The send clean database access
        /// </summary>
        public Boolean SendCleanDatabaseAccess;
        /// <summary>
        /// The send clean database transmission
        /// </summary>
        public Boolean SendCleanDatabaseTransmission;
        /// <summary>
        /// The send clean database reception
        /// </summary>
        public Boolean SendCleanDatabaseReception;
        /// <summary>
        /// The compact records
        /// </summary>
        public Boolean CompactRecords;
    }

    /// <summary>
    /// Interface ICommunicationLogic
    /// </summary>
    public interface ICommunicationLogic
    {
        #region Events

        /// <summary>
        /// Occurs when [exception event].
        /// </summary>
        event ExceptionEventHandler ExceptionEvent;

        /// <summary>
        /// Occurs when [state changed event].
        /// </summary>
        event StateChangedEventHandler StateChangedEvent;

        /// <summary>
        /// Occurs when [state description changed event].
        /// </summary>
        event StateDescriptionChangedEventHandler StateDescriptionChangedEvent;

        /// <summary>
        /// Occurs when [MTX status received event].
        /// </summary>
        event MTXStatusReceivedEventHandler MTXStatusReceivedEvent;

        /// <summary>
        /// Occurs when [GPS data received event].
        /// </summary>
        event GPSDataReceivedEventHandler GPSDataReceivedEvent;

        /// <summary>
        /// Occurs when [message send status updated event].
        /// </summary>
        event MessageSendStatusUpdatedEventHandler MessageSendStatusUpdatedEvent;

        /// <summary>
        /// Occurs when [message delivered event].
        /// </summary>
        event MessageEventHandler MessageDeliveredEvent;

        /// <summary>
        /// Occurs when [message not delivered event].
        /// </summary>
        event MessageNotDeliveredEventHandler MessageNotDeliveredEvent;

        /// <summary>
        /// Occurs when [message received event].
        /// </summary>
        event MessageReceivedEventHandler MessageReceivedEvent;

        /// <summary>
        /// Occurs when [egc message received event].
        /// </summary>
        event TextMessageReceivedEventHandler EGCMessageReceivedEvent;

        /// <summary>
        /// Occurs when [connection done event].
        /// </summary>
        event EventHandler ConnectionDoneEvent;

        /// <summary>
        /// Occurs when [connection dropped event].
        /// </summary>
        event EventHandler ConnectionDroppedEvent;

        /// <summary>
        /// Occurs when [asynchronous connect done event].
        /// </summary>
        event EventHandler<AsyncResultEventArgs> AsyncConnectDoneEvent;

        /// <summary>
        /// Occurs when [asynchronous send message done event].
        /// </summary>
        event MessageEventHandler AsyncSendMessageDoneEvent;

        /// <summary>
        /// Occurs when [asynchronous get GPS data done event].
        /// </summary>
        event GPSDataReceivedEventHandler AsyncGetGPSDataDoneEvent;
        #endregion

        #region Properties
        /// <summary>
        /// Gets the name of the comm.
        /// </summary>
        /// <value>The name of the comm.</value>
        String CommName { get; }

        /// <summary>
        /// Gets the comm channels.
        /// </summary>
        /// <value>The comm channels.</value>
        IList<ICommunicationChannel> CommChannels { get; }

        /// <summary>
        /// Gets the configuration.
        /// </summary>
        /// <value>The configuration.</value>
        CommLogicConfig Config { get; }

        /// <summary>
        /// Gets the comm capabilities.
        /// </summary>
        /// <value>The comm capabilities.</value>
        CommLogicCapabilities CommCapabilities { get; }

        /// <summary>
        /// Gets a value indicating whether [channels connected].
        /// </summary>
        /// <value><c>true</c> if [channels connected]; otherwise, <c>false</c>.</value>
        bool ChannelsConnected { get; }

        /// <summary>
        /// Gets the state.
        /// </summary>
        /// <value>The state.</value>
        CommLogicState State { get; }

        /// <summary>
        /// Gets the state as string.
        /// </summary>
        /// <value>The state as string.</value>
        String StateAsString { get; }

        /// <summary>
        /// Gets the state description.
        /// </summary>
        /// <value>The state description.</value>
        String StateDescription { get; }
        #endregion

        #region Methods

        /// <summary>
        /// States to string.
        /// </summary>
        /// <param name="state">The state.</param>
        /// <returns>System.String.</returns>
        String StateToString(CommLogicState state);

        /// <summary>
        /// Copies the events handlers.
        /// </summary>
        /// <param name="commLogic">The comm logic.</param>
        void CopyEventsHandlers(AbstractCommLogic commLogic);

        #region Sync Methods
        /// <summary>
        /// Closes this instance.
        /// </summary>
        void Close();

        /// <summary>
        /// Connects the specified connection parameters.
        /// </summary>
        /// <param name="connParams">The connection parameters.</param>
        void Connect(ConnectionParams connParams = null);

        /// <summary>
        /// Disconnects this instance.
        /// </summary>
        void Disconnect();

        /// <summary>
        /// Gets the blueboxstatus.
        /// </summary>
        /// <returns>GALBEVIK.Communication.Logic.Bluebox.Commands.MTXStatus.</returns>
        MTXStatus GetBlueboxStatus();

        /// <summary>
        /// Gets the GPS data.
        /// </summary>
        /// <returns>GALBEVIK.Communication.Logic.Bluebox.Commands.GPSData.</returns>
        GPSData GetGPSData();

        /// <summary>
        /// Sends the message.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="address">The address.</param>
        /// <returns>Int64.</returns>
        Int64 SendMessage(byte[] message, String address = null);

        /// <summary>
        /// Gets the message delivery status.
        /// </summary>
        /// <param name="messageID">The message identifier.</param>
        /// <returns>MessageDeliveryStatus.</returns>
        MessageDeliveryStatus GetMessageDeliveryStatus(Int64 messageID);

        /// <summary>
        /// Cancels the post message.
        /// </summary>
        /// <param name="messageID">The message identifier.</param>
        /// <returns>bool.</returns>
        bool CancelPostMessage(Int64 messageID);

        /// <summary>
        /// Deletes the inbox message.
        /// </summary>
        /// <param name="messageID">The message identifier.</param>
        /// <returns>bool.</returns>
        bool DeleteInboxMessage(Int64 messageID);

        /// <summary>
        /// Gets the MTMID.
        /// </summary>
        /// <returns>int.</returns>
        int GetMTMID();
        #endregion

        #region Async Methods Delegate

        /// <summary>
        /// Asynchronously connects the specified connection parameters.
        /// </summary>
        /// <param name="connParams">The connection parameters.</param>
        void AsyncConnect(ConnectionParams connParams = null);

        /// <summary>
        /// Asynchronously gets the MTX status.
        /// </summary>
        void AsyncGetMTXStatus();

        /// <summary>
        /// Asynchronously gets the GPS data.
        /// </summary>
        void AsyncGetGPSData();

        /// <summary>
        /// Asynchronously sends the message.
        /// </summary>
        /// <param name="message">The message.</param>
        /// <param name="address">The address.</param>
        void AsyncSendMessage(byte[] message, String address = null);

        /// <summary>
        /// Asynchronously gets the message delivery status.
        /// </summary>
        /// <param name="messageID">The message identifier.</param>
        void AsyncGetMessageDeliveryStatus(int messageID);

        /// <summary>
        /// Asynchronously gets the battery status.
        /// </summary>
        void AsyncGetBatteryStatus();

        /// <summary>
        /// Asynchronously gets the mini c status.
        /// </summary>
        void AsyncGetMiniCStatus();
        #endregion
        #endregion
    }
}
