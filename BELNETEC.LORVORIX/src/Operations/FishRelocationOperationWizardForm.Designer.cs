namespace BELNETEC.LORVORIX.Operations
{
    partial class FishRelocationOperationWizardForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FishRelocationOperationWizardForm));
            this.label2 = new System.Windows.Forms.Label();
            this.latitudeLongitudeControl1 = new BELNETEC.LORVORIX.UIControls.LatitudeLongitudeControl();
            this.label1 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.dtpEntryDate = new System.Windows.Forms.DateTimePicker();
            this.label4 = new System.Windows.Forms.Label();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.genericWizPage3 = new BELNETEC.LORVORIX.UIControls.GenericWizPage();
            this.pairFishingPartnerControl2 = new BELNETEC.LORVORIX.Operations.UIControls.PairFishingPartnerControl();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.pairFishingPartnerControl1 = new BELNETEC.LORVORIX.Operations.UIControls.PairFishingPartnerControl();
            this.bindingSourceReport = new System.Windows.Forms.BindingSource(this.components);
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.genericWizPage4 = new BELNETEC.LORVORIX.UIControls.GenericWizPage();
            this.specieLandingControl1 = new SpecieLandingControl();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.genericWizPage5 = new BELNETEC.LORVORIX.UIControls.GenericWizPage();
            this.ckDontPreview = new System.Windows.Forms.CheckBox();
            this.ckDontSendReportNow = new System.Windows.Forms.CheckBox();
            this.reportsDestinationEntitiesControl1 = new BELNETEC.LORVORIX.UIControls.ReportsDestinationEntitiesControl();
            this.relocationToControl1 = new BELNETEC.LORVORIX.Operations.UIControls.RelocationToControl();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.genericWizPage1.SuspendLayout();
            this.genericWizPage2.SuspendLayout();
            this.mTabControl.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.genericWizPage3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceReport)).BeginInit();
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
            this.genericWizPage2.Controls.Add(this.label4);
            this.genericWizPage2.Controls.Add(this.label1);
            this.genericWizPage2.Controls.Add(this.label3);
            this.genericWizPage2.Controls.Add(this.latitudeLongitudeControl1);
            this.genericWizPage2.Controls.Add(this.relocationToControl1);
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
            // latitudeLongitudeControl1
            // 
            this.latitudeLongitudeControl1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.latitudeLongitudeControl1, "latitudeLongitudeControl1");
            this.latitudeLongitudeControl1.Name = "latitudeLongitudeControl1";
            this.latitudeLongitudeControl1.WasChangedByUser = false;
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
            // dtpEntryDate
            // 
            resources.ApplyResources(this.dtpEntryDate, "dtpEntryDate");
            this.dtpEntryDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpEntryDate.Name = "dtpEntryDate";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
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
            this.genericWizPage3.Controls.Add(this.pairFishingPartnerControl2);
            this.genericWizPage3.Controls.Add(this.label6);
            this.genericWizPage3.Controls.Add(this.label5);
            this.genericWizPage3.Controls.Add(this.pairFishingPartnerControl1);
            this.genericWizPage3.Name = "genericWizPage3";
            // 
            // pairFishingPartnerControl2
            // 
            resources.ApplyResources(this.pairFishingPartnerControl2, "pairFishingPartnerControl2");
            this.pairFishingPartnerControl2.Name = "pairFishingPartnerControl2";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // pairFishingPartnerControl1
            // 
            resources.ApplyResources(this.pairFishingPartnerControl1, "pairFishingPartnerControl1");
            this.pairFishingPartnerControl1.JustOneElement = true;
            this.pairFishingPartnerControl1.MaxElements = 1;
            this.pairFishingPartnerControl1.Name = "pairFishingPartnerControl1";
            // 
            // bindingSourceReport
            // 
            this.bindingSourceReport.DataSource = typeof(BELNETEC.LORVORIX.Protocol.Model.FishRelocationReport);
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
            this.specieLandingControl1.LandingColumnHeaderText = "Entregar";
            this.specieLandingControl1.LinkColor = System.Drawing.Color.White;
            this.specieLandingControl1.Name = "specieLandingControl1";
            this.specieLandingControl1.ShowFAOGearTypeColumn = false;
            this.specieLandingControl1.WeightLandedHeaderText = "Peso Entregue [Kg]";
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
            // reportsDestinationEntitiesControl1
            // 
            resources.ApplyResources(this.reportsDestinationEntitiesControl1, "reportsDestinationEntitiesControl1");
            this.reportsDestinationEntitiesControl1.Name = "reportsDestinationEntitiesControl1";
            // 
            // relocationToControl1
            // 
            resources.ApplyResources(this.relocationToControl1, "relocationToControl1");
            this.relocationToControl1.Name = "relocationToControl1";
            // 
            // FishRelocationOperationWizardForm
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "FishRelocationOperationWizardForm";
            this.Load += new System.EventHandler(this.FishRelocationOperationWizardForm_Load);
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
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceReport)).EndInit();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.genericWizPage4.ResumeLayout(false);
            this.tabPage5.ResumeLayout(false);
            this.tabPage5.PerformLayout();
            this.genericWizPage5.ResumeLayout(false);
            this.genericWizPage5.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label2;
        private BELNETEC.LORVORIX.UIControls.ReportsDestinationEntitiesControl reportsDestinationEntitiesControl1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private BELNETEC.LORVORIX.UIControls.LatitudeLongitudeControl latitudeLongitudeControl1;
        private System.Windows.Forms.DateTimePicker dtpEntryDate;
        private System.Windows.Forms.Label label4;
        private BELNETEC.LORVORIX.Operations.UIControls.RelocationToControl relocationToControl1;
        private System.Windows.Forms.TabPage tabPage3;
        private BELNETEC.LORVORIX.UIControls.GenericWizPage genericWizPage3;
        private System.Windows.Forms.Label label5;
        private BELNETEC.LORVORIX.Operations.UIControls.PairFishingPartnerControl pairFishingPartnerControl1;
        private System.Windows.Forms.BindingSource bindingSourceReport;
        private System.Windows.Forms.Label label6;
        private BELNETEC.LORVORIX.Operations.UIControls.PairFishingPartnerControl pairFishingPartnerControl2;
        private System.Windows.Forms.TabPage tabPage4;
        private BELNETEC.LORVORIX.UIControls.GenericWizPage genericWizPage4;
        private SpecieLandingControl specieLandingControl1;
        private System.Windows.Forms.TabPage tabPage5;
        private BELNETEC.LORVORIX.UIControls.GenericWizPage genericWizPage5;
        private System.Windows.Forms.CheckBox ckDontPreview;
        private System.Windows.Forms.CheckBox ckDontSendReportNow;
    }
}
