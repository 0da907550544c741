using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BELNETEC.LORVORIX.Business;
using BELNETEC.LORVORIX.Model.Messages;
using BELNETEC.LORVORIX.Properties;
using BELNETEC.LORVORIX.Protocol.Model;
using GALBEVIK.LORVORIX.Protocol.Messages;

namespace BELNETEC.LORVORIX.Communications
{
    /// <summary>
    /// The main window's pop-ups of the messages being sent: one SendingMessageForm per message,
    /// opened when it is queued and refreshed at each change of its delivery state, stacked in
    /// the owner's bottom-right corner. The CCI's answer to a communication test is shown in the
    /// pop-up of the test message.
    /// </summary>
    public static class SendingMessageFormsManager
    {
        private static readonly Dictionary<int, SendingMessageForm> mForms = new Dictionary<int, SendingMessageForm>();
        private static Form mOwner;
        private static bool mListening;

        /// <summary>
        /// Shows the pop-up of msg, or refreshes it when it is open. With closeWhenDone the pop-up
        /// closes itself a few seconds after the message is confirmed. It may be called off the
        /// UI thread: the work is then passed to the owner's thread.
        /// </summary>
        public static void Show(Form owner, OutboxMessage msg, bool closeWhenDone)
        {
            if (msg == null) return;
            if (owner != null && owner.InvokeRequired)
            {
                owner.BeginInvoke(new MethodInvoker(delegate { Show(owner, msg, closeWhenDone); }));
                return;
            }
            GetForm(owner, msg, closeWhenDone).RefreshState();
        }

        private static SendingMessageForm GetForm(Form owner, OutboxMessage msg, bool closeWhenDone)
        {
            mOwner = owner;
            if (!mListening && CommunicationsManager.Instance.Initialized)
            {
                CommunicationsManager.Instance.OnCCIResponseMessageReceived += Instance_OnCCIResponseMessageReceived;
                mListening = true;
            }

            SendingMessageForm form;
            if (!mForms.TryGetValue(msg.MessageID, out form) || form.IsDisposed)
            {
                int messageID = msg.MessageID;
                form = new SendingMessageForm(msg, closeWhenDone);
                form.FormClosed += delegate { mForms.Remove(messageID); };
                mForms[messageID] = form;

                Rectangle area = owner != null ? owner.Bounds : Screen.PrimaryScreen.WorkingArea;
                int stack = (mForms.Count - 1) % 5;
                form.StartPosition = FormStartPosition.Manual;
                form.Location = new Point(area.Right - form.Width - 10, area.Bottom - (form.Height + 5) * (stack + 1) - 30);
                form.Show(owner);
            }
            return form;
        }

        /// <summary>
        /// The answer to a communication test: all recipients reached, or the error and the
        /// recipients that were not.
        /// </summary>
        private static void Instance_OnCCIResponseMessageReceived(GALBEVIK.LORVORIX.Protocol.Messages.Base.Message msg, int originalMessageID)
        {
            CCICommunicationTestResponseMessage answer = msg as CCICommunicationTestResponseMessage;
            Form owner = mOwner;
            if (answer == null || owner == null || owner.IsDisposed) return;

            bool ok = answer.ErrorCodeEnum == CCIReportResponseErrorCodeEnum.None && string.IsNullOrEmpty(answer.ErrorMessage) &&
                      (answer.NackDestinationEntities == null || answer.NackDestinationEntities.Count == 0);
            string text = Resources.CommunicationTest + ": " + (ok ? Resources.OK : Resources.Error);
            if (answer.ErrorCodeEnum != CCIReportResponseErrorCodeEnum.None)
                text += "\r\n" + Resources.ErrorCode + ((int)answer.ErrorCodeEnum).ToString();
            if (!string.IsNullOrEmpty(answer.ErrorMessage))
                text += "\r\n" + Resources.ErrorMessage + ": " + answer.ErrorMessage;
            if (answer.NackDestinationEntities != null && answer.NackDestinationEntities.Count > 0)
            {
                text += "\r\n" + Resources.RecipientsWithErrors + ":";
                foreach (ReportDestinationEntity entity in answer.NackDestinationEntities)
                    text += " " + entity.Code;
            }

            owner.BeginInvoke(new MethodInvoker(delegate
            {
                OutboxMessage sent = CommunicationsManager.Instance.GetOutboxMessageByID(originalMessageID);
                if (sent != null)
                    GetForm(owner, sent, true).ShowAnswer(text, ok);
            }));
        }
    }
}
