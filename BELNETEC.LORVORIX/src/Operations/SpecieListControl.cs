/*
 * Editable list of species built on SpecieGridControl, with the tick column hidden. Add opens the
 * species picker and appends an unticked row, Remove deletes the current row, and ReadOnly locks
 * the grid and hides both links. SetSpecies shows each species with its own weight and number.
 * GetSpecies writes the typed values back into those same Specie objects and returns them, and
 * Validate checks the quantities before they are used.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using BELNETEC.LORVORIX.Properties;
using BELNETEC.LORVORIX.Protocol.Model;

namespace BELNETEC.LORVORIX.Operations
{
    /// <summary>
    /// A list of species with their weight (and number), to which the user adds species of the
    /// entities database and removes them.
    /// </summary>
    public class SpecieListControl : SpecieGridControl
    {
        private LinkLabel linkAdd, linkRemove;

        public SpecieListControl()
        {
            colSelect.Visible = false;
            linkAdd = AddLink("linkAdd", Resources.Add, delegate { AddSpecie(false); });
            // Only the current row is removed; with no current row the click does nothing.
            linkRemove = AddLink("linkRemove", "Remove", delegate { if (grid.CurrentRow != null) grid.Rows.Remove(grid.CurrentRow); });
        }

        [DefaultValue(false)]
        public bool ReadOnly
        {
            get { return grid.ReadOnly; }
            // Read-only also hides both links, so no row can be added or removed while the cells
            // are locked.
            set { grid.ReadOnly = value; linkAdd.Visible = !value; linkRemove.Visible = !value; }
        }

        [DefaultValue(false)]
        public bool ShowNumberOfFishColumn
        {
            get { return colNumber.Visible; }
            set { colNumber.Visible = value; }
        }

        [DefaultValue(false)]
        public bool ShowFishingGearColumn
        {
            // This is the same column as the base ShowFAOGearTypeColumn, so either property shows
            // or hides it.
            get { return colGear.Visible; }
            set { colGear.Visible = value; }
        }

        [DefaultValue(80)]
        public int WeightHeaderSize
        {
            get { return colWeight.Width; }
            set { colWeight.Width = value; }
        }

        [Localizable(true)]
        public string WeightHeaderText
        {
            get { return colWeight.HeaderText; }
            set { colWeight.HeaderText = value; }
        }

        /// <summary>
        /// Starts an empty list with the columns asked for.
        /// </summary>
        public void Create(bool showBaitColumn, bool showFishingGearColumn, bool readOnly)
        {
            grid.Rows.Clear();
            ShowBaitColumn = showBaitColumn;
            ShowFishingGearColumn = showFishingGearColumn;
            ReadOnly = readOnly;
        }

        public void SetSpecies(List<Specie> species)
        {
            grid.Rows.Clear();
            if (species != null)
                foreach (Specie specie in species)
                    AddRow(specie, false, specie.WeightOfFishKg, specie.NumberOfFish);
        }

        /// <summary>
        /// The species listed, with the weight and number typed.
        /// </summary>
        public List<Specie> GetSpecies()
        {
            List<Specie> species = new List<Specie>();
            foreach (DataGridViewRow row in Rows)
            {
                // RowSpecie returns the object stored in the row, so the typed weight, number and
                // bait tick are written onto the species given to SetSpecies, not onto a copy.
                Specie specie = RowSpecie(row);
                specie.WeightOfFishKg = RowWeight(row);
                specie.NumberOfFish = RowNumber(row);
                specie.IsBait = RowBait(row);
                species.Add(specie);
            }
            return species;
        }

        /// <summary>
        /// Each species needs a weight or a number, and none may be negative.
        /// </summary>
        public new bool Validate()
        {
            foreach (DataGridViewRow row in Rows)
            {
                // Negatives are checked before zeros, and the first failing row stops the check:
                // weight 0 with number 3 passes, weight -1 is refused as negative, and 0 with 0 is
                // refused as empty.
                if (RowWeight(row) < 0 || RowNumber(row) < 0)
                    return Refuse(string.Format(Resources.ValueCannotBeNegative, RowSpecie(row)));
                if (RowWeight(row) == 0 && RowNumber(row) == 0)
                    return Refuse(Resources.QuantitiesCannotBeZero);
            }
            return true;
        }
    }
}
