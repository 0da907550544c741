/*
 * Builds a communication logic object in two steps. CreateCommunicationLogic first points the
 * Resources culture at the current thread's UI culture. It then creates the configs folder if a
 * non-empty path names a folder that does not exist yet, and calls the subclass's
 * DoCreateCommunicationLogic. A null folder path reaches the subclass as an empty string, so
 * Path.Combine yields bare file names resolved against the working folder. The protected constants
 * name the XML and phone-book files that subclasses look for in that folder.
 */
using System.IO;
using System.Security;
using System.Threading;
using GALBEVIK.Communication.Channel.Utilities;
using GALBEVIK.Communication.Logic.Properties;

namespace GALBEVIK.Communication.Logic.CommFactories
{
    /// <summary>
    /// Subclasses override only DoCreateCommunicationLogic; callers go through
    /// CreateCommunicationLogic so the culture and folder setup run before any config file is read.
    /// </summary>
    public abstract class AbstractCommFactory
    {
        /***********************************************************************************
         * 
         * PUBLIC METHODS
		 * 
         ***********************************************************************************/

        public AbstractCommLogic CreateCommunicationLogic(string configsFolderPath, string pfxFilePath,
            SecureString pfxPassword, ConfigurationsClient client = ConfigurationsClient.GALBEVIK_AND_IXNETRO)
        {
            // set resources language to the current UI culture
            Resources.Culture = Thread.CurrentThread.CurrentUICulture;
           
            // create internal config folder
            if (!string.IsNullOrEmpty(configsFolderPath) && !Directory.Exists(configsFolderPath))
                Directory.CreateDirectory(configsFolderPath);

            // create CommLogic instance
            return DoCreateCommunicationLogic(configsFolderPath ?? string.Empty, pfxFilePath, pfxPassword, client);
        }

        /***********************************************************************************
         * 
         * PROTECTED METHODS
		 * 
         ***********************************************************************************/

        protected abstract AbstractCommLogic DoCreateCommunicationLogic(string configsFolderPath, string pfxFilePath,
            SecureString pfxPassword, ConfigurationsClient client);

        /***********************************************************************************
         * 
         * PROTECTED MEMBERS
		 * 
         ***********************************************************************************/

        protected const string BlueboxCfgFileName = "BlueboxConfig.xml";
        /// <summary>
        /// The M4X names differ from the plain Bluebox ones, so both sets of files can sit in one
        /// configs folder without clashing.
        /// </summary>
        protected const string BlueboxM4XCfgFileName = "BlueboxM4XConfig.xml";
        protected const string BlueboxInternalDataFileName = "BlueboxInternalData.xml";
        protected const string BlueboxM4XInternalDataFileName = "BlueboxM4XInternalData.xml";
        protected const string CCICfgFileName = "CCIConfig.xml";
        protected const string TestCfgFileName = "TCPServerConfig.xml";
        protected const string PPPChannelCfgFileName = "PPPChannelConfig.xml";
        protected const string PbkFileName = "ppp-mtm.pbk";
    }
}
