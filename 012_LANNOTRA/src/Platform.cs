using System;
using System.IO;

namespace LANNOTRA
{
    public enum OSID { WINDOWS = 0, LINUX = 1, MAC_OSX = 2 }

    /// <summary>
    /// The system the program runs on and the folder it runs from.
    /// </summary>
    public static class Platform
    {
        /// <summary>
        /// The program's folder, without a trailing separator.
        /// </summary>
        public static string GetAppPath()
        {
            return AppDomain.CurrentDomain.BaseDirectory.TrimEnd('\\', '/');
        }

        public static int OSID
        {
            get
            {
                if (Environment.OSVersion.Platform == PlatformID.MacOSX) return (int)LANNOTRA.OSID.MAC_OSX;
                if (Environment.OSVersion.Platform == PlatformID.Unix)
                    return Directory.Exists("/System/Library") ? (int)LANNOTRA.OSID.MAC_OSX : (int)LANNOTRA.OSID.LINUX;
                return (int)LANNOTRA.OSID.WINDOWS;
            }
        }
    }
}
