/*
 * Shows an observer report in a local report viewer, where several subreports draw on lists held
 * by the report. On Load, the inherited LoadReport runs and then the viewer refreshes.
 * DoLoadReportDataSources points six binding sources at the report and at its captured, discarded,
 * undersize and directed species and its fishing gear, and registers only the report itself. The
 * subreport handler answers three kinds of request: stock operation species chosen by an ID
 * parameter, FAO species, and fishing gear.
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
	public class UserControlRepObserver : UserControlGenericReportViewer
	{
		
		public UserControlRepObserver(ObserverReport report) : base(report)
		{
			InitializeComponent();
			this.report = report;
			this.reportViewer1.LocalReport.SubreportProcessing += new SubreportProcessingEventHandler(this.LocalReport_SubreportProcessing);
		}

		private void UserControlRepObserver_Load(object sender, EventArgs e)
		{
			this.LoadReport();
			this.reportViewer1.RefreshReport();
		}

		private void LocalReport_SubreportProcessing(object sender, SubreportProcessingEventArgs e)
		{
			// The name gets .rdlc appended before matching. The three constant checks are
			// independent, so one path can receive several sources.
			string reportPath = e.ReportPath + ".rdlc";
			
			if (SUBREPORT_STOCK_OPERATION_SPECIES.Contains(reportPath))
			{
				int id;
				// The base helper reads the ID parameter of this subreport instance.
				base.GetIDParamSubReportStockOperationSpecies(e.Parameters, out id);

				System.Windows.Forms.BindingSource bindingSourceStockOperationSpecies = null;
				// ID 0 picks captured, 1 discarded and 2 undersize species; for example, an
				// instance with ID 2 lists UndersizeSpecies. Any other ID leaves the variable
				// null, and the source is still added with that null value.
				switch (id)
				{
					case 0:
						bindingSourceStockOperationSpecies = this.bindingSourceCapturedSpecies;
                        break;
                    case 1:
						bindingSourceStockOperationSpecies = this.bindingSourceDiscardedSpecies;
                        break;
                    case 2:
						bindingSourceStockOperationSpecies = this.bindingSourceUndersizeSpecies;
                        break;
                }
                
				ReportDataSource datasource = new ReportDataSource();
				datasource.Name = "BELNETEC_LORVORIX_Protocol_Model_Specie";
				// All three species lists share one dataset name, so the subreport definition
				// reads whichever list was chosen.
				datasource.Value = (object)bindingSourceStockOperationSpecies;
				e.DataSources.Add(datasource);
			}

			if (SUBREPORT_FAO_SPECIES.Contains(reportPath))
			{
				ReportDataSource datasource = new ReportDataSource();
				// This dataset name does not follow the model-type naming used for the other
				// sources.
				datasource.Name = "FAOSpecie";
				datasource.Value = this.bindingSourceDirectedSpecies;
				e.DataSources.Add(datasource);
			}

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
			// These assignments must come before subreport processing, because the handler hands
			// out these binding sources rather than the lists themselves.
			this.bindingSourceObserverRep.DataSource = this.report;
			this.bindingSourceCapturedSpecies.DataSource = this.report.CapturedSpecies;
			this.bindingSourceDiscardedSpecies.DataSource = this.report.DiscardedSpecies;
			this.bindingSourceUndersizeSpecies.DataSource = this.report.UndersizeSpecies;
			this.bindingSourceDirectedSpecies.DataSource = this.report.DirectedSpecies;
			this.bindingSourceFishingGear.DataSource = this.report.FishingGear;

			ReportDataSource datasource = new ReportDataSource();
			datasource.Name = "BELNETEC_LORVORIX_Protocol_Model_ObserverReport";
			datasource.Value = this.bindingSourceObserverRep;
			
			this.reportViewer1.LocalReport.DataSources.Add(datasource);

		}

		protected override string ReportFilePath
		{
			get
			{
				return "BELNETEC.LORVORIX.PrintReports." + "ReportObserver.rdlc";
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
		/// Unlike the other viewers, this one sets no design-time DataSource types; the binding
		/// sources get their data only in DoLoadReportDataSources.
		/// </summary>
		[System.Diagnostics.DebuggerStepThrough()]
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.bindingSourceObserverRep = new System.Windows.Forms.BindingSource(this.components);
			this.bindingSourceCapturedSpecies = new System.Windows.Forms.BindingSource(this.components);
			this.bindingSourceDiscardedSpecies = new System.Windows.Forms.BindingSource(this.components);
			this.bindingSourceUndersizeSpecies = new System.Windows.Forms.BindingSource(this.components);
			this.bindingSourceDirectedSpecies = new System.Windows.Forms.BindingSource(this.components);
			this.bindingSourceFishingGear = new System.Windows.Forms.BindingSource(this.components);
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceObserverRep)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceCapturedSpecies)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceDiscardedSpecies)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceUndersizeSpecies)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceDirectedSpecies)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceFishingGear)).BeginInit();
			this.SuspendLayout();
			// 
			// UserControlRepObserver
			//
			this.AutoScaleDimensions = new System.Drawing.SizeF(6.0f, 13.0f);
			this.Name = "UserControlRepObserver";
			this.Load += new EventHandler(this.UserControlRepObserver_Load);
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceObserverRep)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceCapturedSpecies)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceDiscardedSpecies)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceUndersizeSpecies)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceDirectedSpecies)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.bindingSourceFishingGear)).EndInit();
			this.ResumeLayout(false);
		}
		
		/// <summary>
		/// The report is held with its concrete type for access to its species and gear lists.
		/// </summary>
		private ObserverReport report;
		private IContainer components;
		private System.Windows.Forms.BindingSource bindingSourceObserverRep;
		private System.Windows.Forms.BindingSource bindingSourceCapturedSpecies;
		private System.Windows.Forms.BindingSource bindingSourceDiscardedSpecies;
		private System.Windows.Forms.BindingSource bindingSourceUndersizeSpecies;
		private System.Windows.Forms.BindingSource bindingSourceDirectedSpecies;
		private System.Windows.Forms.BindingSource bindingSourceFishingGear;
		
	}
}
