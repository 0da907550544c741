/*
 * Exception base for communication-logic failures, carrying a message and an optional inner
 * exception.
 */
using System;

namespace BELNETEC.Communication.Logic
{
    public class CommLogicException : ApplicationException
    {
        public CommLogicException(string message, Exception innerException)
            : base(message, innerException)
        {
        }
        
        public CommLogicException(string message)
            : base(message)
        {
        }
    }
}
