using System;

namespace GALBEVIK.LORVORIX.Protocol.Messages.Base
{
    /// <summary>
    /// Exception launched whenever a processing error occured during the message processing.
    /// </summary>
    public class MessageException : ApplicationException
    {
        #region Constructors
        /// <summary>
        /// Default constructor
        /// </summary>
        public MessageException()
        {
        }

        /// <summary>
        /// Constructor with a specific problem passed as parameter
        /// </summary>
        /// <param name="message">Specific problem descrition</param>
        public MessageException(String message)
            : base(message)
        {
        }

        /// <summary>
        /// Constructor with a specific message and a nested exception passed as parameters
        /// </summary>
        /// <param name="message">Specific problem descrition</param>
        /// <param name="innerException">Nested exception that caused this one</param>
        public MessageException(String message, Exception innerException)
            : base(message, innerException)
        {
        }
        #endregion
    }
}
