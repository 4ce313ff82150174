/*
 * Builds VW commands for an RU_87 module. The frequency index and trigger time are also kept in
 * the module's own command entries, and per-board, per-channel readings cover frequency,
 * thermistor and RTD temperature, and resistance. Every method refuses protocols at or above
 * LANNOTRA_RU87P2RNET_NORMAL_MODE with ERR_IO_STATUS, and any module type other than RU_87 with
 * ERR_CMD_TYPE. When io.slotLocate is at least MAIN_SLOT or io.isOffline is set, and remote8K is
 * false, the Set methods record the command text through io.SetCmd and the Get methods build a
 * reply from io.GetCmd. A real exchange through IOAPI.doDCONCmd happens only when not offline, and
 * its status replaces that stored-entry result. Offline board reads return 0 without sending.
 */
using System;
namespace LANNOTRA
{
    public static class VWProtocol
    {
        /// <summary>
        /// Sends $AA VS with freqIndex % 5 as one hex digit, so index 7 at netAddress 1 gives
        /// "$01VS2", and non-negative inputs always land in 0–4.
        /// </summary>
        public static short SetVW_FreqIndex(CIO io, ref CmdDebug p, short freqIndex)
        {
            short insLen = 0, resTime = 0, IOStatus = 0;
            p.cmdType = (short)Var.dType.analog_set;
            if (io.useProtocol < (short)Protocol.FirmUseProtocol.LANNOTRA_RU87P2RNET_NORMAL_MODE)
            {
                string cmd = string.Empty, rec = string.Empty;
                if (io.module.moduleType == CIO.ModuleType.RU_87)
                {
                    cmd = string.Format("${0:X2}VS{1:X1}", io.netAddress, freqIndex % 5); //x不考虑超大数
                }
                else
                    return (short)Error.ERR_CMD_TYPE;  //Wrong CmdType
                p.cmd = cmd;
                if (io.slotLocate >= (int)Var.SlotIndex.MAIN_SLOT || io.isOffline)//在机架上或在Offline模式下，才以这种方式处理
                    if (!io.module.remote8K)
                    {
                        int iCh = -1;
                        // cmd.Substring(3) drops the '$' and the two address digits, leaving "VS2"
                        // in the example. The '$' is passed separately as its character code in
                        // hex, "24", the same prefix GetVW_FreqIndex writes at the start of the
                        // entry it rebuilds.
                        string cmdStr = cmd.Substring(3); //取出cmd中的有效命令字符，固定8字符
                        io.SetCmd(ref iCh, String.Format("{0:X2}", Convert.ToByte(cmd[0])), "VW_FREQUENCY_INDEX", cmdStr, ref rec);
                        // A negative iCh from SetCmd gives ERR_FEEDBACK_CALCULATE. When online,
                        // the doDCONCmd status below replaces it, so the stored-entry result
                        // decides the outcome only when offline.
                        if (iCh < 0)  //设置不成功
                            IOStatus = (short)Error.ERR_FEEDBACK_CALCULATE;
                        else
                            IOStatus = 0;  //Success
                    }
                if (!io.isOffline) //非Offline模式才下位机真正实际执行命令
                    IOStatus = IOAPI.doDCONCmd(io, p, ref insLen, p.cmd, ref rec, ref resTime);     //执行命令
                // If rec is empty here, the reply is treated as a wrong return code.
                if (IOStatus == 0) //命令执行成功
                {
                    p.responseTime = resTime;
                    p.rec = rec;

                    if (rec.StartsWith("!"))    //返回正确响应命令
                        return Var.LANNOTRA_SUCCESS;          //Successful execution
                    else
                        return (short)Error.ERR_RETURN_COMMAND; //Wrong return code
                }
                else
                    return IOStatus;
            }
            else
            {
                IOStatus = (short)Error.ERR_IO_STATUS;
                return IOStatus; // 不支持以太网命令
            }
        }
        /// <summary>
        /// Reads the frequency index with $AA VS. Offline, the reply is built from the stored
        /// VW_FREQUENCY_INDEX entry, and online the module's reply is used. When io.slotLocate is
        /// at least MAIN_SLOT and remote8K is false, the reply is written back to the entry and to
        /// the description.
        /// </summary>
        public static short GetVW_FreqIndex(CIO io, ref CmdDebug p, ref short freqIndex)
        {
            short insLen = 0, resTime = 0, IOStatus = 0;
            int iCh = -1;
            string descr = string.Empty;
            string cmdGet = string.Empty;
            p.cmdType = (short)Var.dType.analog_get;
            if (io.useProtocol < (short)Protocol.FirmUseProtocol.LANNOTRA_RU87P2RNET_NORMAL_MODE)
            {
                string cmd = string.Empty, rec = string.Empty;
                if (io.module.moduleType == CIO.ModuleType.RU_87)
                {
                    cmd = string.Format("${0:X2}VS", io.netAddress); ; //x不考虑超大数
                }
                else
                    return (short)Error.ERR_CMD_TYPE;  //Wrong CmdType
                p.cmd = cmd;
                if ((io.slotLocate >= (int)Var.SlotIndex.MAIN_SLOT || io.isOffline)) //在机架上或在Offline模式下，才以这种方式处理
                {
                    if (io.module.remote8K == false) //如果支持8K（ScriptNumber ==8）指令,就要按照新的模式计算命令表
                    {
                        iCh = -1;
                        cmdGet = io.GetCmd("VW_FREQUENCY_INDEX", ref iCh);
                        // An empty entry or a negative iCh sets ERR_FEEDBACK_CALCULATE, which is
                        // returned unchanged when offline because no exchange follows.
                        if (cmdGet == string.Empty || iCh < 0)
                            IOStatus = (short)Error.ERR_FEEDBACK_CALCULATE;
                        else
                        {
                            // The built reply has three parts: the character whose hex code sits
                            // just before the entry's last character; netAddress in two hex
                            // digits; the entry's character at index 4. For the entry "24VS321F"
                            // that is "21" → '!' and then "3", so netAddress 1 gives "!013" and
                            // freqIndex 3.
                            string s1 = Convert.ToChar(Convert.ToByte(cmdGet.Substring(cmdGet.Length - 3, 2), 16)).ToString();
                            string s2 = cmdGet.Substring(4, 1);
                            rec = string.Format("{0}{1:X2}{2}", s1, io.netAddress, s2);
                            IOStatus = Var.LANNOTRA_SUCCESS;
                        }
                    }
                }
                if (!io.isOffline) //非Offline模式才下位机真正实际执行命令
                    IOStatus = IOAPI.doDCONCmd(io, p, ref insLen, p.cmd, ref rec, ref resTime);     //执行命令
                if (IOStatus == 0) //命令执行成功
                {
                    p.responseTime = resTime;
                    p.rec = rec;
                    if (rec.StartsWith("!"))    //返回正确响应命令
                    {
                        // The index is read as one decimal character at reply index 3, not as hex,
                        // and a non-digit there makes Convert.ToInt16 throw FormatException.
                        freqIndex = Convert.ToInt16(rec.Substring(3, 1));
                        //字符串展示
                        if (io.slotLocate >= (int)Var.SlotIndex.MAIN_SLOT && !io.module.remote8K)
                        {//8E-G-1命令只需要支持8E就行
                            #region//此段代码效应命令要求，命令列表V2.1版中没有，有一点点BUT
                            iCh = -1;
                            cmdGet = io.GetCmd("VW_FREQUENCY_INDEX", ref iCh);
                            string s3 = rec.Substring(3); //从返回命令中取出写入的值，去掉了命令返回
                            // The entry is rebuilt as "24VS", the reply text after index 3 and
                            // "21F", which is the same shape the offline path reads, so a reply
                            // "!012" stores "24VS221F".
                            cmdGet = "24VS" + s3 + "21F"; //凑出命令表中的字符串AA{0:X2}STS{1:X1}?日期，相当于Set出去8E命令列表的值， +2成10是因为增加了前缀和后缀
                            descr = io.UpdateCmd(ref iCh, "VW_FREQUENCY_INDEX", cmdGet);
                            string s = freqIndex.ToString();
                            // The description receives the plain decimal index with no unit.
                            io.UpdateDescr(ref io, "VW_FREQUENCY_INDEX", s);
                            #endregion
                        }
                        return Var.LANNOTRA_SUCCESS;          //Successful execution
                    }
                    else //Wrong return code
                        return (short)Error.ERR_RETURN_COMMAND; //Wrong return code
                }
                else
                    return IOStatus;
            }
            else
            {
                IOStatus = (short)Error.ERR_IO_STATUS;
                return IOStatus; // 不支持以太网命令
            }
        }
        /// <summary>
        /// Sends $AA G with trigT &amp; 0xf as two decimal digits, so any trigT maps to 0–15. For
        /// netAddress 1, 20 becomes 4 and is sent as "$01G04", while 12 is sent as "$01G12".
        /// </summary>
        public static short SetVW_TriggerTime(CIO io, ref CmdDebug p, short trigT)
        {
            short insLen = 0, resTime = 0, IOStatus = 0;
            p.cmdType = (short)Var.dType.analog_set;
            if (io.useProtocol < (short)Protocol.FirmUseProtocol.LANNOTRA_RU87P2RNET_NORMAL_MODE)
            {
                string cmd = string.Empty, rec = string.Empty;
                if (io.module.moduleType == CIO.ModuleType.RU_87)
                {
                    cmd = string.Format("${0:X2}G{1:D2}", io.netAddress, trigT & 0xf); //采集时间不高于15毫秒，不会超过15 D2格式无所谓
                }
                else
                    return (short)Error.ERR_CMD_TYPE;  //Wrong CmdType
                p.cmd = cmd;

                if (io.slotLocate >= (int)Var.SlotIndex.MAIN_SLOT || io.isOffline)//在机架上或在Offline模式下，才以这种方式处理
                    if (!io.module.remote8K)
                    {
                        int iCh = -1;
                        // The stored text is "G04" in that example, passed with "24" for the '$'
                        // under the VW_TRIGGER_TIME key. As with the frequency index, a SetCmd
                        // failure decides the result only when offline.
                        string cmdStr = cmd.Substring(3);
                        io.SetCmd(ref iCh, String.Format("{0:X2}", Convert.ToByte(cmd[0])), "VW_TRIGGER_TIME", cmdStr, ref rec);
                        if (iCh < (int)0) //设置不成功
                            IOStatus = (short)Error.ERR_FEEDBACK_CALCULATE;
                        else
                            IOStatus = Var.LANNOTRA_SUCCESS;  //Success
                    }
                if (!io.isOffline) //非Offline模式才下位机真正实际执行命令
                    IOStatus = IOAPI.doDCONCmd(io, p, ref insLen, p.cmd, ref rec, ref resTime);     //执行命令
                if (IOStatus == Var.LANNOTRA_SUCCESS) //命令执行成功
                {
                    p.responseTime = resTime;
                    p.rec = rec;
                    if (rec.StartsWith("!"))    //返回正确响应命令
                        return Var.LANNOTRA_SUCCESS;          //Successful execution
                    else
                        return (short)Error.ERR_RETURN_COMMAND; //Wrong return code
                }
                else
                    return IOStatus;

            }
            else
            {
                IOStatus = (short)Error.ERR_IO_STATUS;
                return IOStatus; // 不支持以太网命令
            }

        }
        /// <summary>
        /// Reads the trigger time with $AA G, following the same offline path from the stored
        /// entry, and the same write-back, as GetVW_FreqIndex, but with a two-character value.
        /// </summary>
        public static short GetVW_TriggerTime(CIO io, ref CmdDebug p, ref short trigT)
        {
            short insLen = 0, resTime = 0, IOStatus = 0;
            int iCh = -1;
            string descr = string.Empty;
            string cmdGet = string.Empty;
            p.cmdType = (short)Var.dType.analog_get;
            if (io.useProtocol < (short)Protocol.FirmUseProtocol.LANNOTRA_RU87P2RNET_NORMAL_MODE)
            {
                string cmd = string.Empty, rec = string.Empty;
                if (io.module.moduleType == CIO.ModuleType.RU_87)
                {
                    cmd = string.Format("${0:X2}G", io.netAddress); ;
                }
                else
                    return (short)Error.ERR_CMD_TYPE;  //Wrong CmdType
                p.cmd = cmd;
                if ((io.slotLocate >= (int)Var.SlotIndex.MAIN_SLOT || io.isOffline)) //在机架上或在Offline模式下，才以这种方式处理
                {
                    if (io.module.remote8K == false) //如果支持8K（ScriptNumber ==8）指令,就要按照新的模式计算命令表
                    {
                        iCh = -1;
                        cmdGet = io.GetCmd("VW_TRIGGER_TIME", ref iCh);
                        if (cmdGet == string.Empty || iCh < 0)
                            IOStatus = (short)Error.ERR_FEEDBACK_CALCULATE;
                        else
                        {
                            string s1 = Convert.ToChar(Convert.ToByte(cmdGet.Substring(cmdGet.Length - 3, 2), 16)).ToString();
                            // Here the value is the two characters at entry indexes 3–4, so the
                            // entry "24G0421F" yields '!', then netAddress, then "04".
                            string s2 = cmdGet.Substring(3, 2);
                            rec = string.Format("{0}{1:X2}{2}", s1, io.netAddress, s2);
                            IOStatus = Var.LANNOTRA_SUCCESS;
                        }
                    }
                }
                if (!io.isOffline) //非Offline模式才下位机真正实际执行命令
                    IOStatus = IOAPI.doDCONCmd(io, p, ref insLen, p.cmd, ref rec, ref resTime);     //执行命令
                if (IOStatus == 0) //命令执行成功
                {
                    p.responseTime = resTime;
                    p.rec = rec;
                    if (rec.StartsWith("!"))
                    {
                        // trigT is parsed as two decimal characters, so "!0104" gives 4 and the
                        // description becomes "4ms". The write-back then stores "24G" + "04" +
                        // "21F".
                        trigT = Convert.ToInt16(rec.Substring(3, 2));
                        if ((io.slotLocate >= (int)Var.SlotIndex.MAIN_SLOT) && (!io.module.remote8K))
                        {

                            #region//此段代码效应命令要求，命令列表V2.1版中没有，有一点点BUT
                            iCh = -1;
                            cmdGet = io.GetCmd("VW_TRIGGER_TIME", ref iCh);
                            string s3 = rec.Substring(3);
                            cmdGet = "24G" + s3 + "21F"; //凑出命令表中的字符串AA{0:X2}STN{1:D2}，相当于Set出去8E命令列表的值， +2成10是因为增加了前缀和后缀
                            descr = io.UpdateCmd(ref iCh, "VW_TRIGGER_TIME", cmdGet);
                            string s = trigT.ToString() + "ms";
                            io.UpdateDescr(ref io, "VW_TRIGGER_TIME", s);
                            #endregion
                        }
                        return Var.LANNOTRA_SUCCESS; //Successful execution
                    }
                    else //Wrong return code
                        return (short)Error.ERR_RETURN_COMMAND; //Wrong return code
                }
                else
                    return IOStatus;
            }
            else
            {
                IOStatus = (short)Error.ERR_IO_STATUS;
                return IOStatus; // 不支持以太网命令
            }

        }
        /// <summary>
        /// Reads one channel's frequency with #AA F0, then bIndex and chIndex as one hex digit
        /// each, so board 2, channel 11 at netAddress 1 gives "#01F02B".
        /// </summary>
        public static short GetVW_Board_Ch_Freq(CIO io, ref CmdDebug p, short bIndex, short chIndex, ref float freq)
        {
            short insLen = 0, resTime = 0, IOStatus = 0;
            p.cmdType = (short)Var.dType.analog_get;
            if (io.useProtocol < (short)Protocol.FirmUseProtocol.LANNOTRA_RU87P2RNET_NORMAL_MODE)
            {
                string cmd = string.Empty, rec = string.Empty;
                if (io.module.moduleType == CIO.ModuleType.RU_87)
                {
                    cmd = string.Format("#{0:X2}F0{1:X1}{2:X1}", io.netAddress, bIndex, chIndex); //X1是16进制格式打印数;
                }
                else
                    return (short)Error.ERR_CMD_TYPE;  //Wrong CmdType
                p.cmd = cmd;
                // Offline, freq is set to 0 and success is returned without sending, leaving p.rec
                // and p.responseTime unchanged.
                if (io.isOffline)
                {
                    IOStatus = Var.LANNOTRA_SUCCESS;
                    freq = 0;
                }
                else
                {
                    IOStatus = IOAPI.doDCONCmd(io, p, ref insLen, cmd, ref rec, ref resTime);
                    if (IOStatus == 0)
                    {
                        p.responseTime = resTime;
                        p.rec = rec;
                        if (rec[0] == '!')
                        {
                            // The value is the eight characters at indexes 3–10, parsed as a float
                            // with Var.provider, and a reply shorter than 11 characters makes
                            // Substring throw.
                            freq = Convert.ToSingle(rec.Substring(3, 8), Var.provider); //跳过响应符号
                            IOStatus = Var.LANNOTRA_SUCCESS;
                        }
                        else
                            IOStatus = (short)Error.ERR_RETURN_COMMAND;
                    }
                }
            }
            else
            {
                IOStatus = (short)Error.ERR_IO_STATUS;
            }
            return IOStatus;
        }
        /// <summary>
        /// Sends #AA T0 plus the board and channel digits, with the same offline and parsing rules
        /// as GetVW_Board_Ch_Freq. The eight characters from index 3 go to temper.
        /// </summary>
        public static short GetVW_Board_Ch_Thermistor(CIO io, ref CmdDebug p, short bIndex, short chIndex, ref float temper)
        {
            short insLen = 0, resTime = 0, IOStatus = 0;
            p.cmdType = (short)Var.dType.analog_get;
            if (io.useProtocol < (short)Protocol.FirmUseProtocol.LANNOTRA_RU87P2RNET_NORMAL_MODE)
            {
                string cmd = string.Empty, rec = string.Empty;
                if (io.module.moduleType == CIO.ModuleType.RU_87)
                {
                    cmd = string.Format("#{0:X2}T0{1:X1}{2:X1}", io.netAddress, bIndex, chIndex); //X1是16进制格式打印数;
                }
                else
                    return (short)Error.ERR_CMD_TYPE;  //Wrong CmdType
                p.cmd = cmd;
                if (io.isOffline)
                {
                    IOStatus = Var.LANNOTRA_SUCCESS;
                    temper = 0;
                }
                else
                {
                    IOStatus = IOAPI.doDCONCmd(io, p, ref insLen, cmd, ref rec, ref resTime);
                    if (IOStatus == 0)
                    {
                        p.responseTime = resTime;
                        p.rec = rec;
                        if (rec[0] == '!')
                        {
                            temper = Convert.ToSingle(rec.Substring(3, 8), Var.provider); //跳过响应符号
                            IOStatus = Var.LANNOTRA_SUCCESS;
                        }
                        else
                            IOStatus = (short)Error.ERR_RETURN_COMMAND;
                    }
                }
            }
            else
            {
                IOStatus = (short)Error.ERR_IO_STATUS;
            }
            return IOStatus;
        }
        /// <summary>
        /// Differs from the thermistor read only in the command code, T1 instead of T0, and the
        /// eight characters from index 3 again go to temper.
        /// </summary>
        public static short GetVW_Board_Ch_RTD(CIO io, ref CmdDebug p, short bIndex, short chIndex, ref float temper)
        {
            short insLen = 0, resTime = 0, IOStatus = 0;
            p.cmdType = (short)Var.dType.analog_get;
            if (io.useProtocol < (short)Protocol.FirmUseProtocol.LANNOTRA_RU87P2RNET_NORMAL_MODE)
            {
                string cmd = string.Empty, rec = string.Empty;
                if (io.module.moduleType == CIO.ModuleType.RU_87)
                {
                    cmd = string.Format("#{0:X2}T1{1:X1}{2:X1}", io.netAddress, bIndex, chIndex); //X1是16进制格式打印数;
                }
                else
                    return (short)Error.ERR_CMD_TYPE;  //Wrong CmdType
                p.cmd = cmd;
                if (io.isOffline)
                {
                    IOStatus = Var.LANNOTRA_SUCCESS;
                    temper = 0;
                }
                else
                {
                    IOStatus = IOAPI.doDCONCmd(io, p, ref insLen, cmd, ref rec, ref resTime);
                    if (IOStatus == 0)
                    {
                        p.responseTime = resTime;
                        p.rec = rec;
                        if (rec[0] == '!')
                        {
                            temper = Convert.ToSingle(rec.Substring(3, 8), Var.provider); //跳过响应符号
                            IOStatus = Var.LANNOTRA_SUCCESS;
                        }
                        else
                            IOStatus = (short)Error.ERR_RETURN_COMMAND;
                    }
                }
            }
            else
            {
                IOStatus = (short)Error.ERR_IO_STATUS;
            }
            return IOStatus;
        }
        /// <summary>
        /// Uses O0 and reads nine characters from index 3 instead of eight, so the reply needs at
        /// least 12 characters before ohm can be parsed.
        /// </summary>
        public static short GetVW_Board_Ch_Registor(CIO io, ref CmdDebug p, short bIndex, short chIndex, ref float ohm)
        {
            short insLen = 0, resTime = 0, IOStatus = 0;
            p.cmdType = (short)Var.dType.analog_get;
            if (io.useProtocol < (short)Protocol.FirmUseProtocol.LANNOTRA_RU87P2RNET_NORMAL_MODE)
            {
                string cmd = string.Empty, rec = string.Empty;
                if (io.module.moduleType == CIO.ModuleType.RU_87)
                {
                    cmd = string.Format("#{0:X2}O0{1:X1}{2:X1}", io.netAddress, bIndex, chIndex); //X1是16进制格式打印数;
                }
                else
                    return (short)Error.ERR_CMD_TYPE;  //Wrong CmdType
                p.cmd = cmd;
                if (io.isOffline)
                {
                    IOStatus = Var.LANNOTRA_SUCCESS;
                    ohm = 0;
                }
                else
                {
                    IOStatus = IOAPI.doDCONCmd(io, p, ref insLen, cmd, ref rec, ref resTime);
                    if (IOStatus == 0)
                    {
                        p.responseTime = resTime;
                        p.rec = rec;
                        if (rec[0] == '!')
                        {
                            ohm = Convert.ToSingle(rec.Substring(3, 9), Var.provider); //跳过响应符号
                            IOStatus = Var.LANNOTRA_SUCCESS;
                        }
                        else
                            IOStatus = (short)Error.ERR_RETURN_COMMAND;
                    }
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
