/*
 * Turns AbstractCommLogic operations that start a request and later report back through an event
 * into awaitable tasks. Each extension creates a TaskCompletionSource, attaches a handler to the
 * subject's matching done event, starts the operation with the corresponding fire-and-forget
 * method, and awaits the source's task. The handler completes the task with whatever the event
 * carries and then detaches itself, so the subject keeps no reference to it afterwards.
 * Subscribing before starting matters, because a reply raised during the start call still reaches
 * the handler. No timeout or cancellation is applied, so a task stays pending until its event is
 * raised.
 */
using System;
using System.Threading.Tasks;
using GALBEVIK.Communication.Channel;
using GALBEVIK.Communication.Logic.Bluebox.Commands;
using GALBEVIK.Communication.Logic.Utilities;

namespace GALBEVIK.Communication.Logic
{
    /// <summary>
    /// A static class with no fields, so calls share no state; each call owns its own completion
    /// source and handler.
    /// </summary>
    public static class AbstractCommLogicExtensions
    {
        /// <summary>
        /// Starts compression for recordType and completes with the event's args object itself,
        /// typed only as object, so callers have to cast it to reach its contents.
        /// </summary>
        public async static Task<object> AsyncCompressRecordCommandAsync(this AbstractCommLogic subject,
            RecordType recordType)
        {
            var result = new TaskCompletionSource<object>();

            // The variable is declared as null first so the lambda can refer to itself when it
            // unsubscribes; a lambda cannot use a local that is still being initialised by its own
            // declaration.
            CompressRecordCommandReceivedEventHandler handler = null;
            handler = (sender, args) =>
            {
                // Completing the source lets the awaiting caller resume; the args are passed
                // through unchanged, with no copying or checking.
                result.SetResult(args);
                subject.AsyncCompressRecordCommandDoneEvent -= handler;
            };
            // Attached before the command is started so a completion raised synchronously inside
            // the start call is not missed.
            subject.AsyncCompressRecordCommandDoneEvent += handler;

            subject.AsyncCompressRecordCommand(recordType);
            // Only SetResult is ever called on the source, so the handler itself never leaves this
            // task faulted or cancelled.
            return await result.Task;
        }

        /// <summary>
        /// Connects using optional parameters; a null connParams is handed unchanged to
        /// AsyncConnect. Completes with the AsyncResultEventArgs from AsyncConnectDoneEvent,
        /// returned as object.
        /// </summary>
        public async static Task<object> AsyncConnectAsync(this AbstractCommLogic subject,
            ConnectionParams connParams = null)
        {
            var result = new TaskCompletionSource<object>();

            // Uses the generic EventHandler<AsyncResultEventArgs> delegate rather than a dedicated
            // handler type, so args is the event-args instance that becomes the result.
            EventHandler<AsyncResultEventArgs> handler = null;
            handler = (sender, args) =>
            {
                result.SetResult(args);
                subject.AsyncConnectDoneEvent -= handler;
            };
            subject.AsyncConnectDoneEvent += handler;

            subject.AsyncConnect(connParams);
            return await result.Task;
        }

        /// <summary>
        /// Completes with the reply string carried by AsyncDisableSOSStateDoneEvent, following the
        /// same subscribe, start and await order as the other wrappers.
        /// </summary>
        public async static Task<string> AsyncDisableSOSStateAsync(this AbstractCommLogic subject)
        {
            var result = new TaskCompletionSource<string>();

            DisableSOSStateReplyReceivedEventHandler handler = null;
            handler = (sender, commandResult) =>
            {
                result.SetResult(commandResult);
                subject.AsyncDisableSOSStateDoneEvent -= handler;
            };
            subject.AsyncDisableSOSStateDoneEvent += handler;

            subject.AsyncDisableSOSState();
            return await result.Task;
        }

        /// <summary>
        /// Completes with the BatteryData instance the battery status event delivers, returned as
        /// is.
        /// </summary>
        public async static Task<BatteryData> AsyncGetBatteryStatusAsync(this AbstractCommLogic subject)
        {
            var result = new TaskCompletionSource<BatteryData>();

            BatteryStatusReceivedEventHandler handler = null;
            handler = (sender, commandResult) =>
            {
                result.SetResult(commandResult);
                subject.AsyncBatteryStatusDoneEvent -= handler;
            };
            subject.AsyncBatteryStatusDoneEvent += handler;

            subject.AsyncGetBatteryStatus();
            return await result.Task;
        }

        /// <summary>
        /// Completes with the GlobalSoftwareVersion the done event delivers; the start call takes
        /// no arguments.
        /// </summary>
        public async static Task<GlobalSoftwareVersion> AsyncGetGlobalSoftwareVersionAsync(
            this AbstractCommLogic subject)
        {
            var result = new TaskCompletionSource<GlobalSoftwareVersion>();

            GlobalSoftwareVersionReceivedEventHandler handler = null;
            handler = (sender, commandResult) =>
            {
                result.SetResult(commandResult);
                subject.AsyncGetGlobalSoftwareVersionDoneEvent -= handler;
            };
            subject.AsyncGetGlobalSoftwareVersionDoneEvent += handler;

            subject.AsyncGetGlobalSoftwareVersion();
            return await result.Task;
        }

        /// <summary>
        /// Completes with the GPSData object from AsyncGetGPSDataDoneEvent.
        /// </summary>
        public async static Task<GPSData> AsyncGetGPSDataAsync(this AbstractCommLogic subject)
        {
            var result = new TaskCompletionSource<GPSData>();

            GPSDataReceivedEventHandler handler = null;
            handler = (sender, commandResult) =>
            {
                result.SetResult(commandResult);
                subject.AsyncGetGPSDataDoneEvent -= handler;
            };
            subject.AsyncGetGPSDataDoneEvent += handler;

            subject.AsyncGetGPSData();
            return await result.Task;
        }

        /// <summary>
        /// Shares PositionReplyReceivedEventHandler with the manual variant below but listens on
        /// AsyncPositionMessageDoneEvent, so this task is completed only by that event.
        /// </summary>
        public async static Task<string> AsyncGetPositionMessageAsync(this AbstractCommLogic subject)
        {
            var result = new TaskCompletionSource<string>();

            PositionReplyReceivedEventHandler handler = null;
            handler = (sender, commandResult) =>
            {
                result.SetResult(commandResult);
                subject.AsyncPositionMessageDoneEvent -= handler;
            };
            subject.AsyncPositionMessageDoneEvent += handler;

            subject.AsyncGetPositionMessage();
            return await result.Task;
        }

        /// <summary>
        /// Same delegate type as the position message wrapper, but attached to
        /// AsyncManualPositionMessageDoneEvent and started with AsyncGetManualPositionMessage, so
        /// only the manual reply completes it.
        /// </summary>
        public async static Task<string> AsyncGetManualPositionMessageAsync(this AbstractCommLogic subject)
        {
            var result = new TaskCompletionSource<string>();

            PositionReplyReceivedEventHandler handler = null;
            handler = (sender, commandResult) =>
            {
                result.SetResult(commandResult);
                subject.AsyncManualPositionMessageDoneEvent -= handler;
            };
            subject.AsyncManualPositionMessageDoneEvent += handler;

            subject.AsyncGetManualPositionMessage();
            return await result.Task;
        }

        /// <summary>
        /// Completes with the MTXStatus value from AsyncGetMTXStatusDoneEvent.
        /// </summary>
        public async static Task<MTXStatus> AsyncGetMTXStatusAsync(this AbstractCommLogic subject)
        {
            var result = new TaskCompletionSource<MTXStatus>();

            MTXStatusReceivedEventHandler handler = null;
            handler = (sender, commandResult) =>
            {
                result.SetResult(commandResult);
                subject.AsyncGetMTXStatusDoneEvent -= handler;
            };
            subject.AsyncGetMTXStatusDoneEvent += handler;

            subject.AsyncGetMTXStatus();
            return await result.Task;
        }

        /// <summary>
        /// Completes with the status from the first MessageSendStatusUpdatedEvent raised for
        /// messageID after subscribing.
        /// </summary>
        public async static Task<MessageDeliveryStatus> AsyncGetMessageDeliveryStatusAsync(this AbstractCommLogic subject, Int32 messageID)
        {
            var result = new TaskCompletionSource<MessageDeliveryStatus>();

            // The delegate receives three values: sender, the message ID the update belongs to,
            // and the status itself.
            MessageSendStatusUpdatedEventHandler handler = null;
            // Updates whose msgID differs from messageID are ignored, so the result is the status
            // of the requested message.
            handler = (sender, msgID, commandResult) =>
            {
                // Returning here leaves the handler attached, so it keeps waiting for an update
                // that carries messageID. Example: while waiting on 7, an update for 5 is skipped
                // and a later update for 7 completes the task and detaches the handler.
                if (msgID != messageID)
                {
                    return;
                }
                result.SetResult(commandResult);
                subject.MessageSendStatusUpdatedEvent -= handler;
            };
            subject.MessageSendStatusUpdatedEvent += handler;

            // The status query is sent only after the handler is attached and uses the same
            // messageID the filter compares against.
            subject.AsyncGetMessageDeliveryStatus(messageID);
            return await result.Task;
        }

        /// <summary>
        /// Completes with the MiniCData object from AsyncMiniCStatusDoneEvent.
        /// </summary>
        public async static Task<MiniCData> AsyncGetMiniCStatusAsync(this AbstractCommLogic subject)
        {
            var result = new TaskCompletionSource<MiniCData>();

            MiniCStatusReceivedEventHandler handler = null;
            handler = (sender, commandResult) =>
            {
                result.SetResult(commandResult);
                subject.AsyncMiniCStatusDoneEvent -= handler;
            };
            subject.AsyncMiniCStatusDoneEvent += handler;

            subject.AsyncGetMiniCStatus();
            return await result.Task;
        }

        /// <summary>
        /// One of four clean-database wrappers; each pairs its own start method with its own done
        /// event, so each task is completed only by its matching event.
        /// </summary>
        public async static Task<string> AsyncSendCleanDatabaseAccessCommandAsync(this AbstractCommLogic subject)
        {
            var result = new TaskCompletionSource<string>();

            CleanDatabaseAccessCommandReceiveEventHandler handler = null;
            handler = (sender, commandResult) =>
            {
                result.SetResult(commandResult);
                subject.AsyncCleanDatabaseAccessCommandDoneEvent -= handler;
            };
            subject.AsyncCleanDatabaseAccessCommandDoneEvent += handler;

            subject.AsyncSendCleanDatabaseAccessCommand();
            return await result.Task;
        }

        /// <summary>
        /// Position variant of the clean-database wrappers; the result is the reply string from
        /// AsyncCleanDatabasePositionCommandDoneEvent.
        /// </summary>
        public async static Task<string> AsyncSendCleanDatabasePositionCommandAsync(this AbstractCommLogic subject)
        {
            var result = new TaskCompletionSource<string>();

            CleanDatabasePositionCommandReceiveEventHandler handler = null;
            handler = (sender, commandResult) =>
            {
                result.SetResult(commandResult);
                subject.AsyncCleanDatabasePositionCommandDoneEvent -= handler;
            };
            subject.AsyncCleanDatabasePositionCommandDoneEvent += handler;

            subject.AsyncSendCleanDatabasePositionCommand();
            return await result.Task;
        }

        /// <summary>
        /// Reception variant; completes with the string from
        /// AsyncCleanDatabaseReceptionCommandDoneEvent.
        /// </summary>
        public async static Task<string> AsyncSendCleanDatabaseReceptionCommandAsync(this AbstractCommLogic subject)
        {
            var result = new TaskCompletionSource<string>();

            CleanDatabaseReceptionCommandReceiveEventHandler handler = null;
            handler = (sender, commandResult) =>
            {
                result.SetResult(commandResult);
                subject.AsyncCleanDatabaseReceptionCommandDoneEvent -= handler;
            };
            subject.AsyncCleanDatabaseReceptionCommandDoneEvent += handler;

            subject.AsyncSendCleanDatabaseReceptionCommand();
            return await result.Task;
        }

        /// <summary>
        /// Transmission variant; the delegate type is used exactly as declared and the result is
        /// the reply string from AsyncCleanDatabaseTransmissionCommandDoneEvent.
        /// </summary>
        public async static Task<string> AsyncSendCleanDatabaseTransmissionCommandAsync(this AbstractCommLogic subject)
        {
            var result = new TaskCompletionSource<string>();

            CleanDatabaseTrasmissionCommandReceiveEventHandler handler = null;
            handler = (sender, commandResult) =>
            {
                result.SetResult(commandResult);
                subject.AsyncCleanDatabaseTransmissionCommandDoneEvent -= handler;
            };
            subject.AsyncCleanDatabaseTransmissionCommandDoneEvent += handler;

            subject.AsyncSendCleanDatabaseTransmissionCommand();
            return await result.Task;
        }

        /// <summary>
        /// Starts a GPS reset and completes with the reply string from AsyncGPSResetDoneEvent.
        /// </summary>
        public async static Task<string> AsyncSendGPSResetAsync(this AbstractCommLogic subject)
        {
            var result = new TaskCompletionSource<string>();

            GPSResetReplyReceivedEventHandler handler = null;
            handler = (sender, commandResult) =>
            {
                result.SetResult(commandResult);
                subject.AsyncGPSResetDoneEvent -= handler;
            };
            subject.AsyncGPSResetDoneEvent += handler;

            subject.AsyncSendGPSReset();
            return await result.Task;
        }

        /// <summary>
        /// Starts a hard software reset and completes with the reply string its done event carries.
        /// </summary>
        public async static Task<string> AsyncSendHardSoftwareResetAsync(this AbstractCommLogic subject)
        {
            var result = new TaskCompletionSource<string>();

            HardSoftwareResetReplyReceivedEventHandler handler = null;
            handler = (sender, commandResult) =>
            {
                result.SetResult(commandResult);
                subject.AsyncHardSoftwareResetDoneEvent -= handler;
            };
            subject.AsyncHardSoftwareResetDoneEvent += handler;

            subject.AsyncSendHardSoftwareReset();
            return await result.Task;
        }

        /// <summary>
        /// Sends the message bytes to an optional address, with null passed on unchanged, and
        /// completes with the Int64 value that AsyncSendMessageDoneEvent delivers.
        /// </summary>
        public async static Task<Int64> AsyncSendMessageAsync(this AbstractCommLogic subject, Byte[] message,
            String address = null)
        {
            var result = new TaskCompletionSource<Int64>();

            MessageEventHandler handler = null;
            handler = (sender, commandResult) =>
            {
                result.SetResult(commandResult);
                subject.AsyncSendMessageDoneEvent -= handler;
            };
            subject.AsyncSendMessageDoneEvent += handler;

            subject.AsyncSendMessage(message, address);
            return await result.Task;
        }

        /// <summary>
        /// Starts a MiniC reset and completes with the reply string from AsyncMiniCResetDoneEvent.
        /// </summary>
        public async static Task<string> AsyncSendMiniCResetAsync(this AbstractCommLogic subject)
        {
            var result = new TaskCompletionSource<string>();

            MiniCResetReplyReceivedEventHandler handler = null;
            handler = (sender, commandResult) =>
            {
                result.SetResult(commandResult);
                subject.AsyncMiniCResetDoneEvent -= handler;
            };
            subject.AsyncMiniCResetDoneEvent += handler;

            subject.AsyncSendMiniCReset();
            return await result.Task;
        }

        /// <summary>
        /// Starts a soft software reset; the result is the string carried by
        /// AsyncSoftSoftwareResetDoneEvent.
        /// </summary>
        public async static Task<string> AsyncSendSoftSoftwareResetAsync(this AbstractCommLogic subject)
        {
            var result = new TaskCompletionSource<string>();

            SoftSoftwareResetReplyReceivedEventHandler handler = null;
            handler = (sender, commandResult) =>
            {
                result.SetResult(commandResult);
                subject.AsyncSoftSoftwareResetDoneEvent -= handler;
            };
            subject.AsyncSoftSoftwareResetDoneEvent += handler;

            subject.AsyncSendSoftSoftwareReset();
            return await result.Task;
        }

        /// <summary>
        /// Private, so it can only be called from inside this class; completes with the reply from
        /// AsyncWarehouseModeDoneEvent.
        /// </summary>
        private async static Task<String> AsyncSendWarehouseModeAsync(this AbstractCommLogic subject)
        {
            var result = new TaskCompletionSource<string>();

            WarehouseModeReplyReceivedEventHandler handler = null;
            handler = (sender, commandResult) =>
            {
                result.SetResult(commandResult);
                subject.AsyncWarehouseModeDoneEvent -= handler;
            };
            subject.AsyncWarehouseModeDoneEvent += handler;

            subject.AsyncSendWarehouseMode();
            return await result.Task;
        }

        /// <summary>
        /// Has no dedicated start method or event: it goes through the general telnet wrapper with
        /// a fixed command string, so the result is the telnet reply text.
        /// </summary>
        public async static Task<string> SetStorageModeAsync(this AbstractCommLogic subject)
        {
            return await subject.AsyncSendTelnetCommandAsync("mtm_halt -pb");
        }

        /// <summary>
        /// Private; the public trawler and non-trawler methods are the entry points, each passing
        /// one FishnetModeID value through to AsyncSetFishnetMode.
        /// </summary>
        private async static Task<String> AsyncSetFishnetModeAsync(this AbstractCommLogic subject,
            FishnetModeID fishnetMode)
        {
            var result = new TaskCompletionSource<string>();

            FishnetModeReplyReceivedEventHandler handler = null;
            handler = (sender, commandResult) =>
            {
                result.SetResult(commandResult);
                subject.AsyncFishnetModeDoneEvent -= handler;
            };
            subject.AsyncFishnetModeDoneEvent += handler;

            subject.AsyncSetFishnetMode(fishnetMode);
            return await result.Task;
        }

        /// <summary>
        /// Passes FishnetModeID.DisableFishnetMode and returns the fishnet mode reply string.
        /// </summary>
        public async static Task<string> SetNonTrawlerModeAsync(this AbstractCommLogic subject)
        {
            return await subject.AsyncSetFishnetModeAsync(FishnetModeID.DisableFishnetMode);
        }

        /// <summary>
        /// Passes FishnetModeID.ActivateFishnetMode and returns the fishnet mode reply string.
        /// </summary>
        public async static Task<string> SetTrawlerModeAsync(this AbstractCommLogic subject)
        {
            return await subject.AsyncSetFishnetModeAsync(FishnetModeID.ActivateFishnetMode);
        }

        /// <summary>
        /// The command text is passed unchanged to AsyncSendTelnetCommand, and the task completes
        /// with the reply string from AsyncTelnetCommandDoneEvent.
        /// </summary>
        public async static Task<string> AsyncSendTelnetCommandAsync(this AbstractCommLogic subject,
            string telnetCommand)
        {
            var result = new TaskCompletionSource<string>();

            SendTelnetCommandReceiveEventHandler handler = null;
            handler = (sender, commandResult) =>
            {
                result.SetResult(commandResult);
                subject.AsyncTelnetCommandDoneEvent -= handler;
            };
            subject.AsyncTelnetCommandDoneEvent += handler;

            subject.AsyncSendTelnetCommand(telnetCommand);
            return await result.Task;
        }

        /// <summary>
        /// Passes both file names unchanged to AsyncSoftwareUpgrade. The done event carries only
        /// the sender, so there is no value to return and the task completes with null, marking
        /// only that the event was raised.
        /// </summary>
        public async static Task<object> AsyncSoftwareUpgradeAsync(this AbstractCommLogic subject,
            String upgradeFileName, String upgradeManagerFileName)
        {
            var result = new TaskCompletionSource<object>();

            SoftwareUpgradeReceivedEventHandler handler = null;
            handler = (sender) =>
            {
                // null because the handler receives no payload to pass on.
                result.SetResult(null);
                subject.AsyncSoftwareUpgradeDoneEvent -= handler;
            };
            subject.AsyncSoftwareUpgradeDoneEvent += handler;

            subject.AsyncSoftwareUpgrade(upgradeFileName, upgradeManagerFileName);
            return await result.Task;
        }
    }
}
