namespace BELNETEC.LORVORIX.PrintReports
{
    partial class ViewAndPrintReportsControl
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.userControlGenericReportViewer1 = new BELNETEC.LORVORIX.PrintReports.UserControlGenericReportViewer();
            this.SuspendLayout();
            // 
            // userControlGenericReportViewer1
            // 
            this.userControlGenericReportViewer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.userControlGenericReportViewer1.EnableExportAndPrint = true;
            this.userControlGenericReportViewer1.Location = new System.Drawing.Point(0, 0);
            this.userControlGenericReportViewer1.Name = "userControlGenericReportViewer1";
            this.userControlGenericReportViewer1.Size = new System.Drawing.Size(671, 437);
            this.userControlGenericReportViewer1.TabIndex = 0;
            // 
            // ViewAndPrintReportsControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.userControlGenericReportViewer1);
            this.Name = "ViewAndPrintReportsControl";
            this.Size = new System.Drawing.Size(671, 437);
            this.ResumeLayout(false);
        }

        #endregion

        private UserControlGenericReportViewer userControlGenericReportViewer1;
    }
}
