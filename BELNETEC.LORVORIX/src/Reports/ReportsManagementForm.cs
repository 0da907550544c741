/*
 * Shows the reports stored for one trip in a list view and lets the user preview, print, delete,
 * resend or export them. Load starts the report and gear managers, sets the title, subscribes to
 * delivery-state changes and fills the list. Row i of the list view is always built from
 * mReports[i], so every handler turns a selected row index straight into a report. Delete and
 * resend run a chain of checks and confirmations, call ReportsManager and then rebuild the list.
 * The delivery-state subscription is removed in FormClosing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using BELNETEC.LORVORIX.Model.Reports;
using BELNETEC.LORVORIX.Protocol.Model;
using BELNETEC.LORVORIX.PrintReports;
using BELNETEC.LORVORIX.Operations;
using BELNETEC.LORVORIX.Properties;
using BELNETEC.LORVORIX.Protocol.Model.Base;
using BELNETEC.LORVORIX.Business;
using BELNETEC.LORVORIX.Operations.UIControls;
using BELNETEC.LORVORIX.Model;
using BELNETEC.LORVORIX.Communications;
using BELNETEC.Utilities;
using System.Drawing;
using GALBEVIK.LORVORIX.Protocol.Messages;

namespace BELNETEC.LORVORIX.Reports
{
    public class ReportsManagementForm : Form
    {
        /// <summary>
        /// Reports for mTrip, in the order GetReports returned them. The list is reloaded on every
        /// refresh so its indices keep matching the rebuilt rows.
        /// </summary>
        List<ReportDBData> mReports;

        /// <summary>
        /// Lets a refresh be queued with BeginInvoke from the delivery-state event handler.
        /// </summary>
        private delegate void FillListDelegate();

        /// <summary>
        /// Created in Load, before the event subscription, so the handler never queues a null
        /// delegate.
        /// </summary>
        private FillListDelegate mFilListDelegate;

        /// <summary>
        /// The trip whose reports are listed. Comparing its ID with TripManager.CurrentTripID picks
        /// the window title and decides whether deletion is allowed.
        /// </summary>
        private Trip mTrip;

        private IContainer components = null;
        private ToolStrip toolStrip1;
        private TestProject.GradientPanel gradientPanel1;
        private Button buttonOk;
        private Label label1;
        private ListView listViewReports;
        private ToolStripButton deleteStripButton;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private ColumnHeader columnHeader5;
        private LinkLabel linkOperationsManagement;
        private ColumnHeader columnHeader2;
        private ToolStripButton toolStripPrint;
        private ToolStripButton toolStripButtonPreview;
        private ColumnHeader columnHeader6;
        private ColumnHeader columnHeader7;
        private ToolStripButton resendReportStripButton;
        private LinkLabel linkLabel1;
        private ToolStripDropDownButton exportReporttoolStripDropDownButton;
        private ToolStripMenuItem exportarRelatóriosParaPDFToolStripMenuItem;
        private ToolStripMenuItem exportarTodosRelatóriosParaOCCIToolStripMenuItem;
        private ToolStripMenuItem exportarTodosOsRelatóriosSemConfirmaçãoParaOCCIToolStripMenuItem;

        /// <summary>
        /// The trip is stored before Load runs, because Load and every handler read it. The item
        /// wired to exportarTodosRelatóriosParaOCCIToolStripMenuItem_Click is hidden here, leaving
        /// the other two drop-down entries visible.
        /// </summary>
        public ReportsManagementForm(Trip trip)
        {
            this.InitializeComponent();

            mTrip = trip;

            this.exportarTodosRelatóriosParaOCCIToolStripMenuItem.Visible = false;
        }

        /// <summary>
        /// A manager that fails to start does not stop loading. An exception goes to
        /// MainForm.HandleException, and a false result from FishingGearManager only shows an error
        /// box. The title, the subscription and the first fill still happen.
        /// </summary>
        private void ReportsManagementForm_Load(object sender, EventArgs e)
        {
            try
            {
                ReportsManager.Initialize();

                if (!FishingGearManager.Initialize())
                {
                    MessageBox.Show(this, Resources.ErrorStartingFishingGearManager,
                        Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                }
            }
            catch (Exception exc)
            {
                MainForm.HandleException(null, exc);
            }

            // An ended trip is titled with TripN. The current trip is titled with CurrentTripN.
            if (mTrip.ID != TripManager.CurrentTripID)
            {
                Text = Resources.SentReports + " - " + string.Format(Resources.TripN, mTrip.ID);
            }
            else
            {
                Text = Resources.SentReports + " - " + string.Format(Resources.CurrentTripN, mTrip.ID.ToString());
            }

            mFilListDelegate = new FillListDelegate(FillReportsList);

            // This form now receives every delivery-state change until FormClosing unsubscribes
            // it.
            ReportsManager.ReportDeliveryStateChanged += new ReportsManager.ReportDeliveryStateChangedEvent(ReportsManager_ReportDeliveryStateChanged);

            FillReportsList();
        }

        /// <summary>
        /// Clears and rebuilds every row from a fresh GetReports call. Each row holds seven strings
        /// in the same order as the columns added in InitializeComponent: GUI number, creation date
        /// and time, report type, data status, operation numbers, delivery text and reason.
        /// </summary>
        private void FillReportsList()
        {
            listViewReports.Items.Clear();

            try
            {
                // On failure the error is logged and reported, and the loop below then runs over
                // whatever mReports holds.
                ReportsManager.GetReports(mTrip, out mReports);
            }
            catch (Exception exc)
            {
                Logger.WriteError(exc);

                MessageBox.Show(this, Resources.ErrorGettingReportsList,
                    Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }

            foreach (ReportDBData reportDBData in mReports)
            {
                string dataType;

                // Only Data, Correction and Corrected get their own text. Any other data
                // type is shown as deleted.
                if (reportDBData.DataTypeEnum == ReportDataTypeEnum.Data)
                {
                    // Plain data rows show NotUpdatedData when the stored data is flagged invalid,
                    // and OK otherwise.
                    if (reportDBData.DataIsInvalid)
                    {
                        dataType = Resources.NotUpdatedData;
                    }
                    else
                    {
                        dataType = Resources.OK;
                    }
                }
                else if (reportDBData.DataTypeEnum == ReportDataTypeEnum.Correction)
                {
                    // A correction row names the GUI number of the report it corrects. A corrected
                    // row names the GUI number of the report that corrected it.
                    dataType = string.Format(Resources.OKCorrectRepNo, ReportsManager.GetReportGUIID(reportDBData.OriginalReportID));
                }
                else if (reportDBData.DataTypeEnum == ReportDataTypeEnum.Corrected)
                {
                    dataType = string.Format(Resources.CorrectedByRepNo, ReportsManager.GetCorrectionReportGUIID(reportDBData.ID));
                }
                else
                {
                    dataType = Resources.Deleted;
                }

                string operationsGUIID = string.Empty;

                // The operations linked to the report are joined with a leading space each. For
                // example, operations 3 and 7 give " Nº3 Nº7". A null or empty result leaves the
                // column empty.
                List<int> operationGUIIDs = OperationsManager.GetReportOperationsGUIIDs(reportDBData.ID);
                if (operationGUIIDs != null && operationGUIIDs.Count > 0)
                {
                    foreach (int operationGUIID in operationGUIIDs)
                    {
                        operationsGUIID += " Nº" + operationGUIID.ToString();
                    }
                }

                string correctionReason = string.Empty;
                // A null or empty reason leaves the column empty. Deleted and Corrected rows
                // prefix the reason with their label, and any other type shows the raw text.
                if (!string.IsNullOrEmpty(reportDBData.ReasonToCorrectOrDelete))
                {
                    if (reportDBData.DataTypeEnum == ReportDataTypeEnum.Deleted)
                    {
                        correctionReason = Resources.DeleteReason + ": " + reportDBData.ReasonToCorrectOrDelete;
                    }
                    else if (reportDBData.DataTypeEnum == ReportDataTypeEnum.Corrected)
                    {
                        correctionReason = Resources.CorrectReason + ": " + reportDBData.ReasonToCorrectOrDelete;
                    }
                    else
                    {
                        correctionReason = reportDBData.ReasonToCorrectOrDelete;
                    }
                }

                ListViewItem item = new ListViewItem(new string[]
                {
                    reportDBData.GUIID.ToString(),
                    reportDBData.CreationDateTimeUTC.ToShortDateString() + " " + reportDBData.CreationDateTimeUTC.ToShortTimeString(),
                    reportDBData.Report.TypeAsString,
                    dataType,
                    operationsGUIID,
                    reportDBData.DeliveredAsString,
                    correctionReason
                });

                listViewReports.Items.Add(item);
            }

            // Scrolls to the last row. The check avoids indexing an empty list.
            if (listViewReports.Items.Count > 0)
            {
                listViewReports.EnsureVisible(listViewReports.Items.Count - 1);
            }
        }

        /// <summary>
        /// Returns null unless exactly one row is selected, so a multi-selection counts as no
        /// selection for preview, print, delete and resend.
        /// </summary>
        private ReportDBData GetSelected()
        {
            if (listViewReports.SelectedIndices.Count != 1)
            {
                return null;
            }

            return mReports[listViewReports.SelectedIndices[0]];
        }

        /// <summary>
        /// True when GetOperationsFromLastDEP yields at least one operation of the given type. A
        /// null list counts as none.
        /// </summary>
        private static bool HasValidOperation(StockOperationType operationType)
        {
            List<StockOperation> operations;
            OperationsManager.GetOperationsFromLastDEP(operationType, false, out operations);

            return operations != null && operations.Count > 0;
        }

        /// <summary>
        /// The event may be raised off the UI thread. BeginInvoke queues FillReportsList on the
        /// form's thread and returns without waiting.
        /// </summary>
        void ReportsManager_ReportDeliveryStateChanged(ReportDBData report, CCIReportResponseMessage message)
        {
            BeginInvoke(mFilListDelegate);
        }

        /// <summary>
        /// Checks run in this order: current trip, single selection, inspection permission, not
        /// already deleted or corrected, return-to-port in port, confirmation, reason dialog. Any
        /// refusal or cancel returns with nothing changed.
        /// </summary>
        private void deleteStripButton_Click(object sender, EventArgs e)
        {
            // Reports of an ended trip cannot be deleted. The check comes first, before a
            // selection is even required.
            if (mTrip.ID != TripManager.CurrentTripID)
            {
                MessageBox.Show(Resources.EndedTripCannotDeleteRep,
                    Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return;
            }

            ReportDBData report = GetSelected();
            if (report == null)
            {
                MessageBox.Show(Resources.MustSelectReport,
                    Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return;
            }

            // Inspection reports can only be deleted by a logged-in inspector.
            if(report.Report.Type == ReportTypeEnum.Inspection && !UserManager.IsLoggedUserInspector)
            {
                MessageBox.Show(Resources.NoPermissionsToDeleteReport,
                    Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return;
            }

            if (report.DataTypeEnum == ReportDataTypeEnum.Deleted)
            {
                MessageBox.Show(Resources.ReportDeletedCannotDelete,
                    Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return;
            }
            else if (report.DataTypeEnum == ReportDataTypeEnum.Corrected)
            {
                MessageBox.Show(Resources.ReportCorrectedCannotDelete,
                    Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return;
            }

            // After a ReturnToPort operation while in port, deleting needs an explicit Yes. No and Cancel
            // both abort.
            if (HasValidOperation(StockOperationType.ReturnToPort))
            {
                if (NavigationManager.Instance.IsOnPort)
                {
                    DialogResult result = MessageBox.Show(Resources.CannotCorrectAfterRTP,
                        Resources.AppName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2);

                    if (result != DialogResult.Yes)
                    {
                        return;
                    }
                }
            }

            // An expired correction period does not block deletion. It only changes the prompt to
            // a warning, and Yes still goes ahead.
            if (report.PeriodToCorrectReportExpired)
            {
                if (MessageBox.Show(Resources.TimeToEditReportExpired,
                    Resources.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                {
                    return;
                }
            }
            else
            {
                if (MessageBox.Show(Resources.RemoveSelectedReport,
                    Resources.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                {
                    return;
                }
            }

            // Cancelling the reason dialog aborts the delete even after the user confirmed it.
            ReportCorrectionOrDeleteReasonForm correctionReasonForm = new ReportCorrectionOrDeleteReasonForm(true,
                Resources.ReasonToDeleteReport + "\r\n" + Resources.FieldNotRequired, Resources.ReasonToDeleteReport1);

            if (correctionReasonForm.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // A failed delete is reported through HandleException. The list is refreshed either
            // way, so it shows whatever state was actually stored.
            try
            {
                ReportsManager.DeleteReport(report, correctionReasonForm.Reason);
            }
            catch (Exception exc)
            {
                MainForm.HandleException(Resources.ErrorDeletingReport, exc);
            }

            FillReportsList();
        }

        /// <summary>
        /// Opens the same view window as Preview. The only difference is that the last constructor
        /// argument is true here and false there. The window is modeless, so several can stay open.
        /// </summary>
        private void toolStripPrint_Click(object sender, EventArgs e)
        {
            ReportDBData report = GetSelected();
            if (report == null)
            {
                MessageBox.Show(Resources.MustSelectReport,
                    Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return;
            }

            try
            {
                ViewAndPrintReportsForm viewAndPrintReportsForm = new ViewAndPrintReportsForm(report.Report, true, false, true);
                viewAndPrintReportsForm.Show();
            }
            catch (Exception exc)
            {
                MainForm.HandleException(Resources.ErrorInitRepPrintWindow, exc);
            }
        }

        private void toolStripButtonPreview_Click(object sender, EventArgs e)
        {
            ReportDBData report = GetSelected();
            if (report == null)
            {
                MessageBox.Show(Resources.MustSelectReport,
                    Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return;
            }

            try
            {
                ViewAndPrintReportsForm viewAndPrintReportsForm = new ViewAndPrintReportsForm(report.Report, true, false, false);
                viewAndPrintReportsForm.Show();
            }
            catch (Exception exc)
            {
                MainForm.HandleException(Resources.ErrorInitRepViewWindow, exc);
            }
        }

        /// <summary>
        /// Double-clicking a row acts like the Preview button.
        /// </summary>
        private void listViewReports_DoubleClick(object sender, EventArgs e)
        {
            toolStripButtonPreview_Click(sender, e);
        }

        /// <summary>
        /// This form is hidden and closed before the operations form opens modally over
        /// MainForm.Instance, so the two windows are not shown together.
        /// </summary>
        private void linkOperationsManagement_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            Visible = false;
            Close();

            new OperationsManagementForm(mTrip).ShowDialog(MainForm.Instance);
        }

        /// <summary>
        /// The designer also sets DialogResult.OK on this button, so a modal caller sees OK.
        /// </summary>
        private void buttonOk_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Only reports in the TransmitionErros or TimeoutReached state can be resent. The other
        /// known states get a message, and any unknown state throws.
        /// </summary>
        private void resendReportStripButton_Click(object sender, EventArgs e)
        {
            ReportDBData report = GetSelected();
            if (report == null)
            {
                MessageBox.Show(Resources.MustSelectReport,
                    Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return;
            }

            // Unlike delete, resend works for any trip. It still requires an inspector for
            // inspection reports.
            if (report.Report.Type == ReportTypeEnum.Inspection && !UserManager.IsLoggedUserInspector)
            {
                MessageBox.Show(Resources.NoPermissionsToResendReport,
                    Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return;
            }

            if (report.DataTypeEnum == ReportDataTypeEnum.Deleted)
            {
                MessageBox.Show(Resources.ReportDeletedCannotResend,
                    Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return;
            }

            if (report.DeliveryStateEnum == ReportDeliveryStateEnum.Confirmed)
            {
                MessageBox.Show(Resources.RepDeliveryConfirmedCannotResend,
                    Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return;
            }
            else if (report.DeliveryStateEnum == ReportDeliveryStateEnum.ConfirmedWithErrors)
            {
                MessageBox.Show(Resources.ReportWithErrorsCannotResend,
                    Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return;
            }
            else if (report.DeliveryStateEnum == ReportDeliveryStateEnum.WaitingForConfirmation)
            {
                MessageBox.Show(Resources.TimeToWaitForRepConfNotExpiredCannotResend,
                    Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return;
            }
            else if ((report.DeliveryStateEnum != ReportDeliveryStateEnum.TransmitionErros &&
                report.DeliveryStateEnum != ReportDeliveryStateEnum.TimeoutReached))
            {
                throw new ApplicationException("Unexpected report.DeliveryStateEnum");
            }

            // An expired period only asks for confirmation. A report still inside the period is
            // resent with no prompt.
            if (report.PeriodToCorrectReportExpired)
            {
                if (MessageBox.Show(Resources.TimeToResendReportExpired,
                    Resources.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                {
                    return;
                }
            }

            try
            {
                // The list is refreshed as soon as the resend succeeds.
                ReportsManager.ResendReport(report);

                FillReportsList();
            }
            catch (CommunicationsManager.CommunicationsManagerException exc)
                when (exc.InnerException is CommunicationsManager.CommunicationsManagerResendOfNotSentMessageException)
            {
                MessageBox.Show(Resources.ReportNotSentToCommLogic,
                    Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception exc)
            {
                // Any other failure is rethrown wrapped with ErrorSendingReport, which skips the
                // final refresh and leaves the click handler.
                throw new Exception(Resources.ErrorSendingReport, exc);
            }

            FillReportsList();
        }

        /// <summary>
        /// Removes this form from the event. Removing a new delegate instance works because
        /// delegates compare equal by target and method, and it stops closed forms from queuing
        /// refreshes.
        /// </summary>
        private void ReportsManagementForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            ReportsManager.ReportDeliveryStateChanged -= new ReportsManager.ReportDeliveryStateChangedEvent(ReportsManager_ReportDeliveryStateChanged);
        }

        /// <summary>
        /// Unlike the single-report actions, this export works on any number of selected rows. It
        /// passes true as the last ExportReportsForm argument, while both other exports pass false.
        /// </summary>
        private void exportReportStripButton_Click(object sender, EventArgs e)
        {
            if (listViewReports.SelectedIndices.Count == 0)
            {
                MessageBox.Show(Resources.MustSelectAtLastOneReport,
                    Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return;
            }

            // The prompt shows how many rows are selected. Both No and Cancel abort.
            if (MessageBox.Show((string.Format(Resources.ReportsWillBeExportedToPDF, listViewReports.SelectedIndices.Count.ToString())),
                Resources.AppName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning) != DialogResult.Yes)
            {
                return;
            }

            FolderBrowserDialog folderDlg = new FolderBrowserDialog();
            folderDlg.Description = Resources.FolderToExportReports;

            if (folderDlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            List<ReportDBData> reportDBDataList = new List<ReportDBData>();

            // Each selected row index maps straight into mReports, because the rows were built in
            // the same order.
            foreach (int index in listViewReports.SelectedIndices)
            {
                reportDBDataList.Add(mReports[index]);
            }

            string folder = folderDlg.SelectedPath;

            // Opens modally with this form as owner. The export gets the trip ID and the chosen
            // folder.
            ExportReportsForm.ShowDialog(this, reportDBDataList, mTrip.ID, folder, true);
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The outbox window is modeless and gets this form passed to its constructor.
            OutboxMessagesForm outboxMessagesForm = new OutboxMessagesForm(this);

            outboxMessagesForm.Show();
        }

        private void exportarTodosRelatóriosParaOCCIToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Checks for null as well as empty, so the message also covers a list that was never
            // loaded.
            if(mReports == null || mReports.Count == 0)
            {
                MessageBox.Show("Ainda sem relatórios enviados",
                    Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return;
            }

            // Exports every report of the trip regardless of state, using a list separate from
            // mReports.
            List<ReportDBData> reportDBDataList = new List<ReportDBData>(mReports);

            FolderBrowserDialog folderDlg = new FolderBrowserDialog();
            folderDlg.Description = Resources.FolderToExportReports;

            if (folderDlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            string folder = folderDlg.SelectedPath;

            ExportReportsForm.ShowDialog(this, reportDBDataList, mTrip.ID, folder, false);
        }

        private void exportarTodosOsRelatóriosSemConfirmaçãoParaOCCIToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (mReports == null || mReports.Count == 0)
            {
                MessageBox.Show("Ainda sem relatórios enviados",
                    Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return;
            }

            // Unconfirmed means any state except Confirmed and ConfirmedWithErrors. This includes
            // reports that are still waiting for confirmation.
            List<ReportDBData> reportDBDataList = mReports.FindAll(x => x.DeliveryStateEnum != ReportDeliveryStateEnum.Confirmed &&
                x.DeliveryStateEnum != ReportDeliveryStateEnum.ConfirmedWithErrors);

            // Nothing to export once every report is Confirmed or ConfirmedWithErrors. The user is
            // told so before any folder dialog opens.
            if(reportDBDataList.Count == 0)
            {
                MessageBox.Show("Não existem relatórios sem confirmação de entrega",
                    Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);

                return;
            }

            FolderBrowserDialog folderDlg = new FolderBrowserDialog();
            folderDlg.Description = Resources.FolderToExportReports;

            if (folderDlg.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            string folder = folderDlg.SelectedPath;

            // Sends the same false flag as the all-reports export, but only the filtered subset.
            ExportReportsForm.ShowDialog(this, reportDBDataList, mTrip.ID, folder, false);
        }

        /// <summary>
        /// Disposes the designer container when disposing is true, then lets Form release the
        /// window.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the controls. ApplyResources loads texts, sizes and positions from the form's
        /// resource file under each control's name. The columns are added in the order 2, 1, 3, 4,
        /// 5, 7, 6, which must match the string order in FillReportsList. Suspending and resuming
        /// layout makes the whole tree lay out once at the end.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ReportsManagementForm));
            this.toolStrip1 = new ToolStrip();
            this.toolStripButtonPreview = new ToolStripButton();
            this.toolStripPrint = new ToolStripButton();
            this.deleteStripButton = new ToolStripButton();
            this.resendReportStripButton = new ToolStripButton();
            this.exportReporttoolStripDropDownButton = new ToolStripDropDownButton();
            this.exportarRelatóriosParaPDFToolStripMenuItem = new ToolStripMenuItem();
            this.exportarTodosRelatóriosParaOCCIToolStripMenuItem = new ToolStripMenuItem();
            this.exportarTodosOsRelatóriosSemConfirmaçãoParaOCCIToolStripMenuItem = new ToolStripMenuItem();
            this.gradientPanel1 = new TestProject.GradientPanel();
            this.linkLabel1 = new LinkLabel();
            this.buttonOk = new Button();
            this.listViewReports = new ListView();
            this.columnHeader2 = new ColumnHeader();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader3 = new ColumnHeader();
            this.columnHeader4 = new ColumnHeader();
            this.columnHeader5 = new ColumnHeader();
            this.columnHeader7 = new ColumnHeader();
            this.columnHeader6 = new ColumnHeader();
            this.label1 = new Label();
            this.linkOperationsManagement = new LinkLabel();
            this.toolStrip1.SuspendLayout();
            this.gradientPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
                this.toolStripButtonPreview,
                this.toolStripPrint,
                this.deleteStripButton,
                this.resendReportStripButton,
                this.exportReporttoolStripDropDownButton});
            this.toolStrip1.Name = "toolStrip1";
            // 
            // toolStripButtonPreview
            // 
            this.toolStripButtonPreview.Image = Resources.document_view;
            resources.ApplyResources(this.toolStripButtonPreview, "toolStripButtonPreview");
            this.toolStripButtonPreview.Name = "toolStripButtonPreview";
            this.toolStripButtonPreview.Padding = new Padding(8);
            this.toolStripButtonPreview.Click += new EventHandler(this.toolStripButtonPreview_Click);
            // 
            // toolStripPrint
            // 
            this.toolStripPrint.Image = Resources.printer2;
            resources.ApplyResources(this.toolStripPrint, "toolStripPrint");
            this.toolStripPrint.Name = "toolStripPrint";
            this.toolStripPrint.Click += new EventHandler(this.toolStripPrint_Click);
            // 
            // deleteStripButton
            // 
            this.deleteStripButton.Image = Resources.delete21;
            resources.ApplyResources(this.deleteStripButton, "deleteStripButton");
            this.deleteStripButton.Name = "deleteStripButton";
            this.deleteStripButton.Padding = new Padding(8);
            this.deleteStripButton.Click += new EventHandler(this.deleteStripButton_Click);
            // 
            // resendReportStripButton
            // 
            this.resendReportStripButton.Image = Resources.mail_forward;
            resources.ApplyResources(this.resendReportStripButton, "resendReportStripButton");
            this.resendReportStripButton.Name = "resendReportStripButton";
            this.resendReportStripButton.Padding = new Padding(8);
            this.resendReportStripButton.Click += new EventHandler(this.resendReportStripButton_Click);
            // 
            // exportReporttoolStripDropDownButton
            // 
            this.exportReporttoolStripDropDownButton.DropDownItems.AddRange(new ToolStripItem[] {
                this.exportarRelatóriosParaPDFToolStripMenuItem,
                this.exportarTodosRelatóriosParaOCCIToolStripMenuItem,
                this.exportarTodosOsRelatóriosSemConfirmaçãoParaOCCIToolStripMenuItem});
            this.exportReporttoolStripDropDownButton.Image = Resources.elements_selection;
            resources.ApplyResources(this.exportReporttoolStripDropDownButton, "exportReporttoolStripDropDownButton");
            this.exportReporttoolStripDropDownButton.Name = "exportReporttoolStripDropDownButton";
            // 
            // exportarRelatóriosParaPDFToolStripMenuItem
            // 
            this.exportarRelatóriosParaPDFToolStripMenuItem.Name = "exportarRelatóriosParaPDFToolStripMenuItem";
            resources.ApplyResources(this.exportarRelatóriosParaPDFToolStripMenuItem, "exportarRelatóriosParaPDFToolStripMenuItem");
            this.exportarRelatóriosParaPDFToolStripMenuItem.Click += new EventHandler(this.exportReportStripButton_Click);
            // 
            // exportarTodosRelatóriosParaOCCIToolStripMenuItem
            // 
            this.exportarTodosRelatóriosParaOCCIToolStripMenuItem.Name = "exportarTodosRelatóriosParaOCCIToolStripMenuItem";
            resources.ApplyResources(this.exportarTodosRelatóriosParaOCCIToolStripMenuItem, "exportarTodosRelatóriosParaOCCIToolStripMenuItem");
            this.exportarTodosRelatóriosParaOCCIToolStripMenuItem.Click += new EventHandler(this.exportarTodosRelatóriosParaOCCIToolStripMenuItem_Click);
            // 
            // exportarTodosOsRelatóriosSemConfirmaçãoParaOCCIToolStripMenuItem
            // 
            this.exportarTodosOsRelatóriosSemConfirmaçãoParaOCCIToolStripMenuItem.Name = "exportarTodosOsRelatóriosSemConfirmaçãoParaOCCIToolStripMenuItem";
            resources.ApplyResources(this.exportarTodosOsRelatóriosSemConfirmaçãoParaOCCIToolStripMenuItem, "exportarTodosOsRelatóriosSemConfirmaçãoParaOCCIToolStripMenuItem");
            this.exportarTodosOsRelatóriosSemConfirmaçãoParaOCCIToolStripMenuItem.Click += new EventHandler(this.exportarTodosOsRelatóriosSemConfirmaçãoParaOCCIToolStripMenuItem_Click);
            // 
            // gradientPanel1
            // 
            this.gradientPanel1.Controls.Add(this.linkLabel1);
            this.gradientPanel1.Controls.Add(this.buttonOk);
            this.gradientPanel1.Controls.Add(this.listViewReports);
            this.gradientPanel1.Controls.Add(this.label1);
            this.gradientPanel1.Controls.Add(this.linkOperationsManagement);
            resources.ApplyResources(this.gradientPanel1, "gradientPanel1");
            this.gradientPanel1.Name = "gradientPanel1";
            // 
            // linkLabel1
            // 
            resources.ApplyResources(this.linkLabel1, "linkLabel1");
            this.linkLabel1.BackColor = Color.Transparent;
            this.linkLabel1.LinkColor = Color.Blue;
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.TabStop = true;
            this.linkLabel1.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // buttonOk
            // 
            resources.ApplyResources(this.buttonOk, "buttonOk");
            this.buttonOk.BackColor = Color.Transparent;
            this.buttonOk.DialogResult = DialogResult.OK;
            this.buttonOk.Image = Resources.check2;
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.UseVisualStyleBackColor = false;
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            // 
            // listViewReports
            // 
            this.listViewReports.Activation = ItemActivation.OneClick;
            this.listViewReports.AllowColumnReorder = true;
            resources.ApplyResources(this.listViewReports, "listViewReports");
            this.listViewReports.Columns.AddRange(new ColumnHeader[] {
                this.columnHeader2,
                this.columnHeader1,
                this.columnHeader3,
                this.columnHeader4,
                this.columnHeader5,
                this.columnHeader7,
                this.columnHeader6});
            this.listViewReports.FullRowSelect = true;
            this.listViewReports.GridLines = true;
            this.listViewReports.HideSelection = false;
            this.listViewReports.Name = "listViewReports";
            this.listViewReports.ShowGroups = false;
            this.listViewReports.UseCompatibleStateImageBehavior = false;
            this.listViewReports.View = View.Details;
            this.listViewReports.DoubleClick += new EventHandler(this.listViewReports_DoubleClick);
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // columnHeader1
            // 
            resources.ApplyResources(this.columnHeader1, "columnHeader1");
            // 
            // columnHeader3
            // 
            resources.ApplyResources(this.columnHeader3, "columnHeader3");
            // 
            // columnHeader4
            // 
            resources.ApplyResources(this.columnHeader4, "columnHeader4");
            // 
            // columnHeader5
            // 
            resources.ApplyResources(this.columnHeader5, "columnHeader5");
            // 
            // columnHeader7
            // 
            resources.ApplyResources(this.columnHeader7, "columnHeader7");
            // 
            // columnHeader6
            // 
            resources.ApplyResources(this.columnHeader6, "columnHeader6");
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = Color.Transparent;
            this.label1.Name = "label1";
            // 
            // linkOperationsManagement
            // 
            resources.ApplyResources(this.linkOperationsManagement, "linkOperationsManagement");
            this.linkOperationsManagement.BackColor = Color.Transparent;
            this.linkOperationsManagement.LinkColor = Color.Blue;
            this.linkOperationsManagement.Name = "linkOperationsManagement";
            this.linkOperationsManagement.TabStop = true;
            this.linkOperationsManagement.LinkClicked += new LinkLabelLinkClickedEventHandler(this.linkOperationsManagement_LinkClicked);
            // 
            // ReportsManagementForm
            // 
            this.AutoScaleMode = AutoScaleMode.Inherit;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.gradientPanel1);
            this.Controls.Add(this.toolStrip1);
            this.Name = "ReportsManagementForm";
            this.FormClosing += new FormClosingEventHandler(this.ReportsManagementForm_FormClosing);
            this.Load += new EventHandler(this.ReportsManagementForm_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.gradientPanel1.ResumeLayout(false);
            this.gradientPanel1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
