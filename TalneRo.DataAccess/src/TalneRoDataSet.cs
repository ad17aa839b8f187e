/*
 * Declares one typed table class and one typed row class for each main table. Each table passes
 * its table name and key column to TypedTable, and offers a New…Row method that makes a row with
 * the table's columns plus an Add…Row method that puts that row into Rows. Each row property reads
 * or writes one column through TypedRow's Get and Set. TalneRoDataSet derives from nothing and
 * only groups these nested types. Is…Null methods exist only for some nullable columns and are the
 * way to test them before reading the property.
 */
using System;
using System.Data;

namespace TalneRo.DataAccess
{
    /// <summary>
    /// Typed tables and rows of p-Cal.db3 (TalneRoSQLiteDatabase); the columns are those of
    /// Data/p-Cal.sql.
    /// </summary>
    public class TalneRoDataSet
    {
        /// <summary>
        /// Units are keyed by the long ID column, unlike the string-keyed tables below.
        /// </summary>
        public class T_UnitsDataTable : TypedTable<T_UnitsRow>
        {
            public T_UnitsDataTable() : base("T_Units", "ID") { }
            /// <summary>
            /// The new row is not part of the table until AddT_UnitsRow puts it in Rows; every
            /// table below offers the same New/Add pair.
            /// </summary>
            public T_UnitsRow NewT_UnitsRow() { return (T_UnitsRow)NewRow(); }
            public void AddT_UnitsRow(T_UnitsRow row) { Rows.Add(row); }
        }

        public class T_UnitsRow : TypedRow
        {
            public T_UnitsRow(DataRowBuilder builder) : base(builder) { }
            /// <summary>
            /// ID, Type and BaseUnitID are long here, while numeric columns in the other row
            /// classes are declared int.
            /// </summary>
            public long ID { get => Get<long>(); set => Set(value); }
            public string FullName { get => Get<string>(); set => Set(value); }
            public string SimpliedName { get => Get<string>(); set => Set(value); }
            public string Remark { get => Get<string>(); set => Set(value); }
            public long Type { get => Get<long>(); set => Set(value); }
            public long BaseUnitID { get => Get<long>(); set => Set(value); }
            /// <summary>
            /// Coefficient is decimal rather than double, so it keeps exact decimal digits.
            /// </summary>
            public decimal Coefficient { get => Get<decimal>(); set => Set(value); }
            /// <summary>
            /// IsCustom is a bool, while similar flags elsewhere, such as T_UsersRow.IsAdmin or
            /// T_ProfilesRow.CustomFlag, are int.
            /// </summary>
            public bool IsCustom { get => Get<bool>(); set => Set(value); }
            /// <summary>
            /// BaseUnitID and Coefficient may be NULL. Test them with these two methods before
            /// reading the long or decimal property, because a value type has no null to return.
            /// </summary>
            public bool IsBaseUnitIDNull() { return IsNull("BaseUnitID"); }
            public bool IsCoefficientNull() { return IsNull("Coefficient"); }
        }

        /// <summary>
        /// Manufacturers are keyed by the ManufacturerID string.
        /// </summary>
        public class T_ManufacturersDataTable : TypedTable<T_ManufacturersRow>
        {
            public T_ManufacturersDataTable() : base("T_Manufacturers", "ManufacturerID") { }
            public T_ManufacturersRow NewT_ManufacturersRow() { return (T_ManufacturersRow)NewRow(); }
            public void AddT_ManufacturersRow(T_ManufacturersRow row) { Rows.Add(row); }
            /// <summary>
            /// Rows.Find searches only the rows already loaded into this table by key, not the
            /// database. It returns null when no loaded row has the ID.
            /// </summary>
            public T_ManufacturersRow FindByManufacturerID(string manufacturerID) { return (T_ManufacturersRow)Rows.Find(manufacturerID); }
        }

        public class T_ManufacturersRow : TypedRow
        {
            public T_ManufacturersRow(DataRowBuilder builder) : base(builder) { }
            public string ManufacturerID { get => Get<string>(); set => Set(value); }
            public string ManufacturerName { get => Get<string>(); set => Set(value); }
            public string Address { get => Get<string>(); set => Set(value); }
            public string Website { get => Get<string>(); set => Set(value); }
            public string Telephone { get => Get<string>(); set => Set(value); }
            public string Fax { get => Get<string>(); set => Set(value); }
            public string ContactPerson { get => Get<string>(); set => Set(value); }
            public string Remark { get => Get<string>(); set => Set(value); }
            public DateTime CreateDate { get => Get<DateTime>(); set => Set(value); }
            public DateTime UpdateDate { get => Get<DateTime>(); set => Set(value); }
            public string LastUpdateUser { get => Get<string>(); set => Set(value); }
        }

        /// <summary>
        /// Customers are keyed by CustomerID. No typed Find is declared, so
        /// CustomerDAO.GetAllCustomers calls Rows.Find directly with the Unknown ID, which relies
        /// on this key.
        /// </summary>
        public class T_CustomersDataTable : TypedTable<T_CustomersRow>
        {
            public T_CustomersDataTable() : base("T_Customers", "CustomerID") { }
            /// <summary>
            /// CustomerDAO.CreateCustomer fills every column of the new row before calling
            /// AddT_CustomersRow and then passing the row to the adapter.
            /// </summary>
            public T_CustomersRow NewT_CustomersRow() { return (T_CustomersRow)NewRow(); }
            public void AddT_CustomersRow(T_CustomersRow row) { Rows.Add(row); }
        }

        public class T_CustomersRow : TypedRow
        {
            public T_CustomersRow(DataRowBuilder builder) : base(builder) { }
            public string CustomerID { get => Get<string>(); set => Set(value); }
            public string Name { get => Get<string>(); set => Set(value); }
            public string Address { get => Get<string>(); set => Set(value); }
            public string Email { get => Get<string>(); set => Set(value); }
            public string Telephone { get => Get<string>(); set => Set(value); }
            public string Fax { get => Get<string>(); set => Set(value); }
            public string ContactPerson { get => Get<string>(); set => Set(value); }
            public string Remark { get => Get<string>(); set => Set(value); }
            /// <summary>
            /// CustomerDAO.Update copies CreateDate from the Customer object but overwrites
            /// UpdateDate and LastUpdateUser on each save.
            /// </summary>
            public DateTime CreateDate { get => Get<DateTime>(); set => Set(value); }
            public DateTime UpdateDate { get => Get<DateTime>(); set => Set(value); }
            public string LastUpdateUser { get => Get<string>(); set => Set(value); }
        }

        /// <summary>
        /// Locations have the same columns as T_Customers, but the key column is named ID and a
        /// typed FindByID is offered.
        /// </summary>
        public class T_LocationsDataTable : TypedTable<T_LocationsRow>
        {
            public T_LocationsDataTable() : base("T_Locations", "ID") { }
            public T_LocationsRow NewT_LocationsRow() { return (T_LocationsRow)NewRow(); }
            public void AddT_LocationsRow(T_LocationsRow row) { Rows.Add(row); }
            /// <summary>
            /// As with FindByManufacturerID, only rows already in this table are searched, and a
            /// missing ID gives null.
            /// </summary>
            public T_LocationsRow FindByID(string iD) { return (T_LocationsRow)Rows.Find(iD); }
        }

        public class T_LocationsRow : TypedRow
        {
            public T_LocationsRow(DataRowBuilder builder) : base(builder) { }
            public string ID { get => Get<string>(); set => Set(value); }
            public string Name { get => Get<string>(); set => Set(value); }
            public string Address { get => Get<string>(); set => Set(value); }
            public string Email { get => Get<string>(); set => Set(value); }
            public string Telephone { get => Get<string>(); set => Set(value); }
            public string Fax { get => Get<string>(); set => Set(value); }
            public string ContactPerson { get => Get<string>(); set => Set(value); }
            public string Remark { get => Get<string>(); set => Set(value); }
            public DateTime CreateDate { get => Get<DateTime>(); set => Set(value); }
            public DateTime UpdateDate { get => Get<DateTime>(); set => Set(value); }
            public string LastUpdateUser { get => Get<string>(); set => Set(value); }
        }

        /// <summary>
        /// Models are keyed by ModelID, the same value AccuracyDAO uses to select and store a
        /// model's T_Tolerance segments.
        /// </summary>
        public class T_ModelsDataTable : TypedTable<T_ModelsRow>
        {
            public T_ModelsDataTable() : base("T_Models", "ModelID") { }
            public T_ModelsRow NewT_ModelsRow() { return (T_ModelsRow)NewRow(); }
            public void AddT_ModelsRow(T_ModelsRow row) { Rows.Add(row); }
        }

        public class T_ModelsRow : TypedRow
        {
            public T_ModelsRow(DataRowBuilder builder) : base(builder) { }
            public string ModelID { get => Get<string>(); set => Set(value); }
            public string Name { get => Get<string>(); set => Set(value); }
            public int AssetType { get => Get<int>(); set => Set(value); }
            /// <summary>
            /// Pressure and transmitter-output limits are float, each with its own unit ID column,
            /// while Resolution and Accuracy are double.
            /// </summary>
            public float PressureLow { get => Get<float>(); set => Set(value); }
            public float PressureHigh { get => Get<float>(); set => Set(value); }
            public int PressureUnitID { get => Get<int>(); set => Set(value); }
            public double Resolution { get => Get<double>(); set => Set(value); }
            public int AccuracyType { get => Get<int>(); set => Set(value); }
            public double Accuracy { get => Get<double>(); set => Set(value); }
            public int CalibrationInterval { get => Get<int>(); set => Set(value); }
            public int CalibrationIntervalUnitID { get => Get<int>(); set => Set(value); }
            public string AsFoundProfileID { get => Get<string>(); set => Set(value); }
            public string AsLeftProfileID { get => Get<string>(); set => Set(value); }
            public float XmitOutputLow { get => Get<float>(); set => Set(value); }
            public float XmitOutputHigh { get => Get<float>(); set => Set(value); }
            public int XmitOutputUnitID { get => Get<int>(); set => Set(value); }
            public int TransferFunction { get => Get<int>(); set => Set(value); }
            public string CertTemplatePath { get => Get<string>(); set => Set(value); }
            public DateTime CreateDate { get => Get<DateTime>(); set => Set(value); }
            public DateTime UpdateDate { get => Get<DateTime>(); set => Set(value); }
            public string LastUpdateUser { get => Get<string>(); set => Set(value); }
            /// <summary>
            /// CertTemplatePath is the only column of this row with a null test.
            /// </summary>
            public bool IsCertTemplatePathNull() { return IsNull("CertTemplatePath"); }
        }

        /// <summary>
        /// Profiles are keyed by ProfileID.
        /// </summary>
        public class T_ProfilesDataTable : TypedTable<T_ProfilesRow>
        {
            public T_ProfilesDataTable() : base("T_Profiles", "ProfileID") { }
            public T_ProfilesRow NewT_ProfilesRow() { return (T_ProfilesRow)NewRow(); }
            public void AddT_ProfilesRow(T_ProfilesRow row) { Rows.Add(row); }
            /// <summary>
            /// Rows.Remove takes the row out of the table entirely, so a later adapter update sends
            /// no DELETE for it. To delete the row from the database, call Delete on the row, as
            /// CustomerDAO.Delete does.
            /// </summary>
            public void RemoveT_ProfilesRow(T_ProfilesRow row) { Rows.Remove(row); }
        }

        public class T_ProfilesRow : TypedRow
        {
            public T_ProfilesRow(DataRowBuilder builder) : base(builder) { }
            public string ProfileID { get => Get<string>(); set => Set(value); }
            public string Name { get => Get<string>(); set => Set(value); }
            /// <summary>
            /// The property is spelled AssertType here, unlike AssetType on T_ModelsRow and
            /// T_AssetRow.
            /// </summary>
            public int AssertType { get => Get<int>(); set => Set(value); }
            public float PressureLow { get => Get<float>(); set => Set(value); }
            public float PressureHigh { get => Get<float>(); set => Set(value); }
            public int PressureUnitID { get => Get<int>(); set => Set(value); }
            /// <summary>
            /// CustomFlag and IsOverRange are int flags, not bool.
            /// </summary>
            public int CustomFlag { get => Get<int>(); set => Set(value); }
            public int IsOverRange { get => Get<int>(); set => Set(value); }
            /// <summary>
            /// CustomPointsData is a raw blob that may be NULL; test it with IsCustomPointsDataNull
            /// before reading it.
            /// </summary>
            public byte[] CustomPointsData { get => Get<byte[]>(); set => Set(value); }
            /// <summary>
            /// Point and cycle counts for the up and down directions are stored as four separate
            /// int columns.
            /// </summary>
            public int UpPoints { get => Get<int>(); set => Set(value); }
            public int DownPoints { get => Get<int>(); set => Set(value); }
            public int UpCycles { get => Get<int>(); set => Set(value); }
            public int DownCycles { get => Get<int>(); set => Set(value); }
            public DateTime CreateDate { get => Get<DateTime>(); set => Set(value); }
            public DateTime UpdateDate { get => Get<DateTime>(); set => Set(value); }
            public string LastUpdateUser { get => Get<string>(); set => Set(value); }
            public bool IsCustomPointsDataNull() { return IsNull("CustomPointsData"); }
        }

        /// <summary>
        /// Assets are keyed by AssetID. Through AssetDAO, CustomerDAO.IsPermitDelete counts asset
        /// rows by CustomerID to decide whether a customer may be deleted.
        /// </summary>
        public class T_AssetDataTable : TypedTable<T_AssetRow>
        {
            public T_AssetDataTable() : base("T_Asset", "AssetID") { }
            public T_AssetRow NewT_AssetRow() { return (T_AssetRow)NewRow(); }
            public void AddT_AssetRow(T_AssetRow row) { Rows.Add(row); }
        }

        public class T_AssetRow : TypedRow
        {
            public T_AssetRow(DataRowBuilder builder) : base(builder) { }
            public string AssetID { get => Get<string>(); set => Set(value); }
            public string ParentID { get => Get<string>(); set => Set(value); }
            public string AssetName { get => Get<string>(); set => Set(value); }
            public string AssetNo { get => Get<string>(); set => Set(value); }
            /// <summary>
            /// AssetType is an int here, matching T_ModelsRow.AssetType and
            /// T_CertificateDataRow.AssetType.
            /// </summary>
            public int AssetType { get => Get<int>(); set => Set(value); }
            public string SerialNumber { get => Get<string>(); set => Set(value); }
            public DateTime DueDate { get => Get<DateTime>(); set => Set(value); }
            public int GaugeStatus { get => Get<int>(); set => Set(value); }
            /// <summary>
            /// ModelID, ManufacturerID, CustomerID and LocationID hold the string keys used by
            /// T_Models, T_Manufacturers, T_Customers and T_Locations.
            /// </summary>
            public string ModelID { get => Get<string>(); set => Set(value); }
            public string ManufacturerID { get => Get<string>(); set => Set(value); }
            public string CustomerID { get => Get<string>(); set => Set(value); }
            public string LocationID { get => Get<string>(); set => Set(value); }
            public DateTime CreateDate { get => Get<DateTime>(); set => Set(value); }
            public DateTime UpdateDate { get => Get<DateTime>(); set => Set(value); }
            public string LastUpdateUser { get => Get<string>(); set => Set(value); }
            /// <summary>
            /// SerialNumber is the only column of this row with a null test.
            /// </summary>
            public bool IsSerialNumberNull() { return IsNull("SerialNumber"); }
        }

        /// <summary>
        /// Reference instruments are keyed by ReferenceID.
        /// </summary>
        public class T_ReferencesDataTable : TypedTable<T_ReferencesRow>
        {
            public T_ReferencesDataTable() : base("T_References", "ReferenceID") { }
            public T_ReferencesRow NewT_ReferencesRow() { return (T_ReferencesRow)NewRow(); }
            public void AddT_ReferencesRow(T_ReferencesRow row) { Rows.Add(row); }
        }

        public class T_ReferencesRow : TypedRow
        {
            public T_ReferencesRow(DataRowBuilder builder) : base(builder) { }
            public string ReferenceID { get => Get<string>(); set => Set(value); }
            public string Model { get => Get<string>(); set => Set(value); }
            public string SerialNumber { get => Get<string>(); set => Set(value); }
            public string ReferenceNo { get => Get<string>(); set => Set(value); }
            public string CertificateSN { get => Get<string>(); set => Set(value); }
            public string ManufacturerID { get => Get<string>(); set => Set(value); }
            public int MeterStatus { get => Get<int>(); set => Set(value); }
            public DateTime CalibrationDate { get => Get<DateTime>(); set => Set(value); }
            public DateTime DueDate { get => Get<DateTime>(); set => Set(value); }
            /// <summary>
            /// Accuracy, Resolution, Uncertainty and ExtendUncertainty are text here, unlike the
            /// double Accuracy and Resolution of T_ModelsRow.
            /// </summary>
            public string Accuracy { get => Get<string>(); set => Set(value); }
            public string Resolution { get => Get<string>(); set => Set(value); }
            public string Remark { get => Get<string>(); set => Set(value); }
            public string Uncertainty { get => Get<string>(); set => Set(value); }
            public string ExtendUncertainty { get => Get<string>(); set => Set(value); }
            public DateTime CreateDate { get => Get<DateTime>(); set => Set(value); }
            public DateTime UpdateDate { get => Get<DateTime>(); set => Set(value); }
            public string LastUpdateUser { get => Get<string>(); set => Set(value); }
            /// <summary>
            /// CreateDate is the only column of this row with a null test, even though UpdateDate
            /// is also a DateTime.
            /// </summary>
            public bool IsCreateDateNull() { return IsNull("CreateDate"); }
        }

        /// <summary>
        /// Calibration data is keyed by TaskID, the same key column as T_Cal_Task.
        /// </summary>
        public class T_CalibrationDataDataTable : TypedTable<T_CalibrationDataRow>
        {
            public T_CalibrationDataDataTable() : base("T_CalibrationData", "TaskID") { }
            public T_CalibrationDataRow NewT_CalibrationDataRow() { return (T_CalibrationDataRow)NewRow(); }
            public void AddT_CalibrationDataRow(T_CalibrationDataRow row) { Rows.Add(row); }
        }

        public class T_CalibrationDataRow : TypedRow
        {
            public T_CalibrationDataRow(DataRowBuilder builder) : base(builder) { }
            public string TaskID { get => Get<string>(); set => Set(value); }
            public string AssetID { get => Get<string>(); set => Set(value); }
            /// <summary>
            /// The two status columns are short here, while T_CertificateDataRow and T_Cal_TaskRow
            /// declare them as int.
            /// </summary>
            public short AsFoundStatus { get => Get<short>(); set => Set(value); }
            public short AsLeftStatus { get => Get<short>(); set => Set(value); }
            /// <summary>
            /// Each data blob has a matching version string column. Both blobs may be NULL and are
            /// tested with IsAsFoundDataNull and IsAsLeftDataNull.
            /// </summary>
            public byte[] AsFoundData { get => Get<byte[]>(); set => Set(value); }
            public byte[] AsLeftData { get => Get<byte[]>(); set => Set(value); }
            public string AsFoundDataVersion { get => Get<string>(); set => Set(value); }
            public string AsLeftDataVersion { get => Get<string>(); set => Set(value); }
            public string Operator { get => Get<string>(); set => Set(value); }
            /// <summary>
            /// This row has a single LastUpdateDate and no CreateDate or LastUpdateUser, unlike
            /// most rows here.
            /// </summary>
            public DateTime LastUpdateDate { get => Get<DateTime>(); set => Set(value); }
            public bool IsAsFoundDataNull() { return IsNull("AsFoundData"); }
            public bool IsAsLeftDataNull() { return IsNull("AsLeftData"); }
        }

        /// <summary>
        /// Certificate data is keyed by CertID and repeats asset fields such as AssetType, AssetNo
        /// and SerialNumber on the row itself.
        /// </summary>
        public class T_CertificateDataDataTable : TypedTable<T_CertificateDataRow>
        {
            public T_CertificateDataDataTable() : base("T_CertificateData", "CertID") { }
            public T_CertificateDataRow NewT_CertificateDataRow() { return (T_CertificateDataRow)NewRow(); }
            public void AddT_CertificateDataRow(T_CertificateDataRow row) { Rows.Add(row); }
        }

        public class T_CertificateDataRow : TypedRow
        {
            public T_CertificateDataRow(DataRowBuilder builder) : base(builder) { }
            public string CertID { get => Get<string>(); set => Set(value); }
            public string CertNo { get => Get<string>(); set => Set(value); }
            public DateTime CreateDate { get => Get<DateTime>(); set => Set(value); }
            public DateTime CalibrationDate { get => Get<DateTime>(); set => Set(value); }
            public DateTime ExpirationDate { get => Get<DateTime>(); set => Set(value); }
            public string Operator { get => Get<string>(); set => Set(value); }
            public int AssetType { get => Get<int>(); set => Set(value); }
            public string AssetNo { get => Get<string>(); set => Set(value); }
            public string SerialNumber { get => Get<string>(); set => Set(value); }
            public int AsFoundStatus { get => Get<int>(); set => Set(value); }
            public int AsLeftStatus { get => Get<int>(); set => Set(value); }
            /// <summary>
            /// CertData is a blob with no null test declared.
            /// </summary>
            public byte[] CertData { get => Get<byte[]>(); set => Set(value); }
        }

        /// <summary>
        /// Calibration tasks are keyed by TaskID. T_Cal_Task_Data and T_Certificate rows share the
        /// TaskID column.
        /// </summary>
        public class T_Cal_TaskDataTable : TypedTable<T_Cal_TaskRow>
        {
            public T_Cal_TaskDataTable() : base("T_Cal_Task", "TaskID") { }
            public T_Cal_TaskRow NewT_Cal_TaskRow() { return (T_Cal_TaskRow)NewRow(); }
            public void AddT_Cal_TaskRow(T_Cal_TaskRow row) { Rows.Add(row); }
        }

        public class T_Cal_TaskRow : TypedRow
        {
            public T_Cal_TaskRow(DataRowBuilder builder) : base(builder) { }
            public string TaskID { get => Get<string>(); set => Set(value); }
            public string AssetID { get => Get<string>(); set => Set(value); }
            public DateTime CalDate { get => Get<DateTime>(); set => Set(value); }
            public int AsFoundStatus { get => Get<int>(); set => Set(value); }
            public int AsLeftStatus { get => Get<int>(); set => Set(value); }
            public string Remark { get => Get<string>(); set => Set(value); }
            public string LastUpdateUser { get => Get<string>(); set => Set(value); }
        }

        /// <summary>
        /// Sub-task rows are keyed by SubTaskID. TaskID is not the key here, so many rows can carry
        /// the same TaskID.
        /// </summary>
        public class T_Cal_Task_DataDataTable : TypedTable<T_Cal_Task_DataRow>
        {
            public T_Cal_Task_DataDataTable() : base("T_Cal_Task_Data", "SubTaskID") { }
            public T_Cal_Task_DataRow NewT_Cal_Task_DataRow() { return (T_Cal_Task_DataRow)NewRow(); }
            public void AddT_Cal_Task_DataRow(T_Cal_Task_DataRow row) { Rows.Add(row); }
        }

        public class T_Cal_Task_DataRow : TypedRow
        {
            public T_Cal_Task_DataRow(DataRowBuilder builder) : base(builder) { }
            public string SubTaskID { get => Get<string>(); set => Set(value); }
            public string TaskID { get => Get<string>(); set => Set(value); }
            public int SubTaskType { get => Get<int>(); set => Set(value); }
            public string ProfileID { get => Get<string>(); set => Set(value); }
            /// <summary>
            /// ProfileID and ReferenceID hold the string keys used by T_Profiles and T_References.
            /// </summary>
            public string ReferenceID { get => Get<string>(); set => Set(value); }
            public DateTime ExecuteDate { get => Get<DateTime>(); set => Set(value); }
            public int Passed { get => Get<int>(); set => Set(value); }
            public int STDDecimals { get => Get<int>(); set => Set(value); }
            public int UUTDecimals { get => Get<int>(); set => Set(value); }
            /// <summary>
            /// Temperature and Humidity are float without null tests, and Temperature has a
            /// separate text unit column.
            /// </summary>
            public float Temperature { get => Get<float>(); set => Set(value); }
            public string TemperatureUnit { get => Get<string>(); set => Set(value); }
            public float Humidity { get => Get<float>(); set => Set(value); }
            public float AtmosphericPressure { get => Get<float>(); set => Set(value); }
            public string AtmosphericPressureUnit { get => Get<string>(); set => Set(value); }
            /// <summary>
            /// CalData is a blob that may be NULL. DecodingClass is stored next to it as text.
            /// </summary>
            public byte[] CalData { get => Get<byte[]>(); set => Set(value); }
            public string DecodingClass { get => Get<string>(); set => Set(value); }
            public string LastUpdateUser { get => Get<string>(); set => Set(value); }
            /// <summary>
            /// AtmosphericPressure, its unit and CalData are the columns of this row that have null
            /// tests.
            /// </summary>
            public bool IsAtmosphericPressureNull() { return IsNull("AtmosphericPressure"); }
            public bool IsAtmosphericPressureUnitNull() { return IsNull("AtmosphericPressureUnit"); }
            public bool IsCalDataNull() { return IsNull("CalData"); }
        }

        /// <summary>
        /// Certificates are keyed by CertID and carry the TaskID of the calibration task.
        /// </summary>
        public class T_CertificateDataTable : TypedTable<T_CertificateRow>
        {
            public T_CertificateDataTable() : base("T_Certificate", "CertID") { }
            public T_CertificateRow NewT_CertificateRow() { return (T_CertificateRow)NewRow(); }
            public void AddT_CertificateRow(T_CertificateRow row) { Rows.Add(row); }
        }

        public class T_CertificateRow : TypedRow
        {
            public T_CertificateRow(DataRowBuilder builder) : base(builder) { }
            public string CertID { get => Get<string>(); set => Set(value); }
            public string TaskID { get => Get<string>(); set => Set(value); }
            public string CertNo { get => Get<string>(); set => Set(value); }
            public DateTime BuildDate { get => Get<DateTime>(); set => Set(value); }
            public DateTime ExpireDate { get => Get<DateTime>(); set => Set(value); }
            /// <summary>
            /// CertStatus is a short, like the status columns of T_CalibrationDataRow.
            /// </summary>
            public short CertStatus { get => Get<short>(); set => Set(value); }
            public string Remark { get => Get<string>(); set => Set(value); }
            public string CreateUser { get => Get<string>(); set => Set(value); }
        }

        /// <summary>
        /// Users are keyed by UserName.
        /// </summary>
        public class T_UsersDataTable : TypedTable<T_UsersRow>
        {
            public T_UsersDataTable() : base("T_Users", "UserName") { }
            public T_UsersRow NewT_UsersRow() { return (T_UsersRow)NewRow(); }
            public void AddT_UsersRow(T_UsersRow row) { Rows.Add(row); }
        }

        public class T_UsersRow : TypedRow
        {
            public T_UsersRow(DataRowBuilder builder) : base(builder) { }
            public string UserName { get => Get<string>(); set => Set(value); }
            public string Password { get => Get<string>(); set => Set(value); }
            /// <summary>
            /// IsAdmin is an int flag, not a bool.
            /// </summary>
            public int IsAdmin { get => Get<int>(); set => Set(value); }
        }
    }
}
