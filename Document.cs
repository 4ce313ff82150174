using System;
using System.Collections.Generic;
using System.IO;

namespace LANNOTRA
{
    /// <summary>
    /// The program's own files: its trace log, the folders of search results and module
    /// configurations, the module table and the texts of the windows by language.
    /// </summary>
    public static partial class Document
    {
        private static object logLock = new object();

        /// <summary>
        /// Folder of saved search results and of the modules' offline command files.
        /// </summary>
        public static string searchResultPath = Path.Combine(Platform.GetAppPath(), "search_result") + Path.DirectorySeparatorChar;

        /// <summary>
        /// Folder of module configuration files.
        /// </summary>
        public static string remoteConfigPath = Path.Combine(Platform.GetAppPath(), "remote_config") + Path.DirectorySeparatorChar;

        /// <summary>
        /// The language the windows show; its texts are in language/&lt;language&gt;/&lt;ID&gt;.txt.
        /// </summary>
        public static string language = "English";

        /// <summary>
        /// Appends a line "time [tag] text" to log_report/TLog.txt in the program's folder.
        /// </summary>
        public static void TLog(string tag, string text)
        {
            lock (logLock)
            {
                string dir = Path.Combine(Platform.GetAppPath(), "log_report");
                Directory.CreateDirectory(dir);
                File.AppendAllText(Path.Combine(dir, "TLog.txt"), DateTime.Now.ToString("HH:mm:ss.fff") + " [" + tag + "] " + text + Environment.NewLine);
            }
        }

        /// <summary>
        /// Fills the module's plugin, channel counts (with a pattern for each analog and counter
        /// channel) and description from the module table (system/modules.ini:
        /// "ID=Class,DI,DO,AI,AO,CF,PWM,Description", where "Library:Class" names a plugin whose
        /// library, io.module.moduleDLL, has another name). False for an ID the table does not
        /// hold.
        /// </summary>
        public static bool LoadModuleINI(string id, ref CIO io)
        {
            string table = Path.Combine(Path.Combine(Platform.GetAppPath(), "system"), "modules.ini");
            foreach (string line in File.ReadAllLines(table))
            {
                if (line.StartsWith(";") || !line.StartsWith(id + "=")) continue;
                string[] f = line.Substring(id.Length + 1).Split(new char[] { ',' }, 8);
                string[] plugin = f[0].Split(':');
                io.module.moduleDLL = plugin[0];
                io.module.moduleNameSpace = "LANNOTRA";
                io.module.moduleClass = plugin[plugin.Length - 1];
                io.module.diCh = Convert.ToInt16(f[1]);
                io.module.doCh = Convert.ToInt16(f[2]);
                io.module.aiCh = Convert.ToInt16(f[3]);
                io.module.aoCh = Convert.ToInt16(f[4]);
                io.module.cfCh = Convert.ToInt16(f[5]);
                io.module.pwmCh = Convert.ToInt16(f[6]);
                io.module.ioDescr = f[7];
                io.module.aiPattern = new AIChPattern[io.module.aiCh];
                io.module.aoPattern = new AOChPattern[io.module.aoCh];
                io.module.piPattern = new PIChPattern[Math.Max(io.module.diCh, io.module.cfCh)];
                return true;
            }
            return false;
        }

        /// <summary>
        /// Collects one text of a window: the control's name and its English text.
        /// </summary>
        public static void AddUITextToIO(string name, string text, CIO io)
        {
            io.uiName.Add(name);
            io.uiValue.Add(text);
        }

        /// <summary>
        /// Writes the collected texts of a module's window as "name=text" lines into the
        /// language's file, unless the file is there and overwrite is false.
        /// </summary>
        public static void SaveUILanguage(CIO io, string lang, List<string> names, List<string> texts, bool overwrite)
        {
            string file = LanguageFile(lang, io.module.ID);
            if (File.Exists(file) && !overwrite) return;
            Directory.CreateDirectory(Path.GetDirectoryName(file));
            List<string> lines = new List<string>();
            for (int i = 0; i < names.Count && i < texts.Count; i++)
                lines.Add(names[i] + "=" + texts[i]);
            File.WriteAllLines(file, lines.ToArray());
        }

        /// <summary>
        /// Sets io.uiName to the English texts of the module's window and io.uiValue to the same
        /// texts in the chosen language, matched by control name; a text the language's file
        /// lacks stays English.
        /// </summary>
        public static void LoadUIText(ref CIO io)
        {
            Dictionary<string, string> english = ReadTexts(LanguageFile("English", io.module.ID));
            Dictionary<string, string> chosen = ReadTexts(LanguageFile(language, io.module.ID));
            io.uiName = new List<string>();
            io.uiValue = new List<string>();
            foreach (KeyValuePair<string, string> kv in english)
            {
                io.uiName.Add(kv.Value);
                io.uiValue.Add(chosen.ContainsKey(kv.Key) ? chosen[kv.Key] : kv.Value);
            }
        }

        private static string LanguageFile(string lang, string id)
        {
            return Path.Combine(Path.Combine(Path.Combine(Platform.GetAppPath(), "language"), lang), id + ".txt");
        }

        private static Dictionary<string, string> ReadTexts(string file)
        {
            Dictionary<string, string> texts = new Dictionary<string, string>();
            if (File.Exists(file))
                foreach (string line in File.ReadAllLines(file))
                    if (line.IndexOf('=') > 0) texts[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
            return texts;
        }
    }
}
