using System;
using TalneRo.DataAccess.TalneRoDataSetTableAdapters;
using TalneRo.BizModel;
using TalneRo.Culture;

namespace TalneRo.DataAccess
{
    /// <summary>
    /// Reads and writes customers (T_Customers) the way LocationDAO does locations; the shared
    /// Unknown customer is shown under its localized name.
    /// </summary>
    public class CustomerDAO
    {
        /// <summary>
        /// Moves the adapter onto the transaction's connection so later operations join that
        /// transaction.
        /// </summary>
        public System.Data.SQLite.SQLiteTransaction Transaction
        {
            set
            {
                this.adapter.Connection = value.Connection;
                this.adapter.Transaction = value;
            }
        }
        T_CustomersTableAdapter adapter = new T_CustomersTableAdapter();
        public CustomerDAO()
        {
            this.adapter.Connection = TalneRoSQLiteDatabase.Instance.Connection;
        }

        public TalneRoDataSet.T_CustomersDataTable GetAllCustomers()
        {
            TalneRoDataSet.T_CustomersDataTable data = adapter.GetData1();
            // Only the in-memory row is renamed for display.
            TalneRoDataSet.T_CustomersRow unknownRow = (TalneRoDataSet.T_CustomersRow)data.Rows.Find(TalneRo.Base.GlobalParam.Unknown);
            if (unknownRow != null)
                unknownRow.Name = CultureManager.Resources[TalneRo.Base.GlobalParam.Unknown];
            return data;
        }
        public Customer GetCustomer(string customerID)
        {
            TalneRoDataSet.T_CustomersDataTable data = adapter.GetDataByID(customerID);
            if (data == null || data.Count == 0)
                return null;
            return ConvertToObject(data[0]);
        }
        public bool Update(TalneRoDataSet.T_CustomersRow row)
        {
            return adapter.Update(row) > 0;
        }
        /// <summary>
        /// Upsert keyed by customer ID; UpdateDate and LastUpdateUser are always stamped here.
        /// </summary>
        public bool Update(Customer customer)
        {
            TalneRoDataSet.T_CustomersDataTable data = adapter.GetDataByID(customer.CustomerID);
            TalneRoDataSet.T_CustomersRow row = null;
            if (data.Count == 0)
            {
                row = data.NewT_CustomersRow();
                row.CustomerID = customer.CustomerID;
                data.AddT_CustomersRow(row);
            }
            else
            {
                row = data[0];
            }
            row.Name = customer.Name;
            row.Address = customer.Address;
            row.Email = customer.Email;
            row.Telephone = customer.Telephone;
            row.Fax = customer.Fax;
            row.ContactPerson = customer.ContactPerson;
            row.Remark = customer.Remark;
            row.CreateDate = customer.CreateDate;
            row.UpdateDate = DateTime.Now;
            row.LastUpdateUser = TalneRo.Base.GlobalParam.CurrentLoginUser;
            return adapter.Update(row) > 0;
        }
        /// <summary>
        /// A customer can be deleted only when no asset refers to it.
        /// </summary>
        public bool IsPermitDelete(string customerID)
        {
            return new AssetDAO().GetCountByCustomerID(customerID) == 0;
        }
        public bool IsRepeatedCustomer(string customerID, string name)
        {
            object o = adapter.IsRepeatedCustomer(customerID, name);
            return int.Parse(o.ToString()) > 0;
        }
        /// <summary>
        /// Deleting a missing customer counts as success.
        /// </summary>
        public bool Delete(string customerID)
        {
            TalneRoDataSet.T_CustomersDataTable data = adapter.GetDataByID(customerID);
            if (data == null || data.Count == 0)
                return true;
            data[0].Delete();
            return adapter.Update(data) > 0;
        }
        /// <summary>
        /// Returns the existing customer with this name, or creates and saves one with a new ID and
        /// empty detail fields; null if the save fails.
        /// </summary>
        public Customer CreateCustomer(string name)
        {
            TalneRoDataSet.T_CustomersDataTable data = adapter.GetDataByName(name);
            if (data.Count > 0)
                return ConvertToObject(data[0]);
            TalneRoDataSet.T_CustomersRow row = data.NewT_CustomersRow();
            row.CustomerID = TalneRoGuid.NewGuid();
            row.Name = name;
            row.Address = row.Email = row.Telephone = row.Fax = row.ContactPerson = row.Remark = "";
            row.CreateDate = row.UpdateDate = DateTime.Now;
            row.LastUpdateUser = TalneRo.Base.GlobalParam.CurrentLoginUser;
            data.AddT_CustomersRow(row);
            return Update(row) ? ConvertToObject(row) : null;
        }

        public static Customer ConvertToObject(TalneRoDataSet.T_CustomersRow row)
        {
            return new Customer(row.CustomerID, row.Name, row.Address, row.Email, row.Telephone, row.Fax, row.ContactPerson, row.Remark,
                row.CreateDate, row.UpdateDate, row.LastUpdateUser);
        }
    }
}
