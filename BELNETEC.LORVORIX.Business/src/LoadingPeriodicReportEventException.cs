using System;
using System.Linq;

namespace BELNETEC.LORVORIX.Business
{
    /// <summary>
    /// Represents the errors that occurs loading periodic report events from database
    /// </summary>
    public class LoadingPeriodicReportEventException : ApplicationException
    {
        #region "Constructors"

        /// <summary>
        /// The message text comes from Resources, and the exception raised while reading periodic
        /// report events is kept as the inner exception.
        /// </summary>
        public LoadingPeriodicReportEventException(Exception innerException)
            : base(Resources.LoadingPeriodicReportEventException, innerException)
        {
        }

        #endregion
    }
}
