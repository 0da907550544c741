/*
 * Holds one error from a report response: an ID inherited from DomainObject and a text kept in
 * Description_PT, which Description forwards to.
 */
using System;
using System.Xml.Serialization;
using BELNETEC.LORVORIX.Protocol.Model.Base;

namespace BELNETEC.LORVORIX.Protocol.Model	
{
    [Serializable()]
    public class CCIReportResponseError : DomainObject
	{
		#region FIELDS
		private string _description_PT;
		#endregion

		#region PROPERTIES
        public String Description_PT
		{
			get{ return _description_PT;}
			set{ _description_PT = value;}
		}

        /// <summary>
        /// XmlSerializer skips this property, so the text is written only once, under
        /// Description_PT.
        /// </summary>
        [XmlIgnore]
        public String Description
        {
            get { return Description_PT; }
            set { Description_PT = value; }
        }
		#endregion

		#region CONSTRUCTORS
		public CCIReportResponseError(){}
		#endregion

        #region OVERRIDES
        /// <summary>
        /// Yields "ID - text"; for example, ID 7 with text "Bad area" gives "7 - Bad area".
        /// </summary>
        public override string ToString()
        {
            return string.Format("{0} - {1}", this.ID, this.Description);
        }
        #endregion
    }
}
