/*
 * Holds one fishing-gear operation: which gear, where and when it happened, the fishing depth and
 * any gear problem. ID, Type and StockOperationID carry [XmlIgnore], so XML output holds only the
 * gear, the position and time, the depth and the problem. The gear and the position-and-time
 * objects are created with the instance, so a new operation reads them as non-null until a caller
 * assigns null.
 */
using System.Xml.Serialization;

namespace BELNETEC.LORVORIX.Protocol.Model;

[System.Serializable]
public class FishingGearOperation
{
    private GearOperationTypeEnum mType;
    private FishingGear mFishingGear = new FishingGear();
    private LatLongTime mLatLongTime = new LatLongTime();
    private int mID;
    private int mStockOperationID;
    private int mFishingDepthMeters;
    private GearProblemType mGearProblemType;
    [XmlIgnore]
    public int ID {
        get{ return mID;} 
        set {mID = value;} 
    }
    [XmlIgnore]
    public GearOperationTypeEnum Type 
    {
        get {return mType; }
        set { mType = value; }
    }
    [XmlIgnore]
    public int StockOperationID
    {
        get { return mStockOperationID; }
        set { mStockOperationID = value; }
    }
    public FishingGear FishingGear {
        get { return mFishingGear; }
        set { mFishingGear = value; }
    }
    public LatLongTime LatLongTime
    {
        get { return mLatLongTime; }
        set { mLatLongTime = value; }
    }
    public int FishingDepthMeters
    {
        get { return mFishingDepthMeters; }
        set { mFishingDepthMeters = value; }
    }
    public GearProblemType GearProblemType
    {
        get {return mGearProblemType;}
        set{mGearProblemType = value;}
    }
}
