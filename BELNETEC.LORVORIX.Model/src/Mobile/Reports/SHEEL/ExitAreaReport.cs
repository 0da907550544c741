/*
 * A report naming an area, with a catch list of StockOperation_OLD items. It uses the same -1,
 * DateTime.MinValue and 0.0 defaults as EntryAreaReport, and area starts null.
 */
using System;
using System.Collections;
using BELNETEC.LORVORIX.Model;



namespace BELNETEC.Mobile.Reports.SHEEL
{
	/// <summary>
	/// Summary description for ExitAreaReport.
	/// </summary>
	public class ExitAreaReport : SHEELReport
	{
		public ArrayList catches; //Onboard Stock
		public string area;

		public ExitAreaReport()
		{
			catches = new ArrayList();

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
			return "ExitAreaReport";
		}

		/// <summary>
		/// Turns each StockDetail_OLD of each operation in catches into a CatchDetail of species
		/// code and quantity, in order. Entries for the same species stay separate, and an element
		/// of any other type throws on the cast.
		/// </summary>
		public ArrayList GetCatchesAsCatchDetails()
		{
			ArrayList ret = new ArrayList();

			for (int i = 0; i < this.catches.Count;i++)
			{
				for (int j = 0; j < ((StockOperation_OLD)catches[i]).stockDetails.Count; j++)
				{
					ret.Add(new CatchDetail(((StockDetail_OLD)((StockOperation_OLD)catches[i]).stockDetails[j]).specieAlphaCode, ((StockDetail_OLD)((StockOperation_OLD)catches[i]).stockDetails[j]).quantity));
				}
			}

			return ret;
		}

	}


}
