/*
 * Builds the communication logic objects for four kinds of connection, and each factory exposes
 * one lazily created shared instance through its static Instance property. Every creation override
 * follows the same path: join the configuration folder and a file name, fill a config object with
 * defaults, pass it by reference to AbstractConfig.LoadData, cast the result back, then build the
 * channels and hand them with the logic config to the logic constructor. The two Bluebox factories
 * each build a PPP channel and two SSL channels, and differ in file names, certificate path, logic
 * settings and connection description. The remoting factory builds one RPC channel and the test
 * factory one TCP channel. File names not declared here, such as the PPP, phone book and logic
 * config names, are inherited from the base factory.
 */
using System;
using System.Collections.Generic;
using BELNETEC.Communication.Channel;
using BELNETEC.Utilities;

namespace BELNETEC.Communication.Logic.CommFactories
{
    /// <summary>
    /// Factory to create a BlueboxCommLogic
    /// </summary>
    public class BlueboxRS232Factory : AbstractCommFactory
    {
        #region Private consts

        /// <summary>
        /// File in the configuration folder for the first SSL channel, which the logic later
        /// receives both inside the channel list and as its own argument.
        /// </summary>
        private const string Channel1CfgFileName = "SSLRS232Ch1Config.xml";
        /// <summary>
        /// File for the second SSL channel, whose defaults below describe it as the Telnet channel.
        /// </summary>
        private const string Channel2CfgFileName = "SSLRS232Ch2TelnetConfig.xml";

        #endregion

        #region Private fields

        /// <summary>
        /// Holds the one factory created by Instance; it stays null until the property is first
        /// read.
        /// </summary>
        private static AbstractCommFactory instance;

        #endregion

        #region Public properties

        /// <summary>
        /// singleton instance
        /// </summary>
        public static AbstractCommFactory Instance
        {
            get
            {
                // The first read creates the factory and every later read returns that same
                // object, so any state set on it carries over to later creations.
                if (instance == null)
                {
                    instance = new BlueboxRS232Factory();
                }
                return instance;
            }
        }

        #endregion

        #region AbstractCommFactory members

        /// <summary>
        /// Create the BlueboxRS232 comm logic
        /// </summary>
        /// <param name="configsFolderPath">configuration files folder</param>
        /// <returns>ICommunicationLogic</returns>
        protected override ICommunicationLogic DoCreateCommunicationLogic(string configsFolderPath)
        {
            // load the ppp channel config and create the channel
            string cfgFileName = configsFolderPath;
            // A separator is added only for a non-empty folder: a folder named cfg gives cfg\
            // followed by the file name, while a null or empty folder leaves the bare file name,
            // since C# concatenation treats null as an empty string.
            if (!String.IsNullOrEmpty(cfgFileName))
            {
                cfgFileName = cfgFileName + "\\";
            }
            cfgFileName = cfgFileName + PPPChannelCfgFileName;
            PPPChannelConfig pppCfg = new PPPChannelConfig();
            // The phone book path is built by the same rule from the same folder, and it is set
            // before loading, so it is what the object holds when LoadData receives it.
            pppCfg.RasPhoneBookFilePath = configsFolderPath;
            if (!String.IsNullOrEmpty(configsFolderPath))
            {
                pppCfg.RasPhoneBookFilePath = pppCfg.RasPhoneBookFilePath + "\\";
            }
            pppCfg.RasPhoneBookFilePath = pppCfg.RasPhoneBookFilePath + PbkFileName;
            // These retry and delay values are also set before LoadData; the MS suffix marks
            // milliseconds, so 5000 is five seconds between retries and 2000 is two seconds after
            // connecting.
            pppCfg.ConnectionRetries = 3;
            pppCfg.TimeBetweenRetriesMS = 5000;
            pppCfg.DelayAfterConnectionMS = 2000;
            AbstractConfig loadedCfg = pppCfg;
            // LoadData takes the config by reference, so the variable is read back and cast
            // afterwards; the cast throws InvalidCastException if the object left in loadedCfg is
            // not a PPPChannelConfig.
            AbstractConfig.LoadData(cfgFileName, ref loadedCfg);
            pppCfg = (PPPChannelConfig)loadedCfg;

            // load the ssl channel 1 config and create the channel
            cfgFileName = configsFolderPath;
            if (!String.IsNullOrEmpty(cfgFileName))
            {
                cfgFileName = cfgFileName + "\\";
            }
            cfgFileName = cfgFileName + Channel1CfgFileName;
            SSLChannelConfig ssl1Cfg = new SSLChannelConfig();
            ssl1Cfg.HostAddress = "10.0.0.1";
            ssl1Cfg.HostPort = 40001;
            // The certificate path is not joined with configsFolderPath, so it does not move when
            // a different configuration folder is passed.
            ssl1Cfg.PfxCertFilePath = "Resources\\BlueboxCert.pfx";
            loadedCfg = ssl1Cfg;
            AbstractConfig.LoadData(cfgFileName, ref loadedCfg);
            ssl1Cfg = (SSLChannelConfig)loadedCfg;

            // load the ssl channel 2 config and create the channel
            cfgFileName = configsFolderPath;
            if (!String.IsNullOrEmpty(cfgFileName))
            {
                cfgFileName = cfgFileName + "\\";
            }
            cfgFileName = cfgFileName + Channel2CfgFileName;
            SSLChannelConfig ssl2Cfg = new SSLChannelConfig();
            // Only the second channel gets a description here; the first keeps whatever
            // SSLChannelConfig provides.
            ssl2Cfg.ChannelDescription = "Telnet";
            ssl2Cfg.HostAddress = "10.0.0.1";
            ssl2Cfg.HostPort = 992;
            ssl2Cfg.PfxCertFilePath = "Resources\\BlueboxCert.pfx";
            loadedCfg = ssl2Cfg;
            AbstractConfig.LoadData(cfgFileName, ref loadedCfg);
            ssl2Cfg = (SSLChannelConfig)loadedCfg;

            // create the channels
            ICommunicationChannel pppChannel = new PPPChannel(pppCfg);
            // Channels are built only after all three channel configs are loaded, so a failing
            // load or cast stops creation before any channel object exists.
            ICommunicationChannel ssl1Channel = new SSLChannel(ssl1Cfg);
            ICommunicationChannel ssl2Channel = new SSLChannel(ssl2Cfg);

            // create the comm logic
            cfgFileName = configsFolderPath;
            string internalDataFilePath = configsFolderPath;
            // The internal data file path starts from the same folder and shares this separator
            // check, so it always lands in the same directory as the logic config file.
            if (!String.IsNullOrEmpty(cfgFileName))
            {
                cfgFileName = cfgFileName + "\\";
                internalDataFilePath = internalDataFilePath + "\\";
            }
            cfgFileName = cfgFileName + BlueboxCfgFileName;
            internalDataFilePath = internalDataFilePath + BlueboxInternalDataFileName;
            BlueboxCommLogicConfig blueboxLogicCfg = new BlueboxCommLogicConfig();
            loadedCfg = blueboxLogicCfg;
            AbstractConfig.LoadData(cfgFileName, ref loadedCfg);
            blueboxLogicCfg = (BlueboxCommLogicConfig)loadedCfg;

            // The list holds the PPP channel first, then both SSL channels; the same two SSL
            // instances are also passed separately, so the logic reaches one object per channel by
            // either route.
            BlueboxCommLogic logic = new BlueboxCommLogic(new List<ICommunicationChannel>(new ICommunicationChannel[] {
                pppChannel, ssl1Channel, ssl2Channel }),
                ssl1Channel, ssl2Channel, blueboxLogicCfg, internalDataFilePath);
            // Set after construction; this text is what tells this logic apart from the one the
            // M4X factory builds with the same class.
            logic.ConnectionDescription = "MTX: RS232";

            return logic;
        }

        #endregion
    }

    /// <summary>
    /// Factory to create a CCIRemotingLogic
    /// </summary>
    public class CCIRemotingFactory : AbstractCommFactory
    {
        #region Private constants

        /// <summary>
        /// RPC channel config file, joined to the configuration folder by the same separator rule.
        /// </summary>
        private const string ChannelCfgFileName = "RPCChannelConfig.xml";

        #endregion

        #region Private fields

        private static AbstractCommFactory instance;

        #endregion

        #region Constructor, singleton

        /// <summary>
        /// singleton instance
        /// </summary>
        public static AbstractCommFactory Instance
        {
            get
            {
                // Same lazy creation as the other factories; since the constructor is protected,
                // this property is the only way to obtain the factory from outside its subclasses.
                if (instance == null)
                {
                    instance = new CCIRemotingFactory();
                }
                return instance;
            }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        protected CCIRemotingFactory()
        {
            // Starting empty means the client ID from the loaded channel config is kept unless a
            // caller sets this property.
            RemoteClientID = "";
        }

        #endregion

        #region Public properties

        /// <summary>
        /// Remote client ID for the RPC channel
        /// </summary>
        public string RemoteClientID { get; set; }

        #endregion

        #region AbstractCommFactory members

        /// <summary>
        /// Create the CCIRemoting comm logic
        /// </summary>
        /// <param name="configsFolderPath">configuration files folder</param>
        /// <returns>ICommunicationLogic</returns>
        protected override ICommunicationLogic DoCreateCommunicationLogic(string configsFolderPath)
        {
            // create the comm channel
            string cfgFileName = configsFolderPath;
            if (!String.IsNullOrEmpty(cfgFileName))
            {
                cfgFileName = cfgFileName + "\\";
            }
            cfgFileName = cfgFileName + ChannelCfgFileName;
            // No defaults are set on the RPC config before loading, so it holds only what its
            // constructor and LoadData give it.
            AbstractConfig loadedCfg = new RPCChannelConfig();
            AbstractConfig.LoadData(cfgFileName, ref loadedCfg);
            RPCChannelConfig chCfg = (RPCChannelConfig)loadedCfg;
            // override the remote client ID if not empty
            if (!String.IsNullOrEmpty(RemoteClientID))
            {
                // A non-empty RemoteClientID replaces the loaded value; because the factory is one
                // shared instance, a value set once applies to every later creation until it is
                // reset to empty.
                chCfg.RemotingClientID = RemoteClientID;
            }
            // The channel is built after the override, so it receives the final client ID.
            RPCChannel channel = new RPCChannel(chCfg);

            // create the comm logic
            cfgFileName = configsFolderPath;
            if (!String.IsNullOrEmpty(cfgFileName))
            {
                cfgFileName = cfgFileName + "\\";
            }
            cfgFileName = cfgFileName + CCICfgFileName;
            loadedCfg = new CCICommLogicConfig();
            AbstractConfig.LoadData(cfgFileName, ref loadedCfg);
            CCICommLogicConfig cciLogicCfg = (CCICommLogicConfig)loadedCfg;

            // The CCI logic receives just the one channel and its config, with no channel list or
            // internal data file.
            return new CCICommLogic(channel, cciLogicCfg);
        }
        #endregion
    }

    /// <summary>
    /// Factory to create a BlueboxM4XCommLogic
    /// </summary>
    public class BlueboxM4XRS232Factory : AbstractCommFactory
    {
        #region Private consts

        /// <summary>
        /// M4X file names differ from the RS232 ones, so both Bluebox variants can keep separate
        /// channel configs in one folder.
        /// </summary>
        private const string Channel1CfgFileName = "SSLRS232M4XCh1Config.xml";
        private const string Channel2CfgFileName = "SSLRS232M4XCh2TelnetConfig.xml";

        #endregion

        #region Private fields

        /// <summary>
        /// Separate from the RS232 factory's field, so each factory class keeps its own single
        /// instance.
        /// </summary>
        private static AbstractCommFactory instance;

        #endregion

        #region Public properties

        /// <summary>
        /// singleton instance
        /// </summary>
        public static AbstractCommFactory Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new BlueboxM4XRS232Factory();
                }
                return instance;
            }
        }

        #endregion

        #region AbstractCommFactory members

        /// <summary>
        /// Create the BlueboxM4XRS232 comm logic
        /// </summary>
        /// <param name="configsFolderPath">configuration files folder</param>
        /// <returns>ICommunicationLogic</returns>
        protected override ICommunicationLogic DoCreateCommunicationLogic(string configsFolderPath)
        {
            // load the ppp channel config and create the channel
            string cfgFileName = configsFolderPath;
            if (!String.IsNullOrEmpty(cfgFileName))
            {
                cfgFileName = cfgFileName + "\\";
            }
            cfgFileName = cfgFileName + PPPChannelCfgFileName;
            PPPChannelConfig pppCfg = new PPPChannelConfig();
            pppCfg.RasPhoneBookFilePath = configsFolderPath;
            if (!String.IsNullOrEmpty(configsFolderPath))
            {
                pppCfg.RasPhoneBookFilePath = pppCfg.RasPhoneBookFilePath + "\\";
            }
            pppCfg.RasPhoneBookFilePath = pppCfg.RasPhoneBookFilePath + PbkFileName;
            pppCfg.ConnectionRetries = 3;
            pppCfg.TimeBetweenRetriesMS = 5000;
            pppCfg.DelayAfterConnectionMS = 2000;
            AbstractConfig loadedCfg = pppCfg;
            AbstractConfig.LoadData(cfgFileName, ref loadedCfg);
            pppCfg = (PPPChannelConfig)loadedCfg;

            // load the ssl channel 1 config and create the channel
            cfgFileName = configsFolderPath;
            if (!String.IsNullOrEmpty(cfgFileName))
            {
                cfgFileName = cfgFileName + "\\";
            }
            cfgFileName = cfgFileName + Channel1CfgFileName;
            SSLChannelConfig ssl1Cfg = new SSLChannelConfig();
            ssl1Cfg.HostAddress = "10.0.0.1";
            ssl1Cfg.HostPort = 40001;
            // The M4X certificate file differs from the RS232 one and, as there, is not joined
            // with the configuration folder.
            ssl1Cfg.PfxCertFilePath = "Resources\\BlueboxCertM4X.pfx";
            loadedCfg = ssl1Cfg;
            AbstractConfig.LoadData(cfgFileName, ref loadedCfg);
            ssl1Cfg = (SSLChannelConfig)loadedCfg;

            // load the ssl channel 2 config and create the channel
            cfgFileName = configsFolderPath;
            if (!String.IsNullOrEmpty(cfgFileName))
            {
                cfgFileName = cfgFileName + "\\";
            }
            cfgFileName = cfgFileName + Channel2CfgFileName;
            SSLChannelConfig ssl2Cfg = new SSLChannelConfig();
            ssl2Cfg.ChannelDescription = "Telnet";
            ssl2Cfg.HostAddress = "10.0.0.1";
            ssl2Cfg.HostPort = 992;
            ssl2Cfg.PfxCertFilePath = "Resources\\BlueboxCertM4X.pfx";
            loadedCfg = ssl2Cfg;
            AbstractConfig.LoadData(cfgFileName, ref loadedCfg);
            ssl2Cfg = (SSLChannelConfig)loadedCfg;

            // create the channels
            ICommunicationChannel pppChannel = new PPPChannel(pppCfg);
            ICommunicationChannel ssl1Channel = new SSLChannel(ssl1Cfg);
            ICommunicationChannel ssl2Channel = new SSLChannel(ssl2Cfg);

            // create the comm logic
            cfgFileName = configsFolderPath;
            string internalDataFilePath = configsFolderPath;
            if (!String.IsNullOrEmpty(cfgFileName))
            {
                cfgFileName = cfgFileName + "\\";
                internalDataFilePath = internalDataFilePath + "\\";
            }
            cfgFileName = cfgFileName + BlueboxM4XCfgFileName;
            // The logic config and internal data file names are the M4X ones inherited from the
            // base factory, so the two Bluebox variants do not share an internal data file.
            internalDataFilePath = internalDataFilePath + BlueboxM4XInternalDataFileName;
            BlueboxCommLogicConfig blueboxM4XLogicCfg = new BlueboxCommLogicConfig();
            // always use the Auto setting with 400 M4X terminals to avoid Telnet problems
            blueboxM4XLogicCfg.SendMessagesCommChannel = BlueboxCommLogic.CommChannel.Auto; // we cannot support other settings
            // Cleared because the existing comment notes Auto does not read the address
            // parameters.
            blueboxM4XLogicCfg.SendMessagesAddrParams = ""; // Auto doesn't use the address params
            // Automatic connection reset is turned off before loading; together with the two
            // settings above, these are defaults the RS232 factory does not set.
            blueboxM4XLogicCfg.EnableAutoResetConnection = false;
            AbstractConfig loadedLogicCfg = blueboxM4XLogicCfg;
            // As with the other loads, the result is read back so any replacement object
            // LoadData returns is the one passed to the logic.
            AbstractConfig.LoadData(cfgFileName, ref loadedLogicCfg);
            blueboxM4XLogicCfg = (BlueboxCommLogicConfig)loadedLogicCfg;

            // Same channel order and wiring as the RS232 factory: PPP first, then the two SSL
            // channels, with both SSL instances also passed on their own.
            BlueboxCommLogic logic = new BlueboxCommLogic(new List<ICommunicationChannel>(new ICommunicationChannel[] {
                pppChannel, ssl1Channel, ssl2Channel }),
                ssl1Channel, ssl2Channel, blueboxM4XLogicCfg, internalDataFilePath);
            logic.ConnectionDescription = "M4X: RS232";

            return logic;
        }

        #endregion
    }

    /// <summary>
    /// Factory to create a TestCommLogic
    /// </summary>
    public class TestTCPFactory : AbstractCommFactory
    {
        #region Private constants

        /// <summary>
        /// TCP channel config file, joined to the configuration folder by the same separator rule.
        /// </summary>
        private const string ChannelCfgFileName = "TCPChannelConfig.xml";

        #endregion

        #region Private fields

        private static AbstractCommFactory instance;

        #endregion

        #region Constructor, singleton

        /// <summary>
        /// singleton instance
        /// </summary>
        public static AbstractCommFactory Instance
        {
            get
            {
                if (instance == null)
                {
                    // Created on the first read of Instance and reused afterwards, like the other
                    // factories.
                    instance = new TestTCPFactory();
                }
                return instance;
            }
        }

        #endregion

        #region AbstractCommFactory members

        /// <summary>
        /// Create the TestTCP comm logic
        /// </summary>
        /// <param name="configsFolderPath">configuration files folder</param>
        /// <returns>ICommunicationLogic</returns>
        protected override ICommunicationLogic DoCreateCommunicationLogic(string configsFolderPath)
        {
            // create the comm channel
            string cfgFileName = configsFolderPath;
            if (!String.IsNullOrEmpty(cfgFileName))
            {
                cfgFileName = cfgFileName + "\\";
            }
            cfgFileName = cfgFileName + ChannelCfgFileName;
            // Only a channel config is loaded here; there is no logic config for the test logic.
            AbstractConfig loadedCfg = new TCPChannelConfig();
            AbstractConfig.LoadData(cfgFileName, ref loadedCfg);
            TCPChannelConfig chCfg = (TCPChannelConfig)loadedCfg;
            // TestCommLogic receives the channel alone, with no description or data file path.
            TCPChannel channel = new TCPChannel(chCfg);

            // create the comm logic
            return new TestCommLogic(channel);
        }
        #endregion
    }
}
