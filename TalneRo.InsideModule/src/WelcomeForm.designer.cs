namespace TalneRo.InsideModule
{
    partial class WelcomeForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(WelcomeForm));
            this.toolStrip1 = new System.Windows.Forms.ToolStrip();
            this.tsbSettings = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbAddAssertWizard = new System.Windows.Forms.ToolStripButton();
            this.tsbCreateCal = new System.Windows.Forms.ToolStripButton();
            this.tsbCertificate = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbDocuments = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbExit = new System.Windows.Forms.ToolStripButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.mozWelcome = new TalneRo.Controls.MozPane();
            this.imageList3 = new System.Windows.Forms.ImageList(this.components);
            this.mozRecentAssets = new TalneRo.Controls.MozItem();
            this.mozRecentCalibration = new TalneRo.Controls.MozItem();
            this.mozCalibrationAlarm = new TalneRo.Controls.MozItem();
            this.panel2 = new System.Windows.Forms.Panel();
            this.lblDemoVerion = new System.Windows.Forms.Label();
            this.picLogo = new System.Windows.Forms.PictureBox();
            this.label1 = new System.Windows.Forms.Label();
            this.mozList = new TalneRo.Controls.MozPane();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.mozItem4 = new TalneRo.Controls.MozItem();
            this.mozItem5 = new TalneRo.Controls.MozItem();
            this.imageList2 = new System.Windows.Forms.ImageList(this.components);
            this.toolStrip1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.panel3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mozWelcome)).BeginInit();
            this.mozWelcome.SuspendLayout();
            this.panel2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mozList)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            resources.ApplyResources(this.toolStrip1, "toolStrip1");
            this.toolStrip1.ImageScalingSize = new System.Drawing.Size(32, 32);
            this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbSettings,
            this.toolStripSeparator2,
            this.tsbAddAssertWizard,
            this.tsbCreateCal,
            this.tsbCertificate,
            this.toolStripSeparator1,
            this.tsbDocuments,
            this.toolStripSeparator3,
            this.tsbExit});
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.ItemClicked += new System.Windows.Forms.ToolStripItemClickedEventHandler(this.ToolStrip_ItemClicked);
            // 
            // tsbSettings
            // 
            resources.ApplyResources(this.tsbSettings, "tsbSettings");
            this.tsbSettings.Image = global::TalneRo.InsideModule.Properties.Resources.Maintainance;
            this.tsbSettings.Name = "tsbSettings";
            // 
            // toolStripSeparator2
            // 
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // tsbAddAssertWizard
            // 
            resources.ApplyResources(this.tsbAddAssertWizard, "tsbAddAssertWizard");
            this.tsbAddAssertWizard.Image = global::TalneRo.InsideModule.Properties.Resources.NewCalibration;
            this.tsbAddAssertWizard.Name = "tsbAddAssertWizard";
            // 
            // tsbCreateCal
            // 
            resources.ApplyResources(this.tsbCreateCal, "tsbCreateCal");
            this.tsbCreateCal.Image = global::TalneRo.InsideModule.Properties.Resources.Calibration;
            this.tsbCreateCal.Name = "tsbCreateCal";
            // 
            // tsbCertificate
            // 
            resources.ApplyResources(this.tsbCertificate, "tsbCertificate");
            this.tsbCertificate.Image = global::TalneRo.InsideModule.Properties.Resources.cert32;
            this.tsbCertificate.Name = "tsbCertificate";
            // 
            // toolStripSeparator1
            // 
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // tsbDocuments
            // 
            resources.ApplyResources(this.tsbDocuments, "tsbDocuments");
            this.tsbDocuments.Image = global::TalneRo.InsideModule.Properties.Resources.folder;
            this.tsbDocuments.Name = "tsbDocuments";
            // 
            // toolStripSeparator3
            // 
            resources.ApplyResources(this.toolStripSeparator3, "toolStripSeparator3");
            this.toolStripSeparator3.Name = "toolStripSeparator3";
            // 
            // tsbExit
            // 
            resources.ApplyResources(this.tsbExit, "tsbExit");
            this.tsbExit.Image = global::TalneRo.InsideModule.Properties.Resources.cancel;
            this.tsbExit.Name = "tsbExit";
            // 
            // panel1
            // 
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.panel4);
            this.panel1.Controls.Add(this.panel3);
            this.panel1.Controls.Add(this.panel2);
            this.panel1.Controls.Add(this.mozList);
            this.panel1.Name = "panel1";
            // 
            // panel4
            // 
            resources.ApplyResources(this.panel4, "panel4");
            this.panel4.BackgroundImage = global::TalneRo.InsideModule.Properties.Resources.TalneRoBannerRight;
            this.panel4.Name = "panel4";
            // 
            // panel3
            // 
            resources.ApplyResources(this.panel3, "panel3");
            this.panel3.Controls.Add(this.mozWelcome);
            this.panel3.Name = "panel3";
            // 
            // mozWelcome
            // 
            resources.ApplyResources(this.mozWelcome, "mozWelcome");
            this.mozWelcome.BackColor = System.Drawing.Color.Transparent;
            this.mozWelcome.BorderStyle = System.Windows.Forms.ButtonBorderStyle.None;
            this.mozWelcome.ImageList = this.imageList3;
            this.mozWelcome.ItemBorderStyles.Focus = System.Windows.Forms.ButtonBorderStyle.None;
            this.mozWelcome.ItemBorderStyles.Selected = System.Windows.Forms.ButtonBorderStyle.None;
            this.mozWelcome.ItemColors.Background = System.Drawing.Color.AliceBlue;
            this.mozWelcome.Items.AddRange(new TalneRo.Controls.MozItem[] {
            this.mozRecentAssets,
            this.mozRecentCalibration,
            this.mozCalibrationAlarm});
            this.mozWelcome.Name = "mozWelcome";
            this.mozWelcome.Style = TalneRo.Controls.MozPaneStyle.Icon;
            this.mozWelcome.ItemSelected += new TalneRo.Controls.MozItemEventHandler(this.mozWelcome_ItemSelected);
            this.mozWelcome.ItemClick += new TalneRo.Controls.MozItemClickEventHandler(this.mozWelcome_ItemClick);
            // 
            // imageList3
            // 
            // Mono reads no ImageListStreamer resource: the list is loaded from an image strip instead.
            this.imageList3.Images.AddStrip((System.Drawing.Image)resources.GetObject("imageList3.ImageStrip"));
            this.imageList3.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList3.Images.SetKeyName(0, "Asset.png");
            this.imageList3.Images.SetKeyName(1, "Calibration.png");
            this.imageList3.Images.SetKeyName(2, "clock.png");
            // 
            // mozRecentAssets
            // 
            resources.ApplyResources(this.mozRecentAssets, "mozRecentAssets");
            this.mozRecentAssets.Images.Focus = -1;
            this.mozRecentAssets.Images.FocusImage = null;
            this.mozRecentAssets.Images.Normal = 0;
            this.mozRecentAssets.Images.NormalImage = ((System.Drawing.Image)(resources.GetObject("resource.NormalImage")));
            this.mozRecentAssets.Images.Selected = -1;
            this.mozRecentAssets.Images.SelectedImage = null;
            this.mozRecentAssets.Name = "mozRecentAssets";
            this.mozRecentAssets.TextAlign = TalneRo.Controls.MozTextAlign.BottomCenter;
            // 
            // mozRecentCalibration
            // 
            resources.ApplyResources(this.mozRecentCalibration, "mozRecentCalibration");
            this.mozRecentCalibration.Images.Focus = -1;
            this.mozRecentCalibration.Images.FocusImage = null;
            this.mozRecentCalibration.Images.Normal = 1;
            this.mozRecentCalibration.Images.NormalImage = ((System.Drawing.Image)(resources.GetObject("resource.NormalImage1")));
            this.mozRecentCalibration.Images.Selected = -1;
            this.mozRecentCalibration.Images.SelectedImage = null;
            this.mozRecentCalibration.Name = "mozRecentCalibration";
            this.mozRecentCalibration.TextAlign = TalneRo.Controls.MozTextAlign.BottomCenter;
            // 
            // mozCalibrationAlarm
            // 
            resources.ApplyResources(this.mozCalibrationAlarm, "mozCalibrationAlarm");
            this.mozCalibrationAlarm.Images.Focus = -1;
            this.mozCalibrationAlarm.Images.FocusImage = null;
            this.mozCalibrationAlarm.Images.Normal = 2;
            this.mozCalibrationAlarm.Images.NormalImage = ((System.Drawing.Image)(resources.GetObject("resource.NormalImage2")));
            this.mozCalibrationAlarm.Images.Selected = -1;
            this.mozCalibrationAlarm.Images.SelectedImage = null;
            this.mozCalibrationAlarm.Name = "mozCalibrationAlarm";
            this.mozCalibrationAlarm.TextAlign = TalneRo.Controls.MozTextAlign.BottomCenter;
            // 
            // panel2
            // 
            resources.ApplyResources(this.panel2, "panel2");
            this.panel2.BackgroundImage = global::TalneRo.InsideModule.Properties.Resources.TalneRoBannerRight;
            this.panel2.Controls.Add(this.lblDemoVerion);
            this.panel2.Controls.Add(this.picLogo);
            this.panel2.Controls.Add(this.label1);
            this.panel2.Name = "panel2";
            // 
            // lblDemoVerion
            // 
            resources.ApplyResources(this.lblDemoVerion, "lblDemoVerion");
            this.lblDemoVerion.Name = "lblDemoVerion";
            // 
            // picLogo
            // 
            resources.ApplyResources(this.picLogo, "picLogo");
            this.picLogo.Name = "picLogo";
            this.picLogo.TabStop = false;
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.SteelBlue;
            this.label1.Name = "label1";
            // 
            // mozList
            // 
            resources.ApplyResources(this.mozList, "mozList");
            this.mozList.BackColor = System.Drawing.Color.Transparent;
            this.mozList.BorderColor = System.Drawing.Color.LightSteelBlue;
            this.mozList.BorderStyle = System.Windows.Forms.ButtonBorderStyle.Dotted;
            this.mozList.ImageList = null;
            this.mozList.ItemBorderStyles.Focus = System.Windows.Forms.ButtonBorderStyle.None;
            this.mozList.ItemBorderStyles.Selected = System.Windows.Forms.ButtonBorderStyle.None;
            this.mozList.Name = "mozList";
            this.mozList.ItemDoubleClick += new TalneRo.Controls.MozItemClickEventHandler(this.mozList_ItemDoubleClick);
            // 
            // imageList1
            // 
            // Mono reads no ImageListStreamer resource: the list is loaded from an image strip instead.
            this.imageList1.Images.AddStrip((System.Drawing.Image)resources.GetObject("imageList1.ImageStrip"));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "ZZB.png");
            this.imageList1.Images.SetKeyName(1, "BSQ.png");
            this.imageList1.Images.SetKeyName(2, "YLK.png");
            // 
            // mozItem4
            // 
            resources.ApplyResources(this.mozItem4, "mozItem4");
            this.mozItem4.Images.Focus = -1;
            this.mozItem4.Images.FocusImage = null;
            this.mozItem4.Images.Normal = -1;
            this.mozItem4.Images.NormalImage = null;
            this.mozItem4.Images.Selected = -1;
            this.mozItem4.Images.SelectedImage = null;
            this.mozItem4.Name = "mozItem4";
            this.mozItem4.TextAlign = TalneRo.Controls.MozTextAlign.BottomCenter;
            // 
            // mozItem5
            // 
            resources.ApplyResources(this.mozItem5, "mozItem5");
            this.mozItem5.Images.Focus = -1;
            this.mozItem5.Images.FocusImage = null;
            this.mozItem5.Images.Normal = 1;
            this.mozItem5.Images.NormalImage = ((System.Drawing.Image)(resources.GetObject("resource.NormalImage3")));
            this.mozItem5.Images.Selected = -1;
            this.mozItem5.Images.SelectedImage = null;
            this.mozItem5.Name = "mozItem5";
            this.mozItem5.TextAlign = TalneRo.Controls.MozTextAlign.BottomCenter;
            // 
            // imageList2
            // 
            // Mono reads no ImageListStreamer resource: the list is loaded from an image strip instead.
            this.imageList2.Images.AddStrip((System.Drawing.Image)resources.GetObject("imageList2.ImageStrip"));
            this.imageList2.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList2.Images.SetKeyName(0, "clock.png");
            // 
            // WelcomeForm
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.White;
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.toolStrip1);
            this.DoubleBuffered = true;
            this.Name = "WelcomeForm";
            this.Activated += new System.EventHandler(this.WelcomeForm_Activated);
            this.Load += new System.EventHandler(this.WelcomeForm_Load);
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.mozWelcome)).EndInit();
            this.mozWelcome.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picLogo)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mozList)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.ToolStripButton tsbAddAssertWizard;
        private System.Windows.Forms.ToolStripButton tsbCreateCal;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton tsbExit;
        private System.Windows.Forms.ToolStripButton tsbCertificate;
        private System.Windows.Forms.ToolStripButton tsbSettings;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ImageList imageList1;
        private TalneRo.Controls.MozPane mozList;
        private TalneRo.Controls.MozPane mozWelcome;
        private TalneRo.Controls.MozItem mozRecentAssets;
        private TalneRo.Controls.MozItem mozRecentCalibration;
        private TalneRo.Controls.MozItem mozItem4;
        private TalneRo.Controls.MozItem mozItem5;
        private TalneRo.Controls.MozItem mozCalibrationAlarm;
        private System.Windows.Forms.ImageList imageList2;        
        private System.Windows.Forms.ToolStripButton tsbDocuments;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.PictureBox picLogo;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.ImageList imageList3;
        private System.Windows.Forms.Label lblDemoVerion;
    }
}
