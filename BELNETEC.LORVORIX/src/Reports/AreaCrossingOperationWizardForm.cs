/*
 * Builds an area-crossing report from one catch-on-entry and one catch-on-exit operation picked on
 * the wizard pages, either as a new operation or by rewriting the data of one passed to the
 * constructor. On load, both lists are filled from OperationsManager and the matching operation
 * lists are kept so a selected row can be mapped back. Next and Finish run the page check for the
 * current tab first; Finish then copies entry fields, exit fields and destinations into the report
 * and optionally shows a preview that can change the send choice.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using BELNETEC.LORVORIX.Model;
using BELNETEC.LORVORIX.Business;
using BELNETEC.LORVORIX.Protocol.Model;
using BELNETEC.LORVORIX.Operations;
using BELNETEC.LORVORIX.Properties;

namespace BELNETEC.LORVORIX.Reports
{
    public partial class AreaCrossingOperationWizardForm : BELNETEC.LORVORIX.UIControls.GenericWizardForm
    {
        #region Private Variables
        private AreaCrossingOperation mOperation;
        /// <summary>
        /// Held in the same order as the rows of listViewCOE, so a row index is also an index into
        /// this list.
        /// </summary>
        private List<StockOperation> mCOEOperations;
        private List<StockOperation> mCOXOperations;
        #endregion

        #region Public properties
        public AreaCrossingOperation Operation
        {
            get
            {
                return mOperation;
            }
        }

        /// <summary>
        /// Read by the caller after Finish; the preview dialog in Finish may have changed the
        /// checkbox behind this value.
        /// </summary>
        public bool SendReportNow
        {
            get
            {
                return !ckDontSendReportNow.Checked;
            }
        }
        #endregion

        public AreaCrossingOperationWizardForm()
        {
            InitializeComponent();
        }

        public AreaCrossingOperationWizardForm(AreaCrossingOperation operation)
        {
            InitializeComponent();

            mOperation = operation;
        }

        private void AreaCrossingOperationWizardForm_Load(object sender, EventArgs e)
        {
            this.buttonAdvanceMode.Visible = false;

            FillCOEOperationList();
            FillCOXOperationList();

            // When editing an existing operation, its destinations are shown and locked, so Finish
            // writes the same set back.
            if (mOperation != null)
            {
                this.reportsDestinationEntitiesControl1.SelectedDestinationEntities =
                    mOperation.OperationData.ReportDestinationEntities;
                this.reportsDestinationEntitiesControl1.Enabled = false;
            }
        }

        /// <summary>
        /// Checks only the page currently shown, returning false to keep the wizard on it; the last
        /// page asks for confirmation instead of checking a selection when sending is deferred.
        /// </summary>
        private bool Validate()
        {
            if (mTabControl.SelectedTab == tabPage1)
            {
                if (!reportsDestinationEntitiesControl1.Validate())
                {
                    return false;
                }
            }
            else if (mTabControl.SelectedTab == tabPage2)
            {
                if (null == GetSelectedCOE())
                {
                    MessageBox.Show(this, Resources.MustSelectCatchOnEntryRegistry,
                        Resources.AppName, MessageBoxButtons.OK,
                        MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return false;
                }
            }
            else if (mTabControl.SelectedTab == tabPage3)
            {
                if (null == GetSelectedCOX())
                {
                    MessageBox.Show(this, Resources.MustSelectCatchOnExitRegistry,
                        Resources.AppName, MessageBoxButtons.OK,
                        MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return false;
                }
            }
            else if (mTabControl.SelectedTab == tabPage4)
            {
                if (this.ckDontSendReportNow.Checked)
                {
                    if (MessageBox.Show(this, Resources.ReallyDontSendRepNow, Resources.AppName,
                                MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1)
                                != DialogResult.Yes)
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        private void FillCOEOperationList()
        {
            OperationsManager.GetOperations(StockOperationType.CatchOnEntry, false, out mCOEOperations);

            // The typed foreach casts each element, so any operation of another class in the
            // returned list throws InvalidCastException here.
            foreach (CatchOnEntryOperation op in mCOEOperations)
            {
                // Columns are id, area and entry time in UTC formatted to the minute; rows are
                // appended in list order, which GetSelectedCOE depends on.
                listViewCOE.Items.Add(new ListViewItem(new string[] { op.GUIID.ToString(),
                    op.OperationData.RelevantArea.ToString(),  
                    op.OperationData.EntryLatLongTime.TimeUTC.ToString("yyyy-MM-dd HH:mm") }));
            }

        }

        private void FillCOXOperationList()
        {
            OperationsManager.GetOperations(StockOperationType.CatchOnExit, false, 
                                            out mCOXOperations);

            foreach (CatchOnExitOperation op in mCOXOperations)
            {
                listViewCOX.Items.Add(new ListViewItem(new string[] { op.GUIID.ToString(),
                    op.OperationData.RelevantArea.ToString(), 
                    op.OperationData.ExitLatLongTime.TimeUTC.ToString("yyyy-MM-dd HH:mm") }));
            }
        }

        private CatchOnEntryOperation GetSelectedCOE()
        {
            // The list allows one selection, so zero selected rows is the case that yields null
            // here.
            if (1 != listViewCOE.SelectedIndices.Count)
            {
                return null;
            }

            // Relies on the rows matching mCOEOperations index for index.
            return(CatchOnEntryOperation)mCOEOperations[listViewCOE.SelectedIndices[0]];
        }

        private CatchOnExitOperation GetSelectedCOX()
        {
            if (1 != listViewCOX.SelectedIndices.Count)
            {
                return null;
            }

            // Same index mapping as GetSelectedCOE, against mCOXOperations.
            return(CatchOnExitOperation)mCOXOperations[listViewCOX.SelectedIndices[0]];
        }

        protected override void Next()
        {
            if (!this.Validate())
            {
                return;
            }

            base.Next();
        }

        protected override void Finish()
        {
            if (!this.Validate())
            {
                return;
            }

            // An existing operation keeps its state and only has its data fields replaced; a new
            // one starts as Finished.
            if (mOperation == null)
            {
                mOperation = new AreaCrossingOperation();
                mOperation.OperationData = new AreaCrossingReport();
                mOperation.StateEnum = StockOperationStateEnum.Finished;
            }

            // Area and target species come from the entry operation; only the exit position and
            // time come from the exit operation.
            mOperation.OperationData.AreaEntryLatLongTime = GetSelectedCOE().OperationData.EntryLatLongTime;
            mOperation.OperationData.AreaExitLatLongTime = GetSelectedCOX().OperationData.ExitLatLongTime;
            mOperation.OperationData.RelevantArea = GetSelectedCOE().OperationData.RelevantArea;
            mOperation.OperationData.TargetSpecieType = GetSelectedCOE().OperationData.TargetSpecieType;
            mOperation.OperationData.ReportDestinationEntities = 
                this.reportsDestinationEntitiesControl1.SelectedDestinationEntities;

            if (!ckDontPreview.Checked)
            {
                // The last argument passes the current defer choice into the preview so it starts
                // from what the user ticked.
                OperationConfirmationForm f = new OperationConfirmationForm(true, mOperation.OperationData,
                                                true, ckDontSendReportNow.Checked);
                DialogResult res = f.ShowDialog();

                if (DialogResult.OK != res)
                {
                    // Closing the preview without OK leaves the wizard open, while the report
                    // fields written above stay on mOperation.
                    return;
                }

                // The preview's send choice overrides the checkbox, and SendReportNow reads that
                // checkbox.
                ckDontSendReportNow.Checked = !f.SendReport;
            }

            base.Finish();
        }
    }
}
