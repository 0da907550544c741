namespace BELNETEC.LORVORIX.Reports
{
    partial class ExportReportsForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ExportReportsForm));
            this.labelFolder = new System.Windows.Forms.Label();
            this.labelFolderValue = new System.Windows.Forms.Label();
            this.progressBarExport = new System.Windows.Forms.ProgressBar();
            this.listViewReports = new System.Windows.Forms.ListView();
            this.columnHeaderReport = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderResult = new System.Windows.Forms.ColumnHeader();
            this.labelResult = new System.Windows.Forms.Label();
            this.buttonClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelFolder
            // 
            resources.ApplyResources(this.labelFolder, "labelFolder");
            this.labelFolder.Name = "labelFolder";
            // 
            // labelFolderValue
            // 
            resources.ApplyResources(this.labelFolderValue, "labelFolderValue");
            this.labelFolderValue.Name = "labelFolderValue";
            // 
            // progressBarExport
            // 
            resources.ApplyResources(this.progressBarExport, "progressBarExport");
            this.progressBarExport.Name = "progressBarExport";
            // 
            // listViewReports
            // 
            resources.ApplyResources(this.listViewReports, "listViewReports");
            this.listViewReports.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderReport,
            this.columnHeaderResult});
            this.listViewReports.FullRowSelect = true;
            this.listViewReports.View = System.Windows.Forms.View.Details;
            this.listViewReports.Name = "listViewReports";
            this.listViewReports.UseCompatibleStateImageBehavior = false;
            // 
            // columnHeaderReport
            // 
            resources.ApplyResources(this.columnHeaderReport, "columnHeaderReport");
            // 
            // columnHeaderResult
            // 
            resources.ApplyResources(this.columnHeaderResult, "columnHeaderResult");
            // 
            // labelResult
            // 
            resources.ApplyResources(this.labelResult, "labelResult");
            this.labelResult.Name = "labelResult";
            // 
            // buttonClose
            // 
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // ExportReportsForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelFolder);
            this.Controls.Add(this.labelFolderValue);
            this.Controls.Add(this.progressBarExport);
            this.Controls.Add(this.listViewReports);
            this.Controls.Add(this.labelResult);
            this.Controls.Add(this.buttonClose);
            this.Shown += new System.EventHandler(this.ExportReportsForm_Shown);
            this.ShowInTaskbar = false;
            this.ControlBox = false;
            this.Name = "ExportReportsForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label labelFolder;
        private System.Windows.Forms.Label labelFolderValue;
        private System.Windows.Forms.ProgressBar progressBarExport;
        private System.Windows.Forms.ListView listViewReports;
        private System.Windows.Forms.ColumnHeader columnHeaderReport;
        private System.Windows.Forms.ColumnHeader columnHeaderResult;
        private System.Windows.Forms.Label labelResult;
        private System.Windows.Forms.Button buttonClose;
    }
}
