/*
 * Starts a WinForms desktop application and prepares its per-user roaming data folder first. It
 * creates the folders and copies seed files from the install folder. When the installed
 * ProductInfo.ini version is newer, it refreshes templates and config. It then checks free disk
 * space, reads the test and pressure-controller flags, and restores any pending database recovery
 * file. A named mutex limits the program to one running instance. Inside it, logging is set up,
 * the deployment type is read, database scripts run and settings load before MainForm runs. A
 * release build validates its licence, then logs in from a restart hand-off written by
 * mainForm_OnReboot or through the login form.
 */
using System;
using System.Windows.Forms;
using TalneRo.Base;
using System.Threading;
using System.Reflection;
using NLog;
using TalneRo.DataAccess.DBUpdate;
using TalneRo.DataAccess;
using TalneRo.Culture;
using System.Diagnostics;
using System.IO;
using System.Text;
using TalneRo.BizModel;
namespace TalneRo
{
    static class Program
    {
        /// <summary>
        /// Carries the Base64 password of a restart to the new process, whose command line holds
        /// only the user name.
        /// </summary>
        private const string RestartPasswordVariable = "TALNERO_RESTART_PASSWORD";

        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // Both handlers only write the exception to the log. They are attached first so that
            // failures in the rest of startup go through them.
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);
            System.Threading.Thread.CurrentThread.Name = "TalneRo";
            // Each step is guarded by an Exists check, so on later starts existing folders and
            // files are left as they are and user data is not overwritten here.
            if (!System.IO.Directory.Exists(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Telveria"))
            {
                System.IO.Directory.CreateDirectory(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Telveria");
            }
            if (!System.IO.Directory.Exists(GlobalParam.AppDataRoamingPath))
            {
                System.IO.Directory.CreateDirectory(GlobalParam.AppDataRoamingPath);
            }

            // Copies the updater only on a first run whose install folder has a LiveUpdater
            // directory. Newer updater versions on later runs are handled in the try block further
            // down.
            if (!System.IO.File.Exists(GlobalParam.AppDataRoamingPath + "\\LiveUpdater.exe")
                && System.IO.Directory.Exists(Application.StartupPath + "\\LiveUpdater"))
            {
                TalneRoFile.SetUpdateFile(Application.StartupPath + "\\LiveUpdater", GlobalParam.AppDataRoamingPath);
            }
            if (!System.IO.Directory.Exists(GlobalParam.AppDataRoamingPath + "\\Data"))
            {
                System.IO.Directory.CreateDirectory(GlobalParam.AppDataRoamingPath + "\\Data");
            }
            // The seed database is read from AppRunPath, not StartupPath. The overwrite flag has
            // no effect because the target is known to be absent.
            if (!System.IO.File.Exists(GlobalParam.AppDataRoamingPath + "\\Data\\p-Cal.db3"))
            {
                System.IO.File.Copy(GlobalParam.AppRunPath + "\\Data\\p-Cal.db3", GlobalParam.AppDataRoamingPath + "\\Data\\p-Cal.db3", true);
            }
            if (!System.IO.Directory.Exists(GlobalParam.AppDataRoamingPath + "\\Config"))
            {
                System.IO.Directory.CreateDirectory(GlobalParam.AppDataRoamingPath + "\\Config");
            }
            if (!System.IO.Directory.Exists(GlobalParam.AppDataRoamingPath + "\\Config\\Langs"))
            {
                System.IO.Directory.CreateDirectory(GlobalParam.AppDataRoamingPath + "\\Config\\Langs");
            }
            // Lang.ini is copied only when the install folder has one, so a missing source does
            // not stop startup.
            if (!System.IO.File.Exists(GlobalParam.AppDataRoamingPath + "\\Config\\Langs\\Lang.ini")
                && System.IO.File.Exists(Application.StartupPath + "\\Config\\Langs\\Lang.ini"))
            {
                System.IO.File.Copy(Application.StartupPath + "\\Config\\Langs\\Lang.ini", GlobalParam.AppDataRoamingPath + "\\Config\\Langs\\Lang.ini", true);
            }
            if (!System.IO.Directory.Exists(GlobalParam.AppDataRoamingPath + "\\Config\\SQLScripts"))
            {
                System.IO.Directory.CreateDirectory(GlobalParam.AppDataRoamingPath + "\\Config\\SQLScripts");
            }

            if (!System.IO.Directory.Exists(GlobalParam.AppDataRoamingPath + "\\IOSet"))
            {
                System.IO.Directory.CreateDirectory(GlobalParam.AppDataRoamingPath + "\\IOSet");
            }
            if (!System.IO.File.Exists(GlobalParam.AppDataRoamingPath + "\\IOSet\\reference.IO"))
            {
                System.IO.File.Copy(Application.StartupPath + "\\IOSet\\reference.IO", GlobalParam.AppDataRoamingPath + "\\IOSet\\reference.IO", true);
            }
            if (!System.IO.Directory.Exists(GlobalParam.AppDataRoamingPath + "\\Templates"))
            {
                System.IO.Directory.CreateDirectory(GlobalParam.AppDataRoamingPath + "\\Templates");
            }
            if (!System.IO.Directory.Exists(GlobalParam.AppDataRoamingPath + "\\Templates\\zh-TW"))
            {
                System.IO.Directory.CreateDirectory(GlobalParam.AppDataRoamingPath + "\\Templates\\zh-TW");
            }
            // A missing en-US template folder is taken as a first run. It triggers the full copy
            // of templates, SQL scripts and config files. The zh-TW, SQLScripts and Langs folders
            // that copy writes into already exist by now.
            if (!System.IO.Directory.Exists(GlobalParam.AppDataRoamingPath + "\\Templates\\en-US"))
            {
                System.IO.Directory.CreateDirectory(GlobalParam.AppDataRoamingPath + "\\Templates\\en-US");
                CopyStartupPathToRoamingPath();
            }
            // After this both ProductInfo.ini files exist, which the version comparison below
            // needs.
            if (!System.IO.File.Exists(GlobalParam.AppDataRoamingPath + "\\ProductInfo.ini"))
            {
                System.IO.File.Copy(Application.StartupPath + "\\ProductInfo.ini", GlobalParam.AppDataRoamingPath + "\\ProductInfo.ini", true);
            }
            string[] verStartups = new string[] { };
            String strVersionStart = Utilities.ReadINIValue(Application.StartupPath + "\\ProductInfo.ini", "ProductInfo", "Version");
            verStartups = strVersionStart.Split('.');
            string[] verRoamings = new string[] { };
            String strVersionRoaming = Utilities.ReadINIValue(TalneRo.Base.GlobalParam.AppDataRoamingPath + "\\ProductInfo.ini", "ProductInfo", "Version");
            verRoamings = strVersionRoaming.Split('.');
            Version verStart = new Version(int.Parse(verStartups[0]), int.Parse(verStartups[1]), int.Parse(verStartups[2]), 0);
            Version verRoaming = new Version(int.Parse(verRoamings[0]), int.Parse(verRoamings[1]), int.Parse(verRoamings[2]), 0);
            if (verStart > verRoaming)
            {
                // Overwriting the roaming ProductInfo.ini makes both versions equal, so the
                // refresh runs once per upgrade.
                System.IO.File.Copy(Application.StartupPath + "\\ProductInfo.ini", GlobalParam.AppDataRoamingPath + "\\ProductInfo.ini", true);
                CopyStartupPathToRoamingPath();
            }
            // File.Copy keeps file attributes, so copied database files can still carry a
            // read-only flag. Clearing it lets the program write to them.
            TalneRoFile.RemoveFileReadOnly(GlobalParam.TalneRoDBFile);
            TalneRoFile.RemoveFileReadOnly(GlobalParam.TalneRoSystemFile);

            //设置默认语言格式
            TalneRo.Main.MainForm.SystemShortDateFormats = System.Globalization.CultureInfo.CurrentUICulture.DateTimeFormat.GetAllDateTimePatterns('d');
            TalneRo.Main.MainForm.ShortDateFormat = System.Globalization.CultureInfo.CurrentUICulture.DateTimeFormat.ShortDatePattern;
            TalneRo.Main.MainForm.SystemLongTimeFormats = System.Globalization.CultureInfo.CurrentUICulture.DateTimeFormat.GetAllDateTimePatterns('T');
            TalneRo.Main.MainForm.LangTimeFormat = System.Globalization.CultureInfo.CurrentUICulture.DateTimeFormat.LongTimePattern;

            //设置应用程序语言及国际化
            CultureManager.SetLang();
            //如果光盘存在升级文件，则升级升级程序
            try
            {
                // Runs only when both updater copies exist, and copies the installed one when its
                // FileVersion is higher. Any failure, such as a file without version info, is
                // swallowed so that startup continues.
                if (System.IO.Directory.Exists(Application.StartupPath + "\\LiveUpdater") && System.IO.File.Exists(GlobalParam.AppDataRoamingPath + "\\LiveUpdater.exe"))
                {
                    Version verFromCD = new Version(FileVersionInfo.GetVersionInfo(Application.StartupPath + "\\LiveUpdater\\LiveUpdater.exe").FileVersion);
                    Version verUpdaterRoaming = new Version(FileVersionInfo.GetVersionInfo(GlobalParam.AppDataRoamingPath + "\\LiveUpdater.exe").FileVersion);
                    if (verFromCD > verUpdaterRoaming)
                    {
                        TalneRoFile.SetUpdateFile(Application.StartupPath + "\\LiveUpdater", GlobalParam.AppDataRoamingPath);
                    }
                }
            }
            catch
            {
            }
            //初始化全局常量参数
            GlobalParam.InitGlobalParam();
            TalneRoFile.RemoveTemplateFilesReadOnly();

            //检查所在磁盘剩余磁盘空间，如果低于10MB，则提示不能运行！
            string rootPathName = Directory.GetDirectoryRoot(GlobalParam.AppRunPath);
            DriveInfo driveInfo = new DriveInfo(rootPathName);
            // The integer division truncates bytes to whole megabytes. For example, 52,428,800
            // bytes gives 50 MB, which shows the warning but keeps running. Below 10 MB the
            // program exits after the warning.
            double freeMB = driveInfo.AvailableFreeSpace / 1024 / 1024;
            if (freeMB < 100)
            {
                MessageBox.Show(String.Format(CultureManager.Resources["Valid_LowDiskSpace"], (int)freeMB), CultureManager.Resources["Infomation"], MessageBoxButtons.OK, MessageBoxIcon.Warning);
                if (freeMB < 10) return;
            }
            //读取程序是否处于测试状态
            GlobalParam.TestStatus = false;
            string strTest = Utilities.ReadINIValue(GlobalParam.AppDataRoamingPath + "\\Config\\parameter.ini", "Test", "Enable");
            // Only the exact value "1" enables test mode. Any other value leaves it off.
            if (strTest.Equals("1")) GlobalParam.TestStatus = true;

            //读取是否使用外置压力控制器控制
            GlobalParam.PressureControllerStatus = false;
            string controller = Utilities.ReadINIValue(GlobalParam.AppDataRoamingPath + "\\Config\\AutoPressureController.ini", "Controller", "Enable");
            // Enabled only when the value is exactly "AutoPressureControl".
            if (controller.Equals("AutoPressureControl")) GlobalParam.PressureControllerStatus = true;

            //检查数据库恢复缓存文件是否存在，存在拷贝到数据库文件存储位置
            if (System.IO.File.Exists(GlobalParam.RecoveringDBFile))
            {
                // The recovery file is deleted only after a successful copy. A failed copy is
                // logged and leaves the file in place to be tried again on the next start.
                bool copied = false;
                try
                {
                    TalneRoFile.RemoveFileReadOnly(GlobalParam.RecoveringDBFile);
                    System.IO.File.Copy(GlobalParam.RecoveringDBFile, GlobalParam.TalneRoDBFile, true);
                    copied = true;
                }
                catch (Exception ex)
                {
                    LogWrapper.Exception(ex);
                }
                finally
                {
                    try { if (copied) System.IO.File.Delete(GlobalParam.RecoveringDBFile); }
                    catch { }
                }
            }
            //创建唯一进程互斥，以保证程序只能有一个进程启动
            bool ret;
            // Everything above has already run by this point, even in a second launch. The name is
            // the assembly's full name, which includes its version, so only processes of the same
            // build share this mutex. The 500 ms wait gives a restarting process time to acquire
            // it after the old process releases it.
            Mutex m = new Mutex(false, Assembly.GetExecutingAssembly().FullName);
            if (!m.WaitOne(500))
            {
                MessageBox.Show(CultureManager.Resources["Program_MultiOpenPrompt"], CultureManager.Resources["Infomation"], MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            }
            else
            {
                try
                {
                    //初始化日志服务
                    LogWrapper.Initialize(LogWrapper.OutputType.File, true, 30, "Telveria", "Telveria TalneRo", LogLevel.Info);
                    //清理过期的日志文件
                    LogWrapper.ClearExpireDays(30);
                    // User folders are created only for a valid deployment. An invalid deployment
                    // still reaches the database checks before its error message in the switch.
                    DeployVersionEnum ver = SoftwareService.GetDeployVersion();
                    if (ver != DeployVersionEnum.InValid)
                    {
                        //建立当前用户的数据文件夹，如果文件夹已经存在则不进行任何操作
                        TalneRo.InsideModule.Report.TalneRoFolders.CreateUserFolders();
                    }
                    //检查数据库里是否存在首选项数据，不存在则无法启动程序
                    if (SystemSetDAO.Instance.Count == 0)
                    {
                        // An empty settings table ends startup. The return still passes through
                        // finally, which releases the mutex.
                        MessageBox.Show(CultureManager.Resources["Program_DBErrorPrompt"], CultureManager.Resources["Infomation"], MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    //检查数据库是否升级，如果未升级，则执行更新脚本   
                    bool flag = TalneRo.DataAccess.DBUpdate.DBUpdateService.ScriptUpdate(((SQLiteDatabase)TalneRoSQLiteDatabase.Instance).Connection, "p-Cal", GlobalParam.TalneRoDBScriptFile);
                    if (flag == false)
                    {
                        // Answering Yes continues on the database as it stands. Answering No ends
                        // the program.
                        if (MessageBox.Show(CultureManager.Resources["DB_UpdateFail"], CultureManager.Resources["Infomation"], MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk) == DialogResult.No)
                            return;
                    }
                    //初始化全局参数
                    InitialGlobalParam();
                    // Demo skips licence and login. Release needs Validate to succeed, and when it
                    // returns false, Main simply ends. InValid shows an error and exits.
                    switch (ver)
                    {
                        //试用版提示后直接进主界面
                        case DeployVersionEnum.Demo:
                            MessageBox.Show(CultureManager.Resources["Program_SalesDemo"], "TalneRo", MessageBoxButtons.OK, MessageBoxIcon.Asterisk, MessageBoxDefaultButton.Button1);
                            Application.Run(new TalneRo.Main.MainForm());
                            break;
                        //发行版本
                        case DeployVersionEnum.Release:
                            //进行序列号检查
                            ret = SoftwareService.Validate();
                            if (ret)
                            {
                                //判断是否是此程序是否为重新启动
                                string userName = "";
                                string pwd = "";
                                bool success = false;
                                // The variable is cleared as soon as it is read, so it is not
                                // inherited by processes this one starts later.
                                string pwdBase64 = Environment.GetEnvironmentVariable(RestartPasswordVariable);
                                Environment.SetEnvironmentVariable(RestartPasswordVariable, null);
                                // Auto-login after a restart needs both the Base64 user name
                                // argument and the password variable. A bare argument falls
                                // through to the login form. Malformed Base64 throws, and the
                                // outer catch logs it and ends startup.
                                if (args.Length >= 1 && pwdBase64 != null)
                                {
                                    userName = Encoding.UTF8.GetString(Convert.FromBase64String(args[0]));
                                    pwd = Encoding.UTF8.GetString(Convert.FromBase64String(pwdBase64));
                                    UserDAO dao = new UserDAO();
                                    DataAccess.TalneRoDataSet.T_UsersRow user = dao.GetUser(userName);
                                    if (user != null && dao.IsValidUser(userName, pwd))
                                    {
                                        GlobalParam.CurrentLoginUser = userName;
                                        // Any IsAdmin value above 0 counts as administrator.
                                        GlobalParam.IsAdministrator = user.IsAdmin > 0 ? true : false;
                                        success = true;
                                    }
                                }
                                if (!success)
                                {
                                    // Tries automatic login first. If that fails, the dialog is
                                    // shown, and closing it without OK ends the program.
                                    frmLogin loginfrm = new frmLogin();
                                    //判断是否可以进行自动登录，自动登录失败进入手动登录界面，手动登录成功后进入主界面，手动登录窗口退出进入程序
                                    if (!loginfrm.AutoLogin())
                                        if (loginfrm.ShowDialog() != DialogResult.OK) return;
                                }
                                TalneRo.Main.MainForm m_MainForm = new TalneRo.Main.MainForm();
                                // Only the release path subscribes to OnReboot, so a demo MainForm
                                // has no restart handling here.
                                m_MainForm.OnReboot += new RebootSystemDelegate(mainForm_OnReboot);
                                Application.Run(m_MainForm);
                            }
                            break;
                        //出错
                        case DeployVersionEnum.InValid:
                            MessageBox.Show(CultureManager.Resources["Program_DeployVersionError"], CultureManager.Resources["Infomation"], MessageBoxButtons.OK, MessageBoxIcon.Error);
                            return;
                    }
                }
                catch (Exception ex)
                {
                    // Any exception in the main flow is logged and Main then ends. The finally
                    // block still releases the mutex.
                    LogWrapper.Exception(ex);
                }
                finally
                {
                    //程序退出时，应该释放Mutex，方便下次启动
                    m.ReleaseMutex();
                }
            }
        }

        /// <summary>
        /// Closing the form ends Application.Run in Main, which then releases the mutex in its
        /// finally block. The new process waits up to 500 ms for that mutex. The user name goes in
        /// as a Base64 argument, and Base64 keeps spaces and quotes inside one argument. The
        /// password travels in the child's environment instead of the command line.
        /// </summary>
        private static void mainForm_OnReboot(Form mainForm, string userName, string password)
        {
            mainForm.Close();
            string userNameBase64 = Convert.ToBase64String(Encoding.UTF8.GetBytes(userName));
            string pwdBase64 = Convert.ToBase64String(Encoding.UTF8.GetBytes(password));
            ProcessStartInfo restart = new ProcessStartInfo(Path.Combine(GlobalParam.AppRunPath, "TalneRo.exe"), userNameBase64);
            // EnvironmentVariables only takes effect when UseShellExecute is false.
            restart.UseShellExecute = false;
            restart.EnvironmentVariables[RestartPasswordVariable] = pwdBase64;
            Process.Start(restart);
        }

        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            if (e.ExceptionObject != null)
            {
                // An exception object that is not an Exception gives null here and is not logged.
                Exception ex = e.ExceptionObject as Exception;
                if (ex != null)
                {
                    LogWrapper.Exception(ex);
                }
            }
        }

        static void Application_ThreadException(object sender, System.Threading.ThreadExceptionEventArgs e)
        {
            if (e.Exception != null)
            {
                LogWrapper.Exception(e.Exception);
            }
        }
        /// <summary>
        /// 初始化全局参数
        /// </summary>
        public static void InitialGlobalParam()
        {
            // Empty Date or Time settings are filled from the current culture, and an empty
            // CalErrorPercentDigits becomes "2". The settings are saved only when one of these
            // defaults was written. Any exception is logged, and the globals not yet assigned keep
            // their previous values.
            try
            {
                bool isSaveData = false;
                if (SystemSetDAO.Instance["Date"].Equals("") || SystemSetDAO.Instance["Time"].Equals(""))
                {
                    // Uses CurrentCulture, while Main reads its defaults from CurrentUICulture.
                    if (SystemSetDAO.Instance["Date"].Equals("")) SystemSetDAO.Instance["Date"] = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.ShortDatePattern;
                    if (SystemSetDAO.Instance["Time"].Equals("")) SystemSetDAO.Instance["Time"] = System.Globalization.CultureInfo.CurrentCulture.DateTimeFormat.LongTimePattern;
                    isSaveData = true;
                }

                TalneRo.Main.MainForm.ShortDateFormat = GlobalParam.DateFormat = SystemSetDAO.Instance["Date"];
                TalneRo.Main.MainForm.LangTimeFormat = SystemSetDAO.Instance["Time"];
                // Joins the two patterns with a space. For example, "yyyy/M/d" and "H:mm:ss" give
                // "yyyy/M/d H:mm:ss".
                GlobalParam.DateTimeFormat = string.Format("{0} {1}", SystemSetDAO.Instance["Date"], SystemSetDAO.Instance["Time"]);

                GlobalParam.TemperatureUnit = SystemSetDAO.Instance["TemperatureUnit"];
                GlobalParam.PressureUnit = SystemSetDAO.Instance["PressureUnit"];
                GlobalParam.AtmosphericPressureUnit = SystemSetDAO.Instance["AtmosphericPressureUnit"];
                if (SystemSetDAO.Instance["CalErrorPercentDigits"].Equals(""))
                {
                    SystemSetDAO.Instance["CalErrorPercentDigits"] = "2";
                    isSaveData = true;
                }
                if (isSaveData) SystemSetDAO.Instance.Save();
                // Runs after the settings load and loads the calculator with the pressure units
                // stored in the database.
                PressureCalculator.InitializeUnit(UnitDAO.Instance.GetPressureUnits());
            }
            catch (Exception ex)
            {
                LogWrapper.Exception(ex);
            }
        }

        /// <summary>
        /// Overwrites the roaming templates, SQL scripts, language, device and image files, and
        /// system.db3 with the installed copies. Main creates every destination folder before
        /// calling this.
        /// </summary>
        public static void CopyStartupPathToRoamingPath()
        {
            string[] fileNames = System.IO.Directory.GetFileSystemEntries(Application.StartupPath + "\\Templates\\zh-TW");
            foreach (string file in fileNames)
            {
                System.IO.File.Copy(file, GlobalParam.AppDataRoamingPath + "\\Templates\\zh-TW\\" + System.IO.Path.GetFileName(file), true);
            }
            fileNames = System.IO.Directory.GetFileSystemEntries(Application.StartupPath + "\\Templates\\en-US");
            foreach (string file in fileNames)
            {
                System.IO.File.Copy(file, GlobalParam.AppDataRoamingPath + "\\Templates\\en-US\\" + System.IO.Path.GetFileName(file), true);
            }
            fileNames = System.IO.Directory.GetFileSystemEntries(Application.StartupPath + "\\Config\\SQLScripts");
            foreach (string file in fileNames)
            {
                System.IO.File.Copy(file, GlobalParam.AppDataRoamingPath + "\\Config\\SQLScripts\\" + System.IO.Path.GetFileName(file), true);
            }
            System.IO.File.Copy(Application.StartupPath + "\\Config\\Langs\\LangsInitialize.ini", GlobalParam.AppDataRoamingPath + "\\Config\\Langs\\LangsInitialize.ini", true);
            System.IO.File.Copy(Application.StartupPath + "\\Config\\device.ini", GlobalParam.AppDataRoamingPath + "\\Config\\device.ini", true);
            System.IO.File.Copy(GlobalParam.AppRunPath + "\\Config\\Login.png", GlobalParam.AppDataRoamingPath + "\\Config\\Login.png", true);
            System.IO.File.Copy(GlobalParam.AppRunPath + "\\Config\\Logo.png", GlobalParam.AppDataRoamingPath + "\\Config\\Logo.png", true);
            System.IO.File.Copy(GlobalParam.AppRunPath + "\\Data\\system.db3", GlobalParam.AppDataRoamingPath + "\\Data\\system.db3", true);
            // AutoPressureController.ini is overwritten whenever the install folder has one.
            if (System.IO.File.Exists(Application.StartupPath + "\\Config\\AutoPressureController.ini"))
                System.IO.File.Copy(Application.StartupPath + "\\Config\\AutoPressureController.ini", GlobalParam.AppDataRoamingPath + "\\Config\\AutoPressureController.ini", true);
            // parameter.ini is copied only when the roaming copy is absent, so the user's test
            // setting survives upgrades. The overwrite-free Copy cannot throw for an existing
            // target because of this check.
            if (System.IO.File.Exists(Application.StartupPath + "\\Config\\parameter.ini")
                && !System.IO.File.Exists(GlobalParam.AppDataRoamingPath + "\\Config\\parameter.ini"))
                System.IO.File.Copy(Application.StartupPath + "\\Config\\parameter.ini", GlobalParam.AppDataRoamingPath + "\\Config\\parameter.ini");
        }
    }
}
