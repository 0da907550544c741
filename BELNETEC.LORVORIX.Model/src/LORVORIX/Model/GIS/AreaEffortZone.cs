using System;

namespace BELNETEC.LORVORIX.Model.GIS
{
    /// <summary>
    /// Represents an effort zone.
    /// </summary>
    public class AreaEffortZone : Area
    {
        /// <summary>
        /// Creates an instance of an area
        /// </summary>
        public AreaEffortZone()
            : base()
        {
        }

        /// <summary>
        /// Creates an instance of an area.
        /// </summary>
        /// <param name="id">A numeric ID.</param>
        /// <param name="code">A string area code.</param>
        /// <param name="nativeName">A string area's native name.</param>
        /// <param name="parent">The area's parent.</param>
        public AreaEffortZone(int id, string code, string nativeName, Area parent)
            : base(id, code, nativeName, parent)
        {
        }

        /// <summary>
        /// Gets the area's type.
        /// </summary>
        public override AreaType AreaType
        {
            // Used by AreaTypeAsString and GetRelevantArea, which fills the EffortZone fields for
            // this type.
            get { return AreaType.EffortZone; }
        }

        public static Area ThisToArea(AreaEffortZone area)
        {
            // Throws ArgumentNullException on null. Otherwise it returns the same instance as its
            // Area base type.
            return (Area)(area ?? throw new ArgumentNullException("area"));
        }
    }
}
