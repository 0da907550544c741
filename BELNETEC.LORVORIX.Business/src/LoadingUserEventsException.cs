using System;
using System.Linq;

namespace BELNETEC.LORVORIX.Business
{
    /// <summary>
    /// Represents the errors that occurs loading user events from database
    /// </summary>
    public class LoadingUserEventsException : ApplicationException
    {
        #region "Constructors"

        /// <summary>
        /// The message text comes from the Resources entry of the same name, and the database error
        /// is kept as the inner exception so the cause is not lost.
        /// </summary>
        public LoadingUserEventsException(Exception innerException)
            : base(Resources.LoadingUserEventsException, innerException)
        {
        }

        #endregion
    }
}
