namespace BELNETEC.LORVORIX.PrintReports
{
    partial class UserControlRepProduction
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.BindingSource bindingSourceProductionReport;
        private System.Windows.Forms.BindingSource bindingSourceStockOperationSpecie;
        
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
            this.components = new System.ComponentModel.Container();
            this.bindingSourceProductionReport = new System.Windows.Forms.BindingSource(this.components);
            this.bindingSourceStockOperationSpecie = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceProductionReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceStockOperationSpecie)).BeginInit();
            this.SuspendLayout();
            // 
            // bindingSourceProductionReport
            // 
            this.bindingSourceProductionReport.DataSource = typeof(BELNETEC.LORVORIX.Protocol.Model.ProductionReport);
            // 
            // bindingSourceStockOperationSpecie
            // 
            this.bindingSourceStockOperationSpecie.DataSource = typeof(BELNETEC.LORVORIX.Protocol.Model.Specie);
            // 
            // UserControlRepProduction
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "UserControlRepProduction";
            this.Load += new System.EventHandler(this.UserControlRepProduction_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceProductionReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceStockOperationSpecie)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
