namespace BELNETEC.LORVORIX.Events
{
    partial class WarningEventForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WarningEventForm));
            this.panelHeader = new System.Windows.Forms.Panel();
            this.labelType = new System.Windows.Forms.Label();
            this.labelDescription = new System.Windows.Forms.Label();
            this.labelDetails = new System.Windows.Forms.Label();
            this.labelDate = new System.Windows.Forms.Label();
            this.buttonDismiss = new System.Windows.Forms.Button();
            this.buttonSnooze = new System.Windows.Forms.Button();
            this.comboBoxSnooze = new System.Windows.Forms.ComboBox();
            this.buttonClose = new System.Windows.Forms.Button();
            this.panelHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelHeader
            // 
            resources.ApplyResources(this.panelHeader, "panelHeader");
            this.panelHeader.Controls.Add(this.labelType);
            this.panelHeader.BackColor = System.Drawing.Color.Khaki;
            this.panelHeader.Name = "panelHeader";
            // 
            // labelType
            // 
            resources.ApplyResources(this.labelType, "labelType");
            this.labelType.Name = "labelType";
            // 
            // labelDescription
            // 
            resources.ApplyResources(this.labelDescription, "labelDescription");
            this.labelDescription.Name = "labelDescription";
            // 
            // labelDetails
            // 
            resources.ApplyResources(this.labelDetails, "labelDetails");
            this.labelDetails.Name = "labelDetails";
            // 
            // labelDate
            // 
            resources.ApplyResources(this.labelDate, "labelDate");
            this.labelDate.Name = "labelDate";
            // 
            // buttonDismiss
            // 
            resources.ApplyResources(this.buttonDismiss, "buttonDismiss");
            this.buttonDismiss.Name = "buttonDismiss";
            this.buttonDismiss.UseVisualStyleBackColor = true;
            this.buttonDismiss.Click += new System.EventHandler(this.buttonDismiss_Click);
            // 
            // buttonSnooze
            // 
            resources.ApplyResources(this.buttonSnooze, "buttonSnooze");
            this.buttonSnooze.Name = "buttonSnooze";
            this.buttonSnooze.UseVisualStyleBackColor = true;
            this.buttonSnooze.Click += new System.EventHandler(this.buttonSnooze_Click);
            // 
            // comboBoxSnooze
            // 
            resources.ApplyResources(this.comboBoxSnooze, "comboBoxSnooze");
            this.comboBoxSnooze.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxSnooze.Items.AddRange(new object[] { resources.GetString("Snooze5"), resources.GetString("Snooze10"), resources.GetString("Snooze15"), resources.GetString("Snooze30"), resources.GetString("Snooze60"), resources.GetString("Snooze1440") });
            this.comboBoxSnooze.Name = "comboBoxSnooze";
            // 
            // buttonClose
            // 
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // WarningEventForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panelHeader);
            this.Controls.Add(this.labelDescription);
            this.Controls.Add(this.labelDetails);
            this.Controls.Add(this.labelDate);
            this.Controls.Add(this.buttonDismiss);
            this.Controls.Add(this.buttonSnooze);
            this.Controls.Add(this.comboBoxSnooze);
            this.Controls.Add(this.buttonClose);
            this.TopMost = true;
            this.Name = "WarningEventForm";
            this.panelHeader.ResumeLayout(false);
            this.panelHeader.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        protected System.Windows.Forms.Panel panelHeader;
        private System.Windows.Forms.Label labelType;
        private System.Windows.Forms.Label labelDescription;
        private System.Windows.Forms.Label labelDetails;
        private System.Windows.Forms.Label labelDate;
        private System.Windows.Forms.Button buttonDismiss;
        private System.Windows.Forms.Button buttonSnooze;
        private System.Windows.Forms.ComboBox comboBoxSnooze;
        private System.Windows.Forms.Button buttonClose;
    }
}
