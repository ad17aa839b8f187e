namespace TalneRo.ExPanel
{
    /// <summary>
    /// Splitter beside an ExPanel panel.
    /// </summary>
    public class Splitter : System.Windows.Forms.Splitter
    {
    }
}
