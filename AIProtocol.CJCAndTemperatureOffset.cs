/*
 * Reads and writes temperature-related settings of analog input modules: cold-junction offset and
 * temperature, per-channel thermocouple offset, thermocouple open-detection enable, a digital
 * output and a multiplexer channel selection. The transport is chosen by io.useProtocol. Values
 * below 1 take an ASCII path, where a text command is formatted from io.netAddress (plus
 * io.slotLocate for slot modules), sent through IOAPI.doDCONCmd, and checked by the reply's first
 * character. Values of 1 and up (only 1 to 3 in the methods that switch on it) build a Modbus
 * frame by hand or call ModFun helpers at register numbers that ModbusTool.GetModbusCmd may
 * replace. Every method names its command in the caller's CmdDebug and returns a status code.
 * Several methods also mirror values into the io object's offline command list through GetCmd,
 * SetCmd, UpdateCmd and UpdateDescr, so a reply can be synthesized or recorded while io.isOffline
 * is set.
 */
using System;

namespace LANNOTRA
{
    public static partial class AIProtocol
    {
        #region Temperature
        /// <summary>
        /// Reads the cold-junction offset into CJCOffset, module-wide when chIndex is -1 or for one
        /// channel otherwise. When the exchange fails or the reply is rejected, CJCOffset keeps its
        /// entry value.
        /// </summary>
        public static Int16 GetCJCOffset(CIO io, ref CmdDebug p, Int16 chIndex, ref float CJCOffset)//$MCJ9     
        {
            Int16 readLen = 0, respTime = 0, status = 0;
            Int32 revIdx = -1;
            string hexAddr = string.Empty, cmd = string.Empty;
            // The ref parameter is pointed at a new CmdDebug, so afterward the caller sees this
            // object, not the one it passed in.
            p = new CmdDebug("");
            p.cmdType = (short)Var.dType.analog_get;
            // chIndex -1 selects the module-wide value, and both the command name and the offline
            // key below follow that choice.
            if (chIndex == -1)
                p.cmdName = "MODULE_CJC_OFFSET";
            else
                p.cmdName = Var.CHStr(chIndex) + "CJC_OFFSET";
            // Values below 1, such as -1 and 0, use the ASCII path; the else branch covers 1 and
            // higher.
            if (io.useProtocol < 1)
            {
                string strCmd = string.Empty, strRspn = string.Empty;

                // moduleType -1 marks a standalone remote module; other types address a slot with
                // S and a one-hex-digit slot number. For net address 1 and channel 3, a remote
                // module gets "$019C3", while slot 2 gets "$01S2C39".
                if (io.module.moduleType == -1)//Remote I/O Module
                {
                    if (chIndex == -1)
                    {
                        strCmd = string.Format("${0:X2}9", io.netAddress);
                    }
                    else
                    {
                        strCmd = string.Format("${0:X2}9C{1:X1}", io.netAddress, chIndex);
                    }
                }
                else //Slot I/O Module
                {
                    if (chIndex == -1)
                    {
                        strCmd = string.Format("${0:X2}S{1:X1}9", io.netAddress, io.slotLocate);
                    }
                    else
                    {
                        strCmd = string.Format("${0:X2}S{1:X1}C{2:X1}9", io.netAddress, io.slotLocate, chIndex);
                    }
                }//Slot I/O Module
                p.cmd = strCmd;

                // With an offline command list, and a module not flagged remote8K, a reply is
                // synthesized from the stored record so that the parsing below can run without
                // hardware. A missing record or a negative index gives CMD_LOST.
                if (io.hasOfflineCmdList && !io.module.remote8K)
                {
                    revIdx = -1;
                    string tKey = string.Empty;
                    if (chIndex == -1)
                        tKey = "MODULE_CJC_OFFSET";
                    else
                        tKey = string.Format("CH{0}_CJC_OFFSET", chIndex);

                    // GetCmd returns the stored record text and reports its index through revIdx;
                    // an empty text or a negative index counts as missing.
                    string s = io.GetCmd(tKey, ref revIdx);
                    if (s == string.Empty || revIdx < 0)
                        status = Var.CMD_LOST;
                    else
                    {
                        // The two hex digits just before the record's last character become the
                        // reply's leading character. The five characters from index 3 are the sign
                        // and four digits. For a record rebuilt below from "+0150", this gives
                        // that leading character, the two-digit address and "+0150".
                        string prefix = Convert.ToChar(Convert.ToByte(s.Substring(s.Length - 3, 2), 16)).ToString();
                        string strMAC = s.Substring(3, 5);
                        strRspn = string.Format("{0}{1:X2}{2}", prefix, io.netAddress, strMAC);
                        status = Var.LANNOTRA_SUCCESS;
                    }
                }
                // A live exchange replaces both the synthesized reply and its status, so the
                // offline record only counts while io.isOffline is set.
                if (!io.isOffline)
                {
                    status = IOAPI.doDCONCmd(io, p, ref readLen, p.cmd, ref strRspn, ref respTime);
                }
                if (status == Var.LANNOTRA_SUCCESS)
                {
                    p.responseTime = respTime;
                    p.rec = strRspn;
                    // A valid reply is '!', two address digits, a sign at index 3 and four hex
                    // digits from index 4. For example, "!01+0150" gives readValue 0x150 = 336. A
                    // module-wide read then yields 3.36; a channel read yields 3.36 on modules
                    // whose ID contains 7019 or 8019 and 33.6 otherwise.
                    if (strRspn[0] == '!')
                    {
                        UInt16 readValue = Convert.ToUInt16(strRspn.Substring(4, 4), 16);
                        // If index 3 holds neither '+' nor '-', CJCOffset is left unchanged, yet
                        // the method still reports success.
                        if (strRspn.Substring(3, 1) == "+")
                        {
                            if (chIndex == -1)
                            {
                                CJCOffset = readValue / 100.0F;
                            }
                            else
                            {
                                if (io.module.ID.IndexOf("7019") >= 0 || io.module.ID.IndexOf("8019") >= 0)
                                    CJCOffset = readValue / 100.0F;

                                else
                                    CJCOffset = readValue / 10.0F;
                            }
                        }
                        else if (strRspn.Substring(3, 1) == "-")
                        {
                            if (chIndex == -1)
                            {
                                // readValue * -1 is computed as an int, so the unsigned value
                                // turns negative before the division: 336 gives -3.36.
                                CJCOffset = readValue * -1 / 100.0F;
                            }
                            else
                            {
                                if (io.module.ID.IndexOf("7019") >= 0 || io.module.ID.IndexOf("8019") >= 0)
                                    CJCOffset = readValue * -1 / 100.0F;

                                else
                                    CJCOffset = readValue * -1 / 10.0F;
                            }

                        }

                        // After a successful read, the offline record is rebuilt from fixed text,
                        // the reply from index 3 on (sign and digits) and, for a channel, a C plus
                        // the decimal channel number. The read path above therefore finds the sign
                        // and digits again at index 3. UpdateDescr stores the float as text under
                        // the same key.
                        if (io.hasOfflineCmdList && !io.module.remote8K)
                        {
                            revIdx = -1;
                            string tKey = string.Empty;
                            if (chIndex == -1)
                                tKey = "MODULE_CJC_OFFSET";
                            else
                                tKey = string.Format("CH{0}_CJC_OFFSET", chIndex);

                            // GetCmd fills revIdx by reference, and UpdateCmd then receives that
                            // index; the returned text itself is overwritten below.
                            string s = io.GetCmd(tKey, ref revIdx);

                            string strMAC = strRspn.Substring(3);

                            if (chIndex == -1)
                                s = "249" + strMAC + "21F";
                            else
                                s = "249" + strMAC + "C" + chIndex + "21F";

                            string tmpKey = io.UpdateCmd(ref revIdx, tKey, s);
                            string cjcofst = CJCOffset.ToString();
                            {
                                io.UpdateDescr(ref io, tKey, cjcofst);
                            }
                        }
                        status = Var.LANNOTRA_SUCCESS;
                    }
                    else
                        status = Var.IO_RESPONSE_INVALID;

                }


            }
            else if (io.useProtocol >= 1)
            {
                // The frame is the net address, 70 written as hex 46, 2B, and then either 00 for
                // the module or 128 plus the channel. Net address 1 with channel 2 gives "01 46 2B
                // 82".
                Int16 addr = 70;
                if (chIndex == -1)
                    p.cmd = string.Format("{0:X2} {1:X2} 2B 00", io.netAddress, addr);
                else
                    p.cmd = string.Format("{0:X2} {1:X2} 2B {2:X2}", io.netAddress, addr, (128 + chIndex));
                // The text frame is converted to bytes, and the reply lands in a 1024-byte buffer,
                // with readLen giving how many bytes it holds.
                byte[] cmdStr = Protocol.ModbusStrToByte(p.cmd);
                byte[] revByte = new byte[1024];
                status = IOAPI.doModbusCmd(io, p, (Int16)cmdStr.Length, cmdStr, ref readLen, revByte, ref respTime);

                // Module-wide reads and 7019/8019 channels take bytes 3 and 4 as a big-endian
                // signed 16-bit value in hundredths, so FF 9C gives -100 and then -1.00. Other
                // channels take byte 4 alone as a signed byte in tenths, so F6 gives -10 and then
                // -1.0.
                if (status == Var.LANNOTRA_SUCCESS)
                {
                    Int16 num = 0;
                    if (chIndex == -1)
                    {
                        num = (Int16)(revByte[3] * 256 + revByte[4]);
                        CJCOffset = num / 100.0F;
                    }
                    else
                    {
                        if (io.module.ID.IndexOf("7019") >= 0 || io.module.ID.IndexOf("8019") >= 0)
                        {
                            num = (Int16)(revByte[3] * 256 + revByte[4]);
                            CJCOffset = num / 100.0F;
                        }
                        else
                        {
                            num = (Int16)revByte[4];
                            CJCOffset = (sbyte)num / 10.0F;
                        }
                    }
                    // The description is keyed by p.cmdName, which for a channel is built with
                    // Var.CHStr rather than the CH{n} format the ASCII path uses.
                    cmd = CJCOffset.ToString();
                    io.UpdateDescr(ref io, p.cmdName, cmd);

                    p.responseTime = respTime;
                    p.rec = Protocol.ModbusByteToStr(revByte, readLen);
                    status = Var.LANNOTRA_SUCCESS;
                }
                else
                {
                    // On failure the raw reply is still recorded, the status passes through
                    // unchanged, and CJCOffset keeps its entry value.
                    p.responseTime = respTime;
                    p.rec = Protocol.ModbusByteToStr(revByte, readLen);
                }

            }

            return status;
        }

        /// <summary>
        /// Reads the cold-junction temperature into CJCTemp. Unlike GetCJCOffset, this method
        /// writes into the caller's CmdDebug, so p must not be null. In offline mode it yields 0
        /// rather than a stored value.
        /// </summary>
        public static Int16 GetCJCTemp(CIO io, ref CmdDebug p, ref float CJCTemp)
        {
            Int16 readLen = 0, respTime = 0, status = 0;
            Int32 revIdx = -1;
            string hexAddr = string.Empty, cmd = string.Empty;

            p.cmdType = -1;
            p.cmdName = "CJC_TEMPERATURE";
            if (io.useProtocol < 1)
            {
                string strCmd = string.Empty, strRspn = string.Empty;
                if (io.module.moduleType == -1)//Remote I/O Module
                {
                    strCmd = string.Format("${0:X2}3", io.netAddress);
                }
                else //Slot I/O Module
                {
                    strCmd = string.Format("${0:X2}S{1:X1}3", io.netAddress, io.slotLocate);
                }//Slot I/O Module
                p.cmd = strCmd;
                // Offline mode reports success with a temperature of 0 without consulting any
                // offline record.
                if (io.isOffline)
                {
                    CJCTemp = 0;
                    status = Var.LANNOTRA_SUCCESS;
                }
                else
                {
                    status = IOAPI.doDCONCmd(io, p, ref readLen, strCmd, ref strRspn, ref respTime);
                    if (status == Var.LANNOTRA_SUCCESS)
                    {
                        p.responseTime = respTime;
                        p.rec = strRspn;
                        // A valid reply is '>' followed by a seven-character number parsed with
                        // Var.provider, so ">+025.30" gives 25.3. Any other leading character
                        // gives IO_RESPONSE_INVALID and leaves CJCTemp unchanged.
                        if (strRspn[0] == '>')
                        {
                            CJCTemp = Convert.ToSingle(strRspn.Substring(1, 7), Var.provider);
                            status = Var.LANNOTRA_SUCCESS;
                        }
                        else
                            status = Var.IO_RESPONSE_INVALID;
                    }
                }
            }
            else if (io.useProtocol >= 1)
            {
                //AI_CJC ModBus equ = 04 ,Address = 128	,3X(300001)							
                //I-7019/8019 CJC Temperature data							 
                UInt16 addr = 4, attr = 128;
                string switcher = string.Empty;
                // GetModbusCmd may replace addr and attr with module-specific values. When it
                // returns false, only a log line is written, and the read still goes ahead with
                // whatever addr and attr hold then.
                if (!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref addr, ref attr))//Device Specific					
                {
                    Document.TLog(io.module.ID, p.cmdName + " not supported");
                }

                UInt16 hold = 0;
                status = ModFun.modReadInt(io, ref p, addr, attr, ref hold);

                // On failure the status passes through and CJCTemp keeps its entry value.
                if (status == Var.LANNOTRA_SUCCESS)
                {
                    // The word is read as signed hundredths: 0x09E2 (2530) gives 25.30, and 0xFF38
                    // gives -2.00.
                    CJCTemp = (Int16)hold / 100.0F;


                }
            }

            return status;
        }
        #endregion
        #region TC
        /// <summary>
        /// Writes a channel's temperature offset as a raw signed count, the value that
        /// GetTemperatureOffset divides by 10 when reading.
        /// </summary>
        public static Int16 SetTemperatureOffset(CIO io, ref CmdDebug p, Int16 chIndex, Int16 Offset)//#AACiT(data) -> OK
        {
            Int16 readLen = 0, respTime = 0, status = 0;
            p.cmdType = (short)Var.dType.analog_set;
            p.cmdName = Var.CHStr(chIndex) + "TEMPERATURE_OFFSET";
            switch (io.useProtocol)
            {
                case -1:
                case 0:
                    {
                        string cmd = string.Empty, strRspn = string.Empty;
                        if (io.module.moduleType == -1)//Remote I/O Module
                        {
                            // Offset & 0xFF sends the two's-complement low byte, so -5 becomes
                            // "FB". Net address 1 with channel 3 gives "@01A2C3TFB".
                            cmd = string.Format("@{0:X2}A2C{1:X1}T{2:X2}", io.netAddress, chIndex, Offset & 0xFF);
                        }
                        else //Slot I/O Module
                        {
                            cmd = string.Format("@{0:X2}S{1:X1}C{2:X1}A2T{3:X2}", io.netAddress, io.slotLocate, chIndex, Offset & 0xFF);
                        }
                        p.cmd = cmd;
                        // SetCmd receives the command's first character as two hex digits and the
                        // text from index 3 on, after the prefix and address. It returns a record
                        // index in ab, and a negative index gives CMD_LOST.
                        if (io.hasOfflineCmdList && !io.module.remote8K)
                        {
                            int ab = -1;
                            string strb = cmd.Substring(3);
                            string str = string.Format("CH{0}_TEMPERATURE_OFFSET", chIndex);
                            io.SetCmd(ref ab, string.Format("{0:X2}", Convert.ToByte(cmd[0])), str, strb, ref strRspn);
                            if (ab < 0)
                                status = Var.CMD_LOST;
                            else
                                status = Var.LANNOTRA_SUCCESS;
                        }
                        // A live exchange overwrites the status set from the offline list, so
                        // CMD_LOST remains only while the module is offline.
                        if (!io.isOffline)
                        {
                            status = IOAPI.doDCONCmd(io, p, ref readLen, p.cmd, ref strRspn, ref respTime);//#AACiT(data) -> OK
                        }
                        // The reply carries no data; only its leading '!' is checked.
                        if (status == Var.LANNOTRA_SUCCESS)
                        {
                            p.responseTime = respTime;
                            p.rec = strRspn;
                            if (strRspn[0] != '!')
                            {
                                status = Var.IO_RESPONSE_INVALID;
                            }
                        }
                        break;
                    }
                case 1:
                case 2:
                case 3:
                    //AI_SPE_TCType ModBus equ = 06 ,Address = 0,h4X(400001)							
                    //TC Type 0B = J , 0C = K , 0D = T,0E = E , 0F = R , 10 = S , 11 = B , 14 = N , 17 = C		
                    //I-7019/8019 ALL TC Thermocouple and for I-7016 Ch 8.9.14.15					
                    //Value 0-17 Celsius , Value 18-35 Fahrenheit.
                    //AI_SPE_OFST_BASE ModBus equ = 06 ,Address = 32,h4X(400033)							
                    //Type of calibration offset :							
                    //	i7019 : Integer type , Value - 32768 ~ + 32767				
                    //	VTxxx : Integer type (x 0.1) . ( Value - 128 ~ + 127 ) / 10 Celsius	
                    //	i7013 : Integer type (x 0.1) , Value - 32768 ~ + 32767 / 10 Celsius	
                    //	i7012 : Integer type (x 0.1) , Value 0 ~ 255 / 10 Celsius		
                    UInt16 addr = 6, attr = 0;
                    string switcher = string.Empty;

                    // When GetModbusCmd returns false, the frame is built by hand instead. The
                    // register is 0xC0 plus the channel for the tTH8 module and 0x20 plus the
                    // channel otherwise.
                    if (!ModbusTool.GetModbusCmd(io, ref p, chIndex, 1, ref addr, ref attr))//Device Specific					
                    {
                        Document.TLog(io.module.ID, p.cmdName + " not supported");

                        if (io.module.ID == "tTH8")
                            attr = 0xC0;
                        else
                            attr = 0x20;
                        // Negative offsets are written as FF followed by the low byte, so -5 on
                        // channel 3 at net address 1 gives "01 06 01 23 FF FB". Non-negative
                        // offsets are written as 00 followed by the value, so 12 gives "00 0C".
                        if (Offset < 0)
                            p.cmd = string.Format("{0:X2} {1:X2} 01 {2:X2} FF {3:X2}", io.netAddress, addr, attr + chIndex, Offset & 0xFF);
                        else
                            p.cmd = string.Format("{0:X2} {1:X2} 01 {2:X2} 00 {3:X2}", io.netAddress, addr, attr + chIndex, Offset);

                        byte[] cmdStr = Protocol.ModbusStrToByte(p.cmd);
                        byte[] revByte = new byte[1024];

                        status = IOAPI.doModbusCmd(io, p, (Int16)cmdStr.Length, cmdStr, ref readLen, revByte, ref respTime);

                        if (status == Var.LANNOTRA_SUCCESS)
                        {
                            p.responseTime = respTime;
                            p.rec = Protocol.ModbusByteToStr(revByte, readLen);
                            status = Var.LANNOTRA_SUCCESS;
                        }
                        else
                        {
                            p.responseTime = respTime;
                            p.rec = Protocol.ModbusByteToStr(revByte, readLen);
                        }
                    }
                    else
                    {
                        // The same sign extension is applied here: 0xFF00 | (Offset & 0xFF) turns
                        // -5 into 0xFFFB, which the Int16 cast reads as -5. A non-negative value
                        // keeps only its low byte. This call writes to attr alone; addr is not
                        // passed.
                        if (Offset < 0)
                            status = ModFun.modWriteInt(io, ref p, attr, (Int16)(0xFF00 | Offset & 0xFF));
                        else
                            status = ModFun.modWriteInt(io, ref p, attr, (Int16)(Offset & 0xFF));


                    }

                    break;

                // Protocol values outside -1 to 3 are rejected without sending anything.
                default:
                    status = Var.IO_NOT_SUPPORT;
                    break;

            }

            return status;

        }
        /// <summary>
        /// Reads a channel's temperature offset into Offset as a signed byte divided by 10, so a
        /// stored count of -5 reads as -0.5.
        /// </summary>
        public static Int16 GetTemperatureOffset(CIO io, ref CmdDebug p, Int16 chIndex, ref float Offset)//#AAC(data) -> !AAC(data)
        {
            Int16 readLen = 0, respTime = 0, status = 0;
            string cmdPrefix = string.Empty;
            Int32 revIdx = -1;
            string hexAddr = string.Empty, cmd = string.Empty;
            p.cmdType = (short)Var.dType.analog_get;
            p.cmdName = Var.CHStr(chIndex) + "TEMPERATURE_OFFSET";
            if (io.useProtocol < 1)
            {
                string strCmd = string.Empty, strRspn = string.Empty;
                if (io.module.moduleType == -1)//Remote I/O Module
                {
                    // Net address 1 with channel 3 gives "@01A3C3". A slot module puts the slot
                    // after S and the channel before A3.
                    strCmd = string.Format("@{0:X2}A3C{1:X1}", io.netAddress, chIndex);
                }
                else //Slot I/O Module
                {
                    strCmd = string.Format("@{0:X2}S{1:X1}C{2:X1}A3", io.netAddress, io.slotLocate, chIndex);
                }
                p.cmd = strCmd;
                if (io.hasOfflineCmdList && !io.module.remote8K)
                {
                    revIdx = -1;
                    string tKey = string.Format("CH{0}_TEMPERATURE_OFFSET", chIndex);
                    string sb = io.GetCmd(tKey, ref revIdx);
                    if (sb == string.Empty || revIdx < 0)
                        status = Var.CMD_LOST;
                    else
                    {
                        // The two data digits are read at index 7, which is where the record
                        // rebuilt below places them, after the fixed text, the channel digit and
                        // T. The hex pair before the record's last character supplies the reply's
                        // leading character.
                        string prefix = Convert.ToChar(Convert.ToByte(sb.Substring(sb.Length - 3, 2), 16)).ToString();
                        string strMAC = sb.Substring(7, 2);
                        strRspn = string.Format("{0}{1:X2}{2}", prefix, io.netAddress, strMAC);
                        status = Var.LANNOTRA_SUCCESS;
                    }

                }
                if (!io.isOffline)
                {
                    status = IOAPI.doDCONCmd(io, p, ref readLen, p.cmd, ref strRspn, ref respTime);//#AAC(data) -> !AAC(data)
                }
                if (status == Var.LANNOTRA_SUCCESS)
                {
                    p.responseTime = respTime;
                    p.rec = strRspn;
                    if (strRspn[0] == '!')
                    {
                        // Convert.ToSByte with base 16 reads the two digits as two's complement,
                        // so "FB" gives -5 and then -0.5, while "0C" gives 1.2.
                        Offset = Convert.ToSByte(strRspn.Substring(3, 2), 16) / 10.0F;

                        if (io.hasOfflineCmdList && !io.module.remote8K)
                        {
                            revIdx = -1;
                            string tKey = string.Format("CH{0}_TEMPERATURE_OFFSET", chIndex);
                            string sb = io.GetCmd(tKey, ref revIdx);
                            // The rebuilt record takes the reply from index 3 on, which is the two
                            // data digits, so later offline reads find them again at index 7.
                            string ab = strRspn.Substring(3);

                            sb = "40A2C" + chIndex.ToString("X1") + "T" + ab + "21F";

                            string bsb = io.UpdateCmd(ref revIdx, tKey, sb);
                            io.UpdateDescr(ref io, tKey, Offset.ToString());
                        }

                        status = Var.LANNOTRA_SUCCESS;
                    }
                    else
                        status = Var.IO_RESPONSE_INVALID;
                }

            }
            else if (io.useProtocol >= 1)
            {
                //AI_SPE_TCType ModBus equ = 06 ,Address = 0,h4X(400001)							
                //TC Type 0B = J , 0C = K , 0D = T,0E = E , 0F = R , 10 = S , 11 = B , 14 = N , 17 = C		
                //I-7019/8019 ALL TC Thermocouple and for I-7016 Ch 8.9.14.15					
                //Value 0-17 Celsius , Value 18-35 Fahrenheit.
                //AI_SPE_OFST_BASE ModBus equ = 06 ,Address = 32,h4X(400033)							
                //Type of calibration offset :							
                //	i7019 : Integer type , Value - 32768 ~ + 32767				
                //	VTxxx : Integer type (x 0.1) . ( Value - 128 ~ + 127 ) / 10 Celsius	
                //	i7013 : Integer type (x 0.1) , Value - 32768 ~ + 32767 / 10 Celsius	
                //	i7012 : Integer type (x 0.1) , Value 0 ~ 255 / 10 Celsius		
                UInt16 addr = 3, attr = 0x20;
                string addrArray = string.Empty;

                // The fallback frame reads one word from 0xC0 (tTH8) or 0x20, plus the channel,
                // with addr as the second byte. With addr still 3, channel 2 at net address 1
                // gives "01 03 01 22 00 01".
                if (!ModbusTool.GetModbusCmd(io, ref p, chIndex, 1, ref addr, ref attr))//Device Specific					
                {
                    Document.TLog(io.module.ID, p.cmdName + " not supported");

                    if (io.module.ID == "tTH8")
                        p.cmd = string.Format("{0:X2} {1:X2} 01 {2:X2} 00 01", io.netAddress, addr, 0xC0 + chIndex);
                    else
                        p.cmd = string.Format("{0:X2} {1:X2} 01 {2:X2} 00 01", io.netAddress, addr, 0x20 + chIndex);

                    byte[] cmdStr = Protocol.ModbusStrToByte(p.cmd);
                    byte[] revByte = new byte[1024];

                    status = IOAPI.doModbusCmd(io, p, (Int16)cmdStr.Length, cmdStr, ref readLen, revByte, ref respTime);

                    if (status == Var.LANNOTRA_SUCCESS)
                    {
                        // Only byte 4, the low byte of the returned word, is used, as a signed
                        // byte in tenths, so F6 gives -1.0.
                        Offset = (sbyte)revByte[4] / 10.0F;
                        p.responseTime = respTime;
                        p.rec = Protocol.ModbusByteToStr(revByte, readLen);
                        status = Var.LANNOTRA_SUCCESS;
                    }
                    else
                    {
                        p.responseTime = respTime;
                        p.rec = Protocol.ModbusByteToStr(revByte, readLen);
                    }
                }
                else
                {
                    UInt16 hold = 0;
                    status = ModFun.modReadInt(io, ref p, addr, attr, ref hold);

                    if (status == Var.LANNOTRA_SUCCESS)
                    {
                        // Only the register's low byte counts, so 0xFFFB and 0x00FB both read as
                        // -0.5.
                        Offset = (sbyte)(hold & 0xFF) / 10.0F;
                        status = Var.LANNOTRA_SUCCESS;
                    }
                }

                // This runs whether or not the read succeeded, so after a failure the description
                // records the value Offset had on entry.
                io.UpdateDescr(ref io, p.cmdName, Offset.ToString());
            }
            return status;
        }
        /// <summary>
        /// Reads whether thermocouple open detection is enabled into enStatus. The value also
        /// indexes Var.checksumStr for the stored description, so it must lie within that table.
        /// </summary>
        public static Int16 Get_Thermocouple_EnDetection(CIO io, ref CmdDebug p, ref Int16 enStatus)//$AA8
        {
            Int16 readLen = 0, respTime = 0, status = 0;

            Int32 revIdx = -1;

            string hexAddr = string.Empty, nextCmd = string.Empty, key = string.Empty, detail = string.Empty;

            p.cmdName = "ENABLE_THERMOCOUPLE_OPEN_DETECTION";
            p.cmdType = (short)Var.dType.analog_get;

            // Protocols other than -1 to 3 match no case, so the method returns status 0 without
            // sending anything.
            switch (io.useProtocol)
            {
                case -1:
                case 0:
                    {
                        string	cmd = string.Empty, strRspn = string.Empty;

                        // Only remote modules get a command; for other module types cmd stays
                        // empty and p.cmd is set to that empty string.
                        if (io.module.moduleType == -1)//Remote I/O Module
                        {
                            cmd = string.Format("~{0:X2}EO", io.netAddress);
                        }
                        p.cmd = cmd;
                        revIdx = -1;

                        if (io.hasOfflineCmdList && !io.module.remote8K)
                        {
                            key = "ENABLE_THERMOCOUPLE_OPEN_DETECTION";

                            string s = io.GetCmd(key, ref revIdx);
                            if (s == string.Empty || revIdx < 0)
                                status = Var.CMD_LOST;
                            else
                            {
                                // The flag is the single digit at index 4 of the record, right
                                // after the four fixed characters that the write-back below puts
                                // first.
                                string prefix = Convert.ToChar(Convert.ToByte(s.Substring(s.Length - 3, 2), 16)).ToString();
                                string strMAC = s.Substring(4, 1);
                                strRspn = string.Format("{0}{1:X2}{2}", prefix, io.netAddress, strMAC);
                                status = Var.LANNOTRA_SUCCESS;
                            }
                        }
                        if (!io.isOffline)
                        {
                            status = IOAPI.doDCONCmd(io, p, ref readLen, p.cmd, ref strRspn, ref respTime);//$AA8
                        }
                        if (status == Var.LANNOTRA_SUCCESS)
                        {
                            p.responseTime = respTime;
                            p.rec = strRspn;
                            if (strRspn[0] == '!')
                            {
                                // A valid reply is '!', two address digits and one hex digit at
                                // index 3, so "!011" gives 1.
                                enStatus = Convert.ToInt16(strRspn.Substring(3, 1), 16);

                                if (io.hasOfflineCmdList && !io.module.remote8K)
                                {
                                    revIdx = -1;
                                    string resultXO;

                                    key = "ENABLE_THERMOCOUPLE_OPEN_DETECTION";

                                    string s = io.GetCmd(key, ref revIdx);

                                    string strMAC = strRspn.Substring(3);
                                    
                                    // The record is rebuilt from fixed text, the reply's digit and
                                    // a fixed ending, so the offline read above finds the digit at
                                    // index 4.
                                    s = "7EEO" + strMAC + "21F";

                                    string tKey = io.UpdateCmd(ref revIdx, key, s);
                                    resultXO = Var.checksumStr[(int)enStatus];
                                    io.UpdateDescr(ref io, key, resultXO);
                                }
                                status = Var.LANNOTRA_SUCCESS;
                            }
                            else
                                status = Var.IO_RESPONSE_INVALID;
                        }
                        break;
                    }
                case 1:
                case 2:
                case 3:
                    {
                        //AI_THERMOCOUPLE_OPEN ModBus equ = 00 ,Address = 275h,0X(00276h)							
                        //I-7016 Ch 0~7					
                        //AI_THERMOCOUPLE_OPEN ModBus equ = 00 ,Address = 276h,0X(00277h)							
                        //I-7016 Ch 8~15
                        p.cmdType = (short)Var.dType.analog_get;
                        p.cmdName = "ENABLE_THERMOCOUPLE_OPEN_DETECTION";
                        UInt16 addr = 0x113, attr = 01;
                        string detailStatus = string.Empty;
                        byte[] data = new byte[1];

                        // addr and attr are passed in swapped positions compared with the other
                        // methods, both here and in modReadCoils. attr (1) fills the first slot
                        // and addr (0x113) the second, so keep both calls in step if either
                        // changes.
                        if (!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref attr, ref addr))//Device Specific					
                        {
                            Document.TLog(io.module.ID, p.cmdName + " not supported");
                        }

                        status = ModFun.modReadCoils(io, ref p, attr, addr, 1, 1, data);

                        if (status == Var.LANNOTRA_SUCCESS)
                        {
                            // One coil is read into data; its byte becomes enStatus and selects
                            // the description text.
                            enStatus = data[0];
                            detailStatus = Var.checksumStr[(int)enStatus];

                            io.UpdateDescr(ref io, p.cmdName, detailStatus);
                            status = Var.LANNOTRA_SUCCESS;
                        }
                        break;
                    }


            }
            return status;
        }
        //0 = Disable TC Open check ,1 = Enable TC Open check
        public static Int16 Set_Thermocouple_EnDetection(CIO io, ref CmdDebug p, Int16 enStatus)//$AA8OE -> !AA8
        {
            Int16 readLen = 0, respTime = 0, status = 0;

            p.cmdType = (short)Var.dType.analog_set;

            p.cmdName = "ENABLE_THERMOCOUPLE_OPEN_DETECTION";
            switch (io.useProtocol)
            {
                
                case -1: case 0:
                    {
                        string cmd = string.Empty, strRspn = string.Empty;

                        // Slot modules skip this whole block, and the method returns status 0 with
                        // no command sent.
                        if (io.module.moduleType == -1)//Remote I/O Module
                        {
                            if (io.module.moduleType == -1)//Remote I/O Module
                            {
                                // The flag is written as one hex digit, so net address 1 with
                                // enStatus 1 gives "~01EO1".
                                cmd = string.Format("~{0:X2}EO{1:X1}", io.netAddress, enStatus);
                            }
                            p.cmd = cmd;

                            if (io.hasOfflineCmdList && !io.module.remote8K)
                            {
                                int	ab = -1;
                                string strb = cmd.Substring(3);
                                string str = "ENABLE_THERMOCOUPLE_OPEN_DETECTION";
                                io.SetCmd(ref ab, string.Format("{0:X2}", Convert.ToByte(cmd[0])), str, strb, ref strRspn);
                                if (ab < 0)
                                    status = Var.CMD_LOST;
                                else
                                    status = Var.LANNOTRA_SUCCESS;
                            }

                            if (!io.isOffline)
                            {
                                status = IOAPI.doDCONCmd(io, p, ref readLen, p.cmd, ref strRspn, ref respTime);//$AA8OE -> !AA8
                            }
                            // Only the reply's leading '!' is checked; the reply carries no data.
                            if (status == Var.LANNOTRA_SUCCESS)
                            {
                                p.responseTime = respTime;
                                p.rec = strRspn;
                                if (strRspn[0] != '!')
                                {
                                    status = Var.IO_RESPONSE_INVALID;
                                }
                            }
                        }
                        return status;
                    }
                    
                case 1:
                case 2:
                case 3:
                    //AI_THERMOCOUPLE_OPEN ModBus equ = 00 ,Address = 275h,0X(00276h)							
                    //I-7016 Ch 0~7					
                    //AI_THERMOCOUPLE_OPEN ModBus equ = 00 ,Address = 276h,0X(00277h)							
                    //I-7016 Ch 8~15							
                    UInt16 addr = 5, attr = 275;
                    UInt16[] hold = new UInt16[14];
                    string detailStatus = string.Empty;

                    // When GetModbusCmd returns false, only a log line is written, and the coil
                    // write still uses attr as it then stands, which is 275 unless it was
                    // replaced.
                    if (!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref addr, ref attr))//Device Specific					
                    {
                        Document.TLog(io.module.ID, p.cmdName + " not supported");


                    }
                    if (enStatus == 1)
                        status = ModFun.modWriteSingleCoil(io, ref p, attr, true);
                    else
                        status = ModFun.modWriteSingleCoil(io, ref p, attr, false);

                    if (status == Var.LANNOTRA_SUCCESS)
                    {
                        status = Var.LANNOTRA_SUCCESS;
                    }

                    break;

            }
            return status;
        }
        #endregion
        #region DO
        /// <summary>
        /// Switches a multi-function digital output. The ASCII path sends DOut as two hex digits,
        /// while the Modbus path turns the coil on for any DOut above 0.
        /// </summary>
        public static Int16 SetAI_DOOutput(CIO io, ref CmdDebug p, Int16 chIndex, Int16 DOut)//$AA2i(data) -> OK
        {
            Int16 readLen = 0, respTime = 0, status = 0;
            p.cmdType = (short)Var.dType.digital_out;
            if (chIndex >= 0)
                p.cmdName = Var.CHStr(chIndex) + "MFDO";
            else
                p.cmdName = "MFDO";

            switch (io.useProtocol)
            {
                case -1:
                case 0:
                    // Only remote modules are handled; for slot modules nothing is sent and status
                    // stays 0.
                    if (io.module.moduleType == -1)//Remote I/O Module
                    {
                        string	cmd = string.Empty, rec = string.Empty;
                        if (io.module.moduleType == -1)//Remote I/O Module
                        {
                            // Net address 1 with DOut 1 gives "@01DO01"; chIndex is not part of
                            // the ASCII command.
                            cmd = string.Format("@{0:X2}DO{1:X2}", io.netAddress, DOut);
                        }
                        else //Slot I/O Module
                        {
                            cmd = string.Format("@{0:X2}S{1}DO{2:X2}", io.netAddress, io.slotLocate, DOut);
                        }
                        p.cmd = cmd;
                        if (!io.isOffline)
                        {
                            status = IOAPI.doDCONCmd(io, p, ref readLen, cmd, ref rec, ref respTime);//$AA2i(data) -> OK
                        }
                        else
                        {
                            status = Var.LANNOTRA_SUCCESS;
                            rec = "!01";
                        }
                        if (status == Var.LANNOTRA_SUCCESS)
                        {
                            p.responseTime = respTime;
                            p.rec = rec;
                            if (rec[0] != '!')
                            {
                                status = Var.IO_RESPONSE_INVALID;
                            }
                        }
                        else
                        {
                            // A failed exchange with no reply returns CMD_LOST. A reply starting
                            // with '?' raises the host watchdog event when io.wdtTimeout is set
                            // and io.quit is not, and then the original status is returned.
                            if (rec.Length == 0)
                            {
                                return Var.CMD_LOST;
                            }
                            else if (rec[0] == '?')
                            {
                                if (!io.quit)
                                {
                                    if (io.wdtTimeout)
                                        EventCenter.OnIOConfigEvent(io, Var.ERR_IO_WDT, "Host WDT Timeout", "Module Enter Safe Value,Clear WDT Status Before Output");
                                }
                            }
                            return status;
                        }
                    }
                    break;
                case 1:
                case 2:
                case 3:
                    {
                        UInt16 addr = 0x5, attr = 0;
                        string switcher = string.Empty, rec = string.Empty;
                        if (!ModbusTool.GetModbusCmd(io, ref p, chIndex, 1, ref addr, ref attr))//Device Specific					
                        {
                            Document.TLog(io.module.ID, p.cmdName + " not supported");
                            // For these module IDs the coil number is the channel itself; for all
                            // others it is 0x20 plus the channel.
                            if (io.module.ID == "7005" || io.module.ID.IndexOf("026") >= 0 || io.module.ID == "7002" || io.module.ID == "2002" || io.module.ID.IndexOf("DL30") >= 0
                                || io.module.ID == "tAD4P2C2" || io.module.ID == "XV308" || io.module.ID == "XV310" || io.module.ID.IndexOf("CL21") >= 0 || io.module.ID.IndexOf("CL203") >= 0)
                            {
                                attr = (UInt16)chIndex;
                            }
                            else
                            {
                                attr = (UInt16)(0x20 + chIndex);
                            }

                            // The coil number is split into high and low bytes, with FF 00 meaning
                            // on and 00 00 meaning off. Channel 2 on the 0x20 base at net address
                            // 1 gives "01 05 00 22 FF 00".
                            if (DOut > 0)
                                p.cmd = string.Format("{0:X2} {1:X2} {2:X2} {3:X2} FF 00", io.netAddress, addr, attr / 256, attr % 256);
                            else
                                p.cmd = string.Format("{0:X2} {1:X2} {2:X2} {3:X2} 00 00", io.netAddress, addr, attr / 256, attr % 256);

                            byte[] cmdStr = Protocol.ModbusStrToByte(p.cmd);
                            byte[] revByte = new byte[1024];

                            status = IOAPI.doModbusCmd(io, p, (Int16)cmdStr.Length, cmdStr, ref readLen, revByte, ref respTime);

                            if (status == Var.LANNOTRA_SUCCESS)
                            {
                                p.responseTime = respTime;
                                p.rec = Protocol.ModbusByteToStr(revByte, readLen);
                                // The watchdog event is raised after success and failure alike,
                                // whenever io.wdtTimeout is set and io.quit is not.
                                if (!io.quit)
                                {
                                    if (io.wdtTimeout)
                                        EventCenter.OnIOConfigEvent(io, Var.ERR_IO_WDT, "Host WDT Timeout", "Module Enter Safe Value,Clear WDT Status Before Output");
                                }
                                status = Var.LANNOTRA_SUCCESS;
                            }
                            else
                            {
                                p.responseTime = respTime;
                                p.rec = Protocol.ModbusByteToStr(revByte, readLen);
                                if (!io.quit)
                                {
                                    if (io.wdtTimeout)
                                        EventCenter.OnIOConfigEvent(io, Var.ERR_IO_WDT, "Host WDT Timeout", "Module Enter Safe Value,Clear WDT Status Before Output");
                                }
                            }

                        }
                        else
                        {
                            // The coil found by GetModbusCmd is written through ModFun; DOut above
                            // 0 turns it on, and 0 or below turns it off.
                            if (DOut > 0)
                                status = ModFun.modWriteSingleCoil(io, ref p, attr, true);
                            else
                                status = ModFun.modWriteSingleCoil(io, ref p, attr, false);

                            if (status == Var.LANNOTRA_SUCCESS)
                            {
                                status = Var.LANNOTRA_SUCCESS;
                            }
                        }
                        break;
                    }
                default:
                    status = Var.IO_NOT_SUPPORT;
                    break;


            }
            return status;
        }
        #endregion
        #region MUX
        /// <summary>
        /// Selects the multiplexed input channel, sending SelCh as one hex digit on the ASCII path.
        /// </summary>
        public static Int16 Set7016ChannelSelect(CIO io, ref CmdDebug p, Int16 SelCh)//#AA3i(data) -> OK
        {
            Int16 readLen = 0, respTime = 0, status = 0;
            p.cmdType = (short)Var.dType.analog_set;
            p.cmdName = "7016_CHANNEL_SELECT";

            switch (io.useProtocol)
            {
                case -1:
                case 0:
                    // Slot modules are skipped entirely and status stays 0; for a remote module,
                    // net address 1 with SelCh 5 gives "$0135".
                    if (io.module.moduleType == -1)//Remote I/O Module
                    {
                        string cmd = string.Empty, strRspn = string.Empty;
                        if (io.module.moduleType == -1)//Remote I/O Module
                        {
                            cmd = string.Format("${0:X2}3{1:X1}", io.netAddress, SelCh);
                        }
                        else //Slot I/O Module
                        {
                        }
                        p.cmd = cmd;
                        // The offline record uses the key CHANNEL_SELECTED, not the CmdDebug name;
                        // Get7016ChannelSelect reads the same key.
                        if (io.hasOfflineCmdList && !io.module.remote8K)
                        {
                            int ab = -1;
                            string strb = cmd.Substring(3);
                            string str = "CHANNEL_SELECTED";
                            io.SetCmd(ref ab, string.Format("{0:X2}", Convert.ToByte(cmd[0])), str, strb, ref strRspn);
                            if (ab < 0)
                                status = Var.CMD_LOST;
                            else
                                status = Var.LANNOTRA_SUCCESS;
                        }
                        if (!io.isOffline)
                        {
                            status = IOAPI.doDCONCmd(io, p, ref readLen, p.cmd, ref strRspn, ref respTime);//#AA3i(data) -> OK
                        }
                        if (status == Var.LANNOTRA_SUCCESS)
                        {
                            p.responseTime = respTime;
                            p.rec = strRspn;
                            if (strRspn[0] != '!')
                            {
                                status = Var.IO_RESPONSE_INVALID;
                            }
                        }
                        else
                            System.Threading.Thread.Sleep(300);
                    }
                    break;
                case 1:
                case 2:
                case 3:
                    {
                        UInt16 addr = 0x6, attr = 489;
                        string switcher = string.Empty;
                        if (!ModbusTool.GetModbusCmd(io, ref p, SelCh, 1, ref addr, ref attr))//Device Specific					
                        {
                            Document.TLog(io.module.ID, p.cmdName + " not supported");
                            // The fallback writes SelCh to register 0x01E9, which is the default
                            // attr of 489. Net address 1 with SelCh 5 gives "01 06 01 E9 00 05".
                            p.cmd = string.Format("{0:X2} {1:X2} 01 E9 00 {2:X2}", io.netAddress, addr, SelCh);
                            byte[] cmdStr = Protocol.ModbusStrToByte(p.cmd);
                            byte[] revByte = new byte[1024];

                            status = IOAPI.doModbusCmd(io, p, (Int16)cmdStr.Length, cmdStr, ref readLen, revByte, ref respTime);

                            if (status == Var.LANNOTRA_SUCCESS)
                            {
                                p.responseTime = respTime;
                                p.rec = Protocol.ModbusByteToStr(revByte, readLen);
                                status = Var.LANNOTRA_SUCCESS;
                            }
                            else
                            {
                                p.responseTime = respTime;
                                p.rec = Protocol.ModbusByteToStr(revByte, readLen);
                            }
                        }
                        else
                        {
                            // The register found by GetModbusCmd receives SelCh unchanged.
                            status = ModFun.modWriteInt(io, ref p, attr, SelCh);
                            if (status == Var.LANNOTRA_SUCCESS)
                            {
                                status = Var.LANNOTRA_SUCCESS;
                            }
                        }
                        break;
                    }
                default:
                    status = Var.IO_NOT_SUPPORT;
                    break;

            }
            return status;
        }
        /// <summary>
        /// Reads the selected multiplexer channel into SelCh. On the Modbus path, the incoming
        /// SelCh is also passed to GetModbusCmd as its channel argument.
        /// </summary>
        public static Int16 Get7016ChannelSelect(CIO io, ref CmdDebug p, ref Int16 SelCh)//#AA4(data) -> !AA4(data)
        {
            Int16 readLen = 0, respTime = 0, status = 0;
            Int32 revIdx = -1;
            string hexAddr = string.Empty, cmd = string.Empty;
            p.cmdType = (short)Var.dType.analog_get;
            p.cmdName = "7016_CHANNEL_SELECT";
            if (io.useProtocol < 1)
            {
                string strCmd = string.Empty, strRspn = string.Empty;
                if (io.module.moduleType == -1)//Remote I/O Module
                {
                    // Slot modules leave strCmd empty, so p.cmd becomes the empty string.
                    strCmd = string.Format("${0:X2}3", io.netAddress);
                }
                else //Slot I/O Module
                {
                }
                p.cmd = strCmd;
                revIdx = -1;
                if (io.hasOfflineCmdList && !io.module.remote8K)
                {
                    string tKey = "CHANNEL_SELECTED";

                    string s = io.GetCmd(tKey, ref revIdx);
                    if (s == string.Empty || revIdx < 0)
                        status = Var.CMD_LOST;
                    else
                    {
                        // A 7-character record, as the write-back below produces from a one-digit
                        // reply, holds the channel digit at index 3. A record of any other length
                        // is read at index 4.
                        if (s.Length == 7)
                        {
                            string prefix = Convert.ToChar(Convert.ToByte(s.Substring(s.Length - 3, 2), 16)).ToString();
                            string strMAC = s.Substring(3, 1);
                            strRspn = string.Format("{0}{1:X2}{2}", prefix, io.netAddress, strMAC);
                            status = Var.LANNOTRA_SUCCESS;
                        }
                        else
                        {
                            string prefix = Convert.ToChar(Convert.ToByte(s.Substring(s.Length - 3, 2), 16)).ToString();
                            string strMAC = s.Substring(4, 1);
                            strRspn = string.Format("{0}{1:X2}{2}", prefix, io.netAddress, strMAC);
                            status = Var.LANNOTRA_SUCCESS;
                        }
                    }
                }
                if (!io.isOffline)
                {
                    status = IOAPI.doDCONCmd(io, p, ref readLen, p.cmd, ref strRspn, ref respTime);//#AA4(data) -> !AA4(data)
                }
                if (status == Var.LANNOTRA_SUCCESS)
                {
                    p.responseTime = respTime;
                    p.rec = strRspn;
                    if (strRspn[0] == '!')
                    {
                        // A valid reply is '!', two address digits and one hex digit, so "!01A"
                        // gives 10.
                        SelCh = Convert.ToInt16(strRspn.Substring(3, 1), 16);
                        status = Var.LANNOTRA_SUCCESS;
                    }
                    else
                        status = Var.IO_RESPONSE_INVALID;

                    // This write-back runs after any completed exchange, including one whose reply
                    // failed the '!' check, and it stores the reply from index 3 on.
                    if (io.hasOfflineCmdList && !io.module.remote8K)
                    {
                        revIdx = -1;
                        string tKey = "CHANNEL_SELECTED";

                        string s = io.GetCmd(tKey, ref revIdx);

                        string strMAC = strRspn.Substring(3);
                        s = "243" + strMAC + "21F";

                        io.UpdateCmd(ref revIdx, tKey, s);

                        string detail = SelCh.ToString();
                        io.UpdateDescr(ref io, tKey, detail);
                    }

                }

            }
            else if (io.useProtocol >= 1)
            {
                UInt16 addr = 3, attr = 489;
                string switcher = string.Empty;
                if (!ModbusTool.GetModbusCmd(io, ref p, SelCh, 1, ref addr, ref attr))//Device Specific					
                {
                    Document.TLog(io.module.ID, p.cmdName + " not supported");
                    // The fallback reads one word at 0x01E9 (489), and SelCh is taken from byte 4,
                    // the low byte of that word.
                    p.cmd = string.Format("{0:X2} {1:X2} 01 E9 00 01", io.netAddress, addr);
                    byte[] cmdStr = Protocol.ModbusStrToByte(p.cmd);
                    byte[] revByte = new byte[1024];

                    status = IOAPI.doModbusCmd(io, p, (Int16)cmdStr.Length, cmdStr, ref readLen, revByte, ref respTime);

                    if (status == Var.LANNOTRA_SUCCESS)
                    {
                        SelCh = (Int16)revByte[4];
                        p.responseTime = respTime;
                        p.rec = Protocol.ModbusByteToStr(revByte, readLen);
                        status = Var.LANNOTRA_SUCCESS;
                    }
                    else
                    {
                        p.responseTime = respTime;
                        p.rec = Protocol.ModbusByteToStr(revByte, readLen);
                    }
                }
                else
                {
                    UInt16 hold = 0;
                    status = ModFun.modReadInt(io, ref p, addr, attr, ref hold);

                    if (status == Var.LANNOTRA_SUCCESS)
                    {
                        // Here the whole word becomes SelCh, and the description is updated on
                        // success; the fallback frame above leaves the description untouched.
                        SelCh = (Int16)hold;
                        string detail = SelCh.ToString();
                        io.UpdateDescr(ref io, p.cmdName, detail);
                    }
                }
            }
            return status;
        }
        #endregion
    }
}
