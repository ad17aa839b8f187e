/*
 * Runs a three-step wizard that calibrates one transmitter asset. The first step sets the
 * environment, the profile, and whether to run or skip the as-found pass. The second scans for
 * connected references and picks a registered one. The third walks through each cycle and set
 * point of the profile while a background thread polls the reference. Readings reach the text
 * boxes from that thread through Invoke. NextPoint copies them into the point data held in
 * calibrationData, and SetDataGridViewRow mirrors that data into the grid. calibrationCycleIndex
 * and calibrationPointIndex are reset in StartCalibration and then moved by NextPoint, BackPoint,
 * NextCycle and BackCycle. Cancel and Finish both stop the polling thread before the form closes,
 * and Finish stores the results on the subtask of the current pass.
 */
using System;
using System.Drawing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using System.Threading;


using TalneRo.BizModel;
using TalneRo.Controls;
using TalneRo.DataAccess;
using TalneRo.Machine.Base;
using TalneRo.Base;
using TalneRo.Culture;
using WizardBase;


namespace TalneRo.InsideModule.Calibration {
    public partial class frmTransmitterCalibrationWizard : Form {
		/// <summary>
		/// Raised by the detection worker before it queues the scan and cleared once the scan has
		/// been queued. The Next, Back and Cancel handlers read it to hold the user on the
		/// detection step.
		/// </summary>
		private bool isDectectingReference = false;
		/// <summary>
		/// Stop request for the polling thread. RunReferenceThread sets it, StopReferenceThread
		/// clears it, and the loop checks it once per pass. It is volatile so the worker sees the
		/// write made on the UI thread.
		/// </summary>
		private volatile bool _ReferenceThreadRunningFlag = false;
		/// <summary>
		/// Acknowledgement set by the polling thread as its last act. It starts true so
		/// StopReferenceThread returns at once when no calibration was ever started.
		/// </summary>
		private volatile bool _ReferenceThreadStoppedFlag = true;

        /// <summary>
        /// True during the as-found pass. It becomes false once the as-found subtask has any status
        /// other than None, which turns the form into the as-left pass.
        /// </summary>
        private bool _IsAsFoundCal = true;

        public bool IsAsFoundCal {
            get { return _IsAsFoundCal; }
            // Setting the value also shows or hides the run/skip choice, because only the as-found
            // pass offers it.
            private set 
            { 
                _IsAsFoundCal = value;
                gboxAsFoundAction.Visible = IsAsFoundCal;
            }
        }	

        /// <summary>
        /// Task passed in by the caller. Finish and SkipAsFound write their results into its
        /// AsFoundTask or AsLeftTask and save that subtask.
        /// </summary>
        private CalibrationTask task = null;
        public CalibrationTask Task {
            get { return task; }
        }
        /// <summary>
        /// Built in StartCalibration from the model and the profile's set points. It holds one list
        /// of point data per cycle and converts a pressure into the expected output.
        /// </summary>
        private TransmitterCalibrationData calibrationData = null;
        /// <summary>
        /// The asset's model cast to a transmitter model. Its output unit decides whether current
        /// or voltage is read, and it labels the output columns of the grid.
        /// </summary>
        private XmitModel model = null;
        /// <summary>
        /// Seeded from the subtask and replaced by the browse dialog. StartCalibration calls
        /// GetSetPoints on it, so it must be set before calibration starts.
        /// </summary>
        private Profile profile = null;
        /// <summary>
        /// Registered reference picked on the detection step. Its serial number is shown during
        /// calibration, and Finish stores it on the subtask.
        /// </summary>
        private Reference reference = null;
        /// <summary>
        /// Overwritten by the detection loop with each device's range, then set from the selected
        /// row before calibration. StartCalibration derives the reference decimal count from it.
        /// </summary>
        private PressureRange referenceRange;
        /// <summary>
        /// STD_Pressure和Reference_Pressure的小数位数
        /// </summary>
        private int _STDDecimals = 0;
        /// <summary>
        /// UUT重要参数值（压力、输出信号）的小数位数
        /// </summary>
        private int _UUTDecimals = 0;

		/// <summary>
		/// The unit labels come from the global settings, and Finish later stores their text as the
		/// subtask's temperature and pressure units.
		/// </summary>
		public frmTransmitterCalibrationWizard(CalibrationTask calTask) {
            InitializeComponent();
            lblTemperatureUnit.Text = GlobalParam.TemperatureUnit;
            lblAtmosphericPressureUnit.Text = GlobalParam.AtmosphericPressureUnit;

			task = calTask;
			InitCalibrationTask();
		}


		#region Config Step

		/// <summary>
		/// Opens the profile picker filtered by asset type and by the model's pressure span and
		/// unit. Only a Yes result replaces the profile, which is then kept in the field and in the
		/// text box Tag.
		/// </summary>
		private void btnBrowseProfile_Click(object sender, EventArgs e) {
			frmProfiles dlg = new frmProfiles(true, profile, EnumHelper.GetEnumDescriptionWithResx(typeof(AssetType), task.Asset.AssetType.ToString()), task.Asset.Model.PressureMin, task.Asset.Model.PressureMax, task.Asset.Model.PressureUnit);
			if(dlg.ShowDialog() == DialogResult.Yes) {
				profile = dlg.SelectedProfile;
				txtProfile.Text = profile.Name;

				txtProfile.Tag = profile;
			}
		}

		
		/// <summary>
		/// Fills the configuration step and the grid headers from stored settings and from the
		/// task. SkipAsFound calls it again after the as-found status has left None, so on that
		/// call it takes the as-left branch.
		/// </summary>
		private void InitCalibrationTask() {
			// Environment
			string tempValue = SystemSetDAO.Instance["Temperature"];
            decimal temp;
            // A stored value that fails to parse leaves the control at its designer value. Only an
            // empty or missing entry falls back to a unit-based default.
            if (!string.IsNullOrEmpty(tempValue))
            {
                if (decimal.TryParse(tempValue, out temp))
                    nudTemperature.Value = temp;
            }
            else
            {
                // The default follows the letters in the unit text: C gives 25, F gives 77 and K
                // gives 298.15, which is the same room temperature in each scale. Any other unit
                // keeps the designer value.
                string unit = SystemSetDAO.Instance["TemperatureUnit"];
                if (unit.Contains("C")) nudTemperature.Value = 25m;
                else if (unit.Contains("F")) nudTemperature.Value = 77m;
                else if (unit.Contains("K")) nudTemperature.Value = 298.15m;
            }
			tempValue = SystemSetDAO.Instance["Humidity"];
            if (!string.IsNullOrEmpty(tempValue))
            {
                if (decimal.TryParse(tempValue, out temp))
                    nudHumidity.Value = temp;
            }
            else
            {
                // Default humidity in percent. The humidity control keeps NumericUpDown's default
                // range of 0 to 100, and NumericUpDown throws when a value falls outside its
                // range, so a stored value must lie within it.
                nudHumidity.Value = 45;
            }
			tempValue = SystemSetDAO.Instance["AtmosphericPressure"];
            if (!string.IsNullOrEmpty(tempValue))
            {
                if (decimal.TryParse(tempValue, out temp))
                    nudAtmospheric.Value = temp;
            }
            else
            {
                // The unit is compared in lower case, so kPa and KPA both give 101. Each of the
                // three defaults is roughly one standard atmosphere.
                string unit = SystemSetDAO.Instance["AtmosphericPressureUnit"].ToLower();
                if (unit.Equals("kpa")) nudAtmospheric.Value = 101;
                else if (unit.Equals("psi")) nudAtmospheric.Value = 14.6m;
                else if (unit.Equals("bar")) nudAtmospheric.Value = 1.01m;
            }

			// Any status other than None on the as-found subtask, Skipped included, switches the
			// form to the as-left pass.
			IsAsFoundCal = true;
			profile = null;
			if(task.AsFoundTask.TaskStatus != CalibrationTaskStatus.None) {
				IsAsFoundCal = false;
			}
            model = task.Asset.Model as XmitModel;
			if(IsAsFoundCal) {
				// Reuses the profile saved on the subtask, so reopening a task keeps the earlier
				// choice.
				if(task.AsFoundTask.TaskProfile != null)
					profile = task.AsFoundTask.TaskProfile;

				Text = string.Format("{0} - {1}", CultureManager.Resources["TransmitterCalibrationWizard"], CultureManager.Resources["AsFoundCal"]);
				gboxProfile.Text = CultureManager.Resources["AsFound"] + " " + gboxProfile.Text;
			}
			else {
				if(task.AsLeftTask != null && task.AsLeftTask.TaskProfile != null) {
					profile = task.AsLeftTask.TaskProfile;
				}

				// With the run/skip box hidden, the environment box takes the profile box's slot
				// and the profile box takes the hidden box's slot, which closes the gap.
				gboxEnvironment.Top = gboxProfile.Top;
				gboxProfile.Top = gboxAsFoundAction.Top;
				Text = string.Format("{0} - {1}", CultureManager.Resources["TransmitterCalibrationWizard"], CultureManager.Resources["AsLeftCal"]);
				gboxProfile.Text = CultureManager.Resources["AsLeft"] + " " + gboxProfile.Text;
			}
            
			// The Tag and the field hold the same profile. A null profile leaves the text box
			// empty.
			txtProfile.Tag = profile;
			if(profile != null) {
				txtProfile.Text = profile.Name;
			}
			else {
				txtProfile.Text = "";
			}


			#region Execute Step
            // Pressure columns are labelled with the asset's pressure unit and output columns with
            // the model's output unit name.
            gboxSetValue.Text = string.Format("{0}  ({1})", CultureManager.Resources["TargetValue"], task.Asset.Model.PressureUnit.FullName);
            colSV.HeaderText = string.Format("{0} <{1}>", CultureManager.Resources["SV"], task.Asset.Model.PressureUnit.FullName);
            colReferencePressure.HeaderText = string.Format("{0} <{1}>", CultureManager.Resources["Reference"], task.Asset.Model.PressureUnit.FullName);
            colCalculated.HeaderText = string.Format("{0} <{1}>", CultureManager.Resources["Calculated"], model.XmitOutputUnit.Name);
			colUUTValue.HeaderText = string.Format("{0} <{1}>", CultureManager.Resources["Reference"], model.XmitOutputUnit.Name);
			colTolerance.HeaderText = string.Format("{0} <{1}>", CultureManager.Resources["Tolerance"], model.XmitOutputUnit.Name);
			colDeviation.HeaderText = string.Format("{0} <{1}>", CultureManager.Resources["Deviation"], model.XmitOutputUnit.Name);
			colError.HeaderText = string.Format("{0} <%>", CultureManager.Resources["Error"]);
            #endregion

            #region Focus Control
            // Puts the cursor in the first environment input so typing starts there.
            nudTemperature.Focus();
            nudTemperature.Select();
            #endregion
		}

		/// <summary>
		/// Marks the as-found pass Skipped and saves it with sentinel values: -1 for both decimal
		/// counts, float.MinValue for temperature, humidity and pressure, and no data or reference.
		/// The wizard never advances here. On success the form is rebuilt as the as-left pass on
		/// the same step. On failure the status goes back to None so the as-found pass can be
		/// retried.
		/// </summary>
		private void SkipAsFound(WizardNextButtonClickEventArgs args) {
			// 1. Save task
			TaskDAO taskDAO = new TaskDAO();
			task.AsFoundTask.SubTaskID = TalneRoGuid.NewGuid();

			task.AsFoundTask.STDDecimals = -1;
			task.AsFoundTask.UUTDecimals = -1;
			task.AsFoundTask.DecodingClass = "";
            task.AsFoundTask.ExecuteDate = DateTime.Now;
			task.AsFoundTask.Humidity = float.MinValue;
			task.AsFoundTask.Temperature = float.MinValue;
            task.AsFoundTask.AtmosphericPressure = float.MinValue;
            task.AsFoundTask.AtmosphericPressureUnit = GlobalParam.AtmosphericPressureUnit;
			task.AsFoundTask.TemperatureUnit = GlobalParam.TemperatureUnit;
			task.AsFoundTask.LastUpdateUser = GlobalParam.CurrentLoginUser;
			task.AsFoundTask.CalibrationData = null;
            task.AsFoundTask.TaskProfile = profile;
            task.AsFoundTask.TaskReference = null;
			task.AsFoundTask.TaskStatus = CalibrationTaskStatus.Skipped;
			if(!taskDAO.Update(task.AsFoundTask)) {
				MessageBox.Show(CultureManager.Resources["Prompt_Savefail"], CultureManager.Resources["Infomation"], MessageBoxButtons.OK, MessageBoxIcon.Error);
				args.Cancel = true;
				task.AsFoundTask.TaskStatus = CalibrationTaskStatus.None;
				return;
			}
			else {
				InitCalibrationTask();
				args.Cancel = true;
			}
		}

        private void EnvironmentTextBox_Validating(object sender, CancelEventArgs e) {
			SelvenoTextBox txt = sender as SelvenoTextBox;
			txt.Text = txt.Text.Trim();
			if(! txt.Text.Equals("")) {
				try {
					double value = DataConverter.ToDouble(txt.Text);
				}
				catch {
					e.Cancel = true;
				}
			}
		}
		#endregion

		#region DetectReference Step
		/// <summary>
		/// Shows the waiting state, then hands the scan to a worker thread. The worker waits 200 ms
		/// and then queues the scan back onto the UI thread with BeginInvoke, so device access and
		/// grid updates run there. The worker only raises and clears isDectectingReference around
		/// that queuing.
		/// </summary>
		private void DectectReference() {
			// reset UI
			lblDetectInfo1.Text = CultureManager.Resources["CalibrationWizard_Detecting_DetectWaitPrompt"];
			lblDetectInfo1.Visible = true;
			lblDetectInfo2.Visible = false;
			gboxReferences.Visible = false;
            progressBar1.Visible = true;
			btnReDetect.Visible = false;

			Thread autoDectectThread = new Thread(new ThreadStart(() => {
				Thread.Sleep(200);
				Application.DoEvents();
				isDectectingReference = true;

				this.BeginInvoke((System.Threading.ThreadStart)delegate {
					dgvReferences.Rows.Clear();

					DeviceScanner scanner = new DeviceScanner();
					// The scan result is kept in ioCommList. An empty list shows the failure text
					// and leaves the grid empty.
					ioCommList = scanner.AutoScanReferences(AssetType.Transmitter);
					if(ioCommList.Count == 0)
					{
						lblDetectInfo1.Text = CultureManager.Resources["CalibrationWizard_Detecting_DetectFailed"];
						lblDetectInfo2.Text = CultureManager.Resources["CalibrationWizard_Detecting_DetectFailedDesc"];
						lblDetectInfo2.Visible = true;
					}
					else {
						// Each device is opened only to read its type, serial number and range,
						// then disposed in finally whether or not a row was made. A device missing
						// any of the three values is left out.
						foreach(ITransmitterReference comm in ioCommList) {
							MachineBase mac = comm as MachineBase;
							try {
								mac.Open();
								string deviceType = comm.ReadDeviceType();
								string deviceID = comm.ReadDeviceID();
								referenceRange = comm.ReadRange();

								if(string.IsNullOrEmpty(deviceType)
									|| string.IsNullOrEmpty(deviceID)
									|| referenceRange.IsEmpty())
									continue;

								// Cells are added in the grid's column order: status image, type,
								// serial number, range, link. EditReference and the Next handler
								// read them by indexes 1 to 4, so this order must stay in step
								// with the designer columns.
								DataGridViewRow row = new DataGridViewRow();
								row.Height = 36;

								System.Drawing.Image img = Properties.Resources.question1;
								ReferenceDAO dao = new ReferenceDAO();
								Reference r = dao.GetReferenceBySN(deviceID);
								string btnText = CultureManager.Resources["Add"];
								// A serial number found in the database gives the row a tick
								// image, the Edit link and the Reference in row.Tag. Otherwise the
								// row gets a question mark, the Add link and no Tag, and the Next
								// handler refuses such a row.
								if(r != null) {
									img = Properties.Resources.apply;
									btnText = CultureManager.Resources["Edit"];
									row.Tag = r;
								}
								DataGridViewImageCell cell = new DataGridViewImageCell();
								cell.Value = img;
								row.Cells.Add(cell);
								DataGridViewTextBoxCell cell2 = new DataGridViewTextBoxCell();
								cell2.Value = deviceType;
								// The device object rides on the type cell so the Next handler can
								// take it from the selected row.
								cell2.Tag = comm;
								row.Cells.Add(cell2);
								DataGridViewTextBoxCell cell3 = new DataGridViewTextBoxCell();
								cell3.Value = deviceID;
								row.Cells.Add(cell3);
								DataGridViewTextBoxCell cell4 = new DataGridViewTextBoxCell();
								cell4.Value = referenceRange;
								row.Cells.Add(cell4);
								DataGridViewLinkCell linkCell = new DataGridViewLinkCell();
								linkCell.Value = btnText;
								// All three link colours are blue so the link looks the same after
								// it has been clicked.
								linkCell.LinkColor = linkCell.VisitedLinkColor = linkCell.ActiveLinkColor = Color.Blue;
								row.Cells.Add(linkCell);

								dgvReferences.Rows.Add(row);
							}
							finally {
								if(mac != null)
									mac.Dispose();
							}
						}
						// Every device can be skipped even when the scan found some, so success is
						// judged by the rows shown, not by the scan count.
						if(dgvReferences.Rows.Count > 0) {
							gboxReferences.Visible = true;
							lblDetectInfo1.Text = CultureManager.Resources["CalibrationWizard_FoundReferences"];
						}
						else {
							lblDetectInfo1.Text = CultureManager.Resources["CalibrationWizard_Detecting_DetectFailed"];
							lblDetectInfo2.Text = CultureManager.Resources["CalibrationWizard_Detecting_DetectFailedDesc"];
							lblDetectInfo2.Visible = true;
						}
					}
					// Re-Detect is offered after both outcomes so the user can scan again after
					// fixing cables.
					btnReDetect.Visible = true;
                    progressBar1.Visible = false;
				});

                isDectectingReference = false;
            }));

			autoDectectThread.Start();
		}

		/// <summary>
		/// Opens the reference editor for one row, using the serial number, type and range read
		/// from its cells. After the dialog closes, whatever it returned, every row's serial number
		/// is looked up again and its image, link text and Tag are refreshed. A reference that was
		/// just added or removed therefore changes which rows can be chosen.
		/// </summary>
		private void EditReference(int rowIndex) {
			Reference r = dgvReferences.Rows[rowIndex].Tag as Reference;
			string type = dgvReferences[1, rowIndex].Value.ToString();
			string sn = dgvReferences[2, rowIndex].Value.ToString();
			PressureRange range = (PressureRange)dgvReferences[3, rowIndex].Value;
			Management.ReferencesForm frm = new TalneRo.InsideModule.Management.ReferencesForm(r, sn, type, range);
			frm.ShowDialog();

			ReferenceDAO dao = new ReferenceDAO();
			for(int i = 0; i < dgvReferences.RowCount; i++) {
				System.Drawing.Image img = Properties.Resources.question1;
				string snTemp = dgvReferences[2, i].Value.ToString();
				string btnText = CultureManager.Resources["Add"];
				r = dao.GetReferenceBySN(snTemp);
				if(r != null) {
					img = Properties.Resources.apply;
					btnText = CultureManager.Resources["Edit"];
				}
				dgvReferences[0, i].Value = img;
				dgvReferences[4, i].Value = btnText;
				dgvReferences.Rows[i].Tag = r;
			}
		}

		private void btnReDetect_Click(object sender, EventArgs e) {
			DectectReference();
		}

		/// <summary>
		/// A double-click on the header gives row index -1 and is ignored.
		/// </summary>
		private void dgvReferences_CellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e) {
			if(e.RowIndex < 0)
				return;
			EditReference(e.RowIndex);
		}
		private void dgvReferences_CellContentClick(object sender, DataGridViewCellEventArgs e) {
			// Column 4 is the Add/Edit link column.
			if(e.ColumnIndex == 4 && e.RowIndex >= 0) {
				EditReference(e.RowIndex);
			}
		}
		#endregion

		#region  Execute Step


		/// <summary>
		/// Prepares the execute step and starts polling. It relies on reference, ioReference,
		/// referenceRange and profile, which the earlier steps set.
		/// </summary>
		private void StartCalibration() {
			#region 初始化UI
			calibrationCycleIndex = -1;
			calibrationPointIndex = -1;
			lblReferenceSN.Text = reference.SerialNumber;
			lblGaugeNo.Text = task.Asset.AssetNo;
			lblGaugeRange.Text = string.Format("({0}~{1}){2}", task.Asset.Model.PressureMin, task.Asset.Model.PressureMax, task.Asset.Model.PressureUnit.FullName);
			lblOutputSignal.Text = string.Format("({0}~{1}){2}", model.XmitOutputLow, model.XmitOutputHigh, model.XmitOutputUnit.Name);
            // The device is told to report pressure in the asset's unit. The polling loop still
            // converts each reading from the unit that reading carries.
            ioReference.SetPressureUnit(task.Asset.Model.PressureUnit.SimpliedName);
            // Reference decimals come from the reference range in the asset's unit. Output
            // decimals are one more than DataConverter.GetDataDigits returns for the model
            // resolution, so a result of 2 gives 3.
            _STDDecimals = PressureCalculator.GetRoundDecimals(referenceRange, task.Asset.Model.PressureUnit.SimpliedName);
            _UUTDecimals = DataConverter.GetDataDigits(task.Asset.Model.Resolution) + 1;
			#endregion

			#region 创建Profile
			// Each inner list is one cycle of set points, in profile order.
			List<List<double>> setDataPoints = profile.GetSetPoints(false);
            calibrationData = new TransmitterCalibrationData(model.PressureMin, model.PressureMax, model.AccuracyType, model.Accuracy, model.AccuracyGradeASME, model.SegmentAccuracys, model.Resolution,
                                            model.XmitOutputLow, model.XmitOutputHigh, model.XmitOutputUnit, model.TransferFunction);
			calibrationData.CreateSetPoints(setDataPoints);

			// With more than one cycle, Next Cycle is shown but stays disabled until NextPoint
			// finds the current cycle complete.
			if(setDataPoints.Count > 1) {
				btnNextCycle.Visible = true;
				btnNextCycle.Enabled = false;
			}
			else {
				btnNextCycle.Visible = false;
			}
			#endregion

			// NextCycle runs with cycle index -1, so it loads cycle 0 without the completeness
			// check. For a fresh cycle it then calls NextPoint, which moves to point 0.
			NextCycle();

			// Polling starts only after the grid and the indexes are in place, because the worker
			// reads calibrationData.
			RunReferenceThread();
		}

		/// <summary>
		/// Starts a thread that reads the reference about every 200 ms until the running flag is
		/// cleared, then sets the stopped flag. UI changes go through Invoke, which waits for the
		/// UI thread, so StopReferenceThread must keep pumping messages while it waits.
		/// </summary>
		private void RunReferenceThread() {
			_ReferenceThreadRunningFlag = true;
			_ReferenceThreadStoppedFlag = false;
			referenceThread = new Thread(new ThreadStart(() => {
				System.Threading.ThreadStart clearAction = null;
				while(true) {
					System.Threading.ThreadStart action = null;

					if(!_ReferenceThreadRunningFlag) {
						break;
					}
					Thread.Sleep(200);

					// Pressure is always read, and the output is read as current or voltage
					// according to the model's measure type. For any other type the output stays
					// NaN and the reading still counts as valid.
					MeasureData data = ioReference.GetMeasureData();
					bool isResultValid = true;
					double realPressure = double.NaN;
					if(!DataConverter.ICStringToDouble(data.P_Value, out realPressure))
					{
						isResultValid = false;
					}
					double output = double.NaN;
					if(model.XmitOutputUnit.MeasureType == MeasureType.I)
					{
						if(!DataConverter.ICStringToDouble(data.I_Value, out output))
						{
							isResultValid = false;
						}
					}
					else if(model.XmitOutputUnit.MeasureType == MeasureType.V)
					{
						if(!DataConverter.ICStringToDouble(data.V_Value, out output))
						{
							isResultValid = false;
						}
					}



					// On a bad reading all three boxes show N/A and their Tags are emptied, so
					// NextPoint cannot take an old pressure. The error icon is set only when none
					// is showing yet.
					if(! isResultValid) {//if error
						string error = errorProvider2.GetError(gboxExecuteReference);
						this.Invoke((System.Threading.ThreadStart)delegate {
							txtTransmitterValue.Text = txtReferenceValue.Text = txtReferencePressure.Text = "N/A";
							txtTransmitterValue.Tag = txtReferenceValue.Tag = txtReferencePressure.Tag = "";

                            if (error.Length == 0)
                            {
                                errorProvider2.SetError(gboxExecuteReference, CultureManager.Resources["Valid_Calibration_ReferenceError"]);
                            }
						});
					}
					else {

						string error = errorProvider2.GetError(gboxExecuteReference);
						if(error.Length > 0) {
							// The clearing delegate is created once and reused on later passes.
							if(clearAction == null) clearAction = () => { errorProvider2.Clear(); };
							this.Invoke(clearAction);
						}

						//从pressure unit换算至std unit.
						realPressure = PressureCalculator.TransferUnit(realPressure, data.P_Unit, model.PressureUnit.FullName);
						//精度舍入
                        realPressure = DataConverter.RoundDouble(realPressure, _STDDecimals);

						
						// By this point the pressure has been converted from the reading's unit to
						// the model's unit and rounded to the reference decimals. Boxes in manual
						// mode are left to the user. The pressure Tag holds the double that
						// NextPoint parses, and the expected-output box shows PressureToEMF of
						// that pressure.
						if(!chkReferenceManualInput.Checked || !chkXmitManualInput.Checked) {
							if(action == null)
								action = new System.Threading.ThreadStart(() => {
									if(!chkReferenceManualInput.Checked) {
										txtReferencePressure.Text = DataConverter.Round(realPressure, _STDDecimals);
										txtReferencePressure.Tag = realPressure;
										txtReferenceValue.Text = DataConverter.Round(calibrationData.PressureToEMF(realPressure), _UUTDecimals);
									}
									if(!chkXmitManualInput.Checked) {
										txtTransmitterValue.Text = DataConverter.Round(output, _UUTDecimals);
									}
								});
							this.Invoke(action);
						}
					}
				}
				_ReferenceThreadStoppedFlag = true;
			}));
			referenceThread.Start();
		}
		/// <summary>
		/// Polling thread, replaced on each call to RunReferenceThread.
		/// </summary>
		Thread referenceThread = null;
		/// <summary>
		/// Devices from the last scan. Grid rows point to these same objects through the Tag of
		/// their type cell.
		/// </summary>
		private List<IReference> ioCommList = null;
		/// <summary>
		/// Device chosen on the detection step. The polling thread reads it, and
		/// StopReferenceThread disposes it when it reports being online.
		/// </summary>
		ITransmitterReference ioReference = null;


		/// <summary>
		/// Asks the poller to stop and waits in steps of 100 ms. Application.DoEvents lets a
		/// pending Invoke from the worker run; without it, this wait and the worker's Invoke would
		/// block each other. The chosen device is then disposed if it is online.
		/// </summary>
		private void StopReferenceThread() {
			_ReferenceThreadRunningFlag = false;
			while(! _ReferenceThreadStoppedFlag) {
				Thread.Sleep(100);
				Application.DoEvents();
			}
			if(ioReference != null) {
				MachineBase mac = ioReference as MachineBase;
				if(mac.Online) {
					mac.Dispose();
				}
			}
		}

		#region Cycle & Point Operation

		/// <summary>
		/// Position within calibrationData. -1 means before the first cycle or point. A point index
		/// equal to the cycle's point count means the cycle is finished and no row is current.
		/// </summary>
		int calibrationCycleIndex = -1;
		int calibrationPointIndex = -1;

		/// <summary>
		/// Saves the values shown for the current point, then moves to the next point. Saving
		/// happens only when the index is 0 or more. A value that does not parse returns early and
		/// leaves the index unchanged, so the user stays on that point.
		/// </summary>
		private void NextPoint() {
			errorProvider1.Clear();

			if(calibrationPointIndex >= 0) {
                TransmitterSetPointData data = (calibrationData.GetSetPointData(calibrationCycleIndex, calibrationPointIndex)) as TransmitterSetPointData;

				double value = double.NaN;
				//save input.
				if(chkReferenceManualInput.Checked) {
					// In manual mode the typed text becomes the Tag. Otherwise the Tag is the
					// double the poller stored, or empty after a bad reading.
					txtReferencePressure.Tag = txtReferencePressure.Text;
				}
				if(txtReferencePressure.Tag != null && double.TryParse(txtReferencePressure.Tag.ToString(), out value)) {
					data.STDPressureValue = value;
				}
				else {
					// An empty Tag left by a bad automatic reading returns without an error icon;
					// only manual entry gets one.
					if(chkReferenceManualInput.Checked) errorProvider1.SetError(txtReferencePressure, CultureManager.Resources["Valid_NumType_Error"]);
					return;
				}

				value = 0;
				// The transmitter value is parsed from the text, so N/A fails and blocks the move.
				if(double.TryParse(txtTransmitterValue.Text, out value)) {
					data.UUTEMF = value;
				}
				else {
					errorProvider1.SetError(txtTransmitterValue, CultureManager.Resources["Valid_NumType_Error"]);
					if(chkXmitManualInput.Checked) txtTransmitterValue.Focus();
					return;
				}

				//save result
				SetDataGridViewRow(dgvCalibrationData.Rows[calibrationPointIndex], data);
			}

			calibrationPointIndex++;

			wizardControl1.NextButtonEnabled = false;
			wizardControl1.CancelButtonEnabled = true;
			btnBackPoint.Enabled = (calibrationPointIndex > 0);
			btnNextCycle.Enabled = false;
			// Passing the last point: with 5 points the index becomes 5, no grid row is current,
			// and point navigation and the manual toggles are locked.
			if(calibrationPointIndex >= calibrationData[calibrationCycleIndex].Count) {
				//当前不是最后1个有效cycle，才能进行next cycle.
				if(VerifyCurrentCycleData() && (calibrationCycleIndex + 1) < calibrationData.Cycles) {
					btnNextCycle.Enabled = true;
					btnNextCycle.Focus();
				}
				else
					wizardControl1.Focus();

				txtTransmitterValue.Text = "N/A";
				btnNextPoint.Enabled = false;
                chkXmitManualInput.Enabled = chkReferenceManualInput.Enabled = false;
				// Only after the final cycle is the wizard's Next button enabled and Cancel
				// disabled. The target box then shows VENT.
				if((calibrationCycleIndex + 1) == calibrationData.Cycles) {
					txtSV.Text = "VENT";
					wizardControl1.NextButtonEnabled = true;
					wizardControl1.CancelButtonEnabled = false;
				}
			}
			else {
				btnNextPoint.Enabled = true;

                TransmitterSetPointData data = (calibrationData.GetSetPointData(calibrationCycleIndex, calibrationPointIndex)) as TransmitterSetPointData;
                txtSV.Text = DataConverter.ToString(data.SetPoint);
                
                // Manual modes are pre-filled: the reference pressure with the set point, and the
                // output boxes with the expected output for that set point.
                if (chkReferenceManualInput.Checked) {
					txtReferencePressure.Text = txtSV.Text;
					txtReferencePressure.Tag = txtSV.Text;
					txtReferenceValue.Text = DataConverter.Round(calibrationData.PressureToEMF(data.SetPoint), _UUTDecimals);
				}
				else {
					txtReferencePressure.Text = "N/A";
					txtReferencePressure.Tag = "";
				}
                if (chkXmitManualInput.Checked)
                {
					txtTransmitterValue.Text = DataConverter.Round(calibrationData.PressureToEMF(data.SetPoint), _UUTDecimals);
                }
                else
                {
                    txtTransmitterValue.Text = "N/A";
                }
				//定位当前行位置
				for(int i = 0; i < dgvCalibrationData.Rows.Count; i++) {
					// Selects only the current row and scrolls so that it stays in view. From row
					// 13 on, the first row shown is the index minus 13, so point 20 shows rows
					// from 7.
					dgvCalibrationData.Rows[i].Selected = (i == calibrationPointIndex);
					if(i == calibrationPointIndex) {
						if(i >= 13) dgvCalibrationData.FirstDisplayedScrollingRowIndex = i - 13;
						else dgvCalibrationData.FirstDisplayedScrollingRowIndex = 0;
					}
				}
			}
		}

		/// <summary>
		/// Steps back one point and clears that point's saved values to NaN so it must be measured
		/// again, which blanks its grid row. Cycle changes and the wizard's Next button stay locked
		/// until the points are redone.
		/// </summary>
		private void BackPoint() {
			calibrationPointIndex--;

			wizardControl1.CancelButtonEnabled = true;
			wizardControl1.NextButtonEnabled = false;
			btnNextCycle.Enabled = false;
            chkXmitManualInput.Enabled = chkReferenceManualInput.Enabled = true;
			// From the finished state the index drops to the last point, so Next Point is enabled
			// again.
			btnNextPoint.Enabled = !(calibrationPointIndex >= calibrationData[calibrationCycleIndex].Count);
			btnBackPoint.Enabled = (calibrationPointIndex > 0);

			if(calibrationPointIndex >= 0) {
				//do rollback
                TransmitterSetPointData data = (calibrationData.GetSetPointData(calibrationCycleIndex, calibrationPointIndex)) as TransmitterSetPointData;
				data.STDPressureValue = data.UUTEMF = double.NaN;

                txtSV.Text = DataConverter.ToString(data.SetPoint);
				// Only the manual reference boxes are refilled. In automatic mode the poller
				// overwrites them on its next pass.
				if(chkReferenceManualInput.Checked) {
					txtReferencePressure.Text = txtSV.Text;
					txtReferencePressure.Tag = txtSV.Text;
					txtReferenceValue.Text = DataConverter.Round(calibrationData.PressureToEMF(data.SetPoint), _UUTDecimals);
				}

                if (!chkXmitManualInput.Checked)
                {
                    txtTransmitterValue.Text = "N/A";
                }
                else
                {
                    txtTransmitterValue.Text = DataConverter.Round(calibrationData.PressureToEMF(data.SetPoint), _UUTDecimals);
                }
				//do synchronization
				SetDataGridViewRow(dgvCalibrationData.Rows[calibrationPointIndex], data);
			}
			//定位当前行位置
			for(int i = 0; i < dgvCalibrationData.Rows.Count; i++) {
				dgvCalibrationData.Rows[i].Selected = (i == calibrationPointIndex);
				if(i == calibrationPointIndex) {
					if(i >= 13) dgvCalibrationData.FirstDisplayedScrollingRowIndex = i - 13;
					else dgvCalibrationData.FirstDisplayedScrollingRowIndex = 0;
				}
			}
		}

		/// <summary>
		/// Moves to the next cycle only when every point of the current one is valid; the first
		/// call, with index -1, skips that check. A cycle that is already complete opens in the
		/// finished state with navigation locked. Otherwise the point index is set to -1 and
		/// NextPoint places the user on point 0.
		/// </summary>
		private void NextCycle() {
			if(calibrationCycleIndex >= 0 && ! VerifyCurrentCycleData()) {
				MessageBox.Show(CultureManager.Resources["Calibration_DoesnotChangeCycle"], CultureManager.Resources["Infomation"], MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			else {
				//当前Cycle完成传入数据校验
				calibrationCycleIndex++;

				bool checkCurrentCycleToo = VerifyCurrentCycleData();
				if(calibrationCycleIndex >= 0 && checkCurrentCycleToo) {
					calibrationPointIndex = calibrationData[calibrationCycleIndex].Count;
                    btnBackPoint.Enabled = btnNextPoint.Enabled = chkXmitManualInput.Enabled = chkReferenceManualInput.Enabled = false;
				}
				else {
					calibrationPointIndex = -1;
					btnBackPoint.Enabled = false;
                    btnNextPoint.Enabled = chkXmitManualInput.Enabled = chkReferenceManualInput.Enabled = true;
				}
				//fill data
				dgvCalibrationData.Rows.Clear();
                List<SetPointData> setPoints = calibrationData[calibrationCycleIndex] as List<SetPointData>;
				// Rows alternate between the two global background colours by position.
				int style = 0;
                foreach (TransmitterSetPointData data in setPoints)
				{
					DataGridViewRow row = new DataGridViewRow();
					if(style % 2 == 0) {
                        row.DefaultCellStyle.BackColor = GlobalParam.ItemBackColor;
					}
					else {
                        row.DefaultCellStyle.BackColor = GlobalParam.AlternativeItemBackColor;
					}
					style++;
					row.Height = 20;
					SetDataGridViewRow(row, data);
					dgvCalibrationData.Rows.Add(row);
				}

				//move cursor to next invalid point
				if (!checkCurrentCycleToo) NextPoint();

				// Shows a 1-based position, for example 2/3 for cycle index 1 of three cycles.
				lblCycleInfo.Text = string.Format("{0} {1}/{2}", CultureManager.Resources["Calibration_CycleInfo"], calibrationCycleIndex + 1, calibrationData.Cycles);
			}
		}

		/// <summary>
		/// Works like NextCycle but goes back one cycle; it is reached through
		/// btnPreviousCycle_Click. Rows are filled without alternating colours, and Next Cycle is
		/// enabled whenever a later cycle exists.
		/// </summary>
		private void BackCycle() {
			if(calibrationCycleIndex >= 0 && ! VerifyCurrentCycleData()) {
				MessageBox.Show(CultureManager.Resources["Calibration_DoesnotChangeCycle"], CultureManager.Resources["Infomation"], MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			else {
				//cycle index render
				calibrationCycleIndex--;
				btnNextCycle.Enabled = (calibrationCycleIndex + 1) < calibrationData.Cycles;
				//points navigator
				bool checkCurrentCycleToo = false;
				if(calibrationCycleIndex >= 0 && VerifyCurrentCycleData()) {
					checkCurrentCycleToo = true;
					calibrationPointIndex = calibrationData[calibrationCycleIndex].Count;
				}
				else {
					calibrationPointIndex = -1;
				}
				btnBackPoint.Enabled = false;
				btnNextPoint.Enabled = false;

				//fill data
				dgvCalibrationData.Rows.Clear();
                List<SetPointData> setPoints = calibrationData[calibrationCycleIndex] as List<SetPointData>;

				foreach(TransmitterSetPointData data in setPoints) {
					DataGridViewRow row = new DataGridViewRow();
					row.Height = 20;

					SetDataGridViewRow(row, data);
					dgvCalibrationData.Rows.Add(row);
				}

				//move cursor to next invalid point
				if(!checkCurrentCycleToo) NextPoint();

				lblCycleInfo.Text = string.Format("{0} {1}/{2}", CultureManager.Resources["Calibration_CycleInfo"], calibrationCycleIndex + 1, calibrationData.Cycles);
			}
		}
		/// <summary>
		/// True only when every point of the current cycle reports IsValidData. A cycle with no
		/// points counts as complete.
		/// </summary>
		private bool VerifyCurrentCycleData() {
            List<SetPointData> setPoints = calibrationData[calibrationCycleIndex] as List<SetPointData>;

			foreach(TransmitterSetPointData data in setPoints) {
				if(!data.IsValidData) {
					return false;
				}
			}
			return true;
		}


		/// <summary>
		/// Writes one point into a grid row. A row already in the grid has its cells updated by
		/// column name. A row not yet added gets new cells appended in column order, so it must
		/// arrive with no cells. Until the point is valid, every value except the set point is
		/// blank and the pass/fail image is the empty one.
		/// </summary>
		private void SetDataGridViewRow(DataGridViewRow row, TransmitterSetPointData data) {
			row.Tag = data;
			
			DataGridViewColumn[] cols = {
										colSV, 
										colReferencePressure, 
										colCalculated, 
										colUUTValue, 
										colTolerance, 
										colDeviation, 
										colError,
										colPassed,
										};
			// The error percentage uses its own decimal count from the system settings; the other
			// output columns use the output decimals.
			object[] vals = {
							DataConverter.ToString(data.SetPoint), 
							(! data.IsValidData) ? "" : DataConverter.Round(data.STDPressureValue, _STDDecimals), 
							(! data.IsValidData) ? "" : DataConverter.Round(data.TheoreticEMF, _UUTDecimals), 
							(! data.IsValidData) ? "" : DataConverter.Round(data.UUTEMF, _UUTDecimals), 
							(! data.IsValidData) ? "" : DataConverter.Round(data.Tolerance, _UUTDecimals),
							(! data.IsValidData) ? "" : DataConverter.Round(data.Deviation, _UUTDecimals), 
							(! data.IsValidData) ? "" : DataConverter.Round(data.Error, SystemSetDAO.Instance.CalErrorPercentDigits), 
							(! data.IsValidData) ? Properties.Resources.NULL : ((data.Passed) ? Properties.Resources.apply16 : Properties.Resources.delete16)
							};

			for(int i = 0; i < cols.Length; i++) {
                DataGridViewCell cell = null;  
				if(dgvCalibrationData.Rows.Contains(row))
				{
					cell = row.Cells[cols[i].Name];
				}
				else
				{
					if(cols[i] is DataGridViewTextBoxColumn)
					{
						cell = new DataGridViewTextBoxCell();
					}
					else if(cols[i] is DataGridViewImageColumn)
					{
						cell = new DataGridViewImageCell();
					}
				}
				cell.Value = vals[i];
				if(!dgvCalibrationData.Rows.Contains(row))
					row.Cells.Add(cell);
			}
		}

		#endregion

		#endregion

		#region Execute Step
		private void btnNextPoint_Click(object sender, EventArgs e) {
			NextPoint();
		}

		private void btnBackPoint_Click(object sender, EventArgs e) {
			BackPoint();
		}

		private void btnPreviousCycle_Click(object sender, EventArgs e) {
			BackCycle();
		}

		private void btnNextCycle_Click(object sender, EventArgs e) {
			NextCycle();
		}

		/// <summary>
		/// Manual mode only enables typing; the values are taken when Next Point is pressed.
		/// </summary>
		private void chkReferenceManualInput_CheckedChanged(object sender, EventArgs e) {
			txtReferencePressure.Enabled = chkReferenceManualInput.Checked;
		}

		private void chkXmitManualInput_CheckedChanged(object sender, EventArgs e) {
			txtTransmitterValue.Enabled = chkXmitManualInput.Checked;
		}
		#endregion


		/// <summary>
		/// Confirmation is skipped only while detection is running on the detection step, and a No
		/// answer keeps the wizard open. The poller is stopped before setting DialogResult closes
		/// the form.
		/// </summary>
		private void wizardControl1_CancelButtonClick(object sender, EventArgs e) {
			WizardStep currStep = wizardControl1.WizardSteps[wizardControl1.CurrentStepIndex];
			bool isConfirmRequired = false;
			#region 确认退出
			switch(currStep.Name) {
				case "StepConfig":
					isConfirmRequired = true;
					break;
				case "StepDetectingReference":
					if(! isDectectingReference)
						isConfirmRequired = true;
					break;
				case "StepCalibration":
					isConfirmRequired = true;
					break;
			}
			#endregion

			if(isConfirmRequired && MyMessageBox.ShowInfo(CultureManager.Resources["CalibrationWizard_CancelPrompt"]) == DialogResult.No)
				return;
			StopReferenceThread();

			DialogResult = DialogResult.Cancel;
		}

		/// <summary>
		/// Stops the poller first so no reading changes the data while it is being stored. Results
		/// go to the subtask of the current pass, with Passed or NoPassed taken from
		/// calibrationData.IsPass. If the save fails the form stays open. If it succeeds, the
		/// rounded environment values are saved as defaults that InitCalibrationTask reads on the
		/// next run.
		/// </summary>
		private void wizardControl1_FinishButtonClick(object sender, EventArgs e) {
			try {
				Cursor = Cursors.WaitCursor;
				
				StopReferenceThread();

                #region 保存复位数据
                CalibrationSubTask subTask = IsAsFoundCal ? task.AsFoundTask : task.AsLeftTask;

                subTask.TaskProfile = profile;
                subTask.TaskReference = reference;
                subTask.CalibrationData = calibrationData as CalibrationData;
                subTask.STDDecimals = _STDDecimals;
                subTask.UUTDecimals = _UUTDecimals;
                subTask.Temperature = (float)nudTemperature.Value;
                subTask.TemperatureUnit = lblTemperatureUnit.Text;
                subTask.Humidity = (float)nudHumidity.Value;
                subTask.AtmosphericPressure = (float)nudAtmospheric.Value;
                subTask.AtmosphericPressureUnit = lblAtmosphericPressureUnit.Text;
                subTask.LastUpdateUser = GlobalParam.CurrentLoginUser;
                subTask.ExecuteDate = DateTime.Now;
                subTask.TaskStatus = calibrationData.IsPass()
                    ? CalibrationTaskStatus.Passed
                    : CalibrationTaskStatus.NoPassed;
                #endregion

                #region 持久化结果
                TaskDAO taskDAO = new TaskDAO();
                bool isSucceed = taskDAO.Update(subTask);
				if(! isSucceed){
					MessageBox.Show("Save Failed.");
					return;
				}
                #endregion

                #region 持久化系统设置
                SystemSetDAO.Instance["Temperature"] = DataConverter.Round(nudTemperature.Value, 2);
                SystemSetDAO.Instance["Humidity"] = DataConverter.Round(nudHumidity.Value, 2);
                SystemSetDAO.Instance["AtmosphericPressure"] = DataConverter.Round(nudAtmospheric.Value, 3);
				SystemSetDAO.Instance.Save();
				#endregion

				DialogResult = DialogResult.OK;
			}
			finally {
				Cursor = Cursors.Arrow;
			}
		}

        /// <summary>
        /// Handles forward moves. On the config step it either starts detection or, for a skip,
        /// saves the skipped as-found pass and stays on the step. On the detection step it needs a
        /// finished scan, a selected row and a registered reference; it then sets the device's
        /// measure type and starts calibration.
        /// </summary>
        private void wizardControl1_NextButtonClick(WizardControl sender, WizardNextButtonClickEventArgs args)
        {
            WizardStep currStep = sender.WizardSteps[sender.CurrentStepIndex];
            switch (currStep.Name)
            {
                case "StepConfig":
                    if (IsAsFoundCal)
                    {
                        if (rbtnExecuteAsFound.Checked)
                        {
                            // The step index is set to the value GetWizardStepIndex returns for
                            // the target, and detection starts only after the step has changed.
                            sender.CurrentStepIndex = GetWizardStepIndex(sender, StepDetectingReference);
                            DectectReference();
                        }
                        else
                        {
                            if (MyMessageBox.ShowInfo(CultureManager.Resources["CalibrationWizard_SkipAsFoundPrompt"]) == DialogResult.No)
                            {
                                args.Cancel = true;
                                return;
                            }
                            SkipAsFound(args);
                        }
                    }
                    else
                    {
                        sender.CurrentStepIndex = GetWizardStepIndex(sender, StepDetectingReference);
                        DectectReference();
                    }
                    break;

                case "StepDetectingReference":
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
                        }
                        else if (dgvReferences.SelectedRows.Count == 0)
                        {
                            MessageBox.Show(CultureManager.Resources["Calibration_SelectReferencePrompt"], CultureManager.Resources["Infomation"], MessageBoxButtons.OK, MessageBoxIcon.Information);
                            args.Cancel = true;
                        }
                        else
                        {
                            reference = dgvReferences.SelectedRows[0].Tag as Reference;
                            if (reference == null)
                            {
                                MessageBox.Show(CultureManager.Resources["Calibration_AddReferencePrompt"], CultureManager.Resources["Infomation"], MessageBoxButtons.OK, MessageBoxIcon.Information);
                                args.Cancel = true;
                            }
                            else {
                                // The selected row's device type cell carries the device that
                                // the row was built from.
                                ioReference = dgvReferences.SelectedRows[0].Cells[1].Tag as ITransmitterReference;
                                referenceRange = (PressureRange)dgvReferences.SelectedRows[0].Cells[3].Value;
                                // A model output unit with no measure type or no unit cancels
                                // without a message, because the device cannot be told what to
                                // measure.
                                if(model.XmitOutputUnit.MeasureType == MeasureType.None || model.XmitOutputUnit.Value == MeasureTypeUnit.None)
                                {
                                    args.Cancel = true;
                                    return;
                                }
                                bool result = ioReference.SetMeasureType(model.XmitOutputUnit.MeasureType, model.XmitOutputUnit.Value);
                                if (!result) {
                                    MessageBox.Show(CultureManager.Resources["Calibration_SetMeasureTypeErrorPrompt"], CultureManager.Resources["Infomation"], MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    args.Cancel = true;
                                }
                                else {
                                    sender.CurrentStepIndex = GetWizardStepIndex(sender, StepCalibration);

                                    wizardControl1.NextButtonEnabled = false;
                                    StartCalibration();
                                }
                            }
                        }
                    }
                    break;
            }
        }

        /// <summary>
        /// Back is blocked while detection runs, and always on the calibration step, so recorded
        /// points are not left by stepping back.
        /// </summary>
        private void wizardControl1_BackButtonClick(WizardControl sender, WizardClickEventArgs args)
        {
            WizardStep currStep = sender.WizardSteps[sender.CurrentStepIndex];
            switch (currStep.Name)
            {
                case "StepDetectingReference":
                    if (isDectectingReference)
                    {
                        MessageBox.Show(CultureManager.Resources["Calibration_WaitAutoDectectingFinish"], CultureManager.Resources["Infomation"], MessageBoxButtons.OK, MessageBoxIcon.Information);
                        args.Cancel = true;
                    }
                    break;

                case "StepCalibration":
                    args.Cancel = true;
                    break;
            }
        }

        /// <summary>
        /// Finds the step by Name and returns its position minus one. With the steps added as
        /// config, detection and calibration, StepDetectingReference gives 0 and StepCalibration
        /// gives 1. A name that is not found returns -1.
        /// </summary>
        public int GetWizardStepIndex(WizardControl wizardControl, WizardStep step)
        {
            for (int i = 0; i < wizardControl.WizardSteps.Count; i++)
            {
                if (wizardControl.WizardSteps[i].Name.Equals(step.Name))
                    return i - 1;
            }
            return -1;
        }

        #region Focus
        /// <summary>
        /// Shared by the manual-entry boxes: the box is highlighted while it has focus and turns
        /// white again on leave.
        /// </summary>
        private void TextBox_Enter(object sender, EventArgs e)
        {
            TextBox txt = sender as TextBox;
            txt.BackColor = Color.NavajoWhite;
        }

        private void TextBox_Leave(object sender, EventArgs e)
        {
            TextBox txt = sender as TextBox;
            txt.BackColor = Color.White;
        }
        #endregion

        /// <summary>
        /// In manual reference mode the expected output follows each edit of the pressure, and text
        /// that does not parse shows -----. Automatic updates also raise this event but are ignored
        /// here.
        /// </summary>
        private void txtReferencePressure_TextChanged(object sender, EventArgs e)
        {
            if (chkReferenceManualInput.Checked)
            {
                double value = 0;
                if (!double.TryParse(txtReferencePressure.Text, out value))
                {
                    txtReferenceValue.Text = "-----";
                    return;
                }
                txtReferenceValue.Text = DataConverter.Round(calibrationData.PressureToEMF(value), _UUTDecimals);

            }
        }
    }
}
