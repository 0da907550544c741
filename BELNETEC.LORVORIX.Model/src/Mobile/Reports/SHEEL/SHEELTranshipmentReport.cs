/*
 * A transhipment report with the other ship's RC, the transhipped species as StockOperation_OLD
 * items and a direction flag. It starts with -1 ids, DateTime.MinValue and 0.0 coordinates, and
 * transhipedFrom starts false.
 */
using System;
using System.Collections;

namespace BELNETEC.Mobile.Reports.SHEEL
{
	/// <summary>
	/// Summary description for TransshipmentReport.
	/// </summary>
	public class SHEELTranshipmentReport : SHEELReport
	{
		public string otherShipRC;

		public ArrayList transhipedSpecies;

		public bool transhipedFrom; //from or to the other ship

		public SHEELTranshipmentReport()
		{
			transhipedSpecies = new ArrayList();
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
			return "TranshipmentReport";
		}

		/// <summary>
		/// Does the same flattening as CATReport.GetCatchesAsCatchDetails, over transhipedSpecies:
		/// one CatchDetail per stock detail, in order, not merged by species.
		/// </summary>
		public ArrayList GetTranshipedSpeciesAsCatchDetails()
		{
			ArrayList ret = new ArrayList();

			for (int i = 0; i < this.transhipedSpecies.Count;i++)
			{
				for (int j = 0; j < ((StockOperation_OLD)transhipedSpecies[i]).stockDetails.Count; j++)
				{
					ret.Add(new CatchDetail(((StockDetail_OLD)((StockOperation_OLD)transhipedSpecies[i]).stockDetails[j]).specieAlphaCode, ((StockDetail_OLD)((StockOperation_OLD)transhipedSpecies[i]).stockDetails[j]).quantity));
				}
			}

			return ret;
		}
	}
}
