/*
 * Shared gear description that does not derive from DomainObject and keeps its own ID, name and
 * deleted flag. It records the FAO gear type, the trawl type and a set of counts and sizes
 * covering nets, hooks and the gear as a whole. ToString builds a label from the name and gear
 * type, but only when a type is set.
 */
using System;
using System.Xml.Serialization;

namespace BELNETEC.LORVORIX.Protocol.Model
{
    #region FishingGear Shared Version
    [Serializable()]
    public class FishingGear
    {
        /// <summary>
        /// Backs ID. XmlIgnore on that property means XmlSerializer output omits the identifier, as
        /// it also omits Name and Deleted.
        /// </summary>
        private int mID;
        private string mName;
        private bool mDeleted;
        private int mMeshSizeMillimetres;
        private int mCapacity;
        private int mAverageNetLengthMeters;
        private int mAverageNetHeightMeters;
        private FAOGearType mType;
        private bool mIsGillnet;
        private int mNumberOfNets;
        private int mNumberOfFleets;
        /// <summary>
        /// Quantity and total length are optional fields: binary streams written before they
        /// existed still deserialize, leaving both at 0.
        /// </summary>
        [System.Runtime.Serialization.OptionalField(VersionAdded = 2)]
        private int mQuantityOfGear;
        [System.Runtime.Serialization.OptionalField(VersionAdded = 2)]
        private int mTotalLengthOfGear;
        private GearTrawlType mTrawlType;
        private int mAverageNumberOfHooks;

        /// <summary>
        /// Identifier of the FishingGear in the database
        /// </summary>
        [XmlIgnore]
        public int ID
        {
            get { return mID; }
            set { mID = value; }
        }

        /// <summary>
        /// Name of the FishingGear
        /// </summary>
        [XmlIgnore]
        public string Name
        {
            get { return mName; }
            set { mName = value; }
        }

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
        /// ToString reads this for the alpha code and the Portuguese name; when it is null the
        /// whole label is empty.
        /// </summary>
        public FAOGearType Type
        {
            get { return mType; }
            set { mType = value; }
        }

        /// <summary>
        /// Size of a mesh in millimetres
        /// </summary>
        public int MeshSizeMillimetres
        {
            get { return mMeshSizeMillimetres; }
            set { mMeshSizeMillimetres = value; }
        }
  
        /// <summary>
        /// These counts and sizes are stored as given, with no check against zero or negative
        /// values.
        /// </summary>
        public int Capacity
        {
            get { return mCapacity; }
            set { mCapacity = value; }
        }

        public int AverageNumberOfHooks
        {
            get { return mAverageNumberOfHooks; }
            set { mAverageNumberOfHooks = value; }
        }

        /// <summary>
        /// Net length in meters
        /// </summary>
        public int AverageNetLengthMeters
        {
            get { return mAverageNetLengthMeters; }
            set { mAverageNetLengthMeters = value; }
        }

        /// <summary>
        /// Net Height in meters
        /// </summary>
        public int AverageNetHeightMeters
        {
            get { return mAverageNetHeightMeters; }
            set { mAverageNetHeightMeters = value; }
        }

        /// <summary>
        /// is Gillnet
        /// </summary>
        public bool IsGillnet
        {
            get { return mIsGillnet; }
            set { mIsGillnet = value; }
        }
        
        /// <summary>
        /// Number of nets
        /// </summary>
        public int NumberOfNets
        {
            get { return mNumberOfNets; }
            set { mNumberOfNets = value; }
        }
     
        public int NumberOfFleets
        {
            get { return mNumberOfFleets; }
            set { mNumberOfFleets = value; }
        }

        public GearTrawlType TrawlType
        {
            get { return mTrawlType; }
            set { mTrawlType = value; }
        }
        
        public int QuantityOfGear
        {
            get { return mQuantityOfGear; }
            set { mQuantityOfGear = value; }
        }

        public int TotalLengthOfGear
        {
            get { return mTotalLengthOfGear; }
            set { mTotalLengthOfGear = value; }
        }

        #region Object related members
        public override string ToString()
        {
            // The label uses Name_PT directly instead of the culture-dependent Name, so it reads
            // the same under every UI culture. A gear with no Type gives "" even if it has a name,
            // and a null name leaves the label starting with " - ".
            if (this.mType != null)
                return this.mName + " - " + this.mType.AlphaCode + " (" + this.mType.Name_PT + ")";
            else
                return "";
        }
        #endregion
    }
    #endregion
}
