using System;

namespace LANNOTRA
{
    /// <summary>
    /// Modbus reads and writes of coils and registers through IOAPI.doModbusCmd. Each records the
    /// request and the reply as spaced hex in p.cmd and p.rec, and returns the transport's code.
    /// </summary>
    public static partial class ModFun
    {
        private static short Exchange(CIO io, ref CmdDebug p, byte[] cmd, byte[] reply, ref short readCnt)
        {
            short wT = 0;
            readCnt = 0;
            p.cmd = Protocol.ModbusByteToStr(cmd, cmd.Length);
            short code = IOAPI.doModbusCmd(io, p, (short)cmd.Length, cmd, ref readCnt, reply, ref wT);
            p.responseTime = wT;
            p.rec = Protocol.ModbusByteToStr(reply, readCnt);
            return code;
        }

        private static byte[] Request(CIO io, int funCode, int address, int word, int extra)
        {
            byte[] cmd = new byte[6 + extra];
            cmd[0] = (byte)io.netAddress;
            cmd[1] = (byte)funCode;
            cmd[2] = (byte)(address >> 8);
            cmd[3] = (byte)address;
            cmd[4] = (byte)(word >> 8);
            cmd[5] = (byte)word;
            return cmd;
        }

        /// <summary>
        /// Reads count coils (function 1) or inputs (2) from address; byteCount data bytes go to
        /// data, bit 0 of data[0] being the first.
        /// </summary>
        public static short modReadCoils(CIO io, ref CmdDebug p, UInt16 funCode, UInt16 address, Int16 count, Int16 byteCount, byte[] data)
        {
            byte[] reply = new byte[256];
            short readCnt = 0;
            short code = Exchange(io, ref p, Request(io, funCode, address, count, 0), reply, ref readCnt);
            if (code == Var.LANNOTRA_SUCCESS)
                for (int i = 0; i < byteCount && i < reply[2] && i < data.Length; i++) data[i] = reply[3 + i];
            return code;
        }

        /// <summary>
        /// Reads count registers, holding (function 3) or input (4), from address into data.
        /// </summary>
        public static short modReadRegisters(CIO io, ref CmdDebug p, UInt16 funCode, UInt16 address, Int16 count, UInt16[] data)
        {
            byte[] reply = new byte[256];
            short readCnt = 0;
            short code = Exchange(io, ref p, Request(io, funCode, address, count, 0), reply, ref readCnt);
            if (code == Var.LANNOTRA_SUCCESS)
                for (int i = 0; i < count && i < data.Length && 4 + 2 * i < readCnt; i++) data[i] = (UInt16)(reply[3 + 2 * i] << 8 | reply[4 + 2 * i]);
            return code;
        }

        /// <summary>
        /// Reads one register (function 3 or 4) at address.
        /// </summary>
        public static short modReadInt(CIO io, ref CmdDebug p, UInt16 funCode, UInt16 address, ref UInt16 value)
        {
            UInt16[] data = new UInt16[1];
            short code = modReadRegisters(io, ref p, funCode, address, 1, data);
            if (code == Var.LANNOTRA_SUCCESS) value = data[0];
            return code;
        }

        /// <summary>
        /// Reads two registers (function 3 or 4) at address as one 32-bit value; with hiFirst the
        /// first register is the high word, otherwise the low word.
        /// </summary>
        public static short modReadLong(CIO io, ref CmdDebug p, UInt16 funCode, UInt16 address, ref UInt32 value, bool hiFirst)
        {
            UInt16[] data = new UInt16[2];
            short code = modReadRegisters(io, ref p, funCode, address, 2, data);
            if (code == Var.LANNOTRA_SUCCESS)
                value = hiFirst ? ((UInt32)data[0] << 16 | data[1]) : ((UInt32)data[1] << 16 | data[0]);
            return code;
        }

        /// <summary>
        /// Switches one coil (function 5).
        /// </summary>
        public static short modWriteSingleCoil(CIO io, ref CmdDebug p, UInt16 address, bool on)
        {
            short readCnt = 0;
            return Exchange(io, ref p, Request(io, Var.MOD_WRITE_COIL_SINGLE, address, on ? 0xFF00 : 0, 0), new byte[256], ref readCnt);
        }

        /// <summary>
        /// Writes count coils (function 15) from byteCount bytes of data, bit 0 of data[0] first.
        /// </summary>
        public static short modWriteCoils(CIO io, ref CmdDebug p, UInt16 address, Int16 count, Int16 byteCount, byte[] data)
        {
            byte[] cmd = Request(io, 15, address, count, 1 + byteCount);
            cmd[6] = (byte)byteCount;
            Array.Copy(data, 0, cmd, 7, byteCount);
            short readCnt = 0;
            return Exchange(io, ref p, cmd, new byte[256], ref readCnt);
        }

        /// <summary>
        /// Writes one holding register (function 6).
        /// </summary>
        public static short modWriteInt(CIO io, ref CmdDebug p, UInt16 address, Int16 value)
        {
            short readCnt = 0;
            return Exchange(io, ref p, Request(io, Var.MOD_WRITE_SINGLE, address, (UInt16)value, 0), new byte[256], ref readCnt);
        }

        /// <summary>
        /// Writes count holding registers (function 16) from data.
        /// </summary>
        public static short modWriteRegisters(CIO io, ref CmdDebug p, UInt16 address, Int16 count, UInt16[] data)
        {
            byte[] cmd = Request(io, 16, address, count, 1 + 2 * count);
            cmd[6] = (byte)(2 * count);
            for (int i = 0; i < count; i++)
            {
                cmd[7 + 2 * i] = (byte)(data[i] >> 8);
                cmd[8 + 2 * i] = (byte)data[i];
            }
            short readCnt = 0;
            return Exchange(io, ref p, cmd, new byte[256], ref readCnt);
        }

        /// <summary>
        /// Writes a 32-bit value into two holding registers at address; with hiFirst the high
        /// word goes first.
        /// </summary>
        public static short modWriteLong(CIO io, ref CmdDebug p, UInt16 address, UInt32 value, bool hiFirst)
        {
            UInt16 hi = (UInt16)(value >> 16), lo = (UInt16)value;
            return modWriteRegisters(io, ref p, address, 2, hiFirst ? new UInt16[] { hi, lo } : new UInt16[] { lo, hi });
        }
    }

    /// <summary>
    /// The Modbus function and address of a command, from the module's Modbus command list.
    /// </summary>
    public static partial class ModbusTool
    {
        /// <summary>
        /// Looks p.cmdName up in the module's Modbus titles. Found, funCode and address are the
        /// request's function and first address, moved on by chIndex times width registers when
        /// chIndex is not negative. Not found, they keep the caller's values and false returns.
        /// </summary>
        public static bool GetModbusCmd(CIO io, ref CmdDebug p, int chIndex, int width, ref UInt16 funCode, ref UInt16 address)
        {
            int i = io.modTitleList.IndexOf(p.cmdName);
            if (i < 0 || i >= io.rtuCmdList.Count) return false;
            byte[] cmd = Protocol.ModbusStrToByte(io.rtuCmdList[i]);
            if (cmd.Length < 4) return false;
            funCode = cmd[1];
            address = (UInt16)((cmd[2] << 8 | cmd[3]) + (chIndex > 0 ? chIndex * width : 0));
            return true;
        }
    }
}
