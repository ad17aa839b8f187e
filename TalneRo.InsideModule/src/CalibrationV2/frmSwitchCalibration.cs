/*
 * Runs one interactive pressure-switch calibration inside a wizard form. A background thread polls
 * the reference device every 150 ms for pressure and switch state, and each change of switch state
 * is turned into a Set or Reset reading for the current cycle of the current set point.
 * StartCalibration prepares the device, picks the As-Found or As-Left data set and opens the first
 * point. NextPoint and NextCycle move two indexes through calibrationData.TestData[point][cycle],
 * and the worker's call to SetValueToCalibrationData writes into that cycle. The worker touches
 * controls only through Invoke, so the UI thread must keep pumping messages while
 * StopReferenceThread waits for it, and both Finish and Cancel stop the worker first.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TalneRo.Base;
using TalneRo.BizModel;
using TalneRo.Culture;
using TalneRo.DataAccess;
using TalneRo.DataAccess.Biz;
using TalneRo.Machine.Base;
using TalneRo.Controls;
using TalneRo.InsideModule.Properties;
using System.Threading;
using System.Media;

namespace TalneRo.InsideModule.CalibrationV2
{
    public partial class frmSwitchCalibration : Form
    {
        /// <summary>
        /// Range of the reference gauge; it is used only to work out how many decimals readings are
        /// rounded to.
        /// </summary>
        private PressureRange referenceRange;
        /// <summary>
        /// Cleared by StopReferenceThread to ask the worker loop to exit; volatile so the worker
        /// sees the write without a lock.
        /// </summary>
        private volatile bool _ReferenceThreadRunningFlag = false;
        /// <summary>
        /// Set by the worker as its last act, and StopReferenceThread waits on it. It starts true
        /// so that stopping before the thread ever ran returns at once.
        /// </summary>
        private volatile bool _ReferenceThreadStoppedFlag = true;
        /// <summary>
        /// The As-Found or As-Left data set of the task, chosen in StartCalibration; TestData is
        /// indexed [point][cycle].
        /// </summary>
        private NewPressureSwitchCalibrationData calibrationData;
        /// <summary>
        /// Both indexes start at -1 so that the first NextPoint and NextCycle calls move them to 0.
        /// </summary>
        private int calibrationCycleIndex = -1;
        private int calibrationPointIndex = -1;
        private NewCalibrationTask newCalibrationTask = null;
        Reference reference = null;
        /// <summary>
        /// Null when the IReference passed in does not implement ITransmitterReference; the Load
        /// handler refuses to start in that case.
        /// </summary>
        ITransmitterReference ioReference = null;
        private Thread referenceThread = null;
        /// <summary>
        /// Decimals for reference readings. _UUTDecimals is set equal to it in StartCalibration and
        /// is used for derived values such as deviation and deadband.
        /// </summary>
        private int _SetDecimals = 0;
        private int _UUTDecimals = 0;
        /// <summary>
        /// True at the start of each point: the worker must still show the reset prompt and then
        /// capture the switch state as originalSwitchStatus.
        /// </summary>
        private bool statusRecord = true;
        /// <summary>
        /// Whether the reset prompt for the current point has already been shown.
        /// </summary>
        private bool promptResetOriginalStatus = false;
        /// <summary>
        /// Switch state captured after the operator closes the prompt; SetValueToCalibrationData
        /// compares each new state with it to choose Set or Reset.
        /// </summary>
        private string originalSwitchStatus = "None";
        /// <summary>
        /// Last state seen by the worker. Inside SetValueToCalibrationData it still holds the
        /// previous state, because it is updated only after that call returns.
        /// </summary>
        private string currentSwitchStatus = "None";
        /// <summary>
        /// True only for the poll in which the switch state differs from the one seen before; only
        /// then does SetValueToCalibrationData record anything.
        /// </summary>
        private bool switchStatusChanged = false;
        #region Construction
        public frmSwitchCalibration()
        {
            InitializeComponent();
            SetLanguage();
        }
        public frmSwitchCalibration(NewCalibrationTask newCalibrationTask, Reference mReference, IReference mIOReference,PressureRange mReferenceRange)
            : this()
        {
            this.newCalibrationTask = newCalibrationTask;
            this.reference = mReference;
            this.ioReference = mIOReference as ITransmitterReference;
            this.referenceRange = mReferenceRange;
            // This runs after this(), so the title chosen here replaces the generic one that
            // SetLanguage gave the step. A task with no As-Left data yet is in its As-Found pass.
            if (newCalibrationTask.AsLeftData == null)
            {
                this.intermediateStep2.Title = CultureManager.Resources["AsFoundCal"];
            }
            else
            {
                this.intermediateStep2.Title = CultureManager.Resources["AsLeftCal"];
            }
        }
        #endregion
        #region
        /// <summary>
        /// Called once from Load. It sets up the reference for the asset's unit and for switch
        /// measurement, selects the data set, prepares the grid and opens the first point before
        /// the worker starts. The worker reads calibrationPointIndex at once, and -1 would be out
        /// of range.
        /// </summary>
        private void StartCalibration()
        {
            calibrationCycleIndex = -1;
            calibrationPointIndex = -1;

            lblReferenceSN.Text = reference.SerialNumber;
            lblPressureUnit.Text = newCalibrationTask.Asset.Model.PressureUnit.FullName;
            lblSwitchNo.Text = newCalibrationTask.Asset.AssetNo;
            lblSwitchRange.Text = string.Format("({0}~{1}){2}", newCalibrationTask.Asset.Model.PressureMin, newCalibrationTask.Asset.Model.PressureMax,
                newCalibrationTask.Asset.Model.PressureUnit.FullName);
            ioReference.SetPressureUnit(newCalibrationTask.Asset.Model.PressureUnit.SimpliedName);
            // A failure here is only reported; the calibration still goes on.
            if (!ioReference.SetMeasureType(MeasureType.S, MeasureTypeUnit.None))
                MessageBox.Show(CultureManager.Resources["Calibration_SetMeasureTypeErrorPrompt"], CultureManager.Resources["Infomation"], MessageBoxButtons.OK, MessageBoxIcon.Information);

            // The decimals depend on the reference range expressed in the asset's unit; readings
            // and stored values are rounded to them.
            _SetDecimals = PressureCalculator.GetRoundDecimals(referenceRange, newCalibrationTask.Asset.Model.PressureUnit.FullName);
            _UUTDecimals = _SetDecimals;

            // No As-Left data means the As-Found pass is running; otherwise the As-Left data set
            // is the one filled in.
            if (newCalibrationTask.AsLeftData == null)
                calibrationData = newCalibrationTask.AsFoundData as NewPressureSwitchCalibrationData;
            else
                calibrationData = newCalibrationTask.AsLeftData as NewPressureSwitchCalibrationData;

            calibrationData.UUTDecimals = _UUTDecimals;
            calibrationData.RefDecimals = _SetDecimals;
            // Next Point is shown only when there is more than one set point, and it starts
            // disabled until the first point is complete.
            if (calibrationData.TestData.Count > 1)
            {
                btnNextPoint.Visible = true;
                SetGlassButtonEnable(btnNextPoint, false);
            }
            else
            {
                btnNextPoint.Visible = false;
            }
            SetTitleToDataGridView();
            NextPoint();
            RunReferenceThread();
        }

        /// <summary>
        /// Fills column 0 with 11 row titles. Rows 4 and 5 (Set, Reset) take the measured values
        /// and get their own colour, and rows 6 to 9 hold derived results and are grey. The row
        /// order must match the 11 values that SetDataGridViewColunm writes into each column.
        /// </summary>
        private void SetTitleToDataGridView()
        {
            dgvCalibrationData.RowCount = 11;
            dgvCalibrationData.Rows[0].Cells["colTitle"].Value = CultureManager.Resources["SetPoint"];
            dgvCalibrationData.Rows[1].Cells["colTitle"].Value = CultureManager.Resources["Switch_Row_SetPointType"];
            dgvCalibrationData.Rows[2].Cells["colTitle"].Value = CultureManager.Resources["Switch_Row_DeadbandMin"];
            dgvCalibrationData.Rows[3].Cells["colTitle"].Value = CultureManager.Resources["Switch_Row_DeadbandMax"];
            dgvCalibrationData.Rows[4].Cells["colTitle"].Value = CultureManager.Resources["Switch_Row_Set"];
            dgvCalibrationData.Rows[5].Cells["colTitle"].Value = CultureManager.Resources["Switch_Row_Reset"];
            dgvCalibrationData.Rows[6].Cells["colTitle"].Value = CultureManager.Resources["Switch_Row_Tolerance"];
            dgvCalibrationData.Rows[7].Cells["colTitle"].Value = CultureManager.Resources["Switch_Row_Deviation"];
            dgvCalibrationData.Rows[8].Cells["colTitle"].Value = CultureManager.Resources["Switch_Row_Deadband"];
            dgvCalibrationData.Rows[9].Cells["colTitle"].Value = CultureManager.Resources["Switch_Row_DeadbandError"];
            dgvCalibrationData.Rows[10].Cells["colTitle"].Value = CultureManager.Resources["CalResultPF"];

            dgvCalibrationData.Rows[0].Cells[0].Selected = false;

            for (int i = 0; i < dgvCalibrationData.RowCount; i++)
            {
                if (i == 4 || i == 5)
                {
                    dgvCalibrationData.Rows[i].DefaultCellStyle.BackColor = GlobalParam.ItemBackColor2;
                }
                else if (i == 6 || i == 7 || i == 8 || i == 9)
                {
                    dgvCalibrationData.Rows[i].DefaultCellStyle.BackColor = Color.FromKnownColor(KnownColor.LightGray);
                }
                else
                {
                    dgvCalibrationData.Rows[i].DefaultCellStyle.BackColor = Color.White;
                }
            }
        }

        /// <summary>
        /// Starts the polling worker. Each pass reads the switch state and, unless manual mode is
        /// on, the reference pressure, then hands both to the UI thread with Invoke, which blocks
        /// the worker until the UI thread has run the update.
        /// </summary>
        private void RunReferenceThread()
        {
            _ReferenceThreadRunningFlag = true;
            _ReferenceThreadStoppedFlag = false;
            referenceThread = new Thread(new ThreadStart(() =>
            {
                while (true)
                {
                    if (_ReferenceThreadRunningFlag == false)
                    {
                        break;
                    }
                    MeasureData md = ioReference.GetMeasureData();
                    // At the start of a point the first pass only shows the prompt. The continue
                    // skips the rest of the pass and the sleep, so the next pass captures the
                    // switch state right after the operator closes the dialog.
                    if (statusRecord)
                    {
                        if (promptResetOriginalStatus == false)
                        {
                            ShowResetSwitchStatusMessage();
                            promptResetOriginalStatus = true;
                            continue;
                        }
                        // The state read after the prompt becomes the baseline for this point, and
                        // md from this same pass still goes through the steps below.
                        originalSwitchStatus = md.S_Value;
                        statusRecord = false;
                    }

                    // Automatic mode: the reference pressure is read from the device, converted to
                    // the asset's unit and shown.
                    if (chkManualInputValue.Checked == false)
                    {
                        Pressure pr = ioReference.ReadPressValue();
                        if (!pr.IsEmpty())
                        {
                            double realPressure = PressureCalculator.TransferUnit(pr.P, pr.Unit, newCalibrationTask.Asset.Model.PressureUnit.FullName);
                            // The current error text is read before Invoke, so the error is
                            // cleared only when one is shown.
                            string error = errorProvider2.GetError(txtReference);
                            this.Invoke(new ThreadStart(() =>
                            {
                                txtReference.Text = DataConverter.Round(realPressure, _SetDecimals);
                                txtReference.Tag = DataConverter.RoundDouble(realPressure, _SetDecimals);
                                // A change counts only if the box already held a state. The first
                                // reading after start finds empty text, so it never counts as a
                                // transition.
                                if (md.S_Value != txtSwitch.Text && txtSwitch.Text != "")
                                {
                                    switchStatusChanged = true;
                                }
                                else
                                {
                                    switchStatusChanged = false;
                                }
                                // Called before txtSwitch and currentSwitchStatus are updated, so
                                // inside that method currentSwitchStatus still holds the previous
                                // state.
                                SetValueToCalibrationData(md.S_Value);
                                txtSwitch.Text = currentSwitchStatus = md.S_Value;
                                if (error.Length > 0)
                                {
                                    errorProvider2.Clear();
                                }
                            }));
                        }
                        else
                        {
                            // With no valid reading, no switch state is processed in this pass.
                            // The box shows N/A and the error is set only if it is not already
                            // shown.
                            string error = errorProvider2.GetError(txtReference);
                            this.Invoke(new ThreadStart(() =>
                            {
                                txtReference.Text = "N/A";
                                txtReference.Tag = "";
                                if (error.Length == 0)
                                {
                                    errorProvider2.SetError(txtReference, CultureManager.Resources["Valid_Calibration_ReferenceError"]);
                                }
                            }));
                        }
                    }
                    else
                    {
                        // Manual mode: the operator types the pressure into txtReference and the
                        // worker leaves it untouched; only the switch state is polled. Here the
                        // change is judged against currentSwitchStatus, whose starting value
                        // "None" means no state has been seen yet.
                        this.Invoke(new ThreadStart(() =>
                        {
                            if (md.S_Value != currentSwitchStatus && currentSwitchStatus != "None")
                            {
                                switchStatusChanged = true;
                            }
                            else
                            {
                                switchStatusChanged = false;
                            }
                            SetValueToCalibrationData(md.S_Value);
                            txtSwitch.Text = currentSwitchStatus = md.S_Value;
                        }));
                    }

                    this.Invoke(new ThreadStart(() =>
                    {

                    }));
                    Thread.Sleep(150);
                }
                // Tells StopReferenceThread that the loop has ended.
                _ReferenceThreadStoppedFlag = true;
            }));
            referenceThread.Start();
        }
        /// <summary>
        /// Asks the worker to stop and waits for it. Application.DoEvents keeps the UI thread
        /// pumping messages, which the worker needs to complete any Invoke it is blocked in; a
        /// plain wait would leave both threads waiting on each other. Afterwards the device
        /// connection is disposed if it is online.
        /// </summary>
        private void StopReferenceThread()
        {
            _ReferenceThreadRunningFlag = false;
            while (_ReferenceThreadStoppedFlag == false)
            {
                Thread.Sleep(100);
                Application.DoEvents();
            }
            if (ioReference != null)
            {
                MachineBase mb = ioReference as MachineBase;
                if (mb.Online)
                {
                    mb.Dispose();
                }
            }
        }

        /// <summary>
        /// Shows the set point and point type of the current point, taken from its first cycle,
        /// with the request to bring the switch to its starting state. It runs on the worker and,
        /// through Invoke, waits until the dialog is closed.
        /// </summary>
        private void ShowResetSwitchStatusMessage()
        {
            this.Invoke(new ThreadStart(() =>
            {
                MessageBox.Show(string.Format("{0}\t\t{1}\r\n{2}\t{3}\r\n\n{4}",
                            CultureManager.Resources["SetPoint"],
                            calibrationData.TestData[calibrationPointIndex][0].SetPoint + " " + calibrationData.Asset.Model.PressureUnit.FullName,
                            CultureManager.Resources["Switch_Row_SetPointType"],
                            EnumHelper.GetEnumDescriptionWithResx(typeof(SwitchPointType), calibrationData.TestData[calibrationPointIndex][0].Type),
                            CultureManager.Resources["BeforeCalSwitchPrompt"]),
                            CultureManager.Resources["Infomation"], MessageBoxButtons.OK, MessageBoxIcon.Information);
            }));
        }

        /// <summary>
        /// Records the reference pressure only on a switch transition. Every point starts from
        /// vent, so for a Low point (it acts on falling pressure) a transition back to
        /// originalSwitchStatus is stored as the Set value and any other transition as the Reset
        /// value. For a High point the mapping is reversed. Grid columns are offset by one because
        /// column 0 holds the row titles.
        /// </summary>
        public void SetValueToCalibrationData(string sValue)
        {
            // The value comes from the displayed text, rounded to _SetDecimals. It is therefore
            // the same figure the operator sees, not the unrounded reading.
            // "N/A" or an empty box holds no reading, so there is nothing to store.
            double referenceValue;
            if (!double.TryParse(txtReference.Text.Trim(), out referenceValue))
                return;
            // In manual mode the typed text may carry more decimals than _SetDecimals, so the
            // value is rounded again before being stored.
            referenceValue = DataConverter.RoundDouble(referenceValue, _SetDecimals);
            if (switchStatusChanged)
            {
                // Example for a Low point with starting state A: the switch leaves A at 52.3, so
                // Reset = 52.3 and Set is cleared to NaN. It then returns to A at 48.1, so Set =
                // 48.1 and the cycle has both values.
                if (calibrationData.TestData[calibrationPointIndex][calibrationCycleIndex].Type == SwitchPointType.Low.ToString())
                {
                    if (originalSwitchStatus == sValue)
                    {
                        dgvCalibrationData.Rows[4].Cells[calibrationCycleIndex + 1].Value = referenceValue + " " + calibrationData.Asset.Model.PressureUnit.FullName;
                        calibrationData.TestData[calibrationPointIndex][calibrationCycleIndex].SetValue = referenceValue;
                        dgvCalibrationData.Rows[4].Cells[0].Value = CultureManager.Resources["Switch_Row_Set"] + "       (" + currentSwitchStatus + " to " + sValue + ")";
                    }
                    else
                    {
                        dgvCalibrationData.Rows[5].Cells[calibrationCycleIndex + 1].Value = referenceValue + " " + calibrationData.Asset.Model.PressureUnit.FullName;
                        calibrationData.TestData[calibrationPointIndex][calibrationCycleIndex].ResetValue = referenceValue;
                        // Clearing Set means that a fresh Reset needs a new Set before the cycle
                        // counts as complete, so a repeated pass replaces both values together.
                        calibrationData.TestData[calibrationPointIndex][calibrationCycleIndex].SetValue = double.NaN;
                        dgvCalibrationData.Rows[5].Cells[0].Value = CultureManager.Resources["Switch_Row_Reset"] + "  (" + originalSwitchStatus + " to " + sValue + ")";
                    }
                }
                else if (calibrationData.TestData[calibrationPointIndex][calibrationCycleIndex].Type == SwitchPointType.High.ToString())
                {
                    // Example for a High point with starting state A: the switch leaves A at 80.5,
                    // so Set = 80.5 and Reset is cleared. It returns to A at 76.2, so Reset =
                    // 76.2.
                    if (originalSwitchStatus == sValue)
                    {
                        dgvCalibrationData.Rows[5].Cells[calibrationCycleIndex + 1].Value = referenceValue + " " + calibrationData.Asset.Model.PressureUnit.FullName;
                        calibrationData.TestData[calibrationPointIndex][calibrationCycleIndex].ResetValue = referenceValue;
                        dgvCalibrationData.Rows[5].Cells[0].Value = CultureManager.Resources["Switch_Row_Reset"] + "  (" + currentSwitchStatus + " to " + sValue + ")";
                    }
                    else
                    {
                        dgvCalibrationData.Rows[4].Cells[calibrationCycleIndex + 1].Value = referenceValue + " " + calibrationData.Asset.Model.PressureUnit.FullName;
                        calibrationData.TestData[calibrationPointIndex][calibrationCycleIndex].SetValue = referenceValue;
                        calibrationData.TestData[calibrationPointIndex][calibrationCycleIndex].ResetValue = double.NaN;
                        dgvCalibrationData.Rows[4].Cells[0].Value = CultureManager.Resources["Switch_Row_Set"] + "       (" + originalSwitchStatus + " to " + sValue + ")";

                    }
                }
                // The cycle is complete once both values are present, and the column is redrawn so
                // the derived rows appear. After the last cycle the index no longer advances, so
                // further transitions overwrite that cycle's values.
                if (!double.IsNaN(calibrationData.TestData[calibrationPointIndex][calibrationCycleIndex].SetValue) &&
                    !double.IsNaN(calibrationData.TestData[calibrationPointIndex][calibrationCycleIndex].ResetValue))
                {
                    SetDataGridViewColunm();

                    if (calibrationCycleIndex + 1 < calibrationData.GetCycles())
                    {
                        SetGlassButtonEnable(btnNextCycle, true);
                        // Completing a cycle moves to the next one automatically, so the operator
                        // does not need to press Next Cycle.
                        NextCycle();
                    }
                    else if (calibrationCycleIndex + 1 == calibrationData.GetCycles() && calibrationPointIndex + 1 < calibrationData.TestData.Count)
                    {
                        SetGlassButtonEnable(btnNextPoint, true);
                    }
                    else if (calibrationCycleIndex + 1 == calibrationData.GetCycles() && calibrationPointIndex + 1 == calibrationData.TestData.Count)
                    {
                        // Last cycle of the last point: Cancel is disabled and the wizard's Next
                        // is enabled so the results can be saved.
                        wizardControl1.CancelButtonEnabled = false;
                        wizardControl1.NextButtonEnabled = true;
                    }
                }
            }
        }

        /// <summary>
        /// Moves to the next cycle of the current point. It enables Previous Cycle except on the
        /// first cycle and shows that cycle's set point. Next Cycle is disabled on every move
        /// forward and only BackCycle enables it again.
        /// </summary>
        public void NextCycle()
        {
            errorProvider1.Clear();
            SetGlassButtonEnable(btnNextCycle,false);
            calibrationCycleIndex++;
            if (calibrationCycleIndex > 0)
            {
                SetGlassButtonEnable(btnBackCycle, true);
            }
            else
            {
                SetGlassButtonEnable(btnBackCycle, false);
            }

            // Selecting row 0 of column index+1 marks the active cycle; column 0 holds the titles.
            dgvCalibrationData.Rows[0].Cells[calibrationCycleIndex + 1].Selected = true;
            NewPressureSwitchSetPointData pt = calibrationData.TestData[calibrationPointIndex][calibrationCycleIndex];
            txtSV.Text = DataConverter.ToString(pt.SetPoint);

            if (calibrationCycleIndex == calibrationData.GetCycles() - 1)
            {
                SetGlassButtonEnable(btnNextCycle, false);
            }
        }

        /// <summary>
        /// Steps back one cycle so the operator can measure it again, and the worker then writes
        /// into that cycle. The wizard's Next is disabled and Cancel re-enabled; in this flow Next
        /// comes back when the last cycle of the last point records both values again.
        /// </summary>
        public void BackCycle()
        {
            calibrationCycleIndex--;
            wizardControl1.CancelButtonEnabled = true;
            wizardControl1.NextButtonEnabled = false;
            SetGlassButtonEnable(btnNextCycle, true);
            if (calibrationCycleIndex == 0)
            {
                SetGlassButtonEnable(btnBackCycle, false);
            }
            else if (calibrationCycleIndex > 0)
            {
                SetGlassButtonEnable(btnNextCycle, true);
            }

            dgvCalibrationData.Rows[0].Cells[calibrationCycleIndex + 1].Selected = true;
        }

        /// <summary>
        /// Opens the next set point. It expects calibrationCycleIndex to be -1 so that its
        /// NextCycle call lands on cycle 0; StartCalibration and the Next Point handler set it
        /// first. Leaving a point is refused while any of its cycles is invalid.
        /// </summary>
        public void NextPoint()
        {
            if (calibrationPointIndex >= 0 && VerifyCurrentSetPointData() == false)
            {
                MessageBox.Show(CultureManager.Resources["Calibration_DoesnotChangeSetPoint"], CultureManager.Resources["Infomation"],
                 MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }
            // Makes the worker show the reset prompt again and capture a new starting state for
            // this point.
            statusRecord = true;
            promptResetOriginalStatus = false;
            originalSwitchStatus = "";
            // The Set and Reset titles may still carry a transition note from the previous point,
            // so they are reset to the plain text.
            dgvCalibrationData.Rows[4].Cells[0].Value = CultureManager.Resources["Switch_Row_Set"];
            dgvCalibrationData.Rows[5].Cells[0].Value = CultureManager.Resources["Switch_Row_Reset"];
            calibrationPointIndex++;
            SetDataGridViewColunm();
            // A point whose cycles are all already valid starts at its first cycle, with Next
            // Point or the wizard's Next enabled straight away.
            bool b = VerifyCurrentSetPointData();
            if (b == false)
            {
                SetGlassButtonEnable(btnNextCycle, false);
                SetGlassButtonEnable(btnBackCycle, false);
                SetGlassButtonEnable(btnNextPoint, false);
                wizardControl1.NextButtonEnabled = false;
                wizardControl1.CancelButtonEnabled = true;
                NextCycle();
            }
            else
            {
                NextCycle();
                if (calibrationPointIndex + 1 < calibrationData.TestData.Count)
                {
                    SetGlassButtonEnable(btnNextPoint, true);
                }
                else
                {
                    wizardControl1.CancelButtonEnabled = false;
                    wizardControl1.NextButtonEnabled = true;
                }
            }
            // Shows, for example, the localised label followed by "2/3" for the second of three
            // points.
            lblPointInfo.Text = CultureManager.Resources["Calibration_PointInfo"] + " " + (calibrationPointIndex + 1) + "/" + calibrationData.TestData.Count;
        }

        /// <summary>
        /// True only when every cycle of the current point reports IsValidData; an empty list
        /// counts as valid.
        /// </summary>
        private bool VerifyCurrentSetPointData()
        {
            List<NewPressureSwitchSetPointData> list = calibrationData.TestData[calibrationPointIndex];
            foreach (NewPressureSwitchSetPointData ss in list)
            {
                if (!ss.IsValidData)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Writes one column per cycle of the current point, in the row order set by
        /// SetTitleToDataGridView, and keeps the cycle's data object in the column Tag. The
        /// measured and derived rows stay blank until a cycle is valid. Row 10 shows an icon: NULL
        /// when invalid, apply16 when passed and delete16 when failed.
        /// </summary>
        private void SetDataGridViewColunm()
        {
            List<NewPressureSwitchSetPointData> list = calibrationData.TestData[calibrationPointIndex];
            for (int i = 0; i < list.Count; i++)
            {
                NewPressureSwitchSetPointData sp = list[i];
                DataGridViewColumn col = dgvCalibrationData.Columns[i + 1];
                col.Tag = sp;
                object[] rowValueArray = {
                    DataConverter.ToString(sp.SetPoint) + " " + calibrationData.Asset.Model.PressureUnit.FullName,
                    DataConverter.ToString(EnumHelper.GetEnumDescriptionWithResx(typeof(SwitchPointType), sp.Type)),
                    DataConverter.ToString(sp.DeadbandMin),
                    DataConverter.ToString(sp.DeadbandMax),
                    !sp.IsValidData? "" : DataConverter.Round(sp.SetValue,_SetDecimals) + " " + calibrationData.Asset.Model.PressureUnit.FullName,
                    !sp.IsValidData? "" : DataConverter.Round(sp.ResetValue,_SetDecimals) + " " + calibrationData.Asset.Model.PressureUnit.FullName,
                    !sp.IsValidData? "" : DataConverter.Round(sp.SwitchTolerance,_UUTDecimals) + " " + calibrationData.Asset.Model.PressureUnit.FullName,
                    !sp.IsValidData? "" : DataConverter.Round(sp.Deviation,_UUTDecimals) + " " + calibrationData.Asset.Model.PressureUnit.FullName,
                    !sp.IsValidData? "" : DataConverter.Round(sp.GetDeadbandValue(),_UUTDecimals),
                    !sp.IsValidData? "" : DataConverter.Round(sp.GetDeadbandError(),_UUTDecimals),
                    !sp.IsValidData? Resources.NULL : sp.Passed? Resources.apply16 : Resources.delete16,
                    };
                for (int j = 0; j < 11; j++)
                {
                    if (j == 10)
                    {
                        // Row 10 gets a new image cell on each call so that the icon objects can
                        // be shown; the other rows keep their text cells.
                        dgvCalibrationData[i + 1, j] = new DataGridViewImageCell();
                    }
                    dgvCalibrationData[i + 1, j].Value = rowValueArray[j];
                }
            }
        }

        /// <summary>
        /// A GlassButton's look comes from these two colours, so they are switched together with
        /// Enabled; the enabled pair matches the designer's colours.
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
        #endregion

        #region Event
        private void btnNextPoint_Click(object sender, EventArgs e)
        {
            // NextPoint's NextCycle call increments this to 0, the first cycle of the new point.
            calibrationCycleIndex = -1;
            NextPoint();
        }

        private void btnPreviousCycle_Click(object sender, EventArgs e)
        {
            BackCycle();
        }

        private void btnNextCycle_Click(object sender, EventArgs e)
        {

            NextCycle();
        }

        /// <summary>
        /// Wired to Click. In manual mode the operator types the reference pressure, which the
        /// worker then leaves alone and SetValueToCalibrationData parses.
        /// </summary>
        private void chkManualInputValue_CheckedChanged(object sender, EventArgs e)
        {
            txtReference.Enabled = chkManualInputValue.Checked;
        }
        #endregion

        #region
        /// <summary>
        /// 取消校準按鈕事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void wizardControl1_CancelButtonClick(object sender, EventArgs e)
        {
            // Answering No keeps the calibration running.
            if (MyMessageBox.ShowInfo(CultureManager.Resources["CalibrationWizard_CancelPrompt"]) == DialogResult.No)
                return;
            // The worker is stopped before the dialog result closes the form, so no Invoke reaches
            // a closed form.
            StopReferenceThread();
            DialogResult = DialogResult.Cancel;
        }

        private void wizardControl1_FinishButtonClick(object sender, EventArgs e)
        {
            // Polling stops before saving, so the data no longer changes while it is written.
            StopReferenceThread();
            calibrationData.RefDecimals = _SetDecimals;
            calibrationData.UUTDecimals = _UUTDecimals;
            calibrationData.Operator = GlobalParam.CurrentLoginUser;
            NewTaskDAO taskDAO = new NewTaskDAO();
            // Saves the whole task, including the data set filled in by this form.
            bool result = taskDAO.Update(newCalibrationTask);
            // On failure only a message is shown and DialogResult stays unset, so the form remains
            // open.
            if (!result)
            {
                MessageBox.Show("Save Failed.");
            }
            else
            {
                // On success the environment readings of this data set are stored as system
                // settings, rounded to 2, 2 and 3 decimals, and then saved.
                SystemSetDAO.Instance["Temperature"] = DataConverter.Round(calibrationData.Temperature, 2);
                SystemSetDAO.Instance["Humidity"] = DataConverter.Round(calibrationData.Humidity, 2);
                SystemSetDAO.Instance["AtmosphericPressure"] = DataConverter.Round(calibrationData.AtmosphericPressure, 3);
                SystemSetDAO.Instance.Save();
                DialogResult = DialogResult.OK;
            }
        }

        /// <summary>
        /// 窗体加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmSwitchCalibration_Load(object sender, EventArgs e)
        {
            // A reference that cannot read switch states (a plain digital gauge) cannot run this form.
            if (ioReference == null)
            {
                MessageBox.Show(CultureManager.Resources["Calibration_SetMeasureTypeErrorPrompt"], CultureManager.Resources["Infomation"], MessageBoxButtons.OK, MessageBoxIcon.Information);
                // Setting DialogResult closes the modal form without starting the worker.
                this.DialogResult = DialogResult.Cancel;
                return;
            }
            StartCalibration();
        }

        /// <summary>
        /// Replaces the designer texts with localised resources. It is called from the
        /// parameterless constructor, before any calibration state exists.
        /// </summary>
        private void SetLanguage()
        {
            this.Text = CultureManager.Resources["SwitchCalibrationWizard"];
            this.wizardControl1.FinishButtonText = CultureManager.Resources["FinishButtonText"];
            this.wizardControl1.CancelButtonText = CultureManager.Resources["CancelButtonText"];
            this.intermediateStep2.Title = CultureManager.Resources["ExecuteCalibration"];
            this.chkManualInputValue.Text = CultureManager.Resources["Manualinputmode"];
            this.groupBox7.Text = CultureManager.Resources["CalibrationData"];
            this.groupBox3.Text = CultureManager.Resources["SV"];
            this.groupBox5.Text = CultureManager.Resources["Reference"];
            this.groupBox6.Text = CultureManager.Resources["SwitchStatus"];
            this.label1.Text = CultureManager.Resources["UnitLabel"];
            this.label2.Text = CultureManager.Resources["SwitchCalibration_Prompt"];
            this.label5.Text = CultureManager.Resources["UUTIDLabel"];
            this.label6.Text = CultureManager.Resources["RangeLabel"];
            this.btnNextPoint.Text = CultureManager.Resources["NextPoint"];
            this.btnNextCycle.Text = CultureManager.Resources["NextCycle"];
            this.btnBackCycle.Text = CultureManager.Resources["PreviousCycle"];
            this.colTitle.HeaderText = CultureManager.Resources["Title"];
            this.colFirstCycle.HeaderText = CultureManager.Resources["Switch_Colunm_FirstCycle"];
            this.colSecondCycle.HeaderText = CultureManager.Resources["Switch_Colunm_SecondCycle"];
            this.colThirdCycle.HeaderText = CultureManager.Resources["Switch_Colunm_ThirdCycle"];
            this.label4.Text = CultureManager.Resources["SN2"] + ":";
        }
        #endregion
}
}
