using System;
using System.Collections;
using BELNETEC.LORVORIX.Model;

namespace BELNETEC.Mobile.Reports.SHEEL {

	/// <summary>
	/// Summary description for ArrivalAtPortReport.
	/// </summary>
	public class ArrivalAtPortReport : SHEELReport {
		/// <summary>
		/// Name of the port the boat is arriving at
		/// </summary>
		public string   portName;
		/// <summary>
		/// Holds stock operations, so catches and transhipments both appear.
		/// </summary>
		public ArrayList stock; //Includes the catches and transhipments made this boat has in its possession (in a stock)

		public ArrivalAtPortReport()
		{
			// portName is left null by the constructor.
			stock = new ArrayList();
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
			return "ArrivalAtPortReport";
		}
	}
}
