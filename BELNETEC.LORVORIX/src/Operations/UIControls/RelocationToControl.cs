/*
 * Offers a fixed set of destinations for relocated fish through OptionsControl. RelocationTo.None
 * stands for no choice, each tuple pairs a label with a value, and SelectedRelocationTo maps onto
 * the base Selected.
 */
using System.ComponentModel;
using BELNETEC.LORVORIX.Properties;
using BELNETEC.LORVORIX.Protocol.Model;

namespace BELNETEC.LORVORIX.Operations.UIControls
{
    /// <summary>
    /// Where relocated fish goes: one option per RelocationTo; None while none is picked.
    /// </summary>
    public class RelocationToControl : OptionsControl<RelocationTo>
    {
        public RelocationToControl()
            : base(RelocationTo.None,
                ("Keep net", RelocationTo.KNE),
                (Resources.Cage, RelocationTo.CGE),
                (Resources.Barge, RelocationTo.BRG),
                (Resources.Hull, RelocationTo.HUL))
        {
        }

        /// <summary>
        /// Hidden stops the designer from saving this value into form code.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public RelocationTo SelectedRelocationTo
        {
            get { return Selected; }
            set { Selected = value; }
        }
    }
}
