/*
 * A report with fishing days and a catch list of StockOperation_OLD items. It starts from -1 ids,
 * DateTime.MinValue and 0.0 coordinates; fishingDays is not set and starts at 0.
 */
using System;
using System.Collections;
using BELNETEC.LORVORIX.Model;

namespace BELNETEC.Mobile.Reports.SHEEL
{
	/// <summary>
	/// Summary description for CATReport.
	/// </summary>
	public class CATReport : SHEELReport
	{
		public int fishingDays;
		public ArrayList catches;

		public CATReport()
		{
			catches		= new ArrayList();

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
			return "CATReport";
		}


		/// <summary>
		/// Flattens every stock detail of every operation into one CatchDetail, in list order,
		/// without merging species. Two operations with 2 and 1 details give 3 entries. Any item of
		/// another type throws InvalidCastException.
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
