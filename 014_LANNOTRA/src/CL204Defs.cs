using System;
using System.Globalization;

namespace LANNOTRA
{
    public static partial class Utility
    {
        /// <summary>
        /// The number typed in a limit box, read with '.' as the decimal point whatever the
        /// user's locale (Var.provider), as Float2Str writes it: "25.5" gives 25.5f. Blanks
        /// around it are ignored; a box that holds no number gives 0.
        /// </summary>
        public static float Str2Float(string value)
        {
            float result;
            if (value != null &&
                float.TryParse(value.Trim(), NumberStyles.Float, Var.provider, out result))
                return result;
            return 0;
        }
    }
}
