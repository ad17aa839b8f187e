/*
 * Defines the entries a MozPane shows. Each MozItem is a child control that paints its own image
 * and text and passes clicks to its parent pane. The pane's ImageList, ItemColors,
 * ItemBorderStyles, BorderColor and SelectedItem decide what an item draws, so an item outside a
 * MozPane paints nothing. The pane calls GetNeededSize while laying out. A change to an item's
 * text or alignment asks the pane to lay out again.
 */
namespace TalneRo.Controls
{
    using System;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Where an item's text sits: right of the image, or centred below it.
    /// </summary>
    public enum MozTextAlign
    {
        Right,
        BottomCenter
    }

    /// <summary>
    /// The images of an item for its three states. An index points into the pane's ImageList and
    /// wins over the image; a state with neither shows the Normal image.
    /// </summary>
    public class MozItemImages
    {
        public int Normal { get; set; } = -1;
        public int Focus { get; set; } = -1;
        public int Selected { get; set; } = -1;
        public Image NormalImage { get; set; }
        public Image FocusImage { get; set; }
        public Image SelectedImage { get; set; }
    }

    /// <summary>
    /// One entry of a MozPane: an image and a text. Focus is the mouse-over state.
    /// </summary>
    [ToolboxItem(false)]
    public class MozItem : Control
    {
        private readonly MozItemImages images = new MozItemImages();
        private MozTextAlign textAlign;
        private bool hover;

        public MozItem()
        {
            // The item draws all of itself in OnPaint with double buffering to avoid flicker.
            // ResizeRedraw repaints on every resize because image and text positions depend on the
            // size.
            SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer |
                ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public MozItemImages Images
        {
            get { return images; }
        }

        public MozTextAlign TextAlign
        {
            get { return textAlign; }
            // Alignment changes the size the item needs, so the pane has to place its items again.
            set { textAlign = value; if (Pane != null) Pane.PerformLayout(); }
        }

        private MozPane Pane
        {
            get { return Parent as MozPane; }
        }

        internal bool IsSelected
        {
            get { return Pane != null && Pane.SelectedItem == this; }
        }

        internal Image GetImage(int index, Image image)
        {
            ImageList list = Pane == null ? null : Pane.ImageList;
            // An index inside the pane's ImageList wins. Otherwise, for example with -1 or an
            // index past the end, the Image property is used, and that may be null.
            if (list != null && index >= 0 && index < list.Images.Count)
                return list.Images[index];
            return image;
        }

        private Image CurrentImage
        {
            get
            {
                Image normal = GetImage(images.Normal, images.NormalImage);
                Image state = null;
                // Selected wins over hover. A state with no image of its own falls back to normal:
                // a hovered item with Focus -1 and no FocusImage shows its Normal image.
                if (IsSelected)
                    state = GetImage(images.Selected, images.SelectedImage);
                else if (hover)
                    state = GetImage(images.Focus, images.FocusImage);
                return state ?? normal;
            }
        }

        /// <summary>
        /// Size the item needs for its image and text; width is the text's for BottomCenter.
        /// </summary>
        internal Size GetNeededSize()
        {
            Image image = GetImage(images.Normal, images.NormalImage);
            Size img = image == null ? Size.Empty : image.Size;
            // Null text is measured as empty.
            Size text = TextRenderer.MeasureText(Text ?? "", Font);
            // Example with a 32x32 image and text measuring 60x15: BottomCenter needs
            // (max(32,60)+8, 32+15+10) = (68, 57), while Right needs (32+60+14, max(32,15)+8) =
            // (106, 40).
            if (textAlign == MozTextAlign.BottomCenter)
                return new Size(Math.Max(img.Width, text.Width) + 8, img.Height + text.Height + 10);
            return new Size(img.Width + text.Width + 14, Math.Max(img.Height, text.Height) + 8);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            if (Pane != null) Pane.PerformLayout();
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

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            // The pane selects this item before it raises ItemClick.
            if (Pane != null) Pane.OnItemClick(this);
        }

        protected override void OnDoubleClick(EventArgs e)
        {
            base.OnDoubleClick(e);
            if (Pane != null) Pane.OnItemDoubleClick(this);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            MozPane pane = Pane;
            if (pane == null)
                return;
            Rectangle r = ClientRectangle;
            Color back = pane.ItemColors.Background;
            // The border style follows the state, but the colour always comes from the pane's
            // BorderColor.
            ButtonBorderStyle border = pane.ItemBorderStyles.Normal;
            if (IsSelected)
            {
                back = Color.FromArgb(193, 210, 238);
                border = pane.ItemBorderStyles.Selected;
            }
            else if (hover)
            {
                back = Color.FromArgb(224, 232, 246);
                border = pane.ItemBorderStyles.Focus;
            }
            using (SolidBrush brush = new SolidBrush(back))
                e.Graphics.FillRectangle(brush, r);
            ControlPaint.DrawBorder(e.Graphics, r, pane.BorderColor, border);

            Image image = CurrentImage;
            Size img = image == null ? Size.Empty : image.Size;
            Rectangle textRect;
            // Text that does not fit is cut off with an ellipsis on one line.
            TextFormatFlags flags = TextFormatFlags.EndEllipsis | TextFormatFlags.SingleLine;
            if (textAlign == MozTextAlign.BottomCenter)
            {
                if (image != null)
                    e.Graphics.DrawImage(image, (r.Width - img.Width) / 2, 4, img.Width, img.Height);
                // The image sits 4 px from the top, and the text starts 2 px below it.
                textRect = new Rectangle(0, img.Height + 6, r.Width, r.Height - img.Height - 6);
                flags |= TextFormatFlags.HorizontalCenter | TextFormatFlags.Top;
            }
            else
            {
                if (image != null)
                    e.Graphics.DrawImage(image, 4, (r.Height - img.Height) / 2, img.Width, img.Height);
                // The text starts 10 px right of the image: a 4 px margin plus a 6 px gap. These
                // gaps fit within the padding that GetNeededSize adds.
                textRect = new Rectangle(img.Width + 10, 0, r.Width - img.Width - 10, r.Height);
                flags |= TextFormatFlags.Left | TextFormatFlags.VerticalCenter;
            }
            TextRenderer.DrawText(e.Graphics, Text, Font, textRect, pane.ItemColors.Text, flags);
        }
    }
}
