/*
 * Runs a wizard that records MAR entries against a fishing operation of the current trip. On load,
 * the trip's fishing operations fill a list view in the same order as mAllOperations, so a row
 * index maps directly to its operation. Picking a row sets mOperationSelected, and validating the
 * MAR tab stores the control's entries in mMARs. Finish reads both of these, copies any referenced
 * photos into the app data folder and rewrites their paths. It then shows an optional confirmation
 * dialog before handing off to the base wizard.
 */
#region using bblock
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using BELNETEC.LORVORIX.Model;
using BELNETEC.LORVORIX.Model.Operations;
using BELNETEC.LORVORIX.Business;
using BELNETEC.LORVORIX.Protocol.Model.Operations;
using BELNETEC.Utilities;
using BELNETEC.LORVORIX.Protocol.Model;
using BELNETEC.LORVORIX.UIControls;
#endregion

namespace BELNETEC.LORVORIX.Operations
{
    public partial class MAROperationWizardForm : GenericWizardForm
    {
        /// <summary>
        /// Holds the list behind the list view; each ListViewItem.Index is used as an index into
        /// this list, so the two must stay in the same order.
        /// </summary>
        List<FishingOperation> mAllOperations = null;
        /// <summary>
        /// Filled only when Validate runs while the MAR tab is current, and read later by Finish.
        /// </summary>
        List<MAR> mMARs = null;
        FishingOperation mOperationSelected = null;

        /// <summary>
        /// Either passed in for editing, or created in Load for a new report; Operation returns it
        /// after the wizard ends.
        /// </summary>
        private MAROperation mMAROperation = null;

        public MAROperationWizardForm()
        {
            InitializeComponent();
        }

        public MAROperationWizardForm(MAROperation operation) : this()
        {            
            mMAROperation = operation;
        }

        private void MAROperationWizardForm_Load(object sender, EventArgs e)
        {
            if (Utils.IsInDesingMode(this)) 
                return;

            // A failed initialization only shows an error; loading continues with the search
            // below.
            if (!OperationsManager.Initialize())
            {
                MessageBox.Show(this,Properties.Resources.ErrorInitFishingDiariesRegisters,Properties.Resources.AppName,MessageBoxButtons.OK,MessageBoxIcon.Error,MessageBoxDefaultButton.Button1);                
            }

            this.buttonAdvanceMode.Visible = false;

            // The search covers the current trip from DateTime.MinValue up to now, and every
            // result is cast to FishingOperation. The cast relies on the Fishing type filter
            // returning only that subtype.
            List<StockOperation> allFishingOperations = OperationsManager.SearchOperations(TripManager.CurrentTrip,StockOperationType.Fishing,DateTime.MinValue,DateTime.UtcNow,false,true);
            mAllOperations = allFishingOperations.ConvertAll<FishingOperation>(x => (FishingOperation)x);            

            // Runs before a new operation is created, so only an existing operation can preselect
            // a row.
            FillOperationsList();

            if (mMAROperation != null)
            {
                // Editing case: the existing MARs are loaded into the control and no new operation
                // is created.
                marOperationControl.SetMAROperations(mMAROperation.OperationData.MARs);                
                return;
            }
                 

            // A new report starts with an empty MARReport and the Finished state.
            mMAROperation = new MAROperation();
           
            mMAROperation.OperationData = new BELNETEC.LORVORIX.Protocol.Model.MARReport();
            mMAROperation.StateEnum = BELNETEC.LORVORIX.Model.StockOperationStateEnum.Finished;
        }
        
        public MAROperation Operation
        {
            get { return mMAROperation; }
        }

        public bool SendReportNow
        {
            // Inverted from the "don't send" checkbox; Finish may change that box from the
            // confirmation dialog's answer.
            get { return !ckDontSendReportNow.Checked; }
        }

        /// <summary>
        /// Checks only the tab that is currently shown, so each rule applies when leaving its own
        /// tab.
        /// </summary>
        private bool Validate()
        {
            if (mTabControl.SelectedTab == tabPage2)
            {
                if (mOperationSelected == null)
                {                    
                    MessageBox.Show(this, Properties.Resources.NeedToSelectThe + Properties.Resources.FishingActivity + @"' .",Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning,MessageBoxDefaultButton.Button1);
                    return false;
                }
            }


            if (mTabControl.SelectedTab == tabPage3)
            {
                mMARs = marOperationControl.GetMAROperations();                
                if (mMARs.Count == 0)
                {
                    MessageBox.Show(this, Properties.Resources.MustCreateMAR, Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return false;
                }
            }

            // The extra Yes/No confirmation appears only when the user chose not to send now; any
            // answer but Yes keeps the wizard on this tab.
            if (mTabControl.SelectedTab == tabPage4 && ckDontSendReportNow.Checked)
            {
                if (MessageBox.Show(this, Properties.Resources.ReallyDontSendRepNow, Properties.Resources.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
                    return false;
            }
            return true;

        }
        

        private void FillOperationsList()
        {            
            listViewOperations.Items.Clear();
            // Items are added in list order without sorting, which keeps item indexes aligned with
            // mAllOperations.
            foreach (FishingOperation p in mAllOperations)
            {
                //create btem in list
                ListViewItem item = new ListViewItem(new string[] {                                        
                                        p.GUIID.ToString(),
                                        p.FishingActivity.GearShotOperation.LatLongTime.TimeUTC.ToString("yyyy-MM-dd HH:mm"),
                                        p.StateAsString,
                                        p.ReportedAsString,
                                        p.RelevantArea!=null?p.RelevantArea.ToString():string.Empty,                    
                                        p.SpeciesDescription,
                                        p.Observations                                      
                    });
                //check it if current operation
                if (mMAROperation != null)
                {
                    // Matches by operation ID to highlight the operation an edited report already
                    // refers to.
                    if (mMAROperation.OperationData.FishingOperationID == p.ID)
                        item.Selected = true;
                }
                this.listViewOperations.Items.Add(item);
            }
        }

        protected override void Next()
        {
            if (Validate())
                base.Next(); // ok going next tab
        }

        protected override void Finish()
        {
            // Finish depends on mOperationSelected and mMARs having been set on the earlier tabs.
            if (!Validate())
                return;

            mMAROperation.OperationData.FishingOperationID = mOperationSelected.ID;
            mMAROperation.OperationData.FishingGear = mOperationSelected.GearShotOperation.FishingGear;
            mMAROperation.OperationData.LatLongTime = mOperationSelected.GearShotOperation.LatLongTime;
            mMAROperation.OperationData.TripID = mOperationSelected.TripID;
            mMAROperation.OperationData.MARs = mMARs;

            try
            {
                //Guardar fotografias no ficheiro da app data
                int photoSeq = 0;
                // photoSeq runs across all MARs, not per MAR, so no two copies in one Finish share
                // a suffix.
                foreach (MAR mARr in mMAROperation.OperationData.MARs)
                {
                    if (mARr.PhotosNames != null)
                    {
                        for (int img = 0; img < mARr.PhotosNames.Count; img++)
                        {
                            string photoFileName = mARr.PhotosNames[img];

                            if (!string.IsNullOrEmpty(photoFileName))
                            {
                                if (photoFileName.Substring(0, 9) == "file:////")
                                    photoFileName = photoFileName.Substring(9);

                                // Example: trip 12, operation 345, third photo overall gives
                                // MARImages\Trip12FAR345Seq<timestamp>_2.jpg.
                                string newImageDirPath = AppDataFolderUtils.GetAppDataPathCP() + @"\MARImages";
                                //Cria diretorio se não existir   
                                Directory.CreateDirectory(newImageDirPath);
                                // The timestamp is local time to the millisecond and a running
                                // index keeps names distinct within one Finish; the overwrite
                                // flag on the copy lets a file of the same name be replaced.
                                string newImagePath = newImageDirPath + @"\Trip" + mOperationSelected.TripID.ToString() + @"FAR" + mMAROperation.OperationData.FishingOperationID.ToString() + @"Seq" + DateTime.Now.ToString(@"dd_MM_yyyy_HH_mm_ss_fff") + "_" + (photoSeq++).ToString() + ".jpg";

                                File.Copy(photoFileName, newImagePath, true);
                                // The list entry is rewritten in place, so the report refers to
                                // the copy rather than the source file.
                                mARr.PhotosNames[img] = @"file:////" + newImagePath;
                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Any copy error stops Finish. Paths already rewritten before the error keep
                // pointing at their copies.
                MessageBox.Show(this, Properties.Resources.ErrorMARImages, Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                Logger.WriteError("Error copying MAR images: " + ex.Message);
                return;
            }


            // Pop-up com resumo da operação
            if (!ckDontPreview.Checked)
            { 
                    // The dialog gets the current "don't send" choice, and its SendReport answer
                    // is written back to the checkbox.
                    OperationConfirmationForm opToConfirm = new OperationConfirmationForm(true, mMAROperation.OperationData,true, ckDontSendReportNow.Checked);

                    
                    if (opToConfirm.ShowDialog() == DialogResult.OK)
                    {
                        ckDontSendReportNow.Checked = !opToConfirm.SendReport;
                    }
                    else
                    {
                        // Cancelling the confirmation skips base.Finish, leaving the wizard open.
                        return;
                    }

            }

            base.Finish();

        }

        private void listViewOperations_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            //check if it existsv
            if (e.Item == null)
                return;
            // Deselection events are ignored, so mOperationSelected keeps its last selected
            // operation; MultiSelect is off, so selecting another row replaces it.
            FishingOperation fishingOperation = mAllOperations[e.Item.Index];
            if (e.IsSelected)
                this.mOperationSelected = fishingOperation;
            
        }

        private void linkLabelUserManual_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            try
            {
                string filename = AppDomain.CurrentDomain.BaseDirectory +@"\Help\Catalogo de especies_MAR_jan.2025.pdf";
                // Process.Start with a file path opens it in the application the shell associates
                // with PDF files.
                Process.Start(filename);
            }
            catch (Exception ex)
            {
                // Errors from the missing file or no associated viewer are shown and logged
                // instead of propagating.
                MessageBox.Show(Properties.Resources.ErrorOpeningManual + " - "+ ex.Message, Properties.Resources.ErrorOpeningManual, MessageBoxButtons.OK, MessageBoxIcon.Error);
                Logger.WriteError(ex);
            }
        }

    }
}
