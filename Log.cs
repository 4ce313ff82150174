using System.Collections.Generic;
using System.IO;
using System.Text;

namespace LANNOTRA
{
    /// <summary>
    /// A text file the windows write their offline command files and logs into.
    /// </summary>
    public class Log
    {
        private string fileName;

        public Log(string path, string file)
        {
            Directory.CreateDirectory(path);
            fileName = Path.Combine(path, file);
        }

        /// <summary>
        /// Starts the file anew with its first line.
        /// </summary>
        public void OpenOverwrite(string firstLine)
        {
            File.WriteAllText(fileName, firstLine + System.Environment.NewLine, Encoding.Default);
        }

        /// <summary>
        /// Writes the lines after what the file holds.
        /// </summary>
        public void Overwrite(List<string> lines)
        {
            File.AppendAllText(fileName, string.Join(System.Environment.NewLine, lines.ToArray()) + System.Environment.NewLine, Encoding.Default);
        }
    }
}
