using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using BELNETEC.LORVORIX.Properties;
using BELNETEC.LORVORIX.Protocol.Model;

namespace BELNETEC.LORVORIX.Operations
{
    /// <summary>
    /// Picks species among those given (the stock on board), each with the weight and number
    /// taken, which cannot exceed what is on board. The species ticked are the ones marked
    /// (OperationMarker).
    /// </summary>
    public class SpecieSelectControl : SpecieGridControl
    {
        public SpecieSelectControl()
        {
            colNumber.Visible = true;
            AddLink("linkSelectAll", "All", delegate { SetAllSelected(true); });
            AddLink("linkSelectNone", "None", delegate { SetAllSelected(false); });
            grid.CellValueChanged += delegate(object sender, DataGridViewCellEventArgs e)
            {
                if (e.RowIndex >= 0 && e.ColumnIndex == colSelect.Index)
                    RowSpecie(grid.Rows[e.RowIndex]).OperationMarker = IsRowSelected(grid.Rows[e.RowIndex]);
            };
        }

        [DefaultValue(false)]
        public bool ShowFishPresentationColumn
        {
            get { return colPresentation.Visible; }
            set { colPresentation.Visible = value; }
        }

        [DefaultValue(false)]
        public bool ShowOperationMarker
        {
            get { return colMarker.Visible; }
            set { colMarker.Visible = value; }
        }

        /// <summary>
        /// Lists the species with their whole quantities, all ticked when selectAllSpecies.
        /// </summary>
        public void SetSpecies(List<Specie> species, bool selectAllSpecies, bool useSavedInfo, bool alsoUseSavedInfoDefaults)
        {
            grid.Rows.Clear();
            if (species != null)
                foreach (Specie specie in species)
                    AddRow(specie, selectAllSpecies, specie.WeightOfFishKg, specie.NumberOfFish);
        }

        /// <summary>
        /// Lists the species, ticking those also in selected, with the quantities saved there.
        /// </summary>
        public void SetSpecies(List<Specie> species, List<Specie> selected, bool useSavedInfo, bool alsoUseSavedInfoDefaults)
        {
            grid.Rows.Clear();
            if (species == null)
                return;
            foreach (Specie specie in species)
            {
                Specie saved = selected == null ? null : selected.Find(s => Specie.AreTheSameSpecie(s, specie));
                if (saved != null)
                    AddRow(specie, true, saved.WeightOfFishKg, saved.NumberOfFish);
                else
                    AddRow(specie, false, specie.WeightOfFishKg, specie.NumberOfFish);
            }
        }

        /// <summary>
        /// Copies of the species ticked, with the weight and number taken.
        /// </summary>
        public List<Specie> GetSelectedSpecies()
        {
            List<Specie> species = new List<Specie>();
            foreach (DataGridViewRow row in Rows)
                if (IsRowSelected(row))
                {
                    Specie specie = (Specie)RowSpecie(row).Clone();
                    specie.WeightOfFishKg = RowWeight(row);
                    specie.NumberOfFish = RowNumber(row);
                    species.Add(specie);
                }
            return species;
        }

        public int GetSelectedSpeciesCount()
        {
            int count = 0;
            foreach (DataGridViewRow row in Rows)
                if (IsRowSelected(row))
                    count++;
            return count;
        }

        /// <summary>
        /// A ticked species may not take a negative quantity, nor more than is on board.
        /// </summary>
        public new bool Validate()
        {
            foreach (DataGridViewRow row in Rows)
            {
                if (!IsRowSelected(row))
                    continue;
                Specie onBoard = RowSpecie(row);
                if (RowWeight(row) < 0)
                    return Refuse(string.Format(Resources.SelectedSpecieWithNegativeWeight, onBoard, RowWeight(row), onBoard.WeightOfFishKg));
                if (RowNumber(row) < 0)
                    return Refuse(string.Format(Resources.SelectedSpecieWithNegativeQuantity, onBoard, RowNumber(row), onBoard.NumberOfFish));
                if (RowWeight(row) > onBoard.WeightOfFishKg)
                    return Refuse(string.Format(Resources.SelectedSpecieWithMoreWeightThatOnboard, onBoard, RowWeight(row), onBoard.WeightOfFishKg));
                if (RowNumber(row) > onBoard.NumberOfFish)
                    return Refuse(string.Format(Resources.SelectedSpecieWithMoreQuantityThatOnboard, onBoard, RowNumber(row), onBoard.NumberOfFish));
            }
            return true;
        }

        private void SetAllSelected(bool selected)
        {
            foreach (DataGridViewRow row in Rows)
                row.Cells[colSelect.Index].Value = selected;
        }
    }
}
