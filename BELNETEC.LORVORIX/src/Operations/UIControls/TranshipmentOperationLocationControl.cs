using System;
using System.Windows.Forms;
using BELNETEC.LORVORIX.Business;
using BELNETEC.LORVORIX.Model;
using BELNETEC.LORVORIX.Operations;
using BELNETEC.LORVORIX.Properties;
using BELNETEC.LORVORIX.Protocol.Model;
using BELNETEC.LORVORIX.UIControls;

namespace BELNETEC.LORVORIX.Operations.UIControls
{
    /// <summary>
    /// User control that shows and allows editing of operation location data in the form used for transhipment operations.
    /// It can show and edit the fishing zone of the operation or the port where the operation happens (but not both).
    /// Please use the SetData() method to define the operation data that will be shown in it and then after editing it use 
    /// the GetData() method to get the operation edited data.
    /// </summary>
    public partial class TranshipmentOperationLocationControl : UserControl
    {
        /// <summary>
        /// Initializes a new instance of the TranshipmentOperationLocationControl class.
        /// </summary>
        public TranshipmentOperationLocationControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Validates operation location data.
        /// If valid returns true.
        /// If invalid shows a message explaining what is wrong and returns false.
        /// </summary>
        /// <returns>True if operation data is valid.</returns>
        public bool Validate()
        {
            // With neither radio button checked, the location is treated as at sea, so a fish zone
            // is then required.
            if (rdInPort.Checked)
            {
                if (areaPortPickerControl1.SelectedPort == null)
                {
                    MessageBox.Show(this, Resources.MustSelectPort, Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    return false;
                }
            }
            else
            {
                if (!fishZonePickerControl1.HasAnySelectedArea)
                {
                    MessageBox.Show(this, Resources.MustSelectArea, Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Sets the operation data that will be shown and edited in the control.
        /// </summary>
        /// <param name="operation">Operation data.</param>
        public void SetData(TranshipmentOperation operation)
        {
            // Resets both pickers before the operation is loaded. If the operation has neither a
            // port nor an area, the radio buttons keep the state InitControls left.
            InitControls();
            fishZonePickerControl1.ClearSelection();

            // Define if port or fish zone is being used and set it in the controls
            if (operation.OperationData.Port != null)
            {
                areaPortPickerControl1.SelectedPort = operation.OperationData.Port;
                // The port is set before Checked, so the CheckedChanged handler clears only the
                // fish zone picker and keeps the port just chosen.
                rdInPort.Checked = true;
            }
            else if (operation.OperationData.RelevantArea != null)
            {
                fishZonePickerControl1.SelectArea(operation.OperationData.RelevantArea);
                // Checking rdAtSea unchecks rdInPort, whose handler then disables and clears the
                // port picker.
                rdAtSea.Checked = true;
            }
        }

        /// <summary>
        /// Gets the operation data eventually edited in the control.
        /// To get valid operation data this method should only be called after the successful execution of the Validate() method. 
        /// </summary>
        /// <param name="operation">Destination object for the operation data.</param>
        public void GetData(TranshipmentOperation operation)
        {
            // Get port or fish zone
            if (rdInPort.Checked)
            {
                // Exactly one of Port and RelevantArea is stored. The other is set to null so that
                // a location saved earlier does not survive a switch.
                operation.OperationData.Port = areaPortPickerControl1.SelectedPort;
                operation.OperationData.RelevantArea = null;
            }
            else
            {
                operation.OperationData.Port = null;
                operation.OperationData.RelevantArea = fishZonePickerControl1.SelectedRelevantArea;
            }
        }

        private void TranshipmentOperationLocationControl_Load(object sender, EventArgs e)
        {
            // Skipped in the designer, so TripManager is not read there.
            if (Utils.IsInDesingMode(this)) return;
            InitControls();
        }

        private void InitControls()
        {
            // The trip's arrival port is the default. It is kept only while rdInPort is checked,
            // because the sync below otherwise clears it.
            areaPortPickerControl1.SelectedPort = TripManager.CurrentTrip.ArrivalPort;

            rdInPort_CheckedChanged(this, null);
        }

        /// <summary>
        /// Shared by both radio buttons. A switch raises CheckedChanged on both, so this runs twice
        /// and must give the same result each time. The disabled picker is cleared so it never
        /// shows a stale choice.
        /// </summary>
        private void rdInPort_CheckedChanged(object sender, EventArgs e)
        {
            if (rdAtSea.Checked)
            {
                fishZonePickerControl1.Enabled = true;
            }
            else
            {
                fishZonePickerControl1.Enabled = false;
                fishZonePickerControl1.ClearSelection();
            }

            if (rdInPort.Checked)
            {
                areaPortPickerControl1.Enabled = true;
            }
            else
            {
                areaPortPickerControl1.Enabled = false;
                areaPortPickerControl1.ClearSelection();
            }
        }

        private void rdAtSea_CheckedChanged(object sender, EventArgs e)
        {
            rdInPort_CheckedChanged(sender, e);
        }
    }
}
