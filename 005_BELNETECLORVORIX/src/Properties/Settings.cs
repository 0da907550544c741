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
    }
}
