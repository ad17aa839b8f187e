/*
 * Runs the external tool at GlobalParam.ExcelToPDFToolsFile, passing both paths as Base64 of their
 * UTF-8 bytes so each stays a single space-free argument; it waits for the tool to exit and
 * reports success only for exit code 0.
 */
using System;
using System.Text;
using System.Diagnostics;
using TalneRo.BizModel;

namespace TalneRo.Base
{
    public class ExcelToPDF
    {
        public static bool XLSConvertToPDF(string sourcePath, string targetPath)
        {
            ProcessStartInfo pro = new ProcessStartInfo(GlobalParam.ExcelToPDFToolsFile);
            string sourcePath1 = Convert.ToBase64String(Encoding.UTF8.GetBytes(sourcePath));
            string targetPath1 = Convert.ToBase64String(Encoding.UTF8.GetBytes(targetPath));
            pro.Arguments = sourcePath1 +" "+ targetPath1;

            Process proc = Process.Start(pro);
            proc.WaitForExit();
            return proc.ExitCode == 0;
        }
    }
}
