namespace GALBEVIK.Communication.Channel.Configurations
{
    /// <summary>A TCPChannelConfig contains configuration elements for the 
    /// <see cref="TCPChannel"/> class. 
    /// See this last class and its
    /// parent class, the <see cref="CommChannelConfig"/> class, for more details.</summary>
    public class TCPChannelConfig : CommChannelConfig
    {
        /// <summary>The host address. Default is "127.0.0.1", the local machine.</summary>
        public string HostAddress { get; set; }
        /// <summary>The host port. Default port used is port 3255.</summary>
        public int HostPort { get; set; }
        /// <summary>Wraps the default settings for this channel in this constructor.</summary>
        public TCPChannelConfig()
            : base()
        {
            // Set values that are specific to this channel.
            // --------------------------------------------------
            this.HostAddress = "127.0.0.1";
            // These defaults connect to a local listener on port 3255.
            this.HostPort = 3255;
            // Zero leaves reads and writes without a timeout, so ReceiveData blocks until data
            // arrives or the connection closes.
            this.ChannelReadTimeOutMS = 0;
            this.ChannelWriteTimeOutMS = 0;
            // --------------------------------------------------
        }
    }
}
