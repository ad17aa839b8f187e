/*
 * Holds one customer's contact details and audit stamps as a serializable record. It can be filled
 * field by field after the parameterless constructor, or all at once through the full constructor.
 */
using System;

namespace TalneRo.BizModel
{
	/// <summary>
	/// 客户
	/// </summary>
	[Serializable]
	public class Customer
	{
		private string cCustomerID = null;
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
        /// Leaves every string null and both dates at DateTime.MinValue, for callers that set
        /// properties one by one.
        /// </summary>
        public Customer()
        {
        }

		/// <summary>
		/// Parameters run address, email, telephone, fax, contactPerson, which differs from the
		/// field order. Because all of them are strings, swapping two positional arguments still
		/// compiles and silently stores values in the wrong properties.
		/// </summary>
		public Customer(string customerID, string name, string address, string email, string telephone, string fax, string contactPerson, string remark, DateTime createDate, DateTime updateDate, string lastUpdateUser)
		{
			CustomerID = customerID;
			Name = name;
			Address = address;
			Email = email;
			Telephone = telephone;
			Fax = fax;
			ContactPerson = contactPerson;
			Remark = remark;
			// Dates are stored as passed. Nothing here sets them to the current time.
			CreateDate = createDate;
			UpdateDate = updateDate;
			LastUpdateUser = lastUpdateUser;
		}

		public string CustomerID { get { return cCustomerID; } set { cCustomerID = value; } }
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
