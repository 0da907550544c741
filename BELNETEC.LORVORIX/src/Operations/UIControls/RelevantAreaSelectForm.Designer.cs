namespace BELNETEC.LORVORIX.Operations.UIControls
{
	partial class RelevantAreaSelectForm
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
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RelevantAreaSelectForm));
			this.gradientPanel1 = new TestProject.GradientPanel();
			this.relevantAreaPickerControl1 = new BELNETEC.LORVORIX.UIControls.RelevantAreaPickerControl();
			this.lbText = new System.Windows.Forms.Label();
			this.btOK = new System.Windows.Forms.Button();
			this.btCancel = new System.Windows.Forms.Button();
			this.gradientPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// gradientPanel1
			// 
			this.gradientPanel1.Controls.Add(this.relevantAreaPickerControl1);
			this.gradientPanel1.Controls.Add(this.lbText);
			this.gradientPanel1.Controls.Add(this.btOK);
			this.gradientPanel1.Controls.Add(this.btCancel);
			resources.ApplyResources(this.gradientPanel1, "gradientPanel1");
			this.gradientPanel1.Name = "gradientPanel1";
			// 
			// relevantAreaPickerControl1
			// 
			this.relevantAreaPickerControl1.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.relevantAreaPickerControl1, "relevantAreaPickerControl1");
			this.relevantAreaPickerControl1.Name = "relevantAreaPickerControl1";
			this.relevantAreaPickerControl1.ShowSeparatorLines = true;
			this.relevantAreaPickerControl1.GetCurrentAreaLinkColor = System.Drawing.Color.Blue; 
			// 
			// lbText
			// 
			this.lbText.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.lbText, "lbText");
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
			// RelevantAreaSelectForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.gradientPanel1);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "RelevantAreaSelectForm";
			this.ShowIcon = false;
			this.gradientPanel1.ResumeLayout(false);
			this.ResumeLayout(false);

		}

		#endregion

		private TestProject.GradientPanel gradientPanel1;
		private System.Windows.Forms.Button btOK;
		private System.Windows.Forms.Button btCancel;
		private System.Windows.Forms.Label lbText;
		private BELNETEC.LORVORIX.UIControls.RelevantAreaPickerControl relevantAreaPickerControl1;
	}
}
