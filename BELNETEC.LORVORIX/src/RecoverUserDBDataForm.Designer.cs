namespace BELNETEC.LORVORIX
{
    partial class RecoverUserDBDataForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RecoverUserDBDataForm));
            this.label1 = new System.Windows.Forms.Label();
            this.listBoxProgress = new System.Windows.Forms.ListBox();
            this.buttonRecover = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // listBoxProgress
            // 
            this.listBoxProgress.HorizontalScrollbar = true;
            resources.ApplyResources(this.listBoxProgress, "listBoxProgress");
            this.listBoxProgress.Name = "listBoxProgress";
            // 
            // buttonRecover
            // 
            this.buttonRecover.Click += new System.EventHandler(this.buttonRecover_Click);
            resources.ApplyResources(this.buttonRecover, "buttonRecover");
            this.buttonRecover.Name = "buttonRecover";
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btCancel, "btCancel");
            this.btCancel.Name = "btCancel";
            // 
            // RecoverUserDBDataForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.listBoxProgress);
            this.Controls.Add(this.buttonRecover);
            this.Controls.Add(this.btCancel);
            this.Name = "RecoverUserDBDataForm";
            this.CancelButton = this.btCancel;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ListBox listBoxProgress;
        private System.Windows.Forms.Button buttonRecover;
        private System.Windows.Forms.Button btCancel;
    }
}
