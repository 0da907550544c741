/*
 * Lookup item holding a code, a designation and an active flag, with Presentation giving a
 * read-only "code - designation" display text.
 */
using System;
using BELNETEC.LORVORIX.Protocol.Model.Base;

namespace BELNETEC.LORVORIX.Protocol.Model.ItemTypes
{
    [Serializable()]
    public class MARStateType : DomainObject
    {
        private string mCode;

        public string Code
        {
            get { return mCode; }
            set { mCode = value; }
        }

        private string mDesignation;

        public string Designation
        {
            get { return mDesignation; }
            set { mDesignation = value; }
        }

        private bool mActive;

        public bool Active
        {
            get { return mActive; }
            set { mActive = value; }
        }

        public string Presentation
        {
            // String concatenation treats null as empty, so Code "X" with no designation gives "X
            // - ".
            get { return Code + " - " + Designation; }
        }
    }

}
