/*
 * Keeps a copy of an INI file's sections and keys in memory, in first-written order, and rewrites
 * the whole file on each WriteINI. The constructor loads the existing "[section]" and "key=value"
 * lines through Put unless newFile is set. WriteINI stores one value through Put, then writes
 * every section back in Encoding.Default.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace LANNOTRA
{
    /// <summary>
    /// Writes an INI file of "[section]" headers and "key=value" lines, in the order the
    /// sections and keys were first written.
    /// </summary>
    public class INI
    {
        private string path;
        /// <summary>
        /// Keeps the sections in order of first appearance, because enumerating the entries
        /// Dictionary has no guaranteed order.
        /// </summary>
        private List<string> sections = new List<string>();
        private Dictionary<string, List<KeyValuePair<string, string>>> entries = new Dictionary<string, List<KeyValuePair<string, string>>>();

        /// <summary>
        /// With newFile true the file starts empty; otherwise its sections are read first.
        /// </summary>
        public INI(string path, bool newFile)
        {
            this.path = path;
            if (newFile || !File.Exists(path)) return;
            string section = null;
            foreach (string line in File.ReadAllLines(path, Encoding.Default))
            {
                // Lines before the first header are dropped, as are lines with no '=' or a leading
                // '='. "a=b=c" gives key "a" and value "b=c".
                if (line.StartsWith("[") && line.EndsWith("]"))
                    section = line.Substring(1, line.Length - 2);
                else if (section != null && line.IndexOf('=') > 0)
                    Put(section, line.Substring(0, line.IndexOf('=')), line.Substring(line.IndexOf('=') + 1));
            }
        }

        public void WriteINI(string section, string key, string value)
        {
            Put(section, key, value);
            StringBuilder text = new StringBuilder();
            foreach (string s in sections)
            {
                text.AppendLine("[" + s + "]");
                foreach (KeyValuePair<string, string> kv in entries[s])
                    text.AppendLine(kv.Key + "=" + kv.Value);
            }
            // GetFullPath gives a bare file name a folder, which CreateDirectory needs.
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            File.WriteAllText(path, text.ToString(), Encoding.Default);
        }

        private void Put(string section, string key, string value)
        {
            if (!entries.ContainsKey(section))
            {
                sections.Add(section);
                entries[section] = new List<KeyValuePair<string, string>>();
            }
            List<KeyValuePair<string, string>> list = entries[section];
            // A repeated key replaces its value in place and keeps its position. Keys are compared
            // case-sensitively.
            int i = list.FindIndex(kv => kv.Key == key);
            if (i >= 0) list[i] = new KeyValuePair<string, string>(key, value);
            else list.Add(new KeyValuePair<string, string>(key, value));
        }
    }
}
