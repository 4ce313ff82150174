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
        /// The float whose IEEE-754 bits are value.
        /// </summary>
        public static float Hex2Float(UInt32 value)
        {
            return BitConverter.ToSingle(BitConverter.GetBytes(value), 0);
        }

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
