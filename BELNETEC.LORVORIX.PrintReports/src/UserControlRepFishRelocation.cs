/*
 * Shows a fish relocation report in a local report viewer. The constructor stores the report and
 * subscribes to subreport processing. On Load, the inherited LoadReport runs and then the viewer
 * refreshes. DoLoadReportDataSources points four binding sources at the report, its species and
 * its vessels, and registers only the main one with the viewer. The subreport handler hands out
 * the others when the embedded report asks for a pair fishing partner or species subreport.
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
	public class UserControlRepFishRelocation : UserControlGenericReportViewer
	{
		
		public UserControlRepFishRelocation(FishRelocationReport report) : base(report)
		{
			InitializeComponent();
			this.report = report;
			// reportViewer1 is a base member, and the handler is attached once per instance. The
			// library raises it separately for each subreport instance, with that instance's own
			// parameters.
			this.reportViewer1.LocalReport.SubreportProcessing += new SubreportProcessingEventHandler(this.LocalReport_SubreportProcessing);
		}

		/// <summary>
		/// RefreshReport follows LoadReport so that rendering starts only after loading.
		/// </summary>
		private void UserControlRepFishRelocation_Load(object sender, EventArgs e)
		{
			this.LoadReport();
			this.reportViewer1.RefreshReport();
		}

		private void LocalReport_SubreportProcessing(object sender, SubreportProcessingEventArgs e)
		{
			// The extension is appended before comparing, so the base constants are matched as
			// names ending in .rdlc.
			string reportPath = e.ReportPath + ".rdlc";
			if (SUBREPORT_PAIR_FISHING_PARTNER.Contains(reportPath))
			{
				ReportDataSource datasource = new ReportDataSource();
				datasource.Name = "PairFishingPartner";

				// ID 0 binds ReceivingVessel and ID 1 binds DonorVessels; for example, a parameter
				// value of "1" converts to 1 and picks bindingSourcePFP1. Any other number adds
				// the source with no value set, and a non-numeric value makes Convert.ToInt32
				// throw.
				int id = Convert.ToInt32(e.Parameters["ID"].Values[0]);

				if (id == 0)
				{
					datasource.Value = this.bindingSourcePFP0;
				}
				else if (id == 1)
				{
					datasource.Value = this.bindingSourcePFP1;
				}

				e.DataSources.Add(datasource);
			}
			// This is not an else-if, so a path matching both constants receives both data
			// sources.
			if (SUBREPORT_STOCK_OPERATION_SPECIES.Contains(reportPath))
			{
				ReportDataSource datasource = new ReportDataSource();
				datasource.Name = "BELNETEC_LORVORIX_Protocol_Model_Specie";
				datasource.Value = (object)this.speciesBindingSource;
				e.DataSources.Add(datasource);
			}
		}

		protected override void DoLoadReportDataSources()
		{
			// The binding sources were only typed in InitializeComponent; here they get the live
			// objects, which the subreport handler later passes on.
			this.bindingSourceRelocation.DataSource = this.report;
			this.speciesBindingSource.DataSource = this.report.Species;
			this.bindingSourcePFP0.DataSource = this.report.ReceivingVessel;
			this.bindingSourcePFP1.DataSource = this.report.DonorVessels;

			ReportDataSource datasource = new ReportDataSource();
			datasource.Name = "BELNETEC_LORVORIX_Protocol_Model_FishRelocationReport";
			datasource.Value = this.bindingSourceRelocation;

			// Only the main source is registered here; the subreport sources are added per event.
			this.reportViewer1.LocalReport.DataSources.Add(datasource);

		}

		protected override string ReportFilePath
		{
			get
			{
				return "BELNETEC.LORVORIX.PrintReports." + "ReportFishRelocation.rdlc";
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
		/// Creates the four binding sources inside components and types them for design time, with
		/// both partner sources sharing the PairFishingPartner type; it also wires Load.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.bindingSourceRelocation = new System.Windows.Forms.BindingSource(this.components);
			this.speciesBindingSource = new System.Windows.Forms.BindingSource(this.components);
			this.bindingSourcePFP0 = new System.Windows.Forms.BindingSource(this.components);
			this.bindingSourcePFP1 = new System.Windows.Forms.BindingSource(this.components);
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceRelocation)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.speciesBindingSource)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourcePFP0)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourcePFP1)).BeginInit();
			this.SuspendLayout();
			// 
			// bindingSourceRelocation
			//
			this.bindingSourceRelocation.DataSource = typeof(BELNETEC.LORVORIX.Protocol.Model.FishRelocationReport);
			// 
			// speciesBindingSource
			// 
			this.speciesBindingSource.DataSource = typeof(BELNETEC.LORVORIX.Protocol.Model.Specie);
			// 
			// bindingSourcePFP0
			// 
			this.bindingSourcePFP0.DataSource = typeof(BELNETEC.LORVORIX.Protocol.Model.PairFishingPartner);
			// 
			// bindingSourcePFP1
			// 
			this.bindingSourcePFP1.DataSource = typeof(BELNETEC.LORVORIX.Protocol.Model.PairFishingPartner);
			// 
			// UserControlRepFishRelocation
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "UserControlRepFishRelocation";
			this.Load += new EventHandler(this.UserControlRepFishRelocation_Load);
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceRelocation)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.speciesBindingSource)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourcePFP0)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourcePFP1)).EndInit();
			this.ResumeLayout(false);
		}
		
		/// <summary>
		/// The report is kept with its concrete type so that its Species and vessel properties can
		/// be reached; the base constructor receives the same object.
		/// </summary>
		private FishRelocationReport report;
		private IContainer components;
		private System.Windows.Forms.BindingSource bindingSourceRelocation;
		private System.Windows.Forms.BindingSource speciesBindingSource;
		private System.Windows.Forms.BindingSource bindingSourcePFP0;
		private System.Windows.Forms.BindingSource bindingSourcePFP1;
		
	}
}
