/*
 * Shows the catch-on-entry report. The control's Load event runs LoadReport, whose override binds
 * the report as the main dataset and fills two list sources from SpeciesOnBoard and
 * TargetFAOSpecies. During rendering, this class's SubreportProcessing handler hands the species
 * list to the stock-operation-species subreport and the FAO list to the FAO-species subreport. The
 * base handler still serves the generic subreport.
 */
using Microsoft.Reporting.WinForms;
using BELNETEC.LORVORIX.Protocol.Model;
using System;
using System.Collections.Generic;


namespace BELNETEC.LORVORIX.PrintReports
{
    public class UserControlRepCatchOnEntry : UserControlGenericReportViewer
    {
        CatchOnEntryReport report;

        public UserControlRepCatchOnEntry(CatchOnEntryReport report)
            : base(report)
        {
            InitializeComponent();

            this.report = report;
          
            this.reportViewer1.LocalReport.SubreportProcessing += LocalReport_SubreportProcessing;
        }

        /// <summary>
        /// Wired to the control's Load event in InitializeComponent; definitions and data sources
        /// must be in place before RefreshReport renders.
        /// </summary>
        private void UserControlRepCatchOnEntry_Load(object sender, EventArgs e)
        {
            this.LoadReport();

            reportViewer1.RefreshReport();
        }


        void LocalReport_SubreportProcessing(object sender, SubreportProcessingEventArgs e)
        {
            string subReportPath = e.ReportPath + ".rdlc";
            // Matched by file-name suffix as in the base handler; the two checks are independent
            // of each other.
            if (UserControlGenericReportViewer.SUBREPORT_STOCK_OPERATION_SPECIES.Contains(subReportPath))
            {
                //feed a binding source from the Specie data source
                var rd = new ReportDataSource();
                // Must match the dataset name declared in the stock-operation-species subreport
                // layout.
                rd.Name = "BELNETEC_LORVORIX_Protocol_Model_Specie";
                rd.Value = this.bindingSourceStockOperationSpecie;

                e.DataSources.Add(rd);
            }

            if (UserControlGenericReportViewer.SUBREPORT_FAO_SPECIES.Contains(subReportPath))
            {
                //feed a binding source from the FAOSpecies data source
                var rd = new ReportDataSource();
                // Must match the dataset name declared in the FAO-species subreport layout.
                rd.Name = "FAOSpecie";
                rd.Value = this.bindingSourceFAOSpecie;

                e.DataSources.Add(rd);
            }

        }

        protected override void DoLoadReportDataSources()
        {
            this.bindingSourceCatchOnEntry.DataSource = this.report;

            // A null list is replaced with an empty list of the same element type, so the binding
            // source always holds a list of the expected type.
            if (report.SpeciesOnBoard != null)
            {
                this.bindingSourceStockOperationSpecie.DataSource = this.report.SpeciesOnBoard;
            }
            else
            {
                this.bindingSourceStockOperationSpecie.DataSource = new List<Specie>();
            }

            if (report.TargetFAOSpecies != null)
            {
                this.bindingSourceFAOSpecie.DataSource = this.report.TargetFAOSpecies;
            }
            else
            {
                this.bindingSourceFAOSpecie.DataSource = new List<FAOSpecie>();
            }


            //feed a binding source from the report data source
            var rd = new ReportDataSource();
            // Must match the dataset name declared in ReportCatchOnEntry.rdlc.
            rd.Name = "BELNETEC_LORVORIX_Protocol_Model_CatchOnEntryReport";
            rd.Value = this.bindingSourceCatchOnEntry;

            reportViewer1.LocalReport.DataSources.Add(rd);
        }

        protected override string ReportFilePath
        {
            get
            {
                return "BELNETEC.LORVORIX.PrintReports.ReportCatchOnEntry.rdlc";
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
            this.bindingSourceCatchOnEntry = new System.Windows.Forms.BindingSource(this.components);
            this.bindingSourceStockOperationSpecie = new System.Windows.Forms.BindingSource(this.components);
            this.bindingSourceFAOSpecie = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceCatchOnEntry)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceStockOperationSpecie)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceFAOSpecie)).BeginInit();
            this.SuspendLayout();
            // 
            // bindingSourceCatchOnEntry
            // 
            this.bindingSourceCatchOnEntry.DataSource = typeof(BELNETEC.LORVORIX.Protocol.Model.CatchOnEntryReport);
            // 
            // bindingSourceStockOperationSpecie
            // 
            this.bindingSourceStockOperationSpecie.DataSource = typeof(BELNETEC.LORVORIX.Protocol.Model.Specie);
            // 
            // bindingSourceFAOSpecie
            // 
            this.bindingSourceFAOSpecie.DataSource = typeof(BELNETEC.LORVORIX.Protocol.Model.FAOSpecie);
            // 
            // UserControlRepCatchOnEntry
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "UserControlRepCatchOnEntry";
            this.Load += new System.EventHandler(this.UserControlRepCatchOnEntry_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceCatchOnEntry)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceStockOperationSpecie)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceFAOSpecie)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.BindingSource bindingSourceCatchOnEntry;
        private System.Windows.Forms.BindingSource bindingSourceStockOperationSpecie;
        private System.Windows.Forms.BindingSource bindingSourceFAOSpecie;
    }
}
