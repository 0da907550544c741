/*
 * Paints a partly transparent linear gradient over a standard button after the base class has
 * drawn it, so the normal face and text show through the tint. The two colors and the direction
 * are plain designer properties stored in fields, and OnPaint reads them on every repaint.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

namespace BELNETEC.LORVORIX.UIControls
{
    class GradientButton : Button
    {
        Pen p = new Pen(Color.Black);

        /// <summary>
        /// Setters below only store the value, so a changed color or mode shows at the next
        /// repaint.
        /// </summary>
        private Color _GradientStartColor = Color.FromArgb(216, 236, 248);
        private Color _GradientEndColor = Color.FromArgb(136, 176, 224);
        private LinearGradientMode _GradientFillMode = LinearGradientMode.Vertical;

        public GradientButton()
        {
            // Matches the True DefaultValue on the AutoSize override, so the designer treats this
            // setting as the default.
            base.AutoSize = true;
            
        }

        [DefaultValue(typeof(Color), "0, 0, 0")]
        public override Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }
            set
            {
                base.ForeColor = value;
            }
        }

        [DefaultValue(typeof(Boolean), "True")]
        public override bool AutoSize
        {
            get
            {
                return base.AutoSize;
            }
            set
            {
                base.AutoSize = value;
            }
        }


        [DefaultValue(typeof(Color), "216, 236, 248")]
        public Color GradientStartColor
        {
            get
            {
                return _GradientStartColor;
            }
            set
            {
                _GradientStartColor = value;
            }
        }

        [DefaultValue(typeof(Color), "136, 176, 224")]
        public Color GradientEndColor
        {
            get
            {
                return _GradientEndColor;
            }
            set
            {
                _GradientEndColor = value;
            }
        }

        [DefaultValue(typeof(LinearGradientMode), "Vertical")]
        public LinearGradientMode GradientFillMode
        {
            get
            {
                return _GradientFillMode;
            }
            set
            {
                _GradientFillMode = value;
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);

            // LinearGradientBrush throws on a rectangle with zero width or height, so painting
            // stops here.
            if (this.Width == 0 || this.Height == 0)
            {
                return;
            }

            // Alpha 100 of 255 gives about 39% opacity, so the default start color becomes ARGB
            // (100, 216, 236, 248).
            Color vStartColor = Color.FromArgb(100, this.GradientStartColor);
            Color vEndColor = Color.FromArgb(100, this.GradientEndColor);

            Graphics g;
            g = e.Graphics;

            // The gradient spans the control's full size, so with Vertical mode it runs from the
            // start color at the top edge to the end color at the bottom.
            Rectangle vRect = new Rectangle(0, 0, this.Width, this.Height);
            LinearGradientBrush vBrush = new LinearGradientBrush(vRect, vStartColor, vEndColor, this.GradientFillMode);

            g.FillRectangle(vBrush, this.ClientRectangle);
        }
    }
}
