using System;

namespace BELNETEC.LORVORIX.Business
{
    /// <summary>
    /// Represents the errors that occurs inserting a new user event in database
    /// </summary>
    public class AddNewUserEventException : ApplicationException
    {
        #region "Constructors"

        /// <summary>
        /// The message text comes from Resources, and the failing insert's exception is kept as the
        /// inner exception.
        /// </summary>
        public AddNewUserEventException(Exception innerException)
            : base(Resources.AddNewUserEventException, innerException)
        {
        }

        #endregion
    }
}
