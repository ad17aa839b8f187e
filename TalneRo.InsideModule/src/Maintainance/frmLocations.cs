/*
 * Keeps location records in the same way. LoadItems converts each LocationDAO row to a Location,
 * and GetValues and SaveItem map seven fields to and from the form's columns by position. The
 * duplicate check, the delete permission and the delete go to LocationDAO, keyed by the location's
 * ID.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using TalneRo.BizModel;
using TalneRo.DataAccess;

namespace TalneRo.InsideModule.Maintainance
{
    /// <summary>
    /// Module "MtLocations": Locations kept through LocationDAO.
    /// </summary>
    public class frmLocations : MaintenanceForm
    {
        public frmLocations()
            : base("Locations", Properties.Resources.Maintainance, "Name", "Name", "Address", "Email", "Telephone", "Fax", "Contact Person", "Remark")
        {
        }

        protected override IList LoadItems()
        {
            List<Location> list = new List<Location>();
            foreach (TalneRoDataSet.T_LocationsRow row in new LocationDAO().GetAllLocations())
                list.Add(LocationDAO.ConvertToObject(row));
            return list;
        }

        protected override string GetID(object item)
        {
            return (item as Location).ID;
        }

        protected override string[] GetValues(object item)
        {
            Location o = item as Location;
            // Positions 0 to 6 match the labels passed to the base constructor and the indexes
            // SaveItem reads, so all three must change together.
            return new string[] { o.Name, o.Address, o.Email, o.Telephone, o.Fax, o.ContactPerson, o.Remark };
        }

        protected override string SaveItem(object item, string[] values)
        {
            Location o = item as Location;
            // No item means a new location, which gets a new ID and the current time as CreateDate
            // before the fields are copied in.
            if (o == null)
            {
                o = new Location();
                o.ID = TalneRoGuid.NewGuid();
                o.CreateDate = DateTime.Now;
            }
            o.Name = values[0];
            o.Address = values[1];
            o.Email = values[2];
            o.Telephone = values[3];
            o.Fax = values[4];
            o.ContactPerson = values[5];
            o.Remark = values[6];
            // The ID on success, or null when LocationDAO.Update reports failure.
            return new LocationDAO().Update(o) ? o.ID : null;
        }

        protected override bool IsRepeated(string id, string name)
        {
            return new LocationDAO().IsRepeatedLocation(id, name);
        }

        protected override bool IsPermitDelete(object item)
        {
            return new LocationDAO().IsPermitDelete(GetID(item));
        }

        protected override bool DeleteItem(object item)
        {
            return new LocationDAO().Delete(GetID(item));
        }
    }
}
