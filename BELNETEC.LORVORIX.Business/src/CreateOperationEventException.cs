using System;

namespace BELNETEC.LORVORIX.Business
{
    /// <summary>
    /// Represents the errors that occurs creating an operation event
    /// </summary>
    public class CreateOperationEventException : ApplicationException
    {
        #region "Constructors"

        /// <summary>
        /// The message text comes from Resources, and the exception raised while creating the
        /// operation event is kept as the inner exception.
        /// </summary>
        public CreateOperationEventException(Exception innerException)
            : base(Resources.CreateOperationEventException, innerException)
        {
        }

        #endregion
    }
}
