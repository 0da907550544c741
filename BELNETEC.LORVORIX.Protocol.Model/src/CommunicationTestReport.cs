/*
 * Carries a communication test that holds only free text, with the Report base supplying the rest.
 * Its type is CommunicationTest and its activity time is the creation time.
 */
using System;
using BELNETEC.LORVORIX.Protocol.Model.ItemTypes;

namespace BELNETEC.LORVORIX.Protocol.Model
{
	[Serializable()]
	public class CommunicationTestReport : Report
	{
		#region FIELDS
        /// <summary>
        /// Null until set; nothing here limits or checks its content.
        /// </summary>
        private string _freeText;
		#endregion

		#region PROPERTIES
        public String FreeText
        {
            get { return _freeText; }
            set { _freeText = value; }
        }

        public override ReportTypeEnum Type
        {
            get { return ReportTypeEnum.CommunicationTest; }
        }

        public override string TypeAsString
        {
            get { return Protocol.Model.Properties.Resources.ReportCommunicationTest; }
        }

        public override DateTime ActivityDateTimeUTC
        {
            get { return this.CreationDateTimeUTC; }
        }
        #endregion

        public CommunicationTestReport()
        {
        }
    }
}
