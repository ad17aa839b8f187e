namespace TalneRo.Controls
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// A button with glass colours; the forms recolour it to show whether it is enabled.
    /// </summary>
    public class GlassButton : Button
    {
        public Color GlowColor { get; set; }
        public Color InnerBorderColor { get; set; }
        public Color ShineColor { get; set; }
    }
}
