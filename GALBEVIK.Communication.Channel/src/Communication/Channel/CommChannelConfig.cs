using System;
using GALBEVIK.Communication.Channel.Utilities;

namespace GALBEVIK.Communication.Channel.Configurations
{
    /// <summary>
    /// Base class for the communication channel configuration object.
    /// It stores a description string for a specific channel configuration, for informative reporting.
    /// This kind of object class should be used within a communication channel class object, or by the
    /// Channel Factory object when creating new channels.
    /// 
    /// Developers should inherit from this class to hold other properties specific to a new communication channel type.
    /// </summary>
    public class CommChannelConfig : AbstractConfig
    {
        /// <summary>
        /// Default constructor for a ChannelConfigInfo object.
        /// Other properties should be set afterwards, using "object initializers" within
        /// the inherited class constructors.
        /// </summary>
        public CommChannelConfig()
        {
            ChannelDescription = "";
            ConnectionRetries = 1;
            TimeBetweenRetriesMS = 15000;
            DelayAfterConnectionMS = 1000;
            ChannelReadTimeOutMS = 30000;
            ChannelWriteTimeOutMS = 30000;
            ChannelReadBufferSize = 8192;
            ChannelWriteBufferSize = 8192;
        }

        /// <summary>
        /// Gets/Sets the channel description, for informative reporting of the channel type.
        /// </summary>
        public string ChannelDescription { get; set; }

        /// <summary>
        /// The number of connection retries is each connection process.
        /// </summary>
        public int ConnectionRetries { get; set; }

        /// <summary>
        /// The times to wait between connection retries.
        /// This time should be large enough for the communication hardware to stop any dialing process before trying again.
        /// </summary>
        public int TimeBetweenRetriesMS { get; set; }

        /// <summary>
        /// The times to wait (sleep) between a connection has been established and use that hardware.
        /// </summary>
        public int DelayAfterConnectionMS { get; set; }



        /// <summary>
        /// Channel read timeout in millisecs
        /// </summary>
        public int ChannelReadTimeOutMS { get; set;}

        /// <summary>
        /// Channel write timeout in millisecs
        /// </summary>
        public int ChannelWriteTimeOutMS { get; set;}

        /// <summary>
        /// Channel read buffer size
        /// </summary>
        public int ChannelReadBufferSize { get; set;}

        /// <summary>
        /// Channel write buffer size
        /// </summary>
        public int ChannelWriteBufferSize { get; set;}

        /// <summary>
        /// Gets a string representing the object value.
        /// </summary>
        /// <returns>String with channel configuration description</returns>
        public override string ToString()
        {
            return ChannelDescription;
        }

    }
}
