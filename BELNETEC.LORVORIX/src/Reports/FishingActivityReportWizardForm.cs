using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using BELNETEC;
using BELNETEC.LORVORIX;
using BELNETEC.LORVORIX.DataAccess;
using BELNETEC.LORVORIX.Model;
using BELNETEC.LORVORIX.Model.GIS;
using BELNETEC.LORVORIX.Model.Reports;
using BELNETEC.LORVORIX.Operations;
using BELNETEC.LORVORIX.Operations.UIControls;
using BELNETEC.LORVORIX.Protocol.Model;
using BELNETEC.LORVORIX.Reports;
using BELNETEC.LORVORIX.UIControls;
using BELNETEC.LORVORIX.Properties;
using BELNETEC.LORVORIX.Business;

namespace BELNETEC.LORVORIX.Reports
{
	/// <summary>
	/// Summary description for FishingActivityReportWizardForm.
	/// </summary>
	public class FishingActivityReportWizardForm : GenericWizardForm
	{
		/// <summary>
		/// Report that was filled and selected in this wizard form
		/// </summary>
		public FishingActivityReport Report
		{
			get
			{
				return mReport;
			}
		}

		/// <summary>
		/// Automatically used operations 
		/// </summary>
		public List<FishingOperation> Operations
		{
			get
			{
				return this.mOperationsSelected;
			}
		}

		/// <summary>
		/// Internal operations that were selected
		/// </summary>
		private List<FishingOperation> mOperationsSelected = new List<FishingOperation>();

		/// <summary>
		/// Lists all fishing operations in all trips
		/// </summary>
		private List<FishingOperation> mAllOperations;

		/// <summary>
		/// Report to fill
		/// </summary>
		private FishingActivityReport mReport;

		/// <summary>
		/// Report that we're replacing in this wizard form (it's null if we're creating a new report)
		/// </summary>
		private ReportDBData mReportToReplace;

		/// <summary>
		/// Flags if we need to reload the list of operations (set by a timer)
		/// </summary>
		bool mListNeedsUpdate;

		/// <summary>
		/// Flags if we are updating the list, to prevent some events from being executed while we're
		/// setting the items checked state
		/// </summary>
		bool mUpdatingList;

		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.ListView listViewOperations;
		private System.Windows.Forms.ColumnHeader columnHeader1;
		private System.Windows.Forms.ColumnHeader columnHeader3;
		private System.Windows.Forms.ColumnHeader columnHeader4;
		private System.Windows.Forms.ColumnHeader columnHeader5;
		private System.Windows.Forms.ColumnHeader columnHeader6;
		private System.Windows.Forms.TabPage tabPage3;
		private System.Windows.Forms.TabPage tabPage4;
		private BELNETEC.LORVORIX.UIControls.GenericWizPage genericWizPage3;
		private BELNETEC.LORVORIX.UIControls.GenericWizPage genericWizPage4;
		private System.Windows.Forms.ColumnHeader columnHeader2;
		private System.Windows.Forms.Timer timer1;
		private BELNETEC.LORVORIX.UIControls.ReportsDestinationEntitiesControl reportsDestinationEntitiesControl1;
		private System.Windows.Forms.Label label2;
		private BELNETEC.LORVORIX.Operations.UIControls.OperationSearchDataControl operationSearchDataControl1;
		private System.Windows.Forms.CheckBox ckDontPreview;
		private FishingActivityGenericDataControl fishingActivityGenericDataControl1;
		private SpecieSelectControl specieSelectControl1;
		private System.Windows.Forms.Label label4;
		private ColumnHeader columnHeader7;



		public FishingActivityReportWizardForm(List<FishingOperation> fishingOperations, ReportDBData reportToReplace)
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();

			this.mReportToReplace = reportToReplace;
			// The caller's list is kept by reference: the wizard sorts it and adds and removes
			// items in it, and Operations returns that same list.
			this.mOperationsSelected = fishingOperations;

			// When a report is being replaced its operations are fixed, so the list is shown
			// read-only.
			this.listViewOperations.Enabled = (reportToReplace==null);
			this.specieSelectControl1.Enabled = false;
		}

		/// <summary>
		/// Form load event 
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void FishingActivityReportWizardForm_Load(object sender, System.EventArgs e)
		{
			// Both registries must be ready before the search; on failure the form closes before
			// any control is filled.
			if (!OperationsManager.Initialize())
			{
				MessageBox.Show(this, Properties.Resources.ErrorInitFishingRegistries, Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
				Close();
				return;
			}
            if (!FishingGearManager.Initialize())
            {
                MessageBox.Show(this, Resources.ErrorStartingFishingGearManager, Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Close();
                return;
            }

			operationSearchDataControl1.SearchParamsChanged += new EventHandler(operationSearchDataControl1_SearchParamsChanged);
			// This direct call runs the first search so mAllOperations exists before the timer
			// fills the list.
			operationSearchDataControl1_SearchParamsChanged(null,null);

			if (mReportToReplace!=null)
			{
				this.fishingActivityGenericDataControl1.SetData(mReportToReplace.Report as FishingActivityReport);
				this.reportsDestinationEntitiesControl1.SelectedDestinationEntities = mReportToReplace.Report.ReportDestinationEntities;

				this.reportsDestinationEntitiesControl1.Enabled = false; //this is a replace, we can't edit at this juncture
				
				//show the operations
				WriteOperationsDataToForm();
			}

			//schedule to reload the list, we need to do it after this controls Visible becomes true
			this.mListNeedsUpdate = true;
		}
        


		/// <summary>
		/// Validates the current tab
		/// </summary>
		/// <returns></returns>
		private bool Validate()
		{
			if (mTabControl.SelectedTab==this.tabPage1)
			{
				if (!reportsDestinationEntitiesControl1.Validate())
					return false;
			}

			if (mTabControl.SelectedTab==this.tabPage2)
			{
				//check if we should allow entering norwegian fish stock types
				this.fishingActivityGenericDataControl1.AllowEnterNorwegianStockType = reportsDestinationEntitiesControl1.IsEntitySelected(ReportDestinationEntity.NORWAY);

				if (mOperationsSelected.Count==0)
				{
					MessageBox.Show(this, Properties.Resources.MustSelectAtLeastOneReg, Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
					return false;
				}

				if (reportsDestinationEntitiesControl1.IsEntitySelected(ReportDestinationEntity.NAFO) && mOperationsSelected.Count>1)
				{
					MessageBox.Show(this, Properties.Resources.OnlyOnRegistrySelectedForNAFO, Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
					return false;
				}

				//all registries need to be on the same gear retrieve day
				DateTime? firstGearRetrieveDate = null;
				// Sorting by GUIID makes the lowest GUIID the reference for the retrieve date, and
				// that operation is the one named in the warning.
				mOperationsSelected.Sort(delegate(FishingOperation x, FishingOperation y){ return x.GUIID.CompareTo(y.GUIID);});
                foreach (FishingOperation op in mOperationsSelected)
				{
					if (!firstGearRetrieveDate.HasValue)
					{
                        firstGearRetrieveDate = op.GearRetrievedOperation?.LatLongTime?.TimeUTC;
					}
					else
					{
					    if (op.GearRetrievedOperation?.LatLongTime?.TimeUTC.Date != firstGearRetrieveDate.Value.Date)
						{
							MessageBox.Show(this, String.Format(Properties.Resources.SelectedRegistersMustHaveGearRetrievesInTheSameDay, firstGearRetrieveDate, op.GUIID, op.GearRetrievedOperation?.LatLongTime?.TimeUTC), Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
							return false;
						}
					}
				}

				foreach (FishingOperation fo in mOperationsSelected)
				{
					if (fo.StateEnum==StockOperationStateEnum.Deleted)
					{
						MessageBox.Show(String.Format(Properties.Resources.RegistryNoDeletedCannotReport, fo.GUIID), Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return false;
					}
					else if (fo.StateEnum!=StockOperationStateEnum.Finished)
					{
						// Both No and Cancel abort, and only Yes lets an unfinished operation be
						// reported.
						if (MessageBox.Show(this, String.Format(Properties.Resources.RegistryNoNotFinishedReallyReport, fo.GUIID), Properties.Resources.AppName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1)!=DialogResult.Yes)
							return false;
					}
					else
					{
						// The warning about existing valid reports is given only for new reports.
						// A replacement is expected to cover operations that were already
						// reported.
						if (fo.HasValidReports && mReportToReplace==null)
						{
							if (MessageBox.Show(String.Format(Properties.Resources.RegistryNoWithValidReportReportAgain, fo.GUIID), Properties.Resources.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question)!=DialogResult.Yes)
								return false;
						}
					}

					//if we are reporting to norway, check if the EEZ is valid
					if (reportsDestinationEntitiesControl1.IsEntitySelected(ReportDestinationEntity.NORWAY))
					{
						// A missing area, an area without an economic zone, or a zone not accepted
						// for NORWAY all lead to the same prompt.
						if (fo.RelevantArea==null || !fo.RelevantArea.HasEconomicalZone || !AreasManager.Instance.IsRelevantAreaValidForReportDestEntity(fo.RelevantArea, ReportDestinationEntity.NORWAY, AreaType.EconomicZone))
						{
							if (MessageBox.Show(this, String.Format(Resources.InvalidEconomicZoneForOpToNorway, fo.GUIID.ToString())+"\r\n"+
								Resources.MustSelectValidEconomicZone+"\r\n\r\n"+Resources.WantToSelectValidEconomicZone, Properties.Resources.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1)!=DialogResult.Yes)
								return false;

							RelevantAreaSelectForm relAreaForm = new RelevantAreaSelectForm(Resources.AreaOfActivityFishing, fo.RelevantArea);
							if (relAreaForm.ShowDialog()!=DialogResult.OK)
								return false;
							
							fo.RelevantArea = relAreaForm.SelectedArea;

							//need to refresh in order to update the operations list with the new value and check the new relevant area
							mListNeedsUpdate = true;
							// The page stays put after a new area is chosen, so the next press of
							// Next validates every operation again, including the corrected area.
							return false;
						}
						
					}
				}
				
				//actually write values to form
				WriteOperationsDataToForm();
			}

			if (mTabControl.SelectedTab==tabPage3)
			{
				if (reportsDestinationEntitiesControl1.IsEntitySelected(ReportDestinationEntity.NORWAY))
				{
					//we need to check if all operations have gear with TrawlType
					foreach (FishingOperation fo in mOperationsSelected)
					{
						if (fo.GearShotOperation != null && fo.GearShotOperation.FishingGear!=null && fo.GearShotOperation.FishingGear.TrawlType==null)
						{
							DialogResult dlgResult = MessageBox.Show(this, String.Format(Resources.MustEditFishingGearForMissingParameter, ((Object)fo.GearShotOperation.FishingGear).ToString()), Properties.Resources.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
							if (dlgResult == DialogResult.Yes)
							{
								// The gear is reloaded from the on-board store and put on the
								// operation before editing, so the edit and the report use the
								// same object.
								FishingGear gear = FishingGearManager.GetGearOnBoard(fo.GearShotOperation.FishingGear.ID);
								fo.GearShotOperation.FishingGear = gear;
								FishingGearPropertiesForm gearForm = new FishingGearPropertiesForm(gear);
								if (gearForm.ShowDialog() == DialogResult.OK)
								{
									bool success = FishingGearManager.UpdateGearOnBoard(gearForm.Gear, AuditOperationCode.LogBook_Entry_Edit);
									if (!success)
										MessageBox.Show(Resources.ErrorSavingFishingGear, Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
								}
							}

							// The page stays put even after a successful gear edit, so pressing
							// Next again re-checks every operation's gear. One missing TrawlType
							// is handled per press.
							return false;
						}
					}
				}

			}

			if (mTabControl.SelectedTab==tabPage4)
			{
				if (!fishingActivityGenericDataControl1.Validate(reportsDestinationEntitiesControl1.IsEntitySelected(ReportDestinationEntity.NORWAY), true))
					return false;

			}
			return true;
		}

		/// <summary>
		/// Fills the list of operations on the screen, keeping the checks
		/// </summary>
		private void FillOperationsList()
		{
			// Selected operations outside the current search result are added to mAllOperations so
			// they stay visible and checked. Only already selected operations may be added here,
			// since everything in mAllOperations that is also in mOperationsSelected gets its box
			// checked.
			foreach (FishingOperation fo in mOperationsSelected)
			{
				//if the list of selected operations has some op that we have not in the current trip, add to the list
				//we must be very careful not to add operations here because that would mean the checkbox would get checked
				//upon loading the list, even if the user doesn't want to
				if (!mAllOperations.Contains(fo))
					mAllOperations.Add(fo);
			}

			// The flag stays set while items are cleared and re-added, so the ItemChecked events
			// raised meanwhile do not add or remove operations from the selection.
			mUpdatingList = true;
			listViewOperations.Items.Clear();
			foreach (FishingOperation fo in mAllOperations)
			{
				ListViewItem lvi = new ListViewItem(
					new string[]{
									fo.GUIID.ToString(), fo.FishingActivity.GearShotOperation.LatLongTime.TimeUTC.ToString("yyyy-MM-dd HH:mm"), fo.StateAsString, fo.ReportedAsString, 
									(fo.RelevantArea != null) ? fo.RelevantArea.ToString() : String.Empty, fo.SpeciesDescription, fo.Observations });
				
				lvi.Checked = this.mOperationsSelected.Contains(fo);
				listViewOperations.Items.Add(lvi);
			}
			
			mUpdatingList = false;
		}

		/// <summary>
		/// Writes the species data to the species page
		/// </summary>
		private void WriteOperationsDataToForm()
		{
			// Species from all selected operations are collected into one list; this code does not
			// merge repeated species.
			var allSpecies = new List<Specie>();

			foreach (FishingOperation fishingActivity in mOperationsSelected)
			{
				if (fishingActivity.Species != null)
				{
					allSpecies.AddRange(fishingActivity.Species);
				}
			}

			specieSelectControl1.SetSpecies(allSpecies, true, false, false);


		}
		private void operationSearchDataControl1_SearchParamsChanged(object sender, EventArgs e)
		{
			DateTime StartDate; DateTime EndDate; bool UnfinishedOps; bool DeletedOps;
			operationSearchDataControl1.GetSearchParams(out StartDate, out EndDate, out UnfinishedOps, out DeletedOps);
			List<StockOperation> deps = OperationsManager.SearchOperations(TripManager.CurrentTrip, StockOperationType.Fishing, StartDate, EndDate, UnfinishedOps, DeletedOps);

			mAllOperations = new List<FishingOperation>();
			foreach (StockOperation dop in deps)
			{
				mAllOperations.Add(dop as FishingOperation);
			}

			// The list is only marked for refresh here; timer1_Tick redraws it once the form is
			// visible.
			mListNeedsUpdate = true;
		}

		private void timer1_Tick(object sender, EventArgs e)
		{
			//we need to update the list, but doing it here causes problems when the users inserts
			//a new operation, because it would call an update when we still haven't read it from the database
			//so we do it when the control becomes visible, at that time we have the list (we still need to reload it
			//for when the window opens, since that's not done here)
			if (this.mListNeedsUpdate && this.Visible)
			{
				this.mListNeedsUpdate = false;
				FillOperationsList();
			}
		}

		private void listViewOperations_ItemChecked(object sender, ItemCheckedEventArgs e)
		{
			//if we're filling the list, the normal operation of this control would cause the selected
			//items to clear, so we use this mUpdatingList flag so we can control that
			if (this.mUpdatingList)
				return;

			if (e.Item==null)
				return;

			// The item index maps straight into mAllOperations, which holds only because
			// FillOperationsList adds one item per operation in the same order and the list allows
			// no sorting. Any filtering or sorting of the items would break this lookup.
			FishingOperation fo = mAllOperations[e.Item.Index];
			if (e.Item.Checked)
				mOperationsSelected.Add(fo);
			else
				mOperationsSelected.Remove(fo);
			// Redrawing the list refreshes the check marks from mOperationsSelected.
			mListNeedsUpdate = true;
		}

		protected override void Next()
		{
			if (Validate())
			{
				base.Next ();
			}
		}

		protected override void Finish ()
		{
			// Validate checks only the tab that is showing. Checks for the earlier tabs ran when
			// the user pressed Next on them.
			if (!Validate()) return;


			//build the fishing activity and send it directly to the parent form
			mReport = new BELNETEC.LORVORIX.Protocol.Model.FishingActivityReport();
			
			foreach (FishingOperation fo in mOperationsSelected)
			{
				if (mReport.FishingActivities==null)
					mReport.FishingActivities = new List<FishingActivity>();

				FishingActivity fa = new FishingActivity();
				fa.RelevantArea = fo.RelevantArea;
				fa.GearShotOperation = fo.GearShotOperation;
				fa.GearRetrievedOperation = fo.GearRetrievedOperation;
                fa.GearLossNumberOfUnits = fo.FishingActivity.GearLossNumberOfUnits;
			    fa.GearLossLatLongTime = fo.FishingActivity.GearLossLatLongTime;
			    fa.GearRecoveryNumberOfUnits = fo.FishingActivity.GearRecoveryNumberOfUnits;
			    fa.GearRecoveryLatLongTime = fo.FishingActivity.GearRecoveryLatLongTime;

				//copy species that we activate for this registry
				if (fo.Species!=null)
				{
					// Only species marked with OperationMarker go into the report; the others on
					// the operation are left out.
					fa.Species = fo.Species.FindAll(delegate(Specie x){ return (x.OperationMarker); });
				}

				this.mReport.FishingActivities.Add(fa);
			}
			this.mReport.ReportDestinationEntities = this.reportsDestinationEntitiesControl1.SelectedDestinationEntities;

			this.fishingActivityGenericDataControl1.GetData(this.mReport);

			//show preview window before actually closing
			if (!ckDontPreview.Checked)
			{
				OperationConfirmationForm confirmForm = new OperationConfirmationForm(true, this.mReport, false, false);
				if (confirmForm.ShowDialog()!=DialogResult.OK)
				{
					// When the preview is cancelled the wizard stays open. mReport already holds
					// the built report, and the next Finish builds a new one.
					return;
				}
			}
			
			base.Finish ();
			
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FishingActivityReportWizardForm));
			this.listViewOperations = new System.Windows.Forms.ListView();
			this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
			this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.genericWizPage3 = new BELNETEC.LORVORIX.UIControls.GenericWizPage();
			this.specieSelectControl1 = new BELNETEC.LORVORIX.Operations.SpecieSelectControl();
			this.label4 = new System.Windows.Forms.Label();
			this.tabPage4 = new System.Windows.Forms.TabPage();
			this.genericWizPage4 = new BELNETEC.LORVORIX.UIControls.GenericWizPage();
			this.ckDontPreview = new System.Windows.Forms.CheckBox();
			this.fishingActivityGenericDataControl1 = new BELNETEC.LORVORIX.Operations.UIControls.FishingActivityGenericDataControl();
			this.timer1 = new System.Windows.Forms.Timer(this.components);
			this.label2 = new System.Windows.Forms.Label();
			this.reportsDestinationEntitiesControl1 = new BELNETEC.LORVORIX.UIControls.ReportsDestinationEntitiesControl();
			this.operationSearchDataControl1 = new BELNETEC.LORVORIX.Operations.UIControls.OperationSearchDataControl();
			this.tabPage1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.genericWizPage1.SuspendLayout();
			this.genericWizPage2.SuspendLayout();
			this.mTabControl.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.genericWizPage3.SuspendLayout();
			this.tabPage4.SuspendLayout();
			this.genericWizPage4.SuspendLayout();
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
			this.genericWizPage2.Controls.Add(this.listViewOperations);
			this.genericWizPage2.Controls.Add(this.operationSearchDataControl1);
			// 
			// mTabControl
			// 
			this.mTabControl.Controls.Add(this.tabPage3);
			this.mTabControl.Controls.Add(this.tabPage4);
			resources.ApplyResources(this.mTabControl, "mTabControl");
			this.mTabControl.Controls.SetChildIndex(this.tabPage4, 0);
			this.mTabControl.Controls.SetChildIndex(this.tabPage3, 0);
			this.mTabControl.Controls.SetChildIndex(this.tabPage2, 0);
			this.mTabControl.Controls.SetChildIndex(this.tabPage1, 0);
			// 
			// listViewOperations
			// 
			this.listViewOperations.Activation = System.Windows.Forms.ItemActivation.OneClick;
			this.listViewOperations.AllowColumnReorder = true;
			resources.ApplyResources(this.listViewOperations, "listViewOperations");
			this.listViewOperations.CheckBoxes = true;
			this.listViewOperations.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2,
            this.columnHeader1,
            this.columnHeader4,
            this.columnHeader6,
            this.columnHeader7,
            this.columnHeader3,
            this.columnHeader5});
			this.listViewOperations.ForeColor = System.Drawing.Color.Black;
			this.listViewOperations.FullRowSelect = true;
			this.listViewOperations.GridLines = true;
			this.listViewOperations.HideSelection = false;
			this.listViewOperations.MultiSelect = false;
			this.listViewOperations.Name = "listViewOperations";
			this.listViewOperations.ShowGroups = false;
			this.listViewOperations.UseCompatibleStateImageBehavior = false;
			this.listViewOperations.View = System.Windows.Forms.View.Details;
			this.listViewOperations.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.listViewOperations_ItemChecked);
			// 
			// columnHeader2
			// 
			resources.ApplyResources(this.columnHeader2, "columnHeader2");
			// 
			// columnHeader1
			// 
			resources.ApplyResources(this.columnHeader1, "columnHeader1");
			// 
			// columnHeader4
			// 
			resources.ApplyResources(this.columnHeader4, "columnHeader4");
			// 
			// columnHeader6
			// 
			resources.ApplyResources(this.columnHeader6, "columnHeader6");
			// 
			// columnHeader7
			// 
			resources.ApplyResources(this.columnHeader7, "columnHeader7");
			// 
			// columnHeader3
			// 
			resources.ApplyResources(this.columnHeader3, "columnHeader3");
			// 
			// columnHeader5
			// 
			resources.ApplyResources(this.columnHeader5, "columnHeader5");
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
			this.genericWizPage3.Controls.Add(this.specieSelectControl1);
			this.genericWizPage3.Controls.Add(this.label4);
			this.genericWizPage3.Name = "genericWizPage3";
			// 
			// specieSelectControl1
			// 
			resources.ApplyResources(this.specieSelectControl1, "specieSelectControl1");
			this.specieSelectControl1.ForeColor = System.Drawing.Color.Black;
			this.specieSelectControl1.Name = "specieSelectControl1";
			this.specieSelectControl1.ShowFAOGearTypeColumn = true;
			this.specieSelectControl1.ShowFishPresentationColumn = false;
			this.specieSelectControl1.ShowOperationMarker = false;
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.ForeColor = System.Drawing.Color.White;
			this.label4.Name = "label4";
			// 
			// tabPage4
			// 
			this.tabPage4.Controls.Add(this.genericWizPage4);
			resources.ApplyResources(this.tabPage4, "tabPage4");
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.UseVisualStyleBackColor = true;
			// 
			// genericWizPage4
			// 
			resources.ApplyResources(this.genericWizPage4, "genericWizPage4");
			this.genericWizPage4.BackColor = System.Drawing.Color.Transparent;
			this.genericWizPage4.Controls.Add(this.ckDontPreview);
			this.genericWizPage4.Controls.Add(this.fishingActivityGenericDataControl1);
			this.genericWizPage4.Name = "genericWizPage4";
			// 
			// ckDontPreview
			// 
			resources.ApplyResources(this.ckDontPreview, "ckDontPreview");
			this.ckDontPreview.BackColor = System.Drawing.Color.Transparent;
			this.ckDontPreview.Name = "ckDontPreview";
			this.ckDontPreview.UseVisualStyleBackColor = false;
			// 
			// fishingActivityGenericDataControl1
			// 
			this.fishingActivityGenericDataControl1.AllowEnterNorwegianStockType = true;
			resources.ApplyResources(this.fishingActivityGenericDataControl1, "fishingActivityGenericDataControl1");
			this.fishingActivityGenericDataControl1.Name = "fishingActivityGenericDataControl1";
			// 
			// timer1
			// 
			this.timer1.Enabled = true;
			this.timer1.Interval = 200;
			this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
			// 
			// label2
			// 
			this.label2.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.label2, "label2");
			this.label2.ForeColor = System.Drawing.Color.White;
			this.label2.Name = "label2";
			// 
			// reportsDestinationEntitiesControl1
			// 
			resources.ApplyResources(this.reportsDestinationEntitiesControl1, "reportsDestinationEntitiesControl1");
			this.reportsDestinationEntitiesControl1.Name = "reportsDestinationEntitiesControl1";
			// 
			// operationSearchDataControl1
			// 
			resources.ApplyResources(this.operationSearchDataControl1, "operationSearchDataControl1");
			this.operationSearchDataControl1.Name = "operationSearchDataControl1";
			// 
			// FishingActivityReportWizardForm
			// 
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			resources.ApplyResources(this, "$this");
			this.Name = "FishingActivityReportWizardForm";
			this.Load += new System.EventHandler(this.FishingActivityReportWizardForm_Load);
			this.tabPage1.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.genericWizPage1.ResumeLayout(false);
			this.genericWizPage2.ResumeLayout(false);
			this.mTabControl.ResumeLayout(false);
			this.tabPage3.ResumeLayout(false);
			this.tabPage3.PerformLayout();
			this.genericWizPage3.ResumeLayout(false);
			this.genericWizPage3.PerformLayout();
			this.tabPage4.ResumeLayout(false);
			this.tabPage4.PerformLayout();
			this.genericWizPage4.ResumeLayout(false);
			this.genericWizPage4.PerformLayout();
			this.ResumeLayout(false);

		}
		#endregion

		#endregion

	}
}
