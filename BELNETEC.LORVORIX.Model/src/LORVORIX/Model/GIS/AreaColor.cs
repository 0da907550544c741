using BELNETEC.LORVORIX.Protocol.Model.Base;

namespace BELNETEC.LORVORIX.Model.GIS
{
    /// <summary>
    /// Represents a named colour used to draw an area.
    /// </summary>
    public class AreaColor : DomainObject
    {
        /// <summary>
        /// Gets and sets the name of the colour
        /// </summary>
        public string Name { get; set; }
        /// <summary>
        /// Gets and sets the colour
        /// </summary>
        public System.Drawing.Color Color { get; set; }
    }
}
