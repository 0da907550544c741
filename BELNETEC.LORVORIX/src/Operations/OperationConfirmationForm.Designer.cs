namespace BELNETEC.LORVORIX.Operations
{
    partial class OperationConfirmationForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OperationConfirmationForm));
            this.viewAndPrintReportsControl1 = new BELNETEC.LORVORIX.PrintReports.ViewAndPrintReportsControl();
            this.buttonFinish = new System.Windows.Forms.Button();
            this.checkBoxDontSendReport = new System.Windows.Forms.CheckBox();
            this.buttonBack = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // viewAndPrintReportsControl1
            // 
            this.viewAndPrintReportsControl1.AccessibleDescription = null;
            this.viewAndPrintReportsControl1.AccessibleName = null;
            resources.ApplyResources(this.viewAndPrintReportsControl1, "viewAndPrintReportsControl1");
            this.viewAndPrintReportsControl1.BackgroundImage = null;
            this.viewAndPrintReportsControl1.Font = null;
            this.viewAndPrintReportsControl1.Name = "viewAndPrintReportsControl1";
            // 
            // buttonFinish
            // 
            this.buttonFinish.AccessibleDescription = null;
            this.buttonFinish.AccessibleName = null;
            resources.ApplyResources(this.buttonFinish, "buttonFinish");
            this.buttonFinish.BackgroundImage = null;
            this.buttonFinish.Font = null;
            this.buttonFinish.Name = "buttonFinish";
            this.buttonFinish.UseVisualStyleBackColor = true;
            this.buttonFinish.Click += new System.EventHandler(this.buttonFinish_Click);
            // 
            // checkBoxDontSendReport
            // 
            this.checkBoxDontSendReport.AccessibleDescription = null;
            this.checkBoxDontSendReport.AccessibleName = null;
            resources.ApplyResources(this.checkBoxDontSendReport, "checkBoxDontSendReport");
            this.checkBoxDontSendReport.BackgroundImage = null;
            this.checkBoxDontSendReport.Font = null;
            this.checkBoxDontSendReport.Name = "checkBoxDontSendReport";
            this.checkBoxDontSendReport.UseVisualStyleBackColor = true;
            // 
            // buttonBack
            // 
            this.buttonBack.AccessibleDescription = null;
            this.buttonBack.AccessibleName = null;
            resources.ApplyResources(this.buttonBack, "buttonBack");
            this.buttonBack.BackgroundImage = null;
            this.buttonBack.Font = null;
            this.buttonBack.Name = "buttonBack";
            this.buttonBack.UseVisualStyleBackColor = true;
            this.buttonBack.Click += new System.EventHandler(this.buttonBack_Click);
            // 
            // OperationConfirmationForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Controls.Add(this.buttonBack);
            this.Controls.Add(this.checkBoxDontSendReport);
            this.Controls.Add(this.buttonFinish);
            this.Controls.Add(this.viewAndPrintReportsControl1);
            this.Icon = null;
            this.Name = "OperationConfirmationForm";
            this.ShowIcon = false;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private BELNETEC.LORVORIX.PrintReports.ViewAndPrintReportsControl viewAndPrintReportsControl1;
        private System.Windows.Forms.Button buttonFinish;
        private System.Windows.Forms.CheckBox checkBoxDontSendReport;
        private System.Windows.Forms.Button buttonBack;
    }
}
