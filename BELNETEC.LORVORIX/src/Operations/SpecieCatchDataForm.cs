/*
 * Shows a dialog around one SpecieCatchDataControl for a Specie supplied by the caller. The
 * constructor sets which control groups are visible, Load copies the Specie into the control, and
 * OK validates before writing the edits back into that same object.
 */
using BELNETEC.LORVORIX.Protocol.Model;
using System.Windows.Forms;

namespace BELNETEC.LORVORIX.Operations
{
    public partial class SpecieCatchDataForm : Form
    {
        private Specie mSpecie;

        public SpecieCatchDataForm(string formTitle, Specie specie, bool showQuantitiesInNets, bool showSize, bool showDiscard, bool showImature)
        {
            InitializeComponent();

            mSpecie = specie;
            specieCatchDataControl1.ShowHeldInNetsControls = showQuantitiesInNets;
            specieCatchDataControl1.ShowSizeControls = showSize;
            specieCatchDataControl1.ShowDiscardControls = showDiscard;
            specieCatchDataControl1.ShowImatureControls = showImature;
            Text = formTitle;
        }

        private void SpecieCatchDataForm_Load(object sender, System.EventArgs e)
        {
            specieCatchDataControl1.WriteValues(mSpecie);
        }

        private void btOK_Click(object sender, System.EventArgs e)
        {
            // A failed check leaves the dialog open and mSpecie unchanged.
            if (specieCatchDataControl1.Validate())
            {
                specieCatchDataControl1.ReadValues(mSpecie);
                DialogResult = DialogResult.OK;
                Close();
            }
        }
    }
}
