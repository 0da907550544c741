namespace BELNETEC.LORVORIX.Properties {
    
    
    internal sealed partial class Settings {
        
        /// <summary>
        /// The value a setting had in the program's previous version; null when there is none, or
        /// when the settings provider keeps no previous versions (Mono's does not).
        /// </summary>
        public new object GetPreviousVersion(string propertyName) {
            try {
                return base.GetPreviousVersion(propertyName);
            }
            catch (global::System.NotImplementedException) {
                return null;
            }
        }

        /// <summary>
        /// Mono's settings provider writes a setting still at its default as an empty value, which reads back
        /// as "" (a Language of no culture): each setting is given its value before it is saved.
        /// </summary>
        public override void Save() {
            foreach (global::System.Configuration.SettingsPropertyValue value in this.PropertyValues)
                value.PropertyValue = value.PropertyValue;
            base.Save();
        }
    }
}
