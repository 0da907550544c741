/*
 * Runs a multi-page wizard that collects a prior notification of return: the destination entities,
 * the relevant area with its entry or exit coordinates, the purpose of call, the port and
 * predicted arrival and landing times, the species on board and the species to be landed, and the
 * send and preview options. Next and Finish both call Validate, which checks only the tab that is
 * currently selected, so a page's rules run as the user moves on from it. Choosing an area starts
 * a BackgroundWorker that searches the trip for that area's exit or entry position and fills the
 * coordinates when it finishes. Finish creates or updates the operation, links the landed
 * quantities back to the species on board, may show a confirmation dialog, and then hands over to
 * the base wizard.
 */
using BELNETEC.LORVORIX.Business;
using BELNETEC.LORVORIX.Model;
using BELNETEC.LORVORIX.Operations;
using BELNETEC.LORVORIX.Operations.UIControls;
using BELNETEC.LORVORIX.Protocol.Model;
using BELNETEC.LORVORIX.Protocol.Model.Base;
using BELNETEC.LORVORIX.UIControls;
using BELNETEC.Utilities;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BELNETEC.LORVORIX.Reports
{
	public class PriorNotificationOfReturnOperationWizardForm : GenericWizardForm
	{
		/// <summary>
		/// The operation being edited. It is null for a new notification until Finish creates one,
		/// and callers read it back through Operation.
		/// </summary>
		private PriorNotificationOfReturnOperation mOperation;

		/// <summary>
		/// True while Load copies an existing operation into the controls. SelectArea raises
		/// AreaSelectedEvent, and this flag stops that event from starting a search that would
		/// overwrite the saved coordinates.
		/// </summary>
		private bool mLoadingFormData = false;

		private IContainer components;

		private TabPage tabPage4;

		private GenericWizPage genericWizPage4;

		private TabPage tabPage3;

		private GenericWizPage genericWizPage3;

		private TabPage tabPage5;

		private GenericWizPage genericWizPage5;

		private TabPage tabPage6;

		private GenericWizPage genericWizPage6;

		private ReportsDestinationEntitiesControl reportsDestinationEntitiesControl1;

		private Label label2;

		private DateTimePicker dtpLandingDate;

		private Label labelLandingDate;

		private Label labelArrivalDate;

		private DateTimePicker dtpArrivalDate;

		private Label label1;

		private Label label6;

		private Label label4;

		private RelevantAreaPickerControl fishZonePickerControl1;

		private CheckBox ckDontPreview;

		private CheckBox ckDontSendReportNow;

		private LatitudeLongitudeControl latitudeLongitudeControl1;

		private AreaPortPickerControl areaPortPickerControl1;

		private Label label7;

		private SpecieSelectControl specieSelectControl2;

		private Label label8;

		private SplitContainer splitContainer1;

		private SpecieSelectControl specieSelectControl1;

		private SpecieListControl specieListControl1;

		private Label label9;

		private PurposeOfCallControl purposeOfCallControl1;

		private Label labelAutoDetectLocation;

		private BackgroundWorker backgroundWorker1;

		private TableLayoutPanel panelSearch;

		private Button buttonSearchCancel;

		public PriorNotificationOfReturnOperation Operation => mOperation;

		/// <summary>
		/// Read this after Finish, because Finish can rewrite the checkbox from the confirmation
		/// dialog's SendReport choice.
		/// </summary>
		public bool SendReportNow => !ckDontSendReportNow.Checked;
        /// <summary>
        /// With no operation, Load falls back to the current trip's area and Finish builds a new
        /// operation.
        /// </summary>
        public PriorNotificationOfReturnOperationWizardForm()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Edit mode: Load fills every page from this operation, and Finish writes the changes back
		/// into the same object.
		/// </summary>
		public PriorNotificationOfReturnOperationWizardForm(PriorNotificationOfReturnOperation operation)
		{
			InitializeComponent();
			mOperation = operation;
		}

		/// <summary>
		/// Defaults come first: both pickers get the current UTC time, the stock is loaded with
		/// every species selected, and the latest GPS fix, if any, becomes the default position.
		/// Then either the trip's area is chosen (new report) or the operation's stored values
		/// replace the defaults (edit).
		/// </summary>
		private void PriorNotificationOfReturnOperationWizardForm_Load(object sender, EventArgs e)
		{
			buttonAdvanceMode.Visible = false;
			dtpLandingDate.Value = DateTime.Now.ToUniversalTime();
			dtpArrivalDate.Value = DateTime.Now.ToUniversalTime();
			splitContainer1.Panel2Collapsed = true;
			specieSelectControl1.SetSpecies(OperationsManager.GetStock(), selectAllSpecies: true, useSavedInfo: false, alsoUseSavedInfoDefaults: false);
			if (NavigationManager.Instance.CurrentGPSReport != null)
			{
				latitudeLongitudeControl1.Latitude = NavigationManager.Instance.CurrentGPSReport.latitude;
				latitudeLongitudeControl1.Longitude = NavigationManager.Instance.CurrentGPSReport.longitude;
			}
			if (mOperation == null)
			{
				if (TripManager.CurrentTrip != null && TripManager.CurrentTrip.RelevantArea != null)
				{
					fishZonePickerControl1.SelectArea(TripManager.CurrentTrip.RelevantArea);
				}
				// The early return means the lines below run only when an existing operation is
				// being edited.
				return;
			}
			mLoadingFormData = true;
			dtpArrivalDate.Value = mOperation.OperationData.PredictedDateTimeOfArrivalToPort;
			dtpLandingDate.Value = mOperation.OperationData.PredictedDateTimeOfLanding;
			fishZonePickerControl1.SelectArea(mOperation.OperationData.RelevantArea);
			latitudeLongitudeControl1.Latitude = mOperation.OperationData.AreaEnterOrLeaveLatLong.LatitudeDegrees;
			latitudeLongitudeControl1.Longitude = mOperation.OperationData.AreaEnterOrLeaveLatLong.LongitudeDegrees;
			purposeOfCallControl1.SelectedPurposeOfCall = mOperation.OperationData.PurposeOfCall;
			if (mOperation.OperationData.Port != null)
			{
				areaPortPickerControl1.SelectedPort = mOperation.OperationData.Port;
			}
			reportsDestinationEntitiesControl1.SelectedDestinationEntities = mOperation.OperationData.ReportDestinationEntities;
			// The destinations of an existing operation are shown but cannot be changed here.
			reportsDestinationEntitiesControl1.Enabled = false;
			mLoadingFormData = false;
		}

		/// <summary>
		/// Each block checks only when its tab is the selected one, so a call checks just the page
		/// being left. The first failing check shows its message and returns false, and the wizard
		/// stays on that page.
		/// </summary>
		private bool Validate()
		{
			if (mTabControl.SelectedTab == tabPage1 && !reportsDestinationEntitiesControl1.Validate())
			{
				return false;
			}

			if (mTabControl.SelectedTab == tabPage2)
			{
				if (latitudeLongitudeControl1.IsLatitudeNull)
				{
					MessageBox.Show(this, Properties.Resources.InvalidLatitude, Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
					return false;
				}

				if (latitudeLongitudeControl1.IsLongitudeNull)
				{
					MessageBox.Show(this, Properties.Resources.InvalidLongitude, Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
					return false;
				}

				if (!latitudeLongitudeControl1.Validate())
				{
					MessageBox.Show(this, Properties.Resources.InvalidCoordenates, Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
					return false;
				}

				if (fishZonePickerControl1.SelectedRelevantArea == null)
				{
					MessageBox.Show(this, Properties.Resources.MustSelectArea, Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
					return false;
				}
			}

			if (mTabControl.SelectedTab == tabPage3)
			{
				if (purposeOfCallControl1.SelectedPurposeOfCall == PurposeOfCallType.None)
				{
					MessageBox.Show(this, Properties.Resources.MustSelectPurposeOfCall, Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
					return false;
				}

				if (areaPortPickerControl1.SelectedPort == null)
				{
					MessageBox.Show(this, Properties.Resources.MustSelectPort, Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
					return false;
				}

				// The pickers are compared with DateTime.UtcNow, and a time equal to now also
				// fails. For example, if Load set the picker to 10:00 and the user clicks Next at
				// 10:02 without changing it, the default is rejected.
				if (dtpArrivalDate.Value <= DateTime.UtcNow)
				{
					MessageBox.Show(string.Format(Properties.Resources.XDateCannotBeBeforeCurrentDate, labelArrivalDate.Text), Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return false;
				}

				if (dtpLandingDate.Value <= DateTime.UtcNow)
				{
					MessageBox.Show(string.Format(Properties.Resources.XDateCannotBeBeforeCurrentDate, labelLandingDate.Text), Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return false;
				}

				// Both predicted times are also checked against the current trip's departure date,
				// which is printed in the message with the label of the field that failed.
				if (dtpArrivalDate.Value < TripManager.CurrentTrip.DepartureDate)
				{
					MessageBox.Show(string.Format(Properties.Resources.DateBeforeTripStart, TripManager.CurrentTrip.DepartureDate.ToString("yyyy-MM-dd HH:mm")) + " [" + labelArrivalDate.Text + "]", Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return false;
				}

				if (dtpLandingDate.Value < TripManager.CurrentTrip.DepartureDate)
				{
					MessageBox.Show(string.Format(Properties.Resources.DateBeforeTripStart, TripManager.CurrentTrip.DepartureDate.ToString("yyyy-MM-dd HH:mm")) + " [" + labelLandingDate.Text + "]", Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return false;
				}

				if (dtpArrivalDate.Value < TripManager.CurrentTrip.DepartureDate)
				{
					MessageBox.Show(string.Format(Properties.Resources.DateBeforeTripStart, TripManager.CurrentTrip.DepartureDate.ToString("yyyy-MM-dd HH:mm")) + " [" + labelArrivalDate.Text + "]", Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
					return false;
				}

				// Landing may be at the same time as arrival, but not earlier.
				if (dtpLandingDate.Value < dtpArrivalDate.Value)
				{
					MessageBox.Show(this, Properties.Resources.ExpectedLANDateNotBeforeExpectedRTPDate, Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1);
					return false;
				}
			}

			if (mTabControl.SelectedTab == tabPage4)
			{
				if (!specieSelectControl1.Validate())
				{
					return false;
				}

				// Leaving page 4 with no species selected is allowed only if the user answers Yes.
				int selectedSpeciesCount = specieSelectControl1.GetSelectedSpeciesCount();
				if (selectedSpeciesCount == 0 && MessageBox.Show(this, Properties.Resources.ConfirmNoSpecies, Properties.Resources.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
				{
					return false;
				}

				// The selected species are cloned, so that editing them on the next page does not
				// change the objects in the on-board list. Each clone's landed fields are set to
				// the amount on board, and this becomes the upper limit checked on page 5. For
				// example, with 120 kg of a species on board, entering 130 kg on page 5 is
				// rejected.
				List<Specie> list = specieSelectControl1.GetSelectedSpecies().ConvertAll((Specie x) => x.Clone() as Specie);
				foreach (Specie item in list)
				{
					item.LandedOrTranshipedWeightKg = item.WeightOfFishKg;
					item.LandedOrTranshipedNumberOfFish = item.NumberOfFish;
				}

				// The second argument is the select-all flag, so every species starts selected
				// only when the purpose of call is LAN. The list on page 5 is rebuilt each time
				// page 4 passes validation.
				specieSelectControl2.SetSpecies(list, purposeOfCallControl1.SelectedPurposeOfCall == PurposeOfCallType.LAN, useSavedInfo: true, alsoUseSavedInfoDefaults: false);
			}

			if (mTabControl.SelectedTab == tabPage5)
			{
				if (!specieSelectControl2.Validate())
				{
					return false;
				}

				int selectedSpeciesCount2 = specieSelectControl2.GetSelectedSpeciesCount();
				// For a LAN purpose at least one species must be chosen for landing. For other
				// purposes an empty list is accepted.
				if (purposeOfCallControl1.SelectedPurposeOfCall == PurposeOfCallType.LAN && selectedSpeciesCount2 == 0)
				{
					MessageBox.Show(this, Properties.Resources.ForLandingReasonMustSelectSpeciesToLand, Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1);
					return false;
				}

				List<Specie> list2 = specieSelectControl2.GetSelectedSpecies();
				foreach (Specie item2 in list2)
				{
					if (item2.WeightOfFishKg <= 0)
					{
						MessageBox.Show(this, string.Format(Properties.Resources.SelectedSpecieWithNegativeWeight, item2.ToString(), item2.WeightOfFishKg, item2.LandedOrTranshipedWeightKg));
						return false;
					}
					if (item2.WeightOfFishKg > item2.LandedOrTranshipedWeightKg)
					{
						MessageBox.Show(this, string.Format(Properties.Resources.SelectedSpecieWithMoreWeightThatOnboard, item2.ToString(), item2.WeightOfFishKg, item2.LandedOrTranshipedWeightKg));
						return false;
					}
					if (item2.NumberOfFish < 0)
					{
						MessageBox.Show(this, string.Format(Properties.Resources.SelectedSpecieWithNegativeQuantity, item2.ToString(), item2.NumberOfFish, item2.LandedOrTranshipedNumberOfFish));
						return false;
					}
					if (item2.NumberOfFish > item2.LandedOrTranshipedNumberOfFish)
					{
						MessageBox.Show(this, string.Format(Properties.Resources.SelectedSpecieWithMoreQuantityThatOnboard, item2.ToString(), item2.NumberOfFish, item2.LandedOrTranshipedNumberOfFish));
						return false;
					}
				}
			}

			// Choosing not to send the report now needs an explicit Yes before the last page is
			// accepted.
			if (mTabControl.SelectedTab == tabPage6 && ckDontSendReportNow.Checked && MessageBox.Show(this, Properties.Resources.ReallyDontSendRepNow, Properties.Resources.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button1) != DialogResult.Yes)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// A search starts only when no search is running, an area is selected and the form is not
		/// loading data. The coordinate entry stays disabled until RunWorkerCompleted enables it
		/// again.
		/// </summary>
		private void fishZonePickerControl1_AreaSelectedEvent(object sender, EventArgs e)
		{
			if (!backgroundWorker1.IsBusy && fishZonePickerControl1.SelectedRelevantArea != null && fishZonePickerControl1.HasAnySelectedArea && !mLoadingFormData)
			{
				labelAutoDetectLocation.Text = Properties.Resources.SearchingAreaEntryExitCoordenates;
				labelAutoDetectLocation.ForeColor = Color.White;
				panelSearch.Visible = true;
				buttonSearchCancel.Visible = true;
				latitudeLongitudeControl1.Enabled = false;
				backgroundWorker1.RunWorkerAsync();
			}
		}

		/// <summary>
		/// Runs on the worker thread. The exit position is tried first, and the entry position only
		/// when no exit is found. The result is an ArrayList of latitude, longitude, time and a
		/// flag that is true for an exit. If neither search succeeds, e.Result stays null.
		/// </summary>
		private void backgroundWorker1_DoWork(object sender, System.ComponentModel.DoWorkEventArgs e)
		{
			RelevantArea relevantArea = fishZonePickerControl1.SelectedRelevantArea;
			if (TripManager.GetAreaExitCoordinates(relevantArea, out double latitude, out double longitude, out DateTime dateTime, backgroundWorker1))
			{
				e.Result = new ArrayList
				{
					latitude,
					longitude,
					dateTime,
					true
				};
			}
			else if (TripManager.GetAreaEntryCoordinates(relevantArea, out latitude, out longitude, out dateTime, backgroundWorker1))
			{
				e.Result = new ArrayList
				{
					latitude,
					longitude,
					dateTime,
					false
				};
			}

			// Cancellation is checked only after the searches return. Setting Cancel makes the
			// completion handler discard any result that was found.
			if (backgroundWorker1.CancellationPending)
			{
				e.Cancel = true;
			}
		}

		/// <summary>
		/// Runs on the UI thread. Error and Cancelled are checked before Result because reading
		/// e.Result after an error or a cancellation throws. Each of the three outcomes other than
		/// a found position clears the coordinates.
		/// </summary>
		private void backgroundWorker1_RunWorkerCompleted(object sender, System.ComponentModel.RunWorkerCompletedEventArgs e)
		{
			latitudeLongitudeControl1.Enabled = true;
			buttonSearchCancel.Visible = false;
			if (e.Error != null)
			{
				Logger.WriteError("Error searching area exit coordinates in PNO.", e.Error);
				latitudeLongitudeControl1.Clear();
				labelAutoDetectLocation.Text = Properties.Resources.ErrorSearchingAreaExit;
				labelAutoDetectLocation.ForeColor = Color.LightSalmon;
				return;
			}

			if (e.Cancelled)
			{
				latitudeLongitudeControl1.Clear();
				return;
			}

			if (e.Result != null)
			{
				ArrayList arrayList = e.Result as ArrayList;
				latitudeLongitudeControl1.Latitude = (double)arrayList[0];
				latitudeLongitudeControl1.Longitude = (double)arrayList[1];
				// Index 3 is the flag from DoWork, and it decides whether the found time is
				// reported as an area exit or an area entry.
				if ((bool)arrayList[3])
				{
					labelAutoDetectLocation.Text = string.Format(Properties.Resources.AreaExitFoundInDate, ((DateTime)arrayList[2]).ToString("yyyy-MM-dd HH:mm"));
				}
				else
				{
					labelAutoDetectLocation.Text = string.Format(Properties.Resources.AreaEntryFoundInDate, ((DateTime)arrayList[2]).ToString("yyyy-MM-dd HH:mm"));
				}

				labelAutoDetectLocation.ForeColor = Color.LightGreen;
			}
			else
			{
				latitudeLongitudeControl1.Clear();
				labelAutoDetectLocation.Text = Properties.Resources.AreaExitNotFound;
			}
		}

		/// <summary>
		/// This only asks for cancellation. The worker keeps running until its current search
		/// returns, and until then new area selections are ignored because IsBusy is still true.
		/// </summary>
		private void button1_Click(object sender, EventArgs e)
		{
			backgroundWorker1.CancelAsync();
			latitudeLongitudeControl1.Enabled = true;
			panelSearch.Visible = false;
		}

		/// <summary>
		/// The base wizard moves to the next page only after the current page passes Validate.
		/// </summary>
		protected override void Next()
		{
			if (Validate())
			{
				base.Next();
			}
		}

		/// <summary>
		/// Validate checks only the final page here, so the earlier pages rely on having passed
		/// when they were left.
		/// </summary>
		protected override void Finish()
		{
			if (!Validate())
			{
				return;
			}

			if (mOperation == null)
			{
				mOperation = new PriorNotificationOfReturnOperation();
				mOperation.OperationData = new PriorNotificationOfReturnReport();
				// A new operation is created already in the Finished state.
				mOperation.StateEnum = StockOperationStateEnum.Finished;
			}

			mOperation.OperationData.PurposeOfCall = purposeOfCallControl1.SelectedPurposeOfCall;
			mOperation.OperationData.Port = areaPortPickerControl1.SelectedPort;
			mOperation.OperationData.PredictedDateTimeOfLanding = dtpLandingDate.Value;
			mOperation.OperationData.PredictedDateTimeOfArrivalToPort = dtpArrivalDate.Value;
			mOperation.OperationData.DateTripStarted = TripManager.CurrentTrip.DepartureDate;
			mOperation.OperationData.RelevantArea = fishZonePickerControl1.SelectedRelevantArea;
			mOperation.OperationData.AreaEnterOrLeaveLatLong.LatitudeDegrees = latitudeLongitudeControl1.Latitude;
			mOperation.OperationData.AreaEnterOrLeaveLatLong.LongitudeDegrees = latitudeLongitudeControl1.Longitude;
			// Both lists are taken fresh from the controls. The landed fields of the on-board
			// species are reset to zero, and each species to be landed then copies its weight and
			// count onto the matching on-board entry found with AreTheSameSpecie. For example, if
			// 200 kg of cod is on board and 150 kg is to be landed, the on-board cod ends with a
			// landed weight of 150, while species that are not landed keep 0.
			mOperation.OperationData.SpeciesOnBoard = specieSelectControl1.GetSelectedSpecies();
			mOperation.OperationData.SpeciesToBeLanded = specieSelectControl2.GetSelectedSpecies();
			foreach (Specie item in mOperation.OperationData.SpeciesOnBoard)
			{
				item.LandedOrTranshipedWeightKg = 0  ;
				item.LandedOrTranshipedNumberOfFish = 0;
			}

			using (List<Specie>.Enumerator enumerator2 = mOperation.OperationData.SpeciesToBeLanded.GetEnumerator())
			{
				while (enumerator2.MoveNext())
				{
					Specie specie = enumerator2.Current;
					Specie specie2 = mOperation.OperationData.SpeciesOnBoard.Find((Specie x) => Specie.AreTheSameSpecie(x, specie));
					if (specie2 != null)
					{
						specie2.LandedOrTranshipedWeightKg = specie.WeightOfFishKg;
						specie2.LandedOrTranshipedNumberOfFish = specie.NumberOfFish;
					}
				}
			}

			mOperation.OperationData.ReportDestinationEntities = reportsDestinationEntitiesControl1.SelectedDestinationEntities;
			// If the preview is cancelled, the wizard stays open, but the values above have
			// already been written into mOperation. On OK, the dialog's send choice replaces the
			// checkbox value.
			if (!ckDontPreview.Checked)
			{
				OperationConfirmationForm operationConfirmationForm = new OperationConfirmationForm(isOperation: true, mOperation.OperationData, showDontSendReportCB: true, ckDontSendReportNow.Checked);
				if (operationConfirmationForm.ShowDialog() != DialogResult.OK)
				{
					return;
				}

				ckDontSendReportNow.Checked = !operationConfirmationForm.SendReport;
			}

			base.Finish();
		}

		/// <summary>
		/// Frees the designer components and then lets the base form dispose the rest.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Designer layout. It adds pages 3 to 6 to the base tab control, and because each
		/// SetChildIndex call moves a tab to index 0, the last call for tabPage1 leaves the tabs in
		/// order 1 to 6. It also wires the Load, area selection, worker and cancel button events
		/// that the methods above depend on.
		/// </summary>
		private void InitializeComponent()
		{
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PriorNotificationOfReturnOperationWizardForm));
			this.splitContainer1 = new System.Windows.Forms.SplitContainer();
			this.specieSelectControl1 = new BELNETEC.LORVORIX.Operations.SpecieSelectControl();
			this.specieListControl1 = new BELNETEC.LORVORIX.Operations.SpecieListControl();
			this.tabPage4 = new System.Windows.Forms.TabPage();
			this.genericWizPage4 = new BELNETEC.LORVORIX.UIControls.GenericWizPage();
			this.label7 = new System.Windows.Forms.Label();
			this.tabPage3 = new System.Windows.Forms.TabPage();
			this.genericWizPage3 = new BELNETEC.LORVORIX.UIControls.GenericWizPage();
			this.label9 = new System.Windows.Forms.Label();
			this.purposeOfCallControl1 = new BELNETEC.LORVORIX.Operations.UIControls.PurposeOfCallControl();
			this.dtpLandingDate = new System.Windows.Forms.DateTimePicker();
			this.areaPortPickerControl1 = new BELNETEC.LORVORIX.UIControls.AreaPortPickerControl();
			this.labelLandingDate = new System.Windows.Forms.Label();
			this.labelArrivalDate = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.dtpArrivalDate = new System.Windows.Forms.DateTimePicker();
			this.tabPage5 = new System.Windows.Forms.TabPage();
			this.genericWizPage5 = new BELNETEC.LORVORIX.UIControls.GenericWizPage();
			this.specieSelectControl2 = new BELNETEC.LORVORIX.Operations.SpecieSelectControl();
			this.label8 = new System.Windows.Forms.Label();
			this.tabPage6 = new System.Windows.Forms.TabPage();
			this.genericWizPage6 = new BELNETEC.LORVORIX.UIControls.GenericWizPage();
			this.ckDontPreview = new System.Windows.Forms.CheckBox();
			this.ckDontSendReportNow = new System.Windows.Forms.CheckBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label6 = new System.Windows.Forms.Label();
			this.label4 = new System.Windows.Forms.Label();
			this.latitudeLongitudeControl1 = new BELNETEC.LORVORIX.UIControls.LatitudeLongitudeControl();
			this.reportsDestinationEntitiesControl1 = new BELNETEC.LORVORIX.UIControls.ReportsDestinationEntitiesControl();
			this.fishZonePickerControl1 = new BELNETEC.LORVORIX.UIControls.RelevantAreaPickerControl();
			this.labelAutoDetectLocation = new System.Windows.Forms.Label();
			this.backgroundWorker1 = new System.ComponentModel.BackgroundWorker();
			this.panelSearch = new System.Windows.Forms.TableLayoutPanel();
			this.buttonSearchCancel = new System.Windows.Forms.Button();
			this.tabPage1.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.genericWizPage1.SuspendLayout();
			this.genericWizPage2.SuspendLayout();
			this.mTabControl.SuspendLayout();
			this.splitContainer1.Panel1.SuspendLayout();
			this.splitContainer1.Panel2.SuspendLayout();
			this.splitContainer1.SuspendLayout();
			this.tabPage4.SuspendLayout();
			this.genericWizPage4.SuspendLayout();
			this.tabPage3.SuspendLayout();
			this.genericWizPage3.SuspendLayout();
			this.tabPage5.SuspendLayout();
			this.genericWizPage5.SuspendLayout();
			this.tabPage6.SuspendLayout();
			this.genericWizPage6.SuspendLayout();
			this.panelSearch.SuspendLayout();
			this.SuspendLayout();
			resources.ApplyResources(this.tabPage1, "tabPage1");
			resources.ApplyResources(this.tabPage2, "tabPage2");
			resources.ApplyResources(this.genericWizPage1, "genericWizPage1");
			this.genericWizPage1.Controls.Add(this.label2);
			this.genericWizPage1.Controls.Add(this.reportsDestinationEntitiesControl1);
			resources.ApplyResources(this.genericWizPage2, "genericWizPage2");
			this.genericWizPage2.Controls.Add(this.panelSearch);
			this.genericWizPage2.Controls.Add(this.latitudeLongitudeControl1);
			this.genericWizPage2.Controls.Add(this.label6);
			this.genericWizPage2.Controls.Add(this.label4);
			this.genericWizPage2.Controls.Add(this.fishZonePickerControl1);
			this.mTabControl.Controls.Add(this.tabPage3);
			this.mTabControl.Controls.Add(this.tabPage4);
			this.mTabControl.Controls.Add(this.tabPage5);
			this.mTabControl.Controls.Add(this.tabPage6);
			resources.ApplyResources(this.mTabControl, "mTabControl");
			this.mTabControl.Controls.SetChildIndex(this.tabPage6, 0);
			this.mTabControl.Controls.SetChildIndex(this.tabPage5, 0);
			this.mTabControl.Controls.SetChildIndex(this.tabPage4, 0);
			this.mTabControl.Controls.SetChildIndex(this.tabPage3, 0);
			this.mTabControl.Controls.SetChildIndex(this.tabPage2, 0);
			this.mTabControl.Controls.SetChildIndex(this.tabPage1, 0);
			resources.ApplyResources(this.splitContainer1, "splitContainer1");
			this.splitContainer1.Name = "splitContainer1";
			this.splitContainer1.Panel1.Controls.Add(this.specieSelectControl1);
			this.splitContainer1.Panel2.Controls.Add(this.specieListControl1);
			resources.ApplyResources(this.specieSelectControl1, "specieSelectControl1");
			this.specieSelectControl1.ForeColor = System.Drawing.Color.Black;
			this.specieSelectControl1.Name = "specieSelectControl1";
			this.specieSelectControl1.ShowFAOGearTypeColumn = true;
			this.specieSelectControl1.ShowFishPresentationColumn = false;
			this.specieSelectControl1.ShowOperationMarker = false;
			resources.ApplyResources(this.specieListControl1, "specieListControl1");
			this.specieListControl1.ForeColor = System.Drawing.Color.Black;
			this.specieListControl1.LinkColor = System.Drawing.Color.White;
			this.specieListControl1.Name = "specieListControl1";
			this.specieListControl1.ReadOnly = false;
			this.specieListControl1.ShowNumberOfFishColumn = true;
			this.specieListControl1.WeightHeaderSize = 60;
			this.specieListControl1.WeightHeaderText = "Peso [Kg]";
			this.tabPage4.Controls.Add(this.genericWizPage4);
			resources.ApplyResources(this.tabPage4, "tabPage4");
			this.tabPage4.Name = "tabPage4";
			this.tabPage4.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.genericWizPage4, "genericWizPage4");
			this.genericWizPage4.BackColor = System.Drawing.Color.Transparent;
			this.genericWizPage4.Controls.Add(this.label7);
			this.genericWizPage4.Controls.Add(this.splitContainer1);
			this.genericWizPage4.Name = "genericWizPage4";
			resources.ApplyResources(this.label7, "label7");
			this.label7.BackColor = System.Drawing.Color.Transparent;
			this.label7.ForeColor = System.Drawing.Color.White;
			this.label7.Name = "label7";
			this.tabPage3.Controls.Add(this.genericWizPage3);
			resources.ApplyResources(this.tabPage3, "tabPage3");
			this.tabPage3.Name = "tabPage3";
			this.tabPage3.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.genericWizPage3, "genericWizPage3");
			this.genericWizPage3.BackColor = System.Drawing.Color.Transparent;
			this.genericWizPage3.Controls.Add(this.label9);
			this.genericWizPage3.Controls.Add(this.purposeOfCallControl1);
			this.genericWizPage3.Controls.Add(this.dtpLandingDate);
			this.genericWizPage3.Controls.Add(this.areaPortPickerControl1);
			this.genericWizPage3.Controls.Add(this.labelLandingDate);
			this.genericWizPage3.Controls.Add(this.labelArrivalDate);
			this.genericWizPage3.Controls.Add(this.label1);
			this.genericWizPage3.Controls.Add(this.dtpArrivalDate);
			this.genericWizPage3.Name = "genericWizPage3";
			resources.ApplyResources(this.label9, "label9");
			this.label9.Name = "label9";
			resources.ApplyResources(this.purposeOfCallControl1, "purposeOfCallControl1");
			this.purposeOfCallControl1.Name = "purposeOfCallControl1";
			resources.ApplyResources(this.dtpLandingDate, "dtpLandingDate");
			this.dtpLandingDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpLandingDate.Name = "dtpLandingDate";
			this.areaPortPickerControl1.BackColor = System.Drawing.Color.Transparent;
			this.areaPortPickerControl1.LevelsCount = 2;
			resources.ApplyResources(this.areaPortPickerControl1, "areaPortPickerControl1");
			this.areaPortPickerControl1.Name = "areaPortPickerControl1";
			this.areaPortPickerControl1.ShowTitle = false;
			this.areaPortPickerControl1.Title = "Selecção de Porto";
			resources.ApplyResources(this.labelLandingDate, "labelLandingDate");
			this.labelLandingDate.BackColor = System.Drawing.Color.Transparent;
			this.labelLandingDate.ForeColor = System.Drawing.Color.White;
			this.labelLandingDate.Name = "labelLandingDate";
			resources.ApplyResources(this.labelArrivalDate, "labelArrivalDate");
			this.labelArrivalDate.BackColor = System.Drawing.Color.Transparent;
			this.labelArrivalDate.ForeColor = System.Drawing.Color.White;
			this.labelArrivalDate.Name = "labelArrivalDate";
			resources.ApplyResources(this.label1, "label1");
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.ForeColor = System.Drawing.Color.White;
			this.label1.Name = "label1";
			resources.ApplyResources(this.dtpArrivalDate, "dtpArrivalDate");
			this.dtpArrivalDate.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
			this.dtpArrivalDate.Name = "dtpArrivalDate";
			this.tabPage5.Controls.Add(this.genericWizPage5);
			resources.ApplyResources(this.tabPage5, "tabPage5");
			this.tabPage5.Name = "tabPage5";
			this.tabPage5.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.genericWizPage5, "genericWizPage5");
			this.genericWizPage5.BackColor = System.Drawing.Color.Transparent;
			this.genericWizPage5.Controls.Add(this.specieSelectControl2);
			this.genericWizPage5.Controls.Add(this.label8);
			this.genericWizPage5.Name = "genericWizPage5";
			resources.ApplyResources(this.specieSelectControl2, "specieSelectControl2");
			this.specieSelectControl2.ForeColor = System.Drawing.Color.Black;
			this.specieSelectControl2.Name = "specieSelectControl2";
			this.specieSelectControl2.ShowFAOGearTypeColumn = true;
			this.specieSelectControl2.ShowFishPresentationColumn = false;
			resources.ApplyResources(this.label8, "label8");
			this.label8.BackColor = System.Drawing.Color.Transparent;
			this.label8.ForeColor = System.Drawing.Color.White;
			this.label8.Name = "label8";
			this.tabPage6.Controls.Add(this.genericWizPage6);
			resources.ApplyResources(this.tabPage6, "tabPage6");
			this.tabPage6.Name = "tabPage6";
			this.tabPage6.UseVisualStyleBackColor = true;
			resources.ApplyResources(this.genericWizPage6, "genericWizPage6");
			this.genericWizPage6.BackColor = System.Drawing.Color.Transparent;
			this.genericWizPage6.Controls.Add(this.ckDontPreview);
			this.genericWizPage6.Controls.Add(this.ckDontSendReportNow);
			this.genericWizPage6.Name = "genericWizPage6";
			resources.ApplyResources(this.ckDontPreview, "ckDontPreview");
			this.ckDontPreview.BackColor = System.Drawing.Color.Transparent;
			this.ckDontPreview.Name = "ckDontPreview";
			this.ckDontPreview.UseVisualStyleBackColor = false;
			resources.ApplyResources(this.ckDontSendReportNow, "ckDontSendReportNow");
			this.ckDontSendReportNow.Name = "ckDontSendReportNow";
			this.ckDontSendReportNow.UseVisualStyleBackColor = true;
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.ForeColor = System.Drawing.Color.White;
			resources.ApplyResources(this.label2, "label2");
			this.label2.Name = "label2";
			resources.ApplyResources(this.label6, "label6");
			this.label6.BackColor = System.Drawing.Color.Transparent;
			this.label6.ForeColor = System.Drawing.Color.White;
			this.label6.Name = "label6";
			resources.ApplyResources(this.label4, "label4");
			this.label4.BackColor = System.Drawing.Color.Transparent;
			this.label4.ForeColor = System.Drawing.Color.White;
			this.label4.Name = "label4";
			this.latitudeLongitudeControl1.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.latitudeLongitudeControl1, "latitudeLongitudeControl1");
			this.latitudeLongitudeControl1.Name = "latitudeLongitudeControl1";
			this.latitudeLongitudeControl1.WasChangedByUser = false;
			resources.ApplyResources(this.reportsDestinationEntitiesControl1, "reportsDestinationEntitiesControl1");
			this.reportsDestinationEntitiesControl1.Name = "reportsDestinationEntitiesControl1";
			this.fishZonePickerControl1.BackColor = System.Drawing.Color.Transparent;
			resources.ApplyResources(this.fishZonePickerControl1, "fishZonePickerControl1");
			this.fishZonePickerControl1.Name = "fishZonePickerControl1";
			this.fishZonePickerControl1.AreaSelectedEvent += new System.EventHandler(this.fishZonePickerControl1_AreaSelectedEvent);
			resources.ApplyResources(this.labelAutoDetectLocation, "labelAutoDetectLocation");
			this.labelAutoDetectLocation.ForeColor = System.Drawing.Color.LightGreen;
			this.labelAutoDetectLocation.Name = "labelAutoDetectLocation";
			this.backgroundWorker1.WorkerSupportsCancellation = true;
			this.backgroundWorker1.DoWork += new System.ComponentModel.DoWorkEventHandler(this.backgroundWorker1_DoWork);
			this.backgroundWorker1.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.backgroundWorker1_RunWorkerCompleted);
			resources.ApplyResources(this.panelSearch, "panelSearch");
			this.panelSearch.Controls.Add(this.labelAutoDetectLocation, 0, 0);
			this.panelSearch.Controls.Add(this.buttonSearchCancel, 0, 1);
			this.panelSearch.Name = "panelSearch";
			resources.ApplyResources(this.buttonSearchCancel, "buttonSearchCancel");
			this.buttonSearchCancel.ForeColor = System.Drawing.Color.Black;
			this.buttonSearchCancel.Name = "buttonSearchCancel";
			this.buttonSearchCancel.UseVisualStyleBackColor = true;
			this.buttonSearchCancel.Click += new System.EventHandler(this.button1_Click);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
			resources.ApplyResources(this, "$this");
			this.Name = "PriorNotificationOfReturnOperationWizardForm";
			this.Load += new System.EventHandler(this.PriorNotificationOfReturnOperationWizardForm_Load);
			this.tabPage1.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.genericWizPage1.ResumeLayout(false);
			this.genericWizPage2.ResumeLayout(false);
			this.genericWizPage2.PerformLayout();
			this.mTabControl.ResumeLayout(false);
			this.splitContainer1.Panel1.ResumeLayout(false);
			this.splitContainer1.Panel2.ResumeLayout(false);
			this.splitContainer1.ResumeLayout(false);
			this.tabPage4.ResumeLayout(false);
			this.tabPage4.PerformLayout();
			this.genericWizPage4.ResumeLayout(false);
			this.genericWizPage4.PerformLayout();
			this.tabPage3.ResumeLayout(false);
			this.tabPage3.PerformLayout();
			this.genericWizPage3.ResumeLayout(false);
			this.genericWizPage3.PerformLayout();
			this.tabPage5.ResumeLayout(false);
			this.tabPage5.PerformLayout();
			this.genericWizPage5.ResumeLayout(false);
			this.genericWizPage5.PerformLayout();
			this.tabPage6.ResumeLayout(false);
			this.tabPage6.PerformLayout();
			this.genericWizPage6.ResumeLayout(false);
			this.genericWizPage6.PerformLayout();
			this.panelSearch.ResumeLayout(false);
			this.panelSearch.PerformLayout();
			this.ResumeLayout(false);
		}
	}
}
