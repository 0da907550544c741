/*
 * Report used to test communications, derived from Report rather than StockOperation. It carries a
 * single timestamp and returns a fixed report type and a fixed, non-localized display label.
 */
using System;
using BELNETEC.LORVORIX.Protocol.Model;
namespace BELNETEC.LORVORIX.Protocol.Model
{
    public class TestCommunicationOperation : Report
    {

        private DateTime _data;
        /// <summary>
        /// Data e hora da operação
        /// </summary>
        public DateTime Data
        {
            get { return _data; }
            set { _data = value; }
        }
		#region Report Members

        public override ReportTypeEnum Type
        {
			get { return ReportTypeEnum.TestCommunication; }
		}

        public override string TypeAsString
        {
            // Hard-coded text, unlike the resource lookups used for other labels.
            get { return "Teste Comunicações"; }
		}

		#endregion
    }

}
