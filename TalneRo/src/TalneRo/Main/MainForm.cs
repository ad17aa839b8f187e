/*
 * Runs the application's main MDI window. A left navigator of collapsible panels is built from the
 * module manager's module kinds, and each item in it is tagged with a ModuleInfo. Navigator
 * clicks, menu items (whose Tag strings from InitializeComponent are module IDs), tool strip
 * clicks and module messages all end in NavigateTo or LoadModule. These reuse an open child whose
 * Tag has the same ModuleID or create one, then hide the other children except the welcome form.
 * The calibration entry instead runs a chain of modal dialogs. Static date and time formats come
 * from system settings, and the Reboot flag changes how closing behaves.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;

using TalneRo.IModule;
using TalneRo.ExPanel;
using TalneRo.Controls;
using TalneRo.Base;
using TalneRo.Base.Module;
using TalneRo.BizModel;
using TalneRo.Module.Base.Message;
using TalneRo.Culture;
using TalneRo.InsideModule;
using TalneRo.DataAccess;
using TalneRo.DataAccess.Biz;
using TalneRo.InsideModule.CalibrationV2;
using TalneRo.InsideModule.Maintainance;
using TalneRo.Machine.Base;
using TalneRo.InsideModule.Report;

namespace TalneRo.Main {
	public partial class MainForm : Form {
		
		/// <summary>
		/// Raised after a successful re-login with the new user name and password; what happens
		/// next is up to the subscriber.
		/// </summary>
		public event RebootSystemDelegate OnReboot;
		/// <summary>
		/// When true, MainForm_FormClosing skips the exit prompt and only kills the helper
		/// processes.
		/// </summary>
		private bool mReboot;
		public bool Reboot {
			get { return mReboot; }
			set { mReboot = value; }
		}

		public string AssemblyVersion {
			get {
				Version ver = Assembly.GetExecutingAssembly().GetName().Version;
				return string.Format("{0}.{1}.{2}", ver.Major, ver.Minor, ver.Build);
			}
		}

    /// <summary>
    /// Public field and property share one static store, so other forms can read the format without
    /// a MainForm reference; it stays empty until Initialize finds a non-empty "Date" setting.
    /// </summary>
    public static string _ShortDateFormat = "";
    public static string ShortDateFormat
    {
        get
        {
            return MainForm._ShortDateFormat;
        }
        set
        {
            MainForm._ShortDateFormat = value;
        }
    }

    /// <summary>
    /// Same pattern as the date format, filled from the "Time" system setting.
    /// </summary>
    public static string _LangTimeFormat = "";
    public static string LangTimeFormat
    {
        get
        {
            return MainForm._LangTimeFormat;
        }
        set
        {
            MainForm._LangTimeFormat = value;
        }
    }

    /// <summary>
    /// Static storage with a plain getter and setter; it is null until a caller assigns it through
    /// the setter.
    /// </summary>
    private static string[] sSystemShortDateFormats;
    public static string[] SystemShortDateFormats
    {
        get { return MainForm.sSystemShortDateFormats; }
        set { sSystemShortDateFormats = value; }
    }

    private static string[] sSystemLongTimeFormats;
    public static string[] SystemLongTimeFormats
    {
        get { return MainForm.sSystemLongTimeFormats; }
        set { sSystemLongTimeFormats = value; }
    }

		/// <summary>
		/// InitializeComponent must run first, because Initialize reads and changes the menu items
		/// and the navigator list created there.
		/// </summary>
		public MainForm() {
			InitializeComponent();
			Initialize();
		}
		
		private void Initialize() {
			Text = SoftwareService.ProductTitle;
			languageToolStripMenuItem.Visible = LanguageSelect.SoftwareLangService.IsMultiLangsSupport;

      // Only a non-empty setting replaces the static value; an empty one keeps whatever was
      // already stored (initially an empty string).
      if (SystemSetDAO.Instance["Date"] != "")
        _ShortDateFormat = SystemSetDAO.Instance["Date"];

      if (SystemSetDAO.Instance["Time"] != "")
        _LangTimeFormat = SystemSetDAO.Instance["Time"];

      // Incoming module messages reopen a module, and status messages highlight the matching
      // navigator item; both are registered on the shared notification instance.
      ModuleMessageNotification.Instance.OnReceivedMsg += new OnReceivedMsg(Instance_OnReceivedMsg);
      ModuleMessageNotification.Instance.OnUpdateModuleStatus += new OnReceivedMsg(Instance_OnUpdateModuleStatus);

      #region 模块初始化
      // The navigator must exist before ShowWelcomeForm, because that method clears item selection
      // in the navigator panels.
      InitNavigator();                                              
      ShowWelcomeForm();
      SetUIStatus();
      #endregion
		}

		/// <summary>
		/// 加载左侧导航模块树
		/// </summary>
		public bool InitNavigator() {
      // If the module list cannot be loaded, the method returns false and leaves the existing
      // panels untouched; otherwise it rebuilds every panel and expands the first.
      if (!ModuleManager.Instance.GetModuleList())
        return false;

      // Clearing is needed because AddModuleKind skips a kind whose panel name already exists, so
      // a second call without clearing would keep the old panels and items.
      navigatorXPanderList.XPanderPanels.Clear();
      foreach (ModuleKind moduleKind in ModuleManager.Instance.ModuleKinds)
      {
        AddModuleKind(moduleKind);
      }

      // Guards the case of no module kinds, where there is no first panel to expand.
      if (navigatorXPanderList.XPanderPanels.Count > 0)
        navigatorXPanderList.Expand(navigatorXPanderList.XPanderPanels[0]);
      return true;
		}

		private void SetUIStatus() {
      // In demo deployment the displayed login name becomes the localized "Demo" text, and the
      // user-related menu entries are hidden.
      if (SoftwareService.DeployVersion == DeployVersionEnum.Demo) {
        GlobalParam.CurrentLoginUser = CultureManager.Resources["Demo"];
        usersToolStripMenuItem.Visible = toolStripMenuItem2.Visible = changeUserToolStripMenuItem.Visible = false;
       }
			// The Users item's visibility is set again from the administrator flag after this, so
			// that flag decides its final state in every deployment mode.
			tsslUserName.Text = GlobalParam.CurrentLoginUser;
			tsslVersion.Text = AssemblyVersion;
			//Admin User
      usersToolStripMenuItem.Visible = GlobalParam.IsAdministrator;
		}

		/// <summary>
		/// The welcome form is found through a synthetic ModuleInfo with ModuleID "WelcomeForm", so
		/// GetMdiChildForm can match it like any module form.
		/// </summary>
		private void ShowWelcomeForm() {
			ClearAllMozItemSelectedStatus();
			ModuleInfo moduleInfo = new ModuleInfo();
			moduleInfo.ModuleID = "WelcomeForm";
			FormBase frmMdiChild = null;
			frmMdiChild = GetMdiChildForm(moduleInfo);
			// Created only on the first call and reused afterwards; with no control box it has no
			// caption buttons of its own.
			if (frmMdiChild == null) {
				frmMdiChild = new WelcomeForm();
				frmMdiChild.Tag = moduleInfo;
				frmMdiChild.MdiParent = this;
				frmMdiChild.ControlBox = false;
			}
			// Maximized and activated again on every call, so it comes to the front even when
			// other children were shown over it.
			frmMdiChild.WindowState = FormWindowState.Maximized;
			frmMdiChild.Show();
			frmMdiChild.Activate();
		}

		public void ClearAllMozItemSelectedStatus() {
			foreach (XPanderPanel xpanderPanel in navigatorXPanderList.XPanderPanels) {
				MozPane fooMozePane = null;

        //改成linq方式
        List<Control> mozPaneCtrls = (from c in xpanderPanel.Controls.Cast<Control>() where c is MozPane select c).ToList<Control>();
        // Only the first MozPane in each panel is cleared; panels without one are skipped.
        if (mozPaneCtrls != null && mozPaneCtrls.Count > 0)
          fooMozePane = mozPaneCtrls[0] as MozPane;

				if (fooMozePane != null) {
					fooMozePane.SelectItem(-1);
				}
			}
		}

    /// <summary>
    /// The panel name is the kind's KindName and serves as the duplicate key; the match is an
    /// exact, case-sensitive Equals, and a duplicate returns without changes.
    /// </summary>
    public void AddModuleKind(ModuleKind moduleKind)
    {
      //判断是否已经存在模块
      foreach (XPanderPanel xpanderPanel in navigatorXPanderList.XPanderPanels)
      {
        if (xpanderPanel.Name.Equals(moduleKind.KindName))
          return;
      }

			XPanderPanel panel = new XPanderPanel();
			panel.CaptionFont = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			panel.CaptionHeight = 30;
			panel.Name = moduleKind.KindName;

			// The pane shares the module image list, so the image indexes looked up below refer to
			// that list.
			MozPane mozPane = new MozPane();
			mozPane.Name = moduleKind.KindName + "mozPane";
			mozPane.Dock = DockStyle.Fill;
			mozPane.Font = new System.Drawing.Font("Arial", 10.25F);
			mozPane.ItemBorderStyles.Normal = mozPane.ItemBorderStyles.Focus =
				mozPane.ItemBorderStyles.Selected = ButtonBorderStyle.None;
			mozPane.ImageList = ModuleManager.Instance.ModuleImageList;
			mozPane.ItemClick += new MozItemClickEventHandler(mozPane_ItemClick);

			#region 加载安全模块
			// Only sub-modules with FrameStartup get an item. The item's Name is the ModuleID,
			// used by Instance_OnUpdateModuleStatus, and its Tag is the ModuleInfo, used by the
			// click handler and NavigateTo.
			foreach (ModuleInfo subModule in moduleKind.SubModules) {
				if (!subModule.FrameStartup)
					continue;
				MozItem mozItem = new MozItem();
				mozItem.Name = subModule.ModuleID;
				mozItem.Images.Focus = -1;
				mozItem.Images.FocusImage = null;
				// IndexOfKey gives -1 when the key is not in the image list, so such an item shows
				// no normal image.
				mozItem.Images.Normal = mozPane.ImageList.Images.IndexOfKey(subModule.ModuleImageKey);
				mozItem.Images.Selected = -1;
				mozItem.Images.SelectedImage = null;
				mozItem.Text = subModule.ModuleName;
				mozItem.Tag = subModule;

				// Clears selection before each addition, so the pane starts with nothing selected.
				mozPane.SelectItem(-1);
				mozPane.Items.Add(mozItem);
			}
			#endregion

			panel.Controls.Add(mozPane);
			panel.PanelStyle = PanelStyle.Android;
      panel.Text = moduleKind.KindName;
			navigatorXPanderList.XPanderPanels.Add(panel);
		}

    /// <summary>
    /// Loads the module first, then selects its item in the first pane that holds it and expands
    /// that panel. For the calibration wizard the highlighting waits until the modal dialogs close.
    /// A module without a navigator item loads but nothing is highlighted.
    /// </summary>
    public void NavigateTo(ModuleInfo moduleInfo)
    {
      LoadModule(moduleInfo);
    
      foreach (XPanderPanel xpanderPanel in navigatorXPanderList.XPanderPanels)
      {
        MozPane fooMozePane = null;
        foreach (Control ctrl in xpanderPanel.Controls)
        {
          if (ctrl is MozPane)
          {
            fooMozePane = ctrl as MozPane;
            break;
          }
        }

        if (null != fooMozePane)
        {
          for (int i = 0; i < fooMozePane.Items.Count; i++)
          {
            MozItem item = fooMozePane.Items[i];
            ModuleInfo subModuleInfo = item.Tag as ModuleInfo;
            // Items come from AddModuleKind, which tags each one with its ModuleInfo.
            if (subModuleInfo.ModuleID.Equals(moduleInfo.ModuleID))
            {
              fooMozePane.SelectItem(i);
              navigatorXPanderList.Expand(xpanderPanel);
              return;
            }
          }
        }
      }
    }

		/// <summary>
		/// Only inside modules are handled here; any other ModuleInfo does nothing.
		/// "CalibrationWizard" runs as a modal dialog chain rather than an MDI child.
		/// </summary>
		public void LoadModule(ModuleInfo moduleInfo) {
      if (moduleInfo.InsideModule)
      {
        if (moduleInfo.ModuleID.Equals("CalibrationWizard"))
        {
          CalibrationWizard();
          return;
        }
        LoadInsideModule(moduleInfo);
      }
    }

		/// <summary>
		/// Any open instance of the module is closed first, so the module reopens with the message
		/// content. IDs unknown to the module manager are ignored.
		/// </summary>
		public void LoadModule(ModuleMessage msg) {
			ModuleInfo moduleInfo = ModuleManager.Instance.GetModuleInfo(msg.ModuleID);
			if (moduleInfo == null)
				return;

      FormBase frmMdiChild = GetMdiChildForm(moduleInfo);
      if (frmMdiChild != null)
        frmMdiChild.Close();

			// The content reaches the new form only through this Argument, on the ModuleInfo that
			// LoadInsideModule stores as the form's Tag.
			moduleInfo.Argument = msg.Content;
			LoadModule(moduleInfo);
		}

    /// <summary>
    /// Example: opening AssetManage and then MtCustomers creates the customers form and only hides
    /// the asset form. Reopening AssetManage reuses the hidden instance with its state kept. An ID
    /// not in the switch creates nothing, yet the other children are still hidden.
    /// </summary>
    private void LoadInsideModule(ModuleInfo moduleInfo)
    {
			Cursor = Cursors.WaitCursor; 
			FormBase frmMdiChild = null;
      frmMdiChild = GetMdiChildForm(moduleInfo);
      if (frmMdiChild == null)
      {
				switch (moduleInfo.ModuleID) {
					case "AssetManage":
						frmMdiChild = new AssetMgrForm();
						break;
					case "CalibrationSchedule":
						frmMdiChild = new ScheduleForm();
						break;
					case "ReferencesSchedule":
						frmMdiChild = new TalneRo.InsideModule.Management.ReferenceScheduleForm();
						break;
					case "SearchCert":
						frmMdiChild = new CertificateManagementForm();
						break;
					case "MtManufacturers":
						frmMdiChild = new frmManufacturers();
						break;
					case "MtCustomers":
						frmMdiChild = new frmCustomers();
						break;
					case "MtLocations":
						frmMdiChild = new frmLocations();
						break;
					case "MtProfiles":
						frmMdiChild = new frmProfiles();
						break;
					case "MtModel":
						frmMdiChild = new frmModels();
						break;
					case "MtReferences":
						frmMdiChild = new TalneRo.InsideModule.Management.ReferencesForm();
						break;
					case "UserManagement":
						frmMdiChild = new UserManagementForm();
						break;
				}
        if (frmMdiChild != null)
        {
					frmMdiChild.Tag = moduleInfo;
					frmMdiChild.MdiParent = this;
					frmMdiChild.ControlBox = false;
					frmMdiChild.WindowState = FormWindowState.Maximized;
        }
      }

      // Every child whose Name is not "WelcomeForm" is hidden, not closed, so the welcome form
      // stays visible behind the chosen module.
      foreach (Form fooForm in MdiChildren)
      {
        if (!fooForm.Name.Equals("WelcomeForm"))
          fooForm.Visible = false;
      }

      if (frmMdiChild != null)
      {
				// Needed because a reused form was just hidden by the loop above.
				frmMdiChild.Visible = true;
        frmMdiChild.Show();
				frmMdiChild.Activate();
			}
			Cursor = Cursors.Arrow;
				}

		/// <summary>
		/// Every MDI child is cast to FormBase, so a child of another type throws
		/// InvalidCastException. The first child whose Tag ModuleInfo has the same ModuleID is
		/// returned; a null search returns null.
		/// </summary>
		private FormBase GetMdiChildForm(ModuleInfo searchModuleInfo) {
      if (MdiChildren != null)
      {
        foreach (Form tempForm in MdiChildren)
        {
          FormBase fooForm = (FormBase)tempForm;
          ModuleInfo fooModuleInfo = fooForm.Tag as ModuleInfo;
          if (fooModuleInfo != null && searchModuleInfo != null
            && fooModuleInfo.ModuleID.Equals(searchModuleInfo.ModuleID))
          {
            return fooForm;
          }
        }
      }
			return null;
		}

		/// <summary>
		/// 消息处理
		/// </summary>
		private void Instance_OnReceivedMsg(ModuleMessage msg) {
			// Any module message reopens its module with the message content as argument.
			LoadModule(msg);
		}

		/// <summary>
		/// 根据当前加载从模块高亮选中
		/// </summary>
		private void Instance_OnUpdateModuleStatus(ModuleMessage msg){
			// Panels are scanned in order: each pane without the module loses its selection. The
			// first item whose Name equals the ModuleID is selected, its panel expanded, and the
			// scan stops. With the item in the second of three panels, the first is cleared, the
			// second selected and the third left as is. With no match every pane is cleared.
			foreach (XPanderPanel xpanderPanel in navigatorXPanderList.XPanderPanels){
				foreach (Control ctrl in xpanderPanel.Controls){
					if(ctrl is MozPane)	{
						MozPane fooMozePane = ctrl as MozPane;
						for (int i = 0; i < fooMozePane.Items.Count; i++){
							if (fooMozePane.Items[i].Name.Equals(msg.ModuleID)) {
								navigatorXPanderList.Expand(xpanderPanel);
								fooMozePane.SelectItem(i);
								return;
							}
						}
						fooMozePane.SelectItem(-1);
					}
				}
			}
		}

    private void mozPane_ItemClick(object sender, MozItemClickEventArgs e)
    {
      ModuleInfo moduleInfo = e.MozItem.Tag as ModuleInfo;
      // Calls LoadModule directly rather than NavigateTo, so no panel is expanded or reselected
      // from here.
      LoadModule(moduleInfo);
    }

		/// <summary>
		/// The start page button shows the welcome form; any other item is handled by the type of
		/// its Tag. InitializeComponent sets toolStrip1 as the MainToolStrip of the
		/// SdiToolStripMerger.
		/// </summary>
		private void toolStrip1_ItemClicked(object sender, ToolStripItemClickedEventArgs e) {
			if (e.ClickedItem.Equals(tsbStartPage)) {
				ShowWelcomeForm();
			}
			else {
				// The wait cursor is used only when the Tag is a ModuleMessage asking for it; the
				// finally block restores the arrow under the same flag.
				bool waitCursor = false;
				//是否打开wait cursor
				ModuleMessage rcvMsg = e.ClickedItem.Tag as ModuleMessage;
				if (rcvMsg != null)
				{
					waitCursor = rcvMsg.WaitCursor;
				}

				try {
					if (waitCursor)
						Cursor = Cursors.WaitCursor;

					//系统导航
					ModuleNavigationMessage navMsg = e.ClickedItem.Tag as ModuleNavigationMessage;
					// A navigation message either closes that module's form and clears navigator
					// selection, or navigates to it. Either way the method returns, so the click
					// is not passed to the active child; the finally still runs.
					if (navMsg != null) {
						ModuleInfo moduleInfo = ModuleManager.Instance.GetModuleInfo(navMsg.ModuleID);
						if (navMsg.IsCloseButton) {
							FormBase frmMdiChild = GetMdiChildForm(moduleInfo);
							frmMdiChild.Close();
							ClearAllMozItemSelectedStatus();
						}
						else {
              NavigateTo(moduleInfo);
						}

            return;
					}

					//起始页action
					StartPageMessage spMsg = e.ClickedItem.Tag as StartPageMessage;
					// ExitSystem closes the window and returns; the other start page actions open
					// a dialog and then fall through to the forwarding below.
					if (spMsg != null) {
						switch (spMsg.StartPageMsgFunction) {
							case  StartPageMsgFunction.AddAsset:
									frmUUTWizard taskWiz = new frmUUTWizard();
									taskWiz.ShowDialog();
									break;
							case StartPageMsgFunction.ExitSystem:
								Close();
								return;
							case StartPageMsgFunction.NewCalibration:
								this.CalibrationWizard();
								break;
							case StartPageMsgFunction.Settings:
								frmSystemSet systemSet = new frmSystemSet();
								systemSet.ShowDialog();
								break;
						}
					}

					//有一个问题,按下toolstripbutton就调用这个function,只是针对当前MAIN FORM显示的窗窗体
					//故使用这两个消息传递来激活一个自定义窗体
					IToolStripMergableForm frm = (IToolStripMergableForm)ActiveMdiChild;
					// The active MDI child is cast to IToolStripMergableForm and gets the click. A
					// ToolStripButtonMessage tag then reloads its module, closing any open
					// instance first.
					frm.ToolStrip_ItemClicked(sender, e);
					if (e.ClickedItem.Tag != null) {
						ToolStripButtonMessage msg = e.ClickedItem.Tag as ToolStripButtonMessage;
						if (msg != null)
							LoadModule(msg);
					}
				}
				finally {
					if (waitCursor)
						Cursor = Cursors.Arrow;
				}
			}
		}

		/// <summary>
		/// Reuses the tool strip handler by passing a click event for tsbStartPage.
		/// </summary>
		private void welcomePageToolStripMenuItem_Click(object sender, EventArgs e) {
			toolStrip1_ItemClicked(welcomePageToolStripMenuItem,
				new ToolStripItemClickedEventArgs(tsbStartPage));
		}

		/// <summary>
		/// The Windows menu is rebuilt on each opening, replacing the items set in
		/// InitializeComponent. With three open children it holds three window items (the active
		/// one checked), a separator and Close All (F4): five entries.
		/// </summary>
		private void tsmiWindows_DropDownOpening(object sender, EventArgs e) {
			this.tsmiWindows.DropDownItems.Clear();

      if (this.MdiChildren.Length > 0)
      {
        foreach (Form frm in MdiChildren)
        {
          FormBase fooForm = (FormBase)frm;
          ModuleInfo fooModuleInfo = fooForm.Tag as ModuleInfo;
          ToolStripMenuItem item = new ToolStripMenuItem(fooForm.Text);
          if (ActiveMdiChild.Equals(fooForm))
            item.Checked = true;

          // The welcome entry gets the home image and reuses the welcome menu handler; every other
          // entry navigates to its module.
          if (fooModuleInfo.ModuleID.Equals("WelcomeForm"))
          {
            item.Image = TalneRo.Properties.Resources.home;
            item.Click += new EventHandler( welcomePageToolStripMenuItem_Click);
          }
          else
          {    
              // fooModuleInfo is declared inside the loop body, so each lambda captures the
              // ModuleInfo of its own child.
              item.Click += (sender1, e1) => 
              {
                this.NavigateTo(fooModuleInfo); 
              };
          }

          tsmiWindows.DropDownItems.Add(item);
        }
      }

			tsmiWindows.DropDownItems.Add(new ToolStripSeparator());
			ToolStripMenuItem closeAllItem = new ToolStripMenuItem(CultureManager.Resources["MenuItem_CloseAllWindow"]);
			closeAllItem.ShortcutKeys = Keys.F4;
      // Closes every child except the welcome form, which is matched here by Tag ModuleID rather
      // than by form Name.
      closeAllItem.Click += new EventHandler((object sender2, EventArgs e2) => {
        if (MdiChildren != null)
        {
          foreach (Form tempForm in MdiChildren)
          {
            FormBase fooForm = (FormBase)tempForm;
            ModuleInfo fooModuleInfo = fooForm.Tag as ModuleInfo;
            if (!fooModuleInfo.ModuleID.Equals("WelcomeForm"))
            {
              fooForm.Close();
            }
          }

        }
          });

			tsmiWindows.DropDownItems.Add(closeAllItem);
		}

		/// <summary>
		/// Menu items from InitializeComponent carry a module ID string in Tag. Unknown IDs are
		/// ignored, and "CalibrationWizard" reaches the modal wizard through NavigateTo and
		/// LoadModule.
		/// </summary>
		private void ToolStripMenuItem_Click(object sender, EventArgs e) {
			ToolStripMenuItem tsmi = sender as ToolStripMenuItem;
			if (tsmi.Tag != null) {
				ModuleInfo moduleInfo = ModuleManager.Instance.GetModuleInfo(tsmi.Tag.ToString());
				if (moduleInfo != null)
					NavigateTo(moduleInfo);
			}
		}

		/// <summary>
		/// 关闭系统
		/// </summary>
    private void exitToolStripMenuItem_Click(object sender, EventArgs e)
    {
      // Closing goes through MainForm_FormClosing, which asks for confirmation.
      Close();
    }

		/// <summary>
		/// 用户切换
		/// </summary>
		private void changeUserToolStripMenuItem_Click(object sender, EventArgs e) {
			// Reboot is set before OnReboot is raised, and even when nobody subscribes, so a later
			// close takes the no-prompt path.
			frmLogin frmLogin = new frmLogin();
			if (frmLogin.ShowDialog() == DialogResult.OK) {
        Reboot = true;
        if (OnReboot != null)
        {
          OnReboot(this, frmLogin.UserName, frmLogin.Password);
        }
      }
		}

		private void settingsToolStripMenuItem_Click(object sender, EventArgs e) {
			frmSystemSet frmSets = new frmSystemSet();
			frmSets.ShowDialog();
		}

		private void aboutTalneRoToolStripMenuItem_Click(object sender, EventArgs e) {
			string msg = string.Format("{0}\r\n", SoftwareService.ProductTitle);
			msg += string.Format("{0}:{1}\r\n",CultureManager.Resources["Version"], AssemblyVersion);
			msg += SoftwareService.Copyright;
			MessageBox.Show(msg, CultureManager.Resources["About"], MessageBoxButtons.OK, MessageBoxIcon.Information);
		}

		/// <summary>
		/// With Reboot set only the helper processes are killed. A prompt appears only for
		/// UserClosing; other close reasons go straight to the kill step. If LiveUpdater is running
		/// the prompt mentions it, and Yes kills only updater processes whose main module is the
		/// LiveUpdater.exe in the startup folder. Any exception in this block is swallowed and
		/// closing continues.
		/// </summary>
		private void MainForm_FormClosing(object sender, FormClosingEventArgs e) {
      if (Reboot) 
      {
        KillMyInvokeProcess();
        return;
      }

			//确认退出
			if (e.CloseReason == CloseReason.UserClosing) {
				try {
					Process[] process = Process.GetProcessesByName("LiveUpdater");
					if (process.Length > 0) {
						if (MyMessageBox.ShowInfo(CultureManager.Resources["ExitSystemWithUpdaterRunning"]) == DialogResult.No) {
							e.Cancel = true;
							return;
						}
						else {
							//先杀掉Update进程
							foreach (Process pr in process) {
								// Compared as an exact, case-sensitive string against the startup
								// path plus the file name.
								if (pr.MainModule.FileName == Application.StartupPath + "\\LiveUpdater.exe")
									pr.Kill();
							}
						}
					}
					else {
						if (MyMessageBox.ShowInfo(CultureManager.Resources["ExitSystemPrompt"]) == DialogResult.No) {
							e.Cancel = true;
							return;
						}
					}
				}
				catch { }
			}

			KillMyInvokeProcess();
		}

    /// <summary>
    /// Finds processes by name only, "PressureConversions" and "Calc". The shared try means an
    /// exception on one Kill skips the remaining kills, and the error is swallowed.
    /// </summary>
    private void KillMyInvokeProcess()
    {
      //Kill 压力工具转换
      try
      {
        Process[] process = Process.GetProcessesByName("PressureConversions");
        for (int i = 0; i < process.Length; i++)
          process[i].Kill();

        process = Process.GetProcessesByName("Calc");
        for (int i = 0; i < process.Length; i++)
          process[i].Kill();
      }
      catch { }
    }

		private void calculatorToolStripMenuItem_Click(object sender, EventArgs e) {
			// Started by file name through the shell.
			Process.Start("calc.exe");
		}

    private void pressureUnitConverterToolStripMenuItem_Click(object sender, EventArgs e)
    {
      // The converter is looked up under Tools in AppRunPath; if the file is missing the click
      // does nothing and shows no message.
      string fullName = GlobalParam.AppRunPath + @"\Tools\PressureConversions.exe";
      if (!File.Exists(fullName))
      {
				return;
      }
      Process.Start(fullName);
		}

		private void talneRoDocumentsToolStripMenuItem_Click(object sender, EventArgs e) {
      TalneRoFolders.OpenFolder();
    }

		private void helpToolStripMenuItem_Click(object sender, EventArgs e) {
      // The relative file name is not joined with any application path, so it resolves against the
      // current directory.
      Process.Start("help.chm");
		}

		private void engineeringUnitToolStripMenuItem_Click(object sender, EventArgs e) {
			frmEngineeringUnit fMaintenance = new frmEngineeringUnit();
			fMaintenance.ShowDialog();
      // Global parameters are reloaded after the dialog closes, so engineering unit changes made
      // there take effect.
      Program.InitialGlobalParam();
		}

		private void telveria681ToolKitsToolStripMenuItem_Click(object sender, EventArgs e) {
      frmADT681DLToolkit frmADT681DL = new frmADT681DLToolkit();
      frmADT681DL.ShowDialog();
		}

		private Version GetVersionFromFile(string filePath) {
			// Parses the file's FileVersion string; the Version constructor throws when that
			// string is null or not in dotted numeric form.
			FileVersionInfo fileVersion = FileVersionInfo.GetVersionInfo(filePath);
			return new Version(fileVersion.FileVersion);
		}

    private void updateToolStripMenuItem_Click(object sender, EventArgs e)
    {
      // Continues only if the startup folder holds either a LiveUpdater folder or LiveUpdater.exe;
      // the launch below still needs the copy in the roaming data path.
      if (!Directory.Exists(Application.StartupPath + "\\LiveUpdater"))
      {
				if (!File.Exists(Application.StartupPath + "\\LiveUpdater.exe")) {
					MessageBox.Show(CultureManager.Resources["Update_Software_Not_Exist"], CultureManager.Resources["Error"], MessageBoxButtons.OK, MessageBoxIcon.Error);
					return;
				}
			}

      if (File.Exists(GlobalParam.AppDataRoamingPath + "\\LiveUpdater.exe"))
      {
        string strUpdateExePath = GlobalParam.AppDataRoamingPath + "\\LiveUpdater.exe";
        Process p = Process.GetCurrentProcess();

        String fileICoreDir = Application.StartupPath + "\\Profiles";
        string softwareName = SoftwareService.ProductName;
        string softwareVersion = AssemblyVersion;
        // Both URLs are read from the ProductInfo section of the Profiles INI file in the startup
        // folder.
        string SoftWareUpdatePackURL = Utilities.ReadINIValue(fileICoreDir, "ProductInfo", "UpdateZipURL ");
        string SoftWareUpdateINIURL = Utilities.ReadINIValue(fileICoreDir, "ProductInfo", "INIURL");

        List<string> cmdInfo = new List<string>();
        cmdInfo.Add(string.Format("SoftWarePID={0}", p.Id.ToString()));
        cmdInfo.Add(string.Format("SoftWareFileName={0}", p.MainModule.FileName));
        cmdInfo.Add(string.Format("SoftWareName={0}", softwareName));
        cmdInfo.Add(string.Format("SoftWareVersion={0}", softwareVersion));
        cmdInfo.Add(string.Format("SoftWareUpdatePackURL={0}", SoftWareUpdatePackURL));
        cmdInfo.Add(string.Format("SoftWareUpdateINIURL={0}", SoftWareUpdateINIURL));
        cmdInfo.Add(string.Format("SoftWareCulture={0}", System.Threading.Thread.CurrentThread.CurrentUICulture));
        cmdInfo.Add(string.Format("SoftWareCompany={0}", SoftwareService.CompanyName));
        cmdInfo.Add(string.Format("SoftWareCoverPath={0}", Application.StartupPath));

        string cmd = String.Empty;
        // Pairs are joined as "SoftWarePID=1234&SoftWareFileName=...". The string is encoded in
        // the system default code page and Base64-encoded, so it passes as one argument even when
        // paths contain spaces.
        cmd = String.Join("&", cmdInfo.ToArray());
        byte[] bytes = System.Text.Encoding.Default.GetBytes(cmd);
        cmd = Convert.ToBase64String(bytes);

        ProcessStartInfo startInfo = new ProcessStartInfo();
        startInfo.FileName = strUpdateExePath;
        startInfo.Arguments = cmd;
        Process.Start(startInfo.FileName, startInfo.Arguments);
      }
      else
      {
        MessageBox.Show(CultureManager.Resources["Update_Software_Not_Exist"], CultureManager.Resources["Error"], MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
    }

    private void languageToolStripMenuItem_Click(object sender, EventArgs e)
    {
      // Restarts the application only when the language dialog returns true.
      if (LanguageSelect.SoftwareLangService.ShowLanguageDialog())
      {
        Application.Restart();
      }
    }
		
		/// <summary>
		/// The first wizard collects tasks and references and ExecuteCalibration runs them. If the
		/// first task has valid As Found data and no As Left data, the user chooses between another
		/// calibration pass and reusing As Found as As Left. Once the first task has valid As Left
		/// data, certificates can be built. Only TaskList[0] decides these steps for the whole
		/// batch.
		/// </summary>
		private void CalibrationWizard()
    {
      DialogResult dialogResult = DialogResult.None;
      frmCalibrationWizard calibrationMgr = null;

      bool isFinishCal = false;
      try
      {
        calibrationMgr = new frmCalibrationWizard();
        if (calibrationMgr.ShowDialog() == DialogResult.OK )
        {
          dialogResult = ExecuteCalibration(calibrationMgr.TaskList, calibrationMgr.AutoReference, calibrationMgr.IOCommReference, calibrationMgr.ReferenceRange);
          // A failed or cancelled run returns while isFinishCal is still false, so the finally
          // block sends no finish notification.
          if (dialogResult != DialogResult.OK) return;//return Fail or Cancel
          isFinishCal = true;

          //执行AsLeft or Build Certificate Step
          //判断是否对AsFound数据定义AsLeft Data
          //AsFound对象不为空，而AsLeft对象为空. 只需要如此判断即可
          if (calibrationMgr.TaskList[0].AsFoundData != null && 
            calibrationMgr.TaskList[0].AsFoundData.IsValidData() &&  //确保拥有AS FOUND数据才执行AsLeft
            calibrationMgr.TaskList[0].AsLeftData == null)
          {
            DialogResult asLeftDialog = DialogResult.None;
            bool isAsLeftCal = false;
            bool isExecuteAsLeft = false;
            bool isAsLeftPass = false;

            // One task gets the single prompt. Several tasks get the batch prompt, which also
            // reports PartExecuteAsLeft.
            if (calibrationMgr.TaskList.Count < 2)
            {
              //校准单个
              frmAsLeftCalibrationPrompt promptAsLeftCalibration = new frmAsLeftCalibrationPrompt(calibrationMgr.TaskList[0]);
              asLeftDialog = promptAsLeftCalibration.ShowDialog();
              isAsLeftCal = promptAsLeftCalibration.IsAsLeftCalibration;
              isExecuteAsLeft = promptAsLeftCalibration.ExecuteAsLeftOrLoadAsFound;
            }
            else
            {
              //校准多个
              frmAsLeftBatchCalibrationPrompt promptBatchAsLeftCalibration = new frmAsLeftBatchCalibrationPrompt(calibrationMgr.TaskList);
              asLeftDialog = promptBatchAsLeftCalibration.ShowDialog();
              isAsLeftCal = promptBatchAsLeftCalibration.IsAsLeftCalibration;
              isExecuteAsLeft = promptBatchAsLeftCalibration.ExecuteAsLeftOrLoadAsFound;
              isAsLeftPass = promptBatchAsLeftCalibration.PartExecuteAsLeft;
            }

            // Declining or cancelling here returns with isFinishCal already true, so the finish
            // notification is still sent.
            if (asLeftDialog == DialogResult.OK && isAsLeftCal)
            {
              if (isExecuteAsLeft)
              {
                  // Without the partial option, the whole task list goes through a second wizard
                  // and calibration run.
                  if( !isAsLeftPass)
                  {
                    //继续执行处理
                    frmCalibrationWizard taskListAsLeftCalibration = new frmCalibrationWizard(calibrationMgr.TaskList);
                    if (taskListAsLeftCalibration.ShowDialog() == DialogResult.OK)
                    {
                      dialogResult = ExecuteCalibration(taskListAsLeftCalibration.TaskList, taskListAsLeftCalibration.AutoReference, taskListAsLeftCalibration.IOCommReference, taskListAsLeftCalibration.ReferenceRange);
                      if (dialogResult != DialogResult.OK) return;//return Fail or Cancel
                      isFinishCal = true;
                    }
                    else
                    {
                      return;
                    }
                  }
                  else
                  {
                    //分别校准
                    List<NewCalibrationTask> pass1CalTask = new List<NewCalibrationTask>();
                    List<NewCalibrationTask> failedCalTask = new List<NewCalibrationTask>();
                    NewTaskDAO passCalDAO = new NewTaskDAO();

                    // Tasks are split by As Found pass. With five tasks of which three passed,
                    // those three have As Found saved as As Left, and only the other two reach the
                    // second wizard.
                    for (int icalTask1 = 0; icalTask1 < calibrationMgr.TaskList.Count; icalTask1++)
                    {
                      if (calibrationMgr.TaskList[icalTask1].AsFoundData.IsPass())
                      {
                        pass1CalTask.Add(calibrationMgr.TaskList[icalTask1]);
                      }
                      else
                      {
                        failedCalTask.Add(calibrationMgr.TaskList[icalTask1]);
                      }
                    }

                    if (pass1CalTask.Count > 0)
                    {
                      ///执行校准成功的
                      if (!passCalDAO.UpdateAsLeftUseAsFound(pass1CalTask))
                      {
                        MessageBox.Show("Save As Found Data Fail!");
                        return;
                      }
                    }

                    // The second wizard receives only the failed tasks; when all passed there is
                    // nothing left to calibrate.
                    if (failedCalTask.Count == 0)
                    {
                      isFinishCal = true;
                    }
                    else
                    {
                    frmCalibrationWizard taskListAsLeftCalibration = new frmCalibrationWizard(failedCalTask);
                    if (taskListAsLeftCalibration.ShowDialog() == DialogResult.OK)
                    {
                      dialogResult = ExecuteCalibration(taskListAsLeftCalibration.TaskList, taskListAsLeftCalibration.AutoReference, taskListAsLeftCalibration.IOCommReference, taskListAsLeftCalibration.ReferenceRange);
                      if (dialogResult != DialogResult.OK) return;//return Fail or Cancel
                      isFinishCal = true;
                    }
                    else
                    {
                      return;
                    }
                    }
                  }
              }
              else
              {
                //指定部分校准点为 AS LEFT，执行 Load As Found，
                NewTaskDAO asLeftUseAsFound = new NewTaskDAO();
                // Saves As Found as As Left for every task in the list without another
                // calibration.
                if (!asLeftUseAsFound.UpdateAsLeftUseAsFound(calibrationMgr.TaskList))
                {
                  MessageBox.Show("Save As Found Data Fail!");
                  return;
                }
                isFinishCal = true;
              }
            }
            else
            {
              return;
            }
          }

          //执行完成1~2次校准后看通过与否与是否执行AsLeft构建证书
          if (calibrationMgr.TaskList[0].AsLeftData != null && 
            calibrationMgr.TaskList[0].AsLeftData.IsValidData())
          {
            // The certificate prompt appears only when the first task has valid As Left data.
            // Single tasks use one certificate dialog; batches build each certificate in the
            // returned list.
            frmBuildCertificatePrompt buildPrompt = new frmBuildCertificatePrompt();
            if (buildPrompt.ShowDialog() == DialogResult.OK)
            {
              if (buildPrompt.IsBuilding)
              {
                //构建证书
                if (calibrationMgr.TaskList.Count < 2)
                {
                  frmBuildCertificate buildCert = new frmBuildCertificate(calibrationMgr.TaskList[0]);
                  if (buildCert.ShowDialog() == DialogResult.OK)
                  {
                    CertificateReport.BuildCertificate(buildCert.Certificate, false, true);
                  }
                }
                else
                {
                  //.批量构建
                  frmBuildBatchCertificate buildBatchCert = new frmBuildBatchCertificate(calibrationMgr.TaskList);
                  if (buildBatchCert.ShowDialog() == DialogResult.OK)
                  {
                    for (int certidx = 0; certidx < buildBatchCert.CertList.Count; certidx++)
                      CertificateReport.BuildCertificate(buildBatchCert.CertList[certidx], false, true);
                  }
                }
              }
            }
          }
        }
      }
      finally
      {
        // The finish notification is sent only when some calibration step completed. The IO
        // reference is disposed when it is a MachineBase that is online, and any error there is
        // swallowed.
        if (isFinishCal)
          ModuleMessageNotification.Instance.FinishCalibrationWizard(new ModuleMessage());
        try
        {
          MachineBase machBase = calibrationMgr.IOCommReference as MachineBase;
          if (machBase != null && machBase.Online)
          {
            machBase.Dispose();
          }
        }
        catch { }
      }
		}

    /// <summary>
    /// Chooses the dialog from the first task's asset type. Gauges support a batch dialog;
    /// transmitters and switches use only taskList[0], and switches without an IO reference take
    /// manual data entry. Any other type returns None, which callers treat as not OK.
    /// </summary>
    private DialogResult ExecuteCalibration(List<NewCalibrationTask> taskList, Reference mReference, IReference mIOReference, PressureRange mReferenceRange)
    {
      DialogResult dialogResult = DialogResult.None;
      if (taskList[0].Asset.AssetType == AssetType.Gauge)
      {
        if (taskList.Count < 2) {
          frmGaugeCalibration gaugeCalibration = new frmGaugeCalibration(taskList[0], mReference, mIOReference, mReferenceRange);
          dialogResult = gaugeCalibration.ShowDialog();
        }
        else {
          frmGaugeBatchCalibration gaugeBatchCalibration = new frmGaugeBatchCalibration(taskList, mReference, mIOReference, mReferenceRange);
          dialogResult = gaugeBatchCalibration.ShowDialog();
        }
      }
      else if(taskList[0].Asset.AssetType == AssetType.Transmitter)
      {
        frmTransmitterCalibration transmitterCalibration = new frmTransmitterCalibration(taskList[0], mReference, mIOReference, mReferenceRange);
        dialogResult = transmitterCalibration.ShowDialog();
      }
      else if (taskList[0].Asset.AssetType == AssetType.Switch)
      {
        if (mIOReference != null) {//加入开关手动输入数据处理
          frmSwitchCalibration switchCalibration = new frmSwitchCalibration(taskList[0], mReference, mIOReference, mReferenceRange);
          dialogResult = switchCalibration.ShowDialog();
        }
        else {
          frmManualInputSwitchData manual_switch = new frmManualInputSwitchData(taskList[0]);
          dialogResult = manual_switch.ShowDialog();
        }
      }
      return dialogResult;
      
    }

    private void driverToolStripMenuItem_Click(object sender, EventArgs e)
    {
      try
      {
        // The driver tool path is built under Drivers\USB in the startup folder; a failed start,
        // such as a missing file, is swallowed with no message.
        string path = String.Format(@"{0}\Drivers\USB\Selbera.DriverTool.exe", Application.StartupPath);
        Process.Start(path);
      }
      catch { }
    }
	}
}
