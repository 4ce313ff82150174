/*
 * Builds, records and sends setup and read commands for analog-input modules: dual-channel
 * selection, reading and writing a half-bridge value, an AO excitation value and a linear
 * source-to-target mapping. Every method branches on io.useProtocol and treats protocol 0 like
 * Standard.protDCON. The DCON paths format an ASCII command into p.cmd. When io.hasOfflineCmdList
 * is set and the module is not remote8K, they write or read a matching entry in the offline
 * command list, and they send through IOAPI.doDCONCmd only when io is online. A send result
 * replaces the offline-list result, and a reply is accepted only when its first character is '!'.
 * The Int16 return is the error code, while p carries the reply text and response time. Only
 * Set7016DualChannel and SetLinearMapConfig have Modbus branches; the other methods return
 * Define.Err_InvalidProtocol for Modbus.
 */
using System;
namespace LANNOTRA
{
    public static partial class AIProtocol
    {
        /// <summary>
        /// Selects dual-channel mode. Under DCON, only DeviceI7000 modules get a command; any other
        /// module type leaves err at 0 and sends nothing. Under Modbus, ModbusTool.GetModbusCmd
        /// supplies the register address and value. When it reports no mapping, a fixed raw frame
        /// is sent instead.
        /// </summary>
        public static Int16 Set7016DualChannel(CIO io, ref CmdDebug p)
        {
            // err2 is passed by ref to each send call and copied into p.responseTime afterwards.
            // In the Modbus path, err1 comes back as the reply byte count that ModbusByteToStr
            // uses.
            Int16 err2 = 0;
            Int16 err1 = 0;
            Int16 err = 0;

            p.cmdType = CmdDebug.TYPE_SETUP;
            p.cmdName = Define.CN_7016_DUAL_CHANNEL;

            switch (io.useProtocol)
            {
                case Standard.protDCON:
                case 0:
                    if (io.module.moduleType == Standard.DeviceI7000)
                    {
                        string cmd0 = string.Empty;
                        string rec0 = string.Empty;
                        if (io.module.moduleType == Standard.DeviceI7000)
                            cmd0 = string.Format("${0:X2}332", io.netAddress); //${addr}332

                        p.cmd = cmd0;
                        // The list entry is keyed "CHANNEL_SELECTED". It takes the leading
                        // character's code as two hex digits ("24" for '$') and the text after the
                        // three-character prefix, so "$01332" stores "332". An index below 0 after
                        // SetCmd means no entry was found or made.
                        if (io.hasOfflineCmdList && !io.module.remote8K)
                        {
                            int index = -1;
                            string data1 = cmd0.Substring(3); //Remove the Sharp Begin and address
                            io.SetCmd(ref index,
                                    string.Format("{0:X2}", Convert.ToByte(cmd0[0])),
                                    "CHANNEL_SELECTED", data1, ref rec0);
                            if (index < 0)
                                err = Define.Err_HasNoOfflineCmd;
                            else
                                err = Var.LANNOTRA_SUCCESS;
                        }

                        // Offline, err keeps the offline-list result, or stays 0 when there is no
                        // list. Online, the send result overwrites it.
                        if (!io.isOffline)
                        {
                            err = IOAPI.doDCONCmd(io, p, ref err1, p.cmd, ref rec0, ref err2);
                        }

                        if (err == Var.LANNOTRA_SUCCESS)
                        {
                            p.responseTime = err2;
                            p.rec = rec0;

                            // A successful exchange whose reply starts with anything other than
                            // '!' is turned into Err_InvalidActionResponse. The raw reply is still
                            // kept in p.rec for inspection.
                            if (rec0[0] != '!')
                            {
                                err = Define.Err_InvalidActionResponse;
                            }
                        }
                    }
                    break;
                case (short)ProtocolID.Modbus_RTU:
                case (short)ProtocolID.Modbus_ASCII:
                case (short)ProtocolID.Modbus_TCP:
                    // These are starting values that GetModbusCmd may overwrite through its ref
                    // parameters. On the fallback path, addr still fills the second byte of the
                    // raw frame.
                    UInt16 addr = 6;
                    UInt16 val = 489;
                    string cmd = string.Empty;
                    if (!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref addr, ref val))
                    {
                        Document.TLog(io.module.ID, p.cmdName + " not supported");

                        // Both fields are two hex digits, so netAddress 1 with addr 6 yields the
                        // text "01 06 1 E9 00 02". ModbusStrToByte then turns that text into the
                        // byte frame that is sent.
                        p.cmd = string.Format("{0:X2} {1:X2} 1 E9 00 02", io.netAddress, addr);
                        byte[] srccmd = Protocol.ModbusStrToByte(p.cmd);
                        // The reply buffer is fixed at 1024 bytes. err1 tells ModbusByteToStr how
                        // many of those bytes to render.
                        Byte[] rec = new Byte[1024];
                        err = IOAPI.doModbusCmd(io, p, (Int16)srccmd.Length, srccmd, ref err1, rec, ref err2);
                        if (err == Var.LANNOTRA_SUCCESS)
                        {

                            p.responseTime = err2;
                            p.rec = Protocol.ModbusByteToStr(rec, err1);
                            err = Var.LANNOTRA_SUCCESS;
                        }
                        else
                        {
                            // Even on failure, the response time and whatever reply bytes arrived
                            // are stored in p, so a caller can show what came back.
                            p.responseTime = err2;
                            p.rec = Protocol.ModbusByteToStr(rec, err1);
                        }
                    }
                    else
                    {
                        // The register to write is the one GetModbusCmd placed in p. The value
                        // written is the val it returned.
                        err = ModFun.modWriteInt(io, ref p, (ushort)val, 2);
                        if (err == Var.LANNOTRA_SUCCESS)
                            err = Var.LANNOTRA_SUCCESS;
                    }

                    break;
                default:
                    // Any protocol other than DCON, 0 or the three Modbus variants is rejected
                    // without sending anything.
                    err = Define.Err_InvalidProtocol;
                    break;
            }
            return err;
        }

        /// <summary>
        /// Get RTD Sensor half-bridge
        /// </summary>
        /// <param name="io"></param>
        /// <param name="p"></param>
        /// <param name="BridgeVal"></param>
        /// <returns></returns>
        public static Int16 GetAI_Bridge(CIO io, ref CmdDebug p, ref Int16 BridgeVal)
        {
            Int16 err2 = 0;
            Int16 err1 = 0;
            Int16 err = 0;

            // index and cmd1 are reused in both the offline lookup before the send and the list
            // update after a good reply.
            int index = -1;
            string cmd1 = string.Empty;
            string rec1 = string.Empty;

            p.cmdType = 10;

            switch (io.useProtocol)
            {
                case Standard.protDCON:
                case 0:
                    string cmd0 = string.Empty;
                    string rec0 = string.Empty;
                    // DeviceI7000 modules are addressed by net address alone, for example "~01HB".
                    // Other module types also name their slot, so slot 2 gives "~01S2HB".
                    if (io.module.moduleType == Standard.DeviceI7000)
                    {
                        cmd0 = string.Format("~{0:X2}HB", io.netAddress); //~(addr)HB
                    }
                    else
                        cmd0 = string.Format("~{0:X2}S{1}HB", io.netAddress, io.slotLocate); //~(addr)SnHB

                    p.cmd = cmd0;
                    // Offline, a reply is rebuilt from the stored "HALF_BRIGDE" entry so that the
                    // parsing below works without a device. The flag character comes from the hex
                    // pair just before the entry's last character, and the data from characters 4
                    // and 5. With the entry as the update below writes it, for example
                    // "7EHB0A21F", the pair "21" gives '!' and the data is "0A", so address 1
                    // yields rec0 "!010A".
                    if (io.hasOfflineCmdList && !io.module.remote8K)
                    {
                        index = -1;
                        cmd1 = io.GetCmd("HALF_BRIGDE", ref index);
                        if (cmd1 == string.Empty || index < 0)
                            err = Define.Err_HasNoOfflineCmd;
                        else
                        {
                            string flag = System.Convert.ToChar(System.Convert.ToByte(cmd1.Substring(cmd1.Length - 3, 2), 16)).ToString();
                            string data = cmd1.Substring(4, 2);
                            rec0 = string.Format("{0}{1:X2}{2}", flag, io.netAddress, data);
                            err = Var.LANNOTRA_SUCCESS;
                        }
                    }

                    if (!io.isOffline)
                    {
                        // A live reply replaces the one rebuilt from the offline list.
                        err = IOAPI.doDCONCmd(io, p, ref err1, p.cmd, ref rec0, ref err2);
                    }

                    if (err == Var.LANNOTRA_SUCCESS)
                    {
                        p.responseTime = err2;
                        p.rec = rec0;
                        if (rec0[0] == '!')
                        {
                            // The value is the two hex digits after "!" and the address, so
                            // "!010A" gives BridgeVal 10. A non-hex pair makes Convert.ToInt16
                            // throw.
                            BridgeVal = System.Convert.ToInt16(rec0.Substring(3, 2), 16);
                            // The list is refreshed with the value just read. GetCmd only locates
                            // the entry's index. UpdateCmd stores "7EHB" plus everything after
                            // "!AA", plus "21F". The description becomes the value as two hex
                            // digits plus 'h', so 10 is shown as "0Ah".
                            if (io.hasOfflineCmdList && !io.module.remote8K)
                            {
                                index = -1;
                                cmd1 = io.GetCmd("HALF_BRIGDE", ref index);
                                string rec3 = rec0.Substring(3);
                                cmd1 = string.Format("7EHB{0}21F", rec3);
                                string rec4 = io.UpdateCmd(ref index, "HALF_BRIGDE", cmd1);
                                string update1 = string.Format("{0:X2}h", BridgeVal);
                                io.UpdateDescr(ref io, "HALF_BRIGDE", update1);
                            }
                            err = Var.LANNOTRA_SUCCESS;
                        }
                        else
                            err = Define.Err_InvalidActionResponse;
                    }
                    break;
                default:
                    err = Define.Err_InvalidProtocol;
                    break;

            }
            return err;
        }

        /// <summary>
        /// Writes the half-bridge value under DCON; a module in a slot names its slot, as
        /// GetAI_Bridge reads it.
        /// </summary>
        public static Int16 SetAI_Bridge(CIO io, ref CmdDebug p, Int16 BridgeVal)
        {
            Int16 err2 = 0;
            Int16 err1 = 0;
            Int16 err = 0;

            p.cmdType = CmdDebug.TYPE_SETUP;

            switch (io.useProtocol)
            {
                case Standard.protDCON:
                case 0:
                    string cmd0 = string.Empty;
                    string rec0 = string.Empty;
                    // BridgeVal is written as upper-case hex. A value from 0 to 255 fills exactly
                    // two digits, so 10 gives "~01HB0A". Larger values produce more digits, and
                    // negative ones produce four.
                    if (io.module.moduleType == Standard.DeviceI7000)
                        cmd0 = string.Format("~{0:X2}HB{1:X2}", io.netAddress, BridgeVal); //~(addr)HBaa
                    else
                        cmd0 = string.Format("~{0:X2}S{1}HB{2:X2}", io.netAddress, io.slotLocate, BridgeVal); //~(addr)SnHBaa

                    p.cmd = cmd0;
                    if (io.hasOfflineCmdList && !io.module.remote8K)
                    {
                        int index = -1;
                        // For the I7000 form, "~01HB0A" stores "HB0A" under the leading
                        // character's code "7E". For the slotted form, "~01S2HB0A" keeps the slot
                        // and stores "S2HB0A".
                        string data1 = cmd0.Substring(3); //Remove the Sharp Begin and address
                        io.SetCmd(ref index,
                                string.Format("{0:X2}", Convert.ToByte(cmd0[0])),
                                "HALF_BRIGDE", data1, ref rec0);
                        if (index < 0)
                            err = Define.Err_HasNoOfflineCmd;
                        else
                            err = Var.LANNOTRA_SUCCESS;
                    }

                    if (!io.isOffline)
                    {
                        err = IOAPI.doDCONCmd(io, p, ref err1, p.cmd, ref rec0, ref err2);
                    }

                    if (err == Var.LANNOTRA_SUCCESS)
                    {
                        p.responseTime = err2;
                        p.rec = rec0;

                        // Only the '!' prefix is checked. The rest of the reply is not parsed,
                        // because nothing is read back here.
                        if (rec0[0] != '!')
                        {
                            err = Define.Err_InvalidActionResponse;
                        }
                    }
                    break;
                default:
                    err = Define.Err_InvalidProtocol;
                    break;

            }
            return err;
        }

        /// <summary>
        /// 激励源自定义
        /// I-7014D, I-7014DM, I-7016, I-7016P and I-87016 support this command. This command sets the analog output (AO) as a
        /// user-defined excitation value instead of using the excitation method. The user must first use the %AANNTTCCFF command to
        /// set the excitation method to AO by setting the FF value to 7F.
        /// </summary>
        /// <param name="io"></param>
        /// <param name="p"></param>
        /// <param name="excitation"></param>
        /// <returns></returns>
        public static Int16 Set16_ExcitationAO(CIO io, ref CmdDebug p, Single excitation)
        {
            Int16 err2 = 0;
            Int16 err1 = 0;
            Int16 err = 0;

            p.cmdType = CmdDebug.TYPE_SETUP;
            p.cmdName = Define.CN_7016_EXCITATION_AO;

            switch (io.useProtocol)
            {
                case Standard.protDCON:
                case 0:
                    string cmd0 = string.Empty;
                    string rec0 = string.Empty;
                    if (io.module.moduleType == Standard.DeviceI7000)
                    {
                        // A non-negative excitation gets an explicit '+' before the number. For a
                        // negative value, the text from Utility.Float2Str supplies the sign. The
                        // value is formatted with arguments 2 and 3, the same precision as range
                        // codes with ibit 3 in SetLinearMapConfig.
                        if (excitation >= 0)
                            cmd0 = string.Format("${0:X2}S+{1}", io.netAddress, Utility.Float2Str(excitation, 2, 3)); //${addr}Ssssss
                        else
                            cmd0 = string.Format("${0:X2}S{1}", io.netAddress, Utility.Float2Str(excitation, 2, 3)); //${addr}Ssssss

                    }
                    else
                    {
                        // Modules other than DeviceI7000 insert "S" and the slot number before the
                        // excitation field. Otherwise the same sign rule applies.
                        if (excitation >= 0)
                            cmd0 = string.Format("${0:X2}S{1}S+{2}", io.netAddress, io.slotLocate, Utility.Float2Str(excitation, 2, 3)); //${addr}Spsssssss
                        else
                            cmd0 = string.Format("${0:X2}S{1}S{2}", io.netAddress, io.slotLocate, Utility.Float2Str(excitation, 2, 3)); //${addr}Spsssssss
                    }
                    p.cmd = cmd0;
                    if (io.hasOfflineCmdList && !io.module.remote8K)
                    {
                        int index = -1;
                        // Because the slotted command keeps its slot text after the
                        // three-character prefix, entries stored under "EXCITATION_AO" differ by
                        // slot.
                        string data1 = cmd0.Substring(3); //Remove the Sharp Begin and address
                        io.SetCmd(ref index,
                                string.Format("{0:X2}", Convert.ToByte(cmd0[0])),
                                "EXCITATION_AO", data1, ref rec0);
                        if (index < 0)
                            err = Define.Err_HasNoOfflineCmd;
                        else
                            err = Var.LANNOTRA_SUCCESS;
                    }

                    if (!io.isOffline)
                    {
                        err = IOAPI.doDCONCmd(io, p, ref err1, p.cmd, ref rec0, ref err2);
                    }

                    if (err == Var.LANNOTRA_SUCCESS)
                    {
                        p.responseTime = err2;
                        p.rec = rec0;

                        if (rec0[0] != '!')
                        {
                            err = Define.Err_InvalidActionResponse;
                        }
                    }

                    break;
                default:
                    err = Define.Err_InvalidProtocol;
                    break;
            }
            return err;
        }

        /// <summary>
        /// 设置线性转换参数
        /// </summary>
        /// <param name="io"></param>
        /// <param name="p"></param>
        /// <param name="wRangeCode"></param>
        /// <param name="fSourceLow"></param>
        /// <param name="fSourceHigh"></param>
        /// <param name="fTargetLow"></param>
        /// <param name="fTargetHigh"></param>
        /// <returns></returns>
        public static Int16 SetLinearMapConfig(CIO io, ref CmdDebug p,
                                                Int16 wRangeCode,
                                                Int16 chIndex,
                                                Single fSourceLow,
                                                Single fSourceHigh,
                                                Single fTargetLow,
                                                Single fTargetHigh)
        {
            // All validation and text formatting happen before the protocol switch. An invalid
            // range code, an unordered source pair or an out-of-range target therefore returns an
            // error before anything is recorded or sent, under either protocol.
            Int16 err2 = 0;
            Int16 err1 = 0;
            Int16 err = 0;

            Int16 ibit = 0;

            string cmdSource = string.Empty;
            string cmdLow = string.Empty;
            string cmdHigh = string.Empty;

            p.cmdType = CmdDebug.TYPE_SETUP;
            // The command name is the channel text from Var.CHStr followed by the shared
            // linear-map name, so log entries tell channels apart.
            p.cmdName = string.Format(Var.CHStr(chIndex) + "{0}", Define.CN_LINEAR_MAP_CONFIG);

            // Input range code, must be 0~22
            if (fSourceLow > fSourceHigh)
                return Define.Err_InvalidRangeCode;

            // The range code only chooses ibit, the number of digits placed before the decimal
            // point in the source texts. 1 gives "000.0", 2 gives "00.00", 3 gives "0.000" and 4
            // gives ".0000". For example, range code 8 gives ibit 3, so each source value is
            // formatted with Float2Str(x, 2, 3). Codes outside 0 to 22 return
            // Err_InvalidRangeCode.
            switch (wRangeCode)
            {
                case 0:
                    ibit = 3;   //0 - +150mV
                    break;
                case 1:
                    ibit = 3;   //0 - +50mV
                    break;
                case 2:
                    ibit = 2;   //0 - +500mV
                    break;
                case 3:
                    ibit = 2;   //-150 - +150mv
                    break;
                case 4:
                    ibit = 4;   //+/-2.5V
                    break;
                case 5:
                    ibit = 4;   //0 - +1V
                    break;
                case 6:
                    ibit = 3;   //0 - +5V
                    break;
                case 7:
                    ibit = 2;   //-5 - +5V
                    break;
                case 8:
                    ibit = 3;   //0 - +10V
                    break;
                case 9:
                    ibit = 4;   //+/- 1V
                    break;
                case 10:
                    ibit = 4;   //+/- 500mV
                    break;
                case 11:
                    ibit = 2;   //-10 - +10V
                    break;
                case 12:
                    ibit = 2;   //+/- 20mA
                    break;
                case 13:
                    ibit = 3;   //+4 - +20mA
                    break;
                case 14:
                    ibit = 3;   //0 - +20mA
                    break;
                case 15:
                    ibit = 1;   //K type thermocouple (-180 C to 1000 C/-292 F to 1832 F)
                    break;
                case 16:
                    ibit = 2;   //J type thermocouple (-210 C to 700 F/-346 F to 1292 F)
                    break;
                case 17:
                    ibit = 1;   //T type thermocouple (-270 C to 400 C/ -454 F to 752 F)
                    break;
                case 18:
                    ibit = 1;   //E type thermocouple (-270 C to 1000 C/-454 to 1832 F)
                    break;
                case 19:
                    ibit = 1;   //R type thermocouple (-50 to 1768 C/-58 F to 3214 F)
                    break;
                case 20:
                    ibit = 1;   //S type thermocouple (-50 C to 1768 C/-58 F to 3214 F)
                    break;
                case 21:
                    ibit = 1;   //B type thermocouple (0 C to 1820 C/32 F to 3308 F)
                    break;
                case 22:
                    ibit = 1;   //N type thermocouple (-270 C to 1300 C/454 F to 2372 F)
                    break;
                default:
                    return Define.Err_InvalidRangeCode;
            }

            string strLow = string.Empty;
            string strHigh = string.Empty;
            // Each source value gets an explicit '+' when it is zero or positive. cmdSource is the
            // low text followed directly by the high text, with no separator. strLow and strHigh
            // are kept separately because the per-channel offline entries store them one at a
            // time.
            switch (ibit)
            {
                case 1://000.0
                    if (fSourceLow >= 0)
                        strLow = string.Format("+{0}", Utility.Float2Str(fSourceLow, 4, 1));
                    else
                        strLow = string.Format("{0}", Utility.Float2Str(fSourceLow, 4, 1));
                    if (fSourceHigh >= 0)
                        strHigh = string.Format("+{0}", Utility.Float2Str(fSourceHigh, 4, 1));
                    else
                        strHigh = string.Format("{0}", Utility.Float2Str(fSourceHigh, 4, 1));
                    cmdSource = strLow + strHigh;
                    break;
                case 2://00.00
                    if (fSourceLow >= 0)
                        strLow = string.Format("+{0}", Utility.Float2Str(fSourceLow, 3, 2));
                    else
                        strLow = string.Format("{0}", Utility.Float2Str(fSourceLow, 3, 2));
                    if (fSourceHigh >= 0)
                        strHigh = string.Format("+{0}", Utility.Float2Str(fSourceHigh, 3, 2));
                    else
                        strHigh = string.Format("{0}", Utility.Float2Str(fSourceHigh, 3, 2));
                    cmdSource = strLow + strHigh;
                    break;
                case 3://0.000
                    if (fSourceLow >= 0)
                        strLow = string.Format("+{0}", Utility.Float2Str(fSourceLow, 2, 3));
                    else
                        strLow = string.Format("{0}", Utility.Float2Str(fSourceLow, 2, 3));
                    if (fSourceHigh >= 0)
                        strHigh = string.Format("+{0}", Utility.Float2Str(fSourceHigh, 2, 3));
                    else
                        strHigh = string.Format("{0}", Utility.Float2Str(fSourceHigh, 2, 3));
                    cmdSource = strLow + strHigh;
                    break;
                case 4://.0000
                    if (fSourceLow >= 0)
                        strLow = string.Format("+{0}", Utility.Float2Str(fSourceLow, 1, 4));
                    else
                        strLow = string.Format("{0}", Utility.Float2Str(fSourceLow, 1, 4));
                    if (fSourceHigh >= 0)
                        strHigh = string.Format("+{0}", Utility.Float2Str(fSourceHigh, 1, 4));
                    else
                        strHigh = string.Format("{0}", Utility.Float2Str(fSourceHigh, 1, 4));
                    cmdSource = strLow + strHigh;
                    break;
                default:
                    return Define.Err_InvalidRangeCode;
            }

            // Each target value picks its precision from its magnitude. At 19999 or more, the
            // value is rejected, with _Big for a positive value and _Small otherwise. From 1000 to
            // below 19999, Float2Str uses (4,1); from 100 it uses (3,2); from 10 it uses (2,3);
            // below 10 it uses (1,4). So 250 uses (3,2), and -5 becomes a signed (1,4) text.
            string lowTargetText = string.Empty;
            string highTargetText = string.Empty;
            Single tempLo = (Single)(Math.Abs(fTargetLow));
            if (tempLo >= 19999)
            {
                if (fTargetLow > 0)
                    return Define.Err_InvalidConvertPoint_Big;
                else
                    return Define.Err_InvalidConvertPoint_Small;
            }
            else if (tempLo >= 10000)
            {
                if (fTargetLow >= 0)
                    lowTargetText = string.Format("+{0}", Utility.Float2Str(fTargetLow, 4, 1));
                else
                    lowTargetText = string.Format("{0}", Utility.Float2Str(fTargetLow, 4, 1));
            }
            else if (tempLo >= 1000 && tempLo < 10000)
            {
                if (fTargetLow >= 0)
                    lowTargetText = string.Format("+{0}", Utility.Float2Str(fTargetLow, 4, 1));
                else
                    lowTargetText = string.Format("{0}", Utility.Float2Str(fTargetLow, 4, 1));
            }
            else if (tempLo >= 100 && tempLo < 1000)
            {
                if (fTargetLow >= 0)
                    lowTargetText = string.Format("+{0}", Utility.Float2Str(fTargetLow, 3, 2));
                else
                    lowTargetText = string.Format("{0}", Utility.Float2Str(fTargetLow, 3, 2));
            }
            else if (tempLo >= 10 && tempLo < 100)
            {
                if (fTargetLow >= 0)
                    lowTargetText = string.Format("+{0}", Utility.Float2Str(fTargetLow, 2, 3));
                else
                    lowTargetText = string.Format("{0}", Utility.Float2Str(fTargetLow, 2, 3));
            }
            else if (tempLo >= 0 && tempLo < 10)
            {
                if (fTargetLow >= 0)
                    lowTargetText = string.Format("+{0}", Utility.Float2Str(fTargetLow, 1, 4));
                else
                    lowTargetText = string.Format("{0}", Utility.Float2Str(fTargetLow, 1, 4));
            }

            // The high target follows the same bands as the low one. Unlike the source pair, the
            // two targets are not compared, so a high below the low is accepted.
            Single tempHi = (Single)Math.Abs(fTargetHigh);
            if (tempHi >= 19999)
            {
                if (fTargetHigh > 0)
                    return Define.Err_InvalidConvertPoint_Big;
                else
                    return Define.Err_InvalidConvertPoint_Small;
            }
            else if (tempHi >= 10000)
            {
                if (fTargetHigh >= 0)
                    highTargetText = string.Format("+{0}", Utility.Float2Str(fTargetHigh, 4, 1));
                else
                    highTargetText = string.Format("{0}", Utility.Float2Str(fTargetHigh, 4, 1));

            }
            else if (tempHi >= 1000 && tempHi < 10000)
            {
                if (fTargetHigh >= 0)
                    highTargetText = string.Format("+{0}", Utility.Float2Str(fTargetHigh, 4, 1));
                else
                    highTargetText = string.Format("{0}", Utility.Float2Str(fTargetHigh, 4, 1));
            }
            else if (tempHi >= 100 && tempHi < 1000)
            {
                if (fTargetHigh >= 0)
                    highTargetText = string.Format("+{0}", Utility.Float2Str(fTargetHigh, 3, 2));
                else
                    highTargetText = string.Format("{0}", Utility.Float2Str(fTargetHigh, 3, 2));
            }
            else if (tempHi >= 10 && tempHi < 100)
            {
                if (fTargetHigh >= 0)
                    highTargetText = string.Format("+{0}", Utility.Float2Str(fTargetHigh, 2, 3));
                else
                    highTargetText = string.Format("{0}", Utility.Float2Str(fTargetHigh, 2, 3));
            }
            else if (tempHi >= 0 && tempHi < 10)
            {
                if (fTargetHigh >= 0)
                    highTargetText = string.Format("+{0}", Utility.Float2Str(fTargetHigh, 1, 4));
                else
                    highTargetText = string.Format("{0}", Utility.Float2Str(fTargetHigh, 1, 4));
            }

            switch (io.useProtocol)
            {
                case Standard.protDCON:
                case 0:
                    // Only DeviceI7000 modules get DCON commands. For any other module type, err
                    // stays 0 and nothing is recorded or sent.
                    if (io.module.moduleType == Standard.DeviceI7000)
                    {
                        string cmd0 = string.Empty;
                        string rec0 = string.Empty;

                        if (io.module.moduleType == Standard.DeviceI7000)
                        {
                            // The first four characters of the ID decide the prefix. IDs starting
                            // with Var.Module7014 use '$' and no channel. The exact
                            // Var.Module87016 ID uses '@' plus "C" and the channel as one hex
                            // digit. Every other ID uses '@' without a channel. For
                            // Var.Module87016 at address 1, channel 2 sends "@016C2" followed by
                            // cmdSource.
                            if(io.module.ID.Substring(0,4) == Var.Module7014)
                                cmd0 = string.Format("${0:X2}6{1}", io.netAddress, cmdSource);  //${addr}6r+xx.xxxr+xx.xxx
                            else if (io.module.ID == Var.Module87016)
                                cmd0 = string.Format("@{0:X2}6C{1:X1}{2}", io.netAddress,chIndex, cmdSource);  //@{addr}6C{ch}r+xx.xxxr+xx.xxx
                            else
                                cmd0 = string.Format("@{0:X2}6{1}", io.netAddress, cmdSource);  //@{addr}6r+xx.xxxr+xx.xxx
                        }
                        p.cmd = cmd0;
                        // Var.Module87016 records the low and high source values as two entries
                        // per channel, for example "CH2_LO_SOURCE_LINEAR_MAP" with data "6C2L"
                        // plus the low text. In that branch, err reflects only the second SetCmd.
                        // Module IDs starting with Var.Module7016 or Var.Module7014 record one
                        // combined entry. IDs matching none of these record nothing.
                        if (io.hasOfflineCmdList && !io.module.remote8K)
                        {
                            int index = -1;
                            string data1 = string.Empty;
                            string module1 = string.Empty;

                            if (io.module.ID == Var.Module87016)
                            {
                                data1 = string.Format("6C{0:X1}L{1}", chIndex, strLow);
                                module1 = string.Format("CH{0}_LO_SOURCE_LINEAR_MAP", chIndex);

                                io.SetCmd(ref index,
                                        string.Format("{0:X2}", Convert.ToByte(cmd0[0])),
                                        module1, data1, ref rec0);
                                if (index < 0)
                                    err = Define.Err_HasNoOfflineCmd;
                                else
                                    err = Var.LANNOTRA_SUCCESS;

                                index = -1;
                                data1 = string.Format("6C{0:X1}H{1}", chIndex, strHigh);
                                module1 = string.Format("CH{0}_HI_SOURCE_LINEAR_MAP", chIndex);

                                io.SetCmd(ref index,
                                        string.Format("{0:X2}", Convert.ToByte(cmd0[0])),
                                        module1, data1, ref rec0);
                                if (index < 0)
                                    err = Define.Err_HasNoOfflineCmd;
                                else
                                    err = Var.LANNOTRA_SUCCESS;
                            }
                            else if (io.module.ID.Substring(0,4) == Var.Module7016)
                            {
                                data1 = string.Format("6{0}{1}", strLow, strHigh);
                                module1 = string.Format("7016_SOURCE_LINEAR_MAP");

                                io.SetCmd(ref index,
                                        string.Format("{0:X2}", Convert.ToByte(cmd0[0])),
                                        module1, data1, ref rec0);
                                if (index < 0)
                                    err = Define.Err_HasNoOfflineCmd;
                                else
                                    err = Var.LANNOTRA_SUCCESS;
                            }
                            else if (io.module.ID.Substring(0, 4) == Var.Module7014)
                            {
                                data1 = string.Format("6{0}{1}", strLow, strHigh);
                                module1 = string.Format("7014_SOURCE_LINEAR_MAP");

                                io.SetCmd(ref index,
                                        string.Format("{0:X2}", Convert.ToByte(cmd0[0])),
                                        module1, data1, ref rec0);
                                if (index < 0)
                                    err = Define.Err_HasNoOfflineCmd;
                                else
                                    err = Var.LANNOTRA_SUCCESS;
                            }
                        }

                        // The online send replaces any offline-list result. A failure in this
                        // first step is returned before the target step below.
                        if (!io.isOffline)
                        {
                            err = IOAPI.doDCONCmd(io, p, ref err1, p.cmd, ref rec0, ref err2);
                        }

                        if (err == Var.LANNOTRA_SUCCESS)
                        {
                            p.responseTime = err2;
                            p.rec = rec0;

                            if (rec0[0] != '!')
                            {
                                err = Define.Err_InvalidActionResponse;
                            }
                        }
                        if (err != Var.LANNOTRA_SUCCESS)
                            return err;

                        // This call blocks the calling thread for 100 ms after the source step
                        // succeeds and before the target command is built and sent.
                        System.Threading.Thread.Sleep(100);

                        // The target command mirrors the source command, with '7' in place of '6'
                        // and the two target texts in place of cmdSource. The same ID rules choose
                        // '$' or '@' and decide whether the channel appears.
                        if (io.module.moduleType == Standard.DeviceI7000)
                        {
                            if (io.module.ID.Substring(0,4) == Var.Module7014)
                                cmd0 = string.Format("${0:X2}7{1}", io.netAddress, lowTargetText + highTargetText);  //${addr}7r+xx.xxxr+xx.xxx
                            else if (io.module.ID == Var.Module87016)
                                cmd0 = string.Format("@{0:X2}7C{1:X1}{2}", io.netAddress,chIndex, lowTargetText + highTargetText);  //@{addr}7C{ch}r+xx.xxxr+xx.xxx
                            else
                                cmd0 = string.Format("@{0:X2}7{1}", io.netAddress, lowTargetText + highTargetText);  //@{addr}7r+xx.xxxr+xx.xxx
                        }

                        p.cmd = cmd0;
                        // The offline entries follow the source step's pattern, with "TARGET" keys
                        // and the 6 in the data replaced by 7. Var.Module87016 again splits the
                        // values into per-channel "L" and "H" entries.
                        if (io.hasOfflineCmdList && !io.module.remote8K)
                        {
                            int index = -1;
                            string data1 = string.Empty;
                            string module1 = string.Empty;

                            if (io.module.ID == Var.Module87016)
                            {
                                data1 = string.Format("7C{0:X1}L{1}", chIndex, lowTargetText);
                                module1 = string.Format("CH{0}_LO_TARGET_LINEAR_MAP", chIndex);

                                io.SetCmd(ref index,
                                        string.Format("{0:X2}", Convert.ToByte(cmd0[0])),
                                        module1, data1, ref rec0);
                                if (index < 0)
                                    err = Define.Err_HasNoOfflineCmd;
                                else
                                    err = Var.LANNOTRA_SUCCESS;

                                index = -1;
                                data1 = string.Format("7C{0:X1}H{1}", chIndex, highTargetText);
                                module1 = string.Format("CH{0}_HI_TARGET_LINEAR_MAP", chIndex);

                                io.SetCmd(ref index,
                                        string.Format("{0:X2}", Convert.ToByte(cmd0[0])),
                                        module1, data1, ref rec0);
                                if (index < 0)
                                    err = Define.Err_HasNoOfflineCmd;
                                else
                                    err = Var.LANNOTRA_SUCCESS;
                            }
                            else if (io.module.ID.Substring(0, 4) == Var.Module7016)
                            {
                                data1 = string.Format("7{0}{1}", lowTargetText, highTargetText);
                                module1 = string.Format("7016_TARGET_LINEAR_MAP");

                                io.SetCmd(ref index,
                                        string.Format("{0:X2}", Convert.ToByte(cmd0[0])),
                                        module1, data1, ref rec0);
                                if (index < 0)
                                    err = Define.Err_HasNoOfflineCmd;
                                else
                                    err = Var.LANNOTRA_SUCCESS;
                            }
                            else if (io.module.ID.Substring(0, 4) == Var.Module7014)
                            {
                                data1 = string.Format("7{0}{1}", lowTargetText, highTargetText);
                                module1 = string.Format("7014_TARGET_LINEAR_MAP");

                                io.SetCmd(ref index,
                                        string.Format("{0:X2}", Convert.ToByte(cmd0[0])),
                                        module1, data1, ref rec0);
                                if (index < 0)
                                    err = Define.Err_HasNoOfflineCmd;
                                else
                                    err = Var.LANNOTRA_SUCCESS;
                            }
                        }

                        // The method's result now comes from the target step only. p.cmd, p.rec
                        // and p.responseTime end up describing this second exchange.
                        if (!io.isOffline)
                        {
                            err = IOAPI.doDCONCmd(io, p, ref err1, p.cmd, ref rec0, ref err2);
                        }

                        if (err == Var.LANNOTRA_SUCCESS)
                        {
                            p.responseTime = err2;
                            p.rec = rec0;

                            if (rec0[0] != '!')
                            {
                                err = Define.Err_InvalidActionResponse;
                            }
                        }
                    }
                    break;
                case (short)ProtocolID.Modbus_RTU:
                case (short)ProtocolID.Modbus_ASCII:
                case (short)ProtocolID.Modbus_TCP:
                    // These are starting values that GetModbusCmd may overwrite for the channel.
                    // val is then used as the first register of a four-register write.
                    UInt16 addr = 16;
                    UInt16 val = 160;
                    string cmd = string.Empty;

                    // A missing mapping only adds a log line. Both branches write the same four
                    // registers starting at val, so the outcome depends only on which val
                    // GetModbusCmd left.
                    if (!ModbusTool.GetModbusCmd(io, ref p, chIndex, 1, ref addr, ref val))
                    {
                        Document.TLog(io.module.ID, p.cmdName + " not supported");
                        UInt16[] datasend = new UInt16[4];
                        Int16 sendCount = 4;
                        // The casts to Int16 drop the fractional part, so 1.75 is written as 1,
                        // and keep a negative value as its two's complement, as
                        // GetLinearMapConfig reads it back. Both branches write the four values
                        // in the same order: source low, source high, target low, target high.
                        datasend[0] = (UInt16)(Int16)fSourceLow;
                        datasend[1] = (UInt16)(Int16)fSourceHigh;
                        datasend[2] = (UInt16)(Int16)fTargetLow;
                        datasend[3] = (UInt16)(Int16)fTargetHigh;

                        err = ModFun.modWriteRegisters(io, ref p, val, sendCount, datasend);
                    }
                    else
                    {
                        UInt16[] datasend = new UInt16[4];
                        Int16 sendCount = 4;
                        datasend[0] = (UInt16)(Int16)fSourceLow;
                        datasend[1] = (UInt16)(Int16)fSourceHigh;
                        datasend[2] = (UInt16)(Int16)fTargetLow;
                        datasend[3] = (UInt16)(Int16)fTargetHigh;

                        err = ModFun.modWriteRegisters(io, ref p, val, sendCount, datasend);
                    }
                    break;
                default:
                    err = Define.Err_InvalidProtocol;
                    break;
            }
            return err;
        }
    }
}
