/*
 * Shows a landing report in a local report viewer, with the landed species fed to a subreport. On
 * Load, the inherited LoadReport runs and then the viewer refreshes. DoLoadReportDataSources gives
 * the main binding source the report and the species binding source its SpeciesLanded list, and
 * registers only the main one. When the embedded report requests the stock operation species
 * subreport, the handler supplies the species source under the Specie dataset name.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Xml.Serialization;
using BELNETEC.LORVORIX.Protocol.Model;
using BELNETEC.Utilities;
using Microsoft.Reporting.WinForms;

namespace BELNETEC.LORVORIX.PrintReports
{
	public class UserControlRepLanding : UserControlGenericReportViewer
	{
		
		public UserControlRepLanding(LandingReport report) : base(report)
		{
			InitializeComponent();
			this.report = report;
			this.reportViewer1.LocalReport.SubreportProcessing += new SubreportProcessingEventHandler(this.LocalReport_SubreportProcessing);
		}

		private void UserControlRepLanding_Load(object sender, EventArgs e)
		{
			this.LoadReport();
			this.reportViewer1.RefreshReport();
		}

		private void LocalReport_SubreportProcessing(object sender, SubreportProcessingEventArgs e)
		{
			// The extension is appended before matching against the base constant.
			string reportPath = e.ReportPath + ".rdlc";
			if (SUBREPORT_STOCK_OPERATION_SPECIES.Contains(reportPath))
			{
				ReportDataSource datasource = new ReportDataSource();
				datasource.Name = "BELNETEC_LORVORIX_Protocol_Model_Specie";
				// One binding source serves every instance of this subreport, so each instance
				// sees the full SpeciesLanded list.
				datasource.Value = this.bindingSourceStockOperationSpecie;
				e.DataSources.Add(datasource);
			}
		}

		protected override void DoLoadReportDataSources()
		{
			this.bindingSourceLanding.DataSource = this.report;
			// The subreport handler reads this binding source, so its data must be set before any
			// subreport is processed.
			this.bindingSourceStockOperationSpecie.DataSource = this.report.SpeciesLanded;

			ReportDataSource datasource = new ReportDataSource();
			datasource.Name = "BELNETEC_LORVORIX_Protocol_Model_LandingReport";
			datasource.Value = this.bindingSourceLanding;

			this.reportViewer1.LocalReport.DataSources.Add(datasource);

		}

		protected override string ReportFilePath
		{
			get
			{
				return "BELNETEC.LORVORIX.PrintReports." + "ReportLanding.rdlc";
			}
		}

		[DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			// The container owns both binding sources.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.bindingSourceLanding = new System.Windows.Forms.BindingSource(this.components);
			this.bindingSourceStockOperationSpecie = new System.Windows.Forms.BindingSource(this.components);
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceLanding)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceStockOperationSpecie)).BeginInit();
			this.SuspendLayout();
			// 
			// bindingSourceLanding
			//
			this.bindingSourceLanding.DataSource = typeof(BELNETEC.LORVORIX.Protocol.Model.LandingReport);
			// 
			// bindingSourceStockOperationSpecie
			// 
			this.bindingSourceStockOperationSpecie.DataSource = typeof(BELNETEC.LORVORIX.Protocol.Model.Specie);
			// 
			// UserControlRepLanding
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
			this.Name = "UserControlRepLanding";
			this.Load += new EventHandler(this.UserControlRepLanding_Load);
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceLanding)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceStockOperationSpecie)).EndInit();
			this.ResumeLayout(false);
		}
		
		private LandingReport report;
		private IContainer components;
		private System.Windows.Forms.BindingSource bindingSourceLanding;
		private System.Windows.Forms.BindingSource bindingSourceStockOperationSpecie;
		
	}
}
