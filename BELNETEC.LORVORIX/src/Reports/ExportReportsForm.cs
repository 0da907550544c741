using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using BELNETEC.LORVORIX.Business;
using BELNETEC.LORVORIX.Model.Reports;
using BELNETEC.LORVORIX.Properties;
using BELNETEC.Utilities;

namespace BELNETEC.LORVORIX.Reports
{
    /// <summary>
    /// Exports reports to a folder through ReportsManager: each to a PDF file, or all the sent
    /// ones to one binary file for the CCI. It lists each report as it is exported, with its
    /// error if any, and where the export was written.
    /// </summary>
    public partial class ExportReportsForm : Form
    {
        private List<ReportDBData> mReports;
        private int mTripID;
        private string mFolder;
        private bool mToPDF;
        private string mExportPath;
        private int mErrors;

        public ExportReportsForm()
        {
            InitializeComponent();
        }

        public ExportReportsForm(List<ReportDBData> reports, int tripID, string folder, bool toPDF)
            : this()
        {
            mReports = reports;
            mTripID = tripID;
            mFolder = folder;
            mToPDF = toPDF;
        }

        /// <summary>
        /// Exports the reports of trip tripID into folder: to PDF files with toPDF, otherwise to
        /// the CCI's binary file.
        /// </summary>
        public static DialogResult ShowDialog(IWin32Window owner, List<ReportDBData> reports, int tripID, string folder, bool toPDF)
        {
            using (ExportReportsForm form = new ExportReportsForm(reports, tripID, folder, toPDF))
            {
                return form.ShowDialog(owner);
            }
        }

        /// <summary>
        /// Where the export was written (the new folder of the PDF files, or the folder of the
        /// binary file); null until it is done or when it failed.
        /// </summary>
        public string ExportPath
        {
            get { return mExportPath; }
        }

        private void ExportReportsForm_Shown(object sender, EventArgs e)
        {
            Export();
        }

        /// <summary>
        /// The export runs on this thread (the PDF export builds the report viewer), the list
        /// being repainted at each report.
        /// </summary>
        private void Export()
        {
            if (mReports == null) return;

            buttonClose.Enabled = false;
            labelFolderValue.Text = mFolder;
            mErrors = 0;
            ReportsManager.ExportReportProgressChanged += ReportsManager_ExportReportProgressChanged;
            try
            {
                mExportPath = mToPDF
                    ? ReportsManager.ExportReportsToPDF(mReports, mTripID, mFolder)
                    : ReportsManager.ExportSentReportsToBinary(mReports, mTripID, mFolder);
                labelFolderValue.Text = mExportPath;
                labelResult.Text = mErrors == 0 ? Resources.ReportsExportedOk : Resources.ErrorExportingReports;
                labelResult.ForeColor = mErrors == 0 ? Color.Green : Color.Red;
            }
            catch (Exception ex)
            {
                Logger.WriteError(ex);
                labelResult.Text = Resources.ErrorExportingReports + " " + ex.Message;
                labelResult.ForeColor = Color.Red;
            }
            finally
            {
                ReportsManager.ExportReportProgressChanged -= ReportsManager_ExportReportProgressChanged;
                progressBarExport.Value = 100;
                buttonClose.Enabled = true;
            }
        }

        private void ReportsManager_ExportReportProgressChanged(string message, int progress, bool error, string errorDesc)
        {
            ListViewItem item = new ListViewItem(message);
            item.SubItems.Add(error ? errorDesc : Resources.OK);
            if (error)
            {
                item.ForeColor = Color.Red;
                mErrors++;
            }
            listViewReports.Items.Add(item);
            item.EnsureVisible();
            progressBarExport.Value = Math.Max(0, Math.Min(100, progress));
            listViewReports.Refresh();
            progressBarExport.Refresh();
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.DialogResult = mErrors == 0 && mExportPath != null ? DialogResult.OK : DialogResult.Abort;
            this.Close();
        }
    }
}
