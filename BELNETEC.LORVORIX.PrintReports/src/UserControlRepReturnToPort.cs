/*
 * Shows a return-to-port report in a local report viewer, with the fishing gear on board fed to a
 * subreport. On Load, the inherited LoadReport runs and the viewer refreshes.
 * DoLoadReportDataSources binds the report and its gear list, substituting an empty list when the
 * report has none, and registers only the report. The subreport handler supplies the gear binding
 * source when the fishing gear subreport is requested.
 */
using System;
using System.Collections.Generic;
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
	public class UserControlRepReturnToPort : UserControlGenericReportViewer
	{
		
		public UserControlRepReturnToPort(ReturnToPortReport report) : base(report)
		{
			// InitializeComponent never reads the report, so storing it before that call changes
			// nothing.
			this.report = report;
			InitializeComponent();
			this.reportViewer1.LocalReport.SubreportProcessing += new SubreportProcessingEventHandler(this.LocalReport_SubreportProcessing);
		}

		private void UserControlRepReturnToPort_Load(object sender, EventArgs e)
		{
			this.LoadReport();
			this.reportViewer1.RefreshReport();
		}

		private void LocalReport_SubreportProcessing(object sender, SubreportProcessingEventArgs e)
		{
			string reportPath = e.ReportPath + ".rdlc";
			// The extension is appended before matching against the base constant.
			if (SUBREPORT_FISHING_GEAR.Contains(reportPath))
			{
				ReportDataSource datasource = new ReportDataSource();
				datasource.Name = "BELNETEC_LORVORIX_Protocol_Model_FishingGear";
				datasource.Value = this.bindingSourceFishingGear;
				e.DataSources.Add(datasource);
			}
		}

		protected override void DoLoadReportDataSources()
		{
			var curReport = this.report;
			this.bindingSourceReturnToPort.DataSource = curReport;
			// A null gear list becomes an empty List<FishingGear>, so the subreport binds to zero
			// rows instead of to null.
			if (curReport.FishingGearOnBoard != null)
			{
				this.bindingSourceFishingGear.DataSource = curReport.FishingGearOnBoard;
			}
			else
			{
				this.bindingSourceFishingGear.DataSource = new List<FishingGear>();
			}

			ReportDataSource datasource = new ReportDataSource();
			datasource.Name = "BELNETEC_LORVORIX_Protocol_Model_ReturnToPortReport";
			datasource.Value = this.bindingSourceReturnToPort;
			
			// Only the report source is registered up front; the gear source reaches the subreport
			// through the handler.
			this.reportViewer1.LocalReport.DataSources.Add(datasource);

		}

		protected override string ReportFilePath
		{
			get
			{
				return "BELNETEC.LORVORIX.PrintReports." + "ReportReturnToPort.rdlc";
			}
		}
		
		[DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Sizes both the viewer and the control to 742 by 385, turns off AllowNew on the report
		/// source, and types both binding sources for design time. reportViewer1 is used here but
		/// not created here, so it must already exist when this runs.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.bindingSourceReturnToPort = new System.Windows.Forms.BindingSource(this.components);
			this.bindingSourceFishingGear = new System.Windows.Forms.BindingSource(this.components);
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceReturnToPort)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceFishingGear)).BeginInit();
			this.SuspendLayout();
			// 
			// reportViewer1
			//
			this.reportViewer1.Size = new System.Drawing.Size(742, 385);
			// 
			// bindingSourceReturnToPort
			//
			this.bindingSourceReturnToPort.AllowNew = false;
			this.bindingSourceReturnToPort.DataSource = typeof(BELNETEC.LORVORIX.Protocol.Model.ReturnToPortReport);
			// 
			// bindingSourceFishingGear
			// 
			this.bindingSourceFishingGear.DataSource = typeof(BELNETEC.LORVORIX.Protocol.Model.FishingGear);
			// 
			// UserControlRepReturnToPort
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "UserControlRepReturnToPort";
			this.Size = new System.Drawing.Size(742, 385);
			this.Load += new EventHandler(this.UserControlRepReturnToPort_Load);
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceReturnToPort)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceFishingGear)).EndInit();
			this.ResumeLayout(false);
		}
		#region Private Members
		/// <summary>
		/// The report is kept with its concrete type so that FishingGearOnBoard can be read.
		/// </summary>
		private ReturnToPortReport report;
		private IContainer components;
		private System.Windows.Forms.BindingSource bindingSourceReturnToPort;
		private System.Windows.Forms.BindingSource bindingSourceFishingGear;
		#endregion
		
	}
}
