using System;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace BELNETEC.LORVORIX.Protocol.Model
{
    /// <summary>
    /// Represents a Basic Fish Processing
    /// </summary>
    [Serializable]
    public class BasicFishProcessingType : DomainObject
    {
        private string _code;
        private string _description_PT;
        /// <summary>
        /// Gets or sets Basic Fish Processing Code
        /// </summary>
        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }

        /// <summary>
        /// Gets or sets basic fish processing in Portuguese
        /// </summary>
        public string Description_PT
        {
            get { return _description_PT; }
            set { _description_PT = value; }
        }

        private string _description_EN;
        /// <summary>
        /// Gets or sets basic fish processing in English
        /// </summary>
        [XmlIgnore]
        public string Description_EN
        {
            get { return _description_EN; }
            set { _description_EN = value; }
        }

        /// <summary>
        /// Marked optional so that streams serialized before this field existed still deserialize,
        /// leaving the French text null.
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        string _description_FR;
        /// <summary>
        /// Gets or sets basic fish processing in French
        /// </summary>
        [XmlIgnore]
        public string Description_FR
        {
            get { return _description_FR; }
            set { _description_FR = value; }
        }


        /// <summary>
        /// Gets the description according with the actual UI culture.
        /// if the description is empty for the actual UI culture, then the 
        /// description in portuguese will be returned.
        /// </summary>
        [XmlIgnore]
        public string Description
        {
            // Looks up Description_ plus the upper-cased UI language code, for example
            // Description_FR for a French UI, and falls back to Description_PT when that property
            // is missing or its value is null or empty.
            get
            {
                return GetStringPropertyForCurrentUICulture("Description");
            }
        }

        public override string ToString()
        {
            // For code "A" with text "Fresh" this gives "A - Fresh"; a null Code or Description
            // yields an empty part rather than an exception.
            return Code + " - " + Description;
        }
    }
}
