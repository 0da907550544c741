/*
 * Builds or updates a trans-zonal fishing operation by pairing one catch-on-entry and one
 * catch-on-exit stock operation with the report's destination entities. On load it fills two list
 * views from OperationsManager, and when an operation was passed in it shows that operation's
 * destinations and locks their control. Next and Finish both call Validate, which checks only the
 * tab currently shown. Finish copies the selected entries' report data into the operation, can
 * show a confirmation preview, and then hands over to the base wizard; callers read Operation and
 * SendReportNow afterwards.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using BELNETEC.LORVORIX.Model;
using BELNETEC.LORVORIX.Business;
using BELNETEC.LORVORIX.Operations;
using BELNETEC.LORVORIX.Protocol.Model;


namespace BELNETEC.LORVORIX.Reports
{
	public class TransZonalFishingOperationWizardForm : BELNETEC.LORVORIX.UIControls.GenericWizardForm
    {
        private TransZonalFishingOperation mOperation;
        /// <summary>
        /// Filled by FillCOEOperationList in the same order as the list view rows, so a selected
        /// row index is also an index into this list.
        /// </summary>
        private List<StockOperation> mCOEOperations;
        /// <summary>
        /// Same row-to-index pairing as the entry list, but for catch-on-exit operations shown in
        /// listViewCOX.
        /// </summary>
        private List<StockOperation> mCOXOperations;

        private IContainer components;
        private TabPage tabPage4;
        private UIControls.GenericWizPage genericWizPage4;
        private TabPage tabPage3;
        private UIControls.GenericWizPage genericWizPage3;
        private LinkLabel linkRemoveSpecie;
        private BELNETEC.LORVORIX.UIControls.ReportsDestinationEntitiesControl reportsDestinationEntitiesControl1;
        private Label label2;
        private ListView listViewCOE;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader5;
        private ColumnHeader columnHeader6;
        private Label label3;
        private ListView listViewCOX;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private Label label1;
        private CheckBox ckDontPreview;
        private CheckBox ckDontSendReportNow;

        public TransZonalFishingOperation Operation
        {
            get { return this.mOperation;  }
        }

        /// <summary>
        /// Inverse of the checkbox; because Finish may overwrite that checkbox with the preview
        /// dialog's answer, read this after the wizard closes.
        /// </summary>
        public Boolean SendReportNow
        {
            get { return !this.ckDontSendReportNow.Checked; }
        }

        /// <summary>
        /// Leaves mOperation null, so Finish creates a new operation.
        /// </summary>
        public TransZonalFishingOperationWizardForm()
		{
			InitializeComponent();
		}

        /// <summary>
        /// The given operation is the one Finish fills in; it is not replaced.
        /// </summary>
        public TransZonalFishingOperationWizardForm(TransZonalFishingOperation operation)
        {
            InitializeComponent();
            this.mOperation = operation;
        }

        private void TransZonalFishingOperationWizardForm_Load(object sender, EventArgs e)
        {
            // Hides the base wizard's advance-mode button for this wizard.
            this.buttonAdvanceMode.Visible = false;

            FillCOEOperationList();
            FillCOXOperationList();

            // An existing operation keeps its stored destinations; disabling the control stops
            // them being changed.
            if (this.mOperation != null)
            {
                this.reportsDestinationEntitiesControl1.SelectedDestinationEntities = this.mOperation.OperationData.ReportDestinationEntities;
                this.reportsDestinationEntitiesControl1.Enabled = false;
            }
        }

        /// <summary>
        /// Each page's check runs only while that page is selected, so a page is checked when Next
        /// is pressed on it and the last page is checked by Finish.
        /// </summary>
        private Boolean Validate()
        {
            if (this.mTabControl.SelectedTab == this.tabPage1 && !this.reportsDestinationEntitiesControl1.Validate())
            {
                return false;
            }
            if (this.mTabControl.SelectedTab == this.tabPage2 && this.GetSelectedCOE() == null)
            {
                MessageBox.Show(this,
                                Properties.Resources.MustSelectCatchOnEntryRegistry,
                                Properties.Resources.AppName,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation,
                                MessageBoxDefaultButton.Button1);
                return false;
            }
            if (this.mTabControl.SelectedTab == this.tabPage3 && this.GetSelectedCOX() == null)
            {
                MessageBox.Show(this,
                                Properties.Resources.MustSelectCatchOnExitRegistry,
                                Properties.Resources.AppName,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Exclamation,
                                MessageBoxDefaultButton.Button1);
                return false;
            }
            // On the last page an unchecked box passes; a checked box passes only if the user
            // answers Yes.
            if (this.mTabControl.SelectedTab == this.tabPage4 && this.ckDontSendReportNow.Checked)
            {
                if (MessageBox.Show(this,
                                    Properties.Resources.ReallyDontSendRepNow,
                                    Properties.Resources.AppName,
                                    MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Exclamation,
                                    MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                {
                    return false;
                }
            }
            return true;
        }

        private void FillCOEOperationList()
        {
            // The out argument replaces the whole list, so the rows added below match it one for
            // one.
            BELNETEC.LORVORIX.Business.OperationsManager.GetOperations(StockOperationType.CatchOnEntry, false, out this.mCOEOperations);

            // Each element is cast to CatchOnEntryOperation; an element of another type throws
            // InvalidCastException.
            foreach (CatchOnEntryOperation operation in this.mCOEOperations)
            {
                // Columns are id, relevant area and entry time in UTC, shown with a 24-hour clock
                // to the minute.
                ListViewItem item = new ListViewItem(new String[] {operation.GUIID.ToString(),
                                                                   operation.OperationData.RelevantArea.ToString(),
                                                                   operation.OperationData.EntryLatLongTime.TimeUTC.ToString("yyyy-MM-dd HH:mm")});

                this.listViewCOE.Items.Add(item);
            }
        }

        private void FillCOXOperationList()
        {
            OperationsManager.GetOperations(StockOperationType.CatchOnExit, false, out this.mCOXOperations);

            foreach (CatchOnExitOperation operation in this.mCOXOperations)
            {
                ListViewItem item = new ListViewItem(new String[] {operation.GUIID.ToString(),
                                                                   operation.OperationData.RelevantArea.ToString(),
                                                                   operation.OperationData.ExitLatLongTime.TimeUTC.ToString("yyyy-MM-dd HH:mm")});

                this.listViewCOX.Items.Add(item);
            }
        }

        private CatchOnEntryOperation GetSelectedCOE()
        {
            // MultiSelect is off, so the count is 0 or 1; with no selection this returns null.
            if (this.listViewCOE.SelectedIndices.Count != 1)
            {
                return null;
            }
            // Column reordering moves columns only, so the row index still matches mCOEOperations.
            return (CatchOnEntryOperation)this.mCOEOperations[this.listViewCOE.SelectedIndices[0]];
        }

        private CatchOnExitOperation GetSelectedCOX()
        {
            if (this.listViewCOX.SelectedIndices.Count != 1)
            {
                return null;
            }
            return (CatchOnExitOperation)this.mCOXOperations[this.listViewCOX.SelectedIndices[0]];
        }

        /// <summary>
        /// A failed check keeps the wizard on the current page.
        /// </summary>
        protected override void Next()
        {
            if (Validate())
            {
                base.Next();
            }
        }

        protected override void Finish()
        {
            if (!Validate())
            {
                return;
            }

            // A new operation starts as Finished. An operation passed in to the constructor
            // keeps its own state and object; only its data fields are overwritten.
            if (this.mOperation == null)
            {
                this.mOperation = new TransZonalFishingOperation();
                this.mOperation.OperationData = new TransZonalFishingReport();
                this.mOperation.StateEnum = StockOperationStateEnum.Finished;
            }

            // Stores the report data of the selected entries, not the stock operations themselves.
            this.mOperation.OperationData.CatchOnEntryReport = this.GetSelectedCOE().OperationData;
            this.mOperation.OperationData.CatchOnExitReport = this.GetSelectedCOX().OperationData;
            this.mOperation.OperationData.ReportDestinationEntities = this.reportsDestinationEntitiesControl1.SelectedDestinationEntities;

            // With preview off, the checkbox value goes straight through to SendReportNow.
            if (!this.ckDontPreview.Checked)
            {
                OperationConfirmationForm confirmationForm = new OperationConfirmationForm(true,
                                                                                           this.mOperation.OperationData,
                                                                                           true,
                                                                                           this.ckDontSendReportNow.Checked);
                // Cancelling keeps the wizard open with mOperation already filled in; a new
                // operation created above stays assigned, so the next Finish reuses it rather than
                // creating another.
                if (confirmationForm.ShowDialog() != DialogResult.OK)
                {
                    return;
                }
                // The dialog's send choice overrides the checkbox, so SendReportNow reflects the
                // final answer.
                this.ckDontSendReportNow.Checked = !confirmationForm.SendReport;
            }

            base.Finish();
        }

        /// <summary>
        /// Designer layout; tabPage1, tabPage2 and their wizard pages come from the base form, and
        /// setting each child index to 0 in reverse order leaves the tabs ordered 1 to 4. The Load
        /// handler is attached here.
        /// </summary>
        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(TransZonalFishingOperationWizardForm));
            this.tabPage4 = new TabPage();
            this.genericWizPage4 = new BELNETEC.LORVORIX.UIControls.GenericWizPage();
            this.ckDontPreview = new CheckBox();
            this.ckDontSendReportNow = new CheckBox();
            this.linkRemoveSpecie = new LinkLabel();
            this.tabPage3 = new TabPage();
            this.genericWizPage3 = new BELNETEC.LORVORIX.UIControls.GenericWizPage();
            this.listViewCOX = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader3 = new ColumnHeader();
            this.columnHeader4 = new ColumnHeader();
            this.label1 = new Label();
            this.reportsDestinationEntitiesControl1 = new BELNETEC.LORVORIX.UIControls.ReportsDestinationEntitiesControl();
            this.label2 = new Label();
            this.listViewCOE = new ListView();
            this.columnHeader2 = new ColumnHeader();
            this.columnHeader5 = new ColumnHeader();
            this.columnHeader6 = new ColumnHeader();
            this.label3 = new Label();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.genericWizPage1.SuspendLayout();
            this.genericWizPage2.SuspendLayout();
            this.mTabControl.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.genericWizPage4.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.genericWizPage3.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabPage1
            // 
            resources.ApplyResources(this.tabPage1, "tabPage1");
            // 
            // tabPage2
            // 
            resources.ApplyResources(this.tabPage2, "tabPage2");
            // 
            // genericWizPage1
            // 
            this.genericWizPage1.Controls.Add(this.label2);
            this.genericWizPage1.Controls.Add(this.reportsDestinationEntitiesControl1);
            resources.ApplyResources(this.genericWizPage1, "genericWizPage1");
            // 
            // genericWizPage2
            // 
            this.genericWizPage2.Controls.Add(this.listViewCOE);
            this.genericWizPage2.Controls.Add(this.label3);
            resources.ApplyResources(this.genericWizPage2, "genericWizPage2");
            // 
            // mTabControl
            // 
            this.mTabControl.Controls.Add(this.tabPage3);
            this.mTabControl.Controls.Add(this.tabPage4);
            resources.ApplyResources(this.mTabControl, "mTabControl");
            this.mTabControl.Controls.SetChildIndex(this.tabPage4, 0);
            this.mTabControl.Controls.SetChildIndex(this.tabPage3, 0);
            this.mTabControl.Controls.SetChildIndex(this.tabPage2, 0);
            this.mTabControl.Controls.SetChildIndex(this.tabPage1, 0);
            // 
            // tabPage4
            // 
            this.tabPage4.Controls.Add(this.genericWizPage4);
            resources.ApplyResources(this.tabPage4, "tabPage4");
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.UseVisualStyleBackColor = true;
            // 
            // genericWizPage4
            // 
            resources.ApplyResources(this.genericWizPage4, "genericWizPage4");
            this.genericWizPage4.BackColor = System.Drawing.Color.Transparent;
            this.genericWizPage4.Controls.Add(this.ckDontPreview);
            this.genericWizPage4.Controls.Add(this.ckDontSendReportNow);
            this.genericWizPage4.Controls.Add(this.linkRemoveSpecie);
            this.genericWizPage4.Name = "genericWizPage4";
            // 
            // ckDontPreview
            // 
            resources.ApplyResources(this.ckDontPreview, "ckDontPreview");
            this.ckDontPreview.BackColor = System.Drawing.Color.Transparent;
            this.ckDontPreview.Name = "ckDontPreview";
            this.ckDontPreview.UseVisualStyleBackColor = false;
            // 
            // ckDontSendReportNow
            // 
            resources.ApplyResources(this.ckDontSendReportNow, "ckDontSendReportNow");
            this.ckDontSendReportNow.Name = "ckDontSendReportNow";
            this.ckDontSendReportNow.UseVisualStyleBackColor = true;
            // 
            // linkRemoveSpecie
            // 
            resources.ApplyResources(this.linkRemoveSpecie, "linkRemoveSpecie");
            this.linkRemoveSpecie.LinkColor = System.Drawing.Color.White;
            this.linkRemoveSpecie.Name = "linkRemoveSpecie";
            this.linkRemoveSpecie.TabStop = true;
            // 
            // tabPage3
            // 
            this.tabPage3.Controls.Add(this.genericWizPage3);
            resources.ApplyResources(this.tabPage3, "tabPage3");
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.UseVisualStyleBackColor = true;
            // 
            // genericWizPage3
            // 
            resources.ApplyResources(this.genericWizPage3, "genericWizPage3");
            this.genericWizPage3.BackColor = System.Drawing.Color.Transparent;
            this.genericWizPage3.Controls.Add(this.listViewCOX);
            this.genericWizPage3.Controls.Add(this.label1);
            this.genericWizPage3.Name = "genericWizPage3";
            // 
            // listViewCOX
            // 
            this.listViewCOX.Activation = ItemActivation.OneClick;
            resources.ApplyResources(this.listViewCOX, "listViewCOX");
            this.listViewCOX.AllowColumnReorder = true;
            this.listViewCOX.Columns.AddRange(new ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader3,
            this.columnHeader4});
            this.listViewCOX.FullRowSelect = true;
            this.listViewCOX.GridLines = true;
            this.listViewCOX.HideSelection = false;
            this.listViewCOX.MultiSelect = false;
            this.listViewCOX.Name = "listViewCOX";
            this.listViewCOX.ShowGroups = false;
            this.listViewCOX.UseCompatibleStateImageBehavior = false;
            this.listViewCOX.View = View.Details;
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
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Name = "label1";
            // 
            // reportsDestinationEntitiesControl1
            // 
            resources.ApplyResources(this.reportsDestinationEntitiesControl1, "reportsDestinationEntitiesControl1");
            this.reportsDestinationEntitiesControl1.Name = "reportsDestinationEntitiesControl1";
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.Transparent;
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Name = "label2";
            // 
            // listViewCOE
            // 
            this.listViewCOE.Activation = ItemActivation.OneClick;
            this.listViewCOE.AllowColumnReorder = true;
            resources.ApplyResources(this.listViewCOE, "listViewCOE");
            this.listViewCOE.Columns.AddRange(new ColumnHeader[] {
            this.columnHeader2,
            this.columnHeader5,
            this.columnHeader6});
            this.listViewCOE.FullRowSelect = true;
            this.listViewCOE.GridLines = true;
            this.listViewCOE.HideSelection = false;
            this.listViewCOE.MultiSelect = false;
            this.listViewCOE.Name = "listViewCOE";
            this.listViewCOE.ShowGroups = false;
            this.listViewCOE.UseCompatibleStateImageBehavior = false;
            this.listViewCOE.View = View.Details;
            // 
            // columnHeader2
            // 
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            // 
            // columnHeader5
            // 
            resources.ApplyResources(this.columnHeader5, "columnHeader5");
            // 
            // columnHeader6
            // 
            resources.ApplyResources(this.columnHeader6, "columnHeader6");
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.label3.BackColor = System.Drawing.Color.Transparent;
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Name = "label3";
            // 
            // TransZonalFishingOperationWizardForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "TransZonalFishingOperationWizardForm";
            this.Load += new EventHandler(this.TransZonalFishingOperationWizardForm_Load);
            this.tabPage1.ResumeLayout(false);
            this.tabPage1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.tabPage2.PerformLayout();
            this.genericWizPage1.ResumeLayout(false);
            this.genericWizPage2.ResumeLayout(false);
            this.genericWizPage2.PerformLayout();
            this.mTabControl.ResumeLayout(false);
            this.tabPage4.ResumeLayout(false);
            this.tabPage4.PerformLayout();
            this.genericWizPage4.ResumeLayout(false);
            this.genericWizPage4.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.tabPage3.PerformLayout();
            this.genericWizPage3.ResumeLayout(false);
            this.genericWizPage3.PerformLayout();
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Disposes the container of components when disposing from code, then lets the base form
        /// release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
