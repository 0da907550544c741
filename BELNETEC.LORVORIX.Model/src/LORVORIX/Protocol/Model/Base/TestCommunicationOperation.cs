/*
 * A Report rather than a StockOperation, used for communication tests. It returns the
 * TestCommunications type, a fixed Portuguese label as its type text, and its creation time as its
 * activity time. Data is a separate settable timestamp that these overrides do not use.
 */
using System;
using BELNETEC.LORVORIX.Protocol.Model;

namespace BELNETEC.LORVORIX.Protocol.Model.Base
{
    public class TestCommunicationOperation: Report
    {
        private DateTime _data;

        public DateTime Data
        {
            get { return _data; }
            set { _data = value; }
        }

        public override ReportTypeEnum Type
        {
            get
            {
                return ReportTypeEnum.TestCommunications;
            }
        }

        public override string TypeAsString
        {
            get
            {
                return "Teste Comunicações";
            }
        }

        /// <summary>
        /// Always returns CreationDateTimeUTC, so any fallback that tests for DateTime.MinValue
        /// depends on that creation time being set.
        /// </summary>
        public override DateTime ActivityDateTimeUTC
        {
            get
            {
                return CreationDateTimeUTC;
            }
        }
    }
}
