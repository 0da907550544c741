namespace BELNETEC.LORVORIX.Reports
{
    partial class CatchOnExitOperationWizardForm
    {
        private System.ComponentModel.IContainer components = null;

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CatchOnExitOperationWizardForm));
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.specieSelectControl1 = new BELNETEC.LORVORIX.Operations.SpecieSelectControl();
            this.specieListControl1 = new BELNETEC.LORVORIX.Operations.SpecieListControl();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.genericWizPage4 = new BELNETEC.LORVORIX.UIControls.GenericWizPage();
            this.label4 = new System.Windows.Forms.Label();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.genericWizPage3 = new BELNETEC.LORVORIX.UIControls.GenericWizPage();
            this.cbSpecieType = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tabPage5 = new System.Windows.Forms.TabPage();
            this.genericWizPage5 = new BELNETEC.LORVORIX.UIControls.GenericWizPage();
            this.ckDontPreview = new System.Windows.Forms.CheckBox();
            this.ckDontSendReportNow = new System.Windows.Forms.CheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.tabPage6 = new System.Windows.Forms.TabPage();
            this.genericWizPage6 = new BELNETEC.LORVORIX.UIControls.GenericWizPage();
            this.label7 = new System.Windows.Forms.Label();
            this.numericUpDownFishingDays = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.specieSelectControl2 = new BELNETEC.LORVORIX.Operations.SpecieSelectControl();
            this.label3 = new System.Windows.Forms.Label();
            this.listViewOperations = new System.Windows.Forms.ListView();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.reportsDestinationEntitiesControl1 = new BELNETEC.LORVORIX.UIControls.ReportsDestinationEntitiesControl();
            this.coordinatesAndAreaSelectionControl1 = new BELNETEC.LORVORIX.UIControls.CoordinatesAndAreaSelectionControl();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.genericWizPage1.SuspendLayout();
            this.genericWizPage2.SuspendLayout();
            this.mTabControl.SuspendLayout();
            this.splitContainer1.Panel1.SuspendLayout();
            this.splitContainer1.Panel2.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.genericWizPage4.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.genericWizPage3.SuspendLayout();
            this.tabPage5.SuspendLayout();
            this.genericWizPage5.SuspendLayout();
            this.tabPage6.SuspendLayout();
            this.genericWizPage6.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFishingDays)).BeginInit();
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
            this.genericWizPage1.Controls.Add(this.label2);
            this.genericWizPage1.Controls.Add(this.reportsDestinationEntitiesControl1);
            resources.ApplyResources(this.genericWizPage1, "genericWizPage1");
            // 
            // genericWizPage2
            // 
            this.genericWizPage2.Controls.Add(this.coordinatesAndAreaSelectionControl1);
            resources.ApplyResources(this.genericWizPage2, "genericWizPage2");
            // 
            // mTabControl
            // 
            this.mTabControl.Controls.Add(this.tabPage3);
            this.mTabControl.Controls.Add(this.tabPage4);
            this.mTabControl.Controls.Add(this.tabPage6);
            this.mTabControl.Controls.Add(this.tabPage5);
            resources.ApplyResources(this.mTabControl, "mTabControl");
            this.mTabControl.Controls.SetChildIndex(this.tabPage5, 0);
            this.mTabControl.Controls.SetChildIndex(this.tabPage6, 0);
            this.mTabControl.Controls.SetChildIndex(this.tabPage4, 0);
            this.mTabControl.Controls.SetChildIndex(this.tabPage3, 0);
            this.mTabControl.Controls.SetChildIndex(this.tabPage2, 0);
            this.mTabControl.Controls.SetChildIndex(this.tabPage1, 0);
            // 
            // splitContainer1
            // 
            resources.ApplyResources(this.splitContainer1, "splitContainer1");
            this.splitContainer1.Name = "splitContainer1";
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.specieSelectControl1);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.specieListControl1);
            // 
            // specieSelectControl1
            // 
            resources.ApplyResources(this.specieSelectControl1, "specieSelectControl1");
            this.specieSelectControl1.ForeColor = System.Drawing.Color.Black;
            this.specieSelectControl1.Name = "specieSelectControl1";
            this.specieSelectControl1.ShowFAOGearTypeColumn = true;
            this.specieSelectControl1.ShowFishPresentationColumn = false;
            this.specieSelectControl1.ShowOperationMarker = false;
            // 
            // specieListControl1
            // 
            resources.ApplyResources(this.specieListControl1, "specieListControl1");
            this.specieListControl1.ForeColor = System.Drawing.Color.Black;
            this.specieListControl1.LinkColor = System.Drawing.Color.White;
            this.specieListControl1.Name = "specieListControl1";
            this.specieListControl1.ReadOnly = false;
            this.specieListControl1.ShowNumberOfFishColumn = true;
            this.specieListControl1.WeightHeaderSize = 60;
            this.specieListControl1.WeightHeaderText = "Peso [Kg]";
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
            this.genericWizPage4.Controls.Add(this.splitContainer1);
            this.genericWizPage4.Controls.Add(this.label4);
            this.genericWizPage4.Name = "genericWizPage4";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Name = "label4";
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
            this.genericWizPage3.Controls.Add(this.cbSpecieType);
            this.genericWizPage3.Controls.Add(this.label1);
            this.genericWizPage3.Name = "genericWizPage3";
            // 
            // cbSpecieType
            // 
            this.cbSpecieType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cbSpecieType, "cbSpecieType");
            this.cbSpecieType.FormattingEnabled = true;
            this.cbSpecieType.Name = "cbSpecieType";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Name = "label1";
            // 
            // tabPage5
            // 
            this.tabPage5.Controls.Add(this.genericWizPage5);
            resources.ApplyResources(this.tabPage5, "tabPage5");
            this.tabPage5.Name = "tabPage5";
            this.tabPage5.UseVisualStyleBackColor = true;
            // 
            // genericWizPage5
            // 
            resources.ApplyResources(this.genericWizPage5, "genericWizPage5");
            this.genericWizPage5.BackColor = System.Drawing.Color.Transparent;
            this.genericWizPage5.Controls.Add(this.ckDontPreview);
            this.genericWizPage5.Controls.Add(this.ckDontSendReportNow);
            this.genericWizPage5.Name = "genericWizPage5";
            // 
            // ckDontPreview
            // 
            resources.ApplyResources(this.ckDontPreview, "ckDontPreview");
            this.ckDontPreview.BackColor = System.Drawing.Color.Transparent;
            this.ckDontPreview.Name = "ckDontPreview";
            this.ckDontPreview.UseVisualStyleBackColor = false;
            // 
            // ckDontSendReportNow
            // 
            resources.ApplyResources(this.ckDontSendReportNow, "ckDontSendReportNow");
            this.ckDontSendReportNow.Name = "ckDontSendReportNow";
            this.ckDontSendReportNow.UseVisualStyleBackColor = true;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Name = "label2";
            // 
            // tabPage6
            // 
            this.tabPage6.Controls.Add(this.genericWizPage6);
            resources.ApplyResources(this.tabPage6, "tabPage6");
            this.tabPage6.Name = "tabPage6";
            this.tabPage6.UseVisualStyleBackColor = true;
            // 
            // genericWizPage6
            // 
            resources.ApplyResources(this.genericWizPage6, "genericWizPage6");
            this.genericWizPage6.BackColor = System.Drawing.Color.Transparent;
            this.genericWizPage6.Controls.Add(this.label7);
            this.genericWizPage6.Controls.Add(this.numericUpDownFishingDays);
            this.genericWizPage6.Controls.Add(this.label6);
            this.genericWizPage6.Controls.Add(this.specieSelectControl2);
            this.genericWizPage6.Controls.Add(this.label3);
            this.genericWizPage6.Controls.Add(this.listViewOperations);
            this.genericWizPage6.Name = "genericWizPage6";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.label7.Name = "label7";
            // 
            // numericUpDownFishingDays
            // 
            resources.ApplyResources(this.numericUpDownFishingDays, "numericUpDownFishingDays");
            this.numericUpDownFishingDays.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.numericUpDownFishingDays.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.numericUpDownFishingDays.Name = "numericUpDownFishingDays";
            this.numericUpDownFishingDays.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // specieSelectControl2
            // 
            resources.ApplyResources(this.specieSelectControl2, "specieSelectControl2");
            this.specieSelectControl2.ForeColor = System.Drawing.Color.Black;
            this.specieSelectControl2.Name = "specieSelectControl2";
            this.specieSelectControl2.ShowFAOGearTypeColumn = false;
            this.specieSelectControl2.ShowFishPresentationColumn = false;
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // listViewOperations
            // 
            this.listViewOperations.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.listViewOperations.AllowColumnReorder = true;
            resources.ApplyResources(this.listViewOperations, "listViewOperations");
            this.listViewOperations.CheckBoxes = true;
            this.listViewOperations.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2,
            this.columnHeader1,
            this.columnHeader4,
            this.columnHeader6,
            this.columnHeader7,
            this.columnHeader3,
            this.columnHeader5});
            this.listViewOperations.FullRowSelect = true;
            this.listViewOperations.GridLines = true;
            this.listViewOperations.HideSelection = false;
            this.listViewOperations.MultiSelect = false;
            this.listViewOperations.Name = "listViewOperations";
            this.listViewOperations.ShowGroups = false;
            this.listViewOperations.UseCompatibleStateImageBehavior = false;
            this.listViewOperations.View = System.Windows.Forms.View.Details;
            this.listViewOperations.ItemChecked += new System.Windows.Forms.ItemCheckedEventHandler(this.listViewOperations_ItemChecked);
            this.listViewOperations.VisibleChanged += new System.EventHandler(this.listViewOperations_VisibleChanged);
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader4
            // 
            resources.ApplyResources(this.columnHeader4, "columnHeader4");
            // 
            // columnHeader6
            // 
            resources.ApplyResources(this.columnHeader6, "columnHeader6");
            // 
            // columnHeader7
            // 
            resources.ApplyResources(this.columnHeader7, "columnHeader7");
            // 
            // columnHeader3
            // 
            resources.ApplyResources(this.columnHeader3, "columnHeader3");
            // 
            // columnHeader5
            // 
            resources.ApplyResources(this.columnHeader5, "columnHeader5");
            // 
            // reportsDestinationEntitiesControl1
            // 
            resources.ApplyResources(this.reportsDestinationEntitiesControl1, "reportsDestinationEntitiesControl1");
            this.reportsDestinationEntitiesControl1.Name = "reportsDestinationEntitiesControl1";
            // 
            // coordinatesAndAreaSelectionControl1
            // 
            this.coordinatesAndAreaSelectionControl1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.coordinatesAndAreaSelectionControl1, "coordinatesAndAreaSelectionControl1");
            this.coordinatesAndAreaSelectionControl1.Name = "coordinatesAndAreaSelectionControl1";
            this.coordinatesAndAreaSelectionControl1.AutoPosition = false;
            // 
            // CatchOnExitOperationWizardForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.Name = "CatchOnExitOperationWizardForm";
            this.Load += new System.EventHandler(this.CatchOnExitOperationWizardForm_Load);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.genericWizPage1.ResumeLayout(false);
            this.genericWizPage2.ResumeLayout(false);
            this.mTabControl.ResumeLayout(false);
            this.splitContainer1.Panel1.ResumeLayout(false);
            this.splitContainer1.Panel2.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.genericWizPage4.ResumeLayout(false);
            this.genericWizPage4.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.genericWizPage3.ResumeLayout(false);
            this.genericWizPage3.PerformLayout();
            this.tabPage5.ResumeLayout(false);
            this.tabPage5.PerformLayout();
            this.genericWizPage5.ResumeLayout(false);
            this.genericWizPage5.PerformLayout();
            this.tabPage6.ResumeLayout(false);
            this.tabPage6.PerformLayout();
            this.genericWizPage6.ResumeLayout(false);
            this.genericWizPage6.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownFishingDays)).EndInit();
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.TabPage tabPage4;
        private BELNETEC.LORVORIX.UIControls.GenericWizPage genericWizPage4;
        private System.Windows.Forms.TabPage tabPage3;
        private BELNETEC.LORVORIX.UIControls.GenericWizPage genericWizPage3;
        private System.Windows.Forms.TabPage tabPage5;
        private BELNETEC.LORVORIX.UIControls.GenericWizPage genericWizPage5;
        private BELNETEC.LORVORIX.UIControls.ReportsDestinationEntitiesControl reportsDestinationEntitiesControl1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.ComboBox cbSpecieType;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.CheckBox ckDontPreview;
        private System.Windows.Forms.CheckBox ckDontSendReportNow;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.SplitContainer splitContainer1;
        private BELNETEC.LORVORIX.Operations.SpecieSelectControl specieSelectControl1;
        private BELNETEC.LORVORIX.Operations.SpecieListControl specieListControl1;
        private BELNETEC.LORVORIX.UIControls.GenericWizPage genericWizPage6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.NumericUpDown numericUpDownFishingDays;
        private BELNETEC.LORVORIX.Operations.SpecieSelectControl specieSelectControl2;
        private System.Windows.Forms.ListView listViewOperations;
        private System.Windows.Forms.TabPage tabPage6;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private BELNETEC.LORVORIX.UIControls.CoordinatesAndAreaSelectionControl coordinatesAndAreaSelectionControl1;
    }
}
