using System;
using System.Security.Authentication;

namespace GALBEVIK.Communication.Channel.Configurations
{
    /// <summary>
    /// Configuration object for a SSLChannel, inheriting from CommChannelConfig
    /// </summary>
    public class SSLChannelConfig : CommChannelConfig
    {
        #region New Properties

        /// <summary>
        /// Current SSLChannelConfig inherited class version.
        /// </summary>
        public override int CurrentVersion
        {
            get { return 1; }
        }

        /// <summary>
        /// Gets/Sets the remote host name or IP address to connect to.
        /// </summary>
        public string HostAddress { get; set; }

        /// <summary>
        /// Gets/Sets the remote host port to connect to.
        /// </summary>
        public int HostPort { get; set; }

        /// <summary>
        /// Gets/Sets the server certificate name.
        /// </summary>
        public string ServerCertName { get; set; }

        /// <summary>
        /// Gets/Sets the desired SSL authentication protocol.
        /// </summary>
        public SslProtocols SSLAuthProtocol { get; set; }

        /// <summary>
        /// Gets/Sets the certificate .pfx file path.
        /// </summary>
        public string PfxCertFilePath { get; set; }

        /// <summary>
        /// Gets/Sets the pfx certificate password encrypted.
        /// </summary>
        public byte[] PfxEcryptedPassword { get; set; }

        /// <summary>
        /// Gets or sets the time in ms to wait between socket connection and certificate authentication.
        /// </summary>
        public int TimeBetweenSocketConnAndAuthMS { get; set; }

        #endregion

        /// <summary>
        /// Default constructor for a ChannelConfigInfo object.
        /// Other properties should be set afterwards, using "object initializers" within
        /// the inherited class constructors.
        /// </summary>
        public SSLChannelConfig()
        {
            HostAddress = "127.0.0.1";
            HostPort = 8080;
            ServerCertName = "mtm";
            SSLAuthProtocol = SslProtocols.Tls;
            PfxCertFilePath = "";
            SetPfxPassword("PFX_PASSWORD");
            ConnectionRetries = 1;
            TimeBetweenRetriesMS = 1000;
            DelayAfterConnectionMS = 0;
            TimeBetweenSocketConnAndAuthMS = 0;
        }

        internal string GetPfxPassword()
        {
            return GALBEVIK.Communication.Channel.Utilities.Utils.DesencryptString(this.PfxEcryptedPassword);
        }

        internal void SetPfxPassword(string pass)
        {
            this.PfxEcryptedPassword = GALBEVIK.Communication.Channel.Utilities.Utils.EncryptString(pass);
        }

        /// <summary>
        /// Gets a string representing the object value.
        /// </summary>
        /// <returns>String with channel configuration description</returns>
        public override string ToString()
        {
            return base.ToString() + "Host Address: " + HostAddress.ToString() + ", Host Port: " + HostPort.ToString();
        }

    }
}
