using System.Data.SQLite;

namespace TalneRo.DataAccess
{
    public class TalneRoSQLiteDatabase : SQLiteDatabase
    {
        /// <summary>
        /// Lazy singleton without locking, so two threads arriving together could each create an
        /// instance.
        /// </summary>
        static TalneRoSQLiteDatabase _Instance = null;
        public static TalneRoSQLiteDatabase Instance
        {
            get 
            {
                if (_Instance == null)
                    _Instance = new TalneRoSQLiteDatabase();
                return _Instance;
            }
        }

        public override string ConnectionString
        {
            get 
            {
                // The database file lives under the Data folder of the roaming application data
                // path; native SQLite needs the platform's separators.
                return string.Format("data source={0}",(Base.GlobalParam.AppDataRoamingPath + @"\Data\p-Cal.db3").Replace('\\', System.IO.Path.DirectorySeparatorChar));
            }
        }

        public override bool Test()
        {
            // The database counts as usable when the unit table holds at least one row.
            return UnitDAO.Instance.Count > 0;
        }
    }
}
