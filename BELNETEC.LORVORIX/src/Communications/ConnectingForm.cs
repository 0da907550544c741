/*
 * Runs one asynchronous connection attempt of an AbstractCommLogic and mirrors its progress, state
 * text and result on screen. Load subscribes to three logic events and starts AsyncConnect;
 * FormClosed removes the same handlers. Each handler routes its UI change through RunOnUIThread.
 * The _connecting flag is set before each attempt and cleared when its done event is handled;
 * Cancel uses it to decide whether to call CancelConnectAsync. Retry resets the controls and
 * starts again with the same ConnectionParams.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using BELNETEC.LORVORIX.UIControls;
using GALBEVIK.Communication.Channel;
using GALBEVIK.Communication.Logic;
using GALBEVIK.Communication.Logic.Utilities;

namespace BELNETEC.LORVORIX.Communications
{
    /// <summary>
    /// Connects the communication logic's channels and shows the progress. It closes itself once
    /// connected; on a failure it shows the error and stays open until closed. Cancel asks the
    /// logic to stop connecting.
    /// </summary>
    public partial class ConnectingForm : LightForm
    {
        /// <summary>
        /// Null when the parameterless constructor is used; Load then closes the form at once.
        /// </summary>
        private AbstractCommLogic _commLogic;
        /// <summary>
        /// One instance is reused for the first attempt and every retry.
        /// </summary>
        private ConnectionParams _connParams = new ConnectionParams();
        /// <summary>
        /// True from each AsyncConnect call until its done event is handled on the UI thread.
        /// </summary>
        private bool _connecting;

        public ConnectingForm()
        {
            InitializeComponent();
        }

        public ConnectingForm(Form owner, AbstractCommLogic commLogic)
            : this()
        {
            this.Owner = owner;
            _commLogic = commLogic;
        }

        private void ConnectingForm_Load(object sender, EventArgs e)
        {
            // Nothing to connect (communications not started) or already connected.
            if (_commLogic == null || _commLogic.ChannelsConnected)
            {
                // Close is deferred with BeginInvoke so it runs after Load returns, not in the
                // middle of it.
                BeginInvoke(new MethodInvoker(this.Close));
                return;
            }

            labelCommName.Text = _commLogic.CommName;
            // Subscribed before AsyncConnect starts, so no early progress or done event is missed.
            _commLogic.ConnectionProgressChangedEvent += CommLogic_ConnectionProgressChangedEvent;
            _commLogic.StateDescriptionChangedEvent += CommLogic_StateDescriptionChangedEvent;
            _commLogic.AsyncConnectDoneEvent += CommLogic_AsyncConnectDoneEvent;

            _connecting = true;
            _commLogic.AsyncConnect(_connParams);
        }

        private void ConnectingForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Load subscribes nothing when there is no logic, so there is nothing to remove.
            if (_commLogic == null) return;

            _commLogic.ConnectionProgressChangedEvent -= CommLogic_ConnectionProgressChangedEvent;
            _commLogic.StateDescriptionChangedEvent -= CommLogic_StateDescriptionChangedEvent;
            _commLogic.AsyncConnectDoneEvent -= CommLogic_AsyncConnectDoneEvent;
        }

        #region Comm logic events (raised off the UI thread)

        private void CommLogic_ConnectionProgressChangedEvent(object sender, ProgressChangedEventArgs e)
        {
            // ProgressBar.Value throws outside Minimum..Maximum. The clamp keeps it within 0..100,
            // so 130 becomes 100 and -5 becomes 0.
            RunOnUIThread(delegate { progressBarConnection.Value = Math.Max(0, Math.Min(100, e.ProgressPercentage)); });
        }

        private void CommLogic_StateDescriptionChangedEvent(object sender, string stateDescription)
        {
            // Empty descriptions are ignored, so the label keeps the last non-empty text.
            if (string.IsNullOrEmpty(stateDescription)) return;
            RunOnUIThread(delegate { labelState.Text = stateDescription; });
        }

        private void CommLogic_AsyncConnectDoneEvent(object sender, AsyncResultEventArgs e)
        {
            RunOnUIThread(delegate
            {
                // Cleared first, so Cancel (now acting as close) no longer calls
                // CancelConnectAsync.
                _connecting = false;
                // Connected, or a cancelled connection (which ends without error): nothing more to show.
                if (e.Error == null)
                {
                    this.Close();
                    return;
                }
                progressBarConnection.Value = 0;
                // Example: an error "Connection failed" with an inner error "Port busy" shows both
                // messages on two lines.
                labelState.Text = e.Error.InnerException != null
                    ? e.Error.Message + "\r\n" + e.Error.InnerException.Message
                    : e.Error.Message;
                // The button caption switches to the close text from the form's resources; its
                // click handler only closes now, since _connecting is false.
                buttonCancel.Text = new ComponentResourceManager(typeof(ConnectingForm)).GetString("CloseText");
                buttonRetry.Visible = true;
            });
        }

        #endregion

        private void RunOnUIThread(MethodInvoker action)
        {
            // After closing, the handle is gone; BeginInvoke would throw without one, and
            // InvokeRequired cannot tell the threads apart.
            if (this.IsDisposed || !this.IsHandleCreated) return;
            if (this.InvokeRequired)
                this.BeginInvoke(action);
            else
                action();
        }

        private void buttonRetry_Click(object sender, EventArgs e)
        {
            buttonRetry.Visible = false;
            // Restores the designer caption by reading the same resource key that ApplyResources
            // uses.
            buttonCancel.Text = new ComponentResourceManager(typeof(ConnectingForm)).GetString("buttonCancel.Text");
            labelState.Text = "";
            _connecting = true;
            _commLogic.AsyncConnect(_connParams);
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // A cancel is requested only while an attempt is running. The form then closes without
            // waiting for that attempt's done event.
            if (_connecting)
            {
                _commLogic.CancelConnectAsync();
            }
            this.Close();
        }
    }
}
