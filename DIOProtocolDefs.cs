namespace LANNOTRA
{
    public static partial class Var
    {
        /// <summary>
        /// Result when the offline command list has no entry for the command (see ErrorCodeStr).
        /// </summary>
        public const short CMD_LOST = 5;

        /// <summary>
        /// Result when a reply does not start with the expected lead character (see ErrorCodeStr).
        /// </summary>
        public const short IO_RESPONSE_INVALID = 6;

        /// <summary>
        /// Result when the module's protocol is none the function knows (see ErrorCodeStr).
        /// </summary>
        public const short IO_NOT_SUPPORT = 28;

        /// <summary>
        /// Grade of the "Host WDT Timeout" event raised when an output is refused.
        /// </summary>
        public const short ERR_IO_WDT = 1;

        /// <summary>
        /// Modbus function 0x46 (70), which carries the DO power-on value with sub-function 27/28.
        /// </summary>
        public const ushort DO_POWER_ON_MODBUS = 70;
    }

    /// <summary>
    /// Module kinds of the alarm commands, as IOStruct.moduleType holds them.
    /// </summary>
    public static class E_MODULE
    {
        /// <summary>
        /// A DCON module on the line.
        /// </summary>
        public const short DEUROTECH = -1;
    }

    /// <summary>
    /// Module kinds of the DI pulse commands, as IOStruct.moduleType holds them.
    /// </summary>
    public enum moduleKind
    {
        DI_Pulse = -1
    }

    /// <summary>
    /// Result codes of the DI pulse reads (see Var.ErrorCodeStr).
    /// </summary>
    public enum errCode
    {
        MODULE_ERR_STR_ERR = 12
    }

    public static partial class AIProtocol
    {
        /// <summary>
        /// Protocol names of the alarm commands that ProtocolID lacks.
        /// </summary>
        private static class Type
        {
            /// <summary>
            /// AUTO is a protocol not chosen yet; it takes the DCON path.
            /// </summary>
            public enum Protocol : short
            {
                AUTO = -1
            }
        }
    }

    public static partial class DIOProtocol
    {
        /// <summary>
        /// Protocol names of the DI option commands that ProtocolID lacks.
        /// </summary>
        private enum ProtocolType : short
        {
            CP_INIT = -1
        }
    }
}
