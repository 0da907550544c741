namespace BELNETEC.LORVORIX.PrintReports
{
    partial class UserControlRepMAR
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.BindingSource bindingSourceMARReport;
        private System.Windows.Forms.BindingSource bindingSourceMAR;
        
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
            this.bindingSourceMARReport = new System.Windows.Forms.BindingSource(this.components);
            this.bindingSourceMAR = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceMARReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceMAR)).BeginInit();
            this.SuspendLayout();
            // 
            // bindingSourceMARReport
            // 
            this.bindingSourceMARReport.DataSource = typeof(BELNETEC.LORVORIX.Protocol.Model.MARReport);
            // 
            // bindingSourceMAR
            // 
            this.bindingSourceMAR.DataSource = typeof(BELNETEC.LORVORIX.Protocol.Model.Operations.MAR);
            // 
            // UserControlRepMAR
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "UserControlRepMAR";
            this.Load += new System.EventHandler(this.UserControlRepMAR_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceMARReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceMAR)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
