/*
 * Reads and writes the alarm settings of single analog-input channels over DCON or Modbus RTU,
 * ASCII or TCP, and picks the path from io.useProtocol. Each step records its type, name, sent
 * command, reply and response time in a CmdDebug that the caller receives through the ref
 * parameter p. On DCON the command is built only for Eurotech modules. A device with an offline
 * command list stores the command, or builds a reply from the stored entry, and an online device
 * replaces that result with the live exchange. A successful read then rewrites the stored entry
 * and its description. On Modbus, addresses come from ModbusTool.GetModbusCmd, with fixed fallback
 * addresses when the lookup fails, and each value read is also written to io.UpdateDescr.
 */
using System;
using LANNOTRA;

namespace LANNOTRA
{
    public static partial class AIProtocol
    {
        #region Alarm
        /// <summary>
        /// DCON Cmd: @AAEA(M/L)C(CH) (Enable alarm in momentary / latch mode)
        /// Modbus Cmd: 05. 01 40h + CH, FF00h (Enable AI alarm)
        /// Modbus Cmd: 05. 01 50h + CH, FF00h (La) / 0000h (Mo)
        /// </summary>
        /// <param name="io">Device object</param>
        /// <param name="p">Protocol object</param>
        /// <param name="chIndex">index of AI channel</param>
        /// <param name="alarmType">M -- momentary mode, L -- latch mode</param>
        /// <returns>0 -- Success, other -- Error</returns>
        public static short EnableAI_ChAlarmMode(CIO io, ref CmdDebug p, short chIndex, string alarmType)
        {
            // wAddr and responseTime are filled by the transport call, and responseTime is copied
            // into p only when the call succeeds.
            short wAddr = 0;
            short responseTime = 0;
            short result = 0;

            // The caller's ref p is replaced by a new record, so any earlier command data is not
            // carried into this call.
            p = new CmdDebug("");
            p.cmdType = (int)Var.dType.analog_set;
            p.cmdName = Var.CHStr(chIndex) + "ALARM_MODE";
            switch (io.useProtocol)
            {
                #region DCON
                // AUTO is handled the same as DCON.
                case (short)Type.Protocol.AUTO:
                case (short)ProtocolID.DCON:
                    if (io.module.moduleType == E_MODULE.DEUROTECH)
                    {
                        //Eurotech
                        string cmd = string.Empty;
                        string rec = string.Empty;
                        if (io.module.moduleType == E_MODULE.DEUROTECH)
                        {
                            // The channel is written with two hex digits only when the module has
                            // more than 16 AI channels. For example, address 1, type "M" and
                            // channel 3 give "@01EAMC3", or "@01EAMC03" on a wider module.
                            if (io.module.aiCh > 16) cmd = String.Format("@{0:X2}EA{1}C{2:X2}", io.netAddress, alarmType, chIndex);
                            else cmd = String.Format("@{0:X2}EA{1}C{2:X1}", io.netAddress, alarmType, chIndex);
                        }
                        
                        // The full command, including the address, is kept in p.cmd for the live
                        // exchange and for the debug record.
                        p.cmd = cmd;
                        // A module with an offline command list (and not remote8K) has the command
                        // stored in that list instead of only being sent. The stored entry is
                        // keyed by "CHn_ALARM_MODE", the same key GetAI_ChAlarmMode reads.
                        if (io.hasOfflineCmdList && !io.module.remote8K)
                        {
                            int index = -1;
                            // Skips the '@' and the two address digits, so "@01EAMC3" is stored as
                            // "EAMC3".
                            string tmpCmd = cmd.Substring(3);
                            // The first command character is passed as its character code in two
                            // hex digits. SetCmd may also fill rec, which serves as the reply when
                            // the device is offline.
                            io.SetCmd(ref index, String.Format("{0:X2}", Convert.ToByte(cmd[0])), "CH" + chIndex.ToString() + "_ALARM_MODE", tmpCmd, ref rec);
                            // A negative index from SetCmd means the list has no slot for this
                            // entry.
                            if (index < 0) result = Protocol.ERROR_OFFLINE_NOT_SUPPORT;
                            else result = Var.LANNOTRA_SUCCESS;
                        }

                        // When the device is online, the live DCON exchange overwrites any result
                        // from the offline list step.
                        if (!io.isOffline)
                        {
                            result = IOAPI.doDCONCmd(io, p, ref wAddr, p.cmd, ref rec, ref responseTime);
                        }

                        // The reply is checked only after success, and a valid reply must start
                        // with '!'.
                        if (result == Var.LANNOTRA_SUCCESS)
                        {
                            p.responseTime = responseTime;
                            p.rec = rec;
                            if (p.rec[0] != '!')
                            {
                                result = Protocol.ERROR_RECEIVE_FORMAT;
                            }
                        }
                    }
                    break;
                #endregion
                #region Modbus
                // The Modbus path writes two coils in order: first the channel's alarm enable
                // coil, then its mode coil.
                case (short)ProtocolID.Modbus_RTU:
                case (short)ProtocolID.Modbus_ASCII:
                case (short)ProtocolID.Modbus_TCP:
                    // Enable AI Alarm
                    ushort quantity = 0;
                    // The fallback enable coil is 0x0140 plus the channel, so channel 2 gives
                    // 0x0142. GetModbusCmd may replace it with a module-specific address.
                    ushort startAddress = (ushort)(0x0140 + chIndex);

                    // A new record is created for each coil write, so after both writes the
                    // caller's p holds only the mode write.
                    p = new CmdDebug("");
                    p.cmdType = (int)Var.dType.analog_set;
                    p.cmdName = Var.CHStr(chIndex) + "ENABLE_AI_ALARM";
                    if (!ModbusTool.GetModbusCmd(io, ref p, chIndex, 1, ref quantity, ref startAddress))
                    {
                        Document.TLog(io.module.ID, p.cmdName + " not supported");
                        // The fallback is reapplied after a failed lookup so that the write does
                        // not use a value the lookup may have changed.
                        startAddress = (ushort)(0x0140 + chIndex);
                    }
                    // A failed enable write is returned without writing the mode coil.
                    result = ModFun.modWriteSingleCoil(io, ref p, startAddress, true);
                    if (result != Var.LANNOTRA_SUCCESS)
                        break;

                    // Enable HIGH/LOW Alarm
                    p = new CmdDebug("");
                    p.cmdType = (int)Var.dType.analog_set;
                    p.cmdName = Var.CHStr(chIndex) + "AI_ALARM_MODE";
                    // startAddress still holds the enable coil address when it is passed into this
                    // lookup. The 0x0150-based fallback is applied only when the lookup fails.
                    if (!ModbusTool.GetModbusCmd(io, ref p, chIndex, 1, ref quantity, ref startAddress))
                    {
                        Document.TLog(io.module.ID, p.cmdName + " not supported");
                        startAddress = (ushort)(0x0150 + chIndex);
                    }
                    // Only "L" sets the mode coil ON (latch), and every other value writes OFF,
                    // which the header describes as momentary.
                    if (alarmType == "L") result = ModFun.modWriteSingleCoil(io, ref p, startAddress, true);
                    else result = ModFun.modWriteSingleCoil(io, ref p, startAddress, false);
                    // The result of the mode write is the method's result.
                    break;
                #endregion
            }

            return result;
        }

        /// <summary>
        /// DCON Cmd: @AARAC(CH) (Read alarm mode per channel)
        /// Modbus Cmd: 01. 01 40h + CH (Alarm enable status)
        /// Modbus Cmd: 01. 01 50h + CH (Alarm mode)
        /// </summary>
        /// <param name="io">Device Object</param>
        /// <param name="p">Protocol Object</param>
        /// <param name="chIndex">chIndex of AI Channel</param>
        /// <param name="AlarmMode">Alarm Mode: Disable/Momentary/Latch</param>
        /// <returns>0 -- Success, other -- Error</returns>
        public static short GetAI_ChAlarmMode(CIO io, ref CmdDebug p, short chIndex, ref short AlarmMode)
        {
            short wAddr = 0;
            short responseTime = 0;
            short result = 0;
            // This starting value is not used, because index is reset to -1 before the offline
            // list lookup.
            int index = 10;
            string str = string.Empty;
            // The reported mode (0, 1 or 2) indexes this table, so it must stay within 0 to 2 for
            // the lookups below.
            string[] s = new string[] { "Disable", "Momentary", "Latch" };
            string descr = string.Empty;
            string cmd = String.Empty;

            p = new CmdDebug("");
            p.cmdType = (int)Var.dType.analog_get;
            p.cmdName = Var.CHStr(chIndex) + "ALARM_MODE";

            switch (io.useProtocol)
            {
                #region DCON
                case (short)Type.Protocol.AUTO:
                case (short)ProtocolID.DCON:
                    string cmdStr = string.Empty;
                    string recStr = string.Empty;

                    //Eurotech
                    if (io.module.moduleType == E_MODULE.DEUROTECH)
                    {
                        // Uses the same channel width rule as the enable command: two hex digits
                        // only above 16 AI channels, for example "@01RAC3" or "@01RAC03".
                        if (io.module.aiCh > 16) cmdStr = String.Format("@{0:X2}RAC{1:X2}", io.netAddress, chIndex);
                        else cmdStr = String.Format("@{0:X2}RAC{1:X}", io.netAddress, chIndex);
                    }

                    // For non-Eurotech modules cmdStr stays empty.
                    p.cmd = cmdStr;
                    if (io.hasOfflineCmdList && !io.module.remote8K)
                    {
                        index = -1;
                        descr = string.Empty;
                        descr = "CH" + chIndex.ToString() + "_ALARM_MODE";
                        // Reads the stored entry written by EnableAI_ChAlarmMode or by this
                        // method, keyed by "CHn_ALARM_MODE".
                        cmd = io.GetCmd(descr, ref index);
                        // A missing entry or a negative index reports that offline mode is not
                        // supported for this setting.
                        if (cmd == string.Empty || index < 0) result = Protocol.ERROR_OFFLINE_NOT_SUPPORT;
                        else
                        {
                            string chCmd = System.Convert.ToChar(System.Convert.ToByte(cmd.Substring(cmd.Length - 3, 2), 16)).ToString();
                            // The stored text begins with two hex digits, so index 2 is the first
                            // command letter. A 'D' there yields the synthetic reply "!010" (mode
                            // 0). Otherwise an 'M' anywhere yields "!011" and an 'L' yields
                            // "!012"; 'M' is tested first.
                            if (cmd.Substring(2, 1) == "D") recStr = "!010";
                            else if (cmd.IndexOf("M") >= 0) recStr = "!011";
                            else if (cmd.IndexOf("L") >= 0) recStr = "!012";
                            result = Var.LANNOTRA_SUCCESS;
                        }
                    }
                    if (!io.isOffline)
                    {
                        // When online, the live reply replaces the synthetic one in recStr, and
                        // the status is overwritten.
                        result = IOAPI.doDCONCmd(io, p, ref wAddr, cmdStr, ref recStr, ref responseTime);
                    }

                    if (result == Var.LANNOTRA_SUCCESS)
                    {
                        p.responseTime = responseTime;
                        p.rec = recStr;
                        if (recStr[0] == '!')
                        {
                            // The mode is the fourth reply character, read as hex. For example,
                            // "!012" gives 2, which is Latch in the table s.
                            AlarmMode = Convert.ToInt16(recStr.Substring(3,1),16);
                            if (io.hasOfflineCmdList && !io.module.remote8K)
                            {
                                index = -1;
                                descr = string.Empty;
                                descr = "CH" + chIndex.ToString() + "_ALARM_MODE";
                                cmd = io.GetCmd(descr, ref index);
                                // Rebuilds the stored command so that it matches the mode just
                                // read, using the same channel width rule as the sent command.
                                string ch = chIndex.ToString(io.module.aiCh > 16 ? "X2" : "X1");
                                // Mode 0 is stored as the disable form, mode 1 as momentary
                                // ("EAM") and any other value as latch ("EAL").
                                if (AlarmMode == 0) cmd = "40DAC" + ch + "21F";
                                else if (AlarmMode == 1) cmd = "40EAMC" + ch + "21F";
                                else cmd = "40EALC" + ch + "21F";
                                string oldCmd = io.UpdateCmd(ref index, descr, cmd);
                                // s[AlarmMode] requires the parsed digit to be 0, 1 or 2.
                                str = s[AlarmMode];
                                // The text form of the mode is saved as the description of the
                                // same offline entry.
                                io.UpdateDescr(ref io, descr, str);
                                result = Var.LANNOTRA_SUCCESS;
                            }
                            result = Var.LANNOTRA_SUCCESS;
                        }
                        else result = Protocol.ERROR_RECEIVE_FORMAT;
                    }
                    break;
                #endregion
                #region Modbus
                case (short)ProtocolID.Modbus_RTU:
                case (short)ProtocolID.Modbus_ASCII:
                case (short)ProtocolID.Modbus_TCP:
                    // alarmEnable stays 0 when the enable read fails, so the mode is then reported
                    // as 0 while result keeps the error code.
                    byte alarmEnable = 0;
                    p = new CmdDebug("");
                    p.cmdType = (int)Var.dType.analog_get;
                    p.cmdName = Var.CHStr(chIndex) + "AI_ALARM_ENABLE_STATUS";

                    ushort quantity = 1;
                    // The preset address 0x0140 plus the channel is the same enable coil that
                    // EnableAI_ChAlarmMode writes.
                    ushort startAddress = (ushort)(0x0140 + chIndex);
                    byte[] data = new byte[2];

                    // A failed lookup only writes a log entry, and the read then uses whatever
                    // quantity and startAddress hold.
                    if (!ModbusTool.GetModbusCmd(io, ref p, chIndex, 1, ref quantity, ref startAddress))
                    {
                        Document.TLog(io.module.ID, p.cmdName + " not supported");
                    }
                    // Reads one coil into data, and data[0] holds its state.
                    result = ModFun.modReadCoils(io, ref p, quantity, startAddress, 1, 1, data);
                    if (result == Var.LANNOTRA_SUCCESS)
                    {
                        alarmEnable = data[0];
                    }
                    // The enable value selects the stored description text from Var.checksumStr.
                    str = String.Format("{0}", Var.checksumStr[alarmEnable]);
                    io.UpdateDescr(ref io, p.cmdName, str);

                    // A disabled channel is reported as mode 0 without reading the mode coil.
                    if (alarmEnable == 0) AlarmMode = 0;
                    else
                    {
                        p = new CmdDebug("");
                        p.cmdType = (int)Var.dType.analog_get;
                        p.cmdName = Var.CHStr(chIndex) + "AI_ALARM_MODE";
                        quantity = 1;
                        // The mode coil address is reset to 0x0150 plus the channel before the
                        // lookup, so it does not carry the enable address into the lookup.
                        startAddress = (ushort)(0x0150 + chIndex);
                        if (!ModbusTool.GetModbusCmd(io, ref p, chIndex, 1, ref quantity, ref startAddress))
                        {
                            Document.TLog(io.module.ID, p.cmdName + " not supported");
                        }
                        result = ModFun.modReadCoils(io, ref p, quantity, startAddress, 1, 1, data);
                        // A mode coil value of 0 or 1 is shifted by one, so it becomes mode 1
                        // (momentary) or 2 (latch); a failed read keeps its code and the mode.
                        if (result == Var.LANNOTRA_SUCCESS)
                            AlarmMode = (short)(data[0]+1);
                    }
                    // The description is written even when the mode read failed. In that case
                    // AlarmMode keeps its earlier value, which must still be 0 to 2 for s.
                    str = String.Format("{0}", s[AlarmMode]);
                    io.UpdateDescr(ref io, p.cmdName, str);
                    break;
                // Any protocol value other than AUTO, DCON or the three Modbus variants returns
                // ERROR_PROTOCOL without sending anything.
                default:
                    result = Protocol.ERROR_PROTOCOL;
                    break;
                #endregion
            }

            return result;
        }

        /// <summary>
        /// DCON Cmd: @AADA (Disable all alarms), @AADLC(CH) / @AADHC(CH) (Disable LOW / HIGH alarm of a channel)
        /// Modbus Cmd: 05. Disable alarm coil
        /// </summary>
        /// <param name="io">Device Object</param>
        /// <param name="p">Protocol Object</param>
        /// <param name="hilo">-1 -- both, 0 -- LOW, 1 -- HIGH</param>
        /// <param name="chIndex">index of AI channel, -1 -- all channels</param>
        /// <returns>0 -- Success, other -- Error</returns>
        public static short DisableAI_Alarm(CIO io, ref CmdDebug p, short hilo, short chIndex)
        {
            short wAddr = 0;
            short responseTime = 0;
            short result = 0;

            // p is not replaced here, so the caller must pass a non-null CmdDebug.
            p.cmdType = (int)Var.dType.analog_set;
            // hilo -1 (both limits) leaves the LOW/HIGH prefix out of the name. Otherwise
            // Var.HiLoStr[hilo] requires hilo to be 0 or 1.
            if (hilo == -1)
            {
                if (chIndex != -1) p.cmdName = Var.CHStr(chIndex) + "DISABLE_AI_ALARM";
                else p.cmdName = "DISABLE_AI_ALARM";
            }
            else {
                if (chIndex != -1) p.cmdName = Var.CHStr(chIndex) + Var.HiLoStr[hilo] + "DISABLE_AI_ALARM";
                else p.cmdName = Var.HiLoStr[hilo] + "DISABLE_AI_ALARM";
            }
            switch (io.useProtocol)
            {
                #region DCON
                case (short)Type.Protocol.AUTO:
                case (short)ProtocolID.DCON:
                    if (io.module.moduleType == E_MODULE.DEUROTECH)
                    {
                        //Eurotech
                        string cmd = string.Empty;
                        string rec = string.Empty;
                        if (io.module.moduleType == E_MODULE.DEUROTECH)
                        {
                            // Channel -1 sends the all-alarms form, for example "@01DA". For a
                            // single channel, hilo 0 selects the LOW form ("@01DLC3") and any
                            // other hilo selects the HIGH form.
                            if (chIndex == -1)
                            {
                                cmd = String.Format("@{0:X2}DA", io.netAddress);
                            }
                            else
                            {
                                if (hilo == 0)
                                {
                                    cmd = String.Format("@{0:X2}DLC{1:X1}", io.netAddress, chIndex);
                                }
                                else
                                {
                                    cmd = String.Format("@{0:X2}DHC{1:X1}", io.netAddress, chIndex);
                                }
                            }
                        }

                        p.cmd = cmd;
                        if (io.hasOfflineCmdList && !io.module.remote8K)
                        {
                            int index = -1;
                            string tmpCmd = string.Empty;
                            // After the '@' and the two address digits are dropped, the rest of
                            // the command ("DA", "DLC3" and so on) is stored as the entry text.
                            string descr = cmd.Substring(3);
                            if (chIndex == -1)
                            {
                                // Disabling all channels is stored under "SET_ALARM_STATUS", and
                                // the debug name is changed to "ALARM_STATUS".
                                io.SetCmd(ref index, String.Format("{0:X2}", Convert.ToByte(cmd[0])), "SET_ALARM_STATUS", descr, ref rec);
                                p.cmdName = "ALARM_STATUS";
                            }
                            else
                            {
                                if (hilo == 0)
                                {
                                    tmpCmd = String.Format("CH{0}_LOW_ALARM", chIndex);
                                }
                                else
                                {
                                    tmpCmd = String.Format("CH{0}_HIGH_ALARM", chIndex);
                                }
                                // Per-channel disables are stored under "CHn_LOW_ALARM" or
                                // "CHn_HIGH_ALARM". These are the same keys that
                                // GetMultiAI_ChAlarmSetting_HiLo reads to build its offline reply.
                                io.SetCmd(ref index, String.Format("{0:X2}", Convert.ToByte(cmd[0])), tmpCmd, descr, ref rec);
                                p.cmdName = tmpCmd;
                            }
                            if (index < 0) result = Protocol.ERROR_OFFLINE_NOT_SUPPORT;
                            else result = Var.LANNOTRA_SUCCESS;
                        }

                        if (!io.isOffline)
                        {
                            // When online, the live exchange result replaces the status from the
                            // offline list step.
                            result = IOAPI.doDCONCmd(io, p, ref wAddr, p.cmd, ref rec, ref responseTime);
                        }

                        if (result == Var.LANNOTRA_SUCCESS)
                        {
                            p.responseTime = responseTime;
                            p.rec = rec;
                            // A reply not starting with '!' is reported as a format error, even
                            // though the send succeeded.
                            if (rec[0] != '!')
                            {
                                result = Protocol.ERROR_RECEIVE_FORMAT;
                            }
                        }
                    }
                    break;
                #endregion
                #region Modbus
                case (short)ProtocolID.Modbus_RTU:
                case (short)ProtocolID.Modbus_ASCII:
                case (short)ProtocolID.Modbus_TCP:
                    // offset is passed as the quantity to the lookup. In the fallback frame it
                    // fills the function code byte, where 5 is the standard Modbus Write Single
                    // Coil.
                    ushort offset = 5;
                    ushort startAddress = 0;
                    if (!ModbusTool.GetModbusCmd(io, ref p, chIndex, 1, ref offset, ref startAddress))
                    {
                        Document.TLog(io.module.ID, p.cmdName + " not supported");
                        // The fallback coil depends on the module ID, with LOW coils above the
                        // HIGH ones. For 7005, channel 2 gives 0x14A for LOW and 0x142 for HIGH.
                        // Unlisted modules use the single coil 0x0105 for every channel.
                        if (io.module.ID == "7005")
                        {
                            if (hilo == 0) startAddress = (ushort)(0x148 + chIndex);
                            else startAddress = (ushort)(0x140 + chIndex);
                        }
                        else if (io.module.ID == "Z2026" || io.module.ID == "ZT-2026")
                        {
                            if (hilo == 0) startAddress = (ushort)(0x260 + chIndex);
                            else startAddress = (ushort)(0x240 + chIndex);
                        }
                        else
                        {
                            startAddress = 0x0105;
                        }

                        // Builds the raw frame as address, function, address high byte, address
                        // low byte and value "00 00", which is OFF in a Modbus write. For example,
                        // address 1 and coil 0x14A give "01 05 01 4A 00 00".
                        p.cmd = String.Format("{0:X2} {1:X2} {2:X2} {3:X2} 00 00", io.netAddress, offset, (startAddress / 256), (startAddress % 256));
                        byte[] sndData = Protocol.ModbusStrToByte(p.cmd);
                        byte[] rcvData = new byte[1024];
                        // wAddr receives the number of reply bytes that ModbusByteToStr turns into
                        // text, and the reply is recorded whether or not the call succeeded.
                        result = IOAPI.doModbusCmd(io, p, (short)sndData.Length, sndData, ref wAddr, rcvData, ref responseTime);
                        if (result == Var.LANNOTRA_SUCCESS)
                        {
                            p.responseTime = responseTime;
                            p.rec = Protocol.ModbusByteToStr(rcvData, wAddr);
                            result = Var.LANNOTRA_SUCCESS;
                        }
                        else
                        {
                            p.responseTime = responseTime;
                            p.rec = Protocol.ModbusByteToStr(rcvData, wAddr);
                        }
                    }
                    else
                    {
                        // When the lookup succeeds, the coil it returned is written OFF through
                        // the shared helper instead of a raw frame.
                        result = ModFun.modWriteSingleCoil(io, ref p, startAddress, false);
                        if (result == Var.LANNOTRA_SUCCESS)
                        {
                            result = Var.LANNOTRA_SUCCESS;
                        }
                    }
                    break;
                default:
                    result = Protocol.ERROR_PROTOCOL;
                    break;
                #endregion
            }

            return result;
        }

        /// <summary>
        /// DCON Cmd: @AARLC(CH) / @AARHC(CH), Read LOW / HIGH alarm config
        /// </summary>
        /// <param name="io">Device Object</param>
        /// <param name="p">Protocol Object</param>
        /// <param name="HiLo">0 -- LOW, 1 -- HIGH</param>
        /// <param name="chIndex">Channel index</param>
        /// <param name="limit">Alarm limit</param>
        /// <param name="alarmMode">Alarm mode: Disable/Momentary/Latch</param>
        /// <param name="alarmDOCh">DO channel where the alarm is sent to</param>
        /// <returns>0 -- Success, other -- Error</returns>
        public static short GetMultiAI_ChAlarmSetting_HiLo(CIO io, ref CmdDebug p, short HiLo, short chIndex, ref float limit, ref short alarmMode, ref short alarmDOCh)
        {
            short wAddr = 0;
            short responseTime = 0;
            short result = 0;
            int index = -1;
            string str = string.Empty;
            string descr = string.Empty;
            string cmd = string.Empty;
            string[] s = new string[] { "Disable", "Momentary", "Latch" };


            // p is not replaced before this point, so the caller must pass a non-null CmdDebug.
            // Var.HiLoStr[HiLo] requires HiLo to be 0 or 1.
            p.cmdType = (int)Var.dType.analog_get;
            p.cmdName = "CH" + chIndex.ToString() + "_" + Var.HiLoStr[HiLo] + "ALARM_CONFIG";

            switch (io.useProtocol)
            {
                #region DCON
                case (short)Type.Protocol.AUTO:
                case (short)ProtocolID.DCON:
                    string cmdStr = string.Empty;
                    string rec = string.Empty;

                    //Eurotech
                    if (io.module.moduleType == E_MODULE.DEUROTECH)
                    {
                        if (HiLo == 0)
                        {
                            // HiLo 0 reads the LOW setting ("@01RLC3") and any other value reads
                            // the HIGH setting. The channel is always one hex digit here.
                            cmdStr = String.Format("@{0:X2}RLC{1:X1}", io.netAddress, chIndex);
                        }
                        else
                        {
                            cmdStr = String.Format("@{0:X2}RHC{1:X1}", io.netAddress, chIndex);
                        }

                    }

                    p.cmd = cmdStr;
                    if (io.hasOfflineCmdList && !io.module.remote8K)
                    {
                        index = -1;
                        descr = string.Empty;
                        if (HiLo == 0) descr = String.Format("CH{0}_LOW_ALARM", chIndex);
                        else descr = String.Format("CH{0}_HIGH_ALARM", chIndex);

                        // Uses the entry written by DisableAI_Alarm or by this method, keyed by
                        // "CHn_LOW_ALARM" or "CHn_HIGH_ALARM".
                        cmd = io.GetCmd(descr, ref index);
                        if (cmd == string.Empty || index < 0) result = Protocol.ERROR_OFFLINE_NOT_SUPPORT;
                        else
                        {
                            // The reply's first character is taken from two hex digits just before
                            // the last character of the stored entry.
                            string chCmd = System.Convert.ToChar(System.Convert.ToByte(cmd.Substring(cmd.Length - 3, 2), 16)).ToString();
                            string tmp = string.Empty;
                            // A stored disable entry ("DL"/"DH" at index 2) yields a fixed body.
                            // For example, "-010.000O0" is later parsed as limit -10.00, mode 0
                            // and DO channel 0.
                            if (cmd.Substring(2, 2) == "DL" || cmd.Substring(2, 2) == "DH")
                            {
                                if (cmd.Substring(2, 2) == "DL") tmp = "-010.000O0";
                                else tmp = "+010.000O0";
                            }
                            else if (cmd.Substring(2, 2) == "LO" || cmd.Substring(2, 2) == "HI")
                            {
                                // A stored limit entry has the layout "40", "LO"/"HI", a
                                // 7-character limit, "C", a one-digit channel, "M"/"L", "O" and
                                // the DO digit. The body rebuilt from it is the limit, then 1 for
                                // 'M' or 2 for 'L', then "O" and the DO digit.
                                if (cmd.Substring(13, 1) == "M") tmp = cmd.Substring(4, 7) + "1O" + cmd.Substring(15, 1);
                                else if (cmd.Substring(13, 1) == "L") tmp = cmd.Substring(4, 7) + "2O" + cmd.Substring(15, 1);
                            }
                            // The synthetic reply has the same layout as a live one: one start
                            // character, two address digits, then the body at index 3.
                            rec = String.Format("{0}{1:X2}{2}", chCmd, io.netAddress, tmp);
                            result = Var.LANNOTRA_SUCCESS;
                        }
                    }

                    if (!io.isOffline)
                    {
                        // When online, the live reply replaces the synthetic one, and its status
                        // replaces the offline status.
                        result = IOAPI.doDCONCmd(io, p, ref wAddr, p.cmd, ref rec, ref responseTime);
                    }

                    if (result == Var.LANNOTRA_SUCCESS)
                    {
                        p.responseTime = responseTime;
                        p.rec = rec;
                        if (rec[0] == '!')
                        {
                            // The reply is parsed at fixed positions: characters 3 to 9 give the
                            // limit, parsed with Var.provider; character 10 gives the mode; and
                            // character 12 gives the DO channel, after the separator at 11.
                            limit = System.Convert.ToSingle(rec.Substring(3, 7), Var.provider);
                            alarmMode = System.Convert.ToInt16(rec.Substring(10, 1));
                            alarmDOCh = System.Convert.ToInt16(rec.Substring(12, 1));
                            // Rebuilds the stored entry from the values just read, so that a later
                            // offline read yields the same reply.
                            if (io.hasOfflineCmdList && !io.module.remote8K)
                            {
                                index = -1;
                                descr = string.Empty;
                                cmd = string.Empty;
                                string oldCmd = string.Empty;
                                if (HiLo == 0)
                                {
                                    descr = String.Format("CH{0}_LOW_ALARM", chIndex);
                                    if (alarmMode == 0) {
                                        // Mode 0 is stored as the disable form, which carries no
                                        // limit or DO channel.
                                        cmd = "40DLC" + chIndex.ToString() + "21F";
                                    }
                                    else if (alarmMode == 1) {
                                            // Mode 1 is stored with "MO" and any other mode with
                                            // "LO", which is the layout the offline branch above
                                            // parses back.
                                            cmd = "40LO" + rec.Substring(3, 7) + "C" + chIndex.ToString() + "MO" + rec.Substring(12, 1) + "21F";
                                    }
                                        else
                                    {
                                        cmd = "40LO" + rec.Substring(3, 7) + "C" + chIndex.ToString() + "LO" + rec.Substring(12, 1) + "21F";
                                    }
                                    oldCmd = io.UpdateCmd(ref index, descr, cmd);
                                }
                                else
                                {
                                    descr = String.Format("CH{0}_HIGH_ALARM", chIndex);
                                    if (alarmMode == 0)
                                    {
                                        cmd = "40DHC" + chIndex.ToString() + "21F";
                                    }
                                    else if (alarmMode == 1)
                                    {
                                        cmd = "40HI" + rec.Substring(3, 7) + "C" + chIndex.ToString() + "MO" + rec.Substring(12, 1) + "21F";
                                    }
                                    else
                                    {
                                        cmd = "40HI" + rec.Substring(3, 7) + "C" + chIndex.ToString() + "LO" + rec.Substring(12, 1) + "21F";
                                    }
                                    oldCmd = io.UpdateCmd(ref index, descr, cmd);
                                }
                                // s[alarmMode] requires the parsed mode digit to be 0, 1 or 2.
                                str = String.Format("Alarm limit {0}, Alarm Mode {1}, DO Ch {2}", limit, s[alarmMode], alarmDOCh);
                                io.UpdateDescr(ref io, descr, str);
                            }
                            result = Var.LANNOTRA_SUCCESS;
                        }
                        else result = Protocol.ERROR_RECEIVE_FORMAT;
                    }
                    break;
                #endregion
                #region Modbus
                // The Modbus path makes four reads in order: enable status, mode (only when
                // enabled), limit and DO channel. Each read replaces p, so the caller's p holds
                // the DO channel read.
                case (short)ProtocolID.Modbus_RTU:
                case (short)ProtocolID.Modbus_ASCII:
                case (short)ProtocolID.Modbus_TCP:
                    // HIGH/LOW Alarm Enable/Disable Status
                    ushort quantity = 0;
                    ushort startAddress = 0;

                    byte alarmEnable = 0;
                    p = new CmdDebug("");
                    p.cmdType = (int)Var.dType.analog_get;
                    p.cmdName = Var.CHStr(chIndex) + Var.HiLoStr[HiLo] + "ALARM_ENABLE_STATUS";
                    quantity = 1;

                    // On a failed lookup, a raw frame is sent instead. Its quantity value 1 fills
                    // the function code byte, which is the standard Modbus Read Coils code.
                    if (!ModbusTool.GetModbusCmd(io, ref p, chIndex, 1, ref quantity, ref startAddress))
                    {
                        Document.TLog(io.module.ID, p.cmdName + " not supported");
                        quantity = 1;
                        if (io.module.ID == "Z2026" || io.module.ID == "ZT-2026")
                        {
                            // The fallback bases are 0x0260/0x0240 (LOW/HIGH) for Z2026 and
                            // ZT-2026, and 0x148/0x140 for all other modules. The channel is added
                            // to the low byte when the frame is built.
                            if (HiLo == 0) startAddress = (ushort)(0x0260);
                            else startAddress = (ushort)(0x0240);
                        }
                        else
                        {
                            if (HiLo == 0) startAddress = (ushort)(0x148);
                            else startAddress = (ushort)(0x140);
                        }
                        // Adds the channel to the low address byte only. For example, base 0x148
                        // and channel 2 give "01 48" + 2 = "01 4A", and a sum past 0xFF prints as
                        // three digits. The trailing "00 01" asks for one coil.
                        p.cmd = String.Format("{0:X2} {1:X2} {2:X2} {3:X2} 00 01", io.netAddress, quantity, (startAddress / 256), (startAddress % 256) + (byte)chIndex);
                        byte[] sndData = Protocol.ModbusStrToByte(p.cmd);
                        byte[] rcvData = new byte[1024];
                        result = IOAPI.doModbusCmd(io, p, (short)sndData.Length, sndData, ref wAddr, rcvData, ref responseTime);
                        if (result == Var.LANNOTRA_SUCCESS)
                        {
                            // In a Read Coils reply, bytes 0 to 2 are address, function and byte
                            // count, so rcvData[3] is the first coil byte.
                            alarmEnable = rcvData[3];
                            p.responseTime = responseTime;
                            p.rec = Protocol.ModbusByteToStr(rcvData, wAddr);
                            result = Var.LANNOTRA_SUCCESS;
                        }
                        else
                        {
                            p.responseTime = responseTime;
                            p.rec = Protocol.ModbusByteToStr(rcvData, wAddr);
                        }
                    }
                    else
                    {
                        // The helper path reads into a one-byte buffer, and data[0] is the coil
                        // state.
                        byte[] data = new byte[1];
                        result = ModFun.modReadCoils(io, ref p, quantity, startAddress, 1, 1, data);
                        if (result == Var.LANNOTRA_SUCCESS)
                        {
                            alarmEnable = data[0];
                            result = Var.LANNOTRA_SUCCESS;
                        }
                    }
                    // The enable value selects its description text from Var.checksumStr. A failed
                    // read leaves alarmEnable at 0, so the mode is then reported as 0.
                    str = String.Format("{0}", Var.checksumStr[alarmEnable]);
                    io.UpdateDescr(ref io, p.cmdName, str);

                    if (alarmEnable == 0)
                    {
                        alarmMode = 0;
                    }
                    else
                    {
                        p = new CmdDebug("");
                        p.cmdType = (int)Var.dType.analog_get;
                        p.cmdName = Var.CHStr(chIndex) + Var.HiLoStr[HiLo] + "ALARM_MODE";
                        // quantity and startAddress still hold the values from the enable step
                        // when they are passed into this lookup.
                        if (!ModbusTool.GetModbusCmd(io, ref p, chIndex, 1, ref quantity, ref startAddress))
                        {
                            Document.TLog(io.module.ID, p.cmdName + " not supported");
                            quantity = 1;
                            if (io.module.ID == "Z2026" || io.module.ID == "ZT-2026")
                            {
                                // The fallback mode coils are 0x02A0/0x0280 plus the channel for
                                // Z2026 and ZT-2026, and 0x0158/0x0150 plus the channel otherwise
                                // (LOW/HIGH).
                                if (HiLo == 0) startAddress = (ushort)(0x02A0 + chIndex);
                                else startAddress = (ushort)(0x0280 + chIndex);
                            }
                            else
                            {
                                if (HiLo == 0) startAddress = (ushort)(0x0158 + chIndex);
                                else startAddress = (ushort)(0x0150 + chIndex);
                            }
                            p.cmd = String.Format("{0:X2} {1:X2} {2:X2} {3:X2} 00 01", io.netAddress, quantity, (startAddress / 256), (startAddress % 256));
                            byte[] sndData = Protocol.ModbusStrToByte(p.cmd);
                            byte[] rcvData = new byte[1024];
                            result = IOAPI.doModbusCmd(io, p, (short)sndData.Length, sndData, ref wAddr, rcvData, ref responseTime);
                            if (result == Var.LANNOTRA_SUCCESS)
                            {
                                // The mode coil value is shifted by one, so OFF becomes 1
                                // (momentary) and ON becomes 2 (latch).
                                alarmMode = (short)(rcvData[3] + 1);
                                p.responseTime = responseTime;
                                p.rec = Protocol.ModbusByteToStr(rcvData, wAddr);
                                result = Var.LANNOTRA_SUCCESS;
                            }
                            else
                            {
                                p.responseTime = responseTime;
                                p.rec = Protocol.ModbusByteToStr(rcvData, wAddr);
                            }
                        }
                        else
                        {
                            byte[] data = new byte[1];
                            result = ModFun.modReadCoils(io, ref p, quantity, startAddress, 1, 1, data);
                            if (result == Var.LANNOTRA_SUCCESS)
                            {
                                alarmMode = (short)(data[0] + 1);
                                result = Var.LANNOTRA_SUCCESS;
                            }
                        }
                    }
                    // If the mode read fails, alarmMode keeps the caller's value, and that value
                    // must still be 0 to 2 for s.
                    str = String.Format("{0}", s[alarmMode]);
                    io.UpdateDescr(ref io, p.cmdName, str);

                    // HIGH/LOW Alarm Limit
                    p = new CmdDebug("");
                    p.cmdType = (int)Var.dType.analog_get;
                    p.cmdName = Var.CHStr(chIndex) + Var.HiLoStr[HiLo] + "ALARM_LIMIT";
                    // The lookup again starts from the quantity and address left by the mode step.
                    if (!ModbusTool.GetModbusCmd(io, ref p, chIndex, 1, ref quantity, ref startAddress))
                    {
                        Document.TLog(io.module.ID, p.cmdName + " not supported");
                        // quantity 3 fills the function code byte, which is the standard Modbus
                        // Read Holding Registers code, and "00 01" asks for one register.
                        quantity = 3;
                        if (io.module.ID == "Z2026" || io.module.ID == "ZT-2026") {
                            if (HiLo == 0) startAddress = (ushort)(0x260 + chIndex);
                            else startAddress = (ushort)(0x240 + chIndex);
                        }
                        else
                        {
                            // The fallback limit registers are 0x260/0x240 plus the channel for
                            // Z2026 and ZT-2026, and 0x0e8/0x0e0 plus the channel otherwise
                            // (LOW/HIGH).
                            if (HiLo == 0) startAddress = (ushort)(0x0e8 + chIndex);
                            else startAddress = (ushort)(0x0e0 + chIndex);
                        }
                        p.cmd = String.Format("{0:X2} {1:X2} {2:X2} {3:X2} 00 01", io.netAddress, quantity, (startAddress / 256), (startAddress % 256));
                        byte[] sndData = Protocol.ModbusStrToByte(p.cmd);
                        byte[] rcvData = new byte[1024];
                        result = IOAPI.doModbusCmd(io, p, (short)sndData.Length, sndData, ref wAddr, rcvData, ref responseTime);
                        if (result == Var.LANNOTRA_SUCCESS)
                        {
                            // Bytes 3 and 4 hold the register, high byte first, and the cast makes
                            // it signed. For example, bytes FF 38 give 65336, which becomes -200.
                            limit = (short)(rcvData[3] * 256 + rcvData[4]);
                            p.responseTime = responseTime;
                            p.rec = Protocol.ModbusByteToStr(rcvData, wAddr);
                            result = Var.LANNOTRA_SUCCESS;
                        }
                        else
                        {
                            p.responseTime = responseTime;
                            p.rec = Protocol.ModbusByteToStr(rcvData, wAddr);
                        }
                    }
                    else
                    {
                        ushort us = 0;
                        // modReadInt returns the register as unsigned, and the cast to short
                        // applies the same signed reading as the raw path, so 65336 becomes -200.
                        result = ModFun.modReadInt(io, ref p, quantity, startAddress, ref us);
                        if (result == Var.LANNOTRA_SUCCESS)
                        {
                            limit = (short)us;
                        }
                    }
                    // The limit is recorded even when the read failed. In that case it keeps the
                    // caller's value.
                    str = String.Format("{0}", limit); ;
                    io.UpdateDescr(ref io, p.cmdName, str);

                    // HIGH/LOW Alarm DO Channel
                    p = new CmdDebug("");
                    p.cmdType = (int)Var.dType.analog_get;
                    p.cmdName = Var.CHStr(chIndex) + Var.HiLoStr[HiLo] + "ALARM_DOCH";
                    if (!ModbusTool.GetModbusCmd(io, ref p, chIndex, 1, ref quantity, ref startAddress))
                    {
                        Document.TLog(io.module.ID, p.cmdName + " not supported");
                        quantity = 3;
                        // The DO channel fallback has no module-specific case: it is 0x0148 or
                        // 0x0140 plus the channel for every module.
                        if (HiLo == 0) startAddress = (ushort)(0x0148 + chIndex);
                        else startAddress = (ushort)(0x0140 + chIndex);
                        p.cmd = String.Format("{0:X2} {1:X2} {2:X2} {3:X2} 00 01", io.netAddress, quantity, (startAddress / 256), (startAddress % 256));
                        byte[] sndData = Protocol.ModbusStrToByte(p.cmd);
                        byte[] rcvData = new byte[1024];
                        result = IOAPI.doModbusCmd(io, p, (short)sndData.Length, sndData, ref wAddr, rcvData, ref responseTime);
                        if (result == Var.LANNOTRA_SUCCESS)
                        {
                            // Only the low byte of the register (rcvData[4]) is taken as the DO
                            // channel.
                            alarmDOCh = rcvData[4];
                            p.responseTime = responseTime;
                            p.rec = Protocol.ModbusByteToStr(rcvData, wAddr);
                            result = Var.LANNOTRA_SUCCESS;
                        }
                        else
                        {
                            p.responseTime = responseTime;
                            p.rec = Protocol.ModbusByteToStr(rcvData, wAddr);
                        }
                    }
                    else
                    {
                        ushort us = 0;
                        // On the lookup path, the whole 16-bit register becomes the DO channel.
                        result = ModFun.modReadInt(io, ref p, quantity, startAddress, ref us);
                        if (result == Var.LANNOTRA_SUCCESS)
                        {
                            alarmDOCh = (short)us;
                            result = Var.LANNOTRA_SUCCESS;
                        }
                    }
                    str = String.Format("{0}", alarmDOCh);
                    io.UpdateDescr(ref io, p.cmdName, str);
                    // The result of the DO channel read is returned, so failures in the earlier
                    // Modbus steps show only in their debug records and descriptions.
                    break;
                #endregion
            }

            return result;
        }
        #endregion
    }
}
