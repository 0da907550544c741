namespace BELNETEC.LORVORIX
{
    partial class HelpForm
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
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HelpForm));
            this.textBoxGuide = new System.Windows.Forms.TextBox();
            this.labelDocuments = new System.Windows.Forms.Label();
            this.listBoxDocuments = new System.Windows.Forms.ListBox();
            this.buttonOpen = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // textBoxGuide
            // 
            resources.ApplyResources(this.textBoxGuide, "textBoxGuide");
            this.textBoxGuide.ReadOnly = true;
            this.textBoxGuide.Name = "textBoxGuide";
            // 
            // labelDocuments
            // 
            resources.ApplyResources(this.labelDocuments, "labelDocuments");
            this.labelDocuments.Name = "labelDocuments";
            // 
            // listBoxDocuments
            // 
            resources.ApplyResources(this.listBoxDocuments, "listBoxDocuments");
            this.listBoxDocuments.Name = "listBoxDocuments";
            this.listBoxDocuments.DoubleClick += new System.EventHandler(this.buttonOpen_Click);
            // 
            // buttonOpen
            // 
            resources.ApplyResources(this.buttonOpen, "buttonOpen");
            this.buttonOpen.Name = "buttonOpen";
            this.buttonOpen.UseVisualStyleBackColor = true;
            this.buttonOpen.Click += new System.EventHandler(this.buttonOpen_Click);
            // 
            // buttonClose
            // 
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // HelpForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.textBoxGuide);
            this.Controls.Add(this.labelDocuments);
            this.Controls.Add(this.listBoxDocuments);
            this.Controls.Add(this.buttonOpen);
            this.Controls.Add(this.buttonClose);
            this.Load += new System.EventHandler(this.HelpForm_Load);
            this.Name = "HelpForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.TextBox textBoxGuide;
        private System.Windows.Forms.Label labelDocuments;
        private System.Windows.Forms.ListBox listBoxDocuments;
        private System.Windows.Forms.Button buttonOpen;
        private System.Windows.Forms.Button buttonClose;
    }
}
