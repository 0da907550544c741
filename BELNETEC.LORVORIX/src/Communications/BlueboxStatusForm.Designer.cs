namespace BELNETEC.LORVORIX.Communications
{
    partial class BlueboxStatusForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(BlueboxStatusForm));
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.buttonUpdate = new System.Windows.Forms.Button();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.panel4 = new System.Windows.Forms.Panel();
            this.labelMiniC = new System.Windows.Forms.Label();
            this.labelGPSMiniC = new System.Windows.Forms.Label();
            this.labelGPS = new System.Windows.Forms.Label();
            this.panelBluebox = new System.Windows.Forms.Panel();
            this.panelMiniC = new System.Windows.Forms.Panel();
            this.labelSBD = new System.Windows.Forms.Label();
            this.panelSBD = new System.Windows.Forms.Panel();
            this.panelGPSMiniC = new System.Windows.Forms.Panel();
            this.panelGPS = new System.Windows.Forms.Panel();
            this.panelBattery = new System.Windows.Forms.Panel();
            this.panelAnomalies = new System.Windows.Forms.Panel();
            this.labelBatery = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.pictureBoxQRCode = new System.Windows.Forms.PictureBox();
            this.labelLoading = new System.Windows.Forms.Label();
            this.buttonClose = new System.Windows.Forms.Button();
            this.label2 = new System.Windows.Forms.Label();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxQRCode)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.buttonUpdate, 2, 1);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.pictureBoxQRCode, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelLoading, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.buttonClose, 3, 1);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // buttonUpdate
            // 
            resources.ApplyResources(this.buttonUpdate, "buttonUpdate");
            this.buttonUpdate.Name = "buttonUpdate";
            this.buttonUpdate.UseVisualStyleBackColor = true;
            this.buttonUpdate.Click += new System.EventHandler(this.buttonUpdate_Click);
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.tableLayoutPanel1.SetColumnSpan(this.tableLayoutPanel2, 3);
            this.tableLayoutPanel2.Controls.Add(this.panel1, 0, 9);
            this.tableLayoutPanel2.Controls.Add(this.label1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.panel4, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.labelMiniC, 0, 4);
            this.tableLayoutPanel2.Controls.Add(this.labelGPSMiniC, 0, 5);
            this.tableLayoutPanel2.Controls.Add(this.labelGPS, 0, 6);
            this.tableLayoutPanel2.Controls.Add(this.panelBluebox, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.panelMiniC, 2, 4);
            this.tableLayoutPanel2.Controls.Add(this.labelSBD, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.panelSBD, 2, 2);
            this.tableLayoutPanel2.Controls.Add(this.panelGPSMiniC, 2, 5);
            this.tableLayoutPanel2.Controls.Add(this.panelGPS, 2, 6);
            this.tableLayoutPanel2.Controls.Add(this.panelBattery, 2, 7);
            this.tableLayoutPanel2.Controls.Add(this.panelAnomalies, 2, 8);
            this.tableLayoutPanel2.Controls.Add(this.labelBatery, 0, 7);
            this.tableLayoutPanel2.Controls.Add(this.label3, 0, 8);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Gray;
            this.tableLayoutPanel2.SetColumnSpan(this.panel1, 3);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // 
            // panel4
            // 
            this.panel4.BackColor = System.Drawing.Color.Gray;
            this.tableLayoutPanel2.SetColumnSpan(this.panel4, 3);
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.Name = "panel4";
            // 
            // labelMiniC
            // 
            resources.ApplyResources(this.labelMiniC, "labelMiniC");
            this.labelMiniC.Name = "labelMiniC";
            // 
            // labelGPSMiniC
            // 
            resources.ApplyResources(this.labelGPSMiniC, "labelGPSMiniC");
            this.labelGPSMiniC.Name = "labelGPSMiniC";
            // 
            // labelGPS
            // 
            resources.ApplyResources(this.labelGPS, "labelGPS");
            this.labelGPS.Name = "labelGPS";
            // 
            // panelBluebox
            // 
            resources.ApplyResources(this.panelBluebox, "panelBluebox");
            this.panelBluebox.BackColor = System.Drawing.Color.Transparent;
            this.panelBluebox.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelBluebox.Name = "panelBluebox";
            // 
            // panelMiniC
            // 
            resources.ApplyResources(this.panelMiniC, "panelMiniC");
            this.panelMiniC.BackColor = System.Drawing.Color.Transparent;
            this.panelMiniC.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelMiniC.Name = "panelMiniC";
            // 
            // labelSBD
            // 
            resources.ApplyResources(this.labelSBD, "labelSBD");
            this.labelSBD.Name = "labelSBD";
            // 
            // panelSBD
            // 
            resources.ApplyResources(this.panelSBD, "panelSBD");
            this.panelSBD.BackColor = System.Drawing.Color.Transparent;
            this.panelSBD.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelSBD.Name = "panelSBD";
            // 
            // panelGPSMiniC
            // 
            resources.ApplyResources(this.panelGPSMiniC, "panelGPSMiniC");
            this.panelGPSMiniC.BackColor = System.Drawing.Color.Transparent;
            this.panelGPSMiniC.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelGPSMiniC.Name = "panelGPSMiniC";
            // 
            // panelGPS
            // 
            resources.ApplyResources(this.panelGPS, "panelGPS");
            this.panelGPS.BackColor = System.Drawing.Color.Transparent;
            this.panelGPS.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelGPS.Name = "panelGPS";
            // 
            // panelBattery
            // 
            resources.ApplyResources(this.panelBattery, "panelBattery");
            this.panelBattery.BackColor = System.Drawing.Color.Transparent;
            this.panelBattery.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelBattery.Name = "panelBattery";
            // 
            // panelAnomalies
            // 
            resources.ApplyResources(this.panelAnomalies, "panelAnomalies");
            this.panelAnomalies.BackColor = System.Drawing.Color.Transparent;
            this.panelAnomalies.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelAnomalies.Name = "panelAnomalies";
            // 
            // labelBatery
            // 
            resources.ApplyResources(this.labelBatery, "labelBatery");
            this.labelBatery.Name = "labelBatery";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.Name = "label3";
            // 
            // pictureBoxQRCode
            // 
            this.pictureBoxQRCode.BackColor = System.Drawing.Color.White;
            this.pictureBoxQRCode.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            resources.ApplyResources(this.pictureBoxQRCode, "pictureBoxQRCode");
            this.pictureBoxQRCode.Name = "pictureBoxQRCode";
            this.pictureBoxQRCode.TabStop = false;
            // 
            // labelLoading
            // 
            resources.ApplyResources(this.labelLoading, "labelLoading");
            this.labelLoading.ForeColor = System.Drawing.Color.Black;
            this.labelLoading.Name = "labelLoading";
            // 
            // buttonClose
            // 
            resources.ApplyResources(this.buttonClose, "buttonClose");
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // BlueboxStatusForm
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.tableLayoutPanel1);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "BlueboxStatusForm";
            this.ShowIcon = false;
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxQRCode)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label labelMiniC;
        private System.Windows.Forms.Label labelGPSMiniC;
        private System.Windows.Forms.Label labelGPS;
        private System.Windows.Forms.Label labelBatery;
        private System.Windows.Forms.Panel panelBluebox;
        private System.Windows.Forms.Panel panelMiniC;
        private System.Windows.Forms.Label labelSBD;
        private System.Windows.Forms.Panel panelSBD;
        private System.Windows.Forms.Panel panelGPSMiniC;
        private System.Windows.Forms.Panel panelGPS;
        private System.Windows.Forms.Panel panelBattery;
        private System.Windows.Forms.Panel panelAnomalies;
        private System.Windows.Forms.PictureBox pictureBoxQRCode;
        private System.Windows.Forms.Label labelLoading;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button buttonUpdate;
        private System.Windows.Forms.Panel panel1;
    }
}
