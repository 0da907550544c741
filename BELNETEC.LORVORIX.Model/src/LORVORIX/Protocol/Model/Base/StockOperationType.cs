/*
 * Kinds of stock operation, with implicit values counting up from zero, so reordering members
 * changes their numbers.
 */
using BELNETEC.LORVORIX.Protocol.Model;
namespace BELNETEC.LORVORIX.Protocol.Model.Base
{
	public enum StockOperationType
	{
		/// <summary>
		/// Value zero, so it is also the default.
		/// </summary>
		Unspecified,
		Fishing,
		TranshipmentTo,
		TranshipmentFrom,
		Discard,
		Landing,
		Relocation,
		Departure,
		EndOfFishing,
		AreaCrossing,
		CatchOnEntry,
		CatchOnExit,
		TransZonalFishing,
		Inspection,
		PriorNotificationOfReturn,
		ReturnToPort,
		Observer,
		ControlPoint,
		FishingActivityObserver,
		CommunicationTest,
		ActivityWithoutFishing,
		PriorNotificationOfTransfer,
		MAR,
		Production
	}
}
