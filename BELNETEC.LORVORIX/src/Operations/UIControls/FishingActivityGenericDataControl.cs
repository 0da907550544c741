/*
 * Lets the user view and edit the shared fields of a fishing or non-fishing activity report: two
 * marker check boxes, a vessel activity, an optional Norwegian stock type and a pair fishing
 * partner. The lists are filled from TripManager once, on Load or on the first SetData call,
 * whichever comes first. SetData copies a report into the controls and GetData writes them back
 * into the same kind of report. Validate checks the choices before saving and shows a message box
 * for the first problem it finds.
 */
using System;
using System.Windows.Forms;
using BELNETEC.LORVORIX.Business;

namespace BELNETEC.LORVORIX.Operations.UIControls
{
	public partial class FishingActivityGenericDataControl : System.Windows.Forms.UserControl
	{
		/// <summary>
		/// Turning this off disables the stock list and clears its selection, so a later GetData
		/// writes a null stock type.
		/// </summary>
		public bool AllowEnterNorwegianStockType
		{
			get { return mAllowEnterNorwegianStockType; }
			set
			{
				mAllowEnterNorwegianStockType = value;
				cbNorwegianStockType.Enabled = mAllowEnterNorwegianStockType;
				if (!mAllowEnterNorwegianStockType)
					cbNorwegianStockType.SelectedItem = null;
			}
		}
		private bool mAllowEnterNorwegianStockType = true;

		/// <summary>
		/// Only InitControls reads this, so it must be set before Load or the first SetData to have
		/// any effect; true selects index 4 of the activity list, and false leaves the list with no
		/// selection.
		/// </summary>
		[System.ComponentModel.DefaultValue(true)]
		public bool InitWithDefaultFishingActivity { get; set; } = true;

		public FishingActivityGenericDataControl()
		{
			InitializeComponent();
		}


		private void FishingActivityGenericDataControl_Load(object sender, System.EventArgs e)
		{
			if (Utils.IsInDesingMode(this))
				return;
			cbNorwegianStockType.Enabled = mAllowEnterNorwegianStockType;
			InitControls();
		}


		private void InitControls()
		{
			// DataSource serves as a filled-once flag, so the calls from both Load and SetData
			// don't add the stock items twice.
			if (cbVesselActivity.DataSource != null)
				return;
			cbVesselActivity.DataSource = TripManager.VesselActivities;
			if (InitWithDefaultFishingActivity)
				cbVesselActivity.SelectedIndex = 4;
			else
				cbVesselActivity.SelectedItem = null;
			// The blank first item lets the user pick no stock type; GetData turns it back into
			// null.
			cbNorwegianStockType.Items.Add("");
			foreach (BELNETEC.LORVORIX.Protocol.Model.NorwegianStockSpecification stock in TripManager.NorwegianStockTypes)
			{
				cbNorwegianStockType.Items.Add(stock);
			}
			cbNorwegianStockType.SelectedItem = null;
		}




		public void SetData(BELNETEC.LORVORIX.Protocol.Model.FishingActivityReport report)
		{
			InitControls();
			ckInspectionMarker.Checked = report.InspectionMarker;
			ckLastReportMarker.Checked = report.LastReportMarker;
			// A null activity or stock type in the report leaves the current selection in place
			// rather than clearing it.
			if (report.VesselActivity != null)
				cbVesselActivity.SelectedItem = TripManager.GetVesselActivity(report.VesselActivity.ID);
			if (report.NorwegianStockType != null)
				cbNorwegianStockType.SelectedItem = TripManager.GetNorwegianStockType(report.NorwegianStockType.ID);
			pairFishingPartnerControl1.PairFishingPartner = report .PartnerVessel;
		}

		public bool GetData(BELNETEC.LORVORIX.Protocol.Model.FishingActivityReport report)
		{
			report.InspectionMarker = ckInspectionMarker.Checked;
			report.LastReportMarker = ckLastReportMarker.Checked;

			report.VesselActivity = (BELNETEC.LORVORIX.Protocol.Model.VesselActivity)cbVesselActivity.SelectedItem;
			if (cbNorwegianStockType.SelectedItem != null && cbNorwegianStockType.SelectedItem.GetType() != typeof(string ))
			{
				report.NorwegianStockType = (BELNETEC.LORVORIX.Protocol.Model.NorwegianStockSpecification)cbNorwegianStockType.SelectedItem;
			}
			else
				report.NorwegianStockType = null;

			report.PartnerVessel = pairFishingPartnerControl1.PairFishingPartner;

			return true;
		}

		public void SetData(BELNETEC.LORVORIX.Protocol.Model.ActivityWithoutFishingReport report)
		{
			InitControls();
			ckInspectionMarker.Checked = report.InspectionMarker;
			ckLastReportMarker.Checked = report.LastReportMarker;
			if (report.VesselActivity != null)
				cbVesselActivity.SelectedItem = TripManager.GetVesselActivity(report.VesselActivity.ID);
			pairFishingPartnerControl1.PairFishingPartner = report.PartnerVessel;
		}

		public bool GetData(BELNETEC.LORVORIX.Protocol.Model.ActivityWithoutFishingReport report)
		{
			report.InspectionMarker = ckInspectionMarker.Checked;
			report.LastReportMarker = ckLastReportMarker.Checked;
			report.VesselActivity = (BELNETEC.LORVORIX.Protocol.Model.VesselActivity)cbVesselActivity.SelectedItem;

			report.PartnerVessel = pairFishingPartnerControl1.PairFishingPartner;

			return true;
		}

		/// <summary>
		/// Checks run in order and stop at the first failure: a missing activity when one is
		/// required, then activity ID 5 when fishing activity is not allowed, then the partner
		/// control's own Validate.
		/// </summary>
		public bool Validate(bool forceSelectActivity, bool allowFishingVesselActivity)
		{
			if (forceSelectActivity && cbVesselActivity.SelectedItem == null)
			{
				MessageBox.Show(this, Properties.Resources.MustSelectActivity, Properties.Resources.AppName,
																				MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				return false;
			}
			if (!allowFishingVesselActivity && cbVesselActivity.SelectedItem != null && ((BELNETEC.LORVORIX.Protocol.Model.VesselActivity)cbVesselActivity.SelectedItem).ID == 5)
			{
				MessageBox.Show(this, Properties.Resources.InvalidAreaSelectedForReportWithoutFishingActivity, Properties.Resources.AppName,
																				MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
				return false;
			}

			if (!pairFishingPartnerControl1.Validate())
				return false;
			return true;

		}
	}
}
