/*
 * Shows the stored chat text messages, newest first, and sends new ones through
 * ChatTextMessagesManager. A static field tracks the open instance. Load closes any previous
 * instance, subscribes to the manager's received and delivery-state events, and fills the list;
 * FormClosed unsubscribes and clears the field. Every refresh reloads all messages from
 * ChatTextMessageMapper and rebuilds the rows. Manager events reach FillMessages through
 * BeginInvoke. Each row keeps its ChatTextMessage in Tag, and the selection handler reads the full
 * text back from there.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BELNETEC.LORVORIX.Business;
using BELNETEC.LORVORIX.DataAccess.DataMappers;
using BELNETEC.LORVORIX.Model;
using BELNETEC.LORVORIX.Model.Messages;
using BELNETEC.LORVORIX.Properties;
using BELNETEC.Utilities;
using GALBEVIK.LORVORIX.Protocol.Messages;

namespace BELNETEC.LORVORIX.Communications
{
    /// <summary>
    /// The chat with the shore (CCI): the messages sent and received, newest first, with their
    /// delivery state, and a box to send a new one through ChatTextMessagesManager. Only one is
    /// open at a time: opening a new one closes the previous, so the main window can open it at
    /// every message without piling windows up.
    /// </summary>
    public partial class ChatMessagesForm : Form
    {
        /// <summary>
        /// Static, so it is shared by all instances; it points at the last loaded form until that
        /// form closes.
        /// </summary>
        private static ChatMessagesForm mOpenForm;

        public ChatMessagesForm()
        {
            InitializeComponent();
        }

        private void ChatMessagesForm_Load(object sender, EventArgs e)
        {
            // Closing the previous form runs its FormClosed handler, which removes its manager
            // subscriptions so it stops refreshing.
            if (mOpenForm != null && !mOpenForm.IsDisposed)
                mOpenForm.Close();
            mOpenForm = this;
            // The text box stops input at the message length limit, so longer text cannot be typed
            // or pasted.
            textBoxNewMessage.MaxLength = ChatMessage.MessageTextMaxChars;

            // These are static events, so they hold a reference to this form until the handlers
            // are removed. Subscribing in Load means the window handle exists before any refresh
            // is posted.
            ChatTextMessagesManager.ChatTextMessageReceived += ChatTextMessagesManager_ChatTextMessageReceived;
            ChatTextMessagesManager.ChatTextMessageDeliveryStateChanged += ChatTextMessagesManager_ChatTextMessageDeliveryStateChanged;
            FillMessages();
        }

        private void ChatMessagesForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Must mirror Load. Otherwise a closed form stays referenced by the static events and
            // keeps being called.
            ChatTextMessagesManager.ChatTextMessageReceived -= ChatTextMessagesManager_ChatTextMessageReceived;
            ChatTextMessagesManager.ChatTextMessageDeliveryStateChanged -= ChatTextMessagesManager_ChatTextMessageDeliveryStateChanged;
            // Checked so a form never clears an entry that points to another form.
            if (mOpenForm == this)
                mOpenForm = null;
        }

        private void FillMessages()
        {
            List<ChatTextMessage> messages;
            try
            {
                // If loading fails, the error is shown and the rows already displayed are left
                // unchanged.
                messages = ChatTextMessageMapper.Instance.LoadAll();
            }
            catch (Exception ex)
            {
                Logger.WriteError(ex);
                MessageBox.Show(this, Resources.ErrorGettingTextMessagesFromDB, Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            messages.RemoveAll(delegate(ChatTextMessage m) { return m.Deleted; });
            // Comparing b to a gives descending order; for example, a 10:05 message comes before a
            // 09:50 one. Both sides go through LocalTime, so sent and received messages are
            // compared on one clock.
            messages.Sort(delegate(ChatTextMessage a, ChatTextMessage b) { return LocalTime(b).CompareTo(LocalTime(a)); });

            // BeginUpdate and EndUpdate suppress repainting while the rows are rebuilt.
            listViewMessages.BeginUpdate();
            listViewMessages.Items.Clear();
            foreach (ChatTextMessage m in messages)
            {
                ListViewItem item = new ListViewItem(LocalTime(m).ToString());
                item.SubItems.Add(m.DirectionAsString);
                // The delivery state is shown only for sent messages; received rows leave the
                // column blank.
                item.SubItems.Add(m.Direction == ChatMessageDirectionEnum.Sent ? m.DeliveryStateAsString : "");
                item.SubItems.Add(m.Text);
                item.ForeColor = m.Direction == ChatMessageDirectionEnum.Received ? Color.DarkBlue : SystemColors.WindowText;
                // The selection handler casts Tag back to ChatTextMessage, so every row must carry
                // one.
                item.Tag = m;
                listViewMessages.Items.Add(item);
            }
            listViewMessages.EndUpdate();
            // Rebuilding the rows drops the selection, so the detail box is emptied to match.
            textBoxSelected.Text = "";
        }

        /// <summary>
        /// Sent messages are stored in UTC, received ones in local time.
        /// </summary>
        private static DateTime LocalTime(ChatTextMessage m)
        {
            // Example: on a machine at UTC+2, a sent message stored as 08:00 shows 10:00, while a
            // received one stored as 10:00 shows unchanged.
            return m.Direction == ChatMessageDirectionEnum.Sent ? m.DateTime.ToLocalTime() : m.DateTime;
        }

        private void RefreshOnUIThread()
        {
            // BeginInvoke needs a window handle. Events that arrive before the handle exists or
            // after disposal are dropped.
            if (this.IsDisposed || !this.IsHandleCreated) return;
            // BeginInvoke queues FillMessages on the thread that owns the handle and returns
            // without waiting, so the caller is not blocked.
            this.BeginInvoke(new MethodInvoker(FillMessages));
        }

        private void ChatTextMessagesManager_ChatTextMessageReceived(ChatTextMessage message)
        {
            // Both manager events lead to a full reload rather than an update of one row.
            RefreshOnUIThread();
        }

        private void ChatTextMessagesManager_ChatTextMessageDeliveryStateChanged(ChatTextMessage message, ChatResponseMessage responseMessage)
        {
            RefreshOnUIThread();
        }

        private void listViewMessages_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndexChanged also fires when the selection is cleared; the count check then
            // empties the box instead of indexing an empty collection.
            textBoxSelected.Text = listViewMessages.SelectedItems.Count > 0
                ? ((ChatTextMessage)listViewMessages.SelectedItems[0].Tag).Text
                : "";
        }

        private void buttonSend_Click(object sender, EventArgs e)
        {
            // Trimmed first, so text made only of whitespace is rejected as empty.
            string text = textBoxNewMessage.Text.Trim();
            if (text.Length == 0)
            {
                MessageBox.Show(this, Resources.NeedToFillTextMessage, Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            try
            {
                ChatTextMessagesManager.SendChatTextMessage(text);
                // Cleared only when sending does not throw, so the user can retry with the same
                // text.
                textBoxNewMessage.Text = "";
            }
            catch (Exception ex)
            {
                Logger.WriteError(ex);
                MessageBox.Show(this, Resources.ErrorSendingMessage + "\r\n" + ex.Message, Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Reloads after both success and failure, so the list shows what the store holds
            // either way.
            FillMessages();
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
