using System;
using System.Collections.Generic;
using System.Globalization;

namespace LANNOTRA
{
    /// <summary>
    /// Program-wide switches and small conversions shared by the parts.
    /// </summary>
    public static partial class Utility
    {
        /// <summary>
        /// Writes every exchange to the trace log (Document.TLog).
        /// </summary>
        public static bool Debug = false;
        public static bool LogProtocol = false;

        /// <summary>
        /// Set while a search runs.
        /// </summary>
        public static bool SearchRun = false;

        public static bool USB = false;
        public static Int16 OSPlatform = (Int16)Var.PlatformID.Windows;
        public static string PacName = string.Empty;

        /// <summary>
        /// Packs n bits, one a byte (0 or 1), into a number: bits[0] is bit 0.
        /// </summary>
        public static UInt32 BitToLong(byte[] bits, int n)
        {
            UInt32 value = 0;
            for (int i = 0; i < n && i < 32; i++)
                if (bits[i] != 0) value |= (UInt32)1 << i;
            return value;
        }

        /// <summary>
        /// Unpacks the low n bits of value into bits, one a byte: bit 0 into bits[0].
        /// </summary>
        public static void toBinary(UInt32 value, Int16 n, byte[] bits)
        {
            for (int i = 0; i < n && i < 32; i++)
                bits[i] = (byte)((value >> i) & 1);
        }

        /// <summary>
        /// A number with intDigits digits (zero-padded) before the point and fracDigits after:
        /// Float2Str(5, 2, 3) gives "05.000", Float2Str(-1.5f, 2, 3) "-01.500".
        /// </summary>
        public static string Float2Str(float value, int intDigits, int fracDigits)
        {
            return Double2Str(value, intDigits, fracDigits);
        }

        public static string Double2Str(double value, int intDigits, int fracDigits)
        {
            string format = new string('0', Math.Max(intDigits, 1)) + (fracDigits > 0 ? "." + new string('0', fracDigits) : "");
            return value.ToString(format, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The number typed in a text box, read with '.' as the decimal point: "25.5" gives 25.5;
        /// blanks around it are ignored, and empty or non-numeric text gives 0, so a limit box
        /// left blank is sent as 0 instead of stopping the write.
        /// </summary>
        public static float Str2Float(string text)
        {
            float value;
            if (text != null && float.TryParse(text.Trim(), NumberStyles.Float, Var.provider, out value))
                return value;
            return 0;
        }

        /// <summary>
        /// The float whose IEEE-754 bits are value.
        /// </summary>
        public static float Hex2Float(UInt32 value)
        {
            return BitConverter.ToSingle(BitConverter.GetBytes(value), 0);
        }

        /// <summary>
        /// A module and its line settings as a file name: "DL10_A01_BA_C0_N81_P0" is a DL10 at
        /// address 01, baud code A, checksum off, N,8,1, DCON.
        /// </summary>
        public static string ToIOParameter(CIO io)
        {
            return string.Format("{0}_A{1:X2}_B{2:X1}_C{3}_{4}_P{5}", io.module.ID, io.netAddress, io.useBaudrate, io.useChecksum, Var.parityFormatStr[io.parityIndex], io.useProtocol);
        }

        /// <summary>
        /// Opens a module's window: the plugin class that io.module names (moduleNameSpace,
        /// moduleClass) is made from this program, and Execute runs it for the module, offline
        /// when io.isOffline. path names the plugin's file; all plugins are in this program.
        /// The plugin goes to PluginOpened, so the main window can drive it; null when the class
        /// is not there.
        /// </summary>
        public static IPlugin LoadIO(string path, CIO io, bool show)
        {
            Type type = typeof(Utility).Assembly.GetType(io.module.moduleNameSpace + "." + io.module.moduleClass);
            if (type == null || !typeof(IPlugin).IsAssignableFrom(type))
            {
                EventCenter.Raise("No window for " + io.module.ID, path);
                return null;
            }
            IPlugin plugin = (IPlugin)Activator.CreateInstance(type);
            plugin.Execute(io, io.isOffline, show);
            if (PluginOpened != null) PluginOpened(plugin);
            return plugin;
        }

        public static event Action<IPlugin> PluginOpened;

        /// <summary>
        /// Drops the two CRC bytes from the end of a reply written as spaced hex.
        /// </summary>
        public static string TrimModbusCRC(CIO io, string rec)
        {
            List<string> bytes = new List<string>(rec.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries));
            if (bytes.Count > 2) bytes.RemoveRange(bytes.Count - 2, 2);
            return string.Join(" ", bytes.ToArray());
        }
    }
}
