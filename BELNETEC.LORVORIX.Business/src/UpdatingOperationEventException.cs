using System;

namespace BELNETEC.LORVORIX.Business
{
    /// <summary>
    /// Represents the errors that occurs updating an operation event
    /// </summary>
    public class UpdatingOperationEventException : ApplicationException
    {
        #region "Constructors"

        /// <summary>
        /// The message text comes from Resources, and the exception raised while updating the
        /// operation event is kept as the inner exception.
        /// </summary>
        public UpdatingOperationEventException(Exception innerException)
            : base(Resources.UpdatingOperationEventException, innerException)
        {
        }

        #endregion
    }
}
