namespace TalneRo.InsideModule
{
    partial class frmProfiles
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmProfiles));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.pnlContent = new System.Windows.Forms.Panel();
            this.cboPressureUnits = new TalneRo.Controls.SelvenoComboBox(this.components);
            this.txtPressureMax = new TalneRo.Controls.SelvenoTextBox(this.components);
            this.txtPressureMin = new TalneRo.Controls.SelvenoTextBox(this.components);
            this.txtName = new TalneRo.Controls.SelvenoTextBox(this.components);
            this.cboAssetType = new TalneRo.Controls.SelvenoComboBox(this.components);
            this.label8 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.gboxSetPoints = new System.Windows.Forms.GroupBox();
            this.nudCustomCycles = new System.Windows.Forms.NumericUpDown();
            this.btnDelete = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnInsert = new System.Windows.Forms.Button();
            this.lblCustomCycles = new System.Windows.Forms.Label();
            this.btnAdd = new System.Windows.Forms.Button();
            this.chkOverRange = new System.Windows.Forms.CheckBox();
            this.dgvPoints = new System.Windows.Forms.DataGridView();
            this.colCycleIndex = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPoints = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.rbtnCustomMode = new System.Windows.Forms.RadioButton();
            this.rbtnDefaultMode = new System.Windows.Forms.RadioButton();
            this.gboxCycles = new System.Windows.Forms.GroupBox();
            this.nudDownCycles = new System.Windows.Forms.NumericUpDown();
            this.nudUpCycles = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.gboxPoints = new System.Windows.Forms.GroupBox();
            this.nudDownPoints = new System.Windows.Forms.NumericUpDown();
            this.nudUpPoints = new System.Windows.Forms.NumericUpDown();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.gboxSwitchSetPoints = new System.Windows.Forms.GroupBox();
            this.label10 = new System.Windows.Forms.Label();
            this.dgvSwitchPoints = new System.Windows.Forms.DataGridView();
            this.colNo = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSetPoints = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDeadbandMin = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDeadbandMax = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colType = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.nSwitchPoints = new System.Windows.Forms.NumericUpDown();
            this.nSwitchCycles = new System.Windows.Forms.NumericUpDown();
            this.label13 = new System.Windows.Forms.Label();
            this.splitter1 = new TalneRo.ExPanel.Splitter();
            this.pnlList = new TalneRo.ExPanel.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.listBox = new System.Windows.Forms.ListBox();
            this.statusStrip1 = new System.Windows.Forms.StatusStrip();
            this.tsslCount = new System.Windows.Forms.ToolStripStatusLabel();
            this.searchTextbox1 = new TalneRo.ExPanel.SearchTextbox();
            this.panel3 = new System.Windows.Forms.Panel();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.panel2 = new System.Windows.Forms.Panel();
            this.label9 = new System.Windows.Forms.Label();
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
            this.pnlContent.SuspendLayout();
            this.gboxSetPoints.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudCustomCycles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPoints)).BeginInit();
            this.gboxCycles.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDownCycles)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudUpCycles)).BeginInit();
            this.gboxPoints.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDownPoints)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudUpPoints)).BeginInit();
            this.gboxSwitchSetPoints.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSwitchPoints)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nSwitchPoints)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nSwitchCycles)).BeginInit();
            this.pnlList.SuspendLayout();
            this.panel1.SuspendLayout();
            this.statusStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).BeginInit();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // pnlContent
            // 
            resources.ApplyResources(this.pnlContent, "pnlContent");
            this.pnlContent.Controls.Add(this.cboPressureUnits);
            this.pnlContent.Controls.Add(this.txtPressureMax);
            this.pnlContent.Controls.Add(this.txtPressureMin);
            this.pnlContent.Controls.Add(this.txtName);
            this.pnlContent.Controls.Add(this.cboAssetType);
            this.pnlContent.Controls.Add(this.label8);
            this.pnlContent.Controls.Add(this.label3);
            this.pnlContent.Controls.Add(this.label2);
            this.pnlContent.Controls.Add(this.label1);
            this.pnlContent.Controls.Add(this.gboxSetPoints);
            this.pnlContent.Controls.Add(this.gboxSwitchSetPoints);
            this.errorProvider1.SetError(this.pnlContent, resources.GetString("pnlContent.Error"));
            this.errorProvider1.SetIconAlignment(this.pnlContent, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("pnlContent.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.pnlContent, ((int)(resources.GetObject("pnlContent.IconPadding"))));
            this.pnlContent.Name = "pnlContent";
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
            this.txtPressureMax.TextChanged += new System.EventHandler(this.txtPressureRange_Leave);
            this.txtPressureMax.Leave += new System.EventHandler(this.txtPressureRange_Leave);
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
            this.txtPressureMin.TextChanged += new System.EventHandler(this.txtPressureRange_Leave);
            this.txtPressureMin.Leave += new System.EventHandler(this.txtPressureRange_Leave);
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
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.errorProvider1.SetError(this.label8, resources.GetString("label8.Error"));
            this.errorProvider1.SetIconAlignment(this.label8, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label8.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.label8, ((int)(resources.GetObject("label8.IconPadding"))));
            this.label8.Name = "label8";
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
            // gboxSetPoints
            // 
            resources.ApplyResources(this.gboxSetPoints, "gboxSetPoints");
            this.gboxSetPoints.Controls.Add(this.nudCustomCycles);
            this.gboxSetPoints.Controls.Add(this.btnDelete);
            this.gboxSetPoints.Controls.Add(this.btnEdit);
            this.gboxSetPoints.Controls.Add(this.btnInsert);
            this.gboxSetPoints.Controls.Add(this.lblCustomCycles);
            this.gboxSetPoints.Controls.Add(this.btnAdd);
            this.gboxSetPoints.Controls.Add(this.chkOverRange);
            this.gboxSetPoints.Controls.Add(this.dgvPoints);
            this.gboxSetPoints.Controls.Add(this.rbtnCustomMode);
            this.gboxSetPoints.Controls.Add(this.rbtnDefaultMode);
            this.gboxSetPoints.Controls.Add(this.gboxCycles);
            this.gboxSetPoints.Controls.Add(this.gboxPoints);
            this.errorProvider1.SetError(this.gboxSetPoints, resources.GetString("gboxSetPoints.Error"));
            this.errorProvider1.SetIconAlignment(this.gboxSetPoints, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("gboxSetPoints.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.gboxSetPoints, ((int)(resources.GetObject("gboxSetPoints.IconPadding"))));
            this.gboxSetPoints.Name = "gboxSetPoints";
            this.gboxSetPoints.TabStop = false;
            // 
            // nudCustomCycles
            // 
            resources.ApplyResources(this.nudCustomCycles, "nudCustomCycles");
            this.errorProvider1.SetError(this.nudCustomCycles, resources.GetString("nudCustomCycles.Error"));
            this.errorProvider1.SetIconAlignment(this.nudCustomCycles, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("nudCustomCycles.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.nudCustomCycles, ((int)(resources.GetObject("nudCustomCycles.IconPadding"))));
            this.nudCustomCycles.Maximum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.nudCustomCycles.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudCustomCycles.Name = "nudCustomCycles";
            this.nudCustomCycles.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nudCustomCycles.ValueChanged += new System.EventHandler(this.nud_Leave);
            this.nudCustomCycles.Validating += new System.ComponentModel.CancelEventHandler(this.nud_Validating);
            this.nudCustomCycles.Validated += new System.EventHandler(this.nud_Leave);
            // 
            // btnDelete
            // 
            resources.ApplyResources(this.btnDelete, "btnDelete");
            this.errorProvider1.SetError(this.btnDelete, resources.GetString("btnDelete.Error"));
            this.errorProvider1.SetIconAlignment(this.btnDelete, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnDelete.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.btnDelete, ((int)(resources.GetObject("btnDelete.IconPadding"))));
            this.btnDelete.Image = global::TalneRo.InsideModule.Properties.Resources.delete16;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.UseVisualStyleBackColor = true;
            this.btnDelete.Click += new System.EventHandler(this.btnDelete_Click);
            // 
            // btnEdit
            // 
            resources.ApplyResources(this.btnEdit, "btnEdit");
            this.errorProvider1.SetError(this.btnEdit, resources.GetString("btnEdit.Error"));
            this.errorProvider1.SetIconAlignment(this.btnEdit, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnEdit.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.btnEdit, ((int)(resources.GetObject("btnEdit.IconPadding"))));
            this.btnEdit.Image = global::TalneRo.InsideModule.Properties.Resources.edit16;
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnInsert
            // 
            resources.ApplyResources(this.btnInsert, "btnInsert");
            this.errorProvider1.SetError(this.btnInsert, resources.GetString("btnInsert.Error"));
            this.errorProvider1.SetIconAlignment(this.btnInsert, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnInsert.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.btnInsert, ((int)(resources.GetObject("btnInsert.IconPadding"))));
            this.btnInsert.Image = global::TalneRo.InsideModule.Properties.Resources.import16;
            this.btnInsert.Name = "btnInsert";
            this.btnInsert.UseVisualStyleBackColor = true;
            this.btnInsert.Click += new System.EventHandler(this.btnInsert_Click);
            // 
            // lblCustomCycles
            // 
            resources.ApplyResources(this.lblCustomCycles, "lblCustomCycles");
            this.errorProvider1.SetError(this.lblCustomCycles, resources.GetString("lblCustomCycles.Error"));
            this.errorProvider1.SetIconAlignment(this.lblCustomCycles, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("lblCustomCycles.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.lblCustomCycles, ((int)(resources.GetObject("lblCustomCycles.IconPadding"))));
            this.lblCustomCycles.Name = "lblCustomCycles";
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.errorProvider1.SetError(this.btnAdd, resources.GetString("btnAdd.Error"));
            this.errorProvider1.SetIconAlignment(this.btnAdd, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("btnAdd.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.btnAdd, ((int)(resources.GetObject("btnAdd.IconPadding"))));
            this.btnAdd.Image = global::TalneRo.InsideModule.Properties.Resources.add16;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // chkOverRange
            // 
            resources.ApplyResources(this.chkOverRange, "chkOverRange");
            this.errorProvider1.SetError(this.chkOverRange, resources.GetString("chkOverRange.Error"));
            this.errorProvider1.SetIconAlignment(this.chkOverRange, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("chkOverRange.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.chkOverRange, ((int)(resources.GetObject("chkOverRange.IconPadding"))));
            this.chkOverRange.Name = "chkOverRange";
            this.chkOverRange.UseVisualStyleBackColor = true;
            this.chkOverRange.CheckedChanged += new System.EventHandler(this.chkOverRange_CheckedChanged);
            // 
            // dgvPoints
            // 
            resources.ApplyResources(this.dgvPoints, "dgvPoints");
            this.dgvPoints.AllowUserToAddRows = false;
            this.dgvPoints.AllowUserToDeleteRows = false;
            this.dgvPoints.AllowUserToOrderColumns = true;
            this.dgvPoints.AllowUserToResizeRows = false;
            this.dgvPoints.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvPoints.BackgroundColor = System.Drawing.Color.Gainsboro;
            this.dgvPoints.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvPoints.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colCycleIndex,
            this.colPoints});
            this.errorProvider1.SetError(this.dgvPoints, resources.GetString("dgvPoints.Error"));
            this.errorProvider1.SetIconAlignment(this.dgvPoints, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("dgvPoints.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.dgvPoints, ((int)(resources.GetObject("dgvPoints.IconPadding"))));
            this.dgvPoints.Name = "dgvPoints";
            this.dgvPoints.RowTemplate.Height = 23;
            this.dgvPoints.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvPoints.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvPoints_CellDoubleClick);
            this.dgvPoints.RowsAdded += new System.Windows.Forms.DataGridViewRowsAddedEventHandler(this.dgvPoints_RowsAdded);
            this.dgvPoints.RowsRemoved += new System.Windows.Forms.DataGridViewRowsRemovedEventHandler(this.dgvPoints_RowsRemoved);
            // 
            // colCycleIndex
            // 
            this.colCycleIndex.FillWeight = 70.55099F;
            resources.ApplyResources(this.colCycleIndex, "colCycleIndex");
            this.colCycleIndex.Name = "colCycleIndex";
            this.colCycleIndex.ReadOnly = true;
            this.colCycleIndex.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colPoints
            // 
            this.colPoints.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewCellStyle1.NullValue = null;
            this.colPoints.DefaultCellStyle = dataGridViewCellStyle1;
            this.colPoints.FillWeight = 161.0914F;
            resources.ApplyResources(this.colPoints, "colPoints");
            this.colPoints.Name = "colPoints";
            this.colPoints.ReadOnly = true;
            this.colPoints.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // rbtnCustomMode
            // 
            resources.ApplyResources(this.rbtnCustomMode, "rbtnCustomMode");
            this.errorProvider1.SetError(this.rbtnCustomMode, resources.GetString("rbtnCustomMode.Error"));
            this.errorProvider1.SetIconAlignment(this.rbtnCustomMode, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rbtnCustomMode.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.rbtnCustomMode, ((int)(resources.GetObject("rbtnCustomMode.IconPadding"))));
            this.rbtnCustomMode.Name = "rbtnCustomMode";
            this.rbtnCustomMode.TabStop = true;
            this.rbtnCustomMode.UseVisualStyleBackColor = true;
            this.rbtnCustomMode.CheckedChanged += new System.EventHandler(this.rbtnDefaultMode_CheckedChanged);
            // 
            // rbtnDefaultMode
            // 
            resources.ApplyResources(this.rbtnDefaultMode, "rbtnDefaultMode");
            this.rbtnDefaultMode.Checked = true;
            this.errorProvider1.SetError(this.rbtnDefaultMode, resources.GetString("rbtnDefaultMode.Error"));
            this.errorProvider1.SetIconAlignment(this.rbtnDefaultMode, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("rbtnDefaultMode.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.rbtnDefaultMode, ((int)(resources.GetObject("rbtnDefaultMode.IconPadding"))));
            this.rbtnDefaultMode.Name = "rbtnDefaultMode";
            this.rbtnDefaultMode.TabStop = true;
            this.rbtnDefaultMode.UseVisualStyleBackColor = true;
            this.rbtnDefaultMode.CheckedChanged += new System.EventHandler(this.rbtnDefaultMode_CheckedChanged);
            // 
            // gboxCycles
            // 
            resources.ApplyResources(this.gboxCycles, "gboxCycles");
            this.gboxCycles.Controls.Add(this.nudDownCycles);
            this.gboxCycles.Controls.Add(this.nudUpCycles);
            this.gboxCycles.Controls.Add(this.label6);
            this.gboxCycles.Controls.Add(this.label7);
            this.errorProvider1.SetError(this.gboxCycles, resources.GetString("gboxCycles.Error"));
            this.errorProvider1.SetIconAlignment(this.gboxCycles, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("gboxCycles.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.gboxCycles, ((int)(resources.GetObject("gboxCycles.IconPadding"))));
            this.gboxCycles.Name = "gboxCycles";
            this.gboxCycles.TabStop = false;
            // 
            // nudDownCycles
            // 
            resources.ApplyResources(this.nudDownCycles, "nudDownCycles");
            this.errorProvider1.SetError(this.nudDownCycles, resources.GetString("nudDownCycles.Error"));
            this.errorProvider1.SetIconAlignment(this.nudDownCycles, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("nudDownCycles.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.nudDownCycles, ((int)(resources.GetObject("nudDownCycles.IconPadding"))));
            this.nudDownCycles.Maximum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.nudDownCycles.Name = "nudDownCycles";
            this.nudDownCycles.ValueChanged += new System.EventHandler(this.nud_Leave);
            this.nudDownCycles.Validating += new System.ComponentModel.CancelEventHandler(this.nud_Validating);
            this.nudDownCycles.Validated += new System.EventHandler(this.nud_Leave);
            // 
            // nudUpCycles
            // 
            resources.ApplyResources(this.nudUpCycles, "nudUpCycles");
            this.errorProvider1.SetError(this.nudUpCycles, resources.GetString("nudUpCycles.Error"));
            this.errorProvider1.SetIconAlignment(this.nudUpCycles, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("nudUpCycles.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.nudUpCycles, ((int)(resources.GetObject("nudUpCycles.IconPadding"))));
            this.nudUpCycles.Maximum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.nudUpCycles.Name = "nudUpCycles";
            this.nudUpCycles.ValueChanged += new System.EventHandler(this.nud_Leave);
            this.nudUpCycles.Validating += new System.ComponentModel.CancelEventHandler(this.nud_Validating);
            this.nudUpCycles.Validated += new System.EventHandler(this.nud_Leave);
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.errorProvider1.SetError(this.label6, resources.GetString("label6.Error"));
            this.errorProvider1.SetIconAlignment(this.label6, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label6.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.label6, ((int)(resources.GetObject("label6.IconPadding"))));
            this.label6.Name = "label6";
            // 
            // label7
            // 
            resources.ApplyResources(this.label7, "label7");
            this.errorProvider1.SetError(this.label7, resources.GetString("label7.Error"));
            this.errorProvider1.SetIconAlignment(this.label7, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label7.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.label7, ((int)(resources.GetObject("label7.IconPadding"))));
            this.label7.Name = "label7";
            // 
            // gboxPoints
            // 
            resources.ApplyResources(this.gboxPoints, "gboxPoints");
            this.gboxPoints.Controls.Add(this.nudDownPoints);
            this.gboxPoints.Controls.Add(this.nudUpPoints);
            this.gboxPoints.Controls.Add(this.label5);
            this.gboxPoints.Controls.Add(this.label4);
            this.errorProvider1.SetError(this.gboxPoints, resources.GetString("gboxPoints.Error"));
            this.errorProvider1.SetIconAlignment(this.gboxPoints, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("gboxPoints.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.gboxPoints, ((int)(resources.GetObject("gboxPoints.IconPadding"))));
            this.gboxPoints.Name = "gboxPoints";
            this.gboxPoints.TabStop = false;
            // 
            // nudDownPoints
            // 
            resources.ApplyResources(this.nudDownPoints, "nudDownPoints");
            this.errorProvider1.SetError(this.nudDownPoints, resources.GetString("nudDownPoints.Error"));
            this.errorProvider1.SetIconAlignment(this.nudDownPoints, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("nudDownPoints.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.nudDownPoints, ((int)(resources.GetObject("nudDownPoints.IconPadding"))));
            this.nudDownPoints.Maximum = new decimal(new int[] {
            21,
            0,
            0,
            0});
            this.nudDownPoints.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.nudDownPoints.Name = "nudDownPoints";
            this.nudDownPoints.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.nudDownPoints.ValueChanged += new System.EventHandler(this.nud_Leave);
            this.nudDownPoints.Validating += new System.ComponentModel.CancelEventHandler(this.nud_Validating);
            this.nudDownPoints.Validated += new System.EventHandler(this.nud_Leave);
            // 
            // nudUpPoints
            // 
            resources.ApplyResources(this.nudUpPoints, "nudUpPoints");
            this.errorProvider1.SetError(this.nudUpPoints, resources.GetString("nudUpPoints.Error"));
            this.errorProvider1.SetIconAlignment(this.nudUpPoints, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("nudUpPoints.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.nudUpPoints, ((int)(resources.GetObject("nudUpPoints.IconPadding"))));
            this.nudUpPoints.Maximum = new decimal(new int[] {
            21,
            0,
            0,
            0});
            this.nudUpPoints.Minimum = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.nudUpPoints.Name = "nudUpPoints";
            this.nudUpPoints.Value = new decimal(new int[] {
            2,
            0,
            0,
            0});
            this.nudUpPoints.ValueChanged += new System.EventHandler(this.nud_Leave);
            this.nudUpPoints.Validating += new System.ComponentModel.CancelEventHandler(this.nud_Validating);
            this.nudUpPoints.Validated += new System.EventHandler(this.nud_Leave);
            // 
            // label5
            // 
            resources.ApplyResources(this.label5, "label5");
            this.errorProvider1.SetError(this.label5, resources.GetString("label5.Error"));
            this.errorProvider1.SetIconAlignment(this.label5, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label5.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.label5, ((int)(resources.GetObject("label5.IconPadding"))));
            this.label5.Name = "label5";
            // 
            // label4
            // 
            resources.ApplyResources(this.label4, "label4");
            this.errorProvider1.SetError(this.label4, resources.GetString("label4.Error"));
            this.errorProvider1.SetIconAlignment(this.label4, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label4.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.label4, ((int)(resources.GetObject("label4.IconPadding"))));
            this.label4.Name = "label4";
            // 
            // gboxSwitchSetPoints
            // 
            resources.ApplyResources(this.gboxSwitchSetPoints, "gboxSwitchSetPoints");
            this.gboxSwitchSetPoints.Controls.Add(this.label10);
            this.gboxSwitchSetPoints.Controls.Add(this.dgvSwitchPoints);
            this.gboxSwitchSetPoints.Controls.Add(this.nSwitchPoints);
            this.gboxSwitchSetPoints.Controls.Add(this.nSwitchCycles);
            this.gboxSwitchSetPoints.Controls.Add(this.label13);
            this.errorProvider1.SetError(this.gboxSwitchSetPoints, resources.GetString("gboxSwitchSetPoints.Error"));
            this.errorProvider1.SetIconAlignment(this.gboxSwitchSetPoints, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("gboxSwitchSetPoints.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.gboxSwitchSetPoints, ((int)(resources.GetObject("gboxSwitchSetPoints.IconPadding"))));
            this.gboxSwitchSetPoints.Name = "gboxSwitchSetPoints";
            this.gboxSwitchSetPoints.TabStop = false;
            // 
            // label10
            // 
            resources.ApplyResources(this.label10, "label10");
            this.errorProvider1.SetError(this.label10, resources.GetString("label10.Error"));
            this.errorProvider1.SetIconAlignment(this.label10, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label10.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.label10, ((int)(resources.GetObject("label10.IconPadding"))));
            this.label10.Name = "label10";
            // 
            // dgvSwitchPoints
            // 
            resources.ApplyResources(this.dgvSwitchPoints, "dgvSwitchPoints");
            this.dgvSwitchPoints.AllowUserToAddRows = false;
            this.dgvSwitchPoints.AllowUserToDeleteRows = false;
            this.dgvSwitchPoints.AllowUserToResizeColumns = false;
            this.dgvSwitchPoints.AllowUserToResizeRows = false;
            this.dgvSwitchPoints.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvSwitchPoints.BackgroundColor = System.Drawing.Color.Gainsboro;
            this.dgvSwitchPoints.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvSwitchPoints.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colNo,
            this.colSetPoints,
            this.colDeadbandMin,
            this.colDeadbandMax,
            this.colType});
            this.errorProvider1.SetError(this.dgvSwitchPoints, resources.GetString("dgvSwitchPoints.Error"));
            this.errorProvider1.SetIconAlignment(this.dgvSwitchPoints, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("dgvSwitchPoints.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.dgvSwitchPoints, ((int)(resources.GetObject("dgvSwitchPoints.IconPadding"))));
            this.dgvSwitchPoints.Name = "dgvSwitchPoints";
            this.dgvSwitchPoints.RowTemplate.Height = 23;
            this.dgvSwitchPoints.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            // 
            // colNo
            // 
            this.colNo.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colNo.DefaultCellStyle = dataGridViewCellStyle2;
            this.colNo.FillWeight = 49.3857F;
            this.colNo.Frozen = true;
            resources.ApplyResources(this.colNo, "colNo");
            this.colNo.Name = "colNo";
            this.colNo.ReadOnly = true;
            this.colNo.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colSetPoints
            // 
            this.colSetPoints.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            dataGridViewCellStyle3.NullValue = null;
            this.colSetPoints.DefaultCellStyle = dataGridViewCellStyle3;
            this.colSetPoints.Frozen = true;
            resources.ApplyResources(this.colSetPoints, "colSetPoints");
            this.colSetPoints.Name = "colSetPoints";
            this.colSetPoints.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colDeadbandMin
            // 
            this.colDeadbandMin.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colDeadbandMin.DefaultCellStyle = dataGridViewCellStyle4;
            this.colDeadbandMin.Frozen = true;
            resources.ApplyResources(this.colDeadbandMin, "colDeadbandMin");
            this.colDeadbandMin.Name = "colDeadbandMin";
            this.colDeadbandMin.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colDeadbandMax
            // 
            this.colDeadbandMax.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleRight;
            this.colDeadbandMax.DefaultCellStyle = dataGridViewCellStyle5;
            this.colDeadbandMax.Frozen = true;
            resources.ApplyResources(this.colDeadbandMax, "colDeadbandMax");
            this.colDeadbandMax.Name = "colDeadbandMax";
            this.colDeadbandMax.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // colType
            // 
            this.colType.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.colType.DisplayStyle = System.Windows.Forms.DataGridViewComboBoxDisplayStyle.ComboBox;
            this.colType.FillWeight = 50F;
            this.colType.Frozen = true;
            resources.ApplyResources(this.colType, "colType");
            this.colType.Name = "colType";
            // 
            // nSwitchPoints
            // 
            resources.ApplyResources(this.nSwitchPoints, "nSwitchPoints");
            this.errorProvider1.SetError(this.nSwitchPoints, resources.GetString("nSwitchPoints.Error"));
            this.errorProvider1.SetIconAlignment(this.nSwitchPoints, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("nSwitchPoints.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.nSwitchPoints, ((int)(resources.GetObject("nSwitchPoints.IconPadding"))));
            this.nSwitchPoints.Maximum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.nSwitchPoints.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nSwitchPoints.Name = "nSwitchPoints";
            this.nSwitchPoints.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nSwitchPoints.ValueChanged += new System.EventHandler(this.nSwitchPoints_ValueChanged);
            // 
            // nSwitchCycles
            // 
            resources.ApplyResources(this.nSwitchCycles, "nSwitchCycles");
            this.errorProvider1.SetError(this.nSwitchCycles, resources.GetString("nSwitchCycles.Error"));
            this.errorProvider1.SetIconAlignment(this.nSwitchCycles, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("nSwitchCycles.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.nSwitchCycles, ((int)(resources.GetObject("nSwitchCycles.IconPadding"))));
            this.nSwitchCycles.Maximum = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.nSwitchCycles.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nSwitchCycles.Name = "nSwitchCycles";
            this.nSwitchCycles.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.nSwitchCycles.ValueChanged += new System.EventHandler(this.nSwitchCycles_ValueChanged);
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.errorProvider1.SetError(this.label13, resources.GetString("label13.Error"));
            this.errorProvider1.SetIconAlignment(this.label13, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label13.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.label13, ((int)(resources.GetObject("label13.IconPadding"))));
            this.label13.Name = "label13";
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
            // pnlList
            // 
            resources.ApplyResources(this.pnlList, "pnlList");
            this.pnlList.BackColor = System.Drawing.Color.Transparent;
            this.pnlList.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
            this.pnlList.CaptionFont = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.pnlList.CaptionForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.pnlList.CloseIconForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.pnlList.CollapsedCaptionForeColor = System.Drawing.SystemColors.ControlText;
            this.pnlList.ColorCaptionGradientBegin = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
            this.pnlList.ColorCaptionGradientEnd = System.Drawing.SystemColors.ButtonShadow;
            this.pnlList.ColorCaptionGradientMiddle = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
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
            this.pnlList.PanelStyle = TalneRo.ExPanel.PanelStyle.Office2010;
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
            this.statusStrip1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(245)))));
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
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.errorProvider1.SetError(this.panel3, resources.GetString("panel3.Error"));
            this.errorProvider1.SetIconAlignment(this.panel3, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panel3.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.panel3, ((int)(resources.GetObject("panel3.IconPadding"))));
            this.panel3.Name = "panel3";
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            resources.ApplyResources(this.errorProvider1, "errorProvider1");
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.Controls.Add(this.label9);
            this.panel2.Controls.Add(this.pictureBox2);
            this.errorProvider1.SetError(this.panel2, resources.GetString("panel2.Error"));
            this.errorProvider1.SetIconAlignment(this.panel2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("panel2.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.panel2, ((int)(resources.GetObject("panel2.IconPadding"))));
            this.panel2.Name = "panel2";
            // 
            // label9
            // 
            resources.ApplyResources(this.label9, "label9");
            this.label9.BackColor = System.Drawing.Color.Transparent;
            this.errorProvider1.SetError(this.label9, resources.GetString("label9.Error"));
            this.errorProvider1.SetIconAlignment(this.label9, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("label9.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.label9, ((int)(resources.GetObject("label9.IconPadding"))));
            this.label9.Name = "label9";
            // 
            // pictureBox2
            // 
            resources.ApplyResources(this.pictureBox2, "pictureBox2");
            this.pictureBox2.BackColor = System.Drawing.Color.Transparent;
            this.errorProvider1.SetError(this.pictureBox2, resources.GetString("pictureBox2.Error"));
            this.errorProvider1.SetIconAlignment(this.pictureBox2, ((System.Windows.Forms.ErrorIconAlignment)(resources.GetObject("pictureBox2.IconAlignment"))));
            this.errorProvider1.SetIconPadding(this.pictureBox2, ((int)(resources.GetObject("pictureBox2.IconPadding"))));
            this.pictureBox2.Image = global::TalneRo.InsideModule.Properties.Resources.Profile64;
            this.pictureBox2.Name = "pictureBox2";
            this.pictureBox2.TabStop = false;
            // 
            // toolStrip1
            // 
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.BackgroundImage = global::TalneRo.InsideModule.Properties.Resources.BackGround_new;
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
            this.tsbSelect.Image = global::TalneRo.InsideModule.Properties.Resources.OK;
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
            this.tsbAdd.Image = global::TalneRo.InsideModule.Properties.Resources.NewCalibration;
            this.tsbAdd.Name = "tsbAdd";
            // 
            // tsbEdit
            // 
            resources.ApplyResources(this.tsbEdit, "tsbEdit");
            this.tsbEdit.Image = global::TalneRo.InsideModule.Properties.Resources.edit;
            this.tsbEdit.Name = "tsbEdit";
            // 
            // tsbSave
            // 
            resources.ApplyResources(this.tsbSave, "tsbSave");
            this.tsbSave.Image = global::TalneRo.InsideModule.Properties.Resources.Save2;
            this.tsbSave.Name = "tsbSave";
            // 
            // tsbUndo
            // 
            resources.ApplyResources(this.tsbUndo, "tsbUndo");
            this.tsbUndo.Image = global::TalneRo.InsideModule.Properties.Resources.undo;
            this.tsbUndo.Name = "tsbUndo";
            // 
            // tsbDelete
            // 
            resources.ApplyResources(this.tsbDelete, "tsbDelete");
            this.tsbDelete.Image = global::TalneRo.InsideModule.Properties.Resources.delete;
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
            this.tsbExit.Image = global::TalneRo.InsideModule.Properties.Resources.cancel;
            this.tsbExit.Name = "tsbExit";
            // 
            // frmProfiles
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.pnlContent);
            this.Controls.Add(this.splitter1);
            this.Controls.Add(this.pnlList);
            this.Controls.Add(this.panel3);
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.toolStrip1);
            this.Name = "frmProfiles";
            this.Load += new System.EventHandler(this.frmProfiles_Load);
            this.pnlContent.ResumeLayout(false);
            this.pnlContent.PerformLayout();
            this.gboxSetPoints.ResumeLayout(false);
            this.gboxSetPoints.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudCustomCycles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dgvPoints)).EndInit();
            this.gboxCycles.ResumeLayout(false);
            this.gboxCycles.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDownCycles)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudUpCycles)).EndInit();
            this.gboxPoints.ResumeLayout(false);
            this.gboxPoints.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudDownPoints)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudUpPoints)).EndInit();
            this.gboxSwitchSetPoints.ResumeLayout(false);
            this.gboxSwitchSetPoints.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvSwitchPoints)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nSwitchPoints)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nSwitchCycles)).EndInit();
            this.pnlList.ResumeLayout(false);
            this.pnlList.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.statusStrip1.ResumeLayout(false);
            this.statusStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox2)).EndInit();
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsbSelect;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsbAdd;
        private System.Windows.Forms.ToolStripButton tsbEdit;
        private System.Windows.Forms.ToolStripButton tsbSave;
        private System.Windows.Forms.ToolStripButton tsbUndo;
        private System.Windows.Forms.ToolStripButton tsbDelete;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripButton tsbExit;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.PictureBox pictureBox2;
        private System.Windows.Forms.Panel pnlContent;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.GroupBox gboxSetPoints;
        private System.Windows.Forms.CheckBox chkOverRange;
        private System.Windows.Forms.DataGridView dgvPoints;
        private System.Windows.Forms.RadioButton rbtnCustomMode;
        private System.Windows.Forms.RadioButton rbtnDefaultMode;
        private System.Windows.Forms.GroupBox gboxCycles;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.GroupBox gboxPoints;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private TalneRo.ExPanel.Splitter splitter1;
        private TalneRo.ExPanel.Panel pnlList;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.ListBox listBox;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStripStatusLabel tsslCount;
        private TalneRo.ExPanel.SearchTextbox searchTextbox1;
        private System.Windows.Forms.Panel panel3;
        private TalneRo.Controls.SelvenoComboBox cboPressureUnits;
        private TalneRo.Controls.SelvenoTextBox txtPressureMax;
        private TalneRo.Controls.SelvenoTextBox txtPressureMin;
        private TalneRo.Controls.SelvenoTextBox txtName;
        private TalneRo.Controls.SelvenoComboBox cboAssetType;
        private System.Windows.Forms.NumericUpDown nudDownCycles;
        private System.Windows.Forms.NumericUpDown nudUpCycles;
        private System.Windows.Forms.NumericUpDown nudDownPoints;
        private System.Windows.Forms.NumericUpDown nudUpPoints;
        private System.Windows.Forms.Button btnDelete;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnInsert;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.GroupBox gboxSwitchSetPoints;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.DataGridView dgvSwitchPoints;
        private System.Windows.Forms.NumericUpDown nSwitchPoints;
        private System.Windows.Forms.NumericUpDown nSwitchCycles;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.NumericUpDown nudCustomCycles;
        private System.Windows.Forms.Label lblCustomCycles;
        private System.Windows.Forms.DataGridViewTextBoxColumn colNo;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSetPoints;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDeadbandMin;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDeadbandMax;
        private System.Windows.Forms.DataGridViewComboBoxColumn colType;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCycleIndex;
        private System.Windows.Forms.DataGridViewTextBoxColumn colPoints;
    }
}
