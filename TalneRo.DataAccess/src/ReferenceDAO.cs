/*
 * Maps T_References rows to Reference objects through a typed table adapter and builds display
 * tables for scheduling and export. The adapter starts on the shared TalneRoSQLiteDatabase
 * connection until Transaction is set, while the two report queries always use the shared
 * connection. ConvertToObject loads each row's manufacturer through ManufacturersDAO, so each
 * converted row costs one more lookup. The report tables join in manufacturer names, show an
 * Unknown manufacturer as "---" and add a Status column with localized status text.
 */
using System;
using System.Text;
using System.Data;
using TalneRo.DataAccess.TalneRoDataSetTableAdapters;
using System.Data.Common;
using TalneRo.BizModel;
using TalneRo.Base;
namespace TalneRo.DataAccess
{
    public class ReferenceDAO
    {
        /// <summary>
        /// Write-only; moves the adapter onto the given transaction and its connection for all
        /// later calls on this instance.
        /// </summary>
        public System.Data.SQLite.SQLiteTransaction Transaction
        {
            set
            {
                this.adapter.Connection = value.Connection;
                this.adapter.Transaction = value;
            }
        }
        T_ReferencesTableAdapter adapter = new T_ReferencesTableAdapter();
        public ReferenceDAO()
        {
            this.adapter.Connection = TalneRoSQLiteDatabase.Instance.Connection;
        }

        public TalneRoDataSet.T_ReferencesDataTable GetAllReferences()
        {
            return adapter.GetData1();
        }
        public bool Update(TalneRoDataSet.T_ReferencesRow row)
        {
            int indate = adapter.Update(row);
            return indate > 0;
        }
        /// <summary>
        /// Upserts by ReferenceID: an existing row is overwritten, otherwise a new row with that ID
        /// is added. A null Manufacturer is stored as GlobalParam.Unknown, the status enum is
        /// stored in MeterStatus as its integer, and UpdateDate and LastUpdateUser come from the
        /// clock and the logged-in user.
        /// </summary>
        internal bool Update(TalneRo.BizModel.Reference reference)
        {
            TalneRoDataSet.T_ReferencesDataTable data = adapter.GetDataByID(reference.ReferenceID);
            TalneRoDataSet.T_ReferencesRow row = null;
            if (data.Count == 0)
            {
                row = data.NewT_ReferencesRow();
                row.ReferenceID = reference.ReferenceID;
                data.AddT_ReferencesRow(row);
            }
            else
            {
                row = data[0];
            }
            row.Model = reference.Model;
            row.SerialNumber = reference.SerialNumber;
            row.ReferenceNo = reference.ReferenceNo;
            row.CertificateSN = reference.CertificateSN;
            if (reference.Manufacturer != null)
                row.ManufacturerID = reference.Manufacturer.ManufacturerID;
            else
                row.ManufacturerID = GlobalParam.Unknown;
            row.MeterStatus = (int)reference.AssetStatus;
            row.CalibrationDate = reference.CalibrationDate;
            row.DueDate = reference.DueDate;
            row.Accuracy = reference.Accuracy;
            row.Resolution = reference.Resolution;
            row.Remark = reference.Remark;
            row.Uncertainty = reference.Uncertainty;
            row.ExtendUncertainty = reference.ExtendUncertainty;
            row.CreateDate = reference.CreateDate;
            row.UpdateDate = DateTime.Now;
            row.LastUpdateUser = GlobalParam.CurrentLoginUser;
            return adapter.Update(row) > 0;
        }

        public TalneRo.BizModel.Reference GetReference(string referenceID)
        {
            TalneRoDataSet.T_ReferencesDataTable data = adapter.GetDataByID(referenceID);
            if (data == null || data.Count == 0)
            {
                return null;
            }
            else
            {
                TalneRoDataSet.T_ReferencesRow row = data[0];
                return ConvertToObject(row);
            }
        }
        /// <summary>
        /// Looks the reference up through GetDataBySN; when several rows come back, only the first
        /// is converted.
        /// </summary>
        public TalneRo.BizModel.Reference GetReferenceBySN(string sn)
        {
            TalneRoDataSet.T_ReferencesDataTable data = adapter.GetDataBySN(sn);
            if (data == null || data.Count == 0)
            {
                return null;
            }
            else
            {
                TalneRoDataSet.T_ReferencesRow row = data[0];
                return ConvertToObject(row);
            }
        }
        public int GetCountByManufacturerID(string manufacturerID)
        {
            object o = adapter.GetCountByManufacturerID(manufacturerID);
            // The adapter's scalar is turned into an int by parsing its text.
            return int.Parse(o.ToString());
        }
        public bool IsRepeatedReference(string referenceID, string sn)
        {
            object o = adapter.IsRepeatReference(referenceID, sn);
            return int.Parse(o.ToString()) > 0;
        }
        public bool Delete(string referenceID)
        {
            // A missing reference counts as deleted; otherwise the row is marked deleted, and the
            // adapter's Update sends the deletion.
            TalneRoDataSet.T_ReferencesDataTable data = adapter.GetDataByID(referenceID);
            if (data == null || data.Count == 0)
            {
                return true;
            }
            else
            {
                data[0].Delete();
                return adapter.Update(data) > 0;
            }
        }
        /// <summary>
        /// Returns references due within the range, counting the whole end day, and leaves out
        /// scrapped and forbidden ones.
        /// </summary>
        public System.Data.DataTable GetSchedule(DateTime startDueDate, DateTime endDueDate)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("SELECT   r.ReferenceID, r.SerialNumber,r.ReferenceNo,r.Model, r.CertificateSN, mfr.ManufacturerName AS Manufacturer,");
            builder.Append("r.CalibrationDate,r.DueDate,r.MeterStatus,r.Accuracy,r.Remark");
            // The INNER JOIN leaves out references whose ManufacturerID has no row in
            // T_Manufacturers.
            builder.Append(" FROM  T_References r INNER JOIN T_Manufacturers mfr ON r.ManufacturerID = mfr.ManufacturerID ");
            builder.Append(" WHERE   1=1 ");

            // The start bound is used as given, including its time of day. The end bound is
            // exclusive: any time on day D becomes midnight at the start of D+1.
            builder.Append(" AND r.DueDate>=@StartDueDate And r.DueDate<@EndDueDate ");
            builder.Append("   And MeterStatus<>@MeterStatus1 And MeterStatus<>@MeterStatus2");

            // Runs on the shared connection rather than the adapter, so a Transaction set on this
            // instance does not apply.
            System.Data.SQLite.SQLiteCommand cmd = new System.Data.SQLite.SQLiteCommand(builder.ToString(), TalneRoSQLiteDatabase.Instance.Connection);
            cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@StartDueDate", startDueDate));
            cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@EndDueDate", endDueDate.Date.AddDays(1)));
            // Statuses are passed as their integer values, which is how Update stores MeterStatus.
            cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@MeterStatus1", (int)AssetStatus.Scrapped));
            cmd.Parameters.Add(new System.Data.SQLite.SQLiteParameter("@MeterStatus2", (int)AssetStatus.Forbidden));
            System.Data.DataTable dt = new System.Data.DataTable();
            System.Data.SQLite.SQLiteDataAdapter sda = new System.Data.SQLite.SQLiteDataAdapter(cmd);
            sda.Fill(dt);
            if (dt != null && dt.Rows.Count > 0)
            {
                // Status is added only when rows came back, so an empty result has no Status
                // column.
                dt.Columns.Add("Status", typeof(string));
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    // A manufacturer name equal to GlobalParam.Unknown is shown as "---".
                    if (DataConverter.ToString(dt.Rows[i]["Manufacturer"]).Equals(GlobalParam.Unknown))
                    {
                        dt.Rows[i]["Manufacturer"] = "---";
                    }
                    // The MeterStatus integer is cast to AssetStatus, and its member name is
                    // passed to EnumHelper for a localized description.
                    dt.Rows[i]["Status"] = EnumHelper.GetEnumDescriptionWithResx(typeof(AssetStatus), ((AssetStatus)DataConverter.ToInt32(dt.Rows[i]["MeterStatus"])).ToString());

                }
            }
            return dt;
        }


        /// <summary>
        /// Same columns and row processing as GetSchedule, but covers every reference with no date
        /// or status filter.
        /// </summary>
        public System.Data.DataTable GetExportData()
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("SELECT   r.ReferenceID, r.SerialNumber,r.ReferenceNo,r.Model, r.CertificateSN, mfr.ManufacturerName AS Manufacturer,");
            builder.Append("r.CalibrationDate,r.DueDate,r.MeterStatus,r.Accuracy,r.Remark");
            builder.Append(" FROM  T_References r INNER JOIN T_Manufacturers mfr ON r.ManufacturerID = mfr.ManufacturerID ");

            System.Data.SQLite.SQLiteCommand cmd = new System.Data.SQLite.SQLiteCommand(builder.ToString(), TalneRoSQLiteDatabase.Instance.Connection);

            System.Data.DataTable dt = new System.Data.DataTable();
            System.Data.SQLite.SQLiteDataAdapter sda = new System.Data.SQLite.SQLiteDataAdapter(cmd);
            sda.Fill(dt);
            if (dt != null && dt.Rows.Count > 0)
            {
                dt.Columns.Add("Status", typeof(string));
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    if (DataConverter.ToString(dt.Rows[i]["Manufacturer"]).Equals(GlobalParam.Unknown))
                    {
                        dt.Rows[i]["Manufacturer"] = "---";
                    }
                    dt.Rows[i]["Status"] = EnumHelper.GetEnumDescriptionWithResx(typeof(AssetStatus), ((AssetStatus)DataConverter.ToInt32(dt.Rows[i]["MeterStatus"])).ToString());

                }
            }
            return dt;
        }

        public static Reference ConvertToObject(TalneRoDataSet.T_ReferencesRow row)
        {
            ManufacturersDAO mfrDAO = new ManufacturersDAO();
            // A null CreateDate becomes the current time; the manufacturer comes from a separate
            // ManufacturersDAO lookup for each row.
            Reference reference = new Reference(row.ReferenceID, row.Model, row.SerialNumber, row.ReferenceNo, row.CertificateSN, mfrDAO.GetManufacturer(row.ManufacturerID), row.Accuracy, row.Resolution, row.Uncertainty, row.ExtendUncertainty, row.CalibrationDate, row.DueDate, row.MeterStatus, row.Remark,
                row.IsCreateDateNull() ? DateTime.Now : row.CreateDate,
                row.UpdateDate, row.LastUpdateUser);
            return reference;
        }
    }
}
