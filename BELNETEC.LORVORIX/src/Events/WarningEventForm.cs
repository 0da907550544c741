/*
 * Shows one Event in a topmost window with its type, description, details and creation date. The
 * user can dismiss it, snooze it, or just close the window. Dismiss and Snooze call the event's
 * own methods, log and report any exception, and close the form whatever the outcome.
 */
using System;
using System.Windows.Forms;
using BELNETEC.LORVORIX.Model.Events;
using BELNETEC.LORVORIX.Properties;
using BELNETEC.LORVORIX.UIControls;
using BELNETEC.Utilities;

namespace BELNETEC.LORVORIX.Events
{
    /// <summary>
    /// A warning raised by EventsManager (an event of high or above normal priority): what it is about, with Dismiss and Snooze.
    /// </summary>
    public partial class WarningEventForm : LightForm
    {
        /// <summary>
        /// Set only by the two-argument constructor; the parameterless one leaves it null.
        /// </summary>
        private Event mEvent;

        public WarningEventForm()
        {
            InitializeComponent();
        }

        public WarningEventForm(Form owner, Event ev)
            : this()
        {
            this.Owner = owner;
            mEvent = ev;

            labelType.Text = ev.EventTypeString;
            labelDescription.Text = ev.Description;
            labelDetails.Text = ev.DetailedParams;
            labelDate.Text = ev.CreatedDate.ToString();
            // Preselects the first entry, which buttonSnooze_Click maps to 5 minutes.
            comboBoxSnooze.SelectedIndex = 0;
        }

        public Event Event
        {
            get { return mEvent; }
        }

        private void buttonDismiss_Click(object sender, EventArgs e)
        {
            try
            {
                mEvent.Dismiss();
            }
            catch (Exception ex)
            {
                Logger.WriteError(ex);
                MessageBox.Show(this, Resources.ErrorDismissingEvent, Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            this.Close();
        }

        private void buttonSnooze_Click(object sender, EventArgs e)
        {
            // Entries match the combo's items in order: index 3 gives 30 minutes, and the last
            // gives 24 * 60 = 1440, one day. Math.Max turns an index of -1 (no selection) into 0,
            // that is, 5 minutes.
            int[] minutes = { 5, 10, 15, 30, 60, 24 * 60 };
            try
            {
                mEvent.Snooze(TimeSpan.FromMinutes(minutes[Math.Max(comboBoxSnooze.SelectedIndex, 0)]));
            }
            catch (Exception ex)
            {
                Logger.WriteError(ex);
                MessageBox.Show(this, Resources.ErrorSnoozingEvent, Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            this.Close();
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
