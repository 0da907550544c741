/*
 * Marks the end of fishing with a single timestamp, which also serves as its activity time for the
 * Report base.
 */
using System;
using System.Xml.Serialization;

namespace BELNETEC.LORVORIX.Protocol.Model
{
	[Serializable()]
	public class EndOfFishingReport : Report
	{
        #region FIELDS
        private DateTime mEndOfFishingDateTime;
        #endregion

        #region PROPERTIES
        public DateTime EndOfFishingDateTime
        {
			get{ return mEndOfFishingDateTime;}
			set{ mEndOfFishingDateTime = value;}
		}

        public override ReportTypeEnum Type
        {   
            get { return  ReportTypeEnum.EndOfFishing; }
        }

        public override string TypeAsString
        {
            get { return Protocol.Model.Properties.Resources.StockOperationEndOfFishing; }
        }

        public override DateTime ActivityDateTimeUTC
        {
            // Returned as stored; an unset date gives DateTime.MinValue and no UTC conversion is
            // made.
            get { return this.EndOfFishingDateTime; }
        }
		#endregion
	}
}
