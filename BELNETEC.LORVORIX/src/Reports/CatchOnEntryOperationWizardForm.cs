/*
 * A five-page wizard form that creates a catch-on-entry operation, or edits one passed in, and
 * fills its report data from the page controls. Load fills the controls either from the given
 * operation or from an optional starting area. Next and Finish both run Validate, which checks
 * only the page currently shown. Finish writes the control values into the operation and can show
 * a preview dialog before closing. Callers read Operation and SendReportNow afterwards.
 */
using BELNETEC.LORVORIX.Business;
using BELNETEC.LORVORIX.Model;
using BELNETEC.LORVORIX.Model.GIS;
using BELNETEC.LORVORIX.Operations;
using BELNETEC.LORVORIX.Properties;
using BELNETEC.LORVORIX.Protocol.Model;
using BELNETEC.LORVORIX.UIControls;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BELNETEC.LORVORIX.Reports
{
	/// <summary>
	/// Pages 1 and 2 come from the base wizard; pages 3 to 5 are added in InitializeComponent.
	/// </summary>
	public class CatchOnEntryOperationWizardForm : GenericWizardForm
	{
		/// <summary>
		/// Null means a new operation is being created; non-null means an existing one is being
		/// edited. Load and Finish branch on this.
		/// </summary>
		private CatchOnEntryOperation mOperation;

		/// <summary>
		/// Used by Load only when no operation was given, to preset the destination entity and the
		/// coordinates.
		/// </summary>
		private Area mInitialArea;

		private IContainer components;

		private TabPage tabPage4;

		private GenericWizPage genericWizPage4;

		private TabPage tabPage3;

		private GenericWizPage genericWizPage3;

		private TabPage tabPage5;

		private GenericWizPage genericWizPage5;

		private CheckBox ckDontSendReportNow;

		private ComboBox cbSpecieType;

		private Label label1;

		private Label label2;

		private ReportsDestinationEntitiesControl reportsDestinationEntitiesControl1;

		private CheckBox ckDontPreview;

		private Label label4;

		private SpecieSelectControl specieSelectControl1;

		private SpecieFAOTypeListSelectControl specieFAOTypeListSelectControl1;

		private SplitContainer splitContainer1;

		private SpecieListControl specieListControl1;

		private CheckBox checkBoxObserverOnBoard;

		private CoordinatesAndAreaSelectionControl coordinatesAndAreaSelectionControl1;

		public CatchOnEntryOperation Operation => mOperation;

		/// <summary>
		/// Inverse of the checkbox; Finish may overwrite the checkbox from the preview dialog, so
		/// read this after the form closes.
		/// </summary>
		public bool SendReportNow => !ckDontSendReportNow.Checked;

		public CatchOnEntryOperationWizardForm()
		{
			InitializeComponent();
		}

		public CatchOnEntryOperationWizardForm(CatchOnEntryOperation operation)
		{
			InitializeComponent();
			mOperation = operation;
		}

		/// <summary>
		/// Chains to the parameterless constructor, so mOperation stays null and Load treats the
		/// operation as new.
		/// </summary>
		public CatchOnEntryOperationWizardForm(Area area)
			: this()
		{
			mInitialArea = area;
		}

		private void CatchOnEntryOperationWizardForm_Load(object sender, EventArgs e)
		{
			// Skips all data loading when the designer hosts the form.
			if (Utils.IsInDesingMode(this))
			{
				return;
			}
			buttonAdvanceMode.Visible = false;
			coordinatesAndAreaSelectionControl1.LatLonTime.TimeUTC = DateTime.Now.ToUniversalTime();
			cbSpecieType.DataSource = (object)TripManager.TargetSpecieTypes;
			// Setting DataSource selects an item, so clearing it makes the species-type page check
			// require an explicit choice.
			cbSpecieType.SelectedItem = null;
			splitContainer1.Panel2Collapsed = true;
			specieSelectControl1.SetSpecies(OperationsManager.GetStock(), true, false, false);
			if (mOperation == null)
			{
				if (mInitialArea != null)
				{
					// A destination entity is preselected only when the area defines one for catch
					// on entry.
					if (mInitialArea.ReportDestinationEntityForCatchOnEntryExit != null)
					{
						reportsDestinationEntitiesControl1.SelectedDestinationEntities = new List<ReportDestinationEntity> { mInitialArea.ReportDestinationEntityForCatchOnEntryExit };
					}
					coordinatesAndAreaSelectionControl1.SetInitialValues(mInitialArea);
				}
				else
				{
					coordinatesAndAreaSelectionControl1.SetInitialValues();
				}
				return;
			}
			coordinatesAndAreaSelectionControl1.SetInitialValues(mOperation.OperationData.EntryLatLongTime, mOperation.OperationData.RelevantArea);
			// When editing, species come from the stock for this operation's ID, with the
			// operation's own species preselected.
			specieSelectControl1.SetSpecies(OperationsManager.GetStock(0, mOperation.ID), mOperation.Species, false, false);
			checkBoxObserverOnBoard.Checked = mOperation.OperationData.ObserverOnBoard;
			if (mOperation.OperationData.TargetSpecieType != null)
			{
				// Looked up by ID so that the selection is an item of the bound TargetSpecieTypes
				// list.
				cbSpecieType.SelectedItem = TripManager.GetTargetSpecieType(mOperation.OperationData.TargetSpecieType.ID);
			}
			specieFAOTypeListSelectControl1.SetSpecies(mOperation.OperationData.TargetFAOSpecies);
			reportsDestinationEntitiesControl1.SelectedDestinationEntities = mOperation.OperationData.ReportDestinationEntities;
			// Destination entities are locked when editing an existing operation.
			reportsDestinationEntitiesControl1.Enabled = false;
		}

		private bool Validate()
		{
			// The tab checks below exclude one another; only the block for the shown tab runs.
			if ((object)base.mTabControl.SelectedTab == tabPage1)
			{
				if (!reportsDestinationEntitiesControl1.Validate())
				{
					return false;
				}
				// Observer on board can be set on page 2 only when entity 31 was chosen here;
				// Finish copies it only in that case.
				checkBoxObserverOnBoard.Enabled = reportsDestinationEntitiesControl1.IsEntitySelected(31);
			}
			if ((object)base.mTabControl.SelectedTab == tabPage2)
			{
				if (!coordinatesAndAreaSelectionControl1.Validate())
				{
					return false;
				}
				// Asks for confirmation when the time is more than one minute in the past, e.g.
				// time 10:00 with now at 10:02 gives 10:01 < 10:02.
				if (coordinatesAndAreaSelectionControl1.LatLonTime.TimeUTC.AddMinutes(1.0) < DateTime.UtcNow && MessageBox.Show((IWin32Window)this, string.Format(Resources.ConfirmThatIsSelectedAnOldDate, coordinatesAndAreaSelectionControl1.LatLonTime.TimeUTC), Resources.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
				{
					return false;
				}
				List<Area> areas = AreasManager.Instance.GetAreas(coordinatesAndAreaSelectionControl1.RelevantArea);
				foreach (Area item in areas)
				{
					Area area;
					// Walks from each area up through its parents and stops at the first one that
					// needs a report and has a destination entity not selected on page 1; null
					// means every level is covered.
					for (area = item; area != null && (!area.NeedsReport || area.ReportDestinationEntityForCatchOnEntryExit == null || reportsDestinationEntitiesControl1.IsEntitySelected(area.ReportDestinationEntityForCatchOnEntryExit.ID)); area = area.Parent)
					{
					}
					// Yes, No or Cancel with No as default; only Yes keeps the area without that
					// entity.
					if (area != null && MessageBox.Show((IWin32Window)this, string.Format(Resources.ForSelectedAreaMustSelectDestinationEntity, area.ReportDestinationEntityForCatchOnEntryExit.Name), Resources.AppName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) != DialogResult.Yes)
					{
						return false;
					}
				}
				// With entity 21 chosen, the relevant area must include an FRO that AreasManager
				// accepts for that entity.
				if (reportsDestinationEntitiesControl1.IsEntitySelected(21))
				{
					RelevantArea relevantArea = coordinatesAndAreaSelectionControl1.RelevantArea;
					if (!relevantArea.HasFRO)
					{
						MessageBox.Show((IWin32Window)this, Resources.ForNorwayRepMustSelectFRO, Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
						return false;
					}
					if (!AreasManager.Instance.IsRelevantAreaValidForReportDestEntity(relevantArea, 21, AreaType.FRO))
					{
						MessageBox.Show((IWin32Window)this, string.Format(Resources.InvalidFROForRep, Resources.Norway), Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
						return false;
					}
				}
			}
			if ((object)base.mTabControl.SelectedTab == tabPage3)
			{
				if (cbSpecieType.SelectedItem == null)
				{
					MessageBox.Show((IWin32Window)this, Resources.NeedToSelectThe + label1.Text + "' .", Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
					return false;
				}
				if (reportsDestinationEntitiesControl1.IsEntitySelected(21))
				{
					// Entity 21 needs at least one target species; with more than one, the message
					// names only the first, and the user must confirm.
					if (specieFAOTypeListSelectControl1.GetSpecies().Count == 0)
					{
						MessageBox.Show((IWin32Window)this, Resources.ForNorwayMustAddSpecie, Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
						return false;
					}
					if (specieFAOTypeListSelectControl1.GetSpecies().Count > 1 && MessageBox.Show((IWin32Window)this, Resources.RepToNorwayCanOnlyHadOneSpecie + "\r\n" + string.Format(Resources.SoForThisDestOnlyOneSpecie, specieFAOTypeListSelectControl1.GetSpecies()[0].AlphaCode) + "\r\n\r\n" + Resources.WantToContinue, "", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
					{
						return false;
					}
				}
			}
			if ((object)base.mTabControl.SelectedTab == tabPage4)
			{
				if (!specieSelectControl1.Validate())
				{
					return false;
				}
				if (specieSelectControl1.GetSelectedSpeciesCount() == 0 && MessageBox.Show((IWin32Window)this, Resources.ConfirmNoSpecies, Resources.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
				{
					return false;
				}
			}
			// Leaving the report unsent needs an explicit confirmation on the last page.
			if ((object)base.mTabControl.SelectedTab == tabPage5 && ckDontSendReportNow.Checked && MessageBox.Show((IWin32Window)this, Resources.ReallyDontSendRepNow, Resources.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
			{
				return false;
			}
			return true;
		}

		protected override void Next()
		{
			if (Validate())
			{
				base.Next();
			}
		}

		protected override void Finish()
		{
			if (Validate())
			{
				// A new operation and its report are created only here; when editing, the existing
				// objects are overwritten in place.
				if (mOperation == null)
				{
					mOperation = new CatchOnEntryOperation();
					mOperation.OperationData = new CatchOnEntryReport();
					// Only newly created operations are marked Finished. An edited
					// operation keeps its existing state.
					mOperation.StateEnum = StockOperationStateEnum.Finished;
				}
				mOperation.OperationData.TargetSpecieType = (TargetSpecieType)cbSpecieType.SelectedItem;
				if (reportsDestinationEntitiesControl1.IsEntitySelected(31))
				{
					mOperation.OperationData.ObserverOnBoard = checkBoxObserverOnBoard.Checked;
				}
				// Target species are kept only for entities 32 or 21; for any other choice they
				// are cleared.
				if (reportsDestinationEntitiesControl1.IsEntitySelected(32) || reportsDestinationEntitiesControl1.IsEntitySelected(21))
				{
					mOperation.OperationData.TargetFAOSpecies = specieFAOTypeListSelectControl1.GetSpecies();
				}
				else
				{
					mOperation.OperationData.TargetFAOSpecies = null;
				}
				mOperation.OperationData.EntryLatLongTime = coordinatesAndAreaSelectionControl1.LatLonTime;
				mOperation.OperationData.RelevantArea = coordinatesAndAreaSelectionControl1.RelevantArea;
				mOperation.OperationData.SpeciesOnBoard = specieSelectControl1.GetSelectedSpecies();
				mOperation.OperationData.ReportDestinationEntities = reportsDestinationEntitiesControl1.SelectedDestinationEntities;
				// The fields above are written before the preview, so a cancelled preview returns
				// with mOperation already holding them and the wizard still open; a later Finish
				// reuses that object.
				if (!ckDontPreview.Checked)
				{
					OperationConfirmationForm operationConfirmationForm = new OperationConfirmationForm(isOperation: true, mOperation.OperationData, showDontSendReportCB: true, ckDontSendReportNow.Checked);
					if (operationConfirmationForm.ShowDialog() != DialogResult.OK)
					{
						return;
					}
					// The preview's choice replaces the checkbox, which SendReportNow reads.
					ckDontSendReportNow.Checked = !operationConfirmationForm.SendReport;
				}
				base.Finish();
			}
		}

		/// <summary>
		/// Shows the font of page 1 and of the form in a message box when page 1 is double-clicked.
		/// </summary>
		private void genericWizPage1_DoubleClick(object sender, EventArgs e)
		{
			string text = "WizPage = " + ((Control)(object)genericWizPage1).Font;
			text = text + "\r\nForm = " + ((Control)this).Font;
			MessageBox.Show(text);
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout: builds pages 3 to 5 and their controls, puts the destination control on
		/// page 1 and the coordinates control with the observer checkbox on page 2. Setting each
		/// child index to 0 from page 5 down to page 1 leaves the tabs in order 1 to 5. Sizes and
		/// texts come from the form's resources.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager componentResourceManager = new ComponentResourceManager(typeof(CatchOnEntryOperationWizardForm));
			splitContainer1 = new System.Windows.Forms.SplitContainer();
			specieSelectControl1 = new BELNETEC.LORVORIX.Operations.SpecieSelectControl();
			specieListControl1 = new BELNETEC.LORVORIX.Operations.SpecieListControl();
			tabPage4 = new System.Windows.Forms.TabPage();
			genericWizPage4 = new BELNETEC.LORVORIX.UIControls.GenericWizPage();
			label4 = new System.Windows.Forms.Label();
			tabPage3 = new System.Windows.Forms.TabPage();
			genericWizPage3 = new BELNETEC.LORVORIX.UIControls.GenericWizPage();
			label1 = new System.Windows.Forms.Label();
			cbSpecieType = new System.Windows.Forms.ComboBox();
			specieFAOTypeListSelectControl1 = new BELNETEC.LORVORIX.Operations.SpecieFAOTypeListSelectControl();
			tabPage5 = new System.Windows.Forms.TabPage();
			genericWizPage5 = new BELNETEC.LORVORIX.UIControls.GenericWizPage();
			ckDontPreview = new System.Windows.Forms.CheckBox();
			ckDontSendReportNow = new System.Windows.Forms.CheckBox();
			label2 = new System.Windows.Forms.Label();
			reportsDestinationEntitiesControl1 = new BELNETEC.LORVORIX.UIControls.ReportsDestinationEntitiesControl();
			checkBoxObserverOnBoard = new System.Windows.Forms.CheckBox();
			coordinatesAndAreaSelectionControl1 = new BELNETEC.LORVORIX.UIControls.CoordinatesAndAreaSelectionControl();
			((System.Windows.Forms.Control)tabPage1).SuspendLayout();
			((System.Windows.Forms.Control)tabPage2).SuspendLayout();
			((System.Windows.Forms.Control)genericWizPage1).SuspendLayout();
			((System.Windows.Forms.Control)genericWizPage2).SuspendLayout();
			((System.Windows.Forms.Control)mTabControl).SuspendLayout();
			((System.Windows.Forms.Control)splitContainer1.Panel1).SuspendLayout();
			((System.Windows.Forms.Control)splitContainer1.Panel2).SuspendLayout();
			((System.Windows.Forms.Control)splitContainer1).SuspendLayout();
			((System.Windows.Forms.Control)tabPage4).SuspendLayout();
			((System.Windows.Forms.Control)genericWizPage4).SuspendLayout();
			((System.Windows.Forms.Control)tabPage3).SuspendLayout();
			((System.Windows.Forms.Control)genericWizPage3).SuspendLayout();
			((System.Windows.Forms.Control)tabPage5).SuspendLayout();
			((System.Windows.Forms.Control)genericWizPage5).SuspendLayout();
			((System.Windows.Forms.Control)this).SuspendLayout();
			componentResourceManager.ApplyResources(tabPage1, "tabPage1");
			componentResourceManager.ApplyResources(tabPage2, "tabPage2");
			((System.Windows.Forms.Control)genericWizPage1).Controls.Add((System.Windows.Forms.Control)(object)label2);
			((System.Windows.Forms.Control)genericWizPage1).Controls.Add((System.Windows.Forms.Control)(object)reportsDestinationEntitiesControl1);
			componentResourceManager.ApplyResources(genericWizPage1, "genericWizPage1");
			genericWizPage1.DoubleClick += new System.EventHandler(genericWizPage1_DoubleClick);
			((System.Windows.Forms.Control)genericWizPage2).Controls.Add((System.Windows.Forms.Control)(object)coordinatesAndAreaSelectionControl1);
			((System.Windows.Forms.Control)genericWizPage2).Controls.Add((System.Windows.Forms.Control)(object)checkBoxObserverOnBoard);
			componentResourceManager.ApplyResources(genericWizPage2, "genericWizPage2");
			((System.Windows.Forms.Control)mTabControl).Controls.Add((System.Windows.Forms.Control)(object)tabPage3);
			((System.Windows.Forms.Control)mTabControl).Controls.Add((System.Windows.Forms.Control)(object)tabPage4);
			((System.Windows.Forms.Control)mTabControl).Controls.Add((System.Windows.Forms.Control)(object)tabPage5);
			componentResourceManager.ApplyResources(mTabControl, "mTabControl");
			((System.Windows.Forms.Control)mTabControl).Controls.SetChildIndex((System.Windows.Forms.Control)(object)tabPage5, 0);
			((System.Windows.Forms.Control)mTabControl).Controls.SetChildIndex((System.Windows.Forms.Control)(object)tabPage4, 0);
			((System.Windows.Forms.Control)mTabControl).Controls.SetChildIndex((System.Windows.Forms.Control)(object)tabPage3, 0);
			((System.Windows.Forms.Control)mTabControl).Controls.SetChildIndex((System.Windows.Forms.Control)(object)tabPage2, 0);
			((System.Windows.Forms.Control)mTabControl).Controls.SetChildIndex((System.Windows.Forms.Control)(object)tabPage1, 0);
			componentResourceManager.ApplyResources(splitContainer1, "splitContainer1");
			((System.Windows.Forms.Control)splitContainer1).Name = "splitContainer1";
			((System.Windows.Forms.Control)splitContainer1.Panel1).Controls.Add((System.Windows.Forms.Control)(object)specieSelectControl1);
			((System.Windows.Forms.Control)splitContainer1.Panel2).Controls.Add((System.Windows.Forms.Control)(object)specieListControl1);
			componentResourceManager.ApplyResources(specieSelectControl1, "specieSelectControl1");
			((System.Windows.Forms.Control)specieSelectControl1).ForeColor = System.Drawing.Color.Black;
			((System.Windows.Forms.Control)specieSelectControl1).Name = "specieSelectControl1";
			specieSelectControl1.ShowFAOGearTypeColumn = true;
			specieSelectControl1.ShowFishPresentationColumn = false;
			specieSelectControl1.ShowOperationMarker = false;
			componentResourceManager.ApplyResources(specieListControl1, "specieListControl1");
			((System.Windows.Forms.Control)specieListControl1).ForeColor = System.Drawing.Color.Black;
			specieListControl1.LinkColor = System.Drawing.Color.White;
			((System.Windows.Forms.Control)specieListControl1).Name = "specieListControl1";
			specieListControl1.ReadOnly = false;
			specieListControl1.ShowNumberOfFishColumn = true;
			specieListControl1.WeightHeaderSize = 60;
			specieListControl1.WeightHeaderText = "Peso [Kg]";
			((System.Windows.Forms.Control)tabPage4).Controls.Add((System.Windows.Forms.Control)(object)genericWizPage4);
			componentResourceManager.ApplyResources(tabPage4, "tabPage4");
			((System.Windows.Forms.Control)tabPage4).Name = "tabPage4";
			tabPage4.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(genericWizPage4, "genericWizPage4");
			((System.Windows.Forms.Control)genericWizPage4).BackColor = System.Drawing.Color.Transparent;
			((System.Windows.Forms.Control)genericWizPage4).Controls.Add((System.Windows.Forms.Control)(object)label4);
			((System.Windows.Forms.Control)genericWizPage4).Controls.Add((System.Windows.Forms.Control)(object)splitContainer1);
			((System.Windows.Forms.Control)genericWizPage4).Name = "genericWizPage4";
			componentResourceManager.ApplyResources(label4, "label4");
			label4.BackColor = System.Drawing.Color.Transparent;
			label4.ForeColor = System.Drawing.Color.White;
			label4.Name = "label4";
			((System.Windows.Forms.Control)tabPage3).Controls.Add((System.Windows.Forms.Control)(object)genericWizPage3);
			componentResourceManager.ApplyResources(tabPage3, "tabPage3");
			((System.Windows.Forms.Control)tabPage3).Name = "tabPage3";
			tabPage3.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(genericWizPage3, "genericWizPage3");
			((System.Windows.Forms.Control)genericWizPage3).BackColor = System.Drawing.Color.Transparent;
			((System.Windows.Forms.Control)genericWizPage3).Controls.Add((System.Windows.Forms.Control)(object)label1);
			((System.Windows.Forms.Control)genericWizPage3).Controls.Add((System.Windows.Forms.Control)(object)cbSpecieType);
			((System.Windows.Forms.Control)genericWizPage3).Controls.Add((System.Windows.Forms.Control)(object)specieFAOTypeListSelectControl1);
			((System.Windows.Forms.Control)genericWizPage3).Name = "genericWizPage3";
			componentResourceManager.ApplyResources(label1, "label1");
			label1.BackColor = System.Drawing.Color.Transparent;
			label1.ForeColor = System.Drawing.Color.White;
			label1.Name = "label1";
			cbSpecieType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			componentResourceManager.ApplyResources(cbSpecieType, "cbSpecieType");
			cbSpecieType.FormattingEnabled = true;
			((System.Windows.Forms.Control)cbSpecieType).Name = "cbSpecieType";
			componentResourceManager.ApplyResources(specieFAOTypeListSelectControl1, "specieFAOTypeListSelectControl1");
			specieFAOTypeListSelectControl1.Name = "specieFAOTypeListSelectControl1";
			specieFAOTypeListSelectControl1.TextColor = System.Drawing.Color.White;
			((System.Windows.Forms.Control)tabPage5).Controls.Add((System.Windows.Forms.Control)(object)genericWizPage5);
			componentResourceManager.ApplyResources(tabPage5, "tabPage5");
			((System.Windows.Forms.Control)tabPage5).Name = "tabPage5";
			tabPage5.UseVisualStyleBackColor = true;
			componentResourceManager.ApplyResources(genericWizPage5, "genericWizPage5");
			((System.Windows.Forms.Control)genericWizPage5).BackColor = System.Drawing.Color.Transparent;
			((System.Windows.Forms.Control)genericWizPage5).Controls.Add((System.Windows.Forms.Control)(object)ckDontPreview);
			((System.Windows.Forms.Control)genericWizPage5).Controls.Add((System.Windows.Forms.Control)(object)ckDontSendReportNow);
			((System.Windows.Forms.Control)genericWizPage5).Name = "genericWizPage5";
			componentResourceManager.ApplyResources(ckDontPreview, "ckDontPreview");
			ckDontPreview.BackColor = System.Drawing.Color.Transparent;
			((System.Windows.Forms.Control)ckDontPreview).Name = "ckDontPreview";
			ckDontPreview.UseVisualStyleBackColor = false;
			componentResourceManager.ApplyResources(ckDontSendReportNow, "ckDontSendReportNow");
			((System.Windows.Forms.Control)ckDontSendReportNow).Name = "ckDontSendReportNow";
			ckDontSendReportNow.UseVisualStyleBackColor = true;
			label2.BackColor = System.Drawing.Color.Transparent;
			label2.ForeColor = System.Drawing.Color.White;
			componentResourceManager.ApplyResources(label2, "label2");
			((System.Windows.Forms.Control)label2).Name = "label2";
			componentResourceManager.ApplyResources(reportsDestinationEntitiesControl1, "reportsDestinationEntitiesControl1");
			((System.Windows.Forms.Control)reportsDestinationEntitiesControl1).Name = "reportsDestinationEntitiesControl1";
			componentResourceManager.ApplyResources(checkBoxObserverOnBoard, "checkBoxObserverOnBoard");
			((System.Windows.Forms.Control)checkBoxObserverOnBoard).Name = "checkBoxObserverOnBoard";
			checkBoxObserverOnBoard.UseVisualStyleBackColor = true;
			((System.Windows.Forms.Control)coordinatesAndAreaSelectionControl1).BackColor = System.Drawing.Color.Transparent;
			componentResourceManager.ApplyResources(coordinatesAndAreaSelectionControl1, "coordinatesAndAreaSelectionControl1");
			((System.Windows.Forms.Control)coordinatesAndAreaSelectionControl1).Name = "coordinatesAndAreaSelectionControl1";
			coordinatesAndAreaSelectionControl1.AutoPosition = false;
			componentResourceManager.ApplyResources(this, "$this");
			base.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			((System.Windows.Forms.Control)this).Name = "CatchOnEntryOperationWizardForm";
			((System.Windows.Forms.Form)this).Load += new System.EventHandler(CatchOnEntryOperationWizardForm_Load);
			((System.Windows.Forms.Control)tabPage1).ResumeLayout(false);
			((System.Windows.Forms.Control)tabPage1).PerformLayout();
			((System.Windows.Forms.Control)tabPage2).ResumeLayout(false);
			((System.Windows.Forms.Control)tabPage2).PerformLayout();
			((System.Windows.Forms.Control)genericWizPage1).ResumeLayout(false);
			((System.Windows.Forms.Control)genericWizPage2).ResumeLayout(false);
			((System.Windows.Forms.Control)genericWizPage2).PerformLayout();
			((System.Windows.Forms.Control)mTabControl).ResumeLayout(false);
			((System.Windows.Forms.Control)splitContainer1.Panel1).ResumeLayout(false);
			((System.Windows.Forms.Control)splitContainer1.Panel2).ResumeLayout(false);
			((System.Windows.Forms.Control)splitContainer1).ResumeLayout(false);
			((System.Windows.Forms.Control)tabPage4).ResumeLayout(false);
			((System.Windows.Forms.Control)tabPage4).PerformLayout();
			((System.Windows.Forms.Control)genericWizPage4).ResumeLayout(false);
			((System.Windows.Forms.Control)genericWizPage4).PerformLayout();
			((System.Windows.Forms.Control)tabPage3).ResumeLayout(false);
			((System.Windows.Forms.Control)tabPage3).PerformLayout();
			((System.Windows.Forms.Control)genericWizPage3).ResumeLayout(false);
			((System.Windows.Forms.Control)genericWizPage3).PerformLayout();
			((System.Windows.Forms.Control)tabPage5).ResumeLayout(false);
			((System.Windows.Forms.Control)tabPage5).PerformLayout();
			((System.Windows.Forms.Control)genericWizPage5).ResumeLayout(false);
			((System.Windows.Forms.Control)genericWizPage5).PerformLayout();
			((System.Windows.Forms.Control)this).ResumeLayout(false);
		}
	}
}
