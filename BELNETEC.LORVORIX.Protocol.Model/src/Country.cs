using System.Xml.Serialization;
using BELNETEC.LORVORIX.Protocol.Model.Base;
using System;

namespace BELNETEC.LORVORIX.Protocol.Model
{
    /// <summary>
    /// Costumed Country, it implements ID_PORTUGAL an implementation of Equals and GetHashCode
    /// </summary>
    [Serializable()]
    public class Country : DomainObject
    {
        /// <summary>
        /// Fixed database identifier compared against ID, not against Code.
        /// </summary>
        public const int ID_PORTUGAL = 184;

        #region Properties
        private string _code;
        /// <summary>
        /// Country's Code
        /// </summary>
        public string Code { 
            get { return _code; } 
            set { _code = value; } 
        }

        private string _description_PT;
        /// <summary>
        /// Country's Description in pt-PT
        /// </summary>
        public string Description_PT { 
            get { return _description_PT; } 
            set { _description_PT = value; } 
        }
        private string _description_EN;
        /// <summary>
        /// Country's Description in en-US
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
        /// Country's Description in fr-PT
        /// </summary>
        [XmlIgnore]
        public string Description_FR
        {
            get { return _description_FR; }
            set { _description_FR = value; }
        }
        /// <summary>
        /// Country's Description by the Current UI Culture, (Description_PT if pt-PT, Description_EN if en-US)
        /// </summary>
        [XmlIgnore]
        public string Description { get { return this.GetStringPropertyForCurrentUICulture("Description"); } }
        #endregion

        #region Object related members
        /// <summary>
        /// Equality needs the exact same runtime type and the same ID, ignoring code and
        /// descriptions.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            if (GetType() != obj.GetType()) return false;

            return this.ID == ((DomainObject)obj).ID;
        }

        /// <summary>
        /// The hash uses ID only, matching Equals, so two equal countries with different texts
        /// hash alike.
        /// </summary>
        public override int GetHashCode()
        {
            return this.ID.GetHashCode();
        }

        public override string ToString()
        {
            return Code + " - " + Description;
        }
        #endregion
    }
}
