using BELNETEC.LORVORIX.Model.Events;

namespace BELNETEC.LORVORIX.Business
{
    /// <param name="sender">The sender of the event</param>
    /// <param name="activeEvent">The Event object that enable or disable</param>
	public delegate void ActiveEventHandler(object sender, Event activeEvent);
}
