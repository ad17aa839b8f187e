/*
 * Loads, converts and deletes calibration tasks in the SQLite database and runs report-style
 * queries over them. A task is stored as one T_Cal_Task row plus T_Cal_Task_Data rows, one per
 * as-found or as-left subtask. GetTaskByID rebuilds a CalibrationTask from these rows, and
 * ConvertSubTaskToDataRow maps a subtask back onto a data row. The transactional Delete overload
 * removes the task's linked manufacturer, customer, location, profile, model, reference, asset,
 * data and task rows on one transaction. The single-argument Delete wraps that overload,
 * committing or rolling back in one place.
 */
using System;
using System.Data;
using System.Data.SQLite;
using System.Data.Common;
using System.IO;
using TalneRo.BizModel;
using TalneRo.DataAccess.TalneRoDataSetTableAdapters;
using TalneRo.Base;
using NLog;

namespace TalneRo.DataAccess
{
    /// <summary>
    /// Holds no fields, so instances share nothing; each call builds its own DAOs and table
    /// adapters, and every query uses the connection owned by the TalneRoSQLiteDatabase singleton.
    /// </summary>
    public class TaskDAO
    {
        #region Update

        /// <summary>
        /// this method is reserved. not implemented.
        /// </summary>
        public bool Update(CalibrationSubTask subtask)
        {
            // Returns false for any subtask and touches no data.
            return false;
        }

        /// <summary>
        /// this method is reserved. not implemented.
        /// </summary>
        public bool UseAsFoundForAsLeft(CalibrationTask task)
        {
            // Returns false for any task and touches no data.
            return false;
        }

        #endregion

        #region Delete

        /// <summary>
        /// Delete a task.
        /// This method will also delete objects which have relationship with this task, such as asset and the as-found/as-left task.
        /// </summary>
        public bool Delete(CalibrationTask task)
        {
            // Stays null if BeginTransaction throws; the catch then clears toCommit, so the commit
            // branch in finally never runs with a null transaction.
            SQLiteTransaction trans = null;
            bool toCommit = true;

            // Uses the shared singleton connection as it is; this method neither opens nor closes
            // it.
            SQLiteConnection conn = TalneRoSQLiteDatabase.Instance.Connection;
            {
                try
                {
                    trans = conn.BeginTransaction();
                    // The transaction is rolled back when the inner delete reports failure or an
                    // exception is thrown; otherwise the finally block commits it.
                    if (!Delete(task, trans))
                    {
                        toCommit = false;
                        return false;
                    }
                }
                catch (Exception ex)
                {
                    LogWrapper.Exception(ex);
                    toCommit = false;
                    return false;
                }
                finally
                {
                    try
                    {
                        if (toCommit)
                            trans.Commit();
                        else
                        {
                            if (trans != null)
                                trans.Rollback();
                        }
                    }
                    catch
                    {
                        // A commit or rollback that throws is swallowed here and reported to the
                        // caller as false.
                        toCommit = false;
                    }
                }
            }

            // True only when the inner delete succeeded and the commit did not throw.
            return toCommit;
        }

        /// <summary>
        /// Delete a task.
        /// This method will also delete objects which have relationship with this task, such as asset and the as-found/as-left task.
        /// </summary>
        public bool Delete(CalibrationTask task, SQLiteTransaction trans)
        {
            bool result = true;

            // Deletes run in a fixed order: manufacturers, customer, location, profiles, model,
            // references, asset, task data rows, then the task row. The first step that returns
            // false or throws stops the sequence. Rows already deleted are not restored here; that
            // is left to the caller's rollback.
            try
            {
                // The connection is taken from the transaction so the table adapters below run on
                // the same connection the transaction belongs to.
                SQLiteConnection conn = trans.Connection;

                #region manufacture
                ManufacturersDAO manufacturerDAO = new ManufacturersDAO();
                // Each DAO gets the same transaction, so one rollback by the caller undoes every
                // step.
                manufacturerDAO.Transaction = trans;

                // Remains "" when the asset has no manufacturer or its ID is GlobalParam.Unknown;
                // the later comparisons then exclude nothing extra.
                string monManufacturerID = "";

                if (task.Asset.Manufacturer != null
                    && task.Asset.Manufacturer.ManufacturerID != GlobalParam.Unknown)
                {
                    monManufacturerID = task.Asset.Manufacturer.ManufacturerID;
                    result = manufacturerDAO.Delete(monManufacturerID);
                    if (!result)
                        return false;
                }

                string monFoundManufacturer = "";

                // Skips a manufacturer already deleted for the asset. If the asset and the
                // as-found reference both use manufacturer "M1", only the first block deletes
                // "M1".
                if (task.AsFoundTask != null
                    && task.AsFoundTask.TaskReference != null
                    && task.AsFoundTask.TaskReference.Manufacturer != null
                    && task.AsFoundTask.TaskReference.Manufacturer.ManufacturerID != monManufacturerID
                    && task.AsFoundTask.TaskReference.Manufacturer.ManufacturerID != GlobalParam.Unknown)
                {
                    monFoundManufacturer = task.AsFoundTask.TaskReference.Manufacturer.ManufacturerID;
                    result = manufacturerDAO.Delete(monFoundManufacturer);
                    if (!result)
                        return false;
                }

                string monLeftManufacturer = "";

                // Compared against both earlier IDs, so one manufacturer shared by the asset and
                // both subtask references is deleted once.
                if (task.AsLeftTask != null
                    && task.AsLeftTask.TaskReference != null
                    && task.AsLeftTask.TaskReference.Manufacturer != null
                    && task.AsLeftTask.TaskReference.Manufacturer.ManufacturerID != monManufacturerID
                    && task.AsLeftTask.TaskReference.Manufacturer.ManufacturerID != monFoundManufacturer
                    && task.AsLeftTask.TaskReference.Manufacturer.ManufacturerID != GlobalParam.Unknown)
                {
                    monLeftManufacturer = task.AsLeftTask.TaskReference.Manufacturer.ManufacturerID;
                    result = manufacturerDAO.Delete(monLeftManufacturer);
                    if (!result)
                        return false;
                }

                #endregion

                #region customer
                CustomerDAO customerDAO = new CustomerDAO();
                customerDAO.Transaction = trans;

                // Customers and locations with the GlobalParam.Unknown ID are skipped, as with
                // manufacturers.
                if (task.Asset.Customer != null
                    && task.Asset.Customer.CustomerID != GlobalParam.Unknown)
                {
                    result = customerDAO.Delete(task.Asset.Customer.CustomerID);
                    if (!result)
                        return false;
                }
                #endregion

                #region location
                LocationDAO locationDAO = new LocationDAO();
                locationDAO.Transaction = trans;

                if (task.Asset.Location != null
                    && task.Asset.Location.ID != GlobalParam.Unknown)
                {
                    result = locationDAO.Delete(task.Asset.Location.ID);
                    if (!result)
                        return false;
                }

                #endregion

                #region profile
                ProfileDAO profileDAO = new ProfileDAO();
                profileDAO.Transaction = trans;

                // Profiles have no Unknown check. The as-left profile is skipped only when its ID
                // equals the as-found profile ID.
                string monProfileID = "";
                if (task.AsFoundTask != null
                    && task.AsFoundTask.TaskProfile != null)
                {
                    monProfileID = task.AsFoundTask.TaskProfile.ProfileID;
                    result = profileDAO.Delete(task.AsFoundTask.TaskProfile.ProfileID);
                    if (!result)
                        return false;
                }

                if (task.AsLeftTask != null
                    && task.AsLeftTask.TaskProfile != null
                    && task.AsLeftTask.TaskProfile.ProfileID != monProfileID)
                {
                    result = profileDAO.Delete(task.AsLeftTask.TaskProfile.ProfileID);
                    if (!result)
                        return false;
                }
                #endregion

                #region model
                ModelDAO modelDAO = new ModelDAO();
                modelDAO.Transaction = trans;

                // The model is deleted whenever the asset has one, with no Unknown check.
                if (task.Asset.Model != null)
                {
                    result = modelDAO.Delete(task.Asset.Model.ModelID);
                    if (!result)
                        return false;
                }
                #endregion

                #region reference
                ReferenceDAO referenceDAO = new ReferenceDAO();
                referenceDAO.Transaction = trans;

                // Same de-duplication as profiles: a reference shared by both subtasks is deleted
                // once.
                string monFoundRefID = "";
                if (task.AsFoundTask != null
                    && task.AsFoundTask.TaskReference != null)
                {
                    monFoundRefID = task.AsFoundTask.TaskReference.ReferenceID;
                    result = referenceDAO.Delete(task.AsFoundTask.TaskReference.ReferenceID);
                    if (!result)
                        return false;
                }

                if (task.AsLeftTask != null
                    && task.AsLeftTask.TaskReference != null
                    && task.AsLeftTask.TaskReference.ReferenceID != monFoundRefID)
                {
                    result = referenceDAO.Delete(task.AsLeftTask.TaskReference.ReferenceID);
                    if (!result)
                        return false;
                }
                #endregion

                AssetDAO assetDAO = new AssetDAO();
                assetDAO.Transaction = trans;

                // The asset is removed only after all of its related records above were deleted
                // without error.
                result = assetDAO.Delete(task.Asset.AssetID);
                if (!result)
                    return false;

                #region task data
                T_Cal_Task_DataTableAdapter taskDataAdapter = new T_Cal_Task_DataTableAdapter();
                taskDataAdapter.Connection = conn;
                taskDataAdapter.Transaction = trans;

                // Rows are only marked deleted here; the adapter's Update below sends the deletes
                // inside the transaction.
                TalneRoDataSet.T_Cal_Task_DataDataTable taskDataTable = taskDataAdapter.GetDataByTaskID(task.TaskID);
                foreach (TalneRoDataSet.T_Cal_Task_DataRow row in taskDataTable)
                {
                    row.Delete();
                }

                // Update returns the number of affected rows, so a task with no data rows yields 0
                // and the whole delete reports false.
                result = (taskDataAdapter.Update(taskDataTable) > 0);
                if (!result)
                    return false;
                #endregion

                #region task
                T_Cal_TaskTableAdapter taskAdapter = new T_Cal_TaskTableAdapter();
                taskAdapter.Connection = conn;
                taskAdapter.Transaction = trans;

                TalneRoDataSet.T_Cal_TaskDataTable taskTable = taskAdapter.GetDataByID(task.TaskID);
                // If no task row exists, nothing is marked, Update affects 0 rows and the delete
                // fails.
                if (taskTable.Count > 0)
                    taskTable[0].Delete();

                result = (taskAdapter.Update(taskTable) > 0);
                if (!result)
                    return false;
                #endregion
            }
            catch (Exception ex)
            {
                // Includes the NullReferenceException raised when task.Asset is null. Exceptions
                // from the nested DAOs are logged and turned into false, and the caller rolls
                // back.
                LogWrapper.Exception(ex);
                return false;
            }

            return true;
        }

        #endregion

        #region get

        /// <summary>
        /// Get calibration task
        /// </summary>
        public CalibrationTask GetTaskByID(string taskID)
        {
            // Reads without a transaction on the shared connection.
            TalneRoDataSet.T_Cal_TaskDataTable taskTable =
                new T_Cal_TaskTableAdapter()
                {
                    Connection = TalneRoSQLiteDatabase.Instance.Connection
                }.
                    GetDataByID(taskID);

            // The method returns null in four cases: no task row, no asset row, no data rows, or
            // no as-found subtask.
            if (taskTable.Count == 0)
                return null;

            TalneRoDataSet.T_Cal_TaskRow taskRow = taskTable[0];

            CalibrationTask preTask = new CalibrationTask();
            preTask.TaskID = taskRow.TaskID;
            preTask.CalDate = taskRow.CalDate;
            preTask.LastUpdateUser = taskRow.LastUpdateUser;
            preTask.Remark = taskRow.Remark;

            TalneRoDataSet.T_AssetDataTable assetTable =
                new T_AssetTableAdapter()
                {
                    Connection = TalneRoSQLiteDatabase.Instance.Connection
                }.
                    GetDataByID(taskRow.AssetID);

            if (assetTable.Count == 0)
                return null;

            preTask.Asset = new AssetDAO().ConvertToObject(assetTable[0]);

            TalneRoDataSet.T_Cal_Task_DataDataTable taskDataTable =
                new T_Cal_Task_DataTableAdapter()
                {
                    Connection = TalneRoSQLiteDatabase.Instance.Connection
                }.
                    GetDataByTaskID(taskRow.TaskID);

            if (taskDataTable.Count == 0)
                return null;

            ProfileDAO profileDAO = new ProfileDAO();
            ReferenceDAO referenceDAO = new ReferenceDAO();

            foreach (TalneRoDataSet.T_Cal_Task_DataRow taskDataRow in taskDataTable.Rows)
            {
                CalibrationSubTask subtask = new CalibrationSubTask(preTask);
                subtask.SubTaskID = taskDataRow.SubTaskID;
                // Stored integers are cast straight to SubTaskType and, below,
                // CalibrationTaskStatus with no range check.
                subtask.SubTaskType = (SubTaskType)taskDataRow.SubTaskType;
                subtask.TaskProfile = profileDAO.GetProfile(taskDataRow.ProfileID);
                subtask.TaskReference = referenceDAO.GetReference(taskDataRow.ReferenceID);
                subtask.ExecuteDate = taskDataRow.ExecuteDate;
                subtask.TaskStatus = (CalibrationTaskStatus)taskDataRow.Passed;
                subtask.STDDecimals = taskDataRow.STDDecimals;
                subtask.UUTDecimals = taskDataRow.UUTDecimals;
                subtask.Temperature = taskDataRow.Temperature;
                subtask.TemperatureUnit = taskDataRow.TemperatureUnit;
                // A NULL unit column falls back to "kPa", and a NULL pressure becomes float.NaN.
                // This keeps rows without these columns readable.
                subtask.AtmosphericPressureUnit = taskDataRow.IsAtmosphericPressureUnitNull() ? "kPa" : taskDataRow.AtmosphericPressureUnit;
                subtask.Humidity = taskDataRow.Humidity;
                subtask.AtmosphericPressure = taskDataRow.IsAtmosphericPressureNull() ? float.NaN : taskDataRow.AtmosphericPressure;

                // The stored bytes are deserialized with SerializerFactory. A failure is logged
                // and the subtask keeps whatever CalibrationData its constructor gave it, so
                // loading continues.
                if (!taskDataRow.IsCalDataNull())
                {
                    try
                    {
                        MemoryStream srInputStream = new MemoryStream(taskDataRow.CalData);
                        subtask.CalibrationData = SerializerFactory.BinaryDeserialize(typeof(CalibrationData), srInputStream) as CalibrationData;
                    }
                    catch (Exception ex)
                    {
                        LogWrapper.Exception(ex);
                    }
                }

                subtask.DecodingClass = taskDataRow.DecodingClass;
                subtask.LastUpdateUser = taskDataRow.LastUpdateUser;

                // Any type other than AsFound is treated as as-left. If two rows share a type, the
                // later row in the table replaces the earlier one.
                if (subtask.SubTaskType == SubTaskType.AsFound)
                {
                    preTask.AsFoundTask = subtask;
                }
                else
                {
                    preTask.AsLeftTask = subtask;
                }
            }

            // A task without an as-found row is treated as not loadable.
            if (preTask.AsFoundTask == null)
            {
                return null;
            }

            if (preTask.AsLeftTask == null)
            {
                // A missing as-left row is replaced by a fresh as-left subtask linked to this
                // task, so callers can rely on AsLeftTask being non-null.
                preTask.AsLeftTask = new CalibrationSubTask(preTask, SubTaskType.AsLeft);
            }

            //cert.
            preTask.Cert = new CertDAO().GetCertificateByTask(preTask.TaskID);

            return preTask;
        }

        /// <summary>
        /// Get tasks which belongs to the specific asset.
        /// </summary>
        public DataTable GetTasksByAssetID(string assetID)
        {
            // Matches tasks whose asset's ParentID equals the given ID, not the asset's own ID.
            // The left join keeps tasks without a certificate, with CertNo and ExpireDate as NULL.
            // Rows come newest CalDate first.
            String cmdTxt = "select t.TaskID, t.CalDate, t.AsFoundStatus, t.AsLeftStatus, c.CertNo, c.ExpireDate " +
                            " FROM  T_Cal_Task t " +
                            " LEFT OUTER JOIN T_Certificate c ON t.TaskID=c.TaskID " +
                            " WHERE   t.AssetID in (select AssetID from T_Asset where ParentID=@AssetID) order by t.CalDate desc";

            SQLiteCommand cmd = new SQLiteCommand(cmdTxt, TalneRoSQLiteDatabase.Instance.Connection);
            cmd.Parameters.Add(new SQLiteParameter("@AssetID", assetID));

            SQLiteDataAdapter da = new SQLiteDataAdapter(cmd);
            DataTable dt = new DataTable();

            da.Fill(dt);

            return dt;
        }

        /// <summary>
        /// Get the unfinished cal task for specific asset.
        /// </summary>
        public TalneRoDataSet.T_Cal_TaskRow GetUnfinishedTask(string assetID)
        {
            // The subquery picks the single child asset (ParentID = assetID) with the latest
            // UpdateDate. The outer query returns that asset's task rows.
            String cmdTxt = "select * from T_CAL_TASK t where t.ASSETID=" +
                            "(SELECT   AssetID FROM  T_Asset a WHERE   (ParentID = @AssetID) ORDER BY UpdateDate  " +
                            " desc  limit 1)";

            SQLiteCommand cmd = new SQLiteCommand(cmdTxt, TalneRoSQLiteDatabase.Instance.Connection);
            cmd.Parameters.Add(new SQLiteParameter("@AssetID", assetID));

            SQLiteDataAdapter da = new SQLiteDataAdapter(cmd);
            TalneRoDataSet.T_Cal_TaskDataTable dt = new TalneRoDataSet.T_Cal_TaskDataTable();

            da.Fill(dt);
            // Only the first returned row is examined. It is returned only while its AsLeftStatus
            // is still None; otherwise, or when no row matches, the result is null.
            if (dt.Count == 0 || dt[0].AsLeftStatus != (int)CalibrationTaskStatus.None)
            {
                return null;
            }
            else
            {
                return dt[0];
            }
        }

        /// <summary>
        /// convert CalibrationSubTask object to T_CAL_TASK_DATA row.
        /// </summary>
        public void ConvertSubTaskToDataRow(CalibrationSubTask subtask, TalneRoDataSet.T_Cal_Task_DataRow dataRow)
        {
            // Missing profile or reference is stored as "". ExecuteDate is set to the current time
            // rather than copied from the subtask. LastUpdateUser comes from the logged-in user
            // rather than the subtask.
            dataRow.SubTaskID = subtask.SubTaskID;
            dataRow.SubTaskType = (int)subtask.SubTaskType;
            dataRow.TaskID = subtask.Task.TaskID;
            dataRow.ProfileID = subtask.TaskProfile != null ? subtask.TaskProfile.ProfileID : "";
            dataRow.ReferenceID = subtask.TaskReference != null ? subtask.TaskReference.ReferenceID : "";
            dataRow.ExecuteDate = DateTime.Now;
            dataRow.Passed = (int)subtask.TaskStatus;
            dataRow.UUTDecimals = subtask.UUTDecimals;
            dataRow.STDDecimals = subtask.STDDecimals;
            // Temperature, humidity and pressure are narrowed to float. A NaN pressure stays NaN,
            // and GetTaskByID reads that back as-is.
            dataRow.Temperature = (float)subtask.Temperature;
            dataRow.TemperatureUnit = subtask.TemperatureUnit;
            dataRow.Humidity = (float)subtask.Humidity;
            dataRow.AtmosphericPressure = (float)subtask.AtmosphericPressure;
            dataRow.AtmosphericPressureUnit = subtask.AtmosphericPressureUnit;

            // When CalibrationData is null, or serialization throws and is logged, CalData keeps
            // its previous value in the row.
            if (subtask.CalibrationData != null)
            {
                try
                {
                    MemoryStream mSream = SerializerFactory.BinarySerialize(subtask.CalibrationData);
                    Byte[] memoryBuffer = mSream.GetBuffer();
                    dataRow.CalData = memoryBuffer;
                }
                catch (Exception ex)
                {
                    LogWrapper.Exception(ex);
                }
            }

            dataRow.DecodingClass = subtask.DecodingClass;
            dataRow.LastUpdateUser = GlobalParam.CurrentLoginUser;
        }

        /// <summary>
        /// Calculate the due date.
        /// </summary>
        public static DateTime ComputeDueDate(DateTime calibrationDate, int interval, CalibrationIntervalType intervalType)
        {
            // Weeks are converted to days, so a 2-week interval from March 1 gives March 15.
            if (intervalType == CalibrationIntervalType.Weeks)
            {
                return calibrationDate.AddDays(interval * 7);
            }
            else if (intervalType == CalibrationIntervalType.Months)
            {
                // AddMonths clamps to the month's last day, so Jan 31 plus 1 month gives Feb 28,
                // or Feb 29 in a leap year.
                return calibrationDate.AddMonths(interval);
            }
            else if (intervalType == CalibrationIntervalType.Years)
            {
                return calibrationDate.AddYears(interval);
            }
            else
            {
                // Any other interval type, including days, adds the interval as whole days.
                return calibrationDate.AddDays(interval);
            }
        }

        #endregion

        #region plugin
        /// <summary>
        /// Get most recent calibrations
        /// </summary>
        public DataTable GetRecentCalibration()
        {
            // Returns at most six rows, newest CalDate first. The inner join drops tasks whose
            // AssetID has no T_Asset row.
            string cmdTxt = "select t.TaskID, t.CalDate,a.AssetNo,a.AssetType FROM  T_Cal_Task t INNER JOIN T_Asset a " +
                " ON t.AssetID=a.AssetID order by t.CalDate desc limit 6";

            SQLiteCommand cmd = new SQLiteCommand(cmdTxt, TalneRoSQLiteDatabase.Instance.Connection);
            DataTable dt = new DataTable();

            SQLiteDataAdapter sda = new SQLiteDataAdapter(cmd);
            sda.Fill(dt);
            return dt;
        }
        #endregion
    }
}
