/*
 * Lists FishProcessingManager.FishProcessingsUsed and lets the user create, edit or mark entries
 * deleted, through FishProcessingPropertiesForm and the manager's insert and update calls. Every
 * action that reaches the manager ends with FillList, whether the call succeeded or not. Rows are
 * matched to entries by position only, so GetSelected relies on FillList having added one row per
 * entry in list order, and on the list not changing since.
 */
using System;
using System.Windows.Forms;
using BELNETEC.LORVORIX.Business;
using BELNETEC.LORVORIX.Model;
using BELNETEC.LORVORIX.Protocol.Model;
using BELNETEC.LORVORIX.UIControls;

namespace BELNETEC.LORVORIX
{
    /// <summary>
    /// The fish processings used on board: creates, edits and deletes them through
    /// FishProcessingPropertiesForm and FishProcessingManager. A deleted processing is only
    /// marked, since registries and reports still name it.
    /// </summary>
    public partial class FishProcessingManagementForm : LightForm
    {
        public FishProcessingManagementForm()
        {
            InitializeComponent();
        }

        private void FishProcessingManagementForm_Load(object sender, EventArgs e)
        {
            // When Utils.IsInDesingMode reports true, loading stops before FishProcessingManager
            // is touched.
            if (Utils.IsInDesingMode(this))
                return;

            // A failed Initialize is reported, but the list is still filled from whatever
            // FishProcessingsUsed holds.
            if (!FishProcessingManager.Initialize())
                MessageBox.Show(this, Properties.Resources.ErrorInitFishPresentationsList, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            FillList();
        }

        /// <summary>
        /// The rows follow FishProcessingsUsed one to one, deleted ones included (greyed).
        /// </summary>
        private void FillList()
        {
            listViewProcessings.Items.Clear();
            foreach (FishProcessing fp in FishProcessingManager.FishProcessingsUsed)
            {
                // Column order matches the designer's headers. Convert.ToString yields an empty
                // string for a null type, while a missing packaging shows the WithoutPackage text
                // instead.
                ListViewItem item = new ListViewItem(new string[] {
                    fp.Name,
                    Convert.ToString(fp.FishFreshnessType),
                    Convert.ToString(fp.FishStateOfPreservationType),
                    Convert.ToString(fp.FishPresentationType),
                    fp.FishPackagingType == null ? Properties.Resources.WithoutPackage : fp.FishPackagingType.ToString()
                });
                // Deleted entries stay in the list and can still be selected, which is why Delete
                // checks Deleted itself.
                if (fp.Deleted)
                    item.ForeColor = System.Drawing.SystemColors.GrayText;
                listViewProcessings.Items.Add(item);
            }
        }

        private FishProcessing GetSelected()
        {
            // Zero selected rows also lands here, so callers get null and need no further warning.
            if (listViewProcessings.SelectedIndices.Count != 1)
            {
                MessageBox.Show(this, Properties.Resources.MustSelectRow, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return null;
            }
            // The selected row index is used directly as the list index; this holds only while
            // rows and list are in the same order.
            return FishProcessingManager.FishProcessingsUsed[listViewProcessings.SelectedIndices[0]];
        }

        private void linkCreate_LinkClicked(object sender, EventArgs e)
        {
            // Null asks the form for a new processing; after OK, form.Processing holds the result
            // to insert.
            FishProcessingPropertiesForm form = new FishProcessingPropertiesForm(null);
            if (form.ShowDialog(this) != DialogResult.OK)
                return;

            if (!FishProcessingManager.InsertFishProcessingUsed(form.Processing))
                MessageBox.Show(this, Properties.Resources.ErrorSavingNewFishPresentation, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            FillList();
        }

        private void linkEdit_LinkClicked(object sender, EventArgs e)
        {
            FishProcessing selected = GetSelected();
            if (selected == null)
                return;

            FishProcessingPropertiesForm form = new FishProcessingPropertiesForm(selected);
            if (form.ShowDialog(this) != DialogResult.OK)
                return;

            // Recorded under the FishProcessing_Edit audit code; Delete uses the same update call
            // with its own code.
            if (!FishProcessingManager.UpdateFishProcessingUsed(form.Processing, AuditOperationCode.FishProcessing_Edit))
                MessageBox.Show(this, Properties.Resources.ErrorSavingFishPresentationinDB, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            FillList();
        }

        private void linkDelete_LinkClicked(object sender, EventArgs e)
        {
            FishProcessing selected = GetSelected();
            if (selected == null)
                return;

            if (selected.Deleted)
            {
                MessageBox.Show(this, Properties.Resources.CurrentFishPresentationAlreadyDeleted, Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (MessageBox.Show(this, Properties.Resources.ReallyDeleteFishPresentation, Text, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                return;

            // The flag is set before the update so that the update stores it. If the update fails,
            // the flag is put back to false, so the entry in memory again matches what was stored
            // and the row is not greyed after FillList.
            selected.Deleted = true;
            if (!FishProcessingManager.UpdateFishProcessingUsed(selected, AuditOperationCode.FishProcessing_Delete))
            {
                selected.Deleted = false;
                MessageBox.Show(this, Properties.Resources.ErrorSavingFishPresentationinDB, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            FillList();
        }
    }
}
