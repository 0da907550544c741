/*
 * Takes a Queue of EGCMessage objects from the caller and, on Load, lists them in reverse queue
 * order. Each row shows the message's display date and up to 80 characters of its text, and the
 * row's Tag holds the message. Selecting a row shows the full text below, sets the message's read
 * flag and turns the bold font off.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace BELNETEC.LORVORIX.Communications
{
    /// <summary>
    /// The EGC (satellite broadcast) messages received, newest first; unread ones in bold. The
    /// message selected is shown below and marked read.
    /// </summary>
    public partial class EGCMessagesForm : Form
    {
        /// <summary>
        /// Its items are cast to EGCMessage. When it is null, Load leaves the list empty.
        /// </summary>
        private Queue mMessages;

        public EGCMessagesForm()
        {
            InitializeComponent();
        }

        public EGCMessagesForm(Queue egcMessages)
            : this()
        {
            mMessages = egcMessages;
        }

        private void EGCMessagesForm_Load(object sender, EventArgs e)
        {
            if (mMessages == null) return;

            // The array is a snapshot of the queue, and the reverse loop puts the last enqueued
            // message at the top.
            object[] messages = mMessages.ToArray();
            listViewMessages.BeginUpdate();
            for (int i = messages.Length - 1; i >= 0; i--)
            {
                EGCMessage message = (EGCMessage)messages[i];
                ListViewItem item = new ListViewItem(message.EGCDisplay);
                string text = message.GetMessageText().Trim();
                // A 100-character text is shown as its first 80 characters plus "..."; a text of
                // 80 characters or fewer is shown whole.
                item.SubItems.Add(text.Length > 80 ? text.Substring(0, 80) + "..." : text);
                item.Tag = message;
                if (!message.read)
                    item.Font = new System.Drawing.Font(listViewMessages.Font, System.Drawing.FontStyle.Bold);
                listViewMessages.Items.Add(item);
            }
            listViewMessages.EndUpdate();
        }

        private void listViewMessages_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listViewMessages.SelectedItems.Count == 0)
            {
                textBoxMessage.Text = "";
                return;
            }
            ListViewItem item = listViewMessages.SelectedItems[0];
            EGCMessage message = (EGCMessage)item.Tag;
            // CRLF is first turned into LF and then every LF into CRLF, so lone LFs and CRLFs both
            // end up as a single CRLF without doubling, which the text box needs to break lines.
            textBoxMessage.Text = message.GetMessageText().Trim().Replace("\r\n", "\n").Replace("\n", "\r\n");
            message.read = true;
            item.Font = listViewMessages.Font;
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
