/*
 * Fills a read-only list of the current trip's stock when the form loads, in one of two layouts
 * chosen at construction. The plain layout shows GetStock(false) rows with processing, weight and
 * count. The production layout shows GetProductionStock rows, which join the stock with species of
 * finished production registries, and adds processed, remaining, factor and product weight. Both
 * layouts sum catch weight into the total label.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BELNETEC.LORVORIX.Business;
using BELNETEC.LORVORIX.Model;
using BELNETEC.LORVORIX.Protocol.Model;
using BELNETEC.LORVORIX.UIControls;

namespace BELNETEC.LORVORIX.Operations.UIControls
{
    /// <summary>
    /// The stock on board of the current trip as OperationsManager reckons it from the reported
    /// registries: one row per species, area, gear and processing. With production, the catch
    /// is set against the production registries: what was processed, what is left to process,
    /// and the products made.
    /// </summary>
    public partial class StockForm : LightForm
    {
        /// <summary>
        /// Set once in the constructor; it picks the title, columns, data source and row cells,
        /// which must agree with one another.
        /// </summary>
        private bool mProduction;

        public StockForm()
            : this(false)
        {
        }

        public StockForm(bool production)
        {
            InitializeComponent();
            mProduction = production;
        }

        private void StockForm_Load(object sender, EventArgs e)
        {
            // Skips loading while the form is open in the designer.
            if (Utils.IsInDesingMode(this))
                return;

            // A failed initialize only warns; loading goes on with whatever the managers hold.
            if (!OperationsManager.Initialize())
                MessageBox.Show(this, Properties.Resources.ErrorInitFishingDiariesRegisters, Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);

            Trip trip = TripManager.CurrentTrip;
            // Convert.ToString yields an empty label when there is no current trip.
            labelTrip.Text = mProduction ? Properties.Resources.FishingProductionActualTrip : Convert.ToString(trip);
            if (mProduction)
                Text = Properties.Resources.FishingProduction;

            // The first three columns are narrower in production, where six more columns follow;
            // AddColumns needs text and width in pairs.
            AddColumns(Properties.Resources.Specie, mProduction ? 100 : 140, Properties.Resources.Area, mProduction ? 90 : 150, Properties.Resources.FishingGear, 80);
            if (mProduction)
                AddColumns(Properties.Resources.CatchData + " (kg)", 65, "Processed (kg)", 65, Properties.Resources.WeightToProcess + " (kg)", 70,
                    "Processing", 90, Properties.Resources.ConversionFactor, 60, Properties.Resources.ProductionWeight + " (kg)", 70);
            else
                AddColumns("Processing", 140, "Weight (kg)", 80, "Number", 70);

            List<Specie> stock;
            try
            {
                stock = mProduction ? GetProductionStock() : OperationsManager.GetStock(false);
            }
            catch (Exception ex)
            {
                // A failure leaves the headers with no rows and the total label untouched.
                BELNETEC.Utilities.Logger.WriteError(ex);
                MessageBox.Show(this, ex.Message, Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            int total = 0;
            foreach (Specie s in stock)
            {
                // Bait species are marked with a trailing asterisk.
                List<string> cells = new List<string> {
                    Convert.ToString(s.FAOSpecie) + (s.IsBait ? " *" : ""), Convert.ToString(s.RelevantArea), Convert.ToString(s.FAOGearType) };
                // Weight to process is catch minus processed: 500 kg caught and 320 kg processed
                // show 180 kg.
                if (mProduction)
                    cells.AddRange(new string[] { s.WeightOfFishKg.ToString(), s.TotalProcessed.ToString(), (s.WeightOfFishKg - s.TotalProcessed).ToString(),
                        Convert.ToString(s.FishProcessing), s.WeigthConversionFactor.ToString("0.00"), s.LandedOrTranshipedWeightKg.ToString() });
                else
                    cells.AddRange(new string[] { Convert.ToString(s.FishProcessing), s.WeightOfFishKg.ToString(), s.NumberOfFish.ToString() });
                listViewStock.Items.Add(new ListViewItem(cells.ToArray()));
                // The total sums WeightOfFishKg in both layouts, not the product weight column.
                total += s.WeightOfFishKg;
            }
            labelTotal.Text = Properties.Resources.ProductionWeight + ": " + total + " kg";
        }

        /// <summary>
        /// Reads the arguments as text, width pairs; an odd count throws IndexOutOfRangeException
        /// and a wrong type throws InvalidCastException.
        /// </summary>
        private void AddColumns(params object[] textsAndWidths)
        {
            for (int i = 0; i < textsAndWidths.Length; i += 2)
                listViewStock.Columns.Add((string)textsAndWidths[i], (int)textsAndWidths[i + 1]);
        }

        /// <summary>
        /// The catch on board (bait left out) with the processed weight and the products of the
        /// trip's finished production registries.
        /// </summary>
        internal static List<Specie> GetProductionStock()
        {
            List<Specie> production = new List<Specie>();
            // Only finished production registries count; a null Species list is skipped, since
            // AddRange throws on null.
            foreach (StockOperation op in OperationsManager.Operations)
            {
                if (op.Type == StockOperationType.Production && op.StateEnum == StockOperationStateEnum.Finished && op.Species != null)
                    production.AddRange(op.Species);
            }

            List<Specie> stock = OperationsManager.GetStock(true);
            // Both lists go first through PassWeightOfFishToProcessed, then into
            // MergeStockWithProduction, whose list is returned.
            OperationsManager.PassWeightOfFishToProcessed(stock, production);
            return OperationsManager.MergeStockWithProduction(stock, production);
        }
    }
}
