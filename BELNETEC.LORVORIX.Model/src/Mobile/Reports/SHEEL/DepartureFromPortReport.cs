using BELNETEC.LORVORIX.Model;



namespace BELNETEC.Mobile.Reports.SHEEL
{
	/// <summary>
	/// Summary description for DepartureFromPortReport.
	/// </summary>
	public class DepartureFromPortReport: SHEELReport
	{
		/// <summary>
		/// Name of the port the boat is leaving
		/// </summary>
		public string portName;

		/// <summary>
		/// No constructor: the numeric fields stay at 0, not -1, unlike the other SHEEL reports.
		/// </summary>
		public override string GetReportType()
		{
			return "DepartureFromPortReport";
		}
	}
}
