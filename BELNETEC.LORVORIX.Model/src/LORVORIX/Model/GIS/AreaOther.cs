using System;

namespace BELNETEC.LORVORIX.Model.GIS
{
    /// <summary>
    /// Represents an area of unspecified type.
    /// </summary>
    public class AreaOther : Area
    {
        /// <summary>
        /// Creates an instance of an area
        /// </summary>
        public AreaOther()
            : base()
        {
        }

        /// <summary>
        /// Gets the area's type.
        /// </summary>
        public override AreaType AreaType
        {
            // AreaTypeAsString gives the "Other" name, but GetRelevantArea returns null for this
            // type.
            get { return AreaType.Other; }
        }

        public static Area ThisToArea(AreaOther area)
        {
            // Throws ArgumentNullException on null. Otherwise it returns the same instance as its
            // Area base type.
            return (Area)(area ?? throw new ArgumentNullException("area"));
        }
    }
}
