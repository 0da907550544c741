/*
 * Keeps the application's alarm list: user, navigation, port, trip, operation, report and
 * connection events are gathered in checkingEvents, re-evaluated by two background workers, and
 * mirrored into bindable lists for the UI. After Initialize, one worker re-checks every event
 * against the latest GPS fix every five seconds. The other reacts to each new fix by asking the
 * GIS control for area entries and exits and by tracking port arrivals and departures. Neither
 * worker does anything until Start is called, and each worker's progress callback runs
 * UpdateActiveEventsList, which syncs activeEvents and allEvents with checkingEvents and raises
 * the public events. Other managers add events through the interface methods, and checkingEvents
 * also serves as the lock object for changes to the event lists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using BELNETEC.LORVORIX.Model;
using BELNETEC.LORVORIX.Model.Events;
using BELNETEC.LORVORIX.Protocol.Model;
using BELNETEC.LORVORIX.DataAccess;
using BELNETEC.LORVORIX.DataAccess.DataMappers;
using BELNETEC.Utilities;
using System.ComponentModel;
using System.Threading;
using BELNETEC.Mobile.GIS;
using Interface;
using BELNETEC.LORVORIX.Model.Reports;
using System.Globalization;
using System.Reflection;
using System.Windows.Forms;

namespace BELNETEC.LORVORIX.Business
{
    /// <summary>
    /// Single instance reached through Instance; the four static interface properties hand the same
    /// object to callers that only need to raise one kind of event.
    /// </summary>
    public class EventsManager :
        IReportSentEvents,
        IOperationsEvents,
        IConnectionDroppedEvents,
        INewDBUpdateEvents
    {
        #region Private fields

        /// <summary>
        /// Period of the general check loop: every event's UpdateEventState runs once per 5000 ms,
        /// and the first pass comes only after the first full sleep.
        /// </summary>
        private const int workerCheckAllEventsTimeInterval = 5000;
        /// <summary>
        /// Poll period of the navigation worker; a new GPS fix waits up to 500 ms before it is
        /// processed, and fixes arriving faster than this overwrite each other.
        /// </summary>
        private const int workerNavEventsTimeInterval = 500;
        /// <summary>
        /// Approach thresholds, in minutes, for entry and exit warnings. A warning becomes active
        /// once its accumulated closing time exceeds 30 minutes and is suspended again once it
        /// falls below 30; the running total is capped at 40, so a warning at the cap must lose
        /// more than 10 minutes before it is suspended.
        /// </summary>
        private const int areaApproachTimeMinToAlert = 30;
        private const int areaApproachMaxTimeMin = 40;
        /// <summary>
        /// Approach speed threshold compared in CheckForNavEvents against the drop in distance
        /// divided by 1000 and by the elapsed hours.
        /// </summary>
        private const float minSpeedToApproachingArea = 3f;

        /// <summary>
        /// Master list of every tracked event; the worker loops evaluate it, the bindable lists are
        /// rebuilt from it, and it is also the lock object for changes to the event collections.
        /// </summary>
        private List<Event> checkingEvents;
        /// <summary>
        /// Bindable views created in Initialize: activeEvents holds only enabled Active events,
        /// userEvents the logged user's events, and allEvents a copy of checkingEvents refreshed by
        /// UpdateActiveEventsList.
        /// </summary>
        private SyncList<Event> activeEvents;
        private SyncList<UserEvent> userEvents;
        private SyncList<Event> allEvents;
        private BackgroundWorker workerCheckAllEventsAlarms;
        /// <summary>
        /// Latest fix from NavigationManager and a flag telling the navigation worker it has not
        /// processed it yet; the GPS handler replaces both, and the workers read them under a lock
        /// and work on a Clone.
        /// </summary>
        private GPS_Report lastGpsReport;
        private bool newGpsReport;
        private BELNETEC.Mobile.GIS.InterfaceGISControl interfaceGIS;
        private bool isInit;
        private bool isStarted;
        private BELNETEC.LORVORIX.DataAccess.DataAccess dataAcess;
        private BackgroundWorker workCheckNavAlarms;
        /// <summary>
        /// Created in the constructor so its timeout change events are wired before Initialize; its
        /// switches decide which event types reach activeEvents.
        /// </summary>
        private EventsConfig eventsConfig;
        /// <summary>
        /// Port tracking state for CheckPortEnteringOrLeaving: the port ID seen on the previous fix
        /// (-1 for none), flags the progress callback uses to raise the port events, and a counter
        /// that marks the port status as settled after several fixes with an unchanged port ID.
        /// </summary>
        private int lastPortID;
        private bool fireLeavingPortEvent;
        private bool fireEnteringPortEvent;
        private int countTimesInSameAreaOrPort;
        private bool isLongTimeInSameAreaOrPort;
        /// <summary>
        /// The single connection-dropped event while the connection is down, or null.
        /// </summary>
        private ConnectionDroppedEvent connDroppedEvent;
        /// <summary>
        /// The first GIS navigation result after start-up is discarded while this is true.
        /// </summary>
        private bool isFirstAllNavigationEventsCalc = true;

        #endregion

        #region Events

        /// <summary>
        /// Raised once each time an event is inserted into activeEvents.
        /// </summary>
        public event ActiveEventHandler ActiveEvent;

        /// <summary>
        /// Raised for an Active infraction whose priority has changed.
        /// </summary>
        public event ActiveEventHandler InfractionEvent;

        /// <summary>
        /// Raised for other Active events whose priority has changed to High or AboveNormal.
        /// </summary>
        public event ActiveEventHandler WarningEvent;

        /// <summary>
        /// Port events, raised from the navigation worker's progress callback after
        /// CheckPortEnteringOrLeaving has set the matching flag.
        /// </summary>
        public event EventHandler EnteringPortEvent;

        public event EventHandler LeavingPortEvent;

        #endregion

        #region Constructors

        /// <summary>
        /// Protected so instances come through Instance. Only the config and the workers are wired
        /// here; the bindable lists and the data access stay null until Initialize, so members that
        /// touch them must not run before it.
        /// </summary>
        protected EventsManager()
        {
            isInit = false;
            isStarted = false;

            newGpsReport = false;
            interfaceGIS = null;

            dataAcess = null;

            checkingEvents = new List<Event>();
            // Placeholder report so the GPS lock and the workers' Clone calls have an object
            // before the first real fix arrives.
            lastGpsReport = new GPS_Report(0, 0, 0, 0, "", "", "", new DateTime(), 0, 0);

            lastPortID = -1;

            fireLeavingPortEvent = false;
            fireEnteringPortEvent = false;

            countTimesInSameAreaOrPort = 0;
            isLongTimeInSameAreaOrPort = false;

            connDroppedEvent = null;

            eventsConfig = new EventsConfig();
            eventsConfig.OperationEventNotFinishTimeOutChanged += new EventHandler(eventsConfig_OperationEventNotFinishTimeOutChanged);
            eventsConfig.OperationEventNotReportedTimeOutChanged += new EventHandler(eventsConfig_OperationEventNotReportedTimeOutChanged);

            // Both workers support cancellation for Close and report progress, so their list
            // refresh runs through the progress callback rather than on the worker thread.
            workerCheckAllEventsAlarms = new BackgroundWorker();
            workerCheckAllEventsAlarms.DoWork += new DoWorkEventHandler(backWorkerCheckAlarms_DoWork);
            workerCheckAllEventsAlarms.ProgressChanged += new ProgressChangedEventHandler(backWorkerCheckAlarms_ProgressChanged);
            workerCheckAllEventsAlarms.RunWorkerCompleted += new RunWorkerCompletedEventHandler(backWorkerCheckAlarms_RunWorkerCompleted);
            workerCheckAllEventsAlarms.WorkerReportsProgress = true;
            workerCheckAllEventsAlarms.WorkerSupportsCancellation = true;

            workCheckNavAlarms = new BackgroundWorker();
            workCheckNavAlarms.DoWork += new DoWorkEventHandler(workCheckNavAlarms_DoWork);
            workCheckNavAlarms.ProgressChanged += new ProgressChangedEventHandler(workCheckNavAlarms_ProgressChanged);
            workCheckNavAlarms.RunWorkerCompleted += new RunWorkerCompletedEventHandler(workCheckNavAlarms_RunWorkerCompleted);
            workCheckNavAlarms.WorkerReportsProgress = true;
            workCheckNavAlarms.WorkerSupportsCancellation = true;
        }

        /// <summary>
        /// Runs once; later calls return at once. Needs the GIS control and an already created data
        /// access layer, and throws otherwise. The three lists are created before LoadUserEvents
        /// because its unload step touches all of them, and stored user and operation events are
        /// loaded before the workers start so their first pass sees them.
        /// </summary>
        public void Initialize(BELNETEC.Mobile.GIS.InterfaceGISControl gis, ISynchronizeInvoke synchronizeInvoke = null)
        {
            if (isInit) return;
            if (gis == null)
            {
                throw new ArgumentNullException("gis");
            }

            activeEvents = new SyncList<Event>(synchronizeInvoke);
            activeEvents.AllowEdit = true;
            activeEvents.AllowNew = true;
            activeEvents.AllowRemove = true;
            activeEvents.RaiseListChangedEvents = true;


            userEvents = new SyncList<UserEvent>(synchronizeInvoke);
            userEvents.AllowEdit = true;
            userEvents.AllowNew = true;
            userEvents.AllowRemove = true;
            userEvents.RaiseListChangedEvents = true;

            allEvents = new SyncList<Event>(synchronizeInvoke);
            allEvents.AllowEdit = true;
            allEvents.AllowNew = true;
            allEvents.AllowRemove = true;
            allEvents.RaiseListChangedEvents = true;


            interfaceGIS = gis;
            NavigationManager.Instance.NewGPSReport += new NewGPSReportEventHandler(Instance_NewGPSReport);
            if (!DataAccessManager.IsDataAccessCreated)
            {
                throw new ApplicationException(Resources.CommNotLoaded);
            }
            dataAcess = DataAccessManager.DataAccess;

            LoadUserEvents();

            // Each login reloads the user events; trip start and trip end adjust trip and
            // operation events.
            UserManager.UserLoginEvent += new EventHandler<UserManager.UserLoginEventArgs>(UserManager_UserLoginEvent);
            TripManager.BeginTripEvent += new EventHandler<TripManager.TripEventArgs>(TripManager_BeginTripEvent);
            TripManager.EndCurrentTripEvent += new EventHandler<TripManager.TripEventArgs>(TripManager_EndCurrentTripEvent);
            LoadOperationEvents();

            workerCheckAllEventsAlarms.RunWorkerAsync();
            // The calling thread's UI culture is handed to the navigation worker, which applies it
            // to its own thread so text built there uses the same language.
            workCheckNavAlarms.RunWorkerAsync(Thread.CurrentThread.CurrentUICulture);

            isInit = true;
        }

        #endregion

        #region Singleton

        private static EventsManager instance;

        /// <summary>
        /// Created lazily on first access, with no locking.
        /// </summary>
        public static EventsManager Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new EventsManager();
                }
                return instance;
            }
        }

        #endregion

        #region Static Properties

        /// <summary>
        /// Each returns the singleton typed as one interface, creating it on first use like
        /// Instance.
        /// </summary>
        public static IReportSentEvents ReportSentEvents => Instance;

        public static IOperationsEvents OperationsEvents => Instance;

        public static IConnectionDroppedEvents ConnectionDroppedEvents => Instance;

        public static INewDBUpdateEvents NewDBUpdateEvents => Instance;

        #endregion

        #region Properties

        internal BELNETEC.Mobile.GIS.InterfaceGISControl InterfaceGIS => interfaceGIS;

        internal BELNETEC.LORVORIX.DataAccess.DataAccess DataAccess => dataAcess;

        public EventsConfig EventsConfig => eventsConfig;

        public BindingList<UserEvent> UserEvents => userEvents;

        public BindingList<Event> ActiveEvents => activeEvents;

        public BindingList<Event> AllEvents => allEvents;

        /// <summary>
        /// Events configuration folder under the application data path.
        /// </summary>
        public string EventsConfigsFolderPath => AppDataFolderUtils.GetAppDataPathCP() + "\\Events";

        #endregion

        #region Public methods

        /// <summary>
        /// Stops both workers and drops tracked events. CancelAsync only sets a flag; the general
        /// worker sees it after its current sleep of up to five seconds and the navigation worker
        /// after its next half-second pause. Does nothing if not initialized, and sets isInit false
        /// so the navigation worker ends quietly on GIS errors raised during shutdown.
        /// </summary>
        public void Close()
        {
            if ( !isInit )
            {
                return;
            }
            workerCheckAllEventsAlarms.CancelAsync();
            workCheckNavAlarms.CancelAsync();
            NavigationManager.Instance.NewGPSReport -= Instance_NewGPSReport;

            lock ( checkingEvents )
            {
                checkingEvents.Clear();
            }
            activeEvents.Clear();

            isInit = false;
        }

        /// <summary>
        /// Until this is called both workers idle, so events are loaded but never evaluated.
        /// </summary>
        public void Start()
        {
            isStarted = true;
        }

        /// <summary>
        /// Stores a new user event and starts tracking it. The storage insert comes first, so a
        /// failure there leaves the lists untouched. An event already in checkingEvents, like any
        /// other failure, surfaces as AddNewUserEventException wrapping the cause, and the
        /// DismissEvent handler persists later dismissals.
        /// </summary>
        public void AddNewUserEvent(UserEvent ev)
        {
            try
            {
                if ( checkingEvents.Contains( ev ) )
                {
                    throw new ArgumentException( "User Event already added.", "ev" );
                }

                UserEventMapper.Instance.Insert( ev );
                userEvents.Add( ev );
                lock (checkingEvents)
                {
                    checkingEvents.Add(ev);
                }
                ev.DismissEvent += new EventHandler(UserEvent_DismissEvent);
            }
            catch(Exception ex)
            {
                throw new AddNewUserEventException(ex);
            }
        }

        /// <summary>
        /// Writes a tracked user event back to storage; an event not in checkingEvents gives an
        /// ArgumentException, which like any storage error is wrapped in UpdateUserEventException.
        /// </summary>
        public void UpdateUserEvent(UserEvent ev)
        {
            try
            {
                if(!checkingEvents.Contains(ev))
                {
                    throw new ArgumentException("User does not exists.", "ev");
                }
                UserEventMapper.Instance.Update(ev);
            }
            catch(Exception ex)
            {
                throw new UpdateUserEventException(ex);
            }
        }

        /// <summary>
        /// Deletes the event from storage by ID, then removes it from every list that holds it
        /// under the checkingEvents lock. Null gives ArgumentNullException, wrapped with other
        /// failures in RemoveUserEventException.
        /// </summary>
        public void RemoveUserEvent(UserEvent ev)
        {
            try
            {
                if(null == ev)
                {
                    throw new ArgumentNullException("ev");
                }
                UserEventMapper.Instance.Delete(ev.ID);
                lock (checkingEvents)
                {
                    if (checkingEvents.Contains(ev))
                    {
                        checkingEvents.Remove(ev);
                    }
                    if (userEvents.Contains(ev))
                    {
                        userEvents.Remove(ev);
                    }
                    if (activeEvents.Contains(ev))
                    {
                        activeEvents.Remove(ev);
                    }
                    if (allEvents.Contains(ev))
                    {
                        allEvents.Remove(ev);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new RemoveUserEventException(ex);
            }
        }

        #endregion

        #region Private eventHandlers

        /// <summary>
        /// Called from NavigationManager; only the newest fix is kept, so if several arrive between
        /// two polls the earlier ones are never checked.
        /// </summary>
        private void Instance_NewGPSReport(object sender, GPS_Report gpsReport)
        {
            lock ( lastGpsReport )
            {
                lastGpsReport = gpsReport;
                newGpsReport = true;
            }
        }

        /// <summary>
        /// Runs through the progress callback after each general pass to refresh the bindable
        /// lists.
        /// </summary>
        private void backWorkerCheckAlarms_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            UpdateActiveEventsList();
        }

        /// <summary>
        /// General alarm loop. Every pass sleeps first, then, once started, passes a snapshot of
        /// the latest fix to UpdateEventState of every tracked event. Exceptions are logged and the
        /// loop keeps going, so only cancellation ends it.
        /// </summary>
        private void backWorkerCheckAlarms_DoWork(object sender, DoWorkEventArgs e)
        {
            while (!workerCheckAllEventsAlarms.CancellationPending)
            {
                try
                {
                    Thread.Sleep(workerCheckAllEventsTimeInterval);
                    if ( !isStarted )
                    {
                        continue;
                    }
                    GPS_Report lastReport = null;
                    lock ( lastGpsReport )
                    {
                        // The clone lets events work on a fixed report while the GPS handler keeps
                        // replacing lastGpsReport.
                        lastReport = (GPS_Report)lastGpsReport.Clone();
                    }
                    lock ( checkingEvents )
                    {
                        foreach ( Event ev in checkingEvents )
                        {
                            ev.UpdateEventState( lastReport );
                        }
                    }
                    // The progress callback refreshes the bindable lists away from this worker
                    // thread.
                    workerCheckAllEventsAlarms.ReportProgress( 0 );
                }
                catch ( Exception ex )
                {
                    HandleException( ex );
                }
            }
        }

        /// <summary>
        /// On error, restarts the worker and rethrows the error from the completion callback.
        /// </summary>
        private void backWorkerCheckAlarms_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if ( e.Error != null )
            {
                workerCheckAllEventsAlarms.RunWorkerAsync();
                throw e.Error;
            }
        }

        /// <summary>
        /// Navigation loop. It polls every 500 ms and acts only when a new fix has arrived and
        /// Start has been called. Area events need a current trip, while port tracking runs on
        /// every new fix. The flag is cleared inside the lock, so a fix arriving after the clone is
        /// picked up on the next poll.
        /// </summary>
        private void workCheckNavAlarms_DoWork(object sender, DoWorkEventArgs e)
        {
            Thread.CurrentThread.CurrentCulture = e.Argument as CultureInfo;
            Thread.CurrentThread.CurrentUICulture = e.Argument as CultureInfo;

            while ( !workCheckNavAlarms.CancellationPending )
            {
                try
                {
                    if ( newGpsReport && isStarted )
                    {
                        GPS_Report lastReport = null;
                        lock ( lastGpsReport )
                        {
                            lastReport = (GPS_Report)lastGpsReport.Clone();
                            newGpsReport = false;
                        }
                        if ( TripManager.CurrentTrip != null )
                        {
                            CheckForNavEvents( lastReport );
                        }
                        CheckPortEnteringOrLeaving();
                        workCheckNavAlarms.ReportProgress( 0 );
                    }
                }
                catch ( Exception ex )
                {
                    if (isInit)
                    {
                        HandleException(ex);
                    }
                    else
                    {
                        // Ignore the exception if EventsManager is already closing. The Exception is being thrown by GIS calculations that might get called just before the components are finalized.
                        break;
                    }
                }
                Thread.Sleep( workerNavEventsTimeInterval );
            }
        }

        /// <summary>
        /// Runs in the progress callback after each processed fix: raises the port events flagged
        /// by CheckPortEnteringOrLeaving, clears each flag, then refreshes the lists. Leaving is
        /// raised before entering when both are set.
        /// </summary>
        private void workCheckNavAlarms_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if ( fireLeavingPortEvent )
            {
                if ( LeavingPortEvent != null )
                    LeavingPortEvent.Invoke( this, new EventArgs() );
                fireLeavingPortEvent = false;
            }
            if ( fireEnteringPortEvent )
            {
                if ( EnteringPortEvent != null )
                    EnteringPortEvent.Invoke( this, new EventArgs() );
                fireEnteringPortEvent = false;
            }
            UpdateActiveEventsList();
        }

        /// <summary>
        /// Same restart-then-rethrow as the general worker, passing the current thread's UI culture
        /// again.
        /// </summary>
        private void workCheckNavAlarms_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if ( e.Error != null )
            {
                workCheckNavAlarms.RunWorkerAsync( Thread.CurrentThread.CurrentUICulture );
                throw e.Error;
            }
        }

        /// <summary>
        /// Persists a user event's new state when it is dismissed. Failures come out wrapped twice,
        /// an UpdateUserEventException inside another.
        /// </summary>
        private void UserEvent_DismissEvent(object sender, EventArgs e)
        {
            try
            {
                UserEvent ev = (UserEvent)sender;
                UpdateUserEvent( ev );
            }
            catch ( Exception ex )
            {
                throw new UpdateUserEventException( ex );
            }
        }

        #endregion

        #region UserManager event handlers

        /// <summary>
        /// Every login swaps the tracked user events for those of the new user.
        /// </summary>
        private void UserManager_UserLoginEvent(object sender, UserManager.UserLoginEventArgs e)
        {
            LoadUserEvents();
        }

        #endregion

        #region Load user events

        /// <summary>
        /// With no logged user nothing changes, including events already loaded. Otherwise the
        /// current user events are dropped and replaced: an admin gets every stored user event,
        /// another user only their own. Each loaded event gets the DismissEvent handler, and any
        /// failure is wrapped in LoadingUserEventsException.
        /// </summary>
        private void LoadUserEvents()
        {
            try
            {
                User loggedUser = UserManager.LoggedUser;
                if ( loggedUser == null )
                {
                    return;
                }
                UnloadAllUserEvents();
                List<UserEvent> evs;
                if ( UserManager.IsLoggedUserAdmin )
                {
                    evs = UserEventMapper.Instance.LoadAll();
                }
                else
                {
                    evs = UserEventMapper.Instance.LoadAllForUser( loggedUser );
                }
                lock ( checkingEvents )
                {
                    foreach ( UserEvent ev in evs )
                    {
                        checkingEvents.Add( ev );
                        userEvents.Add( ev );
                        ev.DismissEvent += new EventHandler( UserEvent_DismissEvent );
                    }
                }
            }
            catch ( Exception ex )
            {
                throw new LoadingUserEventsException( ex );
            }
        }

        /// <summary>
        /// Removes every user event from checkingEvents, activeEvents and allEvents, then empties
        /// userEvents. The foreach only reads userEvents, so clearing it after the loop keeps the
        /// enumeration valid.
        /// </summary>
        private void UnloadAllUserEvents()
        {
            lock ( checkingEvents )
            {
                foreach ( UserEvent ev in userEvents )
                {
                    if ( checkingEvents.Contains( ev ) )
                    {
                        checkingEvents.Remove( ev );
                    }
                    if ( activeEvents.Contains( ev ) )
                    {
                        activeEvents.Remove( ev );
                    }
                    if ( allEvents.Contains( ev ) )
                    {
                        allEvents.Remove( ev );
                    }
                }
                userEvents.Clear();
            }
        }
        #endregion

        #region Navigation events management

        /// <summary>
        /// Turns the GIS control's navigation events for a fix into tracked NavigationEvents. Each
        /// result is matched by type, area ID and area type against those already tracked. Either
        /// way the approach time is updated from the change in distance, and warnings are switched
        /// between Active and suspended by it. Navigation events absent from this pass are
        /// suspended at the end, unless they have a timeout or are dismissed.
        /// </summary>
        private void CheckForNavEvents(GPS_Report gpsRep)
        {
            ArrayList gisNavEvents = null;
            MethodInvoker action;
            // The GIS calculation runs on the control's own thread through Control.Invoke, which
            // blocks this worker until it returns.
            action = () => {
                gisNavEvents = InterfaceGIS.CalculateAllNavigationEvents( gpsRep );
            };
            try
            {
                ( InterfaceGIS as Control ).Invoke( action );

                // The first result after start-up is thrown away, so on the first pass every
                // tracked navigation event without a timeout that is not dismissed is suspended by
                // the loop at the end.
                if ( isFirstAllNavigationEventsCalc )
                {
                    gisNavEvents = new ArrayList();
                    isFirstAllNavigationEventsCalc = false;
                }
            }
            catch ( Exception ex )
            {
                HandleException( ex );
            }

            // Events matched or created in this pass; any navigation event missing from it is
            // suspended after the loop.
            List<Event> triggeredEvents =  new List<Event>();

            foreach ( BELNETEC.Mobile.NavigationEvent nav in gisNavEvents )
            {
                try
                {
                    NavigationEvent navEvent = ConvertGISEventToNavigationEvent( nav );
                    if ( navEvent == null )
                    {
                        continue;
                    }
                    // Found by type, area ID and area type, so one event per kind and area is kept
                    // and updated on later fixes.
                    NavigationEvent checkEvent = FindNavEvent( navEvent.NavEventType, navEvent.Area.ID, navEvent.Area.AreaType );
                    if ( checkEvent == null )
                    {
                        bool ignoreEvent;
                        // Only new events pass through this step, so entry time registration and
                        // the infraction check run once per event.
                        NewActiveNavEventLogic( navEvent, out ignoreEvent );
                        if ( ignoreEvent )
                        {
                            // filtered.
                            continue;
                        }
                        // These set the baseline for the approach calculation below; for a new
                        // event the elapsed time there is zero, so its closing time is unchanged
                        // on the first fix.
                        navEvent.GPSReport = gpsRep;
                        navEvent.Distance = InterfaceGIS.GetDistanceToArea( gpsRep.latitude, gpsRep.longitude, navEvent.Area );
                        navEvent.CreatedDate = gpsRep.date;

                        // An entry or exit already covered by a data or correction report, sent in
                        // the last 12 hours of this trip to the area's destination entity, is
                        // marked reported and lowered to Low priority.
                        if (navEvent.Area?.ReportDestinationEntityForCatchOnEntryExit != null && TripManager.CurrentTrip != null)
                        {
                            if (navEvent.NavEventType == NavigationEventType.EntryAreaWarning || navEvent.NavEventType == NavigationEventType.ExitAreaWarning)
                            {
                                StockOperation lastOperationReported = OperationsManager.GetLastOperationByActivityDate();
                                StockOperationType opType = navEvent.NavEventType == NavigationEventType.EntryAreaWarning ? StockOperationType.CatchOnEntry : StockOperationType.CatchOnExit;
                                List<StockOperation> ops = OperationsManager.SearchOperations(TripManager.CurrentTrip, opType, DateTime.UtcNow.AddHours(-12), DateTime.MaxValue, false, true);

                                StockOperation foundOp = ops.Find(x =>
                                {
                                    if (x.HasDataOrCorrectionReports)
                                    {
                                        return x.LastDataOrCorrectionReport?.Report?.ReportDestinationEntities?.Contains(navEvent.Area.ReportDestinationEntityForCatchOnEntryExit) ?? false;
                                    }
                                    return false;
                                });

                                if (foundOp != null)
                                {
                                    navEvent.Reported = true;
                                    navEvent.Priority = EventPriority.Low;
                                }
                            }
                        }

                        // EntryAreaWarning and ExitAreaWarning events start suspended. They are activated
                        // only by the approach-time rule below, so a single fix does not alert.
                        if ( navEvent.NavEventType == NavigationEventType.EntryAreaWarning
                            || navEvent.NavEventType == NavigationEventType.ExitAreaWarning )
                        {
                            navEvent.Suspend();
                        }
                        lock ( checkingEvents )
                        {
                            checkingEvents.Add( navEvent );
                        }
                    }
                    else
                    {
                        navEvent = checkEvent;
                    }
                    triggeredEvents.Add( navEvent );
                    // Approach rate: the drop in distance since the previous fix, divided by 1000
                    // and by the elapsed hours. For example, a distance falling from 5000 to 3500
                    // over 15 minutes gives 1.5 / 0.25 = 6, above the threshold of 3, so the 15
                    // minutes are added to TimeClosingArea. A slower or receding fix takes the
                    // elapsed time off again, never below zero.
                    double distance = InterfaceGIS.GetDistanceToArea( gpsRep.latitude, gpsRep.longitude, navEvent.Area );
                    double approximateSpeedMetersPerHour = (navEvent.Distance - distance) / 1000.0;
                    TimeSpan timeSpan = gpsRep.date - navEvent.GPSReport.date;
                    // Skipped when the fix is not newer than the event's last one, which also
                    // avoids a division by zero.
                    if ( timeSpan > TimeSpan.Zero )
                    {
                        double speed = approximateSpeedMetersPerHour / timeSpan.TotalHours;
                        if ( speed > minSpeedToApproachingArea )
                        {
                            // Closing time is capped at 40 minutes; with approaching fixes 10
                            // minutes apart it goes 10, 20, 30, 40.
                            navEvent.TimeClosingArea += timeSpan;
                            if ( ( navEvent.TimeClosingArea.TotalMinutes > areaApproachMaxTimeMin ) )
                            {
                                navEvent.TimeClosingArea = TimeSpan.FromMinutes( areaApproachMaxTimeMin );
                            }
                        }
                        else
                        {
                            navEvent.TimeClosingArea -= timeSpan;
                            if ( navEvent.TimeClosingArea < TimeSpan.Zero )
                            {
                                navEvent.TimeClosingArea = TimeSpan.Zero;
                            }
                        }
                    }
                    // Stores this fix and distance as the baseline for the next comparison.
                    navEvent.GPSReport = gpsRep;
                    navEvent.Distance = InterfaceGIS.GetDistanceToArea( gpsRep.latitude, gpsRep.longitude, navEvent.Area );
                    navEvent.CreatedDate = gpsRep.date;
                    // Events with a timeout keep their own state. Otherwise a Pending event
                    // reactivates only above 30 minutes of closing time and an Active one is
                    // suspended only below 30, so exactly 30 changes neither. With closing times
                    // 10, 20, 30, 40 the event activates at 40, stays active at 30 after one slow
                    // fix, and is suspended at 20.
                    if ( !navEvent.HasTimeOut )
                    {
                        if ( navEvent.EventState == EventState.Pending && navEvent.TimeClosingArea > TimeSpan.FromMinutes( areaApproachTimeMinToAlert ) )
                        {
                            navEvent.Reactivate();
                        }
                        else if ( navEvent.EventState == EventState.Active && navEvent.TimeClosingArea < TimeSpan.FromMinutes( areaApproachTimeMinToAlert ) )
                        {
                            navEvent.Suspend();
                        }
                    }
                }
                catch ( Exception ex )
                {
                    HandleException( ex );
                }
            }

            // Any non-dismissed navigation event without a timeout that the GIS no longer reports
            // is suspended.
            lock (checkingEvents)
            {
                foreach (Event ev in checkingEvents)
                {
                    if (ev.EventType == EventType.Navigation && !triggeredEvents.Contains(ev) && !ev.HasTimeOut && ev.EventState != EventState.Dismissed)
                    {
                        ((NavigationEvent)ev).Suspend();
                    }
                }
            }
        }

        /// <summary>
        /// Applied to navigation events when they are first seen. Entry or exit events are
        /// dismissed at once when warnings for that direction are switched off in EventsConfig.
        /// </summary>
        private void NewActiveNavEventLogic(NavigationEvent ev, out bool ignoreEvent)
        {
            ignoreEvent = false;
            if (!EventsConfig.WarnEntryArea)
            {
                if ( ev.NavEventType == NavigationEventType.EntryArea
                    || ev.NavEventType == NavigationEventType.EntryAreaWarning )
                {
                    ev.Dismiss();
                }
            }

            if (!EventsConfig.WarnExitArea)
            {
                if ( ev.NavEventType == NavigationEventType.ExitArea
                    || ev.NavEventType == NavigationEventType.ExitAreaWarning)
                {
                    ev.Dismiss();
                }
            }

            // The time of entry is registered for EntryArea events and removed on ExitArea
            // events. This happens even when the entry or exit warnings are switched off, because
            // Dismiss above does not stop this step.
            if ( ev.NavEventType == NavigationEventType.EntryArea )
            {
                // CreatedDate here is still the GIS report's date set by
                // ConvertGISEventToNavigationEvent; CheckForNavEvents overwrites it only after
                // this method returns.
                DataAccess.RegisterTimeOfEntry( ev.CreatedDate, ev.Area.ID );
            }
            else if (ev.NavEventType == NavigationEventType.ExitArea)
            {
                DataAccess.UnregisterTimeOfEntry( ev.Area.ID );
            }

            // An infraction is raised on an EntryArea or ExitArea event while the matching
            // EntryAreaWarning or ExitAreaWarning event exists and has not been reported.
            if ( ev.NavEventType == NavigationEventType.EntryArea )
            {
                // The lookup matches the warning event in any state, dismissed ones included, so
                // with infraction warnings on only Reported stops the infraction.
                NavigationEvent lastEntering = FindNavEvent( NavigationEventType.EntryAreaWarning, ev.Area.ID, ev.Area.AreaType );
                if ( this.EventsConfig.WarnInfractions && lastEntering != null && !lastEntering.Reported )
                {
                    InfractionEvent infr = new InfractionEvent( Resources.InfractionEntryArea, ev.Area );
                    lock ( checkingEvents )
                    {
                        checkingEvents.Add( infr );
                    }
                }
            }
            if ( ev.NavEventType == NavigationEventType.ExitArea )
            {
                NavigationEvent lastLeaving = FindNavEvent( NavigationEventType.ExitAreaWarning, ev.Area.ID, ev.Area.AreaType );
                if ( this.EventsConfig.WarnInfractions && lastLeaving != null && !lastLeaving.Reported )
                {
                    InfractionEvent infr = new InfractionEvent( Resources.InfractionExitArea, ev.Area );
                    lock ( checkingEvents )
                    {
                        checkingEvents.Add( infr );
                    }
                }
            }
        }

        #endregion

        #region Port events management

        /// <summary>
        /// Decides port arrival and departure from consecutive fixes. The entry and exit tests use
        /// the state left by the previous fix, so they only act once the previous port status has
        /// been steady for several fixes. Trip alerts are added only if no Active trip event of the
        /// same type exists.
        /// </summary>
        private void CheckPortEnteringOrLeaving()
        {
            // Leaving: no longer on a port, the previous fix had a port ID, and that ID had been
            // steady. Without a trip this also adds a LeavingPortWithNoTripStarted alert, which
            // TripManager_BeginTripEvent dismisses.
            if ((NavigationManager.Instance.IsOnPort == false) && ((lastPortID >= 0) && (isLongTimeInSameAreaOrPort == true)))
            {
                fireLeavingPortEvent = true;
                // if leaving port (or trip) from state Idle then fire a TripAlert.
                if (TripManager.CurrentTrip == null)
                {
                    TripEvent ev = new TripEvent(TripEventType.LeavingPortWithNoTripStarted);
                    lock (checkingEvents)
                    {
                        if (!HasActiveTripEvent(ev.TripEventType))
                        {
                            checkingEvents.Add(ev);
                        }
                    }
                }
            }
            // Entering: on a port now, no port ID on the previous fix, and that no-port state had
            // been steady. With a trip in progress an EnterPort alert is added, plus
            // EnteringPortWithoutRTP if no valid ReturnToPort operation exists; a later
            // ReturnToPort report dismisses that one.
            if ((NavigationManager.Instance.IsOnPort == true) && (lastPortID < 0) && (isLongTimeInSameAreaOrPort == true))
            {
                fireEnteringPortEvent = true;
                // if entering port with a trip in progress then fire a TripAlert.
                if (TripManager.CurrentTrip != null)
                {
                    TripEvent ev2 = new TripEvent(TripEventType.EnterPort);
                    lock (checkingEvents)
                    {
                        if (!HasActiveTripEvent(ev2.TripEventType))
                        {
                            checkingEvents.Add(ev2);
                        }
                    }

                    if (OperationsManager.HasValidOperation(StockOperationType.ReturnToPort) == false)
                    {
                        TripEvent ev3 = new TripEvent(TripEventType.EnteringPortWithoutRTP);
                        lock (checkingEvents)
                        {
                            if (!HasActiveTripEvent(ev3.TripEventType))
                            {
                                checkingEvents.Add(ev3);
                            }
                        }
                    }
                }
            }
            // Counter trace: the port ID changes from -1 to 5, so the count resets to 0 and the
            // flag clears. Three more fixes on port 5 give counts 1, 2 and 3; at 3 the flag is set
            // and the count returns to 0. The next fix off port passes the leaving test, and if
            // its port ID differs the flag is cleared, so the event fires once.
            int currentPortID = -1;
            if ( NavigationManager.Instance.CurrentPort != null )
            {
                currentPortID = NavigationManager.Instance.CurrentPort.ID;
            }
            if ( lastPortID == currentPortID )
            {
                // Keep in same area/port.
                countTimesInSameAreaOrPort++;
            }
            else
            {
                // Left Area/Port. Reset count.
                isLongTimeInSameAreaOrPort = false;
                countTimesInSameAreaOrPort = 0;
            }
            if ( countTimesInSameAreaOrPort > 2 )
            {
                isLongTimeInSameAreaOrPort = true;
                countTimesInSameAreaOrPort = 0;
            }
            lastPortID = currentPortID;
        }

        #endregion

        #region Trip Manager event handlers

        /// <summary>
        /// Starting a trip dismisses any alert for leaving port without a trip.
        /// </summary>
        private void TripManager_BeginTripEvent(object sender, TripManager.TripEventArgs e)
        {
            lock (checkingEvents)
            {
                foreach (Event ev in checkingEvents)
                {
                    if (ev.EventType == EventType.Trip)
                    {
                        TripEvent tripEvent = (TripEvent)ev;
                        if (tripEvent.TripEventType == TripEventType.LeavingPortWithNoTripStarted)
                        {
                            tripEvent.Dismiss();
                        }
                    }
                }
            }
        }

        private void TripManager_EndCurrentTripEvent(object sender, TripManager.TripEventArgs e)
        {
            // Only operation events of the trip being closed are considered. InProcess operations,
            // and finished operations without a valid report, are disabled, and a single warning
            // then covers all of them.
            if (e.Trip == null)
            {
                return;
            }

            lock (checkingEvents)
            {
                int unfinishedOpCount = 0;
                foreach (Event ev in checkingEvents)
                {
                    // Closing a trip dismisses every tracked EnterPort alert.
                    if (ev.EventType == EventType.Trip)
                    {
                        TripEvent tripEvent = (TripEvent)ev;
                        if (tripEvent.TripEventType == TripEventType.EnterPort)
                        {
                            tripEvent.Dismiss();
                        }
                    }

                    // Check if there are unfinished operation events on the trip being closed. If so, disable them and raise a warning about unfinished operations.
                    if ( ev.EventType == EventType.Operation )
                    {
                        OperationEvent opEvent = (OperationEvent)ev;
                        // An event without its operation is only logged and otherwise kept.
                        if ( opEvent.Operation == null )
                        {
                            string strError = "Checking if there are any Operation to report after ending trip. Operation Event without reference to Operation.";
                            Logger.WriteError( strError );
                        }
                        else if ( opEvent.Operation.TripID == e.Trip.ID )
                        {
                            switch ( opEvent.OperationState )
                            {
                                case StockOperationStateEnum.Finished when opEvent.Operation.HasValidReports:
                                {
                                    // Finished with a valid report: the event is kept as it is.
                                    continue;
                                }
                                case StockOperationStateEnum.Finished:
                                {
                                    if ( !opEvent.Operation.HasValidReports )
                                    {
                                        // Finished operation without any valid report. Disable the event and record unfinished operation.
                                        opEvent.Disable();
                                        ++unfinishedOpCount;
                                    }
                                    break;
                                }
                                case StockOperationStateEnum.InProcess:
                                {
                                    // It started and is not finished yet. Disable Op Event and record the unfinished operation.
                                    opEvent.Disable();
                                    ++unfinishedOpCount;
                                    break;
                                }
                            }
                        }
                    }
                }

                // One warning covers all of them: for example two InProcess events and one
                // Finished event without a valid report are disabled, unfinishedOpCount reaches 3,
                // and a single WarningEvent is added. Operation states other than Finished and
                // InProcess are left alone.
                if ( unfinishedOpCount > 0 )
                {
                    WarningEvent warnUnfinishedOp = new WarningEvent( Resources.WarningUnfinishedOperations );
                    checkingEvents.Add( warnUnfinishedOp );
                }
            }
        }

        #endregion

        #region Private helper methods

        /// <summary>
        /// Returns the first navigation event in list order with the given type, area ID and area
        /// type, in any state, or null.
        /// </summary>
        private NavigationEvent FindNavEvent(NavigationEventType navEventType, int areaID, BELNETEC.LORVORIX.Model.GIS.AreaType areaType)
        {
            NavigationEvent navEv = null;
            lock (checkingEvents)
            {
                navEv = (NavigationEvent)checkingEvents.Find(delegate(Event ev)
                {
                    if (ev.EventType == EventType.Navigation)
                    {
                        NavigationEvent ne = (NavigationEvent)ev;
                        return ne.NavEventType == navEventType && ne.Area.ID == areaID && ne.Area.AreaType == areaType;
                    }
                    return false;
                });
            }

            return navEv;
        }

        /// <summary>
        /// Only Active trip events count, so a dismissed or suspended alert of the same type does
        /// not block a new one. Callers already hold the checkingEvents lock; taking it again on
        /// the same thread is allowed by Monitor.
        /// </summary>
        private bool HasActiveTripEvent(TripEventType tripEventType)
        {
            TripEvent tripEvent = null;
            lock (checkingEvents)
            {
                tripEvent = (TripEvent)checkingEvents.Find(delegate(Event ev)
                {
                    if (ev.EventType == EventType.Trip)
                    {
                        TripEvent te = (TripEvent)ev;
                        return te.EventState == EventState.Active && te.TripEventType == tripEventType;
                    }
                    return false;
                });
                return tripEvent != null;
            }
        }

        /// <summary>
        /// GIS event kinds map as follows: EntryArea becomes EntryArea, TooCloseEntryAreaWarning or
        /// EntryAreaWarning becomes EntryAreaWarning, ExitArea becomes ExitArea, ExitAreaWarning or
        /// TooCloseExitAreaWarning becomes ExitAreaWarning. Any other kind returns null and is skipped.
        /// </summary>
        private NavigationEvent ConvertGISEventToNavigationEvent(BELNETEC.Mobile.NavigationEvent navEvent)
        {
            // Null input is skipped the same way as an unmapped kind.
            if (navEvent == null)
            {
                return null;
            }
            NavigationEventType type;
            switch (navEvent.GetEventType())
            {
                case BELNETEC.Mobile.NavigationEvent.EventType.EntryArea:
                    type = NavigationEventType.EntryArea;
                    break;
                case BELNETEC.Mobile.NavigationEvent.EventType.TooCloseEntryAreaWarning:
                case BELNETEC.Mobile.NavigationEvent.EventType.EntryAreaWarning:
                    type = NavigationEventType.EntryAreaWarning;
                    break;
                case BELNETEC.Mobile.NavigationEvent.EventType.ExitArea:
                    type = NavigationEventType.ExitArea;
                    break;
                case BELNETEC.Mobile.NavigationEvent.EventType.ExitAreaWarning:
                case BELNETEC.Mobile.NavigationEvent.EventType.TooCloseExitAreaWarning:
                    type = NavigationEventType.ExitAreaWarning;
                    break;
                default:
                    return null;
            }
            NavigationEvent ev = new NavigationEvent(type);
            // The area is resolved by ID and type through AreasManager; CheckForNavEvents later
            // keys events on this area.
            ev.Area = AreasManager.Instance.GetArea(navEvent.GetRelatedAreaID(), (BELNETEC.LORVORIX.Model.GIS.AreaType)navEvent.GetRelatedAreaType());
            ev.CreatedDate = navEvent.GetGPSReport().date;
            ev.GPSReport = navEvent.GetGPSReport();
            return ev;
        }

        #endregion

        #region IReportSentEvents implementation

        /// <summary>
        /// Tracks a sent report. Catch-on-entry or catch-on-exit reports first mark matching
        /// warning events as reported. A null report, like any other failure, comes out as
        /// CreateSentReportEventException.
        /// </summary>
        public void RaiseReportSentEvent(ReportDBData report)
        {
            try
            {
                if ( report == null )
                {
                    throw new ArgumentNullException( "report" );
                }
                ReportSentEvent ev = new ReportSentEvent(report);
                bool ignoreEvent;
                NewActiveReportEventLogic(ev, out ignoreEvent);
                if (ignoreEvent)
                {
                    // should not fire the event
                    return;
                }
                lock (checkingEvents)
                {
                    checkingEvents.Add(ev);
                    // A ReturnToPort report sent on return clears any pending alert for entering
                    // port without a ReturnToPort operation.
                    if(report.Report?.Type == ReportTypeEnum.ReturnToPort)
                    {
                        // Dismiss any trip event for entering port without a ReturnToPort operation.
                        foreach( Event checkingEv in checkingEvents )
                        {
                            if( checkingEv.EventType == EventType.Trip && ( checkingEv as TripEvent ).TripEventType == TripEventType.EnteringPortWithoutRTP )
                            {
                                checkingEv.Dismiss();
                            }
                        }
                    }
                }
            }
            catch ( Exception ex )
            {
                throw new CreateSentReportEventException( ex );
            }
        }

        /// <summary>
        /// Adds a new event on every call, even for a report that already has one.
        /// </summary>
        public void RaiseReportNotConfirmedEvent(ReportDBData report)
        {
            ReportNotConfirmedEvent ev = new ReportNotConfirmedEvent( report );
            lock ( checkingEvents )
            {
                checkingEvents.Add( ev );
            }
        }

        /// <summary>
        /// Dismisses every ReportNotConfirmed event whose report has the same ID as the given one;
        /// they stay in checkingEvents.
        /// </summary>
        public void DisableReportNotConfirmedEvent(ReportDBData report)
        {
            lock ( checkingEvents )
            {
                List<Event> evsToBeDisabled = checkingEvents.FindAll( x => x.EventType == EventType.ReportNotConfirmed && report.ID == ( ( ReportNotConfirmedEvent )x as ReportNotConfirmedEvent ).ReportDBData.ID );
                evsToBeDisabled.ForEach( x => x.Dismiss() );
            }
        }

        #region Private helper methods

        private void NewActiveReportEventLogic(ReportSentEvent ev, out bool ignoreEvent)
        {
            ignoreEvent = false;
            // An entry or exit report marks matching navigation events as reported, so later
            // EntryArea or ExitArea events do not raise an infraction for them.
            if (ev.Report.Type == ReportTypeEnum.CatchOnEntry || ev.Report.Type == ReportTypeEnum.CatchOnExit)
            {
                NavigationEventType navEventType;
                if (ev.Report.Type == ReportTypeEnum.CatchOnEntry)
                {
                    navEventType = NavigationEventType.EntryAreaWarning;
                }
                else
                {
                    navEventType = NavigationEventType.ExitAreaWarning;
                }

                // Matching is by destination entity only: every warning of the right direction
                // whose area's catch destination is among the report's destinations is marked,
                // whatever its area. Reports without destinations change nothing.
                Report rep = ev.Report;
                if ( rep.ReportDestinationEntities != null )
                {
                    lock ( checkingEvents )
                    {
                        foreach ( Event evs in checkingEvents )
                        {
                            if ( evs.EventType == EventType.Navigation )
                            {
                                NavigationEvent navEvt = (NavigationEvent)evs;
                                if ( navEvt.NavEventType == navEventType && rep.ReportDestinationEntities.Contains( navEvt.Area.ReportDestinationEntityForCatchOnEntryExit ) )
                                {
                                    navEvt.Reported = true;
                                    navEvt.Priority = EventPriority.Low;
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion

        #endregion

        #region Operation events management

        /// <summary>
        /// Restores stored operation events at start-up. Each gets the configured timeouts and its
        /// operation from OperationsManager; an event whose operation cannot be found is deleted
        /// from storage, logged and skipped. Loaded events get the EnterMainState handler that
        /// persists their state, and failures are wrapped in LoadingOperationEventException.
        /// </summary>
        private void LoadOperationEvents()
        {
            try
            {
                List<OperationEvent> ops = OperationEventMapper.Instance.LoadAll();
                lock ( checkingEvents )
                {
                    foreach ( OperationEvent op in ops )
                    {
                        op.OperationNotFinishTimeOut = this.EventsConfig.OperationEventNotFinishTimeOut;
                        op.OperationEventNotReportedTimeOut = this.EventsConfig.OperationEventNotReportedTimeOut;
                        StockOperation operation = null;
                        if ( !OperationsManager.GetOperation( op.OperationID, out operation ) )
                        {
                            OperationEventMapper.Instance.Delete( op.ID );
                            string strError = "EventsManager - Couldn't load Operation " + op.OperationID.ToString() + " from OperationsManager for loaded OperationEvent.";
                            Logger.WriteError( strError );
                            continue;
                        }
                        op.SetStockOperation( operation );
                        op.EnterMainState += new EventHandler( OperationEvent_EnterMainState );
                        checkingEvents.Add( op );
                    }
                }
            }
            catch ( Exception ex )
            {
                throw new LoadingOperationEventException( ex );
            }
        }

        /// <summary>
        /// Handler attached to each operation event when it is loaded or raised.
        /// </summary>
        private void OperationEvent_EnterMainState(object sender, EventArgs e)
        {
            try
            {
                OperationEvent ev = (OperationEvent)sender;
                // Dismissed operation events are deleted from storage and the others are updated.
                // Failures are silently swallowed.
                if ( ev.EventState == EventState.Dismissed )
                {
                    OperationEventMapper.Instance.Delete( ev.ID );
                }
                else
                {
                    OperationEventMapper.Instance.Update( ev );
                }
            }
            catch { }
        }

        /// <summary>
        /// Creates, stores and tracks an event for a newly started operation. The insert happens
        /// before the timeouts are set, and there is no check for an existing event on the same
        /// operation. Null input and storage failures are wrapped in CreateOperationEventException.
        /// </summary>
        public void RaiseStartedOperationEvent(StockOperation operation)
        {
            try
            {
                if ( operation == null )
                {
                    throw new ArgumentNullException( "operation" );
                }
                OperationEvent ev = new OperationEvent( operation );
                OperationEventMapper.Instance.Insert( ev );
                ev.OperationNotFinishTimeOut = this.EventsConfig.OperationEventNotFinishTimeOut;
                ev.OperationEventNotReportedTimeOut = this.EventsConfig.OperationEventNotReportedTimeOut;
                ev.EnterMainState += new EventHandler( OperationEvent_EnterMainState );
                lock ( checkingEvents )
                {
                    checkingEvents.Add( ev );
                }
            }
            catch ( Exception ex )
            {
                throw new CreateOperationEventException( ex );
            }
        }

        /// <summary>
        /// First tracked operation event whose Operation == op, or null.
        /// </summary>
        private OperationEvent FindOperationEvent(StockOperation op)
        {
            lock ( checkingEvents )
            {
                return (OperationEvent)checkingEvents.Find( delegate( Event ev )
                {
                    if ( ev.EventType == EventType.Operation )
                    {
                        OperationEvent opEvent = (OperationEvent)ev;
                        return opEvent.Operation == op;
                    }
                    return false;
                } );
            }
        }

        /// <summary>
        /// Pushes the new not-reported timeout into every tracked operation event; events created
        /// later read it from EventsConfig directly.
        /// </summary>
        private void eventsConfig_OperationEventNotReportedTimeOutChanged(object sender, EventArgs e)
        {
            lock ( checkingEvents )
            {
                foreach ( Event ev in checkingEvents )
                {
                    if ( ev.EventType == EventType.Operation )
                    {
                        OperationEvent opEvent = (OperationEvent)ev;
                        opEvent.OperationEventNotReportedTimeOut = this.EventsConfig.OperationEventNotReportedTimeOut;
                    }
                }
            }
        }

        /// <summary>
        /// Same as above for the not-finished timeout.
        /// </summary>
        private void eventsConfig_OperationEventNotFinishTimeOutChanged(object sender, EventArgs e)
        {
            lock ( checkingEvents )
            {
                foreach ( Event ev in checkingEvents )
                {
                    if ( ev.EventType == EventType.Operation )
                    {
                        OperationEvent opEvent = (OperationEvent)ev;
                        opEvent.OperationNotFinishTimeOut = this.EventsConfig.OperationEventNotFinishTimeOut;
                    }
                }
            }
        }

        #endregion

        #region Private Helper Methods

        /// <summary>
        /// Navigation events other than EntryAreaWarning and ExitAreaWarning fall through to true,
        /// and so does any event type not listed here.
        /// </summary>
        private bool IsEventEnable(Event ev)
        {
            switch ( ev.EventType )
            {
                case EventType.Infraction:
                    return this.EventsConfig.WarnInfractions;
                case EventType.Navigation:
                    NavigationEvent navEvent = (NavigationEvent)ev;
                    if ( navEvent.NavEventType == NavigationEventType.EntryAreaWarning )
                    {
                        return this.EventsConfig.WarnEntryArea;
                    }
                    else if ( navEvent.NavEventType == NavigationEventType.ExitAreaWarning )
                    {
                        return this.EventsConfig.WarnExitArea;
                    }
                    break;
                case EventType.Operation:
                    return this.EventsConfig.WarnOperations;
                case EventType.PeriodicCatch:
                    return this.EventsConfig.WarnPeriodicCatch;
                case EventType.ReportSent:
                    return this.EventsConfig.WarnSendReports;
                case EventType.User:
                    return this.EventsConfig.WarnUserEvents;
                case EventType.Trip:
                    return this.EventsConfig.WarnTripEvents;
            }
            return true;
        }

        /// <summary>
        /// Runs on the thread that receives the workers' progress callbacks. It first drops entries
        /// that no longer qualify, iterating backward so removals do not shift unvisited indexes,
        /// then makes allEvents match checkingEvents, then adds newly Active enabled events and
        /// raises the public events.
        /// </summary>
        private void UpdateActiveEventsList()
        {
            lock ( checkingEvents )
            {
                for ( int x = activeEvents.Count - 1 ; x >= 0 ; x-- )
                {
                    Event ev = activeEvents[x];
                    // An event drops from the active list when it is no longer Active, when its
                    // type is switched off in EventsConfig, or when it has left checkingEvents.
                    if ( ev.EventState != EventState.Active || !IsEventEnable( ev ) || !checkingEvents.Contains( ev ) )
                    {
                        activeEvents.Remove( ev );
                    }
                }
                for ( int x = allEvents.Count - 1 ; x >= 0 ; x-- )
                {
                    Event ev = allEvents[x];
                    if ( !checkingEvents.Contains( ev ) )
                    {
                        allEvents.Remove( ev );
                    }
                }

                foreach ( Event ev in checkingEvents )
                {
                    if ( !allEvents.Contains( ev ) )
                    {
                        allEvents.Add( ev );
                    }

                    if ( ev.EventState == EventState.Active && !activeEvents.Contains( ev ) && IsEventEnable( ev ) )
                    {
                        // Inserted at the front, so the newest activations come first: if A
                        // precedes B in checkingEvents and both become Active in the same pass, B
                        // ends up above A.
                        activeEvents.Insert( 0, ev );
                        if ( ActiveEvent != null )
                            ActiveEvent.Invoke( this, (Event) ev);
                    }

                    // Infractions raise InfractionEvent on every priority change. Other events
                    // raise WarningEvent only at High or AboveNormal priority; at lower priority the
                    // flag is left set and is checked again on later passes.
                    if ( ev.EventState == EventState.Active && ev.HasPriorityChanged  && ev.EventType == EventType.Infraction )
                    {
                        if ( InfractionEvent != null )
                            InfractionEvent.Invoke( this, ev );
                        ev.HasPriorityChanged = false;
                    }
                    else if ( ev.EventState == EventState.Active && ev.HasPriorityChanged  )
                    {
                        if ( ev.Priority == EventPriority.High || ev.Priority == EventPriority.AboveNormal )
                        {
                            if ( WarningEvent != null )
                                WarningEvent.Invoke( this, ev );
                            ev.HasPriorityChanged = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Errors from the workers and the GIS are only logged.
        /// </summary>
        private void HandleException(Exception ex)
        {
            Logger.WriteError( ex );
        }

        /// <summary>
        /// Adds a warning on every call, with no duplicate check.
        /// </summary>
        public void RaiseWarningEvent(string message)
        {
            var ev = new WarningEvent(message);
            lock (checkingEvents)
            {
                checkingEvents.Add(ev);
            }
        }

        #endregion

        #region IConnectionDroppedEvents members

        /// <summary>
        /// Only one connection-dropped event exists at a time; repeated drops while it is set do
        /// nothing.
        /// </summary>
        public void ConnectionDropped()
        {
            if ( connDroppedEvent == null )
            {
                connDroppedEvent = new ConnectionDroppedEvent();
                lock ( checkingEvents )
                {
                    checkingEvents.Add( connDroppedEvent );
                }
            }
        }

        /// <summary>
        /// The event is removed from checkingEvents rather than dismissed, and the next list
        /// refresh drops it from activeEvents and allEvents.
        /// </summary>
        public void ConnectionRestarted()
        {
            if ( connDroppedEvent != null )
            {
                lock ( checkingEvents )
                {
                    checkingEvents.Remove( connDroppedEvent );
                    connDroppedEvent = null;
                }
            }
        }

        #endregion

        #region INewDBUpdateEvents members

        /// <summary>
        /// At most one NewDBUpdate event is kept: any tracked one, in whatever state, blocks adding
        /// another; the new event is built before the check and discarded if not needed.
        /// </summary>
        public void NewDBUpdateEvent()
        {
            NewDBUpdateEvent ev = new NewDBUpdateEvent();
            lock ( checkingEvents )
            {
                Event foundEvent = checkingEvents.Find( e => e.EventType == EventType.NewDBUpdate );
                if ( foundEvent == null )
                {
                    checkingEvents.Add( ev );
                }
            }
        }

        #endregion
    }
}
