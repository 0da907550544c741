using System;

namespace BELNETEC.LORVORIX.Model.GIS
{
    /// <summary>
    /// Represents a country
    /// </summary>
    public class AreaCountry : Area
    {
        /// <summary>
        /// Creates an instance of a country.
        /// </summary>
        public AreaCountry()
        {
        }

        /// <summary>
        /// Gets the area's type.
        /// </summary>
        public override AreaType AreaType
        {
            get { return AreaType.Country; }
        }

        public static Area ThisToArea(AreaCountry area)
        {
            // The throw expression rejects null before the upcast. The upcast itself always
            // succeeds.
            return (Area)(area ?? throw new ArgumentNullException("area"));
        }
    }
}
