namespace BELNETEC.LORVORIX
{
    partial class UserChangePasswordForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserChangePasswordForm));
            this.labelUser = new System.Windows.Forms.Label();
            this.lbUserName = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txOldPassword = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.txNewPassword = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.txNewPasswordConf = new System.Windows.Forms.TextBox();
            this.buttonOk = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelUser
            // 
            resources.ApplyResources(this.labelUser, "labelUser");
            this.labelUser.Name = "labelUser";
            // 
            // lbUserName
            // 
            resources.ApplyResources(this.lbUserName, "lbUserName");
            this.lbUserName.Name = "lbUserName";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // txOldPassword
            // 
            this.txOldPassword.UseSystemPasswordChar = true;
            resources.ApplyResources(this.txOldPassword, "txOldPassword");
            this.txOldPassword.Name = "txOldPassword";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // txNewPassword
            // 
            this.txNewPassword.UseSystemPasswordChar = true;
            resources.ApplyResources(this.txNewPassword, "txNewPassword");
            this.txNewPassword.Name = "txNewPassword";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // txNewPasswordConf
            // 
            this.txNewPasswordConf.UseSystemPasswordChar = true;
            resources.ApplyResources(this.txNewPasswordConf, "txNewPasswordConf");
            this.txNewPasswordConf.Name = "txNewPasswordConf";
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
            // UserChangePasswordForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelUser);
            this.Controls.Add(this.lbUserName);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.txOldPassword);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.txNewPassword);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.txNewPasswordConf);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.btCancel);
            this.Name = "UserChangePasswordForm";
            this.CancelButton = this.btCancel;
            this.Load += new System.EventHandler(this.UserChangePasswordForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelUser;
        private System.Windows.Forms.Label lbUserName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txOldPassword;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txNewPassword;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txNewPasswordConf;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.Button btCancel;
    }
}
