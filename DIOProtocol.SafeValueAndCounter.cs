/*
 * Reads and writes the digital-output safe value, reads digital inputs and single input counters,
 * reads and writes the counter edge setting, and clears input counters for the module held in a
 * CIO. Each method fills the caller's CmdDebug with a command type, a name, the command text and,
 * after a transfer, the reply and response time. When io.useProtocol is below 1, the methods build
 * ASCII commands and send them through IOAPI.doDCONCmd. Otherwise they use Modbus: they first ask
 * ModbusTool.GetModbusCmd for a mapped address, and when it has none they log the command as
 * unsupported and send a hand-built frame through IOAPI.doModbusCmd. The two edge methods use only
 * Modbus calls. Results also go into io.module state (doPattern, piPattern, rtuDO) and
 * descriptions through io.UpdateDescr; return codes are 0, 12 for a reply with the wrong first
 * character, 15 for a missing offline list entry, or the transport's code.
 */
using System;

using System.Timers;
namespace LANNOTRA
{
    public static partial class DIOProtocol
    {
        /// <summary>
        /// Stores a new output safe value, whose bits are the output pattern. The ASCII command
        /// holds only the address and slot, so the value in safe is used by the offline command
        /// list and by the Modbus path. Returns 0, 12 when the reply does not begin with '!', 15
        /// when the offline list entry cannot be stored, or the transport's code.
        /// </summary>
        public static short SetSafeValue(CIO io, ref CmdDebug p, uint safe)
        {
            short timeout = 0, respTime = 0, doBytes = 0, ret = 0;                        
            // doBytes is the number of data bytes the Modbus path sends; it is derived from the
            // output channel count by toByte.
            doBytes = (short)toByte(io.module.doCh);

            // cmdType values in this file: 11 for the two setters, 10 for the two setting readers,
            // -1 for live input and counter readings and 20 for clearing a counter.
            p.cmdType = 11;
            p.cmdName = "DO_SAFE_VALUE";

            // A useProtocol below 1 selects the ASCII command set; any other value selects Modbus.
            if (io.useProtocol < 1)
            {
                string cmd = "", re = string.Empty;
                // With moduleType -1 the command holds only the address, so address 0x01 gives
                // "~015S". Otherwise "S" and the slot are added, so slot 2 gives "~01S25S".
                if (io.module.moduleType == -1) cmd = string.Format("~{0:X2}5S", io.netAddress);
                else cmd = string.Format("~{0:X2}S{1}5S", io.netAddress, io.slotLocate);

                p.cmd = cmd;
                // When an offline command list is kept and the module is not remote8K, the value
                // is written into that list in formats chosen by the output count.
                if (io.hasOfflineCmdList == true && io.module.remote8K == false)
                {
                    int index = -1;
                    string halfSafe = string.Empty, safeStr = string.Empty;
                    // safeStr and halfSafe are the value at a width set by the output count.
                    // Example: safe 0x0A with 6 outputs gives safeStr "0A" and halfSafe "0A00".
                    // With 4 outputs on a module other than 87211/GPS721, safeStr is "A" and
                    // halfSafe is "0A00".
                    if (io.module.doCh <= 4)
                    {
                        if (io.module.ID == "87211" || io.module.ID == "GPS721")
                        {
                            safeStr = string.Format("{0:X1}", safe);
                            halfSafe = safeStr;
                        }
                        else
                        {
                            safeStr = string.Format("{0:X1}", safe);
                            halfSafe = string.Format("{0:X2}00", safe);
                        }
                    }
                    else if (io.module.doCh > 4 && io.module.doCh <= 8)
                    {
                        safeStr = string.Format("{0:X2}", safe);
                        halfSafe = string.Format("{0:X2}00", safe);
                    }
                    else if (io.module.doCh > 8 && io.module.doCh <= 16)
                    {
                        // For these three IDs halfSafe has its two bytes swapped, so safe 0x1234
                        // gives halfSafe "3412" while safeStr stays "1234".
                        if (io.module.ID == "87057" || io.module.ID == "87061" || io.module.ID == "87037")
                            halfSafe = string.Format("{0:X2}{1:X2}", (safe & 0xFF), (safe >> 8 & 0xFF));
                        else
                            halfSafe = string.Format("{0:X4}", safe);
                        safeStr = string.Format("{0:X4}", safe);
                    }
                    else if (io.module.doCh > 16 && io.module.doCh <= 24)
                    {
                        halfSafe = string.Format("{0:X6}", safe);
                        safeStr = halfSafe;
                    }
                    else if (io.module.doCh > 24)
                    {
                        halfSafe = string.Format("{0:X8}", safe);
                        safeStr = halfSafe;
                    }

                    // Modules whose ID begins with "87" also get a COMPARE_DO_SAFE_VALUE entry and
                    // a SET_DO_SAFE_VALUE_EEP entry whose data is "6S" followed by safeStr. The
                    // first argument is the character's code written as two hex digits.
                    if (io.module.ID.Substring(0, 2) == "87")
                    {
                        io.SetCmd(ref index, string.Format("{0:X2}", Convert.ToByte('@')), "COMPARE_DO_SAFE_VALUE", halfSafe, ref re);
                        io.SetCmd(ref index, string.Format("{0:X2}", Convert.ToByte('~')), "SET_DO_SAFE_VALUE_EEP", "6S" + safeStr, ref re);
                    }
                    // index is passed through every SetCmd call, and only its value after this
                    // last call decides the result.
                    io.SetCmd(ref index, string.Format("{0:X2}", Convert.ToByte('@')), "DO_SAFE_VALUE", safeStr, ref re);
                    // A negative index gives 15. Otherwise re is set to "!AA", so the prefix check
                    // below passes as it would for a real reply.
                    if (index < 0) ret = 15;
                    else
                    {
                        re = "!" + io.netAddress.ToString("X2");
                        ret = 0;
                    }
                }
                // Online, the real transfer replaces both ret and re, so the offline result above
                // reaches the caller only when the module is offline.
                if (io.isOffline == false)
                {
                    ret = IOAPI.doDCONCmd(io, p, ref timeout, p.cmd, ref re, ref respTime);
                }
                if (ret == 0)
                {
                    p.responseTime = respTime;
                    p.rec = re;
                    // A successful transport still fails with 12 unless the reply begins with '!'.
                    // An empty reply also gives 12.
                    if (re.StartsWith("!", StringComparison.Ordinal)) return 0;
                    else return 12;
                }
                else return ret;
            }
            else
            {
                ushort coilAddr = 0, coilLen = 0;
                string cmdRsp = "";
                // When no mapping is found, a write-multiple-coils frame (Modbus function 0x0F) is
                // built by hand. coilAddr holds the function code and coilLen the start coil
                // 0x0080. The frame then carries the quantity doCh, the byte count doBytes and the
                // data bytes.
                if (ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref coilAddr, ref coilLen) == false)
                {
                    Document.TLog(io.module.ID, p.cmdName + " not supported");
                    coilAddr = 0x0F; coilLen = 0x80;

                    cmdRsp = string.Empty;
                    // Data bytes go low byte first, separated by spaces with none after the last.
                    // Example: safe 0x1234 with doBytes 2 gives "34 12", and with address 1 and 16
                    // outputs p.cmd becomes "01 0F 00 80 00 10 02 34 12".
                    for (int i = 0; i < doBytes; i++)
                    {
                        if (i == (doBytes - 1)) cmdRsp += string.Format("{0:X2}", (safe >> (8 * i)) & 0xFF);
                        else cmdRsp += string.Format("{0:X2} ", (safe >> (8 * i)) & 0xFF);
                    }
                    p.cmd = string.Format("{0:X2} {1:X2} {2:X2} {3:X2} 00 {4:X2} {5:X2} {6}", io.netAddress, coilAddr, coilLen / 256, coilLen % 256, io.module.doCh, doBytes, cmdRsp);
                    byte[] coilModLen = Protocol.ModbusStrToByte(p.cmd);
                    byte[] rec = new byte[1024];
                    ret = IOAPI.doModbusCmd(io, p, (short)coilModLen.Length, coilModLen, ref timeout, rec, ref respTime);
                    // The reply buffer is turned into text for p.rec whether or not the transfer
                    // worked; ret is returned unchanged.
                    if (ret == 0)
                    {
                        p.responseTime = respTime;
                        p.rec = Protocol.ModbusByteToStr(rec, timeout);
                    }
                    else
                    {
                        p.responseTime = respTime;
                        p.rec = Protocol.ModbusByteToStr(rec, timeout);
                    }
                }
                else
                {
                    // With a mapping, the value is split into doBytes bytes, low byte first.
                    // coilLen from the mapping is passed as the coil start to
                    // ModFun.modWriteCoils.
                    byte[] sts = new byte[doBytes];
                    for (int i = 0; i < doBytes; i++)
                    {
                        sts[i] = (byte)((safe >> (8 * i)) & 0xFF);
                    }
                    ret = ModFun.modWriteCoils(io, ref p, coilLen, (short)io.module.doCh, doBytes, sts);
                }
                return ret;
            }
        }

        /// <summary>
        /// Reads the output safe value into safeValue and spreads it into bitArr, one entry per
        /// output, through Protocol.toBinary. It also records the value in
        /// io.module.doPattern.SafeValue and updates the DO_SAFE_VALUE description. Return codes
        /// match SetSafeValue's.
        /// </summary>
        public static short GetDOSafeValue(CIO io, ref CmdDebug p, ref uint safeValue, byte[] bitArr)
        {
            short timeout = 0, respTime = 0, doBytes = 0, ret = 0;
            int index = -1;
            string safeStr = string.Empty, rec = string.Empty, cmd = string.Empty, halfSafe = string.Empty, descr = string.Empty;
            short reverseFlag = 0;

            doBytes = (short)toByte(io.module.doCh);
            // Fewer than 8 outputs still count as one byte, which keeps the reply slicing below at
            // two hex digits.
            if (io.module.doCh < 8) doBytes = 1;

            // safeValue starts at 0, so the Modbus paths can add bytes into it and a failed read
            // leaves 0.
            safeValue = 0;

            p.cmdType = 10;
            p.cmdName = "DO_SAFE_VALUE";

            if (io.useProtocol < 1)
            {
                string cmdTest = string.Empty;
                // "~AA4S" is the read counterpart of SetSafeValue's "~AA5S", with the same slot
                // form.
                if (io.module.moduleType == -1) cmdTest = string.Format("~{0:X2}4S", io.netAddress);
                else cmdTest = string.Format("~{0:X2}S{1}4S", io.netAddress, io.slotLocate);

                p.cmd = cmdTest;
                if (io.hasOfflineCmdList == true && io.module.remote8K == false)
                {
                    index = -1;
                    // The offline answer is rebuilt from the DO_SAFE_VALUE entry stored by
                    // SetSafeValue; an empty entry or a negative index gives 15.
                    halfSafe = io.GetCmd("DO_SAFE_VALUE", ref index);
                    if (halfSafe == string.Empty || index < 0) ret = 15;
                    else
                    {
                        byte chIndex = Convert.ToByte(halfSafe.Substring(halfSafe.Length - 3, 2), 16);
                        rec = Convert.ToChar(chIndex).ToString();
                        // safeStr keeps the middle of the stored entry, dropping its first two and
                        // last three characters.
                        safeStr = halfSafe.Substring(2, halfSafe.Length - 5);
                        // The stored value is turned into a reply of the form "!AA<value>". This
                        // lets the parsing below handle offline and online answers the same way.
                        // Up to 8 outputs, except on the two single-digit modules, the value is
                        // padded to two hex digits followed by "00".
                        // For example, safeStr "5" with address 1 gives "!010500".
                        if (io.module.ID == "tDA1P1R1" || io.module.ID == "LC221") cmd = string.Format("{0}{1:X2}0{2}00", '!', io.netAddress, safeStr);
                        else
                        {
                            if (io.module.ID == "87211" || io.module.ID == "GPS721") cmd = string.Format("{0}{1:X2}{2}", '!', io.netAddress, safeStr);
                            else if (io.module.doCh <= 8) cmd = string.Format("{0}{1:X2}{2:X2}00", '!', io.netAddress, Convert.ToUInt32(safeStr, 16));
                            else if (io.module.doCh > 8 && io.module.doCh <= 16)
                                cmd = string.Format("{0}{1:X2}{2:X4}", '!', io.netAddress, Convert.ToUInt32(safeStr, 16));
                            else
                                cmd = string.Format("{0}{1:X2}{2:X8}", '!', io.netAddress, Convert.ToUInt32(safeStr, 16));
                        }
                        ret = 0;
                    }
                }

                // Online, the real reply replaces the built one in cmd, and the parsing below
                // reads whichever is there.
                if (io.isOffline == false)
                {
                    ret = IOAPI.doDCONCmd(io, p, ref timeout, p.cmd, ref cmd, ref respTime);
                }
                if (ret == 0)
                {
                    p.responseTime = respTime;
                    p.rec = cmd;

                    // Character 0 is '!' and characters 1 and 2 are the address, so the value
                    // starts at offset 3.
                    if (cmd.StartsWith("!", StringComparison.Ordinal))
                    {
                        // These two modules answer with a single hex digit.
                        if (io.module.ID == "87211" || io.module.ID == "GPS721")
                        {
                            safeValue = Convert.ToUInt32(cmd.Substring(3, 1), 16);
                        }
                        else if (io.module.doCh > 8 && io.module.doCh <= 16)
                        {
                            safeValue = Convert.ToUInt32(cmd.Substring(3, 4), 16);
                            // For these three IDs the byte order of the four digits depends on the
                            // firmware version and, from 0xA200 up, on bit 0x04 of the reverse
                            // flag.
                            if (io.module.ID == "87057" || io.module.ID == "87061" || io.module.ID == "87037")
                            {
                                uint FWUint32 = 0;
                                if (io.isOffline) FWUint32 = 0;
                                else
                                {
                                    string FW = string.Empty;
                                    Protocol.GetFirmware(io, ref FW);
                                    string[] strFW = FW.Split('.');
                                    FWUint32 = 0;
                                    // A version with two dot-separated parts reads as
                                    // DCONDatabase.ToFirmware reads it ("A2.00" gives 0xA200). A
                                    // version with one part is read as a decimal number. Offline,
                                    // the value is 0, which takes the swapped branch.
                                    if (strFW.Length == 2) FWUint32 = (uint) DCONDatabase.ToFirmware(FW);
                                    else if (strFW.Length == 1) FWUint32 = Convert.ToUInt32(FW);
                                }

                                // From firmware 0xA200, GetDIReverseFlag is called with its own
                                // CmdDebug, so p keeps this command's details. With bit 0x04 set
                                // the two bytes are swapped, so reply "!011234" gives 0x3412;
                                // otherwise it gives 0x1234.
                                if (FWUint32 >= 0xA200)
                                {
                                    CmdDebug cd = new CmdDebug("GetDIReverseFlag");
                                    GetDIReverseFlag(io, ref cd, ref reverseFlag);
                                    if ((reverseFlag & 0x04) == 0x04)
                                    {
                                        safeValue = Convert.ToUInt32(cmd.Substring(5, 2) + cmd.Substring(3, 2), 16);
                                    }
                                    else
                                    {
                                        safeValue = Convert.ToUInt32(cmd.Substring(3, 4), 16);
                                    }
                                }
                                else
                                {
                                    // Below 0xA200 the bytes are swapped. This includes offline
                                    // use, where the firmware value is 0.
                                    safeValue = Convert.ToUInt32(cmd.Substring(5, 2) + cmd.Substring(3, 2), 16);
                                }
                            }
                            else
                            {
                                // Other modules with 9 to 16 outputs take doBytes*2 digits, so
                                // "!011234" with doBytes 2 gives 0x1234.
                                safeValue = Convert.ToUInt32(cmd.Substring(3, doBytes * 2), 16);
                            }
                        }
                        else
                        {
                            // Up to 8 outputs this reads two digits, so "!010500" gives 5. Above
                            // 16 outputs it reads doBytes*2 digits.
                            safeValue = Convert.ToUInt32(cmd.Substring(3, doBytes * 2), 16);
                        }
                        // The description pads to two hex digits per byte and adds "h", so 5 with
                        // doBytes 1 gives "05h". A doBytes outside 1 to 4 leaves it empty.
                        switch (doBytes)
                        {
                            case 1:
                                {
                                    descr = safeValue.ToString("X2") + "h";
                                }
                                break;
                            case 2:
                                {
                                    descr = safeValue.ToString("X4") + "h";
                                }
                                break;
                            case 3:
                                {
                                    descr = safeValue.ToString("X6") + "h";
                                }
                                break;
                            case 4:
                                {
                                    descr = safeValue.ToString("X8") + "h";
                                }
                                break;
                        }
                        io.UpdateDescr(ref io, "DO_SAFE_VALUE", descr);
                        io.module.doPattern.SafeValue = safeValue;
                        Protocol.toBinary(safeValue, io.module.doCh, bitArr);
                        return 0;
                    }
                    else return 12;
                }
                else return ret;
            }
            else
            {
                ushort coilAddr = 0, coilLen = 0;
                if (ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref coilAddr, ref coilLen) == false)
                {
                    Document.TLog(io.module.ID, p.cmdName + " not supported");
                    // Unmapped: a read-coils frame (function 0x01) for doCh coils from 0x0080,
                    // e.g. "01 01 00 80 00 10" for address 1 and 16 outputs.
                    p.cmd = string.Format("{0:X2}", io.netAddress) + " 01 00 80 00 " + string.Format("{0:X2}", io.module.doCh);
                    byte[] coilModLen = Protocol.ModbusStrToByte(p.cmd);
                    byte[] recBuf = new byte[1024];
                    ret = IOAPI.doModbusCmd(io, p, (short)coilModLen.Length, coilModLen, ref timeout, recBuf, ref respTime);
                    if (ret == 0)
                    {
                        // A Modbus reply has the address, function and byte count before the data,
                        // so coil bytes start at rec[3], low byte first.
                        for (int i = 0; i < doBytes; i++) safeValue += (uint)recBuf[3 + i] << (8 * i);
                        Protocol.toBinary(safeValue, io.module.doCh, bitArr);
                        p.responseTime = respTime;
                        p.rec = Protocol.ModbusByteToStr(recBuf, timeout);
                    }
                    else
                    {
                        p.responseTime = respTime;
                        p.rec = Protocol.ModbusByteToStr(recBuf, timeout);
                    }
                    // The switch after this branch sets the description again, and there a single
                    // byte is padded to one digit only.
                    switch (doBytes)
                    {
                        case 1:
                            {
                                descr = safeValue.ToString("X2") + "h";
                            }
                            break;
                        case 2:
                            {
                                descr = safeValue.ToString("X4") + "h";
                            }
                            break;
                        case 3:
                            {
                                descr = safeValue.ToString("X6") + "h";
                            }
                            break;
                        case 4:
                            {
                                descr = safeValue.ToString("X8") + "h";
                            }
                            break;
                    }
                    io.UpdateDescr(ref io, p.cmdName, descr);
                }
                else
                {
                    // sts holds four bytes, enough for a 32-bit value.
                    byte[] sts = new byte[4];
                    ret = ModFun.modReadCoils(io, ref p, coilAddr, coilLen, io.module.doCh, doBytes, sts);
                    if (ret == 0)
                    {
                        // For 7045 the value is built from the first two bytes whatever doBytes
                        // is.
                        if (io.module.ID == "7045") safeValue = ((uint)sts[1] << 8) + sts[0];
                        else
                            for (int i = 0; i < doBytes; i++)
                            {
                                safeValue += (uint)sts[i] << (8 * i);
                            }
                        Protocol.toBinary(safeValue, io.module.doCh, bitArr);
                        ret = 0;
                    }
                }
                // Runs for both Modbus branches whatever ret is, so after a failed read the stored
                // safe value and description are 0. A single byte is written with one digit here,
                // so 5 gives "5h".
                switch (doBytes)
                {
                    case 1:
                        {
                            descr = safeValue.ToString("X1") + "h";
                        }
                        break;
                    case 2:
                        {
                            descr = safeValue.ToString("X4") + "h";
                        }
                        break;
                    case 3:
                        {
                            descr = safeValue.ToString("X6") + "h";
                        }
                        break;
                    case 4:
                        {
                            descr = safeValue.ToString("X8") + "h";
                        }
                        break;
                }
                io.module.doPattern.SafeValue = safeValue;
                io.UpdateDescr(ref io, p.cmdName, descr);
                return ret;
            }
        }

        /// <summary>
        /// Reads the digital inputs into diValue and into diBitArr, one entry per input. Returns 0,
        /// 12 when the reply starts with the wrong character, or the transport's code.
        /// </summary>
        public static short ReadDI(CIO io, ref CmdDebug p, ref uint diValue, byte[] diBitArr)
        {
            short timeout = 0, respTime = 0, byteIndex = 0, byteNum = 0, ret = 0;            
            p.cmdType = -1;
            p.cmdName = "DI";

            // byteIndex, derived from the output count, sets where the input digits start in an
            // ASCII reply. byteNum, from the input count, is how many input bytes are read. Counts
            // from 1 to 7 are raised to one byte.
            byteIndex = (short)toByte(io.module.doCh);
            if (io.module.doCh < 8 && io.module.doCh > 0) byteIndex = 1;

            byteNum = (short)toByte(io.module.diCh);
            if (io.module.diCh < 8 && io.module.diCh > 0) byteNum = 1;

            diValue = 0;
            if (io.useProtocol < 1)
            {
                string cmd = string.Empty, rec = string.Empty;
                if (io.module.moduleType == -1) {
                    // WDT03 is sent "$AA6". IDs containing "026" and the listed IDs get "@AADI",
                    // and others get "@AA". Slot modules get "$AAS<slot>6".
                    if (io.module.ID == "WDT03") cmd = string.Format("${0:X2}6", io.netAddress);
                    else if (io.module.ID == "87026P" || io.module.ID.IndexOf("026") >= 0 || io.module.ID == "LC104" ||
                        io.module.ID == "SC4104" || io.module.ID == "SC6104" || io.module.ID == "PIR130" || io.module.ID == "PIR230" || io.module.ID == "PIR231") cmd = string.Format("@{0:X2}DI", io.netAddress);
                    else cmd = string.Format("@{0:X2}", io.netAddress); 
                }
                else {
                    cmd = string.Format("${0:X2}S{1}6", io.netAddress, io.slotLocate);
                }
                p.cmd = cmd;
                // Offline nothing is sent and diValue stays 0. diBitArr is not touched, because
                // toBinary runs only online.
                if (io.isOffline == true) { ret = 0; diValue = 0; }
                if (io.isOffline == false)
                {
                    ret = IOAPI.doDCONCmd(io, p, ref timeout, cmd, ref rec, ref respTime);
                    if (ret == 0)
                    {
                        p.responseTime = respTime;
                        p.rec = rec;

                        if (io.module.moduleType == -1)
                        {
                            if (io.module.ID == "WDT03")
                            {
                                // Replies to "$AA6" start with '!', and the inputs follow
                                // byteIndex bytes of output data. With byteIndex 1 and byteNum 1,
                                // "!0F0500" gives 0x05 from offset 3.
                                if (rec[0] == '!')
                                {
                                    diValue = Convert.ToUInt32(rec.Substring((1 + byteIndex * 2), byteNum * 2), 16);
                                    ret = 0;
                                }
                                else return 12;
                            }
                            else if (io.module.ID == "87026P")
                            {
                                // Only the exact ID 87026P reads two digits at offset 5; other IDs
                                // containing "026" go to the '>' branch below.
                                if (rec[0] == '!')
                                {
                                    diValue = Convert.ToUInt32(rec.Substring(5, 2), 16);
                                    ret = 0;
                                }
                                else return 12;
                            }
                            else
                            {
                                // These replies start with '>' and carry no address, so the input
                                // digits start at 1 + byteIndex*2.
                                if (rec[0] == '>')
                                {
                                    diValue = Convert.ToUInt32(rec.Substring((1 + byteIndex * 2), byteNum * 2), 16);
                                    ret = 0;
                                }
                                else return 12;
                            }
                        }
                        else
                        {
                            // Slot replies keep the address after '!', so the offset is 3 +
                            // byteIndex*2.
                            if (rec[0] == '!')
                            {
                                diValue = Convert.ToUInt32(rec.Substring((3 + byteIndex * 2), byteNum * 2), 16);
                                ret = 0;
                            }
                            else return 12;
                        }
                    }
                    // Also runs after a failed transfer, filling diBitArr from 0.
                    Protocol.toBinary(diValue, io.module.diCh, diBitArr);
                }
                return ret;
            }
            else
            {
                ushort coilAddr = 0, coilLen = 0;
                if (ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref coilAddr, ref coilLen) == false)
                {
                    Document.TLog(io.module.ID, p.cmdName + " not supported");
                    // Unmapped: a read-discrete-inputs frame (function 0x02) for diCh inputs. It
                    // starts at 0x0020 for IDs containing "t", "LC", "SC", "26" or "7002" and for
                    // the listed 7024 variants, and at 0x0000 otherwise.
                    if (io.module.ID.IndexOf("t") >= 0 || io.module.ID == "7024R" || io.module.ID == "7024U" || io.module.ID == "7024UD" ||
                        io.module.ID.IndexOf("LC") >= 0 ||
                        io.module.ID.IndexOf("SC") >= 0 || io.module.ID.IndexOf("26") >= 0 || io.module.ID.IndexOf("7002") >= 0)
                        p.cmd = string.Format("{0:X2}", io.netAddress) + " 02 00 20 00 " + string.Format("{0:X2}", io.module.diCh);
                    else p.cmd = string.Format("{0:X2}", io.netAddress) + " 02 00 00 00 " + string.Format("{0:X2}", io.module.diCh);
                    byte[] coilModLen = Protocol.ModbusStrToByte(p.cmd);
                    byte[] rec = new byte[1024];
                    ret = IOAPI.doModbusCmd(io, p, (short)coilModLen.Length, coilModLen, ref timeout, rec, ref respTime);
                    if (ret == 0)
                    {
                        // Input bytes start at rec[3], low byte first, and byteNum of them are
                        // combined.
                        for (int i = 0; i < byteNum; i++) diValue += (uint)rec[3 + i] << (8 * i);
                        Protocol.toBinary(diValue, io.module.diCh, diBitArr);
                        p.responseTime = respTime;
                        p.rec = Protocol.ModbusByteToStr(rec, timeout);
                    }
                    else
                    {
                        p.responseTime = respTime;
                        p.rec = Protocol.ModbusByteToStr(rec, timeout);
                    }
                }
                else
                {
                    // With a mapping, the mapped address and count go to ModFun.modReadCoils and
                    // the returned bytes are combined low byte first.
                    byte[] sts = new byte[4];
                    ret = ModFun.modReadCoils(io, ref p, coilAddr, coilLen, io.module.diCh, byteNum, sts);
                    if (ret == 0)
                    {
                        for (int i = 0; i < byteNum; i++)
                        {
                            diValue += (uint)sts[i] << (8 * i);
                        }
                        Protocol.toBinary(diValue, io.module.diCh, diBitArr);
                        ret = 0;
                    }
                }
                return ret;
            }
        }


        /// <summary>
        /// Reads one input counter into diCnt and records in io.module.piPattern[chIndex] how it is
        /// shown: hex with 4 or 2 bytes, or decimal for 5-digit ASCII replies. The caller's p ends
        /// up referring to a new CmdDebug, so anything set on it before is not kept.
        /// </summary>
        public static short ReadDICnt(CIO io, ref CmdDebug p, int chIndex, ref uint diCnt)
        {
            short timeout = 0, rspTime = 0, ret = 0;
            p = new CmdDebug("");
            p.cmdType = -1;
            p.cmdName = Var.CHStr(chIndex) + "DI_COUNTER";

            diCnt = 0;
            if (io.useProtocol < 1)
            {
                string cmd = string.Empty, rec = string.Empty;
                if (io.module.moduleType == -1)
                {
                    // Up to 16 inputs with analog channels, the listed IDs use "@AAREC<ch>",
                    // LC101/LC102 use "#AA<ch>" and others use "@AARE" with no channel. Without
                    // analog channels the form is "#AA<ch>" with one hex digit. Above 16 inputs
                    // the channel takes two digits, so address 1 channel 3 gives "#0103".
                    if(io.module.diCh <= 16)
                    {
                        if (io.module.aiCh > 0)
                        {
                            if (io.module.ID == "87016" || io.module.ID == "87026P" || io.module.ID.IndexOf("026") >= 0 ||
                                io.module.ID.IndexOf("002") >= 0 || io.module.ID == "tAD4P2C2") cmd = string.Format("@{0:X2}REC{1:X1}", io.netAddress, chIndex);
                            else if (io.module.ID.IndexOf("LC101") >= 0 || io.module.ID.IndexOf("LC102") >= 0)
                            {
                                cmd = string.Format("#{0:X2}{1:X1}", io.netAddress, chIndex);
                            }
                            else cmd = string.Format("@{0:X2}RE", io.netAddress);
                        }
                        else cmd = string.Format("#{0:X2}{1:X1}", io.netAddress, chIndex);
                    } 
                    else
                    {
                        cmd = string.Format("#{0:X2}{1:X2}", io.netAddress, chIndex);
                    }                    
                }
                else
                {
                    // Slot modules use "#AAS<slot>C<ch>", with the channel in one or two hex
                    // digits by the same 16-input limit.
                    if (io.module.diCh <= 16)
                    {
                        cmd = string.Format("#{0:X2}S{1}C{2:X1}", io.netAddress, io.slotLocate, chIndex);
                    }
                    else {
                        cmd = string.Format("#{0:X2}S{1}C{2:X2}", io.netAddress, io.slotLocate, chIndex);
                    }
                }
                p.cmd = cmd;
                // Offline the counter reads 0 and piPattern is left unchanged.
                if (io.isOffline == true) { diCnt = 0; ret = 0; }
                if (io.isOffline == false)
                {
                    ret = IOAPI.doDCONCmd(io, p, ref timeout, cmd, ref rec, ref rspTime);
                    if (ret == 0)
                    {
                        p.responseTime = rspTime;
                        p.rec = rec;
                        if (rec[0] == '!')
                        {
                            // An 11-character reply is "!AA" plus 8 hex digits, so "!0100001A2B"
                            // gives 0x1A2B = 6699. Any other length is read as 5 decimal digits
                            // from offset 3, so "!0100123" gives 123.
                            if (rec.Length == 11)
                            {
                                diCnt = Convert.ToUInt32(rec.Substring(3, 8), 16);
                                io.module.piPattern[chIndex].UseHexFormat = true;
                                io.module.piPattern[chIndex].HexBytes = 4;
                            }
                            else
                            {
                                diCnt = Convert.ToUInt32(rec.Substring(3, 5));
                                io.module.piPattern[chIndex].UseHexFormat = false;
                                io.module.piPattern[chIndex].HexBytes = 2;
                            }
                            ret = 0;
                        }
                        else return 12;
                    }
                }
                return ret;
            }
            else
            {
                ushort coilAddr = 0, coilLen = 0;
                string cmd = string.Empty;
                if (ModbusTool.GetModbusCmd(io, ref p, (short)chIndex, 1, ref coilAddr, ref coilLen) == false)
                {
                    Document.TLog(io.module.ID, p.cmdName + " not supported");
                    // Unmapped: coilAddr holds the function code (0x03 holding registers or 0x04
                    // input registers) and coilLen the start register of a hand-built read frame.
                    coilAddr = 0x03; coilLen = 0;

                    // For modules with analog channels and no "26" in the ID, 7002 reads register
                    // 0x60+ch and tAD4P2C2 reads 0x80+ch. XV308/XV310 read two registers from
                    // 0x80+2*ch, and others read the fixed register 0x60. Example: XV308, address
                    // 1, channel 1 gives "01 03 00 82 00 02".
                    if (io.module.aiCh > 0 && io.module.ID.IndexOf("26") < 0)
                    {
                        coilAddr = 0x03;
                        if (io.module.ID == "7002") coilLen = (ushort)(0x60 + chIndex);
                        else if (io.module.ID == "tAD4P2C2") coilLen = (ushort)(0x80 + chIndex);
                        else if (io.module.ID == "XV308" || io.module.ID == "XV310") coilLen = (ushort)(0x80 + (chIndex * 2));
                        else coilLen = 0x60;
                        if (io.module.ID == "XV308" || io.module.ID == "XV310")
                        {
                            p.cmd = string.Format("{0:X2} {1:X2} {2:X2} {3:X2} 00 02", io.netAddress, coilAddr, coilLen / 256, coilLen % 256);
                        }
                        else
                        {
                            p.cmd = string.Format("{0:X2} {1:X2} {2:X2} {3:X2} 00 01", io.netAddress, coilAddr, coilLen / 256, coilLen % 256);
                        }
                    }
                    else if(io.module.ID == "Z2026" || io.module.ID == "7024R" || io.module.ID == "ZT-2026" || io.module.ID == "7026" || io.module.ID == "7024U" || io.module.ID == "7024UD") {
                        // For these IDs two registers are read: from 0x80+2*ch when the ID
                        // contains "2026", else from 0x80+ch.
                        coilAddr = 0x03;
                        if (io.module.ID.IndexOf("2026") >= 0) coilLen = (ushort)((chIndex * 2) + 0x80);
                        else
                                coilLen = (ushort)(chIndex + 0x80);
                        p.cmd = string.Format("{0:X2} {1:X2} {2:X2} {3:X2} 00 02", io.netAddress, coilAddr, coilLen / 256, coilLen % 256);
                    }
                    else {
                        // Other modules use function 0x04, or 0x03 for LC101, with the channel as
                        // the start register. XV-prefixed IDs read two registers from 2*ch. The
                        // high byte of the start is fixed at 00.
                        if (io.module.ID == "LC101") coilAddr = 0x03;
                        else
                            coilAddr = 0x04;
                        if (io.module.ID.Substring(0, 2) == "XV") p.cmd = string.Format("{0:X2} {1:X2} 00 {2:X2} 00 02", io.netAddress, coilAddr, chIndex * 2);
                        else p.cmd = string.Format("{0:X2} {1:X2} 00 {2:X2} 00 01", io.netAddress, coilAddr, chIndex);
                    }
                    
                    byte[] coilModLen = Protocol.ModbusStrToByte(p.cmd);
                    byte[] rec = new byte[1024];
                    ret = IOAPI.doModbusCmd(io, p, (short)coilModLen.Length, coilModLen, ref timeout, rec, ref rspTime);
                    if (ret == 0) {
                        // XV replies put the low 16-bit word first, so bytes 00 05 00 01 at
                        // rec[3..6] give 0x00010005 = 65541.
                        if (io.module.ID.Substring(0, 2)  == "XV")
                        {
                            diCnt = ((uint)rec[3] << 8) + rec[4] + ((uint)rec[5] << 24) + ((uint)rec[6] << 16);
                            io.module.piPattern[chIndex].UseHexFormat = true;
                            io.module.piPattern[chIndex].HexBytes = 4;
                        }
                        else
                        {
                            // Other IDs use only the first register, high byte first, even where
                            // two were requested: bytes 1A 2B give 0x1A2B.
                            diCnt = ((uint)rec[4] + ((uint)rec[3] << 8));
                            io.module.piPattern[chIndex].UseHexFormat = true;
                            io.module.piPattern[chIndex].HexBytes = 2;
                        }
                        p.responseTime = rspTime;
                        p.rec = Protocol.ModbusByteToStr(rec, timeout);
                        return 0;
                    }
                    else
                    {
                        // On failure this branch does not return, so the method ends by returning
                        // the transport's code.
                        p.responseTime = rspTime;
                        p.rec = Protocol.ModbusByteToStr(rec, timeout);
                    }

                }
                else {
                    uint u32_data = 0;
                    ushort u16_data = 0;
                    // 4-byte counters are XV IDs, IDs containing "2026", "6085" or "6026", or any
                    // module with dioConfig[2] equal to 1. For these, GetModbusCmd is asked again
                    // with 2, and its answer replaces coilAddr and coilLen before the 32-bit read.
                    if (io.module.ID.Substring(0, 2) == "XV" || io.module.ID.IndexOf("2026") >= 0 ||
                        io.module.ID.IndexOf("6085") >= 0 || io.module.ID.IndexOf("6026") >= 0 || io.module.dioConfig[2] == 1)
                    {   //Cnt 4-bytes                        
                        ModbusTool.GetModbusCmd(io, ref p, (short)chIndex, 2, ref coilAddr, ref coilLen);
                        ret = ModFun.modReadLong(io, ref p, coilAddr, coilLen, ref u32_data, false);
                        diCnt = u32_data;                        
                        io.module.piPattern[chIndex].UseHexFormat = true;
                        io.module.piPattern[chIndex].HexBytes = 4;
                    }
                    else
                    {   //Cnt 2-bytes
                        // Otherwise the address from the first lookup is read as one 16-bit value.
                        // In both branches piPattern is set whatever ret is.
                        ret = ModFun.modReadInt(io, ref p, coilAddr, coilLen, ref u16_data);
                        io.module.piPattern[chIndex].UseHexFormat = true;
                        io.module.piPattern[chIndex].HexBytes = 2;
                        diCnt = u16_data;
                    }
                }
            }
            return ret;
        }


        /// <summary>
        /// Reads the counter edge setting, one bit per input, through ModFun.modReadCoils with 0x01
        /// and 0xC0, whatever useProtocol is. The bytes are combined into edge low byte first, and
        /// the CNT_EDGE description is updated on success.
        /// </summary>
        public static short Get_DICnt_Edge(CIO io, ref CmdDebug p, ref uint edge)
        {
            short ret = 0;
            p.cmdType = 10;
            string value = string.Empty;
            p.cmdName = "CNT_EDGE";
            ushort addr = 0x01, coilAddr = 0xC0;
            string desc = "";
            short coilLen = toByte(io.module.diCh);
            byte[] sts = new byte[4];
            ret = ModFun.modReadCoils(io, ref p, addr, coilAddr, io.module.diCh, coilLen, sts);
            // edge is cleared after the read, so a failed read returns 0.
            edge = 0;
            if (ret == 0)
            {
                // Example: sts {0x05, 0x01} with coilLen 2 gives 0x0105 and the description
                // "0105h". One byte pads to one digit, so 5 gives "5h".
                for (int i = 0; i < coilLen; i++)
                {
                    edge += (uint)sts[i] << (8 * i);
                }
                switch (coilLen)
                {
                    case 1:
                        {
                            desc = edge.ToString("X1") + "h";
                        }
                        break;
                    case 2:
                        {
                            desc = edge.ToString("X4") + "h";
                        }
                        break;
                    case 3:
                        {
                            desc = edge.ToString("X6") + "h";
                        }
                        break;
                    case 4:
                        {
                            desc = edge.ToString("X8") + "h";
                        }
                        break;
                }
                io.UpdateDescr(ref io, p.cmdName, desc);
                ret = 0;
            }
            return ret;
        }

        /// <summary>
        /// Writes the counter edge setting, one bit per input, to the coils starting at 0xC0
        /// through ModFun.modWriteCoils, whatever useProtocol is.
        /// </summary>
        public static short Set_DICnt_Edge(CIO io, ref CmdDebug p, uint edge)
        {
            short ret = 0;
            p.cmdType = 11;
            p.cmdName = "CNT_EDGE";
            ushort cmd = 0x06, coilAddr = 0xC0;
            string value = string.Empty;
            short coilLen = toByte(io.module.diCh);
            byte[] toStr = new byte[io.module.diCh];
            // The bit pattern is copied into io.rtuDO from index 192 (0xC0), the same start as the
            // written coils. This is done before the write, so rtuDO holds the new pattern even
            // when the write fails.
            Protocol.toBinary(edge, io.module.diCh, toStr);
            for (int i = 0; i < io.module.diCh; i++)
                io.rtuDO[192 + i] = toStr[i];
            // Bytes go low byte first: edge 0x0105 with coilLen 2 gives {0x05, 0x01}. Bits beyond
            // coilLen bytes are not sent.
            byte[] sts = new byte[coilLen];
            for (int i = 0; i < coilLen; i++)
            {
                sts[i] = (byte)((edge % 256) & 0xFF);
                edge = edge / 256;
            }
            short doCh = io.module.diCh;
            ret = ModFun.modWriteCoils(io, ref p, coilAddr, doCh, coilLen, sts);
            if (ret == 0)
            {
                ret = 0;
            }
            return ret;
        }

        /// <summary>
        /// Clear DICounter
        /// </summary>
        public static short ClearDICnt(CIO io, ref CmdDebug p, int chIndex)
        {
            // Clears one input counter and, like ReadDICnt, replaces the caller's p. Returns 0
            // (also offline, where nothing is sent), 12 when the reply does not begin with '!', or
            // the transport's code.
            short timeout = 0, rspTime = 0, ret = 0;
            p = new CmdDebug("");
            p.cmdType = 20;
            p.cmdName = Var.CHStr(chIndex) + "DI_COUNTER";
            if (io.useProtocol < 1)
            {
                string cmd = string.Empty, rec = string.Empty;
                if (io.module.moduleType == -1)
                {
                    // Commands follow ReadDICnt's layout. The listed IDs use "@AACEC<ch>",
                    // LC101/LC102 use "$AAC<ch>", other analog modules use "@AACE" with no
                    // channel, and modules without analog channels use "$AAC<ch>". Above 16 inputs
                    // the channel takes two digits, and slot modules use "$AAS<slot>C<ch>".
                    // Example: address 1, channel 3 gives "$01C3".
                    if (io.module.diCh <= 16)
                    {
                        if (io.module.aiCh > 0)
                        {
                            if (io.module.ID == "87026P" || io.module.ID == "87016" || io.module.ID.IndexOf("026") >= 0 ||
                                io.module.ID.IndexOf("002") >= 0 || io.module.ID == "tAD4P2C2")
                            {
                                cmd = string.Format("@{0:X2}CEC{1:X1}", io.netAddress, chIndex);
                            }
                            else if (io.module.ID.IndexOf("LC101") >= 0 || io.module.ID.IndexOf("LC102") >= 0)
                            {
                                cmd = string.Format("${0:X2}C{1:X1}", io.netAddress, chIndex);
                            }
                            else {
                                cmd = string.Format("@{0:X2}CE", io.netAddress);
                            }
                        } 
                        else cmd = string.Format("${0:X2}C{1:X1}", io.netAddress, chIndex);
                    }
                    else
                    {
                        cmd = string.Format("${0:X2}C{1:X2}", io.netAddress, chIndex);
                    }
                }
                else
                {
                    if (io.module.diCh <= 16)
                    {
                        cmd = string.Format("${0:X2}S{1}C{2:X1}", io.netAddress, io.slotLocate, chIndex);
                    }
                    else
                    {
                        cmd = string.Format("${0:X2}S{1}C{2:X2}", io.netAddress, io.slotLocate, chIndex);
                    }
                }
                p.cmd = cmd;
                if (io.isOffline == true) ret = 0;
                if (io.isOffline == false)
                {
                    ret = IOAPI.doDCONCmd(io, p, ref timeout, cmd, ref rec, ref rspTime);
                    if (ret == 0)
                    {
                        p.responseTime = rspTime;
                        p.rec = rec;
                        if (rec[0] != '!')
                        {
                            ret = 12;
                        }
                    }
                }                
            }
            else
            {
                ushort coilAddr = 0, coilLen = 0;
                string cmd = string.Empty;
                if (ModbusTool.GetModbusCmd(io, ref p, (short)chIndex, 1, ref coilAddr, ref coilLen) == false)
                {
                    Document.TLog(io.module.ID, p.cmdName + " not supported");
                    // Unmapped: a write-single-coil frame (function 0x05) with FF 00, the Modbus
                    // value for on. The coil is 0x0109 for analog modules outside the listed four
                    // and 0x0300+ch for remaining IDs containing "2026". All other modules use
                    // 0x0200+ch, so address 1, channel 2 gives "01 05 02 02 FF 00".
                    coilAddr = 0x05;
                    if (io.module.aiCh > 0 && io.module.ID.IndexOf("026") < 0)
                    {
                        if (io.module.ID == "7002" || io.module.ID == "tAD4P2C2" || io.module.ID == "XV308" || io.module.ID == "XV310")
                        {
                            p.cmd = string.Format("{0:X2} {1:X2} 02 {2:X2} FF 00", io.netAddress, coilAddr, chIndex);
                        }
                        else
                        {
                            p.cmd = string.Format("{0:X2} {1:X2} 01 09 FF 00", io.netAddress, coilAddr);
                        }
                    }
                    else if (io.module.ID.IndexOf("7026") >= 0 || io.module.ID == "LC101" ||
                        io.module.ID == "LC131" || io.module.ID == "7024U" || io.module.ID == "7024R" || io.module.ID == "7024UD")
                        p.cmd = string.Format("{0:X2} {1:X2} 02 {2:X2} FF 00", io.netAddress, coilAddr, chIndex);
                    else if (io.module.ID.IndexOf("2026") >= 0) p.cmd = string.Format("{0:X2} {1:X2} 03 {2:X2} FF 00", io.netAddress, coilAddr, chIndex);
                    else p.cmd = string.Format("{0:X2} {1:X2} 02 {2:X2} FF 00", io.netAddress, coilAddr, chIndex);

                    byte[] coilModLen = Protocol.ModbusStrToByte(p.cmd);
                    byte[] rec = new byte[1024];
                    ret = IOAPI.doModbusCmd(io, p, (short)coilModLen.Length, coilModLen, ref timeout, rec, ref rspTime);
                    if (ret == 0)
                    {
                        p.responseTime = rspTime;
                        p.rec = Protocol.ModbusByteToStr(rec, timeout);
                    }
                    else
                    {
                        p.responseTime = rspTime;
                        p.rec = Protocol.ModbusByteToStr(rec, timeout);
                    }
                }
                else
                {
                    // With a mapping, coilLen is passed as the coil address and the coil is set
                    // on.
                    ret = ModFun.modWriteSingleCoil(io, ref p, coilLen, true); 
                }
            }
            return ret;
        }
    }
}
