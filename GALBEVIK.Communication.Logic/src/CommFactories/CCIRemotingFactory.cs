/*
 * Builds the client-side remoting communication logic. It reads an RPC channel configuration and a
 * CCI command configuration from one folder, then joins them into a CCICommLogic. An optional
 * RemoteClientID, set on the singleton before creation, overrides the client ID loaded from the
 * file.
 */
using System.IO;
using GALBEVIK.Communication.Channel;
using GALBEVIK.Communication.Channel.Configurations;
using GALBEVIK.Communication.Channel.Utilities;
using GALBEVIK.Communication.Logic.Configurations;

namespace GALBEVIK.Communication.Logic.CommFactories
{
    /// <summary>
    /// Fabrica que contruye las configuraciones para comunicación mediante Remoting ONLY en el lado CCI
    /// </summary>
    public class CCIRemotingFactory : AbstractCommFactory
    {
        private const string ChannelCfgFileName = @"RPCChannelConfig.xml";
        /// <summary>
        /// Typed as the base factory, so callers must cast Instance to set RemoteClientID.
        /// </summary>
        private static AbstractCommFactory instance;

        protected CCIRemotingFactory()
        {
            // Empty by default, which leaves the client ID from the file unchanged.
            RemoteClientID = "";
        }

        /// <summary>
        /// Obtiene el Singleton de la fábrica
        /// </summary>
        public static AbstractCommFactory Instance
        {
            get
            {
                // Created lazily on first access and then reused for every later call.
                if (instance == null)
                {
                    instance = new CCIRemotingFactory();
                }

                return instance;
            }
        }
        public string RemoteClientID { get; set; }

        protected override AbstractCommLogic DoCreateCommunicationLogic(string configsFolderPath, string pfxFilePath, System.Security.SecureString pfxPassword, ConfigurationsClient client)
        {
            // Cargar la configuración de los canales
            string rpcChannelCfgFileFullPath = Path.Combine(configsFolderPath, ChannelCfgFileName);

            AbstractConfig channelConfig = new RPCChannelConfig(client);
            // LoadData takes the config by ref, so the object left in channelConfig is the one
            // used from here on.
            AbstractConfig.LoadData(rpcChannelCfgFileFullPath, ref channelConfig);
            // Applied after loading so that it wins over the file's value.
            if (!string.IsNullOrEmpty(RemoteClientID))
            {
                (channelConfig as RPCChannelConfig).RemotingClientID = RemoteClientID;
            }
            var remotingChannel = new RPCChannel(channelConfig as RPCChannelConfig);

            // Cargar la configuración de los comandos
            string cciCommLogicCfgFileFullPath = Path.Combine(configsFolderPath, CCICfgFileName);
            // The command configuration is loaded separately from the channel configuration, from
            // CCICfgFileName in the same folder.
            AbstractConfig commLogicConfig = new CCICommLogicConfig();
            AbstractConfig.LoadData(cciCommLogicCfgFileFullPath, ref commLogicConfig);

            return new CCICommLogic(remotingChannel, commLogicConfig as CCICommLogicConfig);
        }
    }
}
