using System;

namespace GALBEVIK.Communication.Logic.Utilities
{
    /// <summary>
    /// Mercator Projection Class.
    /// </summary>
    public class MercatorProvider
    {
        #region Constant definition
        /// <summary>
        /// This is the same projection as Mercator, with three differences: conversions take
        /// longitude before latitude, latitude is not clamped, and failures come back as an
        /// ErrorCode.
        /// </summary>
        private const double MAX_LAT = 1.562069680534925;               /* 89.5 degrees in radians */
        private const double PI = 3.1415926535897931;           // Value of PI
        private const double MY_PI_OVER_2 = (PI / 2);           // Value of PI over 2
        private const double MY_PI_OVER_180 = (PI / 180);       // Value of PI over 180
        private const double MY_PI_BY_2 = (PI * 2);             // Value of PI times 2
        private const double MY_180_OVER_PI = (180 / PI);       // Value of 180 over PI
        #endregion

        #region Private properties
        private double mOriginLatitude;         /* Latitude at the Origin			*/
        private double mOriginLongitude;        /* Longitude at the Origin			*/
        private double mFalseNorthing;          /* False Northing					*/
        private double mFalseEasting;           /* False Easting				  	*/
        /// <summary>
        /// WGS84 defaults. With the parameterless constructor they stay in effect with origin
        /// latitude and longitude 0, no false offsets and scale factor 1.
        /// </summary>
        private double mAxis = 6378137;         /* Semi-major axis of ellipsoid		*/
        private double mFlattening = 1 / 298.257223563;  /* Flattening of ellipsoid			*/
        private double mEccentricity = 0.08181919084262188; /* Eccentricity of ellipsoid    */
        private double mEccentricitySquared = 0.00669437999014138; /* Eccentricity squared         */
        private double mScaleFactor = 1;         /* Scale factor				    */
        private double mMercatorAB = 0.003356551468879694;    /* Merc Calculated Constant			*/
        private double mMercatorBB = 6.57187271079536e-06;    /* Merc Calculated Constant			*/
        private double mMercatorCB = 1.764564338702e-08;      /* Merc Calculated Constant			*/
        private double mMercatorDB = 5.328478445e-11;         /* Merc Calculated Constant			*/
        private double mDeltaEasting = 20237883;  /* Merc Delta Easting           	*/
        private double mDeltaNorthing = 23421740; /* Merc Delta Northing          	*/
        #endregion


        #region Error messages
        private const string None = "Operation without errors";
        private const string AxisErrorMessage = "Semi-major Axis must be greater than zero";
        private const string InverseFlattingError = "Inverse Flattening must be between 250 and 350";
        private const string OriginLatitudeError = "Origin Latitude out of range";
        private const string CentralMeridianLongitudeError = "Central Meridian Longitude out of range";
        private const string LatitudeError = "Latitude out of range";
        private const string LongitudeError = "Longitude out of range";
        private const string EastingError = "Easting out of range";
        private const string NorthingError = "Northing out of range";
        #endregion

        /// <summary>
        /// Returned by the Set and Convert methods. Only the first failed check is reported.
        /// </summary>
        public enum ErrorCode
        {
            None,
            AxisError,
            InverseFlattingError,
            OriginLatitudeError,
            CentralMeridianLongitudeError,
            LatitudeError,
            LongitudeError,
            EastingError,
            NorthingError
        }

        #region Constructors
        /// <summary>
        /// Creates an instance of the default initializer.
        /// </summary>
        public MercatorProvider()
        {
        }

        /// <summary>
        /// Creates an instance of the initializer with the provided parameters.
        /// </summary>
        /// <param name="centralMeridianLongitude">Central Meridian</param>
        /// <param name="originLatitude">Latitude at the Origin</param>
        /// <param name="falseEasting">False Easting</param>
        /// <param name="falseNorthing">False Northing</param>
        public MercatorProvider(
            double centralMeridianLongitude,
            double originLatitude,
            double falseEasting,
            double falseNorthing)
        {
            SetMercatorParameters(centralMeridianLongitude, originLatitude, falseEasting, falseNorthing);
        }

        /// <summary>
        /// Creates an instance of the initializer with the provided parameters.
        /// </summary>
        /// <param name="axis">Semi-major axis of ellipsoid</param>
        /// <param name="flattening">Flattening of ellipsoid</param>
        /// <param name="originLatitude">Latitude at the Origin</param>
        /// <param name="centralMeridian">Central Meridian</param>
        /// <param name="falseEasting">False Easting</param>
        /// <param name="falseNorthing">False Northing</param>
        /// <param name="scaleFactor">Scale factor</param>
        public MercatorProvider(
            double axis,
            double flattening,
            double originLatitude,
            double centralMeridian,
            double falseEasting,
            double falseNorthing,
            double scaleFactor)
        {
            // Arguments are passed in the order SetMercatorParameters expects, with the central
            // meridian before the origin latitude.
            SetMercatorParameters(
                axis,
                flattening,
                centralMeridian,
                originLatitude,
                falseEasting,
                falseNorthing,
                scaleFactor);
        }
        #endregion

        /// <summary>
        /// Set the Mercator Projection Parameters based on the parameters.
        /// </summary>
        /// <param name="centralMeridianLongitude">Central Meridian</param>
        /// <param name="originLatitude">Latitude at the Origin</param>
        /// <param name="falseEasting">False Easting</param>
        /// <param name="falseNorthing">False Northing</param>
        public ErrorCode SetMercatorParameters(
            double centralMeridianLongitude,
            double originLatitude,
            double falseEasting,
            double falseNorthing)
        {
            // Keeps the current axis and flattening. The scale factor is recomputed from the
            // origin latitude in the full overload.
            return SetMercatorParameters(
                mAxis,
                mFlattening,
                centralMeridianLongitude,
                originLatitude,
                falseEasting,
                falseNorthing,
                mScaleFactor);
        }

        /// <summary>
        /// Set the Mercator Projection Parameters based on the parameters.
        /// </summary>
        /// <param name="centralMeridianLongitude">Central Meridian</param>
        /// <param name="originLatitude">Latitude at the Origin</param>
        /// <param name="falseEasting">False Easting</param>
        /// <param name="falseNorthing">False Northing</param>
        /// <param name="scaleFactor">Scale Factor</param>
        public ErrorCode SetMercatorParameters(
            double centralMeridianLongitude,
            double originLatitude,
            double falseEasting,
            double falseNorthing,
            double scaleFactor)
        {
            return SetMercatorParameters(
                mAxis,
                mFlattening,
                centralMeridianLongitude,
                originLatitude,
                falseEasting,
                falseNorthing,
                scaleFactor);
        }

        /// <summary>
        /// Set the Mercator Projection Parameters based on the parameters.
        /// </summary>
        /// <param name="centralMeridianLongitude">Central Meridian</param>
        /// <param name="originLatitude">Latitude at the Origin</param>
        public ErrorCode SetMercatorParameters(
            double centralMeridianLongitude,
            double originLatitude)
        {
            // False easting and false northing are reset to 0.
            return SetMercatorParameters(
                mAxis,
                mFlattening,
                centralMeridianLongitude,
                originLatitude,
                0,
                0,
                mScaleFactor);
        }

        /// <summary>
        /// Set the Mercator Projection Parameters based on the parameters.
        /// </summary>
        /// <param name="axis">Semi-major axis of ellipsoid</param>
        /// <param name="flattening">Flattening of ellipsoid</param>
        /// <param name="centralMeridianLongitude">Central Meridian</param>
        /// <param name="originLatitude">Latitude at the origin</param>
        /// <param name="falseEasting">False Easting</param>
        /// <param name="falseNorthing">False Northing</param>
        /// <param name="scaleFactor">Scale factor</param>
        public ErrorCode SetMercatorParameters(
            double axis,
            double flattening,
            double centralMeridianLongitude,
            double originLatitude,
            double falseEasting,
            double falseNorthing,
            double scaleFactor)
        {
            // Checks run in the order axis, flattening, origin latitude, central meridian. They
            // stop at the first failure and leave every field unchanged.
            double inverseFlattening = 1.0 / flattening;

            centralMeridianLongitude = centralMeridianLongitude * MY_PI_OVER_180;
            originLatitude = originLatitude * MY_PI_OVER_180;

            if (axis <= 0.0)
            {
                return (ErrorCode.AxisError);
            }
            // f must lie between 1/350 and 1/250. An f of 0 gives infinity and fails.
            if ((inverseFlattening < 250.0) || (inverseFlattening > 350.0))
            {
                return (ErrorCode.InverseFlattingError);
            }
            if ((originLatitude < -MAX_LAT) || (originLatitude > MAX_LAT))
            {
                return (ErrorCode.OriginLatitudeError);
            }
            // The accepted range is -180° to 360°. Values above 180° are folded by subtracting
            // 360°, so 270° becomes -90°.
            if ((centralMeridianLongitude < -PI) || (centralMeridianLongitude > MY_PI_BY_2))
            {
                return (ErrorCode.CentralMeridianLongitudeError);
            }

            /* Set Mercator projection Parameters */
            mAxis = axis;
            mFlattening = flattening;
            mOriginLatitude = originLatitude;
            if (centralMeridianLongitude > PI)
                centralMeridianLongitude -= MY_PI_BY_2;
            mOriginLongitude = centralMeridianLongitude;

            mFalseNorthing = falseNorthing;
            mFalseEasting = falseEasting;

            // e² = 2f − f², about 0.0066944 for WGS84.
            mEccentricitySquared = 2 * mFlattening - mFlattening * mFlattening;
            mEccentricity = Math.Sqrt(mEccentricitySquared);

            double sin_value = Math.Sin(originLatitude);
            // k0 = cos φ0 / sqrt(1 − e² sin² φ0). With the singleton's origin latitude of 39° this
            // is about 0.778; with 0 it is exactly 1.
            mScaleFactor = 1.0 /
                (Math.Sqrt((1.0 - (mEccentricitySquared * sin_value * sin_value)))
                / Math.Cos(originLatitude));

            double temp = mEccentricitySquared * mEccentricitySquared;
            double temp2 = temp * mEccentricitySquared;
            double temp3 = temp2 * mEccentricitySquared;

            // Inverse series coefficients used by ConvertToGeodetic. They depend only on e² and
            // must be recomputed after any change to it.
            mMercatorAB = mEccentricitySquared / 2.0 + 5.0 * temp / 24.0 +
                temp2 / 12.0 + 13.0 * temp3 / 360.0;
            mMercatorBB = 7.0 * temp / 48.0 + 29.0 * temp2 / 240.0 +
                811.0 * temp3 / 11520.0;
            mMercatorCB = 7.0 * temp2 / 120.0 + 81.0 * temp3 / 1120.0;
            mMercatorDB = 4279.0 * temp3 / 161280.0;

            /* Send back the scale factor */
            scaleFactor = mScaleFactor;

            /* Compute Delta Easting and Delta Northing for valid range checking */
            ConvertToMercator(
                mOriginLongitude + PI,
                MAX_LAT,
                ref mDeltaEasting,
                ref mDeltaNorthing);
            // The extent is kept as a magnitude and widened by 1% before the false offsets are
            // subtracted.
            if (mDeltaEasting < 0)
                mDeltaEasting = mDeltaEasting * -1;

            mDeltaEasting = mDeltaEasting * 1.01;
            mDeltaEasting = mDeltaEasting - mFalseEasting;
            mDeltaNorthing = mDeltaNorthing * 1.01;
            mDeltaNorthing = mDeltaNorthing - mFalseNorthing;

            return ErrorCode.None;
        }

        /// <summary>
        /// Returns the current Mercator configuration.
        /// </summary>
        /// <param name="axis">Semi-major axis of ellipsoid</param>
        /// <param name="flattening">Flattening of ellipsoid</param>
        /// <param name="centralMeridianLongitude">Central Meridian</param>
        /// <param name="originLatitude">Latitude at the Origin</param>
        /// <param name="falseEasting">False Easting</param>
        /// <param name="falseNorthing">False Northing</param>
        /// <param name="scaleFactor">Scale factor</param>
        public void GetMercatorParameters(
            ref double axis,
            ref double flattening,
            ref double centralMeridianLongitude,
            ref double originLatitude,
            ref double falseEasting,
            ref double falseNorthing,
            ref double scaleFactor)
        {
            axis = mAxis;
            flattening = mFlattening;
            originLatitude = mOriginLatitude;
            centralMeridianLongitude = mOriginLongitude;
            falseEasting = mFalseEasting;
            falseNorthing = mFalseNorthing;
            scaleFactor = mScaleFactor;
        }

        /// <summary>
        /// Returns the Easting/Northing pair in function of the longitude/latitude World-Graphics system 
        /// coordinate system pair based on the specified parameters.
        /// </summary>
        /// <param name="longitude">Longitude</param>
        /// <param name="latitude">Latitude</param>
        /// <param name="easting">Easting</param>
        /// <param name="northing">Northing</param>
        public ErrorCode ConvertToMercator(
            double longitude,
            double latitude,
            ref double easting,
            ref double northing)
        {
            // Inputs are in degrees. Longitude is checked first, so a point with both values out
            // of range reports LongitudeError. Latitude is not clamped and may reach ±89.5°.
            latitude = latitude * MY_PI_OVER_180;
            longitude = longitude * MY_PI_OVER_180;
            if (longitude < -PI || longitude > MY_PI_BY_2)
            {
                return (ErrorCode.LongitudeError);
            }
            if (latitude < -MAX_LAT || latitude > MAX_LAT)
            {
                return (ErrorCode.LatitudeError);
            }

            /* Forward Transformation */
            if (longitude > PI)
                longitude -= (MY_PI_BY_2);
            double sin_value = mEccentricity * Math.Sin(latitude);
            // The log of this product is the isometric latitude. At latitude 0 the product is 1,
            // so the northing equals the false northing.
            double term1 = Math.Tan(((MY_PI_OVER_2) / 2.0) + latitude / 2.0);
            double exp_value1 = Math.Pow(((1.0 - sin_value) / (1.0 + sin_value)), (mEccentricity / 2.0));
            double ts = term1 * exp_value1;

            northing = mScaleFactor * mAxis * Math.Log(ts) + mFalseNorthing;

            // Wrapped into [-π, π] so that easting stays within ±k·a·π, about ±20037508 m when k =
            // 1.
            double delta_long = longitude - mOriginLongitude;
            if (delta_long > PI)
                delta_long -= MY_PI_BY_2;
            if (delta_long < -PI)
                delta_long += MY_PI_BY_2;
            // For example, with k = 1, origin 0 and no false easting, longitude 1° gives 6378137 ×
            // 0.0174533 ≈ 111319 m.
            double easting_temp = mScaleFactor * mAxis * delta_long + mFalseEasting;
            easting = easting_temp;

            return (ErrorCode.None);
        }

        /// <summary>
        /// Returns the latitude/longitude World-Graphics system coordinate system pair in function of the
        /// Easting/Northing pair based on the specified parameters.
        /// </summary>
        /// <param name="easting">Easting</param>
        /// <param name="northing">Northing</param>
        /// <param name="longitude">Longitude</param>
        /// <param name="latitude">Latitude</param>
        public ErrorCode ConvertToGeodetic(
            double easting,
            double northing,
            ref double longitude,
            ref double latitude)
        {

            /* Inverse transformation */
            double north_easting;
            // No range checks are made, and ErrorCode.None is always returned. Outputs are in
            // degrees.
            double east_easting;
            north_easting = northing - mFalseNorthing;
            east_easting = easting - mFalseEasting;
            longitude = mOriginLongitude + east_easting / (mScaleFactor * mAxis);

            double ts = Math.Exp(north_easting / (mScaleFactor * mAxis));
            // Conformal latitude from the northing. A northing equal to the false northing gives
            // ts = 1 and Phi2 = 0.
            double Phi2 = MY_PI_OVER_2 - 2 * Math.Atan(1 / ts);

            /* Invert series */
            latitude = Phi2 + mMercatorAB * Math.Sin(2 * Phi2) +
                mMercatorBB * Math.Sin(4 * Phi2) +
                mMercatorCB * Math.Sin(6 * Phi2) +
                mMercatorDB * Math.Sin(8 * Phi2);

            // A single wrap into [-π, π] is applied before the conversion to degrees.
            if (longitude > PI)
                longitude = longitude - (MY_PI_BY_2);
            if (longitude < -PI)
                longitude = longitude + (MY_PI_BY_2);

            /* Convert Radians -> Angles */
            longitude = longitude * MY_180_OVER_PI;
            latitude = latitude * MY_180_OVER_PI;

            return (ErrorCode.None);
        }

        #region Instanciador do Singleton
        /// <summary>
        /// The volatile field plus a second null check under padLock lets the first check run
        /// without locking, while only one instance is ever created.
        /// </summary>
        static volatile MercatorProvider instance = null;
        static object padLock = new object();

        public static MercatorProvider GetInstance()
        {
            if (instance == null)
            {
                lock (padLock)
                {
                    if (instance == null)
                    {
                        // Central meridian -9°, origin latitude 39°. The instance is shared, so
                        // any Set call on it changes the projection for every caller.
                        instance = new MercatorProvider(-9.0, 39.0, 0.0, 0.0);
                    }
                }
            }
            return instance;
        }
        #endregion

    }

}
