/*
 * Serializable port record holding a name, code and parent link; equality and hashing use only ID
 * and exact runtime type, so renaming never changes identity.
 */
using System;
using BELNETEC.LORVORIX.Protocol.Model.Base;
using System.Xml.Serialization;

namespace BELNETEC.LORVORIX.Protocol.Model
{
    [Serializable]
    public class Port : DomainObject
    {
        public Port(int portID, string portName)
            : this()
        {
            this.ID = portID;
            this.mName = portName;
        }

        /// <summary>
        /// Runs the parameterless constructor first through the chain, so ParentID is reset to 0
        /// and then overwritten with parentID.
        /// </summary>
        public Port(int portID, string portName, int parentID)
            : this(portID, portName)
        {
            ParentID = parentID;
        }
        public Port()
        {
            ParentID = 0;
        }

        private string mName;

        public string Name
        {
            get { return mName; }
            set { mName = value; }
        }

        [XmlIgnore]
        public int ParentID { get; set; }

        public override string ToString()
        {
            return mName + " (" + mUNLOCCODE + ")";
        }

        private string mUNLOCCODE;
        public string UNLOCCODE
        {
            get { return mUNLOCCODE; }
            set { mUNLOCCODE = value; }
        }

        public override int GetHashCode()
        {
            return ID;
        }

        public override bool Equals(object obj)
        {
            // Exact type comparison means an instance of a Port subclass never equals a Port with
            // the same ID.
            if ((obj == null) || (obj.GetType() != this.GetType()))
                return false;
            return this.ID == ((DomainObject)obj).ID;
        }

    }
}
