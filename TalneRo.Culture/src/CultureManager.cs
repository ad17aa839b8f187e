/*
 * Selects and stores the application's UI language, and gives cached access to embedded string
 * resources. CultureManager wraps SoftwareLangService: SetLang initializes it with two ini paths
 * under the user's application data folder and a window color, then either carries a language over
 * from an older ini location or applies the saved one. CurrentLangName reports en-US whenever the
 * service's language is missing or unsupported. ResourceHelper instances are cached per base name
 * in a static table, and each builds its ResourceManager only on its first lookup.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Globalization;

using System.Reflection;
using System.Resources;

using System.IO;
using LanguageSelect;
using System.Drawing;

namespace TalneRo.Culture
{
    public class CultureManager
    {
        /// <summary>
        /// Allowed results of CurrentLangName; the check is an exact, case-sensitive string match.
        /// </summary>
        public readonly static List<string> SupportLanguages = new List<string>() { "en-US", "zh-TW" };

        /// <summary>
        /// globalization
        /// </summary>
        public static CultureInfo CurrentCultureInfo
        {
            get
            {
                return SoftwareLangService.CurrentCultureInfo;
            }
        }
        /// <summary>
        /// globalization
        /// </summary>
        public static string CurrentLangName
        {
            get
            {
                string lang = SoftwareLangService.CurrentLanguageName;
                // For example, a null name or "ja-JP" yields "en-US", while "zh-TW" is returned
                // unchanged.
                if (string.IsNullOrEmpty(lang) == true || SupportLanguages.Contains(lang) == false)
                    return "en-US";
                else
                    return lang;
            }
            
        }

        /// <summary>
        /// Created once when the type initializes; the same base name passed to Create elsewhere
        /// returns this same instance.
        /// </summary>
        public static ResourceHelper Resources =
            ResourceHelper.Create("TalneRo.Culture.Resources", typeof(CultureManager).Assembly);

        public static string LanguageComponentConfigFilePath
        {
            get
            {
                // Joined with backslashes, so the result is a Windows-style path.
                return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)
                    + @"\Telveria\Telveria TalneRo\Config\Langs\LangsInitialize.ini";
            }
        }
        public static string SoftwareLanguageFilePath
        {
            get
            {
                return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)
                    + @"\Telveria\Telveria TalneRo\Config\Langs\Lang.ini";
            }
        }
        /// <summary>
        /// 如果是舊的語言設定檔(Lang.ini) 則先刪除 再重置
        /// </summary>
        public static string OldLanguageFilePath
        {
            get
            {
                return Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData)
                    + @"\Telveria\Telveria TalneRo\Config\Lang.ini";
            }
        }
        public static Color LanguageWindowBackColor
        {
            get
            {
                return Color.FromArgb(223, 233, 245);
            }
        }

        public static void SetLang()
        {
            // Initialize must come first, since the config and language file paths reach the
            // service only here and both SetLanguage calls below depend on them.
            SoftwareLangService.Initialize(LanguageComponentConfigFilePath, SoftwareLanguageFilePath, LanguageWindowBackColor);
            // Migration runs only when the old file exists and the new one does not; deleting the
            // old file after success stops it from running again.
            if (File.Exists(OldLanguageFilePath) == true && File.Exists(SoftwareLanguageFilePath) == false)
            {
                // Reads the stored language name from the old-location ini file.
                string currentLang = new CSTINI(OldLanguageFilePath).Read("Lang", "Default");
                // If SetLanguage throws, the delete is skipped and the error is swallowed, so the
                // old file stays and migration is attempted again on the next call.
                try
                {
                    SoftwareLangService.SetLanguage(currentLang);
                    File.Delete(OldLanguageFilePath);
                }
                catch
                {

                }
            }
            else
                SoftwareLangService.SetLanguage();
        }
    }

    public class ResourceHelper
    {
        public static ResourceHelper Create(string basename, Assembly ass)
        {
            ResourceHelper rh = null;
            if (InstanceCollections.Contains(basename) == false)
            {
                rh = new ResourceHelper(basename, ass);
                InstanceCollections.Add(basename, rh);
            }
            else
            {
                rh = InstanceCollections[basename] as ResourceHelper;
            }
            return rh;
        }
        /// <summary>
        /// Keyed by base name alone; a later Create with the same name but a different assembly
        /// gets the first instance.
        /// </summary>
        static Hashtable InstanceCollections = new Hashtable();

        public static void ClearAllResourceWrapper() 
        {
            InstanceCollections.Clear();
        }

        /// <summary>
        /// Only drops the cached entry; callers already holding the instance keep using it.
        /// </summary>
        public static void RemoveResourceWrapper(string basename) 
        {
            if (InstanceCollections.ContainsKey(basename))
            {
                InstanceCollections.Remove(basename);
            }
        }

        string baseName = "";
        Assembly assembly = null;

        private ResourceHelper(string basename, Assembly ass)
        {
            baseName = basename;
            assembly = ass;
        }

        ResourceManager rm;

        public string GetResourcesString(string name)
        {
            // Built lazily and then reused by both lookup overloads.
            if (rm == null)
            {
                rm = new ResourceManager(baseName, assembly);
            }

            try
            {
                // A missing name gives null here; a thrown exception is turned into an empty
                // string below.
                string str = rm.GetString(name);
                return str;
            }
            catch
            {
                return string.Empty;
            }
        }

        public string GetResourcesString(string name, string lang)
        {
            if (rm == null)
            {
                rm = new ResourceManager(baseName, assembly);
            }

            try
            {
                // An invalid culture name such as "xx-bad" makes the CultureInfo constructor
                // throw, which the catch turns into an empty string.
                string str = rm.GetString(name, new CultureInfo(lang));
                return str;
            }
            catch
            {
                return string.Empty;
            }
        }

        public string this[string resxName]
        {
            get
            {
                return GetResourcesString(resxName);
            }
        }

        public string this[string resxName, string lang]
        {
            get
            {
                return GetResourcesString(resxName, lang);
            }
        }
    }
}
