using System;
using System.IO;
using System.Xml.Serialization;

namespace GALBEVIK.Communication.Channel.Utilities
{
    /// <summary>
    /// Base for the settings objects that are kept as XML files. LoadData binds a settings object to
    /// its file: it reads the file when it holds the current layout version, and otherwise writes the
    /// defaults to it. SaveDataToLoadedFile writes the object back to that same file.
    /// </summary>
    public abstract class AbstractConfig
    {
        protected AbstractConfig()
        {
            Version = CurrentVersion;
        }

        /// <summary>
        /// Layout version stored in the file.
        /// </summary>
        public int Version { get; set; }

        /// <summary>
        /// Set by a settings class whose older files may be read into a newer layout (not yet acted on by LoadData).
        /// </summary>
        [XmlIgnore]
        public bool RecoveryOldDataOnNewVersion { get; set; }

        /// <summary>
        /// Layout version of this class; a file with another version is replaced by the defaults.
        /// </summary>
        [XmlIgnore]
        public virtual int CurrentVersion
        {
            get { return 1; }
        }

        /// <summary>
        /// Loads the settings of config's type from filePath. If the file is missing, unreadable or of
        /// another version, config keeps its values and they are written to the file.
        /// </summary>
        public static void LoadData(string filePath, ref AbstractConfig config)
        {
            if (config == null)
                throw new ArgumentNullException("config");
            AbstractConfig loaded = null;
            if (File.Exists(filePath))
            {
                try
                {
                    using (FileStream fs = new FileStream(filePath, FileMode.Open, FileAccess.Read))
                        loaded = (AbstractConfig)new XmlSerializer(config.GetType()).Deserialize(fs);
                }
                catch (InvalidOperationException)
                {
                    loaded = null; // not a settings file of this type: rewritten with the defaults
                }
            }
            if (loaded != null && loaded.Version == loaded.CurrentVersion)
            {
                loaded.loadedFilePath = filePath;
                config = loaded;
            }
            else
            {
                config.Version = config.CurrentVersion;
                config.SaveData(filePath);
            }
        }

        /// <summary>
        /// Writes the settings to filePath, which becomes the loaded file.
        /// </summary>
        public void SaveData(string filePath)
        {
            string dir = Path.GetDirectoryName(Path.GetFullPath(filePath));
            if (!Directory.Exists(dir))
                Directory.CreateDirectory(dir);
            using (FileStream fs = new FileStream(filePath, FileMode.Create, FileAccess.Write))
                new XmlSerializer(GetType()).Serialize(fs, this);
            loadedFilePath = filePath;
        }

        /// <summary>
        /// Writes the settings back to the file that LoadData (or SaveData) used.
        /// </summary>
        public void SaveDataToLoadedFile()
        {
            if (string.IsNullOrEmpty(loadedFilePath))
                throw new InvalidOperationException("No settings file was loaded for " + GetType().Name);
            SaveData(loadedFilePath);
        }

        private string loadedFilePath;
    }
}
