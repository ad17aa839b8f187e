/*
 * Lets a colour scheme supply tool strip colours by filling a dictionary keyed by KnownColors
 * instead of overriding each property. Each overridden property asks FromTable for its key and
 * passes the system professional colour as the fallback. FromTable creates and fills the
 * dictionary through the virtual InitColors on the first lookup, so a derived scheme's InitColors
 * runs once, after construction, when a colour is first read. A key missing from the dictionary
 * returns the fallback, so a scheme need set only the colours it changes.
 */
namespace TalneRo.ExPanel
{
    using System.Collections.Generic;
    using System.Drawing;

    /// <summary>
    /// Tool strip colour table driven by a dictionary. A derived scheme fills the dictionary in
    /// InitColors; a colour it leaves out falls back to the system's professional colour.
    /// </summary>
    public class ProfessionalColorTable : System.Windows.Forms.ProfessionalColorTable
    {
        /// <summary>
        /// Keys of the colour dictionary; each names the colour-table property it sets.
        /// </summary>
        public enum KnownColors
        {
            ButtonPressedGradientBegin,
            ButtonPressedGradientEnd,
            ButtonPressedGradientMiddle,
            ButtonSelectedBorder,
            ButtonSelectedGradientBegin,
            ButtonSelectedGradientEnd,
            ButtonSelectedGradientMiddle,
            ButtonSelectedHighlightBorder,
            CheckBackground,
            CheckSelectedBackground,
            GripDark,
            GripLight,
            ImageMarginGradientBegin,
            MenuBorder,
            MenuItemBorder,
            MenuItemPressedGradientBegin,
            MenuItemPressedGradientEnd,
            MenuItemPressedGradientMiddle,
            MenuItemSelected,
            MenuItemSelectedGradientBegin,
            MenuItemSelectedGradientEnd,
            MenuItemText,
            MenuStripGradientBegin,
            MenuStripGradientEnd,
            OverflowButtonGradientBegin,
            OverflowButtonGradientEnd,
            OverflowButtonGradientMiddle,
            RaftingContainerGradientBegin,
            RaftingContainerGradientEnd,
            SeparatorDark,
            SeparatorLight,
            StatusStripGradientBegin,
            StatusStripGradientEnd,
            StatusStripText,
            ToolStripBorder,
            ToolStripContentPanelGradientBegin,
            ToolStripContentPanelGradientEnd,
            ToolStripDropDownBackground,
            ToolStripGradientBegin,
            ToolStripGradientEnd,
            ToolStripGradientMiddle,
            ToolStripPanelGradientBegin,
            ToolStripPanelGradientEnd
        }

        /// <summary>
        /// Stays null until the first colour lookup; FromTable then builds it once and keeps it for
        /// the object's lifetime.
        /// </summary>
        private Dictionary<KnownColors, Color> rgbTable;

        /// <summary>
        /// Fills the colour dictionary; the base fills nothing.
        /// </summary>
        protected virtual void InitColors(ref Dictionary<KnownColors, Color> rgbTable)
        {
        }

        /// <summary>
        /// Returns the scheme's colour for the key if InitColors added one, and otherwise returns
        /// the fallback. Every public colour property below goes through here, so this is the
        /// single place where lazy setup and the fallback rule apply.
        /// </summary>
        private Color FromTable(KnownColors key, Color fallback)
        {
            if (rgbTable == null)
            {
                // The dictionary is created before InitColors is called, so an override receives
                // an empty dictionary to add to. Because it is passed by ref, an override that
                // assigns a new dictionary replaces this one, and that dictionary is the one later
                // lookups use. If an override sets it to null, the next lookup runs InitColors
                // again.
                rgbTable = new Dictionary<KnownColors, Color>();
                InitColors(ref rgbTable);
            }
            Color color;
            // A missing key is not an error. The base class's value for that property is returned,
            // so schemes may be partial.
            return rgbTable.TryGetValue(key, out color) ? color : fallback;
        }

        /// <summary>
        /// Each override passes its own KnownColors key and the base class's value for the same
        /// property. For example, if InitColors adds only ToolStripBorder, that property returns
        /// the scheme's colour and every other property returns the system colour. A new override
        /// needs a matching KnownColors member and must pass that member here, or it will silently
        /// read another entry.
        /// </summary>
        public override Color ButtonPressedGradientBegin { get { return FromTable(KnownColors.ButtonPressedGradientBegin, base.ButtonPressedGradientBegin); } }
        public override Color ButtonPressedGradientEnd { get { return FromTable(KnownColors.ButtonPressedGradientEnd, base.ButtonPressedGradientEnd); } }
        public override Color ButtonPressedGradientMiddle { get { return FromTable(KnownColors.ButtonPressedGradientMiddle, base.ButtonPressedGradientMiddle); } }
        public override Color ButtonSelectedBorder { get { return FromTable(KnownColors.ButtonSelectedBorder, base.ButtonSelectedBorder); } }
        public override Color ButtonSelectedGradientBegin { get { return FromTable(KnownColors.ButtonSelectedGradientBegin, base.ButtonSelectedGradientBegin); } }
        public override Color ButtonSelectedGradientEnd { get { return FromTable(KnownColors.ButtonSelectedGradientEnd, base.ButtonSelectedGradientEnd); } }
        public override Color ButtonSelectedGradientMiddle { get { return FromTable(KnownColors.ButtonSelectedGradientMiddle, base.ButtonSelectedGradientMiddle); } }
        public override Color ButtonSelectedHighlightBorder { get { return FromTable(KnownColors.ButtonSelectedHighlightBorder, base.ButtonSelectedHighlightBorder); } }
        public override Color CheckBackground { get { return FromTable(KnownColors.CheckBackground, base.CheckBackground); } }
        public override Color CheckSelectedBackground { get { return FromTable(KnownColors.CheckSelectedBackground, base.CheckSelectedBackground); } }
        public override Color GripDark { get { return FromTable(KnownColors.GripDark, base.GripDark); } }
        public override Color GripLight { get { return FromTable(KnownColors.GripLight, base.GripLight); } }
        public override Color ImageMarginGradientBegin { get { return FromTable(KnownColors.ImageMarginGradientBegin, base.ImageMarginGradientBegin); } }
        public override Color MenuBorder { get { return FromTable(KnownColors.MenuBorder, base.MenuBorder); } }
        public override Color MenuItemBorder { get { return FromTable(KnownColors.MenuItemBorder, base.MenuItemBorder); } }
        public override Color MenuItemPressedGradientBegin { get { return FromTable(KnownColors.MenuItemPressedGradientBegin, base.MenuItemPressedGradientBegin); } }
        public override Color MenuItemPressedGradientEnd { get { return FromTable(KnownColors.MenuItemPressedGradientEnd, base.MenuItemPressedGradientEnd); } }
        public override Color MenuItemPressedGradientMiddle { get { return FromTable(KnownColors.MenuItemPressedGradientMiddle, base.MenuItemPressedGradientMiddle); } }
        public override Color MenuItemSelected { get { return FromTable(KnownColors.MenuItemSelected, base.MenuItemSelected); } }
        public override Color MenuItemSelectedGradientBegin { get { return FromTable(KnownColors.MenuItemSelectedGradientBegin, base.MenuItemSelectedGradientBegin); } }
        public override Color MenuItemSelectedGradientEnd { get { return FromTable(KnownColors.MenuItemSelectedGradientEnd, base.MenuItemSelectedGradientEnd); } }
        public override Color MenuStripGradientBegin { get { return FromTable(KnownColors.MenuStripGradientBegin, base.MenuStripGradientBegin); } }
        public override Color MenuStripGradientEnd { get { return FromTable(KnownColors.MenuStripGradientEnd, base.MenuStripGradientEnd); } }
        public override Color OverflowButtonGradientBegin { get { return FromTable(KnownColors.OverflowButtonGradientBegin, base.OverflowButtonGradientBegin); } }
        public override Color OverflowButtonGradientEnd { get { return FromTable(KnownColors.OverflowButtonGradientEnd, base.OverflowButtonGradientEnd); } }
        public override Color OverflowButtonGradientMiddle { get { return FromTable(KnownColors.OverflowButtonGradientMiddle, base.OverflowButtonGradientMiddle); } }
        public override Color RaftingContainerGradientBegin { get { return FromTable(KnownColors.RaftingContainerGradientBegin, base.RaftingContainerGradientBegin); } }
        public override Color RaftingContainerGradientEnd { get { return FromTable(KnownColors.RaftingContainerGradientEnd, base.RaftingContainerGradientEnd); } }
        public override Color SeparatorDark { get { return FromTable(KnownColors.SeparatorDark, base.SeparatorDark); } }
        public override Color SeparatorLight { get { return FromTable(KnownColors.SeparatorLight, base.SeparatorLight); } }
        public override Color StatusStripGradientBegin { get { return FromTable(KnownColors.StatusStripGradientBegin, base.StatusStripGradientBegin); } }
        public override Color StatusStripGradientEnd { get { return FromTable(KnownColors.StatusStripGradientEnd, base.StatusStripGradientEnd); } }
        public override Color ToolStripBorder { get { return FromTable(KnownColors.ToolStripBorder, base.ToolStripBorder); } }
        public override Color ToolStripContentPanelGradientBegin { get { return FromTable(KnownColors.ToolStripContentPanelGradientBegin, base.ToolStripContentPanelGradientBegin); } }
        public override Color ToolStripContentPanelGradientEnd { get { return FromTable(KnownColors.ToolStripContentPanelGradientEnd, base.ToolStripContentPanelGradientEnd); } }
        public override Color ToolStripDropDownBackground { get { return FromTable(KnownColors.ToolStripDropDownBackground, base.ToolStripDropDownBackground); } }
        public override Color ToolStripGradientBegin { get { return FromTable(KnownColors.ToolStripGradientBegin, base.ToolStripGradientBegin); } }
        public override Color ToolStripGradientEnd { get { return FromTable(KnownColors.ToolStripGradientEnd, base.ToolStripGradientEnd); } }
        public override Color ToolStripGradientMiddle { get { return FromTable(KnownColors.ToolStripGradientMiddle, base.ToolStripGradientMiddle); } }
        public override Color ToolStripPanelGradientBegin { get { return FromTable(KnownColors.ToolStripPanelGradientBegin, base.ToolStripPanelGradientBegin); } }
        public override Color ToolStripPanelGradientEnd { get { return FromTable(KnownColors.ToolStripPanelGradientEnd, base.ToolStripPanelGradientEnd); } }
    }
}
