/*
 * Collects a fish relocation operation page by page: report destinations, then position, time and
 * relocation target, then receiving and donor vessels, then species landed, then preview and send
 * options. On load the species grid is filled from current stock and the position from the latest
 * GPS report, and both are overwritten when an existing operation was passed in. Next and Finish
 * both call Validate, which checks stock first and then only the rules of the tab currently shown.
 * Finish copies every control back into the operation, may show a confirmation preview, and only
 * then calls the base wizard's Finish.
 */
using System;
using System.Windows.Forms;
using BELNETEC.LORVORIX.Business;
using BELNETEC.LORVORIX.Model;
using BELNETEC.LORVORIX.Operations.UIControls;
using BELNETEC.LORVORIX.Protocol.Model;
using BELNETEC.LORVORIX.Properties;
using BELNETEC.LORVORIX.UIControls;

namespace BELNETEC.LORVORIX.Operations
{
    public partial class FishRelocationOperationWizardForm : GenericWizardForm
    {
        #region Fields
        /// <summary>
        /// Stays null for a new operation until Finish passes validation and creates it; when set
        /// through the constructor it is edited in place.
        /// </summary>
        private FishRelocationOperation mOperation;
        #endregion

        #region Property
        public FishRelocationOperation Operation
        {
            get { return mOperation; }
        }

        /// <summary>
        /// Inverts the "don't send" checkbox; Finish can overwrite that box with the confirmation
        /// form's choice, so read this after the wizard has finished.
        /// </summary>
        public bool SendReportNow
        {
            get { return !ckDontSendReportNow.Checked; }
        }
        #endregion

        #region Constructors
        public FishRelocationOperationWizardForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Edit mode: chaining to this() builds the controls first, Load then prefills them from
        /// the operation, and Finish writes back into the same object.
        /// </summary>
        public FishRelocationOperationWizardForm(FishRelocationOperation operation)
            : this()
        {
            mOperation = operation;
        }
        #endregion

        #region Private Methods

        private void FishRelocationOperationWizardForm_Load(object sender, EventArgs e)
        {
            // Keeps the designer from calling the stock and navigation managers.
            if (Utils.IsInDesingMode(this))
            {
                return;
            }
            // Starting point for a new operation; replaced further down by the operation's own
            // species when editing.
            specieLandingControl1.SetSpecies(OperationsManager.GetStock(), OperationsManager.GetStock(), false);

            //Set current position
            if (NavigationManager.Instance.CurrentGPSReport != null)
            {
                latitudeLongitudeControl1.Latitude = NavigationManager.Instance.CurrentGPSReport.latitude;
                latitudeLongitudeControl1.Longitude = NavigationManager.Instance.CurrentGPSReport.longitude;

            }

            // Stored data wins over live data: the GPS position set above is overwritten here for
            // an existing operation.
            if (mOperation != null)
            {
                reportsDestinationEntitiesControl1.SelectedDestinationEntities =
                    mOperation.OperationData.ReportDestinationEntities;
                latitudeLongitudeControl1.Latitude = mOperation.OperationData.OperationLatLongTime.LatitudeDegrees;
                latitudeLongitudeControl1.Longitude = mOperation.OperationData.OperationLatLongTime.LongitudeDegrees;
                dtpEntryDate.Value = mOperation.OperationData.OperationLatLongTime.TimeUTC;
                relocationToControl1.SelectedRelocationTo = mOperation.OperationData.RelocatedTo;

                pairFishingPartnerControl1.PairFishingPartner = mOperation.OperationData.ReceivingVessel;
                pairFishingPartnerControl2.PairFishingPartnerList = mOperation.OperationData.DonorVessels;

                specieLandingControl1.SetSpecies(mOperation.Species, mOperation.Species, false);
            }
        }

        /// <summary>
        /// Stops at the first failing rule and returns false, usually after a warning box. The
        /// stock check runs on every call, but each later block fires only for the selected tab, so
        /// only the page being left is checked.
        /// </summary>
        private bool Validate()
        {
            Specie specieCode;
            // Any species whose stock has gone negative blocks the step on every page, and that
            // species is named in the warning.
            if (OperationsManager.TestNegativeQuantityStock(out specieCode))
            {
                MessageBox.Show(this, string.Format(Resources.CannotPerformOpBecauseSpecieWasRemoved, specieCode.ToString()), Resources.AppName, MessageBoxButtons.OK,
                    MessageBoxIcon.Warning);
                return false;
            }

            if (mTabControl.SelectedTab == tabPage1)
            {
                if (!reportsDestinationEntitiesControl1.Validate())
                {
                    return false;
                }

                // Hands the chosen destinations to the species grid when page 1 is left, before
                // the species page is reached.
                specieLandingControl1.SetDestinationEntities(reportsDestinationEntitiesControl1.SelectedDestinationEntities);
            }

            if (mTabControl.SelectedTab == tabPage2)
            {
                // The null checks come before Validate so a missing value gets its own message
                // instead of the generic invalid-coordinates one.
                if (latitudeLongitudeControl1.IsLatitudeNull)
                {
                    MessageBox.Show(this, Resources.InvalidLatitude, Resources.AppName, MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    return false;
                }
                if (latitudeLongitudeControl1.IsLongitudeNull)
                {
                    MessageBox.Show(this, Resources.InvalidLongitude, Resources.AppName, MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    return false;
                }

                if (!latitudeLongitudeControl1.Validate())
                {
                    MessageBox.Show(this, Resources.InvalidCoordenates, Resources.AppName, MessageBoxButtons.OK,
                       MessageBoxIcon.Warning);
                    return false;
                }

                // None counts as no choice, so the user must pick a relocation target.
                if (relocationToControl1.SelectedRelocationTo == RelocationTo.None)
                {
                    MessageBox.Show(this, Resources.MustSelectRelocationTo, Resources.AppName, MessageBoxButtons.OK,
                        MessageBoxIcon.Warning);
                    return false;
                }
            }

            if (mTabControl.SelectedTab == tabPage3)
            {
                if (!pairFishingPartnerControl1.Validate())
                {
                    MessageBox.Show(this, Resources.MustFillRecptorVesselData, Resources.AppName, MessageBoxButtons.OK,
                       MessageBoxIcon.Warning);
                    return false;
                }

                // Zero donors is tested before Validate so an empty list gets its own message.
                if (pairFishingPartnerControl2.PairFishingPartnerList.Count == 0)
                {
                    MessageBox.Show(this, Resources.MustInsertOneOrMoreDonatorVessel, Resources.AppName, MessageBoxButtons.OK,
                       MessageBoxIcon.Warning);
                    return false;
                }

                if (!pairFishingPartnerControl2.Validate())
                {
                    MessageBox.Show(this, Resources.MustFillDonatorVesselData, Resources.AppName, MessageBoxButtons.OK,
                      MessageBoxIcon.Warning);
                    return false;
                }
            }

            if (mTabControl.SelectedTab == tabPage4)
            {
                if (!specieLandingControl1.Validate())
                {
                    return false;
                }
                if (specieLandingControl1.GetSelectedSpecies().Count == 0)
                {
                    MessageBox.Show(this, Resources.MustSelectAtLastOneSpecie, Resources.AppName, MessageBoxButtons.OK,
                       MessageBoxIcon.Warning);
                    return false;
                }
            }

            if (mTabControl.SelectedTab == tabPage5)
            {
                // Not sending now needs an explicit Yes; answering No keeps the user on this page.
                if (ckDontSendReportNow.Checked)
                {
                    if (MessageBox.Show(this, Resources.ReallyDontSendRepNow, Resources.AppName, MessageBoxButtons.YesNo,
                       MessageBoxIcon.Warning) != DialogResult.Yes)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        protected override void Next()
        {
            // Advances only if the current page passes its rules.
            if (Validate())
            {
                base.Next();
            }
        }

        protected override void Finish()
        {
            // Only the rules of the last page are checked here; the earlier pages were checked
            // when Next left them.
            if (!Validate())
            {
                return;
            }

            // Only a brand-new operation is marked Finished. An existing one keeps its state and
            // has its report data overwritten in place.
            if (mOperation == null)
            {
                mOperation = new FishRelocationOperation();
                mOperation.OperationData = new FishRelocationReport();
                mOperation.StateEnum = StockOperationStateEnum.Finished;
            }

            // A new LatLongTime replaces the operation's previous one instead of changing its
            // fields.
            mOperation.OperationData.OperationLatLongTime = new LatLongTime();
            mOperation.OperationData.OperationLatLongTime.LatitudeDegrees = latitudeLongitudeControl1.Latitude;
            mOperation.OperationData.OperationLatLongTime.LongitudeDegrees = latitudeLongitudeControl1.Longitude;
            mOperation.OperationData.OperationLatLongTime.TimeUTC = dtpEntryDate.Value;

            mOperation.OperationData.RelocatedTo = relocationToControl1.SelectedRelocationTo;
            mOperation.OperationData.ReceivingVessel = pairFishingPartnerControl1.PairFishingPartner;
            mOperation.OperationData.DonorVessels = pairFishingPartnerControl2.PairFishingPartnerList;

            mOperation.Species = specieLandingControl1.GetSelectedSpecies();

            mOperation.OperationData.ReportDestinationEntities = reportsDestinationEntitiesControl1.SelectedDestinationEntities;

            // The preview shows unless the user opted out. Cancelling it returns without calling
            // base.Finish, though mOperation has already been filled from the controls.
            if (!ckDontPreview.Checked)
            {
                var confirmationForm = new OperationConfirmationForm(true, mOperation.OperationData, true, ckDontSendReportNow.Checked);

                if (confirmationForm.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                // The choice made in the confirmation form replaces the checkbox value, which
                // SendReportNow then reports.
                ckDontSendReportNow.Checked = !confirmationForm.SendReport;
            }

            base.Finish();
        }

        #endregion
    }
}
