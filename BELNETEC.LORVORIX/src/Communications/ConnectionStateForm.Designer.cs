namespace BELNETEC.LORVORIX.Communications
{
    partial class ConnectionStateForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ConnectionStateForm));
            this.labelCommName = new System.Windows.Forms.Label();
            this.labelCommNameValue = new System.Windows.Forms.Label();
            this.labelState = new System.Windows.Forms.Label();
            this.labelStateValue = new System.Windows.Forms.Label();
            this.labelDescription = new System.Windows.Forms.Label();
            this.labelDescriptionValue = new System.Windows.Forms.Label();
            this.labelChannels = new System.Windows.Forms.Label();
            this.listViewChannels = new System.Windows.Forms.ListView();
            this.columnHeaderName = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderConnected = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderChannelState = new System.Windows.Forms.ColumnHeader();
            this.columnHeaderChannelDescription = new System.Windows.Forms.ColumnHeader();
            this.labelEvents = new System.Windows.Forms.Label();
            this.listBoxEvents = new System.Windows.Forms.ListBox();
            this.labelErrors = new System.Windows.Forms.Label();
            this.listBoxErrors = new System.Windows.Forms.ListBox();
            this.buttonConnect = new System.Windows.Forms.Button();
            this.buttonRefresh = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelCommName
            // 
            resources.ApplyResources(this.labelCommName, "labelCommName");
            this.labelCommName.Name = "labelCommName";
            // 
            // labelCommNameValue
            // 
            resources.ApplyResources(this.labelCommNameValue, "labelCommNameValue");
            this.labelCommNameValue.Name = "labelCommNameValue";
            // 
            // labelState
            // 
            resources.ApplyResources(this.labelState, "labelState");
            this.labelState.Name = "labelState";
            // 
            // labelStateValue
            // 
            resources.ApplyResources(this.labelStateValue, "labelStateValue");
            this.labelStateValue.Name = "labelStateValue";
            // 
            // labelDescription
            // 
            resources.ApplyResources(this.labelDescription, "labelDescription");
            this.labelDescription.Name = "labelDescription";
            // 
            // labelDescriptionValue
            // 
            resources.ApplyResources(this.labelDescriptionValue, "labelDescriptionValue");
            this.labelDescriptionValue.Name = "labelDescriptionValue";
            // 
            // labelChannels
            // 
            resources.ApplyResources(this.labelChannels, "labelChannels");
            this.labelChannels.Name = "labelChannels";
            // 
            // listViewChannels
            // 
            resources.ApplyResources(this.listViewChannels, "listViewChannels");
            this.listViewChannels.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeaderName,
            this.columnHeaderConnected,
            this.columnHeaderChannelState,
            this.columnHeaderChannelDescription});
            this.listViewChannels.FullRowSelect = true;
            this.listViewChannels.View = System.Windows.Forms.View.Details;
            this.listViewChannels.Name = "listViewChannels";
            this.listViewChannels.UseCompatibleStateImageBehavior = false;
            // 
            // columnHeaderName
            // 
            resources.ApplyResources(this.columnHeaderName, "columnHeaderName");
            // 
            // columnHeaderConnected
            // 
            resources.ApplyResources(this.columnHeaderConnected, "columnHeaderConnected");
            // 
            // columnHeaderChannelState
            // 
            resources.ApplyResources(this.columnHeaderChannelState, "columnHeaderChannelState");
            // 
            // columnHeaderChannelDescription
            // 
            resources.ApplyResources(this.columnHeaderChannelDescription, "columnHeaderChannelDescription");
            // 
            // labelEvents
            // 
            resources.ApplyResources(this.labelEvents, "labelEvents");
            this.labelEvents.Name = "labelEvents";
            // 
            // listBoxEvents
            // 
            resources.ApplyResources(this.listBoxEvents, "listBoxEvents");
            this.listBoxEvents.HorizontalScrollbar = true;
            this.listBoxEvents.Name = "listBoxEvents";
            // 
            // labelErrors
            // 
            resources.ApplyResources(this.labelErrors, "labelErrors");
            this.labelErrors.Name = "labelErrors";
            // 
            // listBoxErrors
            // 
            resources.ApplyResources(this.listBoxErrors, "listBoxErrors");
            this.listBoxErrors.HorizontalScrollbar = true;
            this.listBoxErrors.Name = "listBoxErrors";
            // 
            // buttonConnect
            // 
            resources.ApplyResources(this.buttonConnect, "buttonConnect");
            this.buttonConnect.Name = "buttonConnect";
            this.buttonConnect.UseVisualStyleBackColor = true;
            this.buttonConnect.Click += new System.EventHandler(this.buttonConnect_Click);
            // 
            // buttonRefresh
            // 
            resources.ApplyResources(this.buttonRefresh, "buttonRefresh");
            this.buttonRefresh.Name = "buttonRefresh";
            this.buttonRefresh.UseVisualStyleBackColor = true;
            this.buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click);
            // 
            // buttonClose
            // 
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // ConnectionStateForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelCommName);
            this.Controls.Add(this.labelCommNameValue);
            this.Controls.Add(this.labelState);
            this.Controls.Add(this.labelStateValue);
            this.Controls.Add(this.labelDescription);
            this.Controls.Add(this.labelDescriptionValue);
            this.Controls.Add(this.labelChannels);
            this.Controls.Add(this.listViewChannels);
            this.Controls.Add(this.labelEvents);
            this.Controls.Add(this.listBoxEvents);
            this.Controls.Add(this.labelErrors);
            this.Controls.Add(this.listBoxErrors);
            this.Controls.Add(this.buttonConnect);
            this.Controls.Add(this.buttonRefresh);
            this.Controls.Add(this.buttonClose);
            this.Shown += new System.EventHandler(this.ConnectionStateForm_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.ConnectionStateForm_FormClosed);
            this.Name = "ConnectionStateForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label labelCommName;
        private System.Windows.Forms.Label labelCommNameValue;
        private System.Windows.Forms.Label labelState;
        private System.Windows.Forms.Label labelStateValue;
        private System.Windows.Forms.Label labelDescription;
        private System.Windows.Forms.Label labelDescriptionValue;
        private System.Windows.Forms.Label labelChannels;
        private System.Windows.Forms.ListView listViewChannels;
        private System.Windows.Forms.ColumnHeader columnHeaderName;
        private System.Windows.Forms.ColumnHeader columnHeaderConnected;
        private System.Windows.Forms.ColumnHeader columnHeaderChannelState;
        private System.Windows.Forms.ColumnHeader columnHeaderChannelDescription;
        private System.Windows.Forms.Label labelEvents;
        private System.Windows.Forms.ListBox listBoxEvents;
        private System.Windows.Forms.Label labelErrors;
        private System.Windows.Forms.ListBox listBoxErrors;
        private System.Windows.Forms.Button buttonConnect;
        private System.Windows.Forms.Button buttonRefresh;
        private System.Windows.Forms.Button buttonClose;
    }
}
