/*
 * Takes a fishing registry through shot, retrieval and catch, keeping one FishingOperation that
 * each step changes in place. The shot is read from the embedded shot control and checked here.
 * The retrieval and catch open their own wizards on the same operation, and each is allowed only
 * once the step before it exists. After every step, UpdateSteps refreshes the labels and the send
 * box from the operation's state. Closing always returns OK, leaving the caller to look at
 * Operation, HasChanges and SendReportNow.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BELNETEC.LORVORIX.Business;
using BELNETEC.LORVORIX.Model;
using BELNETEC.LORVORIX.Protocol.Model;
using BELNETEC.LORVORIX.UIControls;

namespace BELNETEC.LORVORIX.Operations
{
    /// <summary>
    /// A fishing registry in its three steps: the gear shot, entered here; the gear retrieved,
    /// through FishingOperationGearRetrievedWizardForm; and the catch, through
    /// FishingOperationCatchWizardForm, which finishes the registry. Each step needs the one
    /// before. The registry is created by the shot and changed in place by every step; the
    /// caller saves it when Operation is set (new) or HasChanges (edit).
    /// </summary>
    public partial class FishingOperationStepsForm : LightForm
    {
        /// <summary>
        /// Null until the first shot when the form opens without a registry.
        /// </summary>
        private FishingOperation mOperation;
        /// <summary>
        /// Set by any step that saved; a wizard closed without OK leaves it as it was.
        /// </summary>
        private bool mHasChanges;
        private bool mSendReportNow;

        public FishingOperation Operation
        {
            get { return mOperation; }
        }

        public bool HasChanges
        {
            get { return mHasChanges; }
        }

        /// <summary>
        /// Set on close: the box was ticked on a finished registry.
        /// </summary>
        public bool SendReportNow
        {
            get { return mSendReportNow; }
        }

        public FishingOperationStepsForm(FishingOperation operation)
        {
            InitializeComponent();
            mOperation = operation;
        }

        private void FishingOperationStepsForm_Load(object sender, EventArgs e)
        {
            if (Utils.IsInDesingMode(this))
                return;

            // Start failures are reported, but the form still opens.
            if (!OperationsManager.Initialize())
                MessageBox.Show(this, Properties.Resources.ErrorInitFishingDiariesRegisters, Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            if (!FishingGearManager.Initialize())
                MessageBox.Show(this, Properties.Resources.ErrorStartingFishingGearManager, Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);

            // Only the shot goes into this form's controls; the retrieval and the catch show as
            // labels.
            if (mOperation != null && mOperation.GearShotOperation != null)
                fishingGearShotControl1.SetData(mOperation.GearShotOperation);
            UpdateSteps();
        }

        private void UpdateSteps()
        {
            bool retrieved = mOperation != null && mOperation.GearRetrievedOperation != null;
            // Only a finished registry shows its species and enables the send box.
            bool finished = mOperation != null && mOperation.StateEnum == StockOperationStateEnum.Finished;

            // Shows the retrieval time in UTC, or nothing when there is no retrieval or it has no
            // time.
            labelRetrieved.Text = retrieved && mOperation.GearRetrievedOperation.LatLongTime != null
                ? mOperation.GearRetrievedOperation.LatLongTime.TimeUTC.ToString("yyyy-MM-dd HH:mm") + " UTC" : "";
            labelCatch.Text = finished ? mOperation.SpeciesDescription : "";
            ckSendReportNow.Enabled = finished;
        }

        private void buttonShot_Click(object sender, EventArgs e)
        {
            FishingGearOperation shot = new FishingGearOperation();
            shot.Type = GearOperationTypeEnum.Shot;
            // A false result from the control stops here without changing the registry.
            if (!fishingGearShotControl1.GetData(shot))
                return;

            // A position of exactly 0 latitude and 0 longitude is taken as no position.
            if (shot.LatLongTime.LatitudeDegrees == 0 && shot.LatLongTime.LongitudeDegrees == 0)
            {
                MessageBox.Show(this, Properties.Resources.InvalidRelevateAreaForGearShotOperation, Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // An edited shot must stay before the stored retrieval, so a retrieval at the same
            // time as the shot, or earlier, is refused.
            if (mOperation != null && mOperation.GearRetrievedOperation != null
                && mOperation.GearRetrievedOperation.LatLongTime.TimeUTC <= shot.LatLongTime.TimeUTC)
            {
                MessageBox.Show(this, Properties.Resources.InvalidTimeBetweenShotAndRetrieveNets, Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (mOperation == null)
            {
                mOperation = new FishingOperation();
                mOperation.OperationData = new FishingActivityReport();
                mOperation.OperationData.FishingActivities = new List<FishingActivity> { new FishingActivity() };
                mOperation.StateEnum = StockOperationStateEnum.InProcess;
                // The creation point is a new LatLongTime with the shot's time and position, not
                // the shot's own object.
                mOperation.CreationLatLongTime = new LatLongTime { TimeUTC = shot.LatLongTime.TimeUTC, LatitudeDegrees = shot.LatLongTime.LatitudeDegrees, LongitudeDegrees = shot.LatLongTime.LongitudeDegrees };
            }
            else if (mOperation.GearShotOperation != null)
            {
                // The stored shot keeps its record: only its data change.
                shot.ID = mOperation.GearShotOperation.ID;
                shot.StockOperationID = mOperation.GearShotOperation.StockOperationID;
            }
            mOperation.GearShotOperation = shot;
            // The retrieval follows the shot's gear, so changing the gear on the shot also changes
            // it on the retrieval.
            if (mOperation.GearRetrievedOperation != null)
                mOperation.GearRetrievedOperation.FishingGear = shot.FishingGear;

            // Even the first shot counts as a change, though a new registry is also seen through
            // Operation.
            mHasChanges = true;
            UpdateSteps();
        }

        private void buttonRetrieved_Click(object sender, EventArgs e)
        {
            if (mOperation == null || mOperation.GearShotOperation == null)
            {
                MessageBox.Show(this, Properties.Resources.MustFirstRegistryGearShotOp, Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // The wizard edits mOperation in place, and only its OK marks a change.
            if (new FishingOperationGearRetrievedWizardForm(mOperation).ShowDialog(this) == DialogResult.OK)
                mHasChanges = true;
            UpdateSteps();
        }

        private void buttonCatch_Click(object sender, EventArgs e)
        {
            // The catch needs a retrieval, and the retrieval in turn needs a shot, which was
            // checked when the retrieval was made.
            if (mOperation == null || mOperation.GearRetrievedOperation == null)
            {
                MessageBox.Show(this, Properties.Resources.MustFirstRegistryGearsRetrieveOp, Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (new FishingOperationCatchWizardForm(mOperation).ShowDialog(this) == DialogResult.OK)
                mHasChanges = true;
            UpdateSteps();
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            // Escape also comes here because this is the CancelButton. The result is OK either
            // way, and sending is asked for only when the registry is finished and the box is
            // ticked.
            mSendReportNow = ckSendReportNow.Enabled && ckSendReportNow.Checked;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
