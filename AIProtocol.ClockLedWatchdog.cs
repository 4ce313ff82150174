/*
 * Reads and writes a data logger's real-time clock, sets the LED display value and LED mode and
 * reads the mode back, and sets or reads a software watchdog enable flag. Each method first labels
 * the shared CmdDebug record `p` with a type and name, then branches on io.useProtocol: a
 * DCON/auto-decide branch that exchanges ASCII text commands, and Modbus branches that use
 * register or coil calls. Results go back through ref parameters and a short status code, and `p`
 * collects the sent command, the reply and the retry count. In the DCON branches, when the CIO
 * carries an offline command list, stored commands are looked up with GetCmd, rebuilt into a reply
 * or rewritten with SetCmd/UpdateCmd, and labelled with UpdateDescr. When io.isOffline is true,
 * that stored data takes the place of a live exchange. The LED and watchdog Modbus branches ask
 * ModbusTool.GetModbusCmd for a mapping first and send a hand-built frame when none is found.
 */
using System;

namespace LANNOTRA
{
    public static partial class AIProtocol
    {
        /// <summary>
        /// Returns the clock through six ref fields. The DCON path works only for the internal M01
        /// server module type and parses a fixed-width text reply. The Modbus path reads six
        /// consecutive registers, one value each. A protocol outside both groups gives
        /// ERR_ILLEGAL_FUNCTION, and the ref fields stay untouched unless a read succeeds.
        /// </summary>
        public static short GetDL30xRTC(CIO io, ref CmdDebug p, ref short year, ref short month, ref short day, ref short hour, ref short minute, ref short second)
        {
            short to = 0;
            short retry = 0;
            short rc = 0;

            // Index of the stored command in the offline list. It is reset to -1 before every
            // GetCmd lookup, and a negative value after the call means the command was not found.
            int k = -1;
            string str1 = string.Empty, str2 = string.Empty, str3 = string.Empty, str4 = string.Empty;
            // The type and name are set before the protocol switch, so the debug record is
            // labelled even when the protocol is rejected.
            p.cmdType = (short)Var.dType.analog_get;
            p.cmdName = "LOG_RTC";
            switch (io.useProtocol)
            {
                // DCON and auto-decide share one path. For module types other than the internal
                // M01 server, nothing is sent and rc keeps its initial 0.
                case (short)ProtocolID.DCON: // ASCII
                case (short)ProtocolDef.PROTOCOL_AUTO_DECIDE:
                    // For 7188 M01 (Modbus master)
                    if (io.module.moduleType == (short)ModuleTypeDef.TYPE_M01_SERVER_INTERNAL)
                    {
                        str1 = string.Empty;
                        str2 = string.Empty;
                        if (io.module.moduleType == (short)ModuleTypeDef.TYPE_M01_SERVER_INTERNAL)
                        {
                            // Clock read command: '@', then the module address as two uppercase
                            // hex digits, then "RT". For example, address 1 gives "@01RT".
                            str1 = string.Format("@{0:X2}RT", io.netAddress);
                        }

                        // Send Command
                        p.cmd = str1;
                        k = -1;
                        // With an offline command list, the stored LOG_RTC command is turned into
                        // a reply-shaped string in str2. Offline mode then parses it as if the
                        // module had answered. Remote 8K modules skip this step.
                        if (io.hasOfflineCmdList && io.module.remote8K == false)
                        {
                            str3 = "LOG_RTC";
                            str4 = io.GetCmd(str3, ref k);
                            if (str4 == string.Empty || k < 0)
                            {
                                rc = (short)ErrorDef.CMD_NOT_FOUND;
                            }
                            else
                            {
                                // The reply's first character is the character whose code is the
                                // two hex digits third- and second-from-last in the stored
                                // command. These sit just before the stored command's final
                                // character.
                                str1 = Convert.ToChar(Convert.ToByte(str4.Substring(str4.Length - 3, 2), 16)).ToString();
                                string str5 = string.Empty;
                                // Stored commands start with a four-character prefix, as written
                                // back below. DL30/DL102/DL103 models keep 12 clock digits
                                // (two-digit year) and other models keep 14 (four-digit year).
                                if (io.module.ID.IndexOf("DL30") >= 0 ||
                                    io.module.ID.IndexOf("DL102") >= 0 ||
                                    io.module.ID.IndexOf("DL103") >= 0)
                                {
                                    str5 = str4.Substring(4, 12);
                                }
                                else
                                {
                                    str5 = str4.Substring(4, 14);
                                }
                                // Builds a reply of the same shape as a live one: lead character,
                                // the address in two hex digits, then the clock digits.
                                str2 = string.Format("{0}{1:X2}{2}", str1, io.netAddress, str5);
                                rc = Var.LANNOTRA_SUCCESS;
                            }
                        }

                        // Online, doDCONCmd replaces both rc and str2 with the live exchange, so
                        // any lookup result above is discarded. Offline, the synthesized reply and
                        // its rc carry through.
                        if (io.isOffline == false)
                        {
                            rc = IOAPI.doDCONCmd(io, p, ref to, p.cmd, ref str2, ref retry);
                        }
                        if (rc == Var.LANNOTRA_SUCCESS)// OK
                        {
                            // retry is stored as the response time. The raw reply is kept on `p`
                            // for display, whether it came from the module or the offline list.
                            p.responseTime = retry;
                            p.rec = str2;
                            // Only replies starting with '!' are parsed. Any other reply is only
                            // length-checked and leaves the ref fields unchanged.
                            if (str2[0] != '!')
                            {
                                if ((io.module.ID.IndexOf("DL3") >= 0 ||
                                    io.module.ID.IndexOf("DL102") >= 0 ||
                                    io.module.ID.IndexOf("DL103") >= 0) && str2.Length != 15)
                                {
                                    rc = (short)ErrorDef.ERR_InvalidChecksum;     // error
                                }
                                else if (str2.Length != 17)
                                {
                                    rc = (short)ErrorDef.ERR_InvalidChecksum;     // error
                                }
                            }
                            else
                            {
                                // Two-digit year layout, after the three-character "!AA" prefix.
                                // For example, "!01240315123045" gives year 24, month 3, day 15,
                                // 12:30:45.
                                if (io.module.ID.IndexOf("DL3") >= 0 ||
                                    io.module.ID.IndexOf("DL102") >= 0 ||
                                    io.module.ID.IndexOf("DL103") >= 0)
                                {
                                    year = (System.Convert.ToInt16(str2.Substring(3, 2)));
                                    month = (System.Convert.ToInt16(str2.Substring(5, 2)));
                                    day = (System.Convert.ToInt16(str2.Substring(7, 2)));
                                    hour = (System.Convert.ToInt16(str2.Substring(9, 2)));
                                    minute = (System.Convert.ToInt16(str2.Substring(11, 2)));
                                    second = (System.Convert.ToInt16(str2.Substring(13, 2)));
                                    // The two-digit fields are zero-padded into "24/03/15
                                    // 12:30:45" form and stored as the LOG_RTC description in the
                                    // offline list.
                                    str1 = string.Format("{0:D2}/{1:D2}/{2:D2} {3:D2}:{4:D2}:{5:D2}", year, month, day, hour, minute, second);
                                    io.UpdateDescr(ref io, str3, str1);
                                }
                                else
                                {
                                    // Four-digit year layout. For example, "!0120240315123045"
                                    // gives year 2024 from index 3, then month 3, day 15, 12:30:45
                                    // from index 7 onward.
                                    year = (System.Convert.ToInt16(str2.Substring(3, 4)));
                                    month = (System.Convert.ToInt16(str2.Substring(7, 2)));
                                    day = (System.Convert.ToInt16(str2.Substring(9, 2)));
                                    hour = (System.Convert.ToInt16(str2.Substring(11, 2)));
                                    minute = (System.Convert.ToInt16(str2.Substring(13, 2)));
                                    second = (System.Convert.ToInt16(str2.Substring(15, 2)));
                                }
                                // Update RTC setting
                                if (io.hasOfflineCmdList && io.module.remote8K == false)
                                {
                                    k = -1;
                                    str3 = "LOG_RTC";
                                    str4 = io.GetCmd(str3, ref k);
                                    // str5 is the reply minus its three-character prefix, which is
                                    // the clock digits. It is wrapped in the same prefix/tail
                                    // layout that the reply-building step above reads from index
                                    // 4.
                                    string str5 = str2.Substring(3);
                                    str4 = "40RT" + str5 + "21F";
                                    str1 = io.UpdateCmd(ref k, str3, str4);
                                }
                                // Any '!' reply ends as success, including one read from the
                                // offline list.
                                rc = Var.LANNOTRA_SUCCESS;
                            }
                        }
                    }
                    break;

                case (short)ProtocolID.Modbus_ASCII:  // ASCII
                case (short)ProtocolID.Modbus_TCP:
                case (short)ProtocolID.Modbus_RTU:    // Binary
                    // For All Models
                    ushort pdu = 3;
                    // The clock block starts at register 864. It is read with function code 3
                    // (read holding registers) as six registers in the order year, month, day,
                    // hour, minute, second.
                    ushort addr = 864;  // 0x0360
                    ushort[] cmd2 = new ushort[6];
                    string str = string.Empty;
                    addr = 864;
                    rc = ModFun.modReadRegisters(io, ref p, pdu, addr, 6, cmd2);
                    if (rc == 0)
                    {
                        // Each register is cast straight to short. A value above 32767 would come
                        // out negative.
                        year = ((short)cmd2[0]);
                        month = ((short)cmd2[1]);
                        day = ((short)cmd2[2]);
                        hour = ((short)cmd2[3]);
                        minute = ((short)cmd2[4]);
                        second = ((short)cmd2[5]);
                        // DL3 and DL102 models keep a two-digit year here, so it is padded to two
                        // places. Others are padded to four.
                        if (io.module.ID.IndexOf("DL3") >= 0 ||
                            io.module.ID.IndexOf("DL102") >= 0)
                        {
                            str = string.Format("{0:D2}/{1:D2}/{2:D2} {3:D2}:{4:D2}:{5:D2}", year, month, day, hour, minute, second);
                        }
                        else
                        {
                            str = string.Format("{0:D4}/{1:D2}/{2:D2} {3:D2}:{4:D2}:{5:D2}", year, month, day, hour, minute, second);
                        }
                        rc = Var.LANNOTRA_SUCCESS;
                    }
                    break;
                default:
                    rc = (short)ErrorDef.ERR_ILLEGAL_FUNCTION;
                    break;
            }
            return rc;
        }
        /// <summary>
        /// Writes the clock from six separate fields. The DCON path is taken only for the internal
        /// M01 server module. The Modbus path writes the six clock registers in one request, and
        /// other protocols are rejected.
        /// </summary>
        public static short SetDL30xRTC(CIO io, ref CmdDebug p, short year, short month, short day, short hour, short minute, short second)
        {

            short to = 0;
            short retry = 0;
            short rc = 0;
            // Build command
            p.cmdType = (short)Var.dType.analog_set;
            p.cmdName = "LOG_RTC";

            string cmd = string.Empty;
            string rec = string.Empty;

            switch (io.useProtocol)
            {
                case (short)ProtocolID.DCON: // ASCII
                case (short)ProtocolDef.PROTOCOL_AUTO_DECIDE:
                    // For 7188 M01 (Modbus master)
                    if (io.module.moduleType == (short)ModuleTypeDef.TYPE_M01_SERVER_INTERNAL)
                    {
                        cmd = string.Empty;
                        rec = string.Empty;
                        if (io.module.moduleType == (short)ModuleTypeDef.TYPE_M01_SERVER_INTERNAL)
                        {
                            if (io.module.ID.IndexOf("DL30") >= 0 ||
                                io.module.ID.IndexOf("DL102") >= 0 ||
                                io.module.ID.IndexOf("DL103") >= 0)
                            {
                                // Short-year models get the year reduced modulo 100. For example,
                                // address 1 and 2024-03-15 12:30:45 give "@01RT240315123045". Each
                                // other field is padded to two digits.
                                cmd = string.Format("@{0:X2}RT{1:D2}{2:00}{3:00}{4:00}{5:00}{6:00}", io.netAddress,
                                    year % 100, month, day, hour, minute, second);
                            }
                            else
                            {
                                // Other models send the full four-digit year, giving
                                // "@01RT20240315123045" for the same time.
                                cmd = string.Format("@{0:X2}RT{1:D4}{2:00}{3:00}{4:00}{5:00}{6:00}", io.netAddress,
                                    year, month, day, hour, minute, second);
                            }
                        }

                        // Send Command
                        p.cmd = cmd;
                        if (io.hasOfflineCmdList && io.module.remote8K == false)
                        {
                            int k = -1;

                            string str1 = string.Empty;
                            // Drops the '@' and the two address digits, so "@01RT240315123045" is
                            // stored as "RT240315123045".
                            str1 = cmd.Substring(3);

                            // Stores the command under LOG_RTC, keyed by the leading character's
                            // code in two hex digits. SetCmd may also fill `rec`, and a negative k
                            // means the entry was not found.
                            io.SetCmd(ref k, String.Format("{0:X2}", Convert.ToByte(cmd[0])), "LOG_RTC", str1, ref rec);
                            if (k < 0)
                            {
                                rc = (short)ErrorDef.CMD_NOT_FOUND;
                            }
                            else
                            {
                                rc = Var.LANNOTRA_SUCCESS;
                            }
                        }

                        // When online, the live exchange's rc replaces the offline-list result.
                        // When offline, the list result stands and `rec` holds whatever SetCmd
                        // produced.
                        if (io.isOffline == false)
                        {
                            rc = IOAPI.doDCONCmd(io, p, ref to, p.cmd, ref rec, ref retry);
                        }

                        if (rc == Var.LANNOTRA_SUCCESS)// OK
                        {
                            p.responseTime = retry;
                            p.rec = rec;
                            // A write is acknowledged only by a reply starting with '!'. The reply
                            // must hold at least one character when rc reports success.
                            if (rec[0] != '!')
                            {
                                rc = (short)ErrorDef.ERR_InvalidChecksum;     // error
                            }
                            else
                            {
                                rc = Var.LANNOTRA_SUCCESS;
                            }
                        }
                    }
                    break;
                case (short)ProtocolID.Modbus_ASCII:  // ASCII
                case (short)ProtocolID.Modbus_RTU:    // Binary
                case (short)ProtocolID.Modbus_TCP:
                    {
                        // For All Module
                        ushort addr = 864;  // 0x0360
                        // Function code 0x10 (write multiple registers) uses the same six-register
                        // layout at 864 as the read path.
                        ushort pdu = 0x10;
                        ushort[] cmd2 = new ushort[6];
                        string str = string.Empty;

                        // Values are cast to ushort unchanged, so a four-digit year is written in
                        // full here with no modulo 100.
                        cmd2[0] = (ushort)year;
                        cmd2[1] = (ushort)month;
                        cmd2[2] = (ushort)day;
                        cmd2[3] = (ushort)hour;
                        cmd2[4] = (ushort)minute;
                        cmd2[5] = (ushort)second;

                        rc = ModFun.modWriteRegisters(io, ref p, addr, 6, cmd2);
                        if (rc == 0)
                        {
                            rc = Var.LANNOTRA_SUCCESS;
                        }
                    }
                    break;
                default:
                    rc = (short)ErrorDef.ERR_ILLEGAL_FUNCTION;
                    break;
            }
            return rc;
        }
        /// <summary>
        /// Sends a value to the module's LED display. The DCON path passes the text through as
        /// given. The Modbus path turns the text into a 16-bit number and writes it to a register.
        /// </summary>
        public static short SetLEDData(CIO io, ref CmdDebug p, string ledStr)
        {
            short to = 0;
            short retry = 0;
            short rc = 0;
            // Build command
            p.cmdType = (short)Var.dType.analog_set;
            p.cmdName = "LED_DATA";

            switch (io.useProtocol)
            {
                case (short)ProtocolID.DCON: // ASCII
                case (short)ProtocolDef.PROTOCOL_AUTO_DECIDE:
                    // For 7188 M01 (Modbus master)
                    if (io.module.moduleType == (short)ModuleTypeDef.TYPE_M01_SERVER_INTERNAL)
                    {
                        string cmd = string.Empty;
                        string rec = string.Empty;
                        if (io.module.moduleType == (short)ModuleTypeDef.TYPE_M01_SERVER_INTERNAL)
                        {
                            // Only an exact ID of "7011" uses the 'Z' command letter. Every other
                            // ID, including longer ones containing 7011, uses '9'.
                            if (io.module.ID == "7011")
                            {
                                cmd = string.Format("${0:X2}Z{1}", io.netAddress, ledStr);
                            }
                            else
                            {
                                cmd = string.Format("${0:X2}9{1}", io.netAddress, ledStr);
                            }
                        }

                        // Send Command
                        p.cmd = cmd;
                        // Offline there is no exchange: a fixed "!01" reply is fabricated so the
                        // acknowledgement check below passes.
                        if (io.isOffline == true)
                        {
                            rec = "!01";
                            rc = Var.LANNOTRA_SUCCESS;
                        }
                        else
                        {
                            rc = IOAPI.doDCONCmd(io, p, ref to, cmd, ref rec, ref retry);
                        }
                        if (rc == Var.LANNOTRA_SUCCESS)// OK
                        {
                            p.responseTime = retry;
                            p.rec = rec;
                            // Any reply that does not start with '!' is reported as
                            // ERR_InvalidChecksum, even though rc was already success.
                            if (rec[0] != '!')
                            {
                                rc = (short)ErrorDef.ERR_InvalidChecksum;     // error
                            }
                        }
                    }
                    break;
                case (short)ProtocolID.Modbus_ASCII:  // ASCII
                case (short)ProtocolID.Modbus_TCP:
                case (short)ProtocolID.Modbus_RTU:    // Binary
                    // For All Models
                    ushort pdu = 6;
                    ushort addr = 495;
                    string str = string.Empty;
                    // The text is split on '.' and the first two pieces are joined, which removes
                    // a single decimal point. For example, "12.34" becomes "1234", and in "1.2.3"
                    // the third piece is dropped, leaving "12".
                    string tmpStr = ledStr;
                    string[] ledstr = tmpStr.Split('.');
                    if (ledstr.Length > 1)
                        ledStr = ledstr[0] + ledstr[1];
                    // The digits are parsed as a float with Var.provider and truncated to ushort.
                    // For example, "1234" gives 1234, which is 0x04D2.
                    ushort data = (ushort)Convert.ToSingle(ledStr, Var.provider);
                    // The lookup can replace pdu and addr, which start as 6 (write single
                    // register) and 495. A false result means no mapping exists for this module.
                    if (!ModbusTool.GetModbusCmd(io, ref p, (short)ModbusCmd.modWriteInt, (short)ModeDef.INPUT_REG, ref pdu, ref addr))
                    {
                        Document.TLog(io.module.ID, p.cmdName + " not supported");
                        // Hand-built frame: address, function code, register 01 EF (495), then the
                        // value as high and low bytes. For example, 1234 gives "04 D2".
                        p.cmd = string.Format("{0:X2} {1:X2} 01 EF {2:X2} {3:X2}", io.netAddress, pdu, data / 0x100, data % 0x100);
                        byte[] cmd2 = Protocol.ModbusStrToByte(p.cmd);
                        byte[] rec = new byte[1024];
                        // `to` comes back as the received length and is used to turn the reply
                        // buffer into text for the debug record.
                        rc = IOAPI.doModbusCmd(io, p, (short)cmd2.Length, cmd2, ref to, rec, ref retry);
                        if (rc == Var.LANNOTRA_SUCCESS)
                        {
                            p.responseTime = retry;
                            p.rec = Protocol.ModbusByteToStr(rec, to);
                            rc = Var.LANNOTRA_SUCCESS;
                        }
                        else
                        {
                            // On failure, rc keeps the error code, but the response time and any
                            // partial reply are still recorded.
                            p.responseTime = retry;
                            p.rec = Protocol.ModbusByteToStr(rec, to);
                        }
                    }
                    else
                    {
                        // Mapped path: the ushort is passed as short. Values above 32767 keep the
                        // same 16 bits but become negative as a short.
                        rc = ModFun.modWriteInt(io, ref p, addr, (short)data);
                    }
                    break;
                default:
                    rc = (short)ErrorDef.ERR_ILLEGAL_FUNCTION;
                    break;
            }
            return rc;
        }
        /// <summary>
        /// Sets the LED mode. ledFormat is sent only in the 0x46 frame, which the fallback uses for
        /// IDs containing 7033 and the mapped path uses when the lookup returns function 0x46. The
        /// standard Modbus and DCON paths carry only the mode.
        /// </summary>
        public static short SetLEDMode(CIO io, ref CmdDebug p, short ledMode, short ledFormat)
        {
            short to = 0;
            short retry = 0;
            short rc = 0;

            // Build command
            string cmd = string.Empty;
            string rec = string.Empty;

            p.cmdType = (short)Var.dType.analog_set;
            p.cmdName = "LED_MODE";

            switch (io.useProtocol)
            {
                case (short)ProtocolID.DCON: // ASCII
                case (short)ProtocolDef.PROTOCOL_AUTO_DECIDE:
                    // For 7188 M01 (Modbus master)
                    if (io.module.moduleType == (short)ModuleTypeDef.TYPE_M01_SERVER_INTERNAL)
                    {
                        cmd = string.Empty;
                        rec = string.Empty;
                        if (io.module.moduleType == (short)ModuleTypeDef.TYPE_M01_SERVER_INTERNAL)
                        {
                            // The mode is written as a single hex digit, so 10 becomes "A". Modes
                            // above 15 widen to more digits.
                            cmd = string.Format("${0:X2}8{1:X1}", io.netAddress, ledMode);
                        }

                        // Send Command
                        p.cmd = cmd;
                        // Stores the mode under SET_LED_MODE, the key GetLEDMode reads. For
                        // example, address 1 and mode 2 give "$0182", stored as "82".
                        if (io.hasOfflineCmdList && io.module.remote8K == false)
                        {
                            int k = -1;
                            string str1 = cmd.Substring(3);
                            io.SetCmd(ref k, String.Format("{0:X2}", Convert.ToByte(cmd[0])), "SET_LED_MODE", str1, ref rec);
                            if (k < 0)
                            {
                                rc = (short)ErrorDef.CMD_NOT_FOUND;
                            }
                            else
                            {
                                rc = Var.LANNOTRA_SUCCESS;
                            }
                        }

                        // Online, the live exchange's rc overrides the offline-list status.
                        // Offline, that status is returned.
                        if (io.isOffline == false)
                        {
                            rc = IOAPI.doDCONCmd(io, p, ref to, p.cmd, ref rec, ref retry);
                        }

                        if (rc == Var.LANNOTRA_SUCCESS)// OK
                        {
                            p.responseTime = retry;
                            p.rec = rec;
                            if (rec[0] != '!')
                            {
                                rc = (short)ErrorDef.ERR_InvalidChecksum;     // error
                            }
                        }
                    }
                    break;
                case (short)ProtocolID.Modbus_ASCII:  // ASCII
                case (short)ProtocolID.Modbus_TCP:
                case (short)ProtocolID.Modbus_RTU:    // Binary
                    // For All Models
                    ushort pdu = 6;
                    ushort addr = 494;
                    string str = string.Empty;
                    if (!ModbusTool.GetModbusCmd(io, ref p, (short)ModbusCmd.modWriteInt, (short)ModeDef.INPUT_REG, ref pdu, ref addr))
                    {
                        Document.TLog(io.module.ID, p.cmdName + " not supported");
                        // Fallback for IDs containing 7033: function 0x46 with sub-byte 32,
                        // carrying mode and format as one byte each.
                        if (io.module.ID.IndexOf("7033") >= 0)
                        {
                            pdu = 0x46;
                            p.cmd = string.Format("{0:X2} {1:X2} 32 {2:X2} {3:X2}", 
                                io.netAddress, pdu, ledMode, ledFormat);
                        }
                        else
                        {
                            pdu = 6;
                            // Fallback for other models: a function 6 write of the mode to
                            // register 01 EE (494), with the high byte forced to 00.
                            p.cmd = string.Format("{0:X2} {1:X2} 01 EE 00 {2:X2}", 
                                io.netAddress, pdu, ledMode);
                        }
                        byte[] cmd2 = Protocol.ModbusStrToByte(p.cmd);
                        byte[] rec2 = new byte[1024];
                        rc = IOAPI.doModbusCmd(io, p, (short)cmd2.Length, cmd2, ref to, rec2, ref retry);
                        if (rc == Var.LANNOTRA_SUCCESS)
                        {
                            p.responseTime = retry;
                            p.rec = Protocol.ModbusByteToStr(rec2, to);
                            rc = Var.LANNOTRA_SUCCESS;
                        }
                        else
                        {
                            p.responseTime = retry;
                            p.rec = Protocol.ModbusByteToStr(rec2, to);
                        }
                    }
                    else
                    {
                        // When the lookup returns function 0x46, the mapped address is not used
                        // and the same 0x46 frame as the 7033 fallback is sent.
                        if (pdu == 0x46)
                        {
                            p.cmd = string.Format("{0:X2} {1:X2} 32 {2:X2} {3:X2}", 
                                io.netAddress, pdu, ledMode, ledFormat);
                            byte[] cmd2 = Protocol.ModbusStrToByte(p.cmd);
                            byte[] rec2 = new byte[1024];
                            rc = IOAPI.doModbusCmd(io, p, (short)cmd2.Length, cmd2, ref to, rec2, ref retry);
                            if (rc == Var.LANNOTRA_SUCCESS)
                            {
                                p.responseTime = retry;
                                p.rec = Protocol.ModbusByteToStr(rec2, to);
                                rc = Var.LANNOTRA_SUCCESS;
                            }
                            else
                            {
                                p.responseTime = retry;
                                p.rec = Protocol.ModbusByteToStr(rec2, to);
                            }
                        }
                        else
                        {
                            // Otherwise the mode alone is written to the mapped register.
                            rc = ModFun.modWriteInt(io, ref p, addr, (short)ledMode);
                        }
                    }
                    break;
                default:
                    rc = (short)ErrorDef.ERR_ILLEGAL_FUNCTION;
                    break;
            }
            return rc;
        }
        /// <summary>
        /// Reads the LED mode, plus the LED format on 0x46-capable paths. Unlike the other methods,
        /// any protocol other than DCON/auto-decide reaches the Modbus path through the shared
        /// default label.
        /// </summary>
        public static short GetLEDMode(CIO io, ref CmdDebug p, ref short ledMode, ref short ledFormat)
        {
            short to = 0;
            short retry = 0;
            short rc = 0;

            int k = -1;
            string str1 = string.Empty, str2 = string.Empty, str3 = string.Empty;

            // Build command
            p.cmdType = (short)Var.dType.analog_get;
            p.cmdName = "LED_MODE";

            switch (io.useProtocol)
            {
                case (short)ProtocolID.DCON: // ASCII
                case (short)ProtocolDef.PROTOCOL_AUTO_DECIDE:
                    str1 = string.Empty;
                    str2 = string.Empty;
                    // Only the command text depends on the module type. For other types p.cmd
                    // stays empty, and this branch still continues.
                    if (io.module.moduleType == (short)ModuleTypeDef.TYPE_M01_SERVER_INTERNAL)
                    {
                        str1 = string.Format("${0:X2}8", io.netAddress);
                    }

                    // Send Command
                    p.cmd = str1;
                    if (io.hasOfflineCmdList && io.module.remote8K == false)
                    {
                        k = -1;
                        // Reads the entry SetLEDMode stores. The stored layout (three-character
                        // prefix, mode digit, tail) puts the mode digit at index 3.
                        str2 = io.GetCmd("SET_LED_MODE", ref k);
                        if (str2 == string.Empty || k < 0)
                        {
                            rc = (short)ErrorDef.CMD_NOT_FOUND;
                        }
                        else
                        {
                            // As in the clock read, the lead character comes from the hex pair
                            // just before the stored command's last character. It is followed by
                            // the address and the single mode digit.
                            str1 = Convert.ToChar(Convert.ToByte(str2.Substring(str2.Length - 3, 2), 16)).ToString();
                            string str5 = string.Empty;
                            str5 = str2.Substring(3, 1);
                            str2 = string.Format("{0}{1:X2}{2}", str1, io.netAddress, str5);
                            rc = Var.LANNOTRA_SUCCESS;
                        }
                    }

                    if (io.isOffline == false)
                    {
                        rc = IOAPI.doDCONCmd(io, p, ref to, p.cmd, ref str2, ref retry);
                    }
                    if (rc == Var.LANNOTRA_SUCCESS)// OK
                    {
                        p.responseTime = retry;
                        p.rec = str2;
                        if (str2[0] == '!')
                        {
                            // The mode is a single hex digit after "!AA". For example, "!01A"
                            // gives 10, and any digits after the first are ignored.
                            ledMode = Convert.ToInt16(str2.Substring(3, 1), 16);

                            if (io.hasOfflineCmdList && io.module.remote8K == false)
                            {
                                k = -1;
                                str3 = io.GetCmd("SET_LED_MODE", ref k);
                                string str5 = str2.Substring(3);
                                // Rewrites the stored SET_LED_MODE command from the reply, so a
                                // later offline read returns this mode. The description is set to
                                // the decimal mode.
                                str3 = "248" + str5 + "21F";
                                str1 = io.UpdateCmd(ref k, "SET_LED_MODE", str3);
                                str5 = ledMode.ToString();
                                io.UpdateDescr(ref io, "SET_LED_MODE", str5);
                            }
                            rc = Var.LANNOTRA_SUCCESS;
                        }
                        else
                            rc = (short)ErrorDef.ERR_InvalidChecksum;     // error
                    }
                    break;
                case (short)ProtocolID.Modbus_ASCII:  // ASCII
                case (short)ProtocolID.Modbus_RTU:    // Binary
                case (short)ProtocolID.Modbus_TCP:
                // The default label joins the Modbus cases, so an unknown protocol is treated as
                // Modbus instead of returning ERR_ILLEGAL_FUNCTION.
                default:
                    // For All Models
                    ushort pdu = 0x03;
                    ushort addr = 494;
                    string str = string.Empty;
                    if (!ModbusTool.GetModbusCmd(io, ref p, (short)ModbusCmd.modReadInt, (short)ModeDef.INPUT_REG, ref pdu, ref addr))
                    {
                        Document.TLog(io.module.ID, p.cmdName + " not supported");
                        if (io.module.ID.IndexOf("7033") >= 0)
                        {
                            pdu = 0x46;
                            // 0x46 read request with sub-byte 31. The reply is expected to carry
                            // mode and format at buffer offsets 3 and 4.
                            p.cmd = string.Format("{0:X2} {1:X2} 31", io.netAddress, pdu);
                        }
                        else
                        {
                            pdu = 3;
                            // Standard read: function 3, one register at 01 EE (494).
                            p.cmd = string.Format("{0:X2} {1:X2} 01 EE 00 01", io.netAddress, pdu);
                        }
                        byte[] cmd2 = Protocol.ModbusStrToByte(p.cmd);
                        byte[] rec = new byte[1024];
                        rc = IOAPI.doModbusCmd(io, p, (short)cmd2.Length, cmd2, ref to, rec, ref retry);
                        if (rc == Var.LANNOTRA_SUCCESS)
                        {
                            if (io.module.ID.IndexOf("7033") >= 0)
                            {
                                // Reply offsets are fixed: for 7033, bytes 3 and 4 are mode and
                                // format. Otherwise byte 4 alone is taken as the mode, and
                                // ledFormat is left unchanged.
                                ledMode = rec[3];
                                ledFormat = rec[4];
                            }
                            else
                                ledMode = rec[4];
                            p.responseTime = retry;
                            p.rec = Protocol.ModbusByteToStr(rec, to);
                            rc = Var.LANNOTRA_SUCCESS;
                        }
                        else
                        {
                            p.responseTime = retry;
                            p.rec = Protocol.ModbusByteToStr(rec, to);
                        }
                    }
                    else
                    {
                    // Mapped path: a 0x46 function gets the same frame and offsets as the 7033
                    // fallback, whatever address the lookup returned.
                    if (pdu == 0x46)
                    {
                        p.cmd = string.Format("{0:X2} {1:X2} 31", io.netAddress, pdu);
                        byte[] cmd2 = Protocol.ModbusStrToByte(p.cmd);
                        byte[] rec = new byte[1024];
                        rc = IOAPI.doModbusCmd(io, p, (short)cmd2.Length, cmd2, ref to, rec, ref retry);
                        if (rc == Var.LANNOTRA_SUCCESS)
                        {
                            ledMode = rec[3];
                            ledFormat = rec[4];
                            p.responseTime = retry;
                            p.rec = Protocol.ModbusByteToStr(rec, to);
                            rc = Var.LANNOTRA_SUCCESS;
                        }
                        else
                        {
                            p.responseTime = retry;
                            p.rec = Protocol.ModbusByteToStr(rec, to);
                        }

                        // The description is updated even after a failed exchange, and then shows
                        // the incoming ref values.
                        str = "Mode " + ledMode.ToString() + ", Format " + ledFormat.ToString();
                        io.UpdateDescr(ref io, p.cmdName, str);
                    }
                    else
                    {
                        // For other mapped functions, one register is read with the mapped pdu and
                        // address. On failure ledMode keeps its incoming value, and that value is
                        // what goes into the description.
                        ushort cmd = 0;
                        rc = ModFun.modReadInt(io, ref p, pdu, addr, ref cmd);
                        if (rc == 0)
                        {
                            ledMode = (short)cmd;
                            rc = Var.LANNOTRA_SUCCESS;
                        }
                        str = ledMode.ToString();
                        io.UpdateDescr(ref io, p.cmdName, str);
                    }
                    }
                    break;
            }
            return rc;
        }
        /// <summary>
        /// Turns the software watchdog on for any EnStatus above zero and off for zero or below.
        /// Only the Modbus path sends anything.
        /// </summary>
        public static short SetSoftWDT(CIO io, ref CmdDebug p, short EnStatus)
        {
            short to = 0;
            short retry = 0;
            short rc = 0;

            // Build command
            p.cmdType = (short)Var.dType.analog_set;
            p.cmdName = "SOFTWARE_WDT_ENABLE_STATUS";

            switch (io.useProtocol)
            {
                case (short)ProtocolID.DCON: // ASCII
                case (short)ProtocolDef.PROTOCOL_AUTO_DECIDE:
                    // For 7188 M01 (Modbus master)
                    if (io.module.moduleType == (short)ModuleTypeDef.TYPE_M01_SERVER_INTERNAL)
                    {
                        return rc;
                    }
                    break;

                case (short)ProtocolID.Modbus_ASCII:  // ASCII
                case (short)ProtocolID.Modbus_RTU:    // Binary
                case (short)ProtocolID.Modbus_TCP:
                    // For All Models
                    ushort pdu = 5;
                    ushort addr = 0;
                    string str = string.Empty;
                    // pdu starts as 5 (write single coil) and addr as 0. The lookup can replace
                    // both.
                    if (!ModbusTool.GetModbusCmd(io, ref p, (short)ModbusCmd.modReadInt, (short)ModeDef.INPUT_REG, ref pdu, ref addr))
                    {
                        Document.TLog(io.module.ID, p.cmdName + " not supported");
                        // Standard Modbus coil encoding: FF 00 switches the coil on and 00 00
                        // switches it off. The frame addresses coil 01 15.
                        if (EnStatus > 0)
                            p.cmd = string.Format("{0:X2} {1:X2} 01 15 FF 00", io.netAddress, pdu);
                        else
                            p.cmd = string.Format("{0:X2} {1:X2} 01 15 00 00", io.netAddress, pdu);
                        byte[] cmd2 = Protocol.ModbusStrToByte(p.cmd);
                        byte[] rec = new byte[1024];
                        rc = IOAPI.doModbusCmd(io, p, (short)cmd2.Length, cmd2, ref to, rec, ref retry);
                        if (rc == Var.LANNOTRA_SUCCESS)
                        {
                            p.responseTime = retry;
                            p.rec = Protocol.ModbusByteToStr(rec, to);
                            rc = Var.LANNOTRA_SUCCESS;
                        }
                        else
                        {
                            p.responseTime = retry;
                            p.rec = Protocol.ModbusByteToStr(rec, to);
                        }
                    }
                    else
                    {
                        // The mapped path writes the same on/off decision to the coil at the
                        // mapped address.
                        if (EnStatus > 0)
                            rc = ModFun.modWriteSingleCoil(io, ref p, addr, true);
                        else
                            rc = ModFun.modWriteSingleCoil(io, ref p, addr, false);
                    }
                    break;
                default:
                    rc = (short)ErrorDef.ERR_ILLEGAL_FUNCTION;
                    break;
            }
            return rc;
        }
        /// <summary>
        /// Reads the software watchdog flag into EnStatus. The DCON path asks the internal M01
        /// server with a '~' command. The Modbus path reads one coil, and then stores a text label
        /// for the result.
        /// </summary>
        public static short GetSoftWDT(CIO io, ref CmdDebug p, ref short EnStatus)
        {
            short to = 0;
            short retry = 0;
            short rc = 0;

            int k = -1;
            string str1 = string.Empty, str2 = string.Empty, str3 = string.Empty, str4 = string.Empty;
            // Build command
            p.cmdType = (short)Var.dType.analog_get;
            p.cmdName = "SOFTWARE_WDT_ENABLE_STATUS";

            switch (io.useProtocol)
            {
                case (short)ProtocolID.DCON: // ASCII
                case (short)ProtocolDef.PROTOCOL_AUTO_DECIDE:
                    // For 7188 M01 (Modbus master)
                    if (io.module.moduleType == (short)ModuleTypeDef.TYPE_M01_SERVER_INTERNAL)
                    {
                        str1 = string.Empty;
                        str2 = string.Empty;
                        if (io.module.moduleType == (short)ModuleTypeDef.TYPE_M01_SERVER_INTERNAL)
                        {
                            // For example, address 1 gives "~01RD".
                            str1 = string.Format("~{0:X2}RD", io.netAddress);
                        }
                        else
                        {
                            return (short)ErrorDef.ERR_ILLEGAL_FUNCTION;
                        }

                        // Send Command
                        p.cmd = str1;
                        // This branch has no offline-list step and does not check io.isOffline, so
                        // the command is always passed to doDCONCmd.
                        rc = IOAPI.doDCONCmd(io, p, ref to, str1, ref str2, ref retry);
                        if (rc == Var.LANNOTRA_SUCCESS)// OK
                        {
                            p.responseTime = retry;
                            p.rec = str2;
                            if (str2[0] != '!')
                            {
                                rc = (short)ErrorDef.ERR_InvalidChecksum;     // error
                            }
                            else
                                EnStatus = Convert.ToInt16(str2.Substring(3, 2));
                        }
                    }
                    break;
                case (short)ProtocolID.Modbus_ASCII:  // ASCII
                case (short)ProtocolID.Modbus_TCP:
                case (short)ProtocolID.Modbus_RTU:    // Binary
                    // For All Models
                    ushort pdu = 1;
                    ushort addr = 0;
                    string str = string.Empty;
                    if (!ModbusTool.GetModbusCmd(io, ref p, (short)ModbusCmd.modReadInt, (short)ModeDef.INPUT_REG, ref pdu, ref addr))
                    {
                        Document.TLog(io.module.ID, p.cmdName + " not supported");
                        // Fallback reads one coil starting at 01 15, the same coil the setter's
                        // fallback writes.
                        p.cmd = string.Format("{0:X2} {1:X2} 01 15 00 01", io.netAddress, pdu);
                        byte[] cmd2 = Protocol.ModbusStrToByte(p.cmd);
                        byte[] rec = new byte[1024];
                        rc = IOAPI.doModbusCmd(io, p, (short)cmd2.Length, cmd2, ref to, rec, ref retry);
                        if (rc == Var.LANNOTRA_SUCCESS)
                        {
                            // Byte 3 of the reply buffer is taken whole as the status, so any bit
                            // pattern there becomes EnStatus.
                            EnStatus = rec[3];
                            p.responseTime = retry;
                            p.rec = Protocol.ModbusByteToStr(rec, to);
                            rc = Var.LANNOTRA_SUCCESS;
                        }
                        else
                        {
                            p.responseTime = retry;
                            p.rec = Protocol.ModbusByteToStr(rec, to);
                        }
                    }
                    else
                    {
                        byte[] cmd = new byte[1];
                        // Reads one coil into a one-byte buffer. The byte is copied to EnStatus as
                        // it stands, without masking.
                        rc = ModFun.modReadCoils(io, ref p, pdu, addr, 1, 1, cmd);
                        if (rc == 0)
                        {
                            EnStatus = cmd[0];
                            rc = Var.LANNOTRA_SUCCESS;
                        }
                    }
                    // EnStatus is used as an index into Var.checksumStr, so it must lie within
                    // that array's bounds. After a failed read it still holds the caller's
                    // incoming value, and the label is stored even then.
                    str = Var.checksumStr[EnStatus];
                    io.UpdateDescr(ref io, p.cmdName, str);
                    break;
                default:
                    rc = (short)ErrorDef.ERR_ILLEGAL_FUNCTION;
                    break;
            }
            return rc;
        }
    }
}
