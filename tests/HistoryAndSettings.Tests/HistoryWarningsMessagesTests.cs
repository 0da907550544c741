/*
 * Drives the audit search, user event, activity-without-fishing and outbox forms through their
 * named controls, each test on its own database folder made in the constructor and deleted in
 * Dispose. The constructor also stores one administrator user, which the audit rows and the
 * user-event test both refer to. Controls are reached by designer name through Find, so a renamed
 * control makes the test throw instead of passing unchecked. The handler and outbox message that
 * tests add to shared singletons are removed in finally blocks, so later tests do not see them.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using BELNETEC.LORVORIX;
using BELNETEC.LORVORIX.Business;
using BELNETEC.LORVORIX.Communications;
using BELNETEC.LORVORIX.DataAccess.DataMappers;
using BELNETEC.LORVORIX.Events;
using BELNETEC.LORVORIX.Model;
using BELNETEC.LORVORIX.Model.Events;
using BELNETEC.LORVORIX.Model.Messages;
using BELNETEC.Mobile.GIS;
using Xunit;

namespace HistoryAndSettings.Tests
{
    /// <summary>
    /// The forms of history, warnings and messages, on working copies of the template databases (DataBase/*.mdb).
    /// Run under Xvfb with MONO_IOMAP=all.
    /// </summary>
    public class HistoryWarningsMessagesTests : IDisposable
    {
        static readonly string Templates = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "DataBase");
        /// <summary>
        /// The Guid in the name gives each test instance its own folder, so two tests never open
        /// the same database files.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), "lorvorix-f2-" + Guid.NewGuid().ToString("N"));
        readonly User user = new User { UserName = "Skipper", LoginName = "skipper", PasswordEncrypted = "x", Type = UserType.Administrator };

        public HistoryWarningsMessagesTests()
        {
            bool readOnly, recover;
            // The two out values are taken only because the call requires them; no test checks
            // them.
            DataAccessManager.CreateDataAccess(Templates, folder, false, "AB 1", out readOnly, out recover);
            // Stored before any audit row is written, since Audit attaches this same instance to
            // every row.
            UserMapper.Instance.Insert(user, null);
        }

        public void Dispose()
        {
            // The check keeps Dispose from throwing when the constructor failed before the folder
            // was made.
            if (Directory.Exists(folder))
                Directory.Delete(folder, true);
        }

        static T Find<T>(Form form, string name) where T : Control
        {
            // Passing true searches nested containers too; Single throws when the name matches no
            // control or more than one.
            return (T)form.Controls.Find(name, true).Single();
        }

        void Audit(DateTime date, string description)
        {
            // Every row shares the code and user, so only Date and Description differ between
            // rows; the description is what the search assertion reads back.
            AuditOperationMapper.Instance.Insert(new AuditOperation { Date = date, User = user, Code = AuditOperationCode.Trip_Start, Description = description }, null);
        }

        [Fact]
        public void AuditSearchReturnsTheOperationsOfTheDaysGivenAndNoneOutside()
        {
            DateTime today = DateTime.Today;
            // Rows sit one minute either side of the start of the first day, at 23:00 on the last
            // day and after midnight today; with a start of five days back and an end of
            // yesterday, only the middle three fall inside.
            Audit(today.AddDays(-5).AddMinutes(-1), "before");
            Audit(today.AddDays(-5).AddMinutes(1), "first day");
            Audit(today.AddDays(-3), "inside");
            Audit(today.AddDays(-1).AddHours(23), "last day");
            Audit(today.AddMinutes(30), "after");

            using (var form = new AuditOperationSearchForm())
            {
                form.Show();
                Find<DateTimePicker>(form, "dateTimePickerStart").Value = today.AddDays(-5);
                Find<DateTimePicker>(form, "dateTimePickerEnd").Value = today.AddDays(-1);
                Find<Button>(form, "buttonSearch").PerformClick();

                // Assert.Equal compares sequences in order, so the results must also come back
                // oldest first.
                Assert.Equal(new[] { "first day", "inside", "last day" }, form.Operations.Select(o => o.Description));
                Assert.Equal(3, Find<ListView>(form, "listViewOperations").Items.Count);
                // The second column shows UserName, not LoginName.
                Assert.Equal("Skipper", Find<ListView>(form, "listViewOperations").Items[0].SubItems[1].Text);
                // Print is enabled once the search has found operations.
                Assert.True(Find<Button>(form, "buttonPrint").Enabled);
            }
        }

        /// <summary>
        /// Fills AddEditUserEventForm as a user would and presses OK.
        /// </summary>
        static UserEvent SaveUserEvent(string description, DateTime due)
        {
            using (var form = new AddEditUserEventForm(new UserEvent(), true))
            {
                form.Show();
                Find<TextBox>(form, "textBoxDescription").Text = description;
                Find<DateTimePicker>(form, "dateTimePickerDate").Value = due.Date;
                // The date goes to one picker and the full value to the time picker, as the form
                // reads the two parts from separate controls.
                Find<DateTimePicker>(form, "dateTimePickerTime").Value = due;
                Find<Button>(form, "buttonOK").PerformClick();
                // OK here means the form accepted its input; the event is then read from the form
                // after the click.
                Assert.Equal(DialogResult.OK, form.DialogResult);
                return form.UserEvent;
            }
        }

        [Fact]
        public void AUserEventSavedFromTheFormIsRaisedWhenDueAndNotBefore()
        {
            UserManager.SetTempUser(user);
            var gis = new InterfaceGISControl();
            // The manager's checks then report on a pool thread, with no message loop needed.
            SynchronizationContext.SetSynchronizationContext(null);
            // Set before Initialize and Start, so that due user events are reported through
            // ActiveEvent.
            EventsManager.Instance.EventsConfig.WarnUserEvents = true;
            EventsManager.Instance.Initialize(gis);
            var raised = new List<Event>();
            // The lock is there because the handler runs on a pool thread while the test thread
            // polls the list.
            ActiveEventHandler onActive = (sender, ev) => { lock (raised) raised.Add(ev); };
            EventsManager.Instance.ActiveEvent += onActive;
            EventsManager.Instance.Start();
            try
            {
                // One event is already a minute overdue and the other two hours off, so a single
                // check of the manager tells them apart.
                UserEvent due = SaveUserEvent("Call the port", DateTime.Now.AddMinutes(-1));
                UserEvent later = SaveUserEvent("Check the nets", DateTime.Now.AddHours(2));

                // Saving through the form alone is enough to put the event in the manager's list
                // and in the database.
                Assert.Contains(due, EventsManager.Instance.UserEvents);
                Assert.Equal(new[] { "Call the port", "Check the nets" },
                    UserEventMapper.Instance.LoadAll().Select(e => e.Description).OrderBy(d => d));

                // The manager checks its events every 5 seconds.
                for (int i = 0; i < 150 && !raised.Contains(due); i++)
                    Thread.Sleep(100);
                // The loop above waits up to 150 × 100 ms = 15 s, three of the manager's 5 second
                // checks.
                Assert.Contains(due, raised);
                // Being raised also moves the event's state to Active, while the later one stays
                // Pending.
                Assert.Equal(EventState.Active, due.EventState);
                Assert.DoesNotContain(later, raised);
                Assert.Equal(EventState.Pending, later.EventState);
            }
            finally
            {
                // Removing the handler keeps the singleton from calling into this test's list
                // after it ends.
                EventsManager.Instance.ActiveEvent -= onActive;
            }
        }

        [Fact]
        public void EditingAnActivityWithoutFishingShowsItsStoredDate()
        {
            AreasManager.Instance.Initialize();
            // Both managers are set up before the wizard is built; TripManager.Initialize must
            // report success.
            Assert.True(TripManager.Initialize());
            DateTime stored = new DateTime(2024, 5, 6, 7, 8, 0);
            var operation = new ActivityWithoutFishingOperation { OperationData = new BELNETEC.LORVORIX.Protocol.Model.ActivityWithoutFishingReport {
                DateTime = stored, RelevantArea = new BELNETEC.LORVORIX.Protocol.Model.RelevantArea { FROID = 2 },
                VesselActivity = new BELNETEC.LORVORIX.Protocol.Model.VesselActivity { ID = 5 },
                ReportDestinationEntities = new List<BELNETEC.LORVORIX.Protocol.Model.ReportDestinationEntity>() } };
            using (var form = new BELNETEC.LORVORIX.Reports.ActivityWithoutFishingOperationWizardForm(operation))
            {
                form.Show();
                // The picker must show exactly the stored value, hour and minutes included, not
                // the current time.
                Assert.Equal(stored, Find<DateTimePicker>(form, "dtpEntryDate").Value);
            }
        }

        [Fact]
        public void OutboxListsAMessageWithItsDeliveryState()
        {
            // MessageID 41 is what the row lookup matches against the item's Text.
            var msg = new OutboxMessage { MessageID = 41, MsgDesc = "Nº7 - Departure", DateHour = DateTime.UtcNow,
                MsgSentState = OutboxMessage.SentMessageState.CommLogicWaiting };
            CommunicationsManager.Instance.SentMessages.Add(msg);
            try
            {
                using (var form = new OutboxMessagesForm(null))
                {
                    form.Show();
                    // A function rather than a saved item, so each assertion reads the list as it
                    // is at that moment.
                    Func<ListViewItem> row = () => Find<ListView>(form, "listViewMessages").Items.Cast<ListViewItem>().Single(i => i.Text == "41");

                    Assert.Equal("Nº7 - Departure", row().SubItems[2].Text);
                    // Compared with the message's own state string, so the test does not depend on
                    // the display language.
                    Assert.Equal(msg.MsgSentStateAsString, row().SubItems[3].Text);

                    // A change of state reaches the open list.
                    string waiting = msg.MsgSentStateAsString;
                    msg.MsgSentState = OutboxMessage.SentMessageState.CommLogicNotDelivered;
                    // The open list shows the new state without the form being reopened or
                    // refreshed by the test.
                    Assert.NotEqual(waiting, row().SubItems[3].Text);
                    Assert.Equal(msg.MsgSentStateAsString, row().SubItems[3].Text);
                    // A message that was not delivered is drawn in red.
                    Assert.Equal(Color.Red, row().ForeColor);
                }
            }
            finally
            {
                // Removed from the shared list so other tests do not find it.
                CommunicationsManager.Instance.SentMessages.Remove(msg);
            }
        }
    }
}
