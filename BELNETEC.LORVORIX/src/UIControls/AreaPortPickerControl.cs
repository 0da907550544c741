/*
 * Lets the user pick a port from the top-level port areas, building on the generic area picker.
 * The constructor limits the picker to the Port type, loads the port list and preselects the port
 * whose name equals the current economic zone's name. If there is no such zone, it uses a fixed
 * default name instead. SelectedPort converts between the selected area and a Port by looking up
 * the shared ID in AreasManager.
 */
using System.ComponentModel;
using System.Windows.Forms;
using BELNETEC.LORVORIX.Business;
using BELNETEC.LORVORIX.Model.GIS;
using BELNETEC.LORVORIX.Protocol.Model;

namespace BELNETEC.LORVORIX.UIControls
{
    public partial class AreaPortPickerControl : AreaPickerGenericControl
    {
        /// <summary>
        /// Hidden from designer serialization, so the designer never writes a value for it; each
        /// read is worked out again from SelectedArea.
        /// </summary>
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public Port SelectedPort
        {
            get
            {
                if (this.SelectedArea != null)
                {
                    // The port is found by the selected area's ID, and the setter goes the other
                    // way with the port's ID, so the two share one key.
                    Port port = AreasManager.Instance.GetPort(this.SelectedArea.ID);
                    return port;
                }

                return null;
            }
            set
            {
                // A null value is ignored, so assigning null does not clear the current selection.
                if (value != null)
                {
                    Area area = AreasManager.Instance.GetArea(value.ID, AreaType.Port);

                    SelectArea(area);
                }
            }
        }

        public AreaPortPickerControl()
            : base()
        {
            InitializeComponent();
            // Port is registered as the filter type, and AreasData below is loaded for the same
            // type.
            FilterAreas.Add(AreaType.Port);

            this.AreasData = AreasManager.Instance.GetTopAreasList(AreaType.Port);

            // Defaults to this name when the current areas contain no economic zone. If
            // several are present, the last one wins.
            string province = "Portugal";
            if (NavigationManager.Instance.CurrentAreas != null)
                foreach (Area area in NavigationManager.Instance.CurrentAreas)
                    if (area.AreaType == AreaType.EconomicZone)
                        province = area.Name;

            var statZones = AreasManager.Instance.GetTopAreasList(AreaType.Port);
            // The port area is matched by its exact name. If no name matches, nothing is
            // preselected.
            foreach (Area statZone in statZones)
                if (statZone.Name == province)
                {
                    SelectArea(statZone);
                    // Returning at the first match means that a later port with the same name is
                    // never chosen.
                    return;
                }
        }
    }
}
