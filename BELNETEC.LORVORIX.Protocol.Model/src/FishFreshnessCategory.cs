using System;
using System.Xml.Serialization;
using BELNETEC.LORVORIX.Protocol.Model.Base;

namespace BELNETEC.LORVORIX.Protocol.Model
{
    /// <summary>
    /// Costumed FishFreshnessCategory
    /// </summary>
    [Serializable()]
    public class FishFreshnessCategory : DomainObject
    {
        #region Properties
        /// <summary>
        /// Code and Description_PT are the only fields written to XML.
        /// </summary>
        private string _code;
        /// <summary>
        /// FishFreshnessCategory's Code
        /// </summary>
        public string Code { 
            get { return _code; } 
            set { _code = value; } 
        }

        private string _description_PT;
        /// <summary>
        /// FishFreshnessCategory's Description in pt-PT
        /// </summary>
        public string Description_PT { 
            get { return _description_PT; } 
            set { _description_PT = value; } 
        }

        private string _description_EN;
        /// <summary>
        /// FishFreshnessCategory's Description in en-US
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
        /// FishFreshnessCategory's Description in fr-PT
        /// </summary>
        [XmlIgnore]
        public string Description_FR
        {
            get { return _description_FR; }
            set { _description_FR = value; }
        }
        /// <summary>
        /// FishFreshnessCategory's Description by the Current UI Culture, (Description_PT if pt-PT, Description_EN if en-US)
        /// </summary>
        [XmlIgnore]
        public string Description { get { return this.GetStringPropertyForCurrentUICulture("Description"); } }
        #endregion

        #region Object related members

        /// <summary>
        /// FishProcessing.ToString shows Code with a shortened Description instead of this text.
        /// </summary>
        public override string ToString()
        {
            return this.Code + " - " + this.Description;
        }
        #endregion
    }
}
