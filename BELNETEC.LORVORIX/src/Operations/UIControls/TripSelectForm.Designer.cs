namespace BELNETEC.LORVORIX.Operations.UIControls
{
    partial class TripSelectForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TripSelectForm));
            this.colID = new System.Windows.Forms.ColumnHeader();
            this.colName = new System.Windows.Forms.ColumnHeader();
            this.colDeparture = new System.Windows.Forms.ColumnHeader();
            this.colArrival = new System.Windows.Forms.ColumnHeader();
            this.colPorts = new System.Windows.Forms.ColumnHeader();
            this.listViewTrips = new System.Windows.Forms.ListView();
            this.buttonTripData = new System.Windows.Forms.Button();
            this.buttonOperations = new System.Windows.Forms.Button();
            this.buttonReports = new System.Windows.Forms.Button();
            this.btCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // colID
            // 
            resources.ApplyResources(this.colID, "colID");
            // 
            // colName
            // 
            resources.ApplyResources(this.colName, "colName");
            // 
            // colDeparture
            // 
            resources.ApplyResources(this.colDeparture, "colDeparture");
            // 
            // colArrival
            // 
            resources.ApplyResources(this.colArrival, "colArrival");
            // 
            // colPorts
            // 
            resources.ApplyResources(this.colPorts, "colPorts");
            // 
            // listViewTrips
            // 
            this.listViewTrips.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {this.colID, this.colName, this.colDeparture, this.colArrival, this.colPorts});
            this.listViewTrips.FullRowSelect = true;
            this.listViewTrips.HideSelection = false;
            this.listViewTrips.MultiSelect = false;
            this.listViewTrips.View = System.Windows.Forms.View.Details;
            this.listViewTrips.DoubleClick += new System.EventHandler(this.buttonTripData_Click);
            resources.ApplyResources(this.listViewTrips, "listViewTrips");
            this.listViewTrips.Name = "listViewTrips";
            // 
            // buttonTripData
            // 
            this.buttonTripData.Click += new System.EventHandler(this.buttonTripData_Click);
            resources.ApplyResources(this.buttonTripData, "buttonTripData");
            this.buttonTripData.Name = "buttonTripData";
            // 
            // buttonOperations
            // 
            this.buttonOperations.Click += new System.EventHandler(this.buttonOperations_Click);
            resources.ApplyResources(this.buttonOperations, "buttonOperations");
            this.buttonOperations.Name = "buttonOperations";
            // 
            // buttonReports
            // 
            this.buttonReports.Click += new System.EventHandler(this.buttonReports_Click);
            resources.ApplyResources(this.buttonReports, "buttonReports");
            this.buttonReports.Name = "buttonReports";
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btCancel, "btCancel");
            this.btCancel.Name = "btCancel";
            // 
            // TripSelectForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.listViewTrips);
            this.Controls.Add(this.buttonTripData);
            this.Controls.Add(this.buttonOperations);
            this.Controls.Add(this.buttonReports);
            this.Controls.Add(this.btCancel);
            this.Name = "TripSelectForm";
            this.CancelButton = this.btCancel;
            this.Load += new System.EventHandler(this.TripSelectForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ColumnHeader colID;
        private System.Windows.Forms.ColumnHeader colName;
        private System.Windows.Forms.ColumnHeader colDeparture;
        private System.Windows.Forms.ColumnHeader colArrival;
        private System.Windows.Forms.ColumnHeader colPorts;
        private System.Windows.Forms.ListView listViewTrips;
        private System.Windows.Forms.Button buttonTripData;
        private System.Windows.Forms.Button buttonOperations;
        private System.Windows.Forms.Button buttonReports;
        private System.Windows.Forms.Button btCancel;
    }
}
