/*
 * Identifies a vessel by an MTM id, a name and an IRN, and uses the name as its string form.
 */
using System;
using System.Runtime.Serialization;

namespace BELNETEC.LORVORIX.Protocol.Model
{
    [Serializable]
    public class VesselID
    {
        /// <summary>
        /// Marked optional so streams written before this field existed still deserialize, leaving
        /// irn null.
        /// </summary>
        [OptionalField(VersionAdded = 2)]
        string irn;

        public int MTMID { get; set; }
        public string Name { get; set; }
        public string IRN { get { return irn; } set { irn = value; } }

        public VesselID()
        {
            // The parameterless constructor sets MTMID to -1 and both strings to empty rather than
            // null.
            this.MTMID = -1;
            this.Name = "";
            this.IRN = "";
        }

        public VesselID(int mtmID, string name, string irn)
        {
            this.MTMID = mtmID;
            this.Name = name;
            this.IRN = irn;
        }
        public override string ToString()
        {
 	        return this.Name;
        }
    }
}
