/*
 * A Windows Forms dialog that edits a trip and the operation recorded at its departure. Load
 * starts the trip and operations managers, then fills the controls from the trip and the
 * operation's species. OK validates the input, writes the control values back onto the trip, then
 * copies the departure date, port and activity into the operation data wherever they differ,
 * raising a change flag. The species link opens a nested dialog whose edits are kept or reloaded
 * away. After an OK result the caller reads the trip, the operation and that flag through the
 * three properties.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TestProject;
using BELNETEC.LORVORIX.Properties;
using System.ComponentModel;
using BELNETEC.LORVORIX.Protocol.Model;
using BELNETEC.LORVORIX.Business;
using BELNETEC.LORVORIX.UIControls;
using BELNETEC.LORVORIX.Model;

namespace BELNETEC.LORVORIX
{
    public class TripDataForm : System.Windows.Forms.Form
    {
        private Trip mTrip;
        private DepartureOperation mOperation;
        /// <summary>
        /// Set by the OK handler or by a species dialog that reports changes, and never cleared
        /// inside this form, so it holds once any edit was seen.
        /// </summary>
        private bool mTripBeginOperationHasChanges;
        private IContainer components;
        private GradientPanel gradientPanel1;
        private Button buttonOk;
        private ComboBox cbAntecipatedActivity;
        private Label label1;
        private TextBox textBoxTripName;
        private Label label3;
        private Label label4;
        private Label label5;
        private DateTimePicker dtpOperation;
        private RelevantAreaPickerControl fishZonePickerControl1;
        private Label label2;
        private ReportsDestinationEntitiesControl reportsDestinationEntitiesControl1;
        private Button btCancel;
        private Label label6;
        private ListView listViewSpecies;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader5;
        private ColumnHeader columnHeader6;
        private LinkLabel linkEditInitialSpecies;
        private Label label7;
        private Panel panel1;
        private AreaPortPickerControl portDeparture;
        private AreaPortPickerControl portArrival;

        public Trip Trip
        {
            get { return mTrip; }
        }

        public bool TripBeginOperationHasChanges
        {
            get { return mTripBeginOperationHasChanges; }
        }

        public DepartureOperation TripBeginOperation
        {
            get { return mOperation; }
        }

        /// <summary>
        /// Only keeps the references; the controls are filled in the Load handler, not here.
        /// </summary>
        public TripDataForm(Trip trip, DepartureOperation tripBeginOperation)
        {
            InitializeComponent();
            mTrip = trip;
            mOperation = tripBeginOperation;
        }

        private void TripDataForm_Load(object sender, EventArgs e)
        {
            // A failed initialization only shows an error, and loading goes on with the same
            // steps.
            if (!TripManager.Initialize())
                MessageBox.Show(this, Resources.ErrorStartingTripsManager, Resources.AppName,
                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            if (!OperationsManager.Initialize())
                MessageBox.Show(this, Resources.ErrorStartingRegistriesManager, Resources.AppName,
                    MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);

            // The list is bound before SelectedItem is set below, so the trip's activity can be
            // matched against the loaded items.
            cbAntecipatedActivity.DataSource = TripManager.VesselActivities;


            dtpOperation.Value = mTrip.DepartureDate;

            portDeparture.SelectedPort = mTrip.DeparturePort;
            portArrival.SelectedPort = mTrip.ArrivalPort;

            cbAntecipatedActivity.SelectedItem = mTrip.VesselActivity;
            textBoxTripName.Text = mTrip.Name;

            reportsDestinationEntitiesControl1.SelectedDestinationEntities =
                mTrip.ReportDestinationEntities;

            fishZonePickerControl1.SelectArea(mTrip.RelevantArea);

            // The species grid comes from the operation, not the trip.
            BELNETEC.LORVORIX.Operations.SpecieCatchControl.FillCatchList(listViewSpecies, mOperation.Species);
        }

        /// <summary>
        /// Checks run in a fixed order and the first failure returns false. The name is trimmed
        /// before its length is counted, so "  ab " becomes "ab", length 2, and is rejected. The
        /// arrival port is never checked, and the reports control's failure returns false with no
        /// message here.
        /// </summary>
        private bool Validate()
        {
            if (textBoxTripName.Text.Trim().Length < 3)
            {
                MessageBox.Show(this, Resources.TripNameMustHaveSpecNumberOfChars, Resources.AppName,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return false;
            }
            if (portDeparture.SelectedPort == null)
            {
                MessageBox.Show(this, Resources.MustSelectDeparturePort, Resources.AppName,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return false;
            }
            if (cbAntecipatedActivity.SelectedItem == null)
            {
                MessageBox.Show(this, Resources.MustSelectActivity, Resources.AppName,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return false;
            }
            if (!reportsDestinationEntitiesControl1.Validate())
                return false;

            if (fishZonePickerControl1.SelectedRelevantArea == null)
            {
                MessageBox.Show(this, Resources.MustSelectArea, Resources.AppName,
                    MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return false;
            }

            return true;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            if (!Validate())
                return;

            // The trip is updated first so the comparisons below test the operation against the
            // newly chosen values.
            mTrip.DepartureDate = dtpOperation.Value;

            mTrip.DeparturePort = portDeparture.SelectedPort;
            mTrip.ArrivalPort = portArrival.SelectedPort;

            mTrip.VesselActivity = (VesselActivity)cbAntecipatedActivity.SelectedItem;
            mTrip.Name = textBoxTripName.Text.Trim();

            mTrip.ReportDestinationEntities =
                reportsDestinationEntitiesControl1.SelectedDestinationEntities;
            mTrip.RelevantArea = fishZonePickerControl1.SelectedRelevantArea;

            // Port and activity are compared by ID, so a different object with the same ID counts
            // as unchanged. Validate has already ruled out a null departure port and activity.
            if (mOperation.OperationData.DepartureDateTime != mTrip.DepartureDate)
            {
                mTripBeginOperationHasChanges = true;
                mOperation.OperationData.DepartureDateTime = mTrip.DepartureDate;
            }
            if (mOperation.OperationData.DeparturePort.ID != mTrip.DeparturePort.ID)
            {
                mTripBeginOperationHasChanges = true;
                mOperation.OperationData.DeparturePort = mTrip.DeparturePort;
            }
            if (mOperation.OperationData.VesselActivity.ID != mTrip.VesselActivity.ID)
            {
                mTripBeginOperationHasChanges = true;
                mOperation.OperationData.VesselActivity = mTrip.VesselActivity;
            }

            // Cleared on every accepted edit, without touching the change flag.
            mOperation.OperationData.MasterName = null;
            mOperation.OperationData.MasterAddress = null;

            // The result is set before Close so ShowDialog returns OK; the cancel button gets
            // Cancel from its own DialogResult setting.
            DialogResult = System.Windows.Forms.DialogResult.OK;
            Close();
        }

        /// <summary>
        /// The nested dialog works directly on mOperation.Species.
        /// </summary>
        private void linkEditInitialSpecies_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            BELNETEC.LORVORIX.Operations.SpecieCatchForm formSpecies = new BELNETEC.LORVORIX.Operations.SpecieCatchForm(
                Resources.FishOnBoardOnTripStart,
                Resources.AddFishOnBoard,
                Resources.FishOnBoard,
                mOperation.Species);

            if (formSpecies.ShowDialog() != DialogResult.OK)
            {
                // Any result other than OK reloads the operation so that the nested dialog's edits
                // are dropped; a failed reload shows the trips-manager error text.
                if (!OperationsManager.ReloadOperation(mOperation))
                    MessageBox.Show(this, Resources.ErrorStartingTripsManager, Resources.AppName,
                        MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
            else
                mTripBeginOperationHasChanges |= formSpecies.HasChanges;

            // Refilled on both paths, so the grid shows the kept or reloaded species.
            BELNETEC.LORVORIX.Operations.SpecieCatchControl.FillCatchList(listViewSpecies, mOperation.Species);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out the controls from the form's resources. Only the Load event, the OK
        /// button's Click and the link's LinkClicked are wired to handlers here.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TripDataForm));
            this.gradientPanel1 = new GradientPanel();
            this.portArrival = new AreaPortPickerControl();
            this.portDeparture = new AreaPortPickerControl();
            this.panel1 = new Panel();
            this.label7 = new Label();
            this.linkEditInitialSpecies = new LinkLabel();
            this.label6 = new Label();
            this.listViewSpecies = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.columnHeader3 = new ColumnHeader();
            this.columnHeader4 = new ColumnHeader();
            this.columnHeader5 = new ColumnHeader();
            this.columnHeader6 = new ColumnHeader();
            this.btCancel = new Button();
            this.label2 = new Label();
            this.reportsDestinationEntitiesControl1 = new ReportsDestinationEntitiesControl();
            this.fishZonePickerControl1 = new RelevantAreaPickerControl();
            this.cbAntecipatedActivity = new ComboBox();
            this.label1 = new Label();
            this.textBoxTripName = new TextBox();
            this.label3 = new Label();
            this.label4 = new Label();
            this.label5 = new Label();
            this.dtpOperation = new DateTimePicker();
            this.buttonOk = new Button();
            this.gradientPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.Controls.Add(this.portArrival);
            this.gradientPanel1.Controls.Add(this.portDeparture);
            this.gradientPanel1.Controls.Add(this.panel1);
            this.gradientPanel1.Controls.Add(this.label7);
            this.gradientPanel1.Controls.Add(this.linkEditInitialSpecies);
            this.gradientPanel1.Controls.Add(this.label6);
            this.gradientPanel1.Controls.Add(this.listViewSpecies);
            this.gradientPanel1.Controls.Add(this.btCancel);
            this.gradientPanel1.Controls.Add(this.label2);
            this.gradientPanel1.Controls.Add(this.reportsDestinationEntitiesControl1);
            this.gradientPanel1.Controls.Add(this.fishZonePickerControl1);
            this.gradientPanel1.Controls.Add(this.cbAntecipatedActivity);
            this.gradientPanel1.Controls.Add(this.label1);
            this.gradientPanel1.Controls.Add(this.textBoxTripName);
            this.gradientPanel1.Controls.Add(this.label3);
            this.gradientPanel1.Controls.Add(this.label4);
            this.gradientPanel1.Controls.Add(this.label5);
            this.gradientPanel1.Controls.Add(this.dtpOperation);
            this.gradientPanel1.Controls.Add(this.buttonOk);
            resources.ApplyResources(this.gradientPanel1, "gradientPanel1");
            this.gradientPanel1.Name = "gradientPanel1";
            // 
            // portArrival
            // 
            this.portArrival.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.portArrival, "portArrival");
            this.portArrival.LevelsCount = 2;
            this.portArrival.Name = "portArrival";
            this.portArrival.ShowTitle = false;
            this.portArrival.Title = "Selecção de Porto";
            // 
            // portDeparture
            // 
            this.portDeparture.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.portDeparture, "portDeparture");
            this.portDeparture.LevelsCount = 2;
            this.portDeparture.Name = "portDeparture";
            this.portDeparture.ShowTitle = false;
            this.portDeparture.Title = "Selecção de Porto";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // label7
            // 
            this.label7.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label7, "label7");
            this.label7.ForeColor = System.Drawing.Color.Black;
            this.label7.Name = "label7";
            // 
            // linkEditInitialSpecies
            // 
            resources.ApplyResources(this.linkEditInitialSpecies, "linkEditInitialSpecies");
            this.linkEditInitialSpecies.BackColor = System.Drawing.Color.Transparent;
            this.linkEditInitialSpecies.Name = "linkEditInitialSpecies";
            this.linkEditInitialSpecies.TabStop = true;
            this.linkEditInitialSpecies.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkEditInitialSpecies_LinkClicked);
            // 
            // label6
            // 
            this.label6.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label6, "label6");
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Name = "label6";
            // 
            // listViewSpecies
            // 
            this.listViewSpecies.Activation = ItemActivation.OneClick;
            this.listViewSpecies.AllowColumnReorder = true;
            resources.ApplyResources(this.listViewSpecies, "listViewSpecies");
            this.listViewSpecies.Columns.AddRange(new ColumnHeader[] {
                this.columnHeader1,
                this.columnHeader2,
                this.columnHeader3,
                this.columnHeader4,
                this.columnHeader5,
                this.columnHeader6});
            this.listViewSpecies.FullRowSelect = true;
            this.listViewSpecies.GridLines = true;
            this.listViewSpecies.HideSelection = false;
            this.listViewSpecies.MultiSelect = false;
            this.listViewSpecies.Name = "listViewSpecies";
            this.listViewSpecies.ShowGroups = false;
            this.listViewSpecies.UseCompatibleStateImageBehavior = false;
            this.listViewSpecies.View = View.Details;
            // 
            // columnHeader1..6
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            resources.ApplyResources(this.columnHeader3, "columnHeader3");
            resources.ApplyResources(this.columnHeader4, "columnHeader4");
            resources.ApplyResources(this.columnHeader5, "columnHeader5");
            resources.ApplyResources(this.columnHeader6, "columnHeader6");
            // 
            // btCancel
            // 
            resources.ApplyResources(this.btCancel, "btCancel");
            this.btCancel.BackColor = System.Drawing.Color.Transparent;
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Image = Resources.delete2;
            this.btCancel.Name = "btCancel";
            this.btCancel.UseVisualStyleBackColor = false;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Name = "label2";
            // 
            // reportsDestinationEntitiesControl1
            // 
            resources.ApplyResources(this.reportsDestinationEntitiesControl1, "reportsDestinationEntitiesControl1");
            this.reportsDestinationEntitiesControl1.Name = "reportsDestinationEntitiesControl1";
            // 
            // fishZonePickerControl1
            // 
            this.fishZonePickerControl1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.fishZonePickerControl1, "fishZonePickerControl1");
            this.fishZonePickerControl1.Name = "fishZonePickerControl1";
            // 
            // cbAntecipatedActivity
            // 
            this.cbAntecipatedActivity.AccessibleRole = AccessibleRole.None;
            this.cbAntecipatedActivity.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbAntecipatedActivity, "cbAntecipatedActivity");
            this.cbAntecipatedActivity.FormattingEnabled = true;
            this.cbAntecipatedActivity.Name = "cbAntecipatedActivity";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Name = "label1";
            // 
            // textBoxTripName
            // 
            this.textBoxTripName.BorderStyle = BorderStyle.FixedSingle;
            resources.ApplyResources(this.textBoxTripName, "textBoxTripName");
            this.textBoxTripName.ForeColor = System.Drawing.Color.Black;
            this.textBoxTripName.Name = "textBoxTripName";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.ForeColor = System.Drawing.Color.Black;
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Name = "label4";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Name = "label5";
            // 
            // dtpOperation
            // 
            resources.ApplyResources(this.dtpOperation, "dtpOperation");
            this.dtpOperation.Format = DateTimePickerFormat.Custom;
            this.dtpOperation.Name = "dtpOperation";
            // 
            // buttonOk
            // 
            resources.ApplyResources(this.buttonOk, "buttonOk");
            this.buttonOk.BackColor = System.Drawing.Color.Transparent;
            this.buttonOk.Image = Resources.check2;
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.UseVisualStyleBackColor = false;
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            // 
            // TripDataForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this.gradientPanel1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TripDataForm";
            this.Load += new EventHandler(this.TripDataForm_Load);
            this.gradientPanel1.ResumeLayout(false);
            this.gradientPanel1.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
