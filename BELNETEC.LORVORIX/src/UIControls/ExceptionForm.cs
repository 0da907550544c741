using System;
using System.Windows.Forms;

namespace BELNETEC.LORVORIX.UIControls
{
    /// <summary>
    /// The error dialog of MainForm.HandleException: the message for the user and, on demand,
    /// the exception's details. Whether the details show is kept by the caller between calls.
    /// </summary>
    public partial class ExceptionForm : Form
    {
        private int mCollapsedHeight;
        private int mExpandedHeight;

        public ExceptionForm()
        {
            InitializeComponent();
            mCollapsedHeight = ClientSize.Height;
            mExpandedHeight = txDetails.Bottom + 12;
        }

        /// <summary>
        /// Shows the dialog modally and hands back in showDetails whether the details were shown
        /// when it closed.
        /// </summary>
        public static void Show(IWin32Window owner, string title, string message, Exception exception, ref bool showDetails)
        {
            using (ExceptionForm form = new ExceptionForm())
            {
                form.Text = title;
                form.labelMessage.Text = message;
                form.txDetails.Text = (exception == null) ? "" : exception.ToString().Replace("\r\n", "\n").Replace("\n", "\r\n");
                form.SetDetailsVisible(showDetails && exception != null);
                form.buttonDetails.Enabled = exception != null;

                // The owner may be gone or live on another thread (a crash while closing, or
                // before the main window exists): then the dialog has no owner.
                Control ownerControl = owner as Control;
                if (ownerControl != null && (ownerControl.IsDisposed || !ownerControl.Visible || ownerControl.InvokeRequired))
                {
                    owner = null;
                }
                form.ShowDialog(owner);
                showDetails = form.txDetails.Visible;
            }
        }

        private void SetDetailsVisible(bool visible)
        {
            txDetails.Visible = visible;
            buttonDetails.Text = visible ? "<< " + Properties.Resources.ErrorDetails : Properties.Resources.ErrorDetails + " >>";
            ClientSize = new System.Drawing.Size(ClientSize.Width, visible ? mExpandedHeight : mCollapsedHeight);
        }

        private void buttonDetails_Click(object sender, EventArgs e)
        {
            SetDetailsVisible(!txDetails.Visible);
        }
    }
}
