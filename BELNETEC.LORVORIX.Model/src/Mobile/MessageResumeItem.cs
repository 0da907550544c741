using System;

namespace BELNETEC.Mobile
{
	/// <summary>
	/// Item for the list of detailled messages. One per Message.
	/// </summary>
	public class MessageResumeItem
	{
		/// <summary>
		/// A flat row: one message together with the report it carried.
		/// </summary>
		public int messageSequenceNumber;
		public DateTime messageDate;
		public string reportType;
		public int reportSequenceNumber;
		public DateTime reportDate;

		public MessageResumeItem()
		{

		}
	}
}
