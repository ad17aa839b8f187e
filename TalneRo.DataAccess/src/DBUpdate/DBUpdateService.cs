/*
 * Brings a database up to date by running numbered SQL scripts from a folder. ScriptUpdate first
 * asks IsNeedUpdate whether the last script, in the order FileSort gives, has a higher version
 * than the value stored in T_SystemSet. If it does, StartUpdate reopens the connection, finds the
 * first script newer than the stored version and runs that script and every later one. Each script
 * runs line by line in its own transaction, and the stored version is set to that script's number
 * before the commit. A failure stops the run, and scripts that already ran stay committed.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Text;

namespace TalneRo.DataAccess.DBUpdate
{
    public class DBUpdateService
    {
        /// <summary>
        /// Table that holds the stored version row; GetDBVersion and UpdateDBVersion both build
        /// their SQL from it.
        /// </summary>
        static string DBVersionTableName = "T_SystemSet";

        /// <summary>
        /// Returns true when no upgrade is needed or all pending scripts ran; false when a script
        /// file's version is not a number.
        /// </summary>
        public static bool ScriptUpdate(IDbConnection conn, string dbName, string tartgetPath)
        {
            // The FormatException comes from Convert.ToInt32 on a version that is not a number,
            // raised in IsNeedUpdate or in StartUpdate's scan; other exception types are not
            // caught here and reach the caller.
            try
            {
                if (!IsNeedUpdate(conn, dbName, tartgetPath))
                {
                    return true;
                }

                // StartUpdate repeats the file scan and the version comparison on its own rather
                // than reusing what IsNeedUpdate found.
                return StartUpdate(conn, dbName, tartgetPath);
            }
            catch (FormatException)
            {
                return false;
            }
        }

        private static bool IsNeedUpdate(IDbConnection conn, string dbName, string targetPath)
        {
            DirectoryInfo diDb = new DirectoryInfo(targetPath);
            // A missing folder or a null connection counts as nothing to do, so ScriptUpdate then
            // returns true.
            if (!diDb.Exists)
                return false;

            if (conn == null) return false;

            // The file name must have a number after the first underscore; otherwise
            // Convert.ToInt32 throws and ScriptUpdate reports the update as failed.
            string pattern = string.Format("{0}*.sql", dbName);

            // The pattern is dbName followed by anything, so with dbName "Main" a file such as
            // Main_12.sql matches.
            FileInfo[] files = diDb.GetFiles(pattern, SearchOption.TopDirectoryOnly);
            if (files != null && files.Length > 0)
            {
                files = FileSort(files);

                //获取最新脚本的版本号
                string lastFile = Path.GetFileNameWithoutExtension(files[files.Length - 1].FullName).ToLower();

                int idx = lastFile.IndexOf("_");
                string lastFileVerion = "";
                // For "main_12" the underscore is at index 4, so the version is "12"; a name with
                // no underscore, or one that ends in it, leaves the version empty and
                // Convert.ToInt32 then throws.
                if (idx > 0 && idx < lastFile.Length - 1)
                    lastFileVerion = lastFile.Substring(idx + 1);

                //获取当前数据库的版本号
                string dbVersion = GetDBVersion(conn);
                // An empty stored version is treated as needing an update, and GetDBVersion also
                // returns empty on any query error; otherwise a stored 11 against a last file of
                // 12 means an update.
                if (dbVersion == "" || Convert.ToInt32(dbVersion) < Convert.ToInt32(lastFileVerion))
                {
                    return true;
                }
            }

            return false;
        }

        private static bool StartUpdate(IDbConnection conn, string dbName, string targetPath)
        {
            string sPattern = string.Format("{0}*.sql", dbName);
            DirectoryInfo dirInfo = new DirectoryInfo(targetPath);
            FileInfo[] scriptFiles = dirInfo.GetFiles(sPattern, SearchOption.TopDirectoryOnly);

            if (scriptFiles != null && scriptFiles.Length > 0)
            {
                FileInfo[] fileInfos = FileSort(scriptFiles);

                // Close followed by Open resets the connection; if it cannot be opened, the update
                // fails before any script runs.
                if (!OpenConnection(conn)) return false;
                string dbVersion = GetDBVersion(conn);

                int idxStart = -1;
                // Finds the first file, in sorted order, whose version exceeds the stored one. For
                // example, a stored 11 with files _10, _11, _12 and _13 starts at _12. Every file
                // from there on is run without comparing versions again.
                for (int i = 0; i < fileInfos.Length; i++)
                {
                    string lastFile = Path.GetFileNameWithoutExtension(fileInfos[i].FullName).ToLower();

                    int idx = lastFile.IndexOf("_");
                    string lastFileVerion = "";
                    if (idx > 0 && idx < lastFile.Length - 1)
                        lastFileVerion = lastFile.Substring(idx + 1);

                    if (dbVersion == "" || Convert.ToInt32(dbVersion) < Convert.ToInt32(lastFileVerion))
                    {
                        idxStart = i;
                        break;
                    }
                }

                // No newer script was found, so nothing runs and the result is success.
                if (idxStart < 0)
                    return true;

                //开始执行
                IDbTransaction transaction = null;
                string sql = "";
                string fileName = "";
                try
                {
                    for (int i = idxStart; i < fileInfos.Length; i++)
                    {
                        fileName = fileInfos[i].FullName;

                        string scriptVersion = Path.GetFileNameWithoutExtension(fileName);

                        int idx = scriptVersion.IndexOf("_");
                        string lastFileVerion = "";
                        if (idx > 0 && idx < scriptVersion.Length - 1)
                            lastFileVerion = scriptVersion.Substring(idx + 1);

                        // Each script gets its own transaction, so scripts before a failing one
                        // stay applied.
                        transaction = conn.BeginTransaction();

                        // Script text is decoded as GBK.
                        using (StreamReader sr = new StreamReader(fileInfos[i].FullName, Encoding.GetEncoding("GBK")))
                        {
                            // Each line is sent as one statement, and reading stops at the first
                            // empty line or at end of file.
                            sql = sr.ReadLine();
                            if (string.IsNullOrEmpty(sql))
                            {
                                //读取空文件，直接更新版本号
                            }
                            else
                            {
                                while (!string.IsNullOrEmpty(sql))
                                {
                                    ExecuteSql(transaction, sql);
                                    sql = sr.ReadLine();
                                }
                            }
                        }
                        // The version update goes through the connection without the transaction;
                        // if it changes no rows, the script's transaction is rolled back and the update fails.
                        if (UpdateDBVersion(conn, lastFileVerion))
                        {
                            transaction.Commit();
                        }
                        else
                        {
                            transaction.Rollback();
                            return false;
                        }
                    }

                    return true;
                }
                catch (Exception)
                {
                    // The transaction is still null if the failure came before BeginTransaction;
                    // the inner catch absorbs that and any rollback error, so the method returns
                    // false.
                    try
                    {
                        transaction.Rollback();
                    }
                    catch { }

                    return false;
                }
            }
            else
                return true;

        }

        /// <summary>
        /// Copies the files into a list and sorts them with FileComparer; if sorting throws, the
        /// input is returned unsorted.
        /// </summary>
        private static FileInfo[] FileSort(FileInfo[] scriptFileInfo)
        {
            try
            {
                List<FileInfo> fileInfo = new List<FileInfo>();
                fileInfo.AddRange(scriptFileInfo);
                fileInfo.Sort(new FileComparer());
                return fileInfo.ToArray();
            }
            catch (Exception)
            {
                return scriptFileInfo;
            }
        }

        private static bool OpenConnection(IDbConnection conn)
        {
            try
            {
                conn.Close();
                conn.Open();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        private static string GetDBVersion(IDbConnection conn)
        {
            // Returns the value as text, or an empty string when the row is missing or the query
            // fails.
            string sql = string.Format("SELECT Value FROM {0} WHERE (ID = 31) AND (Name = 'DBVersion')", DBVersionTableName);
            try
            {
                IDbCommand cmd = conn.CreateCommand();
                cmd.CommandText = sql;
                object o = cmd.ExecuteScalar();
                if (o != null)
                    return o.ToString();
                else
                    return "";
            }
            catch (Exception)
            {
                return "";
            }
        }

        private static bool UpdateDBVersion(IDbConnection conn, string version)
        {
            // The version must parse as an integer, and its integer text goes into the SQL, so
            // "012" is stored as 12.
            version = version.ToLower();

            IDbCommand cmd = conn.CreateCommand();
            int ver = Convert.ToInt32(version);
            string sql = string.Format("Update {0} Set Value = {1} Where ID = 31 and Name = 'DBVersion'", DBVersionTableName, ver.ToString());
            int rows = 0;
            // Exceptions here are rethrown into StartUpdate's catch, which rolls back and returns
            // false.
            try
            {
                cmd.CommandText = sql;
                rows = cmd.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return (rows > 0);
        }

        private static void ExecuteSql(IDbTransaction trans, string sql)
        {
            // Binding the command to the transaction means its statement is undone when that
            // script's transaction rolls back.
            IDbCommand cmd = trans.Connection.CreateCommand();
            cmd.Transaction = trans;
            cmd.CommandText = sql;
            cmd.ExecuteNonQuery();
        }
    }
}
