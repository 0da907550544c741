using System;

namespace BELNETEC.LORVORIX.Business
{
    /// <summary>
    /// Represents the errors that occurs creating an user event to identify sent reports
    /// </summary>
    public class CreateSentReportEventException : ApplicationException
    {
        #region "Constructors"

        /// <summary>
        /// The message text comes from Resources, and the exception raised while creating the
        /// sent-report event is kept as the inner exception.
        /// </summary>
        public CreateSentReportEventException(Exception innerException)
            : base(Resources.CreateSentReportEventException, innerException)
        {
        }

        #endregion
    }
}
