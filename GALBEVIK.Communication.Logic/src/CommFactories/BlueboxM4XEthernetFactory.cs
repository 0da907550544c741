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
    /// Works for Bluebox M4X and uses Ethernet communications.
    /// </summary>
    public class BlueboxM4XEthernetFactory : AbstractCommFactory
    {
        /// <summary>
        /// Protected, so instances come only through Instance or a subclass.
        /// </summary>
        protected BlueboxM4XEthernetFactory()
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
            // config files full path name
            string ch1CfgFilePath = Path.Combine(configsFolderPath, Channel1CfgFileName);
            // Both channel paths are built up front; the defaults match the plain Ethernet
            // factory.
            string ch2CfgFilePath = Path.Combine(configsFolderPath, Channel2CfgFileName);

            // setup channel1 (SSL channel) configuration
            AbstractConfig ch1Cfg = new SSLChannelConfig()
            {
                HostAddress = "10.0.0.1",
                HostPort = 40001
            };
            // Loading may replace the object, so it is cast afterwards.
            AbstractConfig.LoadData(ch1CfgFilePath, ref ch1Cfg);
            SSLChannelConfig sslChannel1Cfg = (SSLChannelConfig)ch1Cfg;

            // setup channel2 (SSL channel) configuration
            AbstractConfig ch2Cfg = new SSLChannelConfig()
            {
                ChannelDescription = "Telnet",
                HostAddress = "10.0.0.1",
                HostPort = 992,
            };
            // The Telnet config may also be replaced by the file.
            AbstractConfig.LoadData(ch2CfgFilePath, ref ch2Cfg);
            SSLChannelConfig sslChannel2Cfg = (SSLChannelConfig)ch2Cfg;

            // create concrete communication channels
            ICommunicationChannel ch1 = new SSLChannel(sslChannel1Cfg, pfxFilePath, pfxPassword);
            // Both channels use the same certificate and password.
            ICommunicationChannel ch2 = new SSLChannel(sslChannel2Cfg, pfxFilePath, pfxPassword);

            // config file full path name
            string tmpConfigsFolderPath = configsFolderPath;
            // These paths are built by adding a backslash instead of using Path.Combine. An empty
            // folder gives a bare file name in the working folder.
            string tmpInternalPath = configsFolderPath;
            if (!string.IsNullOrEmpty(tmpConfigsFolderPath))
            {
                // The backslash is added only when a folder is given. For example, "cfg" becomes
                // "cfg\BlueboxM4XConfig.xml".
                tmpConfigsFolderPath += "\\";
                tmpInternalPath += "\\";
            }

            string fullCfgFileName = tmpConfigsFolderPath +
                                     BlueboxM4XCfgFileName;
            string bbInternalDataFilePath = tmpInternalPath +
                                            BlueboxM4XInternalDataFileName;
            // M4X defaults set the send channel to Auto with empty address parameters, and the
            // settings file can still override them.
            AbstractConfig bbCfg = new BlueboxCommLogicConfig(client)
            {
                SendMessagesCommChannel = BlueboxCommLogic.CommChannel.Auto,
                SendMessagesAddrParams = ""
            };
            AbstractConfig.LoadData(fullCfgFileName, ref bbCfg);

            // create communication logic order
            BlueboxCommLogic myComm = new BlueboxCommLogic(
                new List<ICommunicationChannel> { ch1, ch2 },
                ch1, ch2, (BlueboxCommLogicConfig)bbCfg, bbInternalDataFilePath)
            {
                // There is no dial-up channel for M4X over Ethernet.
                ConnectionDescription = "M4X: Ethernet"
            };

            // return concrete communication logic
            return myComm;
        }

        /***********************************************************************************
         * 
         * PRIVATE MEMBERS
		 * 
         ***********************************************************************************/

        private const string Channel1CfgFileName = "SSLEthernetM4XCh1Config.xml";

        /// <summary>
        /// M4X-specific file names keep these settings apart from the Bluebox Ethernet ones.
        /// </summary>
        private const string Channel2CfgFileName = "SSLEthernetM4XCh2TelnetConfig.xml";

        /// <summary>
        /// Lazy singleton with no locking.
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
                if (instance == null) instance = new BlueboxM4XEthernetFactory();
                return instance;
            }
        }
    }
}
