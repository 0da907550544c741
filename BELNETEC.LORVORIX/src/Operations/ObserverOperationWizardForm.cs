/*
 * Runs a tabbed wizard that collects an observer report: recipients, relevant area, gear,
 * processing type and directed species, catch, discards, undersize fish, general remarks, and
 * preview or send options. On Load it starts the operations and fishing-gear managers, binds the
 * combo boxes and caps text lengths. It fills in the logged user's name and, when an existing
 * operation was supplied, copies its OperationData into the controls. Next and Finish both call
 * Validate, which checks only the tab on screen. Finish builds or updates the operation from every
 * control, may show a confirmation dialog, and then hands over to the base wizard. The result is
 * exposed through Operation and SendReportNow.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using BELNETEC.LORVORIX.Model;
using BELNETEC.LORVORIX.Business;
using BELNETEC.LORVORIX.UIControls;
using BELNETEC.LORVORIX.Properties;
using BELNETEC.LORVORIX.DataAccess.DataMappers;

#endregion

namespace BELNETEC.LORVORIX.Operations
{
    /// <summary>
    /// tabPage1, tabPage2, genericWizPage1, genericWizPage2, mTabControl and buttonAdvanceMode are
    /// used but not declared here, so they come from GenericWizardForm; this class adds the
    /// remaining pages and places its controls onto the two inherited pages.
    /// </summary>
    public class ObserverOperationWizardForm : GenericWizardForm
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TabPage tabPage5;
        private System.Windows.Forms.Label label2;
        private BELNETEC.LORVORIX.UIControls.ReportsDestinationEntitiesControl reportsDestinationEntitiesControl1;
        private System.Windows.Forms.TabPage tabPage9;
        private BELNETEC.LORVORIX.UIControls.GenericWizPage genericWizPage9;
        private System.Windows.Forms.CheckBox ckDontPreview;
        private System.Windows.Forms.CheckBox ckDontSendReportNow;
        private System.Windows.Forms.TabPage tabPage4;
        private BELNETEC.LORVORIX.UIControls.GenericWizPage genericWizPage4;
        private BELNETEC.LORVORIX.UIControls.GenericWizPage genericWizPage3;
        private SpecieListControl specieDiscardControl;
        private SpecieCatchControl specieCatchControl1;
        private BELNETEC.LORVORIX.UIControls.RelevantAreaPickerControl fishZonePickerControl1;
        private System.Windows.Forms.TabPage tabPage6;
        private BELNETEC.LORVORIX.UIControls.GenericWizPage genericWizPage5;
        private SpecieListControl specieUndersizeControl;
        private System.Windows.Forms.TabPage tabPage3;
        private BELNETEC.LORVORIX.UIControls.GenericWizPage genericWizPage6;
        private SpecieFAOTypeListSelectControl specieFAOTypeListSelectControl1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cbFishingGear;
        private System.Windows.Forms.LinkLabel linkManageFishingGears;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox cbBasicFishProcessingType;
        private System.Windows.Forms.TabPage tabPage7;
        private BELNETEC.LORVORIX.UIControls.GenericWizPage genericWizPage7;
        private System.Windows.Forms.CheckBox ckLogBookApproved;
        private System.Windows.Forms.CheckBox ckReportsApproved;
        private System.Windows.Forms.CheckBox ckHasApparentInfringements;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txFreeText;
        private System.Windows.Forms.TextBox txObserverName;

        #region Custom Code

        /// <summary>
        /// A null value means a new operation is being created, and Finish then creates it. A
        /// non-null value means an existing operation is being edited. The value must be set before
        /// Load fires, because only Load copies it into the controls.
        /// </summary>
        private Model.ObserverOperation mOperation;

        public Model.ObserverOperation Operation
        {
            get { return this.mOperation; }
            set { this.mOperation = value; }
        }

        /// <summary>
        /// This reads the checkbox at the moment it is called. Finish may overwrite the checkbox
        /// with the confirmation dialog's choice, so the value is final only after Finish has run.
        /// </summary>
        public bool SendReportNow => !ckDontSendReportNow.Checked;

        public ObserverOperationWizardForm()
        {
            //
            // Required for Windows Form Designer support
            //
            this.InitializeComponent();
        }

        /// <summary>
        /// This constructor only stores the operation. Its data is copied into the controls in
        /// Load, after the combo boxes are bound, so that the selections can match bound items.
        /// </summary>
        public ObserverOperationWizardForm(Model.ObserverOperation operation)
        {
            //
            // Required for Windows Form Designer support
            //
            this.InitializeComponent();

            this.mOperation = operation;
        }

        private void FishObserverOperationWizardForm_Load(object sender, EventArgs e)
        {
            // Returning early keeps the designer from starting managers, querying mappers or
            // reading the logged user.
            if (Utils.IsInDesingMode(this))
                return;

            // A failed initialisation only shows an error. Loading continues, so the later
            // bindings may work with whatever state the manager is left in.
            if (!OperationsManager.Initialize())
            {
                MessageBox.Show                   (this, 
                                                   BELNETEC.LORVORIX.Properties.Resources.ErrorInitFishingDiariesRegisters,
                                                   BELNETEC.LORVORIX.Properties.Resources.AppName,                                                     
                                                   MessageBoxButtons.OK,
                                                   MessageBoxIcon.Error,
                                                   MessageBoxDefaultButton.Button1);
            }

	        if (!FishingGearManager.Initialize())
	        {
                MessageBox.Show(this,
                                BELNETEC.LORVORIX.Properties.Resources.ErrorStartingFishingGearManager,
                                BELNETEC.LORVORIX.Properties.Resources.AppName,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error,
                                MessageBoxDefaultButton.Button1);
	        }

            this.buttonAdvanceMode.Visible = false;
            
            // Both species-list controls are created with the same three flags before SetSpecies
            // may be called on them further down.
            specieDiscardControl.Create(false, false, false);
            specieUndersizeControl.Create(false, false, false);

            // Fishing Gear
            this.cbFishingGear.DataSource = FishingGearManager.GearOnBoard;
            // Binding a DataSource makes a ComboBox select its first item. Clearing the selection
            // forces an explicit choice, and Validate on tabPage3 rejects a null selection.
            this.cbFishingGear.SelectedItem = null;

			// Basic fishing treatments
            this.cbBasicFishProcessingType.DataSource =
				BasicFishProcessingTypesMapper.Instance.LoadAll();
            this.cbBasicFishProcessingType.SelectedItem = null;

            // Both text boxes take their MaxLength from Converter.MaxValue applied to the report
            // serializer's bit-width constants for these two fields.
            this.txObserverName.MaxLength = GALBEVIK.LORVORIX.Protocol.Utilities.Converter.MaxValue(GALBEVIK.LORVORIX.Protocol.Serialization.ReportSerializer.ENCODING_MASTER_NAME_MAXCHARS_BITS);
            this.txFreeText.MaxLength = GALBEVIK.LORVORIX.Protocol.Utilities.Converter.MaxValue(GALBEVIK.LORVORIX.Protocol.Serialization.ReportSerializer.ENCODING_FREE_TEXT_MAXCHARS_BITS);


            // Dados por omissão (preenchidos do utilizador logado)
            this.txObserverName.Text = UserManager.LoggedUser.UserName;
            


            if (this.mOperation != null)
            {
                if (this.mOperation != null)
                {
                    fishZonePickerControl1.SelectArea(mOperation.OperationData.RelevantArea);
                    this.specieCatchControl1.SetSpecies(mOperation.OperationData.CapturedSpecies);
                    this.specieDiscardControl.SetSpecies(mOperation.OperationData.DiscardedSpecies);
                    this.specieUndersizeControl.SetSpecies(mOperation.OperationData.UndersizeSpecies);
                    this.specieFAOTypeListSelectControl1.SetSpecies(mOperation.OperationData.DirectedSpecies);

                    this.cbFishingGear.SelectedItem = mOperation.OperationData.FishingGear;
                    // The processing type is looked up again by ID so that SelectedItem receives
                    // the mapper's own instance, like those loaded by LoadAll. A ComboBox matches
                    // a selection against its items by equality. The fishing gear above, by
                    // contrast, is assigned directly from the stored object.
                    this.cbBasicFishProcessingType.SelectedItem =
                        BasicFishProcessingTypesMapper.Instance.Find(mOperation.OperationData.BasicFishProcessingType.ID);
                        
                    this.ckReportsApproved.Checked = mOperation.OperationData.ReportsApproved;
                    this.ckLogBookApproved.Checked = mOperation.OperationData.LogBookApproved;
                    this.ckHasApparentInfringements.Checked = mOperation.OperationData.HasApparentInfringements;
                    this.txFreeText.Text = mOperation.OperationData.FreeText;

                    this.txObserverName.Text = mOperation.OperationData.ObserverName;
                }


                // The recipients of an existing operation are restored and the control is
                // disabled, so an edit cannot change who receives the report.
                this.reportsDestinationEntitiesControl1.SelectedDestinationEntities = this.mOperation.OperationData.ReportDestinationEntities;
                this.reportsDestinationEntitiesControl1.Enabled = false;
            }

           
        }

        #region Validations

        /// <summary>
        /// Each block applies only when its tab is the selected one, so one call checks a single
        /// page. At the first failed rule it shows a message and returns false. A page without a
        /// block, or a passed check, falls through to true.
        /// </summary>
        private bool Validate()
        {
            // Página 1 - Destinatários dos Relatórios
            if (mTabControl.SelectedTab == this.tabPage1)
            {
                // The recipients control checks itself and shows its own messages.
                if (!this.reportsDestinationEntitiesControl1.Validate())
                    return false;
            }


            // Página 2 - Área Lance
            if (mTabControl.SelectedTab == this.tabPage2)
            {   
                // An area is required before the recipient-specific area check below can run.
                if (this.fishZonePickerControl1.SelectedRelevantArea == null)
                {
                    MessageBox.Show           (this, 
                                               BELNETEC.LORVORIX.Properties.Resources.MustSelectArea,
                                               BELNETEC.LORVORIX.Properties.Resources.AppName,
                                               MessageBoxButtons.OK,
                                               MessageBoxIcon.Warning,
                                               MessageBoxDefaultButton.Button1);
                    return false;
                }

                // Entity 31 is checked against FRO-type areas, and the message names it NAFO. The
                // check runs only when that entity is among the recipients chosen on the first
                // page.
                if (this.reportsDestinationEntitiesControl1.IsEntitySelected(31))
                {
                    // The area is checked for entity 31 against AreaType.FRO. If it fails, a
                    // formatted message naming NAFO is shown with no title or icon.
                    if (!AreasManager.Instance.IsRelevantAreaValidForReportDestEntity(this.fishZonePickerControl1.SelectedRelevantArea, 31, Model.GIS.AreaType.FRO))
                    {
                         MessageBox.Show(this, String.Format(BELNETEC.LORVORIX.Properties.Resources.InvalidFROForRep, "NAFO"));
                        return false;
                    }
                }
            }

            // Página 3 - Artes de Pesca
            if (mTabControl.SelectedTab == this.tabPage3)
            {
                if (this.cbFishingGear.SelectedItem == null)
                {
                        MessageBox.Show(this,
                                        BELNETEC.LORVORIX.Properties.Resources.MustSelectUsedFishingGear,
                                        BELNETEC.LORVORIX.Properties.Resources.AppName,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning,
                                        MessageBoxDefaultButton.Button1);
                        return false;
                }

                if (this.cbBasicFishProcessingType.SelectedItem == null)
                {
                        MessageBox.Show(this,
                                        BELNETEC.LORVORIX.Properties.Resources.MustSelectFishPresentation,
                                        BELNETEC.LORVORIX.Properties.Resources.AppName,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning,
                                        MessageBoxDefaultButton.Button1);
                        return false;    
                }

                // At least one directed species is required. The gear and processing-type
                // selections are checked first, so the user is told about the first missing item.
                if (this.specieFAOTypeListSelectControl1.GetSpecies().Count == 0)
                {
                        MessageBox.Show(this,
                                        BELNETEC.LORVORIX.Properties.Resources.MustAddAtLeastOneSpecie,
                                        BELNETEC.LORVORIX.Properties.Resources.AppName,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning,
                                        MessageBoxDefaultButton.Button1);
                        return false; 
                }
            }

            // Página 4 - Captura
            if (mTabControl.SelectedTab == this.tabPage4)
            {
                if (this.specieCatchControl1.GetSpecies().Count == 0)
                {
                    // An empty catch list is allowed, but only after the user confirms it with
                    // Yes. Answering No keeps the wizard on this page.
                    if (MessageBox.Show(this,
                        BELNETEC.LORVORIX.Properties.Resources.ConfirmNoCatchs,
                        BELNETEC.LORVORIX.Properties.Resources.AppName,
                        MessageBoxButtons.YesNo,
                        MessageBoxIcon.Warning,
                        MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                        return false;
                }
            }

            // Página 5 - Descartes
            if (mTabControl.SelectedTab == this.tabPage5)
            {
                if(!this.specieDiscardControl.Validate())
                    return false;
            }

            // Página 6 - Sub-Tamanho
            if (mTabControl.SelectedTab == this.tabPage6)
            {
                if (!this.specieUndersizeControl.Validate())
                    return false;
            }

            // Página 7 - Observações Gerais
            if (mTabControl.SelectedTab == this.tabPage7)
            {
                   // Remarks become mandatory when the logbook is not approved, when the reports
                   // are not approved, or when infringements are flagged. For example, with both
                   // approvals checked and no infringement, empty remarks pass. If the logbook is
                   // unchecked, the first message appears. IsNullOrEmpty treats whitespace-only
                   // text as filled in.
                   if (String.IsNullOrEmpty(this.txFreeText.Text) &&
                        this.ckLogBookApproved.Checked == false)
                    {
                        MessageBox.Show     (this, 
                                BELNETEC.LORVORIX.Properties.Resources.IfRegNotAprovedMustFillRemarks,
                                BELNETEC.LORVORIX.Properties.Resources.AppName, 
                                MessageBoxButtons.OK, 
                                MessageBoxIcon.Warning, 
                                MessageBoxDefaultButton.Button1);
                        return false;
                    }
 
                    if (String.IsNullOrEmpty(this.txFreeText.Text) &&
                        this.ckReportsApproved.Checked == false)
                    {
                        MessageBox.Show     (this, 
                                             BELNETEC.LORVORIX.Properties.Resources.IfRepNotAprovedMustFillRemarks,
                                             BELNETEC.LORVORIX.Properties.Resources.AppName, 
                                             MessageBoxButtons.OK, 
                                             MessageBoxIcon.Warning, 
                                             MessageBoxDefaultButton.Button1);
                        return false;
                    } 
 
                   if (String.IsNullOrEmpty(this.txFreeText.Text) &&
                       this.ckHasApparentInfringements.Checked == true)
                    {
                        MessageBox.Show     (this, 
                                             BELNETEC.LORVORIX.Properties.Resources.IfDetectedInfractionsMustFillRemarks,
                                             BELNETEC.LORVORIX.Properties.Resources.AppName, 
                                             MessageBoxButtons.OK, 
                                             MessageBoxIcon.Warning, 
                                             MessageBoxDefaultButton.Button1);
                        return false;
                    }   
       
                    // The box is read-only, so this fails only when the prefilled or stored name
                    // is empty.
                    if (String.IsNullOrEmpty(this.txObserverName.Text))
                    {
                        MessageBox.Show     (this, 
                                             BELNETEC.LORVORIX.Properties.Resources.MustFillObserverName,
                                             BELNETEC.LORVORIX.Properties.Resources.AppName, 
                                             MessageBoxButtons.OK, 
                                             MessageBoxIcon.Warning, 
                                             MessageBoxDefaultButton.Button1);
                        return false;
                    }
            }

            // Página 9 - Enviar o Relatório Agora
            if (mTabControl.SelectedTab == this.tabPage9)
            {
                // Choosing not to send now needs a Yes confirmation; otherwise the wizard stays on
                // this page.
                if (ckDontSendReportNow.Checked)
                {
                    if (MessageBox.Show(this,
                                        BELNETEC.LORVORIX.Properties.Resources.ReallyDontSendRepNow,
                                        BELNETEC.LORVORIX.Properties.Resources.AppName,
                                        MessageBoxButtons.YesNo,
                                        MessageBoxIcon.Warning,
                                        MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                        return false;
                }
            }
                        
            return true;

        }
        

        #endregion

        
        #region IWizard Members

        /// <summary>
        /// The base wizard only moves to the next page once the current page passes Validate.
        /// </summary>
        protected override void Next()
        {
            if (Validate())
                base.Next();
        }


        /// <summary>
        /// Here Validate covers only the tab shown when Finish is pressed.
        /// </summary>
        protected override void Finish()
        {
            if (!Validate())
                return;

            // A new operation starts Finished with an empty report. An existing one keeps its state
            // and has its OperationData fields overwritten in place.
            if (this.mOperation == null)
            {
                this.mOperation = new Model.ObserverOperation();
                this.mOperation.OperationData = new BELNETEC.LORVORIX.Protocol.Model.ObserverReport();
            	this.mOperation.StateEnum = StockOperationStateEnum.Finished;
            }

            // Operation Report Data
            mOperation.OperationData.ReportDestinationEntities = 
                this.reportsDestinationEntitiesControl1.SelectedDestinationEntities;

            // The values from each control replace the lists in OperationData; they are not merged
            // with them.
            mOperation.OperationData.CapturedSpecies = this.specieCatchControl1.GetSpecies();
            mOperation.OperationData.RelevantArea = this.fishZonePickerControl1.SelectedRelevantArea;
            mOperation.OperationData.DiscardedSpecies = this.specieDiscardControl.GetSpecies();
            mOperation.OperationData.UndersizeSpecies = this.specieUndersizeControl.GetSpecies();
            // The casts rely on tabPage3's validation having rejected a null selection for both
            // combo boxes.
            mOperation.OperationData.FishingGear = (BELNETEC.LORVORIX.Protocol.Model.FishingGear)this.cbFishingGear.SelectedItem;
            mOperation.OperationData.DirectedSpecies = this.specieFAOTypeListSelectControl1.GetSpecies();
            
            mOperation.OperationData.BasicFishProcessingType = 
                (BELNETEC.LORVORIX.Protocol.Model.ItemTypes.BasicFishProcessingType)this.cbBasicFishProcessingType.SelectedItem;


            mOperation.OperationData.ReportsApproved = this.ckReportsApproved.Checked;
            mOperation.OperationData.LogBookApproved = this.ckLogBookApproved.Checked;
            mOperation.OperationData.HasApparentInfringements = this.ckHasApparentInfringements.Checked;
            mOperation.OperationData.FreeText = this.txFreeText.Text;
                        
            mOperation.OperationData.ObserverName = this.txObserverName.Text;

            
            // The confirmation form receives the already-updated OperationData and the current
            // send choice. If it returns anything other than OK, the method exits without calling
            // base.Finish. OperationData keeps the new values, and a new operation stays in
            // mOperation, so pressing Finish again reuses that operation.
            if (!ckDontPreview.Checked)
            {
                OperationConfirmationForm form = new OperationConfirmationForm(true, mOperation.OperationData, true, ckDontSendReportNow.Checked);

                if (form.ShowDialog() != DialogResult.OK)
                    return;
                else
                {
                    // The dialog's SendReport choice is stored back into the checkbox, which is
                    // how it reaches SendReportNow.
                    ckDontSendReportNow.Checked = !form.SendReport;                  
                }
            }

            // The base Finish runs only after validation passes and the preview, if shown, is
            // accepted.
            base.Finish();
        }

        #endregion

        /// <summary>
        /// The gear-management dialog is modal, so the combo box is rebound only after the user
        /// closes it.
        /// </summary>
        private void linkManageFishingGears_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            FishingGearOnBoardManagementForm form = new FishingGearOnBoardManagementForm();
            form.ShowDialog();
            
            //uppdate the gears…
            this.cbFishingGear.DataSource = null;
            // DataSource is set to null first so the binding refreshes even when GearOnBoard
            // returns the same list instance. Any earlier gear choice is cleared and must be made
            // again.
            this.cbFishingGear.DataSource = FishingGearManager.GearOnBoard;
            this.cbFishingGear.SelectedItem = null;
        }

        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer's component container is disposed here; the base form then
            // releases its own resources.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }


        /// <summary>
        /// Builds the added pages and places controls onto the inherited first two pages. Each
        /// SetChildIndex call moves a tab to index 0, and they run from tabPage9 back to tabPage1.
        /// The final tab order is therefore 1, 2, 3, 4, 5, 6, 7, 9, and Validate's page blocks
        /// follow that order. Load is attached at the end of this method, so it fires only after
        /// every control exists.
        /// </summary>
        private void InitializeComponent()
        {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ObserverOperationWizardForm));
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.genericWizPage3 = new BELNETEC.LORVORIX.UIControls.GenericWizPage();
            this.specieDiscardControl = new SpecieListControl();
            this.label2 = new System.Windows.Forms.Label();
            this.reportsDestinationEntitiesControl1 = new BELNETEC.LORVORIX.UIControls.ReportsDestinationEntitiesControl();
            this.tabPage9 = new System.Windows.Forms.TabPage();
            this.genericWizPage9 = new BELNETEC.LORVORIX.UIControls.GenericWizPage();
            this.ckDontPreview = new System.Windows.Forms.CheckBox();
            this.ckDontSendReportNow = new System.Windows.Forms.CheckBox();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.genericWizPage4 = new BELNETEC.LORVORIX.UIControls.GenericWizPage();
            this.specieCatchControl1 = new SpecieCatchControl();
            this.fishZonePickerControl1 = new BELNETEC.LORVORIX.UIControls.RelevantAreaPickerControl();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.genericWizPage5 = new BELNETEC.LORVORIX.UIControls.GenericWizPage();
            this.specieUndersizeControl = new SpecieListControl();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.genericWizPage6 = new BELNETEC.LORVORIX.UIControls.GenericWizPage();
            this.label1 = new System.Windows.Forms.Label();
            this.cbBasicFishProcessingType = new System.Windows.Forms.ComboBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cbFishingGear = new System.Windows.Forms.ComboBox();
            this.specieFAOTypeListSelectControl1 = new SpecieFAOTypeListSelectControl();
            this.linkManageFishingGears = new System.Windows.Forms.LinkLabel();
            this.tabPage7 = new System.Windows.Forms.TabPage();
            this.genericWizPage7 = new BELNETEC.LORVORIX.UIControls.GenericWizPage();
            this.txObserverName = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txFreeText = new System.Windows.Forms.TextBox();
            this.ckHasApparentInfringements = new System.Windows.Forms.CheckBox();
            this.ckReportsApproved = new System.Windows.Forms.CheckBox();
            this.ckLogBookApproved = new System.Windows.Forms.CheckBox();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.genericWizPage1.SuspendLayout();
            this.genericWizPage2.SuspendLayout();
            this.mTabControl.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.genericWizPage3.SuspendLayout();
            this.tabPage9.SuspendLayout();
            this.genericWizPage9.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.genericWizPage4.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.genericWizPage5.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.genericWizPage6.SuspendLayout();
            this.tabPage7.SuspendLayout();
            this.genericWizPage7.SuspendLayout();
            this.SuspendLayout();
            resources.ApplyResources(this.tabPage1, "tabPage1");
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
            this.genericWizPage2.Controls.Add(this.fishZonePickerControl1);
            resources.ApplyResources(this.genericWizPage2, "genericWizPage2");
            // 
            // mTabControl
            // 
            this.mTabControl.Controls.Add(this.tabPage3);
            this.mTabControl.Controls.Add(this.tabPage4);
            this.mTabControl.Controls.Add(this.tabPage5);
            this.mTabControl.Controls.Add(this.tabPage6);
            this.mTabControl.Controls.Add(this.tabPage7);
            this.mTabControl.Controls.Add(this.tabPage9);
            resources.ApplyResources(this.mTabControl, "mTabControl");
            this.mTabControl.Controls.SetChildIndex(this.tabPage9, 0);
            this.mTabControl.Controls.SetChildIndex(this.tabPage7, 0);
            this.mTabControl.Controls.SetChildIndex(this.tabPage6, 0);
            this.mTabControl.Controls.SetChildIndex(this.tabPage5, 0);
            this.mTabControl.Controls.SetChildIndex(this.tabPage4, 0);
            this.mTabControl.Controls.SetChildIndex(this.tabPage3, 0);
            this.mTabControl.Controls.SetChildIndex(this.tabPage2, 0);
            this.mTabControl.Controls.SetChildIndex(this.tabPage1, 0);
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.genericWizPage3);
            resources.ApplyResources(this.tabPage5, "tabPage5");
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // genericWizPage3
            // 
            this.genericWizPage3.BackColor = System.Drawing.Color.Transparent;
            this.genericWizPage3.Controls.Add(this.specieDiscardControl);
            resources.ApplyResources(this.genericWizPage3, "genericWizPage3");
            this.genericWizPage3.Name = "genericWizPage3";
            // 
            // specieDiscardControl
            // 
            this.specieDiscardControl.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.specieDiscardControl, "specieDiscardControl");
            this.specieDiscardControl.LinkColor = System.Drawing.Color.White;
            this.specieDiscardControl.Name = "specieDiscardControl";
            this.specieDiscardControl.ReadOnly = false;
            this.specieDiscardControl.ShowNumberOfFishColumn = true;
            this.specieDiscardControl.WeightHeaderSize = 60;
            this.specieDiscardControl.WeightHeaderText = "Peso [Kg]";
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
            // tabPage9
            // 
            this.tabPage9.Controls.Add(this.genericWizPage9);
            resources.ApplyResources(this.tabPage9, "tabPage9");
            this.tabPage9.Name = "tabPage9";
            this.tabPage9.UseVisualStyleBackColor = true;
            // 
            // genericWizPage9
            // 
            this.genericWizPage9.BackColor = System.Drawing.Color.Transparent;
            this.genericWizPage9.Controls.Add(this.ckDontPreview);
            this.genericWizPage9.Controls.Add(this.ckDontSendReportNow);
            resources.ApplyResources(this.genericWizPage9, "genericWizPage9");
            this.genericWizPage9.Name = "genericWizPage9";
            // 
            // ckDontPreview
            // 
            this.ckDontPreview.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.ckDontPreview, "ckDontPreview");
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
            this.tabPage4.Controls.Add(this.genericWizPage4);
            resources.ApplyResources(this.tabPage4, "tabPage4");
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // genericWizPage4
            // 
            this.genericWizPage4.BackColor = System.Drawing.Color.Transparent;
            this.genericWizPage4.Controls.Add(this.specieCatchControl1);
            resources.ApplyResources(this.genericWizPage4, "genericWizPage4");
            this.genericWizPage4.Name = "genericWizPage4";
            // 
            // specieCatchControl1
            // 
            resources.ApplyResources(this.specieCatchControl1, "specieCatchControl1");
            this.specieCatchControl1.LinkColor = System.Drawing.Color.White;
            this.specieCatchControl1.Name = "specieCatchControl1";
            // 
            // fishZonePickerControl1
            // 
            this.fishZonePickerControl1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.fishZonePickerControl1, "fishZonePickerControl1");
            this.fishZonePickerControl1.Name = "fishZonePickerControl1";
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
            this.genericWizPage5.BackColor = System.Drawing.Color.Transparent;
            this.genericWizPage5.Controls.Add(this.specieUndersizeControl);
            resources.ApplyResources(this.genericWizPage5, "genericWizPage5");
            this.genericWizPage5.Name = "genericWizPage5";
            // 
            // specieUndersizeControl
            // 
            this.specieUndersizeControl.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.specieUndersizeControl, "specieUndersizeControl");
            this.specieUndersizeControl.LinkColor = System.Drawing.Color.White;
            this.specieUndersizeControl.Name = "specieUndersizeControl";
            this.specieUndersizeControl.ReadOnly = false;
            this.specieUndersizeControl.ShowNumberOfFishColumn = true;
            this.specieUndersizeControl.WeightHeaderSize = 60;
            this.specieUndersizeControl.WeightHeaderText = "Peso [Kg]";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.genericWizPage6);
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // genericWizPage6
            // 
            this.genericWizPage6.BackColor = System.Drawing.Color.Transparent;
            this.genericWizPage6.Controls.Add(this.label1);
            this.genericWizPage6.Controls.Add(this.cbBasicFishProcessingType);
            this.genericWizPage6.Controls.Add(this.label3);
            this.genericWizPage6.Controls.Add(this.cbFishingGear);
            this.genericWizPage6.Controls.Add(this.specieFAOTypeListSelectControl1);
            this.genericWizPage6.Controls.Add(this.linkManageFishingGears);
            resources.ApplyResources(this.genericWizPage6, "genericWizPage6");
            this.genericWizPage6.Name = "genericWizPage6";
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // cbBasicFishProcessingType
            // 
            this.cbBasicFishProcessingType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBasicFishProcessingType.FormattingEnabled = true;
            resources.ApplyResources(this.cbBasicFishProcessingType, "cbBasicFishProcessingType");
            this.cbBasicFishProcessingType.Name = "cbBasicFishProcessingType";
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // cbFishingGear
            // 
            this.cbFishingGear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFishingGear.FormattingEnabled = true;
            resources.ApplyResources(this.cbFishingGear, "cbFishingGear");
            this.cbFishingGear.Name = "cbFishingGear";
            // 
            // specieFAOTypeListSelectControl1
            // 
            resources.ApplyResources(this.specieFAOTypeListSelectControl1, "specieFAOTypeListSelectControl1");
            this.specieFAOTypeListSelectControl1.Name = "specieFAOTypeListSelectControl1";
            this.specieFAOTypeListSelectControl1.TextColor = System.Drawing.Color.White;
            // 
            // linkManageFishingGears
            // 
            this.linkManageFishingGears.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            resources.ApplyResources(this.linkManageFishingGears, "linkManageFishingGears");
            this.linkManageFishingGears.LinkColor = System.Drawing.Color.White;
            this.linkManageFishingGears.Name = "linkManageFishingGears";
            this.linkManageFishingGears.TabStop = true;
            this.linkManageFishingGears.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkManageFishingGears_LinkClicked);
            // 
            // tabPage7
            // 
            this.tabPage7.Controls.Add(this.genericWizPage7);
            resources.ApplyResources(this.tabPage7, "tabPage7");
            this.tabPage7.Name = "tabPage7";
            this.tabPage7.UseVisualStyleBackColor = true;
            // 
            // genericWizPage7
            // 
            this.genericWizPage7.BackColor = System.Drawing.Color.Transparent;
            this.genericWizPage7.Controls.Add(this.txObserverName);
            this.genericWizPage7.Controls.Add(this.label5);
            this.genericWizPage7.Controls.Add(this.label4);
            this.genericWizPage7.Controls.Add(this.txFreeText);
            this.genericWizPage7.Controls.Add(this.ckHasApparentInfringements);
            this.genericWizPage7.Controls.Add(this.ckReportsApproved);
            this.genericWizPage7.Controls.Add(this.ckLogBookApproved);
            resources.ApplyResources(this.genericWizPage7, "genericWizPage7");
            this.genericWizPage7.Name = "genericWizPage7";
            // 
            // txObserverName
            // 
            this.txObserverName.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            this.txObserverName.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.txObserverName, "txObserverName");
            this.txObserverName.Name = "txObserverName";
            this.txObserverName.ReadOnly = true;
            // 
            // label5
            // 
            this.label5.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // label4
            // 
            this.label4.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // txFreeText
            // 
            resources.ApplyResources(this.txFreeText, "txFreeText");
            this.txFreeText.Name = "txFreeText";
            // 
            // ckHasApparentInfringements
            // 
            resources.ApplyResources(this.ckHasApparentInfringements, "ckHasApparentInfringements");
            this.ckHasApparentInfringements.Name = "ckHasApparentInfringements";
            this.ckHasApparentInfringements.UseVisualStyleBackColor = true;
            // 
            // ckReportsApproved
            // 
            resources.ApplyResources(this.ckReportsApproved, "ckReportsApproved");
            this.ckReportsApproved.Name = "ckReportsApproved";
            this.ckReportsApproved.UseVisualStyleBackColor = true;
            // 
            // ckLogBookApproved
            // 
            resources.ApplyResources(this.ckLogBookApproved, "ckLogBookApproved");
            this.ckLogBookApproved.Name = "ckLogBookApproved";
            this.ckLogBookApproved.UseVisualStyleBackColor = true;
            // 
            // ObserverOperationWizardForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ObserverOperationWizardForm";
            this.Load += new System.EventHandler(this.FishObserverOperationWizardForm_Load);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.genericWizPage1.ResumeLayout(false);
            this.genericWizPage2.ResumeLayout(false);
            this.mTabControl.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            this.tabPage5.PerformLayout();
            this.genericWizPage3.ResumeLayout(false);
            this.tabPage9.ResumeLayout(false);
            this.tabPage9.PerformLayout();
            this.genericWizPage9.ResumeLayout(false);
            this.genericWizPage9.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.genericWizPage4.ResumeLayout(false);
            this.tabPage6.ResumeLayout(false);
            this.tabPage6.PerformLayout();
            this.genericWizPage5.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.genericWizPage6.ResumeLayout(false);
            this.genericWizPage6.PerformLayout();
            this.tabPage7.ResumeLayout(false);
            this.tabPage7.PerformLayout();
            this.genericWizPage7.ResumeLayout(false);
            this.genericWizPage7.PerformLayout();
            this.ResumeLayout(false);

		}

		#endregion
    }
}
