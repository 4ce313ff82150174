using System;
using System.Collections.Generic;
using System.Text;

namespace LANNOTRA
{
    /// <summary>
    /// Helpers of the module protocols: Modbus frames as text, bit patterns, scaled readings and
    /// the module's name and firmware.
    /// </summary>
    public static partial class Protocol
    {
        public const short ERROR_RECEIVE_FORMAT = 4;
        public const short ERROR_PROTOCOL = 28;
        public const short ERROR_OFFLINE_NOT_SUPPORT = 29;

        /// <summary>
        /// The first len bytes as spaced hex: { 1, 3, 2 } gives "01 03 02".
        /// </summary>
        public static string ModbusByteToStr(byte[] data, int len)
        {
            StringBuilder s = new StringBuilder();
            for (int i = 0; i < len && i < data.Length; i++)
                s.Append(i == 0 ? "" : " ").Append(data[i].ToString("X2"));
            return s.ToString();
        }

        /// <summary>
        /// Spaced hex text to bytes: "01 03 00 0A" gives { 1, 3, 0, 10 }.
        /// </summary>
        public static byte[] ModbusStrToByte(string cmd)
        {
            List<byte> bytes = new List<byte>();
            foreach (string s in cmd.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
                bytes.Add(Convert.ToByte(s, 16));
            return bytes.ToArray();
        }

        /// <summary>
        /// Unpacks the low n bits of value into bits, one a byte: bit 0 into bits[0].
        /// </summary>
        public static void toBinary(UInt32 value, int n, byte[] bits)
        {
            Utility.toBinary(value, (Int16)n, bits);
        }

        /// <summary>
        /// A reading in 2's complement hex to engineering units of its type code: a bipolar range
        /// maps -32768..32767 onto -max..max, a unipolar one 0..65535 onto min..max.
        /// </summary>
        public static float ScaleHexToFloat(CIO io, int format, int typeCode, short hValue)
        {
            float min = Var.gTypeMin[typeCode & 0xFF], max = Var.gTypeMax[typeCode & 0xFF];
            if (min < 0)
                return hValue < 0 ? hValue * -min / 32768f : hValue * max / 32767f;
            return min + (ushort)hValue * (max - min) / 65535f;
        }

        /// <summary>
        /// Asks the module its firmware: DCON $AAF, Modbus function 46h sub-function 07h (the
        /// reply's text).
        /// </summary>
        public static short GetFirmware(CIO io, ref string firmware)
        {
            CmdDebug p = new CmdDebug("MODULE_FIRMWARE");
            p.cmdType = (short)Var.dType.analog_get;
            return Ask(io, p, "F", 7, ref firmware);
        }

        /// <summary>
        /// Asks the module its name: DCON $AAM, Modbus function 46h sub-function 00h.
        /// </summary>
        public static short GetModuleName(CIO io, ref string name)
        {
            CmdDebug p = new CmdDebug("MODULE_NAME");
            p.cmdType = (short)Var.dType.analog_get;
            return Ask(io, p, "M", 0, ref name);
        }

        private static short Ask(CIO io, CmdDebug p, string dcon, byte subCode, ref string answer)
        {
            short readCnt = 0, wT = 0;
            if (io.useProtocol == (short)ProtocolID.DCON)
            {
                string rec = string.Empty;
                p.cmd = string.Format("${0:X2}{1}", io.netAddress, dcon);
                short ret = IOAPI.doDCONCmd(io, p, ref readCnt, p.cmd, ref rec, ref wT);
                if (ret == Var.LANNOTRA_SUCCESS && rec.Length > 3 && rec[0] == '!') answer = rec.Substring(3);
                return ret;
            }
            byte[] cmd = { (byte)io.netAddress, 0x46, subCode };
            byte[] reply = new byte[256];
            p.cmd = ModbusByteToStr(cmd, cmd.Length);
            short code = IOAPI.doModbusCmd(io, p, (short)cmd.Length, cmd, ref readCnt, reply, ref wT);
            if (code == Var.LANNOTRA_SUCCESS)
            {
                // The reply carries the text after the sub-function, ended by a 0 byte; over RTU a CRC follows.
                StringBuilder text = new StringBuilder();
                int end = io.useProtocol == (short)ProtocolID.Modbus_RTU ? readCnt - 2 : readCnt;
                for (int i = 3; i < end && reply[i] != 0; i++) text.Append((char)reply[i]);
                answer = text.ToString();
            }
            return code;
        }
    }
}
