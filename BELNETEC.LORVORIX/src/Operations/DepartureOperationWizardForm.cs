/*
 * Runs a multi-page wizard that either creates a departure operation or edits one passed in, then
 * fills that operation's report data from the pages. Load seeds the controls from the managers
 * (current port, trip area, vessel activities, stock). When an operation is given, Load then
 * overwrites those values with the operation's stored data. Next and Finish both run Validate
 * first, and it checks only the tab now shown. Finish copies control values into the report, saves
 * a changed master name and address to settings, may show a confirmation dialog, updates the
 * trip's relevant area, and then hands off to the base wizard.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using BELNETEC.LORVORIX.UIControls;
using BELNETEC.LORVORIX.Business;
using BELNETEC.LORVORIX.Model;
using BELNETEC.LORVORIX.Properties;
using BELNETEC.LORVORIX.Protocol.Model;
using System.Drawing;
using BELNETEC.LORVORIX.Protocol.Model.Base;
using GALBEVIK.LORVORIX.Protocol.Utilities;
using GALBEVIK.LORVORIX.Protocol.Serialization;

namespace BELNETEC.LORVORIX.Operations
{
    public class DepartureOperationWizardForm : GenericWizardForm
    {
        /// <summary>
        /// Null for a new departure until Finish creates it, so Operation returns null before a
        /// successful Finish in that mode.
        /// </summary>
        DepartureOperation mOperation;
        /// <summary>
        /// Holds the logged user's Address, not the DisplayAddress shown in txMasterAddress; Finish
        /// writes this value to the report, not the text box contents.
        /// </summary>
        string mAddress;

        #region Properties

        public DepartureOperation Operation
        {
            get { return mOperation; }
        }

        /// <summary>
        /// Inverse of the checkbox; the preview dialog in Finish can change the checkbox, so read
        /// this after the wizard ends.
        /// </summary>
        public bool SendReportNow
        {
            get { return !ckDontSendReportNow.Checked; }
        }

        #endregion


        public DepartureOperationWizardForm()
            : base()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Edit mode: the operation's data is loaded into the controls by the Load handler, not
        /// here.
        /// </summary>
        public DepartureOperationWizardForm(DepartureOperation operation)
            : this()
        {
            this.mOperation = operation;
        }

        private void DepartureWizardForm_Load(object sender, EventArgs e)
        {
            // Returns early in design mode so the designer can render the form without the runtime
            // setup below.
            if (Utils.IsInDesingMode(this))
                return;

            this.buttonAdvanceMode.Visible = false;

            // Warns when no gear is on board; only an explicit Yes keeps the form open, so both No
            // and Cancel close it.
            if (FishingGearManager.GearOnBoard.Count < 1 &&
                MessageBox.Show(
                    this,
                    Resources.NoGearOnBoardConfigured + ". " + Resources.ReallyContinue,
                    BELNETEC.LORVORIX.Properties.Resources.AppName,
                    MessageBoxButtons.YesNoCancel,
                    MessageBoxIcon.Warning,
                    MessageBoxDefaultButton.Button2)
                != DialogResult.Yes)
                Close();

            WriteUserDataToForm();


            if (NavigationManager.Instance.CurrentPort != null)
                this.areaPortPickerControl1.SelectedPort = NavigationManager.Instance.CurrentPort;

            // Defaults to UTC now; edit mode replaces it further down.
            this.dtpOperation.Value = DateTime.UtcNow;

            this.fishZonePickerControl1.SelectArea(TripManager.CurrentTrip.RelevantArea);

            this.cbAntecipatedActivity.DataSource = TripManager.VesselActivities;
            // Preselects position 4 of the bound list, so the list must hold at least five entries
            // or the assignment throws.
            this.cbAntecipatedActivity.SelectedIndex = 4;

            // Hides the panel holding specieListControl1, leaving only the species selector
            // visible.
            this.splitContainer1.Panel2Collapsed = true;

            this.specieSelectControl1.SetSpecies(OperationsManager.GetStock(false), true, false, false);


            // Caps the typed length with a value derived from the serializer's bit-width
            // constants, so the texts match what the report encoding accepts.
            this.txMasterName.MaxLength = Converter.MaxValue(ReportSerializer.ENCODING_MASTER_NAME_MAXCHARS_BITS);
            this.txMasterAddress.MaxLength = Converter.MaxValue(ReportSerializer.ENCODING_MASTER_ADDRESS_MAXCHARS_BITS);

        

            if (mOperation != null)
            {
                this.dtpOperation.Value = mOperation.OperationData.DepartureDateTime;
                // The trip's opening departure shows its own stored initial species. Any other
                // departure shows stock computed with this operation's ID, with its stored initial
                // species passed as the second argument.
                if (OperationsManager.GetCurrentTripBeginDepartureOperation() == mOperation)
                {
                    this.specieSelectControl1.SetSpecies(mOperation.OperationData.InitialSpecies, true,false,false);
                }
                else
                {
                    this.specieSelectControl1.SetSpecies(
                    OperationsManager.GetStock(0, mOperation.ID, false),
                   mOperation.OperationData.InitialSpecies,false,false);
                }

                
                this.areaPortPickerControl1.SelectedPort = mOperation.OperationData.DeparturePort;
             
             
                this.cbAntecipatedActivity.SelectedItem = TripManager.GetVesselActivity(mOperation.OperationData.VesselActivity.ID);

                this.dtpOperation.Value = mOperation.OperationData.DepartureDateTime;

                this.reportsDestinationEntitiesControl1.SelectedDestinationEntities = mOperation.OperationData.ReportDestinationEntities;
               
             
                // Locked while editing, so an existing operation keeps the destinations it was
                // created with.
                this.reportsDestinationEntitiesControl1.Enabled = false;
            }
        }


        /// <summary>
        /// Checks only the currently selected tab, so each page is validated when the user leaves
        /// it with Next, and Finish validates just the page shown. Returns false after a warning or
        /// when the user declines a confirmation. For example, on tabPage4 with zero species
        /// selected, answering No keeps the wizard on that page.
        /// </summary>
        private bool Validate()
        {
            if (this.mTabControl.SelectedTab == this.tabPage1)
            {
                if (!reportsDestinationEntitiesControl1.Validate())
                    return false;
            }

            if (this.mTabControl.SelectedTab == this.tabPage2)
            {
                if (areaPortPickerControl1.SelectedPort == null)
                {
                    MessageBox.Show(
                        this,
                        Resources.MustSelectPort,
                        Resources.AppName,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning,
                        MessageBoxDefaultButton.Button1);
                    return false;
                }

                if (cbAntecipatedActivity.SelectedItem == null)
                {
                    MessageBox.Show(
                       this,
                       Resources.MustSelectActivity,
                       Resources.AppName,
                       MessageBoxButtons.OK,
                       MessageBoxIcon.Warning,
                       MessageBoxDefaultButton.Button1);
                    return false;
                }
            }

            if (this.mTabControl.SelectedTab == this.tabPage3)
            {
                if (fishZonePickerControl1.SelectedRelevantArea == null)
                {
                    MessageBox.Show(
                        this,
                        Resources.MustSelectArea,
                        Resources.AppName,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning,
                        MessageBoxDefaultButton.Button1);
                    return false;
                }

            }


            if (this.mTabControl.SelectedTab == this.tabPage4)
            {
                if (!specieSelectControl1.Validate())
                    return false;

                if (specieSelectControl1.GetSelectedSpeciesCount() == 0)
                {
                    if (MessageBox.Show(
                        this,
                        Resources.ConfirmNoSpecies,
                        Resources.AppName,
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Warning,
                        MessageBoxDefaultButton.Button1)
                        != DialogResult.Yes)
                        return false;
                }
            }

            if (this.mTabControl.SelectedTab == this.tabPage5)
            {

                if (String.IsNullOrEmpty(txMasterName.Text))
                {
                    MessageBox.Show(
                        this,
                        Resources.MustFillMasterName,
                        Resources.AppName,
                        MessageBoxButtons.OK,
                        MessageBoxIcon.Warning,
                        MessageBoxDefaultButton.Button1);
                    return false;
                }

                if (String.IsNullOrEmpty(txMasterAddress.Text))
                {
                    MessageBox.Show(
                       this,
                       Resources.MustFillMasterAddress,
                       Resources.AppName,
                       MessageBoxButtons.OK,
                       MessageBoxIcon.Warning,
                       MessageBoxDefaultButton.Button1);
                    return false;
                }

            }

            if (this.mTabControl.SelectedTab == this.tabPage6)
            {
                if (ckDontSendReportNow.Checked)
                {
                    if (MessageBox.Show(
                        this,
                        Resources.ReallyDontSendRepNow,
                        Resources.AppName,
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Warning,
                        MessageBoxDefaultButton.Button1)
                        != DialogResult.Yes)
                        return false;
                }
            }


            return true;
        }


        /// <summary>
        /// Refills master name and address from the logged user. It runs at load and again after
        /// the user management dialog closes, so edits made there show up.
        /// </summary>
        private void WriteUserDataToForm()
        {
            txMasterName.Text = UserManager.LoggedUser.UserName;
            txMasterAddress.Text = UserManager.LoggedUser.DisplayAddress;
            mAddress = UserManager.LoggedUser.Address;
        }

  
        private void linkUserManagement_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            new UserManagementForm().ShowDialog(this);
            WriteUserDataToForm();
        }

        #region Events Handlers

        /// <summary>
        /// Advances only when the current page passes Validate.
        /// </summary>
        protected override void Next()
        {
            if (this.Validate())
                base.Next();
        }


        /// <summary>
        /// Validates the last page and builds or updates the operation from every page's controls.
        /// It returns without finishing if validation fails or the preview is not confirmed.
        /// </summary>
        protected override void Finish()
        {
            if (!Validate())
                return;
                 
            // A new operation starts Finished; an existing one passed to the constructor is edited
            // in place, so the caller's object is changed even if it later discards the result.
            if (this.mOperation == null)
            {
                mOperation = new DepartureOperation();
                mOperation.OperationData = new DepartureReport();
                mOperation.StateEnum = StockOperationStateEnum.Finished;

            }

            this.mOperation.OperationData.DepartureDateTime = this.dtpOperation.Value;

            mOperation.OperationData.InitialSpecies = this.specieSelectControl1.GetSelectedSpecies();

            mOperation.OperationData.DeparturePort = this.areaPortPickerControl1.SelectedPort;

            // Gear comes from the manager at finish time, not from any wizard page.
            this.mOperation.OperationData.FishingGearOnBoard = FishingGearManager.GearOnBoard;

            // MasterName is written only when it differs from the last value saved in settings.
            // When they are equal, the report keeps whatever MasterName it already held, which is
            // null for a newly created operation. The setting is saved immediately.
            if (Settings.Default.LastReportSentMasterName != txMasterName.Text)
            {
                this.mOperation.OperationData.MasterName = txMasterName.Text;
                Settings.Default.LastReportSentMasterName = txMasterName.Text;
                Settings.Default.Save();
            }

            
            // Same rule as the name, compared against mAddress: an unchanged address leaves the
            // report's MasterAddress as it was.
            if (Settings.Default.LastReportSentMasterAddress != mAddress)
            {
                this.mOperation.OperationData.MasterAddress = mAddress;
                Settings.Default.LastReportSentMasterAddress = mAddress;
                Settings.Default.Save();
            }

            // The cast relies on the items being VesselActivity objects, as bound from
            // TripManager.VesselActivities in Load.
            this.mOperation.OperationData.VesselActivity = (VesselActivity)this.cbAntecipatedActivity.SelectedItem;

            this.mOperation.OperationData.DepartureDateTime = this.dtpOperation.Value;

            this.mOperation.OperationData.ReportDestinationEntities = this.reportsDestinationEntitiesControl1.SelectedDestinationEntities;
           

            // The preview can cancel: any result but OK returns with the wizard open, though the
            // operation data above is already written. On OK, the dialog's SendReport choice
            // replaces the checkbox state that SendReportNow reads.
            if (!ckDontPreview.Checked)
            {
                OperationConfirmationForm fm = new OperationConfirmationForm(true, this.mOperation.OperationData,true, ckDontSendReportNow.Checked);
                if (fm.ShowDialog() != DialogResult.OK)
                    return;
                ckDontSendReportNow.Checked = !fm.SendReport;
            }

            // Set only after the preview is accepted or skipped, so a cancelled preview leaves the
            // trip's area unchanged.
            TripManager.CurrentTrip.RelevantArea = fishZonePickerControl1.SelectedRelevantArea;

            base.Finish();
        }

        #endregion

        #region Designer

        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Releases the designer's component container before the base form disposes its controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the four tab pages this form adds and places controls inside the inherited tab
        /// and wizard pages. The SetChildIndex calls each move a page to index 0, from last to
        /// first, which leaves the tabs ordered tabPage1 through tabPage6. Validate's checks follow
        /// that order.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DepartureOperationWizardForm));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.specieSelectControl1 = new BELNETEC.LORVORIX.Operations.SpecieSelectControl();
            this.specieListControl1 = new BELNETEC.LORVORIX.Operations.SpecieListControl();
            this.label5 = new System.Windows.Forms.Label();
            this.dtpOperation = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.cbAntecipatedActivity = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.genericWizPage3 = new BELNETEC.LORVORIX.UIControls.GenericWizPage();
            this.fishZonePickerControl1 = new BELNETEC.LORVORIX.UIControls.RelevantAreaPickerControl();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.genericWizPage4 = new BELNETEC.LORVORIX.UIControls.GenericWizPage();
            this.linkUserManagement = new System.Windows.Forms.LinkLabel();
            this.label2 = new System.Windows.Forms.Label();
            this.txMasterAddress = new System.Windows.Forms.TextBox();
            this.txMasterName = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.genericWizPage5 = new BELNETEC.LORVORIX.UIControls.GenericWizPage();
            this.ckDontPreview = new System.Windows.Forms.CheckBox();
            this.ckDontSendReportNow = new System.Windows.Forms.CheckBox();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.genericWizPage6 = new BELNETEC.LORVORIX.UIControls.GenericWizPage();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.reportsDestinationEntitiesControl1 = new BELNETEC.LORVORIX.UIControls.ReportsDestinationEntitiesControl();
            this.areaPortPickerControl1 = new BELNETEC.LORVORIX.UIControls.AreaPortPickerControl();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.genericWizPage1.SuspendLayout();
            this.genericWizPage2.SuspendLayout();
            this.mTabControl.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.genericWizPage3.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.genericWizPage4.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.genericWizPage5.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.genericWizPage6.SuspendLayout();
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
            this.genericWizPage1.Controls.Add(this.label7);
            this.genericWizPage1.Controls.Add(this.reportsDestinationEntitiesControl1);
            resources.ApplyResources(this.genericWizPage1, "genericWizPage1");
            // 
            // genericWizPage2
            // 
            this.genericWizPage2.Controls.Add(this.label4);
            this.genericWizPage2.Controls.Add(this.label1);
            this.genericWizPage2.Controls.Add(this.label5);
            this.genericWizPage2.Controls.Add(this.cbAntecipatedActivity);
            this.genericWizPage2.Controls.Add(this.areaPortPickerControl1);
            this.genericWizPage2.Controls.Add(this.dtpOperation);
            resources.ApplyResources(this.genericWizPage2, "genericWizPage2");
            // 
            // mTabControl
            // 
            this.mTabControl.Controls.Add(this.tabPage3);
            this.mTabControl.Controls.Add(this.tabPage4);
            this.mTabControl.Controls.Add(this.tabPage5);
            this.mTabControl.Controls.Add(this.tabPage6);
            resources.ApplyResources(this.mTabControl, "mTabControl");
            this.mTabControl.Controls.SetChildIndex(this.tabPage6, 0);
            this.mTabControl.Controls.SetChildIndex(this.tabPage5, 0);
            this.mTabControl.Controls.SetChildIndex(this.tabPage4, 0);
            this.mTabControl.Controls.SetChildIndex(this.tabPage3, 0);
            this.mTabControl.Controls.SetChildIndex(this.tabPage2, 0);
            this.mTabControl.Controls.SetChildIndex(this.tabPage1, 0);
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.specieSelectControl1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.specieListControl1);
            // 
            // specieSelectControl1
            // 
            resources.ApplyResources(this.specieSelectControl1, "specieSelectControl1");
            this.specieSelectControl1.ForeColor = System.Drawing.Color.Black;
            this.specieSelectControl1.Name = "specieSelectControl1";
            this.specieSelectControl1.ShowBaitColumn = true;
            this.specieSelectControl1.ShowFAOGearTypeColumn = true;
            // 
            // specieListControl1
            // 
            resources.ApplyResources(this.specieListControl1, "specieListControl1");
            this.specieListControl1.ForeColor = System.Drawing.Color.Black;
            this.specieListControl1.LinkColor = System.Drawing.Color.White;
            this.specieListControl1.Name = "specieListControl1";
            this.specieListControl1.ReadOnly = false;
            this.specieListControl1.ShowBaitColumn = true;
            this.specieListControl1.ShowFishingGearColumn = false;
            this.specieListControl1.ShowNumberOfFishColumn = true;
            this.specieListControl1.WeightHeaderSize = 60;
            this.specieListControl1.WeightHeaderText = "Peso [Kg]";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Name = "label5";
            // 
            // dtpOperation
            // 
            resources.ApplyResources(this.dtpOperation, "dtpOperation");
            this.dtpOperation.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpOperation.Name = "dtpOperation";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Name = "label4";
            // 
            // cbAntecipatedActivity
            // 
            this.cbAntecipatedActivity.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.cbAntecipatedActivity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbAntecipatedActivity, "cbAntecipatedActivity");
            this.cbAntecipatedActivity.FormattingEnabled = true;
            this.cbAntecipatedActivity.Name = "cbAntecipatedActivity";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Name = "label1";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.genericWizPage3);
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // genericWizPage3
            // 
            resources.ApplyResources(this.genericWizPage3, "genericWizPage3");
            this.genericWizPage3.BackColor = System.Drawing.Color.Transparent;
            this.genericWizPage3.Controls.Add(this.fishZonePickerControl1);
            this.genericWizPage3.Name = "genericWizPage3";
            // 
            // fishZonePickerControl1
            // 
            this.fishZonePickerControl1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.fishZonePickerControl1, "fishZonePickerControl1");
            this.fishZonePickerControl1.Name = "fishZonePickerControl1";
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.genericWizPage4);
            resources.ApplyResources(this.tabPage5, "tabPage5");
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // genericWizPage4
            // 
            resources.ApplyResources(this.genericWizPage4, "genericWizPage4");
            this.genericWizPage4.BackColor = System.Drawing.Color.Transparent;
            this.genericWizPage4.Controls.Add(this.linkUserManagement);
            this.genericWizPage4.Controls.Add(this.label2);
            this.genericWizPage4.Controls.Add(this.txMasterAddress);
            this.genericWizPage4.Controls.Add(this.txMasterName);
            this.genericWizPage4.Controls.Add(this.label6);
            this.genericWizPage4.Name = "genericWizPage4";
            // 
            // linkUserManagement
            // 
            resources.ApplyResources(this.linkUserManagement, "linkUserManagement");
            this.linkUserManagement.LinkColor = System.Drawing.Color.White;
            this.linkUserManagement.Name = "linkUserManagement";
            this.linkUserManagement.TabStop = true;
            this.linkUserManagement.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkUserManagement_LinkClicked);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Name = "label2";
            // 
            // txMasterAddress
            // 
            this.txMasterAddress.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.txMasterAddress, "txMasterAddress");
            this.txMasterAddress.Name = "txMasterAddress";
            this.txMasterAddress.ReadOnly = true;
            // 
            // txMasterName
            // 
            this.txMasterName.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.txMasterName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.txMasterName, "txMasterName");
            this.txMasterName.Name = "txMasterName";
            this.txMasterName.ReadOnly = true;
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.ForeColor = System.Drawing.Color.White;
            this.label6.Name = "label6";
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.genericWizPage5);
            resources.ApplyResources(this.tabPage6, "tabPage6");
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // genericWizPage5
            // 
            resources.ApplyResources(this.genericWizPage5, "genericWizPage5");
            this.genericWizPage5.BackColor = System.Drawing.Color.Transparent;
            this.genericWizPage5.Controls.Add(this.ckDontPreview);
            this.genericWizPage5.Controls.Add(this.ckDontSendReportNow);
            this.genericWizPage5.Name = "genericWizPage5";
            // 
            // ckDontPreview
            // 
            resources.ApplyResources(this.ckDontPreview, "ckDontPreview");
            this.ckDontPreview.BackColor = System.Drawing.Color.Transparent;
            this.ckDontPreview.Name = "ckDontPreview";
            this.ckDontPreview.UseVisualStyleBackColor = false;
            // 
            // ckDontSendReportNow
            // 
            resources.ApplyResources(this.ckDontSendReportNow, "ckDontSendReportNow");
            this.ckDontSendReportNow.Name = "ckDontSendReportNow";
            this.ckDontSendReportNow.UseVisualStyleBackColor = true;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.genericWizPage6);
            resources.ApplyResources(this.tabPage4, "tabPage4");
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // genericWizPage6
            // 
            resources.ApplyResources(this.genericWizPage6, "genericWizPage6");
            this.genericWizPage6.BackColor = System.Drawing.Color.Transparent;
            this.genericWizPage6.Controls.Add(this.splitContainer1);
            this.genericWizPage6.Controls.Add(this.label8);
            this.genericWizPage6.Name = "genericWizPage6";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.ForeColor = System.Drawing.Color.White;
            this.label8.Name = "label8";
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label7, "label7");
            this.label7.ForeColor = System.Drawing.Color.White;
            this.label7.Name = "label7";
            // 
            // reportsDestinationEntitiesControl1
            // 
            resources.ApplyResources(this.reportsDestinationEntitiesControl1, "reportsDestinationEntitiesControl1");
            this.reportsDestinationEntitiesControl1.Name = "reportsDestinationEntitiesControl1";
            // 
            // areaPortPickerControl1
            // 
            this.areaPortPickerControl1.BackColor = System.Drawing.Color.Transparent;
            this.areaPortPickerControl1.LevelsCount = 2;
            resources.ApplyResources(this.areaPortPickerControl1, "areaPortPickerControl1");
            this.areaPortPickerControl1.Name = "areaPortPickerControl1";
            this.areaPortPickerControl1.ShowTitle = false;
            this.areaPortPickerControl1.Title = "Selecção de Porto";
            // 
            // DepartureOperationWizardForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DepartureOperationWizardForm";
            this.Load += new System.EventHandler(this.DepartureWizardForm_Load);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.genericWizPage1.ResumeLayout(false);
            this.genericWizPage2.ResumeLayout(false);
            this.genericWizPage2.PerformLayout();
            this.mTabControl.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.genericWizPage3.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            this.tabPage5.PerformLayout();
            this.genericWizPage4.ResumeLayout(false);
            this.genericWizPage4.PerformLayout();
            this.tabPage6.ResumeLayout(false);
            this.tabPage6.PerformLayout();
            this.genericWizPage5.ResumeLayout(false);
            this.genericWizPage5.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.genericWizPage6.ResumeLayout(false);
            this.genericWizPage6.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Designer-created controls. tabPage1, tabPage2, genericWizPage1, genericWizPage2 and
        /// mTabControl are not declared here and come from the base wizard form.
        /// </summary>
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.DateTimePicker dtpOperation;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cbAntecipatedActivity;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TabPage tabPage3;
        private GenericWizPage genericWizPage3;
        private RelevantAreaPickerControl fishZonePickerControl1;
        private System.Windows.Forms.TabPage tabPage5;
        private GenericWizPage genericWizPage4;
        private System.Windows.Forms.TabPage tabPage6;
        private GenericWizPage genericWizPage5;
        private System.Windows.Forms.TabPage tabPage4;
        private GenericWizPage genericWizPage6;
        private System.Windows.Forms.LinkLabel linkUserManagement;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txMasterAddress;
        private System.Windows.Forms.TextBox txMasterName;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private ReportsDestinationEntitiesControl reportsDestinationEntitiesControl1;
        private System.Windows.Forms.CheckBox ckDontPreview;
        private System.Windows.Forms.CheckBox ckDontSendReportNow;
        private AreaPortPickerControl areaPortPickerControl1;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.SplitContainer splitContainer1;
        /// <summary>
        /// Finish reads this control's selection as the report's initial species, and Validate
        /// checks it on tabPage4.
        /// </summary>
        private SpecieSelectControl specieSelectControl1;
        /// <summary>
        /// Sits in Panel2, which Load collapses, and this form's code never reads it.
        /// </summary>
        private SpecieListControl specieListControl1;

        #endregion
         
    }
}
