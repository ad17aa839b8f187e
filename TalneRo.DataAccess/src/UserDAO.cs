using TalneRo.DataAccess.TalneRoDataSetTableAdapters;

namespace TalneRo.DataAccess
{
    /// <summary>
    /// The program's users (T_Users) for login and user management; IsAdmin above 0 marks an
    /// administrator.
    /// </summary>
    public class UserDAO
    {
        private T_UsersTableAdapter adapter = new T_UsersTableAdapter();

        public UserDAO()
        {
            adapter.Connection = TalneRoSQLiteDatabase.Instance.Connection;
        }

        /// <summary>
        /// Null when no user has this name.
        /// </summary>
        public TalneRoDataSet.T_UsersRow GetUser(string userName)
        {
            TalneRoDataSet.T_UsersDataTable data = adapter.GetDataByName(userName);
            return data.Count == 0 ? null : data[0];
        }

        public TalneRoDataSet.T_UsersDataTable GetAllUsers()
        {
            return adapter.GetData();
        }

        /// <summary>
        /// True when the user exists and the password matches.
        /// </summary>
        public bool IsValidUser(string userName, string password)
        {
            TalneRoDataSet.T_UsersRow user = GetUser(userName);
            return user != null && user.Password == password;
        }

        /// <summary>
        /// Adds the user, or changes the password and rights of an existing one.
        /// </summary>
        public bool Update(string userName, string password, bool isAdmin)
        {
            TalneRoDataSet.T_UsersDataTable data = adapter.GetDataByName(userName);
            TalneRoDataSet.T_UsersRow row = null;
            if (data.Count == 0)
            {
                row = data.NewT_UsersRow();
                row.UserName = userName;
                data.AddT_UsersRow(row);
            }
            else
            {
                row = data[0];
            }
            row.Password = password;
            row.IsAdmin = isAdmin ? 1 : 0;
            return adapter.Update(row) > 0;
        }

        public bool Delete(string userName)
        {
            TalneRoDataSet.T_UsersDataTable data = adapter.GetDataByName(userName);
            if (data.Count == 0)
                return true;
            data[0].Delete();
            return adapter.Update(data) > 0;
        }
    }
}
