namespace BELNETEC.LORVORIX.Operations
{
    partial class ReportReplacementOptionsForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportReplacementOptionsForm));
            this.gradientPanel1 = new TestProject.GradientPanel();
            this.cbReport = new System.Windows.Forms.ComboBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.rdSendNewReport = new System.Windows.Forms.RadioButton();
            this.rdSendCorrectionReport = new System.Windows.Forms.RadioButton();
            this.btCancel = new System.Windows.Forms.Button();
            this.buttonOk = new System.Windows.Forms.Button();
            this.gradientPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.AccessibleDescription = null;
            this.gradientPanel1.AccessibleName = null;
            resources.ApplyResources(this.gradientPanel1, "gradientPanel1");
            this.gradientPanel1.BackgroundImage = null;
            this.gradientPanel1.Controls.Add(this.cbReport);
            this.gradientPanel1.Controls.Add(this.label2);
            this.gradientPanel1.Controls.Add(this.label1);
            this.gradientPanel1.Controls.Add(this.rdSendNewReport);
            this.gradientPanel1.Controls.Add(this.rdSendCorrectionReport);
            this.gradientPanel1.Controls.Add(this.btCancel);
            this.gradientPanel1.Controls.Add(this.buttonOk);
            this.gradientPanel1.Font = null;
            this.gradientPanel1.Name = "gradientPanel1";
            // 
            // cbReport
            // 
            this.cbReport.AccessibleDescription = null;
            this.cbReport.AccessibleName = null;
            resources.ApplyResources(this.cbReport, "cbReport");
            this.cbReport.BackgroundImage = null;
            this.cbReport.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbReport.DropDownWidth = 350;
            this.cbReport.FormattingEnabled = true;
            this.cbReport.Name = "cbReport";
            // 
            // label2
            // 
            this.label2.AccessibleDescription = null;
            this.label2.AccessibleName = null;
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Name = "label2";
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Name = "label1";
            // 
            // rdSendNewReport
            // 
            this.rdSendNewReport.AccessibleDescription = null;
            this.rdSendNewReport.AccessibleName = null;
            resources.ApplyResources(this.rdSendNewReport, "rdSendNewReport");
            this.rdSendNewReport.BackColor = System.Drawing.Color.Transparent;
            this.rdSendNewReport.BackgroundImage = null;
            this.rdSendNewReport.Name = "rdSendNewReport";
            this.rdSendNewReport.TabStop = true;
            this.rdSendNewReport.UseVisualStyleBackColor = false;
            this.rdSendNewReport.CheckedChanged += new System.EventHandler(this.rdSendNewReport_CheckedChanged);
            // 
            // rdSendCorrectionReport
            // 
            this.rdSendCorrectionReport.AccessibleDescription = null;
            this.rdSendCorrectionReport.AccessibleName = null;
            resources.ApplyResources(this.rdSendCorrectionReport, "rdSendCorrectionReport");
            this.rdSendCorrectionReport.BackColor = System.Drawing.Color.Transparent;
            this.rdSendCorrectionReport.BackgroundImage = null;
            this.rdSendCorrectionReport.Name = "rdSendCorrectionReport";
            this.rdSendCorrectionReport.TabStop = true;
            this.rdSendCorrectionReport.UseVisualStyleBackColor = false;
            this.rdSendCorrectionReport.CheckedChanged += new System.EventHandler(this.rdSendCorrectionReport_CheckedChanged);
            // 
            // btCancel
            // 
            this.btCancel.AccessibleDescription = null;
            this.btCancel.AccessibleName = null;
            resources.ApplyResources(this.btCancel, "btCancel");
            this.btCancel.BackColor = System.Drawing.Color.Transparent;
            this.btCancel.BackgroundImage = null;
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Font = null;
            this.btCancel.Image = global::BELNETEC.LORVORIX.Properties.Resources.delete2;
            this.btCancel.Name = "btCancel";
            this.btCancel.UseVisualStyleBackColor = false;
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            // 
            // buttonOk
            // 
            this.buttonOk.AccessibleDescription = null;
            this.buttonOk.AccessibleName = null;
            resources.ApplyResources(this.buttonOk, "buttonOk");
            this.buttonOk.BackColor = System.Drawing.Color.Transparent;
            this.buttonOk.BackgroundImage = null;
            this.buttonOk.Font = null;
            this.buttonOk.Image = global::BELNETEC.LORVORIX.Properties.Resources.check2;
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.UseVisualStyleBackColor = false;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // ReportReplacementOptionsForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.gradientPanel1);
            this.Font = null;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ReportReplacementOptionsForm";
            this.gradientPanel1.ResumeLayout(false);
            this.gradientPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private TestProject.GradientPanel gradientPanel1;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button btCancel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.RadioButton rdSendNewReport;
        private System.Windows.Forms.RadioButton rdSendCorrectionReport;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbReport;
    }
}
