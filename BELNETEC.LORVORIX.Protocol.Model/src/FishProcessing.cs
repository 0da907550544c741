/*
 * Describes one way of processing catch. It holds a name, a deletion flag, four optional lookup
 * references (freshness, preservation, presentation and packaging) and two weights per packing
 * unit. ToString turns the name and whichever lookups are set into a one-line label, shortening
 * long descriptions.
 */
using System;
using BELNETEC.LORVORIX.Protocol.Model.Base;
using System.Xml.Serialization;

namespace BELNETEC.LORVORIX.Protocol.Model
{
    [Serializable()]
    public class FishProcessing : DomainObject
    {
        #region Properties

        private string mName;
        /// <summary>
        /// Status - Deleted when true
        /// </summary>
        [XmlIgnore]
        public bool Deleted
        {
            get { return mDeleted; }
            set { mDeleted = value; }
        }

        /// <summary>
        /// Like Deleted, this is excluded from XML serialization, so XML output of this class's own
        /// members carries only the four lookups and the two weights.
        /// </summary>
        [XmlIgnore]
        public string Name
        {
            get { return mName; }
            set { mName = value; }
        }
        #endregion

        private bool mDeleted;
        private FishFreshnessCategory mFishFreshnessType;
        private FishPreservationState mFishStateOfPreservationType;
        private FishPresentationType mFishPresentationType;
        private FishPackagingType mFishPackagingType;
        private int _avgWeightPerPackingUnitKg;
        /// <summary>
        /// Older binary streams that lack the tare weight still deserialize, leaving it at 0.
        /// </summary>
        [System.Runtime.Serialization.OptionalField(VersionAdded = 2)]
        private int _packageTareWeightInKg;

        #region Freshness / State of preservation / Presenatation / Packaging
        public FishFreshnessCategory FishFreshnessType
        {
            get { return mFishFreshnessType; }
            set { mFishFreshnessType = value; }
        }
        public FishPreservationState FishStateOfPreservationType
        {
            get { return mFishStateOfPreservationType; }
            set{mFishStateOfPreservationType = value;}
        }
        public FishPresentationType FishPresentationType
        {
            get { return mFishPresentationType; }
            set{mFishPresentationType = value;}
        }
        public FishPackagingType FishPackagingType
        {
            get { return mFishPackagingType; }
            set{mFishPackagingType = value;}
        }
        #endregion

        /// <summary>
        /// Holds whole kilograms only; a fractional weight cannot be stored in this int.
        /// </summary>
        public int AvgWeightPerPackingUnitKg
        {
            get { return _avgWeightPerPackingUnitKg; }
            set { _avgWeightPerPackingUnitKg = value; }
        }

        public int PackageTareWeightInKg
        {
            get { return _packageTareWeightInKg; }
            set { _packageTareWeightInKg = value; }
        }

        #region ToString

        /// <summary>
        /// Each lookup that is set and has a non-null Description adds "Code-Description", with " /
        /// " in front of every part except freshness. A missing lookup, or one with a null
        /// Description, is skipped. Descriptions longer than 20 characters become their first 17
        /// plus "...": a 25-character text is cut to 17 characters + "...", while a 20-character
        /// one is kept whole. When freshness is absent the separator of the next part stays, giving
        /// "Name:  / ...". A null name leaves the label starting with ": ".
        /// </summary>
        public override string ToString()
        {
            return this.mName + ": " +
                (null == mFishFreshnessType || null == mFishFreshnessType.Description ? string.Empty : mFishFreshnessType.Code + "-" + (mFishFreshnessType.Description.Length > 20? mFishFreshnessType.Description.Substring(0, 17) + "...": mFishFreshnessType.Description)) +
                (null == mFishStateOfPreservationType || null == mFishStateOfPreservationType.Description ? string.Empty : " / " + mFishStateOfPreservationType.Code + "-" + (mFishStateOfPreservationType.Description.Length > 20? mFishStateOfPreservationType.Description.Substring(0, 17) + "...": mFishStateOfPreservationType.Description)) +
                (null == mFishPresentationType || null == mFishPresentationType.Description? string.Empty : " / " + mFishPresentationType.Code + "-" + (mFishPresentationType.Description.Length > 20? mFishPresentationType.Description.Substring(0, 17) + "...": mFishPresentationType.Description)) +
                (null == mFishPackagingType || null == mFishPackagingType.Description ? string.Empty : " / " + mFishPackagingType.Code + "-" + (mFishPackagingType.Description.Length > 20? mFishPackagingType.Description.Substring(0, 17) + "...": mFishPackagingType.Description));
        }
        #endregion ToString
    }
}
