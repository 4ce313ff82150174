/*
 * Builds a module's DCON command table from its I/O kind. Both public loaders go through
 * LoadKindDCONCmd. It resets the module's command, title and reply lists, then adds the commands
 * shared by every kind, the commands of the module's kind and the watchdog commands. Last, it
 * writes the module's address into each command. AddDCON adds titles and commands in pairs, so a
 * title and its command always share an index.
 */
using System.Collections.Generic;

namespace LANNOTRA
{
    public static partial class DCONDatabase
    {
        /// <summary>
        /// Loads the DCON command set of a 7K (or GPS) module, by its I/O kind.
        /// </summary>
        public static bool Load_7K_DCONCmd(ref CIO io, bool needNotify)
        {
            // Only IDs starting with "70" or "GPS" reach the kind lookup; any other module ends
            // with empty lists and a false result.
            return LoadKindDCONCmd(ref io, io.module.ID.StartsWith("70") || io.module.ID.StartsWith("GPS"));
        }

        /// <summary>
        /// Loads the DCON command set of a sensor or controller module, by its I/O kind.
        /// </summary>
        public static bool LoadSensorDCONCmd(ref CIO io, bool needNotify)
        {
            // Sensor and controller modules always go to the kind lookup.
            return LoadKindDCONCmd(ref io, true);
        }

        private static bool LoadKindDCONCmd(ref CIO io, bool inFamily)
        {
            // The lists are emptied before the kind check, so a module with no known kind keeps
            // empty lists and hasDCONCmdList false.
            io.hasDCONCmdList = false;
            io.dconCmdList = new List<string>();
            io.dconTitleList = new List<string>();
            io.dconRecList = new List<string>();
            char kind = inFamily ? ModCmdList.Kind(io.module.ID) : '\0';
            if (kind == '\0') return false;

            // Written for address 00 like the other tables; the address is set below.
            AddDCON(io, "GET_MODULE_NAME", "$00M");
            AddDCON(io, "GET_MODULE_FIRMWARE", "$00F");
            AddDCON(io, "GET_MODULE_CONFIG", "$002");
            AddDCON(io, "SET_MODULE_CONFIG", "%0000000600");
            switch (kind)
            {
                case 'A':
                    AddDCON(io, "READ_ALL_AI", "#00");
                    AddDCON(io, "READ_CH0_AI", "#000");
                    AddDCON(io, "GET_CH0_INPUT_RANGE", "$008C0");
                    AddDCON(io, "SET_CH0_INPUT_RANGE", "$007C0R08");
                    break;
                case 'O':
                    AddDCON(io, "OUTPUT_CH0_AO", "#000+05.000");
                    AddDCON(io, "GET_CH0_AO", "$0080");
                    break;
                case 'D':
                    AddDCON(io, "READ_DIO", "@00");
                    AddDCON(io, "WRITE_DO", "@0000");
                    AddDCON(io, "READ_DI_LATCH", "$00L0");
                    AddDCON(io, "CLEAR_DI_LATCH", "$00C");
                    AddDCON(io, "READ_CH0_DI_COUNTER", "#000");
                    AddDCON(io, "CLEAR_CH0_DI_COUNTER", "$00C0");
                    break;
                case 'C':
                    AddDCON(io, "READ_CH0_COUNTER", "#000");
                    AddDCON(io, "READ_CH1_COUNTER", "#001");
                    AddDCON(io, "CLEAR_CH0_COUNTER", "$0060");
                    AddDCON(io, "CLEAR_CH1_COUNTER", "$0061");
                    break;
            }
            AddDCON(io, "GET_WDT_TIMER_ENABLE", "~002");
            AddDCON(io, "SET_WDT_TIMER_ENABLE", "~0030FA");
            AddDCON(io, "READ_WDT_STATUS", "~000");
            AddDCON(io, "CLEAR_WDT_ALARM", "~001");
            AddDCON(io, "HOST_OK", "~**");
            for (int i = 0; i < io.dconCmdList.Count; i++)
            {
                string dCmd = io.dconCmdList[i];
                // Characters 1 and 2 of each command hold address 00 and are replaced by the
                // address in two hex digits: at address 10, "$00M" becomes "$0AM" and
                // "%0000000600" becomes "%0A00000600". "~**" carries no address and is left as it
                // is.
                if (dCmd != "~**")
                    io.dconCmdList[i] = dCmd.Substring(0, 1) + io.netAddress.ToString("X2") + dCmd.Substring(3);
            }
            // Set only once every command carries the module's address.
            io.hasDCONCmdList = true;
            return true;
        }

        private static void AddDCON(CIO io, string title, string cmd)
        {
            io.dconTitleList.Add(title);
            io.dconCmdList.Add(cmd);
        }
    }
}
