using System.Xml.Serialization;
using BELNETEC.LORVORIX.Protocol.Model.Base;
using System;

namespace BELNETEC.LORVORIX.Protocol.Model
{
    /// <summary>
    /// Costumed DiscardReason
    /// </summary>
    [Serializable()]
    public class DiscardReason : DomainObject
    {
        #region Properties
        /// <summary>
        /// Code and Description_PT are the only fields written to XML; the English and French texts
        /// are ignored there.
        /// </summary>
        private string _code;

        /// <summary>
        /// DiscardReason's Code
        /// </summary>
        public string Code
        {
            get { return _code; }
            set { _code = value; }
        }

        private string _description_PT;
        /// <summary>
        /// DiscardReason's Description in pt-PT
        /// </summary>
        public string Description_PT
        {
            get { return _description_PT; }
            set { _description_PT = value; }
        }
        private string _description_EN;
        /// <summary>
        /// DiscardReason's Description in en-US
        /// </summary>
        [XmlIgnore]
        public string Description_EN
        {
            get { return _description_EN; }
            set { _description_EN = value; }
        }
        private string _description_FR;
        /// <summary>
        /// DiscardReason's Description in fr-PT
        /// </summary>
        [XmlIgnore]
        public string Description_FR
        {
            get { return _description_FR; }
            set { _description_FR = value; }
        }

        /// <summary>
        /// DiscardReason's Description by the Current UI Culture, (Description_PT if pt-PT, Description_EN if en-US)
        /// </summary>
        [XmlIgnore]
        public string Description { get { return this.GetStringPropertyForCurrentUICulture("Description"); } }
        #endregion

        #region Object related members

        /// <summary>
        /// A null code or description gives an empty part around " - ".
        /// </summary>
        public override string ToString()
        {
            return Code + " - " + Description;
        }
        #endregion
    }
}
