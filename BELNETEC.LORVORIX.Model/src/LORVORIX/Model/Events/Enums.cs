using System;

namespace BELNETEC.LORVORIX.Model.Events
{
    /// <summary>
    /// Defines the priority of an event relative to other events. Used in routing events to the UI.
    /// </summary>
    public enum EventPriority
    {
        /// <summary>
        /// Low priority.
        /// </summary>
        Low,

        /// <summary>
        /// Normal priority.
        /// </summary>
        Normal,

        /// <summary>
        /// Above Normal priority.
        /// </summary>
        AboveNormal,

        /// <summary>
        /// High priority.
        /// </summary>
        High
    }

    /// <summary>
    /// State of an event.
    /// </summary>
    public enum EventState
    {
        /// <summary>
        /// Event has been dismissed.
        /// </summary>
        Dismissed,

        /// <summary>
        /// Event has been snoozed.
        /// </summary>
        Snoozed,

        /// <summary>
        /// Event is waiting to be triggered.
        /// </summary>
        Pending,

        /// <summary>
        /// Event is active.
        /// </summary>
        Active
    }

#if false // an older copy of EventType; Events/EventType.cs is the one built
    /// <summary>
    /// Type of Event.
    /// </summary>
    [Obsolete]
    public enum EventType
    {
        /// <summary>
        /// HasInfraction.    
        /// </summary>
        Navigation,

        /// <summary>
        /// User created alarm.
        /// </summary>
        User,

        /// <summary>
        /// A new data collection event.
        /// </summary>
        ReportSent,

        /// <summary>
        /// A data collection not confirmed event.
        /// </summary>
        ReportNotConfirmed,

        /// <summary>
        /// State or Area operation alarm.
        /// </summary>
        Operation,

        /// <summary>
        /// Periodic Catch for a Special Area
        /// </summary>
        PeriodicCatch,

        /// <summary>
        /// Warning for the vessel.
        /// </summary>
        Warning,

        /// <summary>
        /// Infraction Event.
        /// </summary>
        Infraction,

        /// <summary>
        /// Start Trip Event
        /// </summary>
        Trip,

        /// <summary>
        /// Connection with GPS or/and modem dropped.
        /// </summary>
        ConnectionDropped,

        /// <summary>
        /// New updates for the system
        /// </summary>
        NewDBUpdate
    }
#endif

    /// <summary>
    /// The type of navigation event the system is to trigger.
    /// </summary>
    public enum NavigationEventType
    {
        /// <summary>
        /// Event for when the boat is approaching a restricted area in &lt; X minutes/X miles.
        /// </summary>
        EntryAreaWarning,

        /// <summary>
        /// Event for when the boar has exited a restricted area.
        /// </summary>
        ExitAreaWarning,

        /// <summary>
        /// Entry area deprecated. AB#1329
        /// </summary>
        EntryArea,

        /// <summary>
        /// Exit area deprecated. AB#1329
        /// </summary>
        ExitArea,
    }

    /// <summary>
    /// Type of trip event.
    /// </summary>
    public enum TripEventType
    {
        /// <summary>
        /// Leaving Port With No Trip Started - TripNoStartLeavingPort - Only One Event
        /// </summary>
        LeavingPortWithNoTripStarted,

        /// <summary>
        /// Entering Port With Trip Started - TripEnterPort - Only One Event
        /// </summary>
        EnterPort,

        /// <summary>
        /// Entering Port Without Ready To Port state
        /// </summary>
        EnteringPortWithoutRTP
    }
}
