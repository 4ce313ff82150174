namespace LANNOTRA
{
    public static partial class Var
    {
        /// <summary>
        /// Values the data-logger methods compare with: AUTO an undecided useProtocol, AI the moduleType of a module on the line.
        /// </summary>
        public enum TYPE : short
        {
            AUTO = -1,
            AI = (short)ModuleType.DCON
        }

        /// <summary>
        /// Result codes of the data-logger methods, by their index in ErrorCodeStr.
        /// </summary>
        public enum ERR_CODE : short
        {
            CMD_NOT_FOUND = 5,
            CHECKSUM = 17,
            PROTOCOL_NOT_SUPPORTED = 28
        }

        /// <summary>
        /// Modbus function codes naming the kind of entry a command is looked up as.
        /// </summary>
        public enum BIT_STATE
        {
            INPUT_REGISTER = 4,
            FORCE_COIL = 5
        }

        /// <summary>
        /// Modbus registers that the data-logger settings fall back to when the module's command list lacks them.
        /// </summary>
        public enum CMD_NO : ushort
        {
            LCD_SENSOR_PM25_OFFSET = 0x1C1,
            LCD_BACK_LIGHT = 0x1F1,
            LCD_AUTO_BASELINE = 0x1F2
        }

        /// <summary>
        /// Particulate offset kinds of GetPM25Offset and SetPM25Offset: 0 PM2.5, 1 PM1, 2 PM10.
        /// </summary>
        public enum MODULE_TYPE
        {
            DL301GREEN = 0,
            DL301GREEN_PM1 = 1,
            DL301GREEN_PM10 = 2
        }

        /// <summary>
        /// moduleType of an 87K sensor module, which sits on the line.
        /// </summary>
        public const short nModuleType_87K = (short)ModuleType.DCON;

        /// <summary>
        /// First character of a successful DCON reply.
        /// </summary>
        public const char RP_DELIMITER = '!';

        /// <summary>
        /// Result when a reply does not start with the expected delimiter (Response Error).
        /// </summary>
        public const short PROTO_CMDT = 12;

        /// <summary>
        /// Modbus function code for reading one input register.
        /// </summary>
        public const ushort RdInt = 4;

        /// <summary>
        /// useProtocol not yet decided (auto detect); kept apart from the ProtocolID values.
        /// </summary>
        public const short AUTOMODE = -1;

        /// <summary>
        /// The low alarm limit, as an index of HiLoStr.
        /// </summary>
        public const short LOW = (short)alarmHiLo.Low;
    }
}
