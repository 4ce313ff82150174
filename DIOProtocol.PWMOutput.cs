/*
 * Reads and writes per-channel PWM settings (duty, period, frequency, pulse or continuous mode,
 * and pulse count) on the module that a CIO describes. Each call fills the CmdDebug record with
 * the command name, the command type, the text sent, the raw reply and the response time. Every
 * method branches on io.useProtocol: low values take an ASCII command path built from '$', the net
 * address and the channel, and higher values take a Modbus path, where most methods build a frame
 * by hand when ModbusTool.GetModbusCmd returns false. On the ASCII path, a module with an offline
 * command list (and remote8K false) keeps one entry per channel setting. Setters store the command
 * with SetCmd, and getters turn the stored entry into a '!' reply before the device is asked,
 * which a live doDCONCmd reply replaces when isOffline is false. Getters then parse the reply and
 * write it back with UpdateCmd and UpdateDescr, so the list holds the last value read, and every
 * method returns a short status.
 */
using System;

namespace LANNOTRA
{
	//-------------------------------------------------------------------------
    //Name:        DIOProtocol
	//Description: Do PWM command 
	//-------------------------------------------------------------------------
	public static partial class DIOProtocol
	{        
        /// <summary>
        /// Reads one channel's duty into duty, which keeps the caller's value when nothing is
        /// parsed. p records the exchange, with cmdType 10 for reads as against 11 in the setters
        /// below. The result is LANNOTRA_SUCCESS only after a parsed '!' reply on the ASCII path,
        /// or a successful read on the Modbus path.
        /// </summary>
        public static short GetPWMDuty(LANNOTRA.CIO io, ref LANNOTRA.CmdDebug p, short chIndex,
            ref float duty)
        {
            short cntByte = 0; //Get Response Length from deviec
            short responseTime = 0; //Response time

            short err = 0;

            int cmdOffsetID = -1;
            string cmdOffset = string.Empty;
            string str2 = string.Empty;
            p.cmdType = 10;
            p.cmdName = LANNOTRA.Var.CHStr(chIndex) + "PWM_DUTY";

            if (io.useProtocol < 1)
            {
                string recTemp = string.Empty;
                string tmp1 = string.Empty;
                // With moduleType -1 the command has no slot field. With pwmCh above 16 the
                // channel takes two hex digits, so channel 3 on net address 1 gives "$01C03D"
                // instead of "$01C3D". The stored-entry offsets below depend on the same choice.
                if (io.module.moduleType == -1)
                {
                    if (io.module.pwmCh > 16)
                        tmp1 = string.Format("${0:X2}C{1:X2}D", io.netAddress, chIndex);
                    else
                        tmp1 = string.Format("${0:X2}C{1:X1}D", io.netAddress, chIndex);
                }
                else
                {
                    tmp1 = string.Format("${0:X2}S{1:X1}C{2:X1}D", io.netAddress, io.slotLocate, chIndex);
                }

                p.cmd = tmp1;
                // The offline list is keyed "CH{n}_PWM_DUTY", while p.cmdName uses CHStr. The
                // Modbus branch passes p.cmdName to UpdateDescr, so the two protocols update
                // descriptions under different keys.
                if (io.hasOfflineCmdList == true && io.module.remote8K == false)
                {
                    cmdOffsetID = -1;
                    str2 = string.Empty;
                    str2 = String.Format("CH{0}_PWM_DUTY", chIndex);
                    cmdOffset = io.GetCmd(str2, ref cmdOffsetID);                    
                    // A missing entry sets 15. An online call below overwrites err, so the missing
                    // entry only ends the read when isOffline is true.
                    if (cmdOffset == string.Empty || cmdOffsetID < 0)
                        err = 15;
                    else
                    {
                        // Builds a device-style reply from the stored entry. For an entry shaped
                        // like the one the refresh below writes, "24C3D50.021F", the characters at
                        // Length - 3 are "21", which parse as hex 0x21 and give '!'. Substring(5,
                        // 4) takes "50.0", and recTemp becomes "!0150.0" for net address 1. A
                        // two-digit channel moves the value one place, hence Substring(6, 4).
                        string tmp2 = System.Convert.ToChar(
                            System.Convert.ToByte(
                            cmdOffset.Substring(cmdOffset.Length - 3, 2), 16)).ToString(); ;

                        string tmp3 = string.Empty;
                        if (io.module.pwmCh > 16)
                            tmp3 = cmdOffset.Substring(6, 4);
                        else
                            tmp3 = cmdOffset.Substring(5, 4);
                        recTemp = string.Format("{0}{1:X2}{2}", tmp2, io.netAddress, tmp3);
                        err = LANNOTRA.Var.LANNOTRA_SUCCESS;
                    }
                }

                // The live exchange comes after the stored lookup, so its reply and status replace
                // the built ones. When offline, recTemp and err stay as the list step left them,
                // which lets the parse below run on stored data.
                if (io.isOffline == false)
                {
                    err = LANNOTRA.IOAPI.doDCONCmd(io, p, ref cntByte, p.cmd, ref recTemp, ref responseTime);
                }

                if (err == LANNOTRA.Var.LANNOTRA_SUCCESS)
                {
                    p.responseTime = responseTime;
                    p.rec = recTemp;
                    // An empty reply is reported as 12; recTemp is only non-empty after a stored
                    // entry or a device reply.
                    if (recTemp.Length > 0 && recTemp[0] == '!')
                    {
                        // After '!' and two address digits, four characters hold the value:
                        // "!0150.0" gives 50.0.
                        duty = System.Convert.ToSingle(recTemp.Substring(3, 4), LANNOTRA.Var.provider);
                        // Rewrites the list entry from the reply just parsed: "24C", the channel
                        // in the same width as the command, "D", everything after the address,
                        // then "21F". This is exactly the shape the lookup above reads back.
                        // GetCmd is called here only to get cmdOffsetID for UpdateCmd, and its
                        // returned text is replaced.
                        if (io.hasOfflineCmdList == true && io.module.remote8K == false)
                        {
                            cmdOffsetID = -1;
                            str2 = string.Empty;
                            str2 = String.Format("CH{0}_PWM_DUTY", chIndex);
                            cmdOffset = io.GetCmd(str2, ref cmdOffsetID);

                            string tmp = recTemp.Substring(3);
                            if (io.module.pwmCh > 16)
                                cmdOffset = "24C" + chIndex.ToString("X2") +
                                    "D" + tmp + "21F";
                            else
                                cmdOffset = "24C" + chIndex.ToString("X") +
                                    "D" + tmp + "21F";

                            string tmp4 = io.UpdateCmd(ref cmdOffsetID, str2, cmdOffset);

                            string strDescr = duty.ToString();
                            io.UpdateDescr(ref io, str2, strDescr);
                        }

                        err = LANNOTRA.Var.LANNOTRA_SUCCESS;
                    }
                    else
                        err = 12;
                }
            }
            else
            {
                // Any useProtocol of 1 or more lands here. GetModbusCmd, passed 1 for this
                // setting, fills the register address and count when it knows the command name in
                // p.
                ushort modAddr = 0x0000;        //MODBUS register address
                ushort cnt = 0x0000;            //Count of Register
                string strCmdTemp = string.Empty;

                if (ModbusTool.GetModbusCmd(io, ref p, chIndex,
                    1, ref modAddr, ref cnt) == false)
                {
                    LANNOTRA.Document.TLog(io.module.ID, p.cmdName + " not supported");
                    // Fallback frame: net address, the FC_READ_HOLDINGREGS function code, start
                    // register high byte 02 and low byte 192 + chIndex (0xC3 for channel 3), and a
                    // count of 1. Protocol.ModbusStrToByte turns the spaced hex text into bytes.
                    modAddr = (ushort)LANNOTRA.ModCmdConst.FC_READ_HOLDINGREGS;
                    p.cmd = string.Format("{0:X2} {1:X2} 02 {2:X2} 00 01",
                        io.netAddress, modAddr, 192 + chIndex);
                    byte[] bStr = Protocol.ModbusStrToByte(p.cmd);
                    byte[] bRec = new byte[1024];
                    err = LANNOTRA.IOAPI.doModbusCmd(io, p, (short)bStr.Length, bStr, ref cntByte, bRec, ref responseTime);
                    if (err == LANNOTRA.Var.LANNOTRA_SUCCESS)
                    {
                        // Bytes 3 and 4 are the first register, high byte first, after the
                        // address, function and byte-count bytes. For example, 0x01, 0xF4 gives
                        // 500, and the duty is 50.0.
                        duty = (bRec[3] * 256 +
                            bRec[4]) / 10.0f;
                        p.responseTime = responseTime;
                        p.rec = Protocol.ModbusByteToStr(bRec, cntByte);
                        err = LANNOTRA.Var.LANNOTRA_SUCCESS;
                    }
                    else
                    {
                        p.responseTime = responseTime;
                        p.rec = Protocol.ModbusByteToStr(bRec, cntByte);
                    }
                }
                else
                {
					ushort retVal = 0x0000;
                    err = LANNOTRA.ModFun.modReadInt(io, ref p, modAddr, cnt, ref retVal);
                    if (err == LANNOTRA.Var.LANNOTRA_SUCCESS)
                    {
                        // The cast to short makes register values of 0x8000 and up negative, so
                        // 0xFFFF gives -0.1 and 500 gives 50.0.
                        duty = (short)retVal / 10.0f;
                    }

                    // This runs whether or not the read succeeded, so after a failure the
                    // description shows the value duty had on entry.
                    string strDescr = duty.ToString();
                    io.UpdateDescr(ref io, p.cmdName, strDescr);
                }
            }

            return err;
        }

        /// <summary>
        /// Writes one channel's period. Unlike the getters, which send any useProtocol of 1 or more
        /// to Modbus, this switch takes -1 and 0 as ASCII and 1 to 3 as Modbus. Any other value
        /// returns 13 and sends nothing.
        /// </summary>
        public static short SetPWMPeriod(LANNOTRA.CIO io, ref LANNOTRA.CmdDebug p, short chIndex, float period)
        {
            short cntByte = 0; //Get Response Length from deviec
            short responseTime = 0; //Response time
            short err = 0;
            p.cmdType = 11;
            p.cmdName = LANNOTRA.Var.CHStr(chIndex) + "PWM_PERIOD";

            switch (io.useProtocol)
            {
                case -1:
                case 0:
                {                    
                    string tmp1 = string.Empty;
                    string strDescr = string.Empty;
                    // A slot module (moduleType not -1) adds "S" and its slot, as the other PWM
                    // commands do.
                    if (io.module.moduleType == -1)
                    {
                        // The non-slot form always uses two hex digits for the channel here,
                        // whatever pwmCh is. This matches the fixed offsets GetPWMPeriod uses.
                        tmp1 = string.Format("${0:X2}C{1:X2}W{2}", io.netAddress, chIndex, LANNOTRA.Utility.Float2Str(period, 3, 2));
                    }
                    else tmp1 = string.Format("${0:X2}S{1:X1}C{2:X1}W{3}", io.netAddress, io.slotLocate, chIndex, LANNOTRA.Utility.Float2Str(period, 3, 2));
                        
                    p.cmd = tmp1;
                    // Stores the command under "CH{n}_PWM_PERIOD". The prefix argument is tmp1[0]
                    // as two hex digits, "24" for '$'. cmdOffset drops '$' and the two address
                    // digits, so "$01C03W..." is stored as "C03W...".
                    if (io.hasOfflineCmdList == true && io.module.remote8K == false)
                    {
                        int cmdOffsetID = -1;
                        String cmdOffset = string.Empty;

                        cmdOffset = tmp1.Substring(3);
                        string str2 = String.Format("CH{0}_PWM_PERIOD", chIndex);

                        io.SetCmd(ref cmdOffsetID, String.Format("{0:X2}", System.Convert.ToByte(tmp1[0])), str2, cmdOffset, ref strDescr);

                        // SetCmd reports failure through a negative cmdOffsetID, which maps to 15.
                        // As in the getters, an online exchange below replaces this status.
                        if (cmdOffsetID < 0)
                            err = 15;
                        else
                            err = LANNOTRA.Var.LANNOTRA_SUCCESS;
                    }

                    // strDescr doubles as the reply buffer. When offline it still holds what the
                    // list step left (empty without a list), and the '!' check below runs on that.
                    if (io.isOffline == false)
                    {
                        err = LANNOTRA.IOAPI.doDCONCmd(io, p, ref cntByte, p.cmd, ref strDescr, ref responseTime);
                    }

                    if (err == LANNOTRA.Var.LANNOTRA_SUCCESS)
                    {
                        p.responseTime = responseTime;
                        p.rec = strDescr;
                        // An empty strDescr also gives 12.
                        if (strDescr.Length == 0 || strDescr[0] != '!')
                        {
                            // A reply that does not start with '!' turns a transport success into
                            // 12, and p.rec still keeps the text for display.
                            err = 12;
                        }
                    }
                }
                break;

                case 1:
                case 2:
                case 3:
                {
                    ushort modAddr = 0x0000;       //MODBUS register address
                    ushort cnt = 0x0000;            //Count of Register
                    string strCmdTemp = string.Empty;
                    ModbusTool.GetModbusCmd(io, ref p, chIndex,
                    2, ref modAddr, ref cnt);

                    //unit ms
                    ushort tmp = (ushort)(period * 100);
                    // The period goes out in hundredths of a millisecond, truncated: 12.5 becomes
                    // 1250. No hand-built frame is tried on this path, and the write takes cnt as
                    // GetModbusCmd returned it.
                    err = LANNOTRA.ModFun.modWriteInt(io, ref p, cnt, (short)tmp);
                }
                break;

                default:
                    err = 13;
                    break;
            }

            return (short)err;
        }

        /// <summary>
        /// Reads one channel's period in milliseconds. The ASCII reply carries six characters after
        /// "!" and the address, for example "!01100.00" for 100 ms on net address 1.
        /// </summary>
        public static short GetPWMPeriod(LANNOTRA.CIO io, ref LANNOTRA.CmdDebug p, short chIndex, ref float period)
        {
            short cntByte = 0; //Get Response Length from deviec
            short responseTime = 0; //Response time

            short err = 0;
            int cmdOffsetID = -1;
            string cmdOffset = string.Empty;
            string str2 = string.Empty;
            p.cmdType = 10;
            p.cmdName = LANNOTRA.Var.CHStr(chIndex) + "PWM_PERIOD";

            if (io.useProtocol < 1)
            {
                string recTemp = string.Empty;
                string tmp1 = string.Empty;
                // The non-slot request uses a two-digit channel, matching SetPWMPeriod and the
                // Substring(6, 6) offset below.
                if (io.module.moduleType == -1)
                {
                    // A slot module (moduleType not -1) adds "S" and its slot.
                    tmp1 = string.Format("${0:X2}C{1:X2}W", io.netAddress, chIndex);
                }
                else tmp1 = string.Format("${0:X2}S{1:X1}C{2:X1}W", io.netAddress, io.slotLocate, chIndex);

                p.cmd = tmp1;
                cmdOffsetID = -1;
                if (io.hasOfflineCmdList == true && io.module.remote8K == false)
                {
                    // This lookup uses "CH{n}_PWM_PERIOD", the same key the refresh below
                    // writes.
                    str2 = String.Format("CH{0}_PWM_PERIOD", chIndex);
                    cmdOffset = io.GetCmd(str2, ref cmdOffsetID);

                    if (cmdOffset == string.Empty || cmdOffsetID < 0)
                        err = 15;
                    else
                    {
                        // For an entry such as "24C03W100.0021F", "21" gives '!', Substring(6, 6)
                        // takes "100.00", and recTemp becomes "!01100.00". The fixed 6 holds
                        // because the refresh below always writes the channel in two hex digits.
                        string tmp2 = System.Convert.ToChar(
                            System.Convert.ToByte(
                            cmdOffset.Substring(cmdOffset.Length - 3, 2), 16)).ToString(); ;
                        string tmp3 = cmdOffset.Substring(6, 6);
                        recTemp = string.Format("{0}{1:X2}{2}", tmp2, io.netAddress, tmp3);
                        err = LANNOTRA.Var.LANNOTRA_SUCCESS;
                    }
                }

                if (io.isOffline == false)
                {
                    err = LANNOTRA.IOAPI.doDCONCmd(io, p, ref cntByte, p.cmd, ref recTemp, ref responseTime);
                }

                if (err == LANNOTRA.Var.LANNOTRA_SUCCESS)
                {
                    p.responseTime = responseTime;
                    p.rec = recTemp;
                    if (recTemp.Length > 0 && recTemp[0] == '!')
                    {
                        // Parsed with the shared culture provider, like the duty parse, so the
                        // decimal separator is fixed.
                        period = System.Convert.ToSingle(recTemp.Substring(3, 6), LANNOTRA.Var.provider);

                        // Re-stores the reply as "24C" + two-digit channel + "W" + the text after
                        // the address + "21F". The GetCmd call only yields cmdOffsetID for
                        // UpdateCmd.
                        if (io.hasOfflineCmdList == true && io.module.remote8K == false)
                        {
                            cmdOffsetID = -1;
                            str2 = String.Format("CH{0}_PWM_PERIOD", chIndex);
                            cmdOffset = io.GetCmd(str2, ref cmdOffsetID);

                            string tmp = recTemp.Substring(3);

                            cmdOffset = "24C" + chIndex.ToString("X2") +
                                "W" + tmp + "21F";

                            string tmp4 = io.UpdateCmd(ref cmdOffsetID, str2, cmdOffset);
                        }

                        // This update sits outside the list check, unlike the duty read, and
                        // appends "ms", so 100 gives "100ms". Its key is str2, which only the list
                        // branches fill.
                        string strDescr = period.ToString() + "ms";
                        io.UpdateDescr(ref io, str2, strDescr);

                        err = LANNOTRA.Var.LANNOTRA_SUCCESS;
                    }
                    else
                        err = 12;
                }
            }
            else
            {
                // Takes the register from GetModbusCmd, with 2 as its selector argument as in the
                // frequency methods, and builds no fallback frame.
                ushort modAddr = 0x0000;       //MODBUS register address
                ushort cnt = 0x0000;            //Count of Register
                string strCmdTemp = string.Empty;
                ModbusTool.GetModbusCmd(io, ref p, chIndex,
                2, ref modAddr, ref cnt);

                //unit ms
                ushort retVal = 0x0000;
                err = LANNOTRA.ModFun.modReadInt(io, ref p, modAddr, cnt, ref retVal);
                // retVal starts at 0 and the division runs whether or not the read succeeded, so a
                // failed read gives a period of 0 and "0ms", with the error still returned.
                // Unsigned division turns 1250 into 12.5.
                period = retVal / 100.0f;
                string strDescr = period.ToString() + "ms";
                io.UpdateDescr(ref io, p.cmdName, strDescr);
            }

            return err;
        }

        /// <summary>
        /// Writes a frequency as a whole number. On the ASCII path it is padded to six decimal
        /// digits, so 1000 is sent as "001000". The custom format adds digits rather than
        /// truncating above 999999.
        /// </summary>
        public static short SetPWMFrequency(LANNOTRA.CIO io, ref LANNOTRA.CmdDebug p, short chIndex, uint freq)
        {
            short cntByte = 0; //Get Response Length from deviec
            short responseTime = 0; //Response time
            short err = 0;
            p.cmdType = 11;
            p.cmdName = LANNOTRA.Var.CHStr(chIndex) + "PWM_FREQ";
            switch (io.useProtocol)
            {
                case -1:
                case 0:
                    {
                        string tmp1 = string.Empty;
                        string strDescr = string.Empty;
                        if (io.module.moduleType == -1)
                        {
                            // Only the single-digit channel form is built here, unlike duty and
                            // pulse count, which switch on pwmCh.
                            tmp1 = string.Format("${0:X2}C{1:X1}F{2:000000}", io.netAddress, chIndex, freq);
                        }
                        else tmp1 = string.Format("${0:X2}S{1:X1}C{2:X1}F{3:000000}", io.netAddress, io.slotLocate, chIndex, freq);

                        p.cmd = tmp1;

                        // The list key is "CH{n}_PWM_FREQUENCY" while p.cmdName ends in
                        // "PWM_FREQ". GetPWMFrequency reads the same list key.
                        if (io.hasOfflineCmdList == true && io.module.remote8K == false)
                        {
                            int cmdOffsetID = -1;
                            string cmdOffset = string.Empty;
                            cmdOffset = tmp1.Substring(3);
                            string str2 = string.Empty;
                            str2 = string.Format("CH{0}_PWM_FREQUENCY", chIndex);

                            io.SetCmd(ref cmdOffsetID, 
                                String.Format("{0:X2}", System.Convert.ToByte(tmp1[0])), str2, cmdOffset, ref strDescr);

                            if (cmdOffsetID < 0)
                                err = 15;
                            else
                                err = LANNOTRA.Var.LANNOTRA_SUCCESS;
                        }

                        if (io.isOffline == false)
                        {
                            err = LANNOTRA.IOAPI.doDCONCmd(io, p, ref cntByte, p.cmd, ref strDescr, ref responseTime);
                        }

                        if (err == LANNOTRA.Var.LANNOTRA_SUCCESS)
                        {
                            p.responseTime = responseTime;
                            p.rec = strDescr;
                            if (strDescr.Length == 0 || strDescr[0] != '!')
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
                        ushort modAddr = 0x0000;        //MODBUS register address
                        ushort cnt = 0x0000;            //Count of Register
                        string strCmdTemp = string.Empty;
                        // When GetModbusCmd knows the command, modWriteLong writes all 32 bits
                        // using the cnt it returned. Otherwise the frame below is assembled by
                        // hand.
                        if (ModbusTool.GetModbusCmd(io, ref p, chIndex,
                            2, ref modAddr, ref cnt) == false)
                        {
                            LANNOTRA.Document.TLog(io.module.ID, p.cmdName + " not supported");
                            
                            // Function code 16 writes multiple registers: start 02 and 0xE0 + 2 *
                            // chIndex, count 2, 4 data bytes, then the low 16 bits first, each
                            // word high byte first. For 100000 (0x000186A0) on channel 3, the
                            // start byte is E6, freqL is 0x86A0, freqH is 1, and the data is 86 A0
                            // 00 01.
                            modAddr = 16;
                            ushort freqH;
                            ushort freqL;
                            freqH = (ushort)(freq / 65536);
                            freqL = (ushort)((ulong)freq % 65536);
                            p.cmd = string.Format("{0:X2} {1:X2} 02 {2:X2} 00 02 04 {3:X2} {4:X2} {5:X2} {6:X2}",
                                io.netAddress, modAddr, 224 + chIndex * 2,
                                freqL / 256, freqL % 256, freqH / 256, freqH % 256);
                            byte[] bStr = Protocol.ModbusStrToByte(p.cmd);
                            byte[] bRec = new byte[1024];
                            err = LANNOTRA.IOAPI.doModbusCmd(io, p, (short)bStr.Length, bStr, ref cntByte, bRec, ref responseTime);                            
                            if (err == LANNOTRA.Var.LANNOTRA_SUCCESS)
                            {
                                p.responseTime = responseTime;
                                p.rec = Protocol.ModbusByteToStr(bRec, cntByte);
                                err = LANNOTRA.Var.LANNOTRA_SUCCESS;
                            }
                            else
                            {
                                p.responseTime = responseTime;
                                p.rec = Protocol.ModbusByteToStr(bRec, cntByte);
                            }
                        }
                        else err = LANNOTRA.ModFun.modWriteLong(io, ref p, cnt, freq);
                    }
                    break;
                default:
                    err = 13;
                    break;
            }

            return (short)err;
        }

        /// <summary>
        /// Reads one channel's frequency. The ASCII reply holds six decimal digits after "!" and
        /// the address, and the Modbus fallback reads the same two-register layout the write
        /// fallback sends.
        /// </summary>
        public static short GetPWMFrequency(LANNOTRA.CIO io, ref LANNOTRA.CmdDebug p, short chIndex, ref uint freq)
        {
            short cntByte = 0; //Get Response Length from deviec
            short responseTime = 0; //Response time
            short err = 0;
            int cmdOffsetID = -1;
            string cmdOffset = string.Empty;
            string str2 = string.Empty;
            string str3 = string.Empty;
            p.cmdType = 10;
            p.cmdName = LANNOTRA.Var.CHStr(chIndex) + "PWM_FREQ";
            if (io.useProtocol < 1)
            {
                string recTemp = string.Empty;
                string tmp1 = string.Empty;
                if (io.module.moduleType == -1)
                {
                    tmp1 = string.Format("${0:X2}C{1:X1}F", io.netAddress, chIndex);
                }
                else
                {
                    tmp1 = string.Format("${0:X2}S{1:X1}C{2:X1}F", io.netAddress, io.slotLocate, chIndex);
                }

                p.cmd = tmp1;
                cmdOffsetID = -1;
                if (io.hasOfflineCmdList == true && io.module.remote8K == false)
                {
                    str2 = string.Empty;
                    str2 = string.Format("CH{0}_PWM_FREQUENCY", chIndex);
                    cmdOffset = io.GetCmd(str2, ref cmdOffsetID);

                    if (cmdOffset == string.Empty || cmdOffsetID < 0)
                        err = 15;
                    else
                    {
                        string tmp2 = System.Convert.ToChar(
                            System.Convert.ToByte(
                            cmdOffset.Substring(cmdOffset.Length - 3, 2), 16)).ToString(); ;
                        // After a one-digit channel the six digits start at 5: "24C3F00100021F"
                        // gives "001000", and recTemp becomes "!01001000". The refresh below
                        // writes the channel with "X", which keeps this offset for channels 0 to
                        // 15.
                        string tmp3 = cmdOffset.Substring(5, 6);
                        recTemp = string.Format("{0}{1:X2}{2}", tmp2, io.netAddress, tmp3);
                        err = LANNOTRA.Var.LANNOTRA_SUCCESS;
                    }
                }

                if (io.isOffline == false)
                {
                    err = LANNOTRA.IOAPI.doDCONCmd(io, p, ref cntByte, p.cmd, ref recTemp, ref responseTime);
                }

                if (err == LANNOTRA.Var.LANNOTRA_SUCCESS)
                {
                    p.responseTime = responseTime;
                    p.rec = recTemp;
                    if (recTemp.Length > 0 && recTemp[0] == '!')
                    {
                        // Parsed as decimal with leading zeros allowed, so "001000" gives 1000.
                        freq = System.Convert.ToUInt32(recTemp.Substring(3, 6));
                        if (io.hasOfflineCmdList == true && io.module.remote8K == false)
                        {
                            cmdOffsetID = -1;
                            str2 = string.Empty;
                            str2 = string.Format("CH{0}_PWM_FREQUENCY", chIndex);
                            cmdOffset = io.GetCmd(str2, ref cmdOffsetID);

                            str3 = recTemp.Substring(3);
                            // Re-stores the reply with "F" as the command letter and the same
                            // "21F" ending the lookup above decodes.
                            cmdOffset = "24C" + chIndex.ToString("X") +
                                "F" + str3 + "21F";
                            string tmp4 = io.UpdateCmd(ref cmdOffsetID, str2, cmdOffset);

                            string strDescr = freq.ToString();
                            io.UpdateDescr(ref io, str2, strDescr);
                        }

                        err = LANNOTRA.Var.LANNOTRA_SUCCESS;
                    }
                    else
                        err = 12;
                }
            }
            else
            {
                ushort modAddr = 0x0000;        //MODBUS register address
                ushort cnt = 0x0000;            //Count of Register
                string strCmdTemp = string.Empty;
                if (ModbusTool.GetModbusCmd(io, ref p, chIndex,
                    2, ref modAddr, ref cnt) == false)
                {
                    LANNOTRA.Document.TLog(io.module.ID, p.cmdName + " not supported");
                    // Reads two holding registers from 02 and 0xE0 + 2 * chIndex, the pair
                    // SetPWMFrequency's fallback writes.
                    modAddr = (ushort)LANNOTRA.ModCmdConst.FC_READ_HOLDINGREGS;
                    p.cmd = string.Format("{0:X2} {1:X2} 02 {2:X2} 00 02",
                        io.netAddress, modAddr, 224 + chIndex * 2);
                    byte[] bStr = Protocol.ModbusStrToByte(p.cmd);
                    byte[] bRec = new byte[1024];
                    err = LANNOTRA.IOAPI.doModbusCmd(io, p, (short)bStr.Length, bStr, ref cntByte, bRec, ref responseTime);
                    if (err == LANNOTRA.Var.LANNOTRA_SUCCESS)
                    {
                        // The first register is the low word and the second the high word, each
                        // high byte first. For example, bytes 86 A0 00 01 give 0x86A0 + 1 * 65536
                        // = 100000.
                        freq = (uint)((bRec[3] * 256) +
                            bRec[4] +
                            (bRec[5] * 16777216) +
                            (bRec[6] * 65536));
                        p.responseTime = responseTime;
                        p.rec = Protocol.ModbusByteToStr(bRec, cntByte);
                        err = LANNOTRA.Var.LANNOTRA_SUCCESS;
                    }
                    else
                    {
                        p.responseTime = responseTime;
                        p.rec = Protocol.ModbusByteToStr(bRec, cntByte);
                    }
                }
                else
                {
                    uint retVal = 0x00000000;
                    err = LANNOTRA.ModFun.modReadLong(io, ref p, modAddr, cnt, ref retVal);
                    if (err == LANNOTRA.Var.LANNOTRA_SUCCESS)
                    {
                        freq = retVal;
                    }

                    // The description is refreshed after a failed read as well, then showing freq
                    // as the caller passed it.
                    string strDescr = freq.ToString();
                    io.UpdateDescr(ref io, p.cmdName, strDescr);                    
                }
            }

            return err;
        }

        /// <summary>
        /// Sets pulse or continuous output. The ASCII path sends mode as decimal text after "M",
        /// and both Modbus paths treat only 1 as on, so any other value switches the coil off.
        /// </summary>
        public static short SetPWMContinueMode(LANNOTRA.CIO io, ref LANNOTRA.CmdDebug p, short chIndex, short mode)
        {
            short cntByte = 0; //Get Response Length from deviec
            short responseTime = 0; //Response time
            short err = 0;
            p.cmdType = 11;
            p.cmdName = LANNOTRA.Var.CHStr(chIndex) + "PWM_PULSE_MODE";
            switch (io.useProtocol)
            {
                case -1:
                case 0:
                    {
                        string tmp1 = string.Empty;
                        string strDescr = string.Empty;
                        if (io.module.moduleType == -1)
                        {
                            // With net address 1 and channel 2, mode 1 gives "$01C2M1". The
                            // "CH{n}_PWM_PULSEMODE" entry stored below is what GetPWMContinueMode
                            // reads back.
                            tmp1 = string.Format("${0:X2}C{1:X1}M{2}", io.netAddress, chIndex, mode);
                        }
                        else tmp1 = string.Format("${0:X2}S{1:X1}C{2:X1}M{3}", io.netAddress, io.slotLocate, chIndex, mode);

                        p.cmd = tmp1;
                        if (io.hasOfflineCmdList == true && io.module.remote8K == false)
                        {
                            int cmdOffsetID = -1;
                            string cmdOffset = string.Empty;
                            cmdOffset = tmp1.Substring(3);
                            string str2 = string.Empty;
                            str2 = string.Format("CH{0}_PWM_PULSEMODE", chIndex);

                            io.SetCmd(ref cmdOffsetID,
                                String.Format("{0:X2}", System.Convert.ToByte(tmp1[0])), str2, cmdOffset, ref strDescr);

                            if (cmdOffsetID < 0)
                                err = 15;
                            else
                                err = LANNOTRA.Var.LANNOTRA_SUCCESS;
                        }

                        if (io.isOffline == false)
                        {
                            err = LANNOTRA.IOAPI.doDCONCmd(io, p, ref cntByte, p.cmd, ref strDescr, ref responseTime);
                        }

                        if (err == LANNOTRA.Var.LANNOTRA_SUCCESS)
                        {
                            p.responseTime = responseTime;
                            p.rec = strDescr;
                            if (strDescr.Length == 0 || strDescr[0] != '!')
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
                        ushort modAddr = 0x0000;        //MODBUS register address
                        ushort cnt = 0x0000;            //Count of Register
                        string strCmdTemp = string.Empty;
                        if (ModbusTool.GetModbusCmd(io, ref p, chIndex,
                            1, ref modAddr, ref cnt) == false)
                        {
                            LANNOTRA.Document.TLog(io.module.ID, p.cmdName + " not supported");
                            
                            // Function code 5 writes a single coil at 03 and 0x60 + chIndex. FF 00
                            // sets it and 00 00 clears it, per the Modbus coil encoding.
                            modAddr = 5;
                            if (mode == 1)
                                p.cmd = string.Format("{0:X2} {1:X2} 03 {2:X2} ff 00",
                                    io.netAddress, modAddr, 96 + chIndex);
                            else
                                p.cmd = string.Format("{0:X2} {1:X2} 03 {2:X2} 00 00",
                                    io.netAddress, modAddr, 96 + chIndex);
                            byte[] bStr = Protocol.ModbusStrToByte(p.cmd);
                            byte[] bRec = new byte[1024];
                            err = LANNOTRA.IOAPI.doModbusCmd(io, p, (short)bStr.Length, bStr, ref cntByte, bRec, ref responseTime);
                            if (err == LANNOTRA.Var.LANNOTRA_SUCCESS)
                            {
                                p.responseTime = responseTime;
                                p.rec = Protocol.ModbusByteToStr(bRec, cntByte);
                                err = LANNOTRA.Var.LANNOTRA_SUCCESS;
                            }
                            else
                            {
                                p.responseTime = responseTime;
                                p.rec = Protocol.ModbusByteToStr(bRec, cntByte);
                            }
                        }
                        else
                        {
                            // modWriteSingleCoil takes the coil from GetModbusCmd's cnt and a
                            // boolean built the same way: true only for mode 1.
                            if (mode == 1)
                                err = LANNOTRA.ModFun.modWriteSingleCoil(io, ref p, cnt, true);
                            else
                                err = LANNOTRA.ModFun.modWriteSingleCoil(io, ref p, cnt, false);
                        }
                    }
                    break;
                default:
                    err = 13;
                    break;
            }

            return (short)err;
        }

        /// <summary>
        /// Reads the mode as a number and describes it through pwmStr. Index 0 gives "Pulse" and 1
        /// gives "Continuous", so the description step expects a mode of 0 or 1.
        /// </summary>
        public static short GetPWMContinueMode(LANNOTRA.CIO io, ref LANNOTRA.CmdDebug p, short chIndex, ref short mode)
        {
            short cntByte = 0; //Get Response Length from deviec
            short responseTime = 0; //Response time
            short err = 0;
            int cmdOffsetID = -1;
            string cmdOffset = string.Empty;
            string[] pwmStr = { "Pulse", "Continuous" };
            string str2 = string.Empty;
            string str3 = string.Empty;
            p.cmdType = 10;
            p.cmdName = LANNOTRA.Var.CHStr(chIndex) + "PWM_PULSE_MODE";
            if (io.useProtocol < 1)
            {
                string recTemp = string.Empty;
                string tmp1 = string.Empty;
                if (io.module.moduleType == -1)
                {
                    tmp1 = string.Format("${0:X2}C{1:X1}M", io.netAddress, chIndex);
                }
                else
                {
                    tmp1 = string.Format("${0:X2}S{1:X1}C{2:X1}M", io.netAddress, io.slotLocate, chIndex);
                }

                p.cmd = tmp1;
                if (io.hasOfflineCmdList == true && io.module.remote8K == false)
                {
                    cmdOffsetID = -1;
                    str2 = string.Empty;
                    str2 = string.Format("CH{0}_PWM_PULSEMODE", chIndex);
                    cmdOffset = io.GetCmd(str2, ref cmdOffsetID);

                    if (cmdOffset == string.Empty || cmdOffsetID < 0)
                        err = 15;
                    else
                    {
                        string tmp2 = System.Convert.ToChar(
                            System.Convert.ToByte(
                            cmdOffset.Substring(cmdOffset.Length - 3, 2), 16)).ToString();

                        // One character follows a one-digit channel: "24C3M121F" gives "1", and
                        // recTemp becomes "!011" for net address 1.
                        string tmp3 = cmdOffset.Substring(5, 1);
                        recTemp = string.Format("{0}{1:X2}{2}", tmp2, io.netAddress, tmp3);
                        err = LANNOTRA.Var.LANNOTRA_SUCCESS;
                    }
                }

                if (io.isOffline == false)
                {
                    err = LANNOTRA.IOAPI.doDCONCmd(io, p, ref cntByte, p.cmd, ref recTemp, ref responseTime);
                }

                if (err == LANNOTRA.Var.LANNOTRA_SUCCESS)
                {
                    p.responseTime = responseTime;
                    p.rec = recTemp;
                    if (recTemp.Length > 0 && recTemp[0] == '!')
                    {
                        // A single digit after '!' and the address becomes the mode, so "!011"
                        // gives 1.
                        mode = System.Convert.ToInt16(recTemp.Substring(3, 1));
                        if (io.hasOfflineCmdList == true && io.module.remote8K == false)
                        {
                            cmdOffsetID = -1;
                            cmdOffset = string.Empty;
                            // Here the key is built in cmdOffset rather than str2. UpdateCmd and
                            // UpdateDescr still use str2, which the list step above set to the
                            // same key under the same condition.
                            cmdOffset = string.Format("CH{0}_PWM_PULSEMODE", chIndex);
                            cmdOffset = io.GetCmd(cmdOffset, ref cmdOffsetID);

                            string tmp2 = recTemp.Substring(3);
                            cmdOffset = "24C" + chIndex.ToString("X") +
                                "M" + tmp2 + "21F";
                            string tmp3 = io.UpdateCmd(ref cmdOffsetID, str2, cmdOffset);

                            str3 = pwmStr[mode];
                            io.UpdateDescr(ref io, str2, str3);
                        }

                        err = LANNOTRA.Var.LANNOTRA_SUCCESS;
                    }
                    else
                        err = 12;
                }
            }
            else
            {
                ushort modAddr = 0x0000;        //MODBUS register address
                ushort cnt = 0x0000;            //Count of Register
                string strCmdTemp = string.Empty;
                if (ModbusTool.GetModbusCmd(io, ref p, chIndex,
                    1, ref modAddr, ref cnt) == false)
                {
                    LANNOTRA.Document.TLog(io.module.ID, p.cmdName + " not supported");
                    // FC_READ_COILS for one coil at 03 and 0x60 + chIndex, the coil the write
                    // fallback sets. In the reply, byte 3 holds the coil bits with this coil in
                    // bit 0, and the unused bits are zero.
                    modAddr = (ushort)LANNOTRA.ModCmdConst.FC_READ_COILS;
                    p.cmd = string.Format("{0:X2} {1:X2} 03 {2:X2} 00 01",
                        io.netAddress, modAddr, 96 + chIndex);
                    byte[] bStr = Protocol.ModbusStrToByte(p.cmd);
                    byte[] bRec = new byte[1024];
                    err = LANNOTRA.IOAPI.doModbusCmd(io, p, (short)bStr.Length, bStr, ref cntByte, bRec, ref responseTime);
                    if (err == LANNOTRA.Var.LANNOTRA_SUCCESS)
                    {
                        // Taking the whole byte gives 0 or 1 for a single coil, which indexes
                        // pwmStr directly.
                        mode = bRec[3];
                        p.responseTime = responseTime;
                        p.rec = Protocol.ModbusByteToStr(bRec, cntByte);
                        err = LANNOTRA.Var.LANNOTRA_SUCCESS;
                    }
                    else
                    {
                        p.responseTime = responseTime;
                        p.rec = Protocol.ModbusByteToStr(bRec, cntByte);
                    }
                }
                else
                {
                    // A one-byte buffer receives the coil state. mode keeps the caller's value if
                    // the read fails.
                    byte[] retVal = { 0x00 };
                    short regLenth = 1;
                    err = LANNOTRA.ModFun.modReadCoils(io, ref p, modAddr, cnt, regLenth, (short)1, retVal);
                    if (err == LANNOTRA.Var.LANNOTRA_SUCCESS)
                    {
                        mode = retVal[0];
                    }
                }
                // Both Modbus branches reach this, so the description updates after a failed read
                // as well, from the mode the caller passed.
                str3 = pwmStr[mode];
                io.UpdateDescr(ref io, p.cmdName, str3);
            }

            return err;
        }

        /// <summary>
        /// Writes the pulse count. The ASCII path sends cnt as hex of at least four digits, so 300
        /// becomes "012C". A negative cnt prints as eight hex digits.
        /// </summary>
        public static short SetPWMPulseCount(LANNOTRA.CIO io, ref LANNOTRA.CmdDebug p, short chIndex, int cnt)
        {
            short cntByte = 0; //Get Response Length from deviec
            short responseTime = 0; //Response time
            short err = 0;
            p.cmdType = 11;
            p.cmdName = LANNOTRA.Var.CHStr(chIndex) + "PULSE_COUNT";
            switch (io.useProtocol)
            {
                case -1:
                case 0:
                    {
                        string tmp1 = string.Empty;
                        string strDescr = string.Empty;
                        if (io.module.moduleType == -1)
                        {
                            // As in GetPWMDuty, more than 16 PWM channels switches the non-slot
                            // channel to two hex digits. GetPWMPulseCount uses the same rule to
                            // pick its offsets.
                            if (io.module.pwmCh > 16)
                                tmp1 = string.Format("${0:X2}C{1:X2}P{2:X4}", io.netAddress, chIndex, cnt);
                            else
                                tmp1 = string.Format("${0:X2}C{1:X1}P{2:X4}", io.netAddress, chIndex, cnt);
                        }
                        else tmp1 = string.Format("${0:X2}S{1:X1}C{2:X1}P{3:X4}", io.netAddress, io.slotLocate, chIndex, cnt);

                        p.cmd = tmp1;
                        if (io.hasOfflineCmdList == true && io.module.remote8K == false)
                        {
                            int cmdOffsetID = -1;
                            string cmdOffset = string.Empty;
                            cmdOffset = tmp1.Substring(3);
                            string str2 = string.Empty;
                            str2 = string.Format("CH{0}_PWM_PULSECNT", chIndex);
                            io.SetCmd(ref cmdOffsetID,
                                String.Format("{0:X2}", System.Convert.ToByte(tmp1[0])), str2, cmdOffset, ref strDescr);

                            if (cmdOffsetID < 0)
                                err = 15;
                            else
                                err = LANNOTRA.Var.LANNOTRA_SUCCESS;
                        }

                        if (io.isOffline == false)
                        {
                            err = LANNOTRA.IOAPI.doDCONCmd(io, p, ref cntByte, p.cmd, ref strDescr, ref responseTime);
                        }

                        if (err == LANNOTRA.Var.LANNOTRA_SUCCESS)
                        {
                            p.responseTime = responseTime;
                            p.rec = strDescr;
                            if (strDescr.Length == 0 || strDescr[0] != '!')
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
                        ushort modAddr = 0x0000;        //MODBUS register address
                        ushort cntR = 0x0000;           //Count of Register
                        string strCmdTemp = string.Empty;
                        // cntR holds the register count so it does not clash with the cnt
                        // parameter that carries the value.
                        if (ModbusTool.GetModbusCmd(io, ref p, chIndex,
                            1, ref modAddr, ref cntR) == false)
                        {
                            LANNOTRA.Document.TLog(io.module.ID, p.cmdName + " not supported");
                            // Function code 6 writes one register at 03 and 0x20 + chIndex, value
                            // high byte then low byte: 300 gives 01 2C. The format recomputes the
                            // bytes from cnt directly.
                            modAddr = 6;
                            ushort cntH;
                            ushort cntL;
                            cntH = (ushort)(cnt / 0x100);
                            cntL = (ushort)(cnt % 0x100);
                            p.cmd = string.Format("{0:X2} {1:X2} 03 {2:X2} {3:X2} {4:X2}",
                                io.netAddress, modAddr, 32 + chIndex,
                                (ushort)(cnt / 0x100), (ushort)cnt % 0x100);
                            byte[] bStr = Protocol.ModbusStrToByte(p.cmd);
                            byte[] bRec = new byte[1024];
                            err = LANNOTRA.IOAPI.doModbusCmd(io, p, (short)bStr.Length, bStr, ref cntByte, bRec, ref responseTime);
                            if (err == LANNOTRA.Var.LANNOTRA_SUCCESS)
                            {
                                p.responseTime = responseTime;
                                p.rec = Protocol.ModbusByteToStr(bRec, cntByte);
                                err = LANNOTRA.Var.LANNOTRA_SUCCESS;
                            }
                            else
                            {
                                p.responseTime = responseTime;
                                p.rec = Protocol.ModbusByteToStr(bRec, cntByte);
                            }
                        }
                        else
                        {
                            // The cast to short keeps the low 16 bits, so 40000 is passed as
                            // -25536.
                            err = LANNOTRA.ModFun.modWriteInt(io, ref p, cntR, (short)cnt);
                        }
                    }
                    break;
                default:
                    err = 13;
                    break;
            }

            return (short)err;
        }

        /// <summary>
        /// Reads the pulse count into cnt. The ASCII reply carries four hex digits after "!" and
        /// the address, matching the X4 form the setter sends.
        /// </summary>
        public static short GetPWMPulseCount(LANNOTRA.CIO io, ref LANNOTRA.CmdDebug p, short chIndex, ref int cnt)
        {
            short cntByte = 0; //Get Response Length from deviec
            short responseTime = 0; //Response time

            short err = 0;
            int cmdOffsetID = -1;
            string cmdOffset = string.Empty;
            string str2 = string.Empty;
            p.cmdType = 10;
            p.cmdName = LANNOTRA.Var.CHStr(chIndex) + "PULSE_COUNT";

            if (io.useProtocol < 1)
            {
                string recTemp = string.Empty;
                string tmp1 = string.Empty;
                if (io.module.moduleType == -1)
                {
                    if (io.module.pwmCh > 16)
                        tmp1 = string.Format("${0:X2}C{1:X2}P", io.netAddress, chIndex);
                    else
                        tmp1 = string.Format("${0:X2}C{1:X1}P", io.netAddress, chIndex);
                }
                else
                {
                    tmp1 = string.Format("${0:X2}S{1:X1}C{2:X1}P", io.netAddress, io.slotLocate, chIndex);
                }

                p.cmd = tmp1;
                if (io.hasOfflineCmdList == true && io.module.remote8K == false)
                {
                    cmdOffsetID = -1;
                    str2 = string.Empty;
                    str2 = String.Format("CH{0}_PWM_PULSECNT", chIndex);
                    cmdOffset = io.GetCmd(str2, ref cmdOffsetID);
                    if (cmdOffset == string.Empty || cmdOffsetID < 0)
                        err = 15;
                    else
                    {
                        string tmp2 = System.Convert.ToChar(
                            System.Convert.ToByte(
                            cmdOffset.Substring(cmdOffset.Length - 3, 2), 16)).ToString(); ;
                        string tmp3 = string.Empty;
                        // With a one-digit channel, "24C3P012C21F" gives "012C" from offset 5, and
                        // a two-digit channel moves it to 6. recTemp then becomes "!01012C".
                        if (io.module.pwmCh > 16)
                            tmp3 = cmdOffset.Substring(6, 4);
                        else
                            tmp3 = cmdOffset.Substring(5, 4);
                        recTemp = string.Format("{0}{1:X2}{2}", tmp2, io.netAddress, tmp3);
                        err = LANNOTRA.Var.LANNOTRA_SUCCESS;
                    }
                }

                if (io.isOffline == false)
                {
                    err = LANNOTRA.IOAPI.doDCONCmd(io, p, ref cntByte, p.cmd, ref recTemp, ref responseTime);
                }

                if (err == LANNOTRA.Var.LANNOTRA_SUCCESS)
                {
                    p.responseTime = responseTime;
                    p.rec = recTemp;
                    if (recTemp.Length > 0 && recTemp[0] == '!')
                    {
                        // Parsed as hex, so "012C" gives 300.
                        cnt = System.Convert.ToInt32(recTemp.Substring(3, 4), 16);
                        if (io.hasOfflineCmdList == true && io.module.remote8K == false)
                        {
                            cmdOffsetID = -1;
                            str2 = string.Format("CH{0}_PWM_PULSECNT", chIndex);
                            cmdOffset = io.GetCmd(str2, ref cmdOffsetID);

                            string tmp = recTemp.Substring(3);
                            // The channel width follows pwmCh again, so the entry keeps the
                            // offsets the lookup above expects.
                            if (io.module.pwmCh > 16)
                                cmdOffset = "24C" + chIndex.ToString("X2") +
                                    "P" + tmp +
                                    "21F";
                            else
                                cmdOffset = "24C" + chIndex.ToString("X") +
                                    "P" + tmp +
                                    "21F";
                            string tmp4 = io.UpdateCmd(ref cmdOffsetID, str2, cmdOffset);

                            string strDescr = cnt.ToString();
                            io.UpdateDescr(ref io, str2, strDescr);
                        }

                        err = LANNOTRA.Var.LANNOTRA_SUCCESS;
                    }
                    else
                        err = 12;
                }
            }
            else
            {
                ushort modAddr = 0x0000;        //MODBUS register address
                ushort cntR = 0x0000;           //Count of Register
                string strCmdTemp = string.Empty;
                if (ModbusTool.GetModbusCmd(io, ref p, chIndex,
                    1, ref modAddr, ref cntR) == false)
                {
                    LANNOTRA.Document.TLog(io.module.ID, p.cmdName + " not supported");
                    // Reads one holding register at 03 and 0x20 + chIndex, the register the write
                    // fallback targets. Bytes 3 and 4 give the value high byte first: 01 2C gives
                    // 300.
                    modAddr = (ushort)LANNOTRA.ModCmdConst.FC_READ_HOLDINGREGS;
                    p.cmd = string.Format("{0:X2} {1:X2} 03 {2:X2} 00 01",
                        io.netAddress, modAddr, 32 + chIndex);
                    byte[] bStr = Protocol.ModbusStrToByte(p.cmd);
                    byte[] bRec = new byte[1024];
                    err = LANNOTRA.IOAPI.doModbusCmd(io, p, (short)bStr.Length, bStr, ref cntByte, bRec, ref responseTime);
                    if (err == LANNOTRA.Var.LANNOTRA_SUCCESS)
                    {
                        cnt = (bRec[3] * 256) +
                            bRec[4];
                        p.responseTime = responseTime;
                        p.rec = Protocol.ModbusByteToStr(bRec, cntByte);
                        err = LANNOTRA.Var.LANNOTRA_SUCCESS;
                    }
                    else
                    {
                        p.responseTime = responseTime;
                        p.rec = Protocol.ModbusByteToStr(bRec, cntByte);
                    }
                }
                else
                {
                    ushort retVal = 0x0000;
                    err = LANNOTRA.ModFun.modReadInt(io, ref p, modAddr, cntR, ref retVal);
                    if (err == LANNOTRA.Var.LANNOTRA_SUCCESS)
                    {
                        // The cast to short makes register values of 0x8000 and up negative, so
                        // 0xFFFF gives -1, whereas the fallback above returns 0 to 65535.
                        cnt = (short)retVal;
                    }
                }

                // Both Modbus branches reach this, so a failed read leaves the caller's cnt in the
                // description.
                string strDescr = cnt.ToString();
                io.UpdateDescr(ref io, p.cmdName, strDescr);                
            }

            return err;
        }
	}
}
