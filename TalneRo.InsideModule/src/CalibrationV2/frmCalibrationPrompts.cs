using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TalneRo.BizModel;
using TalneRo.Culture;

namespace TalneRo.InsideModule.CalibrationV2
{
    /// <summary>
    /// A small dialog with a message and one radio button per choice; OK returns the choice.
    /// </summary>
    public class frmChoicePrompt : Form
    {
        private readonly List<RadioButton> choices = new List<RadioButton>();

        protected frmChoicePrompt(string title, string message, params string[] choiceTexts)
        {
            this.Text = title;
            this.StartPosition = FormStartPosition.CenterParent;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = this.MinimizeBox = false;
            this.ClientSize = new Size(520, 90 + choiceTexts.Length * 30);
            Label lblMessage = new Label();
            lblMessage.SetBounds(16, 12, 490, 40);
            lblMessage.Text = message;
            this.Controls.Add(lblMessage);
            for (int i = 0; i < choiceTexts.Length; i++)
            {
                RadioButton radio = new RadioButton();
                radio.SetBounds(28, 52 + i * 30, 480, 26);
                radio.Text = choiceTexts[i];
                radio.Checked = i == 0;
                choices.Add(radio);
                this.Controls.Add(radio);
            }
            Button btnOK = new Button();
            btnOK.Text = CultureManager.Resources["FinishButtonText"];
            btnOK.SetBounds(316, ClientSize.Height - 36, 90, 28);
            btnOK.DialogResult = DialogResult.OK;
            Button btnCancel = new Button();
            btnCancel.Text = CultureManager.Resources["CancelButtonText"];
            btnCancel.SetBounds(414, ClientSize.Height - 36, 90, 28);
            btnCancel.DialogResult = DialogResult.Cancel;
            this.Controls.Add(btnOK);
            this.Controls.Add(btnCancel);
            this.AcceptButton = btnOK;
            this.CancelButton = btnCancel;
        }

        /// <summary>Index of the checked choice.</summary>
        public int Choice
        {
            get { return choices.FindIndex(r => r.Checked); }
            set { choices[value].Checked = true; }
        }

        protected static string AsFoundResult(NewCalibrationTask task)
        {
            return string.Format("{0} {1}: {2}", task.Asset.AssetNo, CultureManager.Resources["AsFoundResult"],
                CultureManager.Resources[task.AsFoundData.IsPass() ? "CalibrationTaskStatus_Passed" : "CalibrationTaskStatus_NoPassed"]);
        }
    }

    /// <summary>
    /// After the as-found pass of one task: calibrate as-left, use the as-found data as as-left, or
    /// finish without as-left data.
    /// </summary>
    public class frmAsLeftCalibrationPrompt : frmChoicePrompt
    {
        public frmAsLeftCalibrationPrompt(NewCalibrationTask task)
            : base(CultureManager.Resources["AsLeftCal"], AsFoundResult(task),
                   CultureManager.Resources["AsLeftPrompt_Calibrate"], CultureManager.Resources["AsLeftPrompt_UseAsFound"],
                   CultureManager.Resources["AsLeftPrompt_Skip"])
        {
            // A passed gauge usually keeps its as-found data.
            if (task.AsFoundData.IsPass())
                Choice = 1;
        }

        /// <summary>False when the user finishes without as-left data.</summary>
        public bool IsAsLeftCalibration { get { return Choice != 2; } }
        /// <summary>True: calibrate as-left; false: load the as-found data as as-left.</summary>
        public bool ExecuteAsLeftOrLoadAsFound { get { return Choice == 0; } }
    }

    /// <summary>
    /// The batch version adds "calibrate only the failed assets; the passed keep their as-found data".
    /// </summary>
    public class frmAsLeftBatchCalibrationPrompt : frmChoicePrompt
    {
        public frmAsLeftBatchCalibrationPrompt(List<NewCalibrationTask> tasks)
            : base(CultureManager.Resources["AsLeftCal"], string.Join("; ", tasks.ConvertAll(t => AsFoundResult(t)).ToArray()),
                   CultureManager.Resources["AsLeftPrompt_Calibrate"], CultureManager.Resources["AsLeftPrompt_PartCalibrate"],
                   CultureManager.Resources["AsLeftPrompt_UseAsFound"], CultureManager.Resources["AsLeftPrompt_Skip"])
        {
        }

        public bool IsAsLeftCalibration { get { return Choice != 3; } }
        public bool ExecuteAsLeftOrLoadAsFound { get { return Choice == 0 || Choice == 1; } }
        /// <summary>Only the failed tasks are calibrated as-left.</summary>
        public bool PartExecuteAsLeft { get { return Choice == 1; } }
    }

    /// <summary>Asks whether to build the certificate now.</summary>
    public class frmBuildCertificatePrompt : frmChoicePrompt
    {
        public frmBuildCertificatePrompt()
            : base(CultureManager.Resources["frmBuildCertificatePromptTitle"], CultureManager.Resources["BuildCertificateSelect"],
                   CultureManager.Resources["BuildCertificatePrompt_Build"], CultureManager.Resources["BuildCertificatePrompt_Later"])
        {
        }

        public bool IsBuilding { get { return Choice == 0; } }
    }
}
