namespace TalneRo.InsideModule.CalibrationV2
{
    partial class frmGaugeCalibration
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmGaugeCalibration));
            System.Windows.Forms.DataGridViewCellStyle rowsCellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.errorProvider2 = new System.Windows.Forms.ErrorProvider(this.components);
            this.wizardControl1 = new WizardBase.WizardControl();
            this.intermediateStep1 = new WizardBase.IntermediateStep();
            this.btnNextCycle = new TalneRo.Controls.GlassButton();
            this.lblCycleInfo = new System.Windows.Forms.Label();
            this.btnBackPoint = new TalneRo.Controls.GlassButton();
            this.btnNextPoint = new TalneRo.Controls.GlassButton();
            this.groupBox7 = new System.Windows.Forms.GroupBox();
            this.dgvCalibrationData = new System.Windows.Forms.DataGridView();
            this.colSV = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colReference = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colGauge = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colTolerance = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDeviation = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colError = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colPassed = new System.Windows.Forms.DataGridViewImageColumn();
            this.groupBox6 = new System.Windows.Forms.GroupBox();
            this.txtGauge = new TalneRo.Controls.SelvenoTextBox(this.components);
            this.label6 = new System.Windows.Forms.Label();
            this.lblGaugeRange = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.lblGaugeNo = new System.Windows.Forms.Label();
            this.groupBox5 = new System.Windows.Forms.GroupBox();
            this.chkManualInputValue = new System.Windows.Forms.CheckBox();
            this.txtReference = new TalneRo.Controls.SelvenoTextBox(this.components);
            this.lblSNLabel = new System.Windows.Forms.Label();
            this.lblReferenceSN = new System.Windows.Forms.Label();
            this.lnkSetReference = new System.Windows.Forms.LinkLabel();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.txtSV = new TalneRo.Controls.SelvenoTextBox(this.components);
            this.lblPressureUnit = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.startStep1 = new WizardBase.StartStep();
            this.finishStep1 = new WizardBase.FinishStep();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider2)).BeginInit();
            this.intermediateStep1.SuspendLayout();
            this.groupBox7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCalibrationData)).BeginInit();
            this.groupBox6.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.SuspendLayout();
            // 
            // errorProvider1
            // 
            this.errorProvider1.ContainerControl = this;
            // 
            // errorProvider2
            // 
            this.errorProvider2.ContainerControl = this;
            // 
            // wizardControl1
            // 
            this.wizardControl1.BackButtonEnabled = false;
            this.wizardControl1.BackButtonVisible = false;
            this.wizardControl1.CancelButtonEnabled = true;
            this.wizardControl1.CancelButtonVisible = true;
            this.wizardControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wizardControl1.HelpButtonEnabled = true;
            this.wizardControl1.HelpButtonVisible = false;
            this.wizardControl1.Location = new System.Drawing.Point(0, 0);
            this.wizardControl1.Margin = new System.Windows.Forms.Padding(2);
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.NextButtonEnabled = true;
            this.wizardControl1.NextButtonVisible = true;
            this.wizardControl1.Size = new System.Drawing.Size(784, 564);
            this.wizardControl1.WizardSteps.Add(this.intermediateStep1);
            this.wizardControl1.CancelButtonClick += new System.EventHandler(this.wizardControl1_CancelButtonClick);
            this.wizardControl1.FinishButtonClick += new System.EventHandler(this.wizardControl1_FinishButtonClick);
            // 
            // intermediateStep1
            // 
            this.intermediateStep1.BindingImage = global::TalneRo.InsideModule.Properties.Resources.bgWindow;
            this.intermediateStep1.Controls.Add(this.btnNextCycle);
            this.intermediateStep1.Controls.Add(this.lblCycleInfo);
            this.intermediateStep1.Controls.Add(this.btnBackPoint);
            this.intermediateStep1.Controls.Add(this.btnNextPoint);
            this.intermediateStep1.Controls.Add(this.groupBox7);
            this.intermediateStep1.Controls.Add(this.groupBox6);
            this.intermediateStep1.Controls.Add(this.groupBox5);
            this.intermediateStep1.Controls.Add(this.groupBox3);
            this.intermediateStep1.Name = "intermediateStep1";
            this.intermediateStep1.Subtitle = "";
            this.intermediateStep1.SubtitleFont = new System.Drawing.Font("Arial", 15F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.intermediateStep1.Title = "Execute Calibration";
            this.intermediateStep1.TitleFont = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // 
            // btnNextCycle
            // 
            this.btnNextCycle.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btnNextCycle.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNextCycle.ForeColor = System.Drawing.Color.Black;
            this.btnNextCycle.GlowColor = System.Drawing.Color.SteelBlue;
            this.btnNextCycle.Image = global::TalneRo.InsideModule.Properties.Resources.go2;
            this.btnNextCycle.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnNextCycle.InnerBorderColor = System.Drawing.Color.Gray;
            this.btnNextCycle.Location = new System.Drawing.Point(640, 463);
            this.btnNextCycle.Name = "btnNextCycle";
            this.btnNextCycle.ShineColor = System.Drawing.Color.AliceBlue;
            this.btnNextCycle.Size = new System.Drawing.Size(126, 43);
            this.btnNextCycle.TabIndex = 24;
            this.btnNextCycle.Text = "    Next Cycle";
            this.btnNextCycle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnNextCycle.Click += new System.EventHandler(this.btnNextCycle_Click);
            // 
            // lblCycleInfo
            // 
            this.lblCycleInfo.AutoSize = true;
            this.lblCycleInfo.BackColor = System.Drawing.Color.Transparent;
            this.lblCycleInfo.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblCycleInfo.Location = new System.Drawing.Point(667, 26);
            this.lblCycleInfo.Name = "lblCycleInfo";
            this.lblCycleInfo.Size = new System.Drawing.Size(105, 22);
            this.lblCycleInfo.TabIndex = 19;
            this.lblCycleInfo.Text = "Cycle  1 / 1";
            // 
            // btnBackPoint
            // 
            this.btnBackPoint.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btnBackPoint.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBackPoint.ForeColor = System.Drawing.Color.Black;
            this.btnBackPoint.GlowColor = System.Drawing.Color.SteelBlue;
            this.btnBackPoint.Image = ((System.Drawing.Image)(resources.GetObject("btnBackPoint.Image")));
            this.btnBackPoint.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBackPoint.InnerBorderColor = System.Drawing.Color.Gray;
            this.btnBackPoint.Location = new System.Drawing.Point(219, 463);
            this.btnBackPoint.Name = "btnBackPoint";
            this.btnBackPoint.ShineColor = System.Drawing.Color.AliceBlue;
            this.btnBackPoint.Size = new System.Drawing.Size(135, 43);
            this.btnBackPoint.TabIndex = 18;
            this.btnBackPoint.Text = "Previous Point";
            this.btnBackPoint.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnBackPoint.Click += new System.EventHandler(this.btnBackPoint_Click);
            // 
            // btnNextPoint
            // 
            this.btnNextPoint.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btnNextPoint.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNextPoint.ForeColor = System.Drawing.Color.Black;
            this.btnNextPoint.GlowColor = System.Drawing.Color.SteelBlue;
            this.btnNextPoint.Image = ((System.Drawing.Image)(resources.GetObject("btnNextPoint.Image")));
            this.btnNextPoint.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnNextPoint.InnerBorderColor = System.Drawing.Color.Gray;
            this.btnNextPoint.Location = new System.Drawing.Point(363, 463);
            this.btnNextPoint.Name = "btnNextPoint";
            this.btnNextPoint.ShineColor = System.Drawing.Color.AliceBlue;
            this.btnNextPoint.Size = new System.Drawing.Size(135, 43);
            this.btnNextPoint.TabIndex = 17;
            this.btnNextPoint.Text = "     Next Point";
            this.btnNextPoint.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnNextPoint.Click += new System.EventHandler(this.btnNextPoint_Click);
            // 
            // groupBox7
            // 
            this.groupBox7.BackColor = System.Drawing.Color.Transparent;
            this.groupBox7.Controls.Add(this.dgvCalibrationData);
            this.groupBox7.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox7.Location = new System.Drawing.Point(219, 75);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(547, 378);
            this.groupBox7.TabIndex = 15;
            this.groupBox7.TabStop = false;
            this.groupBox7.Text = "Calibration Data";
            // 
            // dgvCalibrationData
            // 
            this.dgvCalibrationData.AllowUserToAddRows = false;
            this.dgvCalibrationData.AllowUserToDeleteRows = false;
            this.dgvCalibrationData.AllowUserToResizeColumns = false;
            this.dgvCalibrationData.AllowUserToResizeRows = false;
            this.dgvCalibrationData.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvCalibrationData.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colSV,
            this.colReference,
            this.colGauge,
            this.colTolerance,
            this.colDeviation,
            this.colError,
            this.colPassed});
            this.dgvCalibrationData.Location = new System.Drawing.Point(14, 30);
            this.dgvCalibrationData.Name = "dgvCalibrationData";
            this.dgvCalibrationData.ReadOnly = true;
            this.dgvCalibrationData.RowHeadersWidth = 25;
            rowsCellStyle.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.dgvCalibrationData.RowsDefaultCellStyle = rowsCellStyle;
            this.dgvCalibrationData.RowTemplate.Height = 18;
            this.dgvCalibrationData.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dgvCalibrationData.Size = new System.Drawing.Size(517, 329);
            this.dgvCalibrationData.TabIndex = 7;
            // 
            // colSV
            // 
            this.colSV.HeaderText = "Set Point";
            this.colSV.Name = "colSV";
            this.colSV.ReadOnly = true;
            this.colSV.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colSV.Width = 70;
            // 
            // colReference
            // 
            this.colReference.HeaderText = "Reference";
            this.colReference.Name = "colReference";
            this.colReference.ReadOnly = true;
            this.colReference.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colReference.Width = 70;
            // 
            // colGauge
            // 
            this.colGauge.HeaderText = "Gauge";
            this.colGauge.Name = "colGauge";
            this.colGauge.ReadOnly = true;
            this.colGauge.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colGauge.Width = 70;
            // 
            // colTolerance
            // 
            this.colTolerance.HeaderText = "Tolerance";
            this.colTolerance.Name = "colTolerance";
            this.colTolerance.ReadOnly = true;
            this.colTolerance.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colTolerance.Width = 75;
            // 
            // colDeviation
            // 
            this.colDeviation.HeaderText = "Deviation";
            this.colDeviation.Name = "colDeviation";
            this.colDeviation.ReadOnly = true;
            this.colDeviation.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colDeviation.Width = 60;
            // 
            // colError
            // 
            this.colError.HeaderText = "%Error";
            this.colError.Name = "colError";
            this.colError.ReadOnly = true;
            this.colError.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.colError.Width = 60;
            // 
            // colPassed
            // 
            this.colPassed.HeaderText = "P/F";
            this.colPassed.Name = "colPassed";
            this.colPassed.ReadOnly = true;
            this.colPassed.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.colPassed.Width = 55;
            // 
            // groupBox6
            // 
            this.groupBox6.BackColor = System.Drawing.Color.Transparent;
            this.groupBox6.Controls.Add(this.txtGauge);
            this.groupBox6.Controls.Add(this.label6);
            this.groupBox6.Controls.Add(this.lblGaugeRange);
            this.groupBox6.Controls.Add(this.label5);
            this.groupBox6.Controls.Add(this.lblGaugeNo);
            this.groupBox6.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox6.Location = new System.Drawing.Point(18, 363);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(185, 137);
            this.groupBox6.TabIndex = 12;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Gauge";
            // 
            // txtGauge
            // 
            this.txtGauge.EnterSendTabKey = false;
            this.txtGauge.Font = new System.Drawing.Font("Arial", 21F);
            this.txtGauge.ForeColor_DisEnabled = System.Drawing.Color.Black;
            this.txtGauge.Location = new System.Drawing.Point(13, 28);
            this.txtGauge.Name = "txtGauge";
            this.txtGauge.Size = new System.Drawing.Size(159, 40);
            this.txtGauge.TabIndex = 12;
            this.txtGauge.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(16, 106);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(46, 15);
            this.label6.TabIndex = 9;
            this.label6.Text = "Range:";
            this.label6.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblGaugeRange
            // 
            this.lblGaugeRange.AutoSize = true;
            this.lblGaugeRange.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGaugeRange.Location = new System.Drawing.Point(84, 106);
            this.lblGaugeRange.Name = "lblGaugeRange";
            this.lblGaugeRange.Size = new System.Drawing.Size(74, 15);
            this.lblGaugeRange.TabIndex = 9;
            this.lblGaugeRange.Text = "(0~700 kPa)";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(16, 82);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(47, 15);
            this.label5.TabIndex = 9;
            this.label5.Text = "UUT ID:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblGaugeNo
            // 
            this.lblGaugeNo.AutoSize = true;
            this.lblGaugeNo.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblGaugeNo.Location = new System.Drawing.Point(84, 82);
            this.lblGaugeNo.Name = "lblGaugeNo";
            this.lblGaugeNo.Size = new System.Drawing.Size(70, 15);
            this.lblGaugeNo.TabIndex = 9;
            this.lblGaugeNo.Text = "061283000";
            // 
            // groupBox5
            // 
            this.groupBox5.BackColor = System.Drawing.Color.Transparent;
            this.groupBox5.Controls.Add(this.chkManualInputValue);
            this.groupBox5.Controls.Add(this.txtReference);
            this.groupBox5.Controls.Add(this.lblSNLabel);
            this.groupBox5.Controls.Add(this.lblReferenceSN);
            this.groupBox5.Controls.Add(this.lnkSetReference);
            this.groupBox5.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox5.Location = new System.Drawing.Point(18, 202);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(185, 149);
            this.groupBox5.TabIndex = 13;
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
            // lblSNLabel
            // 
            this.lblSNLabel.AutoSize = true;
            this.lblSNLabel.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSNLabel.Location = new System.Drawing.Point(10, 117);
            this.lblSNLabel.Name = "lblSNLabel";
            this.lblSNLabel.Size = new System.Drawing.Size(29, 15);
            this.lblSNLabel.TabIndex = 9;
            this.lblSNLabel.Text = "S/N:";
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
            // lnkSetReference
            // 
            this.lnkSetReference.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lnkSetReference.LinkColor = System.Drawing.Color.Blue;
            this.lnkSetReference.Location = new System.Drawing.Point(19, 102);
            this.lnkSetReference.Name = "lnkSetReference";
            this.lnkSetReference.Size = new System.Drawing.Size(143, 16);
            this.lnkSetReference.TabIndex = 15;
            this.lnkSetReference.TabStop = true;
            this.lnkSetReference.Text = "Reference Properties";
            this.lnkSetReference.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.lnkSetReference.Visible = false;
            this.lnkSetReference.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.lnkSetReference_LinkClicked);
            // 
            // groupBox3
            // 
            this.groupBox3.BackColor = System.Drawing.Color.Transparent;
            this.groupBox3.Controls.Add(this.txtSV);
            this.groupBox3.Controls.Add(this.lblPressureUnit);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox3.Location = new System.Drawing.Point(18, 75);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(185, 116);
            this.groupBox3.TabIndex = 14;
            this.groupBox3.TabStop = false;
            this.groupBox3.Text = "Set Point";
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
            this.lblPressureUnit.Location = new System.Drawing.Point(52, 79);
            this.lblPressureUnit.Name = "lblPressureUnit";
            this.lblPressureUnit.Size = new System.Drawing.Size(118, 27);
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
            // startStep1
            // 
            this.startStep1.BindingImage = ((System.Drawing.Image)(resources.GetObject("startStep1.BindingImage")));
            this.startStep1.Icon = ((System.Drawing.Image)(resources.GetObject("startStep1.Icon")));
            this.startStep1.Name = "startStep1";
            this.startStep1.SubtitleFont = new System.Drawing.Font("Microsoft Sans Serif", 8.25F);
            this.startStep1.Title = "Welcome to the DemoWizard.";
            this.startStep1.TitleFont = new System.Drawing.Font("Verdana", 12F, System.Drawing.FontStyle.Bold);
            // 
            // finishStep1
            // 
            this.finishStep1.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("finishStep1.BackgroundImage")));
            this.finishStep1.Name = "finishStep1";
            // 
            // frmGaugeCalibration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(245)))));
            this.ClientSize = new System.Drawing.Size(784, 564);
            this.ControlBox = false;
            this.Controls.Add(this.wizardControl1);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Margin = new System.Windows.Forms.Padding(2);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmGaugeCalibration";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Gauge Calibration";
            this.Load += new System.EventHandler(this.frmGaugeCalibration_Load);
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider2)).EndInit();
            this.intermediateStep1.ResumeLayout(false);
            this.intermediateStep1.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCalibrationData)).EndInit();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private WizardBase.WizardControl wizardControl1;
        private WizardBase.StartStep startStep1;
        private WizardBase.FinishStep finishStep1;
        private WizardBase.IntermediateStep intermediateStep1;
        private TalneRo.Controls.GlassButton btnBackPoint;
        private TalneRo.Controls.GlassButton btnNextPoint;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.DataGridView dgvCalibrationData;
        private System.Windows.Forms.GroupBox groupBox6;
        private TalneRo.Controls.SelvenoTextBox txtGauge;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lblGaugeRange;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblGaugeNo;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.CheckBox chkManualInputValue;
        private TalneRo.Controls.SelvenoTextBox txtReference;
        private System.Windows.Forms.Label lblSNLabel;
        private System.Windows.Forms.Label lblReferenceSN;
        private System.Windows.Forms.GroupBox groupBox3;
        private TalneRo.Controls.SelvenoTextBox txtSV;
        private System.Windows.Forms.Label lblPressureUnit;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label lblCycleInfo;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.ErrorProvider errorProvider2;
        private TalneRo.Controls.GlassButton btnNextCycle;
        private System.Windows.Forms.LinkLabel lnkSetReference;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSV;
        private System.Windows.Forms.DataGridViewTextBoxColumn colReference;
        private System.Windows.Forms.DataGridViewTextBoxColumn colGauge;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTolerance;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDeviation;
        private System.Windows.Forms.DataGridViewTextBoxColumn colError;
        private System.Windows.Forms.DataGridViewImageColumn colPassed;
    }
}
