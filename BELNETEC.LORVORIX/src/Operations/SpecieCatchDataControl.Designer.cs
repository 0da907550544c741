namespace BELNETEC.LORVORIX.Operations
{
    partial class SpecieCatchDataControl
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

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpecieCatchDataControl));
            this.txNumberHeldInNets = new System.Windows.Forms.TextBox();
            this.txWeightHeldInNetsKg = new System.Windows.Forms.TextBox();
            this.txNumberOfFish = new System.Windows.Forms.TextBox();
            this.txWeightOfFishKg = new System.Windows.Forms.TextBox();
            this.labelHeldInNets = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.labelHeldInNetsKg = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.txDiscardedWeightKg = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.txRetainedNeedsReport = new System.Windows.Forms.TextBox();
            this.labelImatureKg = new System.Windows.Forms.Label();
            this.labelImature = new System.Windows.Forms.Label();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.sizePanel = new System.Windows.Forms.FlowLayoutPanel();
            this.label8 = new System.Windows.Forms.Label();
            this.comboBoxSize = new System.Windows.Forms.ComboBox();
            this.checkBoxDiscard = new System.Windows.Forms.CheckBox();
            this.discardPanel = new System.Windows.Forms.TableLayoutPanel();
            this.label6 = new System.Windows.Forms.Label();
            this.txDiscardedNumberOfFish = new System.Windows.Forms.TextBox();
            this.tableLayoutPanel2 = new System.Windows.Forms.TableLayoutPanel();
            this.comboBoxDiscardReason = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.comboBoxDiscardState = new System.Windows.Forms.ComboBox();
            this.label9 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.labelHeldInNetsN = new System.Windows.Forms.Label();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.tableLayoutPanel1.SuspendLayout();
            this.sizePanel.SuspendLayout();
            this.discardPanel.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // txNumberHeldInNets
            // 
            resources.ApplyResources(this.txNumberHeldInNets, "txNumberHeldInNets");
            this.txNumberHeldInNets.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txNumberHeldInNets.Name = "txNumberHeldInNets";
            // 
            // txWeightHeldInNetsKg
            // 
            resources.ApplyResources(this.txWeightHeldInNetsKg, "txWeightHeldInNetsKg");
            this.txWeightHeldInNetsKg.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txWeightHeldInNetsKg.Name = "txWeightHeldInNetsKg";
            // 
            // txNumberOfFish
            // 
            resources.ApplyResources(this.txNumberOfFish, "txNumberOfFish");
            this.txNumberOfFish.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txNumberOfFish.Name = "txNumberOfFish";
            // 
            // txWeightOfFishKg
            // 
            resources.ApplyResources(this.txWeightOfFishKg, "txWeightOfFishKg");
            this.txWeightOfFishKg.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txWeightOfFishKg.Name = "txWeightOfFishKg";
            // 
            // labelHeldInNets
            // 
            resources.ApplyResources(this.labelHeldInNets, "labelHeldInNets");
            this.labelHeldInNets.BackColor = System.Drawing.Color.Transparent;
            this.labelHeldInNets.ForeColor = System.Drawing.Color.Black;
            this.labelHeldInNets.Name = "labelHeldInNets";
            this.toolTip1.SetToolTip(this.labelHeldInNets, resources.GetString("labelHeldInNets.ToolTip"));
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Name = "label1";
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.BackColor = System.Drawing.Color.Transparent;
            this.label13.ForeColor = System.Drawing.Color.Black;
            this.label13.Name = "label13";
            // 
            // labelHeldInNetsKg
            // 
            resources.ApplyResources(this.labelHeldInNetsKg, "labelHeldInNetsKg");
            this.labelHeldInNetsKg.BackColor = System.Drawing.Color.Transparent;
            this.labelHeldInNetsKg.ForeColor = System.Drawing.Color.Black;
            this.labelHeldInNetsKg.Name = "labelHeldInNetsKg";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.label4.BackColor = System.Drawing.Color.Transparent;
            this.label4.ForeColor = System.Drawing.Color.Black;
            this.label4.Name = "label4";
            // 
            // txDiscardedWeightKg
            // 
            resources.ApplyResources(this.txDiscardedWeightKg, "txDiscardedWeightKg");
            this.txDiscardedWeightKg.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txDiscardedWeightKg.Name = "txDiscardedWeightKg";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.label5.ForeColor = System.Drawing.Color.Black;
            this.label5.Name = "label5";
            // 
            // txRetainedNeedsReport
            // 
            resources.ApplyResources(this.txRetainedNeedsReport, "txRetainedNeedsReport");
            this.txRetainedNeedsReport.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txRetainedNeedsReport.Name = "txRetainedNeedsReport";
            // 
            // labelImatureKg
            // 
            resources.ApplyResources(this.labelImatureKg, "labelImatureKg");
            this.labelImatureKg.BackColor = System.Drawing.Color.Transparent;
            this.labelImatureKg.ForeColor = System.Drawing.Color.Black;
            this.labelImatureKg.Name = "labelImatureKg";
            // 
            // labelImature
            // 
            resources.ApplyResources(this.labelImature, "labelImature");
            this.labelImature.BackColor = System.Drawing.Color.Transparent;
            this.labelImature.ForeColor = System.Drawing.Color.Black;
            this.labelImature.Name = "labelImature";
            // 
            // tableLayoutPanel1
            // 
            resources.ApplyResources(this.tableLayoutPanel1, "tableLayoutPanel1");
            this.tableLayoutPanel1.Controls.Add(this.txNumberHeldInNets, 3, 6);
            this.tableLayoutPanel1.Controls.Add(this.labelImatureKg, 2, 5);
            this.tableLayoutPanel1.Controls.Add(this.txRetainedNeedsReport, 1, 5);
            this.tableLayoutPanel1.Controls.Add(this.txWeightHeldInNetsKg, 1, 6);
            this.tableLayoutPanel1.Controls.Add(this.labelImature, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.labelHeldInNets, 0, 6);
            this.tableLayoutPanel1.Controls.Add(this.txWeightOfFishKg, 1, 0);
            this.tableLayoutPanel1.Controls.Add(this.label1, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.txNumberOfFish, 3, 0);
            this.tableLayoutPanel1.Controls.Add(this.label13, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelHeldInNetsKg, 2, 6);
            this.tableLayoutPanel1.Controls.Add(this.sizePanel, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.checkBoxDiscard, 0, 2);
            this.tableLayoutPanel1.Controls.Add(this.discardPanel, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.label2, 4, 0);
            this.tableLayoutPanel1.Controls.Add(this.labelHeldInNetsN, 4, 6);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            // 
            // sizePanel
            // 
            resources.ApplyResources(this.sizePanel, "sizePanel");
            this.tableLayoutPanel1.SetColumnSpan(this.sizePanel, 5);
            this.sizePanel.Controls.Add(this.label8);
            this.sizePanel.Controls.Add(this.comboBoxSize);
            this.sizePanel.Name = "sizePanel";
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.ForeColor = System.Drawing.Color.Black;
            this.label8.Name = "label8";
            // 
            // comboBoxSize
            // 
            this.comboBoxSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.comboBoxSize, "comboBoxSize");
            this.comboBoxSize.ForeColor = System.Drawing.Color.RoyalBlue;
            this.comboBoxSize.FormattingEnabled = true;
            this.comboBoxSize.Name = "comboBoxSize";
            // 
            // checkBoxDiscard
            // 
            resources.ApplyResources(this.checkBoxDiscard, "checkBoxDiscard");
            this.checkBoxDiscard.ForeColor = System.Drawing.Color.Black;
            this.checkBoxDiscard.Name = "checkBoxDiscard";
            this.checkBoxDiscard.UseVisualStyleBackColor = true;
            this.checkBoxDiscard.CheckedChanged += new System.EventHandler(this.checkBox1_CheckedChanged);
            // 
            // discardPanel
            // 
            resources.ApplyResources(this.discardPanel, "discardPanel");
            this.tableLayoutPanel1.SetColumnSpan(this.discardPanel, 5);
            this.discardPanel.Controls.Add(this.label6, 4, 0);
            this.discardPanel.Controls.Add(this.txDiscardedNumberOfFish, 3, 0);
            this.discardPanel.Controls.Add(this.label4, 0, 0);
            this.discardPanel.Controls.Add(this.txDiscardedWeightKg, 1, 0);
            this.discardPanel.Controls.Add(this.label5, 2, 0);
            this.discardPanel.Controls.Add(this.tableLayoutPanel2, 0, 1);
            this.discardPanel.Name = "discardPanel";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.ForeColor = System.Drawing.Color.Black;
            this.label6.Name = "label6";
            // 
            // txDiscardedNumberOfFish
            // 
            resources.ApplyResources(this.txDiscardedNumberOfFish, "txDiscardedNumberOfFish");
            this.txDiscardedNumberOfFish.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.txDiscardedNumberOfFish.Name = "txDiscardedNumberOfFish";
            // 
            // tableLayoutPanel2
            // 
            resources.ApplyResources(this.tableLayoutPanel2, "tableLayoutPanel2");
            this.discardPanel.SetColumnSpan(this.tableLayoutPanel2, 5);
            this.tableLayoutPanel2.Controls.Add(this.comboBoxDiscardReason, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.label10, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.comboBoxDiscardState, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.label9, 0, 0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            // 
            // comboBoxDiscardReason
            // 
            resources.ApplyResources(this.comboBoxDiscardReason, "comboBoxDiscardReason");
            this.comboBoxDiscardReason.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDiscardReason.ForeColor = System.Drawing.Color.RoyalBlue;
            this.comboBoxDiscardReason.FormattingEnabled = true;
            this.comboBoxDiscardReason.Name = "comboBoxDiscardReason";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.label10.ForeColor = System.Drawing.Color.Black;
            this.label10.Name = "label10";
            // 
            // comboBoxDiscardState
            // 
            resources.ApplyResources(this.comboBoxDiscardState, "comboBoxDiscardState");
            this.comboBoxDiscardState.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDiscardState.ForeColor = System.Drawing.Color.RoyalBlue;
            this.comboBoxDiscardState.FormattingEnabled = true;
            this.comboBoxDiscardState.Name = "comboBoxDiscardState";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.ForeColor = System.Drawing.Color.Black;
            this.label9.Name = "label9";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Name = "label2";
            // 
            // labelHeldInNetsN
            // 
            resources.ApplyResources(this.labelHeldInNetsN, "labelHeldInNetsN");
            this.labelHeldInNetsN.BackColor = System.Drawing.Color.Transparent;
            this.labelHeldInNetsN.ForeColor = System.Drawing.Color.Black;
            this.labelHeldInNetsN.Name = "labelHeldInNetsN";
            // 
            // SpecieCatchDataControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "SpecieCatchDataControl";
            resources.ApplyResources(this, "$this");
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.sizePanel.ResumeLayout(false);
            this.sizePanel.PerformLayout();
            this.discardPanel.ResumeLayout(false);
            this.discardPanel.PerformLayout();
            this.tableLayoutPanel2.ResumeLayout(false);
            this.tableLayoutPanel2.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TextBox txNumberHeldInNets;
        private System.Windows.Forms.TextBox txWeightHeldInNetsKg;
        private System.Windows.Forms.TextBox txNumberOfFish;
        private System.Windows.Forms.TextBox txWeightOfFishKg;
        private System.Windows.Forms.Label labelHeldInNets;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label labelHeldInNetsKg;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.TextBox txDiscardedWeightKg;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.TextBox txRetainedNeedsReport;
        private System.Windows.Forms.Label labelImatureKg;
        private System.Windows.Forms.Label labelImature;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.CheckBox checkBoxDiscard;
        private System.Windows.Forms.TableLayoutPanel discardPanel;
        private System.Windows.Forms.TextBox txDiscardedNumberOfFish;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.ComboBox comboBoxDiscardState;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox comboBoxDiscardReason;
        private System.Windows.Forms.FlowLayoutPanel sizePanel;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.ComboBox comboBoxSize;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label labelHeldInNetsN;
    }
}
