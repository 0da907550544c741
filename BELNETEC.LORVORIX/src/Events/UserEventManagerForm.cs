/*
 * Lists the user events held by EventsManager, one row per event with its next trigger date,
 * recurrence, state and target user. Add and Edit open AddEditUserEventForm, and Remove asks
 * EventsManager to drop the selected event. The form subscribes to the shared list's ListChanged
 * on load and unsubscribes on close, so changes made elsewhere rebuild the rows. FillEvents also
 * runs after each dialog or removal. The selection survives a rebuild because each row's Tag holds
 * its event object.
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
    /// The user's own warnings (EventsManager's user events): when each is next due, how it
    /// recurs and its state; they are added, edited and removed here.
    /// </summary>
    public partial class UserEventManagerForm : Form
    {
        /// <summary>
        /// Set on load and used for both subscribing to and unsubscribing from ListChanged, so it
        /// must keep the same reference while the form is open.
        /// </summary>
        private BindingList<UserEvent> mUserEvents;
        /// <summary>
        /// Shown in the user column for events meant for all users; read once from this form's own
        /// resources under the key "AllUsers".
        /// </summary>
        private string mAllUsersText;

        public UserEventManagerForm()
        {
            InitializeComponent();
            mAllUsersText = new ComponentResourceManager(typeof(UserEventManagerForm)).GetString("AllUsers");
        }

        private void UserEventManagerForm_Load(object sender, EventArgs e)
        {
            // Null until EventsManager is initialized: then nothing can be kept.
            mUserEvents = EventsManager.Instance.UserEvents;
            // With no list there is nothing to add to, edit or remove. Edit and Remove also guard
            // themselves against an empty selection.
            buttonAdd.Enabled = buttonEdit.Enabled = buttonRemove.Enabled = mUserEvents != null;
            if (mUserEvents != null)
                mUserEvents.ListChanged += UserEvents_ListChanged;
            // Runs even when the list is null; FillEvents then just leaves the view empty.
            FillEvents();
        }

        private void UserEventManagerForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // EventsManager keeps the list after this form closes, so without this the list would
            // keep calling a closed form.
            if (mUserEvents != null)
                mUserEvents.ListChanged -= UserEvents_ListChanged;
        }

        private void UserEvents_ListChanged(object sender, ListChangedEventArgs e)
        {
            // ListChanged may come from another thread or after the form is gone. BeginInvoke
            // needs a live handle, and it queues the refresh on the UI thread without waiting for
            // it.
            if (this.IsDisposed || !this.IsHandleCreated) return;
            if (this.InvokeRequired)
                this.BeginInvoke(new MethodInvoker(FillEvents));
            else
                FillEvents();
        }

        private void FillEvents()
        {
            // Read before Clear, which drops the selection. Rows are reselected by reference, so
            // an event edited in place stays selected, while a removed one leaves nothing
            // selected.
            UserEvent selected = SelectedEvent;
            // BeginUpdate and EndUpdate keep the view from repainting for every row added.
            listViewEvents.BeginUpdate();
            listViewEvents.Items.Clear();
            if (mUserEvents != null)
            {
                foreach (UserEvent ev in mUserEvents)
                {
                    ListViewItem item = new ListViewItem(ev.Description);
                    item.SubItems.Add(ev.NextTriggerDate.ToString());
                    item.SubItems.Add(ev.RecurrenceDetails);
                    item.SubItems.Add(ev.EventStateString);
                    // An event for all users shows mAllUsersText; otherwise it shows the user's
                    // name, or an empty cell when User is null.
                    item.SubItems.Add(ev.ForAllUsers ? mAllUsersText : (ev.User != null ? ev.User.UserName : ""));
                    item.Tag = ev;
                    item.Selected = ev == selected;
                    listViewEvents.Items.Add(item);
                }
            }
            listViewEvents.EndUpdate();
        }

        private UserEvent SelectedEvent
        {
            // Takes only the first selected row; gives null when nothing is selected.
            get { return listViewEvents.SelectedItems.Count > 0 ? (UserEvent)listViewEvents.SelectedItems[0].Tag : null; }
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            // A fresh UserEvent, with the flag set for adding. The dialog's result is not checked:
            // the list is refreshed whether or not anything was saved.
            AddEditUserEventForm f = new AddEditUserEventForm(new UserEvent(), true);
            f.ShowDialog(this);
            FillEvents();
        }

        private void buttonEdit_Click(object sender, EventArgs e)
        {
            UserEvent ev = SelectedEvent;
            if (ev == null)
            {
                MessageBox.Show(this, Resources.MustSelectRow, Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            AddEditUserEventForm f = new AddEditUserEventForm(ev, false);
            f.ShowDialog(this);
            FillEvents();
        }

        private void buttonRemove_Click(object sender, EventArgs e)
        {
            UserEvent ev = SelectedEvent;
            if (ev == null)
            {
                MessageBox.Show(this, Resources.MustSelectRow, Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // Button2 is the default, so pressing Enter answers No.
            if (MessageBox.Show(this, Resources.RemoveSelectedUserEvent, Resources.RemoveEvent, MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                return;
            try
            {
                // A failure is logged and reported, and the list is refreshed either way so it
                // shows what EventsManager holds.
                EventsManager.Instance.RemoveUserEvent(ev);
            }
            catch (Exception ex)
            {
                Logger.WriteError(ex);
                MessageBox.Show(this, Resources.ErrorRemovingUserEvent, Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            FillEvents();
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
