/*
 * Shows a departure report with two kinds of subreport: fishing gear on board and initial species.
 * The main report gets one named data source built from the report object. The gear and species
 * binding sources are filled at the same time, but they reach the viewer only when a matching
 * subreport asks for data during rendering.
 */
using System;
using System.Collections.Generic;
using System.Security;
using System.Windows.Forms;

using Microsoft.Reporting.WinForms;

using BELNETEC.LORVORIX.Protocol.Model;
using System.Resources;
using BELNETEC.LORVORIX.PrintReports;

namespace BELNETEC.LORVORIX.PrintReports
{
    public partial class UserControlRepDeparture : UserControlGenericReportViewer
    {
        DepartureReport report;

        public UserControlRepDeparture(DepartureReport report)
            : base(report)
        {
            InitializeComponent();

            this.report = report;

            // Subreport data reaches the viewer only through this event, and the handler reads the
            // binding sources filled in DoLoadReportDataSources.
            reportViewer1.LocalReport.SubreportProcessing += new SubreportProcessingEventHandler(LocalReport_SubreportProcessing);

        }

        private void UserControlRepDeparture_Load(object sender, EventArgs e)
        {
            LoadReport();

            reportViewer1.RefreshReport();
        }

        void LocalReport_SubreportProcessing(object sender, SubreportProcessingEventArgs e)
        {
            // Check the name of the sub-report to see which one is being loaded.
            string reportPath = e.ReportPath + ".rdlc";
            // The event gives the subreport path without its extension, so ".rdlc" is appended
            // before it is checked against the subreport constants. Both checks always run, so a
            // path matching both gets both sources.
            if (SUBREPORT_STOCK_OPERATION_SPECIES.Contains(reportPath))
            {
                var rds = new ReportDataSource();
                rds.Name = "BELNETEC_LORVORIX_Protocol_Model_Specie";
                rds.Value = this.bindingSourceStockOperationSpecie;

                e.DataSources.Add(rds);
            }

            if (SUBREPORT_FISHING_GEAR.Contains(reportPath))
            {
                var rds = new ReportDataSource();
                rds.Name = "BELNETEC_LORVORIX_Protocol_Model_FishingGear";
                rds.Value = this.bindingSourceFishingGear;

                e.DataSources.Add(rds);

            }
        }

        protected override void DoLoadReportDataSources()
        {
            this.bindingSourceDepartureReport.DataSource = this.report;

            // A null gear list is replaced with an empty list, so the subreport binds to zero rows
            // instead of a null source. The species list below is handled the same way.
            if(this.report.FishingGearOnBoard!=null)
                this.bindingSourceFishingGear.DataSource = this.report.FishingGearOnBoard;
            else
                this.bindingSourceFishingGear.DataSource = new List<FishingGear>();

            if (this.report.InitialSpecies != null)
                this.bindingSourceStockOperationSpecie.DataSource = this.report.InitialSpecies;
            else
                this.bindingSourceStockOperationSpecie.DataSource = new List<Specie>();

            var rds = new ReportDataSource();
            rds.Name = "BELNETEC_LORVORIX_Protocol_Model_DepartureReport";
            rds.Value = this.bindingSourceDepartureReport;

            this.reportViewer1.LocalReport.DataSources.Add(rds);
        }

        #region overrides

        protected override string ReportFilePath
        {
            get { return "BELNETEC.LORVORIX.PrintReports.ReportDeparture.rdlc"; }
        }

        #endregion
    }
}
