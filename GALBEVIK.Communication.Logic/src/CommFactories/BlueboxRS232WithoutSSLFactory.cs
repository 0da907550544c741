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
    /// Works for Bluebox and uses RS232 communications without SSL.
    /// </summary>
    public class BlueboxRS232WithoutSSLFactory : AbstractCommFactory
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
            string pppChannel1CfgFilePath = Path.Combine(configsFolderPath, PPPChannelCfgFileName);
            // These defaults apply only when the file that follows cannot supply values; LoadData
            // may replace the whole object through ref.
            AbstractConfig ch1Cfg = new PPPChannelConfig()
            {
                RasPhoneBookFilePath = Path.Combine(configsFolderPath, PbkFileName),
                ConnectionRetries = 3,
                TimeBetweenRetriesMS = 5000,
                DelayAfterConnectionMS = 2000
            };
            // After loading, ch1Cfg may point to a different instance, so cast it only after this
            // call.
            AbstractConfig.LoadData(pppChannel1CfgFilePath, ref ch1Cfg);

            // setup channel2 (TCP channel) configuration
            string ch2CfgFilePath = Path.Combine(configsFolderPath, Channel1CfgFileName);
            AbstractConfig ch2Cfg = new TCPChannelConfig()
            {
                HostAddress = "10.0.0.1",
                HostPort = 40001
            };
            // Plain TCP, with no certificate, as this factory's name says.
            AbstractConfig.LoadData(ch2CfgFilePath, ref ch2Cfg);
            // The sslChannel names hold plain TCP configs here.
            TCPChannelConfig sslChannel2Cfg = (TCPChannelConfig)ch2Cfg;

            // setup channel3 (TCP channel) configuration
            string ch3CfgFilePath = Path.Combine(configsFolderPath, Channel2CfgFileName);
            AbstractConfig ch3Cfg = new TCPChannelConfig()
            {
                ChannelDescription = "Telnet",
                HostAddress = "10.0.0.1",
                HostPort = 992
            };
            // The Telnet channel on port 992 also stays plain TCP.
            AbstractConfig.LoadData(ch3CfgFilePath, ref ch3Cfg);
            TCPChannelConfig sslChannel3Cfg = (TCPChannelConfig)ch3Cfg;

            // create concrete communication channels
            ICommunicationChannel ch1 = new PPPChannel((PPPChannelConfig)ch1Cfg);
            // Neither TCP channel receives the pfx arguments, so they are ignored by this factory.
            ICommunicationChannel ch2 = new TCPChannel(sslChannel2Cfg);
            ICommunicationChannel ch3 = new TCPChannel(sslChannel3Cfg);

            // config file full path name
            string fullCfgFileName = Path.Combine(configsFolderPath, BlueboxCfgFileName);
            string bbInternalDataFilePath = Path.Combine(configsFolderPath, BlueboxInternalDataFileName);
            // The client value selects the per-client defaults before the file is loaded over
            // them.
            AbstractConfig bbCfg = new BlueboxCommLogicConfig(client);
            AbstractConfig.LoadData(fullCfgFileName, ref bbCfg);

            // create communication logic order
            BlueboxCommLogic myComm = new BlueboxCommLogic(
                new List<ICommunicationChannel> { ch1, ch2, ch3 },
                ch2, ch3, (BlueboxCommLogicConfig)bbCfg, bbInternalDataFilePath)
            {
                // The list order sets the channel order: dial-up first, then data, then Telnet.
                // ch2 and ch3 are also passed on their own roles.
                ConnectionDescription = "RS232 without SSL"
            };

            // return concrete communication logic
            return myComm;
        }

        /***********************************************************************************
         * 
         * PRIVATE MEMBERS
		 * 
         ***********************************************************************************/

        private const string Channel1CfgFileName = "TCPRS232Ch1Config.xml";

        /// <summary>
        /// Telnet-channel file kept apart from the RS232 SSL files so the two setups do not
        /// overwrite each other.
        /// </summary>
        private const string Channel2CfgFileName = "TCPRS232Ch2TelnetConfig.xml";

        /// <summary>
        /// Lazy singleton that is not locked, so concurrent first calls may build two instances.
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
                if (instance == null) instance = new BlueboxRS232WithoutSSLFactory();
                return instance;
            }
        }
    }
}
