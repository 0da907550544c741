using System;
using System.Xml.Serialization;

namespace BELNETEC.LORVORIX.Protocol.Model
{
    /// <summary>
    /// Abstract representation of a Group of Report Destination Entities, used for instance to do Operation conenctor based 
    /// logic using report destination operation as a base. Allows comparisions and so forth.
    /// </summary>
    [Serializable]
    public class ReportDestinationEntityGroup : BELNETEC.LORVORIX.Protocol.Model.Base.DomainObject
    {
        /// <summary>
        /// Fixed group IDs that other logic compares against.
        /// </summary>
        public const int EUROPEAN_UNION = 1;
        public const int NORWAY = 2;

        private string _code;
        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }

        private string _name_PT;
        public string Name_PT
        {
            get { return _name_PT; }
            set { _name_PT = value; }
        }

        private string _name_EN;
        public string Name_EN
        {
            get { return _name_EN; }
            set { _name_EN = value; }
        }

        /// <summary>
        /// OptionalField applies to the _name_FR field below; the blank line does not change that.
        /// </summary>
        [System.Runtime.Serialization.OptionalField(VersionAdded = 2)]

        private string _name_FR;
        public string Name_FR
        {
            get { return _name_FR; }
            set { _name_FR = value; }
        }
        
        public new int ID
        {
            get { return base.ID; }
            set { base.ID = value; }
        }

        public string Name
        {
            // The localized name is looked up through the per-language Name_ properties, so
            // renaming them breaks this lookup.
            get { return GetStringPropertyForCurrentUICulture("Name"); }
        }

        /// <summary>
        /// CUstom ToString Implementer
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // Returns null when no name exists for the current culture.
            return this.Name;
        }
    }
}
