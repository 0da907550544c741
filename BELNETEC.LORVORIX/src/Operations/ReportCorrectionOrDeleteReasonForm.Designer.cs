namespace BELNETEC.LORVORIX.Operations
{
    partial class ReportCorrectionOrDeleteReasonForm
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportCorrectionOrDeleteReasonForm));
            this.labelDescription = new System.Windows.Forms.Label();
            this.txReason = new System.Windows.Forms.TextBox();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.buttonOk = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelDescription
            // 
            resources.ApplyResources(this.labelDescription, "labelDescription");
            this.labelDescription.Name = "labelDescription";
            // 
            // txReason
            // 
            this.txReason.Multiline = true;
            this.txReason.MaxLength = 255;
            this.txReason.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            resources.ApplyResources(this.txReason, "txReason");
            this.txReason.Name = "txReason";
            // 
            // toolTip1
            // 
            // 
            // buttonOk
            // 
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            resources.ApplyResources(this.buttonOk, "buttonOk");
            this.buttonOk.Name = "buttonOk";
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btCancel, "btCancel");
            this.btCancel.Name = "btCancel";
            // 
            // ReportCorrectionOrDeleteReasonForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelDescription);
            this.Controls.Add(this.txReason);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.btCancel);
            this.Name = "ReportCorrectionOrDeleteReasonForm";
            this.CancelButton = this.btCancel;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelDescription;
        private System.Windows.Forms.TextBox txReason;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button btCancel;
    }
}
