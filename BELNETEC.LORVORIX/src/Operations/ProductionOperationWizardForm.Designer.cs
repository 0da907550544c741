namespace BELNETEC.LORVORIX.Operations
{
    partial class ProductionOperationWizardForm
    {
        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProductionOperationWizardForm));
            this.label1 = new System.Windows.Forms.Label();
            this.dtpProduction = new System.Windows.Forms.DateTimePicker();
            this.label2 = new System.Windows.Forms.Label();
            this.dataGridViewProduction = new System.Windows.Forms.DataGridView();
            this.genericWizPage1.SuspendLayout();
            this.genericWizPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // genericWizPage1
            // 
            resources.ApplyResources(this.genericWizPage1, "genericWizPage1");
            this.genericWizPage1.Name = "genericWizPage1";
            this.genericWizPage1.Controls.Add(this.label1);
            this.genericWizPage1.Controls.Add(this.dtpProduction);
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // dtpProduction
            // 
            this.dtpProduction.CustomFormat = "yyyy-MM-dd HH:mm";
            this.dtpProduction.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            resources.ApplyResources(this.dtpProduction, "dtpProduction");
            this.dtpProduction.Name = "dtpProduction";
            // 
            // genericWizPage2
            // 
            resources.ApplyResources(this.genericWizPage2, "genericWizPage2");
            this.genericWizPage2.Name = "genericWizPage2";
            this.genericWizPage2.Controls.Add(this.label2);
            this.genericWizPage2.Controls.Add(this.dataGridViewProduction);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // dataGridViewProduction
            // 
            this.dataGridViewProduction.AllowUserToAddRows = false;
            this.dataGridViewProduction.AllowUserToDeleteRows = false;
            this.dataGridViewProduction.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            resources.ApplyResources(this.dataGridViewProduction, "dataGridViewProduction");
            this.dataGridViewProduction.Name = "dataGridViewProduction";
            // 
            // ProductionOperationWizardForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "ProductionOperationWizardForm";
            this.Load += new System.EventHandler(this.ProductionOperationWizardForm_Load);
            this.genericWizPage1.ResumeLayout(false);
            this.genericWizPage1.PerformLayout();
            this.genericWizPage2.ResumeLayout(false);
            this.genericWizPage2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.DateTimePicker dtpProduction;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.DataGridView dataGridViewProduction;
    }
}
