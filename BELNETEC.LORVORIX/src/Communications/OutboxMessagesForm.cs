/*
 * On Load, takes the manager's outbox and sent lists and subscribes to ListChanged on both, so
 * that any change rebuilds the list view. FormClosed unsubscribes. FillMessages merges both lists
 * into one snapshot sorted newest first and colours failed messages red and confirmed ones green.
 * The cancel button checks with the manager, asks for confirmation, cancels the waiting messages,
 * reports the outcome and redraws.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BELNETEC.LORVORIX.Business;
using BELNETEC.LORVORIX.Model.Messages;
using BELNETEC.LORVORIX.Properties;
using BELNETEC.Utilities;

namespace BELNETEC.LORVORIX.Communications
{
    /// <summary>
    /// The messages waiting to be sent and the messages sent, newest first, each with its
    /// delivery state, kept up to date while open. The messages still waiting for the terminal's
    /// acknowledgement can be cancelled, where the terminal allows it.
    /// </summary>
    public partial class OutboxMessagesForm : Form
    {
        /// <summary>
        /// The lists as returned by the manager, kept so that the same instances can be
        /// unsubscribed on close.
        /// </summary>
        private BindingList<OutboxMessage> mOutbox;
        private BindingList<OutboxMessage> mSent;

        public OutboxMessagesForm()
        {
            InitializeComponent();
        }

        public OutboxMessagesForm(Form owner)
            : this()
        {
            this.Owner = owner;
        }

        private void OutboxMessagesForm_Load(object sender, EventArgs e)
        {
            mOutbox = CommunicationsManager.Instance.OutboxMessages;
            mSent = CommunicationsManager.Instance.SentMessages;
            // Item changes (a message's state) and moves between the lists come from the sending
            // thread.
            mOutbox.ListChanged += Messages_ListChanged;
            mSent.ListChanged += Messages_ListChanged;
            FillMessages();
        }

        private void OutboxMessagesForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // The null checks cover a close that comes before Load has assigned the lists.
            if (mOutbox != null) mOutbox.ListChanged -= Messages_ListChanged;
            if (mSent != null) mSent.ListChanged -= Messages_ListChanged;
        }

        /// <summary>
        /// Every change, whatever its kind, rebuilds the whole view. The rebuild is posted with
        /// BeginInvoke when raised off the UI thread and skipped once the form is disposed or has
        /// no handle.
        /// </summary>
        private void Messages_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (this.IsDisposed || !this.IsHandleCreated) return;
            if (this.InvokeRequired)
                this.BeginInvoke(new MethodInvoker(FillMessages));
            else
                FillMessages();
        }

        private void FillMessages()
        {
            List<OutboxMessage> messages = new List<OutboxMessage>();
            // Each list is copied under its own lock, so the sort and the loop work on a local
            // copy.
            lock (mOutbox) messages.AddRange(mOutbox);
            lock (mSent) messages.AddRange(mSent);
            // Comparing b to a sorts descending, so a message dated 10:05 comes before one dated
            // 10:00. Messages with equal times can come out in any order.
            messages.Sort(delegate(OutboxMessage a, OutboxMessage b) { return b.DateHour.CompareTo(a.DateHour); });

            listViewMessages.BeginUpdate();
            listViewMessages.Items.Clear();
            foreach (OutboxMessage m in messages)
            {
                ListViewItem item = new ListViewItem(m.MessageID.ToString());
                item.SubItems.Add(m.DateHour.ToLocalTime().ToString());
                // Falls back to the message type when there is no description.
                item.SubItems.Add(string.IsNullOrEmpty(m.MsgDesc) ? m.MessageType.ToString() : m.MsgDesc);
                item.SubItems.Add(m.MsgSentStateAsString);
                // Both not-delivered states show in red and Confirmed shows in green; every other
                // state keeps the default colour.
                if (m.MsgSentState == OutboxMessage.SentMessageState.CommLogicNotDelivered ||
                    m.MsgSentState == OutboxMessage.SentMessageState.CommLogicNotDeliveredTimeout)
                    item.ForeColor = Color.Red;
                else if (m.MsgSentState == OutboxMessage.SentMessageState.Confirmed)
                    item.ForeColor = Color.Green;
                item.Tag = m;
                listViewMessages.Items.Add(item);
            }
            listViewMessages.EndUpdate();
        }

        private void buttonCancelWaiting_Click(object sender, EventArgs e)
        {
            try
            {
                // The manager is asked only when it is initialized; if either check fails, nothing
                // is cancelled.
                if (!CommunicationsManager.Instance.Initialized || !CommunicationsManager.Instance.CanCancelSendingMessagesInWaitingState())
                {
                    MessageBox.Show(this, Resources.NoWaitingMessagesToCancel, Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }
                // The default button is No, so pressing Enter does not cancel.
                if (MessageBox.Show(this, Resources.ReallyCancelMessages, Resources.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
                    return;

                CommunicationsManager.Instance.CancelSendingMessagesInWaitingState();
                MessageBox.Show(this, Resources.MessagesCanceledOk, Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                // A failure is logged and reported, and the list is still redrawn below.
                Logger.WriteError(ex);
                MessageBox.Show(this, Resources.ErrorCancelingMessages, Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Reached after a cancel or an error, but not after the early returns above.
            FillMessages();
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
