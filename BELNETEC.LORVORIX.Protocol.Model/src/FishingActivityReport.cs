/*
 * Reports a stretch of fishing: markers, the vessel activity, a pair-fishing partner, a list of
 * FishingActivity entries and several species lists, including species found by automatic
 * detection. The Last* properties all derive from the final entry of FishingActivities and are
 * XML-ignored, so they read or write that entry directly and add nothing to XML.
 * ActivityDateTimeUTC takes the last entry's retrieve time, then its shot time, then the creation
 * time. Several fields carry OptionalField, so binary data written without them still
 * deserializes. Get-only members such as HasSpeciesAutoDetection are not written by XmlSerializer.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.Runtime.Serialization;
using System.ComponentModel;

namespace BELNETEC.LORVORIX.Protocol.Model
{
    [Serializable()]
    public class FishingActivityReport : Report
    {
        /// <summary>
        /// MinValue, which is also the DateTime default, marks the date as unset.
        /// </summary>
        private DateTime mDateTime = DateTime.MinValue;

        #region FIELDS
        private Boolean mLastReportMarker;
        private Boolean mInspectionMarker;
        private NorwegianStockSpecification mNorwegianStockType;
        private VesselActivity mVesselActivity;

        /// <summary>
        /// Carried only by binary serialization: its property is XML-ignored, while PartnerVessel
        /// is written to XML.
        /// </summary>
        private String mPartnerVesselRadioCallSign;

        /// <summary>
        /// OptionalField: binary data lacking this field deserializes with it left null. The same
        /// holds for the other OptionalField members below.
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        private PairFishingPartner mPartnersVessel;

        private List<FishingActivity> mFishingActivities;

        [OptionalField(VersionAdded = 3)]
        private String mCantarilhoLicense;

        [OptionalField(VersionAdded = 3)]
        private List<Specie> mSpeciesDiscarded;

        /// <summary>
        /// Especies a bordo no caitura/fim da descarga
        /// </summary>
        [OptionalField(VersionAdded = 4)]
        private List<Specie> mSpeciesOnBoard;

        /// <summary>
        /// Left without a value when absent from binary data, which HasSpeciesAutoDetection reads
        /// as no auto detection.
        /// </summary>
        [OptionalField(VersionAdded = 5)]
        private DateTime? mSpeciesDetectionDateTime;

        [OptionalField(VersionAdded = 5)]
        private List<Specie> mSpeciesAutoDetected;
        #endregion

        #region PROPERTIES
        public override ReportTypeEnum Type
        {
            get { return ReportTypeEnum.FishingActivity; }
        }

        public override string TypeAsString
        {
            get { return Protocol.Model.Properties.Resources.StockOperationFishing; }
        }

        public Boolean LastReportMarker
        {
            get{ return mLastReportMarker;}
            set{ mLastReportMarker = value;}
        }

        public Boolean InspectionMarker
        {
            get{ return mInspectionMarker;}
            set{ mInspectionMarker = value;}
        }

        public NorwegianStockSpecification NorwegianStockType
        {
            get { return mNorwegianStockType; }
            set { mNorwegianStockType = value; }
        }

        public VesselActivity VesselActivity
        {
            get{ return mVesselActivity;}
            set{ mVesselActivity = value;}
        }

        [XmlIgnore]
        public String PartnerVesselRadioCallSign
        {
            get { return mPartnerVesselRadioCallSign; }
            set { mPartnerVesselRadioCallSign = value; }
        }

        public PairFishingPartner PartnerVessel
        {
            get { return mPartnersVessel; }
            set { mPartnersVessel = value; }
        }

        public List<FishingActivity> FishingActivities
        {
            get { return mFishingActivities; }
            set { mFishingActivities = value; }
        }

        [XmlIgnore]
        public FishingActivity LastFishingActivity
        {
            get 
            { 
                // A null list and an empty list both give null, so users of the Last* properties
                // need only one null check. For example, with three entries this returns the one
                // at index 2.
                if(this.FishingActivities != null
                   && this.FishingActivities.Count > 0)
                {
                    return this.FishingActivities[this.FishingActivities.Count - 1];
                }
                else
                {
                    return null;
                }
            }
        }

        [XmlIgnore]
        public LatLongTime LastFishingActivityLatLonTime
        {
            get 
            {
                // Null when there is no last entry or it has no shot operation; the retrieve
                // operation is not consulted here.
                if(this.LastFishingActivity != null
                   && this.LastFishingActivity.GearShotOperation != null)
                {
                    return this.LastFishingActivity.GearShotOperation.LatLongTime;
                }
                else
                {
                    return null;
                }
            }
        }

        [XmlIgnore]
        public RelevantArea LastFishingActivityRelevantArea
        {
            get 
            { 
                if(this.LastFishingActivity != null)
                {
                    return this.LastFishingActivity.RelevantArea;
                }
                else
                {
                    return null;
                }
            }
            set
            {
                // With no entries, the value is not stored anywhere and reading it back gives
                // null.
                if(this.LastFishingActivity != null)
                {
                    this.LastFishingActivity.RelevantArea = value;
                }
            }
        }

        [XmlIgnore]
        public BindingList<Specie> LastFishingActivitySpecies
        {
            get 
            {
                if(this.LastFishingActivity != null &&
                   this.LastFishingActivity.Species != null)
                {
                    // BindingList wraps the existing list rather than copying it, so adds and
                    // removals through it change the last entry's Species. A new wrapper is built
                    // on each read.
                    return new BindingList<Specie>(this.LastFishingActivity.Species);
                }
                else
                {
                    return null;
                }
            }
            set
            {
            }
        }

        public List<Specie> SpeciesDiscarded
        {
            get
            {
                return this.mSpeciesDiscarded;
            }
            set
            {
                this.mSpeciesDiscarded = value;
            }
        }

        public DateTime DateTime
        {
            get { return mDateTime; }
            set { mDateTime = value; }
        }

        public String CantarilhoLicense
        {
            get
            {
                return this.mCantarilhoLicense;
            }
            set
            {
                this.mCantarilhoLicense = value;
            }
        }

        public List<Specie> SpeciesOnBoard
        {
            get
            {
                return this.mSpeciesOnBoard;
            }
            set
            {
                this.mSpeciesOnBoard = value;
            }
        }

        public override DateTime ActivityDateTimeUTC
        {
            get
            {
                // TimeUTC is a DateTime, so each ?. chain is null only when some link is missing.
                // An operation whose time was never filled still wins, with DateTime.MinValue. For
                // example, a last entry shot at 06:00 with no retrieve operation gives 06:00.
                if(this.LastFishingActivity?.GearRetrievedOperation?.LatLongTime?.TimeUTC != null)
                {
                    return this.LastFishingActivity.GearRetrievedOperation.LatLongTime.TimeUTC;
                }
                else if(this.LastFishingActivity?.GearShotOperation?.LatLongTime?.TimeUTC != null)
                {
                    return this.LastFishingActivity.GearShotOperation.LatLongTime.TimeUTC;
                }
                else
                {
                    // Reached when there are no entries, or when the last entry has neither
                    // operation with a position.
                    return this.CreationDateTimeUTC;
                }
            }
        }

        /// <summary>
        /// Date when auto detection caught species.
        ///
        /// This is only valid if HasSpeciesAutoDetection is true.
        /// Null if no species were detected for this report.
        /// </summary>
        public DateTime? SpeciesDetectionDateTime
        {
            get { return mSpeciesDetectionDateTime; }
            set { mSpeciesDetectionDateTime = value; }
        }

        /// <summary>
        /// Species detected automatically.
        /// 
        /// A manual fix can be applied to this if SpeciesDetectionDateTime isn't null.
        /// If it's null this must be empty.
        /// </summary>
        public List<Specie> SpeciesAutoDetected
        {
            // Null until assigned, including on reports read from binary data that lacks the
            // field.
            get { return mSpeciesAutoDetected; }
            set { mSpeciesAutoDetected = value; }
        }

        /// <summary>
        /// True if this report was submitted with species detected automatically.
        /// 
        /// Note that a detection with no species is still a valid report.
        /// This is equal to SpeciesDetectionDateTime.HasValue.
        /// </summary>
        public bool HasSpeciesAutoDetection => SpeciesDetectionDateTime.HasValue;
        #endregion
    }
}
