namespace TalneRo.Controls.Base
{
    using System.Drawing;

    /// <summary>
    /// Frame theme of the Selveno controls; None draws no frame.
    /// </summary>
    public enum Theme
    {
        None,
        Blue,
        Orange
    }

    /// <summary>
    /// The two frame colours of a theme: the outer frame and the shadow one pixel inside it.
    /// </summary>
    public class clsThemeStyle
    {
        public Color FrameColor { get; set; }
        public Color FrameShadowColor { get; set; }
    }
}
