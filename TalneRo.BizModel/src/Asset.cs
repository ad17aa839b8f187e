/*
 * Holds one traceable measuring asset as a plain serializable record. Each property reads and
 * writes a private backing field with no validation. Related records such as the customer,
 * location and manufacturer are held as object references, not as IDs. Nothing here is computed or
 * checked, so rules on status, due dates or ownership must be enforced by the code that fills the
 * object.
 */
using System;

namespace TalneRo.BizModel
{
	/// <summary>
	/// 资产：是一个经过测试并获得验证的任何要送往计量现场的可被追踪的测量工具、测量仪、度量衡或参考标准。
	/// </summary>
	[Serializable]
    public class Asset
	{
        /// <summary>
        /// The class is marked Serializable, so formatters that write fields store these private
        /// names. Renaming a field changes the serialized shape and can stop previously stored data
        /// from loading. The explicit null equals the default a string field gets anyway.
        /// </summary>
        private string cAssetID = null;
        private AssetType cAssetType;
        private string cAssetName;
        private string cAssetNo = null;
        private string cSerialNumber = null;
        /// <summary>
        /// These hold references, so two assets given the same Manufacturer, Customer or Location
        /// instance share it. An edit made through one asset is then seen through the other.
        /// </summary>
        private Manufacturer cManufacturer;
        private Model cModel;
        private Customer cCustomer;
        private Location cLocation;
        /// <summary>
        /// DateTime is a value type, so until it is set this holds DateTime.MinValue rather than
        /// null. An unset due date therefore cannot be told apart from that value.
        /// </summary>
        private DateTime cDueDate;
        private AssetStatus cAssetStatus;
        private DateTime cCreateDate;
        private DateTime cUpdateDate;
        private string cLastUpdateUser;

        public string AssetID
        {
            get { return cAssetID; }
            set { cAssetID = value; }
        }

        /// <summary>
        /// 资产类型
        /// </summary>
        public AssetType AssetType
        {
            get { return cAssetType; }
            set { cAssetType = value; }
        }

        /// <summary>
        /// 资产名称
        /// </summary>
        public string AssetName
        {
            get { return cAssetName; }
            set { cAssetName = value; }
        }

        /// <summary>
        /// 技术服务编号
        /// </summary>
        public string AssetNo
        {
            get { return cAssetNo; }
            set { cAssetNo = value; }
        }

        /// <summary>
        /// 序列号
        /// </summary>
        public string SerialNumber
        {
            get { return cSerialNumber; }
            set { cSerialNumber = value; }
        }

        /// <summary>
        /// 生产厂家
        /// </summary>
        public Manufacturer Manufacturer
        {
            get { return cManufacturer; }
            set { cManufacturer = value; }
        }

        /// <summary>
        /// 型号
        /// </summary>
        public Model Model
        {
            get { return cModel; }
            set { cModel = value; }
        }

        /// <summary>
        /// 客户
        /// </summary>
        public Customer Customer
        {
            get {return cCustomer;}
            set { cCustomer = value; }
        }

        /// <summary>
        /// 资产当前所在位置
        /// </summary>
        public Location Location
        {
            get { return cLocation; }
            set { cLocation = value; }
        }

        /// <summary>
        /// 到期日期
        /// </summary>
        public DateTime DueDate
        {
            // Stored exactly as given. It is not compared with CreateDate or the current time, so
            // an overdue asset is not detected here.
            get { return cDueDate; }
            set { cDueDate = value; }
        }

        /// <summary>
        /// 资产状态
        /// </summary>
        public AssetStatus AssetStatus
        {
            get { return cAssetStatus; }
            set { cAssetStatus = value; }
        }

        /// <summary>
        /// 资产创建日期
        /// </summary>
        public DateTime CreateDate
        {
            // No stamp is set automatically. The caller must supply CreateDate, UpdateDate and
            // LastUpdateUser on every save, or they keep whatever value they had.
            get { return cCreateDate; }
            set { cCreateDate = value; }
        }

        /// <summary>
        /// 资产更新日期
        /// </summary>
        public DateTime UpdateDate
        {
            get { return cUpdateDate; }
            set { cUpdateDate = value; }
        }

        /// <summary>
        /// 最后修改用户
        /// </summary>
        public string LastUpdateUser
        {
            get { return cLastUpdateUser; }
            set { cLastUpdateUser = value; }
        }
    }
}
