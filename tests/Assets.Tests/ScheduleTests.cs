using System;
using System.Data;
using System.IO;
using System.Linq;
using TalneRo.Base;
using TalneRo.BizModel;
using TalneRo.DataAccess;
using Xunit;

namespace Assets.Tests
{
    public class ScheduleTests
    {
        // Assets saved as the add-asset wizard saves them show in the class tree and, when due in
        // the range, in the calibration schedule.
        [Fact]
        public void SavedAssetsShowInClassTreeAndSchedule()
        {
            string root = Path.Combine(Path.GetTempPath(), "assets-tests-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(root, "Data"));
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", "p-Cal.db3"), Path.Combine(root, "Data", "p-Cal.db3"));
            GlobalParam.AppDataRoamingPath = root;

            AssetDAO dao = new AssetDAO();
            Manufacturer maker = new ManufacturersDAO().CreateManufacturer("Maker A");
            for (int i = 0; i < 2; i++)
            {
                Asset asset = new Asset();
                asset.AssetID = TalneRoGuid.NewGuid();
                asset.AssetNo = "G-00" + i;
                asset.AssetName = "Gauge";
                asset.SerialNumber = "";
                asset.AssetType = AssetType.Gauge;
                asset.AssetStatus = AssetStatus.InService;
                asset.DueDate = DateTime.Now.Date.AddDays(i == 0 ? 3 : 400);
                asset.Model = new Model { ModelID = "M1" };
                asset.Manufacturer = maker;
                asset.Customer = new Customer { CustomerID = GlobalParam.Unknown };
                asset.Location = new Location { ID = GlobalParam.Unknown };
                asset.CreateDate = DateTime.Now;
                Assert.True(dao.Update(asset));
            }

            DataTable tree = AssetDAO.GetClassData(AssetSearchMode.ByManufacturer);
            Assert.Contains(tree.Rows.Cast<DataRow>(), r => (string)r["Name"] == "Maker A" && Convert.ToInt32(r["AssetType"]) == (int)AssetType.Gauge);
            Assert.Equal(2, dao.GetAsset(maker.ManufacturerID, "", AssetSearchMode.ByManufacturer).Count);

            DataTable schedule = dao.GetSchedule(DateTime.Now.Date, DateTime.Now.Date.AddDays(30), -1, "", "");
            Assert.Single(schedule.Rows);
            Assert.Equal("G-000", schedule.Rows[0]["AssetNo"]);
        }
    }
}
