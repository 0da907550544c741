/*
 * Collects a return-to-port report through a wizard: destination entities, then port, reason and
 * return date, then the gear on board, then options for preview and sending. An operation passed
 * to the constructor is edited in place; otherwise Finish creates a new one. Next and Finish both
 * call Validate, which checks only the page being shown, so each page is checked as the user
 * leaves it. On Finish the chosen values are copied into the operation's report data. An optional
 * confirmation preview can then cancel or change the send choice before the base wizard finishes.
 */
using System;
using System.Windows.Forms;
using BELNETEC.LORVORIX.Business;
using BELNETEC.LORVORIX.Model;
using BELNETEC.LORVORIX.Protocol.Model;
using BELNETEC.LORVORIX.Protocol.Model.Base;
using BELNETEC.LORVORIX.UIControls;
using BELNETEC.LORVORIX.Properties;
using BELNETEC.LORVORIX.Operations;

namespace BELNETEC.LORVORIX.Reports
{
    public partial class ReturnToPortOperationWizardForm : GenericWizardForm
    {
        /// <summary>
        /// Set by the second constructor when editing; otherwise null until Finish creates an
        /// operation.
        /// </summary>
        private ReturnToPortOperation mOperation;

        public ReturnToPortOperation Operation
        {
            get { return mOperation; }
        }

        /// <summary>
        /// Finish may rewrite the checkbox from the preview's choice, so read this after the wizard
        /// has finished.
        /// </summary>
        public bool SendReportNow
        {
            get { return !ckDontSendReportNow.Checked; }
        }

        public ReturnToPortOperationWizardForm()
        {
            InitializeComponent();
        }

        public ReturnToPortOperationWizardForm(ReturnToPortOperation operation)
        {
            InitializeComponent();
            // A non-null operation makes Load prefill the pages from it and Finish update it
            // instead of creating one.
            mOperation = operation;
        }

        private void ReturnToPortOperationWizardForm_Load(object sender, EventArgs e)
        {
            // Defaults are set first; the values of an edited operation below are applied
            // afterwards and override them.
            dtpReturnDate.Value = DateTime.UtcNow;
            FishingGearOnBoardManagementForm.FillGearsList(listViewGears, FishingGearManager.GearOnBoard);

            //Preenche o combobox das razões de regresso ao porto
            cbReturnToPortReason.DataSource = TripManager.ReturnToPortReasons;
            // The second reason is the default; with fewer than two reasons in the list, setting
            // this index throws.
            cbReturnToPortReason.SelectedIndex = 1;

            if (NavigationManager.Instance.CurrentPort != null)
            {
                areaPortPickerControl1.SelectedPort = NavigationManager.Instance.CurrentPort;
            }

            if (mOperation != null)
            {
                if (mOperation.OperationData.Port != null)
                {
                    areaPortPickerControl1.SelectedPort = mOperation.OperationData.Port;
                }
                if(mOperation.OperationData.ReturnToPortReason != null)
                {
                    cbReturnToPortReason.SelectedItem = TripManager.GetReturnToPortReason(mOperation.OperationData.ReturnToPortReason.ID);
                }
                dtpReturnDate.Value = mOperation.OperationData.ReturnToPortDateTime;
                reportsDestinationEntitiesControl1.SelectedDestinationEntities = mOperation.OperationData.ReportDestinationEntities;
                // The destination entities of an existing operation are shown but cannot be
                // changed.
                reportsDestinationEntitiesControl1.Enabled = false;
            }
        }

        /// <summary>
        /// Checks only the current tab. Each failure shows a message and returns false, so Next and
        /// Finish leave the wizard where it is.
        /// </summary>
        private bool Validate()
        {
            if (mTabControl.SelectedTab == tabPage1)
            {
                if (!reportsDestinationEntitiesControl1.Validate())
                {
                    return false;
                }
            }
            if (mTabControl.SelectedTab == tabPage2)
            {
                if (areaPortPickerControl1.SelectedPort == null)
                {
                    MessageBox.Show(this, Resources.MustSelectPort, Resources.AppName,
                                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation,
                                    MessageBoxDefaultButton.Button1);
                    return false;
                }

                if (cbReturnToPortReason.SelectedItem == null)
                {
                    MessageBox.Show(this, Resources.MustSelectReturnReason, Resources.AppName,
                                                    MessageBoxButtons.OK, MessageBoxIcon.Exclamation,
                                                    MessageBoxDefaultButton.Button1);
                    return false;
                }

                // The return cannot come before the current trip's departure.
                if (dtpReturnDate.Value < TripManager.CurrentTrip.DepartureDate)
                {
                    MessageBox.Show(string.Format(Resources.DateBeforeTripStart, TripManager.CurrentTrip.DepartureDate.ToString("yyyy-MM-dd HH:mm")), Resources.AppName,
                                                   MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
                // A date more than one minute in the past needs a Yes. With the clock at 10:00,
                // 09:58 plus one minute is 09:59, which is earlier, so the user is asked; 09:59:30
                // plus one minute is 10:00:30, so no prompt appears.
                if ((dtpReturnDate.Value.AddMinutes(1) < DateTime.UtcNow) && (MessageBox.Show(this, string.Format(Resources.ConfirmThatIsSelectedAnOldDate, dtpReturnDate.Value), Resources.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1) != DialogResult.Yes))
                {
                    return false;
                }

                //verificar se a data de entrada é inferio à da última operação
                var lastOp = OperationsManager.GetLastOperationByActivityDate();
                // Only new operations must not come before the most recent recorded activity;
                // editing an existing operation skips this check.
                if (mOperation == null && lastOp != null && dtpReturnDate.Value < lastOp.ActivityDateTimeUTC)
                {
                    MessageBox.Show(string.Format(Resources.RTPDateCannotBeBeforeLastActivityDate, lastOp.TypeAsString, lastOp.ActivityDateTimeUTC.ToString("yyyy-MM-dd HH:mm")), Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }
            }
            if (mTabControl.SelectedTab == tabPage4)
            {
                if (ckDontSendReportNow.Checked)
                {
                    if (MessageBox.Show(this, Resources.ReallyDontSendRepNow, Resources.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                    {
                        return false;
                    }
                }
            }
            return true;
        }


        private void linkEditGearOnBoard_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            FishingGearOnBoardManagementForm frm = new FishingGearOnBoardManagementForm();
            frm.ShowDialog(this);
            // Refills the list so it shows any gear changes made in the dialog.
            FishingGearOnBoardManagementForm.FillGearsList(listViewGears, FishingGearManager.GearOnBoard);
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
            if (!Validate())
            {
                return;
            }

            // A new operation starts in the Finished state with an empty report.
            if (mOperation == null)
            {
                mOperation = new ReturnToPortOperation();
                mOperation.OperationData = new BELNETEC.LORVORIX.Protocol.Model.ReturnToPortReport();
                mOperation.StateEnum = StockOperationStateEnum.Finished;
            }

            mOperation.OperationData.Port = areaPortPickerControl1.SelectedPort;
            mOperation.OperationData.ReturnToPortReason = (ReturnToPortReason)cbReturnToPortReason.SelectedItem;
            // Gear is taken from the manager at finish time, not from the list view.
            mOperation.OperationData.FishingGearOnBoard = FishingGearManager.GearOnBoard;
            mOperation.OperationData.ReturnToPortDateTime = dtpReturnDate.Value;
            mOperation.OperationData.ReportDestinationEntities = reportsDestinationEntitiesControl1.SelectedDestinationEntities;

            // If the preview is cancelled, the operation already holds the new values. A new
            // operation stays assigned, so a later Finish reuses it and skips the last-activity
            // date check.
            if (!ckDontPreview.Checked)
            {
                OperationConfirmationForm frm = new OperationConfirmationForm(true, mOperation.OperationData, true, ckDontSendReportNow.Checked);

                if (frm.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                // Keeps SendReportNow in step with the send choice made in the preview.
                ckDontSendReportNow.Checked = !frm.SendReport;
            }

            base.Finish();
        }
    }
}
