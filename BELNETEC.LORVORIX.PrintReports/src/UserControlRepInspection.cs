/*
 * Shows an inspection report in a local report viewer. The constructor stores the report and
 * attaches a subreport handler that does nothing. On Load, the inherited LoadReport runs and the
 * viewer refreshes. DoLoadReportDataSources binds the report object to one binding source and
 * registers it under the name the embedded report definition expects.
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
	public class UserControlRepInspection : UserControlGenericReportViewer
	{
		
		public UserControlRepInspection(InspectionReport report) : base(report)
		{
			InitializeComponent();
			this.report = report;
			this.reportViewer1.LocalReport.SubreportProcessing += new SubreportProcessingEventHandler(this.LocalReport_SubreportProcessing);
		}

		private void UserControlRepInspection_Load(object sender, EventArgs e)
		{
			this.LoadReport();
			this.reportViewer1.RefreshReport();
		}

		private void LocalReport_SubreportProcessing(object sender, SubreportProcessingEventArgs e)
		{
			// NÃO EXISTEM SUBRELATORIOS NO RELATÓRIO DE INSPEÇÃO
		}

		protected override void DoLoadReportDataSources()
		{
			// Replaces the design-time type set in InitializeComponent with the actual report
			// instance.
			this.bindingSourceInspection.DataSource = this.report;

			ReportDataSource datasource = new ReportDataSource();
			// This name must match the dataset name in ReportInspection.rdlc, or the viewer cannot
			// bind the data.
			datasource.Name = "BELNETEC_LORVORIX_Protocol_Model_InspectionReport";
			datasource.Value = this.bindingSourceInspection;

			this.reportViewer1.LocalReport.DataSources.Add(datasource);

		}

		protected override string ReportFilePath
		{
			get
			{
				return "BELNETEC.LORVORIX.PrintReports." + "ReportInspection.rdlc";
			}
		}

		[DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			// The container owns bindingSourceInspection, which was created with it in
			// InitializeComponent.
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
			this.bindingSourceInspection = new System.Windows.Forms.BindingSource(this.components);
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceInspection)).BeginInit();
			this.SuspendLayout();
			// 
			// bindingSourceInspection
			//
			this.bindingSourceInspection.DataSource = typeof(BELNETEC.LORVORIX.Protocol.Model.InspectionReport);
			// 
			// UserControlRepInspection
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
			this.Name = "UserControlRepInspection";
			this.Load += new EventHandler(this.UserControlRepInspection_Load);
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceInspection)).EndInit();
			this.ResumeLayout(false);
		}
		
		private InspectionReport report;
		private IContainer components;
		private System.Windows.Forms.BindingSource bindingSourceInspection;
		
	}
}
