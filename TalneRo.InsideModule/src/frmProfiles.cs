/*
 * Maintains the stored profiles: a searchable list of T_ProfilesRow records on one side and a
 * details panel on the other, which switches between a read-only view state (SetFinishStatus) and
 * an add/edit state (SetEditStatus). Selecting a list entry runs SetDataToUI, which converts the
 * row to a Profile and fills either the switch grid or the set-point grid, depending on the asset
 * type. Saving runs ValidInput and then Save through ProfileDAO, and RefreshList then reloads and
 * reselects. For non-switch assets, default mode rebuilds a preview of set points from the point
 * and cycle counts, while custom mode keeps a hand-edited list. In select mode the form acts as a
 * dialog that returns the chosen profile through SelectedProfile.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Windows.Forms;
using TalneRo.Base;
using TalneRo.BizModel;
using TalneRo.DataAccess;
using TalneRo.InsideModule.Maintainance;
using TalneRo.Culture;
using NLog;

namespace TalneRo.InsideModule
{
     public partial class frmProfiles : TalneRo.Base.Module.ModuleForm, TalneRo.Base.IToolStripMergableForm
    {
        #region Fields ...
        /// <summary>
        /// Rows from the most recent RefreshList query. The search box filters these rows without
        /// querying again, and an edit save changes the selected row from this table in place.
        /// </summary>
        private TalneRo.DataAccess.TalneRoDataSet.T_ProfilesDataTable table;
        /// <summary>
        /// Holds the preselected profile passed to the select-mode constructor. SetSelectStatus
        /// replaces it with the profile the user picks.
        /// </summary>
        private TalneRo.BizModel.Profile _SelectedProfile;
        /// <summary>
        /// An empty string means no filter: RefreshList loads all profiles and SetEditStatus leaves
        /// the type and range fields editable.
        /// </summary>
        private string _FilterAssetType = "";
        /// <summary>
        /// Stays NaN unless the filtering constructor supplies a range.
        /// </summary>
        private double _FilterPressureMin = double.NaN;
        private double _FilterPressureMax = double.NaN;
        /// <summary>
        /// Used for its ID in the filtered query and for its FullName in the title and the unit
        /// box. It is only read when _FilterAssetType is non-empty.
        /// </summary>
        private TalneRo.BizModel.PressureUnit _FilterPressureUnit = null;
        #endregion

        #region Property ...
        /// <summary>
        /// A caller reads this after the dialog returns DialogResult.Yes to get the chosen profile.
        /// </summary>
        public TalneRo.BizModel.Profile SelectedProfile
        {
            get
            {
                return _SelectedProfile;
            }
            set
            {
                _SelectedProfile = value;
            }
        }
        /// <summary>
        /// Exposes the form's own toolbar so that a host merging toolbars works on the same buttons
        /// whose clicks ToolStrip_ItemClicked handles.
        /// </summary>
        public ToolStrip MergedToolStrip
        {
            get
            {
                return this.toolStrip1;
            }
        }
        #endregion

        #region Form ...
        /// <summary>
        /// 缺省构造函数，只用于界面设计器
        /// </summary>
        public frmProfiles()
        {
            InitializeComponent();
            // Fills the combo boxes before any handler reads them. Handlers such as
            // cboAssertType_SelectedIndexChanged map the selected text back to an enum.
            InitControl();
            // Hidden unless the select-mode constructor shows it again.
            toolStrip1.Visible = false;
            listBox.DoubleClick += new EventHandler(listBox_DoubleClick);
            // The list holds T_ProfilesRow objects; it shows their names.
            listBox.DisplayMember = "Name";
        }

        private bool _SelectMode = false;

        /// <summary>
        /// 窗口选择模式
        /// </summary>
        /// <param name="selectMode">是否选择模式：用于新建工作单时选择配置单</param>
        /// <param name="defaultSelectedItem">已选配置单</param>
        public frmProfiles(bool selectMode, Profile defaultSelectedItem)
            : this()
        {
            // Any constructor that chains here runs the default constructor first, so the controls
            // already exist when select mode restyles the form as a fixed, centred dialog.
            this._SelectMode = selectMode;
            if (_SelectMode)
            {
                toolStrip1.Visible = true;
                this._SelectedProfile = defaultSelectedItem;
                // The chained assignment shows both the Select button and the separator after it.
                tsbSelect.Visible = toolStripSeparator1.Visible = true;

                FormBorderStyle = FormBorderStyle.FixedSingle;
                MinimizeBox = false;
                MaximizeBox = false;
                StartPosition = FormStartPosition.CenterParent;
                ShowInTaskbar = false;
            }
        }

        /// <summary>
        /// 窗口选择模式
        /// </summary>
        /// <param name="selectMode">是否选择模式：用于新建工作单时选择配置单</param>
        /// <param name="defaultSelectedItem">已选配置单</param>
        /// <param name="assetType">资产类型</param>
        /// <param name="pressureMin">压力下限</param>
        /// <param name="pressureMax">压力上限</param>
        /// <param name="pressureUnit">压力单位</param>
        public frmProfiles(bool selectMode, TalneRo.BizModel.Profile defaultSelectedItem, string assetType, double pressureMin, double pressureMax, TalneRo.BizModel.PressureUnit pressureUnit)
            : this(selectMode, defaultSelectedItem)
        {
            // Stores the filter that RefreshList and SetEditStatus apply. The title gains a suffix
            // such as " - Type (0~10 unit)".
            this._FilterAssetType = assetType;
            _FilterPressureMin = pressureMin;
            _FilterPressureMax = pressureMax;
            _FilterPressureUnit = pressureUnit;
            this.Text += string.Format(" - {0} ({1}~{2} {3})", assetType, pressureMin, pressureMax,pressureUnit.FullName);
        }

        private void InitControl()
        {
            // The asset-type and switch-type lists hold localized description strings. The unit
            // list holds PressureUnit objects, which Save reads back through SelectedItem.
            cboAssetType.Items.AddRange(EnumHelper.GetEnumAllDescriptionsByResxName(typeof(AssetType), false));
            cboPressureUnits.Items.AddRange(UnitDAO.Instance.GetPressureUnits().ToArray());
            colType.Items.AddRange(EnumHelper.GetEnumAllDescriptionsByResxName(typeof(SwitchPointType), false));
        }

        /// <summary>
        /// True when the panel edits the selected row and false when it builds a new one.
        /// ValidInput and Save both branch on it.
        /// </summary>
        private bool isEdit = false;
        /// <summary>
        /// Set during RefreshList so that the search handler ignores the search-text change that
        /// RefreshList itself causes.
        /// </summary>
        private bool isRefresh = false;

        /// <summary>
        /// 设置详细信息初始值
        /// </summary>
        public void InitDetailsInfo()
        {
            // Only direct children of pnlContent that are TextBox instances are cleared. Controls
            // inside the group boxes are reset one by one below.
            foreach (Control ctl in pnlContent.Controls)
            {
                if (ctl is TextBox)
                {
                    ctl.Text = "";
                }
            }
            // Sets both combos to their first entry. The pressure unit is then overridden by the
            // system PressureUnit setting if that text matches an item.
            cboAssetType.SelectedIndex = 0;
            cboPressureUnits.SelectedIndex = 0;

            // Both grids are emptied so that no rows from the previously viewed profile survive
            // into a new one.
            dgvPoints.Rows.Clear();

            dgvSwitchPoints.Rows.Clear();

            rbtnDefaultMode.Checked = true;
            // The custom-point buttons stay off until custom mode is chosen. At that point
            // rbtnDefaultMode_CheckedChanged enables them through SetButtonStatus.
            btnAdd.Enabled = btnEdit.Enabled = btnInsert.Enabled = btnDelete.Enabled = false;
            gboxPoints.Enabled = gboxCycles.Enabled = true;

            // Set-point editing stays disabled until txtPressureRange_Leave sees a valid minimum
            // and maximum.
            gboxSetPoints.Enabled = false;

            nudDownCycles.Value =nudUpCycles.Value = 1;
            // Points start at 5 per direction, within the designer range of 2 to 21. Cycles start
            // at 1, within 0 to 3.
            nudUpPoints.Value = nudDownPoints.Value = 5;
            chkOverRange.Checked = false;
            cboPressureUnits.Text=SystemSetDAO.Instance["PressureUnit"];
            lblCustomCycles.Visible = nudCustomCycles.Visible = false;
            nudCustomCycles.Value = 1;
        }

        /// <summary>
        /// 编辑或新建模式
        /// </summary>
        private void SetEditStatus()
        {
            // pnlContent is enabled before the mode-specific step because
            // rbtnDefaultMode_CheckedChanged returns early while the panel is disabled.
            this.errorProvider1.Clear();
            listBox.Enabled = false;
            searchTextbox1.Enabled = false;
            pnlContent.Enabled = true;
            tsbSelect.Enabled = tsbAdd.Enabled = tsbEdit.Enabled = tsbExit.Enabled = tsbDelete.Enabled = false;
            tsbSave.Enabled = tsbUndo.Enabled = true;
            if (!isEdit)
            {
                // Adding a profile starts from a blank panel. Editing keeps the values SetDataToUI
                // loaded and only reruns the mode handler, which restores visibility and the
                // preview that view mode skipped.
                InitDetailsInfo();
                //  配置单名称
                txtName.Focus();
                txtName.Select();
            }
            else
            {
                rbtnDefaultMode_CheckedChanged(null, null);
            }
            cboAssetType.Enabled = cboPressureUnits.Enabled = txtPressureMin.Enabled = txtPressureMax.Enabled = true;
            // With a filter active, the new or edited profile is forced to the filtered type,
            // range and unit, and those fields are locked.
            if (!_FilterAssetType.Equals(""))
            {
                cboAssetType.Text = _FilterAssetType;
                txtPressureMin.Text = DataConverter.ToString(_FilterPressureMin);
                txtPressureMax.Text = DataConverter.ToString(_FilterPressureMax);
                cboPressureUnits.Text = _FilterPressureUnit.FullName;
                cboAssetType.Enabled = cboPressureUnits.Enabled = txtPressureMin.Enabled = txtPressureMax.Enabled = false;
            }
            
            AutoNaming();
        }

        /// <summary>
        /// 查看模式
        /// </summary>
        private void SetFinishStatus()
        {
            // Select, Edit and Delete are enabled only when the list has entries. When the list is
            // empty, RefreshList or the search handler has already disabled them.
            this.errorProvider1.Clear();
            pnlContent.Enabled = false;
            searchTextbox1.Enabled = true;
            listBox.Enabled = true;
            tsbAdd.Enabled = tsbExit.Enabled = true;
            tsbSave.Enabled = tsbUndo.Enabled = false;

            if (listBox.Items.Count > 0)
            {
                tsbSelect.Enabled = tsbEdit.Enabled = tsbDelete.Enabled = true;
            }
        }

        /// <summary>
        /// 输入验证
        /// </summary>
        private bool ValidInput()
        {
            bool isPass = true;
            this.errorProvider1.Clear();
            // The first pass only checks for empty required fields. If any field is empty, the
            // method returns before parsing, so the user sees the emptiness errors only.
            if (txtName.Text.Trim().Equals(""))
            {
                this.errorProvider1.SetError(this.txtName, CultureManager.Resources["Valid_Name_Error"]);
                isPass = false;
            }
            if (txtPressureMin.Text.Trim().Equals(""))
            {
                this.errorProvider1.SetError(this.txtPressureMin, CultureManager.Resources["Valid_IsEmpty_Error"]);
                isPass = false;
            }
            if (txtPressureMax.Text.Trim().Equals(""))
            {
                this.errorProvider1.SetError(this.txtPressureMax, CultureManager.Resources["Valid_IsEmpty_Error"]);
                isPass = false;
            }

            if (!isPass) return false;
            double pressureMin, pressureMax;

            if (!double.TryParse(txtPressureMin.Text, out pressureMin))
            {
                this.errorProvider1.SetError(this.txtPressureMin, CultureManager.Resources["Valid_NumType_Error"]);
                isPass = false;
            }
            if (!double.TryParse(txtPressureMax.Text, out pressureMax))
            {
                this.errorProvider1.SetError(this.txtPressureMax, CultureManager.Resources["Valid_NumType_Error"]);
                isPass = false;
            }
            // The order check runs only when both bounds parsed. For example, a minimum of 10 and
            // a maximum of 10 is rejected because the maximum must be strictly larger.
            if (isPass && pressureMax <= pressureMin)
            {
                this.errorProvider1.SetError(this.txtPressureMax, CultureManager.Resources["Valid_Range_SizeError"]);
                isPass = false;
            }

            // The asset type is recovered from the localized combo text, which Save also does. The
            // two must agree on which grid is checked.
            AssetType assetTypeEnum = (AssetType)EnumHelper.GetValueByResxDescription(typeof(AssetType), cboAssetType.Text);

            if (assetTypeEnum == AssetType.Switch)
            {
                // Commits an in-progress cell edit so that the value being typed is included in
                // the checks.
                if (dgvSwitchPoints.CurrentCell != null && dgvSwitchPoints.CurrentCell.IsInEditMode) dgvSwitchPoints.EndEdit();

                // Each switch row needs all four cells. The set point must lie in [min, max], and
                // the deadbands must satisfy 0 <= low <= high <= span. For example, with a range
                // of 0 to 10, deadbands of 0.5 and 2 pass, and 12 as the high value fails. The
                // first bad row stops the loop with a single error on the grid.
                for (int i = 0; i < dgvSwitchPoints.Rows.Count; i++)
                {
                    if (dgvSwitchPoints.Rows[i].Cells["colSetPoints"].Value == null
                        || dgvSwitchPoints.Rows[i].Cells["colDeadbandMin"].Value == null
                        || dgvSwitchPoints.Rows[i].Cells["colDeadbandMax"].Value == null
                        || dgvSwitchPoints.Rows[i].Cells["colType"].Value == null)
                    {
                        this.errorProvider1.SetError(this.dgvSwitchPoints, CultureManager.Resources["Valid_IsEmpty_Error"]);
                        isPass = false;
                        break;
                    }
                    double value = 0;
                    if (!double.TryParse(dgvSwitchPoints.Rows[i].Cells["colSetPoints"].Value.ToString(), out value))
                    {
                        this.errorProvider1.SetError(this.dgvSwitchPoints, CultureManager.Resources["Valid_NumType_Error"]);
                        isPass = false;
                        break;
                    }
                    if (value < pressureMin || value > pressureMax)
                    {
                        this.errorProvider1.SetError(this.dgvSwitchPoints, CultureManager.Resources["Valid_OverRange"]);
                        isPass = false;
                        break;
                    }
                    double dbMin;
                    if (!double.TryParse(dgvSwitchPoints.Rows[i].Cells["colDeadbandMin"].Value.ToString(), out dbMin))
                    {
                        this.errorProvider1.SetError(this.dgvSwitchPoints, CultureManager.Resources["Valid_NumType_Error"]);
                        isPass = false;
                        break;
                    }
                    double dbMax = 0;
                    if (!double.TryParse(dgvSwitchPoints.Rows[i].Cells["colDeadbandMax"].Value.ToString(), out dbMax))
                    {
                        this.errorProvider1.SetError(this.dgvSwitchPoints, CultureManager.Resources["Valid_NumType_Error"]);
                        isPass = false;
                        break;
                    }
                    if (dbMin < 0 || dbMax > Math.Abs(pressureMax - pressureMin) || dbMin > dbMax)
                    {
                        this.errorProvider1.SetError(this.dgvSwitchPoints, CultureManager.Resources["Valid_OverRange"]);
                        isPass = false;
                        break;
                    }
                }
            }
            else
            {
                if (rbtnDefaultMode.Checked)
                {
                    // Both cycle counts cannot be zero. At least one direction must be run.
                    if ((nudUpCycles.Value + nudDownCycles.Value) == 0)
                    {
                        this.errorProvider1.SetError(gboxCycles, CultureManager.Resources["Profile_Cycle_Error"]);
                        isPass = false;
                    }
                    if (nudUpPoints.Value > GlobalParam.MaxCalPoints || nudDownPoints.Value > GlobalParam.MaxCalPoints)
                    {
                        this.errorProvider1.SetError(gboxPoints, CultureManager.Resources["Profile_MaxPoint_Error"]);
                        isPass = false;
                    }
                }
                else if (rbtnCustomMode.Checked)
                {
                    for (int i = 0; i < dgvPoints.Rows.Count; i++)
                    {
                        double setPoint = 0;
                        if (!double.TryParse(dgvPoints.Rows[i].Cells["colPoints"].Value.ToString(), out setPoint))
                        {
                            this.errorProvider1.SetError(dgvPoints, CultureManager.Resources["Valid_NumType_Error"]);
                            isPass = false;
                            break;
                        }
                        // Custom points may go above the range maximum by the over-range
                        // multiplier but never below the minimum. For example, if the multiplier
                        // were 1.1, a range of 0 to 100 would allow points up to 110.
                        if (setPoint < pressureMin || setPoint > (pressureMax * GlobalParam.OverRangeMultiplying))
                        {
                            this.errorProvider1.SetError(dgvPoints, CultureManager.Resources["Valid_OverRange"]);
                            isPass = false;
                            break;
                        }
                    }
                    if (isPass)
                    {
                        // The count is taken from the parsed list, which skips blank cells. A
                        // custom profile needs at least 2 points and at most 2×MaxCalPoints−1; for
                        // example, a value of 11 allows 21 points.
                        CustomCalibrationPoints customPoints = GetCustomSetPointsFromDataGridView();

                        if (customPoints.Points.Count < 2)
                        {
                            this.errorProvider1.SetError(dgvPoints, CultureManager.Resources["Profile_Point_Error"]);
                            isPass = false;
                        }
                        else if (customPoints.Points.Count > GlobalParam.MaxCalPoints * 2 - 1)
                        {
                            this.errorProvider1.SetError(dgvPoints, CultureManager.Resources["Profile_MaxPoint_Error"]);
                            isPass = false;
                        }
                    }
                }
            }

            // An edit passes the existing ProfileID so that the profile's own record is not
            // treated as a duplicate. A new profile passes a freshly generated ID that matches no
            // stored row.
            string guid = "";
            if (isEdit)
            {
                TalneRo.DataAccess.TalneRoDataSet.T_ProfilesRow r = listBox.SelectedItem as TalneRoDataSet.T_ProfilesRow;
                guid = r.ProfileID;

            }
            else
            {
                guid = TalneRoGuid.NewGuid();
            }
            // A name already used by another profile is refused.
            if (isPass && new ProfileDAO().IsRepeatedProfile(guid, txtName.Text.Trim()))
            {
                this.errorProvider1.SetError(this.txtName, CultureManager.Resources["Valid_Name_Error"]);
                isPass = false;
            }

            return isPass;
        }
        /// <summary>
        /// 将数据显示在界面上
        /// </summary>
        private void SetDataToUI(Object data)
        {
            // The DAO converts the row to a Profile for typed values. The unit and the custom
            // point data are read straight from the raw row.
            TalneRoDataSet.T_ProfilesRow p = data as TalneRoDataSet.T_ProfilesRow;
            Profile profileObj = ProfileDAO.ConvertToObject(p);

            cboAssetType.Text = EnumHelper.GetEnumDescriptionWithResx(typeof(AssetType), profileObj.AssetType.ToString());
            txtName.Text = profileObj.Name;
            txtPressureMin.Text = DataConverter.ToString(profileObj.PressureMin);
            txtPressureMax.Text = DataConverter.ToString(profileObj.PressureMax);
            cboPressureUnits.Text = UnitDAO.Instance.GetPressureUnit(p.PressureUnitID).FullName;

            if (profileObj.AssetType == AssetType.Switch)
            {
                // Switch profiles keep their point count in UpPoints and their cycle count in
                // UpCycles. Save writes them the same way.
                nSwitchPoints.Value = profileObj.UpPoints;
                nSwitchCycles.Value = profileObj.UpCycles;

                if (p.CustomPointsData != null)
                {

                    try
                    {
                        // The switch points are stored as a binary-serialized list. If
                        // deserializing fails, the exception is logged and the switch grid is not
                        // refilled.
                        List<SwitchCalibrationPoints> sPoints
                            = (SerializerFactory.BinaryDeserialize(typeof(List<TalneRo.BizModel.SwitchCalibrationPoints>), p.CustomPointsData)) as List<TalneRo.BizModel.SwitchCalibrationPoints>;
                        ShowSwitchSetPoints(sPoints);
                    }
                    catch (Exception ex)
                    {
                        LogWrapper.Exception(ex);
                    }
                }
            }
            else
            {
                // Setting the radios here does not refresh the panel, because
                // rbtnDefaultMode_CheckedChanged returns while pnlContent is disabled in view
                // mode. That is why the visibility is set explicitly below.
                rbtnCustomMode.Checked = profileObj.IsCustomProfile;
                rbtnDefaultMode.Checked = !profileObj.IsCustomProfile;

                // Assigning these values can fire nud_Leave and rebuild a default preview.
                // ShowSetPoints runs afterwards, so the stored points shown are the ones that
                // remain.
                nudUpPoints.Value = profileObj.UpPoints;
                nudDownPoints.Value = profileObj.DownPoints;
                nudUpCycles.Value = profileObj.UpCycles;
                nudDownCycles.Value = profileObj.DownCycles;
                chkOverRange.Checked = (profileObj.IsOverRange);
                List<List<double>> points = profileObj.GetSetPoints(true);

                this.ShowSetPoints(points);
                this.dgvPoints.AllowUserToAddRows = this.dgvPoints.AllowUserToDeleteRows = false;
                gboxPoints.Visible = gboxCycles.Visible = chkOverRange.Visible = !profileObj.IsCustomProfile;
                nudCustomCycles.Visible=lblCustomCycles.Visible  = profileObj.IsCustomProfile;
                // Custom profiles store their cycle count in UpCycles, and Save fills UpCycles
                // from this control in custom mode.
                nudCustomCycles.Value = profileObj.UpCycles;
                   
            }
            tsbSelect.Enabled = tsbEdit.Enabled = tsbDelete.Enabled = true;

        }

        /// <summary>
        /// 获取自定义设定点
        /// </summary>
        private CustomCalibrationPoints GetCustomSetPointsFromDataGridView()
        {
            // Blank or non-numeric cells are skipped silently. ValidInput rejects non-numeric
            // values before Save calls this method.
            CustomCalibrationPoints customPoints = new CustomCalibrationPoints();
            customPoints.Points = new List<double>();
            for (int i = 0; i < dgvPoints.Rows.Count; i++)
            {
                if (dgvPoints.Rows[i].Cells["colPoints"].Value != null)
                {
                    double value;
                    if (double.TryParse(dgvPoints.Rows[i].Cells["colPoints"].Value.ToString(), out value))
                    {
                        customPoints.Points.Add(value);
                    }
                }
            }
            return customPoints;
        }

        /// <summary>
        /// 获得DataGridView中的设定点
        /// </summary>
        private List<SwitchCalibrationPoints> GetSwitchSetPointsFromDataGridView()
        {
            List<SwitchCalibrationPoints> points = new List<SwitchCalibrationPoints>();

            for (int i = 0; i < dgvSwitchPoints.Rows.Count; i++)
            {
                double setPoint = Convert.ToDouble(dgvSwitchPoints.Rows[i].Cells["colSetPoints"].Value.ToString());
                double deadbandMin = Convert.ToDouble(dgvSwitchPoints.Rows[i].Cells["colDeadbandMin"].Value.ToString());
                double deadbandMax = Convert.ToDouble(dgvSwitchPoints.Rows[i].Cells["colDeadbandMax"].Value.ToString());

                string pointType = EnumHelper.GetEnumNameByResxDescription(typeof(SwitchPointType), dgvSwitchPoints.Rows[i].Cells["colType"].Value.ToString());


                SwitchCalibrationPoints swPoint = new SwitchCalibrationPoints(setPoint, deadbandMin, deadbandMax, pointType);

                points.Add(swPoint);
            }
            return points;
        }
        /// <summary>
        /// 将List&lt;List&lt;double&gt;&gt;类型的设定点显示在界面上
        /// </summary>
        private void ShowSetPoints(List<List<double>> points)
        {
            // The nested lists are flattened into one grid. The index column restarts at 1 for
            // each inner list; for example, [[0,5,10],[10,5,0]] gives indices 1,2,3,1,2,3. In
            // custom mode, dgvPoints_RowsAdded renumbers the rows 1..n instead.
            dgvPoints.Rows.Clear();
            if (points == null || points.Count == 0) return;

            for (int i = 0; i < points.Count; i++)
            {
                for (int j = 0; j < points[i].Count; j++)
                {
                    DataGridViewRow row = new DataGridViewRow();
                    DataGridViewTextBoxCell cell1 = new DataGridViewTextBoxCell();
                    cell1.Value = j + 1;
                    row.Cells.Add(cell1);
                    DataGridViewTextBoxCell cell2 = new DataGridViewTextBoxCell();
                    cell2.Value = points[i][j];
                    row.Cells.Add(cell2);
                    dgvPoints.Rows.Add(row);
                }

            }
        }


        private void ShowSwitchSetPoints(List<SwitchCalibrationPoints> switchPoints)
        {
            dgvSwitchPoints.Rows.Clear();
            if (switchPoints == null || switchPoints.Count == 0) return;

            // The right-hand assignment runs first, so the grid already has one row per point
            // before the loop fills the cells. Setting nSwitchPoints also fires its ValueChanged
            // handler, which resizes to the same count.
            nSwitchPoints.Value = dgvSwitchPoints.RowCount = switchPoints.Count;

            for (int i = 0; i < switchPoints.Count; i++)
            {
                SwitchCalibrationPoints switchPoint = switchPoints[i];
                dgvSwitchPoints.Rows[i].Cells["colNo"].Value = i + 1;
                dgvSwitchPoints.Rows[i].Cells["colSetPoints"].Value = switchPoint.SetPoint;
                dgvSwitchPoints.Rows[i].Cells["colDeadbandMin"].Value = switchPoint.DeadBandMin;
                dgvSwitchPoints.Rows[i].Cells["colDeadbandMax"].Value = switchPoint.DeadBandMax;

                // The stored enum name is shown as its localized description so that it matches
                // the items of the colType combo.
                dgvSwitchPoints.Rows[i].Cells["colType"].Value = EnumHelper.GetEnumDescriptionWithResx(typeof(SwitchPointType), switchPoint.Type);
            }



        }

        /// <summary>
        /// 保存
        /// </summary>
        /// <param name="selectedID">保存后选择的配置单Guid</param>
        private bool Save(ref string selectedID)
        {
            TalneRoDataSet.T_ProfilesDataTable dt = new TalneRoDataSet.T_ProfilesDataTable();
            TalneRoDataSet.T_ProfilesRow row = null;
            ProfileDAO dao = new ProfileDAO();
            // An edit changes the selected row object from the loaded table. A new profile gets a
            // row in a fresh table with a new ID and a creation time.
            if (isEdit)
            {
                row = listBox.SelectedItem as TalneRoDataSet.T_ProfilesRow;

            }
            else
            {
                row = dt.NewT_ProfilesRow();
                row.ProfileID = TalneRoGuid.NewGuid();
                row.CreateDate = DateTime.Now;
                dt.Rows.Add(row);
            }
            // Reports the saved row's ID to the caller, which passes it to RefreshList so that the
            // same profile is reselected after the reload.
            selectedID = row.ProfileID;
            row.Name = txtName.Text;
            row.AssertType = (int)EnumHelper.GetValueByResxDescription(typeof(AssetType), cboAssetType.Text);
            row.PressureLow = float.Parse(txtPressureMin.Text);
            row.PressureHigh = float.Parse(txtPressureMax.Text);
            row.PressureUnitID = ((cboPressureUnits.SelectedItem as PressureUnit).ID);

            AssetType assetTypeEnum = (AssetType)EnumHelper.GetValueByResxDescription(typeof(AssetType), cboAssetType.Text);

            if (assetTypeEnum == AssetType.Switch)
            {
                // For switch profiles, the down fields and the flags that do not apply are stored
                // as -1. The points are stored as serialized data.
                row.CustomFlag = -1;
                row.UpPoints = (int)nSwitchPoints.Value;
                row.DownPoints = -1;
                row.UpCycles = (int)nSwitchCycles.Value;
                row.DownCycles = -1;
                row.IsOverRange = -1;
                MemoryStream customStream = SerializerFactory.BinarySerialize(GetSwitchSetPointsFromDataGridView());
                row.CustomPointsData = customStream.GetBuffer();
            }
            else
            {
                row.CustomFlag = rbtnCustomMode.Checked ? 1 : 0;
                row.UpPoints = (int)nudUpPoints.Value;
                row.DownPoints = (int)nudDownPoints.Value;
                row.UpCycles = (int)nudUpCycles.Value;
                row.DownCycles = (int)nudDownCycles.Value;
                row.IsOverRange = chkOverRange.Checked ? 1 : 0;


                // Only custom mode writes CustomPointsData. In default mode the field is not
                // assigned, so an edited row keeps whatever it held before.
                if (rbtnCustomMode.Checked)
                {
                    MemoryStream customStream = SerializerFactory.BinarySerialize(GetCustomSetPointsFromDataGridView());
                    row.CustomPointsData = customStream.GetBuffer();
                    // Overrides the UpCycles value written above, because custom mode takes its
                    // cycle count from nudCustomCycles.
                    row.UpCycles = (int)nudCustomCycles.Value;
                }
            }
            row.UpdateDate = DateTime.Now;

            row.LastUpdateUser = GlobalParam.CurrentLoginUser;

            return dao.Update(row);
        }

        /// <summary>
        /// 重新加载数据并选中指定 Guid 记录
        /// </summary>
        public void RefreshList(string id)
        {
            // Raised for the whole reload and cleared in finally, even if the query throws.
            isRefresh = true;

            try
            {
                listBox.Items.Clear();
                this.Cursor = Cursors.WaitCursor;
                listBox.BeginUpdate();

                searchTextbox1.SearchText = "";

                int selectedIndex = -1;


                ProfileDAO dao = new ProfileDAO();

                // The asset-type filter, when present, limits the list to profiles matching that
                // type, range and unit ID.
                if(_FilterAssetType.Equals(""))
                {
                    table = dao.GetAllProfiles();
                }
                else
                {
                    table = dao.GetProfilesByAssetTypeAndRange(_FilterAssetType, _FilterPressureMin, _FilterPressureMax,_FilterPressureUnit.ID);
                }
                for (int i = 0; i < table.Count; i++)
                {
                    TalneRoDataSet.T_ProfilesRow row = table[i];
                    listBox.Items.Add(row);
                    if (!string.IsNullOrEmpty(id) && row.ProfileID.Equals(id))
                    {
                        selectedIndex = i;
                    }
                }
                // Setting SelectedIndex fires listBox_SelectedIndexChanged, which loads the
                // details. The row with the requested ID is chosen if it is found; otherwise the
                // first row is chosen.
                if (table.Count > 0)
                {
                    if (!string.IsNullOrEmpty(id) && selectedIndex >= 0)
                    {
                        listBox.SelectedIndex = selectedIndex;
                    }
                    else
                    {
                        listBox.SelectedIndex = 0;
                    }

                }
                else
                {
                    // With no rows, the panel is reset and the row-dependent buttons are disabled.
                    InitDetailsInfo();
                    tsbSelect.Enabled = tsbEdit.Enabled = tsbDelete.Enabled = false;
                }
                ShowCountInfo();
            }
            finally
            {
                listBox.EndUpdate();
                this.Cursor = Cursors.Arrow;
                this.isRefresh = false;
            }
        }
        /// <summary>
        /// 显示统计
        /// </summary>
        private void ShowCountInfo()
        {
            // Uses the singular resource only when exactly one item is listed, so both 0 and 2
            // items use the plural form.
            if (listBox.Items.Count == 1)
                tsslCount.Text = string.Format("1 {0}", CultureManager.Resources["item"]);
            else
                tsslCount.Text = string.Format("{0} {1}", listBox.Items.Count, CultureManager.Resources["items"]);
        }
        /// <summary>
        /// 选择模式
        /// </summary>
        private void SetSelectStatus()
        {
            // An empty list shows a prompt and leaves the dialog open.
            if (listBox.Items.Count == 0)
            {
                MessageBox.Show(CultureManager.Resources["Profile_SelectPrompt"], CultureManager.Resources["Infomation"], MessageBoxButtons.OK, MessageBoxIcon.Asterisk);



            }
            else
            {
                TalneRoDataSet.T_ProfilesRow row = listBox.SelectedItem as TalneRoDataSet.T_ProfilesRow;

                _SelectedProfile = ProfileDAO.ConvertToObject(row);
                // DialogResult.Yes means a profile was chosen, while the Exit button in select
                // mode returns DialogResult.OK.
                base.DialogResult = DialogResult.Yes;
            }

        }
        #region "For Custom Mode Only"
        private void AutoNaming()
        {
        }
        /// <summary>
        /// 刷新设定点列表
        /// </summary>
        private void RefreshCustomPointsList()
        {
            // Rewrites column 0 as 1..n in the current row order, for use after rows are added,
            // inserted or removed.
            for (int i = 0; i < dgvPoints.Rows.Count; i++)
            {
                dgvPoints[0, i].Value = i + 1;
            }
        }

        /// <summary>
        /// 刷新设定点列表
        /// </summary>
        private void RefreshSwitchPointsList()
        {
            // Grows or shrinks the grid to the count in nSwitchPoints. Rows are added or dropped
            // at the end, and the cells of remaining rows keep their values before being
            // renumbered.
            dgvSwitchPoints.RowCount = Convert.ToInt32(nSwitchPoints.Value);
            for (int i = 0; i < dgvSwitchPoints.Rows.Count; i++)
            {
                dgvSwitchPoints[0, i].Value = i + 1;
            }
        }
        #endregion


        #region 事件 ...
        private void searchTextbox1_SearchTextChanged(object sender, EventArgs e)
        {

            // Ignores changes while RefreshList is clearing the search text.
            if (isRefresh) return;
            try
            {
                listBox.Items.Clear();
                this.Cursor = Cursors.WaitCursor;
                listBox.BeginUpdate();
                if (table != null)
                {
                    for (int i = 0; i < table.Count; i++)
                    {
                        // Matching is a case-insensitive substring test on the name, over the rows
                        // from the last RefreshList.
                        if (table[i].Name.ToLower().Contains(searchTextbox1.SearchText.ToLower()))
                            listBox.Items.Add(table[i]);
                    }
                }
                if (listBox.Items.Count > 0)
                {
                    // Selecting the first match loads its details. When nothing matches, the panel
                    // is reset instead.
                    listBox.SelectedIndex = 0;
                }
                else
                {
                    InitDetailsInfo();
                    tsbSelect.Enabled = tsbEdit.Enabled = tsbDelete.Enabled = false;
                }
                ShowCountInfo();
            }
            finally
            {
                this.isRefresh = false;
                listBox.EndUpdate();
                this.Cursor = Cursors.Arrow;
            }
        }
        private void listBox_DoubleClick(object sender, EventArgs e)
        {
            // A double-click edits the selected profile, or picks it when the form is in select
            // mode.
            if (listBox.SelectedItems.Count > 0)
            {
                if (!this._SelectMode)
                {
                    isEdit = true;
                    SetEditStatus();
                }
                else
                {
                    SetSelectStatus();
                }
            }
        }

        private void listBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Items.Clear makes the index -1, which is ignored here.
            if (listBox.SelectedIndex < 0) return;

            SetDataToUI(listBox.SelectedItem);
        }
        public void ToolStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {

            if (e.ClickedItem.Equals(tsbAdd) || e.ClickedItem.Equals(tsbEdit))
            {
                if (e.ClickedItem.Equals(tsbAdd))
                    isEdit = false;
                else
                    isEdit = true;

                SetEditStatus();
            }
            else if (e.ClickedItem.Equals(tsbSave) || e.ClickedItem.Equals(tsbUndo))
            {
                if (e.ClickedItem.Equals(tsbSave))
                {
                    string lastSelID = "";
                    // A failed validation returns early and leaves the form in edit mode with the
                    // errors shown. A failed save still reloads the list and returns to view mode
                    // after the message.
                    if (!ValidInput()) return;
                    if (!Save(ref lastSelID))
                    {
                        MessageBox.Show(CultureManager.Resources["Prompt_Savefail"], CultureManager.Resources["Error"], MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    this.RefreshList(lastSelID);
                }
                else
                {
                    // Undo reloads the selected row into the panel, which discards the unsaved
                    // changes.
                    listBox_SelectedIndexChanged(null, null);
                }
                SetFinishStatus();
            }
            else if (e.ClickedItem.Equals(tsbExit))
            {
                // Outside select mode, Exit closes the form. In select mode it ends the dialog
                // with OK, meaning no new choice.
                if (!_SelectMode)
                    this.Close();
                else
                    base.DialogResult = DialogResult.OK;
            }
            else if (e.ClickedItem.Equals(tsbDelete))
            {
                if (listBox.SelectedItems.Count > 0)
                {
                    DialogResult ret = MyMessageBox.ShowInfo(CultureManager.Resources["Prompt_DeleteBefore"]);
                    if (ret != DialogResult.Yes) return;
                    TalneRoDataSet.T_ProfilesRow r = listBox.SelectedItem as TalneRoDataSet.T_ProfilesRow;
                    ProfileDAO dao = new ProfileDAO();
                    // The DAO decides whether the profile may be deleted. When it may not, a
                    // message is shown and nothing is removed.
                    bool canDelete = dao.IsPermitDelete(r.ProfileID);
                    if (!canDelete)
                    {
                        MessageBox.Show(CultureManager.Resources["Prompt_ForbidDelete"], CultureManager.Resources["Error"], MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    }
                    else
                    {
                        if (!dao.Delete(r.ProfileID))
                        {
                            MessageBox.Show(CultureManager.Resources["Prompt_Deletefail"], CultureManager.Resources["Error"], MessageBoxButtons.OK, MessageBoxIcon.Hand);
                        }
                        // After a delete, the list reloads with no target ID, so the first
                        // remaining row is selected.
                        RefreshList("");
                    }


                }




            }
            else if (e.ClickedItem.Equals(tsbSelect))
            {
                SetSelectStatus();
            }
        }





        /// <summary>
        /// Both radio buttons are wired here, so one mode switch runs this method twice: once for
        /// the button that is unchecked and once for the one that is checked. SetEditStatus and
        /// txtPressureRange_Leave also call it directly.
        /// </summary>
        private void rbtnDefaultMode_CheckedChanged(object sender, EventArgs e)
        {
            // In view mode the panel is disabled and SetDataToUI sets the visibility itself, so
            // nothing is done here.
            if (!this.pnlContent.Enabled) return;
            chkOverRange.Visible = gboxPoints.Visible
                = gboxCycles.Visible = !rbtnCustomMode.Checked;
            lblCustomCycles.Visible = nudCustomCycles.Visible = rbtnCustomMode.Checked;

            if (rbtnCustomMode.Checked)
            {
                // Entering custom mode enables the point buttons and selects the first grid row,
                // if there is one.
                SetButtonStatus(0);
            }
            else
            {
                btnAdd.Enabled = btnEdit.Enabled = btnInsert.Enabled = btnDelete.Enabled = false;
            }
            // 校验压力上下限
            double minv, maxv;
            // Without a valid range nothing below runs, so no preview is built from unusable
            // bounds.
            if (!double.TryParse(txtPressureMin.Text, out minv) || !double.TryParse(txtPressureMax.Text, out maxv)
                || minv >= maxv) return;
            gboxPoints.Enabled = gboxCycles.Enabled = chkOverRange.Enabled = rbtnDefaultMode.Checked;
            if (rbtnDefaultMode.Checked)
            {
                // As in nud_Leave, a direction is previewed when its cycle box is above 0.
                List<List<double>> points = Profile.GetSetPoints(double.Parse(txtPressureMin.Text), double.Parse(txtPressureMax.Text), chkOverRange.Checked,
                                                                    (int)nudUpPoints.Value, (int)nudDownPoints.Value, nudUpCycles.Value > 0 ? 1 : 0, nudDownCycles.Value > 0 ? 1 : 0);
                ShowSetPoints(points);
            }
            else
            {
                // Switching to custom mode does not clear the grid. Points previewed in default
                // mode remain as the starting custom list and are renumbered.
                RefreshCustomPointsList();
            }

            AutoNaming();
        }

        /// <summary>
        /// Wired to both TextChanged and Leave of the minimum and maximum boxes, so every keystroke
        /// re-evaluates the range.
        /// </summary>
        private void txtPressureRange_Leave(object sender, EventArgs e)
        {
            // Set-point editing is disabled until both bounds parse and the minimum is below the
            // maximum.
            gboxSetPoints.Enabled = gboxSwitchSetPoints.Enabled = false;
            double minv = 0;
            double maxv = 0;
            if (double.TryParse(txtPressureMin.Text, out minv) && double.TryParse(txtPressureMax.Text, out maxv) && minv < maxv)
            {
                gboxSetPoints.Enabled = gboxSwitchSetPoints.Enabled = true;

               RefreshSwitchPointsList();
            }
            rbtnDefaultMode_CheckedChanged(sender, e);
        }

        /// <summary>
        /// Wired to ValueChanged and Validated of the point and cycle boxes, and called from
        /// chkOverRange_CheckedChanged. It rebuilds the preview only in default mode.
        /// </summary>
        private void nud_Leave(object sender, EventArgs e)
        {
            AutoNaming();
            double minv = 0;
            double maxv = 0;

            // 先校验压力上下限
            if (!double.TryParse(txtPressureMin.Text, out minv) || !double.TryParse(txtPressureMax.Text, out maxv)
                || minv >= maxv) return;

            if (rbtnDefaultMode.Checked)
            {
                int upcycles = nudUpCycles.Value > 0 ? 1 : 0;
                int downcycles = nudDownCycles.Value > 0 ? 1 : 0;
                // 自动生成设定点并显示
                List<List<double>> points = Profile.GetSetPoints(minv, maxv, chkOverRange.Checked,
                    (int)nudUpPoints.Value, (int)nudDownPoints.Value, upcycles, downcycles);
                ShowSetPoints(points);
            }

        }

        private void cboPressureUnits_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The points column header shows the current unit, formatted as the SetPoint resource
            // followed by the unit in parentheses.
            dgvPoints.Columns["colPoints"].HeaderText
                = string.Format("{0}({1})", CultureManager.Resources["SetPoint"], cboPressureUnits.Text);
            AutoNaming();
        }

        private void dgvPoints_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            // Renumbering happens only in custom mode. Default-mode previews keep the per-list
            // numbering from ShowSetPoints.
            if (rbtnCustomMode.Checked)
            {
                RefreshCustomPointsList();
                AutoNaming();
            }
        }

        private void dgvPoints_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
        {
            if (rbtnCustomMode.Checked)
            {
                RefreshCustomPointsList();
                AutoNaming();
            }
        }

        private void cboAssertType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Switch assets use the switch grid and its two counters, and every other type uses
            // the set-point group. Only one of the two groups is visible at a time.
            AssetType at = (AssetType)EnumHelper.GetValueByResxDescription(typeof(AssetType), cboAssetType.Text);
            if (at == AssetType.Switch)
            {
                gboxSetPoints.Visible = false;
                gboxSwitchSetPoints.Visible = true;
            }
            else
            {
                gboxSwitchSetPoints.Visible = false;
                gboxSetPoints.Visible = true;
            }


            AutoNaming();
        }
        #endregion

        private void frmProfiles_Load(object sender, EventArgs e)
        {

            // In select mode with a preselected profile, the list opens on that profile. Otherwise
            // it opens on the first row.
            if (!_SelectMode || SelectedProfile == null)
            {
                this.RefreshList("");
            }
            else if (SelectedProfile != null)
            {
                string selID = this.SelectedProfile.ProfileID;
                this.RefreshList(selID);
            }

        }

        private void chkOverRange_CheckedChanged(object sender, EventArgs e)
        {
            this.nud_Leave(sender, e);
        }

        private void nud_Validating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            NumericUpDown nud = sender as NumericUpDown;
            decimal tmp = nud.Value;
            // Reading Value first picks up the typed entry. Moving the value away and back then
            // makes ValueChanged fire, so nud_Leave rebuilds the preview even when the restored
            // value equals the old one.
            nud.Value = nud.Maximum - 0.01M;
            nud.Value = tmp;
        }


        /// <summary>
        /// With no rows, only Add and Insert are enabled. Otherwise all buttons are enabled and
        /// only rowIndex is selected. An index outside the rows, such as -1, falls back to
        /// selecting row 0.
        /// </summary>
        private void SetButtonStatus(int rowIndex)
        {
            if (dgvPoints.Rows.Count == 0)
            {
                btnAdd.Enabled = btnInsert.Enabled = true;
                btnEdit.Enabled = btnDelete.Enabled = false;
            }
            else
            {
                btnAdd.Enabled = btnEdit.Enabled = btnInsert.Enabled = btnDelete.Enabled = true;

                bool isSelected = false;
                for (int i = 0; i < dgvPoints.Rows.Count; i++)
                {
                    if (i == rowIndex)
                    {
                        dgvPoints.Rows[i].Selected = isSelected = true;
                    }
                    else
                    {
                        dgvPoints.Rows[i].Selected = false;
                    }
                }
                if (!isSelected) dgvPoints.Rows[0].Selected = true;
            }
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            double minv, maxv;
            if (!double.TryParse(txtPressureMin.Text, out minv) || !double.TryParse(txtPressureMax.Text, out maxv))
                return;
            // The editor is given the range and the unit, and it starts from the minimum text. The
            // accepted value is appended, numbered count+1, and the new row is selected.
            frmSetPointsEditor frm = new frmSetPointsEditor(minv, maxv, txtPressureMin.Text, cboPressureUnits.Text);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                dgvPoints.Rows.Add(dgvPoints.Rows.Count + 1, frm.Value);
                SetButtonStatus(dgvPoints.Rows.Count - 1);
            }
        }
        private void btnInsert_Click(object sender, EventArgs e)
        {
            double minv, maxv;
            if (!double.TryParse(txtPressureMin.Text, out minv) || !double.TryParse(txtPressureMax.Text, out maxv))
                return;

            // The new point goes before the selected row, or at the top when nothing is selected.
            // The 0 placed in the index cell is replaced by renumbering in custom mode.
            int index = 0;
            if (dgvPoints.SelectedRows.Count > 0)
            {
                index = dgvPoints.SelectedRows[0].Index;
            }
            frmSetPointsEditor frm = new frmSetPointsEditor(minv, maxv, txtPressureMin.Text, cboPressureUnits.Text);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                dgvPoints.Rows.Insert(index, 0, frm.Value);
                this.SetButtonStatus(index);
            }
        }
        private void btnEdit_Click(object sender, EventArgs e)
        {
            double minv, maxv;
            if (!double.TryParse(txtPressureMin.Text, out minv) || !double.TryParse(txtPressureMax.Text, out maxv))
                return;

            // The editor starts from the selected row's current value, and an accepted value
            // replaces that cell.
            frmSetPointsEditor frm = new frmSetPointsEditor(minv, maxv,
              dgvPoints.SelectedRows[0].Cells[1].Value.ToString(), cboPressureUnits.Text);
            if (frm.ShowDialog() == DialogResult.OK)
            {
                dgvPoints.SelectedRows[0].Cells[1].Value = frm.Value;
            }
        }

        private void btnDelete_Click(object sender, EventArgs e)
        {
            if (dgvPoints.SelectedRows.Count > 0)
            {
                int currentSelectIndex = dgvPoints.SelectedRows[0].Index;
                dgvPoints.Rows.RemoveAt(currentSelectIndex);

                // The selection moves to the row that now sits at the deleted position, or to the
                // one before it when the last row was removed. For example, deleting index 2 of 3
                // rows selects index 1. Deleting the only row gives -1, which leaves just Add and
                // Insert enabled.
                if (dgvPoints.Rows.Count > currentSelectIndex)
                    SetButtonStatus(currentSelectIndex);
                else
                    SetButtonStatus(currentSelectIndex - 1);
            }
        }

        private void dgvPoints_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Double-clicking edits a point only in custom mode and only on a data row, not on the
            // header row, whose index is -1.
            if (rbtnCustomMode.Checked && e.RowIndex >= 0)
            {
                btnEdit_Click(null, null);
            }
        }

        private void nSwitchPoints_ValueChanged(object sender, EventArgs e)
        {
            this.AutoNaming();
            // Resizes the switch grid to the new count. Added rows are blank and removed rows come
            // off the end.
            this.RefreshSwitchPointsList();
           
        }

        private void nSwitchCycles_ValueChanged(object sender, EventArgs e)
        {
            this.AutoNaming();
        }



        #endregion


    }
}
