using System;
using System.Drawing.Printing;
using System.IO;

namespace TalneRo.Base
{
    /// <summary>
    /// INI reading and the checks for installed Excel and printers.
    /// </summary>
    public static class Utilities
    {
        /// <summary>
        /// 读取INI值; "" when the file, section or key is missing
        /// </summary>
        public static string ReadINIValue(string file, string section, string key)
        {
            if (!File.Exists(file)) return "";
            string current = null;
            foreach (string raw in File.ReadAllLines(file))
            {
                string line = raw.Trim();
                if (line.StartsWith("[") && line.EndsWith("]"))
                    current = line.Substring(1, line.Length - 2).Trim();
                else if (line.Contains("=") && string.Equals(current, section, StringComparison.OrdinalIgnoreCase)
                    && string.Equals(line.Substring(0, line.IndexOf('=')).Trim(), key.Trim(), StringComparison.OrdinalIgnoreCase))
                    return line.Substring(line.IndexOf('=') + 1).Trim();
            }
            return "";
        }

        /// <summary>
        /// 是否安装Excel: the Excel.Application COM class is registered
        /// </summary>
        public static bool IsExcelInstalled()
        {
            try
            {
                return Type.GetTypeFromProgID("Excel.Application") != null;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 是否安装打印机
        /// </summary>
        public static bool IsPrinterInstalled()
        {
            try
            {
                return PrinterSettings.InstalledPrinters.Count > 0;
            }
            catch
            {
                return false;
            }
        }
    }
}
