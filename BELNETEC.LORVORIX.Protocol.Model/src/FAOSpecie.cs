/*
 * Reference entry for a species, keyed by the ID inherited from DomainObject. It holds an alpha
 * code, classification IDs, a scientific name and names in three languages. The per-language
 * Name_* fields are read through the inherited culture lookup in Name. DetailedName,
 * NameOrScientificName and ToString all build their text from that looked-up Name combined with
 * ScientificName. Of this class's own members, only AlphaCode and Name_PT lack XmlIgnore, so those
 * two are the only ones XmlSerializer would write.
 */
using System.Xml.Serialization;
using BELNETEC.LORVORIX.Protocol.Model.Base;
using System;

namespace BELNETEC.LORVORIX.Protocol.Model
{
    /// <summary>
    /// Costumed FAOSpecieID
    /// </summary>
    [Serializable()]
    public class FAOSpecie : DomainObject
    {
        #region Properties
        private string _alphaCode;
        /// <summary>
        /// FAOSpecie's AlphaCode
        /// </summary>
        public string AlphaCode
        {
            get { return _alphaCode; }
            set { _alphaCode = value; }
        }

        private int _ISSCAAPGroupID;
        [XmlIgnore]
        public int ISSCAAPGroupID
        {
            get { return _ISSCAAPGroupID; }
            set { _ISSCAAPGroupID = value; }
        }

        private string _taxonomicCode;
        [XmlIgnore]
        public string TaxonomicCode
        {
            get { return _taxonomicCode; }
            set { _taxonomicCode = value; }
        }

        private string _name_PT;
        /// <summary>
        /// FAOSpecie's Name in pt-PT
        /// </summary>
        public string Name_PT
        {
            get { return _name_PT; }
            set { _name_PT = value; }
        }

        private string _name_EN;
        /// <summary>
        /// FAOSpecie's Name in en-US
        /// </summary>
        [XmlIgnore]
        public string Name_EN
        {
            get { return _name_EN; }
            set { _name_EN = value; }
        }
        /// <summary>
        /// OptionalField lets binary deserialization accept older streams that lack this field; it
        /// is then left null, so such objects have no French name.
        /// </summary>
        [System.Runtime.Serialization.OptionalField(VersionAdded = 2)]
        private string _name_FR;
        /// <summary>
        /// FAOSpecie's Name in fr-PT
        /// </summary>
        [XmlIgnore]
        public string Name_FR
        {
            get { return _name_FR; }
            set { _name_FR = value; }
        }
        /// <summary>
        /// FAOSpecie's Name by the Current UI Culture, (Name_PT if pt-PT, Name_EN if en-US)
        /// </summary>
        [XmlIgnore]
        public string Name { get { return this.GetStringPropertyForCurrentUICulture("Name"); } }

        private string _scientificName;
        [XmlIgnore]
        public string ScientificName { get { return _scientificName; } set { _scientificName = value; } }

        /// <summary>
        /// Falls back to ScientificName alone when Name is null or empty; otherwise it puts the
        /// scientific name in brackets. For example, Name "Sardinha" and ScientificName "Sardina
        /// pilchardus" give "Sardinha (Sardina pilchardus)".
        /// </summary>
        [XmlIgnore]
        public string DetailedName { get { return String.IsNullOrEmpty(Name) ? ScientificName : Name + " (" + ScientificName+")"; } }

        [XmlIgnore]
        public string NameOrScientificName { get { return String.IsNullOrEmpty(Name) ? ScientificName : Name; } }

        private int _ASFISAuthorID;
        [XmlIgnore]
        public int ASFISAuthorID
        {
            get { return _ASFISAuthorID; }
            set { _ASFISAuthorID = value; }
        }

        private int _ASFISFamilyID;
        [XmlIgnore]
        public int ASFISFamilyID
        {
            get { return _ASFISFamilyID; }
            set { _ASFISFamilyID = value; }
        }

        private int _ASFISOrderID;
        [XmlIgnore]
        public int ASFISOrderID
        {
            get { return _ASFISOrderID; }
            set { _ASFISOrderID = value; }
        }
        #endregion

        #region Other Object related members
        /// <summary>
        /// Builds "AlphaCode - Name (ScientificName)", dropping the name and its leading space when
        /// Name is null or empty. For example, AlphaCode "PIL" with no name gives "PIL - (Sardina
        /// pilchardus)". Name is looked up again on each read here.
        /// </summary>
        public override string ToString()
        {
            return AlphaCode +" -"+((Name == null || Name == "") ? "" : " " + Name)+" (" +ScientificName+")";
        }
        #endregion
    }
}
