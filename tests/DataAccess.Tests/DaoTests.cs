/*
 * Exercises the data-access classes against the SQLite connection held by
 * TalneRoSQLiteDatabase.Instance, one fact per DAO family. Each test instance calls
 * TestDatabase.Use first, so every DAO call and every Scalar query runs on that prepared database.
 * NewModel and NewAsset build the rows that the asset, calibration-task and certificate facts
 * depend on, using the seeded "Unknown" manufacturer, customer and location. Rows get fresh
 * TalneRoGuid keys so facts do not collide. The settings fact restores the T_SystemSet row with ID
 * 31 after changing it, while the script-update fact sets that row to 0 and leaves it at the
 * version the scripts reach.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using TalneRo.BizModel;
using TalneRo.DataAccess;
using TalneRo.DataAccess.Biz;
using TalneRo.DataAccess.DBUpdate;
using Xunit;

namespace DataAccess.Tests
{
    /// <summary>
    /// One round trip per DAO family on a temporary copy of the built databases.
    /// </summary>
    public class DaoTests
    {
        /// <summary>
        /// xUnit constructs the class once per fact, so TestDatabase.Use runs before each test and
        /// ahead of any DAO or Scalar call.
        /// </summary>
        public DaoTests()
        {
            TestDatabase.Use();
        }

        /// <summary>
        /// Runs raw SQL on the DAOs' own connection, so it can read what the DAOs wrote. It is used
        /// for UPDATE statements too, where the result of ExecuteScalar is ignored.
        /// </summary>
        private static object Scalar(string sql)
        {
            return new SQLiteCommand(sql, TalneRoSQLiteDatabase.Instance.Connection).ExecuteScalar();
        }

        private static Model NewModel(AccuracyType accuracyType)
        {
            // GetAllModels supplies a typed table with the right schema, and the new row is
            // created from it and added to it before ModelDAO.Update saves it.
            TalneRoDataSet.T_ModelsDataTable dt = new ModelDAO().GetAllModels();
            TalneRoDataSet.T_ModelsRow row = dt.NewT_ModelsRow();
            row.ModelID = TalneRoGuid.NewGuid();
            // The chained assignment gives both dates the same instant.
            row.CreateDate = row.UpdateDate = DateTime.Now;
            dt.Rows.Add(row);
            row.Name = "PG-" + row.ModelID;
            row.AssetType = (int)AssetType.Gauge;
            row.PressureLow = 0;
            row.PressureHigh = 100;
            // Unit 3 is the unit the custom-accuracy fact expects to read back as "kPa", and
            // 0..100 is the range it expects back as PressureMax.
            row.PressureUnitID = 3;
            row.Resolution = 0.1;
            // Custom is the type under which AccuracyDAO segments are saved and read back in
            // ModelWithCustomAccuracyRoundTrip.
            row.AccuracyType = (int)accuracyType;
            row.Accuracy = 0.25;
            row.CalibrationInterval = 1;
            row.CalibrationIntervalUnitID = (int)CalibrationIntervalType.Years;
            Assert.True(new ModelDAO().Update(row));
            // Reloading by ID gives callers the Model built by GetModel, not the dataset row.
            return new ModelDAO().GetModel(row.ModelID);
        }

        private static Asset NewAsset()
        {
            // Returns the in-memory object rather than a reload, so the facts can compare it with
            // what the DAO reads back.
            Asset asset = new Asset();
            asset.AssetID = TalneRoGuid.NewGuid();
            asset.AssetName = "Gauge";
            asset.AssetNo = "No-" + asset.AssetID;
            asset.AssetType = AssetType.Gauge;
            asset.SerialNumber = "SN1";
            // A fixed due date lets the round trip compare exactly, and lets the certificate fact
            // see it replaced by the certificate's expiry date.
            asset.DueDate = new DateTime(2030, 1, 2);
            asset.AssetStatus = AssetStatus.InService;
            // Every asset gets a model of its own, which is why GetCountByModelID later expects
            // exactly 1.
            asset.Model = NewModel(AccuracyType.FullSpanPercent);
            asset.Manufacturer = new ManufacturersDAO().GetManufacturer("Unknown");
            asset.Customer = new CustomerDAO().GetCustomer("Unknown");
            asset.Location = new LocationDAO().GetLocation("Unknown");
            asset.CreateDate = DateTime.Now;
            Assert.True(new AssetDAO().Update(asset));
            return asset;
        }

        [Fact]
        public void AssetRoundTripAndCopyKeepsTheSharedConnection()
        {
            Asset asset = NewAsset();
            AssetDAO dao = new AssetDAO();
            Asset back = dao.GetAsset(asset.AssetID);
            Assert.Equal(asset.AssetNo, back.AssetNo);
            Assert.Equal(new DateTime(2030, 1, 2), back.DueDate);
            Assert.Equal(AssetStatus.InService, back.AssetStatus);
            Assert.Equal(asset.Model.ModelID, back.Model.ModelID);
            Assert.Equal("Unknown", back.Customer.CustomerID);
            Assert.Equal(1, dao.GetCountByModelID(asset.Model.ModelID));

            // CopyAsset takes the list of new asset numbers; afterwards the original must still
            // load.
            Assert.True(dao.CopyAsset(asset, new List<string> { asset.AssetNo + "-copy" }));
            Assert.NotNull(dao.GetAsset(asset.AssetID));
            // A separate AssetDAO instance sees the copy made through dao, and IsRepeatAssetNo
            // returns the copy's number as already taken.
            Assert.Equal(new List<string> { asset.AssetNo + "-copy" }, new AssetDAO().IsRepeatAssetNo(new List<string> { asset.AssetNo + "-copy" }));
        }

        [Fact]
        public void ModelWithCustomAccuracyRoundTrip()
        {
            Model model = NewModel(AccuracyType.Custom);
            AccuracyDAO dao = new AccuracyDAO();
            // The segments are given out of order (50..100 first). The reload below expects them
            // ordered by RangeMin, 0 then 50, and expects the 0..50 segment's fourth argument,
            // 0.25, as PercentRange.
            Assert.True(dao.Save(new List<Accuracy> { new Accuracy(50, 100, 0.2, 0.1), new Accuracy(0, 50, 0.5, 0.25) }, model.ModelID));

            Model back = new ModelDAO().GetModel(model.ModelID);
            Assert.Equal("kPa", back.PressureUnit.FullName);
            Assert.Equal(100, back.PressureMax);
            Assert.Equal(new double[] { 0, 50 }, back.SegmentAccuracys.Select(a => a.RangeMin));
            Assert.Equal(0.25, back.SegmentAccuracys[0].PercentRange);

            // Deleting by model ID removes all of that model's segments, so GetCustomAccuracy then
            // returns an empty list.
            Assert.True(dao.Delete(model.ModelID));
            Assert.Empty(dao.GetCustomAccuracy(model.ModelID));
        }

        [Fact]
        public void SwitchProfileKeepsItsPoints()
        {
            Profile profile = new Profile();
            profile.ProfileID = TalneRoGuid.NewGuid();
            profile.Name = "Switch " + profile.ProfileID;
            profile.AssetType = AssetType.Switch;
            profile.PressureMin = 0;
            profile.PressureMax = 10;
            profile.PressureUnit = UnitDAO.Instance.GetPressureUnit(3);
            profile.SwitchCalibrationPoints = new List<SwitchCalibrationPoints> { new SwitchCalibrationPoints() { SetPoint = 5 } };
            profile.CreateDate = DateTime.Now;
            ProfileDAO dao = new ProfileDAO();
            Assert.True(dao.Update(profile));

            Profile back = dao.GetProfile(profile.ProfileID);
            Assert.Equal(5, back.SwitchCalibrationPoints.Single().SetPoint);
            // The first argument is an ID to exclude, so the saved name checked against a
            // different ID counts as repeated.
            Assert.True(dao.IsRepeatedProfile("other", profile.Name));
            // The asset type is passed as its localized enum description, with range 0..10 and
            // unit 3 matching the saved profile. Assert.Single requires exactly one result with
            // this profile's ID.
            Assert.Single(dao.GetProfilesByAssetTypeAndRange(TalneRo.Base.EnumHelper.GetEnumDescriptionWithResx(typeof(AssetType), "Switch"), 0, 10, 3), p => p.ProfileID == profile.ProfileID);
        }

        [Fact]
        public void ReferenceRoundTripAndSchedule()
        {
            ReferenceDAO dao = new ReferenceDAO();
            TalneRoDataSet.T_ReferencesDataTable dt = dao.GetAllReferences();
            TalneRoDataSet.T_ReferencesRow row = dt.NewT_ReferencesRow();
            row.ReferenceID = TalneRoGuid.NewGuid();
            row.SerialNumber = "R-" + row.ReferenceID;
            row.ManufacturerID = "Unknown";
            row.MeterStatus = (int)AssetStatus.InService;
            row.CalibrationDate = DateTime.Today;
            row.DueDate = DateTime.Today.AddDays(10);
            row.UpdateDate = DateTime.Now;
            // The row is added to the table from GetAllReferences before Update saves it, as
            // NewModel does.
            dt.AddT_ReferencesRow(row);
            Assert.True(dao.Update(row));

            // GetReferenceBySN resolves the stored "Unknown" ID to a Manufacturer object.
            Reference back = dao.GetReferenceBySN(row.SerialNumber);
            Assert.Equal(row.ReferenceID, back.ReferenceID);
            Assert.Equal("Unknown", back.Manufacturer.ManufacturerID);
            DataTable schedule = dao.GetSchedule(DateTime.Today, DateTime.Today.AddDays(30));
            // The window is today to today+30, so a due date of today+10 falls inside it. In this
            // table the "Unknown" manufacturer is shown as "---", not by its ID.
            Assert.Contains(schedule.Rows.Cast<DataRow>(), r => (string)r["ReferenceID"] == row.ReferenceID && (string)r["Manufacturer"] == "---");
        }

        [Fact]
        public void ManufacturerCreateRepeatAndDelete()
        {
            ManufacturersDAO dao = new ManufacturersDAO();
            Manufacturer m = dao.CreateManufacturer("Maker A");
            // Creating the same name again returns the existing manufacturer's ID instead of
            // adding a second one.
            Assert.Equal(m.ManufacturerID, dao.CreateManufacturer("Maker A").ManufacturerID);
            Assert.True(dao.IsRepeatedManufacturer("other", "Maker A"));
            // A name checked against its own ID is not a repeat, so a record can be saved under
            // its unchanged name.
            Assert.False(dao.IsRepeatedManufacturer(m.ManufacturerID, "Maker A"));
            // The new manufacturer is used by no asset or reference in this fact, and the test
            // expects it to be deletable.
            Assert.True(dao.IsPermitDelete(m.ManufacturerID));
            Assert.True(dao.Delete(m.ManufacturerID));
            Assert.Null(dao.GetManufacturer(m.ManufacturerID));
        }

        [Fact]
        public void LocationListPutsUnknownFirst()
        {
            LocationDAO dao = new LocationDAO();
            // "Aaa Lab" would sort before "Unknown" alphabetically, which makes the first-entry
            // check below meaningful.
            Location l = dao.CreateLocation("Aaa Lab");
            List<TalneRo.Base.KeyValue> ls = dao.GetLocationDataTable();
            Assert.Equal("Unknown", ls[0].Key);
            Assert.Contains(ls, kv => kv.Key == l.ID);
            Assert.True(dao.Delete(l.ID));
            Assert.Null(dao.GetLocation(l.ID));
        }

        [Fact]
        public void CustomerRoundTrip()
        {
            CustomerDAO dao = new CustomerDAO();
            Customer c = dao.CreateCustomer("Customer A");
            c.Email = "a@example.com";
            // Update persists a field changed after CreateCustomer, which the next read confirms.
            Assert.True(dao.Update(c));
            Assert.Equal("a@example.com", dao.GetCustomer(c.CustomerID).Email);
            Assert.True(dao.IsRepeatedCustomer("other", "Customer A"));
            // The new customer is used by no asset in this fact, and the test expects it to be
            // deletable.
            Assert.True(dao.IsPermitDelete(c.CustomerID));
            Assert.True(dao.Delete(c.CustomerID));
            Assert.Null(dao.GetCustomer(c.CustomerID));
        }

        [Fact]
        public void EngineeringUnitConvertsThroughItsBaseUnit()
        {
            PressureUnit unit = new PressureUnit();
            unit.FullName = unit.SimpliedName = "twokPa";
            unit.Remark = "";
            // The unit is defined as 2 of base unit 3 (kPa), so 1 twokPa should convert to 2 kPa.
            unit.BaseUnitID = 3;
            unit.Coefficient = 2m;
            // The next-ID counter is read before saving; a successful save must advance it by
            // exactly one (for example "12" to "13").
            string nextID = SystemSetDAO.Instance["EnginneringUnitNextID"];
            Assert.True(UnitDAO.Instance.SaveEnginneringPressureUnit(unit));
            Assert.Equal((int.Parse(nextID) + 1).ToString(), SystemSetDAO.Instance["EnginneringUnitNextID"]);

            // The calculator must be reinitialized with the updated unit list, or TransferUnit
            // would not know "twokPa". With it, 100 kPa converts to 1 bar, since 1 bar is 100 kPa.
            PressureCalculator.InitializeUnit(UnitDAO.Instance.GetPressureUnits());
            Assert.Equal(2.0, PressureCalculator.TransferUnit(1.0, "twokPa", "kPa"), 6);
            Assert.Equal(1.0, PressureCalculator.TransferUnit(100.0, "kPa", "bar"), 6);
            Assert.Equal(3, UnitDAO.Instance.GetXmitUnits().Count);
            // Units are deleted by name, which removes the unit this fact added.
            Assert.True(UnitDAO.Instance.Delete("twokPa"));
        }

        [Fact]
        public void CalibrationTaskBatchSaveAndReload()
        {
            Asset asset = NewAsset();
            NewCalibrationTask task = new NewCalibrationTask(asset);
            task.TaskID = TalneRoGuid.NewGuid();
            // An empty point list is enough for the task to be saved and reloaded.
            task.AsFoundData = new NewGaugeCalibrationData(new List<List<double>>(), asset);
            NewTaskDAO dao = new NewTaskDAO();
            Assert.True(dao.Update(new List<NewCalibrationTask> { task }));

            NewCalibrationTask back = dao.GetUnfinishedTask(asset.AssetID);
            Assert.Equal(task.TaskID, back.TaskID);
            Assert.Equal(asset.AssetNo, back.Asset.AssetNo);
            // With no as-found points, the stored as-found status reads back as Passed.
            Assert.Equal((short)TaskExecStatus.Passed, dao.GetTasksByAssetID(asset.AssetID)[0].AsFoundStatus);

            // Copying as-found data into as-left finishes the task, so GetUnfinishedTask then
            // returns null for this asset.
            Assert.True(dao.UpdateAsLeftUseAsFound(new List<NewCalibrationTask> { back }));
            Assert.Null(dao.GetUnfinishedTask(asset.AssetID));
        }

        [Fact]
        public void CertificateBatchBuildMovesTheDueDate()
        {
            Asset asset = NewAsset();
            CertificateData cert = new CertificateData();
            cert.CertID = TalneRoGuid.NewGuid();
            cert.CertNo = "C-" + cert.CertID;
            cert.Asset = asset;
            cert.AsFoundData = cert.AsLeftData = new NewGaugeCalibrationData(new List<List<double>>(), asset);
            cert.CreateDate = cert.CalibrationDate = DateTime.Today;
            cert.ExpireDate = DateTime.Today.AddYears(1);
            cert.Operator = "tester";
            CertificateDAO dao = new CertificateDAO();
            // Building the certificate also updates the asset, whose due date must become the
            // certificate's expiry, one year from today, in place of 2030-01-02.
            Assert.True(dao.BuildCertificate(new List<CertificateData> { cert }));

            Assert.Equal(cert.CertNo, dao.GetCertificate(cert.CertID).CertNo);
            Assert.Equal(DateTime.Today.AddYears(1), new AssetDAO().GetAsset(asset.AssetID).DueDate);
            // Query is filtered to today's dates and this certificate number, and the new
            // certificate's row must be among the results.
            Assert.Contains(dao.Query(0, DateTime.Today, DateTime.Today, cert.CertNo, -1, "", "").Rows.Cast<DataRow>(), r => (string)r["CertID"] == cert.CertID);
        }

        [Fact]
        public void UserLoginAndManagement()
        {
            UserDAO dao = new UserDAO();
            // The seeded "admin" account has IsAdmin 1, and an unknown name returns null rather
            // than throwing.
            Assert.Equal(1, dao.GetUser("admin").IsAdmin);
            Assert.Null(dao.GetUser("nobody"));
            // Update with false creates a non-admin user, which GetUser then reports as IsAdmin 0.
            Assert.True(dao.Update("operator", "pw", false));
            Assert.True(dao.IsValidUser("operator", "pw"));
            Assert.False(dao.IsValidUser("operator", "wrong"));
            Assert.Equal(0, dao.GetUser("operator").IsAdmin);
            Assert.True(dao.Delete("operator"));
            Assert.Null(dao.GetUser("operator"));
        }

        [Fact]
        public void SettingsSaveOnlyTheChangedKeys()
        {
            SystemSetDAO settings = SystemSetDAO.Instance;
            // Each listed setting must hold an integer, or int.Parse throws and fails the fact.
            foreach (string key in new[] { "AssetForecastDays", "ReferenceForecastDays", "Cert-NextCertificateNo", "Cert-CertLength", "BandRate" })
                int.Parse(settings[key]);
            // A missing key reads as an empty string rather than null or an exception.
            Assert.Equal("", settings["NoSuchKey"]);
            Assert.Equal(2, settings.CalErrorPercentDigits);
            Assert.True(settings.CanAutoOpenExportDocument);

            // The value in ID 31 is saved first so the end of the fact can restore it.
            string version = Scalar("SELECT Value FROM T_SystemSet WHERE ID=31").ToString();
            // This write bypasses SystemSetDAO. After Save it must still read "77", showing that
            // Save writes only the keys changed through the indexer.
            Scalar("UPDATE T_SystemSet SET Value='77' WHERE ID=31");
            settings["Cert-Prefix"] = "P-";
            // A key not in the table is inserted as a new row on Save.
            settings["NewKey"] = "v";
            settings.Save();
            Assert.Equal("77", Scalar("SELECT Value FROM T_SystemSet WHERE ID=31").ToString());
            Assert.Equal("P-", Scalar("SELECT Value FROM T_SystemSet WHERE Name='Cert-Prefix'"));
            Assert.Equal("v", Scalar("SELECT Value FROM T_SystemSet WHERE Name='NewKey'"));
            Scalar("UPDATE T_SystemSet SET Value='" + version + "' WHERE ID=31");
        }

        [Fact]
        public void DBUpdateRunsScriptsInNumericOrderAndRecordsTheVersion()
        {
            // TestDatabase.Use returns the root folder of the database copy, under which the
            // scripts folder is built.
            string dir = Path.Combine(TestDatabase.Use(), "Config", "SQLScripts");
            Directory.CreateDirectory(dir);
            // Script files are named prefix, underscore, number.
            File.WriteAllText(Path.Combine(dir, "p-Cal_9.sql"), "CREATE TABLE T_Update9 (ID INTEGER, Name TEXT);\n");
            // Scripts are GBK text, one statement per line.
            File.WriteAllText(Path.Combine(dir, "p-Cal_10.sql"), "INSERT INTO T_Update9 VALUES (10, '压力');\nINSERT INTO T_Update9 VALUES (11, '');\n", System.Text.Encoding.GetEncoding("GBK"));
            // The version is reset to 0 so that both script 9 and script 10 count as pending.
            Scalar("UPDATE T_SystemSet SET Value='0' WHERE ID=31");

            // Script 9 must run before 10, which needs numeric order, since "10" sorts before "9"
            // as text. The highest number reached, 10, is recorded as the version.
            Assert.True(DBUpdateService.ScriptUpdate(TalneRoSQLiteDatabase.Instance.Connection, "p-Cal", dir));
            Assert.Equal("10", Scalar("SELECT Value FROM T_SystemSet WHERE ID=31").ToString());
            Assert.Equal(2L, Scalar("SELECT COUNT(*) FROM T_Update9"));
            // The non-ASCII name must come back unchanged, which needs the script read as GBK.
            Assert.Equal("压力", Scalar("SELECT Name FROM T_Update9 WHERE ID=10"));

            // A database name with an underscore leaves no number after the first one: a failed update, not a throw.
            File.WriteAllText(Path.Combine(dir, "p_Cal_11.sql"), "");
            Assert.False(DBUpdateService.ScriptUpdate(TalneRoSQLiteDatabase.Instance.Connection, "p_Cal", dir));
            // The malformed script is removed once its case has been checked.
            File.Delete(Path.Combine(dir, "p_Cal_11.sql"));
        }

        [Fact]
        public void ModuleConfigHoldsEveryModuleTheMainFormOpens()
        {
            TalneRo.DataAccess.SystemDataSet.T_ModuleConfigDataTable modules = ModuleConfig.GetModules();
            // Ordinal sorting keeps the comparison independent of the current culture.
            Assert.Equal(new[] { "AssetManage", "CalibrationSchedule", "CalibrationWizard", "MtCustomers", "MtLocations", "MtManufacturers", "MtModel",
                "MtProfiles", "MtReferences", "ReferencesSchedule", "SearchCert", "UserManagement" }, modules.Select(m => m.ModuleID).OrderBy(id => id, StringComparer.Ordinal));
            // Each module needs a positive InsideModule, and both its name key and its kind key
            // must resolve to non-empty resource text.
            Assert.All(modules, m => Assert.True(m.InsideModule > 0 && !string.IsNullOrEmpty(TalneRo.Culture.CultureManager.Resources[m.ModuleResxName])
                && !string.IsNullOrEmpty(TalneRo.Culture.CultureManager.Resources[m.ModuleKindResxName])));
        }
    }
}
