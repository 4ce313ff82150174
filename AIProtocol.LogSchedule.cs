/*
 * Reads and writes a data logger's schedule settings (run status, sample mode, overwrite flag,
 * sample period, start time and end time) over either DCON-style ASCII commands or Modbus register
 * access. Each method first tags the CmdDebug record with a command name and type, then picks a
 * path from io.useProtocol, and returns 0 or an error code, with read values passed back through
 * ref parameters. On the ASCII path, a per-module offline command list can answer for the module.
 * Most getters build an offline reply from the stored command and write each parsed reply back
 * into that list, and setters record the outgoing command there before sending it. On the Modbus
 * path the settings occupy consecutive registers from 0x36A to 0x37B.
 */
using System;

namespace LANNOTRA
{
    public static partial class AIProtocol
    {
        /// <summary>
        /// ?.00 Get Datalogger status
        /// </summary>
        public static short GetDLLogStatus(CIO io, ref CmdDebug p, ref short status)
        {
            // doDCONCmd fills errFlag and respTime. respTime is copied to p.responseTime only when
            // the exchange succeeds.
            short errFlag = 0, respTime = 0;
            short err = 0;
            int index;
            string cmds;
            // Status reads are tagged -1, while the other getters use 10 and the setters use 11.
            p.cmdType = -1;
            p.cmdName = "LOG_STATUS";
            // io.useProtocol is compared against both UseProtocol and ProtocolID values cast to
            // int, so the first two labels share the ASCII path. Any value not listed ends in
            // ERR_unknownUseProtocol.
            switch (io.useProtocol)
            {
                case (int)UseProtocol.PASCII:
                case (int)ProtocolID.DCON:
                    // Only DCON modules take the ASCII path. For any other module type nothing is
                    // sent, err stays 0, and status is left as the caller passed it.
                    if (io.module.moduleType == (int)ModuleType.DCON)
                    {
                        string cmd = string.Empty;
                        string rec = string.Empty;
                        if (io.module.moduleType == (int)ModuleType.DCON)
                        {
                            // The address is written as two uppercase hex digits, so netAddress 1
                            // gives "@01DLS" and netAddress 26 gives "@1ADLS".
                            cmd = string.Format("@{0:X2}DLS", io.netAddress);
                        }
                        p.cmd = cmd;
                        // With an offline command list on a module not flagged remote8K, a preset
                        // reply "!000" is loaded, so an offline module reports status 0 without
                        // any traffic.
                        if (io.hasOfflineCmdList && !io.module.remote8K)
                        {
                            rec = "!000";
                            err = 0;
                        }

                        // When online, doDCONCmd replaces both rec and err, so the preset reply is
                        // used only while io.isOffline is true.
                        if (io.isOffline == false)
                        {
                            // doDCONCmd sends p.cmd and fills rec. Its return value is the only
                            // success test applied.
                            err = IOAPI.doDCONCmd(io, p, ref errFlag, p.cmd, ref rec, ref respTime);
                        }
                        if (err == 0)
                        {
                            // The response time and raw reply are stored on p only after a
                            // successful exchange, so a failed call leaves the previous values in
                            // place.
                            p.responseTime = respTime;
                            p.rec = rec;
                            // A reply is accepted only if it starts with '!'. The status is the
                            // single character at index 3, after the '!' and the two address
                            // digits, so "!011" gives 1. Convert.ToInt16 throws FormatException if
                            // that character is not a digit.
                            if (rec[0] != '!')
                            {
                                err = (int)IOAPI.ErrorID.ERR_cmdRespUnknownFormat;
                            }
                            else
                            {
                                status = Convert.ToInt16(rec.Substring(3, 1));
                            }
                        }
                    }
                    break;
                case (int)ProtocolID.Modbus_RTU:
                case (int)ProtocolID.Modbus_ASCII:
                case (int)ProtocolID.Modbus_TCP:
                    // regNum starts at 0x4 and is passed by ref to GetModbusCmd, which may replace
                    // it before the read.
                    ushort addr = 0;
                    ushort regNum = 0x4;
                    ushort[] values = new ushort[6];
                    string res1 = string.Empty;
                    // GetModbusCmd is asked for this command's Modbus mapping. When it reports
                    // none, the miss is logged against the module ID.
                    if (!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref regNum, ref addr))
                    {
                        Document.TLog(io.module.ID, p.cmdName + " not supported");
                        addr = 0x36A;
                    }

                    // The address is set to 0x36A on every path, whatever GetModbusCmd returned,
                    // so the status always comes from that one register.
                    addr = 0x36A;
                    // One register is read into values[0]. The array has room for six, the most
                    // any method here transfers.
                    err = ModFun.modReadRegisters(io, ref p, regNum, addr, 1, values);
                    if (err == 0)
                    {
                        // The raw register word is cast to short, so values above 32767 come back
                        // negative.
                        status = (short)values[0];
                        err = 0;
                    }
                    break;
                default:
                    err = (int)IOAPI.ErrorID.ERR_unknownUseProtocol;
                    break;
            }

            // The caller gets 0 on success or an error code, and should treat status as valid only
            // in the success case.
            return err;
        }
        /// <summary>
        /// ?.02 Get Datalogger sample mode
        /// </summary>
        public static short GetDLSampleMode(CIO io, ref CmdDebug p, ref short mode)
        {
            short errFlag = 0, respTime = 0;
            short err = 0;
            int index;
            string cmds;
            // These texts feed the description entry and are indexed by mode, so only modes 0, 1
            // and 2 have a text.
            string[] modeStr = new string[] { "0: stop", "1: run", "2: run in period" };
            string cmd = string.Empty;
            string rec = string.Empty;
            p.cmdType = 10;
            p.cmdName = "LOG_SAMPLE_MODE";
            switch (io.useProtocol)
            {
                case (int)UseProtocol.PASCII:
                case (int)ProtocolID.DCON:
                    if (io.module.moduleType == (int)ModuleType.DCON)
                    {
                        string strCmd="", res1="", recPara="", recPara2="", resp="";
                        if (io.module.moduleType == (int)ModuleType.DCON)
                        {
                            // The query form "@AADLC" carries no value. The setter appends the
                            // mode digit to the same prefix.
                            strCmd = string.Format("@{0:X2}DLC", io.netAddress);
                        }
                        p.cmd = strCmd;
                        index = -1;
                        // Offline reply: the stored LOG_SAMPLE_MODE command is looked up and
                        // turned into a reply. A missing entry or a negative index gives error 15.
                        if (io.hasOfflineCmdList && !io.module.remote8K)
                        {
                            cmds = "LOG_SAMPLE_MODE";
                            strCmd = io.GetCmd(cmds, ref index);
                            if (strCmd == string.Empty || index < 0)
                                err = 15;
                            else
                            {
                                // The two hex digits just before the last character of the stored
                                // command are decoded into one character, which becomes the first
                                // character of the offline reply.
                                recPara2 = Convert.ToChar(Convert.ToByte(strCmd.Substring(strCmd.Length - 3, 2), 16)).ToString();
                                // Stored commands are rebuilt below as a five-character prefix,
                                // the value, then a three-character tail. Index 5 is therefore the
                                // first value character, and the mode is one character long.
                                recPara = strCmd.Substring(5, 1);
                                // The offline reply is that character, then the module address as
                                // two hex digits, then the mode. Address 1 with mode 2 gives a
                                // four-character reply ending in "012".
                                res1 = string.Format("{0}{1:X2}{2}", recPara2, io.netAddress, recPara);
                                err = (int)Var.LANNOTRA_SUCCESS;
                            }

                        }

                        if (io.isOffline == false)
                        {
                            // When online, the live reply replaces the offline one, and err
                            // becomes whatever doDCONCmd returns, even if the lookup above had set
                            // 15.
                            err = IOAPI.doDCONCmd(io, p, ref errFlag, p.cmd, ref res1, ref respTime);
                        }

                        if (err == 0)
                        {
                            p.responseTime = respTime;
                            p.rec = res1;
                            // The reply must be exactly four characters: '!', two address digits
                            // and one mode digit. For example, "!012" gives mode 2.
                            if (res1[0] != '!' || res1.Length != 4)
                            {
                                err = (int)IOAPI.ErrorID.ERR_cmdRespUnknownFormat;
                            }
                            else
                            {
                                // The mode is the digit at index 3. Convert.ToInt16 throws
                                // FormatException if it is not a digit.
                                mode = Convert.ToInt16(res1.Substring(3, 1));

                                // After a good reply, the stored command is rewritten from it, so
                                // the offline list mirrors the module's last reported mode.
                                if (io.hasOfflineCmdList && !io.module.remote8K)
                                {
                                    index = -1;
                                    cmds = "LOG_SAMPLE_MODE";
                                    strCmd = io.GetCmd(cmds, ref index);

                                    // Everything after the '!' and address, here just the mode
                                    // digit, is placed between the same fixed prefix and tail that
                                    // the lookup above expects.
                                    recPara = res1.Substring(3);
                                    strCmd = "40DLC" + recPara + "21F";
                                    // The string UpdateCmd returns is not kept; resp is reused at
                                    // once for the description text.
                                    resp = io.UpdateCmd(ref index, cmds, strCmd);
                                    resp = modeStr[mode];
                                    io.UpdateDescr(ref io, cmds, resp);
                                }
                                err = (int)Var.LANNOTRA_SUCCESS;
                            }
                        }
                    }
                    break;
                case (int)ProtocolID.Modbus_RTU:
                case (int)ProtocolID.Modbus_ASCII:
                case (int)ProtocolID.Modbus_TCP:
                    // The sample mode sits in the register right after the log status register.
                    ushort regAddr = 0x36B;
                    ushort num = 0x3;
                    ushort[] values = new ushort[6];
                    string res = string.Empty;
                    regAddr = 0x36B;
                    // This reads one register, passing 0x3 where the status reader passes 0x4.
                    // GetModbusCmd is not consulted on this path.
                    err = ModFun.modReadRegisters(io, ref p, num, regAddr, 1, values);
                    if (err == 0)
                    {
                        mode = (short)values[0];
                        // The description lookup depends on mode being 0 to 2, as modeStr has only
                        // three entries.
                        res = modeStr[mode];
                        // The description entry is keyed by p.cmdName, the same name the ASCII
                        // path uses, so both paths update one entry.
                        io.UpdateDescr(ref io, p.cmdName, res);
                        err = (int)Var.LANNOTRA_SUCCESS;
                    }
                    break;
                default:
                    err = (int)IOAPI.ErrorID.ERR_unknownUseProtocol;
                    break;
            }

            return err;
        }
        /// <summary>
        /// ?.03 Set Datalogger sample mode
        /// </summary>
        public static short SetDLSampleMode(CIO io, ref CmdDebug p, short mode)
        {
            short errFlag = 0, respTime = 0;
            short err = 0;
            p.cmdType = 11;
            p.cmdName = "LOG_SAMPLE_MODE";
            switch (io.useProtocol)
            {
                case (int)UseProtocol.PASCII:
                case (int)ProtocolID.DCON:
                    if (io.module.moduleType == (int)ModuleType.DCON)
                    {
                        string cmd = string.Empty;
                        string rec = string.Empty;
                        if (io.module.moduleType == (int)ModuleType.DCON)
                        {
                            // The mode is written in decimal with no padding, so mode 2 at address
                            // 1 gives "@01DLC2".
                            cmd = string.Format("@{0:X2}DLC{1}", io.netAddress, mode);
                        }
                        p.cmd = cmd;

                        // With an offline command list, the outgoing command is also recorded
                        // through SetCmd. A negative index back from it becomes error 15.
                        if (io.hasOfflineCmdList && !io.module.remote8K)
                        {
                            int ind = -1;
                            string recPara = string.Empty;
                            // Substring(3) drops the '@' and the two address digits, leaving "DLC"
                            // plus the value.
                            recPara = cmd.Substring(3);

                            string cmds = "LOG_SAMPLE_MODE";
                            // The command's first character is passed as two uppercase hex digits
                            // of its character code.
                            io.SetCmd(ref ind, string.Format("{0:X2}", Convert.ToByte(cmd[0])), cmds, recPara, ref rec);
                            // Error 15 is replaced by the send result when online, so a failed
                            // SetCmd stops the call only while offline.
                            if (ind < 0) err = 15;
                            else err = (int)Var.LANNOTRA_SUCCESS;
                        }

                        // When online, the send result replaces err and rec becomes the module's
                        // reply. When offline, rec holds whatever SetCmd left in it.
                        if (io.isOffline == false)
                        {
                            err = IOAPI.doDCONCmd(io, p, ref errFlag, p.cmd, ref rec, ref respTime);
                        }
                        if (err == 0)
                        {
                            p.responseTime = respTime;
                            p.rec = rec;
                            // Any reply starting with '!' counts as acceptance; nothing else in it
                            // is checked.
                            if (rec[0] != '!')
                            {
                                err = (int)IOAPI.ErrorID.ERR_cmdRespUnknownFormat;
                            }
                            else
                            {
                                err = (int)Var.LANNOTRA_SUCCESS;
                            }
                        }
                    }
                    break;
                case (int)ProtocolID.Modbus_RTU:
                case (int)ProtocolID.Modbus_ASCII:
                case (int)ProtocolID.Modbus_TCP:
                    ushort addr = 0;
                    ushort regNum = 0x10;

                    ushort[] values = new ushort[6];
                    string res1 = string.Empty;
                    // GetModbusCmd may change regNum and addr, but addr is then set to 0x36B, the
                    // register the getter reads.
                    if (!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref regNum, ref addr))
                    {
                        Document.TLog(io.module.ID, p.cmdName + " not supported");
                        addr = 0x36B;
                    }
                    addr = 0x36B;
                    // The mode is cast to ushort, so a negative mode arrives as a large register
                    // value; -1 becomes 65535.
                    values[0] = (ushort)mode;
                    // This writes a single register, and regNum is not passed to the write.
                    err = ModFun.modWriteRegisters(io, ref p, addr, 1, values);
                    if (err == 0)
                    {
                        err = (int)Var.LANNOTRA_SUCCESS;
                    }
                    break;
                default:
                    err = (int)IOAPI.ErrorID.ERR_unknownUseProtocol;
                    break;
            }

            return err;
        }

        /// <summary>
        /// ?.06 Get data overwrite
        /// </summary>
        public static short GetDLOverwrite(CIO io, ref CmdDebug p, ref short overwrite)
        {
            short errFlag = 0, respTime = 0;
            short err = 0;
            int index;
            string cmds;
            string cmd = string.Empty;
            string rec = string.Empty;
            p.cmdType = 10;
            p.cmdName = "LOG_OVERWRITE";
            switch (io.useProtocol)
            {
                case (int)UseProtocol.PASCII:
                case (int)ProtocolID.DCON:
                    if (io.module.moduleType == (int)ModuleType.DCON)
                    {
                        string strCmd="", res1="", recPara="", recPara2="", resp="";
                        if (io.module.moduleType == (int)ModuleType.DCON)
                        {
                            // The query "@AADLO" reads the overwrite flag with the same exchange
                            // pattern as the sample mode.
                            strCmd = string.Format("@{0:X2}DLO", io.netAddress);
                        }
                        p.cmd = strCmd;
                        index = -1;
                        if (io.hasOfflineCmdList && !io.module.remote8K)
                        {
                            cmds = "LOG_OVERWRITE";
                            strCmd = io.GetCmd(cmds, ref index);
                            if (strCmd == string.Empty || index < 0)
                                err = 15;
                            else
                            {
                                recPara2 = Convert.ToChar(Convert.ToByte(strCmd.Substring(strCmd.Length - 3, 2), 16)).ToString();
                                // As with the sample mode, the stored value is the single
                                // character at index 5.
                                recPara = strCmd.Substring(5, 1);
                                res1 = string.Format("{0}{1:X2}{2}", recPara2, io.netAddress, recPara);
                                err = (int)Var.LANNOTRA_SUCCESS;
                            }
                        }

                        if (io.isOffline == false)
                        {
                            err = IOAPI.doDCONCmd(io, p, ref errFlag, p.cmd, ref res1, ref respTime);
                        }

                        if (err == 0)
                        {
                            p.responseTime = respTime;
                            p.rec = res1;
                            // Unlike the sample-mode getter, the reply length is not checked. The
                            // flag is still the character at index 3, so "!011" gives 1 and any
                            // trailing characters are ignored.
                            if (res1[0] != '!')
                            {
                                err = (int)IOAPI.ErrorID.ERR_cmdRespUnknownFormat;
                            }
                            else
                            {
                                // The flag is parsed as a decimal digit.
                                overwrite = Convert.ToInt16(res1.Substring(3, 1));

                                if (io.hasOfflineCmdList && !io.module.remote8K)
                                {
                                    index = -1;
                                    cmds = "LOG_OVERWRITE";
                                    strCmd = io.GetCmd(cmds, ref index);
                                    recPara = res1.Substring(3);
                                    // The stored entry is rebuilt from the reply with the same
                                    // prefix-value-tail layout that the lookup above reads.
                                    strCmd = "40DLO" + recPara + "21F";
                                    resp = io.UpdateCmd(ref index, cmds, strCmd);
                                    // The description is just the number as text.
                                    resp = overwrite.ToString();
                                    io.UpdateDescr(ref io, cmds, resp);
                                }

                                err = (int)Var.LANNOTRA_SUCCESS;
                            }
                        }
                    }
                    break;
                case (int)ProtocolID.Modbus_RTU:
                case (int)ProtocolID.Modbus_ASCII:
                case (int)ProtocolID.Modbus_TCP:
                    // Register 0x36C follows the sample mode register.
                    ushort regAddr = 0x36C;
                    ushort num = 0x3;
                    ushort[] values = new ushort[6];
                    string res = string.Empty;

                    err = ModFun.modReadRegisters(io, ref p, num, regAddr, 1, values);
                    if (err == 0)
                    {
                        overwrite = (short)values[0];
                        res = overwrite.ToString();
                        io.UpdateDescr(ref io, p.cmdName, res);
                        err = (int)Var.LANNOTRA_SUCCESS;
                    }
                    break;
                default:
                    err = (int)IOAPI.ErrorID.ERR_unknownUseProtocol;
                    break;
            }

            return err;
        }
        /// <summary>
        /// ?.07 Set data overwrite
        /// </summary>
        public static short SetDLOverwrite(CIO io, ref CmdDebug p, short overwrite)
        {
            short errFlag = 0, respTime = 0;
            short err = 0;
            p.cmdType = 11;
            p.cmdName = "LOG_OVERWRITE";
            switch (io.useProtocol)
            {
                case (int)UseProtocol.PASCII:
                case (int)ProtocolID.DCON:
                    if (io.module.moduleType == (int)ModuleType.DCON)
                    {
                        string cmd = string.Empty;
                        string rec = string.Empty;
                        if (io.module.moduleType == (int)ModuleType.DCON)
                        {
                            // The value is formatted as uppercase hex without padding, so 1 gives
                            // "@01DLO1" and 10 gives "@01DLOA". The getter parses the reply digit
                            // as decimal, so only 0 to 9 read back in the same form.
                            cmd = string.Format("@{0:X2}DLO{1:X}", io.netAddress, overwrite);
                        }
                        p.cmd = cmd;
                        if (io.hasOfflineCmdList && !io.module.remote8K)
                        {
                            int ind = -1;
                            string recPara = string.Empty;
                            recPara = cmd.Substring(3);
                            string cmds = "LOG_OVERWRITE";
                            // The command is recorded in the offline list exactly as in the
                            // sample-mode setter, under LOG_OVERWRITE.
                            io.SetCmd(ref ind, string.Format("{0:X2}", Convert.ToByte(cmd[0])), cmds, recPara, ref rec);
                            if (ind < 0) err = 15;
                            else err = (int)Var.LANNOTRA_SUCCESS;
                        }

                        if (io.isOffline == false)
                        {
                            err = IOAPI.doDCONCmd(io, p, ref errFlag, p.cmd, ref rec, ref respTime);
                        }

                        if (err == 0)
                        {
                            p.responseTime = respTime;
                            p.rec = rec;
                            // Acceptance is again just a leading '!'.
                            if (rec[0] != '!')
                            {
                                err = (int)IOAPI.ErrorID.ERR_cmdRespUnknownFormat;
                            }
                            else
                            {
                                err = (int)Var.LANNOTRA_SUCCESS;
                            }
                        }
                    }
                    break;
                case (int)ProtocolID.Modbus_RTU:
                case (int)ProtocolID.Modbus_ASCII:
                case (int)ProtocolID.Modbus_TCP:
                    // This writes one register at 0x36C; regNum is not used by the write.
                    ushort addr = 0x36C;
                    ushort regNum = 0x10;

                    ushort[] values = new ushort[6];
                    string res1 = string.Empty;
                    values[0] = (ushort)overwrite;
                    err = ModFun.modWriteRegisters(io, ref p, addr, 1, values);
                    if (err == 0)
                    {
                        err = (int)Var.LANNOTRA_SUCCESS;
                    }
                    break;
                default:
                    err = (int)IOAPI.ErrorID.ERR_unknownUseProtocol;
                    break;
            }

            return err;
        }
        /// <summary>
        /// ?.08 Get Datalogger sample period
        /// </summary>
        public static short GetDLSamplePeriod(CIO io, ref CmdDebug p, ref short hour, ref short minute, ref short second)
        {
            short errFlag = 0, respTime = 0;
            short err = 0;
            int index;
            string cmds;
            string cmd = string.Empty;
            string rec = string.Empty;
            p.cmdType = 10;
            p.cmdName = "LOG_SAMPLE_PERIOD";
            switch (io.useProtocol)
            {
                case (int)UseProtocol.PASCII:
                case (int)ProtocolID.DCON:
                    if (io.module.moduleType == (int)ModuleType.DCON)
                    {
                        string strCmd="", res1="", recPara="", recPara2="", resp="";
                        if (io.module.moduleType == (int)ModuleType.DCON)
                        {
                            // The query "@AADLP" reads the sample period.
                            strCmd = string.Format("@{0:X2}DLP", io.netAddress);
                        }
                        p.cmd = strCmd;
                        index = -1;
                        if (io.hasOfflineCmdList && !io.module.remote8K)
                        {
                            cmds = "LOG_SAMPLE_PERIOD";
                            strCmd = io.GetCmd(cmds, ref index);
                            if (strCmd == string.Empty || index < 0)
                                err = 15;
                            else
                            {
                                recPara2 = Convert.ToChar(Convert.ToByte(strCmd.Substring(strCmd.Length - 3, 2), 16)).ToString();
                                // Here the stored value is six characters from index 5 (hhmmss),
                                // giving a nine-character offline reply.
                                recPara = strCmd.Substring(5, 6);
                                res1 = string.Format("{0}{1:X2}{2}", recPara2, io.netAddress, recPara);
                                err = (int)Var.LANNOTRA_SUCCESS;
                            }
                        }

                        if (io.isOffline == false)
                        {
                            // When online, the live reply replaces the offline one.
                            err = IOAPI.doDCONCmd(io, p, ref errFlag, p.cmd, ref res1, ref respTime);
                        }
                        if (err == 0)
                        {
                            p.responseTime = respTime;
                            p.rec = res1;
                            if (res1[0] != '!')
                            {
                                err = (int)IOAPI.ErrorID.ERR_cmdRespUnknownFormat;
                            }
                            else
                            {
                                // After '!' and the address come two digits each for hour, minute
                                // and second, so "!01013000" gives 1 h 30 min 0 s. The length is
                                // not checked, and a reply shorter than nine characters makes
                                // Substring throw ArgumentOutOfRangeException.
                                hour = Convert.ToInt16(res1.Substring(3, 2));
                                minute = Convert.ToInt16(res1.Substring(5, 2));
                                second = Convert.ToInt16(res1.Substring(7, 2));
                                // This is the same refresh of the stored command as in the mode
                                // getter, now carrying six value digits.
                                if (io.hasOfflineCmdList && !io.module.remote8K)
                                {
                                    index = -1;
                                    cmds = "LOG_SAMPLE_PERIOD";
                                    strCmd = io.GetCmd(cmds, ref index);
                                    recPara = res1.Substring(3);
                                    strCmd = "40DLP" + recPara + "21F";
                                    resp = io.UpdateCmd(ref index, cmds, strCmd);
                                    // The description reads, for example, "1 hour 30 minute 0
                                    // second".
                                    resp = string.Format("{0} hour {1} minute {2} second", hour, minute, second);
                                    io.UpdateDescr(ref io, cmds, resp);
                                }

                                err = (int)Var.LANNOTRA_SUCCESS;
                            }
                        }
                    }
                    break;
                case (int)ProtocolID.Modbus_RTU:
                case (int)ProtocolID.Modbus_ASCII:
                case (int)ProtocolID.Modbus_TCP:
                    // Three consecutive registers, 0x36D to 0x36F, hold hour, minute and second.
                    // The start-time block begins right after, at 0x370.
                    ushort regAddr = 0x36D;
                    ushort num = 0x3;
                    ushort[] values = new ushort[6];
                    string res = string.Empty;

                    regAddr = 0x36D;
                    // A count of 3 fills values[0] to values[2] in address order, so values[0]
                    // comes from 0x36D.
                    err = ModFun.modReadRegisters(io, ref p, num, regAddr, 3, values);
                    if (err == 0)
                    {
                        hour = (short)values[0];
                        minute = (short)values[1];
                        second = (short)values[2];

                        // The description uses the same wording as the ASCII path.
                        res = string.Format("{0} hour {1} minute {2} second", hour, minute, second);
                        io.UpdateDescr(ref io, p.cmdName, res);
                        err = (int)Var.LANNOTRA_SUCCESS;
                    }
                    break;
                default:
                    err = (int)IOAPI.ErrorID.ERR_unknownUseProtocol;
                    break;
            }

            return err;
        }
        /// <summary>
        /// ?.09 Set Datalogger sample period
        /// </summary>
        public static short SetDLSamplePeriod(CIO io, ref CmdDebug p, short hour, short minute, short second)
        {
            short errFlag = 0, respTime = 0;
            short err = 0;
            p.cmdType = 11;
            p.cmdName = "LOG_SAMPLE_PERIOD";
            switch (io.useProtocol)
            {
                case (int)UseProtocol.PASCII:
                case (int)ProtocolID.DCON:
                    if (io.module.moduleType == (int)ModuleType.DCON)
                    {
                        string cmd = string.Empty;
                        string rec = string.Empty;
                        if (io.module.moduleType == (int)ModuleType.DCON)
                        {
                            // Each part is zero-padded to two digits, so 1:30:00 at address 1
                            // gives "@01DLP013000". A value of 100 or more takes three digits and
                            // shifts the fields after it.
                            cmd = string.Format("@{0:X2}DLP{1:00}{2:00}{3:00}", io.netAddress, hour, minute, second);
                        }
                        p.cmd = cmd;
                        if (io.hasOfflineCmdList && !io.module.remote8K)
                        {
                            int ind = -1;
                            string recPara = string.Empty;

                            recPara = cmd.Substring(3);

                            string cmds = "LOG_SAMPLE_PERIOD";
                            // The command is recorded under LOG_SAMPLE_PERIOD with everything
                            // after the address, here "DLP" plus six digits.
                            io.SetCmd(ref ind, string.Format("{0:X2}", Convert.ToByte(cmd[0])), cmds, recPara, ref rec);
                            if (ind < 0) err = 15;
                            else err = (int)Var.LANNOTRA_SUCCESS;
                        }

                        if (io.isOffline == false)
                        {
                            err = IOAPI.doDCONCmd(io, p, ref errFlag, p.cmd, ref rec, ref respTime);
                        }
                        if (err == 0)
                        {
                            p.responseTime = respTime;
                            p.rec = rec;
                            if (rec[0] != '!')
                            {
                                err = (int)IOAPI.ErrorID.ERR_cmdRespUnknownFormat;
                            }
                            else
                            {
                                err = (int)Var.LANNOTRA_SUCCESS;
                            }
                        }
                    }
                    break;
                case (int)ProtocolID.Modbus_RTU:
                case (int)ProtocolID.Modbus_ASCII:
                case (int)ProtocolID.Modbus_TCP:
                    ushort addr = 0;
                    ushort regNum = 0x10;
                    ushort[] values = new ushort[6];
                    string res = string.Empty;

                    // Hour, minute and second go to 0x36D through 0x36F in one call, matching the
                    // getter's layout.
                    addr = 0x36D;
                    values[0] = (ushort)hour;
                    values[1] = (ushort)minute;
                    values[2] = (ushort)second;
                    err = ModFun.modWriteRegisters(io, ref p, addr, 3, values);
                    if (err == 0)
                    {
                        err = (int)Var.LANNOTRA_SUCCESS;
                    }
                    break;
                default:
                    err = (int)IOAPI.ErrorID.ERR_unknownUseProtocol;
                    break;
            }

            return err;
        }
        /// <summary>
        /// ?.14 Get Datalogger start time
        /// </summary>
        public static short GetDLStartLog(CIO io, ref CmdDebug p, ref short year, ref short month, ref short day, ref short hour, ref short minute, ref short second)
        {
            short errFlag = 0, respTime = 0;
            short err = 0;
            int index;
            string cmds;
            string cmd = string.Empty;
            string rec = string.Empty;
            p.cmdType = 10;
            p.cmdName = "LOG_START_TIME";
            switch (io.useProtocol)
            {
                case (int)UseProtocol.PASCII:
                case (int)ProtocolID.DCON:
                    if (io.module.moduleType == (int)ModuleType.DCON)
                    {
                        string strCmd="", res1="", recPara="", recPara2="", resp="";
                        if (io.module.moduleType == (int)ModuleType.DCON)
                        {
                            // The query "@AADLB" reads the start time.
                            strCmd = string.Format("@{0:X2}DLB", io.netAddress);
                        }
                        p.cmd = strCmd;
                        index = -1;
                        if (io.hasOfflineCmdList && !io.module.remote8K)
                        {
                            cmds = "LOG_START_TIME";
                            strCmd = io.GetCmd(cmds, ref index);
                            if (strCmd == string.Empty || index < 0)
                                err = 15;
                            else
                            {
                                recPara2 = Convert.ToChar(Convert.ToByte(strCmd.Substring(strCmd.Length - 3, 2), 16)).ToString();
                                // Fourteen characters are taken from index 5: a four-digit year
                                // and five two-digit fields. That gives a 17-character offline
                                // reply.
                                recPara = strCmd.Substring(5, 14);
                                res1 = string.Format("{0}{1:X2}{2}", recPara2, io.netAddress, recPara);
                                err = (int)Var.LANNOTRA_SUCCESS;
                            }
                        }

                        if (io.isOffline == false)
                        {
                            // When online, the live reply replaces the offline one.
                            err = IOAPI.doDCONCmd(io, p, ref errFlag, p.cmd, ref res1, ref respTime);
                        }
                        if (err == 0)
                        {
                            p.responseTime = respTime;
                            p.rec = res1;
                            // A valid reply is exactly 17 characters: 1 for '!', 2 for the address
                            // and 14 for the timestamp.
                            if (res1[0] != '!' || res1.Length != 17)
                            {
                                err = (int)IOAPI.ErrorID.ERR_cmdRespUnknownFormat;
                            }
                            else
                            {
                                // Positions 3 to 6 hold the year, then 7 to 8 the month, 9 to 10
                                // the day, 11 to 12 the hour, 13 to 14 the minute and 15 to 16 the
                                // second. All are parsed as decimal.
                                year = Convert.ToInt16(res1.Substring(3, 4));
                                month = Convert.ToInt16(res1.Substring(7, 2));
                                day = Convert.ToInt16(res1.Substring(9, 2));
                                hour = Convert.ToInt16(res1.Substring(11, 2));
                                minute = Convert.ToInt16(res1.Substring(13, 2));
                                second = Convert.ToInt16(res1.Substring(15, 2));
                                // The stored entry is rebuilt from the 14 timestamp digits of the
                                // reply, keeping the offline list in step with the module.
                                if (io.hasOfflineCmdList && !io.module.remote8K)
                                {
                                    index = -1;
                                    cmds = "LOG_START_TIME";
                                    strCmd = io.GetCmd(cmds, ref index);
                                    recPara = res1.Substring(3);
                                    strCmd = "40DLB" + recPara + "21F";
                                    resp = io.UpdateCmd(ref index, cmds, strCmd);
                                    // The description is yyyy/MM/dd HH:mm:ss with zero padding,
                                    // built from the parsed fields rather than from the raw reply.
                                    resp = string.Format("{0:D4}/{1:D2}/{2:D2} {3:D2}:{4:D2}:{5:D2}", year, month, day, hour, minute, second);
                                    io.UpdateDescr(ref io, cmds, resp);
                                }

                                err = (int)Var.LANNOTRA_SUCCESS;
                            }
                        }
                    }
                    break;
                case (int)ProtocolID.Modbus_RTU:
                case (int)ProtocolID.Modbus_ASCII:
                case (int)ProtocolID.Modbus_TCP:
                    // Six registers from 0x370 to 0x375 hold year, month, day, hour, minute and
                    // second. The end-time block follows at 0x376.
                    ushort regAddr = 0x370;
                    ushort num = 0x3;
                    ushort[] values = new ushort[6];
                    string res = string.Empty;

                    regAddr = 0x370;
                    // A count of 6 uses the whole values array.
                    err = ModFun.modReadRegisters(io, ref p, num, regAddr, 6, values);
                    if (err == 0)
                    {
                        year = (short)values[0];
                        month = (short)values[1];
                        day = (short)values[2];
                        hour = (short)values[3];
                        minute = (short)values[4];
                        second = (short)values[5];

                        // The Modbus path builds the same description format as the ASCII path.
                        res = string.Format("{0:D4}/{1:D2}/{2:D2} {3:D2}:{4:D2}:{5:D2}", year, month, day, hour, minute, second);
                        io.UpdateDescr(ref io, p.cmdName, res);
                        err = (int)Var.LANNOTRA_SUCCESS;
                    }
                    break;
                default:
                    err = (int)IOAPI.ErrorID.ERR_unknownUseProtocol;
                    break;
            }

            return err;
        }
        /// <summary>
        /// ?.15 Set Datalogger start time
        /// </summary>
        public static short SetDLStartLog(CIO io, ref CmdDebug p, short year, short month, short day, short hour, short minute, short second)
        {
            short errFlag = 0, respTime = 0;
            short err = 0;
            p.cmdType = 11;
            p.cmdName = "LOG_START_TIME";
            switch (io.useProtocol)
            {
                case (int)UseProtocol.PASCII:
                case (int)ProtocolID.DCON:
                    if (io.module.moduleType == (int)ModuleType.DCON)
                    {
                        string cmd = string.Empty;
                        string rec = string.Empty;
                        if (io.module.moduleType == (int)ModuleType.DCON)
                        {
                            // The year is padded to four digits and the rest to two, giving 14
                            // value digits in the layout the getter expects back. With a two-digit
                            // address the full command is 20 characters.
                            cmd = string.Format("@{0:X2}DLB{1:0000}{2:00}{3:00}{4:00}{5:00}{6:00}", io.netAddress, year, month, day, hour, minute, second);
                        }
                        p.cmd = cmd;

                        if (io.hasOfflineCmdList && !io.module.remote8K)
                        {
                            int ind = -1;
                            string recPara = string.Empty;
                            // Substring(3) keeps "DLB" and the 14 digits for the offline list.
                            recPara = cmd.Substring(3);
                            string cmds = "LOG_START_TIME";
                            io.SetCmd(ref ind, string.Format("{0:X2}", Convert.ToByte(cmd[0])), cmds, recPara, ref rec);
                            if (ind < 0) err = 15;
                            else err = (int)Var.LANNOTRA_SUCCESS;
                        }

                        if (io.isOffline == false)
                        {
                            // When online, the send result replaces any SetCmd outcome set above.
                            err = IOAPI.doDCONCmd(io, p, ref errFlag, p.cmd, ref rec, ref respTime);
                        }
                        if (err == 0)
                        {
                            p.responseTime = respTime;
                            p.rec = rec;
                            if (rec[0] != '!')
                            {
                                err = (int)IOAPI.ErrorID.ERR_cmdRespUnknownFormat;
                            }
                            else
                            {
                                err = (int)Var.LANNOTRA_SUCCESS;
                            }
                        }
                    }
                    break;
                case (int)ProtocolID.Modbus_RTU:
                case (int)ProtocolID.Modbus_ASCII:
                case (int)ProtocolID.Modbus_TCP:
                    ushort addr = 0;
                    ushort regNum = 0x10;
                    ushort[] values = new ushort[6];
                    string res = string.Empty;

                    // No range check is applied before the ushort casts below, so a negative field
                    // such as -1 is written as 65535.
                    addr = 0x370;
                    values[0] = (ushort)year;
                    values[1] = (ushort)month;
                    values[2] = (ushort)day;
                    values[3] = (ushort)hour;
                    values[4] = (ushort)minute;
                    values[5] = (ushort)second;
                    // All six fields are written to 0x370 through 0x375 in one call.
                    err = ModFun.modWriteRegisters(io, ref p, addr, 6, values);
                    if (err == 0)
                    {
                        err = (int)Var.LANNOTRA_SUCCESS;
                    }
                    break;
                default:
                    err = (int)IOAPI.ErrorID.ERR_unknownUseProtocol;
                    break;
            }

            return err;
        }
        /// <summary>
        /// ?.16 Get Datalogger end time
        /// </summary>
        public static short GetDLEndLog(CIO io, ref CmdDebug p, ref short year, ref short month, ref short day, ref short hour, ref short minute, ref short second)
        {
            short errFlag = 0, respTime = 0;
            short err = 0;
            int index;
            string cmds;
            string cmd = string.Empty;
            string rec = string.Empty;
            p.cmdType = 10;
            p.cmdName = "LOG_END_TIME";
            switch (io.useProtocol)
            {
                case (int)UseProtocol.PASCII:
                case (int)ProtocolID.DCON:
                    if (io.module.moduleType == (int)ModuleType.DCON)
                    {
                        string strCmd="", res1="", recPara="", recPara2="", resp="";
                        if (io.module.moduleType == (int)ModuleType.DCON)
                        {
                            // The query "@AADLE" reads the end time, using the same 17-character
                            // exchange as the start-time getter.
                            strCmd = string.Format("@{0:X2}DLE", io.netAddress);
                        }
                        p.cmd = strCmd;
                        index = -1;
                        if (io.hasOfflineCmdList && !io.module.remote8K)
                        {
                            cmds = "LOG_END_TIME";
                            strCmd = io.GetCmd(cmds, ref index);
                            if (strCmd == string.Empty || index < 0)
                                err = 15;
                            else
                            {
                                recPara2 = Convert.ToChar(Convert.ToByte(strCmd.Substring(strCmd.Length - 3, 2), 16)).ToString();
                                // As for the start time, 14 value characters from index 5 form the
                                // offline reply.
                                recPara = strCmd.Substring(5, 14);
                                res1 = string.Format("{0}{1:X2}{2}", recPara2, io.netAddress, recPara);
                                err = (int)Var.LANNOTRA_SUCCESS;
                            }

                        }

                        if (io.isOffline == false)
                        {
                            // When online, the live reply replaces the offline one.
                            err = IOAPI.doDCONCmd(io, p, ref errFlag, p.cmd, ref res1, ref respTime);
                        }
                        if (err == 0)
                        {
                            p.responseTime = respTime;
                            p.rec = res1;
                            // This uses the same 17-character check and the same field positions
                            // as the start time.
                            if (res1[0] != '!' || res1.Length != 17)
                            {
                                err = (int)IOAPI.ErrorID.ERR_cmdRespUnknownFormat;
                            }
                            else
                            {
                                year = Convert.ToInt16(res1.Substring(3, 4));
                                month = Convert.ToInt16(res1.Substring(7, 2));
                                day = Convert.ToInt16(res1.Substring(9, 2));
                                hour = Convert.ToInt16(res1.Substring(11, 2));
                                minute = Convert.ToInt16(res1.Substring(13, 2));
                                second = Convert.ToInt16(res1.Substring(15, 2));
                                if (io.hasOfflineCmdList && !io.module.remote8K)
                                {
                                    index = -1;
                                    cmds = "LOG_END_TIME";
                                    strCmd = io.GetCmd(cmds, ref index);
                                    recPara = res1.Substring(3);
                                    // The stored LOG_END_TIME entry is rebuilt from the reply so
                                    // the offline list tracks the last value read.
                                    strCmd = "40DLE" + recPara + "21F";
                                    resp = io.UpdateCmd(ref index, cmds, strCmd);
                                    resp = string.Format("{0:D4}/{1:D2}/{2:D2} {3:D2}:{4:D2}:{5:D2}", year, month, day, hour, minute, second);
                                    io.UpdateDescr(ref io, cmds, resp);
                                }

                                err = (int)Var.LANNOTRA_SUCCESS;
                            }
                        }
                    }
                    break;
                case (int)ProtocolID.Modbus_RTU:
                case (int)ProtocolID.Modbus_ASCII:
                case (int)ProtocolID.Modbus_TCP:
                    // Registers 0x376 to 0x37B, directly after the start-time block, hold the end
                    // time in the same field order.
                    ushort regAddr = 0x376;
                    ushort num = 0x3;
                    ushort[] values = new ushort[6];
                    string res = string.Empty;

                    regAddr = 0x376;
                    err = ModFun.modReadRegisters(io, ref p, num, regAddr, 6, values);
                    if (err == 0)
                    {
                        year = (short)values[0];
                        month = (short)values[1];
                        day = (short)values[2];
                        hour = (short)values[3];
                        minute = (short)values[4];
                        second = (short)values[5];

                        // The description uses the same yyyy/MM/dd HH:mm:ss format as the start
                        // time.
                        res = string.Format("{0:D4}/{1:D2}/{2:D2} {3:D2}:{4:D2}:{5:D2}", year, month, day, hour, minute, second);
                        io.UpdateDescr(ref io, p.cmdName, res);
                        err = (int)Var.LANNOTRA_SUCCESS;
                    }
                    break;
                default:
                    err = (int)IOAPI.ErrorID.ERR_unknownUseProtocol;
                    break;
            }

            return err;
        }
        /// <summary>
        ///?.17 Set Datalogger end time
        /// </summary>
        public static short SetDLEndLog(CIO io, ref CmdDebug p, short year, short month, short day, short hour, short minute, short second)
        {
            short errFlag = 0, respTime = 0;
            short err = 0;
            p.cmdType = 11;
            p.cmdName = "LOG_END_TIME";
            switch (io.useProtocol)
            {
                case (int)UseProtocol.PASCII:
                case (int)ProtocolID.DCON:
                    if (io.module.moduleType == (int)ModuleType.DCON)
                    {
                        string cmd = string.Empty;
                        string rec = string.Empty;
                        if (io.module.moduleType == (int)ModuleType.DCON)
                        {
                            // This uses the same 20-character layout as the start-time setter,
                            // with the command letters "DLE".
                            cmd = string.Format("@{0:X2}DLE{1:0000}{2:00}{3:00}{4:00}{5:00}{6:00}", io.netAddress, year, month, day, hour, minute, second);
                        }
                        p.cmd = cmd;

                        if (io.hasOfflineCmdList && !io.module.remote8K)
                        {
                            int ind = -1;
                            string recPara = string.Empty;
                            recPara = cmd.Substring(3);
                            string cmds = "LOG_END_TIME";
                            // The command is recorded under LOG_END_TIME, and a negative index
                            // gives error 15.
                            io.SetCmd(ref ind, string.Format("{0:X2}", Convert.ToByte(cmd[0])), cmds, recPara, ref rec);
                            if (ind < 0) err = 15;
                            else err = (int)Var.LANNOTRA_SUCCESS;
                        }

                        if (io.isOffline == false)
                        {
                            err = IOAPI.doDCONCmd(io, p, ref errFlag, p.cmd, ref rec, ref respTime);
                        }
                        // err here is either the SetCmd outcome when offline or the send result
                        // when online. Only 0 leads on to the reply check.
                        if (err == 0)
                        {
                            p.responseTime = respTime;
                            p.rec = rec;
                            if (rec[0] != '!')
                            {
                                err = (int)IOAPI.ErrorID.ERR_cmdRespUnknownFormat;
                            }
                            else
                            {
                                err = (int)Var.LANNOTRA_SUCCESS;
                            }
                        }
                    }
                    break;
                case (int)ProtocolID.Modbus_RTU:
                case (int)ProtocolID.Modbus_ASCII:
                case (int)ProtocolID.Modbus_TCP:
                    ushort addr = 0;
                    ushort regNum = 0x10;
                    ushort[] values = new ushort[6];
                    string res = string.Empty;

                    // This is the same six-field write as the start time, but at 0x376 through
                    // 0x37B.
                    addr = 0x376;
                    values[0] = (ushort)year;
                    values[1] = (ushort)month;
                    values[2] = (ushort)day;
                    values[3] = (ushort)hour;
                    values[4] = (ushort)minute;
                    values[5] = (ushort)second;
                    err = ModFun.modWriteRegisters(io, ref p, addr, 6, values);
                    if (err == 0)
                    {
                        err = (int)Var.LANNOTRA_SUCCESS;
                    }
                    break;
                default:
                    err = (int)IOAPI.ErrorID.ERR_unknownUseProtocol;
                    break;
            }

            return err;
        }
    }
}
