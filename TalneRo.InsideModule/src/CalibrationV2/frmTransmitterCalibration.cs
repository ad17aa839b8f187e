/*
 * Runs one as-found or as-left transmitter calibration pass as a single wizard step. The
 * constructor flattens the calibration data's cycles into one point list. On load the form fixes
 * the display decimals, fills one grid row per point and resumes at the first point without valid
 * data. While a reference is attached and manual mode is off, a 200 ms timer fills the pressure
 * and output boxes. NextPoint stores those values into the current point and advances; once every
 * point is done, the wizard's Next button is enabled and Finish saves the task and the ambient
 * conditions.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using TalneRo.Base;
using TalneRo.BizModel;
using TalneRo.Culture;
using TalneRo.DataAccess;
using TalneRo.DataAccess.Biz;
using TalneRo.Machine.Base;
using WizardBase;

namespace TalneRo.InsideModule.CalibrationV2
{
    /// <summary>
    /// Transmitter calibration on NewTransmitterCalibrationData. A reference that measures electrical
    /// signals (ITransmitterReference) is switched to the model's output type and polled every 200 ms
    /// for pressure and mA/V; without one (or in manual mode) both values are typed. Next Point
    /// records the reference pressure (RefValue) and the transmitter output (UUTEMF); the expected
    /// output is PressureToEMF(RefValue). After the last point Next acts as Finish and saves the task.
    /// </summary>
    public class frmTransmitterCalibration : Form
    {
        #region Member Variables
        private NewCalibrationTask newCalibrationTask;
        private NewTransmitterCalibrationData calibrationData;
        private XmitModel model;
        private Reference reference;
        /// <summary>
        /// Null when the passed IReference is not an ITransmitterReference; Load then forces manual
        /// input and never starts the timer.
        /// </summary>
        private ITransmitterReference ioReference;
        private PressureRange referenceRange;
        /// <summary>
        /// Decimals for reference pressure (_STDDecimals) and transmitter output (_UUTDecimals),
        /// set in Load and written into calibrationData.
        /// </summary>
        private int _STDDecimals;
        private int _UUTDecimals;
        /// <summary>Index into the flat (cycle, point) list of the point being measured.</summary>
        private int pointIndex = 0;
        /// <summary>
        /// Points of all cycles in cycle order; index i here is also row i of dgvData.
        /// </summary>
        private List<NewTransmitterSetPointData> points = new List<NewTransmitterSetPointData>();

        private WizardControl wizardControl1 = new WizardControl();
        private IntermediateStep intermediateStep1 = new IntermediateStep();
        private Label lblInfo = new Label();
        private Label lblPoint = new Label();
        private TextBox txtReferencePressure = new TextBox();
        private TextBox txtTheoretic = new TextBox();
        private TextBox txtTransmitterValue = new TextBox();
        private CheckBox chkManualInput = new CheckBox();
        private Button btnNextPoint = new Button();
        private DataGridView dgvData = new DataGridView();
        private Timer pollTimer = new Timer();
        #endregion

        #region Constructors
        public frmTransmitterCalibration(NewCalibrationTask newCalibrationTask, Reference mReference, IReference mIOReference, PressureRange mReferenceRange)
        {
            this.newCalibrationTask = newCalibrationTask;
            reference = mReference;
            ioReference = mIOReference as ITransmitterReference;
            referenceRange = mReferenceRange;
            model = newCalibrationTask.Asset.Model as XmitModel;
            // The as-left pass is edited when it exists, otherwise the as-found pass; the title
            // set below follows the same choice.
            calibrationData = (newCalibrationTask.AsLeftData ?? newCalibrationTask.AsFoundData) as NewTransmitterCalibrationData;
            // Example: two cycles of five points give indices 0–4 for cycle 1 and 5–9 for cycle 2.
            foreach (List<NewTransmitterSetPointData> cycle in calibrationData.TestData)
                points.AddRange(cycle);
            InitializeComponent();
            intermediateStep1.Title = CultureManager.Resources[newCalibrationTask.AsLeftData == null ? "AsFoundCal" : "AsLeftCal"];
        }
        #endregion

        #region Layout
        private void InitializeComponent()
        {
            this.Text = CultureManager.Resources["TransmitterCalibrationWizard"];
            this.StartPosition = FormStartPosition.CenterParent;
            this.Size = new Size(800, 600);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = this.MinimizeBox = false;

            wizardControl1.Dock = DockStyle.Fill;
            wizardControl1.BackButtonVisible = false;
            wizardControl1.HelpButtonVisible = false;
            wizardControl1.NextButtonEnabled = false;
            wizardControl1.FinishButtonText = CultureManager.Resources["FinishButtonText"];
            wizardControl1.CancelButtonText = CultureManager.Resources["CancelButtonText"];
            wizardControl1.FinishButtonClick += wizardControl1_FinishButtonClick;
            wizardControl1.CancelButtonClick += wizardControl1_CancelButtonClick;

            lblInfo.SetBounds(20, 70, 740, 20);
            lblPoint.SetBounds(20, 100, 740, 20);
            intermediateStep1.Controls.Add(lblInfo);
            intermediateStep1.Controls.Add(lblPoint);
            string[] labels = { CultureManager.Resources["ReferenceValue"], CultureManager.Resources["Calculated"], CultureManager.Resources["AssetType_Transmitter"] };
            TextBox[] boxes = { txtReferencePressure, txtTheoretic, txtTransmitterValue };
            for (int i = 0; i < 3; i++)
            {
                Label label = new Label();
                label.SetBounds(20 + i * 250, 130, 240, 20);
                label.Text = labels[i];
                boxes[i].SetBounds(20 + i * 250, 152, 200, 24);
                intermediateStep1.Controls.Add(label);
                intermediateStep1.Controls.Add(boxes[i]);
            }
            txtTheoretic.ReadOnly = true;
            txtReferencePressure.TextChanged += delegate { ShowTheoreticValue(); };
            chkManualInput.Text = CultureManager.Resources["Manualinputmode"];
            chkManualInput.SetBounds(20, 184, 200, 24);
            chkManualInput.CheckedChanged += delegate { txtReferencePressure.ReadOnly = txtTransmitterValue.ReadOnly = !chkManualInput.Checked; };
            btnNextPoint.Text = CultureManager.Resources["NextPoint"];
            btnNextPoint.SetBounds(640, 182, 120, 28);
            btnNextPoint.Click += delegate { NextPoint(); };
            intermediateStep1.Controls.Add(chkManualInput);
            intermediateStep1.Controls.Add(btnNextPoint);

            dgvData.SetBounds(20, 220, 740, 300);
            dgvData.ReadOnly = true;
            dgvData.AllowUserToAddRows = false;
            dgvData.RowHeadersVisible = false;
            dgvData.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            foreach (string key in new[] { "Cycle", "SetPoint", "ReferenceValue", "Calculated", "AssetType_Transmitter", "Deviation", "CalResultPF" })
                dgvData.Columns.Add(key, CultureManager.Resources[key] ?? key);
            intermediateStep1.Controls.Add(dgvData);

            wizardControl1.WizardSteps.Add(intermediateStep1);
            this.Controls.Add(wizardControl1);
            this.Load += frmTransmitterCalibration_Load;
            this.FormClosing += delegate { pollTimer.Stop(); };
            pollTimer.Interval = 200;
            pollTimer.Tick += delegate { ReadReference(); };
        }
        #endregion

        #region Utility Methods
        private void frmTransmitterCalibration_Load(object sender, EventArgs e)
        {
            // Output decimals are one more than the digit count of the model's resolution.
            _UUTDecimals = DataConverter.GetDataDigits(model.Resolution) + 1;
            lblInfo.Text = string.Format("{0}  ({1}~{2}){3}  ({4}~{5}){6}  {7}", newCalibrationTask.Asset.AssetNo,
                model.PressureMin, model.PressureMax, model.PressureUnit.FullName, model.XmitOutputLow, model.XmitOutputHigh,
                model.XmitOutputUnit.Name, reference == null ? "" : reference.SerialNumber);
            if (ioReference != null)
            {
                ioReference.SetPressureUnit(model.PressureUnit.SimpliedName);
                // A refused measure type only shows a message; polling still starts below.
                if (!ioReference.SetMeasureType(model.XmitOutputUnit.MeasureType, model.XmitOutputUnit.Value))
                    MessageBox.Show(CultureManager.Resources["Calibration_SetMeasureTypeErrorPrompt"], CultureManager.Resources["Infomation"], MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Pressure decimals come from the reference's range, taken in the model's pressure
                // unit.
                _STDDecimals = PressureCalculator.GetRoundDecimals(referenceRange, model.PressureUnit.FullName);
            }
            else
            {
                // Without a reference both values are typed, so both use the transmitter's
                // decimals.
                _STDDecimals = _UUTDecimals;
                chkManualInput.Checked = true;
                chkManualInput.Visible = false;
            }
            // Set directly, because CheckedChanged does not fire when Checked keeps its value.
            txtReferencePressure.ReadOnly = txtTransmitterValue.ReadOnly = !chkManualInput.Checked;
            calibrationData.RefDecimals = _STDDecimals;
            calibrationData.UUTDecimals = _UUTDecimals;

            // All rows must exist before ShowPoint indexes dgvData.Rows[i].
            for (int i = 0; i < points.Count; i++)
                dgvData.Rows.Add();
            for (int i = 0; i < points.Count; i++)
                ShowPoint(i);
            // A pass that was started before continues at its first point without data.
            pointIndex = points.FindIndex(p => !p.IsValidData);
            // All points already valid: pointIndex equals Count, which ShowCurrentPoint treats as
            // finished, so Finish is available at once.
            if (pointIndex < 0)
                pointIndex = points.Count;
            ShowCurrentPoint();
            if (ioReference != null)
                pollTimer.Start();
        }

        /// <summary>Polls pressure and output; fills the boxes unless manual mode is on.</summary>
        private void ReadReference()
        {
            // In manual mode the user's typed values are left untouched.
            if (chkManualInput.Checked)
                return;
            MeasureData data = ioReference.GetMeasureData();
            double pressure, output = double.NaN;
            bool valid = DataConverter.ICStringToDouble(data.P_Value, out pressure);
            if (model.XmitOutputUnit.MeasureType == MeasureType.I)
                valid &= DataConverter.ICStringToDouble(data.I_Value, out output);
            else if (model.XmitOutputUnit.MeasureType == MeasureType.V)
                valid &= DataConverter.ICStringToDouble(data.V_Value, out output);
            else
                valid = false;
            // "N/A" fails the parse in NextPoint and ShowTheoreticValue, so a failed read can
            // neither be recorded nor produce an expected value.
            if (!valid)
            {
                txtReferencePressure.Text = txtTransmitterValue.Text = "N/A";
                return;
            }
            // The reference reports pressure in its own unit; it is converted to the model's unit
            // before rounding.
            pressure = PressureCalculator.TransferUnit(pressure, data.P_Unit, model.PressureUnit.FullName);
            txtReferencePressure.Text = DataConverter.Round(pressure, _STDDecimals);
            txtTransmitterValue.Text = DataConverter.Round(output, _UUTDecimals);
        }

        private void ShowTheoreticValue()
        {
            double pressure;
            // Runs on every change of the pressure box, whether typed or written by the timer; a
            // non-number blanks the expected value.
            txtTheoretic.Text = double.TryParse(txtReferencePressure.Text, out pressure)
                ? DataConverter.Round(calibrationData.PressureToEMF(pressure), _UUTDecimals) : "";
        }

        private void ShowPoint(int i)
        {
            NewTransmitterSetPointData point = points[i];
            int cycle = 0, count = 0;
            // Walks the cycle sizes to find the cycle of flat index i. Example: cycles of 5 and 5,
            // i = 7: 7 ≥ 5 moves to cycle index 1 with count 5, 7 ≥ 10 fails, so the row shows
            // cycle 2.
            while (i >= count + calibrationData.TestData[cycle].Count)
                count += calibrationData.TestData[cycle++].Count;
            DataGridViewRow row = dgvData.Rows[i];
            row.Cells[0].Value = cycle + 1;
            row.Cells[1].Value = point.SetPoint;
            // Points without valid data show only their cycle and set point.
            bool valid = point.IsValidData;
            row.Cells[2].Value = valid ? DataConverter.Round(point.RefValue, _STDDecimals) : "";
            row.Cells[3].Value = valid ? DataConverter.Round(point.TheoreticEMF, _UUTDecimals) : "";
            row.Cells[4].Value = valid ? DataConverter.Round(point.UUTEMF, _UUTDecimals) : "";
            row.Cells[5].Value = valid ? DataConverter.Round(point.Deviation, _UUTDecimals) : "";
            row.Cells[6].Value = valid ? CultureManager.Resources[point.Passed ? "Pass" : "Fail"] : "";
        }

        private void ShowCurrentPoint()
        {
            // Past the last point, Next Point is disabled and the wizard's Next is enabled
            // instead.
            bool done = pointIndex >= points.Count;
            btnNextPoint.Enabled = !done;
            wizardControl1.NextButtonEnabled = done;
            if (done)
                lblPoint.Text = "";
            else
            {
                lblPoint.Text = string.Format("{0}: {1} {2}", CultureManager.Resources["SetPoint"], points[pointIndex].SetPoint, model.PressureUnit.FullName);
                // Moves the grid highlight to the row of the point being measured.
                dgvData.CurrentCell = dgvData.Rows[pointIndex].Cells[0];
            }
        }

        /// <summary>Records the current point and moves on; refuses an empty or non-numeric value.</summary>
        private void NextPoint()
        {
            double pressure, output;
            // Both boxes must parse as numbers before anything is stored, so a rejected point
            // keeps pointIndex unchanged.
            if (!double.TryParse(txtReferencePressure.Text.Trim(), out pressure))
            {
                MessageBox.Show(CultureManager.Resources["CalibrationWizard_ReferenceNULLPrompt"], CultureManager.Resources["Infomation"], MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            if (!double.TryParse(txtTransmitterValue.Text.Trim(), out output))
            {
                MessageBox.Show(CultureManager.Resources["CalibrationWizard_GaugeValueNULLPrompt"], CultureManager.Resources["Infomation"], MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Values are stored already rounded to the decimals shown, so the grid and saved data
            // agree.
            points[pointIndex].RefValue = DataConverter.RoundDouble(pressure, _STDDecimals);
            points[pointIndex].UUTEMF = DataConverter.RoundDouble(output, _UUTDecimals);
            ShowPoint(pointIndex);
            pointIndex++;
            // Manual mode clears the boxes for the next point; in polled mode the next tick
            // refills them.
            if (chkManualInput.Checked)
                txtReferencePressure.Text = txtTransmitterValue.Text = "";
            ShowCurrentPoint();
        }
        #endregion

        #region Event handlers
        private void wizardControl1_CancelButtonClick(object sender, EventArgs e)
        {
            // Answering No keeps the form open and polling.
            if (MyMessageBox.ShowInfo(CultureManager.Resources["CalibrationWizard_CancelPrompt"]) == DialogResult.No)
                return;
            pollTimer.Stop();
            DialogResult = DialogResult.Cancel;
        }

        private void wizardControl1_FinishButtonClick(object sender, EventArgs e)
        {
            pollTimer.Stop();
            // Written again so the saved task carries the decimals used for display.
            calibrationData.RefDecimals = _STDDecimals;
            calibrationData.UUTDecimals = _UUTDecimals;
            calibrationData.Operator = GlobalParam.CurrentLoginUser;
            // On a failed save the form stays open and the ambient settings are not touched.
            if (!new NewTaskDAO().Update(newCalibrationTask))
            {
                MessageBox.Show(CultureManager.Resources["SaveFailed"]);
                return;
            }
            // After a successful save the task's conditions become the system defaults, rounded to
            // 2, 2 and 3 decimals.
            SystemSetDAO.Instance["Temperature"] = DataConverter.Round(calibrationData.Temperature, 2);
            SystemSetDAO.Instance["Humidity"] = DataConverter.Round(calibrationData.Humidity, 2);
            SystemSetDAO.Instance["AtmosphericPressure"] = DataConverter.Round(calibrationData.AtmosphericPressure, 3);
            SystemSetDAO.Instance.Save();
            DialogResult = DialogResult.OK;
        }
        #endregion
    }
}
