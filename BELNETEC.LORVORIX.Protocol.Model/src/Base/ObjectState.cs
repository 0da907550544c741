using System;

namespace BELNETEC.LORVORIX.Protocol.Model.Base
{
    [Serializable]
    public class ObjectState : IEquatable<ObjectState>
    {
        /// <summary>
        /// Constructor sets Added to true and the others to false.
        /// </summary>
        public ObjectState()
        {
            // A new state counts as added until a caller changes the flags.
            Added = true;
            Updated = false;
            Deleted = false;
        }

        public bool Added { get; set; }

        /// <summary>
        /// Indicates if an object have been updated localy and have changes to persist.
        /// </summary>
        public bool Updated { get; set; }

        public bool Deleted { get; set; }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            if (obj == null) return false;
            // Exact type match, so a subclass instance never equals a base instance.
            if (obj.GetType() != this.GetType()) return false;
            return Equals((ObjectState)obj);
        }

        /// <summary>
        /// Two states are equal when all three flags match; a null other is never equal.
        /// </summary>
        public bool Equals(ObjectState other)
        {
            if (other == null) return false;
            //compare every property
            return
                this.Added == other.Added &&
                this.Updated == other.Updated &&
                this.Deleted == other.Deleted;
        }

    }
}
