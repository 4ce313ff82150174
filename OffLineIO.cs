using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace LANNOTRA
{
    /// <summary>
    /// Module configuration files: a module's offline command list under the name
    /// Utility.ToIOParameter gives it, "[SYSTEM]", "[COMMENTS]" with the comment lines,
    /// "TOTAL=" the count in hex, then one "TITLE=COMMAND" line a command.
    /// </summary>
    public static class OffLineIO
    {
        /// <summary>
        /// The comment lines written into the next configuration file.
        /// </summary>
        public static List<string> INIComment = new List<string>();

        /// <summary>
        /// The folder and name of the configuration file last loaded.
        /// </summary>
        public static string oldPath = string.Empty;
        public static string oldFile = string.Empty;

        /// <summary>
        /// The module a configuration file describes (its window and channels from the module
        /// table, its command tables), with the file's offline command list; null when
        /// the file is not a module configuration file. result tells what was read.
        /// </summary>
        public static CIO GetOfflineIOFromFile(CIO io, string path, string file, ref string result)
        {
            string[] name = Path.GetFileNameWithoutExtension(file).Split('_');
            string[] lines = File.ReadAllLines(Path.Combine(path, file), Encoding.Default);
            if (name.Length < 6 || lines.Length == 0 || lines[0] != "[SYSTEM]")
            {
                result = file + " is not a module configuration file";
                return null;
            }
            try
            {
                int n = name.Length;
                io.module.ID = string.Join("_", name, 0, n - 5);
                io.netAddress = Convert.ToInt16(name[n - 5].Substring(1), 16);
                io.useBaudrate = Convert.ToInt32(name[n - 4].Substring(1), 16);
                io.useChecksum = Convert.ToInt16(name[n - 3].Substring(1));
                io.parityIndex = (short)Array.IndexOf(Var.parityFormatStr, name[n - 2]);
                io.useDataBit = 8;
                io.useStopBit = (short)(io.parityIndex == 1 ? 2 : 1);
                io.useParity = (short)(io.parityIndex == 2 ? 2 : io.parityIndex == 3 ? 1 : 0);
                io.useProtocol = Convert.ToInt16(name[n - 1].Substring(1));
                Document.LoadModuleINI(io.module.ID, ref io);
            }
            catch (FormatException)
            {
                result = file + " is not a module configuration file";
                return null;
            }
            // The model's command tables, Modbus ones included as for a model picked from the
            // list (they set supportedProtocol); its offline commands are then the file's.
            short protocol = io.useProtocol;
            io.useProtocol = 1;
            io.CheckProtocolSupport(ref io, false);
            io.useProtocol = protocol;
            io.offlineTitleList = new List<string>();
            io.offlineCmdList = new List<string>();
            bool commands = false;
            foreach (string line in lines)
            {
                if (line.StartsWith("TOTAL=")) commands = true;
                else if (commands && line.IndexOf('=') > 0)
                {
                    io.offlineTitleList.Add(line.Substring(0, line.IndexOf('=')));
                    io.offlineCmdList.Add(line.Substring(line.IndexOf('=') + 1));
                }
            }
            io.hasOfflineCmdList = io.offlineCmdList.Count > 0;
            // One description, reply and status a command, as the offline tables give them.
            io.cmdDescList.Clear();
            io.offlineRecList = new List<string>();
            io.offlineCmdStatus = new List<int>();
            foreach (string cmd in io.offlineCmdList)
            {
                io.cmdDescList.Add("");
                io.offlineRecList.Add("");
                io.offlineCmdStatus.Add(-1);
            }
            result = string.Format("{0}: {1} commands of {2}", file, io.offlineCmdList.Count, io.module.ID);
            return io;
        }

        /// <summary>
        /// The comment lines of a configuration file.
        /// </summary>
        public static List<string> LoadRemoteComment(string path, string file)
        {
            List<string> comments = new List<string>();
            bool inComments = false;
            foreach (string line in File.ReadAllLines(Path.Combine(path, file), Encoding.Default))
            {
                if (line == "[COMMENTS]") inComments = true;
                else if (line.StartsWith("TOTAL=")) break;
                else if (inComments) comments.Add(line);
            }
            INIComment.AddRange(comments);
            return comments;
        }
    }
}
