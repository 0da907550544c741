/*
 * A modal dialog for reviewing and editing a list of caught species through a SpecieCatchControl.
 * The constructor sets the titles, hooks an edit check and loads the species. OK validates the
 * control before closing with DialogResult.OK. Callers then read HasChanges and Species.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using BELNETEC.LORVORIX.Business;
using BELNETEC.LORVORIX.Protocol.Model;
using BELNETEC.LORVORIX.Model;
using System.Collections.Generic;
using BELNETEC.LORVORIX.Properties;
using Specie = BELNETEC.LORVORIX.Protocol.Model.Specie;

namespace BELNETEC.LORVORIX.Operations
{
    public class SpecieCatchForm : Form
    {
        private System.ComponentModel.IContainer components;
        private TestProject.GradientPanel gradientPanel1;
        private System.Windows.Forms.Button btOK;
        private SpecieCatchControl specieCatchControl1;
        private System.Windows.Forms.Button btCancel;

        public SpecieCatchForm(string formTitle, string addCaptureTitle, string captureListTitle,
            List<Specie> species)
        {
            this.InitializeComponent();
            this.Text = formTitle;
            this.specieCatchControl1.AddCaptureTitle = addCaptureTitle;
            this.specieCatchControl1.CaptureListTitle = captureListTitle;
            // This handler must be attached before species are loaded, so that every later edit or
            // delete goes through the on-board check.
            this.specieCatchControl1.TestCanEditSpecie += new SpecieCatchControl.CatchControlHandler(specieCatchControl1_TestCanEditSpecie);
            this.specieCatchControl1.SetSpecies(species);
        }

        public bool HasChanges
        {
            get { return this.specieCatchControl1.HasChanges; }
        }

        public List<Specie> Species
        {
            // Reads the control's current list on each access, so it reflects any edits made in
            // the dialog.
            get { return this.specieCatchControl1.GetSpecies(); }
        }

        private void SpecieCatchForm_Load(object sender, EventArgs e)
        {                        
        }

        /// <summary>
        /// Refuses to modify or delete a species that OperationsManager reports as not on board,
        /// warning the user and returning false so the control keeps the entry unchanged.
        /// </summary>
        private bool specieCatchControl1_TestCanEditSpecie(object sender, CatchControlEventArgs e)
        {
            if (!OperationsManager.IsSpecieOnBoard(e.Specie))
            {
                MessageBox.Show(Resources.SelectSpecieCannotBeDeletedOrModified,
                  Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return false;                
            }

            return true;
        }

        /// <summary>
        /// Invalid input leaves the dialog open with no result set.
        /// </summary>
        private void btOK_Click(object sender, EventArgs e)
        {
            if (!this.specieCatchControl1.Validate())
                return;

            DialogResult = DialogResult.OK;
            Close();
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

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
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpecieCatchForm));
            this.gradientPanel1 = new TestProject.GradientPanel();
            this.btCancel = new System.Windows.Forms.Button();
            this.specieCatchControl1 = new BELNETEC.LORVORIX.Operations.SpecieCatchControl();
            this.btOK = new System.Windows.Forms.Button();
            this.gradientPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.Controls.Add(this.btCancel);
            this.gradientPanel1.Controls.Add(this.specieCatchControl1);
            this.gradientPanel1.Controls.Add(this.btOK);
            resources.ApplyResources(this.gradientPanel1, "gradientPanel1");
            this.gradientPanel1.Name = "gradientPanel1";
            // 
            // btCancel
            // 
            resources.ApplyResources(this.btCancel, "btCancel");
            this.btCancel.BackColor = System.Drawing.Color.Transparent;
            this.btCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btCancel.Image = global::BELNETEC.LORVORIX.Properties.Resources.delete2;
            this.btCancel.Name = "btCancel";
            this.btCancel.UseVisualStyleBackColor = false;
            // 
            // specieCatchControl1
            // 
            resources.ApplyResources(this.specieCatchControl1, "specieCatchControl1");
            this.specieCatchControl1.BackColor = System.Drawing.Color.Transparent;
            this.specieCatchControl1.LinkColor = System.Drawing.Color.Blue;
            this.specieCatchControl1.Name = "specieCatchControl1";
            this.specieCatchControl1.ShowBaitControls = true;
            this.specieCatchControl1.ShowRelevantAreaControls = true;
            // 
            // btOK
            // 
            resources.ApplyResources(this.btOK, "btOK");
            this.btOK.BackColor = System.Drawing.Color.Transparent;
            this.btOK.Image = global::BELNETEC.LORVORIX.Properties.Resources.check2;
            this.btOK.Name = "btOK";
            this.btOK.UseVisualStyleBackColor = false;
            this.btOK.Click += new System.EventHandler(this.btOK_Click);
            // 
            // SpecieCatchForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gradientPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SpecieCatchForm";
            this.Load += new System.EventHandler(this.SpecieCatchForm_Load);
            this.gradientPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
