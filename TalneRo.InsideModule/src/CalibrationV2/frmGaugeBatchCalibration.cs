/*
 * Runs one calibration pass, either as-found or as-left, for a batch of gauge tasks that all use
 * the first task's model and set points. The task-list constructor builds one entry box per gauge.
 * StartCalibration then picks each task's data and rounding digits. NextCycle, NextPoint and
 * BackPoint move the shared cycle and point indexes, write the entered or read values into every
 * task's set point data, and copy them into grid rows held in _BindTestData. With a hardware
 * reference, a background loop reads the reference every 150 ms and pushes each reading into
 * txtReference through Invoke; StopReferenceThread must end that loop before the device is vented
 * and released. Finish saves all tasks and closes with OK, and Cancel closes only after the user
 * confirms.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Threading;

using TalneRo.BizModel;
using TalneRo.Controls;
using TalneRo.Base;
using TalneRo.Machine.Base;
using TalneRo.DataAccess;
using TalneRo.DataAccess.Biz;
using TalneRo.Culture;
using TalneRo.InsideModule.Properties;

namespace TalneRo.InsideModule.CalibrationV2
{
    public partial class frmGaugeBatchCalibration : Form
    {
        #region Private Members

        /// <summary>
        /// Range of the hardware reference; StartCalibration combines it with the model's unit to
        /// get the number of digits used to round reference values.
        /// </summary>
        private PressureRange referenceRange;

        /// <summary>
        /// Model of the first task. Its unit, range and resolution drive the display and the
        /// rounding for every gauge in the batch.
        /// </summary>
        private Model _Model;
        private List<NewCalibrationTask> _TaskList;
        /// <summary>
        /// One calibration data object per task, in task order. Entry 0 also supplies the set
        /// points, the cycle count and the validity checks used for the whole batch.
        /// </summary>
        private List<NewGaugeCalibrationData> calibrationDataList;

        /// <summary>
        /// Volatile because the polling thread reads the running flag and writes the stopped flag
        /// while the UI thread does the reverse. The stopped flag starts true, so
        /// StopReferenceThread returns at once if no thread was ever started.
        /// </summary>
        private volatile bool _ReferenceThreadRunningFlag = false;
        private volatile bool _ReferenceThreadStoppedFlag = true;
        /// <summary>
        /// Starts at -1 and becomes 0 on the first NextCycle call.
        /// </summary>
        private int calibrationCycleIndex = -1;
        /// <summary>
        /// -1 means no point has been opened yet. A value equal to the cycle's point count means
        /// the last point has been passed and the cycle is finished.
        /// </summary>
        private int calibrationPointIndex = -1;

        private Reference reference = null;
        /// <summary>
        /// Null means a software reference: values are typed by hand, no polling thread runs, and
        /// no device is vented or disposed.
        /// </summary>
        private IReference ioReference = null;
        private Thread referenceThread = null;

        /// <summary>
        /// Digits used to round reference values; tolerance and deviation in the grid use the same
        /// digits.
        /// </summary>
        private int _STDDecimals = 0;
        private int _UUTDecimals = 0;

        /// <summary>
        /// Grid source, rebuilt on each NextCycle call. The outer index is the point and the inner
        /// index is the task, so a value's grid row is point × task count + task.
        /// </summary>
        private BindNewGaugeTestData _BindTestData;

        /// <summary>
        /// True when the first task carries AsLeftData; that choice then applies to every task in
        /// the batch.
        /// </summary>
        private bool isAsLeftCalibration = false;

        #endregion

        #region Constructor

        public frmGaugeBatchCalibration()
        {
            InitializeComponent();

            // SetLanguage sets the step title to ExecuteCalibration; the task-list constructor
            // later overwrites it with the as-found or as-left title.
            SetLanguage();
        }

        /// <summary>
        /// The list must not be empty, because taskList[0] supplies the model and decides between
        /// as-found and as-left for the whole batch.
        /// </summary>
        public frmGaugeBatchCalibration(List<NewCalibrationTask> taskList, Reference mReference, IReference mIOReference, PressureRange mReferenceRange)
            : this()
        {
            _TaskList = taskList;
            reference = mReference;
            ioReference = mIOReference;
            referenceRange = mReferenceRange;
            _Model = _TaskList[0].Asset.Model;
            isAsLeftCalibration = _TaskList[0].AsLeftData != null;

            if (ioReference == null)
            {
                //Software reference
                lblSNLabel.Visible = lblReferenceSN.Visible = false;
                lnkSetReference.Visible = true;
                chkManualInputValue.Checked = true;
                chkManualInputValue.Visible = false;
                // The handler is detached only after Checked is set. So that one change still runs
                // it and enables txtReference, and later changes to Checked no longer affect the
                // box.
                chkManualInputValue.CheckedChanged -= chkManualInputValue_CheckedChanged;
            }

            if (!isAsLeftCalibration)
            {
                intermediateStep1.Title = CultureManager.Resources["AsFoundCal"];
            }
            else
            {
                intermediateStep1.Title = CultureManager.Resources["AsLeftCal"];
            }

            flowLayoutPanel1.Controls.Clear();
            // Tab indexes run three per gauge from 31: gauge 1 uses 31 to 33, and gauge 2 uses 34
            // to 36.
            int tabIndex = 31;
            for (int i = 0; i < taskList.Count; i++)
            {
                int id = i + 1;
                Panel pnlGauge = new Panel();
                pnlGauge.Name = "pnlGauge" + id;
                // With more than three gauges, the panel and its text box are narrower: 155 and
                // 142 pixels instead of 172 and 159.
                if (taskList.Count <= 3)
                {
                    pnlGauge.Size = new Size(172, 57);
                }
                else
                {
                    pnlGauge.Size = new Size(155, 57);
                }

                pnlGauge.BackgroundImage = Resources.bgWindow;
                pnlGauge.BackgroundImageLayout = ImageLayout.Stretch;
                pnlGauge.BorderStyle = BorderStyle.FixedSingle;

                Label lblID = new Label();
                lblID.Name = "lblID" + id;
                lblID.Text = id + "#";
                lblID.AutoSize = true;
                lblID.Font = new System.Drawing.Font("Arial", 9F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
                lblID.Location = new System.Drawing.Point(4, 1);
                lblID.Size = new System.Drawing.Size(21, 15);
                lblID.TabIndex = tabIndex++;

                Label lblGaugeNo = new Label();
                lblGaugeNo.Name = "lblGaugeNo" + id;
                lblGaugeNo.Text = taskList[i].Asset.AssetNo;
                lblGaugeNo.AutoSize = true;
                lblGaugeNo.Font = new System.Drawing.Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
                lblGaugeNo.Location = new System.Drawing.Point(31, 1);
                lblGaugeNo.Size = new System.Drawing.Size(70, 15);
                lblGaugeNo.TabIndex = tabIndex++;

                SelvenoTextBox txtValue = new SelvenoTextBox();
                // GetGaugeValueControl finds the box by this name, so the name must stay
                // "txtValue" plus the one-based id.
                txtValue.Name = "txtValue" + id;
                txtValue.EnterSendTabKey = false;
                txtValue.CValue = "";
                txtValue.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right)));
                txtValue.BorderStyle = BorderStyle.Fixed3D;
                txtValue.BackColor = Color.FromKnownColor(KnownColor.Info);
                txtValue.Font = new System.Drawing.Font("Arial", 18F);
                txtValue.ForeColor_DisEnabled = Color.Black;
                txtValue.Location = new Point(7, 18);
                if (taskList.Count <= 3)
                {
                    txtValue.Size = new Size(159, 35);
                }
                else
                {
                    txtValue.Size = new Size(142, 35);
                }
                txtValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
                txtValue.TabIndex = tabIndex++;

                pnlGauge.Controls.Add(txtValue);
                pnlGauge.Controls.Add(lblID);
                pnlGauge.Controls.Add(lblGaugeNo);
                flowLayoutPanel1.Controls.Add(pnlGauge);
            }
        }

        #endregion

        #region Private Method
        /// <summary>
        /// Resets both indexes, shows the reference and model details, sets the rounding digits,
        /// collects the data objects, then opens cycle 0 and starts polling when a hardware
        /// reference exists.
        /// </summary>
        private void StartCalibration()
        {
            calibrationCycleIndex = -1;
            calibrationPointIndex = -1;

            if (reference != null)
                lblReferenceSN.Text = reference.SerialNumber;
            lblPressureUnit.Text = _Model.PressureUnit.FullName;
            lblGaugeRange.Text = string.Format("({0}~{1}){2}", Math.Round(_Model.PressureMin, 7), Math.Round(_Model.PressureMax, 7), _Model.PressureUnit.FullName);

            // UUT values keep one more digit than the resolution has; for example, if
            // GetDataDigits returns 1, gauge values round to 2 places.
            _UUTDecimals = DataConverter.GetDataDigits(_Model.Resolution) + 1;
            if (ioReference != null)
            {
                ioReference.SetPressureUnit(_Model.PressureUnit.SimpliedName);
                // The device unit is switched to the model's unit before any reading is taken.
                // Without a device, reference values round the same way as gauge values.
                _STDDecimals = PressureCalculator.GetRoundDecimals(referenceRange, _Model.PressureUnit.FullName);
            }
            else
            {
                _STDDecimals = _UUTDecimals;
            }

            //Set CalibrationData
            calibrationDataList = new List<NewGaugeCalibrationData>();
            for (int taskIndex = 0; taskIndex < _TaskList.Count; taskIndex++)
            {
                NewGaugeCalibrationData iCalibrationData;
                if (!isAsLeftCalibration)
                {
                    // Each task's data must be NewGaugeCalibrationData. The as-cast yields null
                    // for any other type, and the next line then needs an object.
                    iCalibrationData = _TaskList[taskIndex].AsFoundData as NewGaugeCalibrationData;
                }
                else
                {
                    iCalibrationData = _TaskList[taskIndex].AsLeftData as NewGaugeCalibrationData;
                }

                iCalibrationData.UUTDecimals = _UUTDecimals;
                iCalibrationData.RefDecimals = _STDDecimals;

                calibrationDataList.Add(iCalibrationData);
            }

            // The cycle button appears only when the first task has more than one cycle, and it
            // starts disabled until a cycle's points are all valid.
            if (calibrationDataList[0].TestData.Count > 1)
            {
                btnNextCycle.Visible = true;
                SetGlassButtonEnable(btnNextCycle, false);
            }
            else
            {
                btnNextCycle.Visible = false;
            }

            // Moves from cycle -1 to cycle 0. If that cycle is not already complete, it also opens
            // its first point.
            NextCycle();

            if (ioReference != null)
                RunReferenceThread();
        }

        private void RunReferenceThread()
        {
            // Both flags are set before the thread starts, so a StopReferenceThread call made
            // right away still waits for the loop to end.
            _ReferenceThreadRunningFlag = true;
            _ReferenceThreadStoppedFlag = false;
            referenceThread = new Thread(new ThreadStart(
                () =>
                {
                    // StopReferenceThread waits on the stopped flag until this loop exits.
                    while (true)
                    {
                        if (!_ReferenceThreadRunningFlag)
                        {
                            break;
                        }

                        //Read
                        if (!chkManualInputValue.Checked)
                        {
                            Pressure reading = ioReference.ReadPressValue();
                            if (!reading.IsEmpty())
                            {
                                double realPressure = PressureCalculator.TransferUnit(reading.P, reading.Unit, _Model.PressureUnit.FullName);
                                // The error text is read on the worker first; it decides whether
                                // the UI delegate clears the error or sets it, so the error is
                                // changed only when its state flips.
                                string error = errorProvider2.GetError(txtReference);
                                this.Invoke(new ThreadStart(() =>
                                {
                                    txtReference.Text = DataConverter.Round(realPressure, _STDDecimals);
                                    // Tag holds the rounded number and NextPoint parses Tag rather
                                    // than Text. The stored reference value therefore does not
                                    // depend on how Text is formatted.
                                    txtReference.Tag = DataConverter.RoundDouble(realPressure, _STDDecimals);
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
                                    // An empty Tag makes NextPoint's parse fail, so the point
                                    // cannot be committed until a good reading arrives.
                                    txtReference.Tag = "";
                                    if (error.Length == 0)
                                    {
                                        errorProvider2.SetError(txtReference, CultureManager.Resources["Valid_Calibration_ReferenceError"]);
                                    }
                                }));
                            }
                        }

                        //Finish loop
                        Thread.Sleep(150);
                    }
                    _ReferenceThreadStoppedFlag = true;
                }));
            referenceThread.Start();
        }

        private void StopReferenceThread()
        {
            _ReferenceThreadRunningFlag = false;
            // DoEvents keeps the message loop running while this waits. The worker's Invoke blocks
            // until the UI thread runs its delegate, so a sleep-only wait could stall against a
            // worker caught inside Invoke.
            while (!_ReferenceThreadStoppedFlag)
            {
                Thread.Sleep(100);
                Application.DoEvents();
            }

            if (ioReference != null)
            {
                // Venting happens only through a pressure controller, and only while the global
                // controller status flag is on.
                if ((ioReference is IPressureController) && GlobalParam.PressureControllerStatus)
                {
                    (ioReference as IPressureController).Vent();
                }
                MachineBase mb = ioReference as MachineBase;
                if (mb.Online)
                {
                    mb.Dispose();
                }
            }
        }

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
        /// If a point is open, this first commits the reference and each gauge's value into every
        /// task's data and refreshes the grid; it then advances the point index. Past the last
        /// point it closes the cycle; otherwise it loads the next set point into the boxes and, if
        /// present, the controller.
        /// </summary>
        private void NextPoint()
        {
            errorProvider1.Clear();

            //Verify Data
            if (calibrationPointIndex >= 0)
            {
                // One reference value is shared by all tasks at a point. If a later gauge fails to
                // parse, the earlier tasks keep the values already written, and the index does not
                // move.
                for (int taskIndex = 0; taskIndex < _TaskList.Count; taskIndex++)
                {
                    NewGaugeSetPointData iData = this.calibrationDataList[taskIndex].TestData[this.calibrationCycleIndex][this.calibrationPointIndex];
                    double data = double.NaN;

                    // In manual mode or with a software reference, the typed text becomes the Tag
                    // to parse; in automatic mode Tag is whatever the polling thread last stored.
                    if (chkManualInputValue.Checked || ioReference == null)
                    {
                        txtReference.Tag = txtReference.Text;
                    }

                    if (txtReference.Tag != null && double.TryParse(txtReference.Tag.ToString(), out data))
                    {
                        iData.RefValue = DataConverter.RoundDouble(data, _STDDecimals);
                    }
                    else
                    {
                        // In automatic mode no prompt is set here, because errorProvider2 already
                        // marks a missing reading.
                        if (chkManualInputValue.Checked || ioReference == null)
                            errorProvider1.SetError(txtReference, CultureManager.Resources["CalibrationWizard_ReferenceNULLPrompt"]);
                        return;
                    }

                    data = 0;
                    if (double.TryParse(GetGaugeValueControl(taskIndex).Text, out data))
                    {
                        iData.UUTValue = DataConverter.RoundDouble(data, _UUTDecimals);
                    }
                    else
                    {
                        // The parent chain is text box, then gauge panel, then flowLayoutPanel1,
                        // then groupBox6, so the error icon appears on the Gauge group box.
                        errorProvider1.SetError(GetGaugeValueControl(taskIndex).Parent.Parent.Parent/*Groupbox*/, CultureManager.Resources["CalibrationWizard_GaugeValueNULLPrompt"]);
                        GetGaugeValueControl(taskIndex).Focus();
                        return;
                    }

                    //Set Value
                    SetDataGridViewRow(iData, taskIndex, calibrationPointIndex);
                }
                //rebind
                int groupCount = cdgvData.GroupCount;
                // Groups are removed from last to first at i × task count, because each group
                // begins at that row. With 3 tasks and 4 groups, removal happens at rows 9, 6, 3
                // and 0, and working from the end keeps the earlier start rows correct.
                for (int i = groupCount - 1; i >= 0; i--)
                    cdgvData.RemoveGroup(i * _TaskList.Count);
                cdgvData.BindDataSource<BindNewGaugeTestData, NewGaugeSetPointData>(_BindTestData);
            }

            //Move Point
            calibrationPointIndex++;
            // The wizard's Next button stays off until the last cycle has been passed.
            wizardControl1.NextButtonEnabled = false;
            wizardControl1.CancelButtonEnabled = true;

            // Previous Point is allowed from point 1 onward, including the finished-cycle
            // position.
            SetGlassButtonEnable(btnBackPoint, (calibrationPointIndex > 0));
            SetGlassButtonEnable(btnNextCycle, false);

            // The index has reached the point count, so the cycle is finished and entry is locked.
            if (calibrationPointIndex >= calibrationDataList[0].TestData[calibrationCycleIndex].Count)//For PointNumber construct
            {
                // Next Cycle is enabled only when every point in the first task's current cycle is
                // valid and another cycle follows.
                if (VerifyCurrentCycleData() && (calibrationCycleIndex + 1 < calibrationDataList[0].TestData.Count))
                {
                    SetGlassButtonEnable(btnNextCycle, true);
                }

                wizardControl1.Focus();
                for (int taskIndex = 0; taskIndex < _TaskList.Count; taskIndex++)
                {
                    GetGaugeValueControl(taskIndex).Text = "N/A";
                    GetGaugeValueControl(taskIndex).Enabled = false;
                }
                cdgvData.FirstDisplayedScrollingRowIndex = cdgvData.Rows.Count - 1;

                SetGlassButtonEnable(btnNextPoint, false);

                if (ioReference != null)
                {
                    // With a hardware reference, the check box is cleared and locked, so the
                    // reference returns to automatic reading between cycles.
                    chkManualInputValue.Checked = chkManualInputValue.Enabled = false;
                }
                else
                {
                    txtReference.Enabled = false;
                    txtReference.Text = "N/A";
                }

                //Show Vent lable when it is last calibration cycle.
                if ((calibrationCycleIndex + 1) == calibrationDataList[0].TestData.Count)
                {
                    // The finish path opens only here, after the final point of the last cycle.
                    txtSV.Text = "VENT";
                    wizardControl1.NextButtonEnabled = true;
                }
            }
            else
            {
                SetGlassButtonEnable(btnNextPoint, true);
                for (int taskIndex = 0; taskIndex < _TaskList.Count; taskIndex++)
                {
                    GetGaugeValueControl(taskIndex).Enabled = true;
                }
                // The first task's set point is used for every gauge and for the controller
                // target.
                NewGaugeSetPointData spotData = calibrationDataList[0].TestData[calibrationCycleIndex][calibrationPointIndex];
                this.txtSV.Text = DataConverter.ToString(spotData.SetPoint);

                // If the controller reports the target as out of range, Yes keeps the point open
                // and the calibration goes on. No, or any other controller error, vents the
                // controller, stops the polling and closes the form with Cancel.
                if ((ioReference is IPressureController) && GlobalParam.PressureControllerStatus)
                {
                    try
                    {
                        (ioReference as IPressureController).SetTargetPressure(new Pressure(double.Parse(this.txtSV.Text), _Model.PressureUnit.SimpliedName));
                    }
                    catch (PressureControllerSetPressureException pcspe)
                    {
                        if (pcspe.ExceptionType == PressureControllerSetPressureException.ControlExceptionType.BeyondSetPointRange)
                        {
                            DialogResult dialogResult = MessageBox.Show(CultureManager.Resources["CalibrationWizard_InvalidRangeError"],
                                CultureManager.Resources["Infomation"], MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                            if (dialogResult == DialogResult.No)
                            {
                                MessageBox.Show(CultureManager.Resources["CalibrationWizard_InputDataError"], CultureManager.Resources["Infomation"]);
                                (ioReference as IPressureController).Vent();
                                StopReferenceThread();
                                this.DialogResult = DialogResult.Cancel;
                            }//else, go on calibration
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


                for (int taskIndex = 0; taskIndex < _TaskList.Count; taskIndex++)
                {
                    // Each gauge box starts out holding the set point text; NextPoint later parses
                    // whatever text is left in it.
                    GetGaugeValueControl(taskIndex).Text = this.txtSV.Text;
                }

                for (int i = 0; i < cdgvData.Rows.Count; i++)
                {
                    // Selects the first row of the current point's group and scrolls so up to ten
                    // rows stay above it. For example, with 3 tasks at point 4, row 12 is selected
                    // and row 2 is scrolled to the top.
                    cdgvData.Rows[i].Selected = (i == (calibrationPointIndex * _TaskList.Count));
                    if (i == (calibrationPointIndex * _TaskList.Count))
                    {
                        if (i >= 10)
                            cdgvData.FirstDisplayedScrollingRowIndex = i - 10;
                        else
                            cdgvData.FirstDisplayedScrollingRowIndex = 0;
                    }
                }

                // In manual entry the reference box is prefilled with the set point and selected,
                // so typing replaces it. In automatic mode it shows N/A with an empty Tag until a
                // reading arrives.
                if (chkManualInputValue.Checked || ioReference == null)
                {
                    txtReference.Text = this.txtSV.Text;
                    txtReference.Focus();
                    txtReference.SelectAll();
                }
                else
                {
                    txtReference.Text = "N/A";
                    txtReference.Tag = "";
                }
            }
        }

        /// <summary>
        /// Steps back one point, clears that point's stored values for every task so it must be
        /// entered again, restores the set point and controller target, and reselects its grid row.
        /// </summary>
        private void BackPoint()
        {
            // btnBackPoint is enabled only while the index is above zero, so after this step the
            // index is at least 0. Stepping back from a finished cycle, where the index equals the
            // count, reopens its last point.
            calibrationPointIndex--;
            wizardControl1.CancelButtonEnabled = true;
            wizardControl1.NextButtonEnabled = false;
            // Re-enables the check box that was locked at the end of the cycle; the boxes and the
            // reference field become editable again.
            chkManualInputValue.Enabled = true;

            SetGlassButtonEnable(btnNextCycle, false);

            for (int taskIndex = 0; taskIndex < _TaskList.Count; taskIndex++)
            {
                GetGaugeValueControl(taskIndex).Enabled = true;
            }
            if (ioReference == null)
                txtReference.Enabled = true;

            SetGlassButtonEnable(btnNextPoint, (calibrationPointIndex < calibrationDataList[0].TestData[calibrationCycleIndex].Count));
            SetGlassButtonEnable(btnBackPoint, calibrationPointIndex > 0);

            if (calibrationPointIndex >= 0)
            {

                for (int taskIndex = 0; taskIndex < _TaskList.Count; taskIndex++)
                {
                    NewGaugeSetPointData data = this.calibrationDataList[taskIndex].TestData[this.calibrationCycleIndex][this.calibrationPointIndex];
                    // Setting both values to NaN makes the point invalid again, which also keeps
                    // Next Cycle disabled until the point is re-entered.
                    data.RefValue = data.UUTValue = double.NaN;
                    GetGaugeValueControl(taskIndex).Text = DataConverter.ToString(data.SetPoint);

                    if (taskIndex == 0)
                    {
                        this.txtSV.Text = DataConverter.ToString(data.SetPoint);

                        if ((ioReference is IPressureController) && GlobalParam.PressureControllerStatus)
                        {
                            try
                            {
                                (ioReference as IPressureController).SetTargetPressure(new Pressure(double.Parse(this.txtSV.Text), _Model.PressureUnit.SimpliedName));
                            }
                            catch (PressureControllerSetPressureException pcspe)
                            {
                                if (pcspe.ExceptionType == PressureControllerSetPressureException.ControlExceptionType.BeyondSetPointRange)
                                {
                                    DialogResult dialogResult = MessageBox.Show(CultureManager.Resources["CalibrationWizard_InvalidRangeError"],
                                        CultureManager.Resources["Infomation"], MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk);
                                    if (dialogResult == DialogResult.No)
                                    {
                                        MessageBox.Show(CultureManager.Resources["CalibrationWizard_InputDataError"], CultureManager.Resources["Infomation"]);
                                        (ioReference as IPressureController).Vent();
                                        StopReferenceThread();
                                        this.DialogResult = DialogResult.Cancel;
                                    }//else, go on calibration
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

                        if (chkManualInputValue.Checked || ioReference == null)
                        {
                            txtReference.Text = this.txtSV.Text;
                        }
                        else
                        {
                            txtReference.Text = "N/A";
                            txtReference.Tag = "";
                        }
                    }

                    // The data is now invalid, so SetDataGridViewRow blanks the row's text cells
                    // and shows the NULL image.
                    this.SetDataGridViewRow(data, taskIndex, calibrationPointIndex);
                }

                //rebind
                int groupCount = cdgvData.GroupCount;
                for (int i = groupCount - 1; i >= 0; i--)
                    cdgvData.RemoveGroup(i * _TaskList.Count);
                cdgvData.BindDataSource<BindNewGaugeTestData, NewGaugeSetPointData>(_BindTestData);
            }

            for (int i = 0; i < cdgvData.Rows.Count; i++)
            {
                cdgvData.Rows[i].Selected = (i == (calibrationPointIndex * _TaskList.Count));
                if (i == (calibrationPointIndex * _TaskList.Count))
                {
                    if (i >= 10)
                        cdgvData.FirstDisplayedScrollingRowIndex = i - 10;
                    else
                        cdgvData.FirstDisplayedScrollingRowIndex = 0;
                }
            }
        }

        /// <summary>
        /// Refuses to leave a cycle that has any invalid point. It then advances the cycle,
        /// rebuilds the grid rows from the first task's set points, and opens the first point; a
        /// cycle that is already complete is shown as finished instead.
        /// </summary>
        private void NextCycle()
        {
            if (calibrationCycleIndex >= 0)
            {
                if (!VerifyCurrentCycleData())
                {
                    MessageBox.Show(CultureManager.Resources["Calibration_DoesnotChangeCycle"],
                        CultureManager.Resources["Infomation"], MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }

            //Move Cycle 
            calibrationCycleIndex++;
            // The result is true when every point of the new cycle is already valid. In that case
            // the point index jumps to the end, the point buttons stay off, and no point is
            // opened.
            bool NoData = VerifyCurrentCycleData();
            if (calibrationCycleIndex >= 0 && NoData)
            {
                calibrationPointIndex = calibrationDataList[0].TestData[calibrationCycleIndex].Count;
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

            //Bind Data
            int groupCount = cdgvData.GroupCount;
            for (int i = groupCount - 1; i >= 0; i--)
                cdgvData.RemoveGroup(i * _TaskList.Count);

            // bind data
            _BindTestData = new BindNewGaugeTestData();
            // One group per set point of the first task. Each group holds a new row object for
            // each task with that set point and a label such as "1#" or "2#"; SetDataGridViewRow
            // fills in their values later.
            foreach (NewGaugeSetPointData setPointData in calibrationDataList[0].TestData[calibrationCycleIndex])
            {
                BindNewGaugeSetPointDataList groupData = new BindNewGaugeSetPointDataList();
                for (int taskIndex = 0; taskIndex < _TaskList.Count; taskIndex++)
                {
                    NewGaugeSetPointData item = new NewGaugeSetPointData(calibrationDataList[taskIndex]);
                    item.SetPoint = setPointData.SetPoint;
                    item.BindUUTNo = string.Format("{0}#", taskIndex + 1);
                    groupData.Add(item);
                }

                _BindTestData.Add(groupData);
            }
            cdgvData.BindDataSource<BindNewGaugeTestData, NewGaugeSetPointData>(_BindTestData);

            if (ioReference == null)
            {
                //For SetPoint is 0, can't set focus to Reference
                txtReference.Enabled = true;
            }

            // With the point index at -1, NextPoint commits nothing and simply moves to point 0.
            if (!NoData)
                NextPoint();

            // show cycle info
            lblCycleInfo.Text = CultureManager.Resources["Calibration_CycleInfo"] + " " + (calibrationCycleIndex + 1) + "/" + calibrationDataList[0].TestData.Count;
        }

        private void BackCycle()
        {
            if (calibrationCycleIndex >= 0)
            {
                if (!VerifyCurrentCycleData())
                {
                    MessageBox.Show(CultureManager.Resources["Calibration_DoesnotChangeCycle"],
                        CultureManager.Resources["Infomation"], MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
                    return;
                }
            }

            calibrationCycleIndex--;
            SetGlassButtonEnable(btnNextCycle, (calibrationCycleIndex + 1 < calibrationDataList[0].TestData.Count));
            bool NoData = false;

            if (calibrationCycleIndex >= 0 && VerifyCurrentCycleData())
            {
                NoData = true;
                calibrationPointIndex = calibrationDataList[0].TestData[calibrationCycleIndex].Count;
            }
            else
            {
                calibrationPointIndex = -1;
            }

            SetGlassButtonEnable(btnBackPoint, false);
            SetGlassButtonEnable(btnNextPoint, false);


            if (!NoData)
                NextPoint();

            // show cycle info
            lblCycleInfo.Text = CultureManager.Resources["Calibration_CycleInfo"] + " " + (calibrationCycleIndex + 1) + "/" + calibrationDataList[0].TestData.Count;

        }

        /// <summary>
        /// Only the first task's points in the current cycle are checked; a cycle with no points
        /// counts as valid.
        /// </summary>
        private bool VerifyCurrentCycleData()
        {
            List<NewGaugeSetPointData> data = calibrationDataList[0].TestData[calibrationCycleIndex];
            foreach (NewGaugeSetPointData subData in data)
            {
                if (!subData.IsValidData)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Copies the raw values and the formatted text of one task's point into its grid row. An
        /// invalid point gets blank cells and the NULL image; a valid one shows the apply or delete
        /// image according to Passed.
        /// </summary>
        private void SetDataGridViewRow(NewGaugeSetPointData data, int taskIndex, int pointIndex)
        {
            _BindTestData[pointIndex][taskIndex].RefValue = data.RefValue;
            _BindTestData[pointIndex][taskIndex].BindRefValue = (!data.IsValidData) ? "" : DataConverter.Round(data.RefValue, _STDDecimals);
            _BindTestData[pointIndex][taskIndex].UUTValue = data.UUTValue;
            _BindTestData[pointIndex][taskIndex].BindUUTValue = (!data.IsValidData) ? "" : DataConverter.Round(data.UUTValue, _UUTDecimals);

            _BindTestData[pointIndex][taskIndex].BindTolerance = (!data.IsValidData) ? "" : DataConverter.Round(data.Tolerance, _STDDecimals);
            _BindTestData[pointIndex][taskIndex].BindDeviation = (!data.IsValidData) ? "" : DataConverter.Round(data.Deviation, _STDDecimals);
            // The number of error-percent digits comes from the stored system setting, not from
            // either rounding field.
            _BindTestData[pointIndex][taskIndex].BindErrorPercent = (!data.IsValidData) ? "" : DataConverter.Round(data.Error, SystemSetDAO.Instance.CalErrorPercentDigits);
            _BindTestData[pointIndex][taskIndex].BindPassImage = ((!data.IsValidData) ? Resources.NULL : (data.Passed ? Resources.apply16 : Resources.delete16));
        }
        #endregion

        #region Event

        private void btnNextPoint_Click(object sender, EventArgs e)
        {
            NextPoint();
        }

        private void btnBackPoint_Click(object sender, EventArgs e)
        {
            BackPoint();
        }

        private void btnPreviousCycle_Click(object sender, EventArgs e)
        {
            BackCycle();
        }

        private void btnNextCycle_Click(object sender, EventArgs e)
        {
            NextCycle();
        }

        private void chkManualInputValue_CheckedChanged(object sender, EventArgs e)
        {
            // This handler runs only with a hardware reference, because the constructor detaches
            // it for a software reference.
            txtReference.Enabled = chkManualInputValue.Checked;
        }


        private void frmGaugeCalibration_Load(object sender, EventArgs e)
        {
            StartCalibration();
        }

        private void wizardControl1_CancelButtonClick(object sender, EventArgs e)
        {
            // A No answer leaves the calibration running. Any other answer stops the polling, if a
            // device is present, and closes the form with Cancel.
            DialogResult dr = MyMessageBox.ShowInfo(CultureManager.Resources["CalibrationWizard_CancelPrompt"]);
            if (dr == DialogResult.No)
                return;
            else
            {
                if (ioReference != null)
                    StopReferenceThread();
                this.DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// Stops the polling, stamps the final rounding digits and the operator on each data
        /// object, and saves every task together.
        /// </summary>
        private void wizardControl1_FinishButtonClick(object sender, EventArgs e)
        {
            if (ioReference != null)
                StopReferenceThread();

            foreach (NewGaugeCalibrationData data in calibrationDataList)
            {
                data.RefDecimals = _STDDecimals;
                data.UUTDecimals = _UUTDecimals;
                data.Operator = GlobalParam.CurrentLoginUser;
            }

            NewTaskDAO dao = new NewTaskDAO();
            if (!dao.Update(_TaskList))
            {
                // On a failed save the form stays open and the data remains in memory.
                MessageBox.Show("Save Failed.");
            }
            else
            {
                // The first task's temperature, humidity and atmospheric pressure are stored as
                // system settings, rounded to 2, 2 and 3 places.
                SystemSetDAO.Instance["Temperature"] = DataConverter.Round(calibrationDataList[0].Temperature, 2);
                SystemSetDAO.Instance["Humidity"] = DataConverter.Round(calibrationDataList[0].Humidity, 2);
                SystemSetDAO.Instance["AtmosphericPressure"] = DataConverter.Round(calibrationDataList[0].AtmosphericPressure, 3);
                SystemSetDAO.Instance.Save();

                this.DialogResult = DialogResult.OK;
            }
        }

        private void lnkSetReference_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The link is visible only with a software reference. The dialog opens with the first
            // task's references and the current digits.
            frmSelectReferences frm = new frmSelectReferences(calibrationDataList[0].CalReferences, _STDDecimals, true);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                for (int i = 0; i < _TaskList.Count; i++)
                {
                    // The same digits and selected references go to every task. _STDDecimals
                    // changes too, so values rounded later use it, while grid rows already filled
                    // keep their earlier formatting until SetDataGridViewRow writes them again.
                    calibrationDataList[i].RefDecimals = _STDDecimals = frm.ReferenceDecimalDigits;
                    calibrationDataList[i].CalReferences = frm.SelectedReferences;
                }
            }
        }
        #endregion

        #region Multi-Language Support

        private void SetLanguage()
        {
            // Called from the parameterless constructor, before the task-list constructor body
            // runs, so that body's title and visibility settings take effect after these.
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
            label1.Text = CultureManager.Resources["UnitLabel"];

            colSV.HeaderText = CultureManager.Resources["SV"];
            colUUTNo.HeaderText = CultureManager.Resources["AssetMgr_GeneralInfo_AssetNo"];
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

        #region Private Method
        /// <summary>
        /// Searches the gauge panels recursively for "txtValue" plus the one-based id. It returns
        /// null when no control has that name, for example when the index is beyond the task count.
        /// </summary>
        private TextBox GetGaugeValueControl(int index)
        {
            int id = index + 1;
            Control[] array = flowLayoutPanel1.Controls.Find("txtValue" + id, true);
            if (array != null && array.Length > 0)
            {
                return array[0] as TextBox;
            }
            else
            {
                return null;
            }
        }
        #endregion
        #region Inner Class
        /// <summary>
        /// One grid group: a row for each task at a single set point, in task order.
        /// </summary>
        private class BindNewGaugeSetPointDataList : List<NewGaugeSetPointData>
        {
            public String GroupName { get; set; }
        }

        /// <summary>
        /// All groups of the current cycle, indexed by point; each group is indexed by task.
        /// </summary>
        private class BindNewGaugeTestData : List<List<NewGaugeSetPointData>>
        {

        }
        #endregion

    }
}
