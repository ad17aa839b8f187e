/*
 * Each adapter reads one table through the inherited Where and Count and supplies only the SQL
 * condition. The @p0, @p1 and later placeholders in that condition bind to the arguments in order.
 * Where returns the matching rows as a filled typed table, while Count returns the raw COUNT(*)
 * scalar as object, so callers convert it. The caller sets Connection, and Transaction if one is
 * used, before the first query. The IsRepeated checks and GetCountByAssetTypeAndName leave out the
 * row's own key, so saving an unchanged row never counts against itself.
 */
using static TalneRo.DataAccess.TalneRoDataSet;

namespace TalneRo.DataAccess.TalneRoDataSetTableAdapters
{
    // Table adapters of p-Cal.db3; IsRepeated* count the other rows (key differs) holding the value.

    public class T_AssetTableAdapter : TableAdapter<T_AssetDataTable>
    {
        /// <summary>
        /// Returns an empty table when no asset has this ID; the typed table's TableName supplies
        /// the FROM clause.
        /// </summary>
        public T_AssetDataTable GetDataByID(string assetID) { return Where("AssetID=@p0", assetID); }
        /// <summary>
        /// Where and Count always append WHERE, so 1=1 stands for no filter and this counts every
        /// asset.
        /// </summary>
        public object GetCount() { return Count("1=1"); }
        /// <summary>
        /// The GetCountBy methods count the assets that refer to the given customer, location,
        /// manufacturer or model; zero means none do.
        /// </summary>
        public object GetCountByCustomerID(string customerID) { return Count("CustomerID=@p0", customerID); }
        public object GetCountByLocationID(string locationID) { return Count("LocationID=@p0", locationID); }
        public object GetCountByManufacturerID(string manufacturerID) { return Count("ManufacturerID=@p0", manufacturerID); }
        public object GetCountByModelID(string modelID) { return Count("ModelID=@p0", modelID); }
        public object IsRepeatedAsset(string assetID, string assetNo) { return Count("AssetID<>@p0 AND AssetNo=@p1", assetID, assetNo); }
    }

    public class T_UnitsTableAdapter : TableAdapter<T_UnitsDataTable>
    {
        /// <summary>
        /// The condition goes straight after WHERE, so an ORDER BY can ride on it; this returns all
        /// units sorted by ID.
        /// </summary>
        public T_UnitsDataTable GetData() { return Where("1=1 ORDER BY ID"); }
        public T_UnitsDataTable GetDataByFullName(string fullName) { return Where("FullName=@p0", fullName); }
    }

    public class T_ManufacturersTableAdapter : TableAdapter<T_ManufacturersDataTable>
    {
        /// <summary>
        /// There is no ORDER BY, so rows come back in whatever order SQLite returns them.
        /// </summary>
        public T_ManufacturersDataTable GetData1() { return Where("1=1"); }
        public T_ManufacturersDataTable GetDataByID(string manufacturerID) { return Where("ManufacturerID=@p0", manufacturerID); }
        public T_ManufacturersDataTable GetDataByName(string name) { return Where("ManufacturerName=@p0", name); }
        public object IsRepeatedManufacturer(string manufacturerID, string name) { return Count("ManufacturerID<>@p0 AND ManufacturerName=@p1", manufacturerID, name); }
    }

    public class T_CustomersTableAdapter : TableAdapter<T_CustomersDataTable>
    {
        public T_CustomersDataTable GetData1() { return Where("1=1"); }
        public T_CustomersDataTable GetDataByID(string customerID) { return Where("CustomerID=@p0", customerID); }
        public T_CustomersDataTable GetDataByName(string name) { return Where("Name=@p0", name); }
        public object IsRepeatedCustomer(string customerID, string name) { return Count("CustomerID<>@p0 AND Name=@p1", customerID, name); }
    }

    public class T_LocationsTableAdapter : TableAdapter<T_LocationsDataTable>
    {
        public T_LocationsDataTable GetData1() { return Where("1=1"); }
        public T_LocationsDataTable GetDataByID(string id) { return Where("ID=@p0", id); }
        public T_LocationsDataTable GetDataByName(string name) { return Where("Name=@p0", name); }
        public object IsRepeatedLocation(string id, string name) { return Count("ID<>@p0 AND Name=@p1", id, name); }
    }

    public class T_ModelsTableAdapter : TableAdapter<T_ModelsDataTable>
    {
        public T_ModelsDataTable GetData1() { return Where("1=1"); }
        public T_ModelsDataTable GetDataByID(string modelID) { return Where("ModelID=@p0", modelID); }
        public T_ModelsDataTable GetDataByAssetType(int assetType) { return Where("AssetType=@p0", assetType); }
        public object GetCount() { return Count("1=1"); }
        public object GetCountByProfileID(string profileID) { return Count("AsFoundProfileID=@p0 OR AsLeftProfileID=@p0", profileID); }
        public object GetCountByPressureUnitID(long unitID) { return Count("PressureUnitID=@p0", unitID); }
        /// <summary>
        /// Model names are checked per asset type, so the same name under another type, or on this
        /// model itself, is not counted.
        /// </summary>
        public object GetCountByAssetTypeAndName(string modelID, int assetType, string name) { return Count("ModelID<>@p0 AND AssetType=@p1 AND Name=@p2", modelID, assetType, name); }
    }

    public class T_ProfilesTableAdapter : TableAdapter<T_ProfilesDataTable>
    {
        public T_ProfilesDataTable GetData1() { return Where("1=1"); }
        public T_ProfilesDataTable GetDataByID(string profileID) { return Where("ProfileID=@p0", profileID); }
        public T_ProfilesDataTable GetDataByAssetType(int assetType, int pressureUnitID) { return Where("AssertType=@p0 AND PressureUnitID=@p1", assetType, pressureUnitID); }
        public object GetCountByPressureUnitID(long unitID) { return Count("PressureUnitID=@p0", unitID); }
        public object IsRepeatedProfile(string profileID, string name) { return Count("ProfileID<>@p0 AND Name=@p1", profileID, name); }
    }

    public class T_ReferencesTableAdapter : TableAdapter<T_ReferencesDataTable>
    {
        public T_ReferencesDataTable GetData1() { return Where("1=1"); }
        public T_ReferencesDataTable GetDataByID(string referenceID) { return Where("ReferenceID=@p0", referenceID); }
        /// <summary>
        /// Looks up references by serial number rather than by key; IsRepeatReference below uses
        /// the same value as a uniqueness check.
        /// </summary>
        public T_ReferencesDataTable GetDataBySN(string serialNumber) { return Where("SerialNumber=@p0", serialNumber); }
        public object GetCountByManufacturerID(string manufacturerID) { return Count("ManufacturerID=@p0", manufacturerID); }
        public object IsRepeatReference(string referenceID, string serialNumber) { return Count("ReferenceID<>@p0 AND SerialNumber=@p1", referenceID, serialNumber); }
    }

    public class T_CalibrationDataTableAdapter : TableAdapter<T_CalibrationDataDataTable>
    {
        public T_CalibrationDataDataTable GetDataByTaskID(string taskID) { return Where("TaskID=@p0", taskID); }
    }

    public class T_CertificateDataTableAdapter : TableAdapter<T_CertificateDataDataTable>
    {
        public T_CertificateDataDataTable GetDataByID(string certID) { return Where("CertID=@p0", certID); }
        public object GetCount() { return Count("1=1"); }
    }

    public class T_Cal_TaskTableAdapter : TableAdapter<T_Cal_TaskDataTable>
    {
        public T_Cal_TaskDataTable GetDataByID(string taskID) { return Where("TaskID=@p0", taskID); }
    }

    public class T_Cal_Task_DataTableAdapter : TableAdapter<T_Cal_Task_DataDataTable>
    {
        public T_Cal_Task_DataDataTable GetDataByTaskID(string taskID) { return Where("TaskID=@p0", taskID); }
    }

    public class T_CertificateTableAdapter : TableAdapter<T_CertificateDataTable>
    {
        public T_CertificateDataTable GetDataByTaskID(string taskID) { return Where("TaskID=@p0", taskID); }
        public object GetCount() { return Count("1=1"); }
    }

    public class T_UsersTableAdapter : TableAdapter<T_UsersDataTable>
    {
        /// <summary>
        /// Returns all users ordered by UserName; GetDataByName below matches the name exactly.
        /// </summary>
        public T_UsersDataTable GetData() { return Where("1=1 ORDER BY UserName"); }
        public T_UsersDataTable GetDataByName(string userName) { return Where("UserName=@p0", userName); }
    }
}
