using System;
using System.Linq;

namespace BELNETEC.LORVORIX.Business
{
    /// <summary>
    /// Represents the errors that occurs loading operation events from database
    /// </summary>
    public class LoadingOperationEventException : ApplicationException
    {

        #region "Constructors"

        /// <summary>
        /// The message text comes from Resources, and the exception raised while reading operation
        /// events is kept as the inner exception.
        /// </summary>
        public LoadingOperationEventException(Exception innerException)
            : base(Resources.LoadingOperationEventException, innerException)
        {
        }

        #endregion

    }
}
