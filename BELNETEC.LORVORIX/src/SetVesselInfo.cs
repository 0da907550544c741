using System;
using System.Windows.Forms;
using BELNETEC.LORVORIX.Business;
using BELNETEC.LORVORIX.UIControls;

namespace BELNETEC.LORVORIX
{
    /// <summary>
    /// The vessel's data kept in the user settings of the database: the radio call sign, which
    /// the program needs, and the vessel, skipper and licence data that the reports carry.
    /// </summary>
    public partial class SetVesselInfo : LightForm
    {
        public SetVesselInfo()
        {
            InitializeComponent();
        }

        private void SetVesselInfo_Load(object sender, EventArgs e)
        {
            txRadioCallSign.Text = ApplicationUserSettings.VesselRadioCallSign;
            txVesselName.Text = ApplicationUserSettings.VesselName;
            txSkipperName.Text = ApplicationUserSettings.VesselSkipperName;
            // The address is stored with "\n" line breaks; the text box shows them as lines.
            txSkipperAddress.Text = (ApplicationUserSettings.VesselSkipperAddress ?? "").Replace("\r\n", "\n").Replace("\n", "\r\n");
            txSvalbardAuthentication.Text = ApplicationUserSettings.VesselSvalbardAuthentication;
            txCantarilhoLicense.Text = ApplicationUserSettings.VesselLicencaCantarilho;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            if (string.IsNullOrEmpty(txRadioCallSign.Text.Trim()))
            {
                MessageBox.Show(this, Properties.Resources.RadioCallNotNull, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                txRadioCallSign.Focus();
                return;
            }

            try
            {
                ApplicationUserSettings.VesselRadioCallSign = txRadioCallSign.Text.Trim();
                ApplicationUserSettings.VesselName = txVesselName.Text.Trim();
                ApplicationUserSettings.VesselSkipperName = txSkipperName.Text.Trim();
                ApplicationUserSettings.VesselSkipperAddress = txSkipperAddress.Text.Trim().Replace("\r\n", "\n");
                ApplicationUserSettings.VesselSvalbardAuthentication = txSvalbardAuthentication.Text.Trim();
                ApplicationUserSettings.VesselLicencaCantarilho = txCantarilhoLicense.Text.Trim();
            }
            catch (Exception ex)
            {
                BELNETEC.Utilities.Logger.WriteError(ex);
                MessageBox.Show(this, Properties.Resources.ErrorSavingUserData, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
