/*
 * Exports the current reference list to an .xls workbook. Rows come from ReferenceDAO, a
 * language-specific template supplies the layout, and the user picks the target file in a save
 * dialog. Sheet1 receives the export date, the logged-in user and the data rows, and is then
 * written. Afterwards the file is either opened or a success message is shown, depending on a
 * system setting.
 */
using System;
using System.Collections.Generic;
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
    /// 标准器当前信息报表
    /// </summary>
    public class ReferenceReport
    {
        public static void Export()
        {
            // The data is read before the save dialog appears, so it is queried even when the user
            // then cancels.
            ReferenceDAO dao = new ReferenceDAO();
            var exportData = dao.GetExportData();

            // These column names are passed to SetCellValue together with the rows; the first
            // entry is an empty string.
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
            // Templates are kept per language under the startup folder; with language name en the
            // path is <StartupPath>\Templates\en\ReferenceTemplate.xls.
            string tempatePath = string.Format("{0}\\Templates\\{1}\\ReferenceTemplate.xls"
                , Application.StartupPath, CultureManager.CurrentLangName);
            string exportPath = "";

            SaveFileDialog sd = new SaveFileDialog();
            if (Directory.Exists(TalneRoFolders.AssetDir)) sd.InitialDirectory = TalneRoFolders.AssetDir;
            // The default file name carries the current date in the global format, with characters
            // that are invalid in file names removed.
            sd.FileName = string.Format("Reference({0})", TalneRo.Base.TalneRoFile.ClearInvalidChar(DateTime.Now.ToString(TalneRo.Base.GlobalParam.DateFormat)));
            sd.Filter = "Excel files (*.xls)|*.xls";
            if (sd.ShowDialog() == System.Windows.Forms.DialogResult.Cancel)
                return;
            exportPath = sd.FileName;
            NPOIExcelReport excelReport = new NPOIExcelReport();
            // Loading and filling the template happen outside the try block, so their exceptions
            // reach the caller instead of the error message box.
            excelReport.InitializeWorkbook(tempatePath);
            List<NPOIValue> values = new List<NPOIValue>();
            values.Add(new NPOIValue(1, 2, DateTime.Now.ToString(Base.GlobalParam.DateFormat)));
            values.Add(new NPOIValue(1, 6, Base.GlobalParam.CurrentLoginUser));
            excelReport.SetData(values, "Sheet1");
            excelReport.SetCellValue(exportData, cells, "Sheet1");

            try
            {
                excelReport.WriteToFile(exportPath);
                // Auto-open also requires the file to exist after writing; otherwise the user only
                // gets the success message.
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
