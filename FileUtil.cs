using System.IO;

namespace LANNOTRA
{
    public static class FileUtil
    {
        /// <summary>
        /// The program's folder, with a trailing separator.
        /// </summary>
        public static string GetAppPath()
        {
            return Platform.GetAppPath() + Path.DirectorySeparatorChar;
        }

        public static bool IsFileExist(string path)
        {
            return File.Exists(path);
        }

        public static void MKDir(string path)
        {
            Directory.CreateDirectory(path);
        }
    }

    /// <summary>
    /// Folders of the program's own files.
    /// </summary>
    public static class gPath
    {
        public static string searchOptionPath = FileUtil.GetAppPath();
    }
}
