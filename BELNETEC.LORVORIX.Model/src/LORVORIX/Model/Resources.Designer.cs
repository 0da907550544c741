namespace BELNETEC.LORVORIX.Model {
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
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
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("BELNETEC.LORVORIX.Model.Resources", typeof(Resources).Assembly);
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
        
        internal static string Area {
            get {
                return ResourceManager.GetString("Area", resourceCulture);
            }
        }
        
        internal static string AreaNotRelevantException {
            get {
                return ResourceManager.GetString("AreaNotRelevantException", resourceCulture);
            }
        }
        
        internal static string AverageProcessedWeightPerPacket {
            get {
                return ResourceManager.GetString("AverageProcessedWeightPerPacket", resourceCulture);
            }
        }
        
        internal static string Capture {
            get {
                return ResourceManager.GetString("Capture", resourceCulture);
            }
        }
        
        internal static string Code {
            get {
                return ResourceManager.GetString("Code", resourceCulture);
            }
        }
        
        internal static string ConnectionDropped {
            get {
                return ResourceManager.GetString("ConnectionDropped", resourceCulture);
            }
        }
        
        internal static string ConversionFactor {
            get {
                return ResourceManager.GetString("ConversionFactor", resourceCulture);
            }
        }
        
        internal static string ConvertStringToDayOfWeekException {
            get {
                return ResourceManager.GetString("ConvertStringToDayOfWeekException", resourceCulture);
            }
        }
        
        internal static string Corrected {
            get {
                return ResourceManager.GetString("Corrected", resourceCulture);
            }
        }
        
        internal static string CorrectionType {
            get {
                return ResourceManager.GetString("CorrectionType", resourceCulture);
            }
        }
        
        internal static string CountryName {
            get {
                return ResourceManager.GetString("CountryName", resourceCulture);
            }
        }
        
        internal static string DayValueException {
            get {
                return ResourceManager.GetString("DayValueException", resourceCulture);
            }
        }
        
        internal static string Deleted {
            get {
                return ResourceManager.GetString("Deleted", resourceCulture);
            }
        }
        
        internal static string Discard {
            get {
                return ResourceManager.GetString("Discard", resourceCulture);
            }
        }
        
        internal static string EconomicalZoneName {
            get {
                return ResourceManager.GetString("EconomicalZoneName", resourceCulture);
            }
        }
        
        internal static string EffortZoneName {
            get {
                return ResourceManager.GetString("EffortZoneName", resourceCulture);
            }
        }
        
        internal static string Entities {
            get {
                return ResourceManager.GetString("Entities", resourceCulture);
            }
        }
        
        internal static string EntryArea {
            get {
                return ResourceManager.GetString("EntryArea", resourceCulture);
            }
        }
        
        internal static string EntryAreaWarning {
            get {
                return ResourceManager.GetString("EntryAreaWarning", resourceCulture);
            }
        }
        
        internal static string ErrorCode {
            get {
                return ResourceManager.GetString("ErrorCode", resourceCulture);
            }
        }
        
        internal static string ErrorMessage {
            get {
                return ResourceManager.GetString("ErrorMessage", resourceCulture);
            }
        }
        
        internal static string EventNewDBUpdateDescription {
            get {
                return ResourceManager.GetString("EventNewDBUpdateDescription", resourceCulture);
            }
        }
        
        internal static string EventStateActive {
            get {
                return ResourceManager.GetString("EventStateActive", resourceCulture);
            }
        }
        
        internal static string EventStateDismissed {
            get {
                return ResourceManager.GetString("EventStateDismissed", resourceCulture);
            }
        }
        
        internal static string EventStatePending {
            get {
                return ResourceManager.GetString("EventStatePending", resourceCulture);
            }
        }
        
        internal static string EventStateSnoozed {
            get {
                return ResourceManager.GetString("EventStateSnoozed", resourceCulture);
            }
        }
        
        internal static string EventTypeConnectionDropped {
            get {
                return ResourceManager.GetString("EventTypeConnectionDropped", resourceCulture);
            }
        }
        
        internal static string EventTypeInfraction {
            get {
                return ResourceManager.GetString("EventTypeInfraction", resourceCulture);
            }
        }
        
        internal static string EventTypeNavigation {
            get {
                return ResourceManager.GetString("EventTypeNavigation", resourceCulture);
            }
        }
        
        internal static string EventTypeNewDBUpdate {
            get {
                return ResourceManager.GetString("EventTypeNewDBUpdate", resourceCulture);
            }
        }
        
        internal static string EventTypeOperation {
            get {
                return ResourceManager.GetString("EventTypeOperation", resourceCulture);
            }
        }
        
        internal static string EventTypePeriodicCatch {
            get {
                return ResourceManager.GetString("EventTypePeriodicCatch", resourceCulture);
            }
        }
        
        internal static string EventTypeReportNoConfirmed {
            get {
                return ResourceManager.GetString("EventTypeReportNoConfirmed", resourceCulture);
            }
        }
        
        internal static string EventTypeReportSent {
            get {
                return ResourceManager.GetString("EventTypeReportSent", resourceCulture);
            }
        }
        
        internal static string EventTypeTrip {
            get {
                return ResourceManager.GetString("EventTypeTrip", resourceCulture);
            }
        }
        
        internal static string EventTypeUser {
            get {
                return ResourceManager.GetString("EventTypeUser", resourceCulture);
            }
        }
        
        internal static string EventTypeWarning {
            get {
                return ResourceManager.GetString("EventTypeWarning", resourceCulture);
            }
        }
        
        internal static string ExitArea {
            get {
                return ResourceManager.GetString("ExitArea", resourceCulture);
            }
        }
        
        internal static string ExitAreaWarning {
            get {
                return ResourceManager.GetString("ExitAreaWarning", resourceCulture);
            }
        }
        
        internal static string Finished {
            get {
                return ResourceManager.GetString("Finished", resourceCulture);
            }
        }
        
        internal static string FROName {
            get {
                return ResourceManager.GetString("FROName", resourceCulture);
            }
        }
        
        internal static string Hour {
            get {
                return ResourceManager.GetString("Hour", resourceCulture);
            }
        }
        
        internal static string InProcess {
            get {
                return ResourceManager.GetString("InProcess", resourceCulture);
            }
        }
        
        internal static string Land {
            get {
                return ResourceManager.GetString("Land", resourceCulture);
            }
        }
        
        internal static string Latitude {
            get {
                return ResourceManager.GetString("Latitude", resourceCulture);
            }
        }
        
        internal static string Longitude {
            get {
                return ResourceManager.GetString("Longitude", resourceCulture);
            }
        }
        
        internal static string MonthValueException {
            get {
                return ResourceManager.GetString("MonthValueException", resourceCulture);
            }
        }
        
        internal static string No {
            get {
                return ResourceManager.GetString("No", resourceCulture);
            }
        }
        
        internal static string NoConfInExpectedTime {
            get {
                return ResourceManager.GetString("NoConfInExpectedTime", resourceCulture);
            }
        }
        
        internal static string Normal {
            get {
                return ResourceManager.GetString("Normal", resourceCulture);
            }
        }
        
        internal static string Observations {
            get {
                return ResourceManager.GetString("Observations", resourceCulture);
            }
        }
        
        internal static string OperationEventActiveOpDeletedTimeout {
            get {
                return ResourceManager.GetString("OperationEventActiveOpDeletedTimeout", resourceCulture);
            }
        }
        
        internal static string OperationEventActiveOpFinished {
            get {
                return ResourceManager.GetString("OperationEventActiveOpFinished", resourceCulture);
            }
        }
        
        internal static string OperationEventActiveOpFinishedTimeout {
            get {
                return ResourceManager.GetString("OperationEventActiveOpFinishedTimeout", resourceCulture);
            }
        }
        
        internal static string OperationEventActiveOpStarted {
            get {
                return ResourceManager.GetString("OperationEventActiveOpStarted", resourceCulture);
            }
        }
        
        internal static string OperationEventActiveOpStartedTimeout {
            get {
                return ResourceManager.GetString("OperationEventActiveOpStartedTimeout", resourceCulture);
            }
        }
        
        internal static string OperationEventActiveReportSentTimeout {
            get {
                return ResourceManager.GetString("OperationEventActiveReportSentTimeout", resourceCulture);
            }
        }
        
        internal static string OperationReportedWithoutFinishedException {
            get {
                return ResourceManager.GetString("OperationReportedWithoutFinishedException", resourceCulture);
            }
        }
        
        internal static string Orientation {
            get {
                return ResourceManager.GetString("Orientation", resourceCulture);
            }
        }
        
        internal static string OtherName {
            get {
                return ResourceManager.GetString("OtherName", resourceCulture);
            }
        }
        
        internal static string OutMsgStateCommLogicDelivered {
            get {
                return ResourceManager.GetString("OutMsgStateCommLogicDelivered", resourceCulture);
            }
        }
        
        internal static string OutMsgStateCommLogicIssued {
            get {
                return ResourceManager.GetString("OutMsgStateCommLogicIssued", resourceCulture);
            }
        }
        
        internal static string OutMsgStateCommLogicNotDelivered {
            get {
                return ResourceManager.GetString("OutMsgStateCommLogicNotDelivered", resourceCulture);
            }
        }
        
        internal static string OutMsgStateCommLogicWaiting {
            get {
                return ResourceManager.GetString("OutMsgStateCommLogicWaiting", resourceCulture);
            }
        }
        
        internal static string OutMsgStateConfirmed {
            get {
                return ResourceManager.GetString("OutMsgStateConfirmed", resourceCulture);
            }
        }
        
        internal static string OutMsgStateConfirmedOnlyInCCI {
            get {
                return ResourceManager.GetString("OutMsgStateConfirmedOnlyInCCI", resourceCulture);
            }
        }
        
        internal static string OutMsgStateNotDeliveredTimeout {
            get {
                return ResourceManager.GetString("OutMsgStateNotDeliveredTimeout", resourceCulture);
            }
        }
        
        internal static string OutMsgStateNotSentToCommLogic {
            get {
                return ResourceManager.GetString("OutMsgStateNotSentToCommLogic", resourceCulture);
            }
        }
        
        internal static string OutMsgStateSentToCommLogic {
            get {
                return ResourceManager.GetString("OutMsgStateSentToCommLogic", resourceCulture);
            }
        }
        
        internal static string Photo {
            get {
                return ResourceManager.GetString("Photo", resourceCulture);
            }
        }
        
        internal static string PortName {
            get {
                return ResourceManager.GetString("PortName", resourceCulture);
            }
        }
        
        internal static string ProcessedWeight {
            get {
                return ResourceManager.GetString("ProcessedWeight", resourceCulture);
            }
        }
        
        internal static string Quantity {
            get {
                return ResourceManager.GetString("Quantity", resourceCulture);
            }
        }
        
        internal static string RepNoDeleted {
            get {
                return ResourceManager.GetString("RepNoDeleted", resourceCulture);
            }
        }
        
        internal static string report {
            get {
                return ResourceManager.GetString("report", resourceCulture);
            }
        }
        
        internal static string reports {
            get {
                return ResourceManager.GetString("reports", resourceCulture);
            }
        }
        
        internal static string RepWithErrorsMustBeCorrected {
            get {
                return ResourceManager.GetString("RepWithErrorsMustBeCorrected", resourceCulture);
            }
        }
        
        internal static string Speed {
            get {
                return ResourceManager.GetString("Speed", resourceCulture);
            }
        }
        
        internal static string State {
            get {
                return ResourceManager.GetString("State", resourceCulture);
            }
        }
        
        internal static string StatRectangleName {
            get {
                return ResourceManager.GetString("StatRectangleName", resourceCulture);
            }
        }
        
        internal static string StockOperationPriorNotificationOfTransfer {
            get {
                return ResourceManager.GetString("StockOperationPriorNotificationOfTransfer", resourceCulture);
            }
        }
        
        internal static string ThereAreModificationsToReport {
            get {
                return ResourceManager.GetString("ThereAreModificationsToReport", resourceCulture);
            }
        }
        
        internal static string TimeoutToCorrectReport {
            get {
                return ResourceManager.GetString("TimeoutToCorrectReport", resourceCulture);
            }
        }
        
        internal static string TooCloseEntryAreaWarning {
            get {
                return ResourceManager.GetString("TooCloseEntryAreaWarning", resourceCulture);
            }
        }
        
        internal static string TooCloseExitAreaWarning {
            get {
                return ResourceManager.GetString("TooCloseExitAreaWarning", resourceCulture);
            }
        }
        
        internal static string TranshipmentFrom {
            get {
                return ResourceManager.GetString("TranshipmentFrom", resourceCulture);
            }
        }
        
        internal static string TranshipmentTo {
            get {
                return ResourceManager.GetString("TranshipmentTo", resourceCulture);
            }
        }
        
        internal static string TransmitionError {
            get {
                return ResourceManager.GetString("TransmitionError", resourceCulture);
            }
        }
        
        internal static string TripEventEnteringPort {
            get {
                return ResourceManager.GetString("TripEventEnteringPort", resourceCulture);
            }
        }
        
        internal static string TripEventLeavingPortWithNoTripStarted {
            get {
                return ResourceManager.GetString("TripEventLeavingPortWithNoTripStarted", resourceCulture);
            }
        }
        
        internal static string Unknow {
            get {
                return ResourceManager.GetString("Unknow", resourceCulture);
            }
        }
        
        internal static string UserEventRecNoDaysOfWeekSel {
            get {
                return ResourceManager.GetString("UserEventRecNoDaysOfWeekSel", resourceCulture);
            }
        }
        
        internal static string WaitingForDeliveryConf {
            get {
                return ResourceManager.GetString("WaitingForDeliveryConf", resourceCulture);
            }
        }
        
        internal static string WarningEnteringPortWithoutRTP {
            get {
                return ResourceManager.GetString("WarningEnteringPortWithoutRTP", resourceCulture);
            }
        }
        
        internal static string WithErrors {
            get {
                return ResourceManager.GetString("WithErrors", resourceCulture);
            }
        }
        
        internal static string WithoutCaptures {
            get {
                return ResourceManager.GetString("WithoutCaptures", resourceCulture);
            }
        }
        
        internal static string Yes {
            get {
                return ResourceManager.GetString("Yes", resourceCulture);
            }
        }
    }
}
