/*
 * Reads and writes the three user-defined values A, B and C kept for a type code tt, and the
 * buzzer interval, on I/O modules. Each method picks a path from io.useProtocol. The DCON path
 * sends an ASCII command through IOAPI.doDCONCmd and accepts only replies that start with '!'.
 * When the module keeps an offline command list and is not remote8K, that path also records or
 * reads the command in the list. The Modbus path asks ModbusTool.GetModbusCmd for a register
 * mapping, then either calls the ModFun helpers or sends a hand-built frame through
 * IOAPI.doModbusCmd. Every method returns a short status and reports the exchange through the
 * CmdDebug argument p.
 */
using System;

namespace LANNOTRA
{
    public static partial class  AIProtocol
    {
        /// <summary>
        /// Writes hexA, hexB and hexC for type code tt as three separate device exchanges, in the
        /// order A, B, C. Each step assigns res again, so the returned status mainly reflects the
        /// later steps. A failure in A or B is lost whenever a later step sets res. In the Modbus
        /// branch p is replaced by a new CmdDebug for each value, so the caller only gets the debug
        /// data of step C.
        /// </summary>
        public static short SetUserDefineTypeCode(CIO io, ref CmdDebug p,
            byte tt, string hexA,string hexB,string hexC)
        {
            short resLen = 0;
            short responseTime = 0;
            short res = 0;
            // The command type is set before the switch, but the Modbus branch replaces p and sets
            // it again there.
            p.cmdType = (short)Var.dType.analog_set;
            // ProtocolType.None and DCON share the ASCII path. Modbus TCP, UDP and Modbus RTU
            // share the register path. Any other protocol returns Res.NOT_SUPPORTED.
            switch (io.useProtocol)
            {
       
                case ProtocolType.None:
                case (short)ProtocolID.DCON:
                    {
                        string strCmd = string.Empty;
                        string strResp = string.Empty;
                        p.cmdName = "USER_DEFINE_TYPE_A";
                        // The command is only formatted for I7000 modules. Example: netAddress
                        // 0x01, tt 0x70 and hexA "00001234" give "@01SAT70C00001234". hexA is
                        // inserted as given, so the caller supplies the exact hex digits.
                        if (io.module.moduleType == (int)ModuleType.I7000)
                            strCmd = string.Format("@{0:X2}SAT{1:X2}C{2}", io.netAddress, (Byte)tt, hexA);
                        p.cmd = strCmd;
                        int n;
                        string s, str;
                        // With an offline command list (and not a remote8K module), the command is
                        // stored under a per-type key such as "T70_USER_DEFINE_VALUE_A". SetCmd
                        // reports the entry index in n.
                        if (io.hasOfflineCmdList && !io.module.remote8K )
                        {
                            n = -1;
                            // Substring(3) drops the '@' and the two address digits, leaving for
                            // example "SAT70C00001234". The first character is passed separately
                            // as its hex character code, so '@' becomes "40".
                            s = strCmd.Substring(3);
                            str = string.Format("T{0:X2}_USER_DEFINE_VALUE_A", tt);
                            io.SetCmd(ref n, string.Format("{0:X2}", Convert.ToByte(strCmd[0])), str, s, ref strResp);
                            // A non-negative index means the list accepted the entry. This status
                            // is the final result only when the module is offline.
                            if (n >= 0) res = Var.LANNOTRA_SUCCESS;
                            else res = Res.CMD_NOT_EXIST;
                        }
                        // When the module is online, the live exchange overrides any status from
                        // the offline list.
                        if (!io.isOffline)
                        {
                            res = IOAPI.doDCONCmd(io, p, ref resLen, p.cmd, ref strResp, ref responseTime);
                        }
                        if (res == Var.LANNOTRA_SUCCESS)
                        {
                            p.responseTime = responseTime;
                            p.rec = strResp;
                            // A DCON reply that does not begin with '!' is treated as rejected,
                            // even though the transport reported success.
                            if (strResp[0] != '!')
                            {
                                res = Res.INVALID_RESPONSE;
                            }

                        }

                        // Step B repeats step A with the "SBT" command and hexB. strCmd keeps its
                        // previous text if the module is not I7000.
                        if (io.module.moduleType == (int)ModuleType.I7000)
                            strCmd = string.Format("@{0:X2}SBT{1:X2}C{2}", io.netAddress, (Byte)tt, hexB);
                        p.cmd = strCmd;
                        p.cmdName = "USER_DEFINE_TYPE_B";
                        if (io.hasOfflineCmdList && !io.module.remote8K)
                        {
                            n = -1;
                            s = strCmd.Substring(3);
                            str = string.Format("T{0:X2}_USER_DEFINE_VALUE_B", tt);
                            io.SetCmd(ref n, string.Format("{0:X2}", Convert.ToByte(strCmd[0])), str, s, ref strResp);
                            if (n >= 0) res = Var.LANNOTRA_SUCCESS;
                            else res = Res.CMD_NOT_EXIST;
                        }
                        if (!io.isOffline)
                        {
                            res = IOAPI.doDCONCmd(io, p, ref resLen, p.cmd, ref strResp, ref responseTime);
                        }
                        if (res == Var.LANNOTRA_SUCCESS)
                        {
                            p.responseTime = responseTime;
                            p.rec = strResp;
                            if (strResp[0] != '!')
                            {
                                res = Res.INVALID_RESPONSE;
                            }

                        }

                        // Step C repeats the same pattern with the "SCT" command and hexC.
                        p.cmdName = "USER_DEFINE_TYPE_C";
                        if (io.module.moduleType == (int)ModuleType.I7000)
                            strCmd = string.Format("@{0:X2}SCT{1:X2}C{2}", io.netAddress, (Byte)tt, hexC);
                        p.cmd = strCmd;
                        if (io.hasOfflineCmdList && !io.module.remote8K)
                        {
                            n = -1;
                            s = strCmd.Substring(3);
                            str = string.Format("T{0:X2}_USER_DEFINE_VALUE_C", tt);
                            io.SetCmd(ref n, string.Format("{0:X2}", Convert.ToByte(strCmd[0])), str, s, ref strResp);
                            if (n >= 0) res = Var.LANNOTRA_SUCCESS;
                            else res = Res.CMD_NOT_EXIST;
                        }
                        if (!io.isOffline)
                        {
                            res = IOAPI.doDCONCmd(io, p, ref resLen, p.cmd, ref strResp, ref responseTime);
                        }
                        if (res == Var.LANNOTRA_SUCCESS)
                        {
                            p.responseTime = responseTime;
                            p.rec = strResp;
                            if (strResp[0] != '!')
                            {
                                res = Res.INVALID_RESPONSE;
                            }

                        }
                    }
                    break;
                case (short)ProtocolID.Modbus_TCP:
                case ProtocolType.UDP:
                case (short)ProtocolID.Modbus_RTU:
                    {
           
                        // Each value is parsed as a 32-bit number and split into two 16-bit words.
                        // Those words are then split into the four bytes of a
                        // write-multiple-registers frame.
                        UInt32 dataValue = 0;
                        UInt16 uAddr = 0, uAddr1 = 0;
                        byte Hi = 0, Hu = 0, Lo = 0, Lu = 0;
                        ushort startReg = 0, registerCount = 0;
                        byte[] sendPacket, recPacket;
                        // p is replaced with a fresh CmdDebug, so the type and name set before the
                        // switch are lost. They are set again on the next lines.
                        p = new CmdDebug("");
                        p.cmdType = (short)Var.dType.analog_set;
                        p.cmdName = "USER_DEFINED_TYPE_A";
                        // Convert.ToUInt32 in base 16 accepts the "0x" prefix added here. Example:
                        // hexA "12345678" gives dataValue 0x12345678.
                        dataValue = Convert.ToUInt32("0x" + hexA, 16);
                        // Continuing the example, the low word is 0x5678, giving Hi = 0x56 and Hu
                        // = 0x78. The high word is 0x1234, giving Lo = 0x12 and Lu = 0x34.
                        uAddr = (UInt16)(dataValue % 65536);
                        Hi = (byte)((uAddr / 256) & 255);
                        Hu = (byte)((uAddr % 256) & 255);
                        uAddr1 = (UInt16)(dataValue / 65536);
                        Lo = (byte)((uAddr1 / 256) & 255);
                        Lu = (byte)((uAddr1 % 256) & 255);
                        startReg = 0;
                        registerCount = 0;
                        // The index passed is tt - 0x70, so tt 0x70 maps to index 0. A false
                        // return means the module has no mapping for this value, and a raw frame
                        // is built instead.
                        if (!ModbusTool.GetModbusCmd(io, ref p, (short)(tt - 0x70), 2,ref registerCount, ref startReg))
                        {
                            Document.TLog(io.module.ID, p.cmdName + " not supported");
                            // The value 16 ends up in the function-code position of the frame
                            // (0x10, Modbus Write Multiple Registers). The rest of the frame is a
                            // start address of 0x03 with low byte (tt - 0x70) * 2, a quantity of
                            // 00 02, a byte count of 04 and four data bytes.
                            registerCount = 16;
                            // tTH8 receives the low word first: "56 78 12 34" in the example.
                            // Other modules receive the high word first: "12 34 56 78".
                            if (io.module.ID == "tTH8")
                            {
                                p.cmd = String.Format("{0:X2} {1:X2} 03 {2:X2} 00 02 04 {3:X2} {4:X2} {5:X2} {6:X2}", io.netAddress, registerCount, (tt - 0x70) * 2, Hi, Hu, Lo, Lu);
                            }
                            else
                            {
                                p.cmd = String.Format("{0:X2} {1:X2} 03 {2:X2} 00 02 04 {3:X2} {4:X2} {5:X2} {6:X2}", io.netAddress, registerCount, (tt - 0x70) * 2, Lo, Lu, Hi, Hu);
                            }
                            // The text frame is converted to bytes, and a 1024-byte buffer
                            // receives the reply. Both outcomes record the response time and the
                            // received bytes in p.
                            sendPacket = Protocol.ModbusStrToByte(p.cmd);
                            recPacket = new byte[1024];
                            res = IOAPI.doModbusCmd(io, p, (short)sendPacket.Length, sendPacket, ref resLen, recPacket, ref responseTime);
                            if (res == Var.LANNOTRA_SUCCESS)
                            {
                                p.responseTime = responseTime;
                                p.rec = Protocol.ModbusByteToStr(recPacket, resLen);
                                res = Var.LANNOTRA_SUCCESS;
                            }
                            else
                            {
                                p.responseTime = responseTime;
                                p.rec = Protocol.ModbusByteToStr(recPacket, resLen);
                            }
                        }
                        else
                        {
                            // When GetModbusCmd supplies a mapping, ModFun.modWriteLong writes the
                            // 32-bit value at startReg. Its last argument is true only for module
                            // 7005.
                            if (io.module.ID == "7005")
                                res = ModFun.modWriteLong(io,ref p, startReg, dataValue, true);
                            else
                                res = ModFun.modWriteLong(io, ref p, startReg, dataValue, false);
                        }
           

                        // Step B repeats the conversion for hexB. Its fallback register offset is
                        // 32 higher: for tt 0x71 that is low byte 0x22 instead of 0x02.
                        p = new CmdDebug("");
                        p.cmdType = (short)Var.dType.analog_set;
                        p.cmdName = "USER_DEFINED_TYPE_B";
                        dataValue = Convert.ToUInt32("0x" + hexB, 16);
                        uAddr = (UInt16)(dataValue % 65536);
                        Hi = (byte)((uAddr / 256) & 255);
                        Hu = (byte)((uAddr % 256) & 255);
                        uAddr1 = (UInt16)(dataValue / 65536);
                        Lo = (byte)((uAddr1 / 256) & 255);
                        Lu = (byte)((uAddr1 % 256) & 255);

                        // registerCount and startReg are not reset before this call. If
                        // GetModbusCmd does not set them, the fallback frame carries whatever step
                        // A left in registerCount.
                        if (!ModbusTool.GetModbusCmd(io, ref p, (short)(tt - 0x70), 2, ref registerCount, ref startReg))
                        {
                            Document.TLog(io.module.ID, p.cmdName + " not supported");
                            if (io.module.ID == "tTH8")
                            {
                                p.cmd = String.Format("{0:X2} {1:X2} 03 {2:X2} 00 02 04 {3:X2} {4:X2} {5:X2} {6:X2}", io.netAddress, registerCount, 32 + (tt - 0x70) * 2, Hi, Hu, Lo, Lu);
                            }
                            else
                            {
                                p.cmd = String.Format("{0:X2} {1:X2} 03 {2:X2} 00 02 04 {3:X2} {4:X2} {5:X2} {6:X2}", io.netAddress, registerCount, 32 + (tt - 0x70) * 2, Lo, Lu, Hi, Hu);
                            }
                            sendPacket = Protocol.ModbusStrToByte(p.cmd);
                            recPacket = new byte[1024];
                            res = IOAPI.doModbusCmd(io, p, (short)sendPacket.Length, sendPacket, ref resLen, recPacket, ref responseTime);
                            if (res == Var.LANNOTRA_SUCCESS)
                            {
                                p.responseTime = responseTime;
                                p.rec = Protocol.ModbusByteToStr(recPacket, resLen);
                                res = Var.LANNOTRA_SUCCESS;
                            }
                            else
                            {
                                p.responseTime = responseTime;
                                p.rec = Protocol.ModbusByteToStr(recPacket, resLen);
                           
                            }
                        }
                        else
                        {
                            if (io.module.ID == "7005")
                                res = ModFun.modWriteLong(io,ref p, startReg, dataValue, true);
                            else
                                res = ModFun.modWriteLong(io, ref p, startReg, dataValue, false);
                        }

           

                        // Step C is the same for hexC, with an offset 64 higher (low byte 0x42 for
                        // tt 0x71). Its status becomes the method's result.
                        p=new CmdDebug("");
                        p.cmdType = (short)Var.dType.analog_set;
                        p.cmdName = "USER_DEFINED_TYPE_C";
                        dataValue = Convert.ToUInt32("0x"+hexC, 16);
                        uAddr = (UInt16)(dataValue % 65536);
                        Hi = (byte)((uAddr / 256) & 255);
                        Hu = (byte)((uAddr % 256) & 255);
                        uAddr1 = (UInt16)(dataValue / 65536);
                        Lo = (byte)((uAddr1 / 256) & 255);
                        Lu = (byte)((uAddr1 % 256) & 255);

                        if (!ModbusTool.GetModbusCmd(io, ref p, (short)(tt - 0x70), 2, ref registerCount, ref startReg))
                        {
                            Document.TLog(io.module.ID, p.cmdName + " not supported");
                            if (io.module.ID == "tTH8")
                            {
                                p.cmd = String.Format("{0:X2} {1:X2} 03 {2:X2} 00 02 04 {3:X2} {4:X2} {5:X2} {6:X2}", io.netAddress, registerCount, 64 + (tt - 0x70) * 2, Hi, Hu, Lo, Lu);
                            }
                            else
                            {
                                p.cmd = String.Format("{0:X2} {1:X2} 03 {2:X2} 00 02 04 {3:X2} {4:X2} {5:X2} {6:X2}", io.netAddress, registerCount, 64 + (tt - 0x70) * 2, Lo, Lu, Hi, Hu);
                            }
                            sendPacket = Protocol.ModbusStrToByte(p.cmd);
                            recPacket = new byte[1024];
                            res = IOAPI.doModbusCmd(io, p, (short)sendPacket.Length, sendPacket, ref resLen, recPacket, ref responseTime);
                            if (res == Var.LANNOTRA_SUCCESS)
                            {
                                p.responseTime = responseTime;
                                p.rec = Protocol.ModbusByteToStr(recPacket, resLen);
                                res = Var.LANNOTRA_SUCCESS;
                            }
                            else
                            {
                                p.responseTime = responseTime;
                                p.rec = Protocol.ModbusByteToStr(recPacket, resLen);
                            }
                        }
                        else
                        {
                            if (io.module.ID == "7005")
                                res = ModFun.modWriteLong(io,ref p, startReg, dataValue, true);
                            else
                                res = ModFun.modWriteLong(io, ref p, startReg, dataValue, false);
                        }

                    }
                    break;
                default:
                    res = Res.NOT_SUPPORTED;
                    break;
            }
            return res;
        
        }

        /// <summary>
        /// Reads the three user-defined values for type code tt into hexA, hexB and hexC as 8-digit
        /// hex strings. It works in three steps, A, B and C. Each output is only assigned when its
        /// step succeeds; otherwise it keeps the caller's value. In the DCON path an offline
        /// command list can stand in for the device, and a successful reply is written back to that
        /// list. The status returned is the one left by the last step that set res.
        /// </summary>
        public static short GetUserDefineTypeCode(CIO io, ref CmdDebug p,
            byte tt, ref string hexA, ref string hexB, ref string hexC)
        {
            short resLen = 0;
            short responseTime = 0;
            short res = 0;
            int n = -1;
            string str1 = string.Empty;
            string str2 = string.Empty;
            p.cmdType = (short)Var.dType.analog_get;
            switch (io.useProtocol)
            {
                case ProtocolType.None:
                case (short)ProtocolID.DCON:
                    {
                        string strCmd = string.Empty;
                        string strResp = string.Empty;
                        p.cmdName = "USER_DEFINE_TYPE_A";
                        // For an I7000 module at address 0x01 and tt 0x70, the step A query is
                        // "@01GAT70".
                        if (io.module.moduleType == (int)ModuleType.I7000)
                            strCmd = string.Format("@{0:X2}GAT{1:X2}", io.netAddress, (Byte)tt);
                        p.cmd = strCmd;
                        if (io.hasOfflineCmdList && !io.module.remote8K)
                        {
                            n = -1;
                            str1 = string.Format("T{0:X2}_USER_DEFINE_VALUE_A", tt);
                            // GetCmd looks up the stored entry and its index. An empty string or a
                            // negative index means nothing was recorded for this type.
                            str2 = io.GetCmd(str1, ref n);
                            if (str2 == string.Empty || n < 0) res = Res.CMD_NOT_EXIST;
                            else
                            {
                                // This builds a reply from the stored entry, whose layout is
                                // "40SAT70C" followed by the 8-digit value and "21F". The two hex
                                // digits before the last character ("21") become the leading '!'.
                                // Characters 8 to 15 are the stored value. Example:
                                // "40SAT70C0000123421F" at address 1 gives "!0100001234".
                                string s = Convert.ToChar(Convert.ToByte(str2.Substring(str2.Length - 3, 2),16)).ToString();
                                string ss = str2.Substring(8, 8);
                                strResp= string.Format("{0}{1:X2}{2}", s, io.netAddress, ss);
                                res = Var.LANNOTRA_SUCCESS;
                            }
                        }
                        // When the module is online, the device's own reply replaces the
                        // synthesized one.
                        if (!io.isOffline)
                            res = IOAPI.doDCONCmd(io, p, ref resLen, p.cmd, ref strResp, ref responseTime);
                        if (res == Var.LANNOTRA_SUCCESS)
                        {
                            p.responseTime = responseTime;
                            p.rec = strResp;
                            if (strResp[0] != '!')
                            {
                                res = Res.INVALID_RESPONSE;
                            }
                            else  
                            {
                                // The value is taken after the '!' and the two address digits. For
                                // "!0100001234" that is "00001234".
                                hexA = strResp.Substring(3, 8);
                                if (io.hasOfflineCmdList && !io.module.remote8K)
                                {
                                    n = -1;
                                    str1 = string.Format("T{0:X2}_USER_DEFINE_VALUE_A", tt);
                                    // This lookup is repeated only to get the index n that
                                    // UpdateCmd needs; str2 is rebuilt on the next lines.
                                    str2 = io.GetCmd(str1, ref n);
                                    string sss = strResp.Substring(3);
                                    // The entry is rewritten in the same layout the offline branch
                                    // above reads back. That keeps a later offline read returning
                                    // the value just received.
                                    str2 = "40SAT" + string.Format("{0:X2}", tt) + "C" + sss + "21F";
                                    string sRet = io.UpdateCmd(ref n, str1, str2);
                                    // The description text takes the form "[70h]00001234h".
                                    io.UpdateDescr(ref io, str1, "[" + tt.ToString("X2") + "h]" + hexA + "h");
                                }
                            }
                        }

                        // Step B repeats step A with the "GBT" query and the "_B" key.
                        p.cmdName = "USER_DEFINE_TYPE_B";
                        if (io.module.moduleType == (int)ModuleType.I7000)
                            strCmd = string.Format("@{0:X2}GBT{1:X2}", io.netAddress, (Byte)tt);
                        p.cmd = strCmd;
                        if (io.hasOfflineCmdList && !io.module.remote8K)
                        {
                            n = -1;
                            str1 = string.Format("T{0:X2}_USER_DEFINE_VALUE_B", tt);
                            str2 = io.GetCmd(str1, ref n);
                            if (str2 == string.Empty || n < 0) res = Res.CMD_NOT_EXIST;
                            else
                            {
                                string s = Convert.ToChar(Convert.ToByte(str2.Substring(str2.Length - 3, 2), 16)).ToString();
                                string ss = str2.Substring(8, 8);
                                strResp = string.Format("{0}{1:X2}{2}", s, io.netAddress, ss);
                                res = Var.LANNOTRA_SUCCESS;
                            }
                        }
                        if (!io.isOffline)
                            res = IOAPI.doDCONCmd(io, p, ref resLen, p.cmd, ref strResp, ref responseTime);
                        if (res == Var.LANNOTRA_SUCCESS)
                        {
                            p.responseTime = responseTime;
                            p.rec = strResp;
                            if (strResp[0] != '!')
                            {
                                res = Res.INVALID_RESPONSE;
                            }
                            else  
                            {
                                hexB = strResp.Substring(3, 8);
                                if (io.hasOfflineCmdList && !io.module.remote8K)
                                {
                                    n = -1;
                                    str1 = string.Format("T{0:X2}_USER_DEFINE_VALUE_B", tt);
                                    str2 = io.GetCmd(str1, ref n);
                                    string sss = strResp.Substring(3);
                                    str2 = "40SBT" + string.Format("{0:X2}", tt) + "C" + sss + "21F";
                                    string sRet = io.UpdateCmd(ref n, str1, str2);
                                    io.UpdateDescr(ref io, str1, "[" + tt.ToString("X2") + "h]" + hexB + "h");
                                }

                            }

                        }
                        // Step C repeats the same pattern with the "GCT" query and the "_C" key.
                        p.cmdName = "USER_DEFINE_TYPE_C";
                        if (io.module.moduleType == (int)ModuleType.I7000)
                            strCmd = string.Format("@{0:X2}GCT{1:X2}", io.netAddress, (Byte)tt);
                        p.cmd = strCmd;
                        if (io.hasOfflineCmdList && !io.module.remote8K)
                        {
                            n = -1;
                            str1 = string.Format("T{0:X2}_USER_DEFINE_VALUE_C", tt);
                            str2 = io.GetCmd(str1, ref n);
                            if (str2 == string.Empty || n < 0) res = Res.CMD_NOT_EXIST;
                            else
                            {
                                string s = Convert.ToChar(Convert.ToByte(str2.Substring(str2.Length - 3, 2), 16)).ToString();
                                string ss = str2.Substring(8, 8);
                                strResp = string.Format("{0}{1:X2}{2}", s, io.netAddress, ss);
                                res = Var.LANNOTRA_SUCCESS;
                            }
                        }
                        if (!io.isOffline)
                            res = IOAPI.doDCONCmd(io, p, ref resLen, p.cmd, ref strResp, ref responseTime);
                        if (res == Var.LANNOTRA_SUCCESS)
                        {
                            p.responseTime = responseTime;
                            p.rec = strResp;
                            if (strResp[0] != '!')
                            {
                                res = Res.INVALID_RESPONSE;
                            }
                            else  
                            {                       
                                hexC = strResp.Substring(3,8);
                                if (io.hasOfflineCmdList && !io.module.remote8K)
                                {
                                    n = -1;
                                    str1 = string.Format("T{0:X2}_USER_DEFINE_VALUE_C", tt);
                                    str2 = io.GetCmd(str1, ref n);
                                    string sss = strResp.Substring(3);
                                    str2 = "40SCT" + string.Format("{0:X2}", tt) + "C" + sss + "21F";
                                    string sRet = io.UpdateCmd(ref n, str1, str2);
                                    io.UpdateDescr(ref io, str1, "[" + tt.ToString("X2") + "h]" + hexC + "h");
                                }
                            }
                        }
                    }
                    break;
                case (short)ProtocolID.Modbus_TCP:
                case ProtocolType.UDP:
                case (short)ProtocolID.Modbus_RTU:
                    {
                        p = new CmdDebug("");
                        p.cmdType = (short)Var.dType.analog_get;
                        p.cmdName = "USER_DEFINED_TYPE_A";
                        UInt32 dataValue = 0;
                        // The value 3 stored in startReg becomes the function-code field (03, Read
                        // Holding Registers) in the fallback frame. (tt - 0x70) * 2 is the low
                        // byte of the register address.
                        ushort startReg = 3, registerCount = (ushort)((tt - 0x70) * 2);
                        string str = string.Empty;
                        // Here the call passes startReg before registerCount, the reverse of the
                        // order used in SetUserDefineTypeCode. A false return switches to the
                        // fallback frame.
                        if (!ModbusTool.GetModbusCmd(io, ref p, (short)(tt - 0x70),2,ref startReg,ref registerCount))
                        {
                            Document.TLog(io.module.ID, p.cmdName + " not supported");
                            startReg = 3;
                            // The fallback frame reads two registers at 0x03 with low byte (tt -
                            // 0x70) * 2. For tt 0x71 and address 1 it is "01 03 03 02 00 02".
                            p.cmd = string.Format("{0:X2} {1:X2} 03 {2:X2} 00 02", io.netAddress, startReg, (tt - 0x70) * 2);
                            byte[] sendPacket = Protocol.ModbusStrToByte(p.cmd);
                            byte[] recPacket = new byte[1024];
                            res = IOAPI.doModbusCmd(io, p, (short)sendPacket.Length,
                                sendPacket, ref resLen, recPacket, ref responseTime);
                            if (res == Var.LANNOTRA_SUCCESS)
                            {
                                // Reply bytes 3 to 6 hold the two registers. tTH8 stores the low
                                // word first, so the words are swapped to produce the same
                                // high-word-first hex text used on the write side.
                                if (io.module.ID == "tTH8")
                                    hexA = string.Format("{0:X2}{1:X2}{2:X2}{3:X2}",
                                        recPacket[5], recPacket[6], recPacket[3], recPacket[4]);
                                else
                                    hexA = string.Format("{0:X2}{1:X2}{2:X2}{3:X2}",
                                        recPacket[3], recPacket[4], recPacket[5], recPacket[6]);

                                p.responseTime = responseTime;
                                p.rec = Protocol.ModbusByteToStr(recPacket, resLen);
                                res = Var.LANNOTRA_SUCCESS;
                            }
                            else
                            {
                                p.responseTime = responseTime;
                                p.rec = Protocol.ModbusByteToStr(recPacket, resLen);
                            }


                        }
                        else
                        {
                            // The last argument to ModFun.modReadLong is false only for tTH8. The
                            // 32-bit result is then formatted as 8 hex digits.
                            if (io.module.ID == "tTH8")
                                res = ModFun.modReadLong(io, ref p, startReg, registerCount, ref dataValue, false);
                            else
                                res = ModFun.modReadLong(io, ref p, startReg, registerCount, ref dataValue, true);
                            if (res == Var.LANNOTRA_SUCCESS) hexA = string.Format("{0:X8}", dataValue);
                        }
                        // The description is keyed by p.cmdName, not by the per-type key used in
                        // the DCON path. It is updated even when the read failed, using whatever
                        // hexA then holds.
                        io.UpdateDescr(ref io, p.cmdName, "[" + tt.ToString("X2") + "h]" + hexA + "h");

                        p = new CmdDebug("");
                        p.cmdType = (short)Var.dType.analog_get;
                        p.cmdName = "USER_DEFINED_TYPE_B";

                        // startReg is reset to 3 because it doubles as the function code in the
                        // fallback frame. The register offset moves up by 32 for value B.
                        startReg = 3;
                        if (!ModbusTool.GetModbusCmd(io, ref p, (short)(tt - 0x70), 2, ref startReg, ref registerCount))
                        {
                            Document.TLog(io.module.ID, p.cmdName + " not supported");
                            p.cmd = string.Format("{0:X2} {1:X2} 03 {2:X2} 00 02", io.netAddress, startReg, 32 + (tt - 0x70) * 2);
                            byte[] sendPacket = Protocol.ModbusStrToByte(p.cmd);
                            byte[] recPacket = new byte[1024];
                            res = IOAPI.doModbusCmd(io, p, (short)sendPacket.Length,
                                sendPacket, ref resLen, recPacket, ref responseTime);
                            if (res == Var.LANNOTRA_SUCCESS)
                            {
                                if (io.module.ID == "tTH8")
                                    hexB = string.Format("{0:X2}{1:X2}{2:X2}{3:X2}",
                                        recPacket[5], recPacket[6], recPacket[3], recPacket[4]);
                                else
                                    hexB = string.Format("{0:X2}{1:X2}{2:X2}{3:X2}",
                                        recPacket[3], recPacket[4], recPacket[5], recPacket[6]);
                                p.responseTime = responseTime;
                                p.rec = Protocol.ModbusByteToStr(recPacket, resLen);
                                res = Var.LANNOTRA_SUCCESS;
                            }
                            else
                            {
                                p.responseTime = responseTime;
                                p.rec = Protocol.ModbusByteToStr(recPacket, resLen);
                            }
                        }
                        else
                        {
                            if (io.module.ID == "tTH8")
                                res = ModFun.modReadLong(io, ref p, startReg, registerCount, ref dataValue, false);
                            else
                                res = ModFun.modReadLong(io, ref p, startReg, registerCount, ref dataValue, true);
                            if (res == Var.LANNOTRA_SUCCESS) hexB = string.Format("{0:X8}", dataValue);
                        }
                        io.UpdateDescr(ref io, p.cmdName, "[" + tt.ToString("X2") + "h]" + hexB + "h");

                        p = new CmdDebug("");
                        p.cmdType = (short)Var.dType.analog_get;
                        p.cmdName = "USER_DEFINED_TYPE_C";
                        startReg = 3;
                        // Here the frame text is composed before the mapping lookup, with an
                        // offset 64 higher for value C. The fallback sends p.cmd as it stands
                        // after GetModbusCmd returns.
                        p.cmd = string.Format("{0:X2} {1:X2} 03 {2:X2} 00 02", io.netAddress, startReg, 64 + (tt - 0x70) * 2);
                        if (!ModbusTool.GetModbusCmd(io, ref p, (short)(tt - 0x70), 2, ref startReg, ref registerCount))
                        {
                            Document.TLog(io.module.ID, p.cmdName + " not supported");
                            byte[] sendPacket = Protocol.ModbusStrToByte(p.cmd);
                            byte[] recPacket = new byte[1024];
                            res = IOAPI.doModbusCmd(io, p, (short)sendPacket.Length,
                                sendPacket, ref resLen, recPacket, ref responseTime);
                            if (res == Var.LANNOTRA_SUCCESS)
                            {
                                if (io.module.ID == "tTH8")
                                    hexC = string.Format("{0:X2}{1:X2}{2:X2}{3:X2}",
                                        recPacket[5], recPacket[6], recPacket[3], recPacket[4]);
                                else
                                    hexC = string.Format("{0:X2}{1:X2}{2:X2}{3:X2}",
                                        recPacket[3], recPacket[4], recPacket[5], recPacket[6]);
                                p.responseTime = responseTime;
                                p.rec = Protocol.ModbusByteToStr(recPacket, resLen);
                                res = Var.LANNOTRA_SUCCESS;
                            }
                            else
                            {
                                p.responseTime = responseTime;
                                p.rec = Protocol.ModbusByteToStr(recPacket, resLen);
                            }
                        }
                        else
                        {
                            if (io.module.ID == "tTH8")
                                res = ModFun.modReadLong(io, ref p, startReg, registerCount, ref dataValue, false);
                            else
                                res = ModFun.modReadLong(io, ref p, startReg, registerCount, ref dataValue, true);
                            if (res == Var.LANNOTRA_SUCCESS) hexC = string.Format("{0:X8}", dataValue);
                        }
                        
                        io.UpdateDescr(ref io, p.cmdName,"[" + tt.ToString("X2") + "h]" + hexC + "h");
                    }
                    break;
                default:
                    res = Res.NOT_SUPPORTED;
                    break;
            }
            return res;

 
        }
        /// <summary>
        /// Writes the buzzer interval. On DCON only I7000 modules are handled; for other module
        /// types res stays at its initial 0. On Modbus the value is written to register 496.
        /// </summary>
        public static short SetDL30xBuzzer(CIO io, ref CmdDebug p, Int16 Interval)
        {
            short resLen = 0;
            short responseTime = 0;
            short res = 0;
            p.cmdType = (short)Var.dType.analog_set;
            p.cmdName = "BUZZER_INTERVAL";
            switch (io.useProtocol)
            {
                
                case ProtocolType.None:
                case (short)ProtocolID.DCON:
                    if (io.module.moduleType == (int)ModuleType.I7000)
                    {
                        string strCmd = string.Empty;
                        string strResp = string.Empty;
                         if (io.module.moduleType == (int)ModuleType.I7000)
                             strCmd = string.Format("@{0:X2}BA{1:X2}", io.netAddress, Interval);
                        p.cmd = strCmd;

                        if (io.hasOfflineCmdList && !io.module.remote8K)
                        {
                            int n = -1;
                            string s = string.Empty;
                            s = strCmd.Substring(3);
                            string str = "BUZZER_INTERVAL";
                            // The offline entry key is the fixed name "BUZZER_INTERVAL". It is
                            // stored the same way as the user-defined values, as the '@' code "40"
                            // followed by the command without its address.
                            io.SetCmd(ref n, string.Format("{0:X2}", Convert.ToByte(strCmd[0])), str, s, ref strResp);
                            if (n >= 0) res = Var.LANNOTRA_SUCCESS;
                            else res = Res.CMD_NOT_EXIST;
                        }
                        if (!io.isOffline)
                        {
                            res = IOAPI.doDCONCmd(io, p, ref resLen, p.cmd, ref strResp, ref responseTime);
                        }
                        if (res == Var.LANNOTRA_SUCCESS)
                        {
                            p.responseTime = responseTime;
                            p.rec = strResp;
                            if (strResp[0] != '!')
                            {
                                res = Res.INVALID_RESPONSE;
                            }

                        }
                    }
                    break;
                case (short)ProtocolID.Modbus_TCP:
                case ProtocolType.UDP:
                case (short)ProtocolID.Modbus_RTU:
                    {
                        UInt16 startReg = 0, registerCount = 3;
                        string str = string.Empty;
                        // The Modbus path writes the single 16-bit interval directly at register
                        // 496 through ModFun.modWriteInt, without a fallback frame.
                        startReg = 496;
                        res = ModFun.modWriteInt(io,ref p, startReg, Interval);
                        if (res == Var.LANNOTRA_SUCCESS)
                        {
                        res = Var.LANNOTRA_SUCCESS;
                        }

                    }
                    break;
                default:
                    res = Res.NOT_SUPPORTED;
                    break;
            }
            return res;

        }
        /// <summary>
        /// Reads the buzzer interval into Interval. On DCON it is parsed from two hex digits; on
        /// Modbus it comes from register 496. On success the offline command list and the
        /// description are refreshed. Interval is only assigned when the read succeeds.
        /// </summary>
        public static short GetDL30xBuzzer(CIO io, ref CmdDebug p, ref Int16 Interval)
        {
            short resLen = 0;
            short responseTime = 0;
            short res = 0;
            int n = -1;
            string str1 = string.Empty;
            string str2 = string.Empty;
            string str = string.Empty;
            p.cmdType = (short)Var.dType.analog_get;
            p.cmdName = "BUZZER_INTERVAL";
            switch (io.useProtocol)
            {
                case ProtocolType.None:
                case (short)ProtocolID.DCON:
                    if (io.module.moduleType == (int)ModuleType.I7000)
                    {
                        string strCmd = string.Empty;
                        string strResp = string.Empty;
                         if (io.module.moduleType == (int)ModuleType.I7000)
                        strCmd = string.Format("@{0:X2}BA", io.netAddress);
                        p.cmd = strCmd;
                        n = -1;
                        if (io.hasOfflineCmdList && !io.module.remote8K)
                        {
                            str1 = "BUZZER_INTERVAL";
                            str2 = io.GetCmd(str1, ref n);
                            if (str2 == string.Empty || n < 0) res = Res.CMD_NOT_EXIST;
                            else
                            {
                                // The stored entry looks like "40BA64" followed by "21F". Its last
                                // two hex digits before the final character become the leading
                                // '!', and the two characters after "40BA" are the interval.
                                // Together they rebuild a reply such as "!0164".
                                string s = Convert.ToChar(Convert.ToByte(str2.Substring(str2.Length - 3, 2), 16)).ToString();
                                string ss = str2.Substring(4, 2);
                                strResp = string.Format("{0}{1:X2}{2}", s, io.netAddress, ss);
                                res = Var.LANNOTRA_SUCCESS;
                            }
                        }
                        if (!io.isOffline)
                        {
                            res = IOAPI.doDCONCmd(io, p, ref resLen, p.cmd, ref strResp, ref responseTime);
                        }
                        if (res == Var.LANNOTRA_SUCCESS)
                        {
                            p.responseTime = responseTime;
                            p.rec = strResp;
                            if (strResp[0] != '!')
                            {
                                res = Res.INVALID_RESPONSE;
                            }
                            else  
                            {
                                // The interval is parsed after the '!' and the address digits.
                                // "!0164" gives 0x64, which is 100, and the description becomes
                                // "100ms".
                                Interval = Convert.ToInt16(strResp.Substring(3, 2), 16);
                                if (io.hasOfflineCmdList && !io.module.remote8K)
                                {
                                    n = -1;
                                    str1 = "BUZZER_INTERVAL";
                                    str2 = io.GetCmd(str1, ref n);
                                    string sss = strResp.Substring(3);
                                    // The stored entry is rebuilt in the layout the offline branch
                                    // above reads, so an offline read later returns this interval.
                                    str2 = "40BA" + sss + "21F";
                                    string sRet = io.UpdateCmd(ref n, str1, str2);
                                    str = Interval.ToString() + "ms";
                                    io.UpdateDescr(ref io, str1, str);
                                }
                            }

                        }
                    }
                    break;
                case (short)ProtocolID.Modbus_TCP:
                case ProtocolType.UDP:
                case (short)ProtocolID.Modbus_RTU:
                    {
                        UInt16 startReg = 0, registerCount = 3;
                        startReg = 496;
                        UInt16 temp = 0;
                        // ModFun.modReadInt is called with 3 in the first position and register
                        // 496 in the second. This order differs from the write call, which takes
                        // the register alone.
                        res = ModFun.modReadInt(io, ref p, registerCount, startReg, ref temp);
                        if (res == Var.LANNOTRA_SUCCESS)
                        {
                            // The unsigned register value is cast to Int16, so readings above
                            // 32767 come out negative.
                            Interval = (Int16)temp;

                            str = Interval.ToString() + "ms";
                            io.UpdateDescr(ref io, p.cmdName, str);
                        }

                    }
                    break;
                default:
                    res = Res.NOT_SUPPORTED;
                    break;
            }
            return res;
        }
    }
}
