using System;

namespace BELNETEC.LORVORIX.Model.GIS
{
    /// <summary>
    /// Represents a statistical rectangle.
    /// </summary>
    public class AreaStatisticalRectangle : Area
    {
        /// <summary>
        /// Creates an instance of an area
        /// </summary>
        public AreaStatisticalRectangle()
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
        public AreaStatisticalRectangle(int id, string code, string nativeName, Area parent)
            : base(id, code, nativeName, parent)
        {
        }

        /// <summary>
        /// Gets the area's type.
        /// </summary>
        public override AreaType AreaType
        {
            // GetRelevantArea fills the StatisticalRectangle fields of RelevantArea for this type.
            get { return AreaType.StatisticalRectangle; }
        }

        public static Area ThisToArea(AreaStatisticalRectangle area)
        {
            // Throws ArgumentNullException on null. Otherwise it returns the same instance as its
            // Area base type.
            return (Area)(area ?? throw new ArgumentNullException("area"));
        }
    }
}
