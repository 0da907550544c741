/*
 * Dialog that creates or edits a FishProcessing record. The constructor fills the four combo boxes
 * from FishProcessingManager lists, then either starts a fresh record or copies the given record's
 * values into the controls. buttonOk_Click checks the name, its uniqueness, every selection and
 * the numeric fields, then writes the values back into that same object, sets DialogResult to OK
 * and closes. The caller then reads Processing. The cancel button closes with DialogResult.Cancel
 * and writes nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using GALBEVIK.LORVORIX.Protocol.Serialization;
using BELNETEC.LORVORIX.Business;
using BELNETEC.LORVORIX.Protocol.Model;

namespace BELNETEC.LORVORIX
{
	public class FishProcessingPropertiesForm : Form
	{
		#region designer 

		#region fields

		/// <summary>
		/// When editing, this is the caller's own object, so a successful OK changes it in place
		/// rather than a copy.
		/// </summary>
		FishProcessing mProcessing;
		private System.ComponentModel.IContainer components;
		private TestProject.GradientPanel gradientPanel1;
		private ComboBox cbFishFreshnessType;
		private Label label4;
		private Label label2;
		private TextBox txName;
		private Label label6;
		private CheckBox ckDeleted;
		private TextBox txAvgWeightPerPackingUnitKg;
		private Button buttonOk;
		private Button btCancel;
		private ComboBox cbFishStateOfPreservationType;
		private Label label10;
		private ComboBox cbFishPackagingType;
		private Label label5;
		private ComboBox cbFishPresentationType;
		private Label label1;
		private TextBox textBoxTare;
		private Label label3;
		#endregion
		#endregion

		#region Properties 
		/// <summary>
		/// Get The new or edited FishProcessing
		/// </summary>
		public FishProcessing Processing
		{
			// After Cancel this is either an untouched new record or the caller's unchanged
			// record.
			get { return mProcessing; }
		}

		#endregion 

		#region constructor
		public FishProcessingPropertiesForm(FishProcessing processing)
            : base()
		{
			InitializeComponent();

			cbFishFreshnessType.DataSource = FishProcessingManager.FishFreshnessTypes;
			// Binding a DataSource selects the first item; clearing it makes the user choose, and
			// buttonOk_Click rejects a missing choice.
			cbFishFreshnessType.SelectedItem = null;

			// The "without package" entry must stay at index 0, because both the constructor and
			// buttonOk_Click read SelectedIndex 0 as no packaging. Items are added by hand instead
			// of through DataSource so this extra entry can sit before the real types.
			cbFishPackagingType.Items.Add(Properties.Resources.WithoutPackage);
			foreach (FishPackagingType fpt in FishProcessingManager.FishPackagingTypes) {
				cbFishPackagingType.Items.Add(fpt);
			}
			cbFishPackagingType.SelectedItem = null;

			cbFishPresentationType.DataSource = FishProcessingManager.FishPresentationTypes;
			cbFishPresentationType.SelectedItem = null;

			cbFishStateOfPreservationType.DataSource = FishProcessingManager.FishStateOfPreservationTypes;
			cbFishStateOfPreservationType.SelectedItem = null;

			if (processing == null)
			{
				// Adicionar Novo
				mProcessing = new FishProcessing();
				Text = BELNETEC.LORVORIX.Properties.Resources.AddNewFishPresentationForm;
			}
			else
			{
				// Editar		
				Text = BELNETEC.LORVORIX.Properties.Resources.EditFishPresentationForm;
				mProcessing = processing;

				txName.Text = mProcessing.Name;
				ckDeleted.Checked = mProcessing.Deleted;
				// The weights are shown with ToString and later read back as integers by
				// Utils.IntFieldRead.
				txAvgWeightPerPackingUnitKg.Text = mProcessing.AvgWeightPerPackingUnitKg.ToString();
				textBoxTare.Text = mProcessing.PackageTareWeightInKg.ToString();
				cbFishFreshnessType.SelectedItem = mProcessing.FishFreshnessType;

				if (mProcessing.FishPackagingType != null) {
					cbFishPackagingType.SelectedItem = mProcessing.FishPackagingType;
				} else {
					// A record with no packaging type maps back to the index-0 "without package"
					// entry.
					cbFishPackagingType.SelectedIndex = 0;
				}

				cbFishPresentationType.SelectedItem = mProcessing.FishPresentationType;
				cbFishStateOfPreservationType.SelectedItem = mProcessing.FishStateOfPreservationType;
			}
		}
		#endregion 

		#region event handling
		/// <summary>
		/// Test new field values and set changes to fish presentation
		/// </summary>
		private void buttonOk_Click(object sender, EventArgs e)
		{
			string name = txName.Text.Trim();
			
			// The name is trimmed before counting, so "  ab " counts as 2 characters and is
			// refused.
			if (name.Length < 3)
			{
				MessageBox.Show(BELNETEC.LORVORIX.Properties.Resources.NameWithThreeChars, BELNETEC.LORVORIX.Properties.Resources.AppName, 
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			
			FishProcessing fp = FishProcessingManager.GetProcessing(name);
			// A match with the same ID is the record being edited, so saving it under its
			// unchanged name passes.
			if (fp != null && fp.ID != mProcessing.ID)
			{
				MessageBox.Show(BELNETEC.LORVORIX.Properties.Resources.NameAlreadyExists, BELNETEC.LORVORIX.Properties.Resources.AppName,
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			if (cbFishFreshnessType.SelectedItem == null)
			{
				// The message is built from the label's own text, so it names the field the user
				// must fill.
				MessageBox.Show(BELNETEC.LORVORIX.Properties.Resources.MustSelectA + label4.Text + ".",
					BELNETEC.LORVORIX.Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			if (cbFishStateOfPreservationType.SelectedItem == null)
			{
				MessageBox.Show(BELNETEC.LORVORIX.Properties.Resources.MustSelectA + label10.Text + ".",
				 BELNETEC.LORVORIX.Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			if (cbFishPresentationType.SelectedItem == null)
			{
				MessageBox.Show(BELNETEC.LORVORIX.Properties.Resources.MustSelectA + label1.Text + ".",
					BELNETEC.LORVORIX.Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}
			if (cbFishPackagingType.SelectedItem == null)
			{
				MessageBox.Show(BELNETEC.LORVORIX.Properties.Resources.MustSelectA + label5.Text + ".",
					BELNETEC.LORVORIX.Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
				return;
			}

			// The weights are validated only when a real packaging type is chosen. Both use the
			// same bit-width limit from ReportSerializer. With no package, the text boxes are
			// ignored.
			if (cbFishPackagingType.SelectedIndex != 0) {
				if (!Utils.IntFieldValidate(txAvgWeightPerPackingUnitKg, label2.Text, ReportSerializer.ENCODING_PROCESSING_AVG_WEIGHT_PER_PACK_BITS))
					return;

				if (!Utils.IntFieldValidate(textBoxTare, label3.Text, ReportSerializer.ENCODING_PROCESSING_AVG_WEIGHT_PER_PACK_BITS))
					return;
			}

			// Nothing is written until every check has passed, so a refused OK leaves mProcessing
			// as it was.
			mProcessing.Name = name;
			mProcessing.FishFreshnessType = (FishFreshnessCategory)cbFishFreshnessType.SelectedItem;
			if (cbFishPackagingType.SelectedIndex == 0) {
				mProcessing.FishPackagingType = null;

				// Without a package, both weights are stored as 0 whatever the text boxes hold.
				mProcessing.AvgWeightPerPackingUnitKg = 0;
				mProcessing.PackageTareWeightInKg = 0;
			} else {
				mProcessing.FishPackagingType = (FishPackagingType)cbFishPackagingType.SelectedItem;

				mProcessing.AvgWeightPerPackingUnitKg = Utils.IntFieldRead(txAvgWeightPerPackingUnitKg);
				mProcessing.PackageTareWeightInKg = Utils.IntFieldRead(textBoxTare);
			}
			mProcessing.FishPresentationType = (FishPresentationType)cbFishPresentationType.SelectedItem;
			mProcessing.FishStateOfPreservationType = (FishPreservationState)cbFishStateOfPreservationType.SelectedItem;
			mProcessing.Deleted = ckDeleted.Checked;

			// Setting DialogResult to OK lets the code that showed the dialog know it should read
			// Processing.
			DialogResult = DialogResult.OK;
			Close();
		}
		#endregion 

		protected override void Dispose(bool disposing)
		{
			// Releases the designer's component container, if it was created, before the base form
			// disposes its controls.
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
			var resources = new System.ComponentModel.ComponentResourceManager(typeof(FishProcessingPropertiesForm));
			this.gradientPanel1 = new TestProject.GradientPanel();
			this.cbFishPackagingType = new System.Windows.Forms.ComboBox();
			this.label5 = new System.Windows.Forms.Label();
			this.cbFishPresentationType = new System.Windows.Forms.ComboBox();
			this.label1 = new System.Windows.Forms.Label();
			this.cbFishStateOfPreservationType = new System.Windows.Forms.ComboBox();
			this.label10 = new System.Windows.Forms.Label();
			this.btCancel = new System.Windows.Forms.Button();
			this.buttonOk = new System.Windows.Forms.Button();
			this.txAvgWeightPerPackingUnitKg = new System.Windows.Forms.TextBox();
			this.ckDeleted = new System.Windows.Forms.CheckBox();
			this.txName = new System.Windows.Forms.TextBox();
			this.label6 = new System.Windows.Forms.Label();
			this.label2 = new System.Windows.Forms.Label();
			this.cbFishFreshnessType = new System.Windows.Forms.ComboBox();
			this.label4 = new System.Windows.Forms.Label();
			this.label3 = new System.Windows.Forms.Label();
			this.textBoxTare = new System.Windows.Forms.TextBox();
			this.gradientPanel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// gradientPanel1
			// 
			this.gradientPanel1.Controls.Add(this.textBoxTare);
			this.gradientPanel1.Controls.Add(this.label3);
			this.gradientPanel1.Controls.Add(this.cbFishPackagingType);
			this.gradientPanel1.Controls.Add(this.label5);
			this.gradientPanel1.Controls.Add(this.cbFishPresentationType);
			this.gradientPanel1.Controls.Add(this.label1);
			this.gradientPanel1.Controls.Add(this.cbFishStateOfPreservationType);
			this.gradientPanel1.Controls.Add(this.label10);
			this.gradientPanel1.Controls.Add(this.btCancel);
			this.gradientPanel1.Controls.Add(this.buttonOk);
			this.gradientPanel1.Controls.Add(this.txAvgWeightPerPackingUnitKg);
			this.gradientPanel1.Controls.Add(this.ckDeleted);
			this.gradientPanel1.Controls.Add(this.txName);
			this.gradientPanel1.Controls.Add(this.label6);
			this.gradientPanel1.Controls.Add(this.label2);
			this.gradientPanel1.Controls.Add(this.cbFishFreshnessType);
			this.gradientPanel1.Controls.Add(this.label4);
			resources.ApplyResources(this.gradientPanel1, "gradientPanel1");
			this.gradientPanel1.Name = "gradientPanel1";
			// 
			// cbFishPackagingType
			// 
			this.cbFishPackagingType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.cbFishPackagingType, "cbFishPackagingType");
			this.cbFishPackagingType.FormattingEnabled = true;
			this.cbFishPackagingType.Name = "cbFishPackagingType";
			// 
			// label5
			// 
			resources.ApplyResources(this.label5, "label5");
			this.label5.BackColor = System.Drawing.Color.Transparent;
			this.label5.Name = "label5";
			// 
			// cbFishPresentationType
			// 
			this.cbFishPresentationType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.cbFishPresentationType, "cbFishPresentationType");
			this.cbFishPresentationType.FormattingEnabled = true;
			this.cbFishPresentationType.Name = "cbFishPresentationType";
			// 
			// label1
			// 
			resources.ApplyResources(this.label1, "label1");
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Name = "label1";
			// 
			// cbFishStateOfPreservationType
			// 
			this.cbFishStateOfPreservationType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.cbFishStateOfPreservationType, "cbFishStateOfPreservationType");
			this.cbFishStateOfPreservationType.FormattingEnabled = true;
			this.cbFishStateOfPreservationType.Name = "cbFishStateOfPreservationType";
			// 
			// label10
			// 
			resources.ApplyResources(this.label10, "label10");
			this.label10.BackColor = System.Drawing.Color.Transparent;
			this.label10.Name = "label10";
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
			// buttonOk
			// 
			resources.ApplyResources(this.buttonOk, "buttonOk");
			this.buttonOk.BackColor = System.Drawing.Color.Transparent;
			this.buttonOk.Image = global::BELNETEC.LORVORIX.Properties.Resources.check2;
			this.buttonOk.Name = "buttonOk";
			this.buttonOk.UseVisualStyleBackColor = false;
			this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
			// 
			// txAvgWeightPerPackingUnitKg
			// 
			resources.ApplyResources(this.txAvgWeightPerPackingUnitKg, "txAvgWeightPerPackingUnitKg");
			this.txAvgWeightPerPackingUnitKg.Name = "txAvgWeightPerPackingUnitKg";
			// 
			// ckDeleted
			// 
			resources.ApplyResources(this.ckDeleted, "ckDeleted");
			this.ckDeleted.BackColor = System.Drawing.Color.Transparent;
			this.ckDeleted.Name = "ckDeleted";
			this.ckDeleted.UseVisualStyleBackColor = false;
			// 
			// txName
			// 
			resources.ApplyResources(this.txName, "txName");
			this.txName.ForeColor = System.Drawing.Color.Navy;
			this.txName.Name = "txName";
			// 
			// label6
			// 
			resources.ApplyResources(this.label6, "label6");
			this.label6.BackColor = System.Drawing.Color.Transparent;
			this.label6.Name = "label6";
			// 
			// label2
			// 
			resources.ApplyResources(this.label2, "label2");
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Name = "label2";
			// 
			// cbFishFreshnessType
			// 
			this.cbFishFreshnessType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			resources.ApplyResources(this.cbFishFreshnessType, "cbFishFreshnessType");
			this.cbFishFreshnessType.FormattingEnabled = true;
			this.cbFishFreshnessType.Name = "cbFishFreshnessType";
			// 
			// label4
			// 
			resources.ApplyResources(this.label4, "label4");
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.Name = "label4";
			// 
			// label3
			// 
			resources.ApplyResources(this.label3, "label3");
			this.label3.BackColor = System.Drawing.Color.Transparent;
			this.label3.Name = "label3";
			// 
			// textBoxTare
			// 
			resources.ApplyResources(this.textBoxTare, "textBoxTare");
			this.textBoxTare.Name = "textBoxTare";
			// 
			// FishProcessingPropertiesForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.gradientPanel1);
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FishProcessingPropertiesForm";
			this.gradientPanel1.ResumeLayout(false);
			this.gradientPanel1.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

	}
}
