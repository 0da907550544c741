/*
 * Carries one GPS reading (position, speed, bearing, time and fix details) and can format it for
 * display and copy itself. The constructor marks every new report valid. ToString builds one line
 * from localized Resources labels and converts both coordinates to degrees and minutes through
 * DoubleToDegreeString. Clone is a shallow member copy; the fields are value types, immutable
 * strings and DateTime.
 */
using System;
using BELNETEC.LORVORIX.Model;

namespace Interface
{
    /// <summary> Data structure that holds GPS Information. </summary>
    [Serializable]
    public class GPS_Report : ICloneable
    {
        public double latitude;
        public double longitude;
        public double speed;
        public int bearing;
        public string satellite_time;
        public DateTime date;
        public string fix_status;
        public string magnetic_variation;
        public bool valid;
        public int signalStrenght;
        public int satellitesNumber;        

        public GPS_Report(double latitute, double longitude, double speed, int bearing, string satellite_time, string fix_status, string magnetic_vartation, DateTime dt, int satellites, int signal)
        {
            this.latitude = latitute;
            this.longitude = longitude;
            this.speed = speed;
            this.bearing = bearing;
            this.satellite_time = satellite_time;
            this.fix_status = fix_status;
            this.magnetic_variation = magnetic_vartation;
            // Every report starts valid whatever fix_status says; the flag is a public field
            // callers can change later.
            this.valid = true;
            this.date = dt;
            this.satellitesNumber = satellites;
            this.signalStrenght = signal;
        }

        public override string ToString()
        {
            return Resources.Latitude + ": " + this.DoubleToDegreeString(this.latitude, true) +
                "   " + Resources.Longitude + ": " + this.DoubleToDegreeString(this.longitude, false) +
                "   " + Resources.Speed + ": " + this.speed.ToString() +
                "   " + Resources.Orientation + ": " + this.bearing.ToString() + " º" +
                "   " + Resources.Hour + ": " + this.date.ToString("HH:mm");
        }

        #region ICloneable Members

        public object Clone()
        {            
            return this.MemberwiseClone();
        }

        #endregion

        /// <summary>
        /// Converte Lat e Long de double para sexagesimal
        /// </summary>
        private string DoubleToDegreeString(double d, bool latitude)
        {
            // The cast truncates toward zero, so -8.75 gives -8; the sign is then dropped so the
            // degrees part is never negative.
            int doubleParte1 = (int) d;

            if (d < 0)
                doubleParte1 = doubleParte1 * -1;

            double doubleParte2;

            // The fractional degree times 60 gives minutes, so for -8.75 this is (8.75 - 8) * 60 =
            // 45.
            if (d < 0)
                doubleParte2 = ((d * -1) - doubleParte1) * 60;
            else
                doubleParte2 = (d - doubleParte1) * 60;

            // Produces text like 8º 45.00'' before the hemisphere letter; F2 gives two decimals in
            // the current culture's format.
            string ret = doubleParte1.ToString() + "º " + doubleParte2.ToString("F2") + "''";

            // The hemisphere comes only from the sign of d: negative latitude is S and negative
            // longitude is W, while zero counts as N or E.
            if (latitude)
            {
                if (d < 0)
                    ret += " S";
                else
                    ret += " N";
            }
            else
            {
                if (d < 0)
                    ret += " W";
                else
                    ret += " E";
            }

            return ret;
        }
    }
}
