using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace BELNETEC.Utilities.UIControls
{
    /// <summary>
    /// Provides DataGridView with some useful features such as:
    /// 1. Limiting max rows count and show/hide new row so user can/can't add new one.
    /// 2. Show "Delete rows" form context menu.
    /// </summary>
    public class DataGridViewEx : DataGridView
    {
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem deleteToolStripMenuItem;

        /// <summary>
        /// Max rows count.
        /// </summary>
        private int _maxRowsCount = 32768;
        /// <summary>
        /// Lowering this value takes effect only at the next add, delete, remove or binding event,
        /// since the setter does not call CheckRowCount.
        /// </summary>
        [DefaultValue ( 32768 )]
        /// <summary>
        /// Max rows count.
        /// </summary>
        public int MaxRowsCount
        {
            get
            {
                return this._maxRowsCount;
            }
            set
            {
                _maxRowsCount = value;
            }
        }

        // reserved to provide translations
        [ Localizable ( true ) ]
        /// <summary>
        /// Caption of "Delete rows" context menu item if any.
        /// </summary>
        public string DeleteMenuItemName
        {
            get
            {
                return this.deleteToolStripMenuItem.Text;
            }
            set
            {
                this.deleteToolStripMenuItem.Text = value;
            }
        }


        /// <summary>
        /// Initializes DataGridView with "Rows count is limited to 32768" and "Add context menu to delete selected rows feature".
        /// </summary>
        public DataGridViewEx ( )
            : base ( )
        {
            // recent DataGridView default is limited to 32768
            this._maxRowsCount
                = 32768;

            // Create the context menu.
            System.ComponentModel.ComponentResourceManager resources
                = new System.ComponentModel.ComponentResourceManager ( typeof ( DataGridViewEx ) );
            // The delete item lives on the row template, so every row created from the template
            // shares this one menu.
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip ( );
            this.deleteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem ( );

            // contextMenuStrip1
            this.contextMenuStrip1.Items.AddRange ( new System.Windows.Forms.ToolStripItem[] {
                this.deleteToolStripMenuItem} );
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Size = new System.Drawing.Size ( 139, 28 );
            // 
            // deleteToolStripMenuItem
            // 
            this.deleteToolStripMenuItem.Image = Properties.Resource.delete21;
            this.deleteToolStripMenuItem.Name = "deleteToolStripMenuItem";
            this.deleteToolStripMenuItem.Size = new System.Drawing.Size ( 138, 24 );
            this.deleteToolStripMenuItem.Text = "Delete row";
            this.deleteToolStripMenuItem.Click +=
                new System.EventHandler(this.deleteToolStripMenuItem_Click);

            // Set the row's default context menu.
            this.RowTemplate.ContextMenuStrip
                = this.contextMenuStrip1;

            // register events
            this.CellMouseDown
                += new DataGridViewCellMouseEventHandler(this.dataGridView1_CellMouseDown);
            // Every event that can change the number of rows rechecks the limit, so the new row is
            // hidden or shown right after the change.
            this.UserAddedRow
                += new DataGridViewRowEventHandler(this.DataGridViewEx_CountRowsChanged);
            this.UserDeletedRow
                += new DataGridViewRowEventHandler(this.DataGridViewEx_CountRowsChanged);
            this.RowsRemoved
                += new DataGridViewRowsRemovedEventHandler(this.DataGridViewEx_RowsRemoved);
            this.DataBindingComplete
                += new DataGridViewBindingCompleteEventHandler(this.DataGridViewEx_DataBindingComplete);
        }

        /// <summary>
        /// Checks if we should display or hide new row so user can/can't add rows.
        /// </summary>
        private void CheckRowCount ( )
        {
            // got No Rows exception
            if ( this.Rows == null )
            {
                return;
            }
            // The count excludes the trailing new row, so a grid holding MaxRowsCount real rows
            // plus its new row still counts as full.
            int count
                = this.Rows.Count;
            if ( ( count > 0 ) && ( this.Rows[ count - 1 ].IsNewRow ) )
                count--;
            // recent Count of rows,
            // excluding New Row ( since it's being created by "binding-updated" event handler after "new row" has been just added by user
            // ( as opoosed to when reloading data using binding source ) )
            
            // remove New Row ( hide it )
            // so user "can't add" rows
            if ( count >= this.MaxRowsCount
                && this.AllowUserToAddRows )
            {
                this.AllowUserToAddRows = false;
            }

            // add New Row ( show it )
            // so user "can add" rows
            if ( ( count < this.MaxRowsCount )
                && ( !this.AllowUserToAddRows )
                )
            {
                this.AllowUserToAddRows = true;
            }
        }

        private void DataGridViewEx_RowsRemoved ( object sender, DataGridViewRowsRemovedEventArgs e )
        {
            this.CheckRowCount();
        }

        private void DataGridViewEx_CountRowsChanged ( object sender, DataGridViewRowEventArgs e )
        {
            this.CheckRowCount();
        }

        private void DataGridViewEx_DataBindingComplete ( object sender, DataGridViewBindingCompleteEventArgs e )
        {
            this.CheckRowCount();
        }

        /// <summary>
        /// "Delete rows" context menu item click handler
        /// for deleting selected rows.
        /// </summary>
        private void deleteToolStripMenuItem_Click (
            System.Object sender,
            System.EventArgs e
            )
        {
            // The grid is taken from the menu's SourceControl, i.e. the control the menu was
            // opened on.
            DataGridView dataGridView1
                = ( DataGridView )( ( ContextMenuStrip )( ( ToolStripMenuItem )sender ).Owner ).SourceControl;
            foreach ( DataGridViewRow row in dataGridView1.SelectedRows )
            {
                // The new row cannot be removed, so it is skipped even when selected.
                if ( !row.IsNewRow )
                {
                    dataGridView1.Rows.Remove ( row );
                }
            }
        }

        /// <summary>
        /// grid mouse down click handler
        /// to track right click for displaying context menu
        /// and select ( store ) clicked row.
        /// </summary>
        private void dataGridView1_CellMouseDown ( object sender, DataGridViewCellMouseEventArgs e )
        {
            // Select the clicked row
            // if right click is made.
            if ( e.Button == MouseButtons.Right
                && e.RowIndex >= 0 )
            {
                DataGridView dataGridView1
                    = ( DataGridView )sender;
                // A right click replaces the selection with the clicked row, so the delete item
                // removes that row rather than an earlier selection.
                dataGridView1.ClearSelection ( );
                dataGridView1.Rows[ e.RowIndex ].Selected = true;
            }
        }

    }
}
