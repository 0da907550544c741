using System.Xml.Serialization;
namespace GALBEVIK.Communication.Channel.Configurations
{
    /// <summary> Use this class to specify extended RAS entry device configuration settings. Set
    ///  the RasDeviceSetting property with this class.
    /// </summary>
    public class RasDevicePBKSetting
    {
        /// <summary>The name of the setting we need to configure.</summary>
        public string SettingName { get; set; }
        /// <summary>The value of the setting we need to configure.</summary>
        public string SettingValue { get; set; }
        /// <summary>RasDevicePBKSetting empty constructor.
        /// </summary>
        public RasDevicePBKSetting() { }
        /// <summary>RasDevicePBKSetting constructor. Initialize object with the specified values.</summary>
        /// <param name="settingName">Setting name.</param>
        /// <param name="settingValue">Setting value.</param>
        public RasDevicePBKSetting(string settingName, string settingValue)
        {
            // No check is made here; a null or empty name or value is stored as given.
            this.SettingName = settingName;
            this.SettingValue = settingValue;
        }
    }
}
