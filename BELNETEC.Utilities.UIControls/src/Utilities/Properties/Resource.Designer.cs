namespace BELNETEC.Utilities.Properties {
    /// <summary>
    ///   A strongly-typed resource class for the shared UI controls' strings and images (Resource.resx).
    /// </summary>
    internal class Resource {
        private static global::System.Resources.ResourceManager resourceMan;

        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    resourceMan = new global::System.Resources.ResourceManager("BELNETEC.Utilities.Properties.Resource", typeof(Resource).Assembly);
                }
                return resourceMan;
            }
        }

        internal static global::System.Globalization.CultureInfo Culture { get; set; }

        /// <summary>Looks up a localized string similar to Select the hemisphere (N/S or E/W).</summary>
        internal static string LatLonControlErrorCardinalDirNotSelected => ResourceManager.GetString("LatLonControlErrorCardinalDirNotSelected", Culture);

        /// <summary>Looks up a localized string similar to The value must be between -180 and 180.</summary>
        internal static string LatLonControlErrorM180 => ResourceManager.GetString("LatLonControlErrorM180", Culture);

        /// <summary>Looks up a localized string similar to The value must be between 0 and 60.</summary>
        internal static string LatLonControlErrorM60 => ResourceManager.GetString("LatLonControlErrorM60", Culture);

        /// <summary>Looks up a localized string similar to The value must be between -90 and 90.</summary>
        internal static string LatLonControlErrorM90 => ResourceManager.GetString("LatLonControlErrorM90", Culture);

        /// <summary>Looks up a localized string similar to The value is not a number.</summary>
        internal static string LatLonControlErrorNF => ResourceManager.GetString("LatLonControlErrorNF", Culture);

        /// <summary>Looks up a localized resource of type System.Drawing.Bitmap.</summary>
        internal static global::System.Drawing.Bitmap delete21 => (global::System.Drawing.Bitmap)ResourceManager.GetObject("delete21", Culture);
    }
}
