/*
 * Shows one grid row per set point and cycle of a switch task's data; the user types set and reset
 * pressures, and OK checks every cell, rounds the values into the data, saves the task and writes
 * the data's environment values back to the system settings as defaults for the next run.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TalneRo.Base;
using TalneRo.BizModel;
using TalneRo.Culture;
using TalneRo.DataAccess;
using TalneRo.DataAccess.Biz;

namespace TalneRo.InsideModule.CalibrationV2
{
    /// <summary>
    /// Switch calibration without a reference that reads switch states: the set and reset pressures
    /// of every point and cycle are typed in, then saved with NewTaskDAO.Update.
    /// </summary>
    public class frmManualInputSwitchData : Form
    {
        private readonly NewCalibrationTask newCalibrationTask;
        private readonly NewPressureSwitchCalibrationData calibrationData;
        private readonly DataGridView dgvData = new DataGridView();

        public frmManualInputSwitchData(NewCalibrationTask task)
        {
            newCalibrationTask = task;
            // As-left data takes priority when present, so the form edits that pass; otherwise it
            // edits as-found data.
            calibrationData = (task.AsLeftData ?? task.AsFoundData) as NewPressureSwitchCalibrationData;

            this.Text = CultureManager.Resources[task.AsLeftData == null ? "AsFoundCal" : "AsLeftCal"] + " - " + task.Asset.AssetNo;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Size = new Size(800, 520);
            dgvData.Dock = DockStyle.Fill;
            dgvData.AllowUserToAddRows = false;
            dgvData.RowHeadersVisible = false;
            dgvData.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            foreach (string key in new[] { "SetPoint", "Cycle", "Switch_Row_SetPointType", "Switch_Row_Set", "Switch_Row_Reset" })
                dgvData.Columns.Add(key, CultureManager.Resources[key] ?? key);
            // Only the set and reset columns (indexes 3 and 4) can be edited.
            for (int c = 0; c < 3; c++)
                dgvData.Columns[c].ReadOnly = true;
            // Rows go point by point, cycles inside each point; btnOK_Click maps rows back in this
            // same order.
            for (int p = 0; p < calibrationData.TestData.Count; p++)
                for (int c = 0; c < calibrationData.TestData[p].Count; c++)
                {
                    NewPressureSwitchSetPointData point = calibrationData.TestData[p][c];
                    // NaN values, not measured yet, show as empty cells.
                    dgvData.Rows.Add(point.SetPoint + " " + task.Asset.Model.PressureUnit.FullName, c + 1, point.Type,
                        double.IsNaN(point.SetValue) ? "" : point.SetValue.ToString(),
                        double.IsNaN(point.ResetValue) ? "" : point.ResetValue.ToString());
                }

            Panel buttons = new Panel();
            buttons.Dock = DockStyle.Bottom;
            buttons.Height = 44;
            Button btnOK = new Button();
            btnOK.Text = CultureManager.Resources["FinishButtonText"];
            btnOK.SetBounds(580, 8, 90, 28);
            btnOK.Click += btnOK_Click;
            Button btnCancel = new Button();
            btnCancel.Text = CultureManager.Resources["CancelButtonText"];
            btnCancel.SetBounds(680, 8, 90, 28);
            btnCancel.DialogResult = DialogResult.Cancel;
            buttons.Controls.Add(btnOK);
            buttons.Controls.Add(btnCancel);
            this.CancelButton = btnCancel;
            this.Controls.Add(dgvData);
            this.Controls.Add(buttons);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Commits the cell still being edited so its typed value is read.
            dgvData.EndEdit();
            // One decimal more than the model's resolution digits: if GetDataDigits returns 2,
            // values are rounded to 3 decimals.
            int decimals = DataConverter.GetDataDigits(newCalibrationTask.Asset.Model.Resolution) + 1;
            int row = 0;
            // Every cell is parsed into this buffer first, so one bad cell leaves the calibration
            // data unchanged.
            double[,] values = new double[dgvData.Rows.Count, 2];
            for (int p = 0; p < calibrationData.TestData.Count; p++)
                for (int c = 0; c < calibrationData.TestData[p].Count; c++, row++)
                    for (int k = 0; k < 2; k++)
                    {
                        object cell = dgvData.Rows[row].Cells[3 + k].Value;
                        // Empty or unparsable cells are rejected, so every set and reset value
                        // must be typed in; focus then moves to the bad cell.
                        if (cell == null || !double.TryParse(cell.ToString().Trim(), out values[row, k]))
                        {
                            MessageBox.Show(CultureManager.Resources["CalibrationWizard_InputDataError"], CultureManager.Resources["Infomation"], MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            dgvData.CurrentCell = dgvData.Rows[row].Cells[3 + k];
                            return;
                        }
                    }

            // The second pass walks the rows in the same order and writes the rounded values.
            row = 0;
            for (int p = 0; p < calibrationData.TestData.Count; p++)
                for (int c = 0; c < calibrationData.TestData[p].Count; c++, row++)
                {
                    calibrationData.TestData[p][c].SetValue = DataConverter.RoundDouble(values[row, 0], decimals);
                    calibrationData.TestData[p][c].ResetValue = DataConverter.RoundDouble(values[row, 1], decimals);
                }
            // Reference and UUT readings are both typed at the same precision.
            calibrationData.RefDecimals = calibrationData.UUTDecimals = decimals;
            calibrationData.Operator = GlobalParam.CurrentLoginUser;

            // On failure the form stays open, but the in-memory data already holds the new values.
            if (!new NewTaskDAO().Update(newCalibrationTask))
            {
                MessageBox.Show(CultureManager.Resources["SaveFailed"]);
                return;
            }
            // Stored back so the wizard's environment boxes start from these values next time.
            SystemSetDAO.Instance["Temperature"] = DataConverter.Round(calibrationData.Temperature, 2);
            SystemSetDAO.Instance["Humidity"] = DataConverter.Round(calibrationData.Humidity, 2);
            SystemSetDAO.Instance["AtmosphericPressure"] = DataConverter.Round(calibrationData.AtmosphericPressure, 3);
            SystemSetDAO.Instance.Save();
            this.DialogResult = DialogResult.OK;
        }
    }
}
