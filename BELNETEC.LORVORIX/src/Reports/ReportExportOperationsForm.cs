/*
 * Shows the stored history of report exports, newest first, and the reports of the export picked
 * in the upper list. Load reads every operation once through ReportExportOperationMapper and keeps
 * each in its row's Tag. Selecting a row rebuilds the lower list from that Tag, so nothing is read
 * again after Load.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BELNETEC.LORVORIX.DataAccess.DataMappers;
using BELNETEC.LORVORIX.Model;
using BELNETEC.LORVORIX.Model.Reports;
using BELNETEC.LORVORIX.Properties;
using BELNETEC.Utilities;

namespace BELNETEC.LORVORIX.Reports
{
    /// <summary>
    /// The history of the report exports: when, by whom, of which trip, and the reports of the
    /// export selected.
    /// </summary>
    public partial class ReportExportOperationsForm : Form
    {
        public ReportExportOperationsForm()
        {
            InitializeComponent();
        }

        private void ReportExportOperationsForm_Load(object sender, EventArgs e)
        {
            List<ReportExportOperation> operations;
            try
            {
                operations = ReportExportOperationMapper.Instance.LoadAll();
            }
            catch (Exception ex)
            {
                // When loading fails the error is logged and shown, and the form stays open with
                // both lists empty.
                Logger.WriteError(ex);
                MessageBox.Show(this, Resources.ErrorGettingReportsList, Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Comparing b to a sorts in descending order: an export at 10:00 comes above one at
            // 09:00.
            operations.Sort(delegate(ReportExportOperation a, ReportExportOperation b) { return b.ExportDate.CompareTo(a.ExportDate); });

            foreach (ReportExportOperation op in operations)
            {
                ListViewItem item = new ListViewItem(op.ExportDate.ToLocalTime().ToString());
                item.SubItems.Add(op.User != null ? op.User.UserName : "");
                item.SubItems.Add(op.TripID.ToString());
                item.SubItems.Add(op.Reports != null ? op.Reports.Count.ToString() : "0");
                // The selection handler reads the operation back from here to list its reports.
                item.Tag = op;
                listViewOperations.Items.Add(item);
            }
        }

        private void listViewOperations_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Cleared first, so that a deselection, which also raises this event, leaves the lower
            // list empty.
            listViewReports.Items.Clear();
            if (listViewOperations.SelectedItems.Count == 0) return;

            // The designer turns MultiSelect off, so index 0 is the only selected row.
            ReportExportOperation op = (ReportExportOperation)listViewOperations.SelectedItems[0].Tag;
            if (op.Reports == null) return;
            foreach (ReportDBData report in op.Reports)
            {
                ListViewItem item = new ListViewItem("Nº" + report.GUIID.ToString());
                item.SubItems.Add(report.Report != null ? report.Report.TypeAsString : "");
                item.SubItems.Add(report.CreationDateTimeUTC.ToLocalTime().ToString());
                item.SubItems.Add(report.DeliveredAsString);
                listViewReports.Items.Add(item);
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
