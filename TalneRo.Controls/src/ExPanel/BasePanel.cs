/*
 * Paints a gradient caption strip across the top of a panel, with an optional scaled image and
 * single-line text, and moves DisplayRectangle down by the caption height so docked children are
 * laid out under it. The colours come from GetCaptionColors and the direction from
 * CaptionGradientMode. Both are virtual, so a derived panel can restyle the caption while OnPaint
 * stays shared. Changing CaptionHeight runs layout again as well as repainting, because it moves
 * the children.
 */
namespace TalneRo.ExPanel
{
    using System.ComponentModel;
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    /// <summary>
    /// A panel with a caption strip on top showing Image and Text. Child controls are laid out
    /// below the caption.
    /// </summary>
    public class BasePanel : System.Windows.Forms.Panel
    {
        private Font captionFont;
        private int captionHeight = 25;
        private PanelStyle panelStyle;
        private Image image;

        public BasePanel()
        {
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw |
                ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
        }

        public Font CaptionFont
        {
            // A null field means the caption follows the control's Font, so a CaptionFont that is
            // never set tracks later Font changes.
            get { return captionFont ?? Font; }
            set { captionFont = value; Invalidate(); }
        }

        [DefaultValue(25)]
        public int CaptionHeight
        {
            get { return captionHeight; }
            // PerformLayout is needed because DisplayRectangle depends on captionHeight, so docked
            // children must be placed again.
            set { captionHeight = value; PerformLayout(); Invalidate(); }
        }

        public PanelStyle PanelStyle
        {
            get { return panelStyle; }
            set { panelStyle = value; Invalidate(); }
        }

        /// <summary>
        /// Image drawn at the left of the caption.
        /// </summary>
        public Image Image
        {
            get { return image; }
            set { image = value; Invalidate(); }
        }

        protected Rectangle CaptionRectangle
        {
            get { return new Rectangle(0, 0, ClientSize.Width, captionHeight); }
        }

        /// <summary>
        /// The area below the caption, where docked children go.
        /// </summary>
        public override Rectangle DisplayRectangle
        {
            get
            {
                Rectangle r = base.DisplayRectangle;
                r.Y += captionHeight;
                // Clamped at zero so a panel shorter than its caption gets an empty area instead
                // of a negative height. For example, a panel 20 high with a caption of 25 gives Y
                // 25 and height 0.
                r.Height = System.Math.Max(0, r.Height - captionHeight);
                return r;
            }
        }

        /// <summary>
        /// Caption colours: the PanelStyle's unless a derived panel sets its own.
        /// </summary>
        protected virtual void GetCaptionColors(out Color begin, out Color middle, out Color end, out Color text)
        {
            PanelColors.Caption(panelStyle, out begin, out end, out text);
            // Color.Empty means there is no middle stop, so OnPaint keeps a plain two-colour
            // gradient.
            middle = Color.Empty;
        }

        protected virtual LinearGradientMode CaptionGradientMode
        {
            get { return LinearGradientMode.Vertical; }
        }

        protected override void OnTextChanged(System.EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle caption = CaptionRectangle;
            // A LinearGradientBrush cannot be built on a zero-sized rectangle. The caption is
            // therefore skipped entirely when the panel has no width or the caption height is zero
            // or less.
            if (caption.Width <= 0 || caption.Height <= 0)
                return;
            Color begin, middle, end, text;
            GetCaptionColors(out begin, out middle, out end, out text);
            using (LinearGradientBrush brush = new LinearGradientBrush(caption, begin, end, CaptionGradientMode))
            {
                if (!middle.IsEmpty)
                {
                    // Three evenly spaced stops put the middle colour at the centre of the
                    // caption.
                    ColorBlend blend = new ColorBlend();
                    blend.Colors = new Color[] { begin, middle, end };
                    blend.Positions = new float[] { 0f, 0.5f, 1f };
                    brush.InterpolationColors = blend;
                }
                e.Graphics.FillRectangle(brush, caption);
            }
            int x = 4;
            if (image != null)
            {
                // Scales the image to the caption height less 4 pixels, never enlarging it, and
                // keeps its aspect ratio. For example, in a caption 25 high a 32x16 image stays
                // 32x16, while a 48x48 image becomes 21x21. An image of height zero gets width 0
                // rather than a division by zero.
                int h = System.Math.Min(image.Height, caption.Height - 4);
                int w = image.Height > 0 ? image.Width * h / image.Height : 0;
                e.Graphics.DrawImage(image, x, (caption.Height - h) / 2, w, h);
                x += w + 4;
            }
            // The text starts 4 pixels after the image, or at 4 with no image, and keeps a 4-pixel
            // right margin.
            Rectangle textRect = new Rectangle(x, 0, caption.Width - x - 4, caption.Height);
            TextRenderer.DrawText(e.Graphics, Text, CaptionFont, textRect, text,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine);
        }
    }
}
