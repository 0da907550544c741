/*
 * Lookup item with a code and one description per language in Description_PT, Description_EN and
 * Description_FR. Description picks one at read time through GetStringPropertyForCurrentUICulture,
 * which builds the name "Description_" plus the upper-case two-letter UI language. It falls back
 * to Description_PT when that property is missing or empty. ToString joins the code with the
 * localized description.
 */
using System;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using BELNETEC.LORVORIX.Protocol.Model.Base;

namespace BELNETEC.LORVORIX.Protocol.Model.ItemTypes
{
    [Serializable()]
    public class BasicFishProcessingType : DomainObject
    {
        private string _code;
        private string _description_PT;
        private string _description_EN;
        /// <summary>
        /// OptionalField lets BinaryFormatter read streams written before this field existed,
        /// leaving it null.
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        private string _description_FR;

        #region Properties
        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }

        public string Description_PT
        {
            get { return _description_PT; }
            set { _description_PT = value; }
        }
        /// <summary>
        /// Only Code and Description_PT reach XML; the other language texts are XmlIgnore.
        /// </summary>
        [XmlIgnore]
        public string Description_EN
        {
            get { return _description_EN; }
            set { _description_EN = value; }
        }
        [XmlIgnore]
        public string Description_FR
        {
            get { return _description_FR; }
            set { _description_FR = value; }
        }

        [XmlIgnore]
        public string Description
        {
            get
            {
                // With UI culture fr-FR this reads Description_FR; with de-DE there is no
                // Description_DE, so Description_PT is returned.
                return GetStringPropertyForCurrentUICulture("Description");
            }
        }
        #endregion

        public override string ToString()
        {
            return Code + " - " + Description;
        }

    }

}
