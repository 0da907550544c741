using System.Xml.Serialization;
using BELNETEC.LORVORIX.Protocol.Model.Base;
using System;

namespace BELNETEC.LORVORIX.Protocol.Model
{
    [Serializable()]
    public class TargetSpecieType : DomainObject
    {
        #region Properties
        private string _code;

        /// <summary>
        /// TargetSpecieType's Code
        /// </summary>
        public string Code { 
            get { return _code; } 
            set { _code = value; } 
        }

        /// <summary>
        /// The only field marked as version 3; older binary data deserializes with a null FLUX
        /// code.
        /// </summary>
        [System.Runtime.Serialization.OptionalField(VersionAdded = 3)]
        private string _fluxCode;
        /// <summary>
        /// TargetSpecieType's FLUX Code
        /// </summary>
        public string FLUXCode
        {
            get { return _fluxCode; }
            set { _fluxCode = value; }
        }

        private string _description_PT;
        /// <summary>
        /// TargetSpecieType's Description in pt-PT
        /// </summary>
        public string Description_PT {
            get { return _description_PT; } 
            set { _description_PT = value; } 
        }

        private string _description_EN;
        /// <summary>
        /// TargetSpecieType's Description in EN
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
        /// TargetSpecieType's Description in fr-PT
        /// </summary>
        [XmlIgnore]
        public string Description_FR
        {
            get { return _description_FR; }
            set { _description_FR = value; }
        }

        /// <summary>
        /// TargetSpecieType's Description by the Current UI Culture, (Description_PT if pt-PT, Description_EN if en-US)
        /// </summary>
        [XmlIgnore]
        public string Description { get { return this.GetStringPropertyForCurrentUICulture("Description"); } }
        #endregion

        #region ToString
        public override string ToString()
        {
            // Shows ID, not Code, in front of the description.
            return string.Format("{0} - {1}", ID, Description);
        }
        #endregion


    }
}
