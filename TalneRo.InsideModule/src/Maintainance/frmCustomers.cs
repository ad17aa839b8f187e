/*
 * Keeps customer records in a MaintenanceForm. LoadItems turns each CustomerDAO row into a
 * Customer, and GetValues and SaveItem move its seven fields to and from the form's columns. The
 * duplicate check, the delete permission and the delete itself go to CustomerDAO, keyed by
 * CustomerID.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TalneRo.BizModel;
using TalneRo.DataAccess;

namespace TalneRo.InsideModule.Maintainance
{
    /// <summary>
    /// Module "MtCustomers": Customers kept through CustomerDAO.
    /// </summary>
    public class frmCustomers : MaintenanceForm
    {
        public frmCustomers()
            : base("Customers", Properties.Resources.Maintainance, "Name", "Name", "Address", "Email", "Telephone", "Fax", "Contact Person", "Remark")
        {
        }

        protected override IList LoadItems()
        {
            List<Customer> list = new List<Customer>();
            foreach (TalneRoDataSet.T_CustomersRow row in new CustomerDAO().GetAllCustomers())
                list.Add(CustomerDAO.ConvertToObject(row));
            return list;
        }

        protected override string GetID(object item)
        {
            return (item as Customer).CustomerID;
        }

        protected override string[] GetValues(object item)
        {
            Customer o = item as Customer;
            // The order must match the column labels passed to the base constructor, because
            // SaveItem reads the values back by the same positions.
            return new string[] { o.Name, o.Address, o.Email, o.Telephone, o.Fax, o.ContactPerson, o.Remark };
        }

        protected override string SaveItem(object item, string[] values)
        {
            Customer o = item as Customer;
            // A null item means a new customer, which gets a fresh ID from TalneRoGuid and the
            // current time as its creation date; an existing customer keeps both.
            if (o == null)
            {
                o = new Customer();
                o.CustomerID = TalneRoGuid.NewGuid();
                o.CreateDate = DateTime.Now;
            }
            o.Name = values[0];
            o.Address = values[1];
            o.Email = values[2];
            o.Telephone = values[3];
            o.Fax = values[4];
            o.ContactPerson = values[5];
            o.Remark = values[6];
            // Returns the customer's ID when Update succeeds and null when it fails.
            return new CustomerDAO().Update(o) ? o.CustomerID : null;
        }

        protected override bool IsRepeated(string id, string name)
        {
            return new CustomerDAO().IsRepeatedCustomer(id, name);
        }

        protected override bool IsPermitDelete(object item)
        {
            return new CustomerDAO().IsPermitDelete(GetID(item));
        }

        protected override bool DeleteItem(object item)
        {
            return new CustomerDAO().Delete(GetID(item));
        }
    }
}
