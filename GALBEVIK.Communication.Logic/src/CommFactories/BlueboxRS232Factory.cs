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
    /// Works for Bluebox and uses RS232 communications.
    /// </summary>
    public class BlueboxRS232Factory : AbstractCommFactory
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
            // Dial-up defaults: 3 retries, 5 s apart, then 2 s after connecting.
            AbstractConfig ch1Cfg = new PPPChannelConfig()
            {
                RasPhoneBookFilePath = Path.Combine(configsFolderPath, PbkFileName),
                ConnectionRetries = 3,
                TimeBetweenRetriesMS = 5000,
                DelayAfterConnectionMS = 2000
            };
            // A settings file, if present, overrides the defaults.
            AbstractConfig.LoadData(ch1ConfigFile, ref ch1Cfg);

            // setup channel2 (SSL channel) configuration
            string ch2ConfigFile = Path.Combine(configsFolderPath, Channel1CfgFileName);
            AbstractConfig ch2Cfg = new SSLChannelConfig()
            {
                HostAddress = "10.0.0.1",
                HostPort = 40001,
            };
            // Cast after loading, since the object may be replaced.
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
            // Telnet on port 992 unless the file overrides it.
            AbstractConfig.LoadData(ch3ConfigFile, ref ch3Cfg);
            SSLChannelConfig sslChannel3Cfg = (SSLChannelConfig)ch3Cfg;

            // create the communication channels
            ICommunicationChannel ch1 = new PPPChannel((PPPChannelConfig)ch1Cfg);
            // The SSL channels depend on the dial-up link, which is listed first.
            ICommunicationChannel ch2 = new SSLChannel(sslChannel2Cfg, pfxFilePath, pfxPassword);
            // Both channels use the same certificate and password.
            ICommunicationChannel ch3 = new SSLChannel(sslChannel3Cfg, pfxFilePath, pfxPassword);

            // config file full path name
            string fullCfgFileName = Path.Combine(configsFolderPath, BlueboxCfgFileName);
            // These files are shared with the Bluetooth and Ethernet Bluebox factories.
            string bbInternalDataFilePath = Path.Combine(configsFolderPath, BlueboxInternalDataFileName);
            // Defaults come from the client value; the file loaded next overrides them.
            AbstractConfig bbCfg = new BlueboxCommLogicConfig(client);
            AbstractConfig.LoadData(fullCfgFileName, ref bbCfg);

            // create communication logic order
            BlueboxCommLogic myComm = new BlueboxCommLogic(
                new List<ICommunicationChannel> { ch1, ch2, ch3 },
                ch2, ch3, (BlueboxCommLogicConfig)bbCfg, bbInternalDataFilePath)
            {
                // The same description as the external-app factory.
                ConnectionDescription = "MTX: RS232"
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
        /// The same file names as the M4X RS232 factory.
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
                if (instance == null) instance = new BlueboxRS232Factory();
                return instance;
            }
        }
    }
}
