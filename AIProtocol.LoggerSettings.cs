/*
 * Reads and writes data-logger settings over either the DCON ASCII protocol or Modbus. The
 * settings are buzzer enable bits, auto-baseline, backlight, humidity and temperature offsets, and
 * PM offsets. Every method first tags the CmdDebug record with a get/set type and a setting name,
 * then branches on io.useProtocol. The DCON branch builds an "@"-prefixed command and records or
 * replays it through the io offline command list. It sends the command through IOAPI.doDCONCmd
 * unless io.isOffline is set, and accepts a reply only if it starts with '!'. The Modbus branch
 * picks a coil or register address and calls ModFun. Getters also write the value they read back
 * into the offline list and the io description, and every method returns an Int16 error code where
 * 0 means success.
 */
using System;

namespace LANNOTRA
{
    public static partial class AIProtocol
    {
        #region BUZZER_STATUS

        /// <summary>
        /// Writes the buzzer enable mask, one bit per analog-input channel. It returns 0 on
        /// success, CMD_NOT_FOUND if the offline list rejects the command, CHECKSUM if the reply
        /// does not start with '!', PROTOCOL_NOT_SUPPORTED for unknown protocols, or whatever
        /// doDCONCmd or modWriteCoils reports.
        /// </summary>
        public static Int16 SetDLBuzzerEnStatus(CIO io, ref CmdDebug p, UInt32 Status)
        {
            Int16 resp = 0, sleepTime = 0;
            Int16 m_error = 0;

            // These two fields label the command in the debug record before any protocol work, so
            // p carries the name even when a later step fails.
            p.cmdType = (int)Var.dType.analog_set;
            p.cmdName = "BUZZER_STATUS";

            // AUTO is handled exactly like DCON here; only the three Modbus variants take the
            // other path.
            switch (io.useProtocol)
            {
                case (short)Var.TYPE.AUTO:
                case (short)ProtocolID.DCON:

                    // For any module type other than AI the DCON branch does nothing, and the
                    // method returns 0 without sending anything.
                    if (io.module.moduleType == (int)Var.TYPE.AI)
                    {
                        string send = string.Empty;
                        string rec = string.Empty;

                        if (io.module.moduleType == (int)Var.TYPE.AI)
                        {
                            // The hex width of the mask follows the channel count: up to 8
                            // channels use 2 digits, 9–16 use 4, 17–24 use 6 and 25–32 use 8. For
                            // example, address 1, 12 channels and Status 0x00FF give "@01BE00FF".
                            if (io.module.aiCh > 8 && io.module.aiCh <= 16) send = String.Format("@{0:X2}BE{1:X4}", io.netAddress, Status);
                            else if (io.module.aiCh > 16 && io.module.aiCh <= 24) send = String.Format("@{0:X2}BE{1:X6}", io.netAddress, Status);
                            else if (io.module.aiCh > 24 && io.module.aiCh <= 32) send = String.Format("@{0:X2}BE{1:X8}", io.netAddress, Status);
                            else send = String.Format("@{0:X2}BE{1:X2}", io.netAddress, Status);
                        }

                        // p.cmd is the exact string doDCONCmd sends below.
                        p.cmd = send;

                        // The offline list is touched only when the io keeps one and the module is
                        // not remote8K; otherwise m_error stays 0 at this point.
                        if (io.hasOfflineCmdList && !io.module.remote8K)
                        {
                            Int32 ch = -1;
                            Byte address;
                            string offlineCmd = string.Empty;

                            // Substring(3) drops the '@' and the two address digits, so
                            // "@01BE00FF" is stored as "BE00FF".
                            offlineCmd = send.Substring(3);
                            string descr = "BUZZER_STATUS";
                            // send[0] is always '@', whose byte value 0x40 is formatted as "40"
                            // and passed to SetCmd as the address text.
                            address = System.Convert.ToByte(send[0]);

                            // SetCmd fills ch and may also fill rec. When the io is offline, that
                            // rec is what the reply check below examines.
                            io.SetCmd(ref ch, string.Format("{0:X2}", address), descr, offlineCmd, ref rec);
                            if (ch < 0) m_error = (Int16)(int)Var.ERR_CODE.CMD_NOT_FOUND;
                            else m_error = (Int16)0;
                        }

                        // When online, the doDCONCmd result replaces any error from the offline
                        // step, so a CMD_NOT_FOUND there does not stop a successful send from
                        // returning 0.
                        if (!io.isOffline)
                        {
                            m_error = IOAPI.doDCONCmd(io, p, ref resp, p.cmd, ref rec, ref sleepTime);
                        }

                        // Response time and raw reply are copied into p only when no error
                        // occurred so far.
                        if (m_error == (Int16)0)
                        {
                            p.responseTime = sleepTime;
                            p.rec = rec;

                            // The first character of the reply decides success: anything other
                            // than '!' is reported as CHECKSUM, even though the frame was already
                            // received.
                            if (rec[0] != '!')
                            {
                                m_error = (Int16)Var.ERR_CODE.CHECKSUM;
                            }
                        }
                    }
                    break;
                case (short)ProtocolID.Modbus_TCP:
                case (short)ProtocolID.Modbus_RTU:
                case (short)ProtocolID.Modbus_ASCII:
                    UInt16 addr = 0, num = 15;
                    byte[] dout = new byte[2];
                    string cmd = string.Empty;

                    // The coil start address is fixed at 448 for every module; no GetModbusCmd
                    // lookup is done for the buzzer.
                    addr = 448;

                    // wb is the number of bytes IOAPI.toByte reports for aiCh coils, and it sizes
                    // the output buffer.
                    short wb = IOAPI.toByte(io.module.aiCh);

                    dout = new byte[wb];
                    for (int i = 0; i < wb; i++)
                    {
                        // Bytes are taken low byte first, so Status 0x0102 with wb = 2 gives dout
                        // = {0x02, 0x01}. The (Byte) cast keeps only the lowest 8 bits of each
                        // shift.
                        dout[i] = (Byte)(Status >> (i * 8));
                    }

                    // aiCh coils starting at 448 are written from the wb bytes of dout.
                    m_error = ModFun.modWriteCoils(io, ref p, addr, io.module.aiCh, wb, dout);
                    if (m_error == 0)
                    {
                        m_error = (Int16)0;
                    }
                    break;
                default:
                    // Any protocol other than AUTO, DCON or the three Modbus types ends here with
                    // PROTOCOL_NOT_SUPPORTED.
                    m_error = (Int16)Var.ERR_CODE.PROTOCOL_NOT_SUPPORTED;
                    break;
            }

            return m_error;
        }

        /// <summary>
        /// Reads the buzzer enable mask into Status and expands it into enBits, one entry per
        /// channel. When an offline list is kept, it can answer from that list and then refresh
        /// both the stored command and the description. The error codes match those of
        /// SetDLBuzzerEnStatus.
        /// </summary>
        public static Int16 GetDLBuzzerEnStatus(CIO io, ref CmdDebug p, ref UInt32 Status, Byte[] enBits)
        {
            Int16 resp = 0, sleepTime = 0;
            Int16 m_error = 0;

            Int32 ch = -1;
            string val = string.Empty;
            string offlineCmd = string.Empty;
            string cmd = string.Empty;

            p.cmdType = (int)Var.dType.analog_get;
            p.cmdName = "BUZZER_STATUS";

            switch (io.useProtocol)
            {
                case (short)Var.TYPE.AUTO:
                case (short)ProtocolID.DCON:

                    if (io.module.moduleType == (int)Var.TYPE.AI)
                    {
                        string send = string.Empty;
                        string rec = string.Empty;
                        string rec1;
                        if (io.module.moduleType == (int)Var.TYPE.AI)
                        {
                            // The query carries only the address, e.g. "@01BE" for address 1.
                            send = String.Format("@{0:X2}BE", io.netAddress);
                        }

                        p.cmd = send;

                        ch = -1;
                        // With an offline list, a reply is built from the stored command text, so
                        // the same parsing below serves both offline and online use.
                        if (io.hasOfflineCmdList && !io.module.remote8K)
                        {
                            offlineCmd = "BUZZER_STATUS";
                            val = io.GetCmd(offlineCmd, ref ch);

                            // An empty stored value or a negative ch is reported as CMD_NOT_FOUND.
                            // The rec string then stays empty, and online mode can still replace
                            // it.
                            if (val == string.Empty || ch < 0)
                                m_error = (Int16)Var.ERR_CODE.CMD_NOT_FOUND;
                            else
                            {
                                // The two hex digits just before the final character of the stored
                                // value become the reply's first character. For "40BE00FF21F",
                                // Substring(8, 2) is "21", which gives '!'.
                                rec1 = System.Convert.ToChar(System.Convert.ToByte(val.Substring(val.Length - 3, 2), 16)).ToString();
                                cmd = string.Empty;
                                {
                                    // The data field starts after "40BE" at index 4, and its width
                                    // follows the same channel-count rule as the setter. With 12
                                    // channels, "40BE00FF21F" yields "00FF".
                                    if (io.module.aiCh > 8 && io.module.aiCh <= 16) cmd = val.Substring(4, 4);
                                    else if (io.module.aiCh > 16 && io.module.aiCh <= 24) cmd = val.Substring(4, 6);
                                    else if (io.module.aiCh > 24 && io.module.aiCh <= 32) cmd = val.Substring(4, 8);
                                    else cmd = val.Substring(4, 2);
                                }
                                // The rebuilt reply has the live reply's layout: lead character,
                                // two address digits, data. The example gives "!0100FF".
                                rec = string.Format("{0}{1:X2}{2}", rec1, io.netAddress, cmd);
                                m_error = 0;
                            }
                        }

                        // The live reply, when online, overwrites the synthesized one.
                        if (!io.isOffline)
                        {
                            m_error = IOAPI.doDCONCmd(io, p, ref resp, p.cmd, ref rec, ref sleepTime);
                        }

                        if (m_error == (Int16)0)
                        {
                            p.responseTime = sleepTime;
                            p.rec = rec;

                            if (rec[0] != '!')
                            {
                                m_error = (Int16)Var.ERR_CODE.CHECKSUM;
                            }
                            else
                            {
                                // Index 3 skips the lead character and address. The width again
                                // follows the channel count, so "!0100FF" with 12 channels parses
                                // "00FF" as hex, giving Status 255.
                                if (io.module.aiCh > 8 && io.module.aiCh <= 16) Status = System.Convert.ToUInt32(rec.Substring(3, 4), 16);
                                else if (io.module.aiCh > 16 && io.module.aiCh <= 24) Status = System.Convert.ToUInt32(rec.Substring(3, 6), 16);
                                else if (io.module.aiCh > 24 && io.module.aiCh <= 32) Status = System.Convert.ToUInt32(rec.Substring(3, 8), 16);
                                else Status = System.Convert.ToUInt32(rec.Substring(3, 2), 16);
                                // Utility.toBinary spreads Status over aiCh entries of the
                                // caller's enBits array.
                                Utility.toBinary(Status, io.module.aiCh, enBits);

                                // The offline list is refreshed only after a reply that starts
                                // with '!'.
                                if (io.hasOfflineCmdList && !io.module.remote8K)
                                {
                                    ch = -1;
                                    offlineCmd = "BUZZER_STATUS";
                                    val = io.GetCmd(offlineCmd, ref ch);
                                    cmd = rec.Substring(3);
                                    // The stored form is "40", the command letters, the data and
                                    // "21F". This is the layout read at the top of this branch, so
                                    // a later offline read replays this value.
                                    val = "40BE" + cmd + "21F";
                                    val = io.UpdateCmd(ref ch, offlineCmd, val);
                                    // The description shows the mask in hex, at least 4 digits for
                                    // more than 8 channels and at least 2 otherwise.
                                    if (io.module.aiCh > 8) cmd = Status.ToString("X4");
                                    else cmd = Status.ToString("X2");
                                    io.UpdateDescr(ref io, offlineCmd, cmd);
                                }
                            }
                        }
                    }
                    break;
                case (short)ProtocolID.Modbus_TCP:
                case (short)ProtocolID.Modbus_RTU:
                case (short)ProtocolID.Modbus_ASCII:
                    UInt16 start_addr = 0;
                    byte[] dout = new byte[7];
                    UInt16 addr = 1;
                    string b = string.Empty;


                    // The same coil address 448 as the setter is used, so a read returns what
                    // SetDLBuzzerEnStatus wrote.
                    start_addr = 448;

                    UInt16 p3 = 0;
                    Int16 ws = IOAPI.toByte(io.module.aiCh);
                    // ModFun.modReadCoils fills dout with ws bytes for aiCh coils from address
                    // 448; addr = 1 is passed before the start address.
                    m_error = ModFun.modReadCoils(io, ref p, addr, start_addr, io.module.aiCh, ws, dout);
                    if (m_error == 0)
                    {
                        for (int i = 0; i < ws; i++)
                        {
                            // Bytes are combined low byte first, the reverse of the setter's
                            // split: dout {0x02, 0x01} gives 0x0102. The sum starts from the value
                            // Status had on entry, so the result equals the coil bits only when
                            // Status came in as zero.
                            Status = (((UInt32)dout[i] << (i * 8)) + Status);
                        }
                        if (io.module.aiCh > 8) b = Status.ToString("X4");
                        else b = Status.ToString("X2");
                        // In the Modbus path the description is keyed by p.cmdName,
                        // "BUZZER_STATUS", the same key the DCON path uses.
                        io.UpdateDescr(ref io, p.cmdName, b);
                        Utility.toBinary(Status, io.module.aiCh, enBits);

                    }

                    break;
                default:
                    m_error = (Int16)Var.ERR_CODE.PROTOCOL_NOT_SUPPORTED;
                    break;
            }

            return m_error;
        }

        #endregion

        #region AUTO_BASELINE

        /// <summary>
        /// Writes the auto-baseline setting. DCON sends it as a hex digit string; Modbus writes it
        /// as one integer to a looked-up or fallback address.
        /// </summary>
        public static Int16 SetDL30xAutoBaseline(CIO io, ref CmdDebug p, Int16 enStatus)
        {
            Int16 resp = 0, sleepTime = 0;
            Int16 m_error = 0;

            p.cmdType = (int)Var.dType.analog_set;
            p.cmdName = "AUTO_BASELINE";

            switch (io.useProtocol)
            {
                case (short)Var.TYPE.AUTO:
                case (short)ProtocolID.DCON:

                    if (io.module.moduleType == (int)Var.TYPE.AI)
                    {
                        string send = string.Empty;
                        string rec = string.Empty;

                        if (io.module.moduleType == (int)Var.TYPE.AI)
                        {
                            // {1:X} has no width, so enStatus 1 gives "@01ABC1", and values of 16
                            // or more produce more than one digit.
                            send = String.Format("@{0:X2}ABC{1:X}", io.netAddress, enStatus);
                        }

                        p.cmd = send;

                        if (io.hasOfflineCmdList && !io.module.remote8K)
                        {
                            Int32 ch = -1;
                            Byte address;
                            string offlineCmd = string.Empty;

                            // The stored offline command is the text after '@' and the address,
                            // e.g. "ABC1".
                            offlineCmd = send.Substring(3);
                            string descr = "AUTO_BASELINE";
                            address = System.Convert.ToByte(send[0]);

                            io.SetCmd(ref ch, string.Format("{0:X2}", address), descr, offlineCmd, ref rec);
                            if (ch < 0) m_error = (Int16)Var.ERR_CODE.CMD_NOT_FOUND;
                            else m_error = (Int16)0;
                        }

                        if (!io.isOffline)
                        {
                            m_error = IOAPI.doDCONCmd(io, p, ref resp, p.cmd, ref rec, ref sleepTime);
                        }

                        if (m_error == (Int16)0)
                        {
                            p.responseTime = sleepTime;
                            p.rec = rec;

                            if (rec[0] != '!')
                            {
                                m_error = (Int16)Var.ERR_CODE.CHECKSUM;
                            }
                        }
                    }
                    break;

                case (short)ProtocolID.Modbus_TCP:
                case (short)ProtocolID.Modbus_RTU:
                case (short)ProtocolID.Modbus_ASCII:
                    UInt16 addr = 0, num = 6;
                    string cmd = string.Empty;

                    // GetModbusCmd is asked for a FORCE_COIL entry and may fill num and addr by
                    // reference. A false return means no entry was found for this module.
                    if (!ModbusTool.GetModbusCmd(io, ref p, (int)Var.BIT_STATE.FORCE_COIL, 1, ref num, ref addr))
                    {
                        Document.TLog(io.module.ID, p.cmdName + " not supported");
                        // After logging the miss, the write still goes ahead at the
                        // LCD_AUTO_BASELINE address from Var.CMD_NO.
                        addr = (UInt16)Var.CMD_NO.LCD_AUTO_BASELINE;
                    }
                    // The value is written as a single integer with modWriteInt, not as coils,
                    // despite the FORCE_COIL lookup.
                    m_error = ModFun.modWriteInt(io, ref p, addr, enStatus);
                    if (m_error == 0)
                    {
                        m_error = (Int16)0;
                    }
                    break;
                default:
                    m_error = (Int16)Var.ERR_CODE.PROTOCOL_NOT_SUPPORTED;
                    break;
            }

            return m_error;
        }

        /// <summary>
        /// Reads the auto-baseline state into en and writes a readable form of it into the io
        /// description. Values 0 and 1 map through Var.checksumStr, and 2 gets an error suffix.
        /// </summary>
        public static Int16 GetDL30xAutoBaseline(CIO io, ref CmdDebug p, ref Int16 en)
        {
            Int16 resp = 0, sleepTime = 0;
            Int16 m_error = 0;

            Int32 ch = -1;
            string val = string.Empty;
            string offlineCmd = string.Empty;
            string cmd = string.Empty;
            string descr = string.Empty;

            p.cmdType = (int)Var.dType.analog_get;
            p.cmdName = "AUTO_BASELINE";

            switch (io.useProtocol)
            {
                case (short)Var.TYPE.AUTO:
                case (short)ProtocolID.DCON:

                    if (io.module.moduleType == (int)Var.TYPE.AI)
                    {
                        string send = string.Empty;
                        string rec = string.Empty;
                        string rec1;
                        if (io.module.moduleType == (int)Var.TYPE.AI)
                        {
                            // The query is just the address plus "ABC", e.g. "@01ABC".
                            send = String.Format("@{0:X2}ABC", io.netAddress);
                        }
                        p.cmd = send;

                        ch = -1;
                        if (io.hasOfflineCmdList && !io.module.remote8K)
                        {
                            offlineCmd = "AUTO_BASELINE";
                            val = io.GetCmd(offlineCmd, ref ch);

                            if (val == string.Empty || ch < 0)
                                m_error = (Int16)Var.ERR_CODE.CMD_NOT_FOUND;
                            else
                            {
                                rec1 = System.Convert.ToChar(System.Convert.ToByte(val.Substring(val.Length - 3, 2), 16)).ToString();
                                // The stored value holds a single data character right after
                                // "40ABC" at index 5. For "40ABC121F" this is "1".
                                cmd = val.Substring(5, 1);

                                // Stored "40ABC121F" at address 1 becomes the reply "!011".
                                rec = string.Format("{0}{1:X2}{2}", rec1, io.netAddress, cmd);
                                m_error = 0;
                            }
                        }

                        if (!io.isOffline)
                        {
                            m_error = IOAPI.doDCONCmd(io, p, ref resp, p.cmd, ref rec, ref sleepTime);
                        }

                        if (m_error == (Int16)0)
                        {
                            p.responseTime = sleepTime;
                            p.rec = rec;

                            if (rec[0] != '!')
                            {
                                m_error = (Int16)Var.ERR_CODE.CHECKSUM;
                            }
                            else
                            {
                                // One hex digit after the lead character and address is read, so
                                // "!011" gives en = 1.
                                en = System.Convert.ToInt16(rec.Substring(3, 1), 16);
                                if (io.hasOfflineCmdList && !io.module.remote8K)
                                {
                                    ch = -1;
                                    offlineCmd = "AUTO_BASELINE";
                                    val = io.GetCmd(offlineCmd, ref ch);
                                    cmd = rec.Substring(3);
                                    // The whole data part of the reply is stored between "40ABC"
                                    // and "21F", which keeps the index-5 read above valid for a
                                    // one-digit reply.
                                    val = "40ABC" + cmd + "21F";
                                    val = io.UpdateCmd(ref ch, offlineCmd, val);

                                    // For 0 and 1 the text comes straight from Var.checksumStr.
                                    // For 2, the text for 0 gets ", Status[Error]" appended. Any
                                    // other value leaves descr empty, and that empty text is still
                                    // written to the description.
                                    switch (en)
                                    {
                                        case (Int16)0:
                                        case (Int16)1:
                                            descr = Var.checksumStr[en];
                                            break;
                                        case (Int16)2:
                                            descr = (Var.checksumStr[0] + ", Status[Error]");
                                            break;
                                    }

                                    io.UpdateDescr(ref io, offlineCmd, descr);
                                }
                            }
                        }
                    }
                    break;

                case (short)ProtocolID.Modbus_TCP:
                case (short)ProtocolID.Modbus_RTU:
                case (short)ProtocolID.Modbus_ASCII:
                    UInt16 start_addr = 0, addr = 3;
                    string st = string.Empty;

                    // Here the lookup asks for an INPUT_REGISTER entry. addr starts at 3 and
                    // start_addr at 0, and GetModbusCmd may replace both.
                    if (!ModbusTool.GetModbusCmd(io, ref p, (int)Var.BIT_STATE.INPUT_REGISTER, 1, ref addr, ref start_addr))
                    {
                        Document.TLog(io.module.ID, p.cmdName + " not supported");
                        // If nothing is found, the read falls back to the same LCD_AUTO_BASELINE
                        // address the setter uses.
                        start_addr = (UInt16)Var.CMD_NO.LCD_AUTO_BASELINE;
                    }
                    UInt16 wc = 0;
                    // One integer is read into wc, with addr as the third argument and start_addr
                    // as the register address.
                    m_error = ModFun.modReadInt(io, ref p, addr, start_addr, ref wc);
                    if (m_error == 0)
                    {
                        // The UInt16 register is cast to Int16, so 65535 becomes -1 and matches
                        // none of the cases below.
                        en = (Int16)wc;

                        // This is the same mapping as the DCON path. Unmatched values leave cmd
                        // empty, and that empty text goes to the description.
                        switch (en)
                        {
                            case (Int16)0:
                            case (Int16)1:
                                cmd = Var.checksumStr[en];
                                break;
                            case (Int16)2:
                                cmd = (Var.checksumStr[0] + ", Status[Error]");
                                break;
                        }

                        io.UpdateDescr(ref io, p.cmdName, cmd);
                    }
                    break;
                default:
                    m_error = (Int16)Var.ERR_CODE.PROTOCOL_NOT_SUPPORTED;
                    break;
            }

            return m_error;
        }

        #endregion

        #region BACK_LIGHT

        /// <summary>
        /// Writes the backlight setting, as two hex digits over DCON or as one integer over Modbus.
        /// </summary>
        public static Int16 SetDL30xBackLight(CIO io, ref CmdDebug p, Int16 light)
        {
            Int16 resp = 0, sleepTime = 0;
            Int16 m_error = 0;

            p.cmdType = (int)Var.dType.analog_set;
            p.cmdName = "BACK_LIGHT";

            switch (io.useProtocol)
            {
                case (short)Var.TYPE.AUTO:
                case (short)ProtocolID.DCON:

                    if (io.module.moduleType == (int)Var.TYPE.AI)
                    {
                        string send = string.Empty;
                        string rec = string.Empty;

                        if (io.module.moduleType == (int)Var.TYPE.AI)
                        {
                            // X2 pads to two hex digits, so light 80 gives "@01BL50".
                            send = String.Format("@{0:X2}BL{1:X2}", io.netAddress, light);
                        }

                        p.cmd = send;

                        if (io.hasOfflineCmdList && !io.module.remote8K)
                        {
                            Int32 ch = -1;
                            Byte address;
                            string offlineCmd = string.Empty;

                            offlineCmd = send.Substring(3);
                            string descr = "BACK_LIGHT";
                            address = System.Convert.ToByte(send[0]);

                            io.SetCmd(ref ch, string.Format("{0:X2}", address), descr, offlineCmd, ref rec);
                            if (ch < 0) m_error = (Int16)Var.ERR_CODE.CMD_NOT_FOUND;
                            else m_error = (Int16)0;
                        }

                        if (!io.isOffline)
                        {
                            m_error = IOAPI.doDCONCmd(io, p, ref resp, p.cmd, ref rec, ref sleepTime);
                        }

                        if (m_error == (Int16)0)
                        {
                            p.responseTime = sleepTime;
                            p.rec = rec;

                            if (rec[0] != '!')
                            {
                                m_error = (Int16)Var.ERR_CODE.CHECKSUM;
                            }
                        }
                    }
                    break;
                case (short)ProtocolID.Modbus_TCP:
                case (short)ProtocolID.Modbus_RTU:
                case (short)ProtocolID.Modbus_ASCII:
                    UInt16 addr = 0, num = 6;
                    string cmd = string.Empty;

                    // As with auto-baseline, a FORCE_COIL lookup picks the address and falls back
                    // to LCD_BACK_LIGHT when none is found.
                    if (!ModbusTool.GetModbusCmd(io, ref p, (int)Var.BIT_STATE.FORCE_COIL, 1, ref num, ref addr))
                    {
                        Document.TLog(io.module.ID, p.cmdName + " not supported");
                        addr = (UInt16)Var.CMD_NO.LCD_BACK_LIGHT;
                    }
                    // light is already Int16, so the cast does not change it.
                    m_error = ModFun.modWriteInt(io, ref p, addr, (Int16)light);
                    if (m_error == 0)
                    {
                        m_error = (Int16)0;
                    }
                    break;
                default:
                    m_error = (Int16)Var.ERR_CODE.PROTOCOL_NOT_SUPPORTED;
                    break;
            }

            return m_error;
        }

        /// <summary>
        /// Reads the backlight setting into light. The value arrives as hex over DCON, and the
        /// description is written in decimal in both paths.
        /// </summary>
        public static Int16 GetDL30xBackLight(CIO io, ref CmdDebug p, ref Int16 light)
        {
            Int16 resp = 0, sleepTime = 0;
            Int16 m_error = 0;

            Int32 ch = -1;
            string val = string.Empty;
            string offlineCmd = string.Empty;
            string cmd = string.Empty;

            p.cmdType = (int)Var.dType.analog_get;
            p.cmdName = "BACK_LIGHT";

            switch (io.useProtocol)
            {
                case (short)Var.TYPE.AUTO:
                case (short)ProtocolID.DCON:

                    if (io.module.moduleType == (int)Var.TYPE.AI)
                    {
                        string send = string.Empty;
                        string rec = string.Empty;
                        string rec1;
                        if (io.module.moduleType == (int)Var.TYPE.AI)
                        {
                            // The query is the address plus "BL", e.g. "@01BL".
                            send = String.Format("@{0:X2}BL", io.netAddress);
                        }
                        p.cmd = send;

                        ch = -1;
                        if (io.hasOfflineCmdList && !io.module.remote8K)
                        {
                            offlineCmd = "BACK_LIGHT";
                            val = io.GetCmd(offlineCmd, ref ch);

                            if (val == string.Empty || ch < 0)
                                m_error = (Int16)Var.ERR_CODE.CMD_NOT_FOUND;
                            else
                            {
                                rec1 = System.Convert.ToChar(System.Convert.ToByte(val.Substring(val.Length - 3, 2), 16)).ToString();
                                // Two data characters follow "40BL" at index 4, so "40BL5021F"
                                // yields "50".
                                cmd = val.Substring(4, 2);

                                rec = string.Format("{0}{1:X2}{2}", rec1, io.netAddress, cmd);
                                m_error = 0;
                            }
                        }

                        if (!io.isOffline)
                        {
                            m_error = IOAPI.doDCONCmd(io, p, ref resp, p.cmd, ref rec, ref sleepTime);
                        }

                        if (m_error == (Int16)0)
                        {
                            p.responseTime = sleepTime;
                            p.rec = rec;

                            if (rec[0] != '!')
                            {
                                m_error = (Int16)Var.ERR_CODE.CHECKSUM;
                            }
                            else
                            {
                                // Two hex digits are parsed, so "!0150" gives light = 80.
                                light = System.Convert.ToInt16(rec.Substring(3, 2), 16);
                                if (io.hasOfflineCmdList && !io.module.remote8K)
                                {
                                    ch = -1;
                                    offlineCmd = "BACK_LIGHT";
                                    val = io.GetCmd(offlineCmd, ref ch);
                                    cmd = rec.Substring(3);
                                    val = "40BL" + cmd + "21F";
                                    val = io.UpdateCmd(ref ch, offlineCmd, val);
                                    // The description uses decimal, so 80 is stored as "80" even
                                    // though the command text holds "50".
                                    cmd = light.ToString();

                                    io.UpdateDescr(ref io, offlineCmd, cmd);
                                }
                            }
                        }
                    }
                    break;
                case (short)ProtocolID.Modbus_TCP:
                case (short)ProtocolID.Modbus_RTU:
                case (short)ProtocolID.Modbus_ASCII:
                    UInt16 start_addr = 0, addr = 3;
                    string st = string.Empty;

                    // The lookup asks for an INPUT_REGISTER entry and falls back to
                    // LCD_BACK_LIGHT, the setter's fallback.
                    if (!ModbusTool.GetModbusCmd(io, ref p, (int)Var.BIT_STATE.INPUT_REGISTER, 1, ref addr, ref start_addr))
                    {
                        Document.TLog(io.module.ID, p.cmdName + " not supported");
                        start_addr = (UInt16)Var.CMD_NO.LCD_BACK_LIGHT;
                    }
                    UInt16 wc = 0;
                    m_error = ModFun.modReadInt(io, ref p, addr, start_addr, ref wc);
                    if (m_error == 0)
                    {
                        // The register is cast to Int16 before being stored, so values above 32767
                        // come out negative.
                        light = (Int16)wc;
                        cmd = light.ToString();
                        io.UpdateDescr(ref io, p.cmdName, cmd);
                    }
                    break;
                default:
                    m_error = (Int16)Var.ERR_CODE.PROTOCOL_NOT_SUPPORTED;
                    break;
            }

            return m_error;
        }

        #endregion

        #region SENSOR_HUMIDITY_OFFSET

        /// <summary>
        /// Reads the humidity offset as a double. DCON returns it as decimal text; Modbus returns
        /// it in hundredths at a model-dependent register.
        /// </summary>
        public static Int16 GetDL30xHumidityOffset(CIO io, ref CmdDebug p, ref double offset)
        {
            Int16 resp = 0, sleepTime = 0;
            Int16 m_error = 0;

            string val = string.Empty;
            Int32 ch = -1;
            string offlineCmd = string.Empty;
            string cmd = string.Empty;

            p.cmdType = (int)Var.dType.analog_get;
            p.cmdName = "SENSOR_HUMIDITY_OFFSET";

            switch (io.useProtocol)
            {
                case (short)Var.TYPE.AUTO:
                case (short)ProtocolID.DCON:

                    if (io.module.moduleType == (int)Var.TYPE.AI)
                    {
                        string send = string.Empty;
                        string rec = string.Empty;
                        string rec1;
                        if (io.module.moduleType == (int)Var.TYPE.AI)
                        {
                            // The query is the address plus "HO", e.g. "@01HO".
                            send = String.Format("@{0:X2}HO", io.netAddress);
                        }
                        p.cmd = send;

                        ch = -1;
                        if (io.hasOfflineCmdList && !io.module.remote8K)
                        {
                            offlineCmd = "SENSOR_HUMIDITY_OFFSET";
                            val = io.GetCmd(offlineCmd, ref ch);

                            if (val == string.Empty || ch < 0)
                                m_error = (Int16)Var.ERR_CODE.CMD_NOT_FOUND;
                            else
                            {
                                rec1 = System.Convert.ToChar(System.Convert.ToByte(val.Substring(val.Length - 3, 2), 16)).ToString();
                                // A fixed seven-character field is taken after "40HO" at index 4;
                                // the tail follows it.
                                cmd = val.Substring(4, 7);

                                rec = string.Format("{0}{1:X2}{2}", rec1, io.netAddress, cmd);
                                m_error = 0;
                            }
                        }

                        if (!io.isOffline)
                        {
                            m_error = IOAPI.doDCONCmd(io, p, ref resp, p.cmd, ref rec, ref sleepTime);
                        }

                        if (m_error == (Int16)0)
                        {
                            p.responseTime = sleepTime;
                            p.rec = rec;

                            if (rec[0] != '!')
                            {
                                m_error = (Int16)Var.ERR_CODE.CHECKSUM;
                            }
                            else
                            {
                                offset = System.Convert.ToDouble(rec.Substring(3));
                                if (io.hasOfflineCmdList && !io.module.remote8K)
                                {
                                    ch = -1;
                                    offlineCmd = "SENSOR_HUMIDITY_OFFSET";
                                    val = io.GetCmd(offlineCmd, ref ch);
                                    cmd = rec.Substring(3);
                                    // The reply's data text is stored as is between "40HO" and
                                    // "21F", which gives the seven-character field read above when
                                    // the reply data is seven characters.
                                    val = "40HO" + cmd + "21F";
                                    val = io.UpdateCmd(ref ch, offlineCmd, val);
                                    cmd = offset.ToString();

                                    io.UpdateDescr(ref io, offlineCmd, cmd);
                                }
                            }
                        }
                    }
                    break;
                case (short)ProtocolID.Modbus_TCP:
                case (short)ProtocolID.Modbus_RTU:
                case (short)ProtocolID.Modbus_ASCII:
                    UInt16 start_addr = 0, addr = 3;
                    string st = string.Empty;

                    // The register follows the module ID: exactly "CL212" uses 450, an ID
                    // containing "DL110" or "iSN201" uses 448, and all others use 449. The CL212
                    // test runs first.
                    if (io.module.ID == "CL212") start_addr = 450;
                    else if (io.module.ID.IndexOf("DL110") >= 0 || io.module.ID.IndexOf("iSN201") >= 0) start_addr = 448;
                    else start_addr = 449;

                    UInt16 wc = 0;

                    // No GetModbusCmd lookup is made here; addr stays 3 and is passed as
                    // modReadInt's third argument.
                    m_error = ModFun.modReadInt(io, ref p, addr, start_addr, ref wc);
                    if (m_error == 0)
                    {
                        // The register is read as signed hundredths: wc = 65386 casts to -150 and
                        // becomes -1.5, while 125 becomes 1.25.
                        offset = (Int16)wc / 100.0;
                        cmd = offset.ToString();
                        io.UpdateDescr(ref io, p.cmdName, cmd);
                    }
                    break;
                default:
                    m_error = (Int16)Var.ERR_CODE.PROTOCOL_NOT_SUPPORTED;
                    break;
            }

            return m_error;
        }

        /// <summary>
        /// Writes the humidity offset. DCON sends it as text built by Utility.Double2Str; Modbus
        /// sends a signed integer in hundredths at the model-dependent register.
        /// </summary>
        public static Int16 SetDL30xHumidityOffset(CIO io, ref CmdDebug p, double offset)
        {
            Int16 resp = 0, sleepTime = 0;
            Int16 m_error = 0;

            p.cmdType = (int)Var.dType.analog_set;
            p.cmdName = "SENSOR_HUMIDITY_OFFSET";

            switch (io.useProtocol)
            {
                case (short)Var.TYPE.AUTO:
                case (short)ProtocolID.DCON:

                    if (io.module.moduleType == (int)Var.TYPE.AI)
                    {
                        string send = string.Empty;
                        string rec = string.Empty;

                        if (io.module.moduleType == (int)Var.TYPE.AI)
                        {
                            // Non-negative offsets get an explicit '+' before the Double2Str text;
                            // negative ones are sent as Double2Str renders them.
                            if (offset >= 0) send = String.Format("@{0:X2}HO+{1}", io.netAddress, Utility.Double2Str(offset, 3, 2));
                            else send = String.Format("@{0:X2}HO{1}", io.netAddress, Utility.Double2Str(offset, 3, 2));
                        }

                        p.cmd = send;

                        if (io.hasOfflineCmdList && !io.module.remote8K)
                        {
                            Int32 ch = -1;
                            Byte address;
                            string offlineCmd = string.Empty;

                            // The stored offline command starts at "HO" and includes the sign and
                            // number text.
                            offlineCmd = send.Substring(3);
                            string descr = "SENSOR_HUMIDITY_OFFSET";
                            address = System.Convert.ToByte(send[0]);

                            io.SetCmd(ref ch, string.Format("{0:X2}", address), descr, offlineCmd, ref rec);
                            if (ch < 0) m_error = (Int16)Var.ERR_CODE.CMD_NOT_FOUND;
                            else m_error = (Int16)0;
                        }

                        if (!io.isOffline)
                        {
                            m_error = IOAPI.doDCONCmd(io, p, ref resp, p.cmd, ref rec, ref sleepTime);
                        }

                        if (m_error == (Int16)0)
                        {
                            p.responseTime = sleepTime;
                            p.rec = rec;

                            if (rec[0] != '!')
                            {
                                m_error = (Int16)Var.ERR_CODE.CHECKSUM;
                            }
                            else
                            {
                                // This is the only place m_error is set explicitly on a '!' reply.
                                // It is already 0 here, so the result is the same.
                                m_error = (Int16)0;
                            }
                        }
                    }
                    break;
                case (short)ProtocolID.Modbus_TCP:
                case (short)ProtocolID.Modbus_RTU:
                case (short)ProtocolID.Modbus_ASCII:
                    UInt16 addr = 0, num = 6;
                    UInt16[] enBits = new UInt16[1];
                    string cmd = string.Empty;

                    // This is the same model table as GetDL30xHumidityOffset, so a write lands on
                    // the register that getter reads.
                    if (io.module.ID == "CL212") addr = 450;
                    else if (io.module.ID.IndexOf("DL110") >= 0 || io.module.ID.IndexOf("iSN201") >= 0) addr = 448;
                    else addr = 449;

                    // num is set but not passed to modWriteInt; only addr and the scaled value
                    // are.
                    num = 6;
                    // The value is rounded to hundredths, so 1.239 becomes 124. It only fits in
                    // Int16 for offsets between about -327.68 and 327.67, and larger values wrap
                    // when cast.
                    m_error = ModFun.modWriteInt(io, ref p, addr, (Int16)Math.Round(offset * 100, MidpointRounding.AwayFromZero));
                    if (m_error == 0)
                    {
                        m_error = (Int16)0;
                    }
                    break;
                default:
                    m_error = (Int16)Var.ERR_CODE.PROTOCOL_NOT_SUPPORTED;
                    break;
            }

            return m_error;
        }

        #endregion

        #region SENSOR_TEMPERATURE_OFFSET

        /// <summary>
        /// Reads the temperature offset as a double, in the same way as the humidity offset. It
        /// uses the "TO" command letters and its own register table.
        /// </summary>
        public static Int16 GetDL30xTemperatureOffset(CIO io, ref CmdDebug p, ref double offset)
        {
            Int16 resp = 0, sleepTime = 0;
            Int16 m_error = 0;

            string val = string.Empty;
            Int32 ch = -1;
            string offlineCmd = string.Empty;
            string cmd = string.Empty;

            p.cmdType = (int)Var.dType.analog_get;
            p.cmdName = "SENSOR_TEMPERATURE_OFFSET";

            switch (io.useProtocol)
            {
                case (short)Var.TYPE.AUTO:
                case (short)ProtocolID.DCON:

                    if (io.module.moduleType == (int)Var.TYPE.AI)
                    {
                        string send = string.Empty;
                        string rec = string.Empty;
                        string rec1;
                        if (io.module.moduleType == (int)Var.TYPE.AI)
                        {
                            // The query is the address plus "TO", e.g. "@01TO".
                            send = String.Format("@{0:X2}TO", io.netAddress);
                        }
                        p.cmd = send;

                        ch = -1;
                        if (io.hasOfflineCmdList && !io.module.remote8K)
                        {
                            offlineCmd = "SENSOR_TEMPERATURE_OFFSET";
                            val = io.GetCmd(offlineCmd, ref ch);

                            if (val == string.Empty || ch < 0)
                                m_error = (Int16)Var.ERR_CODE.CMD_NOT_FOUND;
                            else
                            {
                                rec1 = System.Convert.ToChar(System.Convert.ToByte(val.Substring(val.Length - 3, 2), 16)).ToString();
                                // A seven-character field after "40TO" at index 4 is taken,
                                // matching the humidity layout.
                                cmd = val.Substring(4, 7);

                                rec = string.Format("{0}{1:X2}{2}", rec1, io.netAddress, cmd);
                                m_error = 0;
                            }
                        }

                        if (!io.isOffline)
                        {
                            m_error = IOAPI.doDCONCmd(io, p, ref resp, p.cmd, ref rec, ref sleepTime);
                        }

                        if (m_error == (Int16)0)
                        {
                            p.responseTime = sleepTime;
                            p.rec = rec;

                            if (rec[0] != '!')
                            {
                                m_error = (Int16)Var.ERR_CODE.CHECKSUM;
                            }
                            else
                            {
                                // The data is parsed as decimal text, as for humidity.
                                offset = System.Convert.ToDouble(rec.Substring(3));
                                if (io.hasOfflineCmdList && !io.module.remote8K)
                                {
                                    ch = -1;
                                    offlineCmd = "SENSOR_TEMPERATURE_OFFSET";
                                    val = io.GetCmd(offlineCmd, ref ch);
                                    cmd = rec.Substring(3);
                                    // The reply data is stored between "40TO" and "21F".
                                    val = "40TO" + cmd + "21F";
                                    val = io.UpdateCmd(ref ch, offlineCmd, val);
                                    cmd = offset.ToString();

                                    io.UpdateDescr(ref io, offlineCmd, cmd);
                                }
                            }
                        }
                    }
                    break;
                case (short)ProtocolID.Modbus_TCP:
                case (short)ProtocolID.Modbus_RTU:
                case (short)ProtocolID.Modbus_ASCII:
                    UInt16 start_addr = 0, addr = 3;
                    string st = string.Empty;

                    // Each temperature register is one above the humidity register for the same
                    // model: CL212 451 vs 450, DL110/iSN201 449 vs 448, others 450 vs 449. An ID
                    // of exactly "DL10" has its own case at 448.
                    if (io.module.ID == "CL212") start_addr = 451;
                    else if (io.module.ID == "DL10") start_addr = 448;
                    else if (io.module.ID.IndexOf("DL110") >= 0 || io.module.ID.IndexOf("iSN201") >= 0) start_addr = 449;
                    else start_addr = 450;
                    addr = 3;

                    UInt16 wc = 0;

                    m_error = ModFun.modReadInt(io, ref p, addr, start_addr, ref wc);
                    if (m_error == 0)
                    {
                        // The same signed-hundredths scaling applies: 65486 casts to -50, which
                        // becomes -0.5.
                        offset = (Int16)wc / 100.0;
                        cmd = offset.ToString();
                        io.UpdateDescr(ref io, p.cmdName, cmd);
                    }
                    break;
                default:
                    m_error = (Int16)Var.ERR_CODE.PROTOCOL_NOT_SUPPORTED;
                    break;
            }

            return m_error;
        }

        /// <summary>
        /// Writes the temperature offset. It mirrors SetDL30xHumidityOffset but uses "TO" and the
        /// temperature register table.
        /// </summary>
        public static Int16 SetDL30xTemperatureOffset(CIO io, ref CmdDebug p, double offset)
        {
            Int16 resp = 0, sleepTime = 0;
            Int16 m_error = 0;

            p.cmdType = (int)Var.dType.analog_set;
            p.cmdName = "SENSOR_TEMPERATURE_OFFSET";

            switch (io.useProtocol)
            {
                case (short)Var.TYPE.AUTO:
                case (short)ProtocolID.DCON:

                    if (io.module.moduleType == (int)Var.TYPE.AI)
                    {
                        string send = string.Empty;
                        string rec = string.Empty;

                        if (io.module.moduleType == (int)Var.TYPE.AI)
                        {
                            // As for humidity, non-negative offsets get a '+' prefix and negative
                            // ones rely on the Double2Str text.
                            if (offset >= 0) send = String.Format("@{0:X2}TO+{1}", io.netAddress, Utility.Double2Str(offset, 3, 2));
                            else send = String.Format("@{0:X2}TO{1}", io.netAddress, Utility.Double2Str(offset, 3, 2));
                        }

                        p.cmd = send;

                        if (io.hasOfflineCmdList && !io.module.remote8K)
                        {
                            Int32 ch = -1;
                            Byte address;
                            string offlineCmd = string.Empty;

                            offlineCmd = send.Substring(3);
                            string descr = "SENSOR_TEMPERATURE_OFFSET";
                            address = System.Convert.ToByte(send[0]);

                            io.SetCmd(ref ch, string.Format("{0:X2}", address), descr, offlineCmd, ref rec);
                            if (ch < 0) m_error = (Int16)Var.ERR_CODE.CMD_NOT_FOUND;
                            else m_error = (Int16)0;
                        }

                        if (!io.isOffline)
                        {
                            m_error = IOAPI.doDCONCmd(io, p, ref resp, p.cmd, ref rec, ref sleepTime);
                        }

                        if (m_error == (Int16)0)
                        {
                            p.responseTime = sleepTime;
                            p.rec = rec;

                            if (rec[0] != '!')
                            {
                                m_error = (Int16)Var.ERR_CODE.CHECKSUM;
                            }
                            else
                            {
                                m_error = (Int16)0;
                            }
                        }
                    }
                    break;
                case (short)ProtocolID.Modbus_TCP:
                case (short)ProtocolID.Modbus_RTU:
                case (short)ProtocolID.Modbus_ASCII:
                    UInt16 addr = 0, num = 6;
                    string cmd = string.Empty;

                    // This is the same model table as GetDL30xTemperatureOffset, with "DL10"
                    // matched exactly before the substring checks.
                    if (io.module.ID == "CL212") addr = 451;
                    else if (io.module.ID == "DL10") addr = 448;
                    else if (io.module.ID.IndexOf("DL110") >= 0 || io.module.ID.IndexOf("iSN201") >= 0) addr = 449;
                    else addr = 450;

                    // The value is rounded to hundredths, and the same Int16 range limit applies
                    // as for humidity.
                    m_error = ModFun.modWriteInt(io, ref p, addr, (Int16)Math.Round(offset * 100, MidpointRounding.AwayFromZero));
                    if (m_error == 0)
                    {
                        m_error = (Int16)0;
                    }
                    break;
                default:
                    m_error = (Int16)Var.ERR_CODE.PROTOCOL_NOT_SUPPORTED;
                    break;
            }

            return m_error;
        }

        #endregion


        #region PM2.5/PM1/PM10 offset

        /// <summary>
        /// Reads one of three particulate offsets, chosen by type: DL301GREEN for PM2.5,
        /// DL301GREEN_PM1 and DL301GREEN_PM10. The three differ only in setting name, DCON command
        /// letters and the data start index in the stored offline text.
        /// </summary>
        public static Int16 GetPM25Offset(CIO io, ref CmdDebug p, int type, ref double offset)
        {
            Int16 resp = 0, sleepTime = 0;
            Int16 m_error = 0;

            string val = string.Empty;
            p.cmdType = (int)Var.dType.analog_get;

            Int32 ch = -1;
            string offlineCmd = string.Empty;
            string cmd = string.Empty;

            // A type outside the three cases leaves p.cmdName as it came in. It also leaves send
            // and offlineCmd empty in the later switches.
            switch (type)
            {
                case (int)Var.MODULE_TYPE.DL301GREEN:
                    p.cmdName = "SENSOR_PM25_OFFSET";
                    break;
                case (int)Var.MODULE_TYPE.DL301GREEN_PM1:
                    p.cmdName = "SENSOR_PM1_OFFSET";
                    break;
                case (int)Var.MODULE_TYPE.DL301GREEN_PM10:
                    p.cmdName = "SENSOR_PM10_OFFSET";
                    break;
            }

            switch (io.useProtocol)
            {
                case (short)Var.TYPE.AUTO:
                case (short)ProtocolID.DCON:

                    if (io.module.moduleType == (int)Var.TYPE.AI)
                    {
                        string send = string.Empty;
                        string rec = string.Empty;
                        string rec1;
                        if (io.module.moduleType == (int)Var.TYPE.AI)
                        {
                            // The command letters are "PO", "P1O" and "P10O", so the three queries
                            // differ in length as well as content.
                            switch (type)
                            {
                                case (int)Var.MODULE_TYPE.DL301GREEN:
                                    send = String.Format("@{0:X2}PO", io.netAddress);
                                    break;
                                case (int)Var.MODULE_TYPE.DL301GREEN_PM1:
                                    send = String.Format("@{0:X2}P1O", io.netAddress);
                                    break;
                                case (int)Var.MODULE_TYPE.DL301GREEN_PM10:
                                    send = String.Format("@{0:X2}P10O", io.netAddress);
                                    break;
                            }
                        }
                        p.cmd = send;

                        ch = -1;
                        if (io.hasOfflineCmdList && !io.module.remote8K)
                        {
                            // Each type has its own offline key, matching the name set in
                            // p.cmdName above.
                            switch (type)
                            {
                                case (int)Var.MODULE_TYPE.DL301GREEN:
                                    offlineCmd = "SENSOR_PM25_OFFSET";
                                    break;
                                case (int)Var.MODULE_TYPE.DL301GREEN_PM1:
                                    offlineCmd = "SENSOR_PM1_OFFSET";
                                    break;
                                case (int)Var.MODULE_TYPE.DL301GREEN_PM10:
                                    offlineCmd = "SENSOR_PM10_OFFSET";
                                    break;
                            }
                            val = io.GetCmd(offlineCmd, ref ch);

                            if (val == string.Empty || ch < 0)
                                m_error = (Int16)Var.ERR_CODE.CMD_NOT_FOUND;
                            else
                            {
                                // As in the other getters, the lead character of the synthesized
                                // reply comes from the two hex digits before the final character
                                // of the stored value.
                                rec1 = System.Convert.ToChar(System.Convert.ToByte(val.Substring(val.Length - 3, 2), 16)).ToString();
                                cmd = string.Empty;
                                switch (type)
                                {
                                    case (int)Var.MODULE_TYPE.DL301GREEN:
                                        // The data starts right after the command letters: "40PO"
                                        // is 4 characters, "40P1O" is 5 and "40P10O" is 6, and
                                        // runs up to the three-character tail, whatever its length
                                        // (SetPM25Offset writes six characters).
                                        cmd = val.Substring(4, val.Length - 7);
                                        break;
                                    case (int)Var.MODULE_TYPE.DL301GREEN_PM1:
                                        // This is the PM1 case of the variable-length slice
                                        // described above.
                                        cmd = val.Substring(5, val.Length - 8);
                                        break;
                                    case (int)Var.MODULE_TYPE.DL301GREEN_PM10:
                                        cmd = val.Substring(6, val.Length - 9);
                                        break;
                                }

                                // The data field can be any length here, so the rebuilt reply is
                                // "!", the two address digits, and the whole stored data part.
                                rec = string.Format("{0}{1:X2}{2}", rec1, io.netAddress, cmd);
                                m_error = 0;
                            }
                        }

                        if (!io.isOffline)
                        {
                            m_error = IOAPI.doDCONCmd(io, p, ref resp, p.cmd, ref rec, ref sleepTime);
                        }

                        if (m_error == (Int16)0)
                        {
                            p.responseTime = sleepTime;
                            p.rec = rec;

                            if (rec[0] != '!')
                            {
                                m_error = (Int16)Var.ERR_CODE.CHECKSUM;
                            }
                            else
                            {
                                // The data after the lead character and address is parsed as
                                // decimal text.
                                offset = System.Convert.ToDouble(rec.Substring(3));
                                if (io.hasOfflineCmdList && !io.module.remote8K)
                                {
                                    ch = -1;
                                    switch (type)
                                    {
                                        case (int)Var.MODULE_TYPE.DL301GREEN:
                                            offlineCmd = "SENSOR_PM25_OFFSET";
                                            break;
                                        case (int)Var.MODULE_TYPE.DL301GREEN_PM1:
                                            offlineCmd = "SENSOR_PM1_OFFSET";
                                            break;
                                        case (int)Var.MODULE_TYPE.DL301GREEN_PM10:
                                            offlineCmd = "SENSOR_PM10_OFFSET";
                                            break;
                                    }
                                    val = io.GetCmd(offlineCmd, ref ch);
                                    cmd = rec.Substring(3);
                                    // Each stored prefix has exactly the length that the slice in
                                    // the offline read above skips: 4, 5 and 6 characters.
                                    switch (type)
                                    {
                                        case (int)Var.MODULE_TYPE.DL301GREEN:
                                            val = "40PO" + cmd + "21F";
                                            break;
                                        case (int)Var.MODULE_TYPE.DL301GREEN_PM1:
                                            val = "40P1O" + cmd + "21F";
                                            break;
                                        case (int)Var.MODULE_TYPE.DL301GREEN_PM10:
                                            val = "40P10O" + cmd + "21F";
                                            break;
                                    }
                                    val = io.UpdateCmd(ref ch, offlineCmd, val);
                                    cmd = offset.ToString();

                                    io.UpdateDescr(ref io, offlineCmd, cmd);
                                }
                            }
                        }
                    }
                    break;
                case (short)ProtocolID.Modbus_TCP:
                case (short)ProtocolID.Modbus_RTU:
                case (short)ProtocolID.Modbus_ASCII:
                    UInt16 addr = 0, num = 3;
                    string st = string.Empty;

                    // The lookup uses -1 as the bit-state argument and may fill num and addr; it
                    // starts with num 3 and addr 0.
                    if (!ModbusTool.GetModbusCmd(io, ref p, -1, 1, ref num, ref addr))
                    {
                        Document.TLog(io.module.ID, p.cmdName + " not supported");
                        // All three types fall back to the LCD_SENSOR_PM25_OFFSET address when the
                        // lookup fails.
                        addr = (UInt16)Var.CMD_NO.LCD_SENSOR_PM25_OFFSET;
                    }

                    UInt16 wc = 0;

                    // Here num, not a fixed 3, is the third argument, so a value filled in by
                    // GetModbusCmd is passed on.
                    m_error = ModFun.modReadInt(io, ref p, num, addr, ref wc);
                    if (m_error == 0)
                    {
                        // There is no division by 100 here, unlike the humidity and temperature
                        // reads. A register of 65535 casts to -1 and gives an offset of -1.0.
                        offset = (Int16)wc;
                        cmd = offset.ToString();
                        io.UpdateDescr(ref io, p.cmdName, cmd);
                    }
                    break;
                default:
                    m_error = (Int16)Var.ERR_CODE.PROTOCOL_NOT_SUPPORTED;
                    break;
            }

            return m_error;
        }
        #endregion
    }
}
