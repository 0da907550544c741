/*
 * A dialog that shows a prompt and an area picker preset to a given area, and closes with OK only
 * once an area is chosen.
 */
using System;
using System.Windows.Forms;
using BELNETEC.LORVORIX.Protocol.Model;


namespace BELNETEC.LORVORIX.Operations.UIControls
{
	public partial class RelevantAreaSelectForm : Form
	{
		private RelevantArea mRelevantArea;

		public RelevantArea SelectedArea { get { return mRelevantArea; } }



		public RelevantAreaSelectForm(string text, RelevantArea relevantArea)
		{
			InitializeComponent();
			relevantAreaPickerControl1.SelectArea(relevantArea);
			lbText.Text = text;
		}

		private void btOK_Click(object sender, EventArgs e)
		{
			// This is read before the check, so SelectedArea is null after a refused OK and holds
			// the area only after a successful one.
			mRelevantArea = relevantAreaPickerControl1.SelectedRelevantArea;
			
			if (mRelevantArea == null)
			{
				MessageBox.Show(this, BELNETEC.LORVORIX.Properties.Resources.MustSelectArea, BELNETEC.LORVORIX.Properties.Resources.AppName,
																				MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				return;
			}

			DialogResult = DialogResult.OK;
			this.Close();
		}
	}
}
