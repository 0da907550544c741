/*
 * Shows the area-crossing report. The control's Load event runs LoadReport for
 * ReportAreaCrossing.rdlc and refreshes the viewer, and the override binds the report object as
 * the single main dataset.
 */
using Microsoft.Reporting.WinForms;
using BELNETEC.LORVORIX.Protocol.Model;
using System;


namespace BELNETEC.LORVORIX.PrintReports
{
    public class UserControlRepAreaCrossing : UserControlGenericReportViewer
    {
        AreaCrossingReport report;

        public UserControlRepAreaCrossing(AreaCrossingReport report)
            : base(report)
        {
            InitializeComponent();

            this.report = report;
          
            // Runs alongside the base handler that the base constructor attached.
            this.reportViewer1.LocalReport.SubreportProcessing += LocalReport_SubreportProcessing;
        }

        /// <summary>
        /// Wired to the control's own Load event in InitializeComponent; LoadReport must run before
        /// RefreshReport.
        /// </summary>
        private void UserControlRepAreaCrossing_Load(object sender, EventArgs e)
        {
            this.LoadReport();

            reportViewer1.RefreshReport();
        }


        /// <summary>
        /// Adds no data sources, so subreports receive only what the base handler supplies.
        /// </summary>
        void LocalReport_SubreportProcessing(object sender, SubreportProcessingEventArgs e)
        {
          
           
        }

        protected override void DoLoadReportDataSources()
        {
            this.bindingSourceAreaCrossingReport.DataSource = this.report;
            //feed a binding source from the report data source
            var rd = new ReportDataSource();
            // Must match the dataset name declared in ReportAreaCrossing.rdlc.
            rd.Name = "BELNETEC_LORVORIX_Protocol_Model_AreaCrossingReport";
            rd.Value = this.bindingSourceAreaCrossingReport;

            reportViewer1.LocalReport.DataSources.Add(rd);
        }

        protected override string ReportFilePath
        {
            get
            {
                return "BELNETEC.LORVORIX.PrintReports.ReportAreaCrossing.rdlc";
            }
        }

        /// <summary>
        /// Disposes this class's container before the base class disposes its own.
        /// </summary>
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
            this.bindingSourceAreaCrossingReport = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceAreaCrossingReport)).BeginInit();
            this.SuspendLayout();
            // 
            // bindingSourceAreaCrossingReport
            // 
            this.bindingSourceAreaCrossingReport.DataSource = typeof(BELNETEC.LORVORIX.Protocol.Model.AreaCrossingReport);
            // 
            // UserControlRepAreaCrossing
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "UserControlRepAreaCrossing";
            this.Load += new System.EventHandler(this.UserControlRepAreaCrossing_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceAreaCrossingReport)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.BindingSource bindingSourceAreaCrossingReport;
    }
}
