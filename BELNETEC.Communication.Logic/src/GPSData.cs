/*
 * Holds one GPS fix: position, validity, fix text, satellite counts, local and UTC times, speed,
 * course, dilution and error values, each exposed as a plain read/write property. Latitude and
 * Longitude are stored inside a Coordinate field and read and written through it. Any field not
 * set by a constructor keeps its default: zero, null or DateTime.MinValue.
 */
using System;

namespace BELNETEC.Communication.Logic
{
    public class GPSData
    {
        /// <summary>
        /// Backing store for the Latitude and Longitude properties.
        /// </summary>
        private Coordinate _coordinate;
        private bool _valido;
        private string _fix;
        private string _latitudeString;
        private string _longitudeString;
        private byte _satV;
        private byte _satU;
        private DateTime _timeS;
        private DateTime _utc;
        private float _sog;
        private float _cog;
        private float _hdop;
        private float _pdop;
        private float _latE;
        private float _lonE;

        /// <summary>
        /// Sets only the position to 0,0. Valido stays false, and TimeS and UTC stay
        /// DateTime.MinValue.
        /// </summary>
        public GPSData()
		{
            this._coordinate.Latitude = 0.0f;
            this._coordinate.Longitude = 0.0f;
        }

        /// <summary>
        /// Marks the fix valid and stamps it with the current time. Speed, course and satellite
        /// fields stay zero.
        /// </summary>
        public GPSData(float latitude, float longitude)
        {
            this._coordinate.Latitude = latitude;
            this._coordinate.Longitude = longitude;
            this._timeS = DateTime.Now;
            // Derived from _timeS rather than from a second clock read, so both fields name the
            // same instant.
            this._utc = this._timeS.ToUniversalTime();
            this._valido = true;
        }

        public float Latitude
        {
            get { return _coordinate.Latitude; }
            set { _coordinate.Latitude = value; }
        }

        public float Longitude
        {
            get { return _coordinate.Longitude; }
            set { _coordinate.Longitude = value; }
        }

        public bool Valido
        {
            get { return _valido; }
            set { _valido = value; }
        }

        public string Fix
        {
            get { return _fix; }
            set { _fix = value; }
        }

        public string LatitudeString
        {
            get { return _latitudeString; }
            set { _latitudeString = value; }
        }

        public string LongitudeString
        {
            get { return _longitudeString; }
            set { _longitudeString = value; }
        }

        public byte SatV
        {
            get { return _satV; }
            set { _satV = value; }
        }

        public byte SatU
        {
            get { return _satU; }
            set { _satU = value; }
        }

        public DateTime TimeS
        {
            get { return _timeS; }
            set { _timeS = value; }
        }

        public DateTime UTC
        {
            get { return _utc; }
            set { _utc = value; }
        }

        public float SOG
        {
            get { return _sog; }
            set { _sog = value; }
        }

        public float COG
        {
            get { return _cog; }
            set { _cog = value; }
        }

        public float HDOP
        {
            get { return _hdop; }
            set { _hdop = value; }
        }

        public float PDOP
        {
            get { return _pdop; }
            set { _pdop = value; }
        }

        public float LatE
        {
            get { return _latE; }
            set { _latE = value; }
        }

        public float LonE
        {
            get { return _lonE; }
            set { _lonE = value; }
        }
    }
}
