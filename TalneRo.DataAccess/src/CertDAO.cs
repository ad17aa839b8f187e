/*
 * Reads, counts, creates and searches certificates in T_Certificate on the shared
 * TalneRoSQLiteDatabase connection. BuildCertificate forms the next certificate number from the
 * settings held by SystemSetDAO and inserts a row whose expiry date is computed from the task's
 * calibration date and its model's interval. It advances and saves the stored counter only after a
 * successful insert. The two query methods build SQL with optional filters, one over certificates
 * and one over calibration tasks that have no certificate yet, and ConvertToObject turns a row
 * into a Certificate for the readers.
 */
using System;
using System.Data;
using System.Data.SQLite;
using TalneRo.BizModel;
using TalneRo.DataAccess.Biz;
using TalneRo.Base;
namespace TalneRo.DataAccess
{
    public class CertDAO
    {
        /// <summary>
        /// Created with each instance and bound to the shared connection in the constructor; the
        /// query methods build their own SQLiteDataAdapter instead of using it.
        /// </summary>
        TalneRo.DataAccess.TalneRoDataSetTableAdapters.T_CertificateTableAdapter adapter = new DataAccess.TalneRoDataSetTableAdapters.T_CertificateTableAdapter();

        public CertDAO()
        {
            adapter.Connection = TalneRoSQLiteDatabase.Instance.Connection;
        }
        /// <summary>
        /// Get certificate according to the related task ID
        /// </summary>
        /// <param name="taskID"> Calibration task ID </param>
        public Certificate GetCertificateByTask(string taskID)
        {
            // Only the first matching row is converted; null means the task has no certificate.
            TalneRoDataSet.T_CertificateDataTable certTable = adapter.GetDataByTaskID(taskID);
            if (certTable.Count == 0)
                return null;
            return ConvertToObject(certTable[0]);
        }
        /// <summary>
        /// Get total quantity of certificate
        /// </summary>
        public int GetCount()
        {
            // A null or non-integer scalar counts as zero.
            object obj = adapter.GetCount();
            int count = 0;
            if (obj == null || !int.TryParse(obj.ToString(), out count))
            {
                return 0;
            }
            return count;
        }

        /// <summary>
        /// Build certificate for cal task
        /// </summary>
        /// <param name="task">calibration task</param>
        /// <returns>return true if build certificate successfully, otherwise return false</returns>
        public bool BuildCertificate(CalibrationTask task)
        {
            // These starting values are all replaced by the settings read next. int.Parse throws
            // FormatException if Cert-NextCertificateNo or Cert-CertLength is not a whole number,
            // and asset types are distinguished only when DistinguishAssetType is exactly the
            // string 1.
            int nextCertNo = 1;
            int certLenth = 7;
            string strCertNo;
            string certPrefix = "";
            string certPostfix = "";

            bool distinguishAssetType = false;
            //get the next certificate No
            nextCertNo = int.Parse(SystemSetDAO.Instance["Cert-NextCertificateNo"]);

            //get cert No length
            certLenth = int.Parse(SystemSetDAO.Instance["Cert-CertLength"]);

            //get cert No prefix
            certPrefix = SystemSetDAO.Instance["Cert-Prefix"];

            //get cert No postfix
            certPostfix = SystemSetDAO.Instance["Cert-Postfix"];

            //get assetType enable status
            distinguishAssetType = SystemSetDAO.Instance["DistinguishAssetType"].Equals("1") ? true : false;

            //combine cert No
            if (!distinguishAssetType)
                strCertNo = string.Format("{0}{1}{2}", certPrefix, nextCertNo.ToString().PadLeft(certLenth, '0'), certPostfix);
            else
            {
                // With asset types distinguished, a hyphen and the asset type's enum name follow
                // the postfix. Example: prefix CAL, next number 42, length 7 and an empty postfix
                // give CAL0000042, or CAL0000042-Gauge for a Gauge asset. PadLeft never shortens,
                // so 12345678 with length 7 stays eight digits.
                strCertNo = string.Format("{0}{1}{2}-{3}",
                                certPrefix,
                                nextCertNo.ToString().PadLeft(certLenth, '0'),
                                certPostfix,
                                task.Asset.AssetType.ToString());
            }
            // A fresh typed table holds the new row so that adapter.Update inserts it.
            TalneRoDataSet.T_CertificateDataTable certTable = new TalneRoDataSet.T_CertificateDataTable();
            TalneRoDataSet.T_CertificateRow certRow = certTable.NewT_CertificateRow();

            certRow.CertID = TalneRoGuid.NewGuid();
            certRow.CertNo = strCertNo;
            certRow.TaskID = task.TaskID;
            certRow.BuildDate = DateTime.Now;
            // The expiry date counts from the as-left execute date when the task has as-left data,
            // otherwise from the task's CalDate, and TaskDAO.ComputeDueDate adds the model's
            // calibration interval to it.
            DateTime calDate = task.CalDate;
            if (task.AsLeftTask != null)
            {
                calDate = task.AsLeftTask.ExecuteDate;
            }
            certRow.ExpireDate = TaskDAO.ComputeDueDate(calDate, task.Asset.Model.CalibrationInterval, task.Asset.Model.CalibrationIntervalType);
            certRow.CertStatus = (short)((int)CertStatus.InService);
            certRow.Remark = "";
            certRow.CreateUser = GlobalParam.CurrentLoginUser;
            certTable.AddT_CertificateRow(certRow);
            // The task's Cert is set and the counter is advanced only when the insert wrote a row,
            // so a failed insert leaves the same number for the next attempt.
            bool result = adapter.Update(certRow) > 0;
            if (result)
            {
                task.Cert = ConvertToObject(certRow);
                // Pre-increment stores one more than the number just used: 42 used, 43 saved.
                SystemSetDAO.Instance["Cert-NextCertificateNo"] = (++nextCertNo).ToString();
                SystemSetDAO.Instance.Save();
            }
            return result;
        }
        /// <summary>
        /// Query archived certificate information by multiple conditions
        /// </summary>
        /// <param name="startBuildDate">query satrt date</param>
        /// <param name="endBuildDate">query end date</param>
        /// <param name="certNo">cert No</param>
        /// <param name="assetType">asset type</param>
        /// <param name="assetNo">asset No</param>
        /// <returns>return certificate info</returns>
        public DataTable QueryArchivedCertificate(DateTime startBuildDate, DateTime endBuildDate, string certNo, int assetType, string assetNo)
        {
            // Joins certificates to their T_Cal_Task row and asset, keeping build dates from
            // startBuildDate inclusive up to endBuildDate exclusive.
            string strSql = @"SELECT   c.CertID, c.TaskID, c.CertNo, c.BuildDate, c.ExpireDate, c.CertStatus, c.Remark, c.CreateUser,t.AssetID, t.CalDate, t.AsFoundStatus, t.AsLeftStatus, a.AssetType, a.AssetNo, a.SerialNumber " +
                "FROM      T_Certificate c INNER JOIN " +
                " T_Cal_Task t ON c.TaskID = t.TaskID INNER JOIN " +
                "T_Asset a ON t.AssetID = a.AssetID " +
                "WHERE   (c.BuildDate >= @StartBuildDate) AND (c.BuildDate < @EndBuildDate)";

            SQLiteCommand cmd = new SQLiteCommand(strSql, TalneRoSQLiteDatabase.Instance.Connection);
            cmd.Parameters.Add(new SQLiteParameter("@StartBuildDate", startBuildDate));
            cmd.Parameters.Add(new SQLiteParameter("@EndBuildDate", endBuildDate));

            // Each optional filter is appended only when given: null or empty text skips the
            // number filters, and a negative assetType skips the type filter.
            if (!string.IsNullOrEmpty(certNo))
            {
                // The value is bound as a parameter and wrapped in % by SQLite's || concatenation,
                // so it matches anywhere in the number; % and _ typed in the input still act as
                // LIKE wildcards.
                cmd.CommandText += " And (c.CertNo like '%'||@CertNo||'%')";
                cmd.Parameters.Add(new SQLiteParameter("@CertNo", certNo));
            }
            if (assetType >= 0)
            {
                cmd.CommandText += " And (a.AssetType=@AssetType)";
                cmd.Parameters.Add(new SQLiteParameter("@AssetType", assetType));
            }
            if (!string.IsNullOrEmpty(assetNo))
            {
                cmd.CommandText += " And (a.AssetNo like '%'||@AssetNo||'%')";
                cmd.Parameters.Add(new SQLiteParameter("@AssetNo", assetNo));
            }
            // The ordering is appended last, after every optional filter.
            cmd.CommandText += @"   order by  c.BuildDate desc";

            SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd);
            System.Data.DataTable taskTable = new System.Data.DataTable();
            adapter.Fill(taskTable);
            return taskTable;
        }
        /// <summary>
        /// Query non-archived certificate information by multiple conditions
        /// </summary>
        /// <param name="startCalDate">query start date</param>
        /// <param name="endCalDate">query end date</param>
        /// <param name="assetType">asset type</param>
        /// <param name="assetNo">asset No</param>
        /// <returns>return certificate information</returns>
        public DataTable QueryPendingTask(DateTime startCalDate, DateTime endCalDate, int assetType, string assetNo)
        {
            // A pending task has no row in T_Certificate, neither status equal to 0, and a CalDate
            // from startCalDate inclusive up to endCalDate exclusive.
            string strSql = @"SELECT   a.AssetID, a.AssetType, a.AssetName, a.AssetNo, a.SerialNumber, a.DueDate, a.GaugeStatus, t.TaskID, t.CalDate, t.AsFoundStatus, t.AsLeftStatus " 
                + "FROM  T_Asset a INNER JOIN T_Cal_Task t ON a.AssetID = t.AssetID WHERE   (t.TaskID NOT IN " 
                + " (SELECT  TaskID  FROM  T_Certificate c))  AND (t.AsFoundStatus <> 0) AND (t.AsLeftStatus <> 0) AND (t.CalDate>=@StartCalDate) AND (t.CalDate<@EndCalDate)";

            SQLiteCommand cmd = new SQLiteCommand(strSql, TalneRoSQLiteDatabase.Instance.Connection);
            cmd.Parameters.Add(new SQLiteParameter("@StartCalDate", startCalDate));
            cmd.Parameters.Add(new SQLiteParameter("@EndCalDate", endCalDate));
            // Optional filters follow the same rules as in QueryArchivedCertificate: a negative
            // type or empty asset number adds nothing.
            if (assetType >= 0)
            {
                cmd.CommandText += " And (a.AssetType=@AssetType)";
                cmd.Parameters.Add(new SQLiteParameter("@AssetType", assetType));
            }
            if (!string.IsNullOrEmpty(assetNo))
            {
                cmd.CommandText += " And (a.AssetNo like '%'||@AssetNo||'%')";
                cmd.Parameters.Add(new SQLiteParameter("@AssetNo", assetNo));
            }
            cmd.CommandText += @"   order by  t.CalDate desc";

            SQLiteDataAdapter adapter = new SQLiteDataAdapter(cmd);
            System.Data.DataTable taskTable = new System.Data.DataTable();
            adapter.Fill(taskTable);
            return taskTable;
        }

        /// <summary>
        /// Convert to object
        /// </summary>
        /// <param name="row"></param>
        public static Certificate ConvertToObject(TalneRoDataSet.T_CertificateRow row)
        {
            // Column values go to the Certificate constructor by position, so a change in that
            // constructor's parameter order must be matched here.
            return new Certificate(row.CertID, row.TaskID, row.CertNo, row.BuildDate, row.ExpireDate, row.CertStatus, row.Remark, row.CreateUser);
        }
    }
}
