using System.Security;
using GALBEVIK.Communication.Channel;
using GALBEVIK.Communication.Channel.Configurations;

namespace GALBEVIK.Communication.Logic.CommFactories
{
    /// <summary>
    /// Fábrica para crear un canal SSL utilizando configuraciones que se tienen en código
    /// </summary>
    public static class SSLCommChannelFactory
    {
        /// <summary>
        /// Construye un canal SSL a partir de la configuración y archivo .pfx especificados
        /// </summary>
        public static ICommunicationChannel Create(SSLChannelConfig config, string pfxFilePath, SecureString pfxPassword)
        {
            // The pfx path and password are passed on unchanged; SSLChannel decides how the
            // certificate is opened.
            return new SSLChannel(config, pfxFilePath, pfxPassword);
        }
    }
}
