/*
 * Offers the FAO species loaded through FAOSpeciesMapper in a combo box that autocompletes typed
 * text against its items, and exposes the pick as an FAO code. OnLoad fills the list at run time
 * through LoadSpecies. Each entry is a SpecieItem that keeps the FAOSpecie and shows "code -
 * name". SelectedSpecieFAOCode reads the selected item or matches the typed text against the list.
 * Its setter selects by code, so it only finds an item once the list is loaded. TextColor
 * recolours the label only.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BELNETEC.LORVORIX.DataAccess.DataMappers;
using BELNETEC.LORVORIX.Protocol.Model;

namespace BELNETEC.LORVORIX.Operations
{
    /// <summary>
    /// Picks one FAO species among those of the entities database, by its 3-letter code or its
    /// name; the list completes what is typed.
    /// </summary>
    public class SpecieFAOTypeSelectControl : UserControl
    {
        private Label labelSpecie;
        private ComboBox cbSpecie;

        public SpecieFAOTypeSelectControl()
        {
            labelSpecie = new Label();
            cbSpecie = new ComboBox();
            this.SuspendLayout();

            labelSpecie.Name = "labelSpecie";
            labelSpecie.Text = "Species:";
            labelSpecie.AutoSize = true;
            labelSpecie.Location = new Point(0, 6);

            cbSpecie.Name = "cbSpecie";
            cbSpecie.Location = new Point(60, 2);
            cbSpecie.Width = 260;
            cbSpecie.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            // DropDown style lets free text be typed, which is why SelectedSpecieFAOCode must also
            // resolve text when no item is selected.
            cbSpecie.DropDownStyle = ComboBoxStyle.DropDown;
            cbSpecie.AutoCompleteMode = AutoCompleteMode.SuggestAppend;
            cbSpecie.AutoCompleteSource = AutoCompleteSource.ListItems;

            this.Controls.Add(labelSpecie);
            this.Controls.Add(cbSpecie);
            this.Size = new Size(325, 28);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        [DefaultValue(typeof(Color), "ControlText")]
        public Color TextColor
        {
            get { return labelSpecie.ForeColor; }
            set { labelSpecie.ForeColor = value; }
        }

        /// <summary>
        /// The FAO code of the species picked, or of the code typed when it names a listed
        /// species; null when there is none.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public string SelectedSpecieFAOCode
        {
            get
            {
                SpecieItem item = cbSpecie.SelectedItem as SpecieItem;
                if (item != null)
                    return item.Specie.AlphaCode;

                // With nothing selected, the trimmed text is compared without case against each
                // item's code and its display text, so " abc " or "ABC - name" both give that
                // item's code; text matching neither gives null.
                string typed = cbSpecie.Text.Trim();
                foreach (SpecieItem listed in cbSpecie.Items)
                    if (string.Equals(listed.Specie.AlphaCode, typed, StringComparison.OrdinalIgnoreCase)
                        || string.Equals(listed.ToString(), typed, StringComparison.OrdinalIgnoreCase))
                        return listed.Specie.AlphaCode;
                return null;
            }
            set
            {
                // Clearing first means a null or unknown code leaves nothing selected; the
                // comparison here is exact and case-sensitive, unlike the getter's, and if several
                // items share the code the last one stays selected.
                cbSpecie.SelectedIndex = -1;
                foreach (SpecieItem listed in cbSpecie.Items)
                    if (listed.Specie.AlphaCode == value)
                        cbSpecie.SelectedItem = listed;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // When Utils.IsInDesingMode returns true the list is left empty.
            if (Utils.IsInDesingMode(this))
                return;

            LoadSpecies();
        }

        /// <summary>
        /// Fills the list from the FAO species of the entities database, ordered by code.
        /// </summary>
        public void LoadSpecies()
        {
            List<FAOSpecie> species = FAOSpeciesMapper.Instance.LoadAll();
            // Ordinal comparison orders by character code, so uppercase codes come before
            // lowercase ones whatever the culture.
            species.Sort(delegate(FAOSpecie a, FAOSpecie b) { return string.Compare(a.AlphaCode, b.AlphaCode, StringComparison.Ordinal); });

            // Clearing keeps a repeated call from duplicating entries and drops the current
            // selection; BeginUpdate and EndUpdate stop the box from redrawing after each add.
            cbSpecie.BeginUpdate();
            cbSpecie.Items.Clear();
            foreach (FAOSpecie specie in species)
                cbSpecie.Items.Add(new SpecieItem(specie));
            cbSpecie.EndUpdate();
        }

        private class SpecieItem
        {
            public readonly FAOSpecie Specie;

            public SpecieItem(FAOSpecie specie)
            {
                Specie = specie;
            }

            public override string ToString()
            {
                return Specie.AlphaCode + " - " + Specie.NameOrScientificName;
            }
        }
    }
}
