/*
 * Holds one manufacturer's contact details and audit stamps as a serializable record, filled
 * property by property or through the full constructor. Unlike the customer and location records,
 * it keeps a website in place of an email.
 */
using System;

namespace TalneRo.BizModel
{
	/// <summary>
	/// 厂商
	/// </summary>
	[Serializable]
	public class Manufacturer
	{
		private string cManufacturerID = null;
		private string cManufacturerName = null;
		private string cAddress = null;
		private string cWebsite = null;
		private string cTelephone = null;
		private string cFax = null;
		private string cContactPerson = null;
		private string cRemark = null;
		private DateTime cCreateDate;
		private DateTime cUpdateDate;
		private string cLastUpdateUser = null;

        /// <summary>
        /// Leaves all strings null and both dates at DateTime.MinValue until properties are set.
        /// </summary>
        public Manufacturer()
        {
        }

		/// <summary>
		/// Here website takes the position that email holds in the Customer and Location
		/// constructors. A call copied from those still compiles but puts an email address into
		/// Website.
		/// </summary>
		public Manufacturer(string manufacturerID, string manufacturerName, string address, string website, string telephone, string fax, string contactPerson, string remark, DateTime createDate, DateTime updateDate, string lastUpdateUser)
		{
			ManufacturerID = manufacturerID;
			ManufacturerName = manufacturerName;
			Address = address;
			Website = website;
			Telephone = telephone;
			Fax = fax;
			ContactPerson = contactPerson;
			Remark = remark;
			// Dates are stored as passed, so the caller supplies both the creation and update
			// stamps. Nothing here checks that UpdateDate is not earlier than CreateDate.
			CreateDate = createDate;
			UpdateDate = updateDate;
			LastUpdateUser = lastUpdateUser;
		}

		public string ManufacturerID { get { return cManufacturerID; } set { cManufacturerID = value; } }
		public string ManufacturerName { get { return cManufacturerName; } set { cManufacturerName = value; } }
		public string Address { get { return cAddress; } set { cAddress = value; } }
		public string Website { get { return cWebsite; } set { cWebsite = value; } }
		public string Telephone { get { return cTelephone; } set { cTelephone = value; } }
		public string Fax { get { return cFax; } set { cFax = value; } }
		public string ContactPerson { get { return cContactPerson; } set { cContactPerson = value; } }
		public string Remark { get { return cRemark; } set { cRemark = value; } }
		public DateTime CreateDate { get { return cCreateDate; } set { cCreateDate = value; } }
		public DateTime UpdateDate { get { return cUpdateDate; } set { cUpdateDate = value; } }
		public string LastUpdateUser { get { return cLastUpdateUser; } set { cLastUpdateUser = value; } }
	}
}
