using System;
using System.Collections.Generic;
using System.IO;

namespace LANNOTRA
{
    /// <summary>
    /// The models of each family that the program has a window for, in the order of the module
    /// table (system/modules.ini, "ID=Class,..."): 7K (IDs 70xx), 87K (87xxx), tM (tM-...) and
    /// the sensor series (data loggers and sensors: DL, CL, iSN, PIR).
    /// </summary>
    public static class IOList
    {
        public static List<string> Load7KList()
        {
            return Load("70");
        }

        public static List<string> Load87KList()
        {
            return Load("87");
        }

        public static List<string> LoadtMList()
        {
            return Load("tM");
        }

        public static List<string> LoadGASList()
        {
            return Load("DL", "CL", "iSN", "PIR");
        }

        /// <summary>
        /// The IDs of the module table that start with one of the prefixes.
        /// </summary>
        private static List<string> Load(params string[] prefixes)
        {
            List<string> names = new List<string>();
            string table = Path.Combine(Path.Combine(Platform.GetAppPath(), "system"), "modules.ini");
            foreach (string line in File.ReadAllLines(table))
            {
                int end = line.IndexOf('=');
                if (line.StartsWith(";") || end <= 0) continue;
                string id = line.Substring(0, end);
                foreach (string prefix in prefixes)
                {
                    if (id.StartsWith(prefix))
                    {
                        names.Add(id);
                        break;
                    }
                }
            }
            return names;
        }
    }
}
