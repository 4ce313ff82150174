namespace LANNOTRA
{
    public static partial class Protocol
    {
        /// <summary>
        /// The state of a module's D-Sub connector (status 1: disconnected), which the AO and AI
        /// windows show for their D-Sub models. No command table of the program holds a command
        /// that reads it, so nothing is sent: the request is logged as not supported and
        /// ERR_OfflineIgnore returned, which the windows take as no reading (the box keeps its
        /// text).
        /// </summary>
        public static short GetDSubConnector(CIO io, ref CmdDebug p, ref byte status)
        {
            p.cmdName = "DSUB_CONNECTOR";
            Document.TLog(io.module.ID, p.cmdName + " not supported");
            return (short)ErrCode.ERR_OfflineIgnore;
        }
    }
}
