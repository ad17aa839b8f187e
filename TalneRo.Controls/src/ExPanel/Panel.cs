/*
 * Lets a panel override each caption colour and the gradient direction separately, and draws an
 * optional one-pixel border. GetCaptionColors starts from the colours BasePanel takes from
 * PanelStyle and replaces only the ones set here. The middle colour always comes from this panel,
 * so leaving it empty keeps a two-colour gradient. The border is drawn after the base paint, so it
 * lies over the caption edge.
 */
namespace TalneRo.ExPanel
{
    using System.Drawing;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;

    /// <summary>
    /// A captioned panel with its own caption colours and border. A caption colour left empty
    /// takes the PanelStyle's colour.
    /// </summary>
    public class Panel : BasePanel
    {
        /// <summary>
        /// Empty means no border is drawn.
        /// </summary>
        private Color borderColor = Color.Empty;
        private Color captionForeColor = Color.Empty;
        private Color captionBegin = Color.Empty;
        private Color captionMiddle = Color.Empty;
        private Color captionEnd = Color.Empty;
        private LinearGradientMode linearGradientMode = LinearGradientMode.Vertical;

        public Color BorderColor
        {
            get { return borderColor; }
            set { borderColor = value; Invalidate(); }
        }

        public Color CaptionForeColor
        {
            get { return captionForeColor; }
            set { captionForeColor = value; Invalidate(); }
        }

        public Color ColorCaptionGradientBegin
        {
            get { return captionBegin; }
            set { captionBegin = value; Invalidate(); }
        }

        public Color ColorCaptionGradientMiddle
        {
            get { return captionMiddle; }
            set { captionMiddle = value; Invalidate(); }
        }

        public Color ColorCaptionGradientEnd
        {
            get { return captionEnd; }
            set { captionEnd = value; Invalidate(); }
        }

        /// <summary>
        /// Direction of the caption gradient.
        /// </summary>
        public LinearGradientMode LinearGradientMode
        {
            get { return linearGradientMode; }
            set { linearGradientMode = value; Invalidate(); }
        }

        /// <summary>
        /// These are plain stored values; nothing in this class reads them or repaints when they
        /// change.
        /// </summary>
        public Color CloseIconForeColor { get; set; }
        public Color CollapsedCaptionForeColor { get; set; }
        public Color ColorContentPanelGradientBegin { get; set; }
        public Color ColorContentPanelGradientEnd { get; set; }
        public Color InnerBorderColor { get; set; }
        public bool ShowExpandIcon { get; set; }
        public bool ShowTransparentBackground { get; set; }

        protected override LinearGradientMode CaptionGradientMode
        {
            get { return linearGradientMode; }
        }

        protected override void GetCaptionColors(out Color begin, out Color middle, out Color end, out Color text)
        {
            base.GetCaptionColors(out begin, out middle, out end, out text);
            if (!captionBegin.IsEmpty) begin = captionBegin;
            if (!captionEnd.IsEmpty) end = captionEnd;
            if (!captionForeColor.IsEmpty) text = captionForeColor;
            // Assigned even when empty, because an empty middle colour is what tells
            // BasePanel.OnPaint to skip the three-stop blend.
            middle = captionMiddle;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!borderColor.IsEmpty)
                ControlPaint.DrawBorder(e.Graphics, ClientRectangle, borderColor, ButtonBorderStyle.Solid);
        }
    }
}
