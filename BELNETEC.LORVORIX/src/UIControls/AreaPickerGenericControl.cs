/*
 * Lets the user walk down a tree of areas with one drop-down list per level and reports the
 * deepest pick. Each level's list is filled from the children of the area picked one level up, and
 * a new pick there empties every deeper level. SelectArea and ClearSelection set several levels at
 * once with mUpdating raised, so the per-level handler stays quiet and SelectedAreaChanged fires
 * once at the end. OnLayout places one row per level under the title band.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BELNETEC.LORVORIX.Model.GIS;
using Point = System.Drawing.Point;

namespace BELNETEC.LORVORIX.UIControls
{
    /// <summary>
    /// Picks an area in a tree of areas, one list per level: the first lists AreasData, each
    /// next one the children of the area picked above it. SelectedArea is the deepest pick.
    /// The title band (gradientLabel1) shows Title; label1 to label4 name the first four levels.
    /// </summary>
    public class AreaPickerGenericControl : UserControl
    {
        protected GradientLabel gradientLabel1;
        protected Panel panelControls;
        protected Label label1, label2, label3, label4;
        /// <summary>
        /// One drop-down per level, at the index of its depth; BuildLevels always leaves at least
        /// one.
        /// </summary>
        private readonly List<ComboBox> mLevels = new List<ComboBox>();
        private IList<Area> mAreasData = new List<Area>();
        private readonly List<AreaType> mFilterAreas = new List<AreaType>();
        private int mLevelsCount = 1;
        /// <summary>
        /// True while code sets several levels, so Level_SelectedIndexChanged neither refills
        /// levels nor raises the event.
        /// </summary>
        private bool mUpdating;
        private bool mShowTitle = true;

        public event EventHandler SelectedAreaChanged;

        public AreaPickerGenericControl()
        {
            this.gradientLabel1 = new GradientLabel();
            this.gradientLabel1.Name = "gradientLabel1";
            this.gradientLabel1.Dock = DockStyle.Top;
            this.panelControls = new Panel();
            this.panelControls.Name = "panelControls";
            this.panelControls.Dock = DockStyle.Fill;
            this.label1 = NewLabel("label1");
            this.label2 = NewLabel("label2");
            this.label3 = NewLabel("label3");
            this.label4 = NewLabel("label4");
            this.label1.Text = "Area:";
            // The title band is added after the panel, so it is docked first at the top and the
            // panel fills what is left.
            this.Controls.Add(this.panelControls);
            this.Controls.Add(this.gradientLabel1);
            this.Size = new Size(300, 60);
            // The labels and the panel must exist by now, since BuildLevels lays them out.
            BuildLevels();
        }

        private Label NewLabel(string name)
        {
            Label label = new Label();
            label.Name = name;
            label.AutoSize = true;
            this.panelControls.Controls.Add(label);
            return label;
        }

        [Localizable(true)]
        [DefaultValue("")]
        public string Title
        {
            get { return gradientLabel1.LabelText; }
            set { gradientLabel1.LabelText = value; }
        }

        [DefaultValue(true)]
        public bool ShowTitle
        {
            get { return mShowTitle; }
            set { mShowTitle = value; gradientLabel1.Visible = value; }
        }

        /// <summary>
        /// Area types shown; when empty, all are.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<AreaType> FilterAreas
        {
            // The live list is returned; a change shows only when a level is next filled.
            get { return mFilterAreas; }
        }

        /// <summary>
        /// The areas of the first level.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public IList<Area> AreasData
        {
            get { return mAreasData; }
            set
            {
                // Null becomes an empty list; only the first level is refilled here.
                mAreasData = value ?? new List<Area>();
                Fill(0, mAreasData);
            }
        }

        [DefaultValue(1)]
        public int LevelsCount
        {
            get { return mLevelsCount; }
            set
            {
                // Clamped to one level at least (0 gives 1); rebuilding drops every pick.
                mLevelsCount = Math.Max(1, value);
                BuildLevels();
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Area SelectedArea
        {
            get
            {
                // Searched from the deepest level up: with three levels and picks only in the
                // first two, the second level's pick is returned.
                for (int i = mLevels.Count - 1; i >= 0; i--)
                    if (mLevels[i].SelectedItem != null)
                        return (Area)mLevels[i].SelectedItem;
                return null;
            }
        }

        /// <summary>
        /// Picks the area and its parents, one per level; an area deeper than the last level is
        /// picked through its parent at that level.
        /// </summary>
        public void SelectArea(Area area)
        {
            // Walking Parent up gives the path root first: for C under B under A it is [A, B, C].
            List<Area> path = new List<Area>();
            for (Area a = area; a != null; a = a.Parent)
                path.Insert(0, a);

            mUpdating = true;
            try
            {
                ClearLevels();
                // With two levels, A and B are picked and C is never reached. The walk stops at
                // the first area that its level does not list, for example one left out by
                // FilterAreas.
                for (int i = 0; i < path.Count && i < mLevels.Count; i++)
                {
                    // The listed instance is picked, and its own Children fill the next level.
                    Area listed = Find(mLevels[i], path[i]);
                    if (listed == null)
                        break;
                    mLevels[i].SelectedItem = listed;
                    if (i + 1 < mLevels.Count)
                        Fill(i + 1, listed.Children);
                }
            }
            finally
            {
                mUpdating = false;
            }
            OnSelectedAreaChanged();
        }

        public void ClearSelection()
        {
            mUpdating = true;
            try
            {
                ClearLevels();
            }
            finally
            {
                mUpdating = false;
            }
            OnSelectedAreaChanged();
        }

        private void ClearLevels()
        {
            // The first level keeps its items and only loses its pick; deeper levels are emptied.
            mLevels[0].SelectedIndex = -1;
            for (int i = 1; i < mLevels.Count; i++)
                Fill(i, null);
        }

        private static Area Find(ComboBox level, Area area)
        {
            foreach (Area listed in level.Items)
                if (listed.ID == area.ID && listed.AreaType == area.AreaType)
                    return listed;
            return null;
        }

        private void Fill(int level, IList<Area> areas)
        {
            ComboBox combo = mLevels[level];
            // The list is repainted once rather than once per added item.
            combo.BeginUpdate();
            combo.Items.Clear();
            if (areas != null)
                foreach (Area area in areas)
                    if (mFilterAreas.Count == 0 || mFilterAreas.Contains(area.AreaType))
                        combo.Items.Add(area);
            combo.EndUpdate();
            // An empty level is disabled, so a leaf area leaves the next list closed.
            combo.Enabled = combo.Items.Count > 0;
        }

        private void BuildLevels()
        {
            foreach (ComboBox combo in mLevels)
            {
                this.panelControls.Controls.Remove(combo);
                combo.Dispose();
            }
            mLevels.Clear();

            for (int i = 0; i < mLevelsCount; i++)
            {
                ComboBox combo = new ComboBox();
                combo.Name = "comboLevel" + (i + 1);
                combo.DropDownStyle = ComboBoxStyle.DropDownList;
                // A for loop's variable is shared by all its iterations, so each handler gets its
                // own copy of the index.
                int level = i;
                combo.SelectedIndexChanged += delegate { Level_SelectedIndexChanged(level); };
                mLevels.Add(combo);
                this.panelControls.Controls.Add(combo);
            }
            Fill(0, mAreasData);
            PerformLayout();
        }

        /// <summary>
        /// One row per level, its label on the left.
        /// </summary>
        protected override void OnLayout(LayoutEventArgs e)
        {
            base.OnLayout(e);
            Label[] labels = { label1, label2, label3, label4 };
            for (int i = 0; i < labels.Length; i++)
            {
                labels[i].Visible = i < mLevels.Count;
                // Rows are 27 pixels apart, with each label 4 pixels lower to line up with its
                // drop-down. Only four labels exist, so deeper levels get a row with no label.
                labels[i].Location = new Point(3, 3 + i * 27 + 4);
            }
            for (int i = 0; i < mLevels.Count; i++)
            {
                mLevels[i].Location = new Point(80, 3 + i * 27);
                // A 300-pixel panel gives a width of 214; it is never under 100.
                mLevels[i].Width = Math.Max(100, this.panelControls.ClientSize.Width - 86);
            }
        }

        private void Level_SelectedIndexChanged(int level)
        {
            if (mUpdating)
                return;

            if (level + 1 < mLevels.Count)
            {
                Area area = (Area)mLevels[level].SelectedItem;
                // Deselecting leaves the next level empty. With three levels, a pick in the first
                // fills the second and empties the third.
                Fill(level + 1, area != null ? area.Children : null);
                for (int i = level + 2; i < mLevels.Count; i++)
                    Fill(i, null);
            }
            OnSelectedAreaChanged();
        }

        private void OnSelectedAreaChanged()
        {
            if (SelectedAreaChanged != null)
                SelectedAreaChanged(this, EventArgs.Empty);
        }
    }
}
