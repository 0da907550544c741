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
    /// Works for Bluebox M4X and uses RS232 communications.
    /// </summary>
    public class BlueboxM4XRS232Factory : AbstractCommFactory
    {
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
            // setup channel1 (PPP channel) configuration
            string ch1ConfigFile = Path.Combine(configsFolderPath, PPPChannelCfgFileName);
            // Dial-up defaults: 3 retries, 5 s apart, with a 2 s delay after connecting.
            AbstractConfig ch1Cfg = new PPPChannelConfig()
            {
                RasPhoneBookFilePath = Path.Combine(configsFolderPath, PbkFileName),
                ConnectionRetries = 3,
                TimeBetweenRetriesMS = 5000,
                DelayAfterConnectionMS = 2000
            };
            // A settings file, if present, replaces the defaults.
            AbstractConfig.LoadData(ch1ConfigFile, ref ch1Cfg);

            // setup channel2 (SSL channel) configuration
            string ch2ConfigFile = Path.Combine(configsFolderPath, Channel1CfgFileName);
            AbstractConfig ch2Cfg = new SSLChannelConfig()
            {
                HostAddress = "10.0.0.1",
                HostPort = 40001,
            };
            // Channel files are shared with BlueboxRS232Factory; only the Bluebox settings file
            // differs.
            AbstractConfig.LoadData(ch2ConfigFile, ref ch2Cfg);
            SSLChannelConfig sslChannel2Cfg = (SSLChannelConfig)ch2Cfg;

            // setup channel3 (SSL channel) configuration
            string ch3ConfigFile = Path.Combine(configsFolderPath, Channel2CfgFileName);
            AbstractConfig ch3Cfg = new SSLChannelConfig()
            {
                ChannelDescription = "Telnet",
                HostAddress = "10.0.0.1",
                HostPort = 992,
            };
            // Cast after loading, because the instance may change.
            AbstractConfig.LoadData(ch3ConfigFile, ref ch3Cfg);
            SSLChannelConfig sslChannel3Cfg = (SSLChannelConfig)ch3Cfg;

            // create the communication channels
            ICommunicationChannel ch1 = new PPPChannel((PPPChannelConfig)ch1Cfg);

            // The SSL channels run over the dial-up link, ch1.
            ICommunicationChannel ch2 = new SSLChannel(sslChannel2Cfg, pfxFilePath, pfxPassword);
            // The Telnet channel uses the same certificate and password.
            ICommunicationChannel ch3 = new SSLChannel(sslChannel3Cfg, pfxFilePath, pfxPassword);

            // config file full path name
            string fullCfgFileName = Path.Combine(configsFolderPath, BlueboxM4XCfgFileName);
            // The M4X settings and internal-data files keep M4X state apart from Bluebox state.
            string bbInternalDataFilePath = Path.Combine(configsFolderPath, BlueboxM4XInternalDataFileName);
            // Send defaults are Auto with empty address parameters, and the file can override
            // them.
            AbstractConfig bbCfg = new BlueboxCommLogicConfig(client)
            {
                SendMessagesCommChannel = BlueboxCommLogic.CommChannel.Auto,
                SendMessagesAddrParams = ""
            };
            // Loaded after the M4X defaults are set, so a file value wins over them.
            AbstractConfig.LoadData(fullCfgFileName, ref bbCfg);

            // create communication logic order
            BlueboxCommLogic myComm = new BlueboxCommLogic(
                new List<ICommunicationChannel> { ch1, ch2, ch3 },
                ch2, ch3, (BlueboxCommLogicConfig)bbCfg, bbInternalDataFilePath)
            {
                // The list order is dial-up, data, then Telnet.
                ConnectionDescription = "M4X: RS232"
            };

            // return concrete communication logic
            return myComm;
        }

        /***********************************************************************************
         * 
         * PRIVATE MEMBERS
		 * 
         ***********************************************************************************/

        private const string Channel1CfgFileName = "SSLRS232Ch1Config.xml";

        /// <summary>
        /// These file names are the same as in BlueboxRS232Factory, so both read the same channel
        /// settings.
        /// </summary>
        private const string Channel2CfgFileName = "SSLRS232Ch2TelnetConfig.xml";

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
                // Created on first access only.
                if (instance == null) instance = new BlueboxM4XRS232Factory();
                return instance;
            }
        }
    }
}
