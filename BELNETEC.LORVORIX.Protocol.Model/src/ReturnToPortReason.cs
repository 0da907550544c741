using System.Xml.Serialization;
using BELNETEC.LORVORIX.Protocol.Model.Base;
using System;

namespace BELNETEC.LORVORIX.Protocol.Model
{
    /// <summary>
    /// Costumed ReturnToPortReason
    /// </summary>
    [Serializable()]
    public class ReturnToPortReason : DomainObject
    {
        /// <summary>
        /// Compared with ID, not Code.
        /// </summary>
        public const int LANDING = 2;

        #region Properties

        private string _code;
        /// <summary>
        /// ReturnToPortReason's Code
        /// </summary>
        public string Code { 
            get { return _code; } 
            set { _code = value; } 
        }

        private string _description_PT;
        /// <summary>
        /// ReturnToPortReason's Description in pt-PT
        /// </summary>
        public string Description_PT { 
            get { return _description_PT; } 
            set { _description_PT = value; } 
        }
        private string _description_EN;
        /// <summary>
        /// ReturnToPortReason's Description in en-US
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
        /// ReturnToPortReason's Description in fr-PT
        /// </summary>
        [XmlIgnore]
        public string Description_FR
        {
            get { return _description_FR; }
            set { _description_FR = value; }
        }
        /// <summary>
        /// ReturnToPortReason's Description by the Current UI Culture, (Description_PT if pt-PT, Description_EN if en-US)
        /// </summary>
        [XmlIgnore]
        public string Description { get { return this.GetStringPropertyForCurrentUICulture("Description"); } }
        #endregion

        #region Other Object related members

        /// <summary>
        /// Null values are formatted as empty text.
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0} - {1}", this.Code, this.Description);
        }
        #endregion
    }
}
