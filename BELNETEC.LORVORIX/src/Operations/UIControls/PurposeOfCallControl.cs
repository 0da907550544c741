/*
 * Offers a fixed set of port-call purposes through OptionsControl. The base constructor gets None
 * as the no-choice value and one label-value pair per option. SelectedPurposeOfCall passes reads
 * and writes straight to the base Selected.
 */
using System.ComponentModel;
using BELNETEC.LORVORIX.Properties;
using BELNETEC.LORVORIX.Protocol.Model;

namespace BELNETEC.LORVORIX.Operations.UIControls
{
    /// <summary>
    /// Why the vessel calls at port: one option per PurposeOfCallType; None while none is
    /// picked.
    /// </summary>
    public class PurposeOfCallControl : OptionsControl<PurposeOfCallType>
    {
        public PurposeOfCallControl()
            : base(PurposeOfCallType.None,
                ("Landing", PurposeOfCallType.LAN),
                (Resources.Transhipment, PurposeOfCallType.TRA),
                ("Access to services", PurposeOfCallType.ACS),
                (Resources.Other, PurposeOfCallType.OTH))
        {
        }

        /// <summary>
        /// Hidden keeps the designer from writing this property into form code, so it is set only
        /// at run time.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PurposeOfCallType SelectedPurposeOfCall
        {
            get { return Selected; }
            set { Selected = value; }
        }
    }
}
