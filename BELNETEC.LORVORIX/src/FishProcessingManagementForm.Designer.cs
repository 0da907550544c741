namespace BELNETEC.LORVORIX
{
    partial class FishProcessingManagementForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FishProcessingManagementForm));
            this.colName = new System.Windows.Forms.ColumnHeader();
            this.colFreshness = new System.Windows.Forms.ColumnHeader();
            this.colPreservation = new System.Windows.Forms.ColumnHeader();
            this.colPresentation = new System.Windows.Forms.ColumnHeader();
            this.colPackaging = new System.Windows.Forms.ColumnHeader();
            this.listViewProcessings = new System.Windows.Forms.ListView();
            this.linkCreate = new System.Windows.Forms.LinkLabel();
            this.linkEdit = new System.Windows.Forms.LinkLabel();
            this.linkDelete = new System.Windows.Forms.LinkLabel();
            this.btCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // colName
            // 
            resources.ApplyResources(this.colName, "colName");
            // 
            // colFreshness
            // 
            resources.ApplyResources(this.colFreshness, "colFreshness");
            // 
            // colPreservation
            // 
            resources.ApplyResources(this.colPreservation, "colPreservation");
            // 
            // colPresentation
            // 
            resources.ApplyResources(this.colPresentation, "colPresentation");
            // 
            // colPackaging
            // 
            resources.ApplyResources(this.colPackaging, "colPackaging");
            // 
            // listViewProcessings
            // 
            this.listViewProcessings.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {this.colName, this.colFreshness, this.colPreservation, this.colPresentation, this.colPackaging});
            this.listViewProcessings.FullRowSelect = true;
            this.listViewProcessings.HideSelection = false;
            this.listViewProcessings.MultiSelect = false;
            this.listViewProcessings.View = System.Windows.Forms.View.Details;
            this.listViewProcessings.DoubleClick += new System.EventHandler(this.linkEdit_LinkClicked);
            resources.ApplyResources(this.listViewProcessings, "listViewProcessings");
            this.listViewProcessings.Name = "listViewProcessings";
            // 
            // linkCreate
            // 
            this.linkCreate.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkCreate_LinkClicked);
            resources.ApplyResources(this.linkCreate, "linkCreate");
            this.linkCreate.Name = "linkCreate";
            // 
            // linkEdit
            // 
            this.linkEdit.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkEdit_LinkClicked);
            resources.ApplyResources(this.linkEdit, "linkEdit");
            this.linkEdit.Name = "linkEdit";
            // 
            // linkDelete
            // 
            this.linkDelete.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkDelete_LinkClicked);
            resources.ApplyResources(this.linkDelete, "linkDelete");
            this.linkDelete.Name = "linkDelete";
            // 
            // btCancel
            // 
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.btCancel, "btCancel");
            this.btCancel.Name = "btCancel";
            // 
            // FishProcessingManagementForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.listViewProcessings);
            this.Controls.Add(this.linkCreate);
            this.Controls.Add(this.linkEdit);
            this.Controls.Add(this.linkDelete);
            this.Controls.Add(this.btCancel);
            this.Name = "FishProcessingManagementForm";
            this.CancelButton = this.btCancel;
            this.Load += new System.EventHandler(this.FishProcessingManagementForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ColumnHeader colName;
        private System.Windows.Forms.ColumnHeader colFreshness;
        private System.Windows.Forms.ColumnHeader colPreservation;
        private System.Windows.Forms.ColumnHeader colPresentation;
        private System.Windows.Forms.ColumnHeader colPackaging;
        private System.Windows.Forms.ListView listViewProcessings;
        private System.Windows.Forms.LinkLabel linkCreate;
        private System.Windows.Forms.LinkLabel linkEdit;
        private System.Windows.Forms.LinkLabel linkDelete;
        private System.Windows.Forms.Button btCancel;
    }
}
