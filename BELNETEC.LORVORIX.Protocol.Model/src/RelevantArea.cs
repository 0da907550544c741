using System;
using System.Collections.Generic;
using BELNETEC.LORVORIX.Protocol.Model;
using BELNETEC.LORVORIX.Protocol.Model.Properties;
using System.Xml.Serialization;

namespace BELNETEC.LORVORIX.Protocol.Model
{
    /// <summary>
    /// Basic area on which a receipient entity is based on.
    /// 
    /// Report destinations are based on a <see cref="ReportDestinationEntity"/> which is based on a 
    /// <see cref="RelevantArea"/>
    /// </summary>
    [Serializable]
    public class RelevantArea : BELNETEC.LORVORIX.Protocol.Model.Base.DomainObject, IEquatable<RelevantArea>
    {
        /// <summary>
        /// Marks a sub-area as unset; the ID setters below clear that sub-area when given this
        /// value.
        /// </summary>
        public const int NullValue = -1;

        // boolean flags about whether each concept is set or not
        private bool hasFRO = false;

        private bool hasEFZ = false;

        private bool hasSR = false;

        private bool hasECZ = false;

        // extra overall side data container
        private int idFRO = -1;

        private int idEFZ = -1;

        private int idSR = -1;

        private int idECZ = -1;

        // flags whether some entity area was defined
        [XmlIgnore]
        public bool HasFRO
        {
            get
            {
                return hasFRO;
            }
            set
            {
                hasFRO = value;
                // Clearing the flag also resets that sub-area's ID, code and name; setting it true
                // leaves them as they are.
                if (!value)
                    CleanFRO();
            }
        }

        [XmlIgnore]
        public bool HasEffortZone
        {
            get
            {
                return hasEFZ;
            }
            set
            {
                hasEFZ = value;
                if (!value)
                    CleanEFZ();
            }
        }

        [XmlIgnore]
        public bool HasStatisticalRectangle
        {
            get
            {
                return hasSR;
            }
            set
            {
                hasSR = value;
                if (!value)
                    CleanSR();
            }
        }

        [XmlIgnore]
        public bool HasEconomicalZone
        {
            get
            {
                return hasECZ;
            }
            set
            {
                hasECZ = value;
                if (!value)
                    CleanECZ();
            }
        }

        [XmlIgnore]
        public bool HasAnyArea
        {
            get
            {
                // True when at least one of the four sub-areas is set.
                return HasEconomicalZone || HasEffortZone || HasFRO || HasStatisticalRectangle;
            }
        }

        /// <summary>
        /// Get the relevant area types defined so who uses this does not have to use its own logic anymore
        /// to know which concepts are being used
        /// </summary>
        public RelevantAreaTypeEnum RelevantAreaTypesDefined
        {
            get
            {
                RelevantAreaTypeEnum result = RelevantAreaTypeEnum.None;
                if (this.HasFRO)
                    result |= RelevantAreaTypeEnum.FRO;
                if (this.HasEffortZone)
                    result |= RelevantAreaTypeEnum.EffortZone;
                if (this.HasStatisticalRectangle)
                    result |= RelevantAreaTypeEnum.StatisticalRectangle;
                if (this.HasEconomicalZone)
                    result |= RelevantAreaTypeEnum.EconomicZone;
                return result;
            }
        }

        /// <summary>
        /// The ID is used as a operation's (report) group (connector) so it can accept more then one artea and
        /// also not being multi-selectable
        /// </summary>
        [XmlIgnore]
        public override int ID
        {
            get
            {
                // The ID is computed from the sub-areas, and the empty setter throws away assigned
                // values, so IDs read from storage do not stick.
                return GetSubAreasConcatID();
            }
            set { }
        }

        /// <summary>
        /// FRO ID setter and getter
        /// </summary>
        public int FROID
        {
            get
            {
                return idFRO;
            }
            set
            {
                idFRO = value;
                // Giving a real ID sets the flag but leaves the code and name alone; giving
                // NullValue clears them.
                if (value == NullValue)
                    CleanFRO();
                else
                    hasFRO = true;
            }
        }

        /// <summary>
        /// Effort Zone ID setter and getter
        /// </summary>
        public int EffortZoneID
        {
            get
            {
                return idEFZ;
            }
            set
            {
                idEFZ = value;
                if (value == NullValue)
                    CleanEFZ();
                else
                    hasEFZ = true;
            }
        }

        /// <summary>
        /// Statistical Rectangle ID setter and getter
        /// </summary>
        public int StatisticalRectangleID
        {
            get
            {
                return idSR;
            }
            set
            {
                idSR = value;
                if (value == NullValue)
                    CleanSR();
                else
                    hasSR = true;
            }
        }

        /// <summary>
        /// Economical Zone ID setter and getter
        /// </summary>
        public int EconomicalZoneID
        {
            get
            {
                return idECZ;
            }
            set
            {
                idECZ = value;
                if (value == NullValue)
                    CleanECZ();
                else
                    hasECZ = true;
            }
        }
        
        [XmlIgnore]
        public int FROParentID { get; set; }

        /// <summary>
        /// Unlike the other parent IDs, this parent is an object and is serialized.
        /// </summary>
        public RelevantArea FROParentArea { get; set; }

        [XmlIgnore]
        public int EffortZoneParentID { get; set; }

        [XmlIgnore]
        public int StatisticalRectangleParentID { get; set; }

        [XmlIgnore]
        public int EconomicalZoneParentID { get; set; }

        public string FROCode { get; set; }

        public string FROFaoCode { get; set; }

        public string EffortZoneCode { get; set; }

        public string StatisticalRectangleCode { get; set; }

        public string EconomicalZoneCode { get; set; }

        public string FROName { get; set; }

        public string EffortZoneName { get; set; }

        [XmlIgnore]
        public string StatisticalRectangleName { get; set; }

        public string EconomicalZoneName { get; set; }


        /// <summary>
        /// Generate the Relevant Area explanation string. It shows only already defined items.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            string description = "";

            if (HasFRO)
                description += "ORP: " + FROName + ",";
            if (HasEffortZone)
                description += "ZES: " + EffortZoneName + ",";
            if (HasStatisticalRectangle)
            {
                if (!String.IsNullOrEmpty(StatisticalRectangleName))
                    description += "RE: " + StatisticalRectangleName + ",";
                else
                    description += "RE: " + StatisticalRectangleCode + ",";
            }
            if (HasEconomicalZone)
                description += "ZEC:" + EconomicalZoneName + ",";

            // Only the trailing comma is removed.
            if (description.Length > 0 && description.EndsWith(","))
                description = description.Remove(description.Length - 1);

            return description;
        }

        /// <summary>
        /// Outputs a multiple line string with all defined entities name definitions
        /// </summary>
        /// <returns></returns>
        public string ToDetailedString()
        {
            string description = "";

            if (HasFRO)
                description += Resources.FROName + FROCode + " - " + FROName + "\n";
            if (HasEffortZone)
                description += Resources.EffortZoneName + EffortZoneCode + " - " + EffortZoneName + "\n";
            if (HasStatisticalRectangle)
                description +=
                    Resources.StatRectangleName + StatisticalRectangleCode + " - " + StatisticalRectangleName + "\n";
            if (HasEconomicalZone)
                description +=
                    Resources.EconomicZoneName + EconomicalZoneCode + " - " + EconomicalZoneName + "\n";

            if (description.Length > 0 && description.EndsWith("\n"))
                description = description.Remove(description.Length - 1);

            return description;
        }

        /// <summary>
        /// Public instance constructor
        /// </summary>
        public RelevantArea()
        {
            // Sets every ID to NullValue and every code and name to empty, so a new area has no
            // sub-area set.
            Clean();
        }

        /// <summary>
        /// Makes a null composed RelevantArea
        /// </summary>
        public void Clean()
        {
            CleanFRO();
            CleanECZ();
            CleanSR();
            CleanEFZ();
        }

        public int GetSubAreasConcatID()
        {
            // XOR of the four IDs: unset IDs are -1, so an area with only an FRO of 5 gives 5 ^ -1
            // ^ -1 ^ -1 = -6, and different areas can share a value.
            return
                FROID ^
                EffortZoneID ^
                StatisticalRectangleID ^
                EconomicalZoneID;
        }

        /// <summary>
        /// Cleans all vars relative to FRO area
        /// </summary>
        private void CleanFRO()
        {
            hasFRO = false;
            idFRO = NullValue;
            FROParentID = 0;
            FROCode = "";
            FROName = "";
        }

        /// <summary>
        /// Cleans all vars relative to EFZ area
        /// </summary>
        private void CleanEFZ()
        {
            hasEFZ = false;
            idEFZ = NullValue;
            EffortZoneParentID = 0;
            EffortZoneCode = "";
            EffortZoneName = "";
        }

        /// <summary>
        /// Cleans all vars relative to SR area
        /// </summary>
        private void CleanSR()
        {
            hasSR = false;
            idSR = NullValue;
            StatisticalRectangleParentID = 0;
            StatisticalRectangleCode = "";
            StatisticalRectangleName = "";
        }

        /// <summary>
        /// Cleans all vars relative to ECZ area
        /// </summary>
        private void CleanECZ()
        {
            hasECZ = false;
            idECZ = NullValue;
            EconomicalZoneParentID = 0;
            EconomicalZoneCode = "";
            EconomicalZoneName = "";
        }

        /// <summary>
        /// Builds a good Hash to identify a Composed relevant area
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // The unchecked block wraps only the first term; in a checked context the later
            // multiplications can still overflow.
            return
                ((((unchecked((23 * 31) + this.FROID)) * 31 + this.EffortZoneID) * 31 +
                  this.EconomicalZoneID) * 31 + this.StatisticalRectangleID);
        }

        /// <summary>
        /// Object.Equals
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            return this.Equals(obj as RelevantArea);
        }

        /// <summary>
        /// We implement IEquatable on this in order to make the compare match composite overall structure
        /// </summary>
        /// <param name="other"></param>
        /// <returns></returns>
        public bool Equals(RelevantArea other)
        {
            if (other == null)
                return false;

            // Different sets of defined sub-areas never count as equal, even if their IDs happen
            // to match.
            if (this.HasFRO != other.HasFRO || 
                this.HasEffortZone != other.HasEffortZone ||
                this.HasEconomicalZone != other.HasEconomicalZone ||
                this.HasStatisticalRectangle != other.HasStatisticalRectangle)
                return false;

            // Only the IDs of defined sub-areas are compared; unset ones always hold NullValue.
            if (HasFRO)
                if (this.FROID != other.FROID) return false;
            if(HasEffortZone)
                if (this.EffortZoneID != other.EffortZoneID) return false;
            if (HasEconomicalZone)
                if (this.EconomicalZoneID != other.EconomicalZoneID) return false;
            if (HasStatisticalRectangle)
                if (this.StatisticalRectangleID != other.StatisticalRectangleID) return false;
            
            return true;
        }
    }
}
