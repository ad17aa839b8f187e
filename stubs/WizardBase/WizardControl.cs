// Stand-in for the third-party WizardBase control (served by no registry): a step container with
// Back/Next/Cancel/Help buttons; each step paints its header (Title/Subtitle) across its own top, under
// the controls the forms place there, and the form grows until its steps' controls fit above the buttons.
// Next on the last step acts as Finish.
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows.Forms;

namespace WizardBase
{
    public class WizardClickEventArgs : EventArgs
    {
        public bool Cancel { get; set; }
    }

    public class WizardNextButtonClickEventArgs : WizardClickEventArgs
    {
    }

    public delegate void WizardClickEventHandler(WizardControl sender, WizardClickEventArgs args);
    public delegate void WizardNextButtonClickEventHandler(WizardControl sender, WizardNextButtonClickEventArgs args);

    public class WizardStep : Control
    {
        private string title = string.Empty;
        private string subtitle = string.Empty;

        public WizardStep()
        {
            TitleFont = new Font("Arial", 12F, FontStyle.Bold);
            SubtitleFont = new Font("Arial", 9F);
        }

        public string Title { get { return title; } set { title = value ?? string.Empty; OnHeaderChanged(); } }
        public string Subtitle { get { return subtitle; } set { subtitle = value ?? string.Empty; OnHeaderChanged(); } }
        public Font TitleFont { get; set; }
        public Font SubtitleFont { get; set; }
        public Image BindingImage { get; set; }
        public Image Icon { get; set; }

        private void OnHeaderChanged()
        {
            Invalidate();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            e.Graphics.FillRectangle(Brushes.White, 0, 0, Width, 56);
            e.Graphics.DrawString(title, TitleFont, Brushes.Black, 12, 6);
            e.Graphics.DrawString(subtitle, SubtitleFont, Brushes.Black, 24, 32);
        }
    }

    public class IntermediateStep : WizardStep { }
    public class StartStep : WizardStep { }
    public class FinishStep : WizardStep { }

    public class WizardStepCollection : Collection<WizardStep>
    {
        private readonly WizardControl owner;

        internal WizardStepCollection(WizardControl owner)
        {
            this.owner = owner;
        }

        protected override void InsertItem(int index, WizardStep item)
        {
            base.InsertItem(index, item);
            owner.StepAdded(item);
        }
    }

    public class WizardControl : Control
    {
        private const int ButtonBarHeight = 44;

        private readonly Panel body = new Panel();
        private readonly Panel buttonBar = new Panel();
        private readonly Button btnBack = new Button();
        private readonly Button btnNext = new Button();
        private readonly Button btnCancel = new Button();
        private readonly Button btnHelp = new Button();
        private readonly WizardStepCollection steps;
        private int currentStepIndex = -1;
        private string nextButtonText = "Next >";
        private string finishButtonText = "Finish";
        private readonly System.Collections.Generic.List<Button> hidden = new System.Collections.Generic.List<Button>();

        public event WizardNextButtonClickEventHandler NextButtonClick;
        public event WizardClickEventHandler BackButtonClick;
        public event EventHandler FinishButtonClick;
        public event EventHandler CancelButtonClick;
        public event EventHandler HelpButtonClick;

        public WizardControl()
        {
            steps = new WizardStepCollection(this);

            buttonBar.Dock = DockStyle.Bottom;
            buttonBar.Height = ButtonBarHeight;
            foreach (Button b in new[] { btnHelp, btnBack, btnNext, btnCancel })
            {
                b.Size = new Size(85, 26);
                b.Anchor = AnchorStyles.Right | AnchorStyles.Top;
                buttonBar.Controls.Add(b);
            }
            btnHelp.Text = "Help";
            btnBack.Text = "< Back";
            btnCancel.Text = "Cancel";
            btnBack.Click += delegate { Back(); };
            btnNext.Click += delegate { Next(); };
            btnCancel.Click += delegate { if (CancelButtonClick != null) CancelButtonClick(this, EventArgs.Empty); };
            btnHelp.Click += delegate { if (HelpButtonClick != null) HelpButtonClick(this, EventArgs.Empty); };
            buttonBar.Resize += delegate { LayoutButtons(); };

            body.Dock = DockStyle.Fill;
            Controls.Add(body);
            Controls.Add(buttonBar);
            LayoutButtons();
            UpdateButtons();
        }

        public WizardStepCollection WizardSteps { get { return steps; } }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            Form form = Parent as Form;
            if (form != null) form.Load += delegate { FitSteps(form); };
        }

        /// <summary>
        /// Grows the form until the page area above the button bar holds every step's controls (a form's layout,
        /// scaled to this machine's font, can reach below a button bar that keeps its own height). The wizard fills
        /// the form, whose client area is already scaled when it loads.
        /// </summary>
        private void FitSteps(Form form)
        {
            int bottom = 0;
            foreach (WizardStep step in steps)
                foreach (Control c in step.Controls)
                    bottom = Math.Max(bottom, c.Bottom);
            int missing = bottom + 8 - (form.ClientSize.Height - buttonBar.Height);
            if (missing > 0) form.ClientSize = new Size(form.ClientSize.Width, form.ClientSize.Height + missing);
        }

        public int CurrentStepIndex
        {
            get { return currentStepIndex; }
            set
            {
                if (value < 0 || value >= steps.Count) return;
                currentStepIndex = value;
                ShowStep();
            }
        }

        public bool BackButtonEnabled { get { return btnBack.Enabled; } set { btnBack.Enabled = value; } }
        public bool NextButtonEnabled { get { return btnNext.Enabled; } set { btnNext.Enabled = value; } }
        public bool CancelButtonEnabled { get { return btnCancel.Enabled; } set { btnCancel.Enabled = value; } }
        public bool HelpButtonEnabled { get { return btnHelp.Enabled; } set { btnHelp.Enabled = value; } }
        public bool BackButtonVisible { get { return !hidden.Contains(btnBack); } set { SetButtonVisible(btnBack, value); } }
        public bool NextButtonVisible { get { return !hidden.Contains(btnNext); } set { SetButtonVisible(btnNext, value); } }
        public bool CancelButtonVisible { get { return !hidden.Contains(btnCancel); } set { SetButtonVisible(btnCancel, value); } }
        public bool HelpButtonVisible { get { return !hidden.Contains(btnHelp); } set { SetButtonVisible(btnHelp, value); } }
        public string BackButtonText { get { return btnBack.Text; } set { btnBack.Text = value; } }
        public string CancelButtonText { get { return btnCancel.Text; } set { btnCancel.Text = value; } }
        public string NextButtonText { get { return nextButtonText; } set { nextButtonText = value; UpdateButtons(); } }
        public string FinishButtonText { get { return finishButtonText; } set { finishButtonText = value; UpdateButtons(); } }

        private bool IsLastStep { get { return currentStepIndex == steps.Count - 1; } }

        /// <summary>Next button: raises NextButtonClick and moves on; on the last step raises FinishButtonClick.</summary>
        public void Next()
        {
            if (IsLastStep)
            {
                if (FinishButtonClick != null) FinishButtonClick(this, EventArgs.Empty);
                return;
            }
            WizardNextButtonClickEventArgs args = new WizardNextButtonClickEventArgs();
            if (NextButtonClick != null) NextButtonClick(this, args);
            if (!args.Cancel) CurrentStepIndex = currentStepIndex + 1;
        }

        /// <summary>Back button: raises BackButtonClick and steps back unless cancelled.</summary>
        public void Back()
        {
            WizardClickEventArgs args = new WizardClickEventArgs();
            if (BackButtonClick != null) BackButtonClick(this, args);
            if (!args.Cancel) CurrentStepIndex = currentStepIndex - 1;
        }

        internal void StepAdded(WizardStep step)
        {
            step.Dock = DockStyle.Fill;
            step.Visible = false;
            body.Controls.Add(step);
            if (currentStepIndex < 0) CurrentStepIndex = 0;
            else UpdateButtons();
        }

        private void ShowStep()
        {
            for (int i = 0; i < steps.Count; i++)
                steps[i].Visible = i == currentStepIndex;
            UpdateButtons();
        }

        private void UpdateButtons()
        {
            btnNext.Text = IsLastStep ? finishButtonText : nextButtonText;
        }

        private void SetButtonVisible(Button b, bool visible)
        {
            hidden.Remove(b);
            if (!visible) hidden.Add(b);
            b.Visible = visible;
            LayoutButtons();
        }

        private void LayoutButtons()
        {
            int x = buttonBar.Width - 10;
            foreach (Button b in new[] { btnCancel, btnNext, btnBack, btnHelp })
            {
                if (hidden.Contains(b)) continue;
                x -= b.Width;
                b.Location = new Point(x, 9);
                x -= 6;
            }
        }
    }
}
