using System;
using System.Windows.Forms;
using System.ComponentModel;

namespace BELNETEC.Utilities.UIControls
{
    public class IntTextBox
        :
        TextBox
    {
        /// <summary>
        /// int.MinValue marks a null value; since only digits can be typed, it can only come from
        /// text set in code.
        /// </summary>
        public const int NullVal
            = -2147483648;

        /// <summary>
        /// True if value is Null.
        /// </summary>
        public bool IsNullValue
        {
            get
            {
                return this.Value == IntTextBox.NullVal;
            }
        }


        /// <summary>
        /// Maximum int part lenght.
        /// For example if you have 999
        /// lenght of "999" is your IntegerPartLenght
        /// </summary>
        public ushort IntegerPartLenght
        {
            get;
            set;
        }


        /// <summary>
        /// Represents value in the textbox.
        /// </summary>
        [ Bindable ( true ) ]
        [ DesignerSerializationVisibility ( DesignerSerializationVisibility.Content ) ]
        public int Value
        {
            get
            {
                int val;
                // Parse failure, including overflow beyond int range, returns NullVal.
                if ( int.TryParse ( this.Text, out val ) )
                {
                    return val;
                }
                else
                {
                    return IntTextBox.NullVal;
                }
            }
            set
            {
                this.Text = value.ToString ( );
            }
        }


        /// <summary>
        /// Initializes IntTextBox with limitiations
        /// IntegerPartLenght = 3
        /// and right alignment
        /// </summary>
        public IntTextBox ( )
        {
            this.TextAlign = HorizontalAlignment.Right;
            this.IntegerPartLenght = 3;
        }

        /// <summary>
        /// TextBox keypress handler.
        /// Accepts "0-9", "backspace"
        /// drops all others.
        /// </summary>
        protected override void OnKeyPress ( KeyPressEventArgs e )
        {
            // if LADN accept pressed key
            if ( ( e.KeyChar >= '0' && e.KeyChar <= '9' )
               || e.KeyChar == 8 )
            {
                e.Handled = false;
            }
            else
            {
                e.Handled = true;
            }

            // if number
            if ( e.KeyChar >= '0'
                 && e.KeyChar <= '9'
                 && this.Text.Length >= this.IntegerPartLenght
                 && this.SelectionLength == 0
                )
            {
                // overflow
                e.Handled = true;
            }
            base.OnKeyPress ( e );
        }

        /// <summary>
        /// Drops text text 
        /// if null inserted.
        /// </summary>
        protected override void OnTextChanged ( EventArgs e )
        {
            // Emptied text becomes "0", so Value never returns NullVal after a delete-all.
            if ( this.Text.Length == 0 )
            {
                this.Text = "0";
                this.SelectAll ( );
            }
            base.OnTextChanged ( e );
        }

        /// <summary>
        /// Selects all text
        /// at entering text box.
        /// </summary>
        protected override void OnEnter ( EventArgs e )
        {
            base.OnEnter ( e );
            this.SelectAll ( );
        }

        /// <summary>
        /// Selcects all text
        /// at mouse click
        /// to edit whole data.
        /// </summary>
        protected override void OnMouseClick ( MouseEventArgs e )
        {
            base.OnMouseClick ( e );
            this.SelectAll ( );
        }
    }
}
