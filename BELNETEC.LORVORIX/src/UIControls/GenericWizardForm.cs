using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace BELNETEC.LORVORIX.UIControls
{
    /// <summary>
    /// Base of the operation wizards. Each page is a tab of mTabControl holding a GenericWizPage;
    /// the tab headers are hidden and the user moves with Back and Next. Next and Finish are
    /// virtual, so a wizard validates the page shown before calling the base. Finish is only
    /// possible from the last page and closes the form with DialogResult.OK.
    /// </summary>
    public class GenericWizardForm : GradientLightForm
    {
        protected TabControl mTabControl;
        protected TabPage tabPage1;
        protected TabPage tabPage2;
        protected GenericWizPage genericWizPage1;
        protected GenericWizPage genericWizPage2;
        protected Button buttonAdvanceMode;
        private Button buttonBack;
        private Button buttonNext;
        private Button buttonFinish;
        private Button buttonCancel;
        private Panel panelButtons;

        /// <summary>
        /// All pages in their designer order, taken on first use, so a hidden page comes back in
        /// its own place.
        /// </summary>
        private List<TabPage> mAllPages;
        private bool mNavigating;
        private bool mLoaded;

        public GenericWizardForm()
        {
            this.mTabControl = new TabControl();
            this.tabPage1 = new TabPage();
            this.tabPage2 = new TabPage();
            this.genericWizPage1 = new GenericWizPage();
            this.genericWizPage2 = new GenericWizPage();
            this.panelButtons = new Panel();
            this.buttonAdvanceMode = new Button();
            this.buttonBack = new Button();
            this.buttonNext = new Button();
            this.buttonFinish = new Button();
            this.buttonCancel = new Button();
            this.mTabControl.SuspendLayout();
            this.SuspendLayout();

            this.genericWizPage1.Name = "genericWizPage1";
            this.genericWizPage2.Name = "genericWizPage2";
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Controls.Add(this.genericWizPage1);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Controls.Add(this.genericWizPage2);

            this.mTabControl.Name = "mTabControl";
            this.mTabControl.Dock = DockStyle.Fill;
            // Flat buttons of no size: the page headers stay out of sight.
            this.mTabControl.Appearance = TabAppearance.FlatButtons;
            this.mTabControl.ItemSize = new Size(0, 1);
            this.mTabControl.SizeMode = TabSizeMode.Fixed;
            // White by default on the dark tabs (PaintPage); inputs keep their own (KeepInputsDark).
            this.mTabControl.ForeColor = Color.White;
            this.mTabControl.Controls.Add(this.tabPage1);
            this.mTabControl.Controls.Add(this.tabPage2);
            this.mTabControl.Selecting += new TabControlCancelEventHandler(this.mTabControl_Selecting);
            this.mTabControl.SelectedIndexChanged += new EventHandler(this.mTabControl_SelectedIndexChanged);

            this.panelButtons.Size = new Size(800, 43);
            SetButton(this.buttonAdvanceMode, "buttonAdvanceMode", 10, AnchorStyles.Left);
            SetButton(this.buttonCancel, "buttonCancel", 95, AnchorStyles.Right);
            SetButton(this.buttonFinish, "buttonFinish", 180, AnchorStyles.Right);
            SetButton(this.buttonNext, "buttonNext", 265, AnchorStyles.Right);
            SetButton(this.buttonBack, "buttonBack", 350, AnchorStyles.Right);
            this.buttonAdvanceMode.Click += delegate { if (AdvanceModeForm != null) AdvanceModeForm.ShowDialog(this); };
            this.buttonBack.Click += delegate { Back(); };
            this.buttonNext.Click += delegate { Next(); };
            this.buttonFinish.Click += delegate { Finish(); };
            this.buttonCancel.Click += delegate { Cancel(); };

            this.panelButtons.Name = "panelButtons";
            this.panelButtons.Dock = DockStyle.Bottom;
            this.panelButtons.BackColor = Color.Transparent;

            this.ClientSize = new Size(800, 520);
            this.Controls.Add(this.mTabControl);
            this.Controls.Add(this.panelButtons);
            this.mTabControl.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        /// <summary>
        /// The buttons' texts, read once for every wizard.
        /// </summary>
        private static readonly ComponentResourceManager buttonResources = new ComponentResourceManager(typeof(GenericWizardForm));

        private void SetButton(Button button, string name, int offset, AnchorStyles side)
        {
            button.Name = name;
            buttonResources.ApplyResources(button, name);
            button.Size = new Size(80, 27);
            button.Anchor = AnchorStyles.Top | side;
            button.Location = side == AnchorStyles.Left ? new Point(offset, 8) : new Point(this.panelButtons.Width - offset, 8);
            this.panelButtons.Controls.Add(button);
        }

        /// <summary>
        /// A form shown by the Advanced button.
        /// </summary>
        public Form AdvanceModeForm { get; set; }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            foreach (TabPage page in GetAllPages())
            {
                page.Paint += PaintPage;
                KeepInputsDark(page);
            }
            mLoaded = true;
            ShowPage(0);
        }

        /// <summary>
        /// Paints a tab in a dark blue gradient that continues the pages' header: the designers
        /// made the pages transparent and their captions white.
        /// </summary>
        private void PaintPage(object sender, PaintEventArgs e)
        {
            Rectangle body = ((Control)sender).ClientRectangle;
            if (body.Width == 0 || body.Height == 0)
                return;

            using (LinearGradientBrush brush = new LinearGradientBrush(body,
                Color.FromArgb(3, 56, 148), Color.FromArgb(1, 28, 84), LinearGradientMode.Vertical))
            {
                e.Graphics.FillRectangle(brush, body);
            }
        }

        /// <summary>
        /// Text boxes, lists and grids that would take the tabs' white (Mono's text boxes and lists,
        /// every grid) keep the window text colour on their white ground.
        /// </summary>
        private static void KeepInputsDark(Control parent)
        {
            foreach (Control control in parent.Controls)
            {
                if ((control is TextBoxBase || control is ListBox || control is DataGridView) && control.ForeColor == Color.White)
                    control.ForeColor = SystemColors.WindowText;
                KeepInputsDark(control);
            }
        }

        /// <summary>
        /// Shows or hides a page. A page shown again returns to its place among the others.
        /// </summary>
        protected void SetTabPageVisibility(TabPage page, bool visible)
        {
            List<TabPage> all = GetAllPages();
            bool shown = mTabControl.TabPages.Contains(page);

            mNavigating = true;
            try
            {
                if (!visible && shown)
                {
                    mTabControl.TabPages.Remove(page);
                }
                else if (visible && !shown)
                {
                    int index = 0;
                    foreach (TabPage p in all)
                    {
                        if (p == page)
                            break;
                        if (mTabControl.TabPages.Contains(p))
                            index++;
                    }
                    mTabControl.TabPages.Insert(index, page);
                }
            }
            finally
            {
                mNavigating = false;
            }
            UpdateButtons();
        }

        /// <summary>
        /// Moves to the next page. Wizards override it to validate the page shown first.
        /// </summary>
        protected virtual void Next()
        {
            ShowPage(mTabControl.SelectedIndex + 1);
        }

        protected virtual void Back()
        {
            ShowPage(mTabControl.SelectedIndex - 1);
        }

        /// <summary>
        /// Closes the wizard with DialogResult.OK, but only from its last page: the pages after the
        /// one shown have not been seen nor validated.
        /// </summary>
        protected virtual void Finish()
        {
            if (!IsLastPage)
                return;

            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        protected virtual void Cancel()
        {
            this.DialogResult = DialogResult.Cancel;
            this.Close();
        }

        private bool IsLastPage
        {
            get { return mTabControl.SelectedIndex == mTabControl.TabCount - 1; }
        }

        private List<TabPage> GetAllPages()
        {
            if (mAllPages == null)
            {
                mAllPages = new List<TabPage>();
                foreach (TabPage page in mTabControl.TabPages)
                    mAllPages.Add(page);
            }
            return mAllPages;
        }

        private void ShowPage(int index)
        {
            if (index >= 0 && index < mTabControl.TabCount)
            {
                mNavigating = true;
                try
                {
                    mTabControl.SelectedIndex = index;
                }
                finally
                {
                    mNavigating = false;
                }
            }
            UpdateButtons();
        }

        private void UpdateButtons()
        {
            int index = mTabControl.SelectedIndex;
            buttonBack.Enabled = index > 0;
            buttonNext.Enabled = index < mTabControl.TabCount - 1;
            buttonFinish.Enabled = IsLastPage;
        }

        /// <summary>
        /// Only Back and Next change the page: a click on a page header would skip validation.
        /// </summary>
        private void mTabControl_Selecting(object sender, TabControlCancelEventArgs e)
        {
            if (mLoaded && !mNavigating)
                e.Cancel = true;
        }

        private void mTabControl_SelectedIndexChanged(object sender, EventArgs e)
        {
            UpdateButtons();
        }
    }
}
