/*
 * Builds a Bluebox communication logic that uses a PPP link plus two SSL channels, one for Monicap
 * messages and one for Telnet. Each channel config, and the logic's own config, starts from
 * defaults set in code. AbstractConfig.LoadData is then given that object by ref, together with
 * the config's XML file path in the given folder. The PPP channel is first in the channel list
 * handed to BlueboxCommLogic, and the two SSL channels are also passed on their own.
 */
using BELNETEC.Communication.Channel;

namespace BELNETEC.Communication.Logic.CommFactories
{
    public class BlueboxBluetoothFactory : AbstractCommFactory
    {
        private const string Channel1CfgFileName = "SSLBluetoothCh1Config.xml";//monicap
        private const string Channel2CfgFileName = "SSLBluetoothCh2TelnetConfig.xml";//telnet
        /// <summary>
        /// Created on the first read of Instance and reused after that.
        /// </summary>
        private static AbstractCommFactory instance;

        public static AbstractCommFactory Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new BlueboxBluetoothFactory();
                }
                return instance;
            }
        }

        protected override ICommunicationLogic DoCreateCommunicationLogic(string configsFolderPath)
        {
            var filePath = configsFolderPath;
            // Paths are joined by hand: "C:\cfg" becomes "C:\cfg\PPPChannelConfig.xml", while an
            // empty folder yields just "PPPChannelConfig.xml".
            if (!string.IsNullOrEmpty(filePath))
                filePath += @"\";
            filePath += PPPChannelCfgFileName;

            //Ppp Channel Config
            var pppConfig = new PPPChannelConfig();
           
            // The phone book path is built the same way, from the folder plus ppp-mtm.pbk.
            pppConfig.RasPhoneBookFilePath = configsFolderPath;
            if (!string.IsNullOrEmpty(configsFolderPath))
                pppConfig.RasPhoneBookFilePath += @"\";
            pppConfig.RasPhoneBookFilePath += PbkFileName;

            // These retry and delay values are only defaults and apply unless the loaded file
            // supplies others.
            pppConfig.ConnectionRetries = 3;
            pppConfig.TimeBetweenRetriesMS = 5000;
            pppConfig.DelayAfterConnectionMS = 2000;
            
            BELNETEC.Utilities.AbstractConfig pppConfigData = pppConfig;
            // The config is held in a base-typed variable because LoadData takes it by ref. The
            // cast when the PPPChannel is created relies on it still being a PPPChannelConfig.
            BELNETEC.Utilities.AbstractConfig.LoadData(filePath, ref pppConfigData);

            //Monicap channel Config
            filePath = configsFolderPath;
            if (!string.IsNullOrEmpty(filePath))
                filePath += @"\";
            filePath += Channel1CfgFileName;

            // The certificate path is a literal relative to Resources, not to configsFolderPath.
            BELNETEC.Utilities.AbstractConfig sslCh1Config = new SSLChannelConfig()
            {
                HostAddress = "10.0.0.2",
                HostPort = 40002,
                PfxCertFilePath = @"Resources\BlueboxCert.pfx"
            };
            BELNETEC.Utilities.AbstractConfig.LoadData(filePath, ref sslCh1Config);

            //Telnet channel Config
            filePath = configsFolderPath;
            if (!string.IsNullOrEmpty(filePath))
                filePath += @"\";
            filePath += Channel2CfgFileName;

            // Same host as the Monicap channel but port 992, labelled "Telnet".
            BELNETEC.Utilities.AbstractConfig sslCh2Config = new SSLChannelConfig()
            {
                ChannelDescription = "Telnet",
                HostAddress = "10.0.0.2",
                HostPort = 992,
                PfxCertFilePath = @"Resources\BlueboxCert.pfx"
            };
            BELNETEC.Utilities.AbstractConfig.LoadData(filePath, ref sslCh2Config);

            ICommunicationChannel pppChannel = new PPPChannel((PPPChannelConfig)pppConfigData);
            ICommunicationChannel monicapChannel = new SSLChannel((SSLChannelConfig)sslCh1Config);
            ICommunicationChannel telnetChannel = new SSLChannel((SSLChannelConfig)sslCh2Config);

            // bluebox logic
            filePath = configsFolderPath;
            // Internal data file path, passed to BlueboxCommLogic alongside the config.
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

            // The Monicap and Telnet channels appear both in the list and as separate arguments.
            var blueboxCommLogic = new BlueboxCommLogic(new System.Collections.Generic.List<ICommunicationChannel>() { pppChannel, monicapChannel, telnetChannel },
                monicapChannel, telnetChannel, (BlueboxCommLogicConfig)blueboxConfig, filePathIntData);
            blueboxCommLogic.ConnectionDescription = "MTX: Bluetooth";

            return blueboxCommLogic;
        }
    }
}
