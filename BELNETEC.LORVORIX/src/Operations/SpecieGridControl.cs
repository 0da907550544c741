/*
 * Base grid for the species controls: each row keeps its Specie in Tag and shows it in a fixed set
 * of columns, of which only the tick, species and weight columns are visible by default.
 * Subclasses fill it through AddRow and read it back through Rows with RowSpecie, IsRowSelected,
 * RowWeight, RowNumber and RowBait. They put links under the grid with AddLink and use Refuse to
 * warn and return false from their checks. AddSpecie opens a species picker and appends a row for
 * a species not yet listed.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BELNETEC.LORVORIX.Operations.UIControls;
using BELNETEC.LORVORIX.Protocol.Model;

namespace BELNETEC.LORVORIX.Operations
{
    /// <summary>
    /// What SpecieListControl, SpecieSelectControl and SpecieLandingControl share: a grid with one
    /// row per species, a tick column, editable weight and number columns, the species' bait,
    /// gear, presentation and operation marks, links under it and the adding of a species.
    /// </summary>
    public abstract class SpecieGridControl : UserControl
    {
        protected DataGridView grid;
        protected DataGridViewCheckBoxColumn colSelect;
        protected DataGridViewTextBoxColumn colSpecie, colWeight, colNumber, colGear, colPresentation, colMarker;
        protected DataGridViewCheckBoxColumn colBait;
        protected FlowLayoutPanel panelLinks;
        /// <summary>
        /// Kept so that links added later by AddLink get the same colour that LinkColor gave to the
        /// existing ones.
        /// </summary>
        private Color mLinkColor = Color.Blue;

        protected SpecieGridControl()
        {
            grid = new DataGridView();
            colSelect = new DataGridViewCheckBoxColumn { Name = "colSelect", HeaderText = "", Width = 30 };
            colMarker = new DataGridViewTextBoxColumn { Name = "colMarker", HeaderText = "", Width = 20, ReadOnly = true, Visible = false };
            colSpecie = new DataGridViewTextBoxColumn { Name = "colSpecie", HeaderText = "Species", Width = 180, ReadOnly = true };
            // Weight and number cells hold ints; typed text is converted to int, and text that
            // does not convert raises the grid's DataError.
            colWeight = new DataGridViewTextBoxColumn { Name = "colWeight", HeaderText = "Weight [kg]", Width = 80, ValueType = typeof(int) };
            colNumber = new DataGridViewTextBoxColumn { Name = "colNumber", HeaderText = "Number", Width = 70, ValueType = typeof(int), Visible = false };
            colBait = new DataGridViewCheckBoxColumn { Name = "colBait", HeaderText = "Bait", Width = 40, Visible = false };
            colGear = new DataGridViewTextBoxColumn { Name = "colGear", HeaderText = "Gear", Width = 80, ReadOnly = true, Visible = false };
            colPresentation = new DataGridViewTextBoxColumn { Name = "colPresentation", HeaderText = "Presentation", Width = 150, ReadOnly = true, Visible = false };

            grid.Name = "grid";
            grid.Dock = DockStyle.Fill;
            grid.AllowUserToAddRows = false;
            grid.AllowUserToDeleteRows = false;
            grid.RowHeadersVisible = false;
            grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            grid.Columns.AddRange(new DataGridViewColumn[] { colSelect, colMarker, colSpecie, colWeight, colNumber, colBait, colGear, colPresentation });
            // Setting ThrowException to false stops a failed conversion, such as letters typed
            // into the weight column, from throwing; having a handler attached also keeps the
            // grid's default error dialog from showing.
            grid.DataError += delegate(object sender, DataGridViewDataErrorEventArgs e) { e.ThrowException = false; };

            panelLinks = new FlowLayoutPanel { Name = "panelLinks", Dock = DockStyle.Bottom, Height = 22, BackColor = Color.Transparent };

            // The panel is added after the grid and is therefore docked first, at the bottom; the
            // grid then fills the space left above it.
            this.Controls.Add(grid);
            this.Controls.Add(panelLinks);
            this.Size = new Size(450, 200);
        }

        [DefaultValue(typeof(Color), "Blue")]
        public Color LinkColor
        {
            get { return mLinkColor; }
            set
            {
                mLinkColor = value;
                // Existing links are recoloured; other controls a subclass puts in the panel are
                // skipped.
                foreach (Control control in panelLinks.Controls)
                    if (control is LinkLabel)
                        ((LinkLabel)control).LinkColor = value;
            }
        }

        [DefaultValue(false)]
        public bool ShowBaitColumn
        {
            get { return colBait.Visible; }
            set { colBait.Visible = value; }
        }

        [DefaultValue(false)]
        public bool ShowFAOGearTypeColumn
        {
            get { return colGear.Visible; }
            set { colGear.Visible = value; }
        }

        protected LinkLabel AddLink(string name, string text, LinkLabelLinkClickedEventHandler clicked)
        {
            LinkLabel link = new LinkLabel { Name = name, Text = text, AutoSize = true, LinkColor = mLinkColor };
            link.LinkClicked += clicked;
            panelLinks.Controls.Add(link);
            return link;
        }

        /// <summary>
        /// A row for the species, showing the weight and number given.
        /// </summary>
        protected DataGridViewRow AddRow(Specie specie, bool selected, int weightKg, int number)
        {
            int index = grid.Rows.Add();
            DataGridViewRow row = grid.Rows[index];
            // Tag holds the very Specie passed in; RowSpecie returns it, so code reading the rows
            // works on that object.
            row.Tag = specie;
            row.Cells[colSelect.Index].Value = selected;
            // The asterisk marks a species whose OperationMarker is set; the column stays hidden
            // unless a subclass shows it.
            row.Cells[colMarker.Index].Value = specie.OperationMarker ? "*" : string.Empty;
            row.Cells[colSpecie.Index].Value = specie.ToString();
            row.Cells[colWeight.Index].Value = weightKg;
            row.Cells[colNumber.Index].Value = number;
            row.Cells[colBait.Index].Value = specie.IsBait;
            // A missing gear or processing shows as an empty cell.
            row.Cells[colGear.Index].Value = specie.FAOGearType != null ? specie.FAOGearType.ToString() : string.Empty;
            row.Cells[colPresentation.Index].Value = specie.FishProcessing != null ? specie.FishProcessing.ToString() : string.Empty;
            return row;
        }

        /// <summary>
        /// Adds a row, ticked when selected, for a species of the entities database that the user
        /// picks and that is not listed yet.
        /// </summary>
        protected void AddSpecie(bool selected)
        {
            using (SpecieFAOTypeSelectForm form = new SpecieFAOTypeSelectForm(Properties.Resources.MustSelectSpecie))
            {
                if (form.ShowDialog(this) != DialogResult.OK)
                    return;

                // Rows ends any edit first; a species already listed with the same FAO alpha code
                // is refused, and rows whose species has no FAOSpecie never match.
                foreach (DataGridViewRow row in Rows)
                    if (RowSpecie(row).FAOSpecie != null && RowSpecie(row).FAOSpecie.AlphaCode == form.SelectedSpecie.AlphaCode)
                    {
                        Refuse(Properties.Resources.SelectedSpecieAlreadyExistsInList);
                        return;
                    }

                Specie specie = new Specie();
                specie.FAOSpecie = form.SelectedSpecie;
                // The new Specie starts with weight and number 0, and the current cell moves to
                // its weight so the user types it next.
                grid.CurrentCell = AddRow(specie, selected, 0, 0).Cells[colWeight.Index];
            }
        }

        protected static Specie RowSpecie(DataGridViewRow row)
        {
            return (Specie)row.Tag;
        }

        protected bool IsRowSelected(DataGridViewRow row)
        {
            // Only a boxed true counts as ticked; false, null or any other value reads as
            // unticked.
            return true.Equals(row.Cells[colSelect.Index].Value);
        }

        protected int RowWeight(DataGridViewRow row)
        {
            return CellInt(row.Cells[colWeight.Index]);
        }

        protected int RowNumber(DataGridViewRow row)
        {
            return CellInt(row.Cells[colNumber.Index]);
        }

        protected bool RowBait(DataGridViewRow row)
        {
            return true.Equals(row.Cells[colBait.Index].Value);
        }

        private static int CellInt(DataGridViewCell cell)
        {
            int value;
            // An int is taken as it is; any other value is turned to text and parsed, so "12"
            // gives 12, while null, empty text or "abc" give 0.
            return cell.Value is int ? (int)cell.Value : int.TryParse(System.Convert.ToString(cell.Value), out value) ? value : 0;
        }

        /// <summary>
        /// Ends the edit in progress, so the values read are those typed.
        /// </summary>
        protected IEnumerable<DataGridViewRow> Rows
        {
            get
            {
                // Because this is an iterator, EndEdit runs when a foreach begins, not when the
                // property is read; it commits the cell being edited, so a weight that was typed
                // but not yet left is the one read.
                grid.EndEdit();
                foreach (DataGridViewRow row in grid.Rows)
                    yield return row;
            }
        }

        protected bool Refuse(string message)
        {
            MessageBox.Show(this, message, Properties.Resources.AppName, MessageBoxButtons.OK, MessageBoxIcon.Warning, MessageBoxDefaultButton.Button1);
            // Returning false lets a check end with return Refuse(message).
            return false;
        }
    }
}
