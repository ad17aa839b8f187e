/*
 * Runs data-access calls against one shared SQLite test database and checks what the asset,
 * reference and certificate lists would show: class trees, calibration schedules, searches, copies
 * and deletes. Assets are built by NewAsset, saved with AssetDAO.Update and read back through the
 * DAO queries, and the schedule tables are exported through ExportTests.WriteAndRead. Every test
 * writes into the same database, so each one uses its own numbers, its own manufacturer or far-off
 * due dates. That keeps one test's rows out of another's schedule ranges and searches.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SQLite;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using TalneRo.Base;
using TalneRo.BizModel;
using NPOI.SS.UserModel;
using TalneRo.DataAccess;
using TalneRo.DataAccess.Biz;
using Xunit;

namespace Assets.Tests
{
    public class ScheduleTests
    {
        // one copy of the built database for the class (the connection is opened once)
        internal static void UseDatabase()
        {
            DataAccess.Tests.TestDatabase.Use();
        }

        internal static Asset NewAsset(string assetNo, DateTime dueDate)
        {
            // Fills the fields a saved asset needs with fixed values: the references get
            // GlobalParam.Unknown or model M1, so only the number and due date differ between
            // calls.
            Asset asset = new Asset();
            asset.AssetID = TalneRoGuid.NewGuid();
            asset.AssetNo = assetNo;
            asset.AssetName = "Gauge";
            asset.SerialNumber = "";
            asset.AssetType = AssetType.Gauge;
            asset.AssetStatus = AssetStatus.InService;
            asset.DueDate = dueDate;
            asset.Model = new Model { ModelID = "M1" };
            asset.Manufacturer = new Manufacturer { ManufacturerID = GlobalParam.Unknown };
            asset.Customer = new Customer { CustomerID = GlobalParam.Unknown };
            asset.Location = new Location { ID = GlobalParam.Unknown };
            asset.CreateDate = DateTime.Now;
            return asset;
        }

        // Assets saved as the add-asset wizard saves them show in the class tree and, when due in
        // the range, in the calibration schedule.
        [Fact]
        public void SavedAssetsShowInClassTreeAndSchedule()
        {
            UseDatabase();
            AssetDAO dao = new AssetDAO();
            // The manufacturer is made just for this test, so the count of its assets below sees
            // only the two saved here.
            Manufacturer maker = new ManufacturersDAO().CreateManufacturer("Maker A");
            for (int i = 0; i < 2; i++)
            {
                // G-000 falls due in 3 days and G-001 in 400, so a 30-day window should hold only
                // G-000.
                Asset asset = NewAsset("G-00" + i, DateTime.Now.Date.AddDays(i == 0 ? 3 : 400));
                asset.Manufacturer = maker;
                Assert.True(dao.Update(asset));
            }

            DataTable tree = AssetDAO.GetClassData(AssetSearchMode.ByManufacturer);
            // The test looks for a class-tree row that pairs the new manufacturer's name with the
            // gauge asset type.
            Assert.Contains(tree.Rows.Cast<DataRow>(), r => (string)r["Name"] == "Maker A" && Convert.ToInt32(r["AssetType"]) == (int)AssetType.Gauge);
            Assert.Equal(2, dao.GetAsset(maker.ManufacturerID, "", AssetSearchMode.ByManufacturer).Count);

            // Other tests here save assets due 1000 days out, well outside this window, so exactly
            // one row is expected.
            DataTable schedule = dao.GetSchedule(DateTime.Now.Date, DateTime.Now.Date.AddDays(30), -1, "", "");
            Assert.Single(schedule.Rows);
            Assert.Equal("G-000", schedule.Rows[0]["AssetNo"]);

            // the schedule export: AssetScheduleReport's columns on AssetScheduleTemplate.xls
            string[] columns = {"", "AssetTypeName", "AssetNo", "AssetName", "PressureRange", "Accuracy", "Resolution", "Manufacturer",
                                "Customer", "Location", "DueDate", "AssetStatus", "CalInterval" };
            // Schedule rows start at row 4 of this template, and cells 7 and 10 hold Manufacturer
            // and DueDate by their positions in the column list.
            ISheet sheet = ExportTests.WriteAndRead("AssetScheduleTemplate.xls", schedule, columns);
            Assert.Equal("G-000", sheet.GetRow(4).GetCell(2).StringCellValue);
            Assert.Equal("Maker A", sheet.GetRow(4).GetCell(7).StringCellValue);
            Assert.Equal(DateTime.Now.Date.AddDays(3), sheet.GetRow(4).GetCell(10).DateCellValue);
        }

        // The reference schedule: due in the range (end day included), scrapped references left out;
        // its export writes them below the template's titles.
        [Fact]
        public void ReferenceScheduleListsDueReferencesAndExports()
        {
            UseDatabase();
            // The due date is stored at noon, 2000 days ahead, so a query from that day to the
            // same day finds it only if the end day counts as a whole day.
            DateTime due = DateTime.Now.Date.AddDays(2000);
            foreach (AssetStatus status in new AssetStatus[] { AssetStatus.InService, AssetStatus.Spare, AssetStatus.Scrapped })
            {
                // Rows go in through plain SQL, one per status, each numbered R- plus the status
                // name.
                new SQLiteCommand("insert into T_References (ReferenceID, ReferenceNo, SerialNumber, ManufacturerID, MeterStatus, CalibrationDate, DueDate) values (@ID, @No, 'S', 'Unknown', @Status, @Cal, @Due)",
                    TalneRoSQLiteDatabase.Instance.Connection)
                {
                    Parameters = { new SQLiteParameter("@ID", TalneRoGuid.NewGuid()), new SQLiteParameter("@No", "R-" + status), new SQLiteParameter("@Status", (int)status),
                        new SQLiteParameter("@Cal", DateTime.Now.Date), new SQLiteParameter("@Due", due.AddHours(12)) }
                }.ExecuteNonQuery();
            }
            DataTable schedule = new ReferenceDAO().GetSchedule(due, due);
            // Sorting first lets the test accept the two due references in any order, with the
            // scrapped one absent.
            Assert.Equal(new[] { "R-InService", "R-Spare" }, schedule.Rows.Cast<DataRow>().Select(r => (string)r["ReferenceNo"]).OrderBy(n => n));

            string[] columns = { "", "SerialNumber", "ReferenceNo", "Model", "CertificateSN", "Manufacturer", "CalibrationDate", "DueDate", "Accuracy", "Status", "Remark" };
            ISheet sheet = ExportTests.WriteAndRead("ReferenceScheduleTemplate.xls", schedule, columns);
            // On this template data starts at row 3, and since the row order is not fixed only the
            // R- prefix is checked. Cell 7 is DueDate by its position in the column list.
            Assert.StartsWith("R-", sheet.GetRow(3).GetCell(2).StringCellValue);
            Assert.Equal(due.AddHours(12), sheet.GetRow(4).GetCell(7).DateCellValue);
        }

        // Asset > Find: copy under new numbers (a number in use is refused first), find the copies
        // by the custom search, delete them as the list's selected items.
        [Fact]
        public void CopiedAssetsAreFoundAndDeleted()
        {
            UseDatabase();
            AssetDAO dao = new AssetDAO();
            Asset source = NewAsset("K-0", DateTime.Now.Date.AddDays(1000));
            Assert.True(dao.Update(source));
            // Of the two numbers asked about, the test expects only K-0, the one already saved, to
            // come back.
            Assert.Equal(new List<string> { "K-0" }, dao.IsRepeatAssetNo(new List<string> { "K-0", "K-9" }));
            Assert.True(dao.CopyAsset(source, new List<string> { "K-1", "K-2" }));

            // The K- search text is expected to pick out the source and both copies.
            TalneRoDataSet.T_AssetDataTable found = dao.Query("", "", "K-", "", null, null, null, null, 0, DateTime.Now, DateTime.Now, "");
            Assert.Equal(new[] { "K-0", "K-1", "K-2" }, found.Select(r => r.AssetNo).OrderBy(n => n));

            ListView list = new ListView();
            // Gives the list a window handle, as a list on a shown form has, before items are
            // marked Selected.
            list.CreateControl();
            // Only the copies are selected, each carrying its data row as the tag, so K-0 should
            // be the single asset left after the delete.
            foreach (TalneRoDataSet.T_AssetRow row in found.Where(r => r.AssetNo != "K-0"))
                list.Items.Add(new ListViewItem(row.AssetNo) { Tag = row, Selected = true });
            Assert.True(dao.Delete(list.SelectedItems, true));
            Assert.Equal("K-0", dao.Query("", "", "K-", "", null, null, null, null, 0, DateTime.Now, DateTime.Now, "").Single().AssetNo);
        }

        // Certificates: found by number and asset, read back whole for the re-export, deleted.
        [Fact]
        public void CertificatesAreSearchedReadBackAndDeleted()
        {
            UseDatabase();
            Asset asset = NewAsset("CERT-A", DateTime.Now.Date.AddDays(1000));
            Assert.True(new AssetDAO().Update(asset));
            CertificateDAO dao = new CertificateDAO();
            List<CertificateData> certs = new List<CertificateData>();
            for (int i = 1; i <= 2; i++)
            {
                // Two certificates, VC-1 and VC-2, for the same asset, both with empty as-found
                // and as-left point lists.
                CertificateData cert = new CertificateData { CertID = TalneRoGuid.NewGuid(), CertNo = "VC-" + i, Asset = asset, Operator = "tester" };
                cert.AsFoundData = cert.AsLeftData = new NewGaugeCalibrationData(new List<List<double>>(), asset);
                cert.CreateDate = cert.CalibrationDate = DateTime.Now;
                cert.ExpireDate = DateTime.Today.AddYears(1);
                certs.Add(cert);
            }
            Assert.True(dao.BuildCertificate(certs));

            // The search is narrowed by number VC-2, the gauge type, and the texts CERT and test,
            // which occur in the asset number CERT-A and the operator tester.
            DataTable found = dao.Query(1, DateTime.Today, DateTime.Today.AddDays(1), "VC-2", (int)AssetType.Gauge, "CERT", "test");
            Assert.Equal(certs[1].CertID, found.Rows.Cast<DataRow>().Single()["CertID"]);
            CertificateData back = dao.GetCertificate(certs[1].CertID);
            Assert.Equal("CERT-A", back.Asset.AssetNo);
            // Even with no test points saved, the as-found data read back is expected to count as
            // passing.
            Assert.True(back.AsFoundData.IsPass());

            Assert.True(dao.Delete(new List<string> { certs[1].CertID }));
            // With the type at -1 and empty texts, only the VC- prefix narrows the search, leaving
            // VC-1 after the delete.
            Assert.Equal("VC-1", dao.Query(0, DateTime.Today, DateTime.Today, "VC-", -1, "", "").Rows.Cast<DataRow>().Single()["CertNo"]);
        }
    }
}
