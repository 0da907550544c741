using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace TestProject
{
    /// <summary>
    /// A panel whose background is a linear gradient between two colours, used for the blue
    /// title bars of the forms.
    /// </summary>
    public class GradientPanel : Panel
    {
        private Color _GradientStartColor = Color.FromArgb(89, 135, 214);
        private Color _GradientEndColor = Color.FromArgb(3, 56, 148);

        public GradientPanel()
        {
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint, true);
        }

        [DefaultValue(typeof(Color), "89, 135, 214")]
        public Color GradientStartColor
        {
            get { return _GradientStartColor; }
            set { _GradientStartColor = value; Invalidate(); }
        }

        [DefaultValue(typeof(Color), "3, 56, 148")]
        public Color GradientEndColor
        {
            get { return _GradientEndColor; }
            set { _GradientEndColor = value; Invalidate(); }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // LinearGradientBrush throws on an empty rectangle, so a collapsed panel paints
            // nothing.
            if (this.ClientRectangle.Width == 0 || this.ClientRectangle.Height == 0)
                return;

            using (LinearGradientBrush brush = new LinearGradientBrush(this.ClientRectangle,
                this.GradientStartColor, this.GradientEndColor, LinearGradientMode.Vertical))
            {
                e.Graphics.FillRectangle(brush, this.ClientRectangle);
            }
        }
    }
}
