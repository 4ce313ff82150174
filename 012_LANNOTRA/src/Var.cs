using System;

namespace LANNOTRA
{
    /// <summary>
    /// Tables and helpers shared by every part of the program.
    /// </summary>
    public static partial class Var
    {
        /// <summary>
        /// Baud rates by their DCON code: code 6 is 9600, code 0A is 115200.
        /// </summary>
        public static readonly int[] BaudRateSelection = { 150, 300, 600, 1200, 2400, 4800, 9600, 19200, 38400, 57600, 115200, 230400, 460800, 921600, 110 };

        /// <summary>
        /// Indexed by CIO.useChecksum.
        /// </summary>
        public static readonly string[] checksumStr = { "Disable", "Enable" };

        /// <summary>
        /// Data formats indexed by CIO.parityIndex, as a search result writes them.
        /// </summary>
        public static readonly string[] parityS = { "N,8,1", "N,8,2", "E,8,1", "O,8,1" };

        /// <summary>
        /// The same formats without commas, for file names.
        /// </summary>
        public static readonly string[] parityFormatStr = { "N81", "N82", "E81", "O81" };

        /// <summary>
        /// Indexed by CIO.useProtocol (ProtocolID).
        /// </summary>
        public static readonly string[] protocolStr = { "DCON", "Modbus RTU", "Modbus TCP", "Modbus ASCII" };

        /// <summary>
        /// Texts of the result codes that the transport returns.
        /// </summary>
        public static readonly string[] ErrorCodeStr =
        {
            "No Error", "Wrong Function Code", "Error 2", "Error 3", "Response Format Error", "Error 5", "Error 6", "CRC Error",
            "Port Not Open", "Error 9", "Error 10", "Error 11", "Response Error", "Command Error", "Error 14", "Timeout",
            "Error 16", "Checksum Error", "Error 18", "Error 19", "Error 20", "Error 21", "Error 22", "Error 23",
            "Error 24", "Error 25", "Error 26", "CRC Error", "Unknown Protocol", "Error 29"
        };

        /// <summary>
        /// Parity names indexed by CIO.useParity.
        /// </summary>
        public static readonly string[] parityString = { "None", "Odd", "Even", "Mark", "Space" };

        public static string msg_RemoteINIConfigError = "Module configuration error";

        public const short LANNOTRA_SUCCESS = 0;

        /// <summary>
        /// Set while an exchange holds the line.
        /// </summary>
        public static bool lockUI = false;

        /// <summary>
        /// Values of CmdDebug.cmdType; the transport names a command's log by them.
        /// </summary>
        public enum dType : short
        {
            digital_read = -1, digital_write = 0, digital_set = 1, digital_out = 2,
            analog_get = 10, analog_set = 11, digital_clear = 20, check_exist = 255
        }

        /// <summary>
        /// Indexes of BaudRateSelection.
        /// </summary>
        public enum BaudRate : short
        {
            BR_150 = 0, BR_300, BR_600, BR_1200, BR_2400, BR_4800, BR_9600, BR_19200, BR_38400,
            BR_57600, BR_115200, BR_230400, BR_460800, BR_921600, BR_110
        }

        public enum IOChecksum : short { CheckSum_Disabled = 0, CheckSum_Enabled = 1 }

        public enum PlatformID : short { Windows = 0, WinPac = 1, LinPac = 2, iPac = 3 }

        /// <summary>
        /// True when the text is one or more hex digits, as command and reply bytes are written.
        /// </summary>
        public static bool IsNumeric(string s)
        {
            if (string.IsNullOrEmpty(s)) return false;
            foreach (char c in s)
                if (!Uri.IsHexDigit(c)) return false;
            return true;
        }
    }
}
