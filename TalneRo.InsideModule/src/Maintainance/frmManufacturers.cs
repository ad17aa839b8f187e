/*
 * Keeps manufacturer records. LoadItems converts each ManufacturersDAO row into a Manufacturer,
 * and GetValues and SaveItem move seven fields between it and the form by position. The duplicate
 * check, the delete permission and the delete go to ManufacturersDAO by ManufacturerID.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TalneRo.BizModel;
using TalneRo.DataAccess;

namespace TalneRo.InsideModule.Maintainance
{
    /// <summary>
    /// Module "MtManufacturers": Manufacturers kept through ManufacturersDAO.
    /// </summary>
    public class frmManufacturers : MaintenanceForm
    {
        public frmManufacturers()
            : base("Manufacturers", Properties.Resources.Maintainance, "ManufacturerName", "Name", "Address", "Website", "Telephone", "Fax", "Contact Person", "Remark")
        {
        }

        protected override IList LoadItems()
        {
            List<Manufacturer> list = new List<Manufacturer>();
            foreach (TalneRoDataSet.T_ManufacturersRow row in new ManufacturersDAO().GetAllManufacturers())
                list.Add(ManufacturersDAO.ConvertToObject(row));
            return list;
        }

        protected override string GetID(object item)
        {
            return (item as Manufacturer).ManufacturerID;
        }

        protected override string[] GetValues(object item)
        {
            Manufacturer o = item as Manufacturer;
            // Unlike customers and locations, position 2 is Website, matching the "Website" label
            // passed to the base constructor; SaveItem reads the same positions.
            return new string[] { o.ManufacturerName, o.Address, o.Website, o.Telephone, o.Fax, o.ContactPerson, o.Remark };
        }

        protected override string SaveItem(object item, string[] values)
        {
            Manufacturer o = item as Manufacturer;
            // A new manufacturer gets a fresh ManufacturerID and CreateDate here; an edited one
            // keeps its existing values and has only its seven fields overwritten.
            if (o == null)
            {
                o = new Manufacturer();
                o.ManufacturerID = TalneRoGuid.NewGuid();
                o.CreateDate = DateTime.Now;
            }
            o.ManufacturerName = values[0];
            o.Address = values[1];
            o.Website = values[2];
            o.Telephone = values[3];
            o.Fax = values[4];
            o.ContactPerson = values[5];
            o.Remark = values[6];
            // Returns the ManufacturerID when Update succeeds and null otherwise.
            return new ManufacturersDAO().Update(o) ? o.ManufacturerID : null;
        }

        protected override bool IsRepeated(string id, string name)
        {
            return new ManufacturersDAO().IsRepeatedManufacturer(id, name);
        }

        protected override bool IsPermitDelete(object item)
        {
            return new ManufacturersDAO().IsPermitDelete(GetID(item));
        }

        protected override bool DeleteItem(object item)
        {
            return new ManufacturersDAO().Delete(GetID(item));
        }
    }
}
