/*
 * Ends the current trip. Load fills in the arrival port from navigation when one is known, the
 * arrival date as the current UTC time, and the trip's name. Next and Finish check the name and
 * port, but only while the second page is shown. Finish writes these values into
 * TripManager.CurrentTrip and then ends the trip. If ending fails, a warning is shown and the
 * wizard stays open.
 */
namespace BELNETEC.LORVORIX.Operations
{
    using System;
    using System.Windows.Forms;
    using BELNETEC.LORVORIX.Business;
    using BELNETEC.LORVORIX.Properties;
    using BELNETEC.LORVORIX.UIControls;

    public partial class TripFinishWizardForm : GenericWizardForm
    {
        public TripFinishWizardForm()
        {
            InitializeComponent();
        }

        private void StartFishingOperationWizardForm_Load(object sender, EventArgs e)
        {
            if (Utils.IsInDesingMode(this))
                return;

            buttonAdvanceMode.Visible = false;

            if (!TripManager.Initialize())
            {
                MessageBox.Show(this, Resources.ErrorStartingTripsManager,
                    Resources.AppName,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error,
                    MessageBoxDefaultButton.Button1);
            }

            // Without a current port, the picker keeps the selection it already had.
            if (NavigationManager.Instance.CurrentPort != null)
                areaPortPickerControl1.SelectedPort = NavigationManager.Instance.CurrentPort;

            dtpOperation.Value = DateTime.UtcNow;

            textBoxTripName.Text = TripManager.CurrentTrip.Name;
        }

        /// <summary>
        /// Only tabPage2 has rules. The trimmed name needs at least 3 characters, so " ab " becomes
        /// "ab" and is refused. The port is checked only after the name passes, so at most one
        /// warning appears.
        /// </summary>
        private bool Validate()
        {
            if (mTabControl.SelectedTab == tabPage2)
            {
                if (textBoxTripName.Text.Trim().Length < 3)
                {
                    MessageBox.Show(this, Resources.TripNameMustHaveSpecNumberOfChars,
                        Resources.AppName,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning,
                        MessageBoxDefaultButton.Button1);
                    return false;
                }
                else if (areaPortPickerControl1.SelectedPort == null)
                {
                    MessageBox.Show(this, Resources.MustSelectPort,
                        Resources.AppName,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning,
                        MessageBoxDefaultButton.Button1);
                    return false;
                }
            }

            return true;
        }

        protected override void Next()
        {
            if (!Validate())
                return;

            base.Next();
        }

        protected override void Finish()
        {          
            if (!Validate())
                return;

            // These fields are set before EndCurrentTrip. If ending fails, they stay changed on
            // CurrentTrip even though the trip is still open.
            TripManager.CurrentTrip.ArrivalDate = dtpOperation.Value;
            TripManager.CurrentTrip.ArrivalPort = areaPortPickerControl1.SelectedPort;
            TripManager.CurrentTrip.Name = textBoxTripName.Text.Trim();

            if (!TripManager.EndCurrentTrip())
            {
                MessageBox.Show(this, Resources.ErrorSavingTripData, Resources.AppName,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }

            base.Finish();
        }

    }
}
