using System;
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
    /// A class for creating a communication logic instance.
    /// Follows the Factory Method pattern 
    /// <see href="https://pt.wikipedia.org/wiki/Factory_Method"/> .
    /// Works for Bluebox and uses RS232 communications, with automatic status requests disabled.
    /// </summary>
    public class BlueboxRS232ExternalAppFactory : AbstractCommFactory
    {
        /***********************************************************************************
         * 
         * PUBLIC METHODS
		 * 
         ***********************************************************************************/
        public BlueboxRS232ExternalAppFactory(bool autoConnectIfConnDropped, TimeSpan messagesNotDeliveredTimeout)
        {
            // Stored here and applied to every logic this factory builds.
            this._autoConnectIfConnDropped = autoConnectIfConnDropped;
            // Kept as a TimeSpan and turned into hours when the logic is built. For example, 90
            // minutes becomes 1.5.
            _messagesNotDeliveredTimeout = messagesNotDeliveredTimeout;
        }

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
            PPPChannelConfig pppCfg = new PPPChannelConfig
            {
                RasPhoneBookFilePath = Path.Combine(configsFolderPath, PbkFileName),
                ConnectionRetries = 3,
                TimeBetweenRetriesMS = 5000,
                DelayAfterConnectionMS = 2000
            };

            // setup channel2 (SSL channel) configuration
            SSLChannelConfig sslCh2Cfg = new SSLChannelConfig()
            {
                HostAddress = "10.0.0.1",
                HostPort = 40001,
            };

            // setup channel3 (SSL channel) configuration
            SSLChannelConfig sslCh3Cfg = new SSLChannelConfig()
            {
                ChannelDescription = "Telnet",
                HostAddress = "10.0.0.1",
                HostPort = 992,
            };

            // create the communication channels
            ICommunicationChannel ch1 = new PPPChannel((PPPChannelConfig)pppCfg);
            // No channel or Bluebox settings files are read here, so only these built-in values
            // and the constructor arguments apply.
            ICommunicationChannel ch2 = new SSLChannel(sslCh2Cfg, pfxFilePath, pfxPassword);
            // The Telnet channel uses the same certificate arguments.
            ICommunicationChannel ch3 = new SSLChannel(sslCh3Cfg, pfxFilePath, pfxPassword);

            // config file full path name
            string bbInternalDataFilePath = Path.Combine(configsFolderPath, BlueboxInternalDataFileName);
            // Automatic position and status polling is off. Message polling and reconnect stay as
            // the defaults and the constructor arguments set them.
            AbstractConfig bbCfg = new BlueboxCommLogicConfig(client)
            {
                AutoGetBatteryStatus = false,
                AutoGetGPSData = false,
                AutoGetMiniCStatus = false,
                AutoGetBlueboxStatus = false,
                AutoConnectIfConnDropped = _autoConnectIfConnDropped,
                MessagesNotDeliveredTimeoutH = _messagesNotDeliveredTimeout.TotalHours
            };

            // create communication logic order
            BlueboxCommLogic myComm = new BlueboxCommLogic(
                new List<ICommunicationChannel> { ch1, ch2, ch3 },
                ch2, ch3, (BlueboxCommLogicConfig)bbCfg, bbInternalDataFilePath)
            {
                // The internal-data file is still shared with the other Bluebox factories.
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

        private readonly bool _autoConnectIfConnDropped;

        /// <summary>
        /// Set only in the constructor.
        /// </summary>
        private TimeSpan _messagesNotDeliveredTimeout;
    }
}
