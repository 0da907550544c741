/*
 * A two-page wizard that records the on-board processing of one trip's stock, either creating a
 * new production registry or editing the one it is given. On load it initializes the operations
 * and processing managers, sets the date and builds a six-column grid whose processing column is a
 * combo of processings. FillStock then works out what is left to process, stock minus every other
 * finished production registry, and writes one row per stock line. Next refuses to leave the first
 * page with a future date. Finish calls ReadProduction, which checks the rows against mStock by
 * index, then writes the date, the stock lines and the products into the operation before the base
 * wizard finishes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BELNETEC.LORVORIX.Business;
using BELNETEC.LORVORIX.Model;
using BELNETEC.LORVORIX.Model.Operations;
using BELNETEC.LORVORIX.Protocol.Model;
using BELNETEC.LORVORIX.UIControls;

namespace BELNETEC.LORVORIX.Operations
{
    /// <summary>
    /// A production registry: the fish of the stock that was processed on board. Each stock line
    /// (bait left out) may get a processing, a conversion factor and the weight of the product;
    /// the live weight used, product weight times factor, cannot pass what is left to process
    /// after the trip's other production registries. Production makes no report.
    /// </summary>
    public partial class ProductionOperationWizardForm : GenericWizardForm
    {
        /// <summary>
        /// Column indexes follow the order the Load handler adds the columns; FillStock and
        /// ReadProduction address cells by them, so adding or reordering columns must keep these in
        /// step.
        /// </summary>
        private const int COL_SPECIE = 0, COL_AREA = 1, COL_TO_PROCESS = 2, COL_PROCESSING = 3, COL_FACTOR = 4, COL_WEIGHT = 5;

        /// <summary>
        /// Null until Finish when built from a trip ID; otherwise the registry being edited, which
        /// FillStock leaves out of the production it subtracts.
        /// </summary>
        private ProductionOperation mOperation;
        private int mTripID;
        /// <summary>
        /// Row i of the grid stands for mStock[i]; ReadProduction relies on this, which holds
        /// because users can neither add nor delete rows.
        /// </summary>
        private List<Specie> mStock = new List<Specie>();

        public ProductionOperation Operation
        {
            get { return mOperation; }
        }

        public ProductionOperationWizardForm(int tripID)
        {
            InitializeComponent();
            mTripID = tripID;
        }

        public ProductionOperationWizardForm(ProductionOperation operation)
        {
            InitializeComponent();
            mOperation = operation;
            mTripID = operation.TripID;
        }

        private void ProductionOperationWizardForm_Load(object sender, EventArgs e)
        {
            // When the form is hosted at design time, everything below is skipped because it needs
            // the managers and their data.
            if (Utils.IsInDesingMode(this))
                return;

            buttonAdvanceMode.Visible = false;
            // A failed initialization only shows an error, and loading goes on with whatever the
            // managers hold.
            if (!OperationsManager.Initialize())
                MessageBox.Show(this, Properties.Resources.ErrorInitFishingDiariesRegisters, Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            if (!FishProcessingManager.Initialize())
                MessageBox.Show(this, Properties.Resources.ErrorInitFishPresentationsList, Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);

            // DateTime.MinValue marks an unset date on an edited registry, so that case falls back
            // to the current UTC time, as a new one does.
            dtpProduction.Value = (mOperation != null && mOperation.OperationData.ProductionDate != DateTime.MinValue)
                ? mOperation.OperationData.ProductionDate : DateTime.UtcNow;

            // Deleted processings are left out of the combo's choices.
            List<FishProcessing> processings = new List<FishProcessing>();
            foreach (FishProcessing fp in FishProcessingManager.FishProcessingsUsed)
                if (!fp.Deleted)
                    processings.Add(fp);

            DataGridViewComboBoxColumn colProcessing = new DataGridViewComboBoxColumn();
            colProcessing.DataSource = processings;
            colProcessing.DisplayMember = "Name";
            colProcessing.ValueMember = "ID";
            // The cell values are processing IDs typed as int, which ReadProduction looks up with
            // GetProcessing.
            colProcessing.ValueType = typeof(int);
            dataGridViewProduction.Columns.Add("colSpecie", Properties.Resources.Specie);
            dataGridViewProduction.Columns.Add("colArea", Properties.Resources.Area);
            dataGridViewProduction.Columns.Add("colToProcess", Properties.Resources.WeightToProcess + " (kg)");
            dataGridViewProduction.Columns.Add(colProcessing);
            colProcessing.HeaderText = "Processing";
            dataGridViewProduction.Columns.Add("colFactor", Properties.Resources.ConversionFactor);
            dataGridViewProduction.Columns.Add("colWeight", Properties.Resources.ProductionWeight + " (kg)");
            // Typed columns make the grid parse what is typed: the factor takes decimals, the
            // weight only whole kilograms, and text that fails to parse raises DataError below.
            dataGridViewProduction.Columns[COL_FACTOR].ValueType = typeof(float);
            dataGridViewProduction.Columns[COL_WEIGHT].ValueType = typeof(int);
            // Species, area and weight to process are derived, so they stay read-only; only
            // processing, factor and weight can be typed.
            for (int i = COL_SPECIE; i <= COL_TO_PROCESS; i++)
                dataGridViewProduction.Columns[i].ReadOnly = true;
            dataGridViewProduction.DataError += delegate (object s, DataGridViewDataErrorEventArgs de)
            {
                MessageBox.Show(this, string.Format(Properties.Resources.ErrorConvertingFieldToNumber, dataGridViewProduction.Columns[de.ColumnIndex].HeaderText),
                    Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Setting Cancel keeps the failed value from being committed after the warning
                // naming the column.
                de.Cancel = true;
            };

            FillStock();
        }

        /// <summary>
        /// One row per stock line; a line this registry already produced from shows its values.
        /// </summary>
        private void FillStock()
        {
            // Products of every other finished production registry. The one being edited is left
            // out, so its own amounts count as still available to it.
            List<Specie> production = new List<Specie>();
            foreach (StockOperation op in OperationsManager.Operations)
            {
                if (op != mOperation && op.Type == StockOperationType.Production && op.StateEnum == StockOperationStateEnum.Finished && op.Species != null)
                    production.AddRange(op.Species);
            }
            // Each returned line's WeightOfFishKg minus TotalProcessed is read below as what is
            // left; e.g. 500 kg in stock with 120 kg already processed shows 380.
            mStock = OperationsManager.PassWeightOfFishToProcessed(OperationsManager.GetStock(true), production);

            foreach (Specie s in mStock)
            {
                // Rows are added in mStock order, so a row index equals its stock index.
                int row = dataGridViewProduction.Rows.Add(Convert.ToString(s.FAOSpecie), Convert.ToString(s.RelevantArea), s.WeightOfFishKg - s.TotalProcessed, null, null, null);
                if (mOperation == null || mOperation.Species == null)
                    continue;
                foreach (Specie p in mOperation.Species)
                {
                    // When several stored products match one stock line, the last match's values
                    // end up in the row.
                    if (s.HasCompatibleProperties(p, false, false, true))
                    {
                        DataGridViewCellCollection cells = dataGridViewProduction.Rows[row].Cells;
                        // A product with no processing leaves the combo empty.
                        cells[COL_PROCESSING].Value = (p.FishProcessing == null) ? null : (object)p.FishProcessing.ID;
                        cells[COL_FACTOR].Value = p.WeigthConversionFactor;
                        cells[COL_WEIGHT].Value = p.WeightOfFishKg;
                    }
                }
            }
        }

        /// <summary>
        /// The product lines entered, checked; null (after a message) when a line is wrong.
        /// </summary>
        private List<Specie> ReadProduction()
        {
            // EndEdit commits the cell being typed in; without it that cell's Value would still
            // hold the old entry.
            dataGridViewProduction.EndEdit();
            List<Specie> products = new List<Specie>();
            for (int i = 0; i < mStock.Count; i++)
            {
                DataGridViewCellCollection cells = dataGridViewProduction.Rows[i].Cells;
                // An empty or zero weight skips the line, so only lines with a product weight
                // become products.
                int weight = (cells[COL_WEIGHT].Value == null) ? 0 : Convert.ToInt32(cells[COL_WEIGHT].Value);
                if (weight <= 0)
                    continue;

                Specie stock = mStock[i];
                string message = null;
                float factor = (cells[COL_FACTOR].Value == null) ? 0 : Convert.ToSingle(cells[COL_FACTOR].Value);
                if (cells[COL_PROCESSING].Value == null)
                    message = string.Format(Properties.Resources.MustSelectFishPresentationToSpecie, stock.FAOSpecie);
                else if (factor <= 0)
                    message = Properties.Resources.SpecieMustHaveConversionFactorSuperiorToZero;
                else if (Math.Round(weight * factor) > stock.WeightOfFishKg - stock.TotalProcessed)
                    message = Properties.Resources.ErrorSpecieWithTooMutchProducingWeight;
                if (message != null)
                {
                    MessageBox.Show(this, message + "\r\n" + stock.FAOSpecie, Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    // The grid moves to the wrong line's weight cell, and reading stops at the
                    // first wrong line.
                    dataGridViewProduction.CurrentCell = cells[COL_WEIGHT];
                    return null;
                }

                // The clone keeps the stock line's species and area. Its weight becomes the
                // product weight, and its counts and totals are reset.
                Specie product = (Specie)stock.Clone();
                // Under Mono the combo cell holds the chosen item's text (its name, or its whole
                // text on the first pick), not its ID.
                object processing = cells[COL_PROCESSING].Value;
                // An int is a processing ID. Any other value is matched against each non-deleted
                // processing's Name or ToString, and gives null when nothing matches.
                product.FishProcessing = processing is int ? FishProcessingManager.GetProcessing((int)processing)
                    : FishProcessingManager.FishProcessingsUsed.Find(fp => !fp.Deleted && (fp.Name == (string)processing || fp.ToString() == (string)processing));
                product.WeigthConversionFactor = factor;
                product.WeightOfFishKg = weight;
                product.NumberOfFish = 0;
                product.NumberOfPackingUnits = 0;
                product.TotalProcessed = 0;
                product.LandedOrTranshipedWeightKg = 0;
                products.Add(product);
            }

            // At least one line must have a product weight, so an empty grid is refused.
            if (products.Count == 0)
            {
                MessageBox.Show(this, Properties.Resources.SpecieMustWeightBiggerThatZero, Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return null;
            }
            return products;
        }

        protected override void Next()
        {
            // Only the first page's date is checked. One minute of slack lets a date set to the
            // current time still pass once seconds have gone by.
            if (mTabControl.SelectedTab == tabPage1 && dtpProduction.Value > DateTime.UtcNow.AddMinutes(1))
            {
                MessageBox.Show(this, Properties.Resources.SelectedDateAfterDateNow, Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            base.Next();
        }

        protected override void Finish()
        {
            // On null the wizard stays open and the operation is left unchanged.
            List<Specie> products = ReadProduction();
            if (products == null)
                return;

            if (mOperation == null)
            {
                // A new registry is created already finished, bound to this trip, with its
                // creation time in UTC.
                mOperation = new ProductionOperation();
                mOperation.OperationData = new ProductionReport();
                mOperation.StateEnum = StockOperationStateEnum.Finished;
                mOperation.TripID = mTripID;
                mOperation.CreationLatLongTime.TimeUTC = DateTime.UtcNow;
            }
            mOperation.OperationData.ProductionDate = dtpProduction.Value;
            // The stock lines as FillStock computed them, processed totals included, are stored
            // alongside the products.
            mOperation.OperationData.SpeciesOnBoard = mStock;
            mOperation.Species = products;

            base.Finish();
        }
    }
}
