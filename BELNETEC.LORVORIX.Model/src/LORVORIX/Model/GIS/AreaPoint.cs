using System;

namespace BELNETEC.LORVORIX.Model.GIS
{
    /// <summary>
    /// Represents a geopoint used to draw a Polygon that defines an Area in a GIS application.
    /// </summary>
    public class AreaPoint : Point, IComparable<AreaPoint>
    {
        /// <summary>
        /// Gets or sets the owner area of the point.
        /// </summary>
        public Area OwnerArea { get; set; }

        public override string ToString()
        {
            return "Lat: " + this.Latitude + ", Long: " + this.Longitude;
        }

        #region IComparable<AreaPoint> Members

        public int CompareTo(AreaPoint other)
        {
            // Sorts in descending PointOrder. The subtraction can overflow for values of opposite
            // sign that are far apart, giving the wrong order.
            return other.PointOrder - this.PointOrder;
        }

        #endregion
    }
}
