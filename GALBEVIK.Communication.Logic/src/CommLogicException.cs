/*
 * Exception types for the communication logic. The base type carries a reason that only its
 * three-argument constructor sets. The two subclasses give distinct types for operations refused
 * because the link is down or because another operation is running.
 */
using System;

namespace GALBEVIK.Communication.Logic
{
    public class CommLogicException : ApplicationException
    {
        /// <summary>
        /// Set only by the constructor with the reasonEnum parameter. The other constructors leave
        /// it at the enum's default value.
        /// </summary>
        public CommunicationLogicExceptionReasonEnum exceptionReasonEnum;

        public CommLogicException(string message, Exception innerException)
            : base(message, innerException) { }

        /// <summary>
        /// A call with only a message, or with a message and an inner exception, binds to the more
        /// specific constructors above, not this one. So the reason is set only when it is passed
        /// explicitly.
        /// </summary>
        public CommLogicException(string message, Exception innerException = null, CommunicationLogicExceptionReasonEnum reasonEnum = CommunicationLogicExceptionReasonEnum.Unknown)
            : base(message, innerException)
        {
            this.exceptionReasonEnum = reasonEnum;
        }

        public CommLogicException(string message)
            : base(message) { }
    }

    public class InvalidOpCommDisconnectedException : CommLogicException
    {
        public InvalidOpCommDisconnectedException(string message) : base(message) { }
    }

    public class InvalidOpAnotherOpIsBeingExecException : CommLogicException
    {
        public InvalidOpAnotherOpIsBeingExecException(string message) : base(message) { }
    }
}
