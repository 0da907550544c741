/*
 * Lets the user choose, for each species in a list, a fish processing and a count of packing
 * units, and then checks those choices. SetSpecies keeps the caller's list and binds it to the
 * grid, so grid edits change those same Specie objects, which GetSpecies returns. On load, the
 * processing combo column gets its choices from FishProcessingManager. Validate walks the list and
 * shows a message for the first species that breaks a rule.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BELNETEC.LORVORIX.Business;
using BELNETEC.LORVORIX.Protocol.Model;
using BELNETEC.LORVORIX.Properties;

namespace BELNETEC.LORVORIX.Operations
{
    public partial class SpecieProcessingSelectControl : UserControl
    {
        /// <summary>
        /// Refers to the list given to SetSpecies, not to a copy of it.
        /// </summary>
        List<Specie> mSpecies = new List<Specie>();

        public SpecieProcessingSelectControl()
        {
            InitializeComponent();
        }

        private void SpeciePresentationSelectControl_Load(object sender, EventArgs e)
        {
            // Skips the manager calls when the control is shown in the designer.
            if (Utils.IsInDesingMode(this))
                return;

            // A failed initialization only shows an error; the binding below still runs with
            // whatever FishProcessingsUsed holds.
            if (!FishProcessingManager.Initialize())
                MessageBox.Show(this, Resources.ErrorInitFishPresentationFormList, Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);

            fishProcessingBindingSource.DataSource = FishProcessingManager.FishProcessingsUsed;
        }

        public bool Validate()
        {
            // A null or empty list passes with no messages.
            if (mSpecies != null)// A species can not has been added yet
            {
                foreach (Specie specie in mSpecies)
                {
                    if (specie.FishProcessing == null)
                    {
                        MessageBox.Show(this, string.Format(Resources.MustSelectFishPresentationToSpecie, specie.FAOSpecie.ToString()), Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }

                    // A processing with a packaging type needs a nonzero unit count, and one
                    // without needs zero units: no packaging type with 3 units fails, and a
                    // packaging type with 0 units fails.
                    if (specie.FishProcessing.FishPackagingType != null)
                    {
                        if (specie.NumberOfPackingUnits == 0)
                        {
                            MessageBox.Show(this, string.Format(Resources.MustFillSpeciePackageNumber, specie.FAOSpecie.ToString()), Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return false;
                        }
                    }
                    else
                    {
                        if (specie.NumberOfPackingUnits > 0)
                        {
                            MessageBox.Show(this, string.Format(Resources.SpecieMustHaveZeroPackages, specie.FAOSpecie.ToString()), Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                            return false;
                        }
                    }
                }
            }
            return true;
        }

        public void SetSpecies(List<Specie> species)
        {
            mSpecies = species;

            if (species != null)
            foreach (Specie specie in species)
            {
                // Swaps each processing with a nonzero ID for the manager's instance, so the cell
                // value comes from the same source as the combo's items (ValueMember "This").
                if ((specie.FishProcessing != null) && (specie.FishProcessing.ID != 0))
                    specie.FishProcessing = FishProcessingManager.GetProcessing(specie.FishProcessing.ID);
            }
            // Binding after the swap makes the grid show the replaced processings.
            bindingSourceSpecies.DataSource = species;
        }

        public List<Specie> GetSpecies()
        {
            return mSpecies;
        }

        private void linkManageProcessingsUsed_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            FishProcessingManagementForm fishProcessingManagementForm = new FishProcessingManagementForm();
            // ShowDialog blocks here until the management form is closed.
            fishProcessingManagementForm.ShowDialog();
        }
    }
}
