using System;

namespace BELNETEC.LORVORIX.Model.GIS
{
    /// <summary>
    /// Represents a port.
    /// </summary>
    public class AreaPort : Area
    {
        /// <summary>
        /// Creates an instance of an area
        /// </summary>
        public AreaPort()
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
        public AreaPort(int id, string code, string nativeName, Area parent)
            : base(id, code, nativeName, parent)
        {
        }

        /// <summary>
        /// Gets the area's type.
        /// </summary>
        public override AreaType AreaType
        {
            // GetRelevantArea has no case for ports and returns null for them.
            get { return AreaType.Port; }
        }

        /// <summary>
        /// Makes ToString add " [code]" after the name, for example "Lisboa [PTLIS]".
        /// </summary>
        protected override bool ShowCodeInName { get { return true; } }

        public static Area ThisToArea(AreaPort area)
        {
            // Throws ArgumentNullException on null. Otherwise it returns the same instance as its
            // Area base type.
            return (Area)(area ?? throw new ArgumentNullException("area"));
        }
    }
}
