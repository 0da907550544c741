namespace BELNETEC.LORVORIX
{
    partial class SetVesselInfo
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SetVesselInfo));
            this.label1 = new System.Windows.Forms.Label();
            this.txRadioCallSign = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txVesselName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txSkipperName = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txSkipperAddress = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txSvalbardAuthentication = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txCantarilhoLicense = new System.Windows.Forms.TextBox();
            this.buttonOk = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txRadioCallSign
            // 
            this.txRadioCallSign.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            resources.ApplyResources(this.txRadioCallSign, "txRadioCallSign");
            this.txRadioCallSign.Name = "txRadioCallSign";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // txVesselName
            // 
            resources.ApplyResources(this.txVesselName, "txVesselName");
            this.txVesselName.Name = "txVesselName";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // txSkipperName
            // 
            resources.ApplyResources(this.txSkipperName, "txSkipperName");
            this.txSkipperName.Name = "txSkipperName";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // txSkipperAddress
            // 
            this.txSkipperAddress.Multiline = true;
            resources.ApplyResources(this.txSkipperAddress, "txSkipperAddress");
            this.txSkipperAddress.Name = "txSkipperAddress";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // txSvalbardAuthentication
            // 
            resources.ApplyResources(this.txSvalbardAuthentication, "txSvalbardAuthentication");
            this.txSvalbardAuthentication.Name = "txSvalbardAuthentication";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // txCantarilhoLicense
            // 
            resources.ApplyResources(this.txCantarilhoLicense, "txCantarilhoLicense");
            this.txCantarilhoLicense.Name = "txCantarilhoLicense";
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
            // SetVesselInfo
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txRadioCallSign);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txVesselName);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txSkipperName);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txSkipperAddress);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txSvalbardAuthentication);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txCantarilhoLicense);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.btCancel);
            this.Name = "SetVesselInfo";
            this.CancelButton = this.btCancel;
            this.Load += new System.EventHandler(this.SetVesselInfo_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txRadioCallSign;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txVesselName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txSkipperName;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txSkipperAddress;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txSvalbardAuthentication;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txCantarilhoLicense;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button btCancel;
    }
}
