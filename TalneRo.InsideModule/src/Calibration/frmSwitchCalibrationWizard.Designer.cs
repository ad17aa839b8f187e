namespace TalneRo.InsideModule.Calibration
{
    partial class frmSwitchCalibrationWizard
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSwitchCalibrationWizard));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.wizardControl1 = new WizardBase.WizardControl();
            this.StepConfig = new WizardBase.IntermediateStep();
            this.gboxEnvironment = new System.Windows.Forms.GroupBox();
            this.nudAtmospheric = new System.Windows.Forms.NumericUpDown();
            this.nudHumidity = new System.Windows.Forms.NumericUpDown();
            this.nudTemperature = new System.Windows.Forms.NumericUpDown();
            this.lblAtmosphericPressureUnit = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.lblTemperatureUnit = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.gboxProfile = new System.Windows.Forms.GroupBox();
            this.txtProfile = new TalneRo.Controls.SelvenoTextBox(this.components);
            this.btnBrowseProfile = new System.Windows.Forms.Button();
            this.gboxAsFoundAction = new System.Windows.Forms.GroupBox();
            this.rbtnSkipAsFound = new System.Windows.Forms.RadioButton();
            this.rbtnExecuteAsFound = new System.Windows.Forms.RadioButton();
            this.StepDetectingReference = new WizardBase.IntermediateStep();
            this.btnReDetect = new TalneRo.Controls.GlassButton();
            this.gboxReferences = new System.Windows.Forms.GroupBox();
            this.dgvReferences = new System.Windows.Forms.DataGridView();
            this.Column4 = new System.Windows.Forms.DataGridViewImageColumn();
            this.Column2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column6 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Column1 = new System.Windows.Forms.DataGridViewLinkColumn();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.lblDetectInfo2 = new System.Windows.Forms.Label();
            this.lblDetectInfo1 = new System.Windows.Forms.Label();
            this.StepCalibration = new WizardBase.IntermediateStep();
            this.label2 = new System.Windows.Forms.Label();
            this.btnBackCycle = new TalneRo.Controls.GlassButton();
            this.btnNextCycle = new TalneRo.Controls.GlassButton();
            this.btnNextPoint = new TalneRo.Controls.GlassButton();
            this.lblPointInfo = new System.Windows.Forms.Label();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.dgvCalibrationData = new System.Windows.Forms.DataGridView();
            this.colTitle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colFirstCycle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colSecondCycle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colThirdCycle = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.txtSwitch = new TalneRo.Controls.SelvenoTextBox(this.components);
            this.label6 = new System.Windows.Forms.Label();
            this.lblSwitchRange = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblSwitchNo = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.chkManualInputValue = new System.Windows.Forms.CheckBox();
            this.txtReference = new TalneRo.Controls.SelvenoTextBox(this.components);
            this.label4 = new System.Windows.Forms.Label();
            this.lblReferenceSN = new System.Windows.Forms.Label();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.txtSV = new TalneRo.Controls.SelvenoTextBox(this.components);
            this.lblPressureUnit = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.errorProvider2 = new System.Windows.Forms.ErrorProvider(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            this.StepConfig.SuspendLayout();
            this.gboxEnvironment.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudAtmospheric)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudHumidity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTemperature)).BeginInit();
            this.gboxProfile.SuspendLayout();
            this.gboxAsFoundAction.SuspendLayout();
            this.StepDetectingReference.SuspendLayout();
            this.gboxReferences.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvReferences)).BeginInit();
            this.StepCalibration.SuspendLayout();
            this.groupBox7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCalibrationData)).BeginInit();
            this.groupBox6.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider2)).BeginInit();
            this.SuspendLayout();
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // wizardControl1
            // 
            this.wizardControl1.BackButtonEnabled = true;
            this.wizardControl1.BackButtonVisible = true;
            this.wizardControl1.CancelButtonEnabled = true;
            this.wizardControl1.CancelButtonVisible = true;
            this.wizardControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardControl1.HelpButtonEnabled = true;
            this.wizardControl1.HelpButtonVisible = false;
            this.wizardControl1.Location = new System.Drawing.Point(0, 0);
            this.wizardControl1.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.NextButtonEnabled = true;
            this.wizardControl1.NextButtonVisible = true;
            this.wizardControl1.Size = new System.Drawing.Size(784, 562);
            this.wizardControl1.WizardSteps.Add(this.StepConfig);
            this.wizardControl1.WizardSteps.Add(this.StepDetectingReference);
            this.wizardControl1.WizardSteps.Add(this.StepCalibration);
            this.wizardControl1.BackButtonClick += new WizardBase.WizardClickEventHandler(this.wizardControl1_BackButtonClick);
            this.wizardControl1.CancelButtonClick += new System.EventHandler(this.wizardControl1_CancelButtonClick);
            this.wizardControl1.FinishButtonClick += new System.EventHandler(this.wizardControl1_FinishButtonClick);
            this.wizardControl1.NextButtonClick += new WizardBase.WizardNextButtonClickEventHandler(this.wizardControl1_NextButtonClick);
            // 
            // StepConfig
            // 
            this.StepConfig.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("StepConfig.BackgroundImage")));
            this.StepConfig.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.StepConfig.BindingImage = ((System.Drawing.Image)(resources.GetObject("StepConfig.BindingImage")));
            this.StepConfig.Controls.Add(this.gboxEnvironment);
            this.StepConfig.Controls.Add(this.gboxProfile);
            this.StepConfig.Controls.Add(this.gboxAsFoundAction);
            this.StepConfig.Name = "StepConfig";
            this.StepConfig.Subtitle = "";
            this.StepConfig.SubtitleFont = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.StepConfig.Title = "Calibration Configuration";
            this.StepConfig.TitleFont = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // 
            // gboxEnvironment
            // 
            this.gboxEnvironment.BackColor = System.Drawing.Color.Transparent;
            this.gboxEnvironment.Controls.Add(this.nudAtmospheric);
            this.gboxEnvironment.Controls.Add(this.nudHumidity);
            this.gboxEnvironment.Controls.Add(this.nudTemperature);
            this.gboxEnvironment.Controls.Add(this.lblAtmosphericPressureUnit);
            this.gboxEnvironment.Controls.Add(this.label7);
            this.gboxEnvironment.Controls.Add(this.lblTemperatureUnit);
            this.gboxEnvironment.Controls.Add(this.label8);
            this.gboxEnvironment.Controls.Add(this.label14);
            this.gboxEnvironment.Controls.Add(this.label13);
            this.gboxEnvironment.Location = new System.Drawing.Point(192, 342);
            this.gboxEnvironment.Name = "gboxEnvironment";
            this.gboxEnvironment.Size = new System.Drawing.Size(414, 139);
            this.gboxEnvironment.TabIndex = 5;
            this.gboxEnvironment.TabStop = false;
            this.gboxEnvironment.Text = "Environment";
            // 
            // nudAtmospheric
            // 
            this.nudAtmospheric.DecimalPlaces = 3;
            this.nudAtmospheric.Location = new System.Drawing.Point(168, 98);
            this.nudAtmospheric.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.nudAtmospheric.Name = "nudAtmospheric";
            this.nudAtmospheric.Size = new System.Drawing.Size(100, 21);
            this.nudAtmospheric.TabIndex = 103;
            this.nudAtmospheric.Value = new decimal(new int[] {
            101,
            0,
            0,
            0});
            // 
            // nudHumidity
            // 
            this.nudHumidity.DecimalPlaces = 1;
            this.nudHumidity.Location = new System.Drawing.Point(168, 66);
            this.nudHumidity.Name = "nudHumidity";
            this.nudHumidity.Size = new System.Drawing.Size(100, 21);
            this.nudHumidity.TabIndex = 103;
            this.nudHumidity.Value = new decimal(new int[] {
            45,
            0,
            0,
            0});
            // 
            // nudTemperature
            // 
            this.nudTemperature.DecimalPlaces = 2;
            this.nudTemperature.Location = new System.Drawing.Point(168, 34);
            this.nudTemperature.Maximum = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.nudTemperature.Minimum = new decimal(new int[] {
            100000,
            0,
            0,
            -2147483648});
            this.nudTemperature.Name = "nudTemperature";
            this.nudTemperature.Size = new System.Drawing.Size(100, 21);
            this.nudTemperature.TabIndex = 103;
            this.nudTemperature.Value = new decimal(new int[] {
            25,
            0,
            0,
            0});
            // 
            // lblAtmosphericPressureUnit
            // 
            this.lblAtmosphericPressureUnit.AutoSize = true;
            this.lblAtmosphericPressureUnit.Location = new System.Drawing.Point(282, 100);
            this.lblAtmosphericPressureUnit.Name = "lblAtmosphericPressureUnit";
            this.lblAtmosphericPressureUnit.Size = new System.Drawing.Size(23, 12);
            this.lblAtmosphericPressureUnit.TabIndex = 2;
            this.lblAtmosphericPressureUnit.Text = "kPa";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(281, 68);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(11, 12);
            this.label7.TabIndex = 2;
            this.label7.Text = "%";
            // 
            // lblTemperatureUnit
            // 
            this.lblTemperatureUnit.AutoSize = true;
            this.lblTemperatureUnit.Location = new System.Drawing.Point(281, 36);
            this.lblTemperatureUnit.Name = "lblTemperatureUnit";
            this.lblTemperatureUnit.Size = new System.Drawing.Size(23, 12);
            this.lblTemperatureUnit.TabIndex = 2;
            this.lblTemperatureUnit.Text = "°F";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(17, 100);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(125, 12);
            this.label8.TabIndex = 0;
            this.label8.Text = "Atmospheric Pressure";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(92, 68);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(53, 12);
            this.label14.TabIndex = 0;
            this.label14.Text = "Humidity";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(70, 36);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(71, 12);
            this.label13.TabIndex = 0;
            this.label13.Text = "Temperature";
            // 
            // gboxProfile
            // 
            this.gboxProfile.BackColor = System.Drawing.Color.Transparent;
            this.gboxProfile.Controls.Add(this.txtProfile);
            this.gboxProfile.Controls.Add(this.btnBrowseProfile);
            this.gboxProfile.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gboxProfile.Location = new System.Drawing.Point(192, 225);
            this.gboxProfile.Name = "gboxProfile";
            this.gboxProfile.Size = new System.Drawing.Size(414, 100);
            this.gboxProfile.TabIndex = 4;
            this.gboxProfile.TabStop = false;
            this.gboxProfile.Text = "Calibration Profile";
            // 
            // txtProfile
            // 
            this.txtProfile.Enabled = false;
            this.txtProfile.EnterSendTabKey = false;
            this.txtProfile.Location = new System.Drawing.Point(34, 43);
            this.txtProfile.Name = "txtProfile";
            this.txtProfile.Size = new System.Drawing.Size(326, 21);
            this.txtProfile.TabIndex = 37;
            // 
            // btnBrowseProfile
            // 
            this.btnBrowseProfile.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("btnBrowseProfile.BackgroundImage")));
            this.btnBrowseProfile.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.btnBrowseProfile.Location = new System.Drawing.Point(366, 39);
            this.btnBrowseProfile.Name = "btnBrowseProfile";
            this.btnBrowseProfile.Size = new System.Drawing.Size(28, 28);
            this.btnBrowseProfile.TabIndex = 35;
            this.btnBrowseProfile.UseVisualStyleBackColor = true;
            this.btnBrowseProfile.Click += new System.EventHandler(this.btnBrowseProfile_Click);
            // 
            // gboxAsFoundAction
            // 
            this.gboxAsFoundAction.BackColor = System.Drawing.Color.Transparent;
            this.gboxAsFoundAction.Controls.Add(this.rbtnSkipAsFound);
            this.gboxAsFoundAction.Controls.Add(this.rbtnExecuteAsFound);
            this.gboxAsFoundAction.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gboxAsFoundAction.Location = new System.Drawing.Point(192, 91);
            this.gboxAsFoundAction.Name = "gboxAsFoundAction";
            this.gboxAsFoundAction.Size = new System.Drawing.Size(414, 111);
            this.gboxAsFoundAction.TabIndex = 3;
            this.gboxAsFoundAction.TabStop = false;
            this.gboxAsFoundAction.Text = "Action";
            // 
            // rbtnSkipAsFound
            // 
            this.rbtnSkipAsFound.AutoSize = true;
            this.rbtnSkipAsFound.Location = new System.Drawing.Point(47, 68);
            this.rbtnSkipAsFound.Name = "rbtnSkipAsFound";
            this.rbtnSkipAsFound.Size = new System.Drawing.Size(160, 19);
            this.rbtnSkipAsFound.TabIndex = 1;
            this.rbtnSkipAsFound.Text = "Skip AsFound calibration";
            this.rbtnSkipAsFound.UseVisualStyleBackColor = true;
            // 
            // rbtnExecuteAsFound
            // 
            this.rbtnExecuteAsFound.AutoSize = true;
            this.rbtnExecuteAsFound.Checked = true;
            this.rbtnExecuteAsFound.Location = new System.Drawing.Point(47, 36);
            this.rbtnExecuteAsFound.Name = "rbtnExecuteAsFound";
            this.rbtnExecuteAsFound.Size = new System.Drawing.Size(179, 19);
            this.rbtnExecuteAsFound.TabIndex = 0;
            this.rbtnExecuteAsFound.TabStop = true;
            this.rbtnExecuteAsFound.Text = "Execute AsFound calibration";
            this.rbtnExecuteAsFound.UseVisualStyleBackColor = true;
            // 
            // StepDetectingReference
            // 
            this.StepDetectingReference.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("StepDetectingReference.BackgroundImage")));
            this.StepDetectingReference.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.StepDetectingReference.BindingImage = ((System.Drawing.Image)(resources.GetObject("StepDetectingReference.BindingImage")));
            this.StepDetectingReference.Controls.Add(this.btnReDetect);
            this.StepDetectingReference.Controls.Add(this.gboxReferences);
            this.StepDetectingReference.Controls.Add(this.progressBar1);
            this.StepDetectingReference.Controls.Add(this.lblDetectInfo2);
            this.StepDetectingReference.Controls.Add(this.lblDetectInfo1);
            this.StepDetectingReference.Name = "StepDetectingReference";
            this.StepDetectingReference.Subtitle = "\r\nEnsure the accuracy of the reference meets or exceeds the accuracy requirements of the gauge under test.";
            this.StepDetectingReference.SubtitleFont = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.StepDetectingReference.Title = "Detecting Calibration Reference";
            this.StepDetectingReference.TitleFont = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // 
            // btnReDetect
            // 
            this.btnReDetect.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btnReDetect.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnReDetect.ForeColor = System.Drawing.Color.Black;
            this.btnReDetect.GlowColor = System.Drawing.Color.White;
            this.btnReDetect.Image = ((System.Drawing.Image)(resources.GetObject("btnReDetect.Image")));
            this.btnReDetect.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnReDetect.InnerBorderColor = System.Drawing.Color.Gray;
            this.btnReDetect.Location = new System.Drawing.Point(581, 75);
            this.btnReDetect.Name = "btnReDetect";
            this.btnReDetect.Size = new System.Drawing.Size(147, 46);
            this.btnReDetect.TabIndex = 7;
            this.btnReDetect.Text = "     Re-Detect";
            this.btnReDetect.Visible = false;
            this.btnReDetect.Click += new System.EventHandler(this.btnReDetect_Click);
            // 
            // gboxReferences
            // 
            this.gboxReferences.BackColor = System.Drawing.Color.Transparent;
            this.gboxReferences.Controls.Add(this.dgvReferences);
            this.gboxReferences.Location = new System.Drawing.Point(101, 164);
            this.gboxReferences.Name = "gboxReferences";
            this.gboxReferences.Size = new System.Drawing.Size(581, 289);
            this.gboxReferences.TabIndex = 5;
            this.gboxReferences.TabStop = false;
            this.gboxReferences.Text = "Reference List";
            this.gboxReferences.Visible = false;
            // 
            // dgvReferences
            // 
            this.dgvReferences.AllowUserToAddRows = false;
            this.dgvReferences.AllowUserToDeleteRows = false;
            this.dgvReferences.AllowUserToResizeRows = false;
            this.dgvReferences.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvReferences.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Column4,
            this.Column2,
            this.Column3,
            this.Column6,
            this.Column1});
            this.dgvReferences.Location = new System.Drawing.Point(21, 31);
            this.dgvReferences.Name = "dgvReferences";
            this.dgvReferences.RowHeadersWidth = 25;
            this.dgvReferences.RowTemplate.Height = 36;
            this.dgvReferences.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvReferences.Size = new System.Drawing.Size(539, 238);
            this.dgvReferences.TabIndex = 6;
            this.dgvReferences.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvReferences_CellContentClick);
            this.dgvReferences.CellMouseDoubleClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.dgvReferences_CellMouseDoubleClick);
            // 
            // Column4
            // 
            this.Column4.HeaderText = "";
            this.Column4.Name = "Column4";
            this.Column4.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.Column4.Width = 80;
            // 
            // Column2
            // 
            this.Column2.HeaderText = "Name";
            this.Column2.Name = "Column2";
            this.Column2.ReadOnly = true;
            this.Column2.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column2.Width = 120;
            // 
            // Column3
            // 
            this.Column3.HeaderText = "S/N";
            this.Column3.Name = "Column3";
            this.Column3.ReadOnly = true;
            this.Column3.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column3.Width = 110;
            // 
            // Column6
            // 
            this.Column6.HeaderText = "Model";
            this.Column6.Name = "Column6";
            this.Column6.ReadOnly = true;
            this.Column6.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.Column6.Width = 110;
            // 
            // Column1
            // 
            this.Column1.HeaderText = "";
            this.Column1.Name = "Column1";
            this.Column1.Width = 80;
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(235, 282);
            this.progressBar1.MarqueeAnimationSpeed = 20;
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(347, 23);
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar1.TabIndex = 4;
            // 
            // lblDetectInfo2
            // 
            this.lblDetectInfo2.BackColor = System.Drawing.Color.Transparent;
            this.lblDetectInfo2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDetectInfo2.Location = new System.Drawing.Point(35, 136);
            this.lblDetectInfo2.Name = "lblDetectInfo2";
            this.lblDetectInfo2.Size = new System.Drawing.Size(715, 40);
            this.lblDetectInfo2.TabIndex = 2;
            this.lblDetectInfo2.Text = "Warning: Ensure the reference is on and calbes correctly connected then click 'Re-Detect' to detect reference.";
            this.lblDetectInfo2.Visible = false;
            // 
            // lblDetectInfo1
            // 
            this.lblDetectInfo1.AutoSize = true;
            this.lblDetectInfo1.BackColor = System.Drawing.Color.Transparent;
            this.lblDetectInfo1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDetectInfo1.Location = new System.Drawing.Point(35, 91);
            this.lblDetectInfo1.Name = "lblDetectInfo1";
            this.lblDetectInfo1.Size = new System.Drawing.Size(281, 15);
            this.lblDetectInfo1.TabIndex = 0;
            this.lblDetectInfo1.Text = "Auto-dectecting calibration reference,please wait...";
            this.lblDetectInfo1.Visible = false;
            // 
            // StepCalibration
            // 
            this.StepCalibration.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("StepCalibration.BackgroundImage")));
            this.StepCalibration.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.StepCalibration.BindingImage = ((System.Drawing.Image)(resources.GetObject("StepCalibration.BindingImage")));
            this.StepCalibration.Controls.Add(this.label2);
            this.StepCalibration.Controls.Add(this.btnBackCycle);
            this.StepCalibration.Controls.Add(this.btnNextCycle);
            this.StepCalibration.Controls.Add(this.btnNextPoint);
            this.StepCalibration.Controls.Add(this.lblPointInfo);
            this.StepCalibration.Controls.Add(this.groupBox7);
            this.StepCalibration.Controls.Add(this.groupBox6);
            this.StepCalibration.Controls.Add(this.groupBox5);
            this.StepCalibration.Controls.Add(this.groupBox3);
            this.StepCalibration.Icon = ((System.Drawing.Image)(resources.GetObject("StepCalibration.Icon")));
            this.StepCalibration.Name = "StepCalibration";
            this.StepCalibration.Subtitle = "";
            this.StepCalibration.SubtitleFont = new System.Drawing.Font("Arial", 9F);
            this.StepCalibration.Title = "Execute Calibration";
            this.StepCalibration.TitleFont = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(222, 380);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(507, 60);
            this.label2.TabIndex = 12;
            this.label2.Text = resources.GetString("label2.Text");
            // 
            // btnBackCycle
            // 
            this.btnBackCycle.BackColor = System.Drawing.Color.SteelBlue;
            this.btnBackCycle.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBackCycle.ForeColor = System.Drawing.Color.Black;
            this.btnBackCycle.GlowColor = System.Drawing.Color.RoyalBlue;
            this.btnBackCycle.Image = ((System.Drawing.Image)(resources.GetObject("btnBackCycle.Image")));
            this.btnBackCycle.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBackCycle.InnerBorderColor = System.Drawing.Color.Gray;
            this.btnBackCycle.Location = new System.Drawing.Point(225, 459);
            this.btnBackCycle.Name = "btnBackCycle";
            this.btnBackCycle.ShineColor = System.Drawing.Color.AliceBlue;
            this.btnBackCycle.Size = new System.Drawing.Size(126, 43);
            this.btnBackCycle.TabIndex = 11;
            this.btnBackCycle.Text = "Previous Cycle";
            this.btnBackCycle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnBackCycle.Click += new System.EventHandler(this.btnPreviousCycle_Click);
            // 
            // btnNextCycle
            // 
            this.btnNextCycle.BackColor = System.Drawing.Color.SteelBlue;
            this.btnNextCycle.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNextCycle.ForeColor = System.Drawing.Color.Black;
            this.btnNextCycle.GlowColor = System.Drawing.Color.RoyalBlue;
            this.btnNextCycle.Image = ((System.Drawing.Image)(resources.GetObject("btnNextCycle.Image")));
            this.btnNextCycle.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnNextCycle.InnerBorderColor = System.Drawing.Color.Gray;
            this.btnNextCycle.Location = new System.Drawing.Point(357, 459);
            this.btnNextCycle.Name = "btnNextCycle";
            this.btnNextCycle.ShineColor = System.Drawing.Color.AliceBlue;
            this.btnNextCycle.Size = new System.Drawing.Size(126, 43);
            this.btnNextCycle.TabIndex = 10;
            this.btnNextCycle.Text = "      Next Cycle";
            this.btnNextCycle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnNextCycle.Click += new System.EventHandler(this.btnNextCycle_Click);
            // 
            // btnNextPoint
            // 
            this.btnNextPoint.BackColor = System.Drawing.Color.SteelBlue;
            this.btnNextPoint.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNextPoint.ForeColor = System.Drawing.Color.Black;
            this.btnNextPoint.GlowColor = System.Drawing.Color.RoyalBlue;
            this.btnNextPoint.Image = ((System.Drawing.Image)(resources.GetObject("btnNextPoint.Image")));
            this.btnNextPoint.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnNextPoint.InnerBorderColor = System.Drawing.Color.Gray;
            this.btnNextPoint.Location = new System.Drawing.Point(645, 459);
            this.btnNextPoint.Name = "btnNextPoint";
            this.btnNextPoint.ShineColor = System.Drawing.Color.AliceBlue;
            this.btnNextPoint.Size = new System.Drawing.Size(126, 43);
            this.btnNextPoint.TabIndex = 9;
            this.btnNextPoint.Text = "      Next Point";
            this.btnNextPoint.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnNextPoint.Click += new System.EventHandler(this.btnNextPoint_Click);
            // 
            // lblPointInfo
            // 
            this.lblPointInfo.AutoSize = true;
            this.lblPointInfo.BackColor = System.Drawing.Color.Transparent;
            this.lblPointInfo.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPointInfo.Location = new System.Drawing.Point(666, 27);
            this.lblPointInfo.Name = "lblPointInfo";
            this.lblPointInfo.Size = new System.Drawing.Size(100, 22);
            this.lblPointInfo.TabIndex = 7;
            this.lblPointInfo.Text = "Point  1 / 1";
            // 
            // groupBox7
            // 
            this.groupBox7.BackColor = System.Drawing.Color.Transparent;
            this.groupBox7.Controls.Add(this.dgvCalibrationData);
            this.groupBox7.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox7.Location = new System.Drawing.Point(225, 71);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(547, 297);
            this.groupBox7.TabIndex = 6;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Calibration Data";
            // 
            // dgvCalibrationData
            // 
            this.dgvCalibrationData.AllowUserToAddRows = false;
            this.dgvCalibrationData.AllowUserToDeleteRows = false;
            this.dgvCalibrationData.AllowUserToResizeColumns = false;
            this.dgvCalibrationData.AllowUserToResizeRows = false;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.dgvCalibrationData.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.dgvCalibrationData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCalibrationData.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colTitle,
            this.colFirstCycle,
            this.colSecondCycle,
            this.colThirdCycle});
            this.dgvCalibrationData.Location = new System.Drawing.Point(14, 30);
            this.dgvCalibrationData.MultiSelect = false;
            this.dgvCalibrationData.Name = "dgvCalibrationData";
            this.dgvCalibrationData.ReadOnly = true;
            this.dgvCalibrationData.RowHeadersVisible = false;
            this.dgvCalibrationData.RowHeadersWidth = 25;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dgvCalibrationData.RowsDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvCalibrationData.RowTemplate.Height = 20;
            this.dgvCalibrationData.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dgvCalibrationData.Size = new System.Drawing.Size(517, 246);
            this.dgvCalibrationData.TabIndex = 7;
            // 
            // colTitle
            // 
            this.colTitle.HeaderText = "Title";
            this.colTitle.Name = "colTitle";
            this.colTitle.ReadOnly = true;
            this.colTitle.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colTitle.Width = 144;
            // 
            // colFirstCycle
            // 
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colFirstCycle.DefaultCellStyle = dataGridViewCellStyle3;
            this.colFirstCycle.HeaderText = "FirstCycle";
            this.colFirstCycle.Name = "colFirstCycle";
            this.colFirstCycle.ReadOnly = true;
            this.colFirstCycle.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colFirstCycle.Width = 123;
            // 
            // colSecondCycle
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colSecondCycle.DefaultCellStyle = dataGridViewCellStyle4;
            this.colSecondCycle.HeaderText = "SecondCycle";
            this.colSecondCycle.Name = "colSecondCycle";
            this.colSecondCycle.ReadOnly = true;
            this.colSecondCycle.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSecondCycle.Width = 123;
            // 
            // colThirdCycle
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.colThirdCycle.DefaultCellStyle = dataGridViewCellStyle5;
            this.colThirdCycle.HeaderText = "ThirdCycle";
            this.colThirdCycle.Name = "colThirdCycle";
            this.colThirdCycle.ReadOnly = true;
            this.colThirdCycle.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colThirdCycle.Width = 123;
            // 
            // groupBox6
            // 
            this.groupBox6.BackColor = System.Drawing.Color.Transparent;
            this.groupBox6.Controls.Add(this.txtSwitch);
            this.groupBox6.Controls.Add(this.label6);
            this.groupBox6.Controls.Add(this.lblSwitchRange);
            this.groupBox6.Controls.Add(this.label5);
            this.groupBox6.Controls.Add(this.lblSwitchNo);
            this.groupBox6.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox6.Location = new System.Drawing.Point(24, 359);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(185, 137);
            this.groupBox6.TabIndex = 0;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Switch Status";
            // 
            // txtSwitch
            // 
            this.txtSwitch.EnterSendTabKey = false;
            this.txtSwitch.Font = new System.Drawing.Font("Arial", 21F);
            this.txtSwitch.ForeColor_DisEnabled = System.Drawing.Color.Black;
            this.txtSwitch.Location = new System.Drawing.Point(13, 28);
            this.txtSwitch.Name = "txtSwitch";
            this.txtSwitch.Size = new System.Drawing.Size(159, 40);
            this.txtSwitch.TabIndex = 12;
            this.txtSwitch.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(10, 106);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(47, 15);
            this.label6.TabIndex = 9;
            this.label6.Text = "Range:";
            // 
            // lblSwitchRange
            // 
            this.lblSwitchRange.AutoSize = true;
            this.lblSwitchRange.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSwitchRange.Location = new System.Drawing.Point(82, 106);
            this.lblSwitchRange.Name = "lblSwitchRange";
            this.lblSwitchRange.Size = new System.Drawing.Size(74, 15);
            this.lblSwitchRange.TabIndex = 9;
            this.lblSwitchRange.Text = "(0~700 kPa)";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(10, 82);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(75, 15);
            this.label5.TabIndex = 9;
            this.label5.Text = "Gauge No. : ";
            // 
            // lblSwitchNo
            // 
            this.lblSwitchNo.AutoSize = true;
            this.lblSwitchNo.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSwitchNo.Location = new System.Drawing.Point(85, 82);
            this.lblSwitchNo.Name = "lblSwitchNo";
            this.lblSwitchNo.Size = new System.Drawing.Size(70, 15);
            this.lblSwitchNo.TabIndex = 9;
            this.lblSwitchNo.Text = "061283000";
            // 
            // groupBox5
            // 
            this.groupBox5.BackColor = System.Drawing.Color.Transparent;
            this.groupBox5.Controls.Add(this.chkManualInputValue);
            this.groupBox5.Controls.Add(this.txtReference);
            this.groupBox5.Controls.Add(this.label4);
            this.groupBox5.Controls.Add(this.lblReferenceSN);
            this.groupBox5.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox5.Location = new System.Drawing.Point(24, 198);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(185, 149);
            this.groupBox5.TabIndex = 0;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Reference";
            // 
            // chkManualInputValue
            // 
            this.chkManualInputValue.AutoSize = true;
            this.chkManualInputValue.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkManualInputValue.Location = new System.Drawing.Point(13, 89);
            this.chkManualInputValue.Name = "chkManualInputValue";
            this.chkManualInputValue.Size = new System.Drawing.Size(131, 19);
            this.chkManualInputValue.TabIndex = 13;
            this.chkManualInputValue.Text = "Manual input mode";
            this.chkManualInputValue.UseVisualStyleBackColor = true;
            this.chkManualInputValue.CheckedChanged += new System.EventHandler(this.chkManualInputValue_CheckedChanged);
            // 
            // txtReference
            // 
            this.txtReference.Enabled = false;
            this.txtReference.EnterSendTabKey = false;
            this.txtReference.Font = new System.Drawing.Font("Arial", 21F);
            this.txtReference.ForeColor_DisEnabled = System.Drawing.Color.Black;
            this.txtReference.Location = new System.Drawing.Point(13, 37);
            this.txtReference.Name = "txtReference";
            this.txtReference.Size = new System.Drawing.Size(159, 40);
            this.txtReference.TabIndex = 12;
            this.txtReference.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(10, 117);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(30, 15);
            this.label4.TabIndex = 9;
            this.label4.Text = "S/N:";
            // 
            // lblReferenceSN
            // 
            this.lblReferenceSN.AutoSize = true;
            this.lblReferenceSN.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblReferenceSN.Location = new System.Drawing.Point(49, 117);
            this.lblReferenceSN.Name = "lblReferenceSN";
            this.lblReferenceSN.Size = new System.Drawing.Size(70, 15);
            this.lblReferenceSN.TabIndex = 9;
            this.lblReferenceSN.Text = "061283000";
            // 
            // groupBox3
            // 
            this.groupBox3.BackColor = System.Drawing.Color.Transparent;
            this.groupBox3.Controls.Add(this.txtSV);
            this.groupBox3.Controls.Add(this.lblPressureUnit);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox3.Location = new System.Drawing.Point(24, 71);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(185, 116);
            this.groupBox3.TabIndex = 0;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Target Value";
            // 
            // txtSV
            // 
            this.txtSV.Enabled = false;
            this.txtSV.EnterSendTabKey = false;
            this.txtSV.Font = new System.Drawing.Font("Arial", 21F);
            this.txtSV.ForeColor_DisEnabled = System.Drawing.Color.Black;
            this.txtSV.Location = new System.Drawing.Point(13, 29);
            this.txtSV.Name = "txtSV";
            this.txtSV.Size = new System.Drawing.Size(159, 40);
            this.txtSV.TabIndex = 12;
            this.txtSV.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lblPressureUnit
            // 
            this.lblPressureUnit.BackColor = System.Drawing.Color.Transparent;
            this.lblPressureUnit.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPressureUnit.Location = new System.Drawing.Point(50, 79);
            this.lblPressureUnit.Name = "lblPressureUnit";
            this.lblPressureUnit.Size = new System.Drawing.Size(120, 27);
            this.lblPressureUnit.TabIndex = 9;
            this.lblPressureUnit.Text = "PSI";
            this.lblPressureUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(10, 84);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(36, 16);
            this.label1.TabIndex = 9;
            this.label1.Text = "Unit:";
            // 
            // errorProvider2
            // 
            this.errorProvider2.ContainerControl = this;
            // 
            // frmSwitchCalibrationWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(784, 562);
            this.ControlBox = false;
            this.Controls.Add(this.wizardControl1);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSwitchCalibrationWizard";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Switch Calibration Wizard";
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            this.StepConfig.ResumeLayout(false);
            this.gboxEnvironment.ResumeLayout(false);
            this.gboxEnvironment.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.nudAtmospheric)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudHumidity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.nudTemperature)).EndInit();
            this.gboxProfile.ResumeLayout(false);
            this.gboxProfile.PerformLayout();
            this.gboxAsFoundAction.ResumeLayout(false);
            this.gboxAsFoundAction.PerformLayout();
            this.StepDetectingReference.ResumeLayout(false);
            this.StepDetectingReference.PerformLayout();
            this.gboxReferences.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvReferences)).EndInit();
            this.StepCalibration.ResumeLayout(false);
            this.StepCalibration.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCalibrationData)).EndInit();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider2)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private WizardBase.WizardControl wizardControl1;
        private WizardBase.IntermediateStep StepDetectingReference;
        private System.Windows.Forms.Label lblDetectInfo1;
        private System.Windows.Forms.Label lblDetectInfo2;
        private System.Windows.Forms.ProgressBar progressBar1;
        private WizardBase.IntermediateStep StepCalibration;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.GroupBox gboxReferences;
        private System.Windows.Forms.DataGridView dgvReferences;
        private System.Windows.Forms.GroupBox groupBox6;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Label lblPointInfo;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.Label lblSwitchRange;
        private System.Windows.Forms.Label lblSwitchNo;
        private System.Windows.Forms.Label lblReferenceSN;
        private WizardBase.IntermediateStep StepConfig;
        private System.Windows.Forms.GroupBox gboxProfile;
        private System.Windows.Forms.Button btnBrowseProfile;
        private System.Windows.Forms.GroupBox gboxAsFoundAction;
        private System.Windows.Forms.RadioButton rbtnSkipAsFound;
        private System.Windows.Forms.RadioButton rbtnExecuteAsFound;
        private System.Windows.Forms.DataGridView dgvCalibrationData;
        private System.Windows.Forms.GroupBox gboxEnvironment;
        private System.Windows.Forms.Label lblTemperatureUnit;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label lblPressureUnit;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.Label lblAtmosphericPressureUnit;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.DataGridViewImageColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
        private System.Windows.Forms.DataGridViewLinkColumn Column1;
        private TalneRo.Controls.GlassButton btnBackCycle;
        private TalneRo.Controls.GlassButton btnNextCycle;
        private TalneRo.Controls.GlassButton btnNextPoint;
        private TalneRo.Controls.GlassButton btnReDetect;
        private TalneRo.Controls.SelvenoTextBox txtProfile;
        private TalneRo.Controls.SelvenoTextBox txtSV;
        private TalneRo.Controls.SelvenoTextBox txtSwitch;
        private TalneRo.Controls.SelvenoTextBox txtReference;
        private System.Windows.Forms.CheckBox chkManualInputValue;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.NumericUpDown nudAtmospheric;
        private System.Windows.Forms.NumericUpDown nudHumidity;
        private System.Windows.Forms.NumericUpDown nudTemperature;
        private System.Windows.Forms.ErrorProvider errorProvider2;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTitle;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFirstCycle;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSecondCycle;
        private System.Windows.Forms.DataGridViewTextBoxColumn colThirdCycle;
        private System.Windows.Forms.Label label2;
    }
}
