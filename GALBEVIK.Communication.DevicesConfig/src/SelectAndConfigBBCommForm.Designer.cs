namespace BELNETEC.Communication.DevicesConfig
{
    partial class SelectAndConfigBBCommForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SelectAndConfigBBCommForm));
            this.button1 = new System.Windows.Forms.Button();
            this.selectAndConfigBBCommControl1 = new BELNETEC.Communication.DevicesConfig.SelectAndConfigBBCommControl();
            this.SuspendLayout();
            // 
            // button1
            // 
            resources.ApplyResources(this.button1, "button1");
            this.button1.Name = "button1";
            this.button1.UseVisualStyleBackColor = true;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // selectAndConfigBBCommControl1
            // 
            resources.ApplyResources(this.selectAndConfigBBCommControl1, "selectAndConfigBBCommControl1");
            this.selectAndConfigBBCommControl1.CfgFilesFolderPath = "";
            this.selectAndConfigBBCommControl1.Name = "selectAndConfigBBCommControl1";
            this.selectAndConfigBBCommControl1.SelectedConnectionType = BELNETEC.Communication.DevicesConfig.ConnectionType.RS232;
            // 
            // SelectAndConfigBBCommForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(225)))), ((int)(((byte)(252)))));
            this.Controls.Add(this.button1);
            this.Controls.Add(this.selectAndConfigBBCommControl1);
            this.Name = "SelectAndConfigBBCommForm";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private SelectAndConfigBBCommControl selectAndConfigBBCommControl1;
        private System.Windows.Forms.Button button1;
    }
}
