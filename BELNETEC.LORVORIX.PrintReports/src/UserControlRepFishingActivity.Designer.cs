namespace BELNETEC.LORVORIX.PrintReports
{
    partial class UserControlRepFishingActivity
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.BindingSource bindingSourceFishingActivityReport;
        private System.Windows.Forms.BindingSource bindingSourceFishingActivity;
        private System.Windows.Forms.BindingSource bindingSourceFishingGearOperation;
        private System.Windows.Forms.BindingSource bindingSourceFishingGear;
        private System.Windows.Forms.BindingSource bindingSourceStockOperationSpecie;
        private System.Windows.Forms.BindingSource bindingSourcePFP;
        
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
            this.bindingSourceFishingActivityReport = new System.Windows.Forms.BindingSource(this.components);
            this.bindingSourceFishingActivity = new System.Windows.Forms.BindingSource(this.components);
            this.bindingSourceFishingGearOperation = new System.Windows.Forms.BindingSource(this.components);
            this.bindingSourceFishingGear = new System.Windows.Forms.BindingSource(this.components);
            this.bindingSourceStockOperationSpecie = new System.Windows.Forms.BindingSource(this.components);
            this.bindingSourcePFP = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceFishingActivityReport)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceFishingActivity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceFishingGearOperation)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceFishingGear)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceStockOperationSpecie)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourcePFP)).BeginInit();
            this.SuspendLayout();
            // 
            // reportViewer1
            // 
            this.reportViewer1.Load += new System.EventHandler(this.reportViewer1_Load);
            // 
            // bindingSourceFishingActivityReport
            // 
            this.bindingSourceFishingActivityReport.DataSource = typeof(BELNETEC.LORVORIX.Protocol.Model.FishingActivityReport);
            // 
            // bindingSourceFishingActivity
            // 
            this.bindingSourceFishingActivity.DataSource = typeof(BELNETEC.LORVORIX.Protocol.Model.FishingActivity);
            // 
            // bindingSourceFishingGearOperation
            // 
            this.bindingSourceFishingGearOperation.DataSource = typeof(BELNETEC.LORVORIX.Protocol.Model.FishingGearOperation);
            // 
            // bindingSourceFishingGear
            // 
            this.bindingSourceFishingGear.DataSource = typeof(BELNETEC.LORVORIX.Protocol.Model.FishingGear);
            // 
            // bindingSourceStockOperationSpecie
            // 
            this.bindingSourceStockOperationSpecie.DataSource = typeof(BELNETEC.LORVORIX.Protocol.Model.Specie);
            // 
            // bindingSourcePFP
            // 
            this.bindingSourcePFP.DataSource = typeof(BELNETEC.LORVORIX.Protocol.Model.PairFishingPartner);
            // 
            // UserControlRepFishingActivity
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "UserControlRepFishingActivity";
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceFishingActivityReport)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceFishingActivity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceFishingGearOperation)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceFishingGear)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceStockOperationSpecie)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourcePFP)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
