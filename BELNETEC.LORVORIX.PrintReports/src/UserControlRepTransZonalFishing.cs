/*
 * Shows a trans-zonal fishing report in the inherited report viewer, feeding it the report itself,
 * its catch-on-entry and catch-on-exit parts, their species lists and the target FAO species. The
 * constructor stores the typed report and subscribes to subreport processing. On Load the base
 * LoadReport runs and the viewer is refreshed. DoLoadReportDataSources points the designer's
 * binding sources at the live objects and registers the three main datasets. The subreport handler
 * later hands the species and FAO binding sources to whichever subreport asks for them, so these
 * binding sources are state shared by both paths.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using BELNETEC.LORVORIX.Protocol.Model;

namespace BELNETEC.LORVORIX.PrintReports
{
    public partial class UserControlRepTransZonalFishing : UserControlGenericReportViewer
    {
        #region members

        /// <summary>
        /// Kept typed so the overrides can reach the catch-on-entry and catch-on-exit parts without
        /// casting the report that the base class receives.
        /// </summary>
        TransZonalFishingReport report;

        #endregion members

        public UserControlRepTransZonalFishing(TransZonalFishingReport report)
            : base(report)
        {
            // Creates the binding sources first, because both the subreport handler and
            // DoLoadReportDataSources read them.
            InitializeComponent();
            this.report = report;
            // report subreports handlers.
            //
            reportViewer1.LocalReport.SubreportProcessing += new SubreportProcessingEventHandler(LocalReport_SubreportProcessing);
        }

        #region event handlers

        /// <summary>
        /// Subscribed in the designer. RefreshReport starts rendering, and during that render the
        /// handler attached in the constructor supplies the subreport data.
        /// </summary>
        private void UserControlRepTransZonalFishing_Load(object sender, EventArgs e)
        {
            LoadReport();
            reportViewer1.RefreshReport();
        }

        /// <summary>
        /// Handles the SubreportProcessing event of the LocalReport control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="Microsoft.Reporting.WinForms.SubreportProcessingEventArgs"/> instance containing the event data.</param>
        private void LocalReport_SubreportProcessing(object sender, SubreportProcessingEventArgs e)
        {
            // Appends .rdlc to the subreport path before matching it against the inherited
            // subreport name sets.
            string reportName = e.ReportPath + ".rdlc";
            // ************************************************************************************
            // Handle Stock Operation Species subreport.
            //
            if (SUBREPORT_STOCK_OPERATION_SPECIES.Contains(reportName))
            {
                ReportDataSource rds = new ReportDataSource();
                // This name must equal the dataset name declared in the subreport definition, or
                // the viewer cannot bind the rows.
                rds.Name = "BELNETEC_LORVORIX_Protocol_Model_Specie";

                bool isSpeciesOnBoard = false;
                bool isSpeciesOnBoardTotalRetain = false;
                GetParamsSubReportStockOperationSpecies(e.Parameters, out isSpeciesOnBoard, out isSpeciesOnBoardTotalRetain);

                // A true on-board flag selects the catch-on-entry species list; a false flag
                // selects the catch-on-exit species list.
                if (isSpeciesOnBoard)
                {
                    rds.Value = this.bindingSourceCatchOnEntrySpecies;
                }
                else
                {
                    rds.Value = this.bindingSourceCatchOnExitSpecies;
                }

                // The entry is added to this event's arguments, and the viewer reads it after the
                // handler returns.
                e.DataSources.Add(rds);
            }
            // ************************************************************************************
            // Handle FAO Species subreport.
            //
            if (SUBREPORT_FAO_SPECIES.Contains(reportName))
            {
                // The FAO subreport is always served from the catch-on-entry part, whatever the
                // on-board flag says.
                ReportDataSource rds = new ReportDataSource();
                rds.Name = "FAOSpecie";
                rds.Value = this.bindingSourceFAOSpecies;

                e.DataSources.Add(rds);
            }
            // ************************************************************************************
        }

        #endregion event handlers

        #region overriden methods

        /// <summary>
        /// Requires report, CatchOnEntryReport and CatchOnExitReport to be non-null, since their
        /// members are read directly. The designer set each binding source to a type; these lines
        /// swap in the live objects so that the datasets carry real rows.
        /// </summary>
        protected override void DoLoadReportDataSources()
        {
            // Binding sources.
            //
            this.bindingSourceTransZonalFishing.DataSource = report;
            this.bindingSourceCatchOnEntry.DataSource = report.CatchOnEntryReport;
            this.bindingSourceCatchOnExit.DataSource = report.CatchOnExitReport;
            this.bindingSourceCatchOnEntrySpecies.DataSource = report.CatchOnEntryReport.SpeciesOnBoard;
            this.bindingSourceCatchOnExitSpecies.DataSource = report.CatchOnExitReport.SpeciesOnBoard;
            this.bindingSourceFAOSpecies.DataSource = report.CatchOnEntryReport.TargetFAOSpecies;

            // Report parameters and report datasources.
            //
            ReportDataSource rds = new ReportDataSource();
            // Dataset names here must match the names declared in the main report definition.
            rds.Name = "BELNETEC_LORVORIX_Protocol_Model_TransZonalFishingReport";
            rds.Value = bindingSourceTransZonalFishing;
            reportViewer1.LocalReport.DataSources.Add(rds);

            rds = new ReportDataSource();
            rds.Name = "BELNETEC_LORVORIX_Protocol_Model_CatchOnEntryReport";
            rds.Value = bindingSourceCatchOnEntry;
            reportViewer1.LocalReport.DataSources.Add(rds);

            rds = new ReportDataSource();
            rds.Name = "BELNETEC_LORVORIX_Protocol_Model_CatchOnExitReport";
            rds.Value = bindingSourceCatchOnExit;
            reportViewer1.LocalReport.DataSources.Add(rds);
        }

        protected override string ReportFilePath
        {
            // Namespace-qualified name of the main report definition for this report type.
            get { return "BELNETEC.LORVORIX.PrintReports.ReportTransZonalFishing.rdlc"; }
        }

        #endregion overriden methods
    }
}
