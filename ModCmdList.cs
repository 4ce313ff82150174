using System.Collections.Generic;

namespace LANNOTRA
{
    /// <summary>
    /// The Modbus twin of DCONDatabase: titles, RTU requests and sample replies of a module's
    /// commands, index-aligned in modTitleList, rtuCmdList and rtuRecList. Requests are written
    /// for address 01 and set to the module's address at the end, as DCONDatabase does.
    /// </summary>
    public static class ModCmdList
    {
        /// <summary>
        /// The I/O kind of a model: 'A' analog input, 'O' analog output, 'D' digital I/O,
        /// 'C' counter/frequency, or '\0' for an ID no table covers.
        /// </summary>
        public static char Kind(string id)
        {
            if (string.IsNullOrEmpty(id)) return '\0';
            if (id.StartsWith("tAD") || id.StartsWith("tTH") || id == "7H17" || id == "87H17" || id == "XV306" || id == "XV308" || id == "XV310") return 'A';
            if (id.StartsWith("tDA") || id.StartsWith("LC22") || id == "XV303" || id == "XV307") return 'O';
            if (id.StartsWith("tP") || id.StartsWith("tC") || id.StartsWith("tR") || id.StartsWith("LC") || id.StartsWith("SC")) return 'D';
            if (id.StartsWith("DL") || id.StartsWith("CL") || id.StartsWith("iSN") || id.StartsWith("PIR")) return 'A';
            string digits = id.StartsWith("ZT-") ? id.Substring(3) : (id.StartsWith("M") || id.StartsWith("Z") ? id.Substring(1) : id);
            int n = 0;
            while (n < digits.Length && char.IsDigit(digits[n])) n++;
            digits = digits.Substring(0, n);
            if (digits.StartsWith("87") || digits.StartsWith("97")) digits = digits.Substring(1);
            if (digits.Length < 4) return '\0';
            switch (digits.Substring(1, 2))
            {
                case "00":
                case "01":
                case "03": return 'A';
                case "02": return 'O';
                case "04":
                case "05":
                case "06": return 'D';
                case "08": return 'C';
            }
            return '\0';
        }

        public static bool Load7K_RTUList(ref CIO io, bool needNotify)
        {
            return LoadRTUList(ref io, io.module.ID.StartsWith("70") || io.module.ID.StartsWith("GPS"));
        }

        public static bool Load_tM_75_8K_ZT_6K_2K_RTUList(ref CIO io, bool needNotify)
        {
            return LoadRTUList(ref io, true);
        }

        public static bool Load_Sensor_RTUList(ref CIO io, bool needNotify)
        {
            return LoadRTUList(ref io, true);
        }

        private static bool LoadRTUList(ref CIO io, bool inFamily)
        {
            io.hasModCmdList = false;
            io.modTitleList = new List<string>();
            io.rtuCmdList = new List<string>();
            io.rtuRecList = new List<string>();
            char kind = inFamily ? Kind(io.module.ID) : '\0';
            if (kind == '\0') return false;

            Add(io, "GET_MODULE_NAME", "01 46 00", "01 46 00 00 00 00 00");
            Add(io, "GET_MODULE_FIRMWARE", "01 46 07", "01 46 07 00 00 00 00");
            switch (kind)
            {
                case 'A':
                    Add(io, "READ_AI", "01 04 00 00 00 08", "01 04 10" + Zeros(16));
                    break;
                case 'O':
                    Add(io, "READ_AO", "01 03 00 00 00 04", "01 03 08" + Zeros(8));
                    Add(io, "WRITE_CH0_AO", "01 06 00 00 00 00", "01 06 00 00 00 00");
                    break;
                case 'D':
                    Add(io, "READ_DI", "01 02 00 00 00 08", "01 02 01 00");
                    Add(io, "READ_DO", "01 01 00 00 00 08", "01 01 01 00");
                    Add(io, "WRITE_DO", "01 0F 00 00 00 08 01 00", "01 0F 00 00 00 08");
                    Add(io, "WDT_ENABLE", "01 01 01 04 00 01", "01 01 01 00");
                    break;
                case 'C':
                    Add(io, "READ_COUNTER", "01 04 00 00 00 04", "01 04 08" + Zeros(8));
                    break;
            }
            // The data loggers' offsets and alarms, by the names AIProtocol looks up, each at a
            // register (coil) of its own; humidity and temperature at the registers the code names
            // for these models (CL212 1C2h/1C3h, else 1C1h/1C2h), TVOC at 1C7h. A channel's entry is
            // its block's first address (ModbusTool.GetModbusCmd adds the channel): high limits
            // E0h, low E8h, alarm enable coils 140h, alarm mode (latch) coils 150h, as the code
            // falls back to; above 8 channels, where these overlap, low 100h and latch 160h. The
            // DL-102x/103x's alarms on (GetAIAlarmON_HiLo), one coil per channel at the addresses
            // the code falls back to for them: low 2E0h, high 2C0h.
            if (io.module.ID.StartsWith("DL") || io.module.ID.StartsWith("CL"))
            {
                string[] offsets = io.module.ID == "CL212" ? new[] { "SENSOR_CO2_OFFSET", "SENSOR_PM25_OFFSET", "SENSOR_HUMIDITY_OFFSET", "SENSOR_TEMPERATURE_OFFSET" }
                    : new[] { "SENSOR_CO2_OFFSET", "SENSOR_HUMIDITY_OFFSET", "SENSOR_TEMPERATURE_OFFSET", "SENSOR_CO_OFFSET", "SENSOR_PM25_OFFSET", "SENSOR_PM1_OFFSET", "SENSOR_PM10_OFFSET" };
                string[] withOffsets = { "DL102", "DL103", "DL30", "CL201", "CL202", "CL203", "CL21" };
                if (System.Array.Exists(withOffsets, io.module.ID.StartsWith))
                    for (int i = 0; i < offsets.Length; i++)
                        Add(io, offsets[i], string.Format("01 03 01 {0:X2} 00 01", 0xC0 + i), "01 03 02 00 00");
                if (io.module.ID.StartsWith("DL103") || io.module.ID.StartsWith("CL204") || io.module.ID.StartsWith("CL208"))
                    Add(io, "SENSOR_TVOC_OFFSET", "01 03 01 C7 00 01", "01 03 02 00 00");
                if (io.module.ID.StartsWith("DL102") || io.module.ID.StartsWith("DL103"))
                {
                    Add(io, "LOW_ALARM_DO_ON", string.Format("01 01 02 E0 00 {0:X2}", io.module.aiCh), "01 01 03 00 00 00");
                    Add(io, "HIGH_ALARM_DO_ON", string.Format("01 01 02 C0 00 {0:X2}", io.module.aiCh), "01 01 03 00 00 00");
                }
                string low = io.module.aiCh > 8 ? "01 00" : "00 E8", latch = io.module.aiCh > 8 ? "01 60" : "01 50";
                for (int ch = 0; ch < io.module.aiCh; ch++)
                {
                    Add(io, Var.CHStr(ch) + "HIGH_ALARM_LIMIT", "01 03 00 E0 00 01", "01 03 02 00 00");
                    Add(io, Var.CHStr(ch) + "LOW_ALARM_LIMIT", "01 03 " + low + " 00 01", "01 03 02 00 00");
                    Add(io, Var.CHStr(ch) + "AI_ALARM_ENABLE_STATUS", "01 01 01 40 00 01", "01 01 01 00");
                    Add(io, Var.CHStr(ch) + "ENABLE_AI_ALARM", "01 01 01 40 00 01", "01 01 01 00");
                    Add(io, Var.CHStr(ch) + "ALARM_MODE", "01 01 01 40 00 01", "01 01 01 00");
                    Add(io, Var.CHStr(ch) + "AI_ALARM_MODE", "01 01 " + latch + " 00 01", "01 01 01 00");
                }
            }
            // The 87026P's high and low alarm of each input, by the names AIProtocol looks up (without
            // them Set enables fixed coil 105h and the read-back shows Disable): enable coils 140h
            // (low 148h), latch coils 150h (158h), limits E0h (E8h), output-channel registers 140h
            // (148h), where the code falls back to; reads and disables name the block's first
            // address (GetModbusCmd adds the channel), the sets the channel's own.
            // Its alarms on (GetAIAlarmON_HiLo), one coil per input as @AARAO gives them, where the
            // code falls back to for it: low 120h, high 130h.
            if (io.module.ID == "87026P")
            {
                Add(io, "LOW_ALARM_DO_ON", string.Format("01 01 01 20 00 {0:X2}", io.module.aiCh), "01 01 01 00");
                Add(io, "HIGH_ALARM_DO_ON", string.Format("01 01 01 30 00 {0:X2}", io.module.aiCh), "01 01 01 00");
            }
            if (io.module.ID == "87026P")
                for (int ch = 0; ch < io.module.aiCh; ch++)
                    for (int b = 0; b <= 8; b += 8)
                    {
                        string c = Var.CHStr(ch), hl = Var.HiLoStr[b == 0 ? 1 : 0];
                        Add(io, c + hl + "ALARM_ENABLE_STATUS", string.Format("01 01 01 {0:X2} 00 01", 0x40 + b), "01 01 01 00");
                        Add(io, c + hl + "ALARM_MODE", string.Format("01 01 01 {0:X2} 00 01", 0x50 + b), "01 01 01 00");
                        Add(io, c + hl + "ALARM_LIMIT", string.Format("01 03 00 {0:X2} 00 01", 0xE0 + b), "01 03 02 00 00");
                        Add(io, c + hl + "ALARM_DOCH", string.Format("01 03 01 {0:X2} 00 01", 0x40 + b), "01 03 02 00 00");
                        Add(io, c + hl + "DISABLE_AI_ALARM", string.Format("01 05 01 {0:X2} 00 00", 0x40 + b), "01 05 01 00 00 00");
                        Add(io, c + "ENABLE_MULTI_AI_" + hl + "ALARM", string.Format("01 05 01 {0:X2} FF 00", 0x40 + b + ch), "01 05 01 00 FF 00");
                        Add(io, c + "MULTI_AI_" + hl + "ALARM_MODE", string.Format("01 05 01 {0:X2} 00 00", 0x50 + b + ch), "01 05 01 00 00 00");
                        Add(io, c + "MULTI_AI_" + hl + "ALARM_LIMIT", string.Format("01 06 00 {0:X2} 00 00", 0xE0 + b + ch), "01 06 00 00 00 00");
                        Add(io, c + "MULTI_AI_" + hl + "ALARM_DOCH", string.Format("01 06 01 {0:X2} 00 00", 0x40 + b + ch), "01 06 01 00 00 00");
                    }
            // The LC101/LC102 lighting controllers' DI counters, by the name ReadDICnt and
            // ClearDICnt look up (without it every channel reads holding register 60h and clears
            // coil 109h): counter n in input register 200h + n, cleared by coil 200h + n, the coil
            // the code names for these controllers (GetModbusCmd adds the channel).
            if (io.module.ID.StartsWith("LC101") || io.module.ID.StartsWith("LC102"))
                for (int ch = 0; ch < io.module.diCh; ch++)
                    Add(io, Var.CHStr(ch) + "DI_COUNTER", "01 04 02 00 00 01", "01 04 02 00 00");
            // The smart controllers' temperature alarm, by the names Get_/Set_SC_... look up
            // (without them all three read holding register 0 and are never written): the high
            // limit at E1h, where the code writes it, the range and the relay protect time beside it.
            if (io.module.ID == "LC104" || io.module.ID == "SC4104" || io.module.ID == "SC6104")
            {
                Add(io, "SC_TEMPERATURE_HIGH_ALARM_LIMIT", "01 03 00 E1 00 01", "01 03 02 00 00");
                Add(io, "SC_TEMPERATURE_ALARM_RANGE", "01 03 00 E2 00 01", "01 03 02 00 00");
                Add(io, "SC_RELAY_PROTECT_TIME", "01 03 00 E3 00 01", "01 03 02 00 00");
            }
            // The motion sensors' light level threshold, by the name Get/SetPIR_Luminance look up
            // (without it it shares 1F1h, where the code puts the sensitivity): 1F2h, beside it.
            if (io.module.ID.StartsWith("PIR"))
                Add(io, "PIR_LUMINANCE", "01 03 01 F2 00 01", "01 03 02 00 00");
            string aa = io.netAddress.ToString("X2");
            for (int i = 0; i < io.rtuCmdList.Count; i++)
            {
                io.rtuCmdList[i] = aa + io.rtuCmdList[i].Substring(2);
                io.rtuRecList[i] = aa + io.rtuRecList[i].Substring(2);
            }
            io.hasModCmdList = true;
            return true;
        }

        private static void Add(CIO io, string title, string cmd, string rec)
        {
            io.modTitleList.Add(title);
            io.rtuCmdList.Add(cmd);
            io.rtuRecList.Add(rec);
        }

        private static string Zeros(int count)
        {
            return new System.Text.StringBuilder().Insert(0, " 00", count).ToString();
        }
    }
}
