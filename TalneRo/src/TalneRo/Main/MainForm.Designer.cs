namespace TalneRo.Main {
	partial class MainForm {
		private System.ComponentModel.IContainer components = null;

		protected override void Dispose(bool disposing) {
			if (disposing && (components != null)) {
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
			this.splitter1 = new TalneRo.ExPanel.Splitter();
			this.nevigatorPanel = new TalneRo.ExPanel.Panel();
			this.navigatorXPanderList = new TalneRo.ExPanel.XPanderPanelList();
			this.sdiToolStripMerger1 = new TalneRo.Base.SdiToolStripMerger();
			this.toolStrip1 = new System.Windows.Forms.ToolStrip();
			this.tsbStartPage = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.statusStrip1 = new System.Windows.Forms.StatusStrip();
			this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
			this.tsslUserName = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabel3 = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabel2 = new System.Windows.Forms.ToolStripStatusLabel();
			this.toolStripStatusLabel4 = new System.Windows.Forms.ToolStripStatusLabel();
			this.tsslVersion = new System.Windows.Forms.ToolStripStatusLabel();
			this.menuStrip1 = new System.Windows.Forms.MenuStrip();
			this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.usersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.changeUserToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
			this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem11 = new System.Windows.Forms.ToolStripSeparator();
			this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.assertToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.calibrationToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.findToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.certificateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem9 = new System.Windows.Forms.ToolStripSeparator();
			this.scheduleToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.referencesToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.managementToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
			this.scheduleToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem5 = new System.Windows.Forms.ToolStripMenuItem();
			this.modelsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.processToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.manufacturersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.customersToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.locationsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.tsmiWindows = new System.Windows.Forms.ToolStripMenuItem();
			this.welcomePageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem7 = new System.Windows.Forms.ToolStripSeparator();
			this.toolsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.pressureUnitConverterToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.calculatorToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.engineeringUnitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.telveria681ToolKitsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.driverToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem12 = new System.Windows.Forms.ToolStripSeparator();
			this.talneRoDocumentsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem6 = new System.Windows.Forms.ToolStripMenuItem();
			this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.updateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.languageToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripMenuItem10 = new System.Windows.Forms.ToolStripSeparator();
			this.aboutTalneRoToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
			this.nevigatorPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.sdiToolStripMerger1)).BeginInit();
			this.toolStrip1.SuspendLayout();
			this.statusStrip1.SuspendLayout();
			this.menuStrip1.SuspendLayout();
			this.SuspendLayout();
			// 
			// splitter1
			// 
			resources.ApplyResources(this.splitter1, "splitter1");
			this.splitter1.Name = "splitter1";
			this.splitter1.TabStop = false;
			// 
			// nevigatorPanel
			// 
			resources.ApplyResources(this.nevigatorPanel, "nevigatorPanel");
			this.nevigatorPanel.BackColor = System.Drawing.Color.Transparent;
			this.nevigatorPanel.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.nevigatorPanel.CaptionFont = new System.Drawing.Font("Arial", 10.5F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.nevigatorPanel.CaptionForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.nevigatorPanel.CloseIconForeColor = System.Drawing.SystemColors.ActiveCaptionText;
			this.nevigatorPanel.CollapsedCaptionForeColor = System.Drawing.SystemColors.ControlText;
			this.nevigatorPanel.ColorCaptionGradientBegin = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
			this.nevigatorPanel.ColorCaptionGradientEnd = System.Drawing.SystemColors.ButtonShadow;
			this.nevigatorPanel.ColorCaptionGradientMiddle = System.Drawing.Color.FromArgb(((int)(((byte)(242)))), ((int)(((byte)(242)))), ((int)(((byte)(242)))));
			this.nevigatorPanel.ColorContentPanelGradientBegin = System.Drawing.Color.Empty;
			this.nevigatorPanel.ColorContentPanelGradientEnd = System.Drawing.Color.Empty;
			this.nevigatorPanel.Controls.Add(this.navigatorXPanderList);
			this.nevigatorPanel.ForeColor = System.Drawing.SystemColors.ControlText;
			this.nevigatorPanel.Image = null;
			this.nevigatorPanel.InnerBorderColor = System.Drawing.Color.White;
			this.nevigatorPanel.Name = "nevigatorPanel";
			this.nevigatorPanel.PanelStyle = TalneRo.ExPanel.PanelStyle.Android;
			this.nevigatorPanel.ShowExpandIcon = true;
			// 
			// navigatorXPanderList
			// 
			resources.ApplyResources(this.navigatorXPanderList, "navigatorXPanderList");
			this.navigatorXPanderList.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(218)))), ((int)(((byte)(241)))));
			this.navigatorXPanderList.CaptionStyle = TalneRo.ExPanel.CaptionStyle.Normal;
			this.navigatorXPanderList.GradientBackground = System.Drawing.Color.Empty;
			this.navigatorXPanderList.Name = "navigatorXPanderList";
			this.navigatorXPanderList.PanelStyle = TalneRo.ExPanel.PanelStyle.Android;
			// 
			// sdiToolStripMerger1
			// 
			this.sdiToolStripMerger1.HostingForm = this;
			this.sdiToolStripMerger1.MainToolStrip = this.toolStrip1;
			// 
			// toolStrip1
			// 
			resources.ApplyResources(this.toolStrip1, "toolStrip1");
			this.toolStrip1.BackgroundImage = global::TalneRo.Properties.Resources.BackGround_new;
			this.toolStrip1.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.toolStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
			this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbStartPage,
            this.toolStripSeparator1});
			this.toolStrip1.Name = "toolStrip1";
			this.toolStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.toolStrip1_ItemClicked);
			// 
			// tsbStartPage
			// 
			resources.ApplyResources(this.tsbStartPage, "tsbStartPage");
			this.tsbStartPage.Image = global::TalneRo.Properties.Resources.home;
			this.tsbStartPage.Name = "tsbStartPage";
			// 
			// toolStripSeparator1
			// 
			resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			// 
			// statusStrip1
			// 
			resources.ApplyResources(this.statusStrip1, "statusStrip1");
			this.statusStrip1.BackColor = System.Drawing.Color.Transparent;
			this.statusStrip1.BackgroundImage = global::TalneRo.Properties.Resources.BackGround_new;
			this.statusStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1,
            this.tsslUserName,
            this.toolStripStatusLabel3,
            this.toolStripStatusLabel2,
            this.toolStripStatusLabel4,
            this.tsslVersion});
			this.statusStrip1.Name = "statusStrip1";
			// 
			// toolStripStatusLabel1
			// 
			resources.ApplyResources(this.toolStripStatusLabel1, "toolStripStatusLabel1");
			this.toolStripStatusLabel1.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
			this.toolStripStatusLabel1.BorderStyle = System.Windows.Forms.Border3DStyle.Adjust;
			this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
			// 
			// tsslUserName
			// 
			resources.ApplyResources(this.tsslUserName, "tsslUserName");
			this.tsslUserName.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
			this.tsslUserName.BorderStyle = System.Windows.Forms.Border3DStyle.Adjust;
			this.tsslUserName.Name = "tsslUserName";
			// 
			// toolStripStatusLabel3
			// 
			resources.ApplyResources(this.toolStripStatusLabel3, "toolStripStatusLabel3");
			this.toolStripStatusLabel3.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
			this.toolStripStatusLabel3.BorderStyle = System.Windows.Forms.Border3DStyle.Adjust;
			this.toolStripStatusLabel3.Name = "toolStripStatusLabel3";
			this.toolStripStatusLabel3.Spring = true;
			// 
			// toolStripStatusLabel2
			// 
			resources.ApplyResources(this.toolStripStatusLabel2, "toolStripStatusLabel2");
			this.toolStripStatusLabel2.Name = "toolStripStatusLabel2";
			// 
			// toolStripStatusLabel4
			// 
			resources.ApplyResources(this.toolStripStatusLabel4, "toolStripStatusLabel4");
			this.toolStripStatusLabel4.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
			this.toolStripStatusLabel4.BorderStyle = System.Windows.Forms.Border3DStyle.Adjust;
			this.toolStripStatusLabel4.Name = "toolStripStatusLabel4";
			// 
			// tsslVersion
			// 
			resources.ApplyResources(this.tsslVersion, "tsslVersion");
			this.tsslVersion.BorderSides = System.Windows.Forms.ToolStripStatusLabelBorderSides.All;
			this.tsslVersion.BorderStyle = System.Windows.Forms.Border3DStyle.Adjust;
			this.tsslVersion.Name = "tsslVersion";
			// 
			// menuStrip1
			// 
			resources.ApplyResources(this.menuStrip1, "menuStrip1");
			this.menuStrip1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(223)))), ((int)(((byte)(233)))), ((int)(((byte)(245)))));
			this.menuStrip1.BackgroundImage = global::TalneRo.Properties.Resources.BackGround_new;
			this.menuStrip1.ImageScalingSize = new System.Drawing.Size(24, 24);
			this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItem1,
            this.assertToolStripMenuItem,
            this.referencesToolStripMenuItem1,
            this.toolStripMenuItem5,
            this.tsmiWindows,
            this.toolsToolStripMenuItem,
            this.toolStripMenuItem6});
			this.menuStrip1.Name = "menuStrip1";
			// 
			// toolStripMenuItem1
			// 
			resources.ApplyResources(this.toolStripMenuItem1, "toolStripMenuItem1");
			this.toolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.usersToolStripMenuItem,
            this.changeUserToolStripMenuItem,
            this.toolStripMenuItem2,
            this.settingsToolStripMenuItem,
            this.toolStripMenuItem11,
            this.exitToolStripMenuItem});
			this.toolStripMenuItem1.Name = "toolStripMenuItem1";
			// 
			// usersToolStripMenuItem
			// 
			resources.ApplyResources(this.usersToolStripMenuItem, "usersToolStripMenuItem");
			this.usersToolStripMenuItem.Image = global::TalneRo.Properties.Resources.users;
			this.usersToolStripMenuItem.Name = "usersToolStripMenuItem";
			this.usersToolStripMenuItem.Tag = "UserManagement";
			this.usersToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
			// 
			// changeUserToolStripMenuItem
			// 
			resources.ApplyResources(this.changeUserToolStripMenuItem, "changeUserToolStripMenuItem");
			this.changeUserToolStripMenuItem.Image = global::TalneRo.Properties.Resources.adim;
			this.changeUserToolStripMenuItem.Name = "changeUserToolStripMenuItem";
			this.changeUserToolStripMenuItem.Click += new System.EventHandler(this.changeUserToolStripMenuItem_Click);
			// 
			// toolStripMenuItem2
			// 
			resources.ApplyResources(this.toolStripMenuItem2, "toolStripMenuItem2");
			this.toolStripMenuItem2.Name = "toolStripMenuItem2";
			// 
			// settingsToolStripMenuItem
			// 
			resources.ApplyResources(this.settingsToolStripMenuItem, "settingsToolStripMenuItem");
			this.settingsToolStripMenuItem.Image = global::TalneRo.Properties.Resources.applications;
			this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
			this.settingsToolStripMenuItem.Click += new System.EventHandler(this.settingsToolStripMenuItem_Click);
			// 
			// toolStripMenuItem11
			// 
			resources.ApplyResources(this.toolStripMenuItem11, "toolStripMenuItem11");
			this.toolStripMenuItem11.Name = "toolStripMenuItem11";
			// 
			// exitToolStripMenuItem
			// 
			resources.ApplyResources(this.exitToolStripMenuItem, "exitToolStripMenuItem");
			this.exitToolStripMenuItem.Image = global::TalneRo.Properties.Resources.cancel;
			this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
			this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
			// 
			// assertToolStripMenuItem
			// 
			resources.ApplyResources(this.assertToolStripMenuItem, "assertToolStripMenuItem");
			this.assertToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.calibrationToolStripMenuItem,
            this.findToolStripMenuItem,
            this.certificateToolStripMenuItem,
            this.toolStripMenuItem9,
            this.scheduleToolStripMenuItem});
			this.assertToolStripMenuItem.Name = "assertToolStripMenuItem";
			// 
			// calibrationToolStripMenuItem
			// 
			resources.ApplyResources(this.calibrationToolStripMenuItem, "calibrationToolStripMenuItem");
			this.calibrationToolStripMenuItem.Image = global::TalneRo.Properties.Resources.Calibration;
			this.calibrationToolStripMenuItem.Name = "calibrationToolStripMenuItem";
			this.calibrationToolStripMenuItem.Tag = "CalibrationWizard";
			this.calibrationToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
			// 
			// findToolStripMenuItem
			// 
			resources.ApplyResources(this.findToolStripMenuItem, "findToolStripMenuItem");
			this.findToolStripMenuItem.Image = global::TalneRo.Properties.Resources.Asset;
			this.findToolStripMenuItem.Name = "findToolStripMenuItem";
			this.findToolStripMenuItem.Tag = "AssetManage";
			this.findToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
			// 
			// certificateToolStripMenuItem
			// 
			resources.ApplyResources(this.certificateToolStripMenuItem, "certificateToolStripMenuItem");
			this.certificateToolStripMenuItem.Image = global::TalneRo.Properties.Resources.cert48;
			this.certificateToolStripMenuItem.Name = "certificateToolStripMenuItem";
			this.certificateToolStripMenuItem.Tag = "SearchCert";
			this.certificateToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
			// 
			// toolStripMenuItem9
			// 
			resources.ApplyResources(this.toolStripMenuItem9, "toolStripMenuItem9");
			this.toolStripMenuItem9.Name = "toolStripMenuItem9";
			// 
			// scheduleToolStripMenuItem
			// 
			resources.ApplyResources(this.scheduleToolStripMenuItem, "scheduleToolStripMenuItem");
			this.scheduleToolStripMenuItem.Image = global::TalneRo.Properties.Resources.clock;
			this.scheduleToolStripMenuItem.Name = "scheduleToolStripMenuItem";
			this.scheduleToolStripMenuItem.Tag = "CalibrationSchedule";
			this.scheduleToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
			// 
			// referencesToolStripMenuItem1
			// 
			resources.ApplyResources(this.referencesToolStripMenuItem1, "referencesToolStripMenuItem1");
			this.referencesToolStripMenuItem1.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.managementToolStripMenuItem,
            this.toolStripMenuItem3,
            this.scheduleToolStripMenuItem1});
			this.referencesToolStripMenuItem1.Name = "referencesToolStripMenuItem1";
			// 
			// managementToolStripMenuItem
			// 
			resources.ApplyResources(this.managementToolStripMenuItem, "managementToolStripMenuItem");
			this.managementToolStripMenuItem.Image = global::TalneRo.Properties.Resources.Reference;
			this.managementToolStripMenuItem.Name = "managementToolStripMenuItem";
			this.managementToolStripMenuItem.Tag = "MtReferences";
			this.managementToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
			// 
			// toolStripMenuItem3
			// 
			resources.ApplyResources(this.toolStripMenuItem3, "toolStripMenuItem3");
			this.toolStripMenuItem3.Name = "toolStripMenuItem3";
			// 
			// scheduleToolStripMenuItem1
			// 
			resources.ApplyResources(this.scheduleToolStripMenuItem1, "scheduleToolStripMenuItem1");
			this.scheduleToolStripMenuItem1.Image = global::TalneRo.Properties.Resources.clock;
			this.scheduleToolStripMenuItem1.Name = "scheduleToolStripMenuItem1";
			this.scheduleToolStripMenuItem1.Tag = "ReferencesSchedule";
			this.scheduleToolStripMenuItem1.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
			// 
			// toolStripMenuItem5
			// 
			resources.ApplyResources(this.toolStripMenuItem5, "toolStripMenuItem5");
			this.toolStripMenuItem5.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.modelsToolStripMenuItem,
            this.processToolStripMenuItem,
            this.manufacturersToolStripMenuItem,
            this.customersToolStripMenuItem,
            this.locationsToolStripMenuItem});
			this.toolStripMenuItem5.Name = "toolStripMenuItem5";
			// 
			// modelsToolStripMenuItem
			// 
			resources.ApplyResources(this.modelsToolStripMenuItem, "modelsToolStripMenuItem");
			this.modelsToolStripMenuItem.Image = global::TalneRo.Properties.Resources.applications;
			this.modelsToolStripMenuItem.Name = "modelsToolStripMenuItem";
			this.modelsToolStripMenuItem.Tag = "MtModel";
			this.modelsToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
			// 
			// processToolStripMenuItem
			// 
			resources.ApplyResources(this.processToolStripMenuItem, "processToolStripMenuItem");
			this.processToolStripMenuItem.Image = global::TalneRo.Properties.Resources.Profile;
			this.processToolStripMenuItem.Name = "processToolStripMenuItem";
			this.processToolStripMenuItem.Tag = "MtProfiles";
			this.processToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
			// 
			// manufacturersToolStripMenuItem
			// 
			resources.ApplyResources(this.manufacturersToolStripMenuItem, "manufacturersToolStripMenuItem");
			this.manufacturersToolStripMenuItem.Image = global::TalneRo.Properties.Resources.File_Server__Connected_;
			this.manufacturersToolStripMenuItem.Name = "manufacturersToolStripMenuItem";
			this.manufacturersToolStripMenuItem.Tag = "MtManufacturers";
			this.manufacturersToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
			// 
			// customersToolStripMenuItem
			// 
			resources.ApplyResources(this.customersToolStripMenuItem, "customersToolStripMenuItem");
			this.customersToolStripMenuItem.Image = global::TalneRo.Properties.Resources.Customer;
			this.customersToolStripMenuItem.Name = "customersToolStripMenuItem";
			this.customersToolStripMenuItem.Tag = "MtCustomers";
			this.customersToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
			// 
			// locationsToolStripMenuItem
			// 
			resources.ApplyResources(this.locationsToolStripMenuItem, "locationsToolStripMenuItem");
			this.locationsToolStripMenuItem.Image = global::TalneRo.Properties.Resources.location;
			this.locationsToolStripMenuItem.Name = "locationsToolStripMenuItem";
			this.locationsToolStripMenuItem.Tag = "MtLocations";
			this.locationsToolStripMenuItem.Click += new System.EventHandler(this.ToolStripMenuItem_Click);
			// 
			// tsmiWindows
			// 
			resources.ApplyResources(this.tsmiWindows, "tsmiWindows");
			this.tsmiWindows.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.welcomePageToolStripMenuItem,
            this.toolStripMenuItem7});
			this.tsmiWindows.Name = "tsmiWindows";
			this.tsmiWindows.DropDownOpening += new System.EventHandler(this.tsmiWindows_DropDownOpening);
			// 
			// welcomePageToolStripMenuItem
			// 
			resources.ApplyResources(this.welcomePageToolStripMenuItem, "welcomePageToolStripMenuItem");
			this.welcomePageToolStripMenuItem.Image = global::TalneRo.Properties.Resources.home;
			this.welcomePageToolStripMenuItem.Name = "welcomePageToolStripMenuItem";
			this.welcomePageToolStripMenuItem.Click += new System.EventHandler(this.welcomePageToolStripMenuItem_Click);
			// 
			// toolStripMenuItem7
			// 
			resources.ApplyResources(this.toolStripMenuItem7, "toolStripMenuItem7");
			this.toolStripMenuItem7.Name = "toolStripMenuItem7";
			// 
			// toolsToolStripMenuItem
			// 
			resources.ApplyResources(this.toolsToolStripMenuItem, "toolsToolStripMenuItem");
			this.toolsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pressureUnitConverterToolStripMenuItem,
            this.calculatorToolStripMenuItem,
            this.engineeringUnitToolStripMenuItem,
            this.telveria681ToolKitsToolStripMenuItem,
            this.driverToolStripMenuItem,
            this.toolStripMenuItem12,
            this.talneRoDocumentsToolStripMenuItem});
			this.toolsToolStripMenuItem.Name = "toolsToolStripMenuItem";
			// 
			// pressureUnitConverterToolStripMenuItem
			// 
			resources.ApplyResources(this.pressureUnitConverterToolStripMenuItem, "pressureUnitConverterToolStripMenuItem");
			this.pressureUnitConverterToolStripMenuItem.Image = global::TalneRo.Properties.Resources.applications;
			this.pressureUnitConverterToolStripMenuItem.Name = "pressureUnitConverterToolStripMenuItem";
			this.pressureUnitConverterToolStripMenuItem.Click += new System.EventHandler(this.pressureUnitConverterToolStripMenuItem_Click);
			// 
			// calculatorToolStripMenuItem
			// 
			resources.ApplyResources(this.calculatorToolStripMenuItem, "calculatorToolStripMenuItem");
			this.calculatorToolStripMenuItem.Image = global::TalneRo.Properties.Resources.calculator;
			this.calculatorToolStripMenuItem.Name = "calculatorToolStripMenuItem";
			this.calculatorToolStripMenuItem.Tag = "";
			this.calculatorToolStripMenuItem.Click += new System.EventHandler(this.calculatorToolStripMenuItem_Click);
			// 
			// engineeringUnitToolStripMenuItem
			// 
			resources.ApplyResources(this.engineeringUnitToolStripMenuItem, "engineeringUnitToolStripMenuItem");
			this.engineeringUnitToolStripMenuItem.Image = global::TalneRo.Properties.Resources.unit32;
			this.engineeringUnitToolStripMenuItem.Name = "engineeringUnitToolStripMenuItem";
			this.engineeringUnitToolStripMenuItem.Click += new System.EventHandler(this.engineeringUnitToolStripMenuItem_Click);
			// 
			// telveria681ToolKitsToolStripMenuItem
			// 
			resources.ApplyResources(this.telveria681ToolKitsToolStripMenuItem, "telveria681ToolKitsToolStripMenuItem");
			this.telveria681ToolKitsToolStripMenuItem.Image = global::TalneRo.Properties.Resources.configure;
			this.telveria681ToolKitsToolStripMenuItem.Name = "telveria681ToolKitsToolStripMenuItem";
			this.telveria681ToolKitsToolStripMenuItem.Click += new System.EventHandler(this.telveria681ToolKitsToolStripMenuItem_Click);
			// 
			// driverToolStripMenuItem
			// 
			resources.ApplyResources(this.driverToolStripMenuItem, "driverToolStripMenuItem");
			this.driverToolStripMenuItem.Image = global::TalneRo.Properties.Resources.Updater;
			this.driverToolStripMenuItem.Name = "driverToolStripMenuItem";
			this.driverToolStripMenuItem.Click += new System.EventHandler(this.driverToolStripMenuItem_Click);
			// 
			// toolStripMenuItem12
			// 
			resources.ApplyResources(this.toolStripMenuItem12, "toolStripMenuItem12");
			this.toolStripMenuItem12.Name = "toolStripMenuItem12";
			// 
			// talneRoDocumentsToolStripMenuItem
			// 
			resources.ApplyResources(this.talneRoDocumentsToolStripMenuItem, "talneRoDocumentsToolStripMenuItem");
			this.talneRoDocumentsToolStripMenuItem.Image = global::TalneRo.Properties.Resources.folder;
			this.talneRoDocumentsToolStripMenuItem.Name = "talneRoDocumentsToolStripMenuItem";
			this.talneRoDocumentsToolStripMenuItem.Click += new System.EventHandler(this.talneRoDocumentsToolStripMenuItem_Click);
			// 
			// toolStripMenuItem6
			// 
			resources.ApplyResources(this.toolStripMenuItem6, "toolStripMenuItem6");
			this.toolStripMenuItem6.BackColor = System.Drawing.Color.Transparent;
			this.toolStripMenuItem6.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.helpToolStripMenuItem,
            this.updateToolStripMenuItem,
            this.languageToolStripMenuItem,
            this.toolStripMenuItem10,
            this.aboutTalneRoToolStripMenuItem});
			this.toolStripMenuItem6.Name = "toolStripMenuItem6";
			// 
			// helpToolStripMenuItem
			// 
			resources.ApplyResources(this.helpToolStripMenuItem, "helpToolStripMenuItem");
			this.helpToolStripMenuItem.BackColor = System.Drawing.SystemColors.Control;
			this.helpToolStripMenuItem.Image = global::TalneRo.Properties.Resources.Help;
			this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
			this.helpToolStripMenuItem.Click += new System.EventHandler(this.helpToolStripMenuItem_Click);
			// 
			// updateToolStripMenuItem
			// 
			resources.ApplyResources(this.updateToolStripMenuItem, "updateToolStripMenuItem");
			this.updateToolStripMenuItem.Image = global::TalneRo.Properties.Resources.Updater;
			this.updateToolStripMenuItem.Name = "updateToolStripMenuItem";
			this.updateToolStripMenuItem.Click += new System.EventHandler(this.updateToolStripMenuItem_Click);
			// 
			// languageToolStripMenuItem
			// 
			resources.ApplyResources(this.languageToolStripMenuItem, "languageToolStripMenuItem");
			this.languageToolStripMenuItem.Image = global::TalneRo.Properties.Resources.lang;
			this.languageToolStripMenuItem.Name = "languageToolStripMenuItem";
			this.languageToolStripMenuItem.Click += new System.EventHandler(this.languageToolStripMenuItem_Click);
			// 
			// toolStripMenuItem10
			// 
			resources.ApplyResources(this.toolStripMenuItem10, "toolStripMenuItem10");
			this.toolStripMenuItem10.BackColor = System.Drawing.SystemColors.Control;
			this.toolStripMenuItem10.Name = "toolStripMenuItem10";
			// 
			// aboutTalneRoToolStripMenuItem
			// 
			resources.ApplyResources(this.aboutTalneRoToolStripMenuItem, "aboutTalneRoToolStripMenuItem");
			this.aboutTalneRoToolStripMenuItem.BackColor = System.Drawing.SystemColors.Control;
			this.aboutTalneRoToolStripMenuItem.Image = global::TalneRo.Properties.Resources.About;
			this.aboutTalneRoToolStripMenuItem.Name = "aboutTalneRoToolStripMenuItem";
			this.aboutTalneRoToolStripMenuItem.Click += new System.EventHandler(this.aboutTalneRoToolStripMenuItem_Click);
			// 
			// MainForm
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(201)))), ((int)(((byte)(218)))), ((int)(((byte)(241)))));
			this.Controls.Add(this.splitter1);
			this.Controls.Add(this.nevigatorPanel);
			this.Controls.Add(this.toolStrip1);
			this.Controls.Add(this.statusStrip1);
			this.Controls.Add(this.menuStrip1);
			this.IsMdiContainer = true;
			this.MainMenuStrip = this.menuStrip1;
			this.Name = "MainForm";
			this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
			this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainForm_FormClosing);
			this.nevigatorPanel.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.sdiToolStripMerger1)).EndInit();
			this.toolStrip1.ResumeLayout(false);
			this.toolStrip1.PerformLayout();
			this.statusStrip1.ResumeLayout(false);
			this.statusStrip1.PerformLayout();
			this.menuStrip1.ResumeLayout(false);
			this.menuStrip1.PerformLayout();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		private System.Windows.Forms.MenuStrip menuStrip1;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem usersToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
		private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem assertToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem findToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem scheduleToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem5;
		private System.Windows.Forms.ToolStripMenuItem modelsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem processToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem manufacturersToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem customersToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem locationsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem tsmiWindows;
		private System.Windows.Forms.ToolStripMenuItem welcomePageToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem6;
		private System.Windows.Forms.ToolStripMenuItem aboutTalneRoToolStripMenuItem;
		private System.Windows.Forms.StatusStrip statusStrip1;
		private System.Windows.Forms.ToolStrip toolStrip1;
		private TalneRo.ExPanel.Panel nevigatorPanel;
		private TalneRo.ExPanel.Splitter splitter1;
		private TalneRo.ExPanel.XPanderPanelList navigatorXPanderList;
		private System.Windows.Forms.ToolStripButton tsbStartPage;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private TalneRo.Base.SdiToolStripMerger sdiToolStripMerger1;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem7;
		private System.Windows.Forms.ToolStripMenuItem calibrationToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem9;
		private System.Windows.Forms.ToolStripMenuItem referencesToolStripMenuItem1;
		private System.Windows.Forms.ToolStripMenuItem managementToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem3;
		private System.Windows.Forms.ToolStripMenuItem scheduleToolStripMenuItem1;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
		private System.Windows.Forms.ToolStripStatusLabel tsslUserName;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel3;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel4;
		private System.Windows.Forms.ToolStripStatusLabel tsslVersion;
		private System.Windows.Forms.ToolStripMenuItem changeUserToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem11;
		private System.Windows.Forms.ToolStripMenuItem toolsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem pressureUnitConverterToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem calculatorToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem12;
		private System.Windows.Forms.ToolStripMenuItem talneRoDocumentsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
		private System.Windows.Forms.ToolStripSeparator toolStripMenuItem10;
		private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel2;
		private System.Windows.Forms.ToolStripMenuItem certificateToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem engineeringUnitToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem telveria681ToolKitsToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem updateToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem languageToolStripMenuItem;
		private System.Windows.Forms.ToolStripMenuItem driverToolStripMenuItem;
	}
}
