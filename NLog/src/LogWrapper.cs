/*
 * Wraps a single static NLog logger that writes either to dated text files under the user's
 * application data folder or to a SQLite database file next to the assembly. The static
 * constructor reads the output type from the NLog section of ./NLog.cfg through a small managed
 * INI reader and, unless that type is None, calls Initialize. Initialize builds the NLog
 * configuration in code, sets the shared logger and enable flag, and prunes old entries. Debug,
 * Info and Exception then write through that logger under one shared lock. ClearExpireDays and
 * CutMassLogFile work on the files or table that Initialize set up, and they rely on the output
 * type and directory path it stored.
 */
using System;
using System.Linq;
using System.Text;
using NLog;
using NLog.Config;
using System.Runtime.InteropServices;
using System.IO;
using System.Reflection;
using System.Data;

namespace NLog
{
    public class LogWrapper
    {
        /// <summary>
        /// Selects the sink that Initialize configures; None leaves the logger null, so nothing is
        /// written.
        /// </summary>
        public enum OutputType
        {
            None,
            File,
            Database
        }

        /// <summary>
        /// Managed INI read in the shape of kernel32's GetPrivateProfileString, which Mono lacks.
        /// </summary>
        private static int GetPrivateProfileString(string section, string key,
            string def, StringBuilder retVal, int size, string filePath)
        {
            // The default is returned when the file is missing, the section or key is absent, or
            // the key appears before any section header, because current is still null then.
            string value = def;
            if (File.Exists(filePath))
            {
                string current = null;
                foreach (string raw in File.ReadAllLines(filePath))
                {
                    string line = raw.Trim();
                    // A bracketed line switches the current section, and later key lines are
                    // matched only against it; section and key comparisons ignore case.
                    if (line.StartsWith("[") && line.EndsWith("]")) current = line.Substring(1, line.Length - 2).Trim();
                    else if (line.Contains("=") && string.Equals(current, section, StringComparison.OrdinalIgnoreCase)
                        && string.Equals(line.Substring(0, line.IndexOf('=')).Trim(), key, StringComparison.OrdinalIgnoreCase))
                    {
                        value = line.Substring(line.IndexOf('=') + 1).Trim();
                        // Only the first matching key in the section is used; later duplicates are
                        // ignored.
                        break;
                    }
                }
            }
            // Truncation reserves one slot as the native API does for its terminator, so with size
            // 255 at most 254 characters come back.
            if (value.Length > size - 1) value = value.Substring(0, size - 1);
            retVal.Clear().Append(value);
            return value.Length;
        }

        /// <summary>
        /// Set only by the File branch of Initialize; ClearExpireDays and CutMassLogFile append
        /// \Logs to it to find the log files.
        /// </summary>
        public static string logsDirectoryPath = "";
        private static Logger logger = null;
        /// <summary>
        /// True only after Initialize has finished building and assigning the configuration; Debug
        /// and Exception check it before writing.
        /// </summary>
        private static bool enable = false;

        /// <summary>
        /// Shared by every write method so that calls from several threads reach the logger one at
        /// a time.
        /// </summary>
        private static object lockobj = new object();
        /// <summary>
        /// Remembers the sink chosen by the last Initialize call; Debug and ClearExpireDays branch
        /// on it.
        /// </summary>
        private static OutputType _OutputType = OutputType.None;
        private static bool _DiagnosticsMode = false;
        //DiagnosticsMode=0,Debugログを取得しない
        //DiagnosticsMode=1,Debugログを取得する
        public static bool DiagnosticsMode
        {
            get { return _DiagnosticsMode; }
            set { _DiagnosticsMode = value; }
        }


        /// <summary>
        /// Runs before the first use of any static member, so logging configured through NLog.cfg
        /// starts without any explicit call.
        /// </summary>
        static LogWrapper()
        {
            OutputType type = ReadOutputType();
            if (type == OutputType.None) return;
            else
            {
                Initialize(type);
            }
        }
        public static bool Enable
        {
            get { return enable; }
            set { enable = value; }
        }

        public static void Initialize(OutputType type)
        {
            // Uses automatic clearing and a 30-day retention period.
            Initialize(type, true, 30);
        }


        public static void Initialize(OutputType type, bool autoclear, int days)
        {
            // Company and product are empty here, so the file paths use no vendor subfolders.
            Initialize(type, autoclear, days, "", "", LogLevel.Info);
        }

        public static void Initialize(OutputType type, bool autoclear, int days, string company, string product, LogLevel level)
        {
            try
            {
                // Clearing the state first means that a disabled, None or failed initialization
                // leaves logging off instead of keeping an earlier logger.
                logger = null;
                enable = false;              
                _OutputType = type;
                if (_OutputType == OutputType.None) return;
                //NLogをプログラムで初期化を行う 
                StringBuilder Disable = new StringBuilder(255);
                // The relative path ./NLog.cfg resolves against the process working directory, not
                // the assembly folder.
                int i = GetPrivateProfileString("NLog", "Disable", "", Disable, 255, "./NLog.cfg");
                if (Disable.ToString().Equals("1"))
                {
                    enable = false;
                    return;
                }

                LoggingConfiguration config = new LoggingConfiguration();
                if (type == OutputType.Database)
                {
                    if (!System.IO.File.Exists(Path.Combine(Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location), "Data", "Logs.dat")))
                    {
                        // When the database file is missing, it is seeded from the template
                        // embedded in the assembly; the returned success flag is not checked.
                        CreateLogDB();
                    }

                    var database = new NLog.Targets.DatabaseTarget();
                    database.DBProvider = "SQLITE";
                    database.Name = "Database";
                    database.ConnectionString = string.Format(@"data source={0}\Data\Logs.dat", Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
                    database.CommandText = @"insert into applog(timestamp,loglevel,message,content) values(@timestamp,@loglevel,@message,@content)";
                    database.Parameters.Add(new NLog.Targets.DatabaseParameterInfo("@timestamp", "${longdate}"));
                    database.Parameters.Add(new NLog.Targets.DatabaseParameterInfo("@loglevel", "${level}"));
                    database.Parameters.Add(new NLog.Targets.DatabaseParameterInfo("@message", "${message}"));
                    database.Parameters.Add(new NLog.Targets.DatabaseParameterInfo("@content",
                        "LogTime:${longdate}${newline}"
                    + "LogLevel:${level}${newline}"
                    + "ComputerInfo:${windows-identity}${newline}"
                    + "Process Info:${processid} | ${processname}${newline}"
                    + "Thread Info:${threadid} | ${threadname}${newline}"
                    + "CallStack:${stacktrace}${newline}"
                    + "Message:${message}${newline}"
                    + "=========${newline}"
                    + "ExceptionType:${exception:format=Type}${newline}"
                    + "Exception Method:${exception:format=Method}${newline}"
                    + "ExceptionMessage:${exception:format=Message}${newline}"
                    + "ExceptionStackTrace:${exception:format=StackTrace}"));
                    config.AddTarget("database", database);
                    // A Trace minimum sends every level to the applog table.
                    var rule2 = new LoggingRule("*", LogLevel.Trace, database);
                    config.LoggingRules.Add(rule2);
                }
                else
                {
                    // Mirrors the folder that the file targets below resolve through
                    // ${specialfolder}, so the cleanup methods look in the same place.
                    logsDirectoryPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + company + "\\" + product;

                    var debuglogfile = new NLog.Targets.FileTarget();
                    // ${shortdate} yields a year-month-day name such as Debug_ followed by the
                    // date, which the cleanup methods parse after removing the prefix.
                    debuglogfile.FileName = "${specialfolder:folder=ApplicationData}/" + company + "/" + product + "/Logs/Debug_${shortdate}.log";
                    debuglogfile.Layout = "---------------------------------------------------${newline}"
                    + "LogTime:${longdate}${newline}"
                    + "LogType:${level}${newline}"
                    + "ComputerInfo:${windows-identity}${newline}"
                    + "ProcessInfo:${processid} | ${processname}${newline}"
                    + "ThreadInfo:${threadid} | ${threadname}${newline}"
                    + "StackTrace:${stacktrace}${newline}"
                    + "Content:${message}";
                    config.AddTarget("DebugLog", debuglogfile);

                    var errorlogfile = new NLog.Targets.FileTarget();
                    errorlogfile.FileName = "${specialfolder:folder=ApplicationData}/" + company + "/" + product + "/Logs/Error_${shortdate}.log";
                    errorlogfile.Layout = "****************************************${newline}"
                    + "LogTime::${longdate}${newline}"
                    + "LogType:${level}${newline}"
                    + "ComputerInfo:${windows-identity}${newline}"
                    + "ProcessInfo:${processid} | ${processname}${newline}"
                    + "ThreadInfo:${threadid} | ${threadname}${newline}"
                    + "CallStack:${stacktrace}${newline}"
                    + "Content:${message}${newline}"
                    + "Exception--------------------------------${newline}"
                    + "ExceptionType:${exception:format=Type}${newline}"
                    + "ExceptionMethod:${exception:format=Method}${newline}"
                    + "ExceptionMessage:${exception:format=Message}${newline}"
                    + "ExceptionStackTrace:${exception:format=StackTrace}";

                    config.AddTarget("ErrorLog", errorlogfile);

                    var debuglogrule = new LoggingRule("*", debuglogfile);
                    // EnableLoggingForLevel turns on only this one level, so this rule takes Debug
                    // entries alone.
                    debuglogrule.EnableLoggingForLevel(LogLevel.Debug);
                    config.LoggingRules.Add(debuglogrule);
                    var errorlogrule = new LoggingRule("*", errorlogfile);
                    // Only Error entries reach the error file; with these two rules, Info, Warn
                    // and Fatal entries match no file target.
                    errorlogrule.EnableLoggingForLevel(LogLevel.Error);
                    config.LoggingRules.Add(errorlogrule);
                }
                LogManager.Configuration = config;
                logger = LogManager.GetLogger("SELVENOLogger");
                // The flag is set before pruning, because ClearExpireDays returns at once while
                // enable is false.
                enable = true;
                try
                {
                    // Failures during pruning are swallowed here, so a cleanup error does not turn
                    // logging off again.
                    ClearExpireDays(days);
                }
                catch { }
            }
            catch
            {
                // Any failure while building the configuration leaves logging disabled, and the
                // exception is not passed on.
                enable = false;
            }
        }

        public static void Debug(string msg)
        {
            // In File mode, Debug entries are written only while DiagnosticsMode is on; in
            // Database mode they are always written.
            if (_OutputType == OutputType.File)
            {
                if (!_DiagnosticsMode)
                    return;
            }          
            if (enable && logger != null)
            {
                lock (lockobj)
                {
                    logger.Debug(msg);
                }
            }
        }

        public static void Info(string msg)
        {           
            // Only the logger is checked, and the message goes out at Debug level, so in File mode
            // it lands in the Debug file regardless of DiagnosticsMode.
            if (logger != null)
            {
                lock (lockobj)
                {
                    logger.Debug(msg);
                }
            }           
        }

        public static void Exception(Exception ex)
        {
            if (enable && logger != null)
            {
                lock (lockobj)
                {
                    // The exception's message becomes the log message, and the exception itself
                    // fills the ${exception} parts of the layouts, so in File mode it goes to the
                    // Error file.
                    logger.ErrorException(ex.Message, ex);
                }
            }
        }

        public static void ClearExpireDays(int days)
        {
            // Pruning does nothing until Initialize has succeeded.
            if (!enable) return;
            if (_OutputType == OutputType.File)
            {
                string path = logsDirectoryPath + "\\Logs";
                // The folder is created when missing, so the first run finds no files and returns.
                if (!Directory.Exists(path)) Directory.CreateDirectory(path);
                DirectoryInfo root = new DirectoryInfo(path);
                FileInfo[] fileInfos = root.GetFiles("*.log");
                if (fileInfos.Length == 0) return;
                foreach (FileInfo fi in fileInfos)
                {
                    string filenewname = Path.GetFileNameWithoutExtension(fi.FullName);
                    // Removing both prefixes leaves only the date text; files whose remainder does
                    // not parse as a date are never deleted.
                    string filestr = filenewname.Replace("Debug_", "");
                    filestr = filestr.Replace("Error_", "");
                    DateTime dt = DateTime.Now;
                    if (DateTime.TryParse(filestr, out dt))
                    {
                        // The parsed date is midnight, so the age includes today's elapsed hours:
                        // with days = 30, a file dated 30 days back is deleted once the current
                        // time is past midnight, and one dated 29 days back is kept.
                        if ((DateTime.Now - dt).TotalDays > days)
                        {
                            try
                            {
                                fi.Delete();
                            }
                            catch { }
                        }
                    }
                }
            }
            else if (_OutputType == OutputType.Database)
            {
                try
                {
                    // The SQLite provider is loaded by reflection from a relative path, so this
                    // assembly needs no compile-time reference to it; any failure is swallowed
                    // below.
                    var ass = Assembly.LoadFrom("System.Data.SQLite.dll");
                    var pname_conn = ass.GetType("System.Data.SQLite.SQLiteConnection", true);
                    using (IDbConnection conn = (IDbConnection)Activator.CreateInstance(pname_conn))
                    {
                        conn.ConnectionString = string.Format(@"data source={0}\Data\Logs.dat", Path.GetDirectoryName(Assembly.GetExecutingAssembly().Location));
                        conn.Open();
                        IDbCommand cmd = conn.CreateCommand();
                        cmd.CommandText = "delete from applog where timestamp<@date";
                        var prm = cmd.CreateParameter();
                        prm.ParameterName = "@date";
                        prm.DbType = DbType.DateTime;
                        // The cutoff is midnight days - 1 days before today: with days = 30, rows
                        // stamped earlier than midnight 29 days ago are removed, keeping today
                        // plus the 29 previous days.
                        prm.Value = DateTime.Now.Date.AddDays(-days + 1);
                        cmd.Parameters.Add(prm);
                        int rsc = cmd.ExecuteNonQuery();
                    }
                }
                catch { }
            }
        }



        /// <summary>
        /// Shrinks oversized date-named log files in the File-mode Logs folder by keeping only
        /// their second half; it relies on logsDirectoryPath being set by a File-mode Initialize.
        /// </summary>
        public static void CutMassLogFile(int sizeMB)
        {
            DirectoryInfo root = new DirectoryInfo(logsDirectoryPath + "\\Logs");
            FileInfo[] fileInfos = root.GetFiles("*.log");
            if (fileInfos.Length == 0) return;
            foreach (FileInfo fi in fileInfos)
            {
                // Integer division rounds the size down, so with sizeMB = 16 a 15.9 MB file counts
                // as 15 and is skipped.
                if ((fi.Length / 1024 / 1024) < sizeMB)
                {
                    continue;
                }
                string filenewname = Path.GetFileNameWithoutExtension(fi.FullName);
                string filestr = filenewname.Replace("Debug_", "");
                filestr = filestr.Replace("Error_", "");
                DateTime dt = DateTime.Now;
                if (DateTime.TryParse(filestr, out dt))
                {
                    // The temporary file sits in the same folder, so the later move renames it
                    // within that folder.
                    var tmpfile = root.FullName + "\\" + Guid.NewGuid().ToString() + ".log";
                    try
                    {
                        using (FileStream fsr = new FileStream(fi.FullName, FileMode.Open))
                        {
                            // Reading starts at the middle byte, so the newer half of the file is
                            // kept: a 20 MB file becomes about 10 MB.
                            fsr.Seek(fsr.Length / 2, SeekOrigin.Begin);

                            using (FileStream fsw = new FileStream(tmpfile, FileMode.Create))
                            {
                                // The copy runs in 512 KB chunks until Read returns 0 at the end
                                // of the file.
                                byte[] workbuffer = new byte[512 * 1024];
                                int readsize = fsr.Read(workbuffer, 0, 512 * 1024);
                                while (readsize > 0)
                                {
                                    fsw.Write(workbuffer, 0, readsize);
                                    fsw.Flush();
                                    readsize = fsr.Read(workbuffer, 0, 512 * 1024);
                                }
                            }
                        }
                        // The original is replaced only after both streams have closed; a failure
                        // at any step is swallowed, which can leave the temporary file behind.
                        fi.Delete();
                        File.Move(tmpfile, fi.FullName);
                    }
                    catch { }

                }

            }
        }

        /// <summary>
        /// Copies the template database embedded as resource NLog.Logs.dat into a Data folder
        /// beside the assembly, creating the folder when needed, and returns false on any failure.
        /// </summary>
        private static bool CreateLogDB()
        {
            try
            {
                Assembly _assembly;
                Stream _imageStream;

                _assembly = Assembly.GetExecutingAssembly();

                string name = "NLog.Logs.dat";
                _imageStream = _assembly.GetManifestResourceStream(name);

                int length = (int)_imageStream.Length;
                byte[] buffer = new byte[length];

                // The whole resource is read into memory in one Read call, then written with
                // FileMode.Create, which overwrites any existing file.
                _imageStream.Read(buffer, 0, length);
                string dataDir = Path.Combine(Path.GetDirectoryName(_assembly.Location), "Data");
                if (!Directory.Exists(dataDir))
                {
                    Directory.CreateDirectory(dataDir);
                }
                using (FileStream rs = new FileStream(Path.Combine(dataDir, "Logs.dat"), FileMode.Create))
                {
                    rs.Write(buffer, 0, buffer.Length);
                }
                return true;
            }
            catch { return false; }
        }

        private static OutputType ReadOutputType()
        {
            StringBuilder outputType = new StringBuilder(255);
            int i = GetPrivateProfileString("NLog", "OutputType", "", outputType, 255, "./NLog.cfg");
            // Lowercasing makes the match case-insensitive; an empty, missing or unknown value
            // gives None, so the static constructor configures nothing.
            string optstr = outputType.ToString().ToLower();
            if (optstr.Equals("file"))
                return OutputType.File;
            else if (optstr.Equals("database"))
                return OutputType.Database;
            else
                return OutputType.None;
        }
    }
}
