using BELNETEC.LORVORIX.Protocol.Model.Base;

namespace BELNETEC.LORVORIX.Model.GIS
{
    /// <summary>
    /// This class defines the delimitation of an area by a rectangle, defined by the 
    /// bottom left corner and upper right corner coordinates.
    /// </summary>
    public class AreaDelimitation : DomainObject
    {
        /// <summary>
        /// Gets and sets the minimum latitude value of the bounding rectangle
        /// </summary>
        public double MinLat { get; set; }
        /// <summary>
        /// Gets and sets the minimum longitude value of the bounding rectangle
        /// </summary>
        public double MinLon { get; set; }
        /// <summary>
        /// Gets and sets the maximum latitude value of the bounding rectangle
        /// </summary>
        public double MaxLat { get; set; }
        /// <summary>
        /// Gets and sets the maximum longitude value of the bounding rectangle        
        /// </summary>
        public double MaxLon { get; set; }
    }
}
