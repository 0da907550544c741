/*
 * Shows a fishing gear's name, gear type, trawl type and eight optional numbers. For a new gear
 * the fields start empty; otherwise they are filled from the gear given. Load fills the two lists
 * from FishingGearManager and, when editing, selects the gear's own entries by ID and writes its
 * numbers. OK checks the name, the type and every number before it touches the gear, so a failed
 * check leaves the gear unchanged. NumberFields fixes one order that both the value array in Load
 * and the label array in OK follow.
 */
using System;
using System.Windows.Forms;
using BELNETEC.LORVORIX.Business;
using BELNETEC.LORVORIX.Protocol.Model;
using BELNETEC.LORVORIX.UIControls;

namespace BELNETEC.LORVORIX
{
    /// <summary>
    /// A fishing gear on board: creates one (gear null) or edits the one given, in place. The
    /// caller saves Gear through FishingGearManager when the form returns OK.
    /// </summary>
    public partial class FishingGearPropertiesForm : LightForm
    {
        /// <summary>
        /// Bits that the reports give the gear's counts and sizes at most.
        /// </summary>
        private const int MAX_FIELD_BITS = 15;

        /// <summary>
        /// Null for a new gear until OK builds one; when editing, it is the same instance the
        /// caller passed, and it is written in place.
        /// </summary>
        private FishingGear mGear;

        public FishingGear Gear
        {
            get { return mGear; }
        }

        public FishingGearPropertiesForm(FishingGear gear)
        {
            InitializeComponent();
            mGear = gear;
        }

        /// <summary>
        /// Builds a new array on each read, and its order must match the values in Load and the
        /// labels in buttonOk_Click, because the three are paired by index.
        /// </summary>
        private TextBox[] NumberFields
        {
            get
            {
                return new TextBox[] { txMeshSizeMillimetres, txAverageNumberOfHooks, txAverageNetLengthMeters, txAverageNetHeightMeters,
                    txNumberOfNets, txNumberOfFleets, txQuantityOfGear, txTotalLengthOfGear };
            }
        }

        private void FishingGearPropertiesForm_Load(object sender, EventArgs e)
        {
            if (Utils.IsInDesingMode(this))
                return;

            // A failed start is only reported, and the form still opens with whatever lists the
            // manager holds.
            if (!FishingGearManager.Initialize())
                MessageBox.Show(this, Properties.Resources.ErrorStartingFishingGearManager, Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);

            Text = (mGear == null) ? Properties.Resources.AddNewFishingGear : Properties.Resources.EditFishingGear;
            cbGearType.DataSource = FishingGearManager.GearTypes;
            // Binding a DataSource selects its first item, and clearing that selection keeps a new
            // gear from showing a type it was never given.
            cbGearType.SelectedItem = null;
            cbTrawlType.DataSource = FishingGearManager.FishingGearTrawlTypes;
            cbTrawlType.SelectedItem = null;

            if (mGear == null)
                return;

            txName.Text = mGear.Name;
            // The lists hold the manager's instances: the gear's own are found by ID.
            cbGearType.SelectedItem = (mGear.Type == null) ? null : FishingGearManager.GetGearType(mGear.Type.ID);
            cbTrawlType.SelectedItem = (mGear.TrawlType == null) ? null : FishingGearManager.GetFishingGearTrawlType(mGear.TrawlType.ID);
            // Same order as NumberFields, so values[i] lands in NumberFields[i]; for example,
            // index 4 writes NumberOfNets into txNumberOfNets.
            int[] values = { mGear.MeshSizeMillimetres, mGear.AverageNumberOfHooks, mGear.AverageNetLengthMeters, mGear.AverageNetHeightMeters,
                mGear.NumberOfNets, mGear.NumberOfFleets, mGear.QuantityOfGear, mGear.TotalLengthOfGear };
            for (int i = 0; i < values.Length; i++)
                Utils.OptionalIntFieldWrite(NumberFields[i], values[i]);
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // Trim makes a name of only spaces count as empty. The trawl type is not checked, so
            // it may stay unselected and is then saved as null.
            if (txName.Text.Trim().Length == 0 || cbGearType.SelectedItem == null)
            {
                MessageBox.Show(this, Properties.Resources.MustSelectCodeAndFishingGear, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Labels are named after the rows: the text box of row n has label n beside it.
            Label[] labels = { label3, label4, label5, label6, label7, label8, label10, label11 };
            for (int i = 0; i < labels.Length; i++)
            {
                // Stops at the first bad field in row order and focuses it; the gear is untouched
                // because nothing is written to it until every field passes.
                if (!Utils.OptionalIntFieldValidate(NumberFields[i], labels[i].Text, MAX_FIELD_BITS))
                {
                    NumberFields[i].Focus();
                    return;
                }
            }

            // The gear is built only here, after all checks, so closing a new-gear form any other
            // way leaves Gear null.
            if (mGear == null)
                mGear = new FishingGear();

            mGear.Name = txName.Text.Trim();
            mGear.Type = (FAOGearType)cbGearType.SelectedItem;
            mGear.TrawlType = (GearTrawlType)cbTrawlType.SelectedItem;
            mGear.MeshSizeMillimetres = Utils.OptionalIntFieldRead(txMeshSizeMillimetres);
            mGear.AverageNumberOfHooks = Utils.OptionalIntFieldRead(txAverageNumberOfHooks);
            mGear.AverageNetLengthMeters = Utils.OptionalIntFieldRead(txAverageNetLengthMeters);
            mGear.AverageNetHeightMeters = Utils.OptionalIntFieldRead(txAverageNetHeightMeters);
            mGear.NumberOfNets = Utils.OptionalIntFieldRead(txNumberOfNets);
            mGear.NumberOfFleets = Utils.OptionalIntFieldRead(txNumberOfFleets);
            mGear.QuantityOfGear = Utils.OptionalIntFieldRead(txQuantityOfGear);
            mGear.TotalLengthOfGear = Utils.OptionalIntFieldRead(txTotalLengthOfGear);

            // Closes with OK, which tells the caller to save Gear.
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
