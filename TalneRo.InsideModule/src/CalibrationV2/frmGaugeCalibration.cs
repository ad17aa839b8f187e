/*
 * Runs one gauge calibration as a wizard. For each cycle the operator steps through set points and
 * enters the gauge reading; the reference value is either typed in or filled in by a background
 * thread that polls the reference instrument. Load calls StartCalibration, which picks the As
 * Found or As Left data set, works out the decimal places and calls NextCycle; NextCycle rebuilds
 * the grid and calls NextPoint. NextPoint first commits the current point's reference and gauge
 * values, then advances, and drives a pressure controller to the next set point when one is
 * present. The cycle and point indexes are shared by all these methods, and txtReference.Tag
 * carries the polled value from the thread to NextPoint. Finish stops the thread, saves the task
 * and stores the environment values.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using TalneRo.BizModel;
using TalneRo.Base;
using TalneRo.DataAccess;
using TalneRo.DataAccess.Biz;
using TalneRo.Controls;
using TalneRo.Culture;
using TalneRo.Machine.Base;
using System.Drawing;
using WizardBase;

namespace TalneRo.InsideModule.CalibrationV2
{
    public partial class frmGaugeCalibration : Form
    {
        #region Member Variables
        /// <summary>
        /// Range of the reference instrument. StartCalibration uses it to get the reference decimal
        /// count, but only when a live reference object is present.
        /// </summary>
        PressureRange referenceRange;

        /// <summary>
        /// Both indexes start at -1, meaning "before the first". NextCycle moves the cycle index to
        /// 0 and NextPoint moves the point index to 0. A point index equal to the cycle's point
        /// count marks a finished cycle.
        /// </summary>
        int calibrationCycleIndex = -1; // 校准周期计数器
        int calibrationPointIndex = -1; // 校准点计数器

        /// <summary>
        /// The As Found or As Left data set of the task, chosen in StartCalibration.
        /// TestData[cycle][point] holds the values that each grid row also keeps in its Tag.
        /// </summary>
        NewGaugeCalibrationData calibrationData;
        NewCalibrationTask newCalibrationTask;
        Reference reference = null;     // 标准器信息
        /// <summary>
        /// When this is null the form runs in manual mode only. No polling thread is started and
        /// the operator types every reference value.
        /// </summary>
        IReference ioReference = null;  // 标准器控制类

        /// <summary>
        /// These two flags are the only handshake with the reference thread. The UI clears the
        /// running flag, and the thread sets the stopped flag when its loop ends. They are
        /// volatile bools, not locked.
        /// </summary>
        volatile bool _ReferenceThreadRunningFlag = false;
        /// <summary>
        /// Starts true, so StopReferenceThread returns at once if no thread was ever started.
        /// </summary>
        volatile bool _ReferenceThreadStoppedFlag = true;
        Thread referenceThread = null;  // 负责监控标准器读数稳定直线程

        /// <summary>
        /// Decimal places for reference values (_STDDecimals) and for gauge values (_UUTDecimals).
        /// Both are copied into calibrationData and used to round stored values and grid text.
        /// </summary>
        int _STDDecimals = 0;
        int _UUTDecimals = 0;
        #endregion

        #region Constructors
        /// <summary>
        /// Builds the controls and applies the localized text. Load then runs StartCalibration,
        /// which reads newCalibrationTask; only the four-argument constructor sets that field.
        /// </summary>
        public frmGaugeCalibration()
        {
            InitializeComponent();
            SetLanguage();
        }

        /// <summary>
        /// Chains to the parameterless constructor first, so the controls exist before they are
        /// changed below.
        /// </summary>
        public frmGaugeCalibration(NewCalibrationTask newCalibrationTask, Reference mReference, IReference mIOReference, PressureRange mReferenceRange)
            : this()
        {
            this.newCalibrationTask = newCalibrationTask;

            reference = mReference;
            ioReference = mIOReference;
            referenceRange = mReferenceRange;

            // With no reference controller, manual mode is forced on and the "Reference
            // Properties" link replaces the S/N labels. Setting Checked to true still fires the
            // handler once, which enables txtReference, and only then is the handler detached.
            // After that, NextPoint, BackPoint and NextCycle set txtReference's state directly.
            if (ioReference == null)
            {
                this.lblSNLabel.Visible = this.lblReferenceSN.Visible = false;
                this.lnkSetReference.Visible = true;
                this.chkManualInputValue.Checked = true;
                this.chkManualInputValue.Visible = false;
                this.chkManualInputValue.CheckedChanged -= chkManualInputValue_CheckedChanged;
            }

            // Having no As Left data means this run is the As Found calibration. This title
            // replaces the one SetLanguage set in the chained constructor.
            if (newCalibrationTask.AsLeftData == null)
            {
                this.intermediateStep1.Title = CultureManager.Resources["AsFoundCal"] ;
            }
            else
            {
                this.intermediateStep1.Title = CultureManager.Resources["AsLeftCal"];
            }
        }
        #endregion

        #region Utility Methods
        /// <summary>
        /// Called once from Load. It resets both indexes to -1, fills the reference and gauge
        /// labels, sets the precision, picks the data set and opens the first cycle.
        /// </summary>
        private void StartCalibration()
        {
            calibrationCycleIndex = -1;
            calibrationPointIndex = -1;

            // 初始化标准器和被校基本信息
            if (reference != null)
                lblReferenceSN.Text = reference.SerialNumber;

            lblPressureUnit.Text = newCalibrationTask.Asset.Model.PressureUnit.FullName;

            lblGaugeNo.Text = newCalibrationTask.Asset.AssetNo;
            // For example, min 0, max 700 and unit "kPa" give "(0~700)kPa". Rounding to 7 places
            // keeps floating-point noise out of the label.
            lblGaugeRange.Text = string.Format("({0}~{1}){2}",
                                                Math.Round(newCalibrationTask.Asset.Model.PressureMin, 7),
                                                Math.Round(newCalibrationTask.Asset.Model.PressureMax, 7),
                                                newCalibrationTask.Asset.Model.PressureUnit.FullName);

            // Gauge values keep one digit more than the resolution has. If GetDataDigits returns
            // 1, gauge values are kept to 2 places.
            _UUTDecimals = DataConverter.GetDataDigits(newCalibrationTask.Asset.Model.Resolution) + 1;

            // With a live reference, the instrument is switched to the gauge's unit and the
            // reference decimals come from its range. In manual mode the reference uses the
            // gauge's decimals.
            if (ioReference != null)
            {
                ioReference.SetPressureUnit(newCalibrationTask.Asset.Model.PressureUnit.SimpliedName);
                _STDDecimals = PressureCalculator.GetRoundDecimals(referenceRange, newCalibrationTask.Asset.Model.PressureUnit.FullName);
            }
            else
            {
                _STDDecimals = _UUTDecimals;
            }

            // 选择向导类型
            if (newCalibrationTask.AsLeftData == null)
            {
                // Existing As Left data means this is the As Left run, which matches the title
                // chosen in the constructor.
                calibrationData = newCalibrationTask.AsFoundData as NewGaugeCalibrationData;
            }
            else
            {
                calibrationData = newCalibrationTask.AsLeftData as NewGaugeCalibrationData;
            }

            // Stored on the data set, so saved results record the precision they were rounded
            // with.
            calibrationData.UUTDecimals = _UUTDecimals;
            calibrationData.RefDecimals = _STDDecimals;

            // 重复校准周期
            if (calibrationData.TestData.Count > 1)
            {
                // The Next Cycle button appears only when there is more than one cycle. It starts
                // disabled until NextPoint finds the current cycle complete.
                btnNextCycle.Visible = true;
                SetGlassButtonEnable(btnNextCycle, false);
            }
            else
            {
                btnNextCycle.Visible = false;
            }


            // NextCycle moves from cycle -1 to cycle 0 and builds the grid. Unless that cycle is
            // already fully valid, it also calls NextPoint to show the first set point.
            NextCycle();

            // The polling thread starts only after the first point is on screen.
            if (ioReference != null)
                RunReferenceThread();
        }

        /// <summary>
        /// Background loop that reads the reference about every 150 ms while manual mode is off.
        /// Each reading is converted to the gauge's unit and written to txtReference through
        /// Invoke. Text gets the formatted string and Tag gets the rounded double that NextPoint
        /// parses. The error text is read before Invoke, so the error mark is set or cleared only
        /// when the reading changes between valid and empty.
        /// </summary>
        private void RunReferenceThread()
        {
            // Both flags are set before Start, so a StopReferenceThread call right after this
            // still waits for the loop to exit.
            _ReferenceThreadRunningFlag = true;
            _ReferenceThreadStoppedFlag = false;
            referenceThread = new Thread(() =>
            {

                // The loop exits only through the running-flag check. The stopped flag is set
                // after the loop, which tells StopReferenceThread that no further Invoke calls
                // will follow.
                while (true)
                {
                    if (!_ReferenceThreadRunningFlag)
                    {
                        break;
                    }

                    if (!chkManualInputValue.Checked)
                    {
                        Pressure realPressure = ioReference.ReadPressValue();
                        if (!realPressure.IsEmpty())
                        {
                            // The reading is converted into the asset's pressure unit; for
                            // example, 1 bar read from the instrument becomes 100 when the asset
                            // unit is kPa.
                            double realPressure2 = PressureCalculator.TransferUnit(realPressure.P, realPressure.Unit, newCalibrationTask.Asset.Model.PressureUnit.FullName);

                            string error = errorProvider2.GetError(txtReference);

                            // Invoke blocks this thread until the UI thread has run the delegate.
                            this.Invoke(new ThreadStart(() =>
                            {
                                txtReference.Text = DataConverter.Round(realPressure2, _STDDecimals);
                                txtReference.Tag = DataConverter.RoundDouble(realPressure2, _STDDecimals);

                                if (error.Length > 0)
                                {
                                    errorProvider2.Clear();
                                }
                            }));
                        }
                        else
                        {
                            string error = errorProvider2.GetError(txtReference);
                            this.Invoke(new ThreadStart(() =>
                            {
                                txtReference.Text = "N/A";
                                // An empty Tag makes NextPoint's parse fail, so a point cannot be
                                // committed while the reading is missing.
                                txtReference.Tag = "";
                                if (error.Length == 0)
                                    errorProvider2.SetError(txtReference, CultureManager.Resources["Valid_Calibration_ReferenceError"]);
                            }));

                        }
                    }

                    Thread.Sleep(150);
                }

                _ReferenceThreadStoppedFlag = true;
            });
            referenceThread.Start();
        }

        /// <summary>
        /// Clears the running flag and waits for the polling loop to report that it stopped. Then
        /// it vents the controller when controller status is on, and disposes the instrument if it
        /// is online.
        /// </summary>
        private void StopReferenceThread()
        {
            _ReferenceThreadRunningFlag = false;

            // DoEvents keeps the UI thread handling messages while it waits. A pending Invoke from
            // the polling thread can then complete, and the loop can reach its flag check instead
            // of both threads waiting on each other.
            while (!_ReferenceThreadStoppedFlag)
            {
                Thread.Sleep(100);
                Application.DoEvents();
            }

            if (ioReference != null)
            {
                if (ioReference is IPressureController && GlobalParam.PressureControllerStatus)
                {
                    (ioReference as IPressureController).Vent();
                }

                // The device is disposed only while it reports itself online.
                MachineBase machineBase = ioReference as MachineBase;
                if (machineBase.Online)
                {
                    machineBase.Dispose();
                }
            }
        }

        /// <summary>
        /// Sets Enabled and also repaints the button. Disabled buttons get gray back and shine
        /// colors, and enabled ones get the steel-blue scheme from the designer.
        /// </summary>
        private void SetGlassButtonEnable(GlassButton button, bool enable)
        {
            button.Enabled = enable;
            if (enable)
            {
                button.BackColor = Color.FromKnownColor(KnownColor.LightSteelBlue);
                button.ShineColor = Color.FromKnownColor(KnownColor.AliceBlue);
            }
            else
            {
                button.BackColor = Color.FromKnownColor(KnownColor.LightGray);
                button.ShineColor = Color.FromKnownColor(KnownColor.LightSlateGray);
            }
        }

        /// <summary>
        /// Works in two steps. First, if a point is current, it commits that point's reference and
        /// gauge values; a value that fails to parse marks an error and returns without advancing.
        /// Then it increments the point index. Past the last point it locks the entry fields, and
        /// it shows VENT and enables Finish when this was the last cycle. Otherwise it shows the
        /// next set point, drives the controller, selects the row and prefills the reference.
        /// </summary>
        private void NextPoint()
        {
            // Clears earlier validation marks, so only the errors from this attempt are shown.
            errorProvider1.Clear();

            // 记录当前设置点，并设置控件状态
            if (calibrationPointIndex >= 0)
            {
                NewGaugeSetPointData data = calibrationData.TestData[calibrationCycleIndex][calibrationPointIndex];

                double refValue = double.NaN;
                if (chkManualInputValue.Checked || ioReference == null)
                {
                    // In manual mode the typed text becomes the Tag, so the one parse below serves
                    // both modes.
                    txtReference.Tag = txtReference.Text; // 确保出现小数点和负号的情况
                }
                // Example: with _STDDecimals at 2, a typed "100.456" is stored as 100.46.
                if (txtReference.Tag != null && double.TryParse(txtReference.Tag.ToString(), out refValue))
                {
                    data.RefValue = DataConverter.RoundDouble(refValue, _STDDecimals);
                }
                else
                {
                    // In automatic mode a missing reading returns without a new mark, because
                    // errorProvider2 already shows the reading error.
                    if (chkManualInputValue.Checked||ioReference==null) errorProvider1.SetError(txtReference, CultureManager.Resources["CalibrationWizard_ReferenceNULLPrompt"]);
                    return;
                }


                double gauge = 0d;
                if (double.TryParse(txtGauge.Text, out gauge))
                {
                    data.UUTValue = DataConverter.RoundDouble(gauge, _UUTDecimals);
                }
                else
                {
                    errorProvider1.SetError(txtGauge, CultureManager.Resources["CalibrationWizard_GaugeValueNULLPrompt"]);
                    txtGauge.Focus();
                    return;
                }

                // Redraws the existing row from the updated point data.
                SetDataGridViewRow(dgvCalibrationData.Rows[calibrationPointIndex], data);
            }
            // 下一点控制
            calibrationPointIndex++;

            // Finish stays disabled until the last point of the last cycle has been committed.
            wizardControl1.NextButtonEnabled = false;
            wizardControl1.CancelButtonEnabled = true;
            // Previous Point is available from the second point on.
            SetGlassButtonEnable(btnBackPoint, calibrationPointIndex > 0);
            SetGlassButtonEnable(btnNextCycle, false);
            // A point index equal to the point count means every point of this cycle has been
            // committed.
            if (calibrationPointIndex >= calibrationData.TestData[calibrationCycleIndex].Count)
            {
                // Next Cycle is enabled only when every point of this cycle is valid and another
                // cycle remains.
                if (VerifyCurrentCycleData() && calibrationCycleIndex + 1 < calibrationData.TestData.Count)
                {
                    SetGlassButtonEnable(btnNextCycle, true);
                }
                this.wizardControl1.Focus();

                txtGauge.Text = "N/A";
                txtGauge.Enabled = false;

                SetGlassButtonEnable(btnNextPoint, false);
                if (ioReference != null)
                {
                    // The chained assignment unchecks the manual-mode box and disables it, so the
                    // polling thread takes over txtReference while the cycle is finished.
                    chkManualInputValue.Checked = chkManualInputValue.Enabled = false;
                }
                else
                {
                    txtReference.Enabled = false;
                    txtReference.Text = "N/A";
                }

                // On the last cycle the set-point box shows VENT and Finish becomes available.
                if (calibrationCycleIndex + 1 == calibrationData.TestData.Count)
                {
                    txtSV.Text = "VENT";

                    wizardControl1.NextButtonEnabled = true;
                }
            }
            else
            {
                SetGlassButtonEnable(btnNextPoint, true);
                txtGauge.Enabled = true;

                NewGaugeSetPointData data = calibrationData.TestData[calibrationCycleIndex][calibrationPointIndex];
                // The gauge box and the set-point box both start with the formatted set point.
                txtGauge.Text = txtSV.Text = DataConverter.ToString(data.SetPoint);

                // The controller target comes from the set-point text parsed back into a number,
                // in the asset's unit. It is sent only when the reference is a pressure controller
                // and controller status is on.
                if (ioReference is IPressureController && GlobalParam.PressureControllerStatus)
                {
                    try
                    {
                        (ioReference as IPressureController).SetTargetPressure(new Pressure(double.Parse(txtSV.Text), newCalibrationTask.Asset.Model.PressureUnit.SimpliedName));
                    }
                    catch (PressureControllerSetPressureException ex)
                    {
                        // An out-of-range set point asks the operator Yes or No. Yes stays on this
                        // point without the controller target; No vents, stops the thread and
                        // cancels the dialog. Any other set-pressure failure vents, stops the
                        // thread and cancels the dialog.
                        if (ex.ExceptionType == PressureControllerSetPressureException.ControlExceptionType.BeyondSetPointRange)
                        {
                            if (MessageBox.Show(CultureManager.Resources["CalibrationWizard_InvalidRangeError"], CultureManager.Resources["Infomation"], MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
                            {
                                MessageBox.Show(CultureManager.Resources["CalibrationWizard_InputDataError"], CultureManager.Resources["Infomation"]);

                                (ioReference as IPressureController).Vent();
                                StopReferenceThread();

                                // Setting DialogResult on a modal form closes it.
                                this.DialogResult = DialogResult.Cancel;
                            }
                        }
                        else
                        {
                            MessageBox.Show(CultureManager.Resources["CalibrationWizard_InputDataError"], CultureManager.Resources["Infomation"]);

                            (ioReference as IPressureController).Vent();
                            StopReferenceThread();

                            this.DialogResult = DialogResult.Cancel;
                        }
                    }
                }


                // Selects only the current row and scrolls so it stays in view. Rows 0 to 12 keep
                // the grid at the top; for row 20, row 7 becomes the first one displayed.
                for (int i = 0; i < dgvCalibrationData.Rows.Count; i++)
                {
                    dgvCalibrationData.Rows[i].Selected = (i == calibrationPointIndex);
                    if (i == calibrationPointIndex)
                    {
                        if (i < 13)
                            dgvCalibrationData.FirstDisplayedScrollingRowIndex = 0;
                        else
                            dgvCalibrationData.FirstDisplayedScrollingRowIndex = i - 13;
                    }
                }

                // In manual mode the reference box is prefilled with the set point and fully
                // selected, so typing replaces it.
                if (chkManualInputValue.Checked || ioReference == null)
                {
                    txtReference.Text = txtSV.Text;
                    txtReference.Focus();
                    txtReference.SelectAll();
                }
                else
                {
                    // In automatic mode the box shows N/A with an empty Tag until the thread
                    // writes a new reading. This stops the previous point's reading from being
                    // committed to this point.
                    txtReference.Text = "N/A";
                    txtReference.Tag = "";
                }
            }
        }

        /// <summary>
        /// Steps back one point and discards that point's values so it must be measured again. It
        /// re-enables the entry controls that NextPoint locked at the end of a cycle, drives the
        /// controller back to that set point and redraws its row.
        /// </summary>
        private void BackPoint()
        {
            calibrationPointIndex--;

            wizardControl1.CancelButtonEnabled = true;
            wizardControl1.NextButtonEnabled = false;

            // Re-enables the manual-mode box, which is disabled at the end of a cycle.
            chkManualInputValue.Enabled = true;

            SetGlassButtonEnable(btnNextCycle, false);

            txtGauge.Enabled = true;

            if (ioReference == null)
                txtReference.Enabled = true;

            // Next Point is enabled while the index is still inside the cycle.
            SetGlassButtonEnable(btnNextPoint, calibrationPointIndex < calibrationData.TestData[calibrationCycleIndex].Count);
            SetGlassButtonEnable(btnBackPoint, calibrationPointIndex > 0);

            if (calibrationPointIndex >= 0)
            {
                NewGaugeSetPointData data = calibrationData.TestData[calibrationCycleIndex][calibrationPointIndex];
                // Resetting both values to NaN clears the point; the row redrawn below then
                // reflects its IsValidData state.
                data.RefValue = data.UUTValue = double.NaN;
                txtGauge.Text = txtSV.Text = DataConverter.ToString(data.SetPoint);

                if (ioReference is IPressureController && GlobalParam.PressureControllerStatus)
                {
                    try
                    {
                        (ioReference as IPressureController).SetTargetPressure(new Pressure(double.Parse(txtSV.Text), newCalibrationTask.Asset.Model.PressureUnit.SimpliedName));
                    }
                    catch (PressureControllerSetPressureException ex)
                    {
                        if (ex.ExceptionType == PressureControllerSetPressureException.ControlExceptionType.BeyondSetPointRange)
                        {
                            if (MessageBox.Show(CultureManager.Resources["CalibrationWizard_InvalidRangeError"], CultureManager.Resources["Infomation"], MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
                            {
                                MessageBox.Show(CultureManager.Resources["CalibrationWizard_InputDataError"], CultureManager.Resources["Infomation"]);

                                (ioReference as IPressureController).Vent();
                                StopReferenceThread();

                                this.DialogResult = DialogResult.Cancel;
                            }
                        }
                        else
                        {
                            MessageBox.Show(CultureManager.Resources["CalibrationWizard_InputDataError"], CultureManager.Resources["Infomation"]);

                            (ioReference as IPressureController).Vent();
                            StopReferenceThread();

                            this.DialogResult = DialogResult.Cancel;
                        }
                    }
                }


                // Same reference prefill as in NextPoint, but without moving focus.
                if (chkManualInputValue.Checked || ioReference == null)
                {
                    txtReference.Text = txtSV.Text;
                }
                else
                {
                    txtReference.Text = "N/A";
                    txtReference.Tag = "";
                }

                SetDataGridViewRow(dgvCalibrationData.Rows[calibrationPointIndex], data);
            }


            for (int i = 0; i < dgvCalibrationData.Rows.Count; i++)
            {
                dgvCalibrationData.Rows[i].Selected = (i == calibrationPointIndex);
                if (i == calibrationPointIndex)
                {
                    if (i < 13)
                        dgvCalibrationData.FirstDisplayedScrollingRowIndex = 0;
                    else
                        dgvCalibrationData.FirstDisplayedScrollingRowIndex = i - 13;
                }
            }
        }

        /// <summary>
        /// Refuses to leave an incomplete cycle, then moves to the next one. If that cycle is
        /// already complete, the point index is set to its count and the point buttons are locked,
        /// so it is shown read-only. Otherwise the index is set to -1 and NextPoint opens the first
        /// point. The grid is rebuilt each time.
        /// </summary>
        private void NextCycle()
        {
            // This guard is skipped on the first call from StartCalibration, while the cycle index
            // is still -1.
            if (calibrationCycleIndex >= 0 && !VerifyCurrentCycleData())
            {
                MessageBox.Show(CultureManager.Resources["Calibration_DoesnotChangeCycle"], CultureManager.Resources["Infomation"], MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            calibrationCycleIndex++;

            bool valid = VerifyCurrentCycleData();
            if (calibrationCycleIndex >= 0 && valid)
            {
                // A point index equal to the count is the "cycle finished" state that NextPoint
                // and BackPoint test.
                calibrationPointIndex = calibrationData.TestData[calibrationCycleIndex].Count;
                SetGlassButtonEnable(btnNextPoint, false);
                SetGlassButtonEnable(btnBackPoint, false);
                chkManualInputValue.Enabled = false;
            }
            else
            {
                calibrationPointIndex = -1;
                SetGlassButtonEnable(btnNextPoint, true);
                SetGlassButtonEnable(btnBackPoint, false);
                chkManualInputValue.Enabled = true;
            }

            // 刷新DataGridView
            dgvCalibrationData.Rows.Clear();
            List<NewGaugeSetPointData> points = calibrationData.TestData[calibrationCycleIndex];

            // Counts rows so that rows 0, 2, 4 and so on use ItemBackColor and the odd rows use
            // AlternativeItemBackColor.
            int cou = 0;

            foreach (NewGaugeSetPointData point in points)
            {
                DataGridViewRow newRow = new DataGridViewRow();

                if ((cou++) % 2 == 0)
                {
                    newRow.DefaultCellStyle.BackColor = GlobalParam.ItemBackColor;
                }
                else
                {
                    newRow.DefaultCellStyle.BackColor = GlobalParam.AlternativeItemBackColor;
                }			
                
                newRow.Height = 20;

                // The row is not in the grid yet, so SetDataGridViewRow creates its cells.
                SetDataGridViewRow(newRow, point);

                dgvCalibrationData.Rows.Add(newRow);
            }

            // In manual-only mode this re-enables the reference box that the previous cycle's end
            // disabled.
            if (ioReference == null)
            {
                txtReference.Enabled = true;
            }

            // For an incomplete cycle, NextPoint with index -1 commits nothing and opens point 0.
            if (!valid)
                NextPoint();

            // Example: the second of three cycles shows the localized label followed by "2/3".
            lblCycleInfo.Text = string.Format("{0} {1}/{2}", CultureManager.Resources["Calibration_CycleInfo"], calibrationCycleIndex + 1, calibrationData.TestData.Count);
        }

        private void BackCycle()
        {
            if (calibrationCycleIndex >= 0 && !VerifyCurrentCycleData())
            {
                MessageBox.Show(CultureManager.Resources["Calibration_DoesnotChangeCycle"], CultureManager.Resources["Infomation"], MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                return;
            }

            calibrationCycleIndex--;

            SetGlassButtonEnable(btnNextCycle, calibrationCycleIndex + 1 < calibrationData.TestData.Count);

            bool valid = false;
            if (calibrationCycleIndex >= 0 && VerifyCurrentCycleData())
            {
                valid = true;
                calibrationPointIndex = calibrationData.TestData[calibrationCycleIndex].Count;
            }
            else
            {
                calibrationPointIndex = -1;
            }

            SetGlassButtonEnable(btnBackPoint, false);
            SetGlassButtonEnable(btnNextPoint, false);

            // 刷新DataGridView
            dgvCalibrationData.Rows.Clear();
            List<NewGaugeSetPointData> points = calibrationData.TestData[calibrationCycleIndex];
            foreach (NewGaugeSetPointData point in points)
            {
                DataGridViewRow newRow = new DataGridViewRow();
                newRow.Height = 20;

                SetDataGridViewRow(newRow, point);

                dgvCalibrationData.Rows.Add(newRow);
            }

            if (!valid) NextPoint();

            lblCycleInfo.Text = string.Format("{0} {1}/{2}", CultureManager.Resources["Calibration_CycleInfo"], calibrationCycleIndex + 1, calibrationData.TestData.Count);
        }

        /// <summary>
        /// Returns false as soon as one point is not valid. A cycle with no points returns true.
        /// </summary>
        private bool VerifyCurrentCycleData()
        {
            List<NewGaugeSetPointData> points = calibrationData.TestData[calibrationCycleIndex];
            foreach (NewGaugeSetPointData point in points)
            {
                if (!point.IsValidData)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Fills a grid row from one point and stores the point in the row's Tag. Invalid points
        /// show empty text and the NULL image; valid ones show rounded values and a pass or fail
        /// icon. A row already in the grid has its cells updated by column name. A detached row
        /// gets new cells appended in array order, which must match the grid's column order.
        /// </summary>
        private void SetDataGridViewRow(DataGridViewRow row, NewGaugeSetPointData data)
        {
            row.Tag = data;

            // The order here must match both the values array and the grid's columns.
            DataGridViewColumn[] columns = new DataGridViewColumn[] { colSV, colReference, colGauge, colTolerance, colDeviation, colError, colPassed };

            // Tolerance and deviation use the reference decimals, while %Error uses the
            // CalErrorPercentDigits system setting.
            object[] values = new object[] { DataConverter.ToString(data.SetPoint),
                                                 data.IsValidData?DataConverter.Round(data.RefValue,_STDDecimals):"",
                                                 data.IsValidData?DataConverter.Round(data.UUTValue,_UUTDecimals):"",
                                                 data.IsValidData?DataConverter.Round(data.Tolerance,_STDDecimals):"",
                                                 data.IsValidData?DataConverter.Round(data.Deviation,_STDDecimals):"",
                                                 data.IsValidData?DataConverter.Round(data.Error,SystemSetDAO.Instance.CalErrorPercentDigits):"",
                                                 data.IsValidData?(data.Passed?Properties.Resources.apply16:Properties.Resources.delete16):Properties.Resources.NULL};

            for (int i = 0; i < columns.Length; i++)
            {
                DataGridViewCell cell = null;
                // Decides between updating the existing cells and building cells for a new row.
                if (dgvCalibrationData.Rows.Contains(row))
                {
                    cell = row.Cells[columns[i].Name];
                }
                else
                {
                    if (columns[i] is DataGridViewTextBoxColumn)
                    {
                        cell = new DataGridViewTextBoxCell();
                    }
                    else if (columns[i] is DataGridViewImageColumn)
                    {
                        cell = new DataGridViewImageCell();
                    }
                }

                cell.Value = values[i];

                if (!dgvCalibrationData.Rows.Contains(row))
                    row.Cells.Add(cell);
            }
        } 
        #endregion

        #region Event Handlers
        private void btnNextPoint_Click(object sender, EventArgs e)
        {
            this.NextPoint(); 
        }

        private void btnBackPoint_Click(object sender, EventArgs e)
        {
            this.BackPoint(); 
        }

        private void btnPreviousCycle_Click(object sender, EventArgs e)
        {
            this.BackCycle(); 
        }

        private void btnNextCycle_Click(object sender, EventArgs e)
        {
            this.NextCycle(); 
        }

        /// <summary>
        /// With manual mode off, the box is disabled and the polling thread fills it.
        /// </summary>
        private void chkManualInputValue_CheckedChanged(object sender, EventArgs e)
        {
            txtReference.Enabled = chkManualInputValue.Checked;
        }

        /// <summary>
        /// Load runs after the constructors, so the controls and task fields are ready for
        /// StartCalibration.
        /// </summary>
        private void frmGaugeCalibration_Load(object sender, EventArgs e)
        {
            StartCalibration();
        }

        /// <summary>
        /// Asks for confirmation, and No keeps the wizard open. The polling loop is stopped before
        /// the dialog result closes the form.
        /// </summary>
        private void wizardControl1_CancelButtonClick(object sender, EventArgs e)
        {
            if (MyMessageBox.ShowInfo(CultureManager.Resources["CalibrationWizard_CancelPrompt"]) == DialogResult.No)
            {
                return ;
            }

            if (ioReference != null)
                StopReferenceThread();
            DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Stops the thread, stamps the precision and the current operator on the data set, and
        /// saves the whole task. If the save fails, a message is shown and no DialogResult is set,
        /// so the form stays open.
        /// </summary>
        private void wizardControl1_FinishButtonClick(object sender, EventArgs e)
        {
            if (ioReference != null)
                StopReferenceThread();

            calibrationData.RefDecimals = _STDDecimals;
            calibrationData.UUTDecimals = _UUTDecimals;
            calibrationData.Operator = GlobalParam.CurrentLoginUser;

            NewTaskDAO dao = new NewTaskDAO();
            bool result = dao.Update(newCalibrationTask);
            if (!result)
            {
                MessageBox.Show("Save Failed.");
                return;
            }

            // 保存环境参数
            SystemSetDAO.Instance["Temperature"] = DataConverter.Round(calibrationData.Temperature, 2);
            SystemSetDAO.Instance["Humidity"] = DataConverter.Round(calibrationData.Humidity, 2);
            SystemSetDAO.Instance["AtmosphericPressure"] = DataConverter.Round(calibrationData.AtmosphericPressure, 3);
            // Temperature and humidity (2 places) and atmospheric pressure (3 places) from this
            // run are written as system settings, and Save persists them.
            SystemSetDAO.Instance.Save();

            DialogResult = DialogResult.OK;
        }

        /// <summary>
        /// The link is visible only in manual-only mode. On OK the chosen references and decimal
        /// count replace the current ones. The new decimal count affects later rounding and grid
        /// text, but values already stored are not rounded again.
        /// </summary>
        private void lnkSetReference_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            frmSelectReferences selectReference = new frmSelectReferences(calibrationData.CalReferences, _STDDecimals,true);
            if (selectReference.ShowDialog() == DialogResult.OK)
            {
                calibrationData.RefDecimals = _STDDecimals = selectReference.ReferenceDecimalDigits;

                calibrationData.CalReferences = selectReference.SelectedReferences;
            }
        }

        /// <summary>
        /// Runs from the parameterless constructor and replaces the designer text with localized
        /// strings. The four-argument constructor then overrides the step title set here.
        /// </summary>
        void SetLanguage()
        {
            this.Text = CultureManager.Resources["GaugeCalibration"];
            wizardControl1.FinishButtonText = CultureManager.Resources["FinishButtonText"];
            wizardControl1.CancelButtonText = CultureManager.Resources["CancelButtonText"];
            intermediateStep1.Title = CultureManager.Resources["ExecuteCalibration"];

            groupBox3.Text = CultureManager.Resources["SV"];
            groupBox5.Text = CultureManager.Resources["Reference"];
            groupBox6.Text = CultureManager.Resources["Gauge"];
            groupBox7.Text = CultureManager.Resources["CalibrationData"];

            chkManualInputValue.Text = CultureManager.Resources["Manualinputmode"];
            lnkSetReference.Text = CultureManager.Resources["ReferenceProperties"];

            label5.Text = CultureManager.Resources["UUTIDLabel"];
            label6.Text = CultureManager.Resources["RangeLabel"];
            label1.Text = CultureManager.Resources["UnitLabel"];

            colSV.HeaderText = CultureManager.Resources["SV"];
            colReference.HeaderText = CultureManager.Resources["Reference"];
            colGauge.HeaderText = CultureManager.Resources["Gauge"];
            colTolerance.HeaderText = CultureManager.Resources["Tolerance"];
            colDeviation.HeaderText = CultureManager.Resources["Deviation"];
            colError.HeaderText = CultureManager.Resources["PercentError"];
            colPassed.HeaderText = CultureManager.Resources["CalResultPF"];

            btnNextCycle.Text = CultureManager.Resources["NextCycle"];
            btnBackPoint.Text = CultureManager.Resources["PreviousPoint"];
            btnNextPoint.Text = CultureManager.Resources["NextPoint"];

            lblSNLabel.Text = CultureManager.Resources["SN2"] + ":";
        }
        #endregion
    }
}
