using System.Collections.Generic;
using System.IO;
using System.Security;
using GALBEVIK.Communication.Channel;
using GALBEVIK.Communication.Channel.Configurations;
using GALBEVIK.Communication.Channel.Utilities;
using GALBEVIK.Communication.Logic.Configurations;

namespace GALBEVIK.Communication.Logic.CommFactories
{
    /// <summary>
    /// A class for creating a communication logic instance. Singleton.
    /// Follows the Factory Method pattern 
    /// <see href="https://pt.wikipedia.org/wiki/Factory_Method"/> .
    /// Works for Bluebox and uses Ethernet communications.
    /// </summary>
    public class BlueboxEthernetFactory : AbstractCommFactory
    {
        /// <summary>
        /// Protected, so instances come only through Instance or a subclass.
        /// </summary>
        protected BlueboxEthernetFactory()
        {
        }

        /***********************************************************************************
         * 
         * PUBLIC METHODS
		 * 
         ***********************************************************************************/

        /// <summary>
        /// Creates the Bluebox communication logic and its channels.
        /// </summary>
        /// <param name="configsFolderPath">Path to folder for ALL
        /// configurations (empty string or null means working folder).</param>
        /// <param name="pfxFilePath">Secure socket layer certificate file path , null or empty
        /// if no pfx file.</param>
        /// <param name="pfxPassword">Secure socket layer security key, null or empty if no pfx
        /// file. </param>
        /// <returns>A instance of class BlueboxCommLogic.</returns>
        protected override AbstractCommLogic DoCreateCommunicationLogic(string configsFolderPath,
            string pfxFilePath, SecureString pfxPassword, ConfigurationsClient client)
        {
            // setup channel1 (SSL channel) configuration
            string ch1CfgFilePath = Path.Combine(configsFolderPath, Channel1CfgFileName);
            // Ethernet needs no dial-up, so the data channel is first.
            AbstractConfig ch1Cfg = new SSLChannelConfig()
            {
                HostAddress = "10.0.0.1",
                HostPort = 40001
            };
            AbstractConfig.LoadData(ch1CfgFilePath, ref ch1Cfg);
            // Cast after loading, since the loaded object may replace the default.
            SSLChannelConfig sslChannel1Cfg = (SSLChannelConfig)ch1Cfg;

            // setup channel2 (SSL channel) configuration
            string ch2CfgFilePath = Path.Combine(configsFolderPath, Channel2CfgFileName);
            AbstractConfig ch2Cfg = new SSLChannelConfig()
            {
                ChannelDescription = "Telnet",
                HostAddress = "10.0.0.1",
                HostPort = 992,
            };
            // Telnet on port 992 unless the file overrides it.
            AbstractConfig.LoadData(ch2CfgFilePath, ref ch2Cfg);
            SSLChannelConfig sslChannel2Cfg = (SSLChannelConfig)ch2Cfg;

            // create concrete communication channels
            ICommunicationChannel ch1 = new SSLChannel(sslChannel1Cfg, pfxFilePath, pfxPassword);
            // Both channels use the same certificate arguments.
            ICommunicationChannel ch2 = new SSLChannel(sslChannel2Cfg, pfxFilePath, pfxPassword);

            // config file full path name
            string fullCfgFileName = Path.Combine(configsFolderPath, BlueboxCfgFileName);
            string bbInternalDataFilePath = Path.Combine(configsFolderPath, BlueboxInternalDataFileName);
            // Bluebox settings are shared with the other non-M4X factories.
            AbstractConfig bbCfg = new BlueboxCommLogicConfig(client);
            AbstractConfig.LoadData(fullCfgFileName, ref bbCfg);

            // create communication logic order
            BlueboxCommLogic myComm = new BlueboxCommLogic(
                new List<ICommunicationChannel> { ch1, ch2 },
                ch1, ch2, (BlueboxCommLogicConfig)bbCfg, bbInternalDataFilePath)
            {
                // With only two channels, ch1 is the data channel and ch2 is the Telnet channel.
                ConnectionDescription = "MTX: Ethernet"
            };

            // return concrete communication logic
            return myComm;
        }

        /***********************************************************************************
         * 
         * PRIVATE MEMBERS
		 * 
         ***********************************************************************************/

        private const string Channel1CfgFileName = "SSLEthernetCh1Config.xml";

        /// <summary>
        /// Kept apart from the M4X Ethernet files.
        /// </summary>
        private const string Channel2CfgFileName = "SSLEthernetCh2TelnetConfig.xml";

        /// <summary>
        /// Lazy singleton, not safe for concurrent first access.
        /// </summary>
        private static AbstractCommFactory instance;

        /***********************************************************************************
         * 
         * PUBLIC PROPERLIES
		 * 
         ***********************************************************************************/

        public static AbstractCommFactory Instance
        {
            get
            {
                // The protected constructor is reachable here.
                if (instance == null) instance = new BlueboxEthernetFactory();
                return instance;
            }
        }
    }
}
