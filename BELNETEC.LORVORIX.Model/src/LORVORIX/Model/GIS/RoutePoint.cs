using System;

namespace BELNETEC.LORVORIX.Model.GIS
{
    /// <summary>
    /// Represents a position of a ship.
    /// </summary>
    public class RoutePoint : Point
    {
        /// <summary>
        /// Identifies the trip during which the position was recorded. It stays 0 when the
        /// parameterless constructor is used.
        /// </summary>
        public int TripID { get; set; }

        /// <summary>
        /// Creates an instance of a ship position with latitude, longitude, date and time for a given trip.
        /// </summary>
        /// <param name="lat">The latitude.</param>
        /// <param name="lon">The longitude.</param>
        /// <param name="date">The date and time of the position.</param>
        /// <param name="tripID">The trip during which the position was recorded.</param>
        public RoutePoint(double lat, double lon, DateTime date, int tripID)
            : base()
        {
            // PointOrder keeps the -1 set by the base constructor.
            Latitude = lat;
            Longitude = lon;
            DateTime = date;
            TripID = tripID;
        }

        /// <summary>
        /// Creates an instance of a ship position.
        /// </summary>
        public RoutePoint()
            : base()
        {
        }
    }
}
