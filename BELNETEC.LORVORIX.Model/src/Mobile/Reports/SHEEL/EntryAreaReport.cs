/*
 * A report naming an area, with a list of catches. The constructor uses -1 for the inherited ids,
 * DateTime.MinValue for date and 0.0 for the coordinates; area starts null.
 */
using System;
using System.Collections;
using BELNETEC.LORVORIX.Model;



namespace BELNETEC.Mobile.Reports.SHEEL
{
	/// <summary>
	/// Summary description for EntryAreaReport.
	/// </summary>
	public class EntryAreaReport : SHEELReport
	{
		public ArrayList catches; //catches = onBoardStock
		public string    area;

		public EntryAreaReport()
		{
			catches            = new ArrayList();

			reportID              = -1;
			reportSequenceNumber  = -1;
			date                = DateTime.MinValue;
			latitude              = 0.0;
			longitude             = 0.0;
			requestACK              = false;
			messageID               = -1;
			tripNumber              = -1;
		}

		public override string GetReportType()
		{
			return "EntryAreaReport";
		}
	}	
}
