/*
 * Shows the activity-without-fishing report. When the embedded viewer loads, LoadReport localizes
 * ReportActivityWithoutFishing.rdlc and the override binds the report as the main dataset. A
 * second SubreportProcessing handler then supplies the partner vessel to the pair-fishing-partner
 * subreport.
 */
using System;
using Microsoft.Reporting.WinForms;
using BELNETEC.LORVORIX.Protocol.Model;


namespace BELNETEC.LORVORIX.PrintReports
{
    public class UserControlRepActivityWithoutFishing : UserControlGenericReportViewer
    {
        /// <summary>
        /// Typed reference to the same object that the base class holds as a Report.
        /// </summary>
        ActivityWithoutFishingReport report;

        public UserControlRepActivityWithoutFishing(ActivityWithoutFishingReport report)
            : base(report)
        {
            // Runs after the base constructor's own InitializeComponent, so it only creates this
            // class's binding sources and hooks the viewer's Load event.
            InitializeComponent();

            this.report = report;
          
            // Added next to the base handler, so both handlers run for every subreport.
            this.reportViewer1.LocalReport.SubreportProcessing += LocalReport_SubreportProcessing;
        }

        /// <summary>
        /// Wired to the viewer's Load event, not the control's, in InitializeComponent.
        /// </summary>
        private void reportViewer1_Load(object sender, EventArgs e)
        {
            this.LoadReport();

            reportViewer1.RefreshReport();
        }


        void LocalReport_SubreportProcessing(object sender, SubreportProcessingEventArgs e)
        {
            string subReportPath = e.ReportPath + ".rdlc";
            // Matches "SubReportPairFishingPartner" plus ".rdlc" against the full resource name.
            if (UserControlGenericReportViewer.SUBREPORT_PAIR_FISHING_PARTNER.Contains(subReportPath))
            {
                //feed a binding source from the pair fishing partner data source
                var rd = new ReportDataSource();
                rd.Name = "PairFishingPartner";
                rd.Value = this.bindingSourcePFP;

                e.DataSources.Add(rd);
            }
        }

        protected override void DoLoadReportDataSources()
        {
            this.bindingSourceActivityWithoutFishingReport.DataSource = this.report;
            // Filled during LoadReport, before rendering raises SubreportProcessing, so the
            // subreport handler binds the current partner vessel.
            this.bindingSourcePFP.DataSource = this.report.PartnerVessel;

            //feed a binding source from the report data source
            var rd = new ReportDataSource();
            // Must match the dataset name declared in ReportActivityWithoutFishing.rdlc.
            rd.Name = "BELNETEC_LORVORIX_Protocol_Model_ActivityWithoutFishingReport";
            rd.Value = this.bindingSourceActivityWithoutFishingReport;

            reportViewer1.LocalReport.DataSources.Add(rd);
        }

        protected override string ReportFilePath
        {
            get
            {
                return "BELNETEC.LORVORIX.PrintReports.ReportActivityWithoutFishing.rdlc";
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.bindingSourceActivityWithoutFishingReport = new System.Windows.Forms.BindingSource(this.components);
            this.bindingSourcePFP = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceActivityWithoutFishingReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourcePFP)).BeginInit();
            this.SuspendLayout();
            // 
            // reportViewer1
            // 
            this.reportViewer1.Load += new System.EventHandler(this.reportViewer1_Load);
            // 
            // bindingSourceActivityWithoutFishingReport
            // 
            this.bindingSourceActivityWithoutFishingReport.DataSource = typeof(BELNETEC.LORVORIX.Protocol.Model.ActivityWithoutFishingReport);
            // 
            // bindingSourcePFP
            // 
            this.bindingSourcePFP.DataSource = typeof(BELNETEC.LORVORIX.Protocol.Model.PairFishingPartner);
            // 
            // UserControlRepActivityWithoutFishing
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "UserControlRepActivityWithoutFishing";
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceActivityWithoutFishingReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourcePFP)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Separate from the base class's private container; each class's Dispose releases its own.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.BindingSource bindingSourceActivityWithoutFishingReport;
        private System.Windows.Forms.BindingSource bindingSourcePFP;
    }
}
