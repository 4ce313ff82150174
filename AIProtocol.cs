/*
 * Builds analog-input commands, sends them to a module and turns the replies into values and short
 * status codes, with 0 meaning success. It uses ASCII command strings when io.useProtocol is below
 * 1 or is AUTO or DCON, and Modbus requests otherwise. Each method names its command in the
 * CmdDebug record and stores the command, reply and timing there. Sending goes through IOAPI or
 * ModFun. The readers parse replies into ref or array outputs and, for some type codes, report raw
 * extremes as range codes or through EventCenter events. The input-mode and CJC methods also keep
 * io's offline command cache and description text in step, so a getter can answer offline from
 * stored or built replies without sending.
 */
using System;
using LANNOTRA;
namespace LANNOTRA
{
    public static partial class AIProtocol
    {
        /// <summary>
        /// Reads one analog input into fValue and hValue and returns 0 on success or a nonzero
        /// code. On the ASCII path, chIndex -1 sends the command with no channel digit when the
        /// module has two or fewer channels, and the reply is parsed as hex only when format is 2
        /// and io.enableLinear is false. The Modbus path always reads a 16-bit register: format 0
        /// returns the raw count as fValue, and any other format returns the value scaled by
        /// Protocol.ScaleHexToFloat.
        /// </summary>
        public static short ReadAI(CIO io, ref CmdDebug p, short chIndex, short format, short typeCode, ref float fValue, ref short hValue)
        {
            short code = 0, errcode = 0, rspTime = 0;

            // p is replaced with a fresh record, so whatever the caller passed in is dropped and
            // the caller sees only this call's command, reply and timing.
            p = new CmdDebug("");
            p.cmdType = -1; if (chIndex < 0) p.cmdName = "CH0_AI"; else p.cmdName = Var.CHStr(chIndex) + "AI";

            //ascii
            if (io.useProtocol < 1)
            {
                string cmd = string.Empty;
                string res = string.Empty;
                // moduleType -1 builds '#' plus the two-digit hex address. The channel is added as
                // one hex digit for 3 to 16 channels and as two digits for more than 16. For 2 or
                // fewer channels it is added only when chIndex is not -1. For example, address 1
                // and channel 10 of an 8-channel module give '#01A'.
                if (io.module.moduleType == -1)
                {
                    if (io.module.aiCh > 2 && io.module.aiCh <= 16)
                        cmd = "#" + string.Format("{0:X2}", io.netAddress) + string.Format("{0:X1}", chIndex);
                    else if (io.module.aiCh > 16)
                        cmd = "#" + string.Format("{0:X2}", io.netAddress) + string.Format("{0:X2}", chIndex);
                    else
                    {
                        if (io.module.ID == "7016" || io.module.ID == "7016P" || io.module.ID == "7016D" || io.module.ID == "7016PD")
                        {
                            if (chIndex == -1) cmd = "#" + string.Format("{0:X2}", io.netAddress);
                            else cmd = "#" + string.Format("{0:X2}", io.netAddress) + string.Format("{0:X1}", chIndex);
                        }
                        else
                        {
                            if (chIndex == -1) cmd = "#" + string.Format("{0:X2}", io.netAddress);
                            else cmd = "#" + string.Format("{0:X2}", io.netAddress) + string.Format("{0:X1}", chIndex);
                        }
                    }
                }
                else
                {
                    // Other module types also address the slot: address 1, slot 3 and channel 5
                    // give '#01S3C5', and the channel takes two hex digits past 16 channels.
                    if (io.module.aiCh > 16) cmd = "#" + string.Format("{0:X2}S{1:X1}C{2:X2}", io.netAddress, io.slotLocate, chIndex);
                    else cmd = "#" + string.Format("{0:X2}S{1:X1}C{2:X1}", io.netAddress, io.slotLocate, chIndex);
                }
                // The command is recorded before the offline check, so the debug record shows it
                // even when nothing is sent.
                p.cmd = cmd;
                // Offline, both outputs are zeroed and 0 is returned without using the bus.
                if (io.isOffline) { fValue = 0; hValue = 0; return 0; }
                code = IOAPI.doDCONCmd(io, p, ref rspTime, cmd, ref res, ref errcode);
                // A failure code from doDCONCmd is returned as is, leaving p.rec and both outputs
                // unchanged.
                if (code != 0) return code;
                if (code == 0)
                {
                    // The errcode value written by doDCONCmd is what this method stores as the
                    // response time.
                    p.responseTime = errcode;
                    p.rec = res;
                    // A reply that does not begin with '>' leads to a return of 12 with the
                    // outputs unchanged.
                    if (res[0] != '>')
                        code = 12;
                    else
                    {
                        // Hex branch: the reply is '>' plus four hex digits, with an optional sign
                        // after the '>'.
                        if (format == 2 && !io.enableLinear)
                        {
                            // Records that this channel's raw value is two bytes wide (4 hex
                            // digits); chIndex -1 reads channel 0, as over Modbus.
                            io.module.aiPattern[chIndex < 0 ? 0 : chIndex].HexBytes = 2;
                            // A sign character makes the reply six characters long, with the
                            // digits starting at index 2; any other length returns 4 before fValue
                            // is set. For example, '>-0000' parses '0000' to 0.
                            if (res.IndexOf('-') >= 0 || res.IndexOf('+') >= 0)
                            {
                                if (res.Length == 6) hValue = System.Convert.ToInt16(res.Substring(2), 16);
                                else
                                    return 4;
                            }
                            else
                            {
                                // Unsigned replies are five characters long. Convert.ToInt16 with
                                // base 16 takes the four digits as a 16-bit pattern, so '>1A2B'
                                // gives 6699 and '>8000' gives -32768.
                                if (res.Length == 5) hValue = System.Convert.ToInt16(res.Substring(1), 16);
                                else
                                    return 4;
                            }
                            // The raw count is scaled for typeCode before the range check, so
                            // fValue is set even when a range code is returned.
                            fValue = Protocol.ScaleHexToFloat(io, 1, typeCode, hValue);


                            // Only the listed type codes check for range markers. A marker
                            // anywhere in the reply gives 19 for '>-0000' or '>8000' and 20 for
                            // '>+9999', '>9999' or '>7FFF'. No event is raised in this branch.
                            if ((typeCode >= 14 && typeCode <= 25) || (typeCode >= 32 && typeCode <= 47) ||
                            (typeCode >= 96 && typeCode <= 108) || (typeCode >= 112 && typeCode <= 119) ||
                            (typeCode >= 128 && typeCode <= 131) || (typeCode == 26) || (typeCode == 07))
                            {
                                if (res.IndexOf(">-0000") >= 0) code = 19;
                                else if (res.IndexOf(">8000") >= 0) code = 19;
                                else if (res.IndexOf(">+9999") >= 0) code = 20;
                                else if (res.IndexOf(">9999") >= 0) code = 20;
                                else if (res.IndexOf(">7FFF") >= 0) code = 20;
                            }
                            else
                                code = 0;
                        }
                        else
                        {
                            // Decimal branch: the text after '>' is parsed as a float with
                            // Var.provider whatever the reply length, so '>+025.31' gives 25.31.
                            if (res.Length == 8) fValue = Convert.ToSingle(res.Substring(1), Var.provider);
                            else fValue = Convert.ToSingle(res.Substring(1), Var.provider);
                            // For the same type codes, fixed under-range replies such as
                            // '>-9999.9' return 19 and over-range replies such as '>+9999.9'
                            // return 20. Each raises a configuration event unless io.quit is set,
                            // and fValue still holds the parsed marker value.
                            if ((typeCode >= 14 && typeCode <= 25) || (typeCode >= 32 && typeCode <= 47) ||
                            (typeCode >= 96 && typeCode <= 108) || (typeCode >= 112 && typeCode <= 119) ||
                            (typeCode >= 128 && typeCode <= 131) || (typeCode == 26) || (typeCode == 07))
                            {

                                if ((res == ">-0000" && res.Length != 8) || res == ">-9999.9" || res == ">-999.99")
                                {
                                    code = 19; if (!io.quit)
                                        EventCenter.OnIOConfigEvent(io, (short)4, "Analog Input Under Range", "Please connect to input source or check the input connector");
                                }
                                else if (res == ">+9999" || res == ">+9999.9" || res == ">+999.99" || res == ">+999999" || res == ">+888888")
                                {
                                    code = 20; if (!io.quit)
                                        EventCenter.OnIOConfigEvent(io, (short)4, "Analog Input Exceed Range", "Please connect to input source or check the input connector");
                                }

                            }
                            else code = 0;
                        }

                        return code;
                    }
                }
            }
            //modbus
            else
            {
                // These are defaults for the register lookup. GetModbusCmd may replace no and
                // start by reference, and ModFun.modReadInt receives them when the lookup
                // succeeds.
                ushort no = 4;
                ushort start = 0;
                ushort num = 1;
                string res = string.Empty;
                // The clamp matters because chIndex later indexes aiPattern and forms the register
                // address.
                if (chIndex <= 0) chIndex = 0;
                // When no register mapping is found, the read still goes out as a hand-built
                // frame: function 04 for one input register at address chIndex. For example,
                // address 1 and channel 3 give '01 04 00 03 00 01'.
                if (!ModbusTool.GetModbusCmd(io, ref p, chIndex, 1, ref no, ref start))
                {
                    Document.TLog(io.module.ID, p.cmdName + " not supported");
                    p.cmd = string.Format("{0:X2} 04 00 {1:X2} 00 01", io.netAddress, chIndex);
                    byte[] bCmd = Protocol.ModbusStrToByte(p.cmd);
                    byte[] bTemp = new byte[1024];
                    code = IOAPI.doModbusCmd(io, p, (short)bCmd.Length, bCmd, ref rspTime, bTemp, ref errcode);
                    if (code == 0)
                    {
                        // The register sits big-endian in reply bytes 3 and 4, after the address,
                        // function and byte count. The Int16 cast turns 0x80 0x00 into -32768 and
                        // 0xFF 0xFF into -1.
                        hValue = (Int16)((bTemp[3] << 8) + (bTemp[4]));
                        // This test covers type codes 14 to 25 and the other listed ranges, but
                        // not 26 or 7 as the ASCII path does. A count of 32767 raises the
                        // exceed-range event and -32768 raises the under-range event.
                        if (!(typeCode < 14 || typeCode > 25) || (typeCode >= 32 && typeCode <= 47) || (typeCode >= 96 && typeCode <= 108) ||
                            (typeCode >= 112 && typeCode <= 119) || (typeCode >= 128 && typeCode <= 131))
                        {
                            if (hValue == 32767)
                            {
                                code = 20; if (!io.quit)
                                    EventCenter.OnIOConfigEvent(io, (short)4, "Analog Input Exceed Range", "Please connect to input source or check the input connector");
                            }
                            if (hValue == -32768)
                            {
                                code = 19; if (!io.quit)
                                    EventCenter.OnIOConfigEvent(io, (short)4, "Analog Input Under Range", "Please connect to input source or check the input connector");
                            }
                        }
                        // format 0 returns the raw count as fValue; any other format returns the
                        // scaled value.
                        if (format == 0)
                        {
                            fValue = hValue;
                            code = 0;
                        }
                        else
                        {
                            fValue = Protocol.ScaleHexToFloat(io, 1, typeCode, (short)hValue);
                            code = 0;
                        }
                        p.responseTime = errcode;
                        p.rec = Protocol.ModbusByteToStr(bTemp, rspTime);
                    }
                    else
                    {
                        // On failure, the reply bytes are still recorded in p before the code is
                        // returned.
                        p.responseTime = errcode;
                        p.rec = Protocol.ModbusByteToStr(bTemp, rspTime);
                        return code;
                    }
                }
                else
                {
                    // Mapped path: one 16-bit register is read at the no and start values set by
                    // GetModbusCmd. The unsigned value is cast to Int16, so 65535 becomes -1.
                    UInt16 data = 0;
                    code = ModFun.modReadInt(io, ref p, no, start, ref data);
                    if (code == 0)
                    {
                        hValue = (Int16)data;
                        // This channel's raw width is marked as two bytes only after a successful
                        // read.
                        io.module.aiPattern[chIndex].HexBytes = 2;
                        // This range set adds type code 240 and leaves out 26 and 7. A count of
                        // 32767 returns 20 with fValue left unchanged. A count of -32768 returns
                        // 19 and sets fValue only when io.quit is false. Both events name the
                        // channel.
                        if ((typeCode >= 14 && typeCode <= 25) || (typeCode >= 32 && typeCode <= 47) || (typeCode >= 96 && typeCode <= 108) ||
                                (typeCode >= 112 && typeCode <= 119) || (typeCode >= 128 && typeCode <= 131) || (typeCode == 240))
                        {
                            if (hValue == 32767)
                            {
                                code = 20; if (!io.quit)
                                {
                                    EventCenter.OnIOConfigEvent(io, (short)4, "Analog Input Exceed Range", "Please check CH:" + chIndex.ToString() + " input connector");
                                }
                            }
                            else if (hValue == -32768)
                            {
                                code = 19; if (!io.quit)
                                {
                                    if (format == 0) { fValue = hValue; }
                                    else { fValue = Protocol.ScaleHexToFloat(io, 1, typeCode, (short)hValue); }
                                    EventCenter.OnIOConfigEvent(io, (short)4, "Analog Input Under Range", "Please  check CH:" + chIndex.ToString() + " input connector");
                                }
                            }
                            else
                            {
                                if (format == 0)
                                {
                                    fValue = hValue; code = 0;
                                }
                                else
                                {
                                    fValue = Protocol.ScaleHexToFloat(io, 1, typeCode, (short)hValue);
                                    code = 0;
                                }
                            }
                        }
                        else
                        {
                            // Type codes outside the range set skip the extreme checks and are
                            // converted by format in the same way.
                            if (format == 0)
                            {
                                fValue = hValue; code = 0;
                            }
                            else
                            {
                                fValue = Protocol.ScaleHexToFloat(io, 1, typeCode, (short)hValue);
                                code = 0;
                            }
                        }
                    }
                }
                // A reading over Modbus raises its command's event as a GET over DCON does, which the
                // window's status line and command log show.
                if (code == 0 && !io.quit && !io.isOffline)
                {
                    // With doModel set, the log line goes through ConfigEvent without the io
                    // object; otherwise OnIOConfigEvent ties it to io. The line holds the time,
                    // '::', logName, and then the command, reply and response time in brackets.
                    if (io.doModel)
                        EventCenter.ConfigEvent(0, System.DateTime.Now.ToShortTimeString() + " ::" + p.logName + "[ " + p.cmd + " ]; [ " + p.rec + " ]; [ " + p.responseTime.ToString() + " ms]", "OK");
                    else
                        EventCenter.OnIOConfigEvent(io, 0, System.DateTime.Now.ToShortTimeString() + " ::" + p.logName + "[ " + p.cmd + " ]; [ " + p.rec + " ]; [ " + p.responseTime.ToString() + " ms]", "OK");
                }
            }
            return code;
        }

        /// <summary>
        /// Reads one or two channels, selected by aiCh (1 or 2) in the naming and parsing below,
        /// into fArr, which holds at least aiCh entries.
        /// </summary>
        public static short ReadLCAI(CIO io, ref CmdDebug p, short aiCh, float[] fArr)
        {
            short code = 0, errcode = 0, rspTime = 0;
            p = new CmdDebug("");
            // The name depends only on aiCh being 1; any other count is logged under the
            // two-channel name.
            p.cmdType = -1; if (aiCh == 1) p.cmdName = "LC101_AI"; else p.cmdName = "LC102_AI";

            if (io.useProtocol < 1)
            {
                string cmd = string.Empty;
                string res = string.Empty;
                // Only moduleType -1 builds a command here: '#' plus the two-digit hex address
                // with no channel digit, so one request returns every channel.
                if (io.module.moduleType == -1)
                {
                    cmd = "#" + string.Format("{0:X2}", io.netAddress);

                }
                p.cmd = cmd;
                // Offline, the first aiCh entries of fArr are zeroed and 0 is returned without
                // sending.
                if (io.isOffline)
                {
                    for (int i = 0; i < aiCh; i++) fArr[i] = 0;
                    return 0;
                }
                code = IOAPI.doDCONCmd(io, p, ref rspTime, cmd, ref res, ref errcode);
                if (code != 0) return code;
                if (code == 0)
                {
                    p.responseTime = errcode;
                    p.rec = res;
                    if (res[0] != '>') code = 12;
                    else
                    {
                        // With one channel, all text after '>' is parsed. With two channels, two
                        // seven-character fields at offsets 1 and 8 are parsed, so
                        // '>+1.2345-0.5000' gives 1.2345 and -0.5.
                        if (aiCh == 1)
                        {
                            fArr[0] = Convert.ToSingle(res.Substring(1), Var.provider);
                            code = 0;
                        }
                        else
                        {
                            fArr[0] = Convert.ToSingle(res.Substring(1, 7), Var.provider);
                            fArr[1] = Convert.ToSingle(res.Substring(8, 7), Var.provider);
                            code = 0;
                        }
                        return code;
                    }
                }
            }
            else
            {
                // Modbus reads one register per channel at address 32 plus the channel index. The
                // value 4 goes in the same argument position that ReadAI uses for its no value.
                ushort offset1 = 4;
                ushort no = 32;
                ushort num = 1;
                string res = string.Empty;
                for (short i = 0; i < aiCh; i++)
                {
                    // Each channel's read is logged under its own channel name.
                    p.cmdName = Var.CHStr(i) + "AI";
                    UInt16 data = 0;
                    code = ModFun.modReadInt(io, ref p, offset1, (ushort)(no + i), ref data);
                    if (code == 0)
                    {
                        // The unsigned register is divided by 1000, so 12345 gives 12.345. A read
                        // that fails leaves that entry of fArr unchanged.
                        fArr[i] = (float)data / 1000;

                        io.module.aiPattern[i].HexBytes = 2;
                    }

                }
            }
            return code;
        }

        /// <summary>
        /// Reads one channel as an integer count into hValue, marks the channel's raw width as four
        /// bytes, and returns 0 on success.
        /// </summary>
        public static short ReadAmbientLight(CIO io, ref CmdDebug p, short chIndex, ref int hValue)
        {
            short code = 0, errcode = 0, rspTime = 0;

            p = new CmdDebug("");
            p.cmdType = -1; p.cmdName = Var.CHStr(chIndex) + "AI";

            //ascii
            if (io.useProtocol < 1)
            {
                string cmd = string.Empty;
                string res = string.Empty;
                if (io.module.moduleType == -1)
                {
                    // Only moduleType -1 builds the request: '#' plus the address and one hex
                    // channel digit.
                    cmd = "#" + string.Format("{0:X2}", io.netAddress) + string.Format("{0:X1}", chIndex);
                }
                p.cmd = cmd;
                // Offline, hValue is zeroed and 0 is returned without sending.
                if (io.isOffline)
                {
                    hValue = (int)0;
                    return 0;
                }
                code = IOAPI.doDCONCmd(io, p, ref rspTime, cmd, ref res, ref errcode);
                if (code != 0) return code;
                if (code == 0)
                {
                    p.responseTime = errcode;
                    p.rec = res;
                    if (res[0] != '>')
                        code = 12;
                    else
                    {
                        // Only an eight-character reply is parsed, as a decimal integer from the
                        // seven characters after '>', so '>0001234' gives 1234. Other lengths
                        // leave hValue unchanged but still return 0.
                        if (res.Length == 8)
                            hValue = Convert.ToInt32(res.Substring(1));
                        // chIndex must be a valid aiPattern index here and on the Modbus path,
                        // because neither path clamps it.
                        io.module.aiPattern[chIndex].HexBytes = 4;
                        code = 0;
                        return code;
                    }
                }
            }
            //modbus
            else
            {
                ushort offset1 = 4;
                ushort no = (ushort)chIndex;
                ushort num = 1;
                uint data = 0;
                // The Modbus path reads a 32-bit value through modReadLong, with 4 as the function
                // argument and chIndex as the address. HexBytes is set to 4 before the result is
                // checked, so it changes even when the read fails.
                code = ModFun.modReadLong(io, ref p, offset1, no, ref data, false);
                io.module.aiPattern[chIndex].HexBytes = 4;
                if (code == 0)
                {
                    // The unsigned value is cast to int, so values above int.MaxValue come out
                    // negative.
                    hValue = (int)data;
                    code = 0;
                }
            }
            return code;
        }

        // Single-ended or differential input setting
        public static short Set17ZSingleEnded(CIO io, ref CmdDebug p, byte ifSingleEnded)
        {
            short rspTime = 0, code, errcode = 0;

            code = 0;

            int pos = -1;
            string res = String.Empty;
            string value = String.Empty;

            p.cmdType = 11;
            p.cmdName = "17Z_SINGLE_ENDED";

            // AUTO and DCON share the ASCII path, and the three Modbus variants share the coil
            // write. Any other protocol returns INVALID_PROTOCOL.
            switch (io.useProtocol)
            {
                case (int)Var.CMDMODE.AUTO:
                case (int)ProtocolID.DCON:
                    string cmd = String.Empty;
                    string cmdHex = String.Empty;
                    if (io.module.moduleType == -1)
                    {
                        // Address 1 with mode 1 gives '@01S1'; a slotted module in slot 3 gives
                        // '@01S3S1'.
                        cmd = String.Format("@{0:X2}S{1:X1}", io.netAddress, ifSingleEnded);
                    } else {
                        cmd = String.Format("@{0:X2}S{1}S{2:X1}", io.netAddress, io.slotLocate, ifSingleEnded);
                    }
                    p.cmd = cmd;
                    // With an offline command list and a module that is not remote8K, the command
                    // is stored under SINGLEENDED_DIFFERENTIAL. The stored form is the text after
                    // '@AA' plus the hex code of the leading character ('@' is 40), and cmdHex
                    // receives it. A failed store gives INVALID_COMMAND, but that code only holds
                    // while offline, because an online send overwrites it.
                    if ((io.hasOfflineCmdList) && (!io.module.remote8K))
                    {
                        pos = -1;
                        String sCmd = cmd.Substring(3);
                        res = "SINGLEENDED_DIFFERENTIAL";
                        io.SetCmd(ref pos, String.Format("{0:X2}", Convert.ToByte(cmd[0])), res, sCmd, ref cmdHex);

                        if (pos < 0)
                        {
                            code = (int)Var.ERRCODE.INVALID_COMMAND;
                        } else {
                            code = 0;
                        }
                    }

                    // Online, the device reply replaces the stored form in cmdHex.
                    if (!io.isOffline)
                    {
                        code = IOAPI.doDCONCmd(io, p, ref rspTime, cmd, ref cmdHex, ref errcode);
                    }

                    if (code == 0)
                    {
                        p.responseTime = errcode;
                        p.rec = cmdHex;
                        // Success needs a reply that starts with '!'; anything else gives 12.
                        if (cmdHex[0] != '!')
                        {
                            code = 12;
                        }
                    } else {
                        // Any failure, including a failed cache store, pauses 300 ms before the
                        // method returns.
                        System.Threading.Thread.Sleep(300);
                    }
                    break;

                case (int)ProtocolID.Modbus_RTU:
                case (int)ProtocolID.Modbus_TCP:
                case (int)ProtocolID.Modbus_ASCII:
                    // The defaults write coil 276 with function 5. GetModbusCmd may replace both,
                    // and when it finds no mapping the write still uses these values after
                    // logging.
                    ushort no = 5;
                    ushort txStart = 276;
                    ushort[] res_Value = new ushort[14];
                    string str = String.Empty;

                    if (!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref no, ref txStart))
                    {
                        Document.TLog(io.module.ID, p.cmdName + " not supported");
                    }

                    if (ifSingleEnded == 1)
                    {
                        code = ModFun.modWriteSingleCoil(io, ref p, (ushort)(txStart), true);
                    } else {
                        code = ModFun.modWriteSingleCoil(io, ref p, (ushort)(txStart), false);
                    }

                    if (code == 0) {
                        code = 0;
                    }
                    break;

                default:
                    code = (short)Var.ERRCODE.INVALID_PROTOCOL;
                    break;
            }

            return code;
        }

        // Reads the single-ended or differential input type
        public static short Get17ZSingleEnded(CIO io, ref CmdDebug p, ref byte ifSingleEnded)
        {
            short rspTime = 0, code, errcode = 0;
            string tChk = String.Empty;

            code = 0;

            int pos = -1;
            string res = String.Empty;
            string value = String.Empty;
            // Index 0 of this table names differential and index 1 single-ended. ifSingleEnded
            // indexes it directly, so a value above 1 throws IndexOutOfRangeException.
            string[] strSyncModeType = { "Differential", "Single-Ended" };

            p.cmdType = -1;
            p.cmdName = "17Z_SINGLE_ENDED";

            if (io.useProtocol < 1)
            {
                string cmdHex = String.Empty;
                string cmd = String.Empty;
                if (io.module.moduleType == -1)
                {
                    // Non-slotted modules send '@AAS'; slotted ones send '$AASsJ'.
                    cmdHex = String.Format("@{0:X2}S", io.netAddress);
                } else {
                    cmdHex = String.Format("${0:X2}S{1:X1}J", io.netAddress, io.slotLocate);
                }

                p.cmd = cmdHex;
                if ((io.hasOfflineCmdList) && (!io.module.remote8K))
                {
                    //-------------------------------
                    // get online vs offline command cache
                    //-
                    pos = -1;
                    // The cached entry is rebuilt into a reply. The update below stores it as
                    // '40S' plus the mode plus '21F', so '40S121F' yields three parts: the
                    // character for hex 21 ('!') from the two digits before the last one, the mode
                    // digit at index 3, and, for address 1, the reply '!011'.
                    res = io.GetCmd("SINGLEENDED_DIFFERENTIAL", ref pos);
                    if ((res == String.Empty) || (pos < 0))
                    {
                        code = (short)Var.ERRCODE.INVALID_COMMAND;
                    } else {
                        value = Convert.ToChar(Convert.ToByte(res.Substring(res.Length - 3, 2), 16)).ToString();
                        tChk = res.Substring(3, 1);
                        cmd = String.Format("{0}{1:X2}{2}", value, io.netAddress, tChk);
                        code = 0;
                    }
                }

                // Offline, code is forced to 0 even after a cache miss. For the listed module IDs,
                // the reply is built from the size of offlineCmdList. The limit is 16 entries (18
                // - 2) for one ID and 20 for the others. A list below the limit gives '!010' and
                // otherwise '!011'. Other modules use the rebuilt cached reply.
                if (io.isOffline)
                {
                    code = 0;
                    if (io.module.ID.IndexOf("87017Z") >= 0 || io.module.ID.IndexOf("87017D") >= 0 || io.module.ID.IndexOf("97017Z") >= 0)
                    {
                        if (io.module.ID.IndexOf("87017D") >= 0)
                        {
                            if (io.offlineCmdList.Count < (18 - 2))
                                cmd = "!010";
                            else
                                cmd = "!011";
                        } else {
                            if (io.offlineCmdList.Count < 20)
                                cmd = "!010";
                            else
                                cmd = "!011";
                        }
                    }
                } else {
                     // Online, the device reply replaces any cached reply in cmd.
                     code = IOAPI.doDCONCmd(io, p, ref rspTime, p.cmd, ref cmd, ref errcode);
                }


                if (code == 0)
                {
                    p.responseTime = errcode;
                    p.rec = cmd;
                    // The mode is the hex digit at index 3, so '!011' gives 1. The cache entry and
                    // its description text are then refreshed from that reply.
                    if (cmd[0] == '!')
                    {
                        ifSingleEnded = Convert.ToByte(cmd.Substring(3, 1), 16);

                        pos = -1;
                        value = cmd.Substring(3);
                        cmdHex = "40S" + value + "21F";
                        res = io.UpdateCmd(ref pos, "SINGLEENDED_DIFFERENTIAL", cmdHex);

                        value = strSyncModeType[ifSingleEnded];
                        io.UpdateDescr(ref io, "SINGLEENDED_DIFFERENTIAL", value);
                        
                        code = 0;
                    } else {
                        code = 12;
                    }
                }
            }
            else
            {
                // The defaults read coil 32 with function 1. When no mapping is found, the
                // fallback frame reads one coil at 0x0114 (276), the same coil the setter's
                // default writes, and takes the status from reply byte 3.
                ushort no = 1;
                ushort txStart = 32;
                string str = String.Empty;

                if (!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref no, ref txStart))
                {
                    Document.TLog(io.module.ID, p.cmdName + " not supported");
                    p.cmd = string.Format("{0:X2} {1:X2} 01 14 00 01", io.netAddress, no);
                    byte[] bCmd = Protocol.ModbusStrToByte(p.cmd);
                    byte[] res_rTemp = new byte[1024];
                    code = IOAPI.doModbusCmd(io, p, (short)bCmd.Length, bCmd, ref rspTime, res_rTemp, ref errcode);
                    
                    if (code == 0)
                    {
                        ifSingleEnded = res_rTemp[3];
                        p.responseTime = errcode;
                        p.rec = Protocol.ModbusByteToStr(res_rTemp, rspTime);
                        code = 0;
                    } else {
                        p.responseTime = errcode;
                        p.rec = Protocol.ModbusByteToStr(res_rTemp, rspTime);
                    }
                } else {
                    byte[] res_value = new byte[1];
                    code = ModFun.modReadCoils(io, ref p, no, txStart, 1, 1, res_value);
                    if (code == 0)
                    {
                        // modReadCoils fills one byte, and that byte is taken as the mode.
                        ifSingleEnded = res_value[0];
                        code = 0;
                    }
                }
                
                // The description is refreshed even when the read failed, using whatever value
                // ifSingleEnded then holds.
                value = strSyncModeType[ifSingleEnded];
                io.UpdateDescr(ref io, p.cmdName, value);
            }

            return code;
        }

        /// <summary>
        /// Writes the CJC status value in CJCStatus; p is used as passed.
        /// </summary>
        public static short SetCJCStatus(CIO io, ref CmdDebug p, short CJCStatus)
        {
            short rspTime = 0, code, errcode = 0;

            code = 0;
            int pos = -1;
            p.cmdType = 11;
            p.cmdName = "CJC_ENABLE_STATUS";
            switch (io.useProtocol)
            {
                case (int)Var.CMDMODE.AUTO:
                case (int)ProtocolID.DCON:
                    string cmd = String.Empty;
                    string cmdHex = String.Empty;

                    if (io.module.moduleType == -1)
                    {
                        // Address 1 and status 1 give '~01C1'; slotted modules put 'S' and the
                        // slot before the 'C'.
                        cmd = String.Format("~{0:X2}C{1:X1}", io.netAddress, CJCStatus);
                    }
                    else
                    {
                        cmd = String.Format("~{0:X2}S{1}C{2:X1}", io.netAddress, io.slotLocate, CJCStatus);
                    }

                    p.cmd = cmd;
                    // Unlike the other setters, this one writes the cache only while offline. The
                    // key is CJC_ENABLE_STATUS, and '~' is stored as its hex code 7E.
                    if ((io.hasOfflineCmdList) && (io.isOffline))
                    {
                        pos = -1;
                        String sCmd = cmd.Substring(3);
                        io.SetCmd(ref pos, String.Format("{0:X2}", Convert.ToByte(cmd[0])), "CJC_ENABLE_STATUS", sCmd, ref cmdHex);
                        if (pos < 0)
                            code = (int)Var.ERRCODE.INVALID_COMMAND;
                        else
                            code = 0;
                    }

                    // Online, the reply replaces cmdHex and must start with '!', or the code
                    // becomes 12.
                    if (!io.isOffline)
                    {
                        code = IOAPI.doDCONCmd(io, p, ref rspTime, p.cmd, ref cmdHex, ref errcode);
                    }

                    if (code == 0)
                    {
                        p.responseTime = errcode;
                        p.rec = cmdHex;
                        if (cmdHex[0] != '!')
                            code = 12;
                    }
                    break;
                case (int)ProtocolID.Modbus_RTU:
                case (int)ProtocolID.Modbus_TCP:
                case (int)ProtocolID.Modbus_ASCII:
                    // The Modbus path builds its frame directly with no mapping lookup. The frame
                    // is 70 as the function byte (hex 46), sub-code 2E, then 00 and the status, so
                    // address 1 with status 1 gives '01 46 2E 00 01'.
                    ushort no = 70;

                    //Modbus Command
                    p.cmd = String.Format("{0:X2} {1:X2} 2E 00 {2:X2}", io.netAddress, no, CJCStatus);
                    byte[] bCmd = Protocol.ModbusStrToByte(p.cmd);
                    byte[] rTemp1 = new byte[1024];

                    // The status is copied into io.rtuDO[267] before the send, so it is stored
                    // even when the command fails.
                    io.rtuDO[267] = (byte)CJCStatus;

                    code = IOAPI.doModbusCmd(io, p, (short)bCmd.Length, bCmd, ref rspTime, rTemp1, ref errcode);
                    if (code == 0)
                    {
                        p.responseTime = errcode;
                        p.rec = Protocol.ModbusByteToStr(rTemp1, rspTime);
                        code = 0;
                    }
                    else
                    {
                        p.responseTime = errcode;
                        p.rec = Protocol.ModbusByteToStr(rTemp1, rspTime);
                    }
                    break;
                default:
                    code = (int)Var.ERRCODE.INVALID_PROTOCOL;
                    break;
            }
            return code;
        }

        /// <summary>
        /// Reads the CJC status into CJCStatus and refreshes its cache entry and description.
        /// </summary>
        public static short GetCJCStatus(CIO io, ref CmdDebug p, ref short CJCStatus)
        {
            short rspTime = 0, code, errcode = 0;
            string tChk = String.Empty;

            code = 0;

            int pos = -1;
            string res = String.Empty;
            string value = String.Empty;

            p.cmdType = 10;
            p.cmdName = "CJC_ENABLE_STATUS";
            if (io.useProtocol < 1)
            {
                string cmdHex = String.Empty;
                string cmd = String.Empty;
                if (io.module.moduleType == -1)
                {
                    // Requests are '~AAC', or '~AASsC' for slotted modules.
                    cmdHex = String.Format("~{0:X2}C", io.netAddress);
                }
                else
                {
                    cmdHex = String.Format("~{0:X2}S{1:X1}C", io.netAddress, io.slotLocate);
                }
                p.cmd = cmdHex;

                if ((io.hasOfflineCmdList) && (!io.module.remote8K))
                {
                    //-------------------------------
                    // get online vs offline command cache
                    //-
                    pos = -1;
                    // As in Get17ZSingleEnded, a cached entry of '7EC' plus the reply tail plus
                    // '21F' is rebuilt into a '!' reply. Offline this is the only reply, and a
                    // cache miss there leaves code at INVALID_COMMAND, so nothing is parsed.
                    res = io.GetCmd("CJC_ENABLE_STATUS", ref pos);
                    if ((res == String.Empty) || (pos < 0))
                    {
                        code = (short)Var.ERRCODE.INVALID_COMMAND;
                    }
                    else
                    {
                        value = Convert.ToChar(Convert.ToByte(res.Substring(res.Length - 3, 2), 16)).ToString();
                        tChk = res.Substring(3, 1);
                        cmd = String.Format("{0}{1:X2}{2}", value, io.netAddress, tChk);
                        code = 0;
                    }
                }

                if (!io.isOffline)
                {
                    code = IOAPI.doDCONCmd(io, p, ref rspTime, p.cmd, ref cmd, ref errcode);
                }

                if (code == 0)
                {
                    p.responseTime = errcode;
                    p.rec = cmd;
                    if (cmd[0] == '!')
                    {
                        // The status is the decimal digit at index 3, so '!011' gives 1, and that
                        // value indexes Var.checksumStr for the description.
                        CJCStatus = Convert.ToInt16(cmd.Substring(3, 1));

                        if ((io.hasOfflineCmdList) && (!io.module.remote8K))
                        {
                            pos = -1;
                            res = io.GetCmd("CJC_ENABLE_STATUS", ref pos);
                            // The cache is refreshed from the reply text after the first three
                            // characters.
                            res = cmd.Substring(3);
                            cmdHex = "7EC" + res + "21F";
                            value = io.UpdateCmd(ref pos, "CJC_ENABLE_STATUS", cmdHex);

                            value = Var.checksumStr[CJCStatus];
                            io.UpdateDescr(ref io, "CJC_ENABLE_STATUS", value);
                        }
                        code = 0;
                    }
                    else
                        code = 12;
                }
            }
            else
            {
                // GetModbusCmd may change grp and no, but the frame always goes out as the
                // address, grp, sub-code 2D and 00. The status is read from reply byte 3.
                ushort grp = 70;
                ushort no = 0;
                string str = String.Empty;


                if (!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref grp, ref no))
                {
                    Document.TLog(io.module.ID, p.cmdName + " not supported");
                }
                p.cmd = string.Format("{0:X2} {1:X2} 2D 00", io.netAddress, grp);
                byte[] bCmd = Protocol.ModbusStrToByte(p.cmd);
                byte[] rTemp = new byte[1024];
                code = IOAPI.doModbusCmd(io, p, (short)bCmd.Length, bCmd, ref rspTime, rTemp, ref errcode);
                if (code == 0)
                {
                    CJCStatus = rTemp[3];
                    p.responseTime = errcode;
                    p.rec = Protocol.ModbusByteToStr(rTemp, rspTime);
                    code = 0;
                    value = Var.checksumStr[CJCStatus];
                    io.UpdateDescr(ref io, p.cmdName, value);
                }
                else
                {
                    p.responseTime = errcode;
                    p.rec = Protocol.ModbusByteToStr(rTemp, rspTime);
                }
            }
            return code;
        }

        /// <summary>
        /// Writes a CJC offset for the module when chIndex is -1, or for one channel otherwise. p
        /// is replaced with a fresh record.
        /// </summary>
        public static short SetCJCOffset(CIO io, ref CmdDebug p, short chIndex, short CJCOffset)
        {
            short rspTime = 0, code, errcode = 0;

            code = 0;
            int pos = -1;

            p = new CmdDebug("");
            p.cmdType = 11;
            if (chIndex == -1)
                p.cmdName = "MODULE_CJC_OFFSET";
            else
                p.cmdName = Var.CHStr(chIndex) + "CJC_OFFSET";

            switch (io.useProtocol)
            {
                case (int)Var.CMDMODE.AUTO:
                case (int)ProtocolID.DCON:
                    string cmd = string.Empty;
                    string res = string.Empty;
                    string cmdHex = string.Empty;

                    if (io.module.moduleType == -1)
                    {

                        // The ASCII command sends the sign and the magnitude as four hex digits.
                        // An offset of -20 at address 1 gives '$019-0014', or '$019-0014C2' on
                        // channel 2. An offset of -32768 makes Math.Abs throw OverflowException.
                        if (chIndex == -1)
                        {
                            if (CJCOffset >= 0)
                            {
                                cmd = String.Format("${0:X2}9+{1:X4}", io.netAddress, (CJCOffset & 0x0ffff));
                            }
                            else
                            {
                                cmd = String.Format("${0:X2}9-{1:X4}", io.netAddress, (Math.Abs(CJCOffset) & 0x0ffff));
                            }
                        }
                        else
                        {
                            if (CJCOffset >= 0)
                            {
                                cmd = String.Format("${0:X2}9+{1:X4}C{2:X1}", io.netAddress, (CJCOffset & 0x0ffff), chIndex);
                            }
                            else
                            {
                                cmd = String.Format("${0:X2}9-{1:X4}C{2:X1}", io.netAddress, (Math.Abs(CJCOffset) & 0x0ffff), chIndex);
                            }
                        }
                    }
                    else
                    {
                        // Slotted modules insert 'S' and the slot after the address and put the
                        // channel before the '9', as in '$01S3C29+0014'.
                        if (chIndex == -1)
                        {
                            if (CJCOffset >= 0)
                            {
                                cmd = String.Format("${0:X2}S{1:X1}9+{2:X4}", io.netAddress, io.slotLocate, (CJCOffset & 0x0ffff));
                            }
                            else
                            {
                                cmd = String.Format("${0:X2}S{1:X1}9-{2:X4}", io.netAddress, io.slotLocate, (Math.Abs(CJCOffset) & 0x0ffff));
                            }
                        }
                        else
                        {
                            if (CJCOffset >= 0)
                            {
                                cmd = String.Format("${0:X2}S{1:X1}C{2:X1}9+{3:X4}", io.netAddress, io.slotLocate, chIndex, (CJCOffset & 0x0ffff));
                            }
                            else
                            {
                                cmd = String.Format("${0:X2}S{1:X1}C{2:X1}9-{3:X4}", io.netAddress, io.slotLocate, chIndex, (Math.Abs(CJCOffset) & 0x0ffff));
                            }
                        }
                    }
                    p.cmd = cmd;
                    // The cache key is MODULE_CJC_OFFSET, or 'CH' plus the channel number and
                    // '_CJC_OFFSET'. A failed store only holds while offline, because an online
                    // send overwrites the code.
                    if ((io.hasOfflineCmdList) && (!io.module.remote8K))
                    {
                        pos = -1;
                        String sCmd = cmd.Substring(3);
                        res = String.Empty;
                        if (chIndex == -1)
                            res = "MODULE_CJC_OFFSET";
                        else
                            res = String.Format("CH{0}_CJC_OFFSET", chIndex);
                        io.SetCmd(ref pos, String.Format("{0:X2}", Convert.ToByte(cmd[0])), res, sCmd, ref cmdHex);
                        if (pos < 0)
                            code = (int)Var.ERRCODE.INVALID_COMMAND;
                        else
                            code = 0;
                    }

                    // Online, the reply replaces cmdHex and must start with '!'.
                    if (!io.isOffline)
                    {
                        code = IOAPI.doDCONCmd(io, p, ref rspTime, p.cmd, ref cmdHex, ref errcode);
                    }

                    if (code == 0)
                    {
                        p.responseTime = errcode;
                        p.rec = cmdHex;
                        if (cmdHex[0] != '!')
                            code = 12;
                    }
                    break;
                case (int)ProtocolID.Modbus_RTU:
                case (int)ProtocolID.Modbus_TCP:
                case (int)ProtocolID.Modbus_ASCII:
                    short sTemp = 0;
                    ushort no = 70;
                    ushort txStart = 0;
                    string str = String.Empty;

                    // The lookup may change no, which is sent as the function byte of the frame.
                    if (!ModbusTool.GetModbusCmd(io, ref p, chIndex, 1, ref no, ref txStart))
                    {
                        Document.TLog(io.module.ID, p.cmdName + " not supported");
                    }

                    sTemp = CJCOffset;

                    // Module offsets are copied into io.rtuAO[490] and sent as the address,
                    // function, 2C, 00, and both offset bytes with the high byte first.
                    if (chIndex == -1)
                    {
                        io.rtuAO[490] = sTemp;
                        p.cmd = string.Format("{0:X2} {1:X2} 2C 00 {2:X2} {3:X2}", io.netAddress, no, (sTemp >> 8) & 0x00ff, (sTemp & 0x00ff));
                    }
                    else
                    {
                        // Channel offsets go to io.rtuAO[352 + chIndex], and the frame names the
                        // channel as 128 + chIndex, so channel 2 is 82. For IDs containing the
                        // checked string, both offset bytes are sent; otherwise 00 and only the
                        // low byte are sent. So -20 (0xFFEC) goes out as 'FF EC' in the first case
                        // and '00 EC' in the second.
                        io.rtuAO[352 + chIndex] = sTemp;
                        if (io.module.ID.IndexOf("7019") >= 0)
                            p.cmd = string.Format("{0:X2} {1:X2} 2C {2:X2} {3:X2} {4:X2}", io.netAddress, no,
                                128 + chIndex, (sTemp >> 8) & 0x00ff, (sTemp & 0x00ff));
                        else
                            p.cmd = string.Format("{0:X2} {1:X2} 2C {2:X2} 00 {3:X2}", io.netAddress, no, 128 + chIndex,
                                (sTemp & 0x00ff));
                    }

                    byte[] bCmd = Protocol.ModbusStrToByte(p.cmd);
                    byte[] rTemp1 = new byte[1024];

                    // The reply text is recorded whether or not the write succeeds.
                    code = IOAPI.doModbusCmd(io, p, (short)bCmd.Length, bCmd, ref rspTime, rTemp1, ref errcode);
                    if (code == 0)
                    {
                        p.responseTime = errcode;
                        p.rec = Protocol.ModbusByteToStr(rTemp1, rspTime);
                        code = 0;
                    }
                    else
                    {
                        p.responseTime = errcode;
                        p.rec = Protocol.ModbusByteToStr(rTemp1, rspTime);
                    }
                    break;
                default:
                    code = (short)Var.ERRCODE.INVALID_PROTOCOL;
                    break;
            }
            return code;
        }
    }
}
