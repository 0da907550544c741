/*
 * Runs a wizard dialog that gathers a fishing activity observer report: destination entities, a
 * relevant area, caught, discarded and undersize species, and the preview and send-now options.
 * Load fills the pages from an existing operation when one was given. Next and Finish both run
 * Validate, which checks only the currently selected tab page. Finish then writes the control
 * values into the operation's report data, creating a new operation when none exists. It may show
 * a confirmation form before closing, and callers read the result through Operation and
 * SendReportNow.
 */
using System;
using System.Windows.Forms;
using BELNETEC.LORVORIX.UIControls;
using BELNETEC.LORVORIX.Properties;
using BELNETEC.LORVORIX.Business;
using BELNETEC.LORVORIX.Model;
using BELNETEC.LORVORIX.Model.GIS;
using BELNETEC.LORVORIX.Protocol.Model;

namespace BELNETEC.LORVORIX.Operations
{
	public class FishingActivityObserverOperationWizardForm : GenericWizardForm
	{
		private FishingActivityObserverOperation mOperation;

		/// <summary>
		/// Holds the operation being edited, or null for a new one; after a completed Finish it
		/// holds the operation whose report data was filled from the pages.
		/// </summary>
		public FishingActivityObserverOperation Operation 
		{ 
			get { return mOperation; }
			set { mOperation = value; }
		}

		/// <summary>
		/// Reads the inverse of the checkbox, which Finish may overwrite with the choice made in
		/// the confirmation form.
		/// </summary>
		public bool SendReportNow
		{
			get { return !ckDontSendReportNow.Checked; }
		}
		 
		public FishingActivityObserverOperationWizardForm()
		{
			InitializeComponent();			
		}

		public FishingActivityObserverOperationWizardForm(FishingActivityObserverOperation operation) : this()
		{
			mOperation = operation;
		}

		/// <summary>
		/// Initialization failures are only reported in a message box, and loading continues after
		/// them.
		/// </summary>
		private void FishFishingActivityObserverOperationWizardForm_Load(object sender, EventArgs e)
		{
			if (Utils.IsInDesingMode(this))
				return;

			if (!OperationsManager.Initialize())
				MessageBox.Show(this, Resources.ErrorInitFishingDiariesRegisters,
					Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);

			if (!FishingGearManager.Initialize())
				MessageBox.Show(this, Resources.ErrorStartingFishingGearManager,
					Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);

			// no advanced mode
			buttonAdvanceMode.Visible = false;

			// setup fish species grids	
			specieDiscardControl.Create(false, false, false);
			specieUndersizeControl.Create(false, false, false);	

			// The destination control is filled from the report and then disabled, so an existing
			// operation's destination entities cannot be changed in this wizard.
			if (mOperation != null)
			{
				if (mOperation != null)
				{
					fishZonePickerControl1.SelectArea(mOperation.OperationData.RelevantArea);

					specieCatchControl1.SetSpecies(mOperation.OperationData.CapturedSpecies);
					specieDiscardControl.SetSpecies(mOperation.OperationData.DiscardedSpecies);
					specieUndersizeControl.SetSpecies(mOperation.OperationData.UndersizeSpecies);
				}    
				reportsDestinationEntitiesControl1.SelectedDestinationEntities = 
					((Protocol.Model.Report)(mOperation.OperationData)).ReportDestinationEntities;
				reportsDestinationEntitiesControl1.Enabled = false;
			}
		}

		/// <summary>
		/// Returns false to keep the user on the current page; tab pages not matched here always
		/// pass.
		/// </summary>
		private bool Validate()
		{
			if (Object.ReferenceEquals(mTabControl.SelectedTab, tabPage1)) // report destination selection
			{
				if (!reportsDestinationEntitiesControl1.Validate())
					return false;				
			}
			else if (Object.ReferenceEquals(mTabControl.SelectedTab, tabPage2)) // fishing zone selection
			{
				if (this.fishZonePickerControl1.SelectedRelevantArea == null)
				{
					MessageBox.Show(this, Resources.MustSelectArea,
						Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
					return false;
				}

				// When NAFO is a selected destination, the chosen area must be valid for NAFO as
				// an FRO area, or the page is rejected.
				if (reportsDestinationEntitiesControl1.IsEntitySelected(ReportDestinationEntity.NAFO) &&
					(!AreasManager.Instance.IsRelevantAreaValidForReportDestEntity(this.fishZonePickerControl1.SelectedRelevantArea,
						ReportDestinationEntity.NAFO, AreaType.FRO)))
				{
					MessageBox.Show(this, String.Format(Resources.InvalidFROForRep, "NAFO"));
					return false;
				}
			}
			else if (Object.ReferenceEquals(mTabControl.SelectedTab, tabPage3)) // fish species + number of fishes
			{
				// confirmation for no catches
				if (this.specieCatchControl1.GetSpecies().Count == 0)
					if (MessageBox.Show(this, Resources.ConfirmNoCatchs,
						Resources.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
						return false;
			}
			else if (Object.ReferenceEquals(mTabControl.SelectedTab, tabPage4)) // fish species - weigth
			{
				if (!specieDiscardControl.Validate())
					return false; 
			}
			else if (Object.ReferenceEquals(mTabControl.SelectedTab, tabPage5)) // fish species - weigth
			{
				if (!specieUndersizeControl.Validate())
					return false;
			}
			else if (Object.ReferenceEquals(mTabControl.SelectedTab, tabPage9))
			{
				// confirmation for not sending report now
				if (ckDontSendReportNow.Checked)
					if (MessageBox.Show(this, Resources.ReallyDontSendRepNow,
						Resources.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
						return false;
			}

			return true;
		}

		/// <summary>
		/// Advances only after the current page passes Validate.
		/// </summary>
		protected override void Next()
		{
			if (Validate())
				base.Next();
		}

		/// <summary>
		/// Validate checks only the currently selected page, so data on other pages is not
		/// rechecked here.
		/// </summary>
		protected override void Finish()
		{
			if (!Validate())
				return;

			// A new operation starts as Finished, while an existing one keeps its state and only its
			// report data is overwritten.
			if (mOperation == null)
			{
				mOperation = new FishingActivityObserverOperation();

				mOperation.OperationData = new FishingActivityObserverReport();
				mOperation.StateEnum = StockOperationStateEnum.Finished;
			}  

			((Protocol.Model.Report)(mOperation.OperationData)).ReportDestinationEntities = reportsDestinationEntitiesControl1.SelectedDestinationEntities;

			// These assignments overwrite the report data even if the preview below is cancelled.
			mOperation.OperationData.CapturedSpecies = specieCatchControl1.GetSpecies();
			mOperation.OperationData.RelevantArea = fishZonePickerControl1.SelectedRelevantArea;
			mOperation.OperationData.DiscardedSpecies = specieDiscardControl.GetSpecies();
			mOperation.OperationData.UndersizeSpecies = specieUndersizeControl.GetSpecies();

			// If the confirmation form is not accepted, the method returns without closing the
			// wizard, but mOperation is already created and filled.
			if (!ckDontPreview.Checked)
			{
				// show operation confirmation form so that user can decide if it want to add operation to the operations list
				OperationConfirmationForm opF = new OperationConfirmationForm(true, mOperation.OperationData, true, ckDontSendReportNow.Checked);
				if (opF.ShowDialog() != DialogResult.OK)
					return;
				// The confirmation form's send choice replaces the checkbox state, which changes
				// what SendReportNow returns.
				ckDontSendReportNow.Checked = !opF.SendReport;
			}
			
			// close dialog
			base.Finish();	
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// tabPage1, tabPage2 and mTabControl are not declared here; this form adds tab pages 3, 4,
		/// 5 and 9 to mTabControl.
		/// </summary>
		private System.Windows.Forms.TabPage tabPage4;
		private System.Windows.Forms.Label label2;
		private BELNETEC.LORVORIX.UIControls.ReportsDestinationEntitiesControl reportsDestinationEntitiesControl1;
		private System.Windows.Forms.TabPage tabPage9;
		private BELNETEC.LORVORIX.UIControls.GenericWizPage genericWizPage9;
		private System.Windows.Forms.CheckBox ckDontPreview;
		private System.Windows.Forms.CheckBox ckDontSendReportNow;
		private System.Windows.Forms.TabPage tabPage3;
		private BELNETEC.LORVORIX.UIControls.GenericWizPage genericWizPage4;
		private BELNETEC.LORVORIX.UIControls.GenericWizPage genericWizPage3;
		/// <summary>
		/// Configured in Load with Create(false, false, false) and validated on tabPage4; its
		/// species become the report's discarded species.
		/// </summary>
		private SpecieListControl specieDiscardControl;
		private SpecieCatchControl specieCatchControl1;
		private BELNETEC.LORVORIX.UIControls.RelevantAreaPickerControl fishZonePickerControl1;
		private System.Windows.Forms.TabPage tabPage5;
		private BELNETEC.LORVORIX.UIControls.GenericWizPage genericWizPage5;
		/// <summary>
		/// Configured in Load like the discard grid and validated on tabPage5; its species become
		/// the report's undersize species.
		/// </summary>
		private SpecieListControl specieUndersizeControl;

		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// The components container is disposed only on an explicit Dispose and only when it
			// was created; base.Dispose runs in both cases.
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose (disposing);
		}

		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FishingActivityObserverOperationWizardForm));
			this.tabPage4 = new System.Windows.Forms.TabPage();
			this.genericWizPage3 = new BELNETEC.LORVORIX.UIControls.GenericWizPage();
			this.specieDiscardControl = new SpecieListControl();
			this.label2 = new System.Windows.Forms.Label();
			this.tabPage9 = new System.Windows.Forms.TabPage();
			this.genericWizPage9 = new BELNETEC.LORVORIX.UIControls.GenericWizPage();
			this.ckDontPreview = new System.Windows.Forms.CheckBox();
			this.ckDontSendReportNow = new System.Windows.Forms.CheckBox();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.genericWizPage4 = new BELNETEC.LORVORIX.UIControls.GenericWizPage();
			this.specieCatchControl1 = new SpecieCatchControl();
			this.tabPage5 = new System.Windows.Forms.TabPage();
			this.genericWizPage5 = new BELNETEC.LORVORIX.UIControls.GenericWizPage();
			this.specieUndersizeControl = new SpecieListControl();
			this.reportsDestinationEntitiesControl1 = new BELNETEC.LORVORIX.UIControls.ReportsDestinationEntitiesControl();
			this.fishZonePickerControl1 = new BELNETEC.LORVORIX.UIControls.RelevantAreaPickerControl();
			this.tabPage1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.genericWizPage1.SuspendLayout();
			this.genericWizPage2.SuspendLayout();
			this.mTabControl.SuspendLayout();
			this.tabPage4.SuspendLayout();
			this.genericWizPage3.SuspendLayout();
			this.tabPage9.SuspendLayout();
			this.genericWizPage9.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.genericWizPage4.SuspendLayout();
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
			this.genericWizPage1.Controls.Add(this.label2);
			this.genericWizPage1.Controls.Add(this.reportsDestinationEntitiesControl1);
			resources.ApplyResources(this.genericWizPage1, "genericWizPage1");
			// 
			// genericWizPage2
			// 
			this.genericWizPage2.Controls.Add(this.fishZonePickerControl1);
			resources.ApplyResources(this.genericWizPage2, "genericWizPage2");
			// 
			// mTabControl
			// 
			this.mTabControl.Controls.Add(this.tabPage3);
			this.mTabControl.Controls.Add(this.tabPage4);
			this.mTabControl.Controls.Add(this.tabPage5);
			this.mTabControl.Controls.Add(this.tabPage9);
			resources.ApplyResources(this.mTabControl, "mTabControl");
			this.mTabControl.Controls.SetChildIndex(this.tabPage9, 0);
			this.mTabControl.Controls.SetChildIndex(this.tabPage5, 0);
			this.mTabControl.Controls.SetChildIndex(this.tabPage4, 0);
			this.mTabControl.Controls.SetChildIndex(this.tabPage3, 0);
			this.mTabControl.Controls.SetChildIndex(this.tabPage2, 0);
			this.mTabControl.Controls.SetChildIndex(this.tabPage1, 0);
			// 
			// tabPage4
			// 
			this.tabPage4.Controls.Add(this.genericWizPage3);
			resources.ApplyResources(this.tabPage4, "tabPage4");
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.UseVisualStyleBackColor = true;
			// 
			// genericWizPage3
			// 
			resources.ApplyResources(this.genericWizPage3, "genericWizPage3");
			this.genericWizPage3.BackColor = System.Drawing.Color.Transparent;
			this.genericWizPage3.Controls.Add(this.specieDiscardControl);
			this.genericWizPage3.Name = "genericWizPage3";
			// 
			// specieDiscardControl
			// 
			resources.ApplyResources(this.specieDiscardControl, "specieDiscardControl");
			this.specieDiscardControl.ForeColor = System.Drawing.Color.Black;
			this.specieDiscardControl.LinkColor = System.Drawing.Color.White;
			this.specieDiscardControl.Name = "specieDiscardControl";
			this.specieDiscardControl.ReadOnly = false;
			this.specieDiscardControl.ShowNumberOfFishColumn = true;
			this.specieDiscardControl.WeightHeaderSize = 60;
			this.specieDiscardControl.WeightHeaderText = "Peso [Kg]";
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.ForeColor = System.Drawing.Color.White;
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			// 
			// tabPage9
			// 
			this.tabPage9.Controls.Add(this.genericWizPage9);
			resources.ApplyResources(this.tabPage9, "tabPage9");
			this.tabPage9.Name = "tabPage9";
			this.tabPage9.UseVisualStyleBackColor = true;
			// 
			// genericWizPage9
			// 
			resources.ApplyResources(this.genericWizPage9, "genericWizPage9");
			this.genericWizPage9.BackColor = System.Drawing.Color.Transparent;
			this.genericWizPage9.Controls.Add(this.ckDontPreview);
			this.genericWizPage9.Controls.Add(this.ckDontSendReportNow);
			this.genericWizPage9.Name = "genericWizPage9";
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
			// tabPage3
			// 
			this.tabPage3.Controls.Add(this.genericWizPage4);
			resources.ApplyResources(this.tabPage3, "tabPage3");
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.UseVisualStyleBackColor = true;
			// 
			// genericWizPage4
			// 
			resources.ApplyResources(this.genericWizPage4, "genericWizPage4");
			this.genericWizPage4.BackColor = System.Drawing.Color.Transparent;
			this.genericWizPage4.Controls.Add(this.specieCatchControl1);
			this.genericWizPage4.Name = "genericWizPage4";
			// 
			// specieCatchControl1
			// 
			resources.ApplyResources(this.specieCatchControl1, "specieCatchControl1");
			this.specieCatchControl1.LinkColor = System.Drawing.Color.White;
			this.specieCatchControl1.Name = "specieCatchControl1";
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
			this.genericWizPage5.Controls.Add(this.specieUndersizeControl);
			this.genericWizPage5.Name = "genericWizPage5";
			// 
			// specieUndersizeControl
			// 
			resources.ApplyResources(this.specieUndersizeControl, "specieUndersizeControl");
			this.specieUndersizeControl.ForeColor = System.Drawing.Color.Black;
			this.specieUndersizeControl.LinkColor = System.Drawing.Color.White;
			this.specieUndersizeControl.Name = "specieUndersizeControl";
			this.specieUndersizeControl.ReadOnly = false;
			this.specieUndersizeControl.ShowNumberOfFishColumn = true;
			this.specieUndersizeControl.WeightHeaderSize = 60;
			this.specieUndersizeControl.WeightHeaderText = "Peso [Kg]";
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
			// FishingActivityObserverOperationWizardForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			resources.ApplyResources(this, "$this");
			this.Name = "FishingActivityObserverOperationWizardForm";
			this.Load += new System.EventHandler(this.FishFishingActivityObserverOperationWizardForm_Load);
			this.tabPage1.ResumeLayout(false);
			this.tabPage1.PerformLayout();
			this.tabPage2.ResumeLayout(false);
			this.tabPage2.PerformLayout();
			this.genericWizPage1.ResumeLayout(false);
			this.genericWizPage2.ResumeLayout(false);
			this.mTabControl.ResumeLayout(false);
			this.tabPage4.ResumeLayout(false);
			this.tabPage4.PerformLayout();
			this.genericWizPage3.ResumeLayout(false);
			this.tabPage9.ResumeLayout(false);
			this.tabPage9.PerformLayout();
			this.genericWizPage9.ResumeLayout(false);
			this.genericWizPage9.PerformLayout();
			this.tabPage3.ResumeLayout(false);
			this.tabPage3.PerformLayout();
			this.genericWizPage4.ResumeLayout(false);
			this.tabPage5.ResumeLayout(false);
			this.tabPage5.PerformLayout();
			this.genericWizPage5.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion
	}
}
