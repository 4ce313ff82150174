/*
 * Reads and writes the linear-mapping settings of analog input modules: the source and target
 * low/high map values, the linear-mode on/off flag, a high or low alarm limit, and the power-on
 * and safe output values. Each method fills the CmdDebug record with a command type and name, then
 * branches on io.useProtocol. The DCON path builds an ASCII request from the module ID and net
 * address. The Modbus path asks ModbusTool.GetModbusCmd for a function code and address, and falls
 * back to a hand-built frame when that lookup returns false. When the module keeps an offline
 * command list, DCON replies are simulated from stored command strings, and values read
 * successfully online are written back into that list so later offline calls replay them. Each
 * method returns a short status, Var.LANNOTRA_SUCCESS on success.
 */
using System;


namespace LANNOTRA
{
    public static partial class AIProtocol
    {
        #region Linear
        /// <summary>
        /// Get Linear AI Channel Map Config
        /// </summary>
        /// <param name="io">CIO object</param>
        /// <param name="p">CmdDebug object</param>
        /// <param name="chIndex">channel index (0~7) </param>
        /// <param name="fSourceLow">source value of low </param>
        /// <param name="fSourceHigh">source value of high </param>
        /// <param name="fTargetLow">target value of low </param>
        /// <param name="fTargetHigh">target value of high </param>
        /// <returns>0:Succeed/ other:Fail</returns>
        public static short GetLinearMapConfig(CIO io, ref CmdDebug p
            , short chIndex
            , ref float fSourceLow, ref float fSourceHigh
            , ref float fTargetLow, ref float fTargetHigh)
        {
            // respondLen and responseTime are filled by the transport calls. responseTime is
            // copied into p only after a successful exchange.
            short respondLen = 0;
            short responseTime = 0;
            short returnValue = Var.LANNOTRA_SUCCESS;
            // Position of a named entry in the offline command list, found by io.GetCmd. It is
            // reset to -1 before each lookup so that an index left from the previous name is never
            // handed to UpdateCmd.
            int iCmdIndex = -1;
            string txt = string.Empty;
            string cmd = string.Empty;
            string CMDg = string.Empty;

            p.cmdType = (short)Var.dType.analog_get;
            // The channel string from Var.CHStr is prefixed to the name. In the Modbus branch this
            // name is also the key under which UpdateDescr stores the readable result.
            p.cmdName = Var.CHStr(chIndex) + "LINEAR_MAP_CONFIG";

            // ConnectType.NULL shares the DCON branch, so a connection with no protocol set is
            // handled as DCON. The three Modbus IDs and any other value fall into the default
            // branch, which reads over Modbus.
            switch (io.useProtocol)
            {
                case ConnectType.NULL:
                case (short)ProtocolID.DCON:
                    {
                        string net, offNet;
                        net = string.Empty;
                        offNet = string.Empty;
                        // If the module is not DCONIO, net stays empty and p.cmd is sent empty.
                        if (io.module.moduleType == (int)ModuleType.DCONIO)
                        {
                            // Substring(0, 4) needs an ID of at least four characters. "87016"
                            // begins with "8701", so it never matches the "7014" prefix test.
                            // Example: module 7014D at net address 5 gives the request "$053",
                            // because the address is formatted as two uppercase hex digits.
                            if (io.module.ID.Substring(0, 4) == "7014")     // i-7014D, i-7014FD, i-7014PD
                            {
                                net = string.Format("${0:X2}3", io.netAddress);
                            }
                            else if (io.module.ID == "87016")
                            {
                                // The 87016 reads one channel at a time. Example: address 0x01 and
                                // channel 3 give "@016C3".
                                net = string.Format("@{0:X2}6C{1:X1}", io.netAddress, chIndex);
                            }
                            else
                                net = string.Format("@{0:X2}6", io.netAddress);
                        }

                        p.cmd = net;

                        // With an offline list, offNet is assembled into the reply the module
                        // would send, taken from stored entries. Remote 8K modules skip this step.
                        if (io.hasOfflineCmdList
                            && !io.module.remote8K)
                        {
                            iCmdIndex = -1;
                            cmd = string.Empty;
                            CMDg = string.Empty;
                            string sv = string.Empty;
                            string tv = string.Empty;
                            string leadChar = string.Empty;

                            // The 87016 keeps separate LO and HI entries for each channel. The
                            // 7016 and 7014 keep both source values in a single entry.
                            if (io.module.ID == "87016")
                            {
                                cmd = string.Format("CH{0}_LO_SOURCE_LINEAR_MAP", chIndex);

                                CMDg = io.GetCmd(cmd, ref iCmdIndex);
                                if (CMDg == string.Empty || iCmdIndex < 0)
                                    returnValue = ERROR.OfflineEmpty;
                                else
                                {
                                    // The lead character is taken from the two hex digits just
                                    // before the last character of the stored string, parsed as a
                                    // byte and turned into a char. Entries written by the reread
                                    // step below end in "21F", which gives '!' here.
                                    leadChar = Convert.ToChar(Convert.ToByte(CMDg.Substring(CMDg.Length - 3, 2), 16)).ToString();
                                    // A stored 87016 entry has the layout "406C", channel digit,
                                    // "L" or "H", a 7-character value, then "21F". Characters 6 to
                                    // 12 are therefore the value. Example: "406C2L+10.00021F"
                                    // yields "+10.000".
                                    tv = CMDg.Substring(6, 7);
                                    // The simulated reply starts with the lead char and the
                                    // two-digit address, followed by the low value.
                                    offNet = string.Format("{0}{1:X2}{2}", leadChar, io.netAddress, tv);
                                    returnValue = Var.LANNOTRA_SUCCESS;
                                }

                                // Get Source Linear Map HI Value 
                                iCmdIndex = -1;
                                cmd = string.Format("CH{0}_HI_SOURCE_LINEAR_MAP", chIndex);

                                CMDg = io.GetCmd(cmd, ref iCmdIndex);
                                // returnValue is assigned again after the LO lookup, so the status
                                // left here is the one from the HI entry.
                                if (CMDg == string.Empty || iCmdIndex < 0)
                                    returnValue = ERROR.OfflineEmpty;
                                else
                                {
                                    leadChar = Convert.ToChar(Convert.ToByte(CMDg.Substring(CMDg.Length - 3, 2), 16)).ToString();
                                    sv = CMDg.Substring(6, 7);
                                    // Appending the high value gives offNet the live reply layout:
                                    // lead char, address, low value at 3..9, high value at 10..16.
                                    offNet += sv;
                                    returnValue = Var.LANNOTRA_SUCCESS;
                                }
                            }
                            else if (io.module.ID.Substring(0, 4) == "7016")     // i-7015D, i-7016D
                            {
                                // string.Format with no arguments returns the text unchanged. It
                                // is only the entry name.
                                cmd = string.Format("7016_SOURCE_LINEAR_MAP");

                                CMDg = io.GetCmd(cmd, ref iCmdIndex);
                                if (CMDg == string.Empty || iCmdIndex < 0)
                                    returnValue = ERROR.OfflineEmpty;
                                else
                                {
                                    leadChar = Convert.ToChar(Convert.ToByte(CMDg.Substring(CMDg.Length - 3, 2), 16)).ToString();
                                    // A 7016 entry stores "406", then 14 characters holding the
                                    // low and high values back to back, then "21F". Substring(3,
                                    // 14) recovers both values at once.
                                    tv = CMDg.Substring(3, 14);
                                    offNet = string.Format("{0}{1:X2}{2}", leadChar, io.netAddress, tv);
                                    returnValue = Var.LANNOTRA_SUCCESS;
                                }
                            }
                            else if (io.module.ID.Substring(0, 4) == "7014")     // i-7014D, i-7014FD, i-7014PD
                            {
                                cmd = string.Format("7014_SOURCE_LINEAR_MAP");

                                CMDg = io.GetCmd(cmd, ref iCmdIndex);
                                if (CMDg == string.Empty || iCmdIndex < 0)
                                    returnValue = ERROR.OfflineEmpty;
                                else
                                {
                                    leadChar = Convert.ToChar(Convert.ToByte(CMDg.Substring(CMDg.Length - 3, 2), 16)).ToString();
                                    // The 7014 entry has the same layout behind a "246" prefix.
                                    tv = CMDg.Substring(3, 14);
                                    offNet = string.Format("{0}{1:X2}{2}", leadChar, io.netAddress, tv);
                                    returnValue = Var.LANNOTRA_SUCCESS;
                                }
                            }
                        }

                        // Online, doDCONCmd sends p.cmd and overwrites both offNet and returnValue
                        // with the live reply. Offline, the simulated reply and the lookup status
                        // stand.
                        if (io.isOffline == false)
                        {
                            returnValue = IOAPI.doDCONCmd(io, p, ref respondLen, p.cmd, ref offNet, ref responseTime);
                        }

                        if (returnValue == Var.LANNOTRA_SUCCESS)
                        {
                            p.responseTime = responseTime;
                            p.rec = offNet;

                            // reread status
                            if (offNet[0] == '!')
                            {
                                // Worked example: the reply "!01+00.000+10.000" gives low
                                // "+00.000" from characters 3 to 9, which is 0, and high "+10.000"
                                // from characters 10 to 16, which is 10. Parsing uses Var.provider
                                // rather than the current culture.
                                fSourceLow = System.Convert.ToSingle(offNet.Substring(3, 7), Var.provider);
                                fSourceHigh = System.Convert.ToSingle(offNet.Substring(10, 7), Var.provider);

                                // Reread step: the values just received are written back into the
                                // offline list, so a later offline call returns what the module
                                // reported.
                                if (io.hasOfflineCmdList
                                    && !io.module.remote8K)
                                {
                                    iCmdIndex = -1;
                                    cmd = string.Empty;
                                    CMDg = string.Empty;

                                    if (io.module.ID == "87016")
                                    {
                                        // Send Source low command
                                        iCmdIndex = -1;
                                        cmd = string.Format("CH{0}_LO_SOURCE_LINEAR_MAP", chIndex);

                                        // GetCmd is called here only to locate iCmdIndex for
                                        // UpdateCmd. Its returned string is replaced on the next
                                        // lines.
                                        CMDg = io.GetCmd(cmd, ref iCmdIndex);
                                        string hv = offNet.Substring(3, 7);
                                        // Rebuilds the entry in the layout that the offline read
                                        // parses. '@' becomes its ASCII hex "40", then "6C", the
                                        // channel, "L", the 7-character value and "21F". Example:
                                        // channel 2 with "+00.000" gives "406C2L+00.00021F".
                                        // chIndex is concatenated in decimal, one digit for
                                        // channels 0 to 7.
                                        CMDg = "406C" + chIndex + "L" + hv + "21F";
                                        string ret = io.UpdateCmd(ref iCmdIndex, cmd, CMDg);
                                        txt = fSourceLow.ToString();
                                        // UpdateDescr keeps a readable form of the value under the
                                        // same entry name.
                                        io.UpdateDescr(ref io, cmd, txt);

                                        // Send Source high command
                                        iCmdIndex = -1;
                                        cmd = string.Format("CH{0}_HI_SOURCE_LINEAR_MAP", chIndex);

                                        CMDg = io.GetCmd(cmd, ref iCmdIndex);
                                        hv = offNet.Substring(10, 7);
                                        CMDg = "406C" + chIndex + "H" + hv + "21F";
                                        ret = io.UpdateCmd(ref iCmdIndex, cmd, CMDg);
                                        txt = fSourceHigh.ToString();
                                        io.UpdateDescr(ref io, cmd, txt);
                                    }
                                    else if (io.module.ID.Substring(0, 4) == "7016")     // i-7015D, i-7016D
                                    {
                                        cmd = string.Format("7016_SOURCE_LINEAR_MAP");

                                        CMDg = io.GetCmd(cmd, ref iCmdIndex);
                                        // Substring(3) keeps both values, 14 characters in a full
                                        // reply. They are stored behind "406" so the offline read
                                        // can take them back with Substring(3, 14).
                                        string hv = offNet.Substring(3);
                                        CMDg = "406" + hv + "21F";
                                        string ret = io.UpdateCmd(ref iCmdIndex, cmd, CMDg);
                                        txt = "Sourc Low " + fSourceLow.ToString() + ", Sourc High " + fSourceHigh.ToString();
                                        io.UpdateDescr(ref io, cmd, txt);
                                    }
                                    else if (io.module.ID.Substring(0, 4) == "7014")     // i-7014D, i-7014FD, i-7014PD
                                    {
                                        cmd = string.Format("7014_SOURCE_LINEAR_MAP");

                                        CMDg = io.GetCmd(cmd, ref iCmdIndex);
                                        string hv = offNet.Substring(3);
                                        // The 7014 uses a '$' request, whose ASCII hex is "24", so
                                        // its entry starts "246".
                                        CMDg = "246" + hv + "21F";
                                        string ret = io.UpdateCmd(ref iCmdIndex, cmd, CMDg);
                                        txt = "Sourc Low " + fSourceLow.ToString() + ", Sourc High " + fSourceHigh.ToString();
                                        io.UpdateDescr(ref io, cmd, txt);
                                    }
                                }

                                // Success is set once the reply passed the '!' check. The strings
                                // returned by UpdateCmd are not inspected.
                                returnValue = Var.LANNOTRA_SUCCESS;
                            }
                            else
                                returnValue = ERROR.CommandFail;
                        }

                        // Target
                        if (io.module.moduleType == (int)ModuleType.DCONIO)
                        {
                            if (io.module.ID.Substring(0, 4) == "7014")     // i-7014D, i-7014FD, i-7014PD
                            {
                                net = string.Format("${0:X2}5", io.netAddress);
                            }
                            else if (io.module.ID == "87016")
                            {
                                net = string.Format("@{0:X2}7C{1:X1}", io.netAddress, chIndex);
                            }
                            else
                                net = string.Format("@{0:X2}7", io.netAddress);
                        }

                        p.cmd = net;

                        // Builds the simulated target reply from the target entries, with the same
                        // layouts as the source entries.
                        if (io.hasOfflineCmdList
                            && !io.module.remote8K)
                        {
                            iCmdIndex = -1;
                            cmd = string.Empty;
                            CMDg = string.Empty;
                            string tv = string.Empty;
                            string leadChar = string.Empty;

                            // The 87016 again reads its LO and HI target entries separately and
                            // joins them into one reply.
                            if (io.module.ID == "87016")
                            {
                                cmd = string.Format("CH{0}_LO_TARGET_LINEAR_MAP", chIndex);

                                CMDg = io.GetCmd(cmd, ref iCmdIndex);
                                if (CMDg == string.Empty || iCmdIndex < 0)
                                    returnValue = ERROR.OfflineEmpty;
                                else
                                {
                                    leadChar = Convert.ToChar(Convert.ToByte(CMDg.Substring(CMDg.Length - 3, 2), 16)).ToString();
                                    tv = CMDg.Substring(6, 7);
                                    offNet = string.Format("{0}{1:X2}{2}", leadChar, io.netAddress, tv);
                                    returnValue = Var.LANNOTRA_SUCCESS;
                                }

                                // Get Target Linear Map HI Value 
                                iCmdIndex = -1;
                                cmd = string.Format("CH{0}_HI_TARGET_LINEAR_MAP", chIndex);

                                CMDg = io.GetCmd(cmd, ref iCmdIndex);
                                if (CMDg == string.Empty || iCmdIndex < 0)
                                    returnValue = ERROR.OfflineEmpty;
                                else
                                {
                                    leadChar = Convert.ToChar(Convert.ToByte(CMDg.Substring(CMDg.Length - 3, 2), 16)).ToString();
                                    tv = CMDg.Substring(6, 7);
                                    // Appends the high target value at characters 10 to 16,
                                    // matching the live reply.
                                    offNet += tv;
                                    returnValue = Var.LANNOTRA_SUCCESS;
                                }
                            }
                            else if (io.module.ID.Substring(0, 4) == "7016")     // i-7015D, i-7016D
                            {
                                cmd = string.Format("7016_TARGET_LINEAR_MAP");

                                CMDg = io.GetCmd(cmd, ref iCmdIndex);
                                if (CMDg == string.Empty || iCmdIndex < 0)
                                    returnValue = ERROR.OfflineEmpty;
                                else
                                {
                                    leadChar = Convert.ToChar(Convert.ToByte(CMDg.Substring(CMDg.Length - 3, 2), 16)).ToString();
                                    // Both 7016 target values are read from one entry, starting
                                    // after the "407" prefix.
                                    tv = CMDg.Substring(3, 14);
                                    offNet = string.Format("{0}{1:X2}{2}", leadChar, io.netAddress, tv);
                                    returnValue = Var.LANNOTRA_SUCCESS;
                                }
                            }
                            else if (io.module.ID.Substring(0, 4) == "7014")     // i-7014D, i-7014FD, i-7014PD
                            {
                                cmd = string.Format("7014_TARGET_LINEAR_MAP");

                                CMDg = io.GetCmd(cmd, ref iCmdIndex);
                                if (CMDg == string.Empty || iCmdIndex < 0)
                                    returnValue = ERROR.OfflineEmpty;
                                else
                                {
                                    leadChar = Convert.ToChar(Convert.ToByte(CMDg.Substring(CMDg.Length - 3, 2), 16)).ToString();
                                    // Both 7014 target values are read from one entry, starting
                                    // after the "247" prefix.
                                    tv = CMDg.Substring(3, 14);
                                    offNet = string.Format("{0}{1:X2}{2}", leadChar, io.netAddress, tv);
                                    returnValue = Var.LANNOTRA_SUCCESS;
                                }
                            }
                        }

                        if (io.isOffline == false)
                        {
                            // The target exchange replaces returnValue, so the final status
                            // reflects the target phase.
                            returnValue = IOAPI.doDCONCmd(io, p, ref respondLen, p.cmd, ref offNet, ref responseTime);
                        }

                        if (returnValue == Var.LANNOTRA_SUCCESS)
                        {
                            p.responseTime = responseTime;
                            p.rec = offNet;

                            // reread status
                            if (offNet[0] == '!')
                            {
                                // The target reply is parsed at the same offsets as the source
                                // reply.
                                fTargetLow = System.Convert.ToSingle(offNet.Substring(3, 7), Var.provider);
                                fTargetHigh = System.Convert.ToSingle(offNet.Substring(10, 7), Var.provider);

                                // Target values are written back to the offline list, mirroring
                                // the source reread.
                                if (io.hasOfflineCmdList
                                    && !io.module.remote8K)
                                {
                                    iCmdIndex = -1;
                                    cmd = string.Empty;
                                    CMDg = string.Empty;

                                    if (io.module.ID == "87016")
                                    {
                                        // Send Target low command
                                        iCmdIndex = -1;
                                        cmd = string.Format("CH{0}_LO_TARGET_LINEAR_MAP", chIndex);

                                        CMDg = io.GetCmd(cmd, ref iCmdIndex);
                                        string hv = offNet.Substring(3, 7);
                                        // The 87016 target entry uses "407C" in place of "406C".
                                        // Otherwise it has the source layout.
                                        CMDg = "407C" + chIndex + "L" + hv + "21F";
                                        string ret = io.UpdateCmd(ref iCmdIndex, cmd, CMDg);
                                        txt = fTargetLow.ToString();
                                        io.UpdateDescr(ref io, cmd, txt);

                                        // Send Target high command
                                        iCmdIndex = -1;
                                        cmd = string.Format("CH{0}_HI_TARGET_LINEAR_MAP", chIndex);

                                        CMDg = io.GetCmd(cmd, ref iCmdIndex);
                                        hv = offNet.Substring(10, 7);
                                        CMDg = "407C" + chIndex + "H" + hv + "21F";
                                        ret = io.UpdateCmd(ref iCmdIndex, cmd, CMDg);
                                        txt = fTargetHigh.ToString();
                                        io.UpdateDescr(ref io, cmd, txt);
                                    }
                                    else if (io.module.ID.Substring(0, 4) == "7016")     // i-7015D, i-7016D
                                    {
                                        cmd = string.Format("7016_TARGET_LINEAR_MAP");

                                        CMDg = io.GetCmd(cmd, ref iCmdIndex);
                                        string hv = offNet.Substring(3);
                                        // The 7016 target entry is "407" plus both values plus
                                        // "21F", read back at Substring(3, 14).
                                        CMDg = "407" + hv + "21F";
                                        string ret = io.UpdateCmd(ref iCmdIndex, cmd, CMDg);
                                        txt = "Target Low " + fTargetLow.ToString() + ", Target High " + fTargetHigh.ToString();
                                        io.UpdateDescr(ref io, cmd, txt);
                                    }
                                    // This test runs on its own rather than as a further else
                                    // branch. The "7014" prefix cannot match an ID that matched
                                    // "87016" or "7016", so at most one branch writes an entry.
                                    if (io.module.ID.Substring(0, 4) == "7014")     // i-7014D, i-7014FD, i-7014PD
                                    {
                                        cmd = string.Format("7014_TARGET_LINEAR_MAP");

                                        CMDg = io.GetCmd(cmd, ref iCmdIndex);
                                        string hv = offNet.Substring(3);
                                        // The 7014 target entry uses the "247" prefix.
                                        CMDg = "247" + hv + "21F";
                                        string ret = io.UpdateCmd(ref iCmdIndex, cmd, CMDg);
                                        txt = "Target Low " + fTargetLow.ToString() + ", Target High " + fTargetHigh.ToString();
                                        io.UpdateDescr(ref io, cmd, txt);
                                    }
                                }

                                // As in the source phase, success rests only on the '!' check.
                                returnValue = Var.LANNOTRA_SUCCESS;
                            }
                            else
                                returnValue = ERROR.CommandFail;
                        }
                    }
                    break;

                // The Modbus branch reads all four values in one request, in the order source low,
                // source high, target low, target high.
                case (short)ProtocolID.Modbus_TCP:
                case (short)ProtocolID.Modbus_RTU:
                case (short)ProtocolID.Modbus_ASCII:
                default:
                    {
                        //-------------------------------------------------
                        // Read Source LMap Low,High
                        //-------------------------------------------------
                        ushort offset = (ushort)3;
                        // The defaults are function 3 and register 160 (0xA0). GetModbusCmd may
                        // replace both through ref with module-specific values.
                        ushort modbusAddr = (ushort)160;
                        string str_rec = string.Empty;
                        // When GetModbusCmd returns false, the name is logged as not supported and
                        // a hand-built frame is sent instead.
                        if (!ModbusTool.GetModbusCmd(io, ref p, chIndex, 1, ref offset, ref modbusAddr))
                        {
                            //not support, use 03 function
                            Document.TLog(io.module.ID, p.cmdName + " not supported");

                            // The frame holds the net address, the function code, start register
                            // 00 A0 and register count 00 04. Example: address 1 with offset 3
                            // gives "01 03 00 A0 00 04".
                            p.cmd = string.Format("{0:X2} {1:X2} 00 A0 00 04", io.netAddress
                                                                                        , offset);
                            byte[] sendByte = Protocol.ModbusStrToByte(p.cmd);
                            byte[] respondByte = new byte[1024];
                            // doModbusCmd fills respondByte and respondLen with the reply.
                            returnValue = IOAPI.doModbusCmd(io, p, (short)sendByte.Length, sendByte, ref respondLen, respondByte, ref responseTime);
                            if (returnValue == Var.LANNOTRA_SUCCESS)
                            {
                                // Per the Modbus read-registers reply, bytes 0 to 2 are the
                                // address, function and byte count, and the registers follow
                                // big-endian from index 3. Casting each pair to short makes values
                                // above 0x7FFF negative. Example: bytes FF 38 give 65336, which
                                // becomes -200.
                                fSourceLow = (short)(respondByte[3] * 256 + respondByte[4]);
                                fSourceHigh = (short)(respondByte[5] * 256 + respondByte[6]);
                                fTargetLow = (short)(respondByte[7] * 256 + respondByte[8]);
                                fTargetHigh = (short)(respondByte[9] * 256 + respondByte[10]);

                                p.responseTime = responseTime;
                                p.rec = Protocol.ModbusByteToStr(respondByte, respondLen);
                                returnValue = Var.LANNOTRA_SUCCESS;
                            }
                            else
                            {
                                // p.rec records the raw reply on failure too, so the debug view
                                // shows what came back.
                                p.responseTime = responseTime;
                                p.rec = Protocol.ModbusByteToStr(respondByte, respondLen);
                            }
                        }
                        else//support, use 03 function
                        {
                            // The buffer has room for 14 registers, but only the first four are
                            // filled by the 4-register read.
                            ushort[] sBitValue = new ushort[14];
                            returnValue = ModFun.modReadRegisters(io, ref p, offset, modbusAddr, 4, sBitValue);
                            if (returnValue == Var.LANNOTRA_SUCCESS)
                            {
                                // The ushort-to-short cast gives the same signed reading as the
                                // hand-built path.
                                fSourceLow = (short)sBitValue[0];
                                fSourceHigh = (short)sBitValue[1];
                                fTargetLow = (short)sBitValue[2];
                                fTargetHigh = (short)sBitValue[3];
                            }
                        }

                        // The description is updated whether or not the read succeeded. On failure
                        // the ref values are untouched, so it shows whatever the caller passed in.
                        txt = "Source Low " + fSourceLow.ToString() + ", Source High " + fSourceHigh.ToString()
                            + ", Target Low " + fTargetLow.ToString() + ", Target High " + fTargetHigh.ToString();
                        io.UpdateDescr(ref io, p.cmdName, txt);
                    }
                    break;
            }

            return returnValue;
        }

        /// <summary>
        /// Set Linear Mode Status
        /// </summary>
        /// <param name="io">CIO object</param>
        /// <param name="p">CmdDebug object</param>
        /// <param name="LinearMode">Linear Mode , 1:ON , 0:OFF</param>
        /// <returns>0:Succeed/ other:Fail</returns>
        public static short SetLinearModeStatus(CIO io, ref CmdDebug p, Byte LinearMode)
        {
            short respondLen = 0;
            short responseTime = 0;
            short returnValue = Var.LANNOTRA_SUCCESS;

            // Both the setter and GetLinearModeStatus use the cmdName "LINEAR_MODE_ENABLE_STATUS".
            p.cmdType = (short)Var.dType.analog_set;
            p.cmdName = "LINEAR_MODE_ENABLE_STATUS";

            switch (io.useProtocol)
            {
                case ConnectType.NULL:
                case (short)ProtocolID.DCON:
                    {
                        // If the module is not DCONIO, nothing is sent and the method returns the
                        // initial success.
                        if (io.module.moduleType == (int)ModuleType.DCONIO)
                        {
                            string net = string.Empty;
                            string txt = string.Empty;

                            if (io.module.moduleType == (int)ModuleType.DCONIO)
                            {
                                if (io.module.ID.Substring(0, 4) == "7014")     // i-7014D, i-7014FD, i-7014PD
                                {
                                    // LinearMode is written as one hex digit. Example: a 7014 at
                                    // address 3 with mode 1 gives "$03A1". Other modules use '@'.
                                    net = string.Format("${0:X2}A{1:X1}", io.netAddress, LinearMode);
                                }
                                else
                                {
                                    net = string.Format("@{0:X2}A{1:X1}", io.netAddress, LinearMode);
                                }
                            }

                            p.cmd = net;

                            if (io.hasOfflineCmdList
                                && !io.module.remote8K)
                            {
                                int iCmdIndex = -1;
                                // Substring(3) drops the lead char and the two address digits,
                                // leaving for example "A1" to store.
                                string output = net.Substring(3);
                                // The second argument is the request's first character as two hex
                                // digits: '$' becomes "24" and '@' becomes "40". These match the
                                // prefixes that GetLinearModeStatus writes. txt is passed by ref
                                // and then serves as the reply when offline.
                                if (io.module.ID.Substring(0, 4) == "7014")     // i-7014D, i-7014FD, i-7014PD
                                    io.SetCmd(ref iCmdIndex, string.Format("{0:X2}", System.Convert.ToByte(net[0])), "7014_LINEAR_MAPPING_STATUS", output, ref txt);
                                else
                                    io.SetCmd(ref iCmdIndex, string.Format("{0:X2}", System.Convert.ToByte(net[0])), "LINEAR_MAPPING_STATUS", output, ref txt);
                                if (iCmdIndex < 0)
                                    returnValue = ERROR.OfflineEmpty;
                                else
                                    returnValue = Var.LANNOTRA_SUCCESS;
                            }

                            if (io.isOffline == false)
                            {
                                // Online, the live reply replaces txt and the status left by the
                                // offline step.
                                returnValue = IOAPI.doDCONCmd(io, p, ref respondLen, p.cmd, ref txt, ref responseTime);
                            }

                            if (returnValue == Var.LANNOTRA_SUCCESS)
                            {
                                // A reply that does not start with '!' turns a transport success
                                // into ERROR.CommandFail. p.rec still records it.
                                if (txt[0] != '!')
                                {
                                    returnValue = ERROR.CommandFail;
                                }

                                p.responseTime = responseTime;
                                p.rec = txt;
                            }
                        }
                    }
                    break;
                // Only the three Modbus IDs are served here. Any other protocol reaches the
                // default case below.
                case (short)ProtocolID.Modbus_TCP:
                case (short)ProtocolID.Modbus_RTU:
                case (short)ProtocolID.Modbus_ASCII:
                    {
                        //-------------------------------------------------
                        // Write Linear Mode
                        //-------------------------------------------------

                        ushort offset = (ushort)5;
                        // The defaults are function 5 and address 32. GetModbusCmd may change them
                        // through ref.
                        ushort modbusAddr = (ushort)32;
                        string str_rec = string.Empty;
                        if (!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref offset, ref modbusAddr))
                        {
                            //not support, use 05 function
                            Document.TLog(io.module.ID, p.cmdName + " not supported");

                            // The fallback writes the single coil at 0x0108. FF 00 switches it on
                            // and 00 00 switches it off, per Modbus function 5. Any nonzero
                            // LinearMode counts as on. The frame uses the offset as left by
                            // GetModbusCmd.
                            if (LinearMode > 0)
                                p.cmd = string.Format("{0:X2} {1:X2} 01 08 FF 00", io.netAddress
                                                                                            , offset);
                            else
                                p.cmd = string.Format("{0:X2} {1:X2} 01 08 00 00", io.netAddress
                                                                                            , offset);
                            byte[] sendByte = Protocol.ModbusStrToByte(p.cmd);
                            byte[] respondByte = new byte[1024];
                            returnValue = IOAPI.doModbusCmd(io, p, (short)sendByte.Length, sendByte, ref respondLen, respondByte, ref responseTime);
                            if (returnValue == Var.LANNOTRA_SUCCESS)
                            {
                                p.responseTime = responseTime;
                                p.rec = Protocol.ModbusByteToStr(respondByte, respondLen);
                                returnValue = Var.LANNOTRA_SUCCESS;
                            }
                            else
                            {
                                p.responseTime = responseTime;
                                p.rec = Protocol.ModbusByteToStr(respondByte, respondLen);
                            }
                        }
                        else//support, use 05 function
                        {
                            // modWriteSingleCoil takes a bool, so any nonzero LinearMode writes
                            // true.
                            if (LinearMode > 0)
                                returnValue = ModFun.modWriteSingleCoil(io, ref p, modbusAddr, true);
                            else
                                returnValue = ModFun.modWriteSingleCoil(io, ref p, modbusAddr, false);
                        }
                    }
                    break;
                // Unlike the two Get methods, this setter answers ERROR.NotSupported for an
                // unknown protocol instead of trying Modbus.
                default:
                    returnValue = ERROR.NotSupported;
                    break;
            }

            return returnValue;
        }

        /// <summary>
        /// Get Linear Mode Status
        /// </summary>
        /// <param name="io">CIO object</param>
        /// <param name="p">CmdDebug object</param>
        /// <param name="LinearMode">put linear mode result(1/0)</param>
        /// <returns>0:Succeed/ other:Fail</returns>
        public static short GetLinearModeStatus(CIO io, ref CmdDebug p, ref short LinearMode)
        {
            short respondLen = 0;
            short responseTime = 0;
            short returnValue = Var.LANNOTRA_SUCCESS;
            int iCmdIndex = -1;
            string txt = string.Empty;
            string CMDg = string.Empty;

            p.cmdType = (short)Var.dType.analog_get;
            p.cmdName = "LINEAR_MODE_ENABLE_STATUS";

            switch (io.useProtocol)
            {
                case ConnectType.NULL:
                case (short)ProtocolID.DCON:
                    {
                        string DataStr;
                        string command = string.Empty;
                        string net = string.Empty;
                        string value = string.Empty;

                        if (io.module.moduleType == (int)ModuleType.DCONIO)
                        {
                            if (io.module.ID.Substring(0, 4) == "7014")     // i-7014D, i-7014FD, i-7014PD
                            {
                                // The read request is "$AAA" for the 7014 family and "@AAA"
                                // otherwise. Example: address 0x0B gives "$0BA".
                                command = string.Format("${0:X2}A", io.netAddress);
                            }
                            else
                            {
                                command = string.Format("@{0:X2}A", io.netAddress);
                            }
                        }

                        p.cmd = command;

                        if (io.hasOfflineCmdList
                            && !io.module.remote8K)
                        {
                            iCmdIndex = -1;
                            CMDg = string.Empty;
                            // This choice uses IndexOf, so any ID containing "7014" anywhere
                            // selects the 7014 entry. The request above tests only the first four
                            // characters.
                            if (io.module.ID.IndexOf("7014") >= 0)
                            {
                                CMDg = io.GetCmd("7014_LINEAR_MAPPING_STATUS", ref iCmdIndex);
                            }
                            else
                            {
                                CMDg = io.GetCmd("LINEAR_MAPPING_STATUS", ref iCmdIndex);
                            }
                            if (CMDg == string.Empty || iCmdIndex < 0)
                                returnValue = ERROR.OfflineEmpty;
                            else
                            {
                                // The lead char is recovered from the hex pair before the final
                                // character, as in GetLinearMapConfig.
                                DataStr = Convert.ToChar(Convert.ToByte(CMDg.Substring(CMDg.Length - 3, 2), 16)).ToString();
                                // A stored entry is "24A" or "40A", then the mode digit, then
                                // "21F", so character 3 is the mode digit.
                                value = CMDg.Substring(3, 1);
                                // The simulated reply is lead char, two-digit address and mode
                                // digit, for example "!011".
                                net = string.Format("{0}{1:X2}{2}", DataStr, io.netAddress, value);
                                returnValue = Var.LANNOTRA_SUCCESS;
                            }
                        }

                        if (io.isOffline == false)
                        {
                            // Online, doDCONCmd replaces net with the live reply.
                            returnValue = IOAPI.doDCONCmd(io, p, ref respondLen, p.cmd, ref net, ref responseTime);
                        }

                        if (returnValue == Var.LANNOTRA_SUCCESS)
                        {
                            p.responseTime = responseTime;
                            p.rec = net;

                            // reread status
                            if (net[0] == '!')
                            {
                                // The mode digit at index 3 is parsed as hex. Example: "!011"
                                // gives 1.
                                LinearMode = System.Convert.ToInt16(net.Substring(3, 1), 16);
                                if (io.hasOfflineCmdList
                                    && !io.module.remote8K)
                                {
                                    iCmdIndex = -1;
                                    CMDg = string.Empty;
                                    string cmd1 = string.Empty;
                                    if (io.module.ID.IndexOf("7014") >= 0)
                                    {
                                        cmd1 = "7014_LINEAR_MAPPING_STATUS";
                                    }
                                    else
                                    {
                                        cmd1 = "LINEAR_MAPPING_STATUS";
                                    }
                                    CMDg = io.GetCmd(cmd1, ref iCmdIndex);
                                    // Substring(3) is the mode digit that the offline read takes
                                    // back from index 3.
                                    string hv = net.Substring(3);
                                    if (io.module.ID.IndexOf("7014") >= 0)
                                    {
                                        // The "24A" and "40A" prefixes follow the hex codes of '$'
                                        // and '@', matching the request form.
                                        CMDg = "24A" + hv + "21F";
                                    }
                                    else
                                    {
                                        CMDg = "40A" + hv + "21F";
                                    }
                                    string ret = io.UpdateCmd(ref iCmdIndex, cmd1, CMDg);
                                    // LinearMode is used directly as an index into
                                    // Var.checksumStr, so it must lie within that array.
                                    string txt1 = Var.checksumStr[LinearMode];
                                    io.UpdateDescr(ref io, cmd1, txt1);
                                }

                                returnValue = Var.LANNOTRA_SUCCESS;
                            }
                            else
                                returnValue = ERROR.CommandFail;
                        }
                    }
                    break;

                case (short)ProtocolID.Modbus_TCP:
                case (short)ProtocolID.Modbus_RTU:
                case (short)ProtocolID.Modbus_ASCII:
                // Every non-DCON protocol, not only the three Modbus IDs, is read over Modbus
                // here.
                default:
                    {
                        //-------------------------------------------------
                        // Read  Linear Mode
                        //-------------------------------------------------
                        ushort offset = (ushort)1;
                        // The defaults are function 1 and address 264 (0x0108). The fallback frame
                        // reads the same coil with count 00 01.
                        ushort modbusAddr = (ushort)264;
                        string str_rec = string.Empty;
                        if (!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref offset, ref modbusAddr))
                        {
                            //not support, use 01 function
                            Document.TLog(io.module.ID, p.cmdName + " not supported");

                            p.cmd = string.Format("{0:X2} {1:X2} 01 08 00 01", io.netAddress
                                                                                        , offset);
                            byte[] sendByte = Protocol.ModbusStrToByte(p.cmd);
                            byte[] respondByte = new byte[1024];
                            returnValue = IOAPI.doModbusCmd(io, p, (short)sendByte.Length, sendByte, ref respondLen, respondByte, ref responseTime);
                            if (returnValue == Var.LANNOTRA_SUCCESS)
                            {
                                // respondByte[3] is the first data byte after the address,
                                // function and byte count. With one coil requested, bit 0 carries
                                // its state and Modbus pads the unused bits with zero.
                                LinearMode = respondByte[3];
                                p.responseTime = responseTime;
                                p.rec = Protocol.ModbusByteToStr(respondByte, respondLen);
                                returnValue = Var.LANNOTRA_SUCCESS;
                            }
                            else
                            {
                                p.responseTime = responseTime;
                                p.rec = Protocol.ModbusByteToStr(respondByte, respondLen);
                            }
                        }
                        else//support, use 01 function
                        {
                            byte[] DISCRETE_VALUE = new byte[1];
                            // Reads one coil into the one-byte buffer.
                            returnValue = ModFun.modReadCoils(io, ref p, offset, modbusAddr, 1, 1, DISCRETE_VALUE);
                            if (returnValue == Var.LANNOTRA_SUCCESS)
                            {
                                LinearMode = DISCRETE_VALUE[0];
                            }
                        }

                        // This runs even when the read failed. LinearMode then still holds the
                        // caller's value, and that value indexes Var.checksumStr.
                        txt = Var.checksumStr[LinearMode];
                        io.UpdateDescr(ref io, p.cmdName, txt);
                    }
                    break;
            }

            return returnValue;
        }
        #endregion

        /// <summary>
        /// Writes the high or low alarm limit, with HiLo choosing which. DCON sends the limit as
        /// formatted text, and Modbus writes it as a 16-bit integer register.
        /// </summary>
        public static short SetLinearAI_AlarmLimit(CIO io, ref CmdDebug p, Int16 HiLo, float limit)
        {
            short respondLen = 0;
            short responseTime = 0;
            short returnValue = Var.LANNOTRA_SUCCESS;
            short backSlash = 0;
            string txt = string.Empty;
            // flimit is the absolute value of limit. It is used only to choose the digit split
            // below.
            float flimit;
            if (limit >= 0)
                flimit = limit;
            else
                flimit = -1 * limit;

            // backSlash picks the pair of digit counts handed to Utility.Float2Str. Each pair sums
            // to 5. Example: limit -12.5 gives flimit 12.5, so backSlash is 3 and Float2Str(-12.5,
            // 2, 3) is called. Magnitudes of 10000 and above, and NaN, leave backSlash at 0.
            if (flimit >= 0 && flimit < 10)
                backSlash = 4;
            else if (flimit >= 10 && flimit < 100)
                backSlash = 3;
            else if (flimit >= 100 && flimit < 1000)
                backSlash = 2;
            else if (flimit >= 1000 && flimit < 10000)
                backSlash = 1;
            else if (flimit >= 10000 && flimit < 20000)
                backSlash = 0;

            string net = string.Empty;
            string txtg = string.Empty;

            p.cmdType = (short)Var.dType.analog_set;
            // The command name takes its HI or LO part from Var.HiLoStr, indexed by HiLo.
            p.cmdName = "AI_LINEAR_" + Var.HiLoStr[HiLo] + "ALARM_LIMIT";

            switch (io.useProtocol)
            {
                case ConnectType.NULL:
                case (short)ProtocolID.DCON:
                    {

                        if (io.module.moduleType == (int)ModuleType.DCONIO)
                        {
                            // backSlash 0 reaches the default case, which returns ERROR.Other
                            // before p.cmd is set or anything is sent.
                            switch (backSlash)
                            {
                                case 1:
                                    {
                                        // Non-negative limits get an explicit '+'. Negative ones
                                        // carry whatever sign Float2Str produces.
                                        if (limit >= 0)
                                            txt = string.Format("+{0}", Utility.Float2Str(limit, 4, 1));
                                        else
                                            txt = string.Format("{0}", Utility.Float2Str(limit, 4, 1));
                                        break;
                                    }
                                case 2:
                                    {
                                        if (limit >= 0)
                                            txt = string.Format("+{0}", Utility.Float2Str(limit, 3, 2));
                                        else
                                            txt = string.Format("{0}", Utility.Float2Str(limit, 3, 2));
                                        break;
                                    }
                                case 3:
                                    {
                                        if (limit >= 0)
                                            txt = string.Format("+{0}", Utility.Float2Str(limit, 2, 3));
                                        else
                                            txt = string.Format("{0}", Utility.Float2Str(limit, 2, 3));
                                        break;
                                    }
                                case 4:
                                    {
                                        if (limit >= 0)
                                            txt = string.Format("+{0}", Utility.Float2Str(limit, 1, 4));
                                        else
                                            txt = string.Format("{0}", Utility.Float2Str(limit, 1, 4));
                                        break;
                                    }
                                default:
                                    return ERROR.Other;
                            }
                            // The request is "@AALO" or "@AAHI" followed by the formatted value,
                            // with the address as two hex digits.
                            if (HiLo == AI_HighLow.Low)
                            {
                                net = string.Format("@{0:X2}LO{1}", io.netAddress, txt);
                            }
                            else
                            {
                                net = string.Format("@{0:X2}HI{1}", io.netAddress, txt);
                            }
                        }

                        p.cmd = net;

                        if (io.hasOfflineCmdList
                            && !io.module.remote8K)
                        {
                            int iCmdIndex = -1;
                            // Substring(3) keeps "LO..." or "HI..." plus the value for the offline
                            // entry.
                            string MODiu = net.Substring(3);
                            txtg = string.Empty;
                            string sl = string.Empty;
                            if (HiLo == AI_HighLow.Low) sl = "SET_LOW_ALARM_LIMIT";
                            else sl = "SET_HIGH_ALARM_LIMIT";
                            // The low and high limits are stored under different names, and both
                            // are keyed by the '@' hex code "40".
                            io.SetCmd(ref iCmdIndex, string.Format("{0:X2}", System.Convert.ToByte(net[0])), sl, MODiu, ref txtg);
                            if (iCmdIndex < 0)
                                returnValue = ERROR.OfflineEmpty;
                            else
                                returnValue = Var.LANNOTRA_SUCCESS;
                        }

                        if (io.isOffline == false)
                        {
                            // Online, the live reply replaces txtg and the offline status.
                            returnValue = IOAPI.doDCONCmd(io, p, ref respondLen, p.cmd, ref txtg, ref responseTime);
                        }

                        if (returnValue == Var.LANNOTRA_SUCCESS)
                        {
                            // As in the other setters, only a reply starting with '!' is accepted.
                            if (txtg[0] != '!')
                            {
                                returnValue = ERROR.CommandFail;
                            }

                            p.responseTime = responseTime;
                            p.rec = txtg;
                        }
                    }
                    break;
                case (short)ProtocolID.Modbus_TCP:
                case (short)ProtocolID.Modbus_RTU:
                case (short)ProtocolID.Modbus_ASCII:
                    {
                        //-------------------------------------------------
                        // Set Alarm Limit Low or High
                        //-------------------------------------------------
                        ushort offset = (ushort)6;
                        // The defaults are function 6 and address 0. GetModbusCmd may supply the
                        // real address through ref.
                        ushort modbusAddr = (ushort)0;
                        string str_rec = string.Empty;
                        if (!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref offset, ref modbusAddr))
                        {
                            //not support, use 06 function
                            Document.TLog(io.module.ID, p.cmdName + " not supported");

                            if (HiLo == AI_HighLow.Low)
                            {
                                // The fallback writes register 0x00E0 for low or 0x00E1 for high,
                                // high byte first. The float is cast to ushort, so the fraction is
                                // dropped. Example: 300.7 becomes 300, which is sent as "01 2C".
                                p.cmd = string.Format("{0:X2} {1:X2} 00 E0 {2:X2} {3:X2}", io.netAddress
                                                                                                    , offset
                                                                                                    , (ushort)limit / 256
                                                                                                    , (ushort)limit % 256);
                            }
                            else
                            {
                                p.cmd = string.Format("{0:X2} {1:X2} 00 E1 {2:X2} {3:X2}", io.netAddress
                                                                                                    , offset
                                                                                                    , (ushort)limit / 256
                                                                                                    , (ushort)limit % 256);
                            }
                            byte[] sendByte = Protocol.ModbusStrToByte(p.cmd);
                            byte[] respondByte = new byte[1024];
                            returnValue = IOAPI.doModbusCmd(io, p, (short)sendByte.Length, sendByte, ref respondLen, respondByte, ref responseTime);
                            if (returnValue == Var.LANNOTRA_SUCCESS)
                            {
                                p.responseTime = responseTime;
                                p.rec = Protocol.ModbusByteToStr(respondByte, respondLen);
                                returnValue = Var.LANNOTRA_SUCCESS;
                            }
                            else
                            {
                                p.responseTime = responseTime;
                                p.rec = Protocol.ModbusByteToStr(respondByte, respondLen);
                            }
                        }
                        else//support, use 06 function
                        {
                            // The (Int16) cast truncates toward zero. Example: -12.9 is written as
                            // -12.
                            returnValue = ModFun.modWriteInt(io, ref p, modbusAddr, (Int16)limit);
                        }
                    }
                    break;
                default:
                    returnValue = ERROR.NotSupported;
                    break;
            }

            return returnValue;
        }

        /// <summary>
        /// Sets the power-on value (PO) and the safe value (SA) of the digital outputs. DCON sends
        /// both in one command. Modbus writes them as two separate coil blocks.
        /// </summary>
        public static short SetPower_Safe_AI(CIO io, ref CmdDebug p, ushort PO, ushort SA)
        {
            short respondLen = 0;
            short responseTime = 0;
            short returnValue = Var.LANNOTRA_SUCCESS;

            p.cmdType = (short)Var.dType.analog_set;
            p.cmdName = "DO_POWER_ON_SAFE_VALUE";

            switch (io.useProtocol)
            {
                case ConnectType.NULL:
                case (short)ProtocolID.DCON:
                    {
                        if (io.module.moduleType == (int)ModuleType.DCONIO)
                        {
                            string net = string.Empty;
                            string txt = string.Empty;

                            if (io.module.moduleType == (int)ModuleType.DCONIO)
                            {
                                // The request is "~AA5" followed by PO and SA, each as two hex
                                // digits. Example: address 1 with PO 3 and SA 0 gives "~0150300".
                                net = string.Format("~{0:X2}5{1:X2}{2:X2}", io.netAddress, PO, SA);
                            }

                            p.cmd = net;

                            if (io.hasOfflineCmdList
                                && !io.module.remote8K)
                            {
                                int iCmdIndex = -1;
                                // Substring(3) gives "50300" in that example, which is the text
                                // stored offline.
                                string output = net.Substring(3);
                                io.SetCmd(ref iCmdIndex, string.Format("{0:X2}", System.Convert.ToByte(net[0])), "DO_POWER_ON_SAFE_VALUE", output, ref txt);
                                if (iCmdIndex < 0)
                                    returnValue = ERROR.OfflineEmpty;
                                else
                                    returnValue = Var.LANNOTRA_SUCCESS;
                            }

                            if (io.isOffline == false)
                            {
                                returnValue = IOAPI.doDCONCmd(io, p, ref respondLen, p.cmd, ref txt, ref responseTime);
                            }

                            if (returnValue == Var.LANNOTRA_SUCCESS)
                            {
                                if (txt[0] != '!')
                                {
                                    returnValue = ERROR.CommandFail;
                                }

                                p.responseTime = responseTime;
                                p.rec = txt;
                            }
                            // The DCON case returns from inside this block. A module that is not
                            // DCONIO skips it and returns the initial success after the break.
                            return returnValue;
                        }
                    }
                    break;
                case (short)ProtocolID.Modbus_TCP:
                case (short)ProtocolID.Modbus_RTU:
                case (short)ProtocolID.Modbus_ASCII:
                    {
                        //-----------------------------------------------------------------
                        // set power on safe value
                        //-----------------------------------------------------------------
                        ushort offset = 0x0F;
                        ushort modbusAddr = 0x00;
                        // Because p is ref, replacing it gives each write its own debug record.
                        // The caller receives the last record created, not the one it passed in.
                        p = new CmdDebug("");
                        p.cmdType = (short)Var.dType.analog_set;

                        // Set Power on or Safe Value
                        if (io.module.ID.IndexOf("XV") < 0)
                        {
                            // Only IDs without "XV" write the safe value. XV modules go straight
                            // to the power-on write with offset 0x0F and modbusAddr 0x00.
                            p.cmdName = "MF_DO_SAFE_VALUE";
                            string str_rec = string.Empty;

                            if (!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref offset, ref modbusAddr))
                            {
                                //not support, use 15 function
                                Document.TLog(io.module.ID, p.cmdName + " not supported");

                                offset = 0x0F;
                                // The listed module families keep their safe-value coils at 0x80.
                                // All others use 0x60.
                                if (io.module.ID == "Z2026" || io.module.ID == "2002" || io.module.ID == "7002" || io.module.ID.IndexOf("DL30") >= 0 || io.module.ID == "XV308" || io.module.ID == "XV310" || io.module.ID.IndexOf("CL203") >= 0)
                                    modbusAddr = 0x80;
                                else
                                    modbusAddr = 0x60;

                                // This is a function 15 frame: address, function, start high and
                                // low, quantity 00 doCh, byte count 01, then one data byte.
                                // Example: address 1, start 0x60, doCh 4 and SA 5 give "01 0F 00
                                // 60 00 04 01 05". A single data byte covers at most eight coils.
                                p.cmd = string.Format("{0:X2} {1:X2} {2:X2} {3:X2} 00 {4:X2} 01 {5:X2}", io.netAddress
                                                                                                        , offset
                                                                                                        , modbusAddr / 256
                                                                                                        , modbusAddr % 256
                                                                                                        , io.module.doCh
                                                                                                        , SA);
                                byte[] sendByte = Protocol.ModbusStrToByte(p.cmd);
                                byte[] respondByte = new byte[1024];
                                returnValue = IOAPI.doModbusCmd(io, p, (short)sendByte.Length, sendByte, ref respondLen, respondByte, ref responseTime);
                                if (returnValue == Var.LANNOTRA_SUCCESS)
                                {
                                    p.responseTime = responseTime;
                                    p.rec = Protocol.ModbusByteToStr(respondByte, respondLen);
                                    returnValue = Var.LANNOTRA_SUCCESS;
                                }
                                else
                                {
                                    p.responseTime = responseTime;
                                    p.rec = Protocol.ModbusByteToStr(respondByte, respondLen);
                                }
                            }
                            else
                            {
                                // doCh coils are written from the single byte holding SA.
                                short dOut_CH = io.module.doCh;
                                byte[] safeValue = new byte[1] { (byte)SA };

                                returnValue = ModFun.modWriteCoils(io, ref p, modbusAddr, dOut_CH, 1, safeValue);
                            }
                        }

                        // Power ON Value 
                        p = new CmdDebug("");
                        // A fresh record is made for the power-on write, so the safe-value record
                        // is dropped from p.
                        p.cmdType = (short)Var.dType.analog_set;
                        p.cmdName = "MF_DO_POWER_ON";

                        // offset and modbusAddr enter this lookup as the safe-value section left
                        // them, whether set by its GetModbusCmd call or by its fallback, not as
                        // fresh defaults.
                        if (!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref offset, ref modbusAddr))
                        {
                            //not support, use 15 function
                            Document.TLog(io.module.ID, p.cmdName + " not supported");

                            offset = 0x0F;
                            // Power-on coils start at 0xA0 for the listed families and at 0xC0
                            // otherwise.
                            if (io.module.ID == "Z2026" || io.module.ID.IndexOf("DL30") >= 0 || io.module.ID.IndexOf("CL203") >= 0)
                                modbusAddr = 0xA0;
                            else
                                modbusAddr = 0xC0;

                            // The frame has the same function 15 layout as the safe-value write,
                            // with PO as the data byte.
                            p.cmd = string.Format("{0:X2} {1:X2} {2:X2} {3:X2} 00 {4:X2} 01 {5:X2}", io.netAddress
                                                                                                    , offset
                                                                                                    , modbusAddr / 256
                                                                                                    , modbusAddr % 256
                                                                                                    , io.module.doCh
                                                                                                    , PO);

                            byte[] sendByte = Protocol.ModbusStrToByte(p.cmd);
                            byte[] respondByte = new byte[1024];
                            // This status replaces the safe-value result, so the method reports
                            // only the outcome of the power-on write.
                            returnValue = IOAPI.doModbusCmd(io, p, (short)sendByte.Length, sendByte, ref respondLen, respondByte, ref responseTime);
                            if (returnValue == Var.LANNOTRA_SUCCESS)
                            {
                                p.responseTime = responseTime;
                                p.rec = Protocol.ModbusByteToStr(respondByte, respondLen);
                                returnValue = Var.LANNOTRA_SUCCESS;
                            }
                            else
                            {
                                p.responseTime = responseTime;
                                p.rec = Protocol.ModbusByteToStr(respondByte, respondLen);
                            }
                        }
                        else
                        {
                            short dOut_CH = io.module.doCh;
                            byte[] safeValue = new byte[1] { (byte)PO };

                            // The power-on byte is written across doCh coils from the looked-up
                            // address.
                            returnValue = ModFun.modWriteCoils(io, ref p, modbusAddr, dOut_CH, 1, safeValue);
                        }
                    }
                    break;
                default:
                    // Protocols other than DCON, NULL and the three Modbus IDs are rejected with
                    // ERROR.NotSupported.
                    returnValue = ERROR.NotSupported;
                    break;
            }
            return returnValue;
        }
    }
}
