/*
 * Edits the gear-usage part of a fishing gear operation: which on-board gear was used, the UTC
 * time and position, and an optional fishing depth. The Load handler and SetData both call
 * InitControls, which fills the gear list and the default time and position only once, so
 * whichever runs first sets the defaults and the other cannot reset them. SetData then replaces
 * the defaults with the operation's values. GetData runs Validate first and writes into the
 * operation only when every check passes. Managing gears through the link rebinds the list and
 * clears the choice.
 */
using System;
using System.Windows.Forms;
using BELNETEC.LORVORIX.Business;
using BELNETEC.LORVORIX.Model;
using BELNETEC.LORVORIX.Operations;
using BELNETEC.LORVORIX.Properties;
using BELNETEC.LORVORIX.Protocol.Model;
using GALBEVIK.LORVORIX.Protocol.Serialization;
using BELNETEC.LORVORIX.UIControls;

namespace BELNETEC.LORVORIX.Operations.UIControls
{
    public partial class FishingGearShotControl : UserControl
    {
        public FishingGearShotControl()
        {
            InitializeComponent();
        }

        private void FishingGearShotControl_Load(object sender, EventArgs e)
        {
            if (Utils.IsInDesingMode(this)) return;
            InitControls();
        }

        private void InitControls()
        {
            // A non-null DataSource means the control is already set up; without this guard, a
            // Load that fires after SetData would overwrite the operation's gear, time and
            // position with defaults.
            if (cbFishingGear.DataSource != null) return;

            cbFishingGear.DataSource = FishingGearManager.GearOnBoard;
            // If exactly one gear is on board it is preselected. With none, several, or a null
            // list (`?.Count` gives null, which is not 1), nothing is selected, and Validate makes
            // the user choose.
            cbFishingGear.SelectedItem = (FishingGearManager.GearOnBoard?.Count == 1) ? FishingGearManager.GearOnBoard[0] : null;
            // Times are kept in UTC.
            lorvorixDateTimeLatLongControl1.DateTime = DateTime.Now.ToUniversalTime(); // Sempre carrega com a hora do PC

            // Se tiver dados de gps real, já preenche latitude e longitude
            if (NavigationManager.Instance.CurrentGPSReport != null)
            {
                // Position is prefilled only when a GPS report exists; otherwise the fields stay
                // empty and Validate rejects them.
                lorvorixDateTimeLatLongControl1.Latitude = NavigationManager.Instance.CurrentGPSReport.latitude;
                lorvorixDateTimeLatLongControl1.Longitude = NavigationManager.Instance.CurrentGPSReport.longitude;
            }
        }

        /// <summary>
        /// Shows/defines the operation data in the control.
        /// </summary>
        /// <param name="operation">Operation data.</param>
        public void SetData(FishingGearOperation operation)
        {
            InitControls();
            // The gear is looked up by ID in the on-board list instead of assigning
            // `operation.FishingGear` directly, so the selected item is the same object the combo
            // box is bound to.
            cbFishingGear.SelectedItem = FishingGearManager.GetGearOnBoard(operation.FishingGear.ID);
            lorvorixDateTimeLatLongControl1.SetLatLonTime(operation.LatLongTime);
            Utils.OptionalIntFieldWrite(txFishingDepthMeters, operation.FishingDepthMeters);
        }

        /// <summary>
        /// Get the operation data defined in the control.
        /// </summary>
        /// <param name="operation">Destination object for the operation data.</param>
        public bool GetData(FishingGearOperation operation)
        {
            // On failure the operation is left untouched, and the user has already seen Validate's
            // message.
            if (!Validate()) return false;
            operation.FishingGear = (FishingGear)cbFishingGear.SelectedItem;
            operation.LatLongTime = lorvorixDateTimeLatLongControl1.GetLatLonTime();
            operation.FishingDepthMeters = Utils.OptionalIntFieldRead(txFishingDepthMeters);
            return true;
        }

        /// <summary>
        /// Checks run in the order gear, latitude, longitude, date/time, depth, and stop at the
        /// first failure, so the user sees one message at a time.
        /// </summary>
        public bool Validate()
        {
            if (cbFishingGear.SelectedItem == null) {
                MessageBox.Show(this, Resources.MustSelectUsedFishingGear, Resources.AppName
                    , MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return false;
            }

            if (lorvorixDateTimeLatLongControl1.IsLatitudeNull) {
                MessageBox.Show(this, Resources.InvalidLatitude, Resources.AppName
                    , MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return false;
            }

            if (lorvorixDateTimeLatLongControl1.IsLongitudeNull) {
                MessageBox.Show(this, Resources.InvalidLongitude, Resources.AppName
                    , MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return false;
            }

            if (!lorvorixDateTimeLatLongControl1.ValidateIncludingFutureAndPastTripsDates(false, true)) {
                return false;
            }

            // The depth check takes the label caption along with the bit width and gain that
            // ReportSerializer uses for the fishing depth field.
            if (!Utils.OptionalIntFieldValidate(txFishingDepthMeters, label1.Text, ReportSerializer.ENCODING_FISHING_GEAR_FISHING_DEPTH_BITS, ReportSerializer.ENCODING_FISHING_GEAR_FISHING_DEPTH_GAIN)) return false;

            return true;
        }

        private void linkManageFishingGears_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // ShowDialog blocks until the management form closes, so the rebind below sees the
            // updated gear list.
            new FishingGearOnBoardManagementForm().ShowDialog();

            // Refresh the list of fishing gears
            cbFishingGear.DataSource = null;
            // DataSource was set to null just above because assigning the same list reference
            // again does not refresh the items.
            cbFishingGear.DataSource = FishingGearManager.GearOnBoard;
            // The selection is cleared even if only one gear remains, so the user must pick again.
            cbFishingGear.SelectedItem = null;
        }
    }
}
