/*
 * Exports a caller-supplied reference schedule table to an .xls workbook built from a
 * language-specific template, after the user picks a file name in a save dialog. Sheet1 receives
 * the due-date range, the export time, the logged-in user and the schedule rows. The written file
 * is then opened or a success message is shown, depending on a system setting. Cancelling the
 * dialog returns before any workbook is created.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using NLog;
using TalneRo.Base;
using TalneRo.Culture;
using TalneRo.DataAccess;

namespace TalneRo.InsideModule.Report
{
    /// <summary>
    /// 标准器当前计划
    /// </summary>
    public class ReferenceScheduleReport
    {
        /// <summary>
        /// startDueDate and endDueDate are only printed as a "start ~ end" range in the global date
        /// format; the rows of schedule are written as given, without filtering by that range.
        /// </summary>
        public static void Export(DataTable schedule, DateTime startDueDate, DateTime endDueDate)
        {
            string[] cells = new string[]{"",
                                          "SerialNumber",
                                          "ReferenceNo",
                                          "Model",
                                          "CertificateSN",
                                          "Manufacturer",
                                          "CalibrationDate",
                                          "DueDate",
                                          "Accuracy",
                                          "Status",
                                          "Remark"};
            string tempatePath = string.Format("{0}\\Templates\\{1}\\ReferenceScheduleTemplate.xls"
                , Application.StartupPath, CultureManager.CurrentLangName);
            string exportPath = "";

            SaveFileDialog sd = new SaveFileDialog();
            // The dialog starts in the Schedule folder under the export documents folder, but only
            // when that folder exists.
            if (Directory.Exists(TalneRoFolders.ScheduleDir)) sd.InitialDirectory = TalneRoFolders.ScheduleDir;
            sd.Filter = "Excel files (*.xls)|*.xls";
            sd.FileName = string.Format("Schedule-Reference({0})", TalneRo.Base.TalneRoFile.ClearInvalidChar(DateTime.Now.ToString(TalneRo.Base.GlobalParam.DateFormat)));
            if (sd.ShowDialog() == DialogResult.Cancel)
                return;
            exportPath = sd.FileName;
            NPOIExcelReport excelReport = new NPOIExcelReport();
            excelReport.InitializeWorkbook(tempatePath);
            List<NPOIValue> values = new List<NPOIValue>();
            values.Add(new NPOIValue(1, 2, string.Format("{0} ~ {1}", startDueDate.ToString(Base.GlobalParam.DateFormat),
                                                         endDueDate.ToString(Base.GlobalParam.DateFormat))));
            // The export time is passed as a DateTime, whereas the range and the user entries are
            // passed as strings.
            values.Add(new NPOIValue(1, 5, DateTime.Now));
            values.Add(new NPOIValue(1, 7, Base.GlobalParam.CurrentLoginUser));
            excelReport.SetData(values, "Sheet1");
            // Template loading and filling sit outside the try block; only writing and opening the
            // file report errors through the message box, after logging the exception.
            excelReport.SetCellValue(schedule, cells, "Sheet1");

            try
            {
                excelReport.WriteToFile(exportPath);
                if (DataAccess.SystemSetDAO.Instance.CanAutoOpenExportDocument && File.Exists(exportPath))
                {
                    TalneRoFile.OpenDocument(exportPath);
                }
                else
                {
                    MessageBox.Show(CultureManager.Resources["ExportSucceeded"], CultureManager.Resources["Infomation"]
                        , MessageBoxButtons.OK, MessageBoxIcon.Information);
                }
            }
            catch (Exception ex)
            {
                LogWrapper.Exception(ex);
                MessageBox.Show(CultureManager.Resources["ExportFail"] + "\r\n" + ex.Message,
                    CultureManager.Resources["Error"], MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
