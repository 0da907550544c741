/*
 * Collects a catch-on-exit report through wizard pages and either fills a new CatchOnExitOperation
 * or updates the one passed to the constructor. The load handler fills the pages, including a
 * checkable list of the trip's fishing operations. The species of the checked operations are
 * concatenated into the daily catches selector. The same index links each list row to its entry in
 * mAllOperations, and mOperationsSelected is shared by the load handler, the list filler and the
 * check handler. Next and Finish run Validate, which checks only the page now shown. Finish copies
 * the form values into the operation, can show a confirmation preview, and then calls base.Finish.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BELNETEC.LORVORIX.Model;
using BELNETEC.LORVORIX.Protocol.Model;
using BELNETEC.LORVORIX.Business;
using BELNETEC.LORVORIX.UIControls;
using BELNETEC.LORVORIX.Operations;
using BELNETEC.LORVORIX.Model.GIS;

namespace BELNETEC.LORVORIX.Reports
{
    public partial class CatchOnExitOperationWizardForm : GenericWizardForm
    {
        /// <summary>
        /// Null for a new report until Finish creates it. The second constructor sets it when an
        /// existing report is edited.
        /// </summary>
        CatchOnExitOperation mOperation;
        /// <summary>
        /// Kept in the same order as the rows of listViewOperations, so row i stands for
        /// mAllOperations[i].
        /// </summary>
        List<FishingOperation> mAllOperations;
        /// <summary>
        /// Operations whose species feed specieSelectControl2. FillOperationsList checks a row when
        /// its operation is in this list.
        /// </summary>
        List<FishingOperation> mOperationsSelected;

        public CatchOnExitOperation Operation { get { return mOperation; } }

        /// <summary>
        /// Once a preview is confirmed, this follows the choice made there, because Finish copies
        /// that choice back into the checkbox.
        /// </summary>
        public bool SendReportNow { get { return !ckDontSendReportNow.Checked; } }

        public CatchOnExitOperationWizardForm()
        {
            InitializeComponent();
        }

        public CatchOnExitOperationWizardForm(CatchOnExitOperation operation)
            : this()
        {
            mOperation = operation;
        }

        private void CatchOnExitOperationWizardForm_Load(object sender, EventArgs e)
        {
            // Stops here in the designer, so no manager is queried there.
            if (Utils.IsInDesingMode(this))
                return;

            buttonAdvanceMode.Visible = false;

            cbSpecieType.DataSource = TripManager.TargetSpecieTypes;
            // Binding a DataSource selects its first item, so the selection is cleared to make the
            // user pick one; Validate enforces this on tabPage3.
            cbSpecieType.SelectedItem = null;

            splitContainer1.Panel2Collapsed = true;

            specieSelectControl1.SetSpecies(OperationsManager.GetStock(), true, false, false);

            // For a new report, every fishing operation up to now starts selected, so the daily
            // catches begin as the sum of all of them.
            var ops = OperationsManager.SearchOperations(TripManager.CurrentTrip, StockOperationType.Fishing, 
                DateTime.MinValue, DateTime.UtcNow, false, false);
            mAllOperations = ops.ConvertAll(x => (FishingOperation)x);
            mOperationsSelected = new List<FishingOperation>(mAllOperations);

            FillOperationsList();

            WriteOperationsDataToForm();

            if (mOperation == null)
                coordinatesAndAreaSelectionControl1.SetInitialValues();

            // When editing, the operations are searched again with a different last flag and none
            // start checked. The daily catches then come from the stored
            // CatchesSinceLastCatchReport instead of the selected operations.
            if (mOperation != null)
            {
                coordinatesAndAreaSelectionControl1.SetInitialValues(mOperation.OperationData.ExitLatLongTime,
                                                                     mOperation.OperationData.RelevantArea);

                specieSelectControl1.SetSpecies(OperationsManager.GetStock(0, mOperation.ID), mOperation.Species, false, false);

                ops = OperationsManager.SearchOperations(TripManager.CurrentTrip, StockOperationType.Fishing,
                    DateTime.MinValue, DateTime.UtcNow, false, true);
                mAllOperations = ops.ConvertAll(x => (FishingOperation)x);
                mOperationsSelected = new List<FishingOperation>();

                FillOperationsList();

                specieSelectControl2.SetSpecies(mOperation.OperationData.CatchesSinceLastCatchReport, true, false, false);

                // A stored value of 0 or less leaves the designer default of 1. The control
                // accepts 1 to 1000, and NumericUpDown throws ArgumentOutOfRangeException for a
                // stored value above that range.
                if (mOperation.OperationData.FishingDays > 0)
                    numericUpDownFishingDays.Value = (decimal)mOperation.OperationData.FishingDays;

                // The type is looked up by ID rather than by assigning the stored object.
                if (mOperation.OperationData.TargetSpecieType != null)
                    cbSpecieType.SelectedItem = TripManager.GetTargetSpecieType(mOperation.OperationData.TargetSpecieType.ID);

                reportsDestinationEntitiesControl1.SelectedDestinationEntities = mOperation.OperationData.ReportDestinationEntities;
                // The destinations of an existing report are shown but cannot be changed.
                reportsDestinationEntitiesControl1.Enabled = false;

            }
        }

        /// <summary>
        /// Rebuilds every row from mAllOperations. The cells follow the designer's column order,
        /// and an operation without a relevant area gets an empty cell.
        /// </summary>
        void FillOperationsList()
        {
            listViewOperations.Items.Clear();

            foreach (FishingOperation op in mAllOperations)
            {
                ListViewItem item = new ListViewItem(new string[]{
                    op.GUIID.ToString(),
                    op.FishingActivity.GearShotOperation.LatLongTime.TimeUTC.ToString("yyyy-MM-dd HH:mm"),
                    op.StateAsString,
                    op.ReportedAsString,
                    op.RelevantArea != null ? op.RelevantArea.ToString() : string.Empty,
                    op.SpeciesDescription,
                    op.Observations
                });

                // For a new report every row starts checked, because mOperationsSelected begins as
                // a copy of all operations.
                item.Checked = mOperationsSelected.Contains(op);

                listViewOperations.Items.Add(item);
            }

        }

        /// <summary>
        /// Stays false until listViewOperations first changes visibility, and nothing resets it.
        /// Until then ItemChecked is ignored, so rows checked during Load are not added to
        /// mOperationsSelected a second time, which would list their species twice.
        /// </summary>
        bool nafoTabLoaded;

        /// <summary>
        /// Only the page now selected is checked. A false result keeps the wizard where it is, and
        /// several checks let the user override them through a confirmation.
        /// </summary>
        bool Validate()
        {
            if (mTabControl.SelectedTab == tabPage1)
            {
                if (!reportsDestinationEntitiesControl1.Validate())
                    return false;
            }

            if (mTabControl.SelectedTab == tabPage2)
            {
                if (!coordinatesAndAreaSelectionControl1.Validate())
                    return false;

                // A time more than one minute in the past needs confirmation. For example, 10:00
                // chosen at 10:05 gives 10:01 < 10:05, so the user is asked.
                if (coordinatesAndAreaSelectionControl1.LatLonTime.TimeUTC.AddMinutes(1) < DateTime.UtcNow)
                    if (MessageBox.Show(this, string.Format(Properties.Resources.ConfirmThatIsSelectedAnOldDate,
                        coordinatesAndAreaSelectionControl1.LatLonTime.TimeUTC), Properties.Resources.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning,
                        MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                        return false;


                // Each relevant area and its chain of parents is walked. Yes stops the walk for
                // that area only and goes on to the next area; No or Cancel fails validation.
                var relevantAreas = AreasManager.Instance.GetAreas(coordinatesAndAreaSelectionControl1.RelevantArea);

                foreach (Area area in relevantAreas)
                {
                    var a = area;
                    while (a != null)
                    {
                        if (a.NeedsReport && a.ReportDestinationEntityForCatchOnEntryExit != null)
                            if (!reportsDestinationEntitiesControl1.IsEntitySelected(a.ReportDestinationEntityForCatchOnEntryExit.ID))
                            {
                                if (MessageBox.Show(this, string.Format(Properties.Resources.ForSelectedAreaMustSelectDestinationEntity,
                                    a.ReportDestinationEntityForCatchOnEntryExit.Name), Properties.Resources.AppName, MessageBoxButtons.YesNoCancel,
                                    MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2) == DialogResult.Yes)
                                    break;
                                else
                                    return false;
                            }

                        a = a.Parent;
                    }
                }
            } // se o tab actual é o da localização e área relevante

            if (mTabControl.SelectedTab == tabPage3 && cbSpecieType.SelectedItem == null)
            {
                // The message is the resource text joined to the caption of label1.
                MessageBox.Show(this, Properties.Resources.NeedToSelectThe + label1.Text + "' .", Properties.Resources.AppName,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);

                return false;
            }

            if (mTabControl.SelectedTab == tabPage4 /*espécies*/)
            {
                if (!specieSelectControl1.Validate())
                    return false;

                // An empty selection passes only if the user confirms it.
                if (specieSelectControl1.GetSelectedSpeciesCount() == 0)
                    if (MessageBox.Show(this, Properties.Resources.ConfirmNoSpecies, Properties.Resources.AppName, 
                            MessageBoxButtons.YesNo, MessageBoxIcon.Warning, 
                            MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                        return false;
            }

            if (mTabControl.SelectedTab == tabPage6 /*capturas diárias*/)
            {
                if(numericUpDownFishingDays.Value <= 0)
                {
                    MessageBox.Show(this, "O número de dias não pode ser inferior a 1 dia", Properties.Resources.AppName, 
                            MessageBoxButtons.OK, MessageBoxIcon.Warning, 
                            MessageBoxDefaultButton.Button1);
                    return false;
                }

                if (specieSelectControl2.GetSelectedSpeciesCount() == 0)
                    if (MessageBox.Show(this, Properties.Resources.ConfirmNoSpecies, Properties.Resources.AppName, 
                            MessageBoxButtons.YesNo, MessageBoxIcon.Warning, 
                            MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                        return false;
            }

            // Delaying the send needs confirmation.
            if (mTabControl.SelectedTab == tabPage5 && ckDontSendReportNow.Checked && MessageBox.Show(this, 
                Properties.Resources.ReallyDontSendRepNow, Properties.Resources.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, 
                MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                return false;

            return true;
        }

        /// <summary>
        /// Adds the species lists of all selected operations one after another, skipping null
        /// lists, and puts the result in the daily catches selector.
        /// </summary>
        void WriteOperationsDataToForm()
        {
            var list = new List<Specie>();

            foreach (FishingOperation op in mOperationsSelected)
                if (op.Species != null)
                    list.AddRange(op.Species);

            specieSelectControl2.SetSpecies(list, true, false, false);
        }

        private void listViewOperations_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            if (e.Item == null || !nafoTabLoaded)
                return;

            // This relies on row i matching mAllOperations[i], as FillOperationsList builds the
            // rows.
            FishingOperation op = mAllOperations[e.Item.Index];

            // Remove takes out only the first matching entry.
            if (e.Item.Checked)
                mOperationsSelected.Add(op);
            else
                mOperationsSelected.Remove(op);

            WriteOperationsDataToForm();
        }

        private void listViewOperations_VisibleChanged(object sender, EventArgs e)
        {
            nafoTabLoaded = true;
        }

        /// <summary>
        /// The base class moves to the next page only after the shown page validates.
        /// </summary>
        protected override void Next()
        {
            // Pressing Next on the first page always hides tabPage6 (the daily catches page),
            // before validation runs.
            if (mTabControl.SelectedTab == tabPage1)
                SetTabPageVisibility(tabPage6, false);

            if (Validate())
                base.Next();
        }

        protected override void Finish()
        {
            // Only the page shown at Finish is validated here.
            if (!Validate())
                return;

            // A new operation is created only on Finish, starting in the Finished state. An
            // operation passed to the constructor is updated in place.
            if (mOperation == null)
            {
                mOperation = new CatchOnExitOperation();
                mOperation.StateEnum = StockOperationStateEnum.Finished;
                mOperation.OperationData = new CatchOnExitReport();
            }

            // A null selection is stored as null.
            mOperation.OperationData.TargetSpecieType = (TargetSpecieType)cbSpecieType.SelectedItem;
            mOperation.OperationData.ExitLatLongTime = coordinatesAndAreaSelectionControl1.LatLonTime;
            mOperation.OperationData.RelevantArea = coordinatesAndAreaSelectionControl1.RelevantArea;
            
            mOperation.OperationData.SpeciesOnBoard = specieSelectControl1.GetSelectedSpecies();
            mOperation.OperationData.ReportDestinationEntities = reportsDestinationEntitiesControl1.SelectedDestinationEntities;

            // If the preview is not confirmed, the wizard stays open, but mOperation already holds
            // the values copied above.
            if (!ckDontPreview.Checked)
            {
                OperationConfirmationForm form = new OperationConfirmationForm(true, mOperation.OperationData, true, ckDontSendReportNow.Checked);

                if (form.ShowDialog() != DialogResult.OK)
                    return;
                
                // The preview's send choice replaces the checkbox value, and SendReportNow reads
                // it from there.
                ckDontSendReportNow.Checked = !form.SendReport;
            }

            base.Finish();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

    }

}
