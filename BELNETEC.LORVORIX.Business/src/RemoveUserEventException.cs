using System;
using System.Linq;

namespace BELNETEC.LORVORIX.Business
{
    /// <summary>
    /// Represents the errors that occurs removing a user event from database
    /// </summary>
    public class RemoveUserEventException : ApplicationException
    {
        #region "Constructors"

        /// <summary>
        /// The message text comes from Resources, and the failing delete's exception is kept as the
        /// inner exception.
        /// </summary>
        public RemoveUserEventException(Exception innerException)
            : base(Resources.RemoveUserEventException, innerException)
        {
        }

        #endregion
    }
}
