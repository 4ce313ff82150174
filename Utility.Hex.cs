using System;

namespace LANNOTRA
{
    public static partial class Utility
    {
        /// <summary>
        /// A number in upper-case hex, zero-padded to digits: Hex(0x50, 2) gives "50", as the
        /// type-code lists show a code ("[50] ...") and read it back from the two digits.
        /// </summary>
        public static string Hex(int value, int digits)
        {
            return value.ToString("X" + digits);
        }
    }
}
