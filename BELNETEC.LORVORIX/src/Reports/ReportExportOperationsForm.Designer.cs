namespace BELNETEC.LORVORIX.Reports
{
    partial class ReportExportOperationsForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ReportExportOperationsForm));
            this.listViewOperations = new System.Windows.Forms.ListView();
            this.columnHeaderDate = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderUser = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderTrip = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderCount = new System.Windows.Forms.ColumnHeader();
            this.labelReports = new System.Windows.Forms.Label();
            this.listViewReports = new System.Windows.Forms.ListView();
            this.columnHeaderReport = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderType = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderCreated = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderState = new System.Windows.Forms.ColumnHeader();
            this.buttonClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listViewOperations
            // 
            resources.ApplyResources(this.listViewOperations, "listViewOperations");
            this.listViewOperations.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderDate,
            this.columnHeaderUser,
            this.columnHeaderTrip,
            this.columnHeaderCount});
            this.listViewOperations.FullRowSelect = true;
            this.listViewOperations.HideSelection = false;
            this.listViewOperations.MultiSelect = false;
            this.listViewOperations.View = System.Windows.Forms.View.Details;
            this.listViewOperations.Name = "listViewOperations";
            this.listViewOperations.UseCompatibleStateImageBehavior = false;
            this.listViewOperations.SelectedIndexChanged += new System.EventHandler(this.listViewOperations_SelectedIndexChanged);
            // 
            // columnHeaderDate
            // 
            resources.ApplyResources(this.columnHeaderDate, "columnHeaderDate");
            // 
            // columnHeaderUser
            // 
            resources.ApplyResources(this.columnHeaderUser, "columnHeaderUser");
            // 
            // columnHeaderTrip
            // 
            resources.ApplyResources(this.columnHeaderTrip, "columnHeaderTrip");
            // 
            // columnHeaderCount
            // 
            resources.ApplyResources(this.columnHeaderCount, "columnHeaderCount");
            // 
            // labelReports
            // 
            resources.ApplyResources(this.labelReports, "labelReports");
            this.labelReports.Name = "labelReports";
            // 
            // listViewReports
            // 
            resources.ApplyResources(this.listViewReports, "listViewReports");
            this.listViewReports.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderReport,
            this.columnHeaderType,
            this.columnHeaderCreated,
            this.columnHeaderState});
            this.listViewReports.FullRowSelect = true;
            this.listViewReports.View = System.Windows.Forms.View.Details;
            this.listViewReports.Name = "listViewReports";
            this.listViewReports.UseCompatibleStateImageBehavior = false;
            // 
            // columnHeaderReport
            // 
            resources.ApplyResources(this.columnHeaderReport, "columnHeaderReport");
            // 
            // columnHeaderType
            // 
            resources.ApplyResources(this.columnHeaderType, "columnHeaderType");
            // 
            // columnHeaderCreated
            // 
            resources.ApplyResources(this.columnHeaderCreated, "columnHeaderCreated");
            // 
            // columnHeaderState
            // 
            resources.ApplyResources(this.columnHeaderState, "columnHeaderState");
            // 
            // buttonClose
            // 
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // ReportExportOperationsForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.listViewOperations);
            this.Controls.Add(this.labelReports);
            this.Controls.Add(this.listViewReports);
            this.Controls.Add(this.buttonClose);
            this.Load += new System.EventHandler(this.ReportExportOperationsForm_Load);
            this.ShowInTaskbar = false;
            this.Name = "ReportExportOperationsForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ListView listViewOperations;
        private System.Windows.Forms.ColumnHeader columnHeaderDate;
        private System.Windows.Forms.ColumnHeader columnHeaderUser;
        private System.Windows.Forms.ColumnHeader columnHeaderTrip;
        private System.Windows.Forms.ColumnHeader columnHeaderCount;
        private System.Windows.Forms.Label labelReports;
        private System.Windows.Forms.ListView listViewReports;
        private System.Windows.Forms.ColumnHeader columnHeaderReport;
        private System.Windows.Forms.ColumnHeader columnHeaderType;
        private System.Windows.Forms.ColumnHeader columnHeaderCreated;
        private System.Windows.Forms.ColumnHeader columnHeaderState;
        private System.Windows.Forms.Button buttonClose;
    }
}
