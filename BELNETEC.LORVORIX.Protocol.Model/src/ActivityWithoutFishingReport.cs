using System;
using System.Xml.Serialization;

namespace BELNETEC.LORVORIX.Protocol.Model
{
    /// <summary>
    /// The activity without fishing report
    /// </summary>
    [Serializable]
    public class ActivityWithoutFishingReport : Report
    {
        #region class-only attributes

        private bool mLastReportMarker;
        private bool mInspectionMarker;
        private VesselActivity mVesselActivity;
        private string mPartnerVesselRadioCallSign;

        /// <summary>
        /// OptionalField lets older binary data without a partner vessel deserialize, leaving it
        /// null.
        /// </summary>
        [System.Runtime.Serialization.OptionalField(VersionAdded = 2)]
        private PairFishingPartner mPartnerVessel;
        private RelevantArea mRelevantArea;

        #endregion class-only attributes

        #region overrides for properties on base object
        
        /// <summary>
        /// Reports the type of object as an enum
        /// </summary>
        public override ReportTypeEnum Type
        {
            get
            {
                return ReportTypeEnum.ActivityWithoutFishing;
            }
        }

        /// <summary>
        /// This changes the report type for the string version of it
        /// </summary>
        public override string TypeAsString
        {
            get
            {
                return Properties.Resources.StockOperationActivityWithoutFishing;
            }
        }

        #endregion overrides for properties on base object

        #region class-only properties

        /// <summary>
        /// Last report marker
        /// </summary>
        public bool LastReportMarker
        {
            get { return mLastReportMarker; }
            set { mLastReportMarker = value; }
        }

        /// <summary>
        /// Inspection marker
        /// </summary>
        public bool InspectionMarker
        {
            get { return mInspectionMarker; }
            set { mInspectionMarker = value; }
        }

        /// <summary>
        /// Activity of the vessel while not fishing
        /// </summary>
        public VesselActivity VesselActivity
        {
            get { return mVesselActivity; }
            set { mVesselActivity = value; }
        }

        /// <summary>
        /// Left out of XML; the partner's call sign is carried by PartnerVessel instead.
        /// </summary>
        [XmlIgnore]
        public string PartnerVesselRadioCallSign
        {
            get { return mPartnerVesselRadioCallSign; }
            set { mPartnerVesselRadioCallSign = value; }
        }

        public PairFishingPartner PartnerVessel
        {
            get { return mPartnerVessel; }
            set { mPartnerVessel = value; }
        }

        public RelevantArea RelevantArea
        {
            get { return mRelevantArea; }
            set { mRelevantArea = value; }
        }

        public DateTime DateTime
        {
            get { return mDateTime; }
            set { mDateTime = value; }
        }

        /// <summary>
        /// Inner instance of the date and time
        /// </summary>
        private DateTime mDateTime = DateTime.MinValue;

        /// <summary>
        /// Returns the value of <see cref="DateTime"/>
        /// </summary>
        public override DateTime ActivityDateTimeUTC
        {
            // An unset report reports DateTime.MinValue as its activity time; there is no UTC
            // conversion here, so the value must already be UTC.
            get { return DateTime; }
        }

        #endregion class-only properties
    }
}
