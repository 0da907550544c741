namespace BELNETEC.LORVORIX.Operations.UIControls
{
    partial class FishingGearShotControl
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FishingGearShotControl));
            this.label3 = new System.Windows.Forms.Label();
            this.cbFishingGear = new System.Windows.Forms.ComboBox();
            this.linkManageFishingGears = new System.Windows.Forms.LinkLabel();
            this.txFishingDepthMeters = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.lorvorixDateTimeLatLongControl1 = new BELNETEC.LORVORIX.UIControls.LORVORIXDateTimeLatLongControl();
            this.SuspendLayout();
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.Name = "label3";
            // 
            // cbFishingGear
            // 
            resources.ApplyResources(this.cbFishingGear, "cbFishingGear");
            this.cbFishingGear.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbFishingGear.FormattingEnabled = true;
            this.cbFishingGear.Name = "cbFishingGear";
            // 
            // linkManageFishingGears
            // 
            this.linkManageFishingGears.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
            resources.ApplyResources(this.linkManageFishingGears, "linkManageFishingGears");
            this.linkManageFishingGears.LinkColor = System.Drawing.Color.White;
            this.linkManageFishingGears.Name = "linkManageFishingGears";
            this.linkManageFishingGears.TabStop = true;
            this.linkManageFishingGears.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkManageFishingGears_LinkClicked);
            // 
            // txFishingDepthMeters
            // 
            this.txFishingDepthMeters.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.txFishingDepthMeters, "txFishingDepthMeters");
            this.txFishingDepthMeters.Name = "txFishingDepthMeters";
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // lorvorixDateTimeLatLongControl1
            // 
            this.lorvorixDateTimeLatLongControl1.DateTime = new System.DateTime(2013, 4, 29, 18, 32, 3, 110);
            this.lorvorixDateTimeLatLongControl1.DateTimeTicks = null;
            resources.ApplyResources(this.lorvorixDateTimeLatLongControl1, "lorvorixDateTimeLatLongControl1");
            this.lorvorixDateTimeLatLongControl1.Name = "lorvorixDateTimeLatLongControl1";
            // 
            // FishingGearShotControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.lorvorixDateTimeLatLongControl1);
            this.Controls.Add(this.txFishingDepthMeters);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.cbFishingGear);
            this.Controls.Add(this.linkManageFishingGears);
            this.Name = "FishingGearShotControl";
            this.Load += new System.EventHandler(this.FishingGearShotControl_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cbFishingGear;
        private System.Windows.Forms.LinkLabel linkManageFishingGears;
        private System.Windows.Forms.TextBox txFishingDepthMeters;
        private System.Windows.Forms.Label label1;
        private BELNETEC.LORVORIX.UIControls.LORVORIXDateTimeLatLongControl lorvorixDateTimeLatLongControl1;
    }
}
