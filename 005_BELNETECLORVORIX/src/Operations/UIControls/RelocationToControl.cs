using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BELNETEC.LORVORIX.Properties;
using BELNETEC.LORVORIX.Protocol.Model;

namespace BELNETEC.LORVORIX.Operations.UIControls
{
    /// <summary>
    /// Where relocated fish goes: one option per RelocationTo; None while none is picked.
    /// </summary>
    public class RelocationToControl : UserControl
    {
        private readonly RadioButton[] mOptions;

        public RelocationToControl()
        {
            mOptions = new RadioButton[] {
                AddOption("Keep net", RelocationTo.KNE, 0),
                AddOption(Resources.Cage, RelocationTo.CGE, 1),
                AddOption(Resources.Barge, RelocationTo.BRG, 2),
                AddOption(Resources.Hull, RelocationTo.HUL, 3) };
            this.Size = new Size(200, 4 * 24 + 6);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RelocationTo SelectedRelocationTo
        {
            get
            {
                foreach (RadioButton option in mOptions)
                    if (option.Checked)
                        return (RelocationTo)option.Tag;
                return RelocationTo.None;
            }
            set
            {
                foreach (RadioButton option in mOptions)
                    option.Checked = (RelocationTo)option.Tag == value;
            }
        }

        private RadioButton AddOption(string text, RelocationTo value, int row)
        {
            RadioButton option = new RadioButton();
            option.Name = "radio" + value;
            option.Text = text;
            option.Tag = value;
            option.AutoSize = true;
            option.Location = new Point(3, row * 24 + 3);
            this.Controls.Add(option);
            return option;
        }
    }
}
