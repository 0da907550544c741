/*
 * A wizard that creates or edits a control point operation. Page 1 picks destination entities,
 * page 2 picks the control point, time and position, and page 3 holds the preview and send-now
 * options. Load seeds the time with UTC now and the position with the latest GPS fix, then
 * overrides both with stored values when editing. Validate checks only the visible page. Finish
 * fills the report's control point and predicted time and position, may show a confirmation
 * dialog, and then calls the base wizard's finish.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using BELNETEC.LORVORIX.Business;
using BELNETEC.LORVORIX.Model;
using BELNETEC.LORVORIX.Model.GIS;
using BELNETEC.LORVORIX.Protocol.Model;
using BELNETEC.LORVORIX.Protocol.Model.Base;
using BELNETEC.LORVORIX.UIControls;

namespace BELNETEC.LORVORIX.Reports
{
	/// <summary>
	/// Summary description for ControlPointOperationWizardForm.
	/// </summary>
	public class ControlPointOperationWizardForm : BELNETEC.LORVORIX.UIControls.GenericWizardForm
	{
		// Associated operation
		private BELNETEC.LORVORIX.Model.ControlPointOperation mOperation;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		// Created controls
		private System.Windows.Forms.TabPage tabPage3;
		/// <summary>
		/// Only page 3 is created here, and pages 1 and 2 are inherited from the base wizard form.
		/// </summary>
		private GenericWizPage genericWizPage3;
		private BELNETEC.LORVORIX.UIControls.ReportsDestinationEntitiesControl reportsDestinationEntitiesControl1;
		private System.Windows.Forms.Label label2;

		private System.Windows.Forms.Label label1;

		/// <summary>
		/// Load binds this list to TripManager.ControlPoints, and Finish casts its selected item to
		/// a ControlPoint.
		/// </summary>
		private System.Windows.Forms.ComboBox cbControlPoint;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.DateTimePicker dtpEntryDate;
		private System.Windows.Forms.CheckBox ckDontPreview;
		private System.Windows.Forms.CheckBox ckDontSendReportNow;
		private BELNETEC.LORVORIX.UIControls.LatitudeLongitudeControl latitudeLongitudeControl1;

		public BELNETEC.LORVORIX.Model.ControlPointOperation Operation { get { return mOperation; } }
		/// <summary>
		/// This is true unless the user ticked "don't send now" or declined sending in the preview
		/// dialog.
		/// </summary>
		public bool SendReportNow { get { return !ckDontSendReportNow.Checked; } }


		#region Constructor + dispose
		
		// Constructor
		public ControlPointOperationWizardForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

		}

		// Constructor
		public ControlPointOperationWizardForm(BELNETEC.LORVORIX.Model.ControlPointOperation operation)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			// This constructor calls InitializeComponent itself rather than chaining to the
			// parameterless one, so the controls exist before the operation is stored.
			mOperation = operation;
		}

		#endregion

		private void ControlPointOperationWizardForm_Load(object sender, System.EventArgs e)
		{
			// Remove button AdvanceMode
			this.buttonAdvanceMode.Visible = false;

			// The time is seeded as UTC, matching the TimeUTC field that Finish writes.
			dtpEntryDate.Value = DateTime.Now.ToUniversalTime();

			// Control Points
			cbControlPoint.DataSource = TripManager.ControlPoints;
			// Clearing the selection after binding forces an explicit choice, because Validate
			// rejects page 2 while nothing is selected.
			cbControlPoint.SelectedItem = null;

			// The position is prefilled from the latest GPS report when there is one. Otherwise
			// the coordinates stay empty and Validate's null checks catch them.
			Interface.GPS_Report lastReport = NavigationManager.Instance.CurrentGPSReport;
			if (lastReport != null)
			{
				latitudeLongitudeControl1.Latitude = lastReport.latitude;
				latitudeLongitudeControl1.Longitude = lastReport.longitude;
			}

			// Stored values override the GPS prefill when editing.
			if (mOperation != null)
			{
				dtpEntryDate.Value = mOperation.OperationData.PredictedLatLongTime.TimeUTC;
				latitudeLongitudeControl1.Latitude = mOperation.OperationData.PredictedLatLongTime.LatitudeDegrees;
				latitudeLongitudeControl1.Longitude = mOperation.OperationData.PredictedLatLongTime.LongitudeDegrees;

				if (mOperation.OperationData.ControlPoint != null)
				{
					// The point is looked up by ID from TripManager so the selection matches an
					// entry of the bound list.
					cbControlPoint.SelectedItem = TripManager.GetControlPoint(mOperation.OperationData.ControlPoint.ID);
				}

				// Destination entities
				reportsDestinationEntitiesControl1.SelectedDestinationEntities = ((Report)mOperation.OperationData).ReportDestinationEntities;
				// Destination entities are fixed once the operation exists.
				reportsDestinationEntitiesControl1.Enabled = false;		// No read / write
			}

		}

		#region Validations

		/// <summary>
		/// It checks only the selected page, showing a message and returning false at the first
		/// failed rule.
		/// </summary>
		private bool Validate()
		{
			if (this.mTabControl.SelectedTab == tabPage1)	{
				if (!reportsDestinationEntitiesControl1.Validate())
					return false;
			}

			if (this.mTabControl.SelectedTab == tabPage2)	{
				// The order is control point, latitude present, longitude present, then a combined
				// coordinate check.
				if (cbControlPoint.SelectedItem == null)
				{
					MessageBox.Show(this, Properties.Resources.MustSelectControlPoint, Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
					return false;
				}
				if (latitudeLongitudeControl1.IsLatitudeNull)
				{
					MessageBox.Show(this, Properties.Resources.InvalidLatitude, Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
					return false;
				}
				if (latitudeLongitudeControl1.IsLongitudeNull)
				{
					MessageBox.Show(this, Properties.Resources.InvalidLongitude, Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
					return false;
				}

				if (!latitudeLongitudeControl1.Validate())
				{
					MessageBox.Show(this, Properties.Resources.InvalidCoordenates, Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
					return false;
				}
			}

			// Page 3 is the last page here, so the "don't send now" confirmation also runs from
			// Finish.
			if (this.mTabControl.SelectedTab == tabPage3)	{
				if (ckDontSendReportNow.Checked)
				{
					if (MessageBox.Show(this, Properties.Resources.ReallyDontSendRepNow, Properties.Resources.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1) != DialogResult.Yes)	
						return false;
				}
			}
			return true;
		}

		#endregion

		#region Wizard Methods

		//
		// Methods  
		protected override void Next()
		{
			// The wizard moves on only when the visible page validates.
			if (Validate())
				base.Next();
		}

		protected override void Finish()
		{
			// Validate
			if (!Validate())
				return;

			// A new operation starts as Finished.
			if (mOperation == null)
			{
				mOperation = new ControlPointOperation();
				mOperation.OperationData = new ControlPointReport();
				mOperation.StateEnum = StockOperationStateEnum.Finished;
			}

			// The selected item comes from TripManager.ControlPoints, which is bound in Load.
			mOperation.OperationData.ControlPoint = (BELNETEC.LORVORIX.Protocol.Model.ItemTypes.ControlPoint)cbControlPoint.SelectedItem; 
			mOperation.OperationData.PredictedLatLongTime.TimeUTC = dtpEntryDate.Value;
			mOperation.OperationData.PredictedLatLongTime.LatitudeDegrees = latitudeLongitudeControl1.Latitude;
			mOperation.OperationData.PredictedLatLongTime.LongitudeDegrees = latitudeLongitudeControl1.Longitude;

			// Destination Entities
			((Report)mOperation.OperationData).ReportDestinationEntities = this.reportsDestinationEntitiesControl1.SelectedDestinationEntities; 

			// Show preview
			if (!ckDontPreview.Checked)
			{
				// A cancelled preview returns before base.Finish, leaving mOperation already
				// updated. On OK, the dialog's SendReport choice replaces the checkbox.
				BELNETEC.LORVORIX.Operations.OperationConfirmationForm frm = new BELNETEC.LORVORIX.Operations.OperationConfirmationForm(true, mOperation.OperationData, true, ckDontSendReportNow.Checked);
				if (frm.ShowDialog() != DialogResult.OK)
					return;
				//
				this.ckDontSendReportNow.Checked = !frm.SendReport; 
			}

			// Control reaches here only after validation and any accepted preview.
			base.Finish();
		}

		#endregion

		#region generated code

		// Clean up any resources being used.
		protected override void Dispose( bool disposing )
		{
			// Owned components are released only when disposing explicitly.
			if( disposing )
			{
				if(components != null)
					components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ControlPointOperationWizardForm));
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.genericWizPage3 = new BELNETEC.LORVORIX.UIControls.GenericWizPage();
			this.ckDontPreview = new System.Windows.Forms.CheckBox();
			this.ckDontSendReportNow = new System.Windows.Forms.CheckBox();
			this.reportsDestinationEntitiesControl1 = new BELNETEC.LORVORIX.UIControls.ReportsDestinationEntitiesControl();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.cbControlPoint = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.dtpEntryDate = new System.Windows.Forms.DateTimePicker();
			this.latitudeLongitudeControl1 = new BELNETEC.LORVORIX.UIControls.LatitudeLongitudeControl();
			this.tabPage1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.genericWizPage1.SuspendLayout();
			this.genericWizPage2.SuspendLayout();
			this.mTabControl.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.genericWizPage3.SuspendLayout();
			this.SuspendLayout();
			// 
			// tabPage1
			// 
			resources.ApplyResources(this.tabPage1, "tabPage1");
			// 
			// tabPage2
			// 
			resources.ApplyResources(this.tabPage2, "tabPage2");
			// 
			// genericWizPage1
			// 
			this.genericWizPage1.Controls.Add(this.label2);
			this.genericWizPage1.Controls.Add(this.reportsDestinationEntitiesControl1);
			resources.ApplyResources(this.genericWizPage1, "genericWizPage1");
			// 
			// genericWizPage2
			// 
			this.genericWizPage2.Controls.Add(this.label1);
			this.genericWizPage2.Controls.Add(this.latitudeLongitudeControl1);
			this.genericWizPage2.Controls.Add(this.cbControlPoint);
			this.genericWizPage2.Controls.Add(this.label5);
			this.genericWizPage2.Controls.Add(this.dtpEntryDate);
			resources.ApplyResources(this.genericWizPage2, "genericWizPage2");
			// 
			// mTabControl
			// 
			this.mTabControl.Controls.Add(this.tabPage3);
			resources.ApplyResources(this.mTabControl, "mTabControl");
			this.mTabControl.Controls.SetChildIndex(this.tabPage3, 0);
			this.mTabControl.Controls.SetChildIndex(this.tabPage2, 0);
			this.mTabControl.Controls.SetChildIndex(this.tabPage1, 0);
			// 
			// tabPage3
			// 
			this.tabPage3.Controls.Add(this.genericWizPage3);
			resources.ApplyResources(this.tabPage3, "tabPage3");
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.UseVisualStyleBackColor = true;
			// 
			// genericWizPage3
			// 
			resources.ApplyResources(this.genericWizPage3, "genericWizPage3");
			this.genericWizPage3.BackColor = System.Drawing.Color.Transparent;
			this.genericWizPage3.Controls.Add(this.ckDontPreview);
			this.genericWizPage3.Controls.Add(this.ckDontSendReportNow);
			this.genericWizPage3.Name = "genericWizPage3";
			// 
			// ckDontPreview
			// 
			resources.ApplyResources(this.ckDontPreview, "ckDontPreview");
			this.ckDontPreview.BackColor = System.Drawing.Color.Transparent;
			this.ckDontPreview.Name = "ckDontPreview";
			this.ckDontPreview.UseVisualStyleBackColor = false;
			// 
			// ckDontSendReportNow
			// 
			resources.ApplyResources(this.ckDontSendReportNow, "ckDontSendReportNow");
			this.ckDontSendReportNow.Name = "ckDontSendReportNow";
			this.ckDontSendReportNow.UseVisualStyleBackColor = true;
			// 
			// reportsDestinationEntitiesControl1
			// 
			resources.ApplyResources(this.reportsDestinationEntitiesControl1, "reportsDestinationEntitiesControl1");
			this.reportsDestinationEntitiesControl1.Name = "reportsDestinationEntitiesControl1";
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.label2, "label2");
			this.label2.ForeColor = System.Drawing.Color.White;
			this.label2.Name = "label2";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.ForeColor = System.Drawing.Color.White;
			this.label1.Name = "label1";
			// 
			// cbControlPoint
			// 
			this.cbControlPoint.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.cbControlPoint, "cbControlPoint");
			this.cbControlPoint.FormattingEnabled = true;
			this.cbControlPoint.Name = "cbControlPoint";
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.ForeColor = System.Drawing.Color.White;
			this.label5.Name = "label5";
			// 
			// dtpEntryDate
			// 
			resources.ApplyResources(this.dtpEntryDate, "dtpEntryDate");
			this.dtpEntryDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpEntryDate.Name = "dtpEntryDate";
			// 
			// latitudeLongitudeControl1
			// 
			this.latitudeLongitudeControl1.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.latitudeLongitudeControl1, "latitudeLongitudeControl1");
			this.latitudeLongitudeControl1.Name = "latitudeLongitudeControl1";
			this.latitudeLongitudeControl1.WasChangedByUser = false;
			// 
			// $this
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Name = "ControlPointOperationWizardForm";
			this.Load += new System.EventHandler(this.ControlPointOperationWizardForm_Load);
			this.tabPage1.ResumeLayout(false);
			this.tabPage1.PerformLayout();
			this.tabPage2.ResumeLayout(false);
			this.tabPage2.PerformLayout();
			this.genericWizPage1.ResumeLayout(false);
			this.genericWizPage2.ResumeLayout(false);
			this.genericWizPage2.PerformLayout();
			this.mTabControl.ResumeLayout(false);
			this.tabPage3.ResumeLayout(false);
			this.tabPage3.PerformLayout();
			this.genericWizPage3.ResumeLayout(false);
			this.genericWizPage3.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		#endregion
	}
}
