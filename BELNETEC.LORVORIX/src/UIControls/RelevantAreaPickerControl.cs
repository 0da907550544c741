/*
 * Combines four area pickers into one relevant-area selection: fishing zone, effort zone,
 * statistical rectangle and economic zone. Each picker's SelectedAreaChanged handler copies that
 * picker's selection into a private field and raises AreaSelectedEvent. These fields feed
 * HasAnySelectedArea and the RelevantArea snapshot. The SelectArea overloads work the other way:
 * they send an Area or a RelevantArea to the picker that matches its type. The link label rebuilds
 * the selection from NavigationManager's current relevant areas, keeping only areas that have a
 * code or are of type Other.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using BELNETEC.LORVORIX.Model.GIS;
using BELNETEC.LORVORIX.Model;
using BELNETEC.LORVORIX.Protocol.Model;
using BELNETEC.LORVORIX.Business;

namespace BELNETEC.LORVORIX.UIControls
{
    public partial class RelevantAreaPickerControl: UserControl
    {
        /// <summary>
        /// Raised by ClearSelection and by each picker change handler, so a rebuild raises it at
        /// least once and then again for each picker change.
        /// </summary>
        public event EventHandler AreaSelectedEvent;

        public enum AreaSelectionMode
        {
            Required,
            Optional,
            Disable
        }

        /// <summary>
        /// The backing value of each of these four mode properties starts as Required, the enum's
        /// zero member; DefaultValue only informs the designer and does not set the value.
        /// </summary>
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.ComponentModel.DefaultValue(AreaSelectionMode.Optional)]
        public AreaSelectionMode FROSelectionMode
        {
            get;
            set;
        }

        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.ComponentModel.DefaultValue(AreaSelectionMode.Optional)]
        public AreaSelectionMode EffortZoneSelectionMode
        {
            get;
            set;
        }

        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.ComponentModel.DefaultValue(AreaSelectionMode.Optional)]
        public AreaSelectionMode StatisticalRectangleSelectionMode
        {
            get;
            set;
        }

        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        [global::System.ComponentModel.DefaultValue(AreaSelectionMode.Optional)]
        public AreaSelectionMode EconomicZoneSelectionMode
        {
            get;
            set;
        }

        /// <summary>
        /// These fields mirror what the child pickers hold; only the change handlers and
        /// ClearSelection write them.
        /// </summary>
        Area selectedFROArea = null;
        Area selectedEffortZoneArea = null;
        Area selectedStatRectArea = null;
        Area selectedEconomicZoneArea = null;

        public Area SelectedFROArea
        {
            get { return selectedFROArea; }
        }

        public Area SelectedEffortZoneArea
        {
            get { return selectedEffortZoneArea; }
        }

        public Area SelectedStatisticalRectangleArea
        {
            get { return selectedStatRectArea; }
        }

        public Area SelectedEconomicZoneArea
        {
            get { return selectedEconomicZoneArea; }
        }

        public bool HasAnySelectedArea
        {
            get { return selectedFROArea != null || selectedEffortZoneArea != null || selectedEconomicZoneArea != null || selectedStatRectArea != null; }
        }

        /// <summary>
        /// Returns null when no kind is selected; otherwise each read builds a new RelevantArea.
        /// Only selected kinds get their Has flag, ID, Code and Name. For example, with just an
        /// effort zone chosen, only HasEffortZone and the EffortZone fields are filled, and the
        /// rest stay as the constructor left them.
        /// </summary>
        public RelevantArea SelectedRelevantArea
        {
            get
            {
                if (!HasAnySelectedArea)
                    return null;

                RelevantArea relevantArea = new RelevantArea();

                if(selectedFROArea != null)
                {
                    relevantArea.HasFRO = true;
                    relevantArea.FROID = selectedFROArea.ID;
                    relevantArea.FROCode = selectedFROArea.Code;
                    relevantArea.FROName = selectedFROArea.Name;
                }
                if (selectedEffortZoneArea != null)
                {
                    relevantArea.HasEffortZone = true;
                    relevantArea.EffortZoneID = selectedEffortZoneArea.ID;
                    relevantArea.EffortZoneCode = selectedEffortZoneArea.Code;
                    relevantArea.EffortZoneName = selectedEffortZoneArea.Name;
                }
                if (selectedStatRectArea != null)
                {
                    relevantArea.HasStatisticalRectangle = true;
                    relevantArea.StatisticalRectangleID = selectedStatRectArea.ID;
                    relevantArea.StatisticalRectangleCode = selectedStatRectArea.Code;
                    relevantArea.StatisticalRectangleName = selectedStatRectArea.Name;
                }

                if (selectedEconomicZoneArea != null)
                {
                    relevantArea.HasEconomicalZone = true;
                    relevantArea.EconomicalZoneID = selectedEconomicZoneArea.ID;
                    relevantArea.EconomicalZoneCode = selectedEconomicZoneArea.Code;
                    relevantArea.EconomicalZoneName = selectedEconomicZoneArea.Name;
                }
                return relevantArea;
                
            }
        }

        private bool showLines = true;
        [global::System.ComponentModel.DefaultValue(true)]
        public bool ShowSeparatorLines
        {
            get { return showLines; }
            set { showLines = value; }
        }

        /// <summary>
        /// Passes straight through to the link label; the SkyBlue default matches the LinkColor set
        /// in InitializeComponent.
        /// </summary>
        [DefaultValue(typeof(System.Drawing.Color), "SkyBlue")]
        public System.Drawing.Color GetCurrentAreaLinkColor
        {
            get { return linkLabel1.LinkColor; }
            set { linkLabel1.LinkColor = value; }
        }

        public RelevantAreaPickerControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The fields are nulled directly after the pickers are cleared, so they are empty even if
        /// a picker raises no change; the event is then raised once here.
        /// </summary>
        public void ClearSelection()
        {
            areaEconomicalZonePickerControl1.ClearSelection();
            areaEffortZonePickerControl1.ClearSelection();
            areaFishingZonePickerControl1.ClearSelection();
            areaStatisticalRectanglePickerControl1.ClearSelection();

            selectedEconomicZoneArea = null;
            selectedEffortZoneArea = null;
            selectedFROArea = null;
            selectedStatRectArea = null;

            if (AreaSelectedEvent != null)
                AreaSelectedEvent(this, new EventArgs());

        }

        /// <summary>
        /// A null list leaves the current selection untouched. Otherwise the selection is cleared
        /// and rebuilt. Only areas with a code, or Other areas, are kept.
        /// </summary>
        public void SelectAreasWithValidCode(List<Area> areas)
        {
            if (areas == null)
                return;

            ClearSelection();

            // Each area is added with clearSelection false, so it adds to the just-cleared
            // selection instead of wiping the areas placed before it.
            foreach (Area area in areas)
                if (!string.IsNullOrEmpty(area.Code) || area.AreaType == AreaType.Other)
                    SelectArea(area, false);
        }

        /// <summary>
        /// With the default true, one call replaces the whole selection across all four pickers,
        /// while false adds to it. Area types not listed in the switch are ignored.
        /// </summary>
        public void SelectArea(Area area, bool clearSelection=true)
        {
            if (clearSelection)
                ClearSelection();
            
            //se área é nula termina
            if (area == null)
                return;

            switch(area.AreaType)
            {
                case AreaType.FRO:
                    // Walks up the parent chain until an area with a code is found. For example, a
                    // sub-zone without a code whose parent has one selects the parent. If no
                    // ancestor has a code, the fishing picker is cleared.
                    while(area != null && string.IsNullOrEmpty(area.Code))
                        area = area.Parent;

                    if (area != null)
                        areaFishingZonePickerControl1.SelectArea(area);
                    else
                        areaFishingZonePickerControl1.ClearSelection();
                    
                    break;

                case AreaType.EffortZone:

                    areaEffortZonePickerControl1.SelectArea(area);
                    break;

                case AreaType.StatisticalRectangle:
                    areaStatisticalRectanglePickerControl1.SelectArea(area);
                    break;

                case AreaType.EconomicZone:
                    areaEconomicalZonePickerControl1.SelectArea(area);
                    break;

                // An Other area selects nothing directly. Only the listed IDs map to a fixed
                // EconomicZone area in the economic-zone picker, and any other ID
                // selects nothing.
                case AreaType.Other:
                    if (area.ID == 4 || area.ID == 6)
                    {
                        Area economicArea = AreasManager.Instance.GetArea(184, AreaType.EconomicZone);
                        areaEconomicalZonePickerControl1.SelectArea(economicArea);
                    }
                    else if (area.ID == 2)
                    {
                        Area eezArea = AreasManager.Instance.GetArea(46, AreaType.EconomicZone);
                        areaEconomicalZonePickerControl1.SelectArea(eezArea);
                    }
                    else if (area.ID == 3)
                    {
                        Area eezArea = AreasManager.Instance.GetArea(47, AreaType.EconomicZone);
                        areaEconomicalZonePickerControl1.SelectArea(eezArea);
                    }
                    break;
            }

        }

        /// <summary>
        /// Each stored kind is looked up by ID and type and then passed through SelectArea(area,
        /// false), so an FRO still goes through the parent walk. A lookup that returns null selects
        /// nothing for that kind.
        /// </summary>
        public void SelectArea(RelevantArea relArea)
        {
            ClearSelection();
            if (relArea == null)
                return;
            if (relArea.HasFRO)
            {
                Area area = AreasManager.Instance.GetArea(relArea.FROID, AreaType.FRO);
                SelectArea(area, false);
            }
            else
                areaFishingZonePickerControl1.ClearSelection();
            if (relArea.HasEffortZone)
            {
                Area area = AreasManager.Instance.GetArea(relArea.EffortZoneID, AreaType.EffortZone);
                SelectArea(area, false);
            }
            else
                areaEffortZonePickerControl1.ClearSelection();
            if (relArea.HasStatisticalRectangle)
            {
                Area area = AreasManager.Instance.GetArea(relArea.StatisticalRectangleID, AreaType.StatisticalRectangle);
                SelectArea(area, false);
            }
            else
                areaStatisticalRectanglePickerControl1.ClearSelection();

            if (relArea.HasEconomicalZone)
            {
                // The economic zone is always looked up as the EconomicZone type, whatever type it was
                // stored with.
                Area area = AreasManager.Instance.GetArea(relArea.EconomicalZoneID, AreaType.EconomicZone);
                SelectArea(area, false);
            }

            else
                areaEconomicalZonePickerControl1.ClearSelection();
        }

        /// <summary>
        /// NavigationManager resolves the point to a RelevantArea. A null result leaves everything
        /// cleared, because SelectArea clears before it checks for null.
        /// </summary>
        public void SelectAreaFromCoordinates(double latitude, double longitude)
        {
            RelevantArea relArea = NavigationManager.Instance.GetRelevantAreaOnCoordinates(latitude, longitude);
            SelectArea(relArea);
        }


        /// <summary>
        /// Each of the four handlers follows this same pattern: read the picker's SelectedArea,
        /// which may be null, into its field, then notify listeners.
        /// </summary>
        private void areaFishingZonePickerControl1_DataSelected(object sender, EventArgs e)
        {
            selectedFROArea = areaFishingZonePickerControl1.SelectedArea;

            if (AreaSelectedEvent != null)
                AreaSelectedEvent(this, new EventArgs());
        }

        private void areaEffortZonePickerControl1_DataSelected(object sender, EventArgs e)
        {
            selectedEffortZoneArea = areaEffortZonePickerControl1.SelectedArea;

            if (AreaSelectedEvent != null)
                AreaSelectedEvent(this, new EventArgs());
        }

        private void areaStatisticalRectanglePickerControl1_DataSelected(object sender, EventArgs e)
        {
            selectedStatRectArea = areaStatisticalRectanglePickerControl1.SelectedArea;

            if (AreaSelectedEvent != null)
                AreaSelectedEvent(this, new EventArgs());
        }

        private void areaEconomicalZonePickerControl1_DataSelected(object sender, EventArgs e)
        {
            selectedEconomicZoneArea = areaEconomicalZonePickerControl1.SelectedArea;

            if (AreaSelectedEvent != null)
                AreaSelectedEvent(this, new EventArgs());
        }

        private void RelevantAreaPickerControl_Load(object sender, EventArgs e)
        {

        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The current relevant areas are copied into a new list, so the rebuild iterates over
            // a snapshot; the List constructor throws if the source is null.
            List<Area> areas = new List<Area>(NavigationManager.Instance.CurrentRelevantAreas);

            SelectAreasWithValidCode(areas);
        }

 

    }
}
