/*
 * Edits one Specie's catch quantities in a user control. WriteValues copies the object's fields
 * into text boxes and combo boxes, Validate checks the entered text and the relations between
 * quantities, and ReadValues copies the fields back. SumValues instead reads the entries into a
 * new Specie and passes it to the target's SumValues. Four Show properties hide groups of
 * controls; the discard group also depends on checkBoxDiscard through its CheckedChanged handler.
 * The form in this document calls Validate before ReadValues, and ReadValues trusts whatever text
 * is present.
 */
using System.Windows.Forms;
using System.Collections.Generic;
using GALBEVIK.LORVORIX.Protocol.Serialization;
using BELNETEC.LORVORIX.Protocol.Model;
using BELNETEC.LORVORIX.Business;
using BELNETEC.LORVORIX.Properties;
using System.ComponentModel;

namespace BELNETEC.LORVORIX.Operations
{
    public partial class SpecieCatchDataControl : UserControl
    {
        public SpecieCatchDataControl()
        {
            InitializeComponent();

            // Binding a DataSource selects its first item, so SelectedItem is cleared next to
            // start with no discard reason; Validate later requires a choice when the discard box
            // is checked.
            comboBoxDiscardReason.DataSource = FishProcessingManager.DiscardReasons; ;
            comboBoxDiscardReason.SelectedItem = null;
            // Index 0 holds the string for true and index 1 the string for false; WriteValues,
            // ReadValues and Clear all rely on this order for WasDiscardedAlive.
            comboBoxDiscardState.DataSource = new List<string> { Specie.DiscardStateToString(true), Specie.DiscardStateToString(false) };
            comboBoxDiscardState.SelectedIndex = 0;
            // The size list runs the other way: index 0 stands for IsBelowMinSize false and index
            // 1 for true.
            comboBoxSize.DataSource = new List<string> { Specie.SizeToString(false), Specie.SizeToString(true) };
            comboBoxSize.SelectedIndex = 0;
        }

        [DefaultValue(false)]
        public bool ShowSizeControls
        {
            // Control.Visible reads false while this control or a parent is not shown, so the
            // getter can return false even after being set to true.
            get { return sizePanel.Visible; }
            set { sizePanel.Visible = value; }
        }

        // Kept apart from checkBoxDiscard.Visible, which reads false until the form is shown; it
        // starts true like the checkbox, for hosts that never set ShowDiscardControls.
        private bool showDiscardControls = true;

        [DefaultValue(false)]
        public bool ShowDiscardControls
        {
            get { return showDiscardControls; }
            set
            {
                showDiscardControls = value;
                // Only the checkbox is toggled here; discardPanel is recomputed from this flag in
                // checkBox1_CheckedChanged the next time the check state changes.
                checkBoxDiscard.Visible = value;
            }
        }

        [DefaultValue(false)]
        public bool ShowImatureControls
        {
            // The group's state is read from labelImature alone, since the setter keeps all three
            // controls in step.
            get { return labelImature.Visible; }
            set
            {
                labelImature.Visible = value;
                txRetainedNeedsReport.Visible = value;
                labelImatureKg.Visible = value;
            }
        }

        [DefaultValue(false)]
        public bool ShowHeldInNetsControls
        {
            // As above, labelHeldInNets stands for all five held-in-nets controls the setter
            // changes together.
            get { return labelHeldInNets.Visible; }
            set
            {
                labelHeldInNets.Visible = value;
                txWeightHeldInNetsKg.Visible = value;
                txNumberHeldInNets.Visible = value;
                labelHeldInNetsKg.Visible = value;
                labelHeldInNetsN.Visible = value;
            }
        }

        /// <summary>
        /// The discard text boxes are filled from specie even when the discard box ends up
        /// unchecked.
        /// </summary>
        public void WriteValues(Specie specie)
        {
            Utils.OptionalIntFieldWrite(txNumberHeldInNets, specie.NumberHeldInNets);
            Utils.OptionalIntFieldWrite(txNumberOfFish, specie.NumberOfFish);
            Utils.OptionalIntFieldWrite(txWeightHeldInNetsKg, specie.WeightHeldInNetsKg);
            Utils.OptionalIntFieldWrite(txWeightOfFishKg, specie.WeightOfFishKg);
            Utils.OptionalIntFieldWrite(txDiscardedWeightKg, specie.DiscardedWeightKg);
            Utils.OptionalIntFieldWrite(txDiscardedNumberOfFish, specie.DiscardedNumberOfFish);
            Utils.OptionalIntFieldWrite(txRetainedNeedsReport, specie.RetainedForReportWeightKg);

            if (specie.IsBelowMinSize)
            {
                comboBoxSize.SelectedIndex = 1;
            }
            else
            {
                comboBoxSize.SelectedIndex = 0;
            }

            // The discard box follows the weight alone: a DiscardedWeightKg of 0 leaves it
            // unchecked even if DiscardedNumberOfFish is set. A change to Checked raises
            // CheckedChanged, which shows or hides discardPanel.
            this.checkBoxDiscard.Checked = specie.DiscardedWeightKg > 0;

            if (specie.WasDiscardedAlive)
            {
                comboBoxDiscardState.SelectedIndex = 0;
            }
            else
            {
                comboBoxDiscardState.SelectedIndex = 1;
            }

            // The reason is matched against the DiscardReasons items bound in the constructor;
            // null clears the selection so no reason is shown.
            if (specie.DiscardReason != null)
            {
                comboBoxDiscardReason.SelectedItem = specie.DiscardReason;
            }
            else
            {
                comboBoxDiscardReason.SelectedItem = null;
            }
        }

        /// <summary>
        /// When the discard box is unchecked, the discard weight, number and reason are reset to 0,
        /// 0 and null, while WasDiscardedAlive keeps whatever value specie already held.
        /// </summary>
        public void ReadValues(Specie specie)
        {
            specie.NumberHeldInNets = Utils.OptionalIntFieldRead(txNumberHeldInNets);
            specie.NumberOfFish = Utils.OptionalIntFieldRead(txNumberOfFish);
            specie.WeightHeldInNetsKg = Utils.OptionalIntFieldRead(txWeightHeldInNetsKg);
            specie.WeightOfFishKg = Utils.OptionalIntFieldRead(txWeightOfFishKg);
            specie.RetainedForReportWeightKg = Utils.OptionalIntFieldRead(txRetainedNeedsReport);

            // Index 1 is the entry built from SizeToString(true); any other index, including -1
            // with nothing selected, means not below minimum size.
            if (comboBoxSize.SelectedIndex == 1)
            {
                specie.IsBelowMinSize = true;
            }
            else
            {
                specie.IsBelowMinSize = false;
            }

            if (checkBoxDiscard.Checked)
            {
                specie.DiscardedWeightKg = Utils.OptionalIntFieldRead(txDiscardedWeightKg);
                specie.DiscardedNumberOfFish = Utils.OptionalIntFieldRead(txDiscardedNumberOfFish);

                // Index 1 is the entry for false; index 0, or -1 with nothing selected, counts as
                // discarded alive.
                if (comboBoxDiscardState.SelectedIndex == 1)
                {
                    specie.WasDiscardedAlive = false;
                }
                else
                {
                    specie.WasDiscardedAlive = true;
                }

                // The as cast gives null when nothing is selected; Validate rejects that case
                // while the box is checked.
                specie.DiscardReason = comboBoxDiscardReason.SelectedItem as DiscardReason;
            }
            else
            {
                specie.DiscardedWeightKg = 0;
                specie.DiscardedNumberOfFish = 0;
                specie.DiscardReason = null;
            }

        }

        /// <summary>
        /// ReadValues never writes to specie here; the entries go into a fresh Specie, which
        /// specie.SumValues then receives with a factor of 1.
        /// </summary>
        public void SumValues(Specie specie)
        {
            Specie specieFromTextBoxes = new Specie();

            ReadValues(specieFromTextBoxes);

            specie.SumValues(specieFromTextBoxes, 1);
        }

        /// <summary>
        /// Returns at the first failing check. Each field check gets the caption used in its
        /// message and the bit width ReportSerializer uses for that quantity; the checks that
        /// compare fields follow and show their own warnings.
        /// </summary>
        public bool Validate()
        {
            if (!Utils.OptionalIntFieldValidate(txWeightOfFishKg, label13.Text, ReportSerializer.ENCODING_SPECIES_WEIGHT_OF_FISH_BITS))
            {
                return false;
            }
            if (!Utils.OptionalIntFieldValidate(txNumberOfFish, label13.Text, ReportSerializer.ENCODING_SPECIES_NUMBER_OF_FISH_BITS))
            {
                return false;
            }
            if (!Utils.OptionalIntFieldValidate(txDiscardedWeightKg, label4.Text, ReportSerializer.ENCODING_SPECIES_WEIGHT_OF_FISH_BITS))
            {
                return false;
            }
            if (!Utils.OptionalIntFieldValidate(txDiscardedNumberOfFish, label4.Text, ReportSerializer.ENCODING_SPECIES_NUMBER_OF_FISH_BITS))
            {
                return false;
            }
            if (!Utils.OptionalIntFieldValidate(txRetainedNeedsReport, labelImature.Text, ReportSerializer.ENCODING_SPECIES_WEIGHT_OF_FISH_BITS))
            {
                return false;
            }
            if (!Utils.OptionalIntFieldValidate(txNumberHeldInNets, labelHeldInNets.Text, ReportSerializer.ENCODING_SPECIES_NUMBER_OF_FISH_BITS))
            {
                return false;
            }
            if (!Utils.OptionalIntFieldValidate(txWeightHeldInNetsKg, labelHeldInNets.Text, ReportSerializer.ENCODING_SPECIES_WEIGHT_OF_FISH_BITS))
            {
                return false;
            }
            
            // These reads run only after every format check above has passed.
            int weightKg =  Utils.OptionalIntFieldRead(txWeightOfFishKg);
            int numberOfFishN = Utils.OptionalIntFieldRead(txNumberOfFish);
            int numberOfFishDiscardedInNets = Utils.OptionalIntFieldRead(txNumberHeldInNets);
            int weightOfFishDiscardedInNets = Utils.OptionalIntFieldRead(txWeightHeldInNetsKg);

            // At least one of the four quantities must be nonzero: weight 0, number 0 and 5 held
            // in nets passes, while all four at 0 fails.
            if (numberOfFishN == 0 && weightKg == 0 && numberOfFishDiscardedInNets == 0 && weightOfFishDiscardedInNets == 0)
            {
                MessageBox.Show(this, Resources.QuantitiesCannotBeZero, Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return false;
            }

            int immatureWeight = Utils.OptionalIntFieldRead(txRetainedNeedsReport);

            // Example: 12 kg immature against 10 kg caught is rejected; equal values pass.
            if (immatureWeight > weightKg)
            {
                MessageBox.Show(this, Resources.ImmatureKgCannotBeLessThatCaptureKg, Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return false;
            }

            // The discard checks run only with the box checked, in line with ReadValues, which
            // ignores the discard fields otherwise.
            if (checkBoxDiscard.Checked)
            {
                int discardWeight = Utils.OptionalIntFieldRead(txDiscardedWeightKg);
                int discardNumberOfFishN = Utils.OptionalIntFieldRead(txDiscardedNumberOfFish);

                // A checked box needs a discarded weight above 0, the same test WriteValues uses
                // to check the box when loading.
                if (Utils.OptionalIntFieldRead(txDiscardedWeightKg) <= 0)
                {
                    MessageBox.Show(this, Resources.MustFillDiscardedWeight, Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return false;
                }

                // Discards are bounded by the catch: 8 kg discarded from 10 kg passes, 11 kg
                // fails. The number of fish is bounded the same way below.
                if (discardWeight > weightKg)
                {
                    MessageBox.Show(this, Resources.DiscardedKgCannotBeLessCaptureKg, Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return false;
                }

                if (discardNumberOfFishN > numberOfFishN)
                {
                    MessageBox.Show(this, Resources.DiscardedNCannotBeLessCapturedN, Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return false;
                }
                if (comboBoxDiscardReason.SelectedItem == null)
                {
                    MessageBox.Show(this, Resources.MustSelectDiscardReason, Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Restores the constructor defaults: empty text, size index 0, discard state index 0 and
        /// no reason. If the discard box was checked, unchecking it hides discardPanel through
        /// CheckedChanged.
        /// </summary>
        public void Clear()
        {
            txWeightOfFishKg.Text = string.Empty;
            txNumberHeldInNets.Text = string.Empty;
            txNumberOfFish.Text = string.Empty;
            txWeightHeldInNetsKg.Text = string.Empty;
            txDiscardedWeightKg.Text = string.Empty;
            txDiscardedNumberOfFish.Text = string.Empty;
            txRetainedNeedsReport.Text = string.Empty;
            this.checkBoxDiscard.Checked = false;
            comboBoxSize.SelectedIndex = 0;
            comboBoxDiscardState.SelectedIndex = 0;
            comboBoxDiscardReason.SelectedItem = null;
        }

        private void checkBox1_CheckedChanged(object sender, System.EventArgs e)
        {
            // The panel appears only when discard controls are enabled and the box is checked.
            discardPanel.Visible = showDiscardControls && checkBoxDiscard.Checked;
        }
    }
}
