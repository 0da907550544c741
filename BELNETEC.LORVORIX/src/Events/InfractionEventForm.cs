using System.Windows.Forms;
using BELNETEC.LORVORIX.Model.Events;

namespace BELNETEC.LORVORIX.Events
{
    /// <summary>
    /// An infraction raised by EventsManager: what it is about and where, to be acknowledged (dismissed) or snoozed,
    /// shown as a warning under the infraction's own header.
    /// </summary>
    public class InfractionEventForm : WarningEventForm
    {
        public InfractionEventForm(Form owner, Event ev)
            : base(owner, ev)
        {
            this.Text = ev.EventTypeString;
            panelHeader.BackColor = System.Drawing.Color.Coral;
        }
    }
}
