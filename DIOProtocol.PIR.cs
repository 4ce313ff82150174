/*
 * Reads and writes module settings over either an ASCII command protocol (useProtocol -1 or 0,
 * sent through IOAPI.doDCONCmd) or Modbus (useProtocol 1 to 3, through ModFun). It returns 0 on
 * success and a short error code otherwise. Most methods fill p.cmdType and p.cmdName, build a
 * command from io.netAddress, then require the reply to start with '!' ('>' for the UIO write) and
 * parse hex digits from index 3 on. When io.hasOfflineCmdList is set and the module is not
 * remote8K, setters record their command with SetCmd before sending. Getters in that case first
 * rebuild a reply from the GetCmd entry, and after a good reply rewrite the entry with UpdateCmd
 * and the shown text with UpdateDescr. A live device reply replaces any rebuilt one, so the stored
 * list is what offline calls read back; error 12 marks a reply without the expected lead
 * character, 0x0F a missing list entry, and 13 an unhandled protocol or module type.
 */
using System;

namespace LANNOTRA
{
    public static partial class DIOProtocol
    {
        /// <summary>
        /// Reads the value kept under the key "POWERON_DELAY_TIME" into delayTime and returns the
        /// error code. The ASCII path sends "$AALC3" or, offline, rebuilds the reply from the
        /// stored entry; the Modbus path reads one holding register. delayTime is only assigned on
        /// success, so on any error the caller's value is left as it was.
        /// </summary>
        public static short GetONDelayTime(CIO io, ref CmdDebug p, ref short delayTime)
        {
            short tryTimes = 0;
            short responseTime = 0;
            short err = 0;
            int index = -1;
            string valStr = string.Empty;
            string str = string.Empty;
            string resCmd = string.Empty;
            // p carries these to doDCONCmd and the Modbus helpers; the Modbus branch below also
            // uses p.cmdName as the UpdateDescr key, so it must be set before the switch.
            p.cmdType = (short)Var.dType.analog_get;
            p.cmdName = "POWERON_DELAY_TIME";

            switch (io.useProtocol)
            {
                case -1: // DCON
                case 0: // DCON_FCS
                    string cmd = string.Empty, rec = string.Empty;
                    // Only moduleType -1 builds a command, e.g. netAddress 0x01 gives "$01LC3";
                    // for other types cmd stays empty and is still passed on.
                    if (io.module.moduleType == -1)
                    { // 0xLCx pattern
                        cmd = String.Format("${0:X2}LC3", io.netAddress);
                    }
                    else
                    {
                    }
                    p.cmd = cmd;
                     // 先取命令
                    if (io.hasOfflineCmdList && !io.module.remote8K)
                    {
                        index = -1;
                        str = "POWERON_DELAY_TIME";
                        resCmd = io.GetCmd(str, ref index);
                        // Either an empty entry or a negative index counts as missing and sets
                        // 0x0F here.
                        if (resCmd == string.Empty || index < 0)
                            err = 0x0F;
                        else
                        {
                            // The second and third characters from the end of the stored entry
                            // hold the hex code of the reply's lead character: for an entry ending
                            // "21F", "21" parses to 0x21, which is '!', so the rebuilt reply
                            // passes the check below.
                            valStr = Convert.ToChar(Convert.ToByte(resCmd.Substring(resCmd.Length - 3, 2), 16)).ToString();
                            // On every module, the PIR130 too, the stored value is the four hex
                            // digits after "24LC2" (the PIR130's default entry is "24LC2006421F").
                            string value = resCmd.Substring(5, 4);
                            // The rebuilt reply is lead character, two-digit address, then the
                            // four stored digits, e.g. address 1 and "0064" give "!010064", the
                            // layout the parser below reads from index 3.
                            rec = String.Format("{0}{1:X2}{2}", valStr, io.netAddress, value);
                            err = 0;
                        }
                        // Once the stored command list is available, any 0x0F error set above is
                        // cleared here; offline, a missing entry then fails the '!' check below.
                        err = 0; // 下命令
                    }
                    // Online, doDCONCmd overwrites both err and rec, so anything rebuilt above
                    // only counts when the io is offline.
                    if (!io.isOffline) // 若是live, 重下命令
                    {
                        err = IOAPI.doDCONCmd(io, p, ref tryTimes, cmd, ref rec,
                                                  ref responseTime);
                    }

                    // 檢查命令並讀取資料, 資料格式: # AA K(值1) K(值2)
                    if (err == 0 && rec.Length > 0 && rec[0] == '!')
                    {
                        // Timing and raw reply are copied into p only on success, so a failed call
                        // leaves the previous values in p.
                        p.responseTime = responseTime;
                        p.rec = rec;
                        // Four hex digits after "!AA": "!010064" gives 0x0064 = 100. With base 16,
                        // Convert.ToInt16 reads "FFFF" as -1, and the reply must be at least seven
                        // characters long.
                        delayTime = Convert.ToInt16(rec.Substring(3, 4), 16);

                        // Runs after every good reply, offline ones included, so an offline read
                        // rewrites the entry with the value it just read.
                        if (io.hasOfflineCmdList && !io.module.remote8K) // 若有真正連線，就改變命令字串
                        {
                            index = -1;
                            str = "POWERON_DELAY_TIME";
                            resCmd = io.GetCmd(str, ref index);
                            string getKeyValue = rec.Substring(3);
                            resCmd = "24LC2" + getKeyValue + "21F";
                            string description = io.UpdateCmd(ref index, str, resCmd);

                            // Shown as decimal milliseconds, e.g. 100 becomes "100ms".
                            valStr = delayTime.ToString() + "ms";
                            io.UpdateDescr(ref io, str, valStr);
                        }
                    }
                    else if (err == 0)
                    {
                        // A zero err with an empty or non-'!' reply becomes 12; a nonzero code
                        // from doDCONCmd is returned unchanged.
                        err = 12;
                    }
                    break;

                case 1: // Modbus RTU
                case 2: // Modbus ASCII
                case 3: // Modbus TCP
                    // The value 3 in slaveAddress matches Modbus function code 3, read holding
                    // registers; 0x0203 is the register used when no override is found.
                    ushort slaveAddress = 0x0003;             // PIR_PowerOn_DelayTime, read Holding register
                    ushort startAddress = 0x0203;             // PIR_PowerOn_DelayTime

                    // GetModbusCmd may replace both values through ref. On false, it logs and
                    // restores the defaults so the read still goes out at the built-in address.
                    if (ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref slaveAddress, ref startAddress) == false)
                    {
                        Document.TLog(io.module.ID, p.cmdName + " not supported");
                        slaveAddress = 0x0003;             // PIR_PowerOn_DelayTime, read Holding register
                        startAddress = 0x0203;             // PIR_PowerOn_DelayTime
                    }

                    ushort readInt = 0;
                    // One 16-bit register is read into readInt; on a nonzero err neither delayTime
                    // nor the description changes.
                    err = ModFun.modReadInt(io, ref p, slaveAddress, startAddress, ref readInt);

                    if (err == 0)
                    { 
                        // The cast to short wraps large values: 40000 becomes -25536 and would
                        // then be shown as "-25536ms".
                        delayTime = (short)readInt;
                        string value = delayTime.ToString() + "ms";
                        io.UpdateDescr(ref io, p.cmdName, value);                
                    }
                    break;

                // Protocol values outside -1 to 3 return 13 without touching delayTime or sending
                // anything.
                default: err = 13;
                    break;
            }
            return err;
        }

        //=========================
        // 設置PIR模塊的照度
        //=========================
        public static short SetPIR_Luminance(CIO io, ref CmdDebug p, short value)
        {
            // Writes value to the setting keyed "PIR_LUMINANCE". The ASCII path sends "$AALC5C0"
            // plus the value in hex and records it in the command list first; the Modbus path
            // writes one register at 0x01F1 or at the address GetModbusCmd supplies.
            short tryTimes = 0;
            short responseTime = 0;
            short err = 0;
            p.cmdType = (short)Var.dType.analog_set;
            p.cmdName = "PIR_LUMINANCE";

            switch (io.useProtocol)
            {
                case -1: // DCON
                case 0: // DCON_FCS
                    string cmd = string.Empty, rec = string.Empty;

                    if (io.module.moduleType == -1)
                    { // 0xLCx pattern
                        // With netAddress 1 and value 60 this gives "$01LC5C03C". X2 is only a
                        // minimum width, so 300 yields "12C" and a longer command.
                        cmd = String.Format("${0:X2}LC5C0{1:X2}", io.netAddress, value);
                    }
                    else
                    {
                    }
                    p.cmd = cmd;
                    // record this operation and set latest to database
                    if (io.hasOfflineCmdList && !io.module.remote8K)
                    {
                        int index = -1;
						// c3 drops "$AA", e.g. "LC5C03C"; the address is not stored, because
						// offline readers rebuild it from io.netAddress.
						string c3 = cmd.Substring(3);
						// This is the hex code of the first command character: '$' is 0x24, giving
						// "24", the same prefix the getters write into their entries.
						string c1 = String.Format("{0:X2}", (Convert.ToByte(cmd[0]))); //convert ad to hex
						string descritpion = "PIR_LUMINANCE";
						io.SetCmd(ref index, c1, descritpion, c3, ref rec);

                        // A negative index after SetCmd sets 0x0F; when the io is live this is
                        // overwritten by doDCONCmd's result.
                        if (index < 0) err = 0x0F; else err = 0;
                    }
                    // write to device
                    if (!io.isOffline)
                    {
                        err = IOAPI.doDCONCmd(io, p, ref tryTimes, cmd, ref rec,
                                                  ref responseTime);
                    }

                    // 檢查命令並讀取資料, 資料格式: # AA K(值1) K(值2)
                    if (err == 0 && rec.Length > 0 && rec[0] == '!')
                    {
                        p.responseTime = responseTime;
                        p.rec = rec;
                        //successful 
                    }
                    else if (err == 0)
                    {
                        // Offline, rec is whatever SetCmd handed back through ref; without a
                        // leading '!' the call returns 12.
                        err = 12;
                    }
                    break;

                case 1: // Modbus RTU
                case 2: // Modbus ASCII
                case 3: // Modbus TCP
                    // Only startAddress reaches modWriteInt; slaveAddress is passed to
                    // GetModbusCmd only, which is why the fallback restores startAddress alone.
                    ushort slaveAddress = 0x0000;
                    ushort startAddress = 0x01F1;             // PIR_LUMINANCE
                    if (ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref slaveAddress, ref startAddress) == false)
                    {
                        Document.TLog(io.module.ID, p.cmdName + " not supported");
                        startAddress = 0x01F1;             // PIR_LUMINANCE
                    }

                    // value is written as given, with no range check here.
                    err = ModFun.modWriteInt(io, ref p, startAddress, value);
                    break;

                default: err = 13;
                    break;
            }
            return err;
        }

        //=========================
        // 讀取PIR模塊的照度
        //=========================
        public static short GetPIR_Luminance(CIO io, ref CmdDebug p, ref short value)
        {
            // Reads the setting keyed "PIR_LUMINANCE" into value. It works like GetONDelayTime but
            // parses two hex digits, not four, and shows the result without a unit.
            short tryTimes = 0;
            short responseTime = 0;
            short err = 0;
            int index = -1;
            string valStr = string.Empty;
            string str = string.Empty;
            string resCmd = string.Empty;
            p.cmdType = (short)Var.dType.analog_get;
            p.cmdName = "PIR_LUMINANCE";

            switch (io.useProtocol)
            {
                case -1: // DCON
                case 0: // DCON_FCS
                    string cmd = string.Empty, rec = string.Empty;

                    if (io.module.moduleType == -1)
                    { // 0xLCx pattern
                        // netAddress 1 gives "$01LC6C0".
                        cmd = String.Format("${0:X2}LC6C0", io.netAddress);
                    }
                    else
                    {
                    }
                    p.cmd = cmd;
                    // 先取命令
                    if (io.hasOfflineCmdList && !io.module.remote8K)
                    {
                        index = -1;
                        str = "PIR_LUMINANCE";
                        resCmd = io.GetCmd(str, ref index);
                        if (resCmd == string.Empty || index < 0)
                            err = 0x0F;
                        else
                        {
                            valStr = Convert.ToChar(Convert.ToByte(resCmd.Substring(resCmd.Length - 3, 2), 16)).ToString();
                            string value2 = resCmd.Substring(7, 2);
                            // That entry and address 1 rebuild the reply "!013C".
                            rec = String.Format("{0}{1:X2}{2}", valStr, io.netAddress, value2);
                            err = 0;
                        }
                        // The 0x0F from a missing entry is cleared here, so offline the empty rec
                        // leads to 12 below.
                        err = 0; // 下命令
                    }
                    if (!io.isOffline) // 若是live, 重下命令
                    {
                        err = IOAPI.doDCONCmd(io, p, ref tryTimes, cmd, ref rec,
                                                  ref responseTime);
                    }

                    // 檢查命令並讀取資料, 資料格式: # AA K(值1) K(值2)
                    if (err == 0 && rec.Length > 0 && rec[0] == '!')
                    {
                        p.responseTime = responseTime;
                        p.rec = rec;
                        // Two hex digits after "!AA", so the result is 0 to 255: "!013C" gives
                        // 0x3C = 60.
                        value = Convert.ToInt16(rec.Substring(3, 2), 16);

                        if (io.hasOfflineCmdList && !io.module.remote8K) // 若有真正連線，就改變命令字串
                        {
                            index = -1;
                            str = "PIR_LUMINANCE";
                            resCmd = io.GetCmd(str, ref index);
                            string getKeyValue = rec.Substring(3);
                            resCmd = "24LC5C0" + getKeyValue + "21F";
                            string description = io.UpdateCmd(ref index, str, resCmd);

                            // Plain decimal text with no unit, e.g. 60 becomes "60".
                            str = value.ToString();
                            io.UpdateDescr(ref io, "PIR_LUMINANCE", str);
                        }
                    }
                    else if (err == 0)
                    {
                        err = 12;
                    }
                    break;

                case 1: // Modbus RTU
                case 2: // Modbus ASCII
                case 3: // Modbus TCP
                    // Function code 3 at register 0x01F1, the same default register
                    // SetPIR_Luminance writes.
                    ushort slaveAddress = 0x0003;             // PIR_LUMINANCE, read Holding register
                    ushort startAddress = 0x01F1;             // PIR_LUMINANCE
                    if (ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref slaveAddress, ref startAddress) == false)
                    {
                        Document.TLog(io.module.ID, p.cmdName + " not supported");
                        slaveAddress = 0x0003;             // PIR_LUMINANCE, read Holding register
                        startAddress = 0x01F1;             // PIR_LUMINANCE
                    }

                    ushort readInt = 0;
                    err = ModFun.modReadInt(io, ref p, slaveAddress, startAddress, ref readInt);
                    
                    if (err == 0)
                    {
                        // Same wraparound as the delay read: register values above 32767 become
                        // negative.
                        value = (short)readInt;
                        string result = value.ToString();
                        io.UpdateDescr(ref io, p.cmdName, result);
                    }
                    break;

                default: err = 13;
                    break;
            }
            return err;
        }

        //=========================
        // 設置PIR模塊的延遲時間
        //=========================
        public static short SetPIR_ONDelayTime(CIO io, ref CmdDebug p, short delayTime)
        {
            // Writes delayTime to the setting keyed "PIR_ON_DELAY_TIME", recording it in the
            // command list before sending. It follows the same flow as SetPIR_Luminance, with
            // command code LC7 and default Modbus register 0x0200.
            short tryTimes = 0;
            short responseTime = 0;
            short err = 0;
            p.cmdType = (short)Var.dType.analog_set;
            p.cmdName = "PIR_ON_DELAY_TIME";

            switch (io.useProtocol)
            {
                case -1: // DCON
                case 0: // DCON_FCS
                    string cmd = string.Empty, rec = string.Empty;

                    if (io.module.moduleType == -1)
                    { // 0xLCx pattern
                        // netAddress 1 and delayTime 100 (0x64) give "$01LC7C064". The value must
                        // stay at or below 255 to keep two digits.
                        cmd = String.Format("${0:X2}LC7C0{1:X2}", io.netAddress, delayTime);
                    }
                    else
                    {
                    }
                    p.cmd = cmd;

                    // record this operation and set latest to database
                    if (io.hasOfflineCmdList && !io.module.remote8K)
                    {
                        int index = -1;
                        // valStr is the hex code of the leading '$', "24", the same role c1 plays
                        // in the other setters.
                        string valStr = String.Format("{0:X2}", (Convert.ToByte(cmd[0]))); //convert ad to hex
                        string description = "PIR_ON_DELAY_TIME";
                        // The stored tail is cmd.Substring(3), e.g. "LC7C064", so
                        // GetPIR_ONDelayTime finds the value at positions 7 and 8 of the
                        // "24LC7C0…" layout.
                        io.SetCmd(ref index, valStr, description, cmd.Substring(3), ref rec);

                        if (index < 0) err = 0x0F; else err = 0;
                    }
                    // write to device
                    if (!io.isOffline)
                    {
                        err = IOAPI.doDCONCmd(io, p, ref tryTimes, cmd, ref rec,
                                                  ref responseTime);
                    }

                    // 檢查命令並讀取資料, 資料格式: # AA K(值1) K(值2)
                    if (err == 0 && rec.Length > 0 && rec[0] == '!')
                    {
                        p.responseTime = responseTime;
                        p.rec = rec;
                        //successful 
                    }
                    else if (err == 0)
                    {
                        err = 12;
                    }
                    break;

                case 1: // Modbus RTU
                case 2: // Modbus ASCII
                case 3: // Modbus TCP
                    // The value 6 matches Modbus function code 6, write single register, but only
                    // startAddress is handed to modWriteInt.
                    ushort slaveAddress = 0x0006;
                    ushort startAddress = 0x0200;             // PIR_ON_DELAY_TIME
                    if (ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref slaveAddress, ref startAddress) == false)
                    {
                        Document.TLog(io.module.ID, p.cmdName + " not supported");
                        startAddress = 0x0200;             // PIR_ON_DELAY_TIME
                    }

                    // Register 0x0200 is also the default that GetPIR_ONDelayTime reads.
                    err = ModFun.modWriteInt(io, ref p, startAddress, delayTime);
                    break;

                default: err = 13;
                    break;
            }
            return err;
        }

        /// <summary>
        /// （讀取延遲時間）
        /// </summary>
        public static short GetPIR_ONDelayTime(CIO io, ref CmdDebug p, ref short delayTime)
        {
            // Reads the setting keyed "PIR_ON_DELAY_TIME" into delayTime. It sends "$AALC8C0", or
            // offline rebuilds the reply from the entry SetPIR_ONDelayTime or an earlier read
            // stored, and shows the result in milliseconds.
            short tryTimes = 0;
            short responseTime = 0;
            short err = 0;
            int index = -1;
            string valStr = string.Empty;
            string str = string.Empty;
            string resCmd = string.Empty;
            p.cmdType = (short)Var.dType.analog_get;
            p.cmdName = "PIR_ON_DELAY_TIME";

            switch (io.useProtocol)
            {
                case -1: // DCON
                case 0: // DCON_FCS
                    string cmd = string.Empty, rec = string.Empty;
                    if (io.module.moduleType == -1)
                    { // 0xLCx pattern
                        // netAddress 1 gives "$01LC8C0".
                        cmd = String.Format("${0:X2}LC8C0", io.netAddress); 
                    }
                    else
                    {
                    }
                    p.cmd = cmd;
                    // 先取命令
                    if (io.hasOfflineCmdList && !io.module.remote8K)
                    {
                        index = -1;
                        // The key must match the key SetPIR_ONDelayTime uses in SetCmd.
                        str = "PIR_ON_DELAY_TIME";
                        resCmd = io.GetCmd(str, ref index);
                        if (resCmd == string.Empty || index < 0)
                            err = 0x0F;
                        else
                        {
                            valStr = Convert.ToChar(Convert.ToByte(resCmd.Substring(resCmd.Length - 3, 2), 16)).ToString();
                            // "24LC7C06421F" yields "64", which together with the address rebuilds
                            // "!0164".
                            string value = resCmd.Substring(7, 2);
                            rec = String.Format("{0}{1:X2}{2}", valStr, io.netAddress, value);
                            err = 0;
                        }
                        // The 0x0F from a missing entry is cleared, so offline the empty rec ends
                        // in 12 below.
                        err = 0; // 下命令
                    }
                    if (!io.isOffline) // 若是live, 重下命令
                    {
                        err = IOAPI.doDCONCmd(io, p, ref tryTimes, cmd, ref rec,
                                                  ref responseTime);
                    }

                    // 檢查命令並讀取資料, 資料格式: # AA K(值1) K(值2)
                    if (err == 0 && rec.Length > 0 && rec[0] == '!')
                    {
                        p.responseTime = responseTime;
                        p.rec = rec;
                        // Only two hex digits are read here, unlike GetONDelayTime's four: "!0164"
                        // gives 100.
                        delayTime = Convert.ToInt16(rec.Substring(3, 2), 16);

                        if (io.hasOfflineCmdList && !io.module.remote8K) // 若有真正連線，就改變命令字串
                        {
                            index = -1;
                            str = "PIR_ON_DELAY_TIME";
                            resCmd = io.GetCmd(str, ref index);
                            string getKeyValue = rec.Substring(3);
                            // This is stored under the Set command code LC7, using the same
                            // "PIR_ON_DELAY_TIME" key that SetPIR_ONDelayTime writes.
                            resCmd = "24LC7C0" + getKeyValue + "21F";
                            string description = io.UpdateCmd(ref index, str, resCmd);

                            // Shown as "100ms" for the example above.
                            valStr = delayTime.ToString() + "ms";
                            io.UpdateDescr(ref io, str, valStr);
                        }
                    }
                    else if (err == 0)
                    {
                        err = 12;
                    }
                    break;

                case 1: // Modbus RTU
                case 2: // Modbus ASCII
                case 3: // Modbus TCP
                    // Function code 3 at register 0x0200; the fallback restores both values after
                    // an unsupported lookup.
                    ushort slaveAddress = 0x0003;             // PIR_ON_DELAY_TIME, read 功能碼 Holding register
                    ushort startAddress = 0x0200;             // PIR_ON_DELAY_TIME

                    if (ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref slaveAddress, ref startAddress) == false)
                    {
                        Document.TLog(io.module.ID, p.cmdName + " not supported");
                        slaveAddress = 0x0003;             // PIR_ON_DELAY_TIME, read 功能碼 Holding register
                        startAddress = 0x0200;             // PIR_ON_DELAY_TIME
                    }

                    ushort readInt = 0;
                    err = ModFun.modReadInt(io, ref p, slaveAddress, startAddress, ref readInt);

                    if (err == 0)
                    {
                        // Values above 32767 wrap to negative, as in the other register reads.
                        delayTime = (short)readInt;
                        string result = delayTime.ToString() + "ms";
                        io.UpdateDescr(ref io, p.cmdName, result);
                    }
                    break;

                default: err = 13;
                    break;
            }
            return err;
        }


        /// <summary>
        /// 設置PIR模塊的蜂鳴器模式
        /// </summary>
        public static short SetPIR_BuzzerMode(CIO io, ref CmdDebug p
                                                               , short mode)
        {
            // Writes mode to the setting keyed "PIR_BUZZER_MODE". The ASCII path records and sends
            // "$AALC9C0" plus the mode in hex. The Modbus path writes coils at 0x0111 directly,
            // with no GetModbusCmd lookup, and picks single-coil or multi-coil writing from the
            // module ID.
            short tryTimes = 0;
            short responseTime = 0;
            short err = 0;
            p.cmdType = (short)Var.dType.analog_set;
            p.cmdName = "PIR_BUZZER_MODE";

            switch (io.useProtocol)
            {
                case -1: // DCON
                case 0: // DCON_FCS
                    string cmd = string.Empty, rec = string.Empty;

                    if (io.module.moduleType == -1)
                    { // 0xLCx pattern
                        // netAddress 1 and mode 3 give "$01LC9C003".
                        cmd = String.Format("${0:X2}LC9C0{1:X2}", io.netAddress, mode);
                    }
                    else
                    {
                    }
                    p.cmd = cmd;


                    // record this operation and set latest to database
                    if (io.hasOfflineCmdList && !io.module.remote8K)
                    {
                        int index = -1;
						string c3 = cmd.Substring(3);
						string c1 = String.Format("{0:X2}", (Convert.ToByte(cmd[0]))); //convert ad to hex
						string description = "PIR_BUZZER_MODE";
                        // The stored tail is "LC9C0" plus the mode digits, under the same prefix
                        // rule as the other setters.
                        io.SetCmd(ref index, c1, description, c3, ref rec);

                        if (index < 0) err = 0x0F; else err = 0;
                    }
                    // write to device
                    if (!io.isOffline)
                    {
                        err = IOAPI.doDCONCmd(io, p, ref tryTimes, cmd, ref rec,
                                                  ref responseTime);
                    }

                    // 檢查命令並讀取資料, 資料格式: # AA K(值1) K(值2)
                    if (err == 0 && rec.Length > 0 && rec[0] == '!')
                    {
                        p.responseTime = responseTime;
                        p.rec = rec;
                        //successful 
                    }
                    else if (err == 0)
                    {
                        err = 12;
                    }
                    break;

                case 1: // Modbus RTU
                case 2: // Modbus ASCII
                case 3: // Modbus TCP
                    // This address is fixed: this branch does not consult GetModbusCmd.
                    ushort startAddress = 0x0111;             // PIR_BUZZER_MODE, write Coil

                    byte[] value = new byte[1];
                    // Only the low byte is kept, e.g. mode 0x103 becomes 0x03.
                    value[0] = (byte)(mode & 0xFF);

                    short numerOfWrite = 0;
                    // IDs containing "PIR130" get one coil: mode 0 turns it off, and any nonzero
                    // mode, including 2 or -1, turns it on.
                    if (io.module.ID.IndexOf("PIR130") >= 0)
                    {
                        if (mode == 0)
                            err = ModFun.modWriteSingleCoil(io, ref p, startAddress, false);
                        else
                            err = ModFun.modWriteSingleCoil(io, ref p, startAddress, true);
                    }
                    else
                    {
                        // Other IDs send the byte with numerOfWrite 2 through modWriteCoils, so
                        // mode 3 carries both low bits.
                        numerOfWrite = 2;
                        err = ModFun.modWriteCoils(io, ref p, startAddress, numerOfWrite, 1, value);
                    }
                    break;

                default: err = 13;
                    break;
            }
            return err;
        }

        /// <summary>
        /// 讀取PIR模塊的蜂鳴器模式
        /// </summary>
        public static short GetPIR_BuzzerMode(CIO io, ref CmdDebug p
                                                                 , ref short mode)
        {
            // Reads the setting keyed "PIR_BUZZER_MODE" into mode and turns it into description
            // text. PIR130 IDs take their text from Var.checksumStr; other IDs use a four-way
            // table whose texts for 1 and 2 swap between the ASCII and Modbus paths.
            short tryTimes = 0;
            short responseTime = 0;
            short err = 0;
            int index = -1;
            string valStr = string.Empty;
            string str = string.Empty;
            string resCmd = string.Empty;
            p.cmdType = (short)Var.dType.analog_get;
            p.cmdName = "PIR_BUZZER_MODE";

            switch (io.useProtocol)
            {
                case -1: // DCON
                case 0: // DCON_FCS
                    string cmd = string.Empty, rec = string.Empty;

                    if (io.module.moduleType == -1)
                    { // 0xLCx pattern
                        // netAddress 1 gives "$01LCAC0".
                        cmd = String.Format("${0:X2}LCAC0", io.netAddress);
                    }
                    else
                    {
                    }
                    p.cmd = cmd;
                    // 先取命令
                    if (io.hasOfflineCmdList && !io.module.remote8K)
                    {
                        index = -1;
                        str = "PIR_BUZZER_MODE";
                        resCmd = io.GetCmd(str, ref index);
                        if (resCmd == string.Empty || index < 0)
                            err = 0x0F;
                        else
                        {
                            valStr = Convert.ToChar(Convert.ToByte(resCmd.Substring(resCmd.Length - 3, 2), 16)).ToString();
                            // Positions 7 and 8 of the "24LC9C0…" entry hold the mode digits, e.g.
                            // "24LC9C00321F" gives "03".
                            string value = resCmd.Substring(7, 2);
                            rec = String.Format("{0}{1:X2}{2}", valStr, io.netAddress, value);
                            err = 0;
                        }
                        err = 0; // 下命令
                    }
                    if (!io.isOffline) // 若是live, 重下命令
                    {
                        err = IOAPI.doDCONCmd(io, p, ref tryTimes, cmd, ref rec,
                                                  ref responseTime);
                    }

                    // 檢查命令並讀取資料, 資料格式: # AA K(值1) K(值2)
                    if (err == 0 && rec.Length > 0 && rec[0] == '!')
                    {
                        p.responseTime = responseTime;
                        p.rec = rec;
                        // Two hex digits: "!0103" gives mode 3.
                        mode = Convert.ToInt16(rec.Substring(3, 2), 16);

                        if (io.hasOfflineCmdList && !io.module.remote8K) // 若有真正連線，就改變命令字串
                        {
                            index = -1;
                            str = "PIR_BUZZER_MODE";
                            resCmd = io.GetCmd(str, ref index);
                            string getKeyValue = rec.Substring(3);
                            resCmd = "24LC9C0" + getKeyValue + "21F";
                            string description = io.UpdateCmd(ref index, str, resCmd);

                            if (io.module.ID.IndexOf("PIR130") >= 0)
                            {
                                // mode indexes Var.checksumStr directly, so it must fall inside
                                // that array's bounds.
                                valStr = Var.checksumStr[mode];
                            }
                            else
                            {
                                // In this branch useProtocol is -1 or 0, so the "> 0" tests are
                                // false and 1 shows "Buzzer Enable, Sensor Output Disable". Values
                                // outside 0 to 3 match no case and keep the earlier valStr.
                                switch (mode)                                  //PIR131/PIR133/PIR134
                                {
                                    case 0x0: valStr = "Buzzer Disable, Sensor Output Disable"; break;
                                    case 0x1: if (io.useProtocol > 0) { valStr = "Buzzer Disable, Sensor Output Enable"; }              //for ASCII/RTU
                                              else { valStr = "Buzzer Enable, Sensor Output Disable"; }                                  //for 7188x
                                        break;
                                    case 0x2: if (io.useProtocol > 0) { valStr = "Buzzer Enable, Sensor Output Disable"; }              //for ASCII/RTU
                                              else { valStr = "Buzzer Disable, Sensor Output Enable"; }                                  //for 7188x
                                        break;
                                    case 0x3: valStr = "Buzzer Enable, Sensor Output Enable"; break;
                                }
                            }
                            io.UpdateDescr(ref io, str, valStr);
                        }
                    }
                    else if (err == 0)
                    {
                        err = 12;
                    }
                    break;

                case 1: // Modbus RTU
                case 2: // Modbus ASCII
                case 3: // Modbus TCP
                    // The value 1 matches Modbus function code 1, read coils, at the fixed coil
                    // 0x0111; no GetModbusCmd lookup is made.
                    ushort slaveAddress = 0x0001,               // PIR_BUZZER_MODE, read 功能碼 Coil register
                           startAddress = 0x0111;               // PIR_BUZZER_MODE
                                                                //    Address 0x0111	Write Coil
                                                                //    0: disable, 1:enable

                    short numerOfReads = 1;
                    // PIR130 IDs read one coil and others read two, mirroring the single-coil and
                    // two-coil writes in SetPIR_BuzzerMode.
                    if (io.module.ID.IndexOf("PIR130") >= 0)
                        numerOfReads = 1;
                    else
                        numerOfReads = 2;
                    // Four bytes are allocated, but only resVal[0] is used below.
                    byte[] resVal = new byte[4];

                    err = ModFun.modReadCoils(io, ref p, slaveAddress, startAddress, numerOfReads, 1, resVal);

                    if (err == 0)
                    {
                        // The first returned byte becomes mode, so both coils' states come from
                        // that one byte.
                        mode = resVal[0];

                        if (io.module.ID.IndexOf("PIR130") >= 0)
                        {
                            str = Var.checksumStr[mode];
                        }
                        else
                        {
                            // Here useProtocol is 1 to 3, so "> 0" is true and 1 shows "Buzzer
                            // Disable, Sensor Output Enable": the same number reads as the
                            // opposite text on the ASCII path.
                            switch (mode)                                  //PIR131/PIR133/PIR134
                            {
                                case 0x0: str = "Buzzer Disable, Sensor Output Disable"; break;
                                case 0x1: if (io.useProtocol > 0) { str = "Buzzer Disable, Sensor Output Enable"; }              //for ASCII/RTU
                                          else { str = "Buzzer Enable, Sensor Output Disable"; }                                  //for 7188x
                                    break;
                                case 0x2: if (io.useProtocol > 0) { str = "Buzzer Enable, Sensor Output Disable"; }              //for ASCII/RTU
                                          else { str = "Buzzer Disable, Sensor Output Enable"; }                                  //for 7188x
                                    break;
                                case 0x3: str = "Buzzer Enable, Sensor Output Enable"; break;
                            }
                        }
                        // Values outside 0 to 3 leave str as it was before the switch.
                        io.UpdateDescr(ref io, p.cmdName, str);
                    }
                    break;

                default: err = 13;
                    break;
            }
            return err;
        }

        /// <summary>
        /// （讀寫）設置PIR模塊的靈敏度
        /// </summary>
        public static short Set_PIR_Sensitivity(CIO io, ref CmdDebug p
                                                                , short value)
        {
            // Writes value to the setting keyed "PIR_SENSITIVITY", with command code LCB. The
            // Modbus default register 0x01F1 is the same default SetPIR_Luminance writes, so
            // without a GetModbusCmd override both write one register.
            short tryTimes = 0;
            short responseTime = 0;
            short err = 0;
            p.cmdType = (short)Var.dType.analog_set;
            p.cmdName = "PIR_SENSITIVITY";

            switch (io.useProtocol)
            {
                case -1: // DCON
                case 0: // DCON_FCS
                    string cmd = string.Empty, rec = string.Empty;

                    if (io.module.moduleType == -1)
                    { // 0xLCx pattern
                        // netAddress 1 and value 5 give "$01LCBC005".
                        cmd = String.Format("${0:X2}LCBC0{1:X2}", io.netAddress, value);
                    }
                    else
                    {
                    }
                    p.cmd = cmd;


                    // record this operation and set latest to database
                    if (io.hasOfflineCmdList && !io.module.remote8K)
                    {
                        int index = -1;
						string c3 = cmd.Substring(3);
						string c1 = String.Format("{0:X2}", (Convert.ToByte(cmd[0]))); //convert ad to hex
						string description = "PIR_SENSITIVITY";
                        io.SetCmd(ref index, c1, description, c3, ref rec);

                        // As in the other setters, 0x0F only survives when the io is offline.
                        if (index < 0) err = 0x0F; else err = 0;
                    }
                    // write to device
                    if (!io.isOffline)
                    {
                        err = IOAPI.doDCONCmd(io, p, ref tryTimes, cmd, ref rec,
                                                  ref responseTime);
                    }

                    // 檢查命令並讀取資料, 資料格式: # AA K(值1) K(值2)
                    if (err == 0 && rec.Length > 0 && rec[0] == '!')
                    {
                        p.responseTime = responseTime;
                        p.rec = rec;
                        //successful 
                    }
                    else if (err == 0)
                    {
                        err = 12;
                    }
                    break;

                case 1: // Modbus RTU
                case 2: // Modbus ASCII
                case 3: // Modbus TCP
                    ushort slaveAddress = 0x0000;
                    ushort startAddress = 0x01F1;             // PIR_SENSITIVITY
                    if (ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref slaveAddress, ref startAddress) == false)
                    {
                        Document.TLog(io.module.ID, p.cmdName + " not supported");
                        startAddress = 0x01F1;             // PIR_SENSITIVITY
                    }

                    // value is written unchecked to startAddress.
                    err = ModFun.modWriteInt(io, ref p, startAddress, value);
                    break;

                default: err = 13;
                    break;
            }
            return err;
        }

        /// <summary>
        /// 讀取PIR模塊的靈敏度
        /// </summary>
        public static short Get_PIR_Sensitivity(CIO io, ref CmdDebug p
                                                                  , ref short value)
        {
            // Reads the setting keyed "PIR_SENSITIVITY" into value, following the same steps as
            // GetPIR_Luminance with command code LCC and the stored layout "24LCBC0…".
            short tryTimes = 0;
            short responseTime = 0;
            short err = 0;
            int index = -1;
            string valStr = string.Empty;
            string str = string.Empty;
            string resCmd = string.Empty;
            p.cmdType = (short)Var.dType.analog_get;
            p.cmdName = "PIR_SENSITIVITY";

            switch (io.useProtocol)
            {
                case -1: // DCON
                case 0: // DCON_FCS
                    string cmd = string.Empty, rec = string.Empty;

                    if (io.module.moduleType == -1)
                    { // 0xLCx pattern
                        // netAddress 1 gives "$01LCCC0".
                        cmd = String.Format("${0:X2}LCCC0", io.netAddress);
                    }
                    else
                    {
                    }
                    p.cmd = cmd;
                    // 先取命令
                    if (io.hasOfflineCmdList && !io.module.remote8K)
                    {
                        index = -1;
                        str = "PIR_SENSITIVITY";
                        resCmd = io.GetCmd(str, ref index);
                        if (resCmd == string.Empty || index < 0)
                            err = 0x0F;
                        else
                        {
                            valStr = Convert.ToChar(Convert.ToByte(resCmd.Substring(resCmd.Length - 3, 2), 16)).ToString();
                            // Positions 7 and 8 of "24LCBC00521F" give "05".
                            string value2 = resCmd.Substring(7, 2);
                            rec = String.Format("{0}{1:X2}{2}", valStr, io.netAddress, value2);
                            err = 0;
                        }
                        err = 0; // 下命令
                    }
                    if (!io.isOffline) // 若是live, 重下命令
                    {
                        err = IOAPI.doDCONCmd(io, p, ref tryTimes, cmd, ref rec,
                                                  ref responseTime);
                    }

                    // 檢查命令並讀取資料, 資料格式: # AA K(值1) K(值2)
                    if (err == 0 && rec.Length > 0 && rec[0] == '!')
                    {
                        p.responseTime = responseTime;
                        p.rec = rec;
                        // "!0105" gives 5; the range is 0 to 255 from two hex digits.
                        value = Convert.ToInt16(rec.Substring(3, 2), 16);

                        if (io.hasOfflineCmdList && !io.module.remote8K) // 若有真正連線，就改變命令字串
                        {
                            index = -1;
                            str = "PIR_SENSITIVITY";
                            resCmd = io.GetCmd(str, ref index);
                            string getKeyValue = rec.Substring(3);
                            resCmd = "24LCBC0" + getKeyValue + "21F";
                            string description = io.UpdateCmd(ref index, str, resCmd);

                            valStr = value.ToString();
                            io.UpdateDescr(ref io, str, valStr);
                        }
                    }
                    else if (err == 0)
                    {
                        err = 12;
                    }
                    break;

                case 1: // Modbus RTU
                case 2: // Modbus ASCII
                case 3: // Modbus TCP
                    // Function code 3 at 0x01F1, the same default register GetPIR_Luminance reads.
                    ushort slaveAddress = 0x0003;             // PIR_SENSITIVITY, read 功能碼 Holding register
                    ushort startAddress = 0x01F1;             // PIR_SENSITIVITY

                    if (ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref slaveAddress, ref startAddress) == false)
                    {
                        Document.TLog(io.module.ID, p.cmdName + " not supported");
                        slaveAddress = 0x0003;             // PIR_SENSITIVITY, read 功能碼 Holding register
                        startAddress = 0x01F1;             // PIR_SENSITIVITY
                    }

                    ushort readInt = 0;
                    err = ModFun.modReadInt(io, ref p, slaveAddress, startAddress, ref readInt);

                    if (err == 0)
                    {
                        value = (short)readInt;
                        string result = value.ToString();
                        io.UpdateDescr(ref io, p.cmdName, result);
                    }
                    break;

                default: err = 13;
                    break;
            }
            return err;
        }

        /// <summary>
        /// 關閉 Power on 值
        /// </summary>
        public static short DisablePowerOnValue(CIO io, ref CmdDebug p)
        {
            // Sends one slot-addressed command and checks only for '!'. There is no command-list
            // handling, and p.cmdType and p.cmdName are not set. err starts at -1, so Modbus
            // protocols, which have no case, return -1.
            short err = -1;
            short responseTime = 0;
            short tryTimes = 0;
            string cmd = string.Empty;
            string rec = string.Empty;
            switch (io.useProtocol)
            {
                case -1: //DCON
                case 0: //DCON_FCS
                    // moduleType -1 is rejected with 13 before anything is sent; the LC-style
                    // methods above only build commands for that type.
                    if (io.module.moduleType == -1)
                    {
                        return 13;
                    }
                    else
                    {
                        // netAddress 0x01 and slotLocate 2 give "~01S25PC"; X1 is a minimum width,
                        // so slot 16 or higher adds a digit.
                        cmd = String.Format("~{0:X2}S{1:X1}5PC", io.netAddress, io.slotLocate);
                    }
                    p.cmd = cmd;


                    // The responseTime and tryTimes locals are passed in the opposite positions
                    // from the other methods' calls.
                    err = IOAPI.doDCONCmd(io, p, ref responseTime, cmd, ref rec,
                                                 ref tryTimes);
                    if (err == 0)
                    {
                        // The reply is indexed without a length check, so rec must hold at least
                        // one character when err is 0.
                        if (rec[0] != '!')
                            err = 12;
                        else
                            err = 0;
                    }
                    break;
            }
            return err;
        }

        /// <summary>
        /// 讀取Power on 開啟狀態
        /// </summary>
        /// <returns>S0：開, S1：關</returns>
        public static short GetPowerONStatus(CIO io, ref CmdDebug p, ref short S)
        {
            // Reads a one-digit status into S with a slot-addressed query. The ASCII path only;
            // Modbus protocols return the initial -1.
            short err = -1;
            short responseTime = 0;
            short tryTimes = 0;
            string cmd = string.Empty;
            string rec = string.Empty;
            p.cmdType = (short)Var.dType.analog_get;
            switch (io.useProtocol)
            {
                case -1: //DCON
                case 0: //DCON_FCS
                    if (io.module.moduleType == -1)
                    {
                        return 13;
                    }
                    else
                    {
                        // netAddress 1 and slotLocate 2 give "~01S24PS".
                        cmd = String.Format("~{0:X2}S{1:X1}4PS", io.netAddress, io.slotLocate);
                    }
                    p.cmd = cmd;


                    err = IOAPI.doDCONCmd(io, p, ref responseTime, cmd, ref rec,
                                                 ref tryTimes);
                    if (err == 0)
                    {
                        if (rec[0] != '!')
                            err = 12;
                        else
                        {
                            // One decimal digit after "!AA": "!011" gives 1. A non-digit there
                            // makes Convert.ToInt16 throw.
                            S = Convert.ToInt16(rec.Substring(3, 1));
                            err = 0;
                        }
                    }
                    break;
            }
            return err;
        }

        /// <summary>
        /// 設置 UIO 功能
        /// </summary>
        /// <param name="io"></param>
        /// <param name="p"></param>
        /// <param name="UConfig"></param>
        /// <returns></returns>
        public static short SetUIOConfig(CIO io, ref CmdDebug p, ushort UConfig)
        {
            // Writes a 16-bit configuration as a slot-addressed command. There is no protocol
            // switch, so it goes through doDCONCmd whatever useProtocol is; moduleType -1 returns
            // 13.
            short err = -1;
            short responseTime = 0;
            short tryTimes = 0;
            string cmd = string.Empty;
            string rec = string.Empty;
            p.cmdType = (short)Var.dType.analog_set;
            if (io.module.moduleType == -1)
            {
                return 13;
            }
            else
            {
                // netAddress 1, slotLocate 3 and UConfig 0x00F0 give "#01S3U00F0".
                cmd = String.Format("#{0:X2}S{1:X1}U{2:X4}", io.netAddress, io.slotLocate, UConfig);
            }
            p.cmd = cmd;

            err = IOAPI.doDCONCmd(io, p, ref responseTime, cmd, ref rec ,
                                         ref tryTimes);
            if (err == 0)
            {
                // This write expects '>' as the lead character, not the '!' the other commands
                // check for.
                if (rec[0] != '>')
                    err = 12;
                else
                    err = 0;
            }
            return err;
        }

        /// <summary>
        /// 讀UIO配置值
        /// </summary>
        /// <param name="io"></param>
        /// <param name="p"></param>
        /// <param name="UConfig"></param>
        /// <returns></returns>
        public static short GetUIOConfig(CIO io, ref CmdDebug p, ref ushort UConfig,
                                                      byte[] UBitArr)
        {
            // Reads the slot's 16-bit configuration into UConfig and spreads its bits into UBitArr
            // with Protocol.toBinary. Like SetUIOConfig, it has no protocol switch.
            short err = -1;
            short responseTime = 0;
            short tryTimes = 0;
            string cmd = string.Empty;
            string rec = string.Empty;
            p.cmdType = (short)Var.dType.analog_get;
            if (io.module.moduleType == -1)
            {
                return 13;
            }
            else
            {
                // netAddress 1 and slotLocate 3 give "$01S3U2".
                cmd = String.Format("${0:X2}S{1:X1}U2", io.netAddress, io.slotLocate);
            }
            p.cmd = cmd;

            err = IOAPI.doDCONCmd(io, p, ref responseTime, cmd, ref rec,
                                         ref tryTimes);
            if (err == 0 && rec[0] != '!')
                err = 12;
            else if (err == 0)
            {
                // Everything after "!AA" is parsed as hex.
                UConfig = Convert.ToUInt16(rec.Substring(3), 16);
                // "!0100F0" gives UConfig 0x00F0 = 240. More than four hex digits after "!AA"
                // would overflow the ushort parse, so the reply must carry at most four.
                Protocol.toBinary(UConfig, 16, UBitArr);
                err = 0;
            }
            return err;
        }

        /// <summary>
        /// 讀DI ChshortAlarm配置值
        /// </summary>
        public static short GetDIChShortCircuitAlarmConfig(CIO io, ref CmdDebug p, ref uint val,
                                                      byte[] bitArr)
        {
            // Reads the alarm configuration into val and bitArr. The ASCII path sends "@AAAS" and
            // keeps its list entry under "DI_CHSHORTALARM", a different key from p.cmdName. The
            // Modbus path reads io.module.diCh coils starting at 0x0228.
            short err = 0;
            short responseTime = 0;
            short tryTimes = 0;

            //check if has cmd
            p.cmdType = (short)Var.dType.analog_get;
            int index = -1;
            string str = string.Empty;
            string resCmd = string.Empty;
            string valStr = string.Empty;
            p.cmdName = "DI_SHORT_CIRCUIT_ALARM_CONFIG";

            switch (io.useProtocol)
            {
                case -1: // DCON
                case 0: // DCON_FCS
                    string cmd = string.Empty, rec = string.Empty;
                    if (io.module.moduleType == -1)
                    { // 0xLCx pattern
                        // netAddress 1 gives "@01AS".
                        cmd = String.Format("@{0:X2}AS", io.netAddress);
                    }
                    else
                    {
                    }
                    p.cmd = cmd;
                    index = -1;
                    // Unlike the PIR getters, err is not reset after this lookup, so offline a
                    // missing entry returns 0x0F, not 12.
                    if (io.hasOfflineCmdList && !io.module.remote8K)
                    {
                        str = "DI_CHSHORTALARM";
                        resCmd = io.GetCmd(str, ref index);
                        if (resCmd == string.Empty || index < 0)
                            err = 0x0F;
                        else
                        {
                            valStr = Convert.ToChar(Convert.ToByte(resCmd.Substring(resCmd.Length - 3, 2), 16)).ToString();
                            // Entries here have no "LCx" code: positions 4 and 5 of "40AS0521F"
                            // give "05", rebuilt as "!0105".
                            string value = resCmd.Substring(4, 2);
                            rec = String.Format("{0}{1:X2}{2}", valStr, io.netAddress, value);
                            err = 0;
                        }
                    }

                    if (!io.isOffline)
                    err = IOAPI.doDCONCmd(io, p, ref tryTimes, cmd, ref rec,
                                                  ref responseTime);

                    if (err == 0 && rec.Length > 0 && rec[0] == '!')
                    {
                        p.responseTime = responseTime;
                        p.rec = rec;
                        // Two hex digits: "!0105" gives val 5. Protocol.toBinary then uses
                        // io.module.diCh as the bit count.
                        val = Convert.ToUInt32(rec.Substring(3, 2), 16);
                        Protocol.toBinary(val, io.module.diCh, bitArr);

                        if (io.hasOfflineCmdList && !io.module.remote8K) // 若有真正連線，就改變命令字串
                        {
                            index = -1;
                           str = "DI_CHSHORTALARM";
                           resCmd = io.GetCmd(str, ref index);
                           string getKeyValue = rec.Substring(3);
                           // "40" is the hex code of '@', the first character of this command.
                           resCmd = "40AS" + getKeyValue + "21F";
                           string description = io.UpdateCmd(ref index, str, resCmd);

                        }

                        // val is shown as two uppercase hex digits plus "h": 5 becomes "05h", 26
                        // becomes "1Ah".
                        valStr = val.ToString("X2") + "h";
                        io.UpdateDescr(ref io, str, valStr);
                    }
                    else if (err == 0)
                    {
                        err = 12;
                    }
                    break;

                case 1: // Modbus RTU
                case 2: // Modbus ASCII
                case 3: // Modbus TCP
                    // The value 2 matches Modbus function code 2, read discrete inputs, starting
                    // at 0x0228.
                    ushort slaveAddr = 0x0002;      // DI_SHORT_CIRCUIT_ALARM_CONFIG, read coil(DO/DI) registers
                    ushort startAddr = 0x0228;      // DI_SHORT_CIRCUIT_ALARM_CONFIG
                    byte[] resVal = new byte[1];
                    str = String.Empty;

                    // Unlike the other Modbus branches, there is no fallback: whatever
                    // GetModbusCmd left in the two variables is used.
                    if (ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref slaveAddr, ref startAddr) == false)
                    {
                        Document.TLog(io.module.ID, p.cmdName + " not supported");
                    }
                    // resVal is one byte, so val can hold at most eight states even if
                    // io.module.diCh asks for more.
                    err = ModFun.modReadCoils(io, ref p, slaveAddr, startAddr, io.module.diCh, 1, resVal);

                    if (err == 0)
                    {
                        val = resVal[0];
                        Protocol.toBinary(val, io.module.diCh, bitArr);
                        err = 0;
                    }

                    // This runs whether or not the read succeeded, so after a failure the text
                    // shows val as it was on entry.
                    str = val.ToString("X2") + "h";
                    io.UpdateDescr(ref io, p.cmdName, str);
                    break;

                default: err = 13;
                    break;
            }
            return err;
        }
        //=========================
        // 設置DI通道短路報警配置
        //=========================
        public static short SetDIChShortCircuitAlarmConfig(CIO io, ref CmdDebug p
                                                               , short status)
        {
            // Writes status to the alarm configuration. The ASCII path records "@AAAS" plus two
            // hex digits under the key "DI_CHSHORTALARM", the key GetDIChShortCircuitAlarmConfig
            // reads. The Modbus path writes coils at 0x0228 or at the address GetModbusCmd
            // supplies.
            short tryTimes = 0;
            short responseTime = 0;
            short err = 0;
            p.cmdType = (short)Var.dType.analog_set;
            p.cmdName = "DI_SHORT_CIRCUIT_ALARM_CONFIG";


            switch (io.useProtocol)
            {
                case -1: // DCON
                case 0: // DCON_FCS
                    string cmd = string.Empty, rec = string.Empty;

                    if (io.module.moduleType == -1)
                    { // 0xLCx pattern
                        // netAddress 1 and status 5 give "@01AS05"; c3 below is then "AS05" and c1
                        // is "40".
                        cmd = String.Format("@{0:X2}AS{1:X2}", io.netAddress, status);
                    }
                    p.cmd = cmd;


                    // record this operation and set latest to database
                    if (io.hasOfflineCmdList && !io.module.remote8K)
                    {
                        int index = -1;
                        string c3 = cmd.Substring(3);
                        string c1 = String.Format("{0:X2}", (Convert.ToByte(cmd[0]))); //convert ad to hex
                        string description = "DI_CHSHORTALARM";
                        io.SetCmd(ref index, c1, description, c3, ref rec);

                        // Offline, a negative index from SetCmd leaves 0x0F as the result.
                        if (index < 0) err = 0x0F; else err = 0;
                    }
                    // write to device
                    if (!io.isOffline)
                    {
                        err = IOAPI.doDCONCmd(io, p, ref tryTimes, cmd, ref rec,
                                                  ref responseTime);
                    }

                    // 檢查命令並讀取資料, 資料格式: # AA K(值1) K(值2)
                    if (err == 0 && rec.Length > 0 && rec[0] == '!')
                    {
                        p.responseTime = responseTime;
                        p.rec = rec;
                        //successful 
                    }
                    else if (err == 0)
                    {
                        err = 12;
                    }
                    break;

                case 1: // Modbus RTU
                case 2: // Modbus ASCII
                case 3: // Modbus TCP
                    ushort slaveAddress = 0x0000;
                    ushort startAddress = 0x0228;       // DI_SHORT_CIRCUIT_ALARM_CONFIG, write coil

                    if (ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref slaveAddress, ref startAddress) == false)
                    {
                        Document.TLog(io.module.ID, p.cmdName + " not supported");
                        startAddress = 0x0228;          // DI_SHORT_CIRCUIT_ALARM_CONFIG, write coil
                    }

                    byte[] valArr = new byte[1];
                    // The cast keeps only the low byte of status, e.g. 0x105 becomes 0x05.
                    valArr[0] = (byte)status;

                    // The byte is sent with a count argument of 3 and 1 through modWriteCoils;
                    // status bits above those covered by the count are carried in the byte but not
                    // addressed by it.
                    err = ModFun.modWriteCoils(io, ref p, startAddress, 3, 1, valArr);
                    
                    break;

                default: err = 13;
                    break;
            }
            return err;
        }
    }
}
