using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using BELNETEC.LORVORIX.Protocol.Model.Operations;

namespace BELNETEC.LORVORIX.Protocol.Model
{
    /// <summary>
    /// MAR report, tied to one fishing operation by FishingOperationID and holding its MAR entries.
    /// </summary>
    [Serializable()]
    public class MARReport : Report
    {
        #region FIELDS
        private Int32 mFishingOperationID;
        private FishingGear mFishingGear;
        private LatLongTime mLatLongTime;
        private List<MAR> mMARs;
        #endregion

        #region PROPERTIES

        /// <summary>
        /// Operation related to the MAR report
        /// </summary>
        public Int32 FishingOperationID
        {
            get{ return mFishingOperationID; }
            set{ mFishingOperationID = value; }
        }

        /// <summary>
        /// Fishing gear type in the operation related to the MAR report
        /// </summary>
        public FishingGear FishingGear
        {
            get { return mFishingGear; }
            set { mFishingGear = value; }
        }

        /// <summary>
        /// LatLongTime of the operation related to the MAR report
        /// </summary>
        public LatLongTime LatLongTime
        {
            get { return mLatLongTime; }
            set { mLatLongTime = value; }
        }
        
        /// <summary>
        /// List of MARs contained in the report
        /// </summary>
        public List<MAR> MARs
        {
            get{ return mMARs; }
            set{ mMARs = value; }
        }

        public override ReportTypeEnum Type
        {
            get { return ReportTypeEnum.MAR; }
        }

        public override string TypeAsString
        {
            get { return Protocol.Model.Properties.Resources.StockOperationMAR; }
        }

        public override DateTime ActivityDateTimeUTC
        {
            // Uses the operation's time, falling back to creation time when no position is set.
            get { return this.LatLongTime?.TimeUTC ?? CreationDateTimeUTC; }
        }
        #endregion
    }
}
