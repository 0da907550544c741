/*
 * Shows an end of fishing report in the inherited viewer. The constructor stores the report and
 * subscribes to subreport processing. The control's Load event calls the inherited LoadReport and
 * then refreshes the viewer. The data source override binds the report object to one named data
 * source, which is all the data this control provides.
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
    public partial class UserControlRepEndOfFishing : UserControlGenericReportViewer
    {
        EndOfFishingReport report;

        public UserControlRepEndOfFishing(EndOfFishingReport report)
            : base(report)
        {
            InitializeComponent();

            this.report = report;

            reportViewer1.LocalReport.SubreportProcessing += new SubreportProcessingEventHandler(LocalReport_SubreportProcessing);

        }

        private void UserControlRepEndOfFishing_Load(object sender, EventArgs e)
        {
            LoadReport();

            reportViewer1.RefreshReport();
        }

        /// <summary>
        /// The handler is empty, so any subreport in this layout gets no data from this class.
        /// </summary>
        void LocalReport_SubreportProcessing(object sender, SubreportProcessingEventArgs e)
        {
        }

        protected override void DoLoadReportDataSources()
        {
            this.bindingSourceEndOfFishing.DataSource = this.report;

            var rds = new ReportDataSource();
            // This name must match the dataset name declared in the report definition for the
            // viewer to bind it.
            rds.Name = "BELNETEC_LORVORIX_Protocol_Model_EndOfFishingReport";
            rds.Value = this.bindingSourceEndOfFishing;

            this.reportViewer1.LocalReport.DataSources.Add(rds);

        }

        #region overrides

        protected override string ReportFilePath
        {
            get { return "BELNETEC.LORVORIX.PrintReports.ReportEndOfFishing.rdlc"; }
        }

        #endregion
    }
}
