using System;
using System.Globalization;

namespace LANNOTRA
{
    public static partial class Utility
    {
        /// <summary>
        /// A number typed in a limit box as a float, read with '.' as the decimal point whatever
        /// the user's locale (Var.provider): "12.5" gives 12.5. Surrounding blanks are ignored;
        /// empty or non-numeric text gives 0, so a bad box does not stop the settings that follow.
        /// </summary>
        public static float Str2Float(string text)
        {
            float value;
            if (text == null || !float.TryParse(text.Trim(), NumberStyles.Float, Var.provider, out value))
                return 0f;
            return value;
        }
    }
}
