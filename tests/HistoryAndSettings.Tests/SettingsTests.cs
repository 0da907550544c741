/*
 * Opens the events settings form, reads the resource string table in two cultures and exercises
 * the logger's export, checking in each case what is kept afterwards. The events test runs inside
 * InOwnDataFolder, which points XDG_DATA_HOME at a temporary folder for the length of the call and
 * puts the old value back afterwards. The culture and log tests likewise restore the UI culture
 * and LoggerFolder in finally blocks, so later tests start from the same state.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BELNETEC.LORVORIX;
using BELNETEC.LORVORIX.Business;
using BELNETEC.LORVORIX.Events;
using BELNETEC.LORVORIX.UIControls;
using BELNETEC.Utilities;
using Xunit;

namespace HistoryAndSettings.Tests
{
    /// <summary>The settings forms as MainForm opens them. Run under Xvfb with MONO_IOMAP=all.</summary>
    public class SettingsTests
    {
        static T Find<T>(Form form, string name) where T : Control
        {
            // Searches nested containers; Single throws when the name is missing or repeated.
            return (T)form.Controls.Find(name, true).Single();
        }

        /// <summary>Settings.Save writes the user's config under Mono's local data folder: a folder of the test's own.</summary>
        static void InOwnDataFolder(Action test)
        {
            // The old value may be null; putting null back removes the variable again.
            string old = Environment.GetEnvironmentVariable("XDG_DATA_HOME"), dir = Path.Combine(Path.GetTempPath(), "lorvorix-f2-data-" + Guid.NewGuid().ToString("N"));
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", dir);
            try { test(); }
            finally
            {
                Environment.SetEnvironmentVariable("XDG_DATA_HOME", old);
                // The folder exists only if Save wrote something into it.
                if (Directory.Exists(dir)) Directory.Delete(dir, true);
            }
        }

        [Fact]
        public void EventsSettingsAreHandedToEventsManagerAndKept() => InOwnDataFolder(() =>
        {
            // Suffixes of the checkBoxWarn names, listed in the same order as the config
            // properties compared below.
            string[] boxes = { "EntryArea", "ExitArea", "Infractions", "Operations", "PeriodicCatch", "SendReports", "UserEvents", "TripEvents" };
            bool[] wanted;
            using (var form = new EventsConfigForm()) // configuraçõesToolStripMenuItem_Click
            {
                form.Show();
                // Each wanted value is the opposite of what the form shows, so every box really
                // changes whatever the stored starting state was.
                wanted = boxes.Select(b => !Find<CheckBox>(form, "checkBoxWarn" + b).Checked).ToArray();
                for (int i = 0; i < boxes.Length; i++)
                    Find<CheckBox>(form, "checkBoxWarn" + boxes[i]).Checked = wanted[i];
                Find<NumericUpDown>(form, "numericUpDownNotFinished").Value = 90;
                // The boxes count minutes: 90 becomes 90 minutes and 1440 becomes one day, as the
                // TimeSpan assertions below check.
                Find<NumericUpDown>(form, "numericUpDownNotReported").Value = 1440;
                Find<Button>(form, "buttonOK").PerformClick();
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }

            EventsConfig config = EventsManager.Instance.EventsConfig;
            // The OK click has already handed these values to the manager's config.
            Assert.Equal(wanted, new[] { config.WarnEntryArea, config.WarnExitArea, config.WarnInfractions, config.WarnOperations,
                config.WarnPeriodicCatch, config.WarnSendReports, config.WarnUserEvents, config.WarnTripEvents });
            Assert.Equal(TimeSpan.FromMinutes(90), config.OperationEventNotFinishTimeOut);
            Assert.Equal(TimeSpan.FromDays(1), config.OperationEventNotReportedTimeOut);
            // A second form, not shown, reads back what the first one saved.
            using (var again = new EventsConfigForm()) // the settings are kept for the next opening
            {
                Assert.Equal(wanted, boxes.Select(b => Find<CheckBox>(again, "checkBoxWarn" + b).Checked));
                Assert.Equal(90, Find<NumericUpDown>(again, "numericUpDownNotFinished").Value);
            }
        });

        /// <summary>The string table in the culture that MainForm takes from the Language setting: pt-PT, then back to en-GB.</summary>
        [Fact]
        public void MessagesComeFromThePortugueseStringTableInPortuguese()
        {
            // The generated resources class and its properties are not public, so the string is
            // reached by reflection from this assembly.
            PropertyInfo question = typeof(MainForm).Assembly.GetType("BELNETEC.LORVORIX.Properties.Resources").GetProperty("QuestionExitApp", BindingFlags.Static | BindingFlags.NonPublic);
            CultureInfo old = Thread.CurrentThread.CurrentUICulture;
            try
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(MultLangSelectControl.Portuguese);
                // Each read of the property looks the string up in the current UI culture, so the
                // same property gives both texts.
                Assert.Equal("Pretende mesmo fechar a aplicação?", question.GetValue(null));
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(MultLangSelectControl.English);
                Assert.Equal("Do you really wish to close the application?", question.GetValue(null));
            }
            finally
            {
                // Restored even if an assertion fails, so other tests run in the culture they
                // started with.
                Thread.CurrentThread.CurrentUICulture = old;
            }
        }

        /// <summary>exportLoggerMenuItem_Click's steps once its file dialog is answered: no log, nothing to export; then the log is copied out.</summary>
        [Fact]
        public void ExportLogCopiesTheLogOnceItHoldsAnEntry()
        {
            string dir = Path.Combine(Path.GetTempPath(), "lorvorix-f2-log-" + Guid.NewGuid().ToString("N"));
            // A new folder means no log exists when the test begins.
            Logger.LoggerFolder = dir;
            try
            {
                Assert.False(Logger.LogFileExists()); // MainForm says the log has no data

                Logger.WriteError("net winch stalled", new InvalidOperationException("winch"));
                Assert.True(Logger.LogFileExists());
                string target = Path.Combine(dir, "export", Logger.LOG_FILE_NAME);
                // Export into a folder that does not exist returns false rather than throwing.
                Assert.False(Logger.ExportLogFile(target)); // no such folder: MainForm shows its export error
                // Once the target folder exists, the same call succeeds and the file holds the
                // written error.
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                Assert.True(Logger.ExportLogFile(target));
                Assert.Contains("net winch stalled", File.ReadAllText(target));
            }
            finally
            {
                // Reset and removed even when an assertion fails.
                Logger.LoggerFolder = null;
                Directory.Delete(dir, true);
            }
        }
    }
}
