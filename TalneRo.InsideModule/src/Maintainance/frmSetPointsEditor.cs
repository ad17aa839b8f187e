/*
 * Asks for one set point value. The constructor shows the given text with a unit label, OK runs
 * Accept, and the caller reads Value after the dialog returns OK. Cancel closes without any check.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TalneRo.Base;
using TalneRo.Culture;

namespace TalneRo.InsideModule.Maintainance
{
    /// <summary>
    /// Asks for one custom set point of a profile. The point must be a number from the range
    /// minimum up to GlobalParam.OverRangeMultiplying times the maximum, the span frmProfiles.ValidInput accepts.
    /// </summary>
    public class frmSetPointsEditor : Form
    {
        /// <summary>
        /// The range Accept checks against; Accept scales max by GlobalParam.OverRangeMultiplying,
        /// so the stored max stays unscaled.
        /// </summary>
        private double min, max;
        private TextBox txtValue = new TextBox();
        private ErrorProvider errorProvider1 = new ErrorProvider();
        /// <summary>
        /// TryParse writes this on every Accept, so after a failed parse it holds 0 even though the
        /// dialog stays open.
        /// </summary>
        private double _Value;

        public double Value
        {
            get { return _Value; }
        }

        public frmSetPointsEditor(double min, double max, string valueText, string unitText)
        {
            this.min = min;
            this.max = max;
            Text = CultureManager.Resources["SetPoint"];
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            ClientSize = new Size(330, 110);
            Label lblUnit = new Label();
            lblUnit.SetBounds(195, 23, 130, 20);
            lblUnit.Text = unitText;
            txtValue.SetBounds(20, 20, 150, 24);
            txtValue.Text = valueText;
            Button btnOK = new Button();
            btnOK.SetBounds(120, 65, 90, 30);
            btnOK.Text = "OK";
            // OK has no DialogResult, so the dialog closes only when Accept sets it after a valid
            // value.
            btnOK.Click += delegate { Accept(); };
            Button btnCancel = new Button();
            btnCancel.SetBounds(220, 65, 90, 30);
            btnCancel.Text = "Cancel";
            btnCancel.DialogResult = DialogResult.Cancel;
            Controls.AddRange(new Control[] { txtValue, lblUnit, btnOK, btnCancel });
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        /// <summary>Closes with OK only for a number within [min, OverRangeMultiplying * max].</summary>
        public bool Accept()
        {
            errorProvider1.Clear();
            if (!double.TryParse(txtValue.Text, out _Value))
                errorProvider1.SetError(txtValue, CultureManager.Resources["Valid_NumType_Error"]);
            else if (_Value < min || _Value > max * GlobalParam.OverRangeMultiplying)
                errorProvider1.SetError(txtValue, CultureManager.Resources["Valid_OverRange"]);
            else
            {
                DialogResult = DialogResult.OK;
                return true;
            }
            return false;
        }
    }
}
