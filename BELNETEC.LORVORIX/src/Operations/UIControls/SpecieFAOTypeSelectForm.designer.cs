namespace BELNETEC.LORVORIX.Operations.UIControls
{
	partial class SpecieFAOTypeSelectForm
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpecieFAOTypeSelectForm));
			this.specieFAOTypeSelectControl1 = new BELNETEC.LORVORIX.Operations.SpecieFAOTypeSelectControl();
			this.gradientPanel1 = new TestProject.GradientPanel();
			this.lbText = new System.Windows.Forms.Label();
			this.btOK = new System.Windows.Forms.Button();
			this.btCancel = new System.Windows.Forms.Button();
			this.gradientPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// specieFAOTypeSelectControl1
			// 
			this.specieFAOTypeSelectControl1.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.specieFAOTypeSelectControl1, "specieFAOTypeSelectControl1");
			this.specieFAOTypeSelectControl1.Name = "specieFAOTypeSelectControl1";
			this.specieFAOTypeSelectControl1.TextColor = System.Drawing.Color.FromArgb(0, 0, 255);
			// 
			// gradientPanel1
			// 
			this.gradientPanel1.Controls.Add(this.lbText);
			this.gradientPanel1.Controls.Add(this.btOK);
			this.gradientPanel1.Controls.Add(this.btCancel);
			this.gradientPanel1.Controls.Add(this.specieFAOTypeSelectControl1);
			resources.ApplyResources(this.gradientPanel1, "gradientPanel1");
			this.gradientPanel1.Name = "gradientPanel1";
			// 
			// lbText
			// 
			resources.ApplyResources(this.lbText, "lbText");
			this.lbText.BackColor = System.Drawing.Color.Transparent;
			this.lbText.Name = "lbText";
			// 
			// btOK
			// 
			resources.ApplyResources(this.btOK, "btOK");
			this.btOK.BackColor = System.Drawing.Color.Transparent;
			this.btOK.Image = global::BELNETEC.LORVORIX.Properties.Resources.check2;
			this.btOK.Name = "btOK";
			this.btOK.UseVisualStyleBackColor = false;
			this.btOK.Click += new System.EventHandler(this.btOK_Click);
			// 
			// btCancel
			// 
			resources.ApplyResources(this.btCancel, "btCancel");
			this.btCancel.BackColor = System.Drawing.Color.Transparent;
			this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btCancel.Image = global::BELNETEC.LORVORIX.Properties.Resources.delete2;
			this.btCancel.Name = "btCancel";
			this.btCancel.UseVisualStyleBackColor = false;
			// 
			// SpecieFAOTypeSelectForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.gradientPanel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "SpecieFAOTypeSelectForm";
			this.ShowIcon = false;
			this.gradientPanel1.ResumeLayout(false);
			this.gradientPanel1.PerformLayout();
			this.ResumeLayout(false);
		}

		#endregion

		private SpecieFAOTypeSelectControl specieFAOTypeSelectControl1;
		private TestProject.GradientPanel gradientPanel1;
		private System.Windows.Forms.Button btOK;
		private System.Windows.Forms.Button btCancel;
		private System.Windows.Forms.Label lbText;
	}
}
