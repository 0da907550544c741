using System;

namespace BELNETEC.LORVORIX.Protocol.Model
{
    #region MasterAddress
    /// <summary>
    /// Address of the master, stored as one string whose parts are separated by the character "\n":
    /// house number, street name, city name, postal area and country ISO3 code.
    /// A string with a single part is taken as the city name.
    /// This class does the decomposition of that string.
    /// </summary>
    public class MasterAddress
    {
        /// <summary>
        /// House number
        /// </summary>
        public string HouseNumber { get; set; }

        /// <summary>
        /// Street name
        /// </summary>
        public string StreetName { get; set; }

        /// <summary>
        /// Only set by a lone part or by a third part; a one-part string leaves house number and
        /// street null.
        /// </summary>
        public string CityName { get; set; }
        public string PostalArea { get; set; }
        public string CountryISO3 { get; set; }

        public static MasterAddress Parse(string s)
        {
            MasterAddress p = new MasterAddress();

            if (s != null && s != "")
            {
                // A split on "\n" alone leaves any "\r" from Windows line endings at the end of
                // each part.
                string[] tokens = s.Split('\n');
                
                if (tokens.Length == 1)
                {
                    p.CityName = tokens[0];
                }
                else if (tokens.Length > 1)
                {
                    p.HouseNumber = tokens[0];
                    p.StreetName = tokens[1];
                    if (tokens.Length > 2)
                    {
                        // Parts past the fifth are ignored.
                        p.CityName = tokens[2];
                    }
                    if (tokens.Length > 3)
                    {
                        p.PostalArea = tokens[3];
                    }
                    if (tokens.Length > 4)
                    {
                        p.CountryISO3 = tokens[4];
                    }
                }
            }
            // Null or empty input yields an instance with every part null.
            return p;
        }

        public override string ToString()
        {
            // Always writes five parts, so a parsed one-part address is rebuilt as "\n\nCity\n\n"
            // and parses back with the city as the third part.
            return HouseNumber + "\n" + StreetName + "\n" + CityName +"\n" +PostalArea + "\n" + CountryISO3;
        }
    }
    #endregion
}
