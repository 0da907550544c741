using System;
using System.Windows.Forms;
using BELNETEC.LORVORIX.UIControls;

namespace BELNETEC.LORVORIX.Operations
{
    /// <summary>
    /// Asks the reason for correcting or deleting a registry or a report; the correction or
    /// deletion report carries it as its remark.
    /// </summary>
    public partial class ReportCorrectionOrDeleteReasonForm : LightForm
    {
        private bool mReasonOptional;

        public string Reason
        {
            get { return txReason.Text.Trim(); }
        }

        /// <param name="reasonOptional">The reason may be left empty.</param>
        /// <param name="description">What is asked, shown above the reason.</param>
        /// <param name="hint">The longer help, shown as the reason box's tool tip.</param>
        public ReportCorrectionOrDeleteReasonForm(bool reasonOptional, string description, string hint)
        {
            InitializeComponent();
            mReasonOptional = reasonOptional;
            labelDescription.Text = description;
            toolTip1.SetToolTip(txReason, hint);
            Text = Properties.Resources.AppName;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            if (!mReasonOptional && Reason.Length == 0)
            {
                MessageBox.Show(this, Properties.Resources.FieldCannotBeEmpty, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txReason.Focus();
                return;
            }
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
