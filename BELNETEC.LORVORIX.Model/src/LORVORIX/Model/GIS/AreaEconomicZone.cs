using System;

namespace BELNETEC.LORVORIX.Model.GIS
{
    /// <summary>
    /// Represents an economic zone.
    /// </summary>
    public class AreaEconomicZone : Area
    {
        /// <summary>
        /// Creates an instance of an area
        /// </summary>
        public AreaEconomicZone()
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
        public AreaEconomicZone(int id, string code, string nativeName, Area parent)
            : base(id, code, nativeName, parent)
        {
        }

        /// <summary>
        /// Gets the area's type.
        /// </summary>
        public override AreaType AreaType
        {
            // Used by AreaTypeAsString and GetRelevantArea. An economic zone fills the
            // EconomicalZone fields of RelevantArea.
            get { return AreaType.EconomicZone; }
        }

        public static Area ThisToArea(AreaEconomicZone area)
        {
            // Throws ArgumentNullException on null. Otherwise it returns the same instance as its
            // Area base type.
            return (Area)(area ?? throw new ArgumentNullException("area"));
        }
    }
}
