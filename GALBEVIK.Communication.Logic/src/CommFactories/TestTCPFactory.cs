/*
 * Builds a test communication logic over TCP. It loads a TCP channel configuration and a test
 * command configuration from one folder and combines them into a TestCommLogic.
 */
using System.IO;
using GALBEVIK.Communication.Channel;
using GALBEVIK.Communication.Channel.Configurations;
using GALBEVIK.Communication.Channel.Utilities;
using GALBEVIK.Communication.Logic.Configurations;

namespace GALBEVIK.Communication.Logic.CommFactories
{
    /// <summary>
    /// Fabrica que contruye las configuraciones para para Tests
    /// </summary>
    public class TestTCPFactory : AbstractCommFactory
    {
        /// <summary>
        /// Channel file name, resolved against the configs folder passed in.
        /// </summary>
        private const string ChannelCfgFileName = @"TCPChannelConfig.xml";
        private static AbstractCommFactory instance;

        /// <summary>
        /// Obtiene el Singleton de la fábrica
        /// </summary>
        public static AbstractCommFactory Instance
        {
            get
            {
                // Created lazily on first access; later calls return the same factory.
                if (instance == null)
                {
                    instance = new TestTCPFactory();
                }

                return instance;
            }
        }

        /// <summary>
        /// Only configsFolderPath is read here; each file is found by combining that folder with
        /// its name.
        /// </summary>
        protected override AbstractCommLogic DoCreateCommunicationLogic(string configsFolderPath, string pfxFilePath, System.Security.SecureString pfxPassword, ConfigurationsClient client)
        {
            // Cargar la configuración de los canales
            string channelCfgFileFullPath = Path.Combine(configsFolderPath, ChannelCfgFileName);

            AbstractConfig channelConfig = new TCPChannelConfig();
            // LoadData may replace the object through ref, so the cast on the next line uses what
            // it leaves behind.
            AbstractConfig.LoadData(channelCfgFileFullPath, ref channelConfig);
            var channel = new TCPChannel(channelConfig as TCPChannelConfig);

            // Cargar la configuración de los comandos
            string CommLogicCfgFileFullPath = Path.Combine(configsFolderPath, TestCfgFileName);
            AbstractConfig commLogicConfig = new TestCommLogicConfig();
            AbstractConfig.LoadData(CommLogicCfgFileFullPath, ref commLogicConfig);

            // The channel is built before the command config, and both are handed to the new
            // TestCommLogic.
            return new TestCommLogic(channel, commLogicConfig as TestCommLogicConfig);
        }
    }
}
