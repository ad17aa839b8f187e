/*
 * Lists the caption colour schemes and maps each one to the begin, end and text colours that
 * BasePanel uses for its caption gradient.
 */
namespace TalneRo.ExPanel
{
    using System.Drawing;

    /// <summary>
    /// Colour scheme of a panel caption.
    /// </summary>
    public enum PanelStyle
    {
        /// <summary>
        /// As the first member it has the value 0, so a new BasePanel, whose panelStyle field
        /// starts at its default, uses this scheme.
        /// </summary>
        Office2010,
        Aqua,
        Android
    }

    /// <summary>
    /// Caption look of an XPanderPanelList.
    /// </summary>
    public enum CaptionStyle
    {
        Normal
    }

    /// <summary>
    /// Caption colours of each PanelStyle.
    /// </summary>
    internal static class PanelColors
    {
        /// <summary>
        /// Office2010, and any value outside the enum such as an integer cast, fall to the default
        /// branch.
        /// </summary>
        public static void Caption(PanelStyle style, out Color begin, out Color end, out Color text)
        {
            switch (style)
            {
                case PanelStyle.Android:
                    begin = Color.FromArgb(86, 86, 86);
                    end = Color.FromArgb(44, 44, 44);
                    text = Color.White;
                    break;
                case PanelStyle.Aqua:
                    begin = Color.FromArgb(222, 236, 254);
                    end = Color.FromArgb(160, 198, 245);
                    text = Color.FromArgb(21, 66, 139);
                    break;
                default:
                    begin = Color.FromArgb(247, 249, 252);
                    end = Color.FromArgb(213, 222, 234);
                    text = Color.FromArgb(30, 57, 91);
                    break;
            }
        }
    }
}
