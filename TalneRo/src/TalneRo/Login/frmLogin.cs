/*
 * Builds a fixed-size login dialog in code and checks the typed name and password through UserDAO.
 * On a match it stores the user's name and admin flag in GlobalParam and closes with
 * DialogResult.OK. AutoLogin skips the dialog and calls Login directly when T_Users holds exactly
 * one row with no password. Cancel or Esc closes with DialogResult.Cancel and leaves GlobalParam
 * as it was.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TalneRo.Base;
using TalneRo.Culture;
using TalneRo.DataAccess;

namespace TalneRo
{
    /// <summary>
    /// 登录窗口: checks a user name and password against T_Users and sets the login user.
    /// </summary>
    public class frmLogin : FormBase
    {
        private readonly TextBox txtUserName = new TextBox();
        private readonly TextBox txtPassword = new TextBox();
        private readonly Label lblError = new Label();

        /// <summary>
        /// The name is trimmed but the password is not, so " admin " matches user "admin", while
        /// spaces typed in the password count.
        /// </summary>
        public string UserName { get { return txtUserName.Text.Trim(); } }

        public string Password { get { return txtPassword.Text; } }

        public frmLogin()
        {
            Text = SoftwareService.ProductTitle ?? "TalneRo";
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterScreen;
            MaximizeBox = MinimizeBox = false;
            ClientSize = new Size(340, 170);
            Label lblUser = new Label { Text = CultureManager.Resources["Login_UserName"], Location = new Point(20, 24), AutoSize = true };
            Label lblPassword = new Label { Text = CultureManager.Resources["Login_Password"], Location = new Point(20, 62), AutoSize = true };
            txtUserName.SetBounds(130, 20, 180, 24);
            txtPassword.SetBounds(130, 58, 180, 24);
            txtPassword.UseSystemPasswordChar = true;
            lblError.SetBounds(20, 92, 300, 20);
            lblError.ForeColor = Color.Red;
            Button btnOK = new Button { Text = CultureManager.Resources["Login_OK"], Location = new Point(130, 120), Size = new Size(85, 30) };
            Button btnCancel = new Button { Text = CultureManager.Resources["CancelButtonText"], Location = new Point(225, 120), Size = new Size(85, 30), DialogResult = DialogResult.Cancel };
            btnOK.Click += btnOK_Click;
            // Enter runs btnOK_Click. btnOK has no DialogResult of its own, so the dialog stays
            // open until that handler sets OK after a successful Login.
            AcceptButton = btnOK;
            CancelButton = btnCancel;
            Controls.AddRange(new Control[] { lblUser, lblPassword, txtUserName, txtPassword, lblError, btnOK, btnCancel });
        }

        /// <summary>
        /// 自动登录: a single user without a password is logged in without asking.
        /// </summary>
        public bool AutoLogin()
        {
            TalneRoDataSet.T_UsersDataTable users = new UserDAO().GetAllUsers();
            // A null or empty stored password both count as none. With zero users, or two or more,
            // the dialog has to be shown.
            if (users.Count != 1 || !string.IsNullOrEmpty(users[0].Password)) return false;
            // Goes through Login with an empty password, so the same IsValidUser check and
            // GlobalParam setup apply as for a typed login.
            return Login(users[0].UserName, "");
        }

        /// <summary>
        /// Sets the login user when the name and password match a row of T_Users.
        /// </summary>
        public bool Login(string userName, string password)
        {
            UserDAO dao = new UserDAO();
            if (!dao.IsValidUser(userName, password)) return false;
            TalneRoDataSet.T_UsersRow user = dao.GetUser(userName);
            GlobalParam.CurrentLoginUser = user.UserName;
            // Any IsAdmin value above zero gives administrator rights. For example, 2 gives true,
            // while 0 or a negative value gives false.
            GlobalParam.IsAdministrator = user.IsAdmin > 0;
            return true;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (Login(UserName, Password))
            {
                DialogResult = DialogResult.OK;
                return;
            }
            // On failure the dialog stays open. The password is selected, so the next keystroke
            // replaces it.
            lblError.Text = CultureManager.Resources["Login_Failed"];
            txtPassword.SelectAll();
            txtPassword.Focus();
        }
    }
}
