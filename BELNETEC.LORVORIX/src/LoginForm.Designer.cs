namespace BELNETEC.LORVORIX
{
    partial class LoginForm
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LoginForm));
            this.labelStatus = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.buttonOk = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.gradientPanel1 = new TestProject.GradientPanel();
            this.multLangSelecetControl1 = new BELNETEC.LORVORIX.UIControls.MultLangSelectControl();
            this.linkLoginAsObserver = new System.Windows.Forms.LinkLabel();
            this.linkLoginAsInspector = new System.Windows.Forms.LinkLabel();
            this.linkShowMoreOptions = new System.Windows.Forms.LinkLabel();
            this.cbUser = new System.Windows.Forms.ComboBox();
            this.linkForgotPassword = new System.Windows.Forms.LinkLabel();
            this.txPassword = new System.Windows.Forms.TextBox();
            this.ckRememberPassword = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.gradientPanel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // labelStatus
            // 
            resources.ApplyResources(this.labelStatus, "labelStatus");
            this.labelStatus.Name = "labelStatus";
            // 
            // buttonOk
            // 
            resources.ApplyResources(this.buttonOk, "buttonOk");
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.UseVisualStyleBackColor = true;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.BackColor = System.Drawing.Color.Transparent;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.Controls.Add(this.multLangSelecetControl1);
            this.gradientPanel1.Controls.Add(this.buttonOk);
            this.gradientPanel1.Controls.Add(this.linkLoginAsObserver);
            this.gradientPanel1.Controls.Add(this.linkLoginAsInspector);
            this.gradientPanel1.Controls.Add(this.linkShowMoreOptions);
            this.gradientPanel1.Controls.Add(this.buttonCancel);
            this.gradientPanel1.Controls.Add(this.cbUser);
            this.gradientPanel1.Controls.Add(this.linkForgotPassword);
            this.gradientPanel1.Controls.Add(this.txPassword);
            this.gradientPanel1.Controls.Add(this.ckRememberPassword);
            this.gradientPanel1.Controls.Add(this.label1);
            this.gradientPanel1.Controls.Add(this.label2);
            this.gradientPanel1.Controls.Add(this.pictureBox1);
            resources.ApplyResources(this.gradientPanel1, "gradientPanel1");
            this.gradientPanel1.Name = "gradientPanel1";
            // 
            // multLangSelecetControl1
            // 
            this.multLangSelecetControl1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.multLangSelecetControl1, "multLangSelecetControl1");
            this.multLangSelecetControl1.Name = "multLangSelecetControl1";
            this.multLangSelecetControl1.LanguageChanged += new System.EventHandler(this.multLangSelecetControl1_LanguageChanged);
            // 
            // linkLoginAsObserver
            // 
            resources.ApplyResources(this.linkLoginAsObserver, "linkLoginAsObserver");
            this.linkLoginAsObserver.BackColor = System.Drawing.Color.Transparent;
            this.linkLoginAsObserver.Name = "linkLoginAsObserver";
            this.linkLoginAsObserver.TabStop = true;
            this.linkLoginAsObserver.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLoginAsObserver_LinkClicked);
            // 
            // linkLoginAsInspector
            // 
            this.linkLoginAsInspector.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            resources.ApplyResources(this.linkLoginAsInspector, "linkLoginAsInspector");
            this.linkLoginAsInspector.BackColor = System.Drawing.Color.Transparent;
            this.linkLoginAsInspector.Name = "linkLoginAsInspector";
            this.linkLoginAsInspector.TabStop = true;
            this.linkLoginAsInspector.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLoginAsInspector_LinkClicked);
            // 
            // linkShowMoreOptions
            // 
            this.linkShowMoreOptions.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            resources.ApplyResources(this.linkShowMoreOptions, "linkShowMoreOptions");
            this.linkShowMoreOptions.BackColor = System.Drawing.Color.Transparent;
            this.linkShowMoreOptions.Name = "linkShowMoreOptions";
            this.linkShowMoreOptions.TabStop = true;
            this.linkShowMoreOptions.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkShowMoreOptions_LinkClicked);
            // 
            // cbUser
            // 
            this.cbUser.ForeColor = System.Drawing.Color.Navy;
            this.cbUser.FormattingEnabled = true;
            resources.ApplyResources(this.cbUser, "cbUser");
            this.cbUser.Name = "cbUser";
            this.cbUser.SelectedIndexChanged += new System.EventHandler(this.cbUser_SelectedIndexChanged);
            this.cbUser.TextChanged += new System.EventHandler(this.cbUser_TextChanged);
            // 
            // linkForgotPassword
            // 
            resources.ApplyResources(this.linkForgotPassword, "linkForgotPassword");
            this.linkForgotPassword.BackColor = System.Drawing.Color.Transparent;
            this.linkForgotPassword.Name = "linkForgotPassword";
            this.linkForgotPassword.TabStop = true;
            this.linkForgotPassword.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkForgotPassword_LinkClicked);
            // 
            // txPassword
            // 
            this.txPassword.ForeColor = System.Drawing.Color.Navy;
            resources.ApplyResources(this.txPassword, "txPassword");
            this.txPassword.Name = "txPassword";
            this.txPassword.UseSystemPasswordChar = true;
            // 
            // ckRememberPassword
            // 
            resources.ApplyResources(this.ckRememberPassword, "ckRememberPassword");
            this.ckRememberPassword.BackColor = System.Drawing.Color.Transparent;
            this.ckRememberPassword.Name = "ckRememberPassword";
            this.ckRememberPassword.UseVisualStyleBackColor = false;
            this.ckRememberPassword.CheckedChanged += new System.EventHandler(this.ckRememberPassword_CheckedChanged);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Name = "label1";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Name = "label2";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = global::BELNETEC.LORVORIX.Properties.Resources.key1;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // LoginForm
            // 
            this.AcceptButton = this.buttonOk;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(225)))), ((int)(((byte)(252)))));
            this.CancelButton = this.buttonCancel;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.labelStatus);
            this.Controls.Add(this.gradientPanel1);
            this.ForeColor = System.Drawing.Color.Navy;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Name = "LoginForm";
            this.Load += new System.EventHandler(this.LoginForm_Load);
            this.gradientPanel1.ResumeLayout(false);
            this.gradientPanel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox txPassword;
        private System.Windows.Forms.Label labelStatus;
        private System.Windows.Forms.Button buttonCancel;
        private TestProject.GradientPanel gradientPanel1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ComboBox cbUser;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox ckRememberPassword;
        private System.Windows.Forms.LinkLabel linkForgotPassword;
        private System.Windows.Forms.LinkLabel linkShowMoreOptions;
        private System.Windows.Forms.LinkLabel linkLoginAsInspector;
        private System.Windows.Forms.LinkLabel linkLoginAsObserver;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button buttonOk;
        private BELNETEC.LORVORIX.UIControls.MultLangSelectControl multLangSelecetControl1;
    }
}
