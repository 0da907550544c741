namespace BELNETEC.LORVORIX.Operations
{
    partial class FishingOperationGearRetrievedWizardForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            if( disposing && (components != null) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FishingOperationGearRetrievedWizardForm));
            this.label1 = new System.Windows.Forms.Label();
            this.txFishingDepthMeters = new System.Windows.Forms.TextBox();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.genericWizPage5 = new BELNETEC.LORVORIX.UIControls.GenericWizPage();
            this.lorvorixDateTimeLatLongControlLoss = new BELNETEC.LORVORIX.UIControls.LORVORIXDateTimeLatLongControl();
            this.label7 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txGearLossNumberOfUnits = new System.Windows.Forms.TextBox();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.genericWizPage6 = new BELNETEC.LORVORIX.UIControls.GenericWizPage();
            this.lorvorixDateTimeLatLongControlRecovery = new BELNETEC.LORVORIX.UIControls.LORVORIXDateTimeLatLongControl();
            this.label3 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txGearRecoveryNumberOfUnits = new System.Windows.Forms.TextBox();
            this.ckHasGearLoss = new System.Windows.Forms.CheckBox();
            this.ckHasGearRecovery = new System.Windows.Forms.CheckBox();
            this.lorvorixDateTimeLatLongControl1 = new BELNETEC.LORVORIX.UIControls.LORVORIXDateTimeLatLongControl();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.genericWizPage2.SuspendLayout();
            this.mTabControl.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.genericWizPage5.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.genericWizPage6.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabPage1
            // 
            resources.ApplyResources(this.tabPage1, "tabPage1");
            // 
            // tabPage2
            // 
            resources.ApplyResources(this.tabPage2, "tabPage2");
            // 
            // genericWizPage1
            // 
            resources.ApplyResources(this.genericWizPage1, "genericWizPage1");
            // 
            // genericWizPage2
            // 
            this.genericWizPage2.Controls.Add(this.ckHasGearRecovery);
            this.genericWizPage2.Controls.Add(this.txFishingDepthMeters);
            this.genericWizPage2.Controls.Add(this.label1);
            this.genericWizPage2.Controls.Add(this.ckHasGearLoss);
            this.genericWizPage2.Controls.Add(this.lorvorixDateTimeLatLongControl1);
            resources.ApplyResources(this.genericWizPage2, "genericWizPage2");
            // 
            // mTabControl
            // 
            this.mTabControl.Controls.Add(this.tabPage3);
            this.mTabControl.Controls.Add(this.tabPage4);
            resources.ApplyResources(this.mTabControl, "mTabControl");
            this.mTabControl.Controls.SetChildIndex(this.tabPage4, 0);
            this.mTabControl.Controls.SetChildIndex(this.tabPage3, 0);
            this.mTabControl.Controls.SetChildIndex(this.tabPage2, 0);
            this.mTabControl.Controls.SetChildIndex(this.tabPage1, 0);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Name = "label1";
            // 
            // txFishingDepthMeters
            // 
            this.txFishingDepthMeters.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.txFishingDepthMeters, "txFishingDepthMeters");
            this.txFishingDepthMeters.Name = "txFishingDepthMeters";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.genericWizPage5);
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // genericWizPage5
            // 
            resources.ApplyResources(this.genericWizPage5, "genericWizPage5");
            this.genericWizPage5.BackColor = System.Drawing.Color.Transparent;
            this.genericWizPage5.Controls.Add(this.lorvorixDateTimeLatLongControlLoss);
            this.genericWizPage5.Controls.Add(this.label7);
            this.genericWizPage5.Controls.Add(this.label2);
            this.genericWizPage5.Controls.Add(this.txGearLossNumberOfUnits);
            this.genericWizPage5.Name = "genericWizPage5";
            // 
            // lorvorixDateTimeLatLongControlLoss
            // 
            this.lorvorixDateTimeLatLongControlLoss.DateTime = new System.DateTime(2013, 4, 29, 18, 32, 3, 110);
            this.lorvorixDateTimeLatLongControlLoss.DateTimeTicks = null;
            resources.ApplyResources(this.lorvorixDateTimeLatLongControlLoss, "lorvorixDateTimeLatLongControlLoss");
            this.lorvorixDateTimeLatLongControlLoss.Name = "lorvorixDateTimeLatLongControlLoss";
            this.lorvorixDateTimeLatLongControlLoss.WasLatLonChangedByUser = false;
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.BackColor = System.Drawing.Color.Transparent;
            this.label7.ForeColor = System.Drawing.Color.White;
            this.label7.Name = "label7";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Name = "label2";
            // 
            // txGearLossNumberOfUnits
            // 
            this.txGearLossNumberOfUnits.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.txGearLossNumberOfUnits, "txGearLossNumberOfUnits");
            this.txGearLossNumberOfUnits.Name = "txGearLossNumberOfUnits";
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.genericWizPage6);
            resources.ApplyResources(this.tabPage4, "tabPage4");
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // genericWizPage6
            // 
            resources.ApplyResources(this.genericWizPage6, "genericWizPage6");
            this.genericWizPage6.BackColor = System.Drawing.Color.Transparent;
            this.genericWizPage6.Controls.Add(this.lorvorixDateTimeLatLongControlRecovery);
            this.genericWizPage6.Controls.Add(this.label3);
            this.genericWizPage6.Controls.Add(this.label4);
            this.genericWizPage6.Controls.Add(this.txGearRecoveryNumberOfUnits);
            this.genericWizPage6.Name = "genericWizPage6";
            // 
            // lorvorixDateTimeLatLongControlRecovery
            // 
            this.lorvorixDateTimeLatLongControlRecovery.DateTime = new System.DateTime(2013, 4, 29, 18, 32, 3, 110);
            this.lorvorixDateTimeLatLongControlRecovery.DateTimeTicks = null;
            resources.ApplyResources(this.lorvorixDateTimeLatLongControlRecovery, "lorvorixDateTimeLatLongControlRecovery");
            this.lorvorixDateTimeLatLongControlRecovery.Name = "lorvorixDateTimeLatLongControlRecovery";
            this.lorvorixDateTimeLatLongControlRecovery.WasLatLonChangedByUser = false;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Name = "label3";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Name = "label4";
            // 
            // txGearRecoveryNumberOfUnits
            // 
            this.txGearRecoveryNumberOfUnits.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.txGearRecoveryNumberOfUnits, "txGearRecoveryNumberOfUnits");
            this.txGearRecoveryNumberOfUnits.Name = "txGearRecoveryNumberOfUnits";
            // 
            // ckHasGearLoss
            // 
            resources.ApplyResources(this.ckHasGearLoss, "ckHasGearLoss");
            this.ckHasGearLoss.Name = "ckHasGearLoss";
            this.ckHasGearLoss.UseVisualStyleBackColor = true;
            this.ckHasGearLoss.CheckedChanged += new System.EventHandler(this.ckHasGearLossRecovery_CheckedChanged);
            // 
            // ckHasGearRecovery
            // 
            resources.ApplyResources(this.ckHasGearRecovery, "ckHasGearRecovery");
            this.ckHasGearRecovery.Name = "ckHasGearRecovery";
            this.ckHasGearRecovery.UseVisualStyleBackColor = true;
            this.ckHasGearRecovery.CheckedChanged += new System.EventHandler(this.ckHasGearLossRecovery_CheckedChanged);
            // 
            // lorvorixDateTimeLatLongControl1
            // 
            this.lorvorixDateTimeLatLongControl1.DateTime = new System.DateTime(2013, 4, 29, 18, 32, 3, 110);
            this.lorvorixDateTimeLatLongControl1.DateTimeTicks = null;
            resources.ApplyResources(this.lorvorixDateTimeLatLongControl1, "lorvorixDateTimeLatLongControl1");
            this.lorvorixDateTimeLatLongControl1.Name = "lorvorixDateTimeLatLongControl1";
            this.lorvorixDateTimeLatLongControl1.WasLatLonChangedByUser = false;
            // 
            // FishingOperationGearRetrievedWizardForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Name = "FishingOperationGearRetrievedWizardForm";
            this.Load += new System.EventHandler(this.StartFishingOperationWizardForm_Load);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.genericWizPage2.ResumeLayout(false);
            this.genericWizPage2.PerformLayout();
            this.mTabControl.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.genericWizPage5.ResumeLayout(false);
            this.genericWizPage5.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.genericWizPage6.ResumeLayout(false);
            this.genericWizPage6.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txFishingDepthMeters;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TabPage tabPage4;
        private BELNETEC.LORVORIX.UIControls.GenericWizPage genericWizPage5;
        private BELNETEC.LORVORIX.UIControls.GenericWizPage genericWizPage6;
        private System.Windows.Forms.CheckBox ckHasGearLoss;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txGearLossNumberOfUnits;
        private BELNETEC.LORVORIX.UIControls.LORVORIXDateTimeLatLongControl lorvorixDateTimeLatLongControl1;
        private BELNETEC.LORVORIX.UIControls.LORVORIXDateTimeLatLongControl lorvorixDateTimeLatLongControlLoss;
        private System.Windows.Forms.CheckBox ckHasGearRecovery;
        private BELNETEC.LORVORIX.UIControls.LORVORIXDateTimeLatLongControl lorvorixDateTimeLatLongControlRecovery;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txGearRecoveryNumberOfUnits;
    }
}
