/*
 * Runs program-level pieces against the temporary databases: the module list from system data, the
 * login check and the main window. The static constructor prepares the databases and asserts a
 * Release deploy version. If that assertion fails, the type initializer throws and every test in
 * the class fails.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TalneRo.Base;
using TalneRo.Base.Module;
using TalneRo.InsideModule;
using Xunit;


namespace TalneRo.Tests
{
    /// <summary>Behind the serial-number check: the program's roaming folder holds a copy of the built databases.</summary>
    public class ProgramTests
    {
        static ProgramTests()
        {
            global::DataAccess.Tests.TestDatabase.Use();
            Assert.Equal(DeployVersionEnum.Release, SoftwareService.GetDeployVersion());
        }

        [Fact]
        public void ModuleManagerBuildsKindsAndItemsFromSystemDb()
        {
            // GetModuleList must succeed before ModuleKinds and GetModuleInfo are read.
            Assert.True(ModuleManager.Instance.GetModuleList());
            Assert.Contains(ModuleManager.Instance.ModuleKinds, k => k.KindName == "Maintenance" && k.SubModules.Any(m => m.ModuleID == "MtModel"));
            Assert.True(ModuleManager.Instance.GetModuleInfo("AssetManage").InsideModule);
        }

        [Fact]
        public void LoginAcceptsTheAdministratorAndRefusesAWrongPassword()
        {
            frmLogin login = new frmLogin();
            // The wrong password is tried first, so the login state checked afterwards comes from
            // the successful admin login.
            Assert.False(login.Login("admin", "wrong"));
            Assert.True(login.Login("admin", "admin"));
            Assert.Equal("admin", GlobalParam.CurrentLoginUser);
            Assert.True(GlobalParam.IsAdministrator);
        }

        [Fact]
        public void MainWindowOpensWithNavigatorAndWelcomePage()
        {
            using (TalneRo.Main.MainForm main = new TalneRo.Main.MainForm())
            {
                main.Show();
                // DoEvents handles the messages queued by showing the form before the checks run.
                Application.DoEvents();
                TalneRo.ExPanel.XPanderPanelList navigator = (TalneRo.ExPanel.XPanderPanelList)main.Controls.Find("navigatorXPanderList", true)[0];
                Assert.True(navigator.XPanderPanels.Count >= 4);
                Assert.Contains(main.MdiChildren, f => f is WelcomeForm);
                main.Reboot = true;   // closes without the exit prompt
                main.Close();
            }
        }
    }
}
