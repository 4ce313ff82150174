namespace LANNOTRA
{
    /// <summary>
    /// Modbus frame checks: the CRC-16 of RTU frames and the LRC of ASCII frames.
    /// </summary>
    public static class Modbus
    {
        /// <summary>
        /// CRC-16 (polynomial A001h, start FFFFh) of the first len bytes; low byte first.
        /// </summary>
        public static byte[] CalculateCrc(byte[] data, int len)
        {
            ushort crc = 0xFFFF;
            for (int i = 0; i < len; i++)
            {
                crc ^= data[i];
                for (int b = 0; b < 8; b++)
                    crc = (crc & 1) != 0 ? (ushort)((crc >> 1) ^ 0xA001) : (ushort)(crc >> 1);
            }
            return new byte[] { (byte)(crc & 0xFF), (byte)(crc >> 8) };
        }

        /// <summary>
        /// Two's complement of the byte sum.
        /// </summary>
        public static byte CalculateLrc(byte[] data)
        {
            byte sum = 0;
            foreach (byte b in data) sum += b;
            return (byte)(-sum);
        }
    }
}
