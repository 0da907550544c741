using BELNETEC.LORVORIX.Model;

namespace BELNETEC.LORVORIX.Business
{
	#region Definition of Interface IOperationsEvents
	/// <summary>
	/// Interface for the routines that causes some attribute
	/// to change on the FishingOperation table
	/// </summary>
	public interface IOperationsEvents
	{
		/// <summary>
		/// Called with the stock operation that has just been started.
		/// </summary>
		void RaiseStartedOperationEvent(StockOperation operation);
	}
	#endregion
}
