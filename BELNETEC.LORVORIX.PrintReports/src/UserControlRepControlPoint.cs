/*
 * Shows a control point report in the inherited viewer. The constructor stores the report and
 * subscribes to subreport processing. The control's Load event calls the inherited LoadReport and
 * then refreshes the viewer. The data source override binds the report object to one named data
 * source, which is the only data this control hands to the viewer.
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
    public partial class UserControlRepControlPoint : UserControlGenericReportViewer
    {
        ControlPointReport report;

        public UserControlRepControlPoint(ControlPointReport report)
            : base(report)
        {
            InitializeComponent();

            this.report = report;

            // The handler is empty, so any subreport in this layout gets no data from this class.
            reportViewer1.LocalReport.SubreportProcessing += new SubreportProcessingEventHandler(LocalReport_SubreportProcessing);

        }

        private void UserControlRepControlPoint_Load(object sender, EventArgs e)
        {
            LoadReport();

            reportViewer1.RefreshReport();
        }

        void LocalReport_SubreportProcessing(object sender, SubreportProcessingEventArgs e)
        {
        }

        protected override void DoLoadReportDataSources()
        {
            this.bindingSourceControlPoint.DataSource = this.report;

            var rds = new ReportDataSource();
            // This name must match the dataset name declared in the report definition, or the
            // viewer cannot bind the data to it.
            rds.Name = "BELNETEC_LORVORIX_Protocol_Model_ControlPointReport";
            rds.Value = this.bindingSourceControlPoint;

            this.reportViewer1.LocalReport.DataSources.Add(rds);

        }

        #region overrides

        protected override string ReportFilePath
        {
            get { return "BELNETEC.LORVORIX.PrintReports.ReportControlPoint.rdlc"; }
        }

        #endregion
    }
}
