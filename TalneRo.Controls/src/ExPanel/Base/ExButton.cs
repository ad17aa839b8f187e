/*
 * Draws a bordered tile with an image, wrapped text and an optional close icon, and reports left
 * clicks through ExClick with a flag that says whether the click landed on the close icon. Each
 * property setter stores its value and calls Invalidate, so OnPaint always redraws from the
 * fields. Mouse enter and leave toggle the hover flag, which switches the fill and border colours.
 * Align and TextFlags turn the same ContentAlignment value into a pixel position for the image and
 * into TextRenderer flags for the text, so both follow the same nine-way layout.
 */
namespace TalneRo.ExPanel.Base
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Click of an ExButton; isClosed is true when the close icon was hit.
    /// </summary>
    public delegate void ExClickHandler(object sender, bool isClosed);

    /// <summary>
    /// A tile button showing Image and Text, with an optional close icon in the top-right corner.
    /// </summary>
    public class ExButton : Control
    {
        private Image image;
        private Image closeIcon;
        private int closeIconSize = 16;
        private bool showCloseIcon;
        private Point adjustImageLocation;
        private ContentAlignment imageAlign = ContentAlignment.MiddleCenter;
        private ContentAlignment textAlign = ContentAlignment.MiddleCenter;
        /// <summary>
        /// True between mouse enter and mouse leave; OnPaint then adds a translucent highlight fill
        /// and draws the border in the highlight colour.
        /// </summary>
        private bool hover;

        public event ExClickHandler ExClick;

        public ExButton()
        {
            // UserPaint with AllPaintingInWmPaint leaves all drawing to OnPaint. ResizeRedraw
            // repaints on every resize, which is needed because the close icon square and the
            // aligned content depend on ClientSize.
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw |
                ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
        }

        public Image Image
        {
            get { return image; }
            set { image = value; Invalidate(); }
        }

        public Image CloseIcon
        {
            get { return closeIcon; }
            set { closeIcon = value; Invalidate(); }
        }

        public int CloseIconSize
        {
            get { return closeIconSize; }
            set { closeIconSize = value; Invalidate(); }
        }

        public bool ShowCloseIcon
        {
            get { return showCloseIcon; }
            set { showCloseIcon = value; Invalidate(); }
        }

        /// <summary>
        /// Offset added to the aligned image position.
        /// </summary>
        public Point AdjustImageLocation
        {
            get { return adjustImageLocation; }
            set { adjustImageLocation = value; Invalidate(); }
        }

        public ContentAlignment ImageAlign
        {
            get { return imageAlign; }
            set { imageAlign = value; Invalidate(); }
        }

        public ContentAlignment TextAlign
        {
            get { return textAlign; }
            set { textAlign = value; Invalidate(); }
        }

        private Rectangle CloseIconRectangle
        {
            // A square of closeIconSize pixels pinned to the top-right corner. For example, a
            // width of 100 and a size of 16 give (84, 0, 16, 16). OnPaint and the click hit test
            // both use it, so the drawn icon and the clickable area stay the same.
            get { return new Rectangle(ClientSize.Width - closeIconSize, 0, closeIconSize, closeIconSize); }
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Invalidate();
        }

        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            hover = true;
            Invalidate();
        }

        protected override void OnMouseLeave(EventArgs e)
        {
            base.OnMouseLeave(e);
            hover = false;
            Invalidate();
        }

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            // Only left clicks raise ExClick. The close flag depends on showCloseIcon and the
            // point lying in the corner square, not on whether a CloseIcon image is set.
            if (e.Button == MouseButtons.Left && ExClick != null)
                ExClick(this, showCloseIcon && CloseIconRectangle.Contains(e.Location));
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            Rectangle r = ClientRectangle;
            if (hover)
            {
                // An alpha of 60 out of 255 tints the area and still lets the background show
                // through.
                using (SolidBrush brush = new SolidBrush(Color.FromArgb(60, SystemColors.Highlight)))
                    e.Graphics.FillRectangle(brush, r);
            }
            ControlPaint.DrawBorder(e.Graphics, r, hover ? SystemColors.Highlight : SystemColors.ControlDark, ButtonBorderStyle.Solid);
            if (image != null)
            {
                Point p = Align(r, image.Size, imageAlign);
                // The image keeps its natural size. AdjustImageLocation shifts it after alignment,
                // so a negative offset can move it up or left of the aligned spot.
                e.Graphics.DrawImage(image, p.X + adjustImageLocation.X, p.Y + adjustImageLocation.Y, image.Width, image.Height);
            }
            // The text is laid over the whole client area with word wrap. It is drawn after the
            // image, so it sits on top where the two overlap.
            TextRenderer.DrawText(e.Graphics, Text, Font, r, ForeColor, TextFlags(textAlign) | TextFormatFlags.WordBreak);
            // The close icon is drawn last, scaled into its square, so it covers the image and
            // text in that corner.
            if (showCloseIcon && closeIcon != null)
                e.Graphics.DrawImage(closeIcon, CloseIconRectangle);
        }

        /// <summary>
        /// Tests the alignment against the three members of each column and each row; left and top
        /// need no offset. For example, a 100x60 rectangle with a 32x32 image at MiddleCenter gives
        /// x = 34 and y = 14. An image larger than the rectangle gets a negative offset, which
        /// places it partly outside.
        /// </summary>
        private static Point Align(Rectangle r, Size s, ContentAlignment a)
        {
            int x = r.Left, y = r.Top;
            if ((a & (ContentAlignment.TopCenter | ContentAlignment.MiddleCenter | ContentAlignment.BottomCenter)) != 0)
                x += (r.Width - s.Width) / 2;
            else if ((a & (ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight)) != 0)
                x += r.Width - s.Width;
            if ((a & (ContentAlignment.MiddleLeft | ContentAlignment.MiddleCenter | ContentAlignment.MiddleRight)) != 0)
                y += (r.Height - s.Height) / 2;
            else if ((a & (ContentAlignment.BottomLeft | ContentAlignment.BottomCenter | ContentAlignment.BottomRight)) != 0)
                y += r.Height - s.Height;
            return new Point(x, y);
        }

        /// <summary>
        /// Uses the same column and row tests as Align. Left and Top are both zero-valued
        /// TextFormatFlags, so a TopLeft alignment ends up with no horizontal or vertical bits set.
        /// </summary>
        private static TextFormatFlags TextFlags(ContentAlignment a)
        {
            TextFormatFlags flags = TextFormatFlags.Left;
            if ((a & (ContentAlignment.TopCenter | ContentAlignment.MiddleCenter | ContentAlignment.BottomCenter)) != 0)
                flags = TextFormatFlags.HorizontalCenter;
            else if ((a & (ContentAlignment.TopRight | ContentAlignment.MiddleRight | ContentAlignment.BottomRight)) != 0)
                flags = TextFormatFlags.Right;
            if ((a & (ContentAlignment.MiddleLeft | ContentAlignment.MiddleCenter | ContentAlignment.MiddleRight)) != 0)
                flags |= TextFormatFlags.VerticalCenter;
            else if ((a & (ContentAlignment.BottomLeft | ContentAlignment.BottomCenter | ContentAlignment.BottomRight)) != 0)
                flags |= TextFormatFlags.Bottom;
            return flags;
        }
    }
}
