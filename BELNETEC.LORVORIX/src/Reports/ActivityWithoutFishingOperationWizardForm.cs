/*
 * A wizard that creates or edits an operation recording activity without fishing, together with
 * its report. It spans four pages: destination entities, date and area, fishing activity data, and
 * preview/send options. Load copies an existing operation into the controls. Next and Finish both
 * call Validate, which checks only the page currently shown. Finish creates the operation if there
 * is none, then copies every control's value into it and may show a confirmation dialog before
 * handing over to the base wizard. The caller then reads Operation and SendReportNow.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;

using BELNETEC.LORVORIX.Business;
using BELNETEC.LORVORIX.Model;
using BELNETEC.LORVORIX.Protocol.Model;
using BELNETEC.LORVORIX.Operations.UIControls;
using BELNETEC.LORVORIX.Protocol.Model.Base;
using BELNETEC.LORVORIX.UIControls;

namespace BELNETEC.LORVORIX.Reports
{
	/// <summary>
	/// Summary description for ActivityWithoutFishingOperationWizardForm.
	/// </summary>
	public class ActivityWithoutFishingOperationWizardForm : BELNETEC.LORVORIX.UIControls.GenericWizardForm
	{
		#region Data Members

		// Associated operation
		private BELNETEC.LORVORIX.Model.ActivityWithoutFishingOperation mOperation;
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components;

		#endregion


		#region Created Controls

		/// <summary>
		/// Pages 3 and 5 are added to the inherited mTabControl in InitializeComponent, while
		/// tabPage1, tabPage2 and their wizard pages come from the base form.
		/// </summary>
		private System.Windows.Forms.TabPage tabPage3;
		private GenericWizPage genericWizPage3;
		private System.Windows.Forms.TabPage tabPage5;
		private BELNETEC.LORVORIX.UIControls.GenericWizPage genericWizPage5;
		/// <summary>
		/// SendReportNow returns the negation of this box, and Finish can overwrite it with the
		/// choice made in the preview dialog.
		/// </summary>
		private System.Windows.Forms.CheckBox ckDontSendReportNow;
		private System.Windows.Forms.Label label2;
		private BELNETEC.LORVORIX.UIControls.ReportsDestinationEntitiesControl reportsDestinationEntitiesControl1;
		private BELNETEC.LORVORIX.UIControls.RelevantAreaPickerControl fishZonePickerControl1;
		private System.Windows.Forms.CheckBox ckDontPreview;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.DateTimePicker dtpEntryDate;
		private BELNETEC.LORVORIX.Operations.UIControls.FishingActivityGenericDataControl fishingActivityGenericDataControl1;

		#endregion


		#region Accessors

		// Operation
		public BELNETEC.LORVORIX.Model.ActivityWithoutFishingOperation Operation { get { return mOperation; } }
		// Send report now ?
		public bool SendReportNow { get { return !ckDontSendReportNow.Checked; } }

		#endregion


		#region Constructor + dispose
		
		// Constructor
		public ActivityWithoutFishingOperationWizardForm()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
		}

		// Constructor
		public ActivityWithoutFishingOperationWizardForm(BELNETEC.LORVORIX.Model.ActivityWithoutFishingOperation operation) : this()
		{
			// A null operation means create mode: Finish builds a new operation, and Load leaves
			// the controls at their defaults.
			mOperation = operation;
		}

		#endregion


		#region Form Events

		// Form Load
		private void	ActivityWithoutFishingOperationWizardForm_Load(object sender, System.EventArgs e)
		{
			// Remove button AdvanceMode
			this.buttonAdvanceMode.Visible = false;

			// Seeds the picker with the current UTC time; for an edit it is replaced below
			// by the stored date.
			dtpEntryDate.Value = DateTime.Now.ToUniversalTime();

			// If we are editing an existing operation
			if (mOperation != null)
			{
				// In edit mode the stored date replaces the UTC "now" seeded above, and Validate
				// later compares it against DateTime.UtcNow.
				dtpEntryDate.Value = mOperation.OperationData.DateTime;
				fishZonePickerControl1.SelectArea(mOperation.OperationData.RelevantArea); 

				// Fishing activity controls
				fishingActivityGenericDataControl1.SetData(mOperation.OperationData);

				// Destination entities
				reportsDestinationEntitiesControl1.SelectedDestinationEntities = ((Report)mOperation.OperationData).ReportDestinationEntities;
				// Since the user cannot change the disabled control, Finish writes back the same
				// entities that were loaded here.
				reportsDestinationEntitiesControl1.Enabled = false;		// No read / write
			}
		}

		#endregion

		#region Validations

		/// <summary>
		/// Only the fields on the selected tab are checked. It stops at the first failure after
		/// showing its message, so Finish, which runs while the last page is shown, re-checks only
		/// the send option.
		/// </summary>
		private bool Validate()
		{
			if (this.mTabControl.SelectedTab == tabPage1)	{
				if (!reportsDestinationEntitiesControl1.Validate())
					return false;
			}

			if (this.mTabControl.SelectedTab == tabPage2)	{
				// Both sides are UTC, because the picker is seeded with UTC time. For example, a
				// value of 12:05 is rejected when UtcNow is 12:00.
				if (dtpEntryDate.Value > DateTime.UtcNow)
				{	
					MessageBox.Show(this, Properties.Resources.SelectedDateCannotBeAfterDateNow, Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
					return false;
				}

				// An entry earlier than the current trip's departure is refused, and the message
				// shows the departure formatted as yyyy-MM-dd HH:mm.
				if (dtpEntryDate.Value < TripManager.CurrentTrip.DepartureDate)
				{
					MessageBox.Show(string.Format(Properties.Resources.DateBeforeTripStart, TripManager.CurrentTrip.DepartureDate.ToString("yyyy-MM-dd HH:mm")), Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return false;
				}

				if (fishZonePickerControl1.SelectedRelevantArea == null)
				{
					MessageBox.Show(this, Properties.Resources.MustSelectArea, Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
					return false;
				}
			
				// Check if we have to validate the relevant area
				if (reportsDestinationEntitiesControl1.IsEntitySelected(ReportDestinationEntity.NORWAY))
				{
					// Check that the area has an economic zone
					if (fishZonePickerControl1.SelectedRelevantArea == null || !fishZonePickerControl1.SelectedRelevantArea.HasEconomicalZone)
					{	
						// When Norway is among the destinations, the chosen area must carry an
						// economic zone.
						MessageBox.Show(this, Properties.Resources.ForNorwayNeededValidEconomicZone, Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
						return false;
					}

					// Check if the relevant area is valid
					if (!AreasManager.Instance.IsRelevantAreaValidForReportDestEntity(fishZonePickerControl1.SelectedRelevantArea, ReportDestinationEntity.NORWAY, BELNETEC.LORVORIX.Model.GIS.AreaType.EconomicZone))
					{
						// That economic zone must also be accepted by AreasManager for Norway.
						MessageBox.Show(this, Properties.Resources.InvalidEconomicZoneForNorway, Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
						return false;
					}
				}
			}

			// The fishing activity control shows its own messages, so a false result is simply
			// passed on.
			if (this.mTabControl.SelectedTab == tabPage3)	{
				// Validate
				if (!fishingActivityGenericDataControl1.Validate(true, false))
				{
					return false;
				}
			}

			// Choosing not to send now needs an explicit Yes, and any other answer keeps the
			// wizard on this page.
			if (this.mTabControl.SelectedTab == tabPage5)	{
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
			// The wizard advances only when the visible page passes validation.
			if (Validate())
				base.Next();
		}

		protected override void Finish()
		{
			// Validate
			if (!Validate())
				return;

			// A newly created operation gets a fresh report and starts in the Finished state.
			if (null == mOperation)
			{
				mOperation = new ActivityWithoutFishingOperation();
				mOperation.OperationData = new ActivityWithoutFishingReport();
				mOperation.StateEnum = StockOperationStateEnum.Finished;
			}

			mOperation.OperationData.DateTime = dtpEntryDate.Value;
			// The same area is stored on both the report and the operation itself.
			mOperation.OperationData.RelevantArea = fishZonePickerControl1.SelectedRelevantArea; 
			mOperation.RelevantArea = fishZonePickerControl1.SelectedRelevantArea; 

			// The fishing activity control fills its fields into the report in place.
			fishingActivityGenericDataControl1.GetData(mOperation.OperationData);

			// Destination Entities
			((Report)mOperation.OperationData).ReportDestinationEntities = this.reportsDestinationEntitiesControl1.SelectedDestinationEntities; 

			// Show preview
			if (!ckDontPreview.Checked)
			{
				// If the preview is cancelled, the method returns without base.Finish, but
				// mOperation has already been created or updated above. On OK, the dialog's
				// SendReport choice replaces the "don't send now" box.
				BELNETEC.LORVORIX.Operations.OperationConfirmationForm frm = new BELNETEC.LORVORIX.Operations.OperationConfirmationForm(true, mOperation.OperationData, true, ckDontSendReportNow.Checked);
				if (frm.ShowDialog() != DialogResult.OK)
					return;
				//
				this.ckDontSendReportNow.Checked = !frm.SendReport; 
			}

			// This runs only after validation, the data copy and any accepted preview.
			base.Finish();
		}

		#endregion
	
		#region generated code

		// Clean up any resources being used.
		protected override void Dispose( bool disposing )
		{
			// The designer's component container is disposed only on an explicit Dispose, not
			// during finalization.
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ActivityWithoutFishingOperationWizardForm));
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.genericWizPage3 = new BELNETEC.LORVORIX.UIControls.GenericWizPage();
			this.fishingActivityGenericDataControl1 = new BELNETEC.LORVORIX.Operations.UIControls.FishingActivityGenericDataControl();
			this.tabPage5 = new System.Windows.Forms.TabPage();
			this.genericWizPage5 = new BELNETEC.LORVORIX.UIControls.GenericWizPage();
			this.ckDontPreview = new System.Windows.Forms.CheckBox();
			this.ckDontSendReportNow = new System.Windows.Forms.CheckBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label5 = new System.Windows.Forms.Label();
			this.dtpEntryDate = new System.Windows.Forms.DateTimePicker();
			this.reportsDestinationEntitiesControl1 = new BELNETEC.LORVORIX.UIControls.ReportsDestinationEntitiesControl();
			this.fishZonePickerControl1 = new BELNETEC.LORVORIX.UIControls.RelevantAreaPickerControl();
			this.tabPage1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.genericWizPage1.SuspendLayout();
			this.genericWizPage2.SuspendLayout();
			this.mTabControl.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.genericWizPage3.SuspendLayout();
			this.tabPage5.SuspendLayout();
			this.genericWizPage5.SuspendLayout();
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
			resources.ApplyResources(this.genericWizPage1, "genericWizPage1");
			this.genericWizPage1.Controls.Add(this.label2);
			this.genericWizPage1.Controls.Add(this.reportsDestinationEntitiesControl1);
			// 
			// genericWizPage2
			// 
			resources.ApplyResources(this.genericWizPage2, "genericWizPage2");
			this.genericWizPage2.Controls.Add(this.label5);
			this.genericWizPage2.Controls.Add(this.dtpEntryDate);
			this.genericWizPage2.Controls.Add(this.fishZonePickerControl1);
			// 
			// mTabControl
			// 
			this.mTabControl.Controls.Add(this.tabPage3);
			this.mTabControl.Controls.Add(this.tabPage5);
			resources.ApplyResources(this.mTabControl, "mTabControl");
			this.mTabControl.Controls.SetChildIndex(this.tabPage5, 0);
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
			this.genericWizPage3.Controls.Add(this.fishingActivityGenericDataControl1);
			this.genericWizPage3.Name = "genericWizPage3";
			// 
			// fishingActivityGenericDataControl1
			// 
			this.fishingActivityGenericDataControl1.AllowEnterNorwegianStockType = false;
			resources.ApplyResources(this.fishingActivityGenericDataControl1, "fishingActivityGenericDataControl1");
			this.fishingActivityGenericDataControl1.InitWithDefaultFishingActivity = false;
			this.fishingActivityGenericDataControl1.Name = "fishingActivityGenericDataControl1";
			// 
			// tabPage5
			// 
			this.tabPage5.Controls.Add(this.genericWizPage5);
			resources.ApplyResources(this.tabPage5, "tabPage5");
			this.tabPage5.Name = "tabPage5";
			this.tabPage5.UseVisualStyleBackColor = true;
			// 
			// genericWizPage5
			// 
			resources.ApplyResources(this.genericWizPage5, "genericWizPage5");
			this.genericWizPage5.BackColor = System.Drawing.Color.Transparent;
			this.genericWizPage5.Controls.Add(this.ckDontPreview);
			this.genericWizPage5.Controls.Add(this.ckDontSendReportNow);
			this.genericWizPage5.Name = "genericWizPage5";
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
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.label2, "label2");
			this.label2.ForeColor = System.Drawing.Color.White;
			this.label2.Name = "label2";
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
			// reportsDestinationEntitiesControl1
			// 
			resources.ApplyResources(this.reportsDestinationEntitiesControl1, "reportsDestinationEntitiesControl1");
			this.reportsDestinationEntitiesControl1.Name = "reportsDestinationEntitiesControl1";
			// 
			// fishZonePickerControl1
			// 
			this.fishZonePickerControl1.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.fishZonePickerControl1, "fishZonePickerControl1");
			this.fishZonePickerControl1.Name = "fishZonePickerControl1";
			// 
			// ActivityWithoutFishingOperationWizardForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			resources.ApplyResources(this, "$this");
			this.Name = "ActivityWithoutFishingOperationWizardForm";
			this.Load += new System.EventHandler(this.ActivityWithoutFishingOperationWizardForm_Load);
			this.tabPage1.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.genericWizPage1.ResumeLayout(false);
			this.genericWizPage2.ResumeLayout(false);
			this.genericWizPage2.PerformLayout();
			this.mTabControl.ResumeLayout(false);
			this.tabPage3.ResumeLayout(false);
			this.tabPage3.PerformLayout();
			this.genericWizPage3.ResumeLayout(false);
			this.tabPage5.ResumeLayout(false);
			this.tabPage5.PerformLayout();
			this.genericWizPage5.ResumeLayout(false);
			this.genericWizPage5.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		#endregion
	}

}
