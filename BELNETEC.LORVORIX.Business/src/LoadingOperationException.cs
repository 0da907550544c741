using System;
using System.Linq;

namespace BELNETEC.LORVORIX.Business
{
    /// <summary>
    /// Represents the errors that occurs loading trip operations from database
    /// </summary>
    public class LoadingOperationException : ApplicationException
    {

        #region "Constructors"

        /// <summary>
        /// This constructor takes no inner exception, so callers carry only the resource message
        /// and no underlying cause.
        /// </summary>
        public LoadingOperationException()
            : base(Resources.LoadingOperationException)
        {
        }

        #endregion

    }
}
