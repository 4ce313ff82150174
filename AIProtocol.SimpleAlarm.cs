/*
 * Reads and writes module alarm settings over either DCON text commands or Modbus: digital-output
 * power-on and safe values, a PIR alarm flag, AI alarm latches, AI high/low alarm limits and the
 * AI alarm mode. Each method fills the caller's CmdDebug record p with a command type and name,
 * picks a path from io.useProtocol, sends through IOAPI or ModFun, and returns a short error code.
 * On DCON paths with an offline command list, entries are read or stored through io.GetCmd, SetCmd
 * and UpdateCmd, and a reply may be built locally; the live exchange replaces it only when
 * io.isOffline is false. GetSimpleAI_AlarmLimit records decimal places in io.module.alarmDotPoint,
 * and SetSimpleAI_AlarmLimit later uses them to format a limit, so a read before a write makes the
 * written text match what the module returned. Modbus paths use hard-coded addresses chosen by
 * module ID whenever ModbusTool.GetModbusCmd returns false.
 */
using System;

namespace LANNOTRA
{
    // AI Protocol //
    public static partial class AIProtocol
    {
        /// <summary>
        /// Reads the power-on value into PO and the safe value into SA. On DCON one command returns
        /// both. On Modbus they are two separate reads, and only the second read's error code is
        /// returned.
        /// </summary>
        public static short GetPower_Safe_AI ( CIO io,ref CmdDebug p,  ref ushort PO, ref ushort SA )
        {
            short totalOk = 0;
            short responseTime = 0;
            short err = 0;
            int whichCmd = -1;
            string msg = string.Empty;
            string _str = string.Empty;
            string _str1 = string.Empty;
            // These settings go into the caller's record. The Modbus branch discards that record
            // and replaces it with new CmdDebug objects.
            p.cmdType = 10;
            p.cmdName = "DO_POWER_ON_SAFE_VALUE";
            // Every useProtocol value below Modbus_RTU takes this DCON path, including the -1 that
            // the switch-based methods pair with DCON.
            if (io.useProtocol < (short)ProtocolID.Modbus_RTU)//DCON
            {
                string tsCmd = string.Empty;
                string recDCON = string.Empty;
                if (io.module.moduleType == (int)ModuleType.SlotIO)
                {
                    // For example, net address 0x05 gives "~054". tsCmd stays empty for any module
                    // type other than SlotIO.
                    tsCmd = string.Format("~{0:X2}4", io.netAddress);
                }


                p.cmd = tsCmd;
                // With an offline command list, a reply is built from the stored
                // DO_POWER_ON_SAFE_VALUE entry, so the parsing below works without a live
                // exchange.
                if (io.hasOfflineCmdList && !io.module.remote8K)
                {
                    whichCmd = -1;
                    _str1 = io.GetCmd("DO_POWER_ON_SAFE_VALUE", ref whichCmd);
                    // A missing entry leaves recDCON empty and err set to ID_NOT_FOUND. The live
                    // call below still runs when the module is online.
                    if (_str1 == string.Empty || whichCmd < 0) err = (short)ErrCode.ID_NOT_FOUND;
                    else
                    {
                        // The two hex digits that sit three characters from the end of the stored
                        // entry are read as a byte value, and the character with that code becomes
                        // the first character of the reply.
                        _str = Convert.ToChar(Convert.ToByte(_str1.Substring(_str1.Length - 3, 2), 16)).ToString();
                        string _str2 = _str1.Substring(3, 4);
                        // The built reply has the same layout as a live one: a lead character, the
                        // net address as two hex digits, then four data characters copied from
                        // position 3 of the stored entry.
                        recDCON = string.Format("{0}{1:X2}{2}", _str, io.netAddress, _str2);

                        err = Var.LANNOTRA_SUCCESS;
                    }
                }
                // When online, the live exchange overwrites both err and recDCON. Any locally
                // built reply counts only when offline.
                if (!io.isOffline)
                {
                    err = IOAPI.doDCONCmd(io, p, ref totalOk, p.cmd, ref recDCON,
                                                                        ref responseTime);
                }
                if (err == Var.LANNOTRA_SUCCESS)
                {
                    p.responseTime = responseTime;
                    p.rec = recDCON;
                    // Only a reply that starts with the normal delimiter is parsed. Any other
                    // first character yields INCORRECT_FORMAT, and PO and SA are left unchanged.
                    if (recDCON[0] == (char)Var.Delimiter.DCNormalDelimiter)
                    {
                        // Characters 3–4 give PO and characters 5–6 give SA, each read as hex. For
                        // example, data "A5F0" gives PO 0xA5 = 165 and SA 0xF0 = 240.
                        PO = Convert.ToUInt16(recDCON.Substring(3, 2), 16);
                        SA = Convert.ToUInt16(recDCON.Substring(5, 2), 16);

                        // The stored entry, its description and the module's doPattern cache are
                        // refreshed only when an offline command list is in use.
                        if (io.hasOfflineCmdList && !io.module.remote8K)
                        {
                            whichCmd = -1;
                            _str1 = io.GetCmd("DO_POWER_ON_SAFE_VALUE", ref whichCmd);
                            // Everything after the lead character and the two address digits is
                            // kept, so a later offline read can copy it back from position 3.
                            string updateValue = recDCON.Substring(3);
                            _str1 = "7E5" + updateValue + "21F";
                            string readResult = io.UpdateCmd(ref whichCmd, "DO_POWER_ON_SAFE_VALUE", _str1);
                            // For example, PO 0xA5 and SA 0xF0 give "Power on value A5h, Safe
                            // value F0h".
                            msg = "Power on value " + PO.ToString("X2") + "h, Safe value " + SA.ToString("X2") + "h";
                            io.UpdateDescr(ref io, "DO_POWER_ON_SAFE_VALUE", msg);
                            io.module.doPattern.SafeValue = (ushort)SA;
                            io.module.doPattern.PowerOnValue = (ushort)PO;
                        }
                        err = Var.LANNOTRA_SUCCESS;
                    }
                    else err = (short)ErrCode.INCORRECT_FORMAT;
                }
            }
            else //Modbus
            {
                // Because p is passed by ref, the caller is left holding the record of the last
                // Modbus command sent.
                p = new CmdDebug("");
                ushort addr = 1;
                ushort regs = 0;
                string __str = string.Empty;
                // XV modules skip this whole block. SA keeps the caller's value and
                // doPattern.SafeValue is not touched, but the power-on read below still runs.
                if (io.module.ID.IndexOf("XV") < 0)// XV series modules don't support the safe value
                {
                    p.cmdType = 10;
                    p.cmdName = "MF_DO_SAFE_VALUE";
                    if (io.module.ID.IndexOf("XV") < 0)// XV series modules don't support the safe value
                    {
                        // In this call addr fills the slot that other methods fill with a function
                        // code, and regs fills the address slot. When the lookup returns false,
                        // both are replaced with fixed values.
                        if (!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref addr, ref regs))
                        {
                            Document.TLog(io.module.ID, p.cmdName + " not supported");

                            // Resetting addr means the fallback frame uses 1 no matter what the
                            // failed lookup left in it.
                            addr = 1;

                            // The start address depends on the module ID: the listed IDs use
                            // 0x0080 and every other module uses 0x0060.
                            if (io.module.ID == "Z2026" || io.module.ID == "2002" ||
                                io.module.ID == "7002" || io.module.ID.IndexOf("DL30") >= 0 ||
                                io.module.ID == "XV308" || io.module.ID == "XV310" || io.module.ID.IndexOf("CL203")>=0
                                )
                                regs = 0x0080;
                            else
                                regs = 0x0060;

                            // The frame is built as hex text: net address, addr, the high and low
                            // bytes of regs, 00, then the DO channel count. For example, address
                            // 1, regs 0x0060 and 8 channels give "01 01 00 60 00 08".
                            p.cmd = string.Format("{0:X2} {1:X2} {2:X2} {3:X2} 00 {4:X2}",
                                                io.netAddress, addr, regs / 256, regs % 256,
                                                (int)io.module.doCh);

                            // The 1024-byte buffer receives the raw reply, and totalOk reports how
                            // many of its bytes are valid for the debug text.
                            byte[] cmdByte = Protocol.ModbusStrToByte(p.cmd);
                            byte[] r = new byte[1024];
                            err = IOAPI.doModbusCmd(io, p, (short)cmdByte.Length, cmdByte, ref totalOk, r, ref responseTime);

                            if (err == Var.LANNOTRA_SUCCESS)
                            {
                                // Only the byte at index 3 of the reply is kept, so SA holds a
                                // single byte.
                                SA = r[3];
                                p.responseTime = responseTime;
                                p.rec = Protocol.ModbusByteToStr(r, totalOk);
                                err = Var.LANNOTRA_SUCCESS;
                            }
                            else
                            {
                                // On failure the timing and whatever bytes arrived are still
                                // recorded, so the debug record shows the failed exchange.
                                p.responseTime = responseTime;
                                p.rec = Protocol.ModbusByteToStr(r, totalOk);
                            }
                        }
                        else
                        {
                            // When the lookup succeeds, coils are read instead, one per DO
                            // channel, into a one-byte buffer whose first byte becomes SA.
                            byte[] modbusValues = new byte[1];
                            short count = (short)io.module.doCh;
                            err = ModFun.modReadCoils(io, ref p, addr, regs, count, 1, modbusValues);

                            if (err == Var.LANNOTRA_SUCCESS)
                            {
                                SA = (ushort)modbusValues[0];

                                err = Var.LANNOTRA_SUCCESS;
                            }
                        }
                        // This runs whether or not the read succeeded, so after a failure the SA
                        // passed in by the caller is cached and described.
                        io.module.doPattern.SafeValue = (ushort)SA;
                        msg = SA.ToString("X2") + "h";
                        io.UpdateDescr(ref io, p.cmdName, msg);
                    }
                }
                // The power-on read starts a fresh record. The addr and regs left by the
                // safe-value step are passed in again as the starting values for this lookup.
                p = new CmdDebug("");
                p.cmdType = 10;
                p.cmdName = "MF_DO_POWER_ON";
                if (!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref addr, ref regs))
                {
                    Document.TLog(io.module.ID, p.cmdName + " not supported");

                    addr = 1;

                    // Z2026 and the DL30 and CL203 families read from 0x00A0. Every other module
                    // reads from 0x00C0.
                    if (io.module.ID == "Z2026" || 
                        io.module.ID.IndexOf("DL30")>=0 || io.module.ID.IndexOf("CL203")>=0)
                        regs = 0x00A0;
                    else
                        regs = 0x00C0;

                    // The frame layout is the same as for the safe value; only the start address
                    // differs.
                    p.cmd = string.Format("{0:X2} {1:X2} {2:X2} {3:X2} 00 {4:X2}",
                                          io.netAddress, addr, regs / 256, regs % 256,
                                          (int)io.module.doCh);

                    byte[] cmdByte = Protocol.ModbusStrToByte(p.cmd);
                    byte[] r = new byte[1024];
                    err = IOAPI.doModbusCmd(io, p, (short)cmdByte.Length, cmdByte, ref totalOk, r, ref responseTime);

                    if (err == Var.LANNOTRA_SUCCESS)
                    {
                        // As with SA, only reply byte 3 is kept.
                        PO = r[3];

                        p.responseTime = responseTime;
                        p.rec = Protocol.ModbusByteToStr(r, totalOk);
                        err = Var.LANNOTRA_SUCCESS;
                    }
                    else
                    {
                        p.responseTime = responseTime;
                        p.rec = Protocol.ModbusByteToStr(r, totalOk);
                    }
                }
                else
                {
                    // When the lookup succeeds, the power-on pattern comes from a coil read of
                    // doCh coils, and its first byte becomes PO.
                    byte[] modbusValues = new byte[1];
                    short count = (short)io.module.doCh;
                    err = ModFun.modReadCoils(io, ref p, addr, regs, count, 1, modbusValues);

                    if (err == Var.LANNOTRA_SUCCESS)
                    {
                        PO = (ushort)modbusValues[0];

                        err = Var.LANNOTRA_SUCCESS;
                    }
                }
                
                // This is stored even when the read failed. The err returned here belongs to the
                // power-on read alone, because it overwrote the safe-value result.
                io.module.doPattern.PowerOnValue = (ushort)PO;
                msg = PO.ToString("X2") + "h";
                io.UpdateDescr(ref io, p.cmdName, msg);
            }
            return err;
        }

        /// <summary>
        /// Reads a single PIR alarm flag into alarmON. A fresh CmdDebug replaces the caller's
        /// record, so its fields reflect only this call.
        /// </summary>
        public static short GetPIR_High_AlarmON(CIO io, ref CmdDebug p, ref short alarmON)
        {
            short totalOk = 0;
            short responseTime = 0;
            short err = 0;

            p = new CmdDebug("");
            p.cmdType = -1;
            p.cmdName = "PIR_ALARM_ON";

            switch (io.useProtocol)
            {
                // -1 is handled the same as DCON.
                case -1:
                case (short)ProtocolID.DCON:
                    string tsCmd = string.Empty;
                    string _str = string.Empty;
                    if (io.module.moduleType == (int)ModuleType.SlotIO)
                    {
                        // For example, net address 0x05 gives "@05RAO". Module types other than
                        // SlotIO send an empty command.
                        tsCmd = string.Format("@{0:X2}RAO", io.netAddress);
                    }

                    p.cmd = tsCmd;
                    if (io.hasOfflineCmdList && !io.module.remote8K)
                    {
                        // This fixed placeholder is parsed exactly like a live reply. Characters
                        // 3–4 are "00", so offline use yields alarmON 0.
                        _str = "!010000";
                        err = Var.LANNOTRA_SUCCESS;
                    }
                    // When online, the live reply replaces the placeholder and err.
                    if (!io.isOffline)
                    {
                        err = IOAPI.doDCONCmd(io, p, ref totalOk, tsCmd,
                                                                             ref _str, ref responseTime);
                    }
                    if (err == Var.LANNOTRA_SUCCESS)
                    {
                        p.responseTime = responseTime;
                        p.rec = _str;
                        if (_str[0] == (char)Var.Delimiter.DCNormalDelimiter)
                        {
                            // Characters 3–4 of the reply are read as hex into alarmON.
                            alarmON = Convert.ToInt16(_str.Substring(3, 2), 16);
                            err = Var.LANNOTRA_SUCCESS;
                        }
                        else err = (short)ErrCode.INCORRECT_FORMAT;
                    }
                    break;

                case (short)ProtocolID.Modbus_RTU:
                case (short)ProtocolID.Modbus_ASCII:
                case (short)ProtocolID.Modbus_TCP:
                    short h_err = 0;
                    p = new CmdDebug("");
                    p.cmdType = -1;
                    p.cmdName = "PIR_ALARM_ON";
             
                    // These are the defaults kept if the lookup cannot supply values: 304 as the
                    // coil address and 1 in the other slot.
                    ushort addr = 1;
                    ushort regs = 304;
                    byte[] tmp = new byte[2];
                    string _str_tmp = string.Empty;

                    // A failed lookup is only logged. The read still goes ahead with whatever
                    // values addr and regs hold.
                    if (!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref addr, ref regs))
                    {
                        Document.TLog(io.module.ID, p.cmdName + " not supported");
                    }

                    // One coil is read into a two-byte buffer, and alarmON takes the first byte.
                    err = ModFun.modReadCoils(io, ref p, addr, regs, (short)1, 1, tmp);

                    if (err == Var.LANNOTRA_SUCCESS)
                    {

                        alarmON = tmp[0];
                    }
                    break;
             
                default:
                    // Any protocol value not listed above returns 13 without sending anything.
                    err = 13;
                    break;
            }

            return err;
        }

        /// <summary>
        /// Clears the AI alarm latch, either for one channel and one side (low or high) or for all
        /// channels. Nothing is read back except the DCON delimiter check.
        /// </summary>
        public static short ClearAI_AlarmLatch ( CIO io, ref CmdDebug p,  short hilo, short chIndex )
        {
            short totalOk = 0;
            short responseTime = 0;
            short err = 0;

            p.cmdType = 20;
            // The name ends in ALARM_LATCH, with the channel and side text put in front only when
            // a specific channel is given.
            if (chIndex == -1)
                p.cmdName = "ALARM_LATCH";
            else
                p.cmdName = Var.CHStr(chIndex) + Var.HiLoStr[hilo] + "ALARM_LATCH";
            switch (io.useProtocol)
            {
                case -1:
                case (short)ProtocolID.DCON:
                    if (io.module.moduleType == (int)ModuleType.SlotIO)
                    {
                        string tsCmd = string.Empty;
                        string _str = string.Empty;
                        // PIR130/230/131/231 modules always get channel 0. This runs after the
                        // name is built, so the name still shows the requested channel, and a -1
                        // also becomes 0, which means these modules never get the all-channel CA
                        // form.
                        if (io.module.ID.IndexOf("PIR130") >= 0 ||
                            io.module.ID.IndexOf("PIR230") >= 0 ||
                            io.module.ID.IndexOf("PIR131") >= 0 ||
                            io.module.ID.IndexOf("PIR231") >= 0)
                            chIndex = 0;

                        if (io.module.moduleType == (int)ModuleType.SlotIO)
                        {
                            // With chIndex -1 the command clears all channels, for example
                            // "@05CA".
                            if (chIndex == -1)
                            {
                                tsCmd = string.Format("@{0:X2}CA", io.netAddress);
                            }
                            else
                                if (hilo == (short)Var.alarmHiLo.Low/*0*/)
                                {
                                    // The channel is sent as two hex digits when there are more
                                    // than 16 AI channels, otherwise as one. For example, channel
                                    // 10 low on an 8-channel module gives "@05CLCA".
                                    if (io.module.aiCh > 16)
                                        tsCmd = string.Format("@{0:X2}CLC{1:X2}", io.netAddress, chIndex);
                                    else
                                        tsCmd = string.Format("@{0:X2}CLC{1:X1}", io.netAddress, chIndex);
                                }
                                else
                                {
                                    if (io.module.aiCh > 16)
                                        tsCmd = string.Format("@{0:X2}CHC{1:X2}", io.netAddress, chIndex);
                                    else
                                        tsCmd = string.Format("@{0:X2}CHC{1:X1}", io.netAddress, chIndex);
                                }
                        }

                        p.cmd = tsCmd;
                        // When offline nothing is sent: err is set to success, and p.rec and
                        // p.responseTime are left as they were.
                        if (io.isOffline)
                        {
                            _str = "!01";
                            err = Var.LANNOTRA_SUCCESS;
                        }
                        else
                        {
                            err = IOAPI.doDCONCmd(io, p, ref totalOk, tsCmd,
                                                                                 ref _str, ref responseTime);

                            if (err == Var.LANNOTRA_SUCCESS)
                            {
                                p.responseTime = responseTime;
                                p.rec = _str;
                                // A successful exchange still fails with INCORRECT_FORMAT unless
                                // the reply starts with the normal delimiter.
                                if (_str[0] == (char)Var.Delimiter.DCNormalDelimiter)
                                {
                                    err = Var.LANNOTRA_SUCCESS;
                                }
                                else err = (short)ErrCode.INCORRECT_FORMAT;
                            }
                        }
                    }

                    break;

                case (short)ProtocolID.Modbus_RTU:
                case (short)ProtocolID.Modbus_ASCII:
                case (short)ProtocolID.Modbus_TCP:
                    // ForceSingleCoil is the default function code. The lookup may replace both it
                    // and sAddress.
                    ushort func = (ushort)Var.ModbusFunctionCode.ForceSingleCoil;
                    ushort sAddress = 0;
                    string ___str = string.Empty;

                    if (!ModbusTool.GetModbusCmd(io, ref p,
                                                 chIndex,
                                                 1,
                                                 ref func, ref sAddress))
                    {
                        Document.TLog(io.module.ID, p.cmdName + " not supported");

                        // Each fallback coil address is a base plus the channel index. For
                        // example, on a 7026, channel 3 gives 0x1A3 for low and 0x183 for high.
                        if (io.module.ID == "7026")
                        {
                            if (hilo == (short)Var.alarmHiLo.Low/*0*/)
                                sAddress = (ushort)(0x1A0 + chIndex);//Low
                            else
                                sAddress = (ushort)(0x180 + chIndex);//High

                        }
                        else if (io.module.ID == "Z2026" || io.module.ID == "ZT-2026")
                        {
                            // Z2026 and ZT-2026 use 0x2E0 for the low bases and 0x2C0 for the high
                            // bases.
                            if (hilo == (short)Var.alarmHiLo.Low/*0*/)
                                sAddress = (ushort)(0x2e0 + chIndex);
                            else
                                sAddress = (ushort)(0x2c0 + chIndex);//High
                        }
                        else if (io.module.ID == "tAD4P2C2" || io.module.ID == "7002" ||
                                 io.module.ID == "7005" || io.module.ID.IndexOf("DL303") >= 0 || io.module.ID.IndexOf("DL302") >= 0 || io.module.ID.IndexOf("DL301") >= 0 ||
                                 io.module.ID == "XV308" || io.module.ID == "XV310" || io.module.ID.IndexOf("CL203") >= 0)
                        {
                            // Low latches start at 0x120 and high latches at 0x130 for this group.
                            // For example, channel 2 high gives 0x132.
                            if (hilo == (short)Var.alarmHiLo.Low/*0*/)
                                sAddress = (ushort)(0x120 + chIndex);//Low
                            else
                                sAddress = (ushort)(0x130 + chIndex);//High
                        }
                        else if (io.module.ID == "CL212")
                        {
                            // CL212 differs from the group above only in its low base, 0x122.
                            if (hilo == (short)Var.alarmHiLo.Low/*0*/)
                                sAddress = (ushort)(0x122 + chIndex);//Low
                            else
                                sAddress = (ushort)(0x130 + chIndex);//High
                        }
                        else
                        {
                            // This address is used for any module not listed above, whatever hilo
                            // and chIndex are.
                            sAddress = 0x107;//Clear AI alarm latch for all channels
                        }
                    }
                    // The latch is cleared by writing true to the chosen coil.
                    err = ModFun.modWriteSingleCoil(io, ref p, sAddress, true);
                    break;

                default:
                    err = 13;
                    break;
            }
            return err;
        }
        /// <summary>
        /// Writes a low or high alarm limit, either for the whole module (chIndex -1) or for one
        /// channel. On DCON, rangeCode sets both the clamping and how many decimals the limit is
        /// written with.
        /// </summary>
        public static short SetSimpleAI_AlarmLimit ( CIO io, ref CmdDebug p,  short chIndex, short rangeCode, short HiLo, float limit )
        {
            short totalOk = 0;
            short responseTime = 0;
            short err = 0;
            short dataFormat = 0;
            string msg = string.Empty;

            // The caller's record is replaced, so after the call it describes only this write.
            p = new CmdDebug("");
            p.cmdType = 11;
            if (chIndex == -1)
                p.cmdName = Var.HiLoStr[HiLo] + "ALARM_LIMIT";
            else
                p.cmdName = Var.CHStr(chIndex) + Var.HiLoStr[HiLo] + "ALARM_LIMIT";

            if (io.useProtocol < (short)ProtocolID.Modbus_RTU)//DCON
            {
                // For DCON and any rangeCode other than 0xFF, the limit is clamped to the range
                // table. A low limit can only be raised to gTypeMin and a high limit can only be
                // lowered to gTypeMax; for example, a high limit of 12.5 against a maximum of 10
                // becomes 10.
                if (rangeCode != 0xFF)
                {
                    if (io.useProtocol < (short)ProtocolID.Modbus_RTU)
                    {
                        if (HiLo == (short)Var.alarmHiLo.Low/*0*/)
                        {
                            if (limit < Var.gTypeMin[rangeCode])
                                limit = Var.gTypeMin[rangeCode];

                        }
                        else
                        {
                            if (limit > Var.gTypeMax[rangeCode])
                                limit = Var.gTypeMax[rangeCode];
                        }
                    }
                } 

                // With rangeCode 0xFF the decimals depend on the size of the limit. This is then
                // overridden by any decimal count recorded for the channel.
                if (rangeCode == 0xFF)
                {
                    float f;
                    if (limit >= 0)
                        f = limit;
                    else f = -limit;


                    // The number of decimals falls as the magnitude rises. For example, 7.5 gives
                    // 4, -250 gives 2 and 1500 gives 1. Values of 20000 or more match no branch
                    // and keep the initial 0.
                    if (f >= 0 && f < 10)
                        dataFormat = 4;
                    else if (f >= 10 && f < 100)
                        dataFormat = 3;
                    else if (f >= 100 && f < 1000)
                        dataFormat = 2;
                    else if (f >= 1000 && f < 10000)
                        dataFormat = 1;
                    else if (f >= 10000 && f < 20000)
                        dataFormat = 0;

                    // chIndex -1 uses slot 0, the same slot GetSimpleAI_AlarmLimit fills for
                    // channel 0 or the whole-module limit. A value stored there, including -1,
                    // takes precedence.
                    int dotCh = chIndex == -1 ? 0 : chIndex;
                    if (io.module.alarmDotPoint[dotCh] != null)
                        dataFormat = io.module.alarmDotPoint[dotCh].wPoint;
                }
                else
                {
                    if (rangeCode == 0xFE)	// Fake DI
                        dataFormat = 0;
                    else
                    {
                        // Range codes that are not listed here, such as 25 or 27–31, leave
                        // dataFormat at 0.
                        switch (rangeCode)
                        {
                            case 0: dataFormat = 3; break;
                            case 1: dataFormat = 3; break;
                            case 2: dataFormat = 2; break;
                            case 3: dataFormat = 2; break;

                            case 4: dataFormat = 4; break;
                            case 5: dataFormat = 4; break;
                            case 6: dataFormat = 3; break;
                            case 7: dataFormat = 3; break;
                            case 8: dataFormat = 3; break;
                            case 9: dataFormat = 4; break;
                            case 10: dataFormat = 4; break;

                            case 11: dataFormat = 2; break;
                            case 12: dataFormat = 2; break;
                            case 13: dataFormat = 3; break;
                            case 14: dataFormat = 2; break;

                            case 15: dataFormat = 1; break;
                            case 16: dataFormat = 2; break;
                            case 17: dataFormat = 1; break;
                            case 18: dataFormat = 1; break;
                            case 19: dataFormat = 1; break;
                            case 20: dataFormat = 1; break;
                            case 21: dataFormat = 1; break;
                            case 22: dataFormat = 1; break;
                            case 23: dataFormat = 1; break;
                            case 24: dataFormat = 1; break;
                            case 26: dataFormat = 3; break;

                            // This group of range codes all uses two decimals.
                            case 32:
                            case 33:
                            case 34:
                            case 35:
                            case 36:
                            case 37:
                            case 38:
                            case 39:
                            case 40:
                            case 41:
                            case 42:
                            case 43:
                            case 44:
                            case 45:
                            case 96:
                            case 97:
                            case 98:
                            case 99:
                            case 100:
                            case 101:
                            case 102:
                            case 103:
                            case 104:
                            case 105:
                            case 106:
                            case 107:
                            case 108:
                            case 112:
                            case 113:
                            case 114:
                            case 115:
                            case 116:
                            case 117:
                            case 118:
                            case 119:
                                dataFormat = 2; break;
                        }
                    }
                }
            }

            // Modbus protocols never set dataFormat. Their branch below writes the limit as an
            // integer.
            switch (io.useProtocol)
            {
                case -1:
                case (short)ProtocolID.DCON:
                    if (io.module.moduleType == (int)ModuleType.SlotIO)
                    {
                        string tsCmd = string.Empty;
                        string recDCON = string.Empty;

                        if (io.module.moduleType == (int)ModuleType.SlotIO)
                        {
                            // The limit text is a sign followed by the absolute value. Each
                            // dataFormat passes Float2Str a different pair of numbers, stepping
                            // from (5,0) to (1,4).
                            switch (dataFormat)
                            {
                                // Only alarmDotPoint can produce -1. For example, a limit of 10800
                                // gives "+010800".
                                case -1:
                                    // limit format 010800 = 10.800
                                    msg = string.Format("+{0:000000}", limit);
                                    break;

                                case 0:
                                    // limit format 80000 = 8.0000 
                                    if (limit >= 0)
                                        msg = string.Format("+{0}", Utility.Float2Str(limit, 5, 0));
                                    else
                                        msg = string.Format("-{0}", Utility.Float2Str(Math.Abs(limit), 5, 0));
                                    break;

                                case 1:
                                    if (limit >= 0)
                                        msg = string.Format("+{0}", Utility.Float2Str(limit, 4, 1));
                                    else
                                        msg = string.Format("-{0}", Utility.Float2Str(Math.Abs(limit), 4, 1));
                                    break;

                                case 2:
                                    if (limit >= 0)
                                        msg = string.Format("+{0}", Utility.Float2Str(limit, 3, 2));
                                    else
                                        msg = string.Format("-{0}", Utility.Float2Str(Math.Abs(limit), 3, 2));
                                    break;

                                case 3:
                                    if (limit >= 0)
                                        msg = string.Format("+{0}", Utility.Float2Str(limit, 2, 3));
                                    else
                                        msg = string.Format("-{0}", Utility.Float2Str(Math.Abs(limit), 2, 3));
                                    break;

                                case 4:
                                    if (limit >= 0)
                                        msg = string.Format("+{0}", Utility.Float2Str(limit, 1, 4));
                                    else
                                        msg = string.Format("-{0}", Utility.Float2Str(Math.Abs(limit), 1, 4));
                                    break;

                                // Any dataFormat outside -1..4 can only come from alarmDotPoint.
                                // It returns OTHER_ERROR before anything is sent or stored.
                                default:
                                    return (short)ErrCode.OTHER_ERROR;
                            }
                        }

                        if (io.module.moduleType == (int)ModuleType.SlotIO)
                        {
                            // The whole-module forms are "@" plus the address, then LO or HI, then
                            // the limit text. For example: "@05HI" followed by msg.
                            if (chIndex == -1)
                            {
                                if (HiLo == (short)Var.alarmHiLo.Low/*0*/)
                                {
                                    tsCmd = string.Format("@{0:X2}LO{1}", io.netAddress, msg);
                                }
                                else
                                {
                                    tsCmd = string.Format("@{0:X2}HI{1}", io.netAddress, msg);
                                }
                            }
                            else
                            {
                                if (HiLo == (short)Var.alarmHiLo.Low/*0*/)
                                {
                                    // The channel goes into the command as one hex digit, or two
                                    // on modules with more than 16 AI channels, as in the
                                    // latch-clear command. For example, channel 17 is sent as C11.
                                    tsCmd = string.Format(io.module.aiCh > 16 ? "@{0:X2}LO{1}C{2:X2}" : "@{0:X2}LO{1}C{2:X}", io.netAddress, msg,
                                                                                         chIndex);
                                }
                                else
                                {
                                    tsCmd = string.Format(io.module.aiCh > 16 ? "@{0:X2}HI{1}C{2:X2}" : "@{0:X2}HI{1}C{2:X}", io.netAddress, msg,
                                                                                         chIndex);
                                }
                            }
                        }
                        p.cmd = tsCmd;

                        // With an offline command list, the command is stored under a named key
                        // and may form the reply. The live call below replaces it when online.
                        if (io.hasOfflineCmdList && !io.module.remote8K)
                        {
                            int whichCmd = -1;
                            // The "@" and the two address digits are dropped. For example,
                            // "@05LO…" is stored as "LO…".
                            string updateValue = tsCmd.Substring(3);
                            string _str = string.Empty;
                            if (chIndex == -1)
                            {
                                if (HiLo == (short)Var.alarmHiLo.Low/*0*/)
                                    _str = "SET_LOW_ALARM_LIMIT";
                                else
                                    _str = "SET_HIGH_ALARM_LIMIT";
                            }
                            else
                            {
                                // The key uses the channel in decimal, for example
                                // "CH10_LOW_ALARM_LIMIT", while the command carries it in hex.
                                if (HiLo == (short)Var.alarmHiLo.Low/*0*/)
                                    _str = "CH" + chIndex + "_LOW_ALARM_LIMIT";
                                else
                                    _str = "CH" + chIndex + "_HIGH_ALARM_LIMIT";
                            }
                            // Convert.ToByte on the leading '@' gives 0x40, so the code passed is
                            // "40". This matches the "40LO"/"40HI" prefix that
                            // GetSimpleAI_AlarmLimit writes when it refreshes these entries.
                            io.SetCmd(ref whichCmd, string.Format("{0:X2}", Convert.ToByte(tsCmd[0])), _str, updateValue, ref recDCON);

                            if (whichCmd < 0) err = (short)ErrCode.ID_NOT_FOUND;
                            else err = Var.LANNOTRA_SUCCESS;
                        }

                        if (!io.isOffline)
                        {
                            err = IOAPI.doDCONCmd(io, p, ref totalOk, p.cmd, ref recDCON,
                                                                                 ref responseTime);
                        }

                        if (err == Var.LANNOTRA_SUCCESS)
                        {
                            p.responseTime = responseTime;
                            p.rec = recDCON;
                            // Both a stored and a live reply must start with the normal delimiter,
                            // or the result is INCORRECT_FORMAT.
                            if (recDCON[0] == (char)Var.Delimiter.DCNormalDelimiter)
                            {
                                err = Var.LANNOTRA_SUCCESS;
                            }
                            else err = (short)ErrCode.INCORRECT_FORMAT;
                        }
                    }
                    break;

                case (short)ProtocolID.Modbus_RTU:
                case (short)ProtocolID.Modbus_ASCII:
                case (short)ProtocolID.Modbus_TCP:
                    // Both start at 0 and stay 0 unless the lookup or the fallback below sets
                    // them.
                    ushort func = 0;
                    ushort sAddress = 0;
                    string __str = string.Empty;
                    if (!ModbusTool.GetModbusCmd(io, ref p,
                                                                                 chIndex,
                                                                                 1,
                                                                                 ref func, ref sAddress))
                    {
                        Document.TLog(io.module.ID, p.cmdName + " not supported");

                        // The fallback addresses overlap: the whole-module low and high use
                        // 0xE0/0xE1, while channel high limits also start at 0xE0 and channel low
                        // limits at 0xE8. For example, channel 2 low gives 0xEA.
                        if (chIndex == -1)
                        {
                            if (HiLo == (short)Var.alarmHiLo.Low/*0*/)
                                sAddress = 0xE0;//Low
                            else
                                sAddress = 0xE1;//High
                        }
                        else
                        {
                            if (HiLo == (short)Var.alarmHiLo.Low/*0*/)
                                sAddress = (ushort)(0xE8 + chIndex);//Ch Low
                            else
                                sAddress = (ushort)(0xE0 + chIndex);//Ch High
                        }
                    }

                    // The cast to short truncates toward zero, so 12.7 is written as 12 and -3.9
                    // as -3.
                    err = ModFun.modWriteInt(io, ref p, sAddress, (short)limit);
                    break;

                default:
                    // Protocols not listed return 13.
                    err = 13;
                    break;
            }
            return err;
        }
        /// <summary>
        /// Reads a low or high alarm limit into limit. On DCON it also records, in alarmDotPoint,
        /// how many characters follow the decimal separator, and SetSimpleAI_AlarmLimit later
        /// reuses that count to format writes.
        /// </summary>
        public  static short GetSimpleAI_AlarmLimit ( CIO io,ref CmdDebug p,  short chIndex, short HiLo, ref float limit )
        {
            short totalOk = 0;
            short responseTime = 0;
            short err = 0;
            int whichCmd = -1;
            string msg = string.Empty;
            string _str = string.Empty;
            string _str1 = string.Empty;
            p.cmdType = 10;
            if (chIndex == -1)
                p.cmdName = Var.HiLoStr[HiLo] + "ALARM_LIMIT";
            else
                p.cmdName = Var.CHStr(chIndex) + Var.HiLoStr[HiLo] + "ALARM_LIMIT";

            if (io.useProtocol < (short)ProtocolID.Modbus_RTU)//DCON
            {
                string tsCmd = string.Empty;
                string recDCON = string.Empty;
                if (io.module.moduleType == (int)ModuleType.SlotIO)
                {
                    if (chIndex == -1)
                    {
                        if (HiLo == (short)Var.alarmHiLo.Low/*0*/)
                        {
                            // For example, at address 0x05 the whole-module reads are "@05RL" and
                            // "@05RH".
                            tsCmd = string.Format("@{0:X2}RL", io.netAddress);
                        }
                        else
                        {
                            tsCmd = string.Format("@{0:X2}RH", io.netAddress);
                        }
                    }
                    else
                    {
                        // As in the latch and limit commands, the channel is sent as two hex
                        // digits above 16 AI channels and as one otherwise.
                        string _ch = chIndex.ToString();
                        if (io.module.aiCh > 16)
                            _ch = chIndex.ToString("X2");
                        else
                            _ch = chIndex.ToString("X");
                        if (HiLo == (short)Var.alarmHiLo.Low/*0*/)
                        {
                            tsCmd = string.Format("@{0:X2}RLC{1}", io.netAddress, _ch);
                        }
                        else
                        {
                            tsCmd = string.Format("@{0:X2}RHC{1}", io.netAddress, _ch);
                        }
                    }
                }

                p.cmd = tsCmd;

                // The offline entry is looked up under the same keys that SetSimpleAI_AlarmLimit
                // stores.
                if (io.hasOfflineCmdList && !io.module.remote8K)
                {
                    whichCmd = -1;
                    _str = string.Empty;
                    if (chIndex == -1)
                    {
                        if (HiLo == (short)Var.alarmHiLo.Low/*0*/)
                            _str = "SET_LOW_ALARM_LIMIT";
                        else
                            _str = "SET_HIGH_ALARM_LIMIT";
                    }
                    else
                    {
                        if (HiLo == (short)Var.alarmHiLo.Low/*0*/)
                            _str = "CH" + chIndex + "_LOW_ALARM_LIMIT";
                        else
                            _str = "CH" + chIndex + "_HIGH_ALARM_LIMIT";
                    }
                    _str1 = io.GetCmd(_str, ref whichCmd);
                    if (_str1 == string.Empty || whichCmd < 0) err = (short)ErrCode.ID_NOT_FOUND;
                    else
                    {
                        // The reply is built from the character whose code is the two hex digits
                        // three from the end, then the net address, then the 7 characters after
                        // position 4. For an entry written below as "40LO"+value+suffix, those are
                        // the first 7 characters of the value.
                        string _str2 = Convert.ToChar(Convert.ToByte(_str1.Substring(_str1.Length - 3, 2), 16)).ToString();
                        string _str3 = _str1.Substring(4, 7);
                        recDCON = string.Format("{0}{1:X2}{2}", _str2, io.netAddress, _str3);

                        err = Var.LANNOTRA_SUCCESS;
                    }
                }
                // When online, the live reply and its error replace anything built from the stored
                // entry.
                if (!io.isOffline)
                {
                    err = IOAPI.doDCONCmd(io, p, ref totalOk, p.cmd, ref recDCON,
                                                                            ref responseTime);
                }
                if (err == Var.LANNOTRA_SUCCESS)
                {
                    p.responseTime = responseTime;
                    p.rec = recDCON;
                    if (recDCON[0] == (char)Var.Delimiter.DCNormalDelimiter)
                    {
                        // Everything after the lead character and the two address digits is parsed
                        // as the limit, using Var.provider.
                        limit = Convert.ToSingle(recDCON.Substring(3), Var.provider);
                        // dp becomes the index just after the first '.' or, failing that, the
                        // first ','. It is -1 when neither is present.
                        int dp = 2;
                        if (recDCON.IndexOf(".") >= 0)
                        {
                            dp = recDCON.IndexOf(".") + 1;
                        }
                        else if (recDCON.IndexOf(",") >= 0)
                        {
                            dp = recDCON.IndexOf(",") + 1;
                        }
                        else if (recDCON.IndexOf(".") < 0)
                            dp = -1;
                        else if (recDCON.IndexOf(",") < 0)
                            dp = -1;

                        // The whole-module limit and channel 0 share slot 0, and low and high
                        // limits share one slot per channel, so the last read wins.
                        int ch = 0;
                        if (chIndex == -1)
                            ch = 0;
                        else ch = chIndex;

                        if (io.module.alarmDotPoint[ch] == null)
                        {
                            io.module.alarmDotPoint[ch] = new alarmWPoint();
                        }
                        // wPoint is the number of characters after the separator. For example,
                        // "!01+05.000" has its '.' at index 6, so dp is 7 and the length 10 gives
                        // wPoint 3.
                        if (dp == -1)
                            io.module.alarmDotPoint[ch].wPoint = -1;
                        else
                            io.module.alarmDotPoint[ch].wPoint = (short)(recDCON.Length - dp);

                        // The stored entry is refreshed from the reply. Its "40" prefix matches
                        // the first-character code SetSimpleAI_AlarmLimit stores for '@' commands.
                        if (io.hasOfflineCmdList && !io.module.remote8K)
                        {
                            whichCmd = -1;
                            _str = string.Empty;
                            _str1 = string.Empty;
                            string readResult = string.Empty;
                            string updateValue = string.Empty;

                            if (chIndex == -1)
                            {
                                if (HiLo == (short)Var.alarmHiLo.Low/*0*/)
                                {
                                    _str = "SET_LOW_ALARM_LIMIT";
                                    _str1 = io.GetCmd(_str, ref whichCmd);
                                    updateValue = recDCON.Substring(3);
                                    // The stored text is the side, the value copied from the
                                    // reply, and a fixed suffix. The suffix's digits are what the
                                    // offline path above turns back into the reply's first
                                    // character.
                                    _str1 = "40LO" + updateValue + "21F";
                                    readResult = io.UpdateCmd(ref whichCmd, _str, _str1);
                                }
                                else
                                {
                                    _str = "SET_HIGH_ALARM_LIMIT";
                                    _str1 = io.GetCmd(_str, ref whichCmd);
                                    updateValue = recDCON.Substring(3);
                                    _str1 = "40HI" + updateValue + "21F";
                                    readResult = io.UpdateCmd(ref whichCmd, _str, _str1);
                                }
                            }
                            else
                            {
                                if (HiLo == (short)Var.alarmHiLo.Low/*0*/)
                                {
                                    _str = "CH" + chIndex + "_LOW_ALARM_LIMIT";
                                    _str1 = io.GetCmd(_str, ref whichCmd);
                                    updateValue = recDCON.Substring(3);
                                    // The channel is added in decimal after "C", while the live
                                    // command uses hex.
                                    _str1 = "40LO" + updateValue + "C" + chIndex + "21F";
                                    readResult = io.UpdateCmd(ref whichCmd, _str, _str1);
                                }
                                else
                                {
                                    _str = "CH" + chIndex + "_HIGH_ALARM_LIMIT";
                                    _str1 = io.GetCmd(_str, ref whichCmd);
                                    updateValue = recDCON.Substring(3);
                                    _str1 = "40HI" + updateValue + "C" + chIndex + "21F";
                                    readResult = io.UpdateCmd(ref whichCmd, _str, _str1);
                                }
                            }

                            // The description gets the parsed number in its default text form. For
                            // example, a limit of 5 gives "5".
                            msg = limit.ToString();
                            io.UpdateDescr(ref io, _str, msg);
                        }
                        err = Var.LANNOTRA_SUCCESS;
                    }
                    else err = (short)ErrCode.INCORRECT_FORMAT;
                }
            }
            else //Modbus
            {
                // The Modbus branch reads the limit from a register. Note the call order here:
                // regs is passed in the lookup's function-code slot, and later as the first value
                // to modReadInt.
                p.cmdType = 10;
                if (chIndex == -1)
                    p.cmdName = Var.HiLoStr[HiLo] + "ALARM_LIMIT";
                else
                    p.cmdName = Var.CHStr(chIndex) + Var.HiLoStr[HiLo] + "ALARM_LIMIT";

                ushort addr = 0;
                ushort regs = 3;
                string r_addr = string.Empty;

                if (!ModbusTool.GetModbusCmd(io, ref p, chIndex, 1, ref regs, ref addr))
                {
                    Document.TLog(io.module.ID, p.cmdName + " not supported");

                    // These fallback addresses match the ones SetSimpleAI_AlarmLimit writes to.
                    if (chIndex == -1)
                    {
                        if (HiLo == (short)Var.alarmHiLo.Low/*0*/)
                            addr = 0xE0;//Low
                        else
                            addr = 0xE1;//High
                    }
                    else
                    {
                        if (HiLo == (short)Var.alarmHiLo.Low/*0*/)
                            addr = (ushort)(0xE8 + chIndex);//Ch Low
                        else
                            addr = (ushort)(0xE0 + chIndex);//Ch High
                    }
                }

                ushort value = 0;
                // The register arrives unsigned and is read back as signed, so 0xFFFF gives a
                // limit of -1. Unlike DCON, no decimal places come back.
                err = ModFun.modReadInt(io, ref p, regs, addr, ref value);
                if (err == Var.LANNOTRA_SUCCESS)
                {
                    limit = (short)value;
                    err = Var.LANNOTRA_SUCCESS;
                }

                // The description is updated even after a failed read, in which case it shows the
                // limit the caller passed in.
                msg = limit.ToString();
                io.UpdateDescr(ref io, p.cmdName, msg);

            }
            return err;
        }

        /// <summary>
        /// Sets the AI alarm mode from alarmType. On Modbus, "L" maps to the value 3, and any other
        /// text maps to 1.
        /// </summary>
        public  static short EnableSimpleAI_Alarm ( CIO io,ref CmdDebug p,  string alarmType )
        {
            short totalOk = 0;
            short responseTime = 0;
            short err = 0;

            p.cmdType = 11;
            p.cmdName = "ENABLE_AI_ALARM_MODE";

            switch (io.useProtocol)
            {
                case -1:
                case (short)ProtocolID.DCON:
                    if (io.module.moduleType == (int)ModuleType.SlotIO)
                    {
                        string tsCmd = string.Empty;
                        string _str = string.Empty;
                        if (io.module.moduleType == (int)ModuleType.SlotIO)
                        {
                            // alarmType is appended as given. For example, "L" at address 0x05
                            // gives "@05EAL".
                            tsCmd = string.Format("@{0:X2}EA{1}", io.netAddress, alarmType);
                        }

                        p.cmd = tsCmd;

                        // The command is stored under SET_ALARM_STATUS with the "40" code of the
                        // leading '@'. The record name becomes ALARM_STATUS only on this path.
                        if (io.hasOfflineCmdList && !io.module.remote8K)
                        {
                            int whichCmd = -1;
                            string updateValue = tsCmd.Substring(3);
                            io.SetCmd(ref whichCmd, string.Format("{0:X2}", Convert.ToByte(tsCmd[0])),
                                                           "SET_ALARM_STATUS", updateValue, ref _str);
                            if (whichCmd < 0) err = (short)ErrCode.ID_NOT_FOUND;
                            else err = Var.LANNOTRA_SUCCESS;
                            p.cmdName = "ALARM_STATUS";
                        }

                        // When online, the live reply and its error replace any stored result.
                        if (!io.isOffline)
                        {
                            err = IOAPI.doDCONCmd(io, p, ref totalOk, p.cmd, ref _str,
                                                                                 ref responseTime);
                        }

                        if (err == Var.LANNOTRA_SUCCESS)
                        {
                            p.responseTime = responseTime;
                            p.rec = _str;
                            if (_str[0] == (char)Var.Delimiter.DCNormalDelimiter)
                            {
                                err = Var.LANNOTRA_SUCCESS;
                            }
                            else err = (short)ErrCode.INCORRECT_FORMAT;
                        }
                    }

                    break;

                case (short)ProtocolID.Modbus_RTU:
                case (short)ProtocolID.Modbus_ASCII:
                case (short)ProtocolID.Modbus_TCP:
                    // ForceMultipleCoil and 0x105 are the defaults. The lookup may replace both.
                    ushort func = (ushort)Var.ModbusFunctionCode.ForceMultipleCoil;
                    ushort sAddress = 0x105;
                    string _str1 = string.Empty;
                    if (!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref func, ref sAddress))
                    {
                        Document.TLog(io.module.ID, p.cmdName + " not supported");

                        // If the lookup fails, a fixed frame is sent with the net address and
                        // function code inserted. Only its last byte changes: 03 for "L" and 01
                        // otherwise, the same values the coil write below uses.
                        if (alarmType == "L")
                            p.cmd = string.Format("{0:X2} {1:X2} 01 05 00 02 01 03", io.netAddress, func);
                        else
                            p.cmd = string.Format("{0:X2} {1:X2} 01 05 00 02 01 01", io.netAddress, func);

                        byte[] cmdByte = Protocol.ModbusStrToByte(p.cmd);
                        byte[] r = new byte[1024];
                        err = IOAPI.doModbusCmd(io, p, (short)cmdByte.Length, cmdByte, ref totalOk, r, ref responseTime);
                        if (err == Var.LANNOTRA_SUCCESS)
                        {
                            p.responseTime = responseTime;
                            p.rec = Protocol.ModbusByteToStr(r, totalOk);
                            err = Var.LANNOTRA_SUCCESS;
                        }
                        else
                        {
                            p.responseTime = responseTime;
                            p.rec = Protocol.ModbusByteToStr(r, totalOk);
                        }
                    }
                    else
                    {
                        // Two coils are written from a one-byte buffer, with value 3 for "L" and 1
                        // for anything else.
                        byte[] modbusValues = new byte[1];
                        if (alarmType == "L")
                            modbusValues[0] = 3;
                        else
                            modbusValues[0] = 1;

                        err = ModFun.modWriteCoils(io, ref p, sAddress, 2, 1, modbusValues);

                        if (err == Var.LANNOTRA_SUCCESS)
                        {
                            err = Var.LANNOTRA_SUCCESS;
                        }
                    }
                    break;

                default:
                    // Protocols not listed return 13.
                    err = 13;
                    break;
            }

            return err;
        }
    }

}
