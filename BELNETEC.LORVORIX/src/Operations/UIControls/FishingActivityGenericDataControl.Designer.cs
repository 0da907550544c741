namespace BELNETEC.LORVORIX.Operations.UIControls
{
	partial class FishingActivityGenericDataControl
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
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FishingActivityGenericDataControl));
			this.ckInspectionMarker = new System.Windows.Forms.CheckBox();
			this.label5 = new System.Windows.Forms.Label();
			this.ckLastReportMarker = new System.Windows.Forms.CheckBox();
			this.label7 = new System.Windows.Forms.Label();
			this.cbNorwegianStockType = new System.Windows.Forms.ComboBox();
			this.cbVesselActivity = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.pairFishingPartnerControl1 = new BELNETEC.LORVORIX.Operations.UIControls.PairFishingPartnerControl();
			this.SuspendLayout();
			// 
			// ckInspectionMarker
			// 
			this.ckInspectionMarker.AccessibleDescription = null;
			this.ckInspectionMarker.AccessibleName = null;
			resources.ApplyResources(this.ckInspectionMarker, "ckInspectionMarker");
			this.ckInspectionMarker.BackgroundImage = null;
			this.ckInspectionMarker.Font = null;
			this.ckInspectionMarker.Name = "ckInspectionMarker";
			this.ckInspectionMarker.UseVisualStyleBackColor = true;
			// 
			// label5
			// 
			this.label5.AccessibleDescription = null;
			this.label5.AccessibleName = null;
			resources.ApplyResources(this.label5, "label5");
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.Name = "label5";
			// 
			// ckLastReportMarker
			// 
			this.ckLastReportMarker.AccessibleDescription = null;
			this.ckLastReportMarker.AccessibleName = null;
			resources.ApplyResources(this.ckLastReportMarker, "ckLastReportMarker");
			this.ckLastReportMarker.BackgroundImage = null;
			this.ckLastReportMarker.Font = null;
			this.ckLastReportMarker.Name = "ckLastReportMarker";
			this.ckLastReportMarker.UseVisualStyleBackColor = true;
			// 
			// label7
			// 
			this.label7.AccessibleDescription = null;
			this.label7.AccessibleName = null;
			resources.ApplyResources(this.label7, "label7");
			this.label7.BackColor = System.Drawing.Color.Transparent;
			this.label7.Name = "label7";
			// 
			// cbNorwegianStockType
			// 
			this.cbNorwegianStockType.AccessibleDescription = null;
			this.cbNorwegianStockType.AccessibleName = null;
			this.cbNorwegianStockType.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
			resources.ApplyResources(this.cbNorwegianStockType, "cbNorwegianStockType");
			this.cbNorwegianStockType.BackgroundImage = null;
			this.cbNorwegianStockType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbNorwegianStockType.FormattingEnabled = true;
			this.cbNorwegianStockType.Name = "cbNorwegianStockType";
			// 
			// cbVesselActivity
			// 
			this.cbVesselActivity.AccessibleDescription = null;
			this.cbVesselActivity.AccessibleName = null;
			this.cbVesselActivity.AccessibleRole = System.Windows.Forms.AccessibleRole.None;
			resources.ApplyResources(this.cbVesselActivity, "cbVesselActivity");
			this.cbVesselActivity.BackgroundImage = null;
			this.cbVesselActivity.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.cbVesselActivity.FormattingEnabled = true;
			this.cbVesselActivity.Name = "cbVesselActivity";
			// 
			// label1
			// 
			this.label1.AccessibleDescription = null;
			this.label1.AccessibleName = null;
			resources.ApplyResources(this.label1, "label1");
			this.label1.Font = null;
			this.label1.Name = "label1";
			// 
			// pairFishingPartnerControl1
			// 
			this.pairFishingPartnerControl1.AccessibleDescription = null;
			this.pairFishingPartnerControl1.AccessibleName = null;
			resources.ApplyResources(this.pairFishingPartnerControl1, "pairFishingPartnerControl1");
			this.pairFishingPartnerControl1.BackgroundImage = null;
			this.pairFishingPartnerControl1.Font = null;
			this.pairFishingPartnerControl1.Name = "pairFishingPartnerControl1";
			this.pairFishingPartnerControl1.MaxElements = 1;
			// 
			// FishingActivityGenericDataControl
			// 
			this.AccessibleDescription = null;
			this.AccessibleName = null;
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackgroundImage = null;
			this.Controls.Add(this.label1);
			this.Controls.Add(this.pairFishingPartnerControl1);
			this.Controls.Add(this.ckInspectionMarker);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.ckLastReportMarker);
			this.Controls.Add(this.label7);
			this.Controls.Add(this.cbNorwegianStockType);
			this.Controls.Add(this.cbVesselActivity);
			this.Name = "FishingActivityGenericDataControl";
			this.Load += new System.EventHandler(this.FishingActivityGenericDataControl_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.CheckBox ckInspectionMarker;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.CheckBox ckLastReportMarker;
		private System.Windows.Forms.Label label7;
		private System.Windows.Forms.ComboBox cbNorwegianStockType;
		private System.Windows.Forms.ComboBox cbVesselActivity;
		private PairFishingPartnerControl pairFishingPartnerControl1;
		private System.Windows.Forms.Label label1;
	}
}
