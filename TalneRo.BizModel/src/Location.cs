/*
 * Holds one place an asset can be at, with contact details and audit stamps, as a serializable
 * record. It is built the same two ways as the customer record: property by property or through
 * one full constructor.
 */
using System;

namespace TalneRo.BizModel
{
	/// <summary>
	/// 位置
	/// </summary>
	[Serializable]
	public class Location
	{
        private string cLocationID = null;
		private string cName = null;
		private string cAddress = null;
		private string cContactPerson = null;
		private string cTelephone = null;
		private string cFax = null;
		private string cEmail = null;
		private string cRemark = null;
		private DateTime cCreateDate;
		private DateTime cUpdateDate;
		private string cLastUpdateUser = null;

        /// <summary>
        /// Leaves all strings null and both dates at DateTime.MinValue until properties are set.
        /// </summary>
        public Location()
        {
        }

		/// <summary>
		/// The first argument is stored through the ID property. The remaining string parameters
		/// follow the order address, email, telephone, fax, contactPerson, so positional calls must
		/// match it exactly, or values land in the wrong fields without a compile error.
		/// </summary>
		public Location(string locationID, string name, string address, string email, string telephone, string fax, string contactPerson, string remark, DateTime createDate, DateTime updateDate, string lastUpdateUser)
		{
			ID = locationID;
			Name = name;
			Address = address;
			Email = email;
			Telephone = telephone;
			Fax = fax;
			ContactPerson = contactPerson;
			Remark = remark;
			CreateDate = createDate;
			UpdateDate = updateDate;
			LastUpdateUser = lastUpdateUser;
		}

		/// <summary>
		/// Exposed as ID, while the backing field and constructor parameter use locationID. Code
		/// that binds or looks up properties by name must use ID.
		/// </summary>
		public string ID { get { return cLocationID; } set { cLocationID = value; } }
		public string Name { get { return cName; } set { cName = value; } }
		public string Address { get { return cAddress; } set { cAddress = value; } }
		public string ContactPerson { get { return cContactPerson; } set { cContactPerson = value; } }
		public string Telephone { get { return cTelephone; } set { cTelephone = value; } }
		public string Fax { get { return cFax; } set { cFax = value; } }
		public string Email { get { return cEmail; } set { cEmail = value; } }
		public string Remark { get { return cRemark; } set { cRemark = value; } }
		public DateTime CreateDate { get { return cCreateDate; } set { cCreateDate = value; } }
		public DateTime UpdateDate { get { return cUpdateDate; } set { cUpdateDate = value; } }
		public string LastUpdateUser { get { return cLastUpdateUser; } set { cLastUpdateUser = value; } }
	}
}
