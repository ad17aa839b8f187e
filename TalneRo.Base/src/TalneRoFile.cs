/*
 * File-system helpers for opening files with the shell, clearing read-only attributes, checking
 * and stripping file-name characters, and mirroring an update directory onto a target. An update
 * runs SetUpdateFile, then GetUpdateFiles, which has the recursive GetFiles fill the static mList
 * and then copies and clears it, then Update, which overwrites each target after making .temp
 * backups and writes a log to update\Report.txt. Because mList is shared static state, calling
 * GetFiles directly leaves entries that the next GetUpdateFiles also returns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using NLog;

namespace TalneRo.Base
{
    public class TalneRoFile
    {
        /// <summary>
        /// Opens a document or folder the way the shell does: through xdg-open off Windows, where
        /// Process.Start of a non-executable file fails.
        /// </summary>
        public static void OpenDocument(string path)
        {
            // Backslash paths, like those built in GlobalParam, become forward-slash paths on
            // Unix; on Windows the separator is already a backslash and the path is unchanged.
            path = path.Replace('\\', Path.DirectorySeparatorChar);
            if (Environment.OSVersion.Platform == PlatformID.Unix)
                System.Diagnostics.Process.Start("xdg-open", "\"" + path + "\"");
            else
                System.Diagnostics.Process.Start(path);
        }

        private static ArrayList mList = new ArrayList();

        public static bool RemoveFileReadOnly(string file)
        {
            FileInfo fi = new FileInfo(file);
            if (!fi.Exists) return false;
            // Clears only the ReadOnly bit and keeps the other attributes; a missing file returns
            // false with nothing changed.
            fi.Attributes = fi.Attributes & ~FileAttributes.ReadOnly;
            return true;
        }

        /// <summary>
        /// 去除报告模板中的只读属性
        /// </summary>
        public static void RemoveTemplateFilesReadOnly()
        {
            if (!Directory.Exists(GlobalParam.TemplateDir)) return;
            // One try wraps the whole loop, so the first failing file stops the rest, and the
            // exception goes to LogWrapper.Exception instead of the caller.
            try
            {
                string[] files = Directory.GetFiles(GlobalParam.TemplateDir, "*.*", SearchOption.AllDirectories);
                foreach (string file in files)
                {
                    RemoveFileReadOnly(file);
                }
            }
            catch(Exception ex)
            {
                LogWrapper.Exception(ex);
            }
            
        }

        /// <summary>
        /// IsValidFileName and ClearInvalidChar check exactly these eight characters.
        /// </summary>
        public static readonly char[] InvalidFileNameChars = new char[] { '/', '\\', ':', '*', '?', '>', '<', '|' };

        /// <summary>
        /// 文件名中是否存在特殊字符
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static bool IsValidFileName(string fileName)
        {
            // Null or empty names count as valid.
            if (string.IsNullOrEmpty(fileName)) return true;
            for (int i = 0; i < fileName.Length; i++)
            {
                if (InvalidFileNameChars.Contains(fileName[i]))
                    return false;
            }
            return true;
        }

        /// <summary>
        /// 清理掉字符串中的非法字符
        /// </summary>
        /// <param name="str"></param>
        /// <returns></returns>
        public static string ClearInvalidChar(string str)
        {
            // Keeps every other character in order, so "a:b/c" becomes "abc"; null input throws at
            // str.Length.
            List<char> chars = new List<char>();
            for (int i = 0; i < str.Length; i++)
            {
                if (!InvalidFileNameChars.Contains(str[i])) {
                    chars.Add(str[i]);
                }
            }
            return new string(chars.ToArray());
        }
                             
        /// <summary>
        /// 更新多个文件包括子目录
        /// </summary>
        /// <param name="gSourceDir"></param>
        /// <param name="gTargetDir"></param>
        public static bool SetUpdateFile(string gSourceDir, string gTargetDir)
        {
            // The trailing backslash makes the source prefix end at a directory boundary, so
            // Update's text replacement turns C:\src\a.txt into C:\dst\a.txt. Both directories
            // must already exist, or the method returns false.
            string gSourcePath = gSourceDir + "\\";
            string gTargetPath = gTargetDir + "\\";
            if (!Directory.Exists(gSourcePath) || !Directory.Exists(gTargetPath))
            {
                return false;
            }

            string[] sUpdatedFiles = GetUpdateFiles(gSourcePath);
            bool bIsUpdate = Update(sUpdatedFiles, gSourcePath, gTargetPath);

            return bIsUpdate;
        }

        public static string[] GetUpdateFiles(string gUpdatePath)
        {
            // Files are copied out of mList and the list is cleared, so it is empty again after
            // each call.
            GetFiles(gUpdatePath);
            mList.TrimToSize();
            string[] strUpdatedFiles = new string[mList.Count];
            mList.CopyTo(strUpdatedFiles, 0);
            mList.Clear();

            return strUpdatedFiles;
        }

        /// <summary>
        /// 获取指定目录中所有的文件
        /// </summary>
        /// <param name="gPath"></param>
        public static void GetFiles(string gPath)
        {
            // Recurses into subdirectories before adding this directory's own files, so deeper
            // files come first in the list.
            string[] sSubDirs = Directory.GetDirectories(gPath);

            foreach (string strTemp in sSubDirs)
            {
                GetFiles(strTemp);
            }

            mList.AddRange(Directory.GetFiles(gPath));
        }

        /// <summary>
        /// 去掉文件的只读属性
        /// </summary>
        /// <param name="gFile"></param>
        public static void RemoveReadonly(string gFile)
        {
            // Same as RemoveFileReadOnly, without the result.
            FileInfo fi = new FileInfo(gFile);
            if (fi.Exists)
            {
                fi.Attributes = fi.Attributes & ~FileAttributes.ReadOnly;
            }
            fi = null;
        }

        /// <summary>
        /// 根据已知文件更新指定目录中的匹配文件
        /// </summary>
        /// <param name="gFiles"></param>	
        /// <param name="gTargetPath"></param>
        private static bool Update(string[] gFiles,string gSourcePath, string gTargetPath)
        {
            // An empty file list returns false before anything is created or logged.
            if (gFiles.Length == 0) {
                return false;
            }
            if (!Directory.Exists(gTargetPath + @"\update\")) {
                Directory.CreateDirectory(gTargetPath + @"\update\");
            }
            string sSource = string.Empty;
            string[] sTargetFile = new string[gFiles.Length];
            string[] sBackupFile = new string[gFiles.Length];

            StreamWriter sw = null;
            try
            {
                // The log is opened in append mode, so each run adds a section to the same
                // Report.txt.
                sw = new StreamWriter(gTargetPath + "\\update\\Report.txt", true, Encoding.UTF8);
                sw.WriteLine("====================================\n");
                sw.WriteLine("============Upgrade Start============\n");
                sw.WriteLine("====================================\n");
                sw.WriteLine(string.Format("==Time:{0}\n", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss")));
                sw.WriteLine("==Upgrade Log:\n\n");

                int nTargetIndex = 0;
                int nBackupIndex = 0;
                foreach (string s in gFiles)
                {
                    try
                    {
                        sSource = s.Replace(gSourcePath, gTargetPath);
                        // An existing target is made writable and copied to a .temp backup first;
                        // the two counters differ because new files get no backup.
                        if (File.Exists(sSource))
                        {
                            RemoveReadonly(sSource);
                            File.Copy(sSource, sSource + ".temp", true);
                            sBackupFile[nBackupIndex] = sSource + ".temp";
                            nBackupIndex++;
                        }

                        //在目标目录中创建子目录结构
                        if (!Directory.Exists(Path.GetDirectoryName(sSource)))
                        {
                            Directory.CreateDirectory(Path.GetDirectoryName(sSource));
                        }
                        File.Copy(s, sSource, true);
                        sTargetFile[nTargetIndex] = sSource;
                        nTargetIndex++;
                        sw.WriteLine($"=={sSource}\t\tUpgrade success.\n\n");
                    }
                    catch (UnauthorizedAccessException e)
                    {
                        // Access denied on one file is logged and the loop moves on; the method
                        // still returns true, so such failures show only in Report.txt.
                        sw.WriteLine($"=={sSource}\t\tUpgrade fail.\n{e.Message}\n");
                    }
                }                       
                // Once every file is copied the backups are no longer needed and are deleted.
                foreach (string s in sBackupFile)
                {
                    if (s != null) File.Delete(s);
                }

                sw.WriteLine("====================================\n");
                sw.WriteLine("============Upgrade End===============\n");
                sw.WriteLine("====================================\n\n\n");
                sw.Flush();
                sw.Close();
                sw = null;

                return true;
            }
            catch (Exception e)
            {
                // If the log file could not be opened, sw is null here and nothing is logged.
                sw?.WriteLine(e.Message + '\n');
                // Any other exception rolls back. Copied targets are deleted first so that each
                // backup can be renamed to its original name with File.Move, which fails if the
                // destination exists; a backup that still cannot be moved is deleted.
                foreach (string s in sTargetFile)
                {
                    if (s != null) File.Delete(s);
                }
                foreach (string s in sBackupFile)
                {
                    if (s != null)
                    {
                        try
                        {
                            // Cutting at the last '.' removes the ".temp" suffix, turning
                            // report.xls.temp back into report.xls.
                            File.Move(s, s.Substring(0, s.LastIndexOf(".")));
                        }
                        catch
                        {
                            File.Delete(s);
                        }
                    }
                }

                sw?.WriteLine("====================================\n");
                sw?.WriteLine("============Upgrade End===============\n");
                sw?.WriteLine("====================================\n\n\n");
                sw?.Flush();
                sw?.Close();
                sw = null;

                return false;
            }
        }
    }
}
