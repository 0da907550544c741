/*
 * Lists the stock operations of one trip and drives creating, continuing, editing, reporting,
 * deleting, previewing and printing them through dialogs, with one wizard form per operation type.
 * The form has two modes. The normal mode queries with Unspecified as the type filter, and the
 * production mode queries only Production and hides the report controls. The static entry points
 * StartOperation, EditOperation and SendReport run without an instance: they show a wizard, save
 * through OperationsManager and hand reports to ReportsManager, and StartOperation also enforces
 * the role and ordering rules. mOperations is kept in the same order as the list view rows, so a
 * selected row index maps straight to a record, and both are rebuilt after actions that change
 * records and whenever ReportsManager raises a delivery state change.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using BELNETEC.LORVORIX.Business;
using BELNETEC.LORVORIX.Model;
using BELNETEC.LORVORIX.Model.Operations;
using BELNETEC.LORVORIX.Protocol.Model.Base;
using BELNETEC.LORVORIX.Protocol.Model;
using BELNETEC.LORVORIX.Reports;
using BELNETEC.LORVORIX.Model.Reports;
using BELNETEC.LORVORIX.Operations.UIControls;
using GALBEVIK.LORVORIX.Protocol.Messages;
using BELNETEC.LORVORIX.Model.GIS;

namespace BELNETEC.LORVORIX.Operations
{
    public partial class OperationsManagementForm : Form
    {
        /// <summary>
        /// Set only by the two-argument constructor. When true, the list is filtered to Production
        /// records, new records go through StartProductionOperation instead of StartOperation, and
        /// Load hides the report controls and the continue button.
        /// </summary>
        private bool mIsProduction;
        /// <summary>
        /// Rebuilt by FillOperationsList on every refresh, in the same order as the rows of
        /// listViewOperations, so GetSelected can use a row index directly as an index into this
        /// list. Adding, removing or reordering rows without rebuilding this list would make a
        /// selection point at the wrong record.
        /// </summary>
        private List<StockOperation> mOperations;
        /// <summary>
        /// Wraps FillOperationsList so ReportsManager_ReportDeliveryStateChanged can queue it with
        /// BeginInvoke. It is created in Load before the event subscription, so the handler is
        /// never handed a null delegate.
        /// </summary>
        private FillListDelegate mFilListDelegate;

        /// <summary>
        /// The trip whose records are listed. Its ID is compared with TripManager.CurrentTripID
        /// throughout. Any other trip is treated as ended: new records and edits are then limited
        /// to Landing, and continue and delete are refused.
        /// </summary>
        private Trip mTrip;

        #region Constructor
        /// <summary>
        /// InitializeComponent must run first because it creates operationSearchDataControl1, which
        /// is then handed the same trip the form keeps in mTrip.
        /// </summary>
        public OperationsManagementForm(Trip trip)
        {
            InitializeComponent();
            mTrip = trip;

            this.operationSearchDataControl1.SetCurrentTrip(trip);
        }

        /// <summary>
        /// Chains to the one-argument constructor, so the designer controls and the trip are set up
        /// before the flag. The flag is only read later, in Load, FillOperationsList and
        /// newStripButton_Click.
        /// </summary>
        public OperationsManagementForm(Trip trip, bool isProduction)
            : this(trip)
        {
            mIsProduction = isProduction;
        }
        #endregion

        #region Events
        /// <summary>
        /// Does the setup that needs the window: it initializes the managers, sets the title,
        /// subscribes to delivery and search changes and fills the list once. A failure of
        /// OperationsManager, FishingGearManager or ReportsManager initialization is shown or
        /// handled but does not stop the rest of Load.
        /// </summary>
        private void OperationsManagementForm_Load(object sender, EventArgs e)
        {
            if (!OperationsManager.Initialize())
            {
                MessageBox.Show(this, BELNETEC.LORVORIX.Properties.Resources.ErrorInitFishingRegistries, BELNETEC.LORVORIX.Properties.Resources.AppName,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            if (!FishingGearManager.Initialize())
            {
                MessageBox.Show(this, BELNETEC.LORVORIX.Properties.Resources.ErrorStartingFishingGearManager,
                                BELNETEC.LORVORIX.Properties.Resources.AppName,
                                MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

            // A trip whose ID differs from the current trip gets the plain trip-number title, and
            // only the current trip is labelled as current. The production branch below overwrites
            // this title with the same rule.
            if (mTrip.ID != TripManager.CurrentTripID)
            {
                this.Text = BELNETEC.LORVORIX.Properties.Resources.ElectronicFishingDiarries + " - " + string.Format(BELNETEC.LORVORIX.Properties.Resources.TripN, mTrip.ID);
            }
            else
            {
                this.Text = BELNETEC.LORVORIX.Properties.Resources.ElectronicFishingDiarries + " - " + string.Format(BELNETEC.LORVORIX.Properties.Resources.CurrentTripN, mTrip.ID.ToString());
            }

            // A ReportsManager initialization failure goes to MainForm.HandleException with a null
            // message and Load carries on, so the subscriptions and the first fill still happen.
            try
            {
                ReportsManager.Initialize();
            }
            catch (Exception ex)
            {
                MainForm.HandleException(null, ex);
            }

            mFilListDelegate = new FillListDelegate(FillOperationsList);
            // The event is reached through the type, so this subscription holds a reference to the
            // form until FormClosing removes it.
            ReportsManager.ReportDeliveryStateChanged += new ReportsManager.ReportDeliveryStateChangedEvent(ReportsManager_ReportDeliveryStateChanged);
            // From here on, every change of the search control's parameters refills the list. The
            // first fill below uses whatever values the control starts with.
            this.operationSearchDataControl1.SearchParamsChanged += new EventHandler(operationSearchDataControl1_SearchParamsChanged);

            // mIsProduction is already set by the constructor, so this first fill already applies
            // the Production filter when the form is in production mode.
            FillOperationsList();

            // In production mode the title set above is replaced, and the sending controls are
            // hidden because this mode does not offer sending.
            if (mIsProduction)
            {
                if (mTrip.ID != TripManager.CurrentTripID)
                {
                    this.Text = BELNETEC.LORVORIX.Properties.Resources.ProductionDiary + " - " + string.Format(BELNETEC.LORVORIX.Properties.Resources.TripN, mTrip.ID);
                }
                else
                {
                    this.Text = BELNETEC.LORVORIX.Properties.Resources.ProductionDiary + " - " + string.Format(BELNETEC.LORVORIX.Properties.Resources.CurrentTripN, mTrip.ID.ToString());
                }

                // Hides the send button, the link to report management and, through the search
                // control, the element that SetckHideOperationsWithValidReportVisibility toggles.
                sendReportStripButton.Visible = false;
                linkReportsManagement.Visible = false;
                this.operationSearchDataControl1.SetckHideOperationsWithValidReportVisibility(false);

                columnHeader6.Width = 0; // O ReportAsString não vai ter nada, logo metemos o width a 0
                // Continuing is hidden here. ContinueOperation accepts only Fishing records and
                // throws for any other type.
                this.continueStripButton.Visible = false;
            }
        }
        #endregion

        #region Static
        /// <summary>
        /// This is the entry point for creating any non-production record. It checks the role, asks
        /// for the type when given Unspecified, checks the ordering rules for non-observers, runs the
        /// wizard for that type, saves the record, creates the automatic discard for a fishing
        /// record, and sends the report if the wizard asked for it. It returns false whenever
        /// nothing was saved, or when the automatic discard could not be saved.
        /// </summary>
        public static bool StartOperation(StockOperationType operationType, int tripID, Area area = null)
        {
            // Inspectors are stopped before anything else, so they never see the type picker or a
            // wizard.
            if (UserManager.IsLoggedUserInspector)
            {
                MessageBox.Show(BELNETEC.LORVORIX.Properties.Resources.InspectorsCannotExecuteThisOperation,
                                BELNETEC.LORVORIX.Properties.Resources.AppName,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                return false;
            }



            // Unspecified means the caller did not choose a type. The user picks one here, and the role
            // and ordering checks below run against the picked type.
            if (operationType == StockOperationType.Unspecified)
            {
                OperationTypeSelectionCompleteForm opType = new OperationTypeSelectionCompleteForm();
                // Only OK lets the flow go on. Any other result, such as closing the picker, ends
                // with false and nothing saved.
                if (opType.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }

                // From here on, the picked type replaces Unspecified for every check below and for
                // the switch.
                operationType = opType.OperationType;
            }

            // Together the two branches split the types exactly: Observer and
            // FishingActivityObserver are open only to observers, and every other type only to
            // everyone else, so no type is open to both.
            if (UserManager.IsLoggedUserObserver)
            {
                // O observador só pode criar operações do tipo "ObserverOperation" ou "FishingActivityObserverOperation". 
                if (operationType != StockOperationType.Observer && operationType != StockOperationType.FishingActivityObserver)
                {
                    MessageBox.Show(BELNETEC.LORVORIX.Properties.Resources.ObserversCanOnlyExecuteSpecificOperations,
                                BELNETEC.LORVORIX.Properties.Resources.AppName,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                    return false;
                }
            }
            else
            {
                // Não podem criar operções do tipo "ObserverOperation" ou "FishingActivityObserverOperation" 
                if (operationType == StockOperationType.FishingActivityObserver || operationType == StockOperationType.Observer)
                {
                    MessageBox.Show(BELNETEC.LORVORIX.Properties.Resources.OnlyObserversCanDoThisOperationType,
                                BELNETEC.LORVORIX.Properties.Resources.AppName,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                    return false;
                }
            }

            // The ordering rules apply to non-observers only. An observer's record goes straight
            // to its wizard.
            if (!UserManager.IsLoggedUserObserver)
            {
                // A result of Unspecified is read below as "no record yet". It is one of the two states in
                // which a Departure is allowed.
                StockOperationType lastType = OperationsManager.GetLastOperationTypeByActivityDate(tripID);

                // The arguments follow FillOperationsList's order: type Unspecified, the full date
                // range, orderByDesc false and true for the last flag. Only the count is used, and
                // an empty result blocks every type except Departure.
                IList<StockOperation> departureOps =
                    OperationsManager.SearchOperations(tripID, StockOperationType.Unspecified, DateTime.MinValue,
                                                       DateTime.MaxValue, false, true);
                // Antes de qualquer operção tem de haver uma departure
                if (departureOps.Count == 0 && operationType != StockOperationType.Departure)
                {
                    MessageBox.Show(BELNETEC.LORVORIX.Properties.Resources.TripMustStartWithDEP,
                                    BELNETEC.LORVORIX.Properties.Resources.AppName,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                    return false;

                }

                // Worked cases: with no record yet, lastType is Unspecified and Departure passes.
                // After a ReturnToPort it passes again. After a Fishing record it is refused with
                // DEPOnlyAfterRTP.
                if (operationType == StockOperationType.Departure && !(lastType == StockOperationType.ReturnToPort || lastType == StockOperationType.Unspecified))
                {
                    //Uma DEP apenas pode ser criada no início da saída ou após a conclusão de um RTP.
                    MessageBox.Show(BELNETEC.LORVORIX.Properties.Resources.DEPOnlyAfterRTP,
                                    BELNETEC.LORVORIX.Properties.Resources.AppName,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning);
                    return false;

                }

                // Once a valid Landing exists, only further Landing records can be created.
                if (operationType != StockOperationType.Landing && OperationsManager.HasValidOperation(StockOperationType.Landing))
                {
                    MessageBox.Show(BELNETEC.LORVORIX.Properties.Resources.LandingOpStartedCannotCreateAnotherRegistry,
                                    BELNETEC.LORVORIX.Properties.Resources.AppName,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return false;
                }
                if (operationType != StockOperationType.Landing && OperationsManager.HasValidOperation(StockOperationType.Landing))
                {
                    MessageBox.Show(BELNETEC.LORVORIX.Properties.Resources.LandingOpStartedCannotCreateAnotherRegistry,
                                    BELNETEC.LORVORIX.Properties.Resources.AppName,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return false;
                }
                // A Landing needs the latest record by activity date to be ReturnToPort or another
                // Landing. A Landing can therefore follow a Landing, but not a Fishing record.
                if (operationType == StockOperationType.Landing && (lastType != StockOperationType.ReturnToPort && lastType != StockOperationType.Landing))
                {
                    MessageBox.Show(BELNETEC.LORVORIX.Properties.Resources.LANOnlyAfterRTP,
                                    BELNETEC.LORVORIX.Properties.Resources.AppName,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return false;
                }
                // After a ReturnToPort only Landing or Departure are accepted. For example, a
                // Discard requested right after ReturnToPort is refused with AfterRTPOnlyLANOrDEP.
                if (lastType == StockOperationType.ReturnToPort && (operationType != StockOperationType.Landing && operationType != StockOperationType.Departure))
                {
                    MessageBox.Show(BELNETEC.LORVORIX.Properties.Resources.AfterRTPOnlyLANOrDEP,
                                    BELNETEC.LORVORIX.Properties.Resources.AppName,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return false;
                }

                // These two checks close fishing: once a valid EndOfFishing or
                // PriorNotificationOfReturn exists, no new Fishing record can be created.
                // HasValidOperation gets no trip ID, so OperationsManager decides which trip it
                // looks at.
                if (operationType == StockOperationType.Fishing && OperationsManager.HasValidOperation(StockOperationType.EndOfFishing))
                {
                    MessageBox.Show(BELNETEC.LORVORIX.Properties.Resources.NoMoreFARAfterEOF,
                                    BELNETEC.LORVORIX.Properties.Resources.AppName,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return false;
                }

                if (operationType == StockOperationType.Fishing && OperationsManager.HasValidOperation(StockOperationType.PriorNotificationOfReturn))
                {
                    MessageBox.Show(BELNETEC.LORVORIX.Properties.Resources.NoMoreFARAfterPNO,
                                    BELNETEC.LORVORIX.Properties.Resources.AppName,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return false;
                }

                if (operationType == StockOperationType.Fishing)
                {
                    
                    // A null result counts as true, so an unknown state never blocks fishing. The
                    // block needs both a false result and NavigationManager reporting that the
                    // current area needs a report. A false result with CurrentAreaNeedsReport
                    // false still allows the Fishing record.
                    bool anyCOEAfterLastCOX = OperationsManager.AnyCOEAfterLastCOX().GetValueOrDefault(true);
                    if (!anyCOEAfterLastCOX)
                    {
                        if (NavigationManager.Instance.CurrentAreaNeedsReport)
                        {
                            MessageBox.Show(BELNETEC.LORVORIX.Properties.Resources.NoMoreFARAfterCOX, BELNETEC.LORVORIX.Properties.Resources.AppName,
                                        MessageBoxButtons.OK,
                                        MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                            return false;
                        }
                    }
                    
                }
            }
            // operation and sendReportNow are filled by the per-type Start method. A false return
            // from any of them makes StartOperation return false without saving.
            StockOperation operation = null;
            bool sendReportNow = false;
            switch (operationType)
            {
                case StockOperationType.Departure:
                    if (!StartDepartureOperation(out operation, out sendReportNow))
                    {
                        return false;
                    }
                    break;
                case StockOperationType.Fishing:
                    if (!StartFishingOperation(out operation, out sendReportNow))
                    {
                        return false;
                    }
                    break;
                case StockOperationType.Discard:
                    if (!StartDiscardOperation(out operation, out sendReportNow))
                    {
                        return false;
                    }
                    break;
                case StockOperationType.Landing:
                    // StartLandingOperation is the only starter given the trip ID, and
                    // StartCatchOnEntryOperation the only one given the area.
                    if (!StartLandingOperation(tripID, out operation, out sendReportNow))
                    {
                        return false;
                    }
                    break;
                case StockOperationType.TranshipmentFrom:
                    if (!StartTranshipmentFromOperation(out operation, out sendReportNow))
                    {
                        return false;
                    }
                    break;
                case StockOperationType.TranshipmentTo:
                    if (!StartTranshipmentToOperation(out operation, out sendReportNow))
                    {
                        return false;
                    }
                    break;
                case StockOperationType.EndOfFishing:
                    if (!StartEndOfFishingOperation(out operation, out sendReportNow))
                    {
                        return false;
                    }
                    break;
                case StockOperationType.CatchOnEntry:
                    if (!StartCatchOnEntryOperation(out operation, out sendReportNow, area))
                    {
                        return false;
                    }
                    break;
                case StockOperationType.CatchOnExit:
                    if (!StartCatchOnExitOperation(out operation, out sendReportNow))
                    {
                        return false;
                    }
                    break;
                case StockOperationType.AreaCrossing:
                    if (!StartAreaCrossingOperation(out operation, out sendReportNow))
                    {
                        return false;
                    }
                    break;
                case StockOperationType.TransZonalFishing:
                    if (!StartTransZonalFishingOperation(out operation, out sendReportNow))
                    {
                        return false;
                    }
                    break;
                case StockOperationType.ControlPoint:
                    if (!StartControlPointOperation(out operation, out sendReportNow))
                    {
                        return false;
                    }
                    break;
                case StockOperationType.PriorNotificationOfReturn:
                    if (!StartPriorNotificationOfReturnOperation(out operation, out sendReportNow))
                    {
                        return false;
                    }
                    break;
                case StockOperationType.ReturnToPort:
                    if (!StartReturnToPortOperation(out operation, out sendReportNow))
                    {
                        return false;
                    }
                    break;
                case StockOperationType.ActivityWithoutFishing:
                    if (!StartActivityWithoutFishingOperation(out operation, out sendReportNow))
                    {
                        return false;
                    }
                    break;
                case StockOperationType.FishingActivityObserver:
                    if (!StartFishingActivityObserverOperation(out operation, out sendReportNow))
                    {
                        return false;
                    }
                    break;
                case StockOperationType.Observer:
                    if (!StartObserverOperation(out operation, out sendReportNow))
                    {
                        return false;
                    }
                    break;
                case StockOperationType.Relocation:
                    if (!StartRelocationOperation(out operation, out sendReportNow))
                    {
                        return false;
                    }
                    break;
                case StockOperationType.PriorNotificationOfTransfer:
                    if (!StartPriorNotificationOfTransferOperation(out operation, out sendReportNow))
                        return false;
                    break;
                case StockOperationType.MAR:
                    {
                        if (!StartMAROperation(out operation, out sendReportNow))
                        {
                            return false;
                        }

                        break;
                    }
                default:
                    // Any type without a case here, Production among them, throws. Production
                    // records are created through StartProductionOperation instead.
                    throw new Exception();
            }

            // The record is saved before the automatic discard and before any report. A failed
            // insert therefore stops both, and a report is only ever sent for a stored record.
            if (!OperationsManager.InsertOperation(operation, tripID))
            {
                MessageBox.Show(null, BELNETEC.LORVORIX.Properties.Resources.ErrorSavingReg, BELNETEC.LORVORIX.Properties.Resources.AppName,
                                MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return false;
            }

            // The check is on the object, not on operationType. If saving the automatic discard
            // fails, the method returns false although the fishing record itself is already
            // stored, and no report is sent.
            if (operation is FishingOperation)
            {
                if (!CreateAutoDISOperationForFinishedFishingActivity(operation))
                {
                    return false;
                }
            }

            // SendReport's result is ignored. Once the record is stored, StartOperation returns
            // true whether the report was sent or the user backed out of it.
            if (sendReportNow)
            {
                SendReport(operation);
            }

            return true;
        }

        /// <summary>
        /// Unlike the other starters, it does not check the dialog result: success depends only on
        /// the dialog's Operation being non-null after it closes. Being public, it can also be
        /// called outside StartOperation, in which case no role or ordering check runs and nothing
        /// is saved here.
        /// </summary>
        public static bool StartFishingOperation(out StockOperation operation, out bool sendReportNow)
        {
            operation = null;
            sendReportNow = false;

            // The null is cast so the FishingOperation constructor overload is chosen.
            // EditFishingOperation passes the stored record to the same constructor.
            FishingOperationStepsForm operationForm = new FishingOperationStepsForm(null as FishingOperation);
            operationForm.ShowDialog();
            FishingOperation op = operationForm.Operation;
            operation = op;

            if (null == operation)
            {
                return false;
            }

            // sendReportNow is read only after a non-null record came back, so a dialog that
            // produced nothing never requests a report.
            sendReportNow = operationForm.SendReportNow;
            return true;
        }

        /// <summary>
        /// Public shortcut for creating a CatchOnEntry with a known area. It goes through every
        /// check in StartOperation, and the area reaches only the CatchOnEntry wizard.
        /// </summary>
        public static bool StartCatchOnEntryOperationForEntityDestination(int tripID, Area area)
        {
            return StartOperation(StockOperationType.CatchOnEntry, tripID, area);
        }

        /// <summary>
        /// The wizard starters share one pattern. Both outputs are reset first so that every return
        /// path assigns them, and only an OK result copies the wizard's Operation and
        /// SendReportNow.
        /// </summary>
        private static bool StartEndOfFishingOperation(out StockOperation operation, out bool sendReportNow)
        {
            operation = null;
            sendReportNow = false;

            // The null cast selects the constructor that takes an EndOfFishingOperation. The edit
            // path passes the stored record to the same overload.
            EndOfFishingOperationWizardForm operationForm = new EndOfFishingOperationWizardForm(null as EndOfFishingOperation);
            if (operationForm.ShowDialog() != DialogResult.OK)
            {
                return false;
            }

            operation = operationForm.Operation;
            sendReportNow = operationForm.SendReportNow;
            return true;
        }

        /// <summary>
        /// Unlike the other starters, this wizard is built from an Area rather than from a null
        /// record. The area is null when StartOperation was called without one.
        /// </summary>
        private static bool StartCatchOnEntryOperation(out StockOperation operation, out bool sendReportNow, Area area = null)
        {
            operation = null;
            sendReportNow = false;

            CatchOnEntryOperationWizardForm operationForm = new CatchOnEntryOperationWizardForm(area);
            if (operationForm.ShowDialog() != DialogResult.OK)
            {
                return false;
            }

            operation = operationForm.Operation;
            sendReportNow = operationForm.SendReportNow;
            return true;
        }

        /// <summary>
        /// Only OK counts. Any other result leaves operation null, and StartOperation returns false
        /// without saving.
        /// </summary>
        private static bool StartCatchOnExitOperation(out StockOperation operation, out bool sendReportNow)
        {
            operation = null;
            sendReportNow = false;

            CatchOnExitOperationWizardForm operationForm = new CatchOnExitOperationWizardForm(null as CatchOnExitOperation);
            if (operationForm.ShowDialog() != DialogResult.OK)
            {
                return false;
            }

            operation = operationForm.Operation;
            sendReportNow = operationForm.SendReportNow;
            return true;
        }

        /// <summary>
        /// Landing asks an extra Yes/No question before the wizard, and anything but Yes returns
        /// false without opening it. The wizard is built from the trip ID, while the edit path
        /// passes the stored LandingOperation.
        /// </summary>
        private static bool StartLandingOperation(int tripID, out StockOperation operation, out bool sendReportNow)
        {
            operation = null;
            sendReportNow = false;

            if (MessageBox.Show(BELNETEC.LORVORIX.Properties.Resources.AskingIfReallyWantToStartLandingOp, BELNETEC.LORVORIX.Properties.Resources.AppName,
                                MessageBoxButtons.YesNo, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1)
                != DialogResult.Yes)
            {
                return false;
            }

            LandingOperationWizardForm operationForm = new LandingOperationWizardForm(tripID);
            if (operationForm.ShowDialog() != DialogResult.OK)
            {
                return false;
            }

            operation = operationForm.Operation;
            sendReportNow = operationForm.SendReportNow;
            return true;
        }

        /// <summary>
        /// Creates an AreaCrossing through its wizard. SendReportNow is read only after OK, so a
        /// cancelled wizard never triggers a report.
        /// </summary>
        private static bool StartAreaCrossingOperation(out StockOperation operation, out bool sendReportNow)
        {
            operation = null;
            sendReportNow = false;

            AreaCrossingOperationWizardForm operationForm = new AreaCrossingOperationWizardForm(null as AreaCrossingOperation);
            if (operationForm.ShowDialog() != DialogResult.OK)
            {
                return false;
            }

            operation = operationForm.Operation;
            sendReportNow = operationForm.SendReportNow;
            return true;
        }

        /// <summary>
        /// TransZonalFishing has no rule of its own in StartOperation. For non-observers only the
        /// general rules apply: the Departure requirement, the Landing lock and the after-RTP
        /// restriction.
        /// </summary>
        private static bool StartTransZonalFishingOperation(out StockOperation operation, out bool sendReportNow)
        {
            operation = null;
            sendReportNow = false;

            TransZonalFishingOperationWizardForm operationForm = new TransZonalFishingOperationWizardForm(null as TransZonalFishingOperation);
            if (operationForm.ShowDialog() != DialogResult.OK)
            {
                return false;
            }

            operation = operationForm.Operation;
            sendReportNow = operationForm.SendReportNow;
            return true;
        }

        /// <summary>
        /// The null cast only selects the ControlPointOperation constructor overload.
        /// EditControlPointOperation fills the same overload with a stored record.
        /// </summary>
        private static bool StartControlPointOperation(out StockOperation operation, out bool sendReportNow)
        {
            operation = null;
            sendReportNow = false;

            ControlPointOperationWizardForm operationForm = new ControlPointOperationWizardForm(null as ControlPointOperation);
            if (operationForm.ShowDialog() != DialogResult.OK)
            {
                return false;
            }

            operation = operationForm.Operation;
            sendReportNow = operationForm.SendReportNow;
            return true;
        }

        /// <summary>
        /// Once a record made here is stored and counts as valid, StartOperation's
        /// PriorNotificationOfReturn check refuses new Fishing records.
        /// </summary>
        private static bool StartPriorNotificationOfReturnOperation(out StockOperation operation, out bool sendReportNow)
        {
            operation = null;
            sendReportNow = false;

            PriorNotificationOfReturnOperationWizardForm operationForm = new PriorNotificationOfReturnOperationWizardForm(null as PriorNotificationOfReturnOperation);
            if (operationForm.ShowDialog() != DialogResult.OK)
            {
                return false;
            }

            operation = operationForm.Operation;
            sendReportNow = operationForm.SendReportNow;
            return true;
        }

        /// <summary>
        /// When a record made here is the latest by activity date, only Landing or Departure may
        /// follow it. Its existence also triggers the CannotCorrectAfterRTP prompt in edit and
        /// delete while NavigationManager reports IsOnPort.
        /// </summary>
        private static bool StartReturnToPortOperation(out StockOperation operation, out bool sendReportNow)
        {
            operation = null;
            sendReportNow = false;

            ReturnToPortOperationWizardForm operationForm = new ReturnToPortOperationWizardForm(null as ReturnToPortOperation);
            if (operationForm.ShowDialog() != DialogResult.OK)
            {
                return false;
            }

            operation = operationForm.Operation;
            sendReportNow = operationForm.SendReportNow;
            return true;
        }

        /// <summary>
        /// After OK, both the record and the report choice are taken from the
        /// ActivityWithoutFishing wizard.
        /// </summary>
        private static bool StartActivityWithoutFishingOperation(out StockOperation operation, out bool sendReportNow)
        {
            operation = null;
            sendReportNow = false;

            ActivityWithoutFishingOperationWizardForm operationForm = new ActivityWithoutFishingOperationWizardForm(null as ActivityWithoutFishingOperation);
            if (operationForm.ShowDialog() != DialogResult.OK)
            {
                return false;
            }

            operation = operationForm.Operation;
            sendReportNow = operationForm.SendReportNow;
            return true;
        }

        /// <summary>
        /// Reached only by observers, because StartOperation refuses this type for every other user
        /// before the switch.
        /// </summary>
        private static bool StartFishingActivityObserverOperation(out StockOperation operation, out bool sendReportNow)
        {
            operation = null;
            sendReportNow = false;

            FishingActivityObserverOperationWizardForm operationForm = new FishingActivityObserverOperationWizardForm(null as FishingActivityObserverOperation);
            if (operationForm.ShowDialog() != DialogResult.OK)
            {
                return false;
            }

            operation = operationForm.Operation;
            sendReportNow = operationForm.SendReportNow;
            return true;
        }

        /// <summary>
        /// Like the FishingActivityObserver starter, this is reached only for observers, and those
        /// users skip the ordering rules entirely.
        /// </summary>
        private static bool StartObserverOperation(out StockOperation operation, out bool sendReportNow)
        {
            operation = null;
            sendReportNow = false;

            ObserverOperationWizardForm operationForm = new ObserverOperationWizardForm(null as ObserverOperation);
            if (operationForm.ShowDialog() != DialogResult.OK)
            {
                return false;
            }

            operation = operationForm.Operation;
            sendReportNow = operationForm.SendReportNow;
            return true;
        }

        /// <summary>
        /// This is the manual discard wizard. Discards created automatically after fishing do not
        /// use it, because CreateAutoDISOperationForFinishedFishingActivity builds and inserts them
        /// directly.
        /// </summary>
        private static bool StartDiscardOperation(out StockOperation operation, out bool sendReportNow)
        {
            operation = null;
            sendReportNow = false;

            DiscardOperationWizardForm operationForm = new DiscardOperationWizardForm(null as DiscardOperation);
            if (operationForm.ShowDialog() != DialogResult.OK)
            {
                return false;
            }

            operation = operationForm.Operation;
            sendReportNow = operationForm.SendReportNow;
            return true;
        }

        /// <summary>
        /// Both transhipment wizards take the same TranshipmentOperation class. Which of the two
        /// wizard forms is used, From here or To below, is what tells them apart.
        /// </summary>
        private static bool StartTranshipmentFromOperation(out StockOperation operation, out bool sendReportNow)
        {
            operation = null;
            sendReportNow = false;

            TranshipmentFromOperationWizardForm operationForm = new TranshipmentFromOperationWizardForm(null as TranshipmentOperation);
            if (operationForm.ShowDialog() != DialogResult.OK)
            {
                return false;
            }

            operation = operationForm.Operation;
            sendReportNow = operationForm.SendReportNow;
            return true;
        }

        private static bool StartTranshipmentToOperation(out StockOperation operation, out bool sendReportNow)
        {
            operation = null;
            sendReportNow = false;

            TranshipmentToOperationWizardForm operationForm = new TranshipmentToOperationWizardForm(null as TranshipmentOperation);
            if (operationForm.ShowDialog() != DialogResult.OK)
            {
                return false;
            }

            operation = operationForm.Operation;
            sendReportNow = operationForm.SendReportNow;
            return true;
        }

        /// <summary>
        /// StartOperation lets a Departure through only when the latest record is ReturnToPort or
        /// there is no record yet.
        /// </summary>
        private static bool StartDepartureOperation(out StockOperation operation, out bool sendReportNow)
        {
            operation = null;
            sendReportNow = false;

            DepartureOperationWizardForm operationForm = new DepartureOperationWizardForm(null as DepartureOperation);
            if (operationForm.ShowDialog() != DialogResult.OK)
            {
                return false;
            }

            operation = operationForm.Operation;
            sendReportNow = operationForm.SendReportNow;
            return true;
        }

        /// <summary>
        /// This starter and the two after it build their wizards with a parameterless constructor
        /// instead of a null record. Their edit counterparts pass the stored record.
        /// </summary>
        private static bool StartRelocationOperation(out StockOperation operation, out bool sendReportNow)
        {
            operation = null;
            sendReportNow = false;

            FishRelocationOperationWizardForm operationForm = new FishRelocationOperationWizardForm();
            if (operationForm.ShowDialog() != DialogResult.OK)
            {
                return false;
            }

            operation = operationForm.Operation;
            sendReportNow = operationForm.SendReportNow;
            return true;
        }

        private static bool StartPriorNotificationOfTransferOperation(out StockOperation operation, out bool sendReportNow)
        {
            operation = null;
            sendReportNow = false;

            PriorNotificationOfTransferOperationWizardForm operationForm = new PriorNotificationOfTransferOperationWizardForm();
            if (operationForm.ShowDialog() != DialogResult.OK)
            {
                return false;
            }

            operation = operationForm.Operation;
            sendReportNow = operationForm.SendReportNow;
            return true;
        }

        private static bool StartMAROperation(out StockOperation operation, out bool sendReportNow)
        {
            operation = null;
            sendReportNow = false;

            MAROperationWizardForm operationForm = new MAROperationWizardForm();
            if (operationForm.ShowDialog() != DialogResult.OK)
            {
                return false;
            }

            operation = operationForm.Operation;
            sendReportNow = operationForm.SendReportNow;
            return true;
        }

        /// <summary>
        /// Production records skip StartOperation: there is no role or ordering check, no save and
        /// no report choice. The caller gets the record, or null on anything but OK, and must
        /// insert it itself, as newStripButton_Click does.
        /// </summary>
        public static void StartProductionOperation(int tripID, out StockOperation operation)
        {
            operation = null;

            ProductionOperationWizardForm operationForm = new ProductionOperationWizardForm(tripID);
            if (operationForm.ShowDialog() != DialogResult.OK)
            {
                return;
            }


            operation = operationForm.Operation;
        }

        #endregion

        /// <summary>
        /// Clears the rows first and rebuilds mOperations, so the rows and the list always come
        /// from the same query.
        /// </summary>
        private void FillOperationsList()
        {
            listViewOperations.Items.Clear();

            DateTime minDateTime, maxDateTime;
            bool orderByDesc;
            bool hideOpsWithValidReport;
            // The search control supplies the date range, the sort direction and the flag for
            // hiding records with a valid report.
            operationSearchDataControl1.GetSearchParams(out minDateTime, out maxDateTime, out orderByDesc, out hideOpsWithValidReport);
            // mIsProduction chooses the type filter: Unspecified in normal mode, Production in
            // production mode.
            if (!mIsProduction)
            {
                mOperations = OperationsManager.SearchOperations(mTrip, StockOperationType.Unspecified, minDateTime, maxDateTime, orderByDesc, hideOpsWithValidReport);
            }
            else
            {
                mOperations = OperationsManager.SearchOperations(mTrip, StockOperationType.Production, minDateTime, maxDateTime, orderByDesc, hideOpsWithValidReport);
            }

            foreach (StockOperation op in mOperations)
            {
                // The subitem order must match the designer's column order: ID, creation time,
                // type, state, reported text, observations. A creation time of 14:05:09 UTC shows
                // as its date followed by 14:05, with the seconds dropped.
                listViewOperations.Items.Add(new ListViewItem(new string[]
                                                                  {
                                                                      op.GUIID.ToString(),
                                                                      op.CreationLatLongTime.TimeUTC.ToString(
                                                                          "yyyy-MM-dd HH:mm"),
                                                                      op.TypeAsString, op.StateAsString,
                                                                      op.ReportedAsString, op.Observations
                                                                  }));
            }


            // Scrolls to the last row in list order. This is skipped for an empty list, where
            // index -1 would be out of range for EnsureVisible.
            if (mOperations.Count > 0)
            {
                listViewOperations.EnsureVisible(mOperations.Count - 1);
            }
        }

        /// <summary>
        /// Returns null unless exactly one row is selected. The designer turns MultiSelect off, so
        /// null normally means no selection.
        /// </summary>
        private StockOperation GetSelected()
        {
            if (listViewOperations.SelectedIndices.Count != 1)
            {
                return null;
            }

            // The row index is used directly on mOperations, which holds because
            // FillOperationsList adds one row per record in list order.
            return mOperations[listViewOperations.SelectedIndices[0]];
        }

        #region Editar operação

        #region Edit individual operations
        /// <summary>
        /// Returns true when the user asked to send a report or the steps form reports changes, and
        /// false otherwise; the dialog result is not consulted. On false, EditOperation reloads the
        /// record instead of saving it.
        /// </summary>
        private static bool EditFishingOperation(FishingOperation operation, out bool sendReportNow)
        {
            FishingOperationStepsForm operationForm = new FishingOperationStepsForm(operation);
            operationForm.ShowDialog();
            sendReportNow = operationForm.SendReportNow;

            // A report request counts as a change even when HasChanges is false, so the record is
            // saved again before the report goes out.
            if (operationForm.SendReportNow)
            {
                return true;
            }

            if (operationForm.HasChanges)
            {
                return true;
            }


            return false;
        }

        /// <summary>
        /// The edit methods share one pattern. sendReportNow starts false, the wizard is built
        /// around the stored record cast to its concrete type, and only OK counts as a change. A
        /// record of the wrong runtime type makes the cast throw InvalidCastException, which
        /// EditOperation catches and passes to MainForm.HandleException.
        /// </summary>
        private static bool EditEndOfFishingOperation(StockOperation operation, out bool sendReportNow)
        {
            sendReportNow = false;
            EndOfFishingOperationWizardForm operationForm = new EndOfFishingOperationWizardForm((EndOfFishingOperation)operation);

            if (operationForm.ShowDialog() != DialogResult.OK)
            {
                return false;
            }

            sendReportNow = operationForm.SendReportNow;
            return true;
        }

        /// <summary>
        /// Here the wizard gets the stored CatchOnEntryOperation, while the create path gives the
        /// same wizard an Area.
        /// </summary>
        private static bool EditCatchOnEntryOperation(StockOperation operation, out bool sendReportNow)
        {
            sendReportNow = false;
            CatchOnEntryOperationWizardForm operationForm = new CatchOnEntryOperationWizardForm((CatchOnEntryOperation)operation);

            if (operationForm.ShowDialog() != DialogResult.OK)
            {
                return false;
            }

            sendReportNow = operationForm.SendReportNow;
            return true;
        }

        private static bool EditCatchOnExitOperation(StockOperation operation, out bool sendReportNow)
        {
            sendReportNow = false;
            CatchOnExitOperationWizardForm operationForm = new CatchOnExitOperationWizardForm((CatchOnExitOperation)operation);

            if (operationForm.ShowDialog() != DialogResult.OK)
            {
                return false;
            }

            sendReportNow = operationForm.SendReportNow;
            return true;
        }

        /// <summary>
        /// Edit goes straight to the wizard with the stored record, without StartLandingOperation's
        /// Yes/No question. editStripButton_Click runs its own checks for ended trips.
        /// </summary>
        private static bool EditLandingOperation(StockOperation operation, out bool sendReportNow)
        {
            sendReportNow = false;
            LandingOperationWizardForm operationForm = new LandingOperationWizardForm((LandingOperation)operation);

            if (operationForm.ShowDialog() != DialogResult.OK)
            {
                return false;
            }

            sendReportNow = operationForm.SendReportNow;
            return true;
        }

        /// <summary>
        /// Returns true only on OK. A cancelled wizard returns false, and EditOperation then
        /// reloads the record instead of saving it.
        /// </summary>
        private static bool EditAreaCrossingOperation(StockOperation operation, out bool sendReportNow)
        {
            sendReportNow = false;
            AreaCrossingOperationWizardForm operationForm = new AreaCrossingOperationWizardForm((AreaCrossingOperation)operation);

            if (operationForm.ShowDialog() != DialogResult.OK)
            {
                return false;
            }

            sendReportNow = operationForm.SendReportNow;
            return true;
        }

        private static bool EditTransZonalFishingOperation(StockOperation operation, out bool sendReportNow)
        {
            sendReportNow = false;
            TransZonalFishingOperationWizardForm operationForm = new TransZonalFishingOperationWizardForm((TransZonalFishingOperation)operation);

            if (operationForm.ShowDialog() != DialogResult.OK)
            {
                return false;
            }

            sendReportNow = operationForm.SendReportNow;
            return true;
        }

        private static bool EditControlPointOperation(StockOperation operation, out bool sendReportNow)
        {
            sendReportNow = false;
            ControlPointOperationWizardForm operationForm = new ControlPointOperationWizardForm((ControlPointOperation)operation);

            if (operationForm.ShowDialog() != DialogResult.OK)
            {
                return false;
            }

            sendReportNow = operationForm.SendReportNow;
            return true;
        }

        private static bool EditPriorNotificationOfReturnOperation(StockOperation operation, out bool sendReportNow)
        {
            sendReportNow = false;
            PriorNotificationOfReturnOperationWizardForm operationForm = new PriorNotificationOfReturnOperationWizardForm((PriorNotificationOfReturnOperation)operation);

            if (operationForm.ShowDialog() != DialogResult.OK)
            {
                return false;
            }

            sendReportNow = operationForm.SendReportNow;
            return true;
        }

        private static bool EditReturnToPortOperation(StockOperation operation, out bool sendReportNow)
        {
            sendReportNow = false;
            ReturnToPortOperationWizardForm operationForm = new ReturnToPortOperationWizardForm((ReturnToPortOperation)operation);

            if (operationForm.ShowDialog() != DialogResult.OK)
            {
                return false;
            }

            sendReportNow = operationForm.SendReportNow;
            return true;
        }

        private static bool EditActivityWithoutFishingOperation(StockOperation operation, out bool sendReportNow)
        {
            sendReportNow = false;
            ActivityWithoutFishingOperationWizardForm operationForm = new ActivityWithoutFishingOperationWizardForm((ActivityWithoutFishingOperation)operation);

            if (operationForm.ShowDialog() != DialogResult.OK)
            {
                return false;
            }

            sendReportNow = operationForm.SendReportNow;
            return true;
        }

        /// <summary>
        /// editStripButton_Click lets only observers reach this for a FishingActivityObserver
        /// record. EditOperation itself, being public, checks no role.
        /// </summary>
        private static bool EditFishingActivityObserverOperation(StockOperation operation, out bool sendReportNow)
        {
            sendReportNow = false;
            FishingActivityObserverOperationWizardForm operationForm = new FishingActivityObserverOperationWizardForm((FishingActivityObserverOperation)operation);

            if (operationForm.ShowDialog() != DialogResult.OK)
            {
                return false;
            }

            sendReportNow = operationForm.SendReportNow;
            return true;
        }

        private static bool EditObserverOperation(StockOperation operation, out bool sendReportNow)
        {
            sendReportNow = false;
            ObserverOperationWizardForm operationForm = new ObserverOperationWizardForm((ObserverOperation)operation);

            if (operationForm.ShowDialog() != DialogResult.OK)
            {
                return false;
            }

            sendReportNow = operationForm.SendReportNow;
            return true;
        }

        /// <summary>
        /// Automatic discards are stored as ordinary DiscardOperation records, so they reach this
        /// wizard like manual ones.
        /// </summary>
        private static bool EditDiscardOperation(StockOperation operation, out bool sendReportNow)
        {
            sendReportNow = false;
            DiscardOperationWizardForm operationForm = new DiscardOperationWizardForm((DiscardOperation)operation);

            if (operationForm.ShowDialog() != DialogResult.OK)
            {
                return false;
            }

            sendReportNow = operationForm.SendReportNow;
            return true;
        }

        /// <summary>
        /// Both transhipment edit methods cast to TranshipmentOperation, and only the wizard form
        /// differs.
        /// </summary>
        private static bool EditTranshipmentFromOperation(StockOperation operation, out bool sendReportNow)
        {
            sendReportNow = false;
            TranshipmentFromOperationWizardForm operationForm = new TranshipmentFromOperationWizardForm((TranshipmentOperation)operation);

            if (operationForm.ShowDialog() != DialogResult.OK)
            {
                return false;
            }

            sendReportNow = operationForm.SendReportNow;
            return true;
        }

        private static bool EditTranshipmentToOperation(StockOperation operation, out bool sendReportNow)
        {
            sendReportNow = false;
            TranshipmentToOperationWizardForm operationForm = new TranshipmentToOperationWizardForm((TranshipmentOperation)operation);

            if (operationForm.ShowDialog() != DialogResult.OK)
            {
                return false;
            }

            sendReportNow = operationForm.SendReportNow;
            return true;
        }

        private static bool EditDepartureOperation(StockOperation operation, out bool sendReportNow)
        {
            sendReportNow = false;
            DepartureOperationWizardForm operationForm = new DepartureOperationWizardForm((DepartureOperation)operation);
            if (operationForm.ShowDialog() != DialogResult.OK)
            {
                return false;
            }

            sendReportNow = operationForm.SendReportNow;
            return true;
        }

        /// <summary>
        /// The stored record is cast to FishRelocationOperation, the type the relocation wizard
        /// takes.
        /// </summary>
        private static bool EditRelocationOperation(StockOperation operation, out bool sendReportNow)
        {
            sendReportNow = false;
            FishRelocationOperationWizardForm operationForm = new FishRelocationOperationWizardForm((FishRelocationOperation)operation);
            if (operationForm.ShowDialog() != DialogResult.OK)
            {
                return false;
            }

            sendReportNow = operationForm.SendReportNow;
            return true;
        }

        private static bool EditPriorNotificationOfTransferOperation(StockOperation operation, out bool sendReportNow)
        {
            sendReportNow = false;
            PriorNotificationOfTransferOperationWizardForm operationForm = new PriorNotificationOfTransferOperationWizardForm((PriorNotificationOfTransferOperation)operation);
            if (operationForm.ShowDialog() != DialogResult.OK)
            {
                return false;
            }

            sendReportNow = operationForm.SendReportNow;
            return true;
        }

        private static bool EditMAROperation(StockOperation operation, out bool sendReportNow)
        {
            sendReportNow = false;
            MAROperationWizardForm operationForm = new MAROperationWizardForm((MAROperation)operation);
            if (operationForm.ShowDialog() != DialogResult.OK)
            {
                return false;
            }

            sendReportNow = operationForm.SendReportNow;
            return true;
        }

        /// <summary>
        /// sendReportNow stays false on every path, so EditOperation saves an edited production
        /// record but never reports it.
        /// </summary>
        private static bool EditProductionOperation(StockOperation operation, out bool sendReportNow)
        {
            sendReportNow = false;
            ProductionOperationWizardForm operationForm = new ProductionOperationWizardForm((ProductionOperation)operation);
            if (operationForm.ShowDialog() != DialogResult.OK)
            {
                return false;
            }

            return true;
        }
        #endregion

        /// <summary>
        /// Continuing reuses the edit dialog on the same record, so the true or false result and
        /// sendReportNow are exactly those of EditFishingOperation.
        /// </summary>
        private static bool ContinueFishingOperation(FishingOperation operation, out bool sendReportNow)
        {
            return EditFishingOperation(operation, out sendReportNow);
        }

        /// <summary>
        /// Only fishing records can be continued. Any other type throws, so callers must check the
        /// type or state first. continueStripButton_Click sends records that are not InProcess to the
        /// edit flow instead.
        /// </summary>
        private static void ContinueOperation(StockOperation operation)
        {
            bool sendReport;
            switch (operation.Type)
            {
                case StockOperationType.Fishing:
                    {
                        // A false result returns without saving, without creating a discard and
                        // without a report.
                        if (!ContinueFishingOperation((FishingOperation)operation, out sendReport))
                        {
                            return;
                        }
                    }
                    break;
                default:
                    throw new ApplicationException("Operation type cannot be continued");
            }

            // The record already exists, so it is updated rather than inserted, with the same edit
            // audit code the edit path uses.
            if (!OperationsManager.UpdateOperation(operation, AuditOperationCode.LogBook_Entry_Edit))
            {
                MessageBox.Show(null, BELNETEC.LORVORIX.Properties.Resources.ErrorSavingReg, BELNETEC.LORVORIX.Properties.Resources.AppName,
                                MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                return;
            }

            // After the save, CreateAutoDISOperationForFinishedFishingActivity may add a Discard.
            // If that insert fails, no report is sent.
            if (!CreateAutoDISOperationForFinishedFishingActivity(operation))
            {
                return;
            }

            if (sendReport)
            {
                SendReport(operation);
            }
        }

        /// <summary>
        /// Sends the report of one stored record, or a correction of its last data or correction
        /// report. A correction needs a reason, and the user may have to confirm an expired
        /// correction period first. Returns false only when the user backs out; failures while
        /// building or sending are handled inside and still return true.
        /// </summary>
        public static bool SendReport(StockOperation operation)
        {
            // When there is a previous report, it becomes the report to replace, which turns this
            // send into a correction.
            ReportDBData reportToReplace = null;
            reportToReplace = operation.LastDataOrCorrectionReport;

            // An expired period does not block: answering Yes goes on with the correction.
            if ((null != reportToReplace) && reportToReplace.PeriodToCorrectReportExpired)
            {
                if (MessageBox.Show(BELNETEC.LORVORIX.Properties.Resources.TimeToEditReportExpired, BELNETEC.LORVORIX.Properties.Resources.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning)
                    != DialogResult.Yes)
                {
                    return false;
                }
            }

            // A reason that is already set, for example by editStripButton_Click before the edit,
            // is reused, so the user is not asked twice.
            if ((null != reportToReplace) && String.IsNullOrEmpty(operation.ReasonToCorrectOrDelete))
            {
                ReportCorrectionOrDeleteReasonForm reasonForm =
                    new ReportCorrectionOrDeleteReasonForm(false, BELNETEC.LORVORIX.Properties.Resources.ReasonToCorrectReport,
                                                           BELNETEC.LORVORIX.Properties.Resources.ReasonToCorrectReport1);

                if (reasonForm.ShowDialog() != DialogResult.OK)
                {
                    return false;
                }

                // The reason is stored on the record itself, and both send paths read it from
                // there.
                operation.ReasonToCorrectOrDelete = reasonForm.Reason;
            }

            try
            {
                // Fishing records go through the fishing activity report wizard, which can cover
                // several fishing records in one report. Every other type sends its OperationData
                // directly.
                switch (operation.Type)
                {
                    case StockOperationType.Fishing:
                        {
                            SendFishingActivityReport(operation, reportToReplace);
                            break;
                        }
                    default:
                        {
                            SendOperationReport(operation, reportToReplace);
                            break;
                        }
                }
            }
            catch (Exception ex)
            {
                MainForm.HandleException(BELNETEC.LORVORIX.Properties.Resources.ErrorCreatingReport, ex);
            }
            return true;
        }

        /// <summary>
        /// Sends the record's OperationData as a data report, or as a correction when
        /// reportToReplace is not null, with this record as the only covered operation.
        /// </summary>
        private static void SendOperationReport(StockOperation operation, ReportDBData reportToReplace)
        {
            ReportsManager.SendDataOrCorrectionReport(operation.OperationData, reportToReplace,
                                                      new List<StockOperation>() { operation }, operation.ReasonToCorrectOrDelete, operation.TripID);
        }

        /// <summary>
        /// For a correction, the report covers every record of the replaced report on the current
        /// trip. All of them are cast to FishingOperation, so the cast throws if any other type is
        /// among them. For a first report only this record is covered. After the main report,
        /// discards tied to retrieved gear with discarded catch are sent as reports of their own.
        /// </summary>
        private static void SendFishingActivityReport(StockOperation operation, ReportDBData reportToReplace)
        {
            List<FishingOperation> ops = new List<FishingOperation>();
            if (null != reportToReplace)
            {
                foreach (StockOperation op in OperationsManager.GetReportOperationsForCurrentTripOnly(reportToReplace.ID))
                {
                    ops.Add((FishingOperation)op);
                }
            }
            else
            {
                ops.Add((FishingOperation)operation);
            }


            FishingActivityReportWizardForm reportForm = new FishingActivityReportWizardForm(ops, reportToReplace);
            // Cancelling the wizard sends nothing, and SendReport still returns true.
            if (reportForm.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            List<StockOperation> extraOps = new List<StockOperation>();
            // Linked discards are gathered only for a first report, never for a correction, and
            // only when the wizard produced fishing activities.
            if ((null == reportToReplace) && (null != reportForm.Report.FishingActivities))
            {
                List<FishingGearOperation> gearRetrieved = new List<FishingGearOperation>();

                // Para ver quais os fishing gears retrieved que tiveram descartes.
                foreach (FishingActivity fa in reportForm.Report.FishingActivities)
                {
                    // A gear retrieval is added at most once per activity, because the inner loop
                    // stops at the first species with DiscardedWeightKg above zero. An activity
                    // with one species at 0 kg discarded and one at 12 kg adds its gear retrieval
                    // once.
                    if ((null != fa) && (null != fa.GearRetrievedOperation))
                    {
                        foreach (Specie s in fa.Species)
                        {
                            if (s.DiscardedWeightKg > 0)
                            {
                                gearRetrieved.Add(fa.GearRetrievedOperation);
                                break;
                            }
                        }
                    }
                }


                if (gearRetrieved.Count > 0)
                {
                    // All Discard records of the trip are fetched once, over the full date range
                    // and without hiding reported ones, then matched in memory.
                    List<StockOperation> discardOperations = OperationsManager.SearchOperations(operation.TripID, StockOperationType.Discard,
                                                                                                 DateTime.MinValue, DateTime.MaxValue, false, false);

                    foreach (FishingGearOperation gearRetrieve in gearRetrieved)
                    {
                        // The match is on time: CreateAutoDISOperationForFinishedFishingActivity
                        // builds each automatic discard from a clone of the gear retrieval's
                        // LatLongTime. Find returns the first discard whose activity time equals
                        // it.
                        StockOperation discardOperation = discardOperations.Find(x => x.ActivityDateTimeUTC == gearRetrieve.LatLongTime?.TimeUTC);
                        if (discardOperation != null)
                        {
                            extraOps.Add(discardOperation);
                        }
                    }
                }

            }


            if (extraOps.Count > 0)
            {
                // The user is told before the main send that separate discard reports will follow.
                MessageBox.Show(null, BELNETEC.LORVORIX.Properties.Resources.DiscardedSpeciesReportsWillBeeSent,
                    BELNETEC.LORVORIX.Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1);
            }

            // The main report goes first, with the wizard's Operations list rather than the list
            // passed into the wizard.
            ReportsManager.SendDataOrCorrectionReport(reportForm.Report, reportToReplace,
                                                    reportForm.Operations, operation.ReasonToCorrectOrDelete, operation.TripID);

            foreach (StockOperation opToSend in extraOps)
            {
                // Each linked discard gets a new list holding the fishing report's destinations,
                // or an empty list, so it does not share the report's list object. It is then sent
                // as a first data report, never as a correction.
                opToSend.OperationData.ReportDestinationEntities = reportForm.Report.ReportDestinationEntities != null ?
                    new List<ReportDestinationEntity>(reportForm.Report.ReportDestinationEntities) :
                    new List<ReportDestinationEntity>();
                SendOperationReport(opToSend, null);
            }
        }

        /// <summary>
        /// Sends an inspection report through its wizard with no operations, no report to replace
        /// and no reason, always for the current trip rather than the listed one.
        /// </summary>
        public static void SendInspectionReport()
        {
            InspectionReportWizardForm reportForm = new InspectionReportWizardForm();
            if (reportForm.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            // Cancelling the wizard returns before anything is sent.
            ReportsManager.SendDataOrCorrectionReport(reportForm.Report, null, null, null, TripManager.CurrentTripID);
        }

        /// <summary>
        /// Builds one Finished Discard record from a fishing record whose species have discarded
        /// weight, using the gear retrieval's position and time. Returns false only when that
        /// insert fails. A non-fishing record, no species, no discarded weight or no gear retrieval
        /// all return true with nothing created.
        /// </summary>
        private static bool CreateAutoDISOperationForFinishedFishingActivity(StockOperation operation)
        {
            FishingOperation op = operation as FishingOperation;

            // Só para a activity ActivityWithFishing
            if ((null != op) && (null != op.Species))
            {
                List<Specie> discardedSpecies = new List<Specie>();
                // Procurar se há descartes
                foreach (Specie s in op.Species)
                {
                    // Only a strictly positive discarded weight counts, so 0 kg and negative
                    // values are skipped.
                    if (s.DiscardedWeightKg > 0)
                    {
                        discardedSpecies.Add(s);
                    }
                }

                FishingGearOperation gearRetrieve = op.GearRetrievedOperation;
                // Both conditions are needed: without a gear retrieval there is no time and place
                // for the discard, so none is created even when species were discarded.
                if (discardedSpecies.Count > 0 && gearRetrieve != null)
                {
                    // Criar a operação de descarte e guardá-la.
                    DiscardOperation discardOperation = new DiscardOperation()
                    {
                        StateEnum = StockOperationStateEnum.Finished,
                        OperationData = new DiscardReport()
                        {
                            OperationLatLongTime = (gearRetrieve.LatLongTime.Clone() as LatLongTime)
                        },
                        Species = new List<Specie>()
                    };

                    // Each discarded species becomes one species line of the discard, copying the
                    // FAO species, area and gear type. A species with DiscardedWeightKg 12 becomes
                    // a line with WeightOfFishKg 12.
                    foreach (Specie s in discardedSpecies)
                    {
                        Specie auxS = new Specie()
                        {
                            FAOSpecie = s.FAOSpecie,
                            RelevantArea = s.RelevantArea,
                            FAOGearType = s.FAOGearType,
                            WeightOfFishKg = s.DiscardedWeightKg
                        };
                        discardOperation.Species.Add(auxS);
                    }

                    // The discard is saved on the fishing record's trip. The fishing record is
                    // already stored at this point and stays stored when this insert fails.
                    if (!OperationsManager.InsertOperation(discardOperation, operation.TripID))
                    {
                        MessageBox.Show(null, BELNETEC.LORVORIX.Properties.Resources.ErrorSavingReg, BELNETEC.LORVORIX.Properties.Resources.AppName,
                                        MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                        return false;
                    }
                }
            }

            return true;
        }


        /// <summary>
        /// The report and message arguments are not used: any delivery change refreshes the whole
        /// list.
        /// </summary>
        private void ReportsManager_ReportDeliveryStateChanged(ReportDBData report, CCIReportResponseMessage message)
        {
            // BeginInvoke runs the refresh on the thread that created the form, whichever thread
            // raises the event, and returns without waiting for it.
            this.BeginInvoke(mFilListDelegate);
        }


        /// <summary>
        /// Every change of the search parameters reruns the query from scratch.
        /// </summary>
        void operationSearchDataControl1_SearchParamsChanged(object sender, EventArgs e)
        {
            FillOperationsList();
        }

        /// <summary>
        /// On an ended trip only a Landing can be added, and after a Yes it still goes through
        /// every check in StartOperation. On the current trip, normal mode lets StartOperation ask
        /// for the type, and production mode saves the wizard's record here. The list is refilled
        /// whatever the outcome.
        /// </summary>
        private void newStripButton_Click(object sender, EventArgs e)
        {
            if (mTrip.ID != TripManager.CurrentTripID)
            {
                // The box offers Yes, No and Cancel, but only Yes goes on; No and Cancel both just
                // return.
                if (MessageBox.Show(BELNETEC.LORVORIX.Properties.Resources.EndedTripCanOnlyCreateLandingRegisters, BELNETEC.LORVORIX.Properties.Resources.AppName,
                                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question)
                    != DialogResult.Yes)
                {
                    return;
                }

                StartOperation(StockOperationType.Landing, mTrip.ID);
                FillOperationsList();
                return;
            }

            if (!mIsProduction)
            {
                // StartOperation saves on its own, so its result is not needed here before the
                // refill.
                StartOperation(StockOperationType.Unspecified, mTrip.ID);
            }
            else
            {
                StockOperation operation;
                OperationsManagementForm.StartProductionOperation(mTrip.ID, out operation);

                if (operation != null)
                {
                    // StartProductionOperation does not save, so the insert happens here. A
                    // failure shows an error, and the list is still refilled below.
                    if (!OperationsManager.InsertOperation(operation, mTrip.ID))
                    {
                        MessageBox.Show(null, BELNETEC.LORVORIX.Properties.Resources.ErrorSavingReg, BELNETEC.LORVORIX.Properties.Resources.AppName,
                                        MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
                    }
                }
            }
            FillOperationsList();
        }

        /// <summary>
        /// Runs every check before the wizard opens, in this order: role, selection, observer type
        /// rules, deleted state, ended trip, return to port, the Landing lock, pending
        /// acknowledgement, expired period, and for a reported record a confirmation plus a reason.
        /// Any refusal or No returns without refilling the list.
        /// </summary>
        private void editStripButton_Click(object sender, EventArgs e)
        {
            if (UserManager.IsLoggedUserInspector)
            {
                MessageBox.Show(BELNETEC.LORVORIX.Properties.Resources.InspectorsCannotExecuteThisOperation,
                                BELNETEC.LORVORIX.Properties.Resources.AppName,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                return;
            }

            StockOperation operation;
            // Without exactly one selected row there is nothing to edit.
            if (null == (operation = GetSelected()))
            {
                MessageBox.Show(BELNETEC.LORVORIX.Properties.Resources.MustSelectRegistry, BELNETEC.LORVORIX.Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (UserManager.IsLoggedUserObserver)
            {
                // O observador só pode criar-apagar-enviar operações/relatórios do tipo "ObserverOperation" ou "FishingActivityObserverOperation". 
                if (operation.Type != StockOperationType.FishingActivityObserver && operation.Type != StockOperationType.Observer)
                {
                    MessageBox.Show(BELNETEC.LORVORIX.Properties.Resources.ObserversCanOnlyUpdateSpecificOperations,
                                BELNETEC.LORVORIX.Properties.Resources.AppName,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                    return;
                }
            }
            else
            {
                // Não podem criar-apagar-enviar operções/relatórios do tipo "ObserverOperation" ou "FishingActivityObserverOperation" 
                if (operation.Type == StockOperationType.FishingActivityObserver || operation.Type == StockOperationType.Observer)
                {
                    MessageBox.Show(BELNETEC.LORVORIX.Properties.Resources.OnlyObserversCanUpdateThisOperationType,
                                BELNETEC.LORVORIX.Properties.Resources.AppName,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning);
                    return;
                }
            }

            // Deleting only sets the state, so a deleted record can still be selected and has to
            // be refused here.
            if (StockOperationStateEnum.Deleted == operation.StateEnum)
            {
                MessageBox.Show(BELNETEC.LORVORIX.Properties.Resources.RegistryDeletedCannotModify,
                                BELNETEC.LORVORIX.Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // On an ended trip only Landing records may be edited, and only after the user
            // confirms.
            if (mTrip.ID != TripManager.CurrentTripID)
            {
                if (operation.Type != StockOperationType.Landing)
                {
                    MessageBox.Show(BELNETEC.LORVORIX.Properties.Resources.EndedTripCanOnlyModifyLandingRegistries, BELNETEC.LORVORIX.Properties.Resources.AppName,
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }

                if (MessageBox.Show(BELNETEC.LORVORIX.Properties.Resources.EndedTripReallyWantModifyRegistry, BELNETEC.LORVORIX.Properties.Resources.AppName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question)
                    != DialogResult.Yes)
                {
                    return;
                }
            }

            // After a valid ReturnToPort while IsOnPort is true, the user is warned and must
            // answer Yes. The default button is No, so pressing Enter cancels.
            if ((OperationsManager.HasValidOperation(StockOperationType.ReturnToPort) && NavigationManager.Instance.IsOnPort) &&
                MessageBox.Show(BELNETEC.LORVORIX.Properties.Resources.CannotCorrectAfterRTP,
                                BELNETEC.LORVORIX.Properties.Resources.AppName,
                                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2)
                != DialogResult.Yes)
            {
                return;
            }

            // While a valid Landing exists, another type may be edited only if it needs reporting
            // and its last report is Confirmed. A record with no report, one that needs none, or
            // one whose report is not yet confirmed is refused.
            if (operation.Type != StockOperationType.Landing && OperationsManager.HasValidOperation(StockOperationType.Landing))
            {
                if (!operation.NeedsToBeReported ||
                    operation.LastDataOrCorrectionReport == null ||
                    operation.LastDataOrCorrectionReport.DeliveryStateEnum != ReportDeliveryStateEnum.Confirmed)
                {

                    MessageBox.Show(BELNETEC.LORVORIX.Properties.Resources.LandingOpStartedCannotModifyAnotherRegistry,
                                    BELNETEC.LORVORIX.Properties.Resources.AppName,
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                    return;
                }

            }

            // A record with a report still waiting for acknowledgement cannot be edited, and there
            // is no override.
            if (operation.HasWaitingForConfirmationReports)
            {
                MessageBox.Show(BELNETEC.LORVORIX.Properties.Resources.CannotCorrectWaitingForSentAck,
                                BELNETEC.LORVORIX.Properties.Resources.AppName,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
                return;
            }

            if (operation.PeriodToCorrectOperationExpired)
            {
                if (MessageBox.Show(BELNETEC.LORVORIX.Properties.Resources.TimeToEditRegistryExpired,
                                BELNETEC.LORVORIX.Properties.Resources.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                {
                    return;
                }
            }

            // For a reported record the edit becomes a correction. The reason typed here is stored
            // on the record, so SendReport later skips its own reason prompt.
            if (null != operation.LastDataOrCorrectionReport)
            {
                if (MessageBox.Show(BELNETEC.LORVORIX.Properties.Resources.RegistryWithValidReportReallyModify,
                                BELNETEC.LORVORIX.Properties.Resources.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                {
                    return;
                }

                ReportCorrectionOrDeleteReasonForm reasonForm =
                    new ReportCorrectionOrDeleteReasonForm(false, BELNETEC.LORVORIX.Properties.Resources.ReasonToCorrectRegistry,
                                                           BELNETEC.LORVORIX.Properties.Resources.ReasonToCorrectRegistry1);

                if (reasonForm.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                operation.ReasonToCorrectOrDelete = reasonForm.Reason;
            }

            // EditOperation handles its own failures, so the list is refilled whether or not the
            // edit was saved.
            EditOperation(operation);

            FillOperationsList();
        }


        /// <summary>
        /// Runs the wizard for the record's type, then either reloads the record when nothing
        /// changed or saves it, tells ReportsManager about the change and sends a report if asked.
        /// It checks no role or state itself; editStripButton_Click does that before calling it.
        /// </summary>
        public static void EditOperation(StockOperation operation)
        {
            ReportDBData reportToReplace = operation.LastDataOrCorrectionReport;

            bool sendReportNow = false;
            try
            {
                bool operationChanged = false;
                // A type without a case throws ApplicationException, which the catch below passes
                // to MainForm.HandleException.
                switch (operation.Type)
                {
                    case StockOperationType.Departure:
                        {
                            operationChanged = EditDepartureOperation(operation, out sendReportNow);
                        }
                        break;
                    case StockOperationType.Fishing:
                        {
                            operationChanged = EditFishingOperation((FishingOperation)operation, out sendReportNow);
                            break;
                        }
                    case StockOperationType.Discard:
                        {
                            operationChanged = EditDiscardOperation(operation, out sendReportNow);
                            break;
                        }
                    case StockOperationType.Landing:
                        {
                            operationChanged = EditLandingOperation(operation, out sendReportNow);
                            break;
                        }
                    case StockOperationType.TranshipmentFrom:
                        {
                            operationChanged = EditTranshipmentFromOperation(operation, out sendReportNow);
                            break;
                        }
                    case StockOperationType.TranshipmentTo:
                        {
                            operationChanged = EditTranshipmentToOperation(operation, out sendReportNow);
                            break;
                        }
                    case StockOperationType.EndOfFishing:
                        {
                            operationChanged = EditEndOfFishingOperation(operation, out sendReportNow);
                            break;
                        }
                    case StockOperationType.CatchOnEntry:
                        {
                            operationChanged = EditCatchOnEntryOperation(operation, out sendReportNow);
                            break;
                        }
                    case StockOperationType.CatchOnExit:
                        {
                            operationChanged = EditCatchOnExitOperation(operation, out sendReportNow);
                            break;
                        }
                    case StockOperationType.AreaCrossing:
                        {
                            operationChanged = EditAreaCrossingOperation(operation, out sendReportNow);
                            break;
                        }
                    case StockOperationType.TransZonalFishing:
                        {
                            operationChanged = EditTransZonalFishingOperation(operation, out sendReportNow);
                            break;
                        }
                    case StockOperationType.ControlPoint:
                        {
                            operationChanged = EditControlPointOperation(operation, out sendReportNow);
                            break;
                        }
                    case StockOperationType.PriorNotificationOfReturn:
                        {
                            operationChanged = EditPriorNotificationOfReturnOperation(operation, out sendReportNow);
                            break;
                        }
                    case StockOperationType.ReturnToPort:
                        {
                            operationChanged = EditReturnToPortOperation(operation, out sendReportNow);
                            break;
                        }
                    case StockOperationType.ActivityWithoutFishing:
                        {
                            operationChanged = EditActivityWithoutFishingOperation(operation, out sendReportNow);
                            break;
                        }
                    case StockOperationType.FishingActivityObserver:
                        {
                            operationChanged = EditFishingActivityObserverOperation(operation, out sendReportNow);
                            break;
                        }
                    case StockOperationType.Observer:
                        {
                            operationChanged = EditObserverOperation(operation, out sendReportNow);
                            break;
                        }
                    case StockOperationType.Relocation:
                        {
                            operationChanged = EditRelocationOperation(operation, out sendReportNow);
                            break;
                        }
                    case StockOperationType.PriorNotificationOfTransfer:
                        {
                            operationChanged = EditPriorNotificationOfTransferOperation(operation, out sendReportNow);
                        }
                        break;
                    case StockOperationType.MAR:
                        {
                            operationChanged = EditMAROperation(operation, out sendReportNow);
                        }
                        break;
                    case StockOperationType.Production:
                        {
                            operationChanged = EditProductionOperation(operation, out sendReportNow);
                        }
                        break;

                    default:
                        throw new ApplicationException("Missing one operation.");
                }

                // With no change the record is reloaded through OperationsManager.ReloadOperation
                // instead of being saved. A failed reload throws an ApplicationException, which
                // the catch below receives.
                if (!operationChanged)
                {
                    if (!OperationsManager.ReloadOperation(operation))
                    {
                        throw new ApplicationException(BELNETEC.LORVORIX.Properties.Resources.ErrorDeletingReg);
                    }

                    return;
                }

                // A failed save throws too, so every failure in this method ends in
                // MainForm.HandleException with the ErrorEditingReg text instead of a return
                // value.
                if (!OperationsManager.UpdateOperation(operation, AuditOperationCode.LogBook_Entry_Edit))
                {
                    throw new ApplicationException(BELNETEC.LORVORIX.Properties.Resources.ErrorSavingReg);
                }

                // ReportsManager is told about the change after the save and before any new report
                // is sent.
                ReportsManager.HandleOperationDataChanged(operation);

                if (sendReportNow)
                {
                    // SendReport reuses any reason already stored on the record, so a correction
                    // reason typed before the edit is not asked for again.
                    SendReport(operation);
                }


            }
            catch (Exception exception)
            {
                MainForm.HandleException(BELNETEC.LORVORIX.Properties.Resources.ErrorEditingReg, exception);
            }
        }

        #endregion

        /// <summary>
        /// Only an InProcess record on the current trip is continued. An ended record goes, after a
        /// Yes, through the full edit checks instead.
        /// </summary>
        private void continueStripButton_Click(object sender, EventArgs e)
        {
            // An ended trip cannot continue any record, unlike edit, which still allows Landing.
            if (mTrip.ID != TripManager.CurrentTripID)
            {
                MessageBox.Show(BELNETEC.LORVORIX.Properties.Resources.EndedTripCannotContinueReg, BELNETEC.LORVORIX.Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            StockOperation operation;
            if (null == (operation = GetSelected()))
            {
                MessageBox.Show(BELNETEC.LORVORIX.Properties.Resources.MustSelectRegistry, BELNETEC.LORVORIX.Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (StockOperationStateEnum.Deleted == operation.StateEnum)
            {
                MessageBox.Show(BELNETEC.LORVORIX.Properties.Resources.RegistryDeletedCannotModify,
                                BELNETEC.LORVORIX.Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // Continuing anything other than an InProcess record goes through editStripButton_Click,
            // so all the edit checks apply and it refreshes the list itself.
            if (StockOperationStateEnum.InProcess != operation.StateEnum)
            {
                // Only Yes switches to editing, and the sender and event arguments are passed on
                // unchanged.
                if (MessageBox.Show(BELNETEC.LORVORIX.Properties.Resources.RegEndedWantToModifyReg,
                                    BELNETEC.LORVORIX.Properties.Resources.AppName, MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Warning) != DialogResult.Yes)
                {
                    return;
                }

                editStripButton_Click(sender, e);

                return;
            }

            // ContinueOperation saves the record, may add the automatic discard and sends the
            // report when asked; the list is then refilled.
            ContinueOperation(operation);

            FillOperationsList();
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void ckHideReportedOperations_CheckedChanged(object sender, EventArgs e)
        {
            FillOperationsList();
        }

        #region Enviar/Correcção


        /// <summary>
        /// Sends, resends or refuses a report for the selected record. Timed-out reports are
        /// offered for resending first, and when that offer is accepted, resending is all the click
        /// does. Otherwise a record that cannot be reported multiple times and already has a valid
        /// sent data report is refused, and any other record is sent after a final Yes.
        /// </summary>
        private void sendReportStripButton_Click(object sender, EventArgs e)
        {
            StockOperation operation;
            if (null == (operation = GetSelected()))
            {
                MessageBox.Show(BELNETEC.LORVORIX.Properties.Resources.MustSelectRegistry, BELNETEC.LORVORIX.Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (StockOperationStateEnum.Deleted == operation.StateEnum)
            {
                MessageBox.Show(BELNETEC.LORVORIX.Properties.Resources.RegistryDeletedCannotReport,
                                BELNETEC.LORVORIX.Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // CanBeReported is checked before the state, so a type that can never be reported is
            // refused without asking about the state.
            if (false == operation.CanBeReported)
            {
                MessageBox.Show(BELNETEC.LORVORIX.Properties.Resources.CannotReportThisTypeOfRegistry, BELNETEC.LORVORIX.Properties.Resources.AppName,
                                MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // An unfinished record can be reported only after a Yes; No and Cancel both stop.
            if (StockOperationStateEnum.Finished != operation.StateEnum)
            {
                if (MessageBox.Show(BELNETEC.LORVORIX.Properties.Resources.RegistryNotFinishedReallyReport,
                                    BELNETEC.LORVORIX.Properties.Resources.AppName, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning) != DialogResult.Yes)
                {
                    return;
                }
            }

            // The expired period is checked only for types that cannot be reported multiple times.
            if (operation.PeriodToCorrectOperationExpired && !operation.CanBeReportedMultipleTimes)
            {
                if (MessageBox.Show(BELNETEC.LORVORIX.Properties.Resources.TimeToEditRegistryAndSendReportExpired, BELNETEC.LORVORIX.Properties.Resources.AppName,
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                {
                    return;
                }
            }

            // The question is asked only when timed-out reports exist. A No falls through to the
            // normal send below instead of returning.
            if (operation.HasTimedOutReports &&
                (MessageBox.Show(BELNETEC.LORVORIX.Properties.Resources.RegWithReportsNotConfirmedTimeout, BELNETEC.LORVORIX.Properties.Resources.AppName,
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes))
            {
                foreach (ReportDBData report in operation.TimedOutReports)
                {
                    try
                    {
                        // Each report is resent on its own, so a failure is shown and the loop
                        // goes on to the next report.
                        ReportsManager.ResendReport(report);
                    }
                    catch (CommunicationsManager.CommunicationsManagerException communicationsManagerException)
                        when (communicationsManagerException.InnerException is
                            CommunicationsManager.CommunicationsManagerResendOfNotSentMessageException)
                    {
                        // This branch catches only a CommunicationsManagerException whose inner
                        // exception is a CommunicationsManagerResendOfNotSentMessageException.
                        // Every other failure goes to the general handler below.
                        MessageBox.Show(BELNETEC.LORVORIX.Properties.Resources.ReportNotSentToCommLogic,
                                        BELNETEC.LORVORIX.Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                    catch (Exception exception)
                    {
                        MainForm.HandleException(BELNETEC.LORVORIX.Properties.Resources.ErrorCreatingReport, exception);
                    }
                }

                // After resending, the click ends here, and no new report is created.
                FillOperationsList();
                return;
            }

            // A record of this kind must be edited before it can be reported again.
            if (!operation.CanBeReportedMultipleTimes && operation.HasSentWithValidDataReports)
            {
                MessageBox.Show(BELNETEC.LORVORIX.Properties.Resources.RegWithReportNeedToModifyRegToReportAgain, BELNETEC.LORVORIX.Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (MessageBox.Show(String.Format(BELNETEC.LORVORIX.Properties.Resources.ResendReportForRegWithType, operation.TypeAsString), BELNETEC.LORVORIX.Properties.Resources.AppName,
                                MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
            {
                return;
            }

            // SendReport's result is ignored, and the list is refilled in every case.
            SendReport(operation);

            FillOperationsList();
        }

        #endregion

        #region Eliminar

        /// <summary>
        /// Deletion marks the record Deleted and saves it with the delete audit code. When the
        /// record has a report, ReportsManager deletes that report first with an optional reason. A
        /// failure there is shown, but the record is still marked Deleted.
        /// </summary>
        private void deleteStripButton_Click(object sender, EventArgs e)
        {
            if (mTrip.ID != TripManager.CurrentTripID)
            {
                MessageBox.Show(BELNETEC.LORVORIX.Properties.Resources.EndedTripCannotDeleteReg, BELNETEC.LORVORIX.Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            StockOperation operation;
            if (null == (operation = GetSelected()))
            {
                MessageBox.Show(BELNETEC.LORVORIX.Properties.Resources.MustSelectRegistry, BELNETEC.LORVORIX.Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            if (StockOperationStateEnum.Deleted == operation.StateEnum)
            {
                MessageBox.Show(BELNETEC.LORVORIX.Properties.Resources.RegistryDeletedCannotDelete,
                                BELNETEC.LORVORIX.Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // This is the same return-to-port warning as in edit, again with No as the default
            // button.
            if ((OperationsManager.HasValidOperation(StockOperationType.ReturnToPort) && NavigationManager.Instance.IsOnPort)
                && MessageBox.Show(BELNETEC.LORVORIX.Properties.Resources.CannotCorrectAfterRTP,
                                BELNETEC.LORVORIX.Properties.Resources.AppName,
                                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button2)
                != DialogResult.Yes)
            {
                return;
            }

            // Here the expired-period warning uses the TimeToEditReportExpired text, and only Yes
            // continues.
            if (operation.PeriodToCorrectOperationExpired)
            {
                if (MessageBox.Show(BELNETEC.LORVORIX.Properties.Resources.TimeToEditReportExpired, BELNETEC.LORVORIX.Properties.Resources.AppName,
                                MessageBoxButtons.YesNo, MessageBoxIcon.Warning) != DialogResult.Yes)
                {
                    return;
                }
            }

            string reason = null;

            ReportDBData report = null;
            if (null != (report = operation.LastDataOrCorrectionReport))
            {
                if (MessageBox.Show(BELNETEC.LORVORIX.Properties.Resources.RegWithValidReportReallyDelete,
                                    BELNETEC.LORVORIX.Properties.Resources.AppName, MessageBoxButtons.YesNo,
                                    MessageBoxIcon.Warning) != DialogResult.Yes)
                {
                    return;
                }

                // The first argument is true here and false in the correction prompts, and the
                // label adds the FieldNotRequired text.
                ReportCorrectionOrDeleteReasonForm reasonForm =
                    new ReportCorrectionOrDeleteReasonForm(true, BELNETEC.LORVORIX.Properties.Resources.ReasonToDeleteRegistry + "\r\n" + BELNETEC.LORVORIX.Properties.Resources.FieldNotRequired,
                                                           BELNETEC.LORVORIX.Properties.Resources.ReasonToDeleteRegistry1);

                if (reasonForm.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                reason = reasonForm.Reason;
            }
            else
            {
                // A record without a report only needs a plain Yes/No confirmation, with no
                // reason.
                if (MessageBox.Show(BELNETEC.LORVORIX.Properties.Resources.RemoveSelectedRegistry, BELNETEC.LORVORIX.Properties.Resources.AppName, MessageBoxButtons.YesNo, MessageBoxIcon.Question)
                    != DialogResult.Yes)
                {
                    return;
                }
            }

            if (null != report)
            {
                try
                {
                    // A failed report deletion is shown through MainForm.HandleException, and the
                    // record is still marked Deleted below.
                    ReportsManager.DeleteReport(report, reason);
                }
                catch (Exception exception)
                {
                    MainForm.HandleException(BELNETEC.LORVORIX.Properties.Resources.ErrorDeletingReport, exception);
                }
            }

            // The list is refilled below whether or not this update succeeds.
            operation.StateEnum = StockOperationStateEnum.Deleted;
            if (!OperationsManager.UpdateOperation(operation, AuditOperationCode.LogBook_Entry_Delete))
            {
                MessageBox.Show(null, BELNETEC.LORVORIX.Properties.Resources.ErrorDeletingRegistry,
                                BELNETEC.LORVORIX.Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error, MessageBoxDefaultButton.Button1);
            }

            FillOperationsList();
        }
        #endregion

        #region Gerenciador de Relatorios

        /// <summary>
        /// The form hides and closes itself, which also removes its ReportsManager subscription. It
        /// then opens ReportsManagementForm modally over MainForm.Instance, so this handler returns
        /// only after that dialog closes.
        /// </summary>
        private void linkReportsManagement_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            this.Visible = false;
            Close();
            new ReportsManagementForm(mTrip).ShowDialog(MainForm.Instance);
        }
        #endregion

        #region preview e print
        /// <summary>
        /// Preview and print open the same non-modal ViewAndPrintReportsForm on the record's
        /// OperationData. They differ only in the last constructor flag, which is false here and
        /// true for print.
        /// </summary>
        private void toolStripButtonPreview_Click(object sender, EventArgs e)
        {
            StockOperation operation;
            if (null == (operation = GetSelected()))
            {
                MessageBox.Show(BELNETEC.LORVORIX.Properties.Resources.MustSelectRegistry,
                    BELNETEC.LORVORIX.Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            try
            {
                BELNETEC.LORVORIX.PrintReports.ViewAndPrintReportsForm viewAndPrintDialog = new BELNETEC.LORVORIX.PrintReports.ViewAndPrintReportsForm(operation.OperationData,
                    true, true, false);
                viewAndPrintDialog.Show();
            }
            catch (Exception ex)
            {
                MainForm.HandleException(BELNETEC.LORVORIX.Properties.Resources.ErrorInitRegWindow, ex);
            }
        }

        private void toolStripPrint_Click(object sender, EventArgs e)
        {
            StockOperation operation;
            if (null == (operation = GetSelected()))
            {
                MessageBox.Show(BELNETEC.LORVORIX.Properties.Resources.MustSelectRegistry,
                    BELNETEC.LORVORIX.Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            try
            {


                BELNETEC.LORVORIX.PrintReports.ViewAndPrintReportsForm viewAndPrintDialog = new BELNETEC.LORVORIX.PrintReports.ViewAndPrintReportsForm(operation.OperationData,
                    true, true, true);
                viewAndPrintDialog.Show();
            }
            catch (Exception ex)
            {
                MainForm.HandleException(BELNETEC.LORVORIX.Properties.Resources.ErrorInitRegWindow, ex);
            }
        }
        #endregion

        /// <summary>
        /// Double-clicking a row previews it, with the same selection check as the preview button.
        /// </summary>
        private void listViewOperations_DoubleClick(object sender, EventArgs e)
        {
            this.toolStripButtonPreview_Click(sender, e);
        }

        /// <summary>
        /// Removes the subscription to the static event added in Load. Without it, ReportsManager
        /// would keep a reference to this form and still call its handler after the form closes.
        /// </summary>
        private void OperationsManagementForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            ReportsManager.ReportDeliveryStateChanged -= ReportsManager_ReportDeliveryStateChanged;
        }

        /// <summary>
        /// A parameterless delegate type matching FillOperationsList, needed because BeginInvoke
        /// takes a Delegate.
        /// </summary>
        private delegate void FillListDelegate();
    }
}
