#region Using Directives

using System;
using GALBEVIK.Communication.Logic.Bluebox.Commands;

#endregion

namespace GALBEVIK.Communication.Logic
{
    /// <summary>
    /// Delegate MessageNotDeliveredEventHandler
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="msgID">The message identifier.</param>
    /// <param name="notDelReason">The not delivered reason.</param>
    public delegate void MessageNotDeliveredEventHandler(object sender, Int64 msgID,
        MessageNotDeliveredReason notDelReason);

    /// <summary>
    /// Delegate MessageReceivedEventHandler
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="messageID">The message identifier.</param>
    /// <param name="message">The message.</param>
    public delegate void MessageReceivedEventHandler(object sender, Int64 messageID, byte[] message);

    /// <summary>
    /// Delegate TextMessageReceivedEventHandler
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="message">The message.</param>
    public delegate void TextMessageReceivedEventHandler(object sender, String message);

    /// <summary>
    /// Delegate MessageSendStatusUpdatedEventHandler
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="msgID">The MSG identifier.</param>
    /// <param name="status">The status.</param>
    public delegate void MessageSendStatusUpdatedEventHandler(object sender, Int64 msgID, MessageDeliveryStatus status);

    /// <summary>
    /// Delegate MessageEventHandler
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="msgID">The message identifier.</param>
    public delegate void MessageEventHandler(object sender, Int64 msgID);

    /// <summary>
    /// Delegate MTXStatusReceivedEventHandler
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="status">The status.</param>
    public delegate void MTXStatusReceivedEventHandler(object sender, MTXStatus status);

    /// <summary>
    /// Delegate GPSDataReceivedEventHandler
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="gpsData">The gps data.</param>
    public delegate void GPSDataReceivedEventHandler(object sender, GPSData gpsData);

    /// <summary>
    /// Delegate StateChangedEventHandler
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="state">The state.</param>
    public delegate void StateChangedEventHandler(object sender, CommLogicState state);

    /// <summary>
    /// Delegate StateDescriptionChangedEventHandler
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="stateDescription">The state description.</param>
    public delegate void StateDescriptionChangedEventHandler(object sender, String stateDescription);

    /// <summary>
    /// Delegate ExceptionEventHandler
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="state">The state.</param>
    /// <param name="ex">The ex.</param>
    public delegate void ExceptionEventHandler(object sender, CommLogicState state, Exception ex,
        CommunicationLogicExceptionReasonEnum exceptionReasonEnum);


    /// <summary>
    /// Delegate BatteryStatusReceivedEventHandler
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="batteryStatus">The batteryStatus.</param>
    public delegate void BatteryStatusReceivedEventHandler(object sender, BatteryData batteryStatus);

    /// <summary>
    /// Delegate GlobalSoftwareVersionReceivedEventHandler
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="globalSoftwareVersion">The globalSoftwareVersion.</param>
    public delegate void GlobalSoftwareVersionReceivedEventHandler(object sender,
        GlobalSoftwareVersion globalSoftwareVersion);

    /// <summary>
    /// Delegate MiniCStatusReceivedEventHandler
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="miniCStatus">The miniCStatus.</param>
    public delegate void MiniCStatusReceivedEventHandler(object sender, MiniCData miniCStatus);

    /// <summary>
    /// Delegate WarehouseModeReplyReceivedEventHandler
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="commandResult">The commandResult.</param>
    public delegate void WarehouseModeReplyReceivedEventHandler(object sender, String commandResult);

    /// <summary>
    /// Delegate SoftSoftwareResetReplyReceivedEventHandler
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="commandResult">The commandResult.</param>
    public delegate void SoftSoftwareResetReplyReceivedEventHandler(object sender, String commandResult);

    /// <summary>
    /// Delegate HardSoftwareResetReplyReceivedEventHandler
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="commandResult">The commandResult.</param>
    public delegate void HardSoftwareResetReplyReceivedEventHandler(object sender, String commandResult);

    /// <summary>
    /// Delegate MiniCResetReplyReceivedEventHandler
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="commandResult">The commandResult.</param>
    public delegate void MiniCResetReplyReceivedEventHandler(object sender, String commandResult);

    /// <summary>
    /// Delegate GPSResetReplyReceivedEventHandler
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="commandResult">The commandResult.</param>
    public delegate void GPSResetReplyReceivedEventHandler(object sender, String commandResult);

    /// <summary>
    /// Delegate FishnetModeReplyReceivedEventHandler
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="commandResult">The commandResult.</param>
    public delegate void FishnetModeReplyReceivedEventHandler(object sender, String commandResult);

    /// <summary>
    /// Delegate DisableSOSStateReplyReceivedEventHandler
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="commandResult">The commandResult.</param>
    public delegate void DisableSOSStateReplyReceivedEventHandler(object sender, String commandResult);

    /// <summary>
    /// Delegate SoftwareUpgradeReceivedEventHandler
    /// </summary>
    /// <param name="sender">The sender.</param>
    public delegate void SoftwareUpgradeReceivedEventHandler(object sender);

    /// <summary>
    /// Delegate SendTelnetCommandReceiveEventHandler
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="commandResult">The commandResult.</param>
    public delegate void SendTelnetCommandReceiveEventHandler(object sender, String commandResult);

    /// <summary>
    /// Delegate CleanDatabasePositionCommandReceiveEventHandler
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="commandResult">The commandResult.</param>
    public delegate void CleanDatabasePositionCommandReceiveEventHandler(object sender, String commandResult);

    /// <summary>
    /// Delegate CleanDatabaseAccessCommandReceiveEventHandler
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="commandResult">The commandResult.</param>
    public delegate void CleanDatabaseAccessCommandReceiveEventHandler(object sender, String commandResult);

    /// <summary>
    /// Delegate CleanDatabaseTrasmissionCommandReceiveEventHandler
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="commandResult">The commandResult.</param>
    public delegate void CleanDatabaseTrasmissionCommandReceiveEventHandler(object sender, String commandResult);

    /// <summary>
    /// Delegate CleanDatabaseReceptionCommandReceiveEventHandler
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="commandResult">The commandResult.</param>
    public delegate void CleanDatabaseReceptionCommandReceiveEventHandler(object sender, String commandResult);

    /// <summary>
    /// Delegate CompressRecordCommandReceivedEventHandler
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="recordType">Type of the record.</param>
    public delegate void CompressRecordCommandReceivedEventHandler(object sender, RecordType recordType);

    /// <summary>
    /// Delegate PositionReplyReceivedEventHandler
    /// </summary>
    /// <param name="sender">The sender.</param>
    /// <param name="commandResult">The commandResult.</param>
    public delegate void PositionReplyReceivedEventHandler(object sender, String commandResult);
}
