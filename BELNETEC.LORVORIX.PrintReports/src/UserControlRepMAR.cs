/*
 * Shows a MARReport in the inherited report viewer. The constructor keeps the report, the Load
 * handler calls the inherited LoadReport and then refreshes the viewer, and
 * DoLoadReportDataSources hands the report and its MARs list to the viewer as two named datasets.
 */
using System;
using System.Security;
using System.Windows.Forms;

using Microsoft.Reporting.WinForms;

using BELNETEC.LORVORIX.Protocol.Model;
using System.Resources;
using BELNETEC.LORVORIX.PrintReports;

namespace BELNETEC.LORVORIX.PrintReports
{
    public partial class UserControlRepMAR : UserControlGenericReportViewer
    {
        MARReport report;

        /// <summary>
        /// Prints a MAR declaration; its MAR entries are a second data source of the main report.
        /// </summary>
        public UserControlRepMAR(MARReport report)
            : base(report)
        {
            InitializeComponent();

            this.report = report;
        }

        private void UserControlRepMAR_Load(object sender, EventArgs e)
        {
            LoadReport();

            reportViewer1.RefreshReport();
        }

        protected override void DoLoadReportDataSources()
        {
            // The designer gave both binding sources only a type, which yields an empty list of
            // that type; these lines put in the real report and its MAR entries.
            this.bindingSourceMARReport.DataSource = this.report;

            this.bindingSourceMAR.DataSource = this.report.MARs;

            var rds = new ReportDataSource();
            // Must match the dataset names the MAR template declares.
            rds.Name = "BELNETEC_LORVORIX_Protocol_Model_MARReport";
            rds.Value = this.bindingSourceMARReport;

            this.reportViewer1.LocalReport.DataSources.Add(rds);

            // A new object is needed: the first is already in the collection, and renaming it
            // would rename that entry.
            rds = new ReportDataSource();
            rds.Name = "BELNETEC_LORVORIX_Protocol_Model_Operations_MAR";
            rds.Value = this.bindingSourceMAR;

            this.reportViewer1.LocalReport.DataSources.Add(rds);
        }

        #region overrides

        protected override string ReportFilePath
        {
            get { return "BELNETEC.LORVORIX.PrintReports.ReportMAR.rdlc"; }
        }

        #endregion
    }
}
