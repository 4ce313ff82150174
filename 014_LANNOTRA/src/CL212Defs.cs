using System;
using System.Globalization;

namespace LANNOTRA
{
    /// <summary>
    /// Names the CL-212 window (frmCL212) uses that no other part holds.
    /// </summary>
    public static partial class Utility
    {
        /// <summary>
        /// The number typed in a text box, as the alarm-limit boxes of the window hold it:
        /// "25.5" gives 25.5, read with Var.provider so the decimal point does not depend on the
        /// machine's culture; surrounding blanks are ignored. Empty or non-numeric text gives 0,
        /// so a limit box left blank is sent (and shown back) as 0 instead of stopping the write.
        /// </summary>
        public static float Str2Float(string text)
        {
            float value;
            if (text != null && float.TryParse(text.Trim(), NumberStyles.Float, Var.provider, out value))
                return value;
            return 0;
        }
    }
}
