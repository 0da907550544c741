using System;
using System.Xml.Serialization;
using BELNETEC.LORVORIX.Protocol.Model.Base;

namespace BELNETEC.LORVORIX.Protocol.Model
{
    [Serializable()]
    public class GearProblemType : DomainObject
    {
        #region Properties

        /// <summary>
        /// There is no Code here; only Description_PT is written to XML.
        /// </summary>
        private string _description_PT;
        /// <summary>
        /// GearProblemType's Description in pt-PT
        /// </summary>
        public string Description_PT { 
            get { return _description_PT; } 
            set { _description_PT = value; } 
        }
        private string _description_EN;
        /// <summary>
        /// GearProblemType's Description in en-US
        /// </summary>
        [XmlIgnore]
        public string Description_EN
        {
            get { return _description_EN; }
            set { _description_EN = value; }
        }
        /// <summary>
        /// Added later; older binary data deserializes with a null French description.
        /// </summary>
        [System.Runtime.Serialization.OptionalField(VersionAdded = 2)]
        private string _description_FR;
        /// <summary>
        /// GearProblemType's Description in fr-PT
        /// </summary>
        [XmlIgnore]
        public string Description_FR
        {
            get { return _description_FR; }
            set { _description_FR = value; }
        }
        /// <summary>
        /// GearProblemType's Description by the Current UI Culture, (Description_PT if pt-PT, Description_EN if en-US)
        /// </summary>
        [XmlIgnore]
        public string Description { get { return this.GetStringPropertyForCurrentUICulture("Description"); } }

        #endregion

        #region ToString
        /// <summary>
        /// Returns null when the culture-based description is null.
        /// </summary>
        public override string ToString()
        {
            return Description;
        }
        #endregion

    }
}
