namespace TalneRo.InsideModule.Calibration {
    partial class frmTransmitterCalibrationWizard {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmTransmitterCalibrationWizard));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.errorProvider2 = new System.Windows.Forms.ErrorProvider(this.components);
            this.wizardControl1 = new WizardBase.WizardControl();
            this.StepConfig = new WizardBase.IntermediateStep();
            this.gboxEnvironment = new System.Windows.Forms.GroupBox();
            this.nudAtmospheric = new System.Windows.Forms.NumericUpDown();
            this.nudHumidity = new System.Windows.Forms.NumericUpDown();
            this.nudTemperature = new System.Windows.Forms.NumericUpDown();
            this.lblAtmosphericPressureUnit = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.lblTemperatureUnit = new System.Windows.Forms.Label();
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
            this.btnBackPoint = new TalneRo.Controls.GlassButton();
            this.btnNextPoint = new TalneRo.Controls.GlassButton();
            this.btnNextCycle = new TalneRo.Controls.GlassButton();
            this.lblCycleInfo = new System.Windows.Forms.Label();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.dgvCalibrationData = new System.Windows.Forms.DataGridView();
            this.colSV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colReferencePressure = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colCalculated = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colUUTValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTolerance = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDeviation = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colError = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPassed = new System.Windows.Forms.DataGridViewImageColumn();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.chkXmitManualInput = new System.Windows.Forms.CheckBox();
            this.txtTransmitterValue = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.lblOutputSignal = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.lblGaugeRange = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblGaugeNo = new System.Windows.Forms.Label();
            this.gboxExecuteReference = new System.Windows.Forms.GroupBox();
            this.chkReferenceManualInput = new System.Windows.Forms.CheckBox();
            this.txtReferenceValue = new System.Windows.Forms.TextBox();
            this.txtReferencePressure = new System.Windows.Forms.TextBox();
            this.label8 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.lblReferenceSN = new System.Windows.Forms.Label();
            this.gboxSetValue = new System.Windows.Forms.GroupBox();
            this.txtSV = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider2)).BeginInit();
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
            this.gboxExecuteReference.SuspendLayout();
            this.gboxSetValue.SuspendLayout();
            this.SuspendLayout();
            // 
            // errorProvider1
            //
            this.errorProvider1.ContainerControl = this;
            //
            // errorProvider2
            //
            this.errorProvider2.ContainerControl = this;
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
            this.wizardControl1.Size = new System.Drawing.Size(813, 562);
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
            this.gboxEnvironment.Controls.Add(this.label11);
            this.gboxEnvironment.Controls.Add(this.label7);
            this.gboxEnvironment.Controls.Add(this.lblTemperatureUnit);
            this.gboxEnvironment.Controls.Add(this.label14);
            this.gboxEnvironment.Controls.Add(this.label13);
            this.gboxEnvironment.Location = new System.Drawing.Point(202, 352);
            this.gboxEnvironment.Name = "gboxEnvironment";
            this.gboxEnvironment.Size = new System.Drawing.Size(414, 136);
            this.gboxEnvironment.TabIndex = 5;
            this.gboxEnvironment.TabStop = false;
            this.gboxEnvironment.Text = "Environment";
            // 
            // nudAtmospheric
            // 
            this.nudAtmospheric.DecimalPlaces = 3;
            this.nudAtmospheric.Location = new System.Drawing.Point(172, 98);
            this.nudAtmospheric.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.nudAtmospheric.Name = "nudAtmospheric";
            this.nudAtmospheric.Size = new System.Drawing.Size(100, 21);
            this.nudAtmospheric.TabIndex = 106;
            // 
            // nudHumidity
            // 
            this.nudHumidity.DecimalPlaces = 1;
            this.nudHumidity.Location = new System.Drawing.Point(172, 66);
            this.nudHumidity.Name = "nudHumidity";
            this.nudHumidity.Size = new System.Drawing.Size(100, 21);
            this.nudHumidity.TabIndex = 106;
            // 
            // nudTemperature
            // 
            this.nudTemperature.DecimalPlaces = 2;
            this.nudTemperature.Location = new System.Drawing.Point(172, 34);
            this.nudTemperature.Maximum = new decimal(new int[] { 100000, 0, 0, 0 });
            this.nudTemperature.Minimum = new decimal(new int[] { 100000, 0, 0, -2147483648 });
            this.nudTemperature.Name = "nudTemperature";
            this.nudTemperature.Size = new System.Drawing.Size(100, 21);
            this.nudTemperature.TabIndex = 106;
            // 
            // lblAtmosphericPressureUnit
            // 
            this.lblAtmosphericPressureUnit.AutoSize = true;
            this.lblAtmosphericPressureUnit.Location = new System.Drawing.Point(279, 100);
            this.lblAtmosphericPressureUnit.Name = "lblAtmosphericPressureUnit";
            this.lblAtmosphericPressureUnit.Size = new System.Drawing.Size(23, 12);
            this.lblAtmosphericPressureUnit.TabIndex = 5;
            this.lblAtmosphericPressureUnit.Text = "kPa";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(31, 100);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(125, 12);
            this.label11.TabIndex = 3;
            this.label11.Text = "Atmospheric Pressure";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(278, 68);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(11, 12);
            this.label7.TabIndex = 2;
            this.label7.Text = "%";
            // 
            // lblTemperatureUnit
            // 
            this.lblTemperatureUnit.AutoSize = true;
            this.lblTemperatureUnit.Location = new System.Drawing.Point(278, 36);
            this.lblTemperatureUnit.Name = "lblTemperatureUnit";
            this.lblTemperatureUnit.Size = new System.Drawing.Size(23, 12);
            this.lblTemperatureUnit.TabIndex = 2;
            this.lblTemperatureUnit.Text = "°F";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(106, 68);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(53, 12);
            this.label14.TabIndex = 0;
            this.label14.Text = "Humidity";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(84, 36);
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
            this.gboxProfile.Location = new System.Drawing.Point(202, 224);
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
            this.txtProfile.TabIndex = 36;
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
            this.gboxAsFoundAction.Location = new System.Drawing.Point(202, 90);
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
            this.rbtnSkipAsFound.TabIndex = 0;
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
            this.StepDetectingReference.Subtitle = "\r\nEnsure the accuracy of the reference meets or exceeds the accuracy requireme" +
    "nts of the gauge under test.";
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
            this.btnReDetect.Location = new System.Drawing.Point(627, 80);
            this.btnReDetect.Name = "btnReDetect";
            this.btnReDetect.Size = new System.Drawing.Size(147, 46);
            this.btnReDetect.TabIndex = 6;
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
            this.lblDetectInfo2.Text = "Warning: Ensure the reference is on and calbes correctly connected then click \'Re" +
    "-Detect\' to detect reference.";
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
            this.StepCalibration.Controls.Add(this.btnBackPoint);
            this.StepCalibration.Controls.Add(this.btnNextPoint);
            this.StepCalibration.Controls.Add(this.btnNextCycle);
            this.StepCalibration.Controls.Add(this.lblCycleInfo);
            this.StepCalibration.Controls.Add(this.groupBox7);
            this.StepCalibration.Controls.Add(this.groupBox6);
            this.StepCalibration.Controls.Add(this.gboxExecuteReference);
            this.StepCalibration.Controls.Add(this.gboxSetValue);
            this.StepCalibration.Name = "StepCalibration";
            this.StepCalibration.Subtitle = "";
            this.StepCalibration.SubtitleFont = new System.Drawing.Font("Arial", 9F);
            this.StepCalibration.Title = "Execute Calibration";
            this.StepCalibration.TitleFont = new System.Drawing.Font("Arial", 11.25F, ((System.Drawing.FontStyle)((System.Drawing.FontStyle.Regular | System.Drawing.FontStyle.Bold))));
            // 
            // btnBackPoint
            // 
            this.btnBackPoint.BackColor = System.Drawing.Color.SteelBlue;
            this.btnBackPoint.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBackPoint.ForeColor = System.Drawing.Color.Black;
            this.btnBackPoint.GlowColor = System.Drawing.Color.RoyalBlue;
            this.btnBackPoint.Image = ((System.Drawing.Image)(resources.GetObject("btnBackPoint.Image")));
            this.btnBackPoint.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBackPoint.InnerBorderColor = System.Drawing.Color.Gray;
            this.btnBackPoint.Location = new System.Drawing.Point(198, 455);
            this.btnBackPoint.Name = "btnBackPoint";
            this.btnBackPoint.ShineColor = System.Drawing.Color.AliceBlue;
            this.btnBackPoint.Size = new System.Drawing.Size(126, 43);
            this.btnBackPoint.TabIndex = 8;
            this.btnBackPoint.Text = "Previous Point";
            this.btnBackPoint.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnBackPoint.Click += new System.EventHandler(this.btnBackPoint_Click);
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
            this.btnNextPoint.Location = new System.Drawing.Point(330, 455);
            this.btnNextPoint.Name = "btnNextPoint";
            this.btnNextPoint.ShineColor = System.Drawing.Color.AliceBlue;
            this.btnNextPoint.Size = new System.Drawing.Size(126, 43);
            this.btnNextPoint.TabIndex = 8;
            this.btnNextPoint.Text = "      Next Point";
            this.btnNextPoint.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnNextPoint.Click += new System.EventHandler(this.btnNextPoint_Click);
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
            this.btnNextCycle.Location = new System.Drawing.Point(675, 455);
            this.btnNextCycle.Name = "btnNextCycle";
            this.btnNextCycle.ShineColor = System.Drawing.Color.AliceBlue;
            this.btnNextCycle.Size = new System.Drawing.Size(126, 43);
            this.btnNextCycle.TabIndex = 8;
            this.btnNextCycle.Text = "      Next Cycle";
            this.btnNextCycle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnNextCycle.Click += new System.EventHandler(this.btnNextCycle_Click);
            // 
            // lblCycleInfo
            // 
            this.lblCycleInfo.AutoSize = true;
            this.lblCycleInfo.BackColor = System.Drawing.Color.Transparent;
            this.lblCycleInfo.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCycleInfo.Location = new System.Drawing.Point(692, 27);
            this.lblCycleInfo.Name = "lblCycleInfo";
            this.lblCycleInfo.Size = new System.Drawing.Size(105, 22);
            this.lblCycleInfo.TabIndex = 7;
            this.lblCycleInfo.Text = "Cycle  1 / 1";
            // 
            // groupBox7
            // 
            this.groupBox7.BackColor = System.Drawing.Color.Transparent;
            this.groupBox7.Controls.Add(this.dgvCalibrationData);
            this.groupBox7.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox7.Location = new System.Drawing.Point(198, 71);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(603, 378);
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
            this.colSV,
            this.colReferencePressure,
            this.colCalculated,
            this.colUUTValue,
            this.colTolerance,
            this.colDeviation,
            this.colError,
            this.colPassed});
            this.dgvCalibrationData.Location = new System.Drawing.Point(15, 30);
            this.dgvCalibrationData.Name = "dgvCalibrationData";
            this.dgvCalibrationData.ReadOnly = true;
            this.dgvCalibrationData.RowHeadersWidth = 25;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dgvCalibrationData.RowsDefaultCellStyle = dataGridViewCellStyle3;
            this.dgvCalibrationData.RowTemplate.Height = 18;
            this.dgvCalibrationData.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvCalibrationData.Size = new System.Drawing.Size(574, 329);
            this.dgvCalibrationData.TabIndex = 7;
            // 
            // colSV
            // 
            this.colSV.HeaderText = "SV <psi>";
            this.colSV.Name = "colSV";
            this.colSV.ReadOnly = true;
            this.colSV.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSV.Width = 60;
            // 
            // colReferencePressure
            // 
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.colReferencePressure.DefaultCellStyle = dataGridViewCellStyle2;
            this.colReferencePressure.HeaderText = "Reference <psi>";
            this.colReferencePressure.Name = "colReferencePressure";
            this.colReferencePressure.ReadOnly = true;
            this.colReferencePressure.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colReferencePressure.Width = 70;
            // 
            // colCalculated
            // 
            this.colCalculated.HeaderText = "Calculated <mA>";
            this.colCalculated.Name = "colCalculated";
            this.colCalculated.ReadOnly = true;
            this.colCalculated.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colCalculated.Width = 70;
            // 
            // colUUTValue
            // 
            this.colUUTValue.HeaderText = "Reference <mA>";
            this.colUUTValue.Name = "colUUTValue";
            this.colUUTValue.ReadOnly = true;
            this.colUUTValue.Width = 70;
            // 
            // colTolerance
            // 
            this.colTolerance.HeaderText = "Tolerance <mA>";
            this.colTolerance.Name = "colTolerance";
            this.colTolerance.ReadOnly = true;
            this.colTolerance.Width = 75;
            // 
            // colDeviation
            // 
            this.colDeviation.HeaderText = "Deviation <mA>";
            this.colDeviation.Name = "colDeviation";
            this.colDeviation.ReadOnly = true;
            this.colDeviation.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colDeviation.Width = 70;
            // 
            // colError
            // 
            this.colError.HeaderText = "Error <%>";
            this.colError.Name = "colError";
            this.colError.ReadOnly = true;
            this.colError.Width = 70;
            // 
            // colPassed
            // 
            this.colPassed.HeaderText = "P/F";
            this.colPassed.Name = "colPassed";
            this.colPassed.ReadOnly = true;
            this.colPassed.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colPassed.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            this.colPassed.Width = 35;
            // 
            // groupBox6
            // 
            this.groupBox6.BackColor = System.Drawing.Color.Transparent;
            this.groupBox6.Controls.Add(this.chkXmitManualInput);
            this.groupBox6.Controls.Add(this.txtTransmitterValue);
            this.groupBox6.Controls.Add(this.label3);
            this.groupBox6.Controls.Add(this.lblOutputSignal);
            this.groupBox6.Controls.Add(this.label9);
            this.groupBox6.Controls.Add(this.label6);
            this.groupBox6.Controls.Add(this.lblGaugeRange);
            this.groupBox6.Controls.Add(this.label5);
            this.groupBox6.Controls.Add(this.lblGaugeNo);
            this.groupBox6.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox6.Location = new System.Drawing.Point(11, 336);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(177, 170);
            this.groupBox6.TabIndex = 0;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Transmitter";
            // 
            // chkXmitManualInput
            // 
            this.chkXmitManualInput.AutoSize = true;
            this.chkXmitManualInput.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkXmitManualInput.Location = new System.Drawing.Point(15, 69);
            this.chkXmitManualInput.Name = "chkXmitManualInput";
            this.chkXmitManualInput.Size = new System.Drawing.Size(131, 19);
            this.chkXmitManualInput.TabIndex = 14;
            this.chkXmitManualInput.Text = "Manual input mode";
            this.chkXmitManualInput.UseVisualStyleBackColor = true;
            this.chkXmitManualInput.CheckedChanged += new System.EventHandler(this.chkXmitManualInput_CheckedChanged);
            // 
            // txtTransmitterValue
            // 
            this.txtTransmitterValue.BackColor = System.Drawing.Color.White;
            this.txtTransmitterValue.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtTransmitterValue.Enabled = false;
            this.txtTransmitterValue.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtTransmitterValue.Location = new System.Drawing.Point(41, 32);
            this.txtTransmitterValue.Name = "txtTransmitterValue";
            this.txtTransmitterValue.Size = new System.Drawing.Size(122, 28);
            this.txtTransmitterValue.TabIndex = 14;
            this.txtTransmitterValue.Text = "-----";
            this.txtTransmitterValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtTransmitterValue.Enter += new System.EventHandler(this.TextBox_Enter);
            this.txtTransmitterValue.Leave += new System.EventHandler(this.TextBox_Leave);
            // 
            // label3
            // 
            this.label3.BackColor = System.Drawing.Color.SteelBlue;
            this.label3.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label3.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.label3.Location = new System.Drawing.Point(15, 29);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(151, 34);
            this.label3.TabIndex = 15;
            this.label3.Text = "O";
            this.label3.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblOutputSignal
            // 
            this.lblOutputSignal.AutoSize = true;
            this.lblOutputSignal.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblOutputSignal.Location = new System.Drawing.Point(74, 141);
            this.lblOutputSignal.Name = "lblOutputSignal";
            this.lblOutputSignal.Size = new System.Drawing.Size(64, 15);
            this.lblOutputSignal.TabIndex = 9;
            this.lblOutputSignal.Text = "(4~20 mA)";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(24, 141);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(48, 15);
            this.label9.TabIndex = 9;
            this.label9.Text = "Output:";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(26, 119);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(46, 15);
            this.label6.TabIndex = 9;
            this.label6.Text = "Range:";
            // 
            // lblGaugeRange
            // 
            this.lblGaugeRange.AutoSize = true;
            this.lblGaugeRange.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGaugeRange.Location = new System.Drawing.Point(74, 119);
            this.lblGaugeRange.Name = "lblGaugeRange";
            this.lblGaugeRange.Size = new System.Drawing.Size(74, 15);
            this.lblGaugeRange.TabIndex = 9;
            this.lblGaugeRange.Text = "(0~700 kPa)";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(5, 97);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(67, 15);
            this.label5.TabIndex = 9;
            this.label5.Text = "Asset No. :";
            // 
            // lblGaugeNo
            // 
            this.lblGaugeNo.AutoSize = true;
            this.lblGaugeNo.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGaugeNo.Location = new System.Drawing.Point(74, 97);
            this.lblGaugeNo.Name = "lblGaugeNo";
            this.lblGaugeNo.Size = new System.Drawing.Size(70, 15);
            this.lblGaugeNo.TabIndex = 9;
            this.lblGaugeNo.Text = "061283000";
            // 
            // gboxExecuteReference
            // 
            this.gboxExecuteReference.BackColor = System.Drawing.Color.Transparent;
            this.gboxExecuteReference.Controls.Add(this.chkReferenceManualInput);
            this.gboxExecuteReference.Controls.Add(this.txtReferenceValue);
            this.gboxExecuteReference.Controls.Add(this.txtReferencePressure);
            this.gboxExecuteReference.Controls.Add(this.label8);
            this.gboxExecuteReference.Controls.Add(this.label2);
            this.gboxExecuteReference.Controls.Add(this.label4);
            this.gboxExecuteReference.Controls.Add(this.lblReferenceSN);
            this.gboxExecuteReference.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gboxExecuteReference.Location = new System.Drawing.Point(11, 163);
            this.gboxExecuteReference.Name = "gboxExecuteReference";
            this.gboxExecuteReference.Size = new System.Drawing.Size(177, 163);
            this.gboxExecuteReference.TabIndex = 0;
            this.gboxExecuteReference.TabStop = false;
            this.gboxExecuteReference.Text = "Reference";
            // 
            // chkReferenceManualInput
            // 
            this.chkReferenceManualInput.AutoSize = true;
            this.chkReferenceManualInput.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkReferenceManualInput.Location = new System.Drawing.Point(15, 114);
            this.chkReferenceManualInput.Name = "chkReferenceManualInput";
            this.chkReferenceManualInput.Size = new System.Drawing.Size(131, 19);
            this.chkReferenceManualInput.TabIndex = 14;
            this.chkReferenceManualInput.Text = "Manual input mode";
            this.chkReferenceManualInput.UseVisualStyleBackColor = true;
            this.chkReferenceManualInput.CheckedChanged += new System.EventHandler(this.chkReferenceManualInput_CheckedChanged);
            // 
            // txtReferenceValue
            // 
            this.txtReferenceValue.BackColor = System.Drawing.Color.White;
            this.txtReferenceValue.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtReferenceValue.Enabled = false;
            this.txtReferenceValue.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtReferenceValue.Location = new System.Drawing.Point(41, 77);
            this.txtReferenceValue.Name = "txtReferenceValue";
            this.txtReferenceValue.Size = new System.Drawing.Size(119, 28);
            this.txtReferenceValue.TabIndex = 14;
            this.txtReferenceValue.Text = "-----";
            this.txtReferenceValue.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // txtReferencePressure
            // 
            this.txtReferencePressure.BackColor = System.Drawing.Color.White;
            this.txtReferencePressure.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtReferencePressure.Enabled = false;
            this.txtReferencePressure.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtReferencePressure.Location = new System.Drawing.Point(41, 34);
            this.txtReferencePressure.Name = "txtReferencePressure";
            this.txtReferencePressure.Size = new System.Drawing.Size(119, 28);
            this.txtReferencePressure.TabIndex = 14;
            this.txtReferencePressure.Text = "-----";
            this.txtReferencePressure.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtReferencePressure.TextChanged += new System.EventHandler(this.txtReferencePressure_TextChanged);
            this.txtReferencePressure.Enter += new System.EventHandler(this.TextBox_Enter);
            this.txtReferencePressure.Leave += new System.EventHandler(this.TextBox_Leave);
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.SteelBlue;
            this.label8.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label8.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.label8.Location = new System.Drawing.Point(15, 74);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(148, 34);
            this.label8.TabIndex = 15;
            this.label8.Text = "O";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.BackColor = System.Drawing.Color.SteelBlue;
            this.label2.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label2.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.label2.Location = new System.Drawing.Point(15, 31);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(148, 34);
            this.label2.TabIndex = 15;
            this.label2.Text = "P";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(13, 137);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(29, 15);
            this.label4.TabIndex = 9;
            this.label4.Text = "S/N:";
            // 
            // lblReferenceSN
            // 
            this.lblReferenceSN.AutoSize = true;
            this.lblReferenceSN.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblReferenceSN.Location = new System.Drawing.Point(47, 137);
            this.lblReferenceSN.Name = "lblReferenceSN";
            this.lblReferenceSN.Size = new System.Drawing.Size(70, 15);
            this.lblReferenceSN.TabIndex = 9;
            this.lblReferenceSN.Text = "061283000";
            // 
            // gboxSetValue
            // 
            this.gboxSetValue.BackColor = System.Drawing.Color.Transparent;
            this.gboxSetValue.Controls.Add(this.txtSV);
            this.gboxSetValue.Controls.Add(this.label1);
            this.gboxSetValue.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.gboxSetValue.Location = new System.Drawing.Point(11, 70);
            this.gboxSetValue.Name = "gboxSetValue";
            this.gboxSetValue.Size = new System.Drawing.Size(177, 85);
            this.gboxSetValue.TabIndex = 0;
            this.gboxSetValue.TabStop = false;
            this.gboxSetValue.Text = "Target Value";
            // 
            // txtSV
            // 
            this.txtSV.BackColor = System.Drawing.Color.White;
            this.txtSV.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtSV.Enabled = false;
            this.txtSV.Font = new System.Drawing.Font("Arial", 18F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtSV.Location = new System.Drawing.Point(42, 34);
            this.txtSV.Name = "txtSV";
            this.txtSV.Size = new System.Drawing.Size(115, 28);
            this.txtSV.TabIndex = 14;
            this.txtSV.Text = "-----";
            this.txtSV.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label1
            // 
            this.label1.BackColor = System.Drawing.Color.SteelBlue;
            this.label1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label1.Font = new System.Drawing.Font("Arial", 15.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.label1.Location = new System.Drawing.Point(16, 31);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(144, 34);
            this.label1.TabIndex = 15;
            this.label1.Text = "P";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // frmTransmitterCalibrationWizard
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(813, 562);
            this.ControlBox = false;
            this.Controls.Add(this.wizardControl1);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmTransmitterCalibrationWizard";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Transmitter Calibration Wizard";
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider2)).EndInit();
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
            this.gboxExecuteReference.ResumeLayout(false);
            this.gboxExecuteReference.PerformLayout();
            this.gboxSetValue.ResumeLayout(false);
            this.gboxSetValue.PerformLayout();
            this.ResumeLayout(false);
        }
        #endregion

		private System.Windows.Forms.ErrorProvider errorProvider1;
		private System.Windows.Forms.ErrorProvider errorProvider2;
		private WizardBase.WizardControl wizardControl1;
		private WizardBase.IntermediateStep StepConfig;
		private System.Windows.Forms.GroupBox gboxEnvironment;
		private System.Windows.Forms.Label lblTemperatureUnit;
		private System.Windows.Forms.Label label14;
		private System.Windows.Forms.Label label13;
		private System.Windows.Forms.GroupBox gboxProfile;
        private TalneRo.Controls.SelvenoTextBox txtProfile;
        private System.Windows.Forms.Button btnBrowseProfile;
        private System.Windows.Forms.GroupBox gboxAsFoundAction;
		private WizardBase.IntermediateStep StepDetectingReference;
		private System.Windows.Forms.Label lblDetectInfo1;
		private System.Windows.Forms.ProgressBar progressBar1;
		private System.Windows.Forms.Label lblDetectInfo2;
		private TalneRo.Controls.GlassButton btnReDetect;
		private WizardBase.IntermediateStep StepCalibration;
		private System.Windows.Forms.GroupBox gboxSetValue;
		private System.Windows.Forms.TextBox txtSV;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.GroupBox gboxReferences;
		private System.Windows.Forms.DataGridView dgvReferences;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.CheckBox chkXmitManualInput;
		private System.Windows.Forms.TextBox txtTransmitterValue;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label lblOutputSignal;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label6;
		private System.Windows.Forms.Label lblGaugeRange;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.Label lblGaugeNo;
		private System.Windows.Forms.GroupBox gboxExecuteReference;
		private System.Windows.Forms.CheckBox chkReferenceManualInput;
		private System.Windows.Forms.TextBox txtReferenceValue;
		private System.Windows.Forms.TextBox txtReferencePressure;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label lblReferenceSN;
		private System.Windows.Forms.Label lblCycleInfo;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.DataGridView dgvCalibrationData;
        private System.Windows.Forms.DataGridViewImageColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
        private System.Windows.Forms.DataGridViewLinkColumn Column1;
        private TalneRo.Controls.GlassButton btnBackPoint;
        private TalneRo.Controls.GlassButton btnNextPoint;
        private TalneRo.Controls.GlassButton btnNextCycle;
        private System.Windows.Forms.Label lblAtmosphericPressureUnit;
        private System.Windows.Forms.RadioButton rbtnSkipAsFound;
        private System.Windows.Forms.RadioButton rbtnExecuteAsFound;
        private System.Windows.Forms.NumericUpDown nudAtmospheric;
        private System.Windows.Forms.NumericUpDown nudHumidity;
        private System.Windows.Forms.NumericUpDown nudTemperature;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSV;
        private System.Windows.Forms.DataGridViewTextBoxColumn colReferencePressure;
        private System.Windows.Forms.DataGridViewTextBoxColumn colCalculated;
        private System.Windows.Forms.DataGridViewTextBoxColumn colUUTValue;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTolerance;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDeviation;
        private System.Windows.Forms.DataGridViewTextBoxColumn colError;
        private System.Windows.Forms.DataGridViewImageColumn colPassed;

	}
}
