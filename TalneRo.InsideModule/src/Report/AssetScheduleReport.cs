/*
 * Writes an already queried schedule table to an Excel workbook built from a per-language schedule
 * template. Unlike the asset export it runs no query, so the caller supplies the rows, the
 * due-date range and the filter text. It asks for a save path, writes header cells and the rows
 * into Sheet1, saves, then opens the file or shows a success message, and shows a localized error
 * on failure.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Diagnostics;

using NLog;

using TalneRo.BizModel;
using TalneRo.DataAccess;
using TalneRo.Culture;
using TalneRo.Base;

namespace TalneRo.InsideModule.Report
{
    public class AssetScheduleReport
    {
        public static void Export(System.Data.DataTable schedule, DateTime startDueDate,DateTime endDueDate, string filter)
        {
            // Same names as the asset export, so the schedule table must offer the same column set
            // that SetCellValue looks up.
            string[] templateColumnName = {"", "AssetTypeName", "AssetNo", "AssetName", "PressureRange", "Accuracy", "Resolution", "Manufacturer", 
                                          "Customer", "Location", "DueDate", "AssetStatus", "CalInterval" };

            // Resolves to StartupPath\Templates\<current language name>\AssetScheduleTemplate.xls.
            string template = string.Format("{0}\\Templates\\{1}\\AssetScheduleTemplate.xls",
                Application.StartupPath,
                CultureManager.CurrentLangName);

            string fileName = "";
            SaveFileDialog sfdlg = new SaveFileDialog();
            if (Directory.Exists(TalneRoFolders.ScheduleDir))
            {
                sfdlg.InitialDirectory = TalneRoFolders.ScheduleDir;
            }
            sfdlg.Filter = "Excel files (*.xls)|*.xls";
            // Suggested name is Schedule-UUT(<today>), with the formatted date passed through
            // ClearInvalidChar.
            sfdlg.FileName = string.Format("Schedule-UUT({0})", TalneRoFile.ClearInvalidChar(DateTime.Now.ToString(GlobalParam.DateFormat)));

            // Returning here happens before the template is loaded, so nothing is written.
            if (sfdlg.ShowDialog() == DialogResult.Cancel)
                return;

            fileName = sfdlg.FileName;

            NPOIExcelReport report = new NPOIExcelReport();

            report.InitializeWorkbook(template);

            //头
            List<NPOIValue> headdatas = new List<NPOIValue>();
            // Both ends use GlobalParam.DateFormat and are joined as "start ~ end".
            headdatas.Add(new NPOIValue(1, 2, string.Format("{0} ~ {1}",startDueDate.ToString(GlobalParam.DateFormat),endDueDate.ToString(GlobalParam.DateFormat) ) ) ); //搜索条件
            // The current time is passed as a DateTime rather than a formatted string, unlike the
            // date cell in the asset export.
            headdatas.Add(new NPOIValue(1,7, DateTime.Now));

            headdatas.Add(new NPOIValue(1, 11, GlobalParam.CurrentLoginUser)); //Operator
            headdatas.Add(new NPOIValue(2, 2, filter)); //搜索条件

            report.SetData(headdatas, "Sheet1");


            //数据
            report.SetCellValue(schedule, templateColumnName, "Sheet1");

            // Template loading and cell filling above sit outside the try, so their exceptions
            // reach the caller; only saving and what follows are caught here.
            try
            {
                report.WriteToFile(fileName);
                if (SystemSetDAO.Instance.CanAutoOpenExportDocument
                    && File.Exists(fileName))
                {
                    TalneRoFile.OpenDocument(fileName);
                }
                else
                {
                    MessageBox.Show(CultureManager.Resources["ExportSucceeded"],
                                    CultureManager.Resources["Infomation"],
                                    MessageBoxButtons.OK,
                                    MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                // The exception is logged, then its message is shown after the localized failure
                // text.
                LogWrapper.Exception(ex);
                MessageBox.Show(CultureManager.Resources["ExportFail"] + "\r\n" + ex.Message,
                    CultureManager.Resources["Error"],
                    MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }
    }
}
