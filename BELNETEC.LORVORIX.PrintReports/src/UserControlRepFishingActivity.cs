/*
 * Shows a fishing activity report in which each activity has subreports for gear operation, gear
 * and species, plus a pair fishing partner subreport. Before binding, DoLoadReportDataSources
 * numbers the activities by their list position. Subreports pass that number back as a parameter,
 * and GetFishingActivity uses it to find the activity whose shot or retrieved operation, gear or
 * species fills a shared binding source for that call. Rendering starts from the viewer's own Load
 * event, as wired in InitializeComponent.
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
    public partial class UserControlRepFishingActivity : UserControlGenericReportViewer
    {
        FishingActivityReport report;

        public UserControlRepFishingActivity(FishingActivityReport report)
            : base(report)
        {
            InitializeComponent();

            this.report = report;

            reportViewer1.LocalReport.SubreportProcessing += new SubreportProcessingEventHandler(LocalReport_SubreportProcessing);

        }

        /// <summary>
        /// Searches the list for the activity with this ID and returns null when none matches. Each
        /// caller turns a null result into an ApplicationException.
        /// </summary>
        FishingActivity GetFishingActivity(int id)
        {
            return this.report.FishingActivities.Find(delegate(FishingActivity fa)
            {
                return fa.ID == id;
            });
        }

        private void reportViewer1_Load(object sender, EventArgs e)
        {
            // This runs on the viewer's Load event rather than the control's, because that is the
            // event wired in InitializeComponent.
            LoadReport();

            reportViewer1.RefreshReport();
        }

        void LocalReport_SubreportProcessing(object sender, SubreportProcessingEventArgs e)
        {
            // Check the name of the sub-report to see which one is being loaded.
            string reportPath = e.ReportPath + ".rdlc";
            // The suffix added above lets the path be compared with each subreport constant. The
            // checks are independent, so one event could feed several sources.
            if (SUBREPORT_FISHING_ACTIVITIES.Contains(reportPath))
            {
                ReportDataSource rds = new ReportDataSource();
                rds.Name = "BELNETEC_LORVORIX_Protocol_Model_FishingActivity";
                rds.Value = this.bindingSourceFishingActivity;

                e.DataSources.Add(rds);
            }

            if (SUBREPORT_FISHING_GEAR_OPERATION.Contains(reportPath))
            {
                // Get the parameter values.
                int fishingActivityID;
                bool getShotValue;
                bool withFishingGear;
                // The activity ID and the shot flag come from the subreport parameters through
                // this inherited helper.
                GetParamsSubReportFishingGearOperation(e.Parameters, out fishingActivityID, out getShotValue, out withFishingGear);

                FishingActivity fa = GetFishingActivity(fishingActivityID);
                if (fa == null)
                    throw new ApplicationException("Error getting FishingActivity.");

                // True selects the shot operation and false the retrieved one. For example, ID 2
                // with the flag false binds the third activity's GearRetrievedOperation.
                if (getShotValue)
                {
                    this.bindingSourceFishingGearOperation.DataSource = fa.GearShotOperation;
                }
                else
                {
                    this.bindingSourceFishingGearOperation.DataSource = fa.GearRetrievedOperation;
                }

                // The same binding source is repointed on every call, so each subreport instance
                // sees the operation chosen by its own parameters.
                ReportDataSource rds = new ReportDataSource();
                rds.Name = "BELNETEC_LORVORIX_Protocol_Model_FishingGearOperation";
                rds.Value = this.bindingSourceFishingGearOperation;
                e.DataSources.Add(rds);
            }

            if (SUBREPORT_FISHING_GEAR.Contains(reportPath))
            {
                // Get the parameter values.
                int fishingActivityID;
                bool getShotValue;
                bool withFishingGear;
                // This uses the same parameter helper as the gear operation subreport, so both
                // subreports read the activity ID and shot flag the same way.
                GetParamsSubReportFishingGearOperation(e.Parameters, out fishingActivityID, out getShotValue, out withFishingGear);

                FishingActivity fa = GetFishingActivity(fishingActivityID);
                if (fa == null)
                    throw new ApplicationException("Error getting FishingActivity.");

                // The binding source is cleared first so that a null operation prints no gear.
                this.bindingSourceFishingGear.DataSource = null;
                if (getShotValue)
                {
                    if (fa.GearShotOperation != null)
                    {
                        this.bindingSourceFishingGear.DataSource = fa.GearShotOperation.FishingGear;
                    }
                }
                else
                {
                    if (fa.GearRetrievedOperation != null)
                    {
                        this.bindingSourceFishingGear.DataSource = fa.GearRetrievedOperation.FishingGear;
                    }
                }

                ReportDataSource rds = new ReportDataSource();
                rds.Name = "BELNETEC_LORVORIX_Protocol_Model_FishingGear";
                rds.Value = this.bindingSourceFishingGear;
                e.DataSources.Add(rds);
            }

            if (SUBREPORT_STOCK_OPERATION_SPECIES.Contains(reportPath))
            {
                int fishingActivityID;
                // Only the activity ID is needed here. That activity's species list becomes the
                // content of the shared species source.
                GetParamsSubReportStockOperationSpecies(e.Parameters, out fishingActivityID);

                FishingActivity fa = GetFishingActivity(fishingActivityID);
                if (fa == null)
                    throw new ApplicationException("Error getting FishingActivity.");

                this.bindingSourceStockOperationSpecie.DataSource = fa.Species;

                var rds = new ReportDataSource();
                rds.Name = "BELNETEC_LORVORIX_Protocol_Model_Specie";
                rds.Value = this.bindingSourceStockOperationSpecie;

                e.DataSources.Add(rds);
            }

            if (SUBREPORT_PAIR_FISHING_PARTNER.Contains(reportPath))
            {
                var rds = new ReportDataSource();
                // This name has no namespace prefix, unlike the others, and must match the dataset
                // name in the report layout exactly as written.
                rds.Name = "PairFishingPartner";
                rds.Value = this.bindingSourcePFP;

                e.DataSources.Add(rds);
            }
        }

        protected override void DoLoadReportDataSources()
        {
            // Set ID
            if (report.FishingActivities != null)
            {
                // IDs are overwritten with list positions, so three activities get 0, 1 and 2,
                // which are the values GetFishingActivity searches for. A null list is skipped.
                for (int i = 0; i < report.FishingActivities.Count; i++)
                {
                    FishingActivity fa = report.FishingActivities[i];
                    fa.ID = i;
                }
            }

            this.bindingSourceFishingActivityReport.DataSource = this.report;

            this.bindingSourceFishingActivity.DataSource = this.report.FishingActivities;
            
            // The partner data is bound now, but it reaches the viewer only when the pair fishing
            // partner subreport asks for it.
            this.bindingSourcePFP.DataSource = this.report.PartnerVessel;

            var rds = new ReportDataSource();
            rds.Name = "BELNETEC_LORVORIX_Protocol_Model_FishingActivityReport";
            rds.Value = this.bindingSourceFishingActivityReport;

            this.reportViewer1.LocalReport.DataSources.Add(rds);
        }

        #region overrides

        protected override string ReportFilePath
        {
            get { return "BELNETEC.LORVORIX.PrintReports.ReportFishingActivity.rdlc"; }
        }

        #endregion
    }
}
