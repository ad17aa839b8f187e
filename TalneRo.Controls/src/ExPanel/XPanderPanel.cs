/*
 * Provides the sections of an XPanderPanelList and the collection that keeps them attached to it.
 * A left click in a section's caption asks the parent list to expand that section; the Expanded
 * flag itself is set by the list. Each change to the collection is mirrored in the owner's
 * Controls and followed by a layout pass, so adding a panel to XPanderPanels is what puts it on
 * screen.
 */
namespace TalneRo.ExPanel
{
    using System.Collections.ObjectModel;
    using System.Windows.Forms;

    /// <summary>
    /// One captioned section of an XPanderPanelList. Collapsed, only the caption shows; a click on
    /// the caption expands it.
    /// </summary>
    public class XPanderPanel : BasePanel
    {
        /// <summary>
        /// Read by the list's layout to give this panel the spare height, and set by
        /// XPanderPanelList.Expand.
        /// </summary>
        internal bool Expanded;

        protected override void OnMouseClick(MouseEventArgs e)
        {
            base.OnMouseClick(e);
            XPanderPanelList list = Parent as XPanderPanelList;
            // This only acts when the direct parent is an XPanderPanelList. Clicking the caption
            // of a panel that is already expanded keeps it expanded; a panel collapses only when
            // another one is expanded.
            if (list != null && e.Button == MouseButtons.Left && CaptionRectangle.Contains(e.Location))
                list.Expand(this);
        }
    }

    /// <summary>
    /// The panels of an XPanderPanelList, kept in step with the list's Controls.
    /// </summary>
    public class XPanderPanelCollection : Collection<XPanderPanel>
    {
        private readonly XPanderPanelList owner;

        internal XPanderPanelCollection(XPanderPanelList owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, XPanderPanel item)
        {
            base.InsertItem(index, item);
            // Controls.Add appends, so after an insert in the middle the order in Controls can
            // differ from the collection's; layout follows the collection's order.
            owner.Controls.Add(item);
            owner.PerformLayout();
        }

        protected override void SetItem(int index, XPanderPanel item)
        {
            // The old panel is taken out of Controls before it is replaced, so it does not stay on
            // screen without being in the collection.
            owner.Controls.Remove(this[index]);
            base.SetItem(index, item);
            owner.Controls.Add(item);
            owner.PerformLayout();
        }

        protected override void RemoveItem(int index)
        {
            owner.Controls.Remove(this[index]);
            base.RemoveItem(index);
            owner.PerformLayout();
        }

        protected override void ClearItems()
        {
            // The panels are removed from Controls before base.ClearItems, because the loop needs
            // the items still in the collection.
            foreach (XPanderPanel panel in this)
                owner.Controls.Remove(panel);
            base.ClearItems();
            owner.PerformLayout();
        }
    }
}
