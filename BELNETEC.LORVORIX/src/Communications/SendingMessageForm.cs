using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BELNETEC.LORVORIX.Model.Messages;
using BELNETEC.LORVORIX.UIControls;

namespace BELNETEC.LORVORIX.Communications
{
    /// <summary>
    /// The pop-up of one message being sent (see SendingMessageFormsManager): its description,
    /// time and delivery state, followed while open.
    /// </summary>
    public partial class SendingMessageForm : LightForm
    {
        private OutboxMessage mMessage;
        private bool mCloseWhenDone;
        private bool mAnswerWithErrors;

        public SendingMessageForm()
        {
            InitializeComponent();
        }

        public SendingMessageForm(OutboxMessage message, bool closeWhenDone)
            : this()
        {
            mMessage = message;
            mCloseWhenDone = closeWhenDone;
            mMessage.PropertyChanged += Message_PropertyChanged;
            RefreshState();
        }

        /// <summary>
        /// Shows the message's state; a confirmed message closes the pop-up after a few seconds
        /// when asked, a failed one is shown in red and stays.
        /// </summary>
        public void RefreshState()
        {
            if (mMessage == null) return;

            labelTitle.Text = string.IsNullOrEmpty(mMessage.MsgDesc) ? mMessage.MessageType.ToString() : mMessage.MsgDesc;
            labelDate.Text = mMessage.DateHour.ToLocalTime().ToString() + "  (Nº" + mMessage.MessageID.ToString() + ")";
            labelState.Text = mMessage.MsgSentStateAsString;

            OutboxMessage.SentMessageState state = mMessage.MsgSentState;
            bool failed = state == OutboxMessage.SentMessageState.CommLogicNotDelivered ||
                          state == OutboxMessage.SentMessageState.CommLogicNotDeliveredTimeout;
            bool done = state == OutboxMessage.SentMessageState.Confirmed ||
                        (state == OutboxMessage.SentMessageState.CommLogicDelivered && !mMessage.RequestACK);
            labelState.ForeColor = failed ? Color.Red : (done ? Color.Green : SystemColors.ControlText);

            if (done && mCloseWhenDone && !mAnswerWithErrors)
                timerClose.Start();
            else
                timerClose.Stop();
        }

        /// <summary>
        /// Shows the CCI's answer to the message; an answer with errors keeps the pop-up open.
        /// </summary>
        public void ShowAnswer(string answer, bool ok)
        {
            labelAnswer.Text = answer;
            labelAnswer.ForeColor = ok ? Color.Green : Color.Red;
            mAnswerWithErrors = !ok;
            RefreshState();
        }

        private void Message_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (this.IsDisposed || !this.IsHandleCreated) return;
            this.BeginInvoke(new MethodInvoker(RefreshState));
        }

        private void SendingMessageForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (mMessage != null)
                mMessage.PropertyChanged -= Message_PropertyChanged;
        }

        private void timerClose_Tick(object sender, EventArgs e)
        {
            timerClose.Stop();
            this.Close();
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
