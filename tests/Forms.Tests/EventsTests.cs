using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using BELNETEC.LORVORIX.Business;
using BELNETEC.LORVORIX.Events;
using BELNETEC.LORVORIX.Model;
using BELNETEC.LORVORIX.Model.Events;
using BELNETEC.Mobile.GIS;
using Xunit;

namespace Forms.Tests
{
    /// <summary>
    /// The Active events panel, joined to EventsManager as MainForm joins them. The manager is started once per process,
    /// so its one test lives here, apart from HistoryAndSettings.Tests' own start of it. Run under Xvfb with MONO_IOMAP=all.
    /// </summary>
    public class EventsTests : TemplateDatabaseTests
    {
        [Fact]
        public void TheFirstActiveEventOpensThePanelTheGridListsEventsOfEveryKindAndAClosedWarningStaysClosed()
        {
            UserManager.SetTempUser(new User { UserName = "Skipper", LoginName = "skipper", Type = UserType.Administrator });
            using (var main = new Form { ClientSize = new Size(900, 400) })
            {
                var panel = new ActiveEventsControl { Dock = DockStyle.Fill };
                main.Controls.Add(panel);
                main.Show();
                EventsManager.Instance.EventsConfig.WarnUserEvents = true;
                EventsManager.Instance.Initialize(new InterfaceGISControl(), main);
                panel.StartEventsManager(EventsManager.Instance);
                Assert.False(panel.Visible);

                EventsManager.Instance.AddNewUserEvent(new UserEvent { Description = "Call the port", TriggerDate = DateTime.Now.AddMinutes(-1) });
                WaitUntil(() => EventsManager.Instance.ActiveEvents.Count == 1);
                Assert.True(panel.Visible);

                EventsManager.Instance.RaiseWarningEvent("Low fuel");
                WaitUntil(() => EventsManager.Instance.ActiveEvents.Count == 2);
                // Shown again as the list of all events, bound anew while it holds both kinds.
                var grid = (DataGridView)panel.Controls.Find("dataGridViewActiveEvents", true).Single();
                ((CheckBox)panel.Controls.Find("checkBox1", true).Single()).Checked = false;
                ((CheckBox)panel.Controls.Find("checkBox1", true).Single()).Checked = true;
                using (var bitmap = new Bitmap(grid.Width, grid.Height))
                    grid.DrawToBitmap(bitmap, new Rectangle(Point.Empty, grid.Size));
                Assert.Equal(new[] { "Low fuel", "Call the port" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["descriptionDataGridViewTextBoxColumn"].FormattedValue));
                Assert.Equal(new[] { "Warning", "User" }, grid.Rows.Cast<DataGridViewRow>().Select(r => r.Cells["EventTypeString"].FormattedValue));

                // The warning's pop-up closes for good: the manager does not raise it again on its next pass.
                var popUp = Application.OpenForms.OfType<WarningEventForm>().Single(f => f.Event.Description == "Low fuel");
                ((Button)popUp.Controls.Find("buttonClose", true).Single()).PerformClick();
                DateTime nextPass = DateTime.Now.AddSeconds(6);
                WaitUntil(() => DateTime.Now > nextPass);
                Assert.DoesNotContain(Application.OpenForms.OfType<WarningEventForm>(), f => f.Event.Description == "Low fuel");
                EventsManager.Instance.Close();
            }
        }

        /// <summary>
        /// Pumps messages until done; the manager checks its events every 5 seconds.
        /// </summary>
        static void WaitUntil(Func<bool> done)
        {
            for (DateTime end = DateTime.Now.AddSeconds(20); !done() && DateTime.Now < end; System.Threading.Thread.Sleep(20))
                Application.DoEvents();
            Assert.True(done());
        }
    }
}
