using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace BELNETEC.LORVORIX.UIControls
{
    /// <summary>
    /// The plain dialog look of the program: a fixed white dialog centred on its owner, with no
    /// minimize or maximize box and no task bar entry.
    /// </summary>
    public class LightForm : Form
    {
        public LightForm()
        {
            this.BackColor = Color.White;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
        }
    }

    /// <summary>
    /// A LightForm whose background fades from white at the top to light blue at the bottom.
    /// </summary>
    public class GradientLightForm : LightForm
    {
        public GradientLightForm()
        {
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            if (this.ClientRectangle.Width == 0 || this.ClientRectangle.Height == 0)
                return;

            using (LinearGradientBrush brush = new LinearGradientBrush(this.ClientRectangle,
                Color.White, Color.FromArgb(216, 236, 248), LinearGradientMode.Vertical))
            {
                e.Graphics.FillRectangle(brush, this.ClientRectangle);
            }
        }
    }
}
