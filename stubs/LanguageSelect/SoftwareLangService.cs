// Stand-in for the maker's LanguageSelect library (served by no registry): the members that
// TalneRo.Culture and MainForm call. LangsInitialize.ini [Langs] lists the languages
// (Supported=en-US,zh-TW; Default=en-US); Lang.ini [Lang] Default holds the chosen one.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace LanguageSelect
{
    public static class SoftwareLangService
    {
        static string initializeFile, langFile;
        static Color windowBackColor = SystemColors.Control;

        public static CultureInfo CurrentCultureInfo { get; private set; } = CultureInfo.CurrentUICulture;

        public static string CurrentLanguageName { get { return CurrentCultureInfo.Name; } }

        public static List<string> SupportedLanguages
        {
            get
            {
                string list = initializeFile == null ? "" : new CSTINI(initializeFile).Read("Langs", "Supported");
                return list.Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries).Select(s => s.Trim()).ToList();
            }
        }

        public static bool IsMultiLangsSupport { get { return SupportedLanguages.Count > 1; } }

        public static void Initialize(string langsInitializeIni, string langIni, Color backColor)
        {
            initializeFile = langsInitializeIni;
            langFile = langIni;
            windowBackColor = backColor;
        }

        /// <summary>Applies the language saved in Lang.ini, else the default of LangsInitialize.ini.</summary>
        public static void SetLanguage()
        {
            string name = langFile == null ? "" : new CSTINI(langFile).Read("Lang", "Default");
            if (name == "" && initializeFile != null) name = new CSTINI(initializeFile).Read("Langs", "Default");
            if (name == "") name = "en-US";
            Apply(name);
        }

        /// <summary>Applies the language and saves it in Lang.ini.</summary>
        public static void SetLanguage(string name)
        {
            Apply(name);
            if (langFile != null) new CSTINI(langFile).Write("Lang", "Default", CurrentCultureInfo.Name);
        }

        static void Apply(string name)
        {
            CurrentCultureInfo = new CultureInfo(name);
            Thread.CurrentThread.CurrentUICulture = CurrentCultureInfo;
            CultureInfo.DefaultThreadCurrentUICulture = CurrentCultureInfo;
        }

        /// <summary>Lets the user pick a language; true when it changed.</summary>
        public static bool ShowLanguageDialog()
        {
            using (Form form = new Form())
            {
                ComboBox box = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Left = 12, Top = 12, Width = 200 };
                box.Items.AddRange(SupportedLanguages.ToArray());
                box.SelectedItem = CurrentLanguageName;
                Button ok = new Button { Text = "OK", DialogResult = DialogResult.OK, Left = 12, Top = 44 };
                Button cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, Left = 100, Top = 44 };
                form.Text = "Language";
                form.BackColor = windowBackColor;
                form.ClientSize = new Size(224, 80);
                form.FormBorderStyle = FormBorderStyle.FixedDialog;
                form.StartPosition = FormStartPosition.CenterScreen;
                form.AcceptButton = ok;
                form.CancelButton = cancel;
                form.Controls.AddRange(new Control[] { box, ok, cancel });
                if (form.ShowDialog() != DialogResult.OK || box.SelectedItem == null) return false;
                string chosen = box.SelectedItem.ToString();
                if (chosen == CurrentLanguageName) return false;
                SetLanguage(chosen);
                return true;
            }
        }
    }

    /// <summary>Plain INI file reader and writer.</summary>
    public class CSTINI
    {
        readonly string path;

        public CSTINI(string path)
        {
            this.path = path;
        }

        public string Read(string section, string key)
        {
            if (!File.Exists(path)) return "";
            string current = null;
            foreach (string raw in File.ReadAllLines(path))
            {
                string line = raw.Trim();
                if (line.StartsWith("[") && line.EndsWith("]")) current = line.Substring(1, line.Length - 2).Trim();
                else if (current != null && current.Equals(section, StringComparison.OrdinalIgnoreCase) && line.Contains("=")
                    && line.Substring(0, line.IndexOf('=')).Trim().Equals(key, StringComparison.OrdinalIgnoreCase))
                    return line.Substring(line.IndexOf('=') + 1).Trim();
            }
            return "";
        }

        public void Write(string section, string key, string value)
        {
            List<string> lines = File.Exists(path) ? File.ReadAllLines(path).ToList() : new List<string>();
            int sectionAt = lines.FindIndex(l => l.Trim().Equals("[" + section + "]", StringComparison.OrdinalIgnoreCase));
            if (sectionAt < 0)
            {
                lines.Add("[" + section + "]");
                lines.Add(key + "=" + value);
            }
            else
            {
                int i = sectionAt + 1;
                for (; i < lines.Count && !lines[i].Trim().StartsWith("["); i++)
                {
                    if (lines[i].Contains("=") && lines[i].Substring(0, lines[i].IndexOf('=')).Trim().Equals(key, StringComparison.OrdinalIgnoreCase))
                    {
                        lines[i] = key + "=" + value;
                        break;
                    }
                }
                if (i >= lines.Count || lines[i].Trim().StartsWith("[")) lines.Insert(i, key + "=" + value);
            }
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            File.WriteAllLines(path, lines);
        }
    }
}
