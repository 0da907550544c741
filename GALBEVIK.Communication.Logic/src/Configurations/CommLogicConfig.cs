using GALBEVIK.Communication.Channel.Utilities;


namespace GALBEVIK.Communication.Logic.Configurations
{
    public class CommLogicConfig : AbstractConfig
    {
        /***********************************************************************************
         * CTOR
         ***********************************************************************************/
        public CommLogicConfig()
        {
            // auto check messages status
            AutoCheckSendMessageState = true;
            // Sent-message state is polled every 15000 ms, that is 15 s, while this is enabled.
            AutoCheckSendMessageStateTimeIntervalMS = 15000;

            // auto request GPS data
            AutoGetGPSData = true;
            // Position is requested every 60000 ms, that is once a minute.
            AutoGetGPSDataTimeIntervalMS = 60000;

            // auto request new message list
            AutoCheckNewMessages = true;
            // New-message polling runs every 65000 ms, so it is not in step with the 60 s position
            // poll.
            AutoCheckNewMessagesTimeIntervalMS = 65000;

            // auto connect to Bluebox if connection dropped
            AutoConnectIfConnDropped = true;
            // Reconnect attempts are spaced 15000 ms, that is 15 s, apart after the link drops.
            AutoConnIfConnDroppedTimeBetweenRetriesMS = 15000;

            // delays between send and read are necessary
            DelayBetweenSendAndReceiveDataMS = 100;

            // timeout to cancel unanswered "new message" requests
            MessagesNotDeliveredTimeoutH = 2;

            // auto request Bluebox status
            AutoGetBlueboxStatus = true;
            // Device, battery and the third status are each polled every 30000 ms, that is 30 s.
            AutoGetBlueboxStatusTimeIntervalMS = 30000;

            // auto request battery status
            AutoGetBatteryStatus = true;
            AutoGetBatteryStatusTimeIntervalMS = 30000;

            // auto request MiniC status
            AutoGetMiniCStatus = true;
            AutoGetMiniCStatusTimeIntervalMS = 30000;
        }

        /// <summary>
        /// Each derived config adds one to the base version, so changing the set of stored fields
        /// here means the version must follow.
        /// </summary>
        public override int CurrentVersion => base.CurrentVersion + 1;

        /***********************************************************************************
         * PROPERTIES
         ***********************************************************************************/

        #region Automatic commands
        // auto request GPS data
        public bool AutoGetGPSData { get; set; }
        /// <summary>
        /// Interval in milliseconds, used only while AutoGetGPSData is true.
        /// </summary>
        public int AutoGetGPSDataTimeIntervalMS { get; set; }

        // auto request new message list
        public bool AutoCheckNewMessages { get; set; }
        /// <summary>
        /// Interval in milliseconds, used only while AutoCheckNewMessages is true.
        /// </summary>
        public int AutoCheckNewMessagesTimeIntervalMS { get; set; }

        // auto check messages status
        public bool AutoCheckSendMessageState { get; set; }
        /// <summary>
        /// Interval in milliseconds, used only while AutoCheckSendMessageState is true.
        /// </summary>
        public int AutoCheckSendMessageStateTimeIntervalMS { get; set; }
        #endregion

        #region AutoConnectIfConnDropped
        // auto connect to Bluebox if connection dropped
        public bool AutoConnectIfConnDropped { get; set; }
        /// <summary>
        /// Wait in milliseconds between reconnect attempts.
        /// </summary>
        public int AutoConnIfConnDroppedTimeBetweenRetriesMS { get; set; }
        #endregion

        // delays between send and read are necessary
        public int DelayBetweenSendAndReceiveDataMS { get; set; }

        // timeout to cancel unanswered "new message" requests
        public double MessagesNotDeliveredTimeoutH { get; set; }

        #region Get Bluebox status, battery and MiniC
        // auto request Bluebox status
        public bool AutoGetBlueboxStatus { get; set; }
        /// <summary>
        /// Interval in milliseconds, used only while AutoGetBlueboxStatus is true.
        /// </summary>
        public int AutoGetBlueboxStatusTimeIntervalMS { get; set; }

        // auto request battery status
        public bool AutoGetBatteryStatus { get; set; }
        /// <summary>
        /// Interval in milliseconds, used only while AutoGetBatteryStatus is true.
        /// </summary>
        public int AutoGetBatteryStatusTimeIntervalMS { get; set; }

        // auto request MiniC status
        public bool AutoGetMiniCStatus { get; set; }
        /// <summary>
        /// Interval in milliseconds, used only while AutoGetMiniCStatus is true.
        /// </summary>
        public int AutoGetMiniCStatusTimeIntervalMS { get; set; }
        #endregion
    }
}
