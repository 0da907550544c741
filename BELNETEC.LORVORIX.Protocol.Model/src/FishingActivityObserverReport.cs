/*
 * Carries an observer's account of a fishing activity: the area and three species lists for
 * captured, discarded and undersized fish. All fields start null. Its type is
 * FishingActivityObserver and its activity time is the creation time.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace BELNETEC.LORVORIX.Protocol.Model
{
    [Serializable()]
    public class FishingActivityObserverReport : Report
    {
        #region FIELDS
        private RelevantArea mRelevantArea;
        /// <summary>
        /// The three lists are independent; nothing here checks that discarded or undersized
        /// species also appear among the captured ones.
        /// </summary>
        private List<Specie> mCapturedSpecies;
        private List<Specie> mDiscardedSpecies;
        private List<Specie> mUndersizeSpecies;
        #endregion

        #region PROPERTIES

        public override ReportTypeEnum Type
        {
            get { return ReportTypeEnum.FishingActivityObserver; }
        }

        public override string TypeAsString
        {
            get { return Protocol.Model.Properties.Resources.StockOperationFishingActivityObserver; }
        }

        public RelevantArea RelevantArea
        {
            get { return mRelevantArea; }
            set { mRelevantArea = value; }
        }

        public List<Specie> CapturedSpecies
        {
            get { return mCapturedSpecies; }
            set { mCapturedSpecies = value; }
        }

        public List<Specie> DiscardedSpecies
        {
            get { return mDiscardedSpecies; }
            set { mDiscardedSpecies = value; }
        }

        public List<Specie> UndersizeSpecies
        {
            get { return mUndersizeSpecies; }
            set { mUndersizeSpecies = value; }
        }

        public override DateTime ActivityDateTimeUTC
        {
            get { return this.CreationDateTimeUTC; }
        }
        #endregion
    }
}
