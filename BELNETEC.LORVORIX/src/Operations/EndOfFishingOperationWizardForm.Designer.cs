namespace BELNETEC.LORVORIX.Operations
{
    partial class EndOfFishingOperationWizardForm
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EndOfFishingOperationWizardForm));
            this.label1 = new System.Windows.Forms.Label();
            this.dtpEndOfFishing = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.ckDontSendReportNow = new System.Windows.Forms.CheckBox();
            this.ckDontPreview = new System.Windows.Forms.CheckBox();
            this.genericWizPage1.SuspendLayout();
            this.genericWizPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // genericWizPage1
            // 
            resources.ApplyResources(this.genericWizPage1, "genericWizPage1");
            this.genericWizPage1.Name = "genericWizPage1";
            this.genericWizPage1.Controls.Add(this.label1);
            this.genericWizPage1.Controls.Add(this.dtpEndOfFishing);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // dtpEndOfFishing
            // 
            this.dtpEndOfFishing.CustomFormat = "yyyy-MM-dd HH:mm";
            this.dtpEndOfFishing.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            resources.ApplyResources(this.dtpEndOfFishing, "dtpEndOfFishing");
            this.dtpEndOfFishing.Name = "dtpEndOfFishing";
            // 
            // genericWizPage2
            // 
            resources.ApplyResources(this.genericWizPage2, "genericWizPage2");
            this.genericWizPage2.Name = "genericWizPage2";
            this.genericWizPage2.Controls.Add(this.label2);
            this.genericWizPage2.Controls.Add(this.ckDontSendReportNow);
            this.genericWizPage2.Controls.Add(this.ckDontPreview);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // ckDontSendReportNow
            // 
            resources.ApplyResources(this.ckDontSendReportNow, "ckDontSendReportNow");
            this.ckDontSendReportNow.Name = "ckDontSendReportNow";
            // 
            // ckDontPreview
            // 
            resources.ApplyResources(this.ckDontPreview, "ckDontPreview");
            this.ckDontPreview.Name = "ckDontPreview";
            // 
            // EndOfFishingOperationWizardForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "EndOfFishingOperationWizardForm";
            this.Load += new System.EventHandler(this.EndOfFishingOperationWizardForm_Load);
            this.genericWizPage1.ResumeLayout(false);
            this.genericWizPage1.PerformLayout();
            this.genericWizPage2.ResumeLayout(false);
            this.genericWizPage2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker dtpEndOfFishing;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.CheckBox ckDontSendReportNow;
        private System.Windows.Forms.CheckBox ckDontPreview;
    }
}
