namespace BELNETEC.LORVORIX.Operations
{
    partial class SpecieProcessingSelectControl
    {
        /// <summary> 
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.LinkLabel linkNewProcessing;
        private System.Windows.Forms.Label lbTitle;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.DataGridView dataGridView1;
        private System.Windows.Forms.BindingSource bindingSourceSpecies;
        private System.Windows.Forms.BindingSource fishProcessingBindingSource;
        private System.Windows.Forms.DataGridViewTextBoxColumn fAOSpecieDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn numberOfPackingUnitsDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewComboBoxColumn fishProcessingDataGridViewTextBoxColumn;


        public System.Drawing.Color LinkColor
        {
            get
            {
                return this.linkNewProcessing.LinkColor;
            }
            set
            {
                this.linkNewProcessing.LinkColor = value;
                this.lbTitle.ForeColor = value;
            }
        }
        /// <summary> 
        /// Limpar os recursos que estão sendo usados.
        /// </summary>
        /// <param name="disposing">true se for necessário descartar os recursos gerenciados; caso contrário, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Windows Form Designer

        /// <summary> 
        /// Método necessário para suporte ao Designer - não altere 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpecieProcessingSelectControl));
            this.linkNewProcessing = new System.Windows.Forms.LinkLabel();
            this.lbTitle = new System.Windows.Forms.Label();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.dataGridView1 = new System.Windows.Forms.DataGridView();
            this.fAOSpecieDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.numberOfPackingUnitsDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.fishProcessingDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.fishProcessingBindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.bindingSourceSpecies = new System.Windows.Forms.BindingSource(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.fishProcessingBindingSource)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceSpecies)).BeginInit();
            this.SuspendLayout();
            // 
            // linkNewProcessing
            // 
            this.linkNewProcessing.AccessibleDescription = null;
            this.linkNewProcessing.AccessibleName = null;
            resources.ApplyResources(this.linkNewProcessing, "linkNewProcessing");
            this.linkNewProcessing.BackColor = System.Drawing.Color.Transparent;
            this.linkNewProcessing.LinkColor = System.Drawing.SystemColors.ControlText;
            this.linkNewProcessing.Name = "linkNewProcessing";
            this.linkNewProcessing.TabStop = true;
            this.linkNewProcessing.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkManageProcessingsUsed_LinkClicked);
            // 
            // lbTitle
            // 
            this.lbTitle.AccessibleDescription = null;
            this.lbTitle.AccessibleName = null;
            resources.ApplyResources(this.lbTitle, "lbTitle");
            this.lbTitle.BackColor = System.Drawing.Color.Transparent;
            this.lbTitle.Font = null;
            this.lbTitle.Name = "lbTitle";
            // 
            // timer1
            // 
            this.timer1.Enabled = true;
            // 
            // dataGridView1
            // 
            this.dataGridView1.AccessibleDescription = null;
            this.dataGridView1.AccessibleName = null;
            this.dataGridView1.AllowUserToAddRows = false;
            this.dataGridView1.AllowUserToDeleteRows = false;
            this.dataGridView1.AllowUserToResizeRows = false;
            resources.ApplyResources(this.dataGridView1, "dataGridView1");
            this.dataGridView1.AutoGenerateColumns = false;
            this.dataGridView1.BackgroundColor = System.Drawing.SystemColors.Window;
            this.dataGridView1.BackgroundImage = null;
            this.dataGridView1.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.fAOSpecieDataGridViewTextBoxColumn,
            this.numberOfPackingUnitsDataGridViewTextBoxColumn,
            this.fishProcessingDataGridViewTextBoxColumn});
            this.dataGridView1.DataSource = this.bindingSourceSpecies;
            this.dataGridView1.Font = null;
            this.dataGridView1.Name = "dataGridView1";
            this.dataGridView1.RowHeadersVisible = false;
            // 
            // fAOSpecieDataGridViewTextBoxColumn
            // 
            this.fAOSpecieDataGridViewTextBoxColumn.DataPropertyName = "FAOSpecie";
            resources.ApplyResources(this.fAOSpecieDataGridViewTextBoxColumn, "fAOSpecieDataGridViewTextBoxColumn");
            this.fAOSpecieDataGridViewTextBoxColumn.Name = "fAOSpecieDataGridViewTextBoxColumn";
            this.fAOSpecieDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // numberOfPackingUnitsDataGridViewTextBoxColumn
            // 
            this.numberOfPackingUnitsDataGridViewTextBoxColumn.DataPropertyName = "NumberOfPackingUnits";
            resources.ApplyResources(this.numberOfPackingUnitsDataGridViewTextBoxColumn, "numberOfPackingUnitsDataGridViewTextBoxColumn");
            this.numberOfPackingUnitsDataGridViewTextBoxColumn.Name = "numberOfPackingUnitsDataGridViewTextBoxColumn";
            // 
            // fishProcessingDataGridViewTextBoxColumn
            // 
            this.fishProcessingDataGridViewTextBoxColumn.AutoComplete = false;
            this.fishProcessingDataGridViewTextBoxColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.fishProcessingDataGridViewTextBoxColumn.DataPropertyName = "FishProcessing";
            this.fishProcessingDataGridViewTextBoxColumn.DataSource = this.fishProcessingBindingSource;
            this.fishProcessingDataGridViewTextBoxColumn.DisplayMember = "AsString";
            resources.ApplyResources(this.fishProcessingDataGridViewTextBoxColumn, "fishProcessingDataGridViewTextBoxColumn");
            this.fishProcessingDataGridViewTextBoxColumn.MaxDropDownItems = 80;
            this.fishProcessingDataGridViewTextBoxColumn.Name = "fishProcessingDataGridViewTextBoxColumn";
            this.fishProcessingDataGridViewTextBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.fishProcessingDataGridViewTextBoxColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.fishProcessingDataGridViewTextBoxColumn.ValueMember = "This";
            // 
            // fishProcessingBindingSource
            // 
            this.fishProcessingBindingSource.DataSource = typeof(BELNETEC.LORVORIX.Protocol.Model.FishProcessing);
            // 
            // bindingSourceSpecies
            // 
            this.bindingSourceSpecies.DataSource = typeof(BELNETEC.LORVORIX.Protocol.Model.Specie);
            // 
            // SpecieProcessingSelectControl
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Controls.Add(this.dataGridView1);
            this.Controls.Add(this.lbTitle);
            this.Controls.Add(this.linkNewProcessing);
            this.ForeColor = System.Drawing.Color.Black;
            this.Name = "SpecieProcessingSelectControl";
            this.Load += new System.EventHandler(this.SpeciePresentationSelectControl_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.fishProcessingBindingSource)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.bindingSourceSpecies)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public string Title
        {
            get
            {
                return this.lbTitle.Text;
            }
            set
            {
                this.lbTitle.Text = value;
            }
        }
    }
}
