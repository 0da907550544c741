/*
 * Edits the generic data of a transhipment operation: the operation time and position, and the
 * other vessel's country, CFR and radio call sign. InitControls runs from Load or SetData,
 * whichever comes first. It binds the country list, the UTC time and the GPS position only once,
 * guarded by the combo box's DataSource. SetData then overwrites those defaults with the
 * operation's values. GetData does no checking of its own and writes every field unconditionally,
 * so callers must get true from Validate first.
 */
using System;
using System.Windows.Forms;
using BELNETEC.LORVORIX.Business;
using BELNETEC.LORVORIX.Model;
using BELNETEC.LORVORIX.Operations;
using BELNETEC.LORVORIX.Properties;
using GALBEVIK.LORVORIX.Protocol.Serialization;
using GALBEVIK.LORVORIX.Protocol.Utilities;
using BELNETEC.LORVORIX.UIControls;

namespace BELNETEC.LORVORIX.Operations.UIControls
{
    public partial class TranshipmentGenericDataControl : UserControl
    {
        /// <summary>
        /// This property reads and writes the caption of `lbOtherShipIdentification` directly, with
        /// no other state behind it.
        /// </summary>
        public string OtherShipIdentification
        {
            get { return lbOtherShipIdentification.Text; }
            set { lbOtherShipIdentification.Text = value; }
        }

        public TranshipmentGenericDataControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Checks stop at the first failure and show one message box. The order is latitude,
        /// longitude, date/time, country, call sign presence, call sign length, then CFR length.
        /// </summary>
        public bool Validate()
        {
            if (lorvorixDateTimeLatLongControl1.IsLatitudeNull)
            {
                MessageBox.Show(this, Resources.InvalidLatitude, Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return false;
            }

            if (lorvorixDateTimeLatLongControl1.IsLongitudeNull)
            {
                MessageBox.Show(this, Resources.InvalidLongitude, Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return false;
            }

            // When the date/time check fails, this method shows no message of its own.
            if (!lorvorixDateTimeLatLongControl1.Validate())
            {
                return false;
            }

            if (cbOtherVesselCountry.SelectedItem == null)
            {
                MessageBox.Show(this, Resources.MustSelectOtherVesselCountry, Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return false;
            }

            // This check uses the untrimmed text, so only a completely empty box is rejected here.
            if (String.IsNullOrEmpty(txOtherVesselRadioCallSign.Text))
            {
                MessageBox.Show(this, Resources.MustSelectValidRadioCallSign, Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return false;
            }

            // The length limit is what `Converter.MaxValue` gives for the bit width of the call
            // sign's length field in the report encoding. Trimmed text is measured, which matches
            // what GetData stores.
            if (txOtherVesselRadioCallSign.Text.Trim().Length > Converter.MaxValue(ReportSerializer.ENCODING_RADIO_CALL_SIGN_STRING_LENGTH_BITS))
            {
                MessageBox.Show(this, string.Format(Resources.RadioCallSignCannotHaveMoreThatNChars, Converter.MaxValue(ReportSerializer.ENCODING_RADIO_CALL_SIGN_STRING_LENGTH_BITS).ToString()), Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return false;
            }

            // The CFR may be left empty; only its trimmed length is limited, in the same way as
            // the call sign.
            if (txOtherVesselCFR.Text.Trim().Length > Converter.MaxValue(ReportSerializer.ENCODING_CFR_NUMBER_STRING_LENGTH_BITS))
            {
                MessageBox.Show(this, string.Format(Resources.CFRCannotHaveMoreThatNChars, Converter.MaxValue(ReportSerializer.ENCODING_CFR_NUMBER_STRING_LENGTH_BITS).ToString()), Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Sets the operation generic data that will be shown and edited in the control.
        /// </summary>
        /// <param name="operation">Operation data.</param>
        public void SetData(TranshipmentOperation operation)
        {
            InitControls();

            lorvorixDateTimeLatLongControl1.SetLatLonTime(operation.OperationData.OperationLatLongTime);
            // The country is looked up by ID so the selected item is an object from the bound
            // `AreasManager.Instance.Countries` list.
            cbOtherVesselCountry.SelectedItem = AreasManager.Instance.GetCountry(operation.OperationData.OtherVesselCountry.ID);
            txOtherVesselCFR.Text = operation.OperationData.OtherVesselCFR;
            txOtherVesselRadioCallSign.Text = operation.OperationData.OtherVesselRC;
        }

        /// <summary>
        /// Gets the Transhipment operation generic data eventually edited in the control.
        /// To get valid operation data this method should only be called after the successful execution of the Validate() method. 
        /// </summary>
        /// <param name="operation">Destination object for the operation generic data.</param>
        public void GetData(TranshipmentOperation operation)
        {
            operation.OperationData.OperationLatLongTime = lorvorixDateTimeLatLongControl1.GetLatLonTime();
            // This cast yields null when no country is selected, which Validate prevents.
            operation.OperationData.OtherVesselCountry = (Protocol.Model.Country)cbOtherVesselCountry.SelectedItem;
            operation.OperationData.OtherVesselCFR = txOtherVesselCFR.Text.Trim();
            operation.OperationData.OtherVesselRC = txOtherVesselRadioCallSign.Text.Trim();
        }

        private void TranshipmentGenericDataControl_Load(object sender, EventArgs e)
        {
            if (Utils.IsInDesingMode(this)) return;
            InitControls();
        }

        private void InitControls()
        {
            if (cbOtherVesselCountry.DataSource != null) return;

            // Times are kept in UTC, as in the fishing gear control.
            lorvorixDateTimeLatLongControl1.DateTime = DateTime.UtcNow;

            cbOtherVesselCountry.DataSource = AreasManager.Instance.Countries;
            // Binding a non-empty list selects its first item, so the selection is reset to make
            // the user choose a country explicitly.
            cbOtherVesselCountry.SelectedItem = null;

            // Se tiver dados de gps real, já preenche latitude e longitude
            if (NavigationManager.Instance.CurrentGPSReport != null)
            {
                // Position is prefilled only when a GPS report exists; otherwise Validate rejects
                // the empty latitude or longitude.
                lorvorixDateTimeLatLongControl1.Latitude = NavigationManager.Instance.CurrentGPSReport.latitude;
                lorvorixDateTimeLatLongControl1.Longitude = NavigationManager.Instance.CurrentGPSReport.longitude;
            }
        }
    }
}
