namespace BELNETEC.LORVORIX.Communications
{
    partial class ChatMessagesForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ChatMessagesForm));
            this.listViewMessages = new System.Windows.Forms.ListView();
            this.columnHeaderDate = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderDirection = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderState = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderText = new System.Windows.Forms.ColumnHeader();
            this.textBoxSelected = new System.Windows.Forms.TextBox();
            this.labelNewMessage = new System.Windows.Forms.Label();
            this.textBoxNewMessage = new System.Windows.Forms.TextBox();
            this.buttonSend = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // listViewMessages
            // 
            resources.ApplyResources(this.listViewMessages, "listViewMessages");
            this.listViewMessages.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderDate,
            this.columnHeaderDirection,
            this.columnHeaderState,
            this.columnHeaderText});
            this.listViewMessages.FullRowSelect = true;
            this.listViewMessages.HideSelection = false;
            this.listViewMessages.MultiSelect = false;
            this.listViewMessages.View = System.Windows.Forms.View.Details;
            this.listViewMessages.Name = "listViewMessages";
            this.listViewMessages.UseCompatibleStateImageBehavior = false;
            this.listViewMessages.SelectedIndexChanged += new System.EventHandler(this.listViewMessages_SelectedIndexChanged);
            // 
            // columnHeaderDate
            // 
            resources.ApplyResources(this.columnHeaderDate, "columnHeaderDate");
            // 
            // columnHeaderDirection
            // 
            resources.ApplyResources(this.columnHeaderDirection, "columnHeaderDirection");
            // 
            // columnHeaderState
            // 
            resources.ApplyResources(this.columnHeaderState, "columnHeaderState");
            // 
            // columnHeaderText
            // 
            resources.ApplyResources(this.columnHeaderText, "columnHeaderText");
            // 
            // textBoxSelected
            // 
            resources.ApplyResources(this.textBoxSelected, "textBoxSelected");
            this.textBoxSelected.ReadOnly = true;
            this.textBoxSelected.Name = "textBoxSelected";
            // 
            // labelNewMessage
            // 
            resources.ApplyResources(this.labelNewMessage, "labelNewMessage");
            this.labelNewMessage.Name = "labelNewMessage";
            // 
            // textBoxNewMessage
            // 
            resources.ApplyResources(this.textBoxNewMessage, "textBoxNewMessage");
            this.textBoxNewMessage.Name = "textBoxNewMessage";
            // 
            // buttonSend
            // 
            resources.ApplyResources(this.buttonSend, "buttonSend");
            this.buttonSend.Name = "buttonSend";
            this.buttonSend.UseVisualStyleBackColor = true;
            this.buttonSend.Click += new System.EventHandler(this.buttonSend_Click);
            // 
            // buttonClose
            // 
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // ChatMessagesForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.listViewMessages);
            this.Controls.Add(this.textBoxSelected);
            this.Controls.Add(this.labelNewMessage);
            this.Controls.Add(this.textBoxNewMessage);
            this.Controls.Add(this.buttonSend);
            this.Controls.Add(this.buttonClose);
            this.Load += new System.EventHandler(this.ChatMessagesForm_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ChatMessagesForm_FormClosed);
            this.Name = "ChatMessagesForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.ListView listViewMessages;
        private System.Windows.Forms.ColumnHeader columnHeaderDate;
        private System.Windows.Forms.ColumnHeader columnHeaderDirection;
        private System.Windows.Forms.ColumnHeader columnHeaderState;
        private System.Windows.Forms.ColumnHeader columnHeaderText;
        private System.Windows.Forms.TextBox textBoxSelected;
        private System.Windows.Forms.Label labelNewMessage;
        private System.Windows.Forms.TextBox textBoxNewMessage;
        private System.Windows.Forms.Button buttonSend;
        private System.Windows.Forms.Button buttonClose;
    }
}
