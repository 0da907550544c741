/*
 * Shows an observer fishing activity report in which one species subreport is used for three
 * species lists. The report object is bound as the main data source. The captured, discarded and
 * undersize lists each get their own binding source. Each time the species subreport is processed,
 * a numeric parameter picks which of the three binding sources is handed to the viewer.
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
    public partial class UserControlRepFishingActivityObserver : UserControlGenericReportViewer
    {
        FishingActivityObserverReport report;

        public UserControlRepFishingActivityObserver(FishingActivityObserverReport report)
            : base(report)
        {
            InitializeComponent();

            this.report = report;

            reportViewer1.LocalReport.SubreportProcessing += new SubreportProcessingEventHandler(LocalReport_SubreportProcessing);

        }

        private void UserControlRepFishingActivityObserver_Load(object sender, EventArgs e)
        {
            LoadReport();

            reportViewer1.RefreshReport();
        }

        void LocalReport_SubreportProcessing(object sender, SubreportProcessingEventArgs e)
        {
            // Check the name of the sub-report to see which one is being loaded.
            string reportPath = e.ReportPath + ".rdlc";
            if (SUBREPORT_STOCK_OPERATION_SPECIES.Contains(reportPath))
            {
                // Get the parameter values.
                int param0;
                // The inherited helper reads the list selector from the subreport parameters.
                GetIDParamSubReportStockOperationSpecies(e.Parameters, out param0);

                // This is the list of 3 unique objects (one for each stock operation)
                BindingSource listBinding = null;
                // Any value other than 0, 1 or 2 matches no case and leaves listBinding null, so
                // the data source added below then has a null value.
                switch (param0)
                {
                    // 0 - CapturedSpecies
                    case 0: listBinding = this.bindingSourceCapturedSpecies;
                        break;
                    // 1 - DiscardedSpecies
                    case 1: listBinding = this.bindingSourceDiscardedSpecies;
                        break;
                    // 2 - UndersizeSpecies
                    case 2: listBinding = this.bindingSourceUndersizeSpecies;
                        break;
                }

                var rds = new ReportDataSource();
                rds.Name = "BELNETEC_LORVORIX_Protocol_Model_Specie";
                rds.Value = listBinding;

                e.DataSources.Add(rds);
            }
        }

        protected override void DoLoadReportDataSources()
        {
            // The report object is the main source. The three species lists below are kept in
            // separate binding sources because the switch chooses among them by parameter instead
            // of repointing one shared source.
            this.bindingSourceFishingActivityObserverRep.DataSource = this.report;

            // Unique objects:
            this.bindingSourceCapturedSpecies.DataSource = this.report.CapturedSpecies;

            this.bindingSourceDiscardedSpecies.DataSource = this.report.DiscardedSpecies;
            
            this.bindingSourceUndersizeSpecies.DataSource = this.report.UndersizeSpecies;
            
            var rds = new ReportDataSource();
            // This name must match the dataset name in the report definition for the main report
            // to bind.
            rds.Name = "BELNETEC_LORVORIX_Protocol_Model_FishingActivityObserverReport";
            rds.Value = this.bindingSourceFishingActivityObserverRep;

            this.reportViewer1.LocalReport.DataSources.Add(rds);
        }

        #region overrides

        protected override string ReportFilePath
        {
            get { return "BELNETEC.LORVORIX.PrintReports.ReportFishingActivityObserver.rdlc"; }
        }

        #endregion
    }
}
