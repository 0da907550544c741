/*
 * A WinForms user control that holds an editable list of FAO species for a report. The user picks
 * a species in the embedded single-species selector and clicks a link to append it, or selects a
 * row in the list view and clicks another link to remove it. Each add is checked against a count
 * cap, an empty pick, a database lookup by alpha code, and an existing entry with the same alpha
 * code. The list field is the single source of data; every change is followed by a full rebuild of
 * the list view, so row indices match list positions.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BELNETEC.LORVORIX.DataAccess.DataMappers;
using BELNETEC.LORVORIX.Protocol.Model;
using GALBEVIK.LORVORIX.Protocol.Serialization;
using GALBEVIK.LORVORIX.Protocol.Utilities;

namespace BELNETEC.LORVORIX.Operations
{
    /// <summary>
    /// Summary description for SpecieFAOTypeListSelectControl.
    /// </summary>
    public class SpecieFAOTypeListSelectControl : UserControl
    {
        /// <summary>
        /// The list of species related to the report
        /// </summary>
        private List<FAOSpecie> mTargetFAOSpecies = new List<FAOSpecie>();



        //
        // Designer controls
        // 

        private IContainer components;
        private LinkLabel linkRemoveSpecie;
        private ListView listViewTargetFAOSpecies;
        private ColumnHeader columnHeader7;
        private ColumnHeader columnHeader8;
        private LinkLabel linkAddSpecie;
        private Label label3;
        private SpecieFAOTypeSelectControl specieFAOTypeSelectControl1;


        //
        // Public Properties
        //

        public Color TextColor
        {
            // The getter reports only the add link's colour, on the assumption that the setter
            // keeps all four controls in step.
            get { return linkAddSpecie.LinkColor; }
            set
            {
                linkAddSpecie.LinkColor = value;
                label3.ForeColor = value;
                linkRemoveSpecie.LinkColor = value;
                specieFAOTypeSelectControl1.TextColor = value;
            }
        }

        #region constructor and designer events

        public SpecieFAOTypeListSelectControl()
        {
            InitializeComponent();
        }

        private void SpecieFAOTypeListSelectControl_Load(object sender, EventArgs e)
        {            
            Utils.IsInDesingMode(this);
        }

        #endregion

        #region user events

        /// <summary>
        /// Each check shows a warning and returns without touching the list, so at most one message
        /// appears per click.
        /// </summary>
        private void linkAddSpecie_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // SetSpecies(null) can leave the field null, so an add after that starts a new list.
            if (mTargetFAOSpecies == null)
            {
                mTargetFAOSpecies = new List<FAOSpecie>();
            }

            // The cap comes from the bit width the report serializer uses for the species count;
            // with a cap of 15, an add at count 14 succeeds and an add at count 15 is refused, so
            // the list holds at most the cap.
            if (mTargetFAOSpecies.Count >= Converter.MaxValue(ReportSerializer.ENCODING_TARGET_FAO_SPECIE_COUNT_BITS))
            {
                MessageBox.Show(
                    this,
                    Properties.Resources.CannotAddMoreSpecies,
                    Properties.Resources.AppName,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation,
                    MessageBoxDefaultButton.Button1);
                return;
            }

            if (string.IsNullOrEmpty(specieFAOTypeSelectControl1.SelectedSpecieFAOCode))
            {
                MessageBox.Show(
                    this,
                    string.Format(BELNETEC.LORVORIX.Properties.Resources.MustSelectSpecieInList, this.label3.Text),
                    BELNETEC.LORVORIX.Properties.Resources.AppName,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation,
                    MessageBoxDefaultButton.Button1);
                return;
            }

            // The selector yields only a code, so the full species is looked up; a null result
            // means no matching record was found.
            var selectedSpecie = FAOSpeciesMapper.Instance.FindByAlphaCode(this.specieFAOTypeSelectControl1.SelectedSpecieFAOCode);
            if (selectedSpecie == null)
            {
                MessageBox.Show(
                    this,
                    Properties.Resources.ErrorGettingSpecieFromDB,
                    Properties.Resources.AppName,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation,
                    MessageBoxDefaultButton.Button1);
                return;
            }

            // Duplicates are detected by alpha code rather than by reference, because the
            // looked-up object is a fresh instance.
            if (mTargetFAOSpecies.Exists(delegate(FAOSpecie x) { return x.AlphaCode == selectedSpecie.AlphaCode; }))
            {
                MessageBox.Show(
                    this,
                    Properties.Resources.SelectedSpecieAlreadyExistsInList,
                    Properties.Resources.AppName,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation,
                    MessageBoxDefaultButton.Button1);
                return;
            }
            this.mTargetFAOSpecies.Add(selectedSpecie);
            this.FillTargetFAOSpeciesList();
        }

        /// <summary>
        /// The message names the added-species list, not the selector label used by the add
        /// handler, since here the row must be picked in the list view.
        /// </summary>
        private void linkRemoveSpecie_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            if (GetSelectedFAOSpecie() == null)
            {
                MessageBox.Show(
                    this,
                    string.Format(BELNETEC.LORVORIX.Properties.Resources.MustSelectSpecieInList, LORVORIX.Properties.Resources.AddedSpecies),
                    BELNETEC.LORVORIX.Properties.Resources.AppName,
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Exclamation,
                    MessageBoxDefaultButton.Button1);
                return;
            }
            // The selection is read a second time; it cannot change between the check and this
            // call because both run on the UI thread within one click.
            this.mTargetFAOSpecies.Remove(this.GetSelectedFAOSpecie());
            this.FillTargetFAOSpeciesList();
        }

        /// <summary>
        /// Rebuilds every row from the list so that row i always shows element i, which
        /// GetSelectedFAOSpecie relies on.
        /// </summary>
        private void FillTargetFAOSpeciesList()
        {
            this.listViewTargetFAOSpecies.Items.Clear();

            // After SetSpecies(null) the view is left empty.
            if (mTargetFAOSpecies == null)
            {
                return;
            }

            foreach (FAOSpecie specie in this.mTargetFAOSpecies)
            {
                // The two subitems fill the two columns in order: alpha code, then name.
                ListViewItem newItem = new ListViewItem(new[] { specie.AlphaCode, specie.Name });
                this.listViewTargetFAOSpecies.Items.Add(newItem);
            }
        }

        private FAOSpecie GetSelectedFAOSpecie()
        {
            // MultiSelect is off, so the count is 0 or 1; 0 gives null.
            if (listViewTargetFAOSpecies.SelectedIndices.Count != 1)
            {
                return null;
            }
            // The row index is used directly as a list index, which is valid only because the view
            // was built from this list in the same order.
            return this.mTargetFAOSpecies[listViewTargetFAOSpecies.SelectedIndices[0]];
        }

        public List<FAOSpecie> GetSpecies()
        {
            // Returns the live list, not a copy, so a caller's changes alter the control's data
            // without refreshing the view; it can be null after SetSpecies(null).
            return this.mTargetFAOSpecies;
        }

        /// <summary>
        /// Each incoming species is reloaded by ID so the list holds records from the mapper;
        /// duplicates in the input are kept as given.
        /// </summary>
        public void SetSpecies(List<FAOSpecie> species)
        {
            if (species == null)
            {
                this.mTargetFAOSpecies = null;
                this.FillTargetFAOSpeciesList();
                return;
            }

            var AuxList = new List<FAOSpecie>();

            foreach (FAOSpecie specie in species)
            {
                var newItem = FAOSpeciesMapper.Instance.Find(specie.ID);
                if (newItem == null)
                {
                    // This throws before the field is assigned, so a failed load leaves the
                    // previous list and view unchanged.
                    throw new Exception(string.Format(Properties.Resources.ErrorGettingSpecie, specie.AlphaCode));
                }
                AuxList.Add(newItem);
            }
            // The field is replaced only once every item has loaded, then the view is rebuilt to
            // match.
            this.mTargetFAOSpecies = AuxList;
            this.FillTargetFAOSpeciesList();
        }

        #endregion



        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only the designer container is disposed here; the child controls are released
            // through the base class.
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SpecieFAOTypeListSelectControl));
            this.linkRemoveSpecie = new System.Windows.Forms.LinkLabel();
            this.listViewTargetFAOSpecies = new System.Windows.Forms.ListView();
            this.columnHeader7 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.columnHeader8 = ((System.Windows.Forms.ColumnHeader)(new System.Windows.Forms.ColumnHeader()));
            this.linkAddSpecie = new System.Windows.Forms.LinkLabel();
            this.label3 = new System.Windows.Forms.Label();
            this.specieFAOTypeSelectControl1 = new BELNETEC.LORVORIX.Operations.SpecieFAOTypeSelectControl();
            this.SuspendLayout();
            // 
            // linkRemoveSpecie
            // 
            this.linkRemoveSpecie.AccessibleDescription = null;
            this.linkRemoveSpecie.AccessibleName = null;
            resources.ApplyResources(this.linkRemoveSpecie, "linkRemoveSpecie");
            this.linkRemoveSpecie.Font = null;
            this.linkRemoveSpecie.LinkColor = System.Drawing.Color.White;
            this.linkRemoveSpecie.Name = "linkRemoveSpecie";
            this.linkRemoveSpecie.TabStop = true;
            this.linkRemoveSpecie.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkRemoveSpecie_LinkClicked);
            // 
            // listViewTargetFAOSpecies
            // 
            this.listViewTargetFAOSpecies.AccessibleDescription = null;
            this.listViewTargetFAOSpecies.AccessibleName = null;
            this.listViewTargetFAOSpecies.Activation = System.Windows.Forms.ItemActivation.OneClick;
            resources.ApplyResources(this.listViewTargetFAOSpecies, "listViewTargetFAOSpecies");
            this.listViewTargetFAOSpecies.AllowColumnReorder = true;
            this.listViewTargetFAOSpecies.BackgroundImage = null;
            this.listViewTargetFAOSpecies.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader7,
            this.columnHeader8});
            this.listViewTargetFAOSpecies.FullRowSelect = true;
            this.listViewTargetFAOSpecies.GridLines = true;
            this.listViewTargetFAOSpecies.HideSelection = false;
            this.listViewTargetFAOSpecies.MultiSelect = false;
            this.listViewTargetFAOSpecies.Name = "listViewTargetFAOSpecies";
            this.listViewTargetFAOSpecies.ShowGroups = false;
            this.listViewTargetFAOSpecies.UseCompatibleStateImageBehavior = false;
            this.listViewTargetFAOSpecies.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader7
            // 
            resources.ApplyResources(this.columnHeader7, "columnHeader7");
            // 
            // columnHeader8
            // 
            resources.ApplyResources(this.columnHeader8, "columnHeader8");
            // 
            // linkAddSpecie
            // 
            this.linkAddSpecie.AccessibleDescription = null;
            this.linkAddSpecie.AccessibleName = null;
            resources.ApplyResources(this.linkAddSpecie, "linkAddSpecie");
            this.linkAddSpecie.Font = null;
            this.linkAddSpecie.LinkColor = System.Drawing.Color.White;
            this.linkAddSpecie.Name = "linkAddSpecie";
            this.linkAddSpecie.TabStop = true;
            this.linkAddSpecie.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkAddSpecie_LinkClicked);
            // 
            // label3
            // 
            this.label3.AccessibleDescription = null;
            this.label3.AccessibleName = null;
            resources.ApplyResources(this.label3, "label3");
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Name = "label3";
            // 
            // specieFAOTypeSelectControl1
            // 
            this.specieFAOTypeSelectControl1.AccessibleDescription = null;
            this.specieFAOTypeSelectControl1.AccessibleName = null;
            resources.ApplyResources(this.specieFAOTypeSelectControl1, "specieFAOTypeSelectControl1");
            this.specieFAOTypeSelectControl1.BackgroundImage = null;
            this.specieFAOTypeSelectControl1.Name = "specieFAOTypeSelectControl1";
            this.specieFAOTypeSelectControl1.TextColor = System.Drawing.Color.White;
            // 
            // SpecieFAOTypeListSelectControl
            // 
            this.AccessibleDescription = null;
            this.AccessibleName = null;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.BackgroundImage = null;
            this.Controls.Add(this.linkRemoveSpecie);
            this.Controls.Add(this.listViewTargetFAOSpecies);
            this.Controls.Add(this.linkAddSpecie);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.specieFAOTypeSelectControl1);
            this.Name = "SpecieFAOTypeListSelectControl";
            this.Load += new System.EventHandler(this.SpecieFAOTypeListSelectControl_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
    }
}
