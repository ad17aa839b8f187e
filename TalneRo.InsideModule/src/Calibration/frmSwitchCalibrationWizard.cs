/*
 * Runs a three-step wizard that calibrates one pressure switch for the task passed to the
 * constructor, either its As Found or its As Left pass. Step one gathers environment values, a
 * profile and, for As Found, whether to run or skip. Step two scans for reference devices and
 * lists those that report a type, serial and range. Step three starts a background loop that polls
 * the chosen reference every 150 ms and marshals each reading to the UI thread with Invoke. When
 * the switch state changes, the reference pressure is recorded as the set or reset value of the
 * current point and cycle, and filled cycles move the wizard to the next cycle, point or Finish.
 * The loop and the buttons share the point and cycle indices, the captured switch states and the
 * change flag, and Finish copies the results into the matching subtask and saves it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Threading;
using System.Threading.Tasks;

using TalneRo.Base;
using TalneRo.BizModel;
using TalneRo.DataAccess;
using TalneRo.Controls;

using TalneRo.Machine.Base;
using TalneRo.InsideModule;
using TalneRo.Culture;

using WizardBase;

namespace TalneRo.InsideModule.Calibration
{
    public partial class frmSwitchCalibrationWizard : Form
    {
        /// <summary>
        /// Range reported by a reference device. During a scan it is overwritten by each device in
        /// turn; on Next from step two it is reset from the selected row's Model cell, and
        /// StartCalibration uses it to choose how many decimals reference pressures get.
        /// </summary>
        private PressureRange referenceRange;

        /// <summary>
        /// Exposes the task given to the constructor; Finish writes its results into that task's As
        /// Found or As Left subtask.
        /// </summary>
        public CalibrationTask Task
        {
            get
            {
                return task;
            }
        }

        /// <summary>
        /// True while the detection thread runs; Next, Back and Cancel on step two read it. It is
        /// set after the thread's 200 ms pause and cleared as soon as the scan has been queued with
        /// BeginInvoke, not when the queued scan finishes.
        /// </summary>
        private bool isDectectingReference = false;

        /// <summary>
        /// Polling loop keeps running while this is true; StopReferenceThread clears it. volatile
        /// so the worker sees the UI thread's write.
        /// </summary>
        private volatile bool _ReferenceThreadRunningFlag = false;
        /// <summary>
        /// Set by the polling loop when it exits; StopReferenceThread waits on it. It starts true
        /// so stopping when no loop was ever started returns at once.
        /// </summary>
        private volatile bool _ReferenceThreadStoppedFlag = true;
        private bool _IsAsFoundCal = true;
        /// <summary>
        /// The setter also shows or hides the As Found action group, so the execute/skip choice is
        /// offered only on an As Found run.
        /// </summary>
        public bool IsAsFoundCal
        {
            get { return _IsAsFoundCal; }
            private set
            {
                _IsAsFoundCal = value;
                this.gboxAsFoundAction.Visible = IsAsFoundCal;
            }
        }
        /// <summary>
        /// Task whose As Found or As Left subtask this run fills.
        /// </summary>
        private CalibrationTask task = null;
        /// <summary>
        /// Created in StartCalibration; holds one list of per-cycle data for each profile point,
        /// indexed as [point][cycle].
        /// </summary>
        private PressureSwitchCalibrationData calibrationData = null;
        /// <summary>
        /// Profile chosen in step one; its switch points and UpCycles shape the calibration data.
        /// </summary>
        private Profile profile = null;
        /// <summary>
        /// Database record of the chosen reference device, set on Next from step two and saved with
        /// the subtask at Finish.
        /// </summary>
        Reference reference = null;
        /// <summary>
        /// Decimals used for reference pressures and the set and reset values.
        /// </summary>
        private int _SetDecimals = 0;
        /// <summary>
        /// Decimals used for tolerance, deviation, deadband and deadband error.
        /// </summary>
        private int _UUTDecimals = 0;
        /// <summary>
        /// Both indices start at -1 because NextPoint and NextCycle increment before use, so the
        /// first point and cycle are 0.
        /// </summary>
        private int calibrationCycleIndex = -1;
        private int calibrationPointIndex = -1;
        /// <summary>
        /// When true, the next poll stores the switch state as originalSwitchStatus; NextPoint sets
        /// it again for each new point.
        /// </summary>
        private bool statusRecord = true;
        /// <summary>
        /// Switch state captured at the first poll of the current point; set and reset are told
        /// apart against it.
        /// </summary>
        private string originalSwitchStatus = "None";
        /// <summary>
        /// Last switch state shown; the manual branch treats "None" as no reading yet.
        /// </summary>
        private string currentSwitchStatus = "None";
        /// <summary>
        /// Set by the poller just before SetValueToCalibrationData, which records a value only when
        /// this is true.
        /// </summary>
        private bool switchStatusChanged = false;

        /// <summary>
        /// Devices returned by the last scan.
        /// </summary>
        List<IReference> ioCommList = null;
        /// <summary>
        /// Device chosen in step two, taken from the Tag of the selected row's Name cell.
        /// </summary>
        ITransmitterReference ioReference = null;
        Thread referenceThread = null;

        /// <summary>
        /// The unit labels are filled before InitCalibrationTask, and task is assigned before it,
        /// because InitCalibrationTask reads the task's subtasks and asset model.
        /// </summary>
        public frmSwitchCalibrationWizard(CalibrationTask calTask)
        {
            InitializeComponent();

            lblTemperatureUnit.Text = GlobalParam.TemperatureUnit;
            lblAtmosphericPressureUnit.Text = SystemSetDAO.Instance["AtmosphericPressureUnit"];
            task = calTask;
            InitCalibrationTask();
        }

        // ---------------------- Events For Step 1 ---------------------
        private void btnBrowseProfile_Click(object sender, EventArgs e)
        {
            // Opens the profile picker with the current profile and the asset type, pressure
            // limits and unit; only a Yes result replaces the profile, and the Tag keeps the
            // Profile object while the box shows its name.
            frmProfiles frmProfile = new frmProfiles(true, profile, EnumHelper.GetEnumDescriptionWithResx(typeof(AssetType), task.Asset.AssetType.ToString()), task.Asset.Model.PressureMin, task.Asset.Model.PressureMax, task.Asset.Model.PressureUnit);
            if (frmProfile.ShowDialog() == DialogResult.Yes)
            {
                profile = frmProfile.SelectedProfile;
                txtProfile.Text = profile.Name;
                txtProfile.Tag = profile;
            }
        }

        /// <summary>
        /// Loads the environment values and picks the As Found or As Left mode from the task. It is
        /// also called again after a successful skip, and then the As Found status is no longer
        /// None, so the form switches to As Left.
        /// </summary>
        private void InitCalibrationTask()
        {
            // init environment condition
            string tTemperature = SystemSetDAO.Instance["Temperature"];
            // Shared by the three TryParse calls below.
            decimal dValue;
            // A saved value that does not parse leaves the value set in InitializeComponent.
            // NumericUpDown throws ArgumentOutOfRangeException for a value outside its Minimum and
            // Maximum, and humidity keeps the default 0 to 100 range.
            if (!string.IsNullOrEmpty(tTemperature))
            {
                if (decimal.TryParse(tTemperature, out dValue))
                    nudTemperature.Value = dValue;
            }
            else
            {
                // With no saved temperature, the default follows the unit text: C gives 25, F
                // gives 77 and K gives 29815 / 100 = 298.15, each the same 25 °C. Any other unit
                // keeps the initial 25.
                string tTempUnit = SystemSetDAO.Instance["TemperatureUnit"];
                if (tTempUnit.Contains("C"))
                    nudTemperature.Value = 25;
                else if (tTempUnit.Contains("F"))
                    nudTemperature.Value = 77;
                else if (tTempUnit.Contains("K"))
                    nudTemperature.Value = (decimal)29815 / 100;
            }

            // Humidity with no saved value falls back to 45 percent.
            string tHumidity = SystemSetDAO.Instance["Humidity"];
            if (!string.IsNullOrEmpty(tHumidity))
            {
                if (decimal.TryParse(tHumidity, out dValue))
                    this.nudHumidity.Value = dValue;
            }
            else
                nudHumidity.Value = 45;

            string tAtmos = SystemSetDAO.Instance["AtmosphericPressure"];
            if (!string.IsNullOrEmpty(tAtmos))
            {
                if (decimal.TryParse(tAtmos, out dValue))
                    nudAtmospheric.Value = dValue;
            }
            else
            {
                // Lowercased so "kPa", "KPA" and "kpa" all match; 101 kPa, 14.6 psi and 1.01 bar
                // are each about one atmosphere, and other units keep the initial 101.
                string tAtmosUnit = SystemSetDAO.Instance["AtmosphericPressureUnit"].ToLower();
                if (tAtmosUnit.Equals("kpa"))
                    nudAtmospheric.Value = 101;
                else if (tAtmosUnit.Equals("psi"))
                    nudAtmospheric.Value = (decimal)14.6;
                else if (tAtmosUnit.Equals("bar"))
                    nudAtmospheric.Value = (decimal)1.01;
            }

            // A subtask status of None means As Found has not run yet, so this run is As Found;
            // any other status makes it an As Left run.
            IsAsFoundCal = true;
            // 如果AsFound的状态不为0则认为AsFound不是第一次被执行。
            if (task.AsFoundTask.TaskStatus != CalibrationTaskStatus.None)
            {
                IsAsFoundCal = false;
            }

            profile = null;
            if (IsAsFoundCal)
            {
                // allow user can select as found action
                if (task.AsFoundTask.TaskProfile != null)
                    profile = task.AsFoundTask.TaskProfile;
                // Window title is the wizard name plus the As Found label, and the profile group
                // caption is prefixed with As Found.
                this.Text = string.Format("{0} - {1}", CultureManager.Resources["SwitchCalibrationWizard"], CultureManager.Resources["AsFoundCal"]);
                gboxProfile.Text = CultureManager.Resources["AsFound"] + " " + gboxProfile.Text;
            }
            else
            {
                // For As Left the profile comes from the As Left subtask when it exists and has
                // one; otherwise it stays null.
                if (task.AsLeftTask != null)
                    if (task.AsLeftTask.TaskProfile != null)
                        profile = task.AsLeftTask.TaskProfile;
                // as left 的设置中取消了As Found执行部分，把原有环境条件上移
                this.gboxEnvironment.Top = this.gboxProfile.Top;
                // This runs after the environment group has taken the profile group's old Top;
                // swapping the two lines would put both groups at the action group's position.
                this.gboxProfile.Top = this.gboxAsFoundAction.Top;
                this.Text = string.Format("{0} - {1}", CultureManager.Resources["SwitchCalibrationWizard"], CultureManager.Resources["AsLeftCal"]);
                gboxProfile.Text = CultureManager.Resources["AsLeft"] + " " + gboxProfile.Text;
            }

            // The Tag always mirrors profile, and the box is empty when no profile is set.
            txtProfile.Tag = profile;
            if (profile != null)
            {
                txtProfile.Text = profile.Name;
            }
            else
            {
                txtProfile.Text = "";
            }

            // Target value unit shown in step three comes from the asset model.
            lblPressureUnit.Text = task.Asset.Model.PressureUnit.FullName;
            // Puts the cursor in the temperature box when the wizard opens.
            nudTemperature.Focus();
            nudTemperature.Select();
        }

        //  Skip the AsFound calibration
        private void SkipAsFound(WizardNextButtonClickEventArgs args)
        {
            // Marks As Found as skipped and saves it. Decimals become -1 and the environment
            // values Single.MinValue, while the chosen profile is kept and no data or reference is
            // stored.
            TaskDAO taskDAO = new TaskDAO();

            task.AsFoundTask.SubTaskID = TalneRoGuid.NewGuid();
            task.AsFoundTask.STDDecimals = -1;
            task.AsFoundTask.UUTDecimals = -1;
            task.AsFoundTask.DecodingClass = "";
            task.AsFoundTask.ExecuteDate = DateTime.Now;
            task.AsFoundTask.Humidity = Single.MinValue;
            task.AsFoundTask.AtmosphericPressure = Single.MinValue;
            task.AsFoundTask.AtmosphericPressureUnit = GlobalParam.AtmosphericPressureUnit;
            task.AsFoundTask.Temperature = Single.MinValue;
            task.AsFoundTask.TemperatureUnit = GlobalParam.TemperatureUnit;
            task.AsFoundTask.LastUpdateUser = GlobalParam.CurrentLoginUser;
            task.AsFoundTask.CalibrationData = null;
            task.AsFoundTask.TaskProfile = profile;
            task.AsFoundTask.TaskReference = null;
            task.AsFoundTask.TaskStatus = CalibrationTaskStatus.Skipped;
            if (!taskDAO.Update(task.AsFoundTask))
            {
                // When the save fails, the status goes back to None so the form stays in As Found
                // mode.
                MessageBox.Show(CultureManager.Resources["Prompt_Savefail"], CultureManager.Resources["Infomation"], MessageBoxButtons.OK, MessageBoxIcon.Error);
                args.Cancel = true;
                task.AsFoundTask.TaskStatus = CalibrationTaskStatus.None;
            }
            else
            {
                // When the save succeeds, reinitialising switches the form to the As Left layout.
                // Next is cancelled in both branches, so the wizard stays on step one and As Left
                // can be set up there.
                InitCalibrationTask();
                args.Cancel = true;
            }
        }
        // Check env params
        private void EnvironmentTextBox_Validating(object sender, CancelEventArgs e)
        {
            SelvenoTextBox textBox = sender as SelvenoTextBox;
            textBox.Text = textBox.Text.Trim();
            if (!textBox.Text.Equals(""))
            {
                try
                {
                    double v = DataConverter.ToDouble(textBox.Text);
                }
                catch
                {
                    e.Cancel = true;
                }
            }
        }

        // ---------------------- Events For Step 2 ---------------------
        private void DectectReference()
        {
            // Resets step two to its waiting look, with the prompt and progress bar shown and the
            // list, warning and Re-Detect button hidden, then starts the scan.
            lblDetectInfo1.Text = CultureManager.Resources["CalibrationWizard_Detecting_DetectWaitPrompt"];
            lblDetectInfo1.Visible = true;
            lblDetectInfo2.Visible = false;
            gboxReferences.Visible = false;
            progressBar1.Visible = true;
            this.btnReDetect.Visible = false;

            // Only the 200 ms wait runs on this thread; the scan itself, including opening and
            // reading each device, runs inside BeginInvoke on the UI thread, after the waiting
            // state has had time to draw.
            Thread detectReferences = new Thread(delegate()
            {
                Thread.Sleep(200);
                Application.DoEvents();
                isDectectingReference = true;

                this.BeginInvoke(new ThreadStart(delegate()
                {
                    // Rows from an earlier scan are cleared, so Re-Detect rebuilds the whole list.
                    dgvReferences.Rows.Clear();
                    DeviceScanner scanner = new DeviceScanner();
                    // Scans for references that suit a switch; an empty result shows the failure
                    // text and warning.
                    ioCommList = scanner.AutoScanReferences(AssetType.Switch);
                    if (ioCommList.Count == 0)
                    {
                        lblDetectInfo1.Text = CultureManager.Resources["CalibrationWizard_Detecting_DetectFailed"];
                        lblDetectInfo2.Text = CultureManager.Resources["CalibrationWizard_Detecting_DetectFailedDesc"];
                        lblDetectInfo2.Visible = true;
                    }
                    else
                    {
                        foreach (IReference refer in ioCommList)
                        {
                            // 如果发现可用的参考文件，则添加到参考列表中
                            MachineBase machine = refer as MachineBase;
                            // Each device is opened and asked for type, serial and range, and a
                            // device with any of them empty is left out. The finally block
                            // disposes every device, listed or not, and it also runs on continue.
                            try
                            {
                                machine.Open();

                                string deviceType = refer.ReadDeviceType();
                                string deviceSN = refer.ReadDeviceID();
                                this.referenceRange = refer.ReadRange();
                                if (string.IsNullOrEmpty(deviceType) || string.IsNullOrEmpty(deviceSN) || referenceRange.IsEmpty())
                                    continue;

                                // Row height matches the grid's row template of 36.
                                DataGridViewRow row = new DataGridViewRow();
                                row.Height = 36;
                                Image img = Properties.Resources.question1;
                                ReferenceDAO dao = new ReferenceDAO();
                                // This local shadows the reference field, which is set only on
                                // Next. A device whose serial is in the database gets the apply
                                // icon, an Edit link and the record in the row Tag; otherwise it
                                // gets the question icon, an Add link and a null Tag.
                                Reference reference = dao.GetReferenceBySN(deviceSN);
                                string desc = CultureManager.Resources["Add"];
                                if (reference != null)
                                {
                                    img = Properties.Resources.apply;
                                    desc = CultureManager.Resources["Edit"];
                                    row.Tag = reference;
                                }

                                // Cells are added in column order: icon, type (Tag holds the
                                // device), serial, range (the PressureRange object itself) and
                                // link. EditReference and the Next handler read cells 1 to 4 by
                                // these positions.
                                DataGridViewImageCell imgCell = new DataGridViewImageCell();
                                imgCell.Value = img;
                                row.Cells.Add(imgCell);
                                DataGridViewTextBoxCell cell = new DataGridViewTextBoxCell();
                                cell.Value = deviceType;
                                cell.Tag = refer;
                                row.Cells.Add(cell);
                                DataGridViewTextBoxCell cell2 = new DataGridViewTextBoxCell();
                                cell2.Value = deviceSN;
                                row.Cells.Add(cell2);
                                DataGridViewTextBoxCell cell3 = new DataGridViewTextBoxCell();
                                cell3.Value = referenceRange;
                                row.Cells.Add(cell3);
                                DataGridViewLinkCell linkCell = new DataGridViewLinkCell();
                                linkCell.Value = desc;
                                linkCell.LinkColor = linkCell.ActiveLinkColor = linkCell.VisitedLinkColor = Color.Blue;
                                row.Cells.Add(linkCell);
                                dgvReferences.Rows.Add(row);
                            }
                            finally
                            {
                                if (machine != null)
                                    machine.Dispose();
                            }
                        }

                        // If every found device was left out, the scan counts as failed too.
                        if (dgvReferences.Rows.Count > 0)
                        {
                            gboxReferences.Visible = true;
                            lblDetectInfo1.Text = CultureManager.Resources["CalibrationWizard_FoundReferences"];
                        }
                        else
                        {
                            lblDetectInfo1.Text = CultureManager.Resources["CalibrationWizard_Detecting_DetectFailed"];
                            lblDetectInfo2.Text = CultureManager.Resources["CalibrationWizard_Detecting_DetectFailedDesc"];
                            lblDetectInfo2.Visible = true;
                        }
                    }

                    // Re-Detect and the end of the progress bar come after both outcomes.
                    this.btnReDetect.Visible = true;
                    progressBar1.Visible = false;
                }), null);

                isDectectingReference = false;
            });

            detectReferences.Start();
        }

        // Edit the Reference
        private void EditReference(int rowIndex)
        {
            // The row's record may be null, which opens the form to add a new reference for that
            // serial, model and range.
            Reference reference = dgvReferences.Rows[rowIndex].Tag as Reference;
            string sn = dgvReferences[2, rowIndex].Value.ToString();
            string model = dgvReferences[1, rowIndex].Value.ToString();
            // The Model column holds the PressureRange object itself, so it casts straight back.
            PressureRange range = (PressureRange)dgvReferences[3, rowIndex].Value;

            Management.ReferencesForm frmReference = new InsideModule.Management.ReferencesForm(reference, sn, model, range);
            frmReference.ShowDialog();

            // After the dialog closes, every row is looked up again by serial, because the dialog
            // may have added or changed records; icon, link text and Tag are all refreshed.
            ReferenceDAO dao = new ReferenceDAO();
            for (int i = 0; i < dgvReferences.RowCount; i++)
            {
                Image img = Properties.Resources.question1;
                string deviceSN = dgvReferences[2, i].Value.ToString();
                string desc = CultureManager.Resources["Add"];
                reference = dao.GetReferenceBySN(deviceSN);
                if (reference != null)
                {
                    img = Properties.Resources.apply;
                    desc = CultureManager.Resources["Edit"];
                }
                dgvReferences[0, i].Value = img;
                dgvReferences[4, i].Value = desc;
                dgvReferences.Rows[i].Tag = reference;
            }
        }

        private void btnReDetect_Click(object sender, EventArgs e)
        {
            DectectReference();
        }

        /// <summary>
        /// A double-click on the header row (index -1) is ignored.
        /// </summary>
        private void dgvReferences_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0)
                return;
            EditReference(e.RowIndex);
        }

        private void dgvReferences_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Only clicks on the Add/Edit link column (index 4) in a data row open the editor.
            if (e.ColumnIndex == 4 && e.RowIndex >= 0)
            {
                EditReference(e.RowIndex);
            }
        }
        // ---------------------- Events For Step 3 ---------------------
        // 开始校准
        private void StartCalibration()
        {
            // Needs profile, reference, ioReference and referenceRange from steps one and two. The
            // indices go back to -1 so NextPoint reaches point 0 and its NextCycle reaches cycle
            // 0.
            calibrationCycleIndex = -1;
            calibrationPointIndex = -1;

            /// SetReferenceParams
            lblReferenceSN.Text = reference.SerialNumber;
            // Set Calibration UUT params
            lblSwitchNo.Text = task.Asset.AssetNo;
            // For a 0 to 700 model in kPa this shows "(0~700)kPa".
            lblSwitchRange.Text = string.Format("({0}~{1}){2}", task.Asset.Model.PressureMin, task.Asset.Model.PressureMax, task.Asset.Model.PressureUnit.FullName);
            // The reference is asked to report in the asset's unit.
            ioReference.SetPressureUnit(task.Asset.Model.PressureUnit.SimpliedName);
            this._SetDecimals = PressureCalculator.GetRoundDecimals(referenceRange, task.Asset.Model.PressureUnit.FullName);
            // Result decimals are one more than the digit count DataConverter.GetDataDigits gives
            // for the model resolution.
            this._UUTDecimals = DataConverter.GetDataDigits(task.Asset.Model.Resolution) + 1;

            // One set point comes from each profile point, and each is created for
            // profile.UpCycles cycles.
            List<SwitchCalibrationPoints> disspoints = profile.SwitchCalibrationPoints;
            //New a calibration data.
            calibrationData = new PressureSwitchCalibrationData(task.Asset.Model.PressureMin, task.Asset.Model.PressureMax, task.Asset.Model.AccuracyType, task.Asset.Model.Accuracy, task.Asset.Model.AccuracyGradeASME,task.Asset.Model.SegmentAccuracys, task.Asset.Model.Resolution, profile.UpCycles);
            calibrationData.CreateSwitchSetPoints(disspoints, profile.UpCycles);

            // Next Point is shown only when there is more than one point, and stays disabled until
            // the last cycle of the current point is filled.
            if (disspoints.Count > 1)
            {
                btnNextPoint.Visible = true;
                btnNextPoint.Enabled = false;
            }
            else
            {
                btnNextPoint.Visible = false;
            }
            // Order matters: the grid rows must exist before NextPoint writes cells, and NextPoint
            // must set the indices to 0 before the polling loop can call
            // SetValueToCalibrationData.
            SetTitleToDataGridView();
            NextPoint(); //开始进度一个点的检测
            RunReferenceThread();
        }

        private void SetTitleToDataGridView()
        {
            // Eleven fixed rows whose positions are shared with the value array in
            // SetDataGridViewColunm and with rows 4 and 5 written by SetValueToCalibrationData.
            dgvCalibrationData.RowCount = 11;
            dgvCalibrationData.Rows[0].Cells["colTitle"].Value = CultureManager.Resources["Switch_Row_SV"];
            dgvCalibrationData.Rows[1].Cells["colTitle"].Value = CultureManager.Resources["Switch_Row_SetPointType"];
            dgvCalibrationData.Rows[2].Cells["colTitle"].Value = CultureManager.Resources["Switch_Row_DeadbandMin"];
            dgvCalibrationData.Rows[3].Cells["colTitle"].Value = CultureManager.Resources["Switch_Row_DeadbandMax"];
            dgvCalibrationData.Rows[4].Cells["colTitle"].Value = CultureManager.Resources["Switch_Row_Set"];
            dgvCalibrationData.Rows[5].Cells["colTitle"].Value = CultureManager.Resources["Switch_Row_Reset"];
            dgvCalibrationData.Rows[6].Cells["colTitle"].Value = CultureManager.Resources["Switch_Row_Tolerance"];
            dgvCalibrationData.Rows[7].Cells["colTitle"].Value = CultureManager.Resources["Switch_Row_Deviation"];
            dgvCalibrationData.Rows[8].Cells["colTitle"].Value = CultureManager.Resources["Switch_Row_Deadband"];
            dgvCalibrationData.Rows[9].Cells["colTitle"].Value = CultureManager.Resources["Switch_Row_DeadbandError"];
            dgvCalibrationData.Rows[10].Cells["colTitle"].Value = CultureManager.Resources["Switch_Row_PassOrFail"];

            // Clears the grid's automatic first-cell selection so the first highlighted cell is
            // the current cycle's.
            dgvCalibrationData.Rows[0].Cells[0].Selected = false;
            // Rows 4–5 (set, reset) get one colour, rows 6–9 (tolerance to deadband error)
            // another, and the rest the alternate colour.
            for (int i = 0; i < dgvCalibrationData.RowCount; i++)
            {
                if (i == 4 || i == 5)
                {
                    dgvCalibrationData.Rows[i].DefaultCellStyle.BackColor = GlobalParam.ItemBackColor2;
                }
                else if (i == 6 || i == 7 || i == 8 || i == 9)
                {
                    dgvCalibrationData.Rows[i].DefaultCellStyle.BackColor = GlobalParam.ItemBackColor;
                }
                else
                {
                    dgvCalibrationData.Rows[i].DefaultCellStyle.BackColor = GlobalParam.AlternativeItemBackColor;
                }
            }
        }
        private void RunReferenceThread()
        {
            // Both flags change before the thread starts, so a StopReferenceThread right after
            // this still waits for the loop.
            _ReferenceThreadRunningFlag = true;
            _ReferenceThreadStoppedFlag = false;
            referenceThread = new Thread(delegate()
            {
                while (true)
                {
                    if (!_ReferenceThreadRunningFlag) break;
                    // S_Value is the switch state the reference reports; it is read in both modes.
                    MeasureData md = ioReference.GetMeasureData();
                    // The first poll after NextPoint stores the state the new point starts from.
                    if (statusRecord)
                    {
                        originalSwitchStatus = md.S_Value;
                        statusRecord = false;
                    }
                    if (!chkManualInputValue.Checked)
                    {
                        // In automatic mode the pressure shown is read from the device; an empty
                        // reading takes the N/A branch.
                        Pressure p = ioReference.ReadPressValue();
                        if (!p.IsEmpty())
                        {
                            // Converts the reading from the device's unit to the asset model's
                            // unit.
                            double realPressure = PressureCalculator.TransferUnit(p.P, p.Unit, task.Asset.Model.PressureUnit.FullName);
                            // The current error text is read before Invoke, so Clear runs only
                            // when a message was shown.
                            string error = errorProvider2.GetError(txtReference);
                            this.Invoke(new ThreadStart(delegate()
                            {
                                // Text gets the rounded string and Tag the rounded double. Text
                                // must be set before SetValueToCalibrationData, which parses this
                                // text.
                                this.txtReference.Text = DataConverter.Round(realPressure, this._SetDecimals);
                                this.txtReference.Tag = DataConverter.RoundDouble(realPressure, this._SetDecimals);

                                // A change counts only when the box already shows a state that
                                // differs from the new one. An empty box means a first reading, so
                                // no value is recorded then.
                                if (md.S_Value != this.txtSwitch.Text && this.txtSwitch.Text != "")
                                {
                                    this.switchStatusChanged = true;
                                }
                                else
                                {
                                    this.switchStatusChanged = false;
                                }

                                // Runs before the shown state is updated, so currentSwitchStatus
                                // still holds the previous state for the Set label inside.
                                SetValueToCalibrationData(md.S_Value);
                                this.txtSwitch.Text = this.currentSwitchStatus = md.S_Value;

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
                                // Without a pressure reading, no switch state is taken or recorded
                                // this poll, and the error icon is set only once.
                                this.txtReference.Text = "N/A";
                                this.txtReference.Tag = "";

                                if (error.Length == 0)
                                    errorProvider2.SetError(this.txtReference, CultureManager.Resources["Valid_Calibration_ReferenceError"]);
                            }));
                        }
                    }
                    else
                    {
                        // In manual mode the pressure is whatever the user typed in txtReference;
                        // the state is compared with currentSwitchStatus, and "None" means no
                        // earlier reading.
                        ThreadStart manualUpdate = delegate()
                        {
                            if (md.S_Value != this.currentSwitchStatus && this.currentSwitchStatus != "None")
                            {
                                this.switchStatusChanged = true;
                            }
                            else
                            {
                                this.switchStatusChanged = false;
                            }
                            SetValueToCalibrationData(md.S_Value);
                            this.txtSwitch.Text = this.currentSwitchStatus = md.S_Value;
                        };
                        this.Invoke(manualUpdate);
                    }

                    // Invoke blocks until the UI thread has run this empty delegate, and then the
                    // loop sleeps.
                    this.Invoke(new ThreadStart(() =>
                    {
                    }));
                    // Sets the polling interval: about 150 ms plus the device read time.
                    Thread.Sleep(150);
                }
                _ReferenceThreadStoppedFlag = true;
            });
            referenceThread.Start();
        }

        private void StopReferenceThread()
        {
            // The loop ends at its next check. While waiting, DoEvents keeps the UI thread
            // processing messages, so an Invoke the loop is blocked on can finish and the loop can
            // reach its exit.
            _ReferenceThreadRunningFlag = false;
            while (!_ReferenceThreadStoppedFlag)
            {
                Thread.Sleep(100);
                Application.DoEvents();
            }
            // 释放Machine
            if (ioReference != null)
            {
                // The device is disposed only when it reports itself online.
                MachineBase machine = ioReference as MachineBase;
                if (machine.Online)
                {
                    machine.Dispose();
                }
            }
        }

        # region Set value to calibration data

        /// <summary>
        /// Records the pressure shown in txtReference into the current point and cycle, but only
        /// when the poller flagged a state change. Worked case for a Low point that starts in state
        /// A: A to B at 4.8 stores reset 4.8 and clears set; B back to A at 5.2 stores set 5.2.
        /// </summary>
        public void SetValueToCalibrationData(string sValue)
        {
            // Parses the text the poller or the user placed in the box, rounded to the reference
            // decimals.
            double referenceValue = DataConverter.RoundDouble(txtReference.Text, this._SetDecimals);
            if (switchStatusChanged)
            {
                if (calibrationData._SwitchSetPointDataCollection[calibrationPointIndex][calibrationCycleIndex].Type == SwitchPointType.Low.ToString())
                {
                    // Set and reset are told apart by comparing the new switch state with the
                    // state captured at the first poll after NextPoint. For a Low point, returning
                    // to that original state records the set value. The High branch below records
                    // the same comparison the other way round.
                    if (originalSwitchStatus == sValue) // set
                    {
                        // Grid column is cycle index + 1, because column 0 holds the row titles.
                        dgvCalibrationData.Rows[4].Cells[calibrationCycleIndex + 1].Value = referenceValue;
                        calibrationData._SwitchSetPointDataCollection[calibrationPointIndex][calibrationCycleIndex].SetValue = referenceValue;
                        dgvCalibrationData.Rows[4].Cells[0].Value = CultureManager.Resources["Switch_Row_Set"] + "      -(" + this.currentSwitchStatus + " to " + sValue + ")";
                    }
                    else  // reset
                    {
                        dgvCalibrationData.Rows[5].Cells[calibrationCycleIndex + 1].Value = referenceValue;
                        calibrationData._SwitchSetPointDataCollection[calibrationPointIndex][calibrationCycleIndex].ResetValue = referenceValue;
                        // Recording a reset clears the set value, so a completed Low cycle needs
                        // the reset first and the set after it.
                        calibrationData._SwitchSetPointDataCollection[calibrationPointIndex][calibrationCycleIndex].SetValue = double.NaN;
                        dgvCalibrationData.Rows[5].Cells[0].Value = CultureManager.Resources["Switch_Row_Reset"] + " -(" + originalSwitchStatus + " to " + sValue + ")";
                    }
                }
                else if (calibrationData._SwitchSetPointDataCollection[calibrationPointIndex][calibrationCycleIndex].Type == SwitchPointType.High.ToString())
                {
                    if (originalSwitchStatus == sValue) // reset
                    {
                        dgvCalibrationData.Rows[5].Cells[calibrationCycleIndex + 1].Value = referenceValue;
                        calibrationData._SwitchSetPointDataCollection[calibrationPointIndex][calibrationCycleIndex].ResetValue = referenceValue;

                        dgvCalibrationData.Rows[5].Cells[0].Value = CultureManager.Resources["Switch_Row_Reset"] + " -(" + currentSwitchStatus + " to " + sValue + ")";
                    }
                    else // set
                    {
                        dgvCalibrationData.Rows[4].Cells[calibrationCycleIndex + 1].Value = referenceValue;
                        calibrationData._SwitchSetPointDataCollection[calibrationPointIndex][calibrationCycleIndex].SetValue = referenceValue;
                        // For a High point recording a set clears the reset value, so the reset
                        // has to follow the set.
                        calibrationData._SwitchSetPointDataCollection[calibrationPointIndex][calibrationCycleIndex].ResetValue = double.NaN;
                        dgvCalibrationData.Rows[4].Cells[0].Value = CultureManager.Resources["Switch_Row_Set"] + "      -(" + originalSwitchStatus + " to " + sValue + ")";
                    }
                }
                // A cycle is complete once both values are numbers; only then are its tolerance
                // and grid column filled and the flow moved on.
                if (!double.IsNaN(calibrationData._SwitchSetPointDataCollection[calibrationPointIndex][calibrationCycleIndex].SetValue) &&
                    !double.IsNaN(calibrationData._SwitchSetPointDataCollection[calibrationPointIndex][calibrationCycleIndex].ResetValue))
                {
                    // Tolerance is (PressureHigh − PressureLow) × Accuracy × 0.01; with 700, 0 and
                    // Accuracy 1 that is 7.
                    calibrationData._SwitchSetPointDataCollection[calibrationPointIndex][calibrationCycleIndex].SwitchTolerance = (calibrationData.PressureHigh - calibrationData.PressureLow) * calibrationData.Accuracy * 0.01;
                    SetDataGridViewColunm();
                    // With 3 cycles and 2 points, finishing cycles 0 and 1 moves straight to the
                    // next cycle; finishing cycle 2 of point 0 enables Next Point; finishing cycle
                    // 2 of point 1 enables the wizard's Next and disables Cancel.
                    if (calibrationCycleIndex + 1 < calibrationData.SwitchCycles)
                    {
                        btnNextCycle.Enabled = true;
                        NextCycle();
                    }
                    else if (calibrationCycleIndex + 1 == calibrationData.SwitchCycles && calibrationPointIndex + 1 < calibrationData._SwitchSetPointDataCollection.Count)
                    {
                        btnNextPoint.Enabled = true;
                    }
                    else if (calibrationCycleIndex + 1 == calibrationData.SwitchCycles && calibrationPointIndex + 1 == calibrationData._SwitchSetPointDataCollection.Count)
                    {
                        wizardControl1.CancelButtonEnabled = false;
                        wizardControl1.NextButtonEnabled = true;
                    }
                }
            }
        }

        #endregion

        # region Calibration Process

        /// <summary>
        /// Advances to the next cycle of the current point, selects its grid column and shows its
        /// target value. Next Cycle stays disabled until that cycle is filled, and Previous Cycle
        /// is available from the second cycle on.
        /// </summary>
        public void NextCycle()
        {
            errorProvider1.Clear();
            btnNextCycle.Enabled = false;
            calibrationCycleIndex++;

            if (calibrationCycleIndex > 0)
            {
                btnBackCycle.Enabled = true;
            }
            else
            {
                btnBackCycle.Enabled = false;
            }

            // The grid has three cycle columns, so the cycle index has to stay below 3 for this
            // cell to exist.
            dgvCalibrationData.Rows[0].Cells[calibrationCycleIndex + 1].Selected = true;
            PressureSwitchSetPointData currentData = calibrationData._SwitchSetPointDataCollection[calibrationPointIndex][calibrationCycleIndex];
            txtSV.Text = DataConverter.ToString(currentData.SetPoint);

            if (calibrationCycleIndex == calibrationData.SwitchCycles - 1)
            {
                btnNextCycle.Enabled = false;
            }
        }

        /// <summary>
        /// Returns to the previous cycle without clearing it, so new state changes overwrite that
        /// cycle's values. Finish is blocked again through the Next button, and Cancel is allowed
        /// again.
        /// </summary>
        public void BackCycle()
        {
            calibrationCycleIndex--;
            wizardControl1.CancelButtonEnabled = true;
            wizardControl1.NextButtonEnabled = false;
            btnNextCycle.Enabled = true;
            // At the first cycle there is nothing to go back to.
            if (calibrationCycleIndex == 0)
            {
                btnBackCycle.Enabled = false;
            }
            else if (calibrationCycleIndex > 0)
            {
                btnNextCycle.Enabled = true;
            }
            // Highlights the grid column of the cycle now being worked on.
            dgvCalibrationData.Rows[0].Cells[calibrationCycleIndex + 1].Selected = true;
        }

        /// <summary>
        /// Starts a new point: the next poll recaptures the starting state, and the Set and Reset
        /// labels lose the transition text from the last point.
        /// </summary>
        public void NextPoint()
        {
            statusRecord = true;
            dgvCalibrationData.Rows[4].Cells[0].Value = CultureManager.Resources["Switch_Row_Set"];
            dgvCalibrationData.Rows[5].Cells[0].Value = CultureManager.Resources["Switch_Row_Reset"];
            // When a point is already current and any of its cycles lacks data, a message is shown
            // and the index stays put; at start (index -1) the check is skipped.
            if (calibrationPointIndex >= 0 && !VerifyCurrentSetPointData())
            {
                MessageBox.Show(CultureManager.Resources["Calibration_DoesnotChangeSetPoint"], CultureManager.Resources["Infomation"], MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            else
            {
                calibrationPointIndex++;
                SetDataGridViewColunm();

                // A new point whose cycles all already hold data skips the reset below; otherwise
                // the buttons are locked and its first cycle starts.
                bool verifySetPointData = VerifyCurrentSetPointData();
                if (!verifySetPointData)
                {

                    btnNextCycle.Enabled = false;
                    btnBackCycle.Enabled = false;
                    btnNextPoint.Enabled = false;
                    wizardControl1.NextButtonEnabled = false;
                    wizardControl1.CancelButtonEnabled = true;
                    NextCycle();
                }
                // Point index 1 of 3 shows "<label> 2/3".
                lblPointInfo.Text = string.Format("{0} {1}/{2}", CultureManager.Resources["Calibration_PointInfo"],
                    calibrationPointIndex + 1, calibrationData._SwitchSetPointDataCollection.Count);
            }
        }

        private bool VerifyCurrentSetPointData()
        {
            // True only when every cycle of the current point holds valid data; a point with no
            // cycles counts as valid.
            List<PressureSwitchSetPointData> spdc = calibrationData._SwitchSetPointDataCollection[calibrationPointIndex];
            foreach (PressureSwitchSetPointData spd in spdc)
            {
                if (!spd.IsValidData)
                {
                    return false;
                }
            }
            return true;
        }

        private void SetDataGridViewColunm()
        {
            // Writes each cycle of the current point into its column, cycle i in column i + 1,
            // with the data object in the column Tag.
            List<PressureSwitchSetPointData> dataCollection = calibrationData._SwitchSetPointDataCollection[calibrationPointIndex];
            for (int i = 0; i < dataCollection.Count; i++)
            {
                PressureSwitchSetPointData data = dataCollection[i];
                DataGridViewColumn dgvc = dgvCalibrationData.Columns[i + 1];
                dgvc.Tag = data;
                // Entries follow the 11 row titles in order; a cycle without valid data shows
                // blanks and the empty image in the result row.
                object[] objs = new object[] { 
                    DataConverter.ToString(data.SetPoint),
                    DataConverter.ToString(data.Type),
                    DataConverter.ToString(data.DeadbandMin),
                    DataConverter.ToString(data.DeadbandMax),
                    !data.IsValidData ? "" : DataConverter.Round(data.SetValue, this._SetDecimals),
                    !data.IsValidData ? "" : DataConverter.Round(data.ResetValue, this._SetDecimals),
                    !data.IsValidData ? "" : DataConverter.Round(data.SwitchTolerance, this._UUTDecimals),
                    !data.IsValidData ? "" : DataConverter.Round(data.Deviation, this._UUTDecimals),
                    !data.IsValidData ? "" : DataConverter.Round(data.GetDeadbandValue(), this._UUTDecimals),
                    !data.IsValidData ? "" : DataConverter.Round(data.GetDeadbandError(), this._UUTDecimals),
                    !data.IsValidData ? Properties.Resources.NULL : ((data.Passed) ? Properties.Resources.apply16: Properties.Resources.delete16)
                };
                for (int j = 0; j < dgvCalibrationData.RowCount; j++)
                {
                    // The result row's cells are replaced with image cells on every call, because
                    // the column itself is a text column.
                    if (j == 10)
                        dgvCalibrationData[i + 1, j] = new DataGridViewImageCell();

                    dgvCalibrationData[i + 1, j].Value = objs[j];
                }
            }
        }
        private void btnNextPoint_Click(object sender, EventArgs e)
        {
            // Setting -1 first makes the NextCycle inside NextPoint start the new point at cycle
            // 0.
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

        # endregion

        # region Events For Form

        private void chkManualInputValue_CheckedChanged(object sender, EventArgs e)
        {
            // Checking the box lets the user type the reference pressure, and the polling loop
            // stops overwriting that box while it is checked.
            this.txtReference.Enabled = this.chkManualInputValue.Checked;
        }

        private void wizardControl1_CancelButtonClick(object sender, EventArgs e)
        {
            // Steps are matched by Name. On step two the cancel prompt appears only when no
            // detection is running; otherwise the click does nothing.
            WizardStep ws = wizardControl1.WizardSteps[wizardControl1.CurrentStepIndex];
            bool confirmExit = false;
            switch (ws.Name)
            {
                case "StepConfig":
                    confirmExit = true;
                    break;
                case "StepDetectingReference":
                    if (!this.isDectectingReference)
                        confirmExit = true;
                    break;
                case "StepCalibration":
                    confirmExit = true;
                    break;
                default:
                    break;
            }
            if (confirmExit)
            {
                if (MyMessageBox.ShowInfo(CultureManager.Resources["CalibrationWizard_CancelPrompt"]) == DialogResult.No)
                    return;

                // Stops polling before closing; on steps one and two no loop has run, so the
                // stopped flag is already true and this returns at once. Setting DialogResult
                // closes the modal form.
                StopReferenceThread();
                DialogResult = DialogResult.Cancel;
            }
        }

        private void wizardControl1_FinishButtonClick(object sender, EventArgs e)
        {
            // Polling stops first so no more values are recorded while the results are copied.
            StopReferenceThread();

            // Fills the As Found subtask on an As Found run and the As Left subtask otherwise.
            CalibrationSubTask subTask = IsAsFoundCal ? task.AsFoundTask : task.AsLeftTask;
            subTask.TaskProfile = profile;
            subTask.TaskReference = reference;
            subTask.CalibrationData = calibrationData;

            subTask.STDDecimals = _SetDecimals;
            subTask.UUTDecimals = _UUTDecimals;

            subTask.Temperature = (float)nudTemperature.Value;
            subTask.TemperatureUnit = lblTemperatureUnit.Text;
            subTask.Humidity = (float)nudHumidity.Value;
            subTask.AtmosphericPressure = (float)nudAtmospheric.Value;
            subTask.AtmosphericPressureUnit = lblAtmosphericPressureUnit.Text;
            subTask.LastUpdateUser = GlobalParam.CurrentLoginUser;
            subTask.ExecuteDate = DateTime.Now;
            // The task passes only when every cycle of every point passes; an empty collection
            // also counts as passed.
            bool passed = true;
            for (int i = 0; i < calibrationData._SwitchSetPointDataCollection.Count; i++)
            {
                for (int j = 0; j < calibrationData._SwitchSetPointDataCollection[i].Count; j++)
                {
                    if (!calibrationData._SwitchSetPointDataCollection[i][j].Passed)
                    {
                        passed = false;
                    }
                }
            }
            subTask.TaskStatus = passed ? CalibrationTaskStatus.Passed : CalibrationTaskStatus.NoPassed;

            TaskDAO taskDAO = new TaskDAO();
            bool updateCal = taskDAO.Update(subTask);
            // On a failed save the dialog stays open; on success the environment values are
            // stored, rounded to 2, 2 and 3 decimals, so the next wizard's InitCalibrationTask
            // loads them, and OK closes the form.
            if (!updateCal)
            {
                MessageBox.Show("Save Failed.");
            }
            else
            {
                // Update environment settings
                SystemSetDAO.Instance["Temperature"] = DataConverter.Round(nudTemperature.Value, 2);
                SystemSetDAO.Instance["Humidity"] = DataConverter.Round(nudHumidity.Value, 2);
                SystemSetDAO.Instance["AtmosphericPressure"] = DataConverter.Round(nudAtmospheric.Value, 3);
                SystemSetDAO.Instance.Save();

                DialogResult = DialogResult.OK;
            }
        }

        private void wizardControl1_NextButtonClick(WizardControl sender, WizardNextButtonClickEventArgs args)
        {
            // Steps are matched by Name; only step one and step two have work on Next.
            WizardStep ws = sender.WizardSteps[sender.CurrentStepIndex];
            switch (ws.Name)
            {
                case "StepConfig":
                    {
                        if (IsAsFoundCal)
                        {
                            if (rbtnExecuteAsFound.Checked)
                            {
                                // Sets CurrentStepIndex to the index GetWizardStepIndex returns,
                                // one before the detection step, and then starts the scan.
                                sender.CurrentStepIndex = GetWizardStepIndex(sender, this.StepDetectingReference);
                                DectectReference();
                            }
                            else
                            {
                                // Answering No to the skip prompt cancels Next and keeps step one
                                // open.
                                if (MyMessageBox.ShowInfo(CultureManager.Resources["CalibrationWizard_SkipAsFoundPrompt"]) == DialogResult.No)
                                {
                                    args.Cancel = true;
                                    break;
                                }
                                SkipAsFound(args);
                            }
                        }
                        else
                        {
                            sender.CurrentStepIndex = GetWizardStepIndex(sender, this.StepDetectingReference);
                            // An As Left run has no execute/skip choice and always goes on to
                            // detection.
                            DectectReference();
                        }
                    }
                    break;
                case "StepDetectingReference":
                    // Leaving step two is refused while a scan is marked as running, when nothing
                    // was found and when no row is selected.
                    if (isDectectingReference)
                    {
                        MessageBox.Show(CultureManager.Resources["Calibration_WaitAutoDectectingFinish"], CultureManager.Resources["Infomation"], MessageBoxButtons.OK, MessageBoxIcon.Information);
                        args.Cancel = true;
                    }
                    else
                    {
                        if (dgvReferences.Rows.Count == 0)
                        {
                            MessageBox.Show(CultureManager.Resources["Calibration_NoFoundReference"], CultureManager.Resources["Infomation"], MessageBoxButtons.OK, MessageBoxIcon.Information);
                            args.Cancel = true;
                            return;
                        }
                        if (dgvReferences.SelectedRows.Count == 0)
                        {
                            MessageBox.Show(CultureManager.Resources["Calibration_SelectReferencePrompt"], CultureManager.Resources["Infomation"], MessageBoxButtons.OK, MessageBoxIcon.Information);
                            args.Cancel = true;
                            return;
                        }
                        // A null Tag means the device has no database record; the user has to add
                        // it through the link first.
                        reference = dgvReferences.SelectedRows[0].Tag as Reference;
                        if (reference == null)
                        {
                            MessageBox.Show(CultureManager.Resources["Calibration_AddReferencePrompt"], CultureManager.Resources["Infomation"], MessageBoxButtons.OK, MessageBoxIcon.Information);
                            args.Cancel = true;
                            return;
                        }

                        /// Initial Reference
                        ioReference = dgvReferences.SelectedRows[0].Cells[1].Tag as ITransmitterReference;
                        // Range comes back from the Model cell, so it matches the selected device
                        // rather than the last one scanned.
                        this.referenceRange = (PressureRange)dgvReferences.SelectedRows[0].Cells[3].Value;
                        // The reference must accept the S measure type, which GetMeasureData uses
                        // for switch states; otherwise Next is cancelled.
                        if (!ioReference.SetMeasureType(MeasureType.S, MeasureTypeUnit.None))
                        {
                            MessageBox.Show(CultureManager.Resources["Calibration_SetMeasureTypeErrorPrompt"], CultureManager.Resources["Infomation"], MessageBoxButtons.OK, MessageBoxIcon.Information);
                            args.Cancel = true;
                            return;
                        }

                        // Finds the calibration step and sets the index one before it, as
                        // GetWizardStepIndex does.
                        for (int i = 1; i < sender.WizardSteps.Count; i++)
                        {
                            if (sender.WizardSteps[i].Name.Equals(this.StepCalibration.Name))
                            {
                                sender.CurrentStepIndex = i - 1;
                                break;
                            }
                        }

                        // Next stays disabled until the last cycle of the last point is filled.
                        wizardControl1.NextButtonEnabled = false;
                        StartCalibration();
                        // Close is called on the device after StartCalibration has started the
                        // polling loop.
                        ioReference.Close();
                    }
                    break;
                default:
                    break;
            }
        }

        private void wizardControl1_BackButtonClick(WizardControl sender, WizardClickEventArgs args)
        {
            // Back from step two is refused only while a scan is marked as running; Back from step
            // three is always refused.
            WizardStep ws = sender.WizardSteps[sender.CurrentStepIndex];
            switch (ws.Name)
            {
                case "StepDetectingReference":
                    if (isDectectingReference)
                    {
                        MessageBox.Show(CultureManager.Resources["Calibration_WaitAutoDectectingFinish"], CultureManager.Resources["Infomation"], MessageBoxButtons.OK, MessageBoxIcon.Information);
                        args.Cancel = true;
                    }
                    return;
                case "StepCalibration":
                    args.Cancel = true;
                    break;
                default:
                    break;
            }
        }

        // 获取指定步骤之前一步的索引
        public int GetWizardStepIndex(WizardControl wizardControl, WizardStep step)
        {
            // Returns the index one before the first step with the same Name, or -1 when none
            // matches; a match at index 0 also gives -1.
            for (int i = 0; i < wizardControl.WizardSteps.Count; i++)
            {
                if (wizardControl.WizardSteps[i].Name.Equals(step.Name))
                    return i - 1;
            }
            return -1;
        }

        # endregion

    }
}
