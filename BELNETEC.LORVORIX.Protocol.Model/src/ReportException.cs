/*
 * Application exception that carries the Report being handled when the failure occurred.
 */
using System;

namespace BELNETEC.LORVORIX.Protocol.Model
{
    public class ReportException : System.ApplicationException
    {
        public Report Report
        {
            get;
            set;
        }

        public ReportException(Report report, string message, Exception innerException) :
            base(message, innerException)
        {
            this.Report = report;

        }
        override public string ToString()
        {
            string str = base.ToString();
            if (this.Report != null)
            {
                // When a report is attached, its XML form is appended after the standard exception
                // text, so the string includes the report's contents.
                str += "\r\nReport Data: " + this.Report.ReportToXml();
            }
            return str;

        }
    }
}
