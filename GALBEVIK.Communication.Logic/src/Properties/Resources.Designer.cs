namespace GALBEVIK.Communication.Logic.Properties {
    /// <summary>
    ///   The strings that 014 uses beyond those of 004's Properties/Resources.Designer.cs, which is built into 014 as the other half of this class.
    /// </summary>
    internal partial class Resources {
        
        /// <summary>
        ///   Looks up a localized string similar to Deserialize global software version message: error.
        /// </summary>
        internal static string BBDeserializeGlobalSoftwareVersionMsgError {
            get {
                return ResourceManager.GetString("BBDeserializeGlobalSoftwareVersionMsgError", resourceCulture);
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
        ///   Looks up a localized string similar to No communication media available.
        /// </summary>
        internal static string NoCommunicationMedia {
            get {
                return ResourceManager.GetString("NoCommunicationMedia", resourceCulture);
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
        ///   Looks up a localized string similar to Getting manual position message...
        /// </summary>
        internal static string StateGettingManualPositionMessage {
            get {
                return ResourceManager.GetString("StateGettingManualPositionMessage", resourceCulture);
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
        ///   Looks up a localized string similar to Getting MTM status: error.
        /// </summary>
        internal static string BBGettingMTMStatusError {
            get {
                return ResourceManager.GetString("BBGettingMTMStatusError", resourceCulture);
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
