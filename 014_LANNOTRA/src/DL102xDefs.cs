using System;
using System.Globalization;

namespace LANNOTRA
{
    public static partial class Utility
    {
        /// <summary>
        /// The number typed in an alarm-limit box, read with '.' as the decimal point whatever
        /// the user's locale (the same rule as Var.provider for module commands): "12.5" gives
        /// 12.5f. Surrounding blanks are ignored; empty or non-numeric text gives 0.
        /// </summary>
        public static float Str2Float(string text)
        {
            float value;
            if (text != null && float.TryParse(text.Trim(), NumberStyles.Float, Var.provider, out value))
                return value;
            return 0f;
        }
    }
}
