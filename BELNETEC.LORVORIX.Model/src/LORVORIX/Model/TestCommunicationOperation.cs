/*
 * Communication test report with a fixed type and a fixed label; its activity time is simply the
 * base Report's creation time, so the Data property plays no part in it.
 */
using System;
using BELNETEC.LORVORIX.Protocol.Model;

namespace BELNETEC.LORVORIX.Model
{
    public class TestCommunicationOperation : Report
    {
        private DateTime _data;

        public DateTime Data
        {
            get { return _data; }
            set { _data = value; }
        }
        public override ReportTypeEnum Type
        {
            get { return ReportTypeEnum.CommunicationTest; }
        }

        public override string TypeAsString
        {
            get { return "Teste Comunicações"; }
        }

        public override DateTime ActivityDateTimeUTC
        {
            get { return base.CreationDateTimeUTC; }
        }
    }
}
