/*
 * Asks whether to send a new report or a correction of an earlier one, and for a correction, which
 * stored report it replaces. Neither option starts selected and the list starts disabled with
 * nothing picked. OK closes with DialogResult.OK only once an option is chosen and, for a
 * correction, a report is picked. ReportToReplace then gives that report, or null for a new
 * report.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BELNETEC.LORVORIX.UIControls;
using BELNETEC.LORVORIX.Model;
using BELNETEC.LORVORIX.Model.Reports;
using BELNETEC.LORVORIX.Protocol;
using BELNETEC.LORVORIX.Protocol.Model;

namespace BELNETEC.LORVORIX.Operations
{
    public partial class ReportReplacementOptionsForm : Form
    {
        #region Properties

        /// <summary>
        /// The combo's selected item cast back; it is null when nothing is picked, which the
        /// new-report handler enforces.
        /// </summary>
        public ReportDBData ReportToReplace
        {
            get { return (ReportDBData)this.cbReport.SelectedItem; }
        }

        #endregion

        #region Constructor

        public ReportReplacementOptionsForm(StockOperation operation, List<ReportDBData> reports)
        {
            InitializeComponent();
            
            cbReport.DataSource = reports;
            // Binding a list selects its first report, so clearing it makes a correction need an
            // explicit pick.
            cbReport.SelectedItem = null;
            cbReport.Enabled = false;
        }

        #endregion

        #region Event Handlers

        private void buttonOk_Click(object sender, EventArgs e)
        {
            if (!this.rdSendNewReport.Checked && !this.rdSendCorrectionReport.Checked)
            {
                MessageBox.Show(this, Properties.Resources.MustSelectOption, Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }

            if (this.rdSendCorrectionReport.Checked && cbReport.SelectedItem == null)
            {
                MessageBox.Show(this, Properties.Resources.MustSelectReportToCorrect, Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }

            DialogResult = DialogResult.OK;
            Close();
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        private void rdSendNewReport_CheckedChanged(object sender, EventArgs e)
        {
            cbReport.Enabled = false;
            // Clearing the selection keeps ReportToReplace null when a new report is chosen.
            cbReport.SelectedItem = null;
        }

        private void rdSendCorrectionReport_CheckedChanged(object sender, EventArgs e)
        {
            cbReport.Enabled = true;
        }
        #endregion

    }
}
