using System;

namespace BELNETEC.LORVORIX.Business
{
    /// <summary>
    /// Represents the errors that occurs updating a user event in database
    /// </summary>
    public class UpdateUserEventException : ApplicationException
    {
        #region "Constructors"

        /// <summary>
        /// The message text comes from Resources, and the failing update's exception is kept as the
        /// inner exception.
        /// </summary>
        public UpdateUserEventException(Exception innerException)
            : base(Resources.UpdateUserEventException, innerException)
        {
        }

        #endregion
    }
}
