/*
 * Holds the settings for the Bluebox communication logic, adding the message channel, buffer
 * sizes, Telnet login and connection auto-reset options to the shared polling and retry defaults
 * of CommLogicConfig. The parameterless constructor fills in every default. The factories then
 * pass an instance by ref to AbstractConfig.LoadData together with a file path. Telnet passwords
 * are held only as encrypted byte arrays, and the internal helpers convert them through
 * Utils.EncryptString and Utils.DesencryptString.
 */
namespace GALBEVIK.Communication.Logic.Configurations
{
    public class BlueboxCommLogicConfig : CommLogicConfig
    {
        public override int CurrentVersion
        {
            get { return 1; }
        }

        public BlueboxCommLogic.CommChannel SendMessagesCommChannel { get; set; }

        public string SendMessagesAddrParams { get; set; }

        public ushort SendReceiveBinaryDataLenght { get; set; }

        public ushort SendReceiveTelnetDataLenght { get; set; }

        public string TelnetUserName { get; set; }

        public byte[] TelnetEncryptedPassword { get; set; }

        public bool EnableAutoResetConnection { get; set; }

        public int AutoResetConnectionTimeElapseMS { get; set; }

        public bool DeleteMonicapInboxMsgAfterRead { get; set; }

        /// <summary>
        /// Encrypted Telnet passwords of the terminals, by the organization the terminal reports.
        /// </summary>
        public byte[] DGPAIRPATelnetPassword { get; set; }

        public byte[] SOLROTORTelnetPassword { get; set; }

        public byte[] TORDAVIATelnetPassword { get; set; }

        /// <summary>
        /// The base CommLogicConfig constructor runs first, so only the Bluebox-specific defaults
        /// are set here.
        /// </summary>
        public BlueboxCommLogicConfig()
        {
            SendMessagesCommChannel = BlueboxCommLogic.CommChannel.INMCStoreAndForward;
            SendMessagesAddrParams = "[W: -l004 -emoncap] [E: -l104 -emoncap] [P: -l204 -emoncap] [I: -l304 -emoncap]";
            SendReceiveBinaryDataLenght = 8192;
            SendReceiveTelnetDataLenght = 8192;
            TelnetUserName = "root";
            // Must run before the three per-organization assignments below, which copy
            // TelnetEncryptedPassword and would otherwise copy null.
            SetTelnetPassword("<telnet-password>");
            EnableAutoResetConnection = true;
            // 1.5 h is 1.5 × 3,600,000 = 5,400,000 ms, well within int range.
            AutoResetConnectionTimeElapseMS = (int)System.TimeSpan.FromHours(1.5d).TotalMilliseconds;
            DeleteMonicapInboxMsgAfterRead = true;
            // All three fields get the same array reference. SetTelnetPassword later reassigns
            // only TelnetEncryptedPassword, so these keep the value set here.
            DGPAIRPATelnetPassword = TelnetEncryptedPassword;
            SOLROTORTelnetPassword = TelnetEncryptedPassword;
            TORDAVIATelnetPassword = TelnetEncryptedPassword;
        }

        /// <summary>
        /// The defaults; the factories name the customer, whose terminals share these settings.
        /// </summary>
        public BlueboxCommLogicConfig(GALBEVIK.Communication.Channel.Utilities.ConfigurationsClient client) : this()
        {
        }

        /// <summary>
        /// Turns any of the per-organization encrypted arrays back into text. GetTelnetPassword
        /// below does the same for TelnetEncryptedPassword.
        /// </summary>
        internal string GetTelnetPasswords(byte[] encryptedPassword)
        {
            return GALBEVIK.Communication.Channel.Utilities.Utils.DesencryptString(encryptedPassword);
        }

        internal string GetTelnetPassword()
        {
            return GALBEVIK.Communication.Channel.Utilities.Utils.DesencryptString(TelnetEncryptedPassword);
        }

        /// <summary>
        /// Only the encrypted form is stored; the plain string is not kept in this object.
        /// </summary>
        internal void SetTelnetPassword(string pass)
        {
            TelnetEncryptedPassword = GALBEVIK.Communication.Channel.Utilities.Utils.EncryptString(pass);
        }
    }
}
