namespace BELNETEC.LORVORIX
{
    partial class UserPropertiesForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserPropertiesForm));
            this.label1 = new System.Windows.Forms.Label();
            this.txLoginName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txUserName = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cbType = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.txPassword = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txPasswordConf = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.txAddressStreet = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txAddressPostalCode = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.txAddressCity = new System.Windows.Forms.TextBox();
            this.buttonOk = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txLoginName
            // 
            resources.ApplyResources(this.txLoginName, "txLoginName");
            this.txLoginName.Name = "txLoginName";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // txUserName
            // 
            resources.ApplyResources(this.txUserName, "txUserName");
            this.txUserName.Name = "txUserName";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // cbType
            // 
            this.cbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbType, "cbType");
            this.cbType.Name = "cbType";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.Name = "label4";
            // 
            // txPassword
            // 
            this.txPassword.UseSystemPasswordChar = true;
            resources.ApplyResources(this.txPassword, "txPassword");
            this.txPassword.Name = "txPassword";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.Name = "label5";
            // 
            // txPasswordConf
            // 
            this.txPasswordConf.UseSystemPasswordChar = true;
            resources.ApplyResources(this.txPasswordConf, "txPasswordConf");
            this.txPasswordConf.Name = "txPasswordConf";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // txAddressStreet
            // 
            resources.ApplyResources(this.txAddressStreet, "txAddressStreet");
            this.txAddressStreet.Name = "txAddressStreet";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // txAddressPostalCode
            // 
            resources.ApplyResources(this.txAddressPostalCode, "txAddressPostalCode");
            this.txAddressPostalCode.Name = "txAddressPostalCode";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.Name = "label8";
            // 
            // txAddressCity
            // 
            resources.ApplyResources(this.txAddressCity, "txAddressCity");
            this.txAddressCity.Name = "txAddressCity";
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
            // UserPropertiesForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txLoginName);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txUserName);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cbType);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.txPassword);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.txPasswordConf);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.txAddressStreet);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.txAddressPostalCode);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.txAddressCity);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.btCancel);
            this.Name = "UserPropertiesForm";
            this.CancelButton = this.btCancel;
            this.Load += new System.EventHandler(this.UserPropertiesForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txLoginName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txUserName;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cbType;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txPassword;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txPasswordConf;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txAddressStreet;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.TextBox txAddressPostalCode;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox txAddressCity;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button btCancel;
    }
}
