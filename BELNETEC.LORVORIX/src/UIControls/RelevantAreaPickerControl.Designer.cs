namespace BELNETEC.LORVORIX.UIControls
{
    partial class RelevantAreaPickerControl
    {
        /// <summary> 
        /// Variável de designer necessária.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Limpar os recursos que estão a ser utilizados.
        /// </summary>
        /// <param name="disposing">true se for necessário eliminar os recursos geridos; caso contrário, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Código gerado pelo Designer de Componentes

        /// <summary> 
        /// Método necessário para suporte do Designer - não modifique 
        /// o conteúdo deste método com o editor de código.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RelevantAreaPickerControl));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.areaFishingZonePickerControl1 = new AreaFishingZonePickerControl();
            this.areaEffortZonePickerControl1 = new AreaEffortZonePickerControl();
            this.areaStatisticalRectanglePickerControl1 = new AreaStatisticalRectanglePickerControl();
            this.areaEconomicalZonePickerControl1 = new AreaEconomicZonePickerControl();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.areaFishingZonePickerControl1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.areaEffortZonePickerControl1, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.areaStatisticalRectanglePickerControl1, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.areaEconomicalZonePickerControl1, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.groupBox1, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.groupBox2, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.groupBox3, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.linkLabel1, 0, 7);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // areaFishingZonePickerControl1
            // 
            this.areaFishingZonePickerControl1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.areaFishingZonePickerControl1, "areaFishingZonePickerControl1");
            this.areaFishingZonePickerControl1.LevelsCount = 5;
            this.areaFishingZonePickerControl1.Name = "areaFishingZonePickerControl1";
            this.areaFishingZonePickerControl1.ShowTitle = false;
            this.areaFishingZonePickerControl1.Title = "Selecção de Zona de Pesca";
            this.areaFishingZonePickerControl1.SelectedAreaChanged += new System.EventHandler(this.areaFishingZonePickerControl1_DataSelected);
            // 
            // areaEffortZonePickerControl1
            // 
            this.areaEffortZonePickerControl1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.areaEffortZonePickerControl1, "areaEffortZonePickerControl1");
            this.areaEffortZonePickerControl1.LevelsCount = 1;
            this.areaEffortZonePickerControl1.Name = "areaEffortZonePickerControl1";
            this.areaEffortZonePickerControl1.ShowTitle = false;
            this.areaEffortZonePickerControl1.Title = "Selecção de Zona de Esforço";
            this.areaEffortZonePickerControl1.SelectedAreaChanged += new System.EventHandler(this.areaEffortZonePickerControl1_DataSelected);
            // 
            // areaStatisticalRectanglePickerControl1
            // 
            this.areaStatisticalRectanglePickerControl1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.areaStatisticalRectanglePickerControl1, "areaStatisticalRectanglePickerControl1");
            this.areaStatisticalRectanglePickerControl1.LevelsCount = 1;
            this.areaStatisticalRectanglePickerControl1.Name = "areaStatisticalRectanglePickerControl1";
            this.areaStatisticalRectanglePickerControl1.ShowTitle = false;
            this.areaStatisticalRectanglePickerControl1.Title = "Selecção de Rectângulo Estatístico";
            this.areaStatisticalRectanglePickerControl1.SelectedAreaChanged += new System.EventHandler(this.areaStatisticalRectanglePickerControl1_DataSelected);
            // 
            // areaEconomicalZonePickerControl1
            // 
            this.areaEconomicalZonePickerControl1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.areaEconomicalZonePickerControl1, "areaEconomicalZonePickerControl1");
            this.areaEconomicalZonePickerControl1.LevelsCount = 1;
            this.areaEconomicalZonePickerControl1.Name = "areaEconomicalZonePickerControl1";
            this.areaEconomicalZonePickerControl1.ShowTitle = false;
            this.areaEconomicalZonePickerControl1.Title = "Selecção de Zona Económica";
            this.areaEconomicalZonePickerControl1.SelectedAreaChanged += new System.EventHandler(this.areaEconomicalZonePickerControl1_DataSelected);
            // 
            // groupBox1
            // 
            resources.ApplyResources(this.groupBox1, "groupBox1");
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.TabStop = false;
            // 
            // groupBox2
            // 
            resources.ApplyResources(this.groupBox2, "groupBox2");
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.TabStop = false;
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // linkLabel1
            // 
            resources.ApplyResources(this.linkLabel1, "linkLabel1");
            this.linkLabel1.LinkColor = System.Drawing.Color.SkyBlue;
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.TabStop = true;
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // RelevantAreaPickerControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "RelevantAreaPickerControl";
            resources.ApplyResources(this, "$this");
            this.Load += new System.EventHandler(this.RelevantAreaPickerControl_Load);
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private AreaFishingZonePickerControl areaFishingZonePickerControl1;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private AreaEffortZonePickerControl areaEffortZonePickerControl1;
        private AreaStatisticalRectanglePickerControl areaStatisticalRectanglePickerControl1;
        private AreaEconomicZonePickerControl areaEconomicalZonePickerControl1;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.LinkLabel linkLabel1;
    }
}
