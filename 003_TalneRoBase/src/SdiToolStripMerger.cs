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
            IToolStripMergableForm child = hostingForm.ActiveMdiChild as IToolStripMergableForm;
            ToolStrip childToolStrip = child == null ? null : child.MergedToolStrip;
            if (childToolStrip == mergedToolStrip) return;
            if (mergedToolStrip != null) ToolStripManager.RevertMerge(MainToolStrip, mergedToolStrip);
            mergedToolStrip = childToolStrip;
            if (mergedToolStrip != null) ToolStripManager.Merge(mergedToolStrip, MainToolStrip);
        }
    }
}
