/*
 * Wizard form that collects data for an outgoing transhipment stock operation, either creating a
 * new one (no operation given) or editing the one passed to the constructor. Load fills each
 * page's control either from the existing operation or from current stock. Next and Finish both
 * run Validate, which checks only the tab that is currently selected. Finish creates the operation
 * if needed, copies every page's values into it, can show a confirmation preview, then calls the
 * base Finish. The "don't send report now" checkbox is shared state: the preview updates it and
 * SendReportNow reads it afterwards.
 */
namespace BELNETEC.LORVORIX.Operations
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Model;
    using Protocol.Model;
    using Business;

    /// <summary>
    /// Wizard de Transbordo para Operação
    /// </summary>
    public class TranshipmentToOperationWizardForm : BELNETEC.LORVORIX.UIControls.GenericWizardForm
    {
        /// <summary>
        /// Operação
        /// </summary>
        private TranshipmentOperation mOperation;

        #region Properties

        /// <summary>
        /// Operação 
        /// </summary>
        public TranshipmentOperation Operation
        {
            get
            {
                // Null until Finish runs when no operation was given; after Finish it holds the
                // operation that was built or edited from the wizard pages.
                return this.mOperation;
            }
        }

        /// <summary>
        /// Obtém se para enviar a Mensagem agora
        /// </summary>
        public bool SendReportNow
        {
            get
            {
                // The checkbox value is inverted here. When the preview is shown, Finish
                // overwrites the box with the preview's SendReport choice, so this returns the
                // last decision made there.
                return !this.ckDontSendReportNow.Checked;
            }
        }

        #endregion

        #region CTor's

        public TranshipmentToOperationWizardForm()
        {
            this.InitializeComponent();
        }

        public TranshipmentToOperationWizardForm(TranshipmentOperation operation)
            : this()
        {
            // Load checks this field to choose between new and edit mode, and Finish writes into
            // this same instance instead of creating another.
            this.mOperation = operation;
        }

        #endregion

        /// <summary>
        /// Quanto é carregada a pagina pela primeira vez
        /// </summary>
        private void TranshipmentFromOperationCatchWizardForm_Load(object sender, EventArgs e)
        {
            // At design time the form returns here, before OperationsManager or stock is touched.
            if (Utils.IsInDesingMode(this))
            {
                return;
            }
            // Tenta inicializar os managers
            if (!OperationsManager.Initialize())
            {
                // A failed initialization only shows this error; loading continues and the stock
                // calls below still run.
                MessageBox.Show(this, BELNETEC.LORVORIX.Properties.Resources.ErrorInitFishingDiariesRegisters, BELNETEC.LORVORIX.Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }
            this.buttonAdvanceMode.Visible = false;
            // New operation: the stock from GetStock(true, true, true) is merged with plain stock
            // to form the full list, while plain stock alone goes in as the second argument.
            if (this.mOperation == null)
            {
                // Operação nova
                List<Specie> prod = OperationsManager.GetStock(true, true, true);
                List<Specie> sp = OperationsManager.GetStock();
                List<Specie> all = OperationsManager.MergeStockWithProduction(sp, prod);
                this.specieLandingControl1.SetSpecies(all, sp, false);
            }
            else
            {
                // Select operation
                this.mOperation.Species.ForEach(x => x.OperationMarker = true);
                // Edit mode: the operation's own species are flagged with OperationMarker and
                // listed ahead of current stock. The second argument is the stock returned for
                // this operation's ID.
                List<Specie> allSpecies = new List<Specie>();
                allSpecies.AddRange(this.mOperation.Species);
                allSpecies.AddRange(OperationsManager.GetStock());
                this.specieLandingControl1.SetSpecies(allSpecies, OperationsManager.GetStock(this.mOperation.ID), false);
                this.transhipmentOperationLocationControl1.SetData(this.mOperation);
                this.transhipmentGenericDataControl1.SetData(this.mOperation);
                this.areaPortPickerControl1.SelectedPort = this.mOperation.OperationData.OtherVesselPortDestination;

                // Entities
                this.reportsDestinationEntitiesControl1.SelectedDestinationEntities = this.mOperation.OperationData.ReportDestinationEntities;
                // When editing, destination entities are shown but cannot be changed.
                this.reportsDestinationEntitiesControl1.Enabled = false;
            }
        }

        #region Update Methods

        /// <summary>
        /// Valida dados do Tab Atual
        /// </summary>
        private bool Validate()
        {
            // Destination Entities
            if (this.mTabControl.SelectedTab == this.tabPage1)
            {
                // The tabs are tested one after another, but only the branch for the selected tab
                // runs. Finish therefore validates only the last page shown, not the earlier ones.
                if (!this.reportsDestinationEntitiesControl1.Validate())
                {
                    return false;
                }

                // The chosen entities are passed to the species control while leaving the first
                // page, so they are already set when the species page is reached through Next.
                this.specieLandingControl1.SetDestinationEntities(this.reportsDestinationEntitiesControl1.SelectedDestinationEntities);
            }
            if (this.mTabControl.SelectedTab == this.tabPage2)
            {
                if (!this.transhipmentGenericDataControl1.Validate())
                {
                    return false;
                }
                // Besides the generic data, a port must be picked on this page, because Finish
                // copies it into OtherVesselPortDestination.
                if (this.areaPortPickerControl1.SelectedPort == null)
                {
                    MessageBox.Show(this, Properties.Resources.MustSelectPort,  Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return false;
                }
            }
            if (this.mTabControl.SelectedTab == this.tabPage3)
            {
                if (!this.transhipmentOperationLocationControl1.Validate())
                {
                    return false;
                }
            }
            if (this.mTabControl.SelectedTab == this.tabPage4)
            {
                // Specie Landing
                if (!this.specieLandingControl1.Validate())
                {
                    return false;
                }
                // Even if the control's own validation passes, an empty selection is rejected, so
                // the operation never ends up with zero species.
                if (this.specieLandingControl1.GetSelectedSpecies().Count == 0)
                {
                    MessageBox.Show(this, Properties.Resources.MustSelectAtLastOneSpecie, Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return false;
                }
            }
            if (this.mTabControl.SelectedTab == this.tabPage5)
            {
                // Last Page
                if (this.ckDontSendReportNow.Checked && MessageBox.Show(this, Properties.Resources.ReallyDontSendRepNow, Properties.Resources.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                {
                    // Declining to send the report now requires confirming with Yes. Any other
                    // answer keeps the wizard on the last page.
                    return false;
                }
            }
            return true;
        }

        #endregion

        #region Catch Specie Override

        /// <summary>
        /// Evento disparado quando se vai permitir alterar uma operação
        /// </summary>
        private bool specieCatchControl1_TestCanEditSpecie(object sender, CatchControlEventArgs e)
        {
            // Verifica se esta disponível
            if (!OperationsManager.IsSpecieOnBoard(e.Specie))
            {
                // Devia já ter sido vendida
                MessageBox.Show(BELNETEC.LORVORIX.Properties.Resources.SelectSpecieCannotBeDeletedOrModified, BELNETEC.LORVORIX.Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        #endregion Catch Specie Override

        /// <summary>
        /// Avança para a próxima página
        /// </summary>
        protected override void Next()
        {
            // The wizard moves to the next page only when the current tab passes Validate.
            if (this.Validate())
            {
                base.Next();
            }
        }

        /// <summary>
        /// Acabar e editar operação
        /// </summary>
        protected override void Finish()
        {
            // Only the current (last) tab is checked here; the earlier pages were checked as Next
            // left them.
            if (!this.Validate())
            {
                return;
            }
            // A new operation is built here and not earlier, so cancelling the wizard leaves
            // nothing behind; it starts as an outgoing transhipment in the Finished state.
            if (this.mOperation == null)
            {
                this.mOperation = new TranshipmentOperation(StockOperationType.TranshipmentTo);
                this.mOperation.OperationData = new TranshipmentReport();
                this.mOperation.OperationData.IsTranshipmentTo = true;
                this.mOperation.StateEnum = StockOperationStateEnum.Finished;
            }
            // For both new and edited operations, the fields below are overwritten with whatever
            // the controls now hold. SpeciesOnBoard is a fresh stock snapshot taken at this
            // moment.
            this.mOperation.Species = this.specieLandingControl1.GetSelectedSpecies();
            this.mOperation.OperationData.SpeciesOnBoard = OperationsManager.GetStock();
            // The two data controls write their values directly into the operation they are given.
            this.transhipmentOperationLocationControl1.GetData(this.mOperation);
            this.transhipmentGenericDataControl1.GetData(this.mOperation);
            this.mOperation.OperationData.ReportDestinationEntities = this.reportsDestinationEntitiesControl1.SelectedDestinationEntities;
            this.mOperation.OperationData.OtherVesselPortDestination = this.areaPortPickerControl1.SelectedPort;



            // confirm
            if (!this.ckDontPreview.Checked)
            {
                // The preview gets the report data and the current "don't send now" state. If it
                // is cancelled, mOperation stays filled in. A later Finish reuses that same object
                // and copies the control values into it again.
                OperationConfirmationForm preview = new OperationConfirmationForm(true, this.mOperation.OperationData, true, this.ckDontSendReportNow.Checked);
                if (preview.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                // Atualizar
                this.ckDontSendReportNow.Checked = !preview.SendReport;
            }
            // When ckDontPreview is checked, the flow comes straight here and the checkbox keeps
            // the user's own setting.
            base.Finish();
        }

        /// <summary>
        /// Clean resources used
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                // Designer components are released only when disposing is true, not when the call
                // comes from a finalizer.
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Class Designer Code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TranshipmentToOperationWizardForm));
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.genericWizPage3 = new BELNETEC.LORVORIX.UIControls.GenericWizPage();
            this.ckDontPreview = new System.Windows.Forms.CheckBox();
            this.ckDontSendReportNow = new System.Windows.Forms.CheckBox();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.genericWizPage4 = new BELNETEC.LORVORIX.UIControls.GenericWizPage();
            this.transhipmentOperationLocationControl1 = new BELNETEC.LORVORIX.Operations.UIControls.TranshipmentOperationLocationControl();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.genericWizPage7 = new BELNETEC.LORVORIX.UIControls.GenericWizPage();
            this.specieLandingControl1 = new BELNETEC.LORVORIX.Operations.SpecieLandingControl();
            this.transhipmentGenericDataControl1 = new BELNETEC.LORVORIX.Operations.UIControls.TranshipmentGenericDataControl();
            this.label2 = new System.Windows.Forms.Label();
            this.reportsDestinationEntitiesControl1 = new BELNETEC.LORVORIX.UIControls.ReportsDestinationEntitiesControl();
            this.areaPortPickerControl1 = new BELNETEC.LORVORIX.UIControls.AreaPortPickerControl();
            this.label1 = new System.Windows.Forms.Label();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.genericWizPage1.SuspendLayout();
            this.genericWizPage2.SuspendLayout();
            this.mTabControl.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.genericWizPage3.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.genericWizPage4.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.genericWizPage7.SuspendLayout();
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
            this.genericWizPage2.Controls.Add(this.label1);
            this.genericWizPage2.Controls.Add(this.areaPortPickerControl1);
            this.genericWizPage2.Controls.Add(this.transhipmentGenericDataControl1);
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
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.genericWizPage3);
            resources.ApplyResources(this.tabPage5, "tabPage5");
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // genericWizPage3
            // 
            resources.ApplyResources(this.genericWizPage3, "genericWizPage3");
            this.genericWizPage3.BackColor = System.Drawing.Color.Transparent;
            this.genericWizPage3.Controls.Add(this.ckDontPreview);
            this.genericWizPage3.Controls.Add(this.ckDontSendReportNow);
            this.genericWizPage3.Name = "genericWizPage3";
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
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.genericWizPage4);
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // genericWizPage4
            // 
            resources.ApplyResources(this.genericWizPage4, "genericWizPage4");
            this.genericWizPage4.BackColor = System.Drawing.Color.Transparent;
            this.genericWizPage4.Controls.Add(this.transhipmentOperationLocationControl1);
            this.genericWizPage4.Name = "genericWizPage4";
            // 
            // transhipmentOperationLocationControl1
            // 
            resources.ApplyResources(this.transhipmentOperationLocationControl1, "transhipmentOperationLocationControl1");
            this.transhipmentOperationLocationControl1.Name = "transhipmentOperationLocationControl1";
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.genericWizPage7);
            resources.ApplyResources(this.tabPage4, "tabPage4");
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // genericWizPage7
            // 
            resources.ApplyResources(this.genericWizPage7, "genericWizPage7");
            this.genericWizPage7.BackColor = System.Drawing.Color.Transparent;
            this.genericWizPage7.Controls.Add(this.specieLandingControl1);
            this.genericWizPage7.Name = "genericWizPage7";
            // 
            // specieLandingControl1
            // 
            resources.ApplyResources(this.specieLandingControl1, "specieLandingControl1");
            this.specieLandingControl1.ForeColor = System.Drawing.Color.Black;
            this.specieLandingControl1.LandingColumnHeaderText = "Entregar";
            this.specieLandingControl1.LinkColor = System.Drawing.Color.White;
            this.specieLandingControl1.Name = "specieLandingControl1";
            this.specieLandingControl1.ShowFAOGearTypeColumn = false;
            this.specieLandingControl1.WeightLandedHeaderText = "Peso Entregue [Kg]";
            // 
            // transhipmentGenericDataControl1
            // 
            resources.ApplyResources(this.transhipmentGenericDataControl1, "transhipmentGenericDataControl1");
            this.transhipmentGenericDataControl1.Name = "transhipmentGenericDataControl1";
            this.transhipmentGenericDataControl1.OtherShipIdentification = "Identificação do outro navio (receptor):";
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
            // areaPortPickerControl1
            // 
            this.areaPortPickerControl1.BackColor = System.Drawing.Color.Transparent;
            this.areaPortPickerControl1.LevelsCount = 2;
            resources.ApplyResources(this.areaPortPickerControl1, "areaPortPickerControl1");
            this.areaPortPickerControl1.Name = "areaPortPickerControl1";
            this.areaPortPickerControl1.ShowTitle = false;
            this.areaPortPickerControl1.Title = "Selecção de Porto";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // TranshipmentToOperationWizardForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "TranshipmentToOperationWizardForm";
            this.Load += new System.EventHandler(this.TranshipmentFromOperationCatchWizardForm_Load);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.genericWizPage1.ResumeLayout(false);
            this.genericWizPage2.ResumeLayout(false);
            this.genericWizPage2.PerformLayout();
            this.mTabControl.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            this.tabPage5.PerformLayout();
            this.genericWizPage3.ResumeLayout(false);
            this.genericWizPage3.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.genericWizPage4.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.genericWizPage7.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        #region Class Variables

        /// <summary>
        /// Variable needed
        /// </summary>
        private System.ComponentModel.IContainer components;

        #endregion

        #region Class Fields

        /// <summary>
        /// Last Tab
        /// </summary>
        private System.Windows.Forms.TabPage tabPage5;

        /// <summary>
        /// Holds the two checkboxes on the last tab. Their values decide whether Finish shows the
        /// preview and what SendReportNow returns.
        /// </summary>
        private BELNETEC.LORVORIX.UIControls.GenericWizPage genericWizPage3;

        /// <summary>
        /// Tab Location
        /// </summary>
        private System.Windows.Forms.TabPage tabPage3;

        /// <summary>
        /// Holds the location control shown on tabPage3.
        /// </summary>
        private BELNETEC.LORVORIX.UIControls.GenericWizPage genericWizPage4;

        /// <summary>
        /// Tab Species
        /// </summary>
        private System.Windows.Forms.TabPage tabPage4;

        /// <summary>
        /// Holds the species control shown on tabPage4. That tab's validation requires at least one
        /// selected species.
        /// </summary>
        private BELNETEC.LORVORIX.UIControls.GenericWizPage genericWizPage7;

        /// <summary>
        /// Generic Data Control
        /// </summary>
        private BELNETEC.LORVORIX.Operations.UIControls.TranshipmentGenericDataControl transhipmentGenericDataControl1;

        /// <summary>
        /// Operation Location Control
        /// </summary>
        private BELNETEC.LORVORIX.Operations.UIControls.TranshipmentOperationLocationControl transhipmentOperationLocationControl1;

        /// <summary>
        /// Label
        /// </summary>
        private System.Windows.Forms.Label label2;

        /// <summary>
        /// Control
        /// </summary>
        private BELNETEC.LORVORIX.UIControls.ReportsDestinationEntitiesControl reportsDestinationEntitiesControl1;

        /// <summary>
        /// Check
        /// </summary>
        private System.Windows.Forms.CheckBox ckDontPreview;

        /// <summary>
        /// Check
        /// </summary>
        private System.Windows.Forms.CheckBox ckDontSendReportNow;

        /// <summary>
        /// Control
        /// </summary>
        private SpecieLandingControl specieLandingControl1;

        /// <summary>
        /// Label
        /// </summary>
        private System.Windows.Forms.Label label1;

        /// <summary>
        /// Control to pick an area/port
        /// </summary>
        private BELNETEC.LORVORIX.UIControls.AreaPortPickerControl areaPortPickerControl1;

        #endregion

    }
}
