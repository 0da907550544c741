/*
 * Shows a dialog that lets the user pick one stock operation type from a grouped list, and keeps a
 * per-user set of favourite types. The constructor builds a master list of 20 rows, tags each row
 * with a StockOperationType, and marks favourites by setting each row's Checked flag from
 * Settings.Default.FavoriteOperations. ReloadOperations fills the ListView with either every row
 * or only the checked ones, keeps the list in construction order through ListViewItemExtComparer,
 * and resizes the form to fit. OnClosing writes the Checked flags of the whole master list back to
 * the settings and saves them. The chosen type is then read through OperationType.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BELNETEC.LORVORIX.Model;
using BELNETEC.LORVORIX.Properties;
using System.Collections.Specialized;

namespace BELNETEC.LORVORIX.Operations
{
    public class OperationTypeSelectionCompleteForm : BELNETEC.LORVORIX.UIControls.GradientLightForm
    {
        /// <summary>
        /// The dialog's result: the Tag of the selected row, read after the form closes.
        /// </summary>
        public StockOperationType OperationType
        {
            get
            {
                // Unspecified is returned unless exactly one item is selected and its Tag is a
                // StockOperationType.
                if (this.listViewTypes.SelectedItems.Count == 1 && this.listViewTypes.SelectedItems[0].Tag is StockOperationType)
                    return (StockOperationType)this.listViewTypes.SelectedItems[0].Tag;
                else
                    return StockOperationType.Unspecified;
            }
        }

        /// <summary>
        /// The five group headers, created once in the constructor; each row keeps its own group
        /// and restores it through ListViewItemExt.ResetGroup.
        /// </summary>
        private readonly ListViewGroup _tripGroup;
        private readonly ListViewGroup _areaGroup;
        private readonly ListViewGroup _fishingyGroup;
        private readonly ListViewGroup _observerGroup;
        private readonly ListViewGroup _marGroup;
        /// <summary>
        /// Master list of every row, which is never changed after construction; ListView.Items only
        /// ever holds all of it or its checked subset, and each row's Checked flag here is the
        /// favourite state that OnClosing persists.
        /// </summary>
        private readonly List<ListViewItem> _operations;
        /// <summary>
        /// Form height, form top and list height as laid out by InitializeComponent;
        /// ReloadOperations sizes the favourites-only view relative to these values and restores
        /// them when showing all rows.
        /// </summary>
        private readonly int _height;
        private readonly int _top;
        private readonly int _listViewHeight;

        private IContainer components;
        private ListView listViewTypes;
        private ColumnHeader columnHeader4;
        private Button btCancel;
        private Button buttonOk;
        private ColumnHeader columnHeader2;
        private ImageList imageList1;
        private CheckBox checkBoxShowAll;
        private CheckBox checkBoxManageFav;
        private Label labelNoFav;

        public OperationTypeSelectionCompleteForm()
        {
            this.InitializeComponent();

            // Sorting by OriginalIndex makes the display order the order of _operations, whatever
            // order the rows are added in.
            this.listViewTypes.ListViewItemSorter = new ListViewItemExtComparer();

            // These are captured right after InitializeComponent and before Load, so they hold the
            // designer size and not a size already shrunk by ReloadOperations.
            _height = this.Height;
            _top = this.Top;
            _listViewHeight = listViewTypes.Height;

            _tripGroup =
                new ListViewGroup(Properties.Resources.OperationsTrip);
            _areaGroup =
                new ListViewGroup(Properties.Resources.OperationsArea);
            _fishingyGroup =
                new ListViewGroup(Properties.Resources.OperationsFishing);
            _observerGroup =
                new ListViewGroup(Properties.Resources.OperationsObserver);
            _marGroup =
                new ListViewGroup(Properties.Resources.OperationsMAR);

            listViewTypes.Groups.AddRange(new[]
                                          {
                                              _tripGroup
                                              , _areaGroup
                                              , _fishingyGroup
                                              , _observerGroup
                                              , _marGroup
                                          });

            // Running counter giving each row OriginalIndex 0 to 19 in the order the initializer
            // lists them, so reordering the entries below reorders the list on screen.
            int i = 0;
            _operations = new List<ListViewItem>
                          {
                              new ListViewItemExt(
                              new String[] {
                                               Properties
                                                   .Resources
                                                   .ReportDEP
                                              , "DEP"
                                           }, 0, _tripGroup)
                              {
                                  Tag = StockOperationType.Departure
                                  , OriginalIndex = i++
                              }
                              , new ListViewItemExt(
                              new String[] {
                                               Properties
                                                   .Resources
                                                   .ReportPNOPOR
                                              , "PNO/POR"
                                           }, 0, _tripGroup)
                              {
                                  Tag = StockOperationType.PriorNotificationOfReturn
                                  , OriginalIndex = i++
                              }
                              , new ListViewItemExt(
                              new String[] {
                                               Properties
                                                   .Resources
                                                   .ReportRTP
                                              , "RTP"
                                           }, 0, _tripGroup)
                              {
                                  Tag = StockOperationType.ReturnToPort
                                  , OriginalIndex = i++
                              }
                              , new ListViewItemExt(
                              new String[] { Properties.Resources.ReportCOE, "COE" }
                              , 0, _areaGroup)
                              {
                                  Tag = StockOperationType.CatchOnEntry
                                  , OriginalIndex = i++
                              }
                              , new ListViewItemExt(
                              new String[] { Properties.Resources.ReportCOX, "COX" }
                              , 0, _areaGroup)
                              {
                                  Tag = StockOperationType.CatchOnExit
                                  , OriginalIndex = i++
                              }
                              , new ListViewItemExt(
                              new String[] { Properties.Resources.ReportCRO, "CRO" }
                              , 0, _areaGroup)
                              {
                                  Tag = StockOperationType.AreaCrossing
                                  , OriginalIndex = i++
                              }
                              , new ListViewItemExt(
                              new String[] { Properties.Resources.ReportTRZ, "TRZ" }
                              , 0, _areaGroup)
                              {
                                  Tag = StockOperationType.TransZonalFishing
                                  , OriginalIndex = i++
                              }
                              , new ListViewItemExt(
                              new String[] { Properties.Resources.ReportCON, "CON" }
                              , 0, _areaGroup)
                              {
                                  Tag = StockOperationType.ControlPoint
                                  , OriginalIndex = i++
                              }
                              , new ListViewItemExt(
                              new String[]
                              {
                                  Properties.Resources.ReportFARDCA
                                  , "FAR/DCA"
                              }, 0, _fishingyGroup)
                              {
                                  Tag = StockOperationType.Fishing
                                  , OriginalIndex = i++
                              }
                              , new ListViewItemExt(
                              new String[]
                              {
                                  Properties.Resources.ReportFARDCA1, "AWF"
                              }, 0, _fishingyGroup)
                              {
                                  Tag = StockOperationType.ActivityWithoutFishing
                                  , OriginalIndex = i++
                              }
                              , new ListViewItemExt(
                              new String[] { Properties.Resources.ReportDIS, "DIS" }
                              , 0, _fishingyGroup)
                              {
                                  Tag = StockOperationType.Discard
                                  , OriginalIndex = i++
                              }
                              , new ListViewItemExt(
                              new String[] { Properties.Resources.ReportTRA, "TRA" }
                              , 0, _fishingyGroup)
                              {
                                  // Both transhipment rows show "TRA" in the code column, but
                                  // their Tags differ, so they stay separate favourites because
                                  // favourites are keyed by Tag.ToString().
                                  Tag = StockOperationType.TranshipmentFrom
                                  , OriginalIndex = i++
                              }
                              , new ListViewItemExt(
                              new String[]
                              { Properties.Resources.ReportTRA1, "TRA" }, 0
                              , _fishingyGroup)
                              {
                                  Tag = StockOperationType.TranshipmentTo
                                  , OriginalIndex = i++
                              }
                              , new ListViewItemExt(
                              new String[] { Properties.Resources.ReportRLC, "RLC" }
                              , 0, _fishingyGroup)
                              {
                                  Tag = StockOperationType.Relocation
                                  , OriginalIndex = i++
                              }
                              , new ListViewItemExt(
                              new String[]
                              {
                                  Properties.Resources.ReportPNT, "PNT"
                              }, 0, _fishingyGroup)
                              {
                                  Tag = StockOperationType.PriorNotificationOfTransfer
                                  , OriginalIndex = i++
                              }
                              , new ListViewItemExt(
                              new String[] { Properties.Resources.ReportEOF, "EOF" }
                              , 0, _fishingyGroup)
                              {
                                  Tag = StockOperationType.EndOfFishing
                                  , OriginalIndex = i++
                              }
                              , new ListViewItemExt(
                              new String[] { Properties.Resources.ReportLAN, "LAN" }
                              , 0, _fishingyGroup)
                              {
                                  Tag = StockOperationType.Landing
                                  , OriginalIndex = i++
                              }
                              , new ListViewItemExt(
                              new String[] { Properties.Resources.ReportCAX, "CAX" }
                              , 0, _observerGroup)
                              {
                                  Tag = StockOperationType.FishingActivityObserver
                                  , OriginalIndex = i++
                              }
                              , new ListViewItemExt(
                              new String[]
                              {
                                  Properties.Resources.ReportOBR, "OBR"
                              }, 0, _observerGroup)
                              {
                                  Tag = StockOperationType.Observer
                                  , OriginalIndex = i++
                              }
                              , new ListViewItemExt(
                              new String[]
                              {
                                  Properties.Resources.ReportMAR, "MAR"
                              }, 0, _marGroup)
                              {
                                  Tag = StockOperationType.MAR
                                  , OriginalIndex = i++
                              }
                          };

            // Favourites are stored as enum names, so a row is checked when its Tag's name is in
            // the collection. If the setting is null, every row stays unchecked and the
            // favourites-only view starts empty.
            if (Settings.Default.FavoriteOperations != null)
            {
                foreach (ListViewItem item in this._operations)
                {
                    item.Checked =
                        Settings.Default.FavoriteOperations.Contains(
                            item.Tag.ToString());
                }
            }
        }

        private void OperationTypeSelectionCompleteForm_Load(
            object sender
            , EventArgs e)
        {
            // First fill of the list; the constructor only builds _operations and leaves
            // ListView.Items empty.
            ReloadOperations();
        }

        private void checkBoxShowAll_CheckedChanged(
            object sender
            , EventArgs e)
        {
            // This also runs when checkBoxManageFav copies its state here, but only if that
            // changes the value, since CheckedChanged fires only on a change.
            ReloadOperations();
        }

        private void checkBoxManageFav_CheckedChanged(
            object sender
            , EventArgs e)
        {
            // Managing favourites forces the full list so that every row can be ticked. Turning
            // management off also turns show-all off, so the list falls back to the favourites
            // just edited.
            checkBoxShowAll.Checked = checkBoxManageFav.Checked;
            // Check boxes appear only while managing; the Checked flags still exist when they are
            // hidden and still decide which rows count as favourites.
            listViewTypes.CheckBoxes = checkBoxManageFav.Checked;
        }

        private void listViewTypes_ItemChecked(
            object sender
            , ItemCheckedEventArgs e)
        {
        }

        /// <summary>
        /// Rebuilds the visible rows from _operations and resizes the form to fit them; it runs on
        /// Load and on every show-all change.
        /// </summary>
        private void ReloadOperations()
        {
            // Layout is suspended so that clearing, adding and sorting are laid out once at
            // ResumeLayout.
            listViewTypes.SuspendLayout();

            listViewTypes.Items.Clear();

            if (checkBoxShowAll.Checked)
                listViewTypes.Items.AddRange(
                    new List<ListViewItem>(_operations).ToArray());
            else
                listViewTypes.Items.AddRange(
                    _operations.FindAll(x => x.Checked).ToArray());

            // Each row in _operations, including hidden ones, is put back into the group given at
            // construction, so re-added rows appear under their own headers.
            foreach (ListViewItemExt item in _operations)
            {
                item.ResetGroup();
            }
            // Rows are sorted by OriginalIndex through the comparer set in the constructor.
            listViewTypes.Sort();

            listViewTypes.ResumeLayout(false);

            if (checkBoxShowAll.Checked)
            {
                // Showing all rows restores the designer height and top captured in the
                // constructor.
                this.Height = _height;
                this.Top = _top;
            }
            else
            {
                // The list height is estimated as 100 px plus an equal share of the original list
                // height per visible row. Example: with a 400 px list and 20 rows the share is 20
                // px, so 5 favourites give 100 + 5 × 20 = 200 px.
                int convertToPixel = 100 + (int)(
                                                listViewTypes.Items
                                                    .Count
                                                *
                                                ((double)_listViewHeight
                                                 /
                                                 _operations.Count)
                                                );
                // The form shrinks by as much as the list would. In the example above it loses 400
                // − 200 = 200 px; it is capped at the designer height when many favourites would
                // make it taller, for example 19 rows giving 480 > 400.
                int newVal = _height - (_listViewHeight - convertToPixel);
                this.Height = (newVal > _height) ? _height : newVal;
                // Height − _height is zero or negative, so Top moves down by half the shrink and
                // keeps the form's vertical centre where it was; a 200 px shrink moves it down 100
                // px.
                this.Top = _top - (int)((this.Height - _height)
                                        / (double)2);
            }

            // The "no favourites" label shows only in favourites-only mode when no row is checked.
            labelNoFav.Visible = !checkBoxShowAll.Checked &&
                                 listViewTypes.Items.Count == 0;
        }

        private void buttonOk_Click(object sender, EventArgs e)
        {
            // MultiSelect is false, so this blocks only the case where nothing is selected.
            if (this.listViewTypes.SelectedItems.Count != 1)
            {
                MessageBox.Show(
                    Properties.Resources.MustSelectRegistry
                    , Properties.Resources.AppName
                    , MessageBoxButtons.OK
                    , MessageBoxIcon.Exclamation);
                return;
            }

            this.DialogResult =
                DialogResult.OK;
            // Closing runs OnClosing, so favourites are saved on OK as well as on Cancel.
            this.Close();
        }

        /// <summary>
        /// Runs on every close path (OK, Cancel, double-click, window close). Favourites are
        /// rewritten from all 20 rows, including rows hidden in favourites-only mode, so their
        /// check state is kept.
        /// </summary>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);

            // The collection is created on first use so that Clear and Add below have something to
            // work on.
            if (Settings.Default.FavoriteOperations == null)
                Settings.Default.FavoriteOperations = new StringCollection();

            Settings.Default.FavoriteOperations.Clear();
            foreach (ListViewItem item in
                this._operations)
            {
                if (item.Checked)
                    Settings.Default.FavoriteOperations.Add(
                        item.Tag.ToString());
            }

            // Saving here also persists ShowAllOperationsInCreateNew, which checkBoxShowAll's data
            // binding writes into Settings.Default whenever the box changes.
            Settings.Default.Save();
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// Double-clicking a row confirms it like OK, but with no selection it does nothing and
        /// shows no message.
        /// </summary>
        private void listViewTypes_DoubleClick(object sender, EventArgs e)
        {
            if (this.listViewTypes.SelectedItems.Count == 1)
            {
                this.DialogResult =
                    DialogResult.OK;
                this.Close();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls, applies sizes and texts from the form's resources and wires the
        /// handlers. checkBoxShowAll is bound two-way to the ShowAllOperationsInCreateNew setting,
        /// and the list view is set to single selection in Details view with both image lists set
        /// to imageList1.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(OperationTypeSelectionCompleteForm));
            this.btCancel = new Button();
            this.buttonOk = new Button();
            this.listViewTypes = new ListView();
            this.columnHeader4 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.imageList1 = new ImageList(this.components);
            this.checkBoxManageFav = new CheckBox();
            this.checkBoxShowAll = new CheckBox();
            this.labelNoFav = new Label();
            this.SuspendLayout();
            //
            // btCancel
            //
            resources.ApplyResources(this.btCancel, "btCancel");
            this.btCancel.BackColor = Color.Transparent;
            this.btCancel.DialogResult = DialogResult.Cancel;
            this.btCancel.Image = Properties.Resources.delete2;
            this.btCancel.Name = "btCancel";
            this.btCancel.UseVisualStyleBackColor = false;
            this.btCancel.Click += new EventHandler(this.btCancel_Click);
            //
            // buttonOk
            //
            resources.ApplyResources(this.buttonOk, "buttonOk");
            this.buttonOk.BackColor = Color.Transparent;
            this.buttonOk.Image = Properties.Resources.check2;
            this.buttonOk.Name = "buttonOk";
            this.buttonOk.UseVisualStyleBackColor = false;
            this.buttonOk.Click += new EventHandler(this.buttonOk_Click);
            //
            // listViewTypes
            //
            resources.ApplyResources(this.listViewTypes, "listViewTypes");
            this.listViewTypes.Columns.AddRange(new ColumnHeader[]
                                                {
                                                    this.columnHeader4
                                                    , this.columnHeader2
                                                });
            this.listViewTypes.FullRowSelect = true;
            this.listViewTypes.HeaderStyle = ColumnHeaderStyle.None;
            this.listViewTypes.HideSelection = false;
            this.listViewTypes.LargeImageList = this.imageList1;
            this.listViewTypes.MultiSelect = false;
            this.listViewTypes.Name = "listViewTypes";
            this.listViewTypes.SmallImageList = this.imageList1;
            this.listViewTypes.UseCompatibleStateImageBehavior = false;
            this.listViewTypes.View = View.Details;
            this.listViewTypes.ItemChecked += new ItemCheckedEventHandler(this.listViewTypes_ItemChecked);
            this.listViewTypes.DoubleClick += new EventHandler(this.listViewTypes_DoubleClick);
            //
            // columnHeader4
            //
            resources.ApplyResources(this.columnHeader4, "columnHeader4");
            //
            // columnHeader2
            //
            resources.ApplyResources(this.columnHeader2, "columnHeader2");
            //
            // imageList1
            //
            this.imageList1.ImageStream = (ImageListStreamer)resources.GetObject("imageList1.ImageStream");
            this.imageList1.TransparentColor = Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "cubes.ico");
            //
            // checkBoxManageFav
            //
            resources.ApplyResources(this.checkBoxManageFav, "checkBoxManageFav");
            this.checkBoxManageFav.Name = "checkBoxManageFav";
            this.checkBoxManageFav.UseVisualStyleBackColor = true;
            this.checkBoxManageFav.CheckedChanged += new EventHandler(this.checkBoxManageFav_CheckedChanged);
            //
            // checkBoxShowAll
            //
            resources.ApplyResources(this.checkBoxShowAll, "checkBoxShowAll");
            this.checkBoxShowAll.Checked = Settings.Default.ShowAllOperationsInCreateNew;
            this.checkBoxShowAll.CheckState = CheckState.Checked;
            this.checkBoxShowAll.DataBindings.Add(new Binding("Checked", Settings.Default, "ShowAllOperationsInCreateNew", true, DataSourceUpdateMode.OnPropertyChanged));
            this.checkBoxShowAll.Name = "checkBoxShowAll";
            this.checkBoxShowAll.UseVisualStyleBackColor = true;
            this.checkBoxShowAll.CheckedChanged += new EventHandler(this.checkBoxShowAll_CheckedChanged);
            //
            // labelNoFav
            //
            resources.ApplyResources(this.labelNoFav, "labelNoFav");
            this.labelNoFav.BackColor = Color.White;
            this.labelNoFav.Name = "labelNoFav";
            //
            // OperationTypeSelectionCompleteForm
            //
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = AutoScaleMode.None;
            this.Controls.Add(this.labelNoFav);
            this.Controls.Add(this.checkBoxManageFav);
            this.Controls.Add(this.checkBoxShowAll);
            this.Controls.Add(this.buttonOk);
            this.Controls.Add(this.btCancel);
            this.Controls.Add(this.listViewTypes);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "OperationTypeSelectionCompleteForm";
            this.Load += new EventHandler(this.OperationTypeSelectionCompleteForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }

    /// <summary>
    /// A ListView row that remembers the group it was built with and a fixed sort position.
    /// </summary>
    public class ListViewItemExt : ListViewItem
    {
        /// <summary>
        /// Group passed to the constructor, kept so ResetGroup can assign it again after the row's
        /// Group has been changed.
        /// </summary>
        private readonly ListViewGroup _originalGroup;

        public ListViewItemExt(string[] items, int imageIndex
            , ListViewGroup group)
            : base(items, imageIndex, group)
        {
            _originalGroup = group;
        }

        /// <summary>
        /// Position in the master list; ListViewItemExtComparer orders rows by this value alone.
        /// </summary>
        public int OriginalIndex { get; set; }

        public void ResetGroup()
        {
            this.Group = _originalGroup;
        }
    }

    /// <summary>
    /// Orders rows by ascending OriginalIndex, ignoring text and group, so a sorted list always
    /// follows the order of _operations.
    /// </summary>
    public class ListViewItemExtComparer : IComparer
    {
        #region IComparer Members

        public int Compare(object x, object y)
        {
            // The cast throws InvalidCastException if the ListView holds any row that is not a
            // ListViewItemExt, so every row added to listViewTypes must be one.
            int xOrigin = ((ListViewItemExt) x).OriginalIndex;
            int yOrigin = ((ListViewItemExt) y).OriginalIndex;

            return xOrigin.CompareTo(yOrigin);
        }

        #endregion
    }
}
