namespace BELNETEC.LORVORIX.PrintReports
{
    partial class UserControlRepDeparture
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.BindingSource bindingSourceDepartureReport;
        private System.Windows.Forms.BindingSource bindingSourceFishingGear;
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
            this.bindingSourceDepartureReport = new System.Windows.Forms.BindingSource(this.components);
            this.bindingSourceFishingGear = new System.Windows.Forms.BindingSource(this.components);
            this.bindingSourceStockOperationSpecie = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceDepartureReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceFishingGear)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceStockOperationSpecie)).BeginInit();
            this.SuspendLayout();
            // 
            // bindingSourceDepartureReport
            // 
            this.bindingSourceDepartureReport.DataSource = typeof(BELNETEC.LORVORIX.Protocol.Model.DepartureReport);
            // 
            // bindingSourceFishingGear
            // 
            this.bindingSourceFishingGear.DataSource = typeof(BELNETEC.LORVORIX.Protocol.Model.FishingGear);
            // 
            // bindingSourceStockOperationSpecie
            // 
            this.bindingSourceStockOperationSpecie.DataSource = typeof(BELNETEC.LORVORIX.Protocol.Model.Specie);
            // 
            // UserControlRepDeparture
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "UserControlRepDeparture";
            this.Load += new System.EventHandler(this.UserControlRepDeparture_Load);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceDepartureReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceFishingGear)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceStockOperationSpecie)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
