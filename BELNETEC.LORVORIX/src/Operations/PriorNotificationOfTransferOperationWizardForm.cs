/*
 * Collects a prior notification of transfer across five wizard tab pages: destination entities,
 * estimated position and time, tug boat details, species, and send options. Each Next or Finish
 * first validates only the tab currently shown. Load fills the controls from an operation passed
 * to the constructor, if there is one. Finish copies the control values back into that operation,
 * or into a new one, optionally shows a confirmation dialog, then hands over to the base finisher.
 * The caller reads the result through Operation and SendReportNow.
 */
#region

using System;
using System.ComponentModel;
using System.Windows.Forms;
using BELNETEC.LORVORIX.Model;
using BELNETEC.LORVORIX.Protocol.Model;
using BELNETEC.LORVORIX.UIControls;
using GALBEVIK.LORVORIX.Protocol.Serialization;
using BELNETEC.LORVORIX.Operations;
using BELNETEC.LORVORIX.Business;

#endregion

namespace BELNETEC.LORVORIX.Operations
{
    /// <summary>
    /// Summary description for PriorNotificationOfTransferOperationWizardForm.
    /// </summary>
    public class PriorNotificationOfTransferOperationWizardForm : GenericWizardForm
    {
        #region Members

        /// <summary>
        /// Null when the parameterless constructor was used, until Finish creates an operation. Set
        /// either by the constructor or by Finish.
        /// </summary>
        private PriorNotificationOfTransferOperation mOperation;

        #endregion

        #region Properties

        /// <summary>
        /// Gives the edited or newly created operation. It is still null if no operation was passed
        /// in and Finish never got past validation.
        /// </summary>
        public PriorNotificationOfTransferOperation Operation
        {
            get { return mOperation; }
        }

        /// <summary>
        /// Inverts the checkbox. When a preview was shown, Finish has already written the dialog's
        /// send choice back into this checkbox.
        /// </summary>
        public bool SendReportNow => !ckDontSendReportNow.Checked;

        #endregion

        #region Constructors and Destructors

        public PriorNotificationOfTransferOperationWizardForm()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Chains to this() so InitializeComponent builds the controls before the operation is
        /// stored; Load later reads both.
        /// </summary>
        public PriorNotificationOfTransferOperationWizardForm(PriorNotificationOfTransferOperation operation)
            : this()
        {
            mOperation = operation;
        }

        #endregion

        private void PriorNotificationOfTransferOperationWizardForm_Load(object sender, EventArgs e)
        {
            // Returns early while the designer hosts the form, so no stock or operation data is
            // loaded there.
            if (Utils.IsInDesingMode(this))
                return;

            // Fills the species grid from the current stock. When an operation exists, the species
            // are loaded again further down from the operation's own list.
            specieLandingControl1.SetSpecies(OperationsManager.GetStock(), OperationsManager.GetStock(), false);

            // Set the values
            if (mOperation != null)
            {
                // Destination entities are reached through the Report type, so OperationData is
                // cast. The cast throws InvalidCastException if OperationData is not a Report.
                reportsDestinationEntitiesControl1.SelectedDestinationEntities =
                    ((Report) mOperation.OperationData).ReportDestinationEntities;

                latitudeLongitudeControl1.Latitude = mOperation.OperationData.EstimatedOperationLatLongTime.LatitudeDegrees;
                latitudeLongitudeControl1.Longitude = mOperation.OperationData.EstimatedOperationLatLongTime.LongitudeDegrees;
                dtpEntryDate.Value = mOperation.OperationData.EstimatedOperationLatLongTime.TimeUTC;

                textBoxTugBoatName.Text = mOperation.OperationData.TugBoatName;
                textBoxTugBoatICCAT.Text = mOperation.OperationData.TugBoatICCAT;
                textBoxCagesTowed.Text = mOperation.OperationData.NumberOfCagesTowed.ToString();

                specieLandingControl1.SetSpecies(mOperation.Species, mOperation.Species, false);
            }
        }

        private bool Validate()
        {
            // The stock check runs on every call, whichever tab is selected, and names the first
            // offending species in the warning.
            if (OperationsManager.TestNegativeQuantityStock(out var specie))
            {
                MessageBox.Show(
                    this,
                    string.Format(Properties.Resources.CannotPerformOpBecauseSpecieWasRemoved, specie.ToString()),
                    Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning,
                    MessageBoxDefaultButton.Button1);
                return false;
            }

            // mTabControl, tabPage1 and tabPage2 are not declared in this non-partial class, so
            // they come from GenericWizardForm. Only pages 3 to 5 are added in
            // InitializeComponent.
            if (mTabControl.SelectedTab == tabPage1)
            {
                if (!reportsDestinationEntitiesControl1.Validate())
                    return false;

                // Passes the chosen destinations to the species control so the species page works
                // with them. This runs only when the first page validates.
                specieLandingControl1.SetDestinationEntities(reportsDestinationEntitiesControl1.SelectedDestinationEntities);
            }

            if (mTabControl.SelectedTab == tabPage2)
            {
                // Null checks come before the range check, so a blank field gets its own message
                // instead of the generic coordinates one.
                if (latitudeLongitudeControl1.IsLatitudeNull)
                {
                    MessageBox.Show(this, Properties.Resources.InvalidLatitude, Properties.Resources.AppName,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return false;
                }

                if (latitudeLongitudeControl1.IsLongitudeNull)
                {
                    MessageBox.Show(this, Properties.Resources.InvalidLongitude, Properties.Resources.AppName,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return false;
                }

                if (!latitudeLongitudeControl1.Validate())
                {
                    MessageBox.Show(this, Properties.Resources.InvalidCoordenates, Properties.Resources.AppName,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return false;
                }
            }

            if (mTabControl.SelectedTab == tabPage3)
            {
                // The length limits are the bit widths the report serializer uses, so the text
                // must fit its encoded field.
                if (!Utils.StringFieldValidate(textBoxTugBoatName.Text, labelTBName.Text,
                    ReportSerializer.ENCODING_VESSEL_NAME_STRING_LENGTH_BITS))
                    return false;

                if (!Utils.StringFieldValidate(textBoxTugBoatICCAT.Text, labelTBICCAT.Text,
                    ReportSerializer.ENCODING_ICCAT_NUMBER_STRING_LENGTH_BITS))
                    return false;

                // This is the only check on the cages text before Finish converts it with
                // int.Parse.
                if (!Utils.IntFieldValidate(textBoxCagesTowed.Text, labelCagesTowed.Text,
                    ReportSerializer.ENCODING_CAGES_TOWED_BITS))
                    return false;
            }

            if (mTabControl.SelectedTab == tabPage4)
            {
                if (!specieLandingControl1.Validate())
                    return false;
                // An empty selection is rejected even when the species control itself validates.
                if (specieLandingControl1.GetSelectedSpecies().Count == 0)
                {
                    MessageBox.Show(this, Properties.Resources.MustSelectAtLastOneSpecie, Properties.Resources.AppName,
                        MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return false;
                }
            }

            if (mTabControl.SelectedTab == tabPage5)
            {
                // Choosing not to send now needs an explicit Yes. Any other answer keeps the user
                // on this page.
                if (ckDontSendReportNow.Checked
                    && MessageBox.Show(this, Properties.Resources.ReallyDontSendRepNow, Properties.Resources.AppName,
                        MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) !=
                    DialogResult.Yes)
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Advances only if the current page passes validation, so a page cannot be left with
        /// invalid input through Next.
        /// </summary>
        protected override void Next()
        {
            if (Validate())
                base.Next();
        }

        /// <summary>
        /// Validate checks only the selected tab here. The other pages are covered only by the
        /// checks run when Next left them.
        /// </summary>
        protected override void Finish()
        {
            if (!Validate())
                return;

            if (mOperation == null)
            {
                // Create a new operation
                mOperation = new PriorNotificationOfTransferOperation();

                // The report object is created before any of its fields are assigned further down.
                mOperation.OperationData = new PriorNotificationOfTransferReport();
                // Only a newly created operation is given the Finished state. An operation passed
                // in keeps its existing state and has only its data overwritten.
                mOperation.StateEnum = StockOperationStateEnum.Finished;
            }

            // Copy obtained data
            mOperation.OperationData.EstimatedOperationLatLongTime = new LatLongTime();
            // A fresh LatLongTime replaces any earlier position, so no old coordinates carry over.
            mOperation.OperationData.EstimatedOperationLatLongTime.LatitudeDegrees = latitudeLongitudeControl1.Latitude;
            mOperation.OperationData.EstimatedOperationLatLongTime.LongitudeDegrees = latitudeLongitudeControl1.Longitude;
            mOperation.OperationData.EstimatedOperationLatLongTime.TimeUTC = dtpEntryDate.Value;
            mOperation.OperationData.TugBoatName = textBoxTugBoatName.Text;
            mOperation.OperationData.TugBoatICCAT = textBoxTugBoatICCAT.Text;
            // int.Parse throws FormatException or OverflowException if the text is not a valid
            // int.
            mOperation.OperationData.NumberOfCagesTowed = int.Parse(textBoxCagesTowed.Text);

            // Replaces the operation's species with the current grid selection. An existing
            // operation therefore loses species left unselected.
            mOperation.Species = specieLandingControl1.GetSelectedSpecies();
            ((Report) mOperation.OperationData).ReportDestinationEntities = reportsDestinationEntitiesControl1.SelectedDestinationEntities;

            // By this point the operation already holds the new data. Cancelling the preview
            // returns without base.Finish, but those values stay in mOperation.
            if (!ckDontPreview.Checked)
            {
                // Show the confirmation
                OperationConfirmationForm form =
                    new OperationConfirmationForm(true, mOperation.OperationData, true, ckDontSendReportNow.Checked);
                // The dialog receives the current don't-send flag. Any result other than OK leaves
                // the wizard open.
                if (form.ShowDialog() != DialogResult.OK)
                    return;

                // Stores the dialog's send choice back into the checkbox, so SendReportNow reports
                // what was confirmed in the preview.
                ckDontSendReportNow.Checked = !form.SendReport;
            }

            // Call the GenericWizard finisher
            base.Finish();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit Dispose, not from the finalizer
            // path.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources =
                new System.ComponentModel.ComponentResourceManager(typeof(PriorNotificationOfTransferOperationWizardForm));
            this.label2 = new System.Windows.Forms.Label();
            this.reportsDestinationEntitiesControl1 = new BELNETEC.LORVORIX.UIControls.ReportsDestinationEntitiesControl();
            this.dtpEntryDate = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.latitudeLongitudeControl1 = new BELNETEC.LORVORIX.UIControls.LatitudeLongitudeControl();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.genericWizPage3 = new BELNETEC.LORVORIX.UIControls.GenericWizPage();
            this.labelCagesTowed = new System.Windows.Forms.Label();
            this.textBoxCagesTowed = new System.Windows.Forms.TextBox();
            this.labelTBName = new System.Windows.Forms.Label();
            this.textBoxTugBoatICCAT = new System.Windows.Forms.TextBox();
            this.labelTBICCAT = new System.Windows.Forms.Label();
            this.textBoxTugBoatName = new System.Windows.Forms.TextBox();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.genericWizPage4 = new BELNETEC.LORVORIX.UIControls.GenericWizPage();
            this.specieLandingControl1 = new BELNETEC.LORVORIX.Operations.SpecieLandingControl();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.genericWizPage5 = new BELNETEC.LORVORIX.UIControls.GenericWizPage();
            this.ckDontPreview = new System.Windows.Forms.CheckBox();
            this.ckDontSendReportNow = new System.Windows.Forms.CheckBox();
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
            // genericWizPage1
            // 
            this.genericWizPage1.Controls.Add(this.label2);
            this.genericWizPage1.Controls.Add(this.reportsDestinationEntitiesControl1);
            resources.ApplyResources(this.genericWizPage1, "genericWizPage1");
            // 
            // genericWizPage2
            // 
            this.genericWizPage2.Controls.Add(this.dtpEntryDate);
            this.genericWizPage2.Controls.Add(this.label1);
            this.genericWizPage2.Controls.Add(this.label3);
            this.genericWizPage2.Controls.Add(this.latitudeLongitudeControl1);
            resources.ApplyResources(this.genericWizPage2, "genericWizPage2");
            // 
            // mTabControl
            // 
            this.mTabControl.Controls.Add(this.tabPage3);
            this.mTabControl.Controls.Add(this.tabPage4);
            this.mTabControl.Controls.Add(this.tabPage5);
            resources.ApplyResources(this.mTabControl, "mTabControl");
            this.mTabControl.Controls.SetChildIndex(this.tabPage5, 0);
            this.mTabControl.Controls.SetChildIndex(this.tabPage4, 0);
            this.mTabControl.Controls.SetChildIndex(this.tabPage3, 0);
            this.mTabControl.Controls.SetChildIndex(this.tabPage2, 0);
            this.mTabControl.Controls.SetChildIndex(this.tabPage1, 0);
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Name = "label2";
            // 
            // reportsDestinationEntitiesControl1
            // 
            resources.ApplyResources(this.reportsDestinationEntitiesControl1, "reportsDestinationEntitiesControl1");
            this.reportsDestinationEntitiesControl1.Name = "reportsDestinationEntitiesControl1";
            // 
            // dtpEntryDate
            // 
            resources.ApplyResources(this.dtpEntryDate, "dtpEntryDate");
            this.dtpEntryDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpEntryDate.Name = "dtpEntryDate";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // latitudeLongitudeControl1
            // 
            this.latitudeLongitudeControl1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.latitudeLongitudeControl1, "latitudeLongitudeControl1");
            this.latitudeLongitudeControl1.Name = "latitudeLongitudeControl1";
            this.latitudeLongitudeControl1.WasChangedByUser = false;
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
            this.genericWizPage3.Controls.Add(this.labelCagesTowed);
            this.genericWizPage3.Controls.Add(this.textBoxCagesTowed);
            this.genericWizPage3.Controls.Add(this.labelTBName);
            this.genericWizPage3.Controls.Add(this.textBoxTugBoatICCAT);
            this.genericWizPage3.Controls.Add(this.labelTBICCAT);
            this.genericWizPage3.Controls.Add(this.textBoxTugBoatName);
            this.genericWizPage3.Name = "genericWizPage3";
            // 
            // labelCagesTowed
            // 
            resources.ApplyResources(this.labelCagesTowed, "labelCagesTowed");
            this.labelCagesTowed.Name = "labelCagesTowed";
            // 
            // textBoxCagesTowed
            // 
            resources.ApplyResources(this.textBoxCagesTowed, "textBoxCagesTowed");
            this.textBoxCagesTowed.Name = "textBoxCagesTowed";
            // 
            // labelTBName
            // 
            resources.ApplyResources(this.labelTBName, "labelTBName");
            this.labelTBName.Name = "labelTBName";
            // 
            // textBoxTugBoatICCAT
            // 
            resources.ApplyResources(this.textBoxTugBoatICCAT, "textBoxTugBoatICCAT");
            this.textBoxTugBoatICCAT.Name = "textBoxTugBoatICCAT";
            // 
            // labelTBICCAT
            // 
            resources.ApplyResources(this.labelTBICCAT, "labelTBICCAT");
            this.labelTBICCAT.Name = "labelTBICCAT";
            // 
            // textBoxTugBoatName
            // 
            resources.ApplyResources(this.textBoxTugBoatName, "textBoxTugBoatName");
            this.textBoxTugBoatName.Name = "textBoxTugBoatName";
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.genericWizPage4);
            resources.ApplyResources(this.tabPage4, "tabPage4");
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // genericWizPage4
            // 
            resources.ApplyResources(this.genericWizPage4, "genericWizPage4");
            this.genericWizPage4.BackColor = System.Drawing.Color.Transparent;
            this.genericWizPage4.Controls.Add(this.specieLandingControl1);
            this.genericWizPage4.Name = "genericWizPage4";
            // 
            // specieLandingControl1
            // 
            resources.ApplyResources(this.specieLandingControl1, "specieLandingControl1");
            this.specieLandingControl1.ForeColor = System.Drawing.Color.Black;
            this.specieLandingControl1.LandingColumnHeaderText = "Deliver";
            this.specieLandingControl1.LinkColor = System.Drawing.Color.White;
            this.specieLandingControl1.Name = "specieLandingControl1";
            this.specieLandingControl1.ShowFAOGearTypeColumn = false;
            this.specieLandingControl1.WeightLandedHeaderText = "Delivered Weight [kg]";
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.genericWizPage5);
            resources.ApplyResources(this.tabPage5, "tabPage5");
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.UseVisualStyleBackColor = true;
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
            // PriorNotificationOfTransferOperationWizardForm
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "PriorNotificationOfTransferOperationWizardForm";
            this.Load += new System.EventHandler(this.PriorNotificationOfTransferOperationWizardForm_Load);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.genericWizPage1.ResumeLayout(false);
            this.genericWizPage2.ResumeLayout(false);
            this.genericWizPage2.PerformLayout();
            this.mTabControl.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.genericWizPage3.ResumeLayout(false);
            this.genericWizPage3.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.genericWizPage4.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            this.tabPage5.PerformLayout();
            this.genericWizPage5.ResumeLayout(false);
            this.genericWizPage5.PerformLayout();
            this.ResumeLayout(false);
        }
        /// <summary>
        /// Disposed in Dispose when not null.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label label2;
        private ReportsDestinationEntitiesControl reportsDestinationEntitiesControl1;
        private System.Windows.Forms.DateTimePicker dtpEntryDate;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private LatitudeLongitudeControl latitudeLongitudeControl1;
        private System.Windows.Forms.TabPage tabPage3;
        private GenericWizPage genericWizPage3;
        private System.Windows.Forms.Label labelTBName;
        private System.Windows.Forms.Label labelTBICCAT;
        private System.Windows.Forms.TextBox textBoxTugBoatName;
        private System.Windows.Forms.Label labelCagesTowed;
        private System.Windows.Forms.TextBox textBoxTugBoatICCAT;
        private System.Windows.Forms.TabPage tabPage4;
        private GenericWizPage genericWizPage4;
        /// <summary>
        /// Shows the stock species on Load, then the operation's species, and supplies the
        /// selection that Finish stores.
        /// </summary>
        private SpecieLandingControl specieLandingControl1;
        private System.Windows.Forms.TabPage tabPage5;
        private GenericWizPage genericWizPage5;
        private System.Windows.Forms.CheckBox ckDontPreview;
        /// <summary>
        /// Read by SendReportNow, by the last-page confirmation in Validate, and by Finish, which
        /// may overwrite it after the preview.
        /// </summary>
        private System.Windows.Forms.CheckBox ckDontSendReportNow;
        private System.Windows.Forms.TextBox textBoxCagesTowed;

        #endregion
    }
}
