/*
 * A two-step wizard: the first step picks an asset type, the assets and the environment values,
 * and the second lists a manual-entry row followed by the reference devices found by a scan. Next
 * checks the first step before moving on. Finish resolves the selected device to a registered
 * reference, builds one calibration data object per task from the asset model's profile, and
 * stores it as as-found or as-left data. Scanned devices other than the one handed to the caller
 * are released on every rescan and when the form closes.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TalneRo.Base;
using TalneRo.BizModel;
using TalneRo.Culture;
using TalneRo.DataAccess;
using TalneRo.Machine.Base;
using WizardBase;

namespace TalneRo.InsideModule.CalibrationV2
{
    /// <summary>
    /// First step of MainForm.CalibrationWizard: picks the assets to calibrate (one asset type; several
    /// only for gauges), the calibration environment and the reference device found by DeviceScanner,
    /// or none for manual entry. On OK every task in TaskList holds TaskID, Asset, CalDate and the
    /// as-found data (as-left data on the as-left pass) made from the model's profile points, with
    /// CalProfile, CalReferences and the environment set.
    /// </summary>
    public class frmCalibrationWizard : Form
    {
        #region Member Variables
        /// <summary>
        /// Read inside InitializeComponent for the step title, so a constructor must set it before
        /// calling InitializeComponent.
        /// </summary>
        private readonly bool isAsLeftPass;
        /// <summary>
        /// Holds the caller's own list on the as-left pass; on the as-found pass Finish replaces it
        /// with newly created tasks.
        /// </summary>
        private List<NewCalibrationTask> taskList = new List<NewCalibrationTask>();
        /// <summary>
        /// Devices from the latest scan; ReleaseUnusedReferences walks this list.
        /// </summary>
        private List<IReference> scannedReferences = new List<IReference>();

        private WizardControl wizardControl1 = new WizardControl();
        private IntermediateStep stepAssets = new IntermediateStep();
        private IntermediateStep stepReference = new IntermediateStep();
        private ComboBox cboAssetType = new ComboBox();
        private ListView lvAssets = new ListView();
        private TextBox txtTemperature = new TextBox();
        private TextBox txtHumidity = new TextBox();
        private TextBox txtAtmospheric = new TextBox();
        private ListView lvReferences = new ListView();
        private Button btnScan = new Button();
        private Label lblScanInfo = new Label();
        #endregion

        #region Properties
        /// <summary>
        /// Filled only after the dialog ends with OK.
        /// </summary>
        public List<NewCalibrationTask> TaskList { get { return taskList; } }
        /// <summary>The registered reference of the chosen device; null for manual entry.</summary>
        public Reference AutoReference { get; private set; }
        /// <summary>The chosen reference device; null for manual entry.</summary>
        public IReference IOCommReference { get; private set; }
        /// <summary>
        /// PressureRange.Empty when the manual-entry row is chosen.
        /// </summary>
        public PressureRange ReferenceRange { get; private set; }
        #endregion

        #region Constructors
        /// <summary>As-found pass: the user picks the assets.</summary>
        public frmCalibrationWizard()
        {
            InitializeComponent();
            foreach (AssetType type in new[] { AssetType.Gauge, AssetType.Transmitter, AssetType.Switch })
                cboAssetType.Items.Add(type);
            // The handler is attached before the index is set, so setting index 0 raises
            // SelectedIndexChanged and loads the first type's assets.
            cboAssetType.SelectedIndexChanged += delegate { LoadAssets(); };
            cboAssetType.SelectedIndex = 0;
        }

        /// <summary>As-left pass over the given tasks (the same objects are returned in TaskList).</summary>
        public frmCalibrationWizard(List<NewCalibrationTask> tasks)
        {
            // Set before InitializeComponent so the first step gets the as-left title.
            isAsLeftPass = true;
            // The same list object is kept, so Finish writes AsLeftData straight into the caller's
            // tasks.
            taskList = tasks;
            InitializeComponent();
            // The type is fixed, LoadAssets is never hooked here, and the list shows only the
            // given tasks without checkboxes; Next skips its asset checks on this pass.
            cboAssetType.Enabled = false;
            lvAssets.CheckBoxes = false;
            if (tasks.Count > 0)
                cboAssetType.Items.Add(tasks[0].Asset.AssetType);
            // With one task this selects index 0; with no tasks there are no items and the index
            // becomes -1.
            cboAssetType.SelectedIndex = cboAssetType.Items.Count - 1;
            foreach (NewCalibrationTask task in tasks)
                lvAssets.Items.Add(CreateAssetItem(task.Asset.AssetID, task.Asset.AssetNo, task.Asset.AssetName, task.Asset.SerialNumber));
        }
        #endregion

        #region Layout
        /// <summary>
        /// Shared by both constructors; the environment boxes start from the stored system
        /// settings, which the manual switch form writes back after a save.
        /// </summary>
        private void InitializeComponent()
        {
            this.Text = CultureManager.Resources["ExecuteCalibration"];
            this.StartPosition = FormStartPosition.CenterParent;
            this.Size = new Size(800, 600);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = this.MinimizeBox = false;

            wizardControl1.Dock = DockStyle.Fill;
            wizardControl1.BackButtonText = CultureManager.Resources["BackButtonText"];
            wizardControl1.NextButtonText = CultureManager.Resources["NextButtonText"];
            wizardControl1.CancelButtonText = CultureManager.Resources["CancelButtonText"];
            wizardControl1.FinishButtonText = CultureManager.Resources["FinishButtonText"];
            wizardControl1.HelpButtonVisible = false;

            stepAssets.Title = CultureManager.Resources[isAsLeftPass ? "AsLeftCal" : "AsFoundCal"];
            stepAssets.Subtitle = CultureManager.Resources["GeneralInformation"];
            cboAssetType.DropDownStyle = ComboBoxStyle.DropDownList;
            cboAssetType.Format += delegate(object s, ListControlConvertEventArgs e)
            {
                e.Value = EnumHelper.GetEnumDescriptionWithResx(typeof(AssetType), e.ListItem.ToString());
            };
            cboAssetType.SetBounds(140, 72, 200, 24);
            lvAssets.SetBounds(20, 104, 740, 300);
            lvAssets.View = View.Details;
            lvAssets.FullRowSelect = true;
            lvAssets.CheckBoxes = true;
            lvAssets.Columns.Add(CultureManager.Resources["AssetMgr_GeneralInfo_AssetNo"], 180);
            lvAssets.Columns.Add(CultureManager.Resources["AssetMgr_GeneralInfo_AssetName"], 260);
            lvAssets.Columns.Add(CultureManager.Resources["SN2"], 260);
            stepAssets.Controls.Add(NewLabel(CultureManager.Resources["AssetMgr_GeneralInfo_AssetType"], 20, 75));
            stepAssets.Controls.Add(cboAssetType);
            stepAssets.Controls.Add(lvAssets);
            stepAssets.Controls.Add(NewLabel(CultureManager.Resources["Calibration_Temperature"], 20, 420));
            stepAssets.Controls.Add(NewLabel(CultureManager.Resources["Calibration_Humidity"], 20, 450));
            stepAssets.Controls.Add(NewLabel(CultureManager.Resources["AtmosphericPressure"], 20, 480));
            txtTemperature.SetBounds(200, 417, 100, 24);
            txtHumidity.SetBounds(200, 447, 100, 24);
            txtAtmospheric.SetBounds(200, 477, 100, 24);
            stepAssets.Controls.Add(txtTemperature);
            stepAssets.Controls.Add(txtHumidity);
            stepAssets.Controls.Add(txtAtmospheric);
            stepAssets.Controls.Add(NewLabel(SystemSetDAO.Instance["TemperatureUnit"], 310, 420));
            stepAssets.Controls.Add(NewLabel("%", 310, 450));
            stepAssets.Controls.Add(NewLabel(SystemSetDAO.Instance["AtmosphericPressureUnit"], 310, 480));
            txtTemperature.Text = SystemSetDAO.Instance["Temperature"];
            txtHumidity.Text = SystemSetDAO.Instance["Humidity"];
            txtAtmospheric.Text = SystemSetDAO.Instance["AtmosphericPressure"];

            stepReference.Title = CultureManager.Resources["Reference"];
            stepReference.Subtitle = CultureManager.Resources["Calibration_SelectReferencePrompt"];
            btnScan.Text = CultureManager.Resources["CalibrationWizard_ScanReferences"];
            btnScan.SetBounds(20, 72, 120, 28);
            btnScan.Click += delegate { ScanReferences(); };
            lblScanInfo.SetBounds(150, 78, 600, 20);
            lvReferences.SetBounds(20, 110, 740, 360);
            lvReferences.View = View.Details;
            lvReferences.FullRowSelect = true;
            lvReferences.HideSelection = false;
            lvReferences.MultiSelect = false;
            lvReferences.Columns.Add(CultureManager.Resources["Reference"], 240);
            lvReferences.Columns.Add(CultureManager.Resources["ID"], 200);
            lvReferences.Columns.Add(CultureManager.Resources["RangeLabel"], 280);
            stepReference.Controls.Add(btnScan);
            stepReference.Controls.Add(lblScanInfo);
            stepReference.Controls.Add(lvReferences);
            AddManualEntryRow();

            wizardControl1.WizardSteps.Add(stepAssets);
            wizardControl1.WizardSteps.Add(stepReference);
            wizardControl1.NextButtonClick += wizardControl1_NextButtonClick;
            wizardControl1.FinishButtonClick += wizardControl1_FinishButtonClick;
            wizardControl1.CancelButtonClick += delegate { this.DialogResult = DialogResult.Cancel; };
            this.Controls.Add(wizardControl1);
            this.FormClosed += delegate { ReleaseUnusedReferences(); };
        }

        private static Label NewLabel(string text, int x, int y)
        {
            Label label = new Label();
            label.Text = text;
            label.AutoSize = true;
            label.Location = new Point(x, y);
            return label;
        }

        private static ListViewItem CreateAssetItem(string assetID, string assetNo, string name, string sn)
        {
            ListViewItem item = new ListViewItem(new[] { assetNo, name, sn });
            // The asset ID rides in Tag and is used by Finish to load the full asset.
            item.Tag = assetID;
            return item;
        }

        /// <summary>The first row of the reference list stands for "no device": values typed by hand.</summary>
        private void AddManualEntryRow()
        {
            // This row has no Tag, which is how Finish recognises manual entry.
            ListViewItem item = new ListViewItem(new[] { CultureManager.Resources["Manualinputmode"], "", "" });
            lvReferences.Items.Add(item);
            // Selected by default so Finish without a scan means manual entry.
            item.Selected = true;
        }
        #endregion

        #region Utility Methods
        private void LoadAssets()
        {
            lvAssets.Items.Clear();
            AssetType type = (AssetType)cboAssetType.SelectedItem;
            // All assets are queried with empty filters and then narrowed to the chosen type in
            // memory.
            foreach (DataRow row in new AssetDAO().Query("", "", "").Rows)
            {
                // Compares the stored numeric value of the type column with the enum's integer
                // value.
                if (Convert.ToInt32(row["AssetType"]) != (int)type)
                    continue;
                lvAssets.Items.Add(CreateAssetItem(row["AssetID"].ToString(), row["AssetNo"].ToString(),
                    row["AssetName"].ToString(), row["SerialNumber"] == DBNull.Value ? "" : row["SerialNumber"].ToString()));
            }
        }

        private void ScanReferences()
        {
            Cursor = Cursors.WaitCursor;
            try
            {
                // Disposes the previous scan's unused devices before the list is replaced, so none
                // are left open.
                ReleaseUnusedReferences();
                scannedReferences = new DeviceScanner().AutoScanReferences((AssetType)cboAssetType.SelectedItem);
                lvReferences.Items.Clear();
                AddManualEntryRow();
                foreach (IReference device in scannedReferences)
                {
                    string deviceType = device.ReadDeviceType();
                    string deviceID = device.ReadDeviceID();
                    PressureRange range = device.ReadRange();
                    // A device is listed only when its type, ID and range all read back non-empty.
                    if (string.IsNullOrEmpty(deviceType) || string.IsNullOrEmpty(deviceID) || range.IsEmpty())
                        continue;
                    ListViewItem item = new ListViewItem(new[] { deviceType, deviceID, range.ToString() });
                    // Finish unpacks this pair as element 0 the device and element 1 its range.
                    item.Tag = new object[] { device, range };
                    lvReferences.Items.Add(item);
                }
                lblScanInfo.Text = lvReferences.Items.Count > 1
                    ? CultureManager.Resources["CalibrationWizard_FoundReferences"]
                    : CultureManager.Resources["CalibrationWizard_Detecting_DetectFailedDesc"];
                // More than one item means at least one device beyond the manual row, and the
                // first device is preselected.
                if (lvReferences.Items.Count > 1)
                    lvReferences.Items[1].Selected = true;
            }
            finally
            {
                // Runs even when the scan throws, so the wait cursor is always restored.
                Cursor = Cursors.Default;
            }
        }

        /// <summary>Disposes every scanned device except the one handed to the caller.</summary>
        private void ReleaseUnusedReferences()
        {
            foreach (IReference device in scannedReferences)
            {
                // Only online MachineBase devices are disposed; the chosen IOCommReference is kept
                // alive for the caller.
                MachineBase machine = device as MachineBase;
                if (device != IOCommReference && machine != null && machine.Online)
                    machine.Dispose();
            }
        }

        private bool TryReadEnvironment(out float temperature, out float humidity, out float atmospheric)
        {
            // The && chain stops at the first failed parse, so these outs need a value first;
            // "abc" for temperature returns false with humidity and atmospheric left at 0.
            humidity = atmospheric = 0;
            return float.TryParse(txtTemperature.Text.Trim(), out temperature)
                && float.TryParse(txtHumidity.Text.Trim(), out humidity)
                && float.TryParse(txtAtmospheric.Text.Trim(), out atmospheric);
        }

        /// <summary>
        /// Creates the pass's data from the model's profile (as-left uses the as-left profile when
        /// the model has one). Returns null when the model has no usable profile.
        /// </summary>
        private static NewCalibrationData CreateCalibrationData(Asset asset, bool asLeft)
        {
            // The as-left pass falls back to the as-found profile when the model has no as-left
            // profile.
            Profile profile = asLeft && asset.Model.AsLeftProfile != null ? asset.Model.AsLeftProfile : asset.Model.AsFoundProfile;
            if (profile == null)
                return null;
            NewCalibrationData data = null;
            // A switch needs switch points; every other type needs set points, with transmitters
            // getting transmitter data and anything else gauge data.
            if (asset.AssetType == AssetType.Switch)
            {
                if (profile.SwitchCalibrationPoints != null && profile.SwitchCalibrationPoints.Count > 0)
                    data = new NewPressureSwitchCalibrationData(profile.GetSwitchSetPoint(false), asset);
            }
            else
            {
                List<List<double>> points = profile.GetSetPoints(false);
                if (points != null && points.Count > 0)
                {
                    if (asset.AssetType == AssetType.Transmitter)
                        data = new NewTransmitterCalibrationData(points, asset);
                    else
                        data = new NewGaugeCalibrationData(points, asset);
                }
            }
            if (data != null)
                data.CalProfile = profile;
            return data;
        }
        #endregion

        #region Event handlers
        private void wizardControl1_NextButtonClick(WizardControl sender, WizardNextButtonClickEventArgs args)
        {
            float t, h, p;
            // On the as-found pass at least one asset must be checked; the environment check below
            // applies to both passes.
            if (!isAsLeftPass && lvAssets.CheckedItems.Count == 0)
            {
                MessageBox.Show(CultureManager.Resources["Valid_IsEmpty_Error"], CultureManager.Resources["Infomation"], MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // Cancelling keeps the wizard on the first step.
                args.Cancel = true;
            }
            else if (!isAsLeftPass && lvAssets.CheckedItems.Count > 1 && (AssetType)cboAssetType.SelectedItem != AssetType.Gauge)
            {
                // Only gauges are calibrated in a batch (MainForm.ExecuteCalibration).
                MessageBox.Show(CultureManager.Resources["Model_AssetTypePrompt"], CultureManager.Resources["Infomation"], MessageBoxButtons.OK, MessageBoxIcon.Warning);
                args.Cancel = true;
            }
            else if (!TryReadEnvironment(out t, out h, out p))
            {
                MessageBox.Show(CultureManager.Resources["CalibrationWizard_InputDataError"], CultureManager.Resources["Infomation"], MessageBoxButtons.OK, MessageBoxIcon.Warning);
                args.Cancel = true;
            }
        }

        private void wizardControl1_FinishButtonClick(object sender, EventArgs e)
        {
            float temperature, humidity, atmospheric;
            // The result is ignored because Next has already validated these fields when the first
            // step was left.
            TryReadEnvironment(out temperature, out humidity, out atmospheric);

            ListViewItem selected = lvReferences.SelectedItems.Count > 0 ? lvReferences.SelectedItems[0] : null;
            // The manual row has no Tag, which gives a null device, no reference and an empty
            // range.
            object[] device = selected == null ? null : selected.Tag as object[];
            IOCommReference = device == null ? null : (IReference)device[0];
            ReferenceRange = device == null ? PressureRange.Empty : (PressureRange)device[1];
            // The device ID column is looked up as the reference's serial number.
            AutoReference = IOCommReference == null ? null : new ReferenceDAO().GetReferenceBySN(selected.SubItems[1].Text);
            if (IOCommReference != null && AutoReference == null)
            {
                // A device must be registered before its readings can stand on a certificate.
                MessageBox.Show(CultureManager.Resources["Calibration_AddReferencePrompt"], CultureManager.Resources["Infomation"], MessageBoxButtons.OK, MessageBoxIcon.Warning);
                // DialogResult stays unset, so the form stays open; clearing the device lets
                // ReleaseUnusedReferences dispose it when the form closes.
                IOCommReference = null;
                return;
            }

            List<NewCalibrationTask> tasks = new List<NewCalibrationTask>();
            if (isAsLeftPass)
                tasks.AddRange(taskList);
            else
                foreach (ListViewItem item in lvAssets.CheckedItems)
                    tasks.Add(new NewCalibrationTask(new AssetDAO().GetAsset(item.Tag.ToString())) { TaskID = TalneRoGuid.NewGuid() });

            // All data is built before any task is changed, so a missing profile returns with
            // every task, including the caller's on the as-left pass, untouched.
            List<NewCalibrationData> dataList = new List<NewCalibrationData>();
            foreach (NewCalibrationTask task in tasks)
            {
                NewCalibrationData data = CreateCalibrationData(task.Asset, isAsLeftPass);
                if (data == null)
                {
                    MessageBox.Show(CultureManager.Resources["Profile_SelectPrompt"] + " (" + task.Asset.AssetNo + ")", CultureManager.Resources["Infomation"], MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    IOCommReference = null;
                    return;
                }
                // Each data object gets its own reference list, which stays empty for manual
                // entry.
                data.CalReferences = new List<Reference>();
                if (AutoReference != null)
                    data.CalReferences.Add(AutoReference);
                data.Temperature = temperature;
                data.TemperatureUnit = SystemSetDAO.Instance["TemperatureUnit"];
                data.Humidity = humidity;
                data.AtmosphericPressure = atmospheric;
                data.AtmosphericPressureUnit = SystemSetDAO.Instance["AtmosphericPressureUnit"];
                data.ExecuteDate = DateTime.Now;
                dataList.Add(data);
            }

            // dataList is index-aligned with tasks because both loops run over the same list in
            // order.
            for (int i = 0; i < tasks.Count; i++)
            {
                tasks[i].CalDate = DateTime.Now;
                if (isAsLeftPass)
                    tasks[i].AsLeftData = dataList[i];
                else
                    tasks[i].AsFoundData = dataList[i];
            }
            // On the as-left pass taskList already is the caller's list.
            if (!isAsLeftPass)
                taskList = tasks;
            this.DialogResult = DialogResult.OK;
        }
        #endregion
    }
}
