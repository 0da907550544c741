/*
 * Holds three flags marking an object as added, updated or deleted, and treats two states as equal
 * when all three flags match.
 */
using System;

namespace BELNETEC.Utilities
{
    [Serializable]
    public class ObjectState : IEquatable<ObjectState>
    {
        #region Properties

        public Boolean Added { get; set; }

        public Boolean Updated { get; set; }

        public Boolean Deleted { get; set; }

        #endregion

        #region Ctor

        public ObjectState()
        {
            // A new state is added only; DomainObject later sets or clears Updated when edits end
            // or are undone.
            Added = true;
            Updated = false;
            Deleted = false;
        }

        #endregion

        #region Methods

        public override Int32 GetHashCode()
        {
            return base.GetHashCode();
        }

        public override bool Equals(Object obj)
        {
            if (obj == null) { return false; }
            // Requires the exact same type, not a derived one.
            if (obj.GetType() != GetType()) { return false; }
            return Equals((ObjectState)obj);
        }

        public Boolean Equals(ObjectState other)
        {
            if (other == null) { return false; }
            return Added == other.Added && Updated == other.Updated && Deleted == other.Deleted;
        }

        #endregion
    }
}
