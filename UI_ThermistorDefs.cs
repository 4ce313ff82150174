namespace LANNOTRA
{
    /// <summary>
    /// Type codes of the thermistor inputs, which the range tables of Var do not hold: AIProtocol
    /// treats 60h-6Ch and 70h-77h as temperature ranges (ReadAI's under- and over-range replies,
    /// SetSimpleAI_AlarmLimit's two decimals), the thermistor modules' command lists start every
    /// channel at 60h and keep user-defined curves (values A, B, C) for T70 to T77.
    /// </summary>
    public static class ThermistorRange
    {
        public static readonly byte[] Codes = MakeCodes();

        private static byte[] MakeCodes()
        {
            byte[] codes = new byte[13 + 8];
            for (int i = 0; i < 13; i++)
                codes[i] = (byte)(0x60 + i);
            for (int i = 0; i < 8; i++)
                codes[13 + i] = (byte)(0x70 + i);
            return codes;
        }

        /// <summary>
        /// Names the codes in Var.gsRangeCode, where they are still unnamed, so the channel boxes
        /// show them; their range is a 2's complement count of hundredths of a degree (32767 and
        /// -32768 are ReadAI's over- and under-range), so a Modbus reading scales to two decimals.
        /// </summary>
        public static void Register()
        {
            foreach (byte code in Codes)
            {
                if (Var.gsRangeCode[code] != "Not Used")
                    continue;
                Var.gTypeMin[code] = -327.68f;
                Var.gTypeMax[code] = 327.67f;
                Var.gsRangeCode[code] = (code >= 0x70) ? string.Format("User-defined T{0:X2}", code) : "Thermistor";
            }
        }
    }
}
