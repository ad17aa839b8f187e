/*
 * Stores and reads calibration tasks in the T_CalibrationData table. Each task is one row keyed by
 * TaskID, holding its as-found and as-left test data as binary-serialized blobs, each with a
 * pass/fail status and a data version. Writes go through GetTaskRow, which loads the stored row or
 * builds a new one and fills it from the task, or through the step that sets as-left data from
 * as-found data; the list forms run these in one transaction that ends at the first task not
 * written. Reads rebuild tasks by deserializing the blobs, and a static helper turns a calibration
 * date and interval into a due date. Every write also stamps the current login user and time onto
 * both the row and the task object.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Data.SQLite;
using TalneRo.BizModel;
using TalneRo.Base;
using NLog;
namespace TalneRo.DataAccess.Biz
{
    /// <summary>
    /// Data access object of CalibrationTask class for database access in adapter layer
    /// </summary>
    /// <remarks>Technical Architecture Specification_040_Adapter Layer_L3 Design_Data access object of CalibrationTask class for</remarks>
    public class NewTaskDAO
    {
        /// <summary>
        /// Update the indicated Calibration Task
        /// </summary>
        /// <param name="task">calibration task</param>
        /// <returns>return true when update successfully, otherwise return false</returns>
        /// <remarks>Technical Architecture Specification_040_Adapter Layer_L3 Design_Update the calibration task</remarks>
        public bool Update(NewCalibrationTask task)
        {
            // Each method builds its own table adapter and points it at the shared
            // TalneRoSQLiteDatabase connection; this single-task form sets no explicit
            // transaction.
            TalneRo.DataAccess.TalneRoDataSetTableAdapters.T_CalibrationDataTableAdapter adapter
                = new DataAccess.TalneRoDataSetTableAdapters.T_CalibrationDataTableAdapter();
            adapter.Connection = TalneRoSQLiteDatabase.Instance.Connection;

            // GetTaskRow loads the stored row or builds and attaches a new one, and also stamps
            // the operator and date onto the task object, so the caller's task changes even if the
            // write below affects no row.
            TalneRoDataSet.T_CalibrationDataRow taskRow = GetTaskRow(adapter, task);
            // adapter.Update returns the number of rows inserted or updated; zero is reported as
            // false, and database errors reach the caller as exceptions because nothing here
            // catches them.
            return adapter.Update(taskRow) > 0;
        }
        /// <summary>
        /// update indicated calibration task info, update in transaction
        /// </summary>
        /// <param name="taskList">calibration task</param>
        /// <returns>return true when update successfully, otherwise return false</returns>
        /// <remarks>Technical Architecture Specification_040_Adapter Layer_L3 Design_update indicated calibration task info, update in</remarks>
        public bool Update(List<NewCalibrationTask> taskList)
        {
            // trans stays null if BeginTransaction throws, which is why the rollback branch checks
            // it before use.
            SQLiteTransaction trans = null;
            bool success = true;
            SQLiteConnection conn = TalneRoSQLiteDatabase.Instance.Connection;
            {
                try
                {
                    // All tasks of the list are written inside this one transaction, so either
                    // every row is kept or none is.
                    trans = conn.BeginTransaction();

                    TalneRo.DataAccess.TalneRoDataSetTableAdapters.T_CalibrationDataTableAdapter adapter
                        = new DataAccess.TalneRoDataSetTableAdapters.T_CalibrationDataTableAdapter();
                    adapter.Connection = TalneRoSQLiteDatabase.Instance.Connection;
                    // The adapter carries the transaction so that both the lookups in GetTaskRow
                    // and the writes run inside trans.
                    adapter.Transaction = trans;
                    // An empty list writes nothing, commits the empty transaction and returns
                    // true.
                    for (int i = 0; i < taskList.Count; i++)
                    {
                        TalneRoDataSet.T_CalibrationDataRow taskRow = GetTaskRow(adapter, taskList[i]);
                        // The first task whose row is not written stops the loop; later tasks are
                        // not processed, and the finally block rolls back the rows already
                        // written.
                        if (adapter.Update(taskRow) == 0)
                        {
                            success = false;
                            break;
                        }
                    }
                }
                catch (Exception e)
                { 
                    // The exception is logged and false is returned, but the finally block still
                    // runs first and rolls the transaction back because success is false.
                    success = false;
                    LogWrapper.Exception(e);
                    return false;
                }
                finally
                {
                    // The finally block is the only place the transaction ends: it commits when
                    // every row was written and rolls back otherwise.
                    try
                    {
                        // A commit that throws leaves nothing saved, so the result is false.
                        if (success)
                            trans.Commit();
                        else
                        {
                            if (trans != null)
                                trans.Rollback();
                        }
                    }
                    catch { success = false; }
                }
            }
            // Reached only when no exception left the loop; a commit that threw has already set
            // this to false.
            return success;
        }
        /// <summary>
        /// Finds the row for task.TaskID through taskAdapter, so the lookup uses that adapter's
        /// connection and transaction. The row is returned filled from the task but not saved; the
        /// caller passes it to adapter.Update.
        /// </summary>
        private TalneRoDataSet.T_CalibrationDataRow GetTaskRow(TalneRo.DataAccess.TalneRoDataSetTableAdapters.T_CalibrationDataTableAdapter taskAdapter, NewCalibrationTask task)
        {
            TalneRoDataSet.T_CalibrationDataDataTable taskTable = taskAdapter.GetDataByTaskID(task.TaskID);
            TalneRoDataSet.T_CalibrationDataRow taskRow = null;
            // With no stored row, a new one starts with both statuses at NotExec, so a side that
            // has no data stays marked as not executed.
            if (taskTable.Count == 0)
            {
                taskRow = taskTable.NewT_CalibrationDataRow();
                taskRow.TaskID = task.TaskID;
                taskRow.AssetID = task.Asset.AssetID;
                taskRow.AsFoundStatus = taskRow.AsLeftStatus = (short)((int)TaskExecStatus.NotExec);
                if (task.AsFoundData != null)
                {
                    // For a new row the as-found execute date, pass/fail status and current data
                    // version are set here; the version string is written to both the row and the
                    // task's data object.
                    task.AsFoundData.ExecuteDate = DateTime.Now;
                    taskRow.AsFoundStatus = task.AsFoundData.IsPass() ? (short)((int)TaskExecStatus.Passed) : (short)((int)TaskExecStatus.Failed);
                    taskRow.AsFoundDataVersion = task.AsFoundData.DataVersion = TestDataVersion.CurrentVersion.ToString();
                    try
                    {
                        // A serialization failure is only logged; the row is still added, without
                        // an as-found blob from this step.
                        MemoryStream stream = SerializerFactory.BinarySerialize(task.AsFoundData);
                        byte[] buffer = stream.GetBuffer();
                        taskRow.AsFoundData = buffer;
                    }
                    catch (Exception ex)
                    {
                        LogWrapper.Exception(ex);
                    }
                }
                // Attaching the row to the typed table is what makes adapter.Update insert it.
                taskTable.AddT_CalibrationDataRow(taskRow);
            }
            else
            {
                // An existing row keeps its stored as-found status and version; only its as-found
                // blob is rewritten below.
                taskRow = taskTable[0];
            }

            // Runs for new and existing rows alike, so for a new row the as-found data set above
            // is serialized again here.
            if (task.AsFoundData != null)
            {
                try
                {
                    MemoryStream stream = SerializerFactory.BinarySerialize(task.AsFoundData);
                    byte[] buffer = stream.GetBuffer();
                    taskRow.AsFoundData = buffer;
                }
                catch (Exception ex)
                {
                    LogWrapper.Exception(ex);
                }
            }
            // Unlike the as-found side, as-left data gets a new execute date, status and version
            // on every save, whether the row is new or already stored.
            if (task.AsLeftData != null)
            {
                task.AsLeftData.ExecuteDate = DateTime.Now;
                // IsPass true stores Passed and false stores Failed, each cast to short for the
                // column.
                taskRow.AsLeftStatus = task.AsLeftData.IsPass() ? (short)((int)TaskExecStatus.Passed) : (short)((int)TaskExecStatus.Failed);
                taskRow.AsLeftDataVersion = task.AsLeftData.DataVersion = TestDataVersion.CurrentVersion.ToString();
                try
                {
                    // On a serialization failure the error is logged and the as-left blob keeps
                    // its previous value, if any.
                    MemoryStream stream = SerializerFactory.BinarySerialize(task.AsLeftData);
                    byte[] buffer = stream.GetBuffer();
                    taskRow.AsLeftData = buffer;
                }
                catch (Exception ex)
                {
                    LogWrapper.Exception(ex);
                }
            }
            // The current login user and the present time go to both the row and the task, so the
            // in-memory task matches what is about to be stored.
            task.Operator = taskRow.Operator = GlobalParam.CurrentLoginUser;
            task.CalDate = taskRow.LastUpdateDate = DateTime.Now;
            return taskRow;
        }
        /// <summary>
        /// update as-left data use as-found data
        /// </summary>
        /// <param name="task">task</param>
        /// <returns>return true when update successfully, otherwise return false</returns>
        /// <remarks>Technical Architecture Specification_040_Adapter Layer_L3 Design_update as-left data use as-found data</remarks>
        public bool UpdateAsLeftUseAsFound(NewCalibrationTask task)
        {
            // Sets a task's as-left result from its as-found result without recomputing it; only a
            // stored row is changed, and a missing row gives false before anything is touched.
            TalneRo.DataAccess.TalneRoDataSetTableAdapters.T_CalibrationDataTableAdapter adapter
                = new DataAccess.TalneRoDataSetTableAdapters.T_CalibrationDataTableAdapter();
            adapter.Connection = TalneRoSQLiteDatabase.Instance.Connection;

            TalneRoDataSet.T_CalibrationDataDataTable taskTable = adapter.GetDataByTaskID(task.TaskID);
            if (taskTable.Count == 0)
                return false;
            // The as-found data object is assigned as the as-left data and then given the current
            // time and login user before it is serialized.
            task.AsLeftData = task.AsFoundData;
            task.AsLeftData.ExecuteDate = DateTime.Now;
            task.AsLeftData.Operator = GlobalParam.CurrentLoginUser;
            TalneRoDataSet.T_CalibrationDataRow taskRow = taskTable[0];
            try
            {
                // Only the as-left blob is rewritten; the stored as-found blob stays as it was,
                // and a serialization failure is logged and leaves the old as-left blob.
                MemoryStream stream = SerializerFactory.BinarySerialize(task.AsLeftData);
                byte[] buffer = stream.GetBuffer();
                taskRow.AsLeftData = buffer;
            }
            catch (Exception ex)
            {
                LogWrapper.Exception(ex);
            }
            // Version and status are copied from the row's as-found columns rather than recomputed
            // with IsPass, so a row stored with as-found Failed gets as-left Failed.
            taskRow.AsLeftDataVersion = taskRow.AsFoundDataVersion;
            taskRow.AsLeftStatus = taskRow.AsFoundStatus;
            task.CalDate = taskRow.LastUpdateDate = DateTime.Now;
            task.Operator = taskRow.Operator = GlobalParam.CurrentLoginUser;
            // True when the row was written; zero affected rows gives false.
            return adapter.Update(taskRow) > 0;
        }
        /// <summary>
        /// update as-found data use as-left data
        /// </summary>
        /// <param name="taskList">task list</param>
        /// <returns>return true when update successfully, otherwise return false</returns>
        /// <remarks>Technical Architecture Specification_040_Adapter Layer_L3 Design_update as-found data use as-left data</remarks>
        public bool UpdateAsLeftUseAsFound(List<NewCalibrationTask> taskList)
        {
            // Performs the same as-left-from-as-found step for each task in one transaction; a
            // missing row or a row not written stops the loop, and the finally block rolls
            // everything back.
            SQLiteTransaction trans = null;
            bool success = true;
            SQLiteConnection conn = TalneRoSQLiteDatabase.Instance.Connection;
            {
                try
                {
                    trans = conn.BeginTransaction();

                    TalneRo.DataAccess.TalneRoDataSetTableAdapters.T_CalibrationDataTableAdapter adapter
                        = new DataAccess.TalneRoDataSetTableAdapters.T_CalibrationDataTableAdapter();
                    adapter.Connection = TalneRoSQLiteDatabase.Instance.Connection;
                    adapter.Transaction = trans;
                    for (int i = 0; i < taskList.Count; i++)
                    {
                        // The lookup runs through the transaction-bound adapter, inside trans.
                        TalneRoDataSet.T_CalibrationDataDataTable taskTable = adapter.GetDataByTaskID(taskList[i].TaskID);
                        if (taskTable.Count == 0)
                        {
                            success = false;
                            break;
                        }
                        taskList[i].AsLeftData = taskList[i].AsFoundData;
                        taskList[i].AsLeftData.ExecuteDate = DateTime.Now;
                        taskList[i].AsLeftData.Operator = GlobalParam.CurrentLoginUser;
                        TalneRoDataSet.T_CalibrationDataRow taskRow = taskTable[0];
                        try
                        {
                            MemoryStream stream = SerializerFactory.BinarySerialize(taskList[i].AsLeftData);
                            byte[] buffer = stream.GetBuffer();
                            taskRow.AsLeftData = buffer;
                        }
                        catch (Exception ex)
                        {
                            LogWrapper.Exception(ex);
                        }
                        taskRow.AsLeftDataVersion = taskRow.AsFoundDataVersion;
                        taskRow.AsLeftStatus = taskRow.AsFoundStatus;
                        taskList[i].CalDate = taskRow.LastUpdateDate = DateTime.Now;
                        taskList[i].Operator = taskRow.Operator = GlobalParam.CurrentLoginUser;
                        if (adapter.Update(taskRow) == 0)
                        {
                            success = false;
                            break;
                        }
                        else//update CalibrationData in updatelist with fresh data (include taskid)
                        {
                            // After a successful write the list element is replaced by a task
                            // reread through GetTaskByID, so the caller's list changes in place.
                            // The reread can return null, and elements replaced before a later
                            // failure stay replaced even though their rows are rolled back.
                            taskList[i] = GetTaskByID(taskList[i].TaskID);
                        }
                    }
                }
                catch (Exception ex)
                {
                    // The exception is logged and false is returned after the finally block has
                    // rolled back.
                    success = false;
                    LogWrapper.Exception(ex);
                    return false;   
                }
                finally
                {
                    try
                    {
                        if (success)
                            trans.Commit();
                        else
                        {
                            if (trans != null)
                                trans.Rollback();
                        }
                    }
                    catch { success = false; }
                }
            }
            // Reached only when no exception left the loop; a commit that threw has set this to
            // false.
            return success;
        }
        /// <summary>
        /// get task info according to taskID
        /// </summary>
        /// <param name="taskID">taskID</param>
        /// <returns>return task info</returns>
        /// <remarks>Technical Architecture Specification_040_Adapter Layer_L3 Design_get task info according to taskID</remarks>
        public NewCalibrationTask GetTaskByID(string taskID)
        {
            // Rebuilds a task from its stored row. Returns null when no row exists or when either
            // non-null blob does not deserialize to NewCalibrationData.
            TalneRo.DataAccess.TalneRoDataSetTableAdapters.T_CalibrationDataTableAdapter adapter
                = new DataAccess.TalneRoDataSetTableAdapters.T_CalibrationDataTableAdapter();
            adapter.Connection = TalneRoSQLiteDatabase.Instance.Connection;

            TalneRoDataSet.T_CalibrationDataDataTable taskTable = adapter.GetDataByTaskID(taskID);
            if (taskTable.Count == 0)
                return null;
            TalneRoDataSet.T_CalibrationDataRow taskRow = taskTable[0];

            NewCalibrationTask task = new NewCalibrationTask();

            task.TaskID = taskID;

            // The task's calibration date is the row's LastUpdateDate, which every write in this
            // class sets to the time of saving.
            task.CalDate = taskRow.LastUpdateDate;

            task.Operator = taskRow.Operator;

            MemoryStream stream;
            // A null blob column leaves that side of the task null; a non-null blob is
            // deserialized, and a result that is not NewCalibrationData makes the whole read
            // return null.
            if (!taskRow.IsAsFoundDataNull())
            {
                stream = new MemoryStream(taskRow.AsFoundData);
                task.AsFoundData = SerializerFactory.BinaryDeserialize(typeof(NewCalibrationData), stream) as NewCalibrationData;
                if (task.AsFoundData == null)
                    return null;
                // The asset comes from the deserialized data, not from the row's AssetID, and
                // DataMapping is called on each side after it loads.
                task.Asset = task.AsFoundData.Asset;
                task.AsFoundData.DataMapping();
            }
            if (!taskRow.IsAsLeftDataNull())
            {
                stream = new MemoryStream(taskRow.AsLeftData);
                task.AsLeftData = SerializerFactory.BinaryDeserialize(typeof(NewCalibrationData), stream) as NewCalibrationData;
                if (task.AsLeftData == null)
                    return null;
                // When both sides exist, the asset from the as-left data is the one kept, because
                // it is assigned last.
                task.Asset = task.AsLeftData.Asset;
                task.AsLeftData.DataMapping();
            }
            return task;
        }
        /// <summary>
        /// Get the incomplete task according to the indicated conditions
        /// </summary>
        /// <param name="assetID">assetID</param>
        /// <returns>return incomplete task</returns>
        /// <remarks>Technical Architecture Specification_040_Adapter Layer_L3 Design_Get the incomplete task according to the indicated</remarks>
        public NewCalibrationTask GetUnfinishedTask(string assetID)
        {
            // Only the most recently updated row of the asset is read, through ordering by
            // LastUpdateDate descending with limit 1.
            string strSql = @"select * from T_CalibrationData t where t.AssetID=@AssetID order by t.LastUpdateDate desc  limit 1";
            SQLiteCommand cmd = new SQLiteCommand(strSql, TalneRoSQLiteDatabase.Instance.Connection);
            cmd.Parameters.Add(new SQLiteParameter("@AssetID", assetID));
            SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd);
            TalneRoDataSet.T_CalibrationDataDataTable taskTable = new TalneRoDataSet.T_CalibrationDataDataTable();
            adapter.Fill(taskTable);
            // The task counts as unfinished when that newest row has no as-left blob or an empty
            // one. Example: a row updated at 09:00 without as-left data and a newer one at 10:00
            // with it gives null, because the older row is never examined.
            if (taskTable.Count == 0 || (!taskTable[0].IsAsLeftDataNull() && taskTable[0].AsLeftData.Length > 0))
                return null;
            // The row is read again by TaskID so that the returned task has its data deserialized;
            // that read can also yield null.
            return GetTaskByID(taskTable[0].TaskID);
        }
        /// <summary>
        /// Get calibration history of an asset
        /// </summary>
        /// <param name="assetID"> Asset ID </param>
        public TalneRoDataSet.T_CalibrationDataDataTable GetTasksByAssetID(string assetID)
        {
            // Returns every row of the asset, newest first, as the raw typed table with the blobs
            // left undeserialized.
            string strSql = @"select * FROM  T_CalibrationData t WHERE   t.AssetID=@AssetID order by t.LastUpdateDate desc";
            SQLiteCommand cmd = new SQLiteCommand(strSql, TalneRoSQLiteDatabase.Instance.Connection);
            cmd.Parameters.Add(new SQLiteParameter("@AssetID", assetID));
            SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd);
            TalneRoDataSet.T_CalibrationDataDataTable taskTable = new TalneRoDataSet.T_CalibrationDataDataTable();
            adapter.Fill(taskTable);
            return taskTable;
        }


        /// <summary>
        /// Deleting a task with no row counts as success. Otherwise the row is marked deleted and
        /// adapter.Update issues the DELETE, and true means a row was removed.
        /// </summary>
        public bool Delete(string taskID)
        {
            TalneRo.DataAccess.TalneRoDataSetTableAdapters.T_CalibrationDataTableAdapter adapter
                = new DataAccess.TalneRoDataSetTableAdapters.T_CalibrationDataTableAdapter();
            adapter.Connection = TalneRoSQLiteDatabase.Instance.Connection;

            TalneRoDataSet.T_CalibrationDataDataTable taskTable = adapter.GetDataByTaskID(taskID);
            if (taskTable.Count == 0)
                return true;
            taskTable[0].Delete();
            return adapter.Update(taskTable) > 0;
        }

        /// <summary>
        /// The adapter uses the transaction's own connection and joins the transaction, so the
        /// delete is kept or undone by the caller's commit or rollback; trans must not be null.
        /// </summary>
        public bool Delete(string taskID, SQLiteTransaction trans)
        {
            TalneRo.DataAccess.TalneRoDataSetTableAdapters.T_CalibrationDataTableAdapter adapter
               = new DataAccess.TalneRoDataSetTableAdapters.T_CalibrationDataTableAdapter();
            adapter.Connection = trans.Connection;
            adapter.Transaction = trans;

            TalneRoDataSet.T_CalibrationDataDataTable taskTable = adapter.GetDataByTaskID(taskID);
            if (taskTable.Count == 0)
                return true;
            taskTable[0].Delete();
            return adapter.Update(taskTable) > 0;
        }
        /// <summary>
        /// Defaultly fetch last 6 calibration records for pending task form
        /// </summary>
        public System.Data.DataTable GetRecentCalibration()
        {
            // Returns the six most recently updated rows joined to T_Asset, or fewer if fewer
            // exist. A row with no matching asset is dropped by the inner join, and LastUpdateDate
            // comes back under the column name CalDate.
            string strSql = @"select t.TaskID, t.LastUpdateDate as CalDate,a.AssetNo,a.AssetType FROM  T_CalibrationData t INNER JOIN T_Asset a ON t.AssetID=a.AssetID order by t.LastUpdateDate desc limit 6";

            SQLiteCommand cmd = new SQLiteCommand(strSql, TalneRoSQLiteDatabase.Instance.Connection);

            System.Data.DataTable data = new System.Data.DataTable();
            SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd);
            adapter.Fill(data);
            return data;
        }

        #region Static Function

        /// <summary>
        /// Compute calibration due date by each calibration interval setting
        /// </summary>
        /// <param name="calibrationDate">calibration date</param>
        /// <param name="interval">interval</param>
        /// <param name="intervalType">interval type</param>
        /// <returns>return calibration due date</returns>
        /// <remarks>Technical Architecture Specification_040_Adapter Layer_L3 Design_Compute calibration due date by each calibration</remarks>
        public static DateTime ComputeDueDate(DateTime calibrationDate, int interval, CalibrationIntervalType intervalType)
        {
            // Weeks, Months and Years each have a branch; any other interval type falls to the
            // last branch and is counted in days.
            if (intervalType == CalibrationIntervalType.Weeks)
            {
                // Example: an interval of 3 weeks adds 21 days.
                return calibrationDate.AddDays(interval * 7);
            }
            else if (intervalType == CalibrationIntervalType.Months)
            {
                // AddMonths keeps the day of the month but clamps it to the target month's last
                // day, so the 31st plus one month in a 30-day month lands on the 30th.
                return calibrationDate.AddMonths(interval);
            }
            else if (intervalType == CalibrationIntervalType.Years)
            {
                // AddYears moves a leap day to the 28th of February in a non-leap year.
                return calibrationDate.AddYears(interval);
            }
            else
            {
                // A result outside the DateTime range makes AddDays throw
                // ArgumentOutOfRangeException.
                return calibrationDate.AddDays(interval);
            }
        }
        #endregion
    }
}
