namespace BELNETEC.LORVORIX.Operations
{
    partial class OperationsManagementForm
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OperationsManagementForm));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.newStripButton = new System.Windows.Forms.ToolStripButton();
            this.continueStripButton = new System.Windows.Forms.ToolStripButton();
            this.editStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripButtonPreview = new System.Windows.Forms.ToolStripButton();
            this.toolStripPrint = new System.Windows.Forms.ToolStripButton();
            this.deleteStripButton = new System.Windows.Forms.ToolStripButton();
            this.sendReportStripButton = new System.Windows.Forms.ToolStripButton();
            this.gradientPanel1 = new TestProject.GradientPanel();
            this.operationSearchDataControl1 = new BELNETEC.LORVORIX.Operations.UIControls.OperationSearchDataControl();
            this.buttonOk = new System.Windows.Forms.Button();
            this.listViewOperations = new System.Windows.Forms.ListView();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.linkReportsManagement = new System.Windows.Forms.LinkLabel();
            this.toolStrip1.SuspendLayout();
            this.gradientPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.AccessibleDescription = null;
            this.toolStrip1.AccessibleName = null;
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.BackgroundImage = null;
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newStripButton,
            this.continueStripButton,
            this.editStripButton,
            this.toolStripButtonPreview,
            this.toolStripPrint,
            this.deleteStripButton,
            this.sendReportStripButton});
            this.toolStrip1.Name = "toolStrip1";
            // 
            // newStripButton
            // 
            this.newStripButton.AccessibleDescription = null;
            this.newStripButton.AccessibleName = null;
            resources.ApplyResources(this.newStripButton, "newStripButton");
            this.newStripButton.BackgroundImage = null;
            this.newStripButton.Image = global::BELNETEC.LORVORIX.Properties.Resources.catch1;
            this.newStripButton.Name = "newStripButton";
            this.newStripButton.Padding = new System.Windows.Forms.Padding(8);
            this.newStripButton.Click += new System.EventHandler(this.newStripButton_Click);
            // 
            // continueStripButton
            // 
            this.continueStripButton.AccessibleDescription = null;
            this.continueStripButton.AccessibleName = null;
            resources.ApplyResources(this.continueStripButton, "continueStripButton");
            this.continueStripButton.BackgroundImage = null;
            this.continueStripButton.Image = global::BELNETEC.LORVORIX.Properties.Resources.remotecontrol3;
            this.continueStripButton.Name = "continueStripButton";
            this.continueStripButton.Padding = new System.Windows.Forms.Padding(8);
            this.continueStripButton.Click += new System.EventHandler(this.continueStripButton_Click);
            // 
            // editStripButton
            // 
            this.editStripButton.AccessibleDescription = null;
            this.editStripButton.AccessibleName = null;
            resources.ApplyResources(this.editStripButton, "editStripButton");
            this.editStripButton.BackgroundImage = null;
            this.editStripButton.Image = global::BELNETEC.LORVORIX.Properties.Resources.document_edit;
            this.editStripButton.Name = "editStripButton";
            this.editStripButton.Padding = new System.Windows.Forms.Padding(8);
            this.editStripButton.Click += new System.EventHandler(this.editStripButton_Click);
            // 
            // toolStripButtonPreview
            // 
            this.toolStripButtonPreview.AccessibleDescription = null;
            this.toolStripButtonPreview.AccessibleName = null;
            resources.ApplyResources(this.toolStripButtonPreview, "toolStripButtonPreview");
            this.toolStripButtonPreview.BackgroundImage = null;
            this.toolStripButtonPreview.Image = global::BELNETEC.LORVORIX.Properties.Resources.document_view;
            this.toolStripButtonPreview.Name = "toolStripButtonPreview";
            this.toolStripButtonPreview.Padding = new System.Windows.Forms.Padding(8);
            this.toolStripButtonPreview.Click += new System.EventHandler(this.toolStripButtonPreview_Click);
            // 
            // toolStripPrint
            // 
            this.toolStripPrint.AccessibleDescription = null;
            this.toolStripPrint.AccessibleName = null;
            resources.ApplyResources(this.toolStripPrint, "toolStripPrint");
            this.toolStripPrint.BackgroundImage = null;
            this.toolStripPrint.Image = global::BELNETEC.LORVORIX.Properties.Resources.printer2;
            this.toolStripPrint.Name = "toolStripPrint";
            this.toolStripPrint.Click += new System.EventHandler(this.toolStripPrint_Click);
            // 
            // deleteStripButton
            // 
            this.deleteStripButton.AccessibleDescription = null;
            this.deleteStripButton.AccessibleName = null;
            resources.ApplyResources(this.deleteStripButton, "deleteStripButton");
            this.deleteStripButton.BackgroundImage = null;
            this.deleteStripButton.Image = global::BELNETEC.LORVORIX.Properties.Resources.delete21;
            this.deleteStripButton.Name = "deleteStripButton";
            this.deleteStripButton.Padding = new System.Windows.Forms.Padding(8);
            this.deleteStripButton.Click += new System.EventHandler(this.deleteStripButton_Click);
            // 
            // sendReportStripButton
            // 
            this.sendReportStripButton.AccessibleDescription = null;
            this.sendReportStripButton.AccessibleName = null;
            resources.ApplyResources(this.sendReportStripButton, "sendReportStripButton");
            this.sendReportStripButton.BackgroundImage = null;
            this.sendReportStripButton.Image = global::BELNETEC.LORVORIX.Properties.Resources.mail_forward;
            this.sendReportStripButton.Name = "sendReportStripButton";
            this.sendReportStripButton.Padding = new System.Windows.Forms.Padding(8);
            this.sendReportStripButton.Click += new System.EventHandler(this.sendReportStripButton_Click);
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.AccessibleDescription = null;
            this.gradientPanel1.AccessibleName = null;
            resources.ApplyResources(this.gradientPanel1, "gradientPanel1");
            this.gradientPanel1.BackgroundImage = null;
            this.gradientPanel1.Controls.Add(this.operationSearchDataControl1);
            this.gradientPanel1.Controls.Add(this.buttonOk);
            this.gradientPanel1.Controls.Add(this.listViewOperations);
            this.gradientPanel1.Controls.Add(this.linkReportsManagement);
            this.gradientPanel1.Font = null;
            this.gradientPanel1.Name = "gradientPanel1";
            // 
            // operationSearchDataControl1
            // 
            this.operationSearchDataControl1.AccessibleDescription = null;
            this.operationSearchDataControl1.AccessibleName = null;
            resources.ApplyResources(this.operationSearchDataControl1, "operationSearchDataControl1");
            this.operationSearchDataControl1.BackColor = System.Drawing.Color.Transparent;
            this.operationSearchDataControl1.BackgroundImage = null;
            this.operationSearchDataControl1.ForeColor = System.Drawing.Color.Black;
            this.operationSearchDataControl1.Name = "operationSearchDataControl1";
            // 
            // buttonOk
            // 
            this.buttonOk.AccessibleDescription = null;
            this.buttonOk.AccessibleName = null;
            resources.ApplyResources(this.buttonOk, "buttonOk");
            this.buttonOk.BackColor = System.Drawing.Color.Transparent;
            this.buttonOk.BackgroundImage = null;
            this.buttonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonOk.Font = null;
            this.buttonOk.Image = global::BELNETEC.LORVORIX.Properties.Resources.check2;
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.UseVisualStyleBackColor = false;
            this.buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
            // 
            // listViewOperations
            // 
            this.listViewOperations.AccessibleDescription = null;
            this.listViewOperations.AccessibleName = null;
            this.listViewOperations.Activation = System.Windows.Forms.ItemActivation.OneClick;
            resources.ApplyResources(this.listViewOperations, "listViewOperations");
            this.listViewOperations.AllowColumnReorder = true;
            this.listViewOperations.BackgroundImage = null;
            this.listViewOperations.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader2,
            this.columnHeader1,
            this.columnHeader3,
            this.columnHeader4,
            this.columnHeader6,
            this.columnHeader5});
            this.listViewOperations.FullRowSelect = true;
            this.listViewOperations.GridLines = true;
            this.listViewOperations.HideSelection = false;
            this.listViewOperations.MultiSelect = false;
            this.listViewOperations.Name = "listViewOperations";
            this.listViewOperations.ShowGroups = false;
            this.listViewOperations.UseCompatibleStateImageBehavior = false;
            this.listViewOperations.View = System.Windows.Forms.View.Details;
            this.listViewOperations.DoubleClick += new System.EventHandler(this.listViewOperations_DoubleClick);
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader3
            // 
            resources.ApplyResources(this.columnHeader3, "columnHeader3");
            // 
            // columnHeader4
            // 
            resources.ApplyResources(this.columnHeader4, "columnHeader4");
            // 
            // columnHeader6
            // 
            resources.ApplyResources(this.columnHeader6, "columnHeader6");
            // 
            // columnHeader5
            // 
            resources.ApplyResources(this.columnHeader5, "columnHeader5");
            // 
            // linkReportsManagement
            // 
            this.linkReportsManagement.AccessibleDescription = null;
            this.linkReportsManagement.AccessibleName = null;
            resources.ApplyResources(this.linkReportsManagement, "linkReportsManagement");
            this.linkReportsManagement.BackColor = System.Drawing.Color.Transparent;
            this.linkReportsManagement.LinkColor = System.Drawing.Color.Blue;
            this.linkReportsManagement.Name = "linkReportsManagement";
            this.linkReportsManagement.TabStop = true;
            this.linkReportsManagement.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkReportsManagement_LinkClicked);
            // 
            // OperationsManagementForm
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Controls.Add(this.gradientPanel1);
            this.Controls.Add(this.toolStrip1);
            this.Font = null;
            this.Name = "OperationsManagementForm";
            this.Load += new System.EventHandler(this.OperationsManagementForm_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OperationsManagementForm_FormClosing);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.gradientPanel1.ResumeLayout(false);
            this.gradientPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private TestProject.GradientPanel gradientPanel1;
        private System.Windows.Forms.Button buttonOk;
        private System.Windows.Forms.ListView listViewOperations;
        private System.Windows.Forms.ToolStripButton deleteStripButton;
        private System.Windows.Forms.ToolStripButton newStripButton;
        private System.Windows.Forms.ToolStripButton continueStripButton;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ToolStripButton editStripButton;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
        private System.Windows.Forms.ToolStripButton sendReportStripButton;
        private System.Windows.Forms.LinkLabel linkReportsManagement;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ToolStripButton toolStripButtonPreview;
        private BELNETEC.LORVORIX.Operations.UIControls.OperationSearchDataControl operationSearchDataControl1;
        private System.Windows.Forms.ToolStripButton toolStripPrint;
    }
}
