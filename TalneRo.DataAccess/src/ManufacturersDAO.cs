/*
 * Reads and writes manufacturer rows through a typed table adapter that starts on the shared
 * SQLite connection and can be moved onto a transaction. Lookups return either the raw data table
 * or Manufacturer objects built by ConvertToObject. Saves look the row up by ID or by name first,
 * so the same methods either insert a new row or edit an existing one, stamping the update time
 * and current user. Deletion is guarded separately by IsPermitDelete, which counts assets and
 * references; Delete itself does not consult it.
 */
using System;
using TalneRo.DataAccess;
using TalneRo.BizModel;
using TalneRo.Culture;
using System.Windows.Forms;
using TalneRo.Base;

namespace TalneRo.DataAccess
{
    public class ManufacturersDAO
    {
        /// <summary>
        /// Each DAO instance has its own adapter, and its Connection and Transaction decide which
        /// session every query and update below runs in.
        /// </summary>
        private TalneRoDataSetTableAdapters.T_ManufacturersTableAdapter adapter = new TalneRoDataSetTableAdapters.T_ManufacturersTableAdapter();
        public ManufacturersDAO() 
        {
            // Binds to the process-wide connection, which the singleton opens or reopens when it
            // is accessed.
            adapter.Connection = TalneRoSQLiteDatabase.Instance.Connection;
        }

        /// <summary>
        /// Write-only: assigning a transaction moves the adapter onto that transaction's
        /// connection, so later calls on this instance take part in it until another transaction is
        /// assigned.
        /// </summary>
        public System.Data.SQLite.SQLiteTransaction Transaction
        {
            set
            {
                adapter.Connection = value.Connection;
                adapter.Transaction = value;
            }
        }

        public TalneRoDataSet.T_ManufacturersDataTable GetAllManufacturers()
        {
            TalneRoDataSet.T_ManufacturersDataTable table = adapter.GetData1();
            // The row whose ID equals GlobalParam.Unknown is a placeholder, and its stored name is
            // replaced by the localized text for the same key; the change stays in memory and is
            // not written back here.
            TalneRoDataSet.T_ManufacturersRow row = table.FindByManufacturerID(TalneRo.Base.GlobalParam.Unknown);
            if (row != null)
                row.ManufacturerName = CultureManager.Resources[TalneRo.Base.GlobalParam.Unknown];

            return table;
        }

        public Manufacturer GetManufacturer(string manufacturerID)
        {
            TalneRoDataSet.T_ManufacturersDataTable table = adapter.GetDataByID(manufacturerID);
            // An ID with no row yields null rather than an exception, and if several rows match,
            // only the first is used.
            if (table == null || table.Count == 0)
            {
                return null;
            }
            else
            {
                TalneRoDataSet.T_ManufacturersRow row = table[0];
                return ConvertToObject(row);
            }
        }

        public bool Update(TalneRoDataSet.T_ManufacturersRow row)
        {
            // The count is the number of rows affected, so zero means nothing was written, for
            // example when the row had no pending changes.
            int count = adapter.Update(row);
            return count > 0;
        }

        public bool Update(Manufacturer manufacturer)
        {
            TalneRoDataSet.T_ManufacturersDataTable table = adapter.GetDataByID(manufacturer.ManufacturerID);
            TalneRoDataSet.T_ManufacturersRow row = null;
            // Upsert: a missing ID gets a new row carrying the caller's ID, otherwise the fetched
            // row is edited in place, and in either case the fields below overwrite it.
            if (table.Count == 0)
            {
                row = table.NewT_ManufacturersRow();
                row.ManufacturerID = manufacturer.ManufacturerID;
                table.AddT_ManufacturersRow(row);
            }
            else
            {
                row = table[0];
            }

            row.ManufacturerName = manufacturer.ManufacturerName;
            row.Address = manufacturer.Address;
            row.Website = manufacturer.Website;
            row.Telephone = manufacturer.Telephone;
            row.Fax = manufacturer.Fax;
            row.ContactPerson = manufacturer.ContactPerson;
            row.Remark = manufacturer.Remark;
            // CreateDate is copied from the object, while UpdateDate and LastUpdateUser are always
            // stamped here, ignoring the object's values.
            row.CreateDate = manufacturer.CreateDate;
            row.UpdateDate = DateTime.Now;
            row.LastUpdateUser = GlobalParam.CurrentLoginUser;

            return adapter.Update(row) > 0;
        }

        public Manufacturer CreateManufacturer(string name)
        {
            // The name acts as a find-or-create key: an existing match is returned as is, without
            // touching its fields.
            TalneRoDataSet.T_ManufacturersDataTable table = adapter.GetDataByName(name);
            TalneRoDataSet.T_ManufacturersRow row = null;
            if (table.Count == 0)
            {
                row = table.NewT_ManufacturersRow();
                // A new row gets a fresh ID, empty strings rather than nulls in the optional text
                // columns, and the current time as both its create and update time.
                row.ManufacturerID = BizModel.TalneRoGuid.NewGuid();
                row.ManufacturerName = name;
                row.Address = row.Website = row.Telephone = row.Fax = row.ContactPerson = row.Remark = "";
                row.CreateDate = row.UpdateDate = DateTime.Now;
                row.LastUpdateUser = TalneRo.Base.GlobalParam.CurrentLoginUser;
                table.AddT_ManufacturersRow(row);
                // Returns null if the insert affected no rows.
                if (Update(row))
                {
                    return ConvertToObject(row);
                }
                else
                    return null;
            }
            else
            {
                return ConvertToObject(table[0]);
            }

           
        }
     
        public bool IsPermitDelete(string manufacturerID)
        {
            AssetDAO assetDAO = new AssetDAO();
            ReferenceDAO referenceDAO = new ReferenceDAO();
            // For example, 2 assets and 0 references give a total of 2, so deletion is refused;
            // only a total of zero permits it.
            int assetCount = assetDAO.GetCountByManufacturerID(manufacturerID);
            int referenceCount = referenceDAO.GetCountByManufacturerID(manufacturerID);
            if (assetCount + referenceCount == 0)
                return true;
            else
                return false;
        }

        public bool IsRepeatedManufacturer(string manufacturerID, string name)
        {
            object obj = adapter.IsRepeatedManufacturer(manufacturerID, name);
            // The query result is read as a number through its text form, and any value above zero
            // is reported as a repeat.
            return int.Parse(obj.ToString()) > 0;
        }

        public bool Delete(string manufacturerID)
        {
            TalneRoDataSet.T_ManufacturersDataTable table = adapter.GetDataByID(manufacturerID);
            
            // A missing row counts as already deleted and returns true without touching the
            // database.
            if (table == null || table.Count == 0)
            {
                return true;
            }
            else
            {
                // This only marks the row deleted; the adapter issues the DELETE when the table is
                // updated.
                table[0].Delete();
                return adapter.Update(table) > 0;
            }
        }
    
        public static Manufacturer ConvertToObject(TalneRoDataSet.T_ManufacturersRow row)
        {
            Manufacturer manufacturer = new Manufacturer(
                row.ManufacturerID,
                row.ManufacturerName,
                row.Address,
                row.Website,
                row.Telephone,
                row.Fax,
                row.ContactPerson,
                row.Remark,
                row.CreateDate,
                row.UpdateDate,
                row.LastUpdateUser);
            return manufacturer;
        }
     
    }
}
