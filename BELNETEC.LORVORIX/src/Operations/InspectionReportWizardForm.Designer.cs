namespace BELNETEC.LORVORIX.Operations
{
    partial class InspectionReportWizardForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InspectionReportWizardForm));
            this.label2 = new System.Windows.Forms.Label();
            this.reportsDestinationEntitiesControl1 = new BELNETEC.LORVORIX.UIControls.ReportsDestinationEntitiesControl();
            this.label1 = new System.Windows.Forms.Label();
            this.comboBoxCountries = new System.Windows.Forms.ComboBox();
            this.countryBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.dtpEntryDate = new System.Windows.Forms.DateTimePicker();
            this.label3 = new System.Windows.Forms.Label();
            this.labelInspectorName = new System.Windows.Forms.Label();
            this.textBoxInspectorName = new System.Windows.Forms.TextBox();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.genericWizPage3 = new BELNETEC.LORVORIX.UIControls.GenericWizPage();
            this.radioButtonPort = new System.Windows.Forms.RadioButton();
            this.latitudeLongitudeControl1 = new BELNETEC.LORVORIX.UIControls.LatitudeLongitudeControl();
            this.areaPortPickerControl1 = new BELNETEC.LORVORIX.UIControls.AreaPortPickerControl();
            this.radioButtonSea = new System.Windows.Forms.RadioButton();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.genericWizPage4 = new BELNETEC.LORVORIX.UIControls.GenericWizPage();
            this.ckDontPreview = new System.Windows.Forms.CheckBox();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.genericWizPage1.SuspendLayout();
            this.genericWizPage2.SuspendLayout();
            this.mTabControl.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.countryBindingSource)).BeginInit();
            this.tabPage3.SuspendLayout();
            this.genericWizPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.genericWizPage4.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabPage1
            // 
            resources.ApplyResources(this.tabPage1, "tabPage1");
            // 
            // genericWizPage1
            // 
            this.genericWizPage1.Controls.Add(this.label2);
            this.genericWizPage1.Controls.Add(this.reportsDestinationEntitiesControl1);
            resources.ApplyResources(this.genericWizPage1, "genericWizPage1");
            // 
            // genericWizPage2
            // 
            this.genericWizPage2.Controls.Add(this.textBoxInspectorName);
            this.genericWizPage2.Controls.Add(this.labelInspectorName);
            this.genericWizPage2.Controls.Add(this.dtpEntryDate);
            this.genericWizPage2.Controls.Add(this.label3);
            this.genericWizPage2.Controls.Add(this.label1);
            this.genericWizPage2.Controls.Add(this.comboBoxCountries);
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
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Name = "label2";
            // 
            // reportsDestinationEntitiesControl1
            // 
            resources.ApplyResources(this.reportsDestinationEntitiesControl1, "reportsDestinationEntitiesControl1");
            this.reportsDestinationEntitiesControl1.Name = "reportsDestinationEntitiesControl1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // comboBoxCountries
            // 
            this.comboBoxCountries.DataSource = this.countryBindingSource;
            this.comboBoxCountries.DisplayMember = "AsString";
            this.comboBoxCountries.FormattingEnabled = true;
            resources.ApplyResources(this.comboBoxCountries, "comboBoxCountries");
            this.comboBoxCountries.Name = "comboBoxCountries";
            this.comboBoxCountries.ValueMember = "This";
            // 
            // countryBindingSource
            // 
            this.countryBindingSource.DataSource = typeof(BELNETEC.LORVORIX.Protocol.Model.Country);
            // 
            // dtpEntryDate
            // 
            resources.ApplyResources(this.dtpEntryDate, "dtpEntryDate");
            this.dtpEntryDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dtpEntryDate.Name = "dtpEntryDate";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // labelInspectorName
            // 
            resources.ApplyResources(this.labelInspectorName, "labelInspectorName");
            this.labelInspectorName.Name = "labelInspectorName";
            // 
            // textBoxInspectorName
            // 
            resources.ApplyResources(this.textBoxInspectorName, "textBoxInspectorName");
            this.textBoxInspectorName.Name = "textBoxInspectorName";
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.genericWizPage3);
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // genericWizPage3
            // 
            resources.ApplyResources(this.genericWizPage3, "genericWizPage3");
            this.genericWizPage3.BackColor = System.Drawing.Color.Transparent;
            this.genericWizPage3.Controls.Add(this.radioButtonPort);
            this.genericWizPage3.Controls.Add(this.latitudeLongitudeControl1);
            this.genericWizPage3.Controls.Add(this.areaPortPickerControl1);
            this.genericWizPage3.Controls.Add(this.radioButtonSea);
            this.genericWizPage3.Name = "genericWizPage3";
            // 
            // radioButtonPort
            // 
            resources.ApplyResources(this.radioButtonPort, "radioButtonPort");
            this.radioButtonPort.Checked = true;
            this.radioButtonPort.Name = "radioButtonPort";
            this.radioButtonPort.TabStop = true;
            this.radioButtonPort.UseVisualStyleBackColor = true;
            this.radioButtonPort.CheckedChanged += new System.EventHandler(this.radioButtonPort_CheckedChanged);
            // 
            // latitudeLongitudeControl1
            // 
            this.latitudeLongitudeControl1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.latitudeLongitudeControl1, "latitudeLongitudeControl1");
            this.latitudeLongitudeControl1.Name = "latitudeLongitudeControl1";
            this.latitudeLongitudeControl1.WasChangedByUser = false;
            // 
            // areaPortPickerControl1
            // 
            this.areaPortPickerControl1.BackColor = System.Drawing.Color.Transparent;
            this.areaPortPickerControl1.LevelsCount = 2;
            resources.ApplyResources(this.areaPortPickerControl1, "areaPortPickerControl1");
            this.areaPortPickerControl1.Name = "areaPortPickerControl1";
            this.areaPortPickerControl1.ShowTitle = false;
            this.areaPortPickerControl1.Title = "Selecção de Porto";
            // 
            // radioButtonSea
            // 
            resources.ApplyResources(this.radioButtonSea, "radioButtonSea");
            this.radioButtonSea.Name = "radioButtonSea";
            this.radioButtonSea.UseVisualStyleBackColor = true;
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.genericWizPage4);
            resources.ApplyResources(this.tabPage4, "tabPage4");
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // genericWizPage4
            // 
            resources.ApplyResources(this.genericWizPage4, "genericWizPage4");
            this.genericWizPage4.BackColor = System.Drawing.Color.Transparent;
            this.genericWizPage4.Controls.Add(this.ckDontPreview);
            this.genericWizPage4.Name = "genericWizPage4";
            // 
            // ckDontPreview
            // 
            resources.ApplyResources(this.ckDontPreview, "ckDontPreview");
            this.ckDontPreview.BackColor = System.Drawing.Color.Transparent;
            this.ckDontPreview.Name = "ckDontPreview";
            this.ckDontPreview.UseVisualStyleBackColor = false;
            // 
            // InspectionReportWizardForm
            // 
            resources.ApplyResources(this, "$this");
            this.Name = "InspectionReportWizardForm";
            this.Load += new System.EventHandler(this.InspectionReportWizardForm_Load);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.genericWizPage1.ResumeLayout(false);
            this.genericWizPage2.ResumeLayout(false);
            this.genericWizPage2.PerformLayout();
            this.mTabControl.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.countryBindingSource)).EndInit();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.genericWizPage3.ResumeLayout(false);
            this.genericWizPage3.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.genericWizPage4.ResumeLayout(false);
            this.genericWizPage4.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label2;
        private BELNETEC.LORVORIX.UIControls.ReportsDestinationEntitiesControl reportsDestinationEntitiesControl1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBoxCountries;
        private System.Windows.Forms.TextBox textBoxInspectorName;
        private System.Windows.Forms.Label labelInspectorName;
        private System.Windows.Forms.DateTimePicker dtpEntryDate;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TabPage tabPage3;
        private BELNETEC.LORVORIX.UIControls.GenericWizPage genericWizPage3;
        private System.Windows.Forms.RadioButton radioButtonPort;
        private System.Windows.Forms.RadioButton radioButtonSea;
        private BELNETEC.LORVORIX.UIControls.LatitudeLongitudeControl latitudeLongitudeControl1;
        private BELNETEC.LORVORIX.UIControls.AreaPortPickerControl areaPortPickerControl1;
        private System.Windows.Forms.TabPage tabPage4;
        private BELNETEC.LORVORIX.UIControls.GenericWizPage genericWizPage4;
        private System.Windows.Forms.CheckBox ckDontPreview;
        private System.Windows.Forms.BindingSource countryBindingSource;
    }
}
