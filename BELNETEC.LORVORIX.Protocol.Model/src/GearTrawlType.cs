using System;
using System.Xml.Serialization;
using BELNETEC.LORVORIX.Protocol.Model.Base;

namespace BELNETEC.LORVORIX.Protocol.Model
{
    [Serializable()]
    public class GearTrawlType : DomainObject
    {
        #region Properties
        /// <summary>
        /// Code reads and writes ID, so setting one changes the other.
        /// </summary>
        public int Code {
            get { return this.ID; } 
            set { this.ID = value; } 
        }

        private string _description_PT;
        /// <summary>
        /// GearTrawlType's Description in pt-PT
        /// </summary>
        public string Description_PT { 
            get { return _description_PT; } 
            set { _description_PT = value; } 
        }
        private string _description_EN;
        /// <summary>
        /// GearTrawlType's Description in en-US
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
        /// GearTrawlType's Description in fr-PT
        /// </summary>
        [XmlIgnore]
        public string Description_FR
        {
            get { return _description_FR; }
            set { _description_FR = value; }
        }
        /// <summary>
        /// GearTrawlType's Description by the Current UI Culture, (Description_PT if pt-PT, Description_EN if en-US)
        /// </summary>
        [XmlIgnore]
        public string Description { get { return this.GetStringPropertyForCurrentUICulture("Description"); } }
        #endregion

        #region ToString
        public override string ToString()
        {
            // Always shows the Portuguese description, whatever the UI culture.
            return string.Format("{0} - {1}",ID,_description_PT);
        }
        #endregion
    }
}
