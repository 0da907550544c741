/*
 * Base for factories that build a communication logic from configuration files in one folder.
 * CreateCommunicationLogic is the public entry: it points the resource strings at the current
 * thread's UI culture, makes sure the folder exists, then passes the path to the subclass's
 * DoCreateCommunicationLogic. The constants name the files that subclasses read from that folder.
 */
namespace BELNETEC.Communication.Logic.CommFactories
{
    public abstract class AbstractCommFactory
    {
        protected const string BlueboxCfgFileName = "BlueboxConfig.xml";
        protected const string BlueboxM4XCfgFileName = "BlueboxM4XConfig.xml";
        protected const string BlueboxInternalDataFileName = "BlueboxInternalData.xml";
        protected const string BlueboxM4XInternalDataFileName = "BlueboxM4XInternalData.xml";
        protected const string CCICfgFileName = "CCIConfig.xml";
        protected const string PPPChannelCfgFileName = "PPPChannelConfig.xml";
        protected const string SSLPfxCertFileName = "BlueboxCert.pfx";
        protected const string SSLPfxCertM4XFileName = "BlueboxCertM4X.pfx";
        protected const string PbkFileName = "ppp-mtm.pbk";

        protected AbstractCommFactory()
        {
        }

        protected abstract ICommunicationLogic DoCreateCommunicationLogic(string configsFolderPath);

        public ICommunicationLogic CreateCommunicationLogic(string configsFolderPath)
        {
            BELNETEC.Communication.Logic.Properties.Resources.Culture = System.Threading.Thread.CurrentThread.CurrentUICulture;

            // A null or empty path is left alone and no folder is created. Subclasses then use
            // bare file names, which resolve against the working directory.
            if (!string.IsNullOrEmpty(configsFolderPath) && !System.IO.Directory.Exists(configsFolderPath))
                System.IO.Directory.CreateDirectory(configsFolderPath);

            return DoCreateCommunicationLogic(configsFolderPath);
        }
    }
}
