using System.Xml.Serialization;
using BELNETEC.LORVORIX.Protocol.Model.Base;
using System;

namespace BELNETEC.LORVORIX.Protocol.Model
{
    /// <summary>
    /// Costumed FAOGearType
    /// </summary>
    [Serializable()]
    public class FAOGearType : DomainObject
    {
        #region Properties
        /// <summary>
        /// Only AlphaCode, Name_PT and FAOGearTypeClassificationID are written to XML; the other
        /// texts carry XmlIgnore.
        /// </summary>
        private string _ISSFGCode;
        /// <summary>
        /// Gear Type's ISSFGCode
        /// </summary>
        [XmlIgnore]
        public string ISSFGCode
        {
            get { return _ISSFGCode; }
            set { _ISSFGCode = value; }
        }

        private string _alphaCode;
        /// <summary>
        /// FAOGearType's AlphaCode
        /// </summary>
        public string AlphaCode
        {
            get { return _alphaCode; }
            set { _alphaCode = value; }
        }

        private string _name_PT;
        /// <summary>
        /// FAOGearType's Name in pt-PT
        /// </summary>
        public string Name_PT
        {
            get { return _name_PT; }
            set { _name_PT = value; }
        }
        private string _remarks_PT;
        /// <summary>
        /// FAOGearType's Remarks in pt-PT
        /// </summary>
        [XmlIgnore]
        public string Remarks_PT
        {
            get { return _remarks_PT; }
            set { _remarks_PT = value; }
        }

        private string _name_EN;
        /// <summary>
        /// FAOGearType's Name in en-US
        /// </summary>
        [XmlIgnore]
        public string Name_EN
        {
            get { return _name_EN; }
            set { _name_EN = value; }
        }
        private string _remarks_EN;
        /// <summary>
        /// FAOGearType's Remarks in en_US
        /// </summary>
        [XmlIgnore]
        public string Remarks_EN
        {
            get { return _remarks_EN; }
            set { _remarks_EN = value; }
        }
        /// <summary>
        /// Added later; older binary data deserializes with null French name and remarks.
        /// </summary>
        [System.Runtime.Serialization.OptionalField(VersionAdded = 2)]
        private string _name_FR;
        /// <summary>
        /// FAOGearType's Name in fr-PT
        /// </summary>
        [XmlIgnore]
        public string Name_FR
        {
            get { return _name_FR; }
            set { _name_FR = value; }
        }
        [System.Runtime.Serialization.OptionalField(VersionAdded = 2)]
        private string _remarks_FR;
        /// <summary>
        /// FAOGearType's Remarks in fr-PT
        /// </summary>
        [XmlIgnore]
        public string Remarks_FR
        {
            get { return _remarks_FR; }
            set { _remarks_FR = value; }
        }

        /// <summary>
        /// FAOGearType's Name by the Current UI Culture, (Name_PT if pt-PT, Name_EN if en-US)
        /// </summary>
        [XmlIgnore]
        public string Name { get { return this.GetStringPropertyForCurrentUICulture("Name"); } }
        /// <summary>
        /// FAOGearType's Remarks by the Current UI Culture, (Remarks_PT if pt-PT, Remarks_EN if en-US)
        /// </summary>
        [XmlIgnore]
        public string Remarks { get { return this.GetStringPropertyForCurrentUICulture("Remarks"); } }

        private int _FAOGearTypeClassificationID;
        public int FAOGearTypeClassificationID
        {
            get { return _FAOGearTypeClassificationID; }
            set { _FAOGearTypeClassificationID = value; }
        }
        #endregion

        /// <summary>
        /// Equal when the other object is a FAOGearType, including a derived one, with the same ID.
        /// </summary>
        public override bool Equals(object obj)
        {
            FAOGearType castedObj = obj as FAOGearType;

            if (castedObj == null)
                return false;

            return (this.ID == castedObj.ID);
        }

        /// <summary>
        /// Derived from ID alone, matching Equals; the added constant does not change which objects
        /// collide.
        /// </summary>
        public override int GetHashCode()
        {
            return 1213502048 + this.ID.GetHashCode();
        }

        #region Object related members

        /// <summary>
        /// FishingGear.ToString shows Name_PT instead of this culture-based name.
        /// </summary>
        public override string ToString()
        {
            return AlphaCode + " - " + Name;
        }
        #endregion
    }
}
