namespace LANNOTRA
{
    /// <summary>
    /// Error codes the analog output and alarm calls return, as indexes of Var.ErrorCodeStr.
    /// </summary>
    public enum ErrCode : short
    {
        ERR_OfflineIgnore = 3,
        INCORRECT_FORMAT = 4,
        PARACHECK_ERR = 5,
        ID_NOT_FOUND = 5,
        ERR_ResponseLength = 12,
        ERR_CommandError = 13,
        OTHER_ERROR = 16
    }

    /// <summary>
    /// Grades of EventCenter.OnIOConfigEvent that the output calls raise: 1 an error.
    /// </summary>
    public enum IOEventFlag : ushort
    {
        EF_CONMOD = 1
    }

    public static partial class Var
    {
        /// <summary>
        /// First characters of a DCON reply: '!' a valid reply.
        /// </summary>
        public enum Delimiter
        {
            DCNormalDelimiter = '!'
        }

        /// <summary>
        /// Modbus function codes: 05 writes one coil, 0F writes several.
        /// </summary>
        public enum ModbusFunctionCode : ushort
        {
            ForceSingleCoil = 0x05,
            ForceMultipleCoil = 0x0F
        }
    }
}
