/*
 * Generic group of radio buttons, one per (Text, Value) pair that a subclass passes to the
 * protected constructor, stacked 24 pixels apart. Each button keeps its value in Tag. Selected
 * returns the value of the checked button, or the none value when no button is checked. Setting it
 * checks only the button whose value equals the one given.
 */
using System.Drawing;
using System.Windows.Forms;

namespace BELNETEC.LORVORIX.Operations.UIControls
{
    /// <summary>
    /// One radio button per value of an enum; the none value while none is picked.
    /// </summary>
    public class OptionsControl<T> : UserControl where T : struct
    {
        private readonly RadioButton[] mOptions;
        private readonly T mNone;

        protected OptionsControl(T none, params (string Text, T Value)[] options)
        {
            mNone = none;
            mOptions = new RadioButton[options.Length];
            for (int row = 0; row < options.Length; row++)
            {
                RadioButton option = new RadioButton();
                option.Name = "radio" + options[row].Value;
                option.Text = options[row].Text;
                option.Tag = options[row].Value;
                option.AutoSize = true;
                option.Location = new Point(3, row * 24 + 3);
                this.Controls.Add(option);
                mOptions[row] = option;
            }
            this.Size = new Size(200, options.Length * 24 + 6);
        }

        protected T Selected
        {
            get
            {
                foreach (RadioButton option in mOptions)
                    if (option.Checked)
                        return (T)option.Tag;
                return mNone;
            }
            set
            {
                // A value that no button holds, such as the none value when it is not among the
                // options, leaves every button unchecked.
                foreach (RadioButton option in mOptions)
                    option.Checked = option.Tag.Equals(value);
            }
        }
    }
}
