using System;
using System.Globalization;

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
        /// Indexed by CIO.useChecksum and by a module's enable flags (0, 1). A counter module's alarm
        /// status in alarm mode 0 is a bit per channel (CFProtocol.GetOutputAlarmState_CF): 2 and 3.
        /// </summary>
        public static readonly string[] checksumStr = { "Disable", "Enable", "Disable DOUT0, Enable DOUT1", "Enable Both" };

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
            "No Error", "Wrong Function Code", "Invalid Parameter", "Not Supported", "Response Format Error", "Offline Command Not Found", "Invalid Response", "CRC Error",
            "Port Not Open", "Wrong Module Type", "Value Out Of Range", "Modbus Exception", "Response Error", "Command Error", "Write Failed", "Timeout",
            "Other Error", "Checksum Error", "Error 18", "Error 19", "Error 20", "Error 21", "Error 22", "Error 23",
            "Error 24", "Error 25", "Error 26", "CRC Error", "Unknown Protocol", "Offline Not Supported"
        };

        /// <summary>
        /// Parity names indexed by CIO.useParity.
        /// </summary>
        public static readonly string[] parityString = { "None", "Odd", "Even", "Mark", "Space" };

        public static string msg_RemoteINIConfigError = "Module configuration error";
        public static string msg_CommunicationConfigInfo = "The communication settings changed: search the module again.";
        public static string msg_CommunicationConfigError = "Communication configuration error";
        public static string msg_ModbusConfigInfo = "Modbus configuration";
        public static string msg_ZTConfigInfo = "ZT configuration";
        public static string msg_DetectInitInfo = "The module is in INIT mode";
        public static string msg_DetectHardwareConfig = "The module's switches set its configuration";

        /// <summary>
        /// Set by a module window while it sends a setting: the main window then leaves the
        /// window's polling (Update) alone until it is cleared.
        /// </summary>
        public static bool waitFlag = false;

        /// <summary>
        /// Waits, up to one second, until no exchange holds the line; true when the window may
        /// send.
        /// </summary>
        public static bool waitReady()
        {
            for (int i = 0; i < 100 && lockUI; i++)
                System.Threading.Thread.Sleep(10);
            return true;
        }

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
        /// Numbers in module commands use '.' whatever the user's locale.
        /// </summary>
        public static IFormatProvider provider = CultureInfo.InvariantCulture;

        /// <summary>
        /// Analog data formats by their DCON code.
        /// </summary>
        public static readonly string[] formatString = { "Engineering Unit", "% of FSR", "2's Complement Hex", "Ohms" };

        public enum alarmHiLo : short { Low = 0, High = 1 }

        /// <summary>
        /// Parts of command names, by alarmHiLo.
        /// </summary>
        public static readonly string[] HiLoStr = { "LOW_", "HIGH_" };

        /// <summary>
        /// The command name part of a channel: CHStr(2) gives "CH2_".
        /// </summary>
        public static string CHStr(int chIndex)
        {
            return "CH" + chIndex + "_";
        }

        /// <summary>
        /// Input and output ranges by DCON type code, with their limits.
        /// </summary>
        public static string[] gsRangeCode = new string[256];
        public static float[] gTypeMin = new float[256];
        public static float[] gTypeMax = new float[256];

        public static readonly string[] gsSlewRate_Voltage = { "Immediate", "0.0625 V/s", "0.125 V/s", "0.25 V/s", "0.5 V/s", "1 V/s", "2 V/s", "4 V/s", "8 V/s", "16 V/s", "32 V/s", "64 V/s" };
        public static readonly string[] gsSlewRate_Current = { "Immediate", "0.125 mA/s", "0.25 mA/s", "0.5 mA/s", "1 mA/s", "2 mA/s", "4 mA/s", "8 mA/s", "16 mA/s", "32 mA/s", "64 mA/s", "128 mA/s" };

        static Var()
        {
            for (int i = 0; i < 256; i++) gsRangeCode[i] = "Not Used";
            Range(0x00, "-15 ~ +15 mV", -0.015f, 0.015f);
            Range(0x01, "-50 ~ +50 mV", -0.05f, 0.05f);
            Range(0x02, "-100 ~ +100 mV", -0.1f, 0.1f);
            Range(0x03, "-500 ~ +500 mV", -0.5f, 0.5f);
            Range(0x04, "-1 ~ +1 V", -1f, 1f);
            Range(0x05, "-2.5 ~ +2.5 V", -2.5f, 2.5f);
            Range(0x06, "-20 ~ +20 mA", -20f, 20f);
            Range(0x07, "+4 ~ +20 mA", 4f, 20f);
            Range(0x08, "-10 ~ +10 V", -10f, 10f);
            Range(0x09, "-5 ~ +5 V", -5f, 5f);
            Range(0x0A, "-1 ~ +1 V", -1f, 1f);
            Range(0x0B, "-500 ~ +500 mV", -0.5f, 0.5f);
            Range(0x0C, "-150 ~ +150 mV", -0.15f, 0.15f);
            Range(0x0D, "-20 ~ +20 mA", -20f, 20f);
            Range(0x0E, "J Type", -210f, 760f);
            Range(0x0F, "K Type", -270f, 1372f);
            Range(0x10, "T Type", -270f, 400f);
            Range(0x11, "E Type", -270f, 1000f);
            Range(0x12, "R Type", 0f, 1768f);
            Range(0x13, "S Type", 0f, 1768f);
            Range(0x14, "B Type", 0f, 1820f);
            Range(0x15, "N Type", -270f, 1300f);
            Range(0x16, "C Type", 0f, 2320f);
            Range(0x17, "L Type", -200f, 800f);
            Range(0x18, "M Type", -200f, 100f);
            Range(0x19, "L Type DIN43710", -200f, 900f);
            Range(0x1A, "0 ~ +20 mA", 0f, 20f);
            Range(0x1B, "-150 ~ +150 V", -150f, 150f);
            Range(0x1C, "-50 ~ +50 V", -50f, 50f);
            Range(0x20, "Pt100 -100 ~ +100 C", -100f, 100f);
            Range(0x21, "Pt100 0 ~ +100 C", 0f, 100f);
            Range(0x22, "Pt100 0 ~ +200 C", 0f, 200f);
            Range(0x23, "Pt100 0 ~ +600 C", 0f, 600f);
            Range(0x30, "0 ~ 20 mA", 0f, 20f);
            Range(0x31, "4 ~ 20 mA", 4f, 20f);
            Range(0x32, "0 ~ 10 V", 0f, 10f);
            Range(0x33, "-10 ~ +10 V", -10f, 10f);
            Range(0x34, "0 ~ 5 V", 0f, 5f);
            Range(0x35, "-5 ~ +5 V", -5f, 5f);
            Range(0x50, "Counter", 0f, 4294967295f);
            Range(0x51, "Frequency", 0f, 100000f);
            Range(0x52, "Up/Down Counter", 0f, 4294967295f);
        }

        private static void Range(int code, string name, float min, float max)
        {
            gsRangeCode[code] = name;
            gTypeMin[code] = min;
            gTypeMax[code] = max;
        }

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
