/*
 * Draws a wizard page's header band. The control fills its parent, has a transparent background
 * and 15-pixel padding. Each paint fills the top HeaderHeight pixels with a vertical blue gradient
 * and writes PageTitle over it in white bold 12-point text. Setting the title or the height
 * invalidates the control, so the header is redrawn.
 */
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace BELNETEC.LORVORIX.UIControls
{
    /// <summary>
    /// One page of a GenericWizardForm: a blue header band of HeaderHeight pixels with the page
    /// title, and the page's controls below it.
    /// </summary>
    public class GenericWizPage : UserControl
    {
        private string mPageTitle = "Wizard Page Title";
        private int mHeaderHeight = 65;

        public GenericWizPage()
        {
            // ResizeRedraw repaints the whole control on resize, so the gradient stretches to the
            // new width. SupportsTransparentBackColor must be set before BackColor can be
            // Color.Transparent.
            this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer | ControlStyles.SupportsTransparentBackColor, true);
            this.BackColor = Color.Transparent;
            this.Dock = DockStyle.Fill;
            this.Padding = new Padding(15);
        }

        /// <summary>
        /// Title drawn in the header; a line break gives a second header line.
        /// </summary>
        [DefaultValue("Wizard Page Title")]
        [Localizable(true)]
        public string PageTitle
        {
            get { return mPageTitle; }
            set { mPageTitle = value; Invalidate(); }
        }

        [DefaultValue(65)]
        public int HeaderHeight
        {
            get { return mHeaderHeight; }
            set { mHeaderHeight = value; Invalidate(); }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            Rectangle header = new Rectangle(0, 0, this.Width, this.HeaderHeight);
            // An empty rectangle makes LinearGradientBrush throw, so nothing is drawn when the
            // size or HeaderHeight is zero or negative.
            if (header.Width <= 0 || header.Height <= 0)
                return;

            using (LinearGradientBrush brush = new LinearGradientBrush(header,
                Color.FromArgb(89, 135, 214), Color.FromArgb(3, 56, 148), LinearGradientMode.Vertical))
            using (Font font = new Font(this.Font.FontFamily, 12f, FontStyle.Bold))
            {
                e.Graphics.FillRectangle(brush, header);
                // The text is inset by the left padding on both sides. For example, a 400-wide
                // control with the default padding of 15 puts the text between x=15 and x=385.
                TextRenderer.DrawText(e.Graphics, this.PageTitle, font, Rectangle.Inflate(header, -this.Padding.Left, 0),
                    Color.White, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
            }
        }
    }
}
