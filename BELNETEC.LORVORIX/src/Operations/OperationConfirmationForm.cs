/*
 * Previews a report and lets the user confirm it or go back, with an optional box to hold back
 * sending. The caller reads DialogResult, OK from Finish and Cancel from Back, together with
 * SendReport, which is false after Back.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BELNETEC.LORVORIX.UIControls;
using BELNETEC.LORVORIX.Protocol;
using BELNETEC.LORVORIX.Protocol.Model;
using BELNETEC.LORVORIX.Business;
using BELNETEC.LORVORIX.Model;
using BELNETEC.LORVORIX.PrintReports;
namespace BELNETEC.LORVORIX.Operations
{
    public partial class OperationConfirmationForm : LightForm
    {
        #region Members

        // Flag que indica se o utilizador, mais tarde, decidiu enviar o relatorio ou nao
        bool sendReport;

        /// <summary>
        /// When set, this overrides the constructor's visibility argument for every form created
        /// afterwards; for example true shows the box even if showDontSendReportCB is false, while
        /// null lets the argument decide.
        /// </summary>
        public static bool? ShowDontSendReportCheckBox = null;

        #endregion

        #region Properties
        public bool SendReport
        {
            get { return sendReport; }
        }
        #endregion

        public OperationConfirmationForm(bool isOperation, BELNETEC.LORVORIX.Protocol.Model.Report report, bool showDontSendReportCB, bool checkSendReportCB)
        {
            InitializeComponent();


            checkBoxDontSendReport.Visible = ShowDontSendReportCheckBox.GetValueOrDefault(showDontSendReportCB);
            checkBoxDontSendReport.Checked = checkSendReportCB;

            this.viewAndPrintReportsControl1.LoadControl(isOperation, report, false, false);
        }

        #region Event Handlers

        private void buttonFinish_Click(object sender, EventArgs e)
        {
            // The report is sent unless the don't-send box is ticked; the question is asked only
            // when the box is shown.
            sendReport = !this.checkBoxDontSendReport.Checked;
            if (!sendReport && this.checkBoxDontSendReport.Visible)
            {
                DialogResult res = MessageBox.Show(Properties.Resources.ReallyDontSendRepNow, Properties.Resources.AppName,
                                        MessageBoxButtons.YesNo, MessageBoxIcon.Question,
                                        MessageBoxDefaultButton.Button2);
                // No is the default button and returns without closing, so the user can untick the
                // box or go back instead.
                if (res == DialogResult.No)
                    return;
            }
           
            this.DialogResult = DialogResult.OK;
            Close();
        }

        private void buttonBack_Click(object sender, EventArgs e)
        {
            sendReport = false;
            this.DialogResult = DialogResult.Cancel;
            Close();
        }
        #endregion
    }
}
