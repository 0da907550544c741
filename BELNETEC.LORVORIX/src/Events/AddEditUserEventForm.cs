/*
 * Loads one UserEvent into the controls, keeps the recurrence controls enabled to match the chosen
 * recurrence, and on OK validates the input, writes every control back into that same event object
 * and passes it to EventsManager to add or update. If the save throws, the error is logged and
 * shown and the form stays open. The two-argument constructor chains to the parameterless one,
 * which must run first: it builds the weekday array and fills the recurrence list that the loading
 * code indexes into.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using BELNETEC.LORVORIX.Business;
using BELNETEC.LORVORIX.Model.Events;
using BELNETEC.LORVORIX.Properties;
using BELNETEC.Utilities;

namespace BELNETEC.LORVORIX.Events
{
    /// <summary>
    /// Creates or edits one of the user's own warnings (a UserEvent): its text, when it is due,
    /// and how it recurs. OK saves it through EventsManager, which raises it when it is due.
    /// </summary>
    public partial class AddEditUserEventForm : Form
    {
        /// <summary>
        /// The event passed in by the caller. OK sets its properties in place, and the UserEvent
        /// property exposes it after the dialog closes.
        /// </summary>
        private UserEvent mUserEvent;
        private bool mIsNew;
        /// <summary>
        /// Monday to Sunday, so the weekday boxes can be enabled together and checked for at least
        /// one tick.
        /// </summary>
        private CheckBox[] mDays;

        public AddEditUserEventForm()
        {
            InitializeComponent();
            mDays = new CheckBox[] { checkBoxMonday, checkBoxTuesday, checkBoxWednesday, checkBoxThursday, checkBoxFriday, checkBoxSaturday, checkBoxSunday };
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AddEditUserEventForm));
            // The code casts between a list index and RecurrenceType in both directions, so the
            // items must be added in the order of that enum's values.
            foreach (string name in new string[] { "EveryDay", "EveryWeek", "EveryMonth", "EveryYear" })
                comboBoxRecurrenceType.Items.Add(resources.GetString(name));
        }

        /// <summary>
        /// Edits userEvent; with isNew it is added to the user's events on OK, otherwise updated.
        /// </summary>
        public AddEditUserEventForm(UserEvent userEvent, bool isNew)
            : this()
        {
            mUserEvent = userEvent;
            mIsNew = isNew;
            this.Text = isNew ? Resources.AddUserEvent : Resources.UpdateUserEvent;

            textBoxDescription.Text = userEvent.Description;
            // The date and the time are edited in separate pickers. The time picker gets today's
            // date because OK reads only its time of day.
            dateTimePickerDate.Value = userEvent.TriggerDate.Date;
            dateTimePickerTime.Value = DateTime.Today.Add(userEvent.TriggerDate.TimeOfDay);
            checkBoxEnabled.Checked = userEvent.Enabled;
            // Only an administrator sees the other users' events, so only one may share an event.
            checkBoxForAllUsers.Checked = userEvent.ForAllUsers;
            checkBoxForAllUsers.Enabled = UserManager.IsLoggedUserAdmin;
            checkBoxRecurrence.Checked = userEvent.Recurrence;
            // The setter throws if RecType casts to an index past the four items.
            comboBoxRecurrenceType.SelectedIndex = (int)userEvent.RecType;
            checkBoxMonday.Checked = userEvent.RecMonday;
            checkBoxTuesday.Checked = userEvent.RecTuesday;
            checkBoxWednesday.Checked = userEvent.RecWednesday;
            checkBoxThursday.Checked = userEvent.RecThursday;
            checkBoxFriday.Checked = userEvent.RecFriday;
            checkBoxSaturday.Checked = userEvent.RecSaturday;
            checkBoxSunday.Checked = userEvent.RecSunday;
            // NumericUpDown.Value throws outside its Minimum–Maximum range, so RecDay and RecMonth
            // must fit the ranges set on these controls.
            numericUpDownDay.Value = userEvent.RecDay;
            numericUpDownMonth.Value = userEvent.RecMonth;
            // Runs after every value is loaded, so the enabled state matches the loaded event.
            UpdateRecurrenceControls();
        }

        /// <summary>
        /// Null when the parameterless constructor was used.
        /// </summary>
        public UserEvent UserEvent
        {
            get { return mUserEvent; }
        }

        private void UpdateRecurrenceControls()
        {
            bool rec = checkBoxRecurrence.Checked;
            // Treats no selection (-1) as index 0, the first item added.
            UserEvent.RecurrenceType type = (UserEvent.RecurrenceType)Math.Max(comboBoxRecurrenceType.SelectedIndex, 0);
            comboBoxRecurrenceType.Enabled = rec;
            // Weekday boxes are used only for weekly recurrence. The day counter is used for
            // monthly and yearly recurrence, and the month counter only for yearly.
            foreach (CheckBox day in mDays)
                day.Enabled = rec && type == UserEvent.RecurrenceType.EveryWeek;
            numericUpDownDay.Enabled = rec && (type == UserEvent.RecurrenceType.EveryMonth || type == UserEvent.RecurrenceType.EveryYear);
            numericUpDownMonth.Enabled = rec && type == UserEvent.RecurrenceType.EveryYear;
        }

        private void Recurrence_Changed(object sender, EventArgs e)
        {
            UpdateRecurrenceControls();
        }

        /// <summary>
        /// Checks the data; on a fault tells the user and returns false.
        /// </summary>
        private bool ValidateData()
        {
            // Holds the form's own localized strings, SelectWeekDays and DayNotInMonth.
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AddEditUserEventForm));
            string error = null;
            UserEvent.RecurrenceType type = (UserEvent.RecurrenceType)Math.Max(comboBoxRecurrenceType.SelectedIndex, 0);

            // The checks run in order and only the first failure is reported. The yearly check
            // measures days in year 2000, a leap year, so February 29 passes while February 30 and
            // April 31 fail.
            if (textBoxDescription.Text.Trim().Length == 0)
                error = Resources.FieldCannotBeEmpty;
            else if (checkBoxRecurrence.Checked && type == UserEvent.RecurrenceType.EveryWeek && Array.TrueForAll(mDays, d => !d.Checked))
                error = resources.GetString("SelectWeekDays");
            else if (checkBoxRecurrence.Checked && type == UserEvent.RecurrenceType.EveryYear &&
                     numericUpDownDay.Value > DateTime.DaysInMonth(2000, (int)numericUpDownMonth.Value))
                error = resources.GetString("DayNotInMonth");

            if (error == null) return true;
            MessageBox.Show(this, error, Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Invalid input leaves the form open with nothing changed.
            if (!ValidateData()) return;

            DateTime trigger = dateTimePickerDate.Value.Date.Add(dateTimePickerTime.Value.TimeOfDay);
            // Drops seconds and milliseconds, so 14:30:45.250 becomes 14:30:00.000.
            trigger = trigger.AddSeconds(-trigger.Second).AddMilliseconds(-trigger.Millisecond);
            // Must be computed before the fields below overwrite the event's old trigger and
            // recurrence values.
            bool rescheduled = trigger != mUserEvent.TriggerDate || checkBoxRecurrence.Checked != mUserEvent.Recurrence;

            mUserEvent.Description = textBoxDescription.Text.Trim();
            mUserEvent.TriggerDate = trigger;
            mUserEvent.ForAllUsers = checkBoxForAllUsers.Checked;
            // When an existing event is edited, its owner is kept, so an administrator editing
            // another user's event does not take it over.
            if (mIsNew || mUserEvent.User == null)
                mUserEvent.User = UserManager.LoggedUser;
            mUserEvent.Recurrence = checkBoxRecurrence.Checked;
            mUserEvent.RecType = (UserEvent.RecurrenceType)Math.Max(comboBoxRecurrenceType.SelectedIndex, 0);
            mUserEvent.RecMonday = checkBoxMonday.Checked;
            mUserEvent.RecTuesday = checkBoxTuesday.Checked;
            mUserEvent.RecWednesday = checkBoxWednesday.Checked;
            mUserEvent.RecThursday = checkBoxThursday.Checked;
            mUserEvent.RecFriday = checkBoxFriday.Checked;
            mUserEvent.RecSaturday = checkBoxSaturday.Checked;
            mUserEvent.RecSunday = checkBoxSunday.Checked;
            mUserEvent.RecDay = (int)numericUpDownDay.Value;
            mUserEvent.RecMonth = (int)numericUpDownMonth.Value;

            // A warning given a new time is armed again: it waits for that time instead of
            // staying raised.
            if (rescheduled && mUserEvent.EventState != EventState.Pending)
                mUserEvent.Enabled = false;
            // Must come after the forced false above. This line sets the final value from the
            // check box.
            mUserEvent.Enabled = checkBoxEnabled.Checked;

            try
            {
                // mIsNew alone decides between adding and updating.
                if (mIsNew)
                    EventsManager.Instance.AddNewUserEvent(mUserEvent);
                else
                    EventsManager.Instance.UpdateUserEvent(mUserEvent);
            }
            catch (Exception ex)
            {
                Logger.WriteError(ex);
                MessageBox.Show(this, mIsNew ? Resources.ErrorAddingNewEvent : Resources.ErrorUpdatingUserEvent,
                    Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // Returns without setting DialogResult, so the form stays open to retry or cancel.
                return;
            }

            // Tells the ShowDialog caller that the event was saved and can be read through
            // UserEvent.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
