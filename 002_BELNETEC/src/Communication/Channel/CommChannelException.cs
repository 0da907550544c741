using System;

namespace BELNETEC.Communication.Channel
{
	/// <summary>
	/// Exception class for communication channel. All exceptions sent by this channel are of this class.
	/// </summary>
	public class CommChannelException : ApplicationException
	{
		public CommChannelException(string message, Exception innerException)
			: base (message, innerException)
		{
		}

		public CommChannelException(string message)
			: base (message)
		{}

	}
}
