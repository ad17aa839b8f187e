/*
 * Keeps the MDI parent's main tool strip showing the items of the active child, if that child
 * offers a merged tool strip. Setting HostingForm moves the MdiChildActivate subscription from the
 * old form to the new one. On each activation the handler reverts the strip merged before and then
 * merges the new child's strip. mergedToolStrip and mergedForm record what is merged at that
 * moment. When a merged child closes, its items are reverted and the handler runs again later
 * through BeginInvoke, so the next active child can merge its strip.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

namespace TalneRo.Base
{
    /// <summary>
    /// Merges the active MDI child's MergedToolStrip (IToolStripMergableForm) into MainToolStrip of
    /// HostingForm, and takes it out again when another child becomes active.
    /// </summary>
    public class SdiToolStripMerger : Component, ISupportInitialize
    {
        private Form hostingForm;
        private ToolStrip mergedToolStrip;
        private Form mergedForm;

        public Form HostingForm
        {
            get { return hostingForm; }
            set
            {
                if (hostingForm != null) hostingForm.MdiChildActivate -= HostingForm_MdiChildActivate;
                hostingForm = value;
                if (hostingForm != null) hostingForm.MdiChildActivate += HostingForm_MdiChildActivate;
            }
        }

        public ToolStrip MainToolStrip { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        private void HostingForm_MdiChildActivate(object sender, EventArgs e)
        {
            if (MainToolStrip == null) return;
            Form active = hostingForm.ActiveMdiChild;
            // A child that is closing or already disposed can still be reported as ActiveMdiChild.
            // Treating it as no child keeps its strip from being merged again.
            if (active != null && (active.IsDisposed || active.Disposing)) active = null;
            IToolStripMergableForm child = active as IToolStripMergableForm;
            ToolStrip childToolStrip = child == null ? null : child.MergedToolStrip;
            // When the strip is the same one, including both being null, nothing changes, so
            // repeated activations never merge the same items twice.
            if (childToolStrip == mergedToolStrip) return;
            // The old items are reverted before the new ones are merged, so the main strip holds
            // only one child's items at a time.
            if (mergedToolStrip != null) ToolStripManager.RevertMerge(MainToolStrip, mergedToolStrip);
            if (mergedForm != null) mergedForm.FormClosed -= MergedForm_FormClosed;
            mergedToolStrip = childToolStrip;
            mergedForm = childToolStrip == null ? null : active;
            if (mergedToolStrip == null) return;
            ToolStripManager.Merge(mergedToolStrip, MainToolStrip);
            mergedForm.FormClosed += MergedForm_FormClosed;
        }

        /// <summary>
        /// A closed child gives its items back at once, and the child that is active after it
        /// merges its own.
        /// </summary>
        private void MergedForm_FormClosed(object sender, FormClosedEventArgs e)
        {
            ((Form)sender).FormClosed -= MergedForm_FormClosed;
            ToolStripManager.RevertMerge(MainToolStrip, mergedToolStrip);
            mergedToolStrip = null;
            mergedForm = null;
            // BeginInvoke defers the re-check until the close has finished and ActiveMdiChild
            // names the next child. It needs a window handle, so the re-check is skipped when the
            // host has none.
            if (hostingForm.IsHandleCreated) hostingForm.BeginInvoke(new EventHandler(HostingForm_MdiChildActivate), hostingForm, EventArgs.Empty);
        }
    }
}
