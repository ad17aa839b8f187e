using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TalneRo.BizModel;
using TalneRo.DataAccess;
using TalneRo.DataAccess.Biz;
using TalneRo.Culture;
using TalneRo.InsideModule.Management;
using TalneRo.Base;
using TalneRo.Controls;
using TalneRo.ExPanel;
using WizardBase;

namespace TalneRo.InsideModule.CalibrationV2
{
    /// <summary>
    /// Wizard with three steps (general information, references, environment). Row i of dgvResult
    /// and row i of dgvCert both stand for _TaskList[i]. The grids don't let users add or delete
    /// rows, so this index match holds for the whole life of the form.
    /// </summary>
    public class frmBuildBatchCertificate : Form
    {
        /// <summary>
        /// Set only by the single-task constructor. btnCalibrationData_Click reads it.
        /// </summary>
        private NewCalibrationTask _task = null;
        private List<NewCalibrationTask> _TaskList = null;
        private List<CertificateData> _CertList;
        private CertificateData cert = null;
        private List<Reference> referenceList = new List<Reference>();

        /// <summary>
        /// Becomes true once the reference dialog returns OK.
        /// </summary>
        private bool IsSelectedReference = false;
        private int referenceDecimalDigits = 0;
        
        /// <summary>
        /// Baselines for the exercise-count columns. Counts equal to them are treated as unchanged.
        /// </summary>
        private int originalExerTimesAsFound = 0;
        private int originalExerTimesAsLeft = 0;

        private System.ComponentModel.IContainer components = null;
        private WizardControl wizardControl1;
        private IntermediateStep intermediateStep1;
        private IntermediateStep stepGeneralInformation;
        private IntermediateStep stepReferences;
        private GlassButton btnSelectReferences;
        private ListView listView1;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private IntermediateStep stepEnvironment;
        private GroupBox grpAsLeftEnv;
        private Label lblAsLeftAtmosphericPressureUnit;
        private Label label2;
        private Label lblAsLeftTemperatureUnit;
        private SelvenoTextBox txtALAtomsphericPressure;
        private SelvenoTextBox txtALHumidity;
        private SelvenoTextBox txtALTemperature;
        private Label label26;
        private Label label27;
        private Label label28;
        private GroupBox grpAsFoundEnv;
        private Label lblAsFoundAtmosphericPressureUnit;
        private SelvenoTextBox txtAFAtomsphericPressure;
        private Label label7;
        private SelvenoTextBox txtAFHumidity;
        private Label lblAsFoundTemperatureUnit;
        private SelvenoTextBox txtAFTemperature;
        private Label label36;
        private Label label37;
        private Label label38;
        private ErrorProvider errorProvider1;
        private DataGridView dgvResult;
        private DataGridView dgvCert;
        private GroupBox gboxCertInfo;
        private GroupBox gboxResult;
        private DataGridViewCheckBoxColumn colIsBuildCert;
        private DataGridViewTextBoxColumn colCID;
        private DataGridViewTextBoxColumn colCUUTID;
        private DataGridViewTextBoxColumn colCUUTName;
        private DataGridViewTextBoxColumn colCertNo;
        private CalendarColumn colCalDate;
        private CalendarColumn colDueDate;
        private DataGridViewTextBoxColumn colID;
        private DataGridViewTextBoxColumn colUUTID;
        private DataGridViewTextBoxColumn colUUTName;
        private DataGridViewTextBoxColumn colAsFoundResult;
        private DataGridViewTextBoxColumn colAsLeftResult;
        private DataGridViewTextBoxColumn colAsFoundExerciseTimes;
        private DataGridViewTextBoxColumn colAsLeftExerciseTimes;
        private DataGridViewLinkColumn Column4;

        public List<CertificateData> CertList
        {
            get { return _CertList; }
        }

        public CertificateData Certificate
        {
            get { return cert; }
        }

        public frmBuildBatchCertificate(NewCalibrationTask task)
        {
            InitializeComponent();
            _task = task;
            _TaskList = new List<NewCalibrationTask>() { task };

            SetLangugage();
            InitCertificateInfo();
        }


        public frmBuildBatchCertificate(List<NewCalibrationTask> taskList)
        {
            InitializeComponent();
            _TaskList = taskList;
            SetLangugage();
            InitCertificateInfo();
        }


        private void SetLangugage()
        {
            // window text
            this.Text = CultureManager.Resources["frmBuildCertificatePromptTitle"];
            // wizard step title 
            this.stepGeneralInformation.Title = CultureManager.Resources["GeneralInformation"];
            wizardControl1.BackButtonText = CultureManager.Resources["BackButtonText"];
            wizardControl1.CancelButtonText = CultureManager.Resources["CancelButtonText"];
            wizardControl1.FinishButtonText = CultureManager.Resources["FinishButtonText"];
            wizardControl1.NextButtonText = CultureManager.Resources["NextButtonText"];

            this.stepReferences.Title = CultureManager.Resources["Reference"];
            this.btnSelectReferences.Text = CultureManager.Resources["BuildCertificateSelect"] + "    ";

            // environment
            stepEnvironment.Title = CultureManager.Resources["CalibrationEnvironment"];
            grpAsFoundEnv.Text = CultureManager.Resources["AsFoundEnvironment"];
            grpAsLeftEnv.Text = CultureManager.Resources["AsLeftEnvironment"];
            label38.Text = label28.Text = CultureManager.Resources["Calibration_Temperature"];
            label37.Text = label27.Text = CultureManager.Resources["Calibration_Humidity"];
            label36.Text = label26.Text = CultureManager.Resources["AtmosphericPressure"];

            // cert info
            dgvResult.Columns["colID"].HeaderText = dgvCert.Columns["colCID"].HeaderText = CultureManager.Resources["ID"];
            dgvResult.Columns["colUUTID"].HeaderText = dgvCert.Columns["colCUUTID"].HeaderText = CultureManager.Resources["AssetMgr_GeneralInfo_AssetNo"];
            dgvResult.Columns["colUUTName"].HeaderText = dgvCert.Columns["colCUUTName"].HeaderText = CultureManager.Resources["AssetMgr_GeneralInfo_AssetName"];
            dgvResult.Columns["colAsFoundResult"].HeaderText = CultureManager.Resources["AsFoundResult"];
            dgvResult.Columns["colAsLeftResult"].HeaderText = CultureManager.Resources["AsLeftResult"];
            dgvResult.Columns["colAsFoundExerciseTimes"].HeaderText = CultureManager.Resources["AsFoundExerciseTimes"];
            dgvResult.Columns["colAsLeftExerciseTimes"].HeaderText = CultureManager.Resources["AsLeftExerciseTimes"];


            dgvCert.Columns["colCertNo"].HeaderText = CultureManager.Resources["CertificateNo"];
            dgvCert.Columns["colCalDate"].HeaderText = CultureManager.Resources["Calibration_Date"];
            dgvCert.Columns["colDueDate"].HeaderText = CultureManager.Resources["AssetMgr_GeneralInfo_DueDate"];

            this.gboxResult.Text = CultureManager.Resources["CalibrationResult"];
            this.gboxCertInfo.Text = CultureManager.Resources["CertInformation"];
        }

        private void InitCertificateInfo()
        {
            List<NewCalibrationTask> taskList = new List<NewCalibrationTask>();
            if (_TaskList != null)
            {
                for (int i = 0; i < _TaskList.Count; i++)
                {
                    NewCalibrationTask task = _TaskList[i];
                    // Display numbering starts at 1. certNo uses i, so row k shows the counter
                    // plus k.
                    int no = i + 1;

                    // The due date comes from the calibration date plus the model's interval and
                    // interval type. The user can edit it in the grid.
                    DateTime dueDate = TaskDAO.ComputeDueDate(task.CalDate, task.Asset.Model.CalibrationInterval, task.Asset.Model.CalibrationIntervalType);
                    string assetNo = task.Asset.AssetNo;
                    string assetName = task.Asset.AssetName;
                    string calRst = GetCalibrationResult(task.AsFoundData.IsPass());
                    string calRst2 = GetCalibrationResult(task.AsLeftData.IsPass());
                    string certNo = GetCertNo(i);


                    this.dgvResult.Rows.Add(no, assetNo, assetName, calRst, calRst2, task.AsFoundData.myExerciseCount, task.AsLeftData.myExerciseCount, CultureManager.Resources["Data"]);
                    this.dgvCert.Rows.Add(true, no, assetNo, assetName, certNo, task.CalDate, dueDate);
                }
            }

            this.lblAsFoundTemperatureUnit.Text = this.lblAsLeftTemperatureUnit.Text = SystemSetDAO.Instance["TemperatureUnit"];
            this.lblAsFoundAtmosphericPressureUnit.Text = this.lblAsLeftAtmosphericPressureUnit.Text = SystemSetDAO.Instance["AtmosphericPressureUnit"];

            double value = 0d;
            // The system temperature is shown only when it parses as a number. An unparsable
            // setting leaves the box empty.
            if (double.TryParse(SystemSetDAO.Instance["Temperature"], out value))
                this.txtALTemperature.Text = value.ToString();
            this.txtALAtomsphericPressure.Text = SystemSetDAO.Instance["AtmosphericPressure"];

            // Reads defaults from the first task only; the whole batch shares one environment and
            // one reference set. References are merged by serial number, and the first occurrence
            // wins.
            if (_TaskList[0] != null && _TaskList[0].AsFoundData != null)
            {
                this.txtAFTemperature.Text = _TaskList[0].AsFoundData.Temperature.ToString();
                this.txtAFHumidity.Text = _TaskList[0].AsFoundData.Humidity.ToString();
                this.txtAFAtomsphericPressure.Text = _TaskList[0].AsFoundData.AtmosphericPressure.ToString();

                referenceDecimalDigits = _TaskList[0].AsFoundData.RefDecimals;
                if (_TaskList[0].AsFoundData.CalReferences != null)
                {
                    foreach (Reference reference in _TaskList[0].AsFoundData.CalReferences)
                    {
                        Reference refer = reference;
                        bool isFind = true;
                        for (int i = 0; i < referenceList.Count; i++)
                        {
                            if (referenceList[i].SerialNumber.Equals(refer.SerialNumber))
                            {
                                isFind = false;
                                break;
                            }
                        }
                        if (isFind)
                        {
                            referenceList.Add(refer);
                        }
                    }
                }
            }
            // Runs after the as-found block, so as-left values replace the system temperature
            // default filled in above. As-left RefDecimals also takes priority.
            if (_TaskList[0] != null && _TaskList[0].AsLeftData != null)
            {
                this.txtALTemperature.Text = _TaskList[0].AsLeftData.Temperature.ToString();
                this.txtALHumidity.Text = _TaskList[0].AsLeftData.Humidity.ToString();
                this.txtALAtomsphericPressure.Text = _TaskList[0].AsLeftData.AtmosphericPressure.ToString();

                referenceDecimalDigits = _TaskList[0].AsLeftData.RefDecimals;

                foreach (Reference reference in _TaskList[0].AsLeftData.CalReferences ?? new List<Reference>())
                {
                    Reference refer = reference;
                    bool isFind = true;
                    for (int i = 0; i < referenceList.Count; i++)
                    {
                        if (referenceList[i].SerialNumber.Equals(refer.SerialNumber))
                        {
                            isFind = false;
                            break;
                        }
                    }
                    if (isFind)
                    {
                        referenceList.Add(refer);
                    }
                }
            }

            ReferenceListViewer.Show(listView1, referenceList);
        }

        private void AddReferences()
        {
            int i = 1;
            listView1.Items.Clear();
            foreach (Reference reference in referenceList)
            {
                // The manufacturer shows blank when it is null or its ID is "Unknown". Each item's
                // Tag holds its Reference.
                ListViewItem lvi = listView1.Items.Add(new ListViewItem(new string[] { (i++).ToString(), 
																reference.Manufacturer==null? "": reference.Manufacturer.ManufacturerID != "Unknown" ? reference.Manufacturer.ManufacturerName : "", 
																reference.Model, 
																reference.SerialNumber,
																reference.CertificateSN,
                                                                reference.CalibrationDate.ToShortDateString(),
                                                                reference.Accuracy }));
                lvi.Tag = reference;
            }
        }

        private string GetCalibrationResult(bool isPass)
        {
            if (isPass)
                return CultureManager.Resources["CalSubTaskCertStatus_Passed"];
            else
                return CultureManager.Resources["CalSubTaskCertStatus_NoPassed"];
        }

        private string GetCertNo()
        {
            return GetCertNo(0);
        }

        /// <summary>
        /// Builds a number from the system settings as prefix + zero-padded number + suffix.
        /// Example: counter 42, length 7, prefix "C", empty suffix gives "C0000042"; increment 2
        /// gives "C0000044". PadLeft never shortens, so a number longer than certLength prints in
        /// full. When DistinguishAssetType is "1", "-" plus the batch's asset type is appended.
        /// </summary>
        private string GetCertNo(int increment)
        {
            int nextCertificateNo = 1;
            int certLength = 7;
            string certNo = "";
            string certPrefix = "";
            string certSuffix = "";
            bool useDistinguishAssetType = false;

            nextCertificateNo = int.Parse(SystemSetDAO.Instance["Cert-NextCertificateNo"]);
            certLength = int.Parse(SystemSetDAO.Instance["Cert-CertLength"]);
            certPrefix = SystemSetDAO.Instance["Cert-Prefix"];
            certSuffix = SystemSetDAO.Instance["Cert-Postfix"];
            useDistinguishAssetType = SystemSetDAO.Instance["DistinguishAssetType"].Equals("1");

            nextCertificateNo += increment;

            if (!useDistinguishAssetType)
                certNo = string.Format("{0}{1}{2}", certPrefix, nextCertificateNo.ToString().PadLeft(certLength, '0'), certSuffix);
            else
                certNo = string.Format("{0}{1}{2}-{3}", certPrefix, nextCertificateNo.ToString().PadLeft(certLength, '0'), certSuffix, _TaskList[0].Asset.AssetType.ToString());

            return certNo;
        }

        private void BuildCertificate()
        {
            CertificateDAO dao = new CertificateDAO();
            // The trial limit is checked again at Finish because certificates may have been saved
            // since the first step passed.
            if (SoftwareService.DeployVersion == DeployVersionEnum.Demo)
            {
                if (dao.GetCount() >=GlobalParam.Demo_Max_Certificate)
                {
                    MessageBox.Show(CultureManager.Resources["DemoLimitInfo"], "TalneRo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }

            _CertList = new List<CertificateData>();
            AssetDAO dao1 = new AssetDAO();

            bool IsOptionalCertNo = false;
            int exerTimes = 0;
            // exerTimes counts only the rows that are built. That keeps GetCertNo in step with the
            // numbering dgvCert_CellClick shows.
            for (int i = 0; i < _TaskList.Count; i++)
            {
                bool IsBuildCert = false;
                // Only a value that parses as false skips the row. A value that doesn't parse
                // leaves the row in the build.
                if (bool.TryParse(this.dgvCert.Rows[i].Cells["colIsBuildCert"].Value.ToString(), out IsBuildCert) && !IsBuildCert)
                    continue;
                NewCalibrationTask task = _TaskList[i];
                task.AsFoundData.Temperature = float.Parse(this.txtAFTemperature.Text);
                task.AsFoundData.TemperatureUnit = this.lblAsFoundTemperatureUnit.Text;
                task.AsFoundData.Humidity = float.Parse(this.txtAFHumidity.Text);
                task.AsFoundData.AtmosphericPressure = float.Parse(this.txtAFAtomsphericPressure.Text);
                task.AsFoundData.AtmosphericPressureUnit = this.lblAsFoundAtmosphericPressureUnit.Text;

                task.AsLeftData.Temperature = float.Parse(this.txtALTemperature.Text);
                task.AsLeftData.TemperatureUnit = this.lblAsLeftTemperatureUnit.Text;
                task.AsLeftData.Humidity = float.Parse(this.txtALHumidity.Text);
                task.AsLeftData.AtmosphericPressure = float.Parse(this.txtALAtomsphericPressure.Text);
                task.AsLeftData.AtmosphericPressureUnit = this.lblAsLeftAtmosphericPressureUnit.Text;

                // Reference decimals are written to the tasks only after the user confirms the
                // reference dialog. Otherwise each task keeps its own value.
                if (IsSelectedReference)
                {
                    task.AsFoundData.RefDecimals = referenceDecimalDigits;
                    task.AsLeftData.RefDecimals = referenceDecimalDigits;
                }

                cert = new CertificateData();
                cert.CertID = TalneRoGuid.NewGuid();
                cert.CertNo = DataConverter.ToString(this.dgvCert.Rows[i].Cells["colCertNo"].Value);
                cert.CalibrationDate = (DateTime)this.dgvCert.Rows[i].Cells["colCalDate"].Value;
                cert.ExpireDate = (DateTime)this.dgvCert.Rows[i].Cells["colDueDate"].Value;
                cert.Asset = task.AsLeftData.Asset;
                cert.Operator = GlobalParam.CurrentLoginUser;
                cert.CreateDate = DateTime.Now;
                cert.AsFoundData = task.AsFoundData;
                cert.AsLeftData = task.AsLeftData;
                // Every certificate in the batch gets the same reference list instance.
                cert.References = referenceList;

                // Compares the saved number with the one GetCertNo would give the k-th selected
                // row. Any difference, such as a hand-typed number, sets IsOptionalCertNo. The
                // shared counter is then left alone, so numbers the user chose don't move the
                // sequence.
                if (!GetCertNo(exerTimes++).Equals(cert.CertNo))
                    IsOptionalCertNo = true;
                _CertList.Add(cert);
            }
            if (dao.BuildCertificate(_CertList))
            {
                if (!IsOptionalCertNo)
                {
                    int nextNo = int.Parse(SystemSetDAO.Instance["Cert-NextCertificateNo"]);
                    // Moves the counter forward by the number of certificates just built. Example:
                    // counter 42 with 3 rows selected gives 45. This happens only after
                    // dao.BuildCertificate reports success.
                    SystemSetDAO.Instance["Cert-NextCertificateNo"] = (nextNo + exerTimes).ToString();
                    SystemSetDAO.Instance.Save();
                }

                for (int i = 0; i < _TaskList.Count; i++)
                {
                    NewCalibrationTask task = _TaskList[i];
                    // originalExerTimesAsFound and originalExerTimesAsLeft keep their starting
                    // value of zero in this form. So a task with any nonzero exercise count is
                    // written back here.
                    if (task.AsFoundData.myExerciseCount != originalExerTimesAsFound
                        || task.AsLeftData.myExerciseCount != originalExerTimesAsLeft)
                    {
                        NewTaskDAO taskDAO = new NewTaskDAO();
                        taskDAO.Update(task);
                        new AssetDAO().UpdateDueDate(cert.Asset.AssetID, cert.ExpireDate);
                    }
                }
                // Setting DialogResult closes the modal form. The caller reads CertList and
                // Certificate, and Certificate holds the last certificate built.
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                MessageBox.Show(CultureManager.Resources["SaveFailed"], CultureManager.Resources["Error"], MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void btnCalibrationData_Click(object sender, EventArgs e)
        {
            frmCalibrationData frm = new frmCalibrationData(_task);
            frm.ShowDialog();
        }


        private void wizardControl1_FinishButtonClick(object sender, EventArgs e)
        {
            if (!ValidEnvironment())
                return;
            BuildCertificate();
        }

        private void wizardControl1_NextButtonClick(WizardControl sender, WizardNextButtonClickEventArgs args)
        {
            WizardStep step = sender.WizardSteps[sender.CurrentStepIndex];
            // Steps are matched by control name. Only the general information step is checked on
            // Next; the environment is checked at Finish.
            string stepname = step.Name;

            switch (stepname)
            {
                case "stepGeneralInformation":
                    if (!ValidGeneralInformation())
                        args.Cancel = true;
                    break;
                default:
                    break;
            }
        }

        private bool ValidGeneralInformation()
        {
            CertificateDAO dao = new CertificateDAO();
            if (SoftwareService.DeployVersion == DeployVersionEnum.Demo)
            {
                if (dao.GetCount() >= GlobalParam.Demo_Max_Certificate)
                {
                    MessageBox.Show(CultureManager.Resources["DemoLimitInfo"], "TalneRo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return false;
                }
            }

            bool isPass = true;
            errorProvider1.Clear();

            bool hasBuildCert = false;
            for (int i = 0; i < dgvCert.Rows.Count; i++)
            {
                string certNo = DataConverter.ToString(dgvCert.Rows[i].Cells["colCertNo"].Value);
                bool IsBuildCert = false;
                if (bool.TryParse(DataConverter.ToString(dgvCert.Rows[i].Cells["colIsBuildCert"].EditedFormattedValue), out IsBuildCert))
                {
                    if(IsBuildCert)
                        hasBuildCert = true;
                }
                // Stops at the first bad row, because errorProvider shows one message for the
                // whole grid.
                if (certNo.Trim().Equals(""))
                {
                    isPass = false;
                    errorProvider1.SetError(this.dgvCert, CultureManager.Resources["Valid_IsEmpty_Error"]);
                    break;
                }

                DateTime dueDate = (DateTime)dgvCert.Rows[i].Cells["colDueDate"].Value;
                DateTime calDate = (DateTime)dgvCert.Rows[i].Cells["colCalDate"].Value;

                // The due date must be strictly later than the calibration date. An equal date is
                // rejected.
                if ((dueDate - calDate).TotalMilliseconds <= 0)
                {
                    isPass = false;
                    errorProvider1.SetError(this.dgvCert, CultureManager.Resources["Valid_DueDate_Error"]);
                    break;
                }
            }
            // When no row is checked, Next is blocked without any message.
            if (!hasBuildCert)
                return false;
            return isPass;
        }

        private bool ValidEnvironment()
        {
            bool isPass = true;
            errorProvider1.Clear();
            GroupBox[] GroupBoxs = new GroupBox[] { this.grpAsFoundEnv, this.grpAsLeftEnv };
            foreach (GroupBox box in GroupBoxs)
            {
                foreach (Control control in box.Controls)
                {
                    if (control is SelvenoTextBox)
                    {
                        // Only empty text is rejected here. BuildCertificate later reads these
                        // boxes with float.Parse.
                        if (control.Text.Equals(""))
                        {
                            errorProvider1.SetError(control, CultureManager.Resources["Valid_IsEmpty_Error"]);
                            isPass = false;
                        }
                    }
                }
            }
            return isPass;
        }

        private void wizardControl1_CancelButtonClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
        }



        private void btnSelectReferences_Click(object sender, EventArgs e)
        {
            // The dialog starts from the current list and digits. On OK it replaces both, and the
            // flag makes BuildCertificate apply the digits to the tasks.
            frmSelectReferences frm = new frmSelectReferences(referenceList, referenceDecimalDigits, true);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                IsSelectedReference = true;
                referenceDecimalDigits = frm.ReferenceDecimalDigits;
                referenceList = frm.SelectedReferences;
                ReferenceListViewer.Show(listView1, referenceList);
            }
        }

        private void dgvResult_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Column 7 is the "Data" link column, the eighth column of dgvResult.
            if (e.RowIndex < 0 || e.ColumnIndex != 7)
                return;
            frmCalibrationData frm = new frmCalibrationData(_TaskList[e.RowIndex]);
            frm.ShowDialog();
        }

        /// <summary>
        /// Renumbers every checked row one after another and writes "---" to unchecked ones.
        /// Example: rows 1 and 3 checked get increments 0 and 1. This handler is also wired to
        /// CellEnter, CellLeave and CellValueChanged. EditedFormattedValue is read so a checkbox
        /// change the grid hasn't committed yet still counts.
        /// </summary>
        private void dgvCert_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            // Column 0 is colIsBuildCert. Events on other columns leave typed certificate numbers
            // untouched.
            if (e.RowIndex < 0 || e.ColumnIndex != 0)
                return;
            int exerTimes = 0;
            for (int i = 0; i < dgvCert.Rows.Count; i++)
            {
                bool IsBuildCert = false;
                if (bool.TryParse(dgvCert.Rows[i].Cells[0].EditedFormattedValue.ToString(), out IsBuildCert))
                {
                    if (IsBuildCert)
                        dgvCert.Rows[i].Cells["colCertNo"].Value = GetCertNo(exerTimes++);
                    else
                        dgvCert.Rows[i].Cells["colCertNo"].Value = "---";
                }
            }
        }

        /// <summary>
        /// Maps grid rows to tasks by index. A count is written only when it parses as an int and
        /// differs from its baseline.
        /// </summary>
        private void dgvResult_CellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (dgvResult.Rows.Count == 0)
                return;
            if (_TaskList != null)
            {
                int count = dgvResult.Rows.Count;
                for (int i = 0; i < _TaskList.Count && i < count; i++)
                {
                    NewCalibrationTask task = _TaskList[i];
                    int exerAsFoundTimes = 0;
                    if (int.TryParse(Convert.ToString(dgvResult.Rows[i].Cells["colAsFoundExerciseTimes"].Value), out exerAsFoundTimes))
                    {
                        if (exerAsFoundTimes != originalExerTimesAsFound)
                        {
                            task.AsFoundData.myExerciseCount = exerAsFoundTimes;
                        }
                    }
                }
                
                for (int i = 0; i < _TaskList.Count && i < count; i++)
                {
                    NewCalibrationTask task = _TaskList[i];
                    int exerAsLeftTimes = 0;
                    if (int.TryParse(Convert.ToString(dgvResult.Rows[i].Cells["colAsLeftExerciseTimes"].Value), out exerAsLeftTimes))
                    {
                        if (exerAsLeftTimes != originalExerTimesAsLeft)
                        {
                            task.AsLeftData.myExerciseCount = exerAsLeftTimes;
                        }
                    }
                }
                
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle4 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle5 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle6 = new DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBuildBatchCertificate));
            DataGridViewCellStyle dataGridViewCellStyle7 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle8 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle9 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle10 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle11 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle12 = new DataGridViewCellStyle();
            this.wizardControl1 = new WizardControl();
            this.stepGeneralInformation = new IntermediateStep();
            this.gboxCertInfo = new GroupBox();
            this.dgvCert = new DataGridView();
            this.gboxResult = new GroupBox();
            this.dgvResult = new DataGridView();
            this.stepReferences = new IntermediateStep();
            this.listView1 = new ListView();
            this.columnHeader1 = new ColumnHeader();
            this.columnHeader2 = new ColumnHeader();
            this.columnHeader3 = new ColumnHeader();
            this.btnSelectReferences = new GlassButton();
            this.stepEnvironment = new IntermediateStep();
            this.grpAsLeftEnv = new GroupBox();
            this.lblAsLeftAtmosphericPressureUnit = new Label();
            this.label2 = new Label();
            this.lblAsLeftTemperatureUnit = new Label();
            this.txtALAtomsphericPressure = new SelvenoTextBox(this.components);
            this.txtALHumidity = new SelvenoTextBox(this.components);
            this.txtALTemperature = new SelvenoTextBox(this.components);
            this.label26 = new Label();
            this.label27 = new Label();
            this.label28 = new Label();
            this.grpAsFoundEnv = new GroupBox();
            this.lblAsFoundAtmosphericPressureUnit = new Label();
            this.txtAFAtomsphericPressure = new SelvenoTextBox(this.components);
            this.label7 = new Label();
            this.txtAFHumidity = new SelvenoTextBox(this.components);
            this.lblAsFoundTemperatureUnit = new Label();
            this.txtAFTemperature = new SelvenoTextBox(this.components);
            this.label36 = new Label();
            this.label37 = new Label();
            this.label38 = new Label();
            this.intermediateStep1 = new IntermediateStep();
            this.errorProvider1 = new ErrorProvider(this.components);
            this.colIsBuildCert = new DataGridViewCheckBoxColumn();
            this.colCID = new DataGridViewTextBoxColumn();
            this.colCUUTID = new DataGridViewTextBoxColumn();
            this.colCUUTName = new DataGridViewTextBoxColumn();
            this.colCertNo = new DataGridViewTextBoxColumn();
            this.colCalDate = new CalendarColumn();
            this.colDueDate = new CalendarColumn();
            this.colID = new DataGridViewTextBoxColumn();
            this.colUUTID = new DataGridViewTextBoxColumn();
            this.colUUTName = new DataGridViewTextBoxColumn();
            this.colAsFoundResult = new DataGridViewTextBoxColumn();
            this.colAsLeftResult = new DataGridViewTextBoxColumn();
            this.colAsFoundExerciseTimes = new DataGridViewTextBoxColumn();
            this.colAsLeftExerciseTimes = new DataGridViewTextBoxColumn();
            this.Column4 = new DataGridViewLinkColumn();
            this.stepGeneralInformation.SuspendLayout();
            this.gboxCertInfo.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCert)).BeginInit();
            this.gboxResult.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvResult)).BeginInit();
            this.stepReferences.SuspendLayout();
            this.stepEnvironment.SuspendLayout();
            this.grpAsLeftEnv.SuspendLayout();
            this.grpAsFoundEnv.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.SuspendLayout();
            // 
            // wizardControl1
            // 
            this.wizardControl1.BackButtonEnabled = false;
            this.wizardControl1.BackButtonVisible = true;
            this.wizardControl1.CancelButtonEnabled = true;
            this.wizardControl1.CancelButtonVisible = true;
            this.wizardControl1.Dock = DockStyle.Fill;
            this.wizardControl1.HelpButtonEnabled = true;
            this.wizardControl1.HelpButtonVisible = false;
            this.wizardControl1.Location = new Point(0, 0);
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.NextButtonEnabled = true;
            this.wizardControl1.NextButtonVisible = true;
            this.wizardControl1.Size = new Size(764, 540);
            this.wizardControl1.WizardSteps.Add(this.stepGeneralInformation);
            this.wizardControl1.WizardSteps.Add(this.stepReferences);
            this.wizardControl1.WizardSteps.Add(this.stepEnvironment);
            this.wizardControl1.CancelButtonClick += new EventHandler(this.wizardControl1_CancelButtonClick);
            this.wizardControl1.FinishButtonClick += new EventHandler(this.wizardControl1_FinishButtonClick);
            this.wizardControl1.NextButtonClick += new WizardNextButtonClickEventHandler(this.wizardControl1_NextButtonClick);
            // 
            // stepGeneralInformation
            // 
            this.stepGeneralInformation.BindingImage = Properties.Resources.bgWindow;
            this.stepGeneralInformation.Controls.Add(this.gboxCertInfo);
            this.stepGeneralInformation.Controls.Add(this.gboxResult);
            this.stepGeneralInformation.Name = "stepGeneralInformation";
            this.stepGeneralInformation.Subtitle = "  ";
            this.stepGeneralInformation.SubtitleFont = new Font("Arial", 10.5F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.stepGeneralInformation.Title = "General Information";
            this.stepGeneralInformation.TitleFont = new Font("Arial", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            // 
            // gboxCertInfo
            // 
            this.gboxCertInfo.Controls.Add(this.dgvCert);
            this.gboxCertInfo.Location = new Point(24, 274);
            this.gboxCertInfo.Name = "gboxCertInfo";
            this.gboxCertInfo.Size = new Size(715, 176);
            this.gboxCertInfo.TabIndex = 27;
            this.gboxCertInfo.TabStop = false;
            this.gboxCertInfo.Text = "Certificate Information";
            // 
            // dgvCert
            // 
            this.dgvCert.AllowUserToAddRows = false;
            this.dgvCert.AllowUserToDeleteRows = false;
            this.dgvCert.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = Color.FromArgb(223, 233, 245);
            this.dgvCert.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvCert.BackgroundColor = Color.WhiteSmoke;
            this.dgvCert.BorderStyle = BorderStyle.Fixed3D;
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = SystemColors.Control;
            dataGridViewCellStyle2.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.True;
            this.dgvCert.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvCert.ColumnHeadersHeight = 50;
            this.dgvCert.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvCert.Columns.AddRange(new DataGridViewColumn[] {
            this.colIsBuildCert,
            this.colCID,
            this.colCUUTID,
            this.colCUUTName,
            this.colCertNo,
            this.colCalDate,
            this.colDueDate});
            this.dgvCert.Location = new Point(8, 24);
            this.dgvCert.MultiSelect = false;
            this.dgvCert.Name = "dgvCert";
            this.dgvCert.RowHeadersVisible = false;
            dataGridViewCellStyle3.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.dgvCert.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvCert.RowTemplate.Height = 23;
            this.dgvCert.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvCert.Size = new Size(701, 143);
            this.dgvCert.TabIndex = 25;
            this.dgvCert.CellClick += new DataGridViewCellEventHandler(this.dgvCert_CellClick);
            this.dgvCert.CellEnter += new DataGridViewCellEventHandler(this.dgvCert_CellClick);
            this.dgvCert.CellLeave += new DataGridViewCellEventHandler(this.dgvCert_CellClick);
            this.dgvCert.CellValueChanged += new DataGridViewCellEventHandler(this.dgvCert_CellClick);
            // 
            // gboxResult
            // 
            this.gboxResult.Controls.Add(this.dgvResult);
            this.gboxResult.Location = new Point(26, 86);
            this.gboxResult.Name = "gboxResult";
            this.gboxResult.Size = new Size(713, 169);
            this.gboxResult.TabIndex = 26;
            this.gboxResult.TabStop = false;
            this.gboxResult.Text = "Calibration Result";
            // 
            // dgvResult
            // 
            this.dgvResult.AllowUserToAddRows = false;
            this.dgvResult.AllowUserToDeleteRows = false;
            this.dgvResult.AllowUserToResizeRows = false;
            dataGridViewCellStyle4.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.BackColor = Color.FromArgb(223, 233, 245);
            this.dgvResult.AlternatingRowsDefaultCellStyle = dataGridViewCellStyle4;
            this.dgvResult.BackgroundColor = Color.WhiteSmoke;
            this.dgvResult.BorderStyle = BorderStyle.Fixed3D;
            dataGridViewCellStyle5.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.BackColor = SystemColors.Control;
            dataGridViewCellStyle5.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle5.ForeColor = SystemColors.WindowText;
            dataGridViewCellStyle5.SelectionBackColor = SystemColors.Highlight;
            dataGridViewCellStyle5.SelectionForeColor = SystemColors.HighlightText;
            dataGridViewCellStyle5.WrapMode = DataGridViewTriState.True;
            this.dgvResult.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle5;
            this.dgvResult.ColumnHeadersHeight = 50;
            this.dgvResult.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            this.dgvResult.Columns.AddRange(new DataGridViewColumn[] {
            this.colID,
            this.colUUTID,
            this.colUUTName,
            this.colAsFoundResult,
            this.colAsLeftResult,
            this.colAsFoundExerciseTimes,
            this.colAsLeftExerciseTimes,
            this.Column4});
            this.dgvResult.Location = new Point(6, 18);
            this.dgvResult.MultiSelect = false;
            this.dgvResult.Name = "dgvResult";
            this.dgvResult.RowHeadersVisible = false;
            dataGridViewCellStyle6.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.dgvResult.RowsDefaultCellStyle = dataGridViewCellStyle6;
            this.dgvResult.RowTemplate.Height = 23;
            this.dgvResult.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dgvResult.Size = new Size(701, 143);
            this.dgvResult.TabIndex = 25;
            this.dgvResult.CellContentClick += new DataGridViewCellEventHandler(this.dgvResult_CellContentClick);
            this.dgvResult.CellValueChanged += new DataGridViewCellEventHandler(this.dgvResult_CellValueChanged);
            // 
            // stepReferences
            // 
            this.stepReferences.BindingImage = Properties.Resources.bgWindow;
            this.stepReferences.Controls.Add(this.listView1);
            this.stepReferences.Controls.Add(this.btnSelectReferences);
            this.stepReferences.Name = "stepReferences";
            this.stepReferences.Subtitle = "";
            this.stepReferences.SubtitleFont = new Font("Arial", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.stepReferences.Title = "References";
            this.stepReferences.TitleFont = new Font("Arial", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            // 
            // listView1
            // 
            this.listView1.Columns.AddRange(new ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.listView1.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.listView1.HeaderStyle = ColumnHeaderStyle.None;
            this.listView1.Location = new Point(26, 85);
            this.listView1.Name = "listView1";
            this.listView1.Size = new Size(711, 351);
            this.listView1.TabIndex = 0;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = " ";
            this.columnHeader1.Width = 20;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = " ";
            this.columnHeader2.Width = 121;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = " ";
            this.columnHeader3.Width = 514;
            // 
            // btnSelectReferences
            // 
            this.btnSelectReferences.BackColor = Color.LightSteelBlue;
            this.btnSelectReferences.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.btnSelectReferences.ForeColor = Color.Black;
            this.btnSelectReferences.GlowColor = Color.White;
            this.btnSelectReferences.Image = Properties.Resources.search24;
            this.btnSelectReferences.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnSelectReferences.InnerBorderColor = Color.Gray;
            this.btnSelectReferences.Location = new Point(22, 446);
            this.btnSelectReferences.Name = "btnSelectReferences";
            this.btnSelectReferences.Size = new Size(116, 31);
            this.btnSelectReferences.TabIndex = 17;
            this.btnSelectReferences.Text = "&Select...      ";
            this.btnSelectReferences.TextAlign = ContentAlignment.MiddleRight;
            this.btnSelectReferences.Click += new EventHandler(this.btnSelectReferences_Click);
            // 
            // stepEnvironment
            // 
            this.stepEnvironment.BindingImage = Properties.Resources.bgWindow;
            this.stepEnvironment.Controls.Add(this.grpAsLeftEnv);
            this.stepEnvironment.Controls.Add(this.grpAsFoundEnv);
            this.stepEnvironment.Name = "stepEnvironment";
            this.stepEnvironment.Subtitle = "";
            this.stepEnvironment.SubtitleFont = new Font("Arial", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.stepEnvironment.Title = "Calibration Environment";
            this.stepEnvironment.TitleFont = new Font("Arial", 14.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            // 
            // grpAsLeftEnv
            // 
            this.grpAsLeftEnv.Controls.Add(this.lblAsLeftAtmosphericPressureUnit);
            this.grpAsLeftEnv.Controls.Add(this.label2);
            this.grpAsLeftEnv.Controls.Add(this.lblAsLeftTemperatureUnit);
            this.grpAsLeftEnv.Controls.Add(this.txtALAtomsphericPressure);
            this.grpAsLeftEnv.Controls.Add(this.txtALHumidity);
            this.grpAsLeftEnv.Controls.Add(this.txtALTemperature);
            this.grpAsLeftEnv.Controls.Add(this.label26);
            this.grpAsLeftEnv.Controls.Add(this.label27);
            this.grpAsLeftEnv.Controls.Add(this.label28);
            this.grpAsLeftEnv.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.grpAsLeftEnv.Location = new Point(192, 276);
            this.grpAsLeftEnv.Name = "grpAsLeftEnv";
            this.grpAsLeftEnv.Size = new Size(372, 179);
            this.grpAsLeftEnv.TabIndex = 24;
            this.grpAsLeftEnv.TabStop = false;
            this.grpAsLeftEnv.Text = "As Left Environment";
            // 
            // lblAsLeftAtmosphericPressureUnit
            // 
            this.lblAsLeftAtmosphericPressureUnit.AutoSize = true;
            this.lblAsLeftAtmosphericPressureUnit.Location = new Point(309, 118);
            this.lblAsLeftAtmosphericPressureUnit.Name = "lblAsLeftAtmosphericPressureUnit";
            this.lblAsLeftAtmosphericPressureUnit.Size = new Size(28, 15);
            this.lblAsLeftAtmosphericPressureUnit.TabIndex = 15;
            this.lblAsLeftAtmosphericPressureUnit.Text = "kPa";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new Point(310, 81);
            this.label2.Name = "label2";
            this.label2.Size = new Size(18, 15);
            this.label2.TabIndex = 14;
            this.label2.Text = "%";
            // 
            // lblAsLeftTemperatureUnit
            // 
            this.lblAsLeftTemperatureUnit.AutoSize = true;
            this.lblAsLeftTemperatureUnit.Location = new Point(309, 44);
            this.lblAsLeftTemperatureUnit.Name = "lblAsLeftTemperatureUnit";
            this.lblAsLeftTemperatureUnit.Size = new Size(19, 15);
            this.lblAsLeftTemperatureUnit.TabIndex = 13;
            this.lblAsLeftTemperatureUnit.Text = "°F";
            // 
            // txtALAtomsphericPressure
            // 
            this.txtALAtomsphericPressure.EnterSendTabKey = false;
            this.txtALAtomsphericPressure.IsNumberic = true;
            this.txtALAtomsphericPressure.Location = new Point(157, 114);
            this.txtALAtomsphericPressure.Name = "txtALAtomsphericPressure";
            this.txtALAtomsphericPressure.Size = new Size(143, 21);
            this.txtALAtomsphericPressure.TabIndex = 9;
            // 
            // txtALHumidity
            // 
            this.txtALHumidity.EnterSendTabKey = false;
            this.txtALHumidity.IsNumberic = true;
            this.txtALHumidity.Location = new Point(157, 78);
            this.txtALHumidity.Name = "txtALHumidity";
            this.txtALHumidity.Size = new Size(143, 21);
            this.txtALHumidity.TabIndex = 9;
            // 
            // txtALTemperature
            // 
            this.txtALTemperature.EnterSendTabKey = false;
            this.txtALTemperature.IsNumberic = true;
            this.txtALTemperature.Location = new Point(157, 41);
            this.txtALTemperature.Name = "txtALTemperature";
            this.txtALTemperature.Size = new Size(143, 21);
            this.txtALTemperature.TabIndex = 9;
            // 
            // label26
            // 
            this.label26.Location = new Point(25, 102);
            this.label26.Name = "label26";
            this.label26.Size = new Size(102, 48);
            this.label26.TabIndex = 6;
            this.label26.Text = "Atmospheric\r\nPressure";
            this.label26.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label27
            // 
            this.label27.Location = new Point(25, 81);
            this.label27.Name = "label27";
            this.label27.Size = new Size(102, 15);
            this.label27.TabIndex = 5;
            this.label27.Text = "Humidity";
            this.label27.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label28
            // 
            this.label28.Location = new Point(28, 44);
            this.label28.Name = "label28";
            this.label28.Size = new Size(99, 15);
            this.label28.TabIndex = 3;
            this.label28.Text = "Temperature";
            this.label28.TextAlign = ContentAlignment.MiddleRight;
            // 
            // grpAsFoundEnv
            // 
            this.grpAsFoundEnv.Controls.Add(this.lblAsFoundAtmosphericPressureUnit);
            this.grpAsFoundEnv.Controls.Add(this.txtAFAtomsphericPressure);
            this.grpAsFoundEnv.Controls.Add(this.label7);
            this.grpAsFoundEnv.Controls.Add(this.txtAFHumidity);
            this.grpAsFoundEnv.Controls.Add(this.lblAsFoundTemperatureUnit);
            this.grpAsFoundEnv.Controls.Add(this.txtAFTemperature);
            this.grpAsFoundEnv.Controls.Add(this.label36);
            this.grpAsFoundEnv.Controls.Add(this.label37);
            this.grpAsFoundEnv.Controls.Add(this.label38);
            this.grpAsFoundEnv.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.grpAsFoundEnv.Location = new Point(192, 91);
            this.grpAsFoundEnv.Name = "grpAsFoundEnv";
            this.grpAsFoundEnv.Size = new Size(372, 163);
            this.grpAsFoundEnv.TabIndex = 23;
            this.grpAsFoundEnv.TabStop = false;
            this.grpAsFoundEnv.Text = "As Found Environment";
            // 
            // lblAsFoundAtmosphericPressureUnit
            // 
            this.lblAsFoundAtmosphericPressureUnit.AutoSize = true;
            this.lblAsFoundAtmosphericPressureUnit.Location = new Point(309, 117);
            this.lblAsFoundAtmosphericPressureUnit.Name = "lblAsFoundAtmosphericPressureUnit";
            this.lblAsFoundAtmosphericPressureUnit.Size = new Size(28, 15);
            this.lblAsFoundAtmosphericPressureUnit.TabIndex = 12;
            this.lblAsFoundAtmosphericPressureUnit.Text = "kPa";
            // 
            // txtAFAtomsphericPressure
            // 
            this.txtAFAtomsphericPressure.EnterSendTabKey = false;
            this.txtAFAtomsphericPressure.IsNumberic = true;
            this.txtAFAtomsphericPressure.Location = new Point(157, 113);
            this.txtAFAtomsphericPressure.Name = "txtAFAtomsphericPressure";
            this.txtAFAtomsphericPressure.Size = new Size(143, 21);
            this.txtAFAtomsphericPressure.TabIndex = 9;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new Point(307, 79);
            this.label7.Name = "label7";
            this.label7.Size = new Size(18, 15);
            this.label7.TabIndex = 11;
            this.label7.Text = "%";
            // 
            // txtAFHumidity
            // 
            this.txtAFHumidity.EnterSendTabKey = false;
            this.txtAFHumidity.IsNumberic = true;
            this.txtAFHumidity.Location = new Point(157, 74);
            this.txtAFHumidity.Name = "txtAFHumidity";
            this.txtAFHumidity.Size = new Size(143, 21);
            this.txtAFHumidity.TabIndex = 9;
            // 
            // lblAsFoundTemperatureUnit
            // 
            this.lblAsFoundTemperatureUnit.AutoSize = true;
            this.lblAsFoundTemperatureUnit.Location = new Point(307, 40);
            this.lblAsFoundTemperatureUnit.Name = "lblAsFoundTemperatureUnit";
            this.lblAsFoundTemperatureUnit.Size = new Size(19, 15);
            this.lblAsFoundTemperatureUnit.TabIndex = 10;
            this.lblAsFoundTemperatureUnit.Text = "°F";
            // 
            // txtAFTemperature
            // 
            this.txtAFTemperature.EnterSendTabKey = false;
            this.txtAFTemperature.IsNumberic = true;
            this.txtAFTemperature.Location = new Point(157, 38);
            this.txtAFTemperature.Name = "txtAFTemperature";
            this.txtAFTemperature.Size = new Size(143, 21);
            this.txtAFTemperature.TabIndex = 9;
            // 
            // label36
            // 
            this.label36.Location = new Point(29, 100);
            this.label36.Name = "label36";
            this.label36.Size = new Size(98, 48);
            this.label36.TabIndex = 6;
            this.label36.Text = "Atmospheric\r\nPressure";
            this.label36.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label37
            // 
            this.label37.Location = new Point(25, 78);
            this.label37.Name = "label37";
            this.label37.Size = new Size(102, 15);
            this.label37.TabIndex = 5;
            this.label37.Text = "Humidity";
            this.label37.TextAlign = ContentAlignment.MiddleRight;
            // 
            // label38
            // 
            this.label38.Location = new Point(25, 41);
            this.label38.Name = "label38";
            this.label38.Size = new Size(102, 15);
            this.label38.TabIndex = 3;
            this.label38.Text = "Temperature";
            this.label38.TextAlign = ContentAlignment.MiddleRight;
            // 
            // intermediateStep1
            // 
            this.intermediateStep1.BindingImage = ((Image)(resources.GetObject("intermediateStep1.BindingImage")));
            this.intermediateStep1.Name = "intermediateStep1";
            this.intermediateStep1.SubtitleFont = new Font("Microsoft Sans Serif", 8.25F);
            this.intermediateStep1.Title = "New WizardControl step.";
            this.intermediateStep1.TitleFont = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // colIsBuildCert
            // 
            this.colIsBuildCert.HeaderText = "";
            this.colIsBuildCert.Name = "colIsBuildCert";
            this.colIsBuildCert.Width = 28;
            // 
            // colCID
            // 
            dataGridViewCellStyle7.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.colCID.DefaultCellStyle = dataGridViewCellStyle7;
            this.colCID.HeaderText = "ID";
            this.colCID.Name = "colCID";
            this.colCID.ReadOnly = true;
            this.colCID.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colCID.Width = 38;
            // 
            // colCUUTID
            // 
            dataGridViewCellStyle8.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.colCUUTID.DefaultCellStyle = dataGridViewCellStyle8;
            this.colCUUTID.HeaderText = "UUT ID";
            this.colCUUTID.Name = "colCUUTID";
            this.colCUUTID.ReadOnly = true;
            this.colCUUTID.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colCUUTID.Width = 131;
            // 
            // colCUUTName
            // 
            dataGridViewCellStyle9.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.colCUUTName.DefaultCellStyle = dataGridViewCellStyle9;
            this.colCUUTName.HeaderText = "Name";
            this.colCUUTName.Name = "colCUUTName";
            this.colCUUTName.ReadOnly = true;
            this.colCUUTName.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colCUUTName.Width = 150;
            // 
            // colCertNo
            // 
            this.colCertNo.HeaderText = "Cert No.";
            this.colCertNo.Name = "colCertNo";
            this.colCertNo.Width = 121;
            // 
            // colCalDate
            // 
            this.colCalDate.HeaderText = "Cal Date";
            this.colCalDate.Name = "colCalDate";
            this.colCalDate.Width = 105;
            // 
            // colDueDate
            // 
            this.colDueDate.HeaderText = "Due Date";
            this.colDueDate.Name = "colDueDate";
            this.colDueDate.Resizable = DataGridViewTriState.True;
            this.colDueDate.SortMode = DataGridViewColumnSortMode.Automatic;
            this.colDueDate.Width = 105;
            // 
            // colID
            // 
            dataGridViewCellStyle10.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.colID.DefaultCellStyle = dataGridViewCellStyle10;
            this.colID.HeaderText = "ID";
            this.colID.Name = "colID";
            this.colID.ReadOnly = true;
            this.colID.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colID.Width = 36;
            // 
            // colUUTID
            // 
            dataGridViewCellStyle11.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.colUUTID.DefaultCellStyle = dataGridViewCellStyle11;
            this.colUUTID.HeaderText = "UUT ID";
            this.colUUTID.Name = "colUUTID";
            this.colUUTID.ReadOnly = true;
            this.colUUTID.SortMode = DataGridViewColumnSortMode.NotSortable;
            this.colUUTID.Width = 76;
            // 
            // colUUTName
            // 
            dataGridViewCellStyle12.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.colUUTName.DefaultCellStyle = dataGridViewCellStyle12;
            this.colUUTName.HeaderText = "Name";
            this.colUUTName.Name = "colUUTName";
            this.colUUTName.ReadOnly = true;
            this.colUUTName.SortMode = DataGridViewColumnSortMode.NotSortable;
            // 
            // colAsFoundResult
            // 
            this.colAsFoundResult.HeaderText = "As Found Result";
            this.colAsFoundResult.Name = "colAsFoundResult";
            this.colAsFoundResult.ReadOnly = true;
            this.colAsFoundResult.Width = 130;
            // 
            // colAsLeftResult
            // 
            this.colAsLeftResult.HeaderText = "As Left Result";
            this.colAsLeftResult.Name = "colAsLeftResult";
            this.colAsLeftResult.ReadOnly = true;
            this.colAsLeftResult.Width = 130;
            // 
            // colAsFoundExerciseTimes
            // 
            this.colAsFoundExerciseTimes.HeaderText = "AsFoundExerciseTimes";
            this.colAsFoundExerciseTimes.Name = "colAsFoundExerciseTimes";
            this.colAsFoundExerciseTimes.Width = 85;
            // 
            // colAsLeftExerciseTimes
            // 
            this.colAsLeftExerciseTimes.HeaderText = "AsLeftExerciseTimes";
            this.colAsLeftExerciseTimes.Name = "colAsLeftExerciseTimes";
            this.colAsLeftExerciseTimes.Width = 80;
            // 
            // Column4
            // 
            this.Column4.HeaderText = "";
            this.Column4.Name = "Column4";
            this.Column4.Resizable = DataGridViewTriState.True;
            this.Column4.Text = "Data";
            this.Column4.Width = 39;
            // 
            // frmBuildBatchCertificate
            // 
            this.AutoScaleDimensions = new SizeF(7F, 15F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(223, 233, 245);
            this.ClientSize = new Size(764, 540);
            this.ControlBox = false;
            this.Controls.Add(this.wizardControl1);
            this.Font = new Font("Arial", 9F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Margin = new Padding(3, 4, 3, 4);
            this.Name = "frmBuildBatchCertificate";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Build Certificate";
            this.stepGeneralInformation.ResumeLayout(false);
            this.gboxCertInfo.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCert)).EndInit();
            this.gboxResult.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvResult)).EndInit();
            this.stepReferences.ResumeLayout(false);
            this.stepEnvironment.ResumeLayout(false);
            this.grpAsLeftEnv.ResumeLayout(false);
            this.grpAsLeftEnv.PerformLayout();
            this.grpAsFoundEnv.ResumeLayout(false);
            this.grpAsFoundEnv.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
