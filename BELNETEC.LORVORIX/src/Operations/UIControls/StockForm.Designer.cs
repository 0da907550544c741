namespace BELNETEC.LORVORIX.Operations.UIControls
{
    partial class StockForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(StockForm));
            this.labelTrip = new System.Windows.Forms.Label();
            this.listViewStock = new System.Windows.Forms.ListView();
            this.labelTotal = new System.Windows.Forms.Label();
            this.btCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelTrip
            // 
            resources.ApplyResources(this.labelTrip, "labelTrip");
            this.labelTrip.Name = "labelTrip";
            // 
            // listViewStock
            // 
            this.listViewStock.FullRowSelect = true;
            this.listViewStock.View = System.Windows.Forms.View.Details;
            resources.ApplyResources(this.listViewStock, "listViewStock");
            this.listViewStock.Name = "listViewStock";
            // 
            // labelTotal
            // 
            resources.ApplyResources(this.labelTotal, "labelTotal");
            this.labelTotal.Name = "labelTotal";
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btCancel, "btCancel");
            this.btCancel.Name = "btCancel";
            // 
            // StockForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelTrip);
            this.Controls.Add(this.listViewStock);
            this.Controls.Add(this.labelTotal);
            this.Controls.Add(this.btCancel);
            this.Name = "StockForm";
            this.CancelButton = this.btCancel;
            this.Load += new System.EventHandler(this.StockForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label labelTrip;
        private System.Windows.Forms.ListView listViewStock;
        private System.Windows.Forms.Label labelTotal;
        private System.Windows.Forms.Button btCancel;
    }
}
