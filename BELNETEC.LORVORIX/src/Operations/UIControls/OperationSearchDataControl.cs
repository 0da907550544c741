/*
 * Holds the date range and hide filters for an operation search, and raises SearchParamsChanged to
 * tell its owner whenever any of them changes. On Load the range is taken from the current trip if
 * SetCurrentTrip has supplied one, and otherwise covers the last seven days. The two links reset
 * the range in the same way later. The owner reads the final values through GetSearchParams.
 */
using System;
using System.Windows.Forms;
using BELNETEC.LORVORIX.Protocol.Model;

namespace BELNETEC.LORVORIX.Operations.UIControls
{
	public partial class OperationSearchDataControl : System.Windows.Forms.UserControl
	{
		private Trip _currentTrip;

		public event EventHandler SearchParamsChanged;

		public OperationSearchDataControl()
		{
			InitializeComponent();
		}

		public void SetCurrentTrip(Trip trip)
		{
			_currentTrip = trip;
			linkShowTrip.Enabled = trip != null;
		}

		public void SetckHideOperationsWithValidReportVisibility(bool visible)
		{
			ckHideOperationsWithValidReport.Visible = visible;
		}

		public bool Validate()
		{
			if ( dtpEndDate.Value.Date < dtpStartDate.Value.Date)
			{
				MessageBox.Show(this, Properties.Resources.StartingDateCannotBeAfterEndingDate, Properties.Resources.AppName,
																				MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				return false;
			}
			return true;
		}

		private void TranshipmentGenericDataControl_Load(object sender, System.EventArgs e)
		{
			if (Utils.IsInDesingMode(this))
				return;

			// The link handlers are called directly with null arguments, so subscribers receive a
			// null EventArgs here.
			if (_currentTrip != null)
				linkShowTrip_LinkClicked(null, null);
			else
				linkShowLastWeek_LinkClicked(null, null);
		}

		/// <summary>
		/// The check boxes hide operations, so each include flag is the negation of its box.
		/// endDate is midnight on the day after the end picker's date, an exclusive upper bound: an
		/// end value of day D at 15:30 gives day D+1 at 00:00.
		/// </summary>
		public void GetSearchParams(out DateTime startDate, out DateTime endDate, out bool includeOperationsDeleted, out bool includeOperationsWithValidReport )
		{
			includeOperationsDeleted = !ckHideOperationsDeleted.Checked;
			includeOperationsWithValidReport = !ckHideOperationsWithValidReport.Checked;
			startDate = dtpStartDate.Value.Date;
			endDate = dtpEndDate.Value.Date.AddDays(1);
		}

		private void linkShowTrip_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			if (_currentTrip == null)
				return;
			// Pads the trip by two hours on each side; a trip that has not ended runs to the start
			// of the current UTC day.
			dtpStartDate.Value = _currentTrip.DepartureDate.AddHours(-2);
			if (_currentTrip.TripEnded)
				dtpEndDate.Value = _currentTrip.ArrivalDate.AddHours(2);
			else
				dtpEndDate.Value = DateTime.UtcNow.Date;
			if (SearchParamsChanged != null)
				SearchParamsChanged(this, e);
		}

		private void linkShowLastWeek_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
		{
			dtpStartDate.Value = DateTime.UtcNow.AddDays(-7).Date;
			dtpEndDate.Value = DateTime.UtcNow.Date;
			if (SearchParamsChanged != null)
				SearchParamsChanged(this, e);

		}

		private void ckHideOperationsWithValidReport_CheckedChanged(object sender, EventArgs e)
		{
			if (SearchParamsChanged != null)
				SearchParamsChanged(this, e);
		}

		private void ckHideOperationsDeleted_CheckedChanged(object sender, EventArgs e)
		{
			if (SearchParamsChanged != null)
				SearchParamsChanged(this, e);
		}

		/// <summary>
		/// Skips the event when the end date is before the start date; Validate has already shown
		/// its message by then.
		/// </summary>
		private void dtpEndDate_ValueChanged(object sender, EventArgs e)
		{
			if (!Validate())
				return;

			if (SearchParamsChanged != null)
				SearchParamsChanged(this, e);
		}

		private void dtpStartDate_ValueChanged(object sender, EventArgs e)
		{
			if (!Validate())
				return;

			if (SearchParamsChanged != null)
				SearchParamsChanged(this, e);
		}

	}
}
