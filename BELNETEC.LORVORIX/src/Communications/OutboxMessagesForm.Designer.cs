namespace BELNETEC.LORVORIX.Communications
{
    partial class OutboxMessagesForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(OutboxMessagesForm));
            this.listViewMessages = new System.Windows.Forms.ListView();
            this.columnHeaderID = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderDate = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderDescription = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderState = new System.Windows.Forms.ColumnHeader();
            this.buttonCancelWaiting = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listViewMessages
            // 
            resources.ApplyResources(this.listViewMessages, "listViewMessages");
            this.listViewMessages.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderID,
            this.columnHeaderDate,
            this.columnHeaderDescription,
            this.columnHeaderState});
            this.listViewMessages.FullRowSelect = true;
            this.listViewMessages.View = System.Windows.Forms.View.Details;
            this.listViewMessages.Name = "listViewMessages";
            this.listViewMessages.UseCompatibleStateImageBehavior = false;
            // 
            // columnHeaderID
            // 
            resources.ApplyResources(this.columnHeaderID, "columnHeaderID");
            // 
            // columnHeaderDate
            // 
            resources.ApplyResources(this.columnHeaderDate, "columnHeaderDate");
            // 
            // columnHeaderDescription
            // 
            resources.ApplyResources(this.columnHeaderDescription, "columnHeaderDescription");
            // 
            // columnHeaderState
            // 
            resources.ApplyResources(this.columnHeaderState, "columnHeaderState");
            // 
            // buttonCancelWaiting
            // 
            resources.ApplyResources(this.buttonCancelWaiting, "buttonCancelWaiting");
            this.buttonCancelWaiting.Name = "buttonCancelWaiting";
            this.buttonCancelWaiting.UseVisualStyleBackColor = true;
            this.buttonCancelWaiting.Click += new System.EventHandler(this.buttonCancelWaiting_Click);
            // 
            // buttonClose
            // 
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // OutboxMessagesForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.listViewMessages);
            this.Controls.Add(this.buttonCancelWaiting);
            this.Controls.Add(this.buttonClose);
            this.Load += new System.EventHandler(this.OutboxMessagesForm_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.OutboxMessagesForm_FormClosed);
            this.Name = "OutboxMessagesForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ListView listViewMessages;
        private System.Windows.Forms.ColumnHeader columnHeaderID;
        private System.Windows.Forms.ColumnHeader columnHeaderDate;
        private System.Windows.Forms.ColumnHeader columnHeaderDescription;
        private System.Windows.Forms.ColumnHeader columnHeaderState;
        private System.Windows.Forms.Button buttonCancelWaiting;
        private System.Windows.Forms.Button buttonClose;
    }
}
