using System;
using System.IO;

namespace LANNOTRA
{
    /// <summary>
    /// The program's own files: its trace log.
    /// </summary>
    public static partial class Document
    {
        private static object logLock = new object();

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
    }
}
