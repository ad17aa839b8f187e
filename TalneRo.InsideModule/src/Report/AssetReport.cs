/*
 * Exports asset records to an Excel workbook built from a per-language template. Each of the two
 * outer Export overloads runs an AssetDAO query, one by search mode and classification and one by
 * individual field criteria, and hands the resulting table and a filter text to the private
 * Export. That method asks the user for a save path, fills the header and data of Sheet1, writes
 * the file, then either opens it or shows a success message, and shows a localized error on
 * failure.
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
	public class AssetReport
	{
		public static void Export( AssetSearchMode searchmode, string classifyID, string assetType, string classifyName, string assetTypeName)
        {
            // Starts empty and is passed by ref, so the DAO can replace it; whatever text it holds
            // afterwards becomes the search-condition header cell.
            string filter = "";

            AssetDAO dao = new AssetDAO();
            DataTable dt = dao.GetExportDataBySearchMode(searchmode, classifyID, assetType, classifyName, assetTypeName, ref filter);
            Export(dt, filter);
        }
		internal static void Export(string assetType,string name,string assetNo,string status,Model model,Manufacturer manufacturer,
			 Customer customer, Location location,string assetStatusName,int seekDateType, DateTime startDate, DateTime endDate, string uutID)
		{
			string filter = "";

            AssetDAO dao = new AssetDAO();
            DataTable dt = dao.GetExportData(assetType, name, assetNo, status, model, manufacturer, customer, location, assetStatusName, seekDateType, startDate, endDate, uutID, ref filter);
			Export(dt, filter);
		}
		/// <summary>
		/// Nothing is built or written until the user confirms a path, so cancelling leaves no file
		/// behind.
		/// </summary>
		private static void Export(DataTable assetData, string filter)
		{
            // Passed with the table to SetCellValue; this list is identical to the one used by the
            // schedule export.
            string[] templateColumnName = {"", "AssetTypeName", "AssetNo", "AssetName", "PressureRange", "Accuracy", "Resolution", "Manufacturer", 
                                          "Customer", "Location", "DueDate", "AssetStatus", "CalInterval" };

            // Resolves to StartupPath\Templates\<current language name>\AssetTemplate.xls, so each
            // language needs its own template copy.
            string template = string.Format("{0}\\Templates\\{1}\\AssetTemplate.xls",
                Application.StartupPath,
                CultureManager.CurrentLangName);
			
			string fileName = "";
			SaveFileDialog sfdlg = new SaveFileDialog();

            // InitialDirectory is only set when the asset folder exists; otherwise the dialog
            // keeps its default location.
            if (Directory.Exists(TalneRoFolders.AssetDir))
            {
                sfdlg.InitialDirectory = TalneRoFolders.AssetDir;
            }
            sfdlg.Filter = "Excel files (*.xls)|*.xls";
            // The suggested name is UUT(<today>), with the date formatted by
            // GlobalParam.DateFormat and passed through ClearInvalidChar before use.
            sfdlg.FileName = string.Format("UUT({0})", TalneRoFile.ClearInvalidChar(DateTime.Now.ToString(GlobalParam.DateFormat)));

			if (sfdlg.ShowDialog() == DialogResult.Cancel)
				return;

			fileName = sfdlg.FileName;

			NPOIExcelReport report = new NPOIExcelReport();

			report.InitializeWorkbook(template);

			//头
			List<NPOIValue> headdatas = new List<NPOIValue>();
            headdatas.Add(new NPOIValue(1, 2, DateTime.Now.ToString(GlobalParam.DateFormat))); //Date
            headdatas.Add(new NPOIValue(1, 6, GlobalParam.CurrentLoginUser)); //Operator
			headdatas.Add(new NPOIValue(2, 2, filter)); //搜索条件

			report.SetData(headdatas, "Sheet1");


			//数据
			report.SetCellValue(assetData, templateColumnName, "Sheet1");

			// Only writing and the follow-up steps are inside the try; exceptions from loading the
			// template or filling cells reach the caller unhandled.
			try
			{
				report.WriteToFile(fileName);
			    // If auto-open is enabled but the file is not found after writing, the success
			    // message is shown instead of opening anything.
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
				// The exception is logged first, and its message is appended after a line break to
				// the localized failure text.
				LogWrapper.Exception(ex);
				MessageBox.Show(CultureManager.Resources["ExportFail"] + "\r\n" + ex.Message,
					CultureManager.Resources["Error"],
					MessageBoxButtons.OK,
					MessageBoxIcon.Error);
			}
		}
	}
}
