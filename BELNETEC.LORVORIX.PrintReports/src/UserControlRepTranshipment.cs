/*
 * Shows a transhipment report in the inherited report viewer. The constructor keeps the typed
 * report and attaches a subreport handler. On Load the base LoadReport runs and the viewer is
 * refreshed. DoLoadReportDataSources binds the report to the main dataset and loads its two
 * species lists into binding sources. The handler later passes one of these lists to the
 * stock-operation species subreport, chosen by the subreport's on-board flag.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Reporting.WinForms;
using BELNETEC.LORVORIX.Protocol.Model;

namespace BELNETEC.LORVORIX.PrintReports
{
    public partial class UserControlRepTranshipment : UserControlGenericReportViewer
    {
        #region members

        /// <summary>
        /// Typed copy of the report, so SpeciesOnBoard and Species can be read without a cast.
        /// </summary>
        TranshipmentReport report;

        #endregion members

        public UserControlRepTranshipment(TranshipmentReport report)
            : base(report)
        {
            InitializeComponent();
            this.report = report;
            // report subreports handlers.
            //
            reportViewer1.LocalReport.SubreportProcessing += new SubreportProcessingEventHandler(LocalReport_SubreportProcessing);
        }

        #region event handlers

        /// <summary>
        /// RefreshReport renders the report, and the handler attached in the constructor supplies
        /// the subreport data during that render.
        /// </summary>
        private void UserControlRepTranshipment_Load(object sender, EventArgs e)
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
            string reportName = e.ReportPath + ".rdlc";

            // Handle Stock Operation Species subreport.
            if (SUBREPORT_STOCK_OPERATION_SPECIES.Contains(reportName))
            {
                ReportDataSource rds = new ReportDataSource();
                rds.Name = "BELNETEC_LORVORIX_Protocol_Model_Specie";

                bool isSpeciesOnBoard = false;
                // Only the on-board flag is read here, through the overload with a single out
                // parameter.
                GetParamsSubReportStockOperationSpecies(e.Parameters, out isSpeciesOnBoard);

                // True selects the SpeciesOnBoard list; false selects the general Species list.
                if (isSpeciesOnBoard)
                {
                    rds.Value = this.bindingSourceSpeciesOnBoard;
                }
                else
                {
                    rds.Value = this.bindingSourceSpecies;
                }

                e.DataSources.Add(rds);
            }
        }

        #endregion event handlers

        #region overriden methods

        /// <summary>
        /// Both species lists are loaded into binding sources, but only the main dataset is
        /// registered here. The lists reach the viewer solely through the subreport handler.
        /// </summary>
        protected override void DoLoadReportDataSources()
        {
            // Binding sources.
            //
            this.bindingSourceTranshipment.DataSource = report;
            this.bindingSourceSpeciesOnBoard.DataSource = report.SpeciesOnBoard;
            this.bindingSourceSpecies.DataSource = report.Species;

            // Report parameters and report datasources.
            //
            ReportDataSource rds = new ReportDataSource();
            rds.Name = "BELNETEC_LORVORIX_Protocol_Model_TranshipmentReport";
            rds.Value = bindingSourceTranshipment;
            reportViewer1.LocalReport.DataSources.Add(rds);
        }

        protected override string ReportFilePath
        {
            get { return "BELNETEC.LORVORIX.PrintReports.ReportTranshipment.rdlc"; }
        }

        #endregion overriden methods
    }
}
