/*
 * Converts a firmware version string of hex digits to one integer, either parsed whole or as two
 * parts where the first is shifted left eight bits and the second added.
 */
using System;

namespace LANNOTRA
{
    public static partial class OfflineCmdList
    {
        public static int ToFirmware(string firm)
        {
            try
            {
                // With no separator the whole string is read as hex, so "1A" gives 26.
                if (firm.IndexOf(".") < 0 && firm.IndexOf(",") < 0)
                {
                    return Convert.ToInt32(firm, 16);
                }
                else
                {
                    string[] mytemp;
                    if (firm.IndexOf(".") > 0)
                    {
                        mytemp = firm.Split('.');
                        // "1.0A" gives (1 << 8) + 10 = 266, and any parts after the second are
                        // ignored.
                        return (Convert.ToInt32(mytemp[0], 16) << 8) + Convert.ToInt32(mytemp[1], 16);
                    }
                    else
                    {
                        mytemp = firm.Split(',');
                        return (Convert.ToInt32(mytemp[0], 16) << 8) + Convert.ToInt32(mytemp[1], 16);
                    }
                }
            }
            catch(Exception ex)
            {
                // Null input, a non-hex part or a missing second part all end here as 0.
                return 0;
            }
        }
    }
};
