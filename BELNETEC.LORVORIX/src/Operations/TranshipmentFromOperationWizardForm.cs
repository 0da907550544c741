/*
 * Records a transhipment in which species are received from another vessel, either editing an
 * operation passed to the constructor or building a new one on Finish. Load fills the page
 * controls from that operation, or opens an empty species grid when there is none. Each Next and
 * Finish runs Validate, which checks the stock for negative quantities and then checks only the
 * page currently shown. Finish copies every page back into the operation and may show a
 * confirmation dialog before calling the base Finish. The result is read through Operation and
 * SendReportNow.
 */
namespace BELNETEC.LORVORIX.Operations
{
    using System;
    using System.Windows.Forms;
    using BELNETEC.LORVORIX.Business;
    using BELNETEC.LORVORIX.Model;
    using BELNETEC.LORVORIX.Protocol.Model;
    using BELNETEC.LORVORIX.Properties;
    using BELNETEC.LORVORIX.UIControls;
    using BELNETEC.LORVORIX.Operations.UIControls;

    public partial class TranshipmentFromOperationWizardForm : GenericWizardForm
    {
        /// <summary>
        /// Null after the parameterless constructor until Finish creates it; otherwise the
        /// operation being edited, which Finish changes in place.
        /// </summary>
        private TranshipmentOperation mOperation;

        public TranshipmentOperation Operation  { get { return mOperation; } }

        public TranshipmentFromOperationWizardForm()
        {
            InitializeComponent();
        }

        public TranshipmentFromOperationWizardForm(TranshipmentOperation operation)
        {
            InitializeComponent();
            mOperation = operation;
        }

        private void TranshipmentFromOperationCatchWizardForm_Load(object sender, EventArgs e)
        {
            // In design mode nothing below runs, so the managers are never called from the
            // designer.
            if (Utils.IsInDesingMode(this))
                return;

            // A failed initialization only shows an error; the rest of the load still runs.
            if (!OperationsManager.Initialize())
            {
                MessageBox.Show(this, Resources.ErrorInitFishingDiariesRegisters,
                    Resources.AppName,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1);
            }

            buttonAdvanceMode.Visible = false;

            if (mOperation != null)
            {
                // An existing operation passes its own species as both arguments with false, while
                // a new one passes null and true.
                specieLandingControl1.SetSpecies(mOperation.Species, mOperation.Species, false);
                transhipmentOperationLocationControl1.SetData(mOperation);
                transhipmentGenericDataControl1.SetData(mOperation);

                // The stored destination entities are shown but the control is disabled, so Finish
                // writes the same selection back.
                reportsDestinationEntitiesControl1.SelectedDestinationEntities = mOperation.OperationData.ReportDestinationEntities;
                reportsDestinationEntitiesControl1.Enabled = false;
            }
            else
            {
                // The species received are added in the grid; they are not taken from the stock
                // on board, so it is not checked.
                specieLandingControl1.SetSpecies(null, null, true);
            }
        }

        /// <summary>
        /// The stock test runs whichever page is shown; after it, only the selected tab's checks
        /// apply. A tab with no checks returns true.
        /// </summary>
        private bool Validate()
        {
            Specie wSpecie;
            // When this returns true, wSpecie holds the species that went negative and is put into
            // the warning text.
            if (OperationsManager.TestNegativeQuantityStock(out wSpecie))
            {
                MessageBox.Show(this, String.Format(Resources.CannotPerformOpBecauseSpecieWasRemoved, wSpecie),
                    Resources.AppName,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Warning,
                    MessageBoxDefaultButton.Button1);
                return false;
            }

            if (mTabControl.SelectedTab == tabPage1)
            {
                if (!reportsDestinationEntitiesControl1.Validate())
                    return false;

                // Each time page 1 passes, the chosen entities are pushed to the species grid.
                // Going back, changing them and pressing Next again updates the grid too.
                specieLandingControl1.SetDestinationEntities(reportsDestinationEntitiesControl1.SelectedDestinationEntities);                
            }

            if (mTabControl.SelectedTab == tabPage2)
            {
                if (!transhipmentGenericDataControl1.Validate())
                    return false;
            }
                
            if (mTabControl.SelectedTab == tabPage3)
            {
                if (!transhipmentOperationLocationControl1.Validate())
                    return false;
            }

            if (mTabControl.SelectedTab == tabPage4)
            {
                if (!specieLandingControl1.Validate())
                    return false;

                // The grid can validate and still have nothing selected. An empty selection is
                // refused here.
                if (specieLandingControl1.GetSelectedSpecies().Count == 0)
                {
                    MessageBox.Show(this, Resources.MustSelectAtLastOneSpecie,
                        Resources.AppName,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning,
                        MessageBoxDefaultButton.Button1);
                    return false;
                }
            }

            if (mTabControl.SelectedTab == tabPage5)
            {
                // The question is asked only when the box is ticked. Any answer other than Yes
                // keeps the user on this page.
                if (ckDontSendReportNow.Checked && MessageBox.Show(this, Resources.ReallyDontSendRepNow,
                    Resources.AppName,
                    MessageBoxButtons.YesNo,
                    MessageBoxIcon.Warning,
                    MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                    return false;
            }

            return true;
        }

        protected override void Next()
        {
            if (!Validate())
            {
                return;
            }
            
            base.Next();
        }

        protected override void Finish()
        {
            // Only the current page is checked here; the other pages were checked as Next left
            // them.
            if (!Validate())
                return;

            // On a first Finish a new operation is created. If the confirmation below is
            // cancelled, a later Finish reuses that same object.
            if (mOperation == null)
            {
                // A new record is always marked as received catch and starts in the
                // Finished state.
                mOperation = new TranshipmentOperation(StockOperationType.TranshipmentFrom);
                mOperation.OperationData = new TranshipmentReport();
                mOperation.OperationData.IsTranshipmentFrom = true;
                mOperation.StateEnum = StockOperationStateEnum.Finished;
            }

            mOperation.Species = specieLandingControl1.GetSpecies();
            // The on-board stock is taken as it stands at the moment of Finish.
            mOperation.OperationData.SpeciesOnBoard = OperationsManager.GetStock();
            transhipmentOperationLocationControl1.GetData(mOperation);
            transhipmentGenericDataControl1.GetData(mOperation);

            mOperation.OperationData.ReportDestinationEntities = reportsDestinationEntitiesControl1.SelectedDestinationEntities;

            if (!ckDontPreview.Checked)
            {
                OperationConfirmationForm confirmationForm = new OperationConfirmationForm(true, mOperation.OperationData, true, ckDontSendReportNow.Checked);
                // Cancelling leaves the wizard open without calling base.Finish, but mOperation
                // already holds the new data.
                if (confirmationForm.ShowDialog() != DialogResult.OK)
                    return;
                // The tick box is updated to match the dialog's send choice, so SendReportNow
                // reports what was confirmed there.
                ckDontSendReportNow.Checked = !confirmationForm.SendReport;
            }

            base.Finish();
        }

        public bool SendReportNow
        {
            get
            {
                return !ckDontSendReportNow.Checked;
            }
        }
    }
}
