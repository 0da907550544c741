using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using BELNETEC.LORVORIX.Properties;
using BELNETEC.LORVORIX.Protocol.Model;

namespace BELNETEC.LORVORIX.Operations
{
    /// <summary>
    /// The species landed, transhipped or delivered: one row per species given, ticked to hand
    /// it over, with the weight and number handed over (WeightOfFishKg, NumberOfFish), which
    /// cannot exceed the stock on board; LandedOrTranshiped* keep the amount on board. Species
    /// can be added when AllowAddSpecie (species received).
    /// </summary>
    public class SpecieLandingControl : SpecieGridControl
    {
        private CheckBox checkAutoProcess;
        private LinkLabel linkAdd;
        private List<Specie> mStock = new List<Specie>();
        private bool mNoStock;
        private List<ReportDestinationEntity> mDestinationEntities = new List<ReportDestinationEntity>();

        public SpecieLandingControl()
        {
            colNumber.Visible = true;
            checkAutoProcess = new CheckBox { Name = "checkAutoProcess", Text = "Process automatically", AutoSize = true, Visible = false };
            panelLinks.Controls.Add(checkAutoProcess);
            linkAdd = AddLink("linkAdd", Resources.Add, delegate { AddSpecie(true); });
            linkAdd.Visible = false;
        }

        [DefaultValue(false)]
        public bool AllowAddSpecie
        {
            get { return linkAdd.Visible; }
            set { linkAdd.Visible = value; }
        }

        [Localizable(true)]
        public string LandingColumnHeaderText
        {
            get { return colSelect.HeaderText; }
            set { colSelect.HeaderText = value; colSelect.Width = 70; }
        }

        [Localizable(true)]
        public string WeightLandedHeaderText
        {
            get { return colWeight.HeaderText; }
            set { colWeight.HeaderText = value; colWeight.Width = 120; }
        }

        [DefaultValue(false)]
        public bool AutoProcessVisibile
        {
            get { return checkAutoProcess.Visible; }
            set { checkAutoProcess.Visible = value; }
        }

        [DefaultValue(false)]
        public bool AutoProcessChecked
        {
            get { return checkAutoProcess.Checked; }
            set { checkAutoProcess.Checked = value; }
        }

        /// <summary>
        /// The recipients of the report the species go into.
        /// </summary>
        public void SetDestinationEntities(List<ReportDestinationEntity> destinationEntities)
        {
            mDestinationEntities = destinationEntities ?? new List<ReportDestinationEntity>();
        }

        /// <summary>
        /// Lists the species, the rows of an edited operation (OperationMarker) ticked; stock is
        /// what is on board, unchecked when noStock.
        /// </summary>
        public void SetSpecies(List<Specie> species, List<Specie> stock, bool noStock)
        {
            mStock = stock ?? new List<Specie>();
            mNoStock = noStock;
            grid.Rows.Clear();
            if (species == null)
                return;
            foreach (Specie specie in species)
            {
                bool handedOver = specie.OperationMarker;
                AddRow(specie, handedOver,
                    handedOver ? specie.WeightOfFishKg : 0,
                    handedOver ? specie.NumberOfFish : 0);
            }
        }

        /// <summary>
        /// Copies of the species ticked, marked, with the quantities handed over.
        /// </summary>
        public List<Specie> GetSelectedSpecies()
        {
            List<Specie> species = new List<Specie>();
            foreach (DataGridViewRow row in Rows)
                if (IsRowSelected(row))
                    species.Add(Read(row));
            return species;
        }

        /// <summary>
        /// Copies of all the species listed, with the quantities typed.
        /// </summary>
        public List<Specie> GetSpecies()
        {
            List<Specie> species = new List<Specie>();
            foreach (DataGridViewRow row in Rows)
                species.Add(Read(row));
            return species;
        }

        /// <summary>
        /// A ticked species must hand over a positive quantity, and no more than the stock holds.
        /// </summary>
        public new bool Validate()
        {
            foreach (DataGridViewRow row in Rows)
            {
                if (!IsRowSelected(row))
                    continue;
                Specie item = Read(row);
                if (item.WeightOfFishKg <= 0 && item.NumberOfFish <= 0)
                    return Refuse(string.Format(Resources.SelectedSpecieWithNegativeWeight, RowSpecie(row), item.WeightOfFishKg, item.LandedOrTranshipedWeightKg));
                if (mNoStock)
                    continue;

                Specie onBoard = mStock.Find(s => Specie.AreTheSameSpecie(s, item));
                int weightOnBoard = onBoard != null ? onBoard.WeightOfFishKg : 0;
                int numberOnBoard = onBoard != null ? onBoard.NumberOfFish : 0;
                if (item.WeightOfFishKg > weightOnBoard)
                    return Refuse(string.Format(Resources.SelectedSpecieWithMoreWeightThatOnboard, RowSpecie(row), item.WeightOfFishKg, weightOnBoard));
                if (item.NumberOfFish > numberOnBoard && numberOnBoard > 0)
                    return Refuse(string.Format(Resources.SelectedSpecieWithMoreQuantityThatOnboard, RowSpecie(row), item.NumberOfFish, numberOnBoard));
            }
            return true;
        }

        private Specie Read(DataGridViewRow row)
        {
            Specie specie = (Specie)RowSpecie(row).Clone();
            if (!specie.OperationMarker)
            {
                specie.LandedOrTranshipedWeightKg = specie.WeightOfFishKg;
                specie.LandedOrTranshipedNumberOfFish = specie.NumberOfFish;
            }
            specie.WeightOfFishKg = RowWeight(row);
            specie.NumberOfFish = RowNumber(row);
            specie.OperationMarker = IsRowSelected(row);
            return specie;
        }
    }
}
