/*
 * Lets the user list, search, add, edit, validate, save and delete the stored device models, each
 * with an asset type, a pressure range and unit, a resolution, an accuracy setting, a calibration
 * interval, as-found and as-left profiles and, for transmitters, an output range, unit and
 * transfer function. Models are read from the data layer into a typed table, which fills the list
 * box. Picking a list entry copies that row into the detail controls. Toolbar clicks move the form
 * between a browsing state (list on, details locked) and an editing state (details on, list
 * locked). In select mode the form acts as a dialog that hands back the chosen model through
 * SelectedModel and a dialog result.
 */
namespace TalneRo.InsideModule
{
    using TalneRo.IModule;
    using TalneRo.ExPanel;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using TalneRo.Base;
    using TalneRo.BizModel;
    using TalneRo.DataAccess;
    using TalneRo.Culture;
    using TalneRo.Controls;
    using NLog;
    
    
    /// <summary>
    /// Module form whose toolbar can be hosted by the surrounding window through MergedToolStrip.
    /// The fields isEdit, isRefresh, _SelectMode, _FilterAssetType and table carry the state that
    /// the handlers below share.
    /// </summary>
    public class frmModels : TalneRo.Base.Module.ModuleForm,TalneRo.Base.IToolStripMergableForm
    {
        /// <summary>
        /// Rows from the latest RefreshList load. The search handler filters this cached table in
        /// memory, so searching never goes back to the data layer.
        /// </summary>
        private TalneRoDataSet.T_ModelsDataTable table;

        /// <summary>
        /// In select mode this holds the default model on entry and the model the user chose on
        /// exit.
        /// </summary>
        private TalneRo.BizModel.Model _SelectedModel;
        private ToolStrip toolStrip1;
        private ToolStripButton tsbSelect;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton tsbAdd;
        private ToolStripButton tsbEdit;
        private ToolStripButton tsbSave;
        private ToolStripButton tsbUndo;
        private ToolStripButton tsbDelete;
        private ToolStripSeparator toolStripSeparator2;
        private ToolStripButton tsbExit;
        private ErrorProvider errorProvider1;
        private System.Windows.Forms.Panel panel2;
        private Label label5;
        private PictureBox pictureBox2;
        private System.Windows.Forms.Panel pnlContent;
        private GroupBox groupBox3;
        private Label label16;
        private Label label15;
        private GroupBox gboxTransmitter;
        private Label label12;
        private Label label9;
        private Label label10;
        private Label label8;
        private Label label7;
        private Label lblResolution;
        private Label label11;
        private Label label6;
        private Label lblResolutionLabel;
        private Label label3;
        private Label label2;
        private Label label1;
        private TalneRo.ExPanel.Splitter splitter1;
        private TalneRo.ExPanel.Panel pnlList;
        private System.Windows.Forms.Panel panel1;
        private ListBox listBox;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel tsslCount;
        private SearchTextbox searchTextbox1;
        private System.Windows.Forms.Panel panel3;
        private SelvenoComboBox cboCalIntervalUnit;
        private SelvenoTextBox txtPressureMax;
        private SelvenoTextBox txtAccuracy;
        private SelvenoTextBox txtResolution;
        private SelvenoTextBox txtPressureMin;
        private SelvenoTextBox txtName;
        private SelvenoComboBox cboAssetType;
        private SelvenoTextBox txtAsLeftProfile;
        private SelvenoTextBox txtAsFoundProfile;
        private SelvenoTextBox txtXmitOutputHigh;
        private SelvenoTextBox txtXmitOutputLow;
        private SelvenoComboBox cboTransferFunction;
        private SelvenoComboBox cboXmitOutputUnit;
        private TalneRo.Controls.GlassButton btnAsLeftProfile;
        private System.Windows.Forms.ImageList imageList1;
        private TalneRo.Controls.GlassButton btnAsFoundProfile;
        private NumericUpDown txtCalInterval;
        private SelvenoComboBox cboAccuracyType;
        private SelvenoComboBox cboAccuracyGrade;
        private Button btnCustom;
        private SelvenoComboBox cboPressureUnits;
        /// <summary>
        /// Owns the error provider, the image list and the custom controls built with it, so
        /// Dispose can release them together.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        
        /// <summary>
        /// True when the form was opened as a chooser dialog. It decides whether double-click and
        /// Exit edit and close the form, or pick a model and end the dialog.
        /// </summary>
        private bool _SelectMode = false;
        /// <summary>
        /// Read by the caller once the dialog returns DialogResult.Yes, which SetSelectStatus sets
        /// right after filling this value.
        /// </summary>
        public TalneRo.BizModel.Model SelectedModel
        {
            get { return _SelectedModel; }
            set { _SelectedModel = value; }
        }

        /// <summary>
        /// Gives the toolbar to the host form. In normal mode the constructor hides it on this
        /// form, so a host has to show it for the toolbar buttons to be used.
        /// </summary>
        public ToolStrip MergedToolStrip
        {
            get { return toolStrip1; }
        }
        
        /// <summary>
        /// Builds the controls, fills the combo boxes, hides the toolbar for the non-select case
        /// and hooks the double-click handler that the designer code does not wire.
        /// </summary>
        public frmModels()
        {
            this.InitializeComponent();
            this.InitControl();
            this.toolStrip1.Visible = false;
            // Double-click edits the row in normal mode and chooses it in select mode; see
            // listBox_DoubleClick.
            this.listBox.DoubleClick += new EventHandler(listBox_DoubleClick);
            // The list holds T_ModelsRow objects; it shows their names.
            this.listBox.DisplayMember = "Name";
        }
        
        /// <summary>
        /// Chooser-dialog constructor. The base constructor has already run, so this only shows the
        /// toolbar with its Select button and turns the window into a fixed, centred dialog with no
        /// taskbar entry.
        /// </summary>
        public frmModels(bool selectMode, Model defaultSelectedItem)
            : this()
        {
            _SelectMode = selectMode;
            if (_SelectMode)
            {
                this.toolStrip1.Visible = true;
                // Kept so that frmModels_Load can preselect this model's row once the list is
                // loaded.
                _SelectedModel = defaultSelectedItem;
                this.tsbSelect.Visible = this.toolStripSeparator1.Visible= true;
                this.FormBorderStyle = FormBorderStyle.FixedSingle;
                this.MinimizeBox = false;
                this.MaximizeBox = false ;
                this.StartPosition = FormStartPosition.CenterParent;
                this.ShowInTaskbar = false;
            }
        }

        /// <summary>
        /// Limits the form to one asset type. The value is the localized asset-type text, and it is
        /// used as the list filter, as the locked asset-type choice while editing and as the
        /// default asset type when none is shown.
        /// </summary>
        public frmModels(bool selectMode, Model defaultSelectedItem, string assetType)
            : this(selectMode,defaultSelectedItem)
        {
            _FilterAssetType = assetType;
            // Shows the filter in the title, e.g. a base title of "Models" with filter
            // "Transmitter" gives "Models - Transmitter".
            this.Text = this.Text + " - " + assetType;
        }

        /// <summary>
        /// Fills every combo box once. Enum-backed lists hold the localized descriptions, so the
        /// rest of the form converts between text and enum values with EnumHelper; the unit lists
        /// hold unit objects, which Save reads back through SelectedItem.
        /// </summary>
        private void InitControl()
        {
            cboAssetType.Items.AddRange(EnumHelper.GetEnumAllDescriptionsByResxName(typeof(AssetType), false));
            cboPressureUnits.Items.AddRange(UnitDAO.Instance.GetPressureUnits().ToArray());
            cboAccuracyType.Items.AddRange(EnumHelper.GetEnumAllDescriptionsByResxName(typeof(AccuracyType)));
            cboAccuracyGrade.Items.AddRange(EnumHelper.GetEnumAllDescriptionsByResxName(typeof(AccuracyGradeASME)));
            cboCalIntervalUnit.Items.AddRange(EnumHelper.GetEnumAllDescriptionsByResxName(typeof(CalibrationIntervalType)));
            cboXmitOutputUnit.Items.AddRange(UnitDAO.Instance.GetXmitUnits().ToArray());
            cboTransferFunction.Items.AddRange(EnumHelper.GetEnumAllDescriptionsByResxName(typeof(TransferFunction)));

            // Preselects grade A so the grade combo has text before any model is shown.
            cboAccuracyGrade.Text = EnumHelper.GetEnumDescriptionWithResx(typeof(AccuracyGradeASME), AccuracyGradeASME.A.ToString());
        }

        /// <summary>
        /// Puts the detail panel into a blank state for a new model or an empty list. It clears
        /// direct TextBoxes, sets direct ComboBoxes to their first entry and clears TextBoxes one
        /// level down inside group boxes.
        /// </summary>
        public void InitDetailsInfo()
        {
            // Deeper nesting and non-TextBox inputs such as the NumericUpDown are not reached by
            // this loop, which is why the calibration interval is set separately below.
            foreach (Control control in this.pnlContent.Controls)
            {
                if (control is TextBox)
                {
                    control.Text = "";
                }
                else if (control is ComboBox)
                {
                    (control as ComboBox).SelectedIndex = 0;
                }
                else if (control is GroupBox)
                {
                    foreach (Control comsubcontrol in control.Controls)
                    {
                        if (comsubcontrol is TextBox)
                        {
                            comsubcontrol.Text = "";
                        }
                    }
                }
            }         
            // Clearing the text does not drop the chosen profile objects held in Tag. ValidInput
            // and Save read Tag, so it has to be reset as well.
            txtAsFoundProfile.Tag = null;
            txtAsLeftProfile.Tag = null;

            // The default pressure unit comes from the stored system settings, by its display
            // text.
            cboPressureUnits.Text = SystemSetDAO.Instance["PressureUnit"];
            txtCalInterval.Value = 6;
            cboCalIntervalUnit.SelectedIndex = 2;
        }

        /// <summary>
        /// False while a new model is being added, true while the selected row is being edited.
        /// ValidInput and Save both use it to choose between the selected row and a new id, and
        /// ValidInput uses it to skip the demo count limit.
        /// </summary>
        private bool isEdit = false;
        /// <summary>
        /// Set while RefreshList rebuilds the list so that clearing the search text there does not
        /// also run the search filter.
        /// </summary>
        private bool isRefresh = false;
        /// <summary>
        /// Switches to editing: the list and search are locked so the selected row cannot change
        /// under the edit, the detail panel is unlocked and only Save and Undo stay enabled.
        /// </summary>
        private void SetEditStatus()
        {
            errorProvider1.Clear();
            listBox.Enabled = false;
            searchTextbox1.Enabled = false;
            pnlContent.Enabled = true;
            tsbSelect.Enabled = tsbAdd.Enabled = tsbEdit.Enabled = tsbExit.Enabled = tsbDelete.Enabled = false;
            tsbSave.Enabled = tsbUndo.Enabled = true;
            txtName.Focus();
            txtName.Select();
            if (!isEdit)
            {
                AutoNaming();
            }
            cboAssetType.Enabled = true;
            // With an asset-type filter the combo is fixed to that type, so a model cannot be
            // saved under a type the list does not show.
            if (!_FilterAssetType.Equals(""))
            {
                cboAssetType.Text = _FilterAssetType;
                cboAssetType.Enabled = false;
            }
        }

        /// <summary>
        /// Returns to browsing after Save or Undo. Select, Edit and Delete need a selected row, so
        /// they are enabled only when the list has items.
        /// </summary>
        private void SetFinishStatus()
        {
            pnlContent.Enabled = false;
            searchTextbox1.Enabled = true;
            listBox.Enabled = true;
            tsbAdd.Enabled = tsbExit.Enabled = true;
            tsbSave.Enabled = tsbUndo.Enabled = false;
            if (listBox.Items.Count > 0)
            {
                tsbSelect.Enabled = tsbEdit.Enabled = tsbDelete.Enabled = true;
            }
            errorProvider1.Clear();
        }

        /// <summary>
        /// Checks the detail panel before Save. Errors are marked on the controls through the error
        /// provider, and the result is false if any check fails. Most steps keep checking after a
        /// failure so that several fields can be flagged at once.
        /// </summary>
        private bool ValidInput()
        {  
            bool valid = true;
            errorProvider1.Clear();

            // Stops at once without a chosen asset type, because the checks below parse the asset
            // type from the combo text.
            if (cboAssetType.SelectedIndex < 0)
            {
                errorProvider1.SetError(cboAssetType, "");
                return false;
            }

            ModelDAO modelDAO = new ModelDAO();

            // In the demo deployment a new model is refused once the stored count reaches
            // GlobalParam.Demo_Max_Models. Editing an existing model is still allowed at the
            // limit.
            if (SoftwareService.DeployVersion == DeployVersionEnum.Demo)
            {
                if (modelDAO.GetCount() >= GlobalParam.Demo_Max_Models && !isEdit)
                {
                    System.Windows.Forms.MessageBox.Show(
                      CultureManager.Resources["DemoLimitInfo"],
                      "TalneRo",
                      MessageBoxButtons.OK,
                      MessageBoxIcon.Error);

                    return false;
                }
            }

          
            // The localized combo text is turned back into the enum value. The control groups
            // below depend on it.
            TalneRo.BizModel.AssetType assetType = (TalneRo.BizModel.AssetType)EnumHelper.GetValueByResxDescription(typeof(TalneRo.BizModel.AssetType), cboAssetType.Text);
            
            // Fields that every asset type must fill. txtCalInterval is a NumericUpDown, which is
            // neither a TextBox nor a ComboBox, so the loop below does not check it.
            Control[] commonControls = new Control[] { cboAssetType, cboPressureUnits, cboCalIntervalUnit, txtName, txtPressureMin, txtPressureMax, txtCalInterval };
            Control[] pressureControls = new Control[] { txtResolution }; 
            Control[] transmitterControls = new Control[] { txtResolution, txtXmitOutputLow, txtXmitOutputHigh, cboXmitOutputUnit, cboTransferFunction };

            //All of these need to be numeric.
            List<Control> doubleList = new List<Control> { txtPressureMin, txtPressureMax, txtResolution, txtXmitOutputLow, txtXmitOutputHigh};

            List<Control> controlList = new List<Control>();
            controlList.AddRange(commonControls);

            // Gauge and Switch add only the resolution field. Transmitter adds resolution plus the
            // output range, unit and transfer function.
            if (assetType == TalneRo.BizModel.AssetType.Gauge)
                controlList.AddRange(pressureControls);
            else if (assetType == TalneRo.BizModel.AssetType.Transmitter)
                controlList.AddRange(transmitterControls);
            else if (assetType == TalneRo.BizModel.AssetType.Switch)
                controlList.AddRange(pressureControls);

            // Accuracy is checked by its kind: a full-span percent needs text, a custom accuracy
            // needs a list stored in btnCustom.Tag, and a grade needs nothing more.
            TalneRo.BizModel.AccuracyType accuracytype = (TalneRo.BizModel.AccuracyType)EnumHelper.GetValueByResxDescription(typeof(TalneRo.BizModel.AccuracyType), cboAccuracyType.Text);

            if (accuracytype == AccuracyType.FullSpanPercent)
            {
                if (txtAccuracy.Text.Trim().Equals(""))
                {
                    errorProvider1.SetError(txtAccuracy, CultureManager.Resources["Valid_IsEmpty_Error"]); 
                    valid = false;
                }
            }
            else if(accuracytype == AccuracyType.Custom)
            {
                if (btnCustom.Tag == null)
                {
                    errorProvider1.SetError(btnCustom, CultureManager.Resources["Valid_IsEmpty_Error"]);
                    valid = false;
                }
            }
            

            //Texts are empty or not numeric if required.
            foreach (Control cntl in controlList)
            {
                // Numeric fields are checked with TryParse only, so an empty numeric field gets
                // the number error, not the empty error. Other text fields only need to be
                // non-blank.
                if (cntl is TextBox)
                {
                    if (doubleList.Contains(cntl))
                    {
                        double num;
                        if (!(double.TryParse(cntl.Text, out num)))
                        {
                            errorProvider1.SetError(cntl, CultureManager.Resources["Valid_NumType_Error"]);
                            valid = false;
                        }
                    }
                    else if (cntl.Text.Trim().Equals(""))
                    {
                        errorProvider1.SetError(cntl, CultureManager.Resources["Valid_IsEmpty_Error"]);                       
                        valid = false;
                    }
                }
                else if (cntl is ComboBox && (cntl as ComboBox).SelectedIndex < 0)
                {
                    errorProvider1.SetError(cntl, CultureManager.Resources["Valid_IsEmpty_Error"]);
                    valid = false;
                }
            }

            // Stop here on any missing or non-numeric value. The range and resolution checks below
            // depend on the numbers parsing.
            if (!valid)
            {
                return valid;
            }

            double dblMin = 0, dblMax = 0;
            //Check low < high.
            if (double.TryParse(txtPressureMin.Text, out dblMin) && double.TryParse(txtPressureMax.Text, out dblMax))
            {
                // The upper bound must be strictly above the lower one. For example, 0 to 0 fails,
                // and so does 100 to 50.
                if (dblMax <= dblMin)
                {
                    errorProvider1.SetError(txtPressureMin, CultureManager.Resources["Valid_Range_SizeError"]);                           
                    valid = false;
                }
            } 

            // A gauge's resolution may not exceed its span. For example, range 0 to 100 allows a
            // resolution of 100 but not 150. The parse is safe because txtResolution already
            // passed the numeric check for gauges.
            if (assetType == TalneRo.BizModel.AssetType.Gauge)
            { 
                //Check resolution < high - low of range.
                double resolu = double.Parse(txtResolution.Text);
                if (resolu > dblMax - dblMin)
                {
                    errorProvider1.SetError(txtResolution, CultureManager.Resources["Valid_Resolution_Size"]);                    
                    valid = false;
                }
            }

            // For transmitters the output range must increase as well. For example, low 4 and high
            // 20 passes, while 20 and 4 fails.
            if (assetType == TalneRo.BizModel.AssetType.Transmitter)
            {
                //Check out high > low,
                double xmitOutDlow = 0, xmitOutDhigh = 0;
                if (double.TryParse(txtXmitOutputLow.Text, out xmitOutDlow) && double.TryParse(txtXmitOutputHigh.Text, out xmitOutDhigh))
                {
                    if (xmitOutDhigh <= xmitOutDlow)
                    {
                        errorProvider1.SetError(txtXmitOutputLow, CultureManager.Resources["Valid_Range_SizeError"]);
                        valid = false;                       
                    }
                }
            }

            // The duplicate-name check gets the edited row's own id when editing and a fresh id
            // when adding.
            string modelid = "";
            if (isEdit)
            {
                TalneRo.DataAccess.TalneRoDataSet.T_ModelsRow selModel = listBox.SelectedItem as TalneRo.DataAccess.TalneRoDataSet.T_ModelsRow;
                modelid = selModel.ModelID;
            }
            else
            {
                modelid = TalneRoGuid.NewGuid();
            }
            // A name already used by another model of the same asset type is refused.
            if (valid && new ModelDAO().IsRepeatedModel(modelid, cboAssetType.Text, txtName.Text.Trim()))
            {
                errorProvider1.SetError(txtName, CultureManager.Resources["Valid_Name_Error"]);
                valid = false;
            }

            // Profile checks run only when everything else passed, because they compare against
            // the parsed dblMin and dblMax.
            if (valid)
            {
               
                // Both profiles are required. Tag must hold the chosen Profile object, since text
                // alone does not identify one.
                TextBox[] txts = new TextBox[] { txtAsFoundProfile, txtAsLeftProfile };
                for (int i = 0; i < txts.Length; i++)
                {
                    if (txts[i].Text.Equals("") || txts[i].Tag == null)
                    {
                        errorProvider1.SetError(txts[i], CultureManager.Resources["Valid_IsEmpty_Error"]);
                        valid = false;
                    }
                    else
                    {
                        TalneRo.BizModel.Profile profile = txts[i].Tag as TalneRo.BizModel.Profile;
                        // A profile must match the model exactly in asset type, lower and upper
                        // bound and pressure unit name. For example, a profile made for 0 to 100
                        // is refused for a model with range 0 to 200.
                        if (!cboAssetType.Text.Equals(EnumHelper.GetEnumDescriptionWithResx(typeof(AssetType), profile.AssetType.ToString()))
                            || dblMin != profile.PressureMin || dblMax != profile.PressureMax || !cboPressureUnits.Text.Equals(profile.PressureUnit.FullName))
                        {
                            errorProvider1.SetError(txts[i],CultureManager.Resources["Model_ProfileNoMatch"]);
                            valid = false;
                        }
                    }
                }
            }
            return valid;
        }

        /// <summary>
        /// Shows one list row in the detail controls. The row is turned into a business model, and
        /// each field is written back as localized text or as a formatted number.
        /// </summary>
        private void SetDataToUI(object data)
        {
            TalneRoDataSet.T_ModelsRow row = data as TalneRoDataSet.T_ModelsRow;
            // Transmitter rows come back as XmitModel, which the transmitter branch below casts
            // to.
            TalneRo.BizModel.Model model = ModelDAO.ConvertToObject(row);
            // Setting the text selects the matching item. When the index changes this raises
            // cboAssertType_SelectedIndexChanged, which shows or hides the controls for that asset
            // type.
            cboAssetType.Text = EnumHelper.GetEnumDescriptionWithResx(typeof(TalneRo.BizModel.AssetType), model.AssetType.ToString());
            txtName.Text = model.Name;
            // Bounds are rounded to 7 decimal places before they are shown.
            txtPressureMin.Text = DataConverter.ToString(Math.Round(model.PressureMin,7));
            txtPressureMax.Text = DataConverter.ToString(Math.Round(model.PressureMax,7));
            cboPressureUnits.Text = model.PressureUnit.FullName;
            txtResolution.Text = DataConverter.ToString(model.Resolution);
            cboAccuracyType.Text = EnumHelper.GetEnumDescriptionWithResx(typeof(AccuracyType), model.AccuracyType.ToString());

            // Only the input for the stored accuracy kind is shown: the percent box, the grade
            // combo or the Custom button.
            if (model.AccuracyType == AccuracyType.FullSpanPercent)
            {
                cboAccuracyGrade.Visible = false;
                btnCustom.Visible = false;
                txtAccuracy.Visible = true ;
                txtAccuracy.Text = DataConverter.ToString(model.Accuracy);
            }
            else if (model.AccuracyType == AccuracyType.Grade)
            {
                cboAccuracyGrade.Visible = true;
                btnCustom.Visible = false;
                txtAccuracy.Visible = false;
                cboAccuracyGrade.Text = EnumHelper.GetEnumDescriptionWithResx(typeof(AccuracyGradeASME), model.AccuracyGradeASME.ToString());
            }
            else if (model.AccuracyType == AccuracyType.Custom)
            {
                cboAccuracyGrade.Visible = false;
                btnCustom.Visible = true;
                txtAccuracy.Visible = false;
                // A custom accuracy list is stored apart from the model row, keyed by the model
                // id, and is held in btnCustom.Tag until Save.
                TalneRo.DataAccess.AccuracyDAO dao = new TalneRo.DataAccess.AccuracyDAO();
                btnCustom.Tag = dao.GetCustomAccuracy(row.ModelID);
            }

            // The stored interval is written into the NumericUpDown, which only accepts values
            // from 1 to 1000 as set in InitializeComponent.
            txtCalInterval.Value = model.CalibrationInterval;
            cboCalIntervalUnit.Text = EnumHelper.GetEnumDescriptionWithResx(typeof(CalibrationIntervalType), Enum.GetName(typeof(CalibrationIntervalType), model.CalibrationIntervalType));
            
            // The Profile objects go into Tag so that ValidInput and Save can use them without
            // looking them up again.
            if(model.AsFoundProfile != null)
            {
                txtAsFoundProfile.Text = model.AsFoundProfile.Name;
                txtAsFoundProfile.Tag = model.AsFoundProfile;
            }
            if (model.AsLeftProfile != null)
            {
                txtAsLeftProfile.Text = model.AsLeftProfile.Name;
                txtAsLeftProfile.Tag = model.AsLeftProfile;
            }

            if (model.AssetType == TalneRo.BizModel.AssetType.Transmitter)
            {
                gboxTransmitter.Visible = true;
                // The transmitter-only fields come from the XmitModel subtype.
                XmitModel modelT = (model as XmitModel);
                txtXmitOutputLow.Text = DataConverter.ToString(modelT.XmitOutputLow);
                txtXmitOutputHigh.Text = DataConverter.ToString(modelT.XmitOutputHigh);
                cboXmitOutputUnit.Text = (model as XmitModel).XmitOutputUnit.Name;
                cboTransferFunction.Text = EnumHelper.GetEnumDescriptionWithResx(typeof(TransferFunction), (model as XmitModel).TransferFunction.ToString());
            }
            // A row is now shown, so the actions that need a selection are enabled.
            this.tsbSelect.Enabled = tsbEdit.Enabled = tsbDelete.Enabled = true;

            AutoNaming();
        }

        /// <summary>
        /// Writes the detail controls into a model row and stores it through ModelDAO.Update. It
        /// reports the row id through selectedID so the caller can reselect the row after
        /// reloading. It assumes ValidInput passed, because it converts text and casts profile tags
        /// without further checks.
        /// </summary>
        private bool Save(ref string selectedID)
        {
            // The new table only serves as a container for a new row. An edit writes into the row
            // already held by the loaded table.
            TalneRoDataSet.T_ModelsDataTable dt = new TalneRoDataSet.T_ModelsDataTable();
            TalneRoDataSet.T_ModelsRow row = null;
            if (isEdit)
            {
                // Editing changes the selected row object itself, which belongs to the cached
                // table.
                row = listBox.SelectedItem as TalneRoDataSet.T_ModelsRow;
            }
            else
            {
                // A new row gets its own id and creation time. The id is used below to key any
                // custom accuracy list.
                row = dt.NewT_ModelsRow();
                row.ModelID =TalneRoGuid.NewGuid();
                row.CreateDate = DateTime.Now;
                dt.Rows.Add(row);
            }
            selectedID = row.ModelID;

            TalneRo.BizModel.AssetType assetType = (TalneRo.BizModel.AssetType)EnumHelper.GetValueByResxDescription(typeof(TalneRo.BizModel.AssetType), cboAssetType.Text);
            row.Name = txtName.Text;
            row.AssetType = (int)assetType;
            // Pressure bounds are stored as single precision, while resolution and accuracy are
            // stored as double.
            row.PressureLow = Convert.ToSingle(txtPressureMin.Text);
            row.PressureHigh = Convert.ToSingle(txtPressureMax.Text);
            row.PressureUnitID = (cboPressureUnits.SelectedItem as PressureUnit).ID;
            row.Resolution = Convert.ToDouble(txtResolution.Text);
            TalneRo.BizModel.AccuracyType accuracytype = (TalneRo.BizModel.AccuracyType)EnumHelper.GetValueByResxDescription(typeof(TalneRo.BizModel.AccuracyType), cboAccuracyType.Text);
            row.AccuracyType = (int)accuracytype;

            if (accuracytype == AccuracyType.FullSpanPercent)
            {
                row.Accuracy = Convert.ToDouble(txtAccuracy.Text);
            }
            else if (accuracytype == AccuracyType.Grade)
            {
                // For a grade, the enum's numeric value is what ends up in the Accuracy column.
                TalneRo.BizModel.AccuracyGradeASME accurgrade = (TalneRo.BizModel.AccuracyGradeASME)EnumHelper.GetValueByResxDescription(typeof(TalneRo.BizModel.AccuracyGradeASME), cboAccuracyGrade.Text);
                row.Accuracy = Convert.ToDouble(accurgrade);
            }
            else if (accuracytype == AccuracyType.Custom) 
            {
                // A custom accuracy stores 0 on the row itself, and its points are saved
                // separately under the model id.
                row.Accuracy = 0;
                if(btnCustom.Tag != null)
                {              
                    List<TalneRo.BizModel.Accuracy> customList = btnCustom.Tag as List<TalneRo.BizModel.Accuracy>;
                    
                    TalneRo.DataAccess.AccuracyDAO customaccur = new TalneRo.DataAccess.AccuracyDAO();
                    // When editing, the stored custom list is deleted before the current one is
                    // saved, so the two lists are not combined.
                    if (isEdit)
                    {
                        if (!customaccur.Delete(selectedID))
                        {
                            //Error
                        }
                    }
                    if (!customaccur.Save(customList, selectedID))
                    {
                        System.Windows.Forms.MessageBox.Show(
                                   CultureManager.Resources["Prompt_Savefail"],
                                   CultureManager.Resources["Error"],
                                   MessageBoxButtons.OK,
                                   MessageBoxIcon.Error);
                    };
                }              
            }

            // The interval unit is saved as the numeric enum value parsed from the combo's
            // localized text.
            row.CalibrationInterval = (int)txtCalInterval.Value;
            row.CalibrationIntervalUnitID = (int)(CalibrationIntervalType)EnumHelper.GetValueByResxDescription(typeof(CalibrationIntervalType), cboCalIntervalUnit.Text);

            // ValidInput has already made sure that both Tags hold a Profile, so the casts here
            // are not null.
            row.AsFoundProfileID = (txtAsFoundProfile.Tag as Profile).ProfileID;
            row.AsLeftProfileID = (txtAsLeftProfile.Tag as Profile).ProfileID;

            // Output range, unit and transfer function are written only for transmitters.
            if (assetType == TalneRo.BizModel.AssetType.Transmitter)
            {
                row.XmitOutputLow = Convert.ToSingle(txtXmitOutputLow.Text);
                row.XmitOutputHigh = Convert.ToSingle(txtXmitOutputHigh.Text);
                row.XmitOutputUnitID = (cboXmitOutputUnit.SelectedItem as XmitOutputUnit).ID;
                row.TransferFunction = (int)(TransferFunction)EnumHelper.GetValueByResxDescription(typeof(TransferFunction), cboTransferFunction.Text);
            }

            // The update time and user are stamped on both new and edited rows.
            row.UpdateDate = DateTime.Now;
            row.LastUpdateUser = GlobalParam.CurrentLoginUser;
            ModelDAO dao = new ModelDAO();
            return dao.Update(row);
        }

        /// <summary>
        /// Localized asset-type text used to filter the list, or an empty string for all types. It
        /// is set by the three-argument constructor.
        /// </summary>
        private string _FilterAssetType = "";
        
        /// <summary>
        /// Reloads the cached table from the data layer, fills the list and selects the row whose
        /// ModelID equals id. If that id is empty or not found, the first row is selected, and an
        /// empty list blanks the details.
        /// </summary>
        public void RefreshList(string id)
        {
            try
            {
                // The finally block always clears this flag and restores the cursor and list
                // drawing, even if loading throws.
                isRefresh = true;
                listBox.Items.Clear();
                this.Cursor = Cursors.WaitCursor;
                listBox.BeginUpdate();


                // Clearing the search text may raise SearchTextChanged, and isRefresh makes that
                // handler return so the list is not filtered halfway through this rebuild.
                this.searchTextbox1.SearchText = "";
                           
                int sel = -1;

                ModelDAO dao = new ModelDAO();

                // With a filter only rows of that asset type are loaded. The search handler then
                // filters within that subset.
                if (_FilterAssetType.Equals(""))
                {
                    this.table = dao.GetAllModels();
                }
                else
                {
                    this.table = dao.GetModelByAssetType(_FilterAssetType);
                }
        
                for (int i = 0; i < this.table.Count; i++)
                {
                    TalneRoDataSet.T_ModelsRow unit = this.table[i];
                    listBox.Items.Add(unit);
                    // Remembers the position of the wanted row. For example, after Save the saved
                    // model's id is passed in, so that model stays selected after the reload.
                    if (!string.IsNullOrEmpty(id) && unit.ModelID.Equals(id))
                    {
                        sel = i;
                    }
                }

                // Setting SelectedIndex raises listBox_SelectedIndexChanged, which shows that row
                // through SetDataToUI.
                if (table.Count > 0)
                {
                    if (!string.IsNullOrEmpty(id) && sel >= 0)
                    {
                        listBox.SelectedIndex = sel;
                    }
                    else
                    {
                        listBox.SelectedIndex = 0;
                    }
                }
                else
                {
                    // With no rows nothing can be shown or acted on, so the details are blanked
                    // and the row actions are disabled.
                    this.InitDetailsInfo();
                    tsbSelect.Enabled = tsbEdit.Enabled = tsbDelete.Enabled = false;
                }
                ShowCountInfo();
            }
            finally
            {
                listBox.EndUpdate();
                this.Cursor = Cursors.Arrow;
                isRefresh = false;
            }
        }
        
        /// <summary>
        /// Writes the item count to the status bar using the singular resource word for exactly one
        /// item, e.g. "1 item" or "3 items".
        /// </summary>
        private void ShowCountInfo()
        {
            if (listBox.Items.Count == 1) 
                tsslCount.Text = string.Format("1 {0}",CultureManager.Resources["item"]);
            else
                tsslCount.Text = string.Format("{0} {1}", listBox.Items.Count,CultureManager.Resources["items"]);
        }

        /// <summary>
        /// Completes a choice in select mode. DialogResult.Yes tells the caller that SelectedModel
        /// is filled. The Exit button ends the dialog with OK instead, so a caller can tell
        /// choosing apart from leaving.
        /// </summary>
        private void SetSelectStatus()
        {
            if (listBox.Items.Count == 0)
            {
                System.Windows.Forms.MessageBox.Show(
                    CultureManager.Resources["Model_SelectPrompt"],
                    CultureManager.Resources["Infomation"],
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
            }
            else
            {
                TalneRoDataSet.T_ModelsRow row = listBox.SelectedItem as TalneRoDataSet.T_ModelsRow;
                _SelectedModel = TalneRo.DataAccess.ModelDAO.ConvertToObject(row);
                // Setting DialogResult on a modal form closes it.
                this.DialogResult = DialogResult.Yes;
            }
        }
        
        /// <summary>
        /// Shows the unit beside the resolution field: the pressure unit for gauges and switches,
        /// the output unit for transmitters.
        /// </summary>
        private void SetResolution()
        {
            // When no asset type is shown yet, the filter type is used, or else the pressure-gauge
            // text, so that the parse below has valid text.
            if(cboAssetType.Text.Equals(""))
            {
                if(_FilterAssetType.Equals(""))
                {
                    cboAssetType.Text = CultureManager.Resources["AssetType_PressureGauge"];
                }
                else
                {
                    cboAssetType.Text = _FilterAssetType;
                }
            }

            TalneRo.BizModel.AssetType assetType = (TalneRo.BizModel.AssetType)EnumHelper.GetValueByResxDescription(typeof(TalneRo.BizModel.AssetType), cboAssetType.Text);
            if (assetType == TalneRo.BizModel.AssetType.Gauge || assetType == TalneRo.BizModel.AssetType.Switch)
                lblResolution.Text = cboPressureUnits.Text;
            else if (assetType == TalneRo.BizModel.AssetType.Transmitter)
            {
                lblResolution.Text = cboXmitOutputUnit.Text;
              
            }
        }

        private void AutoNaming()
        {
        }

        /// <summary>
        /// Filters the cached table by name with a case-insensitive substring match and selects the
        /// first hit. For example, "ab" matches "LAB-1". It returns at once while RefreshList is
        /// rebuilding the list.
        /// </summary>
        private void searchTextbox1_SearchTextChanged(object sender, EventArgs e)
        {
            if (isRefresh)
                return;
            listBox.Items.Clear();

            try
            {
                this.Cursor = Cursors.WaitCursor;
                listBox.BeginUpdate();
                
                // table is null until the first RefreshList, and in that case the list is left
                // empty.
                if (this.table != null)
                {
                    for (int i = 0; i < this.table.Count; i++)
                    {
                        if (this.table[i].Name.ToLower().Contains(searchTextbox1.SearchText.ToLower()))
                            listBox.Items.Add( this.table[i]);
                    }
                }    
                
                // Selecting the first match shows it. No match blanks the details and disables the
                // row actions, the same as an empty load.
                if (listBox.Items.Count > 0)
                {
                    listBox.SelectedIndex = 0;
                }
                else
                {
                    this.InitDetailsInfo();
                    tsbSelect.Enabled = tsbEdit.Enabled = tsbDelete.Enabled = false;
                }
                ShowCountInfo();
            }
            finally
            {
                isRefresh = false;
                listBox.EndUpdate();
                this.Cursor = Cursors.Arrow;
            }
        }

        /// <summary>
        /// Double-click is a shortcut: in normal mode it starts editing the clicked row, and in
        /// select mode it chooses it.
        /// </summary>
        private void listBox_DoubleClick(object sender, EventArgs e)
        {
            if (listBox.SelectedItems.Count > 0)
            {
                if (!_SelectMode)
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

        /// <summary>
        /// Keeps the detail panel in step with the list. A negative index, as after Items.Clear, is
        /// ignored so the details are not read from a missing row.
        /// </summary>
        private void listBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (listBox.SelectedIndex < 0)
            {
                return;
            }

            SetDataToUI(listBox.SelectedItem);
        }

        /// <summary>
        /// Single handler for every toolbar button, wired to toolStrip1.ItemClicked. It is public
        /// so a host that merges the toolbar can hand clicks on to it.
        /// </summary>
        public void ToolStrip_ItemClicked(object sender, ToolStripItemClickedEventArgs e)
        {
            // Add first blanks the panel and clears any custom accuracy list. Edit keeps the shown
            // values. Both then enter the editing state.
            if (e.ClickedItem.Equals(tsbAdd) || e.ClickedItem.Equals(tsbEdit))
            {
                if (e.ClickedItem.Equals(this.tsbAdd))
                {
                    isEdit = false;
                    btnCustom.Tag = null;
                    InitDetailsInfo();
                }
                else
                {
                    isEdit = true;
                }

                SetEditStatus();
            }
            else if (e.ClickedItem.Equals(tsbSave) || e.ClickedItem.Equals(tsbUndo))
            {

                if (e.ClickedItem.Equals(tsbSave))
                {
                    string selModelID = "";
                    // A failed validation returns before SetFinishStatus, so the form stays in the
                    // editing state with the errors marked.
                    if (!ValidInput())
                    {
                        return;
                    }
                    if (!Save(ref selModelID))
                    {
                        System.Windows.Forms.MessageBox.Show(
                            CultureManager.Resources["Prompt_Savefail"],
                            CultureManager.Resources["Error"],
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                    }

                    // The list is reloaded even after a failed save, and selectedID is reselected
                    // if it was set.
                    this.RefreshList(selModelID);
                }
                else
                {
                    // Undo shows the selected row again, which throws away unsaved edits in the
                    // panel. The handler does not use its arguments, so nulls are passed.
                    listBox_SelectedIndexChanged(null, null);
                }
                SetFinishStatus();

            }
            else if (e.ClickedItem.Equals(tsbExit))
            {
                // In normal mode Exit closes the form. In select mode it ends the dialog with OK,
                // which is not the Yes result used for a choice.
                if (!_SelectMode)
                    this.Close();
                else
                    this.DialogResult = DialogResult.OK;
            }
            else if (e.ClickedItem.Equals(tsbDelete))
            {
                // Delete asks for confirmation and then asks the data layer whether the model may
                // be removed. A refused model is left untouched and the method returns.
                if (listBox.SelectedItems.Count > 0)
                {
                    if (MyMessageBox.ShowInfo(CultureManager.Resources["Prompt_DeleteBefore"]) != DialogResult.Yes)
                    {
                        return;
                    }
                    
                    TalneRo.DataAccess.TalneRoDataSet.T_ModelsRow selModel = listBox.SelectedItem as TalneRo.DataAccess.TalneRoDataSet.T_ModelsRow;

                    TalneRo.DataAccess.ModelDAO dao = new TalneRo.DataAccess.ModelDAO();
                    
                    if (!dao.IsPermitDelete(selModel.ModelID))
                    {

                        System.Windows.Forms.MessageBox.Show(
                            CultureManager.Resources["Prompt_ForbidDelete"],
                            CultureManager.Resources["Error"],
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                        return;
                    }
                    if(!dao.Delete(selModel.ModelID))
                    {
                        System.Windows.Forms.MessageBox.Show(
                            CultureManager.Resources["Prompt_Deletefail"],
                            CultureManager.Resources["Error"],
                            MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
                    }

                    // The accuracy kind is read from the combo, which shows the selected row. A
                    // custom model also has its separately stored accuracy list deleted.
                    TalneRo.BizModel.AccuracyType accuracytype = (TalneRo.BizModel.AccuracyType)EnumHelper.GetValueByResxDescription(typeof(TalneRo.BizModel.AccuracyType), cboAccuracyType.Text);
                    TalneRo.DataAccess.AccuracyDAO accuracyao = new TalneRo.DataAccess.AccuracyDAO();
                    if (accuracytype == AccuracyType.Custom)
                    {
                        if (!accuracyao.Delete(selModel.ModelID))
                        {
                            System.Windows.Forms.MessageBox.Show(
                                CultureManager.Resources["Prompt_Deletefail"],
                                CultureManager.Resources["Error"],
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Error);
                        }
                    }
                    // Reloads with no id, so the first remaining row is selected.
                    RefreshList("");
                }
            }
            else if (e.ClickedItem.Equals(tsbSelect))
            {
                SetSelectStatus();
            }
            
        }

        /// <summary>
        /// Fits the detail panel to the chosen asset type. Resolution is first shown and enabled
        /// for every type, and then the type branches hide or change what does not apply.
        /// </summary>
        private void cboAssertType_SelectedIndexChanged(object sender, EventArgs e)
        {
            TalneRo.BizModel.AssetType assetType = (TalneRo.BizModel.AssetType)EnumHelper.GetValueByResxDescription(typeof(TalneRo.BizModel.AssetType), cboAssetType.Text);
            
            txtResolution.Enabled = true;
            lblResolution.Visible = lblResolutionLabel.Visible = txtResolution.Visible = true;
            if (assetType == TalneRo.BizModel.AssetType.Gauge)
            {
                cboAccuracyType.Enabled = true;
                gboxTransmitter.Visible = false;
                
            }
            else if (assetType == TalneRo.BizModel.AssetType.Transmitter)
            {                
                cboAccuracyType.Enabled = true;
                gboxTransmitter.Visible = true;
            }
            else if (assetType == TalneRo.BizModel.AssetType.Switch)
            {
                // A switch has no transmitter fields and no choice of accuracy kind: the first
                // kind is forced and the resolution is hidden. The hidden resolution is set to
                // 0.0001 so it still passes the numeric check in ValidInput and the conversion in
                // Save.
                gboxTransmitter.Visible = false;
                cboAccuracyType.Enabled = false;
                cboAccuracyType.SelectedIndex = 0;
                lblResolution.Visible = lblResolutionLabel.Visible = txtResolution.Visible = false;
                txtResolution.Text = "0.0001";
            }

            // The unit label depends on the asset type, so it is refreshed after every type
            // change.
            SetResolution();
            AutoNaming();
        }

        /// <summary>
        /// Loads the list when the form opens. In select mode with a default model that model's row
        /// is selected, and otherwise the first row is.
        /// </summary>
        private void frmModels_Load(object sender, EventArgs e)
        {
            if(!_SelectMode || SelectedModel == null)
            {
                this.RefreshList("");
            }
            else if (SelectedModel != null)
            {
                this.RefreshList(SelectedModel.ModelID);
            }
        }

        /// <summary>
        /// Opens the profile chooser for the as-found or as-left button. It first checks that an
        /// asset type, a valid increasing range and a pressure unit are set, because the chooser is
        /// given those values to match against.
        /// </summary>
        private void btnProfile_Click(object sender, EventArgs e)
        {
            Button btn = sender as Button;
            Profile profile = null;
            if (btn.Equals(this.btnAsFoundProfile))
            {
                profile = txtAsFoundProfile.Tag as Profile;
            }
            else if (btn.Equals(this.btnAsLeftProfile))
            {
                profile = txtAsLeftProfile.Tag as Profile;
            }

            if (cboAssetType.Text.Equals(""))
            {
                System.Windows.Forms.MessageBox.Show(
                    CultureManager.Resources["Model_AssetTypePrompt"],
                    CultureManager.Resources["Infomation"],
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                return;
            }

            double dblMin = 0, dblMax = 0;
            // The same rule as in ValidInput: both bounds must parse and the upper must be
            // strictly above the lower.
            if (!double.TryParse(txtPressureMin.Text, out dblMin) || !double.TryParse(txtPressureMax.Text, out dblMax) || dblMax <= dblMin)
            {
                System.Windows.Forms.MessageBox.Show(
                    CultureManager.Resources["Valid_Range_SizeError"],
                    CultureManager.Resources["Infomation"],
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Information);
                return;
            }

            if (cboPressureUnits.SelectedIndex < 0)
            {
                System.Windows.Forms.MessageBox.Show(
                  CultureManager.Resources["Valid_PressureUnit_Error"],
                  CultureManager.Resources["Infomation"],
                  MessageBoxButtons.OK,
                  MessageBoxIcon.Information);
                return ;
            }


            // The chooser gets the profile already held in the matching Tag, so it can start on
            // the current choice.
            frmProfiles frm = new frmProfiles(true, profile,cboAssetType.Text, dblMin, dblMax, cboPressureUnits.SelectedItem as TalneRo.BizModel.PressureUnit);
            // Only a Yes result from the chooser means a profile was picked. Any other result
            // leaves the Tags unchanged.
            if(frm.ShowDialog() == DialogResult.Yes)
            {
                    profile = frm.SelectedProfile;

                    if (btn.Equals(this.btnAsFoundProfile))
                    {
                        txtAsFoundProfile.Text =profile.Name;
                        txtAsFoundProfile.Tag = profile;

                        // Choosing an as-found profile also fills as-left when that one has no
                        // text and no Tag yet. An as-left profile chosen earlier is left as it is.
                        if (txtAsLeftProfile.Text.Equals("") && txtAsLeftProfile.Tag == null)
                        {
                            txtAsLeftProfile.Text = profile.Name;
                            txtAsLeftProfile.Tag = profile;
                        }
                    }
                    else if (btn.Equals(this.btnAsLeftProfile))
                    {
                        txtAsLeftProfile.Text = profile.Name;
                        txtAsLeftProfile.Tag = profile;
                    }

            }              
        }

        private void cboPressureUnits_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetResolution();            
            AutoNaming();
        }

        private void cboXmitOutputUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetResolution();
            AutoNaming();
        }
        
        /// <summary>
        /// Two overloads let one name be wired to both TextChanged and Validating, since the
        /// Validating delegate takes CancelEventArgs.
        /// </summary>
        private void txtXmitOutput_TextChanged(object sender, CancelEventArgs e)
        {
            AutoNaming();
        }

        private void txtXmitOutput_TextChanged(object sender, EventArgs e)
        {
            AutoNaming();
        }      

        /// <summary>
        /// Only whole numbers are clamped, into 0.1 to 100. For example, "0" becomes "0.1" and
        /// "150" becomes "100". Text that is not a whole number, such as "2.5", is left as it is.
        /// </summary>
        private void txtAccuracy_Leave(object sender, EventArgs e)
        {
            int accuracy =0;
            if (int.TryParse(txtAccuracy.Text, out accuracy))
            {
                if (accuracy <= 0)
                    txtAccuracy.Text = "0.1";
                else if (accuracy > 100)
                    txtAccuracy.Text = "100";
            }
        }
        
        /// <summary>
        /// Shows the input that matches the chosen accuracy kind and hides the others, the same way
        /// SetDataToUI does when it shows a model.
        /// </summary>
        private void cboAccuracyType_SelectedIndexChanged(object sender, EventArgs e)
        {
            TalneRo.BizModel.AccuracyType accuracytype = (TalneRo.BizModel.AccuracyType)EnumHelper.GetValueByResxDescription(typeof(TalneRo.BizModel.AccuracyType), cboAccuracyType.Text);
            
            if (accuracytype == AccuracyType.FullSpanPercent)
            {
                this.txtAccuracy.Visible = this.label7.Visible = true;
                this.cboAccuracyGrade.Visible = false;
                this.btnCustom.Visible = false;
            }
            else if (accuracytype == AccuracyType.Grade)
            {
                this.cboAccuracyGrade.Visible = true;
                this.txtAccuracy.Visible = this.label7.Visible = false;
                this.btnCustom.Visible = false;
            }
            else if (accuracytype == AccuracyType.Custom)
            {
                this.btnCustom.Visible = true;
                this.txtAccuracy.Visible = this.label7.Visible = this.cboAccuracyGrade.Visible = false ;
            }
            AutoNaming();
        }

        private void cboAccuracyGrade_SelectedIndexChanged(object sender, EventArgs e)
        {
            AutoNaming();
        }

        /// <summary>
        /// Opens the custom accuracy editor for the current range and pressure unit, and first
        /// loads the list held in btnCustom.Tag. The range must parse, but unlike the profile
        /// chooser its order is not checked here.
        /// </summary>
        private void btnCustom_Click(object sender, EventArgs e)
        {
            double rangeMin,rangeMax;
            if (!double.TryParse(txtPressureMin.Text, out rangeMin) || !double.TryParse(txtPressureMax.Text, out rangeMax))
            {
                System.Windows.Forms.MessageBox.Show(
                   CultureManager.Resources["Valid_Range_SizeError"],
                   CultureManager.Resources["Infomation"],
                   MessageBoxButtons.OK,
                   MessageBoxIcon.Information);
                return ;
            }

            TalneRo.InsideModule.Maintainance.frmAccuracyEditor frmAccuEditor = new TalneRo.InsideModule.Maintainance.frmAccuracyEditor(rangeMin, rangeMax, cboPressureUnits.Text);

            if(btnCustom.Tag != null)
            {
                List<TalneRo.BizModel.Accuracy> customList = btnCustom.Tag as List<TalneRo.BizModel.Accuracy>;
                frmAccuEditor.ListViewInPut(customList);
            }

            if (frmAccuEditor.ShowDialog() == DialogResult.OK)
            {
                // The editor's entries are put into a new list, which becomes the Tag that
                // ValidInput requires and Save stores. Cancelling the editor keeps the old Tag.
                List<TalneRo.BizModel.Accuracy> addRangeList = frmAccuEditor.RangeList;
                List<TalneRo.BizModel.Accuracy> CurrCustomList = new List<TalneRo.BizModel.Accuracy>();
                for (int i = 0; i < addRangeList.Count; i++)
                {
                    CurrCustomList.Add(addRangeList[i]);
                }

                btnCustom.Tag = CurrCustomList;
            }


        }

        /// <summary>
        /// Disposes the components container and everything it owns together with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer setup. It creates the controls, applies the localized layout from the form's
        /// resources and wires most event handlers. Only the list double-click is hooked in the
        /// constructor. The calibration interval is limited to 1 through 1000 here.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmModels));
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.panel3 = new System.Windows.Forms.Panel();
            this.pnlList = new TalneRo.ExPanel.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.listBox = new System.Windows.Forms.ListBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tsslCount = new System.Windows.Forms.ToolStripStatusLabel();
            this.searchTextbox1 = new TalneRo.ExPanel.SearchTextbox();
            this.splitter1 = new TalneRo.ExPanel.Splitter();
            this.pnlContent = new System.Windows.Forms.Panel();
            this.btnCustom = new System.Windows.Forms.Button();
            this.label7 = new System.Windows.Forms.Label();
            this.txtAccuracy = new TalneRo.Controls.SelvenoTextBox(this.components);
            this.cboAccuracyType = new TalneRo.Controls.SelvenoComboBox(this.components);
            this.txtCalInterval = new System.Windows.Forms.NumericUpDown();
            this.cboCalIntervalUnit = new TalneRo.Controls.SelvenoComboBox(this.components);
            this.cboPressureUnits = new TalneRo.Controls.SelvenoComboBox(this.components);
            this.txtPressureMax = new TalneRo.Controls.SelvenoTextBox(this.components);
            this.txtResolution = new TalneRo.Controls.SelvenoTextBox(this.components);
            this.txtPressureMin = new TalneRo.Controls.SelvenoTextBox(this.components);
            this.txtName = new TalneRo.Controls.SelvenoTextBox(this.components);
            this.cboAssetType = new TalneRo.Controls.SelvenoComboBox(this.components);
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.btnAsLeftProfile = new TalneRo.Controls.GlassButton();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.txtAsLeftProfile = new TalneRo.Controls.SelvenoTextBox(this.components);
            this.btnAsFoundProfile = new TalneRo.Controls.GlassButton();
            this.txtAsFoundProfile = new TalneRo.Controls.SelvenoTextBox(this.components);
            this.label16 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.gboxTransmitter = new System.Windows.Forms.GroupBox();
            this.cboTransferFunction = new TalneRo.Controls.SelvenoComboBox(this.components);
            this.cboXmitOutputUnit = new TalneRo.Controls.SelvenoComboBox(this.components);
            this.label12 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.txtXmitOutputHigh = new TalneRo.Controls.SelvenoTextBox(this.components);
            this.txtXmitOutputLow = new TalneRo.Controls.SelvenoTextBox(this.components);
            this.label8 = new System.Windows.Forms.Label();
            this.lblResolution = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lblResolutionLabel = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.cboAccuracyGrade = new TalneRo.Controls.SelvenoComboBox(this.components);
            this.panel2 = new System.Windows.Forms.Panel();
            this.label5 = new System.Windows.Forms.Label();
            this.pictureBox2 = new System.Windows.Forms.PictureBox();
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbSelect = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbAdd = new System.Windows.Forms.ToolStripButton();
            this.tsbEdit = new System.Windows.Forms.ToolStripButton();
            this.tsbSave = new System.Windows.Forms.ToolStripButton();
            this.tsbUndo = new System.Windows.Forms.ToolStripButton();
            this.tsbDelete = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbExit = new System.Windows.Forms.ToolStripButton();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.pnlList.SuspendLayout();
            this.panel1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            this.pnlContent.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCalInterval)).BeginInit();
            this.groupBox3.SuspendLayout();
            this.gboxTransmitter.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            resources.ApplyResources(this.errorProvider1, "errorProvider1");
            // 
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.errorProvider1.SetError(this.panel3, resources.GetString("panel3.Error"));
            this.errorProvider1.SetIconAlignment(this.panel3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panel3.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.panel3, ((int)(resources.GetObject("panel3.IconPadding"))));
            this.panel3.Name = "panel3";
            // 
            // pnlList
            // 
            resources.ApplyResources(this.pnlList, "pnlList");
            this.pnlList.BackColor = System.Drawing.Color.Transparent;
            this.pnlList.BorderColor = System.Drawing.Color.FromArgb(242, 242, 242);
            this.pnlList.CaptionFont = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlList.CaptionForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.pnlList.CloseIconForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.pnlList.CollapsedCaptionForeColor = System.Drawing.SystemColors.ControlText;
            this.pnlList.ColorCaptionGradientBegin = System.Drawing.Color.FromArgb(245, 245, 245);
            this.pnlList.ColorCaptionGradientEnd = System.Drawing.SystemColors.ButtonShadow;
            this.pnlList.ColorCaptionGradientMiddle = System.Drawing.Color.FromArgb(242, 242, 242);
            this.pnlList.ColorContentPanelGradientBegin = System.Drawing.Color.Empty;
            this.pnlList.ColorContentPanelGradientEnd = System.Drawing.Color.Empty;
            this.pnlList.Controls.Add(this.panel1);
            this.pnlList.Controls.Add(this.statusStrip1);
            this.pnlList.Controls.Add(this.searchTextbox1);
            this.errorProvider1.SetError(this.pnlList, resources.GetString("pnlList.Error"));
            this.pnlList.ForeColor = System.Drawing.SystemColors.ControlText;
            this.errorProvider1.SetIconAlignment(this.pnlList, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("pnlList.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.pnlList, ((int)(resources.GetObject("pnlList.IconPadding"))));
            this.pnlList.Image = null;
            this.pnlList.InnerBorderColor = System.Drawing.Color.White;
            this.pnlList.LinearGradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.pnlList.Name = "pnlList";
            this.pnlList.PanelStyle = TalneRo.ExPanel.PanelStyle.Aqua;
            this.pnlList.ShowExpandIcon = true;
            this.pnlList.ShowTransparentBackground = false;
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = System.Drawing.Color.White;
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.listBox);
            this.errorProvider1.SetError(this.panel1, resources.GetString("panel1.Error"));
            this.errorProvider1.SetIconAlignment(this.panel1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panel1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.panel1, ((int)(resources.GetObject("panel1.IconPadding"))));
            this.panel1.Name = "panel1";
            // 
            // listBox
            // 
            resources.ApplyResources(this.listBox, "listBox");
            this.listBox.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.errorProvider1.SetError(this.listBox, resources.GetString("listBox.Error"));
            this.listBox.FormattingEnabled = true;
            this.errorProvider1.SetIconAlignment(this.listBox, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("listBox.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.listBox, ((int)(resources.GetObject("listBox.IconPadding"))));
            this.listBox.Name = "listBox";
            this.listBox.SelectedIndexChanged += new System.EventHandler(this.listBox_SelectedIndexChanged);
            // 
            // statusStrip1
            // 
            resources.ApplyResources(this.statusStrip1, "statusStrip1");
            this.statusStrip1.BackColor = System.Drawing.Color.FromArgb(223, 233, 245);
            this.errorProvider1.SetError(this.statusStrip1, resources.GetString("statusStrip1.Error"));
            this.errorProvider1.SetIconAlignment(this.statusStrip1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("statusStrip1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.statusStrip1, ((int)(resources.GetObject("statusStrip1.IconPadding"))));
            this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsslCount});
            this.statusStrip1.Name = "statusStrip1";
            // 
            // tsslCount
            // 
            resources.ApplyResources(this.tsslCount, "tsslCount");
            this.tsslCount.Name = "tsslCount";
            // 
            // searchTextbox1
            // 
            resources.ApplyResources(this.searchTextbox1, "searchTextbox1");
            this.searchTextbox1.BackColor = System.Drawing.Color.Transparent;
            this.errorProvider1.SetError(this.searchTextbox1, resources.GetString("searchTextbox1.Error"));
            this.errorProvider1.SetIconAlignment(this.searchTextbox1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("searchTextbox1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.searchTextbox1, ((int)(resources.GetObject("searchTextbox1.IconPadding"))));
            this.searchTextbox1.Name = "searchTextbox1";
            this.searchTextbox1.ReadOnly = false;
            this.searchTextbox1.SearchContextMenuStrip = null;
            this.searchTextbox1.SearchText = "";
            this.searchTextbox1.SimpleSearch = true;
            this.searchTextbox1.SearchTextChanged += new System.EventHandler(this.searchTextbox1_SearchTextChanged);
            // 
            // splitter1
            // 
            resources.ApplyResources(this.splitter1, "splitter1");
            this.errorProvider1.SetError(this.splitter1, resources.GetString("splitter1.Error"));
            this.errorProvider1.SetIconAlignment(this.splitter1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("splitter1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.splitter1, ((int)(resources.GetObject("splitter1.IconPadding"))));
            this.splitter1.Name = "splitter1";
            this.splitter1.TabStop = false;
            // 
            // pnlContent
            // 
            resources.ApplyResources(this.pnlContent, "pnlContent");
            this.pnlContent.Controls.Add(this.btnCustom);
            this.pnlContent.Controls.Add(this.label7);
            this.pnlContent.Controls.Add(this.txtAccuracy);
            this.pnlContent.Controls.Add(this.cboAccuracyType);
            this.pnlContent.Controls.Add(this.txtCalInterval);
            this.pnlContent.Controls.Add(this.cboCalIntervalUnit);
            this.pnlContent.Controls.Add(this.cboPressureUnits);
            this.pnlContent.Controls.Add(this.txtPressureMax);
            this.pnlContent.Controls.Add(this.txtResolution);
            this.pnlContent.Controls.Add(this.txtPressureMin);
            this.pnlContent.Controls.Add(this.txtName);
            this.pnlContent.Controls.Add(this.cboAssetType);
            this.pnlContent.Controls.Add(this.groupBox3);
            this.pnlContent.Controls.Add(this.gboxTransmitter);
            this.pnlContent.Controls.Add(this.label8);
            this.pnlContent.Controls.Add(this.lblResolution);
            this.pnlContent.Controls.Add(this.label11);
            this.pnlContent.Controls.Add(this.label6);
            this.pnlContent.Controls.Add(this.lblResolutionLabel);
            this.pnlContent.Controls.Add(this.label3);
            this.pnlContent.Controls.Add(this.label2);
            this.pnlContent.Controls.Add(this.label1);
            this.pnlContent.Controls.Add(this.cboAccuracyGrade);
            this.errorProvider1.SetError(this.pnlContent, resources.GetString("pnlContent.Error"));
            this.errorProvider1.SetIconAlignment(this.pnlContent, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("pnlContent.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.pnlContent, ((int)(resources.GetObject("pnlContent.IconPadding"))));
            this.pnlContent.Name = "pnlContent";
            // 
            // btnCustom
            // 
            resources.ApplyResources(this.btnCustom, "btnCustom");
            this.errorProvider1.SetError(this.btnCustom, resources.GetString("btnCustom.Error"));
            this.errorProvider1.SetIconAlignment(this.btnCustom, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnCustom.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.btnCustom, ((int)(resources.GetObject("btnCustom.IconPadding"))));
            this.btnCustom.Name = "btnCustom";
            this.btnCustom.UseVisualStyleBackColor = true;
            this.btnCustom.Click += new System.EventHandler(this.btnCustom_Click);
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.errorProvider1.SetError(this.label7, resources.GetString("label7.Error"));
            this.errorProvider1.SetIconAlignment(this.label7, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label7.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.label7, ((int)(resources.GetObject("label7.IconPadding"))));
            this.label7.Name = "label7";
            // 
            // txtAccuracy
            // 
            resources.ApplyResources(this.txtAccuracy, "txtAccuracy");
            this.txtAccuracy.EnterSendTabKey = true;
            this.errorProvider1.SetError(this.txtAccuracy, resources.GetString("txtAccuracy.Error"));
            this.errorProvider1.SetIconAlignment(this.txtAccuracy, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtAccuracy.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtAccuracy, ((int)(resources.GetObject("txtAccuracy.IconPadding"))));
            this.txtAccuracy.IsNumberic = true;
            this.txtAccuracy.Name = "txtAccuracy";
            this.txtAccuracy.TextChanged += new System.EventHandler(this.txtXmitOutput_TextChanged);
            this.txtAccuracy.Leave += new System.EventHandler(this.txtAccuracy_Leave);
            this.txtAccuracy.Validating += new System.ComponentModel.CancelEventHandler(this.txtXmitOutput_TextChanged);
            // 
            // cboAccuracyType
            // 
            resources.ApplyResources(this.cboAccuracyType, "cboAccuracyType");
            this.cboAccuracyType.EnterSendTabKey = true;
            this.errorProvider1.SetError(this.cboAccuracyType, resources.GetString("cboAccuracyType.Error"));
            this.cboAccuracyType.FormattingEnabled = true;
            this.errorProvider1.SetIconAlignment(this.cboAccuracyType, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cboAccuracyType.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.cboAccuracyType, ((int)(resources.GetObject("cboAccuracyType.IconPadding"))));
            this.cboAccuracyType.Name = "cboAccuracyType";
            this.cboAccuracyType.SelectedIndexChanged += new System.EventHandler(this.cboAccuracyType_SelectedIndexChanged);
            // 
            // txtCalInterval
            // 
            resources.ApplyResources(this.txtCalInterval, "txtCalInterval");
            this.errorProvider1.SetError(this.txtCalInterval, resources.GetString("txtCalInterval.Error"));
            this.errorProvider1.SetIconAlignment(this.txtCalInterval, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtCalInterval.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtCalInterval, ((int)(resources.GetObject("txtCalInterval.IconPadding"))));
            this.txtCalInterval.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.txtCalInterval.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.txtCalInterval.Name = "txtCalInterval";
            this.txtCalInterval.Value = new decimal(new int[] {
            90,
            0,
            0,
            0});
            // 
            // cboCalIntervalUnit
            // 
            resources.ApplyResources(this.cboCalIntervalUnit, "cboCalIntervalUnit");
            this.cboCalIntervalUnit.EnterSendTabKey = true;
            this.errorProvider1.SetError(this.cboCalIntervalUnit, resources.GetString("cboCalIntervalUnit.Error"));
            this.cboCalIntervalUnit.FormattingEnabled = true;
            this.errorProvider1.SetIconAlignment(this.cboCalIntervalUnit, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cboCalIntervalUnit.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.cboCalIntervalUnit, ((int)(resources.GetObject("cboCalIntervalUnit.IconPadding"))));
            this.cboCalIntervalUnit.Name = "cboCalIntervalUnit";
            // 
            // cboPressureUnits
            // 
            resources.ApplyResources(this.cboPressureUnits, "cboPressureUnits");
            this.cboPressureUnits.EnterSendTabKey = true;
            this.errorProvider1.SetError(this.cboPressureUnits, resources.GetString("cboPressureUnits.Error"));
            this.cboPressureUnits.FormattingEnabled = true;
            this.errorProvider1.SetIconAlignment(this.cboPressureUnits, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cboPressureUnits.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.cboPressureUnits, ((int)(resources.GetObject("cboPressureUnits.IconPadding"))));
            this.cboPressureUnits.Name = "cboPressureUnits";
            this.cboPressureUnits.SelectedIndexChanged += new System.EventHandler(this.cboPressureUnits_SelectedIndexChanged);
            // 
            // txtPressureMax
            // 
            resources.ApplyResources(this.txtPressureMax, "txtPressureMax");
            this.txtPressureMax.EnterSendTabKey = true;
            this.errorProvider1.SetError(this.txtPressureMax, resources.GetString("txtPressureMax.Error"));
            this.errorProvider1.SetIconAlignment(this.txtPressureMax, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtPressureMax.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtPressureMax, ((int)(resources.GetObject("txtPressureMax.IconPadding"))));
            this.txtPressureMax.IsNumberic = true;
            this.txtPressureMax.Name = "txtPressureMax";
            this.txtPressureMax.TextChanged += new System.EventHandler(this.txtXmitOutput_TextChanged);
            this.txtPressureMax.Validating += new System.ComponentModel.CancelEventHandler(this.txtXmitOutput_TextChanged);
            // 
            // txtResolution
            // 
            resources.ApplyResources(this.txtResolution, "txtResolution");
            this.txtResolution.EnterSendTabKey = true;
            this.errorProvider1.SetError(this.txtResolution, resources.GetString("txtResolution.Error"));
            this.errorProvider1.SetIconAlignment(this.txtResolution, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtResolution.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtResolution, ((int)(resources.GetObject("txtResolution.IconPadding"))));
            this.txtResolution.IsNumberic = true;
            this.txtResolution.Name = "txtResolution";
            // 
            // txtPressureMin
            // 
            resources.ApplyResources(this.txtPressureMin, "txtPressureMin");
            this.txtPressureMin.EnterSendTabKey = true;
            this.errorProvider1.SetError(this.txtPressureMin, resources.GetString("txtPressureMin.Error"));
            this.errorProvider1.SetIconAlignment(this.txtPressureMin, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtPressureMin.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtPressureMin, ((int)(resources.GetObject("txtPressureMin.IconPadding"))));
            this.txtPressureMin.IsNumberic = true;
            this.txtPressureMin.Name = "txtPressureMin";
            this.txtPressureMin.TextChanged += new System.EventHandler(this.txtXmitOutput_TextChanged);
            this.txtPressureMin.Validating += new System.ComponentModel.CancelEventHandler(this.txtXmitOutput_TextChanged);
            // 
            // txtName
            // 
            resources.ApplyResources(this.txtName, "txtName");
            this.txtName.EnterSendTabKey = true;
            this.errorProvider1.SetError(this.txtName, resources.GetString("txtName.Error"));
            this.errorProvider1.SetIconAlignment(this.txtName, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtName.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtName, ((int)(resources.GetObject("txtName.IconPadding"))));
            this.txtName.Name = "txtName";
            // 
            // cboAssetType
            // 
            resources.ApplyResources(this.cboAssetType, "cboAssetType");
            this.cboAssetType.EnterSendTabKey = true;
            this.errorProvider1.SetError(this.cboAssetType, resources.GetString("cboAssetType.Error"));
            this.cboAssetType.FormattingEnabled = true;
            this.errorProvider1.SetIconAlignment(this.cboAssetType, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cboAssetType.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.cboAssetType, ((int)(resources.GetObject("cboAssetType.IconPadding"))));
            this.cboAssetType.Name = "cboAssetType";
            this.cboAssetType.SelectedIndexChanged += new System.EventHandler(this.cboAssertType_SelectedIndexChanged);
            // 
            // groupBox3
            // 
            resources.ApplyResources(this.groupBox3, "groupBox3");
            this.groupBox3.Controls.Add(this.btnAsLeftProfile);
            this.groupBox3.Controls.Add(this.txtAsLeftProfile);
            this.groupBox3.Controls.Add(this.btnAsFoundProfile);
            this.groupBox3.Controls.Add(this.txtAsFoundProfile);
            this.groupBox3.Controls.Add(this.label16);
            this.groupBox3.Controls.Add(this.label15);
            this.errorProvider1.SetError(this.groupBox3, resources.GetString("groupBox3.Error"));
            this.errorProvider1.SetIconAlignment(this.groupBox3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("groupBox3.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.groupBox3, ((int)(resources.GetObject("groupBox3.IconPadding"))));
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.TabStop = false;
            // 
            // btnAsLeftProfile
            // 
            resources.ApplyResources(this.btnAsLeftProfile, "btnAsLeftProfile");
            this.btnAsLeftProfile.BackColor = System.Drawing.Color.Bisque;
            this.errorProvider1.SetError(this.btnAsLeftProfile, resources.GetString("btnAsLeftProfile.Error"));
            this.btnAsLeftProfile.ForeColor = System.Drawing.Color.Navy;
            this.btnAsLeftProfile.GlowColor = System.Drawing.Color.FromArgb(192, 255, 255);
            this.errorProvider1.SetIconAlignment(this.btnAsLeftProfile, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnAsLeftProfile.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.btnAsLeftProfile, ((int)(resources.GetObject("btnAsLeftProfile.IconPadding"))));
            this.btnAsLeftProfile.ImageList = this.imageList1;
            this.btnAsLeftProfile.InnerBorderColor = System.Drawing.Color.Silver;
            this.btnAsLeftProfile.Name = "btnAsLeftProfile";
            this.btnAsLeftProfile.Click += new System.EventHandler(this.btnProfile_Click);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "search.png");
            // 
            // txtAsLeftProfile
            // 
            resources.ApplyResources(this.txtAsLeftProfile, "txtAsLeftProfile");
            this.txtAsLeftProfile.EnterSendTabKey = true;
            this.errorProvider1.SetError(this.txtAsLeftProfile, resources.GetString("txtAsLeftProfile.Error"));
            this.errorProvider1.SetIconAlignment(this.txtAsLeftProfile, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtAsLeftProfile.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtAsLeftProfile, ((int)(resources.GetObject("txtAsLeftProfile.IconPadding"))));
            this.txtAsLeftProfile.Name = "txtAsLeftProfile";
            // 
            // btnAsFoundProfile
            // 
            resources.ApplyResources(this.btnAsFoundProfile, "btnAsFoundProfile");
            this.btnAsFoundProfile.BackColor = System.Drawing.Color.Bisque;
            this.errorProvider1.SetError(this.btnAsFoundProfile, resources.GetString("btnAsFoundProfile.Error"));
            this.btnAsFoundProfile.ForeColor = System.Drawing.Color.Navy;
            this.btnAsFoundProfile.GlowColor = System.Drawing.Color.FromArgb(192, 255, 255);
            this.errorProvider1.SetIconAlignment(this.btnAsFoundProfile, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnAsFoundProfile.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.btnAsFoundProfile, ((int)(resources.GetObject("btnAsFoundProfile.IconPadding"))));
            this.btnAsFoundProfile.ImageList = this.imageList1;
            this.btnAsFoundProfile.InnerBorderColor = System.Drawing.Color.Silver;
            this.btnAsFoundProfile.Name = "btnAsFoundProfile";
            this.btnAsFoundProfile.Click += new System.EventHandler(this.btnProfile_Click);
            // 
            // txtAsFoundProfile
            // 
            resources.ApplyResources(this.txtAsFoundProfile, "txtAsFoundProfile");
            this.txtAsFoundProfile.EnterSendTabKey = true;
            this.errorProvider1.SetError(this.txtAsFoundProfile, resources.GetString("txtAsFoundProfile.Error"));
            this.errorProvider1.SetIconAlignment(this.txtAsFoundProfile, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtAsFoundProfile.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtAsFoundProfile, ((int)(resources.GetObject("txtAsFoundProfile.IconPadding"))));
            this.txtAsFoundProfile.Name = "txtAsFoundProfile";
            // 
            // label16
            // 
            resources.ApplyResources(this.label16, "label16");
            this.errorProvider1.SetError(this.label16, resources.GetString("label16.Error"));
            this.errorProvider1.SetIconAlignment(this.label16, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label16.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.label16, ((int)(resources.GetObject("label16.IconPadding"))));
            this.label16.Name = "label16";
            // 
            // label15
            // 
            resources.ApplyResources(this.label15, "label15");
            this.errorProvider1.SetError(this.label15, resources.GetString("label15.Error"));
            this.errorProvider1.SetIconAlignment(this.label15, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label15.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.label15, ((int)(resources.GetObject("label15.IconPadding"))));
            this.label15.Name = "label15";
            // 
            // gboxTransmitter
            // 
            resources.ApplyResources(this.gboxTransmitter, "gboxTransmitter");
            this.gboxTransmitter.Controls.Add(this.cboTransferFunction);
            this.gboxTransmitter.Controls.Add(this.cboXmitOutputUnit);
            this.gboxTransmitter.Controls.Add(this.label12);
            this.gboxTransmitter.Controls.Add(this.label9);
            this.gboxTransmitter.Controls.Add(this.label10);
            this.gboxTransmitter.Controls.Add(this.txtXmitOutputHigh);
            this.gboxTransmitter.Controls.Add(this.txtXmitOutputLow);
            this.errorProvider1.SetError(this.gboxTransmitter, resources.GetString("gboxTransmitter.Error"));
            this.errorProvider1.SetIconAlignment(this.gboxTransmitter, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("gboxTransmitter.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.gboxTransmitter, ((int)(resources.GetObject("gboxTransmitter.IconPadding"))));
            this.gboxTransmitter.Name = "gboxTransmitter";
            this.gboxTransmitter.TabStop = false;
            // 
            // cboTransferFunction
            // 
            resources.ApplyResources(this.cboTransferFunction, "cboTransferFunction");
            this.cboTransferFunction.EnterSendTabKey = true;
            this.errorProvider1.SetError(this.cboTransferFunction, resources.GetString("cboTransferFunction.Error"));
            this.cboTransferFunction.FormattingEnabled = true;
            this.errorProvider1.SetIconAlignment(this.cboTransferFunction, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cboTransferFunction.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.cboTransferFunction, ((int)(resources.GetObject("cboTransferFunction.IconPadding"))));
            this.cboTransferFunction.Name = "cboTransferFunction";
            // 
            // cboXmitOutputUnit
            // 
            resources.ApplyResources(this.cboXmitOutputUnit, "cboXmitOutputUnit");
            this.cboXmitOutputUnit.EnterSendTabKey = true;
            this.errorProvider1.SetError(this.cboXmitOutputUnit, resources.GetString("cboXmitOutputUnit.Error"));
            this.cboXmitOutputUnit.FormattingEnabled = true;
            this.errorProvider1.SetIconAlignment(this.cboXmitOutputUnit, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cboXmitOutputUnit.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.cboXmitOutputUnit, ((int)(resources.GetObject("cboXmitOutputUnit.IconPadding"))));
            this.cboXmitOutputUnit.Name = "cboXmitOutputUnit";
            this.cboXmitOutputUnit.SelectedIndexChanged += new System.EventHandler(this.cboXmitOutputUnit_SelectedIndexChanged);
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.errorProvider1.SetError(this.label12, resources.GetString("label12.Error"));
            this.errorProvider1.SetIconAlignment(this.label12, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label12.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.label12, ((int)(resources.GetObject("label12.IconPadding"))));
            this.label12.Name = "label12";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.errorProvider1.SetError(this.label9, resources.GetString("label9.Error"));
            this.errorProvider1.SetIconAlignment(this.label9, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label9.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.label9, ((int)(resources.GetObject("label9.IconPadding"))));
            this.label9.Name = "label9";
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.errorProvider1.SetError(this.label10, resources.GetString("label10.Error"));
            this.errorProvider1.SetIconAlignment(this.label10, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label10.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.label10, ((int)(resources.GetObject("label10.IconPadding"))));
            this.label10.Name = "label10";
            // 
            // txtXmitOutputHigh
            // 
            resources.ApplyResources(this.txtXmitOutputHigh, "txtXmitOutputHigh");
            this.txtXmitOutputHigh.EnterSendTabKey = true;
            this.errorProvider1.SetError(this.txtXmitOutputHigh, resources.GetString("txtXmitOutputHigh.Error"));
            this.errorProvider1.SetIconAlignment(this.txtXmitOutputHigh, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtXmitOutputHigh.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtXmitOutputHigh, ((int)(resources.GetObject("txtXmitOutputHigh.IconPadding"))));
            this.txtXmitOutputHigh.IsNumberic = true;
            this.txtXmitOutputHigh.Name = "txtXmitOutputHigh";
            this.txtXmitOutputHigh.TextChanged += new System.EventHandler(this.txtXmitOutput_TextChanged);
            this.txtXmitOutputHigh.Validating += new System.ComponentModel.CancelEventHandler(this.txtXmitOutput_TextChanged);
            // 
            // txtXmitOutputLow
            // 
            resources.ApplyResources(this.txtXmitOutputLow, "txtXmitOutputLow");
            this.txtXmitOutputLow.EnterSendTabKey = true;
            this.errorProvider1.SetError(this.txtXmitOutputLow, resources.GetString("txtXmitOutputLow.Error"));
            this.errorProvider1.SetIconAlignment(this.txtXmitOutputLow, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("txtXmitOutputLow.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.txtXmitOutputLow, ((int)(resources.GetObject("txtXmitOutputLow.IconPadding"))));
            this.txtXmitOutputLow.IsNumberic = true;
            this.txtXmitOutputLow.Name = "txtXmitOutputLow";
            this.txtXmitOutputLow.TextChanged += new System.EventHandler(this.txtXmitOutput_TextChanged);
            this.txtXmitOutputLow.Validating += new System.ComponentModel.CancelEventHandler(this.txtXmitOutput_TextChanged);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.errorProvider1.SetError(this.label8, resources.GetString("label8.Error"));
            this.errorProvider1.SetIconAlignment(this.label8, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label8.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.label8, ((int)(resources.GetObject("label8.IconPadding"))));
            this.label8.Name = "label8";
            // 
            // lblResolution
            // 
            resources.ApplyResources(this.lblResolution, "lblResolution");
            this.errorProvider1.SetError(this.lblResolution, resources.GetString("lblResolution.Error"));
            this.errorProvider1.SetIconAlignment(this.lblResolution, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblResolution.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblResolution, ((int)(resources.GetObject("lblResolution.IconPadding"))));
            this.lblResolution.Name = "lblResolution";
            // 
            // label11
            // 
            resources.ApplyResources(this.label11, "label11");
            this.errorProvider1.SetError(this.label11, resources.GetString("label11.Error"));
            this.errorProvider1.SetIconAlignment(this.label11, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label11.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.label11, ((int)(resources.GetObject("label11.IconPadding"))));
            this.label11.Name = "label11";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.errorProvider1.SetError(this.label6, resources.GetString("label6.Error"));
            this.errorProvider1.SetIconAlignment(this.label6, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label6.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.label6, ((int)(resources.GetObject("label6.IconPadding"))));
            this.label6.Name = "label6";
            // 
            // lblResolutionLabel
            // 
            resources.ApplyResources(this.lblResolutionLabel, "lblResolutionLabel");
            this.errorProvider1.SetError(this.lblResolutionLabel, resources.GetString("lblResolutionLabel.Error"));
            this.errorProvider1.SetIconAlignment(this.lblResolutionLabel, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblResolutionLabel.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblResolutionLabel, ((int)(resources.GetObject("lblResolutionLabel.IconPadding"))));
            this.lblResolutionLabel.Name = "lblResolutionLabel";
            // 
            // label3
            // 
            resources.ApplyResources(this.label3, "label3");
            this.errorProvider1.SetError(this.label3, resources.GetString("label3.Error"));
            this.errorProvider1.SetIconAlignment(this.label3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label3.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.label3, ((int)(resources.GetObject("label3.IconPadding"))));
            this.label3.Name = "label3";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.errorProvider1.SetError(this.label2, resources.GetString("label2.Error"));
            this.errorProvider1.SetIconAlignment(this.label2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label2.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.label2, ((int)(resources.GetObject("label2.IconPadding"))));
            this.label2.Name = "label2";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.errorProvider1.SetError(this.label1, resources.GetString("label1.Error"));
            this.errorProvider1.SetIconAlignment(this.label1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.label1, ((int)(resources.GetObject("label1.IconPadding"))));
            this.label1.Name = "label1";
            // 
            // cboAccuracyGrade
            // 
            resources.ApplyResources(this.cboAccuracyGrade, "cboAccuracyGrade");
            this.cboAccuracyGrade.EnterSendTabKey = true;
            this.errorProvider1.SetError(this.cboAccuracyGrade, resources.GetString("cboAccuracyGrade.Error"));
            this.cboAccuracyGrade.FormattingEnabled = true;
            this.errorProvider1.SetIconAlignment(this.cboAccuracyGrade, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("cboAccuracyGrade.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.cboAccuracyGrade, ((int)(resources.GetObject("cboAccuracyGrade.IconPadding"))));
            this.cboAccuracyGrade.Name = "cboAccuracyGrade";
            this.cboAccuracyGrade.SelectedIndexChanged += new System.EventHandler(this.cboAccuracyGrade_SelectedIndexChanged);
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.BackgroundImage = Properties.Resources.TalneRoBannerRight;
            this.panel2.Controls.Add(this.label5);
            this.panel2.Controls.Add(this.pictureBox2);
            this.errorProvider1.SetError(this.panel2, resources.GetString("panel2.Error"));
            this.errorProvider1.SetIconAlignment(this.panel2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panel2.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.panel2, ((int)(resources.GetObject("panel2.IconPadding"))));
            this.panel2.Name = "panel2";
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.label5.BackColor = System.Drawing.Color.Transparent;
            this.errorProvider1.SetError(this.label5, resources.GetString("label5.Error"));
            this.errorProvider1.SetIconAlignment(this.label5, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label5.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.label5, ((int)(resources.GetObject("label5.IconPadding"))));
            this.label5.Name = "label5";
            // 
            // pictureBox2
            // 
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.BackColor = System.Drawing.Color.Transparent;
            this.errorProvider1.SetError(this.pictureBox2, resources.GetString("pictureBox2.Error"));
            this.errorProvider1.SetIconAlignment(this.pictureBox2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("pictureBox2.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.pictureBox2, ((int)(resources.GetObject("pictureBox2.IconPadding"))));
            this.pictureBox2.Image = Properties.Resources.Model;
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // toolStrip1
            // 
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.BackgroundImage = Properties.Resources.BackGround_new;
            this.errorProvider1.SetError(this.toolStrip1, resources.GetString("toolStrip1.Error"));
            this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.errorProvider1.SetIconAlignment(this.toolStrip1, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("toolStrip1.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.toolStrip1, ((int)(resources.GetObject("toolStrip1.IconPadding"))));
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbSelect,
            this.toolStripSeparator1,
            this.tsbAdd,
            this.tsbEdit,
            this.tsbSave,
            this.tsbUndo,
            this.tsbDelete,
            this.toolStripSeparator2,
            this.tsbExit});
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.ToolStrip_ItemClicked);
            // 
            // tsbSelect
            // 
            resources.ApplyResources(this.tsbSelect, "tsbSelect");
            this.tsbSelect.Image = Properties.Resources.OK;
            this.tsbSelect.Name = "tsbSelect";
            // 
            // toolStripSeparator1
            // 
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // tsbAdd
            // 
            resources.ApplyResources(this.tsbAdd, "tsbAdd");
            this.tsbAdd.Image = Properties.Resources.NewCalibration;
            this.tsbAdd.Name = "tsbAdd";
            // 
            // tsbEdit
            // 
            resources.ApplyResources(this.tsbEdit, "tsbEdit");
            this.tsbEdit.Image = Properties.Resources.edit;
            this.tsbEdit.Name = "tsbEdit";
            // 
            // tsbSave
            // 
            resources.ApplyResources(this.tsbSave, "tsbSave");
            this.tsbSave.Image = Properties.Resources.Save2;
            this.tsbSave.Name = "tsbSave";
            // 
            // tsbUndo
            // 
            resources.ApplyResources(this.tsbUndo, "tsbUndo");
            this.tsbUndo.Image = Properties.Resources.undo;
            this.tsbUndo.Name = "tsbUndo";
            // 
            // tsbDelete
            // 
            resources.ApplyResources(this.tsbDelete, "tsbDelete");
            this.tsbDelete.Image = Properties.Resources.delete;
            this.tsbDelete.Name = "tsbDelete";
            // 
            // toolStripSeparator2
            // 
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // tsbExit
            // 
            resources.ApplyResources(this.tsbExit, "tsbExit");
            this.tsbExit.Image = Properties.Resources.cancel;
            this.tsbExit.Name = "tsbExit";
            // 
            // frmModels
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlContent);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.pnlList);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.toolStrip1);
            this.Name = "frmModels";
            this.Load += new System.EventHandler(this.frmModels_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.pnlList.ResumeLayout(false);
            this.pnlList.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            this.pnlContent.ResumeLayout(false);
            this.pnlContent.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.txtCalInterval)).EndInit();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.gboxTransmitter.ResumeLayout(false);
            this.gboxTransmitter.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
