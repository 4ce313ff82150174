/*
 * Builds, sends and decodes analog-output commands for I/O modules. Most methods branch on
 * io.useProtocol: below 1 they format ASCII command strings that start with "#", "$" or "~" and
 * send them through IOAPI.doDCONCmd, and otherwise they use Modbus through ModbusTool.GetModbusCmd
 * with ModFun or raw frames sent by IOAPI.doModbusCmd. On the ASCII path, when
 * io.hasOfflineCmdList is set and the module is not remote8K, several setters write entries into
 * the module's offline command list and getters rebuild a reply from those entries. The real
 * command is sent only when io.isOffline is false, and its reply and status then replace the
 * rebuilt ones. Getters that read configuration back also rewrite the matching offline entries,
 * the per-channel io.module.aoPattern record and the description text through io.UpdateDescr.
 * Calls record the command name, the command text and, where a reply arrives, the reply and
 * response time in the CmdDebug p, and return Var.LANNOTRA_SUCCESS or an ErrCode value.
 */
using System;

namespace LANNOTRA
{
    public static class AOProtocol
    {
        /// <summary>
        /// Sets one channel's output value. fmt picks the value text: 0 and 1 format fValue with
        /// Utility.Float2Str using digit arguments (2,3) and (3,2), and 2 sends lValue as hex.
        /// chIndex -1 names the command EXCITATION_AO. p is replaced by a new CmdDebug, so any
        /// object the caller passed in is dropped. The method returns success on a reply starting
        /// with "&gt;" or "!", ERR_CommandError on any other reply, and the transport's own code
        /// when the exchange fails.
        /// </summary>
        public static short Write_AO(CIO io, ref CmdDebug p, short chIndex, short fmt, float fValue, int lValue)
        {
            short nRetry = 0;
            short nTimeOut = 0;
            short paraCheck = 0;
            string output = string.Empty;

            p = new CmdDebug("");
            p.cmdType = (sbyte)CmdDebug.DebugCmdType.DEBUG_CMD_AO_SET;

            if (chIndex == -1)
                p.cmdName = "EXCITATION_AO";
            else
                p.cmdName = Var.CHStr(chIndex) + "AO";

            string output_h;
            string sTemp;
            int cfgCmdIndex;
            string cfgCmd;
            ushort fun, Len;

            // A useProtocol below 1 selects the ASCII command path, where -1 and 0 are treated
            // alike. A value of 1 or above selects the Modbus path in the else branch.
            if (io.useProtocol < 1)
            {
                output_h = string.Empty;
                sTemp = string.Empty;

                // moduleType -1 marks a module addressed directly by netAddress. Any other value
                // takes the converter form in the outer else branch, which also carries
                // io.slotLocate as a slot digit.
                if (io.module.moduleType == -1)
                {
                    // IDs starting with "X" use "#", two hex address digits, one hex channel digit
                    // and the signed value. For example, netAddress 1 and chIndex 2 give "#012"
                    // followed by the sign and the Float2Str text. The negative branch adds no
                    // sign of its own and uses Float2Str's text as it stands.
                    if (io.module.ID.Substring(0, 1) == "X")
                    {
                        if (fValue >= 0)
                        {
                            sTemp = string.Format("+{0}", Utility.Float2Str(fValue, 2, 3));
                        }
                        else
                        {
                            sTemp = string.Format("{0}", Utility.Float2Str(fValue, 2, 3));
                        }
                        output_h = string.Format("#{0:X2}{1:X1}{2}", io.netAddress, chIndex, sTemp);
                    }
                    else if (io.module.ID.IndexOf("7016") >= 0)
                    {
                        if (fValue >= 0)
                        {
                            sTemp = string.Format("+{0}", Utility.Float2Str(fValue, 2, 3));
                        }
                        else
                        {
                            sTemp = string.Format("{0}", Utility.Float2Str(fValue, 2, 3));
                        }
                        output_h = string.Format("${0:X2}7{1}", io.netAddress, sTemp);
                    }
                    else
                    {
                        // The remaining direct modules are split by their output channel count
                        // aoCh. A count of 3, or any count not listed, builds no text and output_h
                        // stays empty.
                        switch (io.module.aoCh)
                        {
                            case 4:
                                // For Z2024 the value text is built in sTemp for each fmt, and the
                                // "#AAC" header is added once after the switch. An fmt outside 0-2
                                // leaves sTemp empty, so only the header is formed.
                                if (io.module.ID == "Z2024")
                                {
                                    switch (fmt)
                                    {
                                        case 0:
                                            if (fValue >= 0)
                                            {
                                                sTemp = string.Format("+{0}", Utility.Float2Str(fValue, 2, 3));
                                            }
                                            else
                                            {
                                                sTemp = string.Format("-{0}", Utility.Float2Str(Math.Abs(fValue), 2, 3));
                                            }
                                            break;
                                        case 1:
                                            if (fValue >= 0)
                                                sTemp = string.Format("+{0}", Utility.Float2Str(fValue, 3, 2));
                                            else
                                                sTemp = string.Format("-{0}", Utility.Float2Str(Math.Abs(fValue), 3, 2));
                                            break;
                                        case 2:
                                            // Here lValue is printed with no mask. 0x1234 gives
                                            // "1234", and a value above 0xFFFF prints with more
                                            // than four digits.
                                            sTemp = string.Format("{0:X4}", lValue);
                                            break;
                                    }

                                    output_h = string.Format("#{0:X2}{1:X1}{2}", io.netAddress, chIndex, sTemp);
                                }
                                else if (io.module.ID.IndexOf("7024C") >= 0 || io.module.ID.IndexOf("7024U") >= 0 || io.module.ID == "7024UD" || io.module.ID == "97024")
                                {
                                    switch (fmt)
                                    {
                                        case 0:
                                            if (fValue >= 0)
                                                sTemp = string.Format("+{0}", Utility.Float2Str(fValue, 2, 3));
                                            else
                                                sTemp = string.Format("-{0}", Utility.Float2Str(Math.Abs(fValue), 2, 3));
                                            output_h = string.Format("#{0:X2}{1:X1}{2}", io.netAddress, chIndex, sTemp);
                                            break;
                                        case 1:
                                            if (fValue >= 0)
                                                sTemp = string.Format("+{0}", Utility.Float2Str(fValue, 3, 2));
                                            else
                                                sTemp = string.Format("-{0}", Utility.Float2Str(Math.Abs(fValue), 3, 2));
                                            output_h = string.Format("#{0:X2}{1:X1}{2}", io.netAddress, chIndex, sTemp);
                                            break;
                                        case 2:
                                            // The 0xFFFF mask keeps the low 16 bits. lValue
                                            // 0x12345 is sent as "2345" after the address and
                                            // channel digits.
                                            output_h = string.Format("#{0:X2}{1:X1}{2:X4}", io.netAddress, chIndex, (lValue & 0xFFFF));
                                            break;
                                    }
                                }
                                else
                                {

                                    // All other 4-channel IDs ignore fmt and always send fValue in
                                    // the (2,3) digit form with an explicit "+" or "-".
                                    if (fValue >= 0)
                                    {
                                        sTemp = string.Format("+{0}", Utility.Float2Str(fValue, 2, 3));
                                    }
                                    else
                                    {
                                        sTemp = string.Format("-{0}", Utility.Float2Str(Math.Abs(fValue), 2, 3));
                                    }
                                    output_h = string.Format("#{0:X2}{1:X1}{2}", io.netAddress, chIndex, sTemp);
                                }
                                break;

                            // Two-channel and eight-channel modules share one format table keyed
                            // on fmt, and every entry puts the channel digit after the address.
                            case 2:
                            case 8:
                                switch (fmt)
                                {
                                    case 0:
                                        // IDs containing "7028C" always get a "+" prefix whatever
                                        // the sign of fValue.
                                        if (io.module.ID.IndexOf("7028C") >= 0)
                                        {
                                            sTemp = string.Format("+{0}", Utility.Float2Str(fValue, 2, 3));
                                            output_h = string.Format("#{0:X2}{1:X1}{2}", io.netAddress, chIndex, sTemp);
                                        }
                                        else if (io.module.ID.IndexOf("22") >= 0 || io.module.ID == "87026")
                                        {
                                            // IDs containing "22", and 87026, get Float2Str's text
                                            // with no sign added by this code.
                                            sTemp = string.Format("{0}", Utility.Float2Str(fValue, 2, 3));
                                            output_h = string.Format("#{0:X2}{1:X1}{2}", io.netAddress, chIndex, sTemp);
                                        }
                                        else
                                        {
                                            if (fValue >= 0)
                                                sTemp = string.Format("+{0}", Utility.Float2Str(fValue, 2, 3));
                                            else
                                                sTemp = string.Format("-{0}", Utility.Float2Str(Math.Abs(fValue), 2, 3));
                                            output_h = string.Format("#{0:X2}{1:X1}{2}", io.netAddress, chIndex, sTemp);
                                        }
                                        break;
                                    case 1:
                                        if (fValue >= 0)
                                            sTemp = string.Format("+{0}", Utility.Float2Str(fValue, 3, 2));
                                        else
                                            sTemp = string.Format("-{0}", Utility.Float2Str(Math.Abs(fValue), 3, 2));
                                        output_h = string.Format("#{0:X2}{1:X1}{2}", io.netAddress, chIndex, sTemp);
                                        break;
                                    case 2:
                                        // IDs containing "22", and 87028C, send three hex digits
                                        // of the low 12 bits; the others send four digits of the
                                        // low 16 bits. For example, lValue 0x1ABC gives "ABC" with
                                        // the 0xFFF mask and "1ABC" with 0xFFFF.
                                        if (io.module.ID.IndexOf("22") >= 0 || io.module.ID == "87028C")
                                            output_h = string.Format("#{0:X2}{1:X1}{2:X3}", io.netAddress, chIndex, (lValue & 0xFFF));
                                        else
                                            output_h = string.Format("#{0:X2}{1:X1}{2:X4}", io.netAddress, chIndex, (lValue & 0xFFFF));
                                        break;
                                }
                                break;

                            // Single-channel modules either omit the channel digit (IDs containing
                            // "7021") or send a fixed "0" in its place (LC221, tDA1P1R1, LC223).
                            // Other single-channel IDs match neither test and leave output_h
                            // empty.
                            case 1:
                                if (io.module.ID.IndexOf("7021") >= 0)
                                {
                                    switch (fmt)
                                    {
                                        case 0:
                                            // For IDs containing "7021", fmt 0 uses Float2Str's
                                            // text with no sign added, while fmt 1 adds an
                                            // explicit sign.
                                            sTemp = string.Format("{0}", Utility.Float2Str(fValue, 2, 3));
                                            output_h = string.Format("#{0:X2}{1}", io.netAddress, sTemp);
                                            break;
                                        case 1:
                                            if (fValue >= 0)
                                                sTemp = string.Format("+{0}", Utility.Float2Str(fValue, 3, 2));
                                            else
                                                sTemp = string.Format("-{0}", Utility.Float2Str(Math.Abs(fValue), 3, 2));
                                            output_h = string.Format("#{0:X2}{1}", io.netAddress, sTemp);
                                            break;
                                        case 2:
                                            // Three hex digits of the low 12 bits follow the
                                            // address directly. netAddress 1 and lValue 0x0800
                                            // give "#01800".
                                            output_h = string.Format("#{0:X2}{1:X3}", io.netAddress, (lValue & 0xFFF));
                                            break;
                                    }
                                }
                                else if (io.module.ID == "LC221" || io.module.ID == "tDA1P1R1" || io.module.ID == "LC223")
                                {
                                    switch (fmt)
                                    {
                                        case 0:
                                            if (fValue >= 0)
                                                sTemp = string.Format("+{0}", Utility.Float2Str(fValue, 2, 3));
                                            else
                                                sTemp = string.Format("-{0}", Utility.Float2Str(Math.Abs(fValue), 2, 3));
                                            output_h = string.Format("#{0:X2}0{1}", io.netAddress, sTemp);
                                            break;
                                        case 1:
                                            if (fValue >= 0)
                                                sTemp = string.Format("+{0}", Utility.Float2Str(fValue, 3, 2));
                                            else
                                                sTemp = string.Format("-{0}", Utility.Float2Str(Math.Abs(fValue), 3, 2));
                                            output_h = string.Format("#{0:X2}0{1}", io.netAddress, sTemp);
                                            break;
                                        case 2:
                                            output_h = string.Format("#{0:X2}0{1:X4}", io.netAddress, (lValue & 0xFFFF));
                                            break;
                                    }
                                }
                                break;

                            case 3:
                                break;
                        }//Switch



                    }//Else


                }
                else
                {
                    // Converter modules always use the (2,3) form with a sign, addressed as "#AA",
                    // then "S" and the slot digit, then "C" and the channel digit. Address 2, slot
                    // 1 and channel 3 give "#02S1C3" and then the value. fmt and lValue are not
                    // used on this branch.
                    if (fValue >= 0)
                    {
                        sTemp = string.Format("+{0}", Utility.Float2Str(fValue, 2, 3));
                    }
                    else
                    {
                        sTemp = string.Format("-{0}", Utility.Float2Str(Math.Abs(fValue), 2, 3));
                    }
                    output_h = string.Format("#{0:X2}S{1:X1}C{2:X1}{3}", io.netAddress, io.slotLocate, chIndex, sTemp);
                }

                // p.cmd is set even in offline mode, so the debug record shows the command that
                // would have been sent.
                p.cmd = output_h;

                // This block runs before the real send. When io.isOffline is set, its reply and
                // status are the ones the rest of the method checks.
                if (io.hasOfflineCmdList && !io.module.remote8K) //has offline cmd && is not 8K
                {
                    cfgCmdIndex = -1;
                    sTemp = string.Empty;
                    cfgCmd = string.Empty;

                    // Only 7016-family modules record the output value. SetCmd gets the lead
                    // character's code as two hex digits, the entry name EXCITATION_AO, and the
                    // command without its first three characters (the lead character and two
                    // address digits), so "$017+…" is stored as "7+…". A negative cfgCmdIndex
                    // afterwards counts as PARACHECK_ERR.
                    if (io.module.ID.IndexOf("7016") >= 0)
                    {
                        sTemp = output_h.Substring(3);
                        cfgCmd = "EXCITATION_AO";
                        io.SetCmd(ref cfgCmdIndex, string.Format("{0:X2}", Convert.ToByte(output_h[0])), cfgCmd, sTemp, ref output);
                        if (cfgCmdIndex < 0)
                            paraCheck = (short)ErrCode.PARACHECK_ERR;
                        else
                            paraCheck = Var.LANNOTRA_SUCCESS;

                    }
                    else
                    {
                        // Other modules store nothing and take a plain ">" as the offline reply,
                        // which passes the reply check below.
                        output = ">";
                        paraCheck = Var.LANNOTRA_SUCCESS;
                    }



                }

                // When online, the real exchange overwrites both paraCheck and output, so a failed
                // offline store does not stop the command from being sent.
                if (!io.isOffline)
                {
                    paraCheck = IOAPI.doDCONCmd(io, p, ref nRetry, p.cmd, ref output, ref nTimeOut);
                }

                if (paraCheck == Var.LANNOTRA_SUCCESS)
                {
                    p.responseTime = nTimeOut;
                    p.rec = output;


                    // The reply is accepted when it starts with ">" or "!". Any other first
                    // character gives ERR_CommandError, and p.rec keeps the reply in either case.
                    if ((output.Substring(0, 1) == ">") ||
                        (output.Substring(0, 1) == "!"))
                    {
                        //偵測 WDT is Time out flag
                        if (output.Substring(0, 1) == "!" && io.wdtTimeout)
                        {
                            // A "!" reply while io.wdtTimeout is set raises the watchdog event
                            // unless io.quit is set. The write still returns success.
                            if (!io.quit)
                                EventCenter.OnIOConfigEvent(io, (ushort)IOEventFlag.EF_CONMOD, "Host WDT Timeout", "Module Enter Safe Value,Clear WDT Status Before Output");

                        }
                        return Var.LANNOTRA_SUCCESS;

                    }
                    else
                    {
                        return (short)ErrCode.ERR_CommandError;
                    }
                }
                else
                {
                    return paraCheck;
                }
            }
            else
            {
                // Modbus path. fun and Len start as 0x00 and 0x06 and are replaced when
                // GetModbusCmd finds a mapping for this command name. fun is then the target that
                // modWriteInt receives.
                fun = 0x00;
                Len = 0x06;

                //Get Function code and address mapping table
                if (!ModbusTool.GetModbusCmd( io, ref p, (short)chIndex, 1, ref Len, ref fun))
                {
                    // No mapping exists, so the command is logged as not supported and a fixed
                    // target is chosen below.
                    Document.TLog(io.module.ID, p.cmdName + " not supported");

                    // 7016 and General Module
                    if (io.module.ID.IndexOf("7016") >= 0)
                    {
                        // 7016-family modules write fValue × 1000, truncated to a short, to target
                        // 0x20. For example, 2.5 becomes 2500. The product must fit a short (at
                        // most 32767), so fValue above 32.767 is out of range.
                        fun = 0x20;
                        paraCheck = ModFun.modWriteInt(io, ref p, fun, (short)(fValue * 1000));
                    }
                    else
                    {
                        // Modules that also have analog inputs (aiCh > 0) put outputs at 0x20 +
                        // chIndex, and others at chIndex itself. Channel 2 therefore goes to 0x22
                        // or to 0x02.
                        if ( io.module.aiCh > 0)
                            fun = (ushort)(0x20 + chIndex);
                        else
                            fun = (ushort)chIndex;

                        // fmt 0 casts fValue to short and drops its fraction, so 4.7 becomes 4.
                        // Any other fmt sends the low 16 bits of lValue as a short.
                        if (fmt == 0)
                        {
                            paraCheck = ModFun.modWriteInt(io, ref p, fun, (short)fValue);
                        }
                        else
                        {
                            paraCheck = ModFun.modWriteInt(io, ref p, fun, (short)lValue);
                        }
                    }
                }
                else
                {
                    // With a mapping, the same value rule applies and the value is sent to the
                    // mapped fun.
                    if (fmt == 0)
                    {
                        paraCheck = ModFun.modWriteInt(io, ref p, fun, (short)fValue);
                    }
                    else
                    {
                        paraCheck = ModFun.modWriteInt(io, ref p, fun, (short)lValue);
                    }
                }


                // After a successful Modbus write, io.wdtTimeout raises the same watchdog event as
                // the ASCII path unless io.quit is set. Unlike the ASCII path, this does not
                // depend on any reply text.
                if (paraCheck == Var.LANNOTRA_SUCCESS)
                {
                    if (!io.quit)
                    {
                        //偵測HOST Watch DOG Timeout
                        if (io.wdtTimeout)
                            EventCenter.OnIOConfigEvent(io, (ushort)IOEventFlag.EF_CONMOD, "Host WDT Timeout", "Module Enter Safe Value,Clear WDT Status Before Output");
                    }
                    paraCheck = Var.LANNOTRA_SUCCESS;
                }

                return paraCheck;
            }
        }

        /// <summary>
        /// Reads back one channel's current output. fmt 2 returns it in lValue and any other fmt
        /// returns it in fValue; the other ref argument is left as passed. p is replaced by a new
        /// CmdDebug, and a chIndex below 0 names the command EXCITATION_AO.
        /// </summary>
        public static short Read_AO(CIO io, ref CmdDebug p, short chIndex, short fmt, ref float fValue, ref int lValue)
        {
            short nRetry = 0;   //重試次數        
            short nTimeOut = 0; //Timeout for Return
            short paraCheck = 0; //Parameter check

            p = new CmdDebug("");
            p.cmdType = (sbyte)CmdDebug.DebugCmdType.DEBUG_CMD_AO_GET;
            if (chIndex < 0)
                p.cmdName = "EXCITATION_AO";
            else
                p.cmdName = Var.CHStr(chIndex) + "AO";

            string output_h;
            string output;

            int cfgCmdIndex;
            string cfgCmd;
            string sTemp;
            string token;
            ushort fun, Len;
            ushort modeAddr;

            if (io.useProtocol < 1)
            {
                output_h = string.Empty;
                output = string.Empty;

                //Make cmd & Send cmd to IO
                if (io.module.moduleType < 0)
                {
                    // 7016-family IDs use "$AA6" with no channel, except 87026P, Z2026, ZT-2026
                    // and IDs starting with "X". All other direct modules use "$AA8" followed by a
                    // channel digit, a fixed "0" for LC221, tDA1P1R1 and LC223, or nothing for
                    // other single-channel modules.
                    if (io.module.ID.IndexOf("7016") >= 0 && io.module.ID != "87026P" &&
                        io.module.ID != "Z2026" && io.module.ID != "ZT-2026" && io.module.ID.Substring(0, 1) != "X")
                    {
                        output_h = string.Format("${0:X2}6", io.netAddress);
                    }
                    else
                    {
                        if (io.module.aoCh == 1)
                        {
                            //LC-221A-IEC, LC-2h21L
                            if (io.module.ID == "LC221" || io.module.ID == "tDA1P1R1" || io.module.ID == "LC223")
                                output_h = string.Format("${0:X2}80", io.netAddress);
                            else
                                output_h = string.Format("${0:X2}8", io.netAddress);
                        }
                        else
                        {
                            // With more than one channel, the channel digit follows "8".
                            // netAddress 3 and chIndex 1 give "$0381".
                            output_h = string.Format("${0:X2}8{1:X1}", io.netAddress, chIndex);
                        }
                    }
                }
                else
                {

                    //converter
                    output_h = string.Format("${0:X2}S{1:X1}C{2:X1}6", io.netAddress, io.slotLocate, chIndex);
                }

                p.cmd = output_h;

                if (io.hasOfflineCmdList && !io.module.remote8K) //has offline cmd && is not 8K
                {
                    cfgCmdIndex = -1;
                    cfgCmd = string.Empty;

                    // The offline reply is rebuilt from the list: 7016-family modules read the
                    // EXCITATION_AO entry and others read the channel's CHn_AO_POWER_ON_VALUE_EEP
                    // entry. A missing entry (empty text or a negative index) gives PARACHECK_ERR,
                    // which only matters offline because the online exchange overwrites paraCheck.
                    if (io.module.ID.IndexOf("7016") >= 0)
                    {
                        cfgCmd = io.GetCmd("EXCITATION_AO", ref cfgCmdIndex);
                    }
                    else
                    {
                        cfgCmd = io.GetCmd("CH" + chIndex.ToString() + "_AO_POWER_ON_VALUE_EEP", ref cfgCmdIndex);
                    }

                    //Get offline command error!!
                    if (cfgCmd == string.Empty || cfgCmdIndex < 0)
                        paraCheck = (short)ErrCode.PARACHECK_ERR;
                    else
                    {
                        // The reply's lead character is decoded from the two hex digits just
                        // before the stored entry's last character. The value part is seven
                        // characters from offset 3 for 7016, or otherwise the entry without its
                        // first five and last three characters. The rebuilt reply is the lead
                        // character, the two-digit address and the value part.
                        sTemp = Convert.ToChar(Convert.ToByte(cfgCmd.Substring(cfgCmd.Length - 3, 2), 16)).ToString();
                        token = string.Empty;
                        if (io.module.ID.IndexOf("7016") >= 0)
                            token = cfgCmd.Substring(3, 7);
                        else
                            token = cfgCmd.Substring(5, cfgCmd.Length - 8);
                        output = string.Format("{0}{1:X2}{2}", sTemp, io.netAddress, token);
                        paraCheck = Var.LANNOTRA_SUCCESS;
                    }
                }

                if (!io.isOffline)
                {
                    paraCheck = IOAPI.doDCONCmd(io, p, ref nRetry, p.cmd, ref output, ref nTimeOut);
                }

                if (paraCheck == Var.LANNOTRA_SUCCESS)
                {
                    p.responseTime = nTimeOut;
                    p.rec = output;

                    // Only a "!" reply carries a value, and two address characters follow the "!",
                    // so the value starts at offset 3. fmt 2 needs at least 5 characters and
                    // parses the rest as signed 16-bit hex, so "!01FFFF" gives -1. Other formats
                    // need at least 7 characters and parse the rest as a float with Var.provider.
                    if (output[0] == '!')
                    {
                        if (fmt == 2)
                        {
                            if (output.Length < 5)
                                return (short)ErrCode.ERR_ResponseLength;
                            lValue = Convert.ToInt16(output.Substring(3), 16);
                        }
                        else
                        {
                            if (output.Length < 7)
                                return (short)ErrCode.ERR_ResponseLength;
                            fValue = Convert.ToSingle(output.Substring(3), Var.provider);
                        }
                        paraCheck = Var.LANNOTRA_SUCCESS;
                    }
                    else
                        paraCheck = (short)ErrCode.ERR_CommandError;
                }
            }
            else
            {
                // Modbus read. The defaults fun 0x40 and Len 0x03 are replaced when GetModbusCmd
                // finds a mapping, and modReadInt receives Len, then fun, and fills modeAddr.
                fun = 0x40;
                Len = 0x03;

                //Get Function code and address mapping table
                if (!ModbusTool.GetModbusCmd(io, ref p, chIndex, 1, ref Len, ref fun))
                {
                    Document.TLog(io.module.ID, p.cmdName + " not supported");

                    // Unmapped fallback: 7016 reads target 0x20 and the others read 0x40 +
                    // chIndex, so channel 3 gives 0x43. Len keeps its default of 0x03.
                    if (io.module.ID.IndexOf("7016") >= 0) fun = 0x20; else
                        fun = (ushort)(0x40 + chIndex);
                }
                modeAddr = 0;

                paraCheck = ModFun.modReadInt(io, ref p, Len, fun, ref modeAddr);
                if (paraCheck == Var.LANNOTRA_SUCCESS)
                {
                    // The 16-bit register is signed, as written, so 0xFFFF gives -1. Other formats
                    // than 2 give it as a float, with no scaling.
                    if (fmt == 2)
                        lValue = (short)modeAddr;
                    else
                        fValue = (short)modeAddr;
                }
            }
            return paraCheck;
        }
        /// <summary>
        /// Reads the last output value of a channel into lValue (fmt 2) or fValue. Unlike Read_AO,
        /// p is not replaced, so the caller must pass an existing CmdDebug, whose cmdType and
        /// cmdName are overwritten here.
        /// </summary>
        public static short Read_LastAO(CIO io, ref CmdDebug p, short chIndex, short fmt, ref float fValue, ref int lValue)
        {
            short nRetry = 0;   //重試次數
            short nTimeOut = 0; //Timeout for Return
            short paraCheck = 0; //Parameter check   
            int cfgCmdIndex = -1;
            string output = string.Empty;

            p.cmdType = (sbyte)CmdDebug.DebugCmdType.DEBUG_CMD_AO_GET;
            p.cmdName = Var.CHStr(chIndex) + "LAST_AO";

            string output_h;
            string sTemp;
            string cfgCmd_h, pszMask;

            ushort modeAddr;
            ushort fun, Len;

            if (io.useProtocol < 1)
            {
                output_h = string.Empty;
                output = string.Empty;

                // Only direct modules get a command. Single-channel LC221, tDA1P1R1 and LC223 use
                // "$AA80", other single-channel modules use "$AA6", and multi-channel modules use
                // "$AA6" with a channel digit. A converter module (moduleType 0 or above) leaves
                // output_h empty.
                if (io.module.moduleType < 0)
                {
                    if (io.module.aoCh == 1)
                    {
                        //LC-221A-IEC, LC-2h21L
                        if (io.module.ID == "LC221" || io.module.ID == "tDA1P1R1" || io.module.ID == "LC223" || io.module.ID == "LC223")
                            output_h = string.Format("${0:X2}80", io.netAddress);
                        else
                            output_h = string.Format("${0:X2}6", io.netAddress);
                    }
                    else
                    {
                        output_h = string.Format("${0:X2}6{1:X1}", io.netAddress, chIndex);
                    }

                }

                p.cmd = output_h;

                // The offline reply comes from CHn_AO_POWER_ON_VALUE_EEP. It is the lead character
                // decoded from the two hex digits before the entry's last character, then the
                // address, then the entry without its first five and last three characters.
                if (io.hasOfflineCmdList && !io.module.remote8K) //has offline cmd && is not 8K
                {
                    cfgCmdIndex = -1;
                    cfgCmd_h = io.GetCmd("CH" + chIndex.ToString() + "_AO_POWER_ON_VALUE_EEP", ref cfgCmdIndex);

                    if (cfgCmd_h == string.Empty || cfgCmdIndex < 0)
                        paraCheck = (short)ErrCode.PARACHECK_ERR;
                    else
                    {
                        sTemp = Convert.ToChar(Convert.ToByte(cfgCmd_h.Substring(cfgCmd_h.Length - 3, 2), 16)).ToString();
                        pszMask = cfgCmd_h.Substring(5, cfgCmd_h.Length - 8);
                        output = string.Format("{0}{1:X2}{2}", sTemp, io.netAddress, pszMask);
                        paraCheck = Var.LANNOTRA_SUCCESS;
                    }
                }

                if (!io.isOffline)
                {
                    paraCheck = IOAPI.doDCONCmd(io, p, ref nRetry, p.cmd, ref output, ref nTimeOut);
                }

                if (paraCheck == Var.LANNOTRA_SUCCESS)
                {
                    p.responseTime = nTimeOut;
                    p.rec = output;

                    // The same reply rules apply as in Read_AO: the reply must start with "!" and
                    // the value starts at offset 3. fmt 2 is signed hex and needs at least 5
                    // characters, and any other fmt is a float and needs at least 7.
                    if (output[0] == '!')
                    {
                        if (fmt == 2)
                        {
                            if (output.Length < 5)
                                return (short)ErrCode.ERR_ResponseLength;
                            lValue = Convert.ToInt16(output.Substring(3), 16);
                        }
                        else
                        {
                            if (output.Length < 7)
                                return (short)ErrCode.ERR_ResponseLength;
                            fValue = Convert.ToSingle(output.Substring(3), Var.provider);
                        }
                        paraCheck = Var.LANNOTRA_SUCCESS;
                    }
                    else
                        paraCheck = (short)ErrCode.ERR_CommandError;
                }
            }
            else
            {
                // Modbus read with the defaults Len 0x03 and fun 0x00. The unmapped fallback uses
                // the same targets as Write_AO's fallback: 0x20 + chIndex when the module has
                // analog inputs, and chIndex otherwise.
                Len = 0x03;
                fun = 0x00;

                //Get Function code and address mapping table
                if (!ModbusTool.GetModbusCmd(io, ref p, chIndex, 1, ref Len, ref fun))
                {
                    Document.TLog(io.module.ID, p.cmdName + " not supported");
                    if (io.module.aiCh > 0)
                        fun = (ushort)(0x20 + chIndex);
                    else
                        fun = (ushort)chIndex;
                }

                modeAddr = 0; //var to hold return value

                paraCheck = ModFun.modReadInt(io, ref p, Len, fun, ref modeAddr);
                if (paraCheck == Var.LANNOTRA_SUCCESS)
                {
                    // fmt 2 gives the signed register through the short cast, so 0xFFFF becomes
                    // -1. Other formats store the unsigned value, so 0xFFFF gives 65535, whereas
                    // Read_AO casts to short first and gets -1.
                    if (fmt == 2)
                        lValue = (short)modeAddr;
                    else
                        fValue = modeAddr;
                }
            }
            return paraCheck;
        }

        #region 狀態開關Class

        /// <summary>
        /// Reads one status byte and returns it in ChStatus. It also hands the byte to
        /// Protocol.toBinary with io.module.aoCh as the bit count, filling the caller-allocated
        /// ChBitArr. A useProtocol value outside -1 to 3 sends nothing and returns paraCheck's
        /// initial 0.
        /// </summary>
        public static short GetChWiringStatus(CIO io, ref CmdDebug p, ref uint ChStatus, byte[] ChBitArr)
        {
            short nRetry = 0;   //重試次數        
            short nTimeOut = 0; //Timeout for Return
            short paraCheck = 0; //Parameter check

            p.cmdType = (sbyte)CmdDebug.DebugCmdType.DEBUG_CMD_AO_GET;
            p.cmdName = "WIRING_STATUS";

            switch (io.useProtocol)
            {
                case -1: //Old normal and driver mode.
                case 0: //New normal and Driver Mode
                    string output_h;
                    string output;

                    output_h = string.Empty;
                    output = string.Empty;

                    // Make cmd & Send cmd to IO
                    if (io.module.moduleType == -1)
                    {
                        // Direct modules send "$AAB" and other modules send "$AAS" followed by the
                        // slot digit and "B". There is no offline branch, so the command is always
                        // sent.
                        output_h = string.Format("${0:X2}B", io.netAddress);
                    }
                    else
                    {
                        output_h = string.Format("${0:X2}S{1:X1}B", io.netAddress, io.slotLocate);
                    }

                    p.cmd = output_h;

                    //Call API Write/Read across a driver
                    paraCheck = IOAPI.doDCONCmd(io, p, ref nRetry, output_h, ref output, ref nTimeOut);

                    //Process Return value
                    if (paraCheck == Var.LANNOTRA_SUCCESS)
                    {
                        p.responseTime = nTimeOut;
                        p.rec = output;
                        // The status is the two hex digits at offsets 3 and 4 of a "!" reply. For
                        // example, "!0105" gives 5, which has bits 0 and 2 set.
                        if ((output[0] == '!'))
                        {
                            ChStatus = Convert.ToUInt32(output.Substring(3, 2), 16);
                            Protocol.toBinary(ChStatus, io.module.aoCh, ChBitArr);
                            paraCheck = Var.LANNOTRA_SUCCESS;
                        }
                        else
                            paraCheck = (short)ErrCode.ERR_CommandError;
                    }
                    break;
                case 1: //Normal Modbus RTU
                case 2: //Slave Modbus
                case 3: //Slave Modbus
                    // GetModbusCmd fills fun and vAddr. When no mapping exists the method only
                    // logs, and it returns paraCheck unchanged with ChStatus and ChBitArr
                    // untouched.
                    ushort fun = 0x00;
                    ushort vAddr = 0x00;                    

                    //Get Function code and address mapping table
                    if (!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref fun, ref vAddr))
                    {
                        Document.TLog(io.module.ID, p.cmdName + " not supported");                       
                    }
                    else
                    {
                        // modReadCoils receives aoCh and 1 as its counts and a 4-byte buffer. Only
                        // rData[0] is used, so ChStatus holds at most 8 bits.
                        byte[] rData = new byte[4];
                        paraCheck = ModFun.modReadCoils(io, ref p, fun, vAddr, io.module.aoCh, 1, rData);

                        //Process Return value
                        if (paraCheck == Var.LANNOTRA_SUCCESS)
                        {
                            ChStatus = rData[0];
                            Protocol.toBinary(ChStatus, io.module.aoCh, ChBitArr);
                            paraCheck = Var.LANNOTRA_SUCCESS;

                        }
                    }

                    break;
            }//Switch            

            return paraCheck;
        }

        #endregion


        #region 輸出線路狀態

        /// <summary>
        /// Reads a status word with "$AAB" and returns it in status and, spread over aoCh bits, in
        /// bitArr. The Modbus protocols are not handled and return ERR_OfflineIgnore without
        /// sending anything.
        /// </summary>
        public static short Read_AOLineStatus(CIO io, ref CmdDebug p, ref short status, byte[] bitArr)
        {

            short nRetry = 0;   //重試次數               
            short nTimeOut = 0; //Timeout for Return
            short paraCheck = 0; //Parameter check

            p.cmdType = (sbyte)CmdDebug.DebugCmdType.DEBUG_CMD_AO_GET;
            p.cmdName = "AO_LINESTATUS";

            if (io.useProtocol < 1)
            {
                // Only direct modules (moduleType -1) get a command text; for others output_h
                // stays empty. There is no offline branch, so the exchange always happens.
                string output_h = string.Empty;
                string output = string.Empty;

                // Make cmd & Send cmd to IO
                if (io.module.moduleType == -1)
                {
                    output_h = string.Format("${0:X2}B", io.netAddress);
                }
                p.cmd = output_h;

                //Call API Write/Read across a driver
                paraCheck = IOAPI.doDCONCmd(io, p, ref nRetry, output_h, ref output, ref nTimeOut);

                //Process Return value
                if (paraCheck == Var.LANNOTRA_SUCCESS)
                {
                    p.responseTime = nTimeOut;
                    p.rec = output;
                    // Everything after offset 3 of a "!" reply is parsed as signed 16-bit hex, so
                    // "!01000A" gives 10. When bit 15 is set, the cast to uint passes the
                    // sign-extended value to Protocol.toBinary.
                    if ((output[0] == '!'))
                    {
                        status = Convert.ToInt16(output.Substring(3), 16);
                        Protocol.toBinary((uint)status, io.module.aoCh, bitArr);
                        paraCheck = Var.LANNOTRA_SUCCESS;
                    }
                    else
                        paraCheck = (short)ErrCode.ERR_CommandError;
                }
            }
            else
            {
                paraCheck = (short)ErrCode.ERR_OfflineIgnore;
            }

            return paraCheck;
        }
        #endregion

        #region 讀寫上電輸出值

        /// <summary>
        /// Sets a channel's power-on output value: fmt 0 and 1 use fValue and fmt 2 uses hValue. On
        /// the ASCII path the command that is sent carries only the address and channel, and the
        /// value text is built only for the offline list entries. On Modbus the value is written to
        /// the module. p is not replaced.
        /// </summary>
        public static short SetPowerOn_AO(CIO io, ref CmdDebug p, short fmt, short chIndex, short hValue, float fValue)
        {
            short paraCheck = 0; //Parameter check
            short nRetry = 0;   //重試次數        
            short nTimeOut = 0; //Timeout for Return

            p.cmdType = (sbyte)CmdDebug.DebugCmdType.DEBUG_CMD_AO_CONFIG_SET;

            if (chIndex == -1)
                p.cmdName = "CH0_AO_POWER";
            else
                p.cmdName = Var.CHStr(chIndex) + "AO_POWER";

            string cmd;
            string output;
            int cfgCmdIndex;
            string cfgCmd;
            ushort fun, Len;
            byte[] sData, rData;


            if (io.useProtocol < 1)
            {
                cmd = string.Empty;
                output = string.Empty;

                // Make cmd & Send cmd to IO
                if (io.module.moduleType == -1)
                {
                    // 7016-family modules use "$AAS" with no channel. Other direct modules use
                    // "$AA4" with a channel digit, with "0" for LC221, LC223 and tDA1P1R1, or with
                    // nothing for other single-channel modules. aoCh 3 and unlisted counts leave
                    // cmd empty, and converter modules use "$AAS", then the slot, "C", the channel
                    // and "4".
                    if (io.module.ID.IndexOf("7016") >= 0)
                    {
                        cmd = string.Format("${0:X2}S", io.netAddress);
                    }
                    else
                    {
                        switch (io.module.aoCh)
                        {
                            case 1:
                                //LC-221A-IEC, LC-2h21L
                                if (io.module.ID == "LC221" || io.module.ID == "LC223" || io.module.ID == "tDA1P1R1")
                                    cmd = string.Format("${0:X2}40", io.netAddress);
                                else
                                    cmd = string.Format("${0:X2}4", io.netAddress);

                                break;
                            case 2:
                            case 4:
                            case 8:
                                cmd = string.Format("${0:X2}4{1:X1}", io.netAddress, chIndex);
                                break;
                            case 3:
                                break;
                        }//Switch

                    }
                }
                else
                {
                    cmd = string.Format("${0:X2}S{1:X1}C{2:X1}4", io.netAddress, io.slotLocate, chIndex);
                }

                p.cmd = cmd;

                if (io.hasOfflineCmdList && !io.module.remote8K) //has offline cmd && is not 8K
                {
                    cfgCmdIndex = -1;
                    string sTmp = string.Empty;
                    string sdata = string.Empty;
                    // sTmp starts with the channel as one hex digit, and sdata is sTmp without
                    // that digit. For example, channel 3 and a non-negative fValue on 7016 give
                    // sTmp "3+" followed by Float2Str's text, and sdata "+" followed by the same
                    // text.
                    if (io.module.ID.IndexOf("7016") >= 0)
                    {
                        if (fValue >= 0)
                        {
                            sTmp = string.Format("{0:X1}+{1}", chIndex, Utility.Float2Str(fValue, 2, 3));
                        }
                        else
                        {
                            sTmp = string.Format("{0:X1}{1}", chIndex, Utility.Float2Str(fValue, 2, 3));
                        }
                        sdata = sTmp.Substring(1);
                    }
                    else
                    {
                        switch (io.module.aoCh)
                        {
                            case 2:
                            case 4:
                            case 8:
                                // Multi-channel modules follow Write_AO's sign rules and put the
                                // channel digit first. For fmt 2, 87028C and IDs containing "22"
                                // take three digits of hValue & 0xFFF, 87024C takes four digits of
                                // hValue & 0xFFF, and others take four digits of hValue & 0xFFFF.
                                // hValue 0x1234 on 87024C gives "0234".
                                switch (fmt)
                                {
                                    case 0:
                                        if (io.module.ID.IndexOf("22") >= 0 || io.module.ID == "87026")
                                        {
                                            sTmp = string.Format("{0:X1}{1}", chIndex, Utility.Float2Str(fValue, 2, 3));
                                        }
                                        else
                                        {
                                            if (fValue >= 0)
                                            {
                                                sTmp = string.Format("{0:X1}+{1}", chIndex, Utility.Float2Str(fValue, 2, 3));
                                            }
                                            else
                                            {
                                                sTmp = string.Format("{0:X1}{1}", chIndex, Utility.Float2Str(fValue, 2, 3));
                                            }
                                        }
                                        break;
                                    case 1:
                                        sTmp = string.Format("{0:X1}+{1}", chIndex, Utility.Float2Str(fValue, 3, 2));
                                        break;
                                    case 2:
                                        if (io.module.ID == "87028C" || io.module.ID == "87024C")
                                        {
                                            if(io.module.ID == "87028C")
                                                sTmp = string.Format("{0:X1}{1:X3}", chIndex, (hValue & 0xFFF));
                                            else
                                                sTmp = string.Format("{0:X1}{1:X4}", chIndex, (hValue & 0xFFF));
                                        }
                                        else
                                        {
                                            if (io.module.ID.IndexOf("22") >= 0)
                                                sTmp = string.Format("{0:X1}{1:X3}", chIndex, (hValue & 0xFFF));
                                            else
                                                sTmp = string.Format("{0:X1}{1:X4}", chIndex, (hValue & 0xFFFF));
                                        }
                                        break;
                                }
                                sdata = sTmp.Substring(1);
                                break;
                            // Single-channel modules: 7021 and 7021A carry no channel digit, while
                            // LC221 and tDA1P1R1 build the text with one and drop it for sdata. At
                            // fmt 0 any other ID leaves sTmp and sdata empty. At fmt 2 every ID
                            // except LC221 and tDA1P1R1 gets three digits of hValue & 0xFFF.
                            case 1:

                                switch (fmt)
                                {
                                    case 0:
                                        if (io.module.ID == "7021")
                                        {
                                            sTmp = string.Format("{0}", Utility.Float2Str(fValue, 2, 3));
                                            sdata = sTmp;
                                        }
                                        else if (io.module.ID == "7021A")
                                        {
                                            if (fValue >= 0)
                                            {
                                                sTmp = string.Format("+{0}", Utility.Float2Str(fValue, 2, 3));
                                            }
                                            else
                                            {
                                                sTmp = string.Format("{0}", Utility.Float2Str(fValue, 2, 3));
                                            }
                                            sdata = sTmp;
                                        }
                                        else if (io.module.ID == "LC221" || io.module.ID == "tDA1P1R1")
                                        {
                                            sTmp = string.Format("{0:X1}+{1}", chIndex, Utility.Float2Str(fValue, 2, 3));
                                            sdata = sTmp.Substring(1);
                                        }
                                        break;
                                    case 1:
                                        if (io.module.ID == "LC221" || io.module.ID == "tDA1P1R1")
                                        {
                                            sTmp = string.Format("{0:X1}+{1}", chIndex, Utility.Float2Str(fValue, 3, 2));
                                            sdata = sTmp.Substring(1);
                                        }
                                        else
                                        {
                                            sTmp = string.Format("+{0}", Utility.Float2Str(fValue, 3, 2));
                                            sdata = sTmp;
                                        }
                                        break;
                                    case 2:
                                        if (io.module.ID == "LC221" || io.module.ID == "tDA1P1R1")
                                        {
                                            sTmp = string.Format("{0:X1}{1:X4}", chIndex, (hValue & 0xFFFF));
                                            sdata = sTmp.Substring(1);
                                        }

                                        else
                                        {
                                            sTmp = string.Format("{0:X3}", (hValue & 0xFFF));
                                            sdata = sTmp;
                                        }
                                        break;
                                }
                                break;

                            case 3:
                                break;
                        }
                    }

                    // The entries written depend on the ID. For 87016 the code only sets cfgCmd
                    // and a reply. IDs containing "7021" write CHn_AO_FOR_POWER. The rest write
                    // the compare entry (except 7022, 87022 and 87026), the EEP entry prefixed
                    // "6P" (also except the 7024 variants and FR2024), and always the FOR_POWER
                    // entry. The "#" or "~" given to SetCmd is passed as its character code in two
                    // hex digits.
                    cfgCmd = string.Empty;
                    if (io.module.ID == "87016")
                    {
                        cfgCmd = "AO_POWER_ON_VALUE";
                        output = "!01";
                    }
                    else if (io.module.ID.IndexOf("7021") >= 0)
                    {
                        cfgCmd = string.Format("CH{0}_AO_FOR_POWER", chIndex);
                        io.SetCmd(ref cfgCmdIndex, string.Format("{0:X2}", Convert.ToByte('#')), cfgCmd, sTmp, ref output);
                    }
                    else
                    {
                        if (io.module.ID != "7022" &&
                            io.module.ID != "87022" && io.module.ID != "87026")
                        {
                            cfgCmd = string.Format("CH{0}_COMPARE_AO_POWER_VALUE", chIndex);
                            io.SetCmd(ref cfgCmdIndex, string.Format("{0:X2}", Convert.ToByte('#')), cfgCmd, sdata, ref output);
                        }

                        if (io.module.ID != "7022" &&
                            io.module.ID != "87022" && io.module.ID != "87026" &&
                            io.module.ID != "7024" && io.module.ID != "7024R" &&
                            io.module.ID != "87024" && io.module.ID != "87024R" &&
                            io.module.ID != "FR2024")
                        {
                            cfgCmd = string.Format("CH{0}_AO_POWER_ON_VALUE_EEP", chIndex);
                            io.SetCmd(ref cfgCmdIndex, string.Format("{0:X2}", Convert.ToByte('~')), cfgCmd, "6P" + sTmp, ref output);
                        }

                        cfgCmd = string.Format("CH{0}_AO_FOR_POWER", chIndex);
                        io.SetCmd(ref cfgCmdIndex, string.Format("{0:X2}", Convert.ToByte('#')), cfgCmd, sTmp, ref output);
                    }

                    // The offline reply is a fixed "!01". Success depends only on the index left
                    // by the last SetCmd call.
                    output = "!01";

                    if (cfgCmdIndex < 0)
                        paraCheck = (short)ErrCode.PARACHECK_ERR;
                    else
                    {
                        paraCheck = Var.LANNOTRA_SUCCESS;
                    }
                }

                if (!io.isOffline)
                {
                    // Online, the real reply and status replace the fixed "!01" and the offline
                    // list result.
                    paraCheck = IOAPI.doDCONCmd(io, p, ref nRetry, p.cmd, ref output, ref nTimeOut);
                }

                if (paraCheck == Var.LANNOTRA_SUCCESS)
                {
                    p.responseTime = nTimeOut;
                    p.rec = output;
                    // Only a reply starting with "!" counts as success. Unlike Write_AO, a reply
                    // starting with ">" gives ERR_CommandError.
                    if ((output.Substring(0, 1) == "!"))
                    {

                        return Var.LANNOTRA_SUCCESS;

                    }
                    else
                    {
                        return (short)ErrCode.ERR_CommandError;
                    }
                }
                else
                {
                    return paraCheck;
                }
            }
            else
            {
                // On Modbus the command is named …AO_FOR_POWER rather than …AO_POWER, and that
                // name is the key GetModbusCmd looks up.
                p.cmdType = (sbyte)CmdDebug.DebugCmdType.DEBUG_CMD_AO_CONFIG_SET;

                if (chIndex == -1) p.cmdName = "CH0_AO_FOR_POWER"; else
                    p.cmdName = Var.CHStr(chIndex) + "AO_FOR_POWER";

                // GetModbusCmd fills fun first and Len second. In the mapped branch, Len is the
                // target that modWriteInt receives.
                fun = 0x06;
                Len = 0x00;

                //Get Function code and address mapping table
                if (!ModbusTool.GetModbusCmd(io, ref p, chIndex, 1, ref fun, ref Len))
                {
                    Document.TLog(io.module.ID, p.cmdName + " not supported");

                    // The unmapped fallback builds a raw write frame as hex text: the address,
                    // fun, the register's high and low bytes, then the value's high and low bytes.
                    // 7016 writes fValue × 1000 to register 0x00C0, so 2.5 gives 2500, sent as "09
                    // C4".
                    if (io.module.ID.IndexOf("7016") >= 0)
                    {
                        p.cmd = string.Format("{0:X2} {1:X2} 00 C0 {2:X2} {3:X2}", io.netAddress, fun, (short)(fValue * 1000) / 256, (short)(fValue * 1000) % 256);
                    }
                    else
                    {
                        // Other modules write to 0x00C0 + chIndex, so channel 1 gives "00 C1". fmt
                        // 0 casts fValue to ushort and splits it by 256, so 10.0 gives "00 0A";
                        // other formats split hValue the same way.
                        if (fmt == 0)
                            p.cmd = string.Format("{0:X2} {1:X2} 00 {2:X2} {3:X2} {4:X2}", io.netAddress, fun, (0xC0 + chIndex), (ushort)fValue / 256, (ushort)fValue % 256);
                        else
                            p.cmd = string.Format("{0:X2} {1:X2} 00 {2:X2} {3:X2} {4:X2}", io.netAddress, fun, (0xC0 + chIndex), hValue / 256, hValue % 256);
                    }

                    // Protocol.ModbusStrToByte turns the text frame into bytes, and the reply
                    // lands in a 1024-byte buffer. p.rec gets the reply text whether or not the
                    // exchange succeeded, so a failed exchange still shows what came back.
                    sData = Protocol.ModbusStrToByte(p.cmd);
                    rData = new byte[1024];
                    paraCheck = IOAPI.doModbusCmd(io, p, (short)sData.Length, sData, ref nRetry, rData, ref nTimeOut);
                    if (paraCheck == Var.LANNOTRA_SUCCESS)
                    {
                        p.responseTime = nTimeOut;
                        p.rec = Protocol.ModbusByteToStr(rData, nRetry);
                        paraCheck = Var.LANNOTRA_SUCCESS;
                    }
                    else
                    {
                        p.responseTime = nTimeOut;
                        p.rec = Protocol.ModbusByteToStr(rData, nRetry);
                    }
                }
                else
                {
                    if (fmt == 0)
                        paraCheck = ModFun.modWriteInt(io, ref p, Len, (short)fValue);
                    else
                        paraCheck = ModFun.modWriteInt(io, ref p, Len, hValue);
                }
                return paraCheck;
            }


        }

        /// <summary>
        /// Reads a channel's power-on output value into fValue (fmt 0 and 1) or lValue (fmt 2). On
        /// the ASCII path a successful read also rewrites the channel's power-on offline entries,
        /// aoPattern and the description. The Modbus path updates aoPattern and the description
        /// whatever the outcome.
        /// </summary>
        public static short GetPowerOn_AO(CIO io, ref CmdDebug p, short fmt, short chIndex, ref float fValue, ref int lValue)
        {
            short paraCheck = 0; //Parameter check
            short nRetry = 0;   //重試次數        
            short nTimeOut = 0; //Timeout for Return
            p.cmdType = (sbyte)CmdDebug.DebugCmdType.DEBUG_CMD_AO_CONFIG_GET;
            if (chIndex == -1)
                p.cmdName = "CH0_AO_POWER";
            else
                p.cmdName = Var.CHStr(chIndex) + "AO_POWER";

            string output_h;
            string output;

            int cfgCmdIndex;
            string cfgCmd, cfgCmd_h;
            string sTemp, sTmp, sdata, cfgOutput;
            string token;


            if (io.useProtocol < 1)
            {
                output_h = string.Empty;
                output = string.Empty;

                // Direct modules use "~AA7" with a channel digit for IDs containing "87028C" or
                // "7022" and for 87024C, 87028V, 87028V2 and 87026. Other direct modules use
                // "$AA7" with a channel digit, and converter modules build no command.
                if (io.module.moduleType == -1)
                {
                    if (io.module.ID.IndexOf("87028C") >= 0 || io.module.ID == "87024C" ||
                        io.module.ID == "87028V" || io.module.ID == "87028V2" ||
                        io.module.ID == "87026" || io.module.ID.IndexOf("7022") >= 0)
                        output_h = string.Format("~{0:X2}7{1:X1}", io.netAddress, chIndex);
                    else
                        output_h = string.Format("${0:X2}7{1:X}", io.netAddress, chIndex);
                }

                p.cmd = output_h;

                if (io.hasOfflineCmdList && !io.module.remote8K) //has offline cmd && is not 8K
                {
                    cfgCmdIndex = -1;
                    token = string.Empty;
                    sTemp = string.Empty;
                    sTmp = string.Empty;

                    // The offline reply is "!", the address, and the CHn_AO_FOR_POWER entry
                    // without its first three and last three characters.
                    cfgCmd = string.Format("CH{0}_AO_FOR_POWER", chIndex);
                    cfgCmd_h = io.GetCmd(cfgCmd, ref cfgCmdIndex);

                    //Get offline command error!!
                    if (cfgCmd_h == string.Empty || cfgCmdIndex < 0)
                        paraCheck = (short)ErrCode.PARACHECK_ERR;
                    else
                    {
                        sTemp = "!";
                        token = cfgCmd_h.Substring(3, cfgCmd_h.Length - 6);
                        output = string.Format("{0}{1:X2}{2}", sTemp, io.netAddress, token);

                        paraCheck = Var.LANNOTRA_SUCCESS;
                    }

                }

                if (!io.isOffline)
                {
                    paraCheck = IOAPI.doDCONCmd(io, p, ref nRetry, p.cmd, ref output, ref nTimeOut);
                }

                if (paraCheck == Var.LANNOTRA_SUCCESS)
                {
                    p.responseTime = nTimeOut;
                    p.rec = output;


                    if (output[0] == '!')
                    {
                        // fmt 0 and 1 need a reply of exactly 10 characters; for example,
                        // "!01+05.000" is 3 + 7.
                        switch (fmt)
                        {
                            case 0:
                            case 1:
                                if (output.Length != 10)
                                    return (short)ErrCode.ERR_ResponseLength;
                                fValue = Convert.ToSingle(output.Substring(3), Var.provider);
                                break;

                            case 2:
                                // fmt 2 accepts at most 8 characters. It reads three hex digits at
                                // offset 3 for IDs containing "7022" and four for others, so
                                // "!010800" gives 2048 and "!01FFFF" gives -1.
                                if (output.Length > 8)
                                    return (short)ErrCode.ERR_ResponseLength;

                                if (io.module.ID.IndexOf("7022") >= 0)
                                    lValue = Convert.ToInt16(output.Substring(3, 3), 16);
                                else
                                    lValue = Convert.ToInt16(output.Substring(3, 4), 16);
                                break;
                        }

                        //Sync command file
                        if (io.hasOfflineCmdList && !io.module.remote8K)
                        {

                            // The reply body after the address is written back into up to three
                            // entries, each only when GetCmd finds it. The compare entry becomes
                            // "23" + body + "3EF", the EEP entry "7E6P" + channel + body + "21P",
                            // and the FOR_POWER entry "23" + channel + body + "3EF". IDs
                            // containing "7021" omit the decimal channel.
                            cfgCmdIndex = -1;
                            sTemp = string.Empty;
                            sTmp = output.Substring(3);
                            sdata = string.Empty;

                            cfgCmdIndex = -1;
                            sTemp = string.Format("CH{0}_COMPARE_AO_POWER_VALUE", chIndex);
                            cfgCmd = io.GetCmd(sTemp, ref cfgCmdIndex);
                            if (cfgCmdIndex >= 0)
                            {
                                cfgCmd = "23" + sTmp + "3EF";
                                sdata = io.UpdateCmd(ref cfgCmdIndex, sTemp, cfgCmd);

                            }

                            cfgCmdIndex = -1;
                            sTemp = string.Format("CH{0}_AO_POWER_ON_VALUE_EEP", chIndex);
                            cfgCmd = io.GetCmd(sTemp, ref cfgCmdIndex);
                            if (cfgCmdIndex >= 0)
                            {
                                if (io.module.ID.IndexOf("7021") >= 0)
                                {
                                    cfgCmd = "7E6P" + sTmp + "21P";
                                }
                                else
                                {
                                    cfgCmd = "7E6P" + chIndex.ToString() + sTmp + "21P";
                                }

                                sdata = io.UpdateCmd(ref cfgCmdIndex, sTemp, cfgCmd);

                            }

                            cfgCmdIndex = -1;
                            sTemp = string.Format("CH{0}_AO_FOR_POWER", chIndex);
                            cfgCmd = io.GetCmd(sTemp, ref cfgCmdIndex);
                            if (cfgCmdIndex >= 0)
                            {
                                if (io.module.ID.IndexOf("7021") >= 0)
                                {
                                    cfgCmd = "23" + sTmp + "3EF";
                                }
                                else
                                {
                                    cfgCmd = "23" + chIndex.ToString() + sTmp + "3EF";
                                }


                                sdata = io.UpdateCmd(ref cfgCmdIndex, sTemp, cfgCmd);

                                cfgOutput = string.Empty;

                                // aoPattern[chIndex] takes the value read, and the other member of
                                // the float/hex pair is zeroed. The description becomes the format
                                // name and the value, with hex and an "h" suffix for fmt 2, so
                                // lValue 2048 is shown as "800h".
                                if (chIndex >= 0)
                                switch (fmt)
                                {
                                    case 0:
                                        // aoPattern is indexed by chIndex, so it is updated only
                                        // for a non-negative chIndex.
                                        io.module.aoPattern[chIndex].fPowerOnValue = fValue;
                                        io.module.aoPattern[chIndex].hPowerOnValue = 0;
                                        cfgOutput = Var.formatString[fmt] + "," + fValue.ToString(Var.provider);
                                        break;
                                    case 1:
                                        io.module.aoPattern[chIndex].fPowerOnValue = fValue;
                                        io.module.aoPattern[chIndex].hPowerOnValue = 0;
                                        cfgOutput = Var.formatString[fmt] + "," + fValue.ToString(Var.provider);
                                        break;
                                    case 2:
                                        io.module.aoPattern[chIndex].fPowerOnValue = 0;
                                        io.module.aoPattern[chIndex].hPowerOnValue = lValue;
                                        cfgOutput = Var.formatString[fmt] + "," + lValue.ToString("X") + "h";
                                        break;
                                }
                                io.UpdateDescr(ref io, sTemp, cfgOutput);
                            }
                        }
                        paraCheck = Var.LANNOTRA_SUCCESS;
                    }
                    else
                        paraCheck = (short)ErrCode.ERR_CommandError;
                }
            }
            else
            {

                // On Modbus the command is named …AO_FOR_POWER. The defaults fun 0x03 and Len 0x00
                // are replaced when a mapping exists, and Len is then the target that modReadInt
                // receives.
                p.cmdType = (sbyte)CmdDebug.DebugCmdType.DEBUG_CMD_AO_CONFIG_GET;
                if (chIndex == -1)
                    p.cmdName = "CH0_AO_FOR_POWER";
                else
                    p.cmdName = Var.CHStr(chIndex) + "AO_FOR_POWER";


                ushort fun = 0x03;
                ushort Len = 0x00;

                //Get Function code and address mapping table
                if (!ModbusTool.GetModbusCmd(io, ref p, chIndex, 1, ref fun, ref Len))
                {
                    Document.TLog(io.module.ID, p.cmdName + " not supported");
                    // The unmapped fallback reads one register at 0x00C0 + chIndex. 7021A, LC221
                    // and tDA1P1R1 are forced to channel 0, which also makes aoPattern[0] the
                    // record updated below. Address 1, fun 0x03 and channel 2 give "01 03 00 C2 00
                    // 01".
                    if (io.module.ID == "7021A" || io.module.ID == "LC221" || io.module.ID == "tDA1P1R1")
                        chIndex = 0;

                    p.cmd = string.Format("{0:X2} {1:X2} 00 {2:X2} 00 01", io.netAddress, fun, (0xC0 + chIndex));

                    byte[] sData = Protocol.ModbusStrToByte(p.cmd);
                    byte[] rData = new byte[1024];
                    paraCheck = IOAPI.doModbusCmd(io, p, (short)sData.Length, sData, ref nRetry, rData, ref nTimeOut);
                    if (paraCheck == Var.LANNOTRA_SUCCESS)
                    {
                        // The value comes from reply bytes 3 and 4, high byte first, so 0x01 and
                        // 0x2C give 300. fValue gets this unsigned number with no scaling.
                        if (fmt == 2)
                            lValue = rData[3] * 256 + rData[4];
                        else
                            fValue = rData[3] * 256 + rData[4];

                        p.responseTime = nTimeOut;
                        p.rec = Protocol.ModbusByteToStr(rData, nRetry);
                        paraCheck = Var.LANNOTRA_SUCCESS;
                    }
                    else
                    {
                        p.responseTime = nTimeOut;
                        p.rec = Protocol.ModbusByteToStr(rData, nRetry);
                    }
                }
                else
                {
                    ushort uVal = 0;
                    paraCheck = ModFun.modReadInt(io, ref p, fun, Len, ref uVal);
                    if (paraCheck == Var.LANNOTRA_SUCCESS)
                    {
                        // The mapped read casts to short, so 0xFFFF becomes -1 in either output.
                        if (fmt == 2)
                            lValue = (short)uVal;
                        else
                            fValue = (short)uVal;

                        paraCheck = Var.LANNOTRA_SUCCESS;

                    }
                }


                //Output to console
                cfgOutput = string.Empty;
                // This runs whatever paraCheck holds, so after a failed read aoPattern receives
                // fValue or lValue as they were passed in.
                switch (fmt)
                {
                    case 0:
                        io.module.aoPattern[chIndex].fPowerOnValue = fValue;
                        io.module.aoPattern[chIndex].hPowerOnValue = 0;
                        cfgOutput = Var.formatString[fmt] + "," + fValue.ToString(Var.provider);
                        break;
                    case 1:
                        io.module.aoPattern[chIndex].fPowerOnValue = fValue;
                        io.module.aoPattern[chIndex].hPowerOnValue = 0;
                        cfgOutput = Var.formatString[fmt] + "," + fValue.ToString(Var.provider);
                        break;
                    case 2:
                        io.module.aoPattern[chIndex].fPowerOnValue = 0;
                        io.module.aoPattern[chIndex].hPowerOnValue = lValue;
                        cfgOutput = Var.formatString[fmt] + "," + lValue.ToString("X") + "h";
                        break;
                }

                io.UpdateDescr(ref io, p.cmdName, cfgOutput);
            }

            return paraCheck;
        }
        #endregion

        #region 讀寫安全輸出值

        /// <summary>
        /// Sets a channel's safe output value, taken from fValue for fmt 0 and 1 and from hValue
        /// for fmt 2. The ASCII command "~AA5" carries only the address and channel, and the value
        /// goes to three offline entries. Modbus writes register 0x60 + chIndex. p is replaced by a
        /// new CmdDebug.
        /// </summary>
        public static short SetSafeValue_AO(CIO io, ref CmdDebug p, short fmt, short chIndex, short hValue, float fValue)
        {
            short paraCheck = 0; //Parameter check
            short nRetry = 0;   //重試次數        
            short nTimeOut = 0; //Timeout for Return

            p = new CmdDebug("");
            p.cmdType = (sbyte)CmdDebug.DebugCmdType.DEBUG_CMD_AO_CONFIG_SET;
            if (chIndex == -1)
                p.cmdName = "CH0_AO_SAFE";
            else
                p.cmdName = Var.CHStr(chIndex) + "AO_SAFE";

            string cmd;
            string output;
            int cfgCmdIndex;
            string cfgCmd;
            ushort fun;
            string quitMsg;
            byte[] sData, rData;

            if (io.useProtocol < 1)
            {
                cmd = string.Empty;
                output = string.Empty;

                // Make cmd & Send cmd to IO
                if (io.module.moduleType == -1)
                {
                    // Only direct modules get a command: single-channel modules use "~AA5", with
                    // "0" appended for LC221, tDA1P1R1 and LC223, and multi-channel modules use
                    // "~AA5" with a channel digit. Converter modules and aoCh 3 leave cmd empty.
                    switch (io.module.aoCh)
                    {
                        case 1:
                            //LC-221A-IEC, LC-2h21L
                            if (io.module.ID == "LC221" || io.module.ID == "tDA1P1R1" || io.module.ID == "LC223")
                                cmd = string.Format("~{0:X2}50", io.netAddress);
                            else
                                cmd = string.Format("~{0:X2}5", io.netAddress);

                            break;
                        case 2:
                        case 4:
                        case 8:
                            cmd = string.Format("~{0:X2}5{1:X1}", io.netAddress, chIndex);
                            break;
                        case 3:
                            break;
                    }//Switch

                }
                p.cmd = cmd;

                if (io.hasOfflineCmdList && !io.module.remote8K) //has offline cmd && is not 8K
                {
                    cfgCmdIndex = -1;
                    string sTmp = string.Empty;
                    string sdata = string.Empty;

                    // The value text follows SetPowerOn_AO's rules except for fmt 2 on
                    // multi-channel modules. There only 87028C and IDs containing "22" use three
                    // digits of hValue & 0xFFF, and every other ID, 87024C included, uses four
                    // digits of hValue & 0xFFFF.
                    switch (io.module.aoCh)
                    {
                        case 2:
                        case 4:
                        case 8:
                            switch (fmt)
                            {
                                case 0:
                                    if (io.module.ID.IndexOf("22") >= 0 || io.module.ID == "87026")
                                    {
                                        sTmp = string.Format("{0:X1}{1}", chIndex, Utility.Float2Str(fValue, 2, 3));
                                    }
                                    else
                                    {
                                        if (fValue >= 0)
                                        {
                                            sTmp = string.Format("{0:X1}+{1}", chIndex, Utility.Float2Str(fValue, 2, 3));
                                        }
                                        else
                                        {
                                            sTmp = string.Format("{0:X1}{1}", chIndex, Utility.Float2Str(fValue, 2, 3));
                                        }
                                    }
                                    break;
                                case 1:
                                    sTmp = string.Format("{0:X1}+{1}", chIndex, Utility.Float2Str(fValue, 3, 2));
                                    break;
                                case 2:
                                    if (io.module.ID == "87028C")
                                        sTmp = string.Format("{0:X1}{1:X3}", chIndex, (hValue & 0xFFF));
                                    else
                                    {
                                        if (io.module.ID.IndexOf("22") >= 0)
                                            sTmp = string.Format("{0:X1}{1:X3}", chIndex, (hValue & 0xFFF));
                                        else
                                            sTmp = string.Format("{0:X1}{1:X4}", chIndex, (hValue & 0xFFFF));
                                    }
                                    break;
                            }
                            sdata = sTmp.Substring(1);
                            break;
                        case 1:
                            switch (fmt)
                            {
                                case 0:
                                    if (io.module.ID == "7021")
                                    {
                                        sTmp = string.Format("{0}", Utility.Float2Str(fValue, 2, 3));
                                        sdata = sTmp;
                                    }
                                    else if (io.module.ID == "7021A")
                                    {
                                        if (fValue >= 0)
                                        {
                                            sTmp = string.Format("+{0}", Utility.Float2Str(fValue, 2, 3));
                                        }
                                        else
                                        {
                                            sTmp = string.Format("{0}", Utility.Float2Str(fValue, 2, 3));
                                        }
                                        sdata = sTmp;
                                    }
                                    else if (io.module.ID == "LC221" || io.module.ID == "tDA1P1R1")
                                    {
                                        sTmp = string.Format("{0:X1}+{1}", chIndex, Utility.Float2Str(fValue, 2, 3));
                                        sdata = sTmp.Substring(1);
                                    }
                                    break;
                                case 1:
                                    if (io.module.ID == "LC221" || io.module.ID == "tDA1P1R1")
                                    {
                                        sTmp = string.Format("{0:X1}+{1}", chIndex, Utility.Float2Str(fValue, 3, 2));
                                        sdata = sTmp.Substring(1);
                                    }
                                    else
                                    {
                                        sTmp = string.Format("+{0}", Utility.Float2Str(fValue, 3, 2));
                                        sdata = sTmp;
                                    }
                                    break;
                                case 2:
                                    if (io.module.ID == "LC221" || io.module.ID == "tDA1P1R1")
                                    {
                                        sTmp = string.Format("{0:X1}{1:X4}", chIndex, (hValue & 0xFFFF));
                                        sdata = sTmp.Substring(1);
                                    }
                                    else
                                    {
                                        sTmp = string.Format("{0:X3}", (hValue & 0xFFF));
                                        sdata = sTmp;
                                    }
                                    break;
                            }
                            break;

                        case 3:
                            break;
                    }

                    cfgCmd = string.Empty;

                    // All three entries are written for every module. The compare entry gets
                    // sdata, without the channel digit, while the EEP entry ("6S" prefix) and the
                    // FOR_SAFE entry get sTmp.
                    cfgCmd = string.Format("CH{0}_COMPARE_AO_SAFE_VALUE", chIndex);
                    io.SetCmd(ref cfgCmdIndex, string.Format("{0:X2}", Convert.ToByte('#')), cfgCmd, sdata, ref output);

                    cfgCmd = string.Format("CH{0}_AO_SAFE_VALUE_EEP", chIndex);
                    io.SetCmd(ref cfgCmdIndex, string.Format("{0:X2}", Convert.ToByte('~')), cfgCmd, "6S" + sTmp, ref output);

                    cfgCmd = string.Format("CH{0}_AO_FOR_SAFE", chIndex);
                    io.SetCmd(ref cfgCmdIndex, string.Format("{0:X2}", Convert.ToByte('#')), cfgCmd, sTmp, ref output);

                    // quitMsg is the format name and the value; fmt 2 prints hValue in hex without
                    // the "h" suffix the getters add. It is stored as the description at the entry
                    // index left by the last SetCmd call.
                    quitMsg = string.Empty;
                    switch (fmt)
                    {
                        case 0:
                            quitMsg = Var.formatString[fmt] + "," + fValue.ToString(Var.provider);
                            break;
                        case 1:
                            quitMsg = Var.formatString[fmt] + "," + fValue.ToString(Var.provider);
                            break;
                        case 2:
                            quitMsg = Var.formatString[fmt] + "," + hValue.ToString("X");
                            break;
                    }

                    if (cfgCmdIndex >= 0)
                        io.cmdDescList[cfgCmdIndex] = cfgCmd + " = " + quitMsg;

                    output = "!01";
                    if (cfgCmdIndex < 0)
                        paraCheck = (short)ErrCode.PARACHECK_ERR;
                    else
                        paraCheck = Var.LANNOTRA_SUCCESS;
                }

                if (!io.isOffline)
                {
                    paraCheck = IOAPI.doDCONCmd(io, p, ref nRetry, p.cmd, ref output, ref nTimeOut);
                }

                if (paraCheck == Var.LANNOTRA_SUCCESS)
                {
                    p.responseTime = nTimeOut;
                    p.rec = output;
                    // Only a reply starting with "!" counts as success, as in SetPowerOn_AO.
                    if ((output.Substring(0, 1) == "!"))
                    {

                        return Var.LANNOTRA_SUCCESS;

                    }
                    else
                    {
                        return (short)ErrCode.ERR_CommandError;
                    }
                }
                else
                {
                    return paraCheck;
                }

            }
            else
            {
                // On Modbus the command is named …AO_FOR_SAFE. GetModbusCmd fills fun first and
                // Len second, and in the mapped branch Len is modWriteInt's target.
                if (chIndex == -1) p.cmdName = "CH0_AO_FOR_SAFE"; else
                    p.cmdName = Var.CHStr(chIndex) + "AO_FOR_SAFE";

                fun = 0x06;
                ushort Len = 0x00;

                if (!ModbusTool.GetModbusCmd(io, ref p, chIndex, 1, ref fun, ref Len))
                {
                    Document.TLog(io.module.ID, p.cmdName + " not supported");
                    // The unmapped fallback for 7016 writes fValue × 1000 to register 0x00C0, the
                    // same register as its power-on fallback. Others write to 0x0060 + chIndex, so
                    // channel 2 gives "00 62". The value is fValue cast to ushort for fmt 0 or
                    // hValue otherwise, split into high and low bytes.
                    if (io.module.ID.IndexOf("7016") >= 0)
                    {
                        p.cmd = string.Format("{0:X2} {1:X2} 00 C0 {2:X2} {3:X2}", io.netAddress, fun, (short)(fValue * 1000) / 256, (short)(fValue * 1000) % 256);
                    }
                    else
                    {
                        if (fmt == 0)
                            p.cmd = string.Format("{0:X2} {1:X2} 00 {2:X2} {3:X2} {4:X2}", io.netAddress, fun, (0x60 + chIndex), (ushort)fValue / 256, (ushort)fValue % 256);
                        else
                            p.cmd = string.Format("{0:X2} {1:X2} 00 {2:X2} {3:X2} {4:X2}", io.netAddress, fun, (0x60 + chIndex), hValue / 256, hValue % 256);
                    }
                    sData = Protocol.ModbusStrToByte(p.cmd);
                    rData = new byte[1024];
                    paraCheck = IOAPI.doModbusCmd(io, p, (short)sData.Length, sData, ref nRetry, rData, ref nTimeOut);
                    if (paraCheck == Var.LANNOTRA_SUCCESS)
                    {
                        p.responseTime = nTimeOut;
                        p.rec = Protocol.ModbusByteToStr(rData, nRetry);
                        paraCheck = Var.LANNOTRA_SUCCESS;
                    }
                    else
                    {
                        p.responseTime = nTimeOut;
                        p.rec = Protocol.ModbusByteToStr(rData, nRetry);
                    }
                }
                else
                {
                    if (fmt == 0)
                        paraCheck = ModFun.modWriteInt(io, ref p, Len, (short)fValue);
                    else
                        paraCheck = ModFun.modWriteInt(io, ref p, Len, hValue);
                }
                return paraCheck;
            }
        }

        /// <summary>
        /// Reads a channel's safe output value into fValue (fmt 0 and 1) or lValue (fmt 2). It
        /// follows GetPowerOn_AO but uses the "~AA4" command, the …SAFE entries and register 0x60 +
        /// chIndex. p is replaced by a new CmdDebug.
        /// </summary>
        public static short GetSafeValue_AO(CIO io, ref CmdDebug p, short fmt, short chIndex, ref float fValue, ref int lValue)
        {
            short paraCheck = 0; //Parameter check
            short nRetry = 0;   //重試次數        
            short nTimeOut = 0; //Timeout for Return
            string output = string.Empty;
            string outputs = string.Empty;

            p = new CmdDebug("");
            p.cmdType = (sbyte)CmdDebug.DebugCmdType.DEBUG_CMD_AO_CONFIG_GET;

            if (chIndex == -1) p.cmdName = "CH0_AO_SAFE"; else p.cmdName = Var.CHStr(chIndex) + "AO_SAFE";

            string cmd_h;
            int cfgCmdIndex;
            string cfgCmd, sTemp, sdata, cfgOutput;
            if (io.useProtocol < 1)
            {
                cmd_h = string.Empty;
                output = string.Empty;

                //Make cmd & Send cmd to IO
                if (io.module.moduleType == -1)
                {
                    // Direct modules use "~AA4": with "0" for LC221, tDA1P1R1 and LC223, plain for
                    // other single-channel modules, or with a channel digit for 2, 4 and 8
                    // channels. Converter modules and aoCh 3 leave cmd_h empty.
                    switch (io.module.aoCh)
                    {
                        case 1:
                            //LC-221A-IEC, LC-2h21L
                            if (io.module.ID == "LC221" || io.module.ID == "tDA1P1R1" || io.module.ID == "LC223")
                                cmd_h = string.Format("~{0:X2}40", io.netAddress);
                            else
                                cmd_h = string.Format("~{0:X2}4", io.netAddress);
                            break;
                        case 2:
                        case 4:
                        case 8:
                            cmd_h = string.Format("~{0:X2}4{1:X1}", io.netAddress, chIndex);
                            break;
                        case 3:
                            break;
                    }//Switch

                }

                p.cmd = cmd_h;

                // The offline reply is "!", the address, and the CHn_AO_FOR_SAFE entry with its
                // ends cut. IDs containing "7021", whose entries are rebuilt below without a
                // channel digit, lose two leading and three trailing characters; the rest lose
                // three and three.
                if (io.hasOfflineCmdList && !io.module.remote8K) //has offline cmd && is not 8K
                {
                    cfgCmdIndex = -1;
                    cfgCmd = string.Format("CH{0}_AO_FOR_SAFE", chIndex);
                    sTemp = io.GetCmd(cfgCmd, ref cfgCmdIndex);
                    if (sTemp == string.Empty || cfgCmdIndex < 0)
                        paraCheck = (short)ErrCode.PARACHECK_ERR;
                    else
                    {
                        outputs = "!";
                        if (io.module.ID.IndexOf("7021") >= 0)
                        {
                            sdata = sTemp.Substring(2, sTemp.Length - 5);
                        }
                        else
                        {
                            sdata = sTemp.Substring(3, sTemp.Length - 6);
                        }
                        output = string.Format("{0}{1:X2}{2}", outputs, io.netAddress, sdata);
                        paraCheck = Var.LANNOTRA_SUCCESS;
                    }

                }

                if (!io.isOffline)
                {
                    paraCheck = IOAPI.doDCONCmd(io, p, ref nRetry, p.cmd, ref output, ref nTimeOut);
                }

                if (paraCheck == Var.LANNOTRA_SUCCESS)
                {
                    p.responseTime = nTimeOut;
                    p.rec = output;

                    // fmt 2 requires at least 3 characters and parses everything after offset 3 as
                    // signed 16-bit hex. Other formats need at least 7 characters and parse a
                    // float with Var.provider.
                    if (output[0] == '!')
                    {
                        if (fmt == 2)
                        {
                            if (output.Length < 3)
                                return (short)ErrCode.ERR_ResponseLength;
                            lValue = Convert.ToInt16(output.Substring(3), 16);
                        }
                        else
                        {
                            if (output.Length < 7)
                                return (short)ErrCode.ERR_ResponseLength;
                            fValue = Convert.ToSingle(output.Substring(3), Var.provider);
                        }

                        // Sync command file
                        if (io.hasOfflineCmdList && !io.module.remote8K)
                        {
                            // The reply body is written back into the compare, EEP ("7E6S" prefix)
                            // and FOR_SAFE entries, each only if GetCmd finds it, in the same
                            // forms as GetPowerOn_AO uses. Then aoPattern's safe-value pair and
                            // the description are updated for a non-negative chIndex.
                            cfgCmdIndex = -1;
                            sTemp = string.Empty;
                            sdata = output.Substring(3);
                            outputs = string.Empty;

                            cfgCmdIndex = -1;
                            sTemp = string.Format("CH{0}_COMPARE_AO_SAFE_VALUE", chIndex);
                            cfgCmd = io.GetCmd(sTemp, ref cfgCmdIndex);
                            if (cfgCmdIndex >= 0)
                            {
                                cfgCmd = "23" + sdata + "3EF";
                                outputs = io.UpdateCmd(ref cfgCmdIndex, sTemp, cfgCmd);
                            }

                            cfgCmdIndex = -1;
                            sTemp = string.Format("CH{0}_AO_SAFE_VALUE_EEP", chIndex);
                            cfgCmd = io.GetCmd(sTemp, ref cfgCmdIndex);
                            if (cfgCmdIndex >= 0)
                            {
                                if (io.module.ID.IndexOf("7021") >= 0)
                                {
                                    cfgCmd = "7E6S" + sdata + "21P";
                                }
                                else
                                {
                                    cfgCmd = "7E6S" + chIndex.ToString() + sdata + "21P";
                                }

                                outputs = io.UpdateCmd(ref cfgCmdIndex, sTemp, cfgCmd);
                            }

                            cfgCmdIndex = -1;
                            sTemp = string.Format("CH{0}_AO_FOR_SAFE", chIndex);
                            cfgCmd = io.GetCmd(sTemp, ref cfgCmdIndex);
                            if (cfgCmdIndex >= 0)
                            {
                                if (io.module.ID.IndexOf("7021") >= 0)
                                {
                                    cfgCmd = "23" + sdata + "3EF";
                                }
                                else
                                {
                                    cfgCmd = "23" + chIndex.ToString() + sdata + "3EF";
                                }


                                outputs = io.UpdateCmd(ref cfgCmdIndex, sTemp, cfgCmd);
                            }

                            cfgOutput = string.Empty;

                            if (chIndex >= 0)
                            switch (fmt)
                            {
                                case 0:
                                    io.module.aoPattern[chIndex].fSafeValue = fValue;
                                    io.module.aoPattern[chIndex].hSafeValue = 0;
                                    cfgOutput = Var.formatString[fmt] + "," + fValue.ToString(Var.provider);
                                    break;
                                case 1:
                                    io.module.aoPattern[chIndex].fSafeValue = fValue;
                                    io.module.aoPattern[chIndex].hSafeValue = 0;
                                    cfgOutput = Var.formatString[fmt] + "," + fValue.ToString(Var.provider);
                                    break;
                                case 2:
                                    io.module.aoPattern[chIndex].fSafeValue = 0;
                                    io.module.aoPattern[chIndex].hSafeValue = lValue;
                                    cfgOutput = Var.formatString[fmt] + "," + lValue.ToString("X") + "h";
                                    break;

                            }

                            io.UpdateDescr(ref io, sTemp, cfgOutput);
                        }
                        paraCheck = Var.LANNOTRA_SUCCESS;
                    }
                    else
                        paraCheck = (short)ErrCode.ERR_CommandError;
                }
            }
            else
            {
                // On Modbus the command is named …AO_FOR_SAFE, with defaults fun 0x03 and Len 0x00
                // that are replaced when GetModbusCmd finds a mapping.
                p.cmdType = (sbyte)CmdDebug.DebugCmdType.DEBUG_CMD_AO_CONFIG_GET;
                if (chIndex == -1) p.cmdName = "CH0_AO_FOR_SAFE"; else
                    p.cmdName = Var.CHStr(chIndex) + "AO_FOR_SAFE";

                ushort fun = 0x03;
                ushort Len = 0x00;

                //Get Function code and address mapping table
                if (!ModbusTool.GetModbusCmd(io, ref p, chIndex, 1, ref fun, ref Len))
                {
                    Document.TLog(io.module.ID, p.cmdName + " not supported");

                    // The unmapped fallback reads register 0x0060 + chIndex. 7021A, LC221,
                    // tDA1P1R1 and LC223 are forced to channel 0, so they read 0x0060 and update
                    // aoPattern[0]. The value is taken from bytes 3 and 4, high byte first, as an
                    // unsigned number.
                    if (io.module.ID == "7021A" || io.module.ID == "LC221" ||
                        io.module.ID == "tDA1P1R1" || io.module.ID == "LC223")
                        chIndex = 0;

                    p.cmd = string.Format("{0:X2} {1:X2} 00 {2:X2} 00 01", io.netAddress, fun, (0x60 + chIndex));

                    byte[] sData = Protocol.ModbusStrToByte(p.cmd);
                    byte[] rData = new byte[1024];
                    paraCheck = IOAPI.doModbusCmd(io, p, (short)sData.Length, sData, ref nRetry, rData, ref nTimeOut);
                    if (paraCheck == Var.LANNOTRA_SUCCESS)
                    {
                        if (fmt == 2)
                            lValue = rData[3] * 256 + rData[4];
                        else
                            fValue = rData[3] * 256 + rData[4];

                        p.responseTime = nTimeOut;
                        p.rec = Protocol.ModbusByteToStr(rData, nRetry);
                        paraCheck = Var.LANNOTRA_SUCCESS;
                    }
                    else
                    {
                        p.responseTime = nTimeOut;
                        p.rec = Protocol.ModbusByteToStr(rData, nRetry);
                    }
                }
                else
                {
                    ushort sVal = 0x00;
                    paraCheck = ModFun.modReadInt(io, ref p, fun, Len, ref sVal);
                    if (paraCheck == Var.LANNOTRA_SUCCESS)
                    {
                        if (fmt == 2)
                            lValue = (short)sVal;
                        else
                            fValue = (short)sVal;
                    }
                }

                // This runs whatever paraCheck holds. Unlike the ASCII branch, fValue is formatted
                // with plain ToString(), so the current culture decides the decimal separator.
                cfgOutput = string.Empty;
                switch (fmt)
                {
                    case 0:

                        io.module.aoPattern[chIndex].fSafeValue = fValue;
                        io.module.aoPattern[chIndex].hSafeValue = 0;
                        cfgOutput = Var.formatString[fmt] + "," + fValue.ToString();
                        break;
                    case 1:
                        io.module.aoPattern[chIndex].fSafeValue = fValue;
                        io.module.aoPattern[chIndex].hSafeValue = 0;
                        cfgOutput = Var.formatString[fmt] + "," + fValue.ToString();
                        break;
                    case 2:
                        io.module.aoPattern[chIndex].fSafeValue = 0;
                        io.module.aoPattern[chIndex].hSafeValue = lValue;
                        cfgOutput = Var.formatString[fmt] + "," + lValue.ToString("X") + "h";
                        break;
                }

                io.UpdateDescr(ref io, p.cmdName, cfgOutput);
            }

            return paraCheck;
        }

        #endregion

        #region 讀寫Type DI + SR

        /// <summary>
        /// Sets a channel's range type code (tt) and slew rate (slw). Over ASCII both go in one
        /// "$AA9" command. Over Modbus they are two separate writes, and a failed type-code
        /// write is reported even when the slew-rate write succeeds.
        /// </summary>
        public static short SetAOTypeSlew(CIO io, ref CmdDebug p, short chIndex, byte tt, byte slw)
        {
            short nRetry = 0;   //重試次數        
            short nTimeOut = 0; //Timeout for Return
            short paraCheck = 0; //Parameter check

            p.cmdType = (sbyte)CmdDebug.DebugCmdType.DEBUG_CMD_AO_CONFIG_SET;
            p.cmdName = Var.CHStr(chIndex) + "RANGE_SLEW";

            string output_h;
            string output;

            int cfgCmdIndex;
            string cfgCmd;
            string sTemp;

            ushort fun, Len;
            byte[] sData, rData;


            if (io.useProtocol < 1)
            {
                output_h = string.Empty;
                output = string.Empty;

                if (io.module.moduleType == -1)
                {
                    // Only direct modules get a command. The channel is printed in decimal, tt as
                    // two hex digits when it is 48 or more and as one otherwise, and slw as one
                    // hex digit. Address 1, channel 0, tt 0x32 and slw 3 give "$0190323", and tt 5
                    // gives "$019053".
                    if (tt >= 48)
                        output_h = string.Format("${0:X2}9{1}{2:X2}{3:X1}", io.netAddress, chIndex, (tt & 0xFF), (slw & 0xFF));
                    else
                        output_h = string.Format("${0:X2}9{1}{2:X1}{3:X1}", io.netAddress, chIndex, (tt & 0xFF), (slw & 0xFF));
                }

                p.cmd = output_h;

                // Offline, the command without its first three characters is stored as
                // CHn_SET_RANGE_SLEW, with the lead character passed as its code in two hex
                // digits, so "$0190323" stores "90323".
                if (io.hasOfflineCmdList && !io.module.remote8K) //has offline cmd && is not 8K
                {
                    cfgCmdIndex = -1;
                    cfgCmd = "";

                    cfgCmd = output_h.Substring(3);
                    sTemp = string.Empty;
                    sTemp = string.Format("CH{0}_SET_RANGE_SLEW", chIndex);
                    io.SetCmd(ref cfgCmdIndex, string.Format("{0:X2}", Convert.ToByte(output_h[0])), sTemp, cfgCmd, ref output);

                    if (cfgCmdIndex < 0)
                        paraCheck = (short)ErrCode.PARACHECK_ERR;
                    else
                        paraCheck = Var.LANNOTRA_SUCCESS;
                }

                if (!io.isOffline)
                {
                    paraCheck = IOAPI.doDCONCmd(io, p, ref nRetry, p.cmd, ref output, ref nTimeOut);
                }

                if (paraCheck == Var.LANNOTRA_SUCCESS)
                {
                    p.responseTime = nTimeOut;
                    p.rec = output;

                    // Only a reply starting with "!" is accepted.
                    if ((output.Substring(0, 1)) == "!")
                    {
                        return Var.LANNOTRA_SUCCESS;

                    }
                    else
                    {
                        return (short)ErrCode.ERR_CommandError;
                    }
                }
                else
                {
                    return paraCheck;
                }
            }
            else
            {
                // p is replaced before each of the two writes, so on return it describes the
                // slew-rate write only. A chIndex below 0 is named AO_TYPE_CODE and treated as
                // channel 0 for both writes.
                fun = 0x03;
                Len = 0x00;

                p = new CmdDebug("");
                p.cmdType = (sbyte)CmdDebug.DebugCmdType.DEBUG_CMD_AO_CONFIG_SET;
                if (chIndex < 0)
                {
                    p.cmdName = "AO_TYPE_CODE";
                    chIndex = 0;
                }
                else
                {
                    p.cmdName = Var.CHStr(chIndex) + "AO_TYPE_CODE";
                }


                //Get Function code and address mapping table
                if (!ModbusTool.GetModbusCmd(io, ref p, chIndex, 1, ref fun, ref Len))
                {
                    Document.TLog(io.module.ID, p.cmdName + " not supported");
                    // && binds tighter than ||, so the middle test means "ID contains 026 and is
                    // not Z2026": 87026 matches and Z2026 does not. Matching IDs write tt through
                    // modWriteInt to 0x100 + chIndex for 7024U and 7024UD, or to 0x1A0 + chIndex
                    // otherwise. Channel 1 gives 0x101 or 0x1A1.
                    if (io.module.ID == "LC221" || io.module.ID == "tDA1P1R1" || io.module.ID.IndexOf("026") >= 0 &&
                        io.module.ID != "Z2026" || io.module.ID == "ZT-2024" || io.module.ID == "7024U" || io.module.ID == "7024UD" || io.module.ID == "XV310")
                    {
                        fun = 0x03;
                        if (io.module.ID == "7024U" || io.module.ID == "7024UD")
                        {
                            Len = (ushort)(0x100 + chIndex);
                        }
                        else
                        {
                            Len = (ushort)(0x1A0 + chIndex);
                        }

                        paraCheck = ModFun.modWriteInt(io, ref p, Len, tt);
                    }
                    else
                    {
                        //Universal modbus rtu over analog output module
                        fun = 0x46;
                        // Other modules get a raw function-0x46 frame: the address, 0x46, fixed
                        // bytes 08 00, the channel and tt. Address 1, channel 1 and tt 0x32 give
                        // "01 46 08 00 01 32".
                        p.cmd = string.Format("{0:X2} {1:X2} 08 00 {2:X2} {3:X2}", io.netAddress, fun, chIndex, (tt & 0xFF));

                        sData = Protocol.ModbusStrToByte(p.cmd);
                        rData = new byte[1024];
                        paraCheck = IOAPI.doModbusCmd(io, p, (short)sData.Length, sData, ref nRetry, rData, ref nTimeOut);

                        if (paraCheck == Var.LANNOTRA_SUCCESS)
                        {
                            p.responseTime = nTimeOut;
                            p.rec = Protocol.ModbusByteToStr(rData, nRetry);
                            paraCheck = Var.LANNOTRA_SUCCESS;
                        }
                        else
                        {
                            p.responseTime = nTimeOut;
                            p.rec = Protocol.ModbusByteToStr(rData, nRetry);
                        }
                    }
                }
                else
                {
                    // A mapping to function 0x46 still goes through the raw frame; any other
                    // mapping writes tt to Len.
                    if (fun == 0x46)
                    {
                        //Universal modbus rtu over analog output module
                        p.cmd = string.Format("{0:X2} {1:X2} 08 00 {2:X2} {3:X2}", io.netAddress, fun, chIndex, (tt & 0xFF));

                        sData = Protocol.ModbusStrToByte(p.cmd);
                        rData = new byte[1024];
                        paraCheck = IOAPI.doModbusCmd(io, p, (short)sData.Length, sData, ref nRetry, rData, ref nTimeOut);

                        if (paraCheck == Var.LANNOTRA_SUCCESS)
                        {
                            p.responseTime = nTimeOut;
                            p.rec = Protocol.ModbusByteToStr(rData, nRetry);
                            paraCheck = Var.LANNOTRA_SUCCESS;
                        }
                        else
                        {
                            p.responseTime = nTimeOut;
                            p.rec = Protocol.ModbusByteToStr(rData, nRetry);
                        }

                    }
                    else
                    {
                        paraCheck = ModFun.modWriteInt(io, ref p, Len, tt);
                    }
                }



                // The type-code result is kept so the final status can report it after the slew
                // write.
                short typeCheck = paraCheck;
                p = new CmdDebug("");
                p.cmdType = (sbyte)CmdDebug.DebugCmdType.DEBUG_CMD_AO_CONFIG_SET;
                if (chIndex < 0)
                {
                    p.cmdName = "AO_SLEW_RATE";
                    chIndex = 0; //AO0 SR as attributne
                }
                else
                {
                    p.cmdName = Var.CHStr(chIndex) + "AO_SLEW_RATE";
                }


                //Get Function code and address mapping table
                if (!ModbusTool.GetModbusCmd(io, ref p, chIndex, 1, ref fun, ref Len))
                {
                    Document.TLog(io.module.ID, p.cmdName + " not supported");
                    if (io.module.ID == "LC221" || io.module.ID == "tDA1P1R1" ||
                        io.module.ID.IndexOf("026") >= 0 && io.module.ID != "Z2026" ||
                        io.module.ID == "ZT-2024" || io.module.ID == "7024U" || io.module.ID == "7024UD" || io.module.ID == "XV310")
                    {
                        // The fallback slew register is 0x120 + chIndex for the same ID group, so
                        // channel 1 gives 0x121. Other modules send 0x46 with fixed byte 34,
                        // adding the channel only when aoCh is 2: "01 46 34 00 03" versus "01 46
                        // 34 03".
                        fun = 0x03;
                        Len = (ushort)(0x120 + chIndex);
                        paraCheck = ModFun.modWriteInt(io, ref p, Len, slw);
                    }
                    else
                    {
                        fun = 0x46;

                        if (io.module.aoCh == 2)
                            p.cmd = string.Format("{0:X2} {1:X2} 34 {2:X2} {3:X2}", io.netAddress, fun, chIndex, (slw & 0xFF));
                        else
                            p.cmd = string.Format("{0:X2} {1:X2} 34 {2:X2}", io.netAddress, fun, (slw & 0xFF));

                        sData = Protocol.ModbusStrToByte(p.cmd);
                        rData = new byte[1024];
                        paraCheck = IOAPI.doModbusCmd(io, p, (short)sData.Length, sData, ref nRetry, rData, ref nTimeOut);

                        if (paraCheck == Var.LANNOTRA_SUCCESS)
                        {
                            p.responseTime = nTimeOut;
                            p.rec = Protocol.ModbusByteToStr(rData, nRetry);
                            paraCheck = Var.LANNOTRA_SUCCESS;
                        }
                        else
                        {
                            p.responseTime = nTimeOut;
                            p.rec = Protocol.ModbusByteToStr(rData, nRetry);
                        }

                    }
                }
                else
                {
                    if (fun == 0x46)
                    {
                        if (io.module.aoCh == 2)
                            p.cmd = string.Format("{0:X2} {1:X2} 34 {2:X2} {3:X2}", io.netAddress, fun, chIndex, (slw & 0xFF));
                        else
                            p.cmd = string.Format("{0:X2} {1:X2} 34 {2:X2}", io.netAddress, fun, (slw & 0xFF));

                        sData = Protocol.ModbusStrToByte(p.cmd);
                        rData = new byte[1024];
                        paraCheck = IOAPI.doModbusCmd(io, p, (short)sData.Length, sData, ref nRetry, rData, ref nTimeOut);

                        if (paraCheck == Var.LANNOTRA_SUCCESS)
                        {
                            p.responseTime = nTimeOut;
                            p.rec = Protocol.ModbusByteToStr(rData, nRetry);
                            paraCheck = Var.LANNOTRA_SUCCESS;
                        }
                        else
                        {
                            p.responseTime = nTimeOut;
                            p.rec = Protocol.ModbusByteToStr(rData, nRetry);
                        }

                    }
                    else
                    {
                        paraCheck = ModFun.modWriteInt(io, ref p, Len, slw);
                    }

                }
                if (paraCheck == Var.LANNOTRA_SUCCESS)
                    paraCheck = typeCheck;
            }

            return paraCheck;
        }

        /// <summary>
        /// Reads a channel's tt and slw. ASCII takes both from one reply, while Modbus reads them
        /// separately as SetAOTypeSlew writes them. The results also feed aoPattern's TypeCode,
        /// SlewRate, TypeDesc and SlewDesc and the description text.
        /// </summary>
        public static short GetAOTypeSlew(CIO io, ref CmdDebug p, short chIndex, ref byte tt, ref byte slw)
        {
            short nRetry = 0;   //重試次數        
            short nTimeOut = 0; //Timeout for Return
            short paraCheck = 0; //Parameter check
            string output_h = string.Empty;
            string output = string.Empty;
            string outputs = string.Empty;

            p.cmdType = (sbyte)CmdDebug.DebugCmdType.DEBUG_CMD_AO_CONFIG_GET;

            p.cmdName = Var.CHStr(chIndex) + "RANGE_SLEW";

            string cmd;
            int cfgCmdIndex;
            string cfgCmd, sTemp, sdata, cfgOutput;
            if (io.useProtocol < 1)
            {
                output_h = string.Empty;
                output = string.Empty;

                //Make cmd & Send cmd to IO
                if (io.module.moduleType == -1)
                {
                    // Direct modules send "$AA9" with a channel digit. Converter modules send
                    // "$AAS", then the slot, "C", the channel and "B".
                    output_h = string.Format("${0:X2}9{1:X1}", io.netAddress, chIndex);
                }
                else
                {
                    output_h = string.Format("${0:X2}S{1:X1}C{2:X1}B", io.netAddress, io.slotLocate, chIndex);
                }

                p.cmd = output_h;

                // The offline reply is the lead character decoded from the two hex digits before
                // the CHn_SET_RANGE_SLEW entry's last character, then the address, then three
                // characters from offset 4 for 87026P or two otherwise.
                if (io.hasOfflineCmdList && !io.module.remote8K) //has offline cmd && is not 8K
                {
                    cfgCmdIndex = -1;
                    sTemp = string.Format("CH{0}_SET_RANGE_SLEW", chIndex);
                    outputs = io.GetCmd(sTemp, ref cfgCmdIndex);
                    if (outputs == string.Empty || cfgCmdIndex < 0)
                        paraCheck = (short)ErrCode.PARACHECK_ERR;
                    else
                    {
                        sTemp = Convert.ToChar(Convert.ToByte(outputs.Substring(outputs.Length - 3, 2), 16)).ToString();
                        sdata = string.Empty;

                        if (io.module.ID == "87026P")
                            sdata = outputs.Substring(4, 3);
                        else
                            sdata = outputs.Substring(4, 2);

                        output = string.Format("{0}{1:X2}{2}", sTemp, io.netAddress, sdata);
                        paraCheck = Var.LANNOTRA_SUCCESS;
                    }
                }

                if (!io.isOffline)
                {
                    paraCheck = IOAPI.doDCONCmd(io, p, ref nRetry, p.cmd, ref output, ref nTimeOut);
                }

                if (paraCheck == Var.LANNOTRA_SUCCESS)
                {
                    p.responseTime = nTimeOut;
                    p.rec = output;

                    // 87026P replies carry tt as two hex digits at offset 3 and slw as one digit
                    // at offset 5; other replies carry one digit each at offsets 3 and 4. For
                    // example, "!0132" gives tt 3 and slw 2.
                    if (output[0] == '!')
                    {
                        if (io.module.ID == "87026P")
                        {
                            tt = Convert.ToByte(output.Substring(3, 2), 16);
                            slw = Convert.ToByte(output.Substring(5, 1), 16);
                        }
                        else
                        {
                            tt = Convert.ToByte(output.Substring(3, 1), 16);
                            slw = Convert.ToByte(output.Substring(4, 1), 16);
                        }

                        // Sync command file
                        if (io.hasOfflineCmdList && !io.module.remote8K)
                        {
                            cfgCmdIndex = -1;
                            sTemp = string.Empty;
                            sTemp = string.Format("CH{0}_SET_RANGE_SLEW", chIndex);
                            outputs = io.GetCmd(sTemp, ref cfgCmdIndex);
                            sdata = output.Substring(3);
                            // The entry is rewritten as "249", the decimal channel, the reply body
                            // and "21F".
                            cfgCmd = "249" + chIndex + sdata + "21F";
                            cmd = io.UpdateCmd(ref cfgCmdIndex, sTemp, cfgCmd);

                            cfgOutput = string.Empty;

                            io.module.aoPattern[chIndex].TypeCode = tt;
                            io.module.aoPattern[chIndex].SlewRate = slw;
                            // gsRangeCode is indexed by tt % 48 + 48, so tt 0x30 and tt 0 both
                            // give index 48 and tt 0x32 gives 50. A tt % 48 below 2 selects
                            // gsSlewRate_Current and anything else selects gsSlewRate_Voltage,
                            // both indexed by slw.
                            io.module.aoPattern[chIndex].TypeDesc = Var.gsRangeCode[tt % 48 + 48];

                            if (tt % 48 < 2)
                            {
                                cfgOutput = string.Format("[{0:X2}h]{1}, [{2:X2}h]{3}", tt, Var.gsRangeCode[tt % 48 + 48], slw, Var.gsSlewRate_Current[slw]);
                                io.module.aoPattern[chIndex].SlewDesc = Var.gsSlewRate_Current[slw];
                            }
                            else
                            {
                                cfgOutput = string.Format("[{0:X2}h]{1}, [{2:X2}h]{3}", tt, Var.gsRangeCode[tt % 48 + 48], slw, Var.gsSlewRate_Voltage[slw]);
                                io.module.aoPattern[chIndex].SlewDesc = Var.gsSlewRate_Voltage[slw];
                            }

                            io.UpdateDescr(ref io, sTemp, cfgOutput);
                        }
                        paraCheck = Var.LANNOTRA_SUCCESS;
                    }
                    else
                        paraCheck = (short)ErrCode.ERR_CommandError;
                }
            }
            else
            {
                // Modbus reads tt first under AO_TYPE_CODE, with a chIndex below 0 treated as 0,
                // and then slw under AO_SLEW_RATE; p is replaced before each read.
                ushort fun = 0x03;
                ushort Len = 0x00;
                string quitMsg = string.Empty;

                p = new CmdDebug("");
                p.cmdType = (sbyte)CmdDebug.DebugCmdType.DEBUG_CMD_AO_CONFIG_GET;
                if (chIndex < 0)
                {
                    p.cmdName = "AO_TYPE_CODE";
                    chIndex = 0;
                }
                else
                {
                    p.cmdName = Var.CHStr(chIndex) + "AO_TYPE_CODE";
                }


                //Get Function code and address mapping table
                if (!ModbusTool.GetModbusCmd(io, ref p, chIndex, 1, ref fun, ref Len))
                {
                    Document.TLog(io.module.ID, p.cmdName + " not supported");
                    // For the same ID group as in SetAOTypeSlew, the fallback reads 0x100 +
                    // chIndex (7024U, 7024UD) or 0x1A0 + chIndex and keeps the low byte as tt.
                    // Other modules send the 0x46 frame with fixed bytes 07 00 and the channel,
                    // and take tt from reply byte 3.
                    if (io.module.ID == "LC221" || io.module.ID == "tDA1P1R1" || io.module.ID.IndexOf("026") >= 0 &&
                        io.module.ID != "Z2026" || io.module.ID == "ZT-2024" || io.module.ID == "7024U" || io.module.ID == "7024UD" || io.module.ID == "XV310")
                    {
                        fun = 0x03;
                        if (io.module.ID == "7024U" || io.module.ID == "7024UD")
                        {
                            Len = (ushort)(0x100 + chIndex);
                        }
                        else
                        {
                            Len = (ushort)(0x1A0 + chIndex);
                        }
                        ushort uVal = 0;
                        paraCheck = ModFun.modReadInt(io, ref p, fun, Len, ref uVal);
                        if (paraCheck == Var.LANNOTRA_SUCCESS)
                        {
                            tt = (byte)uVal;
                        }
                    }
                    else
                    {
                        //Universal modbus rtu over analog output module
                        if (chIndex < 0) chIndex = 0;
                        fun = 0x46;
                        p.cmd = string.Format("{0:X2} {1:X2} 07 00 {2:X2}", io.netAddress, fun, chIndex);
                        byte[] sData = Protocol.ModbusStrToByte(p.cmd);
                        byte[] rData = new byte[1024];
                        paraCheck = IOAPI.doModbusCmd(io, p, (short)sData.Length, sData, ref nRetry, rData, ref nTimeOut);

                        if (paraCheck == Var.LANNOTRA_SUCCESS)
                        {
                            tt = rData[3];

                            p.responseTime = nTimeOut;
                            p.rec = Protocol.ModbusByteToStr(rData, nRetry);
                            paraCheck = Var.LANNOTRA_SUCCESS;
                        }
                        else
                        {
                            p.responseTime = nTimeOut;
                            p.rec = Protocol.ModbusByteToStr(rData, nRetry);
                        }
                    }
                }
                else
                {
                    if (fun == 0x46) //Extended Modbus RTU
                    {
                        //Universal modbus rtu over analog output module
                        if (chIndex < 0) chIndex = 0;
                        fun = 0x46;
                        p.cmd = string.Format("{0:X2} {1:X2} 07 00 {2:X2}", io.netAddress, fun, chIndex);
                        byte[] sData = Protocol.ModbusStrToByte(p.cmd);
                        byte[] rData = new byte[1024];
                        paraCheck = IOAPI.doModbusCmd(io, p, (short)sData.Length, sData, ref nRetry, rData, ref nTimeOut);

                        if (paraCheck == Var.LANNOTRA_SUCCESS)
                        {
                            tt = rData[3];

                            p.responseTime = nTimeOut;
                            p.rec = Protocol.ModbusByteToStr(rData, nRetry);
                            paraCheck = Var.LANNOTRA_SUCCESS;
                        }
                        else
                        {
                            p.responseTime = nTimeOut;
                            p.rec = Protocol.ModbusByteToStr(rData, nRetry);
                        }
                    }
                    else
                    {
                        ushort uVal = 0;
                        paraCheck = ModFun.modReadInt(io, ref p, fun, Len, ref uVal);
                        if (paraCheck == Var.LANNOTRA_SUCCESS)
                        {
                            tt = (byte)uVal;
                        }
                    }
                }

                // tt 15 is described as "DI Input", and any other tt is looked up in gsRangeCode
                // at tt % 48 + 48. aoPattern's type fields are set here whether or not the read
                // succeeded.
                if (tt == 15)
                {
                    quitMsg = string.Format("[{0:X2}h]{1}", tt, "DI Input");
                }
                else
                {
                    if (tt % 48 < 2)
                        quitMsg = string.Format("[{0:X2}h]{1}", tt, Var.gsRangeCode[tt % 48 + 48]);
                    else
                        quitMsg = string.Format("[{0:X2}h]{1}", tt, Var.gsRangeCode[tt % 48 + 48]);

                }


                io.module.aoPattern[chIndex].TypeCode = tt;
                io.module.aoPattern[chIndex].SlewRate = slw;
                io.module.aoPattern[chIndex].TypeDesc = Var.gsRangeCode[tt % 48 + 48];

                io.UpdateDescr(ref io, p.cmdName, quitMsg);




                p = new CmdDebug("");
                p.cmdType = (sbyte)CmdDebug.DebugCmdType.DEBUG_CMD_AO_CONFIG_GET;
                if (chIndex < 0)
                {
                    p.cmdName = "AO_SLEW_RATE";
                    chIndex = 0;
                }
                else
                {
                    p.cmdName = Var.CHStr(chIndex) + "AO_SLEW_RATE";
                }


                //Get Function code and address mapping table
                if (!ModbusTool.GetModbusCmd(io, ref p, chIndex, 1, ref fun, ref Len))
                {
                    Document.TLog(io.module.ID, p.cmdName + " not supported");
                    // The slew fallback reads register 0x120 + chIndex for the same ID group.
                    // Other modules use 0x46 with fixed byte 33, adding the channel only when aoCh
                    // is 2, and slw comes from reply byte 3. A failed 0x46 read returns
                    // ERR_OfflineIgnore instead of the transport's code.
                    if (io.module.ID == "LC221" || io.module.ID == "tDA1P1R1" || io.module.ID.IndexOf("026") >= 0 &&
                        io.module.ID != "Z2026" || io.module.ID == "ZT-2024" || io.module.ID == "7024U" ||
                        io.module.ID == "7024UD" || io.module.ID == "XV310")
                    {
                        fun = 0x03;
                        Len = (ushort)(0x120 + chIndex);
                        ushort uVal = 0;
                        paraCheck = ModFun.modReadInt(io, ref p, fun, Len, ref uVal);
                        if (paraCheck == Var.LANNOTRA_SUCCESS)
                        {
                            slw = (byte)uVal;
                        }
                    }
                    else
                    {
                        //Universal modbus rtu over analog output module
                        if (chIndex < 0) chIndex = 0;
                        fun = 0x46;
                        if (io.module.aoCh == 2) p.cmd = string.Format("{0:X2} {1:X2} 33 {2:X2}", io.netAddress, fun, chIndex); else
                            p.cmd = string.Format("{0:X2} {1:X2} 33", io.netAddress, fun);

                        byte[] sData = Protocol.ModbusStrToByte(p.cmd);
                        byte[] rData = new byte[1024];
                        paraCheck = IOAPI.doModbusCmd(io, p, (short)sData.Length, sData, ref nRetry, rData, ref nTimeOut);

                        if (paraCheck == Var.LANNOTRA_SUCCESS)
                        {
                            slw = rData[3];

                            p.responseTime = nTimeOut;
                            p.rec = Protocol.ModbusByteToStr(rData, nRetry);
                            paraCheck = Var.LANNOTRA_SUCCESS;
                        }
                        else
                        {
                            p.responseTime = nTimeOut;
                            p.rec = Protocol.ModbusByteToStr(rData, nRetry);
                            paraCheck = (short)ErrCode.ERR_OfflineIgnore;
                        }
                    }
                }
                else
                {
                    if (fun == 0x46)
                    {
                        //Universal modbus rtu over analog output module
                        if (chIndex < 0) chIndex = 0;
                        fun = 0x46;
                        if (io.module.aoCh == 2) p.cmd = string.Format("{0:X2} {1:X2} 33 {2:X2}", io.netAddress, fun, chIndex); else
                            p.cmd = string.Format("{0:X2} {1:X2} 33", io.netAddress, fun);

                        byte[] sData = Protocol.ModbusStrToByte(p.cmd);
                        byte[] rData = new byte[1024];
                        paraCheck = IOAPI.doModbusCmd(io, p, (short)sData.Length, sData, ref nRetry, rData, ref nTimeOut);

                        if (paraCheck == Var.LANNOTRA_SUCCESS)
                        {
                            slw = rData[3];

                            p.responseTime = nTimeOut;
                            p.rec = Protocol.ModbusByteToStr(rData, nRetry);
                            paraCheck = Var.LANNOTRA_SUCCESS;
                        }
                        else
                        {
                            p.responseTime = nTimeOut;
                            p.rec = Protocol.ModbusByteToStr(rData, nRetry);
                            paraCheck = (short)ErrCode.ERR_OfflineIgnore;
                        }
                    }
                    else
                    {
                        ushort uVal = 0;
                        paraCheck = ModFun.modReadInt(io, ref p, fun, Len, ref uVal);
                        if (paraCheck == Var.LANNOTRA_SUCCESS)
                        {
                            slw = (byte)uVal;
                        }
                    }
                }


                // The slew description depends on the tt just read. For tt 15 it prints "DI Input"
                // beside slw; otherwise a tt % 48 below 2 uses gsSlewRate_Current and anything
                // else uses gsSlewRate_Voltage, and either table also sets SlewDesc.
                if (tt == 15)
                {
                    quitMsg = string.Format("[{0:X2}h]{1}", slw, "DI Input");
                }
                else
                {
                    if (tt % 48 < 2)
                    {
                        quitMsg = string.Format("[{0:X2}h]{1}", slw, Var.gsSlewRate_Current[slw]);
                        io.module.aoPattern[chIndex].SlewDesc = Var.gsSlewRate_Current[slw];
                    }
                    else
                    {
                        quitMsg = string.Format("[{0:X2}h]{1}", slw, Var.gsSlewRate_Voltage[slw]);
                        io.module.aoPattern[chIndex].SlewDesc = Var.gsSlewRate_Voltage[slw];
                    }
                }
                io.UpdateDescr(ref io, p.cmdName, quitMsg);
            }
            return paraCheck;
        }

        #endregion

        #region 讀寫 動力控制器輸出 DO

        /// <summary>
        /// Reads one Modbus register, whatever useProtocol is, and unpacks four fields from its
        /// bits. The GetModbusCmd result is not checked: fun 0x03 and Len 0x00 are used as they
        /// stand when no mapping exists, and modReadInt receives fun and then Len.
        /// </summary>
        public static short GetPowerTrainOutput(CIO io, ref CmdDebug p, int chIndex, ref short fanID, ref short direct, ref short speed, ref short light)
        {
            short nRetry = 0;   //重試次數        
            short nTimeOut = 0; //Timeout for Return
            short paraCheck = 0; //Parameter check

            p.cmdType = (sbyte)CmdDebug.DebugCmdType.DEBUG_CMD_AO_CONFIG_GET;
            p.cmdName = Var.CHStr(chIndex) + "PTO";

            ushort fun = 0x03;
            ushort Len = 0x00;
            string[] gsFanDir = { "Forward", "Backward" };
            string[] gsFanLight = { "Off", "On" };
            string output_h = string.Empty;


            ModbusTool.GetModbusCmd(io, ref p, (short)chIndex, 1, ref fun, ref Len);
            ushort PTOValue = 0;
            byte[] testArr = new byte[16];

            paraCheck = ModFun.modReadInt(io, ref p, fun, Len, ref PTOValue);

            if (paraCheck == Var.LANNOTRA_SUCCESS)
            {
                // Utility.toBinary spreads the 16-bit value over testArr. fanID weighs testArr[3]
                // as 1 up to testArr[0] as 8, direct is testArr[4], speed weighs testArr[5], [6]
                // and [7] as 1, 2 and 4, and light is testArr[8]. These positions match the PTOArr
                // layout in SetPowerTrainOutput.
                Utility.toBinary(PTOValue, 16, testArr);

                fanID = (short)(testArr[3] + testArr[2] * 2 + testArr[1] * 4 + testArr[0] * 8);
                direct = (short)testArr[4];
                speed = (short)(testArr[5] + testArr[6] * 2 + testArr[7] * 4);
                light = (short)testArr[8];

                // direct and light index the two-entry name tables, so each must be 0 or 1.
                output_h = string.Format("Fan ID {0}, Direction {1}, Speed {2}, Light {3}", fanID, gsFanDir[direct], speed, gsFanLight[light]);
                io.UpdateDescr(ref io, p.cmdName, output_h);
            }
            return paraCheck;

        }

        /// <summary>
        /// Packs fanID, direct, speed and light into nine bits of one register and writes it with
        /// modWriteInt to the Len filled by GetModbusCmd, whose result is not checked. Only the low
        /// bit of direct and light is kept, and fanID and speed go through Utility.toBinary with 4
        /// and 3 bits.
        /// </summary>
        public static short SetPowerTrainOutput(CIO io, ref CmdDebug p, int chIndex, short fanID, short direct, short speed, short light)
        {
            short nRetry = 0;   //重試次數        
            short nTimeOut = 0; //Timeout for Return
            short paraCheck = 0; //Parameter check

            p.cmdType = (sbyte)CmdDebug.DebugCmdType.DEBUG_CMD_AO_CONFIG_SET;
            p.cmdName = Var.CHStr(chIndex) + "PTO";

            ushort fun = 0x00;
            ushort Len = 0x00;

            ModbusTool.GetModbusCmd(io, ref p, (short)chIndex, 1, ref fun, ref Len);
            byte[] PTOArr = new byte[16];
            byte[] valArr = new byte[16];

            // fanID's four toBinary bits go into PTOArr[0..3] in reverse order, which is the
            // layout GetPowerTrainOutput reads with testArr[3] weighing 1.
            Utility.toBinary((ushort)fanID, 4, valArr);
            PTOArr[0] = valArr[3];
            PTOArr[1] = valArr[2];
            PTOArr[2] = valArr[1];
            PTOArr[3] = valArr[0];
            PTOArr[4] = (byte)(direct & 0x01);

            Utility.toBinary((ushort)speed, 3, valArr);
            PTOArr[5] = valArr[0];
            PTOArr[6] = valArr[1];
            PTOArr[7] = valArr[2];

            PTOArr[8] = (byte)(light & 0x01);

            ushort PTOValue = 0;
            // PTOArr[i] becomes bit i, so the packed value fits in 9 bits (at most 511). For
            // example, direct 1 adds 1 << 4 = 16 and light 1 adds 1 << 8 = 256.
            for (int i = 0; i < 9; i++)
                PTOValue = (ushort)(PTOValue + (PTOArr[i] << i));

            paraCheck = ModFun.modWriteInt(io, ref p, Len, (short)PTOValue);

            return paraCheck;


        }
        #endregion
    }
}
