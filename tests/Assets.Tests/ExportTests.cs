/*
 * Exports tables and single values through NPOIExcelReport into workbook files, then reopens them
 * with NPOI's HSSFWorkbook to check cells by row and column index. Templates come from the
 * repository's Install/Templates/en-US folder, while the certificate test builds its own template
 * in a temporary file. Each check runs in the same order: InitializeWorkbook on a template, set
 * the values, WriteToFile, then reopen the written file. ScheduleTests also uses WriteAndRead for
 * its schedule exports.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using TalneRo.InsideModule.Report;
using Xunit;

namespace Assets.Tests
{
    public class ExportTests
    {
        private static string Template(string name)
        {
            // Climbs parent folders from the test binaries' folder until one holds a TalneRo
            // folder, so templates are found at any build output depth.
            DirectoryInfo dir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory);
            while (!Directory.Exists(Path.Combine(dir.FullName, "TalneRo"))) dir = dir.Parent;
            return Path.Combine(dir.FullName, "TalneRo", "Install", "Templates", "en-US", name);
        }

        private static ISheet ReadBack(string file)
        {
            using (FileStream stream = File.OpenRead(file))
            {
                // The workbook is built from the stream before the using block closes it, and only
                // the sheet named Sheet1 is returned.
                return new HSSFWorkbook(stream).GetSheet("Sheet1");
            }
        }

        // Writes a table in the given columns below a template's titles, as the list exports do.
        internal static ISheet WriteAndRead(string template, DataTable table, string[] columns)
        {
            NPOIExcelReport report = new NPOIExcelReport();
            report.InitializeWorkbook(Template(template));
            report.SetCellValue(table, columns, "Sheet1");
            // Each call gets its own temporary file, which is deleted once the sheet has been read
            // back.
            string file = Path.GetTempFileName();
            report.WriteToFile(file);
            ISheet sheet = ReadBack(file);
            File.Delete(file);
            return sheet;
        }

        // The asset list export: header cells and one row per asset below the template's titles,
        // in the columns AssetReport maps.
        [Fact]
        public void AssetListExportWritesHeaderAndRows()
        {
            // Column names go by position: index 0 is empty, so AssetNo lands in cell 2, AssetName
            // in cell 3 and DueDate in cell 10. The table holds only three of these names, so
            // names with no table column, such as AssetTypeName, are exercised too.
            string[] columns = {"", "AssetTypeName", "AssetNo", "AssetName", "PressureRange", "Accuracy", "Resolution", "Manufacturer",
                                "Customer", "Location", "DueDate", "AssetStatus", "CalInterval" };
            DataTable assets = new DataTable();
            foreach (string column in new string[] { "AssetNo", "AssetName", "DueDate" }) assets.Columns.Add(column, column == "DueDate" ? typeof(DateTime) : typeof(string));
            assets.Rows.Add("G-001", "Gauge one", new DateTime(2030, 1, 2));
            assets.Rows.Add("G-002", "Gauge two", new DateTime(2030, 3, 4));

            NPOIExcelReport report = new NPOIExcelReport();
            report.InitializeWorkbook(Template("AssetTemplate.xls"));
            // Single values are placed by row and column and checked at rows 1 and 2 of column 2,
            // above the template's header in row 3.
            report.SetData(new List<NPOIValue> { new NPOIValue(1, 2, "2030-01-01"), new NPOIValue(2, 2, "filter") }, "Sheet1");
            report.SetCellValue(assets, columns, "Sheet1");
            string file = Path.GetTempFileName();
            report.WriteToFile(file);

            ISheet sheet = ReadBack(file);
            Assert.Equal("2030-01-01", sheet.GetRow(1).GetCell(2).StringCellValue);
            Assert.Equal("filter", sheet.GetRow(2).GetCell(2).StringCellValue);
            Assert.Equal("Asset No.", sheet.GetRow(3).GetCell(2).StringCellValue);
            Assert.Equal("G-001", sheet.GetRow(4).GetCell(2).StringCellValue);
            Assert.Equal("Gauge two", sheet.GetRow(5).GetCell(3).StringCellValue);
            Assert.Equal(new DateTime(2030, 3, 4), sheet.GetRow(5).GetCell(10).DateCellValue);
            File.Delete(file);
        }

        // Certificates: field names are replaced, a missing field gives -1, unused rows are hidden.
        [Fact]
        public void FieldNamesAreReplacedAndBlocksHidden()
        {
            HSSFWorkbook book = new HSSFWorkbook();
            ISheet cert = book.CreateSheet("Cert");
            // A hand-built template with Cert_No at row 0, cell 1 and AF1SV1 at row 3, cell 0,
            // leaving rows 1 and 2 empty.
            cert.CreateRow(0).CreateCell(1).SetCellValue("Cert_No");
            cert.CreateRow(3).CreateCell(0).SetCellValue("AF1SV1");
            string template = Path.GetTempFileName();
            using (FileStream stream = File.Create(template)) book.Write(stream);

            NPOIExcelReport report = new NPOIExcelReport();
            report.InitializeWorkbook(template);
            Assert.Equal(3, report.GetRowIndexByFieldName("Cert", "AF1SV1"));
            Assert.Equal(-1, report.GetRowIndexByFieldName("Cert", "AF2Cycle"));
            // The test expects the cell to keep the full 1.23456 while its display format becomes
            // 0.00.
            report.SetDictionaryData(new Dictionary<string, NPOIValue> { { "Cert_No", new NPOIValue("C-7") }, { "AF1SV1", new NPOIValue(1.23456, 2) } }, "Cert");
            // Only row 2 is checked, and the test expects it to come out with zero height.
            report.SetRowHeight("Cert", 1, 2);
            string file = Path.GetTempFileName();
            report.WriteToFile(file);

            using (FileStream stream = File.OpenRead(file))
            {
                ISheet sheet = new HSSFWorkbook(stream).GetSheet("Cert");
                Assert.Equal("C-7", sheet.GetRow(0).GetCell(1).StringCellValue);
                Assert.Equal(1.23456, sheet.GetRow(3).GetCell(0).NumericCellValue);
                Assert.Equal("0.00", sheet.GetRow(3).GetCell(0).CellStyle.GetDataFormatString());
                Assert.True(sheet.GetRow(2).ZeroHeight);
            }
            File.Delete(template);
            File.Delete(file);
        }
    }
}
