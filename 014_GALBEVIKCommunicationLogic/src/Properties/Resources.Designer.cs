namespace GALBEVIK.Communication.Logic.Properties {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("GALBEVIK.Communication.Logic.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Analysing the state of {0} sent messages...
        /// </summary>
        internal static string BBAnalyseNMessages {
            get {
                return ResourceManager.GetString("BBAnalyseNMessages", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancelling expired message {0}...
        /// </summary>
        internal static string BBCancelingExpiredMsg {
            get {
                return ResourceManager.GetString("BBCancelingExpiredMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Canceling expired message: OK.
        /// </summary>
        internal static string BBCancelingExpiredMsgDone {
            get {
                return ResourceManager.GetString("BBCancelingExpiredMsgDone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Canceling expired message: error.
        /// </summary>
        internal static string BBCancelingExpiredMsgError {
            get {
                return ResourceManager.GetString("BBCancelingExpiredMsgError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Cancelling message {0}...
        /// </summary>
        internal static string BBCancelingMessage {
            get {
                return ResourceManager.GetString("BBCancelingMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Checking new messages...
        /// </summary>
        internal static string BBCheckingNewMessages {
            get {
                return ResourceManager.GetString("BBCheckingNewMessages", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Checking new messages: OK.
        /// </summary>
        internal static string BBCheckingNewMessagesDone {
            get {
                return ResourceManager.GetString("BBCheckingNewMessagesDone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The connection to {0} was dropped.
        /// </summary>
        internal static string BBConnDropped {
            get {
                return ResourceManager.GetString("BBConnDropped", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Deleting message {0}...
        /// </summary>
        internal static string BBDeletingMessage {
            get {
                return ResourceManager.GetString("BBDeletingMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Deleting message: OK.
        /// </summary>
        internal static string BBDeletingMessageDone {
            get {
                return ResourceManager.GetString("BBDeletingMessageDone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Deserialize GPS message: error.
        /// </summary>
        internal static string BBDeserializeGPSMsgError {
            get {
                return ResourceManager.GetString("BBDeserializeGPSMsgError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Deserialize global software version message: error.
        /// </summary>
        internal static string BBDeserializeGlobalSoftwareVersionMsgError {
            get {
                return ResourceManager.GetString("BBDeserializeGlobalSoftwareVersionMsgError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Deserialize message: error.
        /// </summary>
        internal static string BBDeserializeMsgError {
            get {
                return ResourceManager.GetString("BBDeserializeMsgError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Deserialize message resp: error.
        /// </summary>
        internal static string BBDeserializeMsgRespError {
            get {
                return ResourceManager.GetString("BBDeserializeMsgRespError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Ending communications with {0}...
        /// </summary>
        internal static string BBEndComm {
            get {
                return ResourceManager.GetString("BBEndComm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error ending communications with {0}.
        /// </summary>
        internal static string BBEndCommError {
            get {
                return ResourceManager.GetString("BBEndCommError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Communications with {0} ended.
        /// </summary>
        internal static string BBEndCommOk {
            get {
                return ResourceManager.GetString("BBEndCommOk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error starting communications with {0}.
        /// </summary>
        internal static string BBErroInitCommLogic {
            get {
                return ResourceManager.GetString("BBErroInitCommLogic", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error testing PPP connection.
        /// </summary>
        internal static string BBErrorTestingPPPConnection {
            get {
                return ResourceManager.GetString("BBErrorTestingPPPConnection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Get message delivery status: OK.
        /// </summary>
        internal static string BBGetMsgDeliveryStatusOk {
            get {
                return ResourceManager.GetString("BBGetMsgDeliveryStatusOk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Getting battery status...
        /// </summary>
        internal static string BBGettingBatteryStatus {
            get {
                return ResourceManager.GetString("BBGettingBatteryStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Getting battery status: OK.
        /// </summary>
        internal static string BBGettingBatteryStatusOK {
            get {
                return ResourceManager.GetString("BBGettingBatteryStatusOK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Getting GPS data...
        /// </summary>
        internal static string BBGettingGPSData {
            get {
                return ResourceManager.GetString("BBGettingGPSData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Getting GPS data: OK.
        /// </summary>
        internal static string BBGettingGPSDataOk {
            get {
                return ResourceManager.GetString("BBGettingGPSDataOk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Getting global software version...
        /// </summary>
        internal static string BBGettingGlobalSoftwareVersion {
            get {
                return ResourceManager.GetString("BBGettingGlobalSoftwareVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Getting global software version: OK.
        /// </summary>
        internal static string BBGettingGlobalSoftwareVersionOk {
            get {
                return ResourceManager.GetString("BBGettingGlobalSoftwareVersionOk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Getting the terminal ID from {0}...
        /// </summary>
        internal static string BBGettingMTMID {
            get {
                return ResourceManager.GetString("BBGettingMTMID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Terminal ID {0} read from {1}.
        /// </summary>
        internal static string BBGettingMTMIDDone {
            get {
                return ResourceManager.GetString("BBGettingMTMIDDone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Getting MTM status...
        /// </summary>
        internal static string BBGettingMTMStatus {
            get {
                return ResourceManager.GetString("BBGettingMTMStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Getting MTM status: OK.
        /// </summary>
        internal static string BBGettingMTMStatusOk {
            get {
                return ResourceManager.GetString("BBGettingMTMStatusOk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Getting manual position message: error.
        /// </summary>
        internal static string BBGettingManualPositionMessageError {
            get {
                return ResourceManager.GetString("BBGettingManualPositionMessageError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Getting manual position message: OK.
        /// </summary>
        internal static string BBGettingManualPositionMessageOK {
            get {
                return ResourceManager.GetString("BBGettingManualPositionMessageOK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Getting message...
        /// </summary>
        internal static string BBGettingMessage {
            get {
                return ResourceManager.GetString("BBGettingMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Getting message: OK.
        /// </summary>
        internal static string BBGettingMessageDone {
            get {
                return ResourceManager.GetString("BBGettingMessageDone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Getting message: error.
        /// </summary>
        internal static string BBGettingMessageError {
            get {
                return ResourceManager.GetString("BBGettingMessageError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Getting MiniC status...
        /// </summary>
        internal static string BBGettingMiniCStatus {
            get {
                return ResourceManager.GetString("BBGettingMiniCStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Getting Mini C status: OK.
        /// </summary>
        internal static string BBGettingMiniCStatusOK {
            get {
                return ResourceManager.GetString("BBGettingMiniCStatusOK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Getting message delivery status...
        /// </summary>
        internal static string BBGettingMsgDeliveryStatus {
            get {
                return ResourceManager.GetString("BBGettingMsgDeliveryStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Getting messages delivery status...
        /// </summary>
        internal static string BBGettingMsgsDeliveryStatus {
            get {
                return ResourceManager.GetString("BBGettingMsgsDeliveryStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Getting messages delivery status: OK.
        /// </summary>
        internal static string BBGettingMsgsDeliveryStatusDone {
            get {
                return ResourceManager.GetString("BBGettingMsgsDeliveryStatusDone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Getting position message: error.
        /// </summary>
        internal static string BBGettingPositionMessageError {
            get {
                return ResourceManager.GetString("BBGettingPositionMessageError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Getting position message: OK.
        /// </summary>
        internal static string BBGettingPositionMessageOK {
            get {
                return ResourceManager.GetString("BBGettingPositionMessageOK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Starting communications with {0}...
        /// </summary>
        internal static string BBInitComm {
            get {
                return ResourceManager.GetString("BBInitComm", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Communications with {0} started.
        /// </summary>
        internal static string BBInitCommOk {
            get {
                return ResourceManager.GetString("BBInitCommOk", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Message canceled.
        /// </summary>
        internal static string BBMessageCanceled {
            get {
                return ResourceManager.GetString("BBMessageCanceled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Message sent.
        /// </summary>
        internal static string BBMsgSended {
            get {
                return ResourceManager.GetString("BBMsgSended", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Bluebox.
        /// </summary>
        internal static string BBName {
            get {
                return ResourceManager.GetString("BBName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Parsing battery status message: error.
        /// </summary>
        internal static string BBParsingBatteryStatusMsgError {
            get {
                return ResourceManager.GetString("BBParsingBatteryStatusMsgError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Parsing mtm status message: error.
        /// </summary>
        internal static string BBParsingMtmStatusMsgError {
            get {
                return ResourceManager.GetString("BBParsingMtmStatusMsgError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to The Bluebox answered with an error.
        /// </summary>
        internal static string BBResponseError {
            get {
                return ResourceManager.GetString("BBResponseError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sending GPS reset: OK.
        /// </summary>
        internal static string BBSendingGPSResetOK {
            get {
                return ResourceManager.GetString("BBSendingGPSResetOK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sending hard software reset: OK.
        /// </summary>
        internal static string BBSendingHardSoftwareResetOK {
            get {
                return ResourceManager.GetString("BBSendingHardSoftwareResetOK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sending Mini C reset: OK.
        /// </summary>
        internal static string BBSendingMiniCResetOK {
            get {
                return ResourceManager.GetString("BBSendingMiniCResetOK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sending message...
        /// </summary>
        internal static string BBSendingMsg {
            get {
                return ResourceManager.GetString("BBSendingMsg", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sending SOS state disable: error.
        /// </summary>
        internal static string BBSendingSOSStateDisableError {
            get {
                return ResourceManager.GetString("BBSendingSOSStateDisableError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sending SOS state disable: OK.
        /// </summary>
        internal static string BBSendingSOSStateDisableOK {
            get {
                return ResourceManager.GetString("BBSendingSOSStateDisableOK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sending soft software reset: OK.
        /// </summary>
        internal static string BBSendingSoftSoftwareResetOK {
            get {
                return ResourceManager.GetString("BBSendingSoftSoftwareResetOK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sending warehouse mode: OK.
        /// </summary>
        internal static string BBSendingWarehouseModeOK {
            get {
                return ResourceManager.GetString("BBSendingWarehouseModeOK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Serialize message: error.
        /// </summary>
        internal static string BBSerializeMsgError {
            get {
                return ResourceManager.GetString("BBSerializeMsgError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sending clean database command: error.
        /// </summary>
        internal static string BBStateSendingCleanDatabaseCommandError {
            get {
                return ResourceManager.GetString("BBStateSendingCleanDatabaseCommandError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sending clean database command: OK.
        /// </summary>
        internal static string BBStateSendingCleanDatabaseCommandOK {
            get {
                return ResourceManager.GetString("BBStateSendingCleanDatabaseCommandOK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sending compress file command: error.
        /// </summary>
        internal static string BBStateSendingCompressFileCommandError {
            get {
                return ResourceManager.GetString("BBStateSendingCompressFileCommandError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sending compress file command: OK.
        /// </summary>
        internal static string BBStateSendingCompressFileCommandOK {
            get {
                return ResourceManager.GetString("BBStateSendingCompressFileCommandOK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sending MTX upgrade command: error.
        /// </summary>
        internal static string BBStateSendingMTXUpgradeCommandError {
            get {
                return ResourceManager.GetString("BBStateSendingMTXUpgradeCommandError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sending MTX upgrade command: OK.
        /// </summary>
        internal static string BBStateSendingMTXUpgradeCommandOK {
            get {
                return ResourceManager.GetString("BBStateSendingMTXUpgradeCommandOK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sending telnet command: error.
        /// </summary>
        internal static string BBStateSendingTelnetCommandError {
            get {
                return ResourceManager.GetString("BBStateSendingTelnetCommandError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sending telnet command: OK.
        /// </summary>
        internal static string BBStateSendingTelnetCommandOK {
            get {
                return ResourceManager.GetString("BBStateSendingTelnetCommandOK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Telnet auth: OK.
        /// </summary>
        internal static string BBTelnetAuthDone {
            get {
                return ResourceManager.GetString("BBTelnetAuthDone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Telnet auth: error.
        /// </summary>
        internal static string BBTelnetAuthError {
            get {
                return ResourceManager.GetString("BBTelnetAuthError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Telnet starting auth.
        /// </summary>
        internal static string BBTelnetStartingAuth {
            get {
                return ResourceManager.GetString("BBTelnetStartingAuth", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Reconnection failed.
        /// </summary>
        internal static string BBTryToReconnectFail {
            get {
                return ResourceManager.GetString("BBTryToReconnectFail", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Waiting battery status...
        /// </summary>
        internal static string BBWaitingBatteryStatus {
            get {
                return ResourceManager.GetString("BBWaitingBatteryStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Waiting fishnet mode reply...
        /// </summary>
        internal static string BBWaitingFishnetModeReply {
            get {
                return ResourceManager.GetString("BBWaitingFishnetModeReply", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Waiting for database clean reply...
        /// </summary>
        internal static string BBWaitingForDatabaseCleanReply {
            get {
                return ResourceManager.GetString("BBWaitingForDatabaseCleanReply", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Waiting GPS data...
        /// </summary>
        internal static string BBWaitingGPSData {
            get {
                return ResourceManager.GetString("BBWaitingGPSData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Waiting GPS reset reply...
        /// </summary>
        internal static string BBWaitingGPSResetReply {
            get {
                return ResourceManager.GetString("BBWaitingGPSResetReply", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Waiting global software version...
        /// </summary>
        internal static string BBWaitingGlobalSoftwareVersion {
            get {
                return ResourceManager.GetString("BBWaitingGlobalSoftwareVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Waiting hard software reset reply...
        /// </summary>
        internal static string BBWaitingHardSoftwareResetReply {
            get {
                return ResourceManager.GetString("BBWaitingHardSoftwareResetReply", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Waiting MTM status...
        /// </summary>
        internal static string BBWaitingMTMStatus {
            get {
                return ResourceManager.GetString("BBWaitingMTMStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Waiting manual position reply...
        /// </summary>
        internal static string BBWaitingManualPositionReply {
            get {
                return ResourceManager.GetString("BBWaitingManualPositionReply", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Waiting message response...
        /// </summary>
        internal static string BBWaitingMessageResponse {
            get {
                return ResourceManager.GetString("BBWaitingMessageResponse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Waiting MiniC reset reply...
        /// </summary>
        internal static string BBWaitingMiniCResetReply {
            get {
                return ResourceManager.GetString("BBWaitingMiniCResetReply", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Waiting MiniC status...
        /// </summary>
        internal static string BBWaitingMiniCStatus {
            get {
                return ResourceManager.GetString("BBWaitingMiniCStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Waiting message delivery status...
        /// </summary>
        internal static string BBWaitingMsgDeliveryStatus {
            get {
                return ResourceManager.GetString("BBWaitingMsgDeliveryStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Waiting position reply...
        /// </summary>
        internal static string BBWaitingPositionReply {
            get {
                return ResourceManager.GetString("BBWaitingPositionReply", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Waiting SOS state disable reply...
        /// </summary>
        internal static string BBWaitingSOSStateDisableReply {
            get {
                return ResourceManager.GetString("BBWaitingSOSStateDisableReply", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Waiting set warehouse mode reply...
        /// </summary>
        internal static string BBWaitingSetWarehouseModeReply {
            get {
                return ResourceManager.GetString("BBWaitingSetWarehouseModeReply", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Waiting soft software reset reply...
        /// </summary>
        internal static string BBWaitingSoftSoftwareResetReply {
            get {
                return ResourceManager.GetString("BBWaitingSoftSoftwareResetReply", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Waiting to file compresion completion...
        /// </summary>
        internal static string BBWaitingToFileCompresionCompletion {
            get {
                return ResourceManager.GetString("BBWaitingToFileCompresionCompletion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to CCI.
        /// </summary>
        internal static string CCIName {
            get {
                return ResourceManager.GetString("CCIName", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to No communication media available.
        /// </summary>
        internal static string NoCommunicationMedia {
            get {
                return ResourceManager.GetString("NoCommunicationMedia", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Checking new messages...
        /// </summary>
        internal static string StateCheckingNewMessages {
            get {
                return ResourceManager.GetString("StateCheckingNewMessages", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Connected.
        /// </summary>
        internal static string StateConnected {
            get {
                return ResourceManager.GetString("StateConnected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Connecting...
        /// </summary>
        internal static string StateConnecting {
            get {
                return ResourceManager.GetString("StateConnecting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Deleting message...
        /// </summary>
        internal static string StateDeletingMessage {
            get {
                return ResourceManager.GetString("StateDeletingMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Disconnected.
        /// </summary>
        internal static string StateDisconnected {
            get {
                return ResourceManager.GetString("StateDisconnected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Disconnecting...
        /// </summary>
        internal static string StateDisconnecting {
            get {
                return ResourceManager.GetString("StateDisconnecting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Getting GPS data...
        /// </summary>
        internal static string StateGettingGPSData {
            get {
                return ResourceManager.GetString("StateGettingGPSData", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Getting global software version...
        /// </summary>
        internal static string StateGettingGlobalSoftwareVersion {
            get {
                return ResourceManager.GetString("StateGettingGlobalSoftwareVersion", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Getting terminal ID...
        /// </summary>
        internal static string StateGettingMTMID {
            get {
                return ResourceManager.GetString("StateGettingMTMID", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Getting manual position message...
        /// </summary>
        internal static string StateGettingManualPositionMessage {
            get {
                return ResourceManager.GetString("StateGettingManualPositionMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Getting message delivery status...
        /// </summary>
        internal static string StateGettingMessageDeliveryStatus {
            get {
                return ResourceManager.GetString("StateGettingMessageDeliveryStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Getting messages delivery status...
        /// </summary>
        internal static string StateGettingMessagesDeliveryStatus {
            get {
                return ResourceManager.GetString("StateGettingMessagesDeliveryStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Getting new message...
        /// </summary>
        internal static string StateGettingNewMessage {
            get {
                return ResourceManager.GetString("StateGettingNewMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Getting position message...
        /// </summary>
        internal static string StateGettingPositionMessage {
            get {
                return ResourceManager.GetString("StateGettingPositionMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sending clean database command...
        /// </summary>
        internal static string StateSendingCleanDatabaseCommand {
            get {
                return ResourceManager.GetString("StateSendingCleanDatabaseCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sending compact records command...
        /// </summary>
        internal static string StateSendingCompactRecordsCommand {
            get {
                return ResourceManager.GetString("StateSendingCompactRecordsCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sending compress file command...
        /// </summary>
        internal static string StateSendingCompressFileCommand {
            get {
                return ResourceManager.GetString("StateSendingCompressFileCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sending disable SOS state mode...
        /// </summary>
        internal static string StateSendingDisableSOSStateMode {
            get {
                return ResourceManager.GetString("StateSendingDisableSOSStateMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sending fishnet mode...
        /// </summary>
        internal static string StateSendingFishnetMode {
            get {
                return ResourceManager.GetString("StateSendingFishnetMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sending GPS reset...
        /// </summary>
        internal static string StateSendingGPSReset {
            get {
                return ResourceManager.GetString("StateSendingGPSReset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sending hard software reset...
        /// </summary>
        internal static string StateSendingHardSoftwareReset {
            get {
                return ResourceManager.GetString("StateSendingHardSoftwareReset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sending MTX upgrade command...
        /// </summary>
        internal static string StateSendingMTXUpgradeCommand {
            get {
                return ResourceManager.GetString("StateSendingMTXUpgradeCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sending message...
        /// </summary>
        internal static string StateSendingMessage {
            get {
                return ResourceManager.GetString("StateSendingMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sending MiniC reset...
        /// </summary>
        internal static string StateSendingMiniCReset {
            get {
                return ResourceManager.GetString("StateSendingMiniCReset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sending SOS state disable...
        /// </summary>
        internal static string StateSendingSOSStateDisable {
            get {
                return ResourceManager.GetString("StateSendingSOSStateDisable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sending soft software reset...
        /// </summary>
        internal static string StateSendingSoftSoftwareReset {
            get {
                return ResourceManager.GetString("StateSendingSoftSoftwareReset", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sending telnet command...
        /// </summary>
        internal static string StateSendingTelnetCommand {
            get {
                return ResourceManager.GetString("StateSendingTelnetCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sending warehouse mode...
        /// </summary>
        internal static string StateSendingWarehouseMode {
            get {
                return ResourceManager.GetString("StateSendingWarehouseMode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Checking new messages: error.
        /// </summary>
        internal static string BBCheckingNewMessagesError {
            get {
                return ResourceManager.GetString("BBCheckingNewMessagesError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Not connected to {0}: the operation is not possible.
        /// </summary>
        internal static string BBDisconnectedInvalidOperation {
            get {
                return ResourceManager.GetString("BBDisconnectedInvalidOperation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error cancelling the message.
        /// </summary>
        internal static string BBErrorCancelingMessage {
            get {
                return ResourceManager.GetString("BBErrorCancelingMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error deleting the message.
        /// </summary>
        internal static string BBErrorDeletingMessage {
            get {
                return ResourceManager.GetString("BBErrorDeletingMessage", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Getting battery status: error.
        /// </summary>
        internal static string BBGetBatteryStatusError {
            get {
                return ResourceManager.GetString("BBGetBatteryStatusError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Getting MiniC status: error.
        /// </summary>
        internal static string BBGetMiniCStatusError {
            get {
                return ResourceManager.GetString("BBGetMiniCStatusError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Getting message delivery status: error.
        /// </summary>
        internal static string BBGetMsgDeliveryStatusError {
            get {
                return ResourceManager.GetString("BBGetMsgDeliveryStatusError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Getting GPS data: error.
        /// </summary>
        internal static string BBGettingGPSDataError {
            get {
                return ResourceManager.GetString("BBGettingGPSDataError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Getting global software version: error.
        /// </summary>
        internal static string BBGettingGlobalSoftwareVersionError {
            get {
                return ResourceManager.GetString("BBGettingGlobalSoftwareVersionError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Error getting the terminal ID from {0}.
        /// </summary>
        internal static string BBGettingMTMIDError {
            get {
                return ResourceManager.GetString("BBGettingMTMIDError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Getting MTM status: error.
        /// </summary>
        internal static string BBGettingMTMStatusError {
            get {
                return ResourceManager.GetString("BBGettingMTMStatusError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Getting messages delivery status: error.
        /// </summary>
        internal static string BBGettingMsgsDeliveryStatusError {
            get {
                return ResourceManager.GetString("BBGettingMsgsDeliveryStatusError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sending fishnet mode: error.
        /// </summary>
        internal static string BBSendingFishnetModeError {
            get {
                return ResourceManager.GetString("BBSendingFishnetModeError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sending fishnet mode: OK.
        /// </summary>
        internal static string BBSendingFishnetModeOK {
            get {
                return ResourceManager.GetString("BBSendingFishnetModeOK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sending GPS reset: error.
        /// </summary>
        internal static string BBSendingGPSError {
            get {
                return ResourceManager.GetString("BBSendingGPSError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sending hard software reset: error.
        /// </summary>
        internal static string BBSendingHardSoftwareResetError {
            get {
                return ResourceManager.GetString("BBSendingHardSoftwareResetError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sending MiniC reset: error.
        /// </summary>
        internal static string BBSendingMiniResetError {
            get {
                return ResourceManager.GetString("BBSendingMiniResetError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sending message: error.
        /// </summary>
        internal static string BBSendingMsgError {
            get {
                return ResourceManager.GetString("BBSendingMsgError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sending soft software reset: error.
        /// </summary>
        internal static string BBSendingSoftSoftwareResetError {
            get {
                return ResourceManager.GetString("BBSendingSoftSoftwareResetError", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Sending warehouse mode: error.
        /// </summary>
        internal static string BBSendingWarehouseModeError {
            get {
                return ResourceManager.GetString("BBSendingWarehouseModeError", resourceCulture);
            }
        }
    }
}
