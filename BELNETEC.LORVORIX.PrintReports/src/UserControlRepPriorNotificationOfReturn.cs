/*
 * Shows a prior notification of return report in a local report viewer, with two species lists fed
 * to the same subreport. On Load, the inherited LoadReport runs and the viewer refreshes.
 * DoLoadReportDataSources binds the report and its on-board and to-be-landed species lists, and
 * registers only the report. Each time the embedded report requests the stock operation species
 * subreport, the handler reads that instance's parameters and picks one of the two lists.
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
	public class UserControlRepPriorNotificationOfReturn : UserControlGenericReportViewer
	{
		
		public UserControlRepPriorNotificationOfReturn(PriorNotificationOfReturnReport report) : base(report)
		{
			InitializeComponent();
			this.report = report;
			this.reportViewer1.LocalReport.SubreportProcessing += new SubreportProcessingEventHandler(this.LocalReport_SubreportProcessing);
		}

		private void UserControlRepPriorNotificationOfReturn_Load(object sender, EventArgs e)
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
				bool onBoard;
				// The base helper extracts a boolean flag from this subreport instance's
				// parameters.
				base.GetParamsSubReportStockOperationSpecies(e.Parameters, out onBoard);
				// True gives the SpeciesOnBoard list and false gives SpeciesToBeLanded, both under
				// the Specie dataset name; for example, an instance whose flag is false lists the
				// species to be landed.
				if(onBoard)
				{
					datasource.Value = this.bindingSourceSpeciesOnBoard;
				}
				else
				{
					datasource.Value = this.bindingSourceSpeciesForLanding;
				}
                e.DataSources.Add(datasource);
			}
		}

		protected override void DoLoadReportDataSources()
		{
			this.bindingSourcePriorNotificationOfReturn.DataSource = this.report;
			// Both species sources get their data here, before the handler can choose between
			// them.
			this.bindingSourceSpeciesOnBoard.DataSource = this.report.SpeciesOnBoard;
			this.bindingSourceSpeciesForLanding.DataSource = this.report.SpeciesToBeLanded;

			ReportDataSource datasource = new ReportDataSource();
			datasource.Name = "BELNETEC_LORVORIX_Protocol_Model_PriorNotificationOfReturnReport";
			datasource.Value = this.bindingSourcePriorNotificationOfReturn;
			
			this.reportViewer1.LocalReport.DataSources.Add(datasource);

		}

		protected override string ReportFilePath
		{
			get
			{
				return "BELNETEC.LORVORIX.PrintReports." + "ReportPriorNotificationOfReturn.rdlc";
			}
		}

		[DebuggerNonUserCode()]
		protected override void Dispose(bool disposing)
		{
			// The container owns the three binding sources created in InitializeComponent.
			if (disposing && this.components != null)
			{
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// Types the report source and both species sources for design time, and wires Load.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.bindingSourcePriorNotificationOfReturn = new System.Windows.Forms.BindingSource(this.components);
			this.bindingSourceSpeciesOnBoard = new System.Windows.Forms.BindingSource(this.components);
			this.bindingSourceSpeciesForLanding = new System.Windows.Forms.BindingSource(this.components);
			((System.ComponentModel.ISupportInitialize)(this.bindingSourcePriorNotificationOfReturn)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceSpeciesOnBoard)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceSpeciesForLanding)).BeginInit();
			this.SuspendLayout();
			// 
			// bindingSourcePriorNotificationOfReturn
			//
			this.bindingSourcePriorNotificationOfReturn.DataSource = typeof(BELNETEC.LORVORIX.Protocol.Model.PriorNotificationOfReturnReport);
			// 
			// bindingSourceSpeciesOnBoard
			// 
			this.bindingSourceSpeciesOnBoard.DataSource = typeof(BELNETEC.LORVORIX.Protocol.Model.Specie);
			// 
			// bindingSourceSpeciesForLanding
			// 
			this.bindingSourceSpeciesForLanding.DataSource = typeof(BELNETEC.LORVORIX.Protocol.Model.Specie);
			// 
			// UserControlRepPriorNotificationOfReturn
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
			this.Name = "UserControlRepPriorNotificationOfReturn";
			this.Load += new EventHandler(this.UserControlRepPriorNotificationOfReturn_Load);
			((System.ComponentModel.ISupportInitialize)(this.bindingSourcePriorNotificationOfReturn)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceSpeciesOnBoard)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceSpeciesForLanding)).EndInit();
			this.ResumeLayout(false);
		}
		
		private PriorNotificationOfReturnReport report;
		private IContainer components;
		private System.Windows.Forms.BindingSource bindingSourcePriorNotificationOfReturn;
		private System.Windows.Forms.BindingSource bindingSourceSpeciesOnBoard;
		private System.Windows.Forms.BindingSource bindingSourceSpeciesForLanding;
		
	}
}
