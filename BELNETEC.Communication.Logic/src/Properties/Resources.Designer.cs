namespace GALBEVIK.Communication.Logic.Properties {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "4.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal partial class Resources {
        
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
        
        internal static string BBAnalyseNMessages {
            get {
                return ResourceManager.GetString("BBAnalyseNMessages", resourceCulture);
            }
        }
        
        internal static string BBCancelingExpiredMsg {
            get {
                return ResourceManager.GetString("BBCancelingExpiredMsg", resourceCulture);
            }
        }
        
        internal static string BBCancelingExpiredMsgDone {
            get {
                return ResourceManager.GetString("BBCancelingExpiredMsgDone", resourceCulture);
            }
        }
        
        internal static string BBCancelingExpiredMsgError {
            get {
                return ResourceManager.GetString("BBCancelingExpiredMsgError", resourceCulture);
            }
        }
        
        internal static string BBCancelingMessage {
            get {
                return ResourceManager.GetString("BBCancelingMessage", resourceCulture);
            }
        }
        
        internal static string BBCheckingNewMessages {
            get {
                return ResourceManager.GetString("BBCheckingNewMessages", resourceCulture);
            }
        }
        
        internal static string BBCheckingNewMessagesDone {
            get {
                return ResourceManager.GetString("BBCheckingNewMessagesDone", resourceCulture);
            }
        }
        
        internal static string BBCheckingNewMessagesError {
            get {
                return ResourceManager.GetString("BBCheckingNewMessagesError", resourceCulture);
            }
        }
        
        internal static string BBConnDropped {
            get {
                return ResourceManager.GetString("BBConnDropped", resourceCulture);
            }
        }
        
        internal static string BBDeletingMessage {
            get {
                return ResourceManager.GetString("BBDeletingMessage", resourceCulture);
            }
        }
        
        internal static string BBDeletingMessageDone {
            get {
                return ResourceManager.GetString("BBDeletingMessageDone", resourceCulture);
            }
        }
        
        internal static string BBDeserializeGPSMsgError {
            get {
                return ResourceManager.GetString("BBDeserializeGPSMsgError", resourceCulture);
            }
        }
        
        internal static string BBDeserializeMsgError {
            get {
                return ResourceManager.GetString("BBDeserializeMsgError", resourceCulture);
            }
        }
        
        internal static string BBDeserializeMsgRespError {
            get {
                return ResourceManager.GetString("BBDeserializeMsgRespError", resourceCulture);
            }
        }
        
        internal static string BBDisconnectedInvalidOperation {
            get {
                return ResourceManager.GetString("BBDisconnectedInvalidOperation", resourceCulture);
            }
        }
        
        internal static string BBEndComm {
            get {
                return ResourceManager.GetString("BBEndComm", resourceCulture);
            }
        }
        
        internal static string BBEndCommError {
            get {
                return ResourceManager.GetString("BBEndCommError", resourceCulture);
            }
        }
        
        internal static string BBEndCommOk {
            get {
                return ResourceManager.GetString("BBEndCommOk", resourceCulture);
            }
        }
        
        internal static string BBErroInitCommLogic {
            get {
                return ResourceManager.GetString("BBErroInitCommLogic", resourceCulture);
            }
        }
        
        internal static string BBErrorCancelingMessage {
            get {
                return ResourceManager.GetString("BBErrorCancelingMessage", resourceCulture);
            }
        }
        
        internal static string BBErrorDeletingMessage {
            get {
                return ResourceManager.GetString("BBErrorDeletingMessage", resourceCulture);
            }
        }
        
        internal static string BBErrorTestingPPPConnection {
            get {
                return ResourceManager.GetString("BBErrorTestingPPPConnection", resourceCulture);
            }
        }
        
        internal static string BBGetMsgDeliveryStatusError {
            get {
                return ResourceManager.GetString("BBGetMsgDeliveryStatusError", resourceCulture);
            }
        }
        
        internal static string BBGetMsgDeliveryStatusOk {
            get {
                return ResourceManager.GetString("BBGetMsgDeliveryStatusOk", resourceCulture);
            }
        }
        
        internal static string BBGettingGPSData {
            get {
                return ResourceManager.GetString("BBGettingGPSData", resourceCulture);
            }
        }
        
        internal static string BBGettingGPSDataErro {
            get {
                return ResourceManager.GetString("BBGettingGPSDataErro", resourceCulture);
            }
        }
        
        internal static string BBGettingGPSDataOk {
            get {
                return ResourceManager.GetString("BBGettingGPSDataOk", resourceCulture);
            }
        }
        
        internal static string BBGettingMessage {
            get {
                return ResourceManager.GetString("BBGettingMessage", resourceCulture);
            }
        }
        
        internal static string BBGettingMessageDone {
            get {
                return ResourceManager.GetString("BBGettingMessageDone", resourceCulture);
            }
        }
        
        internal static string BBGettingMessageError {
            get {
                return ResourceManager.GetString("BBGettingMessageError", resourceCulture);
            }
        }
        
        internal static string BBGettingMsgDeliveryStatus {
            get {
                return ResourceManager.GetString("BBGettingMsgDeliveryStatus", resourceCulture);
            }
        }
        
        internal static string BBGettingMsgsDeliveryStatus {
            get {
                return ResourceManager.GetString("BBGettingMsgsDeliveryStatus", resourceCulture);
            }
        }
        
        internal static string BBGettingMsgsDeliveryStatusDone {
            get {
                return ResourceManager.GetString("BBGettingMsgsDeliveryStatusDone", resourceCulture);
            }
        }
        
        internal static string BBGettingMsgsDeliveryStatusError {
            get {
                return ResourceManager.GetString("BBGettingMsgsDeliveryStatusError", resourceCulture);
            }
        }
        
        internal static string BBGettingMTMID {
            get {
                return ResourceManager.GetString("BBGettingMTMID", resourceCulture);
            }
        }
        
        internal static string BBGettingMTMIDDone {
            get {
                return ResourceManager.GetString("BBGettingMTMIDDone", resourceCulture);
            }
        }
        
        internal static string BBGettingMTMIDError {
            get {
                return ResourceManager.GetString("BBGettingMTMIDError", resourceCulture);
            }
        }
        
        internal static string BBInitComm {
            get {
                return ResourceManager.GetString("BBInitComm", resourceCulture);
            }
        }
        
        internal static string BBInitCommOk {
            get {
                return ResourceManager.GetString("BBInitCommOk", resourceCulture);
            }
        }
        
        internal static string BBMessageCanceled {
            get {
                return ResourceManager.GetString("BBMessageCanceled", resourceCulture);
            }
        }
        
        internal static string BBMsgSended {
            get {
                return ResourceManager.GetString("BBMsgSended", resourceCulture);
            }
        }
        
        internal static string BBName {
            get {
                return ResourceManager.GetString("BBName", resourceCulture);
            }
        }
        
        internal static string BBResponseError {
            get {
                return ResourceManager.GetString("BBResponseError", resourceCulture);
            }
        }
        
        internal static string BBSendingMsg {
            get {
                return ResourceManager.GetString("BBSendingMsg", resourceCulture);
            }
        }
        
        internal static string BBSendingMsgError {
            get {
                return ResourceManager.GetString("BBSendingMsgError", resourceCulture);
            }
        }
        
        internal static string BBSerializeMsgError {
            get {
                return ResourceManager.GetString("BBSerializeMsgError", resourceCulture);
            }
        }
        
        internal static string BBTelnetAuthDone {
            get {
                return ResourceManager.GetString("BBTelnetAuthDone", resourceCulture);
            }
        }
        
        internal static string BBTelnetAuthError {
            get {
                return ResourceManager.GetString("BBTelnetAuthError", resourceCulture);
            }
        }
        
        internal static string BBTelnetStartingAuth {
            get {
                return ResourceManager.GetString("BBTelnetStartingAuth", resourceCulture);
            }
        }
        
        internal static string BBTryToReconnectFail {
            get {
                return ResourceManager.GetString("BBTryToReconnectFail", resourceCulture);
            }
        }
        
        internal static string BBWaitingGPSData {
            get {
                return ResourceManager.GetString("BBWaitingGPSData", resourceCulture);
            }
        }
        
        internal static string BBWaitingMessageResponse {
            get {
                return ResourceManager.GetString("BBWaitingMessageResponse", resourceCulture);
            }
        }
        
        internal static string BBWaitingMsgDeliveryStatus {
            get {
                return ResourceManager.GetString("BBWaitingMsgDeliveryStatus", resourceCulture);
            }
        }

        internal static string CCIName {
            get {
                return ResourceManager.GetString("CCIName", resourceCulture);
            }
        }
        
        internal static string StateCheckingNewMessages {
            get {
                return ResourceManager.GetString("StateCheckingNewMessages", resourceCulture);
            }
        }
        
        internal static string StateConnected {
            get {
                return ResourceManager.GetString("StateConnected", resourceCulture);
            }
        }
        
        internal static string StateConnecting {
            get {
                return ResourceManager.GetString("StateConnecting", resourceCulture);
            }
        }
        
        internal static string StateDeletingMessage {
            get {
                return ResourceManager.GetString("StateDeletingMessage", resourceCulture);
            }
        }
        
        internal static string StateDisconnected {
            get {
                return ResourceManager.GetString("StateDisconnected", resourceCulture);
            }
        }
        
        internal static string StateDisconnecting {
            get {
                return ResourceManager.GetString("StateDisconnecting", resourceCulture);
            }
        }
        
        internal static string StateGettingGPSData {
            get {
                return ResourceManager.GetString("StateGettingGPSData", resourceCulture);
            }
        }
        
        internal static string StateGettingMessageDeliveryStatus {
            get {
                return ResourceManager.GetString("StateGettingMessageDeliveryStatus", resourceCulture);
            }
        }
        
        internal static string StateGettingMessagesDeliveryStatus {
            get {
                return ResourceManager.GetString("StateGettingMessagesDeliveryStatus", resourceCulture);
            }
        }
        
        internal static string StateGettingMTMID {
            get {
                return ResourceManager.GetString("StateGettingMTMID", resourceCulture);
            }
        }
        
        internal static string StateGettingNewMessage {
            get {
                return ResourceManager.GetString("StateGettingNewMessage", resourceCulture);
            }
        }
        
        internal static string StateSendingMessage {
            get {
                return ResourceManager.GetString("StateSendingMessage", resourceCulture);
            }
        }
    }
}
