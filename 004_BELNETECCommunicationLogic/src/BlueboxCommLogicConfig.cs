namespace BELNETEC.Communication.Logic
{
    public class BlueboxCommLogicConfig : CommLogicConfig
    {
        /// <summary>
        /// Version of this settings layout; change it together with any change to the persisted
        /// properties.
        /// </summary>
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
        /// Defaults apply when no settings file exists; LoadData replaces them with the values it
        /// reads from the file.
        /// </summary>
        public BlueboxCommLogicConfig()
        {
            SendMessagesCommChannel = BlueboxCommLogic.CommChannel.INMCStoreAndForward;
            SendMessagesAddrParams = "[W: -l004 -emoncap] [E: -l104 -emoncap] [P: -l204 -emoncap] [I: -l304 -emoncap]";
            SendReceiveBinaryDataLenght = 8192;
            SendReceiveTelnetDataLenght = 8192;
            TelnetUserName = "root";
            // The password is stored only in encrypted form; GetTelnetPassword reverses this
            // through the same utility class.
            SetTelnetPassword("<telnet-password>");
            EnableAutoResetConnection = true;
            // 1.5 hours expressed in milliseconds: 1.5 * 3600 * 1000 = 5,400,000, well inside the
            // int range.
            AutoResetConnectionTimeElapseMS = (int)System.TimeSpan.FromHours(1.5d).TotalMilliseconds;
            DeleteMonicapInboxMsgAfterRead = true;
        }

        internal string GetTelnetPassword()
        {
            return BELNETEC.Utilities.Utils.DesencryptString(TelnetEncryptedPassword);
        }

        internal void SetTelnetPassword(string pass)
        {
            TelnetEncryptedPassword = BELNETEC.Utilities.Utils.EncryptString(pass);
        }
    }
}
