using DotRas;
using System.Security.Cryptography;
using System.Runtime.InteropServices;
using System.Xml.Serialization;
namespace GALBEVIK.Communication.Channel.Configurations
{
    /// <summary>A PPPChannelConfig contains configuration elements for the 
    /// PPPChannel class. See the corresponding class and its
    ///  parent class, the CommChannelConfig class, for more details.</summary>
    public class PPPChannelConfig : CommChannelConfig
    {
        /// <summary>Tells if we should use the first available
        ///  RAS modem we can find. If this is false, you will need to specify
        ///  the exact modem (device) name to use in the RasDeviceName parameter 
        ///  below.</summary>
        public bool AutoDetectRasDevice { get; set; }
        /// <summary>The full file path to the RAS phone book file to be used.
        /// </summary>
        public string RasPhoneBookFilePath { get; set; }
        /// <summary>The name of the PPP connection if you want to use
        ///  one that is already setup on this pc. Otherwise, we will create
        ///  a new temporary connection with this name.</summary>
        public string RasEntryName { get; set; }
        /// <summary>This is the name of the RAS device to be used.  It can
        ///  be empty if you have auto detect RAS device on. It is used only 
        ///  if the configuration property AutoDetectRasDevice is set to false 
        ///  (you directly specify which RAS modem to use).
        /// </summary> 
        public string RasDeviceName { get; set; }
        /// <summary>This should normally only be a device type of Modem.</summary>
        public string RasDeviceType { get; set; }
        /// <summary>The entry options to be used for the connection.
        /// </summary>
        public RasEntryOptions RasEntryOptions { get; set; }
        /// <summary>The RAS encryption type.</summary>
        public RasEncryptionType RasEncryptionType { get; set; }
        /// <summary>The type of entry.
        /// </summary>
        public RasEntryType RasEntryType { get; set; }
        /// <summary>The modem device related settings to be applied to the entry.</summary>
        public RasDevicePBKSetting[] RasDeviceSettings { get; set; }
        /// <summary>Wraps the default settings for this channel in this constructor.</summary>
        public PPPChannelConfig()
            : base()
        {
            // Set values that are specific to this channel.
            // -----------------------------------------------------

            // No read/write timeout with this connection.
            this.ChannelReadTimeOutMS = 0;
            // Zero disables both timeouts, so a read or write on this channel waits until it
            // completes or the connection fails.
            this.ChannelWriteTimeOutMS = 0;

            // With auto detection on, RasDeviceName is left empty and only applies once this flag
            // is set to false.
            this.AutoDetectRasDevice = true;
            // An empty path leaves the phone book location to the code that builds the connection.
            this.RasPhoneBookFilePath = "";
            // This entry name is either looked up among the connections already set up on the
            // machine or used for a new temporary one.
            this.RasEntryName = "MTM";
            this.RasDeviceName = "";

            // Nearly every option is switched off so the entry does not inherit compression,
            // credential or authentication requirements the remote device may not support.
            RasEntryOptions rasEntryOptions = new RasEntryOptions();
            rasEntryOptions.IPHeaderCompression = false;
            // The remote side becomes the default gateway, so traffic with no more specific route
            // goes over the dial-up link.
            rasEntryOptions.RemoteDefaultGateway = true;
            rasEntryOptions.DisableLcpExtensions = false;
            rasEntryOptions.TerminateBeforeDial = false;
            rasEntryOptions.TerminateAfterDial = false;
            rasEntryOptions.ModemLights = false;
            rasEntryOptions.SoftwareCompression = false;
            rasEntryOptions.RequireEncryptedPassword = false;
            rasEntryOptions.RequireMSEncryptedPassword = false;
            rasEntryOptions.RequireDataEncryption = false;
            rasEntryOptions.NetworkLogOn = false;
            rasEntryOptions.UseLogOnCredentials = false;
            rasEntryOptions.PromoteAlternates = false;
            rasEntryOptions.SecureLocalFiles = false;
            rasEntryOptions.RequireEap = false;
            rasEntryOptions.RequirePap = false;
            rasEntryOptions.RequireSpap = false;
            rasEntryOptions.CustomEncryption = false;
            rasEntryOptions.PreviewPhoneNumber = false;
            rasEntryOptions.SharedPhoneNumbers = false;
            rasEntryOptions.PreviewUserPassword = false;
            rasEntryOptions.PreviewDomain = false;
            rasEntryOptions.ShowDialingProgress = false;
            rasEntryOptions.RequireChap = false;
            rasEntryOptions.RequireMSChap = false;
            rasEntryOptions.RequireMSChap2 = false;
            rasEntryOptions.RequireWin95MSChap = false;
            rasEntryOptions.CustomScript = false;
            rasEntryOptions.SecureFileAndPrint = false;
            rasEntryOptions.SecureClientForMSNet = false;
            // Multilink is not negotiated, so the connection stays on a single modem line.
            rasEntryOptions.DoNotNegotiateMultilink = true;
            rasEntryOptions.DoNotUseRasCredentials = false;
            rasEntryOptions.UsePreSharedKey = false;
            rasEntryOptions.Internet = false;
            rasEntryOptions.DisableNbtOverIP = false;
            rasEntryOptions.UseGlobalDeviceSettings = false;
            rasEntryOptions.ReconnectIfDropped = false;
            rasEntryOptions.SharePhoneNumbers = false;
            this.RasEntryOptions = rasEntryOptions;
            // Optional encryption lets the link come up whether or not the peer agrees to encrypt.
            this.RasEncryptionType = RasEncryptionType.Optional;
            this.RasEntryType = RasEntryType.Internet;

            // Set modem device settings.
            // -----------------------------------------------------
            this.RasDeviceSettings = new RasDevicePBKSetting[6];
            // The array holds exactly six entries; adding a setting means growing the array size
            // above as well.
            this.RasDeviceSettings[0] = new RasDevicePBKSetting("ConnectBPS", "115200");
            // Each value is written as a string under its phone book key, so numeric settings such
            // as the speed must stay in text form.
            this.RasDeviceSettings[1] = new RasDevicePBKSetting("HwFlowControl", "0");
            this.RasDeviceSettings[2] = new RasDevicePBKSetting("Protocol", "0");
            this.RasDeviceSettings[3] = new RasDevicePBKSetting("Compression", "0");
            this.RasDeviceSettings[4] = new RasDevicePBKSetting("Speaker", "0");
            this.RasDeviceSettings[5] = new RasDevicePBKSetting("MdmProtocol", "0");
            // ----------------------------------------------------------
        }
    }
}
