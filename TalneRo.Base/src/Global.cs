/*
 * Holds application-wide settings in static members: install-relative paths built from AppRunPath,
 * per-user paths under the roaming AppData folder, display formats, units, list colours, and
 * mutable runtime flags that any code can read or change. Template paths start at the Templates
 * root and are moved into a language subfolder by InitGlobalParam, so that call must follow the
 * choice of culture. KeyValue pairs a key with the text it displays.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Reflection;
using System.Drawing;
using TalneRo.Culture;
using TalneRo.BizModel;

namespace TalneRo.Base
{
    public class GlobalParam
    {
        /// <summary>
        /// 获取或设置项目启动目录
        /// </summary>
        public static string AppRunPath
        {
            // Resolved once from the location of the assembly containing this code and cached in
            // mCurrentDir, whose empty-string value marks it as not yet computed.
            get
            {
                if (mCurrentDir == "")
                {
                    System.IO.FileInfo fi = new System.IO.FileInfo(System.Reflection.Assembly.GetExecutingAssembly().Location);
                    mCurrentDir = fi.DirectoryName;
                }
                return mCurrentDir;
            }
        }

        /// <summary>
        /// Must stay declared above TemplateDir and the default template fields, because static
        /// field initializers run in textual order and those fields read it.
        /// </summary>
        public static string AppDataRoamingPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\Telveria\\Telveria TalneRo";
        public static string TalneRoDBScriptFile
        {
            get
            {
                return AppDataRoamingPath + "\\Config\\SQLScripts";
            }
        }
        public static string TalneRoDBFile
        {
            get
            {
                return AppDataRoamingPath + "\\Data\\p-Cal.db3";
            }
        }
        public static string TalneRoSystemFile
        {
            get
            {
                return AppDataRoamingPath + "\\Data\\system.db3";
            }
        }
        public static string ExcelToPDFToolsFile
        {
            get
            {
                return AppRunPath + "\\Tools\\ExcelToPDF\\ExcelToPDF.exe";
            }
        }
        public static string ExtendIOFile
        {
            get
            {
                return AppRunPath + "\\IOSet\\ExtendConfig.ini";
            }
        }
        public static string RecoveringDBFile
        {
            get
            {
                return AppDataRoamingPath + "TalneRoRecoveringDB.db3";
            }
        }

        

        /// <summary>
        /// DataConverter.ToDateString and ToDateTimeString format with these two patterns, so
        /// changing them changes the text those methods produce.
        /// </summary>
        public static string DateFormat = "yyyy-MM-dd";
        public static string DateTimeFormat = "yyyy-MM-dd HH:mm:ss";
        public static string CurrentLoginUser = "";
        public static bool IsAdministrator = false;
        public static string TemplateDir = AppDataRoamingPath + "\\Templates\\";
        public static string GaugeDefaultTemplate = AppDataRoamingPath + "\\Templates\\GaugeTemplate.xls";
        public static string TransmitterDefaultTemplate = AppDataRoamingPath + "\\Templates\\TransmitterTemplate.xls";
        public static string SwitchDefaultTemplate = AppDataRoamingPath + "\\Templates\\SwitchTemplate.xls";

        public static readonly int MaxCalPoints = 21;
        
        public static readonly string Unknown = "Unknown";

        public static string TemperatureUnit = "°F";
        public static string AtmosphericPressureUnit = "kPa";
        public static string PressureUnit = "psi";
        public static bool IsSetupExcel
        {
            get
            {
                // Calls Utilities.IsExcelInstalled on every read; the result is not cached.
                return Utilities.IsExcelInstalled();
            }
        }
        public static string ReportSubject = "TalneRo";

        public static bool TestStatus = false;

        /// <summary>
        /// PressureController State: true 正在被计算机远程连接控制  false 手动输入压力控制
        /// </summary>
        public static bool PressureControllerStatus = false;

        public static Color AlternativeItemBackColor = Color.White;
        public static Color ItemBackColor = Color.GhostWhite;

        /// <summary>
        /// Same RGB as the background set in FormBase's designer code.
        /// </summary>
        public static Color ItemBackColor2 = Color.FromArgb(223, 233, 245);
        public static Color AlternativeItemBackColor2 = Color.White;

        /// <summary>
        /// 外部模块在线状态，仅针对双压力模块设备，其他单外部压力模块设备只使用IsOutsideModuleAOnline
        /// </summary>
        public static bool IsOutsideModuleAOnline = false;
        /// <summary>
        /// 外部模块在线状态，仅针对双压力模块设备，其他单外部压力模块设备只使用IsOutsideModuleAOnline
        /// </summary>
        public static bool IsOutsideModuleBOnline = false;

        public static float OverRangeMultiplying = 1.5f;

        public static string LogoFile
        {
            // On first use, the default image in the install Config folder is copied into the
            // roaming Config folder; later reads keep whatever file is already there, so a
            // replaced image survives. File.Copy throws if the install image or the roaming Config
            // folder is missing.
            get { if (!File.Exists(AppDataRoamingPath + "\\Config\\Logo.png")) File.Copy(AppRunPath + "\\Config\\Logo.png", AppDataRoamingPath + "\\Config\\Logo.png"); return AppDataRoamingPath + "\\Config\\Logo.png"; }
        }

        public static string LoginBannerImage
        {
            // Same copy-on-first-use as LogoFile.
            get { if (!File.Exists(AppDataRoamingPath + "\\Config\\Login.png")) File.Copy(AppRunPath + "\\Config\\Login.png", AppDataRoamingPath + "\\Config\\Login.png"); return AppDataRoamingPath + "\\Config\\Login.png"; }
        }

        /// <summary>
        /// 工作模块
        /// </summary>
        public static ModuleType WorkingModule = ModuleType.Inner;
        
        private static string mCurrentDir = "";

        /// <summary>
        /// Fixed limits exposed as get-only properties, so they cannot be changed at run time.
        /// </summary>
        public static int Demo_Max_Assets { get { return 5; } }
        public static int Demo_Max_Models { get { return 5; } }
        public static int Demo_Max_Certificate { get { return 50; } }
        public static int Demo_Max_CalibrationCount { get { return 2; } }

        /// <summary>
        /// Overwrites the template paths set by the field initializers with paths inside a
        /// subfolder named by CultureManager.CurrentLangName. Until it runs, TemplateDir and
        /// TalneRoFile.RemoveTemplateFilesReadOnly use the Templates root.
        /// </summary>
        public static void InitGlobalParam()
        {
            TemplateDir = AppDataRoamingPath + "\\Templates\\" + CultureManager.CurrentLangName + "\\";
            GaugeDefaultTemplate = AppDataRoamingPath + "\\Templates\\" + CultureManager.CurrentLangName + "\\GaugeTemplate.xls";
            TransmitterDefaultTemplate = AppDataRoamingPath + "\\Templates\\" + CultureManager.CurrentLangName + "\\TransmitterTemplate.xls";
            SwitchDefaultTemplate = AppDataRoamingPath + "\\Templates\\" + CultureManager.CurrentLangName + "\\SwitchTemplate.xls";
        }
    }

    /// <summary>
    /// 键值对，ToString返回值
    /// </summary>
    public class KeyValue
    {
        public string Key;
        public string Value;
        public KeyValue(string key, string value)
        {
            Key = key;
            Value = value;
        }

        /// <summary>
        /// Anything that shows an object through ToString, such as a list control without a display
        /// member, displays Value while Key stays available.
        /// </summary>
        public override string ToString()
        {
            return Value;
        }
    }

}
