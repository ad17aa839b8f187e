/*
 * Wraps a single TextBox, docked to the top, in a user control and forwards its TextChanged as
 * SearchTextChanged with the wrapper as sender, so handlers see this control rather than the inner
 * box. The text, read-only flag and context menu properties pass straight through to the inner
 * box.
 */
namespace TalneRo.ExPanel
{
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// A search box: SearchTextChanged is raised each time the search text changes, whether typed
    /// or set through SearchText.
    /// </summary>
    public class SearchTextbox : UserControl
    {
        private readonly TextBox textBox = new TextBox();

        public event EventHandler SearchTextChanged;

        public SearchTextbox()
        {
            textBox.Dock = DockStyle.Top;
            // Because this is hooked to the inner box's TextChanged, setting SearchText in code
            // raises SearchTextChanged too, the same as typing.
            textBox.TextChanged += delegate(object sender, EventArgs e)
            {
                if (SearchTextChanged != null)
                    SearchTextChanged(this, e);
            };
            Controls.Add(textBox);
            // The control takes the text box's height once it is added, so it starts out one text
            // line tall.
            Height = textBox.Height;
        }

        public string SearchText
        {
            get { return textBox.Text; }
            set { textBox.Text = value; }
        }

        public bool ReadOnly
        {
            get { return textBox.ReadOnly; }
            set { textBox.ReadOnly = value; }
        }

        public ContextMenuStrip SearchContextMenuStrip
        {
            get { return textBox.ContextMenuStrip; }
            set { textBox.ContextMenuStrip = value; }
        }

        public bool SimpleSearch { get; set; }
    }
}
