using System;
using System.Xml.Serialization;

namespace BELNETEC.LORVORIX.Protocol.Model
{
    /// <summary>
    /// VesselInfo
    /// Contains information from a vessel
    /// </summary>
    [Serializable]
    class VesselInfo
    {
        /// <summary>
        /// Vessel Name
        /// </summary>
        private string _name;
        
        /// <summary>
        /// Svalbard Authentication
        /// </summary>
        private string _svalbardAuthentication;
        
        /// <summary>
        /// LicençaCantarilho
        /// </summary>
        private string _licencaCantarilho;

        /// <summary>
        /// VesselInfo constructor
        /// </summary>
        public VesselInfo()
        {
        }

        /// <summary>
        /// Vessel Name
        /// </summary>
        public string Name
        {
            // Plain storage, no checks. This type is internal to the assembly.
            get { return this._name; }
            set { this._name = value; }
        }

        /// <summary>
        /// Svalbard Authentication
        /// </summary>
        public string SvalbardAuthentication 
        {
            get { return this._svalbardAuthentication; }
            set { this._svalbardAuthentication = value; }
        }

        /// <summary>
        /// LicençaCantarilho
        /// </summary>
        public string LicencaCantarilho 
        {
            get { return this._licencaCantarilho; }
            set { this._licencaCantarilho = value; }
        }
    }
}
