namespace BELNETEC.LORVORIX.Operations
{
    partial class SpecieCatchDataForm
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

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpecieCatchDataForm));
            this.gradientPanel1 = new TestProject.GradientPanel();
            this.btOK = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.specieCatchDataControl1 = new BELNETEC.LORVORIX.Operations.SpecieCatchDataControl();
            this.gradientPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.Controls.Add(this.btOK);
            this.gradientPanel1.Controls.Add(this.btCancel);
            this.gradientPanel1.Controls.Add(this.specieCatchDataControl1);
            resources.ApplyResources(this.gradientPanel1, "gradientPanel1");
            this.gradientPanel1.Name = "gradientPanel1";
            // 
            // btOK
            // 
            resources.ApplyResources(this.btOK, "btOK");
            this.btOK.BackColor = System.Drawing.Color.Transparent;
            this.btOK.Image = global::BELNETEC.LORVORIX.Properties.Resources.check2;
            this.btOK.Name = "btOK";
            this.btOK.UseVisualStyleBackColor = false;
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // btCancel
            // 
            resources.ApplyResources(this.btCancel, "btCancel");
            this.btCancel.BackColor = System.Drawing.Color.Transparent;
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Image = global::BELNETEC.LORVORIX.Properties.Resources.delete2;
            this.btCancel.Name = "btCancel";
            this.btCancel.UseVisualStyleBackColor = false;
            // 
            // specieCatchDataControl1
            // 
            resources.ApplyResources(this.specieCatchDataControl1, "specieCatchDataControl1");
            this.specieCatchDataControl1.BackColor = System.Drawing.Color.Transparent;
            this.specieCatchDataControl1.Name = "specieCatchDataControl1";
            this.specieCatchDataControl1.ShowDiscardControls = true;
            this.specieCatchDataControl1.ShowHeldInNetsControls = true;
            this.specieCatchDataControl1.ShowImatureControls = true;
            this.specieCatchDataControl1.ShowSizeControls = true;
            // 
            // SpecieCatchDataForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gradientPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SpecieCatchDataForm";
            this.Load += new System.EventHandler(this.SpecieCatchDataForm_Load);
            this.gradientPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private TestProject.GradientPanel gradientPanel1;
        private System.Windows.Forms.Button btOK;
        private System.Windows.Forms.Button btCancel;
        private SpecieCatchDataControl specieCatchDataControl1;
    }
}
