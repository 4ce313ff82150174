/*
 * Builds short ASCII commands for an RU_87 module, sends each one through IOAPI.doDCONCmd and
 * parses the reply. The commands cover slot IDs, slot firmware numbers, slot command strings and
 * counters, the reset time, continuous mode and the DIP switch. Every command starts with '~' or
 * '$', then io.netAddress as two upper-case hex digits, then letters and arguments, with slot
 * numbers written as hex digits. Every Get method except GetETConfig sends only when
 * io.useProtocol is below LANNOTRA_RU87P2RNET_NORMAL_MODE. Every Set method sends only for
 * LANNOTRA_RU87P2R8K_NORMAL_MODE and LANNOTRA_RU87P2R. Replies are checked for a leading '!',
 * fields are read from index 3 on, and most methods copy the sent command, response time and reply
 * into the CmdDebug record.
 */
using System;
namespace LANNOTRA
{
    public static class RU87Protocol
    {
        /// <summary>
        /// Picks the query suffix from the slot type, with SLOT_RU87PM, SLOT_RU87PL and SLOT_RU87PG
        /// each mapping to its own three-letter code after $AA, so netAddress 0x05 with SLOT_RU87PG
        /// sends "$05XTG". It runs without a protocol check, and p.responseTime and p.rec are not
        /// updated here.
        /// </summary>
        public static short GetETConfig(CIO io, ref CmdDebug p, short type, ref string configStr)
        {
            short iCh = -1, insLen = 0, resTime = 0;
            string cmd = string.Empty, rec = string.Empty;
            p.cmdType = (short)Var.dType.analog_get;
            switch (type)
            {
                case (short)RU87SlotType.SLOT_RU87PM:
                    cmd = string.Format("${0:X2}XTI", io.netAddress);
                    break;
                case (short)RU87SlotType.SLOT_RU87PL:
                    cmd = string.Format("${0:X2}XTM", io.netAddress);
                    break;
                case (short)RU87SlotType.SLOT_RU87PG:
                    cmd = string.Format("${0:X2}XTG", io.netAddress);
                    break;
            }
            p.cmd = cmd;
            iCh = IOAPI.doDCONCmd(io, p, ref insLen, cmd, ref rec, ref resTime); //执行命令
            if (iCh == Var.LANNOTRA_SUCCESS)
            {
                if (rec[0] == '!')
                {
                    // Taking the reply from index 3 skips the '!' and the two characters after it,
                    // and the whole rest of the reply becomes configStr.
                    configStr = rec.Substring(3);
                    iCh = Var.LANNOTRA_SUCCESS;
                }
                else
                    iCh = (short)Error.ERR_RETURN_COMMAND;
            }
            return iCh;
        }
        /// <summary>
        /// Sends ~AA HN and the slot as one hex digit, so netAddress 1 and slot 10 give "~01HNA".
        /// On a '!' reply, tempID receives everything after the first three reply characters, and
        /// on any failure tempID is left as it was.
        /// </summary>
        public static short GetHotSwapSlotID(CIO io, ref CmdDebug p, short slotIndex, ref string tempID)
        {
            short insLen = 0, resTime = 0, IOStatus = 0;
            p.cmdType = (short)Var.dType.digital_write;
            // Protocol values at or above LANNOTRA_RU87P2RNET_NORMAL_MODE are refused with
            // ERR_IO_STATUS before anything is sent, and every Get method in this class except
            // GetETConfig uses the same ordering test.
            if (io.useProtocol < (short)Protocol.FirmUseProtocol.LANNOTRA_RU87P2RNET_NORMAL_MODE)
            {
                string cmd = string.Empty, rec = string.Empty;
                if (io.module.moduleType == CIO.ModuleType.RU_87)
                {
                    cmd = string.Format("~{0:X2}HN{1:X1}", io.netAddress, slotIndex);
                }
                p.cmd = cmd;
                // insLen and resTime are passed by ref, and only resTime is used afterwards, as
                // p.responseTime.
                IOStatus = IOAPI.doDCONCmd(io, p, ref insLen, cmd, ref rec, ref resTime);     //执行命令
                if (IOStatus == Var.LANNOTRA_SUCCESS) //命令执行成功
                {
                    p.responseTime = resTime;
                    p.rec = rec;
                    if (rec[0] == '!')
                    {
                        tempID = rec.Substring(3);
                        IOStatus = Var.LANNOTRA_SUCCESS;
                    }
                    else
                        IOStatus = (short)Error.ERR_RETURN_COMMAND;
                }
            }
            else
            {
                IOStatus = (short)Error.ERR_IO_STATUS;
            }
            return IOStatus;
        }

        /// <summary>
        /// Writes a slot ID as ~AA HO, then the slot digit, then tempid appended exactly as given,
        /// with no length or content check. GetSlotEEPID reads the ID back with HM.
        /// </summary>
        public static short WriteSlotEEPID(CIO io, ref CmdDebug p, short slotIndex, string tempid)
        {
            short insLen = 0, resTime = 0, IOStatus = 0;
            // Only LANNOTRA_RU87P2R8K_NORMAL_MODE and LANNOTRA_RU87P2R send the command, and the
            // two RU87P2RNET modes return ERR_IO_STATUS. Any other protocol value, or a module
            // that is not RU_87, leaves the switch with IOStatus still 0 and sends nothing. Every
            // Set method below uses the same switch shape.
            switch (io.useProtocol)
            {
                case (short)Protocol.FirmUseProtocol.LANNOTRA_RU87P2R8K_NORMAL_MODE:
                case (short)Protocol.FirmUseProtocol.LANNOTRA_RU87P2R:
                    if (io.module.moduleType == CIO.ModuleType.RU_87)
                    {
                        string cmd = string.Empty, rec = string.Empty;
                        if (io.module.moduleType == CIO.ModuleType.RU_87)
                        {
                            cmd = string.Format("~{0:X2}HO{1:X1}{2}", io.netAddress, slotIndex, tempid);
                        }
                        p.cmd = cmd;
                        IOStatus = IOAPI.doDCONCmd(io, p, ref insLen, cmd, ref rec, ref resTime);     //执行命令
                        if (IOStatus == Var.LANNOTRA_SUCCESS) //命令执行成功
                        {
                            p.responseTime = resTime;
                            p.rec = rec;
                            // Only the leading '!' is checked here, and the rest of the reply is
                            // kept in p.rec without being parsed.
                            if (rec[0] != '!')
                            {
                                IOStatus = (short)Error.ERR_RETURN_COMMAND;
                            }
                        }
                        return IOStatus;
                    }
                    else //现在还没使用Picotrol-87P2R的新协议，只使用Picotrol-87P2R的老协议50 以上，所以还不能用8K字符串
                        break;
                case (short)Protocol.FirmUseProtocol.LANNOTRA_RU87P2RNET_NORMAL_MODE:
                case (short)Protocol.FirmUseProtocol.LANNOTRA_RU87P2RNET2_NORMAL_MODE:
                    IOStatus = (short)Error.ERR_IO_STATUS;
                    break; // 不支持以太网命令
            }
            return IOStatus;
        }

        /// <summary>
        /// Reads a slot's stored ID with ~AA HM and the slot digit, and the ID is the reply after
        /// its first three characters. It is the read side of what WriteSlotEEPID sends with HO.
        /// </summary>
        public static short GetSlotEEPID(CIO io, ref CmdDebug p, short slotIndex, ref string tempID)
        {
            short insLen = 0, resTime = 0, IOStatus = 0;
            p.cmdType = (short)Var.dType.analog_get;
            if (io.useProtocol < (short)Protocol.FirmUseProtocol.LANNOTRA_RU87P2RNET_NORMAL_MODE)
            {
                string cmd = string.Empty, rec = string.Empty;
                if (io.module.moduleType == CIO.ModuleType.RU_87)
                {
                    cmd = string.Format("~{0:X2}HM{1:X1}", io.netAddress, slotIndex);
                }
                p.cmd = cmd;
                IOStatus = IOAPI.doDCONCmd(io, p, ref insLen, cmd, ref rec, ref resTime);     //执行命令
                if (IOStatus == Var.LANNOTRA_SUCCESS) //命令执行成功
                {
                    p.responseTime = resTime;
                    p.rec = rec;
                    if (rec[0] == '!')
                    {
                        tempID = rec.Substring(3);
                        IOStatus = Var.LANNOTRA_SUCCESS;
                    }
                    else
                        IOStatus = (short)Error.ERR_RETURN_COMMAND;
                }
            }
            else
            {
                IOStatus = (short)Error.ERR_IO_STATUS;
            }
            return IOStatus;
        }

        /// <summary>
        /// Sends ~AA CF, the slot digit and verLng as at least four upper-case hex digits, so
        /// verLng 0x0203 becomes "0203". GetEEPSlotFirm sends the same CF code without the number
        /// to read the value back.
        /// </summary>
        public static short SetEEPSlotFirm(CIO io, ref CmdDebug p, short slotIndex, uint verLng)
        {
            short insLen = 0, resTime = 0, IOStatus = 0;
            p.cmdType = (short)Var.dType.analog_set;
            switch (io.useProtocol)
            {
                case (short)Protocol.FirmUseProtocol.LANNOTRA_RU87P2R8K_NORMAL_MODE:
                case (short)Protocol.FirmUseProtocol.LANNOTRA_RU87P2R:
                    if (io.module.moduleType == CIO.ModuleType.RU_87)
                    {
                        string cmd = string.Empty, rec = string.Empty;
                        if (io.module.moduleType == CIO.ModuleType.RU_87)
                        {
                            cmd = string.Format("~{0:X2}CF{1:X1}{2:X4}", io.netAddress, slotIndex, verLng);
                        }
                        p.cmd = cmd;
                        IOStatus = IOAPI.doDCONCmd(io, p, ref insLen, cmd, ref rec, ref resTime);     //执行命令
                        if (IOStatus == Var.LANNOTRA_SUCCESS) //命令执行成功
                        {
                            p.responseTime = resTime;
                            p.rec = rec;
                            if (rec[0] != '!')
                            {
                                IOStatus = (short)Error.ERR_RETURN_COMMAND;
                            }
                        }
                        return IOStatus;
                    }
                    else //现在还没使用Picotrol-87P2R的新协议，只使用Picotrol-87P2R的老协议50 以上，所以还不能用8K字符串
                        break;
                case (short)Protocol.FirmUseProtocol.LANNOTRA_RU87P2RNET_NORMAL_MODE:
                case (short)Protocol.FirmUseProtocol.LANNOTRA_RU87P2RNET2_NORMAL_MODE:
                    IOStatus = (short)Error.ERR_IO_STATUS;
                    break; // 不支持以太网命令
            }
            return IOStatus;
        }
        /// <summary>
        /// Reads a slot's firmware number with ~AA CF and the slot digit. It combines two hex
        /// fields of the '!' reply into verLng as the high part times 0x100 plus the low part.
        /// </summary>
        public static short GetEEPSlotFirm(CIO io, ref CmdDebug p, short slotIndex, ref uint verLng)
        {
            short insLen = 0, resTime = 0, IOStatus = 0;
            short buffSize;
            uint verH, verL;
            p.cmdType = (short)Var.dType.digital_write;
            if (io.useProtocol < (short)Protocol.FirmUseProtocol.LANNOTRA_RU87P2RNET_NORMAL_MODE)
            {
                string cmd = string.Empty, rec = string.Empty;
                if (io.module.moduleType == CIO.ModuleType.RU_87)
                {
                    cmd = string.Format("~{0:X2}CF{1:X1}", io.netAddress, slotIndex);
                }
                p.cmd = cmd;
                IOStatus = IOAPI.doDCONCmd(io, p, ref insLen, cmd, ref rec, ref resTime);     //执行命令
                if (IOStatus == Var.LANNOTRA_SUCCESS) //命令执行成功
                {
                    p.responseTime = resTime;
                    p.rec = rec;
                    if (rec[0] == '!')
                    {
                        buffSize = (short)rec.Length;
                        // A 7-character reply carries a one-digit low part at index 6, and any
                        // other length carries a two-digit one at indexes 6–7; index 5 is never
                        // read. For "!01", then "02", one more character and "3", verH is 0x02,
                        // verL is 0x3 and verLng is 0x203 (515). A reply shorter than 7 characters
                        // makes Substring throw.
                        if (buffSize == 7)
                        {
                            verH = Convert.ToUInt32(rec.Substring(3, 2), 16);
                            verL = Convert.ToUInt32(rec.Substring(6, 1), 16);
                        }
                        else
                        {
                            verH = Convert.ToUInt32(rec.Substring(3, 2), 16);
                            verL = Convert.ToUInt32(rec.Substring(6, 2), 16);
                        }
                        verLng = verH * 0x100 + verL;
                        IOStatus = Var.LANNOTRA_SUCCESS;
                    }
                    else
                        IOStatus = (short)Error.ERR_RETURN_COMMAND;
                }
            }
            else
            {
                IOStatus = (short)Error.ERR_IO_STATUS;
            }
            return IOStatus;
        }

        /// <summary>
        /// Fetches one stored command string from a slot with ~AA HG, the slot digit and
        /// addressIndex as two hex digits. It checks the string against the reply's checksum and
        /// length and returns it in the same layout SetHotSwapSlotCmd takes. slen, the checksum
        /// byte and a status digit come back as extra outputs.
        /// </summary>
        public static short GetHotSwapSlotCMD(CIO io, ref CmdDebug p, short slotIndex, short addressIndex, ref short cmdStatus, ref string cmdStr, ref byte schk, ref short slen)
        {
            short insLen = 0, resTime = 0, IOStatus = 0;
            int buffSize = 0;
            p.cmdType = (short)Var.dType.analog_get;
            if (io.useProtocol < (short)Protocol.FirmUseProtocol.LANNOTRA_RU87P2RNET_NORMAL_MODE)
            {
                byte[] byteArr;
                string cmd = string.Empty, rec = string.Empty;
                if (io.module.moduleType == CIO.ModuleType.RU_87)
                {
                    cmd = string.Format("~{0:X2}HG{1:X1}{2:X2}", io.netAddress, slotIndex, addressIndex);
                }
                p.cmd = cmd;
                IOStatus = IOAPI.doDCONCmd(io, p, ref insLen, cmd, ref rec, ref resTime);     //执行命令
                if (IOStatus == Var.LANNOTRA_SUCCESS) //命令执行成功
                {
                    p.responseTime = resTime;
                    p.rec = rec;
                    if (rec[0] == '!')
                    {
                        // The reply is read as follows: indexes 3–4 hold slen in hex; the payload
                        // runs from index 5 through index Length-5; indexes Length-4 and Length-3
                        // hold the checksum in hex; the last character is the status digit. A
                        // 20-character reply gives the payload Substring(5, 11), indexes 5–15.
                        slen = Convert.ToInt16(rec.Substring(3, 2), 16);
                        buffSize = rec.Length;
                        schk = (byte)(Convert.ToInt16(rec.Substring(buffSize - 4, 2), 16) & 0xff); //Schk
                        byteArr = IOAPI.Str2AscArr(rec.Substring(5, buffSize - 9)); //asciiString =*&TAB00
                        // The checksum is the sum of all payload bytes, kept to 8 bits by the byte
                        // cast, so bytes 0x7E, 0x90 and 0x10 sum to 0x11E and compare as 0x1E.
                        byte chk = 0x00;
                        for (int i = 0; i < byteArr.Length; i++)
                        {
                            chk = (byte)(chk + byteArr[i]);
                        }
                        chk = (byte)(chk & 0xff);
                        // The checksum is compared before the length, so a reply that fails both
                        // reports ERR_CHECKSUM_CALCULATE. Either failure returns at once with slen
                        // and schk already overwritten but cmdStr and cmdStatus untouched.
                        if (schk != chk)
                        {
                            IOStatus = (short)Error.ERR_CHECKSUM_CALCULATE;
                            return IOStatus;
                        }
                        if (slen != byteArr.Length)
                        {
                            IOStatus = (short)Error.ERR_RETURN_COMMAND;
                            return IOStatus;   //返回命令异常
                        }
                        // cmdStr is rebuilt in four parts: the first payload byte in two hex
                        // digits; slen-3 reply characters from index 6; the second-to-last payload
                        // byte in two hex digits; the last payload byte as a character. With slen
                        // 8 the middle part is five characters from index 6, and slen below 3
                        // makes Substring throw.
                        cmdStr = String.Format("{0:X2}", byteArr[0]) + rec.Substring(6, slen - 3) + String.Format("{0:X2}", byteArr[byteArr.Length - 2]) + Convert.ToChar(byteArr[byteArr.Length - 1]);
                        // cmdStatus is the last reply character read as one hex digit, from 0 to
                        // 15.
                        cmdStatus = Convert.ToInt16(rec.Substring(buffSize - 1, 1), 16);
                        IOStatus = Var.LANNOTRA_SUCCESS;
                    }
                    else
                        IOStatus = (short)Error.ERR_RETURN_COMMAND;
                }
            }
            else
            {
                IOStatus = (short)Error.ERR_IO_STATUS;
            }
            return IOStatus;
        }
        /// <summary>
        /// Sends a command string to a slot wrapped with a length prefix and a checksum, as ~AA HR
        /// when reSend is above 0 or ~AA HC otherwise, then the slot digit and the wrapped text.
        /// cmdStr needs two parts: a two-hex-digit code at its start, and another two-hex-digit
        /// code just before one final character. That is the layout GetHotSwapSlotCMD returns, and
        /// a cmdStr shorter than five characters makes Substring throw.
        /// </summary>
        public static short SetHotSwapSlotCmd(CIO io, ref CmdDebug p, short slotIndex, short reSend, string cmdStr)
        {
            short insLen = 0, resTime = 0, IOStatus = 0;
            int buffSize = 0;
            int dataSum = 0;
            int cmdCode = 0;
            int endCode = 0;
            string tmpStr = string.Empty;
            string dataStr = string.Empty;
            p.cmdType = (short)Var.dType.analog_set;
            switch (io.useProtocol)
            {
                case (short)Protocol.FirmUseProtocol.LANNOTRA_RU87P2R8K_NORMAL_MODE:
                case (short)Protocol.FirmUseProtocol.LANNOTRA_RU87P2R:
                    if (io.module.moduleType == CIO.ModuleType.RU_87)
                    {
                        string cmd = string.Empty, rec = string.Empty;
                        if (io.module.moduleType == CIO.ModuleType.RU_87)
                        {
                            buffSize = cmdStr.Length;
                            cmdCode = Convert.ToInt16(cmdStr.Substring(0, 2), 16);   //开始符号固定为~
                            endCode = Convert.ToInt16(cmdStr.Substring(buffSize - 3, 2), 16);         //做标志符号
                            // dataStr is the text between the two hex codes plus the final
                            // character, so for cmdStr "41BC42D" cmdCode is 0x41, endCode is 0x42
                            // and dataStr is "BCD".
                            dataStr = cmdStr.Substring(2, buffSize - 5) + cmdStr.Substring(buffSize - 1, 1);
                            byte[] Arr = IOAPI.Str2AscArr(dataStr);
                            for (int i = 0; i < Arr.Length; i++)
                            {
                                dataSum = dataSum + Arr[i];
                            }
                            // The checksum adds both code values to the byte sum of dataStr and
                            // keeps the low 8 bits, and the prefix is cmdStr.Length-2 in two hex
                            // digits. In the example, a dataStr byte sum of 0xC9 gives csLen
                            // 0x41+0xC9+0x42 = 0x14C, and tmpStr becomes "05" + "41BC42D" + "4C".
                            int csLen = cmdCode + dataSum + endCode;
                            tmpStr = string.Format("{0:X2}{1}{2:X2}", buffSize - 2, cmdStr, csLen & 0xff);
                            if (reSend > 0)
                                cmd = string.Format("~{0:X2}HR{1:X1}{2}", io.netAddress, slotIndex, tmpStr);
                            else
                                cmd = string.Format("~{0:X2}HC{1:X1}{2}", io.netAddress, slotIndex, tmpStr);
                        }
                        p.cmd = cmd;
                        IOStatus = IOAPI.doDCONCmd(io, p, ref insLen, cmd, ref rec, ref resTime);     //执行命令
                        if (IOStatus == Var.LANNOTRA_SUCCESS) //命令执行成功
                        {
                            p.responseTime = resTime;
                            p.rec = rec;
                            if (rec[0] != '!')
                            {
                                IOStatus = (short)Error.ERR_RETURN_COMMAND;
                            }
                        }
                        return IOStatus;
                    }
                    else //现在还没使用Picotrol-87P2R的新协议，只使用Picotrol-87P2R的老协议50 以上，所以还不能用8K字符串
                        break;
                case (short)Protocol.FirmUseProtocol.LANNOTRA_RU87P2RNET_NORMAL_MODE:
                case (short)Protocol.FirmUseProtocol.LANNOTRA_RU87P2RNET2_NORMAL_MODE:
                    IOStatus = (short)Error.ERR_IO_STATUS;
                    break; // 不支持以太网命令
            }
            return IOStatus;
        }

        /// <summary>
        /// Reads a slot's status with ~AA HZ and the slot digit, and status is the two hex
        /// characters at reply indexes 3–4, so "!0105" gives 5.
        /// </summary>
        public static short GetHotSwapSlotStatus(CIO io, ref CmdDebug p, short slotIndex, ref short status)
        {
            short insLen = 0, resTime = 0, IOStatus = 0;
            p.cmdType = (short)Var.dType.digital_write;
            if (io.useProtocol < (short)Protocol.FirmUseProtocol.LANNOTRA_RU87P2RNET_NORMAL_MODE)
            {
                string cmd = string.Empty, rec = string.Empty;
                if (io.module.moduleType == CIO.ModuleType.RU_87)
                {
                    cmd = string.Format("~{0:X2}HZ{1:X1}", io.netAddress, slotIndex);
                }
                p.cmd = cmd;
                IOStatus = IOAPI.doDCONCmd(io, p, ref insLen, cmd, ref rec, ref resTime);     //执行命令
                if (IOStatus == Var.LANNOTRA_SUCCESS) //命令执行成功
                {
                    p.responseTime = resTime;
                    p.rec = rec;
                    if (rec[0] == '!')
                    {
                        status = Convert.ToInt16(rec.Substring(3, 2), 16);
                        IOStatus = Var.LANNOTRA_SUCCESS;
                    }
                    else
                        IOStatus = (short)Error.ERR_RETURN_COMMAND;
                }
            }
            else
            {
                IOStatus = (short)Error.ERR_IO_STATUS;
            }
            return IOStatus;
        }

        /// <summary>
        /// Reads the reset time with ~AA RC and takes reply indexes 3–4 as hex. Only on success is
        /// the value stored in the module description under RUIO_RESET_TIME with an "ms" suffix, so
        /// "!0132" gives 50 and "50ms". SetHotSwapIOResetTime writes the same RC code with the
        /// value appended.
        /// </summary>
        public static short GetHotSwapIOResetTime(CIO io, ref CmdDebug p, ref short resetTime)
        {
            short insLen = 0, resTime = 0, IOStatus = 0;
            p.cmdType = (short)Var.dType.analog_get;
            if (io.useProtocol < (short)Protocol.FirmUseProtocol.LANNOTRA_RU87P2RNET_NORMAL_MODE)
            {
                string cmd = string.Empty, rec = string.Empty;
                if (io.module.moduleType == CIO.ModuleType.RU_87)
                {
                    cmd = string.Format("~{0:X2}RC", io.netAddress);
                }
                p.cmd = cmd;
                IOStatus = IOAPI.doDCONCmd(io, p, ref insLen, cmd, ref rec, ref resTime);     //执行命令
                if (IOStatus == Var.LANNOTRA_SUCCESS) //命令执行成功
                {
                    p.responseTime = resTime;
                    p.rec = rec;
                    if (rec[0] == '!')
                    {
                        resetTime = Convert.ToInt16(rec.Substring(3, 2), 16);
                        IOStatus = Var.LANNOTRA_SUCCESS;
                        io.UpdateDescr(ref io, "RUIO_RESET_TIME", resetTime.ToString() + "ms");
                    }
                    else
                        IOStatus = (short)Error.ERR_RETURN_COMMAND;
                }
            }
            else
            {
                IOStatus = (short)Error.ERR_IO_STATUS;
            }
            return IOStatus;
        }

        /// <summary>
        /// Reads a slot's firmware number with ~AA HF and the slot digit, parsing the '!' reply
        /// exactly as GetEEPSlotFirm does. A 7-character reply takes the low part from index 6
        /// alone and longer ones from indexes 6–7, so a high part 0x01 and a low part 0x20 give
        /// 0x120 (288).
        /// </summary>
        public static short GetHotSwapSlotFirm(CIO io, ref CmdDebug p, short slotIndex, ref uint verLng)
        {
            short insLen = 0, resTime = 0, IOStatus = 0;
            //Picotrol-87P2R的V2.2中文版另外增加一条8K命令专门用来读韧体版本，先只支持32个槽中加以判断，暂时可以用8E读同样的结果假设的话
            short buffSize;
            uint verH, verL;
            p.cmdType = (short)Var.dType.digital_write;
            if (io.useProtocol < (short)Protocol.FirmUseProtocol.LANNOTRA_RU87P2RNET_NORMAL_MODE)
            {
                string cmd = string.Empty, rec = string.Empty;
                if (io.module.moduleType == CIO.ModuleType.RU_87)
                {
                    cmd = string.Format("~{0:X2}HF{1:X1}", io.netAddress, slotIndex);
                }
                p.cmd = cmd;
                IOStatus = IOAPI.doDCONCmd(io, p, ref insLen, cmd, ref rec, ref resTime);     //执行命令
                if (IOStatus == Var.LANNOTRA_SUCCESS) //命令执行成功
                {
                    p.responseTime = resTime;
                    p.rec = rec;
                    if (rec[0] == '!')
                    {
                        buffSize = (short)rec.Length;
                        if (buffSize == 7)
                        {
                            verH = Convert.ToUInt32(rec.Substring(3, 2), 16);
                            verL = Convert.ToUInt32(rec.Substring(6, 1), 16);
                        }
                        else
                        {
                            verH = Convert.ToUInt32(rec.Substring(3, 2), 16);
                            verL = Convert.ToUInt32(rec.Substring(6, 2), 16);
                        }
                        verLng = verH * 0x100 + verL;
                        IOStatus = Var.LANNOTRA_SUCCESS;
                    }
                    else
                        IOStatus = (short)Error.ERR_RETURN_COMMAND;
                }
            }
            else
            {
                IOStatus = (short)Error.ERR_IO_STATUS;
            }
            return IOStatus;
        }
        /// <summary>
        /// Writes the reset time as ~AA RC followed by resetTime in at least two upper-case hex
        /// digits, so 50 is sent as "32". The value is sent without a range check.
        /// </summary>
        public static short SetHotSwapIOResetTime(CIO io, ref CmdDebug p, short resetTime)
        {
            short insLen = 0, resTime = 0, IOStatus = 0;
            p.cmdType = (short)Var.dType.analog_set;
            switch (io.useProtocol)
            {
                case (short)Protocol.FirmUseProtocol.LANNOTRA_RU87P2R8K_NORMAL_MODE:
                case (short)Protocol.FirmUseProtocol.LANNOTRA_RU87P2R:
                    if (io.module.moduleType == CIO.ModuleType.RU_87)
                    {
                        string cmd = string.Empty, rec = string.Empty;
                        if (io.module.moduleType == CIO.ModuleType.RU_87)
                        {
                            cmd = string.Format("~{0:X2}RC{1:X2}", io.netAddress, resetTime);
                        }
                        p.cmd = cmd;
                        IOStatus = IOAPI.doDCONCmd(io, p, ref insLen, cmd, ref rec, ref resTime);     //执行命令
                        if (IOStatus == Var.LANNOTRA_SUCCESS) //命令执行成功
                        {
                            p.responseTime = resTime;
                            p.rec = rec;
                            if (rec[0] != '!')
                            {
                                IOStatus = (short)Error.ERR_RETURN_COMMAND;
                            }
                        }
                        return IOStatus;
                    }
                    else //现在还没使用Picotrol-87P2R的新协议，只使用Picotrol-87P2R的老协议50 以上，所以还不能用8K字符串
                        break;
                case (short)Protocol.FirmUseProtocol.LANNOTRA_RU87P2RNET_NORMAL_MODE:
                case (short)Protocol.FirmUseProtocol.LANNOTRA_RU87P2RNET2_NORMAL_MODE:
                    IOStatus = (short)Error.ERR_IO_STATUS;
                    break; // 不支持以太网命令
            }
            return IOStatus;
        }
        /// <summary>
        /// Sends $AA E followed by flag as at least one hex digit, so flag 1 at netAddress 1 gives
        /// "$01E1". Any '!' reply counts as success, and nothing else is read from it.
        /// </summary>
        public static short Set87PContinous(CIO io, ref CmdDebug p, short flag)
        {
            short insLen = 0, resTime = 0, IOStatus = 0;
            p.cmdType = (short)Var.dType.analog_set;
            switch (io.useProtocol)
            {
                case (short)Protocol.FirmUseProtocol.LANNOTRA_RU87P2R8K_NORMAL_MODE:
                case (short)Protocol.FirmUseProtocol.LANNOTRA_RU87P2R:
                    if (io.module.moduleType == CIO.ModuleType.RU_87)
                    {
                        string cmd = string.Empty, rec = string.Empty;
                        if (io.module.moduleType == CIO.ModuleType.RU_87)
                        {
                            cmd = string.Format("${0:X2}E{1:X1}", io.netAddress, flag);
                        }
                        p.cmd = cmd;
                        IOStatus = IOAPI.doDCONCmd(io, p, ref insLen, cmd, ref rec, ref resTime);     //执行命令
                        if (IOStatus == Var.LANNOTRA_SUCCESS) //命令执行成功
                        {
                            p.responseTime = resTime;
                            p.rec = rec;
                            if (rec[0] != '!')
                            {
                                IOStatus = (short)Error.ERR_RETURN_COMMAND;
                            }
                        }
                        return IOStatus;
                    }
                    else //现在还没使用Picotrol-87P2R的新协议，只使用Picotrol-87P2R的老协议50 以上，所以还不能用8K字符串
                        break;
                case (short)Protocol.FirmUseProtocol.LANNOTRA_RU87P2RNET_NORMAL_MODE:
                case (short)Protocol.FirmUseProtocol.LANNOTRA_RU87P2RNET2_NORMAL_MODE:
                    IOStatus = (short)Error.ERR_IO_STATUS;
                    break; // 不支持以太网命令
            }
            return IOStatus;
        }

        /// <summary>
        /// Sends ~AA HS with the slot digit when flag is 1, and ~AA HE for every other flag value.
        /// </summary>
        public static short SetHotSwapSlotCmdFlag(CIO io, ref CmdDebug p, short slotIndex, short flag)
        {
            short insLen = 0, resTime = 0, IOStatus = 0;
            p.cmdType = (short)Var.dType.analog_set;
            switch (io.useProtocol)
            {
                case (short)Protocol.FirmUseProtocol.LANNOTRA_RU87P2R8K_NORMAL_MODE:
                case (short)Protocol.FirmUseProtocol.LANNOTRA_RU87P2R:
                    if (io.module.moduleType == CIO.ModuleType.RU_87)
                    {
                        string cmd = string.Empty, rec = string.Empty;
                        if (io.module.moduleType == CIO.ModuleType.RU_87)
                        {
                            if (flag == 1)    //主机处理
                            {
                                cmd = string.Format("~{0:X2}HS{1:X1}", io.netAddress, slotIndex);
                            }
                            else    //主机处理
                            {
                                cmd = string.Format("~{0:X2}HE{1:X1}", io.netAddress, slotIndex);
                            }
                        }
                        p.cmd = cmd;
                        IOStatus = IOAPI.doDCONCmd(io, p, ref insLen, cmd, ref rec, ref resTime);     //执行命令
                        if (IOStatus == Var.LANNOTRA_SUCCESS) //命令执行成功
                        {
                            p.responseTime = resTime;
                            p.rec = rec;
                            // After a '?' retry, p.cmd holds the HE command, but p.rec and
                            // p.responseTime still describe the first exchange.
                            if (rec[0] == '!')
                            {
                                IOStatus = Var.LANNOTRA_SUCCESS;
                            }
                            else
                            {
                                // A '?' reply is followed by one more HE request whatever flag
                                // was, and the status of that second exchange is returned. Any
                                // other reply that is neither '!' nor '?' returns LANNOTRA_SUCCESS without
                                // a further check.
                                if (rec[0] == '?')
                                {
                                    cmd = string.Format("~{0:X2}HE{1:X1}", io.netAddress, slotIndex);
                                    p.cmd = cmd;
                                    IOStatus = IOAPI.doDCONCmd(io, p, ref insLen, cmd, ref rec, ref resTime);     //执行命令   
                                }
                            }
                        }
                        return IOStatus;
                    }
                    else //现在还没使用Picotrol-87P2R的新协议，只使用Picotrol-87P2R的老协议50 以上，所以还不能用8K字符串
                        break;
                case (short)Protocol.FirmUseProtocol.LANNOTRA_RU87P2RNET_NORMAL_MODE:
                case (short)Protocol.FirmUseProtocol.LANNOTRA_RU87P2RNET2_NORMAL_MODE:
                    IOStatus = (short)Error.ERR_IO_STATUS;
                    break; // 不支持以太网命令
            }
            return IOStatus;
        }
        /// <summary>
        /// Reads a slot's command counter with ~AA HT and the slot digit, and cmdCnt takes reply
        /// indexes 3–4 as hex, from 0 to 255.
        /// </summary>
        public static short GetHotSwapSlotCmdCnt(CIO io, ref CmdDebug p, short slotIndex, ref ushort cmdCnt)
        {
            short insLen = 0, resTime = 0, IOStatus = 0;
            p.cmdType = (short)Var.dType.analog_get;
            if (io.useProtocol < (short)Protocol.FirmUseProtocol.LANNOTRA_RU87P2RNET_NORMAL_MODE)
            {
                string cmd = string.Empty, rec = string.Empty;
                if (io.module.moduleType == CIO.ModuleType.RU_87)
                {
                    cmd = string.Format("~{0:X2}HT{1:X1}", io.netAddress, slotIndex);
                }
                p.cmd = cmd;
                IOStatus = IOAPI.doDCONCmd(io, p, ref insLen, cmd, ref rec, ref resTime);     //执行命令
                if (IOStatus == Var.LANNOTRA_SUCCESS) //命令执行成功
                {
                    p.responseTime = resTime;
                    p.rec = rec;
                    if (rec[0] == '!')
                    {
                        cmdCnt = Convert.ToUInt16(rec.Substring(3, 2), 16);
                        IOStatus = Var.LANNOTRA_SUCCESS;
                    }
                    else
                        IOStatus = (short)Error.ERR_RETURN_COMMAND;
                }
            }
            else
            {
                IOStatus = (short)Error.ERR_IO_STATUS;
            }
            return IOStatus;
        }
        /// <summary>
        /// Writes the counter with the same HT code plus cmdCnt in at least two hex digits, so
        /// cmdCnt 18 sends "12" after the slot digit. GetHotSwapSlotCmdCnt reads the counter back
        /// from two hex digits.
        /// </summary>
        public static short SetHotSwapSlotCmdCnt(CIO io, ref CmdDebug p, short slotIndex, ushort cmdCnt)
        {
            short insLen = 0, resTime = 0, IOStatus = 0;
            p.cmdType = (short)Var.dType.analog_set;
            switch (io.useProtocol)
            {
                case (short)Protocol.FirmUseProtocol.LANNOTRA_RU87P2R8K_NORMAL_MODE:
                case (short)Protocol.FirmUseProtocol.LANNOTRA_RU87P2R:
                    if (io.module.moduleType == CIO.ModuleType.RU_87)
                    {
                        string cmd = string.Empty, rec = string.Empty;
                        if (io.module.moduleType == CIO.ModuleType.RU_87)
                        {
                            cmd = string.Format("~{0:X2}HT{1:X1}{2:X2}", io.netAddress, slotIndex, cmdCnt);
                        }
                        p.cmd = cmd;
                        IOStatus = IOAPI.doDCONCmd(io, p, ref insLen, cmd, ref rec, ref resTime);     //执行命令
                        if (IOStatus == Var.LANNOTRA_SUCCESS) //命令执行成功
                        {
                            p.responseTime = resTime;
                            p.rec = rec;
                            if (rec[0] != '!')
                            {
                                IOStatus = (short)Error.ERR_RETURN_COMMAND;
                            }
                        }
                        return IOStatus;
                    }
                    else //现在还没使用Picotrol-87P2R的新协议，只使用Picotrol-87P2R的老协议50 以上，所以还不能用8K字符串
                        break;
                case (short)Protocol.FirmUseProtocol.LANNOTRA_RU87P2RNET_NORMAL_MODE:
                case (short)Protocol.FirmUseProtocol.LANNOTRA_RU87P2RNET2_NORMAL_MODE:
                    IOStatus = (short)Error.ERR_IO_STATUS;
                    break; // 不支持以太网命令
            }
            return IOStatus;
        }
        /// <summary>
        /// Reads the DIP switch with $AA L, and the two hex characters at reply indexes 3–4 are
        /// inverted bit by bit before being returned.
        /// </summary>
        public static short GetRUDipSwitch(CIO io, ref CmdDebug p, ref byte dipVal, byte[] dipBit)
        {
            short insLen = 0, resTime = 0, IOStatus = 0;
            p.cmdType = (short)Var.dType.digital_write;
            if (io.useProtocol < (short)Protocol.FirmUseProtocol.LANNOTRA_RU87P2RNET_NORMAL_MODE)
            {
                string cmd = string.Empty, rec = string.Empty;
                if (io.module.moduleType == CIO.ModuleType.RU_87)
                {
                    cmd = string.Format("${0:X2}L", io.netAddress);
                }
                p.cmd = cmd;
                IOStatus = IOAPI.doDCONCmd(io, p, ref insLen, cmd, ref rec, ref resTime);     //执行命令
                if (IOStatus == Var.LANNOTRA_SUCCESS) //命令执行成功
                {
                    p.responseTime = resTime;
                    p.rec = rec;
                    if (rec[0] == '!')
                    {
                        // ~ works on the int value of the byte, and the byte cast keeps its low 8
                        // bits, so a reported "F0" becomes 0x0F rather than a negative number.
                        dipVal = (byte)(~Convert.ToByte(rec.Substring(3, 2), 16)); //为了拨码等于1等于ON和软件保持一致，你那边所有的设计和应用都是以1就是ON和OFF为设计思路
                        // dipVal and the count 8 are passed to Protocol.toBinary together with the
                        // caller's dipBit array, which this method neither creates nor sizes.
                        Protocol.toBinary(dipVal, 8, dipBit);
                        IOStatus = Var.LANNOTRA_SUCCESS;
                    }
                    else
                        IOStatus = (short)Error.ERR_RETURN_COMMAND;
                }
            }
            else
            {
                IOStatus = (short)Error.ERR_IO_STATUS;
            }
            return IOStatus;
        }
    }
}
