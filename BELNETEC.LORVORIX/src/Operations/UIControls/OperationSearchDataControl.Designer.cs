namespace BELNETEC.LORVORIX.Operations.UIControls
{
	partial class OperationSearchDataControl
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OperationSearchDataControl));
			this.label5 = new System.Windows.Forms.Label();
			this.dtpStartDate = new System.Windows.Forms.DateTimePicker();
			this.label3 = new System.Windows.Forms.Label();
			this.dtpEndDate = new System.Windows.Forms.DateTimePicker();
			this.ckHideOperationsWithValidReport = new System.Windows.Forms.CheckBox();
			this.ckHideOperationsDeleted = new System.Windows.Forms.CheckBox();
			this.linkShowTrip = new System.Windows.Forms.LinkLabel();
			this.linkShowLastWeek = new System.Windows.Forms.LinkLabel();
			this.SuspendLayout();
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.Name = "label5";
			// 
			// dtpStartDate
			// 
			this.dtpStartDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			resources.ApplyResources(this.dtpStartDate, "dtpStartDate");
			this.dtpStartDate.Name = "dtpStartDate";
			this.dtpStartDate.ValueChanged += new System.EventHandler(this.dtpStartDate_ValueChanged);
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.Name = "label3";
			// 
			// dtpEndDate
			// 
			this.dtpEndDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			resources.ApplyResources(this.dtpEndDate, "dtpEndDate");
			this.dtpEndDate.Name = "dtpEndDate";
			this.dtpEndDate.ValueChanged += new System.EventHandler(this.dtpEndDate_ValueChanged);
			// 
			// ckHideOperationsWithValidReport
			// 
			resources.ApplyResources(this.ckHideOperationsWithValidReport, "ckHideOperationsWithValidReport");
			this.ckHideOperationsWithValidReport.Name = "ckHideOperationsWithValidReport";
			this.ckHideOperationsWithValidReport.UseVisualStyleBackColor = true;
			this.ckHideOperationsWithValidReport.CheckedChanged += new System.EventHandler(this.ckHideOperationsWithValidReport_CheckedChanged);
			// 
			// ckHideOperationsDeleted
			// 
			resources.ApplyResources(this.ckHideOperationsDeleted, "ckHideOperationsDeleted");
			this.ckHideOperationsDeleted.Checked = true;
			this.ckHideOperationsDeleted.CheckState = System.Windows.Forms.CheckState.Checked;
			this.ckHideOperationsDeleted.Name = "ckHideOperationsDeleted";
			this.ckHideOperationsDeleted.UseVisualStyleBackColor = true;
			this.ckHideOperationsDeleted.CheckedChanged += new System.EventHandler(this.ckHideOperationsDeleted_CheckedChanged);
			// 
			// linkShowTrip
			// 
			resources.ApplyResources(this.linkShowTrip, "linkShowTrip");
			this.linkShowTrip.BackColor = System.Drawing.Color.Transparent;
			this.linkShowTrip.LinkColor = System.Drawing.Color.Blue;
			this.linkShowTrip.Name = "linkShowTrip";
			this.linkShowTrip.TabStop = true;
			this.linkShowTrip.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkShowTrip_LinkClicked);
			// 
			// linkShowLastWeek
			// 
			resources.ApplyResources(this.linkShowLastWeek, "linkShowLastWeek");
			this.linkShowLastWeek.BackColor = System.Drawing.Color.Transparent;
			this.linkShowLastWeek.LinkColor = System.Drawing.Color.Blue;
			this.linkShowLastWeek.Name = "linkShowLastWeek";
			this.linkShowLastWeek.TabStop = true;
			this.linkShowLastWeek.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkShowLastWeek_LinkClicked);
			// 
			// OperationSearchDataControl
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
			this.Controls.Add(this.linkShowLastWeek);
			this.Controls.Add(this.linkShowTrip);
			this.Controls.Add(this.ckHideOperationsDeleted);
			this.Controls.Add(this.ckHideOperationsWithValidReport);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.dtpEndDate);
			this.Controls.Add(this.label5);
			this.Controls.Add(this.dtpStartDate);
			this.Name = "OperationSearchDataControl";
			this.Load += new System.EventHandler(this.TranshipmentGenericDataControl_Load);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.DateTimePicker dtpStartDate;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.DateTimePicker dtpEndDate;
		private System.Windows.Forms.CheckBox ckHideOperationsWithValidReport;
		private System.Windows.Forms.CheckBox ckHideOperationsDeleted;
		private System.Windows.Forms.LinkLabel linkShowTrip;
		private System.Windows.Forms.LinkLabel linkShowLastWeek;
	}
}
