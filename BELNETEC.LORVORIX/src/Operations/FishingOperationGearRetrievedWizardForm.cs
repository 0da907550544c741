/*
 * Collects the gear-retrieval data for a fishing operation in a wizard: retrieval time, position
 * and optional depth, plus optional pages for gear lost and gear recovered. Load fills the three
 * time-and-position controls from the current UTC time, the current GPS report and any retrieval
 * already stored, and bounds them below by the shot time. Both check boxes share one handler that
 * shows or hides the loss and recovery pages. Next and Finish both run Validate on the selected
 * page, and Finish then writes the controls back into the operation. The operation must be set and
 * have a shot operation before Finish runs.
 */
using System;
using System.Windows.Forms;

using BELNETEC.LORVORIX.Business;
using BELNETEC.LORVORIX.Model;
using BELNETEC.LORVORIX.Properties;
using BELNETEC.LORVORIX.Protocol.Model;
using BELNETEC.LORVORIX.UIControls;

using GALBEVIK.LORVORIX.Protocol.Serialization;

namespace BELNETEC.LORVORIX.Operations
{
    public partial class FishingOperationGearRetrievedWizardForm : GenericWizardForm
	{
		private const int MIN_TIME_BETWEEN_SHOT_RETRIEVE_OP = 60;

		private FishingOperation mOperation;

		public FishingOperation Operation 
		{
			get 
			{
				return mOperation;
			}

			set 
			{
				mOperation = value;
			}
		}

		public FishingOperationGearRetrievedWizardForm()
		{
			InitializeComponent();
			// The first page is tabPage2; the base's empty tabPage1 is not shown. The loss and
			// recovery pages start hidden. Load shows them again according to the check boxes.
			SetTabPageVisibility( tabPage1 , false );
			SetTabPageVisibility( tabPage3 , false );
			SetTabPageVisibility( tabPage4 , false );
		}

        /// <summary>
        /// Chaining to the parameterless constructor makes sure the page visibility setup runs
        /// before the operation is stored.
        /// </summary>
        public FishingOperationGearRetrievedWizardForm( FishingOperation operation ) : this()
        {
            mOperation = operation;
        }

		private void StartFishingOperationWizardForm_Load(object sender, EventArgs e)
		{
			// The designer builds the form with the parameterless constructor, so mOperation is
			// null here and the managers are not started.
			if ( Utils.IsInDesingMode( this ) )
				return;

			//Init the FishingDiaries Registers
			if( !OperationsManager.Initialize() )
			{
				// Initialization failures are only reported; loading goes on with whatever the
				// managers hold.
				MessageBox.Show( this , Properties.Resources.ErrorInitFishingDiariesRegisters , Properties.Resources.AppName , MessageBoxButtons.OK , MessageBoxIcon.Error , MessageBoxDefaultButton.Button1 );
			}

			//Init the FishingGear Register
			if( !FishingGearManager.Initialize() )
			{
				MessageBox.Show( this , Properties.Resources.ErrorStartingFishingGearManager , Properties.Resources.AppName , MessageBoxButtons.OK , MessageBoxIcon.Error , MessageBoxDefaultButton.Button1 );
			}

			buttonAdvanceMode.Visible = false;
			// All three controls start at the same UTC time, so the loss and recovery pages
			// default to the retrieval time.
			lorvorixDateTimeLatLongControl1.DateTime = DateTime.Now.ToUniversalTime();
			lorvorixDateTimeLatLongControlLoss.DateTime = lorvorixDateTimeLatLongControl1.DateTime;
			lorvorixDateTimeLatLongControlRecovery.DateTime = lorvorixDateTimeLatLongControl1.DateTime;

			//define the GearShot MinDateTime
			if( mOperation.GearShotOperation != null )
			{
				// If the stored shot time is before the trip departure, the lower bound becomes
				// departure plus one minute, converted to UTC. For example, with departure at
				// 08:00 and shot at 07:30, the bound is 08:01 before conversion.
				DateTime minDateTime = ( mOperation.GearShotOperation.LatLongTime.TimeUTC < TripManager.CurrentTrip.DepartureDate ) ? ( TripManager.CurrentTrip.DepartureDate.AddMinutes(1).ToUniversalTime() ) : ( mOperation.GearShotOperation.LatLongTime.TimeUTC );
				lorvorixDateTimeLatLongControl1.MinDateTime				= minDateTime;
				lorvorixDateTimeLatLongControlLoss.MinDateTime			= minDateTime;
				lorvorixDateTimeLatLongControlRecovery.MinDateTime		= minDateTime;
			}

			//current gps
			if( NavigationManager.Instance.CurrentGPSReport != null )
			{
				lorvorixDateTimeLatLongControl1.Latitude = NavigationManager.Instance.CurrentGPSReport.latitude;
				lorvorixDateTimeLatLongControl1.Longitude = NavigationManager.Instance.CurrentGPSReport.longitude;

				lorvorixDateTimeLatLongControlLoss.Latitude = NavigationManager.Instance.CurrentGPSReport.latitude;
				lorvorixDateTimeLatLongControlLoss.Longitude = NavigationManager.Instance.CurrentGPSReport.longitude;

				lorvorixDateTimeLatLongControlRecovery.Latitude = NavigationManager.Instance.CurrentGPSReport.latitude;
				lorvorixDateTimeLatLongControlRecovery.Longitude = NavigationManager.Instance.CurrentGPSReport.longitude;
			}

			// When a retrieval already exists, the form is prefilled for editing. A unit count
			// above zero marks a recorded loss or recovery, which matches Finish writing 0 when a
			// box is unchecked.
			if( mOperation.GearRetrievedOperation != null )
			{
				lorvorixDateTimeLatLongControl1.SetLatLonTime( mOperation.GearRetrievedOperation.LatLongTime );
				Utils.OptionalIntFieldWrite( txFishingDepthMeters , mOperation.GearRetrievedOperation.FishingDepthMeters );

				//Loss Fishing Gear
				if( mOperation.FishingActivity.GearLossNumberOfUnits > 0 )
				{
					ckHasGearLoss.Checked										= true;
					lorvorixDateTimeLatLongControlLoss.SetLatLonTime( mOperation.FishingActivity.GearLossLatLongTime );
					Utils.OptionalIntFieldWrite( txGearLossNumberOfUnits , mOperation.FishingActivity.GearLossNumberOfUnits );
				}

				//Recovery Fishing Gear
				if( mOperation.FishingActivity.GearRecoveryNumberOfUnits > 0 )
				{
					ckHasGearRecovery.Checked									= true;
					lorvorixDateTimeLatLongControlRecovery.SetLatLonTime( mOperation.FishingActivity.GearRecoveryLatLongTime );
					Utils.OptionalIntFieldWrite( txGearRecoveryNumberOfUnits , mOperation.FishingActivity.GearRecoveryNumberOfUnits );
				}
			}

			// This runs after the check boxes may have been set above, so the page visibility
			// matches them. The handler ignores its arguments, so null is fine.
			ckHasGearLossRecovery_CheckedChanged( null , null );
		}

		private bool Validate()
		{
            TabPage currentTabPage = mTabControl.SelectedTab;
            // The retrieval page needs a position, a time accepted by the control, and a time not
            // earlier than the shot time.
            if (currentTabPage == tabPage2)
            {
				if( lorvorixDateTimeLatLongControl1.IsLatitudeNull )
				{
					MessageBox.Show( this , Properties.Resources.InvalidLatitude , Properties.Resources.AppName , MessageBoxButtons.OK , MessageBoxIcon.Warning , MessageBoxDefaultButton.Button1 );
					return false;
				}


				if( lorvorixDateTimeLatLongControl1.IsLongitudeNull ) 
				{
					MessageBox.Show( this , Properties.Resources.InvalidLongitude , Properties.Resources.AppName , MessageBoxButtons.OK , MessageBoxIcon.Warning , MessageBoxDefaultButton.Button1 );
					return false;
				}

				if( !lorvorixDateTimeLatLongControl1.Validate() )
					return false;

				if( lorvorixDateTimeLatLongControl1.DateTime < mOperation.GearShotOperation.LatLongTime.TimeUTC )
				{
					MessageBox.Show( this , string.Format( Properties.Resources.InvalidRetrieveNetsDate , mOperation.GearShotOperation.LatLongTime.TimeUTC.ToString("yyyy-MM-dd HH:mm") ) , Properties.Resources.AppName , MessageBoxButtons.OK , MessageBoxIcon.Warning , MessageBoxDefaultButton.Button1 );
					return false;
				}

				// Depth is checked against the serializer's depth bit width and gain, the same
				// encoding limits that the report uses.
				if( !Utils.OptionalIntFieldValidate(txFishingDepthMeters,label1.Text,ReportSerializer.ENCODING_FISHING_GEAR_FISHING_DEPTH_BITS,ReportSerializer.ENCODING_FISHING_GEAR_FISHING_DEPTH_GAIN ) )
					return false;
			}
			// The loss fields are checked only while that page is selected and its box is ticked.
			// An unticked page is skipped, because Finish clears its data.
			if( ( currentTabPage == tabPage3 ) && ( ckHasGearLoss.Checked ) )
			{
				if( lorvorixDateTimeLatLongControlLoss.IsLatitudeNull )
				{
					MessageBox.Show( this , Properties.Resources.InvalidLatitude , Properties.Resources.AppName , MessageBoxButtons.OK , MessageBoxIcon.Warning , MessageBoxDefaultButton.Button1 );
					return false;
				}

				if( lorvorixDateTimeLatLongControlLoss.IsLongitudeNull ) 
				{
					MessageBox.Show( this , Properties.Resources.InvalidLongitude , Properties.Resources.AppName , MessageBoxButtons.OK , MessageBoxIcon.Warning , MessageBoxDefaultButton.Button1 );
					return false;
				}

				if( !lorvorixDateTimeLatLongControlLoss.Validate() )
					return false;

				if (!Utils.IntFieldValidate(txGearLossNumberOfUnits, label2.Text, ReportSerializer.ENCODING_FISHING_GEAR_LOSS_NUMBER_OF_UNITS_BITS))
					return false;
			}

			if( ( currentTabPage == tabPage4 ) && ( ckHasGearRecovery.Checked ) )
			{
				if( lorvorixDateTimeLatLongControlRecovery.IsLatitudeNull )
				{
					MessageBox.Show( this , Properties.Resources.InvalidLatitude , Properties.Resources.AppName , MessageBoxButtons.OK , MessageBoxIcon.Warning , MessageBoxDefaultButton.Button1 );
					return false;
				}

				if( lorvorixDateTimeLatLongControlRecovery.IsLongitudeNull ) 
				{
					MessageBox.Show( this , Properties.Resources.InvalidLongitude , Properties.Resources.AppName , MessageBoxButtons.OK , MessageBoxIcon.Warning , MessageBoxDefaultButton.Button1 );
					return false;
				}

				if( !lorvorixDateTimeLatLongControlRecovery.Validate() )
					return false;
				
				if (!Utils.IntFieldValidate(txGearRecoveryNumberOfUnits, label4.Text, ReportSerializer.ENCODING_FISHING_GEAR_LOSS_NUMBER_OF_UNITS_BITS))
					return false;
			}

			return true;
		}

		/// <summary>
		/// Both pages are hidden first and then shown again, loss before recovery. This way the
		/// result depends only on the current check states, not on which box fired.
		/// </summary>
		private void ckHasGearLossRecovery_CheckedChanged(object sender, EventArgs e)
		{
			SetTabPageVisibility( tabPage3 , false );
			SetTabPageVisibility( tabPage4 , false );
			SetTabPageVisibility( tabPage3 , ckHasGearLoss.Checked );
			SetTabPageVisibility( tabPage4 , ckHasGearRecovery.Checked );
		}

        /// <summary>
        /// A failed check keeps the wizard on the current page; only the selected page is checked.
        /// </summary>
        protected override void Next()
        {
			if( !Validate() )
				return;

			base.Next();
        }

        /// <summary>
        /// Validate checks only the selected tab, so the other pages rely on having passed when
        /// Next left them.
        /// </summary>
        protected override void Finish()
        {
			if( !Validate() )
				return;

			// A retrieval operation is created on the first save. An existing one is updated in
			// place and keeps its Type.
			if( mOperation.GearRetrievedOperation == null )
			{
				mOperation.GearRetrievedOperation						= new FishingGearOperation();
				mOperation.GearRetrievedOperation.Type					= GearOperationTypeEnum.Retrieved;
			}
			mOperation.GearRetrievedOperation.LatLongTime					= lorvorixDateTimeLatLongControl1.GetLatLonTime();
			mOperation.GearRetrievedOperation.FishingDepthMeters			= Utils.OptionalIntFieldRead( txFishingDepthMeters );

			//Loss Fishing Gear
			if( ckHasGearLoss.Checked )
			{
				mOperation.FishingActivity.GearLossLatLongTime				= lorvorixDateTimeLatLongControlLoss.GetLatLonTime();
				mOperation.FishingActivity.GearLossNumberOfUnits			= Utils.IntFieldRead( txGearLossNumberOfUnits );
			}
			else
			{
				// An unchecked box clears any loss stored earlier, so reopening the form leaves
				// the box unchecked (count 0 fails the > 0 test in Load).
				mOperation.FishingActivity.GearLossLatLongTime				= null;
				mOperation.FishingActivity.GearLossNumberOfUnits			= 0;
			}

			//Recovery Fishing Gear
			if( ckHasGearRecovery.Checked )
			{
				mOperation.FishingActivity.GearRecoveryLatLongTime			= lorvorixDateTimeLatLongControlRecovery.GetLatLonTime();
				mOperation.FishingActivity.GearRecoveryNumberOfUnits		= Utils.IntFieldRead( txGearRecoveryNumberOfUnits );
			}
			else
			{
				mOperation.FishingActivity.GearRecoveryLatLongTime			= null;
				mOperation.FishingActivity.GearRecoveryNumberOfUnits		= 0;
			}

			// The retrieval takes its gear from the shot operation rather than from any field on
			// this form.
			mOperation.GearRetrievedOperation.FishingGear					= mOperation.GearShotOperation.FishingGear;

			base.Finish();
        }
	}
}
