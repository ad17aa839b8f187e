using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using TalneRo.Base;
using TalneRo.DataAccess;

namespace TalneRo.InsideModule.Maintainance
{
    /// <summary>
    /// Module "UserManagement" (administrators only; MainForm shows the menu item by
    /// GlobalParam.IsAdministrator): the program's users, kept through UserDAO.
    /// </summary>
    public class UserManagementForm : MaintenanceForm
    {
        private static readonly string[] adminChoices = { "No", "Yes" };

        public UserManagementForm()
            : base("Users", Properties.Resources.Maintainance, "UserName", "User Name", "Password", "Administrator")
        {
            (fields[1] as TextBox).UseSystemPasswordChar = true;
            ComboBox cboAdmin = new ComboBox();
            cboAdmin.DropDownStyle = ComboBoxStyle.DropDownList;
            cboAdmin.Items.AddRange(adminChoices);
            SetField(2, cboAdmin);
        }

        protected override IList LoadItems()
        {
            List<TalneRoDataSet.T_UsersRow> list = new List<TalneRoDataSet.T_UsersRow>();
            foreach (TalneRoDataSet.T_UsersRow row in new UserDAO().GetAllUsers())
                list.Add(row);
            return list;
        }

        protected override string GetID(object item)
        {
            return (item as TalneRoDataSet.T_UsersRow).UserName;
        }

        protected override string[] GetValues(object item)
        {
            TalneRoDataSet.T_UsersRow row = item as TalneRoDataSet.T_UsersRow;
            return new string[] { row.UserName, row.Password, adminChoices[row.IsAdmin > 0 ? 1 : 0] };
        }

        /// <summary>
        /// UserDAO keys users by name, so a renamed user is saved under the new name and the old
        /// name is removed.
        /// </summary>
        protected override string SaveItem(object item, string[] values)
        {
            UserDAO dao = new UserDAO();
            if (!dao.Update(values[0], values[1], values[2] == adminChoices[1]))
                return null;
            if (item != null && GetID(item) != values[0])
                dao.Delete(GetID(item));
            return values[0];
        }

        /// <summary>The user name is the key: another user may not have it.</summary>
        protected override bool IsRepeated(string id, string name)
        {
            return name != id && new UserDAO().GetUser(name) != null;
        }

        /// <summary>The user who is logged in cannot delete himself.</summary>
        protected override bool IsPermitDelete(object item)
        {
            return GetID(item) != GlobalParam.CurrentLoginUser;
        }

        protected override bool DeleteItem(object item)
        {
            return new UserDAO().Delete(GetID(item));
        }
    }
}
