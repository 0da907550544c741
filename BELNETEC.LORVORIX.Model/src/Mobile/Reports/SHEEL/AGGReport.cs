/*
 * A report holding a catch list. The constructor puts -1 into the inherited ids, DateTime.MinValue
 * into date and 0.0 into the coordinates, and starts catches as an empty list rather than null.
 */
using System;
using System.Collections;
using BELNETEC.LORVORIX.Model;



namespace BELNETEC.Mobile.Reports.SHEEL
{
	/// <summary>
	/// Summary description for AGGReport.
	/// </summary>
	public class AGGReport : SHEELReport
	{
		public ArrayList catches;

		public AGGReport()
		{
			reportID              = -1;
			reportSequenceNumber  = -1;
			date                = DateTime.MinValue;
			latitude              = 0.0;
			longitude             = 0.0;
			requestACK              = false;
			messageID               = -1;
			tripNumber              = -1;

			catches               = new ArrayList();
		}

		public override string GetReportType()
		{
			return "AGGReport";
		}
	}

	
}
