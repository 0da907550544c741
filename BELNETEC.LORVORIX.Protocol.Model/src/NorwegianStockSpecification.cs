/*
 * Lookup entry for a Norwegian stock, holding a code, a Norwegian species code, a scientific name
 * and names in three languages. Name is resolved through the inherited culture lookup. Of this
 * class's own members, only Code and Name_PT are left visible to XmlSerializer.
 */
using System.Xml.Serialization;
using BELNETEC.LORVORIX.Protocol.Model.Base;
using System;

namespace BELNETEC.LORVORIX.Protocol.Model
{
    /// <summary>
    /// Costumed NorwegianStockSpecification
    /// </summary>
    [Serializable()]
    public class NorwegianStockSpecification : DomainObject
    {
        #region Properties
        private string _code;
        /// <summary>
        /// NorwegianStockSpecification's Code
        /// </summary>
        public string Code { 
            get { return _code; } 
            set { _code = value; } 
        }

        /// <summary>
        /// Excluded from XML output, like the other names apart from Name_PT.
        /// </summary>
        private string _speciesCodeNOR;
        /// <summary>
        /// NorwegianStockSpecification's SpeciesCodeNOR
        /// </summary>
        [XmlIgnore]
        public string SpeciesCodeNOR
        {
            get { return _speciesCodeNOR; }
            set { _speciesCodeNOR = value; }
        }

        private string _name_PT;
        /// <summary>
        /// NorwegianStockSpecification's Name in pt-PT
        /// </summary>
        public string Name_PT { 
            get { return _name_PT; } 
            set { _name_PT = value; } 
        }

        private string _name_EN;
        /// <summary>
        /// NorwegianStockSpecification's Name in en-US
        /// </summary>
        [XmlIgnore]
        public string Name_EN
        {
            get { return _name_EN; }
            set { _name_EN = value; }
        }
        /// <summary>
        /// Optional in binary deserialization: older streams without this field still load, leaving
        /// the French name null.
        /// </summary>
        [System.Runtime.Serialization.OptionalField(VersionAdded = 2)]
        private string _name_FR;
        /// <summary>
        /// NorwegianStockSpecification's Name in fr-PT
        /// </summary>
        [XmlIgnore]
        public string Name_FR
        {
            get { return _name_FR; }
            set { _name_FR = value; }
        }
        /// <summary>
        /// NorwegianStockSpecification's Name by the Current UI Culture, (Name_PT if pt-PT, Name_EN if en-US)
        /// </summary>
        [XmlIgnore]
        public string Name { get { return this.GetStringPropertyForCurrentUICulture("Name"); } }

        private string _scientificName;
        [XmlIgnore]
        public string ScientificName
        {
            get { return _scientificName; }
            set { _scientificName = value; }
        }
        #endregion

        #region Other Object related members
        public override string ToString()
        {
            // Same layout as the species label but led by Code: the name and its space are dropped
            // when Name is null or empty. A null ScientificName still leaves the brackets, so code
            // "X" with neither name gives "X - ()".
            return Code +" -"+ ((Name == null || Name == "") ? "" : " " + Name) + " (" + ScientificName + ")";
        }
        #endregion
    }        
}
