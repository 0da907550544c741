namespace BELNETEC.LORVORIX.PrintReports
{
    partial class UserControlRepDiscard
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.BindingSource bindingSourceDiscardReport;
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
            this.bindingSourceDiscardReport = new System.Windows.Forms.BindingSource(this.components);
            this.bindingSourceStockOperationSpecie = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceDiscardReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceStockOperationSpecie)).BeginInit();
            this.SuspendLayout();
            // 
            // bindingSourceDiscardReport
            // 
            this.bindingSourceDiscardReport.DataSource = typeof(BELNETEC.LORVORIX.Protocol.Model.DiscardReport);
            // 
            // bindingSourceStockOperationSpecie
            // 
            this.bindingSourceStockOperationSpecie.DataSource = typeof(BELNETEC.LORVORIX.Protocol.Model.Specie);
            // 
            // UserControlRepDiscard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "UserControlRepDiscard";
            this.Load += new System.EventHandler(this.UserControlRepDiscard_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceDiscardReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceStockOperationSpecie)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
