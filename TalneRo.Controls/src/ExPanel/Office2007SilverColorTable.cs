/*
 * Supplies a fixed set of colours to the base ProfessionalColorTable by overriding InitColors,
 * which writes one entry per KnownColors key into the dictionary passed in by reference. Assigning
 * through the indexer replaces an existing entry or adds a missing one. Keys this override does
 * not mention keep whatever the dictionary already held. Several keys deliberately share values,
 * so related parts of menus, tool strips and panels match.
 */
namespace TalneRo.ExPanel 
{ 
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Adds no state of its own; everything it changes goes through the InitColors override.
    /// </summary>
    public class Office2007SilverColorTable : ProfessionalColorTable
    {
        /// <summary>
        /// Every call uses the three-argument Color.FromArgb, so each colour is fully opaque, and
        /// each component must lie between 0 and 255 or FromArgb throws ArgumentException. Hex and
        /// decimal literals are mixed, which changes nothing, since 140 and 0x8c are the same byte.
        /// </summary>
        protected override void InitColors(ref Dictionary<KnownColors, Color> rgbTable)
        {
            // Pressed buttons get a three-stop gradient made of Begin, End and Middle entries.
            rgbTable[KnownColors.ButtonPressedGradientBegin] = Color.FromArgb(0xf8, 0xb5, 0x6a);
            rgbTable[KnownColors.ButtonPressedGradientEnd] = Color.FromArgb(0xff, 0xd0, 0x86);
            rgbTable[KnownColors.ButtonPressedGradientMiddle] = Color.FromArgb(0xfb, 140, 60);
            rgbTable[KnownColors.ButtonSelectedBorder] = Color.FromArgb(0xff, 0xbd, 0x69);
            rgbTable[KnownColors.ButtonSelectedGradientBegin] = Color.FromArgb(0xff, 0xf5, 0xcc);
            rgbTable[KnownColors.ButtonSelectedGradientEnd] = Color.FromArgb(0xff, 0xdb, 0x75);
            rgbTable[KnownColors.ButtonSelectedGradientMiddle] = Color.FromArgb(0xff, 0xe8, 0x74);
            rgbTable[KnownColors.ButtonSelectedHighlightBorder] = Color.FromArgb(0xff, 0xbd, 0x69);
            rgbTable[KnownColors.CheckBackground] = Color.FromArgb(0xff, 0xe3, 0x95);
            rgbTable[KnownColors.CheckSelectedBackground] = Color.FromArgb(0xfe, 0x80, 0x3e);
            rgbTable[KnownColors.GripDark] = Color.FromArgb(0x54, 0x54, 0x75);
            rgbTable[KnownColors.GripLight] = Color.FromArgb(0xff, 0xff, 0xff);
            // Only the Begin stop of the image margin gradient is set here; other margin entries
            // stay as the dictionary holds them.
            rgbTable[KnownColors.ImageMarginGradientBegin] = Color.FromArgb(0xef, 0xef, 0xef);
            rgbTable[KnownColors.MenuBorder] = Color.FromArgb(0x7c, 0x7c, 0x94);
            rgbTable[KnownColors.MenuItemBorder] = Color.FromArgb(0xff, 0xbd, 0x69);
            rgbTable[KnownColors.MenuItemPressedGradientBegin] = Color.FromArgb(0xe8, 0xe9, 0xf1);
            rgbTable[KnownColors.MenuItemPressedGradientEnd] = Color.FromArgb(0xba, 0xb9, 0xcd);
            rgbTable[KnownColors.MenuItemPressedGradientMiddle] = Color.FromArgb(0xd1, 0xd1, 0xdf);
            rgbTable[KnownColors.MenuItemSelected] = Color.FromArgb(0xff, 0xee, 0xc2);
            rgbTable[KnownColors.MenuItemSelectedGradientBegin] = Color.FromArgb(0xff, 0xf5, 0xcc);
            rgbTable[KnownColors.MenuItemSelectedGradientEnd] = Color.FromArgb(0xff, 0xdf, 0x84);
            // MenuItemText and StatusStripText get the same value, with all three components zero.
            rgbTable[KnownColors.MenuItemText] = Color.FromArgb(0, 0, 0);
            rgbTable[KnownColors.MenuStripGradientBegin] = Color.FromArgb(0xd7, 0xd7, 0xe5);
            rgbTable[KnownColors.MenuStripGradientEnd] = Color.FromArgb(0xf3, 0xf3, 0xf7);
            rgbTable[KnownColors.OverflowButtonGradientBegin] = Color.FromArgb(0xb3, 0xb2, 200);
            rgbTable[KnownColors.OverflowButtonGradientEnd] = Color.FromArgb(0x76, 0x74, 0x92);
            rgbTable[KnownColors.OverflowButtonGradientMiddle] = Color.FromArgb(0x98, 0x97, 0xb1);
            // The rafting container, menu strip and tool strip panel gradients use identical Begin
            // and End values, so changing one set alone makes them differ.
            rgbTable[KnownColors.RaftingContainerGradientBegin] = Color.FromArgb(0xd7, 0xd7, 0xe5);
            rgbTable[KnownColors.RaftingContainerGradientEnd] = Color.FromArgb(0xf3, 0xf3, 0xf7);
            rgbTable[KnownColors.SeparatorDark] = Color.FromArgb(0x6e, 0x6d, 0x8f);
            rgbTable[KnownColors.SeparatorLight] = Color.FromArgb(0xff, 0xff, 0xff);
            rgbTable[KnownColors.StatusStripGradientBegin] = Color.FromArgb(0xeb, 0xee, 250);
            rgbTable[KnownColors.StatusStripGradientEnd] = Color.FromArgb(0xc5, 0xc7, 0xd1);
            rgbTable[KnownColors.StatusStripText] = Color.FromArgb(0, 0, 0);
            // ToolStripBorder shares its value with MenuBorder, just as ButtonSelectedBorder,
            // ButtonSelectedHighlightBorder and MenuItemBorder share another.
            rgbTable[KnownColors.ToolStripBorder] = Color.FromArgb(0x7c, 0x7c, 0x94);
            rgbTable[KnownColors.ToolStripContentPanelGradientBegin] = Color.FromArgb(0xcf, 0xd3, 220);
            rgbTable[KnownColors.ToolStripContentPanelGradientEnd] = Color.FromArgb(0x9b, 0x9f, 0xa6);
            rgbTable[KnownColors.ToolStripDropDownBackground] = Color.FromArgb(250, 250, 250);
            rgbTable[KnownColors.ToolStripGradientBegin] = Color.FromArgb(0xf3, 0xf4, 250);
            rgbTable[KnownColors.ToolStripGradientEnd] = Color.FromArgb(0x99, 0x97, 0xb5);
            rgbTable[KnownColors.ToolStripGradientMiddle] = Color.FromArgb(0xda, 0xdb, 0xe7);
            rgbTable[KnownColors.ToolStripPanelGradientBegin] = Color.FromArgb(0xd7, 0xd7, 0xe5);
            rgbTable[KnownColors.ToolStripPanelGradientEnd] = Color.FromArgb(0xf3, 0xf3, 0xf7);
        }
    }
}
