/*
 * Reads alarm settings and digital I/O state from analog input modules and returns a short status
 * code, with the values it parses handed back through ref parameters and caller-supplied bit
 * arrays. Each method switches on io.useProtocol. Values -1 and 0 take a text path: a command such
 * as "@01DI" goes through IOAPI.doDCONCmd, and a reply starting with '!' is sliced by fixed
 * character positions. Values 1 to 3 take a Modbus path: ModbusTool.GetModbusCmd supplies
 * addresses, and when it returns false a raw request is built from hex text and sent through
 * IOAPI.doModbusCmd. Every method records its command, reply and response time in the CmdDebug p.
 * Return codes seen here are 0 for success, 12 for a reply not starting with '!', 13 for an
 * unhandled protocol and 15 for a missing offline entry.
 */
using System;

namespace LANNOTRA
{

#pragma warning disable CS0162 // 偵測到無法連線的程式碼
#pragma warning disable CS0219 // 變數已被指派，但從未使用過該值

    public static partial class AIProtocol
    {
        /// <summary>
        /// Gets the alarm mode into AlarmStatus, where 0, 1 and 2 index AlarmModeStr, along with
        /// the output byte in doVal and the input byte in diVal. On the text path one reply carries
        /// all three values. On the Modbus path there are up to three separate reads: inputs,
        /// outputs, then alarm mode. Each read replaces p, so the caller gets the CmdDebug of the
        /// last read that ran.
        /// </summary>
        public static short GetSimpleAI_AlarmStatus_DIO(CIO io, ref CmdDebug p, ref short AlarmStatus, ref short doVal, ref short diVal)
        {
            short cmdLen = 0;
            short tOut = 0;
            short ret = 0;
            int chkSumPos = -1;
            string cstr = string.Empty;
            string str = string.Empty;
            string chkSum = string.Empty;
            // Indexed by AlarmStatus. The selected text is stored as the offline description of
            // the alarm-mode entry.
            string[] AlarmModeStr = { "Disable", "Momentary", "Latch" };

            string rec, rec1, str0, tmpStr, strReplace;
            ushort addressNO, addressNO_1;
            byte[] strCmd, recByte, recByte_1, recByte_2;
            p.cmdType = -1;
            p.cmdName = "SIMPLE_AI_ALARM_DIO_STATUS";
            switch (io.useProtocol)
            {
                case -1:
                case 0:
                    {
                        rec = rec1 = string.Empty;
                        // A command is built only for moduleType -1. For any other type, rec stays
                        // empty and is sent as it is.
                        if (io.module.moduleType == -1)
                        {
                            // netAddress 1 gives "@01DI".
                            rec = string.Format("@{0:X2}DI", io.netAddress);
                        }
                        p.cmd = rec;


                        if (io.hasOfflineCmdList && !io.module.remote8K)
                        {
                            chkSumPos = -1;
                            cstr = string.Empty;
                            // These three IDs skip the stored command and always get a reply whose
                            // mode digit is 0.
                            if (io.module.ID == "87002" || io.module.ID == "tAD4P2C2" || io.module.ID == "iSN101")
                            {
                                rec1 = "!0100000";
                                ret = 0;
                            }
                            else
                            {
                                cstr = "SET_ALARM_STATUS";
                                str = io.GetCmd(cstr, ref chkSumPos);
                                // An empty command or a negative checksum position means the entry
                                // is missing, which gives error 15. The assignment after this
                                // block keeps that code.
                                if (str == string.Empty || chkSumPos < 0)
                                {
                                    ret = 15;
                                }
                                else
                                {
                                    str0 = System.Convert.ToChar(System.Convert.ToByte(str.Substring(str.Length - 3, 2), 16)).ToString();
                                    // The stored command is matched to a reply by letter. A 'D' as
                                    // third character gives mode digit 0. Otherwise an 'M'
                                    // anywhere gives 1 and an 'L' gives 2. For example, "40EAM21F"
                                    // has 'E' at index 2 and contains 'M', so rec1 becomes
                                    // "!0110000".
                                    if (str.Substring(2, 1) == "D")
                                        rec1 = "!0100000";
                                    else if (str.IndexOf("M") >= 0)
                                        rec1 = "!0110000";
                                    else if (str.IndexOf("L") >= 0)
                                        rec1 = "!0120000";
                                    ret = 0;
                                }
                            }
                            // Keeps error 15 and clears anything else to 0.
                            if (ret != 15) ret = 0;
                        }

                        if (!io.isOffline)
                        {
                            ret = IOAPI.doDCONCmd(io, p, ref cmdLen, rec, ref rec1, ref tOut);
                        }
                        if (ret == 0)
                        {
                            p.responseTime = tOut;

                            p.rec = rec1;
                            // Reply layout is '!', two address characters, one mode digit, two hex
                            // digits for outputs and two for inputs. For "!0110000" this gives
                            // AlarmStatus 1, doVal 0x00 and diVal 0x00.
                            if (rec1[0] == '!')
                            {
                                AlarmStatus = System.Convert.ToInt16(rec1.Substring(3, 1), 16);
                                doVal = System.Convert.ToInt16(rec1.Substring(4, 2), 16);
                                diVal = System.Convert.ToInt16(rec1.Substring(6, 2), 16);

                                // After a good read, the mode is written back into the offline
                                // list. The position that GetCmd finds is handed to UpdateCmd, and
                                // the description becomes the mode name.
                                if (io.hasOfflineCmdList && !io.module.remote8K)
                                {
                                    chkSumPos = -1;
                                    cstr = string.Empty;
                                    if (io.module.ID == "87002" || io.module.ID == "tAD4P2C2" || io.module.ID == "iSN101")
                                    {
                                    }
                                    else
                                    {
                                        cstr = "SET_ALARM_STATUS";
                                        str = io.GetCmd(cstr, ref chkSumPos);
                                        // These strings use the same letters that the parse above
                                        // looks for ('D' at index 2, then 'M' or 'L'). A mode
                                        // stored here comes back as the same AlarmStatus when the
                                        // module is later replayed offline.
                                        if (AlarmStatus == 0)
                                            str = "40DA21F";
                                        else if (AlarmStatus == 1)
                                            str = "40EAM21F";
                                        else
                                            str = "40EAL21F";
                                        tmpStr = io.UpdateCmd(ref chkSumPos, cstr, str);
                                        chkSum = AlarmModeStr[AlarmStatus];
                                        io.UpdateDescr(ref io, cstr, chkSum);
                                    }
                                    ret = 0;
                                }

                                // Any '!' reply ends as success, whether or not the offline list
                                // was updated.
                                ret = 0;
                            }
                            else
                            {
                                ret = 12;
                            }
                        }
                    }
                    break;
                case 1:
                case 2:
                case 3:
                    {
                        // p is replaced rather than reused. The caller's CmdDebug then describes
                        // only the Modbus reads made here.
                        p = new CmdDebug("");
                        p.cmdType = -1;
                        p.cmdName = "SIMPLE_AI_DI_STATUS";
                        // These are defaults that GetModbusCmd may overwrite with the module's own
                        // function code and start address.
                        addressNO = 0x02;
                        addressNO_1 = 0xA0;
                        strReplace = string.Empty;
                        // Inputs are read only when the module reports DI channels and its ID does
                        // not contain "DL30". Otherwise diVal keeps the caller's value.
                        if (io.module.diCh > 0)
                        {
                            if (io.module.ID.IndexOf("DL30") < 0)
                            {
                                if (!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref addressNO, ref addressNO_1))
                                {
                                    Document.TLog(io.module.ID, p.cmdName + " not supported");
                                    // The fallback is a read-discrete-inputs request for diCh
                                    // inputs. Listed IDs start at 0x0020 and all others at 0x0000.
                                    // With netAddress 1 and diCh 2, the non-listed frame is "01 02
                                    // 00 00 00 02".
                                    if (io.module.ID == "7002" || io.module.ID == "2002" || io.module.ID.IndexOf("026") >= 0 || io.module.ID == "tAD4P2C2" || io.module.ID == "XV308" || io.module.ID == "XV310")
                                        p.cmd = string.Format("{0:X2} {1:X2} 00 20 00 {2:X2}", io.netAddress, addressNO, io.module.diCh);
                                    else
                                        p.cmd = string.Format("{0:X2} {1:X2} 00 00 00 {2:X2}", io.netAddress, addressNO, io.module.diCh);
                                    strCmd = Protocol.ModbusStrToByte(p.cmd);

                                    recByte = new byte[1024];
                                    ret = IOAPI.doModbusCmd(io, p, (short)strCmd.Length, strCmd, ref cmdLen, recByte, ref tOut);
                                    if (ret == 0)
                                    {
                                        // Byte 3 is the first data byte after the unit address,
                                        // function code and byte count of a Modbus read reply.
                                        // Only one byte is kept, so this covers up to eight
                                        // inputs.
                                        diVal = recByte[3];

                                        p.responseTime = tOut;
                                        p.rec = Protocol.ModbusByteToStr(recByte, cmdLen);
                                        ret = 0;
                                    }
                                    else
                                    {
                                        p.responseTime = tOut;
                                        p.rec = Protocol.ModbusByteToStr(recByte, cmdLen);
                                    }
                                }
                                else
                                {
                                    recByte_1 = new byte[1];
                                    // Reads diCh bits from the configured address into a single
                                    // byte.
                                    ret = ModFun.modReadCoils(io, ref p, addressNO, addressNO_1, io.module.diCh, 1, recByte_1);
                                    if (ret == 0)
                                    {
                                        diVal = recByte_1[0];
                                        ret = 0;
                                    }
                                }
                            }


                        }

                        // The output read starts with a new CmdDebug. addressNO and addressNO_1
                        // still hold whatever the input step left in them when GetModbusCmd
                        // receives them.
                        if (io.module.doCh > 0)
                        {
                            p = new CmdDebug("");
                            p.cmdType = -1;
                            p.cmdName = "SIMPLE_AI_DO_STATUS";

                            if (!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref addressNO, ref addressNO_1))
                            {
                                Document.TLog(io.module.ID, p.cmdName + " not supported");
                                addressNO = 0x01;
                                // The fallback reads doCh coils. The start offsets are the reverse
                                // of the input read: listed IDs start at 0x0000 and others at
                                // 0x0020.
                                if (io.module.ID == "7002" || io.module.ID == "2002" || io.module.ID.IndexOf("026") >= 0
                                    || io.module.ID.IndexOf("DL30") >= 0 || io.module.ID == "tAD4P2C2" || io.module.ID == "XV308" || io.module.ID == "XV310"
                                    || io.module.ID.IndexOf("CL21") >= 0 || io.module.ID.IndexOf("CL203") >= 0)
                                    p.cmd = string.Format("{0:X2} {1:X2} 00 00 00 {2:X2}", io.netAddress, addressNO, io.module.doCh);
                                else
                                    p.cmd = string.Format("{0:X2} {1:X2} 00 20 00 {2:X2}", io.netAddress, addressNO, io.module.doCh);
                                strCmd = Protocol.ModbusStrToByte(p.cmd);

                                recByte = new byte[1024];
                                ret = IOAPI.doModbusCmd(io, p, (short)strCmd.Length, strCmd, ref cmdLen, recByte, ref tOut);
                                if (ret == 0)
                                {
                                    // As with inputs, only the first data byte is kept.
                                    doVal = recByte[3];

                                    p.responseTime = tOut;
                                    p.rec = Protocol.ModbusByteToStr(recByte, cmdLen);
                                    ret = 0;
                                }
                                else
                                {
                                    p.responseTime = tOut;
                                    p.rec = Protocol.ModbusByteToStr(recByte, cmdLen);
                                }

                            }
                            else
                            {
                                recByte_1 = new byte[1];
                                ret = ModFun.modReadCoils(io, ref p, addressNO, addressNO_1, io.module.doCh, 1, recByte_1);
                                if (ret == 0)
                                {
                                    doVal = recByte_1[0];
                                    ret = 0;
                                }
                            }
                        }

                        // The alarm-mode read is skipped for IDs containing "DL", "CL" or "XV".
                        // AlarmStatus then keeps the value set earlier, such as the caller's own
                        // value.
                        if (io.module.ID.IndexOf("DL") < 0 && io.module.ID.IndexOf("CL") < 0
                            && io.module.ID.IndexOf("XV") < 0
                            )
                        {
                            p = new CmdDebug("");
                            p.cmdType = -1;
                            p.cmdName = "SIMPLE_AI_ALARM_MODE";

                            if (!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref addressNO, ref addressNO_1))
                            {
                                Document.TLog(io.module.ID, p.cmdName + " not supported");
                                addressNO = 0x01;
                                // Either branch requests two coils starting at 0x0105.
                                if (io.module.ID.IndexOf("DL302") >= 0 || io.module.ID.IndexOf("DL301") >= 0
                                    || io.module.ID.IndexOf("DL303") >= 0 || io.module.ID.IndexOf("CL203") >= 0)
                                    p.cmd = string.Format("{0:X2} {1:X2} 01 05 00 02", io.netAddress, addressNO);
                                else
                                    p.cmd = string.Format("{0:X2} {1:X2} 01 05 00 02", io.netAddress, addressNO);
                                strCmd = Protocol.ModbusStrToByte(p.cmd);

                                recByte = new byte[1024];
                                ret = IOAPI.doModbusCmd(io, p, (short)strCmd.Length, strCmd, ref cmdLen, recByte, ref tOut);
                                if (ret == 0)
                                {
                                    // A data byte of 3 (both coils set) maps to mode 2. Otherwise
                                    // bit 0 alone decides between 1 and 0, so 0x01 gives 1 and
                                    // 0x02 gives 0.
                                    if (recByte[3] == 3) AlarmStatus = 2;
                                    else AlarmStatus = (recByte[3] & 0x1) == 0 ? (short)0 : (short)1;

                                    p.responseTime = tOut;
                                    p.rec = Protocol.ModbusByteToStr(recByte, cmdLen);

                                    ret = 0;
                                }
                                else
                                {
                                    p.responseTime = tOut;
                                    p.rec = Protocol.ModbusByteToStr(recByte, cmdLen);
                                }
                            }
                            else
                            {
                                recByte_1 = new byte[1];
                                recByte_2 = new byte[2];
                                // Two coils are read into one byte, and toBinary splits them into
                                // one byte each. If the first is zero, the mode is 0. Otherwise
                                // the second picks 1 when zero and 2 when set.
                                ret = ModFun.modReadCoils(io, ref p, addressNO, addressNO_1, 2, 1, recByte_1);
                                if (ret == 0)
                                {
                                    Utility.toBinary(recByte_1[0], 2, recByte_2);
                                    if (recByte_2[0] == 0) AlarmStatus = 0;
                                    else
                                    {
                                        AlarmStatus = recByte_2[1] == 0 ? (short)1 : (short)2;
                                    }
                                    ret = 0;
                                }
                            }

                            // This runs whether or not the mode read succeeded. The stored
                            // description is the name for whatever AlarmStatus holds at this
                            // point.
                            p.cmdType = 10;
                            chkSum = AlarmModeStr[AlarmStatus];
                            io.UpdateDescr(ref io, "GET_SIMPLE_AI_ALARM_MODE", chkSum);
                        }
                    }
                    break;
            }
            // On the Modbus path, ret is the result of the last read that ran, so a failure in an
            // earlier step can be masked by a later success.
            return ret;
        }

        /// <summary>
        /// Reads the digital output state into dOVal and spreads its low doCh bits into bitArr
        /// through Protocol.toBinary. This method has no offline handling on the text path, so the
        /// command is always sent.
        /// </summary>
        public static short GetMulti_AI_DOStatus(CIO io, ref CmdDebug p, ref short dOVal, byte[] bitArr)
        {
            short cmdLen = 0;
            short tOut = 0;
            short ret = 0;
            short n = 0;
            int chkSumPos = -1;
            string str = string.Empty;
            string chkSum = string.Empty;

            p.cmdType = -1;
            p.cmdName = "MULTI_AI_DIO_STATUS";
            // n is used as the number of data bytes to combine, both from the raw reply and from
            // modReadCoils.
            n = DIOProtocol.toByte(io.module.doCh);
            switch (io.useProtocol)
            {
                case -1:
                case 0:
                    {
                        string rec = string.Empty;
                        string rec1 = string.Empty;
                        if (io.module.moduleType == -1)
                        {
                            rec = string.Format("@{0:X2}DI", io.netAddress);
                        }
                        p.cmd = rec;

                        ret = IOAPI.doDCONCmd(io, p, ref cmdLen, rec, ref rec1, ref tOut);

                        if (ret == 0)
                        {
                            p.responseTime = tOut;

                            p.rec = rec1;
                            if (rec1[0] == '!')
                            {
                                // Two hex digits after '!' and the address give the outputs, so
                                // "!0105" gives dOVal 5.
                                dOVal = System.Convert.ToInt16(rec1.Substring(3, 2), 16);
                                Protocol.toBinary((uint)dOVal, io.module.doCh, bitArr);
                                ret = 0;
                            }
                            else
                            {
                                ret = 12;
                            }
                        }
                    }
                    break;
                case 1:
                case 2:
                case 3:
                    {
                        // Defaults for GetModbusCmd: function 0x01 at start address 0x20.
                        ushort addressNO = 0x01, addressNO_1 = 0x20;
                        string strReplace = string.Empty;
                        byte[] strCmd;
                        if (!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref addressNO, ref addressNO_1))
                        {
                            Document.TLog(io.module.ID, p.cmdName + " not supported");
                            // Fallback: read doCh coils from address 0x0000.
                            p.cmd = string.Format("{0:X2} {1:X2} 00 00 00 {2:X2}", io.netAddress, addressNO, io.module.doCh);
                            strCmd = Protocol.ModbusStrToByte(p.cmd);

                            byte[] recByte = new byte[1024];
                            ret = IOAPI.doModbusCmd(io, p, (short)strCmd.Length, strCmd, ref cmdLen, recByte, ref tOut);
                            if (ret == 0)
                            {
                                dOVal = 0;
                                int i;
                                // Data bytes are combined least significant first: byte i is
                                // shifted by 8·i. With n 2 and data 0x0F 0x01, dOVal is 0x010F, or
                                // 271. The short cast keeps only 16 bits, so only the first two
                                // bytes affect the result.
                                for (i = 0; i < n; i++)
                                    dOVal = (short)(dOVal + (recByte[3 + i] << (i * 8)));
                                Protocol.toBinary((uint)dOVal, io.module.doCh, bitArr);

                                p.responseTime = tOut;
                                p.rec = Protocol.ModbusByteToStr(recByte, cmdLen);
                                ret = 0;
                            }
                            else
                            {
                                p.responseTime = tOut;
                                p.rec = Protocol.ModbusByteToStr(recByte, cmdLen);
                            }
                        }
                        else
                        {
                            // Math.Max keeps the buffer at one byte even when n is 0. In that case
                            // the loop below adds nothing and dOVal stays 0.
                            byte[] recByte = new byte[Math.Max((int)n, 1)];
                            // recByte holds at least n bytes, one for each byte the loop reads.
                            ret = ModFun.modReadCoils(io, ref p, addressNO, addressNO_1, io.module.doCh, n, recByte);
                            if (ret == 0)
                            {
                                dOVal = 0;
                                int i;
                                for (i = 0; i < n; i++)
                                    dOVal = (short)(dOVal + (recByte[i] << (i * 8)));
                                Protocol.toBinary((uint)dOVal, io.module.doCh, bitArr);
                            }
                        }
                    }
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Gets the masks of which alarms are active, high in HiCh and low in LoCh, each also split
        /// into a bit array. A chIndex of -1 asks about the module as a whole rather than one
        /// channel. On the Modbus path most modules take two reads, and p ends up holding the last
        /// one.
        /// </summary>
        public static short GetAIAlarmON_HiLo(CIO io, ref CmdDebug p, short chIndex, ref uint HiCh, ref uint LoCh, byte[] HiBitArr, byte[] LoBitArr)
        {
            short cmdLen = 0;
            short tOut = 0;
            short ret = 0;
            int chkSumPos = -1;
            string cstr = string.Empty;
            string str = string.Empty;
            p.cmdType = -1;

            // Var.CHStr supplies the channel prefix of the command name when a channel is given.
            if (chIndex >= 0)
                p.cmdName = Var.CHStr(chIndex) + "ALARM_DO_ON";
            else
                p.cmdName = "ALARM_DO_ON";

            switch (io.useProtocol)
            {
                case -1:
                case 0:
                    {
                        string cstr0 = string.Empty;
                        string cstr1 = string.Empty;
                        if (io.module.moduleType == -1)
                        {
                            // netAddress 1 gives "@01RAO" for all channels, or "@01RAO3" for
                            // channel 3, with the channel written as one hex digit.
                            if (chIndex == -1)
                                cstr0 = string.Format("@{0:X2}RAO", io.netAddress);
                            else
                                cstr0 = string.Format("@{0:X2}RAO{1:X1}", io.netAddress, chIndex);
                        }
                        p.cmd = cstr0;

                        // Offline, the reply reports no channels for either alarm, each mask as wide
                        // as the reads below take it for the module's channel count.
                        if (io.isOffline)
                        {
                            // With aiCh 16, this adds 4 × ((16 + 7) / 8) = 8 zeros. The reply
                            // "!01" plus eight zeros is 11 characters, exactly what the 9-to-16
                            // branch reads at positions 3 and 7.
                            cstr1 = "!01" + new string('0', io.module.aiCh > 8 ? 4 * ((io.module.aiCh + 7) / 8) : 4);
                            ret = 0;
                        }
                        else
                        {
                            ret = IOAPI.doDCONCmd(io, p, ref cmdLen, p.cmd, ref cstr1, ref tOut);
                        }

                        if (ret == 0)
                        {
                            p.responseTime = tOut;

                            p.rec = cstr1;
                            if (cstr1[0] == '!')
                            {
                                // For these IDs each mask is two hex digits, and toBinary splits
                                // it by doCh instead of aiCh.
                                if (io.module.ID == "7026" || io.module.ID == "tAD4P2C2" || io.module.ID == "7003")
                                {
                                    HiCh = System.Convert.ToUInt32(cstr1.Substring(3, 2), 16);
                                    Protocol.toBinary(HiCh, io.module.doCh, HiBitArr);

                                    LoCh = System.Convert.ToUInt32(cstr1.Substring(5, 2), 16);
                                    Protocol.toBinary(LoCh, io.module.doCh, LoBitArr);
                                }
                                else
                                {
                                    // Each mask takes two hex digits for every eight channels,
                                    // with high first and low right after. With aiCh 12, HiCh
                                    // comes from characters 3 to 6 and LoCh from 7 to 10.
                                    if (io.module.aiCh <= 8)
                                    {
                                        HiCh = System.Convert.ToUInt32(cstr1.Substring(3, 2), 16);
                                        LoCh = System.Convert.ToUInt32(cstr1.Substring(5, 2), 16);
                                    }
                                    else if (io.module.aiCh > 8 && io.module.aiCh <= 16)
                                    {
                                        HiCh = System.Convert.ToUInt32(cstr1.Substring(3, 4), 16);
                                        LoCh = System.Convert.ToUInt32(cstr1.Substring(7, 4), 16);
                                    }
                                    else if (io.module.aiCh > 16 && io.module.aiCh <= 24)
                                    {
                                        HiCh = System.Convert.ToUInt32(cstr1.Substring(3, 6), 16);
                                        LoCh = System.Convert.ToUInt32(cstr1.Substring(9, 6), 16);
                                    }
                                    else if (io.module.aiCh > 16 && io.module.aiCh <= 32)
                                    {
                                        HiCh = System.Convert.ToUInt32(cstr1.Substring(3, 8), 16);
                                        LoCh = System.Convert.ToUInt32(cstr1.Substring(11, 8), 16);
                                    }
                                    Protocol.toBinary(HiCh, io.module.aiCh, HiBitArr);
                                    Protocol.toBinary(LoCh, io.module.aiCh, LoBitArr);
                                }
                                ret = 0;
                            }
                            else
                            {
                                ret = 12;
                            }
                        }
                    }
                    break;
                case 1:
                case 2:
                case 3:
                    {
                        // Defaults for GetModbusCmd: function 0x01 at 0x120.
                        ushort addressNO = 0x01, addressNO_1 = 0x120;
                        string strReplace = string.Empty;
                        byte[] strCmd;


                        // Module 7005 keeps both masks for a channel in one register, with the
                        // high mask in its upper byte and the low mask in its lower byte.
                        if (io.module.ID == "7005")
                        {
                            p = new CmdDebug("");
                            p.cmdType = -1;
                            p.cmdName = Var.CHStr(chIndex) + "ALARM_DO_ON";

                            if (!ModbusTool.GetModbusCmd(io, ref p, chIndex, 1, ref addressNO, ref addressNO_1))
                            {
                                Document.TLog(io.module.ID, p.cmdName + " not supported");
                                addressNO = 0x03;
                                p = new CmdDebug("");
                                p.cmdType = -1;
                                p.cmdName = Var.CHStr(chIndex) + "ALARM_DO_ON";
                                // Fallback reads one holding register at 0x02C0 + chIndex, so
                                // channel 2 gives "02 C2". Modbus sends register bytes high first,
                                // so reply bytes 3 and 4 are the high and low masks.
                                p.cmd = string.Format("{0:X2} {1:X2} 02 {2:X2} 00 01", io.netAddress, addressNO, 0xC0 + chIndex);
                                strCmd = Protocol.ModbusStrToByte(p.cmd);

                                byte[] recByte = new byte[1024];
                                ret = IOAPI.doModbusCmd(io, p, (short)strCmd.Length, strCmd, ref cmdLen, recByte, ref tOut);
                                if (ret == 0)
                                {
                                    HiCh = recByte[3];
                                    Protocol.toBinary(HiCh, io.module.aiCh, HiBitArr);

                                    LoCh = recByte[4];
                                    Protocol.toBinary(LoCh, io.module.aiCh, LoBitArr);

                                    p.responseTime = tOut;
                                    p.rec = Protocol.ModbusByteToStr(recByte, cmdLen);
                                    ret = 0;
                                }
                                else
                                {
                                    p.responseTime = tOut;
                                    p.rec = Protocol.ModbusByteToStr(recByte, cmdLen);
                                }
                            }
                            else
                            {
                                p = new CmdDebug("");
                                p.cmdType = -1;
                                p.cmdName = Var.CHStr(chIndex) + "ALARM_DO_ON";

                                ushort recByte = 0;
                                // Splits the 16-bit register into its two bytes. A value of 0x0503
                                // gives HiCh 5 and LoCh 3.
                                ret = ModFun.modReadInt(io, ref p, addressNO, addressNO_1, ref recByte);
                                HiCh = (uint)(recByte >> 8);
                                Protocol.toBinary(HiCh, io.module.aiCh, HiBitArr);

                                LoCh = (uint)(recByte & 0xFF);
                                Protocol.toBinary(LoCh, io.module.aiCh, LoBitArr);

                            }
                        }
                        else
                        {
                            // Other modules are read twice: the low mask first, then the high
                            // mask, each with its own CmdDebug.
                            p = new CmdDebug("");
                            p.cmdType = -1;
                            if (chIndex == -1)
                                p.cmdName = "LOW_ALARM_DO_ON";
                            else
                                p.cmdName = Var.CHStr(chIndex) + "LOW_ALARM_DO_ON";

                            if (!ModbusTool.GetModbusCmd(io, ref p, chIndex, 1, ref addressNO, ref addressNO_1))
                            {
                                Document.TLog(io.module.ID, p.cmdName + " not supported");
                                addressNO = 0x01;
                                // The low fallback reads coils from 0x0120. Its count is doCh for
                                // the first ID group and aiCh for DL30 and CL203. CL21 starts at
                                // 0x0122 with aiCh, and any other module reads doCh discrete
                                // inputs from 0x02E0.
                                if (io.module.ID.IndexOf("002") >= 0 || io.module.ID.IndexOf("7026") >= 0 || io.module.ID == "tAD4P2C2" || io.module.ID == "XV308" || io.module.ID == "XV310")
                                {
                                    p.cmd = string.Format("{0:X2} {1:X2} 01 20 00 {2:X2}", io.netAddress, addressNO, io.module.doCh);
                                }
                                else if (io.module.ID.IndexOf("DL30") >= 0 || io.module.ID.IndexOf("CL203") >= 0)
                                {
                                    p.cmd = string.Format("{0:X2} {1:X2} 01 20 00 {2:X2}", io.netAddress, addressNO, io.module.aiCh);
                                }
                                else if (io.module.ID.IndexOf("CL21") >= 0)
                                {
                                    p.cmd = string.Format("{0:X2} {1:X2} 01 22 00 {2:X2}", io.netAddress, addressNO, io.module.aiCh);
                                }
                                else
                                {
                                    p.cmd = string.Format("{0:X2} {1:X2} 02 E0 00 {2:X2}", io.netAddress, addressNO, io.module.doCh);
                                }
                                strCmd = Protocol.ModbusStrToByte(p.cmd);

                                byte[] recByte = new byte[1024];
                                ret = IOAPI.doModbusCmd(io, p, (short)strCmd.Length, strCmd, ref cmdLen, recByte, ref tOut);
                                if (ret == 0)
                                {
                                    // Only one data byte is kept. The bit count used to split it
                                    // follows the module family, matching the count requested
                                    // above.
                                    if (io.module.ID.IndexOf("DL30") >= 0 || io.module.ID.IndexOf("CL21") >= 0 || io.module.ID.IndexOf("CL203") >= 0
                                        || io.module.ID.IndexOf("iSN201") >= 0)
                                    {
                                        LoCh = recByte[3];
                                        Protocol.toBinary(LoCh, io.module.aiCh, LoBitArr);
                                    }
                                    else
                                    {
                                        LoCh = recByte[3];
                                        Protocol.toBinary(LoCh, io.module.doCh, LoBitArr);
                                    }

                                    p.responseTime = tOut;
                                    p.rec = Protocol.ModbusByteToStr(recByte, cmdLen);

                                    ret = 0;
                                }
                                else
                                {
                                    p.responseTime = tOut;
                                    p.rec = Protocol.ModbusByteToStr(recByte, cmdLen);
                                }
                            }
                            else
                            {
                                // Four bytes leave room for up to 32 coil bits. For the listed
                                // IDs, aiCh bits are read and BitConverter joins them in machine
                                // byte order, which is little-endian on common platforms, so
                                // recByte[0] holds the lowest bits.
                                byte[] recByte = new byte[4];

                                if (io.module.ID.IndexOf("DL30") >= 0 || io.module.ID.IndexOf("CL21") >= 0 || io.module.ID.IndexOf("CL203") >= 0
                                        || io.module.ID.IndexOf("iSN201") >= 0 || io.module.ID.IndexOf("iSN101") >= 0 || io.module.ID.IndexOf("DL102") >= 0 || io.module.ID.IndexOf("DL103") >= 0 || io.module.ID == "87026P")
                                {
                                    ret = ModFun.modReadCoils(io, ref p, addressNO, addressNO_1, io.module.aiCh, 4, recByte);
                                    LoCh = BitConverter.ToUInt32(recByte, 0);
                                    Protocol.toBinary(LoCh, io.module.aiCh, LoBitArr);
                                }
                                else
                                {
                                    // Other modules read doCh coils into one byte, and only that
                                    // byte is used.
                                    ret = ModFun.modReadCoils(io, ref p, addressNO, addressNO_1, io.module.doCh, 1, recByte);
                                    LoCh = recByte[0];
                                    Protocol.toBinary(LoCh, io.module.doCh, LoBitArr);
                                }
                            }

                            // The high-mask read starts a new CmdDebug, so after this method p
                            // describes this read. addressNO and addressNO_1 go in holding
                            // whatever the low read left in them.
                            p = new CmdDebug("");
                            p.cmdType = -1;
                            if (chIndex == -1) p.cmdName = "HIGH_ALARM_DO_ON";
                            else p.cmdName = Var.CHStr(chIndex) + "HIGH_ALARM_DO_ON";
                            if (!ModbusTool.GetModbusCmd(io, ref p, chIndex, 1, ref addressNO, ref addressNO_1))
                            {
                                Document.TLog(io.module.ID, p.cmdName + " not supported");
                                addressNO = 0x01;
                                // The high fallback mirrors the low one with different starts:
                                // coils from 0x0130, or discrete inputs from 0x02C0 for modules
                                // not listed.
                                if (io.module.ID.IndexOf("002") >= 0 || io.module.ID.IndexOf("7026") >= 0 || io.module.ID == "tAD4P2C2" || io.module.ID == "XV308" || io.module.ID == "XV310")
                                {
                                    p.cmd = string.Format("{0:X2} {1:X2} 01 30 00 {2:X2}", io.netAddress, addressNO, io.module.doCh);
                                }
                                else if (io.module.ID.IndexOf("DL30") >= 0 || io.module.ID.IndexOf("CL21") >= 0 || io.module.ID.IndexOf("CL203") >= 0)
                                {
                                    p.cmd = string.Format("{0:X2} {1:X2} 01 30 00 {2:X2}", io.netAddress, addressNO, io.module.aiCh);
                                }
                                else
                                {
                                    p.cmd = string.Format("{0:X2} {1:X2} 02 C0 00 {2:X2}", io.netAddress, addressNO, io.module.doCh);
                                }
                                strCmd = Protocol.ModbusStrToByte(p.cmd);

                                byte[] recByte = new byte[1024];
                                ret = IOAPI.doModbusCmd(io, p, (short)strCmd.Length, strCmd, ref cmdLen, recByte, ref tOut);
                                if (ret == 0)
                                {
                                    // The first data byte becomes the mask. The split width
                                    // follows the module family, as in the low read.
                                    HiCh = recByte[3];
                                    if (io.module.ID.IndexOf("DL30") >= 0 || io.module.ID.IndexOf("CL21") >= 0 || io.module.ID.IndexOf("CL203") >= 0
                                        || io.module.ID.IndexOf("iSN201") >= 0)
                                    {
                                        Protocol.toBinary(HiCh, io.module.aiCh, HiBitArr);
                                    }
                                    else
                                    {
                                        Protocol.toBinary(HiCh, io.module.doCh, HiBitArr);
                                    }

                                    p.responseTime = tOut;
                                    p.rec = Protocol.ModbusByteToStr(recByte, cmdLen);
                                    ret = 0;
                                }
                                else
                                {
                                    p.responseTime = tOut;
                                    p.rec = Protocol.ModbusByteToStr(recByte, cmdLen);
                                }
                            }
                            else
                            {
                                byte[] recByte = new byte[4];

                                // Same four-byte joining as the low read, for its own list of IDs.
                                if (io.module.ID.IndexOf("DL30") >= 0 || io.module.ID.IndexOf("CL21") >= 0 || io.module.ID.IndexOf("CL203") >= 0
                                        || io.module.ID.IndexOf("iSN201") >= 0 || io.module.ID.IndexOf("DL102") >= 0 || io.module.ID.IndexOf("DL103") >= 0 || io.module.ID == "87026P")
                                {
                                    ret = ModFun.modReadCoils(io, ref p, addressNO, addressNO_1, io.module.aiCh, 4, recByte);
                                    HiCh = BitConverter.ToUInt32(recByte, 0);
                                    Protocol.toBinary(HiCh, io.module.aiCh, HiBitArr);
                                }
                                else
                                {
                                    ret = ModFun.modReadCoils(io, ref p, addressNO, addressNO_1, io.module.doCh, 1, recByte);
                                    HiCh = recByte[0];
                                    Protocol.toBinary(HiCh, io.module.doCh, HiBitArr);
                                }
                            }
                        }
                    }
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Gets, for channel chIndex, the high and low alarm masks that the command name calls its
        /// DO channels. The text path can build its reply from the offline alarm settings, and the
        /// Modbus path reads one register holding both masks.
        /// </summary>
        public static short GetAIAlarmDOCh_HiLo(CIO io, ref CmdDebug p, short chIndex, ref short HiCh, ref short LoCh, byte[] HiBitArr, byte[] LoBitArr)
        {
            short cmdLen = 0;
            short tOut = 0;
            short ret = 0;
            int chkSumPos = -1;
            string cstr = string.Empty;
            string str = string.Empty;

            p = new CmdDebug("");
            p.cmdType = -1;
            // p is replaced here, so the caller's CmdDebug always describes this call.
            p.cmdName = Var.CHStr(chIndex) + "ALARM_DO_CHANNELS";

            switch (io.useProtocol)
            {
                case -1:
                case 0:
                    {
                        string cstr0 = string.Empty;
                        string cstr1 = string.Empty;
                        if (io.module.moduleType == -1)
                        {
                            // netAddress 1 and channel 3 give "@01ROO3".
                            cstr0 = string.Format("@{0:X2}ROO{1:X1}", io.netAddress, chIndex);
                        }
                        // Offline masks are rebuilt from the per-channel alarm settings. Pass 0
                        // fills LoCh and pass 1 fills HiCh.
                        if (io.hasOfflineCmdList && !io.module.remote8K)
                        {
                            float f = 0f;
                            // Rows are sized by doCh and columns by aiCh. The ii returned for each
                            // channel picks the row that gets marked, and chIndex picks the row
                            // that is summed into the mask.
                            byte[,] alarmStatus = new byte[io.module.doCh, io.module.aiCh];
                            short ii = 0, jj;
                            short preHiCh = 0;

                            LoCh = 0;
                            for (jj = 0; jj < io.module.aiCh; jj++)
                            {
                                GetMultiAI_ChAlarmSetting_HiLo(io, ref p, 0, jj, ref f, ref preHiCh, ref ii);
                                if (preHiCh != 0) alarmStatus[ii, jj] = 1;
                                // Column jj adds bit jj. If ii equals chIndex for channels 0 and
                                // 2, LoCh becomes 1 + 4 = 5.
                                LoCh = (short)(LoCh + (alarmStatus[chIndex, jj] << jj));
                                LoBitArr[jj] = alarmStatus[ii, jj];
                            }

                            // A fresh matrix keeps marks from the low pass out of the high mask.
                            alarmStatus = new byte[io.module.doCh, io.module.aiCh];
                            HiCh = 0;
                            for (jj = 0; jj < io.module.aiCh; jj++)
                            {
                                GetMultiAI_ChAlarmSetting_HiLo(io, ref p, 1, jj, ref f, ref preHiCh, ref ii);
                                if (preHiCh != 0) alarmStatus[ii, jj] = 1;
                                HiCh = (short)(HiCh + (alarmStatus[chIndex, jj] << jj));
                                HiBitArr[jj] = alarmStatus[ii, jj];
                                // Rebuilt on every pass, so after the loop it holds both final
                                // masks in the layout the parse below expects. With address 1,
                                // HiCh 3 and LoCh 5, this is "!010305".
                                cstr1 = string.Format("!{0:X2}{1:X2}{2:X2}", io.netAddress, HiCh, LoCh);
                            }
                            ret = 0;
                        }

                        // Online, the device reply replaces the built one, and ret comes from the
                        // transfer.
                        if (!io.isOffline)
                        {
                            p.cmd = cstr0;
                            ret = IOAPI.doDCONCmd(io, p, ref cmdLen, p.cmd, ref cstr1, ref tOut);
                        }

                        if (ret == 0)
                        {
                            p.responseTime = tOut;

                            p.rec = cstr1;
                            if (cstr1[0] == '!')
                            {
                                // Two hex digits from position 3 give the high mask and two from
                                // position 5 give the low mask. Each is spread over aiCh bits.
                                HiCh = System.Convert.ToInt16(cstr1.Substring(3, 2), 16);
                                Protocol.toBinary((uint)HiCh, io.module.aiCh, HiBitArr);
                                LoCh = System.Convert.ToInt16(cstr1.Substring(5, 2), 16);
                                Protocol.toBinary((uint)LoCh, io.module.aiCh, LoBitArr);

                                ret = 0;

                                if (io.hasOfflineCmdList && !io.module.remote8K)
                                {
                                    chkSumPos = -1;
                                    cstr = string.Empty;
                                    cstr = "CH" + chIndex.ToString() + "_LOW_ALARM";
                                    str = io.GetCmd(cstr, ref chkSumPos);

                                    cstr = "CH" + chIndex.ToString() + "_HIGH_ALARM";
                                    str = io.GetCmd(cstr, ref chkSumPos);
                                    ret = 0;
                                }
                            }
                            else
                            {
                                ret = 12;
                            }
                        }
                    }
                    break;
                case 1:
                case 2:
                case 3:
                    {
                        // Defaults for GetModbusCmd: function 0x03, start address 0x00.
                        ushort addressNO = 0x03, addressNO_1 = 0x00;
                        string strReplace = string.Empty;
                        byte[] strCmd;

                        if (!ModbusTool.GetModbusCmd(io, ref p, chIndex, 1, ref addressNO, ref addressNO_1))
                        {
                            Document.TLog(io.module.ID, p.cmdName + " not supported");
                            // Fallback reads one holding register at 0x02E0 + chIndex, so channel
                            // 1 gives "02 E1". Reply bytes 3 and 4 are the high and low masks.
                            p.cmd = string.Format("{0:X2} {1:X2} 02 {2:X2} 00 01", io.netAddress, addressNO, 0xE0 + chIndex);
                            strCmd = Protocol.ModbusStrToByte(p.cmd);

                            byte[] recByte = new byte[1024];
                            ret = IOAPI.doModbusCmd(io, p, (short)strCmd.Length, strCmd, ref cmdLen, recByte, ref tOut);
                            if (ret == 0)
                            {
                                HiCh = recByte[3];
                                Protocol.toBinary((uint)HiCh, io.module.aiCh, HiBitArr);

                                LoCh = recByte[4];
                                Protocol.toBinary((uint)LoCh, io.module.aiCh, LoBitArr);

                                p.responseTime = tOut;
                                p.rec = Protocol.ModbusByteToStr(recByte, cmdLen);
                                ret = 0;
                            }
                            else
                            {
                                p.responseTime = tOut;
                                p.rec = Protocol.ModbusByteToStr(recByte, cmdLen);
                            }
                        }
                        else
                        {
                            // The register's upper byte is the high mask and its lower byte the
                            // low mask, as in the 7005 path above.
                            ushort recByte = 0;
                            ret = ModFun.modReadInt(io, ref p, addressNO, addressNO_1, ref recByte);
                            if (ret == 0)
                            {
                                HiCh = (short)(recByte >> 8);
                                Protocol.toBinary((uint)HiCh, io.module.aiCh, HiBitArr);

                                LoCh = (short)(recByte & 0xFF);
                                Protocol.toBinary((uint)LoCh, io.module.aiCh, LoBitArr);

                                ret = 0;
                            }
                        }
                    }
                    break;
                // Protocols outside -1 to 3 give code 13 without any I/O.
                default:
                    ret = 13;
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Turns off the alarm of one channel. On the text path it sends a disable command, and it
        /// can also store that command in the offline list. On the Modbus path it writes false to a
        /// single coil. cmdType 11 marks this as a setting command.
        /// </summary>
        public static short DisableAI_ChAlarm(CIO io, ref CmdDebug p, short chIndex)
        {
            short cmdLen = 0;
            short tOut = 0;
            short ret = 0;

            p.cmdType = 11;
            p.cmdName = Var.CHStr(chIndex) + "ALARM_MODE";
            switch (io.useProtocol)
            {
                case -1:
                case 0:
                    {
                        // Only moduleType -1 is handled. For other types nothing is sent, and the
                        // method returns 0.
                        if (io.module.moduleType == -1)
                        {
                            string cstr = string.Empty;
                            string str = string.Empty;
                            if (io.module.moduleType == -1)
                            {
                                // The channel is written as two hex digits above 16 channels and
                                // as one otherwise. Address 1 and channel 5 give "@01DAC5" on an
                                // 8-channel module, and "@01DAC05" on a 20-channel one.
                                if (io.module.aiCh > 16)
                                    cstr = string.Format("@{0:X2}DAC{1:X2}", io.netAddress, chIndex);
                                else
                                    cstr = string.Format("@{0:X2}DAC{1:X1}", io.netAddress, chIndex);
                            }
                            p.cmd = cstr;

                            if (io.hasOfflineCmdList && !io.module.remote8K)
                            {
                                int chkSumPos = -1;
                                // Stores the command without its '@' and address, for example
                                // "DAC5", under CH{n}_ALARM_MODE. The first argument is the hex
                                // code of the leading character, and '@' gives "40". SetCmd
                                // returns the reply to use in str, and a negative position means
                                // the store failed.
                                string tmpStr = cstr.Substring(3);
                                io.SetCmd(ref chkSumPos, string.Format("{0:X2}", System.Convert.ToByte(cstr[0])), "CH" + chIndex.ToString() + "_ALARM_MODE", tmpStr, ref str);
                                if (chkSumPos < 0)
                                {
                                    ret = 15;
                                }
                                else
                                {
                                    ret = 0;
                                }
                            }

                            // Online, the device reply replaces str, and ret comes from the
                            // transfer. Offline, the reply given by SetCmd is checked instead.
                            if (!io.isOffline)
                            {
                                ret = IOAPI.doDCONCmd(io, p, ref cmdLen, p.cmd, ref str, ref tOut);
                            }
                            if (ret == 0)
                            {
                                p.responseTime = tOut;

                                p.rec = str;
                                // A '!' reply is success. Anything else gives 12.
                                if (str[0] == '!')
                                {
                                }
                                else
                                {
                                    ret = 12;
                                }
                            }
                        }
                    }
                    break;
                case 1:
                case 2:
                case 3:
                    {
                        // The default coil is 0x140 + chIndex, so channel 3 gives 0x143.
                        // GetModbusCmd can replace it.
                        ushort addressNO = 0x00, addressNO_1 = (ushort)(0x140 + chIndex);
                        string strReplace = string.Empty;

                        // When no mapping is found, this only logs. The write below still goes to
                        // the default coil address.
                        if (!ModbusTool.GetModbusCmd(io, ref p, chIndex, 1, ref addressNO, ref addressNO_1))
                        {
                            Document.TLog(io.module.ID, p.cmdName + " not supported");
                        }

                        // Writing false to the channel's coil is what disables its alarm on this
                        // path.
                        ret = ModFun.modWriteSingleCoil(io, ref p, addressNO_1, false);
                    }

                    break;

                default:
                    ret = 13;
                    break;
            }
            return ret;
        }
    }
}
