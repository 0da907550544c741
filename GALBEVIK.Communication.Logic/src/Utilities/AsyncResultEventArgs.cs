/*
 * Carries the outcome of an asynchronous operation to event handlers: a result object, an error
 * and its reason. Each is optional in the constructor and can be set later; the reason defaults to
 * Unknown.
 */
using System;

namespace GALBEVIK.Communication.Logic.Utilities
{
    public class AsyncResultEventArgs : EventArgs
    {
        public object Result { get; set; }
        public Exception Error { get; set; }
        public CommunicationLogicExceptionReasonEnum ErrorReason { get; set; }

        public AsyncResultEventArgs(object result = null, Exception error = null, CommunicationLogicExceptionReasonEnum errorReason = CommunicationLogicExceptionReasonEnum.Unknown)
        {
            Result = result;
            Error = error;
            ErrorReason = errorReason;
        }
    }
}
