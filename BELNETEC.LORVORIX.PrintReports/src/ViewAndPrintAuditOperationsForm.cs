/*
 * Shows a list of audit operations in a report viewer, together with the user name and the date
 * range used to select them. The constructor only stores its arguments. The Load handler picks the
 * embedded report definition and registers the operations as the AuditOperation dataset. It then
 * formats the range bounds as parameters and renders the report in print layout.
 */
using System;
using System.Collections.Generic;
using BELNETEC.LORVORIX.Model;
using Microsoft.Reporting.WinForms;

namespace BELNETEC.LORVORIX.PrintReports
{
    public partial class ViewAndPrintAuditOperationsForm : System.Windows.Forms.Form
    {
        #region members

        string userName;
        DateTime startDate;
        DateTime endDate;
        List<AuditOperation> operations;

        #endregion members

        public ViewAndPrintAuditOperationsForm(System.Windows.Forms.Form owner, string userName, DateTime startDate, DateTime endDate, List<AuditOperation> operations)
        {
            InitializeComponent();
            // Owned forms stay above their owner and are minimized and closed with it.
            this.Owner = owner;
            this.userName = userName;
            this.startDate = startDate;
            this.endDate = endDate;
            this.operations = operations;
        }

        #region event handlers

        private void ViewAndPrintAuditOperationsForm_Load(object sender, EventArgs e)
        {
            this.reportViewer1.LocalReport.ReportEmbeddedResource = "BELNETEC.LORVORIX.PrintReports.ReportAuditOperations.rdlc";

            // Report data source
            ReportDataSource rds = new Microsoft.Reporting.WinForms.ReportDataSource();
            rds.Name = "AuditOperation";
            rds.Value = operations;
            this.reportViewer1.LocalReport.DataSources.Add(rds);

            // Parameters
            //
            string strStartDate = "- - -";
            string strEndDate = "- - -";
            // DateTime.MinValue and DateTime.MaxValue mark an open bound and are shown as "- - -".
            // For example, a range from MinValue to a real end date prints only the end date,
            // formatted with the current culture.
            if (startDate != DateTime.MinValue)
                strStartDate = startDate.ToString();
            if (endDate != DateTime.MaxValue)
                strEndDate = endDate.ToString();

            List<ReportParameter> lstRP = new List<ReportParameter>();
            lstRP.Add(new ReportParameter("User", this.userName));
            lstRP.Add(new ReportParameter("StartDate", strStartDate));
            lstRP.Add(new ReportParameter("EndDate", strEndDate));
            // Parameter names must match those declared in the report definition, which is chosen
            // above before the parameters are set.
            this.reportViewer1.LocalReport.SetParameters(lstRP);
            this.reportViewer1.SetDisplayMode(DisplayMode.PrintLayout);
            this.reportViewer1.ZoomMode = ZoomMode.PageWidth;

            // Load report
            this.reportViewer1.RefreshReport();
        }

        #endregion event handlers
    }
}
