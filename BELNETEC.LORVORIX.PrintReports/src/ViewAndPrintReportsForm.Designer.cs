namespace BELNETEC.LORVORIX.PrintReports
{
    partial class ViewAndPrintReportsForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ViewAndPrintReportsForm));
            this.viewAndPrintReportsControl1 = new BELNETEC.LORVORIX.PrintReports.ViewAndPrintReportsControl();
            this.SuspendLayout();
            // 
            // viewAndPrintReportsControl1
            // 
            this.viewAndPrintReportsControl1.AccessibleDescription = null;
            this.viewAndPrintReportsControl1.AccessibleName = null;
            resources.ApplyResources(this.viewAndPrintReportsControl1, "viewAndPrintReportsControl1");
            this.viewAndPrintReportsControl1.BackgroundImage = null;
            this.viewAndPrintReportsControl1.Font = null;
            this.viewAndPrintReportsControl1.Name = "viewAndPrintReportsControl1";
            // 
            // ViewAndPrintReportsForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = null;
            this.Controls.Add(this.viewAndPrintReportsControl1);
            this.Font = null;
            this.Name = "ViewAndPrintReportsForm";
            this.Load += new System.EventHandler(this.ViewAndPrintReportsForm_Load);
            this.ResumeLayout(false);
        }

        #endregion

        private ViewAndPrintReportsControl viewAndPrintReportsControl1;
    }
}
