namespace LANNOTRA
{
    public static partial class IOAPI
    {
        /// <summary>
        /// Result codes of the transport by name (see Var.ErrorCodeStr).
        /// </summary>
        public enum ErrorID : short
        {
            ERR_cmdRespUnknownFormat = 4,
            ERR_unknownUseProtocol = 28
        }
    }
}
