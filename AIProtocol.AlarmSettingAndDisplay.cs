/*
 * Builds and sends analog-input configuration commands for alarm limits, the temperature display
 * unit and the AI sample rate, choosing between DCON ASCII strings and Modbus frames by
 * io.useProtocol. Each routine fills the caller's CmdDebug p with the command name, text, reply
 * and response time so the exchange can be shown, and returns a status code. The DCON routines
 * first record the setting in the module's offline command list when one exists, then send it only
 * while the module is online, so an offline module is answered from that list. The setters store
 * under TEMPERATURE_FORMAT and MODULE_SAMPLERATE, the keys the matching getters later read back
 * and rewrite. The Modbus routines ask ModbusTool for a table-driven register and fall back to
 * hard-coded frames per module ID when the table has no entry.
 */
using System;

namespace LANNOTRA
{
	public static partial class AIProtocol
	{
        /// <summary>
        /// 設定 Multi AI value 的 alarm limit.
        /// </summary>
        public static short SetMultiAI_ChAlarmSetting_HiLo(
            CIO io, ref CmdDebug p, short HiLo, float limit, short AIChIndex, string ModeStr, short DOChIndex, short typeCode)
        {
            // Writes one high or low alarm for AI channel AIChIndex. On DCON a single command
            // carries the limit, mode and DO channel together, while Modbus needs four separate
            // writes: enable, mode, limit and DO channel. HiLo selects the alarm and also indexes
            // Var.HiLoStr for the command names. ModeStr is sent verbatim on DCON and is compared
            // with "M" on Modbus.
            short dataLen = 0;
            short respTime = 0;
            short ret = 0;

            p.cmdType = (short)Var.dType.analog_set;
            // The command name combines the channel with the Var.HiLoStr entry for HiLo. For
            // example, channel 2 gives "CH2_MULTI_AI_" + that entry + "ALARM_CONFIG", so HiLo must
            // be a valid index into HiLoStr.
            p.cmdName = "CH" + AIChIndex.ToString() + "_MULTI_AI_" + Var.HiLoStr[HiLo] + "ALARM_CONFIG";

            // The limit is clamped only on the side that matters. A low alarm is raised to the
            // type minimum and a high alarm is lowered to the type maximum. If gTypeMax[typeCode]
            // were 10 and a high limit of 12.5 arrived, 10 would be sent, while a high limit below
            // the minimum passes unchanged. typeCode must index both tables.
            if (HiLo == Var.LOW_ALARM)
            {
                if (limit < Var.gTypeMin[typeCode])
                    limit = Var.gTypeMin[typeCode];
            }
            else
            {
                if (limit > Var.gTypeMax[typeCode])
                    limit = Var.gTypeMax[typeCode];
            }

            switch (io.useProtocol)
            {
                case (short)ProtocolID.DCON:
                // COM_AUTO shares the DCON path, so auto-detected links also build the ASCII
                // command.
                case Var.COM_AUTO:
                    if (io.module.moduleType == Var.ANALOG_INPUT)
                    {
                        string sCmd1 = string.Empty;
                        string SRec3 = string.Empty;
                        string strValue3 = string.Empty;
                        if (io.module.moduleType == Var.ANALOG_INPUT)
                        {
                            // These three module IDs format the limit text per input type: the two
                            // numeric arguments to Float2Str change by typeCode group (7, 8, 13,
                            // 26 / 9, 10 / 11, 12). A typeCode outside those groups matches no
                            // case and leaves sCmd1 empty.
                            if (io.module.ID == "87026P" || io.module.ID == "Z2026" || io.module.ID == "ZT-2026")     //AI alarm panel has special format
                            {
                                if (HiLo == Var.LOW_ALARM)
                                {
                                    switch (typeCode)
                                    {
                                        case 7:
                                        case 8:
                                        case 13:
                                        case 26:
                                            // A plus sign is prefixed for zero and positive
                                            // limits, while negative ones keep the minus sign from
                                            // Float2Str, so the value field always begins with a
                                            // sign character.
                                            if (limit >= 0) strValue3 = string.Format("+{0}", Utility.Float2Str(limit, 2, 3));
                                            else strValue3 = string.Format("{0}", Utility.Float2Str(limit, 2, 3));
                                            // The fields are the address as two hex digits, LO,
                                            // the signed limit, C with the channel as one hex
                                            // digit, ModeStr, then O with the DO channel as one
                                            // hex digit. Address 1, channel 3, ModeStr "M" and DO
                                            // 0 yield "@01LO" + value + "C3MO0", and channel 10
                                            // would appear as "A".
                                            sCmd1 = string.Format("@{0:X2}LO{1}C{2:X1}{3}O{4:X1}",
                                                io.netAddress, strValue3, AIChIndex, ModeStr, DOChIndex);
                                            break;
                                        case 9:
                                        case 10:
                                            if (limit >= 0) strValue3 = string.Format("+{0}", Utility.Float2Str(limit, 1, 4));
                                            else strValue3 = string.Format("{0}", Utility.Float2Str(limit, 1, 4));
                                            sCmd1 = string.Format("@{0:X2}LO{1}C{2:X1}{3}O{4:X1}",
                                                io.netAddress, strValue3, AIChIndex, ModeStr, DOChIndex);
                                            break;
                                        case 11:
                                        case 12:
                                            if (limit >= 0) strValue3 = string.Format("+{0}", Utility.Float2Str(limit, 3, 2));
                                            else strValue3 = string.Format("{0}", Utility.Float2Str(limit, 3, 2));
                                            sCmd1 = string.Format("@{0:X2}LO{1}C{2:X1}{3}O{4:X1}",
                                                io.netAddress, strValue3, AIChIndex, ModeStr, DOChIndex);
                                            break;
                                    }
                                }
                                else
                                {
                                    switch (typeCode)
                                    {
                                        case 7:
                                        case 8:
                                        case 13:
                                        case 26:
                                            if (limit >= 0) strValue3 = string.Format("+{0}", Utility.Float2Str(limit, 2, 3));
                                            else strValue3 = string.Format("{0}", Utility.Float2Str(limit, 2, 3));
                                            sCmd1 = string.Format("@{0:X2}HI{1}C{2:X1}{3}O{4:X1}",
                                                io.netAddress, strValue3, AIChIndex, ModeStr, DOChIndex);
                                            break;
                                        case 9:
                                        case 10:
                                            if (limit >= 0) strValue3 = string.Format("+{0}", Utility.Float2Str(limit, 1, 4));
                                            else strValue3 = string.Format("{0}", Utility.Float2Str(limit, 1, 4));
                                            sCmd1 = string.Format("@{0:X2}HI{1}C{2:X1}{3}O{4:X1}",
                                                io.netAddress, strValue3, AIChIndex, ModeStr, DOChIndex);
                                            break;
                                        case 11:
                                        case 12:
                                            if (limit >= 0) strValue3 = string.Format("+{0}", Utility.Float2Str(limit, 3, 2));
                                            else strValue3 = string.Format("{0}", Utility.Float2Str(limit, 3, 2));
                                            sCmd1 = string.Format("@{0:X2}HI{1}C{2:X1}{3}O{4:X1}",
                                                io.netAddress, strValue3, AIChIndex, ModeStr, DOChIndex);
                                            break;
                                    }
                                }
                            }
                            else
                            {
                                // Other AI modules use one limit formatting for every input type;
                                // the only difference between the two alarms is the LO or HI
                                // keyword.
                                if (limit >= 0) strValue3 = string.Format("+{0}", Utility.Float2Str(limit, 3, 2));
                                else strValue3 = string.Format("{0}", Utility.Float2Str(limit, 3, 2));

                                if (HiLo == Var.LOW_ALARM)
                                {
                                    sCmd1 = string.Format("@{0:X2}LO{1}C{2:X1}{3}O{4:X1}",
                                            io.netAddress, strValue3, AIChIndex, ModeStr, DOChIndex);
                                }
                                else
                                {
                                    sCmd1 = string.Format("@{0:X2}HI{1}C{2:X1}{3}O{4:X1}",
                                                io.netAddress, strValue3, AIChIndex, ModeStr, DOChIndex);
                                }
                            }
                        }
                        else
                        {
                        }

                        // doDCONCmd is handed p.cmd, so it must hold the finished string before
                        // the send below.
                        p.cmd = sCmd1;

                        // Write to Offline cmd list
                        if (io.hasOfflineCmdList && !io.module.remote8K)
                        {
                            int ch = -1;
                            string CmdName = string.Empty;
                            // Substring(3) drops the leading '@' and the two address digits, so
                            // the list stores only the address-independent part. The first
                            // character is passed separately as its two-digit hex code, which for
                            // '@' is "40".
                            string v = sCmd1.Substring(3);

                            if (HiLo == Var.LOW_ALARM)
                            {
                                // The offline list uses its own names, CHn_LOW_ALARM and
                                // CHn_HIGH_ALARM, instead of the ..._ALARM_CONFIG name. p.cmdName
                                // is switched to that name afterwards so the debug record matches
                                // the stored entry.
                                CmdName = string.Format("CH{0}_LOW_ALARM", AIChIndex);
                            }
                            else
                            {
                                CmdName = string.Format("CH{0}_HIGH_ALARM", AIChIndex);
                            }

                            io.SetCmd(ref ch, string.Format("{0:X2}", Convert.ToByte(sCmd1[0])), CmdName, v, ref SRec3);
                            p.cmdName = CmdName;
                            // SetCmd reports the stored slot through ch; a negative ch means the
                            // entry was not stored.
                            if (ch < 0) ret = Var.READ_MODULE_ANALOG_SETTING_FAIL_OFFLINE;
                            else ret = Var.LANNOTRA_SUCCESS;
                        }

                        // While the module is online, the send result replaces the offline-store
                        // status. That means the store result decides ret only for an offline
                        // module, whose reply text is whatever SetCmd returned in SRec3.
                        if (!io.isOffline)
                        {
                            ret = IOAPI.doDCONCmd(io, p, ref dataLen, p.cmd, ref SRec3, ref respTime);
                        }

                        if (ret == Var.LANNOTRA_SUCCESS)
                        {
                            p.responseTime = respTime;
                            p.rec = SRec3;

                            // Only a reply starting with '!' counts as an acknowledgement. Any
                            // other reply is reported as a format error even though the transport
                            // call succeeded.
                            if (SRec3[0] != '!')
                            {
                                ret = Var.RESPONSE_FORMAT_WRONG;
                            }
                        }
                    }
                    break;

                // The Modbus path runs four independent steps. Each one overwrites ret, so the
                // value returned is the status of the final DO channel step.
                case (short)ProtocolID.Modbus_RTU:
                case (short)ProtocolID.Modbus_ASCII:
                case (short)ProtocolID.Modbus_TCP:
                    // Function code 5, write single coil, is the default for the enable step.
                    // GetModbusCmd may replace both funCode and RAddr through its ref parameters.
                    UInt16 funCode = 5;
                    UInt16 RAddr = 0;
                    // p is replaced here, so the name and type set at the top of the method are
                    // discarded for Modbus, and the caller's p ends up holding only the last
                    // step's exchange.
                    p = new CmdDebug("");
                    p.cmdType = (short)Var.dType.analog_set;
                    p.cmdName =  "CH" + AIChIndex.ToString() + "_ENABLE_MULTI_AI_" + Var.HiLoStr[HiLo] + "ALARM";
                    string test0 = string.Empty;
                    // When GetModbusCmd returns false, the item is logged as not supported and a
                    // hand-built frame is sent instead of the table-driven write.
                    if (!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref funCode, ref RAddr))
                    {
                        Document.TLog(io.module.ID, p.cmdName + " not supported");

                        // Alarm Enable
                        if (io.module.ID == "7005")
                        {
                            if (HiLo == Var.LOW_ALARM)
                            {
                                // The frame text is the address, the function code, the coil
                                // address high and low bytes, then FF 00, which in a Modbus
                                // single-coil write means ON. For 7005 the low-alarm enable coil
                                // is 0x0148 + channel and the high one is 0x0140 + channel, so
                                // channel 2 low gives bytes "01 4A".
                                p.cmd = string.Format("{0:X2} {1:X2} 01 {2:X2} FF 00", io.netAddress, funCode, 0x48 + (byte)AIChIndex);
                            }
                            else
                            {
                                p.cmd = string.Format("{0:X2} {1:X2} 01 {2:X2} FF 00", io.netAddress, funCode, 0x40 + (byte)AIChIndex);
                            }
                        }
                        else if (io.module.ID == "Z2026" || io.module.ID == "ZT-2026")
                        {
                            // Z2026 and ZT-2026 use enable coils 0x0260 + channel for the low
                            // alarm and 0x0240 + channel for the high alarm.
                            if (HiLo == Var.LOW_ALARM)
                            {
                                p.cmd = string.Format("{0:X2} {1:X2} 02 {2:X2} FF 00", io.netAddress, funCode, 0x60 + (byte)AIChIndex);
                            }
                            else
                            {
                                p.cmd = string.Format("{0:X2} {1:X2} 02 {2:X2} FF 00", io.netAddress, funCode, 0x40 + (byte)AIChIndex);
                            }
                        }
                        else
                        {
                            // Any other module gets the fixed coil 0x0105, whatever the channel or
                            // HiLo.
                            p.cmd = string.Format("{0:X2} {1:X2} 01 05 FF 00", io.netAddress, funCode);
                        }

                        // The space-separated hex text is converted to bytes for the transport.
                        // The 1024-byte buffer receives the reply, and dataLen tells
                        // ModbusByteToStr how much of it to render.
                        byte[] _bCmd = Protocol.ModbusStrToByte(p.cmd);
                        byte[] _bRec;
                        _bRec = new byte[1024];

                        // do modbus cmd
                        ret = IOAPI.doModbusCmd(io, p, (short)_bCmd.Length, _bCmd, ref dataLen, _bRec, ref respTime);
                        if (ret == Var.LANNOTRA_SUCCESS)
                        {
                            p.responseTime = respTime;
                            p.rec = Protocol.ModbusByteToStr(_bRec, dataLen);

                            ret = Var.LANNOTRA_SUCCESS;
                        }
                        else
                        {
                            // On failure the response time and whatever bytes arrived are still
                            // recorded for the debug view.
                            p.responseTime = respTime;
                            p.rec = Protocol.ModbusByteToStr(_bRec, dataLen);
                        }
                    }
                    else
                    {
                        byte[] sendValue = new byte[1];

                        // On the table-driven path, the coil found for the item is switched on.
                        ret = ModFun.modWriteSingleCoil(io, ref p, RAddr, true);
                        if (ret == Var.LANNOTRA_SUCCESS)
                        {
                            ret = Var.LANNOTRA_SUCCESS;
                        }
                    }

                    // A fresh CmdDebug keeps the mode step's command and reply apart from the
                    // enable step's.
                    p = new CmdDebug("");
                    p.cmdType = (short)Var.dType.analog_set;
                    p.cmdName =  "CH" + AIChIndex.ToString() + "_MULTI_AI_" + Var.HiLoStr[HiLo] + "ALARM_MODE";
                    if (!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref funCode, ref RAddr))
                    {
                        Document.TLog(io.module.ID, p.cmdName + " not supported");

                        // M or Latch
                        if (io.module.ID == "Z2026" || io.module.ID == "ZT-2026")
                        {
                            // Z2026 forces the single-coil write function here. The other branch
                            // does not assign funCode, so it keeps the value left by the enable
                            // step: the default 5 or whatever GetModbusCmd returned.
                            funCode = Var.MOD_WRITE_COIL_SINGLE;
                            if (HiLo == Var.LOW_ALARM)
                            {
                                // The mode coil base 0x2A0 is split into high byte 0x02 and low
                                // byte 0xA0 + channel, so channel 3 gives "02 A3". ModeStr "M"
                                // writes 00 00 (OFF), and every other mode writes FF 00 (ON).
                                RAddr = 0x2A0;  // 672
                                if (ModeStr == "M")
                                {
                                    p.cmd = string.Format("{0:X2} {1:X2} {2:X2} {3:X2} 00 00", io.netAddress, funCode, RAddr / 256, (RAddr % 256) + (byte)AIChIndex);
                                }
                                else
                                {
                                    p.cmd = string.Format("{0:X2} {1:X2} {2:X2} {3:X2} FF 00", io.netAddress, funCode, RAddr / 256, (RAddr % 256) + (byte)AIChIndex);
                                }
                            }
                            else
                            {
                                RAddr = 0x280;  // 640
                                if (ModeStr == "M")
                                {
                                    p.cmd = string.Format("{0:X2} {1:X2} {2:X2} {3:X2} 00 00", io.netAddress, funCode, RAddr / 256, (RAddr % 256) + (byte)AIChIndex);
                                }
                                else
                                {
                                    p.cmd = string.Format("{0:X2} {1:X2} {2:X2} {3:X2} FF 00", io.netAddress, funCode, RAddr / 256, (RAddr % 256) + (byte)AIChIndex);
                                }
                            }
                        }
                        else
                        {
                            if (HiLo == Var.LOW_ALARM)
                            {
                                // Other modules use mode coils 0x0158 + channel for low and 0x0150
                                // + channel for high, so channel 1 low gives "01 59".
                                RAddr = 0x158;
                                if (ModeStr == "M")
                                {
                                    p.cmd = string.Format("{0:X2} {1:X2} {2:X2} {3:X2} 00 00", io.netAddress, funCode, RAddr / 256, (RAddr % 256) + (byte)AIChIndex);
                                }
                                else
                                {
                                    p.cmd = string.Format("{0:X2} {1:X2} {2:X2} {3:X2} FF 00", io.netAddress, funCode, RAddr / 256, (RAddr % 256) + (byte)AIChIndex);
                                }
                            }
                            else
                            {
                                RAddr = 0x150;
                                if (ModeStr == "M")
                                {
                                    p.cmd = string.Format("{0:X2} {1:X2} {2:X2} {3:X2} 00 00", io.netAddress, funCode, RAddr / 256, (RAddr % 256) + (byte)AIChIndex);
                                }
                                else
                                {
                                    p.cmd = string.Format("{0:X2} {1:X2} {2:X2} {3:X2} FF 00", io.netAddress, funCode, RAddr / 256, (RAddr % 256) + (byte)AIChIndex);
                                }
                            }
                        }

                        byte[] _bCmd = Protocol.ModbusStrToByte(p.cmd);
                        byte[] _bRec;
                        _bRec = new byte[1024];

                        // do modbus cmd
                        ret = IOAPI.doModbusCmd(io, p, (short)_bCmd.Length, _bCmd, ref dataLen, _bRec, ref respTime);
                        if (ret == Var.LANNOTRA_SUCCESS)
                        {
                            p.responseTime = respTime;
                            p.rec = Protocol.ModbusByteToStr(_bRec, dataLen);

                            ret = Var.LANNOTRA_SUCCESS;
                        }
                        else
                        {
                            p.responseTime = respTime;
                            p.rec = Protocol.ModbusByteToStr(_bRec, dataLen);
                        }
                    }
                    else
                    {
                        byte[] sendValue = new byte[1];
                        // The table path keeps the same polarity as the fallback: "M" clears the
                        // coil and any other mode sets it.
                        if (ModeStr == "M") ret = ModFun.modWriteSingleCoil(io, ref p, RAddr, false);
                        else ret = ModFun.modWriteSingleCoil(io, ref p, RAddr, true);
                        if (ret == Var.LANNOTRA_SUCCESS)
                        {
                            ret = Var.LANNOTRA_SUCCESS;
                        }
                    }

                    p = new CmdDebug("");
                    p.cmdType = (short)Var.dType.analog_set;
                    p.cmdName =  "CH" + AIChIndex.ToString() + "_MULTI_AI_" + Var.HiLoStr[HiLo] + "ALARM_LIMIT";

                    // Alarm Limit
                    if (!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref funCode, ref RAddr))
                    {
                        Document.TLog(io.module.ID, p.cmdName + " not supported");
                        // Limits are written as one holding register with the single-register
                        // write function.
                        funCode = Var.MOD_WRITE_SINGLE;
                        if (io.module.ID == "Z2026" || io.module.ID == "ZT-2026")
                        {
                            if (HiLo == Var.LOW_ALARM)
                            {
                                // Z2026 and ZT-2026 place the limit registers at 0x0260 + channel
                                // for low and 0x0240 + channel for high, the same numbers as their
                                // enable coils but in register space.
                                RAddr = 0x260;
                                // The limit is truncated to an unsigned 16-bit integer and sent
                                // high byte first. For example, 300.7 becomes 300 = 0x012C, giving
                                // "01 2C", so the fractional part is lost.
                                p.cmd = string.Format("{0:X2} {1:X2} {2:X2} {3:X2} {4:X2} {5:X2}",
                                    io.netAddress, funCode, RAddr / 256, (RAddr % 256) + (byte)AIChIndex, (UInt16)limit / 256, (UInt16)limit % 256);
                            }
                            else
                            {
                                RAddr = 0x240;
                                p.cmd = string.Format("{0:X2} {1:X2} {2:X2} {3:X2} {4:X2} {5:X2}",
                                    io.netAddress, funCode, RAddr / 256, (RAddr % 256) + (byte)AIChIndex, (UInt16)limit / 256, (UInt16)limit % 256);
                            }
                        }
                        else
                        {
                            if (HiLo == Var.LOW_ALARM)
                            {
                                // Other modules use 0x00E8 + channel for low and 0x00E0 + channel
                                // for high. RAddr / 256 is 0 here, so channel 2 high gives "00
                                // E2".
                                RAddr = 0xE8;
                                p.cmd = string.Format("{0:X2} {1:X2} {2:X2} {3:X2} {4:X2} {5:X2}",
                                    io.netAddress, funCode, RAddr / 256, (RAddr % 256) + (byte)AIChIndex, (UInt16)limit / 256, (UInt16)limit % 256);
                            }
                            else
                            {
                                RAddr = 0xE0;
                                p.cmd = string.Format("{0:X2} {1:X2} {2:X2} {3:X2} {4:X2} {5:X2}",
                                    io.netAddress, funCode, RAddr / 256, (RAddr % 256) + (byte)AIChIndex, (UInt16)limit / 256, (UInt16)limit % 256);
                            }
                        }

                        byte[] _bCmd = Protocol.ModbusStrToByte(p.cmd);
                        byte[] _bRec;
                        _bRec = new byte[1024];

                        // do modbus cmd
                        ret = IOAPI.doModbusCmd(io, p, (short)_bCmd.Length, _bCmd, ref dataLen, _bRec, ref respTime);
                        if (ret == Var.LANNOTRA_SUCCESS)
                        {
                            p.responseTime = respTime;
                            p.rec = Protocol.ModbusByteToStr(_bRec, dataLen);

                            ret = Var.LANNOTRA_SUCCESS;
                        }
                        else
                        {
                            p.responseTime = respTime;
                            p.rec = Protocol.ModbusByteToStr(_bRec, dataLen);
                        }
                    }
                    else
                    {
                        // The table path writes the same limit as a signed 16-bit value through
                        // modWriteInt.
                        ret = ModFun.modWriteInt(io, ref p, RAddr, (short)limit);
                        if (ret == Var.LANNOTRA_SUCCESS)
                        {
                            ret = Var.LANNOTRA_SUCCESS;
                        }
                    }

                    p = new CmdDebug("");
                    p.cmdType = (short)Var.dType.analog_set;
                    p.cmdName =  "CH" + AIChIndex.ToString() + "_MULTI_AI_" + Var.HiLoStr[HiLo] + "ALARM_DOCH";

                    // Alarm DOCH
                    if (!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref funCode, ref RAddr))
                    {
                        Document.TLog(io.module.ID, p.cmdName + " not supported");
                        funCode = Var.MOD_WRITE_SINGLE;
                        // The DO channel register has one layout for all modules: 0x0148 + channel
                        // for low or 0x0140 + channel for high. The value is 00 followed by the DO
                        // channel byte, so DO 3 sends "00 03".
                        if (HiLo == Var.LOW_ALARM)
                        {
                            RAddr = 0x148;
                            p.cmd = string.Format("{0:X2} {1:X2} {2:X2} {3:X2} 00 {4:X2}",
                                io.netAddress, funCode, RAddr / 256, (RAddr % 256) + (byte)AIChIndex, (byte)DOChIndex);
                        }
                        else
                        {
                            RAddr = 0x140;
                            p.cmd = string.Format("{0:X2} {1:X2} {2:X2} {3:X2} 00 {4:X2}",
                                io.netAddress, funCode, RAddr / 256, (RAddr % 256) + (byte)AIChIndex, (byte)DOChIndex);
                        }

                        byte[] _bCmd = Protocol.ModbusStrToByte(p.cmd);
                        byte[] _bRec;
                        _bRec = new byte[1024];

                        // do modbus cmd
                        ret = IOAPI.doModbusCmd(io, p, (short)_bCmd.Length, _bCmd, ref dataLen, _bRec, ref respTime);
                        if (ret == Var.LANNOTRA_SUCCESS)
                        {
                            p.responseTime = respTime;
                            p.rec = Protocol.ModbusByteToStr(_bRec, dataLen);

                            ret = Var.LANNOTRA_SUCCESS;
                        }
                        else
                        {
                            p.responseTime = respTime;
                            p.rec = Protocol.ModbusByteToStr(_bRec, dataLen);
                        }
                    }
                    else
                    {
                        // modWriteInt sends the DO channel number itself as the register value.
                        ret = ModFun.modWriteInt(io, ref p, RAddr, DOChIndex);
                        if (ret == Var.LANNOTRA_SUCCESS)
                        {
                            ret = Var.LANNOTRA_SUCCESS;
                        }
                    }
                    break;
                default:
                    // Any protocol other than DCON, COM_AUTO or the three Modbus variants is
                    // rejected without sending anything.
                    ret = Var.COMMUNICATION_TYPE_FORMAT_ERROR;
                    break;
            }

            return ret;
        }

        /// <summary>
        /// 設定模組溫度單位 
        /// </summary>
        /// <param name="io">IO</param>
        /// <param name="p">Command</param>
        /// <param name="CF">Celsius or Fahrenheit</param>
        /// <returns>執行狀態</returns>

        public static short SetDisplayFormat(
            CIO io,		                // CIO 指標
            ref CmdDebug p,             // 命令的結構
            string CF)                  // Fahrenheit 或 Celsius
        {
            // Sets the temperature unit. CF is sent as-is on DCON but compared with "F" on Modbus,
            // so there any value other than "F" counts as Celsius.
            short dataLen = 0;
            short respTime = 0;
            short ret = 0;


            // 命令類別 = 11 此命令只能 Set 或 Reset
            p.cmdType = (short)Var.dType.analog_set;
            // 命令名稱
            p.cmdName = "TEMPERATURE_DISPLAY_FORMAT";

            switch (io.useProtocol)
            {
                case (short)ProtocolID.DCON:
                case Var.COM_AUTO:

                    if (io.module.moduleType == Var.ANALOG_INPUT)
                    {
                        string sCmd1 = string.Empty;
                        string SRec3 = string.Empty;

                        if (io.module.moduleType == Var.ANALOG_INPUT)
                        {
                            // The command is ~, the two hex address digits, D and the CF text, so
                            // address 0x05 with "F" gives "~05DF".
                            sCmd1 = string.Format("~{0:X2}D{1}", io.netAddress, CF);
                        }
                        else
                        {
                        }

                        p.cmd = sCmd1;

                        // Write to Offline cmd list
                        if (io.hasOfflineCmdList && !io.module.remote8K)
                        {
                            int ch = -1;
                            // As in the alarm setter, the address prefix is stripped before
                            // storing. The entry is kept under TEMPERATURE_FORMAT, which
                            // GetDisplayFormat reads back and rewrites.
                            string v = sCmd1.Substring(3);
                            io.SetCmd(ref ch, string.Format("{0:X2}", Convert.ToByte(sCmd1[0])), "TEMPERATURE_FORMAT", v, ref SRec3);
                            if (ch < 0) ret = Var.READ_MODULE_ANALOG_SETTING_FAIL_OFFLINE;
                            else ret = Var.LANNOTRA_SUCCESS;
                        }

                        if (!io.isOffline)
                        {
                            ret = IOAPI.doDCONCmd(io, p, ref dataLen, p.cmd, ref SRec3, ref respTime);
                        }

                        if (ret == Var.LANNOTRA_SUCCESS)
                        {
                            p.responseTime = respTime;
                            p.rec = SRec3;

                            if (SRec3[0] != '!')
                            {
                                ret = Var.RESPONSE_FORMAT_WRONG;
                            }
                        }
                    }
                    break;

                case (short)ProtocolID.Modbus_RTU:
                case (short)ProtocolID.Modbus_ASCII:
                case (short)ProtocolID.Modbus_TCP:

                    // The default coil 0x010A is used when the table has no entry; GetModbusCmd
                    // may replace it.
                    UInt16 RAddr = 0x10A; // 266

                    byte[] sendValue = new byte[1];
                    UInt16 funCode = 5;
                    string funStr = string.Empty;

                    // 取得 PDU 內容
                    if (!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref funCode, ref RAddr))
                    {
                        // Unlike the alarm setter, an unsupported item is only logged. The write
                        // still goes to the default coil with function 5 as set above.
                        Document.TLog(io.module.ID, p.cmdName + " not supported");
                    }

                    // Coil polarity depends on the module's DLL name. When it contains
                    // UI_Thermistor, Fahrenheit clears the coil and Celsius sets it; for every
                    // other module Fahrenheit sets the coil.
                    if (!(io.module.moduleDLL.IndexOf("UI_Thermistor") < 0))
                    {
                        if (CF == "F")
                            ret = ModFun.modWriteSingleCoil(io, ref p, RAddr, false);
                        else
                            ret = ModFun.modWriteSingleCoil(io, ref p, RAddr, true);
                    }
                    else
                    {
                        if (CF == "F")
                            ret = ModFun.modWriteSingleCoil(io, ref p, RAddr, true);
                        else
                            ret = ModFun.modWriteSingleCoil(io, ref p, RAddr, false);
                    }

                    if (ret == Var.LANNOTRA_SUCCESS)
                    {
                        ret = Var.LANNOTRA_SUCCESS;
                    }
                    break;
                default:
                    ret = Var.COMMUNICATION_TYPE_FORMAT_ERROR;
                    break;
            }

            return ret;
        }

        /// <summary>
        /// 取得模組溫度單位
        /// </summary>
        /// <param name="io">IO</param>
        /// <param name="p">Command</param>
        /// <returns>執行狀態</returns>
        public static short GetDisplayFormat(
            CIO io,		            // CIO Pointer
            ref CmdDebug p,                 // 命令的結構
            ref short CF)                   // Celsius or Fahrenheit
        {
            // Reads the temperature unit into CF as a number. How 0 and 1 map to units differs by
            // path and by module, as noted below.
            short dataLen = 0;  // Response 的字數
            short respTime = 0; // Response 反應時間
            short ret = 0;      // Return 値
            int ch = -1;                // 指定 Channel
            string SRec = string.Empty; // Response 資訊
            string strCmd = string.Empty;

            p.cmdType = (short)Var.dType.analog_get;
            p.cmdName = "TEMPERATURE_DISPLAY_FORMAT";

            // This relies on every DCON protocol code being lower than ProtocolID.Modbus_RTU.
            if (io.useProtocol < (short)ProtocolID.Modbus_RTU)
            {
                //
                // DCON command
                //
                string sCmd = string.Empty;
                string v = string.Empty;

                if (io.module.moduleType == Var.ANALOG_INPUT)
                {
                    // The query is ~, the address and D with no value; other module types leave
                    // sCmd empty.
                    sCmd = string.Format("~{0:X2}D", io.netAddress);
                }
                else
                {
                }

                p.cmd = sCmd;

                // Offline command
                if (io.hasOfflineCmdList && !io.module.remote8K)
                {
                    ch = -1;
                    // An offline module is answered from the stored TEMPERATURE_FORMAT entry by
                    // building a reply-shaped string. It is one character taken from the two hex
                    // digits just before the entry's last character, then the module address in
                    // hex, then "0" when the entry's fourth character is C and "1" otherwise.
                    strCmd = io.GetCmd("TEMPERATURE_FORMAT", ref ch);
                    if (strCmd == string.Empty || ch < 0) ret = Var.READ_MODULE_ANALOG_SETTING_FAIL_OFFLINE;
                    else
                    {
                        string sAddr = Convert.ToChar(Convert.ToByte(strCmd.Substring(strCmd.Length - 3, 2), 16)).ToString();
                        string sValue1 = string.Empty;
                        if (strCmd.Substring(3, 1) == "C") sValue1 = "0"; else sValue1 = "1";
                        v = string.Format("{0}{1:X2}{2}", sAddr, io.netAddress, sValue1);
                        ret = Var.LANNOTRA_SUCCESS;
                    }
                }

                if (!io.isOffline)
                {
                    // While online, the real reply replaces the synthesized string in v.
                    ret = IOAPI.doDCONCmd(io, p, ref dataLen, p.cmd, ref v, ref respTime);
                }

                if (ret == Var.LANNOTRA_SUCCESS)
                {
                    p.responseTime = respTime;
                    p.rec = v;

                    // The unit digit sits at index 3, after the first character and the two
                    // address digits, so "!050" yields CF 0. Convert.ToInt16 with base 16 throws
                    // if that character is not a hex digit.
                    if (v[0] == '!')
                    {
                        CF = Convert.ToInt16(v.Substring(3, 1), 16);

                        if (io.hasOfflineCmdList && !io.module.remote8K)
                        {
                            ch = -1;
                            strCmd = io.GetCmd("TEMPERATURE_FORMAT", ref ch);
                            // The cached entry is rewritten from the reply. Exactly "0" after the
                            // address selects the Celsius entry and description; any other tail,
                            // including a longer one, selects Fahrenheit.
                            string value = v.Substring(3);
                            if (value == "0")
                            {
                                strCmd = "7EDC21F"; io.UpdateDescr(ref io, "TEMPERATURE_FORMAT", "Celsius");
                            }
                            else
                            {
                                strCmd = "7EDF21F"; io.UpdateDescr(ref io, "TEMPERATURE_FORMAT", "Fahrenheit");
                            }
                            string s = io.UpdateCmd(ref ch, "TEMPERATURE_FORMAT", strCmd);
                        }

                        ret = Var.LANNOTRA_SUCCESS;
                    }
                    else ret = Var.RESPONSE_FORMAT_WRONG;
                }
            }
            else
            {
                //
                // MODBUS command
                //
                UInt16 RAddr = 0x10A;   //266  
                byte[] Result = new byte[1];

                // RectLen is passed where GetModbusCmd returns a function code. It starts as 1,
                // read coils, and the table may replace it.
                UInt16 RectLen = 1;
                string funStr = string.Empty;

                // 取得 PDU 內容
                if (!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref RectLen, ref RAddr))
                {
                    Document.TLog(io.module.ID, p.cmdName + " not supported");
                    // The fallback frame reads one coil at 0x010A: the address, the function, "01
                    // 0A" and the quantity "00 01".
                    p.cmd = string.Format("{0:X2} {1:X2} 01 0A 00 01", io.netAddress, RectLen);

                    byte[] _bCmd = Protocol.ModbusStrToByte(p.cmd);
                    byte[] _bRec;
                    _bRec = new byte[1024];

                    // do modbus cmd
                    ret = IOAPI.doModbusCmd(io, p, (short)_bCmd.Length, _bCmd, ref dataLen, _bRec, ref respTime);
                    if (ret == Var.LANNOTRA_SUCCESS)
                    {
                        // Byte 3 of the reply is taken as the unit. In a read-coils response it
                        // follows the address, the function code and the byte count, and its bit 0
                        // holds the coil.
                        CF = _bRec[3];

                        p.responseTime = respTime;
                        p.rec = Protocol.ModbusByteToStr(_bRec, dataLen);

                        ret = Var.LANNOTRA_SUCCESS;
                    }
                    else
                    {
                        p.responseTime = respTime;
                        p.rec = Protocol.ModbusByteToStr(_bRec, dataLen);
                    }

                }
                else
                {
                    // The table path reads one coil into Result, and its first byte becomes CF.
                    ret = ModFun.modReadCoils(io, ref p, RectLen, RAddr, 1, 1, Result);
                    if (ret == Var.LANNOTRA_SUCCESS) CF = Result[0];
                }

                // Update rec in UI_Parameter
                if (io.module.ID == "tTH8")
                {
                    if (CF == 0) io.UpdateDescr(ref io, p.cmdName, "Fahrenheit");
                    else io.UpdateDescr(ref io, p.cmdName, "Celsius");
                }
                else
                {
                    if (CF == 1) io.UpdateDescr(ref io, p.cmdName, "Fahrenheit");
                    else io.UpdateDescr(ref io, p.cmdName, "Celsius");
                }
            }

            return ret;
        }

        // Sample Rate 50Hz / 60Hz
        public static short GetSampleConfig_AI(CIO io, ref CmdDebug p, ref byte hz)
        {
            // Reads the mains sample setting over DCON only. io.useProtocol is not consulted, so
            // modules set to Modbus receive the same ASCII query. hz comes back as 1 for 50 Hz and
            // 0 for 60 Hz.
            short dataLen = 0;  // Response 的字數
            short respTime = 0; // Response 反應時間
            short ret = 0;      // Return 値

            int ch = -1;                // 指定 Channel
            string SRec = string.Empty; // Response 資訊
            string strCmd = string.Empty;
            string AI_Sample = string.Empty;

            //
            // DCON command
            //
            p.cmdType = (short)Var.dType.analog_get;
            p.cmdName = "AI_SAMPLE_RATE";

            // 1Byte : 0 : 60Hz : 1 : 50Hz

            string sCmd = string.Format("~{0:X2}D", io.netAddress);

            p.cmd = sCmd;

            // Offline command
            if (io.hasOfflineCmdList && !io.module.remote8K)
            {
                ch = -1;
                // An offline module gets a reply-shaped string built from the stored
                // MODULE_SAMPLERATE entry. It is the character encoded by the two hex digits
                // before the entry's last character, then the address, then the entry's two
                // characters at index 3 and 4.
                strCmd = io.GetCmd("MODULE_SAMPLERATE", ref ch);
                if (strCmd == string.Empty || ch < 0) ret = Var.READ_MODULE_ANALOG_SETTING_FAIL_OFFLINE;
                else
                {
                    string sAddr = Convert.ToChar(Convert.ToByte(strCmd.Substring(strCmd.Length - 3, 2), 16)).ToString();
                    string sValue1 = strCmd.Substring(3, 2);
                    AI_Sample = string.Format("{0}{1:X2}{2}", sAddr, io.netAddress, sValue1);
                    ret = Var.LANNOTRA_SUCCESS;
                }
            }

            if (!io.isOffline)
            {
                ret = IOAPI.doDCONCmd(io, p, ref dataLen, p.cmd, ref AI_Sample, ref respTime);
            }

            if (ret == Var.LANNOTRA_SUCCESS)
            {
                p.responseTime = respTime;
                p.rec = AI_Sample;

                if (AI_Sample.Substring(0,1) == "!")
                {
                    // The two hex digits after the first character and the address decide the
                    // flag. Exactly 0x10 means 50 Hz, so "!0510" gives hz 1; every other value is
                    // reported as 60 Hz.
                    if(Convert.ToByte(AI_Sample.Substring(3, 2), 16) == 16)
                        hz = 1;  //50Hz
                    else
                        hz = 0;  //60Hz

                    if (io.hasOfflineCmdList && !io.module.remote8K)
                    {
                        ch = -1;
                        strCmd = io.GetCmd("MODULE_SAMPLERATE", ref ch);
                        string s = AI_Sample.Substring(3);
                        // The cached entry is rebuilt around everything after the address in the
                        // reply. Its description becomes the flag value followed by "Hz", so a 50
                        // Hz module shows "1Hz".
                        strCmd = "7ED" + s + "21F"; 
                        string r = io.UpdateCmd(ref ch, "MODULE_SAMPLERATE", strCmd);
                        string ss = hz.ToString() + "Hz";
                        io.UpdateDescr(ref io, "MODULE_SAMPLERATE", ss);
                    }
                    return Var.LANNOTRA_SUCCESS;
                }
                else return Var.RESPONSE_FORMAT_WRONG;
            }
            else return ret;
        }

        public static short SetSampleConfig_AI(CIO io, ref CmdDebug p, byte hz)
        {
            // Writes the 50/60 Hz flag over DCON whatever io.useProtocol is. hz 1 selects 50 Hz
            // and any other value selects 60 Hz.
            short dataLen = 0;  // Response 的字數
            short respTime = 0; // Response 反應時間
            short ret = 0;      // Return 値

            string sCmd = string.Empty;
            string SRec = string.Empty;

            p.cmdType = (short)Var.dType.analog_set;
            p.cmdName = "AI_SAMPLE_RATE";
            if (io.module.moduleType == Var.ANALOG_INPUT)
            {
                // The flag is sent as two hex digits: 1 gives "~AAD10" with AA as the address, and
                // anything else gives "~AAD00". These values match the 0x10 test in
                // GetSampleConfig_AI.
                if (hz == 1)
                    sCmd = string.Format("~{0:X2}D{1:X2}", io.netAddress, 0x10);
                else
                    sCmd = string.Format("~{0:X2}D{1:X2}", io.netAddress, 0x00);
            }

            p.cmd = sCmd;

            // Write to Offline cmd list
            if (io.hasOfflineCmdList && !io.module.remote8K)
            {
                int ch = -1;
                // The stored entry omits the address prefix and uses the MODULE_SAMPLERATE key
                // that GetSampleConfig_AI reads.
                string v = sCmd.Substring(3);
                io.SetCmd(ref ch, string.Format("{0:X2}", Convert.ToByte(sCmd[0])), "MODULE_SAMPLERATE", v, ref SRec);
                if (ch < 0) ret = Var.READ_MODULE_ANALOG_SETTING_FAIL_OFFLINE;
                else ret = Var.LANNOTRA_SUCCESS;
            }

            if (!io.isOffline)
            {
                ret = IOAPI.doDCONCmd(io, p, ref dataLen, p.cmd, ref SRec, ref respTime);
            }

            if (ret == Var.LANNOTRA_SUCCESS)
            {
                p.responseTime = respTime;
                p.rec = SRec;

                // Only a reply starting with '!' counts as success; any other first character
                // becomes a format error.
                if (SRec.Substring(0, 1) != "!")
                {
                    ret = Var.RESPONSE_FORMAT_WRONG;
                }
            }

            return ret;
        }

	}
};
