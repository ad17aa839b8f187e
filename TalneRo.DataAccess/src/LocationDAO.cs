/*
 * Reads and writes location rows through a typed table adapter and maps them to Location objects.
 * Each instance starts on the shared TalneRoSQLiteDatabase connection, and setting Transaction
 * moves the adapter onto that transaction's connection for its later calls. Lookups that find
 * nothing return null, and deleting a missing row reports success. Both list methods show the row
 * whose ID is GlobalParam.Unknown with a localized name.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using TalneRo.DataAccess.TalneRoDataSetTableAdapters;
using TalneRo.BizModel;
using System.Data.Common;
using TalneRo.Culture;
namespace TalneRo.DataAccess
{
    public class LocationDAO
    {
        /// <summary>
        /// Write-only, and the value must not be null because its Connection is read; it stays in
        /// effect for every later adapter call on this instance.
        /// </summary>
        public System.Data.SQLite.SQLiteTransaction Transaction
        {
            set
            {
                this.adapter.Connection = value.Connection;
                this.adapter.Transaction = value;
            }
        }
        T_LocationsTableAdapter adapter = new T_LocationsTableAdapter();
        public LocationDAO()
        {
            this.adapter.Connection = TalneRoSQLiteDatabase.Instance.Connection;
        }

        public TalneRoDataSet.T_LocationsDataTable GetAllLocations()
        {
            TalneRoDataSet.T_LocationsDataTable data = adapter.GetData1();
            // The Unknown row's name is replaced with localized text only in the returned table;
            // nothing is written back here.
            TalneRoDataSet.T_LocationsRow unknownRow = data.FindByID(TalneRo.Base.GlobalParam.Unknown);
            if (unknownRow != null)
                unknownRow.Name = CultureManager.Resources[TalneRo.Base.GlobalParam.Unknown];
            return data;
        }
        public Location GetLocation(string locationID)
        {
            TalneRoDataSet.T_LocationsDataTable data = adapter.GetDataByID(locationID);
            // Null is returned both for a null table and for an ID that is not found.
            if (data == null || data.Count == 0)
            {
                return null;
            }
            else
            {
                TalneRoDataSet.T_LocationsRow row = data[0];
                return ConvertToObject(row);
            }
        }
        public bool Update(TalneRoDataSet.T_LocationsRow row)
        {
            int indate = adapter.Update(row);
            return indate > 0;
        }
        /// <summary>
        /// Upserts by ID: an existing row is overwritten, otherwise a new row with that ID is
        /// added. UpdateDate and LastUpdateUser are always set here rather than taken from
        /// location.
        /// </summary>
        public bool Update(Location location)
        {
            TalneRoDataSet.T_LocationsDataTable data = adapter.GetDataByID(location.ID);
            TalneRoDataSet.T_LocationsRow row = null;
            if (data.Count == 0)
            {
                row = data.NewT_LocationsRow();
                row.ID = location.ID;
                data.AddT_LocationsRow(row);
            }
            else
            {
                row = data[0];
            }
            row.Name = location.Name;
            row.Address = location.Address;
            row.Email = location.Email;
            row.Telephone = location.Telephone;
            row.Fax = location.Fax;
            row.ContactPerson = location.ContactPerson;
            row.Remark = location.Remark;
            row.CreateDate = location.CreateDate;
            row.UpdateDate = DateTime.Now;
            row.LastUpdateUser = TalneRo.Base.GlobalParam.CurrentLoginUser;
            // True when the adapter reports at least one affected row.
            return adapter.Update(row) > 0;
        }
        /// <summary>
        /// Deletion is allowed only when AssetDAO counts no assets at this location.
        /// </summary>
        public bool IsPermitDelete(string locationID)
        {
            AssetDAO assetDAO = new AssetDAO();
            int count = assetDAO.GetCountByLocationID(locationID);
            if (count == 0)
                return true;
            else
                return false;
        }

        public bool IsRepeatedLocation(string locationID, string name)
        {
            object o = adapter.IsRepeatedLocation(locationID, name);
            // The scalar is parsed from its text as an integer, and any count above zero is
            // reported as a repeat.
            return int.Parse(o.ToString()) > 0;
        }
        public bool Delete(string locationID)
        {
            TalneRoDataSet.T_LocationsDataTable data = adapter.GetDataByID(locationID);
            // A location that does not exist counts as deleted.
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
        public List<TalneRo.Base.KeyValue> GetLocationDataTable()
        {
            string sql = "SELECT   ID, Name FROM      T_Locations ORDER BY Name";
            // Uses the shared connection directly rather than the adapter, so a Transaction set on
            // this instance does not apply here.
            SQLiteCommand cmd = new SQLiteCommand(sql, TalneRoSQLiteDatabase.Instance.Connection);
            SQLiteDataAdapter sda = new SQLiteDataAdapter(cmd);
            DataTable dt = new DataTable();
            sda.Fill(dt);
            if (dt != null && dt.Rows.Count > 0)
            {
                // The Unknown row is moved to the top with its localized name; the other rows keep
                // the name order from the query.
                DataRow[] row = dt.Select(string.Format("ID='{0}'", TalneRo.Base.GlobalParam.Unknown));
                if (row.Length > 0)
                {
                    dt.Rows.Remove(row[0]);
                    DataRow newRow = dt.NewRow();
                    newRow[0] = TalneRo.Base.GlobalParam.Unknown;
                    newRow[1] = CultureManager.Resources[TalneRo.Base.GlobalParam.Unknown];
                    dt.Rows.InsertAt(newRow, 0);
                }
                // Each pair is the ID followed by the Name, both as strings; an empty table gives
                // null rather than an empty list.
                List<TalneRo.Base.KeyValue> ls = new List<TalneRo.Base.KeyValue>();
                for (int i = 0; i < dt.Rows.Count; i++)
                {
                    TalneRo.Base.KeyValue kv = new TalneRo.Base.KeyValue(dt.Rows[i][0].ToString(),dt.Rows[i][1].ToString());
                    ls.Add(kv);
                }
                return ls;

            }
            else
                return null;

        }


        /// <summary>
        /// Returns the first existing location with that name. Otherwise it creates one with a new
        /// ID, empty text fields, both dates set to now and the current user, and returns null if
        /// the insert affected no rows.
        /// </summary>
        public Location CreateLocation(string name)
        {
            TalneRoDataSet.T_LocationsDataTable data = adapter.GetDataByName(name);
            TalneRoDataSet.T_LocationsRow row = null;
            if (data.Count == 0)
            {
                row = data.NewT_LocationsRow();
                row.ID = TalneRoGuid.NewGuid();
                row.Name = name;
                row.Address = row.Email = row.Telephone = row.Fax = row.ContactPerson = row.Remark = "";
                row.CreateDate = row.UpdateDate = DateTime.Now;
                row.LastUpdateUser = TalneRo.Base.GlobalParam.CurrentLoginUser;
                data.AddT_LocationsRow(row);
                if (Update(row))
                {
                    return ConvertToObject(row);
                }
                return null;
            }
            else
            {
                return ConvertToObject(data[0]);
            }
        }

        public static Location ConvertToObject(TalneRoDataSet.T_LocationsRow row)
        {
            Location location = new Location(row.ID, row.Name, row.Address, row.Email, row.Telephone, row.Fax, row.ContactPerson, row.Remark,
                row.CreateDate, row.UpdateDate, row.LastUpdateUser);
            return location;
        }
    }
}
