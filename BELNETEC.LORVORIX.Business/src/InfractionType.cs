/*
 * Defines two area infraction kinds and the delegate that signals one.
 */
namespace BELNETEC.LORVORIX.Business
{
	public delegate void InfractionEventHandler(object sender, InfractionType infType);

	public enum InfractionType
	{
		EntryAreaWithoutReporting,
		ExitAreaWithoutReporting
	}
}
