/*
 * A report with a notice type and a region number as public fields; the constructor sets nothing,
 * so both start at 0.
 */
using BELNETEC.LORVORIX.Model;

using BELNETEC.Mobile.Reports.SHEEL;

namespace BELNETEC.Mobile.Reports.NotificationReports
{
	/// <summary>
	/// Summary description for NotificationReports.
	/// </summary>
	public class NotificationReports:SHEELReport
	{
		public int noticeType;
		public int regionNumber;
		
		public NotificationReports()
		{

		}

		public override string GetReportType()
		{
			return "CatchReports: Notification ReportSent";
		}
	}
}
