using System;
using System.ComponentModel;
using System.Windows.Forms;
using BELNETEC.LORVORIX.Business;
using BELNETEC.LORVORIX.UIControls;

namespace BELNETEC.LORVORIX.Update
{
    /// <summary>
    /// Applies the pending entities database update of UpdatesManager as soon as it shows,
    /// with its progress, and tells how it ended. It can only be closed once the update ended.
    /// </summary>
    public partial class DBEntitiesUpdateForm : LightForm
    {
        private string mError;

        public DBEntitiesUpdateForm(Form owner)
        {
            InitializeComponent();
            if (owner != null && owner.Visible)
            {
                Owner = owner;
            }
        }

        private void DBEntitiesUpdateForm_Shown(object sender, EventArgs e)
        {
            UpdatesManager.Instance.UpdateProgressEvent += UpdatesManager_UpdateProgressEvent;
            UpdatesManager.Instance.ErrorUpdatingEvent += UpdatesManager_ErrorUpdatingEvent;
            backgroundWorker1.RunWorkerAsync();
        }

        private void backgroundWorker1_DoWork(object sender, DoWorkEventArgs e)
        {
            UpdatesManager.Instance.StartEntitiesDBUpdate();
        }

        // The manager raises its events on the worker thread: they reach the form through the
        // worker or are only stored.
        private void UpdatesManager_UpdateProgressEvent(object sender, int percent)
        {
            backgroundWorker1.ReportProgress(Math.Max(0, Math.Min(100, percent)));
        }

        private void UpdatesManager_ErrorUpdatingEvent(object sender, string errorMsg)
        {
            mError = errorMsg;
        }

        private void backgroundWorker1_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            progressBar1.Value = e.ProgressPercentage;
        }

        private void backgroundWorker1_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            UpdatesManager.Instance.UpdateProgressEvent -= UpdatesManager_UpdateProgressEvent;
            UpdatesManager.Instance.ErrorUpdatingEvent -= UpdatesManager_ErrorUpdatingEvent;

            if (e.Error != null)
            {
                BELNETEC.Utilities.Logger.WriteError(Properties.Resources.ErrorUpdatingDataBase, e.Error);
                mError = e.Error.Message;
            }

            if (mError != null)
            {
                labelStatus.Text = Properties.Resources.ErrorUpdatingDataBase + "\r\n" + mError;
            }
            else
            {
                progressBar1.Value = 100;
                labelStatus.Text = Properties.Resources.UpdateFinished;
            }
            buttonClose.Enabled = true;
        }
    }
}
