/*
 * Holds an observer's full report: the area, the captured, discarded and undersized species, the
 * directed FAO species, the gear, the fish processing type, approval flags, apparent
 * infringements, the observer's name and free text. All members are plain stored values with no
 * logic linking them. The type is Observer and the activity time is the creation time.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using BELNETEC.LORVORIX.Protocol.Model.ItemTypes;

namespace BELNETEC.LORVORIX.Protocol.Model
{
	[Serializable()]
	public class ObserverReport : Report
	{
        #region FIELDS
        private RelevantArea mRelevantArea;
        /// <summary>
        /// The species lists start null and are independent; nothing here requires discarded or
        /// undersized species to be among the captured ones.
        /// </summary>
        private List<Specie> mCapturedSpecies;
        private List<Specie> mDiscardedSpecies;
        private List<Specie> mUndersizeSpecies;
        /// <summary>
        /// FAO species, unlike the Specie lists above, so directed species are kept in a separate
        /// type and list.
        /// </summary>
        private List<FAOSpecie> mDirectedSpecies;
        private FishingGear mFishingGear;
        private BasicFishProcessingType mBasicFishProcessingType;
        /// <summary>
        /// The booleans default to false, so a report where they were never set reads as not
        /// approved and without apparent infringements.
        /// </summary>
        private Boolean mLogBookApproved;
        private Boolean mReportsApproved;
        private Boolean mHasApparentInfringements;
        private String mObserverName;
		/// <summary>
		/// Plain text that is neither checked nor trimmed here.
		/// </summary>
		private String mFreeText;

		#endregion

		#region PROPERTIES
        public override ReportTypeEnum Type
        {
            get { return ReportTypeEnum.Observer; }
        }

        public override string TypeAsString
        {
            get { return Protocol.Model.Properties.Resources.StockOperationObserver; }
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

        /// <summary>
        /// Directed species
        /// </summary>
        public List<FAOSpecie> DirectedSpecies
        {
            get { return mDirectedSpecies; }
            set { mDirectedSpecies = value; }
        }

        /// <summary>
        /// Fishing gear
        /// </summary>
        public FishingGear FishingGear
        {
            get { return mFishingGear; }
            set { mFishingGear = value; }
        }

        public Boolean LogBookApproved
        {
            get { return mLogBookApproved; }
            set { mLogBookApproved = value; }
        }

        public BasicFishProcessingType BasicFishProcessingType
        {
            get { return mBasicFishProcessingType; }
            set { mBasicFishProcessingType = value; }
        }

        public Boolean ReportsApproved
        {
            get { return mReportsApproved; }
            set { mReportsApproved = value; }
        }

        public Boolean HasApparentInfringements
        {
            get { return mHasApparentInfringements; }
            set { mHasApparentInfringements = value; }
        }

        public string ObserverName
        {
            get { return mObserverName; }
            set { mObserverName = value; }
        }

		public string FreeText
		{
			get { return mFreeText; }
			set { mFreeText = value; }
		}
        #endregion

		#region OVERRIDES

		/// <summary>
		/// Uses the creation time because the report stores no time of its own.
		/// </summary>
		public override DateTime ActivityDateTimeUTC
        {
            get { return this.CreationDateTimeUTC; }
        }
        #endregion
    }
}
