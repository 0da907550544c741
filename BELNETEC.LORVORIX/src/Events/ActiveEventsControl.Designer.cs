namespace BELNETEC.LORVORIX.Events
{
    partial class ActiveEventsControl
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ActiveEventsControl));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.topBar = new TestProject.GradientPanel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.buttonClose = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.toolStripDropDownButton1 = new System.Windows.Forms.ToolStripDropDownButton();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.relembrarEmToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.minToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.minutosToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.minutosToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.minutosToolStripMenuItem2 = new System.Windows.Forms.ToolStripMenuItem();
            this.horaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.diaToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dispensarToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.dataGridViewActiveEvents = new System.Windows.Forms.DataGridView();
            this.createdDateDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EventTypeString = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.eventTypeDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.descriptionDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.eventStateDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EventStateString = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.DetailedParams = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.hasTimeOutDataGridViewCheckBoxColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.timeOutDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.iDDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.bindingSourceActiveEvents = new System.Windows.Forms.BindingSource(this.components);
            this.timerBlinkingRows = new System.Windows.Forms.Timer(this.components);
            this.eventsManagerBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            this.topBar.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.panel1.SuspendLayout();
            this.toolStrip1.SuspendLayout();
            this.contextMenuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewActiveEvents)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceActiveEvents)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.eventsManagerBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.AccessibleDescription = null;
            this.tableLayoutPanel1.AccessibleName = null;
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.BackgroundImage = null;
            this.tableLayoutPanel1.Controls.Add(this.topBar, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 1);
            this.tableLayoutPanel1.Font = null;
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // topBar
            // 
            this.topBar.AccessibleDescription = null;
            this.topBar.AccessibleName = null;
            resources.ApplyResources(this.topBar, "topBar");
            this.topBar.BackgroundImage = null;
            this.topBar.Controls.Add(this.pictureBox1);
            this.topBar.Controls.Add(this.label1);
            this.topBar.Controls.Add(this.buttonClose);
            this.topBar.Font = null;
            this.topBar.GradientEndColor = System.Drawing.Color.FromArgb(((int)(((byte)(3)))), ((int)(((byte)(56)))), ((int)(((byte)(148)))));
            this.topBar.GradientStartColor = System.Drawing.Color.FromArgb(((int)(((byte)(89)))), ((int)(((byte)(135)))), ((int)(((byte)(214)))));
            this.topBar.Name = "topBar";
            this.topBar.DoubleClick += new System.EventHandler(this.gradientPanel1_DoubleClick);
            // 
            // pictureBox1
            // 
            this.pictureBox1.AccessibleDescription = null;
            this.pictureBox1.AccessibleName = null;
            resources.ApplyResources(this.pictureBox1, "pictureBox1");
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.BackgroundImage = null;
            this.pictureBox1.Font = null;
            this.pictureBox1.Image = global::BELNETEC.LORVORIX.Properties.Resources.Warning;
            this.pictureBox1.ImageLocation = null;
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.TabStop = false;
            // 
            // label1
            // 
            this.label1.AccessibleDescription = null;
            this.label1.AccessibleName = null;
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Name = "label1";
            this.label1.DoubleClick += new System.EventHandler(this.gradientPanel1_DoubleClick);
            // 
            // buttonClose
            // 
            this.buttonClose.AccessibleDescription = null;
            this.buttonClose.AccessibleName = null;
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.BackColor = System.Drawing.Color.Transparent;
            this.buttonClose.BackgroundImage = null;
            this.buttonClose.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(0)))), ((int)(((byte)(0)))));
            this.buttonClose.FlatAppearance.MouseOverBackColor = System.Drawing.Color.Maroon;
            this.buttonClose.ForeColor = System.Drawing.Color.White;
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.TabStop = false;
            this.buttonClose.UseVisualStyleBackColor = false;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // panel1
            // 
            this.panel1.AccessibleDescription = null;
            this.panel1.AccessibleName = null;
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackgroundImage = null;
            this.panel1.Controls.Add(this.toolStrip1);
            this.panel1.Controls.Add(this.checkBox1);
            this.panel1.Controls.Add(this.dataGridViewActiveEvents);
            this.panel1.Font = null;
            this.panel1.Name = "panel1";
            // 
            // toolStrip1
            // 
            this.toolStrip1.AccessibleDescription = null;
            this.toolStrip1.AccessibleName = null;
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.BackgroundImage = null;
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripDropDownButton1});
            this.toolStrip1.Name = "toolStrip1";
            // 
            // toolStripDropDownButton1
            // 
            this.toolStripDropDownButton1.AccessibleDescription = null;
            this.toolStripDropDownButton1.AccessibleName = null;
            resources.ApplyResources(this.toolStripDropDownButton1, "toolStripDropDownButton1");
            this.toolStripDropDownButton1.BackgroundImage = null;
            this.toolStripDropDownButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButton1.DropDown = this.contextMenuStrip1;
            this.toolStripDropDownButton1.Name = "toolStripDropDownButton1";
            // 
            // contextMenuStrip1
            // 
            this.contextMenuStrip1.AccessibleDescription = null;
            this.contextMenuStrip1.AccessibleName = null;
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            this.contextMenuStrip1.BackgroundImage = null;
            this.contextMenuStrip1.Font = null;
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.relembrarEmToolStripMenuItem,
            this.dispensarToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.OwnerItem = this.toolStripDropDownButton1;
            // 
            // relembrarEmToolStripMenuItem
            // 
            this.relembrarEmToolStripMenuItem.AccessibleDescription = null;
            this.relembrarEmToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.relembrarEmToolStripMenuItem, "relembrarEmToolStripMenuItem");
            this.relembrarEmToolStripMenuItem.BackgroundImage = null;
            this.relembrarEmToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.minToolStripMenuItem,
            this.minutosToolStripMenuItem,
            this.minutosToolStripMenuItem1,
            this.minutosToolStripMenuItem2,
            this.horaToolStripMenuItem,
            this.diaToolStripMenuItem});
            this.relembrarEmToolStripMenuItem.ForeColor = System.Drawing.Color.Chocolate;
            this.relembrarEmToolStripMenuItem.Name = "relembrarEmToolStripMenuItem";
            this.relembrarEmToolStripMenuItem.ShortcutKeyDisplayString = null;
            // 
            // minToolStripMenuItem
            // 
            this.minToolStripMenuItem.AccessibleDescription = null;
            this.minToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.minToolStripMenuItem, "minToolStripMenuItem");
            this.minToolStripMenuItem.BackgroundImage = null;
            this.minToolStripMenuItem.Name = "minToolStripMenuItem";
            this.minToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.minToolStripMenuItem.Click += new System.EventHandler(this.min5ToolStripMenuItem_Click);
            // 
            // minutosToolStripMenuItem
            // 
            this.minutosToolStripMenuItem.AccessibleDescription = null;
            this.minutosToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.minutosToolStripMenuItem, "minutosToolStripMenuItem");
            this.minutosToolStripMenuItem.BackgroundImage = null;
            this.minutosToolStripMenuItem.Name = "minutosToolStripMenuItem";
            this.minutosToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.minutosToolStripMenuItem.Click += new System.EventHandler(this.min10ToolStripMenuItem_Click);
            // 
            // minutosToolStripMenuItem1
            // 
            this.minutosToolStripMenuItem1.AccessibleDescription = null;
            this.minutosToolStripMenuItem1.AccessibleName = null;
            resources.ApplyResources(this.minutosToolStripMenuItem1, "minutosToolStripMenuItem1");
            this.minutosToolStripMenuItem1.BackgroundImage = null;
            this.minutosToolStripMenuItem1.Name = "minutosToolStripMenuItem1";
            this.minutosToolStripMenuItem1.ShortcutKeyDisplayString = null;
            this.minutosToolStripMenuItem1.Click += new System.EventHandler(this.min15ToolStripMenuItem_Click);
            // 
            // minutosToolStripMenuItem2
            // 
            this.minutosToolStripMenuItem2.AccessibleDescription = null;
            this.minutosToolStripMenuItem2.AccessibleName = null;
            resources.ApplyResources(this.minutosToolStripMenuItem2, "minutosToolStripMenuItem2");
            this.minutosToolStripMenuItem2.BackgroundImage = null;
            this.minutosToolStripMenuItem2.Name = "minutosToolStripMenuItem2";
            this.minutosToolStripMenuItem2.ShortcutKeyDisplayString = null;
            this.minutosToolStripMenuItem2.Click += new System.EventHandler(this.min30ToolStripMenuItem_Click);
            // 
            // horaToolStripMenuItem
            // 
            this.horaToolStripMenuItem.AccessibleDescription = null;
            this.horaToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.horaToolStripMenuItem, "horaToolStripMenuItem");
            this.horaToolStripMenuItem.BackgroundImage = null;
            this.horaToolStripMenuItem.Name = "horaToolStripMenuItem";
            this.horaToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.horaToolStripMenuItem.Click += new System.EventHandler(this.hora1ToolStripMenuItem_Click);
            // 
            // diaToolStripMenuItem
            // 
            this.diaToolStripMenuItem.AccessibleDescription = null;
            this.diaToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.diaToolStripMenuItem, "diaToolStripMenuItem");
            this.diaToolStripMenuItem.BackgroundImage = null;
            this.diaToolStripMenuItem.Name = "diaToolStripMenuItem";
            this.diaToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.diaToolStripMenuItem.Click += new System.EventHandler(this.dia1ToolStripMenuItem_Click);
            // 
            // dispensarToolStripMenuItem
            // 
            this.dispensarToolStripMenuItem.AccessibleDescription = null;
            this.dispensarToolStripMenuItem.AccessibleName = null;
            resources.ApplyResources(this.dispensarToolStripMenuItem, "dispensarToolStripMenuItem");
            this.dispensarToolStripMenuItem.BackgroundImage = null;
            this.dispensarToolStripMenuItem.ForeColor = System.Drawing.Color.DarkRed;
            this.dispensarToolStripMenuItem.Name = "dispensarToolStripMenuItem";
            this.dispensarToolStripMenuItem.ShortcutKeyDisplayString = null;
            this.dispensarToolStripMenuItem.Click += new System.EventHandler(this.dispensarToolStripMenuItem_Click);
            // 
            // checkBox1
            // 
            this.checkBox1.AccessibleDescription = null;
            this.checkBox1.AccessibleName = null;
            resources.ApplyResources(this.checkBox1, "checkBox1");
            this.checkBox1.BackgroundImage = null;
            this.checkBox1.Checked = true;
            this.checkBox1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.checkBox1.Font = null;
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.UseVisualStyleBackColor = true;
            this.checkBox1.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // dataGridViewActiveEvents
            // 
            this.dataGridViewActiveEvents.AccessibleDescription = null;
            this.dataGridViewActiveEvents.AccessibleName = null;
            this.dataGridViewActiveEvents.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dataGridViewActiveEvents, "dataGridViewActiveEvents");
            this.dataGridViewActiveEvents.AutoGenerateColumns = false;
            this.dataGridViewActiveEvents.BackgroundColor = System.Drawing.Color.White;
            this.dataGridViewActiveEvents.BackgroundImage = null;
            this.dataGridViewActiveEvents.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.dataGridViewActiveEvents.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewActiveEvents.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.createdDateDataGridViewTextBoxColumn,
            this.EventTypeString,
            this.eventTypeDataGridViewTextBoxColumn,
            this.descriptionDataGridViewTextBoxColumn,
            this.eventStateDataGridViewTextBoxColumn,
            this.EventStateString,
            this.DetailedParams,
            this.hasTimeOutDataGridViewCheckBoxColumn,
            this.timeOutDataGridViewTextBoxColumn,
            this.iDDataGridViewTextBoxColumn});
            this.dataGridViewActiveEvents.DataSource = this.bindingSourceActiveEvents;
            this.dataGridViewActiveEvents.Font = null;
            this.dataGridViewActiveEvents.Name = "dataGridViewActiveEvents";
            this.dataGridViewActiveEvents.ReadOnly = true;
            this.dataGridViewActiveEvents.RowHeadersVisible = false;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.Color.LightSteelBlue;
            this.dataGridViewActiveEvents.RowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dataGridViewActiveEvents.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridViewActiveEvents.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dataGridView1_CellMouseClick);
            this.dataGridViewActiveEvents.DoubleClick += new System.EventHandler(this.dataGridViewActiveEvents_DoubleClick);
            this.dataGridViewActiveEvents.Leave += new System.EventHandler(this.dataGridViewActiveEvents_Leave);
            this.dataGridViewActiveEvents.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dataGridViewActiveEvents_RowsAdded);
            this.dataGridViewActiveEvents.DataBindingComplete += new System.Windows.Forms.DataGridViewBindingCompleteEventHandler(this.dataGridViewActiveEvents_DataBindingComplete);
            this.dataGridViewActiveEvents.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.dataGridViewActiveEvents_RowsRemoved);
            this.dataGridViewActiveEvents.Click += new System.EventHandler(this.dataGridViewActiveEvents_Click);
            // 
            // createdDateDataGridViewTextBoxColumn
            // 
            this.createdDateDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.createdDateDataGridViewTextBoxColumn.DataPropertyName = "CreatedDateUTC";
            resources.ApplyResources(this.createdDateDataGridViewTextBoxColumn, "createdDateDataGridViewTextBoxColumn");
            this.createdDateDataGridViewTextBoxColumn.Name = "createdDateDataGridViewTextBoxColumn";
            this.createdDateDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // EventTypeString
            // 
            this.EventTypeString.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.EventTypeString.DataPropertyName = "EventTypeString";
            resources.ApplyResources(this.EventTypeString, "EventTypeString");
            this.EventTypeString.Name = "EventTypeString";
            this.EventTypeString.ReadOnly = true;
            // 
            // eventTypeDataGridViewTextBoxColumn
            // 
            this.eventTypeDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.eventTypeDataGridViewTextBoxColumn.DataPropertyName = "EventType";
            resources.ApplyResources(this.eventTypeDataGridViewTextBoxColumn, "eventTypeDataGridViewTextBoxColumn");
            this.eventTypeDataGridViewTextBoxColumn.Name = "eventTypeDataGridViewTextBoxColumn";
            this.eventTypeDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // descriptionDataGridViewTextBoxColumn
            // 
            this.descriptionDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.descriptionDataGridViewTextBoxColumn.DataPropertyName = "Description";
            this.descriptionDataGridViewTextBoxColumn.FillWeight = 50F;
            resources.ApplyResources(this.descriptionDataGridViewTextBoxColumn, "descriptionDataGridViewTextBoxColumn");
            this.descriptionDataGridViewTextBoxColumn.Name = "descriptionDataGridViewTextBoxColumn";
            this.descriptionDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // eventStateDataGridViewTextBoxColumn
            // 
            this.eventStateDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.eventStateDataGridViewTextBoxColumn.DataPropertyName = "EventState";
            resources.ApplyResources(this.eventStateDataGridViewTextBoxColumn, "eventStateDataGridViewTextBoxColumn");
            this.eventStateDataGridViewTextBoxColumn.Name = "eventStateDataGridViewTextBoxColumn";
            this.eventStateDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // EventStateString
            // 
            this.EventStateString.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            this.EventStateString.DataPropertyName = "EventStateString";
            resources.ApplyResources(this.EventStateString, "EventStateString");
            this.EventStateString.Name = "EventStateString";
            this.EventStateString.ReadOnly = true;
            // 
            // DetailedParams
            // 
            this.DetailedParams.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.DetailedParams.DataPropertyName = "DetailedParams";
            resources.ApplyResources(this.DetailedParams, "DetailedParams");
            this.DetailedParams.Name = "DetailedParams";
            this.DetailedParams.ReadOnly = true;
            // 
            // hasTimeOutDataGridViewCheckBoxColumn
            // 
            this.hasTimeOutDataGridViewCheckBoxColumn.DataPropertyName = "HasTimeOut";
            resources.ApplyResources(this.hasTimeOutDataGridViewCheckBoxColumn, "hasTimeOutDataGridViewCheckBoxColumn");
            this.hasTimeOutDataGridViewCheckBoxColumn.Name = "hasTimeOutDataGridViewCheckBoxColumn";
            this.hasTimeOutDataGridViewCheckBoxColumn.ReadOnly = true;
            // 
            // timeOutDataGridViewTextBoxColumn
            // 
            this.timeOutDataGridViewTextBoxColumn.DataPropertyName = "TimeOut";
            resources.ApplyResources(this.timeOutDataGridViewTextBoxColumn, "timeOutDataGridViewTextBoxColumn");
            this.timeOutDataGridViewTextBoxColumn.Name = "timeOutDataGridViewTextBoxColumn";
            this.timeOutDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // iDDataGridViewTextBoxColumn
            // 
            this.iDDataGridViewTextBoxColumn.DataPropertyName = "ID";
            resources.ApplyResources(this.iDDataGridViewTextBoxColumn, "iDDataGridViewTextBoxColumn");
            this.iDDataGridViewTextBoxColumn.Name = "iDDataGridViewTextBoxColumn";
            this.iDDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // bindingSourceActiveEvents
            // 
            this.bindingSourceActiveEvents.AllowNew = false;
            this.bindingSourceActiveEvents.DataSource = typeof(BELNETEC.LORVORIX.Model.Events.Event);
            // 
            // timerBlinkingRows
            // 
            this.timerBlinkingRows.Enabled = true;
            this.timerBlinkingRows.Interval = 500;
            this.timerBlinkingRows.Tick += new System.EventHandler(this.timerBlinkingRows_Tick);
            // 
            // eventsManagerBindingSource
            // 
            this.eventsManagerBindingSource.DataSource = typeof(BELNETEC.LORVORIX.Business.EventsManager);
            // 
            // ActiveEventsControl
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(203)))), ((int)(((byte)(225)))), ((int)(((byte)(252)))));
            this.BackgroundImage = null;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "ActiveEventsControl";
            this.Load += new System.EventHandler(this.ActiveEventsControl_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.topBar.ResumeLayout(false);
            this.topBar.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.contextMenuStrip1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewActiveEvents)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceActiveEvents)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.eventsManagerBindingSource)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Button buttonClose;
        private TestProject.GradientPanel topBar;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.DataGridView dataGridViewActiveEvents;
        private System.Windows.Forms.BindingSource bindingSourceActiveEvents;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem relembrarEmToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem minToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem minutosToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem minutosToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem minutosToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem horaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem diaToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem dispensarToolStripMenuItem;
        private System.Windows.Forms.BindingSource eventsManagerBindingSource;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.Timer timerBlinkingRows;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.DataGridViewTextBoxColumn createdDateDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn EventTypeString;
        private System.Windows.Forms.DataGridViewTextBoxColumn eventTypeDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn descriptionDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn eventStateDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn EventStateString;
        private System.Windows.Forms.DataGridViewTextBoxColumn DetailedParams;
        private System.Windows.Forms.DataGridViewCheckBoxColumn hasTimeOutDataGridViewCheckBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn timeOutDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn iDDataGridViewTextBoxColumn;
    }
}
