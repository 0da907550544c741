using System.Linq;
using System.Xml.Serialization;

namespace BELNETEC.Communication.Logic
{
    /// <summary>
    /// Configuration params for a comm logic
    /// </summary>
    public class CommLogicConfig : BELNETEC.Utilities.AbstractConfig
    {
        /// <summary>
        /// Defaults: delivery check every 15 s, GPS every 10 min (600,000 ms), inbox every 65 s,
        /// reconnect retry every 15 s.
        /// </summary>
        public CommLogicConfig()
        {
            AutoCheckSendMessageState = true;
            AutoCheckSendMessageStateTimeIntervalMS = 15 * 1000;

            AutoGetGPSData = true;
            AutoGetGPSDataTimeIntervalMS = 10 * 60 * 1000;

            AutoCheckNewMessages = true;
            AutoCheckNewMessagesTimeIntervalMS = 65 * 1000;
            
            AutoConnectIfConnDropped = true;
            AutoConnIfConnDroppedTimeBetweenRetriesMS = 15 * 1000;

            DelayBetweenSendAndReceiveDataMS = 100;

            MessagesNotDeliveredTimeoutH = 6.0;
        }

        /// <summary>
        /// If true GPS data will be automatically retrived an the interval set by "AutoGetGPSDataTimeIntervalMS"
        /// </summary>
        public bool AutoGetGPSData { get; set; }

        /// <summary>
        /// Time interval(ms) to automatically retrive GPS data.
        /// Only valid if "AutoGetGPSData" is true.
        /// </summary>
        public int AutoGetGPSDataTimeIntervalMS { get; set; }

        /// <summary>
        /// If true checks for new messages at the interval set by "AutoCheckNewMessagesTimeIntervalMS"
        /// </summary>
        public bool AutoCheckNewMessages { get; set; }

        /// <summary>
        /// Interval in ms between inbox checks; only used when AutoCheckNewMessages is true.
        /// </summary>
        public int AutoCheckNewMessagesTimeIntervalMS { get; set; }

        /// <summary>
        /// If true automatically checks for messages deliver state updates at the interval set
        /// by "AutoCheckSendMessageStateTimeIntervalMS"
        /// </summary>
        public bool AutoCheckSendMessageState { get; set; }

        /// <summary>
        /// Interval in ms between delivery-state checks; only used when AutoCheckSendMessageState
        /// is true.
        /// </summary>
        public int AutoCheckSendMessageStateTimeIntervalMS { get; set; }

        /// <summary>
        /// if true and if the "Connection" gets dropped the "CommLogic" will try to
        /// reconnect automatically ever "AutoConnIfConnDroppedTimeBetweenRetriesMS".
        /// NOTE: this "Connection" refers to whatever "Connection" in use by the "CommLogic",
        /// this could be the communication channel, the GSM cellular data network connection,
        /// a PPP internet connection, etc...
        /// </summary>
        public bool AutoConnectIfConnDropped { get; set; }

        /// <summary>
        /// see "AutoConnectIfConnDropped" to know more about this param
        /// </summary>
        public int AutoConnIfConnDroppedTimeBetweenRetriesMS { get; set; }

        /// <summary>
        /// Time between the communication logic command sends data and starts
        /// to try to receive response from destination.
        /// </summary>
        public int DelayBetweenSendAndReceiveDataMS { get; set; }

        /// <summary>
        /// Hours after which an undelivered message counts as not delivered; the default is 6.
        /// </summary>
        public double MessagesNotDeliveredTimeoutH { get; set; }
    }
}
