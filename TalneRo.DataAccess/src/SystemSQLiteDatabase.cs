using System.Data.SQLite;
using TalneRo.Base;

namespace TalneRo.DataAccess
{
    /// <summary>
    /// Access system database
    /// </summary>
    public class SystemSQLiteDatabase:SQLiteDatabase
    {
        /// <summary>
        /// This lazy singleton has no locking, so two threads could each create an instance.
        /// </summary>
        private static SystemSQLiteDatabase _Instance = null;
        /// <summary>
        /// actually not db instance, for compatible its user
        /// </summary>
        public static SystemSQLiteDatabase Instance
        {
            get
            {
                if (_Instance == null)
                    _Instance = new SystemSQLiteDatabase();
                return _Instance;
            }
        }
        /// <summary>
        /// system/user setting database connection string
        /// </summary>
        public override string ConnectionString
        {
            get
            {
                // The file is always system.db3 in the Data folder under the roaming app-data
                // path; native SQLite needs the platform's separators.
                return string.Format("data source={0}", (GlobalParam.AppDataRoamingPath + "\\Data\\system.db3").Replace('\\', System.IO.Path.DirectorySeparatorChar));
            }
        }
        /// <summary>
        /// Check whether the database is connected or not.
        /// </summary>
        /// <returns>return true if the database is connected， otherwise return false</returns>
        public override bool Test()
        {
            // The database counts as usable only when the module config table has at least one
            // row; an empty table gives false.
            object obj =new DataAccess.SystemDataSetTableAdapters.T_ModuleConfigTableAdapter(){ Connection = Connection}.ModuleCountQuery();
            if (obj != null)
            {
                int count = 0;
                if (int.TryParse(obj.ToString(), out count))
                {
                    return count > 0;
                }
            }
            return false;
        }
    }
}
