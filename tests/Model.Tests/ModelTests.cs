/*
 * Tests for report correction deadlines, area mapping and event state changes. Each test builds
 * model objects directly, sets the fields that drive a rule, and checks the derived property after
 * each change. No state is shared between tests except LastExpiredDay, which is computed once from
 * the clock when the class loads. The event tests call UpdateEventState after each change, because
 * the state is only recalculated there.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using BELNETEC.LORVORIX.Model;
using BELNETEC.LORVORIX.Model.Events;
using BELNETEC.LORVORIX.Model.GIS;
using BELNETEC.LORVORIX.Model.Reports;
using BELNETEC.LORVORIX.Protocol.Model;
using Xunit;
using OpState = BELNETEC.LORVORIX.Model.Events.OperationEvent.OperationEventState;

/// <summary>
/// LastExpiredDay works at any hour. At 10:00 UTC, minus 36 h lands two days back, and that day's
/// deadline was noon yesterday. At 14:00, it lands yesterday, and that day's deadline was noon
/// today, already passed.
/// </summary>
public class CorrectionWindowTests
{
    // The latest creation day whose deadline (12:00 UTC of the next day) has passed.
    static readonly DateTime LastExpiredDay = DateTime.UtcNow.AddHours(-36).Date;

    /// <summary>
    /// The defaults (Data, WaitingForConfirmation) let each case set only the creation time, type
    /// or delivery state it checks.
    /// </summary>
    static ReportDBData Rep(Report r, DateTime createdUtc, ReportDataTypeEnum type = ReportDataTypeEnum.Data,
        ReportDeliveryStateEnum state = ReportDeliveryStateEnum.WaitingForConfirmation) =>
        new ReportDBData { Report = r, CreationDateTimeUTC = createdUtc, DataTypeEnum = type, DeliveryStateEnum = state };

    [Fact]
    public void ReportExpiresAtNoonUtcOfTheDayAfterItsCreation()
    {
        // A report created at 23:59 still has noon of the following day as its deadline, so it is
        // expired.
        Assert.True(Rep(new DepartureReport(), LastExpiredDay.AddMinutes(23 * 60 + 59)).PeriodToCorrectReportExpired);
        // A report created the next day has its deadline at noon two days after LastExpiredDay,
        // which is still ahead of now.
        Assert.False(Rep(new DepartureReport(), LastExpiredDay.AddDays(1)).PeriodToCorrectReportExpired);
        // The test expects this report type to stay correctable even when it is 30 days old.
        Assert.False(Rep(new FishingActivityReport(), DateTime.UtcNow.AddDays(-30)).PeriodToCorrectReportExpired);
    }

    [Fact]
    public void OperationWindowFollowsItsFirstDataReport()
    {
        var op = new DepartureOperation { OperationData = new DepartureReport(), StateEnum = StockOperationStateEnum.Finished };
        // The Correction report is newer, but the window follows the older Data report. The
        // expected string ignores the Correction's TimeoutReached state.
        op.Reports = new List<ReportDBData>
        {
            Rep(op.OperationData, DateTime.UtcNow, ReportDataTypeEnum.Correction, ReportDeliveryStateEnum.TimeoutReached),
            Rep(op.OperationData, LastExpiredDay, ReportDataTypeEnum.Data, ReportDeliveryStateEnum.TransmitionErros),
        };
        Assert.True(op.PeriodToCorrectOperationExpired);
        Assert.True(op.NeedsToBeReported);
        // Expiry takes precedence over the Data report's transmission error in the text.
        Assert.Equal("No (period to correct the report expired)", op.ReportedAsString);

        // Moving the Data report's creation to now reopens the window, so the transmission error
        // shows instead.
        op.Reports[1].CreationDateTimeUTC = DateTime.UtcNow;
        Assert.False(op.PeriodToCorrectOperationExpired);
        Assert.Equal("No (transmission error)", op.ReportedAsString);
    }
}

public class AreaTests
{
    [Fact]
    public void RelevantAreaIsFilledByTheAreaType()
    {
        // A FRO whose parent is an economic zone fills the FRO fields and takes its parent ID from
        // that zone. The zone itself fills EconomicalZoneID, and a port yields no relevant area.
        var fro = new AreaFRO(7, "NEA", "NEAFC", new AreaEconomicZone(3, "PRT", "Portugal", null));
        RelevantArea ra = fro.GetRelevantArea();
        Assert.Equal(7, ra.FROID);
        Assert.Equal(3, ra.FROParentID);
        Assert.Equal("NEA", ra.FROCode);
        Assert.Equal(3, fro.Parent.GetRelevantArea().EconomicalZoneID);
        Assert.Null(new AreaPort(1, "PTLIS", "Lisboa", null).GetRelevantArea());
        Assert.Equal("Effort zone", new AreaEffortZone().AreaTypeAsString);
    }
}

public class EventStateTests
{
    [Fact]
    public void SnoozedEventWakesAndTimesOut()
    {
        var ev = new WarningEvent("w");
        // Snooze returns true only when it takes effect. A second call on an event that is already
        // snoozed returns false.
        Assert.True(ev.Snooze(TimeSpan.Zero));
        Assert.False(ev.Snooze(TimeSpan.Zero));
        // With a zero snooze, the 20 ms sleep puts the wake time in the past, so the next update
        // reactivates the event.
        Thread.Sleep(20);
        ev.UpdateEventState(null);
        Assert.Equal(EventState.Active, ev.EventState);

        // An event created six minutes ago is expected to have passed its timeout, and the update
        // dismisses it. Dismiss then returns false because the event has already ended.
        ev.CreatedDate = DateTime.Now.AddMinutes(-6);
        ev.UpdateEventState(null);
        Assert.Equal(EventState.Dismissed, ev.EventState);
        Assert.False(ev.Dismiss());
        Assert.Equal("Dismissed", ev.EventStateString);
    }

    [Fact]
    public void OperationEventFollowsItsOperation()
    {
        var op = new DepartureOperation { OperationData = new DepartureReport(), StateEnum = StockOperationStateEnum.InProcess };
        var ev = new OperationEvent(op);
        // An in-process operation gives the started-timeout state. Dismissing it leaves the event
        // Pending rather than ended.
        Assert.Equal(OpState.ActiveOpStartedTimeout, ev.OpEventState);
        Assert.True(ev.Dismiss());
        Assert.Equal(EventState.Pending, ev.EventState);

        // Finishing the operation reactivates the event on the next update.
        op.StateEnum = StockOperationStateEnum.Finished;
        ev.UpdateEventState(null);
        Assert.Equal(OpState.ActiveOpFinishedTimeout, ev.OpEventState);
        Assert.Equal(EventState.Active, ev.EventState);

        // A Data report for the operation moves it to the report-sent state, where Dismiss fully
        // dismisses it.
        op.Reports = new List<ReportDBData> { new ReportDBData { Report = op.OperationData, DataTypeEnum = ReportDataTypeEnum.Data } };
        ev.UpdateEventState(null);
        Assert.Equal(OpState.ActiveReportSentTimeout, ev.OpEventState);
        Assert.True(ev.Dismiss());
        Assert.Equal(EventState.Dismissed, ev.EventState);

        op.StateEnum = StockOperationStateEnum.Deleted;
        Assert.Equal(OpState.ActiveOpDeletedTimeout, new OperationEvent(op).OpEventState);
    }

    [Fact]
    public void DroppedConnectionAndDeletedOperationEventsEnd()
    {
        var dropped = new ConnectionDroppedEvent();
        // Dismiss returns false here, yet the state still becomes Dismissed.
        Assert.False(dropped.Dismiss());
        Assert.Equal(EventState.Dismissed, dropped.EventState);

        var op = new DepartureOperation { OperationData = new DepartureReport(), StateEnum = StockOperationStateEnum.Deleted };
        // A zero TimeOut plus the sleep makes the deleted-operation event expire on its first
        // update.
        var ev = new OperationEvent(op) { TimeOut = TimeSpan.Zero };
        Thread.Sleep(20);
        ev.UpdateEventState(null);
        Assert.Equal(EventState.Dismissed, ev.EventState);
    }

    [Fact]
    public void ASentChatThatNeverLeftShowsAsFailed()
    {
        var chat = new ChatTextMessage { Direction = ChatMessageDirectionEnum.Sent, DeliveryStateEnum = ChatMessageDeliveryStateEnum.TransmitionErros };
        Assert.StartsWith("Falhou", chat.DeliveryStateAsString);
    }

    [Fact]
    public void RecurringUserEventMovesToItsNextOccurrence()
    {
        DateTime t = DateTime.Now.AddSeconds(-2);
        // The trigger is truncated to whole seconds and set one day back, so today's occurrence
        // fell 2 s ago. A last dismissal at the old trigger makes that occurrence due, which gives
        // Active. After Dismiss, the event waits for tomorrow and shows Pending.
        var daily = new UserEvent { Recurrence = true, RecType = UserEvent.RecurrenceType.EveryDay,
            TriggerDate = new DateTime(t.Year, t.Month, t.Day, t.Hour, t.Minute, t.Second).AddDays(-1) };
        daily.LastDismissDate = daily.TriggerDate;
        daily.UpdateEventState(null);
        Assert.Equal(EventState.Active, daily.EventState);
        Assert.True(daily.Dismiss());
        daily.UpdateEventState(null);
        Assert.Equal(EventState.Pending, daily.EventState);

        // RecDay 31 is kept across short months. A dismissal at the end of a 30-day month or of
        // February leads to the 31st of the next month, at the trigger's 08:00.
        var monthly = new UserEvent { Recurrence = true, RecType = UserEvent.RecurrenceType.EveryMonth, RecDay = 31,
            TriggerDate = new DateTime(2025, 1, 31, 8, 0, 0), LastDismissDate = new DateTime(2025, 4, 30, 9, 0, 0) };
        Assert.Equal(new DateTime(2025, 5, 31, 8, 0, 0), monthly.NextTriggerDate);
        monthly.LastDismissDate = new DateTime(2025, 2, 28, 9, 0, 0);
        Assert.Equal(new DateTime(2025, 3, 31, 8, 0, 0), monthly.NextTriggerDate);

        // A yearly 29 February trigger falls on the 28th in a non-leap year and keeps the time of
        // day.
        var yearly = new UserEvent { Recurrence = true, RecType = UserEvent.RecurrenceType.EveryYear, RecMonth = 2, RecDay = 29,
            TriggerDate = new DateTime(2024, 2, 29, 8, 0, 0), LastDismissDate = new DateTime(2025, 3, 1) };
        Assert.Equal(new DateTime(2026, 2, 28, 8, 0, 0), yearly.NextTriggerDate);
        Assert.StartsWith("Todos os anos em 29 ", yearly.RecurrenceDetails);
    }
}
