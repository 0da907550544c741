using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Interface;

namespace BELNETEC.LORVORIX.Model.Events
{
    /// <summary>
    /// Event defined by users
    /// </summary>
    public class UserEvent : Event
    {
        #region Constructors

        /// <summary>
        /// Public class constructor
        /// </summary>
        public UserEvent()
        {
            DateTime date = DateTime.Now;

            // The trigger date starts at today's midnight, so a new alarm fires at 00:00 until a
            // time is set.
            this.triggerDate = new DateTime(date.Year, date.Month, date.Day);

            this.ForAllUsers = false;

            // New alarms start non-recurring, with day and month at 1 so the monthly and yearly
            // branches always have an in-range value.
            this.rec = false;
            this.recType = RecurrenceType.EveryDay;
            this.recDay = 1;
            this.recMonth = 1;

            this.recMon = false;
            this.recTue = false;
            this.recWed = false;
            this.recThu = false;
            this.recFri = false;
            this.recSat = false;
            this.recSun = false;

            // This list mirrors the seven RecXxx flags and is kept in sync only through their
            // setters.
            this.recDaysOfWeek = new List<DayOfWeek>(); 

            // Starting the dismiss date at construction time means a recurring alarm counts
            // forward from when it was created.
            this.lastDismissDate = DateTime.Now;

            this.lockVar = new Object();
        }

        #endregion

        #region Event Type

        /// <summary>
        /// Gets the type of the event
        /// </summary>
        public override EventType EventType
        {
            get { return EventType.User; }
        }

        #endregion

        #region Availability

        /// <summary>
        /// Gets or sets the availability for dismissing the event. The Event will be available to be dismissed after the trigger date ocurrs
        /// </summary>
        public bool Enabled
        {
            get
            {
                // Snoozed, Pending and Active all count as enabled; only Dismissed disables the
                // alarm.
                if (this.EventState == EventState.Dismissed)
                    return false;
                return true;
            }
            set
            {
                lock (lockVar)
                {
                    if (value)
                    {
                        // Enabling an Active or Snoozed event leaves its state unchanged; only a
                        // dismissed one goes back to Pending.
                        if (this.EventState == EventState.Dismissed)
                            this.EventState = EventState.Pending;
                    }
                    else
                        this.EventState = EventState.Dismissed;
                } 
            }
        }

        #endregion

        #region Time of Alarm

        /// <summary>
        /// Gets or sets the trigger date of the event
        /// </summary>
        public DateTime TriggerDate
        {
            get
            {
                return this.triggerDate;
            }
            set
            {
                lock (lockVar)
                {
                    this.triggerDate = value;
                } 
            }
        }

        /// <summary>
        /// Gets the next trigger date of the event
        /// </summary>
        public DateTime NextTriggerDate
        {
            get { return GetNextAlarm(); }
        }

        /// <summary>
        /// Gets or sets the last Dismiss Date
        /// </summary>
        public DateTime LastDismissDate
        {
            get { return this.lastDismissDate; }
            set { this.lastDismissDate = value; }
        }

        /// <summary>
        /// Gets the due timespan
        /// </summary>
        public TimeSpan DueIn
        {
            get
            {
                // Negative once the next trigger has passed, which DetailedParams shows as time
                // elapsed.
                return this.NextTriggerDate - GetCurrentTime();
            }
        }

        #endregion

        #region Users

        /// <summary>
        /// Gets and sets the for all users vote
        /// </summary>
        public bool ForAllUsers { get; set; }

        /// <summary>
        /// Gets or sets the user to whom the alarm should be triggered
        /// </summary>
        public User User { get; set; }

        #endregion

        #region Recurrence

        /// <summary>
        /// Gets or sets the recurrence of the alarm
        /// </summary>
        public bool Recurrence
        {
            get { return this.rec; }
            set 
            {
                lock (lockVar)
                {
                    this.rec = value;
                }
            }
        }

        #region Recurrence Type

        /// <summary>
        /// Recurrence types
        /// </summary>
        public enum RecurrenceType
        {
            /// <summary>
            /// Type 1 - Recurrence every day(s)
            /// </summary>
            EveryDay,
            /// <summary>
            /// Type 2 - Recurrence every week(s)
            /// </summary>
            EveryWeek,
            /// <summary>
            /// Type 3 - Recurrence every month(s)
            /// </summary>
            EveryMonth,
            /// <summary>
            /// Type 4 - Recurrence every year(s) 
            /// </summary>
            EveryYear
        }

        /// <summary>
        /// Gets or sets the Recurrence type
        /// </summary>
        public RecurrenceType RecType 
        {
            get { return this.recType; }
            set
            {
                lock (lockVar)
                {
                    this.recType = value;
                }
            }
        }

        /// <summary>
        /// Gets and sets if Monday would be part of the recurrence
        /// </summary>
        public bool RecMonday
        {
            get { return this.recMon; }
            set
            {
                // These setters take no lock, unlike the other recurrence setters, so the flag and
                // the list are updated without lockVar.
                this.recMon = value;
                this.AddOrRemoveDayOfWeek(DayOfWeek.Monday, value);
            }
        }

        /// <summary>
        /// Gets and sets if Tuesday would be part of the recurrence
        /// </summary>
        public bool RecTuesday
        {
            get { return this.recTue; }
            set
            {
                this.recTue = value;
                this.AddOrRemoveDayOfWeek(DayOfWeek.Tuesday, value);
            }
        }

        /// <summary>
        /// Gets and sets if Wednesday would be part of the recurrence
        /// </summary>
        public bool RecWednesday
        {
            get { return this.recWed; }
            set
            {
                this.recWed = value;
                this.AddOrRemoveDayOfWeek(DayOfWeek.Wednesday, value);
            }
        }

        /// <summary>
        /// Gets and sets if Thursday would be part of the recurrence
        /// </summary>
        public bool RecThursday
        {
            get { return this.recThu; }
            set
            {
                this.recThu = value;
                this.AddOrRemoveDayOfWeek(DayOfWeek.Thursday, value);
            }
        }

        /// <summary>
        /// Gets and sets if Friday would be part of the recurrence
        /// </summary>
        public bool RecFriday
        {
            get { return this.recFri; }
            set
            {
                this.recFri = value;
                this.AddOrRemoveDayOfWeek(DayOfWeek.Friday, value);
            }
        }

        /// <summary>
        /// Gets and sets if Saturday would be part of the recurrence
        /// </summary>
        public bool RecSaturday
        {
            get { return this.recSat; }
            set
            {
                this.recSat = value;
                this.AddOrRemoveDayOfWeek(DayOfWeek.Saturday, value);
            }
        }

        /// <summary>
        /// Gets and sets if Sunday would be part of the recurrence
        /// </summary>
        public bool RecSunday
        {
            get { return this.recSun; }
            set
            {
                this.recSun = value;
                this.AddOrRemoveDayOfWeek(DayOfWeek.Sunday, value);
            }
        }

        /// <summary>
        /// Days appear in the order their flags were set to true, not in calendar order.
        /// </summary>
        public ReadOnlyCollection<DayOfWeek> RecurrenceDaysOfWeek
        {
            get { return this.recDaysOfWeek.AsReadOnly(); }
        }

        /// <summary>
        /// Gets or sets the recurrence month
        /// </summary>
        public int RecMonth
        {
            get { return this.recMonth; }
            set 
            {
                lock(lockVar)
                {                    
                    // The valid range is 1 to 12. Out-of-range values throw and leave the previous
                    // month unchanged.
                    if (value > 12 || value < 1)
                        throw new ArgumentException(Resources.MonthValueException);
                    this.recMonth = value;
                }
            }
        }

        /// <summary>
        /// Gets and sets the recurrence day
        /// </summary>
        public int RecDay
        {
            get { return this.recDay; }
            set
            {
                lock (lockVar)
                {
                    // Only 1 to 31 is checked here, so a day such as 31 with month 2 passes.
                    // The monthly or yearly date then falls on that month's last day.
                    if (value > 31 || value < 1)
                        throw new ArgumentException(Resources.DayValueException);
                    this.recDay = value;
                }
            }
        }

        /// <summary>
        /// Gets the string representation of the recurrence details
        /// </summary>
        public string RecurrenceDetails
        {
            get
            {
                string recDetails = "";

                if (this.Recurrence)
                {
                    switch (this.RecType)
                    {
                        case RecurrenceType.EveryDay:
                            recDetails += "Todos os dias";
                            break;
                        case RecurrenceType.EveryWeek:
                            recDetails += "Todas as semanas: " + this.GetWeeklyRecurrenceDays();
                            break;
                        case RecurrenceType.EveryMonth:
                            recDetails += "Todos os meses no dia " + this.RecDay.ToString();
                            break;
                        case RecurrenceType.EveryYear:
                            // A leap year is used only to format day and month, so 29 February
                            // can be shown.
                            DateTime dateTimeConvertionStructure = this.BuildRecurrenceDate(2000, this.RecMonth);
                            recDetails += "Todos os anos em " + dateTimeConvertionStructure.ToString("d MMM");
                            break;
                    }
                    // The time of day always comes from TriggerDate, whatever the recurrence type.
                    recDetails += " às " + this.TriggerDate.ToShortTimeString() + ".";
                }
                return recDetails;
            }
        }

        #endregion

        #endregion

        #region Event Params

        public override string DetailedParams
        {
            get 
            {
                string detailedParams;

                detailedParams = "Data de Alarme: " + NextTriggerDate.ToString() + ", ";

                if (DueIn.TotalMinutes > 0)
                {
                    detailedParams += "Faltam:";
                }
                else
                {
                    detailedParams += "Passam:";
                }

                // TimeSpan parts share one sign, so Math.Abs gives magnitudes. For example, -1 day
                // 3 h 5 min reads "Passam: 1 dia 3 horas 5 minutos."
                if (Math.Abs(DueIn.Days) > 1)
                    detailedParams += " " + Math.Abs(DueIn.Days).ToString() + " dias";
                else if (Math.Abs(DueIn.Days) > 0)
                    detailedParams += " " + Math.Abs(DueIn.Days).ToString() + " dia";

                if (Math.Abs(DueIn.Hours) > 1)
                    detailedParams += " " + Math.Abs(DueIn.Hours).ToString() + " horas";
                else if (Math.Abs(DueIn.Hours) > 0)
                    detailedParams += " " + Math.Abs(DueIn.Hours).ToString() + " hora";

                // Minutes are always written, even when zero, so the text always ends with a full
                // stop.
                if (Math.Abs(DueIn.Minutes) == 1)
                    detailedParams += " " + Math.Abs(DueIn.Minutes).ToString() + " minuto.";
                else
                    detailedParams += " " + Math.Abs(DueIn.Minutes).ToString() + " minutos.";

                return detailedParams;
            }
        }

        #endregion

        #region Update Event State

        public override void UpdateEventState(GPS_Report gpsReport)
        {
            base.UpdateEventState(gpsReport);

            // Only a Pending event can become Active here, and only once the current time reaches
            // NextTriggerDate.
            if (this.EventState == EventState.Pending)
            {
                lock (lockVar)
                {
                    if (this.GetCurrentTime() >= this.NextTriggerDate)
                    {
                        this.EventState = EventState.Active;
                    }
                } 
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Dismisses the event
        /// </summary>
        /// <returns>true if successful</returns>
        public override bool Dismiss()
        {
            bool isDismissed = false;

            lock (this.lockVar)
            {
                // The base Dismiss is called under the lock so the state change and the re-arm of
                // a recurring alarm happen together.
                isDismissed = base.Dismiss();

                if (isDismissed)
                {
                    if (this.Recurrence)
                    {
                        // A recurring alarm goes straight back to Pending. Its next trigger is
                        // then computed from this new LastDismissDate.
                        this.EventState = EventState.Pending;
                        this.LastDismissDate = DateTime.Now;
                    }
                    isDismissed = true;
                }
            }

            // The handler is raised outside the lock, so a subscriber that touches this event
            // cannot deadlock on lockVar.
            if ((DismissEvent != null) & isDismissed)
                DismissEvent(this, new EventArgs());

            return isDismissed;
        }

        #endregion

        #region Dismiss event

        /// <summary>
        /// Event used to inform that the alarm was dismissed
        /// </summary>
        public event EventHandler DismissEvent;

        #endregion

        #region Private methods

        /// <summary>
        /// Method that returns the string representation of the event's recurrence days
        /// </summary>
        /// <returns></returns>
        private string GetWeeklyRecurrenceDays()
        {
            string recurrenceDays = "";

            if (this.RecMonday)
            {
                recurrenceDays += "segunda-feira, ";
            }
            if (this.RecTuesday)
            {
                recurrenceDays += "terça-feira, ";
            }            
            if (this.RecWednesday)
            {
                recurrenceDays += "quarta-feira, ";
            }
            if (this.RecThursday)
            {
                recurrenceDays += "quinta-feira, ";
            }
            if (this.RecFriday)
            {
                recurrenceDays += "sexta-feira, ";
            }
            if (this.RecSaturday)
            {
                recurrenceDays += "sábado, ";
            }            
            if (this.RecSunday)
            {
                recurrenceDays += "domingo, ";
            }

            // Drops the trailing ", " left by the last day appended. An empty string is returned
            // as it is.
            if (recurrenceDays.Length > 2)
                recurrenceDays = recurrenceDays.Remove(recurrenceDays.Length - 2);

            return recurrenceDays;
        }

        private void AddOrRemoveDayOfWeek(DayOfWeek day, bool add)
        {
            if (add)
            {
                if (!recDaysOfWeek.Contains(day))
                {
                    recDaysOfWeek.Add(day);
                }   
            }
            else
            {
                if (recDaysOfWeek.Contains(day))
                {
                    recDaysOfWeek.Remove(day);
                }
            }
        }

        /// <summary>
        /// Builds the date with RecDay in the given month, at TriggerDate's time of day, using the
        /// month's last day when RecDay is past it.
        /// </summary>
        private DateTime BuildRecurrenceDate(int year, int month)
        {
            int day = Math.Min(this.RecDay, DateTime.DaysInMonth(year, month));
            return new DateTime(year, month, day, this.TriggerDate.Hour, this.TriggerDate.Minute, this.TriggerDate.Second);
        }

        /// <summary>
        /// Works out the next firing as the first occurrence, at TriggerDate's time of day, that is
        /// not before the later of TriggerDate and LastDismissDate. A 5-second grace window keeps
        /// an occurrence due when no dismissal has been taken since it.
        /// </summary>
        private DateTime GetNextAlarm()
        {
            if (!this.Recurrence)
                return this.TriggerDate;

            DateTime openingDate = this.TriggerDate;
            DateTime currentDate = DateTime.Now;
            DateTime lastDismiss = this.LastDismissDate;
            // Using the later of the two dates means a TriggerDate moved into the future holds
            // back every recurrence until it is reached.
            if ( this.LastDismissDate < this.TriggerDate)
                lastDismiss = this.TriggerDate;
            else
                lastDismiss = this.LastDismissDate;

            switch (this.RecType)
            {
                case RecurrenceType.EveryDay:
                    // EveryDay example: trigger at 08:00 and dismissed at 08:00:03 or at 09:00
                    // gives tomorrow 08:00.
                    if (currentDate < this.TriggerDate)
                        openingDate = this.TriggerDate;
                    else
                    {
                        DateTime simpleDate = new DateTime(lastDismiss.Year, lastDismiss.Month, lastDismiss.Day, this.TriggerDate.Hour, this.TriggerDate.Minute, this.TriggerDate.Second);

                        if (lastDismiss < simpleDate.AddSeconds( 5 ) && this.LastDismissDate < simpleDate)
                            openingDate = simpleDate;
                        else
                            openingDate = simpleDate.AddDays(1);
                    }
                    break;
                case RecurrenceType.EveryWeek:
                    IList<DayOfWeek> recurringDays = this.RecurrenceDaysOfWeek;
                    // With no weekdays selected, a weekly alarm falls back to the plain trigger
                    // date.
                    if (recurringDays.Count < 1)
                        return this.TriggerDate;

                    DayOfWeek lastDismissWeek = lastDismiss.DayOfWeek;
                    
                    if (this.RecurrenceDaysOfWeek.Contains(lastDismiss.DayOfWeek))
                    {                        
                        DateTime limit = new DateTime(lastDismiss.Year, lastDismiss.Month, lastDismiss.Day, this.TriggerDate.Hour, this.TriggerDate.Minute, this.TriggerDate.Second);

                        //If it's before or few time above the Valid Limit
                        if (lastDismiss <= limit.AddSeconds (5) && this.LastDismissDate < limit)
                        {
                            openingDate = limit;
                        }
                        else
                        {
                            DateTime end = lastDismiss.AddDays(1);
                            // This loop ends within 7 steps because at least one weekday is in the
                            // list.
                            while (!this.RecurrenceDaysOfWeek.Contains(end.DayOfWeek))
                            {
                                end = end.AddDays(1);
                            }
                            openingDate = new DateTime(end.Year, end.Month, end.Day, this.TriggerDate.Hour, this.TriggerDate.Minute, this.TriggerDate.Second);
                        }
                    }
                    else
                    {
                        DateTime end = lastDismiss.AddDays(1);
                        while (!this.RecurrenceDaysOfWeek.Contains(end.DayOfWeek))
                        {
                            end = end.AddDays(1);
                        }
                        openingDate = new DateTime(end.Year, end.Month, end.Day, this.TriggerDate.Hour, this.TriggerDate.Minute, this.TriggerDate.Second);
                    }

                    break;
                case RecurrenceType.EveryMonth:
                    DateTime dismissDay = new DateTime(lastDismiss.Year, lastDismiss.Month, lastDismiss.Day, this.TriggerDate.Hour, this.TriggerDate.Minute, this.TriggerDate.Second);
                    // Uses the dismissal's month with RecDay. A RecDay past that month's length,
                    // such as 31 in April, falls on the month's last day.
                    DateTime monthDay = this.BuildRecurrenceDate(lastDismiss.Year, lastDismiss.Month);
                    DateTime nextMonth = monthDay.AddMonths(1);
                    DateTime nextMonthDay = this.BuildRecurrenceDate(nextMonth.Year, nextMonth.Month);

                    // When the dismiss day is not this month's RecDay, dismissDay is never inside
                    // the window. If dismissed after that day, the alarm moves to RecDay of the
                    // next month.
                    if (dismissDay >= monthDay && dismissDay <= monthDay.AddSeconds(5))
                    {
                        if (lastDismiss <= dismissDay)
                            openingDate = dismissDay;
                        else
                            openingDate = nextMonthDay;
                    }
                    else if (dismissDay < monthDay)
                        openingDate = monthDay;
                    else if (dismissDay > monthDay.AddSeconds(5))
                        openingDate = nextMonthDay;

                    break;
                case RecurrenceType.EveryYear:
                    DateTime yearDismissDay = new DateTime(lastDismiss.Year, lastDismiss.Month, lastDismiss.Day, this.TriggerDate.Hour, this.TriggerDate.Minute, this.TriggerDate.Second);
                    // Same rule as monthly, using RecMonth and RecDay of the dismissal's year. For
                    // example, RecMonth 3, RecDay 10 and dismissed in April gives 10 March of the
                    // next year.
                    DateTime yearDay = this.BuildRecurrenceDate(lastDismiss.Year, this.RecMonth);
                    DateTime nextYearDay = this.BuildRecurrenceDate(lastDismiss.Year + 1, this.RecMonth);

                    if (yearDismissDay >= yearDay && yearDismissDay <= yearDay.AddSeconds(5))
                    {
                        if (lastDismiss <= yearDismissDay)
                            openingDate = yearDismissDay;
                        else
                            openingDate = nextYearDay;
                    }
                    else if (yearDismissDay < yearDay)
                        openingDate = yearDay;
                    else if (yearDismissDay > yearDay.AddSeconds(5))
                        openingDate = nextYearDay;

                    break;
            }
            return openingDate;
        }

        #endregion

        private bool rec;
        private RecurrenceType recType;
        private int recMonth;
        private int recDay;
        private bool recMon, recTue, recWed, recThu, recFri, recSat, recSun;
        private List<DayOfWeek> recDaysOfWeek;

        private DateTime triggerDate;
        private DateTime lastDismissDate;

        private Object lockVar;
    }

    #region UserEventRecurrenceException

    public class UserEventRecurrenceException : ApplicationException
    {
        public UserEventRecurrenceException(string message)
            : base(message)
        {
        }
    }
    #endregion
}
