/*
 * Shows a prior notification of transfer report in a local report viewer, with the report's
 * species list fed to a subreport. On Load, the inherited LoadReport runs and the viewer
 * refreshes. DoLoadReportDataSources binds the report and its Species list and registers only the
 * report. The subreport handler supplies the species binding source whenever the stock operation
 * species subreport is requested.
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
	public class UserControlRepPriorNotificationOfTransfer : UserControlGenericReportViewer
	{
		
		public UserControlRepPriorNotificationOfTransfer(PriorNotificationOfTransferReport report) : base(report)
		{
			InitializeComponent();
			this.report = report;
			this.reportViewer1.LocalReport.SubreportProcessing += new SubreportProcessingEventHandler(this.LocalReport_SubreportProcessing);
		}

		private void UserControlRepPriorNotificationOfTransfer_Load(object sender, EventArgs e)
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
				// Every instance of this subreport receives the same full Species list.
				datasource.Value = this.bindingSourceSpecies;
				e.DataSources.Add(datasource);
			}
		}

		protected override void DoLoadReportDataSources()
		{
			this.bindingSourceReport.DataSource = this.report;
			// The handler reads bindingSourceSpecies, so this list must be set before subreports
			// are processed.
			this.bindingSourceSpecies.DataSource = this.report.Species;

			ReportDataSource datasource = new ReportDataSource();
			// This name must match the dataset in ReportPriorNotificationOfTransfer.rdlc for the
			// viewer to bind it.
			datasource.Name = "BELNETEC_LORVORIX_Protocol_Model_PriorNotificationOfTransferReport";
			datasource.Value = this.bindingSourceReport;
			
			this.reportViewer1.LocalReport.DataSources.Add(datasource);

		}

		protected override string ReportFilePath
		{
			get
			{
				return "BELNETEC.LORVORIX.PrintReports." + "ReportPriorNotificationOfTransfer.rdlc";
			}
		}

		[DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				// This disposes the two binding sources owned by the container.
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.bindingSourceReport = new System.Windows.Forms.BindingSource(this.components);
			this.bindingSourceSpecies = new System.Windows.Forms.BindingSource(this.components);
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceReport)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceSpecies)).BeginInit();
			this.SuspendLayout();
			// 
			// bindingSourceReport
			//
			this.bindingSourceReport.DataSource = typeof(BELNETEC.LORVORIX.Protocol.Model.PriorNotificationOfTransferReport);
			// 
			// bindingSourceSpecies
			// 
			this.bindingSourceSpecies.DataSource = typeof(BELNETEC.LORVORIX.Protocol.Model.Specie);
			// 
			// UserControlRepPriorNotificationOfTransfer
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
			this.Name = "UserControlRepPriorNotificationOfTransfer";
			this.Load += new EventHandler(this.UserControlRepPriorNotificationOfTransfer_Load);
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceReport)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceSpecies)).EndInit();
			this.ResumeLayout(false);
		}

		#region Private Members
		private PriorNotificationOfTransferReport report;
		private IContainer components;
		private System.Windows.Forms.BindingSource bindingSourceReport;
		private System.Windows.Forms.BindingSource bindingSourceSpecies;
		#endregion
		
	}
}
