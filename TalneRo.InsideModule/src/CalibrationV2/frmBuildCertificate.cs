using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TalneRo.BizModel;
using TalneRo.InsideModule.Management;
using TalneRo.DataAccess;
using TalneRo.Base;
using TalneRo.DataAccess.Biz;
using TalneRo.Controls;

namespace TalneRo.InsideModule.CalibrationV2
{
    public class frmBuildCertificate : Form
    {
        private NewCalibrationTask _task = null;
        private CertificateData cert = null;
        private List<Reference> referenceList = new List<Reference>();
        private bool IsSelectedReference = false;
        private int referenceDecimalDigits = 0;
        private int originalExerTimesAsFound = 0;
        private int originalExerTimesAsLeft = 0;
        private bool updateDueDate = false;
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// 获取建立的证书信息
        /// </summary>
        public CertificateData Certificate
        {
            get
            {
                return cert;
            }
        }

        public frmBuildCertificate(NewCalibrationTask task): base()
        {
            InitializeComponent();
            _task = task;
            
            // Captured before the text boxes are filled, because their TextChanged handlers write
            // back into the task; BuildCertificate compares against these to decide whether the
            // task must be saved again.
            originalExerTimesAsFound = task.AsFoundData.myExerciseCount;
            originalExerTimesAsLeft = task.AsLeftData.myExerciseCount;
            // Captions are set before InitCertificateInfo so the result strings and units it fills
            // are not overwritten.
            SetLangugage();
            InitCertificateInfo();
        }

        /// <summary>
        /// 翻译变量
        /// </summary>
        private void SetLangugage()
        {
            this.Text = Culture.CultureManager.Resources["frmBuildCertificatePromptTitle"];
            stepGeneralInformation.Title = Culture.CultureManager.Resources["GeneralInformation"];
            groupBox7.Text = Culture.CultureManager.Resources["CalibrationResult"];
            label45.Text = Culture.CultureManager.Resources["AssetMgr_GeneralInfo_AssetType"];
            label46.Text = Culture.CultureManager.Resources["AssetMgr_GeneralInfo_AssetNo"];
            groupBox2.Text = Culture.CultureManager.Resources["CalibrationInformation"];
            label31.Text = Culture.CultureManager.Resources["CertificateNo"];
            label33.Text = Culture.CultureManager.Resources["Calibration_Date"];
            label32.Text = Culture.CultureManager.Resources["AssetMgr_GeneralInfo_DueDate"];
            btnCalibrationData.Text = Culture.CultureManager.Resources["CalibrationData"];
            

            wizardControl1.BackButtonText = Culture.CultureManager.Resources["BackButtonText"];
            wizardControl1.CancelButtonText = Culture.CultureManager.Resources["CancelButtonText"];
            wizardControl1.FinishButtonText = Culture.CultureManager.Resources["FinishButtonText"];
            wizardControl1.NextButtonText = Culture.CultureManager.Resources["NextButtonText"];
            stepReferences.Title = Culture.CultureManager.Resources["Reference"];
            btnSelectReferences.Text = Culture.CultureManager.Resources["BuildCertificateSelect"]+"    ";
            stepEnvironment.Title = Culture.CultureManager.Resources["CalibrationEnvironment"];
            grpAsFoundEnv.Text = Culture.CultureManager.Resources["AsFoundEnvironment"];
            grpAsLeftEnv.Text = Culture.CultureManager.Resources["AsLeftEnvironment"];
            label28.Text = label38.Text = Culture.CultureManager.Resources["Calibration_Temperature"];
            label27.Text = label37.Text = Culture.CultureManager.Resources["Calibration_Humidity"];
            label26.Text = label36.Text = Culture.CultureManager.Resources["AtmosphericPressure"];
            label40.Text = Culture.CultureManager.Resources["AsFoundResult"];
            label30.Text = Culture.CultureManager.Resources["AsLeftResult"];
            label1.Text = Culture.CultureManager.Resources["AsFoundExerciseTimes"];
            label3.Text = Culture.CultureManager.Resources["AsLeftExerciseTimes"];
            lblAsFoundExerciseTimesUnit.Text = lblAsLeftExerciseTimesUnit.Text = Culture.CultureManager.Resources["Times"];
        }

        /// <summary>
        /// 根据任务的情况生成证书信息
        /// </summary>
        private void InitCertificateInfo()
        {
            lblAsFoundTemperatureUnit.Text = lblAsLeftTemperatureUnit.Text = SystemSetDAO.Instance["TemperatureUnit"];
            lblAsFoundAtmosphericPressureUnit.Text = lblAsLeftAtmosphericPressureUnit.Text = SystemSetDAO.Instance["AtmosphericPressureUnit"];
            double temperature = 23;
            // The temperature box is filled only when the stored setting parses as a number.
            if (double.TryParse(SystemSetDAO.Instance["Temperature"], out temperature)) 
                txtALTemperature.Text = temperature.ToString();
            txtALAtomsphericPressure.Text = SystemSetDAO.Instance["AtmosphericPressure"];

            lblUUTType.Text = EnumHelper.GetEnumDescriptionWithResx(typeof(AssetType), _task.Asset.AssetType.ToString());
            lblUUTNo.Text = _task.Asset.AssetNo;
            txtCertificateNo.Text = GetCertNo();
            dtCalibrationDate.Value = _task.CalDate;
            // The due date is derived from the calibration date and the model's interval and
            // interval type; the user may still change it.
            dtExpirationDate.Value = TaskDAO.ComputeDueDate(_task.CalDate,
                _task.Asset.Model.CalibrationInterval, _task.Asset.Model.CalibrationIntervalType);

            dtCalibrationDate.Format = dtExpirationDate.Format = DateTimePickerFormat.Custom;
            dtCalibrationDate.CustomFormat = dtExpirationDate.CustomFormat = GlobalParam.DateFormat;

            if (_task != null && _task.AsFoundData != null)
            {
                txtAsFoundExerTimes.Text = _task.AsFoundData.myExerciseCount.ToString();
                
                lblAsFoundResult.Text = GetCalibrationResult(_task.AsFoundData.IsPass());
                txtAFTemperature.Text = _task.AsFoundData.Temperature.ToString();
                txtAFHumidity.Text = _task.AsFoundData.Humidity.ToString();
                txtAFAtomsphericPressure.Text = _task.AsFoundData.AtmosphericPressure.ToString();
                referenceDecimalDigits = _task.AsFoundData.RefDecimals;
                // As-found references may be null and are then skipped.
                if (_task.AsFoundData.CalReferences != null)
                {
                    foreach (Reference tempReference in _task.AsFoundData.CalReferences)
                    {
                        Reference aReference = tempReference;
                        bool flag = true;
                        // References are merged by serial number. As-found entries are added
                        // first, so for a duplicate serial the as-found object is the one kept.
                        for (int i = 0; i < referenceList.Count; i++)
                        {
                            if (referenceList[i].SerialNumber.Equals(aReference.SerialNumber))
                            {
                                flag = false; break;
                            }
                        }
                        if (flag)
                        {
                            referenceList.Add(aReference);
                        }
                    }
                }
            }
            if (_task != null && _task.AsLeftData != null)
            {
                txtAsLeftExerTimes.Text = _task.AsLeftData.myExerciseCount.ToString();
                lblAsLeftResult.Text = GetCalibrationResult(_task.AsLeftData.IsPass());
                txtALTemperature.Text = _task.AsLeftData.Temperature.ToString();
                txtALHumidity.Text = _task.AsLeftData.Humidity.ToString();
                txtALAtomsphericPressure.Text = _task.AsLeftData.AtmosphericPressure.ToString();
                // When both data sets exist, the as-left decimal count replaces the as-found one.
                referenceDecimalDigits = _task.AsLeftData.RefDecimals;
                foreach (Reference tempReference in _task.AsLeftData.CalReferences ?? new List<Reference>())
                {
                    Reference aReference = tempReference;
                    bool flag = true;
                    for (int i = 0; i < referenceList.Count; i++)
                    {
                        if (referenceList[i].SerialNumber.Equals(aReference.SerialNumber))
                        {
                            flag = false; break;
                        }
                    }
                    if (flag)
                    {
                        referenceList.Add(aReference);
                    }
                }
            }
            ReferenceListViewer.Show(listView1, referenceList);

            // 考虑是否需要更新到期时间
            string v = Utilities.ReadINIValue(GlobalParam.AppDataRoamingPath + "\\Config\\parameter.ini", "UpdateDueDate", "ModelNumber");
            // The asset due date is written once the certificate is saved, when the as-left result
            // passes or the "UpdateDueDate" entry in parameter.ini is "1".
            updateDueDate = _task.AsLeftData.IsPass() || v == "1";
             
        }

        /// <summary>
        /// 把参考装置添加至列表
        /// </summary>
        private void AddReferences()
        {
            int i = 1;
            listView1.Items.Clear();
            foreach (Reference aReference in referenceList)
            {
                string manufacturerName = "";
                // A manufacturer whose id is "Unknown" is shown with a blank name.
                if (aReference.Manufacturer != null && aReference.Manufacturer.ManufacturerID != "Unknown")
                    manufacturerName = aReference.Manufacturer.ManufacturerName;
                // Rows are numbered from 1 in list order.
                string[] arr = new string[] { i++.ToString(), manufacturerName, aReference.Model, aReference.SerialNumber, aReference.CertificateSN, aReference.CalibrationDate.ToShortDateString(), aReference.Accuracy };
                ListViewItem item = listView1.Items.Add(new ListViewItem(arr));
                // The Reference is kept in the item's Tag so a row can be traced back to its
                // object.
                item.Tag = aReference;
            }
        }

        /// <summary>
        /// 将校准结果转换为字符串
        /// </summary>
        /// <param name="isPass">是否通过</param>
        /// <returns>转换后的字符串</returns>
        private string GetCalibrationResult(bool isPass)
        {
            if (isPass)
                return Culture.CultureManager.Resources["CalibrationTaskStatus_Passed"];
            return Culture.CultureManager.Resources["CalibrationTaskStatus_NoPassed"];
        }

        /// <summary>
        /// 根据证书编号规则生成新的证书编号
        /// </summary>
        /// <returns>生成后的证书编号</returns>
        private string GetCertNo()
        {
            int nextCertificateNo = 1;
            int certLength = 7;
            string returnValue = "";

            string prefix = "";
            string postfix = "";

            bool cert = false;

            // int.Parse throws if the setting is missing or not numeric, so the dialog cannot open
            // without a valid numbering setup.
            nextCertificateNo = int.Parse(SystemSetDAO.Instance["Cert-NextCertificateNo"]);
            certLength = int.Parse(SystemSetDAO.Instance["Cert-CertLength"]);
            prefix = SystemSetDAO.Instance["Cert-Prefix"];
            postfix = SystemSetDAO.Instance["Cert-Postfix"];
            cert = SystemSetDAO.Instance["DistinguishAssetType"].Equals("1") ? true : false;
            if (!cert)
                returnValue = string.Format("{0}{1}{2}", prefix, nextCertificateNo.ToString().PadLeft(certLength, '0'), postfix);
            else
            {
                // With asset types distinguished, the asset type name is appended after a hyphen,
                // e.g. "C0000042-" followed by the type.
                returnValue = string.Format("{0}{1}{2}-{3}", prefix, nextCertificateNo.ToString().PadLeft(certLength, '0'), postfix, _task.Asset.AssetType.ToString());
            }
            return returnValue;
        }

        /// <summary>
        /// 按所选择的证书模板输出证书
        /// </summary>
        private void BuildCertificate()
        {
            CertificateDAO dal = new CertificateDAO();
            // Demo deployments stop once the stored certificate count reaches the demo maximum;
            // nothing on the task is changed in that case.
            if (SoftwareService.DeployVersion == DeployVersionEnum.Demo)
            {
                if (dal.GetCount() >= TalneRo.Base.GlobalParam.Demo_Max_Certificate)
                {
                    MessageBox.Show(Culture.CultureManager.Resources["DemoLimitInfo"], "TalneRo", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    return;
                }
            }
            // float.Parse expects numeric text. ValidEnvironment only rejects empty boxes, so
            // these fields rely on the numeric text boxes for the format.
            _task.AsFoundData.Temperature = float.Parse(txtAFTemperature.Text);
            _task.AsFoundData.TemperatureUnit = lblAsFoundTemperatureUnit.Text;
            _task.AsFoundData.Humidity = float.Parse(txtAFHumidity.Text);
            _task.AsFoundData.AtmosphericPressure = float.Parse(txtAFAtomsphericPressure.Text);
            _task.AsFoundData.AtmosphericPressureUnit = lblAsFoundAtmosphericPressureUnit.Text;

            _task.AsLeftData.Temperature = float.Parse(txtALTemperature.Text);
            _task.AsLeftData.TemperatureUnit = lblAsLeftTemperatureUnit.Text;
            _task.AsLeftData.Humidity = float.Parse(txtALHumidity.Text);
            _task.AsLeftData.AtmosphericPressure = float.Parse(txtALAtomsphericPressure.Text);
            _task.AsLeftData.AtmosphericPressureUnit = lblAsLeftAtmosphericPressureUnit.Text;

            // Reference decimals are copied to both data sets only after the selection dialog was
            // confirmed; otherwise the values loaded with the task stay.
            if (IsSelectedReference)
            {
                _task.AsFoundData.RefDecimals = referenceDecimalDigits;
                _task.AsLeftData.RefDecimals = referenceDecimalDigits;
            }

            // A new certificate object with a fresh id is built on every finish attempt, so a
            // failed save followed by a retry does not reuse the previous one.
            cert = new CertificateData();
            cert.CertID = TalneRoGuid.NewGuid();
            cert.CertNo = txtCertificateNo.Text;
            cert.CalibrationDate = dtCalibrationDate.Value;
            cert.ExpireDate = dtExpirationDate.Value;
            cert.Asset = _task.AsLeftData.Asset;
            cert.Operator = GlobalParam.CurrentLoginUser;
            cert.CreateDate = DateTime.Now;

            cert.AsFoundData = _task.AsFoundData;
            cert.AsLeftData = _task.AsLeftData;
            // The certificate holds the same list instance shown in the list view, not a copy.
            cert.References = referenceList;

            if (dal.BuildCertificate(cert))
            {
                int nextCertificateNo = 1;
                // The counter only advances when the saved number still equals the freshly
                // generated one. If the user typed a different number, the sequence is left
                // untouched so no number is skipped.
                if (GetCertNo().Equals(cert.CertNo))
                {
                    nextCertificateNo = int.Parse(SystemSetDAO.Instance["Cert-NextCertificateNo"]);
                    // Re-read from settings rather than reused from GetCertNo, then incremented
                    // and persisted at once.
                    SystemSetDAO.Instance["Cert-NextCertificateNo"] = (++nextCertificateNo).ToString();
                    SystemSetDAO.Instance.Save();
                }
                // The task is written back only when an exercise count was edited in this dialog;
                // otherwise the stored task is left as is.
                if (_task.AsFoundData.myExerciseCount != originalExerTimesAsFound
                    || _task.AsLeftData.myExerciseCount != originalExerTimesAsLeft)
                {
                    NewTaskDAO ntdao = new NewTaskDAO();
                    ntdao.Update(_task);
                    AssetDAO assetDAO = new AssetDAO();
                    assetDAO.UpdateDueDate(cert.Asset.AssetID, cert.ExpireDate);

                }
                if (updateDueDate)
                    new AssetDAO().UpdateDueDate(cert.Asset.AssetID, cert.ExpireDate);
                // Setting DialogResult closes the modal form; on failure it stays open so the user
                // can retry.
                this.DialogResult = DialogResult.OK;
            }
            else
            {
                MessageBox.Show(Culture.CultureManager.Resources["SaveFailed"], Culture.CultureManager.Resources["Error"], MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 点击校准数据按钮显示校准数据页面
        /// </summary>
        private void btnCalibrationData_Click(object sender, EventArgs e)
        {
            // Opened modally on the same task object, so anything it changes is visible to this
            // form.
            frmCalibrationData aFrmCalibrationData = new frmCalibrationData(_task);
            aFrmCalibrationData.ShowDialog();
        }

        /// <summary>
        /// 按所选择的证书模板输出证书
        /// </summary>
        private void wizardControl1_FinishButtonClick(object sender, EventArgs e)
        {
            
            //判断有没有空的属性，如果有空的属性则返回错误提示
            if (!ValidEnvironment()) return;

            BuildCertificate();
        }

        /// <summary>
        /// 验证证书信息的有效性
        /// </summary>
        private void wizardControl1_NextButtonClick(WizardBase.WizardControl sender, WizardBase.WizardNextButtonClickEventArgs args)
        {
            WizardBase.WizardStep activeStep = sender.WizardSteps[sender.CurrentStepIndex];
            string sourceLegent = activeStep.Name;
            // Only the general-information step is validated on Next; the environment step is
            // checked on Finish.
            switch (sourceLegent)
            {
                case "stepGeneralInformation":
                    if (!ValidGeneralInformation())
                    {
                        args.Cancel = true;
                    }
                    break;
            }
        }

        /// <summary>
        /// 验证基本信息是否为空，并且到期日期晚于校准日期
        /// </summary>
        private bool ValidGeneralInformation()
        {
            bool bSuc = true;
            //清空错误提示
            errorProvider1.Clear();

            //证书编号不可为空
            if (txtCertificateNo.Text.Trim().Equals(""))
            {
                bSuc = false;
                errorProvider1.SetError(txtCertificateNo, Culture.CultureManager.Resources["Valid_IsEmpty_Error"]);
            }

            //到期日期必须晚于校准日期
            TimeSpan span = dtExpirationDate.Value - dtCalibrationDate.Value;
            // Equal dates are rejected too; the due date must be strictly later than the
            // calibration date.
            if (span.TotalMilliseconds <= 0)
            {
                bSuc = false;
                errorProvider1.SetError(dtExpirationDate, Culture.CultureManager.Resources["Valid_DueDate_Error"]);
            }
            return bSuc;
        }

        /// <summary>
        /// 验证环境温度是否都填入数据
        /// </summary>
        private bool ValidEnvironment()
        {
            //当前温度是否为空
            bool result = true ;
            // Shares errorProvider1 with the general-information check, so clearing here also
            // drops those marks.
            errorProvider1.Clear();

            GroupBox[] arrGrp = new GroupBox[2] { grpAsFoundEnv, grpAsLeftEnv };
            foreach (GroupBox grp in arrGrp)
            {
                foreach (Control ctl in grp.Controls)
                {
                    // Only SelvenoTextBox controls placed directly in the two environment groups are
                    // checked; labels are ignored.
                    if (ctl is SelvenoTextBox)
                        if (ctl.Text.Equals(""))
                        {
                            errorProvider1.SetError(ctl, Culture.CultureManager.Resources["Valid_IsEmpty_Error"]);
                            result = false;
                        }
                }
            }

            return result;
        }
        /// <summary>
        /// 点击取消按钮
        /// </summary>
        private void wizardControl1_CancelButtonClick(object sender, EventArgs e)
        {
            // Only sets the result; nothing is saved or rolled back, though a due-date update made
            // on opening remains.
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// 按“选择...”按钮
        /// </summary>
        private void btnSelectReferences_Click(object sender, EventArgs e)
        {
            // The current list and decimal count are passed in so the selection dialog starts from
            // what is shown. On cancel nothing here changes.
            frmSelectReferences ref1 = new frmSelectReferences(referenceList, referenceDecimalDigits, true);
            if (ref1.ShowDialog() == DialogResult.OK)
            {
                IsSelectedReference = true;
                referenceDecimalDigits = ref1.ReferenceDecimalDigits;
                // The list is replaced by the dialog's result, not merged with the previous one.
                referenceList = ref1.SelectedReferences;
                ReferenceListViewer.Show(listView1, referenceList);
            }
        }

        private void txtAsFoundExerTimes_TextChanged(object sender, EventArgs e)
        {
            int times;
            // A parsed count is written straight into the task data, so later reads of the task
            // see the edited value.
            if (int.TryParse(txtAsFoundExerTimes.Text, out times))
            {
                _task.AsFoundData.myExerciseCount=times;
            }
            else
            {
                // Non-numeric text is cleared. Setting "" raises this handler again; that parse
                // fails too but the text is already empty, so it stops there, and the stored count
                // keeps its last valid value.
                txtAsFoundExerTimes.Text = "";
            }
        }

        private void txtAsLeftExerTimes_TextChanged(object sender, EventArgs e)
        {
            int times;
            if (int.TryParse(txtAsLeftExerTimes.Text, out times))
            {
                _task.AsLeftData.myExerciseCount = times;
            }
            else
            {
                // Same rule as the as-found count: invalid text is cleared and the last valid
                // count stays in the task.
                txtAsLeftExerTimes.Text = "";
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmBuildCertificate));
            this.wizardControl1 = new WizardBase.WizardControl();
            this.stepGeneralInformation = new WizardBase.IntermediateStep();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.label31 = new System.Windows.Forms.Label();
            this.label33 = new System.Windows.Forms.Label();
            this.label32 = new System.Windows.Forms.Label();
            this.dtExpirationDate = new System.Windows.Forms.DateTimePicker();
            this.txtCertificateNo = new TalneRo.Controls.SelvenoTextBox(this.components);
            this.dtCalibrationDate = new System.Windows.Forms.DateTimePicker();
            this.btnCalibrationData = new TalneRo.Controls.GlassButton();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.lblAsLeftExerciseTimesUnit = new System.Windows.Forms.Label();
            this.txtAsLeftExerTimes = new TalneRo.Controls.SelvenoTextBox(this.components);
            this.label3 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.txtAsFoundExerTimes = new TalneRo.Controls.SelvenoTextBox(this.components);
            this.lblAsFoundExerciseTimesUnit = new System.Windows.Forms.Label();
            this.label30 = new System.Windows.Forms.Label();
            this.lblAsLeftResult = new System.Windows.Forms.Label();
            this.label40 = new System.Windows.Forms.Label();
            this.lblUUTNo = new System.Windows.Forms.Label();
            this.label46 = new System.Windows.Forms.Label();
            this.lblAsFoundResult = new System.Windows.Forms.Label();
            this.label45 = new System.Windows.Forms.Label();
            this.lblUUTType = new System.Windows.Forms.Label();
            this.stepReferences = new WizardBase.IntermediateStep();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.btnSelectReferences = new TalneRo.Controls.GlassButton();
            this.stepEnvironment = new WizardBase.IntermediateStep();
            this.grpAsLeftEnv = new System.Windows.Forms.GroupBox();
            this.lblAsLeftAtmosphericPressureUnit = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.lblAsLeftTemperatureUnit = new System.Windows.Forms.Label();
            this.txtALAtomsphericPressure = new TalneRo.Controls.SelvenoTextBox(this.components);
            this.txtALHumidity = new TalneRo.Controls.SelvenoTextBox(this.components);
            this.txtALTemperature = new TalneRo.Controls.SelvenoTextBox(this.components);
            this.label26 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.grpAsFoundEnv = new System.Windows.Forms.GroupBox();
            this.lblAsFoundAtmosphericPressureUnit = new System.Windows.Forms.Label();
            this.txtAFAtomsphericPressure = new TalneRo.Controls.SelvenoTextBox(this.components);
            this.label7 = new System.Windows.Forms.Label();
            this.txtAFHumidity = new TalneRo.Controls.SelvenoTextBox(this.components);
            this.lblAsFoundTemperatureUnit = new System.Windows.Forms.Label();
            this.txtAFTemperature = new TalneRo.Controls.SelvenoTextBox(this.components);
            this.label36 = new System.Windows.Forms.Label();
            this.label37 = new System.Windows.Forms.Label();
            this.label38 = new System.Windows.Forms.Label();
            this.intermediateStep1 = new WizardBase.IntermediateStep();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.stepGeneralInformation.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox7.SuspendLayout();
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
            this.wizardControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardControl1.HelpButtonEnabled = true;
            this.wizardControl1.HelpButtonVisible = false;
            this.wizardControl1.Location = new System.Drawing.Point(0, 0);
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.NextButtonEnabled = true;
            this.wizardControl1.NextButtonVisible = true;
            this.wizardControl1.Size = new System.Drawing.Size(772, 555);
            this.wizardControl1.WizardSteps.Add(this.stepGeneralInformation);
            this.wizardControl1.WizardSteps.Add(this.stepReferences);
            this.wizardControl1.WizardSteps.Add(this.stepEnvironment);
            this.wizardControl1.CancelButtonClick += new System.EventHandler(this.wizardControl1_CancelButtonClick);
            this.wizardControl1.FinishButtonClick += new System.EventHandler(this.wizardControl1_FinishButtonClick);
            this.wizardControl1.NextButtonClick += new WizardBase.WizardNextButtonClickEventHandler(this.wizardControl1_NextButtonClick);
            // 
            // stepGeneralInformation
            // 
            this.stepGeneralInformation.BindingImage = global::TalneRo.InsideModule.Properties.Resources.bgWindow;
            this.stepGeneralInformation.Controls.Add(this.groupBox2);
            this.stepGeneralInformation.Controls.Add(this.btnCalibrationData);
            this.stepGeneralInformation.Controls.Add(this.groupBox7);
            this.stepGeneralInformation.Name = "stepGeneralInformation";
            this.stepGeneralInformation.Subtitle = "  ";
            this.stepGeneralInformation.SubtitleFont = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.stepGeneralInformation.Title = "General Information";
            this.stepGeneralInformation.TitleFont = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.label31);
            this.groupBox2.Controls.Add(this.label33);
            this.groupBox2.Controls.Add(this.label32);
            this.groupBox2.Controls.Add(this.dtExpirationDate);
            this.groupBox2.Controls.Add(this.txtCertificateNo);
            this.groupBox2.Controls.Add(this.dtCalibrationDate);
            this.groupBox2.Location = new System.Drawing.Point(178, 321);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(419, 137);
            this.groupBox2.TabIndex = 24;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "Certificate Information";
            // 
            // label31
            // 
            this.label31.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label31.Location = new System.Drawing.Point(97, 31);
            this.label31.Name = "label31";
            this.label31.Size = new System.Drawing.Size(106, 15);
            this.label31.TabIndex = 3;
            this.label31.Text = "Certificate No.";
            this.label31.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label33
            // 
            this.label33.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label33.Location = new System.Drawing.Point(97, 65);
            this.label33.Name = "label33";
            this.label33.Size = new System.Drawing.Size(104, 15);
            this.label33.TabIndex = 1;
            this.label33.Text = "Calibration Date";
            this.label33.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label32
            // 
            this.label32.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label32.Location = new System.Drawing.Point(100, 100);
            this.label32.Name = "label32";
            this.label32.Size = new System.Drawing.Size(101, 15);
            this.label32.TabIndex = 2;
            this.label32.Text = "Due Date";
            this.label32.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // dtExpirationDate
            // 
            this.dtExpirationDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtExpirationDate.Location = new System.Drawing.Point(228, 98);
            this.dtExpirationDate.Name = "dtExpirationDate";
            this.dtExpirationDate.Size = new System.Drawing.Size(149, 21);
            this.dtExpirationDate.TabIndex = 5;
            // 
            // txtCertificateNo
            // 
            this.txtCertificateNo.EnterSendTabKey = false;
            this.txtCertificateNo.Location = new System.Drawing.Point(228, 28);
            this.txtCertificateNo.Name = "txtCertificateNo";
            this.txtCertificateNo.Size = new System.Drawing.Size(149, 21);
            this.txtCertificateNo.TabIndex = 4;
            // 
            // dtCalibrationDate
            // 
            this.dtCalibrationDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.dtCalibrationDate.Location = new System.Drawing.Point(228, 63);
            this.dtCalibrationDate.Name = "dtCalibrationDate";
            this.dtCalibrationDate.Size = new System.Drawing.Size(149, 21);
            this.dtCalibrationDate.TabIndex = 5;
            // 
            // btnCalibrationData
            // 
            this.btnCalibrationData.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btnCalibrationData.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCalibrationData.ForeColor = System.Drawing.Color.Black;
            this.btnCalibrationData.GlowColor = System.Drawing.Color.White;
            this.btnCalibrationData.Image = global::TalneRo.InsideModule.Properties.Resources.search24;
            this.btnCalibrationData.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnCalibrationData.InnerBorderColor = System.Drawing.Color.Gray;
            this.btnCalibrationData.Location = new System.Drawing.Point(12, 469);
            this.btnCalibrationData.Name = "btnCalibrationData";
            this.btnCalibrationData.Size = new System.Drawing.Size(154, 31);
            this.btnCalibrationData.TabIndex = 23;
            this.btnCalibrationData.Text = "Calibration Data";
            this.btnCalibrationData.Click += new System.EventHandler(this.btnCalibrationData_Click);
            // 
            // groupBox7
            // 
            this.groupBox7.Controls.Add(this.lblAsLeftExerciseTimesUnit);
            this.groupBox7.Controls.Add(this.label30);
            this.groupBox7.Controls.Add(this.lblAsLeftResult);
            this.groupBox7.Controls.Add(this.txtAsLeftExerTimes);
            this.groupBox7.Controls.Add(this.lblAsFoundExerciseTimesUnit);
            this.groupBox7.Controls.Add(this.label40);
            this.groupBox7.Controls.Add(this.label3);
            this.groupBox7.Controls.Add(this.lblUUTNo);
            this.groupBox7.Controls.Add(this.label46);
            this.groupBox7.Controls.Add(this.txtAsFoundExerTimes);
            this.groupBox7.Controls.Add(this.lblAsFoundResult);
            this.groupBox7.Controls.Add(this.label45);
            this.groupBox7.Controls.Add(this.lblUUTType);
            this.groupBox7.Controls.Add(this.label1);
            this.groupBox7.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox7.Location = new System.Drawing.Point(178, 75);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(419, 233);
            this.groupBox7.TabIndex = 20;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Calibration Result";
            // 
            // lblAsLeftExerciseTimesUnit
            // 
            this.lblAsLeftExerciseTimesUnit.AutoSize = true;
            this.lblAsLeftExerciseTimesUnit.Location = new System.Drawing.Point(305, 193);
            this.lblAsLeftExerciseTimesUnit.Name = "lblAsLeftExerciseTimesUnit";
            this.lblAsLeftExerciseTimesUnit.Size = new System.Drawing.Size(38, 15);
            this.lblAsLeftExerciseTimesUnit.TabIndex = 16;
            this.lblAsLeftExerciseTimesUnit.Text = "times";
            // 
            // txtAsLeftExerTimes
            // 
            this.txtAsLeftExerTimes.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(245)))));
            this.txtAsLeftExerTimes.EnterSendTabKey = false;
            this.txtAsLeftExerTimes.IsNumberic = true;
            this.txtAsLeftExerTimes.Location = new System.Drawing.Point(228, 190);
            this.txtAsLeftExerTimes.Name = "txtAsLeftExerTimes";
            this.txtAsLeftExerTimes.Size = new System.Drawing.Size(65, 21);
            this.txtAsLeftExerTimes.TabIndex = 14;
            this.txtAsLeftExerTimes.Tag = "";
            this.txtAsLeftExerTimes.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtAsLeftExerTimes.TextChanged += new System.EventHandler(this.txtAsLeftExerTimes_TextChanged);
            // 
            // label3
            // 
            this.label3.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(23, 192);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(180, 17);
            this.label3.TabIndex = 12;
            this.label3.Text = "As Left Exercise Times";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label1
            // 
            this.label1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(6, 158);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(197, 20);
            this.label1.TabIndex = 11;
            this.label1.Text = "As Found Exercise Times";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // txtAsFoundExerTimes
            // 
            this.txtAsFoundExerTimes.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(245)))));
            this.txtAsFoundExerTimes.EnterSendTabKey = false;
            this.txtAsFoundExerTimes.IsNumberic = true;
            this.txtAsFoundExerTimes.Location = new System.Drawing.Point(228, 158);
            this.txtAsFoundExerTimes.Name = "txtAsFoundExerTimes";
            this.txtAsFoundExerTimes.Size = new System.Drawing.Size(65, 21);
            this.txtAsFoundExerTimes.TabIndex = 13;
            this.txtAsFoundExerTimes.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtAsFoundExerTimes.TextChanged += new System.EventHandler(this.txtAsFoundExerTimes_TextChanged);
            // 
            // lblAsFoundExerciseTimesUnit
            // 
            this.lblAsFoundExerciseTimesUnit.AutoSize = true;
            this.lblAsFoundExerciseTimesUnit.Location = new System.Drawing.Point(305, 163);
            this.lblAsFoundExerciseTimesUnit.Name = "lblAsFoundExerciseTimesUnit";
            this.lblAsFoundExerciseTimesUnit.Size = new System.Drawing.Size(38, 15);
            this.lblAsFoundExerciseTimesUnit.TabIndex = 15;
            this.lblAsFoundExerciseTimesUnit.Text = "times";
            // 
            // label30
            // 
            this.label30.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label30.Location = new System.Drawing.Point(88, 127);
            this.label30.Name = "label30";
            this.label30.Size = new System.Drawing.Size(115, 17);
            this.label30.TabIndex = 2;
            this.label30.Text = "As Left Result";
            this.label30.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblAsLeftResult
            // 
            this.lblAsLeftResult.AutoSize = true;
            this.lblAsLeftResult.Location = new System.Drawing.Point(225, 128);
            this.lblAsLeftResult.Name = "lblAsLeftResult";
            this.lblAsLeftResult.Size = new System.Drawing.Size(49, 15);
            this.lblAsLeftResult.TabIndex = 8;
            this.lblAsLeftResult.Text = "[Result]";
            this.lblAsLeftResult.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label40
            // 
            this.label40.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label40.Location = new System.Drawing.Point(64, 96);
            this.label40.Name = "label40";
            this.label40.Size = new System.Drawing.Size(139, 17);
            this.label40.TabIndex = 2;
            this.label40.Text = "As Found Result";
            this.label40.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblUUTNo
            // 
            this.lblUUTNo.AutoSize = true;
            this.lblUUTNo.Location = new System.Drawing.Point(225, 67);
            this.lblUUTNo.Name = "lblUUTNo";
            this.lblUUTNo.Size = new System.Drawing.Size(60, 15);
            this.lblUUTNo.TabIndex = 1;
            this.lblUUTNo.Text = "[UUT No.]";
            // 
            // label46
            // 
            this.label46.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label46.Location = new System.Drawing.Point(94, 67);
            this.label46.Name = "label46";
            this.label46.Size = new System.Drawing.Size(107, 15);
            this.label46.TabIndex = 0;
            this.label46.Text = "UUT ID";
            this.label46.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblAsFoundResult
            // 
            this.lblAsFoundResult.AutoSize = true;
            this.lblAsFoundResult.Location = new System.Drawing.Point(225, 97);
            this.lblAsFoundResult.Name = "lblAsFoundResult";
            this.lblAsFoundResult.Size = new System.Drawing.Size(49, 15);
            this.lblAsFoundResult.TabIndex = 8;
            this.lblAsFoundResult.Text = "[Result]";
            this.lblAsFoundResult.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label45
            // 
            this.label45.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label45.Location = new System.Drawing.Point(94, 30);
            this.label45.Name = "label45";
            this.label45.Size = new System.Drawing.Size(107, 23);
            this.label45.TabIndex = 0;
            this.label45.Text = "UUT Type";
            this.label45.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // lblUUTType
            // 
            this.lblUUTType.AutoSize = true;
            this.lblUUTType.Location = new System.Drawing.Point(225, 34);
            this.lblUUTType.Name = "lblUUTType";
            this.lblUUTType.Size = new System.Drawing.Size(69, 15);
            this.lblUUTType.TabIndex = 1;
            this.lblUUTType.Text = "[UUT Type.]";
            // 
            // stepReferences
            // 
            this.stepReferences.BindingImage = global::TalneRo.InsideModule.Properties.Resources.bgWindow;
            this.stepReferences.Controls.Add(this.listView1);
            this.stepReferences.Controls.Add(this.btnSelectReferences);
            this.stepReferences.Name = "stepReferences";
            this.stepReferences.Subtitle = "";
            this.stepReferences.SubtitleFont = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.stepReferences.Title = "References";
            this.stepReferences.TitleFont = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // 
            // listView1
            // 
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3});
            this.listView1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.listView1.HeaderStyle = System.Windows.Forms.ColumnHeaderStyle.None;
            this.listView1.Location = new System.Drawing.Point(26, 85);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(711, 351);
            this.listView1.TabIndex = 0;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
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
            this.btnSelectReferences.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btnSelectReferences.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSelectReferences.ForeColor = System.Drawing.Color.Black;
            this.btnSelectReferences.GlowColor = System.Drawing.Color.White;
            this.btnSelectReferences.Image = global::TalneRo.InsideModule.Properties.Resources.search24;
            this.btnSelectReferences.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSelectReferences.InnerBorderColor = System.Drawing.Color.Gray;
            this.btnSelectReferences.Location = new System.Drawing.Point(22, 446);
            this.btnSelectReferences.Name = "btnSelectReferences";
            this.btnSelectReferences.Size = new System.Drawing.Size(116, 31);
            this.btnSelectReferences.TabIndex = 17;
            this.btnSelectReferences.Text = "&Select...      ";
            this.btnSelectReferences.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnSelectReferences.Click += new System.EventHandler(this.btnSelectReferences_Click);
            // 
            // stepEnvironment
            // 
            this.stepEnvironment.BindingImage = global::TalneRo.InsideModule.Properties.Resources.bgWindow;
            this.stepEnvironment.Controls.Add(this.grpAsLeftEnv);
            this.stepEnvironment.Controls.Add(this.grpAsFoundEnv);
            this.stepEnvironment.Name = "stepEnvironment";
            this.stepEnvironment.Subtitle = "";
            this.stepEnvironment.SubtitleFont = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.stepEnvironment.Title = "Calibration Environment";
            this.stepEnvironment.TitleFont = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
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
            this.grpAsLeftEnv.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpAsLeftEnv.Location = new System.Drawing.Point(192, 293);
            this.grpAsLeftEnv.Name = "grpAsLeftEnv";
            this.grpAsLeftEnv.Size = new System.Drawing.Size(372, 188);
            this.grpAsLeftEnv.TabIndex = 24;
            this.grpAsLeftEnv.TabStop = false;
            this.grpAsLeftEnv.Text = "As Left Environment";
            // 
            // lblAsLeftAtmosphericPressureUnit
            // 
            this.lblAsLeftAtmosphericPressureUnit.AutoSize = true;
            this.lblAsLeftAtmosphericPressureUnit.Location = new System.Drawing.Point(312, 139);
            this.lblAsLeftAtmosphericPressureUnit.Name = "lblAsLeftAtmosphericPressureUnit";
            this.lblAsLeftAtmosphericPressureUnit.Size = new System.Drawing.Size(28, 15);
            this.lblAsLeftAtmosphericPressureUnit.TabIndex = 15;
            this.lblAsLeftAtmosphericPressureUnit.Text = "kPa";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(313, 92);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(18, 15);
            this.label2.TabIndex = 14;
            this.label2.Text = "%";
            // 
            // lblAsLeftTemperatureUnit
            // 
            this.lblAsLeftTemperatureUnit.AutoSize = true;
            this.lblAsLeftTemperatureUnit.Location = new System.Drawing.Point(312, 46);
            this.lblAsLeftTemperatureUnit.Name = "lblAsLeftTemperatureUnit";
            this.lblAsLeftTemperatureUnit.Size = new System.Drawing.Size(19, 15);
            this.lblAsLeftTemperatureUnit.TabIndex = 13;
            this.lblAsLeftTemperatureUnit.Text = "°F";
            // 
            // txtALAtomsphericPressure
            // 
            this.txtALAtomsphericPressure.EnterSendTabKey = false;
            this.txtALAtomsphericPressure.IsNumberic = true;
            this.txtALAtomsphericPressure.Location = new System.Drawing.Point(160, 136);
            this.txtALAtomsphericPressure.Name = "txtALAtomsphericPressure";
            this.txtALAtomsphericPressure.Size = new System.Drawing.Size(143, 21);
            this.txtALAtomsphericPressure.TabIndex = 9;
            // 
            // txtALHumidity
            // 
            this.txtALHumidity.EnterSendTabKey = false;
            this.txtALHumidity.IsNumberic = true;
            this.txtALHumidity.Location = new System.Drawing.Point(160, 90);
            this.txtALHumidity.Name = "txtALHumidity";
            this.txtALHumidity.Size = new System.Drawing.Size(143, 21);
            this.txtALHumidity.TabIndex = 9;
            // 
            // txtALTemperature
            // 
            this.txtALTemperature.EnterSendTabKey = false;
            this.txtALTemperature.IsNumberic = true;
            this.txtALTemperature.Location = new System.Drawing.Point(160, 44);
            this.txtALTemperature.Name = "txtALTemperature";
            this.txtALTemperature.Size = new System.Drawing.Size(143, 21);
            this.txtALTemperature.TabIndex = 9;
            // 
            // label26
            // 
            this.label26.Location = new System.Drawing.Point(28, 121);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(102, 48);
            this.label26.TabIndex = 6;
            this.label26.Text = "Atmospheric\r\nPressure";
            this.label26.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label27
            // 
            this.label27.Location = new System.Drawing.Point(28, 91);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(102, 15);
            this.label27.TabIndex = 5;
            this.label27.Text = "Humidity";
            this.label27.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label28
            // 
            this.label28.Location = new System.Drawing.Point(32, 46);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(99, 15);
            this.label28.TabIndex = 3;
            this.label28.Text = "Temperature";
            this.label28.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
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
            this.grpAsFoundEnv.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpAsFoundEnv.Location = new System.Drawing.Point(192, 74);
            this.grpAsFoundEnv.Name = "grpAsFoundEnv";
            this.grpAsFoundEnv.Size = new System.Drawing.Size(372, 188);
            this.grpAsFoundEnv.TabIndex = 23;
            this.grpAsFoundEnv.TabStop = false;
            this.grpAsFoundEnv.Text = "As Found Environment";
            // 
            // lblAsFoundAtmosphericPressureUnit
            // 
            this.lblAsFoundAtmosphericPressureUnit.AutoSize = true;
            this.lblAsFoundAtmosphericPressureUnit.Location = new System.Drawing.Point(310, 140);
            this.lblAsFoundAtmosphericPressureUnit.Name = "lblAsFoundAtmosphericPressureUnit";
            this.lblAsFoundAtmosphericPressureUnit.Size = new System.Drawing.Size(28, 15);
            this.lblAsFoundAtmosphericPressureUnit.TabIndex = 12;
            this.lblAsFoundAtmosphericPressureUnit.Text = "kPa";
            // 
            // txtAFAtomsphericPressure
            // 
            this.txtAFAtomsphericPressure.EnterSendTabKey = false;
            this.txtAFAtomsphericPressure.IsNumberic = true;
            this.txtAFAtomsphericPressure.Location = new System.Drawing.Point(160, 138);
            this.txtAFAtomsphericPressure.Name = "txtAFAtomsphericPressure";
            this.txtAFAtomsphericPressure.Size = new System.Drawing.Size(143, 21);
            this.txtAFAtomsphericPressure.TabIndex = 9;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(310, 96);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(18, 15);
            this.label7.TabIndex = 11;
            this.label7.Text = "%";
            // 
            // txtAFHumidity
            // 
            this.txtAFHumidity.EnterSendTabKey = false;
            this.txtAFHumidity.IsNumberic = true;
            this.txtAFHumidity.Location = new System.Drawing.Point(161, 92);
            this.txtAFHumidity.Name = "txtAFHumidity";
            this.txtAFHumidity.Size = new System.Drawing.Size(143, 21);
            this.txtAFHumidity.TabIndex = 9;
            // 
            // lblAsFoundTemperatureUnit
            // 
            this.lblAsFoundTemperatureUnit.AutoSize = true;
            this.lblAsFoundTemperatureUnit.Location = new System.Drawing.Point(310, 44);
            this.lblAsFoundTemperatureUnit.Name = "lblAsFoundTemperatureUnit";
            this.lblAsFoundTemperatureUnit.Size = new System.Drawing.Size(19, 15);
            this.lblAsFoundTemperatureUnit.TabIndex = 10;
            this.lblAsFoundTemperatureUnit.Text = "°F";
            // 
            // txtAFTemperature
            // 
            this.txtAFTemperature.EnterSendTabKey = false;
            this.txtAFTemperature.IsNumberic = true;
            this.txtAFTemperature.Location = new System.Drawing.Point(161, 42);
            this.txtAFTemperature.Name = "txtAFTemperature";
            this.txtAFTemperature.Size = new System.Drawing.Size(143, 21);
            this.txtAFTemperature.TabIndex = 9;
            // 
            // label36
            // 
            this.label36.Location = new System.Drawing.Point(32, 125);
            this.label36.Name = "label36";
            this.label36.Size = new System.Drawing.Size(98, 48);
            this.label36.TabIndex = 6;
            this.label36.Text = "Atmospheric\r\nPressure";
            this.label36.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label37
            // 
            this.label37.Location = new System.Drawing.Point(28, 94);
            this.label37.Name = "label37";
            this.label37.Size = new System.Drawing.Size(102, 15);
            this.label37.TabIndex = 5;
            this.label37.Text = "Humidity";
            this.label37.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // label38
            // 
            this.label38.Location = new System.Drawing.Point(28, 46);
            this.label38.Name = "label38";
            this.label38.Size = new System.Drawing.Size(102, 15);
            this.label38.TabIndex = 3;
            this.label38.Text = "Temperature";
            this.label38.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // intermediateStep1
            // 
            this.intermediateStep1.BindingImage = ((System.Drawing.Image)(resources.GetObject("intermediateStep1.BindingImage")));
            this.intermediateStep1.Name = "intermediateStep1";
            this.intermediateStep1.SubtitleFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.intermediateStep1.Title = "New WizardControl step.";
            this.intermediateStep1.TitleFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Bold);
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // frmBuildCertificate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(245)))));
            this.ClientSize = new System.Drawing.Size(772, 555);
            this.ControlBox = false;
            this.Controls.Add(this.wizardControl1);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.Name = "frmBuildCertificate";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Build Certificate";
            this.stepGeneralInformation.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            this.groupBox7.PerformLayout();
            this.stepReferences.ResumeLayout(false);
            this.stepEnvironment.ResumeLayout(false);
            this.grpAsLeftEnv.ResumeLayout(false);
            this.grpAsLeftEnv.PerformLayout();
            this.grpAsFoundEnv.ResumeLayout(false);
            this.grpAsFoundEnv.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private WizardBase.WizardControl wizardControl1;
        private WizardBase.IntermediateStep stepGeneralInformation;
        private WizardBase.IntermediateStep intermediateStep1;
        private WizardBase.IntermediateStep stepReferences;
        private WizardBase.IntermediateStep stepEnvironment;
        private System.Windows.Forms.Label lblUUTType;
        private System.Windows.Forms.Label lblUUTNo;
        private System.Windows.Forms.Label label45;
        private System.Windows.Forms.Label label46;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.Label lblAsLeftAtmosphericPressureUnit;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label lblAsLeftTemperatureUnit;
        private SelvenoTextBox txtALAtomsphericPressure;
        private SelvenoTextBox txtALHumidity;
        private SelvenoTextBox txtALTemperature;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label lblAsFoundAtmosphericPressureUnit;
        private SelvenoTextBox txtAFAtomsphericPressure;
        private System.Windows.Forms.Label label7;
        private SelvenoTextBox txtAFHumidity;
        private System.Windows.Forms.Label lblAsFoundTemperatureUnit;
        private SelvenoTextBox txtAFTemperature;
        private System.Windows.Forms.Label label36;
        private System.Windows.Forms.Label label37;
        private System.Windows.Forms.Label label38;
        private System.Windows.Forms.DateTimePicker dtExpirationDate;
        private System.Windows.Forms.DateTimePicker dtCalibrationDate;
        private SelvenoTextBox txtCertificateNo;
        private System.Windows.Forms.Label label31;
        private System.Windows.Forms.Label label32;
        private System.Windows.Forms.Label label33;
        private System.Windows.Forms.Label lblAsFoundResult;
        private System.Windows.Forms.Label label40;
        private System.Windows.Forms.Label lblAsLeftResult;
        private System.Windows.Forms.Label label30;
        private GlassButton btnCalibrationData;
        private GlassButton btnSelectReferences;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.GroupBox grpAsLeftEnv;
        private System.Windows.Forms.GroupBox grpAsFoundEnv;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.Label lblAsLeftExerciseTimesUnit;
        private SelvenoTextBox txtAsFoundExerTimes;
        private SelvenoTextBox txtAsLeftExerTimes;
        private System.Windows.Forms.Label lblAsFoundExerciseTimesUnit;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label1;
    }
}
