/*
 * A wizard dialog that creates a new discard operation or edits an existing one. The Load handler
 * fills the destination, position/time and species pages, either from the current GPS fix and
 * stock for a new operation or from the operation passed in. Next and Finish both run Validate,
 * which checks only the page on screen. Finish copies the controls into the operation and can show
 * a confirmation preview, whose send choice is written back into the "don't send now" checkbox.
 * The caller then reads Operation and SendReportNow.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BELNETEC.LORVORIX.Business;
using BELNETEC.LORVORIX.Protocol.Model;
using Specie = BELNETEC.LORVORIX.Protocol.Model.Specie;
using BELNETEC.LORVORIX.UIControls;
using BELNETEC.LORVORIX.Properties;

namespace BELNETEC.LORVORIX.Operations
{
    public class DiscardOperationWizardForm : GenericWizardForm
    {
        /// <summary>
        /// Null means a new operation is being created; it is set by the editing constructor or the
        /// Operation setter, and otherwise Finish creates it.
        /// </summary>
        private BELNETEC.LORVORIX.Model.DiscardOperation mOperation;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabPage tabPage3;
        private BELNETEC.LORVORIX.UIControls.GenericWizPage genericWizPage3;
        private System.Windows.Forms.Label label2;
        private BELNETEC.LORVORIX.UIControls.ReportsDestinationEntitiesControl reportsDestinationEntitiesControl1;
        private System.Windows.Forms.TabPage tabPage4;
        private BELNETEC.LORVORIX.UIControls.GenericWizPage genericWizPage4;
        private System.Windows.Forms.CheckBox ckDontPreview;
        private System.Windows.Forms.CheckBox ckDontSendReportNow;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private SpecieSelectControl specieSelectControl1;
        private SpecieListControl specieListControl1;
        private BELNETEC.LORVORIX.UIControls.LORVORIXDateTimeLatLongControl lorvorixDateTimeLatLongControl1;

        public BELNETEC.LORVORIX.Model.DiscardOperation Operation
        {
            get { return mOperation; }
            set { mOperation = value; }
        }

        /// <summary>
        /// Inverted from the "don't send now" checkbox. When the preview is shown, Finish
        /// overwrites that checkbox with the preview's choice, so this reflects the final decision.
        /// </summary>
        public bool SendReportNow
        {
            get { return !this.ckDontSendReportNow.Checked; }
        }

        public DiscardOperationWizardForm()
        {
            InitializeComponent();
        }
        
        /// <summary>
        /// Initialize the Dialog with a DiscardOperation this can be initialized with a previously
        /// created DiscardOperation to be editable
        /// </summary>
        /// <param name="operation"></param>
        public DiscardOperationWizardForm(BELNETEC.LORVORIX.Model.DiscardOperation operation)
        {
            InitializeComponent();
            mOperation = operation;
        }

        /// <summary>
        /// Runs only at run time, not in the designer. Either branch leaves the four pages filled,
        /// but only a new operation takes the current UTC time and GPS fix.
        /// </summary>
        private void FishDiscardOperationWizardForm_Load(object sender, EventArgs e)
        {
            if (Utils.IsInDesingMode(this))
                return;

            // A manager that fails to initialize only triggers an error message, and loading
            // carries on.
            if (!OperationsManager.Initialize())
                MessageBox.Show(this, Resources.ErrorInitFishingDiariesRegisters,
                    Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);

            if (!FishingGearManager.Initialize())
                MessageBox.Show(this, Resources.ErrorStartingFishingGearManager,
                   Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);

            // Collapsing Panel2 hides the species list, so page 3 shows only the selection
            // control.
            this.buttonAdvanceMode.Visible = false;
            splitContainer1.Panel2Collapsed = true;

            if (mOperation == null)
            {
                this.lorvorixDateTimeLatLongControl1.DateTime = DateTime.Now.ToUniversalTime();
                // With no GPS report, latitude and longitude keep their defaults, and the null
                // checks in Validate then stop the position page.
                if (NavigationManager.Instance.CurrentGPSReport != null)
                {
                    this.lorvorixDateTimeLatLongControl1.Latitude = NavigationManager.Instance.CurrentGPSReport.latitude;
                    this.lorvorixDateTimeLatLongControl1.Longitude = NavigationManager.Instance.CurrentGPSReport.longitude;
                }
                this.specieSelectControl1.SetSpecies(OperationsManager.GetStock(), false, true, false);
            }
            else
            {
                // Unlike the new-operation branch, this passes the operation's existing species to
                // the selection control.
                this.specieSelectControl1.SetSpecies(OperationsManager.GetStock(0), mOperation.Species, true, false);

                this.lorvorixDateTimeLatLongControl1.SetLatLonTime(mOperation.OperationData.OperationLatLongTime);

                // OperationData must be a Report for this cast; new operations get a DiscardReport
                // in Finish.
                reportsDestinationEntitiesControl1.SelectedDestinationEntities =
                    ((Report)mOperation.OperationData).ReportDestinationEntities;

                // Destinations are shown but cannot be changed once the operation exists.
                reportsDestinationEntitiesControl1.Enabled = false;
            }
        }

        /// <summary>
        /// Checks only the currently selected tab and returns true for any other tab. Each check
        /// stops at the first failure. On page 2, for example, a missing latitude is reported
        /// before longitude is looked at.
        /// </summary>
        private bool Validate()
        {
            if (this.mTabControl.SelectedTab == tabPage1)
            {
                if (!reportsDestinationEntitiesControl1.Validate())
                    return false;
            }

            if (this.mTabControl.SelectedTab == this.tabPage2)
            {
                if (this.lorvorixDateTimeLatLongControl1.IsLatitudeNull)
                {
                    MessageBox.Show(this, Resources.InvalidLatitude,
                        Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    return false;
                }

                if (this.lorvorixDateTimeLatLongControl1.IsLongitudeNull)
                {
                    MessageBox.Show(this, Resources.InvalidLongitude,
                        Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    return false;
                }

                if (!this.lorvorixDateTimeLatLongControl1.Validate())
                    return false;
            }

            if (this.mTabControl.SelectedTab == this.tabPage3)
            {
                if (!this.specieSelectControl1.Validate())
                    return false;

                if (specieSelectControl1.GetSelectedSpeciesCount() == 0)
                {
                    MessageBox.Show(this, Resources.MustSelectAtLastOneSpecie,
                        Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    return false;
                }
            }

            if (this.mTabControl.SelectedTab == this.tabPage4)
            {
                // Choosing not to send needs a Yes confirmation; any other answer keeps the user
                // on the last page.
                if (this.ckDontSendReportNow.Checked && MessageBox.Show(this, Resources.ReallyDontSendRepNow,
                        Resources.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                    return false;
            }
            return true;
        }

        protected override void Next()
        {
            if (Validate())
                base.Next();
        }

        /// <summary>
        /// Validate runs against the selected page, normally the last one, so earlier pages rely on
        /// having passed through Next.
        /// </summary>
        protected override void Finish()
        {
            if (!Validate())
                return;

            // A new operation starts as Finished, with a DiscardReport as its data.
            if (mOperation == null)
            {
                mOperation = new BELNETEC.LORVORIX.Model.DiscardOperation();
                mOperation.OperationData = new BELNETEC.LORVORIX.Protocol.Model.DiscardReport();
                mOperation.StateEnum = BELNETEC.LORVORIX.Model.StockOperationStateEnum.Finished;
            }

            // These assignments also overwrite the position, species and destinations of an
            // existing operation.
            mOperation.OperationData.OperationLatLongTime = lorvorixDateTimeLatLongControl1.GetLatLonTime();
            mOperation.Species = specieSelectControl1.GetSelectedSpecies();

            ((Report)mOperation.OperationData).ReportDestinationEntities = reportsDestinationEntitiesControl1.SelectedDestinationEntities;

            // If the preview is cancelled, Finish returns and the wizard stays open.
            if (!ckDontPreview.Checked)
            {
                OperationConfirmationForm confirmationForm = new OperationConfirmationForm(true, this.mOperation.OperationData,
                     true, this.ckDontSendReportNow.Checked);

                if (confirmationForm.ShowDialog() != DialogResult.OK)
                    return;
                // The preview's send choice is stored back into the checkbox that SendReportNow
                // reads.
                ckDontSendReportNow.Checked = !confirmationForm.SendReport;
            }

            base.Finish();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds pages 3 and 4 and adds them to the inherited tab control. Each page is then moved
        /// to index 0 in reverse order, which leaves pages 1 to 4 in sequence. Species selection
        /// and the species list go in the two panels of the split container. The Load handler is
        /// wired at the end.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DiscardOperationWizardForm));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.specieSelectControl1 = new BELNETEC.LORVORIX.Operations.SpecieSelectControl();
            this.specieListControl1 = new BELNETEC.LORVORIX.Operations.SpecieListControl();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.genericWizPage3 = new BELNETEC.LORVORIX.UIControls.GenericWizPage();
            this.label4 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.reportsDestinationEntitiesControl1 = new BELNETEC.LORVORIX.UIControls.ReportsDestinationEntitiesControl();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.genericWizPage4 = new BELNETEC.LORVORIX.UIControls.GenericWizPage();
            this.ckDontPreview = new System.Windows.Forms.CheckBox();
            this.ckDontSendReportNow = new System.Windows.Forms.CheckBox();
            this.lorvorixDateTimeLatLongControl1 = new BELNETEC.LORVORIX.UIControls.LORVORIXDateTimeLatLongControl();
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
            this.tabPage4.SuspendLayout();
            this.genericWizPage4.SuspendLayout();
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
            this.genericWizPage1.Controls.Add(this.label2);
            this.genericWizPage1.Controls.Add(this.reportsDestinationEntitiesControl1);
            resources.ApplyResources(this.genericWizPage1, "genericWizPage1");
            // 
            // genericWizPage2
            // 
            this.genericWizPage2.Controls.Add(this.lorvorixDateTimeLatLongControl1);
            resources.ApplyResources(this.genericWizPage2, "genericWizPage2");
            // 
            // mTabControl
            // 
            this.mTabControl.Controls.Add(this.tabPage3);
            this.mTabControl.Controls.Add(this.tabPage4);
            resources.ApplyResources(this.mTabControl, "mTabControl");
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
            this.specieSelectControl1.ShowFAOGearTypeColumn = true;
            // 
            // specieListControl1
            // 
            resources.ApplyResources(this.specieListControl1, "specieListControl1");
            this.specieListControl1.ForeColor = System.Drawing.Color.Black;
            this.specieListControl1.LinkColor = System.Drawing.Color.White;
            this.specieListControl1.Name = "specieListControl1";
            this.specieListControl1.ReadOnly = false;
            this.specieListControl1.ShowNumberOfFishColumn = true;
            this.specieListControl1.WeightHeaderSize = 60;
            this.specieListControl1.WeightHeaderText = "Peso [Kg]";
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
            this.genericWizPage3.Controls.Add(this.splitContainer1);
            this.genericWizPage3.Controls.Add(this.label4);
            this.genericWizPage3.Name = "genericWizPage3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Name = "label4";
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
            this.genericWizPage4.Controls.Add(this.ckDontPreview);
            this.genericWizPage4.Controls.Add(this.ckDontSendReportNow);
            this.genericWizPage4.Name = "genericWizPage4";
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
            // lorvorixDateTimeLatLongControl1
            // 
            this.lorvorixDateTimeLatLongControl1.DateTime = new System.DateTime(2013, 4, 29, 18, 32, 3, 110);
            this.lorvorixDateTimeLatLongControl1.DateTimeTicks = null;
            resources.ApplyResources(this.lorvorixDateTimeLatLongControl1, "lorvorixDateTimeLatLongControl1");
            this.lorvorixDateTimeLatLongControl1.Name = "lorvorixDateTimeLatLongControl1";
            this.lorvorixDateTimeLatLongControl1.WasLatLonChangedByUser = false;
            // 
            // DiscardOperationWizardForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "DiscardOperationWizardForm";
            this.Load += new System.EventHandler(this.FishDiscardOperationWizardForm_Load);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.genericWizPage1.ResumeLayout(false);
            this.genericWizPage2.ResumeLayout(false);
            this.mTabControl.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.genericWizPage3.ResumeLayout(false);
            this.genericWizPage3.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.genericWizPage4.ResumeLayout(false);
            this.genericWizPage4.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
