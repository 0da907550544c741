/*
 * When the form is shown, it takes the manager's current communication logic and subscribes to the
 * logic's state events and to the manager's event-list and error-list updates. It then rebuilds
 * every label, channel row and list through RefreshState. Updates can arrive on communication
 * threads, so each handler goes through RefreshOnUIThread, which posts the refresh to the UI
 * thread. FormClosed removes the same handlers from the same logic instance. The Connect button
 * hands that logic to a ConnectingForm.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BELNETEC.LORVORIX.Business;
using BELNETEC.LORVORIX.Properties;
using BELNETEC.LORVORIX.UIControls;
using GALBEVIK.Communication.Channel;
using GALBEVIK.Communication.Logic;

namespace BELNETEC.LORVORIX.Communications
{
    /// <summary>
    /// Shows the state of the communication logic and of each of its channels, with the
    /// communication events and errors that CommunicationsManager keeps. It follows the logic's
    /// state changes while open.
    /// </summary>
    public partial class ConnectionStateForm : LightForm
    {
        /// <summary>
        /// Captured once in Shown and kept for the form's lifetime, so later changes to the
        /// manager's logic are not followed. Null means no logic is configured. FormClosed
        /// unsubscribes from this same instance.
        /// </summary>
        private AbstractCommLogic _commLogic;

        public ConnectionStateForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Follows the logic once the form is shown: under Mono, Load comes while the handle is still being made, when
        /// InvokeRequired is still false, and the communication threads' events would refresh the form on their own thread.
        /// </summary>
        private void ConnectionStateForm_Shown(object sender, EventArgs e)
        {
            _commLogic = CommunicationsManager.Instance.CommunicationLogic;
            if (_commLogic != null)
            {
                _commLogic.StateChangedEvent += CommLogic_StateChangedEvent;
                _commLogic.StateDescriptionChangedEvent += CommLogic_StateDescriptionChangedEvent;
            }
            // Both list events share one handler, and each one triggers a full refresh.
            CommunicationsManager.Instance.EventsListUpdatedEvent += Manager_ListUpdatedEvent;
            CommunicationsManager.Instance.ErrorsListUpdatedEvent += Manager_ListUpdatedEvent;
            // The events fire only on change, so the first fill is done here.
            RefreshState();
        }

        private void ConnectionStateForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The manager and the logic outlive the form, so the handlers are removed here;
            // otherwise the publishers would keep calling into the disposed form.
            if (_commLogic != null)
            {
                _commLogic.StateChangedEvent -= CommLogic_StateChangedEvent;
                _commLogic.StateDescriptionChangedEvent -= CommLogic_StateDescriptionChangedEvent;
            }
            CommunicationsManager.Instance.EventsListUpdatedEvent -= Manager_ListUpdatedEvent;
            CommunicationsManager.Instance.ErrorsListUpdatedEvent -= Manager_ListUpdatedEvent;
        }

        /// <summary>
        /// Fills the logic's state, one row per channel, and the last events and errors (newest first).
        /// </summary>
        private void RefreshState()
        {
            // Cleared before either branch, so without a logic the channel list stays empty.
            listViewChannels.Items.Clear();
            if (_commLogic == null)
            {
                labelCommNameValue.Text = "-";
                labelStateValue.Text = Resources.MustConfigConnection;
                labelDescriptionValue.Text = "";
                // With no logic there is nothing to connect.
                buttonConnect.Enabled = false;
            }
            else
            {
                labelCommNameValue.Text = _commLogic.CommName;
                labelStateValue.Text = _commLogic.StateAsString;
                labelDescriptionValue.Text = _commLogic.StateDescription;
                foreach (ICommunicationChannel channel in _commLogic.CommChannels)
                {
                    ListViewItem item = new ListViewItem(channel.Name);
                    item.SubItems.Add(channel.Connected ? Resources.Yes : Resources.No);
                    item.SubItems.Add(channel.StateDescription);
                    item.SubItems.Add(channel.Description);
                    listViewChannels.Items.Add(item);
                }
                // Enabled only when the logic reports its channels as not connected.
                buttonConnect.Enabled = !_commLogic.ChannelsConnected;
            }

            // The event and error lists are filled in both branches, even when no logic exists.
            FillList(listBoxEvents, CommunicationsManager.Instance.EventsList);
            FillList(listBoxErrors, CommunicationsManager.Instance.ErrorsList);
        }

        /// <summary>
        /// Copies the lines under a lock on the list object, then adds them in reverse so the last
        /// appended line is shown first; for example, [a, b, c] is shown as c, b, a. A null list
        /// leaves the box empty. BeginUpdate and EndUpdate keep the box from redrawing once per
        /// line.
        /// </summary>
        private static void FillList(ListBox listBox, IList<string> lines)
        {
            listBox.BeginUpdate();
            listBox.Items.Clear();
            if (lines != null)
            {
                string[] copy;
                lock (lines)
                {
                    copy = new string[lines.Count];
                    lines.CopyTo(copy, 0);
                }
                for (int i = copy.Length - 1; i >= 0; i--)
                    listBox.Items.Add(copy[i]);
            }
            listBox.EndUpdate();
        }

        /// <summary>
        /// Returns when the form is disposed or has no handle, because BeginInvoke needs a handle.
        /// Otherwise it uses the asynchronous BeginInvoke, so the raising thread does not wait for
        /// the redraw.
        /// </summary>
        private void RefreshOnUIThread()
        {
            if (this.IsDisposed || !this.IsHandleCreated) return;
            if (this.InvokeRequired)
                this.BeginInvoke(new MethodInvoker(RefreshState));
            else
                RefreshState();
        }

        /// <summary>
        /// The new state value is not used; the whole form is redrawn.
        /// </summary>
        private void CommLogic_StateChangedEvent(object sender, CommLogicState state)
        {
            RefreshOnUIThread();
        }

        private void CommLogic_StateDescriptionChangedEvent(object sender, string stateDescription)
        {
            RefreshOnUIThread();
        }

        private void Manager_ListUpdatedEvent(object sender, EventArgs e)
        {
            RefreshOnUIThread();
        }

        private void buttonRefresh_Click(object sender, EventArgs e)
        {
            RefreshState();
        }

        private void buttonConnect_Click(object sender, EventArgs e)
        {
            // Opened modeless, with this form and the same logic instance.
            new ConnectingForm(this, _commLogic).Show();
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
