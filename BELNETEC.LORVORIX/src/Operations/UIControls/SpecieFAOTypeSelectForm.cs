/*
 * A dialog that asks the user to pick an FAO species and resolves the chosen alpha code to a
 * species record through FAOSpeciesMapper.
 */
using System;
using System.Windows.Forms;
using BELNETEC.LORVORIX.Protocol.Model;
using BELNETEC.LORVORIX.DataAccess.DataMappers;


namespace BELNETEC.LORVORIX.Operations.UIControls
{
	public partial class SpecieFAOTypeSelectForm : Form
	{
		private FAOSpecie mSelectedSpecie;

		public FAOSpecie SelectedSpecie { get { return mSelectedSpecie; } }



		public SpecieFAOTypeSelectForm(string text)
		{
			InitializeComponent();
			lbText.Text = text;
		}

		private void btOK_Click(object sender, EventArgs e)
		{
			// The form stays open on either failure: when no code is picked, or when the mapper
			// can't find the code, which leaves SelectedSpecie null. Only a species that is found
			// sets DialogResult.OK and closes the form.
			if (string.IsNullOrEmpty(specieFAOTypeSelectControl1.SelectedSpecieFAOCode))
			{
				MessageBox.Show(this, BELNETEC.LORVORIX.Properties.Resources.MustSelectSpecie, BELNETEC.LORVORIX.Properties.Resources.AppName,
																				MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				return;
			}
			mSelectedSpecie = FAOSpeciesMapper.Instance.FindByAlphaCode(specieFAOTypeSelectControl1.SelectedSpecieFAOCode);
			if (mSelectedSpecie == null)
			{
				MessageBox.Show(this, BELNETEC.LORVORIX.Properties.Resources.ErrorGettingSpecieFromDB, BELNETEC.LORVORIX.Properties.Resources.AppName,
																				MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				return;
			}

			DialogResult = DialogResult.OK;
			this.Close();
		}

	}
}
