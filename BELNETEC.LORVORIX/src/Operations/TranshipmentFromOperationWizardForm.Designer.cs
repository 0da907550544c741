namespace BELNETEC.LORVORIX.Operations
{
    partial class TranshipmentFromOperationWizardForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TranshipmentFromOperationWizardForm));
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.genericWizPage3 = new BELNETEC.LORVORIX.UIControls.GenericWizPage();
            this.ckDontPreview = new System.Windows.Forms.CheckBox();
            this.ckDontSendReportNow = new System.Windows.Forms.CheckBox();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.genericWizPage4 = new BELNETEC.LORVORIX.UIControls.GenericWizPage();
            this.transhipmentOperationLocationControl1 = new BELNETEC.LORVORIX.Operations.UIControls.TranshipmentOperationLocationControl();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.genericWizPage7 = new BELNETEC.LORVORIX.UIControls.GenericWizPage();
            this.specieLandingControl1 = new SpecieLandingControl();
            this.transhipmentGenericDataControl1 = new BELNETEC.LORVORIX.Operations.UIControls.TranshipmentGenericDataControl();
            this.label2 = new System.Windows.Forms.Label();
            this.reportsDestinationEntitiesControl1 = new BELNETEC.LORVORIX.UIControls.ReportsDestinationEntitiesControl();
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
            this.tabPage5.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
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
            this.specieLandingControl1.AllowAddSpecie = true;
            this.specieLandingControl1.ForeColor = System.Drawing.Color.Black;
            this.specieLandingControl1.LandingColumnHeaderText = "Receber";
            this.specieLandingControl1.LinkColor = System.Drawing.Color.White;
            this.specieLandingControl1.Name = "specieLandingControl1";
            this.specieLandingControl1.ShowFAOGearTypeColumn = false;
            this.specieLandingControl1.WeightLandedHeaderText = "Peso Recebido [Kg]";
            // 
            // transhipmentGenericDataControl1
            // 
            resources.ApplyResources(this.transhipmentGenericDataControl1, "transhipmentGenericDataControl1");
            this.transhipmentGenericDataControl1.Name = "transhipmentGenericDataControl1";
            this.transhipmentGenericDataControl1.OtherShipIdentification = "Identificação do outro navio (dador):";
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
            // TranshipmentFromOperationWizardForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "TranshipmentFromOperationWizardForm";
            this.Load += new System.EventHandler(this.TranshipmentFromOperationCatchWizardForm_Load);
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

        private System.Windows.Forms.TabPage tabPage5;
        private BELNETEC.LORVORIX.UIControls.GenericWizPage genericWizPage3;
        private System.Windows.Forms.TabPage tabPage3;
        private BELNETEC.LORVORIX.UIControls.GenericWizPage genericWizPage4;
        private System.Windows.Forms.TabPage tabPage4;
        private BELNETEC.LORVORIX.UIControls.GenericWizPage genericWizPage7;
        private BELNETEC.LORVORIX.Operations.UIControls.TranshipmentGenericDataControl transhipmentGenericDataControl1;
        private BELNETEC.LORVORIX.Operations.UIControls.TranshipmentOperationLocationControl transhipmentOperationLocationControl1;
        private System.Windows.Forms.Label label2;
        private BELNETEC.LORVORIX.UIControls.ReportsDestinationEntitiesControl reportsDestinationEntitiesControl1;
        private System.Windows.Forms.CheckBox ckDontPreview;
        private System.Windows.Forms.CheckBox ckDontSendReportNow;
        private SpecieLandingControl specieLandingControl1;
    }
}
