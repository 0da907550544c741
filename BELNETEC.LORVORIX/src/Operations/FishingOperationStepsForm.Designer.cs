namespace BELNETEC.LORVORIX.Operations
{
    partial class FishingOperationStepsForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FishingOperationStepsForm));
            this.groupBoxShot = new System.Windows.Forms.GroupBox();
            this.fishingGearShotControl1 = new BELNETEC.LORVORIX.Operations.UIControls.FishingGearShotControl();
            this.buttonShot = new System.Windows.Forms.Button();
            this.groupBoxRetrieved = new System.Windows.Forms.GroupBox();
            this.labelRetrieved = new System.Windows.Forms.Label();
            this.buttonRetrieved = new System.Windows.Forms.Button();
            this.groupBoxCatch = new System.Windows.Forms.GroupBox();
            this.labelCatch = new System.Windows.Forms.Label();
            this.buttonCatch = new System.Windows.Forms.Button();
            this.ckSendReportNow = new System.Windows.Forms.CheckBox();
            this.btCancel = new System.Windows.Forms.Button();
            this.groupBoxShot.SuspendLayout();
            this.groupBoxRetrieved.SuspendLayout();
            this.groupBoxCatch.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBoxShot
            // 
            resources.ApplyResources(this.groupBoxShot, "groupBoxShot");
            this.groupBoxShot.Name = "groupBoxShot";
            this.groupBoxShot.Controls.Add(this.fishingGearShotControl1);
            this.groupBoxShot.Controls.Add(this.buttonShot);
            // 
            // fishingGearShotControl1
            // 
            resources.ApplyResources(this.fishingGearShotControl1, "fishingGearShotControl1");
            this.fishingGearShotControl1.Name = "fishingGearShotControl1";
            // 
            // buttonShot
            // 
            this.buttonShot.Click += new System.EventHandler(this.buttonShot_Click);
            resources.ApplyResources(this.buttonShot, "buttonShot");
            this.buttonShot.Name = "buttonShot";
            // 
            // groupBoxRetrieved
            // 
            resources.ApplyResources(this.groupBoxRetrieved, "groupBoxRetrieved");
            this.groupBoxRetrieved.Name = "groupBoxRetrieved";
            this.groupBoxRetrieved.Controls.Add(this.labelRetrieved);
            this.groupBoxRetrieved.Controls.Add(this.buttonRetrieved);
            // 
            // labelRetrieved
            // 
            resources.ApplyResources(this.labelRetrieved, "labelRetrieved");
            this.labelRetrieved.Name = "labelRetrieved";
            // 
            // buttonRetrieved
            // 
            this.buttonRetrieved.Click += new System.EventHandler(this.buttonRetrieved_Click);
            resources.ApplyResources(this.buttonRetrieved, "buttonRetrieved");
            this.buttonRetrieved.Name = "buttonRetrieved";
            // 
            // groupBoxCatch
            // 
            resources.ApplyResources(this.groupBoxCatch, "groupBoxCatch");
            this.groupBoxCatch.Name = "groupBoxCatch";
            this.groupBoxCatch.Controls.Add(this.labelCatch);
            this.groupBoxCatch.Controls.Add(this.buttonCatch);
            // 
            // labelCatch
            // 
            resources.ApplyResources(this.labelCatch, "labelCatch");
            this.labelCatch.Name = "labelCatch";
            // 
            // buttonCatch
            // 
            this.buttonCatch.Click += new System.EventHandler(this.buttonCatch_Click);
            resources.ApplyResources(this.buttonCatch, "buttonCatch");
            this.buttonCatch.Name = "buttonCatch";
            // 
            // ckSendReportNow
            // 
            resources.ApplyResources(this.ckSendReportNow, "ckSendReportNow");
            this.ckSendReportNow.Name = "ckSendReportNow";
            // 
            // btCancel
            // 
            this.btCancel.Click += new System.EventHandler(this.btCancel_Click);
            resources.ApplyResources(this.btCancel, "btCancel");
            this.btCancel.Name = "btCancel";
            // 
            // FishingOperationStepsForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxShot);
            this.Controls.Add(this.groupBoxRetrieved);
            this.Controls.Add(this.groupBoxCatch);
            this.Controls.Add(this.ckSendReportNow);
            this.Controls.Add(this.btCancel);
            this.Name = "FishingOperationStepsForm";
            this.CancelButton = this.btCancel;
            this.Load += new System.EventHandler(this.FishingOperationStepsForm_Load);
            this.groupBoxShot.ResumeLayout(false);
            this.groupBoxShot.PerformLayout();
            this.groupBoxRetrieved.ResumeLayout(false);
            this.groupBoxRetrieved.PerformLayout();
            this.groupBoxCatch.ResumeLayout(false);
            this.groupBoxCatch.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBoxShot;
        private BELNETEC.LORVORIX.Operations.UIControls.FishingGearShotControl fishingGearShotControl1;
        private System.Windows.Forms.Button buttonShot;
        private System.Windows.Forms.GroupBox groupBoxRetrieved;
        private System.Windows.Forms.Label labelRetrieved;
        private System.Windows.Forms.Button buttonRetrieved;
        private System.Windows.Forms.GroupBox groupBoxCatch;
        private System.Windows.Forms.Label labelCatch;
        private System.Windows.Forms.Button buttonCatch;
        private System.Windows.Forms.CheckBox ckSendReportNow;
        private System.Windows.Forms.Button btCancel;
    }
}
