/*
 * Builds a settings dialog from the static settings table and writes the edited values back to
 * SystemSetDAO. The constructor lays out one label and one input per table row, reads each current
 * value from SystemSetDAO, and stores the input at the same index in inputs. OK runs Save, which
 * checks every row before it writes anything. It then stores all values, saves them, and recreates
 * the user folders when the export location text changed.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using TalneRo.BizModel;
using TalneRo.Culture;
using TalneRo.DataAccess;
using TalneRo.InsideModule.Report;

namespace TalneRo.InsideModule.Maintainance
{
    /// <summary>
    /// The settings dialog (Settings menu, welcome page Settings): edits the SystemSet keys the
    /// program reads and saves them. Formats and units take effect at the next start, when Program
    /// reads them into GlobalParam; a new export location gets its folders at once.
    /// </summary>
    public class frmSystemSet : Form
    {
        /// <summary>Key, label, and the kind of input: "text", "int", "check" or a list of choices.</summary>
        private static readonly object[][] settings = {
            new object[] { "Date", "Date format", new string[] { "yyyy-MM-dd", "yyyy/MM/dd", "dd/MM/yyyy", "MM/dd/yyyy", "dd.MM.yyyy" } },
            new object[] { "Time", "Time format", new string[] { "HH:mm:ss", "HH:mm", "h:mm:ss tt" } },
            new object[] { "PressureUnit", "Pressure unit", null },
            new object[] { "AtmosphericPressureUnit", "Atmospheric pressure unit", null },
            new object[] { "TemperatureUnit", "Temperature unit", new string[] { "°C", "°F", "K" } },
            new object[] { "CalErrorPercentDigits", "Error % decimals", "int" },
            new object[] { "AssetForecastDays", "Asset forecast days", "int" },
            new object[] { "ReferenceForecastDays", "Reference forecast days", "int" },
            new object[] { "Cert-Prefix", "Certificate prefix", "text" },
            new object[] { "Cert-Postfix", "Certificate postfix", "text" },
            new object[] { "Cert-CertLength", "Certificate number length", "int" },
            new object[] { "Cert-NextCertificateNo", "Next certificate number", "int" },
            new object[] { "DefaultExportLocation", "Export location", "text" },
            new object[] { "AutoOpenDocument", "Open exported documents", "check" },
        };
        /// <summary>
        /// Parallel to settings: inputs[i] edits settings[i], and Save walks both arrays by the
        /// same index.
        /// </summary>
        private Control[] inputs = new Control[settings.Length];
        /// <summary>
        /// Marks each input that fails validation; Save clears the marks at the start of every
        /// attempt.
        /// </summary>
        private ErrorProvider errorProvider1 = new ErrorProvider();

        public frmSystemSet()
        {
            Text = "Settings";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            // A 45-pixel top margin, 32 pixels per setting row and 45 for the buttons; with the 14
            // rows listed that is 45 + 448 + 45 = 538.
            ClientSize = new Size(520, 45 + settings.Length * 32 + 45);
            // Fetched once and shared by both rows whose kind is null, the pressure unit and the
            // atmospheric pressure unit.
            string[] pressureUnits = UnitDAO.Instance.GetPressureUnits().ConvertAll(u => u.FullName).ToArray();
            for (int i = 0; i < settings.Length; i++)
            {
                string key = (string)settings[i][0];
                // A null kind stands for the pressure unit list, so those rows take the combo
                // branch below.
                object kind = settings[i][2] ?? pressureUnits;
                Label label = new Label();
                label.Text = (string)settings[i][1];
                // Row i sits 32 pixels below row i - 1; row 2 is at y = 18 + 64 = 82, and its
                // input sits three pixels higher.
                label.SetBounds(15, 18 + i * 32, 200, 20);
                Controls.Add(label);
                Control input;
                if (kind is string[])
                {
                    ComboBox combo = new ComboBox();
                    combo.Items.AddRange((string[])kind);
                    // Units must be one of the list; formats may also be typed.
                    combo.DropDownStyle = settings[i][2] == null ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
                    input = combo;
                }
                else if ((string)kind == "check")
                {
                    CheckBox check = new CheckBox();
                    // Any stored text other than "0" checks the box; Save writes it back as "1" or
                    // "0".
                    check.Checked = SystemSetDAO.Instance[key] != "0";
                    input = check;
                }
                else
                    input = new TextBox();
                // A check box's Text is its caption, so only the other inputs receive the stored
                // value as text.
                if (!(input is CheckBox))
                    input.Text = SystemSetDAO.Instance[key];
                input.SetBounds(220, 15 + i * 32, 280, 24);
                Controls.Add(input);
                inputs[i] = input;
            }
            Button btnOK = new Button();
            btnOK.SetBounds(300, ClientSize.Height - 42, 95, 30);
            btnOK.Text = "OK";
            // DialogResult is set, which closes the dialog, only when Save returns true; after a
            // failed check the dialog stays open with the errors shown.
            btnOK.Click += delegate { if (Save()) DialogResult = DialogResult.OK; };
            Button btnCancel = new Button();
            btnCancel.SetBounds(405, ClientSize.Height - 42, 95, 30);
            btnCancel.Text = "Cancel";
            // Cancel closes without calling Save; AcceptButton and CancelButton below tie Enter
            // and Esc to these two buttons.
            btnCancel.DialogResult = DialogResult.Cancel;
            Controls.Add(btnOK);
            Controls.Add(btnCancel);
            AcceptButton = btnOK;
            CancelButton = btnCancel;
        }

        /// <summary>
        /// Saves the settings when every number is a whole number of zero or more, the formats are
        /// filled in, and the export location (if given) exists.
        /// </summary>
        public bool Save()
        {
            errorProvider1.Clear();
            bool valid = true;
            // Every row is checked before anything is written, so all bad fields are marked
            // together and a failed attempt stores nothing.
            for (int i = 0; i < settings.Length; i++)
            {
                int number;
                // Applies only to "int" rows: TryParse rejects empty, fractional and out-of-range
                // text, and negatives fail the second test; "12" passes, "-1" and "1.5" do not.
                // The else-if chain gives each field at most one error.
                if ((settings[i][2] as string) == "int" && (!int.TryParse(inputs[i].Text, out number) || number < 0))
                {
                    errorProvider1.SetError(inputs[i], CultureManager.Resources["Valid_NumType_Error"]);
                    valid = false;
                }
                else if ((settings[i][2] == null || settings[i][2] is string[]) && inputs[i].Text.Trim().Length == 0)
                {
                    errorProvider1.SetError(inputs[i], CultureManager.Resources["Valid_IsEmpty_Error"]);
                    valid = false;
                }
                else if ((string)settings[i][0] == "DefaultExportLocation" && inputs[i].Text.Trim().Length > 0 && !Directory.Exists(inputs[i].Text.Trim()))
                {
                    errorProvider1.SetError(inputs[i], CultureManager.Resources["ExportLocationError"]);
                    valid = false;
                }
            }
            if (!valid)
                return false;
            // Read before the write loop so that a change can be detected after the new value is
            // stored.
            string oldLocation = SystemSetDAO.Instance["DefaultExportLocation"];
            for (int i = 0; i < settings.Length; i++)
            {
                CheckBox check = inputs[i] as CheckBox;
                // Check boxes are stored as "1" or "0", and every other input as its trimmed text.
                SystemSetDAO.Instance[(string)settings[i][0]] = check != null ? (check.Checked ? "1" : "0") : inputs[i].Text.Trim();
            }
            // Persists all keys after every one of them has been set in memory.
            SystemSetDAO.Instance.Save();
            // Folders are created only when the stored location text differs from the old one, so
            // saving an unchanged location does nothing here.
            if (SystemSetDAO.Instance["DefaultExportLocation"] != oldLocation)
                TalneRoFolders.CreateUserFolders();
            return true;
        }
    }
}
