using System;
using System.Globalization;

namespace LANNOTRA
{
    /// <summary>
    /// Names the DL-302 window (frmDL302) uses that no other part holds.
    /// </summary>
    public static partial class Utility
    {
        /// <summary>
        /// The number typed in a text box, as the alarm limits are entered: "12.5" gives 12.5.
        /// The invariant form (point as decimal sign) is tried first, then the user's culture;
        /// empty or unreadable text gives 0, so a bad entry never throws.
        /// </summary>
        public static float Str2Float(string text)
        {
            float value;
            if (text == null)
                return 0;
            text = text.Trim();
            if (float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out value))
                return value;
            if (float.TryParse(text, NumberStyles.Float, CultureInfo.CurrentCulture, out value))
                return value;
            return 0;
        }
    }
}
