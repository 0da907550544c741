using System;
using BELNETEC.LORVORIX.Business;
using BELNETEC.LORVORIX.Model;
using BELNETEC.LORVORIX.Model.GIS;
using BELNETEC.LORVORIX.Protocol.Model;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BELNETEC.LORVORIX.UIControls;
using BELNETEC.LORVORIX.Properties;

namespace BELNETEC.LORVORIX.Operations
{
    partial class FishingOperationCatchWizardForm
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FishingOperationCatchWizardForm));
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.genericWizPage3 = new BELNETEC.LORVORIX.UIControls.GenericWizPage();
            this.listViewCatchSpeciesFinal = new System.Windows.Forms.ListView();
            this.columnHeader7 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader8 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader9 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader10 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader5 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader6 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader11 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader12 = new System.Windows.Forms.ColumnHeader();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.genericWizPage4 = new BELNETEC.LORVORIX.UIControls.GenericWizPage();
            this.fishZonePickerControl1 = new BELNETEC.LORVORIX.UIControls.RelevantAreaPickerControl();
            this.specieCatchControl1 = new SpecieCatchControl();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.genericWizPage2.SuspendLayout();
            this.mTabControl.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.genericWizPage3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.genericWizPage4.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabPage1
            // 
            resources.ApplyResources(this.tabPage1, "tabPage1");
            // 
            // tabPage2
            // 
            resources.ApplyResources(this.tabPage2, "tabPage2");
            // 
            // genericWizPage1
            // 
            resources.ApplyResources(this.genericWizPage1, "genericWizPage1");
            // 
            // genericWizPage2
            // 
            this.genericWizPage2.Controls.Add(this.specieCatchControl1);
            resources.ApplyResources(this.genericWizPage2, "genericWizPage2");
            // 
            // mTabControl
            // 
            this.mTabControl.Controls.Add(this.tabPage4);
            this.mTabControl.Controls.Add(this.tabPage3);
            resources.ApplyResources(this.mTabControl, "mTabControl");
            this.mTabControl.Controls.SetChildIndex(this.tabPage3, 0);
            this.mTabControl.Controls.SetChildIndex(this.tabPage2, 0);
            this.mTabControl.Controls.SetChildIndex(this.tabPage4, 0);
            this.mTabControl.Controls.SetChildIndex(this.tabPage1, 0);
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.genericWizPage3);
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // genericWizPage3
            // 
            resources.ApplyResources(this.genericWizPage3, "genericWizPage3");
            this.genericWizPage3.BackColor = System.Drawing.Color.Transparent;
            this.genericWizPage3.Controls.Add(this.listViewCatchSpeciesFinal);
            this.genericWizPage3.Name = "genericWizPage3";
            // 
            // listViewCatchSpeciesFinal
            // 
            this.listViewCatchSpeciesFinal.Activation = System.Windows.Forms.ItemActivation.OneClick;
            this.listViewCatchSpeciesFinal.AllowColumnReorder = true;
            resources.ApplyResources(this.listViewCatchSpeciesFinal, "listViewCatchSpeciesFinal");
            this.listViewCatchSpeciesFinal.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader7,
            this.columnHeader8,
            this.columnHeader9,
            this.columnHeader10,
            this.columnHeader4,
            this.columnHeader1,
            this.columnHeader3,
            this.columnHeader5,
            this.columnHeader6,
            this.columnHeader2,
            this.columnHeader11,
            this.columnHeader12});
            this.listViewCatchSpeciesFinal.FullRowSelect = true;
            this.listViewCatchSpeciesFinal.GridLines = true;
            this.listViewCatchSpeciesFinal.HideSelection = false;
            this.listViewCatchSpeciesFinal.MultiSelect = false;
            this.listViewCatchSpeciesFinal.Name = "listViewCatchSpeciesFinal";
            this.listViewCatchSpeciesFinal.ShowGroups = false;
            this.listViewCatchSpeciesFinal.UseCompatibleStateImageBehavior = false;
            this.listViewCatchSpeciesFinal.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader7
            // 
            resources.ApplyResources(this.columnHeader7, "columnHeader7");
            // 
            // columnHeader8
            // 
            resources.ApplyResources(this.columnHeader8, "columnHeader8");
            // 
            // columnHeader9
            // 
            resources.ApplyResources(this.columnHeader9, "columnHeader9");
            // 
            // columnHeader10
            // 
            resources.ApplyResources(this.columnHeader10, "columnHeader10");
            // 
            // columnHeader4
            // 
            resources.ApplyResources(this.columnHeader4, "columnHeader4");
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader3
            // 
            resources.ApplyResources(this.columnHeader3, "columnHeader3");
            // 
            // columnHeader5
            // 
            resources.ApplyResources(this.columnHeader5, "columnHeader5");
            // 
            // columnHeader6
            // 
            resources.ApplyResources(this.columnHeader6, "columnHeader6");
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // columnHeader11
            // 
            resources.ApplyResources(this.columnHeader11, "columnHeader11");
            // 
            // columnHeader12
            // 
            resources.ApplyResources(this.columnHeader12, "columnHeader12");
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.genericWizPage4);
            resources.ApplyResources(this.tabPage4, "tabPage4");
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // genericWizPage4
            // 
            resources.ApplyResources(this.genericWizPage4, "genericWizPage4");
            this.genericWizPage4.BackColor = System.Drawing.Color.Transparent;
            this.genericWizPage4.Controls.Add(this.fishZonePickerControl1);
            this.genericWizPage4.Name = "genericWizPage4";
            // 
            // fishZonePickerControl1
            // 
            this.fishZonePickerControl1.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.fishZonePickerControl1, "fishZonePickerControl1");
            this.fishZonePickerControl1.Name = "fishZonePickerControl1";
            // 
            // specieCatchControl1
            // 
            resources.ApplyResources(this.specieCatchControl1, "specieCatchControl1");
            this.specieCatchControl1.LinkColor = System.Drawing.Color.White;
            this.specieCatchControl1.Name = "specieCatchControl1";
            this.specieCatchControl1.ShowDiscardControls = true;
            this.specieCatchControl1.ShowHeldInNetsControls = true;
            this.specieCatchControl1.ShowImatureControls = true;
            this.specieCatchControl1.ShowSizeControls = true;
            // 
            // FishingOperationCatchWizardForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "FishingOperationCatchWizardForm";
            this.Load += new System.EventHandler(this.FishingOperationCatchWizardForm_Load);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.genericWizPage2.ResumeLayout(false);
            this.mTabControl.ResumeLayout(false);
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.genericWizPage3.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.genericWizPage4.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabPage tabPage3;
        private BELNETEC.LORVORIX.UIControls.GenericWizPage genericWizPage3;
        private System.Windows.Forms.ListView listViewCatchSpeciesFinal;
        private System.Windows.Forms.ColumnHeader columnHeader7;
        private System.Windows.Forms.ColumnHeader columnHeader8;
        private System.Windows.Forms.ColumnHeader columnHeader9;
        private System.Windows.Forms.ColumnHeader columnHeader10;
        private System.Windows.Forms.ColumnHeader columnHeader11;
        private System.Windows.Forms.ColumnHeader columnHeader12;
        private System.Windows.Forms.TabPage tabPage4;
        private BELNETEC.LORVORIX.UIControls.GenericWizPage genericWizPage4;
        private BELNETEC.LORVORIX.UIControls.RelevantAreaPickerControl fishZonePickerControl1;
        private SpecieCatchControl specieCatchControl1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader5;
        private System.Windows.Forms.ColumnHeader columnHeader6;
    }

}
