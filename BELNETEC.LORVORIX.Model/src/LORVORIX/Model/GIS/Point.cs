using BELNETEC.LORVORIX.Protocol.Model.Base;
using System;

namespace BELNETEC.LORVORIX.Model.GIS
{
    /// <summary>
    /// Represents a geopoint. Used as a base class for other point classes.
    /// </summary>
    public class Point : DomainObject
    {
        /// <summary>
        /// Gets and sets the order in which the point is in the trip.
        /// </summary>
        public int PointOrder { get; set; }
        /// <summary>
        /// Gets and sets the latitude of the position.
        /// </summary>
        public double Latitude { get; set; }
        /// <summary>
        /// Gets and sets the longitude of the position.
        /// </summary>
        public double Longitude { get; set; }
        /// <summary>
        /// Gets and sets the date and time of the point.
        /// </summary>
        public DateTime DateTime { get; set; }

        /// <summary>
        /// Gets the date of collection of the point.
        /// </summary>
        public string Date
        {
            // Formatted with the current culture. GetDateTimeObject parses this text back.
            get { return DateTime.ToShortDateString(); }
        }
        /// <summary>
        /// Gets the hour of collection of the point.
        /// </summary>
        public string Hour
        {
            // The short time format usually drops seconds, so they are lost in GetDateTimeObject.
            get { return DateTime.ToShortTimeString(); }
        }

        /// <summary>
        /// Creates an instance of a Point.
        /// </summary>
        public Point()
        {
            // -1 marks a point with no order yet. Latitude and longitude start at 0,0, and the
            // time is the local time of creation.
            PointOrder = -1;
            Latitude = 0.0;
            Longitude = 0.0;
            DateTime = DateTime.Now;
        }

        /// <summary>
        /// Creates an instance of a Point.
        /// </summary>
        /// <param name="lat">The latitude.</param>
        /// <param name="lon">The longitude.</param>
        public Point(double lat, double lon)
            : this()
        {
            Latitude = lat;
            Longitude = lon;
        }

        /// <summary>
        /// Creates an instance of a Point.
        /// </summary>
        /// <param name="PointOrder">The order of this point.</param>
        /// <param name="latitude">The latitude.</param>
        /// <param name="longitude">The longitude.</param>
        /// <param name="dateTime">The date and time of the point.</param>
        public Point(int PointOrder, double latitude, double longitude, DateTime dateTime)
            : this()
        {
            this.PointOrder = PointOrder;
            Latitude = latitude;
            Longitude = longitude;
            DateTime = dateTime;
        }

        public DateTime GetDateTimeObject()
        {
            // Rebuilds the time from culture-formatted text, so seconds and any finer part are
            // lost. Parsing can fail if the culture changes between formatting and parsing.
            return Convert.ToDateTime(Date + " " + Hour);
        }

        public override string ToString()
        {
            // Coordinates are shown to five decimals. Only the date is printed, not the time.
            return string.Format("order: {0}, lat: {1:0.00000}, lon: {2:0.00000}, date: {3}", PointOrder, Latitude, Longitude, Date);
        }
    }
}
