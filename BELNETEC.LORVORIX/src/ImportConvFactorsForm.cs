using System;
using System.ComponentModel;
using System.Windows.Forms;
using BELNETEC.LORVORIX.Business;
using BELNETEC.LORVORIX.UIControls;

namespace BELNETEC.LORVORIX
{
    /// <summary>
    /// Imports the conversion factors of a file written by the export (one tab-separated line
    /// per factor) through FishProcessingManager, with its progress. It starts as it shows and
    /// can only be closed once the import ended.
    /// </summary>
    public partial class ImportConvFactorsForm : LightForm
    {
        private string mFileName;

        public ImportConvFactorsForm(string fileName)
        {
            InitializeComponent();
            mFileName = fileName;
            labelFile.Text = fileName;
        }

        private void ImportConvFactorsForm_Shown(object sender, EventArgs e)
        {
            if (!FishProcessingManager.Initialize())
            {
                labelStatus.Text = Properties.Resources.ErrorInitFishPresentationsList;
                buttonClose.Enabled = true;
                return;
            }
            backgroundWorker1.RunWorkerAsync();
        }

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            FishProcessingManager.ImportConvertionFactorsFromFile(mFileName,
                delegate (int progress, string description) { backgroundWorker1.ReportProgress(Math.Max(0, Math.Min(100, progress)), description); });
        }

        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressBar1.Value = e.ProgressPercentage;
            if (e.UserState != null)
                labelStatus.Text = e.UserState.ToString();
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            buttonClose.Enabled = true;
            if (e.Error != null)
            {
                // Nothing is stored when the file has an error: the manager reads it all first.
                BELNETEC.Utilities.Logger.WriteError(e.Error);
                labelStatus.Text = e.Error.Message;
                MessageBox.Show(this, e.Error.Message, Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            progressBar1.Value = 100;
            labelStatus.Text = Properties.Resources.Done;
        }
    }
}
