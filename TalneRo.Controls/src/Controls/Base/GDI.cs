namespace TalneRo.Controls.Base
{
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// Look of the 3D frame SelvenoTextBox draws on its parent. Groove is an etched line.
    /// </summary>
    public enum ThreeDStyle
    {
        Groove = Border3DStyle.Etched
    }

    /// <summary>
    /// How many nested frames are drawn.
    /// </summary>
    public enum Paintdepth
    {
        depth1 = 1
    }

    /// <summary>
    /// Draws the 3D frame around a control on the parent's Graphics.
    /// </summary>
    public class GDI
    {
        /// <summary>
        /// Graphics of the control the frame belongs to.
        /// </summary>
        public Graphics GDIGraphics { get; set; }

        /// <summary>
        /// Draws depth nested frames, each one pixel inside the previous, into g.
        /// </summary>
        public void Draw3DRectangle(int x, int y, int width, int height, ThreeDStyle style, Paintdepth depth, Graphics g)
        {
            for (int i = 0; i < (int)depth; i++)
                ControlPaint.DrawBorder3D(g, x + i, y + i, width - 2 * i, height - 2 * i, (Border3DStyle)style);
        }
    }
}
