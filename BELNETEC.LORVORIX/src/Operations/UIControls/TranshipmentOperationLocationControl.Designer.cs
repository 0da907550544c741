namespace BELNETEC.LORVORIX.Operations.UIControls
{
    partial class TranshipmentOperationLocationControl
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TranshipmentOperationLocationControl));
            this.rdInPort = new System.Windows.Forms.RadioButton();
            this.rdAtSea = new System.Windows.Forms.RadioButton();
            this.fishZonePickerControl1 = new BELNETEC.LORVORIX.UIControls.RelevantAreaPickerControl();
            this.areaPortPickerControl1 = new BELNETEC.LORVORIX.UIControls.AreaPortPickerControl();
            this.SuspendLayout();
            // 
            // rdInPort
            // 
            resources.ApplyResources(this.rdInPort, "rdInPort");
            this.rdInPort.Name = "rdInPort";
            this.rdInPort.TabStop = true;
            this.rdInPort.UseVisualStyleBackColor = true;
            this.rdInPort.CheckedChanged += new System.EventHandler(this.rdInPort_CheckedChanged);
            // 
            // rdAtSea
            // 
            resources.ApplyResources(this.rdAtSea, "rdAtSea");
            this.rdAtSea.Name = "rdAtSea";
            this.rdAtSea.TabStop = true;
            this.rdAtSea.UseVisualStyleBackColor = true;
            this.rdAtSea.CheckedChanged += new System.EventHandler(this.rdAtSea_CheckedChanged);
            // 
            // fishZonePickerControl1
            // 
            this.fishZonePickerControl1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.fishZonePickerControl1, "fishZonePickerControl1");
            this.fishZonePickerControl1.Name = "fishZonePickerControl1";
            this.fishZonePickerControl1.ShowSeparatorLines = true;
            // 
            // areaPortPickerControl1
            // 
            this.areaPortPickerControl1.BackColor = System.Drawing.Color.Transparent;
            this.areaPortPickerControl1.LevelsCount = 2;
            resources.ApplyResources(this.areaPortPickerControl1, "areaPortPickerControl1");
            this.areaPortPickerControl1.Name = "areaPortPickerControl1";
            this.areaPortPickerControl1.ShowTitle = false;
            this.areaPortPickerControl1.Title = "Selecção de Porto";
            // 
            // TranshipmentOperationLocationControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.areaPortPickerControl1);
            this.Controls.Add(this.rdInPort);
            this.Controls.Add(this.rdAtSea);
            this.Controls.Add(this.fishZonePickerControl1);
            resources.ApplyResources(this, "$this");
            this.Name = "TranshipmentOperationLocationControl";
            this.Load += new System.EventHandler(this.TranshipmentOperationLocationControl_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.RadioButton rdInPort;
        private System.Windows.Forms.RadioButton rdAtSea;
        private BELNETEC.LORVORIX.UIControls.RelevantAreaPickerControl fishZonePickerControl1;
        private BELNETEC.LORVORIX.UIControls.AreaPortPickerControl areaPortPickerControl1;
    }
}
