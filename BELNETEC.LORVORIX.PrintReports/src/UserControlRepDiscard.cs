/*
 * Shows a discard report whose layout holds a species subreport. The report object is bound as the
 * main named data source, and the discarded species list goes into a second binding source. That
 * second source is passed to the viewer only when the species subreport requests data while
 * rendering.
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
    public partial class UserControlRepDiscard : UserControlGenericReportViewer
    {
        DiscardReport report;

        public UserControlRepDiscard(DiscardReport report)
            : base(report)
        {
            InitializeComponent();

            this.report = report;

            // Subscribing in the constructor means the handler is in place before the Load event
            // starts rendering.
            reportViewer1.LocalReport.SubreportProcessing += new SubreportProcessingEventHandler(LocalReport_SubreportProcessing);

        }

        private void UserControlRepDiscard_Load(object sender, EventArgs e)
        {
            LoadReport();

            reportViewer1.RefreshReport();
        }

        void LocalReport_SubreportProcessing(object sender, SubreportProcessingEventArgs e)
        {
            // Check the name of the sub-report to see which one is being loaded.
            string reportPath = e.ReportPath + ".rdlc";
            // The path was given the ".rdlc" suffix above so it can be compared with the constant.
            // Any other subreport gets no data from this handler.
            if (SUBREPORT_STOCK_OPERATION_SPECIES.Contains(reportPath))
            {
                var rds = new ReportDataSource();
                rds.Name = "BELNETEC_LORVORIX_Protocol_Model_Specie";
                rds.Value = this.bindingSourceStockOperationSpecie;

                e.DataSources.Add(rds);
            }
        }

        protected override void DoLoadReportDataSources()
        {
            this.bindingSourceDiscardReport.DataSource = this.report;

            // The discarded species list is assigned as it is, with no empty-list substitution
            // when it is null.
            this.bindingSourceStockOperationSpecie.DataSource = this.report.SpeciesDiscarded;

            var rds = new ReportDataSource();
            rds.Name = "BELNETEC_LORVORIX_Protocol_Model_DiscardReport";
            rds.Value = this.bindingSourceDiscardReport;

            // Only the main report source is registered here; the species source is added per
            // subreport request in the handler.
            this.reportViewer1.LocalReport.DataSources.Add(rds);
        }

        #region overrides

        protected override string ReportFilePath
        {
            get { return "BELNETEC.LORVORIX.PrintReports.ReportDiscard.rdlc"; }
        }

        #endregion
    }
}
