/*
 * Paints a title band that fills the client area with a vertical blue gradient, lighter at the
 * top, and draws LabelText over it in white, bold and left-aligned. Setting LabelText repaints the
 * band.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace BELNETEC.LORVORIX.UIControls
{
    /// <summary>
    /// A title band: LabelText in white bold on a blue gradient.
    /// </summary>
    public class GradientLabel : Control
    {
        private string mLabelText = string.Empty;

        public GradientLabel()
        {
            // With UserPaint and AllPaintingInWmPaint, OnPaint draws the whole control, background
            // included. ResizeRedraw rebuilds the gradient for the new size.
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint, true);
            this.Height = 22;
        }

        [Localizable(true)]
        [DefaultValue("")]
        public string LabelText
        {
            get { return mLabelText; }
            // A null value is stored as an empty string, so OnPaint always has text to draw.
            set { mLabelText = value ?? string.Empty; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // LinearGradientBrush throws on an empty rectangle, so a collapsed control paints
            // nothing.
            if (this.Width == 0 || this.Height == 0)
                return;

            using (LinearGradientBrush brush = new LinearGradientBrush(this.ClientRectangle,
                Color.FromArgb(89, 135, 214), Color.FromArgb(3, 56, 148), LinearGradientMode.Vertical))
            using (Font font = new Font(this.Font, FontStyle.Bold))
            {
                e.Graphics.FillRectangle(brush, this.ClientRectangle);
                TextRenderer.DrawText(e.Graphics, mLabelText, font, this.ClientRectangle, Color.White,
                    TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
            }
        }
    }
}
