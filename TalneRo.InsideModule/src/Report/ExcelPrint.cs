/*
 * Prints a workbook through late-bound COM calls to Excel. It creates the application from its
 * ProgID, opens the file, prints it and closes it without saving. Excel is told to quit in a
 * finally block, so the instance ends even when opening or printing throws. Invoke wraps
 * Type.InvokeMember for each property read or method call.
 */
using System;
using System.Reflection;

namespace TalneRo.Print
{
    /// <summary>
    /// Prints an .xls file on the default printer through an installed Excel (COM automation).
    /// Callers check Utilities.IsExcelInstalled() first.
    /// </summary>
    public class ExcelPrint
    {
        public void Print(string fileName)
        {
            Type excelType = Type.GetTypeFromProgID("Excel.Application");
            // When no Excel ProgID is registered there is no type, so printing stops with an
            // exception.
            if (excelType == null)
                throw new InvalidOperationException("Excel is not installed.");

            object excel = Activator.CreateInstance(excelType);
            try
            {
                object workbooks = Invoke(excel, "Workbooks", BindingFlags.GetProperty);
                object workbook = Invoke(workbooks, "Open", BindingFlags.InvokeMethod, fileName);
                Invoke(workbook, "PrintOut", BindingFlags.InvokeMethod);
                Invoke(workbook, "Close", BindingFlags.InvokeMethod, false);
            }
            finally
            {
                Invoke(excel, "Quit", BindingFlags.InvokeMethod);
            }
        }

        private static object Invoke(object target, string name, BindingFlags flags, params object[] args)
        {
            return target.GetType().InvokeMember(name, flags, null, target, args);
        }
    }
}
