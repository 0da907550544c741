/*
 * Lists every ended trip, newest departure first, and opens a dialog for the one selected: trip
 * data (also on double-click), its operations, or its reports. mTrips is filled in the same order
 * as the list rows, so GetSelected maps a row index straight to its trip. Every action goes
 * through GetSelected and does nothing when it returns null.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BELNETEC.LORVORIX.Business;
using BELNETEC.LORVORIX.Model;
using BELNETEC.LORVORIX.Protocol.Model;
using BELNETEC.LORVORIX.Reports;
using BELNETEC.LORVORIX.UIControls;

namespace BELNETEC.LORVORIX.Operations.UIControls
{
    /// <summary>
    /// The trips already ended, newest first. For the one picked it opens the trip's data, its
    /// registries or its reports.
    /// </summary>
    public partial class TripSelectForm : LightForm
    {
        /// <summary>
        /// Holds only the ended trips, in row order; it must stay in step with listViewTrips.Items.
        /// </summary>
        private List<Trip> mTrips = new List<Trip>();

        public TripSelectForm()
        {
            InitializeComponent();
        }

        private void TripSelectForm_Load(object sender, EventArgs e)
        {
            if (Utils.IsInDesingMode(this))
                return;

            // On failure the list stays empty, and every button then only warns that a trip must
            // be selected.
            if (!TripManager.Initialize() || TripManager.Trips == null)
            {
                MessageBox.Show(this, Properties.Resources.ErrorStartingTripsManager, Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            foreach (Trip trip in TripManager.Trips)
            {
                if (trip.TripEnded)
                    mTrips.Add(trip);
            }
            // Compares b to a for descending order, so a later departure sorts above an earlier
            // one.
            mTrips.Sort(delegate (Trip a, Trip b) { return b.DepartureDate.CompareTo(a.DepartureDate); });

            foreach (Trip trip in mTrips)
            {
                // Each port side is blank when null, so a trip with no ports shows " - ".
                listViewTrips.Items.Add(new ListViewItem(new string[] {
                    trip.ID.ToString(),
                    trip.Name,
                    trip.DepartureDate.ToString("yyyy-MM-dd HH:mm"),
                    trip.ArrivalDate.ToString("yyyy-MM-dd HH:mm"),
                    (trip.DeparturePort == null ? "" : trip.DeparturePort.ToString()) + " - " + (trip.ArrivalPort == null ? "" : trip.ArrivalPort.ToString())
                }));
            }
        }

        private Trip GetSelected()
        {
            // Zero selected rows fail here; MultiSelect is off, so more than one cannot occur.
            if (listViewTrips.SelectedIndices.Count != 1)
            {
                MessageBox.Show(this, Properties.Resources.MustSelectTrip, Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return null;
            }
            return mTrips[listViewTrips.SelectedIndices[0]];
        }

        private void buttonTripData_Click(object sender, EventArgs e)
        {
            Trip trip = GetSelected();
            if (trip == null)
                return;

            List<StockOperation> operations;
            // Operations are loaded from the database for the chosen trip's ID, not taken from the
            // current trip's registries.
            if (!OperationsManager.LoadOperationsFromDB(trip.ID, out operations))
            {
                MessageBox.Show(this, Properties.Resources.ErrorInitFishingDiariesRegisters, Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The as cast passes null to TripDataForm when the operation found is not a
            // DepartureOperation.
            new TripDataForm(trip, OperationsManager.GetTripBeginDepartureOperation(operations) as DepartureOperation).ShowDialog(this);
        }

        private void buttonOperations_Click(object sender, EventArgs e)
        {
            Trip trip = GetSelected();
            if (trip != null)
                new OperationsManagementForm(trip).ShowDialog(this);
        }

        private void buttonReports_Click(object sender, EventArgs e)
        {
            Trip trip = GetSelected();
            if (trip != null)
                new ReportsManagementForm(trip).ShowDialog(this);
        }
    }
}
