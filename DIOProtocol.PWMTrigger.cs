/*
 * Reads and writes a DIO module's PWM settings: remaining pulse count, DI trigger mode, sync
 * flags, output enable mask, sync start and a configuration save. Each method fills the caller's
 * CmdDebug p, then branches on io.useProtocol. A value of -1 or 0 sends an ASCII command through
 * IOAPI.doDCONCmd and expects a reply starting with '!'. A value of 1 to 3 takes a function code
 * and address from ModbusTool.GetModbusCmd and calls ModFun helpers, or logs and sends a
 * hand-built Modbus frame through IOAPI.doModbusCmd when none is mapped. With an offline command
 * list, the trigger and sync setters store commands through io.SetCmd, and their getters rebuild
 * replies from io.GetCmd and refresh them.
 */
using System;

namespace LANNOTRA
{
    public static partial class DIOProtocol
    {
        /// <summary>
        /// Reads the channel's remaining PWM pulse count into cnt. The ASCII path parses four hex
        /// digits from the reply, and the Modbus path reads one 16-bit value, so cnt always lies in
        /// 0 to 65535. cnt is left as passed in whenever err is not 0.
        /// </summary>
        public static short ReadPWMRemainedCount(CIO io, ref CmdDebug p, short chIndex, ref uint cnt)
        {
            short retLen = 0;
            short responseTime = 0;
            short err = 0;
            int index = -1;

            string addr = string.Empty;
            string value = string.Empty;
            string hexValue = string.Empty;

            p.cmdType = -1;
            p.cmdName = Var.CHStr(chIndex) + "REMAINED_COUNT";
            if (io.useProtocol < 1)
            {
                string cmd = string.Empty;
                string rec = string.Empty;

                // Only a module with moduleType -1 gets a command string here; for any other type
                // cmd stays empty. Channel 10 at address 1 gives "$01C0AB", because the channel is
                // written as two hex digits.
                if (io.module.moduleType == -1)
                {
                    cmd = string.Format("${0:X2}C{1:X2}B", io.netAddress, chIndex);
                }

                p.cmd = cmd;
                // When io.isOffline is set, nothing is sent, err stays 0 and rec stays empty, so
                // the reply check below ends in err 12.
                if (!io.isOffline)
                {
                    err = IOAPI.doDCONCmd(io, p, ref retLen, p.cmd, ref rec, ref responseTime);
                }

                if (err == 0)
                {
                    p.responseTime = responseTime;
                    p.rec = rec;
                    if (rec.Length > 0 && rec[0] == '!')
                    {
                        // Characters 0 to 2 are '!' and the two-digit address, so Substring(3, 4)
                        // takes the count and parses it as base 16: a reply of "!01002A" gives cnt
                        // = 0x2A = 42.
                        cnt = Convert.ToUInt32(rec.Substring(3, 4), 16);
                        err = 0;
                    }
                    else
                        err = 12;
                }
            }
            else
            {
                ushort functionCode = 0;
                ushort address = 0;
                string retMsg = string.Empty;

                // GetModbusCmd supplies the function code and register address for this channel.
                // modReadInt then reads one 16-bit value into cvalue, which is copied into cnt
                // only when err is 0.
                ModbusTool.GetModbusCmd(io, ref p, chIndex, 1, ref functionCode, ref address);
                ushort cvalue = 0;
                err = ModFun.modReadInt(io, ref p, functionCode, address, ref cvalue);
                if (err == 0)
                {
                    cnt = cvalue;
                }
            }

            return err;
        }

        /// <summary>
        /// Sets a channel's DI trigger mode: config 0 disables it, and 1 and 2 both enable it. On
        /// Modbus, 2 clears the trigger-state coil while 1 sets it. This matches
        /// GetPWMDITriggerConfig, which maps enable plus state back to 0, 1 or 2 ("Disable",
        /// "Software", "Hardware").
        /// </summary>
        public static short SetPWMDITriggerConfig(CIO io, ref CmdDebug p, short chIndex, short config)
        {
            short retLen = 0;
            short responseTime = 0;
            short err = 0;

            p.cmdType = 11;
            p.cmdName = Var.CHStr(chIndex) + "DI_TRIGGER_CONFIG";
            switch (io.useProtocol)
            {
                case -1:
                case 0:
                    {
                        string cmd = string.Empty;
                        string rec = string.Empty;
                        if (io.module.moduleType == -1)
                        {
                            // Example: netAddress 1, channel 2 and config 1 give "$01C2T1". The
                            // slot form used for other module types inserts the slot after the
                            // address, as in "$01S3C2T1".
                            cmd = string.Format("${0:X2}C{1:X1}T{2:X1}", io.netAddress, chIndex, config);
                        }
                        else
                        {
                            cmd = string.Format("${0:X2}S{1:X1}C{2:X1}T{3:X1}", io.netAddress, io.slotLocate, chIndex, config);
                        }
                        p.cmd = cmd;
                        // With an offline command list on a module that is not remote8K, the
                        // command is stored under "CH{n}_PWM_TRIGSTATE", the key
                        // GetPWMDITriggerConfig reads back. strCmd drops the '$' and the two
                        // address digits ("$01C2T1" becomes "C2T1"), and cmd[0] is passed as its
                        // hex code, "24" for '$'. A negative index from SetCmd gives err 15.
                        if (io.hasOfflineCmdList && !io.module.remote8K)
                        {
                            int idxCmdSet = -1;
                            string strCmd = string.Empty;
                            strCmd = cmd.Substring(3);
                            string strCmdName = string.Empty;
                            strCmdName = string.Format("CH{0}_PWM_TRIGSTATE", chIndex);
                            io.SetCmd(ref idxCmdSet, string.Format("{0:X2}", Convert.ToByte(cmd[0])), strCmdName, strCmd, ref rec);
                            if (idxCmdSet < 0)
                                err = 15;
                            else
                                err = 0;
                        }
                        // Online, the device call replaces whatever err and rec the offline-list
                        // step produced. Offline, that step's err and rec are what the check below
                        // sees.
                        if (!io.isOffline)
                        {
                            err = IOAPI.doDCONCmd(io, p, ref retLen, p.cmd, ref rec, ref responseTime);
                        }

                        if (err == 0)
                        {
                            p.responseTime = responseTime;
                            p.rec = rec;
                            // A reply counts as accepted only if it starts with '!'. An empty or
                            // other reply gives err 12 even though the transport call returned 0.
                            if (rec.Length == 0 || rec[0] != '!')
                            {
                                err = 12;
                            }
                        }
                    }
                    break;
                case 1:
                case 2:
                case 3:
                    {
                        ushort functionCode = 0;
                        ushort address = 0;
                        string retMsg = string.Empty;
                        // p is replaced by a fresh CmdDebug here and again before the second
                        // write. The caller's p therefore ends up describing only the last Modbus
                        // step, not the name set at the top of the method.
                        p = new CmdDebug("");
                        p.cmdType = 11;
                        p.cmdName = Var.CHStr(chIndex) + "ENABLE_DI_TRIGGER";

                        // Step one writes the enable coil. Without a mapped address, the coil
                        // 0x0380 + chIndex is written with function 5, using data 00 00 for off or
                        // ff 00 for on. For netAddress 1, channel 2 and config 1, the frame text
                        // is "01 05 03 82 ff 00".
                        if (!ModbusTool.GetModbusCmd(io, ref p, chIndex, 1, ref functionCode, ref address))
                        {
                            Document.TLog(io.module.ID, p.cmdName + " not supported");
                            functionCode = 5;
                            if (config == 0)
                                p.cmd = string.Format("{0:X2} {1:X2} 03 {2:X2} 00 00", io.netAddress, functionCode, (0x80 + chIndex));
                            else
                                p.cmd = string.Format("{0:X2} {1:X2} 03 {2:X2} ff 00", io.netAddress, functionCode, (0x80 + chIndex));

                            byte[] bCmd = Protocol.ModbusStrToByte(p.cmd);
                            byte[] rec = new byte[1024];
                            // Success and failure both store the reply text and response time in
                            // p; err keeps the transport result.
                            err = IOAPI.doModbusCmd(io, p, (short)bCmd.Length, bCmd, ref retLen, rec, ref responseTime);

                            if (err == 0)
                            {
                                p.responseTime = responseTime;
                                p.rec = Protocol.ModbusByteToStr(rec, retLen);
                                err = 0;
                            }
                            else
                            {
                                p.responseTime = responseTime;
                                p.rec = Protocol.ModbusByteToStr(rec, retLen);
                            }
                        }
                        else
                        {
                            if (config == 0)
                                err = ModFun.modWriteSingleCoil(io, ref p, address, false);
                            else
                                err = ModFun.modWriteSingleCoil(io, ref p, address, true);
                        }

                        // Step two sets the trigger-state coil, and only when config is above 0;
                        // disabling leaves the state coil as it was. When this step runs, err ends
                        // as its result, replacing the result of the enable write.
                        p = new CmdDebug("");
                        p.cmdType = 11;
                        p.cmdName = Var.CHStr(chIndex) + "DI_TRIGGER_STATE";

                        if (config > 0)
                        {
                            if (!ModbusTool.GetModbusCmd(io, ref p, chIndex, 1, ref functionCode, ref address))
                            {
                                Document.TLog(io.module.ID, p.cmdName + " not supported");
                                // The fallback state coil is 0x03A0 + chIndex, written with the
                                // function code left from step one. Config 2 writes 00 00 (off)
                                // and any other positive config writes ff 00 (on), so channel 2
                                // with config 2 gives "... 03 A2 00 00".
                                if (config == 2)
                                    p.cmd = string.Format("{0:X2} {1:X2} 03 {2:X2} 00 00", io.netAddress, functionCode, (0xa0 + chIndex));
                                else
                                    p.cmd = string.Format("{0:X2} {1:X2} 03 {2:X2} ff 00", io.netAddress, functionCode, (0xa0 + chIndex));

                                byte[] bCmd = Protocol.ModbusStrToByte(p.cmd);
                                byte[] rec = new byte[1024];
                                err = IOAPI.doModbusCmd(io, p, (short)bCmd.Length, bCmd, ref retLen, rec, ref responseTime);

                                if (err == 0)
                                {
                                    p.responseTime = responseTime;
                                    p.rec = Protocol.ModbusByteToStr(rec, retLen);
                                    err = 0;
                                }
                                else
                                {
                                    p.responseTime = responseTime;
                                    p.rec = Protocol.ModbusByteToStr(rec, retLen);
                                }
                            }
                            else
                            {
                                if (config == 2)
                                    err = ModFun.modWriteSingleCoil(io, ref p, address, false);
                                else
                                    err = ModFun.modWriteSingleCoil(io, ref p, address, true);
                            }
                        }
                    }
                    break;
                default:
                    // Any useProtocol outside -1 to 3 returns 13 without sending anything, though
                    // p's name and type are already set.
                    err = 13;
                    break;
            }

            return err;
        }

        /// <summary>
        /// Reads a channel's DI trigger mode into config as 0, 1 or 2 and stores its label from str
        /// as the description. config is left as passed in when the read fails.
        /// </summary>
        public static short GetPWMDITriggerConfig(CIO io, ref CmdDebug p, short chIndex, ref short config)
        {
            short retLen = 0;
            short responseTime = 0;
            short err = 0;
            int index = -1;

            string[] str = { "Disable", "Software", "Hardware" };
            string addr = string.Empty;
            string value = string.Empty;
            string hexValue = string.Empty;

            p.cmdType = 10;
            p.cmdName = Var.CHStr(chIndex) + "DI_TRIGGER_CONFIG";
            if (io.useProtocol < 1)
            {
                string cmd = string.Empty;
                string rec = string.Empty;
                if (io.module.moduleType == -1)
                {
                    cmd = string.Format("${0:X2}C{1:X1}T", io.netAddress, chIndex);
                }
                else
                {
                    cmd = string.Format("${0:X2}S{1:X1}C{2:X1}T", io.netAddress, io.slotLocate, chIndex);
                }
                p.cmd = cmd;

                // With an offline command list, a reply is rebuilt from the stored record. The two
                // hex digits before the record's last character become the lead character, the
                // character at index 5 is the state digit, and the module address goes between
                // them. This gives the same "!AAs" layout a device reply has: a record "24C2T121F"
                // yields '!' and '1', so with address 1 rec is "!011". An empty record or a
                // negative index gives err 15.
                if (io.hasOfflineCmdList && !io.module.remote8K)
                {
                    index = -1;
                    hexValue = string.Empty;
                    hexValue = string.Format("CH{0}_PWM_TRIGSTATE", chIndex);
                    value = io.GetCmd(hexValue, ref index);
                    if (value == string.Empty || index < 0)
                        err = 15;
                    else
                    {
                        addr = Convert.ToChar(Convert.ToByte(value.Substring(value.Length - 3, 2), 16)).ToString();
                        string state = value.Substring(5, 1);
                        rec = string.Format("{0}{1:X2}{2}", addr, io.netAddress, state);
                        err = 0;
                    }
                }

                // Online, the device reply overwrites any rebuilt one.
                if (!io.isOffline)
                {
                    err = IOAPI.doDCONCmd(io, p, ref retLen, p.cmd, ref rec, ref responseTime);
                }

                if (err == 0)
                {
                    p.responseTime = responseTime;
                    p.rec = rec;
                    if (rec.Length > 0 && rec[0] == '!')
                    {
                        // The digit after '!' and the address is the mode, so rec "!011" gives
                        // config 1.
                        config = Convert.ToInt16(rec.Substring(3, 1));
                        // The record is rewritten from the parsed reply as "24C{ch:X}T{rest of
                        // reply}21F", the layout the offline rebuild above reads from. Channel 2
                        // with reply "!011" stores "24C2T121F". addr is then reused to hold the
                        // mode's label for UpdateDescr.
                        if (io.hasOfflineCmdList && !io.module.remote8K)
                        {
                            index = -1;
                            hexValue = string.Empty;
                            hexValue = string.Format("CH{0}_PWM_TRIGSTATE", chIndex);
                            value = io.GetCmd(hexValue, ref index);
                            string hexValue1 = rec.Substring(3);
                            value = "24C" + chIndex.ToString("X") + "T" + hexValue1 + "21F";
                            string retMsg = io.UpdateCmd(ref index, hexValue, value);

                            addr = str[config];
                            io.UpdateDescr(ref io, hexValue, addr);
                        }
                        err = 0;
                    }
                    else
                        err = 12;
                }
            }
            else
            {
                ushort functionCode = 0;
                ushort address = 0;
                string retMsg = string.Empty;
                // p is replaced for the enable-coil read, and replaced again before the state
                // read, so the caller's p reflects the last step.
                p = new CmdDebug("");
                p.cmdType = 10;
                p.cmdName = Var.CHStr(chIndex) + "ENABLE_DI_TRIGGER";

                // Without a mapped address, the eight coils from 0x0380 that hold the channel's
                // are read at once. The channel's bit is then taken from the data byte, rec[3],
                // which follows the address, function code and byte count.
                if (!ModbusTool.GetModbusCmd(io, ref p, chIndex, 1, ref functionCode, ref address))
                {
                    Document.TLog(io.module.ID, p.cmdName + " not supported");
                    functionCode = 1;
                    // For channel 11, chIndex / 8 * 8 is 8, so coils 0x0388 to 0x038F are read,
                    // and entry 11 % 8 = 3 of toBinary's eight values becomes config. This path
                    // reads only the enable bit, so config here is 0 or 1 and the state coil is
                    // not consulted.
                    p.cmd = string.Format("{0:X2} {1:X2} 03 {2:X2} 00 08", io.netAddress, functionCode, 0x80 + chIndex / 8 * 8);
                    byte[] bCmd = Protocol.ModbusStrToByte(p.cmd);
                    byte[] rec = new byte[1024];
                    err = IOAPI.doModbusCmd(io, p, (short)bCmd.Length, bCmd, ref retLen, rec, ref responseTime);
                    if (err == 0)
                    {
                        byte[] bary = new byte[8];
                        Protocol.toBinary(rec[3], 8, bary);
                        config = bary[chIndex % 8];

                        p.responseTime = responseTime;
                        p.rec = Protocol.ModbusByteToStr(rec, retLen);
                        err = 0;
                    }
                    else
                    {
                        p.responseTime = responseTime;
                        p.rec = Protocol.ModbusByteToStr(rec, retLen);
                    }
                }
                else
                {
                    byte[] val = new byte[1];
                    short nNum = 1;
                    short plc = 0;
                    short state = 0;
                    // The mapped path reads the enable coil. If that coil is 1, the trigger-state
                    // coil decides the mode: state 1 gives config 1 (software) and state 0 gives
                    // config 2 (hardware), mirroring what SetPWMDITriggerConfig writes.
                    err = ModFun.modReadCoils(io, ref p, functionCode, address, nNum, 1, val);
                    if (err == 0)
                    {
                        plc = val[0];
                        if (plc == 1)
                        {
                            p = new CmdDebug("");
                            p.cmdType = 10;
                            p.cmdName = Var.CHStr(chIndex) + "DI_TRIGGER_STATE";
                            // Only the enable read assigns err. The return values of this lookup
                            // and read are discarded, and val[0] is then taken as the state.
                            ModbusTool.GetModbusCmd(io, ref p, chIndex, 1, ref functionCode, ref address);
                            ModFun.modReadCoils(io, ref p, functionCode, address, nNum, 1, val);
                            state = val[0];
                            if (state == 1)
                                config = 1; //software
                            else
                                config = 2; //hardware
                        }
                        else
                            config = 0; //disable
                    }
                }
                // The label is stored under p.cmdName, which is the ENABLE_DI_TRIGGER name or the
                // DI_TRIGGER_STATE name depending on which read ran last. This also runs when err
                // is not 0, labelling the incoming config.
                addr = str[config];
                io.UpdateDescr(ref io, p.cmdName, addr);
            }

            return err;
        }

        /// <summary>
        /// Drives PWM output on all channels at once from the bit mask enStatus, where bit n stands
        /// for channel n. The offline command list is not used here.
        /// </summary>
        public static short SetPWMStart(CIO io, ref CmdDebug p, uint enStatus)
        {
            short retLen = 0;
            short responseTime = 0;
            short err = 0;

            p.cmdType = 2;
            p.cmdName = "PWM";
            switch (io.useProtocol)
            {
                case -1:
                case 0:
                    {
                        string cmd = string.Empty;
                        string rec = string.Empty;
                        if (io.module.moduleType == -1)
                        {
                            // The mask width in hex digits depends on the module ID: 4 for
                            // "708816", 8 for "608832" and 2 otherwise. Address 1 with mask 0x0F
                            // at the default width gives "@01DO0F", and the slot form gives
                            // "@01S3DO0F".
                            if (io.module.ID == "708816")
                                cmd = string.Format("@{0:X2}DO{1:X4}", io.netAddress, enStatus);
                            else if (io.module.ID == "608832")
                                cmd = string.Format("@{0:X2}DO{1:X8}", io.netAddress, enStatus);
                            else
                                cmd = string.Format("@{0:X2}DO{1:X2}", io.netAddress, enStatus);
                        }
                        else
                        {
                            cmd = string.Format("@{0:X2}S{1}DO{2:X2}", io.netAddress, io.slotLocate, enStatus);
                        }

                        p.cmd = cmd;
                        // Offline, nothing is sent and err is 0. rec is set to "!01", but p.rec
                        // and p.responseTime are not updated.
                        if (io.isOffline)
                        {
                            err = 0;
                            rec = "!01";
                        }
                        else
                        {
                            err = IOAPI.doDCONCmd(io, p, ref retLen, cmd, ref rec, ref responseTime);
                            if (err == 0)
                            {
                                p.responseTime = responseTime;
                                p.rec = rec;
                            }
                            else
                            {
                                // On a failed call, a reply beginning with '?' turns err into 12.
                                // If io.wdtTimeout is set and io.quit is not, an IO config event
                                // also reports the host watchdog timeout and tells the user to
                                // clear the watchdog status before output.
                                if (rec[0] == '?')
                                {
                                    if (io.wdtTimeout)
                                    {
                                        if (!io.quit)
                                            EventCenter.OnIOConfigEvent(io, 1, "Host WDT Timeout", "Module Enter Safe Value,Clear WDT Status Before Output");
                                    }
                                    err = 12;
                                }
                            }
                        }
                    }
                    break;
                case 1:
                case 2:
                case 3:
                    {
                        ushort functionCode = 0;
                        ushort address = 0;
                        string retMsg = string.Empty;
                        // The lookup is made with channel -1, not a single channel. The fallback
                        // writes coils from 0x0000 with function 0x0F: the quantity is pwmCh after
                        // a zero high byte, the byte count is 1, and only the low eight mask bits
                        // are sent. pwmCh 8 with mask 0x05 at address 1 gives "01 0F 00 00 00 08
                        // 01 05", which sets the coils for channels 0 and 2.
                        if (!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref functionCode, ref address))
                        {
                            Document.TLog(io.module.ID, p.cmdName + " not supported");
                            functionCode = 0x0f;
                            ushort sChs = 1;
                            p.cmd = string.Format("{0:X2} {1:X2} 00 00 00 {2:X2} {3:X2} {4:X2}",
                                io.netAddress, functionCode, io.module.pwmCh, sChs, enStatus & 0xff);
                            byte[] bCmd = Protocol.ModbusStrToByte(p.cmd);
                            byte[] rec = new byte[1024];
                            err = IOAPI.doModbusCmd(io, p, (short)bCmd.Length, bCmd, ref retLen, rec, ref responseTime);
                            if (err == 0)
                            {
                                // The watchdog event fires after the write whether it succeeded or
                                // failed, as long as io.wdtTimeout is set and io.quit is not.
                                if (io.wdtTimeout)
                                {
                                    if (!io.quit)
                                        EventCenter.OnIOConfigEvent(io, 1, "Host WDT Timeout", "Module Enter Safe Value,Clear WDT Status Before Output");
                                }
                                p.responseTime = responseTime;
                                p.rec = Protocol.ModbusByteToStr(rec, retLen);
                                err = 0;
                            }
                            else
                            {
                                if (io.wdtTimeout)
                                {
                                    if (!io.quit)
                                        EventCenter.OnIOConfigEvent(io, 1, "Host WDT Timeout", "Module Enter Safe Value,Clear WDT Status Before Output");
                                }
                                p.responseTime = responseTime;
                                p.rec = Protocol.ModbusByteToStr(rec, retLen);
                            }
                        }
                        else
                        {
                            // The mapped path splits the mask into bytes, lowest first, so mask
                            // 0x0102 gives values {0x02, 0x01}. chLen comes from toByte(pwmCh),
                            // and pwmCh coils are written starting at the mapped address.
                            byte chLen = (byte)toByte(io.module.pwmCh);
                            byte[] values = new byte[chLen];
                            for (int i = 0; i < chLen; ++i)
                                values[i] = (byte)((enStatus >> (8 * i)) & 0xff);
                            short nCh = io.module.pwmCh;
                            err = ModFun.modWriteCoils(io, ref p, address, nCh, chLen, values);
                            // As with the fallback, the watchdog event depends only on
                            // io.wdtTimeout and io.quit, not on err.
                            if (err == 0)
                            {
                                if (io.wdtTimeout)
                                {
                                    if (!io.quit)
                                        EventCenter.OnIOConfigEvent(io, 1, "Host WDT Timeout", "Module Enter Safe Value,Clear WDT Status Before Output");
                                }
                            }
                            else
                            {
                                if (io.wdtTimeout)
                                {
                                    if (!io.quit)
                                        EventCenter.OnIOConfigEvent(io, 1, "Host WDT Timeout", "Module Enter Safe Value,Clear WDT Status Before Output");
                                }
                            }
                        }
                    }
                    break;
                default:
                    err = 13;
                    break;
            }

            return err;
        }

        /// <summary>
        /// Sets a channel's synchronized-start flag; only bit 0 of startEnStatus is used in the
        /// ASCII form. On IDs "708816" and "608832" it also sets the synchronized-stop flag,
        /// stopEnStatus.
        /// </summary>
        public static short SetPWMSynChannel(CIO io, ref CmdDebug p, short chIndex, short startEnStatus, short stopEnStatus)
        {
            short retLen = 0;
            short responseTime = 0;
            short err = 0;

            p.cmdType = 11;
            p.cmdName = Var.CHStr(chIndex) + "_PWM_SYNCSTATE";

            switch (io.useProtocol)
            {
                case -1:
                case 0:
                    {
                        string cmd = string.Empty;
                        string rec = string.Empty;
                        if (io.module.moduleType == -1)
                        {
                            // Channel 3 with start 1 and stop 0 on "708816" at address 1 gives
                            // "$01C3N10". "608832" writes the channel as two hex digits
                            // ("$01C03N10"), and other modules send only the start flag
                            // ("$01C3N1").
                            if (io.module.ID == "708816")
                                cmd = string.Format("${0:X2}C{1:X1}N{2:X}{3:X}", io.netAddress, chIndex, (startEnStatus & 0x01), stopEnStatus);
                            else if (io.module.ID == "608832")
                                cmd = string.Format("${0:X2}C{1:X2}N{2:X}{3:X}", io.netAddress, chIndex, (startEnStatus & 0x01), stopEnStatus);
                            else
                                cmd = string.Format("${0:X2}C{1:X1}N{2}", io.netAddress, chIndex, (startEnStatus & 0x01));
                        }
                        else
                        {
                            cmd = string.Format("${0:X2}S{1:X1}C{2:X1}N{3}", io.netAddress, io.slotLocate, chIndex, (startEnStatus & 0x01));
                        }

                        p.cmd = cmd;
                        // The command is stored under "CH{n}_PWM_SYNCSTATE" for GetPWMSynChannel's
                        // offline rebuild; "$01C3N10" is stored as "C3N10", with "24" as the hex
                        // code of '$'. A negative index gives err 15.
                        if (io.hasOfflineCmdList && !io.module.remote8K)
                        {
                            int idxCmdSet = -1;
                            string strCmd = string.Empty;
                            strCmd = cmd.Substring(3);
                            string strCmdName = string.Empty;
                            strCmdName = string.Format("CH{0}_PWM_SYNCSTATE", chIndex);
                            io.SetCmd(ref idxCmdSet, string.Format("{0:X2}", Convert.ToByte(cmd[0])), strCmdName, strCmd, ref rec);
                            if (idxCmdSet < 0)
                                err = 15;
                            else
                                err = 0;
                        }

                        // Online, the device reply replaces the offline-list step's err and rec,
                        // and the '!' check below decides acceptance.
                        if (!io.isOffline)
                        {
                            err = IOAPI.doDCONCmd(io, p, ref retLen, p.cmd, ref rec, ref responseTime);
                        }
                        if (err == 0)
                        {
                            p.responseTime = responseTime;
                            p.rec = rec;
                            if (rec.Length == 0 || rec[0] != '!')
                            {
                                err = 12;
                            }
                        }
                    }

                    break;
                case 1:
                case 2:
                case 3:
                    {
                        ushort functionCode = 0;
                        ushort address = 0;
                        string retMsg = string.Empty;

                        // The Modbus path writes the start coil and then, for the two named
                        // models, the stop coil. Both lookups pass identical arguments apart from
                        // p, whose cmdName is set before each call. Only a flag of exactly 1 sets
                        // a coil; any other value clears it. An unsupported lookup is only logged
                        // and leaves err unchanged, so the result is that of the last write
                        // performed, or 0 if none ran.
                        p.cmdName = Var.CHStr(chIndex) + "SYNC_START_PWM";
                        if (ModbusTool.GetModbusCmd(io, ref p, chIndex, 1, ref functionCode, ref address))
                        {
                            if (startEnStatus == 1)
                                err = ModFun.modWriteSingleCoil(io, ref p, address, true);
                            else
                                err = ModFun.modWriteSingleCoil(io, ref p, address, false);
                        }
                        else
                        {
                            Document.TLog(io.module.ID, p.cmdName + " not supported");
                        }

                        p.cmdName = Var.CHStr(chIndex) + "SYNC_STOP_PWM";
                        // The stop coil is written when the ID contains "708816" or equals
                        // "608832"; for other modules this step is only logged as not supported.
                        if (io.module.ID.IndexOf("708816") != -1)
                        {
                            if (ModbusTool.GetModbusCmd(io, ref p, chIndex, 1, ref functionCode, ref address))
                            {
                                if (stopEnStatus == 1)
                                    err = ModFun.modWriteSingleCoil(io, ref p, address, true);
                                else
                                    err = ModFun.modWriteSingleCoil(io, ref p, address, false);
                            }
                        }
                        else if (io.module.ID == "608832")
                        {
                            if (ModbusTool.GetModbusCmd(io, ref p, chIndex, 1, ref functionCode, ref address))
                            {
                                if (stopEnStatus == 1)
                                    err = ModFun.modWriteSingleCoil(io, ref p, address, true);
                                else
                                    err = ModFun.modWriteSingleCoil(io, ref p, address, false);
                            }
                        }
                        else
                        {
                            Document.TLog(io.module.ID, p.cmdName + " not supported");
                        }
                    }
                    break;
                default:
                    err = 13;
                    break;
            }

            return err;
        }

        /// <summary>
        /// Reads a channel's synchronized-start flag and, on modules with 16 or more PWM channels,
        /// its stop flag. It then refreshes the offline record and the description. The outputs are
        /// left as passed in when a read fails.
        /// </summary>
        public static short GetPWMSynChannel(CIO io, ref CmdDebug p, short chIndex, ref short startEnStatus, ref short stopEnStatus)
        {
            short retLen = 0;
            short responseTime = 0;
            short err = 0;
            string outStr = string.Empty;
            int index = -1;
            string addr = string.Empty;
            string value = string.Empty;
            string hexValue = string.Empty;

            p.cmdType = 10;
            p.cmdName = Var.CHStr(chIndex) + "PWM_SYNCSTATE";

            if (io.useProtocol < 1)
            {
                string cmd = string.Empty;
                string rec = string.Empty;
                if (io.module.moduleType == -1)
                {
                    // A two-digit channel field is used when pwmCh is above 16, and one digit
                    // otherwise, so channel 3 at address 1 on a 16-channel module gives "$01C3N".
                    if (io.module.pwmCh > 16)
                        cmd = string.Format("${0:X2}C{1:X2}N", io.netAddress, chIndex);
                    else
                        cmd = string.Format("${0:X2}C{1:X1}N", io.netAddress, chIndex);
                }
                else
                {
                    cmd = string.Format("${0:X2}S{1:X1}C{2:X1}N", io.netAddress, io.slotLocate, chIndex);
                }
                p.cmd = cmd;

                // The offline rebuild takes the lead character from the two hex digits before the
                // record's last character and the flags from the record. IDs containing "708816"
                // use two characters at index 5, "608832" uses two at index 6 because its channel
                // field has two digits, and others use one at index 5. A record "24C3N1021F" on
                // "708816" with address 1 gives rec "!0110".
                if (io.hasOfflineCmdList && !io.module.remote8K)
                {
                    index = -1;
                    value = string.Empty;
                    value = string.Format("CH{0}_PWM_SYNCSTATE", chIndex);
                    hexValue = io.GetCmd(value, ref index);
                    if (hexValue == string.Empty || index < 0)
                        err = 15;
                    else
                    {
                        addr = Convert.ToChar(Convert.ToByte(hexValue.Substring(hexValue.Length - 3, 2), 16)).ToString();
                        value = string.Empty;
                        if (io.module.ID.IndexOf("708816") != -1)
                        {
                            value = hexValue.Substring(5, 2);
                        }
                        else if (io.module.ID.IndexOf("608832") != -1)
                        {
                            value = hexValue.Substring(6, 2);
                        }
                        else
                        {
                            value = hexValue.Substring(5, 1);
                        }
                        rec = string.Format("{0}{1:X2}{2}", addr, io.netAddress, value);
                        err = 0;
                    }
                }

                if (!io.isOffline)
                {
                    err = IOAPI.doDCONCmd(io, p, ref retLen, p.cmd, ref rec, ref responseTime);
                }
                if (err == 0)
                {
                    p.responseTime = responseTime;
                    p.rec = rec;
                    if (rec.Length > 0 && rec[0] == '!')
                    {
                        // With pwmCh of 16 or more, the reply carries two flag digits, so "!0110"
                        // gives start 1 and stop 0. With fewer channels, only the start digit is
                        // read.
                        if (io.module.pwmCh >= 16)
                        {
                            startEnStatus = Convert.ToInt16(rec.Substring(3, 1));
                            stopEnStatus = Convert.ToInt16(rec.Substring(4, 1));

                            // The record is rebuilt from the reply digits as "24C{ch}N{flags}21F",
                            // with a two-digit channel above 16 channels; this is the layout the
                            // offline rebuild above reads. Channel 3 with flags "10" gives
                            // "24C3N1021F".
                            if (io.hasOfflineCmdList && !io.module.remote8K)
                            {
                                index = -1;
                                hexValue = string.Empty;
                                hexValue = string.Format("CH{0}_PWM_SYNCSTATE", chIndex);
                                value = io.GetCmd(hexValue, ref index);
                                addr = rec.Substring(3);
                                if (io.module.pwmCh > 16)
                                    value = "24C" + chIndex.ToString("X2") + "N" + addr + "21F";
                                else
                                    value = "24C" + chIndex.ToString("X") + "N" + addr + "21F";
                                string retMsg = io.UpdateCmd(ref index, hexValue, value);
                            }

                            // The description key is hexValue, which is set to
                            // "CH{n}_PWM_SYNCSTATE" only inside the offline-list block above.
                            // Flags 1 and 0 give "Start Enable 1, Stop Enable 0".
                            outStr = "Start Enable " + startEnStatus.ToString("X") + ", Stop Enable " + stopEnStatus.ToString("X");
                            io.UpdateDescr(ref io, hexValue, outStr);
                        }
                        else
                        {
                            startEnStatus = Convert.ToInt16(rec.Substring(3, 1));

                            if (io.hasOfflineCmdList && !io.module.remote8K)
                            {
                                index = -1;
                                hexValue = string.Empty;
                                hexValue = string.Format("CH{0}_PWM_SYNCSTATE", chIndex);
                                value = io.GetCmd(hexValue, ref index);
                                addr = rec.Substring(3);
                                value = "24C" + chIndex.ToString("X") + "N" + addr + "21F";
                                string retMsg = io.UpdateCmd(ref index, hexValue, value);
                            }

                            // With fewer channels, the description is the start flag alone as two
                            // hex digits, "01" for 1.
                            outStr = startEnStatus.ToString("X2");
                            io.UpdateDescr(ref io, hexValue, outStr);
                        }
                        err = 0;
                    }
                    else
                        err = 12;
                }
            }
            else
            {
                ushort functionCode = 0;
                ushort address = 0;
                string retMsg = string.Empty;

                // The Modbus path reads the start coil under the SYNC_START_PWM name. Its
                // description is written even when the read failed or was unsupported, using
                // startEnStatus as it then stands.
                p.cmdName = Var.CHStr(chIndex) + "SYNC_START_PWM";
                if (ModbusTool.GetModbusCmd(io, ref p, chIndex, 1, ref functionCode, ref address))
                {
                    byte[] val = new byte[1];
                    short nNum = 1;
                    err = ModFun.modReadCoils(io, ref p, functionCode, address, nNum, 1, val);
                    if (err == 0)
                    {
                        startEnStatus = val[0];
                    }
                }
                else
                {
                    Document.TLog(io.module.ID, p.cmdName + " not supported");
                }
                outStr = startEnStatus.ToString("X2");
                io.UpdateDescr(ref io, p.cmdName, outStr);

                p.cmdName = Var.CHStr(chIndex) + "SYNC_STOP_PWM";
                // The stop coil is read only when pwmCh is 16 or more. err ends as the last read's
                // result, and an unsupported lookup leaves err as it was.
                if (io.module.pwmCh >= 16)
                {
                    if (ModbusTool.GetModbusCmd(io, ref p, chIndex, 1, ref functionCode, ref address))
                    {
                        byte[] val = new byte[1];
                        short nNum = 1;
                        err = ModFun.modReadCoils(io, ref p, functionCode, address, nNum, 1, val);
                        if (err == 0)
                        {
                            stopEnStatus = val[0];
                        }
                    }
                    else
                    {
                        Document.TLog(io.module.ID, p.cmdName + " not supported");
                    }
                    outStr = stopEnStatus.ToString("X2");
                    io.UpdateDescr(ref io, p.cmdName, outStr);
                }
            }

            return err;
        }

        /// <summary>
        /// Sends enStatus as one module-wide command. On Modbus, only an enStatus of 1 sets the
        /// coil, and any other value clears it.
        /// </summary>
        public static short SyncPWMStart(CIO io, ref CmdDebug p, short enStatus)
        {
            short retLen = 0;
            short responseTime = 0;
            short err = 0;

            p.cmdType = 2;
            p.cmdName = "SYNC_PWM";
            switch (io.useProtocol)
            {
                case -1:
                case 0:
                    {
                        string cmd = string.Empty;
                        string rec = string.Empty;
                        if (io.module.moduleType == -1)
                        {
                            // Address 1 with enStatus 1 gives "$01Y1", and the slot form gives
                            // "$01S3Y1".
                            cmd = string.Format("${0:X2}Y{1:X1}", io.netAddress, enStatus);
                        }
                        else
                        {
                            cmd = string.Format("${0:X2}S{1:X1}Y{2}", io.netAddress, io.slotLocate, enStatus);
                        }

                        p.cmd = cmd;
                        // Offline, nothing is sent and err is 0. rec is set to "!01", but p.rec is
                        // not updated.
                        if (io.isOffline)
                        {
                            err = 0;
                            rec = "!01";
                        }
                        else
                        {
                            err = IOAPI.doDCONCmd(io, p, ref retLen, cmd, ref rec, ref responseTime);
                            if (err == 0)
                            {
                                p.responseTime = responseTime;
                                p.rec = rec;
                            }
                            else
                            {
                                // On a failed call, a '?' reply gives err 12 and, when
                                // io.wdtTimeout is set and io.quit is not, the watchdog event.
                                if (rec[0] == '?')
                                {
                                    if (io.wdtTimeout)
                                    {
                                        if (!io.quit)
                                            EventCenter.OnIOConfigEvent(io, 1, "Host WDT Timeout", "Module Enter Safe Value,Clear WDT Status Before Output");
                                    }
                                    err = 12;
                                }
                            }
                        }
                    }
                    break;
                case 1:
                case 2:
                case 3:
                    {
                        ushort functionCode = 0;
                        ushort address = 0;
                        string retMsg = string.Empty;
                        if (!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref functionCode, ref address))
                        {
                            Document.TLog(io.module.ID, p.cmdName + " not supported");
                            // The fallback writes coil 0x0121 with function 5, sending ff 00 when
                            // enStatus is 1 and 00 00 otherwise; address 1 with enStatus 1 gives
                            // "01 05 01 21 ff 00".
                            functionCode = 0x05;
                            if (enStatus == 1)
                                p.cmd = string.Format("{0:X2} {1:X2} 01 21 ff 00", io.netAddress, functionCode);
                            else
                                p.cmd = string.Format("{0:X2} {1:X2} 01 21 00 00", io.netAddress, functionCode);
                            byte[] bCmd = Protocol.ModbusStrToByte(p.cmd);
                            byte[] rec = new byte[1024];
                            err = IOAPI.doModbusCmd(io, p, (short)bCmd.Length, bCmd, ref retLen, rec, ref responseTime);
                            if (err == 0)
                            {
                                if (io.wdtTimeout)
                                {
                                    if (!io.quit)
                                        EventCenter.OnIOConfigEvent(io, 1, "Host WDT Timeout", "Module Enter Safe Value,Clear WDT Status Before Output");
                                }
                                p.responseTime = responseTime;
                                p.rec = Protocol.ModbusByteToStr(rec, retLen);
                                err = 0;
                            }
                            else
                            {
                                if (io.wdtTimeout)
                                {
                                    if (!io.quit)
                                        EventCenter.OnIOConfigEvent(io, 1, "Host WDT Timeout", "Module Enter Safe Value,Clear WDT Status Before Output");
                                }
                                p.responseTime = responseTime;
                                p.rec = Protocol.ModbusByteToStr(rec, retLen);
                            }
                        }
                        else
                        {
                            if (enStatus == 1)
                                err = ModFun.modWriteSingleCoil(io, ref p, address, true);
                            else
                                err = ModFun.modWriteSingleCoil(io, ref p, address, false);
                        }
                    }
                    break;
                default:
                    err = 13;
                    break;
            }

            return err;
        }

        /// <summary>
        /// Sends a save command for the module's PWM settings. io.useTimeout is raised to 500 for
        /// the call, and the caller's value is restored before returning on every path.
        /// </summary>
        public static short SavePWMConfig(CIO io, ref CmdDebug p)
        {
            short retLen = 0;
            short responseTime = 0;
            short err = 0;

            p.cmdType = 11;
            p.cmdName = "SAVE_PWM_CONFIG";

            short orgTimeOut = io.useTimeout;
            // The restore at the end covers paths that skip the inner restores, such as offline
            // mode, the mapped Modbus write and an unknown protocol.
            io.useTimeout = 500;
            switch (io.useProtocol)
            {
                case -1:
                case 0:
                    {
                        string cmd = string.Empty;
                        string rec = string.Empty;
                        // Only moduleType -1 builds a command, which is "$01W" for address 1.
                        if (io.module.moduleType == -1)
                        {
                            cmd = string.Format("${0:X2}W", io.netAddress);
                        }
                        p.cmd = cmd;
                        // With an offline command list, the command is stored under "SAVE_PWM"
                        // with strCmd "W"; a negative index gives err 15.
                        if (io.hasOfflineCmdList && !io.module.remote8K)
                        {
                            int idxCmdSet = -1;
                            string strCmd = cmd.Substring(3);
                            string strCmdName = string.Empty;
                            strCmdName = "SAVE_PWM";
                            io.SetCmd(ref idxCmdSet, string.Format("{0:X2}", Convert.ToByte(cmd[0])), strCmdName, strCmd, ref rec);
                            if (idxCmdSet < 0)
                                err = 15;
                            else
                                err = 0;
                        }

                        if (!io.isOffline)
                        {
                            err = IOAPI.doDCONCmd(io, p, ref retLen, p.cmd, ref rec, ref responseTime);
                            io.useTimeout = orgTimeOut;
                        }

                        if (err == 0)
                        {
                            p.responseTime = responseTime;
                            p.rec = rec;
                            if (rec.Length == 0 || rec[0] != '!')
                            {
                                err = 12;
                            }
                        }
                    }
                    break;
                case 1:
                case 2:
                case 3:
                    {
                        ushort functionCode = 0;
                        ushort address = 0;
                        string retMsg = string.Empty;
                        if (!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref functionCode, ref address))
                        {
                            Document.TLog(io.module.ID, p.cmdName + " not supported");
                            functionCode = 0x05;
                            // The fallback sets coil 0x0120 with function 5, giving "01 05 01 20
                            // ff 00" for address 1.
                            p.cmd = string.Format("{0:X2} {1:X2} 01 20 ff 00", io.netAddress, functionCode);

                            byte[] bCmd = Protocol.ModbusStrToByte(p.cmd);
                            byte[] rec = new byte[1024];
                            err = IOAPI.doModbusCmd(io, p, (short)bCmd.Length, bCmd, ref retLen, rec, ref responseTime);
                            io.useTimeout = orgTimeOut;
                            if (err == 0)
                            {
                                p.responseTime = responseTime;
                                p.rec = Protocol.ModbusByteToStr(rec, retLen);
                                err = 0;
                            }
                            else
                            {
                                p.responseTime = responseTime;
                                p.rec = Protocol.ModbusByteToStr(rec, retLen);
                            }
                        }
                        else
                        {
                            // A mapped save always writes the coil on; there is no off form.
                            err = ModFun.modWriteSingleCoil(io, ref p, address, true);
                        }
                    }
                    break;
                default:
                    err = 13;
                    break;
            }

            io.useTimeout = orgTimeOut;
            return err;
        }
    }
}
