using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using BELNETEC.LORVORIX.Properties;
using BELNETEC.LORVORIX.Protocol.Model;

namespace BELNETEC.LORVORIX.Operations.UIControls
{
    /// <summary>
    /// Why the vessel calls at port: one option per PurposeOfCallType; None while none is
    /// picked.
    /// </summary>
    public class PurposeOfCallControl : UserControl
    {
        private readonly RadioButton[] mOptions;

        public PurposeOfCallControl()
        {
            mOptions = new RadioButton[] {
                AddOption("Landing", PurposeOfCallType.LAN, 0),
                AddOption(Resources.Transhipment, PurposeOfCallType.TRA, 1),
                AddOption("Access to services", PurposeOfCallType.ACS, 2),
                AddOption(Resources.Other, PurposeOfCallType.OTH, 3) };
            this.Size = new Size(200, 4 * 24 + 6);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PurposeOfCallType SelectedPurposeOfCall
        {
            get
            {
                foreach (RadioButton option in mOptions)
                    if (option.Checked)
                        return (PurposeOfCallType)option.Tag;
                return PurposeOfCallType.None;
            }
            set
            {
                foreach (RadioButton option in mOptions)
                    option.Checked = (PurposeOfCallType)option.Tag == value;
            }
        }

        private RadioButton AddOption(string text, PurposeOfCallType value, int row)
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
