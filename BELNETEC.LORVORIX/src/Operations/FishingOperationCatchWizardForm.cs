/*
 * Runs a wizard that records the catch of a fishing operation. The wizard has a fishing-area page
 * (tabPage4), a species-entry page (tabPage2) and a read-only summary list (tabPage3). On load the
 * area picker is filled either from the operation's stored area or from areas found at the
 * gear-retrieval position, and any stored species are loaded. Next and Finish both call Validate,
 * which checks only the page being shown. Finish then writes the species and the chosen area back
 * into mOperation and marks it finished.
 */
using BELNETEC.LORVORIX.Business;
using BELNETEC.LORVORIX.Model;
using BELNETEC.LORVORIX.Protocol.Model;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BELNETEC.LORVORIX.Model.GIS;
using BELNETEC.LORVORIX.UIControls;
using BELNETEC.LORVORIX.Properties;

namespace BELNETEC.LORVORIX.Operations
{
    public partial class FishingOperationCatchWizardForm : GenericWizardForm
    {
        /// <summary>
        /// The operation being edited, read on load and written by Finish; the parameterless
        /// constructor leaves it null.
        /// </summary>
        private FishingOperation mOperation;
        public FishingOperation Operation
        {
            get { return mOperation; }
            set { mOperation = value; }
        }


        public FishingOperationCatchWizardForm()
        {
            InitializeComponent();
            // The first page is the fishing area (tabPage4); the base's empty tabPage1 is not shown.
            SetTabPageVisibility(tabPage1, false);
        }

   
        /// <summary>
        /// Finish writes its results into this same operation object, so the caller sees them
        /// through its own reference.
        /// </summary>
        public FishingOperationCatchWizardForm(FishingOperation operation)
        {
            InitializeComponent();
            SetTabPageVisibility(tabPage1, false);
           
            mOperation = operation;
           
        }

        /// <summary>
        /// If a manager fails to initialize, only an error box is shown and loading continues. A
        /// stored area that has any area takes priority over the area derived from the retrieval
        /// position. The edit-guard handler is attached on each Load.
        /// </summary>
        private void FishingOperationCatchWizardForm_Load(object sender, EventArgs e)
        {
            if (Utils.IsInDesingMode(this)) return;
            if (!OperationsManager.Initialize()) MessageBox.Show(this, Properties.Resources.ErrorInitFishingDiariesRegisters, Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            if (!FishingGearManager.Initialize()) MessageBox.Show(this, Properties.Resources.ErrorStartingFishingGearManager, Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            buttonAdvanceMode.Visible = false;

            if (mOperation == null)
            {
                SetAreaWithOperationCoordinates();
            }else
            {
                if (mOperation.RelevantArea != null && mOperation.RelevantArea.HasAnyArea)
                {
                   
                    fishZonePickerControl1.SelectArea(mOperation.RelevantArea);
                }
                else
                {
                    SetAreaWithOperationCoordinates();
                }
                if (mOperation.Species != null && mOperation.Species.Count > 0) specieCatchControl1.SetSpecies(mOperation.Species);
            }
            specieCatchControl1.TestCanEditSpecie += specieCatchControl1_TestCanEditSpecie;
        }


        /// <summary>
        /// Only the currently selected page is checked; pages with no branch here always pass. On
        /// the species page, an empty catch passes if the user answers Yes. The summary list is
        /// rebuilt from the current species each time this page validates.
        /// </summary>
        private bool Validate()
        {
            if (mTabControl.SelectedTab == tabPage2)
            {
                if (specieCatchControl1.GetSpecies().Count == 0)
                {
                    if (MessageBox.Show(this, Properties.Resources.ConfirmNoCatchs, Properties.Resources.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1) !=
                        System.Windows.Forms.DialogResult.Yes)
                    {
                        return false;
                    }
                }

                SpecieCatchControl.FillCatchList(listViewCatchSpeciesFinal, specieCatchControl1.GetSpecies());
            }


            if( mTabControl.SelectedTab == tabPage4 )
            {
                if( fishZonePickerControl1.SelectedRelevantArea == null )
                {
                    MessageBox.Show(this, Resources.MustSelectArea, Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    return false;
                }

                // Without a retrieval position the list is empty and the position check below is
                // skipped, so any selected area is accepted.
                var relevantAreas = GetOperationCoordinates() != null
                    ? NavigationManager.Instance.GetRelevantAreasOnCoordinates(GetOperationCoordinates().LatitudeDegrees, GetOperationCoordinates().LongitudeDegrees)
                    : new List<Area>();

                if (relevantAreas.Count > 0 )
                {
                    bool hasValidRelevantArea = false;
                    var relevant = this.fishZonePickerControl1.SelectedRelevantArea;

                    // The selected zone passes if any one area found at the position matches the
                    // ID field for that area's type. Other areas are matched by code against
                    // EconomicalZoneCode instead of by ID.
                    foreach (var area in relevantAreas)
                    {
                        switch (area.AreaType)
                        {
                            case AreaType.FRO: if (area.ID == relevant.FROID) hasValidRelevantArea = true;
                                break;
                            case AreaType.EconomicZone: if (area.ID == relevant.EconomicalZoneID) hasValidRelevantArea = true;
                                break;
                            case AreaType.EffortZone: if (area.ID == relevant.EffortZoneID) hasValidRelevantArea = true;
                                break;
                            case AreaType.StatisticalRectangle: if (area.ID == relevant.StatisticalRectangleID) hasValidRelevantArea = true;
                                break;
                            case AreaType.Other: if (area.Code == relevant.EconomicalZoneCode) hasValidRelevantArea = true;
                                break;
                            // An area of type None passes when its ID is 4 or 6, whatever zone is
                            // selected.
                            case AreaType.None:
                                if (area.ID == 4 || area.ID == 6)
                                    hasValidRelevantArea = true;
                                break;
                        }
                    }

                    // The flag is only ever set to true, so one matching area among several is
                    // enough. For example, if the position lies in an FRO with ID 12 and an
                    // economic zone with ID 3, a selection with FROID 12 and EconomicalZoneID 5
                    // passes through the FRO match.
                    if (!hasValidRelevantArea)
                    {
                        MessageBox.Show(this, Resources.InvalidRelevateAreaForGearRetrievedOperation, Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                        return false;
                    }
                }


            }

            return true;
        }

        /// <summary>
        /// Returns the gear-retrieval position only when both the retrieval operation and its
        /// LatLongTime exist. Callers treat null as having no known position.
        /// </summary>
        private LatLongTime GetOperationCoordinates()
        {
            if(mOperation != null)
            {
               if( mOperation.GearRetrievedOperation != null && mOperation.GearRetrievedOperation.LatLongTime != null )
                {
                    return mOperation.GearRetrievedOperation.LatLongTime;
                }
            }

            return null;
        }

        /// <summary>
        /// Preselects the areas found at the retrieval position and does nothing when there is no
        /// position.
        /// </summary>
        private void SetAreaWithOperationCoordinates() 
        {
            if (GetOperationCoordinates() != null)
            {
                var relevantAreas = NavigationManager.Instance.GetRelevantAreasOnCoordinates(GetOperationCoordinates().LatitudeDegrees, GetOperationCoordinates().LongitudeDegrees);
            
                fishZonePickerControl1.SelectAreasWithValidCode(relevantAreas);
                
            }
        }


        /// <summary>
        /// Returning false blocks the edit or delete. A species that OperationsManager does not
        /// report as on board can't be changed, and the user is warned.
        /// </summary>
        private bool specieCatchControl1_TestCanEditSpecie(object sender, CatchControlEventArgs e)
        {
            if (!OperationsManager.IsSpecieOnBoard(e.Specie))
            {
                System.Windows.Forms.MessageBox.Show(Properties.Resources.SelectSpecieCannotBeDeletedOrModified, Properties.Resources.AppName, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
                return false;
            }
            return true;
        }

        #region IWizardForm Members

        /// <summary>
        /// The wizard stays on the current page when validation fails.
        /// </summary>
        protected override void Next()
        {
            if (Validate()) base.Next();
        }

        /// <summary>
        /// Validation again covers only the page being shown. Every species gets the same selected
        /// area, and the gear type comes from the shot operation's fishing gear. The state is set
        /// before base.Finish runs.
        /// </summary>
        protected override void Finish()
        {
            if (!Validate()) return;

            mOperation.Species = specieCatchControl1.GetSpecies();
            mOperation.RelevantArea = fishZonePickerControl1.SelectedRelevantArea;

            if (mOperation.Species != null)
            {
                foreach (Specie specie in mOperation.Species)
                {
                    specie.RelevantArea = fishZonePickerControl1.SelectedRelevantArea;
                    specie.FAOGearType = mOperation.GearShotOperation.FishingGear.Type;
                }
            }

            mOperation.StateEnum = StockOperationStateEnum.Finished;
            
            
            
            base.Finish();
        }



        #endregion
    }
}
