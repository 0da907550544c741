/*
 * Shows the event manager's events in a grid, colours each row by priority and event type, and
 * makes newly added rows blink for a set time. StartEventsManager binds the grid to the manager's
 * active list and subscribes to its events. Alarm events show the panel. Warning and infraction
 * events open a separate form, and two hashtables kept in step map each event to its form and
 * back. When an event leaves the active list its form is closed. A 500 ms timer drives the
 * blinking and re-applies row styles. The context menu snoozes or dismisses the selected rows, and
 * double-clicking the top bar collapses the panel to its bar.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Windows.Forms;

using BELNETEC.LORVORIX.Business;
using BELNETEC.LORVORIX.Model;
using BELNETEC.LORVORIX.Model.Events;
using BELNETEC.LORVORIX.Operations;
using BELNETEC.LORVORIX.Properties;

using BELNETEC.Utilities;

namespace BELNETEC.LORVORIX.Events
{
    public partial class ActiveEventsControl : UserControl
    {
        /// <summary>
        /// Number of seconds a new row blinks. The attribute only informs the designer; the
        /// constructor sets the actual starting value.
        /// </summary>
        [DefaultValue(15)]
        public int BlinkTimeSec { get; set; }

        /// <summary>
        /// Manager passed to StartEventsManager; ActiveEvents_ListChanged checks form pairs against
        /// its ActiveEvents list.
        /// </summary>
        EventsManager evManager;

        /// <summary>
        /// Blink colours chosen by event priority in timerBlinkingRows_Tick. Low and Normal
        /// priority, and rows with no bound event, use the normal colour.
        /// </summary>
        Color blinkHighPriority = Color.Coral;
        Color blinkAboveNormalPriority = Color.Khaki;
        Color blinkNormalPriority = Color.PaleGreen;
        /// <summary>
        /// Rows that are still blinking. Entries are added by StartBlinkRow, dropped by the timer
        /// when their count runs out, and all cleared on a binding reset.
        /// </summary>
        List<BlinkRow> blinkingRows;

        #region Form Flash
        /// <summary>
        /// Flashes the specified window. It does not change the active window state.
        /// </summary>
        /// <param name="hWnd">A handle to the window to be flashed. The window can be either opened or minimized.</param>
        /// <param name="bInvert">If true, the window is flashed from its current state (active or inactive) to the opposite state. If false, the window is returned to its original state (active or inactive).</param>
        /// <returns>The return value specifies the window's state before the call to the FlashWindow function. If the window caption was drawn as active before the call, the return value is nonzero. Otherwise, the return value is zero.</returns>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        [return: MarshalAs(UnmanagedType.Bool)]
        static extern bool FlashWindow(IntPtr hWnd, bool bInvert);
        #endregion // End Flash

        #region Form Auxiliary Methods

        /// <summary>
        /// Blink state of one grid row, kept between timer ticks.
        /// </summary>
        private class BlinkRow
        {
            /// <summary>
            /// Remaining timer ticks. Each tick switches the colour once, so an even count ends on
            /// the colour the row started with.
            /// </summary>
            public int countDown;
            /// <summary>
            /// True while the row shows the blink colour, false while it shows its original
            /// background.
            /// </summary>
            public bool isHighLight;
            public DataGridViewRow row;
            /// <summary>
            /// Row background before blinking began, restored when the count runs out or all blinks
            /// are cleared.
            /// </summary>
            public Color initBackColor;
        }

        #endregion

        #region Ctors

        #endregion

        #region Public

        /// <summary>
        /// Builds the control hidden and not collapsed. It stays hidden until an alarm event or a
        /// caller shows it.
        /// </summary>
        public ActiveEventsControl()
        {
            InitializeComponent();

            // Matches the DefaultValue attribute, because that attribute does not set the property
            // at run time.
            BlinkTimeSec = 15;
            blinkingRows = new List<BlinkRow>();

            // Maximize inside Show does nothing here because isMinimize is still false by default.
            Show(false);

            isMinimize = false;

            this.tempForm = new System.Windows.Forms.Form();
            this.tempForm.Visible = false;
        }



        /// <summary>
        /// Sets visibility and always restores a collapsed panel to full size, so a panel reopened
        /// after collapsing is never left showing just its bar. Clearing the selection keeps the
        /// first row from appearing selected.
        /// </summary>
        public void Show(bool show)
        {
            this.Visible = show;
            if (show)
            {
                this.Focus();
            }
            this.Maximize();
            dataGridViewActiveEvents.ClearSelection();
        }

        /// <summary>
        /// Must be called once before events are shown. Each call subscribes the handlers again, so
        /// a second call would run every handler twice per event.
        /// </summary>
        public void StartEventsManager(BELNETEC.LORVORIX.Business.EventsManager evManager)
        {
            this.evManager = evManager;
            // Grid rows come from the manager's live ActiveEvents list, so additions and removals
            // there raise RowsAdded and RowsRemoved on the grid.
            bindingSourceActiveEvents.DataSource = evManager.ActiveEvents;
            evManager.ActiveEvent += this.EventsManager_AlarmEvent;
            evManager.WarningEvent += this.EventsManager_WarningEvent;
            evManager.InfractionEvent += this.EventsManager_InfractionEvent;
            // Lets open warning and infraction forms be closed when their event is removed from
            // the active list.
            evManager.ActiveEvents.ListChanged += new ListChangedEventHandler(ActiveEvents_ListChanged);
            EventsManager.Instance.Start();
        }
        #endregion

        #region Private methods
        /// <summary>
        /// Inserts a in a list of Event-EventForm for later processing
        /// </summary>
        /// <param name="ev">Event window</param>
        /// <param name="form">The form showned</param>
        private void AddEventAndWarningFormPair(Event ev, Form form)
        {
            // Both maps must take the pair together, so duplicates are rejected before either Add
            // runs. Otherwise one map could hold an entry the other lacks.
            if (ev == null) throw new ArgumentNullException("ev");
            if (form == null) throw new ArgumentNullException("form");

            if (eventsAndWarningForms.Contains(ev)) throw new ArgumentException("This pair (Event and Warning Form) already exists in HashTables.");
            if (warningFormsAndEvents.Contains(form)) throw new ArgumentException("This pair (Event and Warning Form) already exists in HashTables.");

            // The maps must stay mirror images: every event key here has its form as a key in
            // warningFormsAndEvents, pointing back to the same event.
            eventsAndWarningForms.Add(ev, form);

            warningFormsAndEvents.Add(form, ev);
        }

        /// <summary>
        /// Removes a Event-EventForm pair from the list
        /// </summary>
        /// <param name="form"></param>
        private void RemoveEventAndWarningFormPair(Form form)
        {
            if (form == null) throw new ArgumentNullException("form");

            // A form with no pair, for example one already removed by ActiveEvents_ListChanged
            // before its Closed event fired, is ignored.
            if (warningFormsAndEvents.Contains(form))
            {
                Event e = (Event)(warningFormsAndEvents[form]);
                eventsAndWarningForms.Remove(e);
                warningFormsAndEvents.Remove(form);
            }
        }

        /// <summary>
        /// Same as the form overload, but looks the pair up from the event side.
        /// </summary>
        private void RemoveEventAndWarningFormPair(Event ev)
        {
            if (ev == null) throw new ArgumentNullException("ev");
            if (eventsAndWarningForms.Contains(ev))
            {
                Form f = (Form)eventsAndWarningForms[ev];
                eventsAndWarningForms.Remove(ev);
                warningFormsAndEvents.Remove(f);
            }
        }

        /// <summary>
        /// Returns null when the form has no recorded event.
        /// </summary>
        private Event GetEventFromWarningForm(Form form)
        {
            if (form == null) throw new ArgumentNullException("form");

            if (warningFormsAndEvents.Contains(form))
            {
                return (Event)warningFormsAndEvents[form];
            }
            return null;
        }

        /// <summary>
        /// Returns null when the event has no form open.
        /// </summary>
        private Form GetWarningFormEvent(Event ev)
        {
            if (ev == null) throw new ArgumentNullException("ev");

            if (eventsAndWarningForms.Contains(ev))
            {
                return (Form)eventsAndWarningForms[ev];
            }
            return null;
        }

        /// <summary>
        /// Snoozes the selected events on the dataGridView.
        /// </summary>
        private void SnoozeSelectedEvents(TimeSpan time)
        {
            // Applies the snooze to every selected row. An exception ends the loop, so rows after
            // the failing one are left unchanged, and the error is passed to the main form's
            // handler.
            try
            {
                DataGridViewSelectedRowCollection selectedRows = dataGridViewActiveEvents.SelectedRows;

                foreach (DataGridViewRow row in selectedRows)
                {
                    // Rows with no bound object, which DataBoundItem reports as null, are skipped.
                    Event ev = (Event)row.DataBoundItem;

                    if (ev != null)
                    {
                        ev.Snooze(time);
                    }
                }
            }
            catch (Exception exc)
            {
                MainForm.HandleException(Resources.ErrorSnoozingEvent, exc);
            }
        }

        /// <summary>
        /// Dismisses every selected event. It handles errors the same way as SnoozeSelectedEvents,
        /// so one failure stops the rest.
        /// </summary>
        private void DismissSelectedEvents()
        {
            try
            {
                DataGridViewSelectedRowCollection selectedRows = dataGridViewActiveEvents.SelectedRows;

                foreach (DataGridViewRow row in selectedRows)
                {
                    Event ev = (Event)row.DataBoundItem;

                    if (ev != null)
                    {
                        ev.Dismiss();
                    }
                }
            }
            catch (Exception exc)
            {
                MainForm.HandleException(Resources.ErrorDismissingEvent, exc);
            }
        }

        /// <summary>
        /// Re-applies priority and type styling to every row. The blink timer calls it on every
        /// tick.
        /// </summary>
        private void UpdateRowsStyle()
        {
            if (dataGridViewActiveEvents == null || dataGridViewActiveEvents.Rows == null) return;
            // objRow is the DataGridViewRow Object
            foreach (DataGridViewRow objRow in dataGridViewActiveEvents.Rows)
            {
                UpdateRowStyle(objRow);
            }
        }

        /// <summary>
        /// Sets the row text colour from the event's priority and gives only the EventTypeString
        /// cell a background and text colour for the event type. Rows with no bound event are left
        /// as they are.
        /// </summary>
        private void UpdateRowStyle(DataGridViewRow row)
        {
            if (row.DataBoundItem == null) return;
            Event ev = (Event)row.DataBoundItem;
            DataGridViewCellStyle cellStyle = new DataGridViewCellStyle();

            // A priority not listed keeps whatever text colour the row already had.
            switch (ev.Priority)
            {
                case EventPriority.Low: { row.DefaultCellStyle.ForeColor = Color.DarkGreen; } break;
                case EventPriority.Normal: { row.DefaultCellStyle.ForeColor = dataGridViewActiveEvents.ForeColor; } break;
                case EventPriority.AboveNormal: { row.DefaultCellStyle.ForeColor = Color.Sienna; } break;
                case EventPriority.High: { row.DefaultCellStyle.ForeColor = Color.DarkRed; } break;
                default: break;
            }

            // Selected rows keep their priority text colour. Only the grid-wide LightSteelBlue
            // selection background marks them.
            row.DefaultCellStyle.SelectionForeColor = row.DefaultCellStyle.ForeColor;

            // For example, an Infraction event's type cell gets LightCoral on DarkRed, while the
            // rest of the row follows the priority colour.
            switch (ev.EventType)
            {
                case EventType.Navigation:
                    {
                        cellStyle.BackColor = Color.LightBlue;
                        cellStyle.ForeColor = Color.DarkBlue;
                    } break;
                case EventType.User:
                    {
                        cellStyle.BackColor = Color.LightGreen;
                        cellStyle.ForeColor = Color.DarkGreen;
                    } break;
                case EventType.ConnectionDropped:
                    {
                        cellStyle.BackColor = Color.WhiteSmoke;
                        cellStyle.ForeColor = Color.DimGray;
                    } break;
                case EventType.Infraction:
                    {
                        cellStyle.BackColor = Color.LightCoral;
                        cellStyle.ForeColor = Color.DarkRed;
                    } break;
                case EventType.ReportNotConfirmed:
                case EventType.GeofenceArea:
                    {
                        cellStyle.BackColor = Color.LightYellow;
                        cellStyle.ForeColor = Color.Chocolate;
                    } break;
                case EventType.Operation:
                    {
                        cellStyle.BackColor = Color.LightPink;
                        cellStyle.ForeColor = Color.Indigo;
                    } break;
                case EventType.NewDBUpdate:
                    {
                        cellStyle.BackColor = Color.LightCyan;
                        cellStyle.ForeColor = Color.DarkCyan;
                    } break;
                case EventType.Warning:
                    {
                        cellStyle.BackColor = Color.PeachPuff;
                        cellStyle.ForeColor = Color.DarkOrange;
                    } break;
                case EventType.PeriodicCatch:
                    {
                        cellStyle.BackColor = Color.PaleTurquoise;
                        cellStyle.ForeColor = Color.DarkSlateGray;
                    } break;
                case EventType.NoDefinedYet:
                    {
                        cellStyle.BackColor = Color.LightGray;
                        cellStyle.ForeColor = Color.Black;
                    } break;
                // A type not listed leaves cellStyle empty, so the cell falls back to the row and
                // grid styles.
                default: break;
            }
            // Copying the normal colours into the selection colours keeps the type cell looking
            // the same when its row is selected.
            cellStyle.SelectionBackColor = cellStyle.BackColor;
            cellStyle.SelectionForeColor = cellStyle.ForeColor;

            // The cell is looked up by the column's Name, so renaming that column also changes
            // this lookup.
            row.Cells[EventTypeString.Name].Style = cellStyle;
        }

        /// <summary>
        /// Queues the row for blinking with its current background saved for later restoration.
        /// </summary>
        private void StartBlinkRow(DataGridViewRow row)
        {
            BlinkRow blinkRow = new BlinkRow();
            // Converts seconds to ticks. With BlinkTimeSec 15 and a 500 ms interval: 15 * (1000 /
            // 500) = 30 ticks, about 15 seconds. Integer division gives 0 for intervals above 1000
            // ms, and the row then stops after one tick.
            blinkRow.countDown = this.BlinkTimeSec * (1000 / this.timerBlinkingRows.Interval);
            blinkRow.row = row;
            blinkRow.isHighLight = false;
            blinkRow.initBackColor = row.DefaultCellStyle.BackColor;
            blinkingRows.Add(blinkRow);
        }

        /// <summary>
        /// Puts every blinking row back to its saved background before emptying the list, so no row
        /// is left in the blink colour.
        /// </summary>
        private void ClearAllBlinkRows()
        {
            foreach (BlinkRow blinkRow in blinkingRows)
            {
                blinkRow.row.DefaultCellStyle.BackColor = blinkRow.initBackColor;
            }
            blinkingRows.Clear();
        }

        bool isMinimize;
        Size initControlSize;
        Point initControlPos;
        /// <summary>
        /// Switches between full size and a collapsed state the size of the top bar. Top moves by
        /// the same amount each way, so the bar stays where the bottom of the full panel was. For
        /// example, with a height of 300 and a bar of 30, collapsing moves Top down 270 and
        /// restoring moves it up 270.
        /// </summary>
        void MinimizeMaximize()
        {
            // Selection is cleared first so no selected row stays highlighted while collapsed.
            this.dataGridViewActiveEvents.ClearSelection(); // make sure that does not have selections.

            this.isMinimize = !this.isMinimize;

            if (isMinimize)
            {
                // initControlSize is captured in ActiveEventsControl_Load; before that it is an
                // empty size.
                this.Size = topBar.Size;

                this.Top += initControlSize.Height - topBar.Height;
            }
            else
            {
                this.Size = initControlSize;

                this.Top -= initControlSize.Height - topBar.Height;
            }
        }


        // to prevent warning grow
        private const int maxWarningFormsOpened = 10;

        private Form tempForm;

        /// <summary>
        /// Restores full size only when collapsed. It undoes the same Top shift MinimizeMaximize
        /// applied, so calling it twice does nothing the second time.
        /// </summary>
        private void Maximize()
        {
            if (isMinimize)
            {
                isMinimize = false;
                this.Size = initControlSize;

                this.Top -= initControlSize.Height - topBar.Height;
            }
        }


        /// <summary>
        /// Opens an infraction form for the event, owned by the parent form. The pair is recorded
        /// before Show, so a duplicate event throws and its form is never shown.
        /// </summary>
        private void EventsManager_InfractionEvent(object sender, Event activeEvent)
        {
            InfractionEventForm evForm = new InfractionEventForm(this.ParentForm, activeEvent);
            evForm.Closed += WarningOrInfractionForm_Closed;
            // Registered pair lets ActiveEvents_ListChanged close this form once the event leaves
            // the active list.
            AddEventAndWarningFormPair(activeEvent, evForm);
            evForm.Show();

            FlashOwnerAndWindow(evForm);
        }

        /// <summary>
        /// Flashes both the owner window and the new window without changing which one is
        /// active. user32 is Windows' own: under Mono the call throws, and the manager would
        /// raise the event again on every pass.
        /// </summary>
        private void FlashOwnerAndWindow(Form evForm)
        {
            if (Environment.OSVersion.Platform == PlatformID.Win32NT)
            {
                FlashWindow(this.ParentForm.Handle, true);
                FlashWindow(evForm.Handle, true);
            }
        }
        /// <summary>
        /// Same flow as the infraction handler, but stops creating forms once the pair count
        /// exceeds maxWarningFormsOpened. With 11 pairs open the warning is dropped; with 10, one
        /// more form opens.
        /// </summary>
        private void EventsManager_WarningEvent(object sender, Event activeEvent)
        {
            if (warningFormsAndEvents.Count > maxWarningFormsOpened) return;

            WarningEventForm evForm = new WarningEventForm(this.ParentForm, activeEvent);
            evForm.Closed += WarningOrInfractionForm_Closed;
            AddEventAndWarningFormPair(activeEvent, evForm);
            evForm.Show();

            FlashOwnerAndWindow(evForm);
        }

        /// <summary>
        /// Alarm events only bring the panel into view (restoring it if collapsed); their rows
        /// arrive through the binding.
        /// </summary>
        private void EventsManager_AlarmEvent(object sender, Event alarmEvent)
        {
            Show(true);
        }

        /// <summary>
        /// Only deletions matter: any form whose event is no longer in the active list is closed.
        /// Forms are first gathered into a separate list, because changing the hashtable while
        /// enumerating its Keys would break the enumeration.
        /// </summary>
        private void ActiveEvents_ListChanged(object sender, ListChangedEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.ItemDeleted)
            {
                List<Form> aux = new List<Form>();
                foreach (Form f in warningFormsAndEvents.Keys)
                {
                    Event ev = GetEventFromWarningForm(f);
                    if (!evManager.ActiveEvents.Contains(ev)) aux.Add(f);
                }
                foreach (Form f in aux)
                {
                    // The pair is removed before Close, so the Closed handler that Close raises
                    // finds nothing left to remove.
                    RemoveEventAndWarningFormPair(f);
                    f.Close();
                }
            }
        }

        // Auxiliar Form hastable
        Hashtable eventsAndWarningForms = new Hashtable();
        /// <summary>
        /// Reverse map from form to event. It is also the one counted against
        /// maxWarningFormsOpened.
        /// </summary>
        Hashtable warningFormsAndEvents = new Hashtable();

        /// <summary>
        /// Keeps the maps in step when the user closes a warning or infraction form directly.
        /// </summary>
        private void WarningOrInfractionForm_Closed(object sender, EventArgs e)
        {
            RemoveEventAndWarningFormPair((Form)sender);
        }
        #endregion

        #region Controls methods
        /// <summary>
        /// Form Close
        /// </summary>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            Show(false);
        }

        /// <summary>
        /// The right button was preseed
        /// </summary>
        private void dataGridView1_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Right-click selects the clicked row and opens the snooze/dismiss menu at the
            // pointer.
            if (e.Button == System.Windows.Forms.MouseButtons.Right)
            {
                // Protect from bad clicks
                if (e.RowIndex < 0 || e.RowIndex >= dataGridViewActiveEvents.Rows.Count)
                {
                    return;
                }

                // only get rid of the selection of the rows if has less than two selected
                if (dataGridViewActiveEvents.SelectedRows.Count < 2)
                {
                    // With two or more rows selected, the selection is kept and the clicked row is
                    // added, so a multi-row snooze or dismiss survives the right-click.
                    dataGridViewActiveEvents.ClearSelection();
                }
                dataGridViewActiveEvents.Rows[e.RowIndex].Selected = true;

                Rectangle r = dataGridViewActiveEvents.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, true);
                // e.X and e.Y are relative to the cell, so adding the cell rectangle's corner
                // turns them into grid coordinates for the menu.
                contextMenuStrip1.Show(((DataGridView)sender), r.Left + e.X, r.Top + e.Y);
            }
        }

        private void dispensarToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DismissSelectedEvents();
        }

        private void min5ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SnoozeSelectedEvents(new TimeSpan(0, 5, 0));
        }

        private void min10ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SnoozeSelectedEvents(new TimeSpan(0, 10, 0));
        }

        private void min15ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SnoozeSelectedEvents(new TimeSpan(0, 15, 0));
        }

        private void min30ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SnoozeSelectedEvents(new TimeSpan(0, 30, 0));
        }

        private void min45ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SnoozeSelectedEvents(new TimeSpan(0, 45, 0));
        }

        private void hora1ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SnoozeSelectedEvents(new TimeSpan(1, 0, 0));
        }

        private void dia1ToolStripMenuItem_Click(object sender, EventArgs e)
        {
            SnoozeSelectedEvents(new TimeSpan(24, 0, 0));
        }

        /// <summary>
        /// Checked shows only active events; unchecked shows all events. Both lists are read from
        /// the EventsManager singleton.
        /// </summary>
        private void checkBox1_CheckedChanged(object sender, EventArgs e)
        {
            if (checkBox1.Checked)
            {
                bindingSourceActiveEvents.DataSource = BELNETEC.LORVORIX.Business.EventsManager.Instance.ActiveEvents;
            }
            else
            {
                bindingSourceActiveEvents.DataSource = BELNETEC.LORVORIX.Business.EventsManager.Instance.AllEvents;
            }
            // Passing false says the item type is unchanged. The reset raises DataBindingComplete
            // with Reset, which clears blinking and restyles every row.
            bindingSourceActiveEvents.ResetBindings(false);
            dataGridViewActiveEvents.ClearSelection();
        }

        /// <summary>
        /// New rows restore a collapsed panel, scroll into view, get styled, start blinking, and
        /// trigger one beep per batch.
        /// </summary>
        private void dataGridViewActiveEvents_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            if (this.isMinimize)
                this.Maximize();

            // Stops at the grid's row count as well, in case the reported range runs past the rows
            // that exist.
            for (int i = e.RowIndex; i < e.RowIndex + e.RowCount && i < dataGridViewActiveEvents.Rows.Count; i++)
            {
                DataGridViewRow row = dataGridViewActiveEvents.Rows[i];

                try
                {
                    dataGridViewActiveEvents.SuspendLayout();

                    // Scrolls to the first row of the batch. Setting this property can throw; the
                    // error is logged and the row is still styled and blinks.
                    dataGridViewActiveEvents.FirstDisplayedScrollingRowIndex = e.RowIndex;

                    dataGridViewActiveEvents.ResumeLayout();
                }
                catch (Exception ex)
                {
                    Logger.WriteError(ex);
                }

                UpdateRowStyle(row);
                StartBlinkRow(row);
            }

            // Beep if there are new rows
            System.Media.SystemSounds.Beep.Play();
        }

        /// <summary>
        /// On a reset every row is rebuilt, so pending blinks are dropped and styles are applied
        /// afresh.
        /// </summary>
        private void dataGridViewActiveEvents_DataBindingComplete(object sender, DataGridViewBindingCompleteEventArgs e)
        {
            if (e.ListChangedType == ListChangedType.Reset)
            {
                ClearAllBlinkRows();
                foreach (DataGridViewRow row in dataGridViewActiveEvents.Rows)
                {
                    UpdateRowStyle(row);
                }
            }
        }

        /// <summary>
        /// Each tick switches every queued row between its blink colour and its original
        /// background, and counts it down. At zero the row is dequeued and its original colour
        /// restored.
        /// </summary>
        private void timerBlinkingRows_Tick(object sender, EventArgs e)
        {
            // Runs backwards because entries are removed inside the loop; going forwards would
            // skip the entry after each removal.
            for (int i = blinkingRows.Count - 1; i >= 0; i--)
            {
                BlinkRow blinkRow = blinkingRows[i];

                DataGridViewRow row = blinkRow.row;
                Event ev = (Event)row.DataBoundItem;

                // Normal colour unless the bound event is AboveNormal (Khaki) or High (Coral).
                Color blinkColor = blinkNormalPriority;
                if (ev != null)
                {
                    switch (ev.Priority)
                    {
                        case EventPriority.AboveNormal: { blinkColor = this.blinkAboveNormalPriority; } break;
                        case EventPriority.High: { blinkColor = blinkHighPriority; } break;
                        default: break;
                    }
                }
                else
                {
                    Console.WriteLine();
                }

                if (blinkRow.isHighLight)
                {

                    row.DefaultCellStyle.BackColor = blinkRow.initBackColor;
                }
                else
                {
                    row.DefaultCellStyle.BackColor = blinkColor;
                }

                // With a count of 30, the row alternates 30 times: 15 in the blink colour, then
                // back to its original colour on the last tick.
                blinkRow.isHighLight = !blinkRow.isHighLight;

                // decrement
                blinkRow.countDown--;
                if (blinkRow.countDown <= 0)
                {
                    blinkingRows.Remove(blinkRow);
                    row.DefaultCellStyle.BackColor = blinkRow.initBackColor;
                }
            }
            // Re-applies priority and type styles to every row on each tick, so a change in an
            // event's priority or type shows within one interval.
            UpdateRowsStyle();
        }

        /// <summary>
        /// Wired to both the top bar and its label, so double-clicking either collapses or restores
        /// the panel.
        /// </summary>
        private void gradientPanel1_DoubleClick(object sender, EventArgs e)
        {
            MinimizeMaximize();
        }

        /// <summary>
        /// Records the full size that collapsing and restoring depend on. Designer previews skip
        /// all of this.
        /// </summary>
        private void ActiveEventsControl_Load(object sender, EventArgs e)
        {
            if (FormsUtils.IsInDesingMode(this)) return;
            this.initControlSize = this.Size;
            this.initControlPos = this.Location;

            dataGridViewActiveEvents.ClearSelection();

            // Opens the menu at the screen origin and closes it at once, so it has been displayed
            // before the first right-click.
            contextMenuStrip1.Show(0, 0);
            contextMenuStrip1.Hide();
        }

        private void dataGridViewActiveEvents_Leave(object sender, EventArgs e)
        {
            dataGridViewActiveEvents.ClearSelection();
        }

        /// <summary>
        /// Opens the view matching the type of the first selected row's event. Each cast assumes
        /// the object behind that type is the matching subclass, and types not listed do nothing.
        /// </summary>
        private void dataGridViewActiveEvents_DoubleClick(object sender, EventArgs e)
        {
            // ignore empty selection
            if (dataGridViewActiveEvents.SelectedRows == null || dataGridViewActiveEvents.SelectedRows.Count == 0) return;
            DataGridViewRow row = dataGridViewActiveEvents.SelectedRows[0];

            if (row.DataBoundItem == null) return;

            Event ev = (Event)row.DataBoundItem;
            EventType eventType = ev.EventType;
            switch (eventType)
            {
                case EventType.NoDefinedYet:
                    break;

                case EventType.User:
                    {
                        // Shown modally, so the grid waits until the user closes the edit form.
                        UserEvent userEvent = (UserEvent)ev;
                        AddEditUserEventForm f = new AddEditUserEventForm(userEvent, false);
                        f.ShowDialog();
                    } break;

                case EventType.Operation:
                    {
                        OperationEvent operationEvent = (OperationEvent)ev;
                        // do not open a report if the operation for some strange reason is null
                        if (operationEvent.Operation == null) break;
                        {
                            var frm = new BELNETEC.LORVORIX.PrintReports.ViewAndPrintReportsForm(operationEvent.Operation.OperationData, false, true, false);
                            frm.Show();
                        }
                    } break;

                case EventType.ReportNotConfirmed:
                case EventType.GeofenceArea:
                    {
                        // Opens modally for the trip current at the time of the double-click, not
                        // the event's own trip.
                        var frmRepMan = new BELNETEC.LORVORIX.Reports.ReportsManagementForm(TripManager.CurrentTrip);
                        frmRepMan.ShowDialog();
                    }
                    break;

                case EventType.Navigation:
                    {
                        NavigationEvent navEvent = (NavigationEvent)ev;

                        // Only unreported EntryArea or ExitArea navigation events start an
                        // operation; any other navigation event does nothing.
                        if (navEvent.NavEventType == NavigationEventType.EntryArea && !navEvent.Reported)
                        {
                            OperationsManagementForm.StartCatchOnEntryOperationForEntityDestination(TripManager.CurrentTripID, navEvent.Area);

                        }
                        else if (navEvent.NavEventType == NavigationEventType.ExitArea && !navEvent.Reported)
                        {
                            OperationsManagementForm.StartOperation(StockOperationType.CatchOnExit, TripManager.CurrentTripID, null);
                       }
                    } break;

                // Trip events, like NoDefinedYet, have no action on double-click.
                case EventType.Trip:
                    break;
            }
        }
        #endregion

        private void dataGridViewActiveEvents_Click(object sender, EventArgs e)
        {

        }

        private void dataGridViewActiveEvents_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            // Hides the empty panel only when neither the grid nor the check box has focus, so the
            // panel stays open while the user is working in it. Empty is judged by the bound list:
            // under Mono the grid can still count no rows here while the list holds its first event.
            if (!dataGridViewActiveEvents.Focused && !checkBox1.Focused)
            {
                if (bindingSourceActiveEvents.Count == 0)
                {
                    Show(false);
                }
            }
        }
    }
}
