/*
 * A scrollable pane of MozItem controls. MozItemCollection keeps Items and the pane's Controls in
 * step: each insert adds the item as a child, each removal takes it out and clears the selection
 * if that item was selected, and both lay the pane out again. OnLayout places items by their
 * needed sizes, either as full-width rows or as tiles wrapped into rows, shifted by the scroll
 * position. A click selects the item before raising ItemClick. ItemSelected fires only when the
 * selection moves to a new item. BeginInit and EndInit hold off layout while the designer fills
 * the pane.
 */
namespace TalneRo.Controls
{
    using System;
    using System.Collections.Generic;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Layout of a MozPane: items stacked one per row at full width, or icon tiles in rows.
    /// </summary>
    public enum MozPaneStyle
    {
        Vertical,
        Icon
    }

    public class MozItemEventArgs : EventArgs
    {
        public MozItemEventArgs(MozItem mozItem)
        {
            MozItem = mozItem;
        }

        public MozItem MozItem { get; private set; }
    }

    public class MozItemClickEventArgs : MozItemEventArgs
    {
        public MozItemClickEventArgs(MozItem mozItem) : base(mozItem)
        {
        }
    }

    public delegate void MozItemEventHandler(object sender, MozItemEventArgs e);

    public delegate void MozItemClickEventHandler(object sender, MozItemClickEventArgs e);

    /// <summary>
    /// Border styles of an item in its normal, mouse-over and selected states.
    /// </summary>
    public class MozItemBorderStyles
    {
        public ButtonBorderStyle Normal { get; set; }
        public ButtonBorderStyle Focus { get; set; }
        public ButtonBorderStyle Selected { get; set; }
    }

    /// <summary>
    /// Text and background colour of the items.
    /// </summary>
    public class MozItemColors
    {
        private readonly Control owner;
        private Color text = Color.Black;
        private Color background = Color.White;

        internal MozItemColors(Control owner)
        {
            this.owner = owner;
        }

        public Color Text
        {
            get { return text; }
            // Invalidate(true) also repaints the items, because they read these colours while
            // painting.
            set { text = value; owner.Invalidate(true); }
        }

        public Color Background
        {
            get { return background; }
            set { background = value; owner.Invalidate(true); }
        }
    }

    /// <summary>
    /// The items of a MozPane, kept in step with the pane's Controls.
    /// </summary>
    public class MozItemCollection : Collection<MozItem>
    {
        private readonly MozPane owner;

        internal MozItemCollection(MozPane owner)
        {
            this.owner = owner;
        }

        public void AddRange(MozItem[] items)
        {
            foreach (MozItem item in items)
                Add(item);
        }

        protected override void InsertItem(int index, MozItem item)
        {
            // The base insert runs first, so the item is already in the list that OnLayout walks
            // when PerformLayout runs.
            base.InsertItem(index, item);
            // Adding the item to Controls makes the pane its Parent, and the item needs that to
            // find its pane.
            owner.Controls.Add(item);
            owner.PerformLayout();
        }

        protected override void SetItem(int index, MozItem item)
        {
            // Replacing goes through RemoveAt and Insert, so the old item leaves Controls and the
            // selection and the new item is added and laid out.
            RemoveAt(index);
            Insert(index, item);
        }

        protected override void RemoveItem(int index)
        {
            MozItem item = this[index];
            // The item is first taken out of the list, then dropped from the selection, then
            // removed as a child.
            base.RemoveItem(index);
            owner.ItemRemoved(item);
            owner.Controls.Remove(item);
            owner.PerformLayout();
        }

        protected override void ClearItems()
        {
            // The items are copied first, because base.ClearItems empties the list the loop needs.
            List<MozItem> items = new List<MozItem>(this);
            base.ClearItems();
            foreach (MozItem item in items)
            {
                owner.ItemRemoved(item);
                owner.Controls.Remove(item);
            }
            // One layout pass covers the whole clear.
            owner.PerformLayout();
        }
    }

    /// <summary>
    /// A pane of image-and-text items. Clicking an item selects it and raises ItemClick;
    /// ItemSelected is raised whenever another item becomes the selected one.
    /// </summary>
    public class MozPane : ScrollableControl, ISupportInitialize
    {
        private readonly MozItemCollection items;
        private readonly MozItemBorderStyles itemBorderStyles = new MozItemBorderStyles();
        private readonly MozItemColors itemColors;
        private MozItem selectedItem;
        private ImageList imageList;
        private MozPaneStyle style;
        private ButtonBorderStyle borderStyle = ButtonBorderStyle.None;
        private Color borderColor = Color.LightSteelBlue;

        public event MozItemClickEventHandler ItemClick;
        public event MozItemClickEventHandler ItemDoubleClick;
        public event MozItemEventHandler ItemSelected;

        public MozPane()
        {
            // Both helpers hold a reference to this pane, so they are built in the constructor.
            items = new MozItemCollection(this);
            itemColors = new MozItemColors(this);
            // AutoScroll shows scroll bars when laid-out items reach past the client area.
            AutoScroll = true;
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw |
                ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint, true);
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public MozItemCollection Items
        {
            get { return items; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public MozItemBorderStyles ItemBorderStyles
        {
            get { return itemBorderStyles; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public MozItemColors ItemColors
        {
            get { return itemColors; }
        }

        public ImageList ImageList
        {
            get { return imageList; }
            set { imageList = value; PerformLayout(); Invalidate(true); }
        }

        public MozPaneStyle Style
        {
            get { return style; }
            set { style = value; PerformLayout(); }
        }

        /// <summary>
        /// Border drawn round the pane; items use its colour for their borders too.
        /// </summary>
        public ButtonBorderStyle BorderStyle
        {
            get { return borderStyle; }
            set { borderStyle = value; Invalidate(); }
        }

        public Color BorderColor
        {
            get { return borderColor; }
            set { borderColor = value; Invalidate(true); }
        }

        /// <summary>
        /// The selected item, or null.
        /// </summary>
        [Browsable(false)]
        public MozItem SelectedItem
        {
            get { return selectedItem; }
        }

        /// <summary>
        /// Selects the item at index; -1 (or any index outside Items) clears the selection.
        /// ItemSelected is raised when an item becomes selected that was not before.
        /// </summary>
        public void SelectItem(int index)
        {
            // Any index outside Items clears the selection.
            MozItem item = index >= 0 && index < items.Count ? items[index] : null;
            // Selecting the item that is already selected does nothing and raises no event.
            if (item == selectedItem)
                return;
            MozItem old = selectedItem;
            selectedItem = item;
            // Both items are invalidated, so the old one loses its highlight and the new one gains
            // it.
            if (old != null) old.Invalidate();
            if (item != null)
            {
                item.Invalidate();
                // Clearing the selection raises no event.
                if (ItemSelected != null)
                    ItemSelected(this, new MozItemEventArgs(item));
            }
        }

        internal void OnItemClick(MozItem item)
        {
            // IndexOf returns -1 for an item that is not in Items, which clears the selection.
            // ItemClick is still raised for that item.
            SelectItem(items.IndexOf(item));
            if (ItemClick != null)
                ItemClick(this, new MozItemClickEventArgs(item));
        }

        internal void OnItemDoubleClick(MozItem item)
        {
            if (ItemDoubleClick != null)
                ItemDoubleClick(this, new MozItemClickEventArgs(item));
        }

        internal void ItemRemoved(MozItem item)
        {
            if (item == selectedItem)
                selectedItem = null;
        }

        public void BeginInit()
        {
            SuspendLayout();
        }

        public void EndInit()
        {
            // ResumeLayout(true) runs the layout that was held back while the pane was being
            // filled.
            ResumeLayout(true);
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            Rectangle area = ClientRectangle;
            // AutoScrollPosition is negative after scrolling. Positions are computed without
            // scrolling and then shifted by it, which moves the items up and left.
            Point scroll = AutoScrollPosition;
            int x = 2, y = 2, rowHeight = 0;
            foreach (MozItem item in items)
            {
                Size size = item.GetNeededSize();
                if (style == MozPaneStyle.Vertical)
                {
                    // In Vertical style each item fills the client width less 2 px on each side,
                    // never below 0, and keeps the height it needs.
                    item.SetBounds(x + scroll.X, y + scroll.Y, Math.Max(0, area.Width - 4), size.Height);
                    y += size.Height + 2;
                    continue;
                }
                // A tile wraps only if it is not first in its row, so a tile wider than the pane
                // still takes a row of its own. Example with client width 200 and tiles 106 wide:
                // the first tile goes at x=2 and x becomes 110; the second would end at 216, past
                // 198, so it wraps to x=2 on the next row.
                if (x > 2 && x + size.Width > area.Width - 2)
                {
                    x = 2;
                    y += rowHeight + 2;
                    rowHeight = 0;
                }
                item.SetBounds(x + scroll.X, y + scroll.Y, size.Width, size.Height);
                x += size.Width + 2;
                rowHeight = Math.Max(rowHeight, size.Height);
            }
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The pane's border is drawn on the client rectangle after the base painting.
            ControlPaint.DrawBorder(e.Graphics, ClientRectangle, borderColor, borderStyle);
        }
    }
}
