/*
 * Shows the saved warning Settings in eight check boxes and two minute counters. OK writes the
 * values back, saves them, and then copies them onto EventsManager.Instance.EventsConfig, so the
 * running manager uses them without a restart. Only OK writes anything, so Cancel leaves both the
 * settings and the live configuration unchanged.
 */
using System;
using System.Windows.Forms;
using BELNETEC.LORVORIX.Business;
using BELNETEC.LORVORIX.Properties;

namespace BELNETEC.LORVORIX.Events
{
    /// <summary>
    /// The warning settings: which kinds of warning are raised (the Warn* settings) and how long
    /// an operation may stay unfinished or unreported before it is warned about. OK saves them
    /// and hands them to EventsManager at once.
    /// </summary>
    public partial class EventsConfigForm : Form
    {
        public EventsConfigForm()
        {
            InitializeComponent();

            Settings s = Settings.Default;
            checkBoxWarnEntryArea.Checked = s.WarnEntryArea;
            checkBoxWarnExitArea.Checked = s.WarnExitArea;
            checkBoxWarnInfractions.Checked = s.WarnInfractions;
            checkBoxWarnOperations.Checked = s.WarnOperations;
            checkBoxWarnPeriodicCatch.Checked = s.WarnPeriodicCatch;
            checkBoxWarnSendReports.Checked = s.WarnSendReports;
            checkBoxWarnUserEvents.Checked = s.WarnUserEvents;
            checkBoxWarnTripEvents.Checked = s.WarnTripEvents;
            // Goes through Minutes because setting Value outside the counter's range would throw.
            numericUpDownNotFinished.Value = Minutes(s.OperationEventNotFinishTimeOut, numericUpDownNotFinished);
            numericUpDownNotReported.Value = Minutes(s.OperationEventNotReportedTimeOut, numericUpDownNotReported);
        }

        /// <summary>
        /// Rounds the timeout to whole minutes and clamps it into the box's range. Math.Round
        /// rounds halves to even, so 30 s gives 0.5, which rounds to 0 and is raised to the Minimum
        /// of 1. A timeout above Maximum is lowered to Maximum.
        /// </summary>
        private static decimal Minutes(TimeSpan time, NumericUpDown box)
        {
            return Math.Max(box.Minimum, Math.Min(box.Maximum, (decimal)Math.Round(time.TotalMinutes)));
        }

        private void buttonOK_Click(object sender, EventArgs e)
        {
            Settings s = Settings.Default;
            s.WarnEntryArea = checkBoxWarnEntryArea.Checked;
            s.WarnExitArea = checkBoxWarnExitArea.Checked;
            s.WarnInfractions = checkBoxWarnInfractions.Checked;
            s.WarnOperations = checkBoxWarnOperations.Checked;
            s.WarnPeriodicCatch = checkBoxWarnPeriodicCatch.Checked;
            s.WarnSendReports = checkBoxWarnSendReports.Checked;
            s.WarnUserEvents = checkBoxWarnUserEvents.Checked;
            s.WarnTripEvents = checkBoxWarnTripEvents.Checked;
            // The saved timeout is always a whole number of minutes within the counter's range.
            s.OperationEventNotFinishTimeOut = TimeSpan.FromMinutes((double)numericUpDownNotFinished.Value);
            s.OperationEventNotReportedTimeOut = TimeSpan.FromMinutes((double)numericUpDownNotReported.Value);
            // Persists first, then applies the values to the running configuration.
            s.Save();

            // Copies from s rather than from the controls, so the live configuration matches
            // exactly what was saved.
            EventsConfig config = EventsManager.Instance.EventsConfig;
            config.WarnEntryArea = s.WarnEntryArea;
            config.WarnExitArea = s.WarnExitArea;
            config.WarnInfractions = s.WarnInfractions;
            config.WarnOperations = s.WarnOperations;
            config.WarnPeriodicCatch = s.WarnPeriodicCatch;
            config.WarnSendReports = s.WarnSendReports;
            config.WarnUserEvents = s.WarnUserEvents;
            config.WarnTripEvents = s.WarnTripEvents;
            config.OperationEventNotFinishTimeOut = s.OperationEventNotFinishTimeOut;
            config.OperationEventNotReportedTimeOut = s.OperationEventNotReportedTimeOut;

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }
    }
}
