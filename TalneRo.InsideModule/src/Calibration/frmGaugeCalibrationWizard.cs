/*
 * Drives a three-step wizard that records one calibration pass of a gauge asset, either the
 * as-found or the as-left sub-task of the given CalibrationTask. The configuration step fills the
 * environment values and the profile from saved settings, and can mark the as-found pass as
 * skipped. The detection step scans for reference devices and lists them with any stored Reference
 * records. The calibration step walks the profile's set points cycle by cycle, while a background
 * thread polls the chosen device every 150 ms and writes the reading into txtReference. NextPoint,
 * BackPoint and NextCycle move calibrationCycleIndex and calibrationPointIndex and fill the shared
 * GaugeCalibrationData, and Finish stops the polling thread before saving the data, reference,
 * decimals and environment into the sub-task.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

using TalneRo.Base;
using TalneRo.Culture;
using TalneRo.BizModel;
using TalneRo.DataAccess;
using TalneRo.InsideModule.Management;
using TalneRo.Machine.Base;
using TalneRo.Print;
using TalneRo.Controls;

namespace TalneRo.InsideModule.Calibration
{
    public partial class frmGaugeCalibrationWizard : Form
    {
        #region Constructors
        /// <summary>
        /// The unit labels are set before InitCalibrationTask runs. The task must be stored first,
        /// because InitCalibrationTask reads its as-found status, its profiles and its asset model.
        /// </summary>
        public frmGaugeCalibrationWizard(CalibrationTask calTask)
        {
            InitializeComponent();
            lblTemperatureUnit.Text = TalneRo.Base.GlobalParam.TemperatureUnit;
            lblAtmosphericPressureUnit.Text = SystemSetDAO.Instance["AtmosphericPressureUnit"];
            this.task = calTask;
            InitCalibrationTask();
        }
        #endregion

        #region Attributes
        #region Public
        /// <summary>
        /// True while this form records the as-found pass and false for the as-left pass. Setting
        /// it also shows or hides the skip/execute choice, so that choice is offered only for an
        /// as-found pass. The setter is private, and InitCalibrationTask decides the value from the
        /// task.
        /// </summary>
        public bool IsAsFoundCal
        {
            get
            {
                return _IsAsFoundCal;
            }
            private set
            {
                _IsAsFoundCal = value;
                this.gboxAsFoundAction.Visible = IsAsFoundCal;
            }
        }

        /// <summary>
        /// Returns the task passed to the constructor. Finish and SkipAsFound change properties of
        /// its sub-task objects, so a caller can read the updated state after the dialog closes.
        /// </summary>
        public CalibrationTask Task
        {
            get
            {
                return this.task;
            }
        }
        #endregion

        #region Private
        /// <summary>
        /// The detection worker sets this around the queued scan. The Next, Back and Cancel
        /// handlers read it to hold the wizard on the detection step while it is set.
        /// </summary>
        private bool isDectectingReference = false;
        /// <summary>
        /// StopReferenceThread clears this to ask the polling loop to exit. It is volatile, so the
        /// worker sees the change without a lock.
        /// </summary>
        private volatile bool _ReferenceThreadRunningFlag = false;//reference thread switch
        /// <summary>
        /// The polling loop sets this as its last act, and StopReferenceThread waits for it. It
        /// starts true, so a stop requested before any thread has run returns at once.
        /// </summary>
        private volatile bool _ReferenceThreadStoppedFlag = true;//reference thread running state
        private bool _IsAsFoundCal = true;
        private CalibrationTask task = null;
        /// <summary>
        /// Holds the set-point results of every cycle. StartCalibration creates it, and Finish
        /// hands it to the sub-task.
        /// </summary>
        private GaugeCalibrationData calibrationData = null;
        /// <summary>
        /// The profile whose set points drive the run. InitCalibrationTask preselects it from the
        /// sub-task, or the user picks it with the browse button.
        /// </summary>
        private Profile profile = null;
        /// <summary>
        /// The stored Reference record of the selected device, taken from the grid row's Tag when
        /// the wizard leaves the detection step.
        /// </summary>
        private Reference reference = null;
        /// <summary>
        /// Number of decimal places for reference values, derived from the reference range and the
        /// gauge's unit.
        /// </summary>
        private int _STDDecimals = 0;
        /// <summary>
        /// Number of decimal places for gauge readings, tolerance and deviation.
        /// </summary>
        private int _UUTDecimals = 0;
        /// <summary>
        /// Both indices start at -1, which means no cycle or point is current yet. A point index
        /// equal to the cycle's point count means every point of that cycle has been entered.
        /// </summary>
        private int calibrationCycleIndex = -1;
        private int calibrationPointIndex = -1;
        /// <summary>
        /// The devices returned by the last scan. The name cell of each grid row also keeps its
        /// device in Tag.
        /// </summary>
        private List<IReference> ioCommList = null;
        /// <summary>
        /// The device chosen for calibration. The polling thread reads it, and StopReferenceThread
        /// disposes it.
        /// </summary>
        private IReference ioReference = null;
        private Thread referenceThread = null;
        private PressureRange referenceRange;
        #endregion
        #endregion

        #region Event handlers
        /// <summary>
        /// Opens the profile picker with the current profile preselected, filtered by the localized
        /// asset type and the model's pressure limits and unit. Only a Yes result replaces the
        /// profile; any other result keeps the previous choice. The chosen profile is kept both in
        /// the field and in the text box Tag.
        /// </summary>
        private void btnBrowseProfile_Click(object sender, EventArgs e)
        {
            frmProfiles frmProfiles = new frmProfiles(true, this.profile,
                                                        TalneRo.Base.EnumHelper.GetEnumDescriptionWithResx(typeof(AssetType),task.Asset.AssetType.ToString()),
                                                        task.Asset.Model.PressureMin,
                                                        task.Asset.Model.PressureMax,
                                                        task.Asset.Model.PressureUnit);
            if (frmProfiles.ShowDialog() == System.Windows.Forms.DialogResult.Yes)
            {
                this.profile = frmProfiles.SelectedProfile;
                this.txtProfile.Text = this.profile.Name;
                this.txtProfile.Tag = this.profile;
            }
        }

        /// <summary>
        /// Prepares the configuration step: environment values from saved settings, as-found or
        /// as-left mode from the task, the matching profile and the title texts. SkipAsFound calls
        /// it again after a skip, so the form switches to as-left mode without leaving this step.
        /// </summary>
        private void InitCalibrationTask()
        {
            #region Calibration Environment
            // A saved temperature takes priority, and if it fails to parse the designer value
            // stays. A default is chosen from the unit text only when nothing is saved.
            string strTemp = SystemSetDAO.Instance["Temperature"];
            decimal temp;
            if (!string.IsNullOrEmpty(strTemp))
            {
                if (decimal.TryParse(SystemSetDAO.Instance["Temperature"], out temp))
                {
                    this.nudTemperature.Value = temp;
                }
            }
            else
            {
                string tempUnit = SystemSetDAO.Instance["TemperatureUnit"];
                // The unit is matched by substring, in the order C, F, K. The three defaults, 25,
                // 77 and 298.15 (29815 at scale 2), are the same temperature in those units. Any
                // other unit keeps the designer value of 25.
                if (tempUnit.Contains("C"))
                    this.nudTemperature.Value = 25;
                else if (tempUnit.Contains("F"))
                    this.nudTemperature.Value = 77;
                else if (tempUnit.Contains("K"))
                    this.nudTemperature.Value = new decimal(29815, 0, 0, false, 2);
            }

            // Humidity follows the same rule, with 45 as the default when nothing is saved.
            string strHumidity = SystemSetDAO.Instance["Humidity"];
            if (!string.IsNullOrEmpty(strHumidity))
            {
                if (decimal.TryParse(strHumidity, out temp))
                {
                    this.nudHumidity.Value = temp;
                }
            }
            else
                this.nudHumidity.Value = 45;

            // Atmospheric pressure falls back by unit: 101 for kPa, 14.6 for psi (146 at scale 1)
            // and 1.01 for bar (101 at scale 2). Matching ignores case through ToLower, and any
            // other unit keeps the designer value.
            string strPressure = SystemSetDAO.Instance["AtmosphericPressure"];
            if (!string.IsNullOrEmpty(strPressure))
            {
                if (decimal.TryParse(strPressure, out temp))
                {
                    this.nudAtmospheric.Value = temp;
                }
            }
            else
            {
                string unit = SystemSetDAO.Instance["AtmosphericPressureUnit"].ToLower();
                if (unit.Equals("kpa"))
                    this.nudAtmospheric.Value = 101;
                else if (unit.Equals("psi"))
                    this.nudAtmospheric.Value = new decimal(146, 0, 0, false, 1);
                else if (unit.Equals("bar"))
                    this.nudAtmospheric.Value = new decimal(101, 0, 0, false, 2);
            }
            #endregion

            // As-found mode applies only while the as-found sub-task status is None. Any other
            // status, such as Skipped after SkipAsFound, switches the form to as-left mode.
            this.IsAsFoundCal = true;
            if (this.task.AsFoundTask.TaskStatus != CalibrationTaskStatus.None)
            {
                this.IsAsFoundCal = false;
            }

            //Setting TaskProfile
            this.profile = null;
            // Each mode preselects the profile stored on its own sub-task, if there is one.
            if (this.IsAsFoundCal)
            {
                if (this.task.AsFoundTask.TaskProfile != null)
                    this.profile = this.task.AsFoundTask.TaskProfile;
                this.Text = string.Format("{0} - {1}", TalneRo.Culture.CultureManager.Resources["GaugeCalibrationWizard"], TalneRo.Culture.CultureManager.Resources["AsFoundCal"]);
                this.gboxProfile.Text = TalneRo.Culture.CultureManager.Resources["AsFound"] + " " + this.gboxProfile.Text;
            }
            else
            {
                if (this.task.AsLeftTask != null)
                {
                    if (this.task.AsLeftTask.TaskProfile != null)
                        this.profile = this.task.AsLeftTask.TaskProfile;
                }
                // The action group is hidden in as-left mode, so the groups move up. The
                // environment group must take the profile group's Top before that Top is
                // overwritten with the action group's position.
                this.gboxEnvironment.Top = this.gboxProfile.Top;
                this.gboxProfile.Top = this.gboxAsFoundAction.Top;
                this.Text = string.Format("{0} - {1}", TalneRo.Culture.CultureManager.Resources["GaugeCalibrationWizard"], TalneRo.Culture.CultureManager.Resources["AsLeftCal"]);
                this.gboxProfile.Text = TalneRo.Culture.CultureManager.Resources["AsLeft"] + " " + this.gboxProfile.Text;
            }

            // The Tag carries the profile object, or null, alongside its displayed name.
            this.txtProfile.Tag = this.profile;
            if (this.profile != null)
            {
                this.txtProfile.Text = this.profile.Name;
            }
            else
            {
                this.txtProfile.Text = "";
            }

            // The unit label follows the asset model, not the system setting.
            this.lblPressureUnit.Text = this.task.Asset.Model.PressureUnit.FullName;

            this.nudTemperature.Focus();
            this.nudTemperature.Select();
        }

        /// <summary>
        /// Records the as-found pass as Skipped and saves it, with -1 decimals and float.MinValue
        /// environment values written in place of measured values, and with data and reference
        /// cleared. If the save fails, the status goes back to None, so the form stays in as-found
        /// mode. If it succeeds, InitCalibrationTask reruns, sees Skipped and switches to as-left
        /// mode. Next is cancelled in both cases, so the wizard stays on the configuration step.
        /// </summary>
        private void SkipAsFound(WizardBase.WizardNextButtonClickEventArgs args)
        {
            TaskDAO dao = new TaskDAO();
            task.AsFoundTask.SubTaskID = TalneRoGuid.NewGuid();
            task.AsFoundTask.STDDecimals = -1;
            task.AsFoundTask.UUTDecimals = -1;
            task.AsFoundTask.DecodingClass = "";

            task.AsFoundTask.ExecuteDate = DateTime.Now;

            task.AsFoundTask.Humidity = float.MinValue;
            task.AsFoundTask.AtmosphericPressure = float.MinValue;
            task.AsFoundTask.AtmosphericPressureUnit = TalneRo.Base.GlobalParam.AtmosphericPressureUnit;
            task.AsFoundTask.Temperature = float.MinValue;
            task.AsFoundTask.TemperatureUnit = TalneRo.Base.GlobalParam.TemperatureUnit;
            task.AsFoundTask.LastUpdateUser = TalneRo.Base.GlobalParam.CurrentLoginUser;

            task.AsFoundTask.CalibrationData = null;
            task.AsFoundTask.TaskProfile = profile;
            task.AsFoundTask.TaskReference = null;
            task.AsFoundTask.TaskStatus = CalibrationTaskStatus.Skipped;

            if (!dao.Update(task.AsFoundTask))
            {
                MessageBox.Show(TalneRo.Culture.CultureManager.Resources["Prompt_Savefail"], TalneRo.Culture.CultureManager.Resources["Infomation"], MessageBoxButtons.OK, MessageBoxIcon.Error);
                args.Cancel = true;
                task.AsFoundTask.TaskStatus = CalibrationTaskStatus.None;
                return;
            }
            InitCalibrationTask();
            args.Cancel = true;
        }

        private void EnvironmentTextBox_Validating(object sender, CancelEventArgs e)
        {
            SelvenoTextBox textBox = sender as SelvenoTextBox;
            textBox.Text = textBox.Text.Trim();
            if (!textBox.Text.Equals(""))
            {
                try
                {
                    double temp = DataConverter.ToDouble(textBox.Text);
                }
                catch
                {
                    e.Cancel = true;
                }
            }
        }
        /// <summary>
        /// Puts the detection step into its waiting state and starts a worker that waits 200 ms and
        /// then queues the scan onto the UI thread with BeginInvoke. The scan, the device reads and
        /// all grid updates therefore run on the UI thread. When the scan ends, Re-Detect is shown
        /// and the progress bar is hidden, whether or not any devices were found.
        /// </summary>
        private void DectectReference()
        {
            lblDetectInfo1.Text = TalneRo.Culture.CultureManager.Resources["CalibrationWizard_Detecting_DetectWaitPrompt"];
            lblDetectInfo1.Visible = true;
            lblDetectInfo2.Visible = false;
            gboxReferences.Visible = false;
            progressBar1.Visible = true;
            btnReDetect.Visible = false;
            Thread autoDectThread = new Thread(() =>
            {
                System.Threading.Thread.Sleep(200);
                Application.DoEvents();
                // The flag is set before the work is queued. BeginInvoke does not wait, so the
                // worker clears the flag once the work has been handed to the UI thread.
                isDectectingReference = true;
                this.BeginInvoke(new ThreadStart(delegate
                {
                    // Rows from an earlier scan are removed, so Re-Detect shows only the devices
                    // found this time.
                    dgvReferences.Rows.Clear();
                    ioCommList = (new DeviceScanner()).AutoScanReferences(AssetType.Gauge);

                    if (ioCommList.Count == 0)
                    {
                        lblDetectInfo1.Text = TalneRo.Culture.CultureManager.Resources["CalibrationWizard_Detecting_DetectFailed"];
                        lblDetectInfo2.Text = TalneRo.Culture.CultureManager.Resources["CalibrationWizard_Detecting_DetectFailedDesc"];
                        lblDetectInfo2.Visible = true;
                    }
                    else
                    {
                        foreach (IReference machine in ioCommList)
                        {
                            // Each device is opened for the type, ID and range reads, and the
                            // using block disposes it after its row is built.
                            using (MachineBase machineBase = machine as MachineBase)
                            {
                                machineBase.Open();

                                string deviceType = machine.ReadDeviceType();
                                string deviceID = machine.ReadDeviceID();
                                // referenceRange is a field. The selected device's range is taken
                                // again from its row before StartCalibration uses it for
                                // _STDDecimals.
                                referenceRange = machine.ReadRange();
                                // A device missing its type, ID or range gets no row.
                                if (string.IsNullOrEmpty(deviceType) || string.IsNullOrEmpty(deviceID) || referenceRange.IsEmpty())
                                    continue;
                                DataGridViewRow dgvRow = new DataGridViewRow();
                                dgvRow.Height = 36;
                                System.Drawing.Image applyStatus = TalneRo.InsideModule.Properties.Resources.question1;
                                ReferenceDAO referencedal = new ReferenceDAO();
                                // A device whose serial number already has a Reference record
                                // shows the apply image and an Edit link, and carries that record
                                // in the row Tag. Otherwise the row shows the question image and
                                // an Add link with a null Tag, which the Next handler rejects.
                                Reference cr = referencedal.GetReferenceBySN(deviceID);
                                string linkText = TalneRo.Culture.CultureManager.Resources["Add"];
                                if (cr != null)
                                {
                                    applyStatus = TalneRo.InsideModule.Properties.Resources.apply;
                                    linkText = TalneRo.Culture.CultureManager.Resources["Edit"];
                                    dgvRow.Tag = cr;
                                }

                                DataGridViewImageCell dgvImageCell = new DataGridViewImageCell();
                                dgvImageCell.Value = applyStatus;
                                dgvRow.Cells.Add(dgvImageCell);
                                // Cell order is fixed: image at 0, device type at 1 (its Tag holds
                                // the device), serial at 2, range at 3 and link at 4.
                                // EditReference, the link-click check and the Next handler all
                                // read cells by these indices.
                                DataGridViewTextBoxCell dgvTextCell = new DataGridViewTextBoxCell();
                                dgvTextCell.Value = deviceType;
                                dgvTextCell.Tag = machine;
                                dgvRow.Cells.Add(dgvTextCell);
                                dgvTextCell = new DataGridViewTextBoxCell();
                                dgvTextCell.Value = deviceID;
                                dgvRow.Cells.Add(dgvTextCell);
                                dgvTextCell = new DataGridViewTextBoxCell();
                                dgvTextCell.Value = referenceRange;
                                dgvRow.Cells.Add(dgvTextCell);
                                DataGridViewLinkCell linkCell = new DataGridViewLinkCell();
                                linkCell.Value = linkText;
                                linkCell.LinkColor
                                    = linkCell.ActiveLinkColor
                                    = linkCell.VisitedLinkColor
                                    = Color.Blue;
                                dgvRow.Cells.Add(linkCell);
                                this.dgvReferences.Rows.Add(dgvRow);
                            }
                        }

                        // Devices can be found and still all be skipped; that case is reported the
                        // same way as finding none.
                        if (dgvReferences.Rows.Count > 0)
                        {
                            gboxReferences.Visible = true;
                            lblDetectInfo1.Text = TalneRo.Culture.CultureManager.Resources["CalibrationWizard_FoundReferences"];
                        }
                        else
                        {
                            lblDetectInfo1.Text = TalneRo.Culture.CultureManager.Resources["CalibrationWizard_Detecting_DetectFailed"];
                            lblDetectInfo2.Text = TalneRo.Culture.CultureManager.Resources["CalibrationWizard_Detecting_DetectFailedDesc"];
                            lblDetectInfo2.Visible = true;
                        }
                    }


                    btnReDetect.Visible = true;
                    progressBar1.Visible = false;
                }));
                isDectectingReference = false;
            });

            autoDectThread.Start();
        }

        /// <summary>
        /// Opens the reference editor modally for one row, passing its record, serial, device type
        /// and range. Afterwards every row is checked again by serial, because adding or editing a
        /// record can change which rows have one. Each row's status image, link text and Tag are
        /// refreshed.
        /// </summary>
        private void EditReference(int rowIndex)
        {
            Reference reference = this.dgvReferences.Rows[rowIndex].Tag as Reference;
            // Column 2 holds the serial, and column 1 holds the device type, which is passed as
            // the model.
            string snOfReference = this.dgvReferences[2, rowIndex].Value.ToString();
            string model = this.dgvReferences[1, rowIndex].Value.ToString();
            PressureRange refRange = (PressureRange)this.dgvReferences[3, rowIndex].Value;
            ReferencesForm frmRef = new ReferencesForm(reference, snOfReference, model, refRange);
            frmRef.ShowDialog();

            //Update dgvReferences
            ReferenceDAO dal = new ReferenceDAO();
            for (int i = 0; i < this.dgvReferences.RowCount; i++)
            {
                System.Drawing.Image applyStatus = TalneRo.InsideModule.Properties.Resources.question1;
                string sn = this.dgvReferences[2, i].Value.ToString();
                string linkText = TalneRo.Culture.CultureManager.Resources["Add"];
                reference = dal.GetReferenceBySN(sn);
                if (reference != null)
                {
                    applyStatus = TalneRo.InsideModule.Properties.Resources.apply;
                    linkText = TalneRo.Culture.CultureManager.Resources["Edit"];
                }
                this.dgvReferences[0, i].Value = applyStatus;
                this.dgvReferences[4, i].Value = linkText;
                this.dgvReferences.Rows[i].Tag = reference;
            }
        }

        private void btnReDetect_Click(object sender, EventArgs e)
        {
            DectectReference();
        }
        /// <summary>
        /// Header clicks have a row index of -1 and are ignored. A double-click on any cell of a
        /// data row edits that row's reference.
        /// </summary>
        private void dgvReferences_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0)
                return;
            EditReference(e.RowIndex);
        }

        /// <summary>
        /// Only clicks on the link column (index 4) of a data row edit the reference.
        /// </summary>
        private void dgvReferences_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 4 && e.RowIndex >= 0)
            {
                EditReference(e.RowIndex);
            }
        }

        /// <summary>
        /// Needs profile, reference, ioReference and referenceRange to be set by the earlier steps.
        /// Resets both indices, fills the labels, sets the device to the gauge's unit, derives both
        /// decimal counts and builds GaugeCalibrationData from the model's limits, accuracy
        /// settings and the profile's set points. NextCycle then moves to cycle 0 and its first
        /// point before the polling thread starts.
        /// </summary>
        private void StartCalibration()
        {
            calibrationCycleIndex = -1;
            calibrationPointIndex = -1;

            lblReferenceSN.Text = reference.SerialNumber;
            lblGaugeNo.Text = task.Asset.AssetNo;
            lblGaugeRange.Text = string.Format("({0}~{1}){2}", task.Asset.Model.PressureMin, task.Asset.Model.PressureMax, task.Asset.Model.PressureUnit.FullName);
            ioReference.SetPressureUnit(task.Asset.Model.PressureUnit.SimpliedName);

            _STDDecimals = PressureCalculator.GetRoundDecimals(referenceRange, task.Asset.Model.PressureUnit.FullName);
            // Gauge values carry one digit more than DataConverter.GetDataDigits reports for the
            // model's resolution.
            _UUTDecimals = DataConverter.GetDataDigits(task.Asset.Model.Resolution) + 1;
            // The outer list holds one list of set points per cycle.
            List<List<double>> setPoints = profile.GetSetPoints(false);

            calibrationData = new GaugeCalibrationData(task.Asset.Model.PressureMin,
                                                       task.Asset.Model.PressureMax,
                                                       task.Asset.Model.AccuracyType,
                                                       task.Asset.Model.Accuracy,
                                                       task.Asset.Model.AccuracyGradeASME,
                                                       task.Asset.Model.SegmentAccuracys,
                                                       task.Asset.Model.Resolution);
            calibrationData.CreateSetPoints(setPoints);


            // Next Cycle appears only when there is more than one cycle, and it stays disabled
            // until a cycle is complete.
            if (setPoints.Count > 1)
            {
                btnNextCycle.Visible = true;
                btnNextCycle.Enabled = false;
            }
            else
            {
                btnNextCycle.Visible = false;
            }

            NextCycle();
            RunReferenceThread();
        }

        /// <summary>
        /// Start calibrate reference thread
        /// </summary>
        private void RunReferenceThread()
        {
            // Both flags are set before the thread starts. A StopReferenceThread call made right
            // after this one therefore waits for the loop instead of returning at once.
            _ReferenceThreadRunningFlag = true;
            _ReferenceThreadStoppedFlag = false;
            referenceThread = new Thread(new ThreadStart(delegate
            {
                // Loops until the running flag is cleared, sleeping 150 ms each pass. While manual
                // input is on, the device is not read and the typed reference value is left alone.
                while (true)
                {
                    if (!_ReferenceThreadRunningFlag)
                        break;

                    if (!chkManualInputValue.Checked)
                    {
                        Pressure readValue = ioReference.ReadPressValue();
                        if (!readValue.IsEmpty())
                        {
                            // The reading is converted into the gauge's unit and rounded to
                            // _STDDecimals. The text shows the rounded string, and the Tag keeps
                            // the rounded number that NextPoint parses.
                            double realPressure = PressureCalculator.TransferUnit(readValue.P, readValue.Unit, task.Asset.Model.PressureUnit.FullName);
                            string error = errorProvider2.GetError(this.txtReference);
                            // Invoke blocks this thread until the UI thread runs the delegate.
                            // That is why StopReferenceThread pumps messages while it waits.
                            this.Invoke(new ThreadStart(delegate
                                {
                                    this.txtReference.Text = DataConverter.Round(realPressure, _STDDecimals);
                                    this.txtReference.Tag = DataConverter.RoundDouble(realPressure, _STDDecimals);
                                    if (error.Length > 0)
                                        this.errorProvider2.Clear();
                                }));
                        }
                        else
                        {
                            // An empty reading shows N/A with an empty Tag, so NextPoint cannot
                            // record the point. The error is set only if it is not already shown.
                            string error = errorProvider2.GetError(this.txtReference);
                            this.Invoke(new ThreadStart(delegate
                                {
                                    this.txtReference.Text = "N/A";
                                    this.txtReference.Tag = "";
                                    if (error.Length == 0)
                                        this.errorProvider2.SetError(this.txtReference, TalneRo.Culture.CultureManager.Resources["Valid_Calibration_ReferenceError"]);
                                }));
                        }
                    }

                    Thread.Sleep(150);
                }

                // Tells StopReferenceThread that no further Invoke calls will come from this
                // thread.
                _ReferenceThreadStoppedFlag = true;
            }));
            referenceThread.Start();
        }

        /// <summary>
        /// Stop calibrate reference thread
        /// </summary>
        private void StopReferenceThread()
        {
            // Asks the loop to stop, then waits while pumping messages. The worker may be blocked
            // in Invoke, and a plain sleep on the UI thread would never let that delegate run.
            _ReferenceThreadRunningFlag = false;

            while (!_ReferenceThreadStoppedFlag)
            {
                Thread.Sleep(100);
                Application.DoEvents();
            }

            // The device is disposed only if it reports itself Online.
            if (ioReference != null)
            {
                MachineBase machineBase = ioReference as MachineBase;
                if (machineBase.Online)
                {
                    machineBase.Dispose();
                }
            }
        }

        /// <summary>
        /// Records the current point, if there is one, then advances. Index -1 means there is
        /// nothing to record, so the first call only moves to point 0. Recording needs a numeric
        /// reference value and a numeric gauge reading; if either is missing, the index does not
        /// move.
        /// </summary>
        private void NextPoint()
        {
            errorProvider1.Clear();
            if (calibrationPointIndex >= 0)
            {
                GaugeSetPointData gaugeData = calibrationData.GetSetPointData(calibrationCycleIndex, calibrationPointIndex) as GaugeSetPointData;
                double val = double.NaN;
                // In manual mode the typed text becomes the value to parse. Otherwise the Tag set
                // by the polling thread is used, and its empty N/A Tag fails to parse.
                if (chkManualInputValue.Checked)
                {
                    txtReference.Tag = txtReference.Text;
                }
                if (txtReference.Tag != null && double.TryParse(txtReference.Tag.ToString(), out val))
                {
                    gaugeData.STDValue = DataConverter.RoundDouble(val, _STDDecimals);
                }
                else
                {
                    // When the reading is automatic, the polling thread already shows its own
                    // error, so nothing more is set here.
                    if (chkManualInputValue.Checked)
                        errorProvider1.SetError(txtReference, TalneRo.Culture.CultureManager.Resources["CalibrationWizard_ReferenceNULLPrompt"]);
                    return;
                }
                val = 0;
                if (double.TryParse(txtGauge.Text, out val))
                {
                    gaugeData.UUTValue = DataConverter.RoundDouble(val, _UUTDecimals);
                }
                else
                {
                    errorProvider1.SetError(txtGauge, TalneRo.Culture.CultureManager.Resources["CalibrationWizard_GaugeValueNULLPrompt"]);
                    txtGauge.Focus();
                    return;
                }
                // Redraws the grid row with the same index using the stored values.
                SetDataGridViewRow(dgvCalibrationData.Rows[calibrationPointIndex], gaugeData);
            }

            calibrationPointIndex++;

            wizardControl1.NextButtonEnabled = false;
            wizardControl1.CancelButtonEnabled = true;
            btnBackPoint.Enabled = calibrationPointIndex > 0;

            this.btnNextCycle.Enabled = false;
            // Moving past the last point closes the cycle; for example, index 5 in a cycle of 5
            // points. The inputs are disabled, and Next Cycle is enabled only when every point is
            // valid and a later cycle exists. On the last cycle the target shows VENT, the
            // wizard's Next is enabled and Cancel is disabled.
            if (calibrationPointIndex >= calibrationData[calibrationCycleIndex].Count)
            {
                if (VerifyCurrentCycleData() && (calibrationCycleIndex + 1) < calibrationData.Cycles)
                {
                    this.btnNextCycle.Enabled = true;
                }
                wizardControl1.Focus();
                txtGauge.Text = "N/A";
                this.btnNextPoint.Enabled = this.txtGauge.Enabled = this.chkManualInputValue.Enabled = false;
                this.chkManualInputValue.Checked = false;
                if ((calibrationCycleIndex + 1) == calibrationData.Cycles)
                {
                    this.txtSV.Text = "VENT";
                    wizardControl1.NextButtonEnabled = true;
                    wizardControl1.CancelButtonEnabled = false;
                }
            }
            else
            {
                this.btnNextPoint.Enabled = this.txtGauge.Enabled = true;

                GaugeSetPointData data = calibrationData.GetSetPointData(calibrationCycleIndex, calibrationPointIndex) as GaugeSetPointData;
                // The gauge box is prefilled with the set point, so the operator edits it only
                // when the reading differs.
                txtGauge.Text = txtSV.Text = DataConverter.ToString(data.SetPoint);
                // In manual mode the reference box is also prefilled with the set point.
                if (chkManualInputValue.Checked)
                {
                    txtReference.Text = txtSV.Text;
                }
                else
                {
                    txtReference.Text = "N/A";
                    txtReference.Tag = "";
                }

                // Selects only the current row and scrolls so that it sits at most 13 rows below
                // the first shown row. For example, index 20 makes row 7 the first shown, and
                // index 5 keeps row 0 first.
                for (int i = 0; i < dgvCalibrationData.Rows.Count; i++)
                {
                    dgvCalibrationData.Rows[i].Selected = i == calibrationPointIndex;
                    if (i == calibrationPointIndex)
                    {
                        if (i >= 13)
                            dgvCalibrationData.FirstDisplayedScrollingRowIndex = i - 13;
                        else
                            dgvCalibrationData.FirstDisplayedScrollingRowIndex = 0;
                    }
                }
            }

        }

        /// <summary>
        /// Steps back one point and erases its recorded values by setting them to NaN, so that
        /// point must be entered again. From the completed state, where the index equals the point
        /// count, it reopens the last point. The Previous Point button is disabled at index 0, so
        /// the button cannot take the index below 0.
        /// </summary>
        private void BackPoint()
        {
            this.calibrationPointIndex--;

            this.wizardControl1.CancelButtonEnabled = true;
            this.wizardControl1.NextButtonEnabled = false;
            this.chkManualInputValue.Enabled = true;
            this.btnNextCycle.Enabled = false;

            this.txtGauge.Enabled = true;
            this.btnNextPoint.Enabled = this.calibrationPointIndex < this.calibrationData[calibrationCycleIndex].Count;
            this.btnBackPoint.Enabled = this.calibrationPointIndex > 0;

            // The guard covers index -1, where there is no point to clear.
            if (calibrationPointIndex >= 0)
            {
                GaugeSetPointData data = calibrationData.GetSetPointData(calibrationCycleIndex, calibrationPointIndex) as GaugeSetPointData;
                data.STDValue = data.UUTValue = double.NaN;
                txtGauge.Text = txtSV.Text = DataConverter.ToString(data.SetPoint);
                if (chkManualInputValue.Checked)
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

            for (int i = 0; i < this.dgvCalibrationData.Rows.Count; i++)
            {
                dgvCalibrationData.Rows[i].Selected = i == calibrationPointIndex;
                if (i == calibrationPointIndex)
                {
                    if (i >= 13)
                        dgvCalibrationData.FirstDisplayedScrollingRowIndex = i - 13;
                    else
                        dgvCalibrationData.FirstDisplayedScrollingRowIndex = 0;
                }
            }
        }

        /// <summary>
        /// Refuses to leave a cycle that still has unrecorded points, then moves to the next cycle.
        /// An already complete cycle opens in its finished state, with the point index equal to the
        /// count and the point buttons disabled. Otherwise the index goes to -1 and NextPoint moves
        /// to the first point. The grid is rebuilt from the cycle's data with alternating row
        /// colours.
        /// </summary>
        private void NextCycle()
        {
            // At index -1 there is no current cycle to check, so the first call, from
            // StartCalibration, always proceeds.
            if (calibrationCycleIndex >= 0 && !VerifyCurrentCycleData())
            {
                MessageBox.Show(TalneRo.Culture.CultureManager.Resources["Calibration_DoesnotChangeCycle"],
                        TalneRo.Culture.CultureManager.Resources["Infomation"], MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            this.calibrationCycleIndex++;

            bool varified = VerifyCurrentCycleData();
            if (calibrationCycleIndex >= 0 && varified) // All points of the current cycle are calibrated
            {
                calibrationPointIndex = calibrationData[calibrationCycleIndex].Count;
                this.btnNextPoint.Enabled = this.btnBackPoint.Enabled = false;
                this.chkManualInputValue.Enabled = false;
            }
            else
            {
                calibrationPointIndex = -1;
                this.btnBackPoint.Enabled = false;
                this.btnNextPoint.Enabled = true;
                this.chkManualInputValue.Enabled = true;
            }

            dgvCalibrationData.Rows.Clear();

            List<SetPointData> sdList = calibrationData[calibrationCycleIndex];
            int index = 0;
            foreach (GaugeSetPointData sd in sdList)
            {
                DataGridViewRow row = new DataGridViewRow();
                if (index % 2 == 0)
                {
                    row.DefaultCellStyle.BackColor = GlobalParam.ItemBackColor;
                }
                else
                {
                    row.DefaultCellStyle.BackColor = GlobalParam.AlternativeItemBackColor;
                }
                index++;
                row.Height = 20;
                SetDataGridViewRow(row, sd);
                dgvCalibrationData.Rows.Add(row);
            }

            // NextPoint must run after the rows exist, because it selects and scrolls to a row.
            if (!varified)
                NextPoint();

            // The label shows a one-based cycle number, so index 0 of 3 cycles shows 1/3.
            lblCycleInfo.Text = string.Format("{0} {1}/{2}", TalneRo.Culture.CultureManager.Resources["Calibration_CycleInfo"], calibrationCycleIndex + 1, calibrationData.Cycles);
        }

        /// <summary>
        /// Goes back one cycle, with the same guard on the current cycle as NextCycle. Next Cycle
        /// is enabled whenever a later cycle exists. A complete earlier cycle opens in its finished
        /// state with both point buttons disabled; otherwise NextPoint moves to its first point.
        /// Rows built here get no alternating colour.
        /// </summary>
        private void BackCycle()
        {
            if (this.calibrationCycleIndex >= 0 && !VerifyCurrentCycleData())
            {
                MessageBox.Show(TalneRo.Culture.CultureManager.Resources["Calibration_DoesnotChangeCycle"],
                        TalneRo.Culture.CultureManager.Resources["Infomation"], MessageBoxButtons.OK, MessageBoxIcon.Information);
                return;
            }

            this.calibrationCycleIndex--;

            this.btnNextCycle.Enabled = (calibrationCycleIndex + 1) < calibrationData.Cycles;

            bool varified = false;
            if (calibrationCycleIndex >= 0 && VerifyCurrentCycleData())
            {
                varified = true;
                calibrationPointIndex = calibrationData[calibrationCycleIndex].Count;
            }
            else
            {
                calibrationPointIndex = -1;
            }

            this.btnBackPoint.Enabled = false;
            this.btnNextPoint.Enabled = false;

            dgvCalibrationData.Rows.Clear();

            List<SetPointData> sdList = calibrationData[calibrationCycleIndex];
            foreach (GaugeSetPointData sd in sdList)
            {
                DataGridViewRow row = new DataGridViewRow();
                row.Height = 20;
                SetDataGridViewRow(row, sd);
                dgvCalibrationData.Rows.Add(row);
            }

            if (!varified)
                NextPoint();

            lblCycleInfo.Text = string.Format("{0} {1}/{2}", TalneRo.Culture.CultureManager.Resources["Calibration_CycleInfo"], calibrationCycleIndex + 1, calibrationData.Cycles);
        }

        /// <returns>if finish calibration for current calibration cycle,return true;</returns>
        private bool VerifyCurrentCycleData()
        {
            // True only when every point of the current cycle has valid data, and a cycle with no
            // points counts as complete. The cycle index must point at an existing cycle.
            List<SetPointData> setPointDataList = this.calibrationData[this.calibrationCycleIndex];
            foreach (GaugeSetPointData spd in setPointDataList)
            {
                if (!spd.IsValidData)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Writes one set point into a grid row and keeps the data in row.Tag. A row already in the
        /// grid has its cells updated by column name. A new row gets cells created in the order of
        /// the column array, so that order must match the grid's column order. Until the point has
        /// valid data, only the set point is shown, with blank cells and the NULL image.
        /// </summary>
        private void SetDataGridViewRow(DataGridViewRow row, GaugeSetPointData data)
        {
            row.Tag = data;
            DataGridViewColumn[] dgvColumns = new DataGridViewColumn[] { 
                colSV,
                colReference,
                colGauge,
                colTolerance,
                colDeviation,
                colError,
                colPassed};
            // Reference uses _STDDecimals; gauge, tolerance and deviation use _UUTDecimals; error
            // uses the configured percent digits. The last cell shows a pass or fail image.
            object[] values = new object[] {
                DataConverter.ToString(data.SetPoint),
                !data.IsValidData ? "" : DataConverter.Round(data.STDValue, _STDDecimals),
                !data.IsValidData ? "" : DataConverter.Round(data.UUTValue, _UUTDecimals),
                !data.IsValidData ? "" : DataConverter.Round(data.Tolerance, _UUTDecimals),
                !data.IsValidData ? "" : DataConverter.Round(data.Deviation, _UUTDecimals),
                !data.IsValidData ? "" : DataConverter.Round(data.Error, TalneRo.DataAccess.SystemSetDAO.Instance.CalErrorPercentDigits),
                !data.IsValidData ? TalneRo.InsideModule.Properties.Resources.NULL : 
                    data.Passed ? TalneRo.InsideModule.Properties.Resources.apply16 : TalneRo.InsideModule.Properties.Resources.delete16};

            for (int i = 0; i < dgvColumns.Length; i++)
            {
                DataGridViewCell cell = null;
                if (dgvCalibrationData.Rows.Contains(row))
                {
                    cell = row.Cells[dgvColumns[i].Name];
                }
                else
                {
                    if (dgvColumns[i] is DataGridViewTextBoxColumn)
                    {
                        cell = new DataGridViewTextBoxCell();
                    }
                    else if (dgvColumns[i] is DataGridViewImageColumn)
                    {
                        cell = new DataGridViewImageCell();
                    }
                }
                cell.Value = values[i];
                if (!dgvCalibrationData.Rows.Contains(row))
                    row.Cells.Add(cell);
            }
        }

        private void btnNextPoint_Click(object sender, System.EventArgs e)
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
            // The reference box is editable only in manual mode, and in that mode the polling
            // thread stops writing into it.
            txtReference.Enabled = chkManualInputValue.Checked;
        }

        private void wizardControl1_CancelButtonClick(object sender, EventArgs e)
        {
            // Asks for confirmation on each step except while detection runs; then isNeedConfirm
            // stays false and the click returns without closing. A No answer also returns.
            // Otherwise the polling thread is stopped and the device disposed before the form
            // closes with Cancel.
            WizardBase.WizardStep currentStep = wizardControl1.WizardSteps[wizardControl1.CurrentStepIndex];
            bool isNeedConfirm = false;
            switch (currentStep.Name)
            {
                case "StepConfig":
                    isNeedConfirm = true;
                    break;
                case "StepDetectingReference":
                    if (!isDectectingReference)
                        isNeedConfirm = true;
                    break;
                case "StepCalibration":
                    isNeedConfirm = true;
                    break;
            }

            if (!isNeedConfirm || MyMessageBox.ShowInfo(TalneRo.Culture.CultureManager.Resources["CalibrationWizard_CancelPrompt"]) == DialogResult.No)
                return;

            StopReferenceThread();
            this.DialogResult = System.Windows.Forms.DialogResult.Cancel;
        }

        private void wizardControl1_FinishButtonClick(object sender, EventArgs e)
        {
            // The polling thread is stopped first, so no further readings arrive during the save.
            // The run goes into the as-found or as-left sub-task according to the current mode,
            // with Passed or NoPassed from calibrationData.IsPass().
            StopReferenceThread();
            CalibrationSubTask subTask = IsAsFoundCal ? task.AsFoundTask : task.AsLeftTask;
            //-------------------------------------------
            subTask.TaskProfile = profile;
            subTask.TaskReference = reference;
            subTask.CalibrationData = calibrationData;
            subTask.STDDecimals = _STDDecimals;
            subTask.UUTDecimals = _UUTDecimals;
            subTask.Temperature = (float)nudTemperature.Value;
            subTask.TemperatureUnit = this.lblTemperatureUnit.Text;
            subTask.Humidity = (float)nudHumidity.Value;
            subTask.AtmosphericPressure = (float)nudAtmospheric.Value;
            subTask.AtmosphericPressureUnit = this.lblAtmosphericPressureUnit.Text;
            subTask.LastUpdateUser = TalneRo.Base.GlobalParam.CurrentLoginUser;
            subTask.ExecuteDate = DateTime.Now;
            subTask.TaskStatus = calibrationData.IsPass() ? 
                CalibrationTaskStatus.Passed : 
                CalibrationTaskStatus.NoPassed;
            //-------------------------------------------
            TaskDAO dao = new TaskDAO();
            bool result = dao.Update(subTask);
            // If the save fails, the form stays open with the data kept.
            if (!result)
            {
                MessageBox.Show("Save Failed.");
                return;
            }

            // The environment is stored as system settings that InitCalibrationTask reads as
            // defaults next time. Temperature and humidity are saved with 2 decimals, and pressure
            // with 3.
            SystemSetDAO.Instance["Temperature"] = DataConverter.Round(nudTemperature.Value, 2);
            SystemSetDAO.Instance["Humidity"] = DataConverter.Round(nudHumidity.Value, 2);
            SystemSetDAO.Instance["AtmosphericPressure"] = DataConverter.Round(nudAtmospheric.Value, 3);
            SystemSetDAO.Instance.Save();

            this.DialogResult = System.Windows.Forms.DialogResult.OK;
        }

        private void wizardControl1_NextButtonClick(WizardBase.WizardControl sender, WizardBase.WizardNextButtonClickEventArgs args)
        {
            // Routes the Next click by step name. On the configuration step, as-left mode and an
            // executed as-found pass both go to detection and start a scan, while a confirmed skip
            // calls SkipAsFound, which cancels the move. On the detection step the move is refused
            // while scanning, when there are no rows or no selection, or when the selected row has
            // no Reference record.
            WizardBase.WizardStep currentStep = sender.WizardSteps[sender.CurrentStepIndex];
            switch (currentStep.Name)
            {
                case "StepConfig":

                    //As Left
                    if (!this.IsAsFoundCal)
                    {
                        sender.CurrentStepIndex = GetWizardStepIndex(sender, StepDetectingReference);
                        DectectReference();
                        break;
                    }
                    //As Found
                    if (this.rbtnExecuteAsFound.Checked)
                    {
                        sender.CurrentStepIndex = GetWizardStepIndex(sender, StepDetectingReference);
                        DectectReference();
                    }
                    else
                    {
                        if (MyMessageBox.ShowInfo(TalneRo.Culture.CultureManager.Resources["CalibrationWizard_SkipAsFoundPrompt"]) == DialogResult.No)
                        {
                            args.Cancel = true;
                            return;
                        }
                        SkipAsFound(args);
                    }
                    break;
                case "StepDetectingReference":
                    if (this.isDectectingReference)
                    {
                        MessageBox.Show(TalneRo.Culture.CultureManager.Resources["Calibration_WaitAutoDectectingFinish"],
                            TalneRo.Culture.CultureManager.Resources["Infomation"], MessageBoxButtons.OK, MessageBoxIcon.Information);
                        args.Cancel = true;
                        break;
                    }
                    if (this.dgvReferences.Rows.Count == 0)
                    {
                        MessageBox.Show(TalneRo.Culture.CultureManager.Resources["Calibration_NoFoundReference"],
                            TalneRo.Culture.CultureManager.Resources["Infomation"], MessageBoxButtons.OK, MessageBoxIcon.Information);
                        args.Cancel = true;
                        break;
                    }
                    if (this.dgvReferences.SelectedRows.Count == 0)
                    {
                        MessageBox.Show(TalneRo.Culture.CultureManager.Resources["Calibration_SelectReferencePrompt"],
                            TalneRo.Culture.CultureManager.Resources["Infomation"], MessageBoxButtons.OK, MessageBoxIcon.Information);
                        args.Cancel = true;
                        break;
                    }
                    reference = this.dgvReferences.SelectedRows[0].Tag as Reference;
                    if (reference == null)
                    {
                        MessageBox.Show(TalneRo.Culture.CultureManager.Resources["Calibration_AddReferencePrompt"],
                            TalneRo.Culture.CultureManager.Resources["Infomation"], MessageBoxButtons.OK, MessageBoxIcon.Information);
                        args.Cancel = true;
                        break;
                    }
                    // The device and its range are taken from the selected row itself, so devices
                    // skipped during the scan do not affect the choice.
                    ioReference = this.dgvReferences.SelectedRows[0].Cells[1].Tag as IReference;
                    referenceRange = (PressureRange)this.dgvReferences.SelectedRows[0].Cells[3].Value;
                    sender.CurrentStepIndex = GetWizardStepIndex(sender, StepCalibration);
                    // Next stays disabled until NextPoint completes the last cycle.
                    wizardControl1.NextButtonEnabled = false;
                    StartCalibration();
                    ioReference.Close();
                    break;
            }
        }

        private void wizardControl1_BackButtonClick(WizardBase.WizardControl sender, WizardBase.WizardClickEventArgs args)
        {
            // Back is refused while detection runs, and always on the calibration step. From the
            // detection step it is otherwise allowed, and any other step is not cancelled.
            WizardBase.WizardStep currentStep = sender.WizardSteps[sender.CurrentStepIndex];
            switch (currentStep.Name)
            {
                case "StepDetectingReference":
                    if (isDectectingReference)
                    {
                        MessageBox.Show(TalneRo.Culture.CultureManager.Resources["Calibration_WaitAutoDectectingFinish"],
                            TalneRo.Culture.CultureManager.Resources["Infomation"], MessageBoxButtons.OK, MessageBoxIcon.Information);
                        args.Cancel = true;
                    }
                    break;
                case "StepCalibration":
                    args.Cancel = true;
                    break;
            }
        }

        public int GetWizardStepIndex(WizardBase.WizardControl wizardControl, WizardBase.WizardStep step)
        {
            // Finds a step by Name, not by reference, and returns its position minus one. With the
            // steps StepConfig, StepDetectingReference and StepCalibration in that order,
            // StepDetectingReference gives 0 and StepCalibration gives 1. No match gives -1.
            for (int i = 0; i < wizardControl.WizardSteps.Count; i++)
            {
                if (wizardControl.WizardSteps[i].Name.Equals(step.Name))
                    return i - 1;
            }
            return -1;
        }
        #endregion
    }
}
