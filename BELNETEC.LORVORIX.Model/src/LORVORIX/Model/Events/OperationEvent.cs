/*
 * Tracks a stock operation as an alert event. The operation's own state (InProcess, Finished,
 * Deleted) and its reporting need are mapped onto a finer OperationEventState, and SetOpState
 * turns each such state into the base Event's state, timeout, timer start and priority. Each
 * UpdateEventState call ignores its GPS report and advances that state machine from the
 * operation's current state and from how long the current state has lasted. An event is built
 * either from an operation, starting in an Active timer state, or from a saved ID, main-state time
 * and dismissed flag, in which case SetStockOperation must run before updates do anything. Snooze,
 * Dismiss, Disable, UpdateEventState and Description serialize on lockObj.
 */
using BELNETEC.LORVORIX.Model.GIS;
using System;
using System.ComponentModel;

namespace BELNETEC.LORVORIX.Model.Events
{
    /// <summary>
    /// OperationEvent.
    /// </summary>
    public class OperationEvent : Event
    {

        #region InnerTypes

        /// <summary>
        /// Stock Operation State.
        /// </summary>
        public enum OperationEventState
        {
            /// <summary>
            /// Values are explicit, so PendingDontNeedsReport is 13 though listed before Snoozed,
            /// and the zero value an unset field holds is ActiveOpStartedTimeout. SetOpState maps
            /// Active* names to EventState.Active and Pending* names to Pending; the *Timeout
            /// variants also start a timer.
            /// </summary>
            ActiveOpStartedTimeout = 0,
            ActiveOpStarted = 1,
            ActiveOpFinishedTimeout = 2,
            ActiveOpFinished = 3,
            ActiveOpDeletedTimeout = 4,
            ActiveReportSentTimeout = 5,
            PendingOpStartedTimeout = 6,
            PendingOpStarted = 7,
            PendingOpFinishedTimeout = 8,
            PendingOpFinished = 9,
            PendingDontNeedsReport = 13,
            Snoozed = 10,
            Dismissed = 11,
            Unknow = 12
        }

        #endregion InnerTypes

        #region Attributes

        /// <summary>
        /// ID given to the three-argument constructor before the operation itself exists;
        /// OperationID returns it only while operation is null, and SetStockOperation rejects an
        /// operation whose ID differs.
        /// </summary>
        private int opID;
        /// <summary>
        /// Null until supplied by the StockOperation constructor or SetStockOperation;
        /// OperationState, Description and DetailedParams dereference it, so they need it set.
        /// </summary>
        private StockOperation operation;

        // Time of the enter of the TimeOut State (Started TimeOut or Finished TimeOut)
        private DateTime enterTimeoutStateTime;

        // Time of the last main state enter. (Pending and Active)
        private DateTime lastMainStateEnter;

        // Time of enter the current Start Snoore State
        private DateTime enterSnoozeStateTime;

        // Snoore and Time Out of the Operation Open.
        // Pending the Operation open time out.
        private TimeSpan opStartedTimeout = new TimeSpan(0, 5, 0);

        // Pending the operation finished time out.
        private TimeSpan opFinishedTimeout = new TimeSpan(0, 5, 0);

        // Wait more x minutes for an active event to be dismissed.
        private TimeSpan activeTimeout = new TimeSpan(0, 1, 0);
        /// <summary>
        /// Length of the current snooze, stored by Snooze; IsCurrStateTimeout ends the snooze once
        /// enterSnoozeStateTime plus this has passed.
        /// </summary>
        private TimeSpan snoozeTimeout;

        // Concurrency object
        private object lockObj;

        // event current state
        private OperationEventState opEventState;
        /// <summary>
        /// Description reports this state while snoozed, and UpdateEventState restores it when the
        /// snooze ends.
        /// </summary>
        private OperationEventState lastOpEvStateBeforeSnooze;
        /// <summary>
        /// Operation state seen at construction, at SetStockOperation and at the end of each
        /// UpdateEventState pass.
        /// </summary>
        private StockOperationStateEnum lastOpState;
        /// <summary>
        /// Set when the event moves to ActiveReportSentTimeout because the operation no longer
        /// needs reporting; GetOpState reads it.
        /// </summary>
        private bool opReported;
        /// <summary>
        /// False until an operation is attached; UpdateEventState returns at once while it is
        /// false.
        /// </summary>
        private bool eventLoaded;
        /// <summary>
        /// Starts as the constructor argument so CalcInitialState can choose between a Pending
        /// state with or without timer; afterwards SetOpState clears it on every call and sets it
        /// only for PendingOpStarted, PendingOpFinished and PendingDontNeedsReport.
        /// </summary>
        private bool dismissed;

        #endregion Attributes

        #region Events

        /// <summary>
        /// Occurs when the event enters the Main State.
        /// States include : Active and Pending States (checks the Time out).
        /// </summary>
        public event EventHandler EnterMainState;

        #endregion Events

        #region Properties

        /// <summary>
        /// Gets the operation registered.
        /// </summary>
        /// <value>The operation.</value>
        public StockOperation Operation
        {
            get
            {
                return operation;
            }
        }

        /// <summary>
        /// Gets the operation ID.
        /// </summary>
        /// <value>The operation ID.</value>
        public int OperationID
        {
            get
            {
                if (operation != null)
                {
                    return operation.ID;
                }

                return opID;
            }
        }
        /// <summary>
        /// Gets the state of the operation.
        /// </summary>
        /// <value>The state of the operation.</value>
        public StockOperationStateEnum OperationState
        {
            get
            {
                // Throws NullReferenceException while no operation is attached.
                return operation.StateEnum;
            }
        }

        /// <summary>
        /// Gets the Last Main State Enter Time.
        /// </summary>
        /// <value>The last main state enter.</value>
        public DateTime LastMainStateEnter
        {
            // Time a timer state was last entered outside loading; the three-argument constructor
            // takes this value back, so a rebuilt event resumes its timer from that point.
            get { return lastMainStateEnter; }
        }

        /// <summary>
        /// Gets event state.
        /// </summary>
        /// <value>The op event state.</value>
        public OperationEventState OpEventState
        {
            get
            {
                return opEventState;
            }
        }

        /// <summary>
        /// Get or Sets the time to monitorize if the Stock Operation has started.
        /// </summary>
        /// <value>The operation not finish time out.</value>
        public TimeSpan OperationNotFinishTimeOut
        {
            get
            {
                return opStartedTimeout;
            }

            set
            {

                // The new length applies the next time PendingOpStartedTimeout is entered; if that
                // state is already running, TimeOut changes too and the current wait still counts
                // from its original entry. Example: entered 2 minutes ago with 5 minutes, set to 3
                // minutes, it now expires in about 1 minute.
                opStartedTimeout = value;

                if (Operation != null &&
                    this.OpEventState == OperationEventState.PendingOpStartedTimeout)
                {
                    TimeOut = value;
                }
            }
        }

        /// <summary>
        /// Get or Sets the time to monitorize if the Stock Operation has been reported.
        /// </summary>
        /// <value>The operation event not reported time out.</value>
        public TimeSpan OperationEventNotReportedTimeOut
        {
            get
            {
                return opFinishedTimeout;
            }

            set
            {
                // Same rule for opFinishedTimeout: a running PendingOpFinishedTimeout picks up the
                // new length at once, otherwise it applies on the next entry into that state.
                opFinishedTimeout = value;

                if (Operation != null &&
                    this.OpEventState == OperationEventState.PendingOpFinishedTimeout)
                {
                    TimeOut = value;
                }
            }
        }

        /// <summary>
        /// Indicates if the event is dimissed.
        /// Used on Color for Operation Events with state PendingWithoutTimeOut
        /// </summary>
        /// <value><c>true</c> if dismissed; otherwise, <c>false</c>.</value>
        public bool InternalDismissed
        {
            get
            {
                // True only in PendingOpStarted, PendingOpFinished or PendingDontNeedsReport, or
                // before any state is set when the constructor was given true.
                return dismissed;
            }
        }

        #endregion Properties

        #region Constructors

        /// <summary>
        /// Prevents a default instance of the <see cref="OperationEvent"/> class from being created.
        /// </summary>
        protected OperationEvent()
        {
            // Runs after the base Event constructor has set EventState Pending and priority
            // Normal. lastMainStateEnter defaults to now, which the StockOperation constructor
            // uses as the start of its first timer; the three-argument constructor overwrites it.
            lockObj = new object();
            operation = null;
            eventLoaded = false;
            dismissed = false;
            lastMainStateEnter = DateTime.Now;
            opStartedTimeout = new TimeSpan(0, 5, 0);
            opFinishedTimeout = new TimeSpan(0, 5, 0);
            opReported = false;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OperationEvent"/> class.
        /// </summary>
        /// <param name="operationID">The operation ID.</param>
        /// <param name="lastMainStateEnter">The last main state enter.</param>
        /// <param name="dismissed">if set to <c>true</c> [dismissed].</param>
        public OperationEvent(int operationID, DateTime lastMainStateEnter, bool dismissed)
            : this()
        {
            opID = operationID;
            this.lastMainStateEnter = lastMainStateEnter;
            this.dismissed = dismissed;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="OperationEvent"/> class.
        /// </summary>
        /// <param name="operation">The operation.</param>
        public OperationEvent(StockOperation operation)
            : this()
        {
            if (operation == null)
            {
                throw new ArgumentNullException("operation");
            }

            this.operation = operation;

            lastOpState = OperationState;

            // Each operation state maps to an Active timer state with isLoading true, so no
            // EnterMainState is raised and the one-minute activeTimeout counts from
            // lastMainStateEnter, the construction time. Example: an InProcess operation gives
            // ActiveOpStartedTimeout, EventState Active, priority Normal.
            switch (OperationState)
            {
                case StockOperationStateEnum.InProcess:
                    SetOpState(OperationEventState.ActiveOpStartedTimeout, true);
                    break;
                case StockOperationStateEnum.Finished:
                    SetOpState(OperationEventState.ActiveOpFinishedTimeout, true);
                    break;
                case StockOperationStateEnum.Deleted:
                    SetOpState(OperationEventState.ActiveOpDeletedTimeout, true);
                    break;
                default:
                    throw new InvalidOperationException("Stock Operation with a new state -> correct this code...");
            }

            // Set only after a state was chosen; from here UpdateEventState runs.
            eventLoaded = true;
        }

        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// Gets the type of the event.
        /// </summary>
        /// <value>The type of the event.</value>
        public override EventType EventType
        {
            get { return global::BELNETEC.LORVORIX.Model.Events.EventType.Operation; }
        }

        /// <summary>
        /// Get the Description of the event.
        /// </summary>
        /// <value>The description.</value>
        public override string Description
        {
            get
            {
                lock(lockObj)
                {
                    string desc = "";

                    OperationEventState evState;

                    // While snoozed, the pre-snooze state decides the text, so the description
                    // stays the same during a snooze.
                    if (this.OpEventState == OperationEventState.Snoozed)
                    {
                        evState = lastOpEvStateBeforeSnooze;
                    }
                    else
                    {
                        evState = this.OpEventState;
                    }

                    // Started and finished states show a fixed resource text after the operation
                    // type; every other state, including the timer states, shows the operation's
                    // own state text.
                    switch (evState)
                    {
                        case OperationEventState.ActiveOpStarted:
                        case OperationEventState.PendingOpStarted:
                            desc += Operation.TypeAsString + " - " + Resources.OperationEventActiveOpStarted;
                            break;
                        case OperationEventState.ActiveOpFinished:
                        case OperationEventState.PendingOpFinished:
                            desc += Operation.TypeAsString + " - " + Resources.OperationEventActiveOpFinished;
                            break;
                        default:
                            desc += Operation.TypeAsString + " - " + Operation.StateAsString;
                            break;
                    }

                    return desc;
                }
            }
        }

        /// <summary>
        /// Gets the  detailed params.
        /// </summary>
        /// <value>The detailed params.</value>
        public override string DetailedParams
        {
            get
            {
                // The report status is appended only for Finished operations.
                string str = "Reg. Nº " + Operation.GUIID.ToString();
                if (OperationState == StockOperationStateEnum.Finished)
                {
                    str += @", Relatório: " + Operation.ReportedAsString;
                }
                return str;
            }
        }

        /// <summary>
        /// Snoozes the specified time.
        /// </summary>
        /// <param name="time">The time.</param>
        /// <returns>true if ok.</returns>
        public override bool Snooze(TimeSpan time)
        {
            lock (lockObj)
            {
                // Only Active events can snooze. The base Snooze is bypassed, so nextTimeAlarm is
                // not set; timing uses snoozeTimeout and enterSnoozeStateTime instead.
                if (this.EventState != BELNETEC.LORVORIX.Model.Events.EventState.Active)
                {
                    return false;
                }


                snoozeTimeout = time;

                // save the current state to restore after a snooze.
                lastOpEvStateBeforeSnooze = OpEventState;

                // SetOpState records the snooze start and leaves HasTimeOut, TimeOut and
                // enterTimeoutStateTime as they were, so the earlier timer keeps counting during
                // the snooze.
                SetOpState(OperationEventState.Snoozed);
                return true;
            }
        }

        /// <summary>
        /// Dismisses this instance.
        /// </summary>
        /// <returns>true if ok.</returns>
        public override bool Dismiss()
        {
            lock (lockObj)
            {
                // Each Active state drops to its Pending counterpart. The timer variants restart
                // their timer (opStartedTimeout or opFinishedTimeout) and come back Active when it
                // runs out; ActiveOpStarted and ActiveOpFinished go to untimed states marked
                // dismissed. Pending, Snoozed, Dismissed and Unknow return false.
                if (this.OpEventState == OperationEventState.ActiveOpStartedTimeout)
                {
                    SetOpState(OperationEventState.PendingOpStartedTimeout);
                    return true;
                }
                else if (this.OpEventState == OperationEventState.ActiveOpStarted)
                {
                    SetOpState(OperationEventState.PendingOpStarted);
                    return true;
                }
                else if (this.OpEventState == OperationEventState.ActiveOpFinishedTimeout)
                {
                    SetOpState(OperationEventState.PendingOpFinishedTimeout);
                    return true;
                }
                else if (this.OpEventState == OperationEventState.ActiveOpFinished)
                {
                    SetOpState(OperationEventState.PendingOpFinished);
                    return true;
                }
                else if (this.OpEventState == OperationEventState.ActiveReportSentTimeout ||
                         this.OpEventState == OperationEventState.ActiveOpDeletedTimeout)
                {
                    // Report-sent and deleted alerts have no Pending form; no branch of
                    // UpdateEventState leaves Dismissed.
                    SetOpState(OperationEventState.Dismissed);
                    return true;
                }

                return false;
            }
        }

        /// <summary>
        /// Updates the event state.
        /// </summary>
        /// <param name="gpsReport">The gps report.</param>
        public override void UpdateEventState(Interface.GPS_Report gpsReport)
        {
            // Checked before taking the lock; every branch below reads OperationState or
            // Operation, which need the operation attached.
            if(!eventLoaded)
            {
                return;
            }

            lock (lockObj)
            {
                // One timestamp for the whole pass, so every timeout check in it compares against
                // the same instant.
                DateTime now = DateTime.Now;

                // Unknow gets no transitions.
                if (this.OpEventState == OperationEventState.Unknow)
                {
                    return;
                }

                // A deletion pre-empts every other transition, but only while Active and not
                // already in the deleted timeout state.
                if (OperationState == StockOperationStateEnum.Deleted && this.EventState == EventState.Active &&
                    this.OpEventState != OperationEventState.ActiveOpDeletedTimeout)
                {
                        SetOpState(OperationEventState.ActiveOpDeletedTimeout);
                }
                else if (this.OpEventState == OperationEventState.ActiveOpStartedTimeout)
                {
                    // Path for an InProcess operation left alone: ActiveOpStartedTimeout for one
                    // minute, then PendingOpStartedTimeout for opStartedTimeout (5 minutes by
                    // default), then ActiveOpStarted with AboveNormal priority and no timer, which
                    // stays until the operation finishes.
                    if (IsCurrStateTimeout(now))
                    {
                        SetOpState(OperationEventState.PendingOpStartedTimeout);
                    }
                }
                else if (this.OpEventState == OperationEventState.PendingOpStartedTimeout)
                {
                    // Finishing is checked before the timer, so a finish during the wait wins over
                    // re-alerting and jumps straight to the finished alert.
                    if (OperationState == StockOperationStateEnum.Finished) //Open and Close ..
                    {
                        SetOpState(OperationEventState.ActiveOpFinishedTimeout);
                    }
                    else if (IsCurrStateTimeout(now))
                    {
                        SetOpState(OperationEventState.ActiveOpStarted);
                    }
                }
                else if (this.OpEventState == OperationEventState.ActiveOpStarted)
                {
                    if (OperationState == StockOperationStateEnum.Finished) //Open and Close ..
                    {
                        SetOpState(OperationEventState.ActiveOpFinishedTimeout);
                    }
                }
                else if (this.OpEventState == OperationEventState.PendingOpStarted)
                {
                    if (OperationState == StockOperationStateEnum.Finished) //Open and Close ..
                    {
                        SetOpState(OperationEventState.ActiveOpFinishedTimeout);
                    }
                }
                else if (this.OpEventState == OperationEventState.ActiveOpFinishedTimeout)
                {
                    // Once the operation no longer needs reporting, each finished state, Active or
                    // Pending, timed or not, switches to ActiveReportSentTimeout and sets
                    // opReported. Otherwise the timer variants advance like the started ones:
                    // ActiveOpFinishedTimeout, then PendingOpFinishedTimeout, then
                    // ActiveOpFinished.
                    if (Operation.NeedsToBeReported == false)
                    {
                        SetOpState(OperationEventState.ActiveReportSentTimeout);
                        opReported = true;
                    }
                    else if (IsCurrStateTimeout(now))
                    {
                        SetOpState(OperationEventState.PendingOpFinishedTimeout);
                    }
                }
                else if (this.OpEventState == OperationEventState.PendingOpFinishedTimeout)
                {
                    if (Operation.NeedsToBeReported == false)
                    {
                        SetOpState(OperationEventState.ActiveReportSentTimeout);
                        opReported = true;
                    }
                    else
                        if (IsCurrStateTimeout(now))
                        {
                            SetOpState(OperationEventState.ActiveOpFinished);
                        }
                }
                else if (this.OpEventState == OperationEventState.ActiveOpFinished)
                {
                    if (Operation.NeedsToBeReported == false)
                    {
                        SetOpState(OperationEventState.ActiveReportSentTimeout);
                        opReported = true;
                    }
                }
                else if (this.OpEventState == OperationEventState.PendingOpFinished)
                {
                    if (Operation.NeedsToBeReported == false)
                    {
                        SetOpState(OperationEventState.ActiveReportSentTimeout);
                        opReported = true;
                    }
                }
                else if (this.OpEventState == OperationEventState.ActiveReportSentTimeout)
                {
                    // The report-sent alert shows for activeTimeout and then rests in
                    // PendingDontNeedsReport, which goes back to PendingOpFinishedTimeout if the
                    // operation needs reporting again.
                    if (IsCurrStateTimeout(now))
                    {
                        SetOpState(OperationEventState.PendingDontNeedsReport);
                    }
                }
                else if (this.OpEventState == OperationEventState.PendingDontNeedsReport)
                {
                    if (Operation.NeedsToBeReported == true)
                    {
                        SetOpState(OperationEventState.PendingOpFinishedTimeout);
                    }
                }
                else if (this.OpEventState == OperationEventState.Snoozed)
                {
                    // IsCurrStateTimeout takes its snooze branch here. Restoring with isLoading
                    // false restarts a timer state's clock from now and raises EnterMainState,
                    // because the state differs from Snoozed.
                    if (IsCurrStateTimeout(now))
                    {
                        SetOpState(lastOpEvStateBeforeSnooze);
                    }
                }
                else if (this.OpEventState == OperationEventState.ActiveOpDeletedTimeout)
                {
                    // The deleted alert ends as Dismissed after activeTimeout.
                    if (IsCurrStateTimeout(now))
                    {
                        SetOpState(OperationEventState.Dismissed);
                    }
                }

                lastOpState = OperationState;
            }
        }

        /// <summary>
        /// Sets the stock operation on an event with no operation.
        /// </summary>
        /// <param name="op">The op.</param>
        public void SetStockOperation(StockOperation op)
        {
            // Preconditions: a non-null operation, none attached yet, and the ID given to the
            // three-argument constructor; each violation throws before any field changes.
            if (op == null)
            {
                throw new ArgumentNullException("op");
            }

            if (operation != null)
            {
                throw new ApplicationException("Stock Operation already loaded.");
            }

            if (op.ID != OperationID)
            {
                throw new ApplicationException("op.ID is different from this.OperatioID.");

            }

            operation = op;

            lastOpState = OperationState;

            // For the untimed initial states SetOpState leaves TimeOut alone, so this value stays;
            // the timer states overwrite it.
            if (operation.StateEnum == StockOperationStateEnum.InProcess)
            {
                TimeOut = OperationNotFinishTimeOut;
            }
            else if (operation.StateEnum == StockOperationStateEnum.Finished)
            {
                TimeOut = OperationEventNotReportedTimeOut;
            }

            // Chooses a Pending starting state with isLoading true, so timers resume from the
            // loaded lastMainStateEnter and no EnterMainState fires.
            CalcInitialState();

            eventLoaded = true;
        }

        /// <summary>
        /// Disables this instance.
        /// </summary>
        public void Disable()
        {
            // Unlike Dismiss, this forces Dismissed from any state, and it raises EnterMainState
            // if the state changed.
            lock (lockObj)
            {
                SetOpState(OperationEventState.Dismissed);
            }
        }

        #endregion Public Methods

        #region Private Methods

        /// <summary>
        /// Example: a Finished operation that still needs reporting, dismissed false,
        /// lastMainStateEnter 3 minutes ago, opFinishedTimeout 5 minutes, gives
        /// PendingOpFinishedTimeout with its timer counted from 3 minutes ago, so it turns
        /// ActiveOpFinished about 2 minutes later. With dismissed true it starts in the untimed
        /// PendingOpFinished instead.
        /// </summary>
        private void CalcInitialState()
        {
            switch (OperationState)
            {
                case StockOperationStateEnum.InProcess:

                    if (dismissed)
                    {
                        SetOpState(OperationEventState.PendingOpStarted, true);
                    }
                    else
                    {
                        SetOpState(OperationEventState.PendingOpStartedTimeout,true);
                    }

                    break;
                case StockOperationStateEnum.Finished:

                    // A finished operation with no reporting need starts settled, whatever
                    // dismissed says.
                    if (!Operation.NeedsToBeReported)
                    {
                        SetOpState(OperationEventState.PendingDontNeedsReport, true);
                        break;
                    }

                    if (dismissed)
                    {
                        SetOpState(OperationEventState.PendingOpFinished, true);
                    }
                    else
                    {
                        SetOpState(OperationEventState.PendingOpFinishedTimeout, true);
                    }
                    break;
                case StockOperationStateEnum.Deleted:
                    // A deleted operation loads straight as Dismissed.
                    SetOpState(OperationEventState.Dismissed, true);
                    break;
                default:
                    return;
            }
        }

        /// <summary>
        /// Strictly greater: at exactly entry plus TimeOut the state has not yet expired. While
        /// snoozed, it ends at the earlier of the snooze length and, if the pre-snooze state had a
        /// timer, that timer. Example: ActiveOpStartedTimeout entered at 10:00 with one minute,
        /// snoozed at 10:00:30 for 5 minutes, expires just after 10:01, not 10:05:30.
        /// </summary>
        private bool IsCurrStateTimeout(DateTime now)
        {
            if (EventState != EventState.Snoozed)
            {
                return (now > this.enterTimeoutStateTime + this.TimeOut);
            }
            else
            {
                DateTime endSnoozeTime = enterSnoozeStateTime + this.snoozeTimeout;

                // Checks the snoozeTimeout
                if (now > endSnoozeTime)
                {
                    return true;
                }
                else if (this.HasTimeOut)
                {
                    // Checks if state say Time Out.
                    DateTime endTimeOut = this.enterTimeoutStateTime + this.TimeOut;

                    if (now > endTimeOut)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        private void SetOpState(OperationEventState state)
        {
            SetOpState(state, false);
        }

        /// <summary>
        /// Only place where the op state is mapped onto base EventState, HasTimeOut, TimeOut and
        /// Priority. With isLoading true the timer start comes from lastMainStateEnter and
        /// EnterMainState is suppressed. Otherwise a new state raises EnterMainState after the
        /// mapping; setting the same state again raises nothing but still restarts a timer state's
        /// clock.
        /// </summary>
        private void SetOpState(OperationEventState state, bool isLoading)
        {
            bool mainStateChanged = false;

            if (state != this.opEventState && !isLoading)
            {
                mainStateChanged = true;
            }

            this.opEventState = state;

            // Cleared on every call; only the untimed Pending states set it again below.
            dismissed = false;

            switch (state)
            {
                case OperationEventState.ActiveOpStartedTimeout:
                case OperationEventState.ActiveOpFinishedTimeout:
                case OperationEventState.ActiveOpDeletedTimeout:
                case OperationEventState.ActiveReportSentTimeout:

                    this.EventState = EventState.Active;
                    this.HasTimeOut = true;
                    // Every Active timer state lasts activeTimeout, one minute.
                    this.TimeOut = activeTimeout;
                    this.Priority = global::BELNETEC.LORVORIX.Model.Events.EventPriority.Normal;

                    SetEnterTimesForTimeoutsStates(isLoading);

                    break;

                case OperationEventState.ActiveOpStarted:
                case OperationEventState.ActiveOpFinished:

                    this.EventState = EventState.Active;
                    // No timer: these states change only through Dismiss, Snooze or a change in
                    // the operation.
                    this.HasTimeOut = false;
                    this.Priority = global::BELNETEC.LORVORIX.Model.Events.EventPriority.AboveNormal;

                    break;

                case OperationEventState.PendingOpFinishedTimeout:

                    this.EventState = EventState.Pending; //!
                    this.HasTimeOut = true;
                    this.TimeOut = opFinishedTimeout;
                    this.Priority = Events.EventPriority.Normal;

                    SetEnterTimesForTimeoutsStates(isLoading);

                    break;

                case OperationEventState.PendingOpStartedTimeout:

                    this.EventState = EventState.Pending;
                    this.HasTimeOut = true;
                    this.TimeOut = opStartedTimeout;
                    this.Priority = global::BELNETEC.LORVORIX.Model.Events.EventPriority.Normal;

                    SetEnterTimesForTimeoutsStates(isLoading);

                    break;

                case OperationEventState.PendingOpStarted:
                case OperationEventState.PendingOpFinished:
                case OperationEventState.PendingDontNeedsReport:

                    this.EventState = EventState.Pending;
                    this.HasTimeOut = false;
                    this.Priority = global::BELNETEC.LORVORIX.Model.Events.EventPriority.Normal;
                    this.dismissed = true;
                    break;

                case OperationEventState.Dismissed:

                    // HasTimeOut and TimeOut keep the values of the previous state.
                    this.EventState = EventState.Dismissed;
                    this.Priority = global::BELNETEC.LORVORIX.Model.Events.EventPriority.Normal;

                    break;
                case OperationEventState.Snoozed:

                    this.EventState = EventState.Snoozed;
                    // Start of the snooze for IsCurrStateTimeout; the early return skips the
                    // EnterMainState raise.
                    enterSnoozeStateTime = DateTime.Now;
                    this.Priority = global::BELNETEC.LORVORIX.Model.Events.EventPriority.Normal;

                    // Keep the main state, don't raise the event.
                    return;
            }

            // Was changed the main state, raise the event.
            if (mainStateChanged)
            {
                RaiseEnterMainStateEvent();
            }
        }

        /// <summary>
        /// Outside loading both fields are set to now, so LastMainStateEnter follows each timer
        /// state entered live.
        /// </summary>
        private void SetEnterTimesForTimeoutsStates(bool isLoading)
        {
            // Note: Used only on isLoading = true
            // lastMainStateEnter init by the OperationEventLoader.
            if (isLoading)
            {
                this.enterTimeoutStateTime = this.lastMainStateEnter;
            }
            else
            {
                DateTime now = DateTime.Now;
                enterTimeoutStateTime = now;
                lastMainStateEnter = now;
            }
        }

        /// <summary>
        /// Every raise comes from a non-loading SetOpState called by Dismiss, UpdateEventState or
        /// Disable, all of which hold lockObj, so handlers run while that lock is held.
        /// </summary>
        private void RaiseEnterMainStateEvent()
        {
            if (EnterMainState != null)
            {
                EnterMainState(this, new EventArgs());
            }
        }

        /// <summary>
        /// Rebuilds an op state from base EventState, HasTimeOut, OperationState and opReported,
        /// reversing SetOpState's mapping more coarsely. Within Active, InProcess and Finished are
        /// decided by HasTimeOut alone, and opReported and Deleted are consulted only for other
        /// operation states. Needs the operation set.
        /// </summary>
        private OperationEventState GetOpState()
        {
            switch (this.EventState)
            {
                case BELNETEC.LORVORIX.Model.Events.EventState.Active:

                    if (OperationState == StockOperationStateEnum.InProcess &&
                        this.HasTimeOut)
                    {
                        return OperationEventState.ActiveOpStartedTimeout;
                    }
                    else if (OperationState == StockOperationStateEnum.InProcess &&
                             !this.HasTimeOut)
                    {
                        return OperationEventState.ActiveOpStarted;
                    }
                    else if (OperationState == StockOperationStateEnum.Finished &&
                             this.HasTimeOut)
                    {
                        return OperationEventState.ActiveOpFinishedTimeout;
                    }
                    else if (OperationState == StockOperationStateEnum.Finished &&
                             !this.HasTimeOut)
                    {
                        return OperationEventState.ActiveOpFinished;
                    }
                    else if (this.opReported)
                    {
                        return OperationEventState.ActiveReportSentTimeout;
                    }
                    else if (OperationState == StockOperationStateEnum.Deleted)
                    {
                        return OperationEventState.ActiveOpDeletedTimeout;
                    }
                    else
                    {
                        return OperationEventState.Unknow;
                    }

                case BELNETEC.LORVORIX.Model.Events.EventState.Pending:

                    if (OperationState == StockOperationStateEnum.InProcess &&
                        this.HasTimeOut)
                    {
                        return OperationEventState.PendingOpStartedTimeout;
                    }
                    else if (OperationState == StockOperationStateEnum.InProcess &&
                             !this.HasTimeOut)
                    {
                        return OperationEventState.PendingOpStarted;
                    }
                    else if (OperationState == StockOperationStateEnum.Finished &&
                             this.HasTimeOut)
                    {
                        return OperationEventState.PendingOpFinishedTimeout;
                    }
                    else if (OperationState == StockOperationStateEnum.Finished &&
                             !this.HasTimeOut)
                    {
                        return OperationEventState.PendingOpFinished;
                    }
                    else
                    {
                        return OperationEventState.Unknow;
                    }

                case BELNETEC.LORVORIX.Model.Events.EventState.Dismissed:
                    return OperationEventState.Dismissed;

                case BELNETEC.LORVORIX.Model.Events.EventState.Snoozed:
                    return OperationEventState.Snoozed;

                default:
                    return OperationEventState.Unknow;
            }
        }
        #endregion Private Methods
    }
}
