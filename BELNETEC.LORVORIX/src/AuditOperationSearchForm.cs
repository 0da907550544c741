/*
 * Builds a search from a day range, a user and an operation code, lists the matching audit
 * operations by date and passes that result to a print form. The constructor fills each combo box
 * in step with a parallel list, so a selected index maps straight to the filter value. A
 * successful search stores the operations and its day range in fields that the print handler reads
 * later. Print is enabled only when the last search returned rows.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using BELNETEC.LORVORIX.Business;
using BELNETEC.LORVORIX.Model;
using BELNETEC.LORVORIX.PrintReports;
using BELNETEC.LORVORIX.Properties;
using BELNETEC.Utilities;

namespace BELNETEC.LORVORIX
{
    /// <summary>
    /// Searches the audit operations between two days (both included), for one operation code and
    /// one user or for all, and prints the result with ViewAndPrintAuditOperationsForm.
    /// </summary>
    public partial class AuditOperationSearchForm : Form
    {
        /// <summary>
        /// Index-aligned with comboBoxUser.Items so SelectedIndex picks the User directly; every
        /// Add to the combo must be matched by an Add here.
        /// </summary>
        private List<User> mUsers = new List<User>();
        /// <summary>
        /// Index-aligned with comboBoxOperation.Items in the same way as mUsers.
        /// </summary>
        private List<AuditOperationCode> mCodes = new List<AuditOperationCode>();
        private List<AuditOperation> mOperations;
        /// <summary>
        /// Range of the search that produced mOperations, so the print header matches the listed
        /// rows even if the pickers change afterwards.
        /// </summary>
        private DateTime mStartDate;
        private DateTime mEndDate;

        public AuditOperationSearchForm()
        {
            InitializeComponent();

            ComponentResourceManager resources = new ComponentResourceManager(typeof(AuditOperationSearchForm));
            // Index 0 of both lists stands for "all": no user, and the None code.
            comboBoxUser.Items.Add(resources.GetString("AllUsers"));
            mUsers.Add(null);
            List<User> users;
            // If loading users fails, only the all-users entry remains, so searches can run only
            // without a user filter.
            if (UserManager.GetAllUsers(out users))
            {
                foreach (User user in users)
                {
                    comboBoxUser.Items.Add(user.UserName);
                    mUsers.Add(user);
                }
            }
            comboBoxUser.SelectedIndex = 0;

            // Enum.GetValues returns the codes sorted by their underlying value, which sets the
            // order of the combo entries.
            foreach (AuditOperationCode code in Enum.GetValues(typeof(AuditOperationCode)))
            {
                comboBoxOperation.Items.Add(code == AuditOperationCode.None ? resources.GetString("AllOperations") : AuditOperation.CodeToDescription(code));
                mCodes.Add(code);
            }
            comboBoxOperation.SelectedIndex = 0;

            // Default range: the same day one month back, through today.
            dateTimePickerStart.Value = DateTime.Today.AddMonths(-1);
            dateTimePickerEnd.Value = DateTime.Today;
        }

        /// <summary>
        /// The operations of the last search; null before the first one or after a failed one.
        /// </summary>
        public List<AuditOperation> Operations
        {
            get { return mOperations; }
        }

        private void buttonSearch_Click(object sender, EventArgs e)
        {
            DateTime start = dateTimePickerStart.Value.Date;
            // The end day is included up to its last second.
            DateTime end = dateTimePickerEnd.Value.Date.AddDays(1).AddSeconds(-1);
            // Because end is pushed to the last second of its day, a start on the same day passes;
            // only a later start day is rejected.
            if (start > end)
            {
                MessageBox.Show(this, Resources.StartingDateCannotBeAfterEndingDate, Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }

            // SelectedIndex is -1 when nothing is selected; Math.Max maps that to index 0, the all
            // entry.
            User user = mUsers[Math.Max(comboBoxUser.SelectedIndex, 0)];
            AuditOperationCode code = mCodes[Math.Max(comboBoxOperation.SelectedIndex, 0)];

            // Cleared before the query so a failed search leaves an empty list with Print
            // disabled.
            listViewOperations.Items.Clear();
            buttonPrint.Enabled = false;
            // A null user (the all entry) is passed as ID 0.
            if (!AuditOperationManager.SearchOperations(start, end, code, user == null ? 0 : user.ID, out mOperations))
            {
                MessageBox.Show(this, Resources.Error, Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // Ascending by date. List.Sort is not stable, so operations with equal dates may
            // appear in any order.
            mOperations.Sort(delegate(AuditOperation a, AuditOperation b) { return a.Date.CompareTo(b.Date); });
            // Stored only after a successful query.
            mStartDate = start;
            mEndDate = end;

            foreach (AuditOperation op in mOperations)
            {
                ListViewItem item = new ListViewItem(op.Date.ToString());
                item.SubItems.Add(op.User != null ? op.User.UserName : "");
                item.SubItems.Add(op.CodeAsString);
                item.SubItems.Add(op.Description);
                listViewOperations.Items.Add(item);
            }
            buttonPrint.Enabled = mOperations.Count > 0;
        }

        private void buttonPrint_Click(object sender, EventArgs e)
        {
            if (mOperations == null) return;
            try
            {
                // The current combo text is passed as the user label for the report.
                ViewAndPrintAuditOperationsForm form = new ViewAndPrintAuditOperationsForm(this, comboBoxUser.Text, mStartDate, mEndDate, mOperations);
                form.ShowDialog(this);
            }
            catch (Exception ex)
            {
                // Errors while building or showing the print form are logged and reported, not
                // rethrown.
                Logger.WriteError(ex);
                MessageBox.Show(this, Resources.ErrorInitRepPrintWindow, Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void buttonClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }
    }
}
