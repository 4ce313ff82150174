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

        /// <summary>
        /// Milliseconds since the system started.
        /// </summary>
        public static UInt32 TicksCount()
        {
            return (UInt32)Environment.TickCount;
        }

        /// <summary>
        /// I/O slots of a controller's backplane; a PC has none.
        /// </summary>
        public static int GetSlotCount()
        {
            return 0;
        }

        /// <summary>
        /// Selects a backplane slot; a PC has no backplane, so there is nothing to select.
        /// </summary>
        public static void ChangeSlot(byte slot)
        {
        }

        /// <summary>
        /// Points COM numbers at this machine's serial lines: the setting LANNOTRA_PORTS holds
        /// "COM1=/dev/ttyUSB0;COM2=/tmp/line2". Each named port is added to, or replaced in,
        /// IOAPI.pacPortList.
        /// </summary>
        public static void LoadPortSetting()
        {
            string setting = Environment.GetEnvironmentVariable("LANNOTRA_PORTS");
            if (string.IsNullOrEmpty(setting)) return;
            foreach (string pair in setting.Split(';'))
            {
                string[] kv = pair.Split(new char[] { '=' }, 2);
                if (kv.Length != 2 || !kv[0].StartsWith("COM")) continue;
                IOAPI.pacPortList.RemoveAll(c => c.portName == kv[0]);
                pacCOM port = new pacCOM();
                port.portName = kv[0];
                port.portNum = Convert.ToInt16(kv[0].Substring(3));
                port.comPath = kv[1];
                IOAPI.pacPortList.Add(port);
            }
        }

        /// <summary>
        /// Opens the file a process names with the system's viewer: on Linux through xdg-open
        /// (the program writes its paths with '\', which the viewer gets as '/').
        /// </summary>
        public static void Start(System.Diagnostics.Process process)
        {
            if (OSID == (int)LANNOTRA.OSID.LINUX)
            {
                process.StartInfo.Arguments = "\"" + process.StartInfo.FileName.Replace('\\', '/').Replace("//", "/") + "\"";
                process.StartInfo.FileName = "xdg-open";
                process.StartInfo.UseShellExecute = false;
            }
            process.Start();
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

    public static class winPlatform
    {
        public static int GetLastError()
        {
            return System.Runtime.InteropServices.Marshal.GetLastWin32Error();
        }
    }
}
