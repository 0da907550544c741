using System;
using System.Xml.Serialization;

namespace BELNETEC.LORVORIX.Protocol.Model
{
    /// <summary>
    /// This entity is the abstract representation of a report destination for Landing, Trip resume and Sale Notes
    /// based on the <see cref="RelevantArea"/> associated data.
    /// </summary>
    [Serializable]
    public class ReportDestinationEntity : BELNETEC.LORVORIX.Protocol.Model.Base.DomainObject
    {
        // explicit marker IDs to fix the problem for the logic when dealing for data set when deferring rules as teh area change
        public const int NORWAY = 21;
        /// <summary>
        /// Fixed entity IDs that other logic tests against directly; stored data depends on them
        /// staying the same.
        /// </summary>
        public const int PORTUGAL = 28;
        public const int NAFO = 31;
        public const int NEAFC = 32;

        // custom ID member to act as the report destination operation connector
        /// <summary>
        /// Gets or Sets the ID of the entity grouping partner (abstraction of the usefulness).
        /// </summary>
        public int GroupID { get { return this.mGroupID; } set { this.mGroupID = value; } }
        private int mGroupID;

        /// <summary>
        /// Hides the base ID with new, so code that goes through a DomainObject reference reaches
        /// the base property directly.
        /// </summary>
        public new int ID 
        { 
            get { return base.ID; }
            set { base.ID = value; }
        }

        /// <summary>
        /// The localized name is looked up by property name, which relies on the Name_PT, Name_EN
        /// and Name_FR properties keeping those names.
        /// </summary>
        public string Name { get { return GetStringPropertyForCurrentUICulture("Name"); } }

        public string Code { get { return this.mCode; } set { this.mCode = value; } }
        private string mCode;

        /// <summary>
        /// OptionalField lets binary deserialization accept older data without this field, leaving
        /// it null.
        /// </summary>
        [System.Runtime.Serialization.OptionalField]
        private string mName_PT;
        [XmlIgnore]
        public string Name_PT
        {
            get { return mName_PT; }
            set { mName_PT = value; }
        }

        [System.Runtime.Serialization.OptionalField]
        private string mName_EN;
        [XmlIgnore]
        public string Name_EN
        {
            get { return mName_EN; }
            set { mName_EN = value; }
        }

        [System.Runtime.Serialization.OptionalField(VersionAdded = 2)]
        private string mName_FR;

        [XmlIgnore]
        public string Name_FR
        {
            get { return mName_FR; }
            set { mName_FR = value; }
        }
        
        /// <summary>
        /// ToString implementer
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Provides a good HashCode
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // The ID serves as the hash, matching Equals, which compares IDs of the exact same
            // type.
            return this.ID;
        }

        /// <summary>
        /// Compares this entity to another of the same type, for the sake of quickly implementing
        /// some comparing-based logic like satistical report area available given an other one that was already
        /// used.
        /// </summary>
        /// <param name="obj">the other object to be  compared</param>
        /// <returns>true if they are the same; false otherwise</returns>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            // A subclass instance with the same ID does not count as equal.
            if (obj.GetType() != this.GetType())
                return false;

            return ((ReportDestinationEntity)obj).ID == this.ID;
        }
    }
}
