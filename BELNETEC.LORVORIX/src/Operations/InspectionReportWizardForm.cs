/*
 * Runs a four-page wizard that gathers an inspection report: destination entities, inspector name,
 * country and date, then whether the inspection was in port or at sea with a port or a coordinate,
 * and last whether to skip the preview. Next and Finish both go through Validate, which checks
 * only the page currently shown. Finish builds an InspectionReport from the controls and may show
 * it in OperationConfirmationForm. It hands over to the base wizard only when that dialog returns
 * OK or the preview is skipped. Callers read the result through Report.
 */
using System;
using System.Windows.Forms;
using BELNETEC.LORVORIX.UIControls;
using BELNETEC.LORVORIX.Model;
using BELNETEC.LORVORIX.Business;
using BELNETEC.Utilities;
using BELNETEC.LORVORIX.Protocol.Model;
using GALBEVIK.LORVORIX.Protocol.Serialization;
using GALBEVIK.LORVORIX.Protocol;

namespace BELNETEC.LORVORIX.Operations
{
    public partial class InspectionReportWizardForm : GenericWizardForm
    {
        /// <summary>
        /// Null until Finish passes validation and builds it from the controls.
        /// </summary>
        InspectionReport mReport = null;
        public InspectionReport Report
        {
            get { return mReport; }
        }
        #region Constructor

        public InspectionReportWizardForm()
        {
            InitializeComponent();
        }

        #endregion
        #region Event Handlers

        private void InspectionReportWizardForm_Load(object sender, EventArgs e)
        {
            // Skips loading data when the form is hosted by the designer.
            if (FormsUtils.IsInDesingMode(this))
                return;

            // Filling the binding source fills the country combo; with ValueMember "This",
            // SelectedValue is the Country item itself, which Finish casts back.
            countryBindingSource.DataSource = AreasManager.Instance.Countries;
            // The inspector name starts as the logged-in user's name and can be edited.
            textBoxInspectorName.Text = UserManager.LoggedUser.UserName;
            // Applies the designer default (port checked), so the coordinate control starts
            // disabled.
            UpdateLocationControlsState();
        }
        /// <summary>
        /// Only the port button is wired, because a radio button raises CheckedChanged both when
        /// checked and when unchecked, so switching to sea also lands here.
        /// </summary>
        private void radioButtonPort_CheckedChanged(object sender, EventArgs e)
        {
            UpdateLocationControlsState();
        }
        #endregion

        #region Service Methods

        /// <summary>
        /// Exactly one of the two location inputs is enabled, following whichever radio button is
        /// checked.
        /// </summary>
        private void UpdateLocationControlsState()
        {
            areaPortPickerControl1.Enabled = radioButtonPort.Checked;
            latitudeLongitudeControl1.Enabled = radioButtonSea.Checked;

        }

        /// <summary>
        /// Each check applies only when its tab is the selected one, so pressing Next validates the
        /// page being left; returns false at the first failing check.
        /// </summary>
        private bool Validate()
        {
            if (mTabControl.SelectedTab == tabPage1 && !reportsDestinationEntitiesControl1.Validate())
                return false;

            // The inspector name is checked against a limit taken from the serializer's
            // master-name encoding constant, with the label text passed along.
            if (mTabControl.SelectedTab == tabPage2 && !Utils.StringFieldValidate(textBoxInspectorName.Text, labelInspectorName.Text, ReportSerializer.ENCODING_MASTER_NAME_MAXCHARS_BITS))
                return false;

            if (mTabControl.SelectedTab == tabPage3)
            {
                if (radioButtonPort.Checked && areaPortPickerControl1.SelectedPort == null)
                {
                    MessageBox.Show(this, Properties.Resources.MustSelectPort, Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return false;
                }
                // At sea, latitude and longitude must both be filled before the control's own
                // Validate runs, and each failure has its own message.
                if (radioButtonSea.Checked)
                {
                    if (latitudeLongitudeControl1.IsLatitudeNull)
                    {
                        MessageBox.Show(this, Properties.Resources.InvalidLatitude, Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                        return false;
                    }
                    if (latitudeLongitudeControl1.IsLongitudeNull)
                    {
                        MessageBox.Show(this, Properties.Resources.InvalidLongitude, Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                        return false;
                    }
                    if (!latitudeLongitudeControl1.Validate())
                    {
                        MessageBox.Show(this, Properties.Resources.InvalidCoordenates, Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                        return false;
                    }
                }
            }

            return true;
        }

        #endregion

        protected override void Next()
        {
            // Advances only when the current page is valid; otherwise the wizard stays on it.
            if (Validate())
                base.Next();
        }

        protected override void Finish()
        {
            if (!Validate())
                return;

            mReport = new InspectionReport();
            mReport.AssignedInspector = textBoxInspectorName.Text;
            mReport.CountryOfInspection = (Country)comboBoxCountries.SelectedValue;
            mReport.InspectionDateTime = dtpEntryDate.Value;
            // The port flag decides which location field is filled; the other keeps whatever the
            // new InspectionReport holds.
            mReport.InspectionWasInPort = radioButtonPort.Checked;
            if (mReport.InspectionWasInPort)
            {
                mReport.InspectionPort = areaPortPickerControl1.SelectedPort;
            }
            else
            {
                mReport.InspectionPosition = new LatLong();
                mReport.InspectionPosition.LatitudeDegrees = this.latitudeLongitudeControl1.Latitude;
                mReport.InspectionPosition.LongitudeDegrees = this.latitudeLongitudeControl1.Longitude;
            }

            mReport.ReportDestinationEntities = reportsDestinationEntitiesControl1.SelectedDestinationEntities;

            // Unless the preview is skipped, the user sees the report first, and any result other
            // than OK keeps the wizard open without finishing.
            if (!ckDontPreview.Checked)
            {

                // Shown as an operation with the don't-send box hidden and unchecked, unless
                // ShowDontSendReportCheckBox overrides the visibility.
                OperationConfirmationForm confirmDialog = new OperationConfirmationForm(true, mReport, false, false);
                DialogResult dRes = confirmDialog.ShowDialog();
                if (dRes != DialogResult.OK)
                    return;
            }
            base.Finish();
        }


    }
}
