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
    /// Works for Bluebox and uses Bluetooth communications.
    /// </summary>
    public class BlueboxBluetoothFactory : AbstractCommFactory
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
            string ppp1CfgFilePath = Path.Combine(configsFolderPath, PPPChannelCfgFileName);
            // Dial-up link defaults: 3 retries, 5 s apart, then a 2 s settle delay after
            // connecting.
            AbstractConfig ch1Cfg = new PPPChannelConfig
            {
                RasPhoneBookFilePath = Path.Combine(configsFolderPath, PbkFileName),
                ConnectionRetries = 3,
                TimeBetweenRetriesMS = 5000,
                DelayAfterConnectionMS = 2000
            };
            // A settings file, if found, overrides the defaults above.
            AbstractConfig.LoadData(ppp1CfgFilePath, ref ch1Cfg);

            // setup channel2 (SSL channel) configuration
            string ch2CfgFilePath = Path.Combine(configsFolderPath, Channel1CfgFileName);
            // Bluetooth uses its own default host, separate from the wired factories.
            AbstractConfig ch2Cfg = new SSLChannelConfig()
            {
                HostAddress = "10.0.0.2",
                HostPort = 40002
            };
            // The cast below must follow the load, because LoadData may swap the instance.
            AbstractConfig.LoadData(ch2CfgFilePath, ref ch2Cfg);
            SSLChannelConfig sslChannel2Cfg = (SSLChannelConfig)ch2Cfg;

            // setup channel3 (SSL channel) configuration
            string ch3CfgFilePath = Path.Combine(configsFolderPath, Channel2CfgFileName);
            AbstractConfig ch3Cfg = new SSLChannelConfig()
            {
                ChannelDescription = "Telnet",
                HostAddress = "10.0.0.2",
                HostPort = 992,
            };
            // The Telnet SSL config is loaded the same way, from its own file.
            AbstractConfig.LoadData(ch3CfgFilePath, ref ch3Cfg);
            SSLChannelConfig sslChannel3Cfg = (SSLChannelConfig)ch3Cfg;

            // create concrete communication channels
            ICommunicationChannel ch1 = new PPPChannel((PPPChannelConfig)ch1Cfg);
            // Both SSL channels share one certificate and password, so the caller must keep the
            // SecureString alive for both.
            ICommunicationChannel ch2 = new SSLChannel(sslChannel2Cfg, pfxFilePath, pfxPassword);
            ICommunicationChannel ch3 = new SSLChannel(sslChannel3Cfg, pfxFilePath, pfxPassword);

            // config file full path name
            string fullCfgFileName = Path.Combine(configsFolderPath, BlueboxCfgFileName);
            string bbInternalDataFilePath = Path.Combine(configsFolderPath, BlueboxInternalDataFileName);
            // Same Bluebox settings file as the RS232 and Ethernet factories.
            AbstractConfig bbCfg = new BlueboxCommLogicConfig(client);
            AbstractConfig.LoadData(fullCfgFileName, ref bbCfg);

            // create communication logic order
            BlueboxCommLogic myComm = new BlueboxCommLogic(
                new List<ICommunicationChannel> { ch1, ch2, ch3 },
                ch2, ch3, (BlueboxCommLogicConfig)bbCfg, bbInternalDataFilePath)
            {
                // Both channels run over the dial-up link, which is listed first.
                ConnectionDescription = "MTX: Bluetooth"
            };

            // return concrete communication logic
            return myComm;
        }

        /***********************************************************************************
         * 
         * PRIVATE MEMBERS
		 * 
         ***********************************************************************************/

        private const string Channel1CfgFileName = "SSLBluetoothCh1Config.xml";

        /// <summary>
        /// Bluetooth-only file names, kept apart from the wired setups.
        /// </summary>
        private const string Channel2CfgFileName = "SSLBluetoothCh2TelnetConfig.xml";

        /// <summary>
        /// Lazy singleton created on first access, with no locking.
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
                if (instance == null) instance = new BlueboxBluetoothFactory();
                return instance;
            }
        }
    }
}
