namespace TalneRo.InsideModule.CalibrationV2
{
    partial class frmSwitchCalibration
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmSwitchCalibration));
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            this.wizardControl1 = new WizardBase.WizardControl();
            this.intermediateStep2 = new WizardBase.IntermediateStep();
            this.label2 = new System.Windows.Forms.Label();
            this.btnBackCycle = new TalneRo.Controls.GlassButton();
            this.btnNextCycle = new TalneRo.Controls.GlassButton();
            this.btnNextPoint = new TalneRo.Controls.GlassButton();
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
            this.txtReference = new TalneRo.Controls.SelvenoTextBox(this.components);
            this.label4 = new System.Windows.Forms.Label();
            this.lblReferenceSN = new System.Windows.Forms.Label();
            this.chkManualInputValue = new System.Windows.Forms.CheckBox();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.txtSV = new TalneRo.Controls.SelvenoTextBox(this.components);
            this.lblPressureUnit = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.lblPointInfo = new System.Windows.Forms.Label();
            this.intermediateStep1 = new WizardBase.IntermediateStep();
            this.errorProvider1 = new System.Windows.Forms.ErrorProvider(this.components);
            this.errorProvider2 = new System.Windows.Forms.ErrorProvider(this.components);
            this.intermediateStep2.SuspendLayout();
            this.groupBox7.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dgvCalibrationData)).BeginInit();
            this.groupBox6.SuspendLayout();
            this.groupBox5.SuspendLayout();
            this.groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider2)).BeginInit();
            this.SuspendLayout();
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
            this.wizardControl1.Name = "wizardControl1";
            this.wizardControl1.NextButtonEnabled = true;
            this.wizardControl1.NextButtonVisible = true;
            this.wizardControl1.Size = new System.Drawing.Size(784, 564);
            this.wizardControl1.WizardSteps.Add(this.intermediateStep2);
            this.wizardControl1.CancelButtonClick += new System.EventHandler(this.wizardControl1_CancelButtonClick);
            this.wizardControl1.FinishButtonClick += new System.EventHandler(this.wizardControl1_FinishButtonClick);
            // 
            // intermediateStep2
            // 
            this.intermediateStep2.BindingImage = global::TalneRo.InsideModule.Properties.Resources.bgWindow;
            this.intermediateStep2.Controls.Add(this.label2);
            this.intermediateStep2.Controls.Add(this.btnBackCycle);
            this.intermediateStep2.Controls.Add(this.btnNextCycle);
            this.intermediateStep2.Controls.Add(this.btnNextPoint);
            this.intermediateStep2.Controls.Add(this.groupBox7);
            this.intermediateStep2.Controls.Add(this.groupBox6);
            this.intermediateStep2.Controls.Add(this.groupBox5);
            this.intermediateStep2.Controls.Add(this.groupBox3);
            this.intermediateStep2.Controls.Add(this.lblPointInfo);
            this.intermediateStep2.Name = "intermediateStep2";
            this.intermediateStep2.Subtitle = "";
            this.intermediateStep2.SubtitleFont = new System.Drawing.Font("Arial Narrow", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.intermediateStep2.Title = "Execute Calibration";
            this.intermediateStep2.TitleFont = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.Location = new System.Drawing.Point(216, 385);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(507, 60);
            this.label2.TabIndex = 20;
            this.label2.Text = resources.GetString("label2.Text");
            // 
            // btnBackCycle
            // 
            this.btnBackCycle.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btnBackCycle.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnBackCycle.ForeColor = System.Drawing.Color.Black;
            this.btnBackCycle.GlowColor = System.Drawing.Color.SteelBlue;
            this.btnBackCycle.Image = ((System.Drawing.Image)(resources.GetObject("btnBackCycle.Image")));
            this.btnBackCycle.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnBackCycle.InnerBorderColor = System.Drawing.Color.Gray;
            this.btnBackCycle.Location = new System.Drawing.Point(219, 464);
            this.btnBackCycle.Name = "btnBackCycle";
            this.btnBackCycle.ShineColor = System.Drawing.Color.AliceBlue;
            this.btnBackCycle.Size = new System.Drawing.Size(126, 43);
            this.btnBackCycle.TabIndex = 19;
            this.btnBackCycle.Text = "Previous Cycle";
            this.btnBackCycle.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnBackCycle.Click += new System.EventHandler(this.btnPreviousCycle_Click);
            // 
            // btnNextCycle
            // 
            this.btnNextCycle.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btnNextCycle.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNextCycle.ForeColor = System.Drawing.Color.Black;
            this.btnNextCycle.GlowColor = System.Drawing.Color.SteelBlue;
            this.btnNextCycle.Image = ((System.Drawing.Image)(resources.GetObject("btnNextCycle.Image")));
            this.btnNextCycle.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnNextCycle.InnerBorderColor = System.Drawing.Color.Gray;
            this.btnNextCycle.Location = new System.Drawing.Point(351, 464);
            this.btnNextCycle.Name = "btnNextCycle";
            this.btnNextCycle.ShineColor = System.Drawing.Color.AliceBlue;
            this.btnNextCycle.Size = new System.Drawing.Size(126, 43);
            this.btnNextCycle.TabIndex = 18;
            this.btnNextCycle.Text = "      Next Cycle";
            this.btnNextCycle.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnNextCycle.Click += new System.EventHandler(this.btnNextCycle_Click);
            // 
            // btnNextPoint
            // 
            this.btnNextPoint.BackColor = System.Drawing.Color.LightSteelBlue;
            this.btnNextPoint.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnNextPoint.ForeColor = System.Drawing.Color.Black;
            this.btnNextPoint.GlowColor = System.Drawing.Color.SteelBlue;
            this.btnNextPoint.Image = ((System.Drawing.Image)(resources.GetObject("btnNextPoint.Image")));
            this.btnNextPoint.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.btnNextPoint.InnerBorderColor = System.Drawing.Color.Gray;
            this.btnNextPoint.Location = new System.Drawing.Point(639, 464);
            this.btnNextPoint.Name = "btnNextPoint";
            this.btnNextPoint.ShineColor = System.Drawing.Color.AliceBlue;
            this.btnNextPoint.Size = new System.Drawing.Size(126, 43);
            this.btnNextPoint.TabIndex = 17;
            this.btnNextPoint.Text = "      Next Point";
            this.btnNextPoint.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnNextPoint.Click += new System.EventHandler(this.btnNextPoint_Click);
            // 
            // groupBox7
            // 
            this.groupBox7.BackColor = System.Drawing.Color.Transparent;
            this.groupBox7.Controls.Add(this.dgvCalibrationData);
            this.groupBox7.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox7.Location = new System.Drawing.Point(219, 76);
            this.groupBox7.Name = "groupBox7";
            this.groupBox7.Size = new System.Drawing.Size(547, 297);
            this.groupBox7.TabIndex = 16;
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
            this.groupBox6.Location = new System.Drawing.Point(18, 349);
            this.groupBox6.Name = "groupBox6";
            this.groupBox6.Size = new System.Drawing.Size(185, 152);
            this.groupBox6.TabIndex = 13;
            this.groupBox6.TabStop = false;
            this.groupBox6.Text = "Switch Status";
            // 
            // txtSwitch
            // 
            this.txtSwitch.Enabled = false;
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
            this.label6.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(12, 116);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(46, 15);
            this.label6.TabIndex = 9;
            this.label6.Text = "Range:";
            // 
            // lblSwitchRange
            // 
            this.lblSwitchRange.AutoSize = true;
            this.lblSwitchRange.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSwitchRange.Location = new System.Drawing.Point(82, 116);
            this.lblSwitchRange.Name = "lblSwitchRange";
            this.lblSwitchRange.Size = new System.Drawing.Size(74, 15);
            this.lblSwitchRange.TabIndex = 9;
            this.lblSwitchRange.Text = "(0~700 kPa)";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(12, 89);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(47, 15);
            this.label5.TabIndex = 9;
            this.label5.Text = "UUT ID:";
            // 
            // lblSwitchNo
            // 
            this.lblSwitchNo.AutoSize = true;
            this.lblSwitchNo.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblSwitchNo.Location = new System.Drawing.Point(82, 89);
            this.lblSwitchNo.Name = "lblSwitchNo";
            this.lblSwitchNo.Size = new System.Drawing.Size(70, 15);
            this.lblSwitchNo.TabIndex = 9;
            this.lblSwitchNo.Text = "061283000";
            // 
            // groupBox5
            // 
            this.groupBox5.BackColor = System.Drawing.Color.Transparent;
            this.groupBox5.Controls.Add(this.txtReference);
            this.groupBox5.Controls.Add(this.label4);
            this.groupBox5.Controls.Add(this.lblReferenceSN);
            this.groupBox5.Controls.Add(this.chkManualInputValue);
            this.groupBox5.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox5.Location = new System.Drawing.Point(18, 206);
            this.groupBox5.Name = "groupBox5";
            this.groupBox5.Size = new System.Drawing.Size(185, 129);
            this.groupBox5.TabIndex = 14;
            this.groupBox5.TabStop = false;
            this.groupBox5.Text = "Reference";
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
            this.label4.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(12, 91);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(29, 15);
            this.label4.TabIndex = 9;
            this.label4.Text = "S/N:";
            // 
            // lblReferenceSN
            // 
            this.lblReferenceSN.AutoSize = true;
            this.lblReferenceSN.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblReferenceSN.Location = new System.Drawing.Point(49, 91);
            this.lblReferenceSN.Name = "lblReferenceSN";
            this.lblReferenceSN.Size = new System.Drawing.Size(70, 15);
            this.lblReferenceSN.TabIndex = 9;
            this.lblReferenceSN.Text = "061283000";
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
            this.chkManualInputValue.Visible = false;
            this.chkManualInputValue.Click += new System.EventHandler(this.chkManualInputValue_CheckedChanged);
            // 
            // groupBox3
            // 
            this.groupBox3.BackColor = System.Drawing.Color.Transparent;
            this.groupBox3.Controls.Add(this.txtSV);
            this.groupBox3.Controls.Add(this.lblPressureUnit);
            this.groupBox3.Controls.Add(this.label1);
            this.groupBox3.Font = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox3.Location = new System.Drawing.Point(18, 76);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(185, 116);
            this.groupBox3.TabIndex = 15;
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
            // lblPointInfo
            // 
            this.lblPointInfo.AutoSize = true;
            this.lblPointInfo.BackColor = System.Drawing.Color.Transparent;
            this.lblPointInfo.Font = new System.Drawing.Font("Arial", 14.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblPointInfo.Location = new System.Drawing.Point(653, 27);
            this.lblPointInfo.Name = "lblPointInfo";
            this.lblPointInfo.Size = new System.Drawing.Size(100, 22);
            this.lblPointInfo.TabIndex = 8;
            this.lblPointInfo.Text = "Point  1 / 1";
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
            // errorProvider2
            // 
            this.errorProvider2.ContainerControl = this;
            // 
            // frmSwitchCalibration
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 15F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(245)))));
            this.ClientSize = new System.Drawing.Size(784, 564);
            this.ControlBox = false;
            this.Controls.Add(this.wizardControl1);
            this.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmSwitchCalibration";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Switch Calibration";
            this.Load += new System.EventHandler(this.frmSwitchCalibration_Load);
            this.intermediateStep2.ResumeLayout(false);
            this.intermediateStep2.PerformLayout();
            this.groupBox7.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dgvCalibrationData)).EndInit();
            this.groupBox6.ResumeLayout(false);
            this.groupBox6.PerformLayout();
            this.groupBox5.ResumeLayout(false);
            this.groupBox5.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider2)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private WizardBase.WizardControl wizardControl1;
        private WizardBase.IntermediateStep intermediateStep2;
        private WizardBase.IntermediateStep intermediateStep1;
        private System.Windows.Forms.Label lblPointInfo;
        private System.Windows.Forms.Label label2;
        private TalneRo.Controls.GlassButton btnBackCycle;
        private TalneRo.Controls.GlassButton btnNextCycle;
        private TalneRo.Controls.GlassButton btnNextPoint;
        private System.Windows.Forms.GroupBox groupBox7;
        private System.Windows.Forms.DataGridView dgvCalibrationData;
        private System.Windows.Forms.DataGridViewTextBoxColumn colTitle;
        private System.Windows.Forms.DataGridViewTextBoxColumn colFirstCycle;
        private System.Windows.Forms.DataGridViewTextBoxColumn colSecondCycle;
        private System.Windows.Forms.DataGridViewTextBoxColumn colThirdCycle;
        private System.Windows.Forms.GroupBox groupBox6;
        private TalneRo.Controls.SelvenoTextBox txtSwitch;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label lblSwitchRange;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label lblSwitchNo;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.CheckBox chkManualInputValue;
        private TalneRo.Controls.SelvenoTextBox txtReference;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label lblReferenceSN;
        private System.Windows.Forms.GroupBox groupBox3;
        private TalneRo.Controls.SelvenoTextBox txtSV;
        private System.Windows.Forms.Label lblPressureUnit;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ErrorProvider errorProvider1;
        private System.Windows.Forms.ErrorProvider errorProvider2;
    }
}
