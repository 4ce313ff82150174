/*
 * Reads and writes an I/O module's digital-input alarm settings, alarm and short-circuit state, DO
 * PWM mode, DI filter time and DI period timeout. Each method branches on io.useProtocol. Values 0
 * and -1 build an ASCII command for IOAPI.doDCONCmd, values 1 to 3 look up an address with
 * ModbusTool.GetModbusCmd and call ModFun read or write helpers, and any other value returns 13.
 * On the ASCII path, when an offline command list is kept and the module is not remote8K, setters
 * store their command with io.SetCmd. Getters rebuild a reply from the stored entry, so an offline
 * module answers from the list, and after a good read they write the value back with UpdateCmd and
 * UpdateDescr. The methods record their work in the ref CmdDebug p and return a short status: 0
 * for success, 12 for a reply that does not start with '!', 13 for an unknown protocol, 15 for a
 * missing list entry, or the helper's own code.
 */
namespace LANNOTRA
{
    using System;

    public static partial class DIOProtocol
    {
        /// <summary>
        /// Reads the per-channel DI alarm enable mask. val receives the mask, and bitArr receives
        /// it split over io.module.diCh entries by Protocol.toBinary. Returns 0 on success or one
        /// of the status codes described above.
        /// </summary>
        public static short GetDIChAlarmConfig(CIO io, ref CmdDebug p, ref uint val, byte[] bitArr)
        {
            short num = 0;
            short no_rec = 0;
            short error = 0;
            int idx = -1;
            string descr = string.Empty;
            string cmdName = string.Empty;
            string cmd = string.Empty;
            // Config reads here use cmdType 10, config writes 11, status reads -1 and the latch
            // clear 20.
            p.cmdType = 10;
            p.cmdName = "DI_CHANNELS_ALARM_CONFIG";
            switch (io.useProtocol)
            {
                case 0:
                case -1:
                {
                    string str10 = string.Empty;
                    string str11 = string.Empty;
                    // The command is built only when moduleType is -1. For any other type str10
                    // stays empty, and that empty string is what goes into p.cmd and is sent.
                    if (io.module.moduleType == -1)
                    {
                        // Worked example: netAddress 1 gives "@01AD".
                        str10 = string.Format("@{0:X2}AD", io.netAddress);
                    }
                    p.cmd = str10;
                    idx = -1;
                    // Offline list path: builds in str11 the reply the module would give, taken
                    // from the stored DI_CHALARM entry. A missing entry sets 15, and that code
                    // survives only if the module is offline, because the online call below
                    // overwrites error.
                    if (io.hasOfflineCmdList && !io.module.remote8K)
                    {
                        cmdName = "DI_CHALARM";
                        cmd = io.GetCmd(cmdName, ref idx);
                        if ((cmd == string.Empty) || (idx < 0))
                        {
                            error = 15;
                        }
                        else
                        {
                            string str6 = Convert.ToChar(Convert.ToByte(cmd.Substring(cmd.Length - 3, 2), 0x10)).ToString();
                            string str7 = cmd.Substring(4, 2);
                            str11 = string.Format("{0}{1:X2}{2}", str6, io.netAddress, str7);
                            error = 0;
                        }
                    }
                    // Online, the device reply replaces any reply rebuilt from the list, and
                    // doDCONCmd's result replaces the list lookup's error code.
                    if (!io.isOffline)
                    {
                        error = IOAPI.doDCONCmd(io, p, ref num, str10, ref str11, ref no_rec);
                    }
                    // With error 0, str11 must be non-empty at this point. An empty reply then
                    // makes the index throw rather than produce error 12.
                    if ((error == 0) && (str11[0] == '!'))
                    {
                        p.responseTime = no_rec;
                        p.rec = str11;
                        // Characters 3 and 4 of the reply are parsed as hex. Example: "!010F"
                        // gives val = 0x0F = 15.
                        val = Convert.ToUInt32(str11.Substring(3, 2), 0x10);
                        Protocol.toBinary(val, io.module.diCh, bitArr);
                        // The reply just read is written back into the list, so a later offline
                        // read returns this value.
                        if (io.hasOfflineCmdList && !io.module.remote8K)
                        {
                            idx = -1;
                            cmdName = "DI_CHALARM";
                            // GetCmd is called only to get idx for UpdateCmd. The command text it
                            // returns is replaced on the next line.
                            cmd = io.GetCmd(cmdName, ref idx);
                            string sTr = str11.Substring(3);
                            cmd = "40AD" + sTr + "21F";
                            string result = io.UpdateCmd(ref idx, cmdName, cmd);
                            // The description is the mask as two hex digits with an "h" suffix,
                            // for example "0Fh".
                            descr = val.ToString("X2") + "h";
                            io.UpdateDescr(ref io, cmdName, descr);
                        }
                        error = 0;
                    }
                    else if (error == 0)
                    {
                        error = 12;
                    }
                    return error;
                }
                case 1:
                case 2:
                case 3:
                {
                    // These are the fallbacks for the lookup. If GetModbusCmd returns false they
                    // are reset to start 2 and address 0x220, whatever the lookup wrote into them.
                    ushort startingAddress = 2;
                    ushort u16Address = 0x220;
                    byte[] rsp = new byte[1];
                    string name = string.Empty;
                    if (!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref startingAddress, ref u16Address))
                    {
                        Document.TLog(io.module.ID, p.cmdName + " not supported");
                        startingAddress = 2;
                        u16Address = 0x220;
                    }
                    // Reads io.module.diCh coils from u16Address into the one-byte rsp.
                    error = ModFun.modReadCoils(io, ref p, startingAddress, u16Address, io.module.diCh, 1, rsp);
                    if (error == 0)
                    {
                        // Only the first response byte is used, so val carries at most eight
                        // channel bits.
                        val = rsp[0];
                        Protocol.toBinary(val, io.module.diCh, bitArr);
                        error = 0;
                        descr = val.ToString("X2") + "h";
                        // The description is stored under p.cmdName ("DI_CHANNELS_ALARM_CONFIG"),
                        // whereas the ASCII path stores it under "DI_CHALARM".
                        io.UpdateDescr(ref io, p.cmdName, descr);
                    }
                    break;
                }
                default:
                    error = 13;
                    return error;
            }
            return error;
        }

        public static short SetDIChAlarmConfig(CIO io, ref CmdDebug p, short status)
        {
            short num = 0;
            short no_rec = 0;
            short error = 0;
            p.cmdType = 11;
            p.cmdName = "DI_CHANNELS_ALARM_CONFIG";
            switch (io.useProtocol)
            {
                case 0:
                case -1:
                {
                    string str10 = string.Empty;
                    string pDevice = string.Empty;
                    if (io.module.moduleType == -1)
                    {
                        // Worked example: netAddress 2 and status 5 give "@02AD05". X2 pads to at
                        // least two hex digits.
                        str10 = string.Format("@{0:X2}AD{1:X2}", io.netAddress, status);
                    }
                    p.cmd = str10;
                    // Records the command in the offline list under "DI_CHALARM", the name
                    // GetDIChAlarmConfig looks up.
                    if (io.hasOfflineCmdList && !io.module.remote8K)
                    {
                        int num3 = -1;
                        // Substring(3) drops the lead character and the two address digits.
                        // "@02AD05" leaves "AD05".
                        string sTr = str10.Substring(3);
                        // Convert.ToByte on a char gives its code, so '@' becomes "40", the prefix
                        // seen in stored entries such as "40AD0F21F".
                        string prefix = string.Format("{0:X2}", Convert.ToByte(str10[0]));
                        string cmdName = "DI_CHALARM";
                        io.SetCmd(ref num3, prefix, cmdName, sTr, ref pDevice);
                        // A negative index from SetCmd means the command was not stored, which is
                        // status 15. If the module is offline that code is the result.
                        if (num3 < 0)
                        {
                            error = 15;
                        }
                        else
                        {
                            error = 0;
                        }
                    }
                    if (!io.isOffline)
                    {
                        error = IOAPI.doDCONCmd(io, p, ref num, str10, ref pDevice, ref no_rec);
                    }
                    // pDevice is filled by SetCmd or doDCONCmd. With error 0 it must not be empty
                    // here, or the index throws.
                    if ((error == 0) && (pDevice[0] == '!'))
                    {
                        p.responseTime = no_rec;
                        p.rec = pDevice;
                    }
                    else if (error == 0)
                    {
                        error = 12;
                    }
                    return error;
                }
                case 1:
                case 2:
                case 3:
                {
                    ushort u16Address = 0x220;
                    byte[] rsp = new byte[1];
                    // The cast keeps only the low byte of status, so only eight channel bits are
                    // written.
                    rsp[0] = (byte) status;
                    ushort num4 = 0;
                    string name = string.Empty;
                    if (!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref num4, ref u16Address))
                    {
                        Document.TLog(io.module.ID, p.cmdName + " not supported");
                        u16Address = 0x220;
                    }
                    // Writes rsp to the coils at u16Address, which defaults to 0x220, the same
                    // address GetDIChAlarmConfig reads from.
                    error = ModFun.modWriteCoils(io, ref p, u16Address, 3, 1, rsp);
                    break;
                }
                default:
                {
                    error = 13;
                    break;
                }
            }
            return error;
        }

        /// <summary>
        /// Reads the DI alarm mode and the two alarm masks. alarmStatus gets 0 (Disable), 1
        /// (Momentary) or 2 (Latch). shortCircuitAlarm and diAlarm get masks, and each mask is
        /// spread into its bit array by Protocol.toBinary.
        /// </summary>
        public static short ReadDIAlarmStatus(CIO io, ref CmdDebug p, ref short alarmStatus, ref uint shortCircuitAlarm, ref uint diAlarm, byte[] shortBitArr, byte[] diBitArr)
        {
            short num = 0;
            short no_rec = 0;
            short error = 0;
            int idx = -1;
            string descr = string.Empty;
            string cmdName = string.Empty;
            string cmd = string.Empty;
            p.cmdType = -1;
            p.cmdName = "DI_ALARM_STATUS";
            string[] strArray = new string[] { "Disable", "Momentary", "Latch" };
            switch (io.useProtocol)
            {
                case 0:
                case -1:
                {
                    string str10 = string.Empty;
                    string pDevice = string.Empty;
                    if (io.module.moduleType == -1)
                    {
                        // Worked example: netAddress 1 gives "@01DI".
                        str10 = string.Format("@{0:X2}DI", io.netAddress);
                    }
                    p.cmd = str10;
                    if (io.hasOfflineCmdList && !io.module.remote8K)
                    {
                        idx = -1;
                        descr = "SET_ALARM_STATUS";
                        cmd = io.GetCmd(descr, ref idx);
                        if ((cmd == string.Empty) || (idx < 0))
                        {
                            error = 15;
                        }
                        else
                        {
                            Convert.ToChar(Convert.ToByte(cmd.Substring(cmd.Length - 3, 2), 0x10)).ToString();
                            // Offline, the reply is made up from the stored SET_ALARM_STATUS
                            // command. A 'D' at index 2 means disabled, an 'M' means momentary and
                            // an 'L' means latch, and both masks are zero. An entry matching none
                            // of these leaves pDevice empty.
                            if (cmd.Substring(2, 1) == "D")
                            {
                                pDevice = "!0100000";
                            }
                            else if (cmd.IndexOf("M") >= 0)
                            {
                                pDevice = "!0110000";
                            }
                            else if (cmd.IndexOf("L") >= 0)
                            {
                                pDevice = "!0120000";
                            }
                            error = 0;
                        }
                        // A missing list entry leaves error at 15.
                        // With no entry and the module offline, pDevice stays empty.
                    }
                    if (!io.isOffline)
                    {
                        error = IOAPI.doDCONCmd(io, p, ref num, str10, ref pDevice, ref no_rec);
                    }
                    // The reply layout is '!', two address digits, one mode digit, then two digits
                    // for each mask. Example: "!0110000" gives alarmStatus 1, shortCircuitAlarm 0
                    // and diAlarm 0.
                    if ((error == 0) && (pDevice[0] == '!'))
                    {
                        p.responseTime = no_rec;
                        p.rec = pDevice;
                        // Convert.ToInt16 and Convert.ToUInt32 with no base parse decimal here,
                        // unlike the hex parsing in the other readers. A field such as "12"
                        // becomes 12, not 0x12.
                        alarmStatus = Convert.ToInt16(pDevice.Substring(3, 1));
                        shortCircuitAlarm = Convert.ToUInt32(pDevice.Substring(4, 2));
                        diAlarm = Convert.ToUInt32(pDevice.Substring(6, 2));
                        Protocol.toBinary(shortCircuitAlarm, io.module.diCh, shortBitArr);
                        Protocol.toBinary(diAlarm, io.module.diCh, diBitArr);
                        if (io.hasOfflineCmdList && !io.module.remote8K)
                        {
                            idx = -1;
                            descr = string.Empty;
                            descr = "SET_ALARM_STATUS";
                            cmd = io.GetCmd(descr, ref idx);
                            if (alarmStatus == 0)
                            {
                                cmd = "40DA21F";
                            }
                            else if (alarmStatus == 1)
                            {
                                cmd = "40EAM21F";
                            }
                            else
                            {
                                cmd = "40EAL21F";
                            }
                            string result = io.UpdateCmd(ref idx, descr, cmd);
                            // pDevice is reused for the description text, for example "Momentary"
                            // for alarmStatus 1.
                            pDevice = strArray[alarmStatus];
                            io.UpdateDescr(ref io, descr, pDevice);
                            error = 0;
                        }
                        error = 0;
                    }
                    else if (error == 0)
                    {
                        error = 12;
                    }
                    return error;
                }
                case 1:
                case 2:
                case 3:
                {
                    // Fallback start 1 and address 0x105 for the alarm enable coil.
                    ushort startingAddress = 1;
                    ushort u16Address = 0x105;
                    byte[] rsp = new byte[1];
                    short num3 = 0;
                    // p is replaced before each sub-read, so each one is looked up and logged
                    // under its own name. Because p is passed by ref, the caller is left with the
                    // last one, "DI_ALARM".
                    p = new CmdDebug("");
                    p.cmdType = -1;
                    p.cmdName = "DI_ALARM_ENABLE_STATUS";
                    string str3 = string.Empty;
                    if (!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref startingAddress, ref u16Address))
                    {
                        Document.TLog(io.module.ID, p.cmdName + " not supported");
                        startingAddress = 1;
                        u16Address = 0x105;
                    }
                    // Reads one coil: 0 means alarms are disabled, and anything else leads on to
                    // the mode read.
                    error = ModFun.modReadCoils(io, ref p, startingAddress, u16Address, 1, 1, rsp);
                    if (error == 0)
                    {
                        p = new CmdDebug("");
                        p.cmdType = -1;
                        p.cmdName = "DI_ALARM_MODE";
                        num3 = rsp[0];
                        if (num3 == 0)
                        {
                            alarmStatus = 0;
                        }
                        else
                        {
                            short num4 = -1;
                            // startingAddress and u16Address go into this lookup still holding the
                            // enable-coil values. If the lookup fails, the address falls back to
                            // 0x106.
                            if (!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref startingAddress, ref u16Address))
                            {
                                Document.TLog(io.module.ID, p.cmdName + " not supported");
                                startingAddress = 1;
                                u16Address = 0x106;
                            }
                            // The mode coil's status code becomes the error. Coil 0 maps to
                            // Momentary (1) and coil 1 to Latch (2).
                            num4 = ModFun.modReadCoils(io, ref p, startingAddress, u16Address, 1, 1, rsp);
                            error = num4;
                            if (error == 0)
                            {
                                alarmStatus = (short) (rsp[0] + 1);
                            }
                        }
                        if (error == 0)
                        {
                            // Example: alarmStatus 2 stores the description "Latch".
                            descr = strArray[alarmStatus];
                            io.UpdateDescr(ref io, p.cmdName, descr);
                        }
                    }
                    // Holds the first failure from the enable or mode read, so the later reads can
                    // reuse error.
                    short modeError = error;
                    p = new CmdDebug("");
                    p.cmdType = -1;
                    p.cmdName = "DI_SHORT_CIRCUIT_ALARM";
                    // Again the previous addresses are passed in, with 0x248 as the fallback for
                    // the short-circuit coils.
                    if (!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref startingAddress, ref u16Address))
                    {
                        Document.TLog(io.module.ID, p.cmdName + " not supported");
                        startingAddress = 1;
                        u16Address = 0x248;
                    }
                    // The short-circuit and alarm reads below run even when the mode read fails.
                    // An error from the enable or mode read is returned ahead of the last read's.
                    error = ModFun.modReadCoils(io, ref p, startingAddress, u16Address, 3, 1, rsp);
                    if (error == 0)
                    {
                        // Only the first byte of the coil read is kept as the short-circuit mask.
                        shortCircuitAlarm = rsp[0];
                        Protocol.toBinary(shortCircuitAlarm, io.module.diCh, shortBitArr);
                    }
                    p = new CmdDebug("");
                    p.cmdType = -1;
                    p.cmdName = "DI_ALARM";
                    if (!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref startingAddress, ref u16Address))
                    {
                        Document.TLog(io.module.ID, p.cmdName + " not supported");
                        // The DI alarm coils fall back to address 0x240.
                        u16Address = 0x240;
                        startingAddress = 1;
                    }
                    error = ModFun.modReadCoils(io, ref p, startingAddress, u16Address, 3, 1, rsp);
                    if (error == 0)
                    {
                        // Only the first byte of the coil read is kept as the DI alarm mask.
                        diAlarm = rsp[0];
                        Protocol.toBinary(diAlarm, io.module.diCh, diBitArr);
                    }
                    if (modeError != 0)
                    {
                        error = modeError;
                    }
                    break;
                }
                default:
                {
                    error = 13;
                    return error;
                }
            }
            return error;
        }

        /// <summary>
        /// Reads the DI short-circuit state into val and bitArr. The ASCII path has no isOffline or
        /// offline-list branch, so doDCONCmd is called in every case.
        /// </summary>
        public static short ReadDIShortCircuit(CIO io, ref CmdDebug p, ref uint val, byte[] bitArr)
        {
            short num = 0;
            short no_rec = 0;
            short error = 0;
            p.cmdType = -1;
            p.cmdName = "DI_SHORT_CIRCUIT";
            switch (io.useProtocol)
            {
                case 0:
                case -1:
                {
                    string str10 = string.Empty;
                    string pDevice = string.Empty;
                    if (io.module.moduleType == -1)
                    {
                        // Worked example: netAddress 1 gives "$01B".
                        str10 = string.Format("${0:X2}B", io.netAddress);
                    }
                    p.cmd = str10;
                    error = IOAPI.doDCONCmd(io, p, ref num, str10, ref pDevice, ref no_rec);
                    if ((error == 0) && (pDevice[0] == '!'))
                    {
                        p.responseTime = no_rec;
                        p.rec = pDevice;
                        // Only the single character at position 3 is parsed, as decimal, so val is
                        // 0 to 9 on this path. Example: "!011" gives 1.
                        val = Convert.ToUInt32(pDevice.Substring(3, 1));
                        Protocol.toBinary(val, io.module.diCh, bitArr);
                    }
                    else if (error == 0)
                    {
                        error = 12;
                    }
                    return error;
                }
                case 1:
                case 2:
                case 3:
                {
                    // Fallback start 2 and address 0xE0 for the short-circuit coils.
                    ushort startingAddress = 2;
                    ushort u16Address = 0xe0;
                    byte[] rsp = new byte[1];
                    string name = string.Empty;
                    if (!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref startingAddress, ref u16Address))
                    {
                        Document.TLog(io.module.ID, p.cmdName + " not supported");
                        startingAddress = 2;
                        u16Address = 0xe0;
                    }
                    error = ModFun.modReadCoils(io, ref p, startingAddress, u16Address, 3, 1, rsp);
                    if (error == 0)
                    {
                        // On the Modbus path val is the whole first response byte, unlike the
                        // single digit taken on the ASCII path.
                        val = rsp[0];
                        Protocol.toBinary(val, io.module.diCh, bitArr);
                        error = 0;
                    }
                    break;
                }
                default:
                {
                    error = 13;
                    return error;
                }
            }
            return error;
        }

        public static short ClearDIAlarmLatch(CIO io, ref CmdDebug p)
        {
            short num = 0;
            short no_rec = 0;
            short error = 0;
            p.cmdType = 20;
            p.cmdName = "DI_ALARM_LATCH";
            switch (io.useProtocol)
            {
                case 0:
                case -1:
                {
                    string str10 = string.Empty;
                    string pDevice = string.Empty;
                    if (io.module.moduleType == -1)
                    {
                        // Worked example: netAddress 1 gives "@01CA".
                        str10 = string.Format("@{0:X2}CA", io.netAddress);
                    }
                    p.cmd = str10;
                    // Offline, the method reports success at once with a fixed "!01". That reply
                    // is not copied into p.rec, and nothing is stored in the offline list.
                    if (io.isOffline)
                    {
                        error = 0;
                        pDevice = "!01";
                    }
                    else
                    {
                        error = IOAPI.doDCONCmd(io, p, ref num, str10, ref pDevice, ref no_rec);
                        if (error == 0)
                        {
                            p.responseTime = no_rec;
                            p.rec = pDevice;
                            // The reply is checked only after a successful exchange, so an empty
                            // pDevice is not indexed when doDCONCmd fails.
                            if (pDevice[0] != '!')
                            {
                                error = 12;
                            }
                        }
                    }
                    return error;
                }
                case 1:
                case 2:
                case 3:
                {
                    ushort u16Address = 0x119;
                    byte[] rsp = new byte[1];
                    ushort num3 = 0;
                    string name = string.Empty;
                    if (!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref num3, ref u16Address))
                    {
                        Document.TLog(io.module.ID, p.cmdName + " not supported");
                        u16Address = 0x119;
                    }
                    // Writes true to the clear coil, which defaults to 0x119. The helper's status
                    // is returned as is.
                    error = ModFun.modWriteSingleCoil(io, ref p, u16Address, true);
                    break;
                }
                default:
                {
                    error = 13;
                    break;
                }
            }
            return error;
        }

        /// <summary>
        /// Sets the DI alarm mode. 0 disables alarms, 0x4D ('M') selects momentary, and any other
        /// value selects latch. Both paths use these three cases.
        /// </summary>
        public static short SetDIAlarmMode(CIO io, ref CmdDebug p, byte mode)
        {
            short num = 0;
            short no_rec = 0;
            short error = 0;
            // cmdName is not set on the ASCII path, so p keeps the name the caller gave it there.
            p.cmdType = 11;
            switch (io.useProtocol)
            {
                case 0:
                case -1:
                {
                    string str11 = string.Empty;
                    string pDevice = string.Empty;
                    // All ASCII work is inside this check. For any other module type the method
                    // sends nothing and returns 0.
                    if (io.module.moduleType == -1)
                    {
                        if (mode == 0)
                        {
                            // Worked examples for netAddress 1: mode 0 gives "@01DA", 0x4D gives
                            // "@01EAM", and any other value gives "@01EAL".
                            str11 = string.Format("@{0:X2}DA", io.netAddress);
                        }
                        else if (mode == 0x4d)
                        {
                            str11 = string.Format("@{0:X2}EAM", io.netAddress);
                        }
                        else
                        {
                            str11 = string.Format("@{0:X2}EAL", io.netAddress);
                        }
                        p.cmd = str11;
                        if (io.hasOfflineCmdList && !io.module.remote8K)
                        {
                            int num3 = -1;
                            string sTr = str11.Substring(3);
                            // Stored under "SET_ALARM_STATUS" with tail "DA", "EAM" or "EAL".
                            // ReadDIAlarmStatus looks in this entry for 'D', 'M' or 'L' when
                            // offline.
                            io.SetCmd(ref num3, string.Format("{0:X2}", Convert.ToByte(str11[0])), "SET_ALARM_STATUS", sTr, ref pDevice);
                            if (num3 < 0)
                            {
                                error = 15;
                            }
                            else
                            {
                                error = 0;
                            }
                        }
                        if (!io.isOffline)
                        {
                            // Sends p.cmd, which holds the same text as str11.
                            error = IOAPI.doDCONCmd(io, p, ref num, p.cmd, ref pDevice, ref no_rec);
                        }
                        if (error == 0)
                        {
                            p.responseTime = no_rec;
                            p.rec = pDevice;
                            if (pDevice[0] != '!')
                            {
                                error = 12;
                            }
                        }
                    }
                    return error;
                }
                case 1:
                case 2:
                case 3:
                {
                    ushort u16Address = 0x105;
                    byte[] rsp = new byte[1];
                    ushort num4 = 0;
                    // A fresh CmdDebug replaces the caller's p so the enable-coil lookup runs
                    // under "DI_ALARM_ENABLE_STATUS". The caller ends up with the last p made
                    // here.
                    p = new CmdDebug("");
                    p.cmdType = 11;
                    p.cmdName = "DI_ALARM_ENABLE_STATUS";
                    string name = string.Empty;
                    if (!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref num4, ref u16Address))
                    {
                        Document.TLog(io.module.ID, p.cmdName + " not supported");
                        u16Address = 0x105;
                    }
                    // The enable coil is written false only for mode 0, and true for any other
                    // mode.
                    if (mode == 0)
                    {
                        error = ModFun.modWriteSingleCoil(io, ref p, u16Address, false);
                    }
                    else
                    {
                        error = ModFun.modWriteSingleCoil(io, ref p, u16Address, true);
                    }
                    // The mode coil is written even for mode 0, and set to true then. Its status
                    // code becomes the result when the enable write succeeds.
                    if (error == 0)
                    {
                        p = new CmdDebug("");
                        p.cmdType = 11;
                        p.cmdName = "DI_ALARM_MODE";
                        // num4 and u16Address carry over from the enable lookup. If this lookup
                        // fails, the mode coil falls back to 0x106.
                        if (!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref num4, ref u16Address))
                        {
                            Document.TLog(io.module.ID, p.cmdName + " not supported");
                            u16Address = 0x106;
                        }
                        short statusCode = 0;
                        // Momentary (0x4D) writes false and any other mode writes true. This
                        // matches ReadDIAlarmStatus, which reads coil 0 as Momentary and 1 as
                        // Latch.
                        if (mode == 0x4d)
                        {
                            statusCode = ModFun.modWriteSingleCoil(io, ref p, u16Address, false);
                        }
                        else
                        {
                            statusCode = ModFun.modWriteSingleCoil(io, ref p, u16Address, true);
                        }
                        error = statusCode;
                    }
                    break;
                }
                default:
                {
                    error = 13;
                    return error;
                }
            }
            return error;
        }

        /// <summary>
        /// Sets the DO PWM mode for two groups, g0 and g1. The ASCII path sends g1 before g0, and
        /// the Modbus path packs them into one register.
        /// </summary>
        public static short SetDOPWMMode(CIO io, ref CmdDebug p, byte g0, byte g1)
        {
            short num = 0;
            short no_rec = 0;
            short error = 0;
            p.cmdType = 11;
            p.cmdName = "DO_PWM_MODE";
            switch (io.useProtocol)
            {
                case 0:
                case -1:
                {
                    string str10 = string.Empty;
                    string pDevice = string.Empty;
                    if (io.module.moduleType == -1)
                    {
                        // Worked example: netAddress 1, g1 0x12 and g0 0x34 give "$01PM1234".
                        str10 = string.Format("${0:X2}PM{1:X2}{2:X2}", io.netAddress, g1, g0);
                        p.cmd = str10;
                        if (io.hasOfflineCmdList && !io.module.remote8K)
                        {
                            int num3 = -1;
                            // The tail stored is "PM1234", with prefix "24" from '$'.
                            string sTr = str10.Substring(3);
                            io.SetCmd(ref num3, string.Format("{0:X2}", Convert.ToByte(str10[0])), "DO_PWM_MODE", sTr, ref pDevice);
                            if (num3 < 0)
                            {
                                error = 15;
                            }
                            else
                            {
                                error = 0;
                            }
                        }
                        // If the module is online the device reply replaces whatever SetCmd put in
                        // pDevice. If it is offline, pDevice must already hold a reply starting
                        // with '!' or the result is 12.
                        if (!io.isOffline)
                        {
                            error = IOAPI.doDCONCmd(io, p, ref num, p.cmd, ref pDevice, ref no_rec);
                        }
                        if (error == 0)
                        {
                            p.responseTime = no_rec;
                            p.rec = pDevice;
                            if (pDevice[0] != '!')
                            {
                                error = 12;
                            }
                        }
                    }
                    return error;
                }
                case 1:
                case 2:
                case 3:
                {
                    ushort u16Address = 0x1ec;
                    byte[] rsp = new byte[1];
                    // g1 is the high byte and g0 the low byte. Example: 0x12 and 0x34 give 0x1234.
                    short u16Val = (short) ((g1 << 8) | g0);
                    ushort num4 = 0;
                    string name = string.Empty;
                    if (!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref num4, ref u16Address))
                    {
                        Document.TLog(io.module.ID, p.cmdName + " not supported");
                        u16Address = 0x1ec;
                    }
                    // Writes the packed value to the register at u16Address, which defaults to
                    // 0x1EC, the same register GetDOPWMMode reads.
                    error = ModFun.modWriteInt(io, ref p, u16Address, u16Val);
                    break;
                }
                default:
                {
                    error = 13;
                    return error;
                }
            }
            return error;
        }

        /// <summary>
        /// Reads the DO PWM mode into g0 and g1. ASCII replies carry g1 then g0 as hex pairs, and
        /// the Modbus register holds g1 in its high byte.
        /// </summary>
        public static short GetDOPWMMode(CIO io, ref CmdDebug p, ref byte g0, ref byte g1)
        {
            short num = 0;
            short no_rec = 0;
            short error = 0;
            int idx = -1;
            string descr = string.Empty;
            string cmdName = string.Empty;
            string cmd = string.Empty;
            p.cmdType = 10;
            p.cmdName = "DO_PWM_MODE";
            switch (io.useProtocol)
            {
                case 0:
                case -1:
                {
                    string str10 = string.Empty;
                    string str11 = string.Empty;
                    string str12 = string.Empty;
                    string str13 = string.Empty;
                    string str14 = string.Empty;
                    string str15 = string.Empty;
                    // All ASCII work is inside this check. For any other module type the method
                    // returns 0 without touching g0 or g1.
                    if (io.module.moduleType == -1)
                    {
                        str10 = string.Format("${0:X2}PM", io.netAddress);
                        p.cmd = str10;
                        if (io.hasOfflineCmdList && !io.module.remote8K)
                        {
                            idx = -1;
                            cmdName = string.Empty;
                            // The list name here is "DO_PWM_MODE", the name SetDOPWMMode stores
                            // under. Reads only find entries saved under this exact name.
                            cmdName = string.Format("DO_PWM_MODE", new object[0]);
                            cmd = io.GetCmd(cmdName, ref idx);
                            if ((cmd == string.Empty) || (idx < 0))
                            {
                                error = 15;
                            }
                            else
                            {
                                // Rebuilds the reply from the stored entry. Example: "24PM123421F"
                                // gives '!' from "21" and "1234" from Substring(4, 4), so
                                // netAddress 1 yields "!011234".
                                str14 = Convert.ToChar(Convert.ToByte(cmd.Substring(cmd.Length - 3, 2), 0x10)).ToString();
                                str15 = cmd.Substring(4, 4);
                                str12 = string.Format("{0}{1:X2}{2}", str14, io.netAddress, str15);
                                error = 0;
                            }
                        }
                        if (!io.isOffline)
                        {
                            error = IOAPI.doDCONCmd(io, p, ref num, str10, ref str12, ref no_rec);
                        }
                        if (error == 0)
                        {
                            p.responseTime = no_rec;
                            p.rec = str12;
                            // The reply is indexed only after a successful exchange. An empty
                            // reply with status 0 still throws here.
                            if (str12[0] != '!')
                            {
                                error = 12;
                            }
                            else
                            {
                                // Example: "!011234" gives g1 = 0x12 and g0 = 0x34.
                                g1 = Convert.ToByte(str12.Substring(3, 2), 0x10);
                                g0 = Convert.ToByte(str12.Substring(5, 2), 0x10);
                                if (io.hasOfflineCmdList && !io.module.remote8K)
                                {
                                    idx = -1;
                                    cmdName = string.Empty;
                                    cmdName = string.Format("DO_PWM_MODE", new object[0]);
                                    cmd = io.GetCmd(cmdName, ref idx);
                                    string str17 = str12.Substring(3);
                                    cmd = "24PM" + str17 + "21F";
                                    string result = io.UpdateCmd(ref idx, cmdName, cmd);
                                    // The description lists g0 first, for example "34h, 12h".
                                    descr = g0.ToString("X2") + "h, " + g1.ToString("X2") + "h";
                                    io.UpdateDescr(ref io, cmdName, descr);
                                }
                                error = 0;
                            }
                        }
                    }
                    return error;
                }
                case 1:
                case 2:
                case 3:
                {
                    // Fallback start 4 and address 0x1EC for the PWM mode register.
                    ushort startingAddress = 4;
                    ushort u16Address = 0x1ec;
                    string name = string.Empty;
                    if (!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref startingAddress, ref u16Address))
                    {
                        Document.TLog(io.module.ID, p.cmdName + " not supported");
                        startingAddress = 4;
                        u16Address = 0x1ec;
                    }
                    ushort u16Hexadecimal = 0;
                    error = ModFun.modReadInt(io, ref p, startingAddress, u16Address, ref u16Hexadecimal);
                    if (error == 0)
                    {
                        // Splits the register. Example: 0x1234 gives g1 = 0x12 and g0 = 0x34.
                        g1 = (byte) (u16Hexadecimal >> 8);
                        g0 = (byte) (u16Hexadecimal & 0xff);
                        descr = g0.ToString("X2") + "h, " + g1.ToString("X2") + "h";
                        io.UpdateDescr(ref io, p.cmdName, descr);
                    }
                    break;
                }
                default:
                {
                    error = 13;
                    break;
                }
            }
            return error;
        }

        /// <summary>
        /// Sets the DI filter time. Module ID "608532" takes four hex digits and other modules take
        /// two. The Modbus path writes the value to one register.
        /// </summary>
        public static short SetDIFilterTime(CIO io, ref CmdDebug p, ushort filterTime)
        {
            short num = 0;
            short no_rec = 0;
            short error = 0;
            p.cmdType = 11;
            p.cmdName = "FILTER_WIDTH";
            switch (io.useProtocol)
            {
                case 0:
                case -1:
                {
                    string str10 = string.Empty;
                    string pDevice = string.Empty;
                    if (io.module.moduleType == -1)
                    {
                        // Worked example for filterTime 10 and netAddress 1: module "608532" gives
                        // "~01SF000A", and other modules give "~01SF0A". X2 pads to at least two
                        // digits, so values above 0xFF print more.
                        if (io.module.ID == "608532")
                        {
                            str10 = string.Format("~{0:X2}SF{1:X4}", io.netAddress, filterTime);
                        }
                        else
                        {
                            str10 = string.Format("~{0:X2}SF{1:X2}", io.netAddress, filterTime);
                        }
                    }
                    p.cmd = str10;
                    if (io.hasOfflineCmdList && !io.module.remote8K)
                    {
                        int num3 = -1;
                        // The tail after the address, for example "SF000A", is stored with prefix
                        // "7E" from '~'.
                        string sTr = str10.Substring(3);
                        // Stored as "FILTER_WIDTH", the name GetDIFilterTime looks up.
                        io.SetCmd(ref num3, string.Format("{0:X2}", Convert.ToByte(str10[0])), "FILTER_WIDTH", sTr, ref pDevice);
                        if (num3 < 0)
                        {
                            error = 15;
                        }
                        else
                        {
                            error = 0;
                        }
                    }
                    if (!io.isOffline)
                    {
                        error = IOAPI.doDCONCmd(io, p, ref num, str10, ref pDevice, ref no_rec);
                    }
                    // A failed exchange returns its own status unchanged. A reply of any other
                    // form with status 0 becomes 12.
                    if ((error == 0) && (pDevice[0] == '!'))
                    {
                        p.responseTime = no_rec;
                        p.rec = pDevice;
                    }
                    else if (error == 0)
                    {
                        error = 12;
                    }
                    return error;
                }
                case 1:
                case 2:
                case 3:
                {
                    ushort u16Address = 0x1f1;
                    ushort[] sourceArray = new ushort[14];
                    ushort num4 = 0;
                    string name = string.Empty;
                    if (!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref num4, ref u16Address))
                    {
                        Document.TLog(io.module.ID, p.cmdName + " not supported");
                        u16Address = 0x1f1;
                    }
                    // The cast to short keeps all 16 bits, so a value such as 40000 reaches the
                    // register unchanged.
                    error = ModFun.modWriteInt(io, ref p, u16Address, (short) filterTime);
                    break;
                }
                default:
                {
                    error = 13;
                    break;
                }
            }
            return error;
        }

        /// <summary>
        /// Reads the DI filter time. It parses 4 or 2 hex digits depending on the module ID, using
        /// the same rule as SetDIFilterTime.
        /// </summary>
        public static short GetDIFilterTime(CIO io, ref CmdDebug p, ref ushort filterTime)
        {
            // p is tagged as a config read under "FILTER_WIDTH", the name used by SetDIFilterTime
            // and by the offline list.
            short num = 0;
            short no_rec = 0;
            short error = 0;
            int idx = -1;
            string descr = string.Empty;
            string cmdName = string.Empty;
            string cmd = string.Empty;
            p.cmdType = 10;
            p.cmdName = "FILTER_WIDTH";
            switch (io.useProtocol)
            {
                case 0:
                case -1:
                {
                    string str10 = string.Empty;
                    string str11 = string.Empty;
                    if (io.module.moduleType == -1)
                    {
                        // Worked example: netAddress 1 gives "~01SF".
                        str10 = string.Format("~{0:X2}SF", io.netAddress);
                    }
                    p.cmd = str10;
                    if (io.hasOfflineCmdList && !io.module.remote8K)
                    {
                        idx = -1;
                        cmdName = "FILTER_WIDTH";
                        cmd = io.GetCmd(cmdName, ref idx);
                        if ((cmd == string.Empty) || (idx < 0))
                        {
                            error = 15;
                        }
                        else
                        {
                            // Example: entry "7ESF000A21F" on module "608532" gives '!' and
                            // "000A", so netAddress 1 yields "!01000A". On other modules the entry
                            // "7ESF0A21F" yields "!010A".
                            string str6 = Convert.ToChar(Convert.ToByte(cmd.Substring(cmd.Length - 3, 2), 0x10)).ToString();
                            string str7 = string.Empty;
                            if (io.module.ID == "608532")
                            {
                                str7 = cmd.Substring(4, 4);
                            }
                            else
                            {
                                str7 = cmd.Substring(4, 2);
                            }
                            str11 = string.Format("{0}{1:X2}{2}", str6, io.netAddress, str7);
                            error = 0;
                        }
                        // A missing list entry leaves error at 15. Offline with
                        // no entry, str11 stays empty.
                    }
                    if (!io.isOffline)
                    {
                        error = IOAPI.doDCONCmd(io, p, ref num, str10, ref str11, ref no_rec);
                    }
                    if ((error == 0) && (str11[0] == '!'))
                    {
                        p.responseTime = no_rec;
                        p.rec = str11;
                        if (io.module.ID == "608532")
                        {
                            // Example: "!01000A" gives filterTime = 0x000A = 10.
                            filterTime = Convert.ToUInt16(str11.Substring(3, 4), 0x10);
                        }
                        else
                        {
                            filterTime = Convert.ToUInt16(str11.Substring(3, 2), 0x10);
                        }
                        if (io.hasOfflineCmdList && !io.module.remote8K)
                        {
                            idx = -1;
                            cmdName = "FILTER_WIDTH";
                            cmd = io.GetCmd(cmdName, ref idx);
                            string sTr = str11.Substring(3);
                            cmd = "7ESF" + sTr + "21F";
                            string result = io.UpdateCmd(ref idx, cmdName, cmd);
                            // The description is the decimal value with "ms", for example "10ms".
                            descr = filterTime.ToString() + "ms";
                            io.UpdateDescr(ref io, cmdName, descr);
                        }
                    }
                    else if (error == 0)
                    {
                        error = 12;
                    }
                    return error;
                }
                case 1:
                case 2:
                case 3:
                {
                    // Fallback start 3 and address 0x1F1, the register SetDIFilterTime writes.
                    ushort startingAddress = 3;
                    ushort u16Address = 0x1f1;
                    string name = string.Empty;
                    if (!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref startingAddress, ref u16Address))
                    {
                        Document.TLog(io.module.ID, p.cmdName + " not supported");
                        startingAddress = 3;
                        u16Address = 0x1f1;
                    }
                    ushort num6 = 0;
                    error = ModFun.modReadInt(io, ref p, startingAddress, u16Address, ref num6);
                    if (error == 0)
                    {
                        filterTime = num6;
                        descr = filterTime.ToString() + "ms";
                        io.UpdateDescr(ref io, p.cmdName, descr);
                    }
                    break;
                }
                default:
                {
                    error = 13;
                    break;
                }
            }
            return error;
        }

        /// <summary>
        /// Sets the DI period timeout as four hex digits on the ASCII path, or as one register
        /// write on the Modbus path.
        /// </summary>
        public static short SetDIPeriodTimeout(CIO io, ref CmdDebug p, ushort timeout)
        {
            short num = 0;
            short no_rec = 0;
            short error = 0;
            p.cmdType = 11;
            p.cmdName = "DI_PERIOD_TIMEOUT";
            switch (io.useProtocol)
            {
                case 0:
                case -1:
                {
                    string str10 = string.Empty;
                    string pDevice = string.Empty;
                    if (io.module.moduleType == -1)
                    {
                        // Worked example: netAddress 1 and timeout 200 give "~01PT00C8".
                        str10 = string.Format("~{0:X2}PT{1:X4}", io.netAddress, timeout);
                    }
                    p.cmd = str10;
                    if (io.hasOfflineCmdList && !io.module.remote8K)
                    {
                        int num3 = -1;
                        string sTr = string.Empty;
                        // The tail stored under "DI_PERIOD_TIMEOUT" is "PT00C8", with prefix "7E".
                        sTr = str10.Substring(3);
                        string cmdName = "DI_PERIOD_TIMEOUT";
                        io.SetCmd(ref num3, string.Format("{0:X2}", Convert.ToByte(str10[0])), cmdName, sTr, ref pDevice);
                        if (num3 < 0)
                        {
                            error = 15;
                        }
                        else
                        {
                            error = 0;
                        }
                    }
                    if (!io.isOffline)
                    {
                        error = IOAPI.doDCONCmd(io, p, ref num, str10, ref pDevice, ref no_rec);
                    }
                    // With status 0, a reply not starting with '!' becomes 12. Any other status
                    // passes through unchanged.
                    if ((error == 0) && (pDevice[0] == '!'))
                    {
                        p.responseTime = no_rec;
                        p.rec = pDevice;
                    }
                    else if (error == 0)
                    {
                        error = 12;
                    }
                    return error;
                }
                case 1:
                case 2:
                case 3:
                {
                    ushort u16Address = 0x1f2;
                    ushort[] sourceArray = new ushort[14];
                    ushort num4 = 0;
                    string name = string.Empty;
                    if (!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref num4, ref u16Address))
                    {
                        Document.TLog(io.module.ID, p.cmdName + " not supported");
                        u16Address = 0x1f2;
                    }
                    // Writes to the register at u16Address, which defaults to 0x1F2, the same
                    // register GetDIPeriodTimeout reads. The cast keeps all 16 bits.
                    error = ModFun.modWriteInt(io, ref p, u16Address, (short) timeout);
                    break;
                }
                default:
                {
                    error = 13;
                    break;
                }
            }
            return error;
        }

        /// <summary>
        /// Reads the DI period timeout as four hex digits.
        /// </summary>
        public static short GetDIPeriodTimeout(CIO io, ref CmdDebug p, ref ushort timeout)
        {
            short num = 0;
            short no_rec = 0;
            short error = 0;
            int idx = -1;
            string descr = string.Empty;
            string cmdName = string.Empty;
            string cmd = string.Empty;
            p.cmdType = 10;
            p.cmdName = "DI_PERIOD_TIMEOUT";
            switch (io.useProtocol)
            {
                case 0:
                case -1:
                {
                    string str10 = string.Empty;
                    string str11 = string.Empty;
                    if (io.module.moduleType == -1)
                    {
                        // Worked example: netAddress 1 gives "~01PT".
                        str10 = string.Format("~{0:X2}PT", io.netAddress);
                    }
                    p.cmd = str10;
                    idx = -1;
                    if (io.hasOfflineCmdList && !io.module.remote8K)
                    {
                        cmdName = "DI_PERIOD_TIMEOUT";
                        cmd = io.GetCmd(cmdName, ref idx);
                        if ((cmd == string.Empty) || (idx < 0))
                        {
                            error = 15;
                        }
                        else
                        {
                            // Example: entry "7EPT00C821F" gives '!' and "00C8", so netAddress 1
                            // yields "!0100C8".
                            string str6 = Convert.ToChar(Convert.ToByte(cmd.Substring(cmd.Length - 3, 2), 0x10)).ToString();
                            string str7 = cmd.Substring(4, 4);
                            str11 = string.Format("{0}{1:X2}{2}", str6, io.netAddress, str7);
                            error = 0;
                        }
                    }
                    if (!io.isOffline)
                    {
                        error = IOAPI.doDCONCmd(io, p, ref num, str10, ref str11, ref no_rec);
                    }
                    if ((error == 0) && (str11[0] == '!'))
                    {
                        p.responseTime = no_rec;
                        p.rec = str11;
                        // Example: "!0100C8" gives timeout = 0xC8 = 200.
                        timeout = Convert.ToUInt16(str11.Substring(3, 4), 0x10);
                        if (io.hasOfflineCmdList && !io.module.remote8K)
                        {
                            idx = -1;
                            cmdName = "DI_PERIOD_TIMEOUT";
                            cmd = io.GetCmd(cmdName, ref idx);
                            string sTr = str11.Substring(3);
                            cmd = "7EPT" + sTr + "21F";
                            string result = io.UpdateCmd(ref idx, "DI_PERIOD_TIMEOUT", cmd);
                        }
                        // Unlike the other ASCII getters, the description is updated after every
                        // valid reply, not only when an offline list is kept. Example: 200 gives
                        // "200ms".
                        descr = timeout.ToString() + "ms";
                        io.UpdateDescr(ref io, p.cmdName, descr);
                    }
                    else if (error == 0)
                    {
                        error = 12;
                    }
                    // This branch breaks rather than returning, and it reaches the same final
                    // return.
                    break;
                }
                case 1:
                case 2:
                case 3:
                {
                    // Fallback start 3 and address 0x1F2, the register SetDIPeriodTimeout writes.
                    ushort startingAddress = 3;
                    ushort u16Address = 0x1f2;
                    string name = string.Empty;
                    if (!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref startingAddress, ref u16Address))
                    {
                        Document.TLog(io.module.ID, p.cmdName + " not supported");
                        startingAddress = 3;
                        u16Address = 0x1f2;
                    }
                    ushort num6 = 0;
                    error = ModFun.modReadInt(io, ref p, startingAddress, u16Address, ref num6);
                    if (error == 0)
                    {
                        timeout = num6;
                        descr = timeout.ToString() + "ms";
                        io.UpdateDescr(ref io, p.cmdName, descr);
                    }
                    break;
                }
                default:
                {
                    error = 13;
                    break;
                }
            }
            return error;
        }
    }
}
