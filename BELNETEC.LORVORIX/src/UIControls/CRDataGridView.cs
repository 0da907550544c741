/*
 * A DataGridView that gives itself a fixed look when it is first created at run time. It sets
 * Tahoma fonts, blue-tinted backgrounds, bold wrapping column headers, no row headers, full-row
 * selection and columns that fill the width. In design mode none of this is applied, so the
 * designer keeps the grid's own defaults.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace BELNETEC.LORVORIX.UIControls
{
    /// <summary>
    /// Declared without an access modifier, so the class is internal to its assembly.
    /// </summary>
    class CRDataGridView : DataGridView
    {
        /// <summary>
        /// Nothing is set here; all styling waits for OnCreateControl.
        /// </summary>
        public CRDataGridView() : base()
        {
           
        }

        protected override void OnCreateControl()
        {
            // At run time Site is usually null or not in design mode, so the styling branch runs;
            // only a control sited in the designer skips it.
            if (this.Site == null || !this.Site.DesignMode)
            {
                var dataGridViewCellStyle1 = new DataGridViewCellStyle();
                var dataGridViewCellStyle2 = new DataGridViewCellStyle();
                // This runs when the control is first created, which is after a form's
                // InitializeComponent, so these values replace any set there.
                this.Font = new Font("Tahoma", 9.75F, FontStyle.Regular, GraphicsUnit.Point, 0);
                this.ForeColor = Color.Black;

                this.AllowUserToResizeRows = false;
                // Fill shares the client width among the visible columns, and row resizing is
                // turned off so every row keeps the same height.
                this.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                this.BackgroundColor = Color.AliceBlue;
                this.ColumnHeadersBorderStyle = DataGridViewHeaderBorderStyle.Single;
                dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleLeft;
                dataGridViewCellStyle1.BackColor = Color.LightSteelBlue;
                dataGridViewCellStyle1.Font = new Font("Tahoma", 9.75F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                dataGridViewCellStyle1.ForeColor = Color.Black;
                dataGridViewCellStyle1.SelectionBackColor = SystemColors.Highlight;
                dataGridViewCellStyle1.SelectionForeColor = SystemColors.HighlightText;
                // Header text wraps, and with AutoSize header height the header grows to fit long
                // titles; body cells (style 2) do not wrap.
                dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
                this.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
                this.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
                dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleLeft;
                dataGridViewCellStyle2.BackColor = Color.AliceBlue;
                dataGridViewCellStyle2.Font = new Font("Tahoma", 9.75F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                dataGridViewCellStyle2.ForeColor = Color.Black;
                dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
                dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
                dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
                this.DefaultCellStyle = dataGridViewCellStyle2;
                // Without this, visual styles would draw the headers and the header BackColor set
                // above would not show.
                this.EnableHeadersVisualStyles = false;
                this.GridColor = Color.LightSteelBlue;
                this.RowHeadersVisible = false;
                this.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            }
            // The base call runs in both branches, so design mode still gets the standard creation
            // behavior.
            base.OnCreateControl();
        }
    }
}
