using System;

namespace GALBEVIK.Communication.Logic.Bluebox.Commands
{
    /// <summary>
    /// Esta clase guarda la información del GPS externo del Bluebox. 
    /// </summary>
    public class GPSData
    {
        /// <summary>
        ///Estructura que almacena los datos de latitud y longitud.
        /// </summary>
        private Coordinate _coordinate;

        /// <summary>
        /// Validez de los datos de posición
        /// </summary>
        private bool _valido;

        /// <summary>
        /// Fix register
        /// </summary>
        private string _fix;

        /// <summary>
        /// Latitude en formato String output.
        /// </summary>
        private string _latitudeString;

        /// <summary>
        /// Longitude en formato String output.
        /// </summary>
        private string _longitudeString;

        /// <summary>
        /// Número de satélites visibles.
        /// </summary>
        private byte _satV;

        /// <summary>
        /// Número de satélites usados.
        /// </summary>
        private byte _satU;
       
        /// <summary>
        /// Tiempo
        /// </summary>
        private DateTime _timeS;

        /// <summary>
        /// Tiempo UTC
        /// </summary>
        private DateTime _utc;
        
        /// <summary>
        /// Velocidad de navegación
        /// </summary>
        private float _sog;

        /// <summary>
        /// Course Over Ground
        /// </summary>
        private float _cog;

        /// <summary>
        /// Dilución horizontal de la precisión
        /// </summary>
        private float _hdop;

        /// <summary>
        /// Dilución de la precisión en Posición
        /// </summary>
        private float _pdop;

        /// <summary>
        /// Error de la excentricidad en Latitud
        /// </summary>
        private float _latE;

        /// <summary>
        /// Error de la excentricidad en Longitud
        /// </summary>
        private float _lonE;

        /// <summary>
        /// Starts at coordinate 0,0 with Valido false and both times at DateTime.MinValue.
        /// </summary>
        public GPSData()
        {
            _coordinate.Latitude = 0;
            _coordinate.Longitude = 0;
        }

        /// <summary>
        /// Stamps the local time and its UTC equivalent, and marks the position valid. Every other
        /// field stays at its default.
        /// </summary>
        public GPSData(float latitude, float longitude)
        {
            _coordinate.Latitude = latitude;
            _coordinate.Longitude = longitude;
            _timeS = DateTime.Now;
            _utc = _timeS.ToUniversalTime();
            _valido = true;
        }

        #region Propiedades

        /// <summary>
        /// Reads and writes go straight into the coordinate field, which the class holds as a
        /// value.
        /// </summary>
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

        #endregion
    }
}
