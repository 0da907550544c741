using System;
using System.Windows.Forms;
using BELNETEC.LORVORIX.UIControls;

namespace BELNETEC.LORVORIX
{
    /// <summary>
    /// Shown at start when a blank user database was just created while the file of a previous
    /// version is there. On the user's word it copies that file's tables into the new database,
    /// listing each table as it goes.
    /// </summary>
    public partial class RecoverUserDBDataForm : LightForm
    {
        private DataAccess.DataAccess mDAO;

        public RecoverUserDBDataForm(DataAccess.DataAccess dao)
        {
            InitializeComponent();
            mDAO = dao;
        }

        private void buttonRecover_Click(object sender, EventArgs e)
        {
            buttonRecover.Enabled = false;
            btCancel.Enabled = false;
            Cursor = Cursors.WaitCursor;

            mDAO.RecoverLastUserDBDataProgressChanged += DAO_RecoverLastUserDBDataProgressChanged;
            try
            {
                // Errors of single tables are listed and the copy goes on; only a failure of
                // the whole copy is logged inside DataAccess.
                mDAO.TryCopyPreviousDBUserData();
            }
            catch (Exception ex)
            {
                BELNETEC.Utilities.Logger.WriteError(ex);
                listBoxProgress.Items.Add(ex.Message);
            }
            finally
            {
                mDAO.RecoverLastUserDBDataProgressChanged -= DAO_RecoverLastUserDBDataProgressChanged;
                Cursor = Cursors.Default;
            }

            MessageBox.Show(this, Properties.Resources.DataRecoveryDone, Properties.Resources.AppName,
                MessageBoxButtons.OK, MessageBoxIcon.Information);
            DialogResult = DialogResult.OK;
            Close();
        }

        private void DAO_RecoverLastUserDBDataProgressChanged(object sender, DataAccess.DataAccess.RecoverLastUserDBDataProgressArgs e)
        {
            listBoxProgress.Items.Add(e.StateDescription);
            listBoxProgress.TopIndex = listBoxProgress.Items.Count - 1;
            listBoxProgress.Refresh();
        }
    }
}
