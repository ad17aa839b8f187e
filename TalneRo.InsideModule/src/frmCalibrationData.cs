/*
 * Shows a calibration task's points as a read-only grid with eight fixed columns. The as-found
 * rows come first, then the as-left rows, with one row per set point. AddRows picks the point
 * sequences according to the calibration data type and fills only the columns that apply to each
 * kind of point.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TalneRo.BizModel;
using TalneRo.Culture;

namespace TalneRo.InsideModule
{
    /// <summary>
    /// Read-only view of a task's as-found and as-left points (switches also show set/reset values).
    /// </summary>
    public class frmCalibrationData : Form
    {
        public frmCalibrationData(NewCalibrationTask task)
        {
            this.Text = CultureManager.Resources["CalibrationData"] + " - " + task.Asset.AssetNo;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Size = new Size(820, 500);
            DataGridView dgv = new DataGridView();
            dgv.Dock = DockStyle.Fill;
            dgv.ReadOnly = true;
            dgv.AllowUserToAddRows = false;
            dgv.RowHeadersVisible = false;
            dgv.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            foreach (string key in new[] { "Data", "Cycle", "SetPoint", "Reference", "UUTIDLabel", "Switch_Row_Set", "Switch_Row_Reset", "CalResultPF" })
                dgv.Columns.Add(key, CultureManager.Resources[key] ?? key);
            AddRows(dgv, CultureManager.Resources["AsFound"], task.AsFoundData);
            AddRows(dgv, CultureManager.Resources["AsLeft"], task.AsLeftData);
            this.Controls.Add(dgv);
        }

        /// <summary>
        /// Rows are added only for gauge, transmitter and pressure-switch data; any other type, or
        /// null, adds nothing.
        /// </summary>
        private static void AddRows(DataGridView dgv, string pass, NewCalibrationData data)
        {
            IEnumerable<IEnumerable<NewSetPointData>> testData = null;
            if (data is NewGaugeCalibrationData)
                testData = ((NewGaugeCalibrationData)data).TestData;
            else if (data is NewTransmitterCalibrationData)
                testData = ((NewTransmitterCalibrationData)data).TestData;
            else if (data is NewPressureSwitchCalibrationData)
                testData = ((NewPressureSwitchCalibrationData)data).TestData;
            if (testData == null)
                return;
            // A 1-based cycle number that goes up once per inner sequence, so points in the third
            // sequence show Cycle 3.
            int outer = 1;
            foreach (IEnumerable<NewSetPointData> points in testData)
            {
                foreach (NewSetPointData point in points)
                {
                    NewPressureSwitchSetPointData sp = point as NewPressureSwitchSetPointData;
                    NewTransmitterSetPointData xp = point as NewTransmitterSetPointData;
                    // Switch points leave Reference and UUT blank and fill Set and Reset; other
                    // points do the opposite. Transmitter points show UUTEMF in the UUT column.
                    // The result cell is blank when the point is not valid data.
                    dgv.Rows.Add(pass, outer, point.SetPoint,
                        sp == null ? (object)point.RefValue : "", sp == null ? (object)(xp == null ? point.UUTValue : xp.UUTEMF) : "",
                        sp == null ? "" : (object)sp.SetValue, sp == null ? "" : (object)sp.ResetValue,
                        point.IsValidData ? CultureManager.Resources[point.Passed ? "Pass" : "Fail"] : "");
                }
                outer++;
            }
        }
    }
}
