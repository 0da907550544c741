/*
 * Builds a landing operation through a tabbed wizard with five pages: report destination entities,
 * landing dates with port and sender type, landed species, optional transport data, and send and
 * preview options. One constructor starts a new operation for a trip and the other edits an
 * existing one; the Load handler fills the controls from whichever applies. Next and Finish both
 * call Validate, which checks only the page currently shown. Finish then writes the control values
 * into mOperation.OperationData, may show a confirmation dialog, saves the auto-process setting
 * and calls base.Finish, after which callers read Operation and SendReportNow.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BELNETEC.LORVORIX.Business;
using BELNETEC.LORVORIX.Model;
using BELNETEC.LORVORIX.Model.GIS;
using BELNETEC.LORVORIX.Properties;
using BELNETEC.LORVORIX.Protocol.Model;
using BELNETEC.LORVORIX.UIControls;
using BELNETEC.LORVORIX.Operations.UIControls;

namespace BELNETEC.LORVORIX.Operations
{
    /// <summary>
    /// The paging and the tabPage1, tabPage2, genericWizPage1, genericWizPage2 and mTabControl
    /// members come from GenericWizardForm; this class adds pages 3 to 5 and the per-page checks.
    /// </summary>
    public class LandingOperationWizardForm : GenericWizardForm
    {
        #region Private members
        /// <summary>
        /// Stays null for a new operation until Finish creates it. An operation given to the
        /// constructor is edited in place, so Finish overwrites its OperationData fields.
        /// </summary>
        LandingOperation mOperation;
        /// <summary>
        /// Used by Load to get the trip's production and by page-2 validation to find the trip's
        /// departure date.
        /// </summary>
        int mTripID;

        #endregion
        #region Properties

        /// <summary>
        /// Load reads mOperation only once, so setting this after the form has loaded does not
        /// refresh the controls.
        /// </summary>
        public LandingOperation Operation
        {
            set { mOperation = value; }
            get { return mOperation; }
        }
        /// <summary>
        /// Finish may change the checkbox from the confirmation dialog's SendReport, so read this
        /// after Finish to get the final choice.
        /// </summary>
        public bool SendReportNow
        {
            get { return !ckDontSendReportNow.Checked; }
        }
        #endregion

        #region CTOR
        /// <summary>
        /// InitializeComponent must run before the species control is touched. The trip ID is kept
        /// for Load and Validate.
        /// </summary>
        public LandingOperationWizardForm(int tripID)
        {
            InitializeComponent();
            specieLandingControl1.AutoProcessVisibile = true;
            mTripID = tripID;
        }

        /// <summary>
        /// Chains to the trip constructor using operation.TripID, so a null operation throws
        /// NullReferenceException before mOperation is set.
        /// </summary>
        public LandingOperationWizardForm(LandingOperation operation)
            : this(operation.TripID)
        {
            mOperation = operation;
        }
        #endregion

        #region Form event handlers
        private void FishLandingOperationWizardForm_Load(object sender, EventArgs e)
        {
            // Skips all manager calls when the form is opened in the designer.
            if (Utils.IsInDesingMode(this))
                return;

            // A failed initialization only shows an error; loading continues with whatever the
            // managers hold.
            if (!OperationsManager.Initialize())
            {
                MessageBox.Show(this, Properties.Resources.ErrorInitFishingDiariesRegisters, 
                    Properties.Resources.AppName, MessageBoxButtons.OK, 
                    MessageBoxIcon.Error);
            }

            if (!FishingGearManager.Initialize())
            {
                MessageBox.Show(this, Properties.Resources.ErrorStartingFishingGearManager, 
                    Properties.Resources.AppName, MessageBoxButtons.OK, 
                    MessageBoxIcon.Error);
            }

            buttonAdvanceMode.Visible = false;

            // Start and end with the current time in UTC; an existing operation overwrites this below.
            dtpOperation.Value = DateTime.Now.ToUniversalTime();
            // Start and end begin equal, so the start-after-end check on page 2 passes until the
            // user moves one of them.
            dtpLandingEnd.Value = dtpOperation.Value;
            
            cbSenderType.DataSource = TripManager.ReportSenderTypes;
            // Clearing the selection forces an explicit choice, because page-2 validation rejects
            // a null sender type. Edit mode sets it again below.
            cbSenderType.SelectedItem = null;

            if (mOperation == null)
            {
                if (NavigationManager.Instance.IsOnPort)
                {
                    areaPortPickerControl1.SelectedPort = NavigationManager.Instance.CurrentPort;
                }

                // For a new operation, stock is merged with this trip's production. The last
                // argument of SetSpecies is true when stock is null or has no entries.
                var FStock = OperationsManager.GetStock(true, true, true);
                var FProduction = OperationsManager.GetStockByTrip(mTripID);

                var FStockToUse = OperationsManager.MergeStockWithProduction(FProduction, FStock);

                specieLandingControl1.SetSpecies(FStockToUse, FProduction, ((FStock == null) || (FStock.Count == 0)));
            }
            else
            {
                // Each species of the edited operation is marked before display. A new list holds
                // the same Specie objects, so the control does not get the operation's own list
                // instance.
                mOperation.Species.ForEach(x => x.OperationMarker = true);

                var FSpecies = new List<Specie>();
                FSpecies.AddRange(mOperation.Species);

                specieLandingControl1.SetSpecies(FSpecies, OperationsManager.GetStock(mOperation.ID), false);

                // The sender type is looked up by ID from TripManager rather than taken from the
                // stored instance.
                cbSenderType.SelectedItem = TripManager.GetReportSenderType(mOperation.OperationData.ReportSenderType.ID);
                dtpOperation.Value = mOperation.OperationData.LandingDate;
                dtpLandingEnd.Value = mOperation.OperationData.LandingEndDate;
                areaPortPickerControl1.SelectedPort = mOperation.OperationData.Port;
                // Transport fields are loaded only when the operation has transport data. Setting
                // Checked raises CheckedChanged when the value changes, and that handler enables
                // landingTransportControl1.
                if (mOperation.OperationData.Transport != null)
                {
                    checkBoxTransport.Checked = true;
                    landingTransportControl1.areaPortPickerControlLoadingPlace.SelectedPort = mOperation.OperationData.Transport.LoadingPlace;
                    landingTransportControl1.areaPortPickerControlDestinationPlace.SelectedPort = mOperation.OperationData.Transport.DestinationPlace;
                    landingTransportControl1.DateTimePickerLoadingDate.Value = mOperation.OperationData.Transport.LoadingDateTime;
                    landingTransportControl1.textBoxVehicleRegNumber.Text = mOperation.OperationData.Transport.VehicleRegNumber;
                    landingTransportControl1.textBoxConsigneesNames.Text = mOperation.OperationData.Transport.ConsigneesNames;
                    landingTransportControl1.textBoxConsigneesAddresses.Text = mOperation.OperationData.Transport.ConsigneesAddresses;
                    landingTransportControl1.textBoxTransportDocRefNumber.Text = mOperation.OperationData.Transport.TransportDocRefNumber;
                }
                reportsDestinationEntitiesControl1.SelectedDestinationEntities = mOperation.OperationData.ReportDestinationEntities;
                // The destination entities of an existing operation are shown but cannot be
                // changed.
                reportsDestinationEntitiesControl1.Enabled = false;
            }

            // Restores the last auto-process choice; Finish saves it back.
            specieLandingControl1.AutoProcessChecked = Settings.Default.UseAutoProcessInLAN;

        }
        #endregion

        #region Overrides
        /// <summary>
        /// Checks only the controls on mTabControl.SelectedTab. It returns false after the first
        /// failing check has shown its message, and true when the tab has no checks.
        /// </summary>
        private bool Validate()
        {
            if (mTabControl.SelectedTab == tabPage1)
            {
                if (!reportsDestinationEntitiesControl1.Validate())
                    return false;

                // Hands the chosen entities to the species control before the species page, which
                // is validated against them later.
                specieLandingControl1.SetDestinationEntities(reportsDestinationEntitiesControl1.SelectedDestinationEntities);
            }

            if (mTabControl.SelectedTab == tabPage2)
            {
                // Reuses the current trip when its ID matches mTripID; otherwise the trip is
                // loaded by ID. If it is null, the departure-date check is skipped.
                Trip FTrip = TripManager.CurrentTrip?.ID == mTripID ? TripManager.CurrentTrip : TripManager.GetTrip(mTripID);

                if ((FTrip != null) && 
                    (dtpOperation.Value < FTrip.DepartureDate))
                {
                    MessageBox.Show(string.Format(Properties.Resources.DateBeforeTripStart, FTrip.DepartureDate.ToString("yyyy-MM-dd HH:mm")),
                        Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                // Only a new operation must not start before the trip's last recorded activity;
                // editing an existing operation skips this check.
                StockOperation FOperation = OperationsManager.GetLastOperationByActivityDate(FTrip?.ID);
                if ((mOperation == null) && 
                    (FOperation != null) && 
                    dtpOperation.Value < FOperation.ActivityDateTimeUTC)
                {
                    MessageBox.Show(string.Format(Resources.LANDateCannotBeBeforeLastActivityDate, FOperation.TypeAsString, FOperation.ActivityDateTimeUTC.ToString("yyyy-MM-dd HH:mm")),
                        Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                // Equal times pass. For example, a start of 10:00 with an end of 09:30 is
                // rejected.
                if (dtpOperation.Value > dtpLandingEnd.Value)
                {
                    MessageBox.Show(Resources.EndLandingDateCannotBeEarlierStartLanding,
                        Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return false;
                }

                if (areaPortPickerControl1.SelectedPort == null)
                {
                    MessageBox.Show(this, Properties.Resources.MustSelectPort, 
                        Properties.Resources.AppName,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return false;
                }

                if (cbSenderType.SelectedItem == null)
                {
                    MessageBox.Show(this, Properties.Resources.MustSelectRecipientType,
                        Properties.Resources.AppName,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return false;
                }
            }

            if (mTabControl.SelectedTab == tabPage3)
            {
                // The species control runs its own checks first; then at least one species must be
                // selected.
                if (!specieLandingControl1.Validate())
                    return false;

                if (specieLandingControl1.GetSelectedSpecies().Count == 0)
                {
                    MessageBox.Show(this, Properties.Resources.MustSelectAtLastOneSpecie,
                         Properties.Resources.AppName,
                         MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return false;
                }

                // When destination entity 21 is selected, every selected species needs a relevant
                // area with HasFRO, and that area must be valid for entity 21 as an FRO area.
                // The first species that fails stops the step.
                if (reportsDestinationEntitiesControl1.IsEntitySelected(21))
                {
                    foreach (Specie FSpecie in specieLandingControl1.GetSelectedSpecies())
                    {
                        if ((FSpecie.RelevantArea == null) || !FSpecie.RelevantArea.HasFRO)
                        {
                            MessageBox.Show(this, 
                                string.Format(Resources.ForNorwayMustSelectFROForSpecie, FSpecie.FAOSpecie.ToString()),
                                Properties.Resources.AppName,
                                MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                            return false;
                        }
                        if (!AreasManager.Instance.IsRelevantAreaValidForReportDestEntity(FSpecie.RelevantArea, 21, AreaType.FRO))
                        {
                            MessageBox.Show(this,
                                string.Format(Resources.InvalidFROForSpecie, FSpecie.FAOSpecie.ToString()),
                                Properties.Resources.AppName,
                                MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                            return false;
                        }
                    }
                }
            }

            if (mTabControl.SelectedTab == tabPage4)
            {
                // Transport data is validated only when the transport box is checked; otherwise
                // the page always passes.
                if(checkBoxTransport.Checked && !landingTransportControl1.Validate()) 
                    return false;
            }

            if (mTabControl.SelectedTab == tabPage5)
            {
                if (ckDontSendReportNow.Checked)
                {
                    // Any answer other than Yes keeps the user on the last page.
                    if (MessageBox.Show(this, Properties.Resources.ReallyDontSendRepNow,
                                                    Properties.Resources.AppName,
                                                   MessageBoxButtons.YesNo,
                                                   MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1)
                                                   != DialogResult.Yes)
                        return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Wired to checkBoxTransport in InitializeComponent despite its name.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            landingTransportControl1.Enabled = checkBoxTransport.Checked;
        }

        protected override void Next()
        {
            // The base wizard moves on only after the current page passes.
            if (Validate())
                base.Next();
        }
        protected override void Finish()
        {
            // Only the currently shown page is validated here; earlier pages were checked when the
            // user left them with Next.
            if (!Validate())
                return;

            if (mOperation == null)
            {
                // A new operation starts in the Finished state; an edited operation keeps its
                // existing state.
                mOperation = new LandingOperation();
                mOperation.OperationData = new LandingReport();
                mOperation.StateEnum = StockOperationStateEnum.Finished;
            }

            mOperation.OperationData.LandingDate = dtpOperation.Value;
            mOperation.OperationData.LandingEndDate = dtpLandingEnd.Value;
            mOperation.OperationData.SpeciesLanded = specieLandingControl1.GetSelectedSpecies();
            mOperation.OperationData.ReportSenderType = (ReportSenderType)cbSenderType.SelectedItem;
            mOperation.OperationData.Port = areaPortPickerControl1.SelectedPort;
            mOperation.OperationData.ReportDestinationEntities = reportsDestinationEntitiesControl1.SelectedDestinationEntities;
            // Transport data is rebuilt from the fields on every Finish, and unchecking the box
            // removes any transport the operation had.
            if (checkBoxTransport.Checked)
            {
                mOperation.OperationData.Transport = new TransportData();
                mOperation.OperationData.Transport.LoadingPlace = landingTransportControl1.areaPortPickerControlLoadingPlace.SelectedPort;
                mOperation.OperationData.Transport.LoadingDateTime = landingTransportControl1.DateTimePickerLoadingDate.Value;
                mOperation.OperationData.Transport.DestinationPlace = landingTransportControl1.areaPortPickerControlDestinationPlace.SelectedPort;
                mOperation.OperationData.Transport.VehicleRegNumber = landingTransportControl1.textBoxVehicleRegNumber.Text;
                mOperation.OperationData.Transport.ConsigneesNames = landingTransportControl1.textBoxConsigneesNames.Text;
                mOperation.OperationData.Transport.ConsigneesAddresses = landingTransportControl1.textBoxConsigneesAddresses.Text;
                mOperation.OperationData.Transport.TransportDocRefNumber = landingTransportControl1.textBoxTransportDocRefNumber.Text;
            }
            else
            {
                mOperation.OperationData.Transport  = null;
            }

            if (!ckDontPreview.Checked)
            {
                // Cancelling returns with the form still open, but mOperation already holds the
                // new values written above. On OK, the dialog's send choice replaces the checkbox
                // value.
                var FConfirmationForm = new OperationConfirmationForm(true, mOperation.OperationData, true, ckDontSendReportNow.Checked);
                if (FConfirmationForm.ShowDialog() != DialogResult.OK)
                    return;

                ckDontSendReportNow.Checked = !FConfirmationForm.SendReport;
            }

            // The setting is saved only when Finish gets past validation and the preview.
            Settings.Default.UseAutoProcessInLAN = specieLandingControl1.AutoProcessChecked;
            Settings.Default.Save();

            base.Finish();
        }
        #endregion

        #region Designer
        /// <summary>
        /// Holds designer components that Dispose releases.
        /// </summary>
        private IContainer components;
        private Label label5;
        private DateTimePicker dtpOperation;
        private TabPage tabPage3;
        private GenericWizPage genericWizPage3;
        private Label label4;
        private Label label2;
        private ReportsDestinationEntitiesControl reportsDestinationEntitiesControl1;
        private TabPage tabPage4;
        private ComboBox cbSenderType;
        private Label label1;
        private SpecieLandingControl specieLandingControl1;
        private AreaPortPickerControl areaPortPickerControl1;
        private GenericWizPage genericWizPage4;
        private TabPage tabPage5;
        private GenericWizPage genericWizPage5;
        private CheckBox ckDontSendReportNow;
        private CheckBox ckDontPreview;
        private CheckBox checkBoxTransport;
        private LandingTransportControl landingTransportControl1;
        private Label label3;
        private DateTimePicker dtpLandingEnd;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Adds tabs 3 to 5 to the inherited tab control. Each SetChildIndex(…, 0) moves a tab to
        /// the front, so after the calls, ending with tabPage1, the order is tabPage1, tabPage2,
        /// tabPage3, tabPage4, tabPage5. The page-2 controls go into the inherited genericWizPage2,
        /// and the Load and CheckedChanged handlers are attached here.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(LandingOperationWizardForm));
            this.label5 = new Label();
            this.dtpOperation = new DateTimePicker();
            this.tabPage3 = new TabPage();
            this.genericWizPage3 = new GenericWizPage();
            this.specieLandingControl1 = new SpecieLandingControl();
            this.label4 = new Label();
            this.label2 = new Label();
            this.tabPage4 = new TabPage();
            this.genericWizPage4 = new GenericWizPage();
            this.checkBoxTransport = new CheckBox();
            this.landingTransportControl1 = new LandingTransportControl();
            this.cbSenderType = new ComboBox();
            this.label1 = new Label();
            this.tabPage5 = new TabPage();
            this.genericWizPage5 = new GenericWizPage();
            this.ckDontSendReportNow = new CheckBox();
            this.ckDontPreview = new CheckBox();
            this.reportsDestinationEntitiesControl1 = new ReportsDestinationEntitiesControl();
            this.areaPortPickerControl1 = new AreaPortPickerControl();
            this.label3 = new Label();
            this.dtpLandingEnd = new DateTimePicker();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.genericWizPage1.SuspendLayout();
            this.genericWizPage2.SuspendLayout();
            this.mTabControl.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.genericWizPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.genericWizPage4.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.genericWizPage5.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabPage1
            // 
            resources.ApplyResources(this.tabPage1, "tabPage1");
            // 
            // tabPage2
            // 
            resources.ApplyResources(this.tabPage2, "tabPage2");
            // 
            // genericWizPage1
            // 
            resources.ApplyResources(this.genericWizPage1, "genericWizPage1");
            this.genericWizPage1.Controls.Add(this.label2);
            this.genericWizPage1.Controls.Add(this.reportsDestinationEntitiesControl1);
            // 
            // genericWizPage2
            // 
            resources.ApplyResources(this.genericWizPage2, "genericWizPage2");
            this.genericWizPage2.Controls.Add(this.label3);
            this.genericWizPage2.Controls.Add(this.dtpLandingEnd);
            this.genericWizPage2.Controls.Add(this.cbSenderType);
            this.genericWizPage2.Controls.Add(this.label1);
            this.genericWizPage2.Controls.Add(this.label4);
            this.genericWizPage2.Controls.Add(this.label5);
            this.genericWizPage2.Controls.Add(this.dtpOperation);
            this.genericWizPage2.Controls.Add(this.areaPortPickerControl1);
            // 
            // mTabControl
            // 
            resources.ApplyResources(this.mTabControl, "mTabControl");
            this.mTabControl.Controls.Add(this.tabPage3);
            this.mTabControl.Controls.Add(this.tabPage4);
            this.mTabControl.Controls.Add(this.tabPage5);
            this.mTabControl.Controls.SetChildIndex(this.tabPage5, 0);
            this.mTabControl.Controls.SetChildIndex(this.tabPage4, 0);
            this.mTabControl.Controls.SetChildIndex(this.tabPage3, 0);
            this.mTabControl.Controls.SetChildIndex(this.tabPage2, 0);
            this.mTabControl.Controls.SetChildIndex(this.tabPage1, 0);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.BackColor = Color.Transparent;
            this.label5.ForeColor = Color.White;
            this.label5.Name = "label5";
            // 
            // dtpOperation
            // 
            resources.ApplyResources(this.dtpOperation, "dtpOperation");
            this.dtpOperation.Format = DateTimePickerFormat.Custom;
            this.dtpOperation.Name = "dtpOperation";
            // 
            // tabPage3
            // 
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Controls.Add(this.genericWizPage3);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // genericWizPage3
            // 
            resources.ApplyResources(this.genericWizPage3, "genericWizPage3");
            this.genericWizPage3.BackColor = Color.Transparent;
            this.genericWizPage3.Controls.Add(this.specieLandingControl1);
            this.genericWizPage3.Name = "genericWizPage3";
            // 
            // specieLandingControl1
            // 
            resources.ApplyResources(this.specieLandingControl1, "specieLandingControl1");
            this.specieLandingControl1.ForeColor = Color.Black;
            this.specieLandingControl1.LandingColumnHeaderText = "Desembarcar";
            this.specieLandingControl1.LinkColor = Color.White;
            this.specieLandingControl1.Name = "specieLandingControl1";
            this.specieLandingControl1.ShowFAOGearTypeColumn = true;
            this.specieLandingControl1.WeightLandedHeaderText = "Peso Desembarcado [Kg]";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.BackColor = Color.Transparent;
            this.label4.ForeColor = Color.White;
            this.label4.Name = "label4";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = Color.Transparent;
            this.label2.ForeColor = Color.White;
            this.label2.Name = "label2";
            // 
            // tabPage4
            // 
            resources.ApplyResources(this.tabPage4, "tabPage4");
            this.tabPage4.Controls.Add(this.genericWizPage4);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // genericWizPage4
            // 
            resources.ApplyResources(this.genericWizPage4, "genericWizPage4");
            this.genericWizPage4.BackColor = Color.Transparent;
            this.genericWizPage4.Controls.Add(this.checkBoxTransport);
            this.genericWizPage4.Controls.Add(this.landingTransportControl1);
            this.genericWizPage4.Name = "genericWizPage4";
            // 
            // checkBoxTransport
            // 
            resources.ApplyResources(this.checkBoxTransport, "checkBoxTransport");
            this.checkBoxTransport.Name = "checkBoxTransport";
            this.checkBoxTransport.UseVisualStyleBackColor = true;
            this.checkBoxTransport.CheckedChanged += new EventHandler(this.checkBox1_CheckedChanged);
            // 
            // landingTransportControl1
            // 
            resources.ApplyResources(this.landingTransportControl1, "landingTransportControl1");
            this.landingTransportControl1.Name = "landingTransportControl1";
            // 
            // cbSenderType
            // 
            resources.ApplyResources(this.cbSenderType, "cbSenderType");
            this.cbSenderType.AllowDrop = true;
            this.cbSenderType.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cbSenderType.FormattingEnabled = true;
            this.cbSenderType.Name = "cbSenderType";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = Color.Transparent;
            this.label1.ForeColor = Color.White;
            this.label1.Name = "label1";
            // 
            // tabPage5
            // 
            resources.ApplyResources(this.tabPage5, "tabPage5");
            this.tabPage5.Controls.Add(this.genericWizPage5);
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // genericWizPage5
            // 
            resources.ApplyResources(this.genericWizPage5, "genericWizPage5");
            this.genericWizPage5.BackColor = Color.Transparent;
            this.genericWizPage5.Controls.Add(this.ckDontSendReportNow);
            this.genericWizPage5.Controls.Add(this.ckDontPreview);
            this.genericWizPage5.Name = "genericWizPage5";
            // 
            // ckDontSendReportNow
            // 
            resources.ApplyResources(this.ckDontSendReportNow, "ckDontSendReportNow");
            this.ckDontSendReportNow.Name = "ckDontSendReportNow";
            this.ckDontSendReportNow.UseVisualStyleBackColor = true;
            // 
            // ckDontPreview
            // 
            resources.ApplyResources(this.ckDontPreview, "ckDontPreview");
            this.ckDontPreview.BackColor = Color.Transparent;
            this.ckDontPreview.Name = "ckDontPreview";
            this.ckDontPreview.UseVisualStyleBackColor = false;
            // 
            // reportsDestinationEntitiesControl1
            // 
            resources.ApplyResources(this.reportsDestinationEntitiesControl1, "reportsDestinationEntitiesControl1");
            this.reportsDestinationEntitiesControl1.Name = "reportsDestinationEntitiesControl1";
            // 
            // areaPortPickerControl1
            // 
            resources.ApplyResources(this.areaPortPickerControl1, "areaPortPickerControl1");
            this.areaPortPickerControl1.BackColor = Color.Transparent;
            this.areaPortPickerControl1.LevelsCount = 2;
            this.areaPortPickerControl1.Name = "areaPortPickerControl1";
            this.areaPortPickerControl1.ShowTitle = false;
            this.areaPortPickerControl1.Title = "Selecção de Porto";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.BackColor = Color.Transparent;
            this.label3.ForeColor = Color.White;
            this.label3.Name = "label3";
            // 
            // dtpLandingEnd
            // 
            resources.ApplyResources(this.dtpLandingEnd, "dtpLandingEnd");
            this.dtpLandingEnd.Format = DateTimePickerFormat.Custom;
            this.dtpLandingEnd.Name = "dtpLandingEnd";
            // 
            // LandingOperationWizardForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.None;
            this.Name = "LandingOperationWizardForm";
            this.Load += new EventHandler(this.FishLandingOperationWizardForm_Load);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.genericWizPage1.ResumeLayout(false);
            this.genericWizPage2.ResumeLayout(false);
            this.genericWizPage2.PerformLayout();
            this.mTabControl.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.genericWizPage3.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.genericWizPage4.ResumeLayout(false);
            this.genericWizPage4.PerformLayout();
            this.tabPage5.ResumeLayout(false);
            this.tabPage5.PerformLayout();
            this.genericWizPage5.ResumeLayout(false);
            this.genericWizPage5.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
