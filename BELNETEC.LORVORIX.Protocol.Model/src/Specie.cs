/*
 * Records one species entry of a catch: its FAO species, the quantities on board and still held in
 * the nets, the landed, discarded and retained amounts, and its processing, area and gear. Most
 * members are plain storage. The arithmetic members work only on the four on-board and in-net
 * quantities, which SumValues, MoveNetValuesToVessel, IgnoreNegativeQuantities and
 * MakeQuantitiesNegative add, shift, clamp or negate in place. HasCompatibleProperties treats a
 * missing value as matching anything, while AreTheSameSpecie compares each value through the
 * inherited helper or Equals. Size and discard state are turned into text from resource strings.
 */
using BELNETEC.LORVORIX.Protocol.Model.Base;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using BELNETEC.LORVORIX.Protocol.Model.Properties;

namespace BELNETEC.LORVORIX.Protocol.Model;

[System.Serializable]
public class Specie : DomainObject
{
    private FAOSpecie mFAOSpecie;
    private int mWeightOfFishKg;
    private int mNumberOfFish;
    private int mWeightHeldInNetsKg;
    private int mNumberHeldInNets;
    private RelevantArea mRelevantArea;
    private FishProcessing mFishProcessing;
    private bool mOperationMarker = false;
    private int mNumberOfPackingUnits;
    private FAOGearType mFAOGearType;
    private int mFishProcessingID;
    /// <summary>
    /// This multiplier converts landed weight into a live-weight equivalent; it starts at 1, so an
    /// unset factor leaves the landed weight unchanged.
    /// </summary>
    private float mWeigthConversionFactor = 1;
    private int mLandedOrTranshipedWeightKg;
    /// <summary>
    /// OptionalField lets binary streams written before such a field existed still be read; those
    /// streams simply supply no value for it.
    /// </summary>
    [OptionalField(VersionAdded = 2)]
    private int mLandedOrTranshipedNumberOfFish;
    [OptionalField(VersionAdded = 3)]
    private int mDiscardedWeightKg;
    [OptionalField(VersionAdded = 3)]
    private int mRetainedForReportWeightKg;
    private bool bait;

    [OptionalField(VersionAdded = 4)]
    private int mTotalProcessed = 0;

    [OptionalField(VersionAdded = 5)]
    private bool mIsBelowMinSize = false;

    [OptionalField(VersionAdded = 5)]
    private int mDiscardedNumberOfFish;

    [OptionalField(VersionAdded = 5)]
    private bool mWasDiscardedAlive = true;

    [OptionalField(VersionAdded = 5)]
    private DiscardReason mDiscardReason;

    [OptionalField(VersionAdded = 6)]
    private int mSplitWeightOnBoard;

    public FAOSpecie FAOSpecie
    {
        get { return mFAOSpecie; }
        set { mFAOSpecie = value; }
    }
    [XmlIgnore]
    public string SpecieName {
        get { 
            if (FAOSpecie != null) return FAOSpecie.NameOrScientificName;
            return ""; }
    }
    public int WeightOfFishKg
    {
        get { return mWeightOfFishKg; }
        set { mWeightOfFishKg = value; }
    }
    public int NumberOfFish
    {
        get { return mNumberOfFish; }
        set { mNumberOfFish = value; }
    }
    public int WeightHeldInNetsKg
    {
        get { return mWeightHeldInNetsKg; }
        set { mWeightHeldInNetsKg = value; }
    }

    public int NumberHeldInNets
    {
        get { return mNumberHeldInNets; }
        set { mNumberHeldInNets = value; }
    }

    public int DiscardedWeightKg
    {
        get { return mDiscardedWeightKg; }
        set { mDiscardedWeightKg = value; }
    }

    public int DiscardedNumberOfFish
    {
        get { return mDiscardedNumberOfFish; }
        set { mDiscardedNumberOfFish = value; }
    }

    public int RetainedForReportWeightKg
    {
        get { return mRetainedForReportWeightKg; }
        set { mRetainedForReportWeightKg = value; }
    }

    public RelevantArea RelevantArea
    {
        get { return mRelevantArea; }
        set { mRelevantArea = value; }
    }
    public FishProcessing FishProcessing
    {
        get { return mFishProcessing; }
        set { mFishProcessing = value; }
    }

    /// <summary>
    /// Unlike the quantity properties, this flag raises a change notification, only when the value
    /// differs, and it is not written to XML.
    /// </summary>
    [XmlIgnore]
    public bool OperationMarker
    {
        get { return mOperationMarker; }
        set
        {
            if(value != mOperationMarker)
            {
                mOperationMarker = value;
                OnPropertyChanged("OperationMarker");
            }
        }
    }
    /// <summary>
    /// Sum of on-board and in-net weight; for example, 120 kg aboard plus 30 kg in the nets gives
    /// 150.
    /// </summary>
    [XmlIgnore]
    public int WeightOfFishTotalKg
    {
        get { return mWeightOfFishKg + mWeightHeldInNetsKg; }
    }
    [XmlIgnore]
    public int NumberOfFishTotal
    {
        get { return mNumberOfFish + mNumberHeldInNets; }
    }

    public int NumberOfPackingUnits
    {
        get { return mNumberOfPackingUnits; }
        set { mNumberOfPackingUnits = value; }
    }

    public FAOGearType FAOGearType
    {
        get { return mFAOGearType; }
        set { mFAOGearType = value; }
    }
    /// <summary>
    /// Checks only the four on-board and in-net quantities, so an entry that has only landed,
    /// discarded or retained amounts still reports true.
    /// </summary>
    public bool HasNoFish
    {
        get
        {
            return ((mNumberHeldInNets == 0)
                && (mNumberOfFish == 0)
                && (mWeightHeldInNetsKg == 0)
                && (mWeightOfFishKg == 0));
        }
    }
    public bool HasAnyNegativeQuantity
    {
        get
        {
            return ((mNumberHeldInNets < 0)
                || (mNumberOfFish < 0)
                || (mWeightHeldInNetsKg < 0)
                || (mWeightOfFishKg < 0));
        }
    }

    public int FishProcessingID
    {
        get { return mFishProcessingID; }
        set { mFishProcessingID = value; }
    }

    public float WeigthConversionFactor
    {
        get { return mWeigthConversionFactor; }
        set { mWeigthConversionFactor = value; }
    }

    public int LandedOrTranshipedWeightKg
    {
        get { return mLandedOrTranshipedWeightKg; }
        set { mLandedOrTranshipedWeightKg = value; }
    }

    public int LandedOrTranshipedNumberOfFish
    {
        get { return mLandedOrTranshipedNumberOfFish; }
        set { mLandedOrTranshipedNumberOfFish = value; }
    }
    /// <summary>
    /// Landed weight times the conversion factor, rounded with midpoints going to the even
    /// neighbour: 100 kg at 1.5 gives 150, and 3 kg at 1.5 gives 4.5, which becomes 4.
    /// </summary>
    public int LandedEquivalentLiveWeight
    {
        get { return (int) System.Math.Round(LandedOrTranshipedWeightKg * WeigthConversionFactor); }
    }
    [XmlIgnore]
    public bool IsBait
    {
        get { return bait; }
        set { bait = value; }
    }
    [XmlIgnore]
    public int TotalProcessed
    {
        get { return mTotalProcessed; }
        set { mTotalProcessed = value; }
    }
    [XmlIgnore]
    public int AvgWeightPerPackingUnitKg
    {
        get { return this.FishProcessing?.AvgWeightPerPackingUnitKg ?? 0; }
    }
    public bool IsBelowMinSize
    {
        get { return mIsBelowMinSize; }
        set { mIsBelowMinSize = value; }
    }
    
    public string SizeAsString
    {
        get { return SizeToString(this.IsBelowMinSize); }
    }

    public bool WasDiscardedAlive
    {
        get { return mWasDiscardedAlive; }
        set { mWasDiscardedAlive = value; }
    }

    public string DiscardStateAsString
    {
        // Empty unless something was discarded by weight, so a discard recorded only as a number
        // of fish shows no state.
        get => DiscardedWeightKg > 0 ? DiscardStateToString(WasDiscardedAlive) : "";
    }
    public DiscardReason DiscardReason
    {
        get { return mDiscardReason; }
        set { mDiscardReason = value; }
    }

    public string DiscardReasonAsString
    {
        get { return DiscardedWeightKg > 0 && this.DiscardReason != null ? this.DiscardReason.ToString() : ""; }
    }

    public int SplitWeightOnBoard
    {
        get { return mSplitWeightOnBoard; }
        set { mSplitWeightOnBoard = value; }
    }

    public override string ToString()
    {
        // Shows the total weight with a Kg suffix when it is positive and otherwise the total
        // count, giving for example "code (150Kg)" or "code (12)".
        return this.FAOSpecie.AlphaCode + " (" + (this.WeightOfFishTotalKg > 0 ? this.WeightOfFishTotalKg.ToString() + "Kg" : this.NumberOfFishTotal.ToString()) + ")";
    }
    /// <summary>
    /// Adds the other entry's four on-board and in-net quantities scaled by signal, so 1 adds and
    /// -1 subtracts. For example, 100 kg in the nets minus 30 kg from the other entry leaves 70. No
    /// other field changes.
    /// </summary>
    public void SumValues(Specie specie, int signal)
    {
        this.mNumberHeldInNets += specie.mNumberHeldInNets * signal;
        this.mNumberOfFish += specie.mNumberOfFish * signal;
        this.mWeightHeldInNetsKg += specie.mWeightHeldInNetsKg * signal;
        this.mWeightOfFishKg += specie.mWeightOfFishKg * signal;
    }
    /// <summary>
    /// Folds the in-net amounts into the on-board ones and zeroes the nets, keeping the totals: 80
    /// kg aboard and 20 kg in the nets become 100 kg aboard and 0 in the nets.
    /// </summary>
    public void MoveNetValuesToVessel()
    {
        this.mWeightOfFishKg += this.mWeightHeldInNetsKg;
        this.mWeightHeldInNetsKg = 0;
        this.mNumberOfFish += this.mNumberHeldInNets;
        this.mNumberHeldInNets = 0;
    }
    /// <summary>
    /// Raises each of the four quantities to at least zero, so a weight left at -15 kg after
    /// subtractions becomes 0.
    /// </summary>
    public void IgnoreNegativeQuantities()
    {
        this.mWeightOfFishKg = System.Math.Max(0,this.mWeightOfFishKg);
        this.mWeightHeldInNetsKg = System.Math.Max(0, this.mWeightHeldInNetsKg);
        this.mNumberOfFish = System.Math.Max(0, this.mNumberOfFish);
        this.mNumberHeldInNets = System.Math.Max(0, this.mNumberHeldInNets);
    }
   
    public bool HasCompatibleProperties(Specie otherSpecie,bool ignoreRelevantArea, bool ignoreFAOGearType, bool ignoreFishProcessing)
    {
        // A null value on either side counts as a match for every criterion here, so entries are
        // incompatible only when two present values differ.
        if (this.FAOSpecie != null && otherSpecie.FAOSpecie != null && this.FAOSpecie.ID != otherSpecie.FAOSpecie.ID)
        {
            return false;
        }
        if (!ignoreRelevantArea && this.RelevantArea != null && otherSpecie.RelevantArea != null && !this.RelevantArea.Equals(otherSpecie.RelevantArea))
        {
            return false;
        }
        if (!ignoreFAOGearType && this.FAOGearType != null && otherSpecie.FAOGearType != null && this.FAOGearType.ID != otherSpecie.FAOGearType.ID)
        {
            return false;
        }
        if (!ignoreFishProcessing && this.FishProcessing != null && otherSpecie.FishProcessing != null)
        {
            // Two nonzero processing IDs are compared directly. When either ID is 0, the four
            // processing types are compared by ID instead, but only if all eight are present;
            // otherwise the pair passes.
            if (this.FishProcessing.ID != 0 && otherSpecie.FishProcessing.ID != 0 && this.FishProcessing.ID != otherSpecie.FishProcessing.ID)
            {
                return false;
            }
            else if (this.FishProcessing.ID == 0 || otherSpecie.FishProcessing.ID == 0)
            {
                if (this.FishProcessing.FishFreshnessType != null && this.FishProcessing.FishPackagingType != null && this.FishProcessing.FishPresentationType != null
                    && this.FishProcessing.FishStateOfPreservationType != null && otherSpecie.FishProcessing.FishFreshnessType != null
                    && otherSpecie.FishProcessing.FishPackagingType != null && otherSpecie.FishProcessing.FishPresentationType != null
                    && otherSpecie.FishProcessing.FishStateOfPreservationType != null)

                    if (this.FishProcessing.FishFreshnessType.ID != otherSpecie.FishProcessing.FishFreshnessType.ID || this.FishProcessing.FishPackagingType.ID != otherSpecie.FishProcessing.FishPackagingType.ID
                        || this.FishProcessing.FishPresentationType.ID != otherSpecie.FishProcessing.FishPresentationType.ID || this.FishProcessing.FishStateOfPreservationType.ID != otherSpecie.FishProcessing.FishStateOfPreservationType.ID)
                    {
                        return false;
                    }
            }
        }

        return true;
    }

    public void MakeQuantitiesNegative()
    {
        // Negates the four quantities in place, so applying SumValues with signal 1 to a negated
        // copy has the same effect as signal -1 with the original.
        mWeightOfFishKg = mWeightOfFishKg * -1;
        mWeightHeldInNetsKg = mWeightHeldInNetsKg * -1;
        mNumberOfFish = mNumberOfFish * -1;
        mNumberHeldInNets = mNumberHeldInNets * -1;
    }

    public static bool AreTheSameSpecie(Specie s1, Specie s2)
    {
        // A missing entry never matches: either argument being null gives false, and identical
        // references give true without further checks.
        if (s1 == null || s2 == null)
        {
            return false;
        }
        if (s1 == s2)
        {
            return true;
        }

        if (!AreTheSameDomainObject(s1.FAOSpecie, s2.FAOSpecie)) return false;

        // The area is checked from each side in turn, so whichever entry has an area, its Equals
        // decides; when both areas are null, this check passes.
        if (s1.RelevantArea != null && !s1.RelevantArea.Equals(s2.RelevantArea)) return false;

        if (s2.RelevantArea != null && !s2.RelevantArea.Equals(s1.RelevantArea)) return false;

        if (!AreTheSameDomainObject(s1.FAOGearType, s2.FAOGearType)) return false;

        if (!AreTheSameDomainObject(s1.FishProcessing, s2.FishProcessing)) return false;

        return true;
    }
    /// <summary>
    /// Returns one of two resource strings chosen by the flag; SizeAsString and
    /// DiscardStateAsString both get their text through these helpers.
    /// </summary>
    public static string SizeToString(bool isBelowMinSize)
    {
        if (isBelowMinSize)
            return Resources.BMSDescription;
        return Resources.LSCDescription;
    }

    public static string DiscardStateToString(bool isAlive)
    {
        if (isAlive)
            return Resources.ALIDescription;
        return Resources.DEADescription;
    }
}
