/*
 * Stacks its panels from top to bottom in collection order, each at its caption height, and gives
 * the expanded one the height left over. Expand sets the flag on at most one panel, then runs
 * layout again and repaints the children as well.
 */
namespace TalneRo.ExPanel
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// A stack of XPanderPanels of which at most one is expanded: it fills the height the other
    /// panels' captions leave.
    /// </summary>
    public class XPanderPanelList : ScrollableControl
    {
        private readonly XPanderPanelCollection panels;

        public XPanderPanelList()
        {
            panels = new XPanderPanelCollection(this);
            SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.ResizeRedraw, true);
        }

        public XPanderPanelCollection XPanderPanels
        {
            get { return panels; }
        }

        public CaptionStyle CaptionStyle { get; set; }
        public Color GradientBackground { get; set; }
        public PanelStyle PanelStyle { get; set; }

        /// <summary>
        /// Expands the given panel and collapses the others.
        /// </summary>
        public void Expand(XPanderPanel panel)
        {
            foreach (XPanderPanel p in panels)
                p.Expanded = p == panel;
            PerformLayout();
            // Passing true repaints the child panels too, because their sizes, and so their drawn
            // content, change.
            Invalidate(true);
        }

        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            Rectangle area = DisplayRectangle;
            // This is the total height of all captions, including the expanded panel's.
            int captions = 0;
            foreach (XPanderPanel p in panels)
                captions += p.CaptionHeight;
            int y = area.Top;
            foreach (XPanderPanel p in panels)
            {
                int height = p.CaptionHeight;
                if (p.Expanded)
                    height = System.Math.Max(height, area.Height - captions + p.CaptionHeight);
                p.SetBounds(area.Left, y, area.Width, height);
                y += height;
            }
        }
    }
}
