/*
 * Builds a Bluebox communication logic that uses two SSL channels, Monicap and Telnet, with no PPP
 * link. Unlike the Bluetooth factory, the SSL configs start from SSLChannelConfig's own defaults,
 * so host, port and certificate come from that class or from the XML files. Instance is a lazily
 * created singleton, and the protected constructor keeps other code from creating more instances.
 */
using BELNETEC.Communication.Channel;

namespace BELNETEC.Communication.Logic.CommFactories
{
    public class BlueboxEthernetFactory : AbstractCommFactory
    {
        private const string Channel1CfgFileName = "SSLEthernetCh1Config.xml";//monicap
        private const string Channel2CfgFileName = "SSLEthernetCh2TelnetConfig.xml";//telnet
        private static AbstractCommFactory instance;

        public static AbstractCommFactory Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new BlueboxEthernetFactory();
                }
                return instance;
            }
        }

        protected BlueboxEthernetFactory()
        {
        }

        protected override ICommunicationLogic DoCreateCommunicationLogic(string configsFolderPath)
        {
            // monicap channel config
            var filePath = configsFolderPath;
            // An empty folder leaves just the file name, resolved against the working directory;
            // otherwise a backslash joins folder and name.
            if (!string.IsNullOrEmpty(filePath))
                filePath += @"\";
            filePath += Channel1CfgFileName;

            BELNETEC.Utilities.AbstractConfig chCfgMonicap = new SSLChannelConfig();
            BELNETEC.Utilities.AbstractConfig.LoadData(filePath, ref chCfgMonicap);

            // telnet channel config
            filePath = configsFolderPath;
            if (!string.IsNullOrEmpty(filePath))
                filePath += @"\";
            filePath += Channel2CfgFileName;

            BELNETEC.Utilities.AbstractConfig chCfgTelnet = new SSLChannelConfig();
            BELNETEC.Utilities.AbstractConfig.LoadData(filePath, ref chCfgTelnet);

            // The casts rely on LoadData leaving SSLChannelConfig objects in the ref variables.
            ICommunicationChannel monicapChannel = new SSLChannel((SSLChannelConfig)chCfgMonicap);
            ICommunicationChannel telnetChannel = new SSLChannel((SSLChannelConfig)chCfgTelnet);

            // bluebox logic
            filePath = configsFolderPath;
            // The config and internal data paths share one folder check, so both get a backslash
            // or neither does.
            var filePathIntData = configsFolderPath;
            if (!string.IsNullOrEmpty(filePath))
            {
                filePath += @"\";
                filePathIntData += @"\";
            }
            filePath += BlueboxCfgFileName;
            filePathIntData += BlueboxInternalDataFileName;

            BELNETEC.Utilities.AbstractConfig blueboxConfig = new BlueboxCommLogicConfig();
            BELNETEC.Utilities.AbstractConfig.LoadData(filePath, ref blueboxConfig);

            // The same two channel objects go in the list and as the dedicated Monicap and Telnet
            // arguments.
            var blueboxCommLogic = new BlueboxCommLogic(new System.Collections.Generic.List<ICommunicationChannel>() { monicapChannel, telnetChannel },
                monicapChannel, telnetChannel, (BlueboxCommLogicConfig)blueboxConfig, filePathIntData);
            blueboxCommLogic.ConnectionDescription = "MTX: Ethernet";

            return blueboxCommLogic;
        }
    }
}
