using System.Windows.Forms;

namespace BELNETEC.Utilities
{
    /// <summary>
    /// Form helpers that 008 and 005 call; written here, the lowest part that both reach.
    /// </summary>
    public static class FormsUtils
    {
        /// <summary>
        /// Walks up the parent chain, so a control inside a designer-hosted form counts as in design mode even when its
        /// own Site is null.
        /// </summary>
        public static bool IsInDesingMode(Control ctrl)
        {
            while (ctrl != null)
            {
                if (ctrl.Site != null && ctrl.Site.DesignMode) return true;
                ctrl = ctrl.Parent;
            }
            return false;
        }
    }
}
