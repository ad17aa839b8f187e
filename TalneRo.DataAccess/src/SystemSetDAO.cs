using System;
using System.Collections.Generic;
using System.Data.SQLite;
using NLog;

namespace TalneRo.DataAccess
{
    /// <summary>
    /// The preferences of T_SystemSet (Name/Value), read once; a missing key reads as "".
    /// Save writes only the keys set since the last save, so a value another writer changed
    /// meanwhile (DBVersion) is not put back.
    /// </summary>
    public class SystemSetDAO
    {
        private static SystemSetDAO _Instance = null;
        public static SystemSetDAO Instance
        {
            get
            {
                if (_Instance == null) _Instance = new SystemSetDAO();
                return _Instance;
            }
        }

        private Dictionary<string, string> values = new Dictionary<string, string>();
        private HashSet<string> changedNames = new HashSet<string>();

        private SystemSetDAO()
        {
            try
            {
                SQLiteCommand cmd = new SQLiteCommand("SELECT Name, Value FROM T_SystemSet", TalneRoSQLiteDatabase.Instance.Connection);
                using (SQLiteDataReader reader = cmd.ExecuteReader())
                {
                    while (reader.Read())
                        values[reader.GetString(0)] = reader.IsDBNull(1) ? "" : Convert.ToString(reader.GetValue(1));
                }
            }
            catch (Exception ex)
            {
                // Count stays 0, which Program reports as a database error.
                LogWrapper.Exception(ex);
            }
        }

        public int Count
        {
            get { return values.Count; }
        }

        public string this[string name]
        {
            get
            {
                string value;
                return values.TryGetValue(name, out value) ? value : "";
            }
            set
            {
                values[name] = value;
                changedNames.Add(name);
            }
        }

        /// <summary>
        /// 保存修改过的首选项; a key not yet in the table is inserted
        /// </summary>
        public void Save()
        {
            foreach (string name in changedNames)
            {
                SQLiteCommand cmd = new SQLiteCommand("UPDATE T_SystemSet SET Value=@Value WHERE Name=@Name", TalneRoSQLiteDatabase.Instance.Connection);
                cmd.Parameters.AddWithValue("@Name", name);
                cmd.Parameters.AddWithValue("@Value", values[name]);
                if (cmd.ExecuteNonQuery() == 0)
                {
                    cmd.CommandText = "INSERT INTO T_SystemSet (Name, Value) VALUES (@Name, @Value)";
                    cmd.ExecuteNonQuery();
                }
            }
            changedNames.Clear();
        }

        /// <summary>
        /// Decimal places of the error percentage; 2 when the setting is missing or not a number.
        /// </summary>
        public int CalErrorPercentDigits
        {
            get
            {
                int digits;
                return int.TryParse(this["CalErrorPercentDigits"], out digits) ? digits : 2;
            }
        }

        /// <summary>
        /// Exported documents are opened unless AutoOpenDocument is "0".
        /// </summary>
        public bool CanAutoOpenExportDocument
        {
            get { return this["AutoOpenDocument"] != "0"; }
        }
    }
}
