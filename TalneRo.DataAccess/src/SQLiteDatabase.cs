/*
 * Serves as the base for a SQLite database that holds one shared connection, with subclasses
 * supplying ConnectionString. The Connection property opens it lazily and reopens it when it is
 * closed or broken, with a one-slot semaphore letting a single thread at a time do the open.
 * CompressDatabase and Test run against that connection.
 */
using System;
using System.Data.SQLite;
using System.Threading;

namespace TalneRo.DataAccess
{
    /// <summary>
    /// 数据库基类
    /// 串行操作、单例
    /// </summary>
    public abstract class SQLiteDatabase
    {

        private SQLiteConnection _Connection = null;

        /// <summary>
        /// With an initial and maximum count of 1, this acts as a mutex around opening the
        /// connection.
        /// </summary>
        private Semaphore loop = new Semaphore(1, 1);
        /// <summary>
        /// 数据库连接字符串
        /// </summary>
        public abstract string ConnectionString
        {
            get;
        }

        public SQLiteConnection Connection
        {
            get {
                // The fast path skips the semaphore when the connection is already usable.
                if (_Connection == null || _Connection.State  == System.Data.ConnectionState.Broken || _Connection.State == System.Data.ConnectionState.Closed)
                {
                    try 
                    {
                        loop.WaitOne();
                        // Checked again after waiting, because another thread may have opened the
                        // connection in the meantime.
                        if (_Connection == null)
                        {
                            _Connection = new SQLiteConnection(ConnectionString);
                            _Connection.Open(); 
                        }
                        if (_Connection.State == System.Data.ConnectionState.Broken || _Connection.State == System.Data.ConnectionState.Closed)
                        {
                            // Closing before opening resets a broken connection so that it can be
                            // reopened.
                            _Connection.Close();
                            _Connection.Open();
                        }
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                    finally
                    {
                        // Released in finally so that a failed Open does not leave later callers
                        // blocked.
                        loop.Release();
                    }
                }
                return _Connection;
            }
        }

        /// <summary>
        /// 压缩数据库
        /// </summary>
        public void CompressDatabase()
        {
            using (SQLiteCommand cmd = Connection.CreateCommand())
            {
                // VACUUM rebuilds the database file and reclaims unused pages.
                cmd.CommandText = "VACUUM";
                cmd.ExecuteNonQuery();
            }
        }


        public abstract bool Test();
    }
}
