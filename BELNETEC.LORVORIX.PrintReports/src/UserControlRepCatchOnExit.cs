/*
 * Shows the catch-on-exit report. On the control's Load event, LoadReport binds the report as the
 * main dataset and SpeciesOnBoard as the species list. This class's SubreportProcessing handler
 * then passes that list to the stock-operation-species subreport, alongside the base handler's
 * generic sources.
 */
using Microsoft.Reporting.WinForms;
using BELNETEC.LORVORIX.Protocol.Model;
using System;


namespace BELNETEC.LORVORIX.PrintReports
{
    public class UserControlRepCatchOnExit : UserControlGenericReportViewer
    {
        CatchOnExitReport report;

        public UserControlRepCatchOnExit(CatchOnExitReport report)
            : base(report)
        {
            InitializeComponent();

            this.report = report;
          
            this.reportViewer1.LocalReport.SubreportProcessing += LocalReport_SubreportProcessing;
        }

        /// <summary>
        /// Wired to the control's Load event in InitializeComponent; LoadReport must run before
        /// RefreshReport so that definitions and data sources are loaded.
        /// </summary>
        private void UserControlRepCatchOnExit_Load(object sender, EventArgs e)
        {
            this.LoadReport();

            reportViewer1.RefreshReport();
        }


        void LocalReport_SubreportProcessing(object sender, SubreportProcessingEventArgs e)
        {
            string subReportPath = e.ReportPath + ".rdlc";
            // e.ReportPath plus ".rdlc" is matched against the end of the full resource name.
            if (UserControlGenericReportViewer.SUBREPORT_STOCK_OPERATION_SPECIES.Contains(subReportPath))
            {
                //feed a binding source from the Specie data source
                var rd = new ReportDataSource();
                // Must match the dataset name in the stock-operation-species layout; the
                // catch-on-entry control supplies the same name.
                rd.Name = "BELNETEC_LORVORIX_Protocol_Model_Specie";
                rd.Value = this.bindingSourceStockOperationSpecie;

                e.DataSources.Add(rd);
            }
        }

        protected override void DoLoadReportDataSources()
        {
            this.bindingSourceCatchOnExit.DataSource = this.report;
            // Set during LoadReport, before rendering raises SubreportProcessing, so the subreport
            // handler binds the current species list.
            this.bindingSourceStockOperationSpecie.DataSource = this.report.SpeciesOnBoard;

            //feed a binding source from the report data source
            var rd = new ReportDataSource();
            // Must match the dataset name declared in ReportCatchOnExit.rdlc.
            rd.Name = "BELNETEC_LORVORIX_Protocol_Model_CatchOnExitReport";
            rd.Value = this.bindingSourceCatchOnExit;

            reportViewer1.LocalReport.DataSources.Add(rd);
        }

        protected override string ReportFilePath
        {
            get
            {
                return "BELNETEC.LORVORIX.PrintReports.ReportCatchOnExit.rdlc";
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
            this.bindingSourceStockOperationSpecie = new System.Windows.Forms.BindingSource(this.components);
            this.bindingSourceCatchOnExit = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceStockOperationSpecie)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceCatchOnExit)).BeginInit();
            this.SuspendLayout();
            // 
            // bindingSourceStockOperationSpecie
            // 
            this.bindingSourceStockOperationSpecie.DataSource = typeof(BELNETEC.LORVORIX.Protocol.Model.Specie);
            // 
            // bindingSourceCatchOnExit
            // 
            this.bindingSourceCatchOnExit.DataSource = typeof(BELNETEC.LORVORIX.Protocol.Model.CatchOnExitReport);
            // 
            // UserControlRepCatchOnExit
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "UserControlRepCatchOnExit";
            this.Load += new System.EventHandler(this.UserControlRepCatchOnExit_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceStockOperationSpecie)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceCatchOnExit)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// Separate from the base class's private container; each class's Dispose releases its own.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.BindingSource bindingSourceStockOperationSpecie;
        private System.Windows.Forms.BindingSource bindingSourceCatchOnExit;
    }
}
