using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;

namespace TalneRo.InsideModule.Report
{
    /// <summary>
    /// Fills an .xls template (HSSF) and writes the result to a new file; the template itself is
    /// never changed.
    /// </summary>
    public class NPOIExcelReport
    {
        private HSSFWorkbook workbook;
        // styles made for number formats, keyed by the template style and the format
        private Dictionary<string, ICellStyle> styles = new Dictionary<string, ICellStyle>();

        /// <summary>
        /// 打开模板
        /// </summary>
        public void InitializeWorkbook(string templatePath)
        {
            using (FileStream file = new FileStream(templatePath, FileMode.Open, FileAccess.Read))
            {
                workbook = new HSSFWorkbook(file);
            }
            styles.Clear();
        }

        /// <summary>
        /// Writes each value into its (row, column) cell.
        /// </summary>
        public void SetData(List<NPOIValue> values, string sheetName)
        {
            ISheet sheet = workbook.GetSheet(sheetName);
            foreach (NPOIValue value in values)
            {
                IRow row = sheet.GetRow(value.Row) ?? sheet.CreateRow(value.Row);
                ICell cell = row.GetCell(value.Column) ?? row.CreateCell(value.Column);
                WriteCell(cell, value.Value, value.Decimals);
            }
        }

        /// <summary>
        /// Writes the table's rows below the template's last row. colNames[i] is the table column
        /// written to template column i; "" leaves that column empty.
        /// </summary>
        public void SetCellValue(DataTable data, string[] colNames, string sheetName)
        {
            ISheet sheet = workbook.GetSheet(sheetName);
            int rowIndex = sheet.LastRowNum + 1;
            foreach (DataRow dataRow in data.Rows)
            {
                IRow row = sheet.CreateRow(rowIndex++);
                for (int col = 0; col < colNames.Length; col++)
                {
                    if (string.IsNullOrEmpty(colNames[col]) || !data.Columns.Contains(colNames[col]))
                        continue;
                    WriteCell(row.CreateCell(col), dataRow[colNames[col]], -1);
                }
            }
        }

        /// <summary>
        /// Replaces every cell whose text is a key of data by that key's value.
        /// </summary>
        public void SetDictionaryData(Dictionary<string, NPOIValue> data, string sheetName)
        {
            ISheet sheet = workbook.GetSheet(sheetName);
            for (int r = sheet.FirstRowNum; r <= sheet.LastRowNum; r++)
            {
                IRow row = sheet.GetRow(r);
                if (row == null) continue;
                foreach (ICell cell in row.Cells)
                {
                    NPOIValue value;
                    if (cell.CellType == CellType.String
                        && data.TryGetValue(cell.StringCellValue.Trim(), out value))
                    {
                        WriteCell(cell, value.Value, value.Decimals);
                    }
                }
            }
        }

        /// <summary>
        /// The row of the first cell holding fieldName, or -1 when there is none.
        /// </summary>
        public int GetRowIndexByFieldName(string sheetName, string fieldName)
        {
            ISheet sheet = workbook.GetSheet(sheetName);
            for (int r = sheet.FirstRowNum; r <= sheet.LastRowNum; r++)
            {
                IRow row = sheet.GetRow(r);
                if (row == null) continue;
                foreach (ICell cell in row.Cells)
                {
                    if (cell.CellType == CellType.String && cell.StringCellValue.Trim() == fieldName)
                        return r;
                }
            }
            return -1;
        }

        /// <summary>
        /// Hides the rows fromRow..toRow (an unused block of the template).
        /// </summary>
        public void SetRowHeight(string sheetName, int fromRow, int toRow)
        {
            ISheet sheet = workbook.GetSheet(sheetName);
            for (int r = Math.Max(fromRow, 0); r <= toRow; r++)
            {
                IRow row = sheet.GetRow(r) ?? sheet.CreateRow(r);
                row.ZeroHeight = true;
            }
        }

        /// <summary>
        /// 保存文件; an existing file is overwritten.
        /// </summary>
        public void WriteToFile(string path)
        {
            foreach (ISheet sheet in workbook)
            {
                sheet.ForceFormulaRecalculation = true;
            }
            using (FileStream file = new FileStream(path, FileMode.Create, FileAccess.Write))
            {
                workbook.Write(file);
            }
        }

        private void WriteCell(ICell cell, object value, int decimals)
        {
            if (value == null || value == DBNull.Value)
            {
                cell.SetCellValue("");
            }
            else if (value is DateTime)
            {
                DateTime date = (DateTime)value;
                cell.SetCellValue(date);
                cell.CellStyle = GetStyle(cell, date.TimeOfDay == TimeSpan.Zero ? "yyyy-mm-dd" : "yyyy-mm-dd hh:mm:ss");
            }
            else if (value is double || value is float || value is decimal || value is int || value is long || value is short)
            {
                cell.SetCellValue(Convert.ToDouble(value));
                if (decimals >= 0)
                {
                    cell.CellStyle = GetStyle(cell, decimals == 0 ? "0" : "0." + new string('0', decimals));
                }
            }
            else
            {
                cell.SetCellValue(value.ToString());
            }
        }

        private ICellStyle GetStyle(ICell cell, string format)
        {
            string key = cell.CellStyle.Index + "|" + format;
            ICellStyle style;
            if (!styles.TryGetValue(key, out style))
            {
                style = workbook.CreateCellStyle();
                style.CloneStyleFrom(cell.CellStyle);
                style.DataFormat = workbook.CreateDataFormat().GetFormat(format);
                styles.Add(key, style);
            }
            return style;
        }
    }
}
