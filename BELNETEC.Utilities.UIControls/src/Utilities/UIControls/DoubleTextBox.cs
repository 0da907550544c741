using System;
using System.Linq;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;

namespace BELNETEC.Utilities.UIControls
{
    /// <summary>
    /// Provides TextBox with double value and limiting input keys.
    /// </summary>
    public class DoubleTextBox
        :
        TextBox
    {
        /// <summary>
        /// Null double value.
        /// </summary>
        public const double NullVal
            = double.NaN;

        /// <summary>
        /// True if value is Null.
        /// </summary>
        public bool IsNullValue
        {
            get
            {
                return double.IsNaN ( this.Value );
            }
        }



        /// <summary>
        /// Maximum int part lenght.
        /// For example if you have 999.99
        /// lenght of "999" is your IntegerPartLenght
        /// </summary>
        public ushort IntegerPartLenght
        {
            get;
            set;
        }


        /// <summary>
        /// Maximum decimal part lenght.
        /// For example if you have 999.99
        /// lenght of "99" is your DecimalPartLenght
        /// </summary>
        public ushort DecimalPartLenght
        {
            get;
            set;
        }


        /// <summary>
        /// Represents value in the textbox.
        /// </summary>
        [ Bindable ( true ) ]
        [ DesignerSerializationVisibility ( DesignerSerializationVisibility.Content ) ]
        public double Value
        {
            get
            {
                double val;
                // Text that does not parse returns NaN, which IsNullValue reports as null.
                if ( double.TryParse ( this.Text, out val ) )
                {
                    return val;
                }
                else
                {
                    return double.NaN;
                }
            }
            set
            {
                this.Text = value.ToString ( );
            }
        }


        /// <summary>
        /// Initializes DoubleTextBox with limitiations
        /// IntegerPartLenght = 2
        /// DecimalPartLenght = 2
        /// and right alignment
        /// </summary>
        public DoubleTextBox ( )
            : base ( )
        {
            this.TextAlign = HorizontalAlignment.Right;
            this.IntegerPartLenght = 2;
            this.DecimalPartLenght = 2;
        }

        /// <summary>
        /// TextBox keypress handler.
        /// Accepts "0-9" ",", "backspace"
        /// drops all others.
        /// </summary>
        protected override void OnKeyPress ( KeyPressEventArgs e )
        {
            // get null symbol
            string nullSymbol
                = Thread.CurrentThread.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            char nullChar
                = nullSymbol[ 0 ];
            // if there is "null symbol" in text already
            bool hasNullSymbol
                = this.Text.Contains ( nullSymbol );

            // if LADN accept pressed key
            // with respect to "null symbol" does not exists already.
            // or if has backspace = no-deleted
            if ( ( e.KeyChar >= '0' && e.KeyChar <= '9' )
               || ( e.KeyChar == nullChar && !hasNullSymbol )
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
                 // and no text is selected
                 && this.SelectionLength == 0
                )
            {
                // if there is no null symbol in the text yet
                // just validate lenght of the string we have
                if ( !this.Text.Contains ( nullSymbol ) )
                {
                    // Without a separator the whole text is the integer part, e.g. with
                    // IntegerPartLenght 2, "12" blocks a third digit.
                    if ( this.Text.Length >= this.IntegerPartLenght )
                    {
                        e.Handled = true;
                    }
                }
                // else - if null symbol exists already
                // check each side lenght
                else
                {
                    int nullPos
                        = this.Text.IndexOf ( nullSymbol );
                    int cursorPos
                        = this.SelectionStart;
                    // For "12.5" the separator is at index 2, giving intPartLen 2 and decPartLen
                    // 1.
                    int intPartLen
                        = nullPos;
                    int decPartLen
                        = this.Text.Length - nullPos - 1;

                    // recognized insertion in int symbols part
                    if ( cursorPos <= nullPos )
                    {
                        // if any overflow happaned block input
                        // in spite of whether decimal part symbols empty or not
                        if ( intPartLen >= this.IntegerPartLenght )
                        {
                            e.Handled = true;
                        }
                    }
                    // recognized insertion in fractional part
                    else if ( cursorPos > nullPos )
                    {
                        // overflow
                        if ( decPartLen >= this.DecimalPartLenght )
                        {
                            e.Handled = true;
                        }
                    }
                }
            }
            base.OnKeyPress ( e );
        }

        /// <summary>
        /// Drops text text 
        /// if null inserted.
        /// </summary>
        protected override void OnTextChanged ( EventArgs e )
        {
            // Emptied text is replaced with "0", so Value reads 0 rather than NaN after a
            // delete-all.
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
            // Selecting all after the base handler means the next typed key replaces the whole
            // value.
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
