/*
 * Reads and writes settings of analog-input modules over either the ASCII command protocol or
 * Modbus: the TVOC offset, the leakage index, the beeper time, per-channel high and low alarm
 * limits, the sensor count on a port, and a sensor rescan. The methods share one shape: record the
 * command type (and usually its name) in the CmdDebug, build an ASCII command from the module's
 * hex address or choose a register, send it, and return a status code, with any value read passed
 * back through a ref parameter. In ASCII mode a connection that keeps an offline command list lets
 * most reads rebuild a reply from the stored entry and most writes store the new command. This
 * means the same reply check runs whether or not the module is reachable. Online, the module's own
 * reply and error code replace the offline ones. An ASCII reply is accepted only when it is
 * non-empty and starts with '!'.
 */
using System;

using LANNOTRA;

namespace LANNOTRA
{
    /// <summary>
    /// DCON Protocol define
    /// </summary>
    public static partial class AIProtocol
    {
        /// <summary>
        /// Values stored in CmdDebug.cmdType: READ for reads, WRITE for writes. UNDEFINED is used
        /// only by GetLeakIndex when soft configuration is off.
        /// </summary>
        private const int CMD_TYPE_READ = 10;
        private const int CMD_TYPE_WRITE = 11;
        private const int CMD_TYPE_UNDEFINED = -1;

        #region TVOC Offset Set or Get

        public static short Get_TVOC_Offset(CIO io, ref CmdDebug p, ref Double offset)
        {
            short Err = Var.LANNOTRA_SUCCESS;
            short retryTimes = 0;
            short responseTime = 0;

            int idx = -1;
            string offset_str = string.Empty;
            string cmdName = string.Empty;
            string cmd = string.Empty;

            // The type and name are recorded before the protocol switch, so CmdDebug carries them
            // even when the protocol is refused.
            p.cmdType = CMD_TYPE_READ;
            p.cmdName = "SENSOR_TVOC_OFFSET";

            switch (io.useProtocol)
            {
                case (short)ProtocolID.DCON:
                case (short)PubConst.eProtocolType.NORMAL_ASCII:
                    // A module that is not an AI module skips the whole branch, so Err stays at
                    // success and offset is not touched.
                    if (io.module.moduleType == PubConst.MODULE_TYPE_AI)
                    {
                        string cmdTVOC_OFF = string.Empty;
                        string recTVOC_OFF = string.Empty;

                        if (io.module.moduleType == PubConst.MODULE_TYPE_AI)
                        {
                            // "@" followed by the address as two uppercase hex digits; for
                            // example, address 1 gives "@01VO" and address 26 gives "@1AVO".
                            cmdTVOC_OFF = String.Format("@{0:X2}VO", io.netAddress);
                        }
                        p.cmd = cmdTVOC_OFF;

                        idx = -1;
                        // With an offline command list, the stored entry is turned into a reply of
                        // the same shape the module sends. This lets the check below work while
                        // the module is offline.
                        if (io.hasOfflineCmdList && !io.module.remote8K)
                        {
                            // get offline command list if exist
                            cmdName = "SENSOR_TVOC_OFFSET";
                            cmd = io.GetCmd(cmdName, ref idx);
                            // If the module is online, the doDCONCmd call below overwrites this
                            // not-found code, so the missing entry only matters offline.
                            if (cmd == string.Empty || idx < 0)
                                Err = PubConst.RET_PROTOCOL_1_OFFINE_CMD_LIST_ITEM_NO_FOUND;
                            else
                            {
                                // The two characters just before the entry's last character are
                                // read as a hex byte and turned into one character. The entry
                                // needs at least seven characters for both Substring calls here to
                                // succeed.
                                string delayTimes = System.Convert.ToChar(System.Convert.ToByte(cmd.Substring(cmd.Length - 3, 2), 16)).ToString();
                                // The characters between "40VO" and the three-character tail
                                // are the value text; the rebuilt reply is the byte's character,
                                // the two-digit hex address, then that text, the same shape the
                                // module's own reply has.
                                string chainStr = cmd.Substring(4, cmd.Length - 7);
                                recTVOC_OFF = String.Format("{0}{1:X2}{2}", delayTimes, io.netAddress, chainStr); // !被設定成@ for Compare easy!
                                Err = Var.LANNOTRA_SUCCESS;
                            }
                        }
                        // When the module is reachable, its real reply replaces any rebuilt one,
                        // and its status replaces any offline-list status. When it is offline, the
                        // rebuilt reply, or an empty one, is what gets checked.
                        if (!io.isOffline)
                        {
                            Err = IOAPI.doDCONCmd(io, p, ref retryTimes, p.cmd, ref recTVOC_OFF, ref responseTime);
                        }
                       
                        // The response time and the raw reply are copied into CmdDebug only on
                        // success, so a failed exchange leaves the earlier values there.
                        if (Err == Var.LANNOTRA_SUCCESS)
                        {
                            p.responseTime = responseTime;
                            p.rec = recTVOC_OFF;
                            // An empty reply (offline, with no offline command list to answer from)
                            // is refused.
                            if (recTVOC_OFF.Length == 0 || recTVOC_OFF[0] != '!')
                            {
                                Err = PubConst.RET_PROTOCOL_1_RESPONSE_DATA_IS_NOT_CORRECT;
                            }
                            else
                            {
                                offset = System.Convert.ToDouble(recTVOC_OFF.Substring(3));
                                // After a good reply the offline entry is rewritten from it, so
                                // the next offline read rebuilds this same reply. The description
                                // is also set to the parsed value.
                                if (io.hasOfflineCmdList && !io.module.remote8K)
                                {
                                    idx = -1;
                                    cmdName = "SENSOR_TVOC_OFFSET";
                                    // GetCmd is called here only to find idx for UpdateCmd; the
                                    // text it returns is replaced on the next line.
                                    cmd = io.GetCmd(cmdName, ref idx);
                                    string offlineCMD1 = recTVOC_OFF.Substring(3);
                                    // The stored entry is "40VO", the value text, and the same
                                    // three-character tail the rebuild above reads its leading
                                    // character from.
                                    cmd = "40VO" + offlineCMD1 + "21F";
                                    string retStr = io.UpdateCmd(ref idx, cmdName, cmd);
                                    offset_str = offset.ToString();
                                    io.UpdateDescr(ref io, cmdName, offset_str);
                                }
                            }
                        }
                    }
                    break;

                case (short)ProtocolID.Modbus_RTU:
                case (short)ProtocolID.Modbus_ASCII:
                case (short)ProtocolID.Modbus_TCP:
                    ushort RegAddr = 0;
                    // RegType and RegAddr are defaults that GetModbusCmd may replace before the
                    // read.
                    ushort RegType = 3; // 30xxx
                    string idStr = string.Empty;

                    RegAddr = 449;
                    // A register of its own that the module's Modbus table gives the TVOC offset
                    // takes the place of 449, the humidity offset's on most models.
                    ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref RegType, ref RegAddr);
                    ushort dataMB = 0;
                    // modReadInt fills dataMB only when it succeeds; otherwise offset and the
                    // description stay as they were.
                    Err = ModFun.modReadInt(io, ref p, RegType, RegAddr, ref dataMB);
                    if (Err == Var.LANNOTRA_SUCCESS)
                    {
                        // The register is taken as a signed 16-bit value and divided by 100. For
                        // example, 0x007D gives 1.25 and 0xFF83 (−125) gives −1.25.
                        offset = ((short)dataMB) / 100.0;
                        offset_str = offset.ToString();
                        io.UpdateDescr(ref io, p.cmdName, offset_str);
                    }
                    break;

                // An unsupported protocol returns RET_INVALID_PROTOCOL with offset unchanged.
                default:
                    Err = PubConst.RET_INVALID_PROTOCOL;
                    break;
            }
            return Err;
        }

        public static short Set_TVOC_Offset(CIO io, ref CmdDebug p, Double offset)
        {
            short Err = Var.LANNOTRA_SUCCESS;
            short retryTimes = 0;
            short responseTime = 0;

            p.cmdType = CMD_TYPE_WRITE;
            p.cmdName = "SENSOR_TVOC_OFFSET";

            switch (io.useProtocol)
            {
                case (short)ProtocolID.DCON:
                case (short)PubConst.eProtocolType.NORMAL_ASCII:
                    if (io.module.moduleType == PubConst.MODULE_TYPE_AI)
                    {
                        string cmd = string.Empty;
                        string rec = string.Empty;

                        if (io.module.moduleType == PubConst.MODULE_TYPE_AI)
                        {
                            // A non-negative offset gets an explicit "+" in front of the
                            // Double2Str text; a negative one gets no added sign.
                            if (offset >= 0)
                                cmd = String.Format("@{0:X2}VO+{1}", io.netAddress, Utility.Double2Str(offset, 5, 0));
                            else
                                cmd = String.Format("@{0:X2}VO{1}", io.netAddress, Utility.Double2Str(offset, 5, 0));
                        }
                        p.cmd = cmd;
                        // With an offline command list, the new command is stored in the list. rec
                        // is passed by reference and is the reply checked below when the module is
                        // offline.
                        if (io.hasOfflineCmdList && !io.module.remote8K)
                        {
                            // after get module all configs, need to set all initial cmd list.
                            int idx1 = -1;
                            string cmdStr1 = string.Empty;
                            // Drops "@" and the two address digits; for example, "@01VO+00012"
                            // leaves "VO+00012".
                            cmdStr1 = cmd.Substring(3);
                            string cmdName = "SENSOR_TVOC_OFFSET";
                            // The first argument is the command's first character written as two
                            // hex digits.
                            io.SetCmd(ref idx1, String.Format("{0:X2}", System.Convert.ToByte(cmd[0])), cmdName, cmdStr1, ref rec);
                            if (idx1 < 0)
                                Err = PubConst.RET_PROTOCOL_1_OFFINE_CMD_LIST_ITEM_NO_FOUND;
                            else
                                Err = Var.LANNOTRA_SUCCESS;
                        }
                        // Online, the module's reply and status replace whatever the offline list
                        // produced.
                        if (!io.isOffline)
                        {
                            Err = IOAPI.doDCONCmd(io, p, ref retryTimes, p.cmd, ref rec, ref responseTime);
                        }

                        // A write carries no value back; the only check is that the reply starts
                        // with '!'.
                        if (Err == Var.LANNOTRA_SUCCESS)
                        {
                            p.responseTime = responseTime;
                            p.rec = rec;
                            // An empty reply (offline, with no offline command list to answer from)
                            // is refused.
                            if (rec.Length == 0 || rec[0] != '!')
                            {
                                Err = PubConst.RET_PROTOCOL_1_RESPONSE_DATA_IS_NOT_CORRECT;
                            }
                            else
                            {
                                Err = Var.LANNOTRA_SUCCESS;
                            }
                        }
                    }
                    break;

                case (short)ProtocolID.Modbus_RTU:
                case (short)ProtocolID.Modbus_ASCII:
                case (short)ProtocolID.Modbus_TCP:
                    ushort RegAddr = 0;
                    // RegType is passed only to GetModbusCmd here; modWriteInt takes just the
                    // address.
                    ushort RegType = 6; // 40xxx
                    string idStr = string.Empty;

                    RegAddr = 449;
                    // A register of its own that the module's Modbus table gives the TVOC offset
                    // takes the place of 449, the humidity offset's on most models.
                    ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref RegType, ref RegAddr);
                    // The offset is scaled by 100 and rounded to the nearest whole number before
                    // the cast; for example -1.257 is sent as -126. Values outside about ±327.67 do
                    // not fit in a short.
                    Err = ModFun.modWriteInt(io, ref p, RegAddr, (short)Math.Round(offset * 100, MidpointRounding.AwayFromZero));
                    if (Err == Var.LANNOTRA_SUCCESS)
                    {
                        Err = Var.LANNOTRA_SUCCESS;
                    }

                    break;

                // An unsupported protocol returns RET_INVALID_PROTOCOL and sends nothing.
                default:
                    Err = PubConst.RET_INVALID_PROTOCOL;
                    break;
            }
            return Err;
        }

        #endregion TVOC Offset Set or Get

        #region LeakageIndex Get or Set

        public static short GetLeakIndex(CIO io, ref CmdDebug p, short enSoftConfig, ref short lIndex)
        {
            short Err = Var.LANNOTRA_SUCCESS;
            short retryTimes = 0;
            short responseTime = 0;

            int idx = -1;
            string rStr = string.Empty;
            string cmdName = string.Empty;
            string cmd = string.Empty;

            p.cmdName = "LEAKAGE_INDEX";

            switch (io.useProtocol)
            {
                case (short)ProtocolID.DCON:
                case (short)PubConst.eProtocolType.NORMAL_ASCII:
                    if (io.module.moduleType == PubConst.MODULE_TYPE_AI)
                    {
                        string cmdLST1 = string.Empty;
                        string recLST1 = string.Empty;

                        if (io.module.moduleType == PubConst.MODULE_TYPE_AI)
                        {
                            // Only the value 1 selects soft configuration; 0, 2 or any other value
                            // takes the "LTV" form.
                            if (enSoftConfig == 1)
                            {
                                p.cmdType = CMD_TYPE_READ;
                                cmdLST1 = String.Format("@{0:X2}LT", io.netAddress);
                            }
                            else
                            {
                                p.cmdType = CMD_TYPE_UNDEFINED;
                                cmdLST1 = String.Format("@{0:X2}LTV", io.netAddress);
                            }
                        }
                        p.cmd = cmdLST1;

                        // The offline list is consulted only in soft-configuration mode.
                        // Otherwise, with the module offline, recLST1 stays empty and the reply
                        // check refuses it.
                        if (enSoftConfig == 1)
                        {
                            idx = -1;
                            if (io.hasOfflineCmdList && !io.module.remote8K)
                            {
                                // get offline command list if exist
                                cmdName = "LEAKAGE_INDEX";
                                cmd = io.GetCmd(cmdName, ref idx);
                                if (cmd == string.Empty || idx < 0)
                                    Err = PubConst.RET_PROTOCOL_1_OFFINE_CMD_LIST_ITEM_NO_FOUND;
                                else
                                {
                                    string delayTimes = System.Convert.ToChar(System.Convert.ToByte(cmd.Substring(cmd.Length - 3, 2), 16)).ToString();
                                    // Only two characters after the four-character head are taken,
                                    // because the stored entry holds just the two hex digits of
                                    // the index before its tail.
                                    string chainStr = cmd.Substring(4, 2);
                                    recLST1 = String.Format("{0}{1:X2}{2}", delayTimes, io.netAddress, chainStr); // !被設定成@ for Compare easy!
                                    Err = Var.LANNOTRA_SUCCESS;
                                }
                            }
                        }
                        // Online, the module's reply and status replace the rebuilt reply and any
                        // not-found code.
                        if (!io.isOffline)
                        {
                            Err = IOAPI.doDCONCmd(io, p, ref retryTimes, p.cmd, ref recLST1, ref responseTime);
                        }

                        if (Err == Var.LANNOTRA_SUCCESS)
                        {
                            p.responseTime = responseTime;
                            p.rec = recLST1;
                            if (recLST1.Length == 0 || recLST1[0] != '!')
                            {
                                Err = PubConst.RET_PROTOCOL_1_RESPONSE_DATA_IS_NOT_CORRECT;
                            }
                            else
                            {
                                // The index is the two hex digits after '!' and the address; for
                                // example, "!011A" gives 26. A reply shorter than five characters
                                // makes Substring throw.
                                lIndex = System.Convert.ToInt16(recLST1.Substring(3, 2), 16);
                                if (enSoftConfig == 1)
                                {
                                    if (io.hasOfflineCmdList && !io.module.remote8K)
                                    {
                                        idx = -1;
                                        cmdName = "LEAKAGE_INDEX";
                                        cmd = io.GetCmd(cmdName, ref idx);
                                        // The whole reply text after the head is stored back, so
                                        // the next offline read rebuilds the same two digits.
                                        string offlineCMD1 = recLST1.Substring(3);
                                        cmd = "40LT" + offlineCMD1 + "21F";
                                        string retStr = io.UpdateCmd(ref idx, cmdName, cmd);
                                        rStr = lIndex.ToString();
                                        io.UpdateDescr(ref io, cmdName, rStr);
                                    }
                                }
                                Err = Var.LANNOTRA_SUCCESS;
                            }
                        }
                    }
                    break;

                case (short)ProtocolID.Modbus_RTU:
                case (short)ProtocolID.Modbus_ASCII:
                case (short)ProtocolID.Modbus_TCP:
                    // The initial address is replaced in both branches below; only 495 or 1 is
                    // ever read.
                    ushort RegAddr = 0x1F0; //496
                    ushort RegType = 3; // 30xxx
                    ushort[] data = new ushort[6];
                    string idStr = string.Empty;

                    if (enSoftConfig == 1)
                    {
                        p.cmdType = CMD_TYPE_READ;
                        RegAddr = 495; // Read a set of IR registers.
                    }
                    else
                    {
                        p.cmdType = CMD_TYPE_UNDEFINED;
                        RegAddr = 1; // Read a set of IR registers.
                    }
                    // A single register is read into data[0]; the other five elements are not
                    // used.
                    Err = ModFun.modReadRegisters(io, ref p, RegType, RegAddr, 1, data);
                    if (Err == Var.LANNOTRA_SUCCESS)
                    {
                        // The raw register is cast to short, so a value above 32767 comes back
                        // negative; for example, 65535 gives −1.
                        lIndex = (short)(data[0]);
                        rStr = lIndex.ToString();
                        io.UpdateDescr(ref io, p.cmdName, rStr);
                        Err = Var.LANNOTRA_SUCCESS;
                    }
                    break;

                default:
                    Err = PubConst.RET_INVALID_PROTOCOL;
                    break;
            }
            return Err;
        }

        public static short SetLeakIndex(CIO io, ref CmdDebug p, short lIndex)
        {
            short Err = Var.LANNOTRA_SUCCESS;
            short retryTimes = 0;
            short responseTime = 0;

            p.cmdType = CMD_TYPE_WRITE;
            p.cmdName = "LEAKAGE_INDEX";
            switch (io.useProtocol)
            {
                case (short)ProtocolID.DCON:
                case (short)PubConst.eProtocolType.NORMAL_ASCII:
                    if (io.module.moduleType == PubConst.MODULE_TYPE_AI)
                    {
                        string cmdLST1 = string.Empty;
                        string recLST1 = string.Empty;

                        // xx是Leakage Index.
                        if (io.module.moduleType == PubConst.MODULE_TYPE_AI)
                        {
                            // The index becomes at least two uppercase hex digits; for example, 26
                            // gives "@01LT1A". A negative short is formatted as its 16-bit
                            // pattern, so −1 gives "FFFF" and the command grows by two characters.
                            cmdLST1 = String.Format("@{0:X2}LT{1:X2}", io.netAddress, lIndex);
                        }
                        p.cmd = cmdLST1;

                        // With an offline command list, "LT" and the digits are stored, and
                        // recLST1 receives the reply that is checked below when the module is
                        // offline.
                        if (io.hasOfflineCmdList && !io.module.remote8K)
                        {
                            // after get module all configs, need to set all initial cmd list.
                            int idx1 = -1;
                            string cmdStr1 = string.Empty;
                            cmdStr1 = cmdLST1.Substring(3);
                            string cmdName = "LEAKAGE_INDEX";
                            io.SetCmd(ref idx1, String.Format("{0:X2}", System.Convert.ToByte(cmdLST1[0])), cmdName, cmdStr1, ref recLST1);
                            if (idx1 < 0)
                                Err = PubConst.RET_PROTOCOL_1_OFFINE_CMD_LIST_ITEM_NO_FOUND;
                            else
                                Err = Var.LANNOTRA_SUCCESS;
                        }
                        // Online, the module's reply and status replace the offline ones.
                        if (!io.isOffline)
                        {
                            Err = IOAPI.doDCONCmd(io, p, ref retryTimes, p.cmd, ref recLST1, ref responseTime);
                        }

                        if (Err == Var.LANNOTRA_SUCCESS)
                        {
                            p.responseTime = responseTime;
                            p.rec = recLST1;
                            // Only the leading '!' is checked; the reply's remaining text is not
                            // compared with the index sent.
                            if (recLST1.Length == 0 || recLST1[0] != '!')
                            {
                                Err = PubConst.RET_PROTOCOL_1_RESPONSE_DATA_IS_NOT_CORRECT;
                            }
                            else
                            {
                                Err = Var.LANNOTRA_SUCCESS;
                            }
                        }
                    }
                    break;

                case (short)ProtocolID.Modbus_RTU:
                case (short)ProtocolID.Modbus_ASCII:
                case (short)ProtocolID.Modbus_TCP:
                    // The starting address 0x1EF is 495, the same value set again below.
                    ushort RegAddr = 0x1EF;
                    ushort RegType = 16;
                    ushort[] data = new ushort[6];
                    string idStr = string.Empty;

                    RegAddr = 495;
                    // The short is reinterpreted as unsigned, so −1 is written as 65535 and
                    // GetLeakIndex reads it back as −1.
                    data[0] = (ushort)lIndex;
                    Err = ModFun.modWriteRegisters(io, ref p, RegAddr, 1, data);
                    if (Err == Var.LANNOTRA_SUCCESS)
                    {
                        Err = Var.LANNOTRA_SUCCESS;
                    }
                    break;

                // An unsupported protocol returns RET_INVALID_PROTOCOL and sends nothing.
                default:
                    Err = PubConst.RET_INVALID_PROTOCOL;
                    break;
            }
            return Err;
        }

        #endregion LeakageIndex Get or Set

        #region Beeper Get or Set

        public static short GetBeeperConfig(CIO io, ref CmdDebug p, ref ushort time)
        {
            short Err = Var.LANNOTRA_SUCCESS;
            short retryTimes = 0;
            short responseTime = 0;

            int idx = -1;
            string rStr = string.Empty;
            string cmdName = string.Empty;
            p.cmdType = CMD_TYPE_READ;
            string cmd = string.Empty;

            p.cmdName = "BEEP_CONFIG";

            switch (io.useProtocol)
            {
                case (short)ProtocolID.DCON:
                case (short)PubConst.eProtocolType.NORMAL_ASCII:
                    if (io.module.moduleType == PubConst.MODULE_TYPE_AI)
                    {
                        string cmdLST1 = string.Empty;
                        string recLST1 = string.Empty;

                        if (io.module.moduleType == PubConst.MODULE_TYPE_AI)
                        {
                            cmdLST1 = String.Format("@{0:X2}BA", io.netAddress);
                        }
                        p.cmd = cmdLST1;

                        // idx is still −1 from its declaration, so GetCmd starts from the same
                        // state as in the other getters.
                        if (io.hasOfflineCmdList && !io.module.remote8K)
                        {
                            // get offline command list if exist
                            cmdName = "BEEP_CONFIG";
                            cmd = io.GetCmd(cmdName, ref idx);
                            if (cmd == string.Empty || idx < 0)
                                Err = PubConst.RET_PROTOCOL_1_OFFINE_CMD_LIST_ITEM_NO_FOUND;
                            else
                            {
                                string delayTimes = System.Convert.ToChar(System.Convert.ToByte(cmd.Substring(cmd.Length - 3, 2), 16)).ToString();
                                // As with the leakage index, the stored entry holds two hex digits
                                // after its four-character head, and only those are taken.
                                string chainStr = cmd.Substring(4, 2);
                                recLST1 = String.Format("{0}{1:X2}{2}", delayTimes, io.netAddress, chainStr); // !被設定成@ for Compare easy!
                                Err = Var.LANNOTRA_SUCCESS;
                            }
                        }
                        // Online, the module's reply and status replace any rebuilt reply and any
                        // not-found code.
                        if (!io.isOffline)
                        {
                            Err = IOAPI.doDCONCmd(io, p, ref retryTimes, p.cmd, ref recLST1, ref responseTime);
                        }

                        if (Err == Var.LANNOTRA_SUCCESS)
                        {
                            p.responseTime = responseTime;
                            p.rec = recLST1;
                            if (recLST1.Length == 0 || recLST1[0] != '!')
                            {
                                Err = PubConst.RET_PROTOCOL_1_RESPONSE_DATA_IS_NOT_CORRECT;
                            }
                            else
                            {
                                // The two hex digits after '!' and the address give the time; for
                                // example, "!0132" gives 50, shown as "50ms".
                                time = System.Convert.ToUInt16(recLST1.Substring(3, 2), 16);
                                if (io.hasOfflineCmdList && !io.module.remote8K)
                                {
                                    idx = -1;
                                    cmdName = "BEEP_CONFIG";
                                    cmd = io.GetCmd(cmdName, ref idx);
                                    string offlineCMD1 = recLST1.Substring(3);
                                    // The stored entry is refreshed from the reply, so an offline
                                    // read returns this same time.
                                    cmd = "40BA" + offlineCMD1 + "21F";
                                    string retStr = io.UpdateCmd(ref idx, cmdName, cmd);
                                    rStr = time.ToString() + "ms";
                                    io.UpdateDescr(ref io, cmdName, rStr);
                                }
                            }
                        }
                    }
                    break;

                case (short)ProtocolID.Modbus_RTU:
                case (short)ProtocolID.Modbus_ASCII:
                case (short)ProtocolID.Modbus_TCP:
                    ushort RegAddr = 0;
                    ushort RegType = 3;
                    ushort[] data = new ushort[6];
                    string idStr = string.Empty;

                    // One register is read and used unscaled; a register value of 50 gives a time
                    // of 50 and the description "50ms".
                    RegAddr = 0x1F0; //496
                    Err = ModFun.modReadRegisters(io, ref p, RegType, RegAddr, 1, data);
                    if (Err == Var.LANNOTRA_SUCCESS)
                    {
                        time = data[0];
                        Err = Var.LANNOTRA_SUCCESS;
                        rStr = time.ToString() + "ms";
                        io.UpdateDescr(ref io, p.cmdName, rStr);
                    }

                    break;

                default:
                    Err = PubConst.RET_INVALID_PROTOCOL;
                    break;
            }

            return Err;
        }

        public static short SetBeeperConfig(CIO io, ref CmdDebug p, ushort time)
        {
            short Err = Var.LANNOTRA_SUCCESS;
            short retryTimes = 0;
            short responseTime = 0;

            p.cmdType = CMD_TYPE_WRITE;
            p.cmdName = "BEEP_CONFIG";

            switch (io.useProtocol)
            {
                case (short)ProtocolID.DCON:
                case (short)PubConst.eProtocolType.NORMAL_ASCII:
                    if (io.module.moduleType == PubConst.MODULE_TYPE_AI)
                    {
                        string cmdLST1 = string.Empty;
                        string recLST1 = string.Empty;

                        if (io.module.moduleType == PubConst.MODULE_TYPE_AI)
                        {
                            // The time becomes at least two uppercase hex digits; for example, 50
                            // gives "@01BA32". Values above 255 need three or four digits, while
                            // GetBeeperConfig's ASCII path reads back only two.
                            cmdLST1 = String.Format("@{0:X2}BA{1:X2}", io.netAddress, time);
                        }
                        p.cmd = cmdLST1;

                        // With an offline command list, "BA" and the digits are stored, and
                        // recLST1 receives the reply checked below when offline.
                        if (io.hasOfflineCmdList && !io.module.remote8K)
                        {
                            // after get module all configs, need to set all initial cmd list.
                            int idx1 = -1;
                            string cmdStr1 = string.Empty;
                            cmdStr1 = cmdLST1.Substring(3);
                            string cmdName = "BEEP_CONFIG";
                            io.SetCmd(ref idx1, String.Format("{0:X2}", System.Convert.ToByte(cmdLST1[0])), cmdName, cmdStr1, ref recLST1);
                            if (idx1 < 0)
                                Err = PubConst.RET_PROTOCOL_1_OFFINE_CMD_LIST_ITEM_NO_FOUND;
                            else
                                Err = Var.LANNOTRA_SUCCESS;
                        }
                        // Online, the module's reply and status replace the offline ones.
                        if (!io.isOffline)
                        {
                            Err = IOAPI.doDCONCmd(io, p, ref retryTimes, p.cmd, ref recLST1, ref responseTime);
                        }

                        if (Err == Var.LANNOTRA_SUCCESS)
                        {
                            p.responseTime = responseTime;
                            p.rec = recLST1;
                            if (recLST1.Length == 0 || recLST1[0] != '!')
                            {
                                Err = PubConst.RET_PROTOCOL_1_RESPONSE_DATA_IS_NOT_CORRECT;
                            }
                            else
                            {
                                Err = Var.LANNOTRA_SUCCESS;
                            }
                        }
                    }
                    break;

                case (short)ProtocolID.Modbus_RTU:
                case (short)ProtocolID.Modbus_ASCII:
                case (short)ProtocolID.Modbus_TCP:
                    ushort RegAddr = 0;
                    ushort RegType = 16;
                    ushort[] data = new ushort[6];
                    string idStr = string.Empty;

                    RegAddr = 0x1F0; //496
                    // The time is written as it is, with no scaling, into the first element; only
                    // one register is sent.
                    data[0] = time;
                    Err = ModFun.modWriteRegisters(io, ref p, RegAddr, 1, data);
                    if (Err == Var.LANNOTRA_SUCCESS)
                    {
                        Err = Var.LANNOTRA_SUCCESS;
                    }

                    break;

                // An unsupported protocol returns RET_INVALID_PROTOCOL and sends nothing.
                default:
                    Err = PubConst.RET_INVALID_PROTOCOL;
                    break;
            }

            return Err;
        }

        #endregion Beeper Get or Set

        #region DL30xAlarmLimit Get or Set

        /// <summary>
        /// Writes one channel's high or low alarm limit. In ASCII mode the number format depends on
        /// the model, found by substring in the module ID, and on the channel: some channels use
        /// Float2Str with 5 and 0, the rest with 3 and 2. Either form gets an added "+" when not
        /// negative. In Modbus mode the limit is truncated to a whole number and written to one
        /// register.
        /// </summary>
        public static short SetDL30xAlarmLimit(CIO io, ref CmdDebug p, short chIndex, short HiLo, float limit)
        {
            short Err = Var.LANNOTRA_SUCCESS;
            short retryTimes = 0;
            short responseTime = 0;

            int idx = -1;
            string cmdName = string.Empty;
            p.cmdType = CMD_TYPE_WRITE;
            // HiLo indexes Var.HiLoStr, so it must be a valid index of that array; otherwise the
            // lookup throws before anything is sent.
            p.cmdName = Var.CHStr(chIndex) + Var.HiLoStr[HiLo] + "ALARM_LIMIT";

            switch (io.useProtocol)
            {
                case (short)ProtocolID.DCON:
                case (short)PubConst.eProtocolType.NORMAL_ASCII:
                    if (io.module.moduleType == PubConst.MODULE_TYPE_AI)
                    {
                        string cmdLST1 = string.Empty;
                        string recLST1 = string.Empty;

                        if (io.module.moduleType == PubConst.MODULE_TYPE_AI)
                        {
                            string limitStr = string.Empty;
                            // The model checks run in order and the first ID substring that
                            // matches wins. An ID that matches none of them leaves cmdLST1 empty.
                            if (io.module.ID.IndexOf("CL213") >= 0)
                            {
                                // CL213: channels 1 to 3 use the whole-number format, and every
                                // other channel uses the 3-and-2 format.
                                if (chIndex == PubConst.MODULE_CHANNEL_1
                                    || chIndex == PubConst.MODULE_CHANNEL_2
                                    || chIndex == PubConst.MODULE_CHANNEL_3)
                                {
                                    if (limit >= 0.0)
                                        limitStr = string.Format("+{0}", Utility.Float2Str(limit, 5, 0));
                                    else
                                        limitStr = string.Format("{0}", Utility.Float2Str(limit, 5, 0));
                                    // Any HiLo other than ALARM_HI builds an "LO" command. The
                                    // channel is masked with MAX_CHANNEL_COUNT − 1 and written in
                                    // hex without padding, so channel 3 gives "C3" and channel 10
                                    // gives "CA" when the mask keeps the value.
                                    if (HiLo == PubConst.ALARM_HI)
                                    { cmdLST1 = String.Format("@{0:X2}HI{1}C{2:X}", io.netAddress, limitStr, (chIndex & ((MyConst.MAX_CHANNEL_COUNT) - 1))); }
                                    else
                                    { cmdLST1 = String.Format("@{0:X2}LO{1}C{2:X}", io.netAddress, limitStr, (chIndex & ((MyConst.MAX_CHANNEL_COUNT) - 1))); }
                                }
                                else
                                {
                                    if (limit >= 0.0)
                                        limitStr = string.Format("+{0}", Utility.Float2Str(limit, 3, 2));
                                    else
                                        limitStr = string.Format("{0}", Utility.Float2Str(limit, 3, 2));
                                    if (HiLo == PubConst.ALARM_HI)
                                    { cmdLST1 = String.Format("@{0:X2}HI{1}C{2:X}", io.netAddress, limitStr, (chIndex & ((MyConst.MAX_CHANNEL_COUNT) - 1))); }
                                    else
                                    { cmdLST1 = String.Format("@{0:X2}LO{1}C{2:X}", io.netAddress, limitStr, (chIndex & ((MyConst.MAX_CHANNEL_COUNT) - 1))); }
                                }
                            }
                            else if (io.module.ID.IndexOf("DL303") >= 0 || io.module.ID.IndexOf("CL211") >= 0 ||
                                io.module.ID.IndexOf("CL212") >= 0 || io.module.ID.IndexOf("CL203") >= 0 || io.module.ID.IndexOf("CL204") >= 0)
                            {
                                // DL303, CL211, CL212, CL203 and CL204: channels 1 and 2 use the
                                // whole-number format, and the rest use the 3-and-2 format.
                                if (chIndex == PubConst.MODULE_CHANNEL_1
                                    || chIndex == PubConst.MODULE_CHANNEL_2)
                                {
                                    // On these channels the limit is a whole number; the plus sign
                                    // is added only when it is not negative.
                                    limitStr = string.Format(limit >= 0.0 ? "+{0}" : "{0}", Utility.Float2Str(limit, 5, 0));
                                    if (HiLo == PubConst.ALARM_HI)
                                    { cmdLST1 = String.Format("@{0:X2}HI{1}C{2:X}", io.netAddress, limitStr, (chIndex & ((MyConst.MAX_CHANNEL_COUNT) - 1))); }
                                    else
                                    { cmdLST1 = String.Format("@{0:X2}LO{1}C{2:X}", io.netAddress, limitStr, (chIndex & ((MyConst.MAX_CHANNEL_COUNT) - 1))); }
                                }
                                else
                                {
                                    if (limit >= 0.0)
                                        limitStr = string.Format("+{0}", Utility.Float2Str(limit, 3, 2));
                                    else
                                        limitStr = string.Format("{0}", Utility.Float2Str(limit, 3, 2));
                                    if (HiLo == PubConst.ALARM_HI)
                                    { cmdLST1 = String.Format("@{0:X2}HI{1}C{2:X}", io.netAddress, limitStr, (chIndex & ((MyConst.MAX_CHANNEL_COUNT) - 1))); }
                                    else
                                    { cmdLST1 = String.Format("@{0:X2}LO{1}C{2:X}", io.netAddress, limitStr, (chIndex & ((MyConst.MAX_CHANNEL_COUNT) - 1))); }
                                }
                            }
                            else if (io.module.ID.IndexOf("CL210") >= 0)
                            {
                                // CL210: only channel 1 uses the whole-number format.
                                if (chIndex == PubConst.MODULE_CHANNEL_1)
                                {
                                    limitStr = string.Format(limit >= 0.0 ? "+{0}" : "{0}", Utility.Float2Str(limit, 5, 0));
                                    if (HiLo == PubConst.ALARM_HI)
                                    { cmdLST1 = String.Format("@{0:X2}HI{1}C{2:X}", io.netAddress, limitStr, (chIndex & ((MyConst.MAX_CHANNEL_COUNT) - 1))); }
                                    else
                                    { cmdLST1 = String.Format("@{0:X2}LO{1}C{2:X}", io.netAddress, limitStr, (chIndex & ((MyConst.MAX_CHANNEL_COUNT) - 1))); }
                                }
                                else
                                {
                                    if (limit >= 0.0)
                                        limitStr = string.Format("+{0}", Utility.Float2Str(limit, 3, 2));
                                    else
                                        limitStr = string.Format("{0}", Utility.Float2Str(limit, 3, 2));
                                    if (HiLo == PubConst.ALARM_HI)
                                    { cmdLST1 = String.Format("@{0:X2}HI{1}C{2:X}", io.netAddress, limitStr, (chIndex & ((MyConst.MAX_CHANNEL_COUNT) - 1))); }
                                    else
                                    { cmdLST1 = String.Format("@{0:X2}LO{1}C{2:X}", io.netAddress, limitStr, (chIndex & ((MyConst.MAX_CHANNEL_COUNT) - 1))); }
                                }
                            }
                            else if (io.module.ID.IndexOf("DL1023") >= 0)
                            {
                                // DL1023: the whole-number text is built first and kept for
                                // channels below 4 or above 8. Channels 4 through 8 inclusive
                                // rebuild it in the 3-and-2 format.
                                limitStr = string.Format(limit >= 0.0 ? "+{0}" : "{0}", Utility.Float2Str(limit, 5, 0));
                                if (chIndex < PubConst.MODULE_CHANNEL_4 || chIndex > PubConst.MODULE_CHANNEL_8)
                                {
                                    if (HiLo == PubConst.ALARM_HI)
                                    { cmdLST1 = String.Format("@{0:X2}HI{1}C{2:X}", io.netAddress, limitStr, (chIndex & ((MyConst.MAX_CHANNEL_COUNT) - 1))); }
                                    else
                                    { cmdLST1 = String.Format("@{0:X2}LO{1}C{2:X}", io.netAddress, limitStr, (chIndex & ((MyConst.MAX_CHANNEL_COUNT) - 1))); }
                                }
                                else
                                {
                                    if (limit >= 0.0)
                                        limitStr = string.Format("+{0}", Utility.Float2Str(limit, 3, 2));
                                    else
                                        limitStr = string.Format("{0}", Utility.Float2Str(limit, 3, 2));
                                    if (HiLo == PubConst.ALARM_HI)
                                    { cmdLST1 = String.Format("@{0:X2}HI{1}C{2:X}", io.netAddress, limitStr, (chIndex & ((MyConst.MAX_CHANNEL_COUNT) - 1))); }
                                    else
                                    { cmdLST1 = String.Format("@{0:X2}LO{1}C{2:X}", io.netAddress, limitStr, (chIndex & ((MyConst.MAX_CHANNEL_COUNT) - 1))); }
                                }
                            }
                            else if (io.module.ID.IndexOf("DL1020") >= 0)
                            {
                                // DL1020: the same pattern, with channels 2 through 6 inclusive
                                // using the 3-and-2 format.
                                limitStr = string.Format(limit >= 0.0 ? "+{0}" : "{0}", Utility.Float2Str(limit, 5, 0));
                                if (chIndex < PubConst.MODULE_CHANNEL_2 || chIndex > PubConst.MODULE_CHANNEL_6)
                                {
                                    if (HiLo == PubConst.ALARM_HI)
                                    { cmdLST1 = String.Format("@{0:X2}HI{1}C{2:X}", io.netAddress, limitStr, (chIndex & ((MyConst.MAX_CHANNEL_COUNT) - 1))); }
                                    else
                                    { cmdLST1 = String.Format("@{0:X2}LO{1}C{2:X}", io.netAddress, limitStr, (chIndex & ((MyConst.MAX_CHANNEL_COUNT) - 1))); }
                                }
                                else
                                {
                                    if (limit >= 0.0)
                                        limitStr = string.Format("+{0}", Utility.Float2Str(limit, 3, 2));
                                    else
                                        limitStr = string.Format("{0}", Utility.Float2Str(limit, 3, 2));
                                    if (HiLo == PubConst.ALARM_HI)
                                    { cmdLST1 = String.Format("@{0:X2}HI{1}C{2:X}", io.netAddress, limitStr, (chIndex & ((MyConst.MAX_CHANNEL_COUNT) - 1))); }
                                    else
                                    { cmdLST1 = String.Format("@{0:X2}LO{1}C{2:X}", io.netAddress, limitStr, (chIndex & ((MyConst.MAX_CHANNEL_COUNT) - 1))); }
                                }
                            }
                            else if (io.module.ID.IndexOf("DL1021") >= 0 || io.module.ID.IndexOf("DL1022") >= 0)
                            {
                                // DL1021 and DL1022: channels 3 through 7 inclusive use the
                                // 3-and-2 format; all others keep the whole-number text.
                                limitStr = string.Format(limit >= 0.0 ? "+{0}" : "{0}", Utility.Float2Str(limit, 5, 0));
                                if (chIndex < PubConst.MODULE_CHANNEL_3 || chIndex > PubConst.MODULE_CHANNEL_7)
                                {
                                    if (HiLo == PubConst.ALARM_HI)
                                    { cmdLST1 = String.Format("@{0:X2}HI{1}C{2:X}", io.netAddress, limitStr, (chIndex & ((MyConst.MAX_CHANNEL_COUNT) - 1))); }
                                    else
                                    { cmdLST1 = String.Format("@{0:X2}LO{1}C{2:X}", io.netAddress, limitStr, (chIndex & ((MyConst.MAX_CHANNEL_COUNT) - 1))); }
                                }
                                else
                                {
                                    if (limit >= 0.0)
                                        limitStr = string.Format("+{0}", Utility.Float2Str(limit, 3, 2));
                                    else
                                        limitStr = string.Format("{0}", Utility.Float2Str(limit, 3, 2));
                                    if (HiLo == PubConst.ALARM_HI)
                                    { cmdLST1 = String.Format("@{0:X2}HI{1}C{2:X}", io.netAddress, limitStr, (chIndex & ((MyConst.MAX_CHANNEL_COUNT) - 1))); }
                                    else
                                    { cmdLST1 = String.Format("@{0:X2}LO{1}C{2:X}", io.netAddress, limitStr, (chIndex & ((MyConst.MAX_CHANNEL_COUNT) - 1))); }
                                }
                            }
                            else if (io.module.ID.IndexOf("DL1038") >= 0)
                            {
                                // DL1038: channels 5 through 9 inclusive use the 3-and-2 format.
                                // The channel suffix here is not masked.
                                limitStr = string.Format(limit >= 0.0 ? "+{0}" : "{0}", Utility.Float2Str(limit, 5, 0));
                                string chStr = "0";

                                // A module with more than 16 AI channels gets two hex digits for
                                // the channel, and any other module gets one. For example, channel
                                // 12 gives "0C" or "C".
                                if (io.module.aiCh > 16)
                                    chStr = chIndex.ToString("X2");
                                else
                                    chStr = chIndex.ToString("X1");

                                if (chIndex < PubConst.MODULE_CHANNEL_5 || chIndex > PubConst.MODULE_CHANNEL_9)
                                {
                                    if (HiLo == PubConst.ALARM_HI)
                                    { cmdLST1 = String.Format("@{0:X2}HI{1}C{2}", io.netAddress, limitStr, chStr); }
                                    else
                                    { cmdLST1 = String.Format("@{0:X2}LO{1}C{2}", io.netAddress, limitStr, chStr); }
                                }
                                else
                                {
                                    if (limit >= 0.0)
                                        limitStr = string.Format("+{0}", Utility.Float2Str(limit, 3, 2));
                                    else
                                        limitStr = string.Format("{0}", Utility.Float2Str(limit, 3, 2));
                                    // chStr is a string, so the X specifier has no effect and the
                                    // suffix is the same text as in the branch above.
                                    if (HiLo == PubConst.ALARM_HI)
                                    { cmdLST1 = String.Format("@{0:X2}HI{1}C{2:X}", io.netAddress, limitStr, chStr); }
                                    else
                                    { cmdLST1 = String.Format("@{0:X2}LO{1}C{2:X}", io.netAddress, limitStr, chStr); }
                                }
                            }
                            else if (io.module.ID.IndexOf("DL301") >= 0 || io.module.ID.IndexOf("DL302") >= 0 ||
                                io.module.ID.IndexOf("CL201") >= 0 || io.module.ID.IndexOf("CL202") >= 0 ||
                                io.module.ID.IndexOf("CL207") >= 0 || io.module.ID.IndexOf("CL208") >= 0 ||
                                io.module.ID.IndexOf("CL205") >= 0 || io.module.ID.IndexOf("CL206") >= 0)
                            {
                                // DL301, DL302, CL201, CL202, CL205 to CL208: only channel 1 uses
                                // the whole-number format.
                                if (chIndex == PubConst.MODULE_CHANNEL_1)
                                {
                                    limitStr = string.Format(limit >= 0.0 ? "+{0}" : "{0}", Utility.Float2Str(limit, 5, 0));
                                    if (HiLo == PubConst.ALARM_HI)
                                    { cmdLST1 = String.Format("@{0:X2}HI{1}C{2:X}", io.netAddress, limitStr, (chIndex & ((MyConst.MAX_CHANNEL_COUNT) - 1))); }
                                    else
                                    { cmdLST1 = String.Format("@{0:X2}LO{1}C{2:X}", io.netAddress, limitStr, (chIndex & ((MyConst.MAX_CHANNEL_COUNT) - 1))); }
                                }
                                else
                                {
                                    if (limit >= 0.0)
                                        limitStr = string.Format("+{0}", Utility.Float2Str(limit, 3, 2));
                                    else
                                        limitStr = string.Format("{0}", Utility.Float2Str(limit, 3, 2));
                                    if (HiLo == PubConst.ALARM_HI)
                                    { cmdLST1 = String.Format("@{0:X2}HI{1}C{2:X}", io.netAddress, limitStr, (chIndex & ((MyConst.MAX_CHANNEL_COUNT) - 1))); }
                                    else
                                    { cmdLST1 = String.Format("@{0:X2}LO{1}C{2:X}", io.netAddress, limitStr, (chIndex & ((MyConst.MAX_CHANNEL_COUNT) - 1))); }
                                }
                            }
                        }
                        p.cmd = cmdLST1;

                        // With an offline command list, the command without "@" and the address is
                        // stored under a per-channel item name.
                        if (io.hasOfflineCmdList && !io.module.remote8K)
                        {
                            // after get module all configs, need to set all initial cmd list.
                            idx = -1;
                            string cmdStr1 = cmdLST1.Substring(3);
                            string edtItemStr = string.Empty;

                            // The item name depends on HiLo being exactly 0, not on ALARM_HI, and
                            // uses the decimal channel; for example, channel 3 with HiLo 1 gives
                            // "CH3_HIGH_ALARM_LIMIT".
                            if (HiLo == 0)
                                edtItemStr = string.Format("CH{0}_LOW_ALARM_LIMIT", chIndex);
                            else
                                edtItemStr = string.Format("CH{0}_HIGH_ALARM_LIMIT", chIndex);

                            // The reply is received into cmdName, and that reply is checked
                            // below; recLST1 is not used in this method.
                            io.SetCmd(ref idx, String.Format("{0:X2}", System.Convert.ToByte(cmdLST1[0])), edtItemStr, cmdStr1, ref cmdName);
                            if (idx < 0)
                                Err = PubConst.RET_PROTOCOL_1_OFFINE_CMD_LIST_ITEM_NO_FOUND;
                            else
                                Err = Var.LANNOTRA_SUCCESS;
                        }
                        if (!io.isOffline)
                        {
                            // Online, the module's reply, read into cmdName, and its status
                            // replace the offline ones.
                            Err = IOAPI.doDCONCmd(io, p, ref retryTimes, p.cmd, ref cmdName, ref responseTime);
                        }

                        // There is no success branch; Err already holds success when the reply
                        // starts with '!'.
                        if (Err == Var.LANNOTRA_SUCCESS)
                        {
                            p.responseTime = responseTime;
                            p.rec = cmdName;
                            if (cmdName.Length == 0 || cmdName[0] != '!')
                            {
                                Err = PubConst.RET_PROTOCOL_1_RESPONSE_DATA_IS_NOT_CORRECT;
                            }
                        }
                    }
                    break;

                case (short)ProtocolID.Modbus_RTU:
                case (short)ProtocolID.Modbus_ASCII:
                case (short)ProtocolID.Modbus_TCP:
                    ushort RegAddr = 0;
                    ushort RegType = 0;
                    string idStr = string.Empty;

                    // chIndex −1 selects the two registers 0x0E0 (low) and 0x0E1 (high). Any other
                    // channel uses 0x0E8 + channel for low and 0x0E0 + channel for high; for
                    // example, channel 2 gives 0x0EA (234) and 0x0E2 (226).
                    if (chIndex == -1)
                    {
                        if (HiLo == PubConst.ALARM_LOW)
                            RegAddr = 0x0E0;   // Write a single
                        else
                            RegAddr = 0x0E1;   //  AL_HI
                    }
                    else
                    {
                        if (HiLo == PubConst.ALARM_LOW)
                            RegAddr = (ushort)(0x0E8 + chIndex);
                        else
                            RegAddr = (ushort)(0x0E0 + chIndex);
                    }
                    // A register that the module's Modbus table gives the limit, the one
                    // GetSimpleAI_AlarmLimit reads, takes the place of the fixed one.
                    ModbusTool.GetModbusCmd(io, ref p, chIndex, 1, ref RegType, ref RegAddr);
                    // The cast truncates toward zero with no scaling, so 25.9 is written as 25 and
                    // −3.7 as −3. Fractional limits cannot be sent this way.
                    Err = ModFun.modWriteInt(io, ref p, RegAddr, (short)(limit));

                    break;

                default:
                    Err = PubConst.RET_INVALID_PROTOCOL;
                    break;
            }
            return Err;
        }


        #endregion DL30xAlarmLimit Get or Set

        #region GASAlarmLimit Get or Set

        /// <summary>
        /// Gas module variant: every channel uses the five-digit whole-number format, with a plus
        /// sign when the limit is not negative.
        /// </summary>
        public static short SetGASAlarmLimit(CIO io, ref CmdDebug p, short chIndex, short HiLo, float limit)
        {
            // Unlike the model-specific method, this one never varies the number format by channel
            // or model ID.
            short Err = Var.LANNOTRA_SUCCESS;
            short retryTimes = 0;
            short responseTime = 0;

            int idx = -1;
            string cmdName = string.Empty;
            p.cmdType = CMD_TYPE_WRITE;
            p.cmdName = Var.CHStr(chIndex) + Var.HiLoStr[HiLo] + "ALARM_LIMIT";

            switch (io.useProtocol)
            {
                case (short)ProtocolID.DCON:
                case (short)PubConst.eProtocolType.NORMAL_ASCII:
                    if (io.module.moduleType == PubConst.MODULE_TYPE_AI)
                    {
                        string cmdLST1 = string.Empty;
                        string recLST1 = string.Empty;

                        if (io.module.moduleType == PubConst.MODULE_TYPE_AI)
                        {
                            string limitStr = string.Empty;
                            // The limit text is built once from Float2Str with 5 and 0, with "+"
                            // in front when the value is not negative.
                            limitStr = string.Format(limit >= 0.0 ? "+{0}" : "{0}", Utility.Float2Str(limit, 5, 0));
                            if (HiLo == PubConst.ALARM_HI)
                            { cmdLST1 = String.Format("@{0:X2}HI{1}C{2:X}", io.netAddress, limitStr, (chIndex & ((MyConst.MAX_CHANNEL_COUNT) - 1))); }
                            else
                            { cmdLST1 = String.Format("@{0:X2}LO{1}C{2:X}", io.netAddress, limitStr, (chIndex & ((MyConst.MAX_CHANNEL_COUNT) - 1))); }
                        }
                        p.cmd = cmdLST1;

                        // As in SetDL30xAlarmLimit, the command is stored under
                        // "CHn_LOW_ALARM_LIMIT" when HiLo is 0, and under "CHn_HIGH_ALARM_LIMIT"
                        // otherwise.
                        if (io.hasOfflineCmdList && !io.module.remote8K)
                        {
                            // after get module all configs, need to set all initial cmd list.
                            idx = -1;
                            string cmdStr1 = cmdLST1.Substring(3);
                            string edtItemStr = string.Empty;
                            if (HiLo == 0)
                                edtItemStr = string.Format("CH{0}_LOW_ALARM_LIMIT", chIndex);
                            else
                                edtItemStr = string.Format("CH{0}_HIGH_ALARM_LIMIT", chIndex);

                            io.SetCmd(ref idx, String.Format("{0:X2}", System.Convert.ToByte(cmdLST1[0])), edtItemStr, cmdStr1, ref cmdName);
                            if (idx < 0)
                                Err = PubConst.RET_PROTOCOL_1_OFFINE_CMD_LIST_ITEM_NO_FOUND;
                            else
                                Err = Var.LANNOTRA_SUCCESS;
                        }
                        if (!io.isOffline)
                        {
                            // Online, the reply lands in cmdName and replaces any offline reply,
                            // along with its status.
                            Err = IOAPI.doDCONCmd(io, p, ref retryTimes, p.cmd, ref cmdName, ref responseTime);
                        }

                        if (Err == Var.LANNOTRA_SUCCESS)
                        {
                            p.responseTime = responseTime;
                            p.rec = cmdName;
                            // Only a leading '!' is checked; a good reply leaves Err at success.
                            if (cmdName.Length == 0 || cmdName[0] != '!')
                            {
                                Err = PubConst.RET_PROTOCOL_1_RESPONSE_DATA_IS_NOT_CORRECT;
                            }
                        }
                    }
                    break;

                case (short)ProtocolID.Modbus_RTU:
                case (short)ProtocolID.Modbus_ASCII:
                case (short)ProtocolID.Modbus_TCP:
                    ushort RegAddr = 0;
                    ushort RegType = 0;
                    string idStr = string.Empty;

                    // Registers come only from the fixed rule, with no −1 case and no GetModbusCmd
                    // lookup; for example, channel 2 low is 0x0EA and channel 2 high is 0x0E2.
                    if (HiLo == PubConst.ALARM_LOW)
                        RegAddr = (ushort)(0x0E8 + chIndex);
                    else
                        RegAddr = (ushort)(0x0E0 + chIndex);

                    // The limit is truncated toward zero with no scaling; for example, 12.8 is
                    // written as 12.
                    Err = ModFun.modWriteInt(io, ref p, RegAddr, (short)(limit));

                    break;

                default:
                    Err = PubConst.RET_INVALID_PROTOCOL;
                    break;
            }
            return Err;
        }


        #endregion GASAlarmLimit Get or Set

        #region Get CH Sensor count

        public static short GetCH_SensorCnt(CIO io, ref CmdDebug p, int port, ref ushort sensorCnt)
        {
            short Err = Var.LANNOTRA_SUCCESS;
            short retryTimes = 0;
            short responseTime = 0;

            int idx = -1;
            string rStr = string.Empty;
            string cmdName = string.Empty;
            p.cmdType = CMD_TYPE_READ;
            p.cmdName = "PORT_" + port.ToString() + "_SENSOR_COUNT";

            // Any protocol ID numerically below Modbus_RTU takes the ASCII path. Every other ID,
            // including IDs with no case elsewhere in this class, takes the Modbus path.
            if (io.useProtocol < (short)ProtocolID.Modbus_RTU)
            {
                string cmdLST1 = string.Empty;
                string recLST1 = string.Empty;

                if (io.module.moduleType == PubConst.MODULE_TYPE_AI)
                {
                    // The port is written in hex without padding; for example, port 10 at address
                    // 1 gives "@01NSA". A non-AI module leaves the command empty.
                    cmdLST1 = String.Format("@{0:X2}NS{1:X}", io.netAddress, port);
                }
                p.cmd = cmdLST1;

                // Only the status is reset here; no offline entry is read, so an offline module
                // gets an empty reply that the check refuses.
                if (io.hasOfflineCmdList && !io.module.remote8K)
                {
                    Err = Var.LANNOTRA_SUCCESS;
                }
                // When online, the module's reply and status are the result.
                if (!io.isOffline)
                {
                    Err = IOAPI.doDCONCmd(io, p, ref retryTimes, p.cmd, ref recLST1, ref responseTime);
                }

                if (Err == Var.LANNOTRA_SUCCESS)
                {
                    p.responseTime = responseTime;
                    p.rec = recLST1;
                    // The count is the two hex digits after the prefix and address; for example
                    // "!010C" gives 12. Offline nothing is sent and the empty reply is refused.
                    if (recLST1.Length > 0 && recLST1[0] == '!')
                    {
                        sensorCnt = System.Convert.ToUInt16(recLST1.Substring(3, 2), 16);
                        Err = Var.LANNOTRA_SUCCESS;
                    }
                    else Err = PubConst.RET_PROTOCOL_1_RESPONSE_DATA_IS_NOT_CORRECT;
                }
            }
            else
            {
                ushort RegStatus = 0; // 00-01
                ushort RegType = 4; // Function Code = 04
                // Port 3, for example, reads input register 83 with function code 4.
                ushort RegAddr = (ushort)(port + 80);

                Err = ModFun.modReadInt(io, ref p, RegType, RegAddr, ref RegStatus);
                if (Err == Var.LANNOTRA_SUCCESS)
                {
                    // The register value is the count as it is. The description is updated only on
                    // this Modbus path.
                    sensorCnt = RegStatus;
                    io.UpdateDescr(ref io, p.cmdName, sensorCnt.ToString());
                }
            }
            return Err;
        }

        #endregion Get CH Sensor count

        #region Re-scan module Sensors

        /// <summary>
        /// Asks the module to rescan the sensors on one port. In ASCII mode with the module offline
        /// nothing is sent, and the empty reply is refused by the check below.
        /// </summary>
        public static short ReScanCH_Sensor(CIO io, ref CmdDebug p, int port)
        {
            short Err = Var.LANNOTRA_SUCCESS;
            short retryTimes = 0;
            short responseTime = 0;

            // cmdName is set only on the Modbus path; the ASCII path keeps whatever name p already
            // held.
            p.cmdType = CMD_TYPE_WRITE;
            if (io.useProtocol < (short)ProtocolID.Modbus_RTU)
            {
                string cmdLST1 = string.Empty;
                string recLST1 = string.Empty;

                if (io.module.moduleType == PubConst.MODULE_TYPE_AI)
                {
                    // The port is written in hex without padding; for example, port 2 at address 1
                    // gives "@01RS2".
                    cmdLST1 = String.Format("@{0:X2}RS{1:X}", io.netAddress, port);
                }
                p.cmd = cmdLST1;

                // Nothing is sent when the module is offline; recLST1 then stays empty.
                if (!io.isOffline)
                {
                    Err = IOAPI.doDCONCmd(io, p, ref retryTimes, p.cmd, ref recLST1, ref responseTime);
                }

                if (Err == Var.LANNOTRA_SUCCESS)
                {
                    p.responseTime = responseTime;
                    p.rec = recLST1;
                    // Any reply starting with '!' counts as success; the remaining text is not
                    // used.
                    if (recLST1.Length > 0 && recLST1[0] == '!')
                    {
                        Err = Var.LANNOTRA_SUCCESS;
                    }
                    else Err = PubConst.RET_PROTOCOL_1_RESPONSE_DATA_IS_NOT_CORRECT;
                }
            }
            else
            {
                p.cmdName = "RE_SCAN_SENSOR_PORT_" + port.ToString();
                // The coil address is the port number itself; for example, port 2 writes coil 2. A
                // negative port wraps to a large unsigned address.
                ushort RegAddr = (ushort)port;

                // Writing true to the coil is the only request; the result is the write's status.
                Err = ModFun.modWriteSingleCoil(io, ref p, RegAddr, true);
            }
            return Err;
        }

        #endregion Re-scan module Sensors
    }
}
