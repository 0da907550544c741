/*
 * Two message-only CommLogicException subtypes, so callers can catch these invalid-operation cases
 * apart from other failures.
 */
namespace BELNETEC.Communication.Logic
{
    public class InvalidOpCommDisconnectedException : CommLogicException
    {
        public InvalidOpCommDisconnectedException(string message)
            : base(message)
        {
        }
    }

    public class InvalidOpAnotherOpIsBeingExecException : CommLogicException
    {
        public InvalidOpAnotherOpIsBeingExecException(string message)
            : base(message)
        {
        }
    }
}
