/*
 * Asks for the end of fishing time on the first page, and for the preview and send choices on the
 * second. On Finish it builds or updates the EndOfFishingOperation and its report. The time is
 * checked against the clock both when moving on and when finishing. The preview dialog, unless
 * skipped, can cancel the finish, and its send choice is copied back into the checkbox that
 * SendReportNow reads.
 */
using System;
using System.Windows.Forms;
using BELNETEC.LORVORIX.Business;
using BELNETEC.LORVORIX.Model;
using BELNETEC.LORVORIX.Protocol.Model;
using BELNETEC.LORVORIX.UIControls;

namespace BELNETEC.LORVORIX.Operations
{
    /// <summary>
    /// The end of fishing registry: its date and time, then whether its report is previewed and
    /// sent now. A new registry is created on Finish; one given is edited in place.
    /// </summary>
    public partial class EndOfFishingOperationWizardForm : GenericWizardForm
    {
        /// <summary>
        /// Null for a new registry until Finish creates it.
        /// </summary>
        private EndOfFishingOperation mOperation;

        public EndOfFishingOperation Operation
        {
            get { return mOperation; }
        }

        public bool SendReportNow
        {
            get { return !ckDontSendReportNow.Checked; }
        }

        public EndOfFishingOperationWizardForm(EndOfFishingOperation operation)
        {
            InitializeComponent();
            mOperation = operation;
        }

        private void EndOfFishingOperationWizardForm_Load(object sender, EventArgs e)
        {
            if (Utils.IsInDesingMode(this))
                return;

            buttonAdvanceMode.Visible = false;
            // A missing report, or a stored time of DateTime.MinValue, counts as unset, and the
            // picker then starts at the current UTC time.
            dtpEndOfFishing.Value = (mOperation != null && mOperation.OperationData != null && mOperation.OperationData.EndOfFishingDateTime != DateTime.MinValue)
                ? mOperation.OperationData.EndOfFishingDateTime
                : DateTime.UtcNow;
        }

        /// <summary>
        /// Checks only the page showing. On the first page, a time more than one minute past the
        /// current UTC time is refused: at 10:00, a value of 10:01 passes and 10:02 does not.
        /// </summary>
        private bool ValidatePage()
        {
            if (mTabControl.SelectedTab == tabPage1)
            {
                if (dtpEndOfFishing.Value > DateTime.UtcNow.AddMinutes(1))
                {
                    MessageBox.Show(this, Properties.Resources.SelectedDateAfterDateNow, Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }
            }
            return true;
        }

        protected override void Next()
        {
            if (ValidatePage())
                base.Next();
        }

        protected override void Finish()
        {
            if (!ValidatePage())
                return;

            // A new registry is marked finished from the start and takes the current UTC time as
            // its creation time.
            if (mOperation == null)
            {
                mOperation = new EndOfFishingOperation();
                mOperation.OperationData = new EndOfFishingReport();
                mOperation.StateEnum = StockOperationStateEnum.Finished;
                mOperation.CreationLatLongTime.TimeUTC = DateTime.UtcNow;
            }
            // This is written before the preview, so a cancelled preview leaves the new time
            // already in the registry.
            mOperation.OperationData.EndOfFishingDateTime = dtpEndOfFishing.Value;
            // The report goes to the entities of the trip it belongs to.
            if (TripManager.CurrentTrip != null && TripManager.CurrentTrip.ReportDestinationEntities != null)
                mOperation.OperationData.ReportDestinationEntities = TripManager.CurrentTrip.ReportDestinationEntities;

            if (!ckDontPreview.Checked)
            {
                OperationConfirmationForm fm = new OperationConfirmationForm(true, mOperation.OperationData, true, ckDontSendReportNow.Checked);
                if (fm.ShowDialog(this) != DialogResult.OK)
                    return;
                // The dialog's choice replaces the box, so SendReportNow returns what was
                // confirmed in the preview.
                ckDontSendReportNow.Checked = !fm.SendReport;
            }

            base.Finish();
        }
    }
}
