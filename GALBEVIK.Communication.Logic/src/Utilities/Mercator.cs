using System;

namespace GALBEVIK.Communication.Logic.Utilities
{
    /// <summary>
    /// Mercator Projection Class.
    /// </summary>
    public class Mercator
    {
        #region Constant definition
        /// <summary>
        /// PI equals Math.PI as a double, so the two can be mixed in the conversions below with the
        /// same result.
        /// </summary>
        private const double PI = 3.1415926535897931;
        private const double MAX_LAT = 1.562069680534925;   /* 89.5 degrees in radians */
        private const double MY_PI_OVER_180 = (PI / 180);
        private const double MY_180_OVER_PI = (180 / PI);
        private const double MY_PI_BY_2 = (PI * 2);
        private const double MY_PI_OVER_2 = (PI / 2); 
        #endregion
        
        #region Private properties
        private double Merc_Origin_Lat;     /* Latitude at the Origin			*/
        private double Merc_Origin_Long;    /* Longitude at the Origin			*/
        private double Merc_False_Northing; /* False Northing					*/
        private double Merc_False_Easting;  /* False Easting				  	*/
        /// <summary>
        /// Initial values are the WGS84 ellipsoid and its derived terms. They hold until a
        /// SetMercatorParameters call succeeds, which recomputes every derived term from Merc_a and
        /// Merc_f.
        /// </summary>
        private double Merc_a = 6378137;    /* Semi-major axis of ellipsoid		*/
        private double Merc_f = 1 / 298.257223563;  /* Flattening of ellipsoid			*/
        private double Merc_e = 0.08181919084262188; /* Eccentricity of ellipsoid    */
        private double Merc_es = 0.00669437999014138; /* Eccentricity squared         */
        private double Merc_Scale_Factor = 1;       /* Scale factor				    */
        private double Merc_ab = 0.003356551468879694;    /* Merc Calculated Constant			*/
        private double Merc_bb = 6.57187271079536e-06;    /* Merc Calculated Constant			*/
        private double Merc_cb = 1.764564338702e-08;      /* Merc Calculated Constant			*/
        private double Merc_db = 5.328478445e-11;         /* Merc Calculated Constant			*/
        private double Merc_Delta_Easting = 20237883;     /* Merc Delta Easting           	*/
        private double Merc_Delta_Northing = 23421740;    /* Merc Delta Northing          	*/ 
        #endregion
        
        #region Constructors
        /// <summary>
        /// Creates an instance of the default initializer.
        /// </summary>
        public Mercator()
        {
            // Central meridian -9°, origin latitude 39°, no false offsets. The scale factor then
            // becomes cos 39° / sqrt(1 - e²·sin²39°) ≈ 0.778, so one degree of longitude spans
            // about 0.778 × 111319 m ≈ 86600 m of easting.
            SetMercatorParameters(-9.0, 39.0, 0.0, 0.0);
        }

        /// <summary>
        /// Creates an instance of the initializer with the provided parameters.
        /// </summary>
        /// <param name="a">Semi-major axis of ellipsoid</param>
        /// <param name="f">Flattening of ellipsoid</param>
        /// <param name="originLatitude">Latitude at the Origin</param>
        /// <param name="centralMeridian">Central Meridian</param>
        /// <param name="falseEasting">False Easting</param>
        /// <param name="falseNorthing">False Northing</param>
        /// <param name="scaleFactor">Scale factor</param>
        public Mercator(
            double a,
            double f,
            double originLatitude,
            double centralMeridian,
            double falseEasting,
            double falseNorthing,
            ref double scaleFactor)
        {
            SetMercatorParameters(
                a,
                f,
                centralMeridian,
                originLatitude,
                falseEasting,
                falseNorthing,
                ref scaleFactor);
        } 
        #endregion

        /// <summary>
        /// Set the Mercator Projection Parameters based on the parameters.
        /// </summary>
        /// <param name="a">Semi-major axis of ellipsoid</param>
        /// <param name="f">Flattening of ellipsoid</param>
        /// <param name="centralMeridian">Central Meridian</param>
        /// <param name="originLatitude">Latitude at the origin</param>
        /// <param name="falseEasting">False Easting</param>
        /// <param name="falseNorthing">False Northing</param>
        /// <param name="scaleFactor">Scale factor</param>
        public string SetMercatorParameters(
            double a,
            double f,
            double centralMeridian,
            double originLatitude,
            double falseEasting,
            double falseNorthing,
            ref double scaleFactor)
        {
            // Angles are given in degrees and stored in radians. Returns an empty string on
            // success. Otherwise every failed check is appended as a code followed by CRLF, and
            // neither the fields nor scaleFactor are changed.
            double inverseFlattening = 1.0 / f;
            string RetErrorString = string.Empty;

            centralMeridian = centralMeridian * Math.PI / 180.0;
            originLatitude = originLatitude * Math.PI / 180.0;

            if (a <= 0.0)
            {
                RetErrorString += "MERC_A_ERROR\r\n";
            }
            // The check is made on 1/f, so f must lie between 1/350 and 1/250. An f of 0 yields
            // infinity and fails.
            if ((inverseFlattening < 250.0) || (inverseFlattening > 350.0))
            {
                RetErrorString += "MERC_INV_F_ERROR\r\n";
            }
            // Limited to ±MAX_LAT (89.5°). Toward the pole cos φ0 goes to 0 and the scale factor
            // collapses.
            if ((originLatitude < -MAX_LAT) || (originLatitude > MAX_LAT))
            {
                RetErrorString += "MERC_ORIGIN_LAT_ERROR\r\n";
            }
            // The central meridian is accepted from -180° to 360°. Values above 180° are folded by
            // subtracting 360°, so 350° becomes -10°.
            if ((centralMeridian < -Math.PI) || (centralMeridian > MY_PI_BY_2))
            {
                RetErrorString += "MERC_CENT_MER_ERROR\r\n";
            }
            if (RetErrorString.Length == 0)		/* no errors */
            { 
                /* Set Mercator projection Parameters */
                Merc_a = a;
                Merc_f = f;
                Merc_Origin_Lat = originLatitude;
                if (centralMeridian > PI)
                    centralMeridian -= MY_PI_BY_2;
                Merc_Origin_Long = centralMeridian;
                
                Merc_False_Northing = falseNorthing;
                Merc_False_Easting = falseEasting;

                // e² = 2f − f². For WGS84 this gives 0.0066943799..., which matches the initial
                // Merc_es.
                Merc_es = 2 * Merc_f - Merc_f * Merc_f;
                Merc_e = Math.Sqrt(Merc_es);

                double sin_value = Math.Sin(originLatitude);
                // k0 = cos φ0 / sqrt(1 − e² sin² φ0), which makes scale true at the origin
                // latitude. An origin latitude of 0 gives exactly 1.
                Merc_Scale_Factor = 1.0/
                    (Math.Sqrt((1.0 - (Merc_es * sin_value * sin_value)))
                    / Math.Cos(originLatitude));

                double temp = Merc_es * Merc_es;
                double temp2 = temp * Merc_es;
                double temp3 = temp2 * Merc_es;

                // These are the coefficients of the series that turns conformal latitude back into
                // geodetic latitude in ConvertMercatorToGeodetic. They must be refreshed whenever
                // e² changes.
                Merc_ab = Merc_es / 2.0 + 5.0 * temp / 24.0 +
                    temp2 / 12.0 + 13.0 * temp3 / 360.0;
                Merc_bb = 7.0 * temp / 48.0 + 29.0 * temp2 / 240.0 +
                    811.0 * temp3 / 11520.0;
                Merc_cb = 7.0 * temp2 / 120.0 + 81.0 * temp3 / 1120.0;
                Merc_db = 4279.0 * temp3 / 161280.0;
                
                /* Send back the scale factor */
                scaleFactor = Merc_Scale_Factor;

                /* Compute Delta Easting and Delta Northing for valid range checking */
                ConvertGeodeticToMercator(MAX_LAT, Merc_Origin_Long + PI,
                    ref Merc_Delta_Easting, ref Merc_Delta_Northing);
                // The extent is kept as a magnitude and widened by a 1% margin before the false
                // offsets are removed.
                if (Merc_Delta_Easting < 0)
                    Merc_Delta_Easting = -Merc_Delta_Easting;
                Merc_Delta_Easting *= 1.01;
                Merc_Delta_Easting -= Merc_False_Easting;
                Merc_Delta_Northing *= 1.01;
                Merc_Delta_Northing -= Merc_False_Northing;
            }
            return RetErrorString;
        }

        /// <summary>
        /// Set the Mercator Projection Parameters based on the parameters.
        /// </summary>
        /// <param name="centralMeridian">Central Meridian</param>
        /// <param name="originLatitude">Latitude at the Origin</param>
        /// <param name="falseEasting">False Easting</param>
        /// <param name="falseNorthing">False Northing</param>
        public string SetMercatorParameters(
            double centralMeridian,
            double originLatitude,
            double falseEasting,
            double falseNorthing)
        {
            // Same steps as the seven-argument overload, but it keeps the current Merc_a and
            // Merc_f. Only origin latitude and central meridian are validated, and no scale factor
            // is passed back.
            string RetErrorString = string.Empty;

            centralMeridian = centralMeridian * Math.PI / 180.0;
            originLatitude = originLatitude * Math.PI / 180.0;
            if ((originLatitude < -MAX_LAT) || (originLatitude > MAX_LAT))
            {
                RetErrorString += "MERC_ORIGIN_LAT_ERROR\r\n";
            }
            if ((centralMeridian < -Math.PI) || (centralMeridian > MY_PI_BY_2))
            {
                RetErrorString += "MERC_CENT_MER_ERROR\r\n";
            }
            if (RetErrorString.Length == 0)		/* no errors */
            {
                /* Set Mercator projection Parameters */
                Merc_Origin_Lat = originLatitude;
                if (centralMeridian > PI)
                    centralMeridian -= MY_PI_BY_2;
                Merc_Origin_Long = centralMeridian;
                
                Merc_False_Northing = falseNorthing;
                Merc_False_Easting = falseEasting;

                Merc_es = 2 * Merc_f - Merc_f * Merc_f;
                Merc_e = Math.Sqrt(Merc_es);

                double sin_value = Math.Sin(originLatitude);
                Merc_Scale_Factor = 1.0 /
                    (Math.Sqrt((1.0 - (Merc_es * sin_value * sin_value)))
                    / Math.Cos(originLatitude));

                double temp = Merc_es * Merc_es;
                double temp2 = temp * Merc_es;
                double temp3 = temp2 * Merc_es;

                Merc_ab = Merc_es / 2.0 + 5.0 * temp / 24.0 +
                    temp2 / 12.0 + 13.0 * temp3 / 360.0;
                Merc_bb = 7.0 * temp / 48.0 + 29.0 * temp2 / 240.0 +
                    811.0 * temp3 / 11520.0;
                Merc_cb = 7.0 * temp2 / 120.0 + 81.0 * temp3 / 1120.0;
                Merc_db = 4279.0 * temp3 / 161280.0;
                
                /* Compute Delta Easting and Delta Northing for valid range checking */
                ConvertGeodeticToMercator(MAX_LAT, Merc_Origin_Long + PI,
                    ref Merc_Delta_Easting, ref Merc_Delta_Northing);
                if (Merc_Delta_Easting < 0)
                    Merc_Delta_Easting = -Merc_Delta_Easting;
                Merc_Delta_Easting *= 1.01;
                Merc_Delta_Easting -= Merc_False_Easting;
                Merc_Delta_Northing *= 1.01;
                Merc_Delta_Northing -= Merc_False_Northing;
            }
            return RetErrorString;
        }
        
        /// <summary>
        /// Returns the current Mercator configuration.
        /// </summary>
        /// <param name="a">Semi-major axis of ellipsoid</param>
        /// <param name="f">Flattening of ellipsoid</param>
        /// <param name="centralMeridian">Central Meridian</param>
        /// <param name="originLatitude">Latitude at the Origin</param>
        /// <param name="falseEasting">False Easting</param>
        /// <param name="falseNorthing">False Northing</param>
        /// <param name="scaleFactor">Scale factor</param>
        public void GetMercatorParameters(
            ref double a,
            ref double f,
            ref double centralMeridian,
            ref double originLatitude,
            ref double falseEasting,
            ref double falseNorthing,
            ref double scaleFactor)
        {
		    a = Merc_a;
		    f = Merc_f;
		    originLatitude = Merc_Origin_Lat;
		    centralMeridian = Merc_Origin_Long;
		    falseEasting = Merc_False_Easting;
		    falseNorthing = Merc_False_Northing;
		    scaleFactor = Merc_Scale_Factor;
        }

        /// <summary>
        /// Returns the Easting/Northing pair in function of the latitude/longitude World-Graphics system 
        /// coordinate system pair based on the specified parameters.
        /// </summary>
        /// <param name="lat">Latitude</param>
        /// <param name="lon">Longitude</param>
        /// <param name="Easting">Easting</param>
        /// <param name="Northing">Northing</param>
        public string ConvertGeodeticToMercator(
            double lat,
            double lon,
            ref double Easting,
            ref double Northing)
        {
            // Input is in degrees. Latitude is clamped to ±85° before projection, so points nearer
            // the poles map to the 85° northing instead of failing. Outputs stay unchanged when an
            // error string is returned.
            double latitude = 0;
            double longitude = 0;
            
            // Truncate
            if (lat > 85)
                latitude = 85;
            else if (lat < -85)
                latitude = -85;
            else
                latitude = lat;
            
            longitude = lon;

            string ret_error = string.Empty;
            double sin_value;
            double exp_value1;
            double ts;
            double easting;
            double delta_long;

            latitude = latitude * MY_PI_OVER_180;
            longitude = longitude * MY_PI_OVER_180;
            if (latitude < -MAX_LAT || latitude > MAX_LAT)
                ret_error += "MERC_LAT_ERROR\r\n";
            // Longitude is accepted from -180° to 360°. Values above 180° are folded into the
            // western half before projecting.
            if (longitude < -Math.PI || longitude > MY_PI_BY_2)
                ret_error += "MERC_LON_ERROR";
            if (ret_error.Length == 0)
            {
                /* Forward Transformation */
                if (longitude > PI)
                    longitude -= (MY_PI_BY_2);
                sin_value = Merc_e * Math.Sin(latitude);

                // The isometric latitude is ln(tan(π/4 + φ/2) · ((1 − e sinφ)/(1 + e
                // sinφ))^(e/2)). At φ = 0 both factors are 1, ln gives 0, and the northing equals
                // the false northing.
                double term1 = Math.Tan(((MY_PI_OVER_2) / 2.0) + latitude / 2.0);
                exp_value1 = Math.Pow(((1.0 - sin_value) / (1.0 + sin_value)), (Merc_e / 2.0));

                ts = term1 * exp_value1;

                Northing = Merc_Scale_Factor * Merc_a * Math.Log(ts) + Merc_False_Northing;

                // The difference from the central meridian is wrapped into [-π, π], so easting
                // stays within ±k·a·π, about ±20037508 m when k = 1. For example, with k = 1 and
                // origin 0, 1° of longitude gives 6378137 × 0.0174533 ≈ 111319 m.
                delta_long = longitude - Merc_Origin_Long;
                if (delta_long > PI)
                    delta_long -= MY_PI_BY_2;
                if (delta_long < -PI)
                    delta_long += MY_PI_BY_2;
                easting = Merc_Scale_Factor * Merc_a * delta_long + Merc_False_Easting;
                Easting = easting;
            }
            return ret_error;
        }
        

        /// <summary>
        /// Returns the latitude/longitude World-Graphics system coordinate system pair in function of the
        /// Easting/Northing pair based on the specified parameters.
        /// </summary>
        /// <param name="Easting">Easting</param>
        /// <param name="Northing">Northing</param>
        /// <param name="Latitude">Latitude</param>
        /// <param name="Longitude">Longitude</param>
        public string ConvertMercatorToGeodetic(
            double Easting,
            double Northing,
            ref double Latitude,
            ref double Longitude)
        {
            // No input checks are made here. The returned string is always empty, and the outputs
            // are in degrees.
            string ret_error = string.Empty;

		    if (ret_error.Length == 0)
		    {
                /* Inverse transformation */
                double north_easting;
                double east_easting;
                north_easting = Northing - Merc_False_Northing;
                east_easting = Easting - Merc_False_Easting;
                Longitude = Merc_Origin_Long + east_easting / (Merc_Scale_Factor * Merc_a);
                
                // This undoes the forward northing: ts = exp(N / (k·a)), and π/2 − 2·atan(1/ts) is
                // the conformal latitude. A northing equal to the false northing gives ts = 1 and
                // a latitude of 0.
                double ts = Math.Exp(north_easting / (Merc_Scale_Factor * Merc_a));
                double Phi2 = Math.PI / 2 - 2 * Math.Atan(1 / ts);
                
                /* Invert series */
                Latitude = Phi2 + Merc_ab * Math.Sin(2 * Phi2) + 
                    Merc_bb * Math.Sin(4 * Phi2) +
                    Merc_cb * Math.Sin(6 * Phi2) +
                    Merc_db * Math.Sin(8 * Phi2);

                // A single wrap into [-π, π] is applied, so only eastings within one extra turn of
                // the central meridian are folded back.
                if (Longitude > PI)
                    Longitude = Longitude - (MY_PI_BY_2);
                if (Longitude < -PI)
                    Longitude = Longitude + (MY_PI_BY_2);

                /* Convert Radians -> Angles */
                Longitude = Longitude * MY_180_OVER_PI;
                Latitude = Latitude * MY_180_OVER_PI;
            }
            return ret_error;
        }

    }
}
