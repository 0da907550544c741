using System;

namespace GALBEVIK.Communication.Channel
{
	/// <summary>
	/// Exception class for communication channel. All exceptions sent by this channel are of this class.
	/// </summary>
	public class CommChannelException : ApplicationException
	{
		/// <summary>
		/// Reason of the failure, numbered as the logic's CommunicationLogicExceptionReasonEnum (0: unknown).
		/// </summary>
		public int exceptionReasonEnum;

		public CommChannelException(string message, Exception innerException)
			: base (message, innerException)
		{
		}

		public CommChannelException(string message)
			: base (message)
		{}

	}
}
