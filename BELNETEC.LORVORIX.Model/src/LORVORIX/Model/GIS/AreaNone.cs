namespace BELNETEC.LORVORIX.Model.GIS
{
    /// <summary>
    /// Represents a none area
    /// </summary>
    public class AreaNone : Area
    {
        /// <summary>
        /// Creates an instance of an area
        /// </summary>
        public AreaNone()
            : base()
        {
        }

        /// <summary>
        /// Gets the area's type.
        /// </summary>
        public override AreaType AreaType
        {
            // None has no case in AreaTypeAsString, so its type string is empty.
            get { return AreaType.None; }
        }

        public override string Name
        {
            // Always empty, which skips the native-name and type-ID fallbacks that the base Name
            // uses.
            get { return ""; }
        }
    }
}
