/*
 * Builds, sends and parses digital-output commands for a module described by a CIO object. The
 * commands write all outputs, write a single output, read the outputs back, and set or read the
 * power-on output value. Each method uses ASCII command strings when io.useProtocol is below 1,
 * and Modbus otherwise. On the ASCII path it formats a command, sends it through IOAPI.doDCONCmd
 * and checks the reply's lead character. On the Modbus path it asks ModbusTool.GetModbusCmd for
 * addresses, then either calls a ModFun helper or sends a hand-built frame through
 * IOAPI.doModbusCmd. When the module has an offline command list and is not remote8K, ReadDO and
 * the power-on methods read or store values in that list before any live exchange. The CmdDebug
 * passed by reference collects the command name, text, reply and response time.
 */
using System;

namespace LANNOTRA
{
    public static partial class DIOProtocol
    {                
        //Con_DCON
        public static short WriteDO(CIO io, ref CmdDebug p, uint doValue)
        {
            // Writes every digital output at once from doValue, bit 0 being channel 0. It uses the
            // ASCII command set when useProtocol is below 1 and Modbus otherwise. It returns 0 or
            // Var.LANNOTRA_SUCCESS on success, 12 when the module answers with an unexpected lead
            // character, or the code passed up from the transport call.
            short RecLen = 0;
            short responseTime = 0;
            short doByteCh = 1;
            short ret = 0;
            // doByteCh is the byte count derived from the output channel count. It sets how many
            // bytes of doValue go into Modbus frames below.
            doByteCh = toByte(io.module.doCh);
            // cmdType and cmdName tag this call in the CmdDebug record that the transport and log
            // calls read.
            p.cmdType = 2;
            p.cmdName = "DO";
            //Normal
            if (io.useProtocol < 1)
            {
                //Con_DCON
                string cmd = string.Empty;
                string rec = string.Empty;
                // A moduleType of -1 takes the formats that have no slot field. Any other
                // moduleType adds "S" plus io.slotLocate after the address.
                if (io.module.moduleType == -1)
                {
                    // WDT03 takes a '#' command with "00" before a two-digit value. 7024U, 7024UD
                    // and LC223 use "@AADO" followed by two digits.
                    if (io.module.ID == "WDT03")
                        cmd = string.Format("#{0:X2}00{1:X2}", io.netAddress, doValue);
                    else if (io.module.ID == "7024U" || io.module.ID == "7024UD" || io.module.ID=="LC223")
                        cmd = string.Format("@{0:X2}DO{1:X2}", io.netAddress, doValue);
                    else
                    {
                        // The hex width of the value grows with the channel count, one digit per
                        // four channels. For example, doCh 12, netAddress 1 and doValue 0xA5 take
                        // the X4 branch and give "@0100A5".
                        if (io.module.doCh <= 4)
                            cmd = string.Format("@{0:X2}{1:X1}", io.netAddress, doValue);
                        else if (io.module.doCh > 4 && io.module.doCh <= 8)
                            cmd = string.Format("@{0:X2}{1:X2}", io.netAddress, doValue);
                        else if (io.module.doCh > 8 && io.module.doCh <= 16)
                            cmd = string.Format("@{0:X2}{1:X4}", io.netAddress, doValue);
                        else if (io.module.doCh > 16 && io.module.doCh <= 24)
                            cmd = string.Format("@{0:X2}{1:X6}", io.netAddress, doValue);
                        else
                            cmd = string.Format("@{0:X2}{1:X8}", io.netAddress, doValue);
                    }
                }
                else
                {
                    // Slot modules mask the value to the width they send. For example, netAddress
                    // 2, slotLocate 3 and doValue 0x1FF with 8 channels give "#02S300FF".
                    if (io.module.doCh <= 8)
                        cmd = string.Format("#{0:X2}S{1}00{2:X2}", io.netAddress, io.slotLocate, doValue & 0xFF);
                    else if (io.module.doCh > 8 && io.module.doCh <= 16)
                        cmd = string.Format("@{0:X2}S{1}{2:X4}", io.netAddress, io.slotLocate, doValue & 0xFFFF);
                    else
                        cmd = string.Format("@{0:X2}S{1}{2:X8}", io.netAddress, io.slotLocate, doValue);
                }
                p.cmd = cmd;
                // doDCONCmd fills rec and responseTime. The reply is only examined when the
                // transport itself returned 0; otherwise its code is returned unchanged.
                ret = IOAPI.doDCONCmd(io, p, ref RecLen, cmd, ref rec, ref responseTime);
                if (ret == 0)
                {
                    p.responseTime = responseTime;
                    p.rec = rec;
                    // 7024U, 7024UD and LC223 acknowledge with '!'. All other modules here
                    // acknowledge with '>'. Any other lead character yields 12.
                    if (io.module.ID == "7024U" || io.module.ID == "7024UD" || io.module.ID == "LC223")
                    {
                        if (rec[0] == '!')
                            ret = 0;
                        else
                        {
                            // When the host watchdog has timed out and the module is not quitting,
                            // an event tells the user the module is holding its safe value. The
                            // result is 12 either way.
                            if (io.wdtTimeout)
                            {
                                if (io.quit == false)
                                    EventCenter.OnIOConfigEvent(io, 1, "Host WDT Timeout", "Module Enter Safe Value,Clear WDT Status Before Output");
                            }
                            ret = 12;
                        }
                    }
                    else if (rec[0] == '>')
                        ret = 0;
                    else
                    {
                        if (io.wdtTimeout)
                        {
                            if(io.quit==false)
                                EventCenter.OnIOConfigEvent(io, 1, "Host WDT Timeout", "Module Enter Safe Value,Clear WDT Status Before Output");
                        }
                        ret = 12;
                    }
                }
            }
            //modbus
            else
            {                
                // GetModbusCmd fills offLen and offVal. offVal is the start address later handed
                // to modWriteCoils.
                ushort offLen = 0;
                ushort offVal = 0;

                string recHex=string.Empty;
                //unsupport get modbus group
                if (ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref offLen, ref offVal) == false)
                {
                    Document.TLog(io.module.ID, p.cmdName + " not supported");
                    string tmp = string.Empty;
                    // This appends doByteCh bytes, low byte first, each preceded by a space. For
                    // example, doValue 0x1234 with doByteCh 2 gives " 34 12". doValue is a value
                    // parameter, so dividing it here leaves the caller's value unchanged.
                    for (int i = 0; i < doByteCh; i++)
                    {
                        tmp += string.Format(" {0:X2}" , doValue%256 & 0xFF);
                        doValue = doValue / 256;
                    }
                    // The frame holds the address, function 0F, start address 00 00, quantity 00
                    // plus doCh, the byte count, then the data. For netAddress 1, doCh 16 and
                    // doValue 0x1234 it reads "01 0F 00 00 00 10 02 34 12".
                    p.cmd = string.Format("{0:X2}", io.netAddress)                    
                    + " 0F 00 00 00 "
                    + string.Format("{0:X2} {1:X2}" + tmp,
                    io.module.doCh, doByteCh);
                    // The text frame is turned into bytes. The 1024-byte buffer receives the
                    // reply, and RecLen reports its length.
                    byte[] cmd = Protocol.ModbusStrToByte(p.cmd);
                    byte[] rec = new byte[1024];
                    ret = IOAPI.doModbusCmd(io, p, (short)cmd.Length, cmd, ref RecLen, rec, ref responseTime);
                    if (ret == Var.LANNOTRA_SUCCESS)
                    {
                        p.responseTime = responseTime;
                        p.rec = Protocol.ModbusByteToStr(rec, RecLen);
                        // The watchdog event is raised on both success and failure whenever
                        // io.wdtTimeout is set and the module is not quitting.
                        if (io.quit == false)
                        {
                            if (io.wdtTimeout)
                                EventCenter.OnIOConfigEvent(io, 1, "Host WDT Timeout", "Module Enter Safe Value,Clear WDT Status Before Output");
                        }
                        ret = Var.LANNOTRA_SUCCESS;
                    }
                    else
                    {
                        if (io.quit == false)
                        {
                            if (io.wdtTimeout)
                                EventCenter.OnIOConfigEvent(io, 1, "Host WDT Timeout", "Module Enter Safe Value,Clear WDT Status Before Output");
                        }
                        // On failure the transport's code is kept as the result, but the reply
                        // bytes are still recorded for debugging.
                        p.responseTime = responseTime;
                        p.rec = Protocol.ModbusByteToStr(rec, RecLen);                        
                    }
                }
                else
                {
                    //modbus group 0x0F
                    byte[] w_doValue = new byte[8];
                    // Only the first doByteCh entries of the 8-byte buffer are filled, low byte
                    // first. The rest stay zero.
                    for (int i = 0; i < doByteCh; i++)
                    {
                        w_doValue[i] = (byte)(doValue % 256 & 0xFF);
                        doValue = doValue / 256;
                    }
                    // doByteCount holds the channel count and is passed as the coil quantity.
                    // doByteCh carries the byte count.
                    short doByteCount= io.module.doCh;
                    // modWriteCoils writes the channels starting at the mapped coil address
                    // offVal.
                    ret = ModFun.modWriteCoils(io, ref p, offVal, doByteCount, doByteCh, w_doValue);
                    if (ret == Var.LANNOTRA_SUCCESS)
                    {
                        if (io.quit == false)
                        {
                            if (io.wdtTimeout)
                                EventCenter.OnIOConfigEvent(io, 1, "Host WDT Timeout", "Module Enter Safe Value,Clear WDT Status Before Output");
                        }
                        ret = Var.LANNOTRA_SUCCESS;
                    }
                }
            }
            return ret;
        }

        /// <summary>
        /// Sets one output channel, chIndex, to bitValue (0 clears it, anything else sets it on the
        /// Modbus path). It builds an ASCII command chosen by channel range or slot layout, or uses
        /// a single-coil Modbus write. It returns 0 or Var.LANNOTRA_SUCCESS on success, 12 on an
        /// unexpected ASCII reply, or the transport or ModFun code.
        /// </summary>
        public static short WriteDOBit(CIO io, ref CmdDebug p, int chIndex, int bitValue)
        {
            short RecLen = 0;
            short responseTime = 0;
            short doByteCh = 1;
            short ret = 0;
            doByteCh = toByte(io.module.doCh);
            p.cmdType = 2;
            // The command name carries the channel label from Var.CHStr, so debug records can tell
            // one channel's write from another's.
            p.cmdName = Var.CHStr(chIndex) + "DO_BIT";
            if (io.useProtocol < 1)//Normal
            {
                string cmd = string.Empty;
                string rec = string.Empty;
                if (io.module.moduleType == -1)
                {
                    // Channels are grouped in blocks of eight under the letters A to D, with the
                    // index inside the block as one digit. For example, chIndex 10, bitValue 1 and
                    // netAddress 1 give "#01B201". Channels 32 and up use "SC" with a three-digit
                    // channel.
                    if (chIndex < 8)
                        cmd = string.Format("#{0:X2}A{1:X1}{2:X2}", io.netAddress, chIndex, bitValue);
                    else if (chIndex >= 8 && chIndex < 16)
                        cmd = string.Format("#{0:X2}B{1:X1}{2:X2}", io.netAddress, chIndex - 8, bitValue);
                    else if (chIndex >= 16 && chIndex < 24)
                        cmd = string.Format("#{0:X2}C{1:X1}{2:X2}", io.netAddress, chIndex - 16, bitValue);
                    else if (chIndex >= 24 && chIndex < 32)
                        cmd = string.Format("#{0:X2}D{1:X1}{2:X2}", io.netAddress, chIndex - 24, bitValue);
                    else if (chIndex >= 32)
                        cmd = string.Format("#{0:X2}SC{1:X3}{2:X1}", io.netAddress, chIndex, bitValue);
                }
                else
                {
                    // For slot modules the format depends on the combined input and output count.
                    // For example, a 16-channel module at netAddress 1, slot 2, chIndex 5 and
                    // bitValue 1 gives "#01S21501".
                    if (io.module.diCh + io.module.doCh <= 16)
                        cmd = string.Format("#{0:X2}S{1:X1}1{2:X1}0{3:X1}", io.netAddress, io.slotLocate, chIndex, bitValue);
                    else if (io.module.diCh + io.module.doCh > 16 && io.module.diCh + io.module.doCh <= 32)
                        cmd = string.Format("@{0:X2}S{1:X1}SC{2:X2}0{3:X1}", io.netAddress, io.slotLocate, chIndex, bitValue);
                }
                p.cmd = cmd;
                ret = IOAPI.doDCONCmd(io, p, ref RecLen, cmd, ref rec, ref responseTime);
                if (ret == 0)
                {
                    p.responseTime = responseTime;
                    p.rec = rec;
                    // Only a '>' reply counts as success. Anything else returns 12 after the
                    // possible watchdog event.
                    if (rec[0] == '>')
                        ret = 0;
                    else
                    {
                        if (io.quit == false)
                        {
                            if (io.wdtTimeout)
                                EventCenter.OnIOConfigEvent(io, 1, "Host WDT Timeout", "Module Enter Safe Value,Clear WDT Status Before Output");
                        }
                        ret = 12;
                    }
                }
            }
            else//modbus
            {
                ushort offLen = 0;
                ushort offVal = 0;

                //unsupport get modbus Single
                if (ModbusTool.GetModbusCmd(io, ref p, (short)chIndex, 1, ref offLen, ref offVal) == false)
                {
                    Document.TLog(io.module.ID, p.cmdName + " not supported");
                    // The standard Modbus write-single-coil function 05 takes FF 00 for on and 00
                    // 00 for off. The address is 00 followed by chIndex in hex, so netAddress 1,
                    // chIndex 3, bitValue 1 gives "01 05 00 03 FF 00".
                    if (bitValue == 0)
                        p.cmd = string.Format("{0:X2}", io.netAddress) + " 05 00 " + string.Format("{0:X2}", chIndex) + " 00 00";
                    else
                        p.cmd = string.Format("{0:X2}", io.netAddress) + " 05 00 " + string.Format("{0:X2}", chIndex) + " FF 00";
                    byte[] cmd = Protocol.ModbusStrToByte(p.cmd);
                    byte[] rec = new byte[1024];
                    ret = IOAPI.doModbusCmd(io, p, (short)cmd.Length, cmd, ref RecLen, rec, ref responseTime);
                    string info = string.Empty;
                    info = string.Format("WDO cmd {0} , rec {1}", p.cmd, p.rec);
                    if (ret == Var.LANNOTRA_SUCCESS)
                    {
                        if (io.quit == false)
                        {
                            if (io.wdtTimeout)
                                EventCenter.OnIOConfigEvent(io, 1, "Host WDT Timeout", "Module Enter Safe Value,Clear WDT Status Before Output");
                        }
                        p.responseTime = responseTime;
                        p.rec = Protocol.ModbusByteToStr(rec, RecLen);
                        // Success returns at once after recording the reply, skipping the shared
                        // return at the end.
                        return Var.LANNOTRA_SUCCESS;
                    }
                    else
                    {
                        if (io.quit == false)
                        {
                            if (io.wdtTimeout)
                                EventCenter.OnIOConfigEvent(io, 1, "Host WDT Timeout", "Module Enter Safe Value,Clear WDT Status Before Output");
                        }
                        // On failure the transport code is returned after the reply is recorded.
                        p.responseTime = responseTime;
                        p.rec = Protocol.ModbusByteToStr(rec, RecLen);
                    }
                }
                else
                {
                    //Fun 0x05(5)
                    if (bitValue == 0)
                        ret = ModFun.modWriteSingleCoil(io, ref p, offVal, false);
                    else
                        ret = ModFun.modWriteSingleCoil(io, ref p, offVal, true);                    
                }
            }
            // The result is the ASCII status, the hand-built frame's transport code, or
            // modWriteSingleCoil's result.
            return ret;
        }
        
        /// <summary>
        /// Reads the current output state into doValue and expands it into doBitArr, one entry per
        /// channel. The ASCII reply is taken from a live read, or from the offline command list
        /// when the module is offline. Modbus uses read-coils, either through ModFun or as a
        /// hand-built function 01 frame. It returns 0 or Var.LANNOTRA_SUCCESS on success, 12 for a
        /// malformed ASCII reply, 15 when the offline entry is missing, or the transport code.
        /// </summary>
        public static short ReadDO(CIO io, ref CmdDebug p, ref uint doValue, byte[] doBitArr)
        {
            short RecLen = 0;
            short responseTime = 0;
            short doByteCh = 1;
            short ret = 0;
            int tIndex = 0;
            string offlineCmd=string.Empty;
            string tmp=string.Empty;
            doByteCh = toByte(io.module.doCh);
            // Modules with fewer than eight outputs are always read as one byte, whatever toByte
            // returns.
            if (io.module.doCh < 8)
                doByteCh = 1;
            p.cmdType = -1;
            p.cmdName = "DO";
            // doValue is cleared first because the Modbus branches add bytes into it.
            doValue = 0;
            if (io.useProtocol < 1)//Normal
            {
                string cmd = string.Empty;
                string rec = string.Empty;
                if (io.module.moduleType == -1)
                {
                    // WDT03 reads with "$AA6", other plain modules with "@AA", and slot modules
                    // with "$AAS" plus the slot and "6".
                    if (io.module.ID == "WDT03")
                        cmd = string.Format("${0:X2}6", io.netAddress);                    
                    else
                        cmd = string.Format("@{0:X2}", io.netAddress);
                }
                else
                {
                    cmd = string.Format("${0:X2}S{1}6", io.netAddress, io.slotLocate);
                }
                p.cmd = cmd;
                // With an offline command list, the stored "DO_POWER_ON_VALUE" entry is read. A
                // missing entry or a negative row index gives 15.
                if (io.hasOfflineCmdList && io.module.remote8K == false)
                {
                    tIndex = -1;
                    offlineCmd = io.GetCmd("DO_POWER_ON_VALUE", ref tIndex);
                    if(offlineCmd==string.Empty || tIndex<0)
                        ret = 15;
                    else
                    {
                        // The two hex digits just before the last character are the byte value of
                        // the reply's lead character. The text from index 2 up to the last three
                        // characters is the data. For a 9-character entry, t1 comes from
                        // characters 6 and 7, and t2 is characters 2 to 5.
                        string t1=Convert.ToChar(Convert.ToByte(offlineCmd.Substring(offlineCmd.Length - 3, 2), 16)).ToString();
                        string t2 = offlineCmd.Substring(2, offlineCmd.Length - 5);
                        // This rebuilds a reply shaped like a live one: lead character, then
                        // two-digit address, then data.
                        rec = t1 + string.Format("{0:X2}", io.netAddress) + t2;
                        ret = Var.LANNOTRA_SUCCESS;
                    }
                }
                
                // When the module is online, the live exchange runs after the offline step and
                // overwrites both ret and rec.
                if (io.isOffline == false) 
                {
                    ret = IOAPI.doDCONCmd(io, p, ref RecLen, p.cmd, ref rec, ref responseTime);
                }
                if (ret == 0)
                {
                    p.responseTime = responseTime;
                    p.rec = rec;
                    if (io.module.moduleType == -1)
                    {
                        if (io.module.ID == "WDT03")
                        {
                            if (rec[0] == '!')
                            {
                                // WDT03 replies '!' and the value starts right after it. For
                                // example, doByteCh 1 and reply "!3C" give 0x3C.
                                doValue = Convert.ToUInt32(rec.Substring(1, doByteCh * 2), 16);
                                ret = 0;
                            }
                            else
                                return 12;
                        }
                        else
                        {
                            if (rec[0] == '>')
                            {
                                // This length check keeps the Substring below within the reply.
                                // For example, ">0F" with doByteCh 1 passes and yields 15.
                                if (rec.Length < 1 + doByteCh * 2)
                                {
                                    ret = 12;
                                }
                                else
                                {
                                    doValue = Convert.ToUInt32(rec.Substring(1, doByteCh * 2), 16);                                    
                                }
                            }
                            else
                                return 12;    
                        }
                    }
                    else
                    {
                        if (rec[0] == '!')
                        {
                            // Slot module replies carry '!' and a two-digit address, so the data
                            // starts at index 3.
                            doValue = Convert.ToUInt32(rec.Substring(3, doByteCh * 2), 16);
                            ret = 0;
                        }
                        else
                            return 12;
                    }
                    // Protocol.toBinary spreads doValue over doCh entries of doBitArr. This only
                    // runs on the ASCII success path.
                    Protocol.toBinary(doValue, io.module.doCh, doBitArr);
                }
            }
            else//modbus
            {
                ushort offLen = 0;
                ushort offVal = 0;
                //unsupport get modbus Single
                if (ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref offLen, ref offVal) == false)
                {
                    Document.TLog(io.module.ID, p.cmdName + " not supported");
                    // This hand-built standard read-coils frame (function 01) starts at address 0
                    // with a quantity of doCh. For example, netAddress 1 and 16 channels give "01
                    // 01 00 00 00 10".
                    p.cmd = string.Format("{0:X2}", io.netAddress) + " 01 00 00 00 " 
                        + string.Format("{0:X2}",io.module.doCh);
                    byte[] cmd = Protocol.ModbusStrToByte(p.cmd);
                    byte[] rec = new byte[1024];
                    ret = IOAPI.doModbusCmd(io, p, (short)cmd.Length, cmd, ref RecLen, rec, ref responseTime);
                    if (ret == Var.LANNOTRA_SUCCESS)
                    {
                        // Reply data starts at byte 3, after the address, function and byte count,
                        // and is assembled low byte first. For example, rec[3] 0x34 and rec[4]
                        // 0x12 give 0x1234.
                        for (short chIndex = 0; chIndex < doByteCh; chIndex++)
                            doValue += ((uint)rec[3 + chIndex] << (chIndex) * 8);
                        Protocol.toBinary(doValue, io.module.doCh, doBitArr);
                        p.responseTime = responseTime;
                        p.rec = Protocol.ModbusByteToStr(rec, RecLen);                        
                    }
                    else
                    {
                        p.responseTime = responseTime;
                        p.rec = Protocol.ModbusByteToStr(rec, RecLen);
                    }
                }
                else
                {
                    // The receive buffer holds exactly doByteCh bytes, which modReadCoils fills
                    // from the mapped address offVal.
                    byte[] rec = new byte[doByteCh];
                    ret = ModFun.modReadCoils(io, ref p, offLen, offVal, 
                        io.module.doCh, doByteCh, rec);
                    if (ret == Var.LANNOTRA_SUCCESS)
                    {
                        for (short chIndex = 0; chIndex < doByteCh; chIndex++)
                            doValue += ((uint)rec[chIndex] << (chIndex) * 8);
                        Protocol.toBinary(doValue, io.module.doCh, doBitArr);
                    }
                }                               
            }
            // On failure doValue stays 0 and doBitArr is not touched.
            return ret;
        }
        /// <summary>
        /// Stores poweron as the value the outputs take at power-up. With an offline command list
        /// it writes the value into list entries, and when online it also sends the "5P" command.
        /// On Modbus it writes coils at address 160, writes mapped coils, or sends a function-46
        /// frame with subcode 27. It returns Var.LANNOTRA_SUCCESS on success, 12 for a reply not
        /// starting with '!', 15 when the list rejects the entry, or the transport code.
        /// </summary>
        public static short SetDOPowerON(CIO io, ref CmdDebug p, uint poweron)
        {
            short RecLen = 0;
            short responseTime = 0;
            short doByteCh = 1;
            short ret = 0;
            doByteCh = toByte(io.module.doCh);
            p.cmdType = 11;
            p.cmdName = "DO_POWER_ON";
            if (io.useProtocol < 1)//Normal
            {
                string cmd = string.Empty;
                string rec = string.Empty;
                if (io.module.moduleType == -1)
                {
                    // Plain modules get "~AA5P" and slot modules get "~AAS" plus the slot and
                    // "5P".
                    cmd = string.Format("~{0:X2}5P", io.netAddress);
                }
                else
                {
                    cmd = string.Format("~{0:X2}S{1}5P", io.netAddress, io.slotLocate);
                }
                p.cmd = cmd;
                // tstr is the text stored as DO_POWER_ON_VALUE, and retStr is the text stored as
                // COMPARE_DO_POWER.
                if (io.hasOfflineCmdList && io.module.remote8K == false)
                {
                    int tRow = -1;
                    string tstr = string.Empty;
                    string retStr = string.Empty;
                    // For up to four channels, tstr is one hex digit. 87211 and GPS721 use the
                    // same digit as the compare text, while others pad it to two digits plus "00".
                    // For example, poweron 5 gives tstr "5" and retStr "0500".
                    if (io.module.doCh <= 4)
                    {
                        if (io.module.ID == "87211" || io.module.ID=="GPS721")
                        {
                            tstr = string.Format("{0:X1}", poweron);
                            retStr = tstr;
                        }
                        else
                        {
                            tstr = string.Format("{0:X1}", poweron);
                            retStr = string.Format("{0:X2}00", poweron);
                        }
                    }

                    else if (io.module.doCh > 4 && io.module.doCh <= 8)
                    {
                        tstr = string.Format("{0:X2}", poweron);
                        retStr = string.Format("{0:X2}00", poweron);
                    }
                    else if (io.module.doCh > 8 && io.module.doCh <= 16)
                    {
                        // 87057, 87061 and 87037 store the compare text with the low byte first.
                        // For example, poweron 0x1234 gives retStr "3412" while tstr stays "1234".
                        if (io.module.ID == "87057" || io.module.ID == "87061" || io.module.ID == "87037")
                            retStr = string.Format("{0:X2}{1:X2}",
                                poweron & 0xFF,
                                (poweron >> 8) & 0xFF);
                        else
                            retStr = string.Format("{0:X4}",
                                poweron);
                        tstr = string.Format("{0:X4}", poweron);
                    }
                    else if (io.module.doCh > 16 && io.module.doCh <= 24)
                    {
                        retStr = string.Format("{0:X6}", poweron);
                        tstr = retStr;
                    }
                    else if(io.module.doCh > 24)
                    {
                        retStr = string.Format("{0:X8}", poweron);

                        tstr = retStr;
                    }
                    // Only IDs starting with "87" get the compare entry and the "6P" EEP entry.
                    // The second argument is the lead character's ASCII code in hex: "40" for '@'
                    // and "7E" for '~'.
                    if (io.module.ID.Substring(0, 2) == "87")
                    {
                        io.SetCmd(ref tRow, string.Format("{0:X2}", 
                            Convert.ToByte('@')), "COMPARE_DO_POWER", retStr, ref rec);
                    }
                    io.SetCmd(ref tRow, string.Format("{0:X2}",
                        Convert.ToByte('@')), "DO_POWER_ON_VALUE", tstr, ref rec);
                    if (io.module.ID.Substring(0, 2) == "87")
                    {
                        io.SetCmd(ref tRow, string.Format("{0:X2}",
                            Convert.ToByte('~')), "SET_DO_POWER_ON_VALUE_EEP", "6P" + tstr, ref rec);
                    }
                    // tRow is set by SetCmd. A negative row after the last call means the entries
                    // could not be stored, so the result is 15.
                    if (tRow < 0)
                        ret = 15;
                    else
                    {
                        ret = 0;
                        // A synthetic "!" plus address reply lets the check below succeed when the
                        // module is offline.
                        rec = "!" + io.netAddress.ToString("X2");
                    }
                }
                // An online module sends the real command, which replaces ret and rec from the
                // offline step.
                if (io.isOffline==false)
                {
                    ret = IOAPI.doDCONCmd(io, p, ref RecLen, p.cmd, ref rec, ref responseTime);
                }
                if (ret == 0)
                {
                    p.responseTime = responseTime;
                    p.rec = rec;
                    // Only the lead character is checked. Any reply starting with '!' counts as
                    // success.
                    if (rec.Substring(0, 1) == "!")
                    {
                        return Var.LANNOTRA_SUCCESS;
                    }
                    else
                        return 12;
                }
                else
                    return ret;
            }
            else//modbus
            {
                ushort offLen = 0;
                ushort offVal = 0;
                
                string info = string.Empty;
                // The channel bits are copied into io.rtuDO from index 160 onward. This is the
                // same 160 used as the coil address in the fallback below.
                byte[] bitArray=new byte[io.module.doCh];
                Protocol.toBinary(poweron, io.module.doCh, bitArray);
                for (int i = 0; i < io.module.doCh; i++)
                    io.rtuDO[160 + i] = bitArray[i];

                //unsupport get modbus group
                if (ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref offLen, ref offVal) == false)
                {
                    Document.TLog(io.module.ID, p.cmdName + " not supported");

                    //LC Modules don't have command 0x46 & 0x27, here are implemented by using command 0x0F
                    if( (io.module.ID.IndexOf("LC") >= 0) || (io.module.ID.IndexOf("SC") >= 0) 
                        || (io.module.ID == "7024U") || (io.module.ID == "7024UD") || (io.module.ID=="LC223"))
                    {
                        offVal = 160;
                        byte[] w_doValue = new byte[doByteCh];
                        for (int i = 0; i < doByteCh; i++)
                        {
                            // Bytes are taken low first. For example, poweron 0x0102 with doByteCh
                            // 2 gives {0x02, 0x01}.
                            w_doValue[i] = (byte)((poweron >> 8 * i) & 0xFF);
                        }
                        ret = ModFun.modWriteCoils(io, ref p, offVal, io.module.doCh, doByteCh, w_doValue);
                        // A failed coil write falls through to the final return with
                        // modWriteCoils' code.
                        if (ret == Var.LANNOTRA_SUCCESS)
                        {
                            return Var.LANNOTRA_SUCCESS;
                        }
                    }
                    else
                    {
                        //7188EG series
                        string tmp = string.Empty;
                        // The bytes are joined low first with single spaces and no trailing space.
                        // For example, poweron 0x1234 and doByteCh 2 give "34 12", so netAddress 1
                        // sends "01 46 27 34 12".
                        for (int i = 0; i < doByteCh; i++)
                        {
                            if (i == doByteCh - 1)
                                tmp += string.Format("{0:X2}", (poweron >> 8 * i) & 0xFF);
                            else
                                tmp += string.Format("{0:X2} ", (poweron >> 8 * i) & 0xFF);
                        }
                        p.cmd = string.Format("{0:X2}", io.netAddress)
                            + " 46 27 " + tmp;
                        byte[] cmd = Protocol.ModbusStrToByte(p.cmd);
                        byte[] rec = new byte[1024];
                        ret = IOAPI.doModbusCmd(io, p, (short)cmd.Length, cmd, ref RecLen, rec, ref responseTime);
                        if (ret == Var.LANNOTRA_SUCCESS)
                        {
                            p.responseTime = responseTime;
                            p.rec = Protocol.ModbusByteToStr(rec, RecLen);
                            ret = Var.LANNOTRA_SUCCESS;
                        }
                        else
                        {
                            p.responseTime = responseTime;
                            p.rec = Protocol.ModbusByteToStr(rec, RecLen);
                        }
                    }
                }
                else
                {
                    // A mapped length equal to Var.DO_POWER_ON_MODBUS selects the 46/27 frame. Any
                    // other length writes coils at the mapped address offVal.
                    if (offLen == Var.DO_POWER_ON_MODBUS)//70
                    {
                        //7188EG series
                        string tmp = string.Empty;
                        // 7045 sends the high byte first. For example, poweron 0x1234 gives "12
                        // 34", while other modules would send "34 12".
                        if (io.module.ID == "7045")
                            tmp = string.Format("{0:X2} ", (poweron>>8)&0xFF) + string.Format("{0:X2}",(poweron&0xFF));
                        else
                        {
                            for (int i = 0; i < doByteCh; i++)
                            {
                                if (i == doByteCh - 1)
                                    tmp += string.Format("{0:X2}", (poweron >> 8 * i) & 0xFF);
                                else
                                    tmp += string.Format("{0:X2} ", (poweron >> 8 * i) & 0xFF);
                            }
                        }
                        p.cmd = string.Format("{0:X2}", io.netAddress)
                            + " 46 27 " + tmp;
                        byte[] cmd = Protocol.ModbusStrToByte(p.cmd);
                        byte[] rec = new byte[1024];
                        ret = IOAPI.doModbusCmd(io, p, (short)cmd.Length, cmd, ref RecLen, rec, ref responseTime);
                        if (ret == Var.LANNOTRA_SUCCESS)
                        {
                            p.responseTime = responseTime;
                            p.rec = Protocol.ModbusByteToStr(rec, RecLen);
                            ret = Var.LANNOTRA_SUCCESS;
                        }
                        else
                        {
                            p.responseTime = responseTime;
                            p.rec = Protocol.ModbusByteToStr(rec, RecLen);
                        }
                    }
                    else
                    {
                        // The bytes are packed low first, as in the fallback coil write, and
                        // written from offVal.
                        byte[] w_doValue = new byte[doByteCh];
                        for (int i = 0; i < doByteCh; i++)
                        {
                            w_doValue[i] = (byte)((poweron >> 8 * i) & 0xFF);
                        }
                        ret = ModFun.modWriteCoils(io, ref p, offVal, 
                                        io.module.doCh, doByteCh, w_doValue);
                    }
                }
                // The Modbus path returns the transport or ModFun code, or Var.LANNOTRA_SUCCESS.
                return ret;
            }
        }

        /// <summary>
        /// Reads the power-on output value into poweron and bitArr. It also stores the value in
        /// io.module.doPattern.PowerOnValue and as hex text through UpdateDescr. The ASCII path
        /// uses "4P" or the offline list, and the Modbus path reads coils or sends a function-46
        /// frame with subcode 28. It returns Var.LANNOTRA_SUCCESS, 12 for a reply not starting with
        /// '!', 15 for a missing offline entry, or the transport code.
        /// </summary>
        public static short GetDOPowerON(CIO io, ref CmdDebug p, ref uint poweron, byte[] bitArr)
        {
            short RecLen = 0;
            short responseTime = 0;
            short doByteCh = 1;
            short ret = 0;
            int tIndex = 0;
            string offlineCmd = string.Empty;
            string tmp = string.Empty;
            doByteCh = toByte(io.module.doCh);
            // As in ReadDO, modules with fewer than eight outputs are read as one byte.
            if (io.module.doCh < 8)
                doByteCh = 1;
            // poweron is cleared first because the Modbus branches add bytes into it.
            poweron = 0;
            p.cmdType = 10;
            p.cmdName = "DO_POWER_ON";

            if (io.useProtocol < 1)//Normal
            {                
                string cmd = string.Empty;
                string rec = string.Empty;
                if (io.module.moduleType == -1)
                {
                    // Plain modules get "~AA4P" and slot modules get "~AAS" plus the slot and
                    // "4P".
                    cmd = string.Format("~{0:X2}4P", io.netAddress);
                }
                else
                {
                    cmd = string.Format("~{0:X2}S{1}4P", io.netAddress, io.slotLocate);
                }
                p.cmd = cmd;
                if (io.hasOfflineCmdList && io.module.remote8K == false)
                {
                    tIndex = -1;
                    offlineCmd = io.GetCmd("DO_POWER_ON_VALUE", ref tIndex);
                    if (offlineCmd == string.Empty || tIndex < 0)
                        ret = 15;
                    else
                    {
                        // The stored entry is split the same way as in ReadDO. Only t2 is then
                        // used to rebuild a live-style reply.
                        string t1 = Convert.ToChar(Convert.ToByte(offlineCmd.Substring(offlineCmd.Length - 3, 2), 16)).ToString();
                        string t2 = offlineCmd.Substring(2, offlineCmd.Length - 5);
                        // The data width follows the module layout. For example, netAddress 1, 8
                        // channels and t2 "3C" give "!013C00".
                        if (io.module.ID == "87211" || io.module.ID == "GPS721")
                            rec = "!" + string.Format("{0:X2}{1:X1}", io.netAddress, Convert.ToUInt32(t2, 16));
                        else if (io.module.doCh <= 8)
                            rec = "!" + string.Format("{0:X2}{1:X2}00", io.netAddress, Convert.ToUInt32(t2,16));
                        else if (io.module.doCh > 8 && io.module.doCh <= 16)
                            rec = "!" + string.Format("{0:X2}{1:X4}", io.netAddress, Convert.ToUInt32(t2, 16));
                        else
                            rec = "!" + string.Format("{0:X2}{1:X8}", io.netAddress, Convert.ToUInt32(t2, 16));
                        ret = Var.LANNOTRA_SUCCESS;
                    }
                }
                // Online modules are queried live, and the live reply replaces the offline one.
                if(io.isOffline==false)
                {
                    ret = IOAPI.doDCONCmd(io, p, ref RecLen, p.cmd, ref rec, ref responseTime);
                }
                if (ret == 0)
                {
                    p.responseTime = responseTime;
                    p.rec = rec;
                    if (rec.Substring(0, 1) == "!")
                    {
                        // 87211 and GPS721 return a single hex digit at index 3.
                        if(io.module.ID=="87211" || io.module.ID=="GPS721")
                            poweron = Convert.ToUInt32(rec.Substring(3, 1), 16);
                        else if (io.module.doCh > 8 && io.module.doCh <= 16)
                        {
                            // For 87057, 87061 and 87037 the byte order of the four digits depends
                            // on firmware and a flag, so the version is read first. Offline, the
                            // version is treated as 0.
                            if(io.module.ID == "87057" || io.module.ID=="87061" || io.module.ID=="87037")
                            {
                                uint tmp1 = 0;
                                if (io.isOffline)
                                    tmp1 = 0;
                                else 
                                {
                                    // GetFirmware writes the version text into tmp. tmp is
                                    // overwritten later by the display string.
                                    Protocol.GetFirmware(io, ref tmp);
                                    string[] tmps = tmp.Split('.');
                                    // A dotted version reads as DCONDatabase.ToFirmware reads it;
                                    // for example, "A2.00" gives 0xA200. A version without a dot
                                    // is parsed as decimal.
                                    if (tmps.Length == 2)
                                        tmp1 = (uint) DCONDatabase.ToFirmware(tmp);
                                    else if (tmps.Length == 1)
                                        tmp1 = Convert.ToUInt32(tmp);
                                    else
                                        tmp1 = 0;
                                }

                                // Firmware at 0xA200 or above checks the reverse flag, and bit
                                // value 4 means swapped bytes. Older firmware is always swapped.
                                // For example, "!013412" gives 0x1234 when swapped and 0x3412 when
                                // not.
                                if (tmp1 >= 0xA200)
                                {
                                    // A separate CmdDebug keeps the flag query from overwriting
                                    // this command's record in p.
                                    CmdDebug pt = new CmdDebug("GetDIReverseFlag");
                                    short DIReverseCMDFlag = 0;
                                    GetDIReverseFlag(io, ref pt, ref DIReverseCMDFlag);
                                    if ((DIReverseCMDFlag & 4) == 4)
                                    {
                                        poweron = Convert.ToUInt32(rec.Substring(5, 2) + rec.Substring(3, 2), 16);
                                    }
                                    else {
                                        poweron = Convert.ToUInt32(rec.Substring(3, 4), 16);
                                    }
                                }
                                else
                                {
                                    poweron = Convert.ToUInt32(rec.Substring(5, 2) + rec.Substring(3, 2), 16);
                                }
                            }
                            else
                            {
                                poweron = Convert.ToUInt32(rec.Substring(3, 4), 16);
                            }
                        }
                        else 
                        {
                            // Other modules read doByteCh bytes from index 3. For example, "!0105"
                            // with doByteCh 1 gives 5.
                            poweron = Convert.ToUInt32(rec.Substring(3, doByteCh*2), 16);
                        }
                        
                        // The display text is zero-padded to the byte width with an "h" suffix.
                        // For example, 0x3C with one byte gives "3Ch".
                        switch (doByteCh)
                        {
                            case 1:
                                tmp = poweron.ToString("X2") + "h";
                                break;
                            case 2:
                                tmp = poweron.ToString("X4") + "h";
                                break;
                            case 3:
                                tmp = poweron.ToString("X6") + "h";
                                break;
                            case 4:
                                tmp = poweron.ToString("X8") + "h";
                                break;
                        }
                        // The text is saved under "DO_POWER_ON_VALUE", and the numeric value is
                        // cached on the module's output pattern.
                        io.UpdateDescr(ref io, "DO_POWER_ON_VALUE", tmp);
                        io.module.doPattern.PowerOnValue = poweron;
                        Protocol.toBinary(poweron, io.module.doCh, bitArr);
                        return Var.LANNOTRA_SUCCESS;
                    }
                    else{
                        return 12;
                    }
                }
                // This is reached only when the offline lookup or the transport failed, and it
                // passes that code up.
                return ret;
            }
            else//modbus
            {
                // offLen starts at 1 so the mapping lookup and the fallback have a defined length.
                ushort offLen = 1;
                ushort offVal = 160; //initial value to match the address insert into cmd_line
                string offPoval = string.Empty;

                //unsupport get modbus group
                if (ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref offLen, ref offVal) == false)
                {
                    Document.TLog(io.module.ID, p.cmdName + " not supported");

                    //LC Modules don't have command 0x46 & 0x27, here are implemented by using command 0x0F
                    if ((io.module.ID.IndexOf("LC") >= 0) || (io.module.ID.IndexOf("SC") >= 0)
                        || (io.module.ID == "7024U" || io.module.ID == "7024UD"))
                    {
                        offLen = 1;
                        offVal = 160;
                        // Four bytes cover up to 32 channels, and modReadCoils fills doByteCh of
                        // them.
                        byte[] rec = new byte[4];
                        ret = ModFun.modReadCoils(io, ref p, offLen, offVal, 
                                        io.module.doCh, doByteCh, rec);
                        if (ret == Var.LANNOTRA_SUCCESS)
                        {
                            for (int i = 0; i < doByteCh; i++)
                            {
                                // Bytes are combined low first. For example, {0x0F, 0x01} with
                                // doByteCh 2 gives 0x010F.
                                poweron += (uint)rec[i] << (i) * 8;
                            }
                            Protocol.toBinary(poweron, io.module.doCh, bitArr);
                            ret = Var.LANNOTRA_SUCCESS;
                        }
                    }
                    else
                    {
                        //7188EG series
                        p.cmd = string.Format("{0:X2}", io.netAddress) + " 46 28";
                        // The request is just the address, 46 and 28. The reply's data begins at
                        // byte 3.
                        byte[] cmd = Protocol.ModbusStrToByte(p.cmd);
                        byte[] rec = new byte[1024];
                        ret = IOAPI.doModbusCmd(io, p, (short)cmd.Length, cmd, ref RecLen, rec, ref responseTime);
                        if (ret == Var.LANNOTRA_SUCCESS)
                        {
                            // The data is read low byte first, as in the coil reads.
                            for (short chIndex = 0; chIndex < doByteCh; chIndex++)
                                poweron = poweron + (((uint)rec[3 + chIndex]) << (chIndex) * 8);
                            Protocol.toBinary(poweron, io.module.doCh, bitArr);
                            p.responseTime = responseTime;
                            p.rec = Protocol.ModbusByteToStr(rec, RecLen);
                            ret = Var.LANNOTRA_SUCCESS;
                        }
                        else
                        {
                            p.responseTime = responseTime;
                            p.rec = Protocol.ModbusByteToStr(rec, RecLen);
                        }
                    }
                    // This runs after either fallback branch. On a failed read, poweron is still
                    // the 0 set at the start, and that value is what gets stored.
                    switch (doByteCh)
                    {
                        case 1:
                            offPoval = poweron.ToString("X2") + "h";
                            break;
                        case 2:
                            offPoval = poweron.ToString("X4") + "h";
                            break;
                        case 3:
                            offPoval = poweron.ToString("X6") + "h";
                            break;
                        case 4:
                            offPoval = poweron.ToString("X8") + "h";
                            break;
                    }
                    io.module.doPattern.PowerOnValue = poweron;
                    // This fallback stores the text under p.cmdName ("DO_POWER_ON"), not under
                    // "DO_POWER_ON_VALUE" as the ASCII path does.
                    io.UpdateDescr(ref io, p.cmdName, offPoval);
                }
                else
                {
                    // As in SetDOPowerON, a mapped length equal to Var.DO_POWER_ON_MODBUS selects
                    // the 46/28 frame. Otherwise coils are read at the mapped offVal.
                    if (offLen == Var.DO_POWER_ON_MODBUS)
                    {
                        //7188EG series
                        p.cmd = string.Format("{0:X2}", io.netAddress) + " 46 28";
                        byte[] cmd = Protocol.ModbusStrToByte(p.cmd);
                        byte[] rec = new byte[1024];
                        ret = IOAPI.doModbusCmd(io, p, (short)cmd.Length, cmd, ref RecLen, rec, ref responseTime);
                        if (ret == Var.LANNOTRA_SUCCESS)
                        {
                            // 7045 returns the high byte first. For example, rec[3] 0x12 and
                            // rec[4] 0x34 give 0x1234.
                            if (io.module.ID == "7045")
                                poweron = ((uint)rec[3] << 8) + rec[4];
                            else
                            {
                                for (short chIndex = 0; chIndex < doByteCh; chIndex++)
                                    poweron = poweron + (((uint)rec[3 + chIndex]) << (chIndex) * 8);
                            }
                            Protocol.toBinary(poweron, io.module.doCh, bitArr);
                            p.responseTime = responseTime;
                            p.rec = Protocol.ModbusByteToStr(rec, RecLen);
                            ret = Var.LANNOTRA_SUCCESS;
                        }
                        else
                        {
                            p.responseTime = responseTime;
                            p.rec = Protocol.ModbusByteToStr(rec, RecLen);
                        }
                    }
                    else
                    {
                        // The four-byte buffer again bounds the read to 32 channels.
                        byte[] rec = new byte[4];
                        ret = ModFun.modReadCoils(io, ref p, offLen, offVal,
                                        io.module.doCh, doByteCh, rec);
                        if (ret == Var.LANNOTRA_SUCCESS)
                        {
                            for (int i = 0; i < doByteCh; i++)
                            {
                                poweron += (uint)rec[i] << (i) * 8;
                            }
                            Protocol.toBinary(poweron, io.module.doCh, bitArr);
                            ret = Var.LANNOTRA_SUCCESS;
                        }
                    }

                    // The one-byte case formats with X1, so 5 is stored as "5h" and 0x3C as "3Ch".
                    switch (doByteCh)
                    {
                        case 1:
                            offPoval = poweron.ToString("X1") + "h";
                            break;
                        case 2:
                            offPoval = poweron.ToString("X4") + "h";
                            break;
                        case 3:
                            offPoval = poweron.ToString("X6") + "h";
                            break;
                        case 4:
                            offPoval = poweron.ToString("X8") + "h";
                            break;
                        default:
                            break;
                    }
                    io.module.doPattern.PowerOnValue = poweron;
                    io.UpdateDescr(ref io, p.cmdName, offPoval);
                }
                // The Modbus path returns the code from the read. The cached value and description
                // are updated whatever that code is.
                return ret;
            }
        }
    }
}
